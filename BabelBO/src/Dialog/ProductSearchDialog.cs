/*
 * Builds a filtered product table through the workflow layer and lets the user pick one product
 * from it in a dialog. Find turns the filter flags into a CreateProductTableOperation and wraps it
 * in a CreateProductTable command. It runs that command through a workflow controller, then passes
 * the operation's ProductTable and localized captions to the injected dialog and returns the
 * dialog's result.
 */
using Vallalor.Babel.Interface;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.Dialog
{
    public class ProductSearchDialog
    {
        private static readonly ILogger log = LogManager.GetLogger();

        private IProductSearchDialog dialog;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        public ProductSearchDialog(IProductSearchDialog dialog)
        {
            this.dialog = dialog;
        }

        /// <summary>
        /// Table name, display column, value column and sort expression for the product table,
        /// shared as static values across all instances.
        /// </summary>
        public static readonly string tableName = "Product";
        public static readonly string displayMember = "Description";
        public static readonly string valueMember = "ProductNumber";
        public static readonly string sorting = "Description ASC";

        public string Find(string containerType, bool customerOwned, bool full, bool tracked, bool untracked)
        {
            log.Debug("ProductSearchDialog - Start init product table");
            CreateProductTableOperation operation = new CreateProductTableOperation(
                containerType, customerOwned, full, tracked, untracked);
            CreateProductTable command = new CreateProductTable(operation);
            IWorkflowController wfc = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);

            // The workflow must run before Show, because the table given to the dialog is read
            // from the operation only after processing.
            wfc.Process(false);
            log.Debug("ProductSearchDialog - End init product table");
            
            string selectedProduct = dialog.Show(operation.ProductTable, manager.GetString("DESCRIPTION"),
                manager.GetString("PRODUCT_SEARCH"), manager.GetString("OK"), manager.GetString("CANCEL"));
            
            // The selection is logged as returned, including a null or empty value when the dialog
            // is cancelled.
            log.DebugFormat("ProductSearchDialog (selected: {0})", selectedProduct);
            
			return selectedProduct;
        }

        /// <summary>
        /// True only when a dialog was passed to the constructor; Find calls it without this check,
        /// so callers test IsAvailable first.
        /// </summary>
        public bool IsAvailable
        {
            get 
            { 
                return dialog != null; 
            }
        }
    }
}
