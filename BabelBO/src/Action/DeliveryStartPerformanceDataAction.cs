/*
 * Drives the first step of an offline delivery: Perform labels the view, stamps the current date
 * and time, offers KM as the only unit, wires OK, Enter and Escape, then shows and focuses the
 * view. OkClicked parses the distance and sends it with date, time and unit for the scanned
 * offline ticket's shipment through a workflow controller; on success it opens delivery number
 * entry. Subclasses reuse Perform and replace InitData and OkClicked.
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
    public class DeliveryStartPerformanceDataAction : AbstractAction
    {
        private IDeliveryStartPerformanceDataView view;

        public override void Navigate(string nextView)
        {
            BabelAppContext.BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            this.view = view as IDeliveryStartPerformanceDataView;

            BabelAppContext.BabelContext.Navigator.FormTitle = manager.GetString("OFFLINEDELIVERY");

            this.view.OkButtonText = manager.GetString("OK");
            this.view.DateLabelText = manager.GetString("DATE");
            this.view.TimeLabelText = manager.GetString("TIME");
			this.view.DistanceLabelText = manager.GetString("LABEL_START_MILES");
            this.view.DistanceUnitLabelText = manager.GetString("UNIT");

            // Eingabeaufforderung löschen
            BabelAppContext.BabelContext.Navigator.ActionText = string.Empty;

            // An existing handler is kept, so repeated Perform calls never replace it.
            if (this.view.OkButtonClickedEvent == null)
            {
                this.view.OkButtonClickedEvent = OkClicked;
            }

            // One reading of the clock keeps date and time from the same instant.
            DateTime now = DateTime.Now;
            this.view.Date = StringUtil.GetSapDateString(now); // YYYYMMDD
            this.view.Time = StringUtil.GetSapTimeString(now); // HHMMSS

            BabelAppContext.BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);
            BabelAppContext.BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);

			InitData();

            this.view.Show();
            this.view.SetInputFocus();
        }

		/// <summary>
		/// Runs before Show, so the unit list and the empty distance are in place when the view
		/// appears.
		/// </summary>
		protected virtual void InitData()
		{
			view.ClearDistanceUnits();
			view.AddDistanceUnit("KM");
			view.DistanceUnit = "KM";
			view.Distance = string.Empty;
		}

        protected virtual void OkClicked()
        {
            try
            {
				SetStartPerformanceDataOperation operation = new SetStartPerformanceDataOperation();
				// An empty or non-numeric distance makes decimal.Parse throw a FormatException,
				// which falls to the logging handler; the view stays open and regains focus.
				SetStartPerformanceData command = new SetStartPerformanceData(
													   operation, 
													   view.Date, 
													   view.Time, 
													   decimal.Parse(view.Distance), 
													   view.DistanceUnit, 
													   session.ScannedOfflineTicket.Shipment);

				IWorkflowController controller = 
							BabelAppContext.BabelContext.WorkFlowControllerFactory
												.GetWorkflowController(command);
				controller.Process();

				Navigate("deliveryEnterDeliveryNumberView");
				return;
			}
			catch (ArgumentException) { }
            catch (Exception ex)
            {
            	log.Error("DeliveryPerformanceDataAction - OkClicked", ex);
            }

			view.SetInputFocus();
        }
    }
}
