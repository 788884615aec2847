/*
 * Wraps the injected IMultipleChoiceDialog. Show passes the caller's title, text, items,
 * preselected item and flag to it, together with the OK and END button captions from the resource
 * manager. It logs the outcome at debug level and returns the chosen item, or null when nothing
 * was chosen. The four-argument overload calls the full one with showSelectedText set to false.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Utility.Logger;

namespace Vallalor.Babel.Dialog
{
    public class MultipleChoiceDialog
    {
        private IMultipleChoiceDialog dialog;
        /// <summary>
        /// The manager is taken from BabelContext when the wrapper is built, but the captions are
        /// looked up again on every Show call.
        /// </summary>
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;
        private readonly ILogger log = LogManager.GetLogger();

        public MultipleChoiceDialog(IMultipleChoiceDialog dialog)
        {
            this.dialog = dialog;
        }

        public IMultipleChoiceItem Show(string title, string text, List<IMultipleChoiceItem> items, IMultipleChoiceItem selected, bool showSelectedText)
        {
            IMultipleChoiceItem item = dialog.Show(title, text, items, selected, manager.GetString("OK"), manager.GetString("END"), showSelectedText);

            // Only a non-null result has MultipleChoiceText, so the choice and the item count are
            // logged on this branch alone.
            if (item != null)
            {
                log.DebugFormat("MultipleChoiceDialog (message: {0}, choice: {1}, number of choices: {2})", text, item.MultipleChoiceText, items.Count.ToString());
            }
            else
            {
                log.Debug("MultipleChoiceDialog (message: {0}, choice: none)");
            }

            return item;
        }

        public IMultipleChoiceItem Show(string title, string text, List<IMultipleChoiceItem> items, IMultipleChoiceItem selected)
        {
            return Show(title, text, items, selected, false);
        }
    }
}
