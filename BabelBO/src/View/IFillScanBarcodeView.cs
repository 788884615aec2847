/*
 * Filling scan contract where barcodes feed a list of ContainerListPosition entries, whose columns
 * are set up by InitContainerListColumns and whose headers are renamed by InitContainerListHeader.
 * Palletize and charge-complete buttons have enable flags, and a cross-border checkbox can be
 * hidden.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    public interface IFillScanBarcodeView : IBabelView
    {
        bool AutoCBMCheckBoxVisible { set; }
        bool AutoCBMCheckBoxChecked { get; set; }

        bool PalletizeButtonEnabled { set; }
        bool ChargeCompleteButtonEnabled { set; }

        string AutomaticCrossBorderMovementCheckBoxText { set; }
        string PalletizeButtonText { set; }
        string ChargeCompleteButtonText { set; }
        string BarcodeLabelText { set; }
        string QuantityLabelText { set; }
        string OkButtonText { set; }
        string ProductDescriptionLabelText { set; }
        string QuantityValueLabelText { set; }

        string Barcode { get; set; }

        /// <summary>
        /// The checkbox slot uses CheckboxCheckedChanged, while the other three slots use
        /// ButtonClicked.
        /// </summary>
        CheckboxCheckedChanged AutomaticCrossBorderMovementButtonClicked {get;set;}
        ButtonClicked ChargeCompleteButtonClicked {get;set;}
        ButtonClicked OkButtonClicked {get;set;}
        ButtonClicked PalletizeButtonClicked {get;set;}

        void ClearBarcodes();
        void AddContainer(ContainerListPosition container);

        /// <summary>
        /// Unlike the invalid-container view, column setup here takes no checkbox flag.
        /// </summary>
        void InitContainerListColumns(List<ContainerListColumn> columns, bool largeScreen);
        void InitContainerListHeader(ContainerListColumnType type, string headerText);

    
    }
}
