/*
 * Lets the user enter or scan a cost center and an optional header text, then creates a delivery
 * for that cost center through the CreateDelivery workflow and moves to the delivery main view. An
 * unknown cost center or a failed workflow keeps the user here with the cost center field cleared
 * and SetScanner(true) called again. Navigate always calls SetScanner(false) before changing
 * views.
 */
namespace Vallalor.Babel.Action
{
    #region
    using System;
    using Vallalor.Babel.BabelAppContext;
    using Vallalor.Babel.BO;
    using Vallalor.Babel.Dialog;
    using Vallalor.Babel.Exceptions;
    using Vallalor.Babel.Navigation;
    using Vallalor.Babel.View;
    using Vallalor.Babel.Workflow;
    using Vallalor.Babel.Workflow.Command;
    using Vallalor.Babel.Workflow.Operation;
    #endregion

    public class DeliveryCreateDeliveryOnCostcenterAction : AContainerAction
    {
        #region private fields

        private IDeliveryCreateDeliveryOnCostcenterView view;

        #endregion

        #region overrides

        public override void Navigate(string nextView)
        {
            // SetScanner(false) runs before every view change, including the one after a delivery
            // is created.
            SetScanner(false);
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            this.view = view as IDeliveryCreateDeliveryOnCostcenterView;

            BabelContext.Navigator.ActionText = manager.GetString("DELIVERY_INFO");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END");
            this.view.CostcenterLabelText = manager.GetString("COSTCENTER");
            this.view.HeaderTextLabelText = manager.GetString("MATERIAL_DOCUMENT_HEADER_TEXT");

            // Both inputs are blanked on every entry, so values from an earlier visit never reach
            // a new delivery.
            this.view.Costcenter = string.Empty;
            this.view.HeaderText = string.Empty;

            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);

            // Handlers are attached only once per view instance, guarded by the OK event having no
            // subscriber yet.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ButtonClicked(OkClicked);
                this.view.CancelButtonClicked += new ButtonClicked(CancelClicked);
            }

            this.view.SetInputFocus();
            SetScanner(true);

            this.view.Show();
        }

        #endregion

        #region protected Barcode Scanner handling

        /// <summary>
        /// BarcodeScanned
        /// </summary>
        /// <param name="barcode"></param>
        protected override void BarcodeScanned(string barcode)
        {
            // A scanned code is treated as a cost center and confirmed immediately.
            view.Costcenter = barcode;
            OkClicked();
        }

        #endregion

        #region protected methods

        public void OkClicked()
        {
            Costcenter costcenter = null;

            try
            {
                // An InvalidCostcenterException is caught, which leaves costcenter null. Execution
                // then falls through to the reset of the input below.
                costcenter = session.GetCostcenter(view.Costcenter, true);
            }
            catch (InvalidCostcenterException)
            {
            }

            if (costcenter != null)
            {
                try
                {
                    CreateDeliveryOperation operation = new CreateDeliveryOperation();
                    CreateDelivery cmd = new CreateDelivery(
                        operation,
                        costcenter,
                        view.HeaderText);

                    IWorkflowController workflowController = BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                    // On success Navigate calls SetScanner(false), and the return skips the reset.
                    // If CreateDelivery fails, the error is logged and the header text the user
                    // typed is kept.
                    workflowController.Process();

                    Navigate("deliveryMainView");
                    return;
                }
                catch (Exception ex)
                {
                    log.Error("DeliveryCreateDeliveryOnCostcenterAction - OkClicked", ex);
                }
            }

            // Reached for an unknown cost center or a failed workflow: only the cost center field
            // is cleared before refocusing.
            view.Costcenter = string.Empty;
            view.SetInputFocus();
            SetScanner(true);
        }

        #endregion
    }
}
