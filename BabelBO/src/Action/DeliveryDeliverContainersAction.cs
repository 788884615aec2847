/*
 * Drives the view on which containers are delivered for the delivery selected in the session,
 * building on the shared deliver handling of its base class. Perform takes the view and the
 * delivery and sets the item type from the delivery's outbound item type. It then runs the base
 * setup and sets button texts, the full-size product list and column titles. OkClicked wraps the
 * base OK processing and turns a barcode with no matching container into either a master-data
 * creation path or an error message.
 */
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using System;

namespace Vallalor.Babel.Action
{
    public class DeliveryDeliverContainersAction : ADeliverHandlerAction
    {
        #region instance variables
        private IDeliveryDeliverContainersView view;
        private Delivery delivery;
        #endregion  instance variables

        #region public methods

        /// <summary>
        /// Performs the specific action for 'deliveryDeliverView'
        /// </summary>
        /// <param name="view"> the parameter of type IBabelView </param>
        public override void Perform(Vallalor.Babel.View.IBabelView view)
        {

            // The view and delivery are captured from the session, and the item type is set,
            // before the base Perform runs.
            this.view = view as IDeliveryDeliverContainersView;
            delivery = session.SelectedDelivery;
            DeliveryItemType = delivery.GetOutboundDeliveryItemType();

            base.Perform(this.view);

            this.view.SaveButtonText = manager.GetString("LABEL_BUTTON_COMPLETE");
            this.view.CancelButtonText = manager.GetString("END");
            // Handlers and product list columns are set up only on the first Perform for a view
            // instance; later visits would otherwise add the handlers a second time.
            if (this.view.SaveButtonClicked == null)
            {
                this.view.SaveButtonClicked += new ButtonClicked(SaveClicked);
                this.view.CancelButtonClicked += new ButtonClicked(CancelClicked);

                InitColumns(ProductListTransaction.DeliveryDeliver);
            }

            this.view.ProductListFullSize = true;
            SetColumnTitles();

        }

        #endregion public methods

        #region protected methods

        /// <summary>
        /// Initialization loads the data through InitData.
        /// </summary>
        protected override void TasksOnInitialization()
        {
            InitData();
        }

        protected override void OkClicked()
        {
            try
            {
                base.OkClicked();
            }
            catch (NoContainerFoundException)
            {
                // Both catch paths turn the scanner back on and refocus the input so the next
                // barcode can be taken.
                SetScanner(true);
                view.SetInputFocus();
                // case when MDM making is configured, user has the right to use it and the app runs online
                if (session.User.ParameterActive("ONLINEDELI_USE_MDM")
                    && session.BabelIsOnline
                    && session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
                {
                    // set navigation mark
                    BabelContext.Navigator.SetMark();
                    view.Barcode = string.Empty;
                    Navigate("mdmSelectContainerTypeView");
                }
                else
                {
                    // standard error message
                    BabelContext.Dialog.Show(string.Format(manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE"), view.Barcode));
                    // The barcode is cleared only after the message has been built, so the message
                    // still shows the scanned barcode.
                    view.Barcode = string.Empty;
                }
            }
            catch (LegacyMappingException)
            {
                // A legacy mapping failure just resets the input, with no message of its own.
                SetScanner(true);
                view.SetInputFocus();
                view.Barcode = string.Empty;
            }
        }

        #endregion
    }
}
