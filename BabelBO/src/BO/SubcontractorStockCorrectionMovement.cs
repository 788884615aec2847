/*
 * Collects goods-movement items that rebook subcontracting containers from their initial empty
 * material to the material of a purchase order item, into the session's plant. Add(container,
 * poItem) stores the item, the container and the target material in fields. It then merges the
 * container into a matching item or creates one, and PopulateNewItem reads those fields. Clear
 * resets the fields together with the base items. The single-argument Add does nothing, so only
 * the two-argument form adds entries.
 */
using System;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO.Util;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Klasse für Lohnbestand stornieren Umbuchungs-Transaktionen
    /// Inherit von AGoodsMovement
    /// </summary>
    public class SubcontractorStockCorrectionMovement : AGoodsMovement
    {
        /// <summary>
        /// Working state of the current Add call, read by PopulateNewItem. It is only valid while
        /// Add runs.
        /// </summary>
        private PurchaseOrderItem actualPoItem;
        private IContainer actualContainer;
        private string actualMatnr;

        /// <summary>
        /// Füge der GM-Items Sammlung Items hinzu.
        /// </summary>
        /// <param name="container">Container</param>
        /// <param name="poItem">PurchaseOrderItem</param> 
        public void Add(IContainer container, PurchaseOrderItem poItem)
        {
            actualPoItem = poItem;
            actualContainer = container;
            // A full product is mapped to its empty counterpart through the session's
            // ProductMapper. If the mapper gives null, the container's initial empty product
            // becomes the target.
            actualMatnr = poItem.Product.IsFull ? 
                session.ProductMapper.GetEmpty(poItem.Product.ProductNumber) : poItem.Product.ProductNumber;

            if (actualMatnr == null)
            {
                actualMatnr = container.InitialEmptyProduct.ProductNumber;
            }

            // No item is needed when the container is already in the session plant and already
            // carries the target material.
            if (container.Plant.Equals(session.Plant.Werks) &&
                container.InitialEmptyProduct.ProductNumber.Equals(actualMatnr))
            {
                // no goods movement needed
                return;
            }

            // Containers with the same source material, plant, storage location and target
            // material share one item instead of each getting a new one.
            foreach (GMItem gmItem in Items)
            {
                if (gmItem.MatNr.Equals(container.InitialEmptyProduct.ProductNumber) &&
                    gmItem.Plant.Equals(container.Plant) &&
                    gmItem.StorageLocation.Equals(container.StorageLoc) && 
                    gmItem.MoveMatNr.Equals(actualMatnr))
                {
                    gmItem.AddPickedContainer(container);
                    return;
                }
            }

            GMItem newGmItem = new GMItem(
                GetNextItemNumber(),
                container.InitialEmptyProduct.ProductNumber,
                false,
                string.Empty, string.Empty, string.Empty, 
                container.StorageLoc);
            
            PopulateNewItem(newGmItem);
            newGmItem.AddPickedContainer(container);
            Items.Add(newGmItem);
        }


        /// <summary>
        /// Füge der Sammlung Items hinzu
        /// </summary>
        /// <param name="container">Container</param>
        public override void Add(IContainer container)
        {
            // do nothing
        }

        /// <summary>
        /// Gibt die Bewegungsnummer
        /// </summary>
        public override string Number
        {
            get { return GiSubcontract; }
            set { } //disable public setter
        }
        
        /// <summary>
        /// Überprüft ob zu viele Container hinzugefügt werden
        /// </summary>
        public override gmAllowsError AllowsContainer(IContainer container)
        {
            // Every container is accepted; no limit is enforced here.
            return gmAllowsError.none;
        }
        
        /// <summary>
        /// Löscht alle Items
        /// </summary>
        public override void Clear()
        {
            actualPoItem = null;
            actualContainer = null;
            actualMatnr = null;
            base.Clear();
        }
        
        /// <summary>
        /// Befüllt ein neues GMItem
        /// </summary>
        /// <param name="item">GMItem zum befüllen</param>
        protected override void PopulateNewItem(GMItem item)
        {
            item.Plant = actualContainer.Plant;
            item.MoveType = ProductRededication;
            item.StockType = "1";
            item.SpecStock = "O";
            // The vendor on the item is taken from the container's lock number.
            item.Vendor = actualContainer.LockNumber;

            item.MoveMatNr = actualMatnr;
            item.MovePlant = session.Plant.Werks;
            // The target storage location equals the source one, so only the plant and the
            // material change.
            item.MoveStoreLoc = item.StorageLocation;
        }


    }

}
