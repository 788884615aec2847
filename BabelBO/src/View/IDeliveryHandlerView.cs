/*
 * Shared contract for delivery screens that scan into a product list, with delivery number,
 * barcode, scanned quantity texts and an OK slot.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    public interface IDeliveryHandlerView : IBabelView, Basic.IProductListView
    {
        string DeliveryNoLabelText { set; }
        string DeliveryNumber { get; set; }

        string BarcodeLabelText { set; }
        string Barcode { get; set; }

        string ScannedQuantityLabelText { set; }
        string ScannedQuantityValueLabelText { set; }

        string OkButtonText { set; }

        /// <summary>
        /// Write-only, so the caller tells the view how to size the list but cannot query it.
        /// </summary>
        bool ProductListFullSize { set; }

        void SetDeliveryItems(List<IProductItem> items);

        ButtonClicked OkButtonClicked { get; set; }

    }
}
