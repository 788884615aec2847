/*
 * Displays the creation, change and movement data of the container in focus: the scanned
 * container, or the session's bundle arrangement when no container is scanned. Perform sets the
 * labels, wires the close button, copies the container fields into the view through InitData, and
 * binds Enter to close and Escape to cancel. TasksOnInitialization looks up the container's
 * movements to fill the last-movement and internal-batch labels. Both methods pick the container
 * the same way. When there is none, InitData reports an error and steps back, while
 * TasksOnInitialization simply returns.
 */
using System;

using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.View;
using System.Collections.Generic;
using Vallalor.Babel.Exceptions;
namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Action for showing processing info.
	/// </summary>
	public class MdmShowProcessingInfoAction : AbstractAction
	{
		/// <summary>
		/// View for communication with the gui.
		/// </summary>
		private IMdmShowProcessingInfoView view;	
	
		/// <summary>
		/// The next view is called.
		/// </summary>
		/// <param name="nextView">name of the view that will be visited.</param>
		public override void Navigate(string nextView)
		{
			BabelContext.Navigator.Call(nextView);
		}

		/// <summary>
		/// Perform the processing info action.
		/// </summary>
		/// <param name="view">corresponding view representing the gui.</param>
		public override void Perform(IBabelView view)
		{
			this.view = view as IMdmShowProcessingInfoView;

			BabelContext.Scanner.Enable(false); // keine Barcodes annehmen

			// initialize view with corresponding text
			BabelContext.Navigator.ActionText = this.manager.GetString("MODHEAD_WORKDATA");

			this.view.InitialWorkDataLabelText = this.manager.GetString("INITAL_WORKDATA");
			this.view.FromLabelText = this.manager.GetString("BY");
			this.view.DateLabelText = this.manager.GetString("DATE");
			this.view.MovementDataLabelText = this.manager.GetString("MOVEMENT_DATA");
			this.view.LastMvtLabelText = this.manager.GetString("LAST_MVT_TYPE");
			this.view.PlantLabelText = this.manager.GetString("PLANT");
			this.view.StorageLocationLabelText = this.manager.GetString("STORAGE_LOCATION");
			this.view.StocktypeLabelText = this.manager.GetString("STOCK_TYPE");
			this.view.BatchLabelText = this.manager.GetString("BATCH");
			this.view.ChangeDataLabelText = this.manager.GetString("WORKDATA");
			this.view.CloseButtonText = this.manager.GetString("EXIT");

			// register controller actions to the view
			if (this.view.CloseButtonClicked == null) 
			{
				// The view keeps its delegate, so assigning it only when none is set keeps a
				// reused view bound to a single close handler.
				this.view.CloseButtonClicked = new ButtonClicked(this.CloseClicked);
			}

			// initialize the view
			this.InitData();

			// Enter and Escape both leave this view; Enter goes through CloseClicked, which steps
			// back in the navigation history.
			BabelContext.Navigator.EnterHandler = new EnterActionHandler(this.CloseClicked);
			BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(this.CancelClicked);

			this.view.Show();
		}

		protected override void TasksOnInitialization()
			{
				IContainer container = session.ScannedContainer;
				// A scanned container takes precedence; the bundle arrangement is used only when
				// no container was scanned.
				if (container==null && session.BundleArrangement!=null )
				{
					container = session.BundleArrangement;
				}
				if(container==null)
				{
					return; 
				}
			// The movement lookup needs both a container id and a last movement number; if either
			// is empty, both movement labels are blanked instead.
			if ( !(container.ContainerId.Equals(string.Empty))
				&& !(container.LastMovementNr.Equals(string.Empty))	)
			{
				try
				{
					List <ContainerMovement> list = session.GetMovements(container.ContainerId, container.LastMovementNr);	
					// Only the first returned movement is shown; an empty list leaves both labels
					// empty.
					this.view.LastMvtValueLabelText =    list.Count > 0 ? list[0].MovementTypeDescription : string.Empty ;
					// The internal batch number appears in parentheses, and only when the first
					// movement is a filling movement.
					this.view.InternalBatchLabelText =  list.Count > 0 && list[0].IsFillingMovement ? "(" + list[0].InternalBatchNumber + ")" : string.Empty;
				}
				catch (WasConnectionErrorException)
				{
					// On a connection error the view is left by stepping back, instead of staying
					// open with unfilled movement labels.
					BabelContext.Navigator.HistoryStepBack();
				}
			}
			else
			{
				this.view.LastMvtValueLabelText = string.Empty;
				this.view.InternalBatchLabelText = string.Empty;
			}
		}

		/// <summary>
		/// initalize view
		/// </summary>
		private void InitData()
		{
			IContainer container = session.ScannedContainer;
			if (container==null && session.BundleArrangement!=null )
			{
				container = session.BundleArrangement;
			}
			if(container==null)
			{
				BabelContext.Dialog.Show(this.manager.GetString("ERROR_UNEXPECTED"));
				log.Error("unexpected error: Show processing info action - container is null");
				BabelContext.Navigator.HistoryStepBack();
				return; 
			}
			this.view.ErNam = container.ErNam;
			this.view.ErDat = container.ErDat;
			this.view.AeNam = container.AeNam;
			this.view.AeDat = container.AeDat;
			this.view.Plant = container.Plant;
			this.view.Storagelocation = container.StorageLoc;
			this.view.Stocktype = container.StockTypeDescription;

			// Only containers that implement IBatchable and carry a non-null batch number show it;
			// all others show an empty batch field.
			if ( container is IBatchable && 
				((IBatchable)container).BatchNumber != null )
			{
				this.view.BatchNumber = ((IBatchable)container).BatchNumber;
			}
			else
			{
				this.view.BatchNumber = string.Empty;
			}

			this.view.SetInputFocus();            
		}

		/// <summary>
		/// Clickaction of CloseButton.
		/// </summary>
		protected void CloseClicked()
		{
			BabelContext.Navigator.HistoryStepBack();
		}
	}
}
