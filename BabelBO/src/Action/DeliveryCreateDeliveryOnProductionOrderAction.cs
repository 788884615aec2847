/*
 * Collects a production order number, typed or scanned, plus an optional header text, and creates
 * a delivery for that order through the workflow controller. Perform sets the labels, clears both
 * fields, routes Enter/Escape and the buttons to OkClicked and CancelClicked, and switches the
 * scanner on. A scan fills the number and goes straight to OkClicked. When the workflow succeeds
 * the action moves to the delivery main view with the scanner off. An empty number or an error
 * leaves the form open and ready for another scan.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Wird für NeueAbholungAmProduktionsauftrag verwendet.
    /// </summary>
    internal class DeliveryCreateDeliveryOnProductionOrderAction : AContainerAction
    {
        View.IDeliveryCreateDeliveryOnProductionOrderView view = null;

        /**
        * überschreibt call - Berechtigungssperre 057
        * */
        public override void Navigate(string nextView)
        {
            // The scanner is switched off before the navigator call, so it stays off once another
            // view takes over. Perform switches it back on when this view is shown again.
            SetScanner(false); // Disbale scanner
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(View.IBabelView view)
        {
            this.view = view as View.IDeliveryCreateDeliveryOnProductionOrderView;
            BabelContext.Navigator.ActionText = manager.GetString("DELIVERY_INFO");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END");
            this.view.ProductionOrderLabelText = manager.GetString("PRODUCTION_ORDER");
            this.view.HeaderTextLabelText = manager.GetString("MATERIAL_DOCUMENT_HEADER_TEXT");
            
            this.view.ProductionOrder = string.Empty;
            this.view.HeaderText = string.Empty;
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);

            // Handlers are attached only while OkButtonClicked has no subscriber. Calling Perform
            // again on the same view object therefore does not stack duplicate handlers, which
            // would run OkClicked more than once per click.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new View.ButtonClicked(OkClicked);
                this.view.CancelButtonClicked += new View.ButtonClicked(CancelClicked);
            }

            // Enable scanner
            SetScanner(true);

            this.view.Show();
            this.view.SetInputFocus();
        }

        /// <summary>
        /// Verarbeitet den Strichcode bei Eingabe durch den Scanner.
        /// ///
        /// </summary>
        /// <param name="barcode">Der eingegebene Strichcode.
        protected override void BarcodeScanned(string barcode)
        {
            view.ProductionOrder = barcode;
            OkClicked();
        }

        /// <summary>
        /// Behandelt die Lösung des OK-Buttons.
        /// </summary>
        public void OkClicked()
        {
            // An empty number skips the workflow and only re-arms the scanner, leaving the view as
            // it is.
            if (view.ProductionOrder.Equals(string.Empty))
            {
                // Enable scanner
                SetScanner(true);
                return;
            }

            ProductionOrder productionOrder = new ProductionOrder(
                Vallalor.Babel.Util.StringUtil.ConvertProductionOrderNumberToInternalFormat(view.ProductionOrder));

            // Navigation happens only if Process returns without throwing, and the early return
            // keeps the clearing below from running on success. Any exception is logged and falls
            // through. The number is cleared, focus is reset and the scanner is re-armed so the
            // user can retry. The header text is kept.
            try
            {
                CreateDeliveryOperation createDeliveryOperation = new CreateDeliveryOperation();
                CreateDelivery createDelivery = new CreateDelivery(createDeliveryOperation, productionOrder, view.HeaderText);
                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(createDelivery);
                controller.Process();

                Navigate("deliveryMainView");
                return;
            }
            catch (System.Exception ex)
            {
                log.Error("DeliveryCreateDeliveryOnCostcenterAction - OkClicked", ex);
            }

            view.ProductionOrder = string.Empty;
            view.SetInputFocus();
            // Enable scanner
            SetScanner(true);
        }
    }
}
