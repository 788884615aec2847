/*
 * Unload scan screen on the product-list contract: SetUnloadItems fills the rows and
 * ClearPickedList is a separate reset, while the caller reads Barcode and handles Ok, Complete and
 * Check clicks.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.View
{
    public interface IUnloadScanContainersView : IBabelView, IProductListView
    {
        #region properties
        ButtonClicked OkButtonClicked { get; set; }
        ButtonClicked CompleteButtonClicked { get; set; }
        ButtonClicked CheckButtonClicked { get; set; }
        void SetUnloadItems(List<IProductItem> items);
        String Barcode { get; set; }
        String BarcodeLabelText { set; }
        String CancelButtonText { set; }
        String CheckButtonText { set; }
        void ClearPickedList();
        String OkButtonText { set; }
        #endregion

    }
}
