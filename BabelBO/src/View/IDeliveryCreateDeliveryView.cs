/*
 * Form contract for creating a sales delivery that adds customer, purchase order and sales-area
 * fields to the vehicle and driver fields of IDeliveryView. Most fields are plain strings the
 * caller fills and reads back. The document type is a SalesDocumentType picked from a list built
 * with ClearSalesDocumentTypes and AddSalesDocumentType, and customer search has its own slot and
 * visibility flag.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    public interface IDeliveryCreateDeliveryView : IBabelView, IDeliveryView
    {
        /// <summary>
        /// Readable as well as writable, so the caller can switch the customer input style and
        /// check it later.
        /// </summary>
        bool CustomerIsCombo { get; set; }

        string CustomerNumber { get; set; }
        string CustomerPoNumber { get; set; }
        /// <summary>
        /// The PO date is held as a string, so parsing and checking are left to whoever reads it.
        /// </summary>
        string CustomerPoDate { get; set; }
        SalesDocumentType SalesDocumentType { get; set; }
        string SalesOrganisation { get; set; }
        string DistributionChannel { get; set; }
        string Division { get; set; }
        string Plant { get; set; }
        string SalesOffice { get; set; }

        bool CustomerIsEnabled { get; set; }
        bool SearchCustomerVisible { set; }
        string CustomerNoLabelText { set; }
        string CustomerPoNumberLabelText { set; }
        string CustomerPoDateLabelText { set; }
        string SalesDocumentTypeLabelText { set; }
        string SalesOrganisationLabelText { set; }
        string DistributionChannelLabelText { set; }
        string DivisionLabelText { set; }
        string PlantLabelText { set; }
        string SalesOfficeLabelText { set; }
        string SearchCustomerButtonText { set; }
        string OkButtonText { set; }


        ButtonClicked OkButtonClicked { get; set; }
        ButtonClicked SearchCustomerButtonClicked { get; set; }

        void ClearSalesDocumentTypes();
        void AddSalesDocumentType(SalesDocumentType docType);

        /// <summary>
        /// Write-only, unlike CustomerIsEnabled, so the caller cannot query whether division is
        /// read-only.
        /// </summary>
        bool DivisionReadonly { set; }
    }
}
