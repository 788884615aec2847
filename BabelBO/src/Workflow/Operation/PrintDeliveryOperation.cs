/*
 * Prints a delivery on the delivery printer, using the user's print layout in the culture for the
 * given language code; when the session is offline, the delivery is also updated in local
 * persistence.
 */
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Printing;
using Vallalor.Babel.Process;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Workflow.Helper;
using Vallalor.Babel.Printing.Printer;
using Vallalor.Babel.Printing.Layout;
namespace Vallalor.Babel.Workflow.Operation
{
    public class PrintDeliveryOperation
    {
        private BabelSession session = BabelSession.Instance;

        public void Operate(Delivery delivery, string lang)
        {
            PrinterFactory printerFactory = PrinterFactory.Instance;
            IPrinter deliveryPrinter = printerFactory.GetDeliveryPrinter();
            PrintLayoutFactory layoutFactory = PrintLayoutFactory.Instance;
            string layoutname = session.User.PrintLayout;
            IPrintLayout layout = layoutFactory.GetPrintLayout(layoutname, BabelContext.Languages.GetCultureInfo(lang));
            layout.FillWithContent(delivery);
            deliveryPrinter.Print(layout);

            // Runs after printing, so an exception from layout filling or printing skips the local
            // update.
            if (!session.BabelIsOnline)
            {
                PersistenceConnection.Instance.UpdateDelivery(delivery);
            }
        }
    }

   
}
