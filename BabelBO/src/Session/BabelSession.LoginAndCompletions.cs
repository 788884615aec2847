/*
 * Wraps the remote ERP web-service calls that the session makes to log in and out, set container
 * data, and complete fillings, LIMS data, toll manufacturing and analyses. Each method builds
 * request arrays from the business objects. It calls InitSapWas before using the shared sapwas
 * proxy and passes the shared sessionId, which an online Open sets and Close ends. Failures mostly
 * follow one pattern: a connection error returns false with no dialog, any other exception is
 * logged and shown, and a non-empty message array is shown and often handed to HandleBrokenSession
 * before returning false. Open also fills the shared user and Plant state that later calls read,
 * such as user.UserId in CompleteFilling.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;

using Vallalor.Babel.BO;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Util;
using Vallalor.Babel.Process;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.Session
{
    /// <summary>
    /// Babel- Session für Vergabe der Rootdefinitionen 
    /// </summary>
    public partial class BabelSession
    {
        /// <summary>
        /// Sends one container's RFID tag to the ERP under the current session. It returns true
        /// only when the call throws nothing and the message array comes back empty. Any returned
        /// message counts as failure: it is shown, and the first entry goes to HandleBrokenSession.
        /// </summary>
        public bool SetRfidTag(string containerId, string rfidTag)
        {
            // The empty array is what the ref argument carries in; the service replaces it, and
            // only a non-empty result marks an error.
            BAPIRET2[] returnStructure = new BAPIRET2[0];
            // Prepares the shared sapwas proxy, so it has to run before the service call below.
            InitSapWas();
            try
            {
                log.Debug(string.Format("Start: Z_MCT_SOAP_SET_RFID_TAG - ID {0}, Tag {1}", containerId, rfidTag));
                sapwas.Z_MCT_SOAP_SET_RFID_TAG(containerId, rfidTag, sessionId, ref returnStructure);
                log.Debug("End:   Z_MCT_SOAP_SET_RFID_TAG");
            }
            catch (Exception ex)
            {
                // A connection error is neither logged nor shown here; the caller sees the same
                // false return as for any other exception.
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_SET_RFID_TAG", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return false;
            }
            if (returnStructure.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(returnStructure));
                // Only the first returned message is examined to decide whether the session itself
                // is broken.
                HandleBrokenSession(new ReturnParam(returnStructure[0]));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets one testing date for a whole list of containers in a single call. Each container
        /// contributes only its ContainerId, in list order. An empty list still makes the call,
        /// with a zero-length array.
        /// </summary>
        public bool SetTestingDate(List<IContainer> containers, string testingDate)
        {
            BAPIRET2[] returnStructure = new BAPIRET2[0];
            // Sized exactly to the list, so every slot is filled by the loop below.
            ZMCT_S_CONT_IDENTIFICATION[] containerSoap = new ZMCT_S_CONT_IDENTIFICATION[containers.Count];
            for (int i = 0; i < containers.Count; i++)
            {
                containerSoap[i] = new ZMCT_S_CONT_IDENTIFICATION();
                containerSoap[i].CONTAINERID = containers[i].ContainerId;
            }

            InitSapWas();
            try
            {
                log.Debug("Start: Z_MCT_SOAP_SET_TESTING_DATE");
                // containerSoap is passed by ref, so the service may replace it, but its returned
                // content is not read afterwards.
                sapwas.Z_MCT_SOAP_SET_TESTING_DATE(testingDate, sessionId, ref containerSoap, ref returnStructure);
                log.Debug("End:   Z_MCT_SOAP_SET_TESTING_DATE");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Debug("Exception: Z_MCT_SOAP_SET_TESTING_DATE", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return false;
            }
            if (returnStructure.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(returnStructure));
                HandleBrokenSession(new ReturnParam(returnStructure[0]));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts a new session
        /// </summary>
        public bool Open(string userId, string encryptedPasswd, string passwd, string plant, string restartFlag, bool fromOffline)
        {
            // Logs in either online, through the start-session service, or offline, against the
            // scanned offline ticket. The offline branch returns early. The online branch goes on
            // to classify messages, build the user, choose the plant and load the configuration.
            InitSapWas();
            ZMCT_S_SOAP_USER_AUTH[] userAuthSoap = new ZMCT_S_SOAP_USER_AUTH[0];
            BAPIRET2[] returnStructure = new BAPIRET2[0];
            ZMCT_S_USER_ALTERNATIVE[] wsUser = new ZMCT_S_USER_ALTERNATIVE[0];
            // When fromOffline is true, this keeps the parameters of the user read from the
            // offline ticket, so they can be re-added after the online user object replaces that
            // user.
            List<Parameter> existingParameterValues = null;

            try
            {
                if (BabelIsOnline)
                {
                    try
                    {
                        log.InfoFormat("Start Z_MCT_SOAP_START_SESSION (user {0})", userId);
                        // With fromOffline, an empty update component and version are sent instead
                        // of the configured ones. The returned string becomes the sessionId that
                        // every later call in this class passes on.
                        sessionId = sapwas.Z_MCT_SOAP_START_SESSION_ALTER(string.Empty,
                                                                    fromOffline ? string.Empty : BabelContext.BabelConfig.UpdateComponent,
                                                                    encryptedPasswd,
                                                                    restartFlag,
                                                                    userId,
                                                                    babelUser,
                                                                    fromOffline ? string.Empty : BabelContext.BabelConfig.Version,
                                                                    plant,
                                                                    ref userAuthSoap,
                                                                    ref returnStructure,
                                                                    ref wsUser);
                        log.Debug("End: Z_MCT_SOAP_START_SESSION");
                    }
                    catch (Exception ex)
                    {
                        if (!(ex is WasConnectionErrorException))
                        {
                            log.Error("Exception: Z_MCT_SOAP_START_SESSION", ex);                            
                            BabelContext.Dialog.Show(ex.Message);
                        }
                        return false;
                    }
                }
                else
                {
                    log.InfoFormat("Start: Offline Login (user {0})", userId);

                    // Offline login compares the user id and the plain password with the scanned
                    // ticket; encryptedPasswd is not used in this branch.
                    if (scannedOfflineTicket.User.UserId.Equals(userId) && scannedOfflineTicket.User.Password.Equals(passwd))
                    {

                        Plant = scannedOfflineTicket.Plant;
                        user = scannedOfflineTicket.User;

                        // BarcodeFormatter settings are static, so the ticket user's parameters
                        // here affect all later barcode formatting.
                        BarcodeFormatter.TemporaryBarcodePrefix = scannedOfflineTicket.User.GetParameterValue("TEMP_BC_PREFIX");
                        BarcodeFormatter.AddEanPrefix = scannedOfflineTicket.User.ParameterActive("EAN_ADD_PREFIX");

                        stock = new Stock(false);

                        LastSyncTimeStamp lastSyncTimeStamp = PersistenceConnection.Instance.GetLastSyncTimeStamp(scannedOfflineTicket.User.CompanyCode);

                        if (lastSyncTimeStamp != null)
                        {
                            // The stored timestamp is a tick count held as text. long.Parse throws
                            // on anything else, and the general catch below turns that into a
                            // dialog and a false return.
                            DateTime date = new DateTime(long.Parse(lastSyncTimeStamp.TimeStamp));
                            // The device clock is set to the last sync time only when that time is
                            // later than now shifted by timestamp2actualDateDifference months. For
                            // example, if that field holds -1, any sync time later than one month
                            // before now is applied.
                            if (date.Ticks > DateTime.Now.AddMonths(timestamp2actualDateDifference).Ticks)
                            {
                                BabelContext.Timer.SetDeviceTime(date);
                            }
                        }

                        log.Debug("End: Offline Login");
                        return true;
                    }
                    else
                    {
                        BabelContext.Dialog.Show(manager.GetString("ERROR_WRONG_PASSWD"));
                        // After the dialog is shown, this exception passes unchanged through the
                        // first catch below, so the caller can react to a rejected login.
                        throw new WrongUsernamePasswdException();
                    }
                }
            }
            catch (WrongUsernamePasswdException)
            {
                // Rethrown so callers can tell a rejected login apart from a generic failure,
                // which returns false.
                throw;
            }
            catch (SystemDateTimeException ex)
            {
                // SystemDateTimeException also reaches the caller. Every other exception,
                // including any from the offline branch, is shown and becomes a false return.
                throw ex;
            }
            catch (Exception ex)
            {
                BabelContext.Dialog.Show(ex.Message);
                return false;
            }

            // Any returned message means the login was refused. Only the first entry is
            // classified, in the order below, and every branch ends in an exception.
            if (returnStructure.Length > 0)
            {
                // Stored in the shared returnParam field, not in a local variable.
                returnParam = new ReturnParam(returnStructure[0]);

                // An existing session throws with the server message plus the localized restart
                // hint, and a missing session is reported as an invalid version.
                if (returnParam.HasError(ErrorType.UserAlreadyRunsASession, "ZMCT_MESSAGE"))
                    throw new UserAlreadyRunsASession(returnParam.Message + manager.GetString("SESSION_RESTART"));
                else
                    if (returnParam.HasError(ErrorType.SessionNotExists, "ZMCT_MESSAGE"))
                        throw new InvalidVersionException();
                    else
                        if (returnParam.HasError(ErrorType.InvalidUserPlant, "AG") ||
                            returnParam.HasError(ErrorType.LoginToPlantNotAllowed, "ZMCT_MESSAGE"))
                        {
                            // Plant problems show the server's own message. Any message not
                            // matched above is treated as a wrong user name or password.
                            BabelContext.Dialog.Show(returnParam.Message);
                            throw new InvalidUserPlantException();
                        }
                        else
                        {
                            BabelContext.Dialog.Show(manager.GetString("ERROR_WRONG_PASSWD"));
                            throw new WrongUsernamePasswdException();
                        }
                    
            }

            // A login with neither a user record nor an error message still fails, returning false
            // without a dialog.
            if (wsUser.Length > 0)
            {
                // At this point user still holds the ticket user, so its parameters are saved
                // before the field is replaced.
                if (fromOffline)
                    existingParameterValues = user.Parameter;           //get all parameter from offline ticket

                user = new User(wsUser[0], userAuthSoap);
                user.Password = passwd;
            }
            else
                return false;

            // The ticket now carries the online user and the password just entered, so a later
            // offline login checks against them.
            ScannedOfflineTicket.User = user;
            // An empty FillStation leaves FillingStation null; otherwise the station is looked up
            // by that name.
            user.FillingStation = (user.FillStation.Equals(string.Empty)) ? null : GetFillingStation(user.FillStation, true, false, false);
            user.Plant = GetPlant(user.Werks);

            // A plant requested at login replaces the user's home plant only when the user's
            // credentials allow LoginToOtherPlant; otherwise the request is silently ignored.
            if (!plant.Equals(string.Empty) && user.Credentials.IsValidTransaction(Transactions.LoginToOtherPlant))
                Plant = GetPlant(plant);
            else
                Plant = user.Plant;

            // A plant that cannot be resolved aborts the login with an exception rather than a
            // false return.
            if (Plant == null)
                throw new InvalidUserPlantException();

            // A fresh online login loads configuration, parameters, order reasons and the plant
            // list from the server, and a connection error during these loads returns false. When
            // coming from offline, these loads are skipped and the saved ticket parameters are
            // copied onto the new user instead.
            if (!fromOffline)
            {
                try
                {
                    InitConfig();
                    InitParams();
                    InitOrderReasons();
                    InitPlantList();
                }
                catch (WasConnectionErrorException)
                {
                    return false;
                }
            }
            else
            {
                foreach (Parameter singleparm in existingParameterValues)
                    user.AddParameter(singleparm);
            }

            // Reached on every successful online login, including one that comes from offline.
            ResetForOnlineLogin();

            return true;
        }

        /// <summary>
        /// Ends the server session only when online and a session id exists. Errors are logged and
        /// shown but never thrown, and sessionId is not cleared here.
        /// </summary>
        public void Close()
        {
            if (BabelIsOnline && !SessionId.Equals(string.Empty))
            {
                InitSapWas();
                try
                {
                    log.Info("Start: Z_MCT_SOAP_END_SESSION");
                    sapwas.Z_MCT_SOAP_END_SESSION(sessionId);
                    log.Debug("End:   Z_MCT_SOAP_END_SESSION");
                }
                catch (Exception ex)
                {
                    if (!(ex is WasConnectionErrorException))
                    {
                        log.Error("Exception: Z_MCT_SOAP_END_SESSION", ex);
                        BabelContext.Dialog.Show(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Diagnostic call that asks the server to wait secondsToWait, optionally also for the ERP.
        /// Any exception is only logged, so the summary dialog at the end always appears.
        /// </summary>
        public void CheckServerTimeout(string waitForErp, decimal secondsToWait)
        {
            BAPIRET2[] returnStructure = new BAPIRET2[0];
            DateTime t1 = System.DateTime.Now;

            InitSapWas();
            try
            {
                log.Error("Start: Z_MCT_SOAP_CHECK_SERVERTIMEOUT");
                sapwas.Z_MCT_SOAP_CHECK_SERVERTIMEOUT(secondsToWait, waitForErp, ref returnStructure);
            }
            catch (Exception ex)
            {
                log.Error("Exception: Z_MCT_SOAP_CHECK_SERVERTIMEOUT", ex);
            }
            if (returnStructure.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(returnStructure));
            }
            // The summary reports waitForErp as True for any non-empty string: "X" gives True, and
            // an empty string gives False.
            BabelContext.Dialog.Show("Server timeout check done.\nWait for ERP: " + ((waitForErp.Equals(string.Empty)) ? false.ToString() : true.ToString()) + "\nSeconds to wait: " + secondsToWait.ToString());
        }

        /// <summary>
        /// Packs one fill batch into the arrays of a single complete-filling call:
        /// pallet-to-cylinder links, one batch item per filling, and a container list of pallets
        /// followed by tracked containers. It returns true only when both message arrays come back
        /// empty.
        /// </summary>
        public bool CompleteFilling(FillBatch fillBatch)
        {
            List<Filling> fillings = fillBatch.GetFillings();
            List<Pallet> pallets = fillBatch.Pallets;

            ZMCT_S_FILLBATCH_ITEM[] fillBatchItemSoap = new ZMCT_S_FILLBATCH_ITEM[fillings.Count];
            ZMCT_S_CONCONTENT_BC[] containerContent = new ZMCT_S_CONCONTENT_BC[0];
            // containerList receives pallets first and then each filling's tracked containers;
            // countContent is the shared write index across both loops.
            ZMCT_S_FILLBATCHITEM_CONTAINER[] containerList = new ZMCT_S_FILLBATCHITEM_CONTAINER[fillBatch.Container.Count + pallets.Count];
            BAPIRET2[] mesg = new BAPIRET2[0];
            BAPIRET2[] returnStructure = new BAPIRET2[0];

            int countContainer = 0;
            int countContent = 0;

            // The first pass counts cylinders to size containerContent and writes each pallet into
            // containerList. For example, two pallets with 3 and 4 cylinders leave countContainer
            // at 7 and countContent at 2.
            foreach (Pallet pallet in pallets)
            {
                countContainer = countContainer + pallet.Cylinder.Count;

                //Pallets are transfered via the Syntax used for standard containers:
                containerList[countContent] = new ZMCT_S_FILLBATCHITEM_CONTAINER();
                containerList[countContent].PROCESS_ORDER = string.Empty;
                containerList[countContent].BARCODE = pallet.Barcode;
                containerList[countContent].CONTAINERID = pallet.ContainerId;
                countContent++;
            }
            containerContent = new ZMCT_S_CONCONTENT_BC[countContainer];

            // Reset so it can serve as the write index for the content rows; the second pass
            // writes exactly as many rows as the first pass counted.
            countContainer = 0;
            foreach (Pallet pallet in pallets)
            {
                foreach (Cylinder cylinder in pallet.Cylinder)
                {
                    containerContent[countContainer] = new ZMCT_S_CONCONTENT_BC();
                    containerContent[countContainer].BARCODE_SUPER = pallet.Barcode;
                    containerContent[countContainer].BARCODE_SUB = cylinder.Barcode;
                    countContainer++;
                }
            }

            
            int position = 0;
            foreach (Filling filling in fillings)
            {
                fillBatchItemSoap[position] = new ZMCT_S_FILLBATCH_ITEM();
                fillBatchItemSoap[position].PROCESS_ORDER = filling.ProcessOrder.ProcessOrderNumber;
                fillBatchItemSoap[position].MATNR = filling.Product.ProductNumber;
                fillBatchItemSoap[position].WERKS = filling.ProcessOrder.Werks;
                fillBatchItemSoap[position].LGORT = fillBatch.StorageLocation.Number;
                fillBatchItemSoap[position].STOCKTYPE = filling.ProcessOrder.StockType;
                fillBatchItemSoap[position].AUART = filling.ProcessOrder.Auart;
                fillBatchItemSoap[position].BATCH = fillBatch.BatchNumber;
                // Boolean flags are sent as "X" for true and as an empty string for false; KZKFG,
                // IS_CONSUMPTION_ONLY and BWTTY all follow this rule.
                fillBatchItemSoap[position].KZKFG = (filling.Product.IsConfigurable) ? "X" : string.Empty;
                fillBatchItemSoap[position].BUDAT = fillBatch.BookingDate;
                fillBatchItemSoap[position].USERNAME = user.UserId;

                // For cylinder or bundle products that have containers attached, the container
                // count is sent. For example, 12 attached cylinders send 12 whatever
                // FilledQuantity holds; in every other case FilledQuantity is sent.
                fillBatchItemSoap[position].FILLED_QUANTITY = ((filling.Product.IsCylinder || filling.Product.IsBundle) && filling.Container.Count > 0) ? filling.Container.Count : filling.FilledQuantity;
                fillBatchItemSoap[position].RESIDUAL_QUANTITY = filling.ResidualQuantity;
                fillBatchItemSoap[position].MATNR_CONSUMED = filling.ProcessOrder.MatnrConsumed;
                fillBatchItemSoap[position].QUANT_CONSUMED_BME = filling.ProcessOrder.QuantConsumedBme;
                fillBatchItemSoap[position].QUANT_CONSUMED_EME = filling.ProcessOrder.QuantConsumedEme;
                fillBatchItemSoap[position].AMEIN = filling.ProcessOrder.Amein;
                fillBatchItemSoap[position].MEINS = filling.ProcessOrder.Meins;
                fillBatchItemSoap[position].ORDER_NUMBER = filling.ProcessOrder.OrderNumber;
                fillBatchItemSoap[position].ORDER_POSITION = filling.ProcessOrder.OrderPosition;
                fillBatchItemSoap[position].IS_CONSUMPTION_ONLY = (filling.ConsumptionOnly) ? "X" : string.Empty;
                fillBatchItemSoap[position].LIQUID2GAS = filling.ProcessOrder.Liquid2Gas;
                fillBatchItemSoap[position].PSMNG = filling.ProcessOrder.OrderQuantity;
                fillBatchItemSoap[position].LGORT_EMPTY = filling.ProcessOrder.EmptyStorageLocation;
                fillBatchItemSoap[position].LGORT_CONSUMED = filling.ProcessOrder.StorageLocationConsumed;
                fillBatchItemSoap[position].BWTTY = (filling.Product.IsSplitValuation) ? "X" : string.Empty;
                position++;

                #region Buffer für serialisierte Gaffiinen
                // Only tracked, non-empty products add their containers, and not when the batch
                // treats tracked products as untracked. These entries continue after the pallets
                // in containerList.
                if (filling.Product.IsTracked && !filling.Product.IsEmpty && !fillBatch.TrackedUsedAsUntracked)
                {
                    foreach (IBatchable cylinder in filling.Container)
                    {
                        containerList[countContent] = new ZMCT_S_FILLBATCHITEM_CONTAINER();
                        containerList[countContent].PROCESS_ORDER = filling.ProcessOrder.ProcessOrderNumber;
                        containerList[countContent].CONTAINERID = cylinder.ContainerId;
                        containerList[countContent].BARCODE = cylinder.Barcode;
                        countContent++;
                    }
                }
                #endregion
            }
            InitSapWas();
            // allow long wait for erp and short wait and return
            SetDelayedRetry(false, true);
            try
            {
                // The log shows the product number when a product is specified, and the product
                // group's gas code otherwise.
                log.InfoFormat("Start: Z_MCT_SOAP_COMPLETE_FILLING (fillstation {0}, product(-group) {1})", fillBatch.FillingStation.FillStation,
                               fillBatch.IsProductSpecified ? fillBatch.Product.ProductNumber : fillBatch.ProductGroup.GasCode);
                sapwas.Z_MCT_SOAP_COMPLETE_FILLING(fillBatch.FillingStation.FillStation,
                                                   sessionId,
                                                   ref containerContent,
                                                   ref mesg,
                                                   ref fillBatchItemSoap,
                                                   ref containerList,
                                                   ref returnStructure);
                log.Debug("End:   Z_MCT_SOAP_COMPLETE_FILLING");
            }
            catch (Exception ex2)
            {
                if (!(ex2 is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_COMPLETE_FILLING", ex2);
                    BabelContext.Dialog.Show(ex2.Message);
                }
                return false;
            }
            // mesg is checked first. When it is non-empty, the method returns false without the
            // broken-session check.
            if (mesg.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(mesg));
                return false;
            }
            if (returnStructure.Length > 0)
            {
                // Here the broken-session check runs before the dialog is shown.
                HandleBrokenSession(new ReturnParam(returnStructure[0]));
                BabelContext.Dialog.Show(Util.StringUtil.FormatMessages(returnStructure));
                return false;
            }
            return true;
        }
        

        /// <summary>
        /// Sends one LIMS record per container of the batch's filling, each carrying the filling's
        /// sales order number and sales item. It returns false on an exception or on any returned
        /// message.
        /// </summary>
        public bool CompleteLims(LimsFillBatch limsFillBatch)
        {
            LimsFilling filling = limsFillBatch.Filling;
            // The loop writes one entry per element of filling.Container, so the array length from
            // CountCylinder has to cover that count.
            ZMCT_S_LIMS_PREPDATA[] limsdata = new ZMCT_S_LIMS_PREPDATA[limsFillBatch.CountCylinder()];
            BAPIRET2[] returnStructure = new BAPIRET2[0];



            int position = 0;
            foreach (IBatchable cylinder in filling.Container)
            {
                limsdata[position] = new ZMCT_S_LIMS_PREPDATA();
                limsdata[position].ORDER_NUMBER = filling.SalesOrderNumber;
                limsdata[position].ORDER_ITEM = filling.SalesItem;
                limsdata[position].CONTAINERID = cylinder.ContainerId;
                position++;
            }
            InitSapWas();
            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_COMPLETE_LIMS (sessionId {0})", sessionId);
                sapwas.Z_MCT_SOAP_COMPLETE_LIMS(sessionId, ref limsdata, ref returnStructure);
                log.Debug("End:   Z_MCT_SOAP_COMPLETE_LIMS");
            }
            catch (Exception ex2)
            {
                if (!(ex2 is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_COMPLETE_LIMS", ex2);
                    BabelContext.Dialog.Show(ex2.Message);
                }
                return false;
            }
            if (returnStructure.Length > 0)
            {
                HandleBrokenSession(new ReturnParam(returnStructure[0]));
                BabelContext.Dialog.Show(Util.StringUtil.FormatMessages(returnStructure));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Books a toll-manufacturing purchase order together with an optional pallet. Each item
        /// contributes its picked containers, or, when it has none but a positive actual quantity,
        /// its untracked mass-product quantities. Items with neither send nothing.
        /// </summary>
        public bool CompleteTollManufacturing(PurchaseOrder purchaseOrder, Pallet pallet)
        {
            InitSapWas();

            var pocSoapList = new List<ZMCT_S_PO_ITEM_CONTAINER>();
            var pocSoapArray = new ZMCT_S_PO_ITEM_CONTAINER[0];
            var pcSoapList = new List<ZMCT_S_CONCONTENT_BC>();
            var pcSoapArray = new ZMCT_S_CONCONTENT_BC[0];
            var pmqSoapList = new List<ZMCT_S_PO_ITEM_MASSPROD_QUAN>();
            var pmqSoapArray = new ZMCT_S_PO_ITEM_MASSPROD_QUAN[0];
            var ibSoapList = new List<ZMCT_ICEBINDATA>();
            var ibSoapArray = new ZMCT_ICEBINDATA[0];
            var returnStructure = new BAPIRET2[0];
            var returnErpMessage = new BAPIRET2[0];

            foreach (PurchaseOrderItem purchaseOrderItem in purchaseOrder.Items)
            {
                if (purchaseOrderItem.PickedContainerCount > 0)
                {
                    // use container
                    for (var j = 0; j < purchaseOrderItem.PickedContainerCount; j++)
                    {
                        var pocSoap = new ZMCT_S_PO_ITEM_CONTAINER();
                        var container = purchaseOrderItem.GetPickedContainer(j);

                        pocSoap.BARCODE = container.Barcode;
                        pocSoap.PO_ITEM = purchaseOrderItem.ItemNumber;
                        pocSoap.MATNR_FULL = container.MatNrFull;
                        pocSoap.MATNR_EMPTY = container.MatNrEmpty;

                        // Batch and best-before date are filled only for containers that implement
                        // IBatchable; other containers leave these fields unset.
                        var batchable = container as IBatchable;
                        if (batchable != null)
                        {
                            pocSoap.BATCH = batchable.BatchNumber;
                            pocSoap.BESTBEFOREDATE = batchable.BestBeforeDate;
                        }

                        // "01" marks an empty container whose LockNumber is not the empty string,
                        // and "02" covers everything else. A null LockNumber also counts as set
                        // here, because string.Empty.Equals(null) is false.
                        pocSoap.MOVEMENTSTATUS = (container.IsEmpty && !string.Empty.Equals(container.LockNumber)) ? "01" : "02";
                        pocSoapList.Add(pocSoap);

                        // Ice bins additionally send their IceBinData in a separate array.
                        var iceBin = container as IceBin;
                        if (iceBin != null)
                        {
                            ibSoapList.Add(iceBin.IceBinData);
                        }
                    }
                }
                else if (purchaseOrderItem.QuantityActual > 0)
                {
                    // use mass product
                    foreach (IUntracked pickedMassProduct in purchaseOrderItem.Untracked)
                    {
                        var pmqSoap = new ZMCT_S_PO_ITEM_MASSPROD_QUAN();
                        pmqSoap.PO_ITEM = purchaseOrderItem.ItemNumber;
                        pmqSoap.QUANTITY = pickedMassProduct.Quantity;
                        pmqSoap.UNIT = purchaseOrderItem.Unit;
                        pmqSoap.BATCH = pickedMassProduct.BatchNumber;
                        pmqSoap.BESTBEFOREDATE = pickedMassProduct.BestBeforeDate;
                        pmqSoapList.Add(pmqSoap);
                    }
                }
            }

            // With no pallet, the pallet-content array is sent empty.
            if (pallet != null)
            {
                foreach (var cylinder in pallet.Cylinder)
                {
                    var pcSoap = new ZMCT_S_CONCONTENT_BC();
                    pcSoap.BARCODE_SUPER = pallet.Barcode;
                    pcSoap.BARCODE_SUB = cylinder.Barcode;
                    pcSoapList.Add(pcSoap);
                }
            }

            pocSoapArray = pocSoapList.ToArray();
            pmqSoapArray = pmqSoapList.ToArray();
            ibSoapArray = ibSoapList.ToArray();
            pcSoapArray = pcSoapList.ToArray();

            // The checker values come from the first item only: its first picked container's id,
            // or its material number when nothing was picked. With no items, both stay empty.
            var checkerParameter1 = string.Empty;
            var checkerParameter2 = string.Empty;
            if (purchaseOrder.Items.Count > 0)
            {
                if (purchaseOrder.Items[0].PickedContainerCount > 0)
                {
                    checkerParameter1 = purchaseOrder.Items[0].GetPickedContainer(0).ContainerId;
                }
                else
                {
                    checkerParameter2 = purchaseOrder.Items[0].MatNr;
                }
            }

            InitSapSoapChecker("Z_MCT_SOAP_CHECK_TOLLM_PROCESS", new[] { checkerParameter1, checkerParameter2 });

            // allow long wait for erp and short wait and return
            SetDelayedRetry(false, true);
            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_COMPLETE_TOLLMA (Order {0})", purchaseOrder.Number);
                sapwas.Z_MCT_SOAP_COMPLETE_TOLLMA(
                    purchaseOrder.Date,
                    purchaseOrder.Number,
                    purchaseOrder.RefDocNo,
                    sessionId,
                    ref pcSoapArray,
                    ref returnStructure,
                    ref ibSoapArray,
                    ref pocSoapArray,
                    ref pmqSoapArray,
                    ref returnErpMessage);
                log.Debug("End:   Z_MCT_SOAP_COMPLETE_TOLLMA");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_COMPLETE_TOLLMA", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                return false;
            }

            // ERP messages make the call fail only when HandleBrokenSession returns false;
            // otherwise the method continues and still returns true.
            if (returnErpMessage.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(returnErpMessage));

                // check if we have to handle a broken session
                if (!HandleBrokenSession(new ReturnParam(returnErpMessage[0])))
                    return false;
            }

            // Messages in returnStructure are shown but never change the true result.
            if (returnStructure.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(returnStructure));
            }

            return true;
        }
        
        /// <summary>
        /// Completes an analysis by sending its value, result and dew point along with
        /// goods-movement items, their picked containers, untracked fill data and inspection
        /// characteristic values. Either message array makes it return false, and no broken-session
        /// check is made.
        /// </summary>
        public bool CompleteAnalysis(Analysing analysing)
        {
            BAPIRET2[] returnErpMessage = new BAPIRET2[0];
            BAPIRET2[] returnStructure = new BAPIRET2[0];

            List<ZMCT_S_GM_ITEM_SOAP> gmItemSoap = new List<ZMCT_S_GM_ITEM_SOAP>();
            List<ZMCT_S_GM_ITEM_CONTAINER> gmItemCont = new List<ZMCT_S_GM_ITEM_CONTAINER>();
            List<ZMCT_FILLUNTRACK> fillUntrack = new List<ZMCT_FILLUNTRACK>();
            List<ZMCT_S_INSPCHAR_VALUE> inspCharVal = new List<ZMCT_S_INSPCHAR_VALUE>();

            ZMCT_S_GM_ITEM_CONTAINER[] gmItemContSoap = new ZMCT_S_GM_ITEM_CONTAINER[0];
            ZMCT_S_GM_ITEM_SOAP[] gmItemSoapArr = new ZMCT_S_GM_ITEM_SOAP[0];
            ZMCT_FILLUNTRACK[] fillUntrackSoap = new ZMCT_FILLUNTRACK[0];
            ZMCT_S_INSPCHAR_VALUE[] inspCharValSoap = new ZMCT_S_INSPCHAR_VALUE[0];

            foreach (GMItem analysingGmItem in analysing.GoodsMovement.Items)
            {
                // The item's itemData structure is sent as it is, so it must already hold the
                // request fields.
                gmItemSoap.Add(analysingGmItem.itemData);

                for (var j = 0; j < analysingGmItem.PickedContainerCount; j++)
                {
                    var container = analysingGmItem.GetPickedContainer(j);

                    var gmContainer = new ZMCT_S_GM_ITEM_CONTAINER();
                    gmContainer.BARCODE = container.Barcode;
                    gmContainer.ITEM_NUMBER = analysingGmItem.ItemNumber;
                    // Every picked container is sent with movement status "01".
                    gmContainer.MOVEMENTSTATUS = "01";
                    gmItemCont.Add(gmContainer);
                }
            }

            foreach (var item in Analysing.UntrackedInfo)
            {
                fillUntrack.Add(item.FillUntrack);
            }

            foreach (var ac in analysing.AnalysisCharacteristics)
            {
                inspCharVal.AddRange(ac.InspCharValues);
            }

            gmItemSoapArr = gmItemSoap.ToArray();
            gmItemContSoap = gmItemCont.ToArray();
            fillUntrackSoap = fillUntrack.ToArray();
            inspCharValSoap = inspCharVal.ToArray();

            InitSapWas();

            // allow long wait for erp and short wait and return
            SetDelayedRetry(false, true);
            try
            {
                log.Debug("Start: Z_MCT_SOAP_COMPLETE_ANALYSIS");
                // Untracked analyses send an empty barcode. The individual-analysis flag is "X"
                // only when the product's Analysis is IndividualAnalyses.
                sapwas.Z_MCT_SOAP_COMPLETE_ANALYSIS(
                    analysing.AnalysisValue,
                    (analysing.IsUntracked) ? string.Empty : analysing.ScannedContainer.Barcode,
                    analysing.AnalysisResult,
                    (analysing.Product.Analysis.Equals(Analysis.IndividualAnalyses)) ? "X" : string.Empty,
                    SessionId,
                    analysing.DewPoint,
                    ref returnErpMessage,
                    ref inspCharValSoap,
                    ref returnStructure,
                    ref fillUntrackSoap,
                    ref gmItemSoapArr,
                    ref gmItemContSoap);
                log.Debug("End:   Z_MCT_SOAP_COMPLETE_ANALYSIS");
            }
            catch (Exception ex2)
            {
                if (!(ex2 is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_COMPLETE_ANALYSIS", ex2);
                    BabelContext.Dialog.Show(ex2.Message);
                }
                return false;
            }
            
            if (returnErpMessage.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(returnErpMessage));
                return false;
            }

            if (returnStructure.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(returnStructure));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Delegates to the two-argument overload, passing an empty list of missing movements.
        /// </summary>
        public bool CompleteSorting(IGoodsMovement goodsMovement)
        {
            return CompleteSorting(goodsMovement, new List<ZMCT_MISSING_MVT>());
        }
    }
}
