/*
 * Builds two parallel lists, the text and the result of each enabled action, in a fixed order:
 * take pallet, container out, break pallet, palletise. ShowAndWait shows them as a tappable list
 * with a cancel button, and the index of the tapped row picks the result at the same position.
 */
using System.Collections.Generic;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Droid.Activities;

namespace Vallalor.Babel.Droid.Dialog
{
    /// <summary>
    /// What to do with a scanned pallet: the enabled actions are a list, a tap on one closes the
    /// dialog with it; the cancel button is always offered.
    /// </summary>
    class AndroidPalletDialog : AAndroidDialog, IPalletDialog
    {
        public AndroidPalletDialog(AActivity activity) : base(activity)
        {
        }

        public PalletDialogResult Show(string caption, string title, string takePalletButtonText, string containerOutButtonText,
            string breakPalletButtonText, string palletiseButtonText, string cancelButtonText, bool takePalletButtonEnabled,
            bool containerOutButtonEnabled, bool breakPalletButtonEnabled, bool palletiseButtonEnabled)
        {
            // The texts and results lists must stay the same length and order, because the tap
            // handler maps e.Which straight into results. For example, with only break pallet and
            // palletise enabled, row 1 returns GoPalletise.
            List<string> texts = new List<string>();
            List<PalletDialogResult> results = new List<PalletDialogResult>();
            if (takePalletButtonEnabled)
            {
                texts.Add(takePalletButtonText);
                results.Add(PalletDialogResult.TakePallet);
            }
            if (containerOutButtonEnabled)
            {
                texts.Add(containerOutButtonText);
                results.Add(PalletDialogResult.TakeContainerOut);
            }
            if (breakPalletButtonEnabled)
            {
                texts.Add(breakPalletButtonText);
                results.Add(PalletDialogResult.BreakPallet);
            }
            if (palletiseButtonEnabled)
            {
                texts.Add(palletiseButtonText);
                results.Add(PalletDialogResult.GoPalletise);
            }

            // None is what ShowAndWait returns when it is called on the UI thread, where it cannot
            // wait for a tap.
            return ShowAndWait(BabelDialogType.Pallet, (builder, close) =>
            {
                builder.SetTitle(Lines(caption, title));
                builder.SetItems(texts.ToArray(), (s, e) => close(results[e.Which]));
                builder.SetNegativeButton(cancelButtonText, (s, e) => close(PalletDialogResult.Cancel));
                return builder;
            }, PalletDialogResult.None);
        }
    }
}
