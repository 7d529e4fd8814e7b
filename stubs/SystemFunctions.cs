// Stand-in for the PowerBuilder runtime: the system functions (PBSystemFunctions) with PowerBuilder
// semantics: a null argument gives a null result, strings are 1-based, conversions follow
// PowerBuilder's parsing and display-format rules, files and profile (INI) strings are reached
// through the drive mapping (PBDrive). A web service shows no dialog: MessageBox appends to the
// error log c:\ralririx.log. The class holds every function the code calls; the class of the same
// name in Sybase.PowerBuilder.Web derives from it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Sybase.PowerBuilder
{
    public class PBSystemFunctions
    {
        protected PBSystemFunctions() { }

        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly System.DateTime BaseDate = new System.DateTime(1900, 1, 1);
        // The code's dates are day first (dd/mm/yyyy, as the server's regional settings were): that
        // is the default display format of String(date) and the order Date(string) reads.
        const string DefaultDate = "dd/mm/yyyy", DefaultTime = "hh:mm:ss";
        static readonly Encoding Ansi = Encoding.GetEncoding(1252);

        static T Nul<T>() where T : PBValue => (T)PBValue.NullOf(typeof(T));
        static bool AnyNull(params object[] values) { foreach (object v in values) if (PBValue.IsNullRef(v)) return true; return false; }
        static object Unwrap(object o) => o is PBAny a ? Unwrap(a.Value) : o;

        // ---- null, validity, copies, arrays -------------------------------------------------------

        public static PBBoolean IsNull(object value) => new PBBoolean(PBValue.IsNullRef(value));

        /// <summary>True when the object exists: not null and not destroyed.</summary>
        public static PBBoolean IsValid(object obj)
        {
            obj = Unwrap(obj);
            return new PBBoolean(obj != null && !(obj is PBPowerObject p && p.IsDestroyed));
        }

        /// <summary>A copy with value semantics, as a structure assignment makes: structures and
        /// arrays are copied with every value, structure and array they hold; objects (references
        /// in PowerBuilder) are returned as they are.</summary>
        public static T PBClone<T>(T value) => (T)Copy(value);

        static object Copy(object o)
        {
            switch (o)
            {
                case PBStructure s:
                    object c = s.Clone();
                    foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        object v = f.GetValue(c);
                        if (v is IPBValue || v is PBStructure || v is PBArray) f.SetValue(c, Copy(v));
                    }
                    return c;
                case PBArray a:
                    PBArray copy = (PBArray)a.Clone();
                    for (int i = copy.LowerBound(); i <= copy.UpperBound(); i++) copy[i] = Copy(copy[i]);
                    return copy;
                case PBAny any: return new PBAny(Copy(any.Value));
                case PBValue v: return PBValue.FromNative(v.GetType(), v);
                default: return o;
            }
        }

        public static PBLong UpperBound(object array)
        {
            object a = Unwrap(array);
            if (a is PBArray pa) return pa.UpperBound();
            if (a is Array na) return na.Length;
            return -1;
        }

        // ---- strings -------------------------------------------------------------------------------

        public static PBLong Len(PBString s) => AnyNull(s) ? Nul<PBLong>() : s.Value.Length;
        public static PBLong Len(PBBlob b) => AnyNull(b) ? Nul<PBLong>() : b.Value.Length;

        public static PBString Upper(PBString s) => AnyNull(s) ? Nul<PBString>() : s.Value.ToUpperInvariant();
        public static PBString Lower(PBString s) => AnyNull(s) ? Nul<PBString>() : s.Value.ToLowerInvariant();
        // Trim removes the space character (not tabs or line ends), as PowerBuilder's Trim does.
        public static PBString Trim(PBString s) => AnyNull(s) ? Nul<PBString>() : s.Value.Trim(' ');
        public static PBString LeftTrim(PBString s) => AnyNull(s) ? Nul<PBString>() : s.Value.TrimStart(' ');
        public static PBString Space(PBLong n) => AnyNull(n) ? Nul<PBString>() : new string(' ', Math.Max(0, n.Value));

        public static PBString Reverse(PBString s)
        {
            if (AnyNull(s)) return Nul<PBString>();
            char[] c = s.Value.ToCharArray();
            Array.Reverse(c);
            return new string(c);
        }

        /// <summary>First letter of each word upper case, the other letters lower case; words are
        /// separated by white space.</summary>
        public static PBString WordCap(PBString s)
        {
            if (AnyNull(s)) return Nul<PBString>();
            char[] c = s.Value.ToLowerInvariant().ToCharArray();
            for (int i = 0; i < c.Length; i++)
                if (i == 0 || char.IsWhiteSpace(c[i - 1])) c[i] = char.ToUpperInvariant(c[i]);
            return new string(c);
        }

        public static PBString Left(PBString s, PBLong n)
        {
            if (AnyNull(s, n)) return Nul<PBString>();
            return s.Value.Substring(0, Math.Max(0, Math.Min(n.Value, s.Value.Length)));
        }

        public static PBString Right(PBString s, PBLong n)
        {
            if (AnyNull(s, n)) return Nul<PBString>();
            int k = Math.Max(0, Math.Min(n.Value, s.Value.Length));
            return s.Value.Substring(s.Value.Length - k);
        }

        public static PBString Mid(PBString s, PBLong start)
        {
            if (AnyNull(s, start)) return Nul<PBString>();
            return Mid(s.Value, start.Value, int.MaxValue);
        }

        public static PBString Mid(PBString s, PBLong start, PBLong length)
        {
            if (AnyNull(s, start, length)) return Nul<PBString>();
            return Mid(s.Value, start.Value, length.Value);
        }

        // Characters from start (1-based); "" when start is before the string or past its end.
        static string Mid(string s, int start, int length)
        {
            if (start < 1 || start > s.Length || length <= 0) return "";
            return s.Substring(start - 1, (int)Math.Min((long)length, s.Length - start + 1));
        }

        /// <summary>Position (1-based) of s2 in s1 from start; 0 when not found.</summary>
        public static PBLong Pos(PBString s1, PBString s2) => Pos(s1, s2, 1);

        public static PBLong Pos(PBString s1, PBString s2, PBLong start)
        {
            if (AnyNull(s1, s2, start)) return Nul<PBLong>();
            string a = s1.Value, b = s2.Value;
            int from = start.Value;
            // a start outside the string (0 included) finds nothing
            if (b.Length == 0 || from < 1 || from > a.Length) return 0;
            return a.IndexOf(b, from - 1, StringComparison.Ordinal) + 1;
        }

        /// <summary>Position (1-based) of the last occurrence of s2 in s1; 0 when not found.</summary>
        public static PBLong LastPos(PBString s1, PBString s2)
        {
            if (AnyNull(s1, s2)) return Nul<PBLong>();
            if (s2.Value.Length == 0) return 0;
            return s1.Value.LastIndexOf(s2.Value, StringComparison.Ordinal) + 1;
        }

        /// <summary>Replaces n characters of s1 from start with s2 (start past the end appends).</summary>
        public static PBString Replace(PBString s1, PBLong start, PBLong n, PBString s2)
        {
            if (AnyNull(s1, start, n, s2)) return Nul<PBString>();
            string a = s1.Value;
            int from = Math.Min(Math.Max(1, start.Value), a.Length + 1) - 1;
            int count = Math.Max(0, Math.Min(n.Value, a.Length - from));
            return a.Substring(0, from) + s2.Value + a.Substring(from + count);
        }

        /// <summary>PowerBuilder pattern match. Its metacharacters (^ $ . [ ] * + ? \) mean what they
        /// mean in a .NET regular expression; the ones PowerBuilder lacks are literal. An invalid
        /// pattern gives false.</summary>
        public static PBBoolean Match(PBString s, PBString pattern)
        {
            if (AnyNull(s, pattern)) return Nul<PBBoolean>();
            string p = Regex.Replace(pattern.Value, @"\\.|[{}()|]", m => m.Value.Length == 1 ? "\\" + m.Value : m.Value);
            try { return Regex.IsMatch(s.Value, p); }
            catch (ArgumentException) { return false; }
        }

        public static PBUInt Asc(PBString s) => AnyNull(s) ? Nul<PBUInt>() : (ushort)(s.Value.Length == 0 ? 0 : s.Value[0]);

        /// <summary>The ANSI (code page 1252) code of the first character.</summary>
        public static PBInt AscA(PBString s) => AnyNull(s) ? Nul<PBInt>() : (s.Value.Length == 0 ? 0 : Ansi.GetBytes(s.Value.Substring(0, 1))[0]);

        /// <summary>The character whose ANSI (code page 1252) code is n.</summary>
        public static PBChar CharA(object n)
        {
            object v = PBValue.Native(n);
            if (v == null) return Nul<PBChar>();
            return Ansi.GetChars(new[] { unchecked((byte)PBValue.ToInteger(v)) })[0];
        }

        // ---- conversions ---------------------------------------------------------------------------

        public static PBString String(object value) => Text(value, null);

        public static PBString String(object value, PBString format)
        {
            if (AnyNull(format)) return Nul<PBString>();
            return Text(value, format.Value);
        }

        public static PBString String(PBBlob blob, PBEncodingValue encoding)
        {
            if (AnyNull(blob, encoding)) return Nul<PBString>();
            return EncodingOf(encoding).GetString(blob.Value);
        }

        static PBString Text(object value, string format)
        {
            value = Unwrap(value);
            if (PBValue.IsNullRef(value)) return Nul<PBString>();
            if (value is PBDate d) return FormatDate(d.Value, format ?? DefaultDate);
            if (value is PBTime t) return FormatDate(t.Value, format ?? DefaultTime);
            if (value is PBDateTime dt) return FormatDate(dt.Value, format ?? DefaultDate + " " + DefaultTime);
            object n = PBValue.Native(value);
            if (n is System.DateTime x) return FormatDate(x, format ?? DefaultDate + " " + DefaultTime);
            if (format == null || n is string || n is bool || n is char || n is byte[]) return PBValue.ToText(n);
            return n is double || n is float ? Convert.ToDouble(n).ToString(format, Inv) : PBValue.ToDecimal(n).ToString(format, Inv);
        }

        /// <summary>Applies a PowerBuilder date/time display format: d dd ddd dddd, m mm mmm mmmm
        /// (minutes after h or before s), yy yyyy, h hh, s ss, f (fractions), AM/PM or A/P (12-hour
        /// clock, written in the mask's case), "quoted" and \escaped text; the rest is literal.</summary>
        static string FormatDate(System.DateTime d, string mask)
        {
            var parts = new List<KeyValuePair<char, string>>();
            for (int i = 0; i < mask.Length;)
            {
                char c = mask[i], l = char.ToLowerInvariant(c);
                if (c == '"')
                {
                    int j = mask.IndexOf('"', i + 1);
                    if (j < 0) j = mask.Length;
                    parts.Add(new KeyValuePair<char, string>('\0', mask.Substring(i + 1, j - i - 1)));
                    i = j + 1;
                }
                else if (c == '\\' && i + 1 < mask.Length) { parts.Add(new KeyValuePair<char, string>('\0', mask.Substring(i + 1, 1))); i += 2; }
                else if (string.Compare(mask, i, "am/pm", 0, 5, true, Inv) == 0) { parts.Add(new KeyValuePair<char, string>('a', mask.Substring(i, 5))); i += 5; }
                else if (string.Compare(mask, i, "a/p", 0, 3, true, Inv) == 0) { parts.Add(new KeyValuePair<char, string>('a', mask.Substring(i, 3))); i += 3; }
                else if ("dmyhsf".IndexOf(l) >= 0)
                {
                    int j = i;
                    while (j < mask.Length && char.ToLowerInvariant(mask[j]) == l) j++;
                    parts.Add(new KeyValuePair<char, string>(l, mask.Substring(i, j - i)));
                    i = j;
                }
                else { parts.Add(new KeyValuePair<char, string>('\0', c.ToString())); i++; }
            }
            bool twelve = parts.Exists(p => p.Key == 'a');
            var sb = new StringBuilder();
            for (int k = 0; k < parts.Count; k++)
            {
                string t = parts[k].Value;
                int n = t.Length;
                switch (parts[k].Key)
                {
                    case 'd':
                        sb.Append(n == 1 ? d.Day.ToString(Inv) : n == 2 ? d.Day.ToString("00", Inv) : d.ToString(n == 3 ? "ddd" : "dddd", Inv));
                        break;
                    case 'm':
                        if (Near(parts, k, -1) == 'h' || Near(parts, k, 1) == 's') sb.Append(d.Minute.ToString(n == 1 ? "0" : "00", Inv));
                        else sb.Append(n <= 2 ? d.Month.ToString(n == 1 ? "0" : "00", Inv) : d.ToString(n == 3 ? "MMM" : "MMMM", Inv));
                        break;
                    case 'y': sb.Append(n <= 2 ? (d.Year % 100).ToString("00", Inv) : d.Year.ToString("0000", Inv)); break;
                    case 'h':
                        int h = twelve ? (d.Hour % 12 == 0 ? 12 : d.Hour % 12) : d.Hour;
                        sb.Append(h.ToString(n == 1 ? "0" : "00", Inv));
                        break;
                    case 's': sb.Append(d.Second.ToString(n == 1 ? "0" : "00", Inv)); break;
                    case 'f': sb.Append((d.Ticks % TimeSpan.TicksPerSecond).ToString("0000000", Inv).Substring(0, Math.Min(n, 7))); break;
                    case 'a':
                        int slash = t.IndexOf('/');
                        sb.Append(d.Hour < 12 ? t.Substring(0, slash) : t.Substring(slash + 1));
                        break;
                    default: sb.Append(t); break;
                }
            }
            return sb.ToString();
        }

        // The kind of the nearest date/time part before (step -1) or after (step 1) part k.
        static char Near(List<KeyValuePair<char, string>> parts, int k, int step)
        {
            for (int i = k + step; i >= 0 && i < parts.Count; i += step)
                if (parts[i].Key != '\0') return parts[i].Key;
            return '\0';
        }

        public static PBLong Long(object value)
        {
            object n = PBValue.Native(value);
            return n == null ? Nul<PBLong>() : unchecked((int)Whole(n));
        }

        public static PBInt Integer(object value)
        {
            object n = PBValue.Native(value);
            return n == null ? Nul<PBInt>() : unchecked((short)Whole(n));
        }

        public static PBDecimal Dec(object value)
        {
            object n = PBValue.Native(value);
            return n == null ? Nul<PBDecimal>() : new PBDecimal(n is string s && !IsNumber(s) ? 0m : PBValue.ToDecimal(n));
        }

        // A string that is not a number converts to 0.
        static long Whole(object n) => n is string s && !IsNumber(s) ? 0 : PBValue.ToInteger(n);

        static readonly Regex NumberRx = new Regex(@"^\s*[+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?\s*$");
        static bool IsNumber(string s) => NumberRx.IsMatch(s);

        public static PBBoolean IsNumber(PBString s) => AnyNull(s) ? Nul<PBBoolean>() : IsNumber(s.Value);

        // ---- dates and times -----------------------------------------------------------------------

        // A date is day-month-year, year-month-day (four-digit year first) or month-name first;
        // the month may be a number or an English name; separators - / . space or comma; an
        // optional time follows after a space or T. Two-digit years 00-49 are 20xx, 50-99 19xx.
        static readonly Regex DateRx = new Regex(@"^\s*(?<a>\d{1,4}|[A-Za-z]{3,})[-/. ]+(?<b>\d{1,2}|[A-Za-z]{3,})[-/., ]+(?<c>\d{1,4})(?:(?:\s+|T)(?<t>.+?))?\s*$");
        static readonly Regex TimeRx = new Regex(@"^\s*(?<h>\d{1,2}):(?<m>\d{1,2})(?::(?<s>\d{1,2})(?:[.:](?<f>\d{1,6}))?)?\s*(?<ap>[AaPp][Mm])?\s*$");

        static bool ParseDate(string s, out System.DateTime date, out string time)
        {
            date = BaseDate;
            time = null;
            System.Text.RegularExpressions.Match m = DateRx.Match(s);
            if (!m.Success) return false;
            string a = m.Groups["a"].Value, b = m.Groups["b"].Value, c = m.Groups["c"].Value;
            string y, mo, d;
            if (a.Length == 4 && char.IsDigit(a[0])) { y = a; mo = b; d = c; }
            else if (char.IsLetter(a[0])) { mo = a; d = b; y = c; }
            else { d = a; mo = b; y = c; }
            int month = char.IsLetter(mo[0]) ? MonthOf(mo) : int.Parse(mo, Inv);
            int year = int.Parse(y, Inv), day = d.Length <= 2 && char.IsDigit(d[0]) ? int.Parse(d, Inv) : 0;
            if (y.Length <= 2) year += year < 50 ? 2000 : 1900;
            if (month < 1 || month > 12 || year < 1 || day < 1 || day > System.DateTime.DaysInMonth(year, month)) return false;
            date = new System.DateTime(year, month, day);
            time = m.Groups["t"].Success ? m.Groups["t"].Value : null;
            return true;
        }

        static int MonthOf(string name)
        {
            string[] names = Inv.DateTimeFormat.MonthNames;
            for (int i = 0; i < 12; i++)
                if (names[i].StartsWith(name, StringComparison.OrdinalIgnoreCase) && name.Length >= 3) return i + 1;
            return 0;
        }

        static bool ParseTime(string s, out TimeSpan time)
        {
            time = TimeSpan.Zero;
            System.Text.RegularExpressions.Match m = TimeRx.Match(s);
            if (!m.Success) return false;
            int h = int.Parse(m.Groups["h"].Value, Inv), mi = int.Parse(m.Groups["m"].Value, Inv);
            int sec = m.Groups["s"].Success ? int.Parse(m.Groups["s"].Value, Inv) : 0;
            long ticks = m.Groups["f"].Success ? long.Parse(m.Groups["f"].Value.PadRight(7, '0'), Inv) : 0;
            if (m.Groups["ap"].Success)
            {
                if (h < 1 || h > 12) return false;
                h = h % 12 + (char.ToLowerInvariant(m.Groups["ap"].Value[0]) == 'p' ? 12 : 0);
            }
            if (h > 23 || mi > 59 || sec > 59) return false;
            time = new TimeSpan(h, mi, sec) + TimeSpan.FromTicks(ticks);
            return true;
        }

        // A date-time string: a date with an optional valid time.
        static bool ParseDateTime(string s, out System.DateTime value)
        {
            value = BaseDate;
            if (!ParseDate(s, out System.DateTime d, out string t)) return false;
            TimeSpan time = TimeSpan.Zero;
            if (t != null && !ParseTime(t, out time)) return false;
            value = d + time;
            return true;
        }

        public static PBBoolean IsDate(PBString s) => AnyNull(s) ? Nul<PBBoolean>() : ParseDate(s.Value, out _, out string t) && t == null;
        public static PBBoolean IsTime(PBString s) => AnyNull(s) ? Nul<PBBoolean>() : ParseTime(s.Value, out _);

        /// <summary>The date of a date, datetime or string (1900-01-01 when the string is no date).</summary>
        public static PBDate Date(object value)
        {
            value = Unwrap(value);
            if (PBValue.IsNullRef(value)) return Nul<PBDate>();
            if (value is PBDate || value is PBDateTime) return new PBDate((System.DateTime)PBValue.Native(value));
            object n = PBValue.Native(value);
            if (n is System.DateTime x) return new PBDate(x);
            return new PBDate(ParseDateTime(PBValue.ToText(n), out System.DateTime d) ? d : BaseDate);
        }

        public static PBDate Date(PBLong year, PBLong month, PBLong day)
        {
            if (AnyNull(year, month, day)) return Nul<PBDate>();
            int y = year.Value, m = month.Value, d = day.Value;
            bool ok = y >= 1 && y <= 9999 && m >= 1 && m <= 12 && d >= 1 && d <= System.DateTime.DaysInMonth(y, m);
            return new PBDate(ok ? new System.DateTime(y, m, d) : BaseDate);
        }

        /// <summary>The time of a time, datetime or string (00:00:00 when the string is no time).</summary>
        public static PBTime Time(object value)
        {
            value = Unwrap(value);
            if (PBValue.IsNullRef(value)) return Nul<PBTime>();
            object n = PBValue.Native(value);
            if (n is System.DateTime x) return new PBTime(x);
            string s = PBValue.ToText(n);
            if (ParseTime(s, out TimeSpan t)) return new PBTime(BaseDate + t);
            return new PBTime(ParseDateTime(s, out System.DateTime dt) ? dt : BaseDate);
        }

        public static PBTime Time(PBLong hour, PBLong minute, PBLong second)
        {
            if (AnyNull(hour, minute, second)) return Nul<PBTime>();
            int h = hour.Value, m = minute.Value, s = second.Value;
            bool ok = h >= 0 && h <= 23 && m >= 0 && m <= 59 && s >= 0 && s <= 59;
            return new PBTime(ok ? BaseDate.Add(new TimeSpan(h, m, s)) : BaseDate);
        }

        /// <summary>The datetime of a date (at 00:00:00), a datetime or a string.</summary>
        public static PBDateTime DateTime(object value)
        {
            value = Unwrap(value);
            if (PBValue.IsNullRef(value)) return Nul<PBDateTime>();
            object n = PBValue.Native(value);
            if (n is System.DateTime x) return new PBDateTime(x);
            return new PBDateTime(ParseDateTime(PBValue.ToText(n), out System.DateTime d) ? d : BaseDate);
        }

        public static PBDateTime DateTime(PBDate date, PBTime time)
        {
            if (AnyNull(date, time)) return Nul<PBDateTime>();
            return new PBDateTime(date.Value.Date + time.Value.TimeOfDay);
        }

        public static PBDate Today() => new PBDate(System.DateTime.Today);
        public static PBTime Now() => new PBTime(System.DateTime.Now);

        public static PBInt Year(PBDate d) => AnyNull(d) ? Nul<PBInt>() : d.Value.Year;
        public static PBInt Month(PBDate d) => AnyNull(d) ? Nul<PBInt>() : d.Value.Month;
        public static PBInt Day(PBDate d) => AnyNull(d) ? Nul<PBInt>() : d.Value.Day;
        public static PBInt Hour(PBTime t) => AnyNull(t) ? Nul<PBInt>() : t.Value.Hour;
        public static PBInt Minute(PBTime t) => AnyNull(t) ? Nul<PBInt>() : t.Value.Minute;
        public static PBInt Second(PBTime t) => AnyNull(t) ? Nul<PBInt>() : t.Value.Second;

        /// <summary>Day of the week, 1 = Sunday ... 7 = Saturday.</summary>
        public static PBInt DayNumber(PBDate d) => AnyNull(d) ? Nul<PBInt>() : (int)d.Value.DayOfWeek + 1;
        public static PBString DayName(PBDate d) => AnyNull(d) ? Nul<PBString>() : Inv.DateTimeFormat.GetDayName(d.Value.DayOfWeek);

        public static PBDate RelativeDate(PBDate d, PBLong n) => AnyNull(d, n) ? Nul<PBDate>() : new PBDate(d.Value.AddDays(n.Value));
        public static PBLong DaysAfter(PBDate d1, PBDate d2) => AnyNull(d1, d2) ? Nul<PBLong>() : (int)(d2.Value.Date - d1.Value.Date).TotalDays;

        /// <summary>The time n seconds after t, kept within the day (00:00:00 to 23:59:59).</summary>
        public static PBTime RelativeTime(PBTime t, PBLong n)
        {
            if (AnyNull(t, n)) return Nul<PBTime>();
            double s = Math.Max(0, Math.Min(86399, Math.Floor(t.Value.TimeOfDay.TotalSeconds) + n.Value));
            return new PBTime(BaseDate.AddSeconds(s));
        }

        public static PBLong SecondsAfter(PBTime t1, PBTime t2)
            => AnyNull(t1, t2) ? Nul<PBLong>() : (int)(t2.Value.TimeOfDay - t1.Value.TimeOfDay).TotalSeconds;

        // ---- numbers -------------------------------------------------------------------------------

        public static PBDouble Mod(PBDouble x, PBDouble y) => AnyNull(x, y) ? Nul<PBDouble>() : new PBDouble(x.Value % y.Value);
        public static PBDouble Abs(PBDouble x) => AnyNull(x) ? Nul<PBDouble>() : new PBDouble(Math.Abs(x.Value));
        public static PBLong Abs(PBLong x) => AnyNull(x) ? Nul<PBLong>() : Math.Abs(x.Value);
        public static PBInt Sign(PBDouble x) => AnyNull(x) ? Nul<PBInt>() : Math.Sign(x.Value);
        public static PBInt Sign(PBLong x) => AnyNull(x) ? Nul<PBInt>() : Math.Sign(x.Value);
        /// <summary>The largest whole number less than or equal to x.</summary>
        public static PBInt Int(PBDouble x) => AnyNull(x) ? Nul<PBInt>() : unchecked((short)Math.Floor(x.Value));
        /// <summary>x cut to n decimal places, without rounding.</summary>
        public static PBDouble Truncate(PBDouble x, PBInt n)
            => AnyNull(x, n) ? Nul<PBDouble>() : new PBDouble(Math.Truncate(x.Value * Math.Pow(10, n.Value)) / Math.Pow(10, n.Value));

        static Random random = new Random();

        /// <summary>A random whole number from 1 to n.</summary>
        public static PBLong Rand(PBLong n)
        {
            if (AnyNull(n)) return Nul<PBLong>();
            lock (random) return random.Next(1, Math.Max(1, n.Value) + 1);
        }

        /// <summary>Seeds Rand: 0 takes the seed from the clock.</summary>
        public static PBInt Randomize(PBLong n)
        {
            if (AnyNull(n)) return Nul<PBInt>();
            random = n.Value == 0 ? new Random() : new Random(n.Value);
            return 1;
        }

        public static PBLong RGB(PBLong red, PBLong green, PBLong blue)
            => AnyNull(red, green, blue) ? Nul<PBLong>() : red.Value + 256 * green.Value + 65536 * blue.Value;

        public static void Sleep(PBLong seconds)
        {
            if (!AnyNull(seconds)) System.Threading.Thread.Sleep(Math.Max(0, seconds.Value) * 1000);
        }

        // ---- blobs ---------------------------------------------------------------------------------

        static Encoding EncodingOf(PBEncodingValue e)
        {
            switch (e.Value)
            {
                case PBEncoding.UTF8: return new UTF8Encoding(false);
                case PBEncoding.UTF16LE: return Encoding.Unicode;
                case PBEncoding.UTF16BE: return Encoding.BigEndianUnicode;
                default: return Ansi;
            }
        }

        /// <summary>The string's bytes, UTF-16LE unless an encoding is given.</summary>
        public static PBBlob Blob(PBString s) => AnyNull(s) ? Nul<PBBlob>() : new PBBlob(Encoding.Unicode.GetBytes(s.Value));

        public static PBBlob Blob(PBString s, PBEncodingValue encoding)
            => AnyNull(s, encoding) ? Nul<PBBlob>() : new PBBlob(EncodingOf(encoding).GetBytes(s.Value));

        /// <summary>Byte n (1-based) of the blob into b: 1, or -1 past the end (b untouched).</summary>
        public static PBInt GetByte(PBBlob blob, PBULong n, ref PBByte b)
        {
            if (AnyNull(blob, n)) return Nul<PBInt>();
            if (n.Value < 1 || n.Value > blob.Value.Length) return -1;
            b = blob.Value[n.Value - 1];
            return 1;
        }

        // ---- the user interface of a web service ---------------------------------------------------

        // Until the code sets one, the pointer is the default arrow (the enumeration's zero value).
        static PBPointerValue pointer = new PBPointerValue(default(PBPointer));

        /// <summary>Sets the mouse pointer (nothing to show in a service) and returns the previous one.</summary>
        public static PBPointerValue SetPointer(PBPointerValue type)
        {
            PBPointerValue previous = pointer;
            pointer = type;
            return previous;
        }

        const string ErrorLog = @"c:\ralririx.log";

        /// <summary>No dialog in a web service: the title and text go to the error log; returns 1
        /// (the OK button).</summary>
        public static PBInt MessageBox(object title, object text) => MessageBox(title, text, null);

        public static PBInt MessageBox(object title, object text, object icon)
        {
            string line = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", Inv) + " " + Text(title, null).Value + ": " + Text(text, null).Value + "\r\n";
            lock (files) File.AppendAllText(PBDrive.Map(ErrorLog), line, Ansi);
            return 1;
        }

        // ---- profile (INI) files -------------------------------------------------------------------

        /// <summary>The value of key in [section] of an INI file (names compare without case), or
        /// the default when the file, section or key is missing.</summary>
        public static PBString ProfileString(PBString file, PBString section, PBString key, PBString defaultValue)
        {
            if (AnyNull(file, section, key, defaultValue)) return Nul<PBString>();
            string path = PBDrive.Map(file.Value);
            if (!File.Exists(path)) return defaultValue.Value;
            string[] lines = File.ReadAllLines(path, Ansi);
            int at = FindKey(lines, FindSection(lines, section.Value), key.Value);
            if (at < 0) return defaultValue.Value;
            string l = lines[at];
            return l.Substring(l.IndexOf('=') + 1).Trim();
        }

        /// <summary>Writes key=value into [section] of an INI file, adding the section, key or file as
        /// needed: 1, or -1 when the file cannot be written.</summary>
        public static PBInt SetProfileString(PBString file, PBString section, PBString key, PBString value)
        {
            if (AnyNull(file, section, key, value)) return Nul<PBInt>();
            string path = PBDrive.Map(file.Value);
            try
            {
                var lines = new List<string>(File.Exists(path) ? File.ReadAllLines(path, Ansi) : new string[0]);
                string entry = key.Value + "=" + value.Value;
                int sec = FindSection(lines.ToArray(), section.Value);
                int at = FindKey(lines.ToArray(), sec, key.Value);
                if (at >= 0) lines[at] = lines[at].Substring(0, lines[at].IndexOf('=') + 1) + value.Value;
                else if (sec < 0) { lines.Add("[" + section.Value + "]"); lines.Add(entry); }
                else
                {
                    int last = sec;
                    for (int i = sec + 1; i < lines.Count && !lines[i].TrimStart().StartsWith("["); i++)
                        if (lines[i].Trim().Length > 0) last = i;
                    lines.Insert(last + 1, entry);
                }
                File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n", Ansi);
                return 1;
            }
            catch (IOException) { return -1; }
            catch (UnauthorizedAccessException) { return -1; }
        }

        static int FindSection(string[] lines, string section)
        {
            for (int i = 0; i < lines.Length; i++)
            {
                string l = lines[i].Trim();
                if (l.StartsWith("[") && l.EndsWith("]") && string.Equals(l.Substring(1, l.Length - 2).Trim(), section.Trim(), StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        static int FindKey(string[] lines, int section, string key)
        {
            if (section < 0) return -1;
            for (int i = section + 1; i < lines.Length; i++)
            {
                string l = lines[i].Trim();
                if (l.StartsWith("[")) break;
                int eq = l.IndexOf('=');
                if (!l.StartsWith(";") && eq > 0 && string.Equals(l.Substring(0, eq).Trim(), key.Trim(), StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        // ---- files ---------------------------------------------------------------------------------

        class OpenFile
        {
            public FileStream Stream;
            public bool LineMode;
        }

        static readonly Dictionary<int, OpenFile> files = new Dictionary<int, OpenFile>();

        /// <summary>Opens a file: its number, or -1 when it cannot be opened. Without the last three
        /// arguments: read access, read and write locked. Writing creates the file; Append! writes at
        /// its end, Replace! empties it first.</summary>
        public static PBInt FileOpen(PBString name, PBFileModeValue mode)
            => AnyNull(name, mode) ? Nul<PBInt>() : Open(name.Value, mode.Value == PBFileMode.LineMode, false, FileShare.None, false);

        public static PBInt FileOpen(PBString name, PBFileModeValue mode, PBFileAccessValue access, PBFileLockValue fileLock, PBWriteModeValue writeMode)
        {
            if (AnyNull(name, mode, access, fileLock, writeMode)) return Nul<PBInt>();
            FileShare share = fileLock.Value == PBFileLock.Shared ? FileShare.ReadWrite : fileLock.Value == PBFileLock.LockWrite ? FileShare.Read : FileShare.None;
            return Open(name.Value, mode.Value == PBFileMode.LineMode, access.Value == PBFileAccess.Write, share, writeMode.Value == PBWriteMode.Append);
        }

        static int Open(string name, bool lineMode, bool write, FileShare share, bool append)
        {
            FileStream fs;
            try { fs = new FileStream(PBDrive.Map(name), !write ? FileMode.Open : append ? FileMode.Append : FileMode.Create, write ? FileAccess.Write : FileAccess.Read, share); }
            catch (IOException) { return -1; }
            catch (UnauthorizedAccessException) { return -1; }
            lock (files)
            {
                int n = 1;
                while (files.ContainsKey(n)) n++;
                files[n] = new OpenFile { Stream = fs, LineMode = lineMode };
                return n;
            }
        }

        static OpenFile Find(PBLong file)
        {
            lock (files) return files.TryGetValue(file.Value, out OpenFile f) ? f : null;
        }

        public static PBInt FileClose(PBLong file)
        {
            if (AnyNull(file)) return Nul<PBInt>();
            OpenFile f = Find(file);
            if (f == null) return -1;
            lock (files) files.Remove(file.Value);
            f.Stream.Dispose();
            return 1;
        }

        // Writes the bytes (and a line end in line mode): the count written, or -1.
        static int Write(PBLong file, byte[] bytes)
        {
            OpenFile f = Find(file);
            if (f == null || !f.Stream.CanWrite) return -1;
            f.Stream.Write(bytes, 0, bytes.Length);
            if (f.LineMode) f.Stream.Write(new byte[] { 13, 10 }, 0, 2);
            f.Stream.Flush();
            return bytes.Length;
        }

        /// <summary>Writes a string (ANSI) or a blob; in line mode a line end follows.</summary>
        public static PBInt FileWrite(PBLong file, PBString s) => AnyNull(file, s) ? Nul<PBInt>() : Write(file, Ansi.GetBytes(s.Value));
        public static PBInt FileWrite(PBLong file, PBBlob b) => AnyNull(file, b) ? Nul<PBInt>() : Write(file, b.Value);
        public static PBLong FileWriteEx(PBLong file, PBBlob b) => AnyNull(file, b) ? Nul<PBLong>() : Write(file, b.Value);

        /// <summary>Reads into the blob: in stream mode the rest of the file, in line mode the next
        /// line. The count of bytes read, -100 at the end of the file, -1 on error.</summary>
        public static PBLong FileReadEx(PBLong file, ref PBBlob b)
        {
            if (AnyNull(file)) return Nul<PBLong>();
            OpenFile f = Find(file);
            if (f == null || !f.Stream.CanRead) return -1;
            var read = new MemoryStream();
            int c;
            while ((c = f.Stream.ReadByte()) >= 0)
            {
                if (f.LineMode && c == 10) break;
                read.WriteByte((byte)c);
            }
            if (c < 0 && read.Length == 0) return -100;
            byte[] bytes = read.ToArray();
            if (f.LineMode && bytes.Length > 0 && bytes[bytes.Length - 1] == 13) Array.Resize(ref bytes, bytes.Length - 1);
            b = new PBBlob(bytes);
            return bytes.Length;
        }

        public static PBBoolean FileExists(PBString name) => AnyNull(name) ? Nul<PBBoolean>() : File.Exists(PBDrive.Map(name.Value));
        public static PBBoolean DirectoryExists(PBString name) => AnyNull(name) ? Nul<PBBoolean>() : Directory.Exists(PBDrive.Map(name.Value));

        public static PBBoolean FileDelete(PBString name)
        {
            if (AnyNull(name)) return Nul<PBBoolean>();
            string path = PBDrive.Map(name.Value);
            if (!File.Exists(path)) return false;
            try { File.Delete(path); return true; }
            catch (IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
        }

        /// <summary>The length of the file in bytes, or -1 when it does not exist.</summary>
        public static PBLongLong FileLength64(PBString name)
        {
            if (AnyNull(name)) return Nul<PBLongLong>();
            var info = new FileInfo(PBDrive.Map(name.Value));
            return info.Exists ? info.Length : -1L;
        }
    }
}
