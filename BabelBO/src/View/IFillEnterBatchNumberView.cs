/*
 * Batch number entry contract with a barcode-labelled field and an OK slot.
 */
namespace Vallalor.Babel.View
{
    public interface IFillEnterBatchNumberView : IBabelView
    {
        string BarcodeLabelText { set; }
        string OkButtonText { set; }
        string BatchNumber { get; set; }

        ButtonClicked OkButtonClicked { get; set; }
    }
}
