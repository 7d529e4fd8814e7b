// Stand-in for the PowerBuilder runtime's database layer: turns the SQL Server (T-SQL) text the code
// sends into SQLite's, and registers as C# functions what SQLite lacks (getdate, dateadd, datediff,
// datepart, datename, year/month/day, convert, len, charindex, left/right, newid, concat; and
// Oracle's initcap and to_char, which the Pathway property system's statements use).
// Dates are stored and bound as text 'yyyy-MM-dd HH:mm:ss.fff' (DateFormat), so that they order and
// compare as text. Text columns are declared COLLATE NOCASE in the schema; NOCASE is registered
// here as SQL Server's default comparison (case-insensitive, trailing spaces ignored); a
// case-sensitive COLLATE (…_CS_…) becomes the built-in RTRIM (case-sensitive, trailing spaces ignored).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using SqlFn = Mono.Data.Sqlite.FunctionType;

namespace Sybase.PowerBuilder.DB
{
    public static class SqlServerToSqlite
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // Column kinds from the connected databases: 'T' text, 'D' date/time, 'N' other, '?' not the
        // same in every table.
        static readonly Dictionary<string, char> columns = new Dictionary<string, char>(StringComparer.OrdinalIgnoreCase);
        static readonly HashSet<string> learned = new HashSet<string>();
        static bool registered;

        static readonly Type[] functions = {
            typeof(NoCase), typeof(GetDate), typeof(GetUtcDate), typeof(DateAdd), typeof(DateDiff), typeof(DatePart), typeof(DateName),
            typeof(Year), typeof(Month), typeof(Day), typeof(ConvertFn), typeof(Len), typeof(CharIndex), typeof(StrLeft), typeof(StrRight), typeof(NewId), typeof(Concat), typeof(InitCap), typeof(ToChar) };

        public static void Register()
        {
            lock (functions)
            {
                if (registered) return;
                foreach (Type f in functions) SqliteFunction.RegisterFunction(f);
                registered = true;
            }
        }

        /// <summary>Reads the column types of a connected database for the `+` and date rules, once
        /// per database file (every operation connects again).</summary>
        public static void Learn(SqliteConnection c, string path)
        {
            lock (learned) if (learned.Contains(path)) return;
            var tables = new List<string>();
            using (SqliteCommand cmd = c.CreateCommand())
            {
                cmd.CommandText = "select name from sqlite_master where type in ('table', 'view')";
                using (SqliteDataReader r = cmd.ExecuteReader()) while (r.Read()) tables.Add(r.GetString(0));
            }
            foreach (string table in tables)
                using (SqliteCommand cmd = c.CreateCommand())
                {
                    cmd.CommandText = "pragma table_info(\"" + table.Replace("\"", "\"\"") + "\")";
                    using (SqliteDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            string type = r.IsDBNull(2) ? "" : r.GetString(2).ToUpperInvariant();
                            char kind = type.Contains("CHAR") || type.Contains("TEXT") || type.Contains("CLOB") ? 'T' : type.Contains("DATE") || type.Contains("TIME") ? 'D' : 'N';
                            lock (columns)
                            {
                                char old;
                                columns[r.GetString(1)] = columns.TryGetValue(r.GetString(1), out old) && old != kind ? '?' : kind;
                            }
                        }
                }
            lock (learned) learned.Add(path);
        }

        /// <summary>A .NET value as SQLite stores it: dates as DateFormat text, decimals as reals.</summary>
        public static object ToDb(object value)
        {
            switch (value)
            {
                case DateTime d: return d.ToString(DateFormat, Inv);
                case decimal m: return (double)m;
                case bool b: return b ? 1L : 0L;
                case char c: return c.ToString();
                case short _: case int _: case ushort _: case uint _: case byte _: return Convert.ToInt64(value);
                default: return value;
            }
        }

        public static string Translate(string sql) => Translate(sql, null);

        /// <summary>SQL Server text to SQLite text (a leading DECLARE c CURSOR FOR is dropped). textParams names the parameters (@p0 ...) bound
        /// to strings, for the `+` rule.</summary>
        public static string Translate(string sql, ICollection<string> textParams)
        {
            sql = Regex.Replace(sql, @"^\s*declare\s+\w+\s+cursor\s+for\s", "", RegexOptions.IgnoreCase);
            var t = new Translation(Tokenize(sql), textParams);
            t.Words();
            t.Top();
            t.Aliases();
            t.Concatenation();
            t.Comparisons();
            t.DateLiterals();
            t.Markers();
            return string.Concat(t.T);
        }

        static List<string> Tokenize(string s)
        {
            var t = new List<string>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int j = i + 1;
                if (char.IsWhiteSpace(c)) { while (j < s.Length && char.IsWhiteSpace(s[j])) j++; }
                else if (c == '-' && j < s.Length && s[j] == '-') { while (j < s.Length && s[j] != '\n') j++; }
                else if (c == '/' && j < s.Length && s[j] == '*') { int e = s.IndexOf("*/", j + 1, StringComparison.Ordinal); j = e < 0 ? s.Length : e + 2; }
                else if (c == '\'' || c == '"' || c == '[')
                {
                    char close = c == '[' ? ']' : c;
                    while (j < s.Length)
                    {
                        if (s[j] == close)
                        {
                            if (close != ']' && j + 1 < s.Length && s[j + 1] == close) { j += 2; continue; }
                            j++;
                            break;
                        }
                        j++;
                    }
                }
                else if (IsWordChar(c)) { while (j < s.Length && IsWordChar(s[j])) j++; }
                else if (c == '?') { while (j < s.Length && char.IsDigit(s[j])) j++; }
                else if (j < s.Length && Array.IndexOf(new[] { "<=", ">=", "<>", "!=", "||" }, s.Substring(i, 2)) >= 0) j++;
                string token = s.Substring(i, j - i);
                Match m = Regex.Match(token, @"^(\d+)([A-Za-z_]{2,}\w*)$");
                if (m.Success) { t.Add(m.Groups[1].Value); t.Add(" "); t.Add(m.Groups[2].Value); }
                else t.Add(token);
                i = j;
            }
            return t;
        }

        static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$';

        class Translation
        {
            public readonly List<string> T;
            readonly ICollection<string> textParams;

            public Translation(List<string> tokens, ICollection<string> textParams) { T = tokens; this.textParams = textParams; }

            string L(int i) => i >= 0 && i < T.Count ? T[i].ToLowerInvariant() : "";
            static bool Blank(string s) => s.Length == 0 || char.IsWhiteSpace(s[0]) || s.StartsWith("--") || s.StartsWith("/*");
            static bool IsStr(string s) => s.StartsWith("'");
            static bool IsWord(string s) => s.Length > 0 && (char.IsLetter(s[0]) || s[0] == '_' || s[0] == '@' || s[0] == '#' || s[0] == '[' || s[0] == '"');
            int Next(int i) { i++; while (i < T.Count && Blank(T[i])) i++; return i; }
            int Prev(int i) { i--; while (i >= 0 && Blank(T[i])) i--; return i; }
            string At(int i) => i >= 0 && i < T.Count ? T[i] : "";

            int Close(int open)
            {
                int depth = 0;
                for (int i = open; i < T.Count; i++)
                {
                    if (T[i] == "(") depth++;
                    else if (T[i] == ")" && --depth == 0) return i;
                }
                return T.Count - 1;
            }

            int Open(int close)
            {
                int depth = 0;
                for (int i = close; i >= 0; i--)
                {
                    if (T[i] == ")") depth++;
                    else if (T[i] == "(" && --depth == 0) return i;
                }
                return 0;
            }

            void Clear(int from, int to) { for (int i = from; i <= to && i < T.Count; i++) T[i] = ""; }

            /// <summary>Owner prefixes, lock hints, collations, identity, and the functions whose
            /// name or first argument SQLite reads differently.</summary>
            public void Words()
            {
                for (int i = 0; i < T.Count; i++)
                {
                    string w = L(i);
                    int n = Next(i);
                    if (w == "dbo" && At(i + 1) == ".") { T[i] = ""; T[i + 1] = ""; }
                    else if ((w == "from" || w == "join" || w == "update" || w == "into" || (w == "," && InFromList(i))) && IsWord(At(n)) && At(n + 1) == "." && IsWord(At(n + 2)) && At(n + 3) != ".") { T[n] = ""; T[n + 1] = ""; }
                    else if (IsWord(T[i]) && At(i - 1) != "." && At(i + 1) == "." && IsWord(At(i + 2)) && At(i + 3) == "." && IsWord(At(i + 4))) { T[i] = ""; T[i + 1] = ""; }
                    else if (w == "insert" && L(n) != "into") T[i] = "insert into";
                    else if (w == "nolock" && At(Prev(i)) == "(" && At(n) == ")")
                    {
                        int open = Prev(i);
                        Clear(open, n);
                        if (L(Prev(open)) == "with") T[Prev(open)] = "";
                    }
                    else if (w == "collate" && n < T.Count)
                    {
                        string name = L(n);
                        if (name.Contains("_cs")) T[n] = "RTRIM";
                        else if (name.Contains("_ci")) T[n] = "NOCASE";
                    }
                    else if (w == "@@identity") T[i] = "last_insert_rowid()";
                    else if (At(n) == "(" && At(i - 1) != ".")
                    {
                        if (w == "isnull") T[i] = "ifnull";
                        else if (w == "left") T[i] = "strleft";
                        else if (w == "right") T[i] = "strright";
                        else if (w == "datalength") T[i] = "length";
                        else if (w == "scope_identity") T[i] = "last_insert_rowid";
                        else if (w == "dateadd" || w == "datediff" || w == "datepart" || w == "datename")
                        {
                            int a = Next(n);
                            if (IsWord(At(a)) && At(Next(a)) == ",") T[a] = "'" + T[a] + "'";
                        }
                        else if (w == "convert")
                        {
                            int a = Next(n), k = a, depth = 0;
                            for (; k < T.Count; k++)
                            {
                                if (T[k] == "(") depth++;
                                else if (T[k] == ")") depth--;
                                else if (T[k] == "," && depth == 0) break;
                            }
                            string type = string.Concat(T.GetRange(a, k - a)).Trim();
                            Clear(a, k - 1);
                            T[a] = "'" + type + "'";
                        }
                        else if (w == "cast")
                        {
                            int close = Close(n), depth = 0, asAt = -1;
                            for (int k = n + 1; k < close; k++)
                            {
                                if (T[k] == "(") depth++;
                                else if (T[k] == ")") depth--;
                                else if (depth == 0 && L(k) == "as") asAt = k;
                            }
                            string type = asAt < 0 ? "" : string.Concat(T.GetRange(asAt + 1, close - asAt - 1)).Trim();
                            if (type.ToLowerInvariant().Contains("date"))
                            {
                                T[i] = "convert";
                                T[n] = "('" + type + "', ";
                                Clear(asAt, close - 1);
                            }
                        }
                    }
                }
            }

            /// <summary>True when the comma at i separates the tables of a FROM list.</summary>
            bool InFromList(int i)
            {
                int depth = 0;
                for (int k = i - 1; k >= 0; k--)
                {
                    if (T[k] == ")") depth++;
                    else if (T[k] == "(" && --depth < 0) return false;
                    else if (depth == 0 && L(k) == "from") return true;
                    else if (depth == 0 && (L(k) == "select" || L(k) == "where" || L(k) == "on" || L(k) == "set" || L(k) == "by")) return false;
                }
                return false;
            }

            /// <summary>SELECT [DISTINCT] TOP n ... becomes SELECT ... LIMIT n at the end of that select.</summary>
            public void Top()
            {
                for (int i = 0; i < T.Count; i++)
                {
                    if (L(i) != "select") continue;
                    int j = Next(i);
                    if (L(j) == "distinct" || L(j) == "all") j = Next(j);
                    if (L(j) != "top") continue;
                    int k = Next(j), end = k;
                    string count = T[k];
                    if (count == "(") { end = Close(k); count = string.Concat(T.GetRange(k + 1, end - k - 1)).Trim(); }
                    Clear(j, end);
                    int m = end + 1, depth = 0;
                    for (; m < T.Count; m++)
                    {
                        if (T[m] == "(") depth++;
                        else if (T[m] == ")") { if (depth == 0) break; depth--; }
                        else if (depth == 0 && L(m) == "union") break;
                    }
                    T.Insert(m, " LIMIT " + count + " ");
                }
            }

            static readonly HashSet<string> listEnd = new HashSet<string> { "from", "into", "where", "union", "order", "group", "having" };

            /// <summary>Select items written 'Alias' = expr (or Alias = expr) become expr AS "Alias".</summary>
            public void Aliases()
            {
                for (int i = 0; i < T.Count; i++)
                {
                    if (L(i) != "select") continue;
                    int s = Next(i);
                    if (L(s) == "distinct" || L(s) == "all") s = Next(s);
                    while (s < T.Count)
                    {
                        int e = s, depth = 0;
                        for (; e < T.Count; e++)
                        {
                            if (T[e] == "(") depth++;
                            else if (T[e] == ")") { if (depth == 0) break; depth--; }
                            else if (depth == 0 && (T[e] == "," || listEnd.Contains(L(e)))) break;
                        }
                        int eq = Next(s);
                        if (eq < e && T[eq] == "=" && (IsStr(T[s]) || IsWord(T[s])) && !T[s].StartsWith("@"))
                        {
                            string alias = T[s].Trim('\'', '"', '[', ']');
                            T[s] = "";
                            T[eq] = "";
                            T.Insert(e, " AS \"" + alias + "\" ");
                            e++;
                        }
                        if (e >= T.Count || T[e] != ",") break;
                        s = Next(e);
                    }
                }
            }

            /// <summary>`+` between strings becomes `||` where an operand is text: a literal, a text
            /// column, a string parameter, or an expression that gives text.</summary>
            public void Concatenation()
            {
                for (int i = 0; i < T.Count; i++)
                {
                    if (T[i] != "+") continue;
                    int p = Prev(i), n = Next(i);
                    if (p < 0 || !(IsStr(T[p]) || IsWord(T[p]) || T[p] == ")")) continue;
                    if (TextEnd(p) || TextStart(n)) T[i] = "||";
                }
            }

            bool TextEnd(int p)
            {
                string s = At(p);
                if (IsStr(s)) return true;
                if (s == ")")
                {
                    int open = Open(p), f = Prev(open);
                    if (f >= 0 && IsWord(T[f]) && !Keyword(L(f))) return TextFunction(f, open, p);
                    return TopLevelText(open + 1, p - 1);
                }
                if (L(p) == "end")
                {
                    int depth = 0;
                    for (int c = p; c >= 0; c--)
                    {
                        if (L(c) == "end") depth++;
                        else if (L(c) == "case" && --depth == 0) return CaseText(c, p);
                    }
                    return false;
                }
                return TextName(s);
            }

            bool TextStart(int n)
            {
                string s = At(n);
                if (IsStr(s)) return true;
                if (s == "(") return TopLevelText(n + 1, Close(n) - 1);
                if (L(n) == "case")
                {
                    int depth = 0;
                    for (int c = n; c < T.Count; c++)
                    {
                        if (L(c) == "case") depth++;
                        else if (L(c) == "end" && --depth == 0) return CaseText(n, c);
                    }
                    return false;
                }
                if (IsWord(s) && At(Next(n)) == "(") return TextFunction(n, Next(n), Close(Next(n)));
                while (At(Next(n)) == ".") n = Next(Next(n));
                return TextName(At(n));
            }

            bool TextName(string s)
            {
                if (!IsWord(s)) return false;
                if (s.StartsWith("@")) return textParams != null && textParams.Contains(s);
                char kind;
                lock (columns) return columns.TryGetValue(s.Trim('[', ']', '"'), out kind) && kind == 'T';
            }

            static bool Keyword(string w) => w == "in" || w == "and" || w == "or" || w == "not" || w == "exists" || w == "when" || w == "then" || w == "else" || w == "select";

            static readonly HashSet<string> textFunctions = new HashSet<string> {
                "ltrim", "rtrim", "trim", "upper", "lower", "substring", "substr", "strleft", "strright", "replace", "datename", "str", "space", "char", "newid", "concat", "initcap", "to_char" };

            bool TextFunction(int f, int open, int close)
            {
                string name = L(f);
                if (textFunctions.Contains(name)) return true;
                if (name == "convert") return L(Next(open)).Contains("char") || L(Next(open)).Contains("text");
                if (name == "cast")
                {
                    for (int k = close - 1; k > open; k--) if (L(k) == "as") return string.Concat(T.GetRange(k, close - k)).ToLowerInvariant().Contains("char");
                    return false;
                }
                if (name == "ifnull" || name == "coalesce")
                {
                    int a = Next(open), depth = 0;
                    if (TextStart(a)) return true;
                    for (int k = open + 1; k < close; k++)
                    {
                        if (T[k] == "(") depth++;
                        else if (T[k] == ")") depth--;
                        else if (T[k] == "," && depth == 0 && TextStart(Next(k))) return true;
                    }
                }
                return false;
            }

            bool TopLevelText(int from, int to)
            {
                int depth = 0;
                for (int k = from; k <= to && k < T.Count; k++)
                {
                    if (T[k] == "(") depth++;
                    else if (T[k] == ")") depth--;
                    else if (depth == 0 && (T[k] == "||" || IsStr(T[k]))) return true;
                }
                return false;
            }

            bool CaseText(int from, int to)
            {
                int depth = 0;
                for (int k = from + 1; k < to; k++)
                {
                    string w = L(k);
                    if (w == "case" || w == "(") depth++;
                    else if (w == "end" || w == ")") depth--;
                    else if (depth == 0 && (w == "then" || w == "else") && TextStart(Next(k))) return true;
                }
                return false;
            }

            static readonly string[] comparisons = { "=", "<", ">", "<=", ">=", "<>", "!=" };

            /// <summary>A function result loses its column's collation in SQLite; a comparison with
            /// one gets COLLATE NOCASE, as SQL Server compares it with the database's default.</summary>
            public void Comparisons()
            {
                for (int i = 0; i < T.Count; i++)
                {
                    if (Array.IndexOf(comparisons, T[i]) < 0) continue;
                    int p = Prev(i), n = Next(i);
                    if (At(p) == ")" && Function(Prev(Open(p)))) { T.Insert(p + 1, " COLLATE NOCASE "); i++; }
                    else if (Function(n) && At(Next(n)) == "(") T.Insert(Close(Next(n)) + 1, " COLLATE NOCASE ");
                }
            }

            bool Function(int f) => f >= 0 && IsWord(At(f)) && !Keyword(L(f)) && L(f) != "values";

            /// <summary>A date literal compared with a date column is rewritten to DateFormat, so
            /// that '2024-01-05' or '05-Jan-2024' compare as SQL Server compares them.</summary>
            public void DateLiterals()
            {
                for (int i = 0; i < T.Count; i++)
                {
                    DateTime d;
                    if (!IsStr(T[i]) || !ParseDate(T[i].Substring(1, T[i].Length - 2), out d)) continue;
                    int p = Prev(i), n = Next(i);
                    bool dateColumn = Array.IndexOf(comparisons, At(p)) >= 0 && DateName(At(Prev(p)));
                    if (!dateColumn && Array.IndexOf(comparisons, At(n)) >= 0)
                    {
                        int c = Next(n);
                        while (At(Next(c)) == ".") c = Next(Next(c));
                        dateColumn = DateName(At(c));
                    }
                    if (dateColumn) T[i] = "'" + d.ToString(DateFormat, Inv) + "'";
                }
            }

            static bool DateName(string s)
            {
                char kind;
                lock (columns) return IsWord(s) && columns.TryGetValue(s.Trim('[', ']', '"'), out kind) && kind == 'D';
            }

            /// <summary>ODBC markers: `?` takes the next input, `?n` input n.</summary>
            public void Markers()
            {
                int next = 0;
                for (int i = 0; i < T.Count; i++)
                    if (T[i].StartsWith("?")) T[i] = "@p" + (T[i].Length > 1 ? int.Parse(T[i].Substring(1)) - 1 : next++);
            }
        }

        // ---- dates ----

        static readonly string[] dateFormats = {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF",
            "yyyy/MM/dd HH:mm:ss", "yyyy/MM/dd", "yyyyMMdd", "dd-MMM-yyyy HH:mm:ss", "dd-MMM-yyyy", "d MMM yyyy HH:mm:ss", "d MMM yyyy",
            "MMM d yyyy h:mmtt", "MMM d yyyy", "MM/dd/yyyy HH:mm:ss", "M/d/yyyy", "MM-dd-yyyy HH:mm:ss", "M-d-yyyy" };

        /// <summary>Date text in the forms SQL Server reads (us_english: month before day).</summary>
        static bool ParseDate(string s, out DateTime d) =>
            DateTime.TryParseExact(Regex.Replace(s.Trim(), @"\s+", " "), dateFormats, Inv, DateTimeStyles.None, out d);

        /// <summary>
        /// Text that none of the formats reads gives null. So the date functions here return null
        /// where SQL Server stops the statement with a conversion error.
        /// </summary>
        static DateTime? ToDate(object v)
        {
            DateTime d;
            if (v == null || v is DBNull) return null;
            if (v is DateTime) return (DateTime)v;
            if (v is long || v is int || v is double) return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v));
            if (ParseDate(v.ToString(), out d)) return d;
            if (DateTime.TryParseExact(v.ToString().Trim(), new[] { "HH:mm:ss.FFFFFFF", "HH:mm:ss", "HH:mm" }, Inv, DateTimeStyles.None, out d))
                return new DateTime(1900, 1, 1).Add(d.TimeOfDay);
            return null;
        }

        static string Part(object part)
        {
            switch ((part ?? "").ToString().Trim('\'', '[', ']').ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "year";
                case "qq": case "q": case "quarter": return "quarter";
                case "mm": case "m": case "month": return "month";
                case "dy": case "y": case "dayofyear": return "dayofyear";
                case "dd": case "d": case "day": return "day";
                case "wk": case "ww": case "week": return "week";
                case "dw": case "w": case "weekday": return "weekday";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                // Any part name not listed counts as milliseconds here, including microsecond and
                // nanosecond. SQL Server counts those two in their own units and rejects a part
                // name it does not know.
                default: return "millisecond";
            }
        }

        static object DatePartOf(string part, DateTime d)
        {
            switch (part)
            {
                case "year": return (long)d.Year;
                case "quarter": return (long)((d.Month - 1) / 3 + 1);
                case "month": return (long)d.Month;
                case "dayofyear": return (long)d.DayOfYear;
                case "day": return (long)d.Day;
                case "week": return (long)((d.DayOfYear - 1 + (int)new DateTime(d.Year, 1, 1).DayOfWeek) / 7 + 1);
                case "weekday": return (long)d.DayOfWeek + 1;
                case "hour": return (long)d.Hour;
                case "minute": return (long)d.Minute;
                case "second": return (long)d.Second;
                default: return (long)d.Millisecond;
            }
        }

        static readonly Dictionary<int, string> styles = new Dictionary<int, string> {
            { 1, "MM/dd/yy" }, { 101, "MM/dd/yyyy" }, { 2, "yy.MM.dd" }, { 102, "yyyy.MM.dd" }, { 3, "dd/MM/yy" }, { 103, "dd/MM/yyyy" },
            { 4, "dd.MM.yy" }, { 104, "dd.MM.yyyy" }, { 5, "dd-MM-yy" }, { 105, "dd-MM-yyyy" }, { 6, "dd MMM yy" }, { 106, "dd MMM yyyy" },
            { 7, "MMM dd, yy" }, { 107, "MMM dd, yyyy" }, { 8, "HH:mm:ss" }, { 108, "HH:mm:ss" }, { 10, "MM-dd-yy" }, { 110, "MM-dd-yyyy" },
            { 11, "yy/MM/dd" }, { 111, "yyyy/MM/dd" }, { 12, "yyMMdd" }, { 112, "yyyyMMdd" }, { 13, "dd MMM yyyy HH:mm:ss:fff" },
            { 113, "dd MMM yyyy HH:mm:ss:fff" }, { 14, "HH:mm:ss:fff" }, { 114, "HH:mm:ss:fff" }, { 20, "yyyy-MM-dd HH:mm:ss" },
            { 120, "yyyy-MM-dd HH:mm:ss" }, { 21, "yyyy-MM-dd HH:mm:ss.fff" }, { 121, "yyyy-MM-dd HH:mm:ss.fff" }, { 23, "yyyy-MM-dd" },
            { 126, "yyyy-MM-ddTHH:mm:ss.fff" } };

        /// <summary>CONVERT(char, date, style); style 0/100 is 'Jan  5 2024 10:00AM'.</summary>
        static string FormatDate(DateTime d, int style)
        {
            string f;
            if (styles.TryGetValue(style, out f)) return d.ToString(f, Inv);
            int hour = d.Hour % 12 == 0 ? 12 : d.Hour % 12;
            string time = style == 9 || style == 109 ? d.ToString(":mm:ss:fff", Inv) : d.ToString(":mm", Inv);
            return d.ToString("MMM", Inv) + " " + d.Day.ToString().PadLeft(2) + " " + d.Year + " " + hour.ToString().PadLeft(2) + time + (d.Hour < 12 ? "AM" : "PM");
        }

        static object Convert_(string type, object x, int style)
        {
            if (x == null || x is DBNull) return null;
            type = type.Trim('\'').ToLowerInvariant();
            DateTime d;
            if (type.StartsWith("date") || type.StartsWith("smalldatetime"))
            {
                string f;
                if (x is string && styles.TryGetValue(style, out f) && DateTime.TryParseExact(((string)x).Trim(), f, Inv, DateTimeStyles.None, out d)) return d.ToString(DateFormat, Inv);
                DateTime? r = ToDate(x);
                return r?.ToString(DateFormat, Inv);
            }
            if (type.Contains("char") || type.Contains("text"))
            {
                Match m = Regex.Match(type, @"\((\d+)\)");
                int length = m.Success ? int.Parse(m.Groups[1].Value) : 30;
                string s;
                if (x is string && DateTime.TryParseExact((string)x, new[] { "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss" }, Inv, DateTimeStyles.None, out d)) s = FormatDate(d, style);
                else if (x is DateTime) s = FormatDate((DateTime)x, style);
                else s = Convert.ToString(x, Inv);
                // This only cuts the value to the length. In SQL Server, CHAR(n) also pads a
                // shorter value with spaces up to n, which does not happen here.
                return s.Length > length ? s.Substring(0, length) : s;
            }
            if (type.Contains("int"))
            {
                double v;
                // A string such as '1.5' becomes 1 and text that is not a number becomes null. SQL
                // Server raises a conversion error for both when it converts text to int.
                return x is string ? (double.TryParse(((string)x).Trim(), NumberStyles.Float, Inv, out v) ? (long)Math.Truncate(v) : (object)null) : (long)Math.Truncate(Convert.ToDouble(x, Inv));
            }
            if (type.StartsWith("num") || type.StartsWith("dec") || type.Contains("money") || type.StartsWith("float") || type.StartsWith("real"))
            {
                double v;
                // Text that is not a number gives null here, where SQL Server raises a conversion
                // error.
                return x is string ? (double.TryParse(((string)x).Trim(), NumberStyles.Float, Inv, out v) ? v : (object)null) : Convert.ToDouble(x, Inv);
            }
            return x;
        }

        static string Str(object v) => v == null || v is DBNull ? null : Convert.ToString(v, Inv);

        // ---- the functions and the collation registered on every connection ----

        [SqliteFunction(Name = "NOCASE", FuncType = SqlFn.Collation)]
        class NoCase : SqliteFunction
        {
            public override int Compare(string a, string b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);
        }

        [SqliteFunction(Name = "getdate", Arguments = 0, FuncType = SqlFn.Scalar)]
        class GetDate : SqliteFunction
        {
            public override object Invoke(object[] a) => DateTime.Now.ToString(DateFormat, Inv);
        }

        [SqliteFunction(Name = "getutcdate", Arguments = 0, FuncType = SqlFn.Scalar)]
        class GetUtcDate : SqliteFunction
        {
            public override object Invoke(object[] a) => DateTime.UtcNow.ToString(DateFormat, Inv);
        }

        [SqliteFunction(Name = "dateadd", Arguments = 3, FuncType = SqlFn.Scalar)]
        class DateAdd : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                DateTime? d = ToDate(a[2]);
                if (d == null || a[1] == null || a[1] is DBNull) return null;
                int n = (int)Math.Truncate(Convert.ToDouble(a[1], Inv));
                DateTime v = d.Value;
                switch (Part(a[0]))
                {
                    case "year": v = v.AddYears(n); break;
                    case "quarter": v = v.AddMonths(3 * n); break;
                    case "month": v = v.AddMonths(n); break;
                    case "week": v = v.AddDays(7 * n); break;
                    case "hour": v = v.AddHours(n); break;
                    case "minute": v = v.AddMinutes(n); break;
                    case "second": v = v.AddSeconds(n); break;
                    case "millisecond": v = v.AddMilliseconds(n); break;
                    default: v = v.AddDays(n); break;
                }
                return v.ToString(DateFormat, Inv);
            }
        }

        /// <summary>DATEDIFF counts the boundaries of the part crossed between the two dates.</summary>
        [SqliteFunction(Name = "datediff", Arguments = 3, FuncType = SqlFn.Scalar)]
        class DateDiff : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                DateTime? x = ToDate(a[1]), y = ToDate(a[2]);
                if (x == null || y == null) return null;
                DateTime f = x.Value, t = y.Value;
                switch (Part(a[0]))
                {
                    case "year": return (long)(t.Year - f.Year);
                    case "quarter": return (long)(t.Year * 4 + (t.Month - 1) / 3 - f.Year * 4 - (f.Month - 1) / 3);
                    case "month": return (long)(t.Year * 12 + t.Month - f.Year * 12 - f.Month);
                    case "week": return (long)((t.Date.AddDays(-(int)t.DayOfWeek) - f.Date.AddDays(-(int)f.DayOfWeek)).Days / 7);
                    case "hour": return (long)(Trunc(t, TimeSpan.TicksPerHour) - Trunc(f, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour;
                    case "minute": return (long)(Trunc(t, TimeSpan.TicksPerMinute) - Trunc(f, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute;
                    case "second": return (long)(Trunc(t, TimeSpan.TicksPerSecond) - Trunc(f, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond;
                    // The count is kept in a long, so a span of more than about 24 days still
                    // gives a number. SQL Server's DATEDIFF overflows its int result there and
                    // raises an error.
                    case "millisecond": return (long)(Trunc(t, TimeSpan.TicksPerMillisecond) - Trunc(f, TimeSpan.TicksPerMillisecond)) / TimeSpan.TicksPerMillisecond;
                    default: return (long)(t.Date - f.Date).Days;
                }
            }

            static long Trunc(DateTime d, long unit) => d.Ticks / unit * unit;
        }

        [SqliteFunction(Name = "datepart", Arguments = 2, FuncType = SqlFn.Scalar)]
        class DatePart : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                DateTime? d = ToDate(a[1]);
                return d == null ? null : DatePartOf(Part(a[0]), d.Value);
            }
        }

        [SqliteFunction(Name = "datename", Arguments = 2, FuncType = SqlFn.Scalar)]
        class DateName : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                DateTime? d = ToDate(a[1]);
                if (d == null) return null;
                string part = Part(a[0]);
                if (part == "month") return d.Value.ToString("MMMM", Inv);
                if (part == "weekday") return d.Value.ToString("dddd", Inv);
                return Convert.ToString(DatePartOf(part, d.Value), Inv);
            }
        }

        [SqliteFunction(Name = "year", Arguments = 1, FuncType = SqlFn.Scalar)]
        class Year : SqliteFunction
        {
            public override object Invoke(object[] a) => ToDate(a[0])?.Year;
        }

        [SqliteFunction(Name = "month", Arguments = 1, FuncType = SqlFn.Scalar)]
        class Month : SqliteFunction
        {
            public override object Invoke(object[] a) => ToDate(a[0])?.Month;
        }

        [SqliteFunction(Name = "day", Arguments = 1, FuncType = SqlFn.Scalar)]
        class Day : SqliteFunction
        {
            public override object Invoke(object[] a) => ToDate(a[0])?.Day;
        }

        /// <summary>convert('type', x [, style]): the translator quotes the type.</summary>
        [SqliteFunction(Name = "convert", Arguments = -1, FuncType = SqlFn.Scalar)]
        class ConvertFn : SqliteFunction
        {
            public override object Invoke(object[] a) =>
                Convert_(Str(a[0]) ?? "", a.Length > 1 ? a[1] : null, a.Length > 2 && a[2] != null && !(a[2] is DBNull) ? Convert.ToInt32(a[2], Inv) : 0);
        }

        /// <summary>LEN leaves out trailing spaces.</summary>
        [SqliteFunction(Name = "len", Arguments = 1, FuncType = SqlFn.Scalar)]
        class Len : SqliteFunction
        {
            public override object Invoke(object[] a) => Str(a[0])?.TrimEnd(' ').Length;
        }

        [SqliteFunction(Name = "charindex", Arguments = -1, FuncType = SqlFn.Scalar)]
        class CharIndex : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                string find = Str(a[0]), s = Str(a[1]);
                if (find == null || s == null) return null;
                int start = a.Length > 2 && a[2] != null && !(a[2] is DBNull) ? Math.Max(Convert.ToInt32(a[2], Inv), 1) : 1;
                if (find.Length == 0 || start > s.Length) return 0L;
                // This always ignores case. SQL Server follows the collation of the inputs and is
                // case-sensitive under a _CS_ collation.
                return (long)(s.IndexOf(find, start - 1, StringComparison.OrdinalIgnoreCase) + 1);
            }
        }

        [SqliteFunction(Name = "strleft", Arguments = 2, FuncType = SqlFn.Scalar)]
        class StrLeft : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                string s = Str(a[0]);
                // A negative length gives '' here, where SQL Server's LEFT raises an
                // invalid-length error.
                return s == null || a[1] == null || a[1] is DBNull ? null : s.Substring(0, Math.Max(0, Math.Min(s.Length, Convert.ToInt32(a[1], Inv))));
            }
        }

        [SqliteFunction(Name = "strright", Arguments = 2, FuncType = SqlFn.Scalar)]
        class StrRight : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                string s = Str(a[0]);
                if (s == null || a[1] == null || a[1] is DBNull) return null;
                // A negative length gives '' here, where SQL Server's RIGHT raises an
                // invalid-length error.
                int n = Math.Max(0, Math.Min(s.Length, Convert.ToInt32(a[1], Inv)));
                return s.Substring(s.Length - n);
            }
        }

        /// <summary>CONCAT takes a null argument as ''.</summary>
        [SqliteFunction(Name = "concat", Arguments = -1, FuncType = SqlFn.Scalar)]
        class Concat : SqliteFunction
        {
            public override object Invoke(object[] a) => string.Concat(Array.ConvertAll(a, Str));
        }

        /// <summary>INITCAP (Oracle, in the Pathway system's statements): each word's first letter in
        /// capitals, the rest in small letters; words are runs of letters and digits.</summary>
        [SqliteFunction(Name = "initcap", Arguments = 1, FuncType = SqlFn.Scalar)]
        class InitCap : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                string s = Str(a[0]);
                if (s == null) return null;
                var b = new StringBuilder(s.Length);
                for (int i = 0; i < s.Length; i++)
                    b.Append(i > 0 && char.IsLetterOrDigit(s[i - 1]) ? char.ToLowerInvariant(s[i]) : char.ToUpperInvariant(s[i]));
                return b.ToString();
            }
        }

        /// <summary>TO_CHAR(date, mask) (Oracle, Pathway): the mask parts YYYY, MM, DD, HH24, MI, SS.</summary>
        [SqliteFunction(Name = "to_char", Arguments = 2, FuncType = SqlFn.Scalar)]
        class ToChar : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                DateTime? d = ToDate(a[0]);
                string mask = Str(a[1]);
                if (d == null || mask == null) return null;
                // Only these six mask parts are replaced, and the rest of the mask comes back in
                // capitals. Oracle also reads parts such as MON, HH12 or AM, and keeps
                // double-quoted text as written.
                return Regex.Replace(mask.ToUpperInvariant(), "YYYY|MM|DD|HH24|MI|SS", m => d.Value.ToString(m.Value == "YYYY" ? "yyyy" : m.Value == "DD" ? "dd" : m.Value == "HH24" ? "HH" : m.Value == "MI" ? "mm" : m.Value == "SS" ? "ss" : "MM", Inv));
            }
        }

        [SqliteFunction(Name = "newid", Arguments = 0, FuncType = SqlFn.Scalar)]
        class NewId : SqliteFunction
        {
            public override object Invoke(object[] a) => Guid.NewGuid().ToString().ToUpperInvariant();
        }
    }
}
