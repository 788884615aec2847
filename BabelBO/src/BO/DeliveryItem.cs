using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Objekt für die Verwaltung der Lieferpositionen.
    /// </summary>
    public class DeliveryItem : AItem, IItem, IProductItem, global::Vallalor.Babel.Persistence.IUndoObject
    {
        /// <summary>
        /// worbench type for <see cref="IsClaim" />. "REN" represents a container deposit.
        /// </summary>
        private const string claim = "REN";
        /// <summary>
        /// worbench type for <see cref="IsClaim" />.
        /// </summary>
        private const string claimNonChargeable = "RENN";
        /// <summary>
        /// worbench type for <see cref="IsClaim" />.
        /// </summary>
        private const string claimNonChargeableIt = "ZITR";
        /// <summary>
        /// worbench type for <see cref="IsClaim" />.
        /// </summary>
        private const string claimExchange = "ZZRE";
        /// <summary>
        /// worbench type for <see cref="IsClaim" />.
        /// </summary>
        private const string claimConfigurable = "YREC";
        /// <summary>
        /// worbench type for <see cref="IsClaim" />.
        /// </summary>
        private const string claimConfigurableFree = "ZRKC";
        /// <summary>
        /// worbench type for <see cref="IsClaim" />.
        /// </summary>
        private const string claimConfigurableText = "REX";
        /// <summary>
        /// worbench type for <see cref="IsClaim" />.
        /// </summary>
        private const string claimConsignmentPickup = "KAN";

        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliver = "TAN";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliverCash = "BVN";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliverCashExchange = "ZZBV";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliverCashNonChargeable = "BVNN";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliverCashNonChargeableIt = "ZITB";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliverConfigurable = "TAC";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliverConfigurableExport = "ZXAC";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliverExchange = "ZZTA";
        /// <summary>
        /// for printing
        /// </summary>
        private const string deliverExport = "ZTAN";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliverPackage = "TAL";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliverPackageChargeable = "ZTAL";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliverPackageExchange = "ZZTL";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliverNonChargeable = "KLN";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliverNonChargeablePos = "TANN";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliverNonChargeablePosIt = "ZITT";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliverNonChargeableConf = "ZZTC";
        /// <summary>
        /// for printing
        /// </summary>
        private const string deliverNonChargeableExport = "ZTNN";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />("KL..N").
        /// </summary>
        private const string deliverNonChargeablePosHu = "ZZKL";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliverConsignmentFillUp = "KBN";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliverReturnsPurchaseOrder = "RLN";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliverReturnToVendor = "RLLN";
        /// <summary>
        /// worbench type for <see cref="IsDeliver" />.
        /// </summary>
        private const string deliverZztl = "ZZTL";

        /// <summary>
        /// worbench type for <see cref="IsReturn" />.
        /// </summary>
        private const string returns = "LAN";
        /// <summary>
        /// worbench type for <see cref="IsReturn" />.
        /// </summary>
        private const string returnsDeposit = "ZDEP";
        /// <summary>
        /// worbench type for <see cref="IsReturn" />.
        /// </summary>
        private const string returnsExchange = "ZZLA";

        /// <summary>
        /// worbench type for <see cref="IsComponent" />.
        /// </summary>
        private const string component = "LBN";

        //NL+NLN is Stock, NLC is CC-Inventory

        /// <summary>
        /// worbench type for <see cref="IsStock" />.
        /// </summary>
        private const string stock = "NLN";
        /// <summary>
        /// worbench type for <see cref="IsStock" />.
        /// </summary>
        private const string stockCC = "NLC";

        /// <summary>
        /// worbench type for <see cref="IsService" />.
        /// </summary>
        private const string service = "TAD";
        /// <summary>
        /// worbench type for <see cref="IsService" />.
        /// </summary>
        private const string serviceCashSales = "ZTAD";
        /// <summary>
        /// worbench type for <see cref="IsService" />.
        /// </summary>
        private const string serviceFreeOfCharge = "KLX";

        /// <summary>
        /// result of &quot;<see cref="IsStock" />&quot; and &quot;<see cref="IsReturn" />&quot;
        /// </summary>
        private const string stockReturn = "ZNLR";

        /// <summary>
        /// worbench type for <see cref="IsIndividualPO" />.
        /// </summary>
        private const string individualPO = "TAB";


        /// <summary>
        /// the instance variable for &quot;<see cref="DeliveryItemData" />&quot;
        /// </summary>
        private SapWas.ZMCT_S_DELIVERYITEM deliveryItem;
        /// <summary>
        /// the instance variable for &quot;<see cref="Untracked" />&quot;
        /// </summary>
        private List<IUntracked> untracked = new List<IUntracked>();
        /// <summary>
        /// the instance variable for &quot;<see cref="DeliveredContainer" />&quot;
        /// </summary>
        private List<IContainer> deliveredContainer = new List<IContainer>();
        /// <summary>
        /// the instance variable for &quot;<see cref="Product" />&quot;
        /// </summary>
        private Product product;

        /// <summary>
        /// the instance variable for &quot;<see cref="QuantityDelivered" />&quot;
        /// </summary>
        private decimal quantityDelivered;
        /// <summary>
        /// the instance variable for &quot;<see cref="manager" />&quot;
        /// </summary>
        private Vallalor.Babel.Interface.IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;
        /// <summary>
        /// the instance variable for &quot;<see cref="session" />&quot;
        /// </summary>
        private Session.BabelSession session = Session.BabelSession.Instance;

        private List<IContainer> undoContainer;
        private List<IUntracked> undoUntracked;
        private decimal undoQuantityActual;
        private decimal undoQuantityDelivered;
        private object undoIdentifier = new object();

        /// <summary>
        /// Default construktor.
        /// </summary>
        /// <param name="deliveryItem">the corresponding SAP structure</param>
        public DeliveryItem(SapWas.ZMCT_S_DELIVERYITEM deliveryItem)
        {
            // Copies field by field into a new structure, so later changes through this item do
            // not write to the caller's structure. Fields not listed here keep their defaults.
            this.deliveryItem = new Vallalor.Babel.SapWas.ZMCT_S_DELIVERYITEM();
            this.deliveryItem.BUKRS = deliveryItem.BUKRS;
            this.deliveryItem.CHARG = deliveryItem.CHARG;
            this.deliveryItem.CONTAINERSTATUS = deliveryItem.CONTAINERSTATUS;
            this.deliveryItem.DELIVERY_NUMBER = deliveryItem.DELIVERY_NUMBER;
            this.deliveryItem.ITEM_NUMBER = deliveryItem.ITEM_NUMBER;
            this.deliveryItem.ITEM_TYPE = deliveryItem.ITEM_TYPE;
            this.deliveryItem.LGORT = deliveryItem.LGORT;
            this.deliveryItem.MATNR = deliveryItem.MATNR;
            this.deliveryItem.QUANTITY_ACTUAL = deliveryItem.QUANTITY_ACTUAL;
            this.deliveryItem.QUANTITY_ORDERED = deliveryItem.QUANTITY_ORDERED;
            this.deliveryItem.RECEIVING_PLANT = deliveryItem.RECEIVING_PLANT;
            this.deliveryItem.RECEIVING_STORLOC = deliveryItem.RECEIVING_STORLOC;
            this.deliveryItem.TRACKED = deliveryItem.TRACKED;
            this.deliveryItem.UEPOS = deliveryItem.UEPOS;
            this.deliveryItem.UNIT = deliveryItem.UNIT;
            this.deliveryItem.UPDATEFLAG = deliveryItem.UPDATEFLAG;
            this.deliveryItem.VGBEL = deliveryItem.VGBEL;
            this.deliveryItem.VGBEL_ACCOUNT = deliveryItem.VGBEL_ACCOUNT;
            this.deliveryItem.VGPOS = deliveryItem.VGPOS;
            this.deliveryItem.VGPOS_ACCOUNT = deliveryItem.VGPOS_ACCOUNT;
            this.deliveryItem.WERKS = deliveryItem.WERKS;
            this.deliveryItem.CONTAINERTYPE = deliveryItem.CONTAINERTYPE;
            this.deliveryItem.KDMAT = deliveryItem.KDMAT;
        }

        public DeliveryItem()
        {
            // All string fields start as empty strings, not null, so the Equals calls in the type
            // checks and the ContainerType test in Product do not throw on a new item.
            deliveryItem = new Vallalor.Babel.SapWas.ZMCT_S_DELIVERYITEM();
            deliveryItem.BUKRS = string.Empty;
            deliveryItem.CHARG = string.Empty;
            deliveryItem.CONTAINERSTATUS = string.Empty;
            deliveryItem.DELIVERY_NUMBER = string.Empty;
            deliveryItem.ITEM_NUMBER = string.Empty;
            deliveryItem.ITEM_TYPE = string.Empty;
            deliveryItem.LGORT = string.Empty;
            deliveryItem.MATNR = string.Empty;
            deliveryItem.RECEIVING_PLANT = string.Empty;
            deliveryItem.RECEIVING_STORLOC = string.Empty;
            deliveryItem.TRACKED = string.Empty;
            deliveryItem.UEPOS = string.Empty;
            deliveryItem.UNIT = string.Empty;
            deliveryItem.UPDATEFLAG = string.Empty;
            deliveryItem.VGBEL = string.Empty;
            deliveryItem.VGPOS = string.Empty;
            deliveryItem.WERKS = string.Empty;
            deliveryItem.CONTAINERTYPE = string.Empty;
            deliveryItem.VGBEL_ACCOUNT = string.Empty;
            deliveryItem.VGPOS_ACCOUNT = string.Empty;
            deliveryItem.KDMAT = string.Empty;
        }

        /// <summary>
        /// the unique object identifier
        /// </summary>
        public string Oid
        {
            // Delivery number and item number joined with '#'. It identifies this line for undo
            // registration and as the delivery or picking number on containers and untracked
            // entries.
            get { return DeliveryNumber + "#" + ItemNumber; }
        }

        /// <summary>
        /// the corresponding SAP structure
        /// </summary>
        public Vallalor.Babel.SapWas.ZMCT_S_DELIVERYITEM DeliveryItemData
        {
            get { return deliveryItem; }
        }

        /// <summary>
        /// the company code
        /// </summary>
        public string BuKrs
        {
            get { return deliveryItem.BUKRS; }
            set { deliveryItem.BUKRS = value; }
        }
        /// <summary>
        /// the charge
        /// </summary>
        public string Charge
        {
            get { return deliveryItem.CHARG; }
            set { deliveryItem.CHARG = value; }
        }
        /// <summary>
        /// the delivery number
        /// </summary>
        public string DeliveryNumber
        {
            get { return deliveryItem.DELIVERY_NUMBER; }
            set { deliveryItem.DELIVERY_NUMBER = value; }
        }
        /// <summary>
        /// the item number
        /// </summary>
        public string ItemNumber
        {
            get { return deliveryItem.ITEM_NUMBER; }
            set { deliveryItem.ITEM_NUMBER = value; }
        }
        /// <summary>
        /// the item type
        /// </summary>
        public string ItemType
        {
            get { return deliveryItem.ITEM_TYPE; }
            set { deliveryItem.ITEM_TYPE = value; }
        }
        /// <summary>
        /// the storage location
        /// </summary>
        public string LgOrt
        {
            get { return deliveryItem.LGORT; }
            set { deliveryItem.LGORT = value; }
        }
        /// <summary>
        /// the material number
        /// </summary>
        public string MatNr
        {
            get { return deliveryItem.MATNR; }
            set { deliveryItem.MATNR = value; }
        }
        /// <summary>
        /// the product oid for querying objects
        /// </summary>
        public string ProductOid
        {
            // Company code and material number joined with '#', used as a key for looking up the
            // product.
            get { return BuKrs + "#" + MatNr; }
        }
        /// <summary>
        /// the actual quantity in this item
        /// </summary>
        public decimal QuantityActual
        {
            get { return deliveryItem.QUANTITY_ACTUAL; }
            set { Add2UndoTransaction(); deliveryItem.QUANTITY_ACTUAL = value; }
        }
        /// <summary>
        /// the needed quantity in this item
        /// </summary>
        public decimal QuantityOrdered
        {
            get { return deliveryItem.QUANTITY_ORDERED; }
            set { deliveryItem.QUANTITY_ORDERED = value; }
        }
        /// <summary>
        /// Get the internally counted delivered quantity...(for returns and deposits Bar code deliveries are prohibited)
        /// Use <see cref="QuantityKnownDelivered" /> instead, when you're sure not to handle containers which were not loaded
        /// from offline basis.
        /// </summary>
        public decimal QuantityDelivered
        {
            get { return quantityDelivered; }
            set { Add2UndoTransaction(); quantityDelivered = value; }
        }
        /// <summary>
        /// Wert auf Basis bereits geladener Informationen ... Wird (auch) ermittelt,
        /// wenn es sich um mit Barcode erfasste Rücknahmen handelt.
        /// </summary>
        public decimal QuantityKnownDelivered
        {
            // For returns and claims, only containers that the session already knows offline by
            // barcode are counted. Containers scanned but not loaded offline are left out, so the
            // result can be lower than QuantityDelivered.
            get
            {
                if (IsAnyReturn || IsClaim)
                {
                    decimal result = 0;
                    foreach (IContainer container in deliveredContainer)
                    {
                        if (session.GetOfflineContainer(container.Barcode) != null)
                        {
                            // Abgeholter Artikel ist bereits bekannt!
                            result++;
                        }
                    }
                    return result;
                }
                else
                {
                    return quantityDelivered;
                }
            }
        }
        /// <summary>
        /// the uepos
        /// </summary>
        public string UePos
        {
            get { return deliveryItem.UEPOS; }
            set { deliveryItem.UEPOS = value; }
        }
        /// <summary>
        /// the sales unit
        /// </summary>
        public string Unit
        {
            get { return deliveryItem.UNIT; }
            set { deliveryItem.UNIT = value; }
        }
        /// <summary>
        /// the update flag
        /// </summary>
        public string UpdateFlag
        {
            get { return deliveryItem.UPDATEFLAG; }
            set { deliveryItem.UPDATEFLAG = value; }
        }
        /// <summary>
        /// the order number
        /// </summary>
        public string VgBel
        {
            get { return deliveryItem.VGBEL; }
            set { deliveryItem.VGBEL = value; }
        }
        /// <summary>
        /// the order item number
        /// </summary>
        public string VgPos
        {
            get { return deliveryItem.VGPOS; }
            set { deliveryItem.VGPOS = value; }
        }
        /// <summary>
        /// the plant
        /// </summary>
        public string Werks
        {
            get { return deliveryItem.WERKS; }
            set { deliveryItem.WERKS = value; }
        }
        /// <summary>
        /// the plant
        /// </summary>
        public string ReceivingPlant
        {
            get { return deliveryItem.RECEIVING_PLANT; }
            set { deliveryItem.RECEIVING_PLANT = value; }
        }
        /// <summary>
        /// the plant
        /// </summary>
        public string ReceivingStorLoc
        {
            get { return deliveryItem.RECEIVING_STORLOC; }
            set { deliveryItem.RECEIVING_STORLOC = value; }
        }
        /// <summary>
        /// the status
        /// </summary>
        public string Status
        {
            get { return deliveryItem.CONTAINERSTATUS; }
            set { deliveryItem.CONTAINERSTATUS = value; }
        }
        /// <summary>
        /// Tracked (01) or Untracked (02)
        /// </summary>
        public string Tracked
        {
            get { return deliveryItem.TRACKED; }
            set { deliveryItem.TRACKED = value; }
        }
        /// <summary>
        /// Order number (Zubuchung des Aufladeabzugs  - Abrechnungszweck)
        /// </summary>
        public string VgBelAcc
        {
            get { return deliveryItem.VGBEL_ACCOUNT; }
            set { deliveryItem.VGBEL_ACCOUNT = value; }
        }
        /// <summary>
        /// Order item number (Zubuchung des Aufladeabzugs  - Abrechnungszweck)
        /// </summary>
        public string VgPosAcc
        {
            get { return deliveryItem.VGPOS_ACCOUNT; }
            set { deliveryItem.VGPOS_ACCOUNT = value; }
        }
        /// <summary>
        /// Customer material number (Informational only)
        /// </summary>
        public string KdMat
        {
            get { return deliveryItem.KDMAT; }
            set { deliveryItem.KDMAT = value; }
        }
        /// <summary>
        /// the corresponding product
        /// </summary>
        public Product Product
        {
            get
            {
                //damit der data broker nicht aus allen nähten platzt, wird das unknown product hier in den braokerfürs produkt bestellt,
                //so gibts immer ne Produktnummer und muss man so nicht immer im Code machen.
                if (product == null && !this.ContainerType.Equals(string.Empty))
                {
                    product = Product.getUnknownProduct(this.ContainerType);
                    if (product != null)
                        MatNr = product.ProductNumber;
                }
                return product;
            }
            set
            {
                product = value;

                if (product != null)
                {
                    // An unknown product carries its container type into the ERP structure, so
                    // ContainerType and the lazy lookup above stay consistent.
                    if (product.IsUnknownProduct)
                        deliveryItem.CONTAINERTYPE = product.ContainerTypeUnknownProduct;
                    // A product that is ice bin content forces the line to untracked ("02"),
                    // whatever Tracked held before.
                    if (product.IsIceBinContent)
                        Tracked = "02"; // Eistonnen-Füllgut ist untracked
                }
            }
        }
        /// <summary>
        /// the description in the users login language
        /// </summary>
        public string ProductDescription
        {
            get
            {
                // Uses the field, not the Product property, so the lazy unknown-product lookup
                // does not happen here and a null product throws.
                Vallalor.Babel.BO.ProductDescription description =
                    product.GetProductDescription(BabelAppContext.BabelContext.CultureInfo.TwoLetterISOLanguageName);
                if (description != null) return description.Description;
                else return product.ProductNumber;
            }
        }

        /// <summary>
        /// delivered container
        /// </summary>
        public List<IContainer> DeliveredContainer
        {
            get { return deliveredContainer; }
        }
        /// <summary>
        /// all affected containers
        /// </summary>
        public List<IContainer> AffectedContainers
        {
            // Picked containers come first, followed by delivered containers not already in the
            // list, so a container that is both picked and delivered appears once.
            get
            {
                List<IContainer> result = new List<IContainer>();
                result.AddRange(PickedContainer);

                foreach (IContainer container in DeliveredContainer)
                    if (!result.Contains(container))
                        result.Add(container);

                return result;
            }
        }
        /// <summary>
        /// returns (304)
        /// </summary>
        public List<IUntracked> Untracked
        {
            get { return untracked; }
        }

        /// <summary>
        /// is this item a return item)
        /// </summary>
        public bool IsReturn
        {
            get { return ItemType.Equals(returns); }
        }
        /// <summary>
        /// is this item a claim item
        /// </summary>
        public bool IsClaim
        {
            get
            {
                // Only the exact codes listed count; the comparison is ordinal and case-sensitive,
                // so a code with different case or extra spaces matches none of the categories.
                return ItemType.Equals(claim) || ItemType.Equals(claimNonChargeable) || ItemType.Equals(claimNonChargeableIt)
                         || ItemType.Equals(claimExchange) || ItemType.Equals(claimConfigurableText)
                         || ItemType.Equals(claimConfigurable) || ItemType.Equals(claimConfigurableFree) || ItemType.Equals(claimConsignmentPickup);
            }
        }
        /// <summary>
        /// is this item a standard deliver item
        /// </summary>
        public bool IsDeliver
        {
            get { return ItemType.Equals(deliver); }
        }
        /// <summary>
        /// is this item a deliver cash item
        /// </summary>
        public bool IsDeliverCash
        {
            get { return ItemType.Equals(deliverCash); }
        }
        /// <summary>
        /// is this item a deliver returns purchase order item
        /// </summary>
        public bool IsDeliverReturnsPo
        {
            get { return ItemType.Equals(deliverReturnsPurchaseOrder) || ItemType.Equals(deliverReturnToVendor); }
        }
        /// <summary>
        /// whether this is any deliver
        /// </summary>
        public bool IsAnyDeliver
        {
            get
            {
                // Covers the delivery, cash, package, consignment fill-up, returns purchase order,
                // return-to-vendor and individual PO codes. The deliverZztl code is checked twice
                // and has the same value as deliverPackageExchange.
                return ItemType.Equals(deliver) || ItemType.Equals(deliverCash) || ItemType.Equals(deliverCashExchange)
                 || ItemType.Equals(deliverCashNonChargeable) || ItemType.Equals(deliverCashNonChargeableIt)
                 || ItemType.Equals(deliverConfigurable) || ItemType.Equals(deliverConfigurableExport) || ItemType.Equals(deliverExchange) || ItemType.Equals(deliverExport)
                 || ItemType.Equals(deliverPackage) || ItemType.Equals(deliverPackageChargeable) || ItemType.Equals(deliverZztl)
                 || ItemType.Equals(deliverNonChargeable) || ItemType.Equals(deliverNonChargeablePos) || ItemType.Equals(deliverNonChargeablePosIt)
                 || ItemType.Equals(deliverNonChargeablePosHu) || ItemType.Equals(deliverNonChargeableConf) || ItemType.Equals(deliverNonChargeableExport)
                 || ItemType.Equals(deliverConsignmentFillUp)
                 || ItemType.Equals(deliverReturnsPurchaseOrder) || ItemType.Equals(deliverReturnToVendor) || ItemType.Equals(deliverZztl)
                 || ItemType.Equals(individualPO);
            }
        }
        /// <summary>
        /// whether this is any outbound bound item
        /// </summary>
        public bool IsOutbound
        {
            get
            {
                // Like IsAnyDeliver, but it also includes stock and component lines and excludes
                // none of the delivery codes except deliverPackageExchange's twin, which is
                // present through deliverZztl.
                return ItemType.Equals(deliver) || ItemType.Equals(deliverConfigurable) || ItemType.Equals(deliverConfigurableExport) || ItemType.Equals(deliverExchange) || ItemType.Equals(deliverExport)
                 || ItemType.Equals(deliverPackage) || ItemType.Equals(deliverPackageChargeable) || ItemType.Equals(deliverZztl)
                 || ItemType.Equals(deliverNonChargeable) || ItemType.Equals(deliverNonChargeablePos) || ItemType.Equals(deliverNonChargeablePosIt)
                 || ItemType.Equals(deliverNonChargeablePosHu) || ItemType.Equals(deliverNonChargeableConf) || ItemType.Equals(deliverNonChargeableExport)
                 || ItemType.Equals(deliverReturnsPurchaseOrder) || ItemType.Equals(deliverReturnToVendor)
                 || ItemType.Equals(deliverCash) || ItemType.Equals(deliverCashExchange) || ItemType.Equals(deliverCashNonChargeable) || ItemType.Equals(deliverCashNonChargeableIt)
                 || ItemType.Equals(deliverZztl) || ItemType.Equals(stock) || ItemType.Equals(stockCC) || ItemType.Equals(component) || ItemType.Equals(deliverConsignmentFillUp)
                 || ItemType.Equals(individualPO);
            }
        }
        /// <summary>
        /// whether this is any return (excluding stock return)
        /// </summary>
        public bool IsAnyReturn
        {
            // Includes the stock return code as well as the plain, deposit and exchange returns.
            get { return ItemType.Equals(returns) || ItemType.Equals(stockReturn) || ItemType.Equals(returnsDeposit) || ItemType.Equals(returnsExchange); }
        }

        /// <summary>
        /// whether this is a stock item
        /// </summary>
        public bool IsStock
        {
            get { return ItemType.Equals(stock) || ItemType.Equals(stockCC); }
        }
        /// <summary>
        /// whether this is a component item
        /// </summary>
        public bool IsComponent
        {
            get { return ItemType.Equals(component); }
        }

        /// <summary>
        /// property whether this is a service
        /// </summary>
        public bool IsService
        {
            get { return product != null && (product.IsServiceOffline || product.IsServiceOnline); }
        }

        /// <summary>
        /// property whether this is a service item (printed only on F4 printing)
        /// </summary>
        public bool IsServiceItem
        {
            get { return ItemType.Equals(service); }
        }

        /// <summary>
        /// whether this is for customer owned containers
        /// </summary>
        public bool IsForCustomerOwnedContainers
        {
            get { return product != null && product.IsCustomerOwned; }
        }

        /// <summary>
        /// whether this is an extra load item
        /// </summary>
        public bool IsExtraLoad
        {
            get { return UpdateFlag.Equals("I"); }
        }
        // 01= trackable, TRUE, 02= untrackable, FALSE
        public bool IsTracked
        {
            get { return this.deliveryItem.TRACKED.Equals("01"); }
        }

        /// <summary>
        /// determines whether container, container type, or product itself is relevant for autoservice calculations
        /// </summary>
        /// <param name="availableData">available data to determine service or container type</param>
        /// <param name="product">product</param>
        /// <param name="containerType">container type</param>
        /// <param name="containerStatus">status</param>
        /// <returns>true, when relevant for auto service calculations</returns>
        public bool IsRelevantForAutoService(AvailableDataForQuantity availableData, Product product, string containerType, string containerStatus)
        {
            // Each case dereferences Product, so a null product throws. Enum values without a case
            // return false.
            switch (availableData)
            {
                case AvailableDataForQuantity.Product:
                    return this.Product.Equals(product);
                case AvailableDataForQuantity.ContainerTypeOnly:
                    return this.Product.ContainerType.Equals(containerType);
                case AvailableDataForQuantity.ContainerStatusOnly:
                    return this.Product.IsRelevantStatusForAutoService(containerStatus);
                case AvailableDataForQuantity.ContainerTypeAndStatus:
                    return this.Product.ContainerType.Equals(containerType) && this.Product.IsRelevantStatusForAutoService(containerStatus);
            }
            return false;
        }

        /// <summary>
        /// the needed quantity
        /// </summary>
        public decimal NeededQty
        {
            // Can be negative when more was delivered than ordered.
            get { return QuantityOrdered - QuantityDelivered; }
        }

        /// <summary>
        /// return the amount of untracked still needed to be picked
        /// </summary>
        public decimal NeededUntrackedPickingQty
        {
            get
            {
                // Subtracts the picked untracked quantities from the ordered quantity. For
                // example, 10 ordered and 4 picked leaves 6. The result can be negative.
                decimal result = QuantityOrdered;
                foreach (IUntracked untracked in Untracked)
                    result -= untracked.Quantity;

                return result;
            }
        }
        /// <summary>
        /// the container type
        /// </summary>
        public string ContainerType
        {
            get { return deliveryItem.CONTAINERTYPE; }
            set { deliveryItem.CONTAINERTYPE = value; }
        }

        /// <summary>
        /// add a picked container
        /// </summary>
        /// <param name="container">the container being picked</param>
        public override void AddPickedContainer(IContainer container)
        {
            // QuantityActual is reset to the picked container count after each change, so any
            // untracked quantity added to QuantityActual before is overwritten.
            base.AddPickedContainer(container);
            QuantityActual = PickedContainerCount;
        }

        /// <summary>
        /// remove the picked container
        /// </summary>
        /// <param name="container">the container which was picked and shall be removed</param>
        public override void RemovePickedContainer(IContainer container)
        {
            base.RemovePickedContainer(container);
            QuantityActual = PickedContainerCount;
        }

        /// <summary>
        /// add a delivered untracked quantity
        /// </summary>
        /// <param name="untrackedObj">the untracked object to add</param>
        public void AddDeliveredUntracked(IUntracked untrackedObj)
        {
            Add2UndoTransaction();
            bool flag = false;
            foreach (IUntracked obj in untracked)
            {
                if (obj.ProductNumber.Equals(untrackedObj.ProductNumber) && obj.BatchNumber.Equals(untrackedObj.BatchNumber))
                {
                    flag = true;

                    // Clamps a negative correction so the delivered quantity of the matched entry
                    // cannot drop below zero. For example, with 3 delivered and -5 requested, the
                    // request becomes -3 and the entry ends at 0. The caller's object is changed
                    // in place.
                    if (untrackedObj.Quantity < 0 && -untrackedObj.Quantity > obj.QuantityDelivered)
                        untrackedObj.Quantity = -obj.QuantityDelivered;

                    obj.Add2UndoTransaction();
                    obj.QuantityDelivered += untrackedObj.Quantity;
                    this.QuantityDelivered += untrackedObj.Quantity;
                    break;
                }
            }
            // A new entry is added only for a positive quantity; a negative or zero quantity for
            // an unknown product and batch is ignored. The picked quantity is moved into
            // QuantityDelivered and Quantity is reset to 0, so this entry counts as delivered, not
            // picked.
            if ((!flag) && untrackedObj.Quantity > 0)
            {
                untrackedObj.PickingNumber = Oid;
                untrackedObj.Add2UndoTransaction();
                untrackedObj.QuantityDelivered = untrackedObj.Quantity;
                untrackedObj.Quantity = 0;
                Untracked.Add(untrackedObj);
                untrackedObj.PickingNumber = Oid;
                this.QuantityDelivered += untrackedObj.QuantityDelivered;
            }
        }

        /// <summary>
        /// add an untracked item whether its a returns quantity or an bin stock adjustment
        /// </summary>
        /// <param name="untrackedObj">the return to add</param>
        public void AddPickedUntracked(IUntracked untrackedObj)
        {
            // Works on a clone, so the caller's object is never stored or changed here. Only a new
            // entry adds the clone itself to Untracked.
            IUntracked addReturn = (IUntracked)untrackedObj.Clone();
            IUntracked deleteUntrackedObj = null;
            bool found = false;
            foreach (IUntracked obj in Untracked)
            {
                if (obj.ProductNumber.Equals(addReturn.ProductNumber) && obj.BatchNumber.Equals(addReturn.BatchNumber))
                {
                    found = true;
                    // Clamps a negative picking correction to the entry's current quantity. For
                    // example, with 2 picked and -4 requested, the request becomes -2 and the
                    // entry reaches 0, which then removes it.
                    if (addReturn.Quantity < 0 && -addReturn.Quantity > obj.Quantity)
                        addReturn.Quantity = -obj.Quantity;

                    obj.Quantity += addReturn.Quantity;
                    if (obj.Quantity == 0)
                        deleteUntrackedObj = obj;
                    // QuantityActual is adjusted by the clamped amount, so it stays in step with
                    // the untracked sum even after clamping.
                    QuantityActual += addReturn.Quantity;
                    break;
                }
            }
            // Removal happens after the loop, because removing from Untracked while the foreach is
            // still running would throw.
            if (deleteUntrackedObj != null)
            {
                Untracked.Remove(deleteUntrackedObj);
            }
            if ((!found) && addReturn.Quantity > 0)
            {
                Untracked.Add(addReturn);
                QuantityActual += addReturn.Quantity;
            }
        }

        /// <summary>
        /// clear the picked items
        /// </summary>
        public override void ClearPickedItems()
        {
            base.ClearPickedItems();
            untracked.Clear();
            // QuantityActual is reset to 0 after the untracked list is cleared, so the picked
            // state starts from zero.
            QuantityActual = 0;
        }

        /// <summary>
        /// add a delivered container
        /// </summary>
        /// <param name="container">the container that was delivered</param>
        public void AddDeliveredContainer(IContainer container)
        {
            // A container can be delivered only once per item; this check runs before the undo
            // registration, so a rejected call leaves no undo entry.
            if (deliveredContainer.Contains(container))
                throw new Vallalor.Babel.Exceptions.ContainerAlreadyDeliveredException();
            Add2UndoTransaction();
            deliveredContainer.Add(container);
            // Each container counts as one unit of delivered quantity, and the container records
            // this item's Oid as its delivery number.
            QuantityDelivered++;
            container.DeliveryNumber = Oid;
        }
        /// <summary>
        /// remove a delivered container
        /// </summary>
        /// <param name="container">the container that was delivered and shall be removed</param>
        public void RemoveDeliveredContainer(IContainer container)
        {
            // Uses the stored instance when the container is found, so its delivery number is
            // cleared. When it is not found, the given container is cleared instead and
            // QuantityDelivered is still decremented, even though the list does not change.
            IContainer delivered = GetDeliveredInstance(container);
            Add2UndoTransaction();
            deliveredContainer.Remove(delivered);
            delivered.DeliveryNumber = string.Empty;
            QuantityDelivered--;
        }
        /// <summary>
        /// get a delivered container by index
        /// </summary>
        /// <param name="index">the index</param>
        /// <returns>the delivered container</returns>
        public IContainer GetDeliveredContainer(int index)
        {
            // Out-of-range indexes, including the -1 from IndexOf, give null instead of throwing.
            if (deliveredContainer.Count > index && index > -1)
            {
                return deliveredContainer[index];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// the amount of delivered container
        /// </summary>
        public int DeliveredContainerCount
        {
            get
            {
                return deliveredContainer.Count;
            }
        }

        /// <summary>
        /// returns the instance given from the object layer for a delivered container
        /// </summary>
        /// <param name="container">a container</param>
        /// <returns>the delivered instance, or the given container when it is not delivered</returns>
        public IContainer GetDeliveredInstance(IContainer container)
        {
            // IndexOf and Contains rely on the container's Equals, so a different instance that
            // counts as equal is mapped back to the stored one.
            IContainer cnt = GetDeliveredContainer(deliveredContainer.IndexOf(container));
            if (cnt == null) return container; else return cnt;
        }

        /// <summary>
        /// determines whether the given container is already delivered
        /// </summary>
        /// <param name="container">a container</param>
        /// <returns>true, when the container is already delivered</returns>
        public bool ContainerIsAlreadyDelivered(IContainer container)
        {
            return deliveredContainer.Contains(container);
        }

        /// <summary>
        /// determines whether this item is of a given delivery item type
        /// </summary>
        /// <param name="deliveryItemType">the delivery item type</param>
        /// <returns>true, when the given type fits this item</returns>
        public bool IsFittingItemType(DeliveryItemType deliveryItemType)
        {
            switch (deliveryItemType)
            {
                case DeliveryItemType.Outbound:
                    return IsOutbound;
                case DeliveryItemType.AnyDeliver:
                    return IsAnyDeliver;
                case DeliveryItemType.Component:
                    return IsComponent;
                case DeliveryItemType.DeliverReturnsPo:
                    return IsDeliverReturnsPo;
                case DeliveryItemType.AnyReturn:
                    return IsAnyReturn;
                case DeliveryItemType.Return:
                    return IsReturn;
                case DeliveryItemType.Stock:
                    return IsStock;
                case DeliveryItemType.Claim:
                    return IsClaim;
                case DeliveryItemType.Service:
                    return IsService;
            }
            return false;
        }

        /// <summary>
        /// determines whether this item is of a given delivery item type
        /// </summary>
        /// <param name="deliveryItemType">the delivery item type</param>
        /// <param name="babelIsOnline">determines, whether Babel on- or offline, items with zero quantity are only displayed offline</param>
        /// <returns>true, when the given type fits this item</returns>
        public bool IsFittingItemType(DeliveryItemType deliveryItemType, bool babelIsOnline)
        {
            // Service products are always excluded. Lines with zero ordered and zero delivered
            // quantity count only while offline. Product must not be null here, which requires a
            // non-empty ContainerType or a product that has been set.
            return IsFittingItemType(deliveryItemType)
                && !this.Product.IsServiceOffline && !this.Product.IsServiceOnline
                && (QuantityOrdered != 0 || QuantityDelivered != 0 || !babelIsOnline);
        }

        /// <summary>
        /// Converts the languages specific DeliveryItemType to basis WB type
        /// </summary>
        /// <param name="deliveryItemType">the language specific delivery item type</param>
        /// <returns>the WB delivery item type</returns>
        private static string MapItemType2String(DeliveryItemType deliveryItemType)
        {
            // The broad categories have no single item type and map to an empty string, so callers
            // cannot tell them apart from an unmapped value.
            switch (deliveryItemType)
            {
                case DeliveryItemType.Outbound:
                    return string.Empty; // outbound is not distinct to a specific item type
                case DeliveryItemType.AnyDeliver:
                    return string.Empty; // any deliver is not distinct to a specific item type
                case DeliveryItemType.AnyReturn:
                    return string.Empty; // any return is not distinct to a specific item type
                case DeliveryItemType.Component:
                    return component;
                case DeliveryItemType.DeliverReturnsPo:
                    return deliverReturnsPurchaseOrder;
                case DeliveryItemType.Return:
                    return returns;
                case DeliveryItemType.Stock:
                    return stock;
                case DeliveryItemType.Claim:
                    return claim;
                case DeliveryItemType.Service:
                    return service;
            }
            return string.Empty;
        }

        /// <summary>
        /// Converts the SAP delivery type plus additional info to a WB item type
        /// </summary>
        /// <param name="deliveryItemType">the SAP delivery type</param>
        /// <param name="status">"01" for empty and "02" for full status</param>
        /// <param name="deliverytype">the SAP delivery type</param>
        /// <param name="isConfigurable">determines whether the item is a configurable product</param>
        /// <param name="isFreeOfCharge">determines whether the item is a free to charge item</param>
        /// <param name="orderType">the SAP order type</param>
        /// <returns>the determined WB item type</returns>
        public static string MapItemType2String(DeliveryItemType deliveryItemType, string status,  string deliverytype, bool isConfigurable, bool isFreeOfCharge, string orderType)
        {
            // Maps the delivery type code, container status ("01" empty, "02" full),
            // configurability, free-of-charge flag and order type to an item type. Codes that are
            // not listed give an empty string, except in the stock case, which falls back to
            // stock.
            switch (deliveryItemType)
            {
                case DeliveryItemType.Outbound:
                case DeliveryItemType.AnyDeliver:

                    switch (deliverytype)
                    {
                        // For this code, an empty container is a return; a full one is a claim,
                        // the configurable variant when isConfigurable is true.
                        case "02": // returns or claims
                            if (status.Equals("01")) // empty
                                return returns;
                            else
                            {
                                if (isConfigurable)
                                    return claimConfigurable;
                                else
                                    return claim;
                            }
                        case "01": // package deliver or chargeable/non chargeable
                        case "14":
                        case "05":
                        case "08":
                            // For a full container, free of charge takes precedence over order
                            // type "KL". An empty container always maps to package delivery,
                            // whatever the flags say.
                            if (status.Equals("02")) // full
                            {
                                if (isFreeOfCharge)
                                    return deliverNonChargeablePos;
                                else
                                {
                                    if (orderType.Equals("KL")) // KL - non chargeable deliver
                                        return deliverNonChargeable;
                                    else
                                        return deliver;
                                }
                            }
                            else // empty
                                return deliverPackage;
                        case "06": // cash sales
                            if (status.Equals("02")) // full
                                return deliverCash;
                            else // empty
                                return deliverPackage;
                        case "03": // dynamic
                            return stock;
                        case "04": // components
                            return component;
                        case "07": // consignment
                            return stockCC;
                        case "12": // returns purchase order
                            return deliverReturnsPurchaseOrder;
                    }
                    return string.Empty;

                case DeliveryItemType.AnyReturn: // any return is not distinct to a specific item type
                    switch (deliverytype)
                    {
                        case "01":
                        case "14":
                        case "06":
                        case "02":
                        case "05":
                        case "08":
                        case "11": // LA, ZDEP, ZZLA = normal return
                            return returns;
                        case "03":
                        case "07": // CC-Inventory Refused Goods
                            return stockReturn;
                    }
                    return string.Empty;

                case DeliveryItemType.Claim:
                    // A claim with an empty container is mapped to a plain return. For a full
                    // container, the configurable flag is checked before the consignment pickup
                    // code "15".
                    if (status.Equals("01")) // empty container (was returned)
                        return returns;
                    else
                    {
                        if (isConfigurable)
                        {
                            return claimConfigurable;
                        }
                        else
                        {
                            // claimConsignmentPickup "KAN"
                            if (deliverytype.Equals("15")) // Consignment pickup 
                                return claimConsignmentPickup;

                            return claim;
                        }
                    }
                case DeliveryItemType.Service:
                    switch (deliverytype)
                    {
                        case "06":
                        case "66":
                            return serviceCashSales;
                        default:
                            {
                                if (orderType.Equals("KL"))
                                    return serviceFreeOfCharge;
                                else
                                    return service;
                            }
                    }
                case DeliveryItemType.Stock:
                    switch (deliverytype)
                    {
                        case "03":
                            return stock;
                        case "07":
                            return stockCC;
                    }
                    return stock;
            }
            // Types without a case here, such as Component, Return and DeliverReturnsPo, fall back
            // to the simple mapping.
            return MapItemType2String(deliveryItemType);
        }

        /// <summary>
        /// Matches by batch number only, not by product, and stops at the first match. If two
        /// products share a batch, only the first one found is counted.
        /// </summary>
        public decimal DeliveredUntrackedQty(IUntracked ut)
        {
            decimal result = 0;
            foreach (IUntracked untracked in Untracked)
            {
                if (untracked.BatchNumber.Equals(ut.BatchNumber))
                {
                    result = result + untracked.QuantityDelivered;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Same batch-only, first-match rule as DeliveredUntrackedQty, but it returns the picked
        /// Quantity instead.
        /// </summary>
        public decimal PickedUntrackedQty(IUntracked ut)
        {
            decimal result = 0;
            foreach (IUntracked untracked in Untracked)
            {
                if (untracked.BatchNumber.Equals(ut.BatchNumber))
                {
                    result = result + untracked.Quantity;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Switches the item type between its standard and cash-sales variants. Other codes, and
        /// item types that do not match the expected current type, leave ItemType unchanged.
        /// IsService depends on the product, not on ItemType.
        /// </summary>
        internal void UpdateItemType(string value)
        {
            switch (value)
            {
                case "01": // package deliver/service
                    {
                        if (IsDeliverCash)
                            ItemType = deliver;
                        else if (IsService)
                            ItemType = service;
                        return;
                    }
                case "06": // cash sales
                    {
                        if (IsDeliver) ItemType = deliverCash;
                        else if (IsService) ItemType = serviceCashSales;
                        return;
                    }
            }
        }

        #region IUndoObject Members

        public override object GetIdentifier()
        {
            return GetType().ToString() + "#" + Oid;
        }


        #endregion

        #region IItem Members

        public DisplayType DisplayType
        {
            get { return DisplayType.All; }
        }

        public string DisplayedDescription
        {
            get
            {
                Vallalor.Babel.BO.Product tmpProduct = Product;
                if (tmpProduct != null)
                {
                    Vallalor.Babel.BO.ProductDescription description = tmpProduct.GetProductDescription();
                    if (description != null)
                        return description.Description;
                    else
                        return tmpProduct.ProductNumber;
                }
                return MatNr;
            }
        }

        public string DisplayedMaterialNumber
        {
            get { return this.MatNr; }
        }

        public decimal DisplayedQuantityActual
        {
            get
            {
                // During delivery transactions the delivered quantity is shown; otherwise the
                // picked quantity is shown. The Truncate step removes trailing scale, so 5.000
                // displays as 5 while 2.5 stays 2.5.
                switch (session.Transaction.Transaction)
                {
                    case Transaction.Transactions.OnlineDelivery:
                    case Transaction.Transactions.OnlineDeliveryReturn:
                    case Transaction.Transactions.OnlineDeliveryClaim:
                    case Transaction.Transactions.OfflineDelivery:
                    case Transaction.Transactions.OfflineDeliveryReturn:
                    case Transaction.Transactions.OfflineDeliveryClaim:
                        if (QuantityDelivered != decimal.Truncate(QuantityDelivered)) return QuantityDelivered;
                        return decimal.Truncate(QuantityDelivered);
                }
                if (QuantityActual != decimal.Truncate(QuantityActual)) return QuantityActual;
                return decimal.Truncate(QuantityActual);
            }
        }

        public decimal DisplayedQuantityOrdered
        {
            get
            {
                if (QuantityOrdered != decimal.Truncate(QuantityOrdered)) return QuantityOrdered;
                return decimal.Truncate(QuantityOrdered);
            }            
        }

        public string DisplayedSalesUnit
        {
            get
            {
                if (Product != null)
                    return Product.GetUnitDescription();
                return Unit;
            }
        }

        public string DisplayedStatus
        {
            get
            {
                if (Product != null)
                {
                    if (Product.IsFull) return manager.GetString("FULL");
                    else return manager.GetString("EMPTY");
                }
                else
                {
                    if (Status == "02") return manager.GetString("FULL");
                    else return manager.GetString("EMPTY");
                }
            }
        }

        public string DisplayedVolume
        {
            get { return Product.Volum.ToString(); }
        }

        public string DisplayedVolumeUnit
        {
            get { return Product.VolEh; }
        }

        public bool IsCustomerOwned
        {
            get { return Product.IsCustomerOwned; }
        }

        public bool IsContainerProduct
        {
            get { return Product.IsContainerProduct; }
        }

        public bool IsError
        {
            get { return false; }
        }

        /// <summary>
        /// Always reports true, and the setter discards its value.
        /// </summary>
        public bool Modified
        {
            get { return true; }
            set { }
        }

        public bool DetailsDisplayed { get; set; }

        #endregion        

        public decimal DisplayedWeight
        {
            // Uses the product field directly, so the lazy unknown-product lookup does not run and
            // a null product throws.
            get { return DisplayedQuantityActual * product.BrGew; }
        }

        public string DisplayedItemType
        {
            get { return ItemType; }
        }

        public string DisplayedStockType
        {
            get { return string.Empty; }
        }

        public string DisplayedStorageLocation
        {
            get { return LgOrt; }
        }

        public string DisplayedContainerType
        {
            get { return product.ContainerType; }
        }

        public string DisplayedSalesOrder
        {
            // Stock lines show the accounting order reference; all other lines show the normal
            // order. Leading zeros are removed for display.
            get { return StringUtil.CutLeadingZeros(IsStock ? VgBelAcc : VgBel); }
        }

        public string DisplayedSalesOrderItem
        {
            get { return StringUtil.CutLeadingZeros(IsStock ? VgPosAcc : VgPos); }
        }

        #region IUndoObject Members

        public void Add2UndoTransaction()
        {
            // The item is registered only while an undo transaction is running; outside one,
            // changes cannot be undone.
            if (Persistence.PersistenceConnection.Instance.UndoTransactionRunning)
                Persistence.PersistenceConnection.Instance.AddUndoObject(this, Oid);
        }

        /// <summary>
        /// Captures the undo state. The lists are new, but their elements are the same container
        /// and untracked objects, so each element's own state has to be restored by that object's
        /// own undo.
        /// </summary>
        public void CloneUndoData()
        {
            undoContainer = new List<IContainer>();
            foreach (IContainer container in deliveredContainer)
            {
                undoContainer.Add(container);
            }

            undoUntracked = new List<IUntracked>();
            foreach (IUntracked untr in untracked)
            {
                undoUntracked.Add(untr);
            }

            undoQuantityActual = QuantityActual;
            undoQuantityDelivered = QuantityDelivered;
        }

        public void DeleteUndoData()
        {
            undoContainer = null;
            undoUntracked = null;
            undoQuantityActual = 0;
            undoQuantityDelivered = 0;
        }

        /// <summary>
        /// Restores the lists and quantities captured by CloneUndoData. It requires a prior
        /// CloneUndoData, because after DeleteUndoData both undo lists are null and the loops below
        /// would throw.
        /// </summary>
        public void PerformUndo()
        {
            deliveredContainer.Clear();
            foreach (IContainer container in undoContainer)
            {
                deliveredContainer.Add(container);
            }

            untracked.Clear();
            foreach (IUntracked untr in undoUntracked)
            {
                untracked.Add(untr);
            }

            // These go through the property setters, so Add2UndoTransaction runs again; while an
            // undo transaction is still running, this item registers itself once more under its
            // Oid.
            QuantityActual = undoQuantityActual;
            QuantityDelivered = undoQuantityDelivered;
        }

        public int UndoIdentifier
        {
            // The hash code of a private object created with the instance; it stays stable for
            // this object's lifetime and is distinct from other instances only as far as hash
            // codes differ.
            get { return undoIdentifier.GetHashCode(); }
        }

        #endregion
    }
}
