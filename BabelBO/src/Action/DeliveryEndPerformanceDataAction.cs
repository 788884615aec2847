/*
 * Turns the start-mileage screen into the end step of an offline delivery: Perform runs the
 * inherited setup, then relabels the distance field and adds rest time and end plant. OkClicked
 * sends date, time, distance, unit, rest minutes and the upper-cased end plant for the scanned
 * offline ticket's shipment through a workflow controller, then opens the offline sync view.
 */
using System;
using Vallalor.Babel.View;
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Helper;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Action
{
    public class DeliveryEndPerformanceDataAction : DeliveryStartPerformanceDataAction
    {
        private IDeliveryEndPerformanceDataView view;

        public override void Perform(IBabelView view)
        {
            // A view that is not an end view gives null here, and the label assignments below then
            // throw.
            this.view = view as IDeliveryEndPerformanceDataView;

			// The base hooks OK and Enter to OkClicked, which is virtual, so both reach the
			// override below.
			base.Perform(view);

			this.view.DistanceLabelText = manager.GetString("LABEL_END_MILES");
			this.view.RestLabelText = manager.GetString("LABEL_RESTTIME");
			this.view.RestDescriptionLabelText = manager.GetString("HH_MM");
			this.view.EndPlantlabelText = manager.GetString("ENDPLANT");
			
			this.view.Distance = string.Empty;
			this.view.EndPlant = string.Empty;
        }

        protected override void OkClicked()
        {
            try
            {
				SetEndPerformanceDataOperation operation = new SetEndPerformanceDataOperation();
				// Rest input "1:30" gives 90, while "45" is parsed as it stands.
				SetEndPerformanceData command = new SetEndPerformanceData(
													   operation, 
													   view.Date, 
													   view.Time, 
													   decimal.Parse(view.Distance), 
													   view.DistanceUnit, 
													   // hh:mm, as the label asks, is taken as minutes
													   view.RestTime.Contains(":") ? (decimal)TimeSpan.Parse(view.RestTime).TotalMinutes : decimal.Parse(view.RestTime),
													   view.EndPlant.ToUpper(),
													   session.ScannedOfflineTicket.Shipment);

				IWorkflowController controller = 
							BabelAppContext.BabelContext.WorkFlowControllerFactory
												.GetWorkflowController(command);
				controller.Process();

				Navigate("deliverySyncOfflineDeliveryView");
				return;
			}
			catch (ArgumentException) { }
            catch (Exception ex)
            {
            	log.Error("DeliveryEndPerformanceDataAction - OkClicked", ex);
            }

			view.SetInputFocus();
        }
    }
}
