/*
 * Number entry dialog with Ok and Cancel handlers; the entered value is read from Number, and
 * TourDeliveryLabelText sets its caption.
 */
using System;

namespace Vallalor.Babel.View
{
    public interface IPickEnterSapDocNumberView : IBabelView
    {
        #region Properties
        ButtonClicked OkClicked { get; set; }
        ButtonClicked CancelClicked { get; set; }
        String CancelButtonText { set; }
        String Number { get; set; }
        String OkButtonText { set; }
        String TourDeliveryLabelText { set; }
        #endregion
    }
}
