// Stand-in for the PowerBuilder runtime: DataWindow object definitions. A named object d_x is read
// from the file d_x.dw in the definitions folder (PBDataStore.DefinitionFolder: the environment
// variable PB_DATAWINDOWS, else <drive root>/db/datawindows). The file holds
// `key: value` lines; '#' starts a comment line:
//   arguments: al_request_id long, as_codes char(10)[]      (retrieve arguments in order)
//   column: request_id long                                  (one line per column, in select order)
//   rows: 55                                                 (rows the object holds before any retrieve, all null)
//   select: SELECT ... WHERE request_id = :al_request_id     (the rest of the file, SQL Server dialect)
// Column types are DataWindow types: char(n), long, number, decimal(n), datetime, date, time.
// Create() reads the source that PBTransaction.SyntaxFromSQL writes instead:
// column=(type=... name=... ) entries and retrieve="..." with ~ escapes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Sybase.PowerBuilder
{
    internal class DWColumn
    {
        public string Name;
        public string Type;
        public Type PBType;

        public DWColumn(string name, string type)
        {
            Name = name;
            Type = type.ToLowerInvariant();
            PBType = ClassOf(Type);
        }

        /// <summary>The value class a column of this DataWindow type holds.</summary>
        internal static Type ClassOf(string type)
        {
            string t = type.ToLowerInvariant();
            if (t.StartsWith("char")) return typeof(PBString);
            if (t == "long") return typeof(PBLong);
            if (t.StartsWith("decimal")) return typeof(PBDecimal);
            if (t == "number") return typeof(PBDouble);
            if (t == "datetime") return typeof(PBDateTime);
            if (t == "date") return typeof(PBDate);
            if (t == "time") return typeof(PBTime);
            throw new FormatException("Unknown column type " + type);
        }
    }

    internal class DWSyntax
    {
        public readonly List<DWColumn> Columns = new List<DWColumn>();
        public readonly List<KeyValuePair<string, string>> Arguments = new List<KeyValuePair<string, string>>();
        public string Select = "";
        public int StoredRows;

        public int ColumnIndex(string name)
        {
            if (name.StartsWith("#")) return int.TryParse(name.Substring(1), out int n) && n >= 1 && n <= Columns.Count ? n - 1 : -1;
            return Columns.FindIndex(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The definition of a named DataWindow object; null when there is no file.</summary>
        public static DWSyntax Load(string name)
        {
            string file = Path.Combine(PBDataStore.DefinitionFolderPath, name.Trim().ToLowerInvariant() + ".dw");
            if (!File.Exists(file)) return null;
            try { return Parse(File.ReadAllText(file)); }
            catch (FormatException e) { throw new FormatException(file + ": " + e.Message, e); }
        }

        /// <summary>Reads the `key: value` form (see the top of this file).</summary>
        public static DWSyntax Parse(string text)
        {
            var s = new DWSyntax();
            string[] lines = text.Replace("\r", "").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int colon = line.IndexOf(':');
                if (colon < 0) throw new FormatException("Line " + (i + 1) + ": " + line);
                string key = line.Substring(0, colon).Trim().ToLowerInvariant(), value = line.Substring(colon + 1).Trim();
                if (key == "select")
                {
                    var sql = new StringBuilder(value);
                    for (int j = i + 1; j < lines.Length; j++) sql.Append('\n').Append(lines[j]);
                    s.Select = sql.ToString().Trim();
                    break;
                }
                if (key == "column")
                {
                    string[] w = value.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (w.Length != 2) throw new FormatException("Line " + (i + 1) + ": " + line);
                    s.Columns.Add(new DWColumn(w[0], w[1]));
                }
                else if (key == "arguments")
                {
                    foreach (string a in value.Split(','))
                    {
                        string[] w = a.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        if (w.Length != 2) throw new FormatException("Line " + (i + 1) + ": " + line);
                        s.Arguments.Add(new KeyValuePair<string, string>(w[0], w[1].ToLowerInvariant()));
                    }
                }
                else if (key == "rows") s.StoredRows = int.Parse(value);
                else throw new FormatException("Line " + (i + 1) + ": unknown key " + key);
            }
            return s;
        }

        /// <summary>Reads DataWindow source as SyntaxFromSQL writes it. A column name that repeats
        /// gets _1, _2 ... as the DataWindow names repeated result columns.</summary>
        public static DWSyntax FromSource(string source)
        {
            var s = new DWSyntax();
            foreach (Match m in Regex.Matches(source, @"column=\(\s*type=(\S+)[^)]*?\sname=([^\s)]+)"))
            {
                string name = m.Groups[2].Value.ToLowerInvariant(), unique = name;
                for (int n = 1; s.ColumnIndex(unique) >= 0; n++) unique = name + "_" + n;
                s.Columns.Add(new DWColumn(unique, m.Groups[1].Value));
            }
            Match r = Regex.Match(source, @"retrieve=""((?:[^""~]|~.)*)""");
            if (s.Columns.Count == 0 || !r.Success) throw new FormatException("DataWindow source has no columns or no retrieve");
            s.Select = Regex.Replace(r.Groups[1].Value, "~(.)", "$1");
            return s;
        }

        /// <summary>The `key: value` form of this definition.</summary>
        public string Text()
        {
            var sb = new StringBuilder();
            if (Arguments.Count > 0) sb.Append("arguments: ").Append(string.Join(", ", Arguments.ConvertAll(a => a.Key + " " + a.Value))).Append('\n');
            foreach (DWColumn c in Columns) sb.Append("column: ").Append(c.Name).Append(' ').Append(c.Type).Append('\n');
            return sb.Append("select: ").Append(Select).ToString();
        }
    }
}
