/*
 * Folds the three amount rows between the message and the proceed prompt into one message text. It
 * then shows that text with three buttons, each closing the dialog with its own result through
 * ShowAndWait.
 */
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Droid.Activities;

namespace Vallalor.Babel.Droid.Dialog
{
    /// <summary>
    /// Shows net, tax and gross of a delivery and lets the user choose cash sale, rush order or
    /// cancel.
    /// </summary>
    class AndroidPricingDialog : AAndroidDialog, IPricingDialog
    {
        public AndroidPricingDialog(AActivity activity) : base(activity)
        {
        }

        public BabelDialogResult Show(string cashSalesButton, string rushOrderButton, string cancelButton,
                                      string labelNetText, string labelTaxText, string labelGrossText,
                                      string labelNetValue, string labelTaxValue, string labelGrossValue,
                                      string labelNetUnit, string labelTaxUnit, string labelGrossUnit,
                                      string titleLabel, string messageLabel, string labelProceed)
        {
            // Lines drops only null or empty parts, and each amount row always contains its
            // separating spaces, so an amount row is never dropped even when its labels are empty.
            string message = Lines(messageLabel,
                labelNetText + " " + labelNetValue + " " + labelNetUnit,
                labelTaxText + " " + labelTaxValue + " " + labelTaxUnit,
                labelGrossText + " " + labelGrossValue + " " + labelGrossUnit,
                labelProceed);

            // When this is called on the UI thread, None comes back at once without waiting for a
            // button.
            return ShowAndWait(BabelDialogType.Pricing, (builder, close) =>
            {
                builder.SetTitle(titleLabel);
                builder.SetMessage(message);
                builder.SetPositiveButton(cashSalesButton, (s, e) => close(BabelDialogResult.CashSales));
                builder.SetNeutralButton(rushOrderButton, (s, e) => close(BabelDialogResult.Rushorder));
                builder.SetNegativeButton(cancelButton, (s, e) => close(BabelDialogResult.Cancel));
                return builder;
            }, BabelDialogResult.None);
        }
    }
}
