/*
 * Lets the user enter or scan an inventory document number together with fiscal year, storage
 * location, stock type and container state, then loads that inventory and moves on to container
 * scanning. Perform fills labels and comboboxes and seeds defaults from session.TempInventory,
 * which it creates on first use. OkClicked writes the chosen values back there, so they become the
 * defaults next time. Scans, the Enter key and the OK button all end in OkClicked, which runs the
 * LoadInventory workflow. Navigate stores the typed number in the session, and Perform puts it
 * back into the view on return.
 */
using System;
using System.Text;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.View.Inventory;

namespace Vallalor.Babel.Action
{
    public class InventoryEnterSapDocNumberAction : AbstractAction
    {
        #region private members

        private IInventoryEnterSapDocNumberView view;
        /// <summary>
        /// The language and a copy of the plant that the comboboxes were last filled for; both are
        /// null until the first fill.
        /// </summary>
        private System.Globalization.CultureInfo cultureInfo;
        private Plant plant;

        #endregion

        public override void Navigate(string nextView)
        {
            // Keeps the typed number so that the next Perform puts it back into the view.
            session.ActualInventoryNumber = view.InventoryNumber;
            SetScanner(false);
            BabelContext.Navigator.Call(nextView);
        }
        /// <summary>
        /// Performs the specific action for 'inventoryEnterSapDocNumberView'
        /// </summary>
        /// <param name="view"> the parameter of type IBabelView </param>
        public override void Perform(IBabelView view)
        {
            this.view = view as IInventoryEnterSapDocNumberView;

            // init view
            BabelContext.Navigator.ActionText = manager.GetString("MODHEAD_ENTER_INVENTORYDOC");
            // Escape goes to CancelClicked and Enter to EnterClicked, which treats the typed text
            // like a scanned barcode.
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(EnterClicked);

            this.view.InventoryLabelText = manager.GetString("INVENTORYDOC");
            this.view.FiscalYearLabelText = manager.GetString("FISCALYEAR");
            this.view.ContainerStateLabelText = manager.GetString("CONTAINER_STATE");
            this.view.StorageLocationLabelText = manager.GetString("STORAGELOC");
            this.view.StockTypeLabelText = manager.GetString("STOCK_TYPE");
            this.view.OkButtonText = manager.GetString("OK");

            // set temp settings
            if (session.TempInventory == null)
            {
                session.TempInventory = new TempInventoryInfo();
                // First-use defaults: the current year, the default storage location, and the
                // codes "02" and "1", which are the values of the FULL and warehouse stock type
                // items added below.
                session.TempInventory.FiscalYear = DateTime.Today.Year.ToString();
                session.TempInventory.StoreLocNumber = StorageLocation.DefaultStorageLocation;
                session.TempInventory.ContainerState = "02";
                session.TempInventory.StockType = "1";
            }
            this.view.FiscalYear = session.TempInventory.FiscalYear;

            // set handlers
            if (this.view.OkButtonClicked == null)
            {
                // Handlers are attached only while none is present, so repeated visits do not run
                // OkClicked twice per click.
                this.view.OkButtonClicked += new ButtonClicked(OkClicked);
                this.view.CancelButtonClicked += new ButtonClicked(CancelClicked);
            }

            // init view
            this.view.InventoryNumber = session.ActualInventoryNumber;
            // The comboboxes are rebuilt when they are empty, when the app language has changed or
            // when the session plant differs from the one they were built for; otherwise the
            // current items and selections stay.
            if (this.view.ContainerStatesCount == 0
                || (cultureInfo != null && !cultureInfo.Equals(BabelContext.CultureInfo))
                || (plant != null && !plant.Equals(session.Plant)))
            {
                cultureInfo = BabelContext.CultureInfo;
                // The clone is what the next Perform compares with the session plant.
                plant = (Plant)session.Plant.Clone();
                this.view.ResetComboboxes();
                this.view.AddContainerState(new ComboBoxItem("02", manager.GetString("FULL")));
                this.view.AddContainerState(new ComboBoxItem("01", manager.GetString("EMPTY")));
                this.view.AddStockType(new ComboBoxItem("1", manager.GetString("STOCKTYPE_WAREHOUSE")));
                this.view.AddStockType(new ComboBoxItem("2", manager.GetString("STOCKTYPE_QUALITY_INSPECTION")));
                this.view.AddStockType(new ComboBoxItem("3", manager.GetString("STOCKTYPE_BLOCKED")));
                this.view.AddStockType(new ComboBoxItem("4", manager.GetString("STOCKTYPE_CLAIMED")));
                foreach (StorageLocation storageLocation in session.Plant.StorageLocations)
                {
                    this.view.AddStorageLocation(new ComboBoxItem(storageLocation.Number, storageLocation.Description));
                }
                // After a rebuild the selections are restored from the values last confirmed with
                // OK.
                this.view.SetDefaultStorageLocation(session.TempInventory.StoreLocNumber);
                this.view.SetDefaultContainerState(session.TempInventory.ContainerState);
                this.view.SetDefaultStockType(session.TempInventory.StockType);
            }
            // Turns the scanner on and registers BarcodeScanned as the scan callback.
            SetScanner(true);

            this.view.SetInputFocus();
            this.view.Show();
        }

        protected override void TasksOnInitialization()
        {
            // Initialization unlocks every container the session holds locked.
            session.UnlockAll();
        }

        protected void BarcodeScanned(string barcode)
        {
            // Scanned and typed numbers are upper-cased before loading.
            view.InventoryNumber = barcode.ToUpper();
            OkClicked();
        }

        protected void EnterClicked()
        {
            // Enter is handled exactly like a scan of the text already in the field.
            BarcodeScanned(view.InventoryNumber);
        }

        protected void OkClicked()
        {
            // set data
            string inventoryNumber = view.InventoryNumber.ToUpper();
            // Each chained assignment both reads the view's choice and stores it in TempInventory
            // as the default for the next visit.
            string storLoc = session.TempInventory.StoreLocNumber = view.StorageLocation;
            string stockType = session.TempInventory.StockType = view.StockType;
            string contState = session.TempInventory.ContainerState = view.ContainerState;
            string year = session.TempInventory.FiscalYear = view.FiscalYear;

            // If an inventory is already loaded, OK keeps it and goes straight to container
            // scanning; Cancel falls through and loads the newly entered number instead.
            if (session.ScannedDeliverable != null && session.ScannedDeliverable is Inventory)
            {
                BabelDialogResult result = BabelContext.Dialog.Show(
                    string.Format(manager.GetString("ERROR_INVENTORY_ALREADY_LOADED"), session.ScannedDeliverable.Number),
                    manager.GetString(""),
                    BabelMessageBoxButtons.OKCancel
                    );
                if (result.Equals(BabelDialogResult.OK))
                {
                    Navigate("inventoryScanContainerView");
                    return;
                }
            }

            try
            {
                // check inventory number
                if (inventoryNumber.Equals(string.Empty))
                {
                    BabelContext.Dialog.Show(manager.GetString("ERROR_EMPTY_INVENTORY_NUMBER"));
                    return;
                }

                // load inventory
                LoadInventoryOperation operation = new LoadInventoryOperation();
                LoadInventory command = new LoadInventory(operation,
                                                          inventoryNumber,
                                                          storLoc,
                                                          stockType,
                                                          contState,
                                                          year);
                IWorkflowController wfc = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                try
                {
                    // ActionAbortedException keeps the user on this page; any other exception is
                    // logged by the outer catch and also leaves the page open.
                    wfc.Process();
                }
                catch (ActionAbortedException)
                {
                    // Stay on current page
                    return;
                }

                // successfully loaded the inventory - go on
                Navigate("inventoryScanContainerView");
            }
            catch (System.Exception ex)
            {
                log.Error("Inventory - Enter SAP doc number", ex);
            }
        }

        /// <summary>
        /// Every call re-registers BarcodeScanned as the scan callback, whether the scanner is
        /// being turned on or off.
        /// </summary>
        private void SetScanner(bool enabled)
        {
            BabelContext.Scanner.Enable(enabled);
            BabelContext.Scanner.SetOnScan(new OnScan(BarcodeScanned));
        }
    }
}
