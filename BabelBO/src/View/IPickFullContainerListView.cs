/*
 * Picking list screen that combines the product-list contract with IBabelView, so an implementer
 * also provides column setup, SetHandler and CheckItem. The caller sets captions and the
 * deliverable value, enables or disables the header-text button, fills rows with SetItems and
 * handles Ok, Complete, header-text and switch-container clicks.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.View
{
    public interface IPickFullContainerListView : IProductListView, IBabelView
    {
        #region Properties
        ButtonClicked CompleteButtonClicked { get; set; }
        ButtonClicked HeaderTextButtonClicked { get; set; }
        ButtonClicked OkButtonClicked { get; set; }
        ButtonClicked SwitchContainerButtonClicked { get; set; }
        String Barcode { get; set; }
        String BarcodeLabelText { set; }
        String CompleteButtonText { set; }
        String DeliverableLabel { set; }
        String DeliverableValue { set; }
        String EmptyContainerButtonText { set; }
        String HeaderTextButtonText { set; }
        Boolean HeaderTextEnabled { set; }
        String OkButtonText { set; }
        void SetItems(List<IProductItem> items);
        #endregion
    }
}
