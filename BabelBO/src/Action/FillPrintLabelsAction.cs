using System;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Represents the action for printing fillbatch labels, after a filling process
	/// </summary>
    public class FillPrintLabelsAction : AbstractAction
    {
        private IFillPrintLabelsView view;

        #region actions

        #region Navigate

        public override void Navigate(string nextView)
        {
            BabelAppContext.BabelContext.Navigator.Call(nextView);
        }

        #endregion

        #endregion
        #region Performs
        public override void Perform(IBabelView view)
        {
            this.view = view as IFillPrintLabelsView;
            BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("MODHEAD_BATCH_LABEL_PRINT");

            this.view.MessageLabelText = manager.GetString("QUESTION_PRINT_LABELS");
            this.view.QtyLabelText = manager.GetString("AMOUNT") + ":";
            this.view.OkButtonText = manager.GetString("OK");
            this.view.NoButtonText = manager.GetString("NO");
            // The suggested label count is the number of containers in the fill batch. FillBatch
            // must not be null at this point.
            this.view.Quantity =session.FillBatch.Container.Count.ToString();

            // The view is reused, so both handlers are attached only on the first call.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ButtonClicked(OkClicked);
                this.view.NoButtonClicked += new ButtonClicked(NoClicked);
            }
            BabelAppContext.BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);

            this.view.Show();
        }

        /// <summary>
        /// Determine if the filling container has to be saved or not. Depending on this
        /// the print labels view will be displayed again or not.
        /// </summary>
        protected void NoClicked()
        {
            // When the save fails, the same view is shown again and the batch is still in the
            // session, so the user can retry.
            if (SaveContainer())
            {
                Navigate("fillInputStationProductView");
            }
            else
            {
                Navigate("fillPrintLabelsView");
            }
        }

        /// <summary>
        /// Print the container label, before determining to save the container or not.
        /// </summary>
        protected void OkClicked()
        {
            try
            {
                // If the quantity text is not a valid integer, int.Parse throws. The catch below
                // logs it, and no save or navigation happens.
                PrintContainer(int.Parse(view.Quantity));
                // Print errors are logged inside PrintContainer, so a failed print does not stop
                // the save.
                if (SaveContainer())
                {
                    Navigate("fillInputStationProductView");
                }
                else
                {
                    Navigate("fillPrintLabelsView");
                }
            }
            catch (Exception ex)
            {
                log.Error("FillPrintLabelsAction - OkClicked", ex);
            }
        }
        /// <summary>
        /// Save the container if the client doesn't want to save the container
        /// the filling process still will be saved
        /// </summary>
        protected bool SaveContainer()
        {
            try
            {   
                CompleteFillingOperation op = new CompleteFillingOperation();
                CompleteFilling cf = new CompleteFilling(op, session.FillBatch);
                IWorkflowController controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(cf);

                controller.Process(false);
                // The batch is removed from the session only after a successful save. After a
                // failure it stays available to retry.
                session.FillBatch = null;
            }
            catch (ActionAbortedException)
            {
                BabelAppContext.BabelContext.Dialog.Show(manager.GetString("ERROR_COMPLETE_FILLING"));
                return false;
            }
            catch (Exception ex)
            {
                log.Error("FillPrintLabelsAction - SaveContainer", ex);
                BabelAppContext.BabelContext.Dialog.Show(ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Print the container label with the passed quantity of containers
        /// </summary>
        /// <param name="qty">the number of labels</param>
        protected void PrintContainer(int qty)
        {
            // When there is no fill batch, nothing is printed and no error is raised.
            if (session.FillBatch != null)
            {
                try
                {
                    PrintLabelOperation op = new PrintLabelOperation();
                    PrintLabel pl = new PrintLabel(op, session.FillBatch, qty);
                    IWorkflowController controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(pl);

                    controller.Process(false);
                }
                catch (Exception ex)
                {
                    log.Error("FillPrintLabelsAction - PrintContainer", ex);
                }
            }
        }
		#endregion
    }
}
