/*
 * A generic three-button dialog. Show receives each button's caption and result, separate okResult
 * and cancelResult values, visibility for the first two buttons only, and a screenshot flag.
 * Hourglass and DisplayDlg callbacks are registered separately.
 */
namespace Vallalor.Babel.Dialog
{
    public delegate void DisplayDlg(BabelDialogType type);
    public interface IBabelDialog
	{
        BabelDialogResult Show(string firstButtonText, string secondButtonText, string thirdButtonText,
                               BabelDialogResult firstButtonResult, BabelDialogResult secondButtonResult, BabelDialogResult thirdButtonResult,
                               BabelDialogResult okResult, BabelDialogResult cancelResult, bool firstButtonVisible, bool secondButtonVisible,
                               string caption, string message, bool takeScreenshot);

        void RegisterEnableHourglassHandler(EnableHourglass eventHandler);

        void RegisterDisplayDlgHandler(DisplayDlg eventHandler);
	}
}
