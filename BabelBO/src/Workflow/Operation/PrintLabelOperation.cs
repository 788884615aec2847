/*
 * Prints labels for a fill batch. It gets the label printer and builds a layout from the user's
 * BATCHLABEL_PRINTER parameter and the current culture. It then fills the layout from the batch
 * and sets the printer's Quantity to the requested count before printing.
 */
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Printing.Printer;
using Vallalor.Babel.Printing.Layout;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Operation
{
	public class PrintLabelOperation
	{
		private BabelSession session = BabelSession.Instance;
		
		public void Operate(FillBatch fillBatch, int quantity)
		{
			IPrinter printer = PrinterFactory.Instance.GetLabelPrinter();
			PrintLayoutFactory layoutFactory = PrintLayoutFactory.Instance;
			string printerName = session.User.GetParameterValue("BATCHLABEL_PRINTER");
			IPrintLayout printLayout = layoutFactory.GetPrintLayout(printerName, BabelContext.CultureInfo);
			printLayout.FillWithContent(fillBatch);
			printer.Quantity = quantity;
			printer.Print(printLayout);
		}
	}
}
