/*
 * Runs the picking screen for a scanned tour (Shipment) or delivery: it fills a product list
 * filtered by the container status in `status`, handles typed or scanned barcodes, and completes
 * or cancels the pick. Perform binds the navigator keys and view events, and TasksOnInitialization
 * calls InitPickables. InitPickables books any pending untracked product, chooses the delivery to
 * work on and loads its items. OkClicked runs a container-scanned workflow, checks the resulting
 * container and passes it to InitContainer, which runs the pick workflow and reloads the list. All
 * steps share session state (ScannedDeliverable, DeliveryToProcess, ScannedContainer,
 * ScannedUntracked); in a tour, DeliveryToProcess is the delivery being worked on.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Action
{	
	/// <summary>
	/// Subclasses assign `status` and then call base Perform; SwitchContainerClicked only tells
	/// "02" apart from every other value.
	/// </summary>
	public abstract class APickContainerListAction : AContainerAction
	{
		protected IPickFullContainerListView view;
		/// <summary>
		/// Compared through Status.Equals with each item's status, so it decides which items the
		/// list shows and is passed on to the pick command.
		/// </summary>
		protected string status;

		public override void Navigate(string nextView)
		{			
			// Turns the scanner off before leaving this view; InitPickables turns it back on when
			// the list is rebuilt.
			SetScanner(false);
			BabelAppContext.BabelContext.Navigator.Call(nextView);		
		}

		public override void Perform(IBabelView view)
		{
			this.view = view as IPickFullContainerListView;

			// Rebound on every Perform, so coming back to this view makes Enter act as OK and
			// Escape as cancel again.
			BabelAppContext.BabelContext.Navigator.EnterHandler = new EnterActionHandler (OkClicked); 
			BabelAppContext.BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);

			session.SelectedContainerType = ContainerType.None;

			this.view.OkButtonText = manager.GetString("OK");
			this.view.BarcodeLabelText = manager.GetString("BARCODE");
			this.view.CompleteButtonText = manager.GetString("COMPLETE");
			this.view.HeaderTextButtonText = manager.GetString("DELIVERY_HEADER_TEXT");

			// The view instance can be shown again, so handlers are attached and columns built
			// only while OkButtonClicked is still unset; this avoids attaching each handler twice.
			if (this.view.OkButtonClicked == null)
			{
				this.view.OkButtonClicked += new ButtonClicked(this.OkClicked);
				this.view.CompleteButtonClicked += new ButtonClicked(this.CompleteClicked);
				this.view.HeaderTextButtonClicked += new ButtonClicked(this.ShowDeliveryHeaderText);
				this.view.SwitchContainerButtonClicked += new ButtonClicked(this.SwitchContainerClicked);				
				InitColumns();
			}
			SetColumnTitles();
			SetActionText();
			this.view.Show();
		}

		protected override void TasksOnInitialization()
		{
			InitPickables();
		}

		protected void InitColumns()
		{
			// Uses the user's picking column configuration; an ItemInfo value of "X" turns the
			// item-info flag on.
			ProductListConfig config = session.User.GetProductListConfig(ProductListTransaction.Picking);
			view.InitProductListColumns(config.Columns, config.ItemInfo.Equals("X"), BabelAppContext.BabelContext.HardwareType.LargeScreen, true, config.SortingTypeInt, config.ExtraloadTypeInt, config.BoldTextBool, false);
			// With MATNR_FROM_PRODUCTLIST active, clicking a list column calls ColumnClick;
			// otherwise both list handlers are cleared.
			if (session.User.ParameterActive("MATNR_FROM_PRODUCTLIST")) 
				view.SetHandler (new ProductListColumnClick(ColumnClick), null);
			else
				view.SetHandler (null, null);
		}

		/// <summary>
		/// Copies the clicked material number into the barcode field and focuses it, so OK or Enter
		/// processes it like a scan.
		/// </summary>
		public void ColumnClick(string selectedMaterialNumber)
		{
			view.Barcode = selectedMaterialNumber;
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
			view.SetListHeader(ProductListColumnType.StockType, manager.GetString("STOCK_TYPE"));
			view.SetListHeader(ProductListColumnType.StorageLocation, manager.GetString("STORAGE_LOCATION"));
			view.SetListHeader(ProductListColumnType.SalesOrder, manager.GetString("OBJECT_SD_ORDER"));
			view.SetListHeader(ProductListColumnType.SalesOrderItem, manager.GetString("OBJECT_SD_ORDER_ITEM"));
		}

		public void SetInputFocus()
		{			
            view.SetInputFocus();
		}

		/// <summary>
		/// Called on initialization and after most scan outcomes to rebuild the list, so any
		/// pending untracked product is booked before the items are read again.
		/// </summary>
		protected void InitPickables()
		{
			view.SetInputFocus();
			SetScanner(true);
			
			HandleMassProducts();
		    
	    	// For a tour with no current delivery, the next delivery is taken from the shipment,
	    	// and its picked warning and header text are shown once, when it is chosen.
	    	if(session.ScannedDeliverable is Shipment)
	    	{		    			    		
	    		Shipment shp = session.ScannedDeliverable as Shipment;			        
		        if(session.DeliveryToProcess == null)
		        {
		            session.DeliveryToProcess = shp.GetNextDelivery2Process();
		            if(session.DeliveryToProcess != null)
		            {
		                if(session.DeliveryToProcess.IsPicked)
		                {
		                    ShowAlreadyPickedDialog(session.DeliveryToProcess);
		                }
			            ShowDeliveryHeaderText();
		            }
		        }	
		        
		        // If no delivery is available, the list is built from the tour-wide item
		        // collection.
		        if(session.DeliveryToProcess == null)
		        {
			        List<IProductItem> productLines = new List<IProductItem>();

			        // PickingProcess is set here, so the already-picked dialog for the tour
			        // appears only the first time this list is built.
			        if (shp.IsPicked && !shp.PickingProcess)
			        {
			        	shp.PickingProcess = true;
				        ShowAlreadyPickedDialog(shp);
			        }

			        QuantityCacheItem item;
                    Product product;                    
                    Status materialStatus;

                    foreach(DictionaryEntry entry in (session.ScannedDeliverable as Shipment).ItemCollection.Items)
			        {
				        item = entry.Value as QuantityCacheItem;                        
                        product = session.GetProduct(item.MatNr);
                        // The status comes from the session's product when it is known and from
                        // the cached item otherwise. An item whose product is not found is left
                        // out of the list.
                        materialStatus = product != null ? new Status(product) : item.Status;

                        // Example: with status "01", an item is listed only if its status equals
                        // "01" and its product is tracked or untracked.
                        if(materialStatus.Equals(status))
				        {
					        if(product != null && (product.IsTracked || product.IsUntracked))
					        {
						        productLines.Add(item);
					        }
				        }
			        }
			        view.SetItems(productLines);
		        }
		        else
		        {
			        InitDeliveryItemList(session.DeliveryToProcess.Items);
		        }
	    	}
	    	else if(session.ScannedDeliverable is Delivery)
	        {
		        // PickingProcess is set to true after the list is loaded, so the dialog and header
		        // text appear only on the first load of this delivery.
		        if (!(session.ScannedDeliverable as Delivery).PickingProcess)
		        {
		        	if((session.ScannedDeliverable as Delivery).IsPicked)
		        	{
		            	ShowAlreadyPickedDialog(session.ScannedDeliverable);
		        	}
			        ShowDeliveryHeaderText();
		        }
		        
		        InitDeliveryItemList(((Delivery) session.ScannedDeliverable).Items);
		        (session.ScannedDeliverable as Delivery).PickingProcess = true;
	        }
	        
			SetActionText();
			// The header text button is enabled only when the current delivery has header text in
			// the UI language.
			view.HeaderTextEnabled = IsDeliveryHeaderTextAvailable;
			SetInputFocus();
		}

		// Mass products:
        // it should have already been scanned - without serial numbers for tracked
        protected void HandleMassProducts()
        {
		    // Adds a scanned untracked product to the current delivery, or to the scanned
		    // deliverable when there is none. ActionAbortedException is ignored and other errors
		    // are only logged, so InitPickables continues either way.
		    if (session.ScannedUntracked != null)
            {
                try
                {
                    IDeliverable deliverable = session.DeliveryToProcess == null ? session.ScannedDeliverable : session.DeliveryToProcess;
				    AddUntracked2DeliverableOperation workFlowOperation = new AddUntracked2DeliverableOperation();
                    // The last argument is "02" when the product is full or Ersa, otherwise "01".
                    var command = new Vallalor.Babel.Workflow.Command.AddUntracked2Deliverable(workFlowOperation, deliverable, session.ScannedUntracked, (session.ScannedUntracked.Product.IsFull || session.ScannedUntracked.Product.IsErsa) ? "02" : "01");
                    var workflow = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                    workflow.Process(false);
                }
                catch (ActionAbortedException){}
                catch (Exception e)
                {
                    log.Error("APickContainerListAction - HandleMassProducts", e);
                }
            }
        }

		/// <summary>
		/// A scan is written into the barcode field and then follows the same path as pressing OK.
		/// </summary>
		protected override void BarcodeScanned(string barcode)
		{
			view.Barcode = barcode;
			OkClicked();
		}

		/// <summary>
		/// The workflow's result is read back from session.ScannedContainer or
		/// session.ScannedUntracked. Each failure refreshes the list and returns, so a failed scan
		/// never reaches the container checks.
		/// </summary>
		protected void OkClicked()
        {
            string scannedBarcode = view.Barcode;
            try
            {
				// The last argument is true whenever the ALLOW_UNTRACKED_TRACKED_EMPTY parameter
				// has any non-empty value.
				ContainerScannedOperation operation = new ContainerScannedOperation();
	            // The barcode is cleared before processing, so the exception handlers below use
	            // the code kept in scannedBarcode.
	            Vallalor.Babel.Workflow.Command.ContainerScanned command = new Vallalor.Babel.Workflow.Command.ContainerScanned(operation, view.Barcode, ContainerType.None, string.Empty, false, !session.User.GetParameterValue("ALLOW_UNTRACKED_TRACKED_EMPTY").Equals(string.Empty));
	            view.Barcode = string.Empty;
	            var workflow = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
	            workflow.Process(false);
            }
            catch (EmptyBarcodeException)
            {
                InitPickables();
                return;
            }
            catch (WasConnectionErrorException) 
            {
                InitPickables();
                return;
            }
            catch (NoContainerFoundException)
            {
                // The list is refreshed only when HandleNoContainerFound returns false.
                if (!HandleNoContainerFound(scannedBarcode))
                {
                    InitPickables();
                }
                return;
            }
            catch
            { 
                // all other errors
                InitPickables();
                return;
            }

	       	IContainer container = session.ScannedContainer;
            if (container != null)
		    {
			    // A container with StockType "2" is rejected with the quality-inspection message.
			    // The exception is a current delivery that is stock, stock CC or component. With
			    // no current delivery it is always rejected.
			    if(container.StockType.Equals("2"))
			    {
                    bool mustChecked = false;
                    if(session.DeliveryToProcess == null)
                    {
                        mustChecked = true;
                    }
                    else
                    {
                        mustChecked = !(session.DeliveryToProcess.IsStock || session.DeliveryToProcess.IsStockCC || session.DeliveryToProcess.IsComponent);
                    }

                    if(mustChecked)
                    { 
					    BabelAppContext.BabelContext.Dialog.Show(manager.GetString("ERROR_CONTAINER_NEEDS_QUALITIY_INSPECTION"));
					    InitPickables();
                        return;
                    }
			    }
			
			    // Errors from picking validation go to ErrorsHandled with the current deliverable.
			    // A false result refreshes the list and stops. GotoMdmException leaves the view as
			    // it is.
			    IValidator validator = ValidatorFactory.Instance.GetValidator(container);
			    validator.Validate(Vallalor.Babel.Transaction.Transactions.Picking);
			    if (validator.HasErrors)
			    {
				    try
				    {
					    if (!ErrorsHandled(session.DeliveryToProcess == null ? session.ScannedDeliverable : session.DeliveryToProcess, validator.Errors, Transactions.Picking, container))
					    {
						    InitPickables();
						    return;
					    }
				    }
				    catch (Vallalor.Babel.Exceptions.GotoMdmException)
				    {
					    return;
				    }
			    }
			    InitContainer(container);
		    }
		    else
            { 
                // With no container but a scanned untracked product, the user is sent on to enter
                // a quantity. With neither, nothing further happens.
                if (session.ScannedUntracked != null)
			    {
				    Navigate("glEnterQuantityView");
				    return;
			    }
		    }
		}

		protected void CompleteClicked()
		{
			// Without CompletePicking rights nothing is saved, but the flow continues as if the
			// save had worked and shows a not-saved warning.
			bool save = session.User.Credentials.IsValidTransaction (Transactions.CompletePicking);

			if (session.ScannedDeliverable is Shipment)
			{
				if (session.DeliveryToProcess == null)
				{
					// For a whole tour, a failed PickShipment keeps the user on this view with a
					// refreshed list.
					if (save && !session.PickShipment((Shipment)session.ScannedDeliverable))
					{
						InitPickables();
						return;
					}
				}
				else
				{
					// Inside a tour, a successful save (or no saving at all) marks the delivery
					// picked and records it as processed. Clearing DeliveryToProcess lets
					// InitPickables load the next delivery, and the user stays on this view. A
					// failed save changes nothing.
					if (save && session.PickDelivery(session.DeliveryToProcess) || 
					    !save)
					{
						// pick and remove from tour:
						session.DeliveryToProcess.SetPicked();
						(session.ScannedDeliverable as Shipment).ProcessedDeliveries.Add(session.DeliveryToProcess);
						session.DeliveryToProcess = null;
						// load new item
						InitPickables();
					}
					if (!save)
					{
						BabelAppContext.BabelContext.Dialog.Show(manager.GetString("WARNING_PICKING_NOT_SAVED"), string.Empty);
					}
					return;
				}
			}
			else if (session.ScannedDeliverable is Delivery)
			{
				if (save && !session.PickDelivery((Delivery)session.ScannedDeliverable))
				{
					InitPickables();
					return;
				}
			}
			// Reached only when the whole tour or single delivery is finished; the view is left
			// with one history step back.
			if (!save)
			{
				BabelAppContext.BabelContext.Dialog.Show(manager.GetString("WARNING_PICKING_NOT_SAVED"), string.Empty);
			}
			session.DeliveryToProcess = null;
			BabelAppContext.BabelContext.Navigator.HistoryStepBack();
		}

		// if there exists at least one EMPTY container position, but only FULL scanning is allowed
		protected void SwitchContainerClicked()
		{
			// Example: the empty-container action uses status "01", so this button opens the
			// full-container view.
			if (status.Equals("02"))
			{
				Navigate("pickEmptyContainerListView");
			}
			else
			{
				Navigate("pickFullContainerListView");
			}
		}

		/// <summary>
		/// The pick command gets the current delivery, or the scanned deliverable when there is
		/// none, together with `status` and this action. On success the list is rebuilt.
		/// </summary>
		private void InitContainer(IContainer container)
		{
			try
			{
				Vallalor.Babel.Workflow.Operation.PickContainerOperation workflowOperation = new Vallalor.Babel.Workflow.Operation.PickContainerOperation();
                Vallalor.Babel.Workflow.Command.PickContainer command = null;
                
                if (session.DeliveryToProcess != null)
                {
                    command = new Vallalor.Babel.Workflow.Command.PickContainer(workflowOperation, session.DeliveryToProcess, container, status, this, false);
                }
                else
                {
                    command = new Vallalor.Babel.Workflow.Command.PickContainer(workflowOperation, session.ScannedDeliverable, container, status, this, false);    
                }
                
				var workflow = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
				workflow.Process(false);
				InitPickables();
			}
			catch (PalletisedContainerScannedException tsE)
			{	// has to be caught FIRST because BECAUSE it's derived from ContainerNotNeededException!!!
				Vallalor.Babel.Dialog.PalletDialogResult result = tsE.Result;
				if(result == Vallalor.Babel.Dialog.PalletDialogResult.GoPalletise)
				{
					// The mark is set before going to the palletising views, so the navigator can
					// return here later.
					BabelAppContext.BabelContext.Navigator.SetMark();
					// The pallet is the cylinder's pallet when a cylinder was scanned; otherwise
					// it is the container itself read as a Pallet.
					Pallet palOldPallet = (container is Cylinder) ? (container as Cylinder).Pallet : container as Pallet; // Container already palletised
					session.Palletisation = new Palletisation(palOldPallet);
					Navigate("palletScanCylindersView");
				}
				else
				{	//cancelled
					InitPickables();
					return;
				}
			}
			catch (ContainerNotNeededException)
			{
				// needed for split-mode - have to select product:
				Navigate("pickSelectProductView");
			}
			catch (Babel.Exceptions.GotoMdmException)
			{
				return;
			}
			catch (Exception e)
			{
                // Other failures are only logged; the list is not refreshed here.
                log.Error("APickContainerList - InitContainer", e);
			}						
		}

		public override void CancelClicked()
		{			
			// Only a Yes answer clears the current delivery and runs the base cancel; any other
			// answer keeps the user on the picking view.
			Babel.Dialog.BabelDialogResult result = BabelAppContext.BabelContext.Dialog.Show(manager.GetString("DIALOG_CANCEL_TRANSACTION"), string.Empty, Babel.Dialog.BabelMessageBoxButtons.YesNo);

			switch (result)
			{
				case Vallalor.Babel.Dialog.BabelDialogResult.Yes:					
					session.DeliveryToProcess = null;		
					base.CancelClicked();
					break;
				default:
					break;
			}		
		}

		// message if delivnote is already (partially) picked
		private void ShowAlreadyPickedDialog(IDeliverable deliverable)
		{
			// A delivery with nothing picked skips the dialog; shipments always go on to the
			// check.
			if (deliverable is Delivery && !((Delivery) deliverable).HasAnythingPicked)
			{
				return;
			}
			// The question is shown only when ALERT_DELIVERABLE_PICKED is active; otherwise the
			// result is No, and existing picks stay and are shown.
			Vallalor.Babel.Dialog.BabelDialogResult result = session.User.ParameterActive("ALERT_DELIVERABLE_PICKED") ? BabelAppContext.BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_DELIVERY_OR_SHIPMENT_ALREADY_PICKED"), deliverable.Number), string.Empty, Babel.Dialog.BabelMessageBoxButtons.YesNo) : Vallalor.Babel.Dialog.BabelDialogResult.No;			
			
			switch (result)
			{
				case Vallalor.Babel.Dialog.BabelDialogResult.Yes:
					// quit picking - set all positions to zero picks:
					if (deliverable is Shipment)
					{
						(deliverable as Shipment).ClearPicking();
					}
					else
					{
						(deliverable as Delivery).ClearPicking();
					}
					break;
				case Vallalor.Babel.Dialog.BabelDialogResult.No:
					// just display picked positions
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// An item passes when its status matches `status` or its product is neither full nor
		/// empty. It must also have a product and must not be a return, a claim or an online or
		/// offline service.
		/// </summary>
		private void InitDeliveryItemList(List<IItem> items)
		{						
			List<IProductItem> productLines = new List<IProductItem>();			
                        
            Status materialStatus;

            foreach (Babel.BO.DeliveryItem di in items)
			{
				// The status comes from the product when there is one, otherwise from the item's
				// own status.
				materialStatus = di.Product != null ? new Status(di.Product) : new Status(di.Status);

				// only configured items, none serials, none deposits:
				if (materialStatus.Equals(status) || di.Product != null && !di.Product.IsFull && !di.Product.IsEmpty)
				{
					// An item without a product is left out of the list, as in the tour list above.
					if (di.Product != null && !di.IsAnyReturn && !di.IsClaim && !di.Product.IsServiceOffline && !di.Product.IsServiceOnline)
					{
						productLines.Add(di);
					}
				}				
			}
			view.SetItems(productLines);
		}

		private void SetActionText()
		{
			// Deliverable is a Shipment only when there is no current delivery. The tour number is
			// shown then; otherwise the current or scanned delivery number is shown.
			if (Deliverable is Shipment)
			{
				BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("TOUR") + " " + session.ScannedDeliverable.Number;
				view.DeliverableLabel = manager.GetString("TOUR");
			}
			else
			{
				BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("DELIVERY_LABEL_DELIVERYNUMBER") + " " + Deliverable.Number;
				view.DeliverableLabel = manager.GetString("DELIVERY_LABEL_DELIVERYNUMBER");
			}
			view.DeliverableValue = Deliverable.Number;
		}

		private List<Cylinder> cylinder = new List<Cylinder>();

		public void ShowDeliveryHeaderText()
		{
			// The dialog is skipped when the current deliverable has no header text.
			string text = ActualDeliveryHeaderText;
			if(!text.Equals(string.Empty))
			{
				BabelAppContext.BabelContext.Dialog.Show(text, Deliverable.Number);
			}
		}

		protected string ActualDeliveryHeaderText
		{
			get
			{
				// Header text exists only for deliveries; a tour with no current delivery yields
				// an empty string.
				IDeliverable delivery = session.DeliveryToProcess == null ? session.ScannedDeliverable : session.DeliveryToProcess;
				if(delivery is Delivery)
				{
					// The language key is the UI culture's two-letter code in upper case, e.g.
					// "de" becomes "DE".
					return (delivery as Delivery).GetHeaderText(BabelAppContext.BabelContext.CultureInfo.TwoLetterISOLanguageName.ToUpper());
				}
				return string.Empty;
			}
		}
		
		protected bool IsDeliveryHeaderTextAvailable
		{
			get { return !ActualDeliveryHeaderText.Equals(string.Empty); }
		}

		/// <summary>
		/// The current delivery inside a tour takes precedence over the scanned deliverable.
		/// </summary>
		protected IDeliverable Deliverable
		{
			get
			{
				if (session.DeliveryToProcess != null)
				{
					return session.DeliveryToProcess;
				}
				return session.ScannedDeliverable;
			}
		}
	}
}
