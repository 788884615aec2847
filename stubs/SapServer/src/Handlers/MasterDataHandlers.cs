// Stand-in for the SAP backend: container and customer master data (master data maintenance and the container scan of
// every job): GET_CONTAINERS, SEARCH_CONTAINERS, SET_CONTAINERS, CORRECT_CONTAINERS, MAP_*,
// container messages, movements, customers, RFID tag, testing date, fill counter.
// Data tables: CONTAINDATA, CYLINDDATA, BUNDLEDATA, PALLETDATA, ICEBINDATA (one row per container,
// joined on CONTAINERID), CONCONTENT (BARCODE_SUPER, BARCODE_SUB), MOVEMENT, CONTAINER_MSG,
// CONTAINER_MSG_CATALOG, CUSTOMER, CUSTOMER_CONTACT, CUSTOMER_KDMAT.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Vallalor.Babel.Stubs.SapServer
{
    public partial class Backend
    {
        private static readonly string[] containerTypeTables = { "CYLINDDATA", "BUNDLEDATA", "PALLETDATA", "ICEBINDATA" };

        #region Container helpers

        private Row FindContainer(string containerId, string barcode)
        {
            if (!string.IsNullOrEmpty(containerId))
            {
                Row byId = data["CONTAINDATA"].FirstOrDefault(r => SameNumber(r["CONTAINERID"], containerId));
                if (byId != null)
                {
                    return byId;
                }
            }
            if (!string.IsNullOrEmpty(barcode))
            {
                return data["CONTAINDATA"].FirstOrDefault(r => r.Is("BARCODE", barcode));
            }
            return null;
        }

        private Row FindContainer(string barcodeOrId)
        {
            return FindContainer(barcodeOrId, barcodeOrId);
        }

        /// <summary>The type table holding the container's row, or null for a generic container.</summary>
        private string TypeTableOf(Row container)
        {
            return containerTypeTables.FirstOrDefault(t => data[t].Any(r => r.Is("CONTAINERID", container["CONTAINERID"])));
        }

        private Row TypeRowOf(Row container, string table)
        {
            return data[table].FirstOrDefault(r => r.Is("CONTAINERID", container["CONTAINERID"]));
        }

        /// <summary>Barcodes on a pallet or bundle.</summary>
        private List<Row> ContentOf(string superBarcode)
        {
            return data["CONCONTENT"].Where(r => r.Is("BARCODE_SUPER", superBarcode)).ToList();
        }

        /// <summary>The pallet or bundle a container sits on.</summary>
        private Row SuperOf(string barcode)
        {
            return data["CONCONTENT"].FirstOrDefault(r => r.Is("BARCODE_SUB", barcode));
        }

        /// <summary>
        /// Locks a container for the session; false (and ZMCT_MESSAGE 016 in the return table)
        /// when another live session holds it.
        /// </summary>
        private bool LockContainer(RfcCall c, Row container, string table = null)
        {
            string id = container["CONTAINERID"];
            string holder;
            if (locks.TryGetValue(id, out holder) && holder != c.Session.Id && sessions.ContainsKey(holder))
            {
                c.Message(table ?? c.ReturnTable, "E", "ZMCT_MESSAGE", "016", "Container " + container["BARCODE"] + " is locked by user " + sessions[holder].UserId,
                    container["BARCODE"], "001", sessions[holder].UserId);
                return false;
            }
            locks[id] = c.Session.Id;
            return true;
        }

        /// <summary>
        /// Writes a movement for a container and makes it the container's last movement. movementType is the
        /// app's code for what the posting does (ContainerMovement: "02" deliver, "03" return, "10" fill, ...);
        /// a goods movement keeps its SAP movement type in MOVE_TYPE.
        /// </summary>
        private Row AddMovement(SapSession session, Row container, string movementType, params string[] fields)
        {
            var movement = new Row("MANDT", container["MANDT"], "MOVEMENTNUMBER", data.NextNumber("MOVEMENT"), "CONTAINERID", container["CONTAINERID"],
                "BARCODE", container["BARCODE"], "COMPANYCODE", container["COMPANYCODE"], "MOVEMENTTYPE", movementType,
                "MOVEMENTDATE", Today(), "MOVEMENTTIME", Now(), "MOVEMENTUSER", session.UserId, "MOVEMENTUSERTYPE", "01",
                "MATNR", container["STATUS"].Equals("01") ? container["MATNR_EMPTY"] : container["MATNR_FULL"],
                "MATNR_FULL", container["MATNR_FULL"], "MATNR_EMPTY", container["MATNR_EMPTY"], "STARTPLANT", container["PLANT"],
                "ENDPLANT", container["PLANT"], "STORAGELOCATION", container["STORAGELOC"], "STOCKTYPE", container["STOCKTYPE"],
                "STATUS", container["STATUS"], "CUSTOMERNUMBER", container["CUSTOMERNUMBER"], "AMOUNT", "1", "UNIT", "ST");
            for (int i = 0; i + 1 < fields.Length; i += 2)
            {
                movement[fields[i]] = fields[i + 1];
            }
            data["MOVEMENT"].Add(movement);
            container["LASTMOVEMENTNR"] = movement["MOVEMENTNUMBER"];
            return movement;
        }

        private static bool DatePassed(string date)
        {
            DateTime d;
            if (DateTime.TryParseExact(date, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
            {
                return d < DateTime.Today;
            }
            if (DateTime.TryParseExact(date, "MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
            {
                return d.AddMonths(1) <= DateTime.Today;
            }
            return false;
        }

        /// <summary>
        /// Days left until the next test (the client takes zero or less as expired); a container
        /// without a test date never falls due.
        /// </summary>
        private static string DaysToRetest(string date)
        {
            DateTime d;
            if (DateTime.TryParseExact(date, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
            {
                return ((d - DateTime.Today).Days + 1).ToString(CultureInfo.InvariantCulture);
            }
            if (DateTime.TryParseExact(date, "MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
            {
                return (d.AddMonths(1) - DateTime.Today).Days.ToString(CultureInfo.InvariantCulture);
            }
            return int.MaxValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Checks the backend runs on a container when it is read.</summary>
        private Row CheckResultOf(SapSession session, Row container)
        {
            Row cylinder = TypeRowOf(container, "CYLINDDATA") ?? new Row();
            string retest = DaysToRetest((TypeRowOf(container, "CYLINDDATA") ?? TypeRowOf(container, "BUNDLEDATA") ?? new Row())["NEXTIMPDATE"]);
            string tempPrefix = UserParameter(session, "TEMP_BC_PREFIX");
            return new Row("CONTAINERID", container["CONTAINERID"],
                "RETEST", retest, "RETEST_FILLING", retest, "RETEST_MDM", retest, "RETEST_STO", retest,
                "BESTBEFORE_EXPIRED_FLAG", DatePassed(cylinder["BESTBEFOREDATE"]) ? "X" : "",
                "INVENTORYMISSED_FLAG", container["INVENTORYMISSED"],
                "OFFLINE_FLAG", container["LOCKTYPE"].Length > 0 ? "X" : "",
                "TEMPBC_FLAG", tempPrefix.Length > 0 && container["BARCODE"].StartsWith(tempPrefix) ? "X" : "",
                "INVALID_CUSTOMER_FLAG", container["CUSTOMERNUMBER"].Length > 0 && data.First("CUSTOMER", "KUNNR", container["CUSTOMERNUMBER"]) == null ? "X" : "");
        }

        private string UserParameter(SapSession session, string name)
        {
            Row own = data["USER_PARAMETER"].FirstOrDefault(r => r.Is("USERID", session.UserId) && r.Is("PARAMETERNAME", name));
            Row common = data["USER_PARAMETER"].FirstOrDefault(r => r["USERID"].Length == 0 && r.Is("COMPANYCODE", session.CompanyCode) && r.Is("PARAMETERNAME", name));
            return (own ?? common ?? new Row())["PARAMETERVALUE"];
        }

        /// <summary>
        /// Puts containers with their type rows, contents and check results into the reply tables
        /// that GET_CONTAINERS, GET_DELIVERY and GET_SHIPMENT share.
        /// </summary>
        private void ReplyContainers(RfcCall c, IEnumerable<Row> containers)
        {
            List<Row> list = containers.Distinct().ToList();
            c.TableOf("ZMCT_CONTAINDATA").AddRange(list.Select(r => r.Copy()));
            foreach (var pair in new[] { new[] { "CYLINDDATA", "ZMCT_CYLINDDATA" }, new[] { "BUNDLEDATA", "ZMCT_BUNDLEDATA" },
                new[] { "PALLETDATA", "ZMCT_PALLETDATA" }, new[] { "ICEBINDATA", "ZMCT_ICEBINDATA" } })
            {
                string table = c.TablesOf(pair[1]).FirstOrDefault();
                if (table != null)
                {
                    c.Table(table).AddRange(data[pair[0]].Where(t => list.Any(r => r.Is("CONTAINERID", t["CONTAINERID"]))).Select(r => r.Copy()));
                }
            }
            string contents = c.TablesOf("ZMCT_S_CONCONTENT_BC").FirstOrDefault();
            if (contents != null)
            {
                c.Table(contents).AddRange(data["CONCONTENT"].Where(cc => list.Any(r => r.Is("BARCODE", cc["BARCODE_SUPER"]))
                    && list.Any(r => r.Is("BARCODE", cc["BARCODE_SUB"]))).Select(r => Pick(r, "BARCODE_SUB", "BARCODE_SUPER")));
            }
            string checks = c.TablesOf("ZMCT_S_CHECKRESULT").FirstOrDefault();
            if (checks != null)
            {
                c.Table(checks).AddRange(list.Select(r => CheckResultOf(c.Session, r)));
            }
        }

        /// <summary>A container plus, for a pallet or bundle, its content, and the pallet or bundle it is on.</summary>
        private IEnumerable<Row> WithAggregation(Row container)
        {
            yield return container;
            foreach (Row content in ContentOf(container["BARCODE"]))
            {
                Row sub = FindContainer(null, content["BARCODE_SUB"]);
                if (sub != null)
                {
                    yield return sub;
                }
            }
            Row super = SuperOf(container["BARCODE"]);
            if (super != null)
            {
                Row parent = FindContainer(null, super["BARCODE_SUPER"]);
                if (parent != null)
                {
                    foreach (Row row in WithAggregation(parent).Where(r => r != container))
                    {
                        yield return row;
                    }
                }
            }
        }

        /// <summary>A container and the pallet or bundle it sits on, with that one's content.</summary>
        private IEnumerable<Row> WithParent(Row container)
        {
            yield return container;
            Row super = SuperOf(container["BARCODE"]);
            Row parent = super == null ? null : FindContainer(null, super["BARCODE_SUPER"]);
            if (parent != null)
            {
                foreach (Row row in WithAggregation(parent).Where(r => r != container))
                {
                    yield return row;
                }
            }
        }

        #endregion

        /// <summary>
        /// Reads the containers named in PT_CONT_IDENTIFICATION (by id, else by barcode) and locks
        /// them for the session. The pallet or bundle a container sits on comes along with its
        /// content (the client's pallet checks after a plain scan need it); the aggregation flag
        /// adds the content of the containers asked for. The return value is the id of the (first) container asked
        /// for. Unknown: ZMCT_MESSAGE 012 (id) / 013 (barcode); locked: 016.
        /// </summary>
        public void Z_MCT_SOAP_GET_CONTAINERS(RfcCall c)
        {
            bool aggregation = c.Arg(0).Length > 0;
            bool lastMovement = c.Arg(2).Length > 0;
            var found = new List<Row>();
            foreach (Row ident in c.TableOf("ZMCT_S_CONT_IDENTIFICATION"))
            {
                Row container = FindContainer(ident["CONTAINERID"], ident["BARCODE"]);
                if (container == null)
                {
                    if (ident["CONTAINERID"].Length > 0)
                    {
                        c.Error("ZMCT_MESSAGE", "012", "No container found for id " + ident["CONTAINERID"], ident["CONTAINERID"]);
                    }
                    else
                    {
                        c.Error("ZMCT_MESSAGE", "013", "No container found for barcode " + ident["BARCODE"], ident["BARCODE"]);
                    }
                    return;
                }
                found.Add(container);
            }
            if (found.Count == 0)
            {
                c.Error("ZMCT_MESSAGE", "014", "Enter a container id or barcode");
                return;
            }
            foreach (Row container in found)
            {
                if (!LockContainer(c, container))
                {
                    return;
                }
            }
            c.Result = found[0]["CONTAINERID"];
            List<Row> all = found.SelectMany(aggregation ? (Func<Row, IEnumerable<Row>>)WithAggregation : WithParent).Distinct().ToList();
            ReplyContainers(c, all);
            c.Reply(c.TablesOf("ZMCT_S_CONT_MSG_SOAP").First(), data["CONTAINER_MSG"].Where(m => all.Any(r => r.Is("CONTAINERID", m["CONTAINERID"]))
                && !DatePassed(m["EXPIRYDATE"])).Select(r => r.Copy()));
            if (lastMovement)
            {
                c.Reply(c.TablesOf("ZMCT_MOVEMENT").First(), all.Select(r => data["MOVEMENT"].LastOrDefault(m => m.Is("CONTAINERID", r["CONTAINERID"])))
                    .Where(m => m != null).Select(m => m.Copy()));
            }
        }

        /// <summary>Search by container number, type and manufacturer's cylinder number.</summary>
        public void Z_MCT_SOAP_SEARCH_CONTAINERS(RfcCall c)
        {
            string containerNumb = c.Arg(0), type = c.Arg(1), manufCylNumber = c.Arg(2);
            var results = new List<Row>();
            foreach (Row container in data["CONTAINDATA"])
            {
                Row cylinder = TypeRowOf(container, "CYLINDDATA") ?? new Row();
                if ((containerNumb.Length > 0 && !Like(container["CONTAINERNUMB"], containerNumb))
                    || (manufCylNumber.Length > 0 && !Like(cylinder["MANUFCYLNUMBER"], manufCylNumber))
                    || (type.Length > 0 && !container.Is("CONTAINERTYPE", type)))
                {
                    continue;
                }
                results.Add(new Row("BARCODE", container["BARCODE"], "CONTAINERID", container["CONTAINERID"], "CONTAINERNUMB", container["CONTAINERNUMB"],
                    "CUSTOMERNUMBER", container["CUSTOMERNUMBER"], "GEWEI", cylinder["GEWEI"], "MANUFACTURERID", cylinder["MANUFACTURERID"],
                    "MANUFCYLNUMBER", cylinder["MANUFCYLNUMBER"], "MATNR", container["STATUS"] == "01" ? container["MATNR_EMPTY"] : container["MATNR_FULL"],
                    "WATERCAPA", cylinder["WATERCAPA"], "WATERVOLUNIT", cylinder["WATERVOLUNIT"], "WEIGHT", cylinder["WEIGHT"]));
            }
            c.Reply(c.TablesOf("ZMCT_S_SEARCH_RESULT").First(), results);
        }

        /// <summary>Equal, or matching with '*' as wildcard at either end.</summary>
        private static bool Like(string value, string pattern)
        {
            string core = pattern.Trim('*');
            if (pattern.StartsWith("*") && pattern.EndsWith("*") && pattern.Length > 1)
            {
                return value.IndexOf(core, StringComparison.OrdinalIgnoreCase) >= 0;
            }
            if (pattern.EndsWith("*"))
            {
                return value.StartsWith(core, StringComparison.OrdinalIgnoreCase);
            }
            if (pattern.StartsWith("*"))
            {
                return value.EndsWith(core, StringComparison.OrdinalIgnoreCase);
            }
            return value.Equals(pattern, StringComparison.OrdinalIgnoreCase) || SameNumber(value, pattern);
        }

        /// <summary>
        /// Creates or changes a container with its type data; a pallet's or bundle's content is
        /// replaced by the sent one. A new container (no CONTAINERID) gets the next id, which goes
        /// back in PT_CONTAINDATA.
        /// </summary>
        public void Z_MCT_SOAP_SET_CONTAINERS(RfcCall c)
        {
            List<Row> headers = c.TableOf("ZMCT_CONTAINDATA");
            if (headers.Count == 0)
            {
                c.Error("ZMCT_MESSAGE", "014", "No container data sent");
                return;
            }
            Row header = headers[0];
            if (header["BARCODE"].Length == 0)
            {
                c.Error("ZMCT_MESSAGE", "014", "A container needs a barcode");
                return;
            }
            Row container = header["CONTAINERID"].Length > 0 ? FindContainer(header["CONTAINERID"], null) : null;
            if (header["CONTAINERID"].Length > 0 && container == null)
            {
                c.Error("ZMCT_MESSAGE", "012", "No container found for id " + header["CONTAINERID"], header["CONTAINERID"]);
                return;
            }
            Row sameBarcode = FindContainer(null, header["BARCODE"]);
            if (sameBarcode != null && sameBarcode != container)
            {
                c.Error("ZMCT_MESSAGE", "030", "Barcode " + header["BARCODE"] + " is already used by container " + sameBarcode["CONTAINERID"], header["BARCODE"], "001");
                return;
            }
            if (container != null && !LockContainer(c, container))
            {
                return;
            }

            string oldBarcode = container == null ? header["BARCODE"] : container["BARCODE"];
            if (container == null)
            {
                container = new Row();
                header["CONTAINERID"] = data.NextNumber("CONTAINER");
                header["ERDAT"] = Today();
                header["ERNAM"] = c.Session.UserId;
                header["ERTYPE"] = "01";
                data["CONTAINDATA"].Add(container);
                locks[header["CONTAINERID"]] = c.Session.Id;
            }
            if (header["MANDT"].Length == 0)
            {
                header["MANDT"] = c.Session.Mandt;
            }
            if (header["COMPANYCODE"].Length == 0)
            {
                header["COMPANYCODE"] = c.Session.CompanyCode;
            }
            header["TIMESTAMP"] = TimeStamp();
            container.Merge(header);
            foreach (Row cc in data["CONCONTENT"].Where(r => r.Is("BARCODE_SUPER", oldBarcode) || r.Is("BARCODE_SUB", oldBarcode)))
            {
                cc[cc.Is("BARCODE_SUPER", oldBarcode) ? "BARCODE_SUPER" : "BARCODE_SUB"] = container["BARCODE"];
            }

            string id = container["CONTAINERID"];
            foreach (var pair in new[] { new[] { "BUNDLEDATA", "ZMCT_BUNDLEDATA" }, new[] { "PALLETDATA", "ZMCT_PALLETDATA" }, new[] { "ICEBINDATA", "ZMCT_ICEBINDATA" } })
            {
                foreach (Row typeRow in c.TableOf(pair[1]))
                {
                    typeRow["CONTAINERID"] = id;
                    typeRow["MANDT"] = container["MANDT"];
                    typeRow["TIMESTAMP"] = header["TIMESTAMP"];
                    Upsert(pair[0], typeRow);
                }
            }
            // A lone cylinder's data is the container's own; on a pallet or bundle the rows are
            // the content's cylinders, matched by id or by the content barcodes.
            List<Row> contents = c.TableOf("ZMCT_S_CONCONTENT_BC");
            foreach (Row cylinder in c.TableOf("ZMCT_CYLINDDATA"))
            {
                if (contents.Count == 0)
                {
                    cylinder["CONTAINERID"] = id;
                }
                if (cylinder["CONTAINERID"].Length == 0)
                {
                    continue;
                }
                if (cylinder["MANDT"].Length == 0)
                {
                    cylinder["MANDT"] = container["MANDT"];
                }
                Upsert("CYLINDDATA", cylinder);
            }
            if (c.TableOf("ZMCT_PALLETDATA").Count > 0 || c.TableOf("ZMCT_BUNDLEDATA").Count > 0)
            {
                data["CONCONTENT"].RemoveAll(r => r.Is("BARCODE_SUPER", container["BARCODE"]));
                foreach (Row content in contents)
                {
                    data["CONCONTENT"].RemoveAll(r => r.Is("BARCODE_SUB", content["BARCODE_SUB"]));
                    data["CONCONTENT"].Add(new Row("BARCODE_SUPER", container["BARCODE"], "BARCODE_SUB", content["BARCODE_SUB"]));
                }
            }
            headers[0] = container.Copy();
            foreach (Row ident in c.TableOf("ZMCT_S_CONT_IDENTIFICATION"))
            {
                ident["CONTAINERID"] = id;
                ident["BARCODE"] = container["BARCODE"];
            }
        }

        private void Upsert(string table, Row row)
        {
            Row existing = data[table].FirstOrDefault(r => r.Is("CONTAINERID", row["CONTAINERID"]));
            if (existing == null)
            {
                data[table].Add(row.Copy());
            }
            else
            {
                existing.Merge(row);
            }
        }

        /// <summary>
        /// Changes a container's header; unless PI_NO_DEAGGREGATION-style flag (first argument) is
        /// set, a pallet loses its content and a cylinder leaves its pallet.
        /// </summary>
        public void Z_MCT_SOAP_CORRECT_CONTAINERS(RfcCall c)
        {
            bool noDeaggregation = c.Arg(0).Length > 0;
            List<Row> headers = c.TableOf("ZMCT_CONTAINDATA");
            Row ident = c.TableOf("ZMCT_S_CONT_IDENTIFICATION").FirstOrDefault() ?? new Row();
            Row header = headers.FirstOrDefault() ?? new Row();
            Row container = FindContainer(header["CONTAINERID"].Length > 0 ? header["CONTAINERID"] : ident["CONTAINERID"], ident["BARCODE"]);
            if (container == null)
            {
                c.Error("ZMCT_MESSAGE", "012", "No container found for id " + header["CONTAINERID"], header["CONTAINERID"]);
                return;
            }
            if (!LockContainer(c, container))
            {
                return;
            }
            Row sameBarcode = header["BARCODE"].Length > 0 ? FindContainer(null, header["BARCODE"]) : null;
            if (sameBarcode != null && sameBarcode != container)
            {
                c.Error("ZMCT_MESSAGE", "030", "Barcode " + header["BARCODE"] + " is already used by container " + sameBarcode["CONTAINERID"], header["BARCODE"], "001");
                return;
            }
            string oldBarcode = container["BARCODE"];
            header["CONTAINERID"] = container["CONTAINERID"];
            header["TIMESTAMP"] = TimeStamp();
            container.Merge(header);
            foreach (Row cc in data["CONCONTENT"].Where(r => r.Is("BARCODE_SUPER", oldBarcode) || r.Is("BARCODE_SUB", oldBarcode)))
            {
                cc[cc.Is("BARCODE_SUPER", oldBarcode) ? "BARCODE_SUPER" : "BARCODE_SUB"] = container["BARCODE"];
            }
            if (!noDeaggregation)
            {
                if (TypeTableOf(container) == "PALLETDATA")
                {
                    data["CONCONTENT"].RemoveAll(r => r.Is("BARCODE_SUPER", container["BARCODE"]));
                }
                else if (TypeTableOf(container) == "CYLINDDATA")
                {
                    data["CONCONTENT"].RemoveAll(r => r.Is("BARCODE_SUB", container["BARCODE"])
                        && TypeTableOf(FindContainer(null, r["BARCODE_SUPER"]) ?? new Row()) == "PALLETDATA");
                }
            }
            headers.Clear();
            headers.Add(container.Copy());
        }

        /// <summary>
        /// A container known under a temporary barcode is the existing container: its movements
        /// move over, the temporary one is deleted. Returns the existing container's id.
        /// </summary>
        public void Z_MCT_SOAP_MAP_CONTAINER(RfcCall c)
        {
            string tempBarcode = c.Arg(0), existingBarcode = c.Arg(1), existingId = c.Arg(2);
            Row existing = FindContainer(existingId, existingBarcode);
            if (existing == null)
            {
                c.Error("ZMCT_MESSAGE", "013", "No container found for barcode " + existingBarcode, existingBarcode);
                return;
            }
            Row temp = FindContainer(null, tempBarcode);
            if (temp != null && temp != existing)
            {
                MoveHistory(temp, existing);
            }
            c.Result = existing["CONTAINERID"];
        }

        public void Z_MCT_SOAP_MAP_HISTORY(RfcCall c)
        {
            string containerId = c.Arg(0), tempBarcode = c.Arg(2);
            Row existing = FindContainer(containerId, null);
            Row temp = FindContainer(null, tempBarcode);
            if (existing == null)
            {
                c.Error("ZMCT_MESSAGE", "012", "No container found for id " + containerId, containerId);
                return;
            }
            if (temp == null)
            {
                c.Error("ZMCT_MESSAGE", "013", "No container found for barcode " + tempBarcode, tempBarcode);
                return;
            }
            if (temp != existing)
            {
                MoveHistory(temp, existing);
            }
        }

        private void MoveHistory(Row from, Row to)
        {
            foreach (Row movement in data["MOVEMENT"].Where(m => m.Is("CONTAINERID", from["CONTAINERID"])))
            {
                movement["CONTAINERID"] = to["CONTAINERID"];
                movement["BARCODE"] = to["BARCODE"];
            }
            foreach (Row message in data["CONTAINER_MSG"].Where(m => m.Is("CONTAINERID", from["CONTAINERID"])))
            {
                message["CONTAINERID"] = to["CONTAINERID"];
            }
            foreach (string table in containerTypeTables)
            {
                data[table].RemoveAll(r => r.Is("CONTAINERID", from["CONTAINERID"]));
            }
            data["CONCONTENT"].RemoveAll(r => r.Is("BARCODE_SUB", from["BARCODE"]) || r.Is("BARCODE_SUPER", from["BARCODE"]));
            data["CONTAINDATA"].Remove(from);
            Row last = data["MOVEMENT"].LastOrDefault(m => m.Is("CONTAINERID", to["CONTAINERID"]));
            if (last != null)
            {
                to["LASTMOVEMENTNR"] = last["MOVEMENTNUMBER"];
            }
        }

        /// <summary>The catalogue of container messages (rows without a container).</summary>
        public void Z_MCT_SOAP_GET_CONTAINER_MSG(RfcCall c)
        {
            c.Reply(c.TablesOf("ZMCT_S_CONT_MSG_SOAP").First(), data["CONTAINER_MSG_CATALOG"].Select(r => r.Copy()));
        }

        /// <summary>
        /// Adds, changes or (with the delete flag) removes a container's message. Returns the
        /// message number (a new one for a new message).
        /// </summary>
        public void Z_MCT_SOAP_SET_CONTAINER_MSG(RfcCall c)
        {
            string containerId = c.Arg(0), expiry = c.Arg(2), msgNo = c.Arg(3), text = c.Arg(4), type = c.Arg(5);
            bool delete = c.Arg(1).Length > 0;
            Row container = FindContainer(containerId, null);
            if (container == null)
            {
                c.Error("ZMCT_MESSAGE", "012", "No container found for id " + containerId, containerId);
                return;
            }
            Row message = msgNo.Length == 0 ? null : data["CONTAINER_MSG"].FirstOrDefault(m => m.Is("CONTAINERID", container["CONTAINERID"]) && m.Is("MSGNO", msgNo));
            if (delete)
            {
                if (message == null)
                {
                    c.NotFound("001", msgNo);
                    return;
                }
                data["CONTAINER_MSG"].Remove(message);
                c.Result = msgNo;
                return;
            }
            if (message == null)
            {
                Row catalog = msgNo.Length == 0 ? null : data.First("CONTAINER_MSG_CATALOG", "MSGNO", msgNo);
                message = new Row("CONTAINERID", container["CONTAINERID"], "MSGNO", msgNo.Length > 0 && catalog == null ? msgNo : data.NextNumber("CONTAINER_MSG"));
                data["CONTAINER_MSG"].Add(message);
            }
            message["MSGTEXT"] = text;
            message["EXPIRYDATE"] = expiry;
            foreach (string field in new[] { "MSGTYPE_MDM", "MSGTYPE_FILLING", "MSGTYPE_DELIVERY", "MSGTYPE_SORTING", "MSGTYPE_OTHERS" })
            {
                message[field] = type;
            }
            c.Result = message["MSGNO"];
        }

        /// <summary>Movements of a container, or one movement by number.</summary>
        public void Z_MCT_SOAP_GET_MOVEMENTS(RfcCall c)
        {
            string containerId = c.In("PI_CONTAINERID"), number = c.In("PI_MOVEMENTNUMBER");
            c.Reply("PT_MOVEMENT", data["MOVEMENT"].Where(m => (containerId.Length == 0 || SameNumber(m["CONTAINERID"], containerId))
                && (number.Length == 0 || SameNumber(m["MOVEMENTNUMBER"], number))).Select(m => m.Copy()));
        }

        /// <summary>
        /// The last customer movement (delivery, return or claim, as flagged) of a container; no
        /// row when there is none.
        /// </summary>
        public void Z_MCT_SOAP_GET_LAST_CUST_MVT(RfcCall c)
        {
            Row container = FindContainer(null, c.In("PI_BARCODE"));
            if (container == null)
            {
                c.Error("ZMCT_MESSAGE", "013", "No container found for barcode " + c.In("PI_BARCODE"), c.In("PI_BARCODE"));
                return;
            }
            var kinds = new List<string>();
            if (c.Flag("PI_MT_DELIVER")) kinds.Add("DELIVER");
            if (c.Flag("PI_MT_RETURN")) kinds.Add("RETURN");
            if (c.Flag("PI_MT_CLAIM")) kinds.Add("CLAIM");
            Row movement = data["MOVEMENT"].LastOrDefault(m => m.Is("CONTAINERID", container["CONTAINERID"]) && m["CUSTOMERNUMBER"].Length > 0
                && (kinds.Count == 0 || kinds.Contains(MovementKind(m))));
            c.ResultRow = movement == null ? null : movement.Copy();
        }

        /// <summary>Customer movement kind from the movement's DELIVEREDTO / ORDERREASON / CLAIMLABEL.</summary>
        private static string MovementKind(Row movement)
        {
            if (movement["CLAIMLABEL"].Length > 0 || movement.Is("MOVEMENTTYPE", "04"))
            {
                return "CLAIM";
            }
            return movement["DELIVEREDTO"].Length > 0 || movement.Is("MOVEMENTTYPE", "02") ? "DELIVER" : "RETURN";
        }

        /// <summary>
        /// A container for offline use (no session): barcode, products, plant and offline lock.
        /// </summary>
        public void Z_MCT_SOAP_GET_OFFLINE_CONT_AL(RfcCall c)
        {
            Row container = FindContainer(null, c.In("PI_BARCODE"));
            if (container == null)
            {
                return;
            }
            Row typeRow = TypeRowOf(container, "CYLINDDATA") ?? TypeRowOf(container, "BUNDLEDATA") ?? new Row();
            c.Reply("PT_OFFLINE_CONTAINER", new[] { new Row("BARCODE", container["BARCODE"], "BATCHNUMBER", typeRow["BATCHNUMBER"],
                "CONTAINERNUMB", container["CONTAINERNUMB"], "LOCKNUMBER", container["LOCKNUMBER"], "LOCKTYPE", container["LOCKTYPE"],
                "MATNR_EMPTY", container["MATNR_EMPTY"], "MATNR_FULL", container["MATNR_FULL"], "PLANT", container["PLANT"],
                "STATUS", container["STATUS"], "STOCKTYPE", container["STOCKTYPE"], "STORAGELOC", container["STORAGELOC"]) });
        }

        public void Z_MCT_SOAP_SET_RFID_TAG(RfcCall c)
        {
            Row container = FindContainer(c.In("PI_CONTAINERID"), null);
            if (container == null)
            {
                c.Error("ZMCT_MESSAGE", "012", "No container found for id " + c.In("PI_CONTAINERID"), c.In("PI_CONTAINERID"));
                return;
            }
            Row other = data["CONTAINDATA"].FirstOrDefault(r => r != container && r.Is("RFID_TAG", c.In("PI_RFID_TAG")) && c.In("PI_RFID_TAG").Length > 0);
            if (other != null)
            {
                c.Error("ZMCT_MESSAGE", "030", "RFID tag " + c.In("PI_RFID_TAG") + " belongs to container " + other["BARCODE"], c.In("PI_RFID_TAG"));
                return;
            }
            container["RFID_TAG"] = c.In("PI_RFID_TAG");
        }

        /// <summary>New next inspection date for the cylinders listed.</summary>
        public void Z_MCT_SOAP_SET_TESTING_DATE(RfcCall c)
        {
            foreach (Row ident in c.Table("PT_CONT_IDENTIFICATION"))
            {
                Row container = FindContainer(ident["CONTAINERID"], ident["BARCODE"]);
                Row cylinder = container == null ? null : TypeRowOf(container, "CYLINDDATA");
                if (cylinder == null)
                {
                    c.Error("ZMCT_MESSAGE", "012", "No cylinder found for id " + ident["CONTAINERID"], ident["CONTAINERID"]);
                    continue;
                }
                cylinder["PREVIMPDATE"] = cylinder["NEXTIMPDATE"];
                cylinder["NEXTIMPDATE"] = c.In("PI_NEXTIMPDATE");
            }
        }

        /// <summary>Sets the fill counter of each container listed.</summary>
        public void Z_MCT_SOAP_SET_FILL_COUNTER(RfcCall c)
        {
            foreach (Row ident in c.Table("PT_CONT_IDENTIFICATION"))
            {
                Row container = FindContainer(ident["CONTAINERID"], ident["BARCODE"]);
                string table = container == null ? null : TypeTableOf(container);
                if (table != "CYLINDDATA" && table != "BUNDLEDATA")
                {
                    c.Error("ZMCT_MESSAGE", "013", "No cylinder found for barcode " + ident["BARCODE"], ident["BARCODE"]);
                    continue;
                }
                TypeRowOf(container, table)["FILLCOUNTER"] = c.In("PI_COUNTER");
                ident["CONTAINERID"] = container["CONTAINERID"];
            }
        }

        /// <summary>Cylinders by manufacturer, manufacturer's cylinder number and date.</summary>
        public void Z_MCT_SOAP_GET_CYL_BY_MAN_DATA(RfcCall c)
        {
            string manufacturer = c.Arg(0), number = c.Arg(1), date = c.Arg(2);
            List<Row> cylinders = data["CYLINDDATA"].Where(r => r.Is("MANUFACTURERID", manufacturer) && r.Is("MANUFCYLNUMBER", number)
                && (date.Length == 0 || r.Is("MANUFDATE", date))).ToList();
            List<Row> containers = cylinders.Select(r => FindContainer(r["CONTAINERID"], null)).Where(r => r != null).ToList();
            ReplyContainers(c, containers);
        }

        #region Customers

        /// <summary>
        /// A customer with its contacts (partner functions) and customer material numbers.
        /// Unknown: ZMCT 001 object 000; blocked for deliveries: an E row.
        /// </summary>
        public void Z_MCT_SOAP_GET_CUSTOMER(RfcCall c)
        {
            string number = c.Arg(0);
            Row customer = data["CUSTOMER"].FirstOrDefault(r => SameNumber(r["KUNNR"], number));
            if (customer == null)
            {
                c.Error("ZMCT", "001", "Customer " + number + " does not exist", number);
                return;
            }
            if (customer["LIFSD"].Length > 0 || customer["SPERR"].Length > 0)
            {
                c.Error("ZMCT_MESSAGE", "081", "Customer " + number + " is blocked", number);
                return;
            }
            c.Reply(c.TablesOf("ZMCT_S_CUSTOMERDATA").First(), new[] { customer.Copy() });
            c.Reply(c.TablesOf("ZMCT_S_CUSTOMER_CONTACT").First(), data["CUSTOMER_CONTACT"].Where(r => r.Is("KUNNR", customer["KUNNR"])).Select(r => r.Copy()));
            c.Reply(c.TablesOf("ZMCT_S_CUSTOMER_KDMAT").First(), data["CUSTOMER_KDMAT"].Where(r => r.Is("KUNNR", customer["KUNNR"])).Select(r => r.Copy()));
        }

        /// <summary>Contacts whose name, place or number contains the search term.</summary>
        public void Z_MCT_SOAP_SEARCH_CUSTOMER(RfcCall c)
        {
            string term = c.Arg(0).Trim('*'), partnerFunction = c.Arg(1);
            List<Row> hits = data["CUSTOMER_CONTACT"].Where(r => (partnerFunction.Length == 0 || r.Is("PARVW", partnerFunction))
                && new[] { "NAME1", "NAME2", "ORT01", "KUNN2", "STRAS", "PSTLZ" }.Any(f => r[f].IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            c.Reply(c.TablesOf("ZMCT_S_CUSTOMER_CONTACT").First(), hits.Select(r => r.Copy()));
        }

        #endregion
    }
}
