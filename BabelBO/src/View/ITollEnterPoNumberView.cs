/*
 * Purchase-order entry dialog whose Ok handler receives the number and date as arguments. A
 * separate Search handler and the read-write Number, Date and RefDocNumber fields let the caller
 * preset or read the inputs.
 */
using System;

namespace Vallalor.Babel.View
{
    #region delegates
    public delegate void PurchaseOrderNumberEntered(String number, String date);
    #endregion

    public interface ITollEnterPoNumberView : IBabelView
    {
        #region Properties
        PurchaseOrderNumberEntered OkButtonClicked { get; set; }
        ButtonClicked SearchButtonClicked { get; set; }
        String Date { get; set; }
        String DateLabelText { set; }
        String Number { get; set; }
        String OkButtonText { set; }
        String PoNumberLabelText { set; }
        String RefDocLabelText { set; }
        String RefDocNumber { get; set; }
        String SearchButtonText { set; }
        #endregion
    }
}
