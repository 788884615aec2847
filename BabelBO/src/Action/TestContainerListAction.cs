/*
 * Drives the testing container list: Perform fills the list from session.Testing and sets up the
 * OK, cancel, Enter, Escape and scanner handlers. A scan only types the barcode into the view's
 * filter. OK looks up the selected entry, stores it in the session and in session.Testing, and
 * navigates to the data screen for its container type. Cancel can first move collected cylinders
 * to a storage location before leaving.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Common;
using Vallalor.Babel.View;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;

namespace Vallalor.Babel.Action
{
	class TestContainerListAction : AbstractAction
	{
		private ITestContainerListView view;

		public override void Navigate(string nextView)
		{
			// The scanner stays off until Perform or a scan handler enables it again.
			SetScanner(false);
			BabelAppContext.BabelContext.Navigator.Call(nextView);
		}

		public override void Perform(IBabelView view)
		{
			this.view = view as ITestContainerListView;

			BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("TESTING_SELECT_CONTAINER");
			this.view.OkButtonText = manager.GetString("OK");
			this.view.CancelButtonText = manager.GetString("COMPLETE");
			// Handlers are attached only while OKButtonClicked has no subscriber, so calling
			// Perform again on the same view does not attach them twice.
			if (this.view.OKButtonClicked == null)
			{
				this.view.OKButtonClicked += OKClicked;
				this.view.CancelButtonClicked += CancelClicked;
			}
			BabelAppContext.BabelContext.Navigator.EscapeHandler = CancelClicked;
			BabelAppContext.BabelContext.Navigator.EnterHandler = OKClicked;
			
			// The list is reloaded when session.Testing asks for it, or when it holds containers
			// but the view is empty; otherwise the current rows are kept.
			if (session.Testing.InitList ||
			   (session.Testing.ContainerCount > 0 && this.view.ItemCount == 0))
			{
				this.view.SetColumns(session.TestingListViewConfig.Items);
				this.view.SetItems(session.Testing.GetContainer());
			}
			this.view.SetProcessedItem(session.Testing.GetProcessedItem());
			
			SetScanner(true);
			this.view.SetInputFocus();
			this.view.Show();
		}

		public override void CancelClicked()
		{
			if (session.Testing.CollectedCylinder)
			{
                string storageLocation = session.User.GetParameterValue("RETEST_QA_STLOC");
                BabelDialogResult dlgResult;
                // An empty RETEST_QA_STLOC parameter leads to the warehouse question and later to
                // "0001" as the target; otherwise the configured location is named in the question
                // and used as the target.
                if (storageLocation.Equals(string.Empty))
                    dlgResult = BabelAppContext.BabelContext.Dialog.Show(manager.GetString("TESTING_MOVE2WAREHOUSE"), string.Empty, BabelMessageBoxButtons.YesNo);
                else
                    dlgResult = BabelAppContext.BabelContext.Dialog.Show(string.Format(manager.GetString("TESTING_MOVE2STLOC"), storageLocation), string.Empty, BabelMessageBoxButtons.YesNo);

				
				if (dlgResult.Equals(BabelDialogResult.Yes))
				{
					try
					{
                        if (storageLocation.Equals(string.Empty)) storageLocation = "0001";
						session.Testing.MoveTested2TargetStorageLocation(storageLocation);
					}
					catch (Exception ex)
					{
						// If the move fails, the error is shown and the screen is not left;
						// answering No skips the move and leaves anyway.
						BabelAppContext.BabelContext.Dialog.Show(ex.Message);
						return;
					}
				}
			}
			
			base.CancelClicked();
		}


		protected void OKClicked()
		{			
			// Nothing happens without a selection; the lookup passes the selected value as its
			// second argument and uses only the first container found.
			if (view.Selected == null)
				return;
			
			try
			{
				List<IContainer> containers = session.GetContainer(string.Empty, view.Selected, string.Empty,false);
				if(containers.Count > 0)
				{
					session.Barcode = containers[0].Barcode;
					session.ScannedContainer = containers[0];
					

					// A non-empty DeletionFlag blocks the container unless the user has
					// ALLOW_SCRAPPED_CONTAINER active, and in that case the user stays on the
					// list.
					if (!session.ScannedContainer.DeletionFlag.Equals(string.Empty) && !session.User.ParameterActive("ALLOW_SCRAPPED_CONTAINER"))
					{
						BabelAppContext.BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_CONTAINER_SCRAPPED"), session.ScannedContainer.Barcode), session.ScannedContainer.Barcode);
						return;
					}
					
					// Each container type sets its own session field, session.Testing.Container
					// and SelectedContainerType before navigating; a type other than these three
					// does nothing.
					if (session.ScannedContainer is Cylinder)
					{
						session.ScannedCylinder = containers[0] as Cylinder;
						session.Testing.Container = session.ScannedCylinder;
						session.SelectedContainerType = ContainerType.Cylinder;
						Navigate("mdmShowCylinderDataView");
					}
					else if (session.ScannedContainer is Bundle)
					{
						session.ScannedBundle = containers[0] as Bundle;
						session.Testing.Container = session.ScannedBundle;
						session.SelectedContainerType = ContainerType.Bundle;
						Navigate("mdmInputBundleDataView");
					}
					else if (session.ScannedContainer is IceBin)
					{
						session.ScannedIceBin = containers[0] as IceBin;
						session.Testing.Container = session.ScannedIceBin;
						session.SelectedContainerType = ContainerType.IceBin;
						Navigate("mdmInputIcebinDataView");
					}
				}
				else
					return;
			}
			catch
			{
			}
		}

		protected void SetScanner(bool enabled)
		{
			// The scan handler is registered again on every call, before the scanner is enabled or
			// disabled.
			BabelAppContext.BabelContext.Scanner.SetOnScan(new OnScan(BarcodeScanned));
			BabelAppContext.BabelContext.Scanner.Enable(enabled);
		}

		protected void BarcodeScanned(string barcode)
		{
			// A scan only fills the filter text and does not open the container; the scanner is
			// then enabled again for the next scan.
			view.ActivateBarcode();
			view.FilterText = barcode;
			SetScanner(true);
		}
	}
}
