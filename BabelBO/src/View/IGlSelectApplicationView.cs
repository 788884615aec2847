
/*
 * Defines the main menu screen as a set of ButtonClicked slots, one per menu entry, plus a
 * write-only caption string for each entry. A caller fills every slot and caption it needs and
 * hands the view a UserTransactions value through SetUserTransactions. StoreInputFocus is a
 * separate parameterless call. Nothing here hides or disables a single button. Any such choice can
 * only come from the implementing view or from what SetUserTransactions receives.
 */
using Transaction = Vallalor.Babel.Transaction;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Adds 32 ButtonClicked slots with get and set, then 32 write-only string captions, then two
    /// methods, on top of IBabelView.
    /// </summary>
    public interface IGlSelectApplicationView : IBabelView
    {
        /// <summary>
        /// Every slot from here through LimsButtonClicked is readable and writable. A caller can
        /// assign a handler, read it back, or replace it. The interface links no slot to any other
        /// slot, or to any caption.
        /// </summary>
        ButtonClicked ExitButtonClicked
        {
            get;
            set;
        }

        ButtonClicked MasterDataButtonClicked
        {
            get;
            set;
        }

        ButtonClicked PalletizeButtonClicked
        {
            get;
            set;
        }

        ButtonClicked FillBottlesButtonClicked
        {
            get;
            set;
        }

        ButtonClicked CheckFillingButtonClicked
        {
            get;
            set;
        }

        ButtonClicked PickBottlesButtonClicked
        {
            get;
            set;
        }

        ButtonClicked TestingButtonClicked
        {
            get;
            set;
        }

        ButtonClicked AnalyseButtonClicked
        {
            get;
            set;
        }

        ButtonClicked OnlineDeliveryButtonClicked
        {
            get;
            set;
        }

        ButtonClicked LoadVehicleButtonClicked
        {
            get;
            set;
        }

        ButtonClicked UnloadCheckButtonClicked
        {
            get;
            set;
        }

        ButtonClicked TollManufactoringButtonClicked
        {
            get;
            set;
        }

        ButtonClicked SortingReturnClaimsButtonClicked
        {
            get;
            set;
        }

        ButtonClicked SortingMoveFromBlockedButtonClicked
        {
            get;
            set;
        }

        ButtonClicked SortingMoveToStorageLocButtonClicked
        {
            get;
            set;
        }

        ButtonClicked SortingChangeEmptyProductButtonClicked
        {
            get;
            set;
        }

        ButtonClicked SortingAreaButtonClicked
        {
            get;
            set;
        }

        ButtonClicked InventoryButtonClicked
        {
            get;
            set;
        }

        ButtonClicked ContainerServicesButtonClicked
        {
            get;
            set;
        }

        ButtonClicked RededicateProductButtonClicked
        {
            get;
            set;
        }

        ButtonClicked CalibrationButtonClicked
        {
            get;
            set;
        }

        ButtonClicked ContainerListButtonClicked
        {
            get;
            set;
        }

        ButtonClicked FillMassProductButtonClicked
        {
            get;
            set;
        }

        ButtonClicked ScrapGasButtonClicked
        {
            get;
            set;
        }

        ButtonClicked ReprintBatchLabelButtonClicked
        {
            get;
            set;
        }

        ButtonClicked ReduceContentButtonClicked
        {
            get;
            set;
        }

        ButtonClicked ContainerReturnPlantButtonClicked
        {
            get;
            set;
        }

        ButtonClicked ToBlockedStockButtonClicked
        {
            get;
            set;
        }

        ButtonClicked ToClaimedStockButtonClicked
        {
            get;
            set;
        }

        ButtonClicked ScrapContainerButtonClicked
        {
            get;
            set;
        }

        ButtonClicked PackagingReleaseButtonClicked
        {
            get;
            set;
        }

        ButtonClicked LimsButtonClicked
        {
            get;
            set;
        }

        /// <summary>
        /// Captions from here through ExitButtonText have no getter. Text is pushed in and cannot
        /// be read back, so a caller that needs the current caption must keep its own copy.
        /// </summary>
        string MasterDataButtonText
        {
            set;
        }

        string FillBottlesButtonText
        {
            set;
        }

        string CheckFillingButtonText
        {
            set;
        }

        /// <summary>
        /// Spelled Palletise here while the slot above is PalletizeButtonClicked. A text search for
        /// one spelling will not find the other.
        /// </summary>
        string PalletiseButtonText
        {
            set;
        }

        string TestingButtonText
        {
            set;
        }

        string AnalyseButtonText
        {
            set;
        }

        string OnlineDeliveryButtonText
        {
            set;
        }

        string PickBottlesButtonText
        {
            set;
        }

        string LoadVehicleButtonText
        {
            set;
        }

        string UnloadCheckButtonText
        {
            set;
        }

        /// <summary>
        /// The slot above is named TollManufactoringButtonClicked. Search for both spellings when
        /// tracing this entry.
        /// </summary>
        string TollManufacturingButtonText
        {
            set;
        }

        string SortingReturnClaimsButtonText
        {
            set;
        }

        string SortingMoveFromBlockedButtonText
        {
            set;
        }

        string SortingMoveToStorageLocButtonText
        {
            set;
        }

        string SortingChangeEmptyProductButtonText
        {
            set;
        }

        string SortingAreaButtonText
        {
            set;
        }

        string InventoryButtonText
        {
            set;
        }

        string ContainerServicesButtonText
        {
            set;
        }

        /// <summary>
        /// No slot named ChangeProduct exists. The interface does not say which handler this
        /// caption belongs to; that is decided by the implementing view.
        /// </summary>
        string ChangeProductButtonText
        {
            set;
        }

        string CalibrationButtonText
        {
            set;
        }

        string ContainerListButtonText
        {
            set;
        }

        string FillMassProductButtonText
        {
            set;
        }

        string ScrapGasButtonText
        {
            set;
        }

        string ReprintBatchLabelButtonText
        {
            set;
        }

        string ReduceContentButtonText
        {
            set;
        }

        /// <summary>
        /// Unlike its neighbours, this caption name has no Button in it, so it will not match a
        /// search for ButtonText.
        /// </summary>
        string ContainerReturnPlantText
        {
            set;
        }

        string ToBlockedStockButtonText
        {
            set;
        }

        string ToClaimedStockButtonText
        {
            set;
        }

        string ScrapContainerButtonText
        {
            set;
        }

        string PackagingReleaseButtonText
        {
            set;
        }

        string LimsButtonText
        {
            set;
        }

        string ExitButtonText
        {
            set;
        }

        /// <summary>
        /// Takes the whole UserTransactions object in one call. No getter returns it, so the caller
        /// keeps its own reference if it needs the value later.
        /// </summary>
        void SetUserTransactions(UserTransactions ut);

        /// <summary>
        /// No member of this interface reads or restores whatever this call stores.
        /// </summary>
        void StoreInputFocus();
    }
}
