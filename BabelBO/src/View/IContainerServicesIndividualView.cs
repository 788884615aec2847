/*
 * View contract for services on individual containers, with four ButtonClicked slots for
 * check-all, complete, delete and OK, a text for each of those buttons, and a Service value the
 * caller both sets and reads. BarcodeValue is write-only, so the barcode is shown here but not
 * entered.
 */
namespace Vallalor.Babel.View
{
    public interface IContainerServicesIndividualView : IBabelView, Basic.IContainerListView
    {
        ButtonClicked CheckAllButtonClicked { get; set; }
        ButtonClicked CompleteButtonClicked { get; set; }
        ButtonClicked DeleteButtonClicked { get; set; }
        ButtonClicked OkButtonClicked { get; set; }

        string CheckAllButtonText { set; }
        string OkButtonText { set; }
        string CompleteButtonText { set; }
        string DeleteButtonText { set; }
        string BarcodeText { set; }
        string BarcodeValue { set; }
        string ServiceLabelText { set; }
        string Service { get; set; }
    }
}
