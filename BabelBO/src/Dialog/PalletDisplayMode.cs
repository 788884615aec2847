using System;

namespace Vallalor.Babel.Dialog
{
    /// <summary>
    /// Button sets of the pallet dialog for a process, built from the PalletDialogButtons bits; they
    /// can be combined with the OR operator and passed to PalletDialog.Show as a byte.
    /// </summary>
    [Flags]
    public enum PalletDisplayMode : byte
    {
        /// <summary>
        /// Filling a palletised cylinder: the pallet can only be broken up.
        /// </summary>
        Filling = PalletDialogButtons.BreakPallet,
        /// <summary>
        /// Adds the button that takes the scanned container out of the pallet.
        /// </summary>
        ShowTakeOut = PalletDialogButtons.TakeContainerOut
    }
}
