/*
 * Wraps a set of remote SAP web-service calls made for the session: pricing a delivery, reading
 * customers, filling stations, process orders, LIMS documents, batch containers, analysis values,
 * cost centers, hardware products and container movements, and setting a filling counter. Each
 * service-calling method follows the same path: InitSapWas runs before the shared sapwas proxy is
 * used, empty arrays are passed by ref for the service to fill, and the returned rows are wrapped
 * in business objects. Exceptions other than WasConnectionErrorException are logged and shown in a
 * dialog, and each method then turns the failure into its own outcome: false, null, an empty list
 * or a thrown exception. SAP return messages in BAPIRET2 arrays are either shown and handed to
 * HandleBrokenSession with the first message, or checked with HasErrors, and the choice differs by
 * method, so callers must read each method's contract separately.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.BabelAppContext;
using Type = System.Type;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Session
{
    public partial class BabelSession
    {
        /// <summary>
        /// Get the net price plus the price for the charged(s) consumption article(s) in the delivery /
        /// refill note (EKDN)
        /// </summary>
        public bool GetPricing(Delivery delivery)
        {
            // InitSapWas runs before anything else so the sapwas proxy used below is prepared; the
            // other service-calling methods here do the same before touching sapwas.
            InitSapWas();

            // The three amounts are filled by the service through out parameters and are copied
            // onto the delivery only after the call succeeded and HasErrors found no error.
            decimal netvalue = 0;
            decimal grossvalue = 0;
            decimal taxvalue = 0;

            // All update structures start empty and are filled from the delivery by
            // FillDeliveryUpdateStructures through ref; only the item data, item containers and
            // mass-production items are then passed on to the pricing call.
            Vallalor.Babel.SapWas.ZMCT_S_DELIVERY[] delivery_data = new Vallalor.Babel.SapWas.ZMCT_S_DELIVERY[0];
            Vallalor.Babel.SapWas.ZMCT_S_DELIVERYITEM[] deliveryitem_data = new Vallalor.Babel.SapWas.ZMCT_S_DELIVERYITEM[0];
            Vallalor.Babel.SapWas.ZMCT_S_DELIVERYITEM_CONTAINER[] deliveryitem_container = new Vallalor.Babel.SapWas.ZMCT_S_DELIVERYITEM_CONTAINER[0];
            Vallalor.Babel.SapWas.ZMCT_S_DELIVERYITEM_CONTAINER[] deliveryitem_container_pack = new Vallalor.Babel.SapWas.ZMCT_S_DELIVERYITEM_CONTAINER[0];
            Vallalor.Babel.SapWas.ZMCT_S_CONCONTENT_BC[] conitem_container = new Vallalor.Babel.SapWas.ZMCT_S_CONCONTENT_BC[0];
            Vallalor.Babel.SapWas.ZMCT_S_SHIPMENT_CONTAINER[] shipment_container = new Vallalor.Babel.SapWas.ZMCT_S_SHIPMENT_CONTAINER[0];
            Vallalor.Babel.SapWas.ZMCT_S_MATNR_MASSPROD_QUAN[] material_mp_quant = new Vallalor.Babel.SapWas.ZMCT_S_MATNR_MASSPROD_QUAN[0];
            Vallalor.Babel.SapWas.ZMCT_S_DELIVERYITEM_MASSPROD[] delitem_mass_prod = new Vallalor.Babel.SapWas.ZMCT_S_DELIVERYITEM_MASSPROD[0];
            Vallalor.Babel.SapWas.BAPIRET2[] returnparameter = new Vallalor.Babel.SapWas.BAPIRET2[0];
            Vallalor.Babel.SapWas.ZMCT_S_CSERVICE_ITEM_CONTAINER[] cserviceitem_container = new Vallalor.Babel.SapWas.ZMCT_S_CSERVICE_ITEM_CONTAINER[0];

            string newsessionid = string.Empty;

            List<Delivery> list = new List<Delivery>();

            List<Vallalor.Babel.SapWas.ZMCT_S_DELIVERYITEM_CONTAINER> itemcontainer = new List<Vallalor.Babel.SapWas.ZMCT_S_DELIVERYITEM_CONTAINER>();
            List<Vallalor.Babel.SapWas.ZMCT_S_DELIVERYITEM> delitems = new List<Vallalor.Babel.SapWas.ZMCT_S_DELIVERYITEM>();

            // FillDeliveryUpdateStructures works on a list, so the single delivery is wrapped in a
            // one-element list.
            list.Add(delivery);

            FillDeliveryUpdateStructures(list, ref delivery_data, ref deliveryitem_data, ref deliveryitem_container, 
                ref deliveryitem_container_pack, ref conitem_container, null, 
                ref shipment_container, ref material_mp_quant, ref delitem_mass_prod, ref cserviceitem_container);

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_GET_PRICING");
                // PricingUnit is taken straight from the call's return value, so it is set as soon
                // as the call returns, before the messages are checked; the net, gross and tax
                // values are written only further down.
                delivery.PricingUnit = sapwas.Z_MCT_SOAP_GET_PRICING(delivery.DeliveryData, SessionId, ref deliveryitem_data,
                    ref deliveryitem_container, ref delitem_mass_prod, ref returnparameter, out grossvalue,
                    out netvalue, out taxvalue);
                log.Debug("End:   Z_MCT_SOAP_GET_PRICING");
            }
            catch (Exception ex)
            {
                // Connection errors are neither logged nor shown here, but any exception,
                // connection or other, ends pricing with false and leaves the delivery's amounts
                // untouched.
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_PRICING", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return false;
            }
            // Messages alone do not fail pricing: all are shown, the first is handed to
            // HandleBrokenSession, and only a false result from it or HasErrors makes the result
            // false, so warnings still let the amounts below be stored.
            if (returnparameter.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(returnparameter));
                if (!HandleBrokenSession(new ReturnParam(returnparameter[0]))) { return false; }

                if (HasErrors(returnparameter)) { return false; }
            }

            delivery.NetValue = netvalue;
            delivery.GrossValue = grossvalue;
            delivery.TaxValue = taxvalue;

            return true;
        }

        /// <summary>
        /// Get all customer data
        /// </summary>
        public Customer GetCustomer(string customerNumber, string spart, string lfArt)
        {
            InitSapWas();

            Vallalor.Babel.SapWas.ZMCT_S_CUSTOMERDATA[] customerdata = new Vallalor.Babel.SapWas.ZMCT_S_CUSTOMERDATA[0];
            Vallalor.Babel.SapWas.ZMCT_S_CUSTOMER_CONTACT[] customer_contact = new Vallalor.Babel.SapWas.ZMCT_S_CUSTOMER_CONTACT[0];
            Vallalor.Babel.SapWas.ZMCT_S_CUSTOMER_KDMAT[] cd_kdmat = new Vallalor.Babel.SapWas.ZMCT_S_CUSTOMER_KDMAT[0];
            Vallalor.Babel.SapWas.BAPIRET2[] returnparameter = new Vallalor.Babel.SapWas.BAPIRET2[0];

            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_GET_CUSTOMER (number {0})", customerNumber);
                sapwas.Z_MCT_SOAP_GET_CUSTOMER(customerNumber, lfArt, sessionId, spart, ref customerdata, ref customer_contact, ref cd_kdmat, ref returnparameter);
                log.Debug("End:   Z_MCT_SOAP_GET_CUSTOMER");
            }
            catch (Exception ex)
            {
                // Any exception, not only a lost connection, is rethrown as a plain
                // WasConnectionErrorException, so callers see one exception type; the original
                // message was shown only for non-connection errors.
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_CUSTOMER", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                throw new WasConnectionErrorException();
            }
            // Here any return message, even one that is not an error, rejects the customer: after
            // the messages are shown, null is returned when HandleBrokenSession returns false,
            // otherwise InvalidCustomerNumberException is thrown with an empty text.
            if (returnparameter.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(returnparameter));
                if (!HandleBrokenSession(new ReturnParam(returnparameter[0]))) { return null; }
                throw new Vallalor.Babel.Workflow.Operation.Exceptions.InvalidCustomerNumberException(String.Empty);
            }
            // Only the first customer record is used; the code relies on SAP returning at least
            // one row whenever no message came back.
            Customer customer = new Customer(customerdata[0]);
            foreach (Vallalor.Babel.SapWas.ZMCT_S_CUSTOMER_CONTACT ctc in customer_contact)
            {
                // An empty spart keeps every contact; otherwise only contacts with the same SPART
                // are kept. For spart "01", a contact with SPART "01" is added and one with "02"
                // is skipped.
                if (ctc.SPART.Equals(spart) || string.Empty.Equals(spart))
                {
                    customer.AddContact(new CustomerContact(ctc));
                }
            }

            foreach (Vallalor.Babel.SapWas.ZMCT_S_CUSTOMER_KDMAT cdkdmat in cd_kdmat)
            {
                // Each customer material is attached to the contact that GetContact finds for "WE"
                // and the material's KUNN2; when it returns null, which also happens for a contact
                // removed by the spart filter above, the material is dropped.
                CustomerContact cc = customer.GetContact("WE",cdkdmat.KUNN2);
                if (cc != null)
                {
                    cc.AddCustomerMaterial(new CustomerMaterial(cdkdmat));
                }
            }

            return customer;
        }

        /// <summary>
        /// Get all filling station data. Returns null if
        /// connection error to SAP
        /// </summary>
        public FillingStation GetFillingStation(string number, bool noLock, bool noDeleted, bool showErrors)
        {
            Vallalor.Babel.SapWas.ZMCT_S_DESCRIPTION[] description = new Vallalor.Babel.SapWas.ZMCT_S_DESCRIPTION[0];
            Vallalor.Babel.SapWas.ZMCT_S_FILLSTATIONDATA[] fillstationdata = new Vallalor.Babel.SapWas.ZMCT_S_FILLSTATIONDATA[0];
            Vallalor.Babel.SapWas.ZMCT_S_MATNR[] matnr = new Vallalor.Babel.SapWas.ZMCT_S_MATNR[0];
            Vallalor.Babel.SapWas.BAPIRET2[] returnparameter = new Vallalor.Babel.SapWas.BAPIRET2[0];
            Vallalor.Babel.SapWas.ZMCT_S_UNAME[] userids = new Vallalor.Babel.SapWas.ZMCT_S_UNAME[0];
            // Filled from the service call's return value; a non-empty value marks the station for
            // calibration further down.
            string procOrderAssignment = string.Empty;

            InitSapWas();

            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_GET_FILLSTATION (number {0})", number.ToUpper());
                // The number is upper-cased for both the log and the call. The boolean flags are
                // sent in SAP's flag convention: "X" for true, an empty string for false.
                procOrderAssignment = sapwas.Z_MCT_SOAP_GET_FILLSTATION(number.ToUpper(), noDeleted ? "X" : string.Empty,
                    noLock ? "X" : string.Empty, sessionId, ref description, ref fillstationdata, ref matnr,
                    ref returnparameter, ref userids);
                log.Debug("End:   Z_MCT_SOAP_GET_FILLSTATION");
            }
            catch (Exception ex)
            {
                // Any exception returns null, the same result as an unknown station, so callers
                // cannot tell a failed call from a missing one.
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_FILLSTATION", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return null;
            }
            // Messages are shown only when showErrors is set and do not stop the lookup by
            // themselves; only a false result from HandleBrokenSession for the first message
            // returns null, otherwise the returned data is still used.
            if (returnparameter.Length > 0)
            {
                if (showErrors)
                {
                    BabelContext.Dialog.Show(StringUtil.FormatMessages(returnparameter));
                }
                if (!HandleBrokenSession(new ReturnParam(returnparameter[0]))) { return null; }
            }
            // No station row means no station; when there are rows, only the first one is used.
            if (fillstationdata.Length == 0)
            {
                return null;
            }


            FillingStation filling_station = new FillingStation(fillstationdata[0]);
            // Calibration is true exactly when the service returned a non-empty process order
            // assignment string.
            filling_station.Calibration = !(procOrderAssignment.Equals(string.Empty));
            // Descriptions are added per language key, while material numbers and user ids are
            // appended in the order SAP returned them.
            foreach (Vallalor.Babel.SapWas.ZMCT_S_DESCRIPTION desc in description)
            {
                filling_station.AddDescription(desc.SPRAS, desc.DESCRIPTION);
            }
            foreach (Vallalor.Babel.SapWas.ZMCT_S_MATNR mat in matnr)
            {
                filling_station.MatNumbers.Add(mat.MATNR);
            }
            foreach (Vallalor.Babel.SapWas.ZMCT_S_UNAME uname in userids)
            {
                filling_station.UserIds.Add(uname.USERID);
            }

            return filling_station;
        }

        /// <summary>
        /// Get all process orders of given materialnumber. Returns an empty list if
        /// connection error to SAP
        /// </summary>
        public List<ProcessOrder> GetProcessOrders(Vallalor.Babel.Process.Filling filling)
        {
            Vallalor.Babel.SapWas.ZMCT_S_PROCESS_ORDER[] processorders = new Vallalor.Babel.SapWas.ZMCT_S_PROCESS_ORDER[0];
            Vallalor.Babel.SapWas.BAPIRET2[] returnparameter = new Vallalor.Babel.SapWas.BAPIRET2[0];

            List<ProcessOrder> po_list = new List<ProcessOrder>();

            InitSapWas();
            // Falls back to an empty product number when filling or its product is missing, so the
            // service receives an empty string for that field.
            string productNumber = filling != null && filling.Product != null ? filling.Product.ProductNumber : string.Empty;
            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_GET_PROCESS_ORDER (number {0})", filling.ProcessOrderNumber);
                // The storage location is sent only when the batch has one and the user parameter
                // FILLING_CHECK_PO_STORAGE_LOC is active; otherwise an empty string is passed. The
                // call's return value becomes the filling's best-before date, set before any
                // messages are checked.
                filling.BestBeforeDate = sapwas.Z_MCT_SOAP_GET_PROCESS_ORDER(FillBatch.BookingDate, fillBatch.FillingStation.FillStation,
                    fillBatch.StorageLocation != null && user.ParameterActive("FILLING_CHECK_PO_STORAGE_LOC") ? fillBatch.StorageLocation.Number : string.Empty,
                    productNumber, filling.ProcessOrderNumber, sessionId, ref processorders, ref returnparameter);
                log.Debug("End:   Z_MCT_SOAP_GET_PROCESS_ORDER");
            }
            catch (Exception ex)
            {
                // Exceptions yield the same empty list as a lookup with no matches.
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_PROCESS_ORDER", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return po_list;
            }
            // Any return message yields an empty list without a dialog or a HandleBrokenSession
            // check, so messages, failures and a lack of orders all look the same to the caller.
            if (returnparameter.Length > 0)
            {
                return po_list;
            }
            // Each returned row becomes one ProcessOrder, kept in SAP's order.
            foreach (Vallalor.Babel.SapWas.ZMCT_S_PROCESS_ORDER po in processorders)
            {
                po_list.Add(new ProcessOrder(po));
            }
            return po_list;
        }


        /// <summary>
        /// Get the LIMS documents of the given process order or sales order item as process orders.
        /// Returns an empty list on connection error to SAP, null on SAP errors
        /// </summary>
        public List<ProcessOrder> GetLimsDocument(string orderNumber, string salesOrderNumber, string salesItem)
        {
            Vallalor.Babel.SapWas.ZMCT_S_PROCESS_ORDER[] processorders = new Vallalor.Babel.SapWas.ZMCT_S_PROCESS_ORDER[0];
            Vallalor.Babel.SapWas.BAPIRET2[] returnparameter = new Vallalor.Babel.SapWas.BAPIRET2[0];

            List<ProcessOrder> po_list = new List<ProcessOrder>();

            InitSapWas();
            
            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_GET_LIMS_DOCUMENT (PO: {0}, SO: {1}, SI: {2})", orderNumber, salesOrderNumber, salesItem);
                // The service takes the sales item before the sales order number, the reverse of
                // this method's parameters, so keep this argument order when editing.
                sapwas.Z_MCT_SOAP_GET_LIMS_DOCUMENT(orderNumber, salesItem, salesOrderNumber, sessionId, ref processorders,
                                                     ref returnparameter);
                log.Debug("End:   Z_MCT_SOAP_GET_LIMS_DOCUMENT");
            }
            catch (Exception ex)
            {
                // A failed call returns an empty list while SAP errors below return null, so
                // callers must check for both outcomes.
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_LIMS_DOCUMENT", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return po_list;
            }
            // Only messages that HasErrors treats as errors stop the method; any other messages
            // are ignored and no HandleBrokenSession check is made here.
            if (HasErrors(returnparameter))
            {
                BabelContext.Dialog.Show(StringUtil.FormatErrorMessages(returnparameter));
                return null;
            }
            foreach (Vallalor.Babel.SapWas.ZMCT_S_PROCESS_ORDER po in processorders)
            {
                po_list.Add(new ProcessOrder(po));
            }
            return po_list;
        }

        /// <summary>
        /// Sets the filling counter for a list of given containers
        /// </summary>
        public void SetFillingCounter(List<IBatchable> containers, int counter)
        {
            InitSapWas();

            // The identification array is sized to the container count and filled in list order
            // with one barcode and container id per container; an empty list sends an empty array.
            Vallalor.Babel.SapWas.ZMCT_S_CONT_IDENTIFICATION[] container_id = new Vallalor.Babel.SapWas.ZMCT_S_CONT_IDENTIFICATION[containers.Count];
            Vallalor.Babel.SapWas.BAPIRET2[] returnparameter = new Vallalor.Babel.SapWas.BAPIRET2[0];

            int cnt = 0;
            foreach (IBatchable container in containers)
            {
                container_id[cnt] = new Vallalor.Babel.SapWas.ZMCT_S_CONT_IDENTIFICATION();
                container_id[cnt].BARCODE = container.Barcode;
                container_id[cnt].CONTAINERID = container.ContainerId;
                ++cnt;
            }

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_SET_FILL_COUNTER");
                // A single call carries the counter together with all container identifications.
                sapwas.Z_MCT_SOAP_SET_FILL_COUNTER(counter, sessionId, ref container_id, ref returnparameter);
                log.Debug("End:   Z_MCT_SOAP_SET_FILL_COUNTER");
            }
            catch (Exception ex)
            {
                // Failures are not reported to the caller: after the optional dialog the method
                // simply returns.
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_SET_FILL_COUNTER", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return;
            }
            // Messages are shown and passed to HandleBrokenSession, but its result is ignored
            // because the method returns nothing either way.
            if (returnparameter.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(returnparameter));
                HandleBrokenSession(new ReturnParam(returnparameter[0]));
            }
        }

        /// <summary>
        /// Returns all containers with same filling batch
        /// </summary>
        public List<IBatchable> GetBatchContainer(IBatchable container,
            ref string fillingStation, ref string date, ref string user, ref string matNr,
            ref bool isControlAnalysis, ref bool qmActive, ref bool isPackagingRelease)
        {
            // Starts empty and is replaced by the service with the identifications of the
            // containers in the same batch, which then drive the container lookup below.
            Vallalor.Babel.SapWas.ZMCT_S_CONT_IDENTIFICATION[] container_id = new Vallalor.Babel.SapWas.ZMCT_S_CONT_IDENTIFICATION[0];
            Vallalor.Babel.SapWas.BAPIRET2[] returnparameter = new Vallalor.Babel.SapWas.BAPIRET2[0];
            string controlAnalysis = string.Empty;
            string qualityManagement = string.Empty;
            string packagingRelease = string.Empty;
            

            InitSapWas();

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_GET_BATCH_CONTAINER (ContainerID {0})", container.ContainerId);
                // The service's return value is the control analysis flag; the caller's date,
                // filling station, material number and user are overwritten through out
                // parameters, and the packaging and quality flags arrive as strings.
                controlAnalysis = sapwas.Z_MCT_SOAP_GET_BATCH_CONTAINER(container.ContainerId, sessionId, ref container_id, ref returnparameter,
                    out date, out fillingStation, out matNr, out packagingRelease, out qualityManagement, out user);
                log.Debug("End:   Z_MCT_SOAP_GET_BATCH_CONTAINER");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_BATCH_CONTAINER", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return null;
            }
            // Only HasErrors stops here: the error messages are shown and null is returned, but
            // the caller's ref outputs have already been overwritten by the call.
            if (HasErrors(returnparameter))
            {
                BabelContext.Dialog.Show(StringUtil.FormatErrorMessages(returnparameter));
                return null;
            }

            // Each flag is true when SAP sent a non-empty value, matching the "X" convention. They
            // are set before the container lookup, so they stay set even if the lookup below fails
            // and null is returned.
            isControlAnalysis = !controlAnalysis.Equals(string.Empty);
            qmActive = !qualityManagement.Equals(string.Empty);
            isPackagingRelease = !packagingRelease.Equals(string.Empty);

            List<IBatchable> return_cont = new List<IBatchable>();

            try
            {
                // GetOnlineContainer loads the containers for the identifications SAP returned.
                List<IContainer> l_return_cont = GetOnlineContainer(container_id, string.Empty, 
                    string.Empty, string.Empty, true, false);
                foreach (IContainer l_cont in l_return_cont)
                {
                    // Only containers that are IBatchable and whose ContainerId appears among the
                    // returned identifications are kept; the inner break stops at the first match,
                    // so each loaded container is added at most once. For identifications A and B
                    // and loaded containers A, B and C, only A and B are returned.
                    if (l_cont is IBatchable)
                    {
                        foreach (Vallalor.Babel.SapWas.ZMCT_S_CONT_IDENTIFICATION sap_cont in container_id)
                        {
                            if (sap_cont.CONTAINERID.Equals(l_cont.ContainerId))
                            {
                                return_cont.Add((IBatchable)l_cont);
                                break;
                            }
                        }
                    }
                }
            }
            catch (WasConnectionErrorException)
            {
                // All three failure kinds return null, but only a locked container shows its own
                // message and an unexpected error shows a generic one; a connection error shows
                // nothing here.
                return null;
            }
            catch (ContainerLockedException lockex)
            {
                BabelContext.Dialog.Show(lockex.Message);
                return null;
            }
            catch (Exception)
            {
                BabelContext.Dialog.Show(manager.GetString("ERROR_UNEXPECTED"));
                return null;
            }
            return return_cont;
        }

        /// <summary>
        /// Returns all containers of given matnr untracked.
        /// </summary>
        public List<UntrackedFillingInfo> GetBatchUntracked(string matnr)
        {
            Vallalor.Babel.SapWas.BAPIRET2[] returnparameter = new Vallalor.Babel.SapWas.BAPIRET2[0];
            Vallalor.Babel.SapWas.ZMCT_FILLUNTRACK[] fillingInfo = new Vallalor.Babel.SapWas.ZMCT_FILLUNTRACK[0];
            List<UntrackedFillingInfo> result = new List<UntrackedFillingInfo>();
            InitSapWas();

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_GET_BATCH_UNTRACKED (Matnr {0})", matnr);
                sapwas.Z_MCT_SOAP_GET_BATCH_UNTRACKED(matnr, SessionId, ref fillingInfo, ref returnparameter);
                log.Debug("End:   Z_MCT_SOAP_GET_BATCH_UNTRACKED");
            }
            catch (Exception ex)
            {
                // Every failure, including a lost connection, becomes ActionAbortedException, so
                // the caller's action is cancelled instead of receiving an empty result.
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_BATCH_UNTRACKED", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                throw new ActionAbortedException();
            }

            // Messages are always shown; the method aborts only when HandleBrokenSession returns
            // false for the first one, and otherwise returns whatever rows were received.
            if (returnparameter.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(returnparameter));
                if (!HandleBrokenSession(new ReturnParam(returnparameter[0]))) { throw new ActionAbortedException();  }
            }
            // Each untracked row becomes one UntrackedFillingInfo in the returned list.
            foreach (Vallalor.Babel.SapWas.ZMCT_FILLUNTRACK fi in fillingInfo)
            {
                UntrackedFillingInfo untrackedInfo = new UntrackedFillingInfo(fi);
                result.Add(untrackedInfo);
            }
            return result;
        }

        /// <summary>
        /// Returns list of analysis values of the characteristics of a given matnr and batchnummer
        /// </summary>
        public List<AnalysisCharacteristic> GetAnalysisValues(string matnr, string batchnumber, string barcode, ref string parentBarcode, bool showErrors)
        {
            Vallalor.Babel.SapWas.BAPIRET2[] returnparameter = new Vallalor.Babel.SapWas.BAPIRET2[0];
            Vallalor.Babel.SapWas.ZMCT_S_INSPCHAR_VALUE[] inspcharvalue = new Vallalor.Babel.SapWas.ZMCT_S_INSPCHAR_VALUE[0];
            List<AnalysisCharacteristic> analysis_char = new List<AnalysisCharacteristic>();
            string errors = string.Empty;
            string throughput = string.Empty;
            string parentBarcode2 = string.Empty;

            // Read once before the call and given to every characteristic built below.
            string containerOK = user.GetParameterValue("ANALYSIS_CHAR_CONTAINER_OK");

            InitSapWas();

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_GET_ANALYSIS_VALUES (Matnr {0}, Batchnumber {1})", matnr, batchnumber);
                // The call returns an error string and overwrites parentBarcode through its out
                // parameter, so the caller's value is replaced even when null is returned
                // afterwards.
                errors = sapwas.Z_MCT_SOAP_GET_ANALYSIS_VALUES(barcode, batchnumber, matnr, sessionId,
                    ref inspcharvalue, ref returnparameter, out throughput, out parentBarcode, out parentBarcode2);
                log.Debug("End:   Z_MCT_SOAP_GET_ANALYSIS_VALUES");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_ANALYSIS_VALUES", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return null;
            }
            // Two checks can reject the result: BAPIRET2 errors, shown only when showErrors is
            // set, and a non-empty error string from the call, which returns null with no dialog
            // at all.
            if (HasErrors(returnparameter))
            {
                if (showErrors)
                {
                    BabelContext.Dialog.Show(StringUtil.FormatErrorMessages(returnparameter));
                }
                return null;
            }
            if (!errors.Equals(string.Empty)) { return null;}

             foreach (Vallalor.Babel.SapWas.ZMCT_S_INSPCHAR_VALUE iv in inspcharvalue)
            {
                analysis_char.Add(new AnalysisCharacteristic(iv, containerOK));
            }

            return analysis_char;
        }

        /// <summary>
        /// Gets all data for given costcenter. Returns null
        /// if connection error occurs, throws InvalidCostcenterException if SAP
        /// returns messages for the given costcenter
        /// </summary>
        public Costcenter GetCostcenter(string id, bool displayMessage)
        {
            InitSapWas();

            Vallalor.Babel.SapWas.ZMCT_S_COSTCENTER[] costcenter = new Vallalor.Babel.SapWas.ZMCT_S_COSTCENTER[0];
            Vallalor.Babel.SapWas.BAPIRET2[] returnparameter = new Vallalor.Babel.SapWas.BAPIRET2[0];

            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_GET_COSTCENTER (number {0})", id);
                sapwas.Z_MCT_SOAP_GET_COSTCENTER(id, sessionId, ref costcenter, ref returnparameter);
                log.Debug("End:   Z_MCT_SOAP_GET_COSTCENTER");
            }
            catch (Exception ex)
            {
                // Non-connection exceptions are always logged, but the dialog appears only when
                // displayMessage is set; both kinds of exception return null.
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_COSTCENTER", ex);
                    if (displayMessage)
                    {
                        BabelContext.Dialog.Show(ex.Message);
                    }
                }
                return null;
            }
            // Any message rejects the cost center: null when HandleBrokenSession returns false for
            // the first message, otherwise InvalidCostcenterException, even for messages that are
            // not errors.
            if (returnparameter.Length > 0)
            {
                if (displayMessage)
                {
                    BabelContext.Dialog.Show(StringUtil.FormatMessages(returnparameter));
                }
                if (!HandleBrokenSession(new ReturnParam(returnparameter[0]))) { return null; }
                throw new InvalidCostcenterException();
            }
            // Without messages the first row is used; no rows means an unknown cost center,
            // reported with the id filled into the ERROR_INVALID_COSTCENTER text when
            // displayMessage is set, and null is returned.
            if (costcenter.Length > 0)
            {
                return new Costcenter(costcenter[0]);
            }
            if (displayMessage)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_INVALID_COSTCENTER"), id));
            }
            return null;
        }

        /// <summary>
        /// Gets all data of given hardware material number in current session. Throws
        /// WasConnectionErrorException if connection fails
        /// </summary>
        public Hardware GetHardware(string productNumber)
        {
            // Delegates to the list overload with a single number, so its exceptions propagate;
            // the result is a Hardware built from the matching Product, or null when nothing came
            // back under that number.
            List<string> p = new List<string>();
            p.Add(productNumber);
            Dictionary<string, Product> list = GetHardware(p);
            if (list.ContainsKey(productNumber))
            {
                return new Hardware(list[productNumber]);
            }
            return null;
        }

        /// <summary>
        /// Gets all data of given hardware material numbers in current session. Throws
        /// WasConnectionErrorException if connection fails
        /// </summary>
        public Dictionary<string, Product> GetHardware(List<string> productNumbers)
        {
            InitSapWas();

            Dictionary<string, Product> list = new Dictionary<string, Product>();

            Vallalor.Babel.SapWas.ZMCT_S_LANGUAGES[] siprache = new Vallalor.Babel.SapWas.ZMCT_S_LANGUAGES[0];
            // One material entry is created per requested number, in the same order as the list.
            Vallalor.Babel.SapWas.ZMCT_S_MATNR[] material = new Vallalor.Babel.SapWas.ZMCT_S_MATNR[productNumbers.Count];
            Vallalor.Babel.SapWas.ZMCT_S_PRODUCT[] product = new Vallalor.Babel.SapWas.ZMCT_S_PRODUCT[0];
            Vallalor.Babel.SapWas.ZMCT_S_PRODUCTDESCRIPTION[] productDescription = new Vallalor.Babel.SapWas.ZMCT_S_PRODUCTDESCRIPTION[0];
            Vallalor.Babel.SapWas.BAPIRET2[] returnparameter = new Vallalor.Babel.SapWas.BAPIRET2[0];

            for (int i = 0; i < productNumbers.Count; i++)
            {
                material[i] = new Vallalor.Babel.SapWas.ZMCT_S_MATNR();
                material[i].MATNR = productNumbers[i];
            }

            try
            {
                // The log names the number only for a single lookup; lookups of several numbers
                // log an empty string.
                log.DebugFormat("Start: Z_MCT_SOAP_GET_HARDWARE (number {0})", productNumbers.Count == 1 ? productNumbers[0] : string.Empty);
                // The language array is sent empty, and the company code comes from the session's
                // user.
                sapwas.Z_MCT_SOAP_GET_HARDWARE(User.CompanyCode, sessionId, ref siprache, ref material, ref product,
                    ref productDescription, ref returnparameter);
                log.Debug("End:   Z_MCT_SOAP_GET_HARDWARE");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_HARDWARE", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                throw new WasConnectionErrorException();
            }
            // Any message returns an empty dictionary after the messages are shown; the
            // HandleBrokenSession result is not used, so warnings also discard all products.
            if (returnparameter.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(returnparameter));
                HandleBrokenSession(new ReturnParam(returnparameter[0]));
                return list;
            }

            foreach (Vallalor.Babel.SapWas.ZMCT_S_PRODUCT prod in product)
            {
                Product hardware = new Product(prod);
                // Descriptions are matched to their product by product number, scanning every
                // description for each product and adding all that match.
                foreach (Vallalor.Babel.SapWas.ZMCT_S_PRODUCTDESCRIPTION pd in productDescription)
                {
                    if (pd.PRODUCTNUMBER.Equals(prod.PRODUCTNUMBER))
                    {
                        ProductDescription descr = new ProductDescription(pd);
                        hardware.ProductDescriptions.Add(descr);
                    }
                }
                // A repeated product number keeps the first product and its descriptions, and
                // later ones are skipped instead of throwing on Add. If SAP returns two rows for
                // "4711", only the first ends up in the dictionary.
                if (!list.ContainsKey(hardware.ProductNumber))
                {
                    list.Add(hardware.ProductNumber, hardware);
                }
            }
            return list;
        }

        /// <summary>
        /// Gets all movements on a container. Throws WasConnectionErrorException on failure
        /// </summary>
        public List<ContainerMovement> GetMovements(string containerId, string movementNumber)
        {
            Vallalor.Babel.SapWas.ZMCT_MOVEMENT[] container_movement = new Vallalor.Babel.SapWas.ZMCT_MOVEMENT[0];
            List<ContainerMovement> list = new List<ContainerMovement>();
            InitSapWas();

            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_GET_MOVEMENTS (ContainerID {0}, MovementNumber {1})", containerId, movementNumber);
                // This call takes no session id and returns no messages, so only an exception
                // signals failure, and any exception becomes WasConnectionErrorException.
                sapwas.Z_MCT_SOAP_GET_MOVEMENTS(containerId, movementNumber, ref container_movement);
                log.DebugFormat("End  : Z_MCT_SOAP_GET_MOVEMENTS");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_MOVEMENTS", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                throw new WasConnectionErrorException();
            }
            // One ContainerMovement per returned row; no rows gives an empty list.
            foreach (Vallalor.Babel.SapWas.ZMCT_MOVEMENT mt in container_movement)
            {
                list.Add(new ContainerMovement(mt));
            }
            return list;
        }

        /// <summary>
        /// Gets the last customer movement for the given barcode.
        /// </summary>
        public ContainerMovement GetLastCustomerMovement(string barcode, bool deliverMvt, bool returnMvt, bool claimMvt)
        {
            Vallalor.Babel.SapWas.ZMCT_MOVEMENT container_movement = new Vallalor.Babel.SapWas.ZMCT_MOVEMENT();
            Vallalor.Babel.SapWas.BAPIRET2[] returnparameter = new Vallalor.Babel.SapWas.BAPIRET2[0];

            InitSapWas();

            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_GET_LAST_CUST_MVT (barcode {0}", barcode);
                // The service takes the claim flag first, then delivery and return, unlike this
                // method's parameter order; each flag is sent as "X" or an empty string.
                container_movement = sapwas.Z_MCT_SOAP_GET_LAST_CUST_MVT(barcode, claimMvt ? "X" : string.Empty,
                    deliverMvt ? "X" : string.Empty, returnMvt ? "X" : string.Empty, sessionId, ref returnparameter);
                log.DebugFormat("End  : Z_MCT_SOAP_GET_LAST_CUST_MVT");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_LAST_CUST_MVT", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                // Any exception becomes WasConnectionErrorException, with a dialog shown first
                // only for non-connection errors.
                throw new WasConnectionErrorException();
            }

            // Messages are shown; null is returned when HandleBrokenSession returns false for the
            // first one, otherwise the returned movement is still evaluated.
            if (returnparameter.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(returnparameter));
                if (!HandleBrokenSession(new ReturnParam(returnparameter[0]))) { return null; }
            }

            // A null MOVEMENTNUMBER gives null as the result; otherwise the returned row is
            // wrapped in a ContainerMovement.
            return container_movement.MOVEMENTNUMBER != null ? new ContainerMovement(container_movement) : null;
        }
    }
}
