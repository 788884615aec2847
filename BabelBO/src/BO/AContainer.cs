/*
 * Wraps one container master record of type ZMCT_CONTAINDATA behind string properties. Each setter
 * turns null into an empty string and raises PropertyChanged only when the value really differs,
 * so callers can tell whether anything needs saving. The product properties keep the Product
 * objects and the MATNR_EMPTY and MATNR_FULL numbers in step. While the unknown-product flag is
 * set, EmptyProduct fetches a placeholder product on first read. Display helpers turn status, type
 * and stock type codes into resource strings. Identity and Equals use the barcode. Undo covers
 * only the delivery number: its setter registers the container with a running undo transaction,
 * CloneUndoData saves the number, PerformUndo writes it back and DeleteUndoData forgets it.
 */
namespace Vallalor.Babel.BO
{
    #region Using

    using System;
    using System.Collections.Generic;
    using Vallalor.Babel.Interface;
    using Vallalor.Babel.Persistence;
    using Vallalor.Babel.SapWas;
    using Vallalor.Babel.Session;
    using Vallalor.Babel.Transaction;
    using Vallalor.Babel.Util;
    using Vallalor.Babel.Utility.Logger;

    #endregion

    /// <summary>
    /// Holds one container's master data in a ZMCT_CONTAINDATA record and tracks changes, products,
    /// messages and undo state. Identity is the barcode.
    /// </summary>
    public class AContainer : IContainer, IPersistentObject, IUndoObject
    {
        /// <summary>
        /// Container type codes as stored in CONTAINERTYPE; TypeOfContainer maps them to the enum,
        /// and any other code maps to None.
        /// </summary>
        public const string ContainerTypeBundle = "02";

        public const string ContainerTypeCylinder = "01";

        public const string ContainerTypeIceBin = "04";

        public const string ContainerTypePallet = "03";

        public const string ContainerTypeGeneric = "05";

        /// <summary>
        /// TypeOfContainer has no case for this code, so a container stored with "99" reports
        /// ContainerType.None. GetNameString also gives it no resource name unless its runtime type
        /// is one of the listed subclasses.
        /// </summary>
        public const string ContainerTypeUntracked = "99";

        /// <summary>
        /// STATUS codes. IsFull treats every value other than Full as empty, including an empty
        /// string.
        /// </summary>
        public const string Full = "02";

        /// <summary>
        /// The IsFull setter writes this code when given false. IsEmpty is true for any status
        /// other than Full, so a container whose status is an empty string also counts as empty,
        /// even though its status does not equal this constant.
        /// </summary>
        public const string Empty = "01";

        /// <summary>
        /// These lock type codes are meant for the LOCKTYPE field. This class stores LockType
        /// exactly as given and never compares it with them.
        /// </summary>
        public const string LockTypeCustomer = "01";

        public const string LockTypeVendor = "02";

        public const string LockTypeSep = "03";

        public const string LockTypeCostcenterProdOrder = "04";

        private static readonly ILogger log = LogManager.GetLogger();

        /// <summary>
        /// Every field property reads and writes this record. ContainerData hands out this same
        /// instance, so writes made through it skip both the null-to-empty rule and
        /// PropertyChanged.
        /// </summary>
        private ZMCT_CONTAINDATA containerData;

        /// <summary>
        /// The picking and delivery numbers live outside the record, so they are not part of
        /// ContainerData. Their setters still raise PropertyChanged.
        /// </summary>
        private string pickingNumber = string.Empty;

        private string deliveryNumber = string.Empty;

        private string itemNumber = string.Empty;

        /// <summary>
        /// This field can be filled lazily by the EmptyProduct getter. Its setter moves the
        /// replaced value into initialEmptyProduct, which InitialEmptyProduct then reports.
        /// </summary>
        private Product emptyProduct;

        private Product fullProduct;

        private Product initialEmptyProduct;

        private Product initialFullProduct;

        /// <summary>
        /// The permission and flag checks read the current CheckResult: Retest in
        /// AllowsContainerStateChange, TempContFlag in IsTempCont, and InvalidCustomerFlag, which
        /// the CustomerNumber setter clears.
        /// </summary>
        private CheckResult checkResult;

        private List<ContainerMessage> messages;

        /// <summary>
        /// A non-empty value switches on the lazy load in EmptyProduct and is passed to
        /// Product.getUnknownProduct along with CONTAINERTYPE. The EmptyProduct setter overwrites
        /// it with the assigned product's UnknownProductFlag.
        /// </summary>
        private string hasUnknownProduct = string.Empty;

        /// <summary>
        /// Stays null until a movement is assigned. The LastMovement getter hides the null by
        /// building a fresh movement on each read.
        /// </summary>
        private ContainerMovement lastMovement;

        /// <summary>
        /// Code in this class only ever sets the flag to true. Clearing it, for example after a
        /// save, is up to callers through the public setter.
        /// </summary>
        private bool propertyChanged;

        /// <summary>
        /// A plain flag: setting it does not raise PropertyChanged and the undo methods do not save
        /// it.
        /// </summary>
        private bool bookSapGoodsReceipt;

        /// <summary>
        /// Holds the delivery number captured by CloneUndoData. It is null after DeleteUndoData,
        /// and PerformUndo with a null here stores an empty string, because the DeliveryNumber
        /// setter turns null into empty.
        /// </summary>
        private string undoDeliveryNumber;
        /// <summary>
        /// Its hash code is the UndoIdentifier, so each instance keeps a stable undo id even though
        /// Equals compares barcodes.
        /// </summary>
        private object undoIdentifier = new object();
        /// <summary>
        /// Read once from the application context when the object is built. It supplies the
        /// translated strings for GetStatusString, GetNameString and GetStockTypeString.
        /// </summary>
        private IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;
        /// <summary>
        /// The session singleton captured at construction. AllowsContainerStateChange asks its user
        /// for permissions, the transaction credential and the ALERT_EXPIRED_TEST_DATE parameter.
        /// </summary>
        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Copies every field one by one into a new record, so later changes here do not reach the
        /// caller's record. PropertyChanged stays false because the setters are bypassed.
        /// </summary>
        public AContainer(ZMCT_CONTAINDATA containerData)
        {
            // Builds a new record instead of keeping the argument, so this container and the
            // caller's record no longer share state.
            this.containerData = new ZMCT_CONTAINDATA();
            this.checkResult = new CheckResult();

            this.containerData.MANDT = containerData.MANDT;
            this.containerData.CONTAINERID = containerData.CONTAINERID;
            this.containerData.BARCODE = containerData.BARCODE;
            this.containerData.CONTAINERNUMB = containerData.CONTAINERNUMB;
            this.containerData.MATNR_EMPTY = containerData.MATNR_EMPTY;
            this.containerData.MATNR_FULL = containerData.MATNR_FULL;
            this.containerData.COMPANYCODE = containerData.COMPANYCODE;
            this.containerData.CUSTOMERNUMBER = containerData.CUSTOMERNUMBER;
            this.containerData.STATUS = containerData.STATUS;
            this.containerData.PLANT = containerData.PLANT;
            this.containerData.STORAGELOC = containerData.STORAGELOC;
            this.containerData.STOCKTYPE = containerData.STOCKTYPE;
            this.containerData.LABELDATE = containerData.LABELDATE;
            this.containerData.LABELNUMBER = containerData.LABELNUMBER;
            this.containerData.ERNAM = containerData.ERNAM;
            this.containerData.ERTYPE = containerData.ERTYPE;
            this.containerData.ERDAT = containerData.ERDAT;
            this.containerData.AEDAT = containerData.AEDAT;
            this.containerData.AENAM = containerData.AENAM;
            this.containerData.AETYPE = containerData.AETYPE;
            this.containerData.DELETIONFLAG = containerData.DELETIONFLAG;
            this.containerData.LOCKUSER = containerData.LOCKUSER;
            this.containerData.LOCKUSERTYPE = containerData.LOCKUSERTYPE;
            this.containerData.LOCKNUMBER = containerData.LOCKNUMBER;
            this.containerData.LOCKTYPE = containerData.LOCKTYPE;
            this.containerData.AUFNR = containerData.AUFNR;
            this.containerData.POSNR = containerData.POSNR;
            this.containerData.INVENTORYMISSED = containerData.INVENTORYMISSED;
            this.containerData.ORIGINCODE = containerData.ORIGINCODE;
            this.containerData.CUSTDEPTID = containerData.CUSTDEPTID;
            this.containerData.LASTMOVEMENTNR = containerData.LASTMOVEMENTNR;
            // CONTAINERTYPE is copied here like every other field. Its value decides what
            // TypeOfContainer returns and which unknown product EmptyProduct fetches.
            this.containerData.CONTAINERTYPE = containerData.CONTAINERTYPE;

            this.CheckResult = new CheckResult();

            // A copied container starts with no messages, no products and empty picking and
            // delivery numbers. Only the record fields come from the argument.
            this.messages = new List<ContainerMessage>();
        }

        /// <summary>
        /// Builds a blank container whose record fields go through the property setters. As a
        /// result PropertyChanged is already true when the constructor returns.
        /// </summary>
        public AContainer()
        {
            this.CheckResult = new CheckResult();

            this.containerData = new ZMCT_CONTAINDATA();
            this.messages = new List<ContainerMessage>();

            // Going through the setters puts an empty string in each field. It also sets
            // PropertyChanged, because the new record's fields do not equal an empty string;
            // ContainerType is left out.
            this.Mandt = string.Empty;
            this.ContainerId = string.Empty;
            this.Barcode = string.Empty;
            this.ContainerNumb = string.Empty;
            this.MatNrEmpty = string.Empty;
            this.MatNrFull = string.Empty;
            this.CompanyCode = string.Empty;
            this.CustomerNumber = string.Empty;
            this.Status = string.Empty;
            this.Plant = string.Empty;
            this.StorageLoc = string.Empty;
            this.StockType = string.Empty;
            this.LabelDate = string.Empty;
            this.LabelNumber = string.Empty;
            this.ErNam = string.Empty;
            this.ErType = string.Empty;
            this.ErDat = string.Empty;
            this.AeDat = string.Empty;
            this.AeNam = string.Empty;
            this.AeType = string.Empty;
            this.DeletionFlag = string.Empty;
            this.LockUser = string.Empty;
            this.LockUserType = string.Empty;
            this.LockNumber = string.Empty;
            this.LockType = string.Empty;
            this.AufNr = string.Empty;
            this.PosNr = string.Empty;
            this.InventoryMissed = string.Empty;
            this.OriginCode = string.Empty;
            this.CustDeptId = string.Empty;
            this.LastMovementNr = string.Empty;
        }

        /// <summary>
        /// Any status other than Full, including an empty one, is shown as empty.
        /// </summary>
        public string GetStatusString()
        {
            // Reads Status directly, not IsFull, so a subclass that overrides IsFull does not
            // change this text. If STATUS copied from a record is null, the Equals call throws.
            if (this.Status.Equals(AContainer.Full))
            {
                return manager.GetString("FULL");
            }
            else
            {
                return manager.GetString("EMPTY");
            }
        }

        /// <summary>
        /// Compares exact runtime types, so a subclass of Bundle and the like falls through to the
        /// default object name.
        /// </summary>
        public string GetNameString()
        {
            // For example, an instance of the Pallet class gets the PALLET resource string. The
            // class name alone decides the result; CONTAINERTYPE is never consulted here.
            if (this.GetType() == typeof(Vallalor.Babel.BO.Bundle))
            {
                return manager.GetString("BUNDLE");
            }
            else if (this.GetType() == typeof(Vallalor.Babel.BO.Cylinder))
            {
                return manager.GetString("CYLINDER");
            }
            else if (this.GetType() == typeof(Vallalor.Babel.BO.Pallet))
            {
                return manager.GetString("PALLET");
            }
            else if (this.GetType() == typeof(Vallalor.Babel.BO.IceBin))
            {
                return manager.GetString("ICEBIN");
            }
            else if (this.GetType() == typeof(Vallalor.Babel.BO.GenericContainer))
            {
                return manager.GetString("GENERIC_CONTAINER");
            }

            // AContainer derives straight from object, so for a plain AContainer or any other type
            // this returns the full type name, such as "Vallalor.Babel.BO.AContainer".
            return base.ToString();
        }

        /// <summary>
        /// Unknown stock type codes are returned unchanged rather than translated.
        /// </summary>
        public string GetStockTypeString()
        {
            // For example, "3" gives the STOCKTYPE_BLOCKED resource text, while "7" comes back as
            // "7". A null stock type falls to the default branch and returns null.
            switch (this.StockType)
            {
                case "1":
                    return manager.GetString("STOCKTYPE_WAREHOUSE");
                case "2":
                    return manager.GetString("STOCKTYPE_QUALITY_INSPECTION");
                case "3":
                    return manager.GetString("STOCKTYPE_BLOCKED");
                case "4":
                    return manager.GetString("STOCKTYPE_CLAIMED");
                case "5":
                    return manager.GetString("STOCKTYPE_CONSIGNMENT");
                default:
                    return this.StockType;
            }
        }

        /// <summary>
        /// Appends to the end of the shared list without checking for duplicates, so adding the
        /// same message twice makes it appear twice.
        /// </summary>
        public void AddMessage(ContainerMessage message)
        {
            this.Messages.Add(message);
        }

        /// <summary>
        /// Stops at the first message that ContainerMessage.IsError reports for this transaction.
        /// An empty list gives false.
        /// </summary>
        public bool HasErrorMessage(Transactions transaction)
        {
            foreach (ContainerMessage cm in Messages)
            {
                if (cm.IsError(transaction))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Works like HasErrorMessage, but uses IsInformation: it returns true on the first match
        /// and false for an empty list.
        /// </summary>
        public bool HasInformationMessage(Transactions transaction)
        {
            foreach (ContainerMessage cm in Messages)
            {
                if (cm.IsInformation(transaction))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A user who is allowed may still not fill an empty container when the full product is
        /// batch or split valued, or configurable. It is also blocked when the retest is due, the
        /// user has the alert transaction and its parameter is "E".
        /// </summary>
        public bool AllowsContainerStateChange()
        {
            // Passes the current fill state, so the permission check covers the direction of the
            // change: a full container is being emptied, an empty one is being filled.
            if (!this.session.User.IsAllowedToChangeContainerState(this.IsFull))
            {
                return false;
            }

            // FullProduct must be set on an empty container, or this check throws.
            if (!this.IsFull 
                && (this.FullProduct.IsBatchOrSplitValuation
                || this.FullProduct.IsConfigurable))
            {
                return false;
            }

            // The conditions short-circuit, so the user parameter is read only when the retest
            // value is at most zero, the container is empty and the transaction is valid. For
            // example, Retest 0 with parameter "E" gives false, while the same case with any other
            // parameter value gives true.
            if (this.checkResult.Retest <= 0 
                && !this.IsFull
                && this.session.User.Credentials.IsValidTransaction(Transactions.AlertExpiredTestDate)
                && this.session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE").Equals("E"))
            {
                return false;
            }

            return true;
        }

        #region Public properties

        /// <summary>
        /// Hands out the live record, not a copy, so callers see every later change made through
        /// the properties.
        /// </summary>
        public ZMCT_CONTAINDATA ContainerData
        {
            get
            {
                return this.containerData;
            }
        }

        public string Mandt
        {
            get
            {
                return this.containerData.MANDT;
            }
            set
            {
                // Null is stored as an empty string and always counts as a change; an equal value
                // leaves PropertyChanged alone. The other field setters follow the same rule.
                if (value == null || !value.Equals(this.containerData.MANDT))
                {
                    this.containerData.MANDT = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string ContainerId
        {
            get
            {
                return this.containerData.CONTAINERID;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.CONTAINERID))
                {
                    this.containerData.CONTAINERID = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Besides being a stored field, the barcode is the container's identity: GetIdentifier
        /// returns it, Equals compares it and Add2UndoTransaction registers under it.
        /// </summary>
        public string Barcode
        {
            get
            {
                return this.containerData.BARCODE;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.BARCODE))
                {
                    this.containerData.BARCODE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string ContainerNumb
        {
            get
            {
                return this.containerData.CONTAINERNUMB;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.CONTAINERNUMB))
                {
                    this.containerData.CONTAINERNUMB = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string MatNrEmpty
        {
            get
            {
                // Reading EmptyProduct loads the unknown product and writes MATNR_EMPTY as a side
                // effect, so this getter can return a different value than a raw field read.
                if (this.HasUnknownProductBool
                    && this.containerData.MATNR_EMPTY.Equals(string.Empty))
                {
                    Product prod = this.EmptyProduct;
                }

                return this.containerData.MATNR_EMPTY;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.MATNR_EMPTY))
                {
                    this.containerData.MATNR_EMPTY = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string MatNrFull
        {
            get
            {
                return this.containerData.MATNR_FULL;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.MATNR_FULL))
                {
                    this.containerData.MATNR_FULL = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Key of the form "company#material", for example "1000#4711".
        /// </summary>
        public string MatNrEmptyOid
        {
            get
            {
                // Reads through the MatNrEmpty getter, so building this key can trigger the lazy
                // load of the unknown product.
                return this.CompanyCode + "#" + this.MatNrEmpty;
            }
        }

        public string MatNrFullOid
        {
            get
            {
                return this.CompanyCode + "#" + this.MatNrFull;
            }
        }

        public string CompanyCode
        {
            get
            {
                return this.containerData.COMPANYCODE;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.COMPANYCODE))
                {
                    this.containerData.COMPANYCODE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// The default constructor does not assign this property, so the field keeps the new
        /// record's starting value until set. TypeOfContainer and EmptyProduct both read it.
        /// </summary>
        public string ContainerType
        {
            get
            {
                return this.containerData.CONTAINERTYPE;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.CONTAINERTYPE))
                {
                    this.containerData.CONTAINERTYPE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// When the number actually changes, the setter also clears the check result's
        /// InvalidCustomerFlag, so a flag from the previous customer is not carried over. Writing
        /// the same value leaves the flag alone. IsCustomerOwned is derived from this value.
        /// </summary>
        public string CustomerNumber
        {
            get
            {
                return this.containerData.CUSTOMERNUMBER;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.CUSTOMERNUMBER))
                {
                    this.containerData.CUSTOMERNUMBER = value != null ? value : string.Empty;
                    this.PropertyChanged = true;

                    /*reset InvalidCustomerFlag*/
                    this.checkResult.InvalidCustomerFlag = string.Empty;
                }
            }
        }

        /// <summary>
        /// Accepts any code and raises PropertyChanged on any difference, whereas the IsFull setter
        /// writes only the Full or Empty code and raises the flag only when switching between those
        /// two.
        /// </summary>
        public string Status
        {
            get
            {
                return this.containerData.STATUS;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.STATUS))
                {
                    this.containerData.STATUS = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string Plant
        {
            get
            {
                return this.containerData.PLANT;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.PLANT))
                {
                    this.containerData.PLANT = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string StorageLoc
        {
            get
            {
                return this.containerData.STORAGELOC;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.STORAGELOC))
                {
                    this.containerData.STORAGELOC = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string StorageLocText
        {
            get
            {
                // Looks up the text for the current storage location code on every read; nothing
                // is cached.
                return StorageLocation.GetStLocText(this.StorageLoc);
            }
        }

        public string StockType
        {
            get
            {
                return this.containerData.STOCKTYPE;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.STOCKTYPE))
                {
                    this.containerData.STOCKTYPE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string LabelDate
        {
            get
            {
                return this.containerData.LABELDATE;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.LABELDATE))
                {
                    this.containerData.LABELDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string LabelNumber
        {
            get
            {
                return this.containerData.LABELNUMBER;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.LABELNUMBER))
                {
                    this.containerData.LABELNUMBER = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string ErNam
        {
            get
            {
                return this.containerData.ERNAM;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.ERNAM))
                {
                    this.containerData.ERNAM = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string ErType
        {
            get
            {
                return this.containerData.ERTYPE;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.ERTYPE))
                {
                    this.containerData.ERTYPE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string ErDat
        {
            get
            {
                return this.containerData.ERDAT;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.ERDAT))
                {
                    this.containerData.ERDAT = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string AeNam
        {
            get
            {
                return this.containerData.AENAM;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.AENAM))
                {
                    this.containerData.AENAM = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string AeType
        {
            get
            {
                return this.containerData.AETYPE;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.AETYPE))
                {
                    this.containerData.AETYPE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string AeDat
        {
            get
            {
                return this.containerData.AEDAT;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.AEDAT))
                {
                    this.containerData.AEDAT = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string DeletionFlag
        {
            get
            {
                return this.containerData.DELETIONFLAG;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.DELETIONFLAG))
                {
                    this.containerData.DELETIONFLAG = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string LockUser
        {
            get
            {
                return this.containerData.LOCKUSER;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.LOCKUSER))
                {
                    this.containerData.LOCKUSER = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string LockUserType
        {
            get
            {
                return this.containerData.LOCKUSERTYPE;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.LOCKUSERTYPE))
                {
                    this.containerData.LOCKUSERTYPE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string LockType
        {
            get
            {
                return this.containerData.LOCKTYPE;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.LOCKTYPE))
                {
                    this.containerData.LOCKTYPE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string LockNumber
        {
            get
            {
                return this.containerData.LOCKNUMBER;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.LOCKNUMBER))
                {
                    this.containerData.LOCKNUMBER = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string AufNr
        {
            get
            {
                return this.containerData.AUFNR;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.AUFNR))
                {
                    this.containerData.AUFNR = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string PosNr
        {
            get
            {
                return this.containerData.POSNR;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.POSNR))
                {
                    this.containerData.POSNR = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string InventoryMissed
        {
            get
            {
                return this.containerData.INVENTORYMISSED;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.INVENTORYMISSED))
                {
                    this.containerData.INVENTORYMISSED = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string OriginCode
        {
            get
            {
                return this.containerData.ORIGINCODE;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.ORIGINCODE))
                {
                    this.containerData.ORIGINCODE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string CustDeptId
        {
            get
            {
                return this.containerData.CUSTDEPTID;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.CUSTDEPTID))
                {
                    this.containerData.CUSTDEPTID = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string LastMovementNr
        {
            get
            {
                return this.containerData.LASTMOVEMENTNR;
            }
            set
            {
                if (value == null || !value.Equals(this.containerData.LASTMOVEMENTNR))
                {
                    this.containerData.LASTMOVEMENTNR = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Not part of the record, so it stays empty for a container built from a record until
        /// assigned. Unlike DeliveryNumber, changing it does not register with an undo transaction.
        /// </summary>
        public string PickingNumber
        {
            get
            {
                return this.pickingNumber;
            }
            set
            {
                if (value == null || !value.Equals(this.pickingNumber))
                {
                    this.pickingNumber = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// The only value the undo methods cover. Delivered is true whenever this is non-empty.
        /// </summary>
        public string DeliveryNumber
        {
            get
            {
                return this.deliveryNumber;
            }
            set
            {
                if (value == null || !value.Equals(this.deliveryNumber))
                {
                    // Registers with a running undo transaction before the value changes, so
                    // CloneUndoData can capture the old number.
                    this.Add2UndoTransaction();
                    this.deliveryNumber = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Setting a new product also writes MatNrFull through its setter, so PropertyChanged is
        /// raised whenever the product number differs from the stored one.
        /// </summary>
        public Product FullProduct
        {
            get
            {
                return this.fullProduct;
            }
            set
            {
                // Null clears the material number but keeps the initial product.
                if (value == null)
                {
                    this.MatNrFull = string.Empty;
                    this.fullProduct = value;
                    return;
                }
                // Product.Equals decides what counts as the same product. Assigning an equal
                // product leaves the initial product, the material number and the change flag
                // untouched.
                if (!value.Equals(this.fullProduct))
                {
                    // Keeps the replaced product, so InitialFullProduct can report it. After
                    // several changes it holds only the one just before the last.
                    this.initialFullProduct = this.fullProduct;
                    this.fullProduct = value;
                    this.MatNrFull = this.fullProduct.ProductNumber;
                }
            }
        }

        public Product EmptyProduct
        {
            get
            {
                // Loaded lazily only while the unknown flag is set and nothing is assigned; if the
                // lookup returns null it is tried again on the next read.
                if (this.HasUnknownProductBool && this.emptyProduct == null)
                {
                    // The lookup depends on both the container type code and the unknown-product
                    // flag value.
                    this.emptyProduct = Product.getUnknownProduct(this.containerData.CONTAINERTYPE, this.hasUnknownProduct);
                    if (this.emptyProduct != null)
                    {
                        // This goes through the MatNrEmpty setter, so a plain read of EmptyProduct
                        // can raise PropertyChanged when the placeholder's number differs from the
                        // stored one.
                        this.MatNrEmpty = this.emptyProduct.ProductNumber;
                    }
                }

                return this.emptyProduct;
            }
            set
            {
                if (value == null)
                {
                    this.MatNrEmpty = string.Empty;
                    this.emptyProduct = value;
                    return;
                }
                // When the value equals the current product, the unknown-product flag is not
                // copied either, so it keeps its previous value.
                if (!value.Equals(this.emptyProduct))
                {
                    this.initialEmptyProduct = this.emptyProduct;
                    this.emptyProduct = value;
                    this.MatNrEmpty = this.emptyProduct.ProductNumber;
                    // Assigning a product also takes over its unknown-product flag.
                    this.hasUnknownProduct = value.UnknownProductFlag;
                }
            }
        }

        /// <summary>
        /// The whole object can be replaced; every later check reads whatever instance is set at
        /// that moment.
        /// </summary>
        public CheckResult CheckResult
        {
            get
            {
                return this.checkResult;
            }
            set
            {
                this.checkResult = value;
            }
        }

        public bool PropertyChanged
        {
            get
            {
                return this.propertyChanged;
            }
            set
            {
                this.propertyChanged = value;
            }
        }

        /// <summary>
        /// True as soon as any delivery number is assigned.
        /// </summary>
        public bool Delivered
        {
            get
            {
                // deliveryNumber starts empty and its setter turns null into empty, so this Equals
                // call never runs on null.
                return !this.deliveryNumber.Equals(string.Empty);
            }
        }

        public virtual bool IsFull
        {
            get
            {
                // Both IsFull and IsEmpty are virtual, and IsEmpty defers to IsFull, so an
                // override of IsFull changes both. A null STATUS throws here. As an example of the
                // setter below, turning a container with status "" full stores "02" but leaves
                // PropertyChanged as it was.
                return this.containerData.STATUS.Equals(AContainer.Full);
            }
            // Only a switch between the Full and Empty codes marks a change; moving from any other
            // status is written without setting PropertyChanged.
            set
            {
                if (value)
                {
                    if (this.containerData.STATUS == AContainer.Empty)
                    {
                        this.PropertyChanged = true;
                    }

                    this.containerData.STATUS = AContainer.Full;
                }
                else
                {
                    if (this.containerData.STATUS == AContainer.Full)
                    {
                        this.PropertyChanged = true;
                    }

                    this.containerData.STATUS = AContainer.Empty;
                }
            }
        }

        public virtual bool IsEmpty
        {
            get
            {
                return !this.IsFull;
            }
            set
            {
                // Setting IsEmpty to true stores the Empty code and setting it to false stores the
                // Full code, both through the IsFull setter and its change rule.
                this.IsFull = !value;
            }
        }

        public bool IsCustomerOwned
        {
            get
            {
                // A non-empty customer number means the container counts as customer-owned.
                // IsOwnershipMismatch compares this with the product's ownership. A null number
                // copied from a record throws here.
                return !this.CustomerNumber.Equals(string.Empty);
            }
        }

        public bool IsTempCont
        {
            get
            {
                // Only an exact, case-sensitive "X" counts; any other value, including an empty
                // string, gives false.
                return this.checkResult.TempContFlag.Equals("X");
            }
        }

        public List<ContainerMessage> Messages
        {
            get
            {
                // Returns the live list, so callers can add to it or clear it directly; the
                // Has...Message checks see those changes.
                return this.messages;
            }
        }

        public ContainerType TypeOfContainer
        {
            get
            {
                // For example, "04" maps to IceBin. A null ContainerType goes to the default
                // branch and gives None.
                switch (this.ContainerType)
                {
                    case AContainer.ContainerTypeCylinder:
                        return Vallalor.Babel.BO.ContainerType.Cylinder;
                    case AContainer.ContainerTypeBundle:
                        return Vallalor.Babel.BO.ContainerType.Bundle;
                    case AContainer.ContainerTypePallet:
                        return Vallalor.Babel.BO.ContainerType.Pallet;
                    case AContainer.ContainerTypeIceBin:
                        return Vallalor.Babel.BO.ContainerType.IceBin;
                    case AContainer.ContainerTypeGeneric:
                        return Vallalor.Babel.BO.ContainerType.Generic;
                    default:
                        return Vallalor.Babel.BO.ContainerType.None;
                }
            }
        }

        /// <summary>
        /// Changing the flag does not reset an EmptyProduct that is already loaded, so the lazy
        /// load runs only while emptyProduct is still null.
        /// </summary>
        public string HasUnknownProduct
        {
            get
            {
                return this.hasUnknownProduct;
            }
            set
            {
                // Throws on null, unlike the string field setters.
                if (!value.Equals(this.hasUnknownProduct))
                {
                    this.hasUnknownProduct = value;
                    this.PropertyChanged = true;
                }

            }
        }

        private bool HasUnknownProductBool
        {
            get
            {
                return !hasUnknownProduct.Equals(string.Empty);
            }
        }

        public bool BookSapGoodsReceipt
        {
            get
            {
                return this.bookSapGoodsReceipt;
            }
            set
            {
                this.bookSapGoodsReceipt = value;
            }
        }

        /// <summary>
        /// Returns the product in place before the last change, or the current one if it never
        /// changed.
        /// </summary>
        public Product InitialFullProduct
        {
            get
            {
                if (this.initialFullProduct != null)
                {
                    return this.initialFullProduct;
                }

                // Before any change this returns FullProduct itself, which can be null.
                return this.FullProduct;
            }
        }

        public Product InitialEmptyProduct
        {
            get
            {
                if (this.initialEmptyProduct != null)
                {
                    return this.initialEmptyProduct;
                }

                // Goes through the EmptyProduct getter, so when nothing has been replaced this can
                // trigger the lazy load of the unknown product.
                return this.EmptyProduct;
            }
        }

        /// <summary>
        /// Returns a new empty movement on each read when none is set; changes to it are not kept.
        /// </summary>
        public ContainerMovement LastMovement
        {
            get
            {
                if (this.lastMovement == null)
                {
                    return new ContainerMovement();
                }

                return this.lastMovement;
            }
            set
            {
                // Assigning null brings back the getter's behaviour of returning a fresh movement
                // on each read.
                this.lastMovement = value;
            }
        }

        public string StockTypeDescription
        {
            get
            {
                // Reads the raw STOCKTYPE field. GetStockTypeString translates the same codes "1"
                // to "5" through resources instead.
                return StringUtil.GetStocktypeDescription(this.containerData.STOCKTYPE);
            }
        }


        #endregion Public properties

        #region Public methods

        /// <summary>
        /// Configurable products fit any owner; otherwise the product's customer ownership must
        /// match the container's.
        /// </summary>
        public bool IsOwnershipMismatch(Product product)
        {
            if (product == null || product.IsConfigurable)
            {
                return false;
            }
            // Compares two flags. For example, a customer-owned product and a container with an
            // empty customer number give true. A null product gives false.
            return !product.IsCustomerOwned.Equals(this.IsCustomerOwned);
        }


        /// <summary>
        /// The best-before date less the product's minimum remaining shelf life (MHD_RZ in IPRKZ
        /// units): the date from which a batchable container's content may no longer be delivered.
        /// </summary>
        protected static DateTime MinShelfLifeUnderRunDateOf(string bestBeforeDate, Product product)
        {
            // Returns DateTime.MaxValue when any of these holds: there is no best-before date,
            // no product, a product that is not batch-managed, or a date that fails to
            // convert (the catch swallows the error).
            if (!bestBeforeDate.Equals(string.Empty) && product != null && product.IsBatchManaged)
            {
                try
                {
                    // The conversion of the stored date string is done by
                    // StringUtil.ConvertString2DateTime. If it throws, the catch below turns the
                    // error into DateTime.MaxValue.
                    DateTime bestDate = StringUtil.ConvertString2DateTime(bestBeforeDate);
                    decimal diff = product.MhdRz;
                    // Example: BESTBEFOREDATE "20070621", Iprkz equal to PeriodIndicatorMonth
                    // and MhdRz 3 give 21 March 2007. Months and years truncate MhdRz to a
                    // whole number, so 1.5 months subtracts one month; days and weeks keep the
                    // fraction. AddMonths clamps the day, so 31 May minus 3 months gives the
                    // last day of February.
                    switch (product.Iprkz)
                    {
                        case ABabelObjectConst.PeriodIndicatorDay:
                            // A negative MhdRz moves the date forward instead of back. If the
                            // result would fall outside the DateTime range, AddDays throws and the
                            // method returns DateTime.MaxValue.
                            return bestDate.AddDays((double)-diff);
                        case ABabelObjectConst.PeriodIndicatorWeek:
                            // For example, MhdRz 2 moves the date back 14 days, and 0.5 moves it
                            // back 3.5 days.
                            return bestDate.AddDays((double)-diff * 7);
                        case ABabelObjectConst.PeriodIndicatorMonth:
                            // An MhdRz beyond the int range makes the cast throw, and the method
                            // then returns DateTime.MaxValue instead of a date.
                            return bestDate.AddMonths(-(int)diff);
                        case ABabelObjectConst.PeriodIndicatorYear:
                            return bestDate.AddYears(-(int)diff);
                        default:
                            // An Iprkz outside the four indicators returns the best-before
                            // date unchanged.
                            return bestDate;
                    }

                }
                catch
                {
                }
            }
            return DateTime.MaxValue;
        }

        #endregion Public methods
        /// <summary>
        /// This is the unique identifier for any container
        /// </summary>
        public object GetIdentifier()
        {
            // Returns the barcode string. Two default-built containers whose barcodes were never
            // set both hold an empty string, so they compare equal.
            return this.Barcode;
        }
        /// <summary>
        /// two containers are the same if they have the same barcode
        /// </summary>
        public override bool Equals(object obj)
        {
            // Any AContainer subclass passes this check, so a Bundle and a Cylinder with the same
            // barcode are equal. If this container's barcode is null, the call on GetIdentifier's
            // result throws.
            if (obj == null || !(obj is AContainer))
                return false;
            return this.GetIdentifier().Equals((obj as AContainer).GetIdentifier());

        }

        /// <summary>
        /// Stays with the reference hash while Equals compares barcodes, so equal containers can
        /// hash apart and hash-based lookups may miss them.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Does nothing unless an undo transaction is running; the barcode is the key it registers
        /// under.
        /// </summary>
        public void Add2UndoTransaction()
        {
            // The DeliveryNumber setter calls this before writing, so the container is registered
            // while its old number is still in place.
            if (Persistence.PersistenceConnection.Instance.UndoTransactionRunning)
                Persistence.PersistenceConnection.Instance.AddUndoObject(this, this.Barcode);
        }
        public virtual void CloneUndoData()
        {
            // Captures only the delivery number. Subclasses can override this together with
            // PerformUndo and DeleteUndoData to save more state.
            this.undoDeliveryNumber = this.DeliveryNumber;
        }

        public virtual void DeleteUndoData()
        {
            // After this, a PerformUndo would store an empty delivery number.
            this.undoDeliveryNumber = null;
        }

        /// <summary>
        /// Assigns through the setter, so the undo itself counts as a property change.
        /// </summary>
        public virtual void PerformUndo()
        {
            // If an undo transaction is still running and the value differs, the setter registers
            // the container again through Add2UndoTransaction.
            this.DeliveryNumber = this.undoDeliveryNumber;
        }

        public int UndoIdentifier
        {
            get
            {
                // Taken from a private object, not from the barcode, so changing the barcode
                // leaves this value unchanged.
                return this.undoIdentifier.GetHashCode();
            }
        }
    }
}
