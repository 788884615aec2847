/*
 * Completes warehouse processes such as sorting, ice-bin quantity reduction, testing, calibration,
 * unloading, container lists, batch labels and e-signatures by calling remote SAP functions, and
 * takes and releases locks held under the session id. Most public methods follow one path: they
 * build request arrays from business objects, configure the shared proxy with InitSapWas or
 * InitSapWasSoap, and sometimes change retry options. They then call the remote function with ref
 * arrays and turn the outcome into a bool or string. Connection errors fail quietly, other
 * exceptions are logged and shown, and returned BAPIRET2 messages are shown and passed to
 * HandleBrokenSession. Protected helpers read containers and products from local persistence and
 * reset per-login state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Services;
using System.Web.Services.Protocols;
using Vallalor.Babel.Interface;
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Util;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.SAP.Exceptions;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session.Http;
using Vallalor.Babel.Persistence;

namespace Vallalor.Babel.Session
{
    public partial class BabelSession
    {
        #region Public methods

        public bool CompleteSorting(IGoodsMovement goodsMovement, List<ZMCT_MISSING_MVT> missingMovements)
        {
            // Shows returned messages in a dialog by default.
            return CompleteSorting(goodsMovement, missingMovements, true);
        }

        /// <summary>
        /// Sends all goods movement items, plus one container row per picked container, to
        /// Z_MCT_SOAP_COMPLETE_SORTING. Returns true on success, and also when the soap checker
        /// reports the process as already ended. With displayError false, returned messages are
        /// shown only when HandleBrokenSession rejects the first message; the method returns false
        /// only in that case.
        /// </summary>
        public bool CompleteSorting(IGoodsMovement goodsMovement, List<ZMCT_MISSING_MVT> missingMovements, bool displayError)
        {
            // Configured first, because the retry settings and the soap checker below act on the
            // proxy after its options are reset.
            InitSapWas();

            List<ZMCT_S_GM_ITEM_SOAP> gmIn = new List<ZMCT_S_GM_ITEM_SOAP>();
            List<ZMCT_S_GM_ITEM_CONTAINER> containers = new List<ZMCT_S_GM_ITEM_CONTAINER>();
            ZMCT_S_GM_ITEM_CONTAINER[] containerArray = new ZMCT_S_GM_ITEM_CONTAINER[0];
            ZMCT_S_GM_ITEM_SOAP[] gmInArray = new ZMCT_S_GM_ITEM_SOAP[0];
            BAPIRET2[] errMsg = new BAPIRET2[0];
            // Passed by ref together with the other arrays, so the service can hand back changed
            // contents in place of what was sent.
            ZMCT_MISSING_MVT[] missingMvtsArray = missingMovements.ToArray();

            // collect all items from goods movement
            foreach (GMItem item in goodsMovement.Items)
            {
                // The item's SOAP structure is sent as it stands; only the container rows are
                // built here.
                gmIn.Add(item.itemData);

                // collect all picked containers from corresponding goods movement item 
                for (int i = 0; i < item.PickedContainerCount; i++)
                {
                    IContainer container = item.GetPickedContainer(i);
                    ZMCT_S_GM_ITEM_CONTAINER soapContainer = new ZMCT_S_GM_ITEM_CONTAINER();
                    soapContainer.BARCODE = container.Barcode;
                    // Ties each container row back to its item through the item number, since
                    // containers travel in a separate flat array.
                    soapContainer.ITEM_NUMBER = item.ItemNumber;
                    soapContainer.MOVEMENTSTATUS = "01";

                    containers.Add(soapContainer);
                }
            }

            // convert list to array
            gmInArray = gmIn.ToArray();
            containerArray = containers.ToArray();

            // Turns off delayed retry and turns on the extended retry message for the remote call
            // below. It must follow InitSapWas, which resets these options.
            SetDelayedRetry(false, true);

            // The checker receives the first item's first picked container id or, when that item
            // has no picked containers, its material number. Both stay empty when the movement has
            // no items.
            string containerId = string.Empty;
            string material = string.Empty;

            if (goodsMovement.Items.Count > 0)
            {
                if (goodsMovement.Items[0].PickedContainerCount > 0)
                {
                    containerId = goodsMovement.Items[0].GetPickedContainer(0).ContainerId;
                }
                else
                {
                    material = goodsMovement.Items[0].MatNr;
                }
            }

            // Prepares a check through Z_MCT_SOAP_CHECK_SORT_PROCESS keyed by the container id or
            // material chosen above. Its verdict arrives as a SoapCheckerException in the catch
            // below.
            InitSapSoapChecker("Z_MCT_SOAP_CHECK_SORT_PROCESS", new string[] { containerId, material });

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_COMPLETE_SORTING (mvt {0})", goodsMovement.Number);
                sapwas.Z_MCT_SOAP_COMPLETE_SORTING(goodsMovement.HeaderText, goodsMovement.Number, goodsMovement.PostingDate, sessionId, ref gmInArray, ref containerArray, ref missingMvtsArray, ref errMsg);
                log.Debug("End:   Z_MCT_SOAP_COMPLETE_SORTING");
            }
            catch (WasConnectionErrorException )
            {
                return false;
            }
            catch (SoapCheckerException ex)
            { 
                // The process finished remotely even though no result came back, so the sorting
                // counts as completed.
                if (ex.Result == SapUpdateCheckResult.ProcessIsEndedButNotShown)
                {
                    return true;
                }

                log.Error("Exception: Z_MCT_SOAP_COMPLETE_SORTING", ex);
                BabelContext.Dialog.Show( ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                log.Error("Exception: Z_MCT_SOAP_COMPLETE_SORTING", ex);
                BabelContext.Dialog.Show( ex.Message);
                return false;
            }

            // errMsg starts empty, so any entries were returned by the service. Only the first
            // message is given to HandleBrokenSession.
            if (errMsg.Length > 0)
            {
                // With displayError true, the short-circuit shows the dialog without calling
                // HandleBrokenSession here. With it false, the dialog appears only when
                // HandleBrokenSession returns false.
                if (displayError || !HandleBrokenSession(new ReturnParam(errMsg[0])))
                {
                    BabelContext.Dialog.Show( StringUtil.FormatMessages(errMsg));
                }
                if (!HandleBrokenSession(new ReturnParam(errMsg[0])))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sends the cost-center movement items and the ice bin's data to
        /// Z_MCT_SOAP_COMPLETE_REDUCE_QTY. Returns false on any exception or on returned messages
        /// rejected by HandleBrokenSession.
        /// </summary>
        public bool CompleteReduceIcebinQuantity(CostcenterMovement gm, IceBin icebin)
        {
            List<ZMCT_S_GM_ITEM_SOAP> gmIn = new List<ZMCT_S_GM_ITEM_SOAP>();
            ZMCT_S_GM_ITEM_SOAP[] gmInArray = new ZMCT_S_GM_ITEM_SOAP[0];
            BAPIRET2[] errMsg = new BAPIRET2[0];

            // collect all items from goods movement
            foreach (GMItem item in gm.Items)
            {
                gmIn.Add(item.itemData);
            }

            // convert list to array
            gmInArray = gmIn.ToArray();

            // initialize wsdl interface
            InitSapWas();

            // Placed after InitSapWas so the reset of the protocol options does not undo it.
            SetDelayedRetry(false, true);

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_COMPLETE_REDUCE_QTY");

                sapwas.Z_MCT_SOAP_COMPLETE_REDUCE_QTY(icebin.IceBinData, gm.Number, gm.PostingDate, sessionId, ref gmInArray, ref errMsg);

                log.Debug("End:   Z_MCT_SOAP_COMPLETE_REDUCE_QTY");
            }
            catch (WasConnectionErrorException)
            {
                return false;
            }
            catch (Exception ex)
            {
                log.Error("Exception: Z_MCT_SOAP_COMPLETE_REDUCE_QTY", ex);
                BabelContext.Dialog.Show( ex.Message);
                return false;
            }

            // Returned messages are always shown; the method still returns true when
            // HandleBrokenSession accepts the first one.
            if (errMsg.Length > 0)
            {
                BabelContext.Dialog.Show( StringUtil.FormatMessages(errMsg));
                if (!HandleBrokenSession(new ReturnParam(errMsg[0])))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sends the certificate number, container id, next inspection date, a sell-to-customer
        /// flag and the chosen action to Z_MCT_SOAP_COMPLETE_TESTING. Two separate message arrays
        /// come back: general errors and duplicate serial errors.
        /// </summary>
        public bool CompleteTesting(Vallalor.Babel.Process.Testing testing)
        {
            BAPIRET2[] errMsg = new BAPIRET2[0];
            BAPIRET2[] duplicateSerialErrMsg = new BAPIRET2[0];

            // initialize wsdl interface
            InitSapWas();

            SetDelayedRetry(false, true);

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_COMPLETE_TESTING (ContainerID {0})", testing.Container.ContainerId);
                
                // The sell-to-customer flag is sent as "X" when set and as an empty string when
                // not.
                sapwas.Z_MCT_SOAP_COMPLETE_TESTING(testing.CertNumber, testing.Container.ContainerId, testing.NextImpDate, testing.SellToCustomer ? "X" : string.Empty, SessionId, testing.Action, ref errMsg, ref duplicateSerialErrMsg);

                log.Debug("End:   Z_MCT_SOAP_COMPLETE_TESTING");
            }
            catch (WasConnectionErrorException)
            {
                return false;
            }
            catch (Exception ex)
            {
                log.Error("Exception: Z_MCT_SOAP_COMPLETE_TESTING", ex);
                BabelContext.Dialog.Show( ex.Message);
                return false;
            }

            // Display all error messages.
            if (errMsg.Length > 0)
            {
                BabelContext.Dialog.Show( StringUtil.FormatMessages(errMsg));
                if (!HandleBrokenSession(new ReturnParam(errMsg[0])))
                    return false;
            }

            // Reached only when there were no general errors, or when HandleBrokenSession accepted
            // the first one. Duplicate serial messages get their own dialog and check.
            if (duplicateSerialErrMsg.Length > 0)
            {
                BabelContext.Dialog.Show( StringUtil.FormatMessages(duplicateSerialErrMsg));
                if (!HandleBrokenSession(new ReturnParam(duplicateSerialErrMsg[0])))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the serial number and a single container identified by barcode and container id to
        /// Z_MCT_SOAP_COMPLETE_CALIBR. Unlike the other completions, it leaves the retry options at
        /// their reset state.
        /// </summary>
        public bool CompleteCalibration(IContainer container, string serialNumber)
        {
            BAPIRET2[] errMsg = new BAPIRET2[0];
            // The service takes an array, so the one container is wrapped in a one-element array.
            ZMCT_S_CONT_IDENTIFICATION[] containersIn = new ZMCT_S_CONT_IDENTIFICATION[1];
            containersIn[0] = new ZMCT_S_CONT_IDENTIFICATION();
            containersIn[0].BARCODE = container.Barcode;
            containersIn[0].CONTAINERID = container.ContainerId;
            // initialize wsdl interface
            InitSapWas();

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_COMPLETE_CALIBR (ContainerID {0})", container.ContainerId);
                sapwas.Z_MCT_SOAP_COMPLETE_CALIBR(serialNumber, SessionId, ref containersIn, ref errMsg);
                log.Debug("End:   Z_MCT_SOAP_COMPLETE_CALIBR");
            }
            catch (WasConnectionErrorException )
            {
                return false;
            }
            catch (Exception ex)
            {
                log.Error("Exception: Z_MCT_SOAP_COMPLETE_CALIBR", ex);
                BabelContext.Dialog.Show( ex.Message);
                return false;
            }

            // Display all error messages.
            if (errMsg.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(errMsg));
                if (!HandleBrokenSession(new ReturnParam(errMsg[0])))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the unloading request from the scanned offline ticket and the scanned
        /// deliverable's items and sends it to Z_MCT_SOAP_COMPLETE_UNLOADING. Returns the log
        /// number from the service, or an empty string on any exception or returned message.
        /// </summary>
        public string CompleteUnloading()
        {
            BAPIRET2[] errMsg = new BAPIRET2[0];
            List<ZMCT_UNLOAD_DOC> unloadDocs = new List<ZMCT_UNLOAD_DOC>();
            List<ZMCT_S_UNLOAD_ITEM> unloadItemList = new List<ZMCT_S_UNLOAD_ITEM>();
            List<ZMCT_S_UNLOAD_ITEM_CONTAINER> unloadContainerList = new List<ZMCT_S_UNLOAD_ITEM_CONTAINER>();
            List<ZMCT_S_UNLOAD_UNTRACK> unloadUntrackedList = new List<ZMCT_S_UNLOAD_UNTRACK>();
            ZMCT_UNLOAD_DOC[] unloadDocs2Sap = new ZMCT_UNLOAD_DOC[0];
            ZMCT_S_UNLOAD_ITEM[] unloadItemList2Sap = new ZMCT_S_UNLOAD_ITEM[0];
            ZMCT_S_UNLOAD_ITEM_CONTAINER[] unloadContainerList2Sap = new ZMCT_S_UNLOAD_ITEM_CONTAINER[0];
            ZMCT_S_UNLOAD_UNTRACK[] unloadUntrackedList2Sap = new ZMCT_S_UNLOAD_UNTRACK[0];
            string logNumber = string.Empty;

            // Deliveries of the ticket's shipment come first, followed by the ticket's own
            // deliveries, so the same delivery can appear once from each source.
            if (scannedOfflineTicket.HasShipment)
            {
                foreach(Delivery dlv in scannedOfflineTicket.Shipment.Deliveries)
                {
                    unloadDocs.Add(GetUnloadDoc(dlv));
                }
            }

            foreach (Delivery deliv in scannedOfflineTicket.Deliveries)
            {
                unloadDocs.Add(GetUnloadDoc(deliv));
            }

            // A shipment with no deliveries is still sent as a single document with an empty
            // delivery number and the shipment number as tour number. For example, shipment 4711
            // with no deliveries gives one row with TOURNUMBER 4711.
            if (unloadDocs.Count == 0 && scannedOfflineTicket.HasShipment)
            {
                ZMCT_UNLOAD_DOC unloadDoc = new ZMCT_UNLOAD_DOC();
                unloadDoc.DELIVERYNUMBER = string.Empty;
                unloadDoc.TOURNUMBER = scannedOfflineTicket.Shipment.Number;
                unloadDocs.Add(unloadDoc);
            }
            unloadDocs2Sap = unloadDocs.ToArray();

            foreach (IItem item in scannedDeliverable.Items)
            {
                // Each item is read as an UnloadItem to split tracked items from untracked ones.
                Vallalor.Babel.BO.UnloadItem unloadItem = item as Vallalor.Babel.BO.UnloadItem;

                // A tracked item adds one item row plus its container rows; an untracked item adds
                // only untracked rows.
                if (unloadItem.IsTrackedItem)
                {
                    unloadItemList.Add(unloadItem.GetSoapStructure());
                    unloadContainerList.AddRange(unloadItem.GetContainerSoapStructure());
                }
                else
                {
                    unloadUntrackedList.AddRange(unloadItem.GetUntrackedSoapStructure());
                }
            }

            unloadDocs2Sap = unloadDocs.ToArray();

            unloadItemList2Sap = unloadItemList.ToArray();
            unloadContainerList2Sap = unloadContainerList.ToArray();
            unloadUntrackedList2Sap = unloadUntrackedList.ToArray();

            // initialize wsdl interface
            InitSapWas();

            try
            {
                log.Info("Start: Z_MCT_SOAP_COMPLETE_UNLOADING");

                logNumber = sapwas.Z_MCT_SOAP_COMPLETE_UNLOADING(
                    sessionId,
                    ref unloadDocs2Sap, 
                    ref unloadItemList2Sap, 
                    ref unloadContainerList2Sap, 
                    ref unloadUntrackedList2Sap, 
                    ref errMsg);

                log.Debug("End:   Z_MCT_SOAP_COMPLETE_UNLOADING");
            }
            catch (WasConnectionErrorException)
            {
                return string.Empty;
            }
            catch (Exception ex)
            {
                log.Error("Exception: Z_MCT_SOAP_COMPLETE_UNLOADING", ex);
                BabelContext.Dialog.Show( ex.Message);
                return string.Empty;
            }

            if (errMsg.Length > 0)
            {
                BabelContext.Dialog.Show( StringUtil.FormatMessages(errMsg));
                // The result of HandleBrokenSession is ignored here; returned messages always make
                // the method return an empty string.
                HandleBrokenSession(new ReturnParam(errMsg[0]));
                return string.Empty;
            }

            return logNumber;
        }

        /// <summary>
        /// Sends the container ids of all positions in the container list process to
        /// Z_MCT_SOAP_COMPLETE_CONT_LIST and returns the service's result string. Returns an empty
        /// string on any failure or returned message.
        /// </summary>
        public string CompleteContainerList()
        {
            BAPIRET2[] errMsg = new BAPIRET2[0];
            List<ZMCT_S_CONT_IDENTIFICATION> containerList = new List<ZMCT_S_CONT_IDENTIFICATION>();
            string result = string.Empty;
            foreach (ContainerListPosition pos in ContainerListProcess.ItemList)
            {
                ZMCT_S_CONT_IDENTIFICATION containerInSAP = new ZMCT_S_CONT_IDENTIFICATION();
                // Only the container id is filled; the barcode is left unset for this call.
                containerInSAP.CONTAINERID = pos.Container.ContainerId;
                containerList.Add(containerInSAP);
            }
            ZMCT_S_CONT_IDENTIFICATION[] containersForSap = containerList.ToArray();
            // initialize wsdl interface
            InitSapWas();

            try
            {
                log.Info("Start: Z_MCT_SOAP_COMPLETE_CONT_LIST");
                result = sapwas.Z_MCT_SOAP_COMPLETE_CONT_LIST(SessionId, ref containersForSap, ref errMsg);
                log.Debug("End:   Z_MCT_SOAP_COMPLETE_CONT_LIST");
            }
            catch (WasConnectionErrorException)
            {
                return string.Empty;
            }
            catch (Exception ex)
            {
                log.Error("Exception: Z_MCT_SOAP_COMPLETE_CONT_LIST", ex);
                BabelContext.Dialog.Show( ex.Message);
                return string.Empty;
            }

            if (errMsg.Length > 0)
            {
                BabelContext.Dialog.Show( StringUtil.FormatMessages(errMsg));
                HandleBrokenSession(new ReturnParam(errMsg[0]));
                return string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Completes a batch label for one container id through Z_MCT_SOAP_COMPLETE_BATCHLABEL.
        /// Returns false on any exception or returned message, whatever HandleBrokenSession says.
        /// </summary>
        public bool CompleteBatchLabel(IContainer container)
        {
            BAPIRET2[] errMsg = new BAPIRET2[0];

            // initialize wsdl interface
            InitSapWas();

            SetDelayedRetry(false, true);

            try
            {
                log.Debug("Start: Z_MCT_SOAP_COMPLETE_BATCHLABEL");
                sapwas.Z_MCT_SOAP_COMPLETE_BATCHLABEL(container.ContainerId, sessionId, ref errMsg);
                log.Debug("End:   Z_MCT_SOAP_COMPLETE_BATCHLABEL");
            }
            catch (WasConnectionErrorException )
            {
                return false;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, exceptions here are logged at debug level, not as
                // errors.
                log.Debug("Exception: Z_MCT_SOAP_COMPLETE_BATCHLABEL", ex);
                BabelContext.Dialog.Show( ex.Message);
                return false;
            }

            // Display all error messages.
            if (errMsg.Length > 0)
            {
                BabelContext.Dialog.Show( StringUtil.FormatMessages(errMsg));
                HandleBrokenSession(new ReturnParam(errMsg[0]));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends the signature bytes for a delivery through the separate sapwasSoap proxy, which
        /// does not have the SapProtocolOptions retry handling. Any failure is therefore handled
        /// here by asking the user to retry, continue or exit.
        /// </summary>
        public void Complete_ESign(byte[] signature, String deliveryNumber)
        {
            Vallalor.Babel.SapWasOriginSOAP.BAPIRET2[] errMsgSet = new Vallalor.Babel.SapWasOriginSOAP.BAPIRET2[0];

            // initialize wsdl interface
            InitSapWasSoap();

            try
            {
                log.Debug("Start: Z_MCT_SOAP_COMPLETE_ESIGN - " + deliveryNumber);
                sapwasSoap.Z_MCT_SOAP_COMPLETE_ESIGN(deliveryNumber, sessionId, signature, ref errMsgSet);
                log.Debug("End:   Z_MCT_SOAP_COMPLETE_ESIGN");
            }
            catch (Exception ex)
            {
                log.Debug("Exception: Z_MCT_SOAP_COMPLETE_ESIGN:", ex);

                // Yes retries by calling this method again with the same arguments, so repeated
                // Yes answers nest one call per attempt. No, and any other answer than Exit, shows
                // the update-failed message. Exit marks the session offline and ends the
                // application.
                BabelDialogResult userSelection = BabelContext.Dialog.Show(manager.GetString("ERROR_CONNECTING_WAS"), String.Empty, BabelMessageBoxButtons.YesNoExit);
                switch (userSelection)
                {
                    case BabelDialogResult.Yes:
                        log.Error("Retry selected");
                        Complete_ESign(signature, deliveryNumber);
                        return;
                    case BabelDialogResult.No:
                        log.Error("Continue without retry selected");
                        break;
                    case BabelDialogResult.Exit:
                        log.Error("Exit application selected");
                        Session.BabelSession.Instance.BabelIsOnline = false;
                        BabelContext.ExitApplication();
                        return;
                    default:
                        log.Error("Do not exit application selected");
                        break;
                }
                BabelContext.Dialog.Show(String.Format(manager.GetString("ESIGN_UPDATE_FAILED"),deliveryNumber));
                return;
            }

            // Messages are shown and the first one is handed to HandleBrokenSession; the method
            // returns nothing, so the caller cannot see the outcome.
            if (errMsgSet.Length > 0)
            {
                BabelContext.Dialog.Show( StringUtil.FormatMessages(errMsgSet));
                HandleBrokenSession(new ReturnParam(errMsgSet[0]));
            }
        }

        /// <summary>
        /// Releases all locks held under the session id, but only while online. Connection errors
        /// are ignored; other exceptions are logged and shown. Nothing is returned.
        /// </summary>
        public void UnlockAll()
        {
            if (BabelIsOnline)
            {
                InitSapWas();

                try
                {
                    log.Debug("Start: Z_MCT_SOAP_UNLOCK_ALL");
                    sapwas.Z_MCT_SOAP_UNLOCK_ALL(sessionId);
                    log.Debug("End:   Z_MCT_SOAP_UNLOCK_ALL");
                }
                catch (WasConnectionErrorException )
                { /* no connection, eat exception */ }
                catch (Exception ex)
                {
                    log.Error("Exception: Z_MCT_SOAP_UNLOCK_ALL", ex);
                    BabelContext.Dialog.Show( ex.Message);
                }
            }
        }
        /// <summary>
        /// Releases locks for the given containers by barcode and container id. An empty list sends
        /// an empty array.
        /// </summary>
        public void UnlockContainers(List<IContainer> containers)
        {
            // initialize wsdl interface
            InitSapWas();
            // The array is sized to the list count and filled through the running index i, in list
            // order.
            ZMCT_S_CONT_IDENTIFICATION[] cont = new ZMCT_S_CONT_IDENTIFICATION[containers.Count];
            BAPIRET2[] returnValue = new BAPIRET2[0];

            int i = 0;
            foreach (IContainer release in containers)
            {
                cont[i] = new ZMCT_S_CONT_IDENTIFICATION();
                cont[i].BARCODE = release.Barcode;
                cont[i].CONTAINERID = release.ContainerId;
                i++;
            }

            try
            {
                log.Debug("Start: Z_MCT_SOAP_UNLOCK_CONTAINERS");
                sapwas.Z_MCT_SOAP_UNLOCK_CONTAINERS(sessionId, ref cont, ref returnValue);
                log.Debug("End:   Z_MCT_SOAP_UNLOCK_CONTAINERS");
            }
            catch (WasConnectionErrorException )
            { /* no connection, eat exception */ }
            catch (Exception ex)
            {
                log.Error("Exception: Z_MCT_SOAP_UNLOCK_CONTAINERS", ex);
                BabelContext.Dialog.Show( ex.Message);
            }

            // Checked even after a caught exception. In that case returnValue is the empty array
            // created above unless the service had already changed it.
            if (returnValue.Length > 0)
            {
                BabelContext.Dialog.Show( StringUtil.FormatMessages(returnValue));
                HandleBrokenSession(new ReturnParam(returnValue[0]));
            }
        }
        /// <summary>
        /// Locks a shipment's deliveries, or a single delivery, for picking under the session id.
        /// Returns false on any exception or returned message.
        /// </summary>
        public bool Lock4Picking(IDeliverable deliverable)
        {
            string shipmentId = string.Empty;
            List<ZMCT_S_DELIVERY> deliveryList = new List<ZMCT_S_DELIVERY>();
            ZMCT_S_DELIVERY[] deliveries = new ZMCT_S_DELIVERY[0];
            BAPIRET2[] errMsg = new BAPIRET2[0];

            // initialize wsdl interface
            InitSapWas();

            // A shipment sends its number and all its deliveries. Any other deliverable is read as
            // one Delivery, with the shipment id left empty.
            if (deliverable is Vallalor.Babel.BO.Shipment)
            {
                Shipment shipment = deliverable as Vallalor.Babel.BO.Shipment;
                shipmentId = shipment.Number;

                foreach (Delivery delivery in shipment.Deliveries)
                {
                    deliveryList.Add(delivery.DeliveryData);
                }
            }
            else
            {
                Delivery delivery = deliverable as Delivery;
                deliveryList.Add(delivery.DeliveryData);
            }

            deliveries = deliveryList.ToArray();

            try
            {
                log.Debug("Start: Z_MCT_SOAP_LOCK4PICKING");
                sapwas.Z_MCT_SOAP_LOCK4PICKING(sessionId, shipmentId, ref deliveries, ref errMsg);
                log.Debug("End:   Z_MCT_SOAP_LOCK4PICKING");
            }
            catch (WasConnectionErrorException )
            {
                return false;
            }
            catch (Exception ex)
            {
                log.Error("Exception: Z_MCT_SOAP_LOCK4PICKING", ex);
                BabelContext.Dialog.Show( ex.Message);
                return false;
            }
            
            if (errMsg.Length > 0)
            {
                BabelContext.Dialog.Show( StringUtil.FormatMessages(errMsg));
                HandleBrokenSession(new ReturnParam(errMsg[0]));
                return false;
            }

            return true;
        }
        #endregion Public methods
        #region Protected
        /// <summary>
        /// Looks up one container by barcode in local persistence. It returns a one-element list or
        /// throws NoContainerFoundException, so callers never get an empty list.
        /// </summary>
        protected List<IContainer> GetSavedContainer(string barcode)
        {
            List<IContainer> containers = new List<IContainer>();
            log.InfoFormat("GetSavedContainer: barcode {0}", barcode);

            IContainer container = PersistenceConnection.Instance.GetContainer(barcode);
            if (container != null)
            {
                containers.Add(container);
                return containers;
            }

            log.Debug("GetSavedContainer: no container found");
            throw new NoContainerFoundException();
        }

        /// <summary>
        /// Looks up an offline container by barcode, first in local persistence and then, for stock
        /// deliveries, through the plant-and-company overload. On failure it returns null and
        /// leaves an error in the returnParam field for the caller to read.
        /// </summary>
        public OfflineContainer GetOfflineContainer(string barcode)
        {
            log.InfoFormat("GetOfflineContainer: barcode {0}", barcode);
            OfflineContainer offlineContainer = PersistenceConnection.Instance.GetOfflineContainer(barcode);

            if (offlineContainer != null)
            {
                return offlineContainer;
            }

            // The second lookup runs only for stock or stock cost-center deliveries. It also needs
            // either a live wireless connection, or a setup where wireless is not required and the
            // OFFLINE_3G_NO_SERVER_ACCESS parameter is not active.
            if ((SelectedDelivery.IsStock || SelectedDelivery.IsStockCC) && (
                BabelContext.WirelessConnection.HasConnection() ||
                (BabelContext.BabelConfig.WirelessNeeded == false &&
                !User.ParameterActive("OFFLINE_3G_NO_SERVER_ACCESS"))))
            {
                if (selectedDelivery.Items.Count > 0)
                {
                    // The receiving plant is taken from the first delivery item, so a delivery
                    // without items skips this lookup.
                    offlineContainer = GetOfflineContainer(barcode, (selectedDelivery.Items[0] as DeliveryItem).ReceivingPlant, SelectedDelivery.BuKrs);
                    if (offlineContainer != null)
                    {
                        return offlineContainer;
                    }
                }
            }

            returnParam = new ReturnParam();
            returnParam.Type = ReturnParam.Error;
            // An empty barcode means the search was by container id, so the error names the id and
            // not the barcode.
            if (barcode.Equals(String.Empty))
            {
                returnParam.SetError(ErrorType.ContainerNotFoundForId, "ZMCT_MESSAGE");
                returnParam.Message = manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_ID");
            }
            else
            {
                returnParam.SetError(ErrorType.ContainerNotFoundForBarcode, "ZMCT_MESSAGE");
                returnParam.Message = manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE");
            }

            log.Debug("GetOfflineContainer: no container found");
            return null;
        }

        /// <summary>
        /// Returns a product with the specified productNumber for the currently logged in User.
        /// </summary>

        public Product GetProduct(String productNumber) 
        {
            // The persistence key joins company code and product number with '#'. For example,
            // company 1000 and product A1 give "1000#A1", so the same product number under
            // different companies yields separate entries.
            String key = user.CompanyCode + "#" + productNumber;

            Product product = PersistenceConnection.Instance.GetProduct(key);
            if (product != null)
            {
                return product;
            }

            return null;
        }

        /// <summary>
        /// Clears the per-process working state kept by the session so a new online login starts
        /// fresh. The stock object is rebuilt with the user's AVAILABILITY_CHECK parameter.
        /// </summary>
        public void ResetForOnlineLogin()
        {
            stock = new Stock(user.ParameterActive("AVAILABILITY_CHECK"));

            templateContainer = null;

            actualBookingDate = string.Empty;
            actualFillingProduct = string.Empty;
            actualFillingStation = string.Empty;
            actualSalesOffice = string.Empty;

            ContainerListProcess = new ContainerListProcess();
            CheckFillingProcess = new CheckFillingProcess();
            testing = null;
            FillBatch = null;
            actualProductSearchParameter = null;
            actualInventoryNumber = string.Empty;
            actualAvailableBatchs = null;
            nextImpDate = string.Empty;
            scheduledTestDate = string.Empty;
            tempInventory = null;
            sortingTitle = string.Empty;
        }

        protected void SetIgnoreConnectionError()
        {
            // Writes to the protocol options, so it has to run after InitSapWas, whose Reset would
            // otherwise replace the value.
            sapwas.SapProtocolOptions.IgnoreConnectionError = IgnoreSapConnectionError;
        }

        /// <summary>
        /// Sets whether retries are delayed and whether the retry message is extended. It must be
        /// called after InitSapWas for the same reason.
        /// </summary>
        protected void SetDelayedRetry( Boolean delayedRetry, Boolean extandedMessage )
        {
            sapwas.SapProtocolOptions.DelayRetry = delayedRetry;
            sapwas.SapProtocolOptions.ExtendRetryMessage = extandedMessage;
        }

        /// <summary>
        /// Points the shared sapwas proxy at targetUrl with the configured credentials and a fixed
        /// timeout. It resets the protocol options, so settings from an earlier call do not carry
        /// over.
        /// </summary>
        protected void InitSapWas()
        {
            sapwas.Credentials = config.Credentials;
            sapwas.Url = targetUrl;
            sapwas.Timeout = 1000000;
            sapwas.SapProtocolOptions.Reset();
        }

        /// <summary>
        /// Configures the second proxy from the configured SOAP base address. PreAuthenticate makes
        /// the client send credentials with the first request and not wait for an authentication
        /// challenge.
        /// </summary>
        protected void InitSapWasSoap()
        {
            sapwasSoap.Credentials = config.Credentials;
            sapwasSoap.Url = BabelContext.BabelConfig.SoapAdressBase;
            sapwasSoap.Timeout = 1000000;
            sapwasSoap.PreAuthenticate = true;
        }
        #endregion Protected
    }
}
