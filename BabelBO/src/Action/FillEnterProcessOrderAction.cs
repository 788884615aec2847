/*
 * Lets the user type or scan a process order number for the current filling, reads that order
 * through a workflow command, and moves on to barcode scanning or quantity entry depending on
 * whether the product is tracked. Perform fills in the labels, registers the button, Enter, Escape
 * and scanner handlers, and shows the view. A scanned barcode is written into the input field and
 * handled exactly like pressing OK. Navigate switches the scanner off before leaving.
 */
using System;
using System.Text;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Action
{
    public class FillEnterProcessOrderAction : AbstractAction
    {
        /// <summary>
        /// Set by Perform; OkClicked and BarcodeScanned read it, so Perform must run before any
        /// button press or scan.
        /// </summary>
        IFillEnterProcessOrderView view;

        public override void Navigate(String nextView)
        {
            // Scanner is disabled first so that scans made while the next view is shown do not
            // reach this action.
            SetScanner(false);
            BabelAppContext.BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            this.view = view as IFillEnterProcessOrderView;
            SetScanner(true);
            BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("MODHEAD_ENTER_PROCESSORDER");

            this.view.ProcessOrderLabelText = manager.GetString("LABEL_PROCESSORDER");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END");
            this.view.ProcessOrder = string.Empty;

            // The null check on the OK event stops the handlers being added a second time when
            // Perform runs again on the same view; Cancel is assumed to be wired together with OK.
            if (this.view.OkButtonClickedEvent == null)
            {
                this.view.OkButtonClickedEvent += new ButtonClicked(OkClicked);
                this.view.CancelButtonClickedEvent += new ButtonClicked(CancelClicked);
            }

            BabelAppContext.BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            BabelAppContext.BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);

            this.view.SetInputFocus();
            this.view.Show();
        }
        protected void OkClicked()
        {
            // An empty field does nothing: no read is made and the scanner state is left as it is.
            if (!view.ProcessOrder.Equals(String.Empty))
            {
                try
                {
                    // The number is stored on the filling before the read command runs, because
                    // the command works on that filling together with the inspection plan.
                    session.FillBatch.GetFilling().ProcessOrderNumber = view.ProcessOrder;
                    ReadProcessOrderOperation rpoOp = new ReadProcessOrderOperation();
                    ReadProcessOrder rpoCmd = new ReadProcessOrder(rpoOp, session.FillBatch.GetFilling(), session.FillBatch.InspectionPlan);
                    IWorkflowController rpoContr = BabelContext.WorkFlowControllerFactory.GetWorkflowController(rpoCmd);
                    rpoContr.Process(false);
                    
                    // Success is judged only by whether the read set the filling's ProcessOrder;
                    // if it is still null, control falls through and the scanner is re-armed.
                    if (session.FillBatch.GetFilling().ProcessOrder != null)
                    {
                        if (session.FillBatch.Product.IsTracked)
                        {
                            // Tracked products copy their container type into the session before
                            // the barcode scan view opens.
                            session.SelectedContainerType = session.FillBatch.Product.TypeOfContainer;
                            Navigate("fillScanBarcodeView");
                            return;
                        }
                        else
                        {
                            Navigate("glEnterQuantityView");
                            return;
                        }
                    }
                }
                catch (Exception e)
                {
                    log.Error("FillEnterProcessOrderAction - OkClicked", e);
                }
                // Reached when no order was found or an exception was logged, so the user can scan
                // or type again.
                SetScanner(true);
            }
        }

        private void SetScanner(bool enabled)
        {
            // The callback is registered again on every call so that this action stays the scan
            // receiver; only the enabled flag differs between calls.
            BabelContext.Scanner.SetOnScan(new OnScan(BarcodeScanned));
            BabelContext.Scanner.Enable(enabled);
        }

        private void BarcodeScanned(String barcode)
        {
            // A scan overwrites whatever was typed and then goes through the same path as OK.
            view.ProcessOrder = barcode;
            OkClicked();
        }
    }
}
