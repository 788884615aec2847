/*
 * Shows the details of the session's current fill batch for confirmation and completes it. Perform
 * disables the scanner, sets the labels, attaches the Complete handler once and routes only
 * Escape, then InitData copies the filling's data into the view. InitData also sets the filled
 * quantity to the process order's full order quantity before anything is shown.
 * CompleteButtonClicked runs CompleteFilling on session.FillBatch, then clears FillBatch and steps
 * back in history. On failure it shows a dialog and keeps the batch.
 */
using System;

using Vallalor.Babel.View;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Process;
using Vallalor.Babel.Util;


namespace Vallalor.Babel.Action
{
    public class FillMassProductDetailsAction : AbstractAction
    {
        private IFillMassProductDetailsView view;

        #region properties

        #endregion

        #region methods
        public override void Navigate(String nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            this.view = view as IFillMassProductDetailsView;
            BabelContext.Scanner.Enable(false);

            BabelContext.Navigator.ActionText = this.manager.GetString("FILL_MASS_PRODUCTS_CONFIRM_DETAILS");
            this.view.ProcessOrderLabelText = this.manager.GetString("OBJECT_PROCESS_ORDER");
            this.view.MaterialNumberLabelText = this.manager.GetString("PRODUCTNR");
            this.view.MaterialDescriptionLabelText = this.manager.GetString("PRODUCT");
            this.view.QuantityLabelText = this.manager.GetString("QUANTITY");
            this.view.FillDateLabelText = this.manager.GetString("DATE");
            this.view.StorageLocationLabelText = this.manager.GetString("STORAGE_LOCATION");
            this.view.CompleteButtonText = this.manager.GetString("COMPLETE");

            // A null event means no handler is attached yet; subscribing only then stops a second
            // Perform from completing the filling twice per click.
            if (this.view.CompleteButtonClickedEvent == null)
            {
                this.view.CompleteButtonClickedEvent += new ButtonClicked(this.CompleteButtonClicked);
            }

            // Only Escape is routed here; this action assigns no EnterHandler.
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(this.CancelClicked);

            this.InitData();
            this.view.Show();
        }

        /// <summary>
        /// Any exception while reading the filling, such as a null FillBatch or ProcessOrder, is
        /// swallowed. The view then keeps whatever fields were set before the failure.
        /// </summary>
        protected void InitData()
        {
            try
            {
                Filling filling = this.session.FillBatch.GetFilling();

                // The filled quantity is taken as the whole order quantity; for example, an order
                // quantity of 500 is set as 500 filled before the view shows it.
                filling.FilledQuantity = filling.ProcessOrder.OrderQuantity;

                this.view.ProcessOrder = filling.ProcessOrderNumber.CutLeadingZeros();
                this.view.MaterialNumber = filling.ProcessOrder.MaterialNumber;
                this.view.MaterialDescription = this.session.FillBatch.Product.GetProductDescription().Description;
                this.view.Quantity = Convert.ToString(filling.ProcessOrder.OrderQuantity);
                this.view.FillDate = this.session.FillBatch.BookingDate;
                this.view.StorageLocation = this.session.FillBatch.StorageLocation.MultipleChoiceText;
            }
            catch
            {
            }
        }

        /// <summary>
        /// An ActionAbortedException from the workflow shows a fixed completion error. Any other
        /// exception is logged and its message shown.
        /// </summary>
        protected void CompleteButtonClicked()
        {

            try
            {
                CompleteFillingOperation operation = new CompleteFillingOperation();
                CompleteFilling command = new CompleteFilling(operation, session.FillBatch);
                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                controller.Process(false);

                // FillBatch is cleared only after Process returns, so a failed completion keeps
                // the batch and the screen for another try.
                this.session.FillBatch = null;
                BabelContext.Navigator.HistoryStepBack();
            }
            catch (ActionAbortedException)
            {
                BabelContext.Dialog.Show(this.manager.GetString("ERROR_COMPLETE_FILLING"));
            }
            catch (Exception exception)
            {
                log.Error("FillMassProductDetailsAction - CompleteButtonClicked", exception);
                BabelContext.Dialog.Show(exception.Message);
            }
        }

        #endregion methods
    }
}
