/*
 * Models one delivery document on top of a ZMCT_S_DELIVERY header record, which most properties
 * read and write directly, plus local state such as customers, header text, claims and values. The
 * delivery-type code in that record drives the Is* flags, which combine into the Allows* rules and
 * into the item-type choices used when items are filtered and summed. Item-level queries walk the
 * inherited Items collection and add up picked, delivered or ordered quantities per product or
 * item type. Setting Number rebuilds the storage-location determinator, and setting DeliveryType
 * pushes the new type into every item. Undo support keeps shallow copies of the item and claim
 * lists, and CloneUndoData must run before PerformUndo.
 */
namespace Vallalor.Babel.BO
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Vallalor.Babel.BO.Util;
    using Vallalor.Babel.Exceptions;
    using Vallalor.Babel.Interface;
    using Vallalor.Babel.Persistence;
    using Vallalor.Babel.Printing.Layout;
    using Vallalor.Babel.SapWas;
    using Vallalor.Babel.Util;

    /// <summary>
    /// The IUndoObject members (Add2UndoTransaction, CloneUndoData, DeleteUndoData, PerformUndo,
    /// UndoIdentifier) sit at the end of the class and work on the Items and Claims lists.
    /// </summary>
    public class Delivery : ADeliverable, IPrintableContent, IUndoObject
    {
        /// <summary>
        /// One static logger is shared by all Delivery instances.
        /// </summary>
        private static readonly ILogger log = Vallalor.Babel.Utility.Logger.LogManager.GetLogger();

        /// <summary>
        /// These delivery-type codes are compared with DELIVERY_TYPE by the Is* properties and by
        /// the switch statements in GetOutboundDeliveryItemType and GetServiceItemType. The
        /// comparison is exact string equality, so a code with padding or different leading zeros
        /// matches no type.
        /// </summary>
        public const string LfArtSdo = "01";
        public const string LfArtClaim = "02";
        public const string LfArtStock = "03";
        public const string LfArtComponent = "04";
        public const string LfArtCostcenter = "05";
        public const string LfArtCashSales = "06";
        public const string LfArtStockCC = "07";
        public const string LfArtProductionOrder = "08";
        public const string LfArtBlankVoucher = "09";
        public const string LfArtCashSalesEC = "66";
        public const string LfArtReturnEmpties = "11";
        public const string LfArtReturnsPo = "12";
        public const string LfArtSdoFreeOfCharge = "13";
        public const string LfArtSdoWithTransport = "14";
        public const string LfArtConsignmentPickup = "15";

        /// <summary>
        /// Marker for a delivery that has no document number yet. IsNew checks that Number starts
        /// with this value, and ResetNewNumber writes it back to the header and the items.
        /// </summary>
        public const string NewNumber = ".";

        /// <summary>
        /// Backing header record. Most string properties below are thin pass-throughs to its
        /// fields, so DeliveryData hands out the same record that these setters change.
        /// </summary>
        private ZMCT_S_DELIVERY delivery;
        private Customer shipToCustomer;
        private Customer soldToCustomer;
        private string shipmentNumber = string.Empty;
        private string offlineTicketNumber = string.Empty;
        private bool pickingProcess = false;
        /// <summary>
        /// Claim deliveries attached to this delivery. The list is created once and never replaced,
        /// so PerformUndo refills it in place rather than swapping it out.
        /// </summary>
        private List<Delivery> claims = new List<Delivery>();
        /// <summary>
        /// Stays empty unless set. AllowsReturns reads it to tell a claim that has a parent from
        /// one that does not.
        /// </summary>
        private string parentNumber = string.Empty;
        private string orderNumber = string.Empty;
        private Costcenter costcenter;
        private ProductionOrder productionOrder;
        private bool open = true;
        /// <summary>
        /// Only read through CreationNumber while the delivery is still new; once it has a real
        /// number, Number is returned instead.
        /// </summary>
        private string creationNumber = string.Empty;
        private decimal netValue;
        private decimal grossValue;
        private decimal taxValue;
        private string pricingUnit;
        /// <summary>
        /// Holder for service-item containers; the setter can replace the whole list, unlike
        /// Claims.
        /// </summary>
        private List<CServiceItemContainer> cServiceItemContainer = new List<CServiceItemContainer>();
        private bool isBlankVoucher;
        private bool isEmptiesStock;
        private bool emptiesStockConfirmStatusChange;
        private string recipientName = string.Empty;
        private string freeText = string.Empty;
        private bool isFreeOfCharge;
        private Rejection rejection;
        private DeliveryHeaderText headerText;
        /// <summary>
        /// Starts with an empty number and is replaced with a fresh determinator each time Number
        /// is set, so a custom one assigned through StLocDeterminator only lasts until the next
        /// Number assignment.
        /// </summary>
        private DeliveryStorageLocationDeterminator stLocDeterminator = new DeliveryStorageLocationDeterminator(string.Empty);
        /// <summary>
        /// Keyed by container object, not by barcode text, so two container instances with equal
        /// barcodes get separate entries. SetBarcodesSavedForOrder fills it and
        /// ClearBarcodesSavedForOrder empties it.
        /// </summary>
        private Dictionary<IContainer, string> barcodesSavedForOrder = new Dictionary<IContainer, string>();

        /// <summary>
        /// Builds a fresh header record and copies the listed fields from the given one, so later
        /// setters on this object write to its own record. The Is* and status checks call Equals on
        /// these fields, so a null DELIVERY_TYPE, STATUS, STO2STEP, DEPALLET_STO or GM_TESTERS_STO
        /// coming in would make those checks throw.
        /// </summary>
        public Delivery(ZMCT_S_DELIVERY delivery)
        {
            this.delivery = new ZMCT_S_DELIVERY();
            this.delivery.BSTDK = delivery.BSTDK;
            this.delivery.BSTKD = delivery.BSTKD;
            this.delivery.BUKRS = delivery.BUKRS;
            this.delivery.DELIVERY_DATE = delivery.DELIVERY_DATE;
            this.delivery.DELIVERY_NUMBER = delivery.DELIVERY_NUMBER;
            this.delivery.DELIVERY_TYPE = delivery.DELIVERY_TYPE;
            this.delivery.MAX_ITEM_NUMBER = delivery.MAX_ITEM_NUMBER;
            this.delivery.ORDER_REASON = delivery.ORDER_REASON;
            this.delivery.SHIPTO_PARTY = delivery.SHIPTO_PARTY;
            this.delivery.SOLDTO_PARTY = delivery.SOLDTO_PARTY;
            this.delivery.SPART = delivery.SPART;
            this.delivery.STATUS = delivery.STATUS;
            this.delivery.UPDATEFLAG = delivery.UPDATEFLAG;
            this.delivery.VKBUR = delivery.VKBUR;
            this.delivery.VKORG = delivery.VKORG;
            this.delivery.VSTEL = delivery.VSTEL;
            this.delivery.VTWEG = delivery.VTWEG;
            this.delivery.EKGRP = delivery.EKGRP;
            this.delivery.STO2STEP = delivery.STO2STEP;
            this.delivery.DEPALLET_STO = delivery.DEPALLET_STO;
            this.delivery.GM_TESTERS_STO = delivery.GM_TESTERS_STO;
            this.delivery.REJECTION_REASON = delivery.REJECTION_REASON;
            this.delivery.BEROT = delivery.BEROT;
            this.delivery.VEHICLE_ID = delivery.VEHICLE_ID;
            this.delivery.DRIVER_ID = delivery.DRIVER_ID;
            this.delivery.DRIVER_NAME = delivery.DRIVER_NAME;
            this.delivery.AUART = delivery.AUART;
        }

        /// <summary>
        /// Starts every listed header field as an empty string so the Equals calls in the Is* and
        /// status properties work on a blank delivery. MAX_ITEM_NUMBER is not set here;
        /// MaxItemNumber copes with that because a failed parse falls back to 0.
        /// </summary>
        public Delivery()
        {
            this.delivery = new ZMCT_S_DELIVERY();
            this.delivery.BSTDK = string.Empty;
            this.delivery.BSTKD = string.Empty;
            this.delivery.BUKRS = string.Empty;
            this.delivery.DELIVERY_DATE = string.Empty;
            this.delivery.DELIVERY_NUMBER = string.Empty;
            this.delivery.DELIVERY_TYPE = string.Empty;
            this.delivery.EKGRP = string.Empty;
            this.delivery.ORDER_REASON = string.Empty;
            this.delivery.SHIPTO_PARTY = string.Empty;
            this.delivery.SOLDTO_PARTY = string.Empty;
            this.delivery.SPART = string.Empty;
            this.delivery.STATUS = string.Empty;
            this.delivery.UPDATEFLAG = string.Empty;
            this.delivery.VKBUR = string.Empty;
            this.delivery.VKORG = string.Empty;
            this.delivery.VSTEL = string.Empty;
            this.delivery.VTWEG = string.Empty;
            this.delivery.STO2STEP = string.Empty;
            this.delivery.DEPALLET_STO = string.Empty;
            this.delivery.GM_TESTERS_STO = string.Empty;
            this.delivery.REJECTION_REASON = string.Empty;
            this.delivery.BEROT = string.Empty;
            this.delivery.VEHICLE_ID = string.Empty;
            this.delivery.DRIVER_ID = string.Empty;
            this.delivery.DRIVER_NAME = string.Empty;
            this.delivery.AUART = string.Empty;
        }

        /// <summary>
        /// Plain flag with no effect on status or items in this class.
        /// </summary>
        public bool PickingProcess
        {
            get { return this.pickingProcess; }
            set { this.pickingProcess = value; }
        }

        /// <summary>
        /// True as soon as one item has a positive actual (picked) quantity; false for a delivery
        /// without items.
        /// </summary>
        public bool HasAnythingPicked
        {
            get
            {
                foreach (DeliveryItem item in this.Items)
                {
                    if (item.QuantityActual > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// True when any item has a positive delivered quantity; an empty Items collection gives
        /// false.
        /// </summary>
        public bool HasAnythingDelivered
        {
            get
            {
                foreach (DeliveryItem item in this.Items)
                {
                    if (item.QuantityDelivered > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Counts an item as scanned if it has any affected container or any untracked entry, even
        /// if quantities are still zero.
        /// </summary>
        public bool HasAnythingScanned
        {
            get
            {
                foreach (DeliveryItem item in this.Items)
                {
                    if (item.AffectedContainers.Count > 0 || item.Untracked.Count > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Uses the language-less GetHeaderText overload, so it is false when headerText is null or
        /// its text for the empty language is empty.
        /// </summary>
        public bool HasHeaderText
        {
            get
            {
                return !GetHeaderText(string.Empty).Equals(string.Empty);
            }
        }

        /// <summary>
        /// Delivering is blocked only for the return-empties, claim and consignment-pickup types;
        /// every other code, including unknown ones, allows it.
        /// </summary>
        public bool AllowsDeliver
        {
            get
            {
                return !IsReturnEmpties && !IsClaim && !IsConsignmentPickup;
            }
        }

        /// <summary>
        /// Returns are blocked for component and returns-PO deliveries, for claims that already
        /// have a ParentNumber, and for stock deliveries not yet saved. Example: a claim with
        /// ParentNumber "4711" gives false, while the same claim with an empty ParentNumber gives
        /// true.
        /// </summary>
        public bool AllowsReturns
        {
            get
            {
                return !IsComponent && !IsReturnsPO && !(IsClaim && !ParentNumber.Equals(string.Empty))
                    && !(IsStock && IsNew);
            }
        }

        /// <summary>
        /// Claims are refused for the listed types and for new stock deliveries; SDO, cash sales,
        /// cost center and the remaining types allow them.
        /// </summary>
        public bool AllowsClaims
        {
            get
            {
                return !IsComponent && !IsCashSalesEc && !IsReturnEmpties && !IsReturnsPO && !IsSdoWithTransport && !IsStockCC
                    && !(IsStock && IsNew);
            }
        }

        /// <summary>
        /// Extra services are refused for component, returns-PO, claim, return-empties, cost
        /// center, production order and consignment-pickup deliveries, and for new stock
        /// deliveries.
        /// </summary>
        public bool AllowsExtraServices
        {
            get
            {
                return !IsComponent && !IsReturnsPO && !IsClaim && !IsReturnEmpties && !IsCostCenter
                    && !IsProductionOrder && !IsConsignmentPickup && !(IsStock && IsNew);
            }
        }

        /// <summary>
        /// A new delivery always allows extra load. Otherwise each customer that is set gets a
        /// veto: the sold-to customer is asked with its own KunNr and true, the ship-to customer
        /// with the header ShipToParty and false. A missing customer is skipped and cannot block.
        /// </summary>
        public bool AllowsExtraLoad
        {
            get
            {
                if (this.IsNew)
                {
                    return true;
                }

                if (soldToCustomer != null && !soldToCustomer.AllowsExtraload(soldToCustomer.KunNr, true))
                {
                    return false;
                }

                if (shipToCustomer != null && !shipToCustomer.AllowsExtraload(ShipToParty, false))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Writes the item-derived MaxItemNumber into the record before returning it, so every read
        /// (including IsUpdated) refreshes MAX_ITEM_NUMBER as a side effect.
        /// </summary>
        public ZMCT_S_DELIVERY DeliveryData
        {
            get
            {
                delivery.MAX_ITEM_NUMBER = MaxItemNumber;
                return delivery;
            }
        }

        public string BuKrs
        {
            get { return delivery.BUKRS; }
            set { delivery.BUKRS = value; }
        }

        public string DeliveryDate
        {
            get { return delivery.DELIVERY_DATE; }
            set { delivery.DELIVERY_DATE = value; }
        }

        /// <summary>
        /// Setting the number also replaces stLocDeterminator with one built for that number,
        /// discarding any determinator set earlier through StLocDeterminator.
        /// </summary>
        public override string Number
        {
            get { return this.delivery.DELIVERY_NUMBER; }
            set
            {
                delivery.DELIVERY_NUMBER = value;
                this.stLocDeterminator = new DeliveryStorageLocationDeterminator(value);
            }
        }

        public string ShipmentNumber
        {
            get { return this.shipmentNumber; }
            set { this.shipmentNumber = value; }
        }

        public string OfflineTicketNumber
        {
            get { return this.offlineTicketNumber; }
            set { this.offlineTicketNumber = value; }
        }

        public string OrderReason
        {
            get { return delivery.ORDER_REASON; }
            set { delivery.ORDER_REASON = value; }
        }

        /// <summary>
        /// Setting the type also calls UpdateItemType on every current item, so header and items
        /// stay in step; items added afterwards do not get this call here.
        /// </summary>
        public string DeliveryType
        {
            get
            {
                return this.delivery.DELIVERY_TYPE;
            }

            set
            {
                delivery.DELIVERY_TYPE = value;
                foreach (DeliveryItem item in this.Items)
                {
                    item.UpdateItemType(value);
                }
            }
        }

        public string ShipToParty
        {
            get { return this.delivery.SHIPTO_PARTY; }
            set { this.delivery.SHIPTO_PARTY = value; }
        }

        public string SoldToParty
        {
            get { return this.delivery.SOLDTO_PARTY; }
            set { this.delivery.SOLDTO_PARTY = value; }
        }

        public string Spart
        {
            get { return this.delivery.SPART; }
            set { this.delivery.SPART = value; }
        }

        public string Status
        {
            get { return delivery.STATUS; }
            set { delivery.STATUS = value; }
        }

        public string UpdateFlag
        {
            get { return this.delivery.UPDATEFLAG; }
            set { this.delivery.UPDATEFLAG = value; }
        }

        public string VkBur
        {
            get { return this.delivery.VKBUR; }
            set { this.delivery.VKBUR = value; }
        }

        public string VkOrg
        {
            get { return this.delivery.VKORG; }
            set { this.delivery.VKORG = value; }
        }

        public string VStel
        {
            get { return this.delivery.VSTEL; }
            set { this.delivery.VSTEL = value; }
        }

        public string VtWeg
        {
            get { return this.delivery.VTWEG; }
            set { this.delivery.VTWEG = value; }
        }

        public string EkGrp
        {
            get { return this.delivery.EKGRP; }
            set { this.delivery.EKGRP = value; }
        }

        public string Sto2Step
        {
            get { return this.delivery.STO2STEP; }
            set { this.delivery.STO2STEP = value; }
        }

        /// <summary>
        /// Raw header value, unlike MaxItemNumber, which also looks at the items.
        /// </summary>
        public string SapMaxItemNumber
        {
            get { return delivery.MAX_ITEM_NUMBER; }
            set { delivery.MAX_ITEM_NUMBER = value; }
        }

        public string DePalletSto
        {
            get { return this.delivery.DEPALLET_STO; }
            set { this.delivery.DEPALLET_STO = value; }
        }

        /// <summary>
        /// Write-only; the value is read back only through IsGmTestersSto4All and
        /// IsGmTestersSto4Empties.
        /// </summary>
        public string GmTestersSto
        {
            set { this.delivery.GM_TESTERS_STO = value; }
        }

        /// <summary>
        /// Writing this text leaves the Rejection object untouched, whereas the Rejection setter
        /// below keeps both in step.
        /// </summary>
        public string RejectionReason
        {
            get { return delivery.REJECTION_REASON; }
            set { delivery.REJECTION_REASON = value; }
        }

        /// <summary>
        /// Setting a Rejection copies its description into REJECTION_REASON; null clears the text
        /// to empty.
        /// </summary>
        public Rejection Rejection
        {
            get { return this.rejection; }

            set
            {
                this.rejection = value;
                this.delivery.REJECTION_REASON = value != null ? this.rejection.GetDescription() : string.Empty;
            }
        }

        public string RecipientName
        {
            get { return this.recipientName; }
            set { this.recipientName = value; }
        }

        public string FreeText
        {
            get { return this.freeText; }
            set { this.freeText = value; }
        }

        /// <summary>
        /// Takes the larger of the header MAX_ITEM_NUMBER and every item number that parses as an
        /// int. A value that fails to parse (including null) counts as 0 for the header and is
        /// skipped for items. Example: header "20", items "000010", "000030", "X1" gives "30",
        /// without leading zeros.
        /// </summary>
        public override string MaxItemNumber
        {
            get
            {
                int intMaxItemNumber = 0;
                int intMaxItemNumberNew = 0;
                try
                {
                    intMaxItemNumber = int.Parse(this.delivery.MAX_ITEM_NUMBER);
                }
                catch
                {
                    // setting to 0
                }
                foreach (DeliveryItem item in this.Items)
                {
                    try
                    {
                        intMaxItemNumberNew = int.Parse(item.ItemNumber);
                        if (intMaxItemNumberNew > intMaxItemNumber)
                        {
                            intMaxItemNumber = intMaxItemNumberNew;
                        }
                    }
                    catch
                    {
                        // ignore items without a numeric item number
                    }
                }

                return intMaxItemNumber.ToString();
            }
        }

        public string OrderNumber
        {
            get
            {
                return orderNumber;
            }

            set
            {
                orderNumber = value;
            }
        }

        public Customer SoldToCustomer
        {
            get { return this.soldToCustomer; }
            set { this.soldToCustomer = value; }
        }

        public Customer ShipToCustomer
        {
            get { return this.shipToCustomer; }
            set { this.shipToCustomer = value; }
        }

        /// <summary>
        /// Looks for a contact of kind "WE" for ShipToParty first and falls back to kind "AG" for
        /// the same party; null when no ship-to customer is set or neither lookup finds one.
        /// </summary>
        public CustomerContact ShipToCustomerContact
        {
            get
            {
                CustomerContact result = null;
                if (this.ShipToCustomer != null)
                {
                    result = this.ShipToCustomer.GetContact("WE", this.ShipToParty);
                    if (result == null)
                    {
                        result = this.ShipToCustomer.GetContact("AG", this.ShipToParty);
                    }
                }
                return result;
            }
        }

        public DeliveryHeaderText HeaderText
        {
            get
            {
                return this.headerText;
            }

            set
            {
                this.headerText = value;
            }
        }

        public DeliveryStorageLocationDeterminator StLocDeterminator
        {
            get
            {
                return this.stLocDeterminator;
            }

            set
            {
                this.stLocDeterminator = value;
            }
        }

        /// <summary>
        /// Returns a new empty list when there is no header text, so callers can iterate without a
        /// null check; adding to that empty list does not create header text.
        /// </summary>
        public List<DeliveryHeaderTextLine> AllHeaderTextLines
        {
            get
            {
                if (headerText != null)
                {
                    return headerText.AllLines;
                }
                return new List<DeliveryHeaderTextLine>();
            }
        }

        public Dictionary<IContainer, string> BarcodesSavedForOrder
        {
            get
            {
                return this.barcodesSavedForOrder;
            }
        }

        /// <summary>
        /// Mixes type codes with the separate IsBlankVoucher and IsFreeOfCharge flags, so a
        /// delivery flagged blank voucher counts as a customer delivery whatever its DELIVERY_TYPE.
        /// </summary>
        public bool IsCustomerDelivery
        {
            get { return IsBlankVoucher || IsCashSales || IsCashSalesEc || IsClaim || IsReturnEmpties || IsSdo || IsSdoWithTransport || IsFreeOfCharge; }
        }

        public bool IsSdo
        {
            get
            {
                return
                    this.delivery.DELIVERY_TYPE.Equals(LfArtSdo);
            }
        }

        public bool IsSdoWithTransport
        {
            get
            {
                return
                    this.delivery.DELIVERY_TYPE.Equals(LfArtSdoWithTransport);
            }
        }

        public bool IsStock
        {
            get
            {
                return
                    this.delivery.DELIVERY_TYPE.Equals(LfArtStock);
            }
        }

        public bool IsStockCC
        {
            get
            {
                return
                    this.delivery.DELIVERY_TYPE.Equals(LfArtStockCC);
            }
        }

        /// <summary>
        /// True for both stock type codes.
        /// </summary>
        public bool IsReplenishment
        {
            get
            {
                return
                    this.IsStock
                    || this.IsStockCC;
            }
        }

        /// <summary>
        /// New when the number starts with NewNumber, is empty, or the delivery is a blank voucher;
        /// a blank voucher therefore stays new even after it gets a real number.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return Number.StartsWith(NewNumber) || Number.Equals(string.Empty) || IsBlankVoucher;
            }
        }

        public bool IsComponent
        {
            get
            {
                return
                    this.delivery.DELIVERY_TYPE.Equals(LfArtComponent);
            }
        }

        public bool IsClaim
        {
            get
            {
                return
                    this.delivery.DELIVERY_TYPE.Equals(LfArtClaim);
            }
        }

        public bool IsReturnEmpties
        {
            get
            {
                return
                    this.delivery.DELIVERY_TYPE.Equals(LfArtReturnEmpties);
            }
        }

        public bool IsReturnsPO
        {
            get
            {
                return
                    this.delivery.DELIVERY_TYPE.Equals(LfArtReturnsPo);
            }
        }

        public bool IsCashSales
        {
            get
            {
                return
                    this.delivery.DELIVERY_TYPE.Equals(LfArtCashSales);
            }
        }

        public bool IsCashSalesEc
        {
            get
            {
                return
                    this.delivery.DELIVERY_TYPE.Equals(LfArtCashSalesEC);
            }
        }

        public bool IsConsignmentPickup
        {
            get
            {
                return
                    this.delivery.DELIVERY_TYPE.Equals(LfArtConsignmentPickup);
            }
        }

        public bool IsCostCenter
        {
            get
            {
                return
                    this.delivery.DELIVERY_TYPE.Equals(LfArtCostcenter);
            }
        }

        public bool IsProductionOrder
        {
            get
            {
                return
                    this.delivery.DELIVERY_TYPE.Equals(LfArtProductionOrder);
            }
        }

        /// <summary>
        /// True for the cost-center and production-order type codes.
        /// </summary>
        public bool IsGmDelivery
        {
            get
            {
                return
                    this.IsCostCenter
                    || this.IsProductionOrder;
            }
        }

        public bool IsBlankVoucher
        {
            get { return this.isBlankVoucher; }
            set { this.isBlankVoucher = value; }
        }

        public bool IsOpen
        {
            get { return this.open; }
            set { this.open = value; }
        }

        /// <summary>
        /// Setting false writes an empty status whatever the current status is, so clearing picking
        /// on a loaded delivery also drops its loaded status.
        /// </summary>
        public override bool IsPicked
        {
            get
            {
                return delivery.STATUS.Equals(StatusPicked);
            }

            set
            {
                Status = value ? StatusPicked : string.Empty;
            }
        }

        /// <summary>
        /// Same pattern as IsPicked: true sets StatusPicked4Shipment, false empties STATUS.
        /// </summary>
        public bool IsPicked4Shipment
        {
            get
            {
                return delivery.STATUS.Equals(StatusPicked4Shipment);
            }

            set
            {
                Status = value ? StatusPicked4Shipment : string.Empty;
            }
        }

        public bool IsInitial
        {
            get
            {
                return delivery.STATUS.Equals(string.Empty);
            }
        }

        /// <summary>
        /// Reads through DeliveryData, which also refreshes MAX_ITEM_NUMBER in the record.
        /// </summary>
        public override bool IsUpdated
        {
            get { return DeliveryData.STATUS.Equals(StatusUpdated); }
        }

        public override bool IsLoaded
        {
            get { return delivery.STATUS.Equals(StatusLoaded); }
        }

        /// <summary>
        /// Any non-empty flag value counts as two-step; the content is not checked.
        /// </summary>
        public bool IsSto2Step
        {
            get { return !this.delivery.STO2STEP.Equals(string.Empty); }
        }

        public bool IsStoDepalletised
        {
            get { return !this.delivery.DEPALLET_STO.Equals(string.Empty); }
        }

        public bool IsGmTestersSto4All
        {
            get { return this.delivery.GM_TESTERS_STO.Equals(ABabelObjectConst.GmTestersFlagAll); }
        }

        public bool IsGmTestersSto4Empties
        {
            get { return this.delivery.GM_TESTERS_STO.Equals(ABabelObjectConst.GmTestersFlagEmpties); }
        }

        public List<Delivery> Claims
        {
            get { return this.claims; }
        }

        public Costcenter Costcenter
        {
            get { return this.costcenter; }
            set { this.costcenter = value; }
        }

        public ProductionOrder ProductionOrder
        {
            get
            {
                return this.productionOrder;
            }

            set
            {
                this.productionOrder = value;
            }
        }

        public string ParentNumber
        {
            get { return this.parentNumber; }
            set { this.parentNumber = value; }
        }

        /// <summary>
        /// Reads item.Product without a null check, unlike GetServiceItems.
        /// </summary>
        public bool HasConfigurable
        {
            get
            {
                foreach (DeliveryItem item in this.Items)
                {
                    if (item.Product.IsConfigurable)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Counts return or claim items that have a positive delivered quantity.
        /// </summary>
        public bool HasInboundContainers
        {
            get
            {
                foreach (DeliveryItem item in this.Items)
                {
                    if ((item.IsAnyReturn || item.IsClaim) && item.QuantityDelivered > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public bool HasDeliveredServices
        {
            get
            {
                foreach (DeliveryItem item in this.Items)
                {
                    if (item.IsService && item.QuantityDelivered > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public decimal TaxValue
        {
            get
            {
                return taxValue;
            }
            set
            {
                taxValue = value;
            }
        }

        public decimal GrossValue
        {
            get
            {
                return grossValue;
            }
            set
            {
                grossValue = value;
            }
        }

        public decimal NetValue
        {
            get
            {
                return netValue;
            }
            set
            {
                netValue = value;
            }
        }

        public string PricingUnit
        {
            get
            {
                return pricingUnit;
            }
            set
            {
                pricingUnit = value;
            }
        }

        public string CustomerOrderNumber
        {
            get
            {
                return delivery.BSTKD;
            }
            set
            {
                delivery.BSTKD = value;
            }
        }

        public string CustomerOrderDate
        {
            get
            {
                return delivery.BSTDK;
            }
            set
            {
                delivery.BSTDK = value;
            }
        }

        /// <summary>
        /// For a saved delivery this ignores the stored creationNumber and returns Number, so the
        /// setter only matters while IsNew is true.
        /// </summary>
        public string CreationNumber
        {
            get
            {
                if (!IsNew)
                {
                    return Number;
                }
                return creationNumber;
            }
            set
            {
                creationNumber = value;
            }
        }

        public bool IsEmptiesStock
        {
            get { return this.isEmptiesStock; }
            set { this.isEmptiesStock = value; }
        }

        public bool EmptiesStockConfirmStatusChange
        {
            get { return this.emptiesStockConfirmStatusChange; }
            set { this.emptiesStockConfirmStatusChange = value; }
        }

        public List<CServiceItemContainer> CServiceItemContainer
        {
            get { return this.cServiceItemContainer; }
            set { this.cServiceItemContainer = value; }
        }

        public bool IsFreeOfCharge
        {
            get
            {
                return isFreeOfCharge;
            }
            set
            {
                isFreeOfCharge = value;
            }
        }

        /// <summary>
        /// Stock and stock-CC deliveries always need delivery-level picking; other types need it
        /// only when some item's product is configurable.
        /// </summary>
        public bool RequiresPickingOnDeliveryLevel
        {
            get
            {
                return IsStock || IsStockCC || HasConfigurable;
            }
        }

        /// <summary>
        /// A free-of-charge delivery of the SDO type reports LfArtSdoFreeOfCharge; every other
        /// combination, including free-of-charge on another type, reports its own DeliveryType.
        /// </summary>
        public SalesDocumentType SalesDocumentType
        {
            get
            {
                if (isFreeOfCharge && DeliveryType.Equals(LfArtSdo))
                {
                    return new SalesDocumentType(LfArtSdoFreeOfCharge);
                }
                return new SalesDocumentType(DeliveryType);
            }
        }

        public string TransportVehicleId
        {
            get { return this.delivery.VEHICLE_ID; }
            set { this.delivery.VEHICLE_ID = value; }
        }

        public string TransportDriverId
        {
            get { return this.delivery.DRIVER_ID; }
            set { this.delivery.DRIVER_ID = value; }
        }

        public string TransportDriverName
        {
            get { return this.delivery.DRIVER_NAME; }
            set { this.delivery.DRIVER_NAME = value; }
        }

        public string OrderType
        {
            get { return this.delivery.AUART; }
            set { this.delivery.AUART = value; }
        }

        /// <summary>
        /// Runs both the argument and Number through the same FillLeadingZeros call with width 10
        /// before comparing, so numbers that differ only in leading-zero padding are treated as
        /// equal.
        /// </summary>
        public bool IsNumber(string number)
        {
            number = StringUtil.FillLeadingZeros(number, 10);

            string deliveryNumber = StringUtil.FillLeadingZeros(Number, 10);

            return number.Equals(deliveryNumber);
        }

        public void SetPicked()
        {
            Status = StatusPicked;
        }

        public void SetLoaded()
        {
            Status = StatusLoaded;
        }

        /// <summary>
        /// Clears picking on every item, then removes items whose ordered quantity is 0, such as
        /// lines that only existed because of picking. Removal happens in a second loop because
        /// removing from Items inside the first foreach would change the collection being
        /// enumerated.
        /// </summary>
        public void ClearPicking()
        {
            List<DeliveryItem> deletables = new List<DeliveryItem>();
            foreach (DeliveryItem item in Items)
            {
                item.ClearPickedItems();

                if (item.QuantityOrdered == 0)
                {
                    deletables.Add(item);
                }
            }

            foreach (DeliveryItem item in deletables)
            {
                Items.Remove(item);
            }
        }

        /// <summary>
        /// Container products move each picked container into the delivered set. Other products
        /// copy QuantityActual to QuantityDelivered and set each untracked entry's delivered
        /// quantity to its full quantity, overwriting earlier delivered values.
        /// </summary>
        public void MovePicked2Delivered()
        {
            foreach (DeliveryItem item in this.Items)
            {
                if (item.Product.IsContainerProduct)
                {
                    foreach (IContainer picContainer in item.PickedContainer)
                    {
                        item.AddDeliveredContainer(picContainer);
                    }
                }
                else
                {
                    item.QuantityDelivered = item.QuantityActual;
                    foreach (IUntracked untracked in item.Untracked)
                    {
                        untracked.QuantityDelivered = untracked.Quantity;
                    }
                }
            }
        }

        /// <summary>
        /// Each requested type matches one item flag. Types without a branch here, such as
        /// Component or Stock, match no item and give an empty list; GetItemsByDeliveryItemType
        /// uses IsFittingItemType instead.
        /// </summary>
        public List<DeliveryItem> GetDeliveryItems(DeliveryItemType deliveryItemType)
        {
            List<DeliveryItem> deliveryItems = new List<DeliveryItem>();
            foreach (DeliveryItem item in this.Items)
            {
                if (deliveryItemType == DeliveryItemType.Outbound && item.IsOutbound)
                {
                    deliveryItems.Add(item);
                }
                else if (deliveryItemType == DeliveryItemType.AnyDeliver && item.IsAnyDeliver)
                {
                    deliveryItems.Add(item);
                }
                else if (deliveryItemType == DeliveryItemType.AnyReturn && item.IsAnyReturn)
                {
                    deliveryItems.Add(item);
                }
                else if (deliveryItemType == DeliveryItemType.Service && item.IsService)
                {
                    deliveryItems.Add(item);
                }
                else if (deliveryItemType == DeliveryItemType.Claim && item.IsClaim)
                {
                    deliveryItems.Add(item);
                }
            }

            return deliveryItems;
        }

        /// <summary>
        /// Calculate the Delivered quantity from the delivery with a specific untracked article
        /// </summary>
        /// <param name="ut">The Article</param>
        /// <returns>The delivered Quantity</returns>
        public decimal DeliveredUntrackedQty(IUntracked ut)
        {
            // Only outbound items of the same product are counted; returns and claims for that
            // product are ignored.
            decimal quantity = 0;

            foreach (DeliveryItem item in this.Items)
            {
                if (item.MatNr.Equals(ut.ProductNumber) && item.IsOutbound)
                {
                    quantity += item.DeliveredUntrackedQty(ut);
                }
            }

            return quantity;
        }

        /// <summary>
        /// Unlike DeliveredUntrackedQty, this sums over every item with the product number,
        /// whatever its direction.
        /// </summary>
        public decimal PickedUntrackedQty(IUntracked ut)
        {
            decimal quantity = 0;

            foreach (DeliveryItem item in this.Items)
            {
                if (item.MatNr.Equals(ut.ProductNumber))
                {
                    quantity += item.PickedUntrackedQty(ut);
                }
            }
            return quantity;
        }

        /// <summary>
        /// Adds up the remaining picking need of the outbound, untracked items for the product;
        /// tracked items of the same product are left out.
        /// </summary>
        public decimal NeededUntrackedPickingQty(IUntracked ut)
        {
            decimal quantity = 0;

            foreach (DeliveryItem item in this.Items)
            {
                if (!item.IsTracked && item.MatNr.Equals(ut.ProductNumber) && item.IsOutbound)
                {
                    quantity += item.NeededUntrackedPickingQty;
                }
            }

            return quantity;
        }

        /// <summary>
        /// Gathers customer-owned containers from all items' affected containers; a container
        /// linked to two items is added twice.
        /// </summary>
        public List<IContainer> GetCustomerContainers()
        {
            List<IContainer> containerList = new List<IContainer>();
            foreach (DeliveryItem item in this.Items)
            {
                foreach (IContainer container in item.AffectedContainers)
                {
                    if (container.IsCustomerOwned)
                    {
                        containerList.Add(container);
                    }
                }
            }

            return containerList;
        }

        /// <summary>
        /// Adds the delivered quantities of all items of the requested type that are relevant for
        /// the product, container type and status. If none match, it throws
        /// ProductNotFoundException rather than returning 0, so callers can tell a missing item
        /// from a zero quantity.
        /// </summary>
        public decimal DeliveredQuantity(AvailableDataForQuantity availableData, Product product, string containerType, string containerStatus, DeliveryItemType deliveryItemType)
        {
            decimal result = 0;
            bool foundDeliveryItem = false;
            List<DeliveryItem> deliveryItems = this.GetDeliveryItems(deliveryItemType);
            foreach (DeliveryItem item in deliveryItems)
            {
                if (item.IsRelevantForAutoService(availableData, product, containerType, containerStatus))
                {
                    result += item.QuantityDelivered;
                    foundDeliveryItem = true;
                }
            }

            if (!foundDeliveryItem)
            {
                throw new ProductNotFoundException(string.Empty, string.Empty);
            }
            return result;
        }

        /// <summary>
        /// Uses the unit of the first item with the product's number; falls back to the product's
        /// sales unit when the delivery has no such item.
        /// </summary>
        public string GetItemUnit(Product product)
        {
            foreach (DeliveryItem item in this.Items)
            {
                if (item.MatNr.Equals(product.ProductNumber))
                {
                    return item.Unit;
                }
            }

            return product.SalesUnit;
        }

        /// <summary>
        /// Reuses the storage location of the first untracked item of the right type and product.
        /// Only when none exists does it ask a new DeliveryItemCreator, which gets this delivery
        /// and the item type, for a location based on the status.
        /// </summary>
        public string GetUntrackedItemStLoc(IUntracked untracked, DeliveryItemType deliveryItemType, string status)
        {
            foreach (DeliveryItem item in this.Items)
            {
                if (item.IsFittingItemType(deliveryItemType)
                    && item.MatNr.Equals(untracked.ProductNumber)
                    && !item.IsTracked)
                {
                    return item.LgOrt;
                }
            }

            DeliveryItemCreator itemCreator = new DeliveryItemCreator(this, deliveryItemType);
            return itemCreator.GetStorageLocation(untracked, status);
        }

        /// <summary>
        /// Language-only lookup of the whole header text; empty when no header text object exists.
        /// </summary>
        public string GetHeaderText(string language)
        {
            if (this.headerText != null)
            {
                return this.headerText.GetText(language);
            }

            return string.Empty;
        }

        /// <summary>
        /// Lookup of the editable text for one text id and language; empty when there is no header
        /// text.
        /// </summary>
        public string GetHeaderText(string id, string language)
        {
            if (this.headerText != null)
            {
                return this.headerText.GetTextForEdition(id, language);
            }

            return string.Empty;
        }

        /// <summary>
        /// Empty or null id or text is ignored without touching existing lines. headerText must
        /// already be set, otherwise the calls below throw. The text is split on '\n' only, so
        /// "a\r\nb" gives lines "a\r" and "b".
        /// </summary>
        public void SetHeaderText(string id, string language, string text)
        {
            if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(text))
            {
                return;
            }

            // The lines for the id in this language are reset before appending, so the new text
            // replaces the old text instead of adding to it. Lines are numbered from 1 in the
            // order they appear in the text.
            this.headerText.InitLinesForNewId(id, language);
            string[] textLines = text.Split('\n');

            for (int i = 0; i < textLines.Length; i++)
            {
                this.headerText.AppendText(id, language, textLines[i], string.Empty, i + 1);
            }
        }

        /// <summary>
        /// Clears the "." placeholder on the header and all items to an empty number; IsNew stays
        /// true because an empty number also counts as new, so ResetNewNumber can undo it. Blank
        /// vouchers are left alone.
        /// </summary>
        internal void SetNewNumber()
        {
            if (this.IsNew && !this.IsBlankVoucher)
            {
                this.Number = string.Empty;

                foreach (DeliveryItem item in Items)
                {
                    item.DeliveryNumber = string.Empty;
                }
            }
        }

        /// <summary>
        /// Counterpart of SetNewNumber: puts NewNumber back on the header and every item. Going
        /// through Number also rebuilds the storage-location determinator.
        /// </summary>
        internal void ResetNewNumber()
        {
            if (this.IsNew && !this.IsBlankVoucher)
            {
                this.Number = NewNumber;

                foreach (DeliveryItem item in Items)
                {
                    item.DeliveryNumber = NewNumber;
                }
            }
        }

        /// <summary>
        /// Determines the total weight in the given delivery.
        /// </summary>
        /// <returns>total weight</returns>
        public decimal GetCompleteWeight()
        {
            // Adds up the displayed weight of all items. A whole-number total goes through
            // decimal.Truncate, which drops the fractional scale: 12.00 comes back as 12, while
            // 12.50 is returned unchanged.
            decimal result = 0;
            foreach (DeliveryItem item in Items)
            {
                result += item.DisplayedWeight;
            }

            if (result != decimal.Truncate(result))
            {
                return result;
            }
            else
            {
                return decimal.Truncate(result);
            }
        }

        /// <summary>
        /// Delegates to the determinator built for the current Number, passing the header ship-to
        /// party.
        /// </summary>
        public string DetermineStorageLocation(Product product, string itemType)
        {
            return this.stLocDeterminator.DetermineStorageLocation(product, itemType, ShipToParty);
        }

        /// <summary>
        /// The order of checks matters. "0001" is always accepted, "0002" only for component
        /// deliveries, and "0011" is always refused, even if an item already uses it, because that
        /// check runs before the item loop. Any other location is accepted if some item or
        /// determinator entry already uses it.
        /// </summary>
        public bool AllowsStorageLocation(string storageLocation)
        {
            if (storageLocation.Equals("0001"))
            {
                return true;
            }

            if (storageLocation.Equals("0002") && this.IsComponent)
            {
                return true;
            }

            if ("0011".Equals(storageLocation))
            {
                return false;
            }

            foreach (DeliveryItem item in this.Items)
            {
                if (item.LgOrt.Equals(storageLocation))
                {
                    return true;
                }
            }

            foreach (DeliveryStorageLocationDeterminatorItem item in this.stLocDeterminator.Items)
            {
                if (item.StorageLocation.Equals(storageLocation))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns nothing; any refusal can only come from the two customer calls, each made only
        /// when that customer is set. The sold-to customer is checked with its own KunNr, the
        /// ship-to customer with the header ShipToParty.
        /// </summary>
        public void AllowsContainerDelivery(IContainer container)
        {
            if (soldToCustomer != null)
            {
                soldToCustomer.AllowsContainerDelivery(container, soldToCustomer.KunNr);
            }
            if (shipToCustomer != null)
            {
                shipToCustomer.AllowsContainerDelivery(container, ShipToParty);
            }
        }

        /// <summary>
        /// All four conditions must hold: claims allowed, not a stock delivery, the user may run
        /// the claim-label transaction, and the CLAIMLABEL_USED parameter is active.
        /// </summary>
        public bool RequiresClaimLabel(User user)
        {
            return AllowsClaims && !IsStock &&
                user.Credentials.IsValidTransaction(Transaction.Transactions.ClaimLabel) &&
                user.ParameterActive("CLAIMLABEL_USED");
        }

        /// <summary>
        /// Skips cylinders that sit on a pallet. For every other container, the movement type of
        /// the first barcode whose text matches is stored. A container that already has an entry
        /// keeps its first value, so calling this again does not overwrite.
        /// </summary>
        public void SetBarcodesSavedForOrder(Dictionary<string, IContainer> containers, ZMCT_S_CONT_IDENTIFICATION[] barcodes)
        {
            foreach (IContainer container in containers.Values)
            {
                if (!(container is Cylinder) || (container is Cylinder && (container as Cylinder).Pallet == null))
                {
                    foreach (ZMCT_S_CONT_IDENTIFICATION barcode in barcodes)
                    {
                        if (barcode.BARCODE.Equals(container.Barcode) && !this.barcodesSavedForOrder.ContainsKey(container))
                        {
                            this.barcodesSavedForOrder.Add(container, barcode.MOVEMENTTYPE);
                            break;
                        }
                    }
                }
            }
        }

        public void ClearBarcodesSavedForOrder()
        {
            this.barcodesSavedForOrder.Clear();
        }

        /// <summary>
        /// Both stock codes map to Stock and returns-PO to DeliverReturnsPo; every other code,
        /// including claims and cash sales, maps to AnyDeliver.
        /// </summary>
        public DeliveryItemType GetOutboundDeliveryItemType()
        {
            switch (this.DeliveryType)
            {
                case LfArtComponent:
                    return DeliveryItemType.Component;
                case LfArtReturnsPo:
                    return DeliveryItemType.DeliverReturnsPo;
                case LfArtStock:
                    return DeliveryItemType.Stock;
                case LfArtStockCC:
                    return DeliveryItemType.Stock;
                default:
                    return DeliveryItemType.AnyDeliver;
            }
        }

        /// <summary>
        /// Like the outbound mapping, but returns-PO has no own case and falls through to Service.
        /// </summary>
        public DeliveryItemType GetServiceItemType()
        {
            switch (this.DeliveryType)
            {
                case LfArtComponent:
                    return DeliveryItemType.Component;
                case LfArtStock:
                    return DeliveryItemType.Stock;
                case LfArtStockCC:
                    return DeliveryItemType.Stock;
                default:
                    return DeliveryItemType.Service;
            }
        }

        /// <summary>
        /// Service items are chosen through the products' online/offline service flags. Every other
        /// type is matched by each item's IsFittingItemType, which also gets the online flag.
        /// </summary>
        public List<DeliveryItem> GetItemsByDeliveryItemType(DeliveryItemType type, bool babelIsOnline)
        {
            if (type == DeliveryItemType.Service)
            {
                return
                    this.GetServiceItems(babelIsOnline).Select(i => i as DeliveryItem).ToList();
            }

            return
                this.Items.Select(i => i as DeliveryItem).Where(i => i.IsFittingItemType(type, babelIsOnline)).ToList();
        }

        /// <summary>
        /// Sums ordered quantities over the items that GetItemsByDeliveryItemType picks for the
        /// type and online state.
        /// </summary>
        public decimal GetItemsQtyByDeliveryItemType(DeliveryItemType type, bool babelIsOnline)
        {
            return this.GetItemsByDeliveryItemType(type, babelIsOnline).Sum(d => d.QuantityOrdered);
        }

        /// <summary>
        /// Same selection, summing actual (picked) quantities.
        /// </summary>
        public decimal GetActualItemsQtyByDeliveryItemType(DeliveryItemType type, bool babelIsOnline)
        {
            return this.GetItemsByDeliveryItemType(type, babelIsOnline).Sum(d => d.QuantityActual);
        }

        /// <summary>
        /// Same selection, summing delivered quantities.
        /// </summary>
        public decimal GetDeliveredItemsQtyByDeliveryItemType(DeliveryItemType type, bool babelIsOnline)
        {
            return this.GetItemsByDeliveryItemType(type, babelIsOnline).Sum(d => d.QuantityDelivered);
        }

        /// <summary>
        /// Items without a product are skipped. The online check applies only when babelOnline is
        /// true, while products flagged as offline services are included whatever the online state.
        /// </summary>
        public List<IProductItem> GetServiceItems(bool babelOnline)
        {
            List<IProductItem> items = new List<IProductItem>();

            Product product;

            foreach (DeliveryItem item in this.Items)
            {
                product = item.Product;

                if (product != null)
                {
                    // Online
                    if (babelOnline && product.IsServiceOnline)
                    {
                        items.Add(item);
                    }

                    // Offline
                    if (product.IsServiceOffline)
                    {
                        items.Add(item);
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Registers this delivery, keyed by its current Number, only while an undo transaction is
        /// running; otherwise the call does nothing.
        /// </summary>
        public void Add2UndoTransaction()
        {
            if (PersistenceConnection.Instance.UndoTransactionRunning)
            {
                PersistenceConnection.Instance.AddUndoObject(this, Number);
            }
        }

        /// <summary>
        /// Copies only the list membership: the same item and claim objects are stored, so
        /// PerformUndo restores which items and claims belong, not changes made to their fields.
        /// </summary>
        public void CloneUndoData()
        {
            this.undoItems = new List<DeliveryItem>();
            foreach (DeliveryItem item in this.Items)
            {
                this.undoItems.Add(item);
            }

            this.undoClaims = new List<Delivery>();
            foreach (Delivery claim in this.Claims)
            {
                this.undoClaims.Add(claim);
            }
        }

        /// <summary>
        /// After this call, PerformUndo has no snapshot until CloneUndoData runs again.
        /// </summary>
        public void DeleteUndoData()
        {
            this.undoItems = null;
            this.undoClaims = null;
        }

        /// <summary>
        /// Empties Items and Claims in place and refills them from the snapshot; without an earlier
        /// CloneUndoData the snapshot lists are null and the loops throw.
        /// </summary>
        public void PerformUndo()
        {
            this.Items.Clear();
            foreach (DeliveryItem item in this.undoItems)
            {
                this.Items.Add(item);
            }
            
            this.Claims.Clear();
            foreach (Delivery claim in this.undoClaims)
            {
                this.Claims.Add(claim);
            }
        }

        private List<DeliveryItem> undoItems;
        private List<Delivery> undoClaims;
        /// <summary>
        /// A private object per delivery whose hash code serves as the undo identifier; it is never
        /// reassigned, so the value stays the same for this instance's lifetime.
        /// </summary>
        private object undoIdentifier = new object();

        /// <summary>
        /// Built from the object's default hash code, so it does not depend on Number or any other
        /// data, and two instances are not guaranteed to get different values.
        /// </summary>
        public int UndoIdentifier
        {
            get
            {
                return this.undoIdentifier.GetHashCode();
            }
        }
    }
}
