/*
 * Adds automatic service items to a delivery, following AutoService rules gathered during the
 * delivery process. Rules are sorted by MoveTypeAction into deliver, return and claim lists, and
 * ProcessAutoService runs the list that matches the delivery item type. For each rule it reads
 * quantities already on the delivery, decides whether the rule applies and adds the computed
 * service quantity through the workflow controller. Delivered quantities are cached per lookup
 * kind for one list run. The service product's entry is dropped after each addition, and the whole
 * cache is emptied at the end of the run.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.BO.Util
{
    /// <summary>
    /// AutoServiceUtil class. Handels the auto service that are fetched when douring the delivery proccess
    /// </summary>
    public class AutoServiceUtil
    {
        /// <summary>
        /// Move type codes shared by AddAutoService and MapMoveType2DeliveryItemType to choose a
        /// list or an item type.
        /// </summary>
        private const string moveTypeDeliver = "02";
        private const string moveTypeReturn = "03";
        private const string moveTypeClaim = "04";

        /// <summary>
        /// The session instance is taken once, when the object is created, and supplies online
        /// state, product lookup and ScannedUntracked.
        /// </summary>
        private BabelSession session = BabelSession.Instance;

        private List<AutoService> OnDeliverList = new List<AutoService>();
        private List<AutoService> OnReturnList = new List<AutoService>();
        private List<AutoService> OnClaimList = new List<AutoService>();

        /// <summary>
        /// Kinds of key data a quantity lookup can use; GetActualQuantity picks one, and each kind
        /// has its own cache dictionary in qtyHashDic.
        /// </summary>
        public enum AvailableDataForQuantity { Product, ContainerTypeOnly, ContainerStatusOnly, ContainerTypeAndStatus, NoContainerNoStatus };
        /// <summary>
        /// Cache of delivered quantities: the outer key is the lookup kind and the inner key comes
        /// from GetHashKey. A value of -1 records that the delivery reported the product as not
        /// found.
        /// </summary>
        private Dictionary<AvailableDataForQuantity, Dictionary<string, decimal>> qtyHashDic = new Dictionary<AvailableDataForQuantity, Dictionary<string, decimal>>();

        private static readonly Interface.ILogger log = LogManager.GetLogger();

        #region singleton pattern
        /// <summary>
        /// constructor
        /// </summary>
        public AutoServiceUtil()
        {
        }


        /// <summary>
        /// The singleton instance variable
        /// </summary>
        public static readonly AutoServiceUtil Instance = new AutoServiceUtil();

        #endregion singleton pattern

        #region public interface

        /// <summary>
        /// Gets all auto services of the lists
        /// </summary>
        public List<AutoService> AutoServices
        {
            get
            {
                // Returns a new list with deliver rules first, then return rules, then claim
                // rules, each group in the order its rules were added.
                List<AutoService> autoServices = new List<AutoService>();
                foreach (AutoService autoservice in OnDeliverList)
                {
                    autoServices.Add(autoservice);
                }
                foreach (AutoService autoservice in OnReturnList)
                {
                    autoServices.Add(autoservice);
                }
                foreach (AutoService autoservice in OnClaimList)
                {
                    autoServices.Add(autoservice);
                }

                return autoServices;
            }
        }


        /// <summary>
        /// Clear the lists of auto services
        /// </summary>
        public void Init()
        {
            // Empties the rule lists only; ProcessAutoServiceList clears the quantity cache
            // itself.
            OnDeliverList.Clear();
            OnReturnList.Clear();
            OnClaimList.Clear();
        }

        /// <summary>
        /// Add an auto service to the list
        /// </summary>
        public void AddAutoService(AutoService autoService)
        {
            // A rule whose MoveTypeAction is none of the three codes is not stored and so is never
            // processed.
            switch (autoService.MoveTypeAction)
            {
                case moveTypeDeliver:
                    OnDeliverList.Add(autoService);
                    break;
                case moveTypeReturn:
                    OnReturnList.Add(autoService);
                    break;
                case moveTypeClaim:
                    OnClaimList.Add(autoService);
                    break;
            }
        }

        /// <summary>
        /// Processes the list of auto services
        /// </summary>
        /// <param name="delivery">the associated delivery</param>
        /// <param name="deliveryItemType">the delivery type</param>
        public void ProcessAutoService(Delivery delivery, DeliveryItemType deliveryItemType)
        {
            // Only AnyDeliver, AnyReturn and Claim select a list; any other item type leaves the
            // delivery unchanged.
            switch (deliveryItemType)
            {
                case DeliveryItemType.AnyDeliver:
                    ProcessAutoServiceList(OnDeliverList, delivery);
                    break;
                case DeliveryItemType.AnyReturn:
                    ProcessAutoServiceList(OnReturnList, delivery);
                    break;
                case DeliveryItemType.Claim:
                    ProcessAutoServiceList(OnClaimList, delivery);
                    break;
            }

            return;
        }
        #endregion public interface

        #region private methods
        /// <summary>
        /// Processes a list of auto services
        /// </summary>
        /// <param name="delivery">the associated delivery</param>
        /// <param name="autoServices">the list of auto services to process</param>
        private void ProcessAutoServiceList(List<AutoService> autoServices, Delivery delivery)
        {
            // Rules run in list order. A rule is considered only when it matches the session's
            // online or offline mode and the delivery type. Each addition changes the delivery
            // that later rules read, once its cache entry has been dropped.
            foreach (AutoService autoService in autoServices)
            {
                // initialize the loop iteration
                decimal currentQuantity = 0;
                decimal controlQuantity = 0;
                decimal quantityToAdd = 0;
                Product serviceProduct = null;
                Product controlProduct = null;

                //check if auto service fits conditions
                if (autoService.IsCorrectLineMode(session.BabelIsOnline) &&
                    autoService.IsCorrectDeliveryType(delivery.DeliveryType))
                {
                    // check if service to add exists
                    serviceProduct = session.GetProduct(autoService.ServiceMaterial);
                    // The service product must exist and be usable now. It passes when flagged
                    // IsServiceOffline, or when the session is online and it is flagged
                    // IsServiceOnline; otherwise the rule is logged and skipped.
                    if (serviceProduct == null || (!serviceProduct.IsServiceOffline && (!session.BabelIsOnline || !serviceProduct.IsServiceOnline)))
                    {
                        log.Debug(string.Format("AutoServiceUtil: Illegal serviceMaterial {0}", autoService.ServiceMaterial));
                        continue;
                    }

                    // check if control material exists
                    if (!(autoService.ControlMaterial.Equals(string.Empty)) )
                    {
                        // A control material is optional, but when given it must resolve to a
                        // product or the rule is skipped. Without one, controlProduct stays null
                        // and the control quantity is looked up by container type and status
                        // instead.
                        controlProduct = session.GetProduct(autoService.ControlMaterial);
                        if (controlProduct == null)
                        {
                            log.Debug(string.Format("AutoServiceUtil: Illegal controlMaterial {0}", autoService.ControlMaterial));
                            continue;
                        }
                    }

                    //get quantity of the serviceMaterial already delivered, returned or claimed
                    currentQuantity = GetActualQuantity(delivery, serviceProduct.ContainerType, string.Empty, serviceProduct, DeliveryItemType.Service);

                    // GetActualQuantity returns -1 when the delivery reports the service product
                    // as not found; that counts as nothing added yet.
                    currentQuantity = currentQuantity < 0 ? 0 : currentQuantity;

                    //get quantity of the controlMaterial already delivered, returned or claimed
                    controlQuantity = GetActualQuantity(delivery, autoService.ContainerType, autoService.ContainerStatus, controlProduct, MapMoveType2DeliveryItemType(autoService.MoveTypeControl));
                    // A negative control quantity means the control product was not found on the
                    // delivery. The rule is then skipped when ItemPresent is set, and the quantity
                    // is treated as zero otherwise.
                    if (controlQuantity < 0)
                    {
                        if (autoService.ItemPresent)
                            continue;
                        else
                            controlQuantity = 0;
                    }

                    // The rule fires when IsPresent is set and the control quantity is positive,
                    // or when IsPresent is clear and the control quantity is zero.
                    if ((autoService.IsPresent && controlQuantity > 0) || (!autoService.IsPresent && controlQuantity == 0))
                    {
                        // Example: Quantity 2 and control quantity 3, with IsPresent and
                        // IsItemSpecificQuantity set, give 6. If IsAdded is clear and 4 are
                        // already present, 6 - 4 = 2 is added so the total reaches 6. With IsAdded
                        // set, all 6 are added on top. The result can be zero or negative when
                        // more is already present than the target.
                        if (autoService.IsPresent && autoService.IsItemSpecificQuantity) 
                            quantityToAdd = autoService.Quantity * controlQuantity;
                        else
                            quantityToAdd = autoService.Quantity;

                        if (!autoService.IsAdded)
                            quantityToAdd = quantityToAdd - currentQuantity;

                        ExtraService extraService = new ExtraService(serviceProduct);
                        extraService.Quantity = quantityToAdd;
                        // The service is placed in the session's ScannedUntracked, and the command
                        // is built from that property, so the addition runs through the same
                        // workflow as a scanned item.
                        session.ScannedUntracked = extraService;

                        // A failing addition is logged, and the loop continues with the next rule.
                        try
                        {
                            log.Debug(string.Format("AutoServiceUtil: Changing service {0} to qty {1} by adding {2} (priority {3}, containertype {4}, material {5}, presence {6}, add {7})", 
                                new object[]{serviceProduct.ProductNumber
                                            ,(currentQuantity+quantityToAdd).ToString()
                                            ,quantityToAdd.ToString()
                                            ,autoService.Priority
                                            ,autoService.ContainerType
                                            ,autoService.ControlMaterial
                                            ,autoService.PresentFlag
                                            ,autoService.AddFlag}));

                            AddUntracked2DeliverableOperation operation = new AddUntracked2DeliverableOperation();
                            AddUntracked2Deliverable command = new AddUntracked2Deliverable(operation, delivery, session.ScannedUntracked, DeliveryItemType.Service, true);
                            IWorkflowController controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                            controller.Process(false);
                        }
                        catch (Exception exception)
                        {
                            log.Error(string.Format("AutoServiceUtil: Adding service {0} with quantity {1} failed: ", extraService.Product.ProductNumber, extraService.Quantity.ToString()), exception);
                        }

                        // Drops the cached quantity of the service product so that a later rule
                        // for the same service reads the updated delivery.
                        ClearHashEntry(serviceProduct.ContainerType, string.Empty, serviceProduct, DeliveryItemType.Service);
                    }
                }
            }

            // Emptying every cache dictionary after the run means the next run, possibly on
            // another delivery, queries fresh quantities.
            ClearHashes();
            return;
        }

        /// <summary>
        /// Gets the actual amount of removed or ordered products (regarding sent orders) by optimizing them and not only reading the article type
        /// </summary>
        /// <param name="delivery">the associated delivery</param>
        /// <returns>the amount of deliverd or requested material</returns>
        private decimal GetActualQuantity(Delivery delivery, string containerType, string containerStatus, Product product, DeliveryItemType deliveryItemType)
        {
            // Chooses the lookup kind from what is supplied. A product takes precedence; otherwise
            // the choice is container type with status, type alone, status alone, or neither.
            if (product != null)
            {
                return GetQuantityFromHash(AvailableDataForQuantity.Product, delivery, containerType, containerStatus, product, deliveryItemType);
            } 
            else if(!string.IsNullOrEmpty(containerType))
            {
                if (!string.IsNullOrEmpty(containerStatus))
                {
                    return GetQuantityFromHash(AvailableDataForQuantity.ContainerTypeAndStatus, delivery, containerType, containerStatus, product, deliveryItemType);
                }
                else 
                {
                    return GetQuantityFromHash(AvailableDataForQuantity.ContainerTypeOnly, delivery, containerType, containerStatus, product, deliveryItemType);
                }
            }
            else if(!string.IsNullOrEmpty(containerStatus))
            {
                return GetQuantityFromHash(AvailableDataForQuantity.ContainerStatusOnly, delivery, containerType, containerStatus, product, deliveryItemType);
            }
            else 
            {
                return GetQuantityFromHash(AvailableDataForQuantity.NoContainerNoStatus, delivery, containerType, containerStatus, product, deliveryItemType);
            }
        }

        private decimal GetQuantityFromHash(AvailableDataForQuantity availableData, Delivery delivery, string containerType, string containerStatus, Product product, DeliveryItemType deliveryItemType)
        {
            string key = GetHashKey(availableData, product, containerType, containerStatus, deliveryItemType);

            // Each kind's dictionary is created on first use and then kept; ClearHashes empties
            // the inner dictionaries without removing them.
            if (!(qtyHashDic.ContainsKey(availableData)))
            {
                qtyHashDic.Add(availableData, new Dictionary<string, decimal>());
            }
            
            if (qtyHashDic[availableData].ContainsKey(key))
            {
                return qtyHashDic[availableData][key];
            }
            else
            {
                decimal quantity = 0;

                try
                {
                    // The cast converts by underlying value to the enum in the Util namespace that
                    // DeliveredQuantity expects, so the mapping relies on both enums having
                    // matching numeric values.
                    quantity = delivery.DeliveredQuantity((Util.AvailableDataForQuantity)availableData, product, containerType, containerStatus, deliveryItemType);
                }
                catch (ProductNotFoundException)
                {
                    // A missing product is cached as -1 like any other result, so it is not
                    // queried again within the run.
                    quantity = -1;
                }

                qtyHashDic[availableData].Add(key, quantity);

                return quantity;
            }
        }


        /// <summary>
        /// Joins the container type and the item type name with "#", the same format as the
        /// ContainerTypeOnly case below.
        /// </summary>
        private string GetHashKey(string containertype, DeliveryItemType deliveryItemType)
        {
            return (containertype + "#" + deliveryItemType.ToString());
        }

        /// <summary>
        /// Joins the product's Oid and the item type name with "#", the same format as the Product
        /// case below.
        /// </summary>
        private string GetHashKey(Product product, DeliveryItemType deliveryItemType)
        {
            return (product.Oid + "#" + deliveryItemType.ToString());
        }

        private string GetHashKey(AvailableDataForQuantity availbaleData, Product product,string containertype, string containerStatus, DeliveryItemType deliveryItemType)
        {
            // Keys join the available parts with "#" and end with the item type name, and the
            // Product kind needs a non-null product. NoContainerNoStatus yields an empty key, so
            // all such lookups share one cache slot per run.
            switch (availbaleData)
            {
                case AvailableDataForQuantity.Product:
                    {
                        return (product.Oid + "#" + deliveryItemType.ToString());
                                    }
                case AvailableDataForQuantity.ContainerTypeOnly:
                    {
                        return (containertype + "#" + deliveryItemType.ToString());
                                    }
                case AvailableDataForQuantity.ContainerStatusOnly:
                    {
                        return (containerStatus + "#" + deliveryItemType.ToString());
                                    }
                case AvailableDataForQuantity.ContainerTypeAndStatus:
                    {
                        return (containertype + "#" + containerStatus + "#" + deliveryItemType.ToString());
                                    }
                default:
                    {
                        return string.Empty;
                    }
            }
        }



        private void ClearHashEntry(string containerType, string containerStatus, Product product, DeliveryItemType deliveryItemtype)
        {
            string key = string.Empty;
            AvailableDataForQuantity availableData = AvailableDataForQuantity.NoContainerNoStatus;

            // Derives the lookup kind with the same precedence as GetActualQuantity. The only
            // caller here passes a product, so the Product kind is used.
            if (product != null)
            {
                availableData = AvailableDataForQuantity.Product;
            }
            else if (!string.IsNullOrEmpty(containerType))
            {
                if (!string.IsNullOrEmpty(containerStatus))
                {
                    availableData = AvailableDataForQuantity.ContainerTypeAndStatus;
                }
                else 
                {
                    availableData = AvailableDataForQuantity.ContainerTypeOnly;
                }
            }
            else if(!string.IsNullOrEmpty(containerStatus))
            {
                availableData = AvailableDataForQuantity.ContainerStatusOnly;
            }
            else
            {
                availableData = AvailableDataForQuantity.NoContainerNoStatus;
            }

            // get Key
            if (!(qtyHashDic.ContainsKey(availableData)))
            {
                //key does not exist
                return;
            }

            // The key is built with an empty container status; for the Product kind the status is
            // not part of the key anyway.
            key = GetHashKey(availableData, product, containerType, string.Empty, deliveryItemtype);
            if (!(qtyHashDic[availableData].ContainsKey(key)))
            {
                //key does not exist
                return;
            }

            qtyHashDic[availableData].Remove(key);    
        }

        private void ClearHashes()
        {
            // Clears each inner dictionary in place. The outer key collection is not modified
            // during the loop, so iterating over it is allowed.
            foreach (AvailableDataForQuantity dataForQuantity in qtyHashDic.Keys)
            {
                qtyHashDic[dataForQuantity].Clear();
            }
        }

        #region mappers
        /// <summary>
        /// Map moveType to DeliveryItemType
        /// </summary>
        private DeliveryItemType MapMoveType2DeliveryItemType(string moveType)
        {
            // Any code other than the three move types maps to Service.
            switch (moveType)
            {
                case moveTypeDeliver:
                    return DeliveryItemType.AnyDeliver;
                case moveTypeReturn:
                    return DeliveryItemType.AnyReturn;
                case moveTypeClaim:
                    return DeliveryItemType.Claim;
                default:
                    return DeliveryItemType.Service;
            }
        }
        #endregion mappers

        #endregion private methods
    }
}
