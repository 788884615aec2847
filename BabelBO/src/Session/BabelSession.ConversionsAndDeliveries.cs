/*
 * Builds and converts the session's delivery, container, customer and product data between SAP
 * structure arrays and business objects. On the way in, InitContainer turns raw container,
 * cylinder, bundle, ice bin, pallet and check-result rows into one IContainer per container id,
 * and then InitProducts resolves their products from the persistence store. On the way out,
 * FillDeliveryUpdateStructures flattens closed deliveries and an optional shipment into the arrays
 * that an update call sends. The thin Pick, Load and Upload wrappers route single deliveries or
 * shipments through SetDelivery and SetShipment with different action names and R/3 update flags.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Interface;
using Vallalor.Babel.SAP;
using Vallalor.Babel.SAP.Checkers;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.SapWas;
using System.Collections;
using Vallalor.Babel.Persistence;

namespace Vallalor.Babel.Session
{
    public partial class BabelSession
    {
        /// <summary>
        /// Selects the SOAP process checker that the SAP protocol options will use, keyed by the
        /// checker name. Each named checker is built from the first two entries of parameters, so a
        /// known name needs at least two parameters or indexing throws. Every checker also gets the
        /// session's default timeout and retry. Any unknown name, including null, falls back to a
        /// DummyChecker.
        /// </summary>
        protected void InitSapSoapChecker(string checker, params string[] parameters)
        {
            switch (checker)
            {
                case "Z_MCT_SOAP_CHECK_SORT_PROCESS":
                    sapwas.SapProtocolOptions.SoapProcessChecker = new CompleteSortingChecker(sapwas, SessionId, parameters[0], parameters[1], GetDefaultTimeout(), GetDefaultRetry());
                    break;
                case "Z_MCT_SOAP_CHECK_DELIVERY":
                    sapwas.SapProtocolOptions.SoapProcessChecker = new SetDeliveryChecker(sapwas, SessionId, parameters[0], parameters[1], GetDefaultTimeout(), GetDefaultRetry());
                    break;
                case "Z_MCT_SOAP_CHECK_SHIPMENT":
                    sapwas.SapProtocolOptions.SoapProcessChecker = new SetShipmentChecker(sapwas, SessionId, parameters[0], parameters[1], GetDefaultTimeout(), GetDefaultRetry());
                    break;
                case "Z_MCT_SOAP_CHECK_FILL_PROCESS":
                    sapwas.SapProtocolOptions.SoapProcessChecker = new CompleteFillingChecker(sapwas, SessionId, parameters[0], parameters[1], GetDefaultTimeout(), GetDefaultRetry());
                    break;
                case "Z_MCT_SOAP_CHECK_TOLLM_PROCESS":
                    sapwas.SapProtocolOptions.SoapProcessChecker = new CompleteTollmaChecker(sapwas, SessionId, parameters[0], parameters[1], GetDefaultTimeout(), GetDefaultRetry());
                    break;
                default:
                    sapwas.SapProtocolOptions.SoapProcessChecker = new DummyChecker();
                    break;
            }
        }

        /// <summary>
        /// Collects label and value pairs for an info display, with labels localized through
        /// manager. The version entry is always added first. When offline, user and tour come from
        /// the scanned offline ticket, and each is added only if it is present. When online, user
        /// and plant are added only if a user is logged in.
        /// </summary>
        public InfoContent GetInfoContent()
        {
            InfoContent infoContent = new InfoContent();

            Info info = new Info(manager.GetString("VERSION"), BabelAppContext.BabelContext.BabelConfig.Version);
            infoContent.Add(info);

            if (!BabelIsOnline)
            {
                if (ScannedOfflineTicket.User != null)
                {
                    info = new Info(manager.GetString("USER"), ScannedOfflineTicket.User.UserId);
                    infoContent.Add(info);
                }
                if (ScannedOfflineTicket.Shipment != null)
                {
                    info = new Info(manager.GetString("TOUR"), ScannedOfflineTicket.Shipment.Number);
                    infoContent.Add(info);
                }
            }
            else if (User != null)
            {
                info = new Info(manager.GetString("USER"), User.UserId);
                infoContent.Add(info);
                info = new Info(manager.GetString("PLANT"), Plant.Werks);
                infoContent.Add(info);
            }
            return infoContent;
        }

        /// <summary>
        /// Builds one IContainer per container id, working in a fixed order. Cylinders are built
        /// first so that bundles and pallets can attach them. Each typed pass removes its id from
        /// containerCollection, so an id becomes at most one typed object, and any rows left over
        /// become GenericContainer. If a type row's MANDT differs from its container row, the row
        /// is skipped and the container falls through to GenericContainer. Check results are
        /// attached last. Any exception is logged and swallowed, and the method then returns
        /// whatever was built up to that point, after resolving products for it.
        /// </summary>
        protected Dictionary<string, IContainer> InitContainer(ref ZMCT_BUNDLEDATA[] bundles, ref ZMCT_S_CONCONTENT_BC[] content, ref ZMCT_CONTAINDATA[] container, ref ZMCT_CYLINDDATA[] cylinder, ref ZMCT_ICEBINDATA[] iceBins, ref ZMCT_PALLETDATA[] pallets, ref ZMCT_S_CHECKRESULT[] results)
        {
            Dictionary<string, IContainer> containerList = new Dictionary<string, IContainer>();

            try
            {
                log.Debug("Start: InitContainer");

                // Only the first row for a container id or check-result id is kept. Later
                // duplicates are ignored.
                Dictionary<string, ZMCT_CONTAINDATA> containerCollection = new Dictionary<string, ZMCT_CONTAINDATA>();
                Dictionary<string, Cylinder> cylinderCollection = new Dictionary<string, Cylinder>();
                Dictionary<string, List<string>> containerContent = new Dictionary<string, List<string>>();
                Dictionary<string, string> subContainerContainer = new Dictionary<string, string>();
                Dictionary<string, CheckResult> checkResults = new Dictionary<string, CheckResult>();

                ZMCT_CONTAINDATA zmctContaindata = new ZMCT_CONTAINDATA();

                // Indexes the barcode content rows both ways: super barcode to the list of its sub
                // barcodes, and sub barcode to its first super barcode. For example, rows (P1,C1)
                // and (P1,C2) give P1 -> [C1, C2].
                foreach (ZMCT_S_CONCONTENT_BC bc in content)
                {
                    if (!containerContent.ContainsKey(bc.BARCODE_SUPER))
                        containerContent.Add(bc.BARCODE_SUPER, new List<string>());
                    containerContent[bc.BARCODE_SUPER].Add(bc.BARCODE_SUB);

                    if (!subContainerContainer.ContainsKey(bc.BARCODE_SUB))
                        subContainerContainer.Add(bc.BARCODE_SUB, bc.BARCODE_SUPER);
                }

                foreach (ZMCT_CONTAINDATA cd in container)
                {
                    if (!containerCollection.ContainsKey(cd.CONTAINERID))
                        containerCollection.Add(cd.CONTAINERID, cd);
                }

                foreach (ZMCT_S_CHECKRESULT cr in results)
                {
                    if (!checkResults.ContainsKey(cr.CONTAINERID))
                        checkResults.Add(cr.CONTAINERID, new CheckResult(cr));
                }

                // A cylinder goes into cylinderCollection only if its barcode appears as a sub
                // barcode, meaning it sits on some bundle or pallet. Only those cylinders can be
                // attached in the passes below.
                foreach (ZMCT_CYLINDDATA cd in cylinder)
                {
                    if (containerCollection.ContainsKey(cd.CONTAINERID))
                    {
                        zmctContaindata = containerCollection[cd.CONTAINERID];
                        // MANDT precondition
                        if (cd.MANDT.Equals(zmctContaindata.MANDT))
                        {
                            Cylinder rs = new Cylinder(cd, zmctContaindata);
                            containerCollection.Remove(cd.CONTAINERID);
                            // The result dictionary is keyed by ContainerId. A second object with
                            // the same id would make Add throw, which the outer catch would log,
                            // ending the build early.
                            containerList.Add(rs.ContainerId, rs);
                            log.DebugFormat("Cylinder {0} found", rs.Barcode);
                            if (subContainerContainer.ContainsKey(rs.Barcode) && !cylinderCollection.ContainsKey(rs.Barcode))
                            {
                                cylinderCollection.Add(rs.Barcode, rs);
                            }
                        }
                    }
                }

                foreach (ZMCT_BUNDLEDATA bundle in bundles)
                {
                    if (containerCollection.ContainsKey(bundle.CONTAINERID))
                    {
                        zmctContaindata = containerCollection[bundle.CONTAINERID];
                        // MANDT precondition
                        if (bundle.MANDT.Equals(zmctContaindata.MANDT))
                        {
                            Bundle bl = new Bundle(bundle, zmctContaindata);
                            containerCollection.Remove(bundle.CONTAINERID);
                            containerList.Add(bl.ContainerId, bl);
                            log.DebugFormat("Bundle {0} found", bl.Barcode);
                            // Links cylinders through barcodes and not through ids. The bundle's
                            // barcode looks up its sub barcodes, and each sub barcode that matches
                            // a collected cylinder is attached.
                            if (containerContent.ContainsKey(bl.Barcode))
                            {
                                foreach (string containerId in containerContent[bl.Barcode])
                                {
                                    if (cylinderCollection.ContainsKey(containerId))
                                    {
                                        log.DebugFormat("Cylinder {0} found on bundle {1}", containerId, bl.Barcode);
                                        bl.Cylinder.Add(cylinderCollection[containerId]);
                                    }
                                }
                            }
                            // Resets the bundle's PropertyChanged flag after its cylinders are
                            // attached. Pallets below get no such reset.
                            bl.PropertyChanged = false;
                        }
                    }
                }

                foreach (ZMCT_ICEBINDATA icebin in iceBins)
                {
                    if (containerCollection.ContainsKey(icebin.CONTAINERID))
                    {
                        zmctContaindata = containerCollection[icebin.CONTAINERID];
                        // MANDT precondition
                        if (icebin.MANDT.Equals(zmctContaindata.MANDT))
                        {
                            IceBin ib = new IceBin(icebin, zmctContaindata);
                            containerCollection.Remove(icebin.CONTAINERID);
                            containerList.Add(ib.ContainerId, ib);
                            log.DebugFormat("Icebin {0} found", ib.Barcode);
                        }
                    }
                }

                foreach (ZMCT_PALLETDATA palletdata in pallets)
                {
                    if (containerCollection.ContainsKey(palletdata.CONTAINERID))
                    {
                        zmctContaindata = containerCollection[palletdata.CONTAINERID];
                        // MANDT precondition
                        if (palletdata.MANDT.Equals(zmctContaindata.MANDT))
                        {
                            Pallet pl = new Pallet(palletdata, zmctContaindata);
                            containerCollection.Remove(palletdata.CONTAINERID);
                            containerList.Add(pl.ContainerId, pl);
                            log.DebugFormat("Pallet {0} found", pl.Barcode);

                            if (containerContent.ContainsKey(pl.Barcode))
                            {
                                foreach (string containerId in containerContent[pl.Barcode])
                                {
                                    if (cylinderCollection.ContainsKey(containerId))
                                    {
                                        log.DebugFormat("Cylinder {0} found on pallet {1}", containerId, pl.Barcode);
                                        pl.Cylinder.Add(cylinderCollection[containerId]);
                                    }
                                }
                            }
                        }
                    }
                }

                foreach (ZMCT_CONTAINDATA containerdata in containerCollection.Values)
                {
                    GenericContainer gc = new GenericContainer(containerdata);
                    containerList.Add(gc.ContainerId, gc);
                }
                
                // A check result is attached only to a container whose id has a result row. Other
                // containers keep whatever CheckResult they were built with.
                foreach (IContainer ic in containerList.Values)
                {
                    if (checkResults.ContainsKey(ic.ContainerId))
                        ic.CheckResult = checkResults[ic.ContainerId];
                }


                log.Debug("End:   InitContainer");
            }
            catch (Exception ex)
            {
                log.Error("Exception: InitContainer", ex);
            }
            // Runs even after an exception in the block above, so a partly built dictionary still
            // has products resolved.
            InitProducts(containerList.Values);
            return containerList;
        }

        /// <summary>
        /// Resolves full and empty products for each container. When a product is not found, both
        /// material numbers are blanked so the container is kept without products. Any FullProduct
        /// already set before the empty lookup failed stays set. Exceptions other than
        /// ProductNotFoundException propagate and stop the loop.
        /// </summary>
        protected void InitProducts(ICollection<IContainer> container)
        {
            foreach (IContainer ic in container)
            {
                try
                {
                    InitProduct(ic);
                }
                catch (ProductNotFoundException)
                {
                    ic.MatNrEmpty = String.Empty;
                    ic.MatNrFull = String.Empty;
                }

            }
        }

        /// <summary>
        /// Offline counterpart of the IContainer overload, which fills MatFull and MatEmpty
        /// instead. A null container is logged and ignored, and a missing product throws
        /// ProductNotFoundException naming the material and barcode.
        /// </summary>
        protected void InitProduct(OfflineContainer offlineContainer)
        {
            if (offlineContainer == null)
            {
                log.Debug("InitProduct: try to init a null container");
                return;
            }
            object o = null;
            // Store keys are the user's company code, a '#', and the material number. For example,
            // company 1000 and material 4711 give "1000#4711". This requires a logged-in User.
            string key = this.User.CompanyCode + "#" + offlineContainer.MatNrFull;
            o =  PersistenceConnection.Instance.GetProduct(key);
            if (o == null)
            {
                log.DebugFormat("InitProduct: Full product {0} not found for offline container {1}", offlineContainer.MatNrFull, offlineContainer.Barcode);
                throw new ProductNotFoundException(offlineContainer.MatNrFull, offlineContainer.Barcode);
            }
            offlineContainer.MatFull = o as Product;

            // When the full and empty material numbers are equal, the full product is reused and
            // no second lookup is made.
            if (offlineContainer.MatNrFull.Equals(offlineContainer.MatNrEmpty))
            {
                offlineContainer.MatEmpty = offlineContainer.MatFull;
                return;
            }

            key = this.User.CompanyCode + "#" + offlineContainer.MatNrEmpty;
            o = PersistenceConnection.Instance.GetProduct(key);
            if (o == null)
            {
                log.DebugFormat("InitProduct: Empty product {0} not found for offline container {1}", offlineContainer.MatNrEmpty ,offlineContainer.Barcode);
                throw new ProductNotFoundException(offlineContainer.MatNrEmpty, offlineContainer.Barcode);
            }
            offlineContainer.MatEmpty = o as Product;
        }

        /// <summary>
        /// Resolves products through the persistence store using the same company-prefixed keys as
        /// the offline overload. FullProduct is assigned before the empty lookup, so it remains set
        /// if that lookup throws.
        /// </summary>
        protected void InitProduct(IContainer container)
        {
            if (container == null)
            {
                log.Debug("InitProduct: try to init a null container");
                return;
            }
            object o = null;
            string key = this.User.CompanyCode + "#" + container.MatNrFull;
            o = PersistenceConnection.Instance.GetProduct(key);
            if (o == null)
            {
                log.DebugFormat("InitProduct: Full product {0} not found for container {1}", container.MatNrFull, container.Barcode);
                throw new ProductNotFoundException(container.MatNrFull, container.Barcode);
            }
            container.FullProduct = o as Product;
            
            if (container.MatNrFull.Equals(container.MatNrEmpty))
            {
                container.EmptyProduct = container.FullProduct;
            }
            else
            {
                key = this.User.CompanyCode + "#" + container.MatNrEmpty;
                o = PersistenceConnection.Instance.GetProduct(key);
                if (o == null)
                {
                    log.DebugFormat("InitProduct: Empty product {0} not found for container {1}", container.MatNrEmpty , container.Barcode);
                    throw new ProductNotFoundException(container.MatNrEmpty, container.Barcode);
                }
                container.EmptyProduct = o as Product;
            }

            // An ice bin's content product is fetched with ContentMatNrOid as the key, without the
            // company prefix, and a missing result does not throw.
            if (container is IceBin)
            {
                (container as IceBin).ContentProduct = PersistenceConnection.Instance.GetProduct((container as IceBin).ContentMatNrOid);
            }
        }

        /// <summary>
        /// Loads and sorts the plant list, then treats an empty list as a failed connection.
        /// PlantList is already replaced when the exception is thrown.
        /// </summary>
        protected void InitPlantList()
        {
            PlantList = GetPlants(string.Empty, false);
            PlantList.Sort();
            if (PlantList.Count == 0)
            {
                throw new WasConnectionErrorException();
            }
        }

        /// <summary>
        /// Rebuilds Rejections from rows grouped by reason code AUGRU. The first row for a code
        /// creates the Rejection and fixes its place in the list. Each later row with that code
        /// only adds a language-specific description. Rows A/EN, A/DE, B/EN give two rejections,
        /// and A carries two descriptions.
        /// </summary>
        public void InitRejectionReasons(ZMCT_S_REJECTION[] reject)
        {
            Rejections.Clear();
            Dictionary<string, Rejection> rejections = new Dictionary<string, Rejection>();
            foreach (ZMCT_S_REJECTION item in reject)
            {
                if (!rejections.ContainsKey(item.AUGRU))
                {
                    rejections.Add(item.AUGRU, new Rejection(item));
                    Rejections.Add(rejections[item.AUGRU]);
                }
                else
                {
                    rejections[item.AUGRU].AddDescription(item.LANGUAGE, item.REASON);
                }
            }
        }

        /// <summary>
        /// Resolves the ship-to and, if needed, the sold-to customer. The division Spart is passed
        /// only for SDO, cash-sales, return-empties and SDO-with-transport deliveries, and an empty
        /// string is passed otherwise. A lookup that returns null throws
        /// InvalidCustomerNumberException.
        /// </summary>
        protected void InitCustomer(Delivery delivery)
        {
            delivery.ShipToCustomer = GetCustomer(delivery.ShipToParty, delivery.IsSdo || delivery.IsCashSales || delivery.IsCashSalesEc || delivery.IsReturnEmpties || delivery.IsSdoWithTransport ? delivery.Spart : String.Empty, delivery.DeliveryType);
            if (delivery.ShipToCustomer == null)
            {
                throw new InvalidCustomerNumberException(string.Empty);
            }

            // When both parties share a number, the ship-to customer is reused for sold-to instead
            // of a second lookup.
            if (delivery.ShipToParty.Equals(delivery.SoldToParty))
            {
                delivery.SoldToCustomer = delivery.ShipToCustomer;
                return;
            }

            // For an empty sold-to party and for stock, stock CC, component and returns PO
            // deliveries, SoldToCustomer is left as it was.
            if (delivery.SoldToParty.Equals(String.Empty) || delivery.IsStock || delivery.IsStockCC || delivery.IsComponent || delivery.IsReturnsPO)
                return;

            delivery.SoldToCustomer = GetCustomer(delivery.SoldToParty, delivery.IsSdo || delivery.IsCashSales || delivery.IsCashSalesEc || delivery.IsReturnEmpties || delivery.IsSdoWithTransport ? delivery.Spart : String.Empty, delivery.DeliveryType);
            if (delivery.SoldToCustomer == null)
            {
                throw new InvalidCustomerNumberException(string.Empty);
            }
        }

        /// <summary>
        /// Converts SAP text-line rows into DeliveryHeaderTextLine objects one to one, in input
        /// order.
        /// </summary>
        protected List<DeliveryHeaderTextLine> InitDeliveryHeaderTextLines(ZMCT_S_TEXTLINE[] textLines)
        {
            List<DeliveryHeaderTextLine> lines = new List<DeliveryHeaderTextLine>();
            foreach (ZMCT_S_TEXTLINE textLine in textLines)
            {
                lines.Add(new DeliveryHeaderTextLine(textLine.DELIVERY_NUMBER, textLine.TEXT_ID, textLine.LANGUAGE, textLine.LINE_NUMBER, textLine.LINE_TEXT));
            }
            return lines;
        }

        /// <summary>
        /// Converts a header text back into SAP rows. A null header gives an empty array, never
        /// null. Each line's text has headerTextTrimChar stripped from both ends.
        /// </summary>
        protected ZMCT_S_TEXTLINE[] GetDeliveryHeaderTextLines(DeliveryHeaderText headerText)
        {
            ZMCT_S_TEXTLINE[] textLinesData = new ZMCT_S_TEXTLINE[0];
            if (headerText == null)
                return textLinesData;

            List<DeliveryHeaderTextLine> textLines = headerText.AllLines;
            textLinesData = new ZMCT_S_TEXTLINE[textLines.Count];

            for (int i = 0; i < textLines.Count; i++)
            {
                textLinesData[i] = new ZMCT_S_TEXTLINE
                {
                    DELIVERY_NUMBER = textLines[i].DeliveryNumber,
                    LANGUAGE = textLines[i].Language,
                    LINE_NUMBER = textLines[i].LineNumber,
                    LINE_NUMBERSpecified = true,
                    LINE_TEXT = textLines[i].Text.Trim(new char[] { headerTextTrimChar }),
                    TEXT_ID = textLines[i].TextId
                };
            }
            return textLinesData;
        }

        /// <summary>
        /// Wraps a single delivery in a list so it goes through the same SetDeliveries path as
        /// batch updates.
        /// </summary>
        protected bool SetDelivery(Delivery delivery, string action, bool updateR3, bool displayMessages)
        {
            List<Delivery> deliveryList = new List<Delivery>();
            deliveryList.Add(delivery);
            return SetDeliveries(deliveryList, action, updateR3, true, displayMessages);
        }

        /// <summary>
        /// Picking actions pass false for updateR3. Load and update pass true.
        /// </summary>
        public bool PickDelivery(Delivery delivery)
        {
            return SetDelivery(delivery, BabelSession.ActionPickDelivery, false, true);
        }

        public bool PickOnlineDelivery4P2P(Delivery delivery)
        {
            return SetDelivery(delivery, BabelSession.ActionPickOnlineP2P, false, true);
        }

        public bool PickOnlineDelivery(Delivery delivery)
        {
            return SetDelivery(delivery, BabelSession.ActionPickOnline, false, true);
        }

        public bool LoadDelivery(Delivery delivery)
        {
            return SetDelivery(delivery, BabelSession.ActionLoad, true, true);
        }

        /// <summary>
        /// Turns a WasConnectionErrorException into a false result. Any other exception still
        /// propagates to the caller.
        /// </summary>
        public bool UploadDelivery(Delivery delivery)
        {
            bool updateResult = false;
            try
            {
                updateResult = SetDelivery(delivery, BabelSession.ActionUpdate, true, true);
            }
            catch (WasConnectionErrorException)
            {
                return false;
            }
            return updateResult;
        }

        /// <summary>
        /// Flattens closed deliveries, and optionally a shipment, into SAP update arrays. Open
        /// deliveries are skipped entirely. Delivered and undelivered item containers go into
        /// separate arrays. The two shipment arrays are assigned only when shipment is not null,
        /// and otherwise keep whatever the caller passed in. Every other output array is always
        /// replaced, and is empty rather than null when nothing matched.
        /// </summary>
        private static void FillDeliveryUpdateStructures(List<Delivery> deliveryList,
            ref ZMCT_S_DELIVERY[] deliveries, ref ZMCT_S_DELIVERYITEM[] deliveryItems, ref ZMCT_S_DELIVERYITEM_CONTAINER[] deliveryItemContainer,
            ref ZMCT_S_DELIVERYITEM_CONTAINER[] undeliveredDeliveryItemContainer, ref ZMCT_S_CONCONTENT_BC[] contentBc, Shipment shipment,
            ref ZMCT_S_SHIPMENT_CONTAINER[] shipmentContainer, ref ZMCT_S_MATNR_MASSPROD_QUAN[] shipmentUndeliveredMassProduct,
            ref ZMCT_S_DELIVERYITEM_MASSPROD[] deliveryItemMassProduct, ref ZMCT_S_CSERVICE_ITEM_CONTAINER[] cServiceItemContainer)
        {
            List<ZMCT_S_DELIVERY> d = new List<ZMCT_S_DELIVERY>();
            List<ZMCT_S_DELIVERYITEM> i = new List<ZMCT_S_DELIVERYITEM>();
            List<ZMCT_S_DELIVERYITEM_CONTAINER> j = new List<ZMCT_S_DELIVERYITEM_CONTAINER>();
            List<ZMCT_S_DELIVERYITEM_CONTAINER> t = new List<ZMCT_S_DELIVERYITEM_CONTAINER>();
            List<ZMCT_S_CONCONTENT_BC> c = new List<ZMCT_S_CONCONTENT_BC>();
            List<ZMCT_S_SHIPMENT_CONTAINER> s = new List<ZMCT_S_SHIPMENT_CONTAINER>();
            List<ZMCT_S_DELIVERYITEM_MASSPROD> m = new List<ZMCT_S_DELIVERYITEM_MASSPROD>();
            List<ZMCT_S_CSERVICE_ITEM_CONTAINER> csric = new List<ZMCT_S_CSERVICE_ITEM_CONTAINER>();

            ZMCT_S_MATNR_MASSPROD_QUAN mpq = new ZMCT_S_MATNR_MASSPROD_QUAN();
            List<ZMCT_S_MATNR_MASSPROD_QUAN> mpql = new List<ZMCT_S_MATNR_MASSPROD_QUAN>();

            foreach (Delivery delivery in deliveryList)
            {
                if (!delivery.IsOpen)
                {
                    // New deliveries, except blank vouchers, have their number cleared before
                    // their data is added. The mass-product rows below read delivery.Number
                    // afterwards, so they also get an empty number.
                    if (delivery.IsNew && !delivery.IsBlankVoucher)
                    {
                        delivery.Number = String.Empty;
                    }
                    d.Add(delivery.DeliveryData);

                    foreach (DeliveryItem item in delivery.Items)
                    {
                        // An item delivery number beginning with '.' is cleared, and the container
                        // rows built for the item then carry the empty number as well.
                        if (item.DeliveryNumber.StartsWith("."))
                        {
                            item.DeliveryNumber = string.Empty;
                        }
                        item.DeliveryItemData.QUANTITY_ACTUAL = item.QuantityDelivered;
                        i.Add(item.DeliveryItemData);

                        foreach (IContainer ic in item.AffectedContainers)
                        {
                            ZMCT_S_DELIVERYITEM_CONTAINER di = new ZMCT_S_DELIVERYITEM_CONTAINER();
                            di.BARCODE = ic.Barcode;
                            di.DELIVERY_NUMBER = item.DeliveryNumber;
                            di.ITEM_NUMBER = item.ItemNumber;
                            IBatchable ibatch = ic as IBatchable;
                            if (ibatch != null)
                            {
                                di.BATCH = ibatch.BatchNumber;
                                di.CLAIMLABEL = ibatch.ClaimLabel;
                            }

                            // Delivered containers go to the delivered array and all others go to
                            // the undelivered array.
                            if (ic.Delivered)
                                j.Add(di);
                            else
                                t.Add(di);

                            // Content rows are built only for outbound items whose product is a
                            // pallet type, and the container is then used as a Pallet.
                            if (item.Product.ContainerType.Equals(AContainer.ContainerTypePallet) && item.IsOutbound )
                            {
                                ZMCT_S_CONCONTENT_BC cbc = new ZMCT_S_CONCONTENT_BC();
                                cbc.BARCODE_SUB = String.Empty;
                                cbc.BARCODE_SUPER = ic.Barcode;

                                // For stock and stock CC deliveries that are not depalletised, a
                                // pallet with cylinders yields one row per cylinder even when
                                // delivered. For example, pallet P with cylinders C1 and C2 gives
                                // (P,C1) and (P,C2).
                                if ((delivery.IsStock || delivery.IsStockCC) && (ic as Pallet).Cylinder.Count > 0 && !delivery.IsStoDepalletised)
                                {
                                    foreach (Cylinder cyl in (ic as Pallet).Cylinder)
                                    {
                                        cbc = new ZMCT_S_CONCONTENT_BC();
                                        cbc.BARCODE_SUB = cyl.Barcode;
                                        cbc.BARCODE_SUPER = ic.Barcode;
                                        c.Add(cbc);
                                    }
                                }
                                else
                                {
                                    // For all other deliveries, a delivered or empty pallet yields
                                    // one row with an empty sub barcode. An undelivered pallet
                                    // with cylinders yields one row per cylinder.
                                    if (ic.Delivered || (ic as Pallet).Cylinder.Count == 0)
                                    {
                                        c.Add(cbc);
                                    }
                                    else
                                    {
                                        foreach (Cylinder cyl in (ic as Pallet).Cylinder)
                                        {
                                            cbc = new ZMCT_S_CONCONTENT_BC();
                                            cbc.BARCODE_SUB = cyl.Barcode;
                                            cbc.BARCODE_SUPER = ic.Barcode;
                                            c.Add(cbc);
                                        }
                                    }
                                }
                            }
                        }

                        foreach (IUntracked iutracker in item.Untracked)
                        {
                            ZMCT_S_DELIVERYITEM_MASSPROD dim = new ZMCT_S_DELIVERYITEM_MASSPROD();
                            dim.DELIVERY_NUMBER = delivery.Number;
                            dim.ITEM_NUMBER = item.ItemNumber;
                            dim.QUANTITY_PICKED = iutracker.Quantity;
                            dim.UNIT = iutracker.Product.SalesUnit;
                            dim.BATCHNUMBER = iutracker.BatchNumber;
                            dim.QUANTITY_DELIVERED = iutracker.QuantityDelivered;
                            m.Add(dim);
                        }
                    }
                    // Caches the delivery item whose material matched the previous service
                    // container's SERVICE_MATNR. Consecutive service containers with the same
                    // material therefore skip the item scan.
                    DeliveryItem refDelItem=null;
                    foreach (CServiceItemContainer csic in delivery.CServiceItemContainer)
                    {
                        ZMCT_S_CSERVICE_ITEM_CONTAINER csc = csic.CServiceItemContainerData;
                        if (refDelItem == null || !refDelItem.MatNr.Equals(csc.SERVICE_MATNR))
                        {
                            // If no item's MatNr matches, refDelItem ends as null and this service
                            // container is left out of the output.
                            foreach (DeliveryItem item in delivery.Items)
                            {
                                if (item.MatNr.Equals(csc.SERVICE_MATNR))
                                {
                                    refDelItem = item;
                                    break;
                                }
                                else
                                {
                                    refDelItem = null;
                                }
                            }
                        }
                        if (refDelItem != null)
                        {
                            // Links the service row to the delivery number, the matched item's
                            // number, and that item's VgBel and VgPos reference.
                            csc.VBELN = delivery.Number;
                            csc.POSNR = refDelItem.ItemNumber;
                            csc.VBELV = refDelItem.VgBel;
                            csc.POSNV = refDelItem.VgPos;
                            
                            csric.Add(csc);
                        }
                    }
                }
            }

            if (shipment != null)
            {
                // Among picked containers on the shipment, only undelivered pallets are reported:
                // each gets a shipment container row and content rows built as in the delivery
                // case above.
                foreach (IContainer ic in shipment.PickedContainer)
                {
                    if (!ic.Delivered && ic is Pallet)
                    {
                        ZMCT_S_CONCONTENT_BC cbc = new ZMCT_S_CONCONTENT_BC();
                        cbc.BARCODE_SUB = String.Empty;
                        cbc.BARCODE_SUPER = ic.Barcode;

                        ZMCT_S_SHIPMENT_CONTAINER sc = new ZMCT_S_SHIPMENT_CONTAINER();
                        sc.SHIPMENT_NUMBER = shipment.Number;
                        sc.BARCODE = ic.Barcode;
                        s.Add(sc);

                        if ((ic as Pallet).Cylinder.Count > 0)
                        {
                            foreach (Cylinder cyl in (ic as Pallet).Cylinder)
                            {
                                cbc = new ZMCT_S_CONCONTENT_BC();
                                cbc.BARCODE_SUB = cyl.Barcode;
                                cbc.BARCODE_SUPER = ic.Barcode;
                                c.Add(cbc);
                            }
                        }
                        else
                        {
                            c.Add(cbc);
                        }
                    }
                }
                shipmentContainer = s.ToArray();

                // Reports only untracked products that still have a positive undelivered picked
                // quantity. A zero or negative result adds no row.
                for (int q = 0; q < shipment.PickedUntrackedCount; q++)
                {
                    IUntracked iutracker = shipment.GetPickedUntracked(q);
                    decimal undeliveredQty = shipment.UndeliveredPickedUntrackedQty(iutracker);
                    if (undeliveredQty > 0)
                    {
                        mpq = new ZMCT_S_MATNR_MASSPROD_QUAN();
                        mpq.MATNR = iutracker.Product.ProductNumber;
                        mpq.QUANTITY = undeliveredQty;
                        mpq.UNIT = iutracker.Product.SalesUnit;
                        mpq.BATCHNUMBER = iutracker.BatchNumber;
                        mpql.Add(mpq);
                    }
                }
                shipmentUndeliveredMassProduct = mpql.ToArray();
            }

            deliveries = d.ToArray();
            deliveryItems = i.ToArray();
            deliveryItemContainer = j.ToArray();
            undeliveredDeliveryItemContainer = t.ToArray();
            contentBc = c.ToArray();
            deliveryItemMassProduct = m.ToArray();
            cServiceItemContainer = csric.ToArray();
        }

        /// <summary>
        /// Maps a delivery to an unload document that carries the delivery number and its shipment
        /// number as tour number.
        /// </summary>
        private ZMCT_UNLOAD_DOC GetUnloadDoc(Delivery delivery)
        {
            return new ZMCT_UNLOAD_DOC
            {
                DELIVERYNUMBER = delivery.Number,
                TOURNUMBER = delivery.ShipmentNumber
            };
        }

        /// <summary>
        /// Picking a shipment passes false for updateR3, and loading it passes true, matching the
        /// delivery wrappers above.
        /// </summary>
        public bool PickShipment(Shipment shipment)
        {
            return SetShipment(shipment, BabelSession.ActionPickShipment, false, true);
        }

        public bool LoadShiment(Shipment shipment)
        {
            return SetShipment(shipment, BabelSession.ActionLoad, true, true);
        }
    }
}
