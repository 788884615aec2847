/*
 * Collects a quantity, plus a batch number for batch-managed products, for the current untracked
 * item or filling, and applies them according to the session's transaction. Perform sets captions
 * per transaction, attaches Add and Remove once, and routes Enter to AddClicked with the view's
 * values. InitData decides from the product and transaction whether the batch field shows and
 * whether the scanner is on. AddClicked parses the quantity, then stores it on
 * session.ScannedUntracked, runs a FillUntracked or CompleteReduceIcebinContent command, or moves
 * to the barcode scan view. RemoveClicked reuses it with a negated quantity, and scans only fill
 * the batch field.
 */
using System;
using System.Diagnostics;

using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Validating;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Util;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Action
{
    public class GlEnterQuantityAction : AContainerAction
    {
        private IGlEnterQuantityView view;

        #region properties

        #endregion

        #region methods
        public override void Navigate(String nextView)
        {
            SetScanner(false);
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            this.view = view as IGlEnterQuantityView;

            BabelContext.Navigator.ActionText = manager.GetString("ENTER_QUANTITY");
            this.view.ProductLabelText = manager.GetString("PRODUCT") + ":";
            this.view.QtyLabelText = manager.GetString("AMOUNT") + ":";
            this.view.BatchLabelText = manager.GetString("BATCH") + ":";
            this.view.UnitLabelText = string.Empty;
            // Filling and ReduceContent show a single confirm button and hide Remove; every other
            // transaction offers both Add and Remove.
            switch (this.session.Transaction.Transaction)
            {
                case Transactions.Filling:
                    this.view.AddButtonText = this.manager.GetString("CHARGECOMPLETE");
                    this.view.RemoveButtonVisible = false;
                    break;

                case Transactions.ReduceContent:
                    this.view.AddButtonText = this.manager.GetString("OK");
                    // ReduceContent overrides the AMOUNT caption set above with the
                    // content-quantity text.
                    this.view.QtyLabelText = this.manager.GetString("CONTENT_QUANTITY");
                    this.view.RemoveButtonVisible = false;
                    break;

                default:
                    this.view.AddButtonText = this.manager.GetString("ADD");
                    this.view.RemoveButtonText = this.manager.GetString("REMOVE");
                    this.view.RemoveButtonVisible = true;
                    break;
            }
            // Subscribing only while no handler is attached stops repeated Perform calls from
            // adding or removing the same quantity more than once per click.
            if (this.view.AddButtonClicked == null)
            {
                this.view.AddButtonClicked += new QuantityButtonClicked(this.AddClicked);
                this.view.RemoveButtonClicked += new QuantityButtonClicked(this.RemoveClicked);
            }
            this.view.SetInputFocus();
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(this.EnterClicked);
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(this.CancelClicked);

            this.InitData();
            this.view.Show();
        }

        /// <summary>
        /// On Android with a visible batch field, asks the workflow for the batches available for
        /// the scanned product and offers them as autocomplete entries. It reads BatchVisible,
        /// which InitData sets. No scanned product, an empty product number or a null batch list
        /// leaves autocomplete unset, and errors are only logged.
        /// </summary>
        protected override void TasksOnInitialization()
        {
            if (BabelContext.HardwareType.IsAndroid && view.BatchVisible)
            {
                try
                {
                   if ((session.ScannedUntracked != null) && !String.IsNullOrEmpty(session.ScannedUntracked.ProductNumber))
                    {
                        GetAvailabeBatchsOperation operation = new GetAvailabeBatchsOperation();
                        ICommand command = new GetAvailabeBatchs(operation, session.ScannedUntracked.ProductNumber);
                        IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                        controller.Process(false);

                        if (session.ActualAvailableBatchs != null)
                        {
                            view.SetAutoCompleteDataSource(session.ActualAvailableBatchs);
                        }
                    }
                } 
                catch(Exception e)
                {
                    log.Error("GlEnterQuantityAction - TasksOnInitialization", e);
                }
            
            }
        }

        /// <summary>
        /// Fills the product text, unit and batch fields from two sources in order. The scanned
        /// untracked item comes first; then the fill batch, when it has a product, overrides the
        /// text, the unit and the product used for the batch checks. The resulting product and the
        /// transaction decide BatchVisible and the scanner state.
        /// </summary>
        protected void InitData()
        {
            IUntracked t = this.session.ScannedUntracked;
            Product p = null;

            if (t != null)
            {
                p = t.Product;
                Transactions transaction = this.session.Transaction.Transaction;


                if (transaction == Transactions.ReduceContent)
                {
                    // For ReduceContent the product line also shows the ice bin's current content.
                    // For example, a content quantity of 12 appears two lines below the
                    // description, followed by the bin's amount unit.
                    this.view.Product = t.Description + "\n\n" + this.session.ScannedIceBin.Content.Quantity + " " + this.session.ScannedIceBin.AmountUnit;
                    this.view.UnitLabelText = this.session.ScannedIceBin.AmountUnit;
                }
                else
                {
                    this.view.Product = t.Description;
                    // An empty unit on the item falls back to the product's unit description.
                    this.view.UnitLabelText = (t.Unit.Equals(string.Empty)) ? t.Product.GetUnitDescription() : t.Unit;
                }
            }

            

            if ((this.session.FillBatch != null) && (this.session.FillBatch.Product != null))
            {
                p = this.session.FillBatch.GetFilling().Product;
                this.view.Product = p.GetProductDescription().Description;
                if (this.session.FillBatch.GetFilling().ProcessOrder != null)
                {
                    this.view.UnitLabelText = this.session.FillBatch.GetFilling().ProcessOrder.Amein;
                }

                
                // Automatic Batch Creation 
                if (!session.User.GetParameterValue("AUTO_BATCH_CREATOR").Equals(String.Empty) && p.IsBatchManaged)
                {
                    // When the user parameter AUTO_BATCH_CREATOR has any non-empty value and the
                    // product is batch managed, the session supplies the batch number. For
                    // Filling, the batch field is then hidden below, so the generated number is
                    // used as is.
                    this.view.BatchNumber = session.GetAutoBatch();
                }
                else if(!p.IsBatchOrSplitValuation)
                {
                    // Otherwise, a product whose IsBatchOrSplitValuation is false gets an empty
                    // batch number; other products keep what the field held.
                    this.view.BatchNumber = string.Empty;
                }
                
            }

            

            // The batch field is shown only for a batch-managed product outside TollManufacturing
            // and ReduceContent, and in Filling only when AUTO_BATCH_CREATOR is empty. For
            // example, Filling with a batch-managed product and an empty parameter shows it, while
            // the same case with the parameter set hides it. No product at all also hides it.
            bool batch = p != null && p.IsBatchManaged
                    && !this.session.Transaction.Transaction.Equals(Transactions.TollManufacturing)
                    && !this.session.Transaction.Transaction.Equals(Transactions.ReduceContent)
                    && (!this.session.Transaction.Transaction.Equals(Transactions.Filling) || this.session.User.GetParameterValue("AUTO_BATCH_CREATOR").Equals(String.Empty));

            this.view.BatchVisible = batch;
            // The scanner is on only while the batch field is shown, because BarcodeScanned uses a
            // scan only for the batch number.
            this.SetScanner(batch);
        }

        protected void EnterClicked()
        {
            this.AddClicked(this.view.Quantity, this.view.BatchNumber);
        }

        /// <summary>
        /// Validates and applies one entry. A blank batch while the batch field is visible stops
        /// with a prompt, and an unparseable quantity shows an error and keeps the entry. Android
        /// parses with BabelContext.CultureInfo and other hardware with the thread's current
        /// culture, so the same text, such as "1,5", is read under different separator rules.
        /// </summary>
        protected void AddClicked(string qty, string batchNumber)
        {
            log.Debug(string.Format("glEnterQuantityAction: Add quantity {0} of batch {1}", qty, batchNumber));

            // A hidden batch field accepts any batch value, including an empty one.
            if (this.view.BatchVisible && batchNumber.Trim().Equals(string.Empty))
            {
                BabelContext.Dialog.Show(this.manager.GetString("ENTER_BATCH"));
                return;
            }

            Decimal quantity = new decimal(0);
            try
            {
                if (BabelContext.HardwareType.IsAndroid)
                {
                    quantity = Decimal.Parse(qty, BabelContext.CultureInfo);
                }
                else 
                {
                    quantity = Decimal.Parse(qty);
                }
                
            }
            catch (Exception)
            {
                BabelContext.Dialog.Show(String.Format(this.manager.GetString("ERROR_INVALID_QUANTITY"), qty));
                this.view.SetInputFocus();
                return;
            }
            // These transactions only store the quantity and batch on the scanned untracked item
            // and step back; no workflow command runs here.
            switch (this.session.Transaction.Transaction)
            {
                case Transactions.OnlineDelivery:
                case Transactions.OnlineDeliveryReturn:
                case Transactions.OnlineDeliveryClaim:
                case Transactions.OfflineDelivery:
                case Transactions.OfflineDeliveryReturn:
                case Transactions.OfflineDeliveryClaim:
                case Transactions.Picking:
                case Transactions.Unloading:
                case Transactions.TollManufacturing:
                case Transactions.Sorting:
                case Transactions.StockTaking:
                    this.session.ScannedUntracked.Quantity = quantity;
                    this.session.ScannedUntracked.BatchNumber = batchNumber;
                    BabelContext.Navigator.HistoryStepBack();
                    break;
                case Transactions.Filling:
                    try
                    {
                        Vallalor.Babel.Process.Filling process = this.session.FillBatch.GetFilling();
                        
                        // Over-delivery is checked only when FILLING_CHECK_OVERDELIVERY has a
                        // non-empty value. If CheckOverDelivery rejects the quantity, the dialog
                        // shows the order number and the allowed quantity. When ParameterActive
                        // also holds, the fill is aborted; otherwise the warning is only shown and
                        // the fill goes on.
                        if (!this.session.User.GetParameterValue("FILLING_CHECK_OVERDELIVERY").Equals(String.Empty) &&
                            !process.ProcessOrder.CheckOverDelivery(quantity))
                        {
                            BabelContext.Dialog.Show(String.Format(this.manager.GetString("DIALOG_PROCESS_ORDER_OVERDELIVERY"),process.ProcessOrder.ProcessOrderNumber, StringUtil.QuantityCutZeroDecimals(process.ProcessOrder.AllowedBookingQuantity)));
                            if (this.session.User.ParameterActive("FILLING_CHECK_OVERDELIVERY"))
                            {
                                throw new ActionAbortedException(); 
                            }
                        }

                        // An abort from the check above skips all of these assignments, so the
                        // filling and fill batch keep their earlier values.
                        process.FilledQuantity = quantity;
                        this.session.FillBatch.BatchNumber = batchNumber;
                        this.session.FillBatch.TrackedUsedAsUntracked = true;
                        FillUntrackedOperation operation = new FillUntrackedOperation();
                        FillUntracked command = new FillUntracked(operation, process);
                        IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                        controller.Process(false);
                        BabelContext.Navigator.HistoryStepBack();
                    }
                    catch (ActionAbortedException)
                    {
                        // An abort, whether from the over-delivery check or from the workflow,
                        // still leaves the screen, whereas an aborted ReduceContent keeps the user
                        // here.
                        BabelContext.Navigator.HistoryStepBack();
                    }
                    break;
                case Transactions.ReduceContent:
                    try
                    {
                        CompleteReduceIcebinContentOperation operation = new CompleteReduceIcebinContentOperation();
                        CompleteReduceIcebinContent command = new CompleteReduceIcebinContent(operation, this.session.ScannedIceBin, quantity);
                        IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                        controller.Process(false);

                        // After the bin content is reduced, the untracked item, the scanned
                        // container and the ice bin are all cleared from the session, so none of
                        // them carries over to the next step.
                        this.session.ScannedUntracked = null;
                        this.session.ScannedContainer = this.session.ScannedIceBin = null;
                        BabelContext.Navigator.HistoryStepBack();
                    }
                    catch (ActionAbortedException)
                    {
                        // An abort keeps the screen and the typed quantity for correction; the
                        // return also skips clearing the fields below.
                        this.view.SetInputFocus();
                        return;
                    }
                    break;
                default:
                    // Any other transaction moves to the barcode scan view without storing the
                    // quantity.
                    Navigate("fillScanBarcodeView");
                    break;
            }
            // Reached after every handled transaction except an aborted ReduceContent and the
            // early returns for a missing batch or a bad quantity.
            this.view.Quantity = String.Empty;
            this.view.BatchNumber = String.Empty;
        }

        /// <summary>
        /// Forces a negative quantity whatever sign was typed: "5", "-5" and "--5" all become "-5"
        /// and reach AddClicked as -5.
        /// </summary>
        protected void RemoveClicked(string qty, string batchNumber)
        {
            string quantity = "-" + qty.TrimStart('-');
            this.AddClicked(quantity, batchNumber);
        }

        protected override void BarcodeScanned(String barcode)
        {
            if (this.view.BatchVisible)
            {
                // Scans are taken as batch numbers, upper-cased and cut to ten characters; for
                // example, "ab12345678xyz" becomes "AB12345678". With the batch field hidden, a
                // scan only refocuses input.
                this.view.BatchNumber = barcode.Length > 10 ? barcode.Substring(0, 10).ToUpper() : barcode.ToUpper();
            }
            this.view.SetInputFocus();
            SetScanner(true);
        }

        /// <summary>
        /// The scanned untracked item is dropped from the session before the base cancel runs, so
        /// it does not stay there after leaving.
        /// </summary>
        public override void CancelClicked()
        {
            this.session.ScannedUntracked = null;
            base.CancelClicked();
        }
        #endregion methods
    }
}
