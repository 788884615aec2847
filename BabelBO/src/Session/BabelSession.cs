using System;
using System.Collections.Generic;
using System.Linq;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Common;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Printing.ESign;
using Vallalor.Babel.Process;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Session
{
    /// <summary>
    /// Singleton class to get access to the corresponding instance.
    /// </summary>
    public partial class BabelSession
    {
        private const int timestamp2actualDateDifference = 2;
        private const char headerTextTrimChar = '\r';
        public const string ActionPickDelivery = "01";
        public const string ActionLoad = "03";
        public const string ActionCreate = "04";
        public const string ActionUpdate = "05";
        public const string ActionDelete = "06";
        public const string ActionUnpick = "07";
        public const string ActionPickShipment = "08";
        public const string ActionPickOnlineP2P = "09";
        /// <summary>
        /// Online Pick bzw "Picken im GAV" 
        /// Im GAV ohne Lieferavis --> OnlineMode ist nötig, deswegen eigene Action
        /// </summary>
        public const string ActionPickOnline = "10";
        private const string babelUser = "01";

        private static BabelSession instance;

        /// <summary>
        /// The resource manager is read once, when the session is created.
        /// </summary>
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;
        private ApplConfig config = new ApplConfig();
        private User user;
        private bool online = true;
        private ContainerType selectedContainerType = ContainerType.None;
        private TransactionCode transaction = new TransactionCode();
        private ReturnParam returnParam;
        private string barcode = string.Empty;
        private string sessionId = string.Empty;
        IDeliverable scannedDeliverable;
        Delivery deliveryToProcess;
        IUntracked scannedUntracked;
        Pallet scannedPallet;
        Plant plant;
        List<SearchResult> searchResults;
        SearchCriterium searchCriterium;
        IContainer scannedContainer;
        Cylinder scannedCylinder;
        Bundle scannedBundle;
        IceBin scannedIceBin;
        GenericContainer scannedGenericContainer;

        RfcService sapwas = new RfcService();
        SapWasOriginSOAP.RfcService sapwasSoap = new SapWasOriginSOAP.RfcService();
        List<Product> products = new List<Product>();
        List<ManufacturingCode> manufacturerCodes = new List<ManufacturingCode>();
        List<CompanyIdentification> companyIdentifications = new List<CompanyIdentification>();
        List<MdmScreenConfig> mdmScreenConfigs = new List<MdmScreenConfig>();
        List<TextOnCyl> textOnCyls = new List<TextOnCyl>();
        Dictionary<string, PorousMass> porousMassCodes = new Dictionary<string, PorousMass>();
        GasCodeUtil gasCodeUtil = new GasCodeUtil();
        IContainer templateContainer;
        IContainer scannedTemporaryContainer;

        Delivery selectedDelivery;
        Delivery delivery4Printing;
        Delivery selectedClaim;
        Product selectedProduct;
        Palletisation palletisation;
        Bundle bundleArrangement;
        List<Plant> plantList = new List<Plant>();
        string targetUrl;
        Analysing analysing;
        Testing testing;
        ContainerServices containerServices;
        SortingArea sortingArea;
        FillBatch fillBatch;
        LimsFillBatch limsFillBatch;
        string batchNumber;
        string processName;
        Cylinder existingManufDataCylinder;
        Stock stock;
        OfflineTicket scannedOfflineTicket = new OfflineTicket();
        List<OrderReason> orderReasons = new List<OrderReason>();
        List<Rejection> rejections = new List<Rejection>();
        ProductSearchParameter actualProductSearchParameter;
        TestingListViewConfig testingListViewConfig = new TestingListViewConfig();
        SortingParameter actualSortingParameter;
        string assignedTestDate = string.Empty;
        CheckFillingProcess checkFillingProcess = new CheckFillingProcess();
        IESign eSign;
        string lastEndMileAge = string.Empty;
        string foundCustomerNumber = string.Empty;
        ContainerListProcess containerListProcess = new ContainerListProcess();
        string actualSalesOffice = string.Empty;
        string actualBookingDate = string.Empty;
        string actualFillingStation = string.Empty;
        string actualFillingProduct = string.Empty;
        string actualPlant = string.Empty;
        string actualInventoryNumber = string.Empty;
        TempInventoryInfo tempInventory;
        string nextImpDate = string.Empty;
        string scheduledTestDate = string.Empty;
        string sortingTitle = string.Empty;
        bool ignoreSapConnectionError = false;
        bool finishAfterESign = false;
        List<AvailableExtraService> offlineExtraServices = new List<AvailableExtraService>();
        Dictionary<string, AvailableExtraService> onlineExtraServices = new Dictionary<string, AvailableExtraService>();
        ProcessOrder limsSelectedOrder;
        IEnumerable<string> actualAvailableBatchs;
        PalletDialogResult palletProcessingMode;
        BarcodeFormatter barcodeFormatter = new BarcodeFormatter();

        #region Constructor
        /// <summary>
        /// Private, so the only way to get a session is the Instance property. It runs
        /// LanguageChanged for the current connector, so a session always starts bound to the
        /// active language.
        /// </summary>
        private BabelSession()
        {
            //init current connector
            LanguageChanged(BabelContext.Languages.ActualConnector);
        }
        #endregion
        #region properties

        /// <summary>
        /// Get the handle to the instance.
        /// </summary>
        public static BabelSession Instance
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both saw null from each building a session.
            get
            {
                if (instance == null)
                {
                    lock (syncroot)
                    {
                        if (instance == null)
                        {
                            instance = new BabelSession();
                        }
                    }
                }

                return instance;
            }
        }
        /// <summary>
        /// Get/set the cylinder that was scanned last.
        /// </summary>
        public Cylinder ScannedCylinder
        {
            get { return this.scannedCylinder; }
            set { this.scannedCylinder = value; }
        }
        /// <summary>
        /// Get/set the icebin that was scanned last.
        /// </summary>
        public IceBin ScannedIceBin
        {
            get { return scannedIceBin; }
            set { scannedIceBin = value; }
        }
        /// <summary>
        /// Get/set the bundle that was scanned last.
        /// </summary>
        public Bundle ScannedBundle
        {
            get { return scannedBundle; }
            set { scannedBundle = value; }
        }
        /// <summary>
        /// Get/set the GenericContainer that was scanned last.
        /// </summary>
        public GenericContainer ScannedGenericContainer
        {
            get { return scannedGenericContainer; }
            set { scannedGenericContainer = value; }
        }
        /// <summary>
        /// Get/set the container that was scanned last.
        /// </summary>
        public IContainer ScannedContainer
        {
            get { return this.scannedContainer; }
            set { this.scannedContainer = value; }
        }
        /// <summary>
        /// Get/set the pallet that was scanned last.
        /// </summary>
        public Pallet ScannedPallet
        {
            get { return scannedPallet; }
            set { this.scannedPallet = value; }
        }
        /// <summary>
        /// Get/set the temporary container that was scanned last.
        /// </summary>
        public IContainer ScannedTemporaryContainer
        {
            get { return scannedTemporaryContainer; }
            set { scannedTemporaryContainer = value; }
        }
        /// <summary>
        /// Get/set the last scanned barcode.
        /// </summary>
        public string Barcode
        {
            get { return this.barcode; }
            set { this.barcode = value; }
        }
        /// <summary>
        /// Get/set the actual batch number.
        /// </summary>
        public string BatchNumber
        {
            get { return batchNumber; }
            set { batchNumber = value; }
        }
        /// <summary>
        /// Indicates whether the Babel is connected to the backend or not.
        /// </summary>
        public bool BabelIsOnline
        {
            get { return online; }
            set { online = value; }
        }
        /// <summary>
        /// Get the list of offline moded extra services.
        /// </summary>
        public List<AvailableExtraService> OfflineExtraServices
        {
            get { return offlineExtraServices; }
        }
        /// <summary>
        /// Get the dictionary of online modes extra services.
        /// key: SalesContractId
        /// value: AvailableExtraService
        /// </summary>
        public Dictionary<string, AvailableExtraService> OnlineExtraServices
        {
            get { return onlineExtraServices; }
        }
        /// <summary>
        /// Get/set the selected container type.
        /// </summary>
        public ContainerType SelectedContainerType
        {
            get { return this.selectedContainerType; }
            set { this.selectedContainerType = value; }
        }
        /// <summary>
        /// Get/set the actual transaction.
        /// </summary>
        public TransactionCode Transaction
        {
            get { return this.transaction; }
            set { this.transaction = value; }
        }
        /// <summary>
        /// Get/set the actual user.
        /// </summary>
        public User User
        {
            get { return this.user; }
            set { this.user = value; }
        }
        /// <summary>
        /// Get/set the id for the actual session.
        /// </summary>
        public string SessionId
        {
            get { return this.sessionId; }
            set { this.sessionId = value; }
        }
        /// <summary>
        /// Get/set the scanned untracked item.
        /// </summary>
        public IUntracked ScannedUntracked
        {
            get { return this.scannedUntracked; }
            set { this.scannedUntracked = value; }
        }
        /// <summary>
        /// Get the defined company identifications.
        /// </summary>
        public List<CompanyIdentification> Companies
        {
            get { return this.companyIdentifications; }
        }
        /// <summary>
        /// Get the defined texts on cylinder.
        /// </summary>
        public List<TextOnCyl> TextOnCyls
        {
            get { return this.textOnCyls; }
        }
        /// <summary>
        /// Get the defined porous mass codes.
        /// key: CODE
        /// value: PorousMass
        /// </summary>
        public Dictionary<string, PorousMass> PorousMassCodes
        {
            get { return this.porousMassCodes; }
        }
        /// <summary>
        /// Get the order reasons.
        /// </summary>
        public List<OrderReason> OrderReasons
        {
            get { return this.orderReasons; }
        }
        /// <summary>
        /// Get the rejections.
        /// </summary>
        public List<Rejection> Rejections
        {
            get { return this.rejections; }
        }
        /// <summary>
        /// Get the gas code utility.
        /// </summary>
        public GasCodeUtil GasCodeUtil
        {
            get { return gasCodeUtil; }
        }
        /// <summary>
        /// Get/set the already known plants.
        /// </summary>
        public List<Plant> PlantList
        {
            get { return plantList; }
            set { plantList = value; }
        }
        /// <summary>
        /// Get the scanned offline ticket.
        /// </summary>
        public OfflineTicket ScannedOfflineTicket
        {
            get { return scannedOfflineTicket; }
        }

        /// <summary>
        /// Get/set the last scanned deliverable.
        /// </summary>
        public IDeliverable ScannedDeliverable
        {
            get { return scannedDeliverable; }
            set { scannedDeliverable = value; }
        }
        /// <summary>
        /// Get/set the last selected incoming delivery or shipment.
        /// </summary>
        public Delivery DeliveryToProcess
        {
            get { return deliveryToProcess; }
            set { deliveryToProcess = value; }
        }
        /// <summary>
        /// Gets/sets the actual plant.
        /// </summary>
        public Plant Plant
        {
            get { return plant; }
            set { plant = value; }
        }
        /// <summary>
        /// Gets/sets the defined search results.
        /// </summary>
        public List<SearchResult> SearchResults
        {
            get { return searchResults; }
            set { searchResults = value; }
        }
        /// <summary>
        /// Gets the search criterium to be set.
        /// </summary>
        public SearchCriterium SearchCriterium
        {
            get { return searchCriterium; }
        }
        /// <summary>
        /// Gets/sets the actual selected delivery.
        /// </summary>
        public Delivery SelectedDelivery
        {
            get { return selectedDelivery; }
            set { selectedDelivery = value; }
        }
        /// <summary>
        /// Gets/sets the actual delivery to be printed.
        /// </summary>
        public Delivery Delivery4Printing
        {
            get { return delivery4Printing; }
            set { delivery4Printing = value; }
        }
        /// <summary>
        /// Gets/sets the actual selected claim.
        /// </summary>
        public Delivery SelectedClaim
        {
            get { return selectedClaim; }
            set { selectedClaim = value; }
        }
        /// <summary>
        /// Gets/sets the actual selected product.
        /// </summary>
        public Product SelectedProduct
        {
            get { return selectedProduct; }
            set { selectedProduct = value; }
        }
        /// <summary>
        /// Gets/sets the actual palletisation.
        /// </summary>
        public Palletisation Palletisation
        {
            get { return palletisation; }
            set { palletisation = value; }
        }
        /// <summary>
        /// Gets/sets the actual bundle arrangement.
        /// </summary>
        public Bundle BundleArrangement
        {
            get { return bundleArrangement; }
            set { bundleArrangement = value; }
        }
        /// <summary>
        /// Get the product mapper.
        /// </summary>
        public ProductMapper ProductMapper
        {
            // This reads through the current user, so it throws NullReferenceException while User
            // is null.
            get { return this.user.ProductMapper; }
        }
        /// <summary>
        /// Gets the step count for upload.
        /// </summary>
        public int UploadStepCount
        {
            // The count has one step for the shipment plus one per shipment delivery, then one per
            // loose delivery plus one per claim on it. For example, a shipment with 3 deliveries
            // gives 4. Two loose deliveries with one claim each add 4, for 8 in total.
            get
            {
                int count = 0;

                //Shipment and its Deliveries count as 1
                if (scannedOfflineTicket.Shipment != null)
                {
                    count = 1;
                    count += scannedOfflineTicket.Shipment.Deliveries.Count;
                }

                //Deliveries and the claims count as 1
                foreach (Delivery delivery in scannedOfflineTicket.Deliveries)
                {
                    count += 1;
                    count += delivery.Claims.Count;
                }

                return count;
            }
        }
        /// <summary>
        /// Gets/sets the pallet dialog result.
        /// </summary>
        public PalletDialogResult PalletProcessingMode
        {
            get { return this.palletProcessingMode; }
            set { this.palletProcessingMode = value; }
        }
        /// <summary>
        /// Gets the barcode formatter.
        /// </summary>
        public BarcodeFormatter BarcodeFormatter
        {
            get { return this.barcodeFormatter; }
        }
        /// <summary>
        /// Gets/sets the actual fill batch instance.
        /// </summary>
        public FillBatch FillBatch
        {
            get { return this.fillBatch; }
            set { this.fillBatch = value; }
        }
        /// <summary>
        /// Gets/sets the current Lims fill batch instance
        /// </summary>
        public LimsFillBatch LimsFillBatch
        {
            get { return this.limsFillBatch; }
            set { this.limsFillBatch = value; }
        }
        /// <summary>
        /// Gets/sets the instance of the check filling process.
        /// </summary>
        public CheckFillingProcess CheckFillingProcess
        {
            get { return this.checkFillingProcess; }
            set { this.checkFillingProcess = value; }
        }
        /// <summary>
        /// Gets/sets the actual analysis instance.
        /// </summary>
        public Analysing Analysing
        {
            get { return this.analysing; }
            set { this.analysing = value; }
        }
        /// <summary>
        /// Gets/sets the actual testing instance.
        /// </summary>
        public Testing Testing
        {
            get { return this.testing; }
            set { this.testing = value; }
        }
        /// <summary>
        /// Gets/sets the assigned test Date of customer / CustomerEquipment/ ..
        /// </summary>
        public string AssignedTestDate
        {
            get { return this.assignedTestDate; }
            set { this.assignedTestDate = value; }
        }
        /// <summary>
        /// Gets/sets the actual instance of ContainerServices.
        /// </summary>
        public ContainerServices ContainerServices
        {
            get { return this.containerServices; }
            set { this.containerServices = value; }
        }
        /// <summary>
        /// Gets/sets the actual instance of SortingArea.
        /// </summary>
        public SortingArea SortingArea
        {
            get { return this.sortingArea; }
            set { this.sortingArea = value; }
        }
        /// <summary>
        /// Gets/sets a general name for a process.
        /// </summary>
        public string ProcessName
        {
            get { return this.processName; }
            set { this.processName = value; }
        }
        /// <summary>
        /// Gets/Sets a reference to an existing cylinder with manufacturing data.
        /// </summary>
        public Cylinder ExistingManufDataCylinder
        {
            get { return existingManufDataCylinder; }
            set { existingManufDataCylinder = value; }
        }
        /// <summary>
        /// Gets the current stock object.
        /// </summary>
        public Stock CurrentStock
        {
            get { return stock; }
        }        
        /// <summary>
        /// Gets/Sets the current electronic signature instance.
        /// </summary>
        public IESign ESign
        {
            get { return eSign; }
            set { eSign = value; }
        }
        /// <summary>
        /// Gets/Sets the FoundCustomerNumber
        /// if gets: return value and set internal to string.Empty
        /// </summary>
        public string FoundCustomerNumber
        {
            // Reading this property consumes the value: it returns the stored number and resets
            // the field to string.Empty. A second read right after the first returns string.Empty.
            get
            {
                String retval = foundCustomerNumber;
                foundCustomerNumber = string.Empty;
                return retval;
            }
            set { foundCustomerNumber = value; }
        }
        /// <summary>
        /// Gets the containerListProcess.
        /// </summary>
        public ContainerListProcess ContainerListProcess
        {
            get { return this.containerListProcess; }
            set { this.containerListProcess = value; }
        }
        /// <summary>
        /// Gets/Sets the intermediate SalesOffice for the Workflow "MDM-Erstanlage".
        /// Transports SalesOffice referenced from internal database (CUST_EQ_CLASS) to "CustomerViewModel"
        /// </summary>
        public string ActualSalesOffice
        {
            get { return this.actualSalesOffice; }
            set { this.actualSalesOffice = value; }
        }
        /// <summary>
        /// Gets/Sets intermediate booking date
        /// </summary>
        public string ActualBookingDate
        {
            get { return this.actualBookingDate; }
            set { this.actualBookingDate = value; }
        }
        /// <summary>
        /// Gets/Sets the intermediate fillingStation key
        /// </summary>
        public string ActualFillingStation
        {
            get { return this.actualFillingStation; }
            set { this.actualFillingStation = value; }
        }
        /// <summary>
        /// Gets/Sets the final filling product
        /// </summary>
        public string ActualFillingProduct
        {
            get { return this.actualFillingProduct; }
            set { this.actualFillingProduct = value; }
        }

        /// <summary>
        /// Gets/Sets the final plant string
        /// </summary>
        public string ActualPlant
        {
            get { return this.actualPlant; }
            set { this.actualPlant = value; }
        }
        /// <summary>
        /// Stores the last submitted product filtering parameters
        /// </summary>
        public ProductSearchParameter ActualProductSearchParameter
        {
            get { return this.actualProductSearchParameter; }
            set { this.actualProductSearchParameter = value; }
        }
        /// <summary>
        /// Gets/Sets the last submitted sorting search parameters
        /// </summary>
        public SortingParameter ActualSortingParameter
        {
            get { return this.actualSortingParameter; }
            set { this.actualSortingParameter = value; }
        }
        /// <summary>
        /// Gets/Sets the actual inventory number
        /// </summary>
        public string ActualInventoryNumber
        {
            get { return this.actualInventoryNumber; }
            set { this.actualInventoryNumber = value; }
        }
        /// <summary>
        /// Gets/Sets the template container
        /// </summary>
        public IContainer TemplateContainer
        {
            get { return this.templateContainer; }
            set { this.templateContainer = value; }
        }
        /// <summary>
        /// Gets/Sets the meta information of available configured testing listview columns
        /// </summary>
        public TestingListViewConfig TestingListViewConfig
        {
            get { return this.testingListViewConfig; }
        }
        /// <summary>
        /// Gets or Sets the intermediate scheduled imp date for scanned container
        /// </summary>
        public string NextImpDate
        {
            get { return this.nextImpDate; }
            set { this.nextImpDate = value; }
        }
        /// <summary>
        /// Gets or Sets the intermediate scheduled test date for scanned container
        /// </summary>
        public string ScheduledTestDate
        {
            get { return this.scheduledTestDate; }
            set { this.scheduledTestDate = value; }
        }
        /// <summary>
        /// Gets/Sets the meta information of available temporary containers
        /// </summary>
        public TempInventoryInfo TempInventory
        {
            get { return this.tempInventory; }
            set { this.tempInventory = value; }
        }
        /// <summary>
        /// Gets or Sets the intermediate SortingTitle for the scanned container
        /// </summary>
        public string SortingTitle
        {
            get { return this.sortingTitle; }
            set { this.sortingTitle = value; }
        }
        
        /// <summary>
        /// Gets/sets flag if sap connection error should ignored
        /// </summary>
        public bool IgnoreSapConnectionError
        {
            get { return this.ignoreSapConnectionError; }
            set { this.ignoreSapConnectionError = value; }
        }

        /// <summary>
        /// Gets/sets flag if after ESignIn directly finish should called
        /// </summary>
        public bool FinishAfterESign
        {
            get { return finishAfterESign; }
            set { finishAfterESign = value; }
        }

        /// <summary>
        /// Gets/sets the Lims selected order
        /// </summary>
        public ProcessOrder LimsSelectedOrder
        {
            get { return this.limsSelectedOrder; }
            set { this.limsSelectedOrder = value; }
        }

        /// <summary>
        /// Gets/sets the available batchs
        /// </summary>
        public IEnumerable<string> ActualAvailableBatchs
        {
            get
            {
                return actualAvailableBatchs;
            }
            set
            {
                actualAvailableBatchs = value;
            }
        }
        #endregion
        #region ...
        /// <summary>
        /// Initializes the params and defines the actual user role.
        /// </summary>
        protected void InitParams()
        {
            // The arrays start empty rather than null, so the Length checks and loops below still
            // work if the service leaves a ref argument unchanged.
            ZMCT_S_PARAMETER_CLIENT[] paramList = new ZMCT_S_PARAMETER_CLIENT[0];
            ZMCT_S_PARAM_IDENTIFICATION[] paramIdent = new ZMCT_S_PARAM_IDENTIFICATION[0];
            BAPIRET2[] returnValue = new BAPIRET2[0];
            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_PARAMETERS");
				sapwas.Z_MCT_SOAP_GET_PARAMETERS(this.sessionId, ref paramList, ref paramIdent, ref returnValue);
				log.Debug("End:   Z_MCT_SOAP_GET_PARAMETERS");
            }
            catch (Exception ex)
            {
                // Connection errors are already reported, so only other failures are logged and
                // shown to the user. Every failure reaches the caller as a new
                // WasConnectionErrorException, and the original exception is not attached to it.
                if (!(ex is WasConnectionErrorException))
                {
					log.Error("Exception: Z_MCT_SOAP_GET_PARAMETERS", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                throw new WasConnectionErrorException();
            }

            // Any backend message is shown to the user, but only the first entry decides whether
            // the session is treated as broken. When HandleBrokenSession returns false, no
            // parameters are added and the barcode settings stay as they were. When it returns
            // true, loading goes on with whatever paramList holds.
            if (returnValue.Length > 0)
            {
                //handle error message(s)
                BabelContext.Dialog.Show(StringUtil.FormatMessages(returnValue));
                if (!this.HandleBrokenSession(new ReturnParam(returnValue[0])))
                {
                    return;
                }
            }

            Parameter param;
            // Parameters are added to the current user, so User must be set before this runs.
            // Calling this again adds the parameters again, because nothing here clears the old
            // ones first.
            for (int i = 0; i < paramList.Length; i++)
            {
                param = new Parameter(paramList[i]);
                this.User.AddParameter(param);
            }

            // This must come after the parameter loop, because both barcode settings are read from
            // the parameters just added.
            this.BarcodeFormatter.TemporaryBarcodePrefix = this.User.GetParameterValue("TEMP_BC_PREFIX");
            this.BarcodeFormatter.AddEanPrefix = this.User.ParameterActive("EAN_ADD_PREFIX");
        }
        /// <summary>
        /// Reads the defined configuration data from the backend.
        /// </summary>
        protected void InitConfig()
        {
            //init product list configs !!!
            ZMCT_LIST_CONFIG[] configs = new ZMCT_LIST_CONFIG[0];
            ZMCT_S_COMP_IDENTIFICATION[] comps = new ZMCT_S_COMP_IDENTIFICATION[0];
            ZMCT_MANUFACODE[] manufacturerCodes = new ZMCT_MANUFACODE[0];
            ZMCT_S_MDM_SCREENCONFIG[] mdmConfigs = new ZMCT_S_MDM_SCREENCONFIG[0];
            ZMCT_S_TEXTONCYL[] textOnCyls = new ZMCT_S_TEXTONCYL[0];
            ZMCT_GASCODE[] gasCodes = new ZMCT_GASCODE[0];
            ZMCT_AUTOSERVICE[] autoServices = new ZMCT_AUTOSERVICE[0];
            ZMCT_S_SOAP_BUKRS_SPEC_TEXT[] bukrsSpecTexts = new ZMCT_S_SOAP_BUKRS_SPEC_TEXT[0];
            ZMCT_POROUS_MASS[] porousMasses = new ZMCT_POROUS_MASS[0];
            ZMCT_TEST_CONFIG[] testConfigs = new ZMCT_TEST_CONFIG[0];
            BAPIRET2[] returnValue = new BAPIRET2[0];
            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_CONFIG");
                sapwas.Z_MCT_SOAP_GET_CONFIG(this.sessionId, 
                    ref autoServices, ref comps, ref gasCodes, ref configs, 
                    ref manufacturerCodes, ref mdmConfigs, ref porousMasses, 
                    ref returnValue, ref testConfigs, ref bukrsSpecTexts, ref textOnCyls);
                log.Debug("End:   Z_MCT_SOAP_GET_CONFIG");
            }
            catch (Exception ex)
            {
                // Same rule as in InitParams: only failures that are not connection errors are
                // logged and shown, and a connection error is always rethrown.
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_CONFIG", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                throw new WasConnectionErrorException();
            }

            if (returnValue.Length > 0)
            {
                //handle error message(s)
                BabelContext.Dialog.Show(StringUtil.FormatMessages(returnValue));
                if (!this.HandleBrokenSession(new ReturnParam(returnValue[0])))
                {
                    return;
                }
            }

            // Each cache is cleared before it is refilled, so a second call replaces the data
            // instead of adding duplicates. If the SOAP call throws, the code never gets here and
            // the old data stays.
            companyIdentifications.Clear();
            foreach (ZMCT_S_COMP_IDENTIFICATION comp in comps)
            {
                companyIdentifications.Add(new CompanyIdentification(comp));
            }

            this.manufacturerCodes.Clear();
            foreach (ZMCT_MANUFACODE manCode in manufacturerCodes)
            {
                this.manufacturerCodes.Add(new ManufacturingCode(manCode));
            }

            mdmScreenConfigs.Clear();
            foreach (ZMCT_S_MDM_SCREENCONFIG mdmCfg in mdmConfigs)
            {
                mdmScreenConfigs.Add(new MdmScreenConfig(mdmCfg));
            }

            this.textOnCyls.Clear();
            foreach (ZMCT_S_TEXTONCYL textOnCyl in textOnCyls)
            {
                this.textOnCyls.Add(new TextOnCyl(textOnCyl));
            }

            this.gasCodeUtil.Reset();
            foreach (ZMCT_GASCODE gasCode in gasCodes)
            {
                this.gasCodeUtil.AddGasCode(new GasCode(gasCode));
            }

            // This needs a current User. Each config row gets the user's company code before it is
            // wrapped, overwriting whatever the backend sent in that field.
            User.ProductListConfigs.Clear();
            foreach (ZMCT_LIST_CONFIG config in configs)
            {
                config.COMPANYCODE = User.CompanyCode;
                User.ProductListConfigs.Add(new ProductListConfig(config));
            }

            // The shared AutoServiceUtil singleton is reset here and refilled, so other sessions
            // or callers see the new set.
            AutoServiceUtil.Instance.Init();
            foreach (ZMCT_AUTOSERVICE item in autoServices)
            {
                AutoServiceUtil.Instance.AddAutoService(new AutoService(item));
            }

            CompanyCodeSpecificTextUtil.Instance.Init(bukrsSpecTexts);

            //check filling porous mass codes
            this.porousMassCodes.Clear();
            //always add an empty value
            this.porousMassCodes.Add(string.Empty, new PorousMass());
            PorousMass mass;
            foreach (ZMCT_POROUS_MASS item in porousMasses)
            {
                mass = new PorousMass(item);
                if (!this.porousMassCodes.ContainsKey(mass.PorousMassId))
                {
                    this.porousMassCodes.Add(mass.PorousMassId, mass);
                }
            }

            // A new instance replaces the old one rather than clearing it, so code that held the
            // earlier object keeps the stale configuration.
            this.testingListViewConfig = new TestingListViewConfig();
            foreach (ZMCT_TEST_CONFIG i in testConfigs)
            {
                this.testingListViewConfig.AddItem(new TestingListViewConfigItem(i));
            }
        }
        /// <summary>
        /// Reads the order reasons.
        /// </summary>
        protected void InitOrderReasons()
        {
            // The list is cleared before the backend call. If the call fails or the session check
            // stops the method early, OrderReasons stays empty.
            this.OrderReasons.Clear();

            ZMCT_S_ORDER_REASON[] reasons = new ZMCT_S_ORDER_REASON[0];
            ZMCT_S_REJECTION[] rejections = new ZMCT_S_REJECTION[0];
            BAPIRET2[] returnValue = new BAPIRET2[0];

            // The service connection is initialised before the call. InitParams and InitConfig do
            // not call it themselves.
            InitSapWas();
            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_ORDER_REASONS");
                sapwas.Z_MCT_SOAP_GET_ORDER_REASONS(sessionId, ref reasons, ref rejections, ref returnValue);
                log.Debug("End:   Z_MCT_SOAP_GET_ORDER_REASONS");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_ORDER_REASONS", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                throw new WasConnectionErrorException();
            }

            // As in InitParams, only the first message decides whether the method returns early.
            // When it does, neither the order reasons nor the rejection reasons are loaded.
            if (returnValue.Length > 0)
            {
                //handle error message(s)
                BabelContext.Dialog.Show(StringUtil.FormatMessages(returnValue));
                if (!HandleBrokenSession(new ReturnParam(returnValue[0])))
                {
                    return;
                }
            }

            OrderReason reason;
            foreach (ZMCT_S_ORDER_REASON item in reasons)
            {
                reason = new OrderReason(item);
                this.OrderReasons.Add(reason);
            }

            // Rejections come back from the same backend call, so they are refreshed together with
            // the order reasons.
            InitRejectionReasons(rejections);
        }
        #endregion
    }
}
