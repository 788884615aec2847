using System;

using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.View;
using Vallalor.Babel.Process;

using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using System.Collections.Generic;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Action for fill icebins.
	/// </summary>
	public class FillIcebinEnterQuantityAction : AbstractAction
	{
		/// <summary>
		/// View for communication with the gui.
		/// </summary>
		private IFillIcebinEnterQuantityView view;	
		private List<ProductUnit> units = new List<ProductUnit>();

		/// <summary>
		/// The next view is called.
		/// </summary>
		/// <param name="nextView">name of the view that will be visited.</param>
		public override void Navigate(string nextView)
		{
			BabelContext.Navigator.Call(nextView);
		}

		/// <summary>
		/// Perform the fill icebin action.
		/// </summary>
		/// <param name="view">corresponding view representing the gui.</param>
		public override void Perform(IBabelView view)
		{
			this.view = view as IFillIcebinEnterQuantityView;

			// initialize view with corresponding text
			BabelContext.Navigator.ActionText = this.manager.GetString("ENTER_QUANTITY");

			BabelContext.Navigator.EnterHandler = new EnterActionHandler(this.EnterClicked);

			// initialize the view
			this.view.ProductLabelText = this.manager.GetString("PRODUCT")+":";
			this.view.QtyLabelText = this.manager.GetString("AMOUNT")+":";
			this.view.ResidualQtyLabelText = this.manager.GetString("RESIDUALAMOUNT")+":";
			this.view.AddButtonText = this.manager.GetString("CHARGECOMPLETE");
			this.view.PreparationButtonText = this.manager.GetString("PREPARATIONONLY");
			this.view.BatchVisible=false;

			// register controller actions to the view
			if (this.view.FillButtonClicked == null) 
			{
				this.view.FillButtonClicked = new ResidualQuantityButtonClicked(this.FillClicked);
				this.view.PrepareOnlyButtonClicked = new ResidualQuantityButtonClicked(this.PrepareOnlyClicked);
			}
		}

		protected override void TasksOnInitialization()
		{
			// initialize the view
			this.InitData();

			// SHOW THE VIEW
			this.view.Show();
		}

		/// <summary>
		/// Initialize view input elements.
		/// </summary>
		protected void InitData()
        {
			// Requires a fill batch in the session; the product description comes from that batch.
			this.view.Product = this.session.FillBatch.Product.GetProductDescription().Description;
			this.view.Quantity = string.Empty;
			this.view.ResidualQty = string.Empty;

			// display all units in drop down lists
            this.view.ClearUnits();
            this.units = session.GetProductUnits(session.FillBatch.Product.ProductNumber);

			if (units != null)
			{
				foreach (ProductUnit unit in units)
				{
					this.view.AddUnit(unit);

					// the unit of the filling is choosen
					if (unit.Meinh.Equals(session.FillBatch.GetFilling().ProcessOrder.Amein))
					{
						this.view.SelectedQtyUnit = this.view.SelectedResidualQtyUnit = unit;
					}
				}
			}

			this.view.SetInputFocus();
        }

		/// <summary>
		/// Enter key action.
		/// </summary>
		protected void EnterClicked()
		{
			this.FillClicked(this.view.Quantity, this.view.ResidualQty);
		}

		/// <summary>
		/// Clickaction of FillButton.
		/// </summary>
		/// <param name="filled">filled quantity.</param>
		/// <param name="residual">residual quantity.</param>
		protected void FillClicked(string filled, string residual)
		{
			this.FillClicked(filled, residual, false);
		}

		/// <summary>
		/// Clickaction of FillButton.
		/// </summary>
		/// <param name="filled">filled quantity.</param>
		/// <param name="residual">residual quantity.</param>
		/// <param name="consumptionOnly">only the consumption is booked.</param>
		protected void FillClicked(string filled, string residual,bool consumptionOnly)
		{
			Filling filling = session.FillBatch.GetFilling();
			try
			{
			// Reset first so that, if parsing throws, the error message below reports the filled
			// value rather than the residual.
			filling.FilledQuantity = 0;
			filling.FilledQuantity = this.ConvertQuantity(this.view.SelectedQtyUnit, filling.ProcessOrder.Amein, decimal.Parse(filled));
			// An empty residual counts as zero; a non-empty one is converted into the process
			// order unit like the filled quantity.
			filling.ResidualQuantity = residual.Equals(string.Empty) ? 0 : this.ConvertQuantity(this.view.SelectedResidualQtyUnit, filling.ProcessOrder.Amein, decimal.Parse(residual));
			filling.ConsumptionOnly = consumptionOnly;

				// A zero filling is booked only for a liquid-to-gas order and not in
				// preparation-only mode; otherwise nothing is booked and the screen is refilled.
				if (filling.FilledQuantity > 0 || (filling.FilledQuantity == 0 && ! filling.ProcessOrder.Liquid2Gas.Equals(string.Empty) && ! consumptionOnly))
				{
					// Batch-managed or split-validated fillings ask for a batch number first,
					// except in preparation-only mode.
					if (session.FillBatch.IsBatchManagedOrSplitValidation && ! consumptionOnly)
					{
						Navigate("fillEnterBatchNumberView");
						return;
					}
					else
					{
						try
						{
							Vallalor.Babel.Workflow.Operation.CompleteFillingOperation operation = new Vallalor.Babel.Workflow.Operation.CompleteFillingOperation();
							Vallalor.Babel.Workflow.Command.CompleteFilling command = new Vallalor.Babel.Workflow.Command.CompleteFilling(operation, session.FillBatch);
							Vallalor.Babel.Workflow.IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
							controller.Process(false);

							// exit
							session.FillBatch = null;
							Navigate("fillInputStationProductView");
							return;
						}
						catch (ActionAbortedException)
						{
							BabelContext.Dialog.Show(manager.GetString("ERROR_COMPLETE_FILLING"));
							Navigate("fillIcebinEnterQuantityView");
							return;
						} 
						
					}
				}
			}
			catch (ActionAbortedException)
			{
				BabelContext.Navigator.HistoryStepBack();
				return;
			}
			catch
			{
				// Parse or conversion failure: a filled quantity above zero means the residual was
				// the bad value, otherwise the filled one.
				BabelContext.Dialog.Show(string.Format(this.manager.GetString("ERROR_INVALID_QUANTITY"), (filling.FilledQuantity > 0 ? residual : filled)));
			}
			this.InitData();
		}

		/// <summary>
		/// Clickaction of PrepareOnlyButton.
		/// </summary>
		/// <param name="filled">filled quantity.</param>
		/// <param name="residual">residual quantity.</param>
		protected void PrepareOnlyClicked(string filled, string residual)
		{
			this.FillClicked(filled, residual, true);
		}
		private decimal ConvertQuantity(ProductUnit fromUnit, string toUnitString, decimal qty)
		{
			// Same unit needs no lookup or arithmetic.
			if (fromUnit.Meinh.Equals(toUnitString))
			{
				return qty;
			}
			// If the target unit is not in the loaded list, the empty unit's factors are used.
			ProductUnit toUnit = new ProductUnit();
			foreach(ProductUnit u in units)
			{
				if (u.Meinh.Equals(toUnitString))
				{
					toUnit = u;
					break;
				}
			}
			// Converts through the base unit: qty times Umrez/Umren gives base units, times
			// Umren/Umrez of the target gives target units. Example: 2 of a unit with Umrez 10,
			// Umren 1 into a unit with Umrez 5, Umren 1 gives 2*10/1*1/5 = 4.
			qty = qty * fromUnit.Umrez/fromUnit.Umren * toUnit.Umren/toUnit.Umrez;
			return qty;
		}
	}
}
