using System;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Goods movement that books containers and loose goods to one production order; Number is the
    /// move type of every item it creates (261 issue, 262 return).
    /// </summary>
    public class ProductionOrderMovement : AGoodsMovement
    {
        private ProductionOrder productionOrder;
        private string number;

        public ProductionOrderMovement(string number, ProductionOrder productionOrder)
            : base()
        {
            this.productionOrder = productionOrder;
            this.number = number;
        }

        /// <summary>
        /// Every new item gets the session plant, stock type "1", storage location "0001", this
        /// movement's Number as move type and the production order.
        /// </summary>
        protected override void PopulateNewItem(GMItem item)
        {
            item.Plant = session.Plant.Werks;
            item.StockType = "1";                                   //Release
            item.StorageLocation = "0001";
            item.MoveType = Number;
            item.OrderId = productionOrder.Id;
        }

        public override gmAllowsError AllowsContainer(IContainer container)
        {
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
        /// Adds the container to an existing item of this move type that accepts it; otherwise
        /// opens a new item, so issued and returned containers end up on different items.
        /// </summary>
        public override void Add(IContainer container)
        {
            foreach (GMItem item in Items)
            {
                if (item.MoveType.Equals(Number) && item.Accepts(container))
                {
                    item.AddPickedContainer(container);
                    return;
                }
            }

            string batchnummer = string.Empty;
            if (container is Cylinder)
            {
                batchnummer = (container as Cylinder).BatchNumber;
            }
            else if (container is Bundle)
            {
                batchnummer = (container as Bundle).BatchNumber;
            }
            GMItem thisItem = new GMItem(GetNextItemNumber(),
                                         (container.IsFull) ? container.MatNrFull : container.MatNrEmpty,
                                         container.IsFull,
                                         batchnummer,
                                         container.AufNr, container.PosNr);
            PopulateNewItem(thisItem);
            thisItem.AddPickedContainer(container);
            Items.Add(thisItem);
        }

        /// <summary>
        /// Loose goods are summed into the first item of this move type with the same product and
        /// batch.
        /// </summary>
        public override void AddUntracked(IUntracked untracked, string batchnunmber)
        {
            foreach (GMItem item in Items)
            {
                if (item.MoveType.Equals(Number) && item.Accepts(untracked, batchnunmber))
                {
                    item.QuantityActual += untracked.Quantity;
                    return;
                }
            }
            GMItem thisItem = new GMItem(GetNextItemNumber(),
                                         untracked.Product.ProductNumber,
                                         untracked.Product.IsFull,
                                         batchnunmber,
                                         "", "");
            PopulateNewItem(thisItem);
            thisItem.Unit = untracked.Unit;
            thisItem.QuantityActual += untracked.Quantity;
            Items.Add(thisItem);
        }

        #endregion
    }
}
