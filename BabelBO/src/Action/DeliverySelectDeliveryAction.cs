/*
 * Shows the open deliveries of the scanned offline ticket and selects one through the
 * SelectDelivery workflow. It then shows the delivery's header text in the UI language, if any,
 * and moves to the delivery main view. Labels and handlers are set in Perform, while the list is
 * filled by InitData from the initialization hook. If the ticket has no open deliveries, the user
 * is told so and sent one step back in the navigation history.
 */
namespace Vallalor.Babel.Action
{
    #region
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Vallalor.Babel.BabelAppContext;
    using Vallalor.Babel.BO;
    using Vallalor.Babel.Dialog;
    using Vallalor.Babel.Navigation;
    using Vallalor.Babel.Transaction;
    using Vallalor.Babel.View;
    using Vallalor.Babel.Workflow;
    using Vallalor.Babel.Workflow.Command;
    using Vallalor.Babel.Workflow.Operation;
    #endregion

    /// <summary>
    /// DeliverySelectDeliveryAction
    /// </summary>
    public class DeliverySelectDeliveryAction : AbstractAction
    {

        #region private fields

        private IDeliverySelectDeliveryView view;

        #endregion

        #region overrides

        /// <summary>
        /// Navigate
        /// </summary>
        /// <param name="nextView"></param>
        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        /// <summary>
        /// Perform
        /// </summary>
        /// <param name="view"></param>
        public override void Perform(IBabelView view)
        {
            this.view = view as IDeliverySelectDeliveryView;

            // set flat titles and labels
            BabelContext.Navigator.FormTitle = manager.GetString("OFFLINEDELIVERY");
            BabelContext.Navigator.ActionText = manager.GetString("SELECT_DELIVERYNUMBER");
            this.view.DeliveryNumberLabelText = manager.GetString("COLLECTION_CUSTOMERDETAILS_LABEL_DE");
            this.view.CustomerNoLabelText = manager.GetString("CUSTOMERDETAILS_LABEL_CUSTOMERNUMBE");
            this.view.CustomerNameLabelText = manager.GetString("CUSTOMERDETAILS_LABEL_NAME");
            this.view.CustomerAddressLabelText = manager.GetString("CUSTOMERDETAILS_LABEL_ADRESS");
            this.view.OkButtonText = manager.GetString("OK");

            // The OK and selection-changed handlers are attached only when OK has no subscriber
            // yet, so repeated Perform calls do not double them.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ButtonClicked(OkClicked);
                this.view.DeliveryNumberSelectionChanged += new ButtonClicked(DeliveryNumberChanged);
            }

            BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);

            this.view.Show();
            this.view.SetInputFocus();
        }

        #endregion

        #region protected Task handling

        /// <summary>
        /// task handling: on initializing
        /// </summary>
        protected override void TasksOnInitialization()
        {
            // The list is built in this initialization hook, not in Perform.
            InitData();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Init data
        /// </summary>
        private void InitData()
        {
            // With no open deliveries the screen steps back right away and leaves the list
            // untouched.
            if (!session.ScannedOfflineTicket.HasOpenDeliveries)
            {
                BabelContext.Dialog.Show(manager.GetString("DELIVERY_ALL_CLOSED"));
                BabelContext.Navigator.HistoryStepBack();
                return;
            }

            view.ClearDeliveries();

            // CompleteDeliveries may include closed deliveries; only those with IsOpen set are
            // added below.
            List<Delivery> deliveries = session.ScannedOfflineTicket.CompleteDeliveries;
            string selectedDeliveryNumber = string.Empty;
            string deliveryDescription;

            foreach (Delivery delivery in deliveries)
            {
                if (delivery.IsOpen)
                {
                    // Each entry's text is built as "number - Name1", for example "4711 - Smith"
                    // for delivery 4711 shipped to a contact named Smith.
                    deliveryDescription = delivery.Number + " - " + delivery.ShipToCustomerContact.Name1;
                    // Only the first open delivery sets this value, which becomes the preselected
                    // entry.
                    if (selectedDeliveryNumber.Equals(string.Empty))
                    {
                        selectedDeliveryNumber = deliveryDescription;
                    }

                    view.AddDeliveryNumber(delivery.Number, deliveryDescription, delivery);
                }
            }

            // The preselection is assigned using the first open delivery's description text, not
            // its bare number. The value is empty when no delivery was open.
            view.DeliveryNumber = selectedDeliveryNumber;
        }

        /// <summary>
        /// Ok clicked
        /// </summary>
        protected void OkClicked()
        {
            // Only the three offline delivery transactions are handled. Any other transaction is
            // logged and raises NotImplementedException.
            switch (session.Transaction.Transaction)
            {
                case Transactions.OfflineDelivery:
                case Transactions.OfflineDeliveryReturn:
                case Transactions.OfflineDeliveryClaim:
                    try
                    {
                        // With nothing selected the click does nothing: no command runs and no
                        // navigation happens.
                        if (!view.DeliveryNumber.Equals(string.Empty))
                        {
                            SelectDeliveryOperation operation = new SelectDeliveryOperation();
                            SelectDelivery cmd = new SelectDelivery(
                                operation,
                                view.DeliveryNumber,
                                false);

                            IWorkflowController workflowController = BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                            workflowController.Process(false);

                            log.Debug("deliverySelectDeliveryView - delivery " + view.DeliveryNumber);

                            // user headertext
                            string headerText = session.SelectedDelivery.GetHeaderText(BabelContext.CultureInfo.TwoLetterISOLanguageName.ToUpper());
                            // The header text is looked up with the UI's two-letter language code
                            // in upper case, for example "DE". The dialog appears only when a text
                            // exists for that code.
                            if (!headerText.Equals(string.Empty))
                            {
                                BabelContext.Dialog.Show(headerText, session.SelectedDelivery.Number);
                            }

                            Navigate("deliveryMainView");
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed selection is logged and the user stays on this screen.
                        log.Error("DeliverySelectDeliveryAction - OkClicked", ex);
                    }

                    break;
                default:
                    log.Error("DeliverySelectDeliveryAction - OkClicked " + session.Transaction.Transaction.ToString());
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// DeliveryNumber changed
        /// </summary>
        protected void DeliveryNumberChanged()
        {
            // do nothing
        }

        #endregion
    }
}
