/*
 * Wraps an IPalletDialog so callers can show the pallet choice with localized texts and choose
 * which of four buttons appear by passing a bit mask. Every Show overload ends in the
 * caption-and-mask one. That overload turns each bit into a visibility flag, calls the wrapped
 * dialog and logs the mask and the result at debug level.
 */
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Utility.Logger;

namespace Vallalor.Babel.Dialog
{
    public class PalletDialog
    {
        private IPalletDialog dialog;
        /// <summary>
        /// Read from BabelContext when the object is built, so the context must already be set up
        /// at that point.
        /// </summary>
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;
        private readonly ILogger log = global::Vallalor.Babel.Utility.Logger.LogManager.GetLogger();

        /// <summary>
        /// The single buttons of the dialog as PalletDialogButtons bits; noButton means no dialog.
        /// </summary>
        public enum Button : byte
        {
            noButton = PalletDialogButtons.None,
            takePalletButton = PalletDialogButtons.TakePallet,
            breakPalletButton = PalletDialogButtons.BreakPallet,
            takeContainerOutButton = PalletDialogButtons.TakeContainerOut,
            palletiseButton = PalletDialogButtons.Palletise
        }

        /// <summary>
        /// Button sets for a situation, as PalletDialogButtons bits.
        /// </summary>
        public enum ShowFor : byte
        {
            /// <summary>
            /// The pallet is too small for the loading list: break it or go palletising.
            /// </summary>
            CreateLoadingList = PalletDialogButtons.BreakPallet | PalletDialogButtons.Palletise
        }

        public PalletDialog(IPalletDialog dialog)
        {
            this.dialog = dialog;
        }

        public PalletDialogResult Show()
        {
            // Uses an empty caption and PalletDialogButtons.All as the mask.
            return Show(string.Empty, PalletDialogButtons.All);
        }

        public PalletDialogResult Show(string caption)
        {
            return Show(caption, PalletDialogButtons.All);
        }

        public PalletDialogResult Show(byte buttons)
        {
            return Show(string.Empty, buttons);
        }

        public PalletDialogResult Show(string caption, byte buttons)
        {
            // Texts and flags are passed in matching order: take pallet, take container out,
            // break, palletise. For ShowFor.CreateLoadingList only the break and palletise flags
            // come out true.
            PalletDialogResult result = this.dialog.Show(caption, manager.GetString("SCANNED_PALLET"),
                manager.GetString("BUTTON_PROCESS_PALLET"), manager.GetString("BUTTON_PROCESS_SCANNED_CONTAINER"),
                manager.GetString("BUTTON_BREAK_PALLET"), manager.GetString("BUTTON_GO_PALLETISE"), manager.GetString("CANCEL"),
                (buttons & PalletDialogButtons.TakePallet) > 0, (buttons & PalletDialogButtons.TakeContainerOut) > 0,
                (buttons & PalletDialogButtons.BreakPallet) > 0, (buttons & PalletDialogButtons.Palletise) > 0);
            this.log.DebugFormat("PalletDialog (buttons: {0}, result: {1})",buttons.ToString(),result.ToString());
            return result;
        }
    }
}
