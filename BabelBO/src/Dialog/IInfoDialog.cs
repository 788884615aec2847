/*
 * Shows an InfoContent without returning a result, and registers the usual two handlers.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Dialog
{
    public interface IInfoDialog
	{
        void Show(InfoContent content);

        void RegisterEnableHourglassHandler(EnableHourglass eventHandler);

        void RegisterDisplayDlgHandler(DisplayDlg eventHandler);
    }
}
