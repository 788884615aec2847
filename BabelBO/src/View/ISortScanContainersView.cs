/*
 * Sorting scan screen on the product-list contract: the caller fills rows with SetItems, enables
 * the palletize button, reads Barcode, and handles Ok, Movement and Palletize clicks.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.View
{
    public interface ISortScanContainersView : IBabelView, IProductListView
    {
        #region Properties
        ButtonClicked OkButtonClicked { get; set; }
        ButtonClicked MovementButtonClicked { get; set; }
        ButtonClicked PalletizeButtonClicked { get; set; }
        String Barcode { get; set; }
        String BarcodeLabelText { set; }
        String MovementButtonText { set; }
        String OkButtonText { set; }
        Boolean PalletizeButtonEnabled { set; }
        String PalletizeButtonText { set; }
        void SetItems(List<IProductItem> items);
        #endregion
    }
}
