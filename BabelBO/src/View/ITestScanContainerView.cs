/*
 * Test scan screen on the container-list contract that adds a barcode field, Ok and Complete
 * events, and CompleteEnabled to switch the Complete button.
 */
using System;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.View
{
    public interface ITestScanContainerView : IBabelView, IContainerListView
    {
        #region properties
        ButtonClicked OkButtonClickedEvent { get; set; }
        ButtonClicked CompleteButtonClickedEvent { get; set; }
        String Barcode { get; set; }
        String BarcodeLabelText { set; }
        String CompleteButtonText { set; }
        Boolean CompleteEnabled { set; }
        String OkButtonText { set; }
        #endregion
    }
}
