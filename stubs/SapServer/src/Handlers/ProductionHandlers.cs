// Stand-in for the SAP backend: production side (filling, analysis, LIMS, toll
// manufacturing, unloading): GET_PROCESS_ORDER, COMPLETE_FILLING, GET_AUTO_BATCH,
// GET_BATCH_UNTRACKED, GET_BATCH_CONTAINER, GET_ANALYSIS_VALUES, COMPLETE_ANALYSIS, GET_LIMS_DOCUMENT,
// COMPLETE_LIMS, GET_PURCHASE_ORDER, COMPLETE_TOLLMA, GET_UNLOAD_DOC, GET_UNLOADING, COMPLETE_UNLOADING
// and their CHECK_* checkers.
// Data tables: PROCESS_ORDER, FILLBATCH (posted fillings), FILLUNTRACK, INSPCHAR, ANALYSIS,
// PURCHASE_ORDER, PO_ITEM, UNLOAD_DOC, UNLOADING.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Vallalor.Babel.Stubs.SapServer
{
    public partial class Backend
    {
        private static readonly string[] processOrderFields = { "AMEIN", "AUART", "FILLSTATION", "GAMNG", "IGMNG", "LGORT", "LGORT_CONSUMED", "LGORT_EMPTY",
            "LIQUID2GAS", "MATNR", "MATNR_CONSUMED", "MATNR_EMPTY", "MEINS", "ORDER_NUMBER", "ORDER_POSITION", "PLNAL", "PLNNR", "PROCESS_ORDER", "PSMNG",
            "QUANT_CONSUMED_BME", "QUANT_CONSUMED_EME", "STOCKTYPE", "UEBTK", "WERKS", "WERKS_EMPTY" };
        /// <summary>Analysis results booked as release (321): Analysing.Passed, ConfOnProductionLevel, PackagingRelease.</summary>
        private static readonly string[] releasingResults = { "01", "05", "06" };
        /// <summary>The app's movement code of an analysis posting by its SAP movement type (CompleteAnalysisOperation).</summary>
        private static readonly Dictionary<string, string> analysisMovementCodes = new Dictionary<string, string>
        {
            { "321", "18" }, // passed
            { "309", "19" }, // downgrade
            { "101", "20" }, // scrap gas
            { "553", "21" }, // scrap all
        };

        /// <summary>
        /// Released process orders by number, or by filling station / material / storage location.
        /// The return value is the best-before date of the filling.
        /// </summary>
        public void Z_MCT_SOAP_GET_PROCESS_ORDER(RfcCall c)
        {
            string number = c.In("PI_PROCESS_ORDER");
            List<Row> orders = data["PROCESS_ORDER"].Where(r => r.Is("STATUS", "REL")
                && (number.Length > 0 ? SameNumber(r["PROCESS_ORDER"], number)
                    : (c.In("PI_FILLSTATION").Length == 0 || r.Is("FILLSTATION", c.In("PI_FILLSTATION")))
                      && (c.In("PI_MATNR").Length == 0 || r.Is("MATNR", c.In("PI_MATNR")))
                      && (c.In("PI_LGORT").Length == 0 || r.Is("LGORT", c.In("PI_LGORT"))))).ToList();
            if (orders.Count == 0)
            {
                c.NotFound("014", number.Length > 0 ? number : c.In("PI_MATNR"));
                return;
            }
            c.Result = orders[0]["BBDAT"];
            c.Reply("PT_PROCESS_ORDER", orders.Select(r => Pick(r, processOrderFields)));
        }

        /// <summary>
        /// Posts a filling: the containers become full with the item's product and batch (best
        /// before from the item), fill counters go up, the process order's delivered quantity
        /// rises, pallet contents are taken over.
        /// </summary>
        public void Z_MCT_SOAP_COMPLETE_FILLING(RfcCall c)
        {
            List<Row> items = c.Table("PT_FILLBATCH_ITEM");
            var fills = new List<KeyValuePair<Row, Row>>();
            foreach (Row line in c.Table("PT_FILLBATCH_ITEM_CONTAINER"))
            {
                Row container = FindContainer(line["CONTAINERID"], line["BARCODE"]);
                Row item = items.FirstOrDefault(i => SameNumber(i["PROCESS_ORDER"], line["PROCESS_ORDER"])) ?? items.FirstOrDefault();
                if (container == null || item == null)
                {
                    c.Error("ZMCT_MESSAGE", "013", "No container found for barcode " + line["BARCODE"], line["BARCODE"], table: "PT_CONTAINER_RETURN");
                    continue;
                }
                if (LockContainer(c, container, "PT_CONTAINER_RETURN"))
                {
                    fills.Add(new KeyValuePair<Row, Row>(container, item));
                }
            }
            foreach (Row item in items.Where(i => i["PROCESS_ORDER"].Length > 0))
            {
                if (data["PROCESS_ORDER"].All(r => !SameNumber(r["PROCESS_ORDER"], item["PROCESS_ORDER"])))
                {
                    c.NotFound("014", item["PROCESS_ORDER"], "PT_FILLING_RETURN");
                }
            }
            if (c.Table("PT_CONTAINER_RETURN").Count > 0 || c.Table("PT_FILLING_RETURN").Count > 0)
            {
                return;
            }
            foreach (var fill in fills)
            {
                Row container = fill.Key, item = fill.Value;
                Row map = data["MATNR_FULL_EMPTY"].FirstOrDefault(r => r.Is("MATNR_FULL", item["MATNR"]));
                if (map != null)
                {
                    container["MATNR_FULL"] = map["MATNR_FULL"];
                    container["MATNR_EMPTY"] = map["MATNR_EMPTY"];
                }
                container["STATUS"] = "02";
                container["STORAGELOC"] = item["LGORT"].Length > 0 ? item["LGORT"] : container["STORAGELOC"];
                container["AUFNR"] = item["PROCESS_ORDER"];
                string table = TypeTableOf(container);
                Row typeRow = table == null ? null : TypeRowOf(container, table);
                if (typeRow != null && (table == "CYLINDDATA" || table == "BUNDLEDATA"))
                {
                    typeRow["BATCHNUMBER"] = item["BATCH"];
                    typeRow["FILLCOUNTER"] = ((int)typeRow.Dec("FILLCOUNTER") + 1).ToString(CultureInfo.InvariantCulture);
                    Row order = data["PROCESS_ORDER"].FirstOrDefault(r => SameNumber(r["PROCESS_ORDER"], item["PROCESS_ORDER"]));
                    if (order != null && order["BBDAT"].Length > 0)
                    {
                        typeRow["BESTBEFOREDATE"] = order["BBDAT"];
                    }
                }
                AddMovement(c.Session, container, "10", "FILLSTATION", c.In("PI_FILLSTATION"), "BATCHNUMBER", item["BATCH"], "INTERNALBATCH", item["BATCH"],
                    "ORDERNUMBER", item["PROCESS_ORDER"], "MOVEMENTDATE", item["BUDAT"].Length > 0 ? item["BUDAT"] : Today());
                container["LAST_FILLING_SESSION"] = c.Session.Id;
            }
            foreach (Row item in items)
            {
                Row order = data["PROCESS_ORDER"].FirstOrDefault(r => SameNumber(r["PROCESS_ORDER"], item["PROCESS_ORDER"]));
                decimal quantity = item.Dec("FILLED_QUANTITY") != 0m ? item.Dec("FILLED_QUANTITY") : fills.Count(f => f.Value == item);
                if (order != null)
                {
                    order.SetDec("IGMNG", order.Dec("IGMNG") + quantity);
                }
                if (item["BATCH"].Length > 0 && data["BATCH"].All(b => !(b.Is("CHARG", item["BATCH"]) && b.Is("MATNR", item["MATNR"]))))
                {
                    data["BATCH"].Add(new Row("CHARG", item["BATCH"], "MATNR", item["MATNR"], "WERKS", item["WERKS"], "LGORT", item["LGORT"],
                        "FILLSTATION", c.In("PI_FILLSTATION"), "DATE", Today(), "USERID", c.Session.UserId, "PACKAGING_RELEASE", "", "QUALITY_MANAGEMENT", "X"));
                }
                data["FILLBATCH"].Add(item.Copy().Merge(new Row("FILLSTATION", c.In("PI_FILLSTATION"), "USERNAME", c.Session.UserId)));
                if (fills.All(f => f.Value != item) && item.Dec("FILLED_QUANTITY") != 0m)
                {
                    // An untracked filling (no containers) waits for its analysis (GET_BATCH_UNTRACKED).
                    data["FILLUNTRACK"].Add(new Row("MANDT", c.Session.Mandt, "COMPANYCODE", c.Session.CompanyCode, "MATNR", item["MATNR"], "FILLSTATION", c.In("PI_FILLSTATION"),
                        "QUANTITY", item["FILLED_QUANTITY"], "UNIT", item["MEINS"], "BATCHNUMBER", item["BATCH"], "INTERNALBATCH", item["BATCH"], "BUDAT", item["BUDAT"],
                        "FILLDATE", Today(), "FILLTIME", Now(), "FILLUSER", c.Session.UserId));
                }
            }
            ApplyContent(c.Table("PT_CONCONTENT_BC"));
        }

        /// <summary>"X" once the session's last filling covers the container.</summary>
        public void Z_MCT_SOAP_CHECK_FILL_PROCESS(RfcCall c)
        {
            Row container = FindContainer(c.In("PI_CONTAINERID"), null);
            c.Result = container != null && container.Is("LAST_FILLING_SESSION", c.Session.Id) ? "X" : string.Empty;
        }

        /// <summary>A new batch number: fill station, posting day and a running number.</summary>
        public void Z_MCT_SOAP_GET_AUTO_BATCH(RfcCall c)
        {
            if (data.First("PRODUCT", "PRODUCTNUMBER", c.In("PI_MATNR")) == null)
            {
                c.NotFound("", c.In("PI_MATNR"));
                return;
            }
            c.Result = "B" + data.NextNumber("BATCH");
        }

        /// <summary>Untracked fillings (mass product batches) of a material not analysed yet.</summary>
        public void Z_MCT_SOAP_GET_BATCH_UNTRACKED(RfcCall c)
        {
            c.Reply("PT_FILLUNTRACK", data["FILLUNTRACK"].Where(r => r.Is("MATNR", c.In("PI_MATNR")) && r["ANALYSISDATE"].Length == 0).Select(r => r.Copy()));
        }

        /// <summary>
        /// The batch of a container for analysis / packaging release: the containers of the same
        /// batch and the batch's filling data.
        /// </summary>
        public void Z_MCT_SOAP_GET_BATCH_CONTAINER(RfcCall c)
        {
            Row container = FindContainer(c.In("PI_CONTAINERID"), c.In("PI_CONTAINERID"));
            Row typeRow = container == null ? null : (TypeRowOf(container, "CYLINDDATA") ?? TypeRowOf(container, "BUNDLEDATA"));
            if (typeRow == null || typeRow["BATCHNUMBER"].Length == 0)
            {
                c.Error("ZMCT_MESSAGE", "012", "No filled batch found for container " + c.In("PI_CONTAINERID"), c.In("PI_CONTAINERID"));
                return;
            }
            string batch = typeRow["BATCHNUMBER"];
            Row batchRow = data["BATCH"].FirstOrDefault(b => b.Is("CHARG", batch)) ?? new Row();
            List<Row> members = data["CYLINDDATA"].Concat(data["BUNDLEDATA"]).Where(r => r.Is("BATCHNUMBER", batch))
                .Select(r => FindContainer(r["CONTAINERID"], null)).Where(r => r != null).ToList();
            c.Reply("PT_CONT_IDENTIFICATION", members.Select(r => new Row("BARCODE", r["BARCODE"], "CONTAINERID", r["CONTAINERID"])));
            c.Result = data["ANALYSIS"].Any(a => a.Is("BATCHNUMBER", batch)) ? "X" : string.Empty;
            c.Out("PE_DATE", batchRow["DATE"]);
            c.Out("PE_FILLSTATION", batchRow["FILLSTATION"]);
            c.Out("PE_MATNR", container["MATNR_FULL"]);
            c.Out("PE_PACKAGING_RELEASE", batchRow["PACKAGING_RELEASE"]);
            c.Out("PE_QUALITY_MANAGEMENT", batchRow["QUALITY_MANAGEMENT"]);
            c.Out("PE_USER", batchRow["USERID"]);
        }

        /// <summary>
        /// Inspection characteristics of the material, with values already recorded for the batch;
        /// PE_PARENT_BARCODE names the container of the batch's recorded analysis. A batch with two
        /// analyses recorded has had its control analysis: no further analysis is due.
        /// </summary>
        public void Z_MCT_SOAP_GET_ANALYSIS_VALUES(RfcCall c)
        {
            if (data["ANALYSIS"].Count(a => a.Is("BATCHNUMBER", c.In("PI_BATCHNUMBER"))) >= 2)
            {
                c.Error("ZMCT_MESSAGE", "015", "Batch " + c.In("PI_BATCHNUMBER") + " has had its control analysis; it is not analysed again", c.In("PI_BATCHNUMBER"));
                return;
            }
            string matnr = c.In("PI_MATNR");
            Row container = c.In("PI_BARCODE").Length > 0 ? FindContainer(null, c.In("PI_BARCODE")) : null;
            if (matnr.Length == 0 && container != null)
            {
                matnr = container["MATNR_FULL"];
            }
            List<Row> characteristics = data["INSPCHAR"].Where(r => r.Is("MATNR", matnr)).ToList();
            if (characteristics.Count == 0)
            {
                c.Error("ZMCT_MESSAGE", "010", "No inspection plan for material " + matnr, matnr);
                return;
            }
            c.Reply("PT_INSPCHAR_VALUE", characteristics.Select(r =>
            {
                Row value = data["ANALYSIS_VALUE"].LastOrDefault(v => v.Is("BATCHNUMBER", c.In("PI_BATCHNUMBER")) && v.Is("MSTR_CHAR", r["MSTR_CHAR"]));
                return r.Copy().Merge(new Row("CONTAINERNUMB", container == null ? "" : container["CONTAINERNUMB"], "MEAN_VALUE", value == null ? "" : value["MEAN_VALUE"]));
            }));
            // the container the batch's recorded analysis was made on: a control analysis runs from it
            Row analysed = data["ANALYSIS"].LastOrDefault(a => a.Is("BATCHNUMBER", c.In("PI_BATCHNUMBER")));
            c.Out("PE_PARENT_BARCODE", analysed == null ? "" : analysed["BARCODE"]);
        }

        /// <summary>
        /// Records an analysis: the values (marked when outside the tolerance limits; the app
        /// decides the result, and downgrade or scrap send such values), the result, and the goods
        /// movement of the result in PT_USAGE_ITEMS / PT_USAGE_ITEM_CONTAINER: 321 releases the
        /// containers from quality stock, 309 downgrades them to MOVE_MAT, 101 scraps the gas (the
        /// containers become empty), 553 scraps the containers; untracked items move stock. A
        /// passed result marks the batch released (RELEASED; PACKAGING_RELEASE stays the kind of
        /// process of the batch).
        /// </summary>
        public void Z_MCT_SOAP_COMPLETE_ANALYSIS(RfcCall c)
        {
            Row container = c.In("PI_BARCODE").Length > 0 ? FindContainer(null, c.In("PI_BARCODE")) : null;
            if (c.In("PI_BARCODE").Length > 0 && container == null)
            {
                c.Error("ZMCT_MESSAGE", "013", "No container found for barcode " + c.In("PI_BARCODE"), c.In("PI_BARCODE"));
                return;
            }
            List<Row> usageItems = c.Table("PT_USAGE_ITEMS");
            foreach (Row line in c.Table("PT_USAGE_ITEM_CONTAINER"))
            {
                if (FindContainer(null, line["BARCODE"]) == null || usageItems.All(i => !SameNumber(i["ITEM_NUMBER"], line["ITEM_NUMBER"])))
                {
                    c.Error("ZMCT_MESSAGE", "013", "No container found for barcode " + line["BARCODE"], line["BARCODE"]);
                    return;
                }
            }
            Row typeRow = container == null ? new Row() : (TypeRowOf(container, "CYLINDDATA") ?? TypeRowOf(container, "BUNDLEDATA") ?? new Row());
            string batch = typeRow["BATCHNUMBER"].Length > 0 ? typeRow["BATCHNUMBER"] : c.Table("PT_UNTRACK").Select(u => u["BATCHNUMBER"]).FirstOrDefault() ?? "";
            foreach (Row value in c.Table("PT_INSPCHAR_VALUE"))
            {
                decimal v, low, high;
                bool numeric = decimal.TryParse(RfcCall.NormaliseDecimal(value["MEAN_VALUE"]), NumberStyles.Number, CultureInfo.InvariantCulture, out v);
                bool outside = numeric && decimal.TryParse(RfcCall.NormaliseDecimal(value["LW_TOL_LMT"]), NumberStyles.Number, CultureInfo.InvariantCulture, out low)
                    && decimal.TryParse(RfcCall.NormaliseDecimal(value["UP_TOL_LMT"]), NumberStyles.Number, CultureInfo.InvariantCulture, out high)
                    && value["UP_TOL_LMT"].Length > 0 && (v < low || v > high);
                data["ANALYSIS_VALUE"].Add(new Row("BATCHNUMBER", batch, "MSTR_CHAR", value["MSTR_CHAR"], "MEAN_VALUE", value["MEAN_VALUE"], "BARCODE", c.In("PI_BARCODE"),
                    "OUTSIDE_LIMITS", outside ? "X" : ""));
            }
            data["ANALYSIS"].Add(new Row("BATCHNUMBER", batch, "BARCODE", c.In("PI_BARCODE"), "RESULT", c.In("PI_EVALUATION"), "VALUE", c.In("PI_ANALYSIS_VALUE"),
                "INDIVIDUAL", c.In("PI_INDIVIDUAL"), "DEWPOINT", c.In("PI_ZZ_DEWPOINT"), "USERID", c.Session.UserId, "DATE", Today()));
            Row batchRow = data["BATCH"].FirstOrDefault(b => b.Is("CHARG", batch));
            if (batchRow != null && releasingResults.Contains(c.In("PI_EVALUATION")))
            {
                batchRow["RELEASED"] = "X";
            }
            string document = data.NextNumber("MATDOC");
            foreach (Row line in c.Table("PT_USAGE_ITEM_CONTAINER"))
            {
                Row used = FindContainer(null, line["BARCODE"]);
                Row item = usageItems.First(i => SameNumber(i["ITEM_NUMBER"], line["ITEM_NUMBER"]));
                // An ice bin's item is its content product, so its content is downgraded or scrapped.
                Row icebin = TypeRowOf(used, "ICEBINDATA");
                if (item.Is("MOVE_TYPE", "309") && item["MOVE_MAT"].Length > 0 && icebin != null)
                {
                    icebin["CONTENTMATNR"] = item["MOVE_MAT"];
                }
                else if (item.Is("MOVE_TYPE", "309") && item["MOVE_MAT"].Length > 0)
                {
                    Row map = data["MATNR_FULL_EMPTY"].FirstOrDefault(r => r.Is("MATNR_FULL", item["MOVE_MAT"]));
                    used["MATNR_FULL"] = item["MOVE_MAT"];
                    used["MATNR_EMPTY"] = map != null ? map["MATNR_EMPTY"] : used["MATNR_EMPTY"];
                }
                if (item.Is("MOVE_TYPE", "101") && icebin != null)
                {
                    icebin["ACTUALAMOUNT"] = "0";
                }
                // Scrapped gas leaves the container empty (AContainer.Empty); the others keep the item's status.
                used["STATUS"] = item.Is("MOVE_TYPE", "101") ? "01" : item["CONTAINERSTATUS"].Length > 0 ? item["CONTAINERSTATUS"] : used["STATUS"];
                if (item["STCK_TYPE"].Length > 0)
                {
                    used["STOCKTYPE"] = item["STCK_TYPE"];
                }
                if (item.Is("MOVE_TYPE", "553"))
                {
                    used["DELETIONFLAG"] = "X";
                }
                AddMovement(c.Session, used, analysisMovementCodes[item["MOVE_TYPE"]], "MOVE_TYPE", item["MOVE_TYPE"], "MATDOCNUMBER", document, "BATCHNUMBER", item["BATCH"].Length > 0 ? item["BATCH"] : batch,
                    "SEPPROCESS", c.In("PI_EVALUATION"));
            }
            foreach (Row item in usageItems.Where(i => !c.Table("PT_USAGE_ITEM_CONTAINER").Any(l => SameNumber(l["ITEM_NUMBER"], i["ITEM_NUMBER"])) && i.Dec("ENTRY_QNT") != 0m))
            {
                AddStock(item["MATERIAL"], item["PLANT"], item["STGE_LOC"], item["BATCH"], -item.Dec("ENTRY_QNT"), item["ENTRY_UOM"]);
                if (item.Is("MOVE_TYPE", "321") || item.Is("MOVE_TYPE", "309"))
                {
                    AddStock(item["MOVE_MAT"].Length > 0 ? item["MOVE_MAT"] : item["MATERIAL"], item["MOVE_PLANT"].Length > 0 ? item["MOVE_PLANT"] : item["PLANT"],
                        item["MOVE_STLOC"].Length > 0 ? item["MOVE_STLOC"] : item["STGE_LOC"], item["BATCH"], item.Dec("ENTRY_QNT"), item["ENTRY_UOM"]);
                }
            }
            foreach (Row untracked in c.Table("PT_UNTRACK"))
            {
                Row existing = data["FILLUNTRACK"].FirstOrDefault(r => r.Is("BATCHNUMBER", untracked["BATCHNUMBER"]) && r.Is("MATNR", untracked["MATNR"]));
                Row approved = untracked.Copy().Merge(new Row("ANALYSISDATE", Today(), "ANALYSISTIME", Now(), "ANALYSISUSER", c.Session.UserId));
                if (existing == null)
                {
                    data["FILLUNTRACK"].Add(approved);
                }
                else
                {
                    existing.Merge(approved);
                }
            }
        }

        /// <summary>LIMS: the process order by number, or by sales order and item.</summary>
        public void Z_MCT_SOAP_GET_LIMS_DOCUMENT(RfcCall c)
        {
            string number = c.In("PI_PROCESS_ORDER");
            List<Row> orders = data["PROCESS_ORDER"].Where(r => number.Length > 0 ? SameNumber(r["PROCESS_ORDER"], number)
                : SameNumber(r["ORDER_NUMBER"], c.In("PI_SALES_ORDER")) && (c.In("PI_SALES_ITEM").Length == 0 || SameNumber(r["ORDER_POSITION"], c.In("PI_SALES_ITEM")))).ToList();
            if (orders.Count == 0)
            {
                c.NotFound("014", number.Length > 0 ? number : c.In("PI_SALES_ORDER"));
                return;
            }
            c.Reply("PT_PROCESS_ORDER", orders.Select(r => Pick(r, processOrderFields)));
        }

        /// <summary>LIMS preparation: containers assigned to the order (item).</summary>
        public void Z_MCT_SOAP_COMPLETE_LIMS(RfcCall c)
        {
            foreach (Row prep in c.Table("PT_PREPDATA"))
            {
                Row container = FindContainer(prep["CONTAINERID"], null);
                if (container == null)
                {
                    c.Error("ZMCT_MESSAGE", "012", "No container found for id " + prep["CONTAINERID"], prep["CONTAINERID"]);
                    return;
                }
            }
            foreach (Row prep in c.Table("PT_PREPDATA"))
            {
                data["LIMS_PREP"].Add(prep.Copy().Merge(new Row("USERID", c.Session.UserId, "DATE", Today())));
                // assigned to the order: "24" create order
                AddMovement(c.Session, FindContainer(prep["CONTAINERID"], null), "24", "ORDERNUMBER", prep["ORDER_NUMBER"], "ORDERITEM", prep["ORDER_ITEM"]);
            }
        }

        /// <summary>A purchase order (toll manufacturing) with its items; the header is the return value.</summary>
        public void Z_MCT_SOAP_GET_PURCHASE_ORDER(RfcCall c)
        {
            Row order = data["PURCHASE_ORDER"].FirstOrDefault(r => SameNumber(r["PO_NUMBER"], c.In("PI_PO_NUMBER")));
            if (order == null)
            {
                c.NotFound("007", c.In("PI_PO_NUMBER"));
                return;
            }
            c.ResultRow = Pick(order, "PO_DATE", "PO_NUMBER", "REF_DOC_NO", "VENDOR", "VENDOR_NAME", "CREATED_BY", "VALIDITY_START", "VALIDITY_END", "CROSS_COMPANY");
            c.Reply("PT_PO_ITEM", data["PO_ITEM"].Where(r => r.Is("PO_NUMBER", order["PO_NUMBER"])).Select(r => r.Copy()));
        }

        /// <summary>
        /// Goods receipt for a toll order: containers come into stock with the item's product and
        /// the item's container status (an empty container sent out comes back filled; the
        /// MOVEMENTSTATUS the app sends only tells sent-out empties from others), mass quantities
        /// raise the items' actual quantity, pallet content and ice bin data are taken over.
        /// </summary>
        public void Z_MCT_SOAP_COMPLETE_TOLLMA(RfcCall c)
        {
            Row order = data["PURCHASE_ORDER"].FirstOrDefault(r => SameNumber(r["PO_NUMBER"], c.In("PI_PO_NUMBER")));
            if (order == null)
            {
                c.NotFound("007", c.In("PI_PO_NUMBER"));
                return;
            }
            foreach (Row line in c.Table("PT_PO_ITEM_CONTAINER"))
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
            string document = data.NextNumber("MATDOC");
            foreach (Row line in c.Table("PT_PO_ITEM_CONTAINER"))
            {
                Row container = FindContainer(null, line["BARCODE"]);
                Row item = data["PO_ITEM"].FirstOrDefault(r => r.Is("PO_NUMBER", order["PO_NUMBER"]) && SameNumber(r["PO_ITEM"], line["PO_ITEM"])) ?? new Row();
                if (line["MATNR_FULL"].Length > 0) container["MATNR_FULL"] = line["MATNR_FULL"];
                if (line["MATNR_EMPTY"].Length > 0) container["MATNR_EMPTY"] = line["MATNR_EMPTY"];
                container["STATUS"] = item["CONTAINERSTATUS"].Length > 0 ? item["CONTAINERSTATUS"] : container["STATUS"];
                container["PLANT"] = item["WERKS"].Length > 0 ? item["WERKS"] : container["PLANT"];
                container["STORAGELOC"] = item["LGORT"].Length > 0 ? item["LGORT"] : container["STORAGELOC"];
                Row typeRow = TypeRowOf(container, "CYLINDDATA") ?? TypeRowOf(container, "BUNDLEDATA");
                if (typeRow != null)
                {
                    typeRow["BATCHNUMBER"] = line["BATCH"];
                    typeRow["BESTBEFOREDATE"] = line["BESTBEFOREDATE"];
                }
                item.SetDec("QUANTITY_ACTUAL", item.Dec("QUANTITY_ACTUAL") + 1);
                // goods receipt from the toll manufacturer: "09" receive
                AddMovement(c.Session, container, "09", "MOVE_TYPE", "101", "MATDOCNUMBER", document, "ORDERNUMBER", order["PO_NUMBER"], "ORDERITEM", line["PO_ITEM"],
                    "BATCHNUMBER", line["BATCH"], "VENDORNUMBER", order["VENDOR"]);
                container["LAST_TOLLMA_SESSION"] = c.Session.Id;
            }
            foreach (Row mass in c.Table("PT_PO_ITEM_MASSPROD_QUAN"))
            {
                Row item = data["PO_ITEM"].FirstOrDefault(r => r.Is("PO_NUMBER", order["PO_NUMBER"]) && SameNumber(r["PO_ITEM"], mass["PO_ITEM"]));
                if (item != null)
                {
                    item.SetDec("QUANTITY_ACTUAL", item.Dec("QUANTITY_ACTUAL") + mass.Dec("QUANTITY"));
                    AddStock(item["MATNR"], item["WERKS"], item["LGORT"], mass["BATCH"], mass.Dec("QUANTITY"), mass["UNIT"]);
                }
            }
            foreach (Row icebin in c.Table("PT_ICEBINDATA"))
            {
                Upsert("ICEBINDATA", icebin);
            }
            ApplyContent(c.Table("PT_CONCONTENT_BC"));
            order["REF_DOC_NO"] = c.In("PI_REF_DOC_NO").Length > 0 ? c.In("PI_REF_DOC_NO") : order["REF_DOC_NO"];
            order["LAST_TOLLMA_SESSION"] = c.Session.Id;
        }

        public void Z_MCT_SOAP_CHECK_TOLLM_PROCESS(RfcCall c)
        {
            Row container = FindContainer(c.In("PI_CONTAINERID"), null);
            bool done = container != null ? container.Is("LAST_TOLLMA_SESSION", c.Session.Id)
                : data["PURCHASE_ORDER"].Any(r => r.Is("LAST_TOLLMA_SESSION", c.Session.Id));
            c.Result = done ? "X" : string.Empty;
        }

        /// <summary>The document to unload: a shipment (with its deliveries) or a single delivery.</summary>
        public void Z_MCT_SOAP_GET_UNLOAD_DOC(RfcCall c)
        {
            string id = c.In("PI_OBJECTID");
            Row shipment = FindShipment(id);
            Row delivery = shipment == null ? FindDelivery(id) : null;
            if (shipment == null && delivery == null)
            {
                c.NotFound("006", id);
                return;
            }
            if (shipment != null)
            {
                c.Reply("PT_SHIPMENTDATA", new[] { shipment.Copy() });
                c.Reply("PT_DELIVERYDATA", data["DELIVERY"].Where(d => SameNumber(d["SHIPMENT_NUMBER"], shipment["SHIPMENT_NUMBER"])).Select(d => d.Copy()));
            }
            else
            {
                c.Reply("PT_DELIVERYDATA", new[] { delivery.Copy() });
            }
        }

        /// <summary>
        /// What should come back from a tour: per delivery item the containers expected (the
        /// empties returned and full ones not delivered) and untracked quantities.
        /// </summary>
        public void Z_MCT_SOAP_GET_UNLOADING(RfcCall c)
        {
            string shipment = c.In("PI_SHIPMENT_NUMBER");
            List<Row> deliveries = c.Table("PT_DELIVERY").Count > 0 ? c.Table("PT_DELIVERY").Select(d => FindDelivery(d["DELIVERY_NUMBER"])).Where(d => d != null).ToList()
                : data["DELIVERY"].Where(d => shipment.Length > 0 && SameNumber(d["SHIPMENT_NUMBER"], shipment)).ToList();
            if (deliveries.Count == 0)
            {
                c.NotFound(shipment.Length > 0 ? "006" : "004", shipment);
                return;
            }
            var items = new List<Row>();
            var containers = new List<Row>();
            foreach (Row delivery in deliveries)
            {
                foreach (Row item in data["DELIVERYITEM"].Where(i => i.Is("DELIVERY_NUMBER", delivery["DELIVERY_NUMBER"])))
                {
                    // the unload item carries no delivery number: its number is unique in the tour
                    string number = ((items.Count + 1) * 10).ToString("D6");
                    items.Add(new Row("ITEM_NUMBER", number, "MATNR", item["MATNR"], "CONTAINERSTATUS", item["CONTAINERSTATUS"]));
                    foreach (Row pick in data["DELIVERYITEM_CON_ID"].Where(p => p.Is("DELIVERY_NUMBER", delivery["DELIVERY_NUMBER"]) && SameNumber(p["ITEM_NUMBER"], item["ITEM_NUMBER"])))
                    {
                        Row container = FindContainer(pick["CONTAINERID"], null);
                        if (container == null)
                        {
                            continue;
                        }
                        Row movement = data["MOVEMENT"].LastOrDefault(m => m.Is("CONTAINERID", container["CONTAINERID"]) && m.Is("DELIVERYNUMBER", delivery["DELIVERY_NUMBER"]));
                        bool comesBack = item.Is("CONTAINERSTATUS", "01") || movement == null;
                        if (comesBack)
                        {
                            containers.Add(new Row("BARCODE", container["BARCODE"], "CONTAINERID", container["CONTAINERID"], "DELIVERYNUMBER", delivery["DELIVERY_NUMBER"],
                                "ITEM_NUMBER", number, "TOURNUMBER", shipment, "MOVEMENTNUMBER", movement == null ? "" : movement["MOVEMENTNUMBER"],
                                "BATCHNUMBER", "", "EXCEPT_STATUS", ""));
                        }
                    }
                }
            }
            c.Reply("PT_ITEM", items);
            c.Reply("PT_ITEM_CONTAINER", containers);
            c.Reply("PT_MASSPRODUCT", data["SHIPMENT_MASSPROD"].Where(r => shipment.Length > 0 && SameNumber(r["SHIPMENT_NUMBER"], shipment))
                .Select(r => new Row("MATNR", r["MATNR"], "BATCHNUMBER", r["BATCHNUMBER"], "QUANTITY", r["QUANTITY"], "SCANNED_QUANTITY", "0", "UNIT", r["UNIT"])));
        }

        /// <summary>
        /// Books the unloading check: scanned containers come back into the plant (empty ones into
        /// empty stock); the return value is the log number of the unloading document.
        /// </summary>
        public void Z_MCT_SOAP_COMPLETE_UNLOADING(RfcCall c)
        {
            Row doc = c.Table("PT_DOC").FirstOrDefault() ?? new Row();
            foreach (Row line in c.Table("PT_ITEM_CONTAINER"))
            {
                if (FindContainer(line["CONTAINERID"], line["BARCODE"]) == null)
                {
                    c.Error("ZMCT_MESSAGE", "013", "No container found for barcode " + line["BARCODE"], line["BARCODE"]);
                    return;
                }
            }
            string log = data.NextNumber("UNLOADING");
            // EXCEPT_STATUS 1 = expected but missing: it did not come back.
            foreach (Row line in c.Table("PT_ITEM_CONTAINER").Where(l => !l.Is("EXCEPT_STATUS", "1")))
            {
                Row container = FindContainer(line["CONTAINERID"], line["BARCODE"]);
                container["LOCKTYPE"] = string.Empty;
                container["LOCKNUMBER"] = string.Empty;
                container["PLANT"] = doc["PLANT"].Length > 0 ? doc["PLANT"] : c.Session.Plant;
                // back from the tour into the plant: "09" receive
                AddMovement(c.Session, container, "09", "TOURNUMBER", line["TOURNUMBER"], "DELIVERYNUMBER", line["DELIVERYNUMBER"], "SEPPROCESS", log);
            }
            data["UNLOADING"].Add(new Row("UNLOADING_ID", log, "TOURNUMBER", doc["TOURNUMBER"], "DELIVERYNUMBER", doc["DELIVERYNUMBER"], "USERID", c.Session.UserId,
                "DATE", Today(), "TIME", Now(), "CONTAINERS", c.Table("PT_ITEM_CONTAINER").Count.ToString()));
            foreach (Row d in c.Table("PT_DOC"))
            {
                d["UNLOADING_ID"] = log;
                d["CREATIONDATE"] = Today();
                d["CREATIONTIME"] = Now();
                d["CREATIONUSER"] = c.Session.UserId;
            }
            c.Result = log;
        }
    }
}
