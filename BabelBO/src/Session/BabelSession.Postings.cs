/*
 * Sends delivery, inventory and container changes from the session to the SAP web service wrapper
 * `sapwas` through its Z_MCT_SOAP functions. Each method first turns business objects into the
 * service's request tables, then calls `InitSapWas`, then makes one SOAP call passing the session
 * id. Most table arguments are passed by ref, so the service can return data and messages in them.
 * When a call throws, connection errors stay silent and other errors are logged and shown in a
 * dialog. Returned BAPIRET2 messages are shown or logged, and the first one goes to
 * `HandleBrokenSession`. `SetDeliveries` also sets up delayed retry and a SOAP checker before its
 * call, and reads that checker afterwards.
 */
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Process;
using Vallalor.Babel.SapWas;
using System;
using System.Collections.Generic;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.SAP.Exceptions;
using Vallalor.Babel.SAP.Checkers;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Session
{
    #region BabelSession

    public partial class BabelSession
    {
        #region Methods

        /// <summary>
        /// Builds the tables for one Z_MCT_SOAP_SET_DELIVERY call, shaped by `action`, then handles
        /// the returned deliveries and messages. It returns false when the call fails or a return
        /// table has errors, although some later steps set true again. `updateR3` is sent as "X" or
        /// empty. `displayMessages` only matters for update calls, where false sends messages to
        /// the log. `displayDeliveryNumber` controls the dialog naming created deliveries. The
        /// update branch can return early; any other path reads list[0] for logging, so the list
        /// must not be empty.
        /// </summary>
        protected bool SetDeliveries(List<Delivery> list, string action, bool updateR3, bool displayDeliveryNumber, bool displayMessages)
        {
            this.InitSapWas();
            bool result = true;

            // Every table starts as an empty array rather than null, because all of them are
            // passed by ref to the service. Actions that don't fill a table send it empty.
            ZMCT_S_CONCONTENT_BC[] tcontainers = new ZMCT_S_CONCONTENT_BC[0];
            ZMCT_S_DELIVERYITEM_MASSPROD[] untracked = new ZMCT_S_DELIVERYITEM_MASSPROD[0];
            BAPIRET2[] tshipmentreturn = new BAPIRET2[0];
            BAPIRET2[] tdeliveryreturn = new BAPIRET2[0];
            string shipmentNo = string.Empty;
            string deliveryNo = string.Empty;
            // Holds one row per delivery in list order. The update branch can replace it through
            // `FillDeliveryUpdateStructures`, and the service can replace it on return.
            ZMCT_S_DELIVERY[] deliveries = new ZMCT_S_DELIVERY[list.Count];
            ZMCT_S_TEXTLINE[] textlines = new ZMCT_S_TEXTLINE[0];

            int itemsCount = 0;

            DeliveryHeaderText dht = null;

            // `shipmentNo`, `deliveryNo` and `dht` end up holding only the last delivery's values,
            // while `itemsCount` sums the items of all deliveries. Example: deliveries with 3 and
            // 2 items give itemsCount 5, the size of the item table in the pick and unpick
            // branches.
            for (int i = 0; i < list.Count; i++)
            {
                shipmentNo = list[i].ShipmentNumber;
                deliveryNo = list[i].Number;
                deliveries[i] = list[i].DeliveryData;
                itemsCount +=  list[i].Items.Count;
                dht = list[i].HeaderText;
            }

            // Header text lines come only from the last delivery's header text.
            textlines = this.GetDeliveryHeaderTextLines(dht);

            ZMCT_S_DELIVERYITEM[] tdeliveryitems = new ZMCT_S_DELIVERYITEM[0];
            ZMCT_S_DELIVERYITEM_CONTAINER[] tdeliveryitemContainer = new ZMCT_S_DELIVERYITEM_CONTAINER[0];
            ZMCT_S_DELIVERYITEM_CONTAINER[] tShipDeliveryitemContainer = new ZMCT_S_DELIVERYITEM_CONTAINER[0];
            ZMCT_S_SHIPMENT_CONTAINER[] tshipContainer = new ZMCT_S_SHIPMENT_CONTAINER[0];
            ZMCT_S_MATNR_MASSPROD_QUAN[] tmassproductquantities = new ZMCT_S_MATNR_MASSPROD_QUAN[0];
            ZMCT_S_CSERVICE_ITEM_CONTAINER[] tcontainerservice = new ZMCT_S_CSERVICE_ITEM_CONTAINER[0];
            ZMCT_S_BARCODE_OFFLINE_LOCK[] barcodes = new ZMCT_S_BARCODE_OFFLINE_LOCK[0];
            // These lists collect rows whose count isn't known in advance. They are turned into
            // arrays at the end of the branch that fills them.
            List<Delivery> bulklist = new List<Delivery>();
            List<ZMCT_S_DELIVERYITEM_CONTAINER> lContainer = new List<ZMCT_S_DELIVERYITEM_CONTAINER>();
            List<ZMCT_S_DELIVERYITEM> lItems = new List<ZMCT_S_DELIVERYITEM>();
            List<ZMCT_S_DELIVERYITEM_MASSPROD> lUntracked = new List<ZMCT_S_DELIVERYITEM_MASSPROD>();


            // `sapAction` is what the service receives and what later steps check. The update
            // branch can change it to create, and both online pick branches change it to
            // pick-delivery. The exception handling and the broken-session handling still test the
            // caller's `action`.
            string sapAction = action;

            // An action not matched here sends the delivery rows from the loop above, with empty
            // item, container and untracked tables.
            switch (action)
            {
                case BabelSession.ActionPickDelivery:
                    {
                        // The item table is exactly `itemsCount` long, and `index` moves once per
                        // item across all deliveries, so every slot gets filled.
                        tdeliveryitems = new ZMCT_S_DELIVERYITEM[itemsCount];

                        int index = 0;

                        foreach (Delivery delivery in list)
                        {
                            foreach (DeliveryItem item in delivery.Items)
                            {
                                tdeliveryitems[index] = item.DeliveryItemData;

                                // Adds one container row per picked container, keyed by delivery
                                // number and item number. The batch is set only for containers
                                // that implement IBatchable.
                                for (int x = 0; x < item.PickedContainerCount; x++)
                                {
                                    IContainer container = item.GetPickedContainer(x);
                                    ZMCT_S_DELIVERYITEM_CONTAINER deliveryContainer = new ZMCT_S_DELIVERYITEM_CONTAINER();
                                    deliveryContainer.BARCODE = container.Barcode;
                                    deliveryContainer.DELIVERY_NUMBER = delivery.Number;
                                    deliveryContainer.ITEM_NUMBER = item.ItemNumber;
                                    if (container is IBatchable)
                                    {
                                        deliveryContainer.BATCH = (container as IBatchable).BatchNumber;
                                    }

                                    lContainer.Add(deliveryContainer);
                                }

                                // Adds one untracked row per untracked entry, using its picked
                                // `Quantity`.
                                foreach (IUntracked mp in item.Untracked)
                                {
                                    ZMCT_S_DELIVERYITEM_MASSPROD deliveryMP = new ZMCT_S_DELIVERYITEM_MASSPROD();
                                    deliveryMP.DELIVERY_NUMBER = delivery.Number;
                                    deliveryMP.ITEM_NUMBER = item.ItemNumber;
                                    deliveryMP.QUANTITY_PICKED = mp.Quantity;
                                    // The delivered quantity is filled only for new deliveries;
                                    // rows for existing deliveries leave it at its default.
                                    if (delivery.IsNew)
                                    {
                                        deliveryMP.QUANTITY_DELIVERED = mp.Quantity;
                                    }
                                    deliveryMP.UNIT = mp.Product.SalesUnit;
                                    deliveryMP.BATCHNUMBER = mp.BatchNumber;

                                    lUntracked.Add(deliveryMP);
                                }

                                index++;
                            }
                        }

                        tdeliveryitemContainer = lContainer.ToArray();
                        untracked = lUntracked.ToArray();

                        break;
                    }
                case BabelSession.ActionUpdate:
                    {
                        foreach (Delivery deliveryItem in list)
                        {
                            // A single new delivery in the batch turns the whole call into a
                            // create. The list is still copied to `bulklist` unchanged.
                            if (deliveryItem.IsNew)
                            {
                                sapAction = BabelSession.ActionCreate;
                            }

                            bulklist.Add(deliveryItem);
                        }

                        // `FillDeliveryUpdateStructures` takes the whole batch and writes the
                        // delivery, item, container, shipment, untracked and container-service
                        // tables back through ref. This replaces the delivery rows built earlier.
                        // One argument is passed as null.
                        FillDeliveryUpdateStructures(bulklist, ref deliveries, ref tdeliveryitems, ref tdeliveryitemContainer, ref tShipDeliveryitemContainer, ref tcontainers, null, ref tshipContainer, ref tmassproductquantities, ref untracked, ref tcontainerservice);

                        // If no delivery rows are left, the method returns success at once. In
                        // that case there is no service call, no retry setup and no message
                        // handling.
                        if (deliveries.Length == 0)
                        {
                            return true;
                        }

                        break;
                    }
                case BabelSession.ActionLoad:
                    {
                        // Today's date is formatted once in SAP date format before the loop, so
                        // every delivery gets the same value.
                        string wadatToday = StringUtil.GetSapDateString(DateTime.Now);
                        int cnt = 0;

                        foreach (Delivery deliveryItem in list)
                        {
                            // The user parameter is checked for each delivery. When it is active,
                            // the date comes from `GetDeliveryWadat` instead of today.
                            if(user.ParameterActive("ONLINEDELI_USE_WADAT"))
                            {
                                deliveryItem.DeliveryDate = this.GetDeliveryWadat(deliveryItem);
                            }
                            else
                            {
                                deliveryItem.DeliveryDate = wadatToday;
                            }
                            // Stores each delivery's DeliveryData again, in list order, after its
                            // date has been set.
                            deliveries[cnt++] = deliveryItem.DeliveryData;
                        }

                        break;
                    }
                case BabelSession.ActionUnpick: //Unpick
                    {
                        // Unpick sends only item rows. Container and untracked tables stay empty,
                        // and `itemsCount` is reused as the write index.
                        tdeliveryitems = new ZMCT_S_DELIVERYITEM[itemsCount];

                        itemsCount = 0;

                        foreach (Delivery deliveryItem in list)
                        {
                            foreach (DeliveryItem item in deliveryItem.Items)
                            {
                                tdeliveryitems[itemsCount] = item.DeliveryItemData;

                                itemsCount++;
                            }
                        }

                        break;

                    }
                case BabelSession.ActionPickOnline:
                    {
                        sapAction = BabelSession.ActionPickDelivery;

                        foreach (Delivery delivery in list)
                        {
                            foreach (DeliveryItem item in delivery.Items)
                            {
                                // For products that are not container products, the delivered
                                // quantity is copied into QUANTITY_ACTUAL. Container products keep
                                // the value they already had.
                                if (!item.Product.IsContainerProduct)
                                {
                                    item.DeliveryItemData.QUANTITY_ACTUAL = item.QuantityDelivered;
                                }

                                // Items with both delivered and ordered quantity at zero are left
                                // out of the item table. Their delivered containers and untracked
                                // entries are still sent below.
                                if (item.QuantityDelivered != 0.0M || item.QuantityOrdered != 0.0M)
                                {
                                    lItems.Add(item.DeliveryItemData);
                                }
                                
                                // This uses delivered containers, whereas the picking branch uses
                                // picked containers.
                                for (int x = 0; x < item.DeliveredContainerCount; x++)
                                {
                                    IContainer container = item.GetDeliveredContainer(x);
                                    ZMCT_S_DELIVERYITEM_CONTAINER deliveryContainer = new ZMCT_S_DELIVERYITEM_CONTAINER();
                                    deliveryContainer.BARCODE = container.Barcode;
                                    deliveryContainer.DELIVERY_NUMBER = delivery.Number;
                                    deliveryContainer.ITEM_NUMBER = item.ItemNumber;
                                    if (container is IBatchable)
                                    {
                                        deliveryContainer.BATCH = (container as IBatchable).BatchNumber;
                                    }

                                    lContainer.Add(deliveryContainer);
                                }

                                foreach (IUntracked mp in item.Untracked)
                                {
                                    ZMCT_S_DELIVERYITEM_MASSPROD deliveryMP = new ZMCT_S_DELIVERYITEM_MASSPROD();
                                    deliveryMP.DELIVERY_NUMBER = delivery.Number;
                                    deliveryMP.ITEM_NUMBER = item.ItemNumber;
                                    // Online picking reports each untracked entry's
                                    // `QuantityDelivered`, whereas the picking branch uses
                                    // `Quantity`.
                                    deliveryMP.QUANTITY_PICKED = mp.QuantityDelivered;
                                    if (delivery.IsNew)
                                    {
                                        deliveryMP.QUANTITY_DELIVERED = mp.QuantityDelivered;
                                    }
                                    deliveryMP.UNIT = mp.Product.SalesUnit;
                                    deliveryMP.BATCHNUMBER = mp.BatchNumber;

                                    lUntracked.Add(deliveryMP);
                                }
                            }
                        }

                        tdeliveryitems = lItems.ToArray();
                        tdeliveryitemContainer = lContainer.ToArray();
                        untracked = lUntracked.ToArray();

                        break;
                    }
                case BabelSession.ActionPickOnlineP2P:
                    {
                        sapAction = BabelSession.ActionPickDelivery;

                        foreach (Delivery delivery in list)
                        {
                            foreach (DeliveryItem item in delivery.Items)
                            {
                                // Only stock items are sent in this branch; other items add no
                                // item, container or untracked rows. The quantity rule below is
                                // the reverse of the online branch: only mass products get
                                // QUANTITY_ACTUAL set.
                                if (item.IsStock)
                                {
                                    //Menge nur bei Horbtro-Produkten setzen
                                    if (item.Product.IsMassproduct)
                                    {
                                        item.DeliveryItemData.QUANTITY_ACTUAL = item.QuantityDelivered;
                                    }

                                    if (item.QuantityDelivered != 0.0M || item.QuantityOrdered != 0.0M)
                                    {
                                        lItems.Add(item.DeliveryItemData);
                                    }

                                    for (int x = 0; x < item.DeliveredContainerCount; x++)
                                    {
                                        IContainer container = item.GetDeliveredContainer(x);
                                        ZMCT_S_DELIVERYITEM_CONTAINER deliveryContainer = new ZMCT_S_DELIVERYITEM_CONTAINER();
                                        deliveryContainer.BARCODE = container.Barcode;
                                        deliveryContainer.DELIVERY_NUMBER = delivery.Number;
                                        deliveryContainer.ITEM_NUMBER = item.ItemNumber;
                                        if (container is IBatchable)
                                        {
                                            deliveryContainer.BATCH = (container as IBatchable).BatchNumber;
                                        }

                                        lContainer.Add(deliveryContainer);
                                    }

                                    foreach (IUntracked mp in item.Untracked)
                                    {
                                        ZMCT_S_DELIVERYITEM_MASSPROD deliveryMP = new ZMCT_S_DELIVERYITEM_MASSPROD();
                                        deliveryMP.DELIVERY_NUMBER = delivery.Number;
                                        deliveryMP.ITEM_NUMBER = item.ItemNumber;
                                        deliveryMP.QUANTITY_PICKED = mp.QuantityDelivered;
                                        if (delivery.IsNew)
                                        {
                                            deliveryMP.QUANTITY_DELIVERED = mp.QuantityDelivered;
                                        }
                                        deliveryMP.UNIT = mp.Product.SalesUnit;
                                        deliveryMP.BATCHNUMBER = mp.BatchNumber;

                                        lUntracked.Add(deliveryMP);
                                    }
                                }
                            }
                        }

                        tdeliveryitems = lItems.ToArray();
                        tdeliveryitemContainer = lContainer.ToArray();
                        untracked = lUntracked.ToArray();

                        break;
                    }
            }

            // `isNew` and its negation are passed, so only one of the two retry flags is ever set.
            bool isNew = sapAction.Equals(BabelSession.ActionCreate);
            SetDelayedRetry(isNew, !isNew);

            // Sets up the checker with the check function's name, the action to be sent and the
            // last delivery's number. After the call, that checker is read as a
            // `SetDeliveryChecker` to fill in a missing delivery number.
            InitSapSoapChecker("Z_MCT_SOAP_CHECK_DELIVERY", sapAction, deliveryNo);

            try
            {
                BabelSession.log.InfoFormat("Start: Z_MCT_SOAP_SET_DELIVERY (number[0] {0}, action {1})", list[0].Number, sapAction);

                // Apart from the fixed function name, the session id, the shipment number and the
                // `updateR3` flag, every argument is a ref table. The method afterwards reads
                // `deliveries`, `tdeliveryreturn` and `tshipmentreturn`.
                this.sapwas.Z_MCT_SOAP_SET_DELIVERY(sapAction,
                    string.Empty,
                    "Z_MCT_SOAP_SET_DELIVERY",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    this.sessionId,
                    shipmentNo,
                    updateR3 ? "X" : string.Empty,
                    ref tcontainers,
                    ref barcodes,
                    ref tshipmentreturn,
                    ref tcontainerservice,
                    ref deliveries,
                    ref tdeliveryitems,
                    ref tdeliveryitemContainer,
                    ref untracked,
                    ref tdeliveryreturn,
                    ref textlines,
                    ref tShipDeliveryitemContainer);

                BabelSession.log.Debug("End:   Z_MCT_SOAP_SET_DELIVERY");
            }
            catch (SoapCheckerException se)
            {
                // A checker result of NoConnection is swallowed, and processing goes on with the
                // tables as they are after the call attempt. Any other checker result is logged,
                // shown and ends the method with false.
                if (se.Result != SoapCheckerResults.NoConnection)
                {
                    BabelSession.log.Error("Exception: Z_MCT_SOAP_SET_DELIVERY", se);
                    BabelContext.Dialog.Show(se.Message);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Connection errors are not shown. For an update, the connection error is thrown
                // to the caller, even when the update was sent as a create. All other actions
                // return false.
                if (!(ex is WasConnectionErrorException))
                {
                    BabelSession.log.Error("Exception: Z_MCT_SOAP_SET_DELIVERY", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }
                else
                {
                    if(action == BabelSession.ActionUpdate)
                        throw new WasConnectionErrorException();
                }

                return false;
            }

            // The stock is reset once the call has returned, or once a NoConnection checker result
            // has been swallowed.
            this.stock.Reset();

            if (tdeliveryreturn.Length > 0)
            {
                // Messages go only to the log when the caller turned them off and the sent action
                // is still update. An update that was turned into a create always shows its
                // messages.
                if (!displayMessages && sapAction.Equals(BabelSession.ActionUpdate))
                {
                    BabelSession.log.Info(StringUtil.FormatMessages(tdeliveryreturn));
                }
                else
                {
                    BabelContext.Dialog.Show(StringUtil.FormatMessages(tdeliveryreturn));
                }

                // Only the first returned message decides whether the session is broken. If it is,
                // an update shows the messages when they were only logged above, then throws a
                // connection error; other actions return false.
                if (!this.HandleBrokenSession(new ReturnParam(tdeliveryreturn[0])))
                {
                    if (action == BabelSession.ActionUpdate)
                    {
                        if (!displayMessages)
                        {
                            BabelContext.Dialog.Show(StringUtil.FormatMessages(tdeliveryreturn));
                        }

                        throw new WasConnectionErrorException();
                    }

                    return false;
                }
                // Errors set the result to false but don't stop processing, so shipment messages
                // and created deliveries are still handled.
                if (this.HasErrors(tdeliveryreturn))
                {
                    result = false;
                }
            }

            // Shipment messages follow the same log-or-show rule but never go through
            // broken-session handling.
            if (tshipmentreturn.Length > 0)
            {
                if (!displayMessages && sapAction.Equals(BabelSession.ActionUpdate))
                {
                    BabelSession.log.Info(StringUtil.FormatMessages(tshipmentreturn));
                }
                else
                {
                    BabelContext.Dialog.Show(StringUtil.FormatMessages(tshipmentreturn));
                }

                if (this.HasErrors(tshipmentreturn))
                {
                    result = false;
                }
            }

            if (sapAction.Equals(BabelSession.ActionCreate) || sapAction.Equals(BabelSession.ActionPickDelivery))
            {
                List<ZMCT_S_DELIVERY> createdDeliveries = new List<ZMCT_S_DELIVERY>();
                // Rows can be modified inside the foreach, which is only possible because
                // ZMCT_S_DELIVERY rows are reference types. The changes therefore land in the
                // `deliveries` array itself.
                foreach (ZMCT_S_DELIVERY delivery in deliveries)
                {
                    SetDeliveryChecker checker = ((this.sapwas.SapProtocolOptions.SoapProcessChecker as SetDeliveryChecker));
                    // When the service returned a row without a delivery number, the number the
                    // checker recorded is used instead.
                    if (String.IsNullOrEmpty(delivery.DELIVERY_NUMBER) && !String.IsNullOrEmpty(checker.DeliveryNumber))
                    {
                        delivery.DELIVERY_NUMBER = checker.DeliveryNumber;
                    }
                    if (this.online)
                    {
                        // In online mode, each new workflow delivery whose type matches a returned
                        // stock or stock-CC row gets that row's number as its CreationNumber. A
                        // match forces the result back to true, even after errors were found
                        // above.
                        if (delivery.DELIVERY_TYPE.Equals(Delivery.LfArtStock) || delivery.DELIVERY_TYPE.Equals(Delivery.LfArtStockCC))
                        {
                            foreach (Delivery wfDelivery in list)
                            {
                                if (wfDelivery.IsNew && wfDelivery.DeliveryType.Equals(delivery.DELIVERY_TYPE) && !delivery.DELIVERY_NUMBER.Equals(string.Empty))
                                {
                                    wfDelivery.CreationNumber = delivery.DELIVERY_NUMBER;
                                    result = true;
                                }
                            }
                        }
                    }

                    // A row counts as created only when its UPDATEFLAG is "I" and it has a number.
                    // In online mode each such row overwrites list[0].CreationNumber, so the last
                    // created number wins.
                    if ("I".Equals(delivery.UPDATEFLAG) && !delivery.DELIVERY_NUMBER.Equals(string.Empty))
                    {
                        createdDeliveries.Add(delivery);

                        if (this.online)
                        {
                            list[0].CreationNumber = delivery.DELIVERY_NUMBER;
                        }
                    }
                }

                if (createdDeliveries.Count > 0)
                {
                    // Showing created numbers forces success. One number gets its own dialog and
                    // is passed to the e-sign factory; several are only listed.
                    if (displayDeliveryNumber)
                    {
                        result = true;

                        if (createdDeliveries.Count == 1)
                        {
                            BabelContext.Dialog.Show(string.Format(this.manager.GetString("DELIVERY_CREATED"), createdDeliveries[0].DELIVERY_NUMBER), createdDeliveries[0].DELIVERY_NUMBER, BabelMessageBoxButtons.OK, true);
                            BabelContext.ESignFactory.SetNewDeliveryNumber(createdDeliveries[0].DELIVERY_NUMBER);
                        }
                        else
                        {
                            // Joins the numbers with ", " and trims the trailing separator.
                            // Example: rows 8001 and 8002 first build "8001, 8002, ", which
                            // becomes "8001, 8002".
                            string caption = string.Empty;

                            foreach (ZMCT_S_DELIVERY delivery in createdDeliveries)
                            {
                                if(!delivery.DELIVERY_NUMBER.Equals(string.Empty))
                                    caption += delivery.DELIVERY_NUMBER + ", ";
                            }

                            if (caption.EndsWith(", "))
                                caption = caption.Substring(0, caption.Length - ", ".Length);

                            BabelContext.Dialog.Show(string.Format(this.manager.GetString("DELIVERIES_CREATED"), caption));
                        }
                    }
                }
            }

            // Runs for load after the service call, whatever the result. The items' ordered
            // quantity is overwritten with their actual quantity.
            if (sapAction.Equals(BabelSession.ActionLoad))
            {
                // Nur den Auftragswert setzen wenn es eine CC/ Stock ist.
                foreach (Delivery deliveryItem in list)
                {
                    if (deliveryItem.IsStockCC || deliveryItem.IsStock)
                    {
                        foreach (DeliveryItem item in deliveryItem.Items)
                        {
                            item.QuantityOrdered = item.QuantityActual;
                        }
                    }    
                }
            }

            // E-sign upload is finished after a create that didn't fail, and after every update
            // regardless of the result.
            if ((sapAction.Equals(BabelSession.ActionCreate) && result != false) || sapAction.Equals(BabelSession.ActionUpdate))
            {
                this.CompleteESignUpload(list);              
            }
            return result;
        }

        /// <summary>
        /// Sends one physical inventory count through Z_MCT_SOAP_SET_INVENTORY. An item with picked
        /// or incorrect containers is sent only as container rows, without its item row. An item
        /// without containers is sent only when its actual quantity is above zero. Example: an item
        /// with 2 picked and 1 incorrect container gives 3 container rows and no item row.
        /// </summary>
        public bool SetInventory(Inventory inventory)
        {
            this.InitSapWas();

            List<ZMCT_S_INVENTORYITEM> itemList = new List<ZMCT_S_INVENTORYITEM>();
            ZMCT_S_INVENTORYITEM[] items = new ZMCT_S_INVENTORYITEM[0];

            List<ZMCT_S_INVENTORYITEM_CONTAINER> list = new List<ZMCT_S_INVENTORYITEM_CONTAINER>();
            ZMCT_S_INVENTORYITEM_CONTAINER[] containers = new ZMCT_S_INVENTORYITEM_CONTAINER[0];

            BAPIRET2[] tinvoicereturn = new BAPIRET2[0];


            foreach (InventoryItem item in inventory.Items)
            {
                if (item.PickedContainerCount > 0 ||  item.PickedIncorrectContainerCount > 0)
                {
                    for (int i = 0; i < item.PickedContainerCount; i++)
                    {
                        IContainer container = item.GetPickedContainer(i);

                        ZMCT_S_INVENTORYITEM_CONTAINER containerItem = new ZMCT_S_INVENTORYITEM_CONTAINER();

                        containerItem.CONTAINERID = container.ContainerId;
                        containerItem.PHYSINVENTORY = item.PhysInventory;
                        containerItem.ITEM = item.ItemNumber;
                        // Correctly picked containers get movement status "01", and incorrect ones
                        // get "02" plus an error code.
                        containerItem.MOVEMENTSTATUS = "01";

                        list.Add(containerItem);
                    }

                    for (int i = 0; i < item.PickedIncorrectContainerCount; i++)
                    {
                        IContainer container = item.GetIncorrectContainer(i);

                        ZMCT_S_INVENTORYITEM_CONTAINER containerItem = new ZMCT_S_INVENTORYITEM_CONTAINER();

                        containerItem.CONTAINERID = container.ContainerId;
                        containerItem.PHYSINVENTORY = item.PhysInventory;
                        containerItem.ITEM = item.ItemNumber;
                        // Convert.ToSByte throws when the error value doesn't fit a signed byte.
                        // This happens before the try block, so such an exception reaches the
                        // caller.
                        containerItem.ERRORCODE = Convert.ToSByte(item.GetIncorrectContainerError(i));
                        containerItem.MOVEMENTSTATUS = "02";

                        list.Add(containerItem);
                    }
                }
                else if (item.QuantityActual > 0)
                {
                    itemList.Add(item.ItemData);
                }
            }

            containers = list.ToArray();
            items = itemList.ToArray();

            try
            {
                BabelSession.log.InfoFormat("Start: Z_MCT_SOAP_SET_INVENTORY (number {0})", inventory.Number);

                // Both leading flags and the argument after the session id are sent empty.
                this.sapwas.Z_MCT_SOAP_SET_INVENTORY(
                    string.Empty, //FlagComplete
                    string.Empty, //FZTotalCount
                    inventory.FiscalYear,
                    inventory.Number,
                    inventory.StorageLocation,
                    this.sessionId,
                    string.Empty,
                    ref items,
                    ref containers,
                    ref tinvoicereturn);

                BabelSession.log.Debug("End:   Z_MCT_SOAP_SET_INVENTORY");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    BabelSession.log.Error("Exception: Z_MCT_SOAP_SET_INVENTORY", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }

                return false;
            }

            // Any returned message is shown, including ones that are not errors. The method
            // returns false only when `HandleBrokenSession` returns false; error messages alone
            // still return true.
            if (tinvoicereturn.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(tinvoicereturn));

                if (!this.HandleBrokenSession(new ReturnParam(tinvoicereturn[0])))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Assigns the selected services to the selected containers in one
        /// Z_MCT_SOAP_ASSIGN_SERVICES call. Containers are identified by id and barcode, and
        /// services by displayed material number. `updateEntries` is sent as "X" or empty.
        /// </summary>
        public bool CompleteContainerServices(ContainerServices containerServices, bool updateEntries)
        {
            this.InitSapWas();

            BAPIRET2[] ret = new BAPIRET2[0];

            // Both arrays are sized from their source collections, and `x` restarts at zero for
            // each, so every slot is filled in collection order.
            ZMCT_S_CONT_IDENTIFICATION[] containers = new ZMCT_S_CONT_IDENTIFICATION[containerServices.Container.Count];

            ZMCT_S_MATNR[] services = new ZMCT_S_MATNR[containerServices.Services.Count];

            int x = 0;

            foreach (ContainerListPosition pos in containerServices.Container)
            {
                containers[x] = new ZMCT_S_CONT_IDENTIFICATION();
                containers[x].CONTAINERID = pos.Container.ContainerId;
                containers[x].BARCODE = pos.Container.Barcode;

                x++;
            }

            x = 0;

            foreach (IService service in containerServices.Services)
            {
                services[x] = new ZMCT_S_MATNR();
                services[x].MATNR = service.DisplayedMaterialNumber;

                x++;
            }

            try
            {
                BabelSession.log.DebugFormat("Start: Z_MCT_SOAP_ASSIGN_SERVICES");

                this.sapwas.Z_MCT_SOAP_ASSIGN_SERVICES(
                
                    this.sessionId,
                    updateEntries ? "X" : string.Empty,
                    ref containers,
                    ref services,
                    ref ret);

                BabelSession.log.Debug("End:   Z_MCT_SOAP_ASSIGN_SERVICES");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    BabelSession.log.Error("Exception: Z_MCT_SOAP_ASSIGN_SERVICES", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }

                return false;
            }

            // Any returned message counts as failure. `HandleBrokenSession` is still called for
            // the first message, but its answer doesn't change the false result.
            if (ret.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(ret));

                this.HandleBrokenSession(new ReturnParam(ret[0]));

                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Creates or, when `delete` is true, deletes a container message through
        /// Z_MCT_SOAP_SET_CONTAINER_MSG. The message's own number is sent along with its other
        /// fields. On success, a non-empty number returned by the service is written back into the
        /// message.
        /// </summary>
        public bool SetContainerMessage(ContainerMessage message, bool delete)
        {
            BAPIRET2[] ret = new BAPIRET2[0];

            string msgId = string.Empty;

            this.InitSapWas();

            try
            {
                BabelSession.log.Debug("Start: Z_MCT_SOAP_SET_CONTAINER_MSG");

                msgId = this.sapwas.Z_MCT_SOAP_SET_CONTAINER_MSG(
                    message.ContainerId,
                    delete ? "X" : string.Empty,
                    message.ExpiryDate,
                    message.MessageNumber,
                    message.MessageText,
                    message.MessageType,
                    SessionId,
                    ref ret);

                BabelSession.log.Debug("End:   Z_MCT_SOAP_SET_CONTAINER_MSG");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    BabelSession.log.Debug("Exception: Z_MCT_SOAP_SET_CONTAINER_MSG", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }

                return false;
            }

            // Any returned message is shown and makes the method return false before the returned
            // id is applied, even if the call produced one.
            if (ret.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(ret));
                this.HandleBrokenSession(new ReturnParam(ret[0]));
                return false;
            }

            // An empty return leaves the existing message number unchanged.
            if (!msgId.Equals(string.Empty))
            {
                message.MessageNumber = msgId;
            }

            return true;
        }


        /// <summary>
        /// Records the service history of the given containers against a clearing document through
        /// Z_MCT_SOAP_SET_CSERVICE_HIST. `byPlant` is sent as "X" or empty. Any returned message
        /// makes the result false.
        /// </summary>
        public bool SetContainerServiceHist(List<IContainer> containers, string clearing_doc, string clearing_doctype, bool byPlant)
        {
            BAPIRET2[] ret = new BAPIRET2[0];

            // The identification rows are built before `InitSapWas`, one per container in list
            // order, each with barcode and container id.
            ZMCT_S_CONT_IDENTIFICATION[] barcodes = new ZMCT_S_CONT_IDENTIFICATION[containers.Count];
            for (int i = 0; i < containers.Count; i++)
            {
                barcodes[i] = new ZMCT_S_CONT_IDENTIFICATION();
                barcodes[i].BARCODE = containers[i].Barcode;
                barcodes[i].CONTAINERID = containers[i].ContainerId;
            }

            this.InitSapWas();

            try
            {
                BabelSession.log.Debug("Start: Z_MCT_SOAP_SET_CSERVICE_HIST");

                this.sapwas.Z_MCT_SOAP_SET_CSERVICE_HIST(
                    byPlant ? "X" : string.Empty,
                    clearing_doc,
                    clearing_doctype,
                    this.sessionId,
                    ref barcodes,
                    ref ret);

                BabelSession.log.Debug("End:   Z_MCT_SOAP_SET_CSERVICE_HIST");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    BabelSession.log.Debug("Exception: Z_MCT_SOAP_SET_CSERVICE_HIST", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }

                return false;
            }

            if (ret.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(ret));
                this.HandleBrokenSession(new ReturnParam(ret[0]));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps a temporary container onto an existing one through Z_MCT_SOAP_MAP_CONTAINER and
        /// returns the container id the service reports. Unlike the other methods here, it does not
        /// return a failure value. An exception or any returned message ends in
        /// `ActionAbortedException`, so callers must catch it to stop the action.
        /// </summary>
        public string MapContainer(IContainer temporaryContainer, IContainer existingContainer)
        {
            BAPIRET2[] ret = new BAPIRET2[0];

            string containerId = string.Empty;

            this.InitSapWas();

            try
            {
                BabelSession.log.Debug("Start: Z_MCT_SOAP_MAP_CONTAINER");
             
                containerId = this.sapwas.Z_MCT_SOAP_MAP_CONTAINER(
                    temporaryContainer.Barcode,
                    existingContainer.Barcode,
                    existingContainer.ContainerId,
                    sessionId,
                    ref ret);

                BabelSession.log.Debug("End:   Z_MCT_SOAP_MAP_CONTAINER");
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    BabelSession.log.Debug("Exception: Z_MCT_SOAP_MAP_CONTAINER", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }

                // Connection errors are also turned into `ActionAbortedException`; they just
                // aren't shown first.
                throw new ActionAbortedException();
            }

            if (ret.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(ret));

                this.HandleBrokenSession(new ReturnParam(ret[0]));

                throw new ActionAbortedException();
            }

            // The result is the service's return value as received, or empty if the call never
            // assigned it.
            return containerId;
        }

        /// <summary>
        /// Moves history onto a container through Z_MCT_SOAP_MAP_HISTORY, using the container id
        /// and the temporary barcode. Returns false on an exception or on any returned message, and
        /// true otherwise.
        /// </summary>
        public bool MapContainerHistory(string containerID, string tempBarcode)
        {
            BAPIRET2[] ret = new BAPIRET2[0];

            this.InitSapWas();

            try
            {
                BabelSession.log.Debug("Start: Z_MCT_SOAP_MAP_HISTORY");
                         
                this.sapwas.Z_MCT_SOAP_MAP_HISTORY(
                    containerID,
                    SessionId,
                    tempBarcode,
                    ref ret);

                BabelSession.log.Debug("End:   Z_MCT_SOAP_MAP_HISTORY");            
            }
            catch (Exception ex)
            {
                if (!(ex is WasConnectionErrorException))
                {
                    BabelSession.log.Debug("Exception: Z_MCT_SOAP_MAP_HISTORY", ex);
                    BabelContext.Dialog.Show(ex.Message);
                }

                return false;
            }

            // As elsewhere, `HandleBrokenSession` only looks at the first message, and its answer
            // doesn't change the false result.
            if (ret.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(ret));
                this.HandleBrokenSession(new ReturnParam(ret[0]));
                return false;
            }
           
            return true;
        }

        #endregion
    }

    #endregion
}
