/*
 * Pallet scan screen: the caller sets captions, initialises list columns from a ProductListConfig
 * and sets a header for each column type, then fills the list with SetItems while the Ok, Finish
 * and Resolve handlers report button presses.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    public interface IPalletScanCylindersView : IBabelView
    {
        #region Properties
        ButtonClicked FinishButtonClicked { get; set; }
        ButtonClicked OkButtonClicked { get; set; }
        /// <summary>
        /// resolves the pallet to the containers
        /// </summary>
        ButtonClicked ResolveButtonClicked { get; set; }
        String Barcode { get; set; }
        String BarcodeLabelText { set; }
        String FinishButtonText { set; }
        /// <summary>
        /// Columns come from a ProductListConfig plus a large-screen flag, and headers are then set
        /// one column type at a time through InitContainerListHeader.
        /// </summary>
        void InitContainerListColumns(ProductListConfig plc, bool largeScreen);
        void InitContainerListHeader(ProductListColumnType type, String headerText);
        String OkButtonText { set; }
        String ContainernumberLabelText { set; }
        String ContainernumberText { set; }
        /// <summary>
        /// set the barcode label on the list view
        /// </summary>
        String PalletBarcodeLabelText { set; }
        String PalletBarcodeText { set; }
        String QtyLabelText { set; }
        String QtyValueLabelText { set; }
        String ResolveButtonText { set; }
        void SetItems(List<IProductItem> items);
        #endregion
    }
}
