/*
 * Wraps one client parameter record of company code, parameter name and string value, passing the
 * three fields straight through to the wrapped record and deriving typed readings from the value.
 * Each derived property (Active, ComposedValue, IntegerValue) first switches on the parameter
 * name, so the same value string can mean different things: "L" makes AlertExpiredTestDate,
 * AlertCompanyCode and AlertOfflineLock active but not ComPort. The name constants below are the
 * keys matched against that field, and the flag constants are the accepted values. GetIdentifier
 * builds the persistence identity from company code and name, so one object stands for one
 * parameter per company code.
 */
using System;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.BO
{
	/// <summary>
	/// 	<para>Class creation date: May 13, 2009</para>
	/// 	<para>Parameter business object class.</para>
	/// </summary>
	public class Parameter : Persistence.APersistentObject
	{
		/// <summary>
		/// Parameter names; the switches below compare them with the PARAMETERNAME field by exact,
		/// case-sensitive string equality, so a name that differs only in case falls into the
		/// default branches.
		/// </summary>
		public const string AlertCompanyCode = "ALERT_COMPANYCODE";
		public const string AlertContainerState = "ALERT_CONTAINERSTATE";
		public const string AlertDeliverablePicked = "ALERT_DELIVERABLE_PICKED";
		public const string AlertExpiredTestDate = "ALERT_EXPIRED_TEST_DATE";
		public const string AlertIncompleteServerData = "ALERT_INCOMPLETE_SERVER_DATA";
		public const string AlertInventoryContainerPicked = "ALERT_INV_CONTAINER_PICKED";
		public const string AlertItemMaterialError = "ALERT_ITEM_MATERIAL_ERROR";
		public const string AlertOfflineLock = "ALERT_OFFLINE_LOCK";
		public const string AlertOwnershipMismatch = "ALERT_OWNERSHIP_MISMATCH";
		public const string AlertPalletStLocMismatch = "ALERT_PALLET_STLOC_MISMATCH";
		public const string AlertUnderrunMinShelfLife = "ALERT_UNDERRUN_MIN_SHELF_LIFE";
		public const string AlertWrongPlant = "ALERT_WRONG_PLANT";
		public const string AllowAnyPalletBreak = "ALLOW_ANY_PALLET_BREAK";
		public const string AllowBlankVouchers = "ALLOW_BLANK_VOUCHERS";
		public const string AllowCashSales = "ALLOW_CASH_SALES";
		public const string AllowContainerFenvovan2Customer = "ALLOW_CONTAINER_FENVOVAN2_CUSTOM";
		public const string AllowContainerStateChange = "ALLOW_CONTAINERSTATE_CHANGE";
		public const string AllowCServiceInDelivery = "ALLOW_CSERVICE_IN_DELIVERY";
		public const string AllowFillDateChange = "ALLOW_FILL_DATE_CHANGE";
		public const string AllowMdmBookSap = "ALLOW_MDM_BOOK_SAP";
		public const string AllowProductChangeComponent = "ALLOW_PRODUCT_CHANGE_COMP";
		public const string AllowProductChangePO = "ALLOW_PRODUCT_CHANGE_PO";
		public const string AllowReturnEmpies = "ALLOW_RETURN_EMPTIES";
		public const string AllowScrappedContainer = "ALLOW_SCRAPPED_CONTAINER";
		public const string AllowUntrackedTrackedEmpty = "ALLOW_UNTRACKED_TRACKED_EMPTY";
		public const string AnalysisCharContainerOk = "ANALYSIS_CHAR_CONTAINER_OK";
		public const string AnalysisEnterValues = "ANALYSIS_ENTER_VALUES";
		public const string AnalysisPackagingRelease = "ANALYSIS_PACKAGING_RELEASE";
		public const string AnalysisSortValues = "ANALYSIS_SORT_VALUES";
		public const string AskBeforeDeliveringEmpty = "ASK_BEFORE_DELIVER_EMPTY";
		public const string AutoBatchCreator = "AUTO_BATCH_CREATOR";
		public const string AvailabilityCheck = "AVAILABILITY_CHECK";
		public const string BarcodeScanHandling = "BARCODE_SCAN_HANDLING";
		public const string BatchlabelPrinter = "BATCHLABEL_PRINTER";
		public const string CalibrationScanSerial = "CALIBRATION_SCAN_SERIAL";
		public const string CheckOffline = "CHECK_OFFLINE";
		public const string ClaimLabelUsed = "CLAIMLABEL_USED";
		public const string ClaimValidateCustomer = "CLAIM_VALIDATE_CUSTOMER";
		public const string ComPort = "COM_PORT";
		public const string ConfigurableNeedsOrderRef = "CONFIGURABLE_NEEDS_ORDER_REF";
		public const string DefaultConfMatnrCylinder = "DEFAULT_CONF_MATNR_CYLINDER";
		public const string DefaultConfMatnrBundle = "DEFAULT_CONF_MATNR_BUNDLE";
		public const string DeliveryAutoDeliverUntracked = "DELIVERY_AUTO_DELIV_UNTRACKED";
		public const string DeliveryAutoDeliverServices = "DELIVERY_AUTO_DELIV_SERVICES";
		public const string DeliverDeleteNoRejection = "DELIVER_DELETE_NO_REJECTION";
		public const string DeliveryECSalesOffice = "DELIVERY_EC_SALES_OFFICE";
		public const string DeliverEnterVehicleId = "DELIVER_ENTER_VEHICLE_ID";
		public const string DeliverStockEnterVehicleId = "DELIVER_STOCK_ENTER_VEHICLE_ID";
		public const string DeliverESignMandatory = "DELIVER_ESIGN_MANDATORY";
		public const string DeliveryNoteWithReservation = "DELIVER_NOTE_WITH_RESERV";
		public const string DeliverOnCostcenter = "DELIVER_ON_COSTCENTER";
		public const string DeliverOnProductionOrder = "DELIVER_ON_PRODUCTION_ORDER";
		public const string DeliverOnSpartLevel = "DELIVER_ON_SPART_LEVEL";
		public const string DeliverPalletNoDialog = "DELIVER_PALLET_NO_DIALOG";
		public const string DeliverPrintESignature = "DELIVER_PRINT_ESIGNATURE";
		public const string DeliverSkipPrintLanguage = "DELIVER_SKIP_PRINT_LANGUAGE";
		public const string DeliverStock = "DELIVER_STOCK";
		public const string DeliverHeaderText = "DELIVER_HEADER_TEXT";
		public const string DeliverUseSapStorageLocDetermination = "DELIVER_USE_SAP_STLOC_DET";
		public const string EanAddPrefix = "EAN_ADD_PREFIX";
		public const string ExternalReturn = "EXTERNAL_RETURN";
		public const string FillingBookMat2MatGm = "FILLING_BOOK_MAT2MAT_GM";
		public const string FillingCheckOverDelivery = "FILLING_CHECK_OVERDELIVERY";
		public const string FillingCheckPoStorageLoc = "FILLING_CHECK_PO_STORAGE_LOC";
		public const string FillingCorrectTestDate = "FILLING_CORRECT_TEST_DATE";
		public const string FillingPalletisation = "FILLING_PALLETISATION";
		public const string FillingUseGasCodes = "FILLING_USE_GASCODES";
		public const string FillingUseProductGroups = "FILLING_USE_PRODUCT_GROUPS";
		public const string FillingMaxAllowed = "FILLING_MAX_ALLOWED";
		public const string InventoryErrorCompanyCode = "INVENTORY_ERR_COMPANY_CODE";
		public const string InventoryErrorContainerState = "INVENTORY_ERR_CONTAINER_STATE";
		public const string InventoryErrorBestBeforeDate = "INVENTORY_ERR_BEST_BEFORE_DATE";
		public const string InventoryErrorOffline = "INVENTORY_ERR_OFFLINE";
		public const string InventoryErrorPlant = "INVENTORY_ERR_PLANT";
		public const string InventoryErrorStockType = "INVENTORY_ERR_STOCK_TYPE";
		public const string InventoryErrorStorageLocation = "INVENTORY_ERR_STORAGE_LOC";
		public const string InventoryErrorTestDate = "INVENTORY_ERR_TEST_DATE";
		public const string MatnrFromProductList = "MATNR_FROM_PRODUCTLIST";
		public const string MdmAllowUntracked = "MDM_ALLOW_UNTRACKED";
		public const string MdmAutoFillDates4CustomerContainer = "MDM_AUTO_DATES4CUSTOMER";
		public const string MdmDisplayProductByState = "MDM_DISPLAY_PRODUCT_BY_STATE";
		public const string MdmUseProduct = "MDM_USE_PRODUCT";
		public const string MdmValveSerialAllProducts = "MDM_VALVE_SERIAL_ALL_PRODUCTS";
		public const string Offline3gNoServerAccess = "OFFLINE_3G_NO_SERVER_ACCESS";
		public const string OfflineAskUnknownProduct = "OFFLINE_ASK_UNKNOWN_PRODUCT";
		public const string OfflinePrinter = "OFFLINE_PRINTER";
		public const string OfflinePrintFormFeed = "OFFLINE_PRINT_FORM_FEED";
		public const string OfflinePrintLayout = "OFFLINE_PRINT_LAYOUT";
		public const string OnlineDeliveryUseMdm = "ONLINEDELI_USE_MDM";
		public const string OnlineDeliveryUseWadat = "ONLINEDELI_USE_WADAT";
		public const string PalletCheckStockType = "PALLET_CHECK_STOCKTYPE";
		public const string PickPalletNoDialog = "PICK_PALLET_NO_DIALOG";
		public const string PickSdUpdateR3 = "PICK_SD_UPDATE_R3";
		public const string ReduceContentCostCenter = "REDUCE_CONTENT_COSTCENTER";
		public const string RetestQaStLoc = "RETEST_QA_STLOC";
		public const string RetestToleranceFilling = "RETEST_TOLERANCE_FILLING";
		public const string RetestToleranceMdm = "RETEST_TOLERANCE_MDM";
		public const string ReturnCustContUpdateOwner = "RETURN_CUST_CONT_UPDATE_OWNER";
		public const string ScanContainer4CustomerNo = "SCAN_CONTAINER4CUSTOMER_NO";
		public const string ScanContainer4ProductNo = "SCAN_CONTAINER4PRODUCT_NO";
		public const string SeparateUnknownContainer = "SEPARATE_UNKNOWN_CONTAINER";
		public const string ShowContainerInfos = "SHOW_CONTAINER_INFOS";
		public const string ShowContainerMessages = "SHOW_CONTAINER_MESSAGES";
		public const string SortingStorageLocationHardware = "SORTING_STLOC_HAWA";
		public const string SoapCheckTime = "SOAP_CHECK_TIME";
		public const string SoapCheckRetry = "SOAP_CHECK_RETRY";
		public const string TemporaryBarcodePrefix = "TEMP_BC_PREFIX";
		public const string TollManufacturingCheckLastMovement = "TOLLMA_CHECK_LAST_MVT";
		public const string TollManufacturingEnterProductionDate = "TOLLMA_ENTER_PRODUCTION_DATE";
		public const string TollManufacturingGmVendorStock = "TOLLMA_GM_VENDOR_STOCK";
		public const string TollManufacturingMandatoryItemSelect = "TOLLMA_MANDATORY_ITEM_SELECT";
		public const string TourSyncNoMessages = "TOUR_SYNC_NO_MSG";
		public const string UpdateCylOnBundleMaint = "UPDATE_CYL_ON_BUNDLE_MAINT";

		/// <summary>
		/// Alternative values that Active accepts besides "X" for particular names; they are tested
		/// only after the switch has picked the name, so the same letter here ("L" three times, "A"
		/// twice) cannot mean the wrong parameter.
		/// </summary>
		public const string ActiveFlagAlertExpiredTestDateLB = "L";
		public const string ActiveFlagAlertExpiredTestDateEmpties = "E";
		/// <summary>
		/// These two private flags are read only by Active, for OnlineDeliveryUseWadat and
		/// FillingUseGasCodes respectively.
		/// </summary>
		private const string ActivFlagOnlineDeliveryUseWadat = "A";
		private const string ActiveFillingUseGasCodesNoEmpty = "F";
		public const string ActiveFlagAlertCompanyCodeTollMa = "L";
		public const string ActiveFlagAlertOfflineLockTollMa = "L";
		public const string ActiveFlagCheckReceiveOnlyTollMa = "A";

		public const string PrintContNumbers = "A";
		public const string PrintBarcodes = "B";
		public const string PrintContNumbersBatches = "C";
		public const string PrintBarcodesBatches = "D";

		/// <summary>
		/// Active has no case for DeliverESignMandatory, so none of these letters makes that
		/// parameter active; only "X" does.
		/// </summary>
		public const string DeliverESignMandatoryOnline = "A";
		public const string DeliverESignMandatoryOffline = "B";
		public const string DeliverESignMandatoryOnlineButReplenishment = "C";
		public const string DeliverESignMandatoryOfflineButReplenishment = "D";
		/// <summary>
		/// Likewise Active has no case for BarcodeScanHandling, so "C", "M" and "A" all read as
		/// inactive there.
		/// </summary>
		public const string BarcodeScanTakeContainer = "C";
		public const string BarcodeScanTakeMassProduct = "M";
		public const string BarcodeScanAskUser = "A";

		/// <summary>
		/// Bit flags for ComposedValue: the low three bits mark a field as visible, the next three
		/// mark it as mandatory.
		/// </summary>
		public const byte DeliveryEnterNone = 0x00;
		public const byte DeliveryEnterVehicleIdVisible = 0x04;
		public const byte DeliveryEnterDriverIdVisible = 0x02;
		public const byte DeliveryEnterDriverNameVisible = 0x01;
		public const byte DeliveryEnterVehicleIdMandatory = 0x20;
		public const byte DeliveryEnterDriverIdMandatory = 0x10;
		public const byte DeliveryEnterDriverNameMandatory = 0x08;
		/// <summary>
		/// 0x07 is 0x04 | 0x02 | 0x01 and 0x38 is 0x20 | 0x10 | 0x08; test a single field with a
		/// bitwise AND, e.g. (value &amp; DeliveryEnterDriverIdMandatory) != 0.
		/// </summary>
		public const byte DeliveryEnterAllVisible = 0x07;
		public const byte DeliveryEnterAllMandatory = 0x38;

		public const string HeaderTextCustomerOrder = "0019";

		public const int IntegerValueNotSet = -1;

		#region Private fields
		/// <summary>
		/// The wrapped record; setters write into it and getters read from it with no caching, so
		/// the derived properties always reflect the current field values.
		/// </summary>
		private Vallalor.Babel.SapWas.ZMCT_S_PARAMETER_CLIENT param;
		#endregion Private fields

		#region Public properties
		/// <summary>
		/// Gets the company code.
		/// </summary>
		/// <value>The company code.</value>
		public string Companycode
		{
			get
			{
				return param.COMPANYCODE;
			}

			// Changing the company code changes the string GetIdentifier returns.
			set
			{
				param.COMPANYCODE = value;
			}
		}

		/// <summary>
		/// Gets the name of the parameter.
		/// </summary>
		/// <value>The name of the parameter.</value>
		public string ParameterName
		{
			get
			{
				return param.PARAMETERNAME;
			}

			// Setting the name also changes which interpretation Active, ComposedValue and
			// IntegerValue apply to the current value, and changes GetIdentifier.
			set
			{
				param.PARAMETERNAME = value;
			}
		}

		/// <summary>
		/// Gets the parameter value.
		/// </summary>
		/// <value>The parameter value.</value>
		public string ParameterValue
		{
			get
			{
				return param.PARAMETERVALUE;
			}

			// The value is stored as given with no validation; parsing happens again on every read
			// of the derived properties.
			set
			{
				param.PARAMETERVALUE = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Parameter"/> is active.
		/// </summary>
		/// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
		public bool Active
		{
			get
			{
				// A null value is inactive for every name; without this check the Equals calls
				// below would throw NullReferenceException. An empty string passes on and is
				// inactive because it matches none of the accepted letters.
				if (param.PARAMETERVALUE == null)
					return false;
				switch (param.PARAMETERNAME)
				{
					case AlertExpiredTestDate:
						// For AlertExpiredTestDate "X", "L" and "E" all mean active; the
						// comparison is case-sensitive, so "x" or "l" is inactive.
						return param.PARAMETERVALUE.Equals("X") || param.PARAMETERVALUE.Equals(ActiveFlagAlertExpiredTestDateLB) || param.PARAMETERVALUE.Equals(ActiveFlagAlertExpiredTestDateEmpties);
					case OnlineDeliveryUseWadat:
						return param.PARAMETERVALUE.Equals("X") || param.PARAMETERVALUE.Equals(ActivFlagOnlineDeliveryUseWadat);
					case FillingUseGasCodes:
						return param.PARAMETERVALUE.Equals("X") || param.PARAMETERVALUE.Equals(ActiveFillingUseGasCodesNoEmpty);
					case AlertCompanyCode:
						return param.PARAMETERVALUE.Equals("X") || param.PARAMETERVALUE.Equals(ActiveFlagAlertCompanyCodeTollMa);
					case AlertOfflineLock:
						return param.PARAMETERVALUE.Equals("X") || param.PARAMETERVALUE.Equals(ActiveFlagAlertOfflineLockTollMa);
					case TollManufacturingCheckLastMovement:
						return param.PARAMETERVALUE.Equals("X") || param.PARAMETERVALUE.Equals(ActiveFlagCheckReceiveOnlyTollMa);
					default:
						// Every other name is active only for exactly "X"; for example "X " with a
						// trailing space is inactive.
						return param.PARAMETERVALUE.Equals("X");
				}
			}
		}

		/// <summary>
		/// Gets the composed value.
		/// </summary>
		/// <value>The composed value.</value>
		public byte ComposedValue
		{
			get
			{
				// Only the two vehicle-id parameters yield a composed value; any other name gives
				// 0x00 whatever its value.
				switch (ParameterName)
				{
					case DeliverEnterVehicleId:
					case DeliverStockEnterVehicleId:
						{
							// Calling Equals on the literal lets a null value give false here
							// instead of throwing. "X" maps to the three mandatory bits (0x38)
							// only, without the visible bits.
							if ("X".Equals(param.PARAMETERVALUE))
							{
								return DeliveryEnterAllMandatory;
							}

							if (string.IsNullOrEmpty(param.PARAMETERVALUE))
							{
								return 0x00;
							}

							// The value is taken as the decimal form of the flag byte only if
							// every character is a digit: "7" gives 0x07 (all visible), "63" gives
							// 0x3F (all visible and mandatory), and "A7" gives 0.
							bool result = true;
							foreach (char currentChar in param.PARAMETERVALUE)
							{
								if (!char.IsDigit(currentChar))
								{
									result = false;
									break;
								}
							}

							// Byte.Parse reads the digits as decimal, so a digit string above 255,
							// such as "300", makes it throw OverflowException rather than return
							// 0.
							return result ? Byte.Parse(param.PARAMETERVALUE) : (byte)0;
						}

					default:
						{
							return 0x00;
						}
				}
			}
		}

		/// <summary>
		/// Gets the value as integer.
		/// </summary>
		public int IntegerValue
		{
			get
			{
				// Only FillingMaxAllowed is converted to a number; any other name returns 0
				// whatever its value.
				switch (ParameterName)
				{
					case FillingMaxAllowed:
						return StringUtil.ConvertToInteger(param.PARAMETERVALUE);
					default:
						return 0;
				}
			}
		}
		#endregion Public properties

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="Parameter"/> class.
		/// </summary>
		/// <param name="param">Internal parameter representation.</param>
		public Parameter(Vallalor.Babel.SapWas.ZMCT_S_PARAMETER_CLIENT param)
		{
			// There is no null check: with a null record every property getter and GetIdentifier
			// throw.
			this.param = param;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Parameter"/> class.
		/// Constructor to create parameter in PDA application.
		/// </summary>
		public Parameter()
		{
			// Starts with an empty record for creation on the device: with name and value unset,
			// Active returns false, ComposedValue and IntegerValue return 0, and GetIdentifier
			// gives "Vallalor.Babel.BO.Parameter##" because string concatenation treats the null
			// fields as empty.
			param = new Vallalor.Babel.SapWas.ZMCT_S_PARAMETER_CLIENT();
		}
		#endregion Constructor

		/// <summary>
		/// Gets the identifier.
		/// </summary>
		/// <returns></returns>
		public override object GetIdentifier()
		{
			// The identity is the type name, company code and parameter name; the value is not
			// part of it. For example: "Vallalor.Babel.BO.Parameter#1000#COM_PORT".
			return this.GetType().ToString() + "#" +
				param.COMPANYCODE + "#" +
				param.PARAMETERNAME;
		}
	}
}
