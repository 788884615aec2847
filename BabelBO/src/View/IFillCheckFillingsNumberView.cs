/*
 * Fill-count check contract for scanning a barcode into the container list, with a fill counter
 * header and a reset button that has an enable flag.
 */
namespace Vallalor.Babel.View
{
    public interface IFillCheckFillingsNumberView : Basic.IContainerListView, IBabelView
    {
        string Barcode { get; set; }

        string BarcodeLabelText { set; }
        string ResetButtonText { set; }
        string FillCounterHeaderText { set; }

        bool ResetEnabled { set; }

        string OkButtonText { set; }
        
        ButtonClicked ResetButtonClicked { get; set; }
        ButtonClicked OkButtonClicked { get; set; }
    }
}
