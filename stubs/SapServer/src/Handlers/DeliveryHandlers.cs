// Stand-in for the SAP backend: deliveries and shipments (picking, online delivery,
// loading and offline tour, e-signature): GET_DELIVERY, GET_SHIPMENT, SET_DELIVERY, SET_SHIPMENT,
// CHECK_DELIVERY, CHECK_SHIPMENT, LOCK4PICKING, GET_PRICING, GET_STLOC_DATA, GET_DELIVERY_WADAT, ...
// Data tables: DELIVERY (ZMCT_S_DELIVERY fields + SHIPMENT_NUMBER, WADAT), DELIVERYITEM,
// DELIVERYITEM_CON_ID (picked containers), DELIVERYITEM_MASSPROD, HEADER_TEXT, SHIPMENT,
// SHIPMENT_CONTAINER, SHIPMENT_MASSPROD, ESIGN.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Vallalor.Babel.Stubs.SapServer
{
    public partial class Backend
    {
        private const string ActionPick = "01";
        private const string ActionLoad = "03";
        private const string ActionCreate = "04";
        private const string ActionUpdate = "05";
        private const string ActionUnpick = "07";
        private const string ActionPickShipment = "08";
        /// <summary>Item types of claimed containers (DeliveryItem.IsClaim).</summary>
        private static readonly string[] claimItemTypes = { "REN", "RENN", "ZITR", "ZZRE", "YREC", "ZRKC", "REX", "KAN" };
        // Delivery and shipment STATUS as the app reads it (ADeliverable): empty = initial.
        private const string StatusPicked = "01";
        private const string StatusLoaded = "03";
        private const string StatusUpdated = "06";

        private Row FindDelivery(string number)
        {
            return data["DELIVERY"].FirstOrDefault(r => SameNumber(r["DELIVERY_NUMBER"], number));
        }

        private Row FindShipment(string number)
        {
            return data["SHIPMENT"].FirstOrDefault(r => SameNumber(r["SHIPMENT_NUMBER"], number));
        }

        /// <summary>
        /// The tables GET_DELIVERY and GET_SHIPMENT share for a list of deliveries: headers, items,
        /// picked containers (with their master data), mass products, header texts and the
        /// containers that sit at the ship-to customers (for returns on an offline tour).
        /// </summary>
        private void ReplyDeliveries(RfcCall c, List<Row> deliveries)
        {
            Func<Row, bool> ofThese = r => deliveries.Any(d => SameNumber(d["DELIVERY_NUMBER"], r["DELIVERY_NUMBER"]));
            c.Reply("PT_DELIVERYDATA", deliveries.Select(d => d.Copy()));
            c.Reply("PT_DELIVERYITEM", data["DELIVERYITEM"].Where(ofThese).Select(r => r.Copy()));
            List<Row> picks = data["DELIVERYITEM_CON_ID"].Where(ofThese).ToList();
            c.Reply("PT_DELIVERYITEM_CON_ID", picks.Select(r => r.Copy()));
            c.Reply("PT_DELIVERYITEM_MASSPROD", data["DELIVERYITEM_MASSPROD"].Where(ofThese).Select(r => r.Copy()));
            c.Reply("PT_HEADER_TEXT", data["HEADER_TEXT"].Where(ofThese).Select(r => r.Copy()));
            List<Row> containers = picks.Select(p => FindContainer(p["CONTAINERID"], null)).Where(r => r != null).ToList();
            ReplyContainers(c, containers.SelectMany(WithAggregation));
            var atCustomer = data["CONTAINDATA"].Where(r => r["CUSTOMERNUMBER"].Length > 0 && deliveries.Any(d => SameNumber(d["SHIPTO_PARTY"], r["CUSTOMERNUMBER"])));
            c.Reply("PT_OFFLINE_CONTAINER", atCustomer.Select(r => new Row("BARCODE", r["BARCODE"], "BATCHNUMBER", (TypeRowOf(r, "CYLINDDATA") ?? new Row())["BATCHNUMBER"],
                "CONTAINERNUMB", r["CONTAINERNUMB"], "LOCKNUMBER", r["CUSTOMERNUMBER"], "LOCKTYPE", "01", "MATNR_EMPTY", r["MATNR_EMPTY"], "MATNR_FULL", r["MATNR_FULL"],
                "PLANT", r["PLANT"], "STATUS", r["STATUS"], "STOCKTYPE", r["STOCKTYPE"], "STORAGELOC", r["STORAGELOC"])));
        }

        /// <summary>
        /// A delivery with everything the app needs to work on it; the return value is the
        /// shipment it belongs to. Unknown: ZMCT 001 (object 004) in PT_DELIVERY_RETURN. A
        /// completed delivery comes back with STATUS 06: the app rejects it itself, and reads it
        /// after its own completion to see that it is booked.
        /// </summary>
        public void Z_MCT_SOAP_GET_DELIVERY(RfcCall c)
        {
            Row delivery = FindDelivery(c.In("PI_DELIVERYNUMBER"));
            if (delivery == null)
            {
                c.NotFound("004", c.In("PI_DELIVERYNUMBER"), "PT_DELIVERY_RETURN");
                return;
            }
            c.Result = delivery["SHIPMENT_NUMBER"];
            ReplyDeliveries(c, new List<Row> { delivery });
            c.Reply("PT_BARCODES_SAVED_FOR_ORDER", data["ORDER_BARCODE"].Where(r => SameNumber(r["DELIVERY_NUMBER"], delivery["DELIVERY_NUMBER"]))
                .Select(r => Pick(r, "BARCODE", "CONTAINERID", "MOVEMENTTYPE")));
        }

        /// <summary>A shipment with its deliveries, loaded containers and mass products.</summary>
        public void Z_MCT_SOAP_GET_SHIPMENT(RfcCall c)
        {
            Row shipment = FindShipment(c.In("PI_SHIPMENT_NUMBER"));
            if (shipment == null)
            {
                c.NotFound("006", c.In("PI_SHIPMENT_NUMBER"), "PT_SHIPMENT_RETURN");
                return;
            }
            List<Row> deliveries = data["DELIVERY"].Where(d => SameNumber(d["SHIPMENT_NUMBER"], shipment["SHIPMENT_NUMBER"])).ToList();
            c.Reply("PT_SHIPMENTDATA", new[] { shipment.Copy() });
            ReplyDeliveries(c, deliveries);
            List<Row> loaded = data["SHIPMENT_CONTAINER"].Where(r => SameNumber(r["SHIPMENT_NUMBER"], shipment["SHIPMENT_NUMBER"]))
                .Select(r => FindContainer(null, r["BARCODE"])).Where(r => r != null).ToList();
            c.Reply("PT_SHIPMENT_CONTAINERID", loaded.Select(r => new Row("CONTAINERID", r["CONTAINERID"])));
            ReplyContainers(c, loaded.Where(r => !c.TableOf("ZMCT_CONTAINDATA").Any(x => x.Is("CONTAINERID", r["CONTAINERID"]))));
            c.Reply("PT_SHIPMENT_MASSPROD", data["SHIPMENT_MASSPROD"].Where(r => SameNumber(r["SHIPMENT_NUMBER"], shipment["SHIPMENT_NUMBER"])).Select(r => r.Copy()));
        }

        /// <summary>
        /// Locks deliveries (or all of a shipment) for picking by this session.
        /// </summary>
        public void Z_MCT_SOAP_LOCK4PICKING(RfcCall c)
        {
            List<Row> deliveries = c.In("PI_SHIPMENT_NUMBER").Length > 0
                ? data["DELIVERY"].Where(d => SameNumber(d["SHIPMENT_NUMBER"], c.In("PI_SHIPMENT_NUMBER"))).ToList()
                : c.Table("PT_DELIVERYDATA").Select(d => FindDelivery(d["DELIVERY_NUMBER"])).ToList();
            if (deliveries.Count == 0 || deliveries.Any(d => d == null))
            {
                c.NotFound("004", c.In("PI_SHIPMENT_NUMBER"));
                return;
            }
            foreach (Row delivery in deliveries)
            {
                string key = "DELIVERY/" + delivery["DELIVERY_NUMBER"], holder;
                if (locks.TryGetValue(key, out holder) && holder != c.Session.Id && sessions.ContainsKey(holder))
                {
                    c.Error("ZMCT_MESSAGE", "016", "Delivery " + delivery["DELIVERY_NUMBER"] + " is locked by " + sessions[holder].UserId, delivery["DELIVERY_NUMBER"], "004", sessions[holder].UserId);
                    return;
                }
            }
            foreach (Row delivery in deliveries)
            {
                locks["DELIVERY/" + delivery["DELIVERY_NUMBER"]] = c.Session.Id;
            }
        }

        /// <summary>
        /// Posts deliveries. 01 pick (the sent containers are the delivery's picks), 07 unpick,
        /// 03 load (containers get the offline lock of the ship-to), 04 create (new deliveries get
        /// numbers, UPDATEFLAG "I"), 05 update = delivered: full containers go to the customer,
        /// empty ones come back to the plant, with a movement each. Errors per container in
        /// PT_CONTAINER_RETURN, per delivery in PT_DELIVERY_RETURN.
        /// </summary>
        public void Z_MCT_SOAP_SET_DELIVERY(RfcCall c)
        {
            PostDeliveries(c, c.In("PI_ACTIONID"), c.In("PI_SHIPMENTNUMBER"));
        }

        private void PostDeliveries(RfcCall c, string action, string shipmentNumber)
        {
            List<Row> headers = c.Table("PT_DELIVERYDATA");
            List<Row> items = c.Table("PT_DELIVERYITEM");
            List<Row> containers = c.Table("PT_DELIVERYITEM_CONTAINER");
            List<Row> untracked = c.Table("PT_DELIVERYITEM_MASSPROD");
            // SET_SHIPMENT sends no header texts.
            List<Row> texts = c.HasParameter("PT_HEADER_TEXT") ? c.Table("PT_HEADER_TEXT") : new List<Row>();
            var numbers = new Dictionary<string, string>();

            // Check first, post after: a container error leaves everything unchanged.
            foreach (Row line in containers)
            {
                Row container = FindContainer(null, line["BARCODE"]);
                if (container == null)
                {
                    c.Error("ZMCT_MESSAGE", "013", "No container found for barcode " + line["BARCODE"], line["BARCODE"], table: "PT_CONTAINER_RETURN");
                }
                else
                {
                    LockContainer(c, container, "PT_CONTAINER_RETURN");
                }
            }
            foreach (Row header in headers)
            {
                if (FindDelivery(header["DELIVERY_NUMBER"]) == null && action != ActionCreate && action != ActionUpdate)
                {
                    c.NotFound("004", header["DELIVERY_NUMBER"], "PT_DELIVERY_RETURN");
                }
            }
            if (c.Table("PT_CONTAINER_RETURN").Concat(c.Table("PT_DELIVERY_RETURN")).Any(r => r.Is("TYPE", "E")))
            {
                return;
            }

            foreach (Row header in headers)
            {
                string sent = header["DELIVERY_NUMBER"];
                Row delivery = FindDelivery(sent);
                if (delivery == null)
                {
                    delivery = header.Copy();
                    delivery["DELIVERY_NUMBER"] = data.NextNumber("DELIVERY");
                    delivery["DELIVERY_DATE"] = delivery["DELIVERY_DATE"].Length > 0 ? delivery["DELIVERY_DATE"] : Today();
                    delivery["WADAT"] = delivery["DELIVERY_DATE"];
                    delivery["VSTEL"] = delivery["VSTEL"].Length > 0 ? delivery["VSTEL"] : c.Session.Plant;
                    delivery["BUKRS"] = c.Session.CompanyCode;
                    delivery["SHIPMENT_NUMBER"] = shipmentNumber;
                    delivery["STATUS"] = string.Empty;
                    data["DELIVERY"].Add(delivery);
                    header["DELIVERY_NUMBER"] = delivery["DELIVERY_NUMBER"];
                    header["UPDATEFLAG"] = "I";
                }
                else
                {
                    string status = delivery["STATUS"];
                    delivery.Merge(header);
                    delivery["STATUS"] = status;
                    header["UPDATEFLAG"] = "U";
                }
                numbers[sent] = delivery["DELIVERY_NUMBER"];
                delivery["LAST_ACTION"] = action;
                delivery["LAST_ACTION_SESSION"] = c.Session.Id;
            }
            Func<string, string> number = sent => numbers.ContainsKey(sent) ? numbers[sent] : (FindDelivery(sent) ?? new Row("DELIVERY_NUMBER", sent))["DELIVERY_NUMBER"];

            foreach (Row item in items)
            {
                item["DELIVERY_NUMBER"] = number(item["DELIVERY_NUMBER"]);
                Row existing = data["DELIVERYITEM"].FirstOrDefault(r => r.Is("DELIVERY_NUMBER", item["DELIVERY_NUMBER"]) && SameNumber(r["ITEM_NUMBER"], item["ITEM_NUMBER"]));
                if (existing == null)
                {
                    data["DELIVERYITEM"].Add(item.Copy());
                }
                else
                {
                    existing.Merge(item);
                }
            }
            foreach (Row line in containers.Concat(untracked).Concat(texts))
            {
                line["DELIVERY_NUMBER"] = number(line["DELIVERY_NUMBER"]);
            }
            foreach (string delivery in texts.Select(t => t["DELIVERY_NUMBER"]).Distinct().ToList())
            {
                data["HEADER_TEXT"].RemoveAll(t => t.Is("DELIVERY_NUMBER", delivery));
                data["HEADER_TEXT"].AddRange(texts.Where(t => t.Is("DELIVERY_NUMBER", delivery)).Select(t => t.Copy()));
            }
            ApplyContent(c.Table("PT_CONCONTENT_BC"));

            List<string> touched = numbers.Values.Concat(containers.Select(l => l["DELIVERY_NUMBER"])).Distinct().ToList();
            switch (action)
            {
                case ActionPick:
                case ActionPickShipment:
                    foreach (string delivery in touched)
                    {
                        data["DELIVERYITEM_CON_ID"].RemoveAll(r => r.Is("DELIVERY_NUMBER", delivery));
                        data["DELIVERYITEM_MASSPROD"].RemoveAll(r => r.Is("DELIVERY_NUMBER", delivery));
                        SetStatus(delivery, StatusPicked);
                    }
                    foreach (Row line in containers)
                    {
                        data["DELIVERYITEM_CON_ID"].Add(new Row("DELIVERY_NUMBER", line["DELIVERY_NUMBER"], "ITEM_NUMBER", line["ITEM_NUMBER"],
                            "CONTAINERID", FindContainer(null, line["BARCODE"])["CONTAINERID"]));
                    }
                    data["DELIVERYITEM_MASSPROD"].AddRange(untracked.Select(u => u.Copy()));
                    break;
                case ActionUnpick:
                    foreach (string delivery in touched)
                    {
                        data["DELIVERYITEM_CON_ID"].RemoveAll(r => r.Is("DELIVERY_NUMBER", delivery));
                        data["DELIVERYITEM_MASSPROD"].RemoveAll(r => r.Is("DELIVERY_NUMBER", delivery));
                        SetStatus(delivery, string.Empty);
                    }
                    break;
                case ActionLoad:
                    foreach (string delivery in touched)
                    {
                        Row header = FindDelivery(delivery);
                        foreach (Row pick in data["DELIVERYITEM_CON_ID"].Where(r => r.Is("DELIVERY_NUMBER", delivery)))
                        {
                            Row container = FindContainer(pick["CONTAINERID"], null);
                            if (container != null)
                            {
                                container["LOCKTYPE"] = "01";
                                container["LOCKNUMBER"] = header["SHIPTO_PARTY"];
                            }
                        }
                        SetStatus(delivery, StatusLoaded);
                    }
                    break;
                case ActionCreate:
                case ActionUpdate:
                    foreach (Row line in containers)
                    {
                        Row header = FindDelivery(line["DELIVERY_NUMBER"]);
                        Row item = data["DELIVERYITEM"].FirstOrDefault(r => r.Is("DELIVERY_NUMBER", line["DELIVERY_NUMBER"]) && SameNumber(r["ITEM_NUMBER"], line["ITEM_NUMBER"])) ?? new Row();
                        Deliver(c.Session, FindContainer(null, line["BARCODE"]), header, item, line);
                    }
                    foreach (Row u in untracked)
                    {
                        data["DELIVERYITEM_MASSPROD"].RemoveAll(r => r.Is("DELIVERY_NUMBER", u["DELIVERY_NUMBER"]) && SameNumber(r["ITEM_NUMBER"], u["ITEM_NUMBER"]));
                        data["DELIVERYITEM_MASSPROD"].Add(u.Copy());
                    }
                    foreach (string delivery in touched)
                    {
                        SetStatus(delivery, StatusUpdated);
                    }
                    break;
            }
        }

        private void SetStatus(string deliveryNumber, string status)
        {
            Row delivery = FindDelivery(deliveryNumber);
            if (delivery != null)
            {
                delivery["STATUS"] = status;
            }
        }

        /// <summary>Pallet/bundle content sent with a posting replaces the content of those supers.</summary>
        private void ApplyContent(List<Row> contents)
        {
            foreach (string super in contents.Select(r => r["BARCODE_SUPER"]).Distinct().ToList())
            {
                data["CONCONTENT"].RemoveAll(r => r.Is("BARCODE_SUPER", super));
            }
            foreach (Row content in contents)
            {
                data["CONCONTENT"].RemoveAll(r => r.Is("BARCODE_SUB", content["BARCODE_SUB"]));
                data["CONCONTENT"].Add(Pick(content, "BARCODE_SUB", "BARCODE_SUPER"));
            }
        }

        /// <summary>
        /// A full container goes to the ship-to customer; an empty one (item status 01) comes back
        /// from the customer into the shipping point's empty stock, a claimed one (claim item type,
        /// as DeliveryItem names them) comes back as it is.
        /// </summary>
        private void Deliver(SapSession session, Row container, Row delivery, Row item, Row line)
        {
            bool claim = claimItemTypes.Contains(item["ITEM_TYPE"]);
            bool back = item.Is("CONTAINERSTATUS", "01") || claim;
            container["LOCKTYPE"] = string.Empty;
            container["LOCKNUMBER"] = string.Empty;
            if (line["CLAIMLABEL"].Length > 0)
            {
                container["CLAIMLABEL"] = line["CLAIMLABEL"];
            }
            if (back)
            {
                string customer = container["CUSTOMERNUMBER"];
                container["CUSTOMERNUMBER"] = string.Empty;
                container["STATUS"] = claim ? container["STATUS"] : "01";
                container["PLANT"] = delivery["VSTEL"];
                container["STORAGELOC"] = item["LGORT"].Length > 0 ? item["LGORT"] : container["STORAGELOC"];
                AddMovement(session, container, claim || line["CLAIMLABEL"].Length > 0 ? "04" : "03", "CUSTOMERNUMBER", customer.Length > 0 ? customer : delivery["SHIPTO_PARTY"],
                    "DELIVERYNUMBER", delivery["DELIVERY_NUMBER"], "DELIVERYITEM", item["ITEM_NUMBER"], "CLAIMLABEL", line["CLAIMLABEL"],
                    "ORDERREASON", delivery["ORDER_REASON"]);
            }
            else
            {
                container["CUSTOMERNUMBER"] = delivery["SHIPTO_PARTY"];
                AddMovement(session, container, "02", "CUSTOMERNUMBER", delivery["SHIPTO_PARTY"], "DELIVEREDTO", delivery["SHIPTO_PARTY"],
                    "DELIVERYNUMBER", delivery["DELIVERY_NUMBER"], "DELIVERYITEM", item["ITEM_NUMBER"], "DELIVERYDATE", Today(),
                    "BATCHNUMBER", line["BATCH"], "ORDERNUMBER", item["VGBEL"], "ORDERITEM", item["VGPOS"]);
            }
        }

        /// <summary>
        /// Shipment posting: 03 load (deliveries loaded, containers listed in PT_SHIPMENT_CONTAINER
        /// are on the vehicle), 08 pick, 05 update (tour ended: the deliveries are posted as
        /// delivered and the shipment is closed).
        /// </summary>
        public void Z_MCT_SOAP_SET_SHIPMENT(RfcCall c)
        {
            string action = c.In("PI_ACTIONID");
            Row sent = c.Table("PT_SHIPMENT").FirstOrDefault() ?? new Row();
            Row shipment = FindShipment(sent["SHIPMENT_NUMBER"]);
            if (shipment == null)
            {
                c.NotFound("006", sent["SHIPMENT_NUMBER"], "PT_SHIPMENT_RETURN");
                return;
            }
            foreach (Row line in c.Table("PT_SHIPMENT_CONTAINER"))
            {
                if (FindContainer(null, line["BARCODE"]) == null)
                {
                    c.Error("ZMCT_MESSAGE", "013", "No container found for barcode " + line["BARCODE"], line["BARCODE"], table: "PT_CONTAINER_RETURN");
                }
            }
            if (c.Table("PT_CONTAINER_RETURN").Count > 0)
            {
                return;
            }
            PostDeliveries(c, action == ActionPickShipment ? ActionPick : action, shipment["SHIPMENT_NUMBER"]);
            if (c.Table("PT_CONTAINER_RETURN").Concat(c.Table("PT_DELIVERY_RETURN")).Any(r => r.Is("TYPE", "E")))
            {
                return;
            }
            string status = shipment["STATUS"];
            shipment.Merge(sent);
            shipment["LAST_ACTION"] = action;
            shipment["LAST_ACTION_SESSION"] = c.Session.Id;
            if (c.Table("PT_SHIPMENT_CONTAINER").Count > 0 || action == ActionLoad)
            {
                data["SHIPMENT_CONTAINER"].RemoveAll(r => SameNumber(r["SHIPMENT_NUMBER"], shipment["SHIPMENT_NUMBER"]));
                data["SHIPMENT_CONTAINER"].AddRange(c.Table("PT_SHIPMENT_CONTAINER").Select(r => new Row("SHIPMENT_NUMBER", shipment["SHIPMENT_NUMBER"], "BARCODE", r["BARCODE"])));
                data["SHIPMENT_MASSPROD"].RemoveAll(r => SameNumber(r["SHIPMENT_NUMBER"], shipment["SHIPMENT_NUMBER"]));
                data["SHIPMENT_MASSPROD"].AddRange(c.Table("PT_SHIPMENT_MASSPROD").Select(r => r.Copy().Merge(new Row("SHIPMENT_NUMBER", shipment["SHIPMENT_NUMBER"]))));
            }
            shipment["STATUS"] = action == ActionUpdate ? StatusUpdated : action == ActionLoad ? StatusLoaded : action == ActionPickShipment ? StatusPicked : status;
            if (action == ActionUpdate)
            {
                data["SHIPMENT_CONTAINER"].RemoveAll(r => SameNumber(r["SHIPMENT_NUMBER"], shipment["SHIPMENT_NUMBER"]));
            }
        }

        /// <summary>
        /// Soap checker: "X" when the last posting of the delivery with this action is booked,
        /// "" when it is not (the app sends it again); the delivery number goes back.
        /// </summary>
        public void Z_MCT_SOAP_CHECK_DELIVERY(RfcCall c)
        {
            Row delivery = FindDelivery(c.In("PI_DELIVERYNUMBER"));
            if (delivery == null && c.In("PI_ACTIONID") == ActionCreate)
            {
                delivery = data["DELIVERY"].LastOrDefault(d => d.Is("LAST_ACTION_SESSION", c.Session.Id) && d.Is("LAST_ACTION", ActionCreate));
            }
            c.Result = delivery != null && delivery.Is("LAST_ACTION", c.In("PI_ACTIONID")) ? "X" : string.Empty;
            c.Out("PE_DELIVERYNUMBER", delivery == null ? c.In("PI_DELIVERYNUMBER") : delivery["DELIVERY_NUMBER"]);
        }

        public void Z_MCT_SOAP_CHECK_SHIPMENT(RfcCall c)
        {
            Row shipment = FindShipment(c.In("PI_SHIPMENTNUMBER"));
            c.Result = shipment != null && shipment.Is("LAST_ACTION", c.In("PI_ACTIONID")) ? "X" : string.Empty;
            c.Out("PE_SHIPMENTNUMBER", shipment == null ? c.In("PI_SHIPMENTNUMBER") : shipment["SHIPMENT_NUMBER"]);
        }

        /// <summary>
        /// Prices a delivery: each item's quantity (delivered containers, else untracked or actual
        /// quantity) times the product's PRICE; tax from table PRICE (TAXRATE, CURRENCY).
        /// </summary>
        public void Z_MCT_SOAP_GET_PRICING(RfcCall c)
        {
            decimal net = 0m;
            foreach (Row item in c.Table("PT_DELIVERYITEM"))
            {
                Row product = data.First("PRODUCT", "PRODUCTNUMBER", item["MATNR"]);
                if (product == null)
                {
                    c.NotFound("005", item["MATNR"]);
                    continue;
                }
                decimal quantity = c.Table("PT_DELIVERYITEM_CONTAINER").Count(r => SameNumber(r["ITEM_NUMBER"], item["ITEM_NUMBER"]) && SameNumber(r["DELIVERY_NUMBER"], item["DELIVERY_NUMBER"]));
                quantity += c.Table("PT_DELIVERYITEM_MASSPROD").Where(r => SameNumber(r["ITEM_NUMBER"], item["ITEM_NUMBER"])).Sum(r => r.Dec("QUANTITY_PICKED"));
                if (quantity == 0m)
                {
                    quantity = item.Dec("QUANTITY_ACTUAL");
                }
                net += item.Is("CONTAINERSTATUS", "01") ? 0m : quantity * product.Dec("PRICE");
            }
            Row price = data["PRICE"].FirstOrDefault() ?? new Row("CURRENCY", "EUR", "TAXRATE", "0");
            decimal tax = Math.Round(net * price.Dec("TAXRATE") / 100m, 2);
            c.Result = price["CURRENCY"];
            c.Out("PE_NETPR", net.ToString(CultureInfo.InvariantCulture));
            c.Out("PE_TAX", tax.ToString(CultureInfo.InvariantCulture));
            c.Out("PE_GROSSPR", (net + tax).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>Storage location determination rows of the plant (and ship-to, if specific).</summary>
        public void Z_MCT_SOAP_GET_STLOC_DATA(RfcCall c)
        {
            string plant = c.In("PI_PLANT"), shipTo = c.In("PI_KUNWE");
            if (data.First("PLANT", "WERKS", plant) == null)
            {
                c.Error("AG", "018", "Plant " + plant + " is not valid", plant);
                return;
            }
            c.Reply("PT_STLOC_DATA", data["STLOC_DATA"].Where(r => r.Is("ZZ_WERKS", plant) && (r["ZZ_KUNNR"].Length == 0 || SameNumber(r["ZZ_KUNNR"], shipTo))).Select(r => r.Copy()));
        }

        public void Z_MCT_SOAP_GET_DELIVERY_WADAT(RfcCall c)
        {
            Row delivery = FindDelivery(c.In("PI_DELIVERYNUMBER"));
            if (delivery == null)
            {
                c.NotFound("004", c.In("PI_DELIVERYNUMBER"));
                return;
            }
            c.Result = delivery["WADAT"];
        }

        /// <summary>Text ids with their descriptions and the customer's text lines.</summary>
        public void Z_MCT_SOAP_GET_CUSTOMER_TEXTS(RfcCall c)
        {
            string customer = c.In("PI_KUNNR").Length > 0 ? c.In("PI_KUNNR") : c.In("PI_KUNAG");
            List<Row> texts = data["CUSTOMER_TEXT"].Where(r => SameNumber(r["KUNNR"], customer) && (r["LANGUAGE"].Length == 0 || r.Is("LANGUAGE", c.Language))).ToList();
            c.Reply("PT_DESCRIPTION", texts.GroupBy(r => r["TEXT_ID"]).Select(g => Pick(g.First(), "TEXT_ID", "TDTEXT")));
            c.Reply("PT_TEXTLINE", texts.Select(r => Pick(r, "TEXT_ID", "LANGUAGE", "LINE_NUMBER", "LINE_TEXT")));
        }

        public void Z_MCT_SOAP_GET_COSTCENTER(RfcCall c)
        {
            Row costCenter = data["COSTCENTER"].FirstOrDefault(r => SameNumber(r["KOSTL"], c.Arg(0)));
            if (costCenter == null)
            {
                c.NotFound("", c.Arg(0));
                return;
            }
            c.Reply("PT_COSTCENTER", new[] { Pick(costCenter, "KOSTL", "KTEXT") });
        }

        /// <summary>The open external return (not yet processed) for a barcode.</summary>
        public void Z_MCT_SOAP_GET_RETURN_EXT(RfcCall c)
        {
            Row ret = data["RETURN_EXT"].FirstOrDefault(r => r.Is("BARCODE", c.Arg(0)) && !r.Is("PROCESSED", "X"));
            if (ret == null)
            {
                c.NotFound("004", c.Arg(0));
                return;
            }
            c.Reply("PT_RETURN_EXT", new[] { ret.Copy() });
        }

        /// <summary>Receiving storage location for a cross-company stock transfer.</summary>
        public void Z_MCT_SOAP_GET_CC_STORLOC(RfcCall c)
        {
            Row row = data["CC_STORLOC"].FirstOrDefault(r => (r["KUNNR"].Length == 0 || SameNumber(r["KUNNR"], c.In("PI_KUNNR")))
                && (r["MATNR"].Length == 0 || r.Is("MATNR", c.In("PI_MATNR"))) && r.Is("WERKS_RECEIVING", c.In("PI_WERKS_RECEIVING")));
            if (row == null)
            {
                c.Error("ZMCT_MESSAGE", "011", "No storage location for plant " + c.In("PI_WERKS_RECEIVING"), c.In("PI_WERKS_RECEIVING"));
                return;
            }
            c.Result = row["LGORT"];
        }
    }
}
