/*
 * Toll picking screen on the product-list contract: the caller sets the order number, amount and
 * totals texts and fills rows with SetItems. It enables the palletise and batch buttons separately
 * and handles Ok, Complete, Palletise and Batch clicks.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.View
{
    public interface ITollPickingListView : IBabelView, IProductListView
    {
        #region properties
        ButtonClicked OkButtonClicked { get; set; }
        ButtonClicked CompleteButtonClicked { get; set; }
        ButtonClicked PalletiseButtonClicked { get; set; }
        ButtonClicked BatchButtonClicked { get; set; }
        String AmountText { set; }
        String Barcode { get; set; }
        String BarcodeLabelText { set; }
        Boolean BatchButtonEnabled { set; }
        String BatchButtonText { set; }
        String CompleteButtonText { set; }
        String OkButtonText { set; }
        String OrderNoLabelText { set; }
        String OrderNoValueLabelText { set; }
        Boolean PalletiseButtonEnabled { set; }
        String PalletiseButtonText { set; }
        void SetItems(List<IProductItem> items);
        String TotalsText { set; }
        #endregion

    }
}
