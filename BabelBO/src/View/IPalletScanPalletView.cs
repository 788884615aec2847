/*
 * Pallet barcode entry dialog: the caller sets captions and the Ok and Cancel handlers, and
 * presets or reads the entered barcode through Barcode.
 */
using System;

namespace Vallalor.Babel.View
{
    public interface IPalletScanPalletView : IBabelView
    {
        #region Properties
        ButtonClicked CancelClicked { get; set; }
        ButtonClicked OkClicked { get; set; }
        String Barcode { get; set; }
        String BarcodeLabelText { set; }
        String CancelButtonText { set; }
        String OkButtonText { set; }
        #endregion
    }
}
