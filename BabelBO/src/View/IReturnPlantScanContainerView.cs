/*
 * Container scan screen built on the container-list contract: the caller reads the scanned
 * Barcode, adds or removes rows, and handles the Ok and Complete events.
 */
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.View
{
    using System;
    public interface IReturnPlantScanContainerView : IBabelView, IContainerListView
    {
        #region Properties
        ButtonClicked CompleteButtonClickedEvent { get; set; }
        ButtonClicked OkButtonClickedEvent { get; set; }
        String Barcode { get; set; }
        String BarcodeLabelText { set; }
        String CompleteButtonText { set; }
        String OkButtonText { set; }
        #endregion        
    }
}
