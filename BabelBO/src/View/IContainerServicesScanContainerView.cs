/*
 * View contract for scanning containers for services, like the container-list scan view but
 * without its quantity label and already-scanned text; CompleteEnabled lets the caller gate
 * completion.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    public interface IContainerServicesScanContainerView : IBabelView, Basic.IContainerListView
    {
        string Barcode { get; set; }
        string BarcodeLabelText { set; }
        ButtonClicked OkButtonClickedEvent { get; set; }
        ButtonClicked CompleteButtonClickedEvent { get; set; }

        string OkButtonText { set; }
        string CompleteButtonText { set; }

        bool CompleteEnabled { set; }

 
    }
}
