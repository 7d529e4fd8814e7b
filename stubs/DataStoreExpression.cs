// Stand-in for the PowerBuilder runtime: DataWindow expressions as the code writes them for
// SetFilter, Filter and Find (column = value, <>, <, <=, >, >=, like with % and _, and/or/not,
// parentheses, 'quoted' or "quoted" strings, numbers, #n column numbers, and the functions
// upper and long), and the sort lists of SetSort ("col asc, col2 d").
// A comparison with a null operand is null, and a null condition does not select a row.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Sybase.PowerBuilder
{
    internal class DWExpression
    {
        readonly List<string> tokens = new List<string>();
        readonly Func<string, int> columnIndex;
        int pos;

        DWExpression(string text, Func<string, int> columnIndex)
        {
            this.columnIndex = columnIndex;
            foreach (Match m in Regex.Matches(text, @"\s*('(?:[^'~]|~.)*'|""(?:[^""~]|~.)*""|\d+(?:\.\d+)?|#\d+|[A-Za-z_][A-Za-z0-9_$#]*|<>|<=|>=|\S)"))
                tokens.Add(m.Groups[1].Value);
        }

        /// <summary>Parses the expression against the columns; null when it is not valid.</summary>
        public static Func<object[], object> Compile(string text, Func<string, int> columnIndex)
        {
            var e = new DWExpression(text ?? "", columnIndex);
            try
            {
                var f = e.Or();
                return e.pos == e.tokens.Count ? f : null;
            }
            catch (FormatException) { return null; }
        }

        /// <summary>True only when the condition is true (not false, not null).</summary>
        public static bool IsTrue(object v) => v is bool b && b;

        string Peek => pos < tokens.Count ? tokens[pos] : "";
        bool Accept(string t)
        {
            if (!string.Equals(Peek, t, StringComparison.OrdinalIgnoreCase)) return false;
            pos++;
            return true;
        }
        void Expect(string t) { if (!Accept(t)) throw new FormatException(t); }

        Func<object[], object> Or()
        {
            var l = And();
            while (Accept("or"))
            {
                var a = l; var b = And();
                l = r => { object x = a(r), y = b(r); return IsTrue(x) || IsTrue(y) ? true : x == null || y == null ? null : (object)false; };
            }
            return l;
        }

        Func<object[], object> And()
        {
            var l = Not();
            while (Accept("and"))
            {
                var a = l; var b = Not();
                l = r => { object x = a(r), y = b(r); return x is false || y is false ? false : x == null || y == null ? null : (object)true; };
            }
            return l;
        }

        Func<object[], object> Not()
        {
            if (Accept("not")) { var a = Not(); return r => a(r) is bool b ? !b : (object)null; }
            return Comparison();
        }

        Func<object[], object> Comparison()
        {
            var a = Unary();
            bool not = Accept("not");
            string op = Peek.ToLowerInvariant();
            if (op == "like")
            {
                pos++;
                var p = Unary();
                return r =>
                {
                    object x = a(r), y = p(r);
                    if (x == null || y == null) return null;
                    return Like(Text(x), Text(y)) != not;
                };
            }
            if (not) throw new FormatException("not");
            if (op != "=" && op != "<>" && op != "<" && op != ">" && op != "<=" && op != ">=") return a;
            pos++;
            var c = Unary();
            return r =>
            {
                object x = a(r), y = c(r);
                if (x == null || y == null) return null;
                int k = Compare(x, y);
                switch (op)
                {
                    case "=": return k == 0;
                    case "<": return k < 0;
                    case ">": return k > 0;
                    case "<=": return k <= 0;
                    case ">=": return k >= 0;
                    default: return k != 0;
                }
            };
        }

        /// <summary>
        /// Only a leading minus is read here. Binary +, -, * and / are never parsed, so an
        /// expression such as "qty * price &gt; 100" makes Compile return null in this stub.
        /// DataWindow expressions compute these operators.
        /// </summary>
        Func<object[], object> Unary()
        {
            if (Accept("-")) { var a = Unary(); return r => a(r) == null ? null : (object)(-Number(a(r))); }
            return Primary();
        }

        Func<object[], object> Primary()
        {
            string t = Peek;
            if (t == "") throw new FormatException("end");
            pos++;
            if (t == "(")
            {
                var e = Or();
                Expect(")");
                return e;
            }
            if (t[0] == '\'' || t[0] == '"')
            {
                string s = Regex.Replace(t.Substring(1, t.Length - 2), "~(.)", m => m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value);
                return r => s;
            }
            if (char.IsDigit(t[0]))
            {
                decimal d = decimal.Parse(t, CultureInfo.InvariantCulture);
                return r => d;
            }
            if (Accept("("))
            {
                var args = new List<Func<object[], object>>();
                if (!Accept(")"))
                {
                    do args.Add(Or()); while (Accept(","));
                    Expect(")");
                }
                return Function(t.ToLowerInvariant(), args);
            }
            int col = columnIndex(t);
            if (col < 0) throw new FormatException(t);
            return r => r[col];
        }

        static Func<object[], object> Function(string name, List<Func<object[], object>> args)
        {
            // Only upper and long are known here, each with exactly one argument. Any other
            // function, such as lower, string or isnull, makes the expression invalid in this
            // stub, although DataWindow expressions provide these functions.
            if (args.Count != 1) throw new FormatException(name);
            var a = args[0];
            switch (name)
            {
                case "upper": return r => a(r) == null ? null : Text(a(r)).ToUpperInvariant();
                case "long": return r => a(r) == null ? null : (object)Math.Round(Number(a(r)), MidpointRounding.AwayFromZero);
                default: throw new FormatException(name);
            }
        }

        internal static string Text(object v) => v is decimal d ? d.ToString(CultureInfo.InvariantCulture) : PBValue.ToText(v);

        /// <summary>A number from a value; text that is not a number counts as 0, as long() gives.</summary>
        internal static decimal Number(object v) => v is DateTime ? 0m : PBValue.ToDecimal(v);

        static bool IsNumeric(object v) => v is decimal || v is double || v is float || v is long || v is int || v is short || v is byte || v is ushort || v is uint;

        /// <summary>Numbers compare as numbers, dates as dates (a string side is read as a date),
        /// everything else as text.</summary>
        internal static int Compare(object x, object y)
        {
            if (IsNumeric(x) && IsNumeric(y)) return Number(x).CompareTo(Number(y));
            if (IsNumeric(x) && y is string ys && decimal.TryParse(ys, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal yd)) return Number(x).CompareTo(yd);
            if (IsNumeric(y) && x is string xs && decimal.TryParse(xs, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal xd)) return xd.CompareTo(Number(y));
            if ((x is DateTime || y is DateTime) && PBValue.TryDate(x, out DateTime dx) && PBValue.TryDate(y, out DateTime dy)) return dx.CompareTo(dy);
            return string.CompareOrdinal(Text(x), Text(y));
        }

        static bool Like(string s, string pattern)
        {
            var re = new StringBuilder("^");
            foreach (char c in pattern) re.Append(c == '%' ? ".*" : c == '_' ? "." : Regex.Escape(c.ToString()));
            return Regex.IsMatch(s, re.Append('$').ToString(), RegexOptions.Singleline);
        }

        /// <summary>A sort list: "col [a|asc|d|desc], ..." against the columns; null when a column
        /// is unknown. An empty list sorts nothing.</summary>
        public static List<KeyValuePair<int, bool>> SortKeys(string text, Func<string, int> columnIndex)
        {
            var keys = new List<KeyValuePair<int, bool>>();
            foreach (string part in (text ?? "").Split(','))
            {
                string[] w = part.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (w.Length == 0) continue;
                int col = columnIndex(w[0]);
                string dir = w.Length > 1 ? w[1].ToLowerInvariant() : "a";
                if (col < 0 || w.Length > 2 || (dir != "a" && dir != "asc" && dir != "d" && dir != "desc")) return null;
                keys.Add(new KeyValuePair<int, bool>(col, dir[0] == 'a'));
            }
            return keys;
        }
    }
}
