/*
 * Collects containers and untracked goods into goods-movement items booked to a cost center. A new
 * item is filled by PopulateNewItem with the session's plant, fixed stock type and storage
 * location, the movement number as move type, and the cost center. Add and AddUntracked first look
 * for an existing item with that move type that accepts the goods and merge into it, and create a
 * new item only when none does. Two movements are equal when their numbers are equal.
 */
using System;

namespace Vallalor.Babel.BO
{
    public class CostcenterMovement : AGoodsMovement
    {
        private string costcenter;
        private string number;

        /// <summary>
        /// The movement number comes first and the cost center second. The number also becomes the
        /// move type of every item this movement creates.
        /// </summary>
        public CostcenterMovement(string number, string costcenter)
            : base()
        {
            this.costcenter = costcenter;
            this.number = number;
        }

        protected override void PopulateNewItem(GMItem item)
        {
            item.Plant = session.Plant.Werks;
            item.StockType = "1";                                   //Release
            item.StorageLocation = "0001";
            // Storing Number here is what lets Add and AddUntracked recognise this movement's
            // items later.
            item.MoveType = Number;
            item.CostCenter = costcenter;
        }

        public override gmAllowsError AllowsContainer(IContainer container)
        {
            // This movement accepts every container without any check.
            return gmAllowsError.none;
        }

        #region IGoodsMovement Member

        public override string Number
        {
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }

        /// <summary>
        /// Adds a container to the first item with this move type that accepts it. Otherwise it
        /// opens a new item for it.
        /// </summary>
        public override void Add(IContainer container)
        {
            bool containerAlreadyPicked = false;
            foreach (GMItem item in Items)
            {
                if (item.MoveType.Equals(Number) && item.Accepts(container))
                {
                    item.AddPickedContainer(container);
                    containerAlreadyPicked = true;
                    break;
                }
            }

            if (!containerAlreadyPicked)
            {
                string batchnummer = string.Empty;
                // Only cylinders and bundles carry a batch number, and any other container gets an
                // empty one.
                if (container is Cylinder)
                {
                    batchnummer = (container as Cylinder).BatchNumber;
                }
                else if (container is Bundle)
                {
                    batchnummer = (container as Bundle).BatchNumber;
                }
                // The material number follows the fill state, so a full container uses MatNrFull
                // and an empty one uses MatNrEmpty.
                GMItem thisItem = new GMItem(GetNextItemNumber(),
                                             (container.IsFull) ? container.MatNrFull : container.MatNrEmpty,
                                             container.IsFull,
                                             batchnummer,
                                            container.AufNr, container.PosNr);
                PopulateNewItem(thisItem);
                thisItem.AddPickedContainer(container);
                Items.Add(thisItem);
            }
        }

        /// <summary>
        /// Adds the quantity of untracked goods to the first matching item for the given batch. If
        /// none matches, it creates a new item that starts with that quantity.
        /// </summary>
        public override void AddUntracked(IUntracked untracked, string batchnunmber)
        {
            bool untrackedAlreadyPicked = false;
            foreach (GMItem item in Items)
            {
                if (item.MoveType.Equals(Number) && item.Accepts(untracked, batchnunmber))
                {
                    item.QuantityActual += untracked.Quantity;
                    return;
                }
            }
            if (!untrackedAlreadyPicked)
            {
                // Untracked goods have no order or position, so both are passed as empty strings.
                GMItem thisItem = new GMItem(GetNextItemNumber(),
                                             untracked.Product.ProductNumber,
                                             untracked.Product.IsFull,
                                             batchnunmber,
                                             "", "");
                PopulateNewItem(thisItem);
                // The unit is set from the untracked goods and the quantity is added, so an item
                // created with quantity 3 starts at QuantityActual 3.
                thisItem.Unit = untracked.Unit;
                thisItem.QuantityActual += untracked.Quantity;
                Items.Add(thisItem);
            }
        }

        #endregion

        #region object overrides

        /// <summary>
        /// Equality depends only on the movement number, not on the cost center or items.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is CostcenterMovement))
                return false;
            else
                return number.Equals((obj as CostcenterMovement).number);
        }

        /// <summary>
        /// The hash code matches Equals by using the number. Changing Number through its setter
        /// changes the hash, so it must not change while the movement is stored in a hashed
        /// collection.
        /// </summary>
        public override int GetHashCode()
        {   
            return number.GetHashCode();  // with number
        }

        #endregion
    }
}
