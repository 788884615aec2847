using System;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// The action class for the pick enter sap doc number view.
    /// </summary>
    public class PickEnterSapDocNumberAction : AbstractAction
    {
        /// <summary>
        /// The pick enter SAP doc number view.
        /// </summary>
        private IPickEnterSapDocNumberView view;

        /// <summary>
        /// Navigates to the next view.
        /// </summary>
        /// <param name="nextView">The next view to navigate to.</param>
        public override void Navigate(string nextView)
        {
            // The scanner is turned off before leaving so no scan reaches this view while the next
            // one is being set up; SetScanner also re-registers BarcodeScanned, which the next
            // view is expected to replace.
            this.SetScanner(false);

            //
            // Because the view is created in the method Perform, the next view
            // is not available in the view factory.
            // Instead the CallHandler for that view in the navigator has to be called.
            // After every action a new CallHandler is created in the Navigator
            //
            BabelContext.Navigator.Call(nextView);
        }

        /// <summary>
        /// Starts all tasks and performs them.
        /// </summary>
        /// <param name="view">The associated view.</param>
        public override void Perform(IBabelView view)
        {
            // if the user navigates in a loop, the delivery object has to be nulled here.
            session.DeliveryToProcess = null;

            // Enabling here also rebinds the scan callback to this instance, so a scan after
            // returning to this view lands in BarcodeScanned.
            this.SetScanner(true);
            this.view = view as IPickEnterSapDocNumberView;

            //
            // Set navigator
            BabelContext.Navigator.ActionText = manager.GetString("DELIVERY_LABEL_DELIVERYNUMBER") + "/" + manager.GetString("MODHEAD_ENTER_TOUR");

            //
            // Add button handlers
            if (this.view.OkClicked == null)
            {
                // Handlers are added only while OkClicked has no subscribers, so a view object
                // reused on a later Perform does not get a second subscription that would run the
                // lookup twice per press.
                this.view.OkClicked += this.OkClicked;
                this.view.CancelClicked += this.CancelClicked;
            }

            //
            // Setting text for labels, buttons etc
            this.view.TourDeliveryLabelText = manager.GetString("TOURNUMBER") + "/" + manager.GetString("DELIVERYNUMBER");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("CANCEL");

            //
            // Set the handlers for the navigator
            BabelContext.Navigator.EnterHandler = this.OkClicked;
            BabelContext.Navigator.EscapeHandler = this.CancelClicked;

            //
            // Show the view
            this.view.Show();
            this.view.SetInputFocus();
        }

        /// <summary>
        /// Unlocks all deliveries.
        /// </summary>
        protected override void TasksOnInitialization()
        {
            // Entering this view releases every delivery lock held by the session, so an order
            // locked on an earlier pass is freed before a new number is locked.
            session.UnlockAll();
        }

        /// <summary>
        /// Barcode scanned handler.
        /// </summary>
        /// <param name="barcode">The scanned barcode.</param>
        protected void BarcodeScanned(string barcode)
        {
            // The scanned text goes through the same path as a typed number, including the
            // clearing of the field and the empty check.
            view.Number = barcode;
            this.OkClicked();
        }

        /// <summary>
        /// Handles the OK button.
        /// </summary>
        protected void OkClicked()
        {
            try
            {
                //
                // Get the number
                string number = view.Number;
                // The field is cleared before processing so that a failure or a missing delivery
                // leaves an empty field for the next attempt.
                view.Number = string.Empty;

                //
                // Check if the number is valid
                if (number.Equals(string.Empty))
                {
                    // An empty entry does nothing except re-arm the scanner and return focus; no
                    // command is sent.
                    this.SetScanner(true);
                    view.SetInputFocus();
                    return;
                }

                //
                // Create the command
                EnterSapDocNumberOperation operation = new EnterSapDocNumberOperation();
                EnterSapDocNumber command = new EnterSapDocNumber(operation, number);

                //
                // Create the controller
                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);

                //
                // Execute the commands
                controller.Process(false);

                // A null ScannedDeliverable means the number resolved to nothing usable; the user
                // stays on this view to try again.
                if (session.ScannedDeliverable != null)
                {
                    //
                    // Create the command
                    Lock4PickingOperation operation1 = new Lock4PickingOperation();
                    // The order is locked before any container list opens, so picking never begins
                    // on an unlocked delivery.
                    Lock4Picking command1 = new Lock4Picking(operation1, session.ScannedDeliverable);

                    //
                    // Create the controller
                    controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command1);

                    //
                    // Execute the commands
                    controller.Process(false);

                    //
                    // Init next view
                    if (session.ScannedDeliverable is BO.Delivery)
                    {
                        // Component deliveries and returns purchase orders are picked as empty
                        // containers; every other delivery, and any deliverable that is not a
                        // Delivery, goes to the full container list.
                        if ((session.ScannedDeliverable as BO.Delivery).IsComponent || (session.ScannedDeliverable as BO.Delivery).IsReturnsPO)
                        {
                            this.Navigate("pickEmptyContainerListView");
                        }
                        else
                        {
                            this.Navigate("pickFullContainerListView");
                        }
                    }
                    else
                    {
                        this.Navigate("pickFullContainerListView");
                    }
                }
                else
                {
                    this.SetScanner(true);
                    view.SetInputFocus();
                }
            }
            catch (Exception)
            {
                // Any failure from the lookup or the lock is swallowed and the view is re-armed
                // for another entry, so the user is never left with a disabled scanner on this
                // screen.
                this.SetScanner(true);
                view.SetInputFocus();
            }
        }

        /// <summary>
        /// Enables or disables the scanner.
        /// </summary>
        /// <param name="enabled">Indicates if the scanner is enabled.</param>
        private void SetScanner(bool enabled)
        {
            BabelContext.Scanner.Enable(enabled);
            // A fresh delegate is passed on every call so the active scan target is always this
            // instance, whatever view set it last.
            BabelContext.Scanner.SetOnScan(new OnScan(this.BarcodeScanned));
        }
    }
}
