/*
 * Defines an inventory scanning screen. It extends IProductListView with a Barcode field the
 * caller can read and write, OK and Assign slots, and write-only captions. SetItems hands the view
 * a List of IProductItem.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.View.Inventory
{
    public interface IInventoryScanContainerView : IBabelView, IProductListView
    {
        ButtonClicked OkButtonClicked
        {
            get;
            set;
        }

        ButtonClicked AssignButtonClicked
        {
            get;
            set;
        }

        string AssignButtonText
        {
            set;
        }

        string Barcode
        {
            get;
            set;
        }

        string BarcodeLabelText
        {
            set;
        }

        string OkButtonText
        {
            set;
        }

        string ScannedQuantityLabelText
        {
            set;
        }

        /// <summary>
        /// The scanned quantity reaches the view only as finished text. No numeric count is exposed
        /// here.
        /// </summary>
        string ScannedQuantityValueLabelText
        {
            set;
        }

        void SetItems(List<IProductItem> items);
    }
}
