/*
 * Reads plants, purchase orders, inventories, shipments and deliveries from the SAP web service
 * held in sapwas and turns the returned record arrays into domain objects. Each method follows one
 * pattern: empty arrays are handed to the service by ref, and the call runs inside a try. An
 * exception other than WasConnectionErrorException is logged and shown, while a connection error
 * ends the read silently. Any record in a return-message array is shown and passed to
 * HandleBrokenSession, and only then are the objects built. The methods share the session's
 * sapwas, sessionId, log, manager, User and Transaction. GetShipment and GetDelivery also let the
 * current Transaction decide which flags are sent and which picked items are attached.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Process;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Session
{
    public partial class BabelSession
    {
        /// <summary>
        /// Returns a list that is never null: it is empty on a failed call, on any return message,
        /// or when no plant matches. The storage-location flag is sent as "X" or an empty string,
        /// the usual ABAP boolean encoding. Storage locations come back as one flat array and are
        /// attached to plants afterwards.
        /// </summary>
        public List<Plant> GetPlants(string id, bool readStorageLocations)
        {
            // The arrays start empty and are replaced by the service through ref, so if the call
            // throws they are still safe to read as empty.
            ZMCT_S_PLANTDATA[] lt_plantdata = new ZMCT_S_PLANTDATA[0];
            ZMCT_S_STORAGE_LOCATION[] lt_storage_location = new ZMCT_S_STORAGE_LOCATION[0];
            BAPIRET2[] lt_return = new BAPIRET2[0];

            List<Plant> plants = new List<Plant>();
            try
            {
                log.Debug("Start: Z_MCT_SOAP_GET_PLANT");
                sapwas.Z_MCT_SOAP_GET_PLANT(id, readStorageLocations ? "X" : string.Empty, sessionId, ref lt_plantdata,
                    ref lt_return, ref lt_storage_location);
                log.Debug("End:   Z_MCT_SOAP_GET_PLANT");
            }
            catch (Exception e)
            {
                // A connection error is neither logged nor shown here. Both kinds of exception end
                // with the same empty list, so the caller cannot tell an error apart from having
                // no plants.
                if (e as WasConnectionErrorException == null)
                {
                    log.Debug("Exception: Z_MCT_SOAP_GET_PLANT", e);
                    BabelContext.Dialog.Show(e.Message);
                }
                return plants;
            }
            // Any return message, whatever its type, counts as failure. All messages are shown,
            // but only the first one is passed to HandleBrokenSession, and its result is not used
            // here.
            if (lt_return.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(lt_return));
                HandleBrokenSession(new ReturnParam(lt_return[0]));
                return plants;
            }

            foreach (var tmpPlant in lt_plantdata)
            {
                Plant plant = new Plant(tmpPlant);

                // Each plant scans the whole storage-location array. For example, 3 plants and 10
                // locations cost 30 comparisons, and a location whose WERKS matches no plant is
                // dropped.
                foreach (var tmpStorageLocation in lt_storage_location)
                {
                    // Matching uses exact string equality, so WERKS values must agree in case and
                    // padding.
                    if (tmpStorageLocation.WERKS.Equals(plant.Werks))
                    {
                        StorageLocation storageLocation = new StorageLocation(tmpStorageLocation);
                        plant.StorageLocations.Add(new StorageLocation(tmpStorageLocation));
                    }
                }
                plants.Add(plant);
            }

            return plants;

        }
        /// <summary>
        /// A null id throws from id.Equals. An empty id returns null without calling the server.
        /// </summary>
        public Plant GetPlant(string id)
        {
            if (id.Equals(string.Empty))
            {
                return null;
            }

            // Storage locations are always requested here. Only the first plant is returned, even
            // if the service sends several.
            List<Plant> plants = GetPlants(id, true);
            if (plants.Count > 0)
            {
                return plants[0];
            }
            return null;

        }

        /// <summary>
        /// The date is not sent to the server; it is only stored on the result once the items are
        /// built. Returns null on a failed call, on any return message, or when any item belongs to
        /// another plant.
        /// </summary>
        public PurchaseOrder GetPurchaseOrder(string number, string date)
        {
            ZMCT_S_PO_ITEM[] lt_po_items = new ZMCT_S_PO_ITEM[0];
            BAPIRET2[] lt_return = new BAPIRET2[0];

            ZMCT_S_PO_HEADER ls_po_header;

            List<string> unprocessableMaterial = new List<string>();
            // Prepares the service client before the call.
            InitSapWas();

            List<IItem> items = new List<IItem>();

            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_GET_PURCHASE_ORDER (number: {0}", number);
                ls_po_header = sapwas.Z_MCT_SOAP_GET_PURCHASE_ORDER(number, sessionId, ref lt_po_items, ref lt_return);
                log.Debug("End:   Z_MCT_SOAP_GET_PURCHASE_ORDER");
            }
            catch (Exception e)
            {
                if (e as WasConnectionErrorException == null)
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_PURCHASE_ORDER", e);
                    BabelContext.Dialog.Show(e.Message);
                }
                return null;
            }

            // Same handling as in GetPlants: every message is shown, the first goes to
            // HandleBrokenSession, and the read ends.
            if (lt_return.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(lt_return));
                HandleBrokenSession(new ReturnParam(lt_return[0]));
                return null;
            }

            PurchaseOrder purchaseOrder = new PurchaseOrder(ls_po_header);
            for (int i = 0; i < lt_po_items.Length; i++)
            {

                PurchaseOrderItem poItem;
                // Every item must belong to Plant.Werks. The first item from another plant shows
                // an error naming the order and both plants, and it discards the whole order,
                // including items already added.
                if (!lt_po_items[i].WERKS.Equals(Plant.Werks))
                {
                    BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_PO_NOT_VALID_FOR_PLANT"), purchaseOrder.Number, Plant.Werks, lt_po_items[i].WERKS));
                    return null;
                }
                poItem = new PurchaseOrderItem(lt_po_items[i], purchaseOrder);
                // A null product means the material cannot be processed here. Such an item is left
                // out of the order rather than failing the read.
                poItem.Product = GetProduct(poItem.MatNr);
                if (poItem.Product != null)
                {
                    // An item whose product uses split valuation gets the fixed charge
                    // "FREMD_FERT". Other items keep whatever charge the constructor set.
                    if (poItem.Product.IsSplitValuation)
                    {
                        poItem.Charge = "FREMD_FERT";
                    }
                    purchaseOrder.Items.Add(poItem);
                }
                else if (!unprocessableMaterial.Contains(poItem.MatNr))
                {
                    // Each material is listed once. For example, five items with the same unknown
                    // material give one entry.
                    unprocessableMaterial.Add(poItem.MatNr);
                }
            }
            purchaseOrder.Date = date;
            // The warning appears only while the user parameter is active. The order is returned
            // either way, holding only the items that had a product, which may be none.
            if (User.ParameterActive("ALERT_ITEM_MATERIAL_ERROR") && unprocessableMaterial.Count > 0)
            {
                DisplayUnprocessableMaterials(unprocessableMaterial);
            }
            return purchaseOrder;
        }

        /// <summary>
        /// storageLocation is passed to the service and is also overwritten by its out value. The
        /// inventory therefore carries the server's storage location, not the caller's.
        /// </summary>
        public Inventory GetInventory(string number, string storageLocation, string stockType, string status,
                                      string fiscalYear)
        {
            ZMCT_S_INVENTORYITEM[] lt_inventoryitems = new ZMCT_S_INVENTORYITEM[0];
            BAPIRET2[] lt_return = new BAPIRET2[0];
            string inventoryDate = "";
            string ls_message = "";
            List<string> unprocessableMaterial = new List<string>();

            InitSapWas();
            int inventoryNumber;
            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_GET_INVENTORY (number {0})", number);
                // The arguments follow the service's own parameter order, which differs from this
                // method's. The int the service returns becomes the inventory number.
                inventoryNumber = sapwas.Z_MCT_SOAP_GET_INVENTORY(status, fiscalYear, number, storageLocation,
                                                                  sessionId, stockType, ref lt_inventoryitems,
                                                                  ref lt_return, out ls_message, out inventoryDate,
                                                                  out storageLocation);
                log.Debug("End:   Z_MCT_SOAP_GET_INVENTORY");
            }
            catch (Exception e)
            {
                if (e as WasConnectionErrorException == null)
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_INVENTORY", e);
                    BabelContext.Dialog.Show(e.Message);
                }
                return null;
            }
            if (lt_return.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(lt_return));
                HandleBrokenSession(new ReturnParam(lt_return[0]));
                return null;
            }

            // The date and storage location come from the server. Stock type, status and fiscal
            // year are the caller's values, passed through unchanged.
            Inventory inventory = new Inventory(inventoryDate, storageLocation, stockType, status, fiscalYear,
                                                inventoryNumber);

            List<IItem> items = new List<IItem>();
            // Every record becomes an InventoryItem without a product lookup, so unlike the other
            // reads no item is filtered out for its material.
            for (int i = 0; i < lt_inventoryitems.Length; i++)
            {
                items.Add(new InventoryItem(lt_inventoryitems[i]));
            }
            inventory.Items = items;

            return inventory;
        }

        /// <summary>
        /// Builds a shipment from its first shipment record. It adds the deliveries, assigns items
        /// to them by delivery number, and gathers outbound items of deliveries still to be picked.
        /// It then resolves containers and attaches picked containers and mass products at shipment
        /// and item level. Last, it hands offline containers to customers. Returns null on most
        /// failures. A delivery item with no matching delivery header may restart the whole read.
        /// </summary>
        public Shipment GetShipment(string number, string knownContainersFlag, bool supressErrors)
        {
            InitSapWas();
            ZMCT_BUNDLEDATA[] lt_bundledata = new ZMCT_BUNDLEDATA[0];
            ZMCT_S_CHECKRESULT[] lt_checkresult = new ZMCT_S_CHECKRESULT[0];
            ZMCT_S_CONCONTENT_BC[] lt_concontent = new ZMCT_S_CONCONTENT_BC[0];
            ZMCT_CONTAINDATA[] lt_containdata = new ZMCT_CONTAINDATA[0];
            ZMCT_CYLINDDATA[] lt_cylinddata = new ZMCT_CYLINDDATA[0];
            ZMCT_ICEBINDATA[] lt_icebindata = new ZMCT_ICEBINDATA[0];
            ZMCT_PALLETDATA[] lt_palletdata = new ZMCT_PALLETDATA[0];
            ZMCT_S_DELIVERY[] lt_delivery = new ZMCT_S_DELIVERY[0];
            ZMCT_S_DELIVERYITEM[] lt_deliveryitems = new ZMCT_S_DELIVERYITEM[0];
            ZMCT_S_DELIVERYITEM_CON_ID[] lt_deliveryitem_container_id = new ZMCT_S_DELIVERYITEM_CON_ID[0];
            ZMCT_S_DELIVERYITEM_MASSPROD[] lt_deliveryitem_massproduct = new ZMCT_S_DELIVERYITEM_MASSPROD[0];
            ZMCT_S_CONTAINERID_RFC[] lt_containerid_picked = new ZMCT_S_CONTAINERID_RFC[0];
            ZMCT_S_SHIPMENT[] lt_shipment = new ZMCT_S_SHIPMENT[0];
            ZMCT_S_MATNR_MASSPROD_QUAN[] lt_massprod_quan = new ZMCT_S_MATNR_MASSPROD_QUAN[0];
            ZMCT_S_OFFLINE_CONTAINER_ALTER[] lt_offline_container = new ZMCT_S_OFFLINE_CONTAINER_ALTER[0];
            ZMCT_S_TEXTLINE[] ls_textline_headerdata = new ZMCT_S_TEXTLINE[0];

            BAPIRET2[] lt_return = new BAPIRET2[0];
            BAPIRET2[] lt_return1 = new BAPIRET2[0];
            BAPIRET2[] lt_return2 = new BAPIRET2[0];

            List<string> unprocessableMaterial = new List<string>();
            List<DeliveryHeaderTextLine> deliveryHeaderTextLines = new List<DeliveryHeaderTextLine>();
            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_GET_SHIPMENT (number {0})", number);
                // The first flag is "X" only in the Unloading transaction. knownContainersFlag is
                // forwarded as given.
                sapwas.Z_MCT_SOAP_GET_SHIPMENT(
                    ((Transactions.Unloading).Equals(Transaction.Transaction)) ? "X" : string.Empty,
                    knownContainersFlag, sessionId, number,
                    ref lt_bundledata, ref lt_checkresult, ref lt_concontent, ref lt_containdata,
                    ref lt_return, ref lt_cylinddata, ref lt_delivery, ref lt_deliveryitems,
                    ref lt_deliveryitem_container_id, ref lt_deliveryitem_massproduct, ref lt_return1,
                    ref ls_textline_headerdata, ref lt_icebindata, ref lt_offline_container, ref lt_palletdata,
                    ref lt_shipment, ref lt_containerid_picked, ref lt_massprod_quan, ref lt_return2);
                log.Debug("End:   Z_MCT_SOAP_GET_SHIPMENT");
            }
            catch (Exception e)
            {
                if (e as WasConnectionErrorException == null)
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_SHIPMENT", e);
                    BabelContext.Dialog.Show(e.Message);
                }
                return null;
            }
            // lt_return2 is checked first. supressErrors only hides this dialog, and when
            // HandleBrokenSession returns true, processing continues despite the messages.
            if (lt_return2.Length > 0)
            {
                if (!supressErrors)
                {
                    BabelContext.Dialog.Show(StringUtil.FormatMessages(lt_return2));
                }
                if (!HandleBrokenSession(new ReturnParam(lt_return2[0])))
                {

                    return null;
                }
            }
            // Messages in lt_return1 or lt_return are always shown, even with supressErrors set,
            // and they end the read.
            if (lt_return1.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(lt_return1));

                return null;
            }
            if (lt_return.Length > 0)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(lt_return));
                return null;
            }
            // A response without a shipment record returns null with no message. Only the first
            // record is used.
            if (lt_shipment.Length == 0)
            {
                return null;
            }

            log.Debug("Start: Init shipment");
            Shipment shipment = new Shipment(lt_shipment[0]);

            // The header text lines are parsed once. The same list is then handed to every
            // delivery together with that delivery's number.
            deliveryHeaderTextLines = InitDeliveryHeaderTextLines(ls_textline_headerdata);

            for (int i = 0; i < lt_delivery.Length; i++)
            {
                Delivery delivery;
                delivery = new Delivery(lt_delivery[i]);
                shipment.Deliveries.Add(delivery);
                delivery.ShipmentNumber = shipment.Number;
                // If InitCustomer or GetStLocData fails for any delivery, the whole shipment is
                // discarded and nothing is shown here.
                try
                {
                    InitCustomer(delivery);
                    delivery.StLocDeterminator = GetStLocData(delivery);
                }
                catch (Exception)
                {
                    return null;
                }
                if (deliveryHeaderTextLines.Count > 0)
                {
                    delivery.HeaderText = new DeliveryHeaderText(deliveryHeaderTextLines, delivery.Number);
                }
            }

            if (lt_deliveryitems.Length == 0)
            {
                log.Debug("Empty delivery item structure!");
            }

            // Each item goes to the first delivery whose number matches, and every branch breaks
            // after that match. Only items with a product are added, with QuantityActual reset to
            // 0.
            for (int i = 0; i < lt_deliveryitems.Length; i++)
            {
                bool deliveryHeaderFound = false;
                foreach (Delivery delivery in shipment.Deliveries)
                {
                    if (lt_deliveryitems[i].DELIVERY_NUMBER.Equals(delivery.Number))
                    {
                        deliveryHeaderFound = true;
                        // The order number comes from the VGBEL of the first matching item, but
                        // only while OrderNumber equals string.Empty.
                        if (delivery.OrderNumber == string.Empty)
                        {
                            delivery.OrderNumber = lt_deliveryitems[i].VGBEL;
                        }

                        DeliveryItem item = new DeliveryItem(lt_deliveryitems[i]);
                        item.Product = GetProduct(item.MatNr);

                        if (item.Product != null)
                        {
                            item.QuantityActual = new decimal(0);
                            delivery.Items.Add(item);
                            break;
                        }

                        // Both remaining branches drop the item and differ only in their log text.
                        // The material is collected only on its first occurrence.
                        if (!unprocessableMaterial.Contains(item.MatNr))
                        {
                            unprocessableMaterial.Add(item.MatNr);
                            log.Debug("Deliveryitem not assigned to delivery because of unprocessable material");
                            LogDeliveryItem(lt_deliveryitems[i]);
                            break;
                        }
                        log.Debug(
                            "Deliveryitem not assigned to delivery because of (already known) unprocessable material");
                        LogDeliveryItem(lt_deliveryitems[i]);
                        break;
                    }
                }
                // An item whose delivery number matches no delivery header abandons the shipment
                // built so far. OK calls GetShipment again with the same arguments, which means a
                // fresh server call that may show this dialog again. Any other answer returns
                // null.
                if (!deliveryHeaderFound)
                {
                    log.Debug("Deliveryitem not assigned to delivery because no delivery match");
                    LogDeliveryItem(lt_deliveryitems[i]);
                    // The Deliveryitem cannot be assigned to a delivery header -
                    // we need to discard this shipment and redo the request on the server
                    BabelDialogResult result = BabelContext.Dialog.Show(manager.GetString("ERROR_SERVER_SORTING"), string.Empty,
                                        BabelMessageBoxButtons.OKCancel);
                    switch (result)
                    {
                        case BabelDialogResult.OK:
                            return GetShipment(number, knownContainersFlag, supressErrors);
                        default:
                            return null;
                    }
                }
            }

            // Only deliveries that neither require picking on delivery level nor are already
            // picked contribute, and only their outbound items. Picked containers are added to the
            // same ItemCollection later.
            foreach (Delivery delivery in shipment.Deliveries)
            {
                if (!delivery.RequiresPickingOnDeliveryLevel && !delivery.IsPicked)
                {
                    foreach (DeliveryItem deliveryItem in delivery.Items)
                    {
                        if (deliveryItem.IsOutbound)
                        {
                            shipment.ItemCollection.Add(deliveryItem);
                        }
                    }
                }
            }
            Dictionary<string, IContainer> containers = null;
            try
            {
                // The resulting dictionary is looked up by container id below. A container whose
                // material has no product ends the read with a dialog naming the material and the
                // barcode.
                containers = InitContainer(ref lt_bundledata, ref lt_concontent,
                                                                 ref lt_containdata, ref lt_cylinddata, ref lt_icebindata,
                                                                 ref lt_palletdata, ref lt_checkresult);
            }
            catch (ProductNotFoundException e)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_NO_PRODUCT_FOR_CONTAINER"), e.MatNr, e.Barcode));
                return null;
            }

            // Picked mass-product quantities become untracked picked items on the shipment. The
            // GetProduct result is passed on without a null check.
            foreach (ZMCT_S_MATNR_MASSPROD_QUAN massProduct in lt_massprod_quan)
            {
                Product product = GetProduct(massProduct.MATNR);
                MassProduct item = new MassProduct(product, massProduct.BATCHNUMBER);
                item.Quantity = massProduct.QUANTITY;
                item.BatchNumber = massProduct.BATCHNUMBER;
                shipment.AddPickedUntracked(item);
            }

            // A picked container id missing from the dictionary is skipped silently. A known
            // container is recorded as picked and also added to ItemCollection.
            foreach (ZMCT_S_CONTAINERID_RFC containerid in lt_containerid_picked)
            {
                if (containers.ContainsKey(containerid.CONTAINERID))
                {
                    shipment.AddPickedContainer(containers[containerid.CONTAINERID]);
                    shipment.ItemCollection.Add(containers[containerid.CONTAINERID]);
                }
            }


            // For each container-to-item link, the code finds the delivery by number and then the
            // item by item number. The outer break stops after the first delivery with that
            // number, even if none of its items matched.
            foreach (ZMCT_S_DELIVERYITEM_CON_ID containerid in lt_deliveryitem_container_id)
            {
                foreach (Delivery delivery in shipment.Deliveries)
                {
                    if (delivery.Number.Equals(containerid.DELIVERY_NUMBER))
                    {
                        foreach (DeliveryItem item in delivery.Items)
                        {
                            if (item.ItemNumber.Equals(containerid.ITEM_NUMBER))
                            {

                                // The container is attached only in the Picking or LoadVehicle
                                // transaction, and only if it exists in the dictionary. In other
                                // transactions the link is read and ignored.
                                if (((Transactions.Picking).Equals(Transaction.Transaction)
                                    || (Transactions.LoadVehicle).Equals(Transaction.Transaction))
                                    && (containers.ContainsKey(containerid.CONTAINERID)))
                                {
                                    item.AddPickedContainer(containers[containerid.CONTAINERID]);
                                }

                                break;
                            }
                        }
                        break;
                    }
                }
            }


            // Mass-product links are resolved the same way, and the mass product takes its product
            // from the delivery item.
            foreach (ZMCT_S_DELIVERYITEM_MASSPROD massproduct in lt_deliveryitem_massproduct)
            {
                foreach (Delivery delivery in shipment.Deliveries)
                {
                    if (delivery.Number.Equals(massproduct.DELIVERY_NUMBER))
                    {
                        foreach (DeliveryItem item in delivery.Items)
                        {
                            if (item.ItemNumber.Equals(massproduct.ITEM_NUMBER))
                            {
                                if (((Transactions.Picking).Equals(Transaction.Transaction) ||
                                    (Transactions.LoadVehicle).Equals(Transaction.Transaction)))
                                {
                                    // only add picked massproducts
                                    MassProduct massProductForDelivery = new MassProduct(item.Product,
                                                                                          massproduct);
                                    item.AddPickedUntracked(massProductForDelivery);
                                }
                                break;
                            }
                        }
                        break;
                    }
                }
            }


            // An offline container whose product cannot be found is skipped, and the loop moves on
            // to the next one. Each container goes to at most one delivery's ship-to customer.
            foreach (ZMCT_S_OFFLINE_CONTAINER_ALTER ls_offline_container in lt_offline_container)
            {
                OfflineContainer offlineContainer = new OfflineContainer(ls_offline_container, User.CompanyCode);
                try
                {
                    InitProduct(offlineContainer);
                }
                catch (ProductNotFoundException)
                {
                    continue;
                }
                foreach (Delivery delivery in shipment.Deliveries)
                {
                    // A stock delivery matches only on the receiving plant of its first item, so
                    // deliveries without items are passed over. A stock delivery that does not
                    // match does not fall through to the ShipToParty comparison.
                    if (delivery.IsStock || delivery.IsStockCC)
                    {
                        if (delivery.Items.Count > 0 &&
                            ((DeliveryItem)delivery.Items[0]).ReceivingPlant.Equals(offlineContainer.Plant))
                        {
                            // SoldToParty is taken from the ship-to customer of the matched
                            // delivery.
                            offlineContainer.SoldToParty = delivery.ShipToCustomer.KunNr;
                            delivery.ShipToCustomer.OfflineContainer.Add(offlineContainer);
                            break;
                        }
                        
                    }
                    else if (delivery.ShipToParty.Equals(offlineContainer.LockNumber))
                    {
                        // the offline container will be assigned only to the shiptocustomer!!
                        offlineContainer.SoldToParty = delivery.ShipToCustomer.KunNr;
                        delivery.ShipToCustomer.OfflineContainer.Add(offlineContainer);
                        break;
                    }
                }
            }

            // The material warning comes after the shipment is fully built and does not stop it
            // from being returned.
            if (User.ParameterActive("ALERT_ITEM_MATERIAL_ERROR") && unprocessableMaterial.Count > 0)
            {
                DisplayUnprocessableMaterials(unprocessableMaterial);
            }
            log.Debug("End:   Init shipment");
            return shipment;
        }

        /// <summary>
        /// Reads a single delivery together with the shipment number the service returns. Items
        /// need no delivery-number matching here, and picked containers and mass products are
        /// attached whatever the transaction. Returns null on a failed call, on a broken session,
        /// when no delivery record comes back, or when customer setup fails.
        /// </summary>
        public Delivery GetDelivery(string number, string knownContainersFlag, bool supressErrors)
        {
            InitSapWas();
            ZMCT_BUNDLEDATA[] lt_bundledata = new ZMCT_BUNDLEDATA[0];
            ZMCT_S_CHECKRESULT[] lt_checkresult = new ZMCT_S_CHECKRESULT[0];
            ZMCT_S_CONCONTENT_BC[] lt_concontent = new ZMCT_S_CONCONTENT_BC[0];
            ZMCT_CONTAINDATA[] lt_containdata = new ZMCT_CONTAINDATA[0];
            ZMCT_CYLINDDATA[] lt_cylinddata = new ZMCT_CYLINDDATA[0];
            ZMCT_ICEBINDATA[] lt_icebindata = new ZMCT_ICEBINDATA[0];
            ZMCT_PALLETDATA[] lt_palletdata = new ZMCT_PALLETDATA[0];
            ZMCT_S_DELIVERY[] lt_delivery = new ZMCT_S_DELIVERY[0];
            ZMCT_S_DELIVERYITEM[] lt_deliveryitems = new ZMCT_S_DELIVERYITEM[0];
            ZMCT_S_OFFLINE_CONTAINER_ALTER[] lt_offline_container = new ZMCT_S_OFFLINE_CONTAINER_ALTER[0];
            ZMCT_S_DELIVERYITEM_CON_ID[] lt_deliveryitem_container_id = new ZMCT_S_DELIVERYITEM_CON_ID[0];
            ZMCT_S_DELIVERYITEM_MASSPROD[] lt_deliveryitem_massproduct = new ZMCT_S_DELIVERYITEM_MASSPROD[0];
            ZMCT_S_TEXTLINE[] ls_textline_headerdata = new ZMCT_S_TEXTLINE[0];
            ZMCT_S_CONT_IDENTIFICATION[] lt_container_identification = new ZMCT_S_CONT_IDENTIFICATION[0];

            BAPIRET2[] lt_return = new BAPIRET2[0];
            BAPIRET2[] lt_return2 = new BAPIRET2[0];

            List<string> unprocessableMaterial = new List<string>();
            List<DeliveryHeaderTextLine> deliveryHeaderTextLines = new List<DeliveryHeaderTextLine>();

            string shipmentNumber;
            try
            {
                log.InfoFormat("Start: Z_MCT_SOAP_GET_DELIVERY (number {0})", number);
                // The second flag is "X" in Unloading, SortingArea and SortingAreaEmpties.
                // knownContainersFlag is forwarded only in LoadVehicle; every other transaction
                // sends an empty string.
                shipmentNumber = sapwas.Z_MCT_SOAP_GET_DELIVERY(
                    number,
                    (Transactions.Unloading.Equals(Transaction.Transaction) ||
                     Transactions.SortingArea.Equals(Transaction.Transaction) || Transactions.SortingAreaEmpties.Equals(Transaction.Transaction))
                        ? "X"
                        : string.Empty,
                    (Transactions.LoadVehicle.Equals(Transaction.Transaction)) ? knownContainersFlag : string.Empty,
                    sessionId, ref lt_container_identification, ref lt_bundledata, ref lt_checkresult,
                    ref lt_concontent, ref lt_containdata, ref lt_return, ref lt_cylinddata, ref lt_delivery,
                    ref lt_deliveryitems, ref lt_deliveryitem_container_id, ref lt_deliveryitem_massproduct,
                    ref lt_return2, ref ls_textline_headerdata, ref lt_icebindata, ref lt_offline_container,
                    ref lt_palletdata);
                log.Debug("End:   Z_MCT_SOAP_GET_DELIVERY");
            }
            catch (Exception e)
            {
                if (e as WasConnectionErrorException == null)
                {
                    log.Error("Exception: Z_MCT_SOAP_GET_DELIVERY", e);
                    BabelContext.Dialog.Show(e.Message);
                }
                return null;
            }
            // Unlike GetShipment, messages in lt_return never stop the read. They are shown only
            // when lt_return2 is empty and supressErrors is false. When lt_return2 has records and
            // HandleBrokenSession returns true, lt_return is not shown at all.
            if (lt_return2.Length > 0)
            {
                if (!supressErrors)
                {
                    BabelContext.Dialog.Show(StringUtil.FormatMessages(lt_return2));
                }


                if (!HandleBrokenSession(new ReturnParam(lt_return2[0])))
                {
                    return null;
                }
            }
            else
            {
                if (lt_return.Length > 0 && !supressErrors)
                {
                    BabelContext.Dialog.Show(StringUtil.FormatMessages(lt_return));
                }
            }
            // Without a delivery record the result is null with no message. Only the first record
            // is used.
            if (lt_delivery.Length == 0)
            {
                return null;
            }
            log.Debug("Start: Init delivery");
            Delivery delivery = new Delivery(lt_delivery[0]);
            delivery.ShipmentNumber = shipmentNumber;

            if (lt_deliveryitems.Length == 0)
            {
                log.Debug("Empty delivery item structure!");
            }


            // All items belong to this one delivery. An item with an empty MatNr and no product
            // falls into the last branch, so it is logged as an already-known material but never
            // collected.
            foreach (ZMCT_S_DELIVERYITEM tmpDeliverItem in lt_deliveryitems)
            {
                if (delivery.OrderNumber == string.Empty)
                {
                    delivery.OrderNumber = tmpDeliverItem.VGBEL;
                }
                DeliveryItem item = new DeliveryItem(tmpDeliverItem);
                item.Product = GetProduct(item.MatNr);
                if (item.Product != null)
                {
                    item.QuantityActual = new decimal(0);
                    delivery.Items.Add(item);
                }
                else if (!item.MatNr.Equals(string.Empty) && !unprocessableMaterial.Contains(item.MatNr))
                {
                    unprocessableMaterial.Add(item.MatNr);
                    log.Debug("Deliveryitem not assigned to delivery because of unprocessable material");
                    LogDeliveryItem(tmpDeliverItem);
                }
                else
                {
                    log.Debug(
                        "Deliveryitem not assigned to delivery because of (already known) unprocessable material");
                    LogDeliveryItem(tmpDeliverItem);
                }
            }

            Dictionary<string, IContainer> containers = null;
            try
            {
                // A container whose material has no product ends the read with the same dialog as
                // in GetShipment.
                containers = InitContainer(ref lt_bundledata, ref lt_concontent,
                                                                 ref lt_containdata, ref lt_cylinddata, ref lt_icebindata,
                                                                ref lt_palletdata, ref lt_checkresult);
            }
            catch (ProductNotFoundException e)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_NO_PRODUCT_FOR_CONTAINER"), e.MatNr, e.Barcode));
                return null;
            }
            // Links are matched by item number only, because there is one delivery. A container
            // already picked is ignored, so a duplicate link keeps the first assignment.
            foreach (DeliveryItem tmpDeliveryItem in delivery.Items)
            {
                foreach (ZMCT_S_DELIVERYITEM_CON_ID tmpDeliverItemConID in lt_deliveryitem_container_id)
                {
                    if (tmpDeliverItemConID.ITEM_NUMBER.Equals(tmpDeliveryItem.ItemNumber) && containers.ContainsKey(tmpDeliverItemConID.CONTAINERID))
                    {
                        try
                        {
                            tmpDeliveryItem.AddPickedContainer(containers[tmpDeliverItemConID.CONTAINERID]);
                        }
                        catch (ContainerAlreadyPickedException)
                        {
                        }
                    }
                }
                foreach (ZMCT_S_DELIVERYITEM_MASSPROD tmpDeliverItemMP in lt_deliveryitem_massproduct)
                {
                    if (tmpDeliverItemMP.ITEM_NUMBER.Equals(tmpDeliveryItem.ItemNumber))
                    {
                        tmpDeliveryItem.AddPickedUntracked(new MassProduct(tmpDeliveryItem.Product, tmpDeliverItemMP));
                    }
                }
            }

            // When the server sent no item-container links but containers exist, they go to
            // SetBarcodesSavedForOrder together with the container identification records.
            if (lt_deliveryitem_container_id.Length.Equals(0) &&
                containers.Count > 0)
            {
                delivery.SetBarcodesSavedForOrder(containers, lt_container_identification);
            }
            // Customer and storage-location setup must run before the offline-container loop,
            // which reads ShipToCustomer. A failure returns null with no dialog.
            try
            {
                InitCustomer(delivery);
                delivery.StLocDeterminator = GetStLocData(delivery);
            }
            catch (Exception)
            {
                return null;
            }
            deliveryHeaderTextLines = InitDeliveryHeaderTextLines(ls_textline_headerdata);
            if (deliveryHeaderTextLines.Count > 0)
            {
                delivery.HeaderText = new DeliveryHeaderText(deliveryHeaderTextLines, delivery.Number);
            }


            log.Debug("Start: Init product for offlinecontainer");
            // Every offline container that has a product goes to this delivery's ship-to customer,
            // with no plant or party matching.
            foreach (ZMCT_S_OFFLINE_CONTAINER_ALTER ls_offline_container in lt_offline_container)
            {
                OfflineContainer offlineContainer = new OfflineContainer(ls_offline_container, User.CompanyCode);
                try
                {
                    InitProduct(offlineContainer);
                }
                catch (ProductNotFoundException)
                {
                    continue;
                }
                offlineContainer.SoldToParty = delivery.ShipToCustomer.KunNr;
                delivery.ShipToCustomer.OfflineContainer.Add(offlineContainer);
            }
            log.Debug("End:   Init product for offlinecontainer");

            // The material warning appears only while the user parameter is active, after the
            // delivery is complete.
            if (User.ParameterActive("ALERT_ITEM_MATERIAL_ERROR") && unprocessableMaterial.Count > 0)
            {
                DisplayUnprocessableMaterials(unprocessableMaterial);
            }

            log.Debug("End:   Init delivery");
            return delivery;
        }

    }
}
