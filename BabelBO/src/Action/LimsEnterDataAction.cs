/*
 * Lets the user choose between a process order and a sales order, enter the order numbers by
 * keyboard or scanner and read a LIMS document for them. Perform sets the labels, wires the OK,
 * Enter, Escape and order-type handlers, and rebuilds the two-item order-type list with process
 * order as the default. The selected type switches which inputs are displayed. OkClicked uses that
 * display state to decide which numbers it converts to internal format and passes to the
 * ReadLimsDocument workflow command. It moves to the barcode scan view only when the workflow left
 * a selected LIMS order on the session.
 */
using System;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.View.Lims;

namespace Vallalor.Babel.Action {
    /// <summary>
    /// Action for entering process order or sales order data to read a lims document.
    /// </summary>
    public class LimsEnterDataAction : AbstractAction {

        #region members

        private ILimsEnterDataView view;
        /// <summary>
        /// Both items are recreated by InitOrderTypes on each Perform; their Value, the resource
        /// key, is what selections are compared against.
        /// </summary>
        private ComboBoxItem salesOrderCBItem;
        private ComboBoxItem processOrderCBItem;

        #endregion
        #region constructors

        #endregion

        #region view handling
        public override void Navigate(string nextView) {
            this.SetScanner(false);
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view) {

            this.view = view as ILimsEnterDataView;

            BabelContext.Navigator.FormTitle = manager.GetString("LIMS");
            BabelContext.Navigator.ActionText = this.manager.GetString("MODHEAD_LIMS_ENTER_DATA");

            this.view.OrderTypeLabelText = this.manager.GetString("LIMS_ORDER_TYPE");
            this.view.ProcessOrderNumberLabelText = this.manager.GetString("OBJECT_PROCESS_ORDER");
            this.view.SalesOrderNumberLabelText = this.manager.GetString("OBJECT_SD_ORDER");
            this.view.SalesOrderItemLabelText = this.manager.GetString("OBJECT_SD_ORDER_ITEM");
            this.view.OkButtonText = this.manager.GetString("OK");
            // The single null check guards both subscriptions, so OkClicked and
            // OnOrderTypeSelected are attached together and only once across repeated Perform
            // calls.
            if (this.view.OkButtonClicked == null) {
                this.view.OkButtonClicked += new ButtonClicked(this.OkClicked);
                this.view.OrderTypeSelected += new OrderTypeSelected(this.OnOrderTypeSelected);
            }

            BabelContext.Navigator.EscapeHandler = new Navigation.EscapeActionHandler(this.CancelClicked);
            BabelContext.Navigator.EnterHandler = new Navigation.EnterActionHandler(this.OkClicked);

            this.InitOrderTypes();

            this.view.Show();
            this.SetScanner(true);
            this.view.SetInputFocus();
        }

        #endregion

        #region helper mehtods

        private void InitOrderTypes() {
            this.view.ResetOrderTypes();

            // The resource key is stored as the item value and the localized text as its display,
            // so comparisons do not depend on the UI language.
            processOrderCBItem = new ComboBoxItem("OBJECT_PROCESS_ORDER", this.manager.GetString("OBJECT_PROCESS_ORDER"));
            salesOrderCBItem = new ComboBoxItem("OBJECT_SD_ORDER", this.manager.GetString("OBJECT_SD_ORDER"));
            this.view.AddOrderType(processOrderCBItem);
            this.view.AddOrderType(salesOrderCBItem);

            // Process order is the default type each time the view is shown.
            this.view.SetSelectedOrderType(processOrderCBItem);
        }

        private void OnOrderTypeSelected(ComboBoxItem selectedOrderType) {
            // Both flags come from one selection, so for either of the two items added exactly one
            // input group is displayed.
            this.view.DisplayProcessOrder = selectedOrderType.Value.Equals(processOrderCBItem.Value);
            this.view.DisplaySalesOrder = selectedOrderType.Value.Equals(salesOrderCBItem.Value);
            this.view.SetInputFocus();
        }

        private void OkClicked() {
            try {
                string orderNumber = string.Empty;
                string orderPosition = string.Empty;
                string processOrder = string.Empty;

                // The branch follows the displayed inputs rather than the combo box, and only that
                // group's numbers are converted; the other group is sent as empty strings.
                if (this.view.DisplayProcessOrder) {
                    orderPosition = string.Empty;
                    orderNumber = string.Empty;
                    processOrder  = StringUtil.ConvertOrderNumberToInternalFormat(this.view.ProcessOrderNumber);
                } else {                    
                    processOrder = string.Empty;
                    orderNumber = StringUtil.ConvertSalesOrderNumberToInternalFormat(this.view.SalesOrderNumber);
                    orderPosition = StringUtil.ConvertOrderPositionToInternalFormat(this.view.SalesOrderItem);
                }
                // Writing the converted values back shows the user exactly what was sent and
                // clears the fields of the hidden order type.
                this.view.SalesOrderNumber = orderNumber;
                this.view.SalesOrderItem = orderPosition;
                this.view.ProcessOrderNumber = processOrder;

                Operation.IWorkflowOperation operation = new ReadLimsDocumentOperation();
                ICommand cmd = new ReadLimsDocument((ReadLimsDocumentOperation)operation, processOrder, orderNumber, orderPosition);
                IWorkflowController wc = BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                wc.Process();

                // Navigation happens only if the workflow set a selected LIMS order; otherwise the
                // view stays open for another try.
                if (session.LimsSelectedOrder != null) {
                    this.Navigate("limsScanBarcodeView");
                }
            } catch (Exception) {
            }
        }

        private void SetScanner(bool enabled) {
            Interface.IScanner scanner = BabelContext.Scanner;
            // The scan handler is registered again on every call before the scanner is enabled or
            // disabled.
            scanner.SetOnScan(new Interface.OnScan(this.BarcodeScanned));
            scanner.Enable(enabled);
        }

        private void BarcodeScanned(string barcode) {
            // A scan fills the process order number when the selected type is process order and
            // the sales order number otherwise. It never fills the sales order item and does not
            // submit.
            if (view.GetSelectedOrderType().Equals(processOrderCBItem.Value)) {
                this.view.ProcessOrderNumber = barcode;
            } else {
                this.view.SalesOrderNumber = barcode;
            }            
        }

        /// <summary>
        /// Applies the same conversions and clearing as OkClicked to the view fields in place,
        /// without running the workflow.
        /// </summary>
        private void FormatNumbers() {
            if (this.view.DisplayProcessOrder) {
                view.SalesOrderItem = string.Empty;
                view.SalesOrderNumber = string.Empty;
                view.ProcessOrderNumber = StringUtil.ConvertOrderNumberToInternalFormat(view.ProcessOrderNumber);
            }
            else {
                view.ProcessOrderNumber = string.Empty;
                view.SalesOrderNumber = StringUtil.ConvertSalesOrderNumberToInternalFormat(view.SalesOrderNumber);
                view.SalesOrderItem = StringUtil.ConvertOrderPositionToInternalFormat(view.SalesOrderItem);
            }
        }
        #endregion
    }
}
