/*
 * Lets the user choose storage location, container state and stock type for sorting out of blocked
 * stock. It then sets a matching OutOfBlockedStockMovement as the scanned deliverable and opens
 * the container sort view. The combo box texts are rebuilt when the culture changes, and reloading
 * an identical movement asks the user first.
 */
using System;
using System.Globalization;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Action
{
    public class SortOutOfBlockedAction : SortCommonAction<ISortOutOfBlockedView>
    {
        /// <summary>
        /// Culture the combo box texts were last built in; null until the first fill.
        /// </summary>
        private CultureInfo cultureInfo;

        protected override void ChildActionPerform()
        {
            BabelContext.Navigator.ActionText = manager.GetString("OUT_OF_BLOCKED_STOCK");

            view.StorageLocationLabelText = manager.GetString("STORAGELOC");
            view.ContainerStateLabelText = manager.GetString("CONTAINER_STATE");
            view.StockTypeLabelText = manager.GetString("STOCK_TYPE");

            // The handler is assigned, not added, and only while none is set, so one handler
            // serves every visit.
            if (view.OutOfBlockedStockButtonClicked == null)
            {
                view.OutOfBlockedStockButtonClicked = new OutOfBlockedStockClicked(OutOfBlockedClicked);
            }

            // Refills when the state list is empty or the culture changed since the last fill, so
            // the labels follow the current language.
            if ((view.ContainerStatesCount == 0) || (cultureInfo != null && !cultureInfo.Equals(BabelContext.CultureInfo)))
            {
                cultureInfo = BabelContext.CultureInfo;
                view.ResetComboboxes();
                view.AddContainerState(new ComboBoxItem("02", manager.GetString("FULL")));
                view.AddContainerState(new ComboBoxItem("01", manager.GetString("EMPTY")));
                view.AddStockType(new ComboBoxItem("3", manager.GetString("STOCKTYPE_BLOCKED")));
                view.AddStockType(new ComboBoxItem("4", manager.GetString("STOCKTYPE_CLAIMED")));
            }

            InitStorageLocations();

            // The defaults "02" and "4" select the FULL state and the STOCKTYPE_CLAIMED stock type
            // added above.
            view.SetDefaultStorageLocation(StorageLocation.DefaultStorageLocation);
            view.SetDefaultContainerState("02");
            view.SetDefaultStockType("4");
        }

        protected void OutOfBlockedClicked(string storageLocation, string status, string stockType)
        {
            // Storage location and state are mandatory; the stock type is not checked here.
            if (storageLocation.Length == 0)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_MISSING_MANDATORY_DATA"), manager.GetString("STORAGELOC")));
                return;
            }
            else if (status.Length == 0)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_MISSING_MANDATORY_DATA"), manager.GetString("CONTAINER_STATE")));
                return;
            }
            session.SortingTitle = String.Format(manager.GetString("SORT_TITLE_BLOCKED_STOCK"), stockType, storageLocation, status);
            // If the current deliverable is already a movement with the same three values, the
            // user may keep it: Yes continues with the loaded movement, No replaces it with the
            // new one below.
            if (session.ScannedDeliverable != null
                && session.ScannedDeliverable is OutOfBlockedStockMovement
                && (session.ScannedDeliverable as OutOfBlockedStockMovement).StorageLocation.Equals(storageLocation)
                && (session.ScannedDeliverable as OutOfBlockedStockMovement).Status.Equals(status)
                && (session.ScannedDeliverable as OutOfBlockedStockMovement).StockType.Equals(stockType))
            {
                var result = BabelContext.Dialog.Show(manager.GetString("ERROR_GOODSMOVEMENT_ALREADY_LOADED"), manager.GetString(""), Dialog.BabelMessageBoxButtons.YesNo);
                if (result.Equals(Dialog.BabelDialogResult.Yes))
                {
                    Navigate("sortScanContainersView");
                    return;
                }
            }
            session.ScannedDeliverable = new OutOfBlockedStockMovement(storageLocation, status, stockType);
            Navigate("sortScanContainersView");
        }
    }
}
