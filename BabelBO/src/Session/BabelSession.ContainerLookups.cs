/*
 * Looks up containers, cylinders, deliveries, unloading data, batches and other records by calling
 * SAP web-service functions through the shared sapwas proxy, tagging most calls with the session
 * id. Most methods follow one pattern: call InitSapWas, pass empty arrays by ref, and make the
 * call. An exception is logged and shown in a dialog unless it is a WasConnectionErrorException,
 * which fails silently. Where the BAPIRET2 messages are checked, any message counts as failure:
 * all of them are shown and the first goes to HandleBrokenSession. Only then are the raw records
 * turned into domain objects. On failure a method returns null, an empty string or list, or a
 * fallback value, depending on the method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Process;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Util;
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Session
{
    public partial class BabelSession
    {
        /// <summary>
        /// Joins the cylinder and container records on CONTAINERID and returns the first matching
        /// pair as a Cylinder. It returns null if the call fails or nothing matches. The BAPIRET2
        /// array filled by the call is never inspected here, so service messages do not cause a
        /// failure.
        /// </summary>
        public Cylinder GetCylinderByManufacturerData(string manufacturerId, string manufcylnumber, string manufdate)
        {
            InitSapWas();

            // The arrays start empty rather than null, so if the call leaves them untouched the
            // loops below simply run zero times.
            ZMCT_CONTAINDATA[] contains = new ZMCT_CONTAINDATA[0];
            ZMCT_CYLINDDATA[] cylinders = new ZMCT_CYLINDDATA[0];
            ZMCT_S_CHECKRESULT[] checkresults = new ZMCT_S_CHECKRESULT[0];
            BAPIRET2[] parameters = new BAPIRET2[0];

            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_GET_CYL_BY_MAN_DATA (manufacturer {0}, number {1}, date {2})",
                                manufacturerId, manufcylnumber, manufdate);
                sapwas.Z_MCT_SOAP_GET_CYL_BY_MAN_DATA(manufacturerId, manufcylnumber, manufdate,SessionId, ref checkresults,
                                                      ref contains, ref cylinders,ref parameters);
                log.Debug("End:   Z_MCT_SOAP_GET_CYL_BY_MAN_DATA");
            }
            catch (Exception ex)
            {
                // A WasConnectionErrorException returns null with no log or dialog; any other
                // exception is logged and shown before returning null.
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_CYL_BY_MAN_DATA", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return null;
            }

            // For each cylinder, the containers are scanned for the same CONTAINERID, and the
            // first hit ends the method, so later cylinders are ignored. Example: for cylinders
            // [A, B] with a container record only for B, A scans every container without a match,
            // then B matches and is returned.
            foreach (ZMCT_CYLINDDATA cyl in cylinders)
            {
                foreach (ZMCT_CONTAINDATA con in contains)
                {
                    if (cyl.CONTAINERID.Equals(con.CONTAINERID))
                    {
                        Cylinder cylinder = new Cylinder(cyl, con);
                        log.DebugFormat("Cylinder {0} found", cylinder.Barcode);
                        // InitProduct's ProductNotFoundException is swallowed, so an unknown
                        // product still yields a cylinder.
                        try
                        {
                            InitProduct(cylinder);
                        }
                        catch (ProductNotFoundException)
                        {
                        }

                        // Attaches the first check result whose CONTAINERID equals the cylinder's
                        // ContainerId. If none matches, CheckResult keeps whatever value the
                        // Cylinder constructor gave it.
                        foreach (ZMCT_S_CHECKRESULT cs in checkresults)
                        {
                            if (cs.CONTAINERID.Equals(cylinder.ContainerId))
                            {
                                cylinder.CheckResult = new CheckResult(cs);
                                break;
                            }
                        }
                        
                        return cylinder;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns an OfflineContainer built from the first record the service returns. It returns
        /// null when the call fails or no record comes back. buKrs is never sent to the service; it
        /// only goes into the OfflineContainer constructor.
        /// </summary>
        public OfflineContainer GetOfflineContainer(string barcode, string plant, string buKrs)
        {
            OfflineContainer container = null;
            ZMCT_S_OFFLINE_CONTAINER_ALTER[] altCont  = new ZMCT_S_OFFLINE_CONTAINER_ALTER[0];
            InitSapWas();
            //don't display an error message, if no connection to sap is available
            SetIgnoreConnectionError();

            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_GET_OFFLINE_CONT_AL (barcode {0}, plant {1})", barcode, plant);
                sapwas.Z_MCT_SOAP_GET_OFFLINE_CONT_AL(barcode, plant, ref altCont);
                log.Debug("End:   Z_MCT_SOAP_GET_OFFLINE_CONT_AL");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_OFFLINE_CONT", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return null;
            }
            // The break makes only the first record count. With an empty array the loop never runs
            // and container stays null.
            foreach (ZMCT_S_OFFLINE_CONTAINER_ALTER alt in altCont)
            {
                //new offline
                container = new OfflineContainer(alt,buKrs);
                try
                {
                    InitProduct(container);
                }
                catch (ProductNotFoundException)
                {
                }
                break;
            }
            return container;
        }


        /// <summary>
        /// Builds the testing container list keyed by CONTAINERID. On a failed call or returned
        /// messages it gives back an empty dictionary, never null, so callers can always iterate
        /// the result.
        /// </summary>
        internal Dictionary<string, TestingListViewItem> GetTestingContainerList()
        {
            Dictionary<string, TestingListViewItem> cont = new Dictionary<string, TestingListViewItem>();
            ZMCT_S_TESTING_CONT_DATA[] scont = new ZMCT_S_TESTING_CONT_DATA[0];
            BAPIRET2[] msgs = new BAPIRET2[0];

            InitSapWas();
            try
            {
                // The plant is only logged; the service call itself receives just the session id.
                log.DebugFormat("Start: Z_MCT_SOAP_GET_TESTING_CONT (plant {0})", User.Plant.Werks);
                sapwas.Z_MCT_SOAP_GET_TESTING_CONT(SessionId, ref msgs, ref scont);
                log.Debug("End:   Z_MCT_SOAP_GET_TESTING_CONT");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_TESTING_CONT", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return cont;
            }
            // Any message at all is treated as failure, even when scont was also filled, and those
            // rows are discarded.
            if (msgs.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(msgs));
                HandleBrokenSession(new ReturnParam(msgs[0]));
                return cont;
            }

            // When several rows share a CONTAINERID, the first one wins. Example: rows C1, C1, C2
            // give two entries, built from the first C1 and from C2.
            foreach (ZMCT_S_TESTING_CONT_DATA cyl in scont)
            {
                //new cylinder
                if (!cont.ContainsKey(cyl.CONTAINERID))
                {
                    cont.Add(cyl.CONTAINERID, testingListViewConfig.GetListViewItem(cyl));
                }
            }
            return cont;
        }

        /// <summary>
        /// Returns the storage location the service computes. The service takes receivingPlant
        /// before sendingPlant, the reverse of this method's parameter order. Every failure returns
        /// an empty string, so callers cannot tell a failure from an empty answer.
        /// </summary>
        public string GetCcStoreLoc(string kunnr, string matnr, string sendingPlant, string receivingPlant)
        {
            string loc = string.Empty;
            BAPIRET2[] msgs = new BAPIRET2[0];

            InitSapWas();
            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_CC_STORLOC");
                loc = sapwas.Z_MCT_SOAP_GET_CC_STORLOC(kunnr, matnr, sessionId, receivingPlant, sendingPlant, ref msgs);
                log.Debug("End:   Z_MCT_SOAP_GET_CC_STORLOC");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_CC_STORLOC", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return string.Empty;
            }
            if (msgs.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(msgs));
                HandleBrokenSession(new ReturnParam(msgs[0]));
                return string.Empty;
            }
            return loc;
        }

        /// <summary>
        /// Returns null on any failure but an empty list on success with no records, so callers can
        /// tell the two cases apart.
        /// </summary>
        public List<ContainerMessage> GetContainerMessages()
        {
            BAPIRET2[] msgs = new BAPIRET2[0];

            ZMCT_S_CONT_MSG_SOAP[] scmsg = new ZMCT_S_CONT_MSG_SOAP[0];
            List<ContainerMessage> containerMessages = new List<ContainerMessage>();
            InitSapWas();
            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_CONTAINER_MSG");
                sapwas.Z_MCT_SOAP_GET_CONTAINER_MSG(SessionId, ref scmsg, ref msgs);
                log.Debug("End:   Z_MCT_SOAP_GET_CONTAINER_MSG");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_CONTAINER_MSG", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return null;
            }
            if (msgs.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(msgs));
                HandleBrokenSession(new ReturnParam(msgs[0]));
                return null;
            }

            foreach (ZMCT_S_CONT_MSG_SOAP container in scmsg)
            {
                ContainerMessage nWContainerMessage = new ContainerMessage(container);
                containerMessages.Add(nWContainerMessage);
            }
            return containerMessages;
        }

        /// <summary>
        /// Requires fillBatch, including its FillingStation, to be set before the call. The product
        /// number is sent only when IsProductSpecified is true. The gas code is sent only when
        /// FILLING_USE_PRODUCT_GROUPS is active and ProductGroup is non-null; otherwise an empty
        /// string is sent in its place.
        /// </summary>
        public string GetAutoBatch()
        {
            BAPIRET2[] msgs = new BAPIRET2[0];
            string autoBatch = string.Empty;
            
            InitSapWas();
            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_AUTO_BATCH");
                autoBatch = sapwas.Z_MCT_SOAP_GET_AUTO_BATCH(
                    fillBatch.BookingDate,
                    fillBatch.FillingStation.FillStation,
                    fillBatch.IsProductSpecified ? fillBatch.Product.ProductNumber : string.Empty,
                    fillBatch.ProductCategory,
                    User.ParameterActive("FILLING_USE_PRODUCT_GROUPS") && fillBatch.ProductGroup != null ? fillBatch.ProductGroup.GasCode : string.Empty,
                    fillBatch.ProductSegment,
                    sessionId,
                    fillBatch.FillingStation.Plant,
                    ref msgs);
                log.Debug("End:   Z_MCT_SOAP_GET_AUTO_BATCH");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_AUTO_BATCH", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                // If the service call threw, autoBatch was never assigned and is still empty here,
                // so this matches the empty string returned on messages.
                return autoBatch;
            }
            if (msgs.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(msgs));
                HandleBrokenSession(new ReturnParam(msgs[0]));
                return string.Empty;
            }
            return autoBatch;
        }

        /// <summary>
        /// Returns one ProductUnit per record for the given product number, or null if the call
        /// fails or returns messages.
        /// </summary>
        public List<ProductUnit> GetProductUnits(string productNumber)
        {
            BAPIRET2[] msgs = new BAPIRET2[0];
            ZMCT_S_UNIT[] suni = new ZMCT_S_UNIT[0];
            List<ProductUnit> productUnits = new List<ProductUnit>();
            
            InitSapWas();
            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_PRODUCT_UNITS");
                sapwas.Z_MCT_SOAP_GET_PRODUCT_UNITS(productNumber, sessionId, ref msgs, ref suni);
                log.Debug("End:   Z_MCT_SOAP_GET_PRODUCT_UNITS");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_PRODUCT_UNITS", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return null;
            }
            if (msgs.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(msgs));
                HandleBrokenSession(new ReturnParam(msgs[0]));
                return null;
            }

            foreach (ZMCT_S_UNIT unit in suni)
            {
                ProductUnit nWProductUnit = new ProductUnit(unit);
                productUnits.Add(nWProductUnit);
            }

            return productUnits;
        }


        /// <summary>
        /// cServiceItemContainer is an output list: it is cleared on entry and filled only on full
        /// success, so any failure leaves it empty. The return value holds a MassProduct or
        /// ExtraService, with its quantity, for each material the service reports.
        /// </summary>
        public List<IUntracked> GetContainerServiceQty(List<IContainer> containers, bool byPlant, List<CServiceItemContainer> cServiceItemContainer, bool ignoreProductError)
        {
            BAPIRET2[] msgs = new BAPIRET2[0];
            // The request array has one entry per input container, in the same order, carrying
            // only its barcode and container id.
            ZMCT_S_CONT_IDENTIFICATION[] si = new ZMCT_S_CONT_IDENTIFICATION[containers.Count];
            ZMCT_S_MATNR_MASSPROD_QUAN[] sme = new ZMCT_S_MATNR_MASSPROD_QUAN[0];
            ZMCT_S_CSERVICE_ITEM_CONTAINER[] cicon = new ZMCT_S_CSERVICE_ITEM_CONTAINER[0];
            List<IUntracked> cServices = new List<IUntracked>();
            cServiceItemContainer.Clear();

            for (int i = 0; i < containers.Count; i++)
            {
                ZMCT_S_CONT_IDENTIFICATION sic = new ZMCT_S_CONT_IDENTIFICATION();
                sic.BARCODE = containers[i].Barcode;
                sic.CONTAINERID = containers[i].ContainerId;
                si[i] = sic;
            }

            InitSapWas();
            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_CSERVICE_QTY");
                // byPlant is sent as the flag string "X" when true and as an empty string when
                // false.
                sapwas.Z_MCT_SOAP_GET_CSERVICE_QTY(byPlant ? "X" : string.Empty, sessionId, ref si, ref cicon, ref sme, ref msgs);
                log.Debug("End:   Z_MCT_SOAP_GET_CSERVICE_QTY");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_CSERVICE_QTY", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return new List<IUntracked>();
            }
            if (msgs.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(msgs));
                HandleBrokenSession(new ReturnParam(msgs[0]));
                return new List<IUntracked>();
            }
            // Each reported material is resolved with GetProduct, and IsMassproduct decides
            // between MassProduct and ExtraService. An unknown material is skipped when
            // ignoreProductError is set; otherwise it aborts the method. Example: for materials
            // [M1 known, M2 unknown] without the flag, the dialog names M2, the result is an empty
            // list (M1 is dropped too), and cServiceItemContainer stays empty because the loop
            // below is never reached.
            foreach (ZMCT_S_MATNR_MASSPROD_QUAN mpq in sme)
            {
                Product product = GetProduct(mpq.MATNR);
                IUntracked cService;

                if (product != null)
                {
                    cService = null;
                    if (product.IsMassproduct)
                    {
                        cService = new MassProduct(product);
                    }
                    else
                    {
                        cService = new ExtraService(product);
                    }
                    cService.Quantity = mpq.QUANTITY;
                    cServices.Add(cService);
                }
                else if (!ignoreProductError)
                {
                    BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_PRODUCT_DOES_NOT_EXIST"), mpq.MATNR));
                    return new List<IUntracked>();
                }
            }
            foreach (ZMCT_S_CSERVICE_ITEM_CONTAINER item in cicon)
            {
                CServiceItemContainer cCon = new CServiceItemContainer(item);
                cServiceItemContainer.Add(cCon);
            }

            return cServices;
        }

        /// <summary>
        /// Returns the date the service reports for an existing delivery. In every other case, and
        /// on any failure, it falls back to delivery.DeliveryDate.
        /// </summary>
        public string GetDeliveryWadat(Delivery delivery)
        {
            BAPIRET2[] msgs = new BAPIRET2[0];
            string wadat = string.Empty;

            // && binds tighter than ||, so the call is skipped when the delivery is new, when the
            // session is offline, or when ONLINEDELI_USE_WADAT is "X" and the delivery is a stock
            // or stock CC delivery. An existing, online, non-stock delivery reaches the service
            // whatever the parameter says.
            if (delivery.IsNew || !online || user.GetParameterValue("ONLINEDELI_USE_WADAT").Equals("X") && (delivery.IsStock || delivery.IsStockCC))
            {
                return delivery.DeliveryDate;
            }
            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_DELIVERY_WADAT");
                wadat = sapwas.Z_MCT_SOAP_GET_DELIVERY_WADAT(delivery.Number, sessionId, ref msgs);
                    log.Debug("End:   Z_MCT_SOAP_GET_DELIVERY_WADAT");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_DELIVERY_WADAT", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return delivery.DeliveryDate;
            }
            if (msgs.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(msgs));
                HandleBrokenSession(new ReturnParam(msgs[0]));
                return delivery.DeliveryDate;
            }
            // An empty answer also falls back, so the result is empty only if DeliveryDate itself
            // is.
            if (wadat.Equals(string.Empty))
            {
                return delivery.DeliveryDate;
            }
            return wadat;
        }

        /// <summary>
        /// Loads an unloading document by number. It returns a Shipment holding its deliveries, a
        /// single Delivery when there is no shipment, or null.
        /// </summary>
        public IDeliverable GetUnloadingDoc(string number)
        {
            ZMCT_S_DELIVERY[] sd = new ZMCT_S_DELIVERY[0];
            ZMCT_S_SHIPMENT[] shipments = new ZMCT_S_SHIPMENT[0];
            BAPIRET2[] msgs = new BAPIRET2[0];
            Shipment shipment = null;
            Delivery delivery = null;
            InitSapWas();
            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_UNLOADING_DOC: " + number);
                sapwas.Z_MCT_SOAP_GET_UNLOAD_DOC(number, sessionId, ref sd, ref msgs, ref shipments);
                    log.Debug("End:   Z_MCT_SOAP_GET_UNLOADING_DOC");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_UNLOADING_DOC", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return null;
            }
            //handle parameters
            if (msgs.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(msgs));
                HandleBrokenSession(new ReturnParam(msgs[0]));
                return null;
            }

            // Each shipment record replaces the previous one, so only the last record is kept.
            foreach (ZMCT_S_SHIPMENT shipped in shipments)
            {
                shipment = new Shipment(shipped);
            }
            // With a shipment, every delivery gets its ShipmentNumber, is added to Deliveries, and
            // the shipment is returned after the loop. Without one, the first delivery is returned
            // at once and the rest are ignored. If there is neither a shipment nor any delivery,
            // the method returns null.
            foreach (ZMCT_S_DELIVERY zmctSDelivery in sd)
            {
                delivery = new Delivery(zmctSDelivery);
                //new delivery
                    if (shipment != null)
                    {
                        delivery.ShipmentNumber = shipment.Number;
                        shipment.Deliveries.Add(delivery);
                    }
                    else
                    {
                        return delivery;
                    }
            }
            if (shipment != null)
            {
                return shipment;
            }
            return null;
        }
        
        /// <summary>
        /// Reads scannedOfflineTicket, which must be set first. It sends the ticket's complete
        /// deliveries and shipment number, or an empty string if there is no shipment, and builds
        /// the required items and untracked goods from the response.
        /// </summary>
        public UnloadCollection GetUnloading()
        {
            List<ZMCT_S_DELIVERY> delis = new List<ZMCT_S_DELIVERY>();
            ZMCT_S_DELIVERY[] sd = new ZMCT_S_DELIVERY[0];
            ZMCT_S_UNLOAD_ITEM[] sui = new ZMCT_S_UNLOAD_ITEM[0];
            ZMCT_S_UNLOAD_ITEM_CONTAINER[] suic = new ZMCT_S_UNLOAD_ITEM_CONTAINER[0];
            ZMCT_S_UNLOAD_UNTRACK[] sunt = new ZMCT_S_UNLOAD_UNTRACK[0];
            BAPIRET2[] msgs = new BAPIRET2[0];
            UnloadCollection unloadCollection = new UnloadCollection();

            foreach (Delivery del in scannedOfflineTicket.CompleteDeliveries)
            {
                delis.Add(del.DeliveryData);
            }

            sd = delis.ToArray();

            InitSapWas();
            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_UNLOADING");
                sapwas.Z_MCT_SOAP_GET_UNLOADING(sessionId,
                    scannedOfflineTicket.Shipment != null ? scannedOfflineTicket.Shipment.Number : string.Empty,
                    ref sd, ref sui, ref suic, ref sunt, ref msgs);
                log.Debug("End:   Z_MCT_SOAP_GET_UNLOADING");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_UNLOADING", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return null;
            }
            //handle parameters
            if (msgs.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(msgs));
                HandleBrokenSession(new ReturnParam(msgs[0]));
                return null;
            }

            // Each unload item collects the containers whose ITEM_NUMBER equals its own. A
            // container record that matches no item is dropped, and one item may receive several
            // containers.
            foreach (ZMCT_S_UNLOAD_ITEM itm in sui)
            {
                UnloadItem unloadItem= new UnloadItem(itm);
                foreach (ZMCT_S_UNLOAD_ITEM_CONTAINER cont in suic)
                {
                    if (cont.ITEM_NUMBER.Equals(itm.ITEM_NUMBER))
                    {
                        unloadItem.AddRequiredContainer(cont);
                    }
                }
                unloadCollection.Items.Add(unloadItem);
            }
            // Each untracked line becomes a MassProduct carrying its batch number and quantity.
            // Unknown materials are skipped silently; unlike GetContainerServiceQty, there is no
            // flag here that makes them abort.
            foreach (ZMCT_S_UNLOAD_UNTRACK unt in sunt)
            {
                Product product = GetProduct(unt.MATNR);
                if (product != null)
                {
                    MassProduct mp = new MassProduct(product, unt.BATCHNUMBER);
                    mp.Quantity = unt.QUANTITY;
                    unloadCollection.AddRequiredUntracked(mp);
                }
            }
            return unloadCollection;
        }

        /// <summary>
        /// Returns an ExternalReturn for the barcode, built from the first record only, or null if
        /// the call fails, returns messages or finds nothing.
        /// </summary>
        public ExternalReturn GetExternalReturnData(string barcode)
        {
            BAPIRET2[] msgs = new BAPIRET2[0];
            ZMCT_RETURN_EXT[] returnExt = new ZMCT_RETURN_EXT[0];
            
            InitSapWas();
            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_RETURN_EXT");
                sapwas.Z_MCT_SOAP_GET_RETURN_EXT(barcode, sessionId, ref msgs, ref returnExt);
                log.Debug("End:   Z_MCT_SOAP_GET_RETURN_EXT");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_RETURN_EXT", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return null;
            }

            if (msgs.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(msgs));
                HandleBrokenSession(new ReturnParam(msgs[0]));
                return null;
            }

            // Any records after the first are ignored.
            if (returnExt.Length > 0)
            {
                ExternalReturn extReturn = new ExternalReturn(returnExt[0]);
                log.Debug("External return information: " + extReturn.DeliveryNumber + ", " + extReturn.DeliveryDate + ", " + 
                    extReturn.CustomerNumber + ", " + extReturn.DeliveryType + ", " + extReturn.DeliveredCustomerNumber);

                return extReturn;
            }

            return null;
        }

        /// <summary>
        /// language is not sent to the service; it only reaches the CustomerText constructor
        /// together with the text ids and lines. The returned messages are not checked. Because the
        /// object is built inside the try, an exception from its constructor takes the same dialog
        /// path and returns null.
        /// </summary>
        public CustomerText GetDefaultCustomerText(string kunag, string kunnr, string language, string spart)
        {
            BAPIRET2[] msgs = new BAPIRET2[0];
            ZMCT_S_TEXTID_DESCRIPTION[] tdesc = new ZMCT_S_TEXTID_DESCRIPTION[0];
            ZMCT_S_TEXTLINE[] textlines = new ZMCT_S_TEXTLINE[0];

            InitSapWas();
            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_CUSTOMER_TEXTS");
                sapwas.Z_MCT_SOAP_GET_CUSTOMER_TEXTS(kunag, kunnr, sessionId, spart, ref tdesc, ref msgs, ref textlines);
                log.Debug("End:   Z_MCT_SOAP_GET_CUSTOMER_TEXTS");
                return new CustomerText(tdesc, textlines, language);
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_CUSTOMER_TEXTS", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return null;
            }
        }

        /// <summary>
        /// Stores its result in ActualAvailableBatchs instead of returning it. The value is null on
        /// failure or when no batch array comes back, and otherwise the CHARG of each batch.
        /// Returned messages are not checked.
        /// </summary>
        public void LoadAvailableBatchs(string material)
        {
            BAPIRET2[] messages = new BAPIRET2[0];
            ZMCT_S_MAT_BATCH[] batches = new ZMCT_S_MAT_BATCH[0];

            InitSapWas();
            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_AVAILABLE_BATCH");
                sapwas.Z_MCT_SOAP_GET_AVAILABLE_BATCH(material, sessionId, ref batches, ref messages);
                log.Debug("End:   Z_MCT_SOAP_GET_AVAILABLE_BATCH");

                if (batches == null)
                {
                    ActualAvailableBatchs = null;
                }
                else
                {
                    // Select is deferred, so the CHARG values are projected from this batches
                    // array each time ActualAvailableBatchs is enumerated.
                    ActualAvailableBatchs = batches.Select(b => b.CHARG);
                }
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_AVAILABLE_BATCH", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                ActualAvailableBatchs = null;
            }
        }
    }
}
