/*
 * Provides the shared base for sorting screens. Perform takes the view as TView, sets the OK text
 * and the escape handler, runs the ChildActionPerform hook so a subclass can fill the view, and
 * then shows it. InitStorageLocations fills the storage location list of two sort view types from
 * the session plant. It keeps a clone of that plant so the list is rebuilt only when needed.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Action
{
    public class SortCommonAction<TView> : AbstractAction where TView : ISortView
	{
        protected TView view;
		private IScanner scanner;

		private Plant plant;

		public override void Navigate(string nextView)
		{
			BabelAppContext.BabelContext.Navigator.Call(nextView);
		}

        /// <summary>
        /// Takes over the view, lets the sorting screen fill it (ChildActionPerform) and shows it.
        /// </summary>
        public override void Perform(IBabelView view)
        {
            // A view that is not a TView throws InvalidCastException here, before any property is
            // set.
            this.view = (TView)view;
            this.view.OKButtonText = manager.GetString("OK");
            BabelAppContext.BabelContext.Navigator.EscapeHandler = CancelClicked;
            this.ChildActionPerform();
            this.view.Show();
        }

        protected virtual void ChildActionPerform(){}

        protected virtual void BarcodeScanned(string barcode) {}

		protected override void TasksOnInitialization() 
		{
			if (session.Transaction.Transaction == Transactions.Sorting)
				session.UnlockAll();
		}

		protected void InitStorageLocations()
		{
			if (view is ISortChangeStorageLocationView ||
				view is ISortOutOfBlockedView)
			{
				// The list is rebuilt on the first call, when the session plant no longer equals
				// the stored clone, or when the view asks for it; otherwise the existing entries
				// stay.
				if ((plant == null) || 
					!plant.Equals(session.Plant) ||
					view.InitStorageLocations)
				{
					plant = (Plant)session.Plant.Clone();
					view.ResetStorageLocations();
					foreach (StorageLocation storageLocation in session.Plant.StorageLocations)
						view.AddStorageLocation(new ComboBoxItem(storageLocation.Number, storageLocation.Description));
				}
			}
		}
	}
}
