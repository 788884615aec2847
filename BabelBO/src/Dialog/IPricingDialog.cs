/*
 * Price summary dialog. Show takes three button captions and label texts, values and units for
 * net, tax and gross, all as strings, so any number formatting happens before the call. It returns
 * a BabelDialogResult.
 */
namespace Vallalor.Babel.Dialog
{
    public interface IPricingDialog
    {
        BabelDialogResult Show(string cashSalesButton, string rushOrderButton, string cancelButton,
                               string labelNetText, string labelTaxText, string labelGrossText,
                               string labelNetValue, string labelTaxValue, string labelGrossValue,
                               string labelNetUnit, string labelTaxUnit, string labelGrossUnit,
                               string titleLabel, string messageLabel, string labelProceed);

        void RegisterEnableHourglassHandler(EnableHourglass eventHandler);

        void RegisterDisplayDlgHandler(DisplayDlg eventHandler);
    }
}
