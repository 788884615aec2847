/*
 * Loads product data, product groups, storage location data, containers and search results from
 * the SapWas service through the sapwas proxy, and turns the returned tables into domain objects.
 * Each call passes its table arrays by ref, starting empty. A WasConnectionErrorException is a
 * quiet failure, while other exceptions are logged and shown in a dialog, and BAPIRET2 message
 * rows are checked after each call. UpdateProducts syncs device time and products and calls
 * GetProductGroups on a full load. GetOnlineContainer pairs typed container rows with base rows
 * and links cylinders to bundles and pallets. Session state such as sessionId, User, Barcode and
 * returnParam is shared.
 */
using System.Collections;
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using System;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.Session
{
    public partial class BabelSession
    {
        /// <summary>
        /// Aktualisiert die Produkte
        /// </summary>
        /// <param name="reloadAll">true: alle Produktdaten werden neu geladen</param>
        /// <returns>true wenn erfolgreich</returns>
        public bool UpdateProducts(bool reloadAll)
        {
            string sapWasTime;
            // Every array handed by ref to the SapWas calls starts empty rather than null, so the
            // Length checks and foreach loops below work even when the service sends nothing back
            // for a table.
            ZMCT_S_LANGUAGES[] soaplanguages = new ZMCT_S_LANGUAGES[0];
            ZMCT_S_PRODUCT[] soapproducts = new ZMCT_S_PRODUCT[0];
            ZMCT_S_PRODUCTDESCRIPTION[] soapproductdescriptions = new ZMCT_S_PRODUCTDESCRIPTION[0];
            ZMCT_S_MATNR[] soapidents = new ZMCT_S_MATNR[0];
            ZMCT_S_MATNR_FULL_EMPTY[] soapprodmaps = new ZMCT_S_MATNR_FULL_EMPTY[0];
            BAPIRET2[] soapreturn = new BAPIRET2[0];
            // Set when no stored product mapper exists for the company. It decides whether each
            // mapping is saved on its own or the whole new mapper is saved once.
            bool pMapperNew = false;
            InitSapWas();
            string timestamp;
            try
            {
                try
                {
                    log.Info("Start: Z_MCT_SOAP_GET_TIMESTAMP");
                    timestamp = sapwas.Z_MCT_SOAP_GET_TIMESTAMP(sessionId, ref soapreturn, out sapWasTime);
                    log.Debug("End:   Z_MCT_SOAP_GET_TIMESTAMP");
                }
                catch (Exception ex)
                {
                    // A WasConnectionErrorException ends the update with false and no dialog; any
                    // other failure is logged and shown first. Nothing has been deleted or stored
                    // at this point.
                    if (!(ex is WasConnectionErrorException))
                    {
                        log.Error("Exception: Z_MCT_SOAP_GET_TIMESTAMP", ex);
                        BabelContext.Dialog.Show(ex.Message);
                    }
                    return false;
                }
                log.Info("SapWasDate: " + timestamp);
                log.Info("SapWasTime: " + sapWasTime);
                // The server's date and time strings are split by StringUtil into year, month,
                // day, hour, minute and second and parsed. A part that int.Parse cannot read
                // throws, and the outer catch turns that into false after logging.
                DateTime deviceTime = new DateTime(int.Parse(StringUtil.GetYearFromSapWasDate(timestamp)),
                                                   int.Parse(StringUtil.GetMonthFromSapWasDate(timestamp)),
                                                   int.Parse(StringUtil.GetDayFromSapWasDate(timestamp)),
                                                   int.Parse(StringUtil.GetHourFromSapWasTime(sapWasTime)),
                                                   int.Parse(StringUtil.GetMinuteFromSapWasTime(sapWasTime)),
                                                   int.Parse(StringUtil.GetSecondFromSapWasTime(sapWasTime)));
                // The device time is set from the server before anything else. The same value
                // later becomes the new sync stamp, so the next delta request is based on server
                // time, not on the device clock.
                BabelContext.Timer.SetDeviceTime(deviceTime);
                // The message table is reset so the checks after Z_MCT_SOAP_GET_PRODUCTS see only
                // that call's messages; messages from the timestamp call are never inspected.
                soapreturn = new BAPIRET2[0];
                string lastChanged = string.Empty;
                // The stored stamp is kept per company code, and its TimeStamp holds DateTime
                // ticks as a string, as written further below.
                LastSyncTimeStamp lastSyncTimeStamp = PersistenceConnection.Instance.GetLastSyncTimeStamp(User.CompanyCode);
                if ((lastSyncTimeStamp != null) && !reloadAll)
                {
                    // The ticks are turned back into a date and only the date part is used. Day
                    // and month are each passed to FillLeadingZeros with width 2, and the year is
                    // appended, so the request string is in day, month, year order and the time of
                    // day is dropped.
                    DateTime dtLast = new DateTime(long.Parse(lastSyncTimeStamp.TimeStamp));
                    lastChanged = StringUtil.FillLeadingZeros(dtLast.Day.ToString(), 2) + StringUtil.FillLeadingZeros(dtLast.Month.ToString(), 2) + dtLast.Year.ToString();
                }
                else if (reloadAll)
                {
                    // A forced reload discards the stored stamp, so the branch below treats it
                    // like a first sync: lastChanged stays empty and the full product list is
                    // requested.
                    lastSyncTimeStamp = null;
                }
                // Reached on a first sync for the company or on reloadAll. Stored products and
                // mappings are deleted before the download and product groups are fetched again.
                // If the group fetch fails, the method returns false with the product data already
                // deleted and no stamp saved.
                if (lastSyncTimeStamp == null)
                {
                    lastSyncTimeStamp = new LastSyncTimeStamp();
                    lastSyncTimeStamp.BuKrs = User.CompanyCode;
                    log.Info("Start: Delete products and productmappers");
                    PersistenceConnection.Instance.DeleteProductInformation();
                    log.Debug("End: Delete products and productmappers");
                    if (!GetProductGroups())
                    {
                        return false;
                    } 
                }
                // The new stamp is only prepared here; it is written at the very end.
                lastSyncTimeStamp.TimeStamp = deviceTime.Ticks.ToString();
                try
                {
                    log.Info(string.Format("Start: Z_MCT_SOAP_GET_PRODUCTS - Timestamp: {0}", lastChanged));
                    
                    // An empty lastChanged requests the full list, a filled one a date-based
                    // delta. The second argument is always an empty string.
                    sapwas.Z_MCT_SOAP_GET_PRODUCTS(user.CompanyCode, string.Empty, lastChanged, sessionId, ref soapprodmaps, ref soaplanguages, ref soapidents, ref soapproducts, ref soapproductdescriptions, ref soapreturn);
                    
                    log.Debug("End: Z_MCT_SOAP_GET_PRODUCTS");
                    // The timestamp is saved only when the server returns no messages, and only
                    // after the products are stored. After an error the next call asks for the
                    // same range again. The arrays returned with the messages are still processed below.
                    if (soapreturn.Length != 0)
                    {
                        // Messages are only logged and not shown to the user.
                        foreach (BAPIRET2 row in soapreturn)
                        {
                            log.Error(string.Format("Z_MCT_SOAP_GET_PRODUCTS error message: {0}", row.MESSAGE));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After a full reload the stored products and mappings were already deleted
                    // above, so a failure here leaves them empty until the next successful run.
                    if (!(ex is WasConnectionErrorException))
                    {
                        log.Error("Exception: Z_MCT_SOAP_GET_PRODUCTS", ex);
                        BabelContext.Dialog.Show(ex.Message);
                    }
                    return false;
                }

                log.Info("Start: Init ProductMapper");
                // When no mapper is stored, a new one is created and assigned to User right away,
                // before it is filled.
                ProductMapper pMapper = PersistenceConnection.Instance.GetProductMapper(User.CompanyCode);
                if (pMapper == null)
                {
                    pMapper = new ProductMapper(User.CompanyCode);
                    pMapperNew = true;
                    User.ProductMapper = pMapper;
                }
                
                foreach (ZMCT_S_MATNR_FULL_EMPTY row in soapprodmaps)
                {
                    ProductMapping pMap = new ProductMapping(User.CompanyCode, row.MATNR_FULL, row.MATNR_EMPTY);
                    // For an existing mapper each mapping is written on its own; for a new mapper
                    // they are only collected and stored together with it below. In both cases the
                    // mapping is added to the in-memory mapper.
                    if (!pMapperNew)
                    {
                        PersistenceConnection.Instance.UpdateProductMapping(pMap);
                    }
                    pMapper.AddProductMapping(pMap);
                }
                
                if (pMapperNew)
                {
                    PersistenceConnection.Instance.UpdateProductMapper(pMapper);
                }
                // RereadHashes runs after all mappings are added, in both cases, before the mapper
                // is set on User again.
                pMapper.RereadHashes();
                User.ProductMapper = pMapper;
                log.Debug("End: Init ProductMapper");

                log.Info("Start: Init Products");
                // Products are keyed by product number so each description row needs only one
                // lookup.
                Hashtable productTable = new Hashtable(soapproducts.Length);
                foreach (ZMCT_S_PRODUCT product in soapproducts)
                {
                    // Hashtable.Add throws on a product number that appears twice. The outer catch
                    // then makes the whole update return false, before the timestamp is
                    // saved.
                    productTable.Add(product.PRODUCTNUMBER, new Product(product));
                }
                // A description whose product number is not among this response's products is
                // dropped rather than attached to an already stored product.
                foreach (ZMCT_S_PRODUCTDESCRIPTION row in soapproductdescriptions)
                {
                    if (productTable.ContainsKey(row.PRODUCTNUMBER))
                    {
                        ((Product)productTable[row.PRODUCTNUMBER]).ProductDescriptions.Add(new ProductDescription(row));
                    }
                }
                log.Debug("End: Init Products");
                log.Info(String.Format("Start: Save {0} Products", productTable.Count.ToString()));
                // Every product from the response is written, even when the call returned
                // messages, in Hashtable enumeration order, which need not match the server's
                // order.
                foreach (Product product in productTable.Values)
                {
                    PersistenceConnection.Instance.UpdateProduct(product);
                }
                log.Info("End: Save Products");
                if (soapreturn.Length == 0)
                {
                    PersistenceConnection.Instance.UpdateLastSyncTimeStamp(lastSyncTimeStamp);
                }

            }
            catch (SystemDateTimeException e)
            {
                // A SystemDateTimeException leaves the method to the caller instead of being
                // reported and turned into false like other exceptions.
                throw e;
            }
            catch (Exception ex)
            {
                // Covers failures from persistence, date parsing, duplicate product numbers and
                // the mapper. Each is logged and shown, and the stored stamp stays unchanged.
                log.Error("Exception: UpdateProducts", ex);
                BabelContext.Dialog.Show(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Liest die ProduktGruppen vom SapWas und fuegt sie der ProductGroupUtil hinzu
        /// </summary>
        /// <returns>true wenn erfolgreich</returns>
        public bool GetProductGroups()
        {
            BAPIRET2[] soapreturn = new BAPIRET2[0];
            ZMCT_S_PRODUCT_GROUP[] soapProdGrp = new ZMCT_S_PRODUCT_GROUP[0];
            // The group registry is emptied before the call, so after any failure below it stays
            // empty rather than holding the previous groups.
            ProductGroupUtil.Instance.Clear();
            InitSapWas();
            try
            {
                log.Info("Start: Z_MCT_SOAP_GET_PRODUCT_GROUPS");
                sapwas.Z_MCT_SOAP_GET_PRODUCT_GROUPS(user.CompanyCode, sessionId, ref soapProdGrp, ref soapreturn);
                log.Debug("End: Z_MCT_SOAP_GET_PRODUCT_GROUPS");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_PRODUCTS", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return false;
            }
            // Unlike the products call, any message row here counts as failure: all messages are
            // formatted into one dialog and no group is added or saved.
            if (soapreturn.Length != 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(soapreturn));
                return false;
            }
            foreach (ZMCT_S_PRODUCT_GROUP row in soapProdGrp)
            {
                ProductGroupUtil.Instance.AddProductGroup(row);
            }
            // Groups are added to the shared ProductGroupUtil instance one by one and then
            // persisted with a single SaveProductGroup call.
            PersistenceConnection.Instance.SaveProductGroup();
            return true;
        }

        /// <summary>
        /// Failure is reported by throwing InvalidStorageLocationDeterminator: both a failed call
        /// and any message row end that way, after the message is shown where there is one. On
        /// success the rows are wrapped with the delivery number.
        /// </summary>
        public DeliveryStorageLocationDeterminator GetStLocData(Delivery delivery)
        {
            BAPIRET2[] soapreturn = new BAPIRET2[0];
            ZMCT_S_STLOC_DATA[] soapStLocData = new ZMCT_S_STLOC_DATA[0];
            try
            {
                log.Info("Start: Z_MCT_SOAP_GET_STLOC_DATA");
                sapwas.Z_MCT_SOAP_GET_STLOC_DATA(delivery.DeliveryType, delivery.ShipToParty, delivery.VStel, sessionId, ref soapreturn, ref soapStLocData);
                log.Debug("End: Z_MCT_SOAP_GET_STLOC_DATA");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_STLOC_DATA", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                throw new InvalidStorageLocationDeterminator();
            }
            if (soapreturn.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(soapreturn));
                throw new InvalidStorageLocationDeterminator();
            }
            return new DeliveryStorageLocationDeterminator(delivery.Number, soapStLocData);
        }

        /// <summary>
        /// Ermittelt die Containerdaten fuer den angegebenen Barcode/ContainerId und gibt diese als Liste von IContainer zurueck.
        /// </summary>
        protected List<IContainer> GetOnlineContainer(ZMCT_S_CONT_IDENTIFICATION[] ident, string barcode, string id, string aggregationFlag, bool returnAllCont, bool getLastMovement)
        {
            // The container id returned by the call is a third match key besides barcode and id,
            // so a container the server resolved is found even when neither input matches it.
            string returnedContainerId = String.Empty;

            // foundContainers collects what matched the inputs and allContainers every container
            // built. cylinders holds only cylinders listed as contained in another container,
            // which are the candidates for linking to bundles and pallets.
            List<IContainer> foundContainers = new List<IContainer>();
            List<IContainer> allContainers = new List<IContainer>();
            List<Cylinder> cylinders = new List<Cylinder>();

            InitSapWas();

            ZMCT_BUNDLEDATA[] soapbundles = new ZMCT_BUNDLEDATA[0];
            ZMCT_S_CHECKRESULT[] soapcheckresults = new ZMCT_S_CHECKRESULT[0];
            ZMCT_S_CONCONTENT_BC[] soapcontents = new ZMCT_S_CONCONTENT_BC[0];
            ZMCT_CONTAINDATA[] soapcontainers = new ZMCT_CONTAINDATA[0];
            ZMCT_CYLINDDATA[] soapcylinders = new ZMCT_CYLINDDATA[0];
            ZMCT_ICEBINDATA[] soapicebins = new ZMCT_ICEBINDATA[0];
            ZMCT_PALLETDATA[] soappallets = new ZMCT_PALLETDATA[0];
            ZMCT_S_CONT_MSG_SOAP[] soapmessages = new ZMCT_S_CONT_MSG_SOAP[0];
            ZMCT_MOVEMENT[] soapmovements = new ZMCT_MOVEMENT[0];
            BAPIRET2[] soapreturn = new BAPIRET2[0];

            try
            {
                log.Debug(string.Format("Start: Z_MCT_SOAP_GET_CONTAINERS - Barcode: {0} , ID {1}", barcode, id));

                // ident is passed by ref and may be changed by the call. The last-movement flag is
                // sent as "X" or an empty string, and the second argument is always empty.
                returnedContainerId = sapwas.Z_MCT_SOAP_GET_CONTAINERS(aggregationFlag, string.Empty, getLastMovement ? "X" : string.Empty, sessionId, 
                    ref soapbundles, ref soapcheckresults, ref soapcontents, ref soapcontainers, ref ident,
                    ref soapcylinders, ref soapicebins, ref soapmessages, ref soapmovements, ref soappallets, ref soapreturn);

                log.Debug("End:   Z_MCT_SOAP_GET_CONTAINERS");
            }
            catch (Exception ex)
            {
                // Every exception from the call, whatever its type, leaves as a new
                // WasConnectionErrorException; other types are logged and shown first.
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_CONTAINERS", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                throw new WasConnectionErrorException();
            }

            // Only the first message row decides what happens.
            if (soapreturn.Length > 0)
            {
                // When HandleBrokenSession returns false, all messages are shown and an empty list
                // is returned. When it returns true, the first row is kept in the returnParam
                // field and classified below.
                if (!HandleBrokenSession(new ReturnParam(soapreturn[0])))
                {
                    BabelContext.Dialog.Show(StringUtil.FormatMessages(soapreturn));
                    return foundContainers;
                }
                else
                {
                    returnParam = new ReturnParam(soapreturn[0]);
                    // An info message does not stop processing. It is shown only when the user
                    // parameter SHOW_CONTAINER_INFOS is active, and the containers are then built
                    // as usual.
                    if (returnParam.IsInfo)
                    {
                        if (User.ParameterActive("SHOW_CONTAINER_INFOS"))
                        {
                            BabelContext.Dialog.Show(returnParam.Message);
                        }
                    }
                    else
                    {
                        // Any non-info message throws. A lock error gives
                        // ContainerLockedException, any of the five legacy mapping errors gives
                        // LegacyMappingException with all rows, and every other error
                        // NoContainerFoundException.
                        if (returnParam.HasError(ErrorType.ContainerLocked, "ZMCT_MESSAGE"))
                        {
                            throw new ContainerLockedException(returnParam.Message);
                        }
                        else if ((returnParam.HasError(ErrorType.LegacyMappingBC, "ZMCT_MESSAGE")) ||
                                 (returnParam.HasError(ErrorType.LegacyMappingID, "ZMCT_MESSAGE")) ||
                                 (returnParam.HasError(ErrorType.LegacyMappingManufData, "ZMCT_MESSAGE")) ||
                                 (returnParam.HasError(ErrorType.LegacyMappingCustomer, "ZMCT_MESSAGE")) ||
                                 (returnParam.HasError(ErrorType.LegacyMappingProduct, "ZMCT_MESSAGE")))
                        {
                            throw new LegacyMappingException(soapreturn);
                        }
                        throw new NoContainerFoundException();
                    }
                }
            }

            try
            {
                // Working copy of the container rows. Each row paired with a cylinder, bundle, ice
                // bin or pallet row is removed, so what is left becomes a GenericContainer at the
                // end.
                List<ZMCT_CONTAINDATA> remainingContainer = new List<ZMCT_CONTAINDATA>();
                foreach (ZMCT_CONTAINDATA row in soapcontainers)
                {
                    remainingContainer.Add(row);
                }

                log.Debug("Start: Init Container");
                // Cylinders are built first so that bundles and pallets built later can link to
                // them. Each typed row is paired with the first container row that has the same
                // MANDT and CONTAINERID; a typed row without such a row produces nothing.
                foreach (ZMCT_CYLINDDATA soapCylinder in soapcylinders)
                {
                    foreach (ZMCT_CONTAINDATA soapContainer in soapcontainers)
                    {
                        if (soapCylinder.MANDT.Equals(soapContainer.MANDT) && soapCylinder.CONTAINERID.Equals(soapContainer.CONTAINERID))
                        {
                            Cylinder cyl = new Cylinder(soapCylinder, soapContainer);
                            remainingContainer.Remove(soapContainer);
                            // A match on barcode, id or returned id makes it a found container,
                            // and the session's Barcode member is set to the matched barcode.
                            if (cyl.Barcode.Equals(barcode) || cyl.ContainerId.Equals(id) || cyl.ContainerId.Equals(returnedContainerId))
                            {
                                foundContainers.Add(cyl);
                                if (!cyl.Barcode.Equals(Barcode))
                                {
                                    Barcode = cyl.Barcode;
                                }
                            }
                            allContainers.Add(cyl);
                            log.DebugFormat("Cylinder {0} found", cyl.Barcode);

                            // A cylinder enters the cylinders list only when some content row
                            // names its barcode as BARCODE_SUB, that is, when it sits inside
                            // another container.
                            foreach (ZMCT_S_CONCONTENT_BC row in soapcontents)
                            {
                                if (row.BARCODE_SUB.Equals(cyl.Barcode))
                                {
                                    cylinders.Add(cyl);
                                    break;
                                }
                            }

                            // Only the first check result with the same container id is attached;
                            // the same rule holds for every container kind below.
                            foreach (ZMCT_S_CHECKRESULT row in soapcheckresults)
                            {
                                if (row.CONTAINERID.Equals(cyl.ContainerId))
                                {
                                    cyl.CheckResult = new CheckResult(row);
                                    break;
                                }
                            }
                            // Stops at the first pairing container row, so a typed row is built at
                            // most once.
                            break;
                        }
                    }
                }
                foreach (ZMCT_BUNDLEDATA soapBundle in soapbundles)
                {
                    foreach (ZMCT_CONTAINDATA soapContainer in soapcontainers)
                    {
                        if (soapBundle.MANDT.Equals(soapContainer.MANDT) && soapBundle.CONTAINERID.Equals(soapContainer.CONTAINERID))
                        {
                            Bundle bundle = new Bundle(soapBundle, soapContainer);
                            remainingContainer.Remove(soapContainer);
                            // While nothing has been found yet, a bundle is added to the found
                            // list even without a match. Example: if no cylinder matched, the
                            // first bundle processed is added; the count is then 1 and later
                            // bundles need a real match.
                            if (bundle.Barcode.Equals(barcode) || bundle.ContainerId.Equals(id) || foundContainers.Count == 0 || bundle.ContainerId.Equals(returnedContainerId))
                            {
                                foundContainers.Add(bundle);
                                if (!bundle.Barcode.Equals(Barcode))
                                {
                                    Barcode = bundle.Barcode;
                                }
                            }
                            allContainers.Add(bundle);
                            log.DebugFormat("Bundle {0} found", bundle.Barcode);

                            // For each contained cylinder only its first content row is examined.
                            // If that row's BARCODE_SUPER is another barcode, the inner loop stops
                            // and the cylinder is not linked to this bundle.
                            foreach (Cylinder cyl in cylinders)
                            {
                                foreach (ZMCT_S_CONCONTENT_BC row in soapcontents)
                                {
                                    if (row.BARCODE_SUB.Equals(cyl.Barcode))
                                    {
                                        if (!row.BARCODE_SUPER.Equals(bundle.Barcode))
                                        {
                                            break;
                                        }
                                        log.DebugFormat("Cylinder {0} found on bundle {1}", cyl.Barcode, bundle.Barcode);
                                        bundle.Cylinder.Add(cyl);

                                        cyl.Bundle = bundle;
                                        // When the scanned barcode or id is a cylinder on this
                                        // bundle, the bundle is added to the found list too, so
                                        // the caller gets both. A cylinder matched only through
                                        // the returned container id does not cause this.
                                        if (cyl.Barcode.Equals(barcode) || cyl.ContainerId.Equals(id))
                                        {
                                            foundContainers.Add(bundle);
                                        }
                                        break;
                                    }
                                }
                            }
                            foreach (ZMCT_S_CHECKRESULT row in soapcheckresults)
                            {
                                if (row.CONTAINERID.Equals(bundle.ContainerId))
                                {
                                    bundle.CheckResult = new CheckResult(row);
                                    break;
                                }
                            }
                            // The flag is cleared only for bundles, and only after their cylinders
                            // and check result have been set.
                            bundle.PropertyChanged = false;
                            break;
                        }
                    }
                }
                // Ice bins follow the cylinder pattern but are not linked to any contents.
                foreach (ZMCT_ICEBINDATA soapIceBin in soapicebins)
                {
                    foreach (ZMCT_CONTAINDATA soapContainer in soapcontainers)
                    {
                        if (soapIceBin.MANDT.Equals(soapContainer.MANDT) && soapIceBin.CONTAINERID.Equals(soapContainer.CONTAINERID))
                        {
                            IceBin icebin = new IceBin(soapIceBin, soapContainer);
                            remainingContainer.Remove(soapContainer);
                            if (icebin.Barcode.Equals(barcode) || icebin.ContainerId.Equals(id) || icebin.ContainerId.Equals(returnedContainerId))
                            {
                                foundContainers.Add(icebin);
                                if (!icebin.Barcode.Equals(Barcode))
                                {
                                    Barcode = icebin.Barcode;
                                }
                            }
                            allContainers.Add(icebin);
                            log.DebugFormat("Icebin {0} found", icebin.Barcode);
                            
                            foreach (ZMCT_S_CHECKRESULT row in soapcheckresults)
                            {
                                if (row.CONTAINERID.Equals(icebin.ContainerId))
                                {
                                    icebin.CheckResult = new CheckResult(row);
                                    break;
                                }
                            }
                            break;
                        }
                    }                  
                }
                // Pallets link contained cylinders like bundles do, with two differences: scanning
                // such a cylinder does not add the pallet to the found list, and the check result
                // is attached before the cylinders. Bundles are not attached to pallets here.
                foreach (ZMCT_PALLETDATA soapPallet in soappallets)
                {
                    foreach (ZMCT_CONTAINDATA soapContainer in soapcontainers)
                    {
                        if (soapPallet.MANDT.Equals(soapContainer.MANDT) && soapPallet.CONTAINERID.Equals(soapContainer.CONTAINERID))
                        {
                            Pallet pallet = new Pallet(soapPallet, soapContainer);
                            remainingContainer.Remove(soapContainer);
                            if (pallet.Barcode.Equals(barcode) || pallet.ContainerId.Equals(id) || pallet.ContainerId.Equals(returnedContainerId))
                            {
                                foundContainers.Add(pallet);
                                if (!pallet.Barcode.Equals(Barcode))
                                {
                                    Barcode = pallet.Barcode;
                                }
                            }
                            allContainers.Add(pallet);
                            foreach (ZMCT_S_CHECKRESULT row in soapcheckresults)
                            {
                                if (row.CONTAINERID.Equals(pallet.ContainerId))
                                {
                                    pallet.CheckResult = new CheckResult(row);
                                    break;
                                }
                            }
                            log.DebugFormat("Pallet {0} found", pallet.Barcode);

                            foreach (Cylinder cyl in cylinders)
                            {
                                foreach (ZMCT_S_CONCONTENT_BC row in soapcontents)
                                {
                                    if (row.BARCODE_SUB.Equals(cyl.Barcode))
                                    {
                                        if (!row.BARCODE_SUPER.Equals(pallet.Barcode))
                                        {
                                            break;
                                        }
                                        log.DebugFormat("Cylinder {0} found on pallet {1}", cyl.Barcode, pallet.Barcode);
                                        pallet.Cylinder.Add(cyl);
                                        cyl.Pallet = pallet;
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
                // Container rows left unpaired become generic containers and are matched by the
                // same three keys.
                foreach (ZMCT_CONTAINDATA soapContainer in remainingContainer)
                {
                    GenericContainer container = new GenericContainer(soapContainer);
                    if (container.Barcode.Equals(barcode) || container.ContainerId.Equals(id) || container.ContainerId.Equals(returnedContainerId))
                    {
                        foundContainers.Add(container);
                        if (!container.Barcode.Equals(Barcode))
                        {
                            Barcode = container.Barcode;
                        }
                    }
                    allContainers.Add(container);
                    foreach (ZMCT_S_CHECKRESULT row in soapcheckresults)
                    {
                        if (row.CONTAINERID.Equals(container.ContainerId))
                        {
                            container.CheckResult = new CheckResult(row);
                            break;
                        }
                    }
                }
                
                // Each message goes to the first container with its id; a message whose container
                // was not built is dropped.
                foreach (ZMCT_S_CONT_MSG_SOAP row in soapmessages)
                {
                    ContainerMessage message = new ContainerMessage(row);
                    foreach (IContainer con in allContainers)
                    {
                        if (con.ContainerId.Equals(message.ContainerId))
                        {
                            con.AddMessage(message);
                            break;
                        }
                    }
                }
                // Movements are assigned in array order, so when several rows share a container id
                // the last one stays as LastMovement.
                foreach (ZMCT_MOVEMENT row in soapmovements)
                {
                    ContainerMovement move = new ContainerMovement(row);
                    foreach (IContainer iCon in allContainers)
                    {
                        if (iCon.ContainerId.Equals(row.CONTAINERID))
                        {
                            iCon.LastMovement = move;
                            break;
                        }
                    }
                }
                log.Debug("End:   InitContainer");
            }
            catch (Exception e)
            {
                // Any failure while building is only logged. The method carries on with the lists
                // as far as they were filled, so the caller may get a partial result instead of an
                // error.
                log.Error("Exception: InitContainer", e);
            }
            try
            {
                // Products are resolved for all built containers, not only the found ones. A
                // missing product shows a dialog naming material number and barcode and returns
                // null, unlike the empty list returned after an unhandled message.
                InitProducts(allContainers);
            }
            catch (ProductNotFoundException e)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_NO_PRODUCT_FOR_CONTAINER"), e.MatNr, e.Barcode));
                return null;
            }
            // returnAllCont chooses between the matched containers and every container the call
            // delivered.
            if (!returnAllCont)
            {
                return foundContainers;
            }
            return allContainers;
        }

        /// <summary>
        /// Null means the call failed or returned messages. An empty list means the call worked but
        /// found nothing, in which case a dialog says so.
        /// </summary>
        public List<SearchResult> SearchContainer(string containerNumb, string manufCylNumber, string type)
        {
            ZMCT_S_SEARCH_RESULT[] searchResults = new ZMCT_S_SEARCH_RESULT[0];
            BAPIRET2[] soapReturn = new BAPIRET2[0];
            
            InitSapWas();

            try
            {
                log.Info(string.Format("Start: Z_MCT_SOAP_SEARCH_CONTAINERS (containernumb {0}, manufcylnumber {1}", containerNumb, manufCylNumber));
                sapwas.Z_MCT_SOAP_SEARCH_CONTAINERS(containerNumb, type, manufCylNumber, sessionId, ref soapReturn, ref searchResults);
                log.Debug("End:   Z_MCT_SOAP_SEARCH_CONTAINERS");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_SEARCH_CONTAINERS", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return null;
            }
            if (soapReturn.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(soapReturn));
                // All messages are shown first and HandleBrokenSession is called afterwards; its
                // result does not change the null return.
                HandleBrokenSession(new ReturnParam(soapReturn[0]));
                return null;
            }
            // The criterium is stored in the session field only after a successful call, including
            // one with no results.
            searchCriterium = new SearchCriterium(containerNumb, manufCylNumber);
            List<SearchResult> results = new List<SearchResult>();
            if (searchResults.Length > 0)
            {
                foreach (ZMCT_S_SEARCH_RESULT row in searchResults)
                {
                    results.Add(new SearchResult(row));
                }
            }
            else
            {
                BabelContext.Dialog.Show(manager.GetString("ERROR_NO_SEARCH_RESULT"));
            }
            return results;
        }

        /// <summary>
        /// Follows the same null convention as SearchContainer, but an empty result is returned
        /// without any dialog.
        /// </summary>
        public List<CustomerContact> SearchCustomer(string searchTerm, string partnerFunction)
        {
            ZMCT_S_CUSTOMER_CONTACT[] customers = new ZMCT_S_CUSTOMER_CONTACT[0];
            BAPIRET2[] soapReturn = new BAPIRET2[0];
            List<CustomerContact> retList = new List<CustomerContact>();
            
            InitSapWas();

            try
            {
                log.Info(string.Format("Start: Z_MCT_SOAP_SEARCH_CUSTOMER (searchterm {0}", searchTerm));
                sapwas.Z_MCT_SOAP_SEARCH_CUSTOMER(searchTerm, partnerFunction, SessionId, ref customers, ref soapReturn);
                log.Debug("End:   Z_MCT_SOAP_SEARCH_CUSTOMER");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_SEARCH_CUSTOMER", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return null;
            }
            if (soapReturn.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(soapReturn));
                HandleBrokenSession(new ReturnParam(soapReturn[0]));
                return null;
            }
            // Each row becomes one CustomerContact, in the order the service returned them.
            foreach (ZMCT_S_CUSTOMER_CONTACT row in customers)
            {
                CustomerContact customer = new CustomerContact(row);
                retList.Add(customer);
            }
            return retList;
        }
    }
}
