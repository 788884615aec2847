using System;
using System.Collections.Generic;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Putting cylinders on a pallet or taking them off. The pallet's cylinder list is the only
    /// state; the list rows are built from it.
    /// </summary>
    public class Palletisation
    {
        private Pallet pallet;

        public Palletisation(Pallet pallet)
        {
            this.pallet = pallet;
        }

        public Pallet Pallet
        {
            get { return this.pallet; }
        }

        /// <summary>
        /// One row per product and status of the cylinders on the pallet, in the order the cylinders
        /// were put on.
        /// </summary>
        public IEnumerable<IProductItem> PalletisationItems
        {
            get
            {
                List<IProductItem> items = new List<IProductItem>();
                Dictionary<string, PalletisationItem> itemsByKey = new Dictionary<string, PalletisationItem>();
                foreach (Cylinder cylinder in pallet.Cylinder)
                {
                    Product product = cylinder.IsFull ? cylinder.FullProduct : cylinder.EmptyProduct;
                    string key = (product != null ? product.ProductNumber : string.Empty) + "#" + cylinder.Status;
                    PalletisationItem item;
                    if (!itemsByKey.TryGetValue(key, out item))
                    {
                        item = new PalletisationItem(product, cylinder.Status);
                        itemsByKey.Add(key, item);
                        items.Add(item);
                    }
                    item.AddPickedContainer(cylinder);
                }
                return items;
            }
        }

        /// <summary>
        /// Throws ContainerAlreadyPickedException when the cylinder is already on this pallet and
        /// PalletIsFullException when the pallet holds its maximum number of cylinders.
        /// </summary>
        public void AddCylinder(Cylinder cylinder)
        {
            if (pallet.ContainsCylinder(cylinder))
            {
                throw new ContainerAlreadyPickedException();
            }
            int maxCylinderQuantity;
            if (int.TryParse(pallet.MaxCylinderQuantity, out maxCylinderQuantity) && maxCylinderQuantity > 0
                && pallet.Cylinder.Count >= maxCylinderQuantity)
            {
                throw new PalletIsFullException();
            }
            // A cylinder still on another pallet is taken off that one first.
            if (cylinder.Pallet != null)
            {
                cylinder.Pallet.Cylinder.Remove(cylinder);
            }
            pallet.Cylinder.Add(cylinder);
        }

        public void RemoveCylinder(Cylinder cylinder)
        {
            pallet.Cylinder.Remove(cylinder);
        }

        /// <summary>
        /// Takes every cylinder off the pallet.
        /// </summary>
        public void BreakPallet()
        {
            foreach (Cylinder cylinder in new List<Cylinder>(pallet.Cylinder))
            {
                pallet.Cylinder.Remove(cylinder);
            }
        }
    }
}
