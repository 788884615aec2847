/*
 * Pallet choice dialog. PalletDialogResult names the outcomes, PalletDialogButtons gives one bit
 * per optional button, and IPalletDialog.Show takes captions plus one enabled bool per button.
 */
namespace Vallalor.Babel.Dialog
{
    public enum PalletDialogResult
    {
        None,
        /// <summary>
        /// Nothing to choose or not asked yet (same value as None).
        /// </summary>
        Information = None,
        TakePallet,
        TakeContainerOut,
        BreakPallet,
        GoPalletise,
        Cancel
    }

    public static class PalletDialogButtons
    {
        /// <summary>
        /// Bit flags, one per button; All is 0x1|0x2|0x4|0x8 = 0x0F. The order differs from
        /// PalletDialogResult: TakeContainerOut is 0x4 here but 2 in the enum, so never cast one
        /// into the other. To feed Show from a mask, test each bit, for example (mask &amp;
        /// TakePallet) != 0.
        /// </summary>
        public const byte None = 0x0;
        public const byte TakePallet = 0x1;
        public const byte BreakPallet = 0x2;
        public const byte TakeContainerOut = 0x4;
        public const byte Palletise = 0x8;
        public const byte All = TakePallet | TakeContainerOut | BreakPallet | Palletise;
    }

    public interface IPalletDialog
    {
        PalletDialogResult Show(string caption, string title, string takePalletButtonText, string containerOutButtonText,
            string breakPalletButtonText, string palletiseButtonText, string cancelButtonText, bool takePalletButtonEnabled,
            bool containerOutButtonEnabled, bool breakPalletButtonEnabled, bool palletiseButtonEnabled);
        
        void RegisterEnableHourglassHandler(EnableHourglass eventHandler);

        void RegisterDisplayDlgHandler(DisplayDlg eventHandler);
    }
}
