/*
 * Collects a batch number for the current fill batch from a scan, from the keyboard or from the
 * automatic batch generator, then either hands over to label printing or completes the filling
 * workflow right away. Perform sets the texts and binds the OK, escape and enter handlers.
 * TasksOnInitialization decides whether the screen is shown at all. Scans and OK both end in
 * OkClicked, which writes the upper-cased number to session.FillBatch.
 */
using System;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Navigation;

namespace Vallalor.Babel.Action {
    public class FillEnterBatchNumberAction : AbstractAction {

        IFillEnterBatchNumberView view;

        public override void Navigate(string nextView) {
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view) {

            this.view = view as IFillEnterBatchNumberView;

            BabelContext.Navigator.ActionText = manager.GetString("SCAN_CYLINDER");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.BarcodeLabelText = manager.GetString("MEDICAL_BATCH_NUMBER");

            // Subscribes only while no handler is set, so a reused view does not get OkClicked
            // attached twice and run it twice per click.
            if (this.view.OkButtonClicked == null) {
                this.view.OkButtonClicked += OkClicked;
            }

            BabelContext.Navigator.EscapeHandler = CancelClicked;
            BabelContext.Navigator.EnterHandler = OkClicked;
        }

        protected override void TasksOnInitialization() {

            // There are three outcomes. A batch-managed fill with AUTO_BATCH_CREATOR set uses the
            // generated batch, or steps back when none is produced. A fill that is not
            // batch-managed submits the fixed value below. Any other fill falls through to manual
            // entry or scanning.
            if (session.FillBatch.IsBatchManaged) {
                if (!session.User.GetParameterValue("AUTO_BATCH_CREATOR").Equals(string.Empty)) {
                    view.BatchNumber = session.GetAutoBatch();
                    if (!view.BatchNumber.Equals(string.Empty)) {
                        OkClicked();
                    }
                    else {
                        BabelContext.Navigator.HistoryStepBack();
                    }
                    // Returning here skips SetScanner and Show, so on the automatic path the
                    // screen is never displayed.
                    return;
                }
            }
            else {
                view.BatchNumber = "EIGEN_FERT";
                OkClicked();

                return;
            }

            SetScanner();
            view.SetInputFocus();
            view.Show();
        }

        protected void SetScanner() {
            BabelContext.Scanner.SetOnScan(BatchScanned);
            BabelContext.Scanner.Enable(true);
        }

        protected void BatchScanned(string batchNumber) {
            view.BatchNumber = batchNumber;
            OkClicked();
        }

        protected void OkClicked() {
            // Blank or whitespace-only input does nothing. The value is upper-cased but not
            // trimmed, so " ab12 " is stored as " AB12 ".
            if (!view.BatchNumber.Trim().Equals(string.Empty)) {
                session.FillBatch.BatchNumber = view.BatchNumber.ToUpper();
                view.BatchNumber = string.Empty;

                // With a label printer configured, FillBatch stays on the session for the print
                // view. Otherwise the filling is completed here.
                if (!session.User.GetParameterValue("BATCHLABEL_PRINTER").Equals(string.Empty)) {
                    Navigate("fillPrintLabelsView");
                }
                else {
                    try {
                        CompleteFillingOperation operation = new CompleteFillingOperation();
                        CompleteFilling command = new CompleteFilling(operation, session.FillBatch);
                        IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);

                        controller.Process(false);
                        // The batch is cleared only after Process returns. On any exception it
                        // stays set, although the view's field has already been emptied.
                        session.FillBatch = null;
                        this.Navigate("fillInputStationProductView");
                    } catch (ActionAbortedException) {
                        BabelContext.Dialog.Show(manager.GetString("ERROR_COMPLETE_FILLING"));
                        BabelContext.Navigator.HistoryStepBack();
                    } catch (Exception ex) {
                        log.Error("FillEnterBatchNumberAction - OkClicked", ex);
                        BabelContext.Dialog.Show(ex.Message);
                        BabelContext.Navigator.HistoryStepBack();
                    }
                }

            }
        }
    }


}
