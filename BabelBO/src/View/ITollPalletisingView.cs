/*
 * Palletising prompt with the same members as ISortPalletisingView: message and barcode captions,
 * a Barcode field, and Ok and No handlers.
 */
using System;

namespace Vallalor.Babel.View
{
    public interface ITollPalletisingView : IBabelView
    {
        #region Properties
        ButtonClicked OkButtonClicked { get; set; }
        ButtonClicked NoButtonClicked { get; set; }
        String Barcode { get; set; }
        String BarcodeLabelText { set; }
        String MessageLabelText { set; }
        String NoButtonText { set; }
        String OkButtonText { set; }
        #endregion
    }
}
