/*
 * Checks a scanned container against the rules of the current transaction and collects every
 * failed rule as a localized message in a Hashtable keyed by ValidatingError. Validate dispatches
 * on the transaction code to one private rule method, and CheckMandatoryFields runs the checks on
 * the container's own master data. Both read the assigned Container together with the shared
 * session (user parameters, plant, scanned deliverable, fill batch). They add to the same table,
 * and neither method clears it, so entries build up until ClearErrors runs. Callers then read
 * HasErrors, IsError or GetErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Validating.Validators
{
    /// <summary>
    /// Base validator. The Container property must be set before Validate or CheckMandatoryFields
    /// is called, because almost every rule reads this.container.
    /// </summary>
    public class AValidator : IValidator
    {
        /// <summary>
        /// The container under validation. It stays null until the Container setter runs, and
        /// Validate reports UnexpectedError in that case instead of running any rule.
        /// </summary>
        private IContainer container = null;
        /// <summary>
        /// The resource manager and the session are taken from their shared instances once, when
        /// the validator is created, and are used for all later checks.
        /// </summary>
        private IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;
        private BabelSession session = BabelSession.Instance;
        /// <summary>
        /// Maps each ValidatingError to its message text. Hashtable.Add throws when the key already
        /// exists, which is why several checks test Contains or remove the old entry before adding.
        /// </summary>
        private Hashtable errors = new Hashtable();
        public Hashtable Errors { get { return this.errors; } }

        /// <summary>
        /// Runs only the rules for the given transaction. Codes that share a rule set fall through
        /// to the same case, for example OnlineDelivery and Picking, or OnlineDeliveryReturn and
        /// OnlineDeliveryClaim.
        /// </summary>
        public virtual void Validate(Transactions code)
        {
            if (this.container == null)
            {
                // With no container there is nothing to check, so a single generic error is
                // recorded and the method returns before the switch.
                this.errors.Add(ValidatingError.UnexpectedError, this.manager.GetString("ERROR_UNEXPECTED"));
                return;
            }

            switch (code)
            {
                case Transactions.MasterdataMaintenance:
                    this.Validate4Mdm();
                    break;
                // Versand
                case Transactions.OnlineDelivery:	
                case Transactions.Picking:			
                    this.Validate4Picking();
                    break;
                case Transactions.OnlineDeliveryReturn:		// Rücknahme
                case Transactions.OnlineDeliveryClaim:		// Reklamation
                    this.Validate4OnlineDeliveryReturnClaim();
                    break;
                case Transactions.StockTaking:			// Inventur
                    this.Validate4Inventory();
                    break;
                case Transactions.Sorting:				// QS-Prozesse
                    this.Validate4Sorting();
                    break;
                case Transactions.Palletisation:			// Palletisation
                    this.Validate4Palletisation();
                    break;
                case Transactions.Filling:				// Fuellung
                    this.Validate4Filling();
                    break;
                case Transactions.SortingArea:	
                    this.Validate4SortingArea();
                    break;
                case Transactions.Testing:		
                    this.Validate4Testing();
                    break;
                case Transactions.ContainerServices:		
                    this.Validate4ContainerServices();
                    break;
                case Transactions.TollManufacturing:		
                    this.Validate4TollManufacturing();
                    break;
                case Transactions.Lims:				
                    this.Validate4Lims();
                    break;
                case Transactions.CheckFilling:				
                    this.Validate4FillCounting();
                    break;
                default:
                    // Any transaction without a case here throws NotSupportedException rather than
                    // passing unchecked.
                    throw new NotSupportedException();
            }
        }


        /// <summary>
        /// Accepts storage locations 0001 and 0002, plus the one named by the user parameter
        /// RETEST_QA_STLOC. The "requested" part of the message lists those locations. For example,
        /// with the parameter set to 0005 it reads "0001, 0002, 0005", and with an empty parameter
        /// it reads only "0001, 0002".
        /// </summary>
        private void Validate4ContainerServices()
        {
            string retestQaStloc = this.session.User.GetParameterValue("RETEST_QA_STLOC");
            if (!this.container.StorageLoc.Equals("0002") && !this.container.StorageLoc.Equals("0001") && 
                !this.container.StorageLoc.Equals(retestQaStloc))
            {
                this.Errors.Add(ValidatingError.WrongStorageLocation,
                    String.Format(this.manager.GetString("ERROR_WRONG_STORAGE_LOCATION"),
                    this.container.Barcode, this.container.StorageLocText) + " " +
                    String.Format(this.manager.GetString("REQUESTED_IS"), 
                    (retestQaStloc.Equals(string.Empty)) ? "0001, 0002" : "0001, 0002, " + retestQaStloc));
            }
        }

        /// <summary>
        /// Collects up to three independent errors: a container that is not IBatchable, a full
        /// container when RETEST_QA_STLOC is empty, and any storage location other than 0002.
        /// </summary>
        private void Validate4Testing()
        {
            if (!(this.container is IBatchable))
            {
                string scannedContainerType = StringUtil.GetContainerTypeString(this.container.TypeOfContainer);
                // The required type text is built from ContainerType.None, as the code stands.
                string requiredContainerType = StringUtil.GetContainerTypeString(ContainerType.None);
                errors.Add(ValidatingError.WrongContainerType, String.Format(this.manager.GetString("WRONG_CONTAINERTYPE_SCANNED"), scannedContainerType, requiredContainerType));
            }
            // A full container is reported only when RETEST_QA_STLOC is empty. Once that parameter
            // holds any value, full containers pass this check.
            if (this.container.IsFull && session.User.GetParameterValue("RETEST_QA_STLOC").Equals(string.Empty))
            {
                this.Errors.Add(ValidatingError.WrongContainerState, String.Format(this.manager.GetString("ERROR_WRONG_CONTAINER_STATE"), this.manager.GetString("FULL"), this.manager.GetString("EMPTY")));
            }
            if (!this.container.StorageLoc.Equals("0002"))
            {
                this.Errors.Add(ValidatingError.WrongStorageLocation, String.Format(this.manager.GetString("ERROR_WRONG_STORAGE_LOCATION"), this.container.Barcode, this.container.StorageLocText) + " " + string.Format(this.manager.GetString("REQUESTED_IS"), "0002"));
            }
        }
        /// <summary>
        /// Adds the expired-test-date error when the filling retest counter is zero or negative.
        /// The Contains guard keeps an entry left by an earlier check and avoids a duplicate-key
        /// exception from Hashtable.Add.
        /// </summary>
        private void Validate4SortingArea()
        {
            if (!this.Errors.Contains(ValidatingError.ExpiredTestDate) && this.container.CheckResult.RetestFilling <= 0)
            {
                // The message shows the next inspection date read from the container viewed as
                // IBatchable.
                this.Errors.Add(ValidatingError.ExpiredTestDate, String.Format(this.manager.GetString("ERROR_TEST_DATE_EXPIRED"), (this.container as IBatchable).NextImpDate));
            }
        }
        /// <summary>
        /// Runs the filling retest check first, then checks stock type, storage location and
        /// container type against the session's fill batch.
        /// </summary>
        private void Validate4Filling()
        {
            // This call replaces any earlier expired-test-date entry with the result of the
            // filling retest counter.
            this.RetestCheck4Filling();

            // Filling requires stock type "1". The message shows the container's description next
            // to the description of type "1".
            if (!"1".Equals(this.container.StockType))
            {
                errors.Add(ValidatingError.WrongStockType, string.Format(manager.GetString("ERROR_WRONG_STOCK_TYPE"), container.StockTypeDescription, StringUtil.GetStocktypeDescription("1")));
            }
            // The storage location is compared only when the fill batch has one assigned. A batch
            // without a location accepts any location here.
            if (session.FillBatch.StorageLocation != null && !session.FillBatch.StorageLocation.Number.Equals(container.StorageLoc))
            {
                errors.Add(ValidatingError.WrongStorageLocation, string.Format(manager.GetString("ERROR_WRONG_STORAGE_LOCATION"), container.Barcode, container.StorageLocText) + " " + string.Format(manager.GetString("REQUESTED_IS"),  session.FillBatch.StorageLocation.Number));
            }
            // If the batch requires a specific type, the container must match it exactly. If the
            // batch requires None, only Cylinder or Bundle is accepted. For example, a batch
            // requiring None rejects an IceBin, while a batch requiring IceBin rejects a Cylinder.
            ContainerType requiredContainerType = session.FillBatch.RequiredContainerType;
            if ( (!requiredContainerType.Equals(ContainerType.None) && !requiredContainerType.Equals(container.TypeOfContainer)) ||
                (requiredContainerType.Equals(ContainerType.None) && !container.TypeOfContainer.Equals(ContainerType.Cylinder) && !container.TypeOfContainer.Equals(ContainerType.Bundle)))
            {
                string scannedContainerType = StringUtil.GetContainerTypeString(this.container.TypeOfContainer);
                string requiredContainerType1 = StringUtil.GetContainerTypeString(this.session.FillBatch.RequiredContainerType);
                errors.Add(ValidatingError.WrongContainerType, String.Format(this.manager.GetString("WRONG_CONTAINERTYPE_SCANNED"), scannedContainerType, requiredContainerType1));
            }
        }
        /// <summary>
        /// Chooses the rule set by the scanned deliverable: goods movement number 343, number 453,
        /// a ClaimsP2PMovement, a ScrapMovement, or any other deliverable. Only the first matching
        /// branch runs.
        /// </summary>
        private void Validate4Sorting()
        {
            AGoodsMovement agMove = this.session.ScannedDeliverable as AGoodsMovement;
            string retestQaStloc = this.session.User.GetParameterValue("RETEST_QA_STLOC");
            // Movement 343 requires stock type "3" and nothing else.
            if ("343".Equals(agMove.Number))
            {
                if (!this.container.StockType.Equals("3"))
                {
                    errors.Add(ValidatingError.WrongStockType, string.Format(manager.GetString("ERROR_WRONG_STOCK_TYPE"), container.StockTypeDescription, StringUtil.GetStocktypeDescription("3")));
                }
            }
            else if ("453".Equals(agMove.Number))
            {
                if (!this.container.StockType.Equals("4"))
                {
                    errors.Add(ValidatingError.WrongStockType, string.Format(manager.GetString("ERROR_WRONG_STOCK_TYPE"), container.StockTypeDescription, StringUtil.GetStocktypeDescription("4")));
                    // The early return skips the pallet check below, so that check only runs for
                    // containers already in stock type "4".
                    return;
                }
                // For movement 453, a pallet is rejected when the movement, viewed as
                // OutOfBlockedStockMovement, has status "01".
                if (this.container is Pallet && "01".Equals((agMove as OutOfBlockedStockMovement).Status))
                {
                    errors.Add(ValidatingError.WrongContainerType, manager.GetString("ERROR_SORTING_PALLET_CLAIM2EMPTY"));
                }
            }
            else if (this.session.ScannedDeliverable is ClaimsP2PMovement)
            {
                if (!this.container.StockType.Equals("4"))
                {
                    errors.Add(ValidatingError.WrongStockType, string.Format(manager.GetString("ERROR_WRONG_STOCK_TYPE"), container.StockTypeDescription, StringUtil.GetStocktypeDescription("4")));
                }
            }
            else if (this.session.ScannedDeliverable is ScrapMovement)
            {
                // A scrap movement carries its own stock type, and the container must match it
                // exactly.
                if (!this.container.StockType.Equals((this.session.ScannedDeliverable as ScrapMovement).StockType))
                {
                    errors.Add(ValidatingError.WrongStockType, string.Format(manager.GetString("ERROR_WRONG_STOCK_TYPE"), container.StockTypeDescription, StringUtil.GetStocktypeDescription((this.session.ScannedDeliverable as ScrapMovement).StockType)));
                }
                // Unless the scrap movement allows all containers, the container must sit in one
                // of the storage locations 0001, 0002, 0003, 0006, 0106 or 0108. Location 0003 is
                // refused when RETEST_QA_STLOC is itself 0003.
                if (!(this.session.ScannedDeliverable as ScrapMovement).AllowAllContainers &&
                    !this.container.StorageLoc.Equals("0001") && !this.container.StorageLoc.Equals("0002") && (!this.container.StorageLoc.Equals("0003") || retestQaStloc.Equals("0003")) &&
                    !this.container.StorageLoc.Equals("0106") && !this.container.StorageLoc.Equals("0108") && !this.container.StorageLoc.Equals("0006"))
                {
                    // Builds the list of allowed locations for the message. It always includes
                    // 0001 and 0002, includes 0003 unless it is the retest location, and includes
                    // 0006, 0106 and 0108 only when the session plant has them. For example, with
                    // retest location 0003 and a plant having only 0106, the list reads "0001,
                    // 0002, 0106".
                    StringBuilder stStr = new StringBuilder();
                    stStr.Append("0001").Append(", ").Append("0002");
                    if (!retestQaStloc.Equals("0003"))
                    {
                        stStr.Append(", ").Append("0003");
                    }
                    if (this.session.Plant.HasStorageLocation("0006"))
                    {
                        stStr.Append(", ").Append("0006");
                    }
                    if (this.session.Plant.HasStorageLocation("0106"))
                    {
                        stStr.Append(", ").Append("0106");
                    }
                    if (this.session.Plant.HasStorageLocation("0108"))
                    {
                        stStr.Append(", ").Append("0108");
                    }
                    errors.Add(ValidatingError.WrongStorageLocation, string.Format(manager.GetString("ERROR_WRONG_STORAGE_LOCATION"), container.Barcode, container.StorageLocText) + " " +
                        string.Format(manager.GetString("REQUESTED_IS"), stStr.ToString()));
                }
            }
            else
            {
                // Every other deliverable requires stock type "1" and rejects storage location
                // 0003. The message offers "0001, 0002, 0011" as the requested locations.
                if (!"1".Equals(this.container.StockType))
                {
                    errors.Add(ValidatingError.WrongStockType, string.Format(manager.GetString("ERROR_WRONG_STOCK_TYPE"), container.StockTypeDescription, StringUtil.GetStocktypeDescription("1")));
                }
                if ("0003".Equals(this.container.StorageLoc))
                {
                    errors.Add(ValidatingError.WrongStorageLocation, string.Format(manager.GetString("ERROR_WRONG_STORAGE_LOCATION"), container.Barcode, container.StorageLocText) + " " +
                        string.Format(manager.GetString("REQUESTED_IS"), "0001, 0002, 0011"));
                }
            }
        }
        /// <summary>
        /// The storage location check depends on what is being picked. A scanned Shipment uses its
        /// own allowed locations, a scanned Delivery or, failing that, the session's selected
        /// delivery goes through Validate4PickingDeliveryCheck, and with none of these the location
        /// check is skipped. Stock type is checked in every case.
        /// </summary>
        private void Validate4Picking()
        {
            if (this.session.ScannedDeliverable is Shipment)
            {
                // For shipments, the storage location message has no "requested" suffix.
                if (!(this.session.ScannedDeliverable as Shipment).AllowsStorageLocation(this.container.StorageLoc))
                {
                    errors.Add(ValidatingError.WrongStorageLocation, string.Format(manager.GetString("ERROR_WRONG_STORAGE_LOCATION"), container.Barcode, container.StorageLocText));
                }
            }
            else if (this.session.ScannedDeliverable is Delivery)
            {
                this.Validate4PickingDeliveryCheck(this.session.ScannedDeliverable as Delivery);
            }
            else if (this.session.SelectedDelivery != null)
            {
                this.Validate4PickingDeliveryCheck(this.session.SelectedDelivery);
            }

            // Stock type "2" gets the quality inspection message, while "3" and "4" get a
            // wrong-stock-type message that asks for "1". Any other stock type passes.
            if ("2".Equals(this.container.StockType))
            {
                errors.Add(ValidatingError.WrongStockType, manager.GetString("ERROR_CONTAINER_NEEDS_QUALITIY_INSPECTION"));
            }
            else if ("3".Equals(this.container.StockType) || "4".Equals(this.container.StockType))
            {
                errors.Add(ValidatingError.WrongStockType, string.Format(manager.GetString("ERROR_WRONG_STOCK_TYPE"), container.StockTypeDescription, StringUtil.GetStocktypeDescription("1")));
            }
        }

        /// <summary>
        /// Uses the scanned Delivery if there is one, otherwise the selected delivery. With
        /// neither, no check in this method applies.
        /// </summary>
        private void Validate4OnlineDeliveryReturnClaim()
        {
            Delivery del = null;
            if (this.session.ScannedDeliverable is Delivery)
            {
                del = this.session.ScannedDeliverable as Delivery;
            }
            else if (this.session.SelectedDelivery != null)
            {
                del = this.session.SelectedDelivery;
            }

            if (del != null)
            {
                // The storage location is checked only for stock or stock-CC deliveries, and only
                // while the user parameter DELIVER_USE_SAP_STLOC_DET is active.
                if (del.IsStock || del.IsStockCC)
                {
                    if (this.session.User.ParameterActive("DELIVER_USE_SAP_STLOC_DET") &&
                        !del.AllowsStorageLocation(this.container.StorageLoc))
                    {
                        errors.Add(ValidatingError.WrongStorageLocation, string.Format(manager.GetString("ERROR_WRONG_STORAGE_LOCATION"), container.Barcode, container.StorageLocText));
                    }
                }
            }

            // A customer delivery refuses containers in stock type "4". The message shows the
            // description of "4" as the requested type, as the code stands.
            if (del != null && del.IsCustomerDelivery && "4".Equals(this.container.StockType))
            {
                errors.Add(ValidatingError.WrongStockType, string.Format(manager.GetString("ERROR_WRONG_STOCK_TYPE"), container.StockTypeDescription, StringUtil.GetStocktypeDescription("4")));
            }
        }

        /// <summary>
        /// Compares the container with the scanned inventory: storage location, stock type, and,
        /// for anything other than a pallet, container status.
        /// </summary>
        private void Validate4Inventory()
        {
            Inventory inventory = this.session.ScannedDeliverable as Inventory;
            // Each stock-taking validation resets the inventory's current item, whether or not an
            // error is found afterwards.
            inventory.CurrentItem = null;
            if (!inventory.StorageLocation.Equals(this.container.StorageLoc))
            {
                this.Errors.Add(ValidatingError.WrongStorageLocation, String.Format(this.manager.GetString("ERROR_WRONG_STORAGE_LOCATION"), this.container.Barcode, this.container.StorageLocText) + " " + String.Format(this.manager.GetString("REQUESTED_IS"), inventory.StorageLocation));
            }
            if (!inventory.StockType.Equals(this.container.StockType))
            {
                this.Errors.Add(ValidatingError.WrongStockType, String.Format(this.manager.GetString("ERROR_WRONG_STOCK_TYPE"), this.container.StockTypeDescription, StringUtil.GetStocktypeDescription(inventory.StockType)));
            }
            // Pallets skip the status comparison. Only non-pallet containers must have the status
            // the inventory expects.
            if (!(this.container is Pallet) && !inventory.ContainerStatus.Equals(this.container.Status))
            {
                this.Errors.Add(ValidatingError.WrongContainerState, String.Format(this.manager.GetString("ERROR_WRONG_CONTAINER_STATE"), this.container.Status, inventory.ContainerStatus));
            }
        }

        /// <summary>
        /// Uses the same filling retest check and the same stock type rules as picking: "2" needs
        /// quality inspection, and "3" or "4" ask for "1".
        /// </summary>
        private void Validate4TollManufacturing()
        {
            this.RetestCheck4Filling();

            if ("2".Equals(this.container.StockType))
            {
                errors.Add(ValidatingError.WrongStockType, manager.GetString("ERROR_CONTAINER_NEEDS_QUALITIY_INSPECTION"));
            }
            else if ("3".Equals(this.container.StockType) || "4".Equals(this.container.StockType))
            {
                errors.Add(ValidatingError.WrongStockType, string.Format(manager.GetString("ERROR_WRONG_STOCK_TYPE"), container.StockTypeDescription, StringUtil.GetStocktypeDescription("1")));
            }
        }
        /// <summary>
        /// Re-evaluates the expired-test-date error using the master data maintenance retest
        /// counter. Any entry from an earlier check is dropped first, so the result reflects only
        /// this counter and the Add cannot hit a duplicate key.
        /// </summary>
        private void Validate4Mdm()
        {
            if (this.Errors.Contains(ValidatingError.ExpiredTestDate))
            {
                this.Errors.Remove(ValidatingError.ExpiredTestDate);
            }

            if (this.container.CheckResult.RetestMdm <= 0)
            {
                this.Errors.Add(ValidatingError.ExpiredTestDate, String.Format(this.manager.GetString("ERROR_TEST_DATE_EXPIRED"), (this.container as IBatchable).NextImpDate));
            }
        }
        /// <summary>
        /// Applies only to cylinders in stock type "3" or "4". Such a cylinder must match the stock
        /// type of the pallet being built in the session. With no palletisation in progress,
        /// nothing is checked.
        /// </summary>
        private void Validate4Palletisation()
        {
            if (this.container is Cylinder)
            {
                if (this.container.StockType.Equals("4") || this.container.StockType.Equals("3"))
                {
                    if (this.session.Palletisation != null && !this.session.Palletisation.Pallet.StockType.Equals(container.StockType))
                    {
                        errors.Add(ValidatingError.WrongStockType, string.Format(manager.GetString("ERROR_WRONG_STOCK_TYPE"), container.StockTypeDescription, this.session.Palletisation.Pallet.StockTypeDescription));
                    }
                }
            }
        }

        /// <summary>
        /// The required type is fixed to Cylinder, so any other container type is reported. This
        /// method passes the format arguments to the resource manager's GetString overload instead
        /// of calling String.Format.
        /// </summary>
        private void Validate4Lims()
        {
            ContainerType requiredContainerType = ContainerType.Cylinder;
            if ((!requiredContainerType.Equals(ContainerType.None) && !requiredContainerType.Equals(this.container.TypeOfContainer)) ||
                (requiredContainerType.Equals(ContainerType.None) && !this.container.TypeOfContainer.Equals(ContainerType.Cylinder)))
            {
                string scannedContainerType = StringUtil.GetContainerTypeString(this.container.TypeOfContainer);
                string requiredContainerType1 = StringUtil.GetContainerTypeString(requiredContainerType);
                errors.Add(ValidatingError.WrongContainerType, manager.GetString("WRONG_CONTAINERTYPE_SCANNED", new object[] { scannedContainerType, requiredContainerType1 }));
            }
            // A full container is recorded under WrongContainerState, with a question-style
            // message that names the barcode and the states full and empty.
            if (this.container.IsFull)
            {
                errors.Add(ValidatingError.WrongContainerState, manager.GetString("QUESTION_WRONG_CONTAINERSTATE", new object[] { this.container.Barcode, manager.GetString("FULL"), manager.GetString("EMPTY") }));
            }
        }

        /// <summary>
        /// Fill counting accepts Cylinder, Bundle or IceBin. The requested text joins the three
        /// type names with commas and ends with a period.
        /// </summary>
        private void Validate4FillCounting()
        {
            if (!this.container.TypeOfContainer.Equals(ContainerType.Cylinder) && !this.container.TypeOfContainer.Equals(ContainerType.Bundle) &&
                !this.container.TypeOfContainer.Equals(ContainerType.IceBin))
            {
                string scannedContainerType = StringUtil.GetContainerTypeString(this.container.TypeOfContainer);
                string requiredContainerType = string.Format("{0}, {1}, {2}.",
                    StringUtil.GetContainerTypeString(ContainerType.Cylinder),
                    StringUtil.GetContainerTypeString(ContainerType.Bundle),
                    StringUtil.GetContainerTypeString(ContainerType.IceBin));
                errors.Add(ValidatingError.WrongContainerType, manager.GetString("WRONG_CONTAINERTYPE_SCANNED", new object[] { scannedContainerType, requiredContainerType }));
            }
        }

        public IContainer Container { get { return this.container; } set { this.container = value; } }
        /// <summary>
        /// True as soon as any entry exists, including informational entries such as
        /// ContainerMessageInfo.
        /// </summary>
        public bool HasErrors { get { return this.errors.Count > 0; } }
        /// <summary>
        /// Removes all Errors
        /// </summary>
        protected void ClearErrors()
        {
            this.errors.Clear();
        }

        /// <summary>
        /// Returns true if the given error is set
        /// </summary>
        public bool IsError(ValidatingError error)
        {
            // The Hashtable indexer returns null for a missing key, so an unknown error yields
            // false instead of an exception.
            return (this.errors[error] != null);
        }

        /// <summary>
        /// Gets the Error message for the given Error.
        /// Returns empty string if there is not such an Error!
        /// </summary>
        /// <returns>Error message</returns>
        public string GetErrorMessage(ValidatingError error)
        {
            // Looks up the stored message and returns its text, or an empty string when the key is
            // absent.
            object value = errors[error];
            if (value != null)
                return value.ToString();
            else
                return string.Empty;
        }

        /// <summary>
        /// Checks the container's master data independently of the transaction rules. The
        /// transaction parameter is used only for the container messages at the end and does not
        /// alter the other checks. Several checks skip themselves when an earlier one already
        /// flagged incomplete data, so the order of the blocks matters.
        /// </summary>
        public virtual void CheckMandatoryFields(Transactions transaction)
        {
            // A container whose deletion flag is "X" is reported as scrapped, unless the user
            // parameter ALLOW_SCRAPPED_CONTAINER is active.
            if (this.container.DeletionFlag.Equals("X") && !this.session.User.ParameterActive("ALLOW_SCRAPPED_CONTAINER"))
            {
                this.Errors.Add(ValidatingError.ContainerScrapped, string.Format(this.manager.GetString("ERROR_CONTAINER_SCRAPPED"), this.container.Barcode));
            }

            // A plant mismatch is reported only for users without the ChangeContainerPlant
            // transaction and only when the container has a plant. The offline flag selects the
            // offline or online message text.
            if (!this.session.User.Credentials.IsValidTransaction(Transactions.ChangeContainerPlant) && !this.container.Plant.Equals(string.Empty) && !container.Plant.Equals(this.session.User.Plant.Werks))
            {
                if (this.container.CheckResult.OfflineFlag.Equals("X"))
                {
                    this.Errors.Add(ValidatingError.PlantChangeWithoutAuth, String.Format(this.manager.GetString("ERROR_PLANT_CHANGE_WITHOUT_AUTH_OFFLINE"), this.container.Plant, this.session.User.Plant.Werks));
                }
                else
                {
                    this.Errors.Add(ValidatingError.PlantChangeWithoutAuth, String.Format(this.manager.GetString("ERROR_PLANT_CHANGE_WITHOUT_AUTH_ONLINE"), this.container.Plant, this.session.User.Plant.Werks));
                }
            }

            // Offline containers are reported only while CHECK_OFFLINE is active. Lock codes 01 to
            // 04 select a localized lock type, and any other code leaves the text empty while
            // still adding the error with the lock number.
            if (this.container.CheckResult.OfflineFlag.Equals("X") && this.session.User.ParameterActive("CHECK_OFFLINE"))
            {
                string lockType = string.Empty;
                switch (this.container.LockType)
                {
                    case "01":
                        lockType = this.manager.GetString("LOCKTYPE_CUSTOMER");
                        break;
                    case "02":
                        lockType = this.manager.GetString("LOCKTYPE_VENDOR");
                        break;
                    case "03":
                        lockType = this.manager.GetString("LOCKTYPE_STO");
                        break;
                    case "04":
                        lockType = this.manager.GetString("LOCKTYPE_GM");
                        break;
                }
                this.Errors.Add(ValidatingError.ContainerOffline, String.Format(this.manager.GetString("ERROR_CONTAINER_OFFLINE"), lockType, container.LockNumber));
            }
            // The incomplete-server-data entry suppresses the company code check below. Together
            // with the company code error, it also suppresses the plant check, so only the first
            // failure in that chain is reported.
            if (!this.container.CheckResult.IncompleteFlag.Equals(string.Empty) && !this.errors.Contains(ValidatingError.IncompleteServerData))
            {
                this.errors.Add(ValidatingError.IncompleteServerData, this.manager.GetString("ERROR_NOT_ALL_CONTAINERDATA_SPECIFIED"));
            }

            if (!this.container.CompanyCode.Equals(this.session.User.CompanyCode) && !this.errors.Contains(ValidatingError.IncompleteServerData))
            {
                this.errors.Add(ValidatingError.WrongCompanyCode, String.Format(this.manager.GetString("ERROR_WRONG_COMPANY_CODE"), this.container.CompanyCode));
            }
            // This compares against the session plant, whereas the earlier authorization check
            // used the user's plant.
            if (!this.container.Plant.Equals(this.session.Plant.Werks) && !this.errors.Contains(ValidatingError.IncompleteServerData) && !this.errors.Contains(ValidatingError.WrongCompanyCode))
            {
                this.errors.Add(ValidatingError.WrongPlant, String.Format(this.manager.GetString("ERROR_WRONG_PLANT"), this.container.Plant));
            }

            // A non-empty picking number in the check result means the container is already
            // picked.
            if (!this.container.CheckResult.PickingNumber.Equals(String.Empty))
            {
                this.errors.Add(ValidatingError.ContainerPicked, String.Format(this.manager.GetString("ERROR_CONTAINER_PICKED"), this.container.CheckResult.PickingNumber));
            }
            // Because && binds tighter than ||, the empty product fails when it is null, when its
            // container type differs from the container's, or when it is not a container product.
            // A mass product is still accepted during master data maintenance while
            // MDM_ALLOW_UNTRACKED is active.
            if (this.container.EmptyProduct == null || !this.container.EmptyProduct.ContainerType.Equals(this.container.ContainerType) ||
                !this.container.EmptyProduct.IsContainerProduct && !(this.session.Transaction.Transaction.Equals(Transactions.MasterdataMaintenance) && this.container.EmptyProduct.IsMassproduct && this.session.User.ParameterActive("MDM_ALLOW_UNTRACKED")))
            {
                // IncompleteClientData is added once, as a shared marker, by several checks. Each
                // check also adds its own specific error, here NoValidEmptyMaterial.
                if (!this.errors.Contains(ValidatingError.IncompleteClientData))
                {
                    this.errors.Add(ValidatingError.IncompleteClientData, this.manager.GetString("ERROR_NOT_ALL_CONTAINERDATA_SPECIFIED"));
                }
                this.errors.Add(ValidatingError.NoValidEmptyMaterial, this.manager.GetString("ERROR_INVALID_PRODUCT"));
            }
            else if (this.container.FullProduct == null || !this.container.FullProduct.ContainerType.Equals(this.container.ContainerType) ||
                !this.container.FullProduct.IsContainerProduct && !(this.session.Transaction.Transaction.Equals(Transactions.MasterdataMaintenance) && this.container.FullProduct.IsMassproduct && this.session.User.ParameterActive("MDM_ALLOW_UNTRACKED")))
            {
                if (!this.errors.Contains(ValidatingError.IncompleteClientData))
                {
                    this.errors.Add(ValidatingError.IncompleteClientData, this.manager.GetString("ERROR_NOT_ALL_CONTAINERDATA_SPECIFIED"));
                }
                this.errors.Add(ValidatingError.NoValidFullMaterial, this.manager.GetString("ERROR_INVALID_PRODUCT"));
            }
            else
            {
                // The order reference and batch checks run only when both products are valid.
                bool missingOrderReference = false;
                // A full container with a configurable product needs both an order number and an
                // item number while CONFIGURABLE_NEEDS_ORDER_REF is active. A missing reference
                // suppresses the batch check below.
                if (this.container.FullProduct.IsConfigurable && this.container.IsFull && this.session.User.ParameterActive("CONFIGURABLE_NEEDS_ORDER_REF"))
                {
                    if (this.container.AufNr.Equals(string.Empty) || this.container.PosNr.Equals(string.Empty))
                    {
                        this.errors.Add(ValidatingError.MissingAufnr, this.manager.GetString("ERROR_MISSING_SDO_INFO_CONFIGURABLE"));
                        missingOrderReference = true;
                    }
                }
                if (!missingOrderReference && this.container.IsFull)
                {
                    // For an IceBin the batch requirement comes from its content product, and a
                    // missing content product means no requirement. For other containers it comes
                    // from the full product. The error is raised only for IBatchable containers
                    // with an empty batch number.
                    if ((container is IceBin ? ((container as IceBin).ContentProduct != null && (container as IceBin).ContentProduct.IsBatchOrSplitValuation) : this.container.FullProduct.IsBatchOrSplitValuation) &&
                        (this.container is IBatchable) && (this.container as IBatchable).BatchNumber.Equals(String.Empty))
                    {
                        Product tmpProduct = container is IceBin ? ((container as IceBin).ContentProduct) : container.FullProduct;
                        // The message depends on the relevant product: a batch-managed product
                        // gets the empty batch number text, and any other product gets the empty
                        // valuation type text.
                        this.errors.Add(ValidatingError.MissingBatchNumber, tmpProduct.IsBatchManaged ? this.manager.GetString("ERROR_EMPTY_BATCHNUMBER") : this.manager.GetString("ERROR_EMPTY_VALUATION_TYPE"));
                    }
                }
            }

            // Check: Ownership
            if (!session.User.GetParameterValue("ALERT_OWNERSHIP_MISMATCH").Equals(string.Empty))
            {
                // Runs only while ALERT_OWNERSHIP_MISMATCH has a value. It is skipped once client
                // data is already marked incomplete, for example after a material error above.
                if (container.IsOwnershipMismatch(container.FullProduct) || container.IsOwnershipMismatch(container.EmptyProduct))
                {
                    if (!this.errors.Contains(ValidatingError.IncompleteClientData))
                    {
                        // The message text is chosen by whether the container is customer-owned.
                        this.errors.Add(ValidatingError.OwnershipMismatch, container.IsCustomerOwned ? this.manager.GetString("ERROR_OWNERSHIP_CUSTOMER") : this.manager.GetString("ERROR_OWNERSHIP_MESSER"));
                    }
                }
            }

            // A temporary barcode marks the client data incomplete. The message depends on whether
            // the container has an ID: with no ID it says the container exists only from vendor
            // data.
            if (this.container.CheckResult.TempBarcodeFlag.Equals("X"))
            {
                if (!this.errors.Contains(ValidatingError.IncompleteClientData))
                {
                    this.errors.Add(ValidatingError.IncompleteClientData, this.manager.GetString("ERROR_NOT_ALL_CONTAINERDATA_SPECIFIED"));
                }
                this.errors.Add(ValidatingError.TemporaryBarcodeScanned, this.manager.GetString(container.ContainerId.Equals(string.Empty) ? "ERROR_CONTAINER_ONLY_EXISTS_FROM_VENDOR_DATA" : "ERROR_TEMPORARY_BARCODE_SCANNED"));
            }
            if (container.IsTempCont)
            {
                this.errors.Add(ValidatingError.TemporaryContainerScanned, manager.GetString("ERROR_TEMPORARY_CONTAINER_SCANNED"));
            }
            // An invalid customer flag in the check result marks the data incomplete and adds its
            // own error.
            if (!this.container.CheckResult.InvalidCustomerFlag.Equals(string.Empty))
            {
                if (!this.errors.Contains(ValidatingError.IncompleteClientData))
                {
                    this.errors.Add(ValidatingError.IncompleteClientData, this.manager.GetString("ERROR_NOT_ALL_CONTAINERDATA_SPECIFIED"));
                }
                this.errors.Add(ValidatingError.NoValidCustomerNumber, this.manager.GetString("ERROR_INVALID_CUSTOMERNUMBER"));
            }
            // The origin code and container number are required only when the session configures
            // them as mandatory master data fields.
            if (session.MdmPropertyIsMandatory(MdmScreenConfig.OriginCode) && container.OriginCode.Equals(string.Empty))
            {
                if (!this.errors.Contains(ValidatingError.IncompleteClientData))
                {
                    this.errors.Add(ValidatingError.IncompleteClientData, this.manager.GetString("ERROR_NOT_ALL_CONTAINERDATA_SPECIFIED"));
                }
                this.errors.Add(ValidatingError.MissingOrigincode, this.manager.GetString("ERROR_EMPTY_ORIGINCODE"));
            }
            if (session.MdmPropertyIsMandatory(MdmScreenConfig.ContainerNumb) && container.ContainerNumb.Equals(string.Empty))
            {
                if (!this.errors.Contains(ValidatingError.IncompleteClientData))
                {
                    this.errors.Add(ValidatingError.IncompleteClientData, this.manager.GetString("ERROR_NOT_ALL_CONTAINERDATA_SPECIFIED"));
                }
                this.errors.Add(ValidatingError.MissingContainerNumb, this.manager.GetString("ERROR_EMPTY_CONTAINERNUMB"));
            }

            // Container messages are shown only while SHOW_CONTAINER_MESSAGES is active. An error
            // message for this transaction takes priority over an information message, and at most
            // one entry is added, holding all messages formatted together.
            if (container.Messages.Count > 0 && session.User.ParameterActive("SHOW_CONTAINER_MESSAGES"))
            {
                string messageType = string.Empty;
                if (container.HasErrorMessage(transaction))
                {
                    messageType = "E";
                }
                else
                {
                    if (container.HasInformationMessage(transaction))
                    {
                        messageType = "I";
                    }
                }
                if (!messageType.Equals(string.Empty))
                {
                    string message = StringUtil.FormatContainerMessages(container.Messages);
                    this.Errors.Add(messageType.Equals("E") ? ValidatingError.ContainerMessageError : ValidatingError.ContainerMessageInfo, message);
                }
            }
        }

        /// <summary>
        /// Records a date/time format error with text supplied by the caller. A second call keeps
        /// the first text and does not throw on the duplicate key.
        /// </summary>
        public void AddWrongDateTimeFormatError(string ErrorText)
        {
            if (!this.Errors.Contains(ValidatingError.WrongDateTimeFormat))
            {
                this.Errors.Add(ValidatingError.WrongDateTimeFormat, ErrorText);
            }
        }

        /// <summary>
        /// Used by the filling and toll manufacturing rules. It replaces any earlier
        /// expired-test-date entry with one based on the filling retest counter. For example, a
        /// counter of 0 or -3 adds the error, while 1 leaves it absent.
        /// </summary>
        private void RetestCheck4Filling()
        {
            // Remove older retest error
            if (this.Errors.Contains(ValidatingError.ExpiredTestDate))
            {
                this.Errors.Remove(ValidatingError.ExpiredTestDate);
            }

            if (this.container.CheckResult.RetestFilling <= 0)
            {
                this.Errors.Add(ValidatingError.ExpiredTestDate, String.Format(this.manager.GetString("ERROR_TEST_DATE_EXPIRED"), (this.container as IBatchable).NextImpDate));
            }
        }

        /// <summary>
        /// Same pattern as the filling check, but it uses the stock transfer retest counter. It is
        /// reached only through the picking delivery check for stock deliveries.
        /// </summary>
        private void RetestCheck4Sto()
        {
            // Remove older retest error
            if (this.Errors.Contains(ValidatingError.ExpiredTestDate))
            {
                this.Errors.Remove(ValidatingError.ExpiredTestDate);
            }

            if (this.container.CheckResult.RetestSto <= 0)
            {
                this.Errors.Add(ValidatingError.ExpiredTestDate, String.Format(this.manager.GetString("ERROR_TEST_DATE_EXPIRED"), (this.container as IBatchable).NextImpDate));
            }
        }

        /// <summary>
        /// Shared by both delivery cases of Validate4Picking. It checks the storage location
        /// against the delivery, and for stock or stock-CC deliveries it also reevaluates the test
        /// date with the stock transfer counter.
        /// </summary>
        private void Validate4PickingDeliveryCheck(Delivery delivery)
        {
            if (!delivery.AllowsStorageLocation(this.container.StorageLoc))
            {
                errors.Add(ValidatingError.WrongStorageLocation, string.Format(manager.GetString("ERROR_WRONG_STORAGE_LOCATION"), container.Barcode, container.StorageLocText));
            }
            if (delivery.IsStock || delivery.IsStockCC)
            {
                this.RetestCheck4Sto();
            }
        }
    }
}
