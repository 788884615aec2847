/*
 * Shows the pricing summary of a delivery and returns the user's choice. Show passes localized
 * button, label and prompt texts together with the delivery's net, tax and gross values formatted
 * as N2 (two decimals, e.g. 1234.5 gives "1,234.50" in en-US). The pricing unit is repeated for
 * each of the three values. The result is logged at debug level and returned unchanged.
 */
using Vallalor.Babel.Interface;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Utility;
using Vallalor.Babel.BO;
using Vallalor.Babel.Utility.Logger;

namespace Vallalor.Babel.Dialog
{
    /// <summary>
    /// Summary description for PricingDialog.
    /// </summary>
    public class PricingDialog
    {
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;
        private readonly ILogger log = LogManager.GetLogger();

        private IPricingDialog dialog;

        public PricingDialog(IPricingDialog dialog) 
        {
            this.dialog = dialog;
        }

        public BabelDialogResult Show(Delivery delivery)
        {
            // All arguments are strings, so their order must match IPricingDialog.Show exactly;
            // the compiler would not catch a swap.
            BabelDialogResult result = dialog.Show(manager.GetString("BUTTON_CREATE_CASH_SALES"),
                manager.GetString("BUTTON_CREATE_RUSH_ORDER"),
                manager.GetString("CANCEL"),
                manager.GetString("NET_VALUE"),
                manager.GetString("TAX_VALUE"),
                manager.GetString("GROSS_VALUE"),
                delivery.NetValue.ToString("N2"),
                delivery.TaxValue.ToString("N2"),
                delivery.GrossValue.ToString("N2"),
                delivery.PricingUnit,
                delivery.PricingUnit,
                delivery.PricingUnit,
                manager.GetString("CREATE_CASH_SALES"),
                manager.GetString("CASH_SALES_CALCULATED_PRICING"),
                manager.GetString("SELECT_PROCEDURE"));
            log.DebugFormat("PricingDialog (result: {0})", result.ToString());
            return result;
        }
    }
}
