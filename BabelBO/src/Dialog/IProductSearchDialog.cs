/*
 * Shows rows of a DataTable for selection and returns the choice as a string, with configurable
 * header and button texts.
 */
using System.Data;

namespace Vallalor.Babel.Dialog
{
    public interface IProductSearchDialog
    {
        string Show(DataTable table, string description, string headerText, string okButtonText, string cancelButtonText);
        void RegisterEnableHourglassHandler(EnableHourglass eventHandler);

        void RegisterDisplayDlgHandler(DisplayDlg eventHandler);
    }
}
