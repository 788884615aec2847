/*
 * Yes-or-no prompt contract for label printing, with a message, a quantity entered as a string,
 * and OK and no slots.
 */
namespace Vallalor.Babel.View
{
    public interface IFillPrintLabelsView : IBabelView
    {
        ButtonClicked OkButtonClicked { get; set; }
        ButtonClicked NoButtonClicked { get; set; }
        string OkButtonText { set; }
        string NoButtonText { set; }
        string MessageLabelText { set; }
        string QtyLabelText { set; }

        string Quantity { get; set; }
    }
}
