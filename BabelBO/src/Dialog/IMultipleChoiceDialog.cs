/*
 * Show receives a list of IMultipleChoiceItem entries, a preselected entry and button texts, and
 * returns one item rather than a BabelDialogResult.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Dialog
{
    public interface IMultipleChoiceDialog
	{
        IMultipleChoiceItem Show(string title, string text, List<IMultipleChoiceItem> items, IMultipleChoiceItem selected, string okButtonText, string cancelButtonText, bool showSelectedText);

        void RegisterEnableHourglassHandler(EnableHourglass eventHandler);

        void RegisterDisplayDlgHandler(DisplayDlg eventHandler);
    }
}
