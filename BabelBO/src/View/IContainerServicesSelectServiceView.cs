/*
 * View contract for choosing a service, with a Service value the caller sets and reads, its label,
 * and separate slots and texts for the individual, continue and OK buttons.
 */
namespace Vallalor.Babel.View
{
    public interface IContainerServicesSelectServiceView : IBabelView, Basic.IContainerListView
    {
        ButtonClicked IndividualButtonClickedEvent { get; set; }
        ButtonClicked ContinueButtonClickedEvent { get; set; }
        ButtonClicked OkButtonClickedEvent { get; set; }

        string IndividualButtonText { set; }
        string ContinueButtonText { set; }
        string OkButtonText { set; }
        string ServiceLabelText { set; }
        string Service { get; set; }

    }
}
