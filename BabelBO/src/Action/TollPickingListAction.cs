/*
 * Runs the toll manufacturing picking screen for the purchase order held in
 * session.ScannedDeliverable. It lists the order items with a picked total and accepts container
 * or mass-product barcodes. OkClicked resolves a barcode through a ContainerScanned workflow,
 * which leaves its result in session.ScannedContainer or session.ScannedUntracked. It then
 * validates a container and picks it with PickContainer, or sends an untracked product to quantity
 * entry. When the screen initializes, InitData completes a pending untracked pick, either adding
 * it to the order or filling a previously scanned ice bin. It then refreshes the list and clears
 * every scanned-object slot in the session.
 */
namespace Vallalor.Babel.Action
{
	using System;
	using System.Collections.Generic;

	using Vallalor.Babel.BO;
	using Vallalor.Babel.Dialog;
	using Vallalor.Babel.Exceptions;
	using Vallalor.Babel.Navigation;
	using Vallalor.Babel.Transaction;
	using Vallalor.Babel.View;
	using Vallalor.Babel.Validating;
	using Vallalor.Babel.Validating.Validators;
	using Vallalor.Babel.Workflow;
	using Vallalor.Babel.Workflow.Command;
	using Vallalor.Babel.Workflow.Operation;
	using Vallalor.Babel.Workflow.Operation.Exceptions;


    public class TollPickingListAction : AContainerAction
	{
		private ITollPickingListView view;
        /// <summary>
        /// Holds the ice bin from IcebinScanned4PoException between the scan and the quantity
        /// entry. InitData fills it with the untracked quantity and resets it to null at its end.
        /// </summary>
        private IceBin scannedIcebin;

        public override void Navigate(string nextView)
		{
			SetScanner(false);
			BabelAppContext.BabelContext.Navigator.Call(nextView);
		}


		public override void Perform(IBabelView view)
		{
			// Perform only prepares labels, handlers and column titles. Loading the data and
			// showing the view happen in TasksOnInitialization.
			this.view = view as ITollPickingListView;
			session.SelectedContainerType = ContainerType.None;
			PurchaseOrder po = session.ScannedDeliverable as PurchaseOrder;
			BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("SCAN_CONTAINER");
			this.view.BarcodeLabelText = manager.GetString("BARCODE");
			this.view.OkButtonText = manager.GetString("OK");
			this.view.CompleteButtonText = manager.GetString("COMPLETE");
			this.view.BatchButtonText = manager.GetString("BATCH");
			this.view.PalletiseButtonText = manager.GetString("PALLETIZING");
			this.view.TotalsText = manager.GetString("QUANTITY");
			this.view.OrderNoLabelText = manager.GetString("PURCHASE_ORDER");
			// If the deliverable is not a PurchaseOrder, the order number label is left empty.
			this.view.OrderNoValueLabelText = (po != null) ? po.Number : String.Empty;

			// Button handlers and the product list columns are set up only on the first visit,
			// detected by OkButtonClicked still being null.
			if (this.view.OkButtonClicked == null)
			{
				this.view.OkButtonClicked += new ButtonClicked(OkClicked); 
				this.view.CompleteButtonClicked += new ButtonClicked(CompleteClicked);
				this.view.BatchButtonClicked += new ButtonClicked(BatchClicked);
				this.view.PalletiseButtonClicked += new ButtonClicked(PalletiseClicked);
				InitColumns();
			}
			BabelAppContext.BabelContext.Navigator.EnterHandler = OkClicked;
			BabelAppContext.BabelContext.Navigator.EscapeHandler = CancelClicked;
			SetColumnTitles();
		}


        protected override void TasksOnInitialization()
        {
            InitData();
            view.SetInputFocus();
            view.Show();
        }


		#region ProductListMethods
		protected void InitColumns()
		{
			ProductListConfig config = session.User.GetProductListConfig(ProductListTransaction.TollManufacturing);
            // ItemInfo equal to "X" turns on item info. The last argument is true only when
            // ALLOW_PRODUCT_CHANGE_PO is active and the user may also run masterdata maintenance.
            view.InitProductListColumns(config.Columns, config.ItemInfo.Equals("X"), BabelAppContext.BabelContext.HardwareType.LargeScreen, true, config.SortingTypeInt, config.ExtraloadTypeInt,
                                        config.BoldTextBool, (session.User.ParameterActive("ALLOW_PRODUCT_CHANGE_PO") && session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance)));

			// Clicking a column copies the material number into the barcode only when
			// MATNR_FROM_PRODUCTLIST is active. Item checking is always handled.
			if (session.User.ParameterActive("MATNR_FROM_PRODUCTLIST"))
			{
				view.SetHandler(ColumnClick, ItemCheck);
			}
			else
			{
				view.SetHandler(null, ItemCheck);
			}
		}


		public void ColumnClick(String selectedMaterialNumber)
		{
			view.Barcode = selectedMaterialNumber;
			view.SetInputFocus();
        }

        public void ItemCheck(IProductItem item, Boolean itemChecked)
		{
			Product p = (item as PurchaseOrderItem).Product;
			// The batch button is enabled only for a checked item whose product is batch managed,
			// tracked and not ice bin content. Unchecking an item clears the order's SelectedItem.
			view.BatchButtonEnabled = (itemChecked && p.IsBatchManaged && p.IsTracked && !p.IsIceBinContent);
			(session.ScannedDeliverable as PurchaseOrder).SelectedItem = itemChecked ? (item as PurchaseOrderItem) : null;

			// Checking a mass product pre-fills the barcode with its product number, so OK picks
			// it directly. Any other change clears the barcode.
			if (p.IsMassproduct && (itemChecked != false))
			{
				view.Barcode = p.ProductNumber;
			}
			else
			{
				view.Barcode = String.Empty;
			}

			view.SetInputFocus();
		}


		protected void SetColumnTitles()
		{
			view.SetListHeader(ProductListColumnType.Description, manager.GetString("PRODUCT"));
			view.SetListHeader(ProductListColumnType.MaterialNumber, manager.GetString("MATERIAL"));
			view.SetListHeader(ProductListColumnType.ActualQuantity, manager.GetString("PICKED"));
			view.SetListHeader(ProductListColumnType.OrderedQuantity, manager.GetString("REQUIRED"));
			view.SetListHeader(ProductListColumnType.SalesUnit, manager.GetString("UNIT"));
			view.SetListHeader(ProductListColumnType.Status, manager.GetString("STATUS"));
			view.SetListHeader(ProductListColumnType.Volume, manager.GetString("DELIVERYDETAILS_LABEL_SIZE"));
			view.SetListHeader(ProductListColumnType.VolumeUnit, manager.GetString("LABEL_UNIT"));
			view.SetListHeader(ProductListColumnType.ItemType, manager.GetString("ITEM_TYPE"));
			view.SetListHeader(ProductListColumnType.StorageLocation, manager.GetString("STORAGE_LOCATION"));
			view.SetListHeader(ProductListColumnType.StockType, manager.GetString("STOCK_TYPE"));
			view.SetListHeader(ProductListColumnType.SalesOrder, manager.GetString("OBJECT_SD_ORDER"));
			view.SetListHeader(ProductListColumnType.SalesOrderItem, manager.GetString("OBJECT_SD_ORDER_ITEM"));
		}
		#endregion


        private void InitData()
		{
			PurchaseOrder po = session.ScannedDeliverable as PurchaseOrder;

			if (session.ScannedUntracked != null)
			{
				try
				{
					IUntracked u = session.ScannedUntracked;
					 
					// A batch-managed untracked product without a batch number is sent to batch
					// entry before anything is picked.
					if (u.Product.IsBatchManaged && u.BatchNumber.Equals(string.Empty)) 
					{ 
						Navigate("tollEnterBatchView");
						return;
					}
					// Without a pending ice bin, the untracked product is added to the order
					// directly. Otherwise the ice bin gets status "02", the product as content,
					// its quantity and sales unit, and is then picked as a container with "01".
					if (scannedIcebin == null)
					{
						AddUntracked2DeliverableOperation operation = new AddUntracked2DeliverableOperation();
						AddUntracked2Deliverable command = new AddUntracked2Deliverable(operation, po, u);
						IWorkflowController controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
						controller.Process(false);
					}
					else
					{
						scannedIcebin.Status = "02";
						scannedIcebin.Content = u as MassProduct;
						scannedIcebin.ActualAmount = u.Quantity;
						scannedIcebin.AmountUnit = u.Product.SalesUnit;
						PickContainerOperation cOperation = new PickContainerOperation();
						PickContainer cCommand = new PickContainer(cOperation, session.ScannedDeliverable, scannedIcebin, "01", this, false);
						IWorkflowController cController = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(cCommand);
						cController.Process(false);
					}
					// If the order still has incomplete items and an untracked product remains in
					// the session, the user goes on to batch entry.
					if ((po.IncompleteItems.Count > 0) && (session.ScannedUntracked != null) && (session.ScannedUntracked.Product != null))
					{
						Navigate("tollEnterBatchView");
						return;
					}
				}
				catch (ActionAbortedException)
				{ }
				catch (ContainerNotNeededException)
				{
					// A ContainerNotNeededException leads to product selection. An aborted action
					// or GotoMdmException is ignored, and in all these cases the refresh below
					// still runs.
					Navigate("tollSelectProductView");
				}
				catch (GotoMdmException)
				{ }
				catch (Exception e)
				{
                    log.Error("TollPickingListAction - InitData", e);
				}
			}

			SetScanner();

			// The list is refreshed and both buttons are re-evaluated from the selected item and
			// the cylinders waiting for palletising. The selected row is checked again.
			if (po != null) 
			{
				InitPickables(po);
				view.BatchButtonEnabled = (po.SelectedItem != null && po.SelectedItem.Product.IsBatchManaged);
				view.PalletiseButtonEnabled = po.HasCylinders2Palletise();
				if (po.SelectedItem != null) {
					view.CheckItem(po.SelectedItem);
				}
			}
			// All scanned slots are cleared, so the next scan starts clean. ScannedDeliverable,
			// which holds the order, is kept.
			scannedIcebin = null;
            session.ScannedUntracked = null;
            session.ScannedContainer = null;
            session.ScannedBundle = null;
            session.ScannedCylinder = null;
            session.ScannedGenericContainer = null;
            session.ScannedIceBin = null;
            session.ScannedPallet = null;
            session.ScannedTemporaryContainer = null;
		}


		protected void InitPickables(PurchaseOrder po)
		{
			Decimal quantity = 0;
			List<IProductItem> items = new List<IProductItem>();

			foreach (PurchaseOrderItem i in po.Items)
			{
				items.Add(i);
				quantity = quantity + i.DisplayedQuantityActual;
			}
			view.SetItems(items);
			// Whole totals are shown without decimals. A sum of 12.000 shows as "12", while 12.5
			// stays "12.5".
			view.AmountText = (quantity == decimal.Truncate(quantity)) ? decimal.Truncate(quantity).ToString() : quantity.ToString();
        }


		protected override void BarcodeScanned(String barcode)
		{
			view.Barcode = barcode;
			// A scan fills the barcode field and then follows the same path as pressing OK.
			OkClicked();
		}


		protected void OkClicked()
		{
			PurchaseOrder po = session.ScannedDeliverable as PurchaseOrder;
			string scannedBarcode = view.Barcode;
			try
			{
				ContainerScannedOperation operation = new ContainerScannedOperation();
				ContainerScanned command = new ContainerScanned(operation, view.Barcode, ContainerType.None, string.Empty, false, false, true);
                // The barcode is cleared before processing, so the NoContainerFoundException
                // handler below uses the code kept in scannedBarcode.
                view.Barcode = string.Empty;
				IWorkflowController controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
				controller.Process(false);
			}
			catch (EmptyBarcodeException)
			{
				// Each scan failure clears the field and re-arms the scanner. Returning here means
				// the pick logic below only runs after a successful scan.
				SetScanner();
				return;
			}
			catch (ContainerLockedException)
			{
				SetScanner();
				return;
			}
			catch(NoContainerFoundException)
			{
                HandleNoContainerFound(scannedBarcode);
				return;
			}
			catch(LegacyMappingException)
			{
				SetScanner();
				return;
			}
			catch(WasConnectionErrorException)
			{
				SetScanner();
				return;
			}
			catch
			{
				SetScanner();
				return;
			}

			IContainer container = session.ScannedContainer;
			if (container != null)
			{
				// When TOLLMA_MANDATORY_ITEM_SELECT is active and the order is not cross-company,
				// an order with one item selects that item automatically. With more items and none
				// chosen, a message naming the container barcode is shown and the scan is dropped.
				if ((po.SelectedItem == null) && (!po.IsCrossCompany) && session.User.ParameterActive("TOLLMA_MANDATORY_ITEM_SELECT"))
				{
					if (po.Items.Count == 1)
					{
						po.SelectedItem = po.Items[0] as PurchaseOrderItem;
					}
					else
					{
						BabelAppContext.BabelContext.Dialog.Show(string.Format(manager.GetString("TOLLMA_ITEM_NOT_UNIQUE"), container.Barcode));
						SetScanner();
						return;
					}
				}

				IValidator validator = ValidatorFactory.Instance.GetValidator(container);
				validator.Validate(Transactions.TollManufacturing);

				if (validator.HasErrors)
				{
					try
					{
						// If ErrorsHandled returns false, the screen is refreshed and the pick is
						// skipped. If it returns true, the pick goes ahead despite the validation
						// errors.
						if (!ErrorsHandled(session.ScannedDeliverable, validator.Errors, Transactions.TollManufacturing, container))
						{
							InitData();
							return;
						}
					}
					catch (GotoMdmException)
					{
						return;
					}
				}

				// check if Icebin was only for Multi-PO, this is no longer true afterwards ...
				if (container is IceBin)
				{
					// A full ice bin keeps its state, batch and best-before date only on a
					// cross-company order, with lock type "03" and a lock number equal to the
					// order number. Any other ice bin is reset before picking.
					if (!(po.IsCrossCompany && container.IsFull && container.LockType.Equals("03") && container.LockNumber.Equals(po.Number)))
					{
						(container as IceBin).IsFull = false;
						(container as IceBin).BatchNumber = string.Empty;
						(container as IceBin).BestBeforeDate = string.Empty;
					}
				}

				try
				{
					PickContainerOperation operation = new PickContainerOperation();
					PickContainer command = new PickContainer(operation, session.ScannedDeliverable, container, "01", this, false);
					IWorkflowController controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
					controller.Process(false);
								
					// While items are still incomplete, batch entry follows if the scanned
					// container's product is batch managed. It also follows if the pallet (scanned
					// directly or carrying the scanned cylinder) holds any batch-managed cylinder.
					// Otherwise the list is refreshed.
					if ((session.ScannedDeliverable as PurchaseOrder).IncompleteItems.Count > 0)
					{
						Pallet pal = null;

						if (session.ScannedContainer.FullProduct.IsBatchManaged)
						{
							Navigate("tollEnterBatchView");
							return;
						}

						if (session.ScannedContainer is Pallet)
						{
							pal = session.ScannedContainer as Pallet;
						}
							
						if ((session.ScannedContainer is Cylinder) && ((session.ScannedContainer as Cylinder).Pallet != null))
						{
							pal = (session.ScannedContainer as Cylinder).Pallet;
						}

						if (pal != null)
						{
							foreach (Cylinder c in pal.Cylinder)
							{
								if (c.FullProduct.IsBatchManaged)
								{
									Navigate("tollEnterBatchView");
									return;
								}
							}
						}
					}
					InitData();
				}
				catch(PalletisedContainerScannedException ex)
				{
					PalletDialogResult result = ex.Result;
					// Choosing to palletise sets a navigation mark, starts a Palletisation for the
					// scanned pallet and opens cylinder scanning. Any other choice only refreshes
					// the list.
					if (result == PalletDialogResult.GoPalletise)
					{
						BabelAppContext.BabelContext.Navigator.SetMark();
						session.Palletisation = new Palletisation(session.ScannedPallet);
						Navigate("palletScanCylindersView");
					}
					else
					{
						InitData();
						return;
					}
				}
				catch (ContainerNotNeededException)
				{
					Navigate("tollSelectProductView");
				}
				catch (Vallalor.Babel.Workflow.Operation.Exceptions.IcebinScanned4PoException ex)
				{
					// The untracked product and the ice bin are kept, so that after quantity entry
					// InitData can fill this ice bin and pick it.
					session.ScannedUntracked = ex.Untracked;
					scannedIcebin = ex.Icebin;
					Navigate("glEnterQuantityView");
					return;
				}
				catch (GotoMdmException)
				{
					return;
				}
				catch
				{

				}
			}
			else
			{
				if (session.ScannedUntracked != null)
				{
					// Scan Massproduct directly
					session.ScannedUntracked.Unit = po.GetProductUnit(session.ScannedUntracked.Product);
					Navigate("glEnterQuantityView");
				}
			}
		}

		protected void CompleteClicked()
		{
			try
			{
				CompleteTollPalletisationOperation operation = new CompleteTollPalletisationOperation();
				// Completing runs the palletisation workflow on the order. An aborted action keeps
				// the user on this screen, other exceptions propagate, and only success returns to
				// purchase order entry.
				CompleteTollPalletisation command = new CompleteTollPalletisation(operation, session.ScannedDeliverable as PurchaseOrder, null, null);
				IWorkflowController controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
				controller.Process(false);
			}
			catch (ActionAbortedException)
			{
				return;
			}
			catch
			{
				throw;
			}

			Navigate("tollEnterPoNumberView");
		}

		protected void PalletiseClicked()
		{
			Navigate("tollPalletisingView");
		}

		public override void CancelClicked()
		{
			// The transaction is cancelled through the base class only after the user confirms
			// with Yes. Any other dialog result leaves the screen as it is.
			BabelDialogResult result = BabelAppContext.BabelContext.Dialog.Show(manager.GetString("DIALOG_CANCEL_TRANSACTION"), String.Empty, BabelMessageBoxButtons.YesNo);
			switch (result)
			{
				case BabelDialogResult.Yes:
					base.CancelClicked();
					break;
				case BabelDialogResult.No:
				default:
					break;
			}
		}

		public void BatchClicked()
		{
			PurchaseOrderItem item = (session.ScannedDeliverable as PurchaseOrder).SelectedItem;
			// Batch entry opens only when the selected order item is batch managed. Otherwise the
			// focus just returns to the barcode field.
			if (item != null && item.Product.IsBatchManaged)
			{
				Navigate("tollEnterBatchView");
				return;
			}
			view.SetInputFocus();
		}

		public void SetScanner()
		{
			// Clears the barcode field, restores the focus and enables the scanner through the
			// bool overload.
			view.Barcode = String.Empty;
			view.SetInputFocus();
			SetScanner(true);
		}
	}
}
