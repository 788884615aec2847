/*
 * Collects a process order number and a filling station number, typed or scanned, and uses them to
 * start a mass product filling. On OK it puts a new FillBatch on the session and runs two workflow
 * commands, one that reads the filling station and one that finds the process order. Each command
 * goes through the workflow controller factory. When an order is found and passes the
 * over-delivery check, the code picks the matching plant storage location and moves to the details
 * view. Perform must run before OkClicked or BarcodeScanned, because both read the view field it
 * sets. The scanner is switched on while this view is active and off when navigating away.
 */
using System;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Process;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Action {
    /// <summary>
    /// Action for starting mass product filling by process order and filling station
    /// </summary>
    public class FillMassProductEnterProcessOrderAction : AbstractAction {

        #region members

        /// <summary>
        /// Set by Perform through an "as" cast, so it is null if the passed view does not implement
        /// the interface, and every later use then throws.
        /// </summary>
        private IFillMassProductEnterProcessOrderView view;
        #endregion

        #region constructors

        #endregion

        #region view handling

        /// <summary>
        /// The scanner is disabled before the next view is called, so scans stop arriving at this
        /// action's handler once it is left.
        /// </summary>
        public override void Navigate(string nextView) {
            this.SetScanner(false);
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view) {

            this.view = view as IFillMassProductEnterProcessOrderView;
            this.SetScanner(true);

            BabelContext.Navigator.ActionText = this.manager.GetString("MODHEAD_ENTER_PROCESSORDER");
            this.view.ProcessOrderLabelText = this.manager.GetString("LABEL_PROCESSORDER");
            this.view.FillingStationLabelText = this.manager.GetString("STATIONNR");
            this.view.OkButtonText = this.manager.GetString("OK");
            // Both inputs are cleared on every Perform, so returning to this view always starts
            // empty.
            this.view.ProcessOrder = string.Empty;
            this.view.FillingStation = string.Empty;
            // Subscribing only while no handler is attached keeps repeated Perform calls from
            // adding OkClicked again, which would run the workflows once per extra subscription.
            if (this.view.OkButtonClickedEvent == null) {
                this.view.OkButtonClickedEvent += new ButtonClicked(this.OkClicked);
            }

            BabelContext.Navigator.EscapeHandler = new Navigation.EscapeActionHandler(this.CancelClicked);
            BabelContext.Navigator.EnterHandler = new Navigation.EnterActionHandler(this.OkClicked);

            this.view.SetInputFocus();
            this.view.Show();
        }

        #endregion

        #region helper methods

        protected void OkClicked() {
            // Both fields are required; if either is empty the scanner is re-enabled and nothing
            // else runs.
            if (view.ProcessOrder.Equals(string.Empty) || view.FillingStation.Equals(string.Empty)) {
                this.SetScanner(true);
                return;
            }

            try {
                // A fresh batch for each attempt; the process order read after the find command is
                // taken from this batch.
                session.FillBatch = new FillBatch();

                try {
                    Operation.IWorkflowOperation operation = new ReadFillingStationOperation();
                    ICommand cmd = new ReadFillingStation((ReadFillingStationOperation)operation , view.FillingStation, session.User);
                    IWorkflowController wc = BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                    wc.Process();
                } catch (Vallalor.Babel.Workflow.Operation.Exceptions.ActionAbortedException ) {
                    this.view.SetInputFocus();
                    this.SetScanner(true);
                    return;
                }

                // Stamped with the current time only after the filling station has been read
                // successfully.
                session.FillBatch.BookingDate = StringUtil.ConvertDate(System.DateTime.Now);

                Operation.IWorkflowOperation operation2 = new FindProcessOrderOperation();
                ICommand cmd2 = new FindProcessOrder((FindProcessOrderOperation)operation2 , view.ProcessOrder);
                IWorkflowController wc2 = BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd2);
                wc2.Process();

                // If no order was found, control falls to the end, which re-enables the scanner
                // and stays on this view.
                ProcessOrder order = session.FillBatch.GetFilling().ProcessOrder;
                if (order != null) {
                    // The check uses the full order quantity; on failure the dialog shows the
                    // order number and the allowed booking quantity with trailing zero decimals
                    // cut.
                    if (!order.CheckOverDelivery(order.OrderQuantity)) {
                        BabelContext.Dialog.Show(string.Format(manager.GetString("DIALOG_PROCESS_ORDER_OVERDELIVERY"), order.ProcessOrderNumber, StringUtil.QuantityCutZeroDecimals(order.AllowedBookingQuantity)), order.ProcessOrderNumber);
                        SetScanner(true);
                        return;
                    }

                    // determine storage location
                    foreach (StorageLocation storageLocation in session.Plant.StorageLocations) {
                        if (storageLocation.Number.Equals(order.StorageLocation)) {
                            session.FillBatch.StorageLocation = storageLocation;
                            break;
                        }
                    }

                    // Returns straight after navigating so the scanner, which Navigate disabled,
                    // is not switched back on.
                    Navigate("fillMassProductDetailsView");
                    return;
                }
            } catch (Exception ex) {
                // The error is only logged; execution continues to re-enable the scanner so the
                // user can retry.
                log.Error("FillMassProductEnterProcessOrderView - OkClicked", ex);
            }
            this.SetScanner(true);
        }

        private void SetScanner(bool enabled) {
            // The scan handler is registered again on every call, before enabling or disabling.
            BabelContext.Scanner.SetOnScan(new Interface.OnScan(this.BarcodeScanned));
            BabelContext.Scanner.Enable(enabled);
        }

        private void BarcodeScanned(string barcode) {
            // The barcode fills whichever field has focus, then OkClicked runs. A scan therefore
            // submits as soon as the other field is already filled; otherwise OkClicked only
            // re-enables the scanner.
            if (this.view.FillingStationFocused) {
                this.view.FillingStation = barcode;
            } else {
                this.view.ProcessOrder = barcode;
            }
            this.view.SetInputFocus();
            this.OkClicked();
        }
        #endregion

    }
}
