/*
 * Sends container changes, password changes and shipment load, update and pick requests to the
 * remote service through the sapwas proxy, all under the shared sessionId. Each method that
 * reaches the service first calls InitSapWas, fills request arrays and passes them by ref, then
 * treats a thrown exception or any entry in the main message array as failure. Only the first
 * returned message is handed to HandleBrokenSession. After a successful call, local objects are
 * brought in line with the service's result: new container IDs are copied back, pallet and
 * cylinder links are removed, the stored password is replaced, and ordered quantities are matched
 * to actual ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Exceptions;
using System.IO.Compression;

namespace Vallalor.Babel.Session
{
    /// <summary>
    /// Represents a workflow session in the scope of online processes for the Cd refilling and trading.
    /// </summary> 
    public partial class BabelSession
    {
        /// <summary>
        /// Saves a container using the wasservice handling session ID and user
        /// </summary>
        /// <param name="container">the container to be saves</param>
        /// <returns>success of the transaction</returns>
        public bool SaveContainerOnline(IContainer container)
        {
            //Initialise
            ZMCT_BUNDLEDATA[] bundledata = new ZMCT_BUNDLEDATA[0];
            // Every array the proxy call takes is created, even the unused ones, so the call
            // receives empty arrays rather than null; a type-specific branch below replaces the
            // relevant ones.
            ZMCT_CYLINDDATA[] cylinddataCyl = new ZMCT_CYLINDDATA[0];
            ZMCT_PALLETDATA[] pdtConatainer = new ZMCT_PALLETDATA[0];
            ZMCT_ICEBINDATA[] icebindata = new ZMCT_ICEBINDATA[0];
            // Header and identification hold exactly one slot each, for the single container being
            // saved.
            ZMCT_CONTAINDATA[] headerData = new ZMCT_CONTAINDATA[1];
            ZMCT_S_CONCONTENT_BC[] contentBCData = new ZMCT_S_CONCONTENT_BC[0];
            ZMCT_S_CONT_IDENTIFICATION[] containerIDs = new ZMCT_S_CONT_IDENTIFICATION[1];
            // The message array starts empty; after the call, any entry it holds makes the save
            // fail.
            BAPIRET2[] message = new BAPIRET2[0];

            //Complete date and user information
            if (container.ContainerId != string.Empty)
            {
                // Change date, user and type are stamped only on containers that already have an
                // ID, so a new container is sent without them. The date is formatted as two-digit
                // day, two-digit month and four-digit year separated by dots.
                container.AeDat = DateTime.Now.Date.ToString("dd.MM.yyyy");
                container.AeNam = User.UserId;
                container.AeType = babelUser;
            }
            // Because of short-circuiting, FullProduct is not read for an empty container.
            // Production order and position stay set only when the container is filled and its
            // full product is configurable.
            if (container.IsEmpty || !container.FullProduct.IsConfigurable)
            {
                //clear production data if there is no filling or changeover made
                container.AufNr = string.Empty;
                container.PosNr = string.Empty;
            }
            // Batch number and best-before date are cleared when the container is empty, when a
            // non-IceBin's full product is neither batch nor split valuated, or when an IceBin's
            // content product exists and is neither. An IceBin whose ContentProduct is null keeps
            // its batch data.
            if (container is IBatchable)
            {
                //clear batch information if there were no changes made 
                if (container.IsEmpty || ((container is IceBin == false) && !container.FullProduct.IsBatchOrSplitValuation) || ((container is IceBin) && (container as IceBin).ContentProduct != null && !(container as IceBin).ContentProduct.IsBatchOrSplitValuation))
                {
                    //clear the auto fill batch number ONLY if there are changes
                    (container as IBatchable).BatchNumber = string.Empty;
                    (container as IBatchable).BestBeforeDate = string.Empty;
                }
            }
            // The header is read only after the date, user, production and batch adjustments
            // above.
            headerData[0] = container.ContainerData;

            // For a new container the identification carries an empty ID together with its
            // barcode.
            containerIDs[0] = new ZMCT_S_CONT_IDENTIFICATION();
            containerIDs[0].CONTAINERID = container.ContainerId;
            containerIDs[0].BARCODE = container.Barcode;

            // Exactly one branch runs. Bundle and pallet each send their own record plus one
            // cylinder record and one barcode link per contained cylinder. For example, a pallet
            // holding 3 cylinders yields 3 cylinder entries and 3 content rows, each with
            // BARCODE_SUPER set to the pallet barcode. Any other container type sends only the
            // header and identification.
            if (container is Bundle)
            {
                bundledata = new ZMCT_BUNDLEDATA[1];
                bundledata[0] = (container as Bundle).BundleData;
                cylinddataCyl = new ZMCT_CYLINDDATA[(container as Bundle).Cylinder.Count];
                contentBCData = new ZMCT_S_CONCONTENT_BC[(container as Bundle).Cylinder.Count];
                for (int i = 0; i < (container as Bundle).Cylinder.Count; i++)
                {
                    // Index i keeps each cylinder record aligned with its content row.
                    cylinddataCyl[i] = (container as Bundle).Cylinder[i].CylinderData;
                    contentBCData[i] = new ZMCT_S_CONCONTENT_BC();
                    contentBCData[i].BARCODE_SUB = (container as Bundle).Cylinder[i].Barcode;
                    contentBCData[i].BARCODE_SUPER = (container as Bundle).Barcode;
                }
            }
            else if (container is Cylinder)
            {
                // A lone cylinder sends its own record and no content rows.
                cylinddataCyl = new ZMCT_CYLINDDATA[1];
                cylinddataCyl[0] = (container as Cylinder).CylinderData;
            }
            else if (container is Pallet)
            {
                pdtConatainer = new ZMCT_PALLETDATA[1];
                pdtConatainer[0] = (container as Pallet).PalletData;
                cylinddataCyl = new ZMCT_CYLINDDATA[(container as Pallet).Cylinder.Count];
                contentBCData = new ZMCT_S_CONCONTENT_BC[(container as Pallet).Cylinder.Count];
                for (int i = 0; i < (container as Pallet).Cylinder.Count; i++)
                {
                    cylinddataCyl[i] = (container as Pallet).Cylinder[i].CylinderData;
                    contentBCData[i] = new ZMCT_S_CONCONTENT_BC();
                    contentBCData[i].BARCODE_SUB = (container as Pallet).Cylinder[i].Barcode;
                    contentBCData[i].BARCODE_SUPER = (container as Pallet).Barcode;
                }

            }
            else if (container is IceBin)
            {
                // An ice bin sends its own record and no cylinder or content rows.
                icebindata = new ZMCT_ICEBINDATA[1];
                icebindata[0] = (container as IceBin).IceBinData;
            }

            InitSapWas();
            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_SET_CONTAINERS (Barcode: {0})", container.Barcode);
                // All arrays are passed by ref, so the service can return replacements. headerData
                // is read back further down to pick up a newly assigned container ID.
                sapwas.Z_MCT_SOAP_SET_CONTAINERS(sessionId,
                        ref bundledata, //nBundles
                        ref contentBCData,  //out_ZMCT_S_CONCONTENT_BC
                        ref headerData, //out_ZMCT_S_CONTAINER
                        ref containerIDs,  //out_ZMCT_S_CONT_IDENTIFICATION                  
                        ref cylinddataCyl,  //oCylinders
                        ref icebindata,
                        ref pdtConatainer, //oPallets
                        ref message);
                log.Debug("End:   Z_MCT_SOAP_SET_CONTAINERS");
            }
            catch (Exception e)
            {
                // Connection errors are neither logged nor shown here, but every exception ends
                // the save with false.
                if (!(e is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_SET_CONTAINERS", e);
                    BabelContext.Dialog.Show(e.Message);
                }
                return false;
            }

            // Any returned message fails the save, whatever its type. The result of
            // HandleBrokenSession does not change the outcome here.
            if (message.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(message));
                HandleBrokenSession(new ReturnParam(message[0]));
                return false;
            }

            if (container.ContainerId.Equals(string.Empty))
            {
                // For a new container, the ID assigned by the service is copied both to the
                // container and to its type-specific record. Later saves then see a non-empty ID
                // and stamp change data.
                container.ContainerId = headerData[0].CONTAINERID;
                if (container is Cylinder)
                    (container as Cylinder).CylinderData.CONTAINERID = headerData[0].CONTAINERID;
                else if (container is Bundle)
                    (container as Bundle).BundleData.CONTAINERID = headerData[0].CONTAINERID;
                else if (container is Pallet)
                    (container as Pallet).PalletData.CONTAINERID = headerData[0].CONTAINERID;
                else if (container is IceBin)
                    (container as IceBin).IceBinData.CONTAINERID = headerData[0].CONTAINERID;
            }

            return true;
        }

        /// <summary>
        /// Updates a container using the wasservice handling session ID and user
        /// </summary>
        /// <param name="container">the container to be updated</param>
        /// <returns>success of the transaction</returns>
        public bool UpdateContainer(IContainer container)
        {
            // Passing false means a successful update also unlinks cylinders from pallets locally.
            return UpdateContainer(container, false);
        }

        /// <summary>
        /// Updates a container using the wasservice handling session ID and user
        /// </summary>
        /// <param name="container">the container to be updated</param>
        /// <param name="noDeaggregation">if true no (de-)aggregation will take place</param>
        /// <returns>success of the transaction</returns>
        public bool UpdateContainer(IContainer container, bool noDeaggregation)
        {
            // With the parameter active and the temporary barcode flag set to "X", the flag is
            // changed to "M" and success is reported without contacting the service.
            if (user.ParameterActive("SEPARATE_UNKNOWN_CONTAINER") && container.CheckResult.TempBarcodeFlag.Equals("X"))
            {
                container.CheckResult.TempBarcodeFlag = "M";
                return true;
            }

            InitSapWas();

            //Initialise
            ZMCT_CONTAINDATA[] headerData = new ZMCT_CONTAINDATA[1];
            BAPIRET2[] message = new BAPIRET2[0];
            ZMCT_S_CONT_IDENTIFICATION[] containerIDs = new ZMCT_S_CONT_IDENTIFICATION[1];

            //Complete date and user information
            if (container.ContainerId != string.Empty)
            {
                // Same stamping rule as in SaveContainerOnline: only containers that already have
                // an ID get change date, user and type.
                container.AeDat = DateTime.Now.Date.ToString("dd.MM.yyyy");
                container.AeNam = User.UserId;
                container.AeType = babelUser;
            }

            // Unlike SaveContainerOnline, only header and identification are sent; no cylinder,
            // pallet, bundle or ice bin arrays are sent.
            headerData[0] = container.ContainerData;

            containerIDs[0] = new ZMCT_S_CONT_IDENTIFICATION();
            containerIDs[0].CONTAINERID = container.ContainerId;
            containerIDs[0].BARCODE = container.Barcode;

            try
            {
                log.DebugFormat("Start: Z_MCT_SOAP_CORRECT_CONTAINERS (Barcode {0})", container.Barcode);
                // The noDeaggregation flag is passed to the service as "X" when true and as an
                // empty string otherwise.
                sapwas.Z_MCT_SOAP_CORRECT_CONTAINERS((noDeaggregation ?"X":string.Empty), sessionId, ref headerData, ref containerIDs, ref message);
                log.Debug("End:   Z_MCT_SOAP_CORRECT_CONTAINERS");
            }
            catch (Exception e)
            {
                if (!(e is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_CORRECT_CONTAINERS", e);
                    BabelContext.Dialog.Show(e.Message);
                }
                return false;
            }

            // Any returned message fails the update before any local deaggregation takes place.
            if (message.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(message));
                HandleBrokenSession(new ReturnParam(message[0]));
                return false;
            }

            //deaggregate from pallet/cylinder if you update after removing cylinders from palletid
            if (!noDeaggregation)
            {
                // The pallet's cylinders lose their back-reference first, and the list is cleared
                // only after the loop, because removing items inside the foreach would break its
                // enumeration.
                if (container is Pallet)
                {
                    foreach (Cylinder cylinder in (container as Pallet).Cylinder)
                    {
                        cylinder.Pallet = null;
                    }
                    (container as Pallet).Cylinder.Clear();
                }
                // The cylinder is removed from its pallet's list before its Pallet link is
                // cleared, since that link is needed to reach the list; both sides end up
                // unlinked.
                if (container is Cylinder && (container as Cylinder).Pallet != null)
                {
                    (container as Cylinder).Pallet.Cylinder.Remove(container as Cylinder);
                    (container as Cylinder).Pallet = null;
                }
            }

            return true;
        }

        /// <summary>
        /// Sets the current user's password
        /// </summary>
        /// <param name="passwd">new password</param>
        /// <returns>success of the transaction</returns>
        public bool SetUserPasswd(String encryptedPasswd, String passwd)
        {
            // Any message returned by the service makes the call fail.
            BAPIRET2[] message = new BAPIRET2[0];
            InitSapWas();
            try
            {
                log.Debug("Start: Z_MCT_SOAP_SET_USER");
                // Only the encrypted form goes to the service; the plain passwd is kept locally
                // once the call succeeds.
                sapwas.Z_MCT_SOAP_SET_USER(encryptedPasswd,
                    sessionId,
                    User.UserId,
                    ref message);
                log.Debug("End:   Z_MCT_SOAP_SET_USER");
            }
            catch (Exception e)
            {
                // Connection errors are returned as false without a log entry or dialog.
                if (!(e is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_SET_USER", e);
                    BabelContext.Dialog.Show(e.Message);
                }
                return false;
            }

            if (message.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(message));
                // Any returned message fails the call; only the first message is passed on to
                // check for a broken session.
                if (!HandleBrokenSession(new ReturnParam(message[0])))
                {
                    return false;
                }
                return false;
            }

            // The stored password changes only after the call returned no messages.
            User.Password = passwd;
            return true;
        }

        /// <summary>
        /// Loads/Updates/Picks a shipment.
        /// </summary>
        /// <param name="shipment">Shipment</param>
        /// <param name="action">action can be load (03), update (05) or pick (08)</param>
        /// <param name="updateR3">if true after updating (05) the changes will be upload into R3</param>
        /// <param name="displayMessages">if true messages will be displayed in popups during online usage (else: after uploading the picked messages to R3)</param>
        /// <returns>true if shipment has been loaded, updated or picked without errors, or false for errors</returns>
        protected bool SetShipment(Shipment shipment, string action, bool updateR3, bool displayMessages)
        {
            InitSapWas();
            // success starts as true and is lowered by returned messages; some error paths return
            // or throw before it is used.
            bool success = true;
            ZMCT_S_CONCONTENT_BC[] oContentBCData = new ZMCT_S_CONCONTENT_BC[0];
            BAPIRET2[] ireturn = new BAPIRET2[0];
            BAPIRET2[] oReturn = new BAPIRET2[0];
            BAPIRET2[] SET_SHIPMENT_BAPIRET = new BAPIRET2[0];
            // The shipment header is always sent; the branches below fill the other arrays
            // depending on the action. For any other action value, they are sent empty.
            ZMCT_S_SHIPMENT[] header = new ZMCT_S_SHIPMENT[1];
            ZMCT_S_DELIVERY[] items = new ZMCT_S_DELIVERY[0];
            ZMCT_S_DELIVERYITEM[] batchesSaleContainer = new ZMCT_S_DELIVERYITEM[0];
            ZMCT_S_DELIVERYITEM_CONTAINER[] containerAssignedCyln = new ZMCT_S_DELIVERYITEM_CONTAINER[0];
            ZMCT_S_DELIVERYITEM_CONTAINER[] containerAssignedBund = new ZMCT_S_DELIVERYITEM_CONTAINER[0];
            ZMCT_S_DELIVERYITEM_MASSPROD[] oMassProdItems = new ZMCT_S_DELIVERYITEM_MASSPROD[0];
            ZMCT_S_SHIPMENT_CONTAINER[] containerInShipment = new ZMCT_S_SHIPMENT_CONTAINER[0];
            ZMCT_S_MATNR_MASSPROD_QUAN[] untrackersInShipment = new ZMCT_S_MATNR_MASSPROD_QUAN[0];
            ZMCT_S_CSERVICE_ITEM_CONTAINER[] containerAssignedService = new ZMCT_S_CSERVICE_ITEM_CONTAINER[0];

            header[0] = shipment.ShipmentData;

            if (action == ActionPickShipment)
            {
                // Picking sends one row per picked container, carrying its barcode and the
                // shipment number.
                containerInShipment = new ZMCT_S_SHIPMENT_CONTAINER[shipment.PickedContainerCount];
                for (int i = 0; i < shipment.PickedContainerCount; i++)
                {
                    containerInShipment[i] = new ZMCT_S_SHIPMENT_CONTAINER();
                    containerInShipment[i].BARCODE = shipment.GetPickedContainer(i).Barcode;
                    containerInShipment[i].SHIPMENT_NUMBER = shipment.Number;
                }
                // Untracked picked products are sent with material number, quantity, sales unit
                // and batch number.
                untrackersInShipment = new ZMCT_S_MATNR_MASSPROD_QUAN[shipment.PickedUntrackedCount];
                for (int i = 0; i < shipment.PickedUntrackedCount; i++)
                {
                    untrackersInShipment[i] = new ZMCT_S_MATNR_MASSPROD_QUAN();
                    untrackersInShipment[i].MATNR = shipment.GetPickedUntracked(i).Product.ProductNumber;
                    untrackersInShipment[i].QUANTITY = shipment.GetPickedUntracked(i).Quantity;
                    untrackersInShipment[i].UNIT = shipment.GetPickedUntracked(i).Product.SalesUnit;
                    untrackersInShipment[i].BATCHNUMBER = shipment.GetPickedUntracked(i).BatchNumber;
                }

                //only deliveries that are not picked yet
                List<ZMCT_S_DELIVERY> openDeliveries = new List<ZMCT_S_DELIVERY>();
                // Deliveries already picked are left out, so items can be shorter than
                // shipment.Deliveries.
                foreach (Delivery delivery in shipment.Deliveries)
                {
                    if (!delivery.IsPicked)
                    {
                        openDeliveries.Add(delivery.DeliveryData);
                    }
                }
                items = openDeliveries.ToArray();
            }
            else if (action == ActionLoad)
            {
                // For loading, items has one slot per delivery; i fills them in enumeration order.
                items = new ZMCT_S_DELIVERY[shipment.Deliveries.Count];

                int i = 0;
                foreach (Delivery delivery in shipment.Deliveries)
                {
                    //Date stamp depending on parameter setting
                    String todayDate = StringUtil.GetSapDateString(DateTime.Now);

                    if (user.ParameterActive("ONLINEDELI_USE_WADAT"))
                    {
                        // With the parameter active, each delivery's date comes from
                        // GetDeliveryWadat instead of today.
                        delivery.DeliveryDate = GetDeliveryWadat(delivery);
                    }
                    else
                    {
                        //Use today's date
                        delivery.DeliveryDate = todayDate;
                    }

                    // The delivery data is read after its date was set, so the date is included in
                    // what is sent.
                    items[i++] = delivery.DeliveryData;
                }
            }
            else if (action == ActionUpdate)
            {
                // For updates, all item, container, content, untracked and mass-production arrays
                // are built by FillDeliveryUpdateStructures from the deliveries and the shipment.
                FillDeliveryUpdateStructures(shipment.Deliveries,
                            ref items,
                            ref batchesSaleContainer,
                            ref containerAssignedCyln,
                            ref containerAssignedBund,
                            ref oContentBCData,
                            shipment,
                            ref containerInShipment,
                            ref untrackersInShipment,
                            ref oMassProdItems,
                            ref containerAssignedService);
            }

            // Retry and checker settings are prepared immediately before the remote call; the
            // checker receives the action code and the shipment number.
            SetDelayedRetry(true, false);
            InitSapSoapChecker("Z_MCT_SOAP_CHECK_SHIPMENT", new string[]{action, shipment.Number});
            
            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_SET_SHIPMENT (number {0})", shipment.Number);
                // updateR3 is passed to the service as "X" when true and as an empty string
                // otherwise.
                sapwas.Z_MCT_SOAP_SET_SHIPMENT(action,
                    shipment.EndPlant,
                    sessionId,
                    (updateR3 ? "X" : string.Empty),
                    ref oContentBCData,
                    ref ireturn,
                    ref items,
                    ref batchesSaleContainer,
                    ref containerAssignedCyln,
                    ref oMassProdItems,
                    ref SET_SHIPMENT_BAPIRET,
                    ref header,
                    ref containerInShipment,
                    ref untrackersInShipment,
                    ref oReturn,
                    ref containerAssignedBund);
                log.Debug("End:   Z_MCT_SOAP_SET_SHIPMENT");
            }
            catch (Exception e)
            {
                // Other errors are logged and shown. A connection error during an update is thrown
                // on as a new WasConnectionErrorException, so the caller sees it instead of false;
                // for other actions it ends quietly with false.
                if (!(e is WasConnectionErrorException))
                {
                    log.Error("Exception: Z_MCT_SOAP_SET_SHIPMENT", e);
                    BabelContext.Dialog.Show(e.Message);
                }
                else if (action == ActionUpdate)
                {
                    throw new WasConnectionErrorException();
                }
                return false;
            }
            // Stock is reset only when the call returned without an exception.
            stock.Reset();

            // The three message arrays are checked in this order: oReturn, SET_SHIPMENT_BAPIRET,
            // ireturn. During an update with displayMessages false they are logged instead of
            // shown.
            if (oReturn.Length > 0)
            {
                if (!displayMessages && action.Equals(ActionUpdate))
                {
                    log.Info(StringUtil.FormatMessages(oReturn));
                }
                else
                {
                    BabelContext.Dialog.Show(StringUtil.FormatMessages(oReturn));
                }
                // If HandleBrokenSession reports false, an update shows the set-shipment messages,
                // which would otherwise only have been logged, and then throws; other actions
                // return false at once and skip the steps below. Otherwise processing continues
                // with success set to false.
                if (!HandleBrokenSession(new ReturnParam(oReturn[0])))
                {
                    if (action == ActionUpdate)
                    {
                        if (!displayMessages)
                        {
                            BabelContext.Dialog.Show(StringUtil.FormatMessages(SET_SHIPMENT_BAPIRET));
                        }
                        throw new WasConnectionErrorException();
                    }
                    return false;
                }
                success = false;
            }
            // Set-shipment and ireturn messages lower success only when HasErrors finds an error
            // among them; other messages are just shown or logged.
            if (SET_SHIPMENT_BAPIRET.Length > 0)
            {
                if (!displayMessages && action.Equals(ActionUpdate))
                {
                    log.Info(StringUtil.FormatMessages(SET_SHIPMENT_BAPIRET));
                }
                else
                {
                    BabelContext.Dialog.Show(StringUtil.FormatMessages(SET_SHIPMENT_BAPIRET));
                }
                if (HasErrors(SET_SHIPMENT_BAPIRET))
                {
                    success = false;
                }
            }
            if (ireturn.Length > 0)
            {
                if (!displayMessages && action.Equals(ActionUpdate))
                {
                    log.Info(StringUtil.FormatMessages(ireturn));
                }
                else
                {
                    BabelContext.Dialog.Show(StringUtil.FormatMessages(ireturn));
                }
                if (HasErrors(ireturn))
                {
                    success = false;
                }
            }

            // For loads, stock and stock CC deliveries get ordered quantity set to actual
            // quantity. This runs even when success was lowered.
            if (action.Equals(ActionLoad))
            {
                foreach (Delivery delivery in shipment.Deliveries)
                {
                    // include TrackingStockCC as well
                    if (delivery.IsStockCC || delivery.IsStock)
                    {
                        foreach (DeliveryItem item in delivery.Items)
                        {
                            // set quantity ordered = quantity scanned/actual
                            item.QuantityOrdered = item.QuantityActual;
                        }
                    }
                }
            }

            if (action.Equals(ActionUpdate))
            {
                // The e-sign upload runs after every update that got this far, whether or not
                // success was lowered.
                CompleteESignUpload(shipment.Deliveries);
            }

            // The result is true unless a returned message lowered it.
            return success;
        }
    }
}
