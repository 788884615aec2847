using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Droid.Activities;

namespace Vallalor.Babel.Droid.Dialog
{
    /// <summary>
    /// Picks one item of a list: the items are a single-choice list with the preset item checked;
    /// OK returns the checked item, cancel returns null.
    /// </summary>
    class AndroidMultipleChoiceDialog : AAndroidDialog, IMultipleChoiceDialog
    {
        public AndroidMultipleChoiceDialog(AActivity activity) : base(activity)
        {
        }

        /// <summary>
        /// With showSelectedText the items show their full, line separated text.
        /// </summary>
        public IMultipleChoiceItem Show(string title, string text, List<IMultipleChoiceItem> items, IMultipleChoiceItem selected, string okButtonText, string cancelButtonText, bool showSelectedText)
        {
            string[] texts = new string[items.Count];
            for (int i = 0; i < items.Count; i++)
            {
                texts[i] = showSelectedText ? items[i].MultipleChoiceTextLineSeparated : items[i].MultipleChoiceText;
            }
            int checkedItem = selected == null ? -1 : items.IndexOf(selected);

            return ShowAndWait<IMultipleChoiceItem>(BabelDialogType.MultipleChoice, (builder, close) =>
            {
                builder.SetTitle(Lines(title, text));
                builder.SetSingleChoiceItems(texts, checkedItem, (s, e) => checkedItem = e.Which);
                builder.SetPositiveButton(okButtonText, (s, e) => close(checkedItem >= 0 ? items[checkedItem] : null));
                builder.SetNegativeButton(cancelButtonText, (s, e) => close(null));
                return builder;
            }, null);
        }
    }
}
