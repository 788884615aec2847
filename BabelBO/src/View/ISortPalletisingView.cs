/*
 * Palletising prompt with a message caption, a barcode field, and Ok and No handlers, each with
 * its own button text.
 */
using System;

namespace Vallalor.Babel.View
{
    public interface ISortPalletisingView : IBabelView
    {
        #region Properties
        ButtonClicked NoButtonClicked { get; set; }
        ButtonClicked OkButtonClicked { get; set; }
        String Barcode { get; set; }
        String BarcodeLabelText { set; }
        String MessageLabelText { set; }
        String NoButtonText { set; }
        String OkButtonText { set; }
        #endregion
    }
}
