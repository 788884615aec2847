/*
 * Adds scanned or typed cylinders to the pallet held in session.Palletisation. Each barcode runs
 * through a container-scan workflow that puts the cylinder into session.ScannedCylinder, then
 * validation, a check against any other pallet it sits on, checks against the current document and
 * fill batch, and finally Palletisation.AddCylinder. After each handled scan the view's list and
 * quantity label are rebuilt from the palletisation. Finishing saves the pallet and either returns
 * to a navigator mark or goes to pallet selection, which releases the session's locks. Perform
 * expects session.Palletisation and its Pallet to be set before it runs.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Action {
    /// <summary>
    /// Action for palletizng filled cylinders.
    /// </summary>
    public class PalletScanCylindersAction : AContainerAction {
        #region members

        /// <summary>
        /// Set in Perform and read by every handler, so Perform must run before any click or scan
        /// reaches this action.
        /// </summary>
        private IPalletScanCylindersView view;
        #endregion

        #region constructors
        #endregion

        #region overrides

        public override void Navigate(string nextView) {
            // Returning to pallet selection releases every lock held by the session before
            // leaving.
            if (nextView == "palletScanPalletView") {
                session.UnlockAll();
            }
            // For any other target, such as the master data search, the session's locks stay held.
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view) {
            this.view = view as IPalletScanCylindersView;

            // Perform reads the pallet's container number and barcode from this object, so both it
            // and its Pallet must be non-null here.
            Palletisation activePalletisation = session.Palletisation;

            BabelContext.Navigator.ActionText = manager.GetString("PALLETIZING_SCAN_CYLINDER_MODULE");
            // Clears the barcode field, focuses the input and enables the scanner before the
            // labels are filled in.
            this.SetScanner();

            this.view.OkButtonText = manager.GetString("OK");
            this.view.FinishButtonText = manager.GetString("FINISH");
            this.view.ResolveButtonText = manager.GetString("BREAK_PALLET");
            this.view.ContainernumberLabelText = manager.GetString("PALLETIZING_DISPLAY_PALLET_MODULE");
            this.view.ContainernumberText = activePalletisation.Pallet.ContainerNumb;
            this.view.PalletBarcodeLabelText = manager.GetString("BARCODE");
            this.view.PalletBarcodeText = activePalletisation.Pallet.Barcode;
            this.view.BarcodeLabelText = manager.GetString("BARCODE");
            this.view.QtyLabelText = manager.GetString("QUANTITY");
            // Handlers are attached only the first time the view is shown, so repeated Perform
            // calls do not fire a click twice.
            if (this.view.OkButtonClicked == null) {
                this.view.OkButtonClicked += new ButtonClicked(EnterClicked);
                this.view.FinishButtonClicked += new ButtonClicked(FinishClicked);
                this.view.ResolveButtonClicked += new ButtonClicked(ResolveClicked);

                // The column layout comes from the user's palletisation list configuration and the
                // screen size, and is set up only once per view instance, while the titles below
                // are reapplied on every Perform.
                this.view.InitContainerListColumns(session.User.GetProductListConfig(ProductListTransaction.Palletisation), BabelContext.HardwareType.LargeScreen);
            }
            // The navigator holds a single Enter handler and a single Escape handler, which other
            // screens also assign, so both are set again on every Perform.
            BabelContext.Navigator.EnterHandler = new Navigation.EnterActionHandler(EnterClicked);
            BabelContext.Navigator.EscapeHandler = new Navigation.EscapeActionHandler(this.CancelClicked);
            this.SetColumnTitles();
            // Fills the list and quantity label from the current palletisation and re-arms the
            // scanner.
            this.InitPickables();
            this.view.Show();
        }
        /// <summary>
        /// Being virtual, a subclass can replace these titles while keeping the same columns.
        /// </summary>
        protected virtual void SetColumnTitles() {
            view.InitContainerListHeader(ProductListColumnType.Description, manager.GetString("PRODUCT"));
            view.InitContainerListHeader(ProductListColumnType.MaterialNumber, manager.GetString("MATERIAL"));
            view.InitContainerListHeader(ProductListColumnType.ActualQuantity, manager.GetString("QUANTITY"));
            view.InitContainerListHeader(ProductListColumnType.OrderedQuantity, manager.GetString("DELIVERYDETAILS_LABEL_ORDERED"));
            view.InitContainerListHeader(ProductListColumnType.SalesUnit, manager.GetString("UNIT"));
            view.InitContainerListHeader(ProductListColumnType.Status, manager.GetString("STATUS"));
            view.InitContainerListHeader(ProductListColumnType.Volume, manager.GetString("DELIVERYDETAILS_LABEL_SIZE"));
            view.InitContainerListHeader(ProductListColumnType.VolumeUnit, manager.GetString("LABEL_UNIT"));
        }
        #endregion

        #region view handling

        protected void EnterClicked() {
            // The typed barcode in the view takes the same path as a hardware scan, which reaches
            // OkClicked through BarcodeScanned.
            OkClicked(view.Barcode);
        }

        /// <summary>
        /// Scans the cylinder, checks it against the transaction, resolves conflicts with another
        /// pallet, then adds it to the active pallet. Every early exit re-arms the scanner.
        /// </summary>
        protected void OkClicked(string barcode) {
            // The scan workflow reports failures as exceptions, and each catch below ends the
            // call, so the steps after this block run only after a successful scan.
            try {
                Operation.IWorkflowOperation operation = new ContainerScannedOperation();
                ICommand cmd = new ContainerScanned(
                    (ContainerScannedOperation)operation,
                    barcode,
                    ContainerType.Cylinder,
                    string.Empty,
                    true);
                IWorkflowController wc = BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                wc.Process();
            } catch (EmptyBarcodeException) {
                // An empty barcode opens the master data container search for users who may run
                // that transaction. Other users only get the scanner back.
                if (session.User.Credentials.IsValidTransaction(Transaction.Transactions.MasterdataMaintenance)) {
                    session.SelectedContainerType = ContainerType.Cylinder;
                    // The mark lets the master data screens return here afterwards.
                    BabelContext.Navigator.SetMark();
                    Navigate("mdmSearchContainerView");
                } else {
                    SetScanner();
                }
                return;
            } catch (NoContainerFoundException) {
                // The handler returns false when it did not take over, and only in that case is
                // the scanner re-armed here.
                if (!HandleNoContainerFound(barcode)) {
                    SetScanner();
                }
                return;
            } catch (WrongContainerTypeException ex) {
                BabelContext.Dialog.Show(string.Format(manager.GetString("WRONG_CONTAINERTYPE_SCANNED"), ex.TypeOfContainer, manager.GetString("CYLINDER")));
                SetScanner();
                return;
            } catch (ContainerLockedException) {
                // Locked containers, legacy mapping errors and connection errors show no dialog
                // here; the scanner is simply re-armed.
                SetScanner();
                return;
            } catch (LegacyMappingException) {
                SetScanner();
                return;
            } catch (WasConnectionErrorException) {
                SetScanner();
                return;
            } catch (Exception ex) {
                // Any other failure shows its message to the operator before the scanner is
                // re-armed.
                BabelContext.Dialog.Show(string.Format("unexpected excepion occurs: {0}", ex.Message));
                SetScanner();
                return;
            }

            // The scan operation puts the cylinder into the session; a null value skips the rest
            // without a message.
            Cylinder cylinder = session.ScannedCylinder;

            if (cylinder != null) {
                // The validator is picked for this cylinder and checked against the palletisation
                // transaction, whatever transaction the session is in.
                IValidator validator = ValidatorFactory.Instance.GetValidator(cylinder);
                validator.Validate(Transaction.Transactions.Palletisation);
                if (validator.HasErrors) {
                    try {
                        // The call returns true when the errors are resolved and the scan may
                        // continue. A GotoMdmException returns without re-arming the scanner.
                        if (!ErrorsHandled(this, validator.Errors, Transaction.Transactions.Palletisation, cylinder)) {
                            SetScanner();
                            return;
                        }
                    } catch (GotoMdmException) {
                        return;
                    }
                }

                // The active pallet is read only after validation, since the steps below compare
                // the cylinder's pallet with it and add the cylinder to it.
                Palletisation palletisation = session.Palletisation;

                // The cylinder sits on a different pallet. With ALLOW_ANY_PALLET_BREAK active, the
                // whole other pallet can be broken; with the parameter merely set, only this
                // cylinder can be extracted; with it empty, the scan is refused.
                if (cylinder.Pallet != null && !cylinder.Pallet.Equals(palletisation.Pallet)) {
                    if (this.session.User.ParameterActive("ALLOW_ANY_PALLET_BREAK")) {
                        BabelDialogResult breakResult = BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_CYLINDER_ALREADY_PALLETISED"), cylinder.Barcode, cylinder.Pallet.Barcode) + " " + string.Format(manager.GetString("DIALOG_BREAK_OTHER_PALLET"), cylinder.Pallet.Barcode), string.Empty, BabelMessageBoxButtons.YesNo);
                        if (breakResult == BabelDialogResult.Yes) {
                            try {

                                Operation.IWorkflowOperation operation = new BreakPalletOperation();
                                ICommand cmd = new BreakPallet(
                                    (BreakPalletOperation)operation,
                                    cylinder.Pallet,
                                    false);
                                IWorkflowController wc = BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                                // After a successful break, the flow falls through to the checks
                                // below and the cylinder is added to the active pallet.
                                wc.Process();

                            } catch (Exception ex) {
                                // A failed break is logged at debug level only, with no dialog,
                                // and the cylinder is not added.
                                log.Debug("PalletScanCylindersAction - break other pallet failed", ex);
                                SetScanner();
                                return;
                            }
                        } else {
                            SetScanner();
                            return;
                        }
                    } else {
                        if (!session.User.GetParameterValue("ALLOW_ANY_PALLET_BREAK").Equals(string.Empty)) {

                            BabelDialogResult breakResult = BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_CYLINDER_ALREADY_PALLETISED"), cylinder.Barcode, cylinder.Pallet.Barcode) + " " + string.Format(manager.GetString("DIALOG_EXTRACT_FROM_OTHER_PALLET"), cylinder.Pallet.Barcode), string.Empty, BabelMessageBoxButtons.YesNo);
                            if (breakResult == BabelDialogResult.Yes) {
                                try {
                                    Operation.IWorkflowOperation operation = new ExtractFromPalletOperation();
                                    ICommand cmd = new ExtractFromPallet(
                                        (ExtractFromPalletOperation)operation,
                                        cylinder.Pallet,
                                        cylinder,
                                        false);
                                    IWorkflowController wc = BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                                    // After a successful extraction, only this cylinder has left
                                    // the other pallet, and the flow continues to add it here.
                                    wc.Process();
                                } catch (Exception ex) {
                                    // As with breaking, a failed extraction is only logged and the
                                    // scan ends.
                                    log.Debug("PalletScanCylindersAction - extract from other pallet failed", ex);
                                    SetScanner();
                                    return;
                                }
                            } else {
                                SetScanner();
                                return;
                            }
                        } else {
                            BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_CYLINDER_ALREADY_PALLETISED"), cylinder.Barcode, cylinder.Pallet.Barcode));
                            SetScanner();
                            return;
                        }
                    }
                }

                // process the cylinder
                string processed = CheckDeliverableProcessing(cylinder);

                // Outside palletisation, a cylinder already picked or delivered on the current
                // document is rejected and the document or item number is shown.
                if (!session.Transaction.Transaction.Equals(Transaction.Transactions.Palletisation) && processed != null) {
                    BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_CONTAINER_PICKED"), processed));
                    SetScanner();
                    return;
                }

                // During filling, a cylinder already in this fill batch cannot be palletised
                // again.
                if (session.Transaction.Transaction.Equals(Transaction.Transactions.Filling) && session.FillBatch != null && session.FillBatch.ContainerAlreadyScanned(cylinder, false)) {
                    BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_CYLINDER_JUST_FILLED"), cylinder.Barcode), cylinder.Barcode);
                    SetScanner();
                    return;
                }

                try {
                    // Only the two exceptions below are handled; any other exception from
                    // AddCylinder leaves OkClicked without re-arming the scanner.
                    palletisation.AddCylinder(cylinder);
                } catch (ContainerAlreadyPickedException) {
                    // Choosing OK here takes the cylinder off the active pallet, so scanning a
                    // cylinder already on this pallet toggles it off.
                    BabelDialogResult result = BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_CYLINDER_ALREADY_ON_PALLET"), cylinder.Barcode), string.Empty, BabelMessageBoxButtons.OKCancel);
                    switch (result) {
                        case BabelDialogResult.OK:
                            // Removal happens only on OK; Cancel leaves the cylinder on the
                            // pallet.
                            palletisation.RemoveCylinder(cylinder);
                            break;
                        case BabelDialogResult.Cancel:
                            // do nothing
                            break;
                    }
                } catch (PalletIsFullException) {
                    // The cylinder is not added, and the list refresh below still runs.
                    BabelContext.Dialog.Show(manager.GetString("ERROR_PALLET_IS_FULL"));
                }

                // Refreshes the list and count after every handled scan, including the removal and
                // full-pallet cases.
                InitPickables();
            }
        }

        protected void FinishClicked() {
            // Leaves the screen only when saving succeeds; otherwise the operator stays and can
            // rescan.
            if (session.SaveContainer(session.Palletisation.Pallet)) {
                // A mark exists when some screen set one, for example a screen that called into
                // palletising; going back there skips pallet selection.
                if (BabelContext.Navigator.HasReturnMark()) {
                    BabelContext.Navigator.BackToLastMark();
                } else {
                    // Going to pallet selection also releases all session locks through Navigate.
                    Navigate("palletScanPalletView");
                }
            } else {
                SetScanner();
            }
        }

        protected void ResolveClicked() {
            // Breaks the active pallet in the session and then refreshes the list, which may now
            // be empty.
            session.Palletisation.BreakPallet();
            // Rebuilding also re-arms the scanner, so the operator can start scanning onto the
            // broken pallet right away.
            InitPickables();
        }

        private void InitPickables() {
            // Each call builds a fresh list from the palletisation, so the view always shows its
            // current contents rather than a running list.
            List<IProductItem> products = new List<IProductItem>();

            // Re-arming here means every path that refreshes the list also clears the barcode
            // field and enables scanning.
            SetScanner();

            Palletisation palletisation = session.Palletisation;

            foreach (IProductItem item in palletisation.PalletisationItems) {
                products.Add(item);
            }

            // The quantity is the number of cylinders on the pallet, which can differ from the
            // number of rows in the list.
            view.QtyValueLabelText = palletisation.Pallet.Cylinder.Count.ToString();
            view.SetItems(products);
        }

        /// <summary>
        /// Clears the typed barcode and focuses the input before enabling the scanner, so the next
        /// scan or entry starts from an empty field.
        /// </summary>
        protected void SetScanner() {
            view.Barcode = string.Empty;
            view.SetInputFocus();
            SetScanner(true);
        }

        protected override void BarcodeScanned(string barcode) {
            // Hardware scans go straight to OkClicked with the scanned text, without passing
            // through the view's barcode field.
            OkClicked(barcode);
        }

        /// <summary>
        /// Returns the number of the current document, or the delivery item id, when the cylinder
        /// is already used there, and null otherwise. The delivery being processed takes precedence
        /// over the scanned deliverable.
        /// </summary>
        private string CheckDeliverableProcessing(Cylinder cylinder) {
            // For example, with a delivery being processed and a different shipment scanned, only
            // the delivery is checked.
            IDeliverable deliverable = (session.DeliveryToProcess == null ? session.ScannedDeliverable : session.DeliveryToProcess);

            if (deliverable == null) return null;
            if (deliverable is Shipment) {
                if ((deliverable as Shipment).ContainerIsAlreadyPicked(cylinder)) {
                    // For shipments and inventories, the whole document's number is returned, not
                    // an item id.
                    return deliverable.Number;
                }
            } else if (deliverable is Inventory) {
                if ((deliverable as Inventory).ContainerIsAlreadyPicked(cylinder)) {
                    return deliverable.Number;
                }
            } else if (deliverable is Delivery) {
                // For deliveries, picking checks for picked containers and every other transaction
                // checks for delivered ones.
                if (session.Transaction.Transaction.Equals(Transaction.Transactions.Picking)) {
                    foreach (DeliveryItem item in deliverable.Items) {
                        if (item.ContainerIsAlreadyPicked(cylinder)) {
                            // The item's Oid is returned, so the message names the delivery item
                            // that already holds the cylinder.
                            return item.Oid;
                        }
                    }
                } else {
                    foreach (DeliveryItem item in deliverable.Items) {
                        if (item.ContainerIsAlreadyDelivered(cylinder)) {
                            return item.Oid;
                        }
                    }
                }
            } else {
                // Any other deliverable type is checked item by item, and the document number is
                // returned on the first match.
                foreach (IPickable item in deliverable.Items) {
                    if (item.ContainerIsAlreadyPicked(cylinder)) {
                        return deliverable.Number;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Sets the mark only for master data users, so they can come back after creating the
        /// container.
        /// </summary>
        public override bool HandleNoContainerFound(string barcode) {
            // The container type is set for every user before the base handling runs; only the
            // mark depends on the master data permission.
            session.SelectedContainerType = ContainerType.Cylinder;
            if (this.session.User.Credentials.IsValidTransaction(Transaction.Transactions.MasterdataMaintenance)) {
                BabelContext.Navigator.SetMark();
            }
            return base.HandleNoContainerFound(barcode);
        }

        /// <summary>
        /// With a mark set, Escape returns to the marked screen instead of the base cancel
        /// behaviour.
        /// </summary>
        public override void CancelClicked() {
            if (BabelContext.Navigator.HasReturnMark()) {
                BabelContext.Navigator.BackToLastMark();
            } else {
                base.CancelClicked();
            }
        }
        #endregion
    }
}
