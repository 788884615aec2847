/*
 * Synchronizes an offline-recorded delivery ticket with the backend. Perform shows a progress view
 * sized by the session's upload step count, and TasksOnInitialization starts Run. Run logs the
 * user in online for the ticket's plant and stops early if the ticket's shipment ends at a plant
 * the session cannot resolve. Otherwise it uploads the ticket and hands the outcome to
 * UploadFinished, which drops the stored ticket unless the upload reported it broken and then
 * navigates depending on whether the ticket is initial. Any exception during login or upload
 * resets the online flag and returns to the delivery number entry view.
 */
using Vallalor.Babel.Navigation;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Helper.PO;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Exceptions;


namespace Vallalor.Babel.Action
{
    public class DeliverySyncOfflineDeliveryAction : AbstractAction
    {
        private IDeliverySyncOfflineDeliveryView view;

        public override void Navigate(string nextView)
        {
            BabelAppContext.BabelContext.Navigator.Call(nextView);
        }


        public override void Perform(IBabelView view)
        {
            // With "as", a view of another type gives null here, and the property writes that
            // follow then throw a NullReferenceException.
            this.view = view as IDeliverySyncOfflineDeliveryView;
            BabelAppContext.BabelContext.Navigator.ActionText = string.Empty;
            // The progress maximum is set from the session's upload step count before the view is
            // shown.
            this.view.ProgressMaximum = session.UploadStepCount;
            this.view.Show();
            this.view.Message = manager.GetString("UPLOAD_LABEL");

        }


        protected override void TasksOnInitialization()
        {
            Run();
        }


        protected void Run()
        {
            try
            {
                // The login uses the stored user credentials and the plant recorded on the scanned
                // offline ticket, not the session's current plant.
                PoLoginOk loginParameter =
                    new PoLoginOk(session.User.UserId, session.User.Password,
                    session.ScannedOfflineTicket.Plant.Werks, true, false, false);
                // The session is marked online before the login command runs. Each catch below and
                // the unknown-plant exit set it back to false.
                session.BabelIsOnline = true;

                LoginOkOperation operation = new LoginOkOperation();
                ICommand command = new LoginOk(operation, loginParameter);
                IWorkflowController controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                controller.Process();

                //check if offline ticket was for other plant
                if (session.ScannedOfflineTicket.HasShipment
                     && !session.ScannedOfflineTicket.Shipment.EndPlant.Equals(string.Empty)
                     && !session.ScannedOfflineTicket.Shipment.EndPlant.Equals(session.ScannedOfflineTicket.Shipment.PlanningPoint))
                {
                    // A shipment whose end plant is non-empty and differs from its planning point
                    // must resolve to a plant known to the session. Example: EndPlant "B",
                    // PlanningPoint "A", and GetPlant("B") returns null, so the session is closed,
                    // marked offline and sent to the performance data view without uploading.
                    BO.Plant plant = session.GetPlant(session.ScannedOfflineTicket.Shipment.EndPlant);
                    if (plant == null)
                    {
                        session.Close();
                        session.BabelIsOnline = false;

                        Navigate("deliveryEndPerformanceDataView");
                        return;  
                            
                    }
                }
   
       
                // The operation object is kept in a local so that its Success and Broken results
                // can be read after the controller has processed the command.
                UploadOfflineTicketOperation uploadOperation = new UploadOfflineTicketOperation();
                command = new UploadOfflineTicket(uploadOperation);
                controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                controller.Process();

                UploadFinished(uploadOperation.Success, uploadOperation.Broken);
            }
            catch (WrongUsernamePasswdException ex)
            {
                // Login and system-time failures are only logged, whereas the generic catch below
                // also shows the exception message in a dialog. All three catches return to
                // delivery number entry.
                log.Error("DeliverySyncOfflineDeliveryAction - Run", ex);
                session.BabelIsOnline = false;
                Navigate("deliveryEnterDeliveryNumberView");
            }
            catch (SystemDateTimeException ex)
            {
                log.Error("DeliverySyncOfflineDeliveryAction - Run", ex);
                session.BabelIsOnline = false;
                Navigate("deliveryEnterDeliveryNumberView");
            }
            catch (System.Exception ex)
            {
                BabelAppContext.BabelContext.Dialog.Show(ex.Message);
                log.Error("DeliverySyncOfflineDeliveryAction - Run", ex);
                session.BabelIsOnline = false;
                Navigate("deliveryEnterDeliveryNumberView");
            }
        }


        protected void UploadFinished(bool success, bool broken)
        {
            // The stored ticket is dropped unless the upload flagged it as broken. A failed drop
            // is only logged at debug level, so navigation below still happens.
            if (!broken)
            {
                try
                {
                    DropOfflineTicketOperation dropOperation = new DropOfflineTicketOperation();
                    ICommand dropCommand = new DropOfflineTicket(dropOperation, session.ScannedOfflineTicket, true);
                    IWorkflowController dropController = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(dropCommand);
                    dropController.Process(true);
                }
                catch (System.Exception e)
                {
                    log.Debug("DeliverySyncOfflineDeliveryAction: DropOfflineTicketOperation failed" + e.Message);
                }
            }

            // An unsuccessful upload is only logged and does not change where the user is sent
            // next.
            if (!success)
            {
                log.Info("DeliverySyncOfflineDeliveryAction - Uploaded without success");
            }

            // An initial ticket leads to the login view with the online flag left true. Any other
            // ticket resets the flag and returns to delivery number entry.
            if(session.ScannedOfflineTicket.IsInitial) 
            {
                Navigate("glLoginView");
            }
            else 
            { 
                session.BabelIsOnline = false;
                Navigate("deliveryEnterDeliveryNumberView"); 
            }
        }

    }
}
