// Stand-in for the SAP backend: the app's RFC text protocol (see SapHttpClientProtocol in BabelBO).
// A request "^!!^FUNC\r^^^^PARAM\rv1°v2°\r...!^^!\r" is read into rows with the columns of the proxy's
// own structure types (RfcService parameter types, PropertyInfoList order, no bool columns); the reply
// sends the return value, every out scalar and every ref table back, with German decimals and bare
// '\r' line ends.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Session.Http;

namespace Vallalor.Babel.Stubs.SapServer
{
    /// <summary>
    /// One RFC call: the request's scalars and tables, and what the handler puts in the reply.
    /// </summary>
    public class RfcCall
    {
        private const string C_FB_NAME_PREFIX = "^!!^";
        private const string C_EOF_SUFFIX = "!^^!";
        private const string C_COMP_PREFIX = "^^^^";
        private const string C_DELIM = "°";
        private const string C_NEW_LINE = "\r";

        private static readonly CultureInfo german = CultureInfo.CreateSpecificCulture("de-DE");

        public readonly string Function;
        public readonly string Language;
        public readonly MethodInfo Method;
        private readonly Dictionary<string, string> scalars = new Dictionary<string, string>();
        private readonly Dictionary<string, List<Row>> tables = new Dictionary<string, List<Row>>();
        private readonly Dictionary<string, Row> structures = new Dictionary<string, Row>();
        private readonly Dictionary<string, string> outs = new Dictionary<string, string>();

        /// <summary>Return value of a function with a scalar result.</summary>
        public string Result = string.Empty;
        /// <summary>Return value of a function returning one structure; null sends no row.</summary>
        public Row ResultRow;

        /// <summary>The session of the call, set by the dispatcher once PI_SESSIONID is checked.</summary>
        public SapSession Session;

        private RfcCall(string function, string language, MethodInfo method)
        {
            Function = function;
            Language = language;
            Method = method;
        }

        /// <summary>
        /// Reads a request. Returns null when the text has no function line or RfcService has no
        /// method of that name.
        /// </summary>
        public static RfcCall Parse(string text, string language)
        {
            string[] lines = text.Split('\r');
            string function = null;
            string current = null;
            var blocks = new Dictionary<string, List<string>>();
            foreach (string line in lines)
            {
                if (line.StartsWith(C_FB_NAME_PREFIX))
                {
                    function = line.Substring(C_FB_NAME_PREFIX.Length).Trim();
                }
                else if (line.StartsWith(C_EOF_SUFFIX))
                {
                    current = null;
                }
                else if (line.StartsWith(C_COMP_PREFIX))
                {
                    current = line.Substring(C_COMP_PREFIX.Length);
                    if (!blocks.ContainsKey(current))
                    {
                        blocks[current] = new List<string>();
                    }
                }
                else if (current != null && line.Length > 0)
                {
                    blocks[current].Add(line);
                }
            }
            if (function == null)
            {
                return null;
            }
            MethodInfo method = typeof(RfcService).GetMethod(function);
            if (method == null)
            {
                return null;
            }

            var call = new RfcCall(function, language, method);
            foreach (ParameterInfo p in method.GetParameters())
            {
                Type type = ElementOf(p.ParameterType);
                List<string> data;
                blocks.TryGetValue(p.Name, out data);
                data = data ?? new List<string>();
                if (type.IsArray)
                {
                    Type rowType = type.GetElementType();
                    call.tables[p.Name] = data.Select(l => ReadRow(rowType, l)).Where(r => r != null).ToList();
                }
                else if (type == typeof(string) || type.IsValueType)
                {
                    string value = data.Count == 0 ? string.Empty : data[data.Count - 1].Replace(C_DELIM, string.Empty);
                    if (type == typeof(decimal))
                    {
                        value = NormaliseDecimal(value);
                    }
                    call.scalars[p.Name] = value;
                }
                else if (type.IsClass)
                {
                    call.structures[p.Name] = data.Count == 0 ? new Row() : (ReadRow(type, data[0]) ?? new Row());
                }
            }
            return call;
        }

        private static Type ElementOf(Type type)
        {
            return type.IsByRef ? type.GetElementType() : type;
        }

        /// <summary>
        /// Wire columns of a structure type: non-bool public properties in PropertyInfoList order.
        /// </summary>
        public static IList<PropertyInfo> Columns(Type type)
        {
            PropertyInfo[] properties = type.GetProperties();
            var list = new PropertyInfoList(properties.Length);
            foreach (PropertyInfo pi in properties)
            {
                if (pi.PropertyType != typeof(bool))
                {
                    list.Add(pi);
                }
            }
            return list.Infos.Values;
        }

        private static Row ReadRow(Type type, string line)
        {
            IList<PropertyInfo> columns = Columns(type);
            string[] fields = line.Split(C_DELIM[0]);
            if (fields.Length - 1 != columns.Count)
            {
                Console.Error.WriteLine("SapServer: row of " + type.Name + " has " + (fields.Length - 1) + " fields, expected " + columns.Count);
                return null;
            }
            var row = new Row();
            for (int i = 0; i < columns.Count; i++)
            {
                row[columns[i].Name] = columns[i].PropertyType == typeof(decimal) ? NormaliseDecimal(fields[i]) : fields[i];
            }
            return row;
        }

        /// <summary>
        /// The device writes decimals in its own culture ("1,5" or "1.5", never with group
        /// separators), so a single ',' or '.' is the decimal point. Kept with '.'.
        /// </summary>
        public static string NormaliseDecimal(string value)
        {
            value = (value ?? string.Empty).Trim();
            if (value.Length == 0)
            {
                return "0";
            }
            if (value.EndsWith("-"))
            {
                value = "-" + value.Substring(0, value.Length - 1);
            }
            return value.Replace(',', '.');
        }

        #region Access for handlers

        /// <summary>Scalar import parameter; "" when it was not sent.</summary>
        public string In(string name)
        {
            string value;
            return scalars.TryGetValue(name, out value) ? value : string.Empty;
        }

        public bool Flag(string name)
        {
            return In(name).Length > 0;
        }

        /// <summary>Single-structure import parameter (e.g. PI_DELIVERYDATA).</summary>
        public Row Structure(string name)
        {
            Row row;
            return structures.TryGetValue(name, out row) ? row : new Row();
        }

        /// <summary>
        /// A table parameter. Ref tables are sent back, so changing this list changes the reply.
        /// </summary>
        public List<Row> Table(string name)
        {
            List<Row> rows;
            if (!tables.TryGetValue(name, out rows))
            {
                throw new ArgumentException(Function + " has no table parameter " + name);
            }
            return rows;
        }

        public bool HasParameter(string name)
        {
            return Method.GetParameters().Any(p => p.Name == name);
        }

        /// <summary>Names of the table parameters whose rows are of the given structure.</summary>
        public IEnumerable<string> TablesOf(string structureName)
        {
            return Method.GetParameters().Where(p => ElementOf(p.ParameterType).IsArray
                && ElementOf(p.ParameterType).GetElementType().Name == structureName).Select(p => p.Name);
        }

        /// <summary>Structure type name of a table parameter (e.g. "ZMCT_CONTAINDATA").</summary>
        public string TableType(string name)
        {
            ParameterInfo p = Method.GetParameters().First(x => x.Name == name);
            return ElementOf(p.ParameterType).GetElementType().Name;
        }

        /// <summary>Names of all table parameters, in declared order.</summary>
        public IEnumerable<string> TableNames
        {
            get { return Method.GetParameters().Where(p => ElementOf(p.ParameterType).IsArray).Select(p => p.Name); }
        }

        /// <summary>
        /// Scalar import parameter by position (proxy parameters follow the callers' argument order).
        /// </summary>
        public string Arg(int index)
        {
            return In(Method.GetParameters()[index].Name);
        }

        /// <summary>The only table of the given structure type (e.g. "ZMCT_CONTAINDATA").</summary>
        public List<Row> TableOf(string structureName)
        {
            return Table(TablesOf(structureName).First());
        }

        /// <summary>The first BAPIRET2 table, where most function modules report.</summary>
        public string ReturnTable
        {
            get { return TablesOf("BAPIRET2").FirstOrDefault() ?? "PT_RETURN"; }
        }

        /// <summary>Value of the first of the given scalar names that was sent.</summary>
        public string InAny(params string[] names)
        {
            foreach (string name in names)
            {
                if (In(name).Length > 0)
                {
                    return In(name);
                }
            }
            return string.Empty;
        }

        /// <summary>Replaces a ref table's rows in the reply.</summary>
        public void Reply(string name, IEnumerable<Row> rows)
        {
            List<Row> table = Table(name);
            var copy = rows.ToList();
            table.Clear();
            table.AddRange(copy);
        }

        /// <summary>Sets an out (or ref) scalar export parameter.</summary>
        public void Out(string name, string value)
        {
            outs[name] = value ?? string.Empty;
        }

        /// <summary>Adds a BAPIRET2 message row to a return table.</summary>
        public Row Message(string table, string type, string id, string number, string message, string v1 = "", string v2 = "", string v3 = "", string v4 = "")
        {
            var row = new Row("TYPE", type, "ID", id, "NUMBER", number, "MESSAGE", message,
                "MESSAGE_V1", v1, "MESSAGE_V2", v2, "MESSAGE_V3", v3, "MESSAGE_V4", v4, "ROW", "0", "SYSTEM", "BABELSTUB");
            Table(table).Add(row);
            return row;
        }

        /// <summary>An error (type E) in PT_RETURN or in the named table.</summary>
        public Row Error(string id, string number, string message, string v1 = "", string v2 = "", string v3 = "", string table = null)
        {
            return Message(table ?? ReturnTable, "E", id, number, message, v1, v2, v3);
        }

        /// <summary>"Object not found" (ZMCT 001): object type code in V2, the key in V1.</summary>
        public Row NotFound(string objectType, string key, string table = null)
        {
            return Message(table ?? ReturnTable, "E", "ZMCT", "001", "Object " + key + " not found", key, objectType);
        }

        #endregion

        #region Reply

        public string BuildReply()
        {
            var sb = new StringBuilder();
            sb.Append(C_FB_NAME_PREFIX).Append(Function).Append(C_NEW_LINE);
            Type returnType = Method.ReturnType;
            if (returnType != typeof(void))
            {
                sb.Append(C_COMP_PREFIX).Append(ReturnName()).Append(C_NEW_LINE);
                if (returnType == typeof(string) || returnType.IsValueType)
                {
                    sb.Append(Format(returnType, Result)).Append(C_DELIM).Append(C_NEW_LINE);
                }
                else if (returnType.IsClass && ResultRow != null)
                {
                    WriteRow(sb, returnType, ResultRow);
                }
            }
            foreach (ParameterInfo p in Method.GetParameters())
            {
                if (!p.ParameterType.IsByRef)
                {
                    continue;
                }
                Type type = ElementOf(p.ParameterType);
                if (type.IsArray)
                {
                    sb.Append(C_COMP_PREFIX).Append(p.Name).Append(C_NEW_LINE);
                    foreach (Row row in tables[p.Name])
                    {
                        WriteRow(sb, type.GetElementType(), row);
                    }
                }
                else if (type == typeof(string) || type.IsValueType)
                {
                    string value;
                    if (outs.TryGetValue(p.Name, out value) || (!p.IsOut && scalars.TryGetValue(p.Name, out value)))
                    {
                        sb.Append(C_COMP_PREFIX).Append(p.Name).Append(C_NEW_LINE);
                        sb.Append(Format(type, value)).Append(C_DELIM).Append(C_NEW_LINE);
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The SAP export name of the return value ([return: XmlElement("PE_...")]); any name that
        /// is not a parameter name makes the client take the lines as the return value.
        /// </summary>
        private string ReturnName()
        {
            foreach (object attribute in Method.ReturnParameter.GetCustomAttributes(typeof(XmlElementAttribute), false))
            {
                string name = ((XmlElementAttribute)attribute).ElementName;
                if (!string.IsNullOrEmpty(name))
                {
                    return name;
                }
            }
            return "PE_RESULT";
        }

        private static void WriteRow(StringBuilder sb, Type type, Row row)
        {
            foreach (PropertyInfo column in Columns(type))
            {
                sb.Append(Format(column.PropertyType, row[column.Name])).Append(C_DELIM);
            }
            sb.Append(C_NEW_LINE);
        }

        /// <summary>
        /// Replies are parsed with de-DE: decimals get a ',' and no group separator; ints and sbytes
        /// are plain digits. Separators inside a value would break the framing and are dropped.
        /// </summary>
        private static string Format(Type type, string value)
        {
            value = (value ?? string.Empty).Replace(C_DELIM, string.Empty).Replace(C_NEW_LINE, " ").Replace("\n", " ");
            if (type == typeof(decimal))
            {
                decimal d;
                if (!decimal.TryParse(NormaliseDecimal(value), NumberStyles.Number, CultureInfo.InvariantCulture, out d))
                {
                    d = 0m;
                }
                return d.ToString(german);
            }
            if (type == typeof(int) || type == typeof(sbyte) || type == typeof(long) || type == typeof(short) || type == typeof(byte))
            {
                decimal d;
                if (!decimal.TryParse(NormaliseDecimal(value), NumberStyles.Number, CultureInfo.InvariantCulture, out d))
                {
                    d = 0m;
                }
                return ((long)d).ToString(CultureInfo.InvariantCulture);
            }
            return value;
        }

        #endregion
    }
}
