// Stand-in for the SAP backend: routing of the HTTP requests (RFC text protocol on /mct/<LANG>, the
// updater's version request on /mct/version/, the e-signature SOAP call on /authorised_soap/), the
// technical user's Basic authentication, sessions and the dispatch of each function module to its
// handler method (a method of this partial class named like the function module).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Stubs.SapServer
{
    /// <summary>
    /// A session opened by Z_MCT_SOAP_START_SESSION_ALTER.
    /// </summary>
    public class SapSession
    {
        public string Id;
        public Row User;
        public string Plant;
        public string Language;
        public DateTime Started;

        public string UserId { get { return User["USERID"]; } }
        public string CompanyCode { get { return User["COMPANYCODE"]; } }
        public string Mandt { get { return User["MANDT"]; } }
    }

    public partial class Backend
    {
        private const string SessionParameter = "PI_SESSIONID";
        private const string RfcPrefix = "Z_MCT_SOAP_";

        private readonly SapData data;
        private readonly string technicalUser;
        private readonly string technicalPassword;
        private readonly Dictionary<string, SapSession> sessions = new Dictionary<string, SapSession>();
        /// <summary>Container id to the id of the session holding the lock.</summary>
        private readonly Dictionary<string, string> locks = new Dictionary<string, string>();
        private readonly Random random = new Random();

        public Backend(SapData data)
        {
            this.data = data;
            // The technical user is taken as ApplConfig writes it, so app and stand-in agree.
            technicalUser = (string)ConstantOf(typeof(ApplConfig), "sapUsr");
            technicalPassword = (string)ConstantOf(typeof(ApplConfig), "sapPwd");
        }

        private static object ConstantOf(Type type, string name)
        {
            return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).GetRawConstantValue();
        }

        public HttpResponse Handle(HttpRequest request)
        {
            string path = request.Path;
            Console.WriteLine("SapServer: " + request.Method + " " + request.Target);

            if (!Authorised(request))
            {
                var challenge = HttpResponse.Text(401, "Unauthorized", "Unauthorized");
                challenge.Headers["WWW-Authenticate"] = "Basic realm=\"SAP NetWeaver Application Server\"";
                return challenge;
            }

            string lower = path.ToLowerInvariant();
            if (lower.Contains("/mct/version"))
            {
                return VersionRequest(request);
            }
            if (request.Method == "POST" && lower.Contains("/authorised_soap"))
            {
                return SoapRequest(request);
            }
            if (request.Method == "POST" && lower.Contains("/mct/"))
            {
                string language = path.TrimEnd('/').Substring(path.TrimEnd('/').LastIndexOf('/') + 1).ToUpperInvariant();
                return RfcRequest(Encoding.UTF8.GetString(request.Body), language);
            }
            // Reachability probes (AndroidBabelConfig.IsUrlReachable) accept any answer.
            return HttpResponse.Text(200, "OK", "SAP stand-in");
        }

        private bool Authorised(HttpRequest request)
        {
            string header = request.Header("Authorization");
            if (!header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            string decoded;
            try
            {
                decoded = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
            }
            catch (FormatException)
            {
                return false;
            }
            return decoded == technicalUser + ":" + technicalPassword;
        }

        /// <summary>
        /// The updater asks "version/?COMPONENT=..&VERSION=..". When the server holds a newer
        /// version of the component (table COMPONENT: VERSION, PACKAGE a file beside the data file),
        /// the answer is that package as a cab file (application/vnd.ms-cab-compressed, what
        /// AUpdater checks for); otherwise the version is current and the answer is plain text.
        /// </summary>
        private HttpResponse VersionRequest(HttpRequest request)
        {
            var query = ParseQuery(request.Query);
            string component, version;
            query.TryGetValue("COMPONENT", out component);
            query.TryGetValue("VERSION", out version);
            Row held = data.First("COMPONENT", "COMPONENT", component ?? string.Empty);
            if (held != null && CompareVersion(version ?? string.Empty, held["VERSION"]) < 0)
            {
                return new HttpResponse { Body = File.ReadAllBytes(Path.Combine(data.Folder, held["PACKAGE"])), ContentType = "application/vnd.ms-cab-compressed" };
            }
            return HttpResponse.Text(200, "OK", "NO_UPDATE " + (component ?? string.Empty) + " " + (version ?? string.Empty));
        }

        private static Dictionary<string, string> ParseQuery(string query)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in query.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    result[Uri.UnescapeDataString(pair.Substring(0, eq))] = Uri.UnescapeDataString(pair.Substring(eq + 1));
                }
            }
            return result;
        }

        public HttpResponse RfcRequest(string text, string language)
        {
            RfcCall call = RfcCall.Parse(text, language);
            if (call == null)
            {
                return HttpResponse.Text(500, "Internal Server Error", "Function module unknown");
            }
            lock (data.Lock)
            {
                Dispatch(call);
            }
            string reply = call.BuildReply();
            return new HttpResponse { Body = Encoding.UTF8.GetBytes(reply), ContentType = "text/plain; charset=utf-8" };
        }

        /// <summary>
        /// Checks the session of every call that sends PI_SESSIONID (except the session calls
        /// themselves) and runs the handler. A dead session is reported as ZMCT_MESSAGE 069 in the
        /// first row of every return table.
        /// </summary>
        private void Dispatch(RfcCall call)
        {
            MethodInfo handler = GetType().GetMethod(call.Function, new[] { typeof(RfcCall) });
            if (call.HasParameter(SessionParameter) && !call.Function.StartsWith(RfcPrefix + "START_SESSION") && call.Function != RfcPrefix + "END_SESSION")
            {
                SapSession session;
                if (!sessions.TryGetValue(call.In(SessionParameter), out session))
                {
                    foreach (string table in call.TablesOf("BAPIRET2"))
                    {
                        call.Message(table, "E", "ZMCT_MESSAGE", "069", "Session " + call.In(SessionParameter) + " does not exist", call.In(SessionParameter));
                    }
                    return;
                }
                call.Session = session;
            }
            if (handler == null)
            {
                foreach (string table in call.TablesOf("BAPIRET2").Take(1))
                {
                    call.Message(table, "E", "ZMCT", "999", "Function module " + call.Function + " is not available in this system");
                }
                return;
            }
            try
            {
                handler.Invoke(this, new object[] { call });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine("SapServer: " + call.Function + ": " + e.InnerException);
                foreach (string table in call.TablesOf("BAPIRET2").Take(1))
                {
                    call.Message(table, "E", "ZMCT", "998", "Short dump in " + call.Function + ": " + e.InnerException.Message);
                }
            }
        }

        #region Helpers for the handlers

        private static string Today()
        {
            return DateTime.Now.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
        }

        private static string Now()
        {
            return DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>SAP-style time stamp yyyyMMddHHmmss as a number.</summary>
        private static string TimeStamp()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }

        private static string Alpha(string number, int length)
        {
            number = (number ?? string.Empty).Trim();
            return number.Length > 0 && number.All(char.IsDigit) ? number.PadLeft(length, '0') : number;
        }

        private static bool SameNumber(string a, string b)
        {
            return (a ?? string.Empty).TrimStart('0').Equals((b ?? string.Empty).TrimStart('0'), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Copies the named fields of a row into a new row.</summary>
        private static Row Pick(Row source, params string[] names)
        {
            var row = new Row();
            foreach (string name in names)
            {
                row[name] = source[name];
            }
            return row;
        }

        #endregion
    }
}
