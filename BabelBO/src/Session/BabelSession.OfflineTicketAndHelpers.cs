/*
 * Groups session operations that call remote services, check stock and show dialogs. These cover
 * uploading an offline ticket, creating container IDs, fetching or saving containers, completing
 * sorting areas and e-signatures, and lookups in lists the session loaded earlier. Most remote
 * operations check BabelIsOnline first and, when offline, do nothing or fall back to local data.
 * Each stock check follows the same sequence on the stock object: reset the requested amounts, add
 * each request, then call CheckAvailability. ReadCurrentStock passes returned messages to
 * HandleBrokenSession, which flags the navigator when the server session no longer exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Process;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Printing.Printer;
using Vallalor.Babel.Util;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Utility.Path;


namespace Vallalor.Babel.Session
{
    public partial class BabelSession
    {
        private static readonly Interface.ILogger log = LogManager.GetLogger();

        private static object syncroot = new object();

        public bool UploadOfflineTicket()
        {
            bool ok = true;
            // The inverse of the TOUR_SYNC_NO_MSG parameter is passed as the last argument of
            // every send.
            bool syncNoMsg = !user.ParameterActive("TOUR_SYNC_NO_MSG");
            try
            {
                if (ScannedOfflineTicket.Shipment != null)
                {
                    if (!SetShipment(ScannedOfflineTicket.Shipment, BabelSession.ActionUpdate, true, syncNoMsg))
                    {
                        ok = false;
                    }

                    // Sends the ticket in a fixed order: the shipment, then the claims of each
                    // shipment delivery (the deliveries themselves are not passed to SetDelivery
                    // here), then each ticket delivery followed by its claims. A failed send only
                    // clears ok and the rest still go; Close runs after the last send.
                    CallStepExecuted();

                    foreach (Delivery claim in ScannedOfflineTicket.Shipment.Deliveries)
                    {
                        foreach (Delivery claimDelivery in claim.Claims)
                        {
                            if (!SetDelivery(claimDelivery, BabelSession.ActionUpdate, true, syncNoMsg))
                            {
                                ok = false;
                            }
                            CallStepExecuted();
                        }
                        CallStepExecuted();
                    }
                }

                // Ticket deliveries are sent even when there is no shipment.
                foreach (Delivery delivery in ScannedOfflineTicket.Deliveries)
                {
                    if (!SetDelivery(delivery, BabelSession.ActionUpdate, true, syncNoMsg))
                    {
                        ok = false;
                    }
                    CallStepExecuted();

                    foreach (Delivery claimDelivery in delivery.Claims)
                    {
                        if (!SetDelivery(claimDelivery, BabelSession.ActionUpdate, true, syncNoMsg))
                        {
                            ok = false;
                        }
                        CallStepExecuted();
                    }
                }
                Close();
            }
            catch (WasConnectionErrorException ex)
            {
                // Connection errors leave the method to the caller. Any other exception is logged,
                // returns false and skips Close.
                throw ex;
            }
            catch (Exception ex)
            {
                log.Error("Exception: UploadOfflineTicket", ex);
                ok = false;
            }
            return ok;
        }

        protected void CallStepExecuted()
        {
        }

        /// <summary>
        /// Replaces the scanned ticket with an empty one for the same user and backs up the
        /// e-signature images.
        /// </summary>
        public void ResetOfflineTicket()
        {
            scannedOfflineTicket = new OfflineTicket();
            scannedOfflineTicket.User = user;
            BabelContext.ESignFactory.BackupImages();
        }

        /// <summary>
        /// The creator is made on first use from the ticket number and kept on the ticket, so IDs
        /// continue from call to call until ResetOfflineTicket swaps the ticket.
        /// </summary>
        public string GetNextContainerId()
        {
            if (ScannedOfflineTicket.ContainerIdCreator == null)
            {
                ScannedOfflineTicket.ContainerIdCreator = new ContainerIdCreator(ScannedOfflineTicket.OfflineTicketNumber);
            }
            return ScannedOfflineTicket.ContainerIdCreator.Run2NextId();
        }

        /// <summary>
        /// Offline it reports success without saving anything.
        /// </summary>
        public bool SaveContainer(IContainer container)
        {
            if (BabelIsOnline)
            {
                return SaveContainerOnline(container);
            }
            return true;
        }

        /// <summary>
        /// Online it sends one identification with both barcode and ID. Offline only the barcode is
        /// used, and aggregationFlag and getLastMovement are ignored.
        /// </summary>
        public List<IContainer> GetContainer(String barcode, String id, String aggregationFlag, bool getLastMovement)
        {
            if (BabelIsOnline)
            {
                ZMCT_S_CONT_IDENTIFICATION[] containerIdentification = new ZMCT_S_CONT_IDENTIFICATION[1];
                containerIdentification[0] = new ZMCT_S_CONT_IDENTIFICATION();
                containerIdentification[0].BARCODE = barcode;
                containerIdentification[0].CONTAINERID = id;
                return GetOnlineContainer(containerIdentification, barcode, id, aggregationFlag, false, getLastMovement);
            }
            else
            {
                return GetSavedContainer(barcode);
            }
        }

        /// <summary>
        /// Does nothing offline; online it unlocks through the list-based call with a one-element
        /// list.
        /// </summary>
        public void UnlockContainer(IContainer container)
        {
            if (BabelIsOnline)
            {
                List<IContainer> containers = new List<IContainer>();
                containers.Add(container);
                UnlockContainers(containers);
            }
        }

        /// <summary>
        /// Linear search: the first entry with an equal ID wins, and an unknown code gives an empty
        /// string.
        /// </summary>
        public string GetManufacturerName(String manufCode)
        {
            foreach (ManufacturingCode ele in manufacturerCodes)
            {
                if (ele.ManufacturerId.Equals(manufCode))
                {
                    return ele.Description;
                }
            }
            return string.Empty;
        }

        public string GetManufacturerIDName(string manufCode)
        {
            foreach (ManufacturingCode ele in manufacturerCodes)
            {
                if (ele.ManufacturerId.Equals(manufCode))
                {
                    return ele.ManufacturerId + " " + ele.Description;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Each entry reads "ID Description" and the list is sorted, so ordering follows the ID
        /// text; GetManufacturerId turns such an entry back into its ID.
        /// </summary>
        public List<String> GetManufacturerIdNames()
        {
            List<String> liste = new List<string>();

            foreach (ManufacturingCode ele in manufacturerCodes)
            {
                liste.Add(ele.ManufacturerId + " " + ele.Description);
            }
            liste.Sort();
            return liste;
        }

        public string GetManufacturerId(String name)
        {
            // Keeps the text before the first space, so "0042 Some Maker" gives "0042"; a name
            // without a space comes back whole.
            string[] parts = name.Split(' ');
            return parts[0];
        }

        /// <summary>
        /// The first company with an equal code wins; unknown codes give an empty string.
        /// </summary>
        public string GetCompanyName(String companyCode)
        {
            foreach (CompanyIdentification ele in companyIdentifications)
            {
                if (ele.CompanyCode.Equals(companyCode))
                {
                    return ele.CompanyName;
                }
            }
            return string.Empty;
        }

        public string GetTextOnCylDescription(String textOnCylId)
        {
            foreach (TextOnCyl ele in textOnCyls)
            {
                if (ele.TextId.Equals(textOnCylId))
                {
                    return ele.Description;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Reverse of GetTextOnCylDescription: matches on the description and returns the first ID
        /// found.
        /// </summary>
        public string GetTextOnCylId(String textOnCylDescription)
        {
            foreach (TextOnCyl ele in textOnCyls)
            {
                if (ele.Description.Equals(textOnCylDescription))
                {
                    return ele.TextId;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// An entry with the right reason code and the culture's two-letter language returns at
        /// once. Otherwise the text of the last entry with that reason code in any language is
        /// returned, or empty if none matches. For example, entries (R1, EN, "a") and (R1, DE, "b")
        /// with a French culture give "b".
        /// </summary>
        public string GetOrderReasonText(string augru, CultureInfo culture)
        {
            string fallback = string.Empty;
            foreach (OrderReason or in OrderReasons)
            {
                if (or.Augru.Equals(augru) && or.Spras.Equals(culture.TwoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase))
                {
                    return or.Bezei;
                }
                else if (or.Augru.Equals(augru))
                {
                    fallback = or.Bezei;
                }
            }
            return fallback;
        }

        internal decimal ReadCurrentStock(string werks, string storageLocation, string productNumber, string batch, string unit)
        {
            // Stays empty if the call throws, so a failed call returns the initial zero without
            // entering the message branch.
            BAPIRET2[] rets = new BAPIRET2[0];
            decimal quantity = new decimal(0);

            if (BabelIsOnline)
            {
                InitSapWas();
                try
                {
                    log.Info("Start: Z_MCT_SOAP_GET_CURRENT_STOCK");
                    quantity = sapwas.Z_MCT_SOAP_GET_CURRENT_STOCK(batch, storageLocation, productNumber, sessionId, unit, werks, ref rets);
                    log.Debug("End:   Z_MCT_SOAP_GET_CURRENT_STOCK");
                }
                catch(Exception ex)
                {
                    // Connection errors are neither logged nor shown here; other errors are logged
                    // and their message shown.
                    if (!(ex is WasConnectionErrorException))
                    {
                        log.Error("Exception: Z_MCT_SOAP_GET_CURRENT_STOCK", ex);
                        BabelContext.Dialog.Show(ex.Message);
                    }
                }

                // Any returned message, whatever its type, is shown, checked for a lost session
                // using the first entry, and makes the result zero.
                if (rets.Length > 0)
                {
                    BabelContext.Dialog.Show(StringUtil.FormatMessages(rets));
                    HandleBrokenSession(new ReturnParam(rets[0]));
                    return new decimal(0);
                }
            }
            return quantity;
        }

        internal void CheckAvailability(ContainerItemMapping containerItemMapping)
        {
            CheckAvailability(containerItemMapping, false);
        }

        /// <summary>
        /// Returns without checking when offline or when the stock object reports general
        /// availability. Otherwise it rebuilds the requested amounts: one unit per mapped delivery
        /// item, and for each extra-load container either an ice bin's content amount or one unit
        /// of the container's full or empty material with its batch if it has one.
        /// stock.CheckAvailability then judges the whole set.
        /// </summary>
        internal void CheckAvailability(ContainerItemMapping containerItemMapping, bool picking)
        {
            if (!BabelIsOnline)
            {
                return;
            }

            //Workaround, if material, storagelocation can not be processed
            if (stock.GeneralAvailability)
            {
                return;
            }

            if (SelectedDelivery != null)
            {
                // With a selected delivery the reset receives it and the picking flag; without one
                // the plain reset runs.
                stock.ResetRequested(SelectedDelivery, picking);
            }
            else
            {
                stock.ResetRequested();
            }

            DeliveryItem delItem;
            foreach (DictionaryEntry de in containerItemMapping.Mapping)
            {
                delItem = de.Value as DeliveryItem;
                stock.AddRequested(delItem, 1);
            }

            IceBin iceBin;
            foreach (IContainer container in containerItemMapping.ExtraLoad)
            {
                if (container is IceBin)
                {
                    iceBin = container as IceBin;
                    stock.AddRequested(iceBin.ContentMatNr, iceBin.BatchNumber, iceBin.Plant, iceBin.StorageLoc, iceBin.ActualAmount, iceBin.AmountUnit);
                    // An unmapped ice bin also needs its empty container, requested as one unit
                    // without batch or unit.
                    if(iceBin.ContainerMapped == false)
                    {
                        stock.AddRequested(container.MatNrEmpty, string.Empty, container.Plant, container.StorageLoc, 1, string.Empty);
                    }
                }
                else
                {
                    stock.AddRequested(container.IsFull ? container.MatNrFull : container.MatNrEmpty, container is IBatchable ? (container as IBatchable).BatchNumber : string.Empty, container.Plant, container.StorageLoc, 1, string.Empty);
                }
            }

            stock.CheckAvailability();
        }

        /// <summary>
        /// Checks a single untracked product at the session plant and the given storage location,
        /// replacing any earlier requests.
        /// </summary>
        internal void CheckAvailability(IUntracked untracked, decimal quantity, string unit, string storageLocation)
        {
            if (!BabelIsOnline)
            {
                return;
            }

            //Workaround, if material, storagelocation can not be processed
            if (stock.GeneralAvailability)
            {
                return;
            }

            if (untracked.Product.IsServiceOffline || untracked.Product.IsServiceOnline)
            {
                //Stock checking makes no sense for service materials, because we are generating the
                //stock movements ourselfs, so they always will be available
                return;
            }

            stock.ResetRequested();
            stock.AddRequested(untracked.Product.ProductNumber, untracked.BatchNumber, Plant.Werks, storageLocation, quantity, unit);
            stock.CheckAvailability();
        }

        /// <summary>
        /// Each element must be a QuantityCacheItem or the foreach cast throws. Batch-managed or
        /// split-valued products are requested as one unit per container, with that container's
        /// material, batch, plant and location. Other products are requested as the item's Actual
        /// total at the session plant and displayed location.
        /// </summary>
        internal void CheckAvailability(ICollection iCollection)
        {
            if (!BabelIsOnline)
            {
                return;
            }

            //Workaround, if material, storagelocation can not be processed
            if (stock.GeneralAvailability)
            {
                return;
            }

            stock.ResetRequested();

            foreach (QuantityCacheItem item in iCollection)
            {
                if (GetProduct(item.MatNr).IsBatchOrSplitValuation)
                {
                    foreach (IContainer c in item.Container)
                    {
                        stock.AddRequested(c.IsFull ? c.MatNrFull : c.MatNrEmpty,
                                            c is IBatchable ? (c as IBatchable).BatchNumber : string.Empty,
                                            c.Plant,
                                            c.StorageLoc,
                                            1, 
                                            string.Empty);
                    }
                }
                else
                {
                    stock.AddRequested(item.MatNr, string.Empty, Plant.Werks, item.DisplayedStorageLocation, item.Actual, string.Empty);
                }
            }
            stock.CheckAvailability();
        }

        public void LanguageChanged(String connector)
        {
            // For example, connector "de" gives AddressBase followed by "DE".
            targetUrl = BabelContext.BabelConfig.AddressBase + connector.ToUpper();
        }

        public void DisplaySettingsForm()
        {
            BabelContext.SettingsDialog.Show();
        }

        /// <summary>
        /// Sends the area's deliverables in the comparer's order, one delivery per SetDeliveries
        /// call, and completes the goods movements. A failed delivery or later movement clears ok
        /// and moves on. A failure of the first movement handled with the missing-movement list
        /// stops the loop.
        /// </summary>
        public bool CompleteSortingArea(SortingArea sortingArea)
        {
			bool ok = true;
			List<Delivery> deliveries;
			List<ZMCT_MISSING_MVT> missingMvts = null;

			List<IDeliverable> deliverables = sortingArea.GetDeliverables();
			deliverables.Sort(new IGoodsMovementChangeStoreLocLastComparer());

			// Deliverables that are neither a Delivery nor an IGoodsMovement are skipped.
			foreach (IDeliverable deliverable in deliverables) {
				if (deliverable is Delivery) {
					deliveries = new List<Delivery>();
					deliveries.Add(deliverable as Delivery);
					if ((deliverable as Delivery).UpdateFlag.Equals("U")) {
						if (!SetDeliveries(deliveries, BabelSession.ActionUpdate, true, false, true)) {
							ok = false;
							continue;
						}
					}
					else {
						if (!SetDeliveries(deliveries, BabelSession.ActionUpdate, true, false, true)) {
							ok = false;
							continue;
						}
					}
				}

				else if (deliverable is IGoodsMovement) {
					if (null == missingMvts) {
						// SortingArea.MissingMvt is read only while missingMvts is null; if it
						// returns null, the next movement takes this branch again.
						missingMvts = SortingArea.MissingMvt; // run compare once only if missingMvts is null
						if (!CompleteSorting(deliverable as IGoodsMovement, missingMvts, false)) {
							ok = false;
							break;
						}
					}
					else
						if (!CompleteSorting(deliverable as IGoodsMovement)) {
							ok = false;
							continue;
						}
				}
			}

			return ok;
		}

        /// <summary>
        /// Each delivery's image is uploaded only when it has more than 1000 bytes. A failure shows
        /// a message naming the delivery, and the loop continues. Images are backed up afterwards
        /// only when the ticket is still initial.
        /// </summary>
        public void CompleteESignUpload(List<Delivery> deliveries)
        {
            foreach (Delivery d in deliveries)
            {
                try
                {
                    byte[] image = BabelContext.ESignFactory.GetImageAsByteArray(d.CreationNumber, d.IsNew, d.IsReplenishment);
                    if (image != null && image.Length > 1000)
                    {
                        Complete_ESign(image, d.CreationNumber);
                    }
                }
                catch (Exception)
                {
                    BabelContext.Dialog.Show(string.Format(manager.GetString("ESIGN_UPDATE_FAILED"), d.CreationNumber));
                }
            }

            if(scannedOfflineTicket.IsInitial)
            {
                BabelContext.ESignFactory.BackupImages();
            }
        }

        /// <summary>
        /// Configured fields are visible only when Visibility is "X"; fields without a config entry
        /// default to visible.
        /// </summary>
        public bool MdmScreenPropertyIsVisible(String property)
        {
            foreach (MdmScreenConfig element in mdmScreenConfigs)
            {
                if (element.FieldName.Equals(property))
                {
                    return element.Visibility.Equals("X");
                }
            }
            return true;
        }

        /// <summary>
        /// A config entry decides by Mandatory being "X". Without one, the built-in defaults below
        /// apply and unknown names are optional.
        /// </summary>
        public bool MdmPropertyIsMandatory(String property)
        {
            foreach (MdmScreenConfig element in mdmScreenConfigs)
            {
                if (element.FieldName.Equals(property))
                {
                    return element.Mandatory.Equals("X");
                }
            }
            if (property.Equals(MdmScreenConfig.Barcode))
            {
                return true;
            }
            else if (property.Equals(MdmScreenConfig.ProductDescription))
            {
                return true;
            }
            else if (property.Equals(MdmScreenConfig.ProductNumber))
            {
                return true;
            }
            else if (property.Equals(MdmScreenConfig.ContainerNumb))
            {
                return true;
            }
            else if (property.Equals(MdmScreenConfig.CustomerNumber))
            {
                return false;
            }
            else if (property.Equals(MdmScreenConfig.ManufacturerId))
            {
                return true;
            }
            else if (property.Equals(MdmScreenConfig.NextImpDate))
            {
                return true;
            }
            else if (property.Equals(MdmScreenConfig.StampedFor))
            {
                return false;
            }
            else if (property.Equals(MdmScreenConfig.MaxCylQty))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the path of babelconfig.xml in the Config folder beside the executing assembly,
        /// creating that folder if it is missing.
        /// </summary>
        private static String GetConfigFile()
        {
            String configpath = PathUtil.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
            // An assembly in folder X gives X, separator, Config, separator, with babelconfig.xml
            // appended on return.
            String path = configpath + System.IO.Path.DirectorySeparatorChar + ApplConfig.pathConfig + System.IO.Path.DirectorySeparatorChar;
            System.IO.DirectoryInfo cfgDir = new System.IO.DirectoryInfo(path);
            if (!cfgDir.Exists)
            {
                cfgDir.Create();
            }
            return path + "babelconfig.xml";
        }

        /// <summary>
        /// Returns false and marks the navigator's session as broken when the return holds the
        /// session-not-exists error for ZMCT_MESSAGE; otherwise returns true.
        /// </summary>
        private bool HandleBrokenSession(ReturnParam returnParam)
        {
            if (returnParam.HasError(ErrorType.SessionNotExists, "ZMCT_MESSAGE"))
            {
                log.InfoFormat("Session {0} is broken", SessionId);
                BabelContext.Navigator.SessionBroken = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// True if any entry has the error type; an empty array gives false.
        /// </summary>
        protected bool HasErrors(BAPIRET2[] rets)
        {
            foreach (BAPIRET2 ret in rets)
            {
                if (ret.TYPE.Equals(ReturnParam.Error))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null when no plant in plantList has that code.
        /// </summary>
        public Plant GetPlantFromLocalList(String werks)
        {
            foreach (Plant plant in plantList)
            {
                if (plant.Werks.Equals(werks))
                {
                    return plant;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up hardware products for the given material numbers and shows one formatted
        /// message for all of them.
        /// </summary>
        private void DisplayUnprocessableMaterials(List<string> unprocessableMat)
        {
            Dictionary<string, Product> unprocessableHardware = GetHardware(unprocessableMat);
            BabelContext.Dialog.Show(StringUtil.FormatUnprocessableMaterialsMessage(unprocessableHardware, unprocessableMat));
        }

        /// <summary>
        /// Writes the item's fields to the debug log across five lines.
        /// </summary>
        public void LogDeliveryItem(ZMCT_S_DELIVERYITEM item)
        {
            log.DebugFormat("bukrs: {0}, charg: {1}, containerstatus: {2}, delivery_number: {3}, item_number: {4},",
                item.BUKRS, item.CHARG, item.CONTAINERSTATUS, item.DELIVERY_NUMBER, item.ITEM_NUMBER);
            log.DebugFormat("item_type: {0}, lgort: {1}, matnr: {2}, quantity_actual: {3}, quantity_actualSpecified: {4},",
                item.ITEM_TYPE, item.LGORT, item.MATNR, item.QUANTITY_ACTUAL.ToString(), item.QUANTITY_ACTUALSpecified.ToString());
            log.DebugFormat("quantity_ordered: {0}, quantity_orderedSpecified: {1}, receiving_plant: {2}, receiving_storloc: {3}, tracked: {4},",
                item.QUANTITY_ORDERED.ToString(), item.QUANTITY_ORDEREDSpecified.ToString(), item.RECEIVING_PLANT, item.RECEIVING_STORLOC, item.TRACKED);
            log.DebugFormat("uepos: {0}, unit: {1}, updateflag: {2}, vgbel: {3}, vgbel_account: {4},",
                item.UEPOS, item.UNIT, item.UPDATEFLAG, item.VGBEL, item.VGBEL_ACCOUNT);
            log.DebugFormat("vgpos: {0}, vgpos_account: {1}, werks: {2}",
                item.VGPOS, item.VGPOS_ACCOUNT, item.WERKS);
        }

        /// <summary>
        /// A parameter value of -1 means unset and falls back to 5 retries.
        /// </summary>
        public virtual int GetDefaultRetry()
        {
            int defaultRetry = User.GetIntParameterValue("SOAP_CHECK_RETRY");
            return (defaultRetry != -1) ? defaultRetry : 5;
        }

        /// <summary>
        /// Same rule as GetDefaultRetry, with a 2000 ms fallback.
        /// </summary>
        public virtual int GetDefaultTimeout()
        {
            int defaultTimeout = User.GetIntParameterValue("SOAP_CHECK_TIME");
            return (defaultTimeout != -1) ? defaultTimeout : 2000; //Miliseconds
        }
    }
}
