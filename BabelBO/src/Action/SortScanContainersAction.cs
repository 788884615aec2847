/*
 * Drives the sorting scan screen: a barcode, typed or scanned, goes through OkClicked, which runs
 * a container-scanned workflow and then either picks the found container into the movement being
 * sorted or sends an untracked product to quantity entry. State is shared through the session:
 * ScannedDeliverable is the movement, and the workflows leave their result in ScannedContainer or
 * ScannedUntracked. After a scan, InitPickables rebuilds the item list and the palletize button
 * state and re-enables the scanner, which Navigate turns off before leaving. The complete button
 * runs the CompleteSorting workflow and steps back, and the palletize button opens the palletising
 * view.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Exceptions;

using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Action
{
	public class SortScanContainersAction : AContainerAction
	{
		/// <summary>
		/// Navigates to the passed view.
		/// </summary>
		public override void Navigate(String nextView)
		{
			// The scanner is switched off before leaving; InitPickables switches it on again when
			// this screen is refreshed.
			SetScanner(false);
			BabelContext.Navigator.Call(nextView);
		}
	
	
		/// <summary>
		/// Holds the view.
		/// </summary>
		private ISortScanContainersView view;

        /// <summary>
        /// Holds list of cylinders to be palletised
        /// </summary>
        private List<Cylinder> cylinder4Palletising = new List<Cylinder>();
	
		/// <summary>
		/// Sets the view and prepares it.
		/// </summary>
		public override void Perform(IBabelView view)
		{
			this.view = view as ISortScanContainersView;
			session.SelectedContainerType = ContainerType.None;

			BabelContext.Navigator.ActionText = session.SortingTitle;
			
			this.view.BarcodeLabelText   = manager.GetString("BARCODE");
			this.view.MovementButtonText = manager.GetString("COMPLETE");
			this.view.PalletizeButtonText = manager.GetString("PALLETIZING");
			this.view.OkButtonText = manager.GetString("OK");

			// Handlers and list columns are set up only once per view instance, detected by the OK
			// handler still being null; column titles are reapplied on every call.
			if (this.view.OkButtonClicked == null)
			{
				this.view.OkButtonClicked += OkClicked;
				this.view.MovementButtonClicked += MovementClicked;
				this.view.PalletizeButtonClicked += PalletiseClicked;
				InitColumns();
			}
			
			// Enter runs the same scan path as the OK button; Escape asks for confirmation through
			// the overridden CancelClicked.
			BabelContext.Navigator.EnterHandler     = OkClicked;
			BabelContext.Navigator.EscapeHandler    = CancelClicked;

			SetColumnTitles();
			this.view.Show();
		}
		
        /// <summary>
        /// Is overridden to perform actions that are necessary when the view will be shown.
        /// </summary>
        protected override void TasksOnInitialization()
        {
            // A pending untracked product in the session is added to the movement, with its batch
            // number, before the list is rebuilt.
            if (session.ScannedUntracked != null)
                AddProduct();

            InitPickables();
        }

        /// <summary>
        /// Adds a scanned product to an InnerMovement.
        /// </summary>
        private void AddProduct()
        {
            AGoodsMovement movement = session.ScannedDeliverable as AGoodsMovement;
            movement.AddUntracked(session.ScannedUntracked , session.ScannedUntracked.BatchNumber);
            // Cleared so the same product is not added a second time on the next initialization.
            session.ScannedUntracked = null;
        }

		protected override void BarcodeScanned(String barcode)
		{
			// A hardware scan fills the barcode field and follows the same path as a manual OK.
			view.Barcode = barcode;
			OkClicked();
		}

        /// <summary>
        /// Performs the container scanned workflow and displays a dialog if a cylinder has been scanned.
        /// </summary>
        protected void OkClicked()
        {
            // Kept because the view field is cleared before the workflow runs, while the
            // NoContainerFoundException handling still needs the barcode.
            String scannedBarcode = view.Barcode;
            try
            {
                // For a store location change whose source or target equals the user parameter
                // SORTING_STLOC_HAWA, the barcode is first tried as hardware; if that leaves an
                // untracked product in the session the screen jumps to quantity entry, otherwise
                // the normal container scan follows.
                if ((session.ScannedDeliverable is ChangeStoreLocMovement) &&
                    (((session.ScannedDeliverable as ChangeStoreLocMovement).From.Equals(session.User.GetParameterValue("SORTING_STLOC_HAWA"))) ||
                    ((session.ScannedDeliverable as ChangeStoreLocMovement).To.Equals(session.User.GetParameterValue("SORTING_STLOC_HAWA")))))
                {
                    if (HandleHardwareSorting())
                    {
                        view.Barcode = string.Empty;
                        Navigate("glEnterQuantityView");
                        return;
                    }
                }
                ContainerScannedOperation operation = new ContainerScannedOperation();
                ContainerScanned command = new ContainerScanned(operation, view.Barcode, ContainerType.None, string.Empty, false);
                // The field is cleared before the workflow runs; the catch blocks below use the
                // barcode kept in scannedBarcode.
                view.Barcode = string.Empty;

                IWorkflowController flow = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                flow.Process(false);
            }
            catch (EmptyBarcodeException)
            {
                // For these expected failures the list is rebuilt, which also restores input focus
                // and the scanner.
                InitPickables();
                return;
            }
            catch (NoContainerFoundException)
            {
                // HandleNoContainerFound gets the kept barcode; the list is refreshed only when it
                // returns false.
                if (!HandleNoContainerFound(scannedBarcode))
                    InitPickables();
                return;
            }
            catch (LegacyMappingException)
            {
                InitPickables();
                return;
            }
            catch (WasConnectionErrorException)
            {
                InitPickables();
                return;
            }
            catch 
            {
                // Any other exception ends the scan without refreshing the list.
                return;
            }

            // The workflow leaves either a container or an untracked product in the session; the
            // branches below handle each, and nothing further happens when both are null.
            IContainer container = session.ScannedContainer;
			AGoodsMovement movement = session.ScannedDeliverable as AGoodsMovement;

            if (container != null)
            {
                IValidator validator = ValidatorFactory.Instance.GetValidator(container);
                // Errors for the sorting transaction go to ErrorsHandled; if it returns false the
                // scan stops after a refresh, and GotoMdmException ends it without one.
                validator.Validate(Transactions.Sorting);

                if (validator.HasErrors)
                {
                    try
                    {
                        if (!ErrorsHandled(movement, validator.Errors, Transactions.Sorting, container))
                        {
                            InitPickables();
                            return;
                        }
                    }
                    catch (GotoMdmException)
                    {
                        return;
                    }
                }

                try
                {
                    // A successful pick is followed by a refresh so the list reflects it.
                    PickContainerOperation operation = new PickContainerOperation();
                    PickContainer command = new PickContainer(operation, session.ScannedDeliverable, container, "02", this, false);

                    IWorkflowController flow = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                    flow.Process(false);

                    InitPickables();
                }
                catch (PalletisedContainerScannedException e)
                {
                    // If the user chooses to palletise, a navigation mark is set and a
                    // Palletisation starts for the scanned pallet, or for the pallet of the
                    // scanned cylinder when the container is not a pallet; any other choice ends
                    // the scan without refresh.
                    PalletDialogResult result = e.Result;
                    if (result == PalletDialogResult.GoPalletise)
                    {
                        BabelContext.Navigator.SetMark();
                        session.Palletisation = new Palletisation(container is Pallet ? container as Pallet : (container as Cylinder).Pallet);
                        Navigate("palletScanCylindersView");
                    }
                    else
                        return;
                }
                catch (GotoMdmException)
                { }
            }
            // Untracked Produkte scanned 
            else if (session.ScannedUntracked != null)
            {
                //Check untracked product
                GMAllowsUntrackedError untrackedError = movement.AllowsUntracked(session.ScannedUntracked);

                // no error
                if (untrackedError.IsNone)
                {
                    // The allowed product stays in session.ScannedUntracked, which
                    // TasksOnInitialization adds to the movement.
                    Navigate("glEnterQuantityView");
                    return;
                }
                // Materialstamm nicht vorhanden
                else
                    BabelContext.Dialog.Show(untrackedError.ErrorText);
            }
        }

		private void InitPickables()
		{
			// Rebuilds the list from every item of the scanned deliverable, each cast with as
			// GMItem.
			List<IProductItem> pickables = new List<IProductItem>();

            view.SetInputFocus();

            foreach (IItem item in session.ScannedDeliverable.Items)
                pickables.Add(item as GMItem);

            view.SetItems(pickables);
            // Palletising is offered only for non-scrap movements that need no sales order item
            // input and still have cylinders to palletise.
            view.PalletizeButtonEnabled = !(session.ScannedDeliverable is ScrapMovement)
                                        && !IsSalesOrderItemInputRequired
                                        && (session.ScannedDeliverable as IGoodsMovement).HasCylinders2Palletise;

            // Re-enables the scanner that Navigate switched off.
            SetScanner(true);
		}

        /// <summary>
        /// Initializes the columns displayed by the item list 
        /// </summary>
        protected void InitColumns()
        {
            // Column layout comes from the user's sorting list configuration; an ItemInfo of "X"
            // is passed as true.
            ProductListConfig currentConfig = session.User.GetProductListConfig(ProductListTransaction.Sorting);
            view.InitProductListColumns(currentConfig.Columns, currentConfig.ItemInfo.Equals("X"), 
                BabelContext.HardwareType.LargeScreen, true, currentConfig.SortingTypeInt, currentConfig.ExtraloadTypeInt,
                currentConfig.BoldTextBool, false);

            // With MATNR_FROM_PRODUCTLIST active, clicking a list column copies the material
            // number into the barcode field; otherwise both handlers are cleared.
            if (session.User.ParameterActive("MATNR_FROM_PRODUCTLIST"))
                view.SetHandler(new ProductListColumnClick(ColumnClick), null);
            else
                view.SetHandler(null, null);
        }

        /// <summary>
        /// transfers the material number of the clicked product into the 'Barcode' field
        /// </summary>
        /// <param name="selectedMaterialNumber">material number of the clicked product</param>
        public void ColumnClick(string selectedMaterialNumber)
        {
            // Only fills the field; the scan runs when the user presses OK or Enter.
            view.Barcode = selectedMaterialNumber;
            view.SetInputFocus();
        }

        /// <summary>
        /// Sets the screen header titles dependent on previous screen
        /// </summary>
        protected virtual void SetColumnTitles()
        {
            // Called on every Perform; being virtual, a derived action may replace these titles.
            view.SetListHeader(ProductListColumnType.Description, manager.GetString("PRODUCT"));
            view.SetListHeader(ProductListColumnType.MaterialNumber, manager.GetString("MATERIAL"));
            view.SetListHeader(ProductListColumnType.ActualQuantity, manager.GetString("QUANTITY"));
            view.SetListHeader(ProductListColumnType.OrderedQuantity, manager.GetString("DELIVERYDETAILS_LABEL_ORDERED"));
            view.SetListHeader(ProductListColumnType.SalesUnit, manager.GetString("UNIT"));
            view.SetListHeader(ProductListColumnType.Status, manager.GetString("STATUS"));
            view.SetListHeader(ProductListColumnType.StorageLocation, manager.GetString("STORAGE_LOCATION"));
            view.SetListHeader(ProductListColumnType.Volume, manager.GetString("DELIVERYDETAILS_LABEL_SIZE"));
            view.SetListHeader(ProductListColumnType.VolumeUnit, manager.GetString("LABEL_UNIT"));
            view.SetListHeader(ProductListColumnType.SalesOrder, manager.GetString("OBJECT_SD_ORDER"));
            view.SetListHeader(ProductListColumnType.SalesOrderItem, manager.GetString("OBJECT_SD_ORDER_ITEM"));
        }

        /// <summary>
        /// Performs the move container workflow.
        /// </summary>
        protected void MovementClicked()
        {
            // Movements that need sales order item input go to that entry view instead of
            // completing here.
            if (IsSalesOrderItemInputRequired)
            {
                Navigate("sortEnterSalesOrderItemNoView");
                return;
            }

            String Retest_QA_STLOC = session.User.GetParameterValue("RETEST_QA_STLOC");
            // A move from the RETEST_QA_STLOC location to "0001" asks for confirmation with a
            // company-code-specific text; an empty text skips the question, and any answer but Yes
            // cancels completion.
            if ((session.ScannedDeliverable is ChangeStoreLocMovement) && 
                (session.ScannedDeliverable as ChangeStoreLocMovement).From.Equals(Retest_QA_STLOC) &&
                (session.ScannedDeliverable as ChangeStoreLocMovement).To.Equals("0001"))
            {

                String message = CompanyCodeSpecificTextUtil.Instance.GetText(TextId.RetestQa, true);
                if (!message.Equals(string.Empty))
                {
                    BabelDialogResult rc = BabelContext.Dialog.Show(message, string.Empty, BabelMessageBoxButtons.YesNo);
                    if (!rc.Equals(BabelDialogResult.Yes))
                        return;
                }
            }

            // A locked container keeps the user on this screen; any other exception is swallowed
            // and, as on success, ends with a step back in history.
            try
            {
                CompleteSortingOperation operation = new CompleteSortingOperation();
                    CompleteSorting command = new CompleteSorting(operation, session.ScannedDeliverable as IGoodsMovement, null, null);
                    IWorkflowController flow = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);

                    flow.Process(false);
                }
                catch (ContainerLockedException)
                {
                    return;
                }
                catch 
                {
                }
            BabelContext.Navigator.HistoryStepBack();
        }

        /// <summary>
        /// Returns the buttons used for a dialog based on the given container.
        /// </summary>
        protected byte PalletDialogButtons2Display(IContainer container)
        {
            // Non-pallet containers get all buttons; pallets get one of two fixed button sets,
            // depending on whether they hold cylinders.
            if (!(container is Pallet))
                return PalletDialogButtons.All;

            if ((container as Pallet).Cylinder.Count > 0)
                return 11;
            else
                return 9;
        }

        /// <summary>
        /// Handles the result of a hardware sorting.
        /// </summary>
        private bool HandleHardwareSorting()
        {
            // Runs GetHardware on the current barcode and returns true only when it left an
            // untracked product in the session.
            GetHardwareOperation operation = new GetHardwareOperation();
            GetHardware command = new GetHardware(operation, view.Barcode);
            IWorkflowController flow = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
            flow.Process();
            return (session.ScannedUntracked != null);
        }

        /// <summary>
        /// Cancles the transaction.
        /// </summary>
        public override void CancelClicked()
        {
            // Only Yes cancels through the base class; No or any other result keeps the screen
            // open.
            BabelDialogResult result = BabelContext.Dialog.Show(manager.GetString("DIALOG_CANCEL_TRANSACTION"), string.Empty, BabelMessageBoxButtons.YesNo);
            switch (result)
            {
                case BabelDialogResult.Yes:
                    base.CancelClicked();
                    break;
                default:
                    break;
            }
        }

        protected void PalletiseClicked()
        {
            // Navigate switches the scanner off before the palletising view opens.
            Navigate("sortPalletisingView");
        }

        protected bool IsSalesOrderItemInputRequired
        {
            get
            {
                // True only for an OutOfBlockedStockMovement with stock type "4", status "02" and
                // at least one configurable item; MovementClicked and the palletize button state
                // both depend on it.
                return ((session.ScannedDeliverable is OutOfBlockedStockMovement) &&
                    ((session.ScannedDeliverable as OutOfBlockedStockMovement).StockType.Equals("4")) &&
                    ((session.ScannedDeliverable as OutOfBlockedStockMovement).Status.Equals("02")) &&
                    ((session.ScannedDeliverable as OutOfBlockedStockMovement).GetConfigurableItems().Count > 0));
            }
        }
    }
}
