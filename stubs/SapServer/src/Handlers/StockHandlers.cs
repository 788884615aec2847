// Stand-in for the SAP backend: goods movements and stock (sorting and movements,
// sorting area, inventory, container services, container list, batch label, reduce content,
// calibration, testing): COMPLETE_SORTING, COMPLETE_REDUCE_QTY, GET/SET_INVENTORY, ASSIGN_SERVICES,
// GET_CSERVICE_QTY, SET_CSERVICE_HIST, COMPLETE_CONT_LIST, COMPLETE_BATCHLABEL, COMPLETE_CALIBR,
// COMPLETE_TESTING, GET_TESTING_CONT, GET_CURRENT_STOCK, GET_AVAILABLE_BATCH, the CHECK_* checkers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Vallalor.Babel.Stubs.SapServer
{
    public partial class Backend
    {
        /// <summary>Movement types that release stock to free use: out of blocked (343), out of claimed (453), quality to free (321).</summary>
        private static readonly string[] releases = { "343", "453", "321" };

        /// <summary>
        /// Posts a goods movement: each container in PT_ITEM_CONTAINER takes its item's target
        /// (MOVE_PLANT/MOVE_STLOC or PLANT/STGE_LOC, STCK_TYPE, MOVE_MAT as new product,
        /// CONTAINERSTATUS) and gets a movement of the app's code for PI_MOVEMENTTYPE; untracked items change the stock
        /// table. Returns the material document number.
        /// </summary>
        public void Z_MCT_SOAP_COMPLETE_SORTING(RfcCall c)
        {
            List<Row> items = c.Table("PT_ITEMS");
            var postings = new List<KeyValuePair<Row, Row>>();
            foreach (Row line in c.Table("PT_ITEM_CONTAINER"))
            {
                Row container = FindContainer(null, line["BARCODE"]);
                Row item = items.FirstOrDefault(i => SameNumber(i["ITEM_NUMBER"], line["ITEM_NUMBER"]));
                if (container == null || item == null)
                {
                    c.Error("ZMCT_MESSAGE", "013", "No container found for barcode " + line["BARCODE"], line["BARCODE"]);
                    continue;
                }
                if (LockContainer(c, container))
                {
                    postings.Add(new KeyValuePair<Row, Row>(container, item));
                }
            }
            if (c.Table("PT_RETURN").Any(r => r.Is("TYPE", "E")))
            {
                return;
            }
            string document = data.NextNumber("MATDOC");
            foreach (var posting in postings)
            {
                Row container = posting.Key, item = posting.Value;
                string fromPlant = container["PLANT"];
                if (item["CONTAINERSTATUS"].Length > 0)
                {
                    container["STATUS"] = item["CONTAINERSTATUS"];
                }
                if (item["MOVE_MAT"].Length > 0)
                {
                    Row map = data["MATNR_FULL_EMPTY"].FirstOrDefault(r => r.Is("MATNR_FULL", item["MOVE_MAT"]) || r.Is("MATNR_EMPTY", item["MOVE_MAT"]));
                    if (map != null)
                    {
                        container["MATNR_FULL"] = map["MATNR_FULL"];
                        container["MATNR_EMPTY"] = map["MATNR_EMPTY"];
                    }
                }
                container["PLANT"] = item["MOVE_PLANT"].Length > 0 ? item["MOVE_PLANT"] : item["PLANT"].Length > 0 ? item["PLANT"] : container["PLANT"];
                container["STORAGELOC"] = item["MOVE_STLOC"].Length > 0 ? item["MOVE_STLOC"] : item["STGE_LOC"].Length > 0 ? item["STGE_LOC"] : container["STORAGELOC"];
                string movementType = c.In("PI_MOVEMENTTYPE").Length > 0 ? c.In("PI_MOVEMENTTYPE") : item["MOVE_TYPE"];
                if (releases.Contains(movementType))
                {
                    // A release names the stock it leaves (blocked, claimed, quality); the container goes to free stock.
                    container["STOCKTYPE"] = "1";
                }
                else if (item["STCK_TYPE"].Length > 0)
                {
                    container["STOCKTYPE"] = item["STCK_TYPE"];
                }
                if (c.In("PI_MOVEMENTTYPE") == "553" || item.Is("MOVE_TYPE", "553"))
                {
                    container["DELETIONFLAG"] = "X";
                }
                container["INVENTORYMISSED"] = string.Empty;
                AddMovement(c.Session, container, SortingMovementCode(movementType), "MOVE_TYPE", movementType, "MATDOCNUMBER", document,
                    "STARTPLANT", fromPlant, "SEPPROCESS", c.In("PI_HEADER_TEXT"), "MOVEMENTDATE", c.In("PI_POSTING_DATE").Length > 0 ? c.In("PI_POSTING_DATE") : Today(),
                    "ORDERNUMBER", item["SALES_ORD"], "ORDERITEM", item["S_ORD_ITEM"], "CUSTDEPTID", item["COSTCENTER"], "VENDORNUMBER", item["VENDOR"]);
                container["LAST_SORTING_SESSION"] = c.Session.Id;
            }
            foreach (Row item in items.Where(i => !c.Table("PT_ITEM_CONTAINER").Any(l => SameNumber(l["ITEM_NUMBER"], i["ITEM_NUMBER"])) && i.Dec("ENTRY_QNT") != 0m))
            {
                AddStock(item["MATERIAL"], item["PLANT"], item["STGE_LOC"], item["BATCH"], -item.Dec("ENTRY_QNT"), item["ENTRY_UOM"]);
                AddStock(item["MOVE_MAT"].Length > 0 ? item["MOVE_MAT"] : item["MATERIAL"], item["MOVE_PLANT"].Length > 0 ? item["MOVE_PLANT"] : item["PLANT"],
                    item["MOVE_STLOC"], item["BATCH"], item.Dec("ENTRY_QNT"), item["ENTRY_UOM"]);
            }
            foreach (Row missing in c.Table("PT_MISSING_MVT"))
            {
                data["MISSING_MVT"].Add(missing.Copy());
            }
            data["MATDOC"].Add(new Row("MATDOCNUMBER", document, "MOVEMENTTYPE", c.In("PI_MOVEMENTTYPE"), "SESSION", c.Session.Id, "USERID", c.Session.UserId, "DATE", Today()));
            c.Result = document;
        }

        /// <summary>The app's movement code for a sorting posting: scrap 05, issue to a cost center or order 02, back from one 03, else sort 08.</summary>
        private static string SortingMovementCode(string sapType)
        {
            switch (sapType)
            {
                case "553":
                case "101":
                    return "05";
                case "201":
                case "261":
                    return "02";
                case "202":
                case "262":
                    return "03";
                default:
                    return "08";
            }
        }

        private void AddStock(string matnr, string plant, string storageLocation, string batch, decimal quantity, string unit)
        {
            if (matnr.Length == 0 || plant.Length == 0 || storageLocation.Length == 0)
            {
                return;
            }
            Row stock = data["STOCK"].FirstOrDefault(r => r.Is("MATNR", matnr) && r.Is("WERKS", plant) && r.Is("LGORT", storageLocation) && r.Is("CHARG", batch));
            if (stock == null)
            {
                stock = new Row("MATNR", matnr, "WERKS", plant, "LGORT", storageLocation, "CHARG", batch, "QUANTITY", "0", "UNIT", unit);
                data["STOCK"].Add(stock);
            }
            stock.SetDec("QUANTITY", stock.Dec("QUANTITY") + quantity);
        }

        /// <summary>Takes the item quantities out of an ice bin's content.</summary>
        public void Z_MCT_SOAP_COMPLETE_REDUCE_QTY(RfcCall c)
        {
            Row sent = c.Structure("PI_ICEBINDATA");
            Row container = FindContainer(sent["CONTAINERID"], null);
            Row icebin = container == null ? null : TypeRowOf(container, "ICEBINDATA");
            if (icebin == null)
            {
                c.Error("ZMCT_MESSAGE", "012", "No ice bin found for id " + sent["CONTAINERID"], sent["CONTAINERID"]);
                return;
            }
            decimal quantity = c.Table("PT_ITEMS").Sum(i => i.Dec("ENTRY_QNT"));
            if (quantity > icebin.Dec("ACTUALAMOUNT"))
            {
                c.Error("ZMCT_MESSAGE", "010", "Ice bin " + container["BARCODE"] + " holds only " + icebin["ACTUALAMOUNT"] + " " + icebin["AMOUNTUNIT"], container["BARCODE"]);
                return;
            }
            icebin.SetDec("ACTUALAMOUNT", icebin.Dec("ACTUALAMOUNT") - quantity);
            if (icebin.Dec("ACTUALAMOUNT") == 0m)
            {
                container["STATUS"] = "01";
            }
            string document = data.NextNumber("MATDOC");
            AddMovement(c.Session, container, "27", "MOVE_TYPE", c.In("PI_MOVEMENTTYPE"), "MATDOCNUMBER", document, "AMOUNT", quantity.ToString(CultureInfo.InvariantCulture),
                "UNIT", icebin["AMOUNTUNIT"], "CONTENTMATNR", icebin["CONTENTMATNR"]);
            c.Result = document;
        }

        /// <summary>
        /// An inventory document with its items (by number, or the open one of the storage
        /// location). The return value is the document's configuration byte.
        /// </summary>
        public void Z_MCT_SOAP_GET_INVENTORY(RfcCall c)
        {
            string number = c.In("PI_INVENTORY"), lgort = c.In("PI_LGORT");
            Row inventory = data["INVENTORY"].FirstOrDefault(r => (number.Length > 0 ? SameNumber(r["PHYSINVENTORY"], number)
                : r.Is("LGORT", lgort) && r.Is("PLANT", c.Session.Plant) && r.Is("STATUS", "OPEN"))
                && (c.In("PI_FISCALYEAR").Length == 0 || r.Is("FISCALYEAR", c.In("PI_FISCALYEAR"))));
            if (inventory == null)
            {
                c.NotFound("009", number.Length > 0 ? number : lgort);
                return;
            }
            if (!inventory.Is("STATUS", "OPEN"))
            {
                c.Error("ZMCT_MESSAGE", "008", "Inventory " + inventory["PHYSINVENTORY"] + " is already counted", inventory["PHYSINVENTORY"], "009");
                return;
            }
            c.Result = inventory["CONFIG"];
            c.Out("PE_INVENTORY", inventory["PHYSINVENTORY"]);
            c.Out("PE_FISCALYEAR", inventory["FISCALYEAR"]);
            c.Out("PE_LGORT", inventory["LGORT"]);
            c.Reply("PT_ITEMS", data["INVENTORY_ITEM"].Where(r => r.Is("PHYSINVENTORY", inventory["PHYSINVENTORY"])
                && (c.In("PI_CONTAINERSTATUS").Length == 0 || r.Is("CONTAINERSTATUS", c.In("PI_CONTAINERSTATUS")))).Select(r => r.Copy()));
        }

        /// <summary>
        /// Counts: item quantities, containers counted (MOVEMENTSTATUS 01) are in stock here,
        /// containers flagged wrong (02) are recorded with their error code. The document is
        /// then counted.
        /// </summary>
        public void Z_MCT_SOAP_SET_INVENTORY(RfcCall c)
        {
            Row inventory = data["INVENTORY"].FirstOrDefault(r => SameNumber(r["PHYSINVENTORY"], c.In("PI_INVENTORY")));
            if (inventory == null)
            {
                c.NotFound("009", c.In("PI_INVENTORY"));
                return;
            }
            foreach (Row item in c.Table("PT_ITEM"))
            {
                Row existing = data["INVENTORY_ITEM"].FirstOrDefault(r => r.Is("PHYSINVENTORY", inventory["PHYSINVENTORY"]) && SameNumber(r["ITEM"], item["ITEM"]));
                if (existing == null)
                {
                    c.NotFound("010", item["ITEM"]);
                    continue;
                }
                existing.SetDec("QUANTITY", item.Dec("QUANTITY"));
                existing["ZERO_COUNT"] = item["ZERO_COUNT"];
                existing["COUNTED"] = "X";
            }
            foreach (Row line in c.Table("PT_ITEM_CONTAINER"))
            {
                Row container = FindContainer(line["CONTAINERID"], null);
                data["INVENTORY_COUNT"].Add(new Row("PHYSINVENTORY", inventory["PHYSINVENTORY"], "ITEM", line["ITEM"], "CONTAINERID", line["CONTAINERID"],
                    "MOVEMENTSTATUS", line["MOVEMENTSTATUS"], "ERRORCODE", line["ERRORCODE"], "USERID", c.Session.UserId, "DATE", Today()));
                if (container != null && line.Is("MOVEMENTSTATUS", "01"))
                {
                    container["INVENTORYMISSED"] = string.Empty;
                    container["PLANT"] = inventory["PLANT"];
                    container["STORAGELOC"] = inventory["LGORT"];
                }
            }
            inventory["STATUS"] = "COUNTED";
            inventory["COUNT_DATE"] = c.In("PI_COUNT_DATE").Length > 0 ? c.In("PI_COUNT_DATE") : Today();
        }

        /// <summary>Service materials for containers: with the update flag the listed services replace the open ones.</summary>
        public void Z_MCT_SOAP_ASSIGN_SERVICES(RfcCall c)
        {
            List<Row> services = c.Table("PT_MATNR");
            foreach (Row service in services)
            {
                if (data.First("PRODUCT", "PRODUCTNUMBER", service["MATNR"]) == null)
                {
                    c.NotFound("", service["MATNR"]);
                    return;
                }
            }
            foreach (Row ident in c.Table("PT_CONT_IDENTIFICATION"))
            {
                Row container = FindContainer(ident["CONTAINERID"], ident["BARCODE"]);
                if (container == null)
                {
                    c.Error("ZMCT_MESSAGE", "013", "No container found for barcode " + ident["BARCODE"], ident["BARCODE"]);
                    return;
                }
                if (c.Flag("PI_UPDATE"))
                {
                    data["CSERVICE"].RemoveAll(r => r.Is("CONTAINERID", container["CONTAINERID"]) && !r.Is("CLEARED", "X"));
                }
                foreach (Row service in services)
                {
                    data["CSERVICE"].Add(new Row("CONTAINERID", container["CONTAINERID"], "BARCODE", container["BARCODE"], "SERVICE_MATNR", service["MATNR"],
                        "CONT_MATNR", container["STATUS"] == "01" ? container["MATNR_EMPTY"] : container["MATNR_FULL"], "CYLNUM", "1", "CLEARED", ""));
                }
            }
        }

        /// <summary>Open services of the containers, and their totals per service material.</summary>
        public void Z_MCT_SOAP_GET_CSERVICE_QTY(RfcCall c)
        {
            List<Row> idents = c.Table("PT_CONT_IDENTIFICATION");
            List<Row> open = data["CSERVICE"].Where(r => !r.Is("CLEARED", "X") && (idents.Count == 0 && c.Flag("PI_BY_PLANT")
                ? (FindContainer(r["CONTAINERID"], null) ?? new Row()).Is("PLANT", c.Session.Plant)
                : idents.Any(i => SameNumber(i["CONTAINERID"], r["CONTAINERID"]) || i.Is("BARCODE", r["BARCODE"])))).ToList();
            c.Reply("PT_CSERVICE_ITEM_CONTAINER", open.Select(r => r.Copy()));
            c.Reply("PT_MASSPROD_QUAN", open.GroupBy(r => r["SERVICE_MATNR"]).Select(g => new Row("MATNR", g.Key, "QUANTITY", g.Count().ToString(), "UNIT", "ST", "BATCHNUMBER", "")));
        }

        /// <summary>Clears the open services of the containers with the given document.</summary>
        public void Z_MCT_SOAP_SET_CSERVICE_HIST(RfcCall c)
        {
            foreach (Row ident in c.Table("PT_CONT_IDENTIFICATION"))
            {
                foreach (Row service in data["CSERVICE"].Where(r => !r.Is("CLEARED", "X") && (SameNumber(r["CONTAINERID"], ident["CONTAINERID"]) || r.Is("BARCODE", ident["BARCODE"]))))
                {
                    service["CLEARED"] = "X";
                    service["VBELN"] = c.In("PI_CLEARING_DOC");
                    service["CLEARING_DOC_TYPE"] = c.In("PI_CLEARING_DOC_TYPE");
                }
            }
        }

        /// <summary>Records a container list; the return value is its id.</summary>
        public void Z_MCT_SOAP_COMPLETE_CONT_LIST(RfcCall c)
        {
            List<Row> idents = c.Table("PT_CONT_IDENTIFICATION");
            foreach (Row ident in idents)
            {
                if (FindContainer(ident["CONTAINERID"], ident["BARCODE"]) == null)
                {
                    c.Error("ZMCT_MESSAGE", "012", "No container found for id " + ident["CONTAINERID"], ident["CONTAINERID"]);
                    return;
                }
            }
            string id = data.NextNumber("CONTAINER_LIST");
            foreach (Row ident in idents)
            {
                data["CONTAINER_LIST"].Add(new Row("LISTID", id, "CONTAINERID", FindContainer(ident["CONTAINERID"], ident["BARCODE"])["CONTAINERID"], "USERID", c.Session.UserId, "DATE", Today()));
            }
            c.Result = id;
        }

        /// <summary>The backend prints the batch label; the print job is recorded.</summary>
        public void Z_MCT_SOAP_COMPLETE_BATCHLABEL(RfcCall c)
        {
            Row container = FindContainer(c.In("PI_CONTAINERID"), null);
            if (container == null)
            {
                c.Error("ZMCT_MESSAGE", "012", "No container found for id " + c.In("PI_CONTAINERID"), c.In("PI_CONTAINERID"));
                return;
            }
            Row batchRow = TypeRowOf(container, "CYLINDDATA") ?? TypeRowOf(container, "BUNDLEDATA") ?? TypeRowOf(container, "ICEBINDATA") ?? new Row();
            data["PRINTJOB"].Add(new Row("KIND", "BATCHLABEL", "CONTAINERID", container["CONTAINERID"], "BATCHNUMBER", batchRow["BATCHNUMBER"], "USERID", c.Session.UserId, "DATE", Today(), "TIME", Now()));
        }

        /// <summary>Records a calibration of the containers on the session's calibration station.</summary>
        public void Z_MCT_SOAP_COMPLETE_CALIBR(RfcCall c)
        {
            foreach (Row ident in c.Table("PT_CONT_IDENTIFICATION"))
            {
                Row container = FindContainer(ident["CONTAINERID"], ident["BARCODE"]);
                if (container == null)
                {
                    c.Error("ZMCT_MESSAGE", "012", "No container found for id " + ident["CONTAINERID"], ident["CONTAINERID"]);
                    continue;
                }
                data["CALIBRATION"].Add(new Row("CONTAINERID", container["CONTAINERID"], "SERIALNUMBER", c.In("PI_SERIALNUMBER"), "USERID", c.Session.UserId, "DATE", Today()));
                AddMovement(c.Session, container, "23", "SEPPROCESS", c.In("PI_SERIALNUMBER"));
            }
        }

        /// <summary>
        /// Result of a cylinder test (PI_TEST_RESULT as Testing.Action sends it: "P" passed, "S"
        /// scrap): the new inspection date and certificate; a scrapped cylinder is marked for
        /// deletion; PI_SELLING marks it sold.
        /// </summary>
        public void Z_MCT_SOAP_COMPLETE_TESTING(RfcCall c)
        {
            Row container = FindContainer(c.In("PI_CONTAINERID"), null);
            Row cylinder = container == null ? null : TypeRowOf(container, "CYLINDDATA");
            if (cylinder == null)
            {
                c.Error("ZMCT_MESSAGE", "012", "No cylinder found for id " + c.In("PI_CONTAINERID"), c.In("PI_CONTAINERID"), table: "PT_CONTAINER_RETURN");
                return;
            }
            string result = c.In("PI_TEST_RESULT").ToUpperInvariant();
            cylinder["LASTIMPDATE"] = DateTime.Now.ToString("MM.yyyy", CultureInfo.InvariantCulture);
            cylinder["LASTCERTDATE"] = Today();
            if (c.In("PI_CERTIFNUMBER").Length > 0)
            {
                cylinder["CERTIFNUMBER"] = c.In("PI_CERTIFNUMBER");
            }
            if (result == "S")
            {
                container["DELETIONFLAG"] = "X";
            }
            else if (c.In("PI_NEXTIMPDATE").Length > 0)
            {
                cylinder["PREVIMPDATE"] = cylinder["NEXTIMPDATE"];
                cylinder["NEXTIMPDATE"] = c.In("PI_NEXTIMPDATE");
            }
            if (c.Flag("PI_SELLING"))
            {
                cylinder["SALEDATE"] = Today();
            }
            AddMovement(c.Session, container, "22", "SEPPROCESS", result);
        }

        /// <summary>Cylinders of the session's plant whose inspection date has passed.</summary>
        public void Z_MCT_SOAP_GET_TESTING_CONT(RfcCall c)
        {
            var due = data["CONTAINDATA"].Where(r => r.Is("PLANT", c.Session.Plant) && !r.Is("DELETIONFLAG", "X"))
                .Select(r => new { Container = r, Cylinder = TypeRowOf(r, "CYLINDDATA") })
                .Where(x => x.Cylinder != null && DatePassed(x.Cylinder["NEXTIMPDATE"]));
            c.Reply("PT_TESTING_CONT", due.Select(x => x.Cylinder.Copy().Merge(x.Container)));
        }

        /// <summary>Unrestricted stock of a material/batch in a storage location (table STOCK).</summary>
        public void Z_MCT_SOAP_GET_CURRENT_STOCK(RfcCall c)
        {
            var rows = data["STOCK"].Where(r => r.Is("MATNR", c.In("PI_MATNR")) && r.Is("WERKS", c.In("PI_WERKS"))
                && (c.In("PI_LGORT").Length == 0 || r.Is("LGORT", c.In("PI_LGORT"))) && (c.In("PI_CHARG").Length == 0 || r.Is("CHARG", c.In("PI_CHARG")))).ToList();
            if (rows.Count == 0)
            {
                c.Error("ZMCT_MESSAGE", "010", "No stock of " + c.In("PI_MATNR") + " in plant " + c.In("PI_WERKS"), c.In("PI_MATNR"));
                return;
            }
            c.Result = rows.Sum(r => r.Dec("QUANTITY")).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Batches of a material (table BATCH).</summary>
        public void Z_MCT_SOAP_GET_AVAILABLE_BATCH(RfcCall c)
        {
            c.Reply("PT_MAT_BATCH", data["BATCH"].Where(r => r.Is("MATNR", c.In("PI_MATNR")) && (r["WERKS"].Length == 0 || r.Is("WERKS", c.Session.Plant)))
                .Select(r => Pick(r, "CHARG", "LGORT", "MATNR", "WERKS")));
        }

        /// <summary>"X" once the session's last sorting posting covers the container (or material).</summary>
        public void Z_MCT_SOAP_CHECK_SORT_PROCESS(RfcCall c)
        {
            Row container = FindContainer(c.In("PI_CONTAINERID"), null);
            bool done = container != null ? container.Is("LAST_SORTING_SESSION", c.Session.Id)
                : data["MATDOC"].Any(r => r.Is("SESSION", c.Session.Id));
            c.Result = done ? "X" : string.Empty;
        }

        public void Z_MCT_SOAP_CHECK_SERVERTIMEOUT(RfcCall c)
        {
            decimal seconds;
            decimal.TryParse(c.In("PI_SECONDS"), NumberStyles.Number, CultureInfo.InvariantCulture, out seconds);
            c.Message("PT_RETURN", "S", "ZMCT", "000", "Waited " + seconds.ToString(CultureInfo.InvariantCulture) + " s" + (c.Flag("PI_WAIT_FOR_ERP") ? " (ERP)" : ""));
        }
    }
}
