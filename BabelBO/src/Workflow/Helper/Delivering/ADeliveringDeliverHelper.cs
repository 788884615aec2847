/*
 * Decides whether a scanned container or pallet may go onto a delivery and brings a container's
 * full or empty state in line with what the delivery orders. The public CheckContainerState sends
 * each cylinder of a pallet, or the single container, through the private overload. That overload
 * compares the container's current-state and opposite-state materials with the fitting delivery
 * items, may flip the state after asking the user, and saves it with session.UpdateContainer.
 * CheckIfCanDeliverEmpties gates handing out empties on customer deliveries.
 * CheckExtraLoadStorageLocation reads containerItemMapping, which ContainerNeeded in the base
 * class fills, and ProcessPallet may preset the session's pallet mode before the base class
 * handles the pallet.
 */
using System;

using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.DataAccess;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.Workflow.Helper.Delivering {
    public abstract class ADeliveringDeliverHelper : ADeliveringHelper {

        #region Attribute
        /// <summary>
        /// A separate instance field beside the static session of the base class; both take
        /// BabelSession.Instance.
        /// </summary>
        BabelSession session = BabelSession.Instance;
        #endregion

        #region Constructor

        public
        ADeliveringDeliverHelper(Delivery delivery, IContainer container, DeliveryItemType deliveryItemType)
            : base(delivery, container, deliveryItemType) {

        }
        #endregion

        #region IDeliveringHelper Member

        #region Virtual
        
        /// <summary>
        /// The container-level check runs first, so a failure there returns false without reaching
        /// the base customer-ownership check and its dialog.
        /// </summary>
        public override bool IsCorrectCustomer() {
            if (!AllowsContainerDelivery(this.AffectedContainers, this.Delivery)) {
                return false;
            }
            return base.IsCorrectCustomer();
        }

        #endregion

        #region Imlpements Abstract

        public abstract override bool IsForTransaction();

        /// <summary>
        /// A container counts as fit for this delivery unless its picking number ties it to another
        /// delivery or shipment.
        /// </summary>
        public override bool IsForDelivery() {
            return !this.ContainerPicked4OtherDelivery();
        }
        #endregion
       #endregion

        #region Internal

        #region Methods Private

        /// <summary>
        /// With a pallet, each cylinder is checked in turn and the first refusal returns false. The
        /// pallet itself is never passed to the check, and a pallet whose cylinder collection is
        /// null passes. Without a pallet, only this.Container is checked.
        /// </summary>
        protected bool CheckContainerState(DeliveryItemType itemType) {
            if (Pallet != null) {
                if (Pallet.Cylinder == null) {
                    return true;
                }
                Cylinder[] cylinders = Pallet.Cylinder.ToArray();
                for (int i=0;i<cylinders.Length;i++) {
                    if (!CheckContainerState(itemType, cylinders[i])) {
                        return false;
                    }
                }
                return true;
            }
            return CheckContainerState(itemType, this.Container);
        }

        private bool CheckContainerState(DeliveryItemType itemType, IContainer c) {
            // When the empty and full material numbers are the same, the order cannot tell the
            // states apart, so any state is accepted.
            if (c.MatNrEmpty.Equals(c.MatNrFull)) {
                return true;
            }
            bool otherStateOrdered = false;
            bool currentStateOrdered = false;
            // The later test otherStateOrdered && !currentStateOrdered means only the opposite
            // state is ordered.
            string otherStateMaterial = c.IsFull ? c.MatNrEmpty : c.MatNrFull;
            string currentStateMaterial = c.IsFull ? c.MatNrFull : c.MatNrEmpty;

            Delivery d = (Delivery)this.Deliverable;

            // On an empties-stock delivery, an empty container passes without looking at the
            // items, and a full one is either turned over or refused.
            if (d.IsEmptiesStock) {
                if (c.IsEmpty) {
                    return true;
                }
                if (!session.User.IsAllowedToChangeContainerState(true)) {
                    BabelAppContext.BabelContext.Dialog.Show(string.Format(this.manager.GetString(LanguageKeys.ERROR_WRONG_CONTAINER_STATE), this.manager.GetString(LanguageKeys.FULL), this.manager.GetString(LanguageKeys.EMPTY)), c.Barcode);
                    return false;
                }
                // The question is asked only when the delivery asks for confirmation; otherwise
                // the change counts as confirmed. Any answer other than Yes returns false.
                BabelDialogResult response = d.EmptiesStockConfirmStatusChange ? BabelAppContext.BabelContext.Dialog.Show(string.Format(this.manager.GetString(LanguageKeys.QUESTION_WRONG_CONTAINERSTATE), c.Barcode, this.manager.GetString(LanguageKeys.FULL), this.manager.GetString(LanguageKeys.EMPTY)), string.Empty, BabelMessageBoxButtons.YesNoCancel) : BabelDialogResult.Yes;
                if (response.Equals(BabelDialogResult.Yes)) {
                    // The flip clears batch number and best-before date on batchable containers,
                    // and the result of saving the container becomes the result of the check.
                    c.IsFull = !c.IsFull;
                    IBatchable batchable = c as IBatchable;
                    if (batchable != null) {
                        batchable.BatchNumber = string.Empty;
                        batchable.BestBeforeDate = string.Empty;
                    }
                    return session.UpdateContainer(c, true);
                }
                return false;
            }

            // Only items of the requested item type count. An order for both materials sets both
            // flags, so no question is asked.
            if (d.Items.Count > 0) {
                foreach (DeliveryItem item in d.Items) {
                    if (item.IsFittingItemType(itemType)) {
                        if (item.MatNr.Equals(otherStateMaterial)) {
                            otherStateOrdered = true;
                        }
                        if (item.MatNr.Equals(currentStateMaterial)) {
                            currentStateOrdered = true;
                        }
                    }
                }
            }
            // When no fitting item names either material, an empty non-pallet container is treated
            // as if the full material were ordered, so the wrong-state question below is asked.
            // This needs ASK_BEFORE_DELIVER_EMPTY active, item type AnyDeliver or Stock, and a
            // delivery that is new or allows extra load for a user holding the ExtraLoad
            // transaction.
            if (!otherStateOrdered && !currentStateOrdered && session.User.ParameterActive(Parameters.ASK_BEFORE_DELIVER_EMPTY) && !c.ContainerType.Equals(AContainer.ContainerTypePallet)) {
                if (d.IsNew || (session.User.Credentials.IsValidTransaction(Transactions.ExtraLoad) && d.AllowsExtraLoad)) {
                    if (itemType.Equals(DeliveryItemType.AnyDeliver) || itemType.Equals(DeliveryItemType.Stock)) {
                        if (c.IsEmpty) {
                            otherStateOrdered = true;
                        }
                    }
                }
            }

            if (otherStateOrdered && !currentStateOrdered) {
                // When the container refuses a state change, the user can only confirm delivering
                // it as it is, which still needs the empties permission.
                if (!c.AllowsContainerStateChange()) {
                    BabelDialogResult response = BabelAppContext.BabelContext.Dialog.Show(string.Format(this.manager.GetString(LanguageKeys.ERROR_WRONG_CONTAINER_STATE), c.IsEmpty ? this.manager.GetString(LanguageKeys.EMPTY) : this.manager.GetString(LanguageKeys.FULL), c.IsEmpty ? this.manager.GetString(LanguageKeys.FULL) : this.manager.GetString(LanguageKeys.EMPTY)) + "\n\n" + this.manager.GetString(LanguageKeys.QUESTION_STILL_DELIVER_CONTAINER), c.Barcode, BabelMessageBoxButtons.YesNo);
                    return response.Equals(BabelDialogResult.Yes) && CheckIfCanDeliverEmpties(c);
                }
                // da die Items schon gescannt wurden und die Pallette nicht leer gescannt wird, kann man das auch in 
                // container state change überführen, damit man vernünftig changen kann.
                BabelDialogResult result = BabelAppContext.BabelContext.Dialog.Show(string.Format(this.manager.GetString(LanguageKeys.QUESTION_WRONG_CONTAINERSTATE), c.Barcode, c.IsEmpty ? this.manager.GetString(LanguageKeys.EMPTY) : this.manager.GetString(LanguageKeys.FULL), c.IsEmpty ? this.manager.GetString(LanguageKeys.FULL) : this.manager.GetString(LanguageKeys.EMPTY)), string.Empty, BabelMessageBoxButtons.YesNoCancel);
               // Yes flips and saves the state, No keeps it subject to the empties permission, and
               // Cancel refuses; any other result falls through to true.
               switch(result) {
                   case BabelDialogResult.Yes:
                       c.IsFull = !c.IsFull;
                       return session.UpdateContainer(c, true);
                   case BabelDialogResult.No:
                       return CheckIfCanDeliverEmpties(c);
                   case BabelDialogResult.Cancel:
                       return false;
               }
            }
            return true;
        }

        private bool CheckIfCanDeliverEmpties(IContainer container) {
            // Only empty containers on customer deliveries need the DeliverEmpties transaction;
            // every other case passes.
            if (Delivery.IsCustomerDelivery && container.IsEmpty) {
                if (!session.User.Credentials.IsValidTransaction(Transactions.DeliverEmpties)) {
                    BabelAppContext.BabelContext.Dialog.Show(this.manager.GetString(LanguageKeys.DIALOG_DELIVER_EMPTY_NOT_ALLOWED));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only extra-load containers that no tracked item takes are checked, since
        /// GetFirstItem4Extraload already requires a matching storage location. DeliveryItemCreator
        /// computes the location a new item would get, and every mismatch is gathered into one
        /// exception thrown after the loop. containerItemMapping must have been filled by
        /// ContainerNeeded.
        /// </summary>
        protected void CheckExtraLoadStorageLocation() {
            WrongStorageLocationException ex = null;

            foreach (IContainer container in containerItemMapping.ExtraLoad) {
                DeliveryItem item = GetFirstItem4Extraload(container);
                if (item == null) {
                    DeliveryItemCreator deliveryCreator = new DeliveryItemCreator(Delivery, this.DeliveryItemType);
                    string targetLocation = deliveryCreator.GetStorageLocation(container, GetStatus4ExtraLoadItem(container, DeliveryItemType));
                    if (!targetLocation.Equals(container.StorageLoc)) {
                        if (ex == null) {
                            ex = new WrongStorageLocationException(container, targetLocation);
                        }
                        else {
                            ex.AddContainer(container, targetLocation);
                        }
                    }
                }
            }
            if (ex != null) {
                throw ex;
            }
        }

        #endregion

        #region Methods Public

        #region Implements AHelper

        public override void ShowNotForTransactionDialog() {
            this.ShowNotForDeliverDialog();
        }

        #endregion

        /// <summary>
        /// The session's PalletProcessingMode is set to TakePallet in either of two cases. The
        /// first is a pallet without cylinders on an SDO, cash-sales, cash-sales EC or
        /// SDO-with-transport delivery. The second is DELIVER_PALLET_NO_DIALOG being active while
        /// none of the pallet's containers is on a fitting item yet. In every other case the mode
        /// is left as it was before base.ProcessPallet runs.
        /// </summary>
        public override IWorkflowController ProcessPallet(IContainerAction iContainerAction) {
            if (Container is Pallet &&
                    Deliverable is Delivery) {
                if ((((Pallet)Container).Cylinder.Count == 0 &&
                            (((Delivery)Deliverable).IsSdo ||
                                ((Delivery)Deliverable).IsCashSales ||
                                ((Delivery)Deliverable).IsCashSalesEc ||
                                ((Delivery)Deliverable).IsSdoWithTransport)) ||
                        (session.User.ParameterActive(Parameters.DELIVER_PALLET_NO_DIALOG) && !ContainerIsAlreadyDelivered())) {
                    session.PalletProcessingMode = PalletDialogResult.TakePallet;
                }
            }
            return base.ProcessPallet(iContainerAction);
        }
        #endregion
        #endregion
    }
}
