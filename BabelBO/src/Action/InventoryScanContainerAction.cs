/*
 * Drives container scanning while stocktaking the Inventory held in session.ScannedDeliverable.
 * Perform sets texts, wires OK and assign once, and fills the list. OkClicked runs the
 * ContainerScanned workflow, whose result is read back from session.ScannedContainer or
 * session.ScannedUntracked. A container is validated for stocktaking and then picked through
 * PickContainer. An untracked product whose material is in the inventory leads to quantity entry,
 * and a pending session.ScannedUntracked is merged by TasksOnInitialization through AddProduct.
 * InitPickables rebuilds the list and the container total and turns the scanner back on. It runs
 * after most outcomes. AssignClicked submits the inventory.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Validating.ErrorHandler;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.View.Inventory;

namespace Vallalor.Babel.Action {

    public class InventoryScanContainerAction : AContainerAction, IContainerAction {

        private IInventoryScanContainerView view;

        /// <summary>
        /// Turns the scanner off before leaving. InitPickables switches it on again when this view
        /// is back in use.
        /// </summary>
        public override void Navigate(string nextView) {
            SetScanner(false);
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view) {

            this.view = view as IInventoryScanContainerView;          
            session.SelectedContainerType = ContainerType.None;

            BabelContext.Navigator.ActionText = manager.GetString("STOCKTAKING") + " " + session.ScannedDeliverable.Number;
            BabelContext.Navigator.EscapeHandler = CancelClicked;
            BabelContext.Navigator.EnterHandler = OkClicked;
            
            this.view.BarcodeLabelText = manager.GetString("BARCODE");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.AssignButtonText = manager.GetString("ASSIGN");
            this.view.ScannedQuantityLabelText = manager.GetString("QUANTITY") + ":";
            this.view.ScannedQuantityValueLabelText = string.Empty;
            
            // Handlers are attached only on the first Perform for a view, and the column setup is
            // done only then too. Header titles are refreshed on every call.
            if (this.view.OkButtonClicked == null) {
                this.view.OkButtonClicked += OkClicked;
                this.view.AssignButtonClicked += AssignClicked;
                
                InitColumns();
            }

            SetColumnTitles();
            InitPickables();            
            this.view.Show();
        }

        protected override void TasksOnInitialization() {
            // A pending untracked mass product is merged into the inventory before the list is
            // rebuilt.
            if (session.ScannedUntracked != null) {
                AddProduct(session.ScannedUntracked as MassProduct);
                InitPickables();
            }
        }

        protected override void BarcodeScanned(string barcode) {
            view.Barcode = barcode;
            OkClicked();
        }

        protected void InitColumns() {
            ProductListConfig config = session.User.GetProductListConfig(ProductListTransaction.StockTacking);
            // The configured ItemInfo flag becomes a boolean by comparing it with "X".
            view.InitProductListColumns(config.Columns, (config.ItemInfo.Equals("X")), BabelContext.HardwareType.LargeScreen, true, config.SortingTypeInt, config.ExtraloadTypeInt, config.BoldTextBool, false);
        }

        protected void SetColumnTitles() {
            
            view.SetListHeader(ProductListColumnType.Description, manager.GetString("PRODUCT"));            
            view.SetListHeader(ProductListColumnType.MaterialNumber, manager.GetString("MATERIAL"));
            view.SetListHeader(ProductListColumnType.ActualQuantity, manager.GetString("PICKED"));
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

        private void AddProduct(MassProduct massProduct) {

            // Items are matched on both material number and batch of session.ScannedUntracked. A
            // missing product or zero quantity returns early and leaves session.ScannedUntracked
            // untouched.
            Inventory inventory = session.ScannedDeliverable as Inventory;

            if (massProduct == null || massProduct.Quantity == 0) {
                return;
            }
            
            // CurrentItem serves only as a temporary slot for the match and is reset to null at
            // the end.
            inventory.CurrentItem = null;

            foreach (InventoryItem item in inventory.Items) {
                if (item.MatNr.Equals(session.ScannedUntracked.ProductNumber) &&
                    item.Batch.Equals(session.ScannedUntracked.BatchNumber)) {
                    inventory.CurrentItem = item;
                    // The first item with matching material and batch receives the quantity; later
                    // duplicates are not looked at.
                    break;
                }
            }

            if (inventory.CurrentItem != null) {
                inventory.CurrentItem.addMassproductQuantity(massProduct.Quantity);
            }
            else {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_MASSPRODUCT_NOT_NECCESSARY_INVENTORY"), session.ScannedUntracked.ProductNumber, session.ScannedUntracked.BatchNumber));
            }

            // Clearing the untracked product keeps the next initialization from adding the same
            // quantity again.
            session.ScannedUntracked = null;
            inventory.CurrentItem = null;
        }

        protected void OkClicked() {
           
            ContainerScannedOperation operation;
            ContainerScanned command;
            IWorkflowController controller;
            // Kept before the field is cleared because the workflow may fail and
            // HandleNoContainerFound still needs the scanned value.
            string scannedBarcode = view.Barcode;

            try {
                operation = new ContainerScannedOperation();
                command = new ContainerScanned(operation, view.Barcode, ContainerType.None, string.Empty, false);
                // The barcode field is cleared before processing; the NoContainerFound handler
                // below receives the barcode captured beforehand.
                view.Barcode = string.Empty;
                controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                controller.Process(false);

            } catch (EmptyBarcodeException) {
                InitPickables();
                return;
            } catch (NoContainerFoundException) {
                if (!HandleNoContainerFound(scannedBarcode)) {
                    InitPickables();
                }
                return;
            } catch(LegacyMappingException) {
                InitPickables();
                return;
            } catch (WasConnectionErrorException) {
                InitPickables();
                return;
            } catch {
                InitPickables();
                return;
            }
            
            IContainer container = session.ScannedContainer;
            Inventory inventory = session.ScannedDeliverable as Inventory;
            // The configured error is the default. It is replaced by the handler's InventoryError
            // when validation errors are handled without an exception.
            InventoryError inventoryError = inventory.GetCofiguredError();

            if (container != null) {

                IValidator validator = ValidatorFactory.Instance.GetValidator(container);
                validator.Validate(Transaction.Transactions.StockTaking);

                if (validator.HasErrors) {

                    IValidationErrorHandler handler = ErrorHandlerFactory.GetHandler(session.ScannedDeliverable, Transactions.StockTaking);

                    try {
                        handler.Handle(container, validator.Errors);
                    } catch (HandleValidationErrorException ex) {
                        // Incomplete client data leads to master-data maintenance. If that throws
                        // GotoMdmException the method returns at once, without rebuilding the
                        // list. Other errors re-enable the scanner, then the list is rebuilt.
                        switch (ex.Error) {
                            case ValidatingError.IncompleteClientData:
                                try {
                                    GotoMDM(container);
                                } catch (GotoMdmException) {
                                    return;
                                }
                                break;
                            default:
                                SetScanner(true);
                                break;
                        }

                        InitPickables();
                        return;
                    }

					inventoryError = (handler as InventoryErrorHandler).InventoryError;
                }

                try {
                    inventory.Error = inventoryError;
                    PickContainerOperation pickOperation = new PickContainerOperation();
                    // The pick uses the inventory's ContainerStatus and passes this action along
                    // with the scanned container.
                    PickContainer pickCommand = new PickContainer(pickOperation, session.ScannedDeliverable, container, ((Inventory)session.ScannedDeliverable).ContainerStatus, this, false);
                    controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(pickCommand);
                    controller.Process(false);
                    InitPickables();
                } catch (PalletisedContainerScannedException) {
                    //already handled
                } catch (GotoMdmException) {
                }
            }else if (session.ScannedUntracked != null) {
               // Only the material number is checked here; the batch is checked later in
               // AddProduct. For example, a listed material scanned with a different batch still
               // opens quantity entry, and the error appears only when the quantity is merged.
               foreach (InventoryItem item in inventory.Items) {
				   if (item.MatNr.Equals(session.ScannedUntracked.ProductNumber)) {
                       Navigate("glEnterQuantityView");
                       return;
                   }
               }

               // The fallback to an empty string keeps string.Format from receiving a null format.
               // The batch placeholder is filled with an empty string.
               BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_MASSPRODUCT_NOT_NECCESSARY_INVENTORY") ?? string.Empty, session.ScannedUntracked.ProductNumber, string.Empty));
               session.ScannedUntracked = null;
            }
        }

        private void InitPickables() {
			// Only items flagged Show or ShowErrors are listed and counted, and correct and
			// incorrect picks are added together. For example, shown items with 3+0 and 1+2 picked
			// containers give a label of "6".
			int totalPickedContainers = 0;
			List<IProductItem> items = new List<IProductItem>();
			view.SetInputFocus();
			Inventory inventory = session.ScannedDeliverable as Inventory;

			foreach (InventoryItem item in inventory.Items) {
				if (item.Show || item.ShowErrors) {
					items.Add(item);
					totalPickedContainers += item.PickedContainerCount;
					totalPickedContainers += item.PickedIncorrectContainerCount;
				}
			}

            view.SetItems(items);
            view.ScannedQuantityValueLabelText = totalPickedContainers.ToString();
            SetScanner(true);
        }

        protected void AssignClicked() {

            // When SetInventory returns false nothing happens, and the user stays on this view
            // with the inventory still in the session.
            if (session.SetInventory(session.ScannedDeliverable as Inventory)) {
                BabelContext.Dialog.Show(manager.GetString("DATA_SEND_SUCCESSFULLY"));
                session.ScannedDeliverable = null;
                Navigate("inventoryEnterSapDocNumberView");
            }
        }
    }
}
