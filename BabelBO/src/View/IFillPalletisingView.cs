/*
 * Yes-or-no prompt contract for palletising, with a message, a barcode entry, and OK and no slots.
 */
namespace Vallalor.Babel.View
{
    public interface IFillPalletisingView : IBabelView
    {
        ButtonClicked OkButtonClicked { get; set; }
        ButtonClicked NoButtonClicked { get; set; }

        string OkButtonText { set; }
        string NoButtonText { set; }

        string MessageLabelText { set; }
        string BarcodeLabelText { set; }

        string Barcode { get; set; }
    }
}
