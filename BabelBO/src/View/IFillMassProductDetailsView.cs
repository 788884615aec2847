/*
 * Details contract for a mass product fill that holds process order, material, description,
 * quantity, fill date and storage location as readable strings, with their labels and a complete
 * slot. Here StorageLocation is a string, unlike the StorageLocation object in the station input
 * view.
 */
using Vallalor.Babel.BO;


namespace Vallalor.Babel.View
{
    public interface IFillMassProductDetailsView : IBabelView
    {
        ButtonClicked CompleteButtonClickedEvent { get; set; }

        string ProcessOrderLabelText { set; }
        string MaterialNumberLabelText { set; }
        string MaterialDescriptionLabelText { set; }
        string QuantityLabelText { set; }

        string FillDateLabelText { set; }
        string StorageLocationLabelText { set; }

        string CompleteButtonText { set; }

        string ProcessOrder { get; set; }
        string MaterialNumber { get; set; }
        string MaterialDescription { get; set; }
        string Quantity { get; set; }
        string FillDate { get; set; }
        string StorageLocation { get; set; }
        
    }
}
