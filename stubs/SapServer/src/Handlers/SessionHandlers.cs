// Stand-in for the SAP backend: log in, session, user, configuration and product master
// (BabelSession.Open, InitConfig, InitParams, InitOrderReasons, InitPlantList, UpdateProducts,
// SetUserPasswd, UnlockAll, Close).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Vallalor.Babel.Stubs.SapServer
{
    public partial class Backend
    {
        /// <summary>
        /// Log in: the user must exist and PI_PASSWORD must equal the stored Base64(MD5(password))
        /// (what LoginOkOperation sends). Return codes read by Open: ZMCT_MESSAGE 002 = user already
        /// runs a session (the client repeats with PI_RESTART_FLAG "X"), 069 = version not allowed,
        /// AG 018 = unknown plant; any other row = wrong user or password.
        /// </summary>
        public void Z_MCT_SOAP_START_SESSION_ALTER(RfcCall c)
        {
            string userId = c.In("PI_USERID").ToUpperInvariant();
            Row user = data.First("USER", "USERID", userId);
            if (user == null)
            {
                c.Error("ZMCT_MESSAGE", "005", "User " + userId + " does not exist", userId);
                return;
            }
            if (!user["PASSWORD"].Equals(c.In("PI_PASSWORD")) || user.Is("LOCKED", "X"))
            {
                c.Error("ZMCT_MESSAGE", "007", "Wrong password for user " + userId, userId);
                return;
            }
            // Versions below the component's minimum version are refused (client: InvalidVersionException).
            Row component = data.First("COMPONENT", "COMPONENT", c.In("PI_COMPONENT"));
            if (component != null && c.In("PI_VERSION").Length > 0 && CompareVersion(c.In("PI_VERSION"), component["MIN_VERSION"]) < 0)
            {
                c.Error("ZMCT_MESSAGE", "069", "Version " + c.In("PI_VERSION") + " of " + c.In("PI_COMPONENT") + " is no longer supported", c.In("PI_VERSION"));
                return;
            }
            string plant = c.In("PI_WERKS").Length > 0 ? c.In("PI_WERKS") : user["PLANT"];
            if (data.First("PLANT", "WERKS", plant) == null)
            {
                c.Error("AG", "018", "Plant " + plant + " is not valid", plant);
                return;
            }
            List<SapSession> running = sessions.Values.Where(s => s.UserId == userId).ToList();
            if (running.Count > 0)
            {
                if (!c.Flag("PI_RESTART_FLAG"))
                {
                    c.Error("ZMCT_MESSAGE", "002", "User " + userId + " already runs a session. ", userId);
                    return;
                }
                foreach (SapSession old in running)
                {
                    EndSession(old.Id);
                }
            }

            var session = new SapSession { Id = Guid.NewGuid().ToString("N").ToUpperInvariant(), User = user, Plant = plant, Language = c.Language, Started = DateTime.Now };
            sessions[session.Id] = session;
            c.Result = session.Id;
            c.Reply("PT_USERDATA", new[] { user.Copy() });
            c.Reply("PT_AUTHORISATION", data.Where("USER_AUTH", "USERID", userId).Select(r => r.Copy()));
        }

        private static int CompareVersion(string a, string b)
        {
            string[] x = a.Split('.');
            string[] y = (b ?? string.Empty).Split('.');
            for (int i = 0; i < Math.Max(x.Length, y.Length); i++)
            {
                int p, q;
                int.TryParse(i < x.Length ? x[i] : "0", out p);
                int.TryParse(i < y.Length ? y[i] : "0", out q);
                if (p != q)
                {
                    return p.CompareTo(q);
                }
            }
            return 0;
        }

        public void Z_MCT_SOAP_END_SESSION(RfcCall c)
        {
            EndSession(c.In("PI_SESSIONID"));
        }

        private void EndSession(string sessionId)
        {
            sessions.Remove(sessionId);
            foreach (string id in locks.Where(l => l.Value == sessionId).Select(l => l.Key).ToList())
            {
                locks.Remove(id);
            }
        }

        /// <summary>New password (Base64 MD5) of the session's own user.</summary>
        public void Z_MCT_SOAP_SET_USER(RfcCall c)
        {
            string userId = c.In("PI_USERID").ToUpperInvariant();
            Row user = data.First("USER", "USERID", userId);
            if (user == null)
            {
                c.Error("ZMCT_MESSAGE", "005", "User " + userId + " does not exist", userId);
            }
            else if (userId != c.Session.UserId)
            {
                c.Error("ZMCT_MESSAGE", "006", "User " + userId + " cannot be changed in this session", userId);
            }
            else if (c.In("PI_PASSWORD").Length == 0)
            {
                c.Error("ZMCT_MESSAGE", "006", "Password must not be empty", userId);
            }
            else
            {
                user["PASSWORD"] = c.In("PI_PASSWORD");
            }
        }

        public void Z_MCT_SOAP_UNLOCK_ALL(RfcCall c)
        {
            foreach (string id in locks.Where(l => l.Value == c.Session.Id).Select(l => l.Key).ToList())
            {
                locks.Remove(id);
            }
        }

        public void Z_MCT_SOAP_UNLOCK_CONTAINERS(RfcCall c)
        {
            foreach (Row ident in c.Table("PT_CONT_IDENTIFICATION"))
            {
                Row container = FindContainer(ident["CONTAINERID"], ident["BARCODE"]);
                if (container != null && locks.ContainsKey(container["CONTAINERID"]) && locks[container["CONTAINERID"]] == c.Session.Id)
                {
                    locks.Remove(container["CONTAINERID"]);
                }
            }
        }

        public void Z_MCT_SOAP_GET_TIMESTAMP(RfcCall c)
        {
            c.Result = Today();
            c.Out("PE_TIME", Now());
        }

        /// <summary>PI_PLANT "" lists every plant of the user's company code.</summary>
        public void Z_MCT_SOAP_GET_PLANT(RfcCall c)
        {
            string werks = c.In("PI_PLANT");
            List<Row> plants = werks.Length == 0
                ? data.Where("PLANT", "COMPANYCODE", c.Session.CompanyCode).ToList()
                : data.Where("PLANT", "WERKS", werks).ToList();
            if (plants.Count == 0)
            {
                c.Error("AG", "018", "Plant " + werks + " does not exist", werks);
                return;
            }
            c.Reply("PT_PLANTDATA", plants.Select(p => p.Copy()));
            if (c.Flag("PI_READ_STORELOC"))
            {
                c.Reply("PT_STORAGEDATA", data["STORAGE_LOCATION"].Where(s => plants.Any(p => p.Is("WERKS", s["WERKS"]))).Select(s => s.Copy()));
            }
        }

        /// <summary>
        /// A filling station with its texts, products and users. Without PI_NO_LOCK the station is
        /// locked for the session; a station locked by another session is refused.
        /// </summary>
        public void Z_MCT_SOAP_GET_FILLSTATION(RfcCall c)
        {
            string id = c.In("PI_FILLSTATION").ToUpperInvariant();
            Row station = data.First("FILLSTATION", "FILLSTATION", id);
            if (station == null || (c.Flag("PI_NO_DELETED") && station.Is("DELETED", "X")))
            {
                c.NotFound("013", id);
                return;
            }
            string lockKey = "FILLSTATION/" + id;
            if (!c.Flag("PI_NO_LOCK"))
            {
                string holder;
                if (locks.TryGetValue(lockKey, out holder) && holder != c.Session.Id && sessions.ContainsKey(holder))
                {
                    c.Error("ZMCT_MESSAGE", "016", "Filling station " + id + " is locked by " + sessions[holder].UserId, id, "013", sessions[holder].UserId);
                    return;
                }
                locks[lockKey] = c.Session.Id;
            }
            c.Result = station["CALIBRATION"];
            c.Reply("PT_FILLSTATIONDATA", new[] { station.Copy() });
            c.Reply("PT_DESCRIPTION", data.Where("FILLSTATION_TEXT", "FILLSTATION", id).Select(r => r.Copy()));
            c.Reply("PT_MATNR", data.Where("FILLSTATION_MATNR", "FILLSTATION", id).Select(r => r.Copy()));
            c.Reply("PT_USER", data.Where("FILLSTATION_USER", "FILLSTATION", id).Select(r => r.Copy()));
        }

        /// <summary>
        /// User parameters: company-wide rows (no USERID) overridden by the user's own rows.
        /// </summary>
        public void Z_MCT_SOAP_GET_PARAMETERS(RfcCall c)
        {
            var parameters = new Dictionary<string, Row>();
            foreach (Row row in data["USER_PARAMETER"].Where(r => r.Is("COMPANYCODE", c.Session.CompanyCode) && r["USERID"].Length == 0))
            {
                parameters[row["PARAMETERNAME"]] = row;
            }
            foreach (Row row in data["USER_PARAMETER"].Where(r => r.Is("USERID", c.Session.UserId)))
            {
                parameters[row["PARAMETERNAME"]] = row;
            }
            c.Reply("PT_PARAMETER", parameters.Values.Select(r => new Row("COMPANYCODE", c.Session.CompanyCode,
                "PARAMETERNAME", r["PARAMETERNAME"], "PARAMETERVALUE", r["PARAMETERVALUE"])));
        }

        public void Z_MCT_SOAP_GET_ORDER_REASONS(RfcCall c)
        {
            c.Reply("PT_REASONS", data["ORDER_REASON"].Where(r => r.Is("SPRAS", c.Language)).Select(r => r.Copy()));
            c.Reply("PT_REJECTION", data["REJECTION"].Where(r => r.Is("LANGUAGE", c.Language)).Select(r => r.Copy()));
        }

        /// <summary>
        /// Customising of the user's company code: every table parameter is answered from the data
        /// table of the same structure name, rows of other company codes left out.
        /// </summary>
        public void Z_MCT_SOAP_GET_CONFIG(RfcCall c)
        {
            foreach (string table in c.TableNames)
            {
                string type = c.TableType(table);
                if (type == "BAPIRET2")
                {
                    continue;
                }
                c.Reply(table, data[type].Where(r => OfCompany(r, c.Session.CompanyCode)).Select(r => r.Copy()));
            }
        }

        private static bool OfCompany(Row row, string companyCode)
        {
            foreach (string field in new[] { "COMPANYCODE", "BUKRS" })
            {
                if (row.Has(field) && row[field].Length > 0)
                {
                    return row.Is(field, companyCode);
                }
            }
            return true;
        }

        public void Z_MCT_SOAP_GET_PRODUCT_GROUPS(RfcCall c)
        {
            c.Reply(c.TablesOf("ZMCT_S_PRODUCT_GROUP").First(), data["PRODUCT_GROUP"].Where(r => OfCompany(r, c.Session.CompanyCode)).Select(r => r.Copy()));
        }

        /// <summary>
        /// Products of the company code; with a last-change date (DDMMYYYY) only those changed on or
        /// after that day (field CHANGED_ON, dd.MM.yyyy).
        /// </summary>
        public void Z_MCT_SOAP_GET_PRODUCTS(RfcCall c)
        {
            string companyCode = c.InAny("PI_COMPANYCODE", "PI_BUKRS");
            if (companyCode.Length == 0)
            {
                companyCode = c.Session.CompanyCode;
            }
            DateTime since = DateTime.MinValue;
            string lastChanged = c.InAny("PI_LASTCHANGED", "PI_LAST_CHANGED", "PI_DATE", "PI_TIMESTAMP");
            if (lastChanged.Length == 8)
            {
                DateTime.TryParseExact(lastChanged, "ddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out since);
            }
            List<Row> products = data["PRODUCT"].Where(r => r.Is("BUKRS", companyCode) && ChangedSince(r, since)).ToList();
            c.Reply(c.TablesOf("ZMCT_S_PRODUCT").First(), products.Select(r => r.Copy()));
            c.Reply(c.TablesOf("ZMCT_S_PRODUCTDESCRIPTION").First(),
                data["PRODUCT_TEXT"].Where(t => products.Any(p => p.Is("PRODUCTNUMBER", t["PRODUCTNUMBER"]))).Select(r => r.Copy()));
            c.Reply(c.TablesOf("ZMCT_S_MATNR_FULL_EMPTY").First(), data["MATNR_FULL_EMPTY"].Where(r => OfCompany(r, companyCode)).Select(r => r.Copy()));
        }

        private static bool ChangedSince(Row row, DateTime since)
        {
            if (since == DateTime.MinValue)
            {
                return true;
            }
            DateTime changed;
            return !DateTime.TryParseExact(row["CHANGED_ON"], "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out changed) || changed >= since;
        }

        /// <summary>Alternative units of a product (PRODUCT_UNIT rows).</summary>
        public void Z_MCT_SOAP_GET_PRODUCT_UNITS(RfcCall c)
        {
            string matnr = c.InAny("PI_MATNR", "PI_PRODUCTNUMBER");
            if (data.First("PRODUCT", "PRODUCTNUMBER", matnr) == null)
            {
                c.NotFound("", matnr);
                return;
            }
            c.Reply(c.TablesOf("ZMCT_S_UNIT").First(), data.Where("PRODUCT_UNIT", "MATNR", matnr).Select(r => r.Copy()));
        }

        /// <summary>Hardware (untracked) products asked for in PT_MATNR, or all of them.</summary>
        public void Z_MCT_SOAP_GET_HARDWARE(RfcCall c)
        {
            List<string> wanted = c.Table("PT_MATNR").Select(r => r["MATNR"]).Where(m => m.Length > 0).ToList();
            string companyCode = c.In("PI_COMPANYCODE").Length > 0 ? c.In("PI_COMPANYCODE") : c.Session.CompanyCode;
            List<Row> products = data["PRODUCT"].Where(p => p.Is("BUKRS", companyCode)
                && (wanted.Count == 0 ? p.Is("HARDWARE", "X") : wanted.Contains(p["PRODUCTNUMBER"]))).ToList();
            if (products.Count == 0)
            {
                c.NotFound("", string.Join(",", wanted));
                return;
            }
            c.Reply("PT_PRODUCT", products.Select(r => r.Copy()));
            c.Reply("PT_PRODUCTDESCRIPTION", data["PRODUCT_TEXT"].Where(t => products.Any(p => p.Is("PRODUCTNUMBER", t["PRODUCTNUMBER"]))).Select(r => r.Copy()));
        }
    }
}
