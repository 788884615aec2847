/*
 * Picking helper for goods movements that checks containers against an IGoodsMovement and adds
 * them to it, instead of working on the deliverable's items. ContainerNeeded asks the movement to
 * allow the pallet and each of its cylinders, or else the single container. It records the first
 * refusal and its reason in disallowedContainer and allowsError. ShowNotNeededInformation turns
 * that reason into a message, so it depends on ContainerNeeded having run first.
 * CheckContainerState relaxes or replaces the expected status depending on the movement type, and
 * extra loads are not supported.
 */
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using System.Collections.Generic;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
    public class GoodsMovementPickingHelper : APickingHelper
    {
        /// <summary>
        /// Holds the deliverable only when it is an IGoodsMovement; for any other type the
        /// Deliverable setter stores null.
        /// </summary>
        private IGoodsMovement goodsMovement;
        /// <summary>
        /// Written by ContainerNeeded together with disallowedContainer and read by
        /// ShowNotNeededInformation.
        /// </summary>
        private gmAllowsError allowsError;
        private IContainer disallowedContainer;
        private List<IContainer> containers = new List<IContainer>();

        internal GoodsMovementPickingHelper(IDeliverable deliverable, IContainer container) : base(deliverable, container)
        {
        }

        /// <summary>
        /// @inherit
        /// </summary>
        public override IDeliverable Deliverable
        {
            get { return goodsMovement; }
            set { goodsMovement = value as IGoodsMovement; }
        }

        #region Validation / Output

        /// <summary>
        /// @inherit
        /// </summary>
        public override bool ContainerNeeded()
        {
            // The pallet is checked before its cylinders, so a refused pallet is reported even
            // when its cylinders would pass; the first refusal stops the check.
            if (pallet != null)
            {
                allowsError = goodsMovement.AllowsContainer(pallet);
                if (!allowsError.Equals(gmAllowsError.none))
                {
                    disallowedContainer = pallet;
                    return false;
                }

                foreach (Cylinder cylinder in pallet.Cylinder)
                {
                    allowsError = goodsMovement.AllowsContainer(cylinder);
                    if (!allowsError.Equals(gmAllowsError.none))
                    {
                        disallowedContainer = cylinder;
                        return false;
                    }
                }
            }
            else
            {
                allowsError = goodsMovement.AllowsContainer(container);
                if (!allowsError.Equals(gmAllowsError.none))
                {
                    disallowedContainer = container;
                    return false;
                }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Aktuellen Container zu Goods-Movement hinzufügen
        /// </summary>
        public override void AddContainer()
        {
            // A pallet is added first, followed by each cylinder on it.
            if (pallet != null)
            {
                goodsMovement.Add(pallet);
                foreach (Cylinder cylinder in pallet.Cylinder)
                {
                    goodsMovement.Add(cylinder);
                }
            }
            else
            {
                goodsMovement.Add(container);
            }
        }

        /// <summary>
        /// Extra loads are not supported: this method does nothing and AllowsContainerAsExtraLoad
        /// always returns false.
        /// </summary>
        public override void AddContainerAsExtraload()
        {
            return;
        }

        /// <summary>
        /// @inherit
        /// </summary>
        public override bool AllowsContainerAsExtraLoad()
        {
            return false;
        }

        public override void CheckContainerState(string status)
        {
            // For a rededication movement the passed status is ignored: an empty target product
            // expects "01", and any other or unknown product expects "02".
            if (goodsMovement is ProductRededicationMovement)
            {
                Product product = session.GetProduct((goodsMovement as ProductRededicationMovement).MatNr);

                base.CheckContainerState(product != null && product.IsEmpty ? "01" : "02");
            }
            else if (goodsMovement is ScrapMovement && (goodsMovement as ScrapMovement).AllowAllContainers)
            {
                // Bei Destroy - kann Container ohne Füllung gescrapt werden => Dialog welcher bei falschem State kommt ist eine Benutzerabfrage zuviel.    
                return;
            }
            else if (goodsMovement is ToBlockedStockMovement || (goodsMovement is OutOfBlockedStockMovement && goodsMovement.Number.Equals("343")))
            {
                // Bei diesen Bewegungsarten können Behälter gewählt werden, deren Status nicht dem Soll-Status entspricht, dafür muss 
                // auch kein Dialog kommen.
                // Bei der Bewegungsart "Umgagerung zu Chargen mit Bewertung" kann auch der Container-Status ignoriert werden.
                return;
            }
            else if (goodsMovement is ChangeStoreLocMovement)
            {
                ChangeStoreLocMovement gm = goodsMovement as ChangeStoreLocMovement;
                // Only a move to or from location "0002" is checked, always against "01"; any
                // other location change skips the status check.
                if ("0002".Equals(gm.To) || "0002".Equals(gm.From))
                {
                    // Umlagerung von/nach Qualitätsstopp: Der wird sowohl mit 01 als auch mit 02 akzeptiert.
                    base.CheckContainerState("01");
                }
            }
            else
            {
                // Every other movement type uses the caller's expected status unchanged.
                base.CheckContainerState(status);
            }
        }

        /// <summary>
        /// Dialog, wenn Container prüfung nicht Erfolgreich das Verfahren rausspringen soll
        /// </summary>
        /// <returns></returns>
        public override BabelDialogResult ShowNotNeededInformation()
        {
            // Applies only after ContainerNeeded stored a refusal. The reason selects a message
            // that is appended to the barcode question; for example, a plant refusal adds the
            // container's plant. Reasons not listed add an empty message, and without a refusal
            // the base dialog is shown.
            if (!allowsError.Equals(gmAllowsError.none) && disallowedContainer != null)
            {
                string question = string.Format(manager.GetString("INFO_NOT_NECESSARY_FOR_GM"), disallowedContainer.Barcode);
                string message = string.Empty;

                switch (allowsError)
                {
                    case gmAllowsError.plant:
                        message = string.Format(manager.GetString("GM_WRONG_PLANT"), disallowedContainer.Plant);
                        break;
                    case gmAllowsError.status:
                        message = string.Format(manager.GetString("GM_WRONG_STATUS"), manager.GetString(disallowedContainer.IsFull ? "FULL" : "EMPTY"));
                        break;
                    case gmAllowsError.storageLocation:
                        message = string.Format(manager.GetString("GM_WRONG_STLOC"), disallowedContainer.StorageLocText);
                        break;
                    case gmAllowsError.stocktype:
                        message = string.Format(manager.GetString("GM_WRONG_STOCKTYPE"), disallowedContainer.StockType);
                        break;
                    case gmAllowsError.containertype:
                        message = string.Format(manager.GetString("GM_WRONG_CONTAINERTYPE"), disallowedContainer.GetNameString());

                        break;
                    case gmAllowsError.notFillable:
                        message = manager.GetString("GM_NOT_FILLABLE");
                        break;
                    case gmAllowsError.incompatibleProduct:
                        message = manager.GetString("GM_INCOMPATIBLE_PRODUCT");
                        break;
                }
                question = question + " " + message;

                return BabelContext.Dialog.Show(question);
            }
            return base.ShowNotNeededInformation();
        }        
    }
}
