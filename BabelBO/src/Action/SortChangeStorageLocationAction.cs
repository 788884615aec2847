using System;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Action
{
	/// <summary>
	/// Summary description for SortChangeStorageLocationAction.
	/// </summary>
	public class SortChangeStorageLocationAction : SortCommonAction<ISortChangeStorageLocationView>
	{
		/// <summary>
		/// In the action the dialog is initialized and shown
		/// </summary>
		protected override void ChildActionPerform() 
		{
			BabelContext.Navigator.ActionText = manager.GetString("MOVE_TO_STORAGE_LOCATION");
			view.FromStLocLabelText = manager.GetString("FROM");
			view.ToStLocLabelText = manager.GetString("TO");

			// The delegate is wired only once, so a view that is shown again keeps its single
			// handler instead of firing twice.
			if(view.ChangeStorageLocationClicked == null)
			{
				view.ChangeStorageLocationClicked = new ChangeStorageLocationClicked(ChangeStorageLocationClicked);
			}

			this.InitStorageLocations();
		}

		/// <summary>
		/// Method, that is called by the view, when the change storage location button is clicked. Validates the parameters and prepares the storage location movement.
		/// </summary>
		/// <param name="storageLocationFrom">supplying storage location</param>
		/// <param name="storageLocationTo">receiving storage location</param>
		protected void ChangeStorageLocationClicked(string storageLocationFrom, string storageLocationTo)
		{
			// Both locations are mandatory; an empty value shows the missing-data message naming
			// the field and keeps the user on the dialog.
			if (storageLocationFrom.Length == 0)
			{
				BabelContext.Dialog.Show(String.Format(manager.GetString("ERROR_MISSING_MANDATORY_DATA"), manager.GetString("FROM")));
				return;
			}
			if (storageLocationTo.Length == 0)
			{
				BabelContext.Dialog.Show(String.Format(manager.GetString("ERROR_MISSING_MANDATORY_DATA"), manager.GetString("TO")));
				return;
			}

			session.SortingTitle = String.Format(manager.GetString("SORT_TITLE_MOVE_TO_STLOC"), storageLocationFrom, storageLocationTo);

			// A movement already in the session is only offered for reuse when its type and both
			// locations match the entered pair exactly.
			if(session.ScannedDeliverable != null && session.ScannedDeliverable is ChangeStoreLocMovement && 
				((ChangeStoreLocMovement) session.ScannedDeliverable).From.Equals(storageLocationFrom) && 
				((ChangeStoreLocMovement) session.ScannedDeliverable).To.Equals(storageLocationTo)) 
			{
				// if there was already a delivery with the same storage locations scanned, the user can continue with it;
				BabelDialogResult res = BabelContext.Dialog.Show(manager.GetString("ERROR_GOODSMOVEMENT_ALREADY_LOADED"), manager.GetString(""), BabelMessageBoxButtons.YesNo);
				// On Yes the existing movement and its scanned containers are kept; any other
				// answer falls through and replaces it.
				if(res.Equals(BabelDialogResult.Yes))
				{
					Navigate("sortScanContainersView");
					return;
				}
				// if the user does not want to continue with this delivery, we go on in this method and create a new one
			}
			// Replacing the deliverable drops whatever was scanned for the previous movement.
			session.ScannedDeliverable = new ChangeStoreLocMovement(storageLocationFrom, storageLocationTo);

			Navigate("sortScanContainersView");
		}
	}
}
