/*
 * Collects the containers of one filling run, grouped into one Filling per product, along with the
 * station, storage location, booking date and batch number. It works in one of two modes.
 * SetProduct fixes a single product and creates its Filling at once. SetProductGroup leaves the
 * product empty, and GetFilling4ProductGroup then adds a Filling for each matching product.
 * Several properties read from the first Filling, and CheckProductPressure keeps all Fillings at
 * one pressure. The pallet and duplicate-scan helpers search every Filling by container id or
 * barcode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Printing.Layout;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Process
{
    public class FillBatch: IPrintableContent
    {
        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Keyed by product, and replaced with a new dictionary each time the product or group is
        /// set.
        /// </summary>
        private Dictionary<Product, Filling> fillings = new Dictionary<Product, Filling>();

        private Product product;
        private ProductGroup productGroup;

        private string bookingDate;
        private FillingStation fillingStation;
        private string batchNumber = string.Empty;
        private StorageLocation storageLocation;
        private bool autoCrossBorderMovement;
        private bool trackedUsedAsUntracked;

        private bool completed;

        public Product Product
        {
            get { return product; }
        }

        public ProductGroup ProductGroup
        {
            get { return productGroup; }
        }

        public string ProductCategory
        {
            get 
            {                
                // Takes whichever Filling the dictionary enumerates first; an empty batch gives an
                // empty string.
                Dictionary<Product, Filling>.ValueCollection.Enumerator e = fillings.Values.GetEnumerator();
                if (!e.MoveNext())
                    return string.Empty;
                return e.Current.Product.ProductCategory;            }
        }

        public string ProductSegment
        {
            get
            {
                Dictionary<Product, Filling>.ValueCollection.Enumerator e = fillings.Values.GetEnumerator();
                if (!e.MoveNext())
                    return string.Empty;
                // Follows the same first-Filling rule as ProductCategory.
                return e.Current.Product.ProductSegment;
            }
        }               

        public string BookingDate
        {
            get { return bookingDate; }
            set { this.bookingDate = value; }
        }

        public FillingStation FillingStation
        {
            get { return fillingStation; }
            set
            {
                fillingStation = value;
            }
        }

        public string BatchNumber
        {
            get { return batchNumber; }
            // The number, together with each Filling's BestBeforeDate, is pushed onto every
            // container already in the batch. Containers added later get neither until this is set
            // again.
            set
            {
                batchNumber = value;
                foreach (KeyValuePair<Product, Filling> content in fillings)
                {
                    foreach (IBatchable container in content.Value.Container)
                    {
                        container.BatchNumber = batchNumber;
                        container.BestBeforeDate = content.Value.BestBeforeDate;
                    }
                }
            }
        }

        public StorageLocation StorageLocation
        {
            get { return storageLocation; }
            set
            {
                storageLocation = value;
            }
        }

        public string InspectionPlan
        {
            get
            {
                // Looks only at the first Filling, and gives null when there are no Fillings or
                // that Filling has no process order.
                foreach (KeyValuePair<Product, Filling> content in fillings)
                {
                    if (content.Value.ProcessOrder == null)
                        return null;
                    return content.Value.ProcessOrder.InspectionPlan;
                }
                return null;
            }
        }

        public bool AutoCrossBorderMovement
        {
            get { return autoCrossBorderMovement; }
            set { autoCrossBorderMovement = value; }
        }

        public bool TrackedUsedAsUntracked
        {
            get { return trackedUsedAsUntracked; }
            set { trackedUsedAsUntracked = value; }
        }

        public bool IsProductSpecified
        {
            get { return (product != null); }
        }



        public bool IsProductInformationAvailable
        {
            get { return (product != null) || (productGroup != null); }
        }

        public bool IsConfigurable
        {
            get { return (product != null) && product.IsConfigurable; }
        }

        public bool IsSelectedProductAllowedAtFillstation
        {
            get
            {
                // Without a station, or with neither a product nor a group, nothing is allowed.
                if (fillingStation == null || (product == null && productGroup == null))
                    return false;
                // A set product decides on its own; the group is checked only in group mode, when
                // the product is null.
                return (product != null && fillingStation.AllowsProduct(product)) 
                    || (productGroup != null && product == null && fillingStation.AllowsProductGroup(productGroup));
            }
        }

        public bool IsCalibrationOk
        {
            get
            {
                // The check fails only when a station is set, that station is not calibrated, and
                // a batch-managed product is specified. Every other case, including group mode,
                // passes.
                if(fillingStation == null || fillingStation.Calibration || !IsProductSpecified || !product.IsBatchManaged)
                {
                    return true;
                }
                return false;
            }
        }

       

        public bool IsTrackedHandling
        {
            get
            {
                // Group mode always counts as tracked handling; with a product, it counts when
                // that product is tracked or empty.
                return (!IsProductSpecified && productGroup != null) || (IsProductSpecified && (product.IsTracked || product.IsEmpty));
            }
        }

        public bool IsBatchManaged
        {
            get
            {
                // In group mode the result is true if the product of any Filling is batch managed.
                if (IsProductSpecified)
                    return product.IsBatchManaged;
                foreach (KeyValuePair<Product, Filling> content in fillings)
                {
                    if (content.Value.Product.IsBatchManaged)
                        return true;
                }
                return false;
            }
        }

        public bool IsBatchManagedOrSplitValidation
        {
            get
            {
                // Follows the same pattern as IsBatchManaged, using IsBatchOrSplitValuation.
                if (IsProductSpecified)
                    return product.IsBatchOrSplitValuation;
                foreach (KeyValuePair<Product, Filling> content in fillings)
                {
                    if (content.Value.Product.IsBatchOrSplitValuation)
                        return true;
                }
                return false;
            }
        }

        public bool IsCompleted
        {
            get { return completed; }
            set { completed = value; }
        }

        public bool HasUnpalletizedCylinder
        {
            get
            {
                bool hasUnpalletizedCylinder = false;
                foreach (Filling filling in fillings.Values)
                {
                    foreach (IBatchable cont in filling.Container)
                    {
                        // Any container that is a Cylinder counts, whatever the product's
                        // container type. The break ends only the inner loop, but by then the
                        // result is already true.
                        if (cont is Cylinder)
                        {
                            if ((cont as Cylinder).IsPalletized == false)
                            {
                                hasUnpalletizedCylinder = true;
                                break;
                            }
                        }
                    }
                }

                return hasUnpalletizedCylinder;
            }
        }


        public ContainerType RequiredContainerType
        {
            get
            {
                if (!IsProductSpecified)
                    return ContainerType.None;
                return product.TypeOfContainer;
            }
        }

        public List<IBatchable> Container
        {
            get
            {
                // A new list is built on every read, so changing the returned list does not change
                // the batch.
                List<IBatchable> containers = new List<IBatchable>();
                foreach (KeyValuePair<Product, Filling> currentFilling in fillings)
                {
                    containers.AddRange(currentFilling.Value.Container);
                }
                return containers;
            }
        }

        public List<IBatchable> Cylinder
        {
            get
            {
                List<IBatchable> allCylinders = new List<IBatchable>();
                foreach (KeyValuePair<Product, Filling> currentFilling in fillings)
                {
                    // Only Fillings whose product uses cylinders contribute, so Pallets and
                    // UnpalletizedCylinder see only those containers.
                    if(currentFilling.Value.Product.TypeOfContainer.Equals(ContainerType.Cylinder))
                        allCylinders.AddRange(currentFilling.Value.Container);
                }
                return allCylinders;
            }
        }

        public List<IBatchable> UnpalletizedCylinder
        {
            get
            {
                List<IBatchable> unpalletizedCyl = new List<IBatchable>();
                foreach (Filling filling in fillings.Values)
                {
				// only used, when fillbatch type or product type is cylinder
                    if (filling.Product.TypeOfContainer.Equals(ContainerType.Cylinder))
                    {
                        foreach (IBatchable cont in filling.Container)
                        {
                            if ((cont as Cylinder).IsPalletized == false)
                            {
                                unpalletizedCyl.Add(cont);
                            }
                        }
                    }
                }
                return unpalletizedCyl;
            }
        }

        public List<Pallet> Pallets
        {
            get
            {
                List<Pallet> retPals = new List<Pallet>();
                Cylinder cyl;
                foreach (IBatchable cont in Cylinder)
                {
                    cyl = cont as Cylinder;
                    // Each pallet appears once, even when several of its cylinders are in the
                    // batch.
                    if (cyl.Pallet != null && !retPals.Contains(cyl.Pallet))
                        retPals.Add(cyl.Pallet);
                }
                return retPals;
            }
        }

        public List<ContainerListPosition> ContainerListPositions
        {
            get
            {
                List<ContainerListPosition> listPositions = new List<ContainerListPosition>();
                foreach (Filling filling in fillings.Values)
                {
                    foreach (IBatchable cont in filling.Container)
                    {
                        // Palletized cylinders are left out; every other container gets a position
                        // carrying its Filling's product.
                        if (!(cont is Cylinder && (cont as Cylinder).IsPalletized))
                        {
                            listPositions.Add(new ContainerListPosition(cont as IContainer, filling.Product));
                        }
                    }
                }
                return listPositions;
            }
        }

        public Pressure Pressure
        {
            get
            {
                // The first Filling's product pressure stands for the whole batch; an empty batch
                // is Undetermined.
                foreach (Filling filling in fillings.Values)
                {
                    return filling.Product.Pressure;
                }
                return Pressure.Undetermined;
            }
        }

        public string Description
        {
            get
            {
                // In group mode the text is the group description followed by the pressure text;
                // in product mode it is the description of the Filling's product. Both read
                // through session.FillBatch.
                if (!IsProductSpecified)
                {
                    string description = session.FillBatch.ProductGroup.GetDescription();
                    description += StringUtil.GetPressureString(Pressure);
                    return description;
                }
                else
                {
                    return session.FillBatch.GetFilling().Product.GetProductDescription().Description;
                }
            }
        }


        public void SetProduct(Product product)
        {
            this.product = product;
            // The group is derived from the product, so group-based checks still work in product
            // mode.
            this.productGroup = ProductGroupUtil.Instance.GetProductGroup(product);
            ClearFillings();
            // Creating the Filling here lets GetFilling() index fillings[product] without a key
            // check.
            CreateFilling();
        }

        public void SetProductGroup(ProductGroup productgroup)
        {
            this.productGroup = productgroup;
            // Group mode starts with no Fillings; GetFilling4ProductGroup creates them per
            // product.
            this.product = null;
            ClearFillings();
        }

        private void ClearFillings()
        {
            fillings = new Dictionary<Product, Filling>();
        }


        private Filling CreateFilling()
        {
            if (product != null)
                return CreateFilling(product);
            return null;
        }

        private Filling CreateFilling(Product product)
        {
            if (product != null)
            {
                // Get-or-create: a second call for the same product returns the existing Filling
                // unchanged.
                if (!fillings.ContainsKey(product))
                {
                    fillings.Add(product, new Filling());
                    fillings[product].Product = product;
                }
                return fillings[product];
            }
            return null;
        }

        public Filling GetFilling()
        {
            if (!IsProductSpecified)
                return null;
            return fillings[product];
        }

        public Filling GetFilling(Product product)
        {
            // In product mode the argument is ignored, and the single Filling is returned.
            if (IsProductSpecified)
                return fillings[this.product];
            if(product != null && fillings.ContainsKey(product))
                return fillings[product];
            return null;
        }

        public bool RemoveFilling(Product product)
        {
            if (product != null && fillings.ContainsKey(product))
            {
                fillings.Remove(product);
                return true;
            }
            return false;
        }

        public Filling GetFilling4ProductGroup(Product initialProduct)
        {
            Filling f = null;
            // Without a group or a station, no Filling is made and null is returned.
            if (productGroup != null && fillingStation != null)
            {
                // A product whose group matches and that the station allows is used as it is. Any
                // other product, including one from the group that the station refuses, goes
                // through ExchangeGasCode.
                if (productGroup.GasCode.Equals(initialProduct.ProductGroup) && fillingStation.AllowsProduct(initialProduct))
                {
                    // A pressure that differs from the batch's rejects the product, so one batch
                    // never mixes pressures.
                    if(CheckProductPressure(initialProduct))
                        f = CreateFilling(initialProduct);
                    else
                        return null;
                }
                else
                {
                    // If the exchange gives null, or a product the station does not allow, f stays
                    // null.
                    Product p = initialProduct.ExchangeGasCode(productGroup);
                    if (p != null)
                    {
                        if (fillingStation.AllowsProduct(p))
                        {
                            if(CheckProductPressure(p))
                                f = CreateFilling(p);
                            else
                                return null;
                        }
                    }
                }
            }
            return f;
        }

        

        public List<Product> GetProducts4Group()
        {
            List<Product> products = new List<Product>();
            if (productGroup != null && fillingStation != null)
            {
                products = fillingStation.GetAllowedProducts4Group(productGroup);
            }
            return products;
        }

        public void Clear()
        {
            // Reapplying the current selection swaps in an empty dictionary and drops every
            // Filling and container. In product mode one empty Filling is created again.
            if (IsProductSpecified)
                SetProduct(product);
            else
                SetProductGroup(productGroup);
        }

        public void PerformProductCorrection()
        {
            foreach (KeyValuePair<Product, Filling> currentFilling in fillings)
            {
                currentFilling.Value.PerformProductCorrection();
            }
        }

        public void RemoveContainer(IContainer container)
        {
            foreach (KeyValuePair<Product, Filling> currentFilling in fillings)
            {
                foreach (IBatchable currentContainer in currentFilling.Value.Container)
                {
                    // Matches by barcode or container id. The return straight after Remove ends
                    // the loop before it runs on over the changed list.
                    if (currentContainer.Barcode.Equals(container.Barcode) || currentContainer.ContainerId.Equals(container.ContainerId))
                    {
                        currentFilling.Value.Container.Remove(currentContainer);
                        return;
                    }
                }
            }
        }

        public List<Filling> GetFillings()
        {
            List<Filling> list = new List<Filling>();
            // Returns a copy, so callers may change the list without touching the dictionary.
            list.AddRange(fillings.Values);
            return list;
        }

        public bool ContainerAlreadyScanned(IContainer container, bool checkPalletized)
        {
            foreach (Filling filling in fillings.Values)
            {
                foreach (IBatchable currentContainer in filling.Container)
                {
                    if (currentContainer.ContainerId.Equals(container.ContainerId) || currentContainer.Barcode.Equals(container.Barcode))
                    {
                        // When checkPalletized is set, a match that is a palletized cylinder
                        // throws FilledCylinderAlreadyPalletisedException instead of returning
                        // true.
                        if (checkPalletized && currentContainer is Cylinder && (currentContainer as Cylinder).IsPalletized)
                        {
                            throw new FilledCylinderAlreadyPalletisedException(currentContainer as Cylinder);
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        public bool PalletAlreadyInUse(Pallet pallet)
        {
            foreach (Pallet currentPallet in Pallets)
            {
                // Pallets match by container id. If the barcode differs, the pallet takes the
                // argument's barcode and copies it to the PalletBarcode of each of its cylinders
                // before true is returned.
                if (currentPallet.ContainerId.Equals(pallet.ContainerId))
                {
                    if (!currentPallet.Barcode.Equals(pallet.Barcode))
                    {
                        currentPallet.Barcode = pallet.Barcode;
                        foreach (Cylinder cyl in currentPallet.Cylinder)
                        {
                            cyl.PalletBarcode = currentPallet.Barcode;
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        public void UpdateUsedPallet(Pallet pallet, Cylinder cylinder)
        {
            foreach (Pallet currentPallet in Pallets)
            {
                if (currentPallet.ContainerId.Equals(pallet.ContainerId))
                {
                    // Given a cylinder, only that cylinder, matched by container id, leaves the
                    // pallet, and its Pallet reference is cleared. The break ends the loop right
                    // after the removal.
                    if (cylinder != null)
                    {
                        foreach (Cylinder cyl in currentPallet.Cylinder)
                        {
                            if (cyl.ContainerId.Equals(cylinder.ContainerId))
                            {
                                currentPallet.Cylinder.Remove(cyl);
                                cylinder.Pallet = null;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Without a cylinder, the pallet drops every cylinder no longer scanned in
                        // this batch. Looping over a ToList copy lets Remove change the real list,
                        // and passing false keeps the palletized check from throwing.
                        foreach (Cylinder cyl in currentPallet.Cylinder.Cast<Cylinder>().ToList())
                        {
                            if (!ContainerAlreadyScanned(cyl, false))
                                currentPallet.Cylinder.Remove(cyl);
                        }
                    }
                }
            }
        }

        public bool CheckProductPressure(Product product)
        {
            Pressure currentPressure = this.Pressure;
            // An empty batch has Undetermined pressure and accepts any product. After that only an
            // equal pressure passes: once the first Filling holds a product at one pressure, a
            // product at another pressure is rejected.
            if (currentPressure.Equals(Pressure.Undetermined))
                return true;
            Pressure newPressure = product.Pressure;
            if (newPressure.Equals(currentPressure))
                return true;
            return false;
        }
    }
}
