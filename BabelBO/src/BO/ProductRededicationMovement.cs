/*
 * A goods movement whose items move stock onto the material number of a given product, carrying a
 * corresponding material number with them. The plant is fixed at construction, either from the
 * argument or from the session's plant. AllowsContainer and AllowsUntracked test a candidate
 * against the product and the user's parameters and return the first rule that fails.
 * PopulateNewItem fills each movement item with the product, plant, storage location and status
 * codes.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.BO
{
    class ProductRededicationMovement : AGoodsMovement
    {
        private Product product;
        private string correspondingMatnr;
        private string plant;

        public ProductRededicationMovement(Product product, string correspondingMatnr)
        {
            this.product = product;
            this.correspondingMatnr = correspondingMatnr;
            this.plant = this.session.Plant.Werks;
        }

        public ProductRededicationMovement(Product product, string correspondingMatnr, string plant)
        {
            this.product = product;
            this.correspondingMatnr = correspondingMatnr;
            // An empty plant falls back to the session plant, as in the two-argument constructor.
            this.plant = (plant.Equals(string.Empty) ? this.session.Plant.Werks : plant);
        }

        public string MatNr
        {
            get { return this.product.ProductNumber; }
        }

        protected override void PopulateNewItem(GMItem item)
        {
            item.Plant = this.plant;
            item.MoveMatNr = this.product.ProductNumber;
            item.MovePlant = this.plant;
            // An item without a storage location gets the default location, and the move-to
            // location is then copied from it, so stock stays in one location.
            if (item.StorageLocation.Equals(string.Empty))
            {
                item.StorageLocation = StorageLocation.DefaultStorageLocation;
            }
            item.MoveStoreLoc = item.StorageLocation;
            // Stock type "1" is also the only stock type AllowsContainer accepts.
            item.StockType = "1";

            item.MoveType = ProductRededication;
            // Container status is "02" for a full product and "01" otherwise.
            item.ContainerStatus = (this.product.IsFull) ? "02" : "01";
            item.CorrespondingMatnr = this.correspondingMatnr;
        }

        #region IGoodsMovement member implementations

        public override string Number
        {
            get { return ProductRededication; }
            // Assignments are ignored; the number is always the rededication movement constant.
            set { }
        }

        public string CorrespondingMatnr
        {
            get { return this.correspondingMatnr; }
        }
        #endregion IGoodsMovement member implementations

        public override gmAllowsError AllowsContainer(IContainer container)
        {
            // Gas-code checking is switched on differently per state: for a full product the
            // parameter must be active, for an empty one its value must be exactly "X".
            bool useGascodes = (this.product.IsFull) ? this.session.User.ParameterActive("FILLING_USE_GASCODES") :
                this.session.User.GetParameterValue("FILLING_USE_GASCODES").Equals("X");
            if (useGascodes)
            {
                if ((this.product.IsFull && !container.FullProduct.ProductIsCompatible(this.product.ProductNumber, 
                    false, CompatibilityCheck.fullRededication)) ||
                    (this.product.IsEmpty && !container.EmptyProduct.ProductIsCompatible(this.product.ProductNumber, 
                    false, CompatibilityCheck.emptyRededication)))
                {
                    return gmAllowsError.incompatibleProduct;
                }
            }
            string retestQaStLoc = this.session.User.GetParameterValue("RETEST_QA_STLOC");
            
            // Checks run in order and return the first failure. A container outside the default
            // location and "0002" passes only when RETEST_QA_STLOC is set, equals the container's
            // location, and the product is empty.
            if (!StorageLocation.DefaultStorageLocation.Equals(container.StorageLoc) && 
                !"0002".Equals(container.StorageLoc))
            {
                if (retestQaStLoc.Equals(string.Empty) || !retestQaStLoc.Equals(container.StorageLoc) || 
                    !this.product.IsEmpty)
                {
                    return gmAllowsError.storageLocation;
                }
            }

            if (!"1".Equals(container.StockType))
            {
                return gmAllowsError.stocktype;
            }
            // A full/empty mismatch between container and product is tolerated only for product
            // container types "03" and "05".
            if (!container.IsFull.Equals(this.product.IsFull) &&
                !this.product.ContainerType.Equals("03") && 
                !this.product.ContainerType.Equals("05"))
            {
                return gmAllowsError.status;
            }
            if (!container.ContainerType.Equals(this.product.ContainerType))
            {
                return gmAllowsError.containertype;
            }
            return gmAllowsError.none;
        }

        public override GMAllowsUntrackedError AllowsUntracked(IUntracked untracked)
        {
            bool useGascodes = (this.product.IsFull) ? this.session.User.ParameterActive("FILLING_USE_GASCODES") :
                                                                this.session.User.GetParameterValue("FILLING_USE_GASCODES").Equals("X");
            if (useGascodes)
            {
                // With gas codes on, untracked items are compared only by their full/empty state.
                if ((this.product.IsFull && untracked.Product.IsEmpty) || (this.product.IsEmpty && untracked.Product.IsFull))
                {
                    return new GMAllowsUntrackedError(gmAllowsUntrackedError.incompatibleProduct);
                }
            }

            // The Tracked code read here is the target product's; anything but "02" is rejected.
            if (!this.product.Tracked.Equals("02"))
            {
                return new GMAllowsUntrackedError(gmAllowsUntrackedError.tracked);
            }
            return new GMAllowsUntrackedError(gmAllowsUntrackedError.none);
        }
    }
}
