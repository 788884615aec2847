using System;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Action for order delivery without "real" storagelocation movements.
	/// </summary>
	public class DeliveryCreateDeliveryStockAction : AbstractAction
	{
		/// <summary>
		/// View for communication with the gui.
		/// </summary>
		private IDeliveryCreateDeliveryStockView view;	

		/// <summary>
		/// The next view is called.
		/// </summary>
		/// <param name="nextView">name of the view that will be visited.</param>
		public override void Navigate(string nextView)
		{	
			// The typed receiving plant is kept in the session on every navigation, so it is
			// preselected when the screen is opened again.
			session.ActualPlant = view.ReceivingPlantText.ToUpper();
			BabelContext.Navigator.Call(nextView);
		}

		/// <summary>
		/// Perform the action.
		/// </summary>
		/// <param name="view">corresponding view representing the gui.</param>
		public override void Perform(IBabelView view)
		{
			this.view = view as IDeliveryCreateDeliveryStockView;

			// initialize view with corresponding text
			BabelContext.Navigator.ActionText = this.manager.GetString("DELIVERY_INFO");
			this.view.OkButtonText = this.manager.GetString("OK");
			this.view.PurchOrgLabelText = this.manager.GetString("PURCHASING_ORGANIZATION");
			this.view.PurchGroupLabelText = this.manager.GetString("PURCHASING_GROUP");
			this.view.ReceivingPlantLabelText = this.manager.GetString("RECEIVING_PLANT");
			this.view.SupplyingPlantLabelText = this.manager.GetString("SUPPLYING_PLANT");	
			this.view.EmptiesCheckBoxText = this.manager.GetString("STOCK_DELIVERY_EMPTY");
			this.view.ConfirmStatusChangeCheckBoxText = this.manager.GetString("CONFIRM_STATUS_CHANGE");
			this.view.VehicleIdLabelText = this.manager.GetString("VEHICLE_ID");
			this.view.DriverIdLabelText = this.manager.GetString("DRIVER_ID");
			this.view.DriverNameLabelText = this.manager.GetString("DRIVER_NAME");


			this.view.SupplyingPlant = this.session.Plant.Werks;
			this.view.PurchOrg = session.User.EkOrg;
			this.view.PurchGroup = session.User.EkGrp;
			this.view.VehicleId = string.Empty;
			this.view.DriverId = string.Empty;
			this.view.DriverName = string.Empty;
			// Purchasing group and organisation are editable only when the user has no default for
			// them.
			this.view.PurchGroupEnabled = this.view.PurchGroup.Equals(string.Empty) ? true : false;
			this.view.PurchOrgEnabled = this.view.PurchOrg.Equals(string.Empty) ? true : false;

			// One composed parameter drives all six flags; each number selects which setting is
			// tested, visible and mandatory separately for vehicle id, driver id and driver name.
			this.view.VehicleIdVisible = session.User.ComposedParameterActive("DELIVER_STOCK_ENTER_VEHICLE_ID",36);
			this.view.DriverIdVisible = session.User.ComposedParameterActive("DELIVER_STOCK_ENTER_VEHICLE_ID", 18);
			this.view.DriverNameVisible = session.User.ComposedParameterActive("DELIVER_STOCK_ENTER_VEHICLE_ID", 9);

			this.view.VehicleIdMandatory = session.User.ComposedParameterActive("DELIVER_STOCK_ENTER_VEHICLE_ID", 32);
			this.view.DriverIdMandatory = session.User.ComposedParameterActive("DELIVER_STOCK_ENTER_VEHICLE_ID", 16);
			this.view.DriverNameMandatory = session.User.ComposedParameterActive("DELIVER_STOCK_ENTER_VEHICLE_ID", 8);

			this.view.EmtpiesCheckBoxChecked = false;
			BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(this.CancelClicked);
			BabelContext.Navigator.EnterHandler = new EnterActionHandler(this.OkClicked);

			// register controller actions to the view
			if (this.view.OkButtonClicked == null) 
			{
				this.view.OkButtonClicked = new ButtonClicked(this.OkClicked);
				this.view.ReceivingPlantChanged = new ButtonClicked(this.ReceivingPlantChanged);
				this.view.SelectedRecPlantChanged = new ButtonClicked(this.SelectedReceivingPlantChanged);
			}

			// initialize the view
			this.InitData();

			// SHOW THE VIEW
			this.view.Show();					
		}

		/// <summary>
		/// Initialize view input elements.
		/// </summary>
		private void InitData()
		{
			// fill combobox with receiving plants (all but selected supplying plant)
			this.view.ClearReceivingPlants();
			// An empty plant is added first so that no receiving plant is selected by default.
			this.view.AddReceivingPlant(new Plant());

			foreach (Plant plant in session.PlantList)
			{
				// The supplying plant is left out so a delivery cannot go to its own plant.
				if (! plant.Werks.Equals(this.view.SupplyingPlant))
				{
					this.view.AddReceivingPlant(plant);

					if (session.ActualPlant.Equals(plant.Werks))
					{
						this.view.ReceivingPlant = plant;
					}
				}
			}

			// The text field stays empty when the session plant is still the supplying plant.
			this.view.ReceivingPlantText = session.ActualPlant.Equals(session.Plant.Werks) ? string.Empty : session.ActualPlant; 
			this.view.SetInputFocus();
		}

		/// <summary>
		/// Method, that is called by the view, when the move stock button is clicked.
		/// Validates the parameters and triggers "delivery creation" workflow.
		/// </summary>
		public void OkClicked()
		{
			// Vehicle and driver fields are required only when both visible and mandatory;
			// whitespace alone counts as empty.
			if(view.ReceivingPlant.Werks.Equals(string.Empty) || view.PurchGroup.Equals(string.Empty) || view.PurchOrg.Equals(string.Empty) || 
				view.VehicleIdVisible && view.VehicleIdMandatory && view.VehicleId.Trim().Equals(string.Empty) ||
				view.DriverIdVisible && view.DriverIdMandatory && view.DriverId.Trim().Equals(string.Empty) ||
				view.DriverNameVisible && view.DriverNameMandatory && view.DriverName.Trim().Equals(string.Empty))
			{
				BabelContext.Dialog.Show(manager.GetString("ERROR_MISSING_DATA"));
				view.SetInputFocus();
				return;
			}
			try 
			{
                CreateDeliveryStockOperation operation = new CreateDeliveryStockOperation();
                // Purchasing organisation and group are sent upper-cased whatever the user typed.
                CreateDeliveryStock command = new CreateDeliveryStock(operation, 
					view.SupplyingPlant, view.ReceivingPlant.Werks, 
					view.PurchOrg.ToUpper(), view.PurchGroup.ToUpper(), 
					view.EmtpiesCheckBoxChecked, view.ConfirmStatusChangeCheckBoxChecked,
					view.VehicleId, view.DriverId, view.DriverName);
				IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
				controller.Process();
            }
			catch
			{
				this.view.SetInputFocus();
				return;
			}
			this.Navigate("deliveryMainView");
		}

		/// <summary>
		/// Receiving plant changed -> check selected plant on change.
		/// </summary>
		private void ReceivingPlantChanged()
		{
			// Typed text and list selection are kept in sync, compared in upper case; the list
			// follows the text only when they differ.
			if (! this.view.ReceivingPlant.Werks.Equals(this.view.ReceivingPlantText.ToUpper()))
			{
				this.view.SetSelectedReceivingPlant();
			}
		}

		/// <summary>
		/// Selected receiving plant changed -> check changed plant on change.
		/// </summary>
		private void SelectedReceivingPlantChanged()
		{
			// An empty selection does not overwrite the typed plant text.
			if (! this.view.ReceivingPlant.Werks.Equals(string.Empty) && ! this.view.ReceivingPlant.Werks.Equals(this.view.ReceivingPlantText.ToUpper()))
			{
				this.view.SetEnteredReceivingPlant();
			}
		}
	}
}
