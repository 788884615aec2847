/*
 * Lets the user enter a downgrade product for the analysis held in session.Analysing. Perform
 * wires the navigator keys and view events to OkClicked, CancelClicked and ProductNumberChanged,
 * sets the labels and shows the view. OkClicked looks up the entered product through the session
 * and rejects empty products and batch- or split-valuated products. For an accepted product it
 * stores the product number and result code on session.Analysing, runs CompleteAnalysis through a
 * workflow controller and returns to the container scan view.
 */
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using System;
using System.Data;
using Vallalor.Babel.Workflow;

namespace Vallalor.Babel.Action
{
    public class AnalysisDowngradeAction : AbstractAction
    {
        private IAnalysisDowngradeView view;

        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            this.view = (view as IAnalysisDowngradeView);

            BabelContext.Navigator.ActionText = manager.GetString("PRODUCT");
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(this.CancelClicked);
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(this.OkClicked);

            this.view.ProductLabelText = manager.GetString("PRODUCT");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END");
            this.view.ProductDescriptionLabelText = "--";

            // Handlers are attached only while OkButtonClicked has none, so calling Perform again
            // on the same view does not subscribe them twice.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ButtonClicked(this.OkClicked);
                this.view.CancelButtonClicked += new ButtonClicked(this.CancelClicked);
                this.view.ProductNumberChanged += new ProductNumberChanged(this.ProductNumberChanged);
            }

            this.view.SetInputFocus();
            // Each call to Perform starts with an empty product number and the focus on the input.
            this.view.ProductNumber = string.Empty;

            this.view.Show();
        }

        protected void OkClicked()
        {
            // A null product means the number is unknown; an empty input shows no message and only
            // refocuses the field.
            Product product = session.GetProduct(this.view.ProductNumber);
            if (product != null)
            {
                if (product.IsEmpty)
                {
                    BabelContext.Dialog.Show(this.manager.GetString("ERROR_EMPTY_DOWNGRADE_PRODUCT"));
                }
                else if (product.IsBatchOrSplitValuation)
                {
                    BabelContext.Dialog.Show(string.Format(this.manager.GetString("ERROR_BATCHABLE_PRODUCT_NOT_ALLOWED"), this.view.ProductNumber));
                }
                else
                {
                    session.Analysing.DowngradeProduct = this.view.ProductNumber;
                    // The result code is set before the workflow runs, and whatever the workflow
                    // does, the code below still clears session.Analysing and navigates on.
                    session.Analysing.AnalysisResult = "02";
                    try
                    {
                        CompleteAnalysisOperation operation = new CompleteAnalysisOperation();
                        CompleteAnalysis command = new CompleteAnalysis(operation, session.Analysing);
                        IWorkflowController workflowController = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                        workflowController.Process(false);
                    }
                    catch
                    {
                    }
                    // Clearing session.Analysing ends this analysis before the scan view is shown
                    // again.
                    session.Analysing = null;
                    this.Navigate("mdmScanContainerView");
                }
            }
            else
            {
                if (!this.view.ProductNumber.Equals(string.Empty))
                {
                    BabelContext.Dialog.Show(string.Format(this.manager.GetString("ERROR_PRODUCT_DOES_NOT_EXIST"), this.view.ProductNumber));
                }
                this.view.SetInputFocus();
                return;
            }
            // Reached after any product that was found, including after a rejection dialog, so the
            // user can enter the next number on a cleared field.
            view.ProductNumber = string.Empty;
        }

        /// <summary>
        /// Returns the description only for a product that OkClicked would accept; for unknown,
        /// empty or batch-valuated products it returns an empty string so the label shows nothing.
        /// </summary>
        protected string ProductNumberChanged(string matNr)
        {
            Product product = this.session.GetProduct(matNr);
            if (product != null && !product.IsEmpty && !product.IsBatchOrSplitValuation)
            {
                return product.GetProductDescription().Description;
            }
            return string.Empty;
        }
    }
}
