using Vallalor.Babel;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Constants that are used with the business objects.
    /// </summary>
    public abstract class ABabelObjectConst
    {
        #region Constants
        /// <summary>
        /// <see cref="Container"/>
        /// </summary>
        public const string ObjectTypeContainer = "001";
        /// <summary>
        /// Object type codes are three-digit strings compared as text, so "002" and "2" never
        /// match. Nothing in this class takes 016 to 018.
        /// </summary>
        public const string ObjectTypeSdOrder = "002";   // $1$    R_SalesOrder
        public const string ObjectTypeSdOrderItem = "003";   // $1$    R_SdOrderItem
        public const string ObjectTypeDelivery = "004";  // $1$    R_SalesOrderDelivery
        public const string ObjectTypeDeliveryItem = "005";  // $1$    R_SdOrderItem
        public const string ObjectTypeTour = "006";      // $1$    R_Tour
        public const string ObjectTypePOrder = "007";   // $1$    R_ProductionOrder
        /// <summary>
        /// <see cref="ProductionOrderItem"/>
        /// </summary>
        public const string ObjectTypePOrderItem = "008";   // $1$    R_ProductionOrderItem
        public const string ObjectTypeInventory = "009";
        public const string ObjectTypeInventoryItem = "010";
        public const string ObjectTypeMaterialDoc = "011";
        public const string ObjectTypeMaterialDocItem = "012";
        public const string ObjectTypeFillStation = "013";
        public const string ObjectTypeProcessOrder = "014";
        public const string ObjectTypeSepProcess = "015";   // $1$    R_SeperateProcess

        public const string ObjectTypeTestDate = "019";
        /// <summary>
        /// type order customer (lock object)
        /// </summary>
        public const string LockTypeCustomer = "01";
        /// <summary>
        /// type order vendor (lock object)
        /// </summary>
        public const string LockTypeVendor = "02";
        /// <summary>
        /// type order STO (lock object)
        /// </summary>
        public const string LockTypeSto = "03";
        /// <summary>
        /// type order goods movement (lock object)
        /// </summary>
        public const string LockTypeGm = "04";

        /// <summary>
        /// Single-letter update flags; each value must stay distinct from the others.
        /// </summary>
        public const string UpdateFlagDelete = "D";

        public const string UpdateFlagInsert = "I";

        public const string UpdateFlagUpdate = "U";

        public const string UpdateFlagComplete = "C";

        public const string StockTypeWarehouse = "1";
        public const string StockTypeQualityInspection = "2";
        public const string StockTypeBlocked = "3";
        /// <summary>
        /// ClaimsP2PMovement requires this stock type on incoming containers and also writes it on
        /// the items it creates.
        /// </summary>
        public const string StockTypeClaimed = "4";
        public const string StockTypeConsignment = "5";

        /// <summary>
        /// New ClaimsP2PMovement items get MovementStatusInvalid, while Bundle.SetEmpty sets
        /// MovementStatusValid.
        /// </summary>
        public const string MovementStatusValid = "01";
        public const string MovementStatusInvalid = "02";
        public const string MovementStatusSolved = "03";

        public const string TrackingTypeTracked = "01";                // original cylinders
        public const string TrackingTypeUntracked = "02";                // recylcing
        public const string TrackingTypeOfflineService = "03";                // not tracked (VKS_Service)
        public const string TrackingTypeOnlineService = "04";                // tracked (in CM_Coldbox)

        /// <summary>
        /// ClaimsP2PMovement accepts only containers in this location and also writes the literal
        /// "0001" for both storage locations. Changing this value alone would make that check and
        /// the written items disagree.
        /// </summary>
        public const string StorageLocationWarehouse = "0001";
        public const string StorageLocationTesting = "0002";
        public const string StorageLocationAnalysis = "0003";
        public const string StorageLocationPolandScrapping = "0006";
        public const string StorageLocationEmpties = "0011";
        public const string StorageLocationPolandQa = "0106";
        public const string StorageLocationPolandWgm = "0108";

        public const string ManufacturerIdUnknown = "99";

        public const string customerPartnerFunctionWE = "WE";

        public const string customerPartnerFunctionAG = "AG";
        public const string docTypeDelivery = "J";            // $1$SD_Functions.deliveryAPI

        public const string salesUnitPiece = "ST";
        public const string defaultWeightUnit = "KG";
        public const string defaultVolumeUnit = "L";

        public const string divisionDefault = "99";                // ab sofort alle Materialien auf Default 99
        public const string distributionChannelDefault = "01";    // ab sofort alle Materialien auf Default 01

        /// <summary>
        /// Matched against Product.Iprkz in Bundle.MinShelfLifeUnderRunDate. An Iprkz equal to none
        /// of these four leaves the best-before date unchanged.
        /// </summary>
        public const string PeriodIndicatorDay = "";
        public const string PeriodIndicatorWeek = "1";
        public const string PeriodIndicatorMonth = "2";
        public const string PeriodIndicatorYear = "3";

        /// <summary>
        /// Lenght of Material Number Field in SAP
        /// </summary>
        public const int matnrLength = 9;

        /// <summary>
        /// The pressure limits allow three integer digits and two decimals. The capacity, weight
        /// and tare limits allow ten integer digits and three decimals.
        /// </summary>
        public const decimal MaxWorkingPressure = 999.99m;
        public const decimal MaxTestPressure = 999.99m;
        public const decimal MaxWaterCapa = 9999999999.999m;
        public const decimal MaxWeight = 9999999999.999m;
        public const decimal MaxActualTare = 9999999999.999m;
        public const decimal MaxCompleteTare = 9999999999.999m;

        /// <summary>
        /// Three separate mode codes; OnlineOffline is a value of its own and not a combination of
        /// Online and Offline.
        /// </summary>
        public const string OnlineOffline = "0";
        public const string Online = "1";
        public const string Offline = "2";

        public const string GmTestersFlagAll = "A";
        public const string GmTestersFlagEmpties = "X";

        /// <summary>
        /// Each status is a single digit, so comparing them as strings keeps the order red, yellow,
        /// green.
        /// </summary>
        public const string ExceptStatusRed = "1";
        public const string ExceptStatusYellow = "2";
        public const string ExceptStatusGreen = "3";

        public const string HeaderTextSoldToCustomer = "SELLING";
        public const string evaluationEigenFert = "EIGEN_FERT";
        public const string evaluationFremdFert = "FREMD_FERT";

        /// <summary>
        /// the following values are used for ordered customer goods movements
        /// The default order type for rush orders in <see cref="Vallalor.Babel.Resources.Resources.Order_Types"/>
        /// </summary>
        public const string defaultOrderTypeRushOrder = "SO";
        /// <summary>
        /// The default order type for cash sales in <see cref="Vallalor.Babel.Resources.Resources.Order_Types"/>
        /// </summary>
        public const string defaultOrderTypeCashSales = "BV";
        /// <summary>
        /// The default order type for returning packaging in <see cref="Vallalor.Babel.Resources.Resources.Order_Types"/>
        /// </summary>
        public const string defaultOrderTypeRetPackagingPickup = "LA";
        /// <summary>
        /// The default order type for blank vouchers in <see cref="Vallalor.Babel.Resources.Resources.Order_Types"/>
        /// </summary>
        public const string defaultOrderTypeBlankVoucher = "BLNK";
        /// <summary>
        /// The default order type for free of charge in <see cref="Vallalor.Babel.Resources.Resources.Order_Types"/>
        /// </summary>
        public const string defaultOrderTypeFreeOfCharge = "FREE";
        /// <summary>
        /// The default order type for deliveries with transport in <see cref="Vallalor.Babel.Resources.Resources.Order_Types"/>
        /// </summary>
        public const string defaultOrderTypeDelWithTransport = "ZTSO";
        /// <summary>
        /// The default order type for returns in <see cref="Vallalor.Babel.Resources.Resources.Order_Types"/>
        /// </summary>
        public const string defaultOrderTypeReturns = "RE";

        /// <summary>
        /// Differs from defaultOrderTypeFreeOfCharge ("FREE"), so a comparison against one never
        /// matches the other.
        /// </summary>
        public const string sapCustomerOrderTypeFreeOfCharge = "KL";
        #endregion
    }
}
