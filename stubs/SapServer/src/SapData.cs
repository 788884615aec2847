// Stand-in for the SAP backend: its business state. Named tables of rows whose fields carry the SAP
// field names (MATNR, CONTAINERID, ...), loaded from the stand-in's own XML data file:
//   <sapdata><table name="CONTAINDATA"><row CONTAINERID="..." BARCODE="..." /></table></sapdata>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Vallalor.Babel.Stubs.SapServer
{
    /// <summary>
    /// One table row: field name to value, all values kept as strings (decimals with '.' as the
    /// decimal point). A missing field reads as "".
    /// </summary>
    public class Row
    {
        private readonly Dictionary<string, string> fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Row()
        {
        }

        public Row(params string[] nameValuePairs)
        {
            for (int i = 0; i + 1 < nameValuePairs.Length; i += 2)
            {
                this[nameValuePairs[i]] = nameValuePairs[i + 1];
            }
        }

        public string this[string name]
        {
            get
            {
                string value;
                return fields.TryGetValue(name, out value) && value != null ? value : string.Empty;
            }
            set { fields[name] = value ?? string.Empty; }
        }

        public IEnumerable<string> Names
        {
            get { return fields.Keys; }
        }

        public bool Has(string name)
        {
            return fields.ContainsKey(name);
        }

        public bool Is(string name, string value)
        {
            return this[name].Equals(value ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }

        public decimal Dec(string name)
        {
            decimal d;
            return decimal.TryParse(this[name], NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? d : 0m;
        }

        public void SetDec(string name, decimal value)
        {
            this[name] = value.ToString(CultureInfo.InvariantCulture);
        }

        public Row Copy()
        {
            var row = new Row();
            foreach (var field in fields)
            {
                row[field.Key] = field.Value;
            }
            return row;
        }

        /// <summary>
        /// Copies every field of the other row over this one (used to post a changed structure).
        /// </summary>
        public Row Merge(Row other)
        {
            foreach (string name in other.Names)
            {
                this[name] = other[name];
            }
            return this;
        }

        public override string ToString()
        {
            return string.Join(" ", fields.Select(f => f.Key + "=" + f.Value));
        }
    }

    /// <summary>
    /// The whole state: tables by name, plus number ranges for new documents.
    /// </summary>
    public class SapData
    {
        private readonly Dictionary<string, List<Row>> tables = new Dictionary<string, List<Row>>(StringComparer.OrdinalIgnoreCase);
        public readonly object Lock = new object();

        public List<Row> this[string table]
        {
            get
            {
                List<Row> rows;
                if (!tables.TryGetValue(table, out rows))
                {
                    rows = new List<Row>();
                    tables[table] = rows;
                }
                return rows;
            }
        }

        public IEnumerable<string> TableNames
        {
            get { return tables.Keys; }
        }

        /// <summary>
        /// The folder of the data file, which also holds the files the data names (e.g. packages).
        /// </summary>
        public string Folder { get; private set; }

        public static SapData Load(string path)
        {
            var data = new SapData { Folder = Path.GetDirectoryName(Path.GetFullPath(path)) };
            XDocument doc = XDocument.Load(path);
            foreach (XElement table in doc.Root.Elements("table"))
            {
                List<Row> rows = data[(string)table.Attribute("name")];
                foreach (XElement element in table.Elements("row"))
                {
                    var row = new Row();
                    foreach (XAttribute attribute in element.Attributes())
                    {
                        row[attribute.Name.LocalName] = attribute.Value;
                    }
                    rows.Add(row);
                }
            }
            return data;
        }

        public void Save(string path)
        {
            var root = new XElement("sapdata");
            foreach (var table in tables)
            {
                root.Add(new XElement("table", new XAttribute("name", table.Key),
                    table.Value.Select(r => new XElement("row", r.Names.Select(n => new XAttribute(n, r[n]))))));
            }
            new XDocument(root).Save(path);
        }

        /// <summary>
        /// Rows of a table whose fields equal the given name/value pairs.
        /// </summary>
        public IEnumerable<Row> Where(string table, params string[] nameValuePairs)
        {
            return this[table].Where(r => Matches(r, nameValuePairs)).ToList();
        }

        public Row First(string table, params string[] nameValuePairs)
        {
            return this[table].FirstOrDefault(r => Matches(r, nameValuePairs));
        }

        private static bool Matches(Row row, string[] nameValuePairs)
        {
            for (int i = 0; i + 1 < nameValuePairs.Length; i += 2)
            {
                if (!row.Is(nameValuePairs[i], nameValuePairs[i + 1]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Next number of a number range kept in table NUMBERRANGE (OBJECT, NEXT, LENGTH).
        /// </summary>
        public string NextNumber(string numberRange)
        {
            Row range = First("NUMBERRANGE", "OBJECT", numberRange);
            if (range == null)
            {
                range = new Row("OBJECT", numberRange, "NEXT", "1", "LENGTH", "10");
                this["NUMBERRANGE"].Add(range);
            }
            long next = long.Parse(range["NEXT"]);
            range["NEXT"] = (next + 1).ToString(CultureInfo.InvariantCulture);
            int length = range["LENGTH"].Length == 0 ? 10 : int.Parse(range["LENGTH"]);
            return next.ToString(CultureInfo.InvariantCulture).PadLeft(length, '0');
        }
    }
}
