/*
 * Reason selection dialog: the caller sets the four radio-button captions and, on Ok, reads the
 * choice from SelectedHeaderText and any free text from OtherTextBoxText.
 */
using System;

namespace Vallalor.Babel.View
{
    public interface IScrapContainerEnterReasonView : IBabelView
    {
        #region Properties
        ButtonClicked OkButtonClickedEvent { get; set; }
        String BurnoutRadioButtonText { set; }
        String FaultyRadioButtonText { set; }
        String OkButtonText { set; }
        String OtherRadioButtonText { set; }
        String OtherTextBoxText { get; }
        Headertext SelectedHeaderText { get; }
        String SelectHeaderLabelText { set; }
        String SoldToCustomerRadioButtonText { set; }
        #endregion
    }
}
