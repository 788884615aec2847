using System;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// The action class for the terminal application menu.
    /// </summary>
    public class GlSelectApplicationAction : AbstractAction
    {
        /// <summary>
        /// The terminal application menu.
        /// </summary>
        private IGlSelectApplicationView view;

        /// <summary>
        /// Navigates to the next view.
        /// </summary>
        /// <param name="nextView">The next view to navigate to.</param>
        public override void Navigate(string nextView)
        {
            // The current focus is stored before leaving so the menu can restore it when the user
            // returns.
            view.StoreInputFocus();

            //
            // Because the view is created in the method Perform, the next view
            // is not available in the view factory.
            // Instead the CallHandler for that view in the navigator has to be called.
            // After every action a new CallHandler is created in the Navigator
            //
            BabelContext.Navigator.Call(nextView);
        }

        /// <summary>
        /// Starts all tasks and performs them.
        /// </summary>
        /// <param name="view">The associated view.</param>
        public override void Perform(IBabelView view)
        {
            this.view = view as IGlSelectApplicationView;

            // Scanner is always disabled in Start Panel
            BabelContext.Scanner.Enable(false);

            //
            // If we are in offline case, go automatically to where we came from
            if (session.BabelIsOnline == false)
            {
                // no transactions must be offered in the offline case
                requiresTasksOnInitialization = false;

                // call the offline handler
                this.GoOffline();
                
                // return
                return;
            }

            // tasks have to be performed on start panel initialisation
            requiresTasksOnInitialization = true;

            //
            // Set BabelContext.Navigator.ActionText.
            BabelContext.Navigator.ActionText = manager.GetString("HEAD_APPLICATIONS");
            // FormTitle is set here and overwritten by each button handler, so the title names the
            // chosen work area once it opens.
            BabelContext.Navigator.FormTitle = manager.GetString("HEAD_APPLICATIONS");

            // Escape on the start menu closes the session, since there is no earlier view to
            // return to.
            BabelContext.Navigator.EscapeHandler = this.CancelClicked;

            // Show the view
            this.view.Show();

            //
            // Add button handlers
            if (this.view.ExitButtonClicked == null)
            {
                // Handlers are added only while ExitButtonClicked has no subscribers, so a reused
                // view does not get duplicate handlers that would start a work area twice per
                // press.
                this.view.ExitButtonClicked += ExitClicked;
                this.view.MasterDataButtonClicked += this.MasterDataClicked;
                this.view.PalletizeButtonClicked += this.PalletiseClicked;
                this.view.FillBottlesButtonClicked += this.FillBottlesClicked;
                this.view.CheckFillingButtonClicked += this.CheckFillingClicked;
                this.view.PickBottlesButtonClicked += this.PickBottlesClicked;
                this.view.TestingButtonClicked += this.TestingClicked;
                this.view.AnalyseButtonClicked += this.AnalyseClicked;
                this.view.OnlineDeliveryButtonClicked += this.OnlineDeliveryClicked;
                this.view.LoadVehicleButtonClicked += this.LoadVehicleClicked;
                this.view.UnloadCheckButtonClicked += this.UnloadCheckClicked;
                this.view.TollManufactoringButtonClicked += this.TollManufacturingClicked;
                this.view.SortingReturnClaimsButtonClicked += this.SortingReturnClaimsClicked;
                this.view.SortingMoveFromBlockedButtonClicked += this.SortingMoveFromBlockedClicked;
                this.view.SortingMoveToStorageLocButtonClicked += this.SortingMoveToStorageLocClicked;
                this.view.SortingChangeEmptyProductButtonClicked += this.SortingChangeEmptyProductClicked;
                this.view.SortingAreaButtonClicked += this.SortingAreaClicked;
                this.view.InventoryButtonClicked += this.InventoryClicked;
                this.view.ContainerServicesButtonClicked += this.ContainerServicesClicked;
                this.view.RededicateProductButtonClicked += this.RededicateProductClicked;
                this.view.CalibrationButtonClicked += this.CalibrationClicked;
                this.view.ContainerListButtonClicked += this.ContainerListClicked;
                this.view.FillMassProductButtonClicked += this.FillMassProductButtonClicked;
                this.view.ScrapGasButtonClicked += this.ScrapGasClicked;
                this.view.ReprintBatchLabelButtonClicked += this.ReprintBatchLabelClicked;
                this.view.ReduceContentButtonClicked += this.ReduceContentClicked;
                this.view.ContainerReturnPlantButtonClicked += this.ContainerReturnPlantClicked;
                this.view.ToBlockedStockButtonClicked += this.ToBlockedStockClicked;
                this.view.ToClaimedStockButtonClicked += this.ToClaimedStockClicked;
                this.view.ScrapContainerButtonClicked += this.ScrapContainerClicked;
                this.view.PackagingReleaseButtonClicked += this.PackagingReleaseClicked;
                this.view.LimsButtonClicked += this.LimsClicked;
            }

            //
            // Setting text for labels, buttons etc
            this.view.MasterDataButtonText = manager.GetString("MASTERDATA_MAINTENANCE");
            this.view.FillBottlesButtonText = manager.GetString("FILLING");
            this.view.CheckFillingButtonText = manager.GetString("CHECK_FILLING");
            this.view.PalletiseButtonText = manager.GetString("PALLETIZING");
            this.view.TestingButtonText = manager.GetString("TESTING");
            this.view.AnalyseButtonText = manager.GetString("ANALYSIS");
            this.view.OnlineDeliveryButtonText = manager.GetString("ONLINEDELIVERY");
            this.view.PickBottlesButtonText = manager.GetString("PICKING");
            this.view.LoadVehicleButtonText = manager.GetString("MODHEAD_LOAD_VEHICLE");
            this.view.UnloadCheckButtonText = manager.GetString("UNLOADING");
            this.view.TollManufacturingButtonText = manager.GetString("TOLL_MANUFACTURING");
            this.view.SortingReturnClaimsButtonText = manager.GetString("SORT_RETURN_CLAIMS_FROM");
            this.view.SortingMoveFromBlockedButtonText = manager.GetString("OUT_OF_BLOCKED_STOCK");
            this.view.SortingMoveToStorageLocButtonText = manager.GetString("MOVE_TO_STORAGE_LOCATION");
            this.view.SortingChangeEmptyProductButtonText = manager.GetString("SORT_CHANGE_EMPTY_PRODUCT_MENU");
            this.view.SortingAreaButtonText = manager.GetString("SORTING_AREA");
            this.view.InventoryButtonText = manager.GetString("STOCKTAKING");
            this.view.ContainerServicesButtonText = manager.GetString("CONTAINER_SERVICES");
            this.view.ChangeProductButtonText = manager.GetString("PRODUCT_REDEDIC");
            this.view.CalibrationButtonText = manager.GetString("CALIBRATION");
            this.view.ContainerListButtonText = manager.GetString("CONTAINER_LIST");
            this.view.FillMassProductButtonText = manager.GetString("MASS_PRODUCT_FILLING");
            this.view.ScrapGasButtonText = manager.GetString("SCRAP_GAS");
            this.view.ReprintBatchLabelButtonText = manager.GetString("BATCH_LABEL");
            this.view.ReduceContentButtonText = manager.GetString("REDUCE_CONTENT");
            this.view.ContainerReturnPlantText = manager.GetString("CONTAINER_RETURN_PLANT");
            this.view.ToBlockedStockButtonText = manager.GetString("TO_BLOCKED_STOCK");
            this.view.ToClaimedStockButtonText = manager.GetString("TO_CLAIMED_STOCK");
            this.view.ScrapContainerButtonText = manager.GetString("SCRAP_CONTAINER");
            this.view.PackagingReleaseButtonText = manager.GetString("ANALYSIS_RELEASE_PACKAGING");
            this.view.LimsButtonText = manager.GetString("LIMS");
            this.view.ExitButtonText = manager.GetString("EXIT_BABEL");

            // Which work areas are offered depends on the credentials of the signed-in user.
            this.view.SetUserTransactions(session.User.Credentials);
            this.view.SetInputFocus();

            // Set default transaction
            session.Transaction.Transaction = Transactions.None;
            // The transaction and any deliverable from a previous work area are cleared so none of
            // them carries over into the next area chosen.
            session.ScannedDeliverable = null;
        }

        /// <summary>
        /// Unlocks all deliveries.
        /// </summary>
        protected override void TasksOnInitialization()
        {
            // Returning to the start menu online releases all delivery locks the session still
            // holds. When offline, requiresTasksOnInitialization is false, so this does not run.
            session.UnlockAll();
        }

        /// <summary>
        /// Performs the tasks when the cancel button is clicked.
        /// </summary>
        public override void CancelClicked()
        {
            //
            // Shutdown the BABEL application with no back operation possible.
            session.Close();
            // The session is closed first, then the base class handles the cancel itself.
            base.CancelClicked();
        }

        /// <summary>
        /// Exits the application.
        /// </summary>
        public static void ExitClicked()
        {
            // The session is closed only when online; offline the navigator is shut down without
            // it.
            if (BabelSession.Instance.BabelIsOnline)
            {
                BabelSession.Instance.Close();
            }

            BabelContext.Navigator.Shutdown();
        }

        /// <summary>
        /// Handles the master data button.
        /// </summary>
        protected void MasterDataClicked()
        {
            // The master data screen is brought to the front before its first view is called.
            BabelContext.FormToFrontDialog.Show();

            // Every handler sets Transaction before navigating, because the next view reads it to
            // decide how it behaves.
            session.Transaction.Transaction = Transactions.MasterdataMaintenance;
            BabelContext.Navigator.FormTitle = manager.GetString("MASTERDATA_MAINTENANCE");

            this.Navigate("mdmSelectContainerTypeView");
        }

        /// <summary>
        /// Handles the palletise button.
        /// </summary>
        protected void PalletiseClicked()
        {
            session.Transaction.Transaction = Transactions.Palletisation;
            BabelContext.Navigator.FormTitle = manager.GetString("PALLETIZING");

            this.Navigate("palletScanPalletView");
        }

        /// <summary>
        /// Handles the fill bottles button.
        /// </summary>
        protected void FillBottlesClicked()
        {
            session.Transaction.Transaction = Transactions.Filling;
            BabelContext.Navigator.FormTitle = manager.GetString("FILLING");

            this.Navigate("fillInputStationProductView");
        }

        /// <summary>
        /// Handles the check filling button.
        /// </summary>
        protected void CheckFillingClicked()
        {
            session.Transaction.Transaction = Transactions.CheckFilling;
            BabelContext.Navigator.FormTitle = manager.GetString("CONTAINER_FILLING_COUNTER");

            this.Navigate("fillCheckFillingsNumberView");
        }

        /// <summary>
        /// Handles the pick bottles button.
        /// </summary>
        protected void PickBottlesClicked()
        {
            session.Transaction.Transaction = Transactions.Picking;
            BabelContext.Navigator.FormTitle = manager.GetString("PICKING");

            this.Navigate("pickEnterSapDocNumberView");
        }

        /// <summary>
        /// Handles the testing button.
        /// </summary>
        protected void TestingClicked()
        {
            session.Transaction.Transaction = Transactions.Testing;
            BabelContext.Navigator.FormTitle = manager.GetString("TESTING");

            // Set containertype for scanning filter
            session.SelectedContainerType = BO.ContainerType.Cylinder;

            this.Navigate("testSelectActionView");

        }
        
        /// <summary>
        /// Handles the analyse button.
        /// </summary>
        protected void AnalyseClicked()
        {
            session.Transaction.Transaction = Transactions.Analysis;
            BabelContext.Navigator.FormTitle = manager.GetString("ANALYSIS");

            // Analysis, calibration, batch label reprint, reduce content and packaging release all
            // open the same scan view and are told apart only by the transaction set beforehand.
            this.Navigate("mdmScanContainerView");
        }

        /// <summary>
        /// Handles the online delivery button.
        /// </summary>
        protected void OnlineDeliveryClicked()
        {
            session.Transaction.Transaction = Transactions.OnlineDelivery;
            BabelContext.Navigator.FormTitle = manager.GetString("ONLINEDELIVERY");

            this.Navigate("deliveryEnterDeliveryNumberView");
        }

        /// <summary>
        /// Handles the offline case.
        /// </summary>
        protected void GoOffline()
        {
            session.Transaction.Transaction = Transactions.OfflineDelivery;
            BabelContext.Navigator.FormTitle = manager.GetString("OFFLINEDELIVERY");

            // Offline delivery uses the same first view as online delivery; the OfflineDelivery
            // transaction is what tells the two apart.
            this.Navigate("deliveryEnterDeliveryNumberView");
        }

        /// <summary>
        /// Containers can be loaded onto a Vehicle here.
        /// </summary>
        protected void LoadVehicleClicked()
        {
            session.Transaction.Transaction = Transactions.LoadVehicle;
            BabelContext.Navigator.FormTitle = manager.GetString("MODHEAD_LOAD_VEHICLE");

            this.Navigate("loadEnterSapDocNumberView");
        }

        /// <summary>
        /// Containers can be checked while unloading.
        /// </summary>
        protected void UnloadCheckClicked()
        {
            session.Transaction.Transaction = Transactions.Unloading;
            BabelContext.Navigator.FormTitle = manager.GetString("UNLOADING");

            // Loading and unloading share the first view and differ only by their transaction.
            this.Navigate("loadEnterSapDocNumberView");
        }

        /// <summary>
        /// Handles the toll manufacturing button.
        /// </summary>
        protected void TollManufacturingClicked()
        {
            session.Transaction.Transaction = Transactions.TollManufacturing;
            BabelContext.Navigator.FormTitle = manager.GetString("TOLL_MANUFACTURING");

            this.Navigate("tollEnterPoNumberView");
        }

        /// <summary>
        /// Handles the sorting button.
        /// </summary>
        protected void SortingClicked()
        {
            session.Transaction.Transaction = Transactions.Sorting;
            BabelContext.Navigator.FormTitle = manager.GetString("SORTING");

            this.Navigate("sortSelectDirectionView");
        }

        /// <summary>
        /// Handles the sorting return claims button.
        /// </summary>
        protected void SortingReturnClaimsClicked()
        {
            // The sorting sub-entries set Transaction to Sorting but keep the current FormTitle,
            // unlike the other menu entries.
            session.Transaction.Transaction = Transactions.Sorting;

            this.Navigate("sortReturnClaimFromPlantView");
        }

        /// <summary>
        /// Handles the sorting move from blocked stock button.
        /// </summary>
        protected void SortingMoveFromBlockedClicked()
        {
            session.Transaction.Transaction = Transactions.Sorting;

            this.Navigate("sortOutOfBlockedView");
        }

        /// <summary>
        /// Handles the sorting move to storage location button.
        /// </summary>
        protected void SortingMoveToStorageLocClicked()
        {
            session.Transaction.Transaction = Transactions.Sorting;

            this.Navigate("sortChangeStorageLocationView");
        }

        /// <summary>
        /// Handles the sorting change empty product button.
        /// </summary>
        protected void SortingChangeEmptyProductClicked()
        {
            session.Transaction.Transaction = Transactions.Sorting;

            this.Navigate("sortChangeEmptyProductView");
        }

        /// <summary>
        /// Handles the sorting area button.
        /// </summary>
        protected void SortingAreaClicked()
        {
            session.Transaction.Transaction = Transactions.SortingArea;
            BabelContext.Navigator.FormTitle = manager.GetString("SORTING_AREA");

            this.Navigate("sortAreaEnterBookingDateView");
        }

        /// <summary>
        /// Handles the inventory button.
        /// </summary>
        protected void InventoryClicked()
        {
            session.Transaction.Transaction = Transactions.StockTaking;
            BabelContext.Navigator.FormTitle = manager.GetString("STOCKTAKING");

            this.Navigate("inventoryEnterSapDocNumberView");
        }

        /// <summary>
        /// Handles the container services button.
        /// </summary>
        protected void ContainerServicesClicked()
        {
            session.Transaction.Transaction = Transactions.ContainerServices;
            BabelContext.Navigator.FormTitle = manager.GetString("CONTAINER_SERVICES");

            // ContainerServices is created once for the session's plant and reset on every later
            // entry, so no state from an earlier visit is left behind.
            if (session.ContainerServices == null)
            {
                session.ContainerServices = new Process.ContainerServices(session.Plant);
            }
            else
            {
                session.ContainerServices.Reset();
            }
            
            this.Navigate("containerServicesSelectServiceView");
        }

        /// <summary>
        /// Handles the product rededication button.
        /// </summary>
        protected void RededicateProductClicked()
        {
            session.Transaction.Transaction = Transactions.ProductRededication;
            BabelContext.Navigator.FormTitle = manager.GetString("PRODUCT_REDEDIC");

            this.Navigate("rededicEnterProductView");
        }

        /// <summary>
        /// Handles the calibration button.
        /// </summary>
        protected void CalibrationClicked()
        {
            session.Transaction.Transaction = Transactions.Calibration;
            BabelContext.Navigator.FormTitle = manager.GetString("CALIBRATION");

            this.Navigate("mdmScanContainerView");
        }

        /// <summary>
        /// Handles the container list button.
        /// </summary>
        protected void ContainerListClicked()
        {
            session.Transaction.Transaction = Transactions.ContainerList;
            BabelContext.Navigator.FormTitle = manager.GetString("CONTAINER_LIST");

            this.Navigate("containerListScanContainerView");
        }

        /// <summary>
        /// Handles the fill mass product button.
        /// </summary>
        protected void FillMassProductButtonClicked()
        {
            session.Transaction.Transaction = Transactions.FillMassProduct;
            BabelContext.Navigator.FormTitle = manager.GetString("MASS_PRODUCT_FILLING");

            this.Navigate("fillMassProductEnterProcessOrderView");
        }

        /// <summary>
        /// Handles the scrap gas button.
        /// </summary>
        protected void ScrapGasClicked()
        {
            session.Transaction.Transaction = Transactions.Sorting;
            BabelContext.Navigator.FormTitle = manager.GetString("SCRAP_GAS");

            // Scrap gas and scrap container both use ScrapMovement under the Sorting transaction;
            // the arguments passed to it are what set them apart.
            session.ScannedDeliverable = new BO.ScrapMovement("101", "1", false);

            this.Navigate("sortScanContainersView");
        }

        /// <summary>
        /// Handles the reprint batch label button.
        /// </summary>
        protected void ReprintBatchLabelClicked()
        {
            session.Transaction.Transaction = Transactions.ReprintBatchLabel;
            BabelContext.Navigator.FormTitle = manager.GetString("BATCH_LABEL");

            this.Navigate("mdmScanContainerView");
        }

        /// <summary>
        /// Handles the reduce content button.
        /// </summary>
        protected void ReduceContentClicked()
        {
            session.Transaction.Transaction = Transactions.ReduceContent;
            BabelContext.Navigator.FormTitle = manager.GetString("REDUCE_CONTENT");

            this.Navigate("mdmScanContainerView");
        }

        /// <summary>
        /// Handles the return plant button.
        /// </summary>
        protected void ContainerReturnPlantClicked()
        {
            session.Transaction.Transaction = Transactions.ReturnPlant;
            BabelContext.Navigator.FormTitle = manager.GetString("CONTAINER_RETURN_PLANT");

            this.Navigate("returnPlantScanContainerView");
        }

        /// <summary>
        /// Handles the to blocked stock button.
        /// </summary>
        protected void ToBlockedStockClicked()
        {
            session.Transaction.Transaction = Transactions.Sorting;
            BabelContext.Navigator.FormTitle = manager.GetString("TO_BLOCKED_STOCK");

            // The movement object is put in ScannedDeliverable before navigating, so the shared
            // sort scan view knows which stock movement to post.
            session.ScannedDeliverable = new BO.ToBlockedStockMovement();

            this.Navigate("sortScanContainersView");
        }

        /// <summary>
        /// Handles the to claimed stock button.
        /// </summary>
        protected void ToClaimedStockClicked()
        {
            session.Transaction.Transaction = Transactions.Sorting;
            BabelContext.Navigator.FormTitle = manager.GetString("TO_CLAIMED_STOCK");

            session.ScannedDeliverable = new BO.ToClaimedStockMovement();

            this.Navigate("sortScanContainersView");
        }

        /// <summary>
        /// Handles the scrap container button.
        /// </summary>
        protected void ScrapContainerClicked()
        {
            session.Transaction.Transaction = Transactions.Sorting;

            // Unlike scrap gas, this flow first asks for a reason before containers are scanned.
            session.ScannedDeliverable = new BO.ScrapMovement("553", "1", true);

            BabelContext.Navigator.FormTitle = manager.GetString("SCRAP_CONTAINER");
            this.Navigate("scrapContainerEnterReasonView");
        }

        /// <summary>
        /// Handles the packaging release button.
        /// </summary>
        protected void PackagingReleaseClicked()
        {
            // Packaging release reuses the Analysis transaction and is set apart from analysis
            // only by its title.
            session.Transaction.Transaction = Transactions.Analysis;
            BabelContext.Navigator.FormTitle = manager.GetString("ANALYSIS_RELEASE_PACKAGING");

            this.Navigate("mdmScanContainerView");
        }

        /// <summary>
        /// Handles the lims button.
        /// </summary>
        protected void LimsClicked()
        {
            session.Transaction.Transaction = Transactions.Lims;
            BabelContext.Navigator.FormTitle = manager.GetString("LIMS");

            this.Navigate("limsEnterDataView");
        }

    }
}
