// Stand-in for the PowerBuilder .NET runtime: the value types (strings, booleans, dates, blobs, PBAny)
// with PowerBuilder semantics: every value may be null, an expression with a null operand is null,
// comparisons give a PBBoolean and a null PBBoolean is not true. The numeric types are in
// Numbers.cs. Values are reference types; operators always return new objects.
using System;
using System.Globalization;
using System.Text;

namespace Sybase.PowerBuilder
{
    public interface IPBValue
    {
        bool IsNull();
        object ToNative();
    }

    /// <summary>Base of the scalar values. `new PBValue(x)` wraps a variable as a host-variable
    /// marker of the fluent SQL helpers.</summary>
    public class PBValue : IPBValue
    {
        protected bool isNull;
        readonly IPBValue wrapped;

        protected PBValue() { }
        public PBValue(IPBValue value) { wrapped = value; }

        public IPBValue Wrapped => wrapped;
        public virtual bool IsNull() => wrapped != null ? wrapped.IsNull() : isNull;
        public virtual object ToNative() => wrapped?.ToNative();
        protected internal virtual void SetNullValue() { isNull = true; }
        public bool Null => IsNull();
        /// <summary>A copy of the value.</summary>
        public virtual object Clone() => MemberwiseClone();
        public virtual PBDataType PBType => PBDataType.String;
        public override string ToString() => Convert.ToString(ToNative(), CultureInfo.InvariantCulture);

        public static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        internal static readonly DateTime BaseDate = new DateTime(1900, 1, 1);

        /// <summary>True for a C# null, a PowerBuilder null value, or a PBAny holding either.</summary>
        public static bool IsNullRef(object o)
        {
            if (o == null || o is DBNull) return true;
            if (o is PBAny a) return IsNullRef(a.Value);
            if (o is IPBValue v) return v.IsNull();
            return false;
        }

        /// <summary>Unwraps PBAny and PB values down to the .NET value (null for PB null).</summary>
        public static object Native(object o)
        {
            if (o is PBAny a) return Native(a.Value);
            if (o is IPBValue v) return v.IsNull() ? null : v.ToNative();
            return o is DBNull ? null : o;
        }

        public static IPBValue NullOf(Type pbType)
        {
            IPBValue v = CreateDefault(pbType);
            if (v is PBValue p) p.SetNullValue();
            else if (v is PBAny a) a.Value = null;
            return v;
        }

        static IPBValue CreateDefault(Type pbType)
        {
            if (pbType == null || pbType == typeof(PBAny) || pbType == typeof(object) || pbType == typeof(IPBValue) || pbType == typeof(PBValue))
                return new PBAny(null);
            return (IPBValue)Activator.CreateInstance(pbType);
        }

        /// <summary>PBValue.CreateInstance(typeof(X)): the initial value of a value type, or a new
        /// object through the session for anything else.</summary>
        public static object CreateInstance(Type t)
        {
            if (typeof(IPBValue).IsAssignableFrom(t)) return CreateDefault(t);
            return ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(t);
        }

        public static Type TypeFor(PBDataType dt)
        {
            if (dt == PBDataType.String) return typeof(PBString);
            if (dt == PBDataType.Long) return typeof(PBLong);
            if (dt == PBDataType.DateTime) return typeof(PBDateTime);
            if (dt == PBDataType.Int) return typeof(PBInt);
            if (dt == PBDataType.Decimal) return typeof(PBDecimal);
            if (dt == PBDataType.Date) return typeof(PBDate);
            if (dt == PBDataType.Double) return typeof(PBDouble);
            if (dt == PBDataType.PBChar) return typeof(PBChar);
            if (dt == PBDataType.ULONG) return typeof(PBULong);
            return typeof(PBString);
        }

        /// <summary>A value of class pbType made from a .NET or database value, converted as
        /// PowerBuilder converts (null and DBNull give a null value).</summary>
        public static IPBValue FromNative(Type pbType, object value)
        {
            value = Native(value);
            if (pbType == null || pbType == typeof(PBAny) || pbType == typeof(object) || pbType == typeof(IPBValue))
                return new PBAny(value);
            if (value == null) return NullOf(pbType);
            IPBValue r = CreateDefault(pbType);
            if (r is PBValue pv) pv.SetFromNative(value);
            return r;
        }

        /// <summary>Sets this value from a .NET value of any type; overridden per type.</summary>
        protected internal virtual void SetFromNative(object value) { throw new InvalidCastException(); }

        public void Assign(object value)
        {
            object n = Native(value);
            if (n == null) SetNullValue(); else SetFromNative(n);
        }

        /// <summary>SELECT INTO forms that hand no array back: each variable takes its value in
        /// place.</summary>
        internal static void AssignEach(IPBValue[] variables, IPBValue[] values)
        {
            for (int i = 0; i < variables.Length; i++)
                if (!ReferenceEquals(variables[i], values[i]) && variables[i] is PBValue) ((PBValue)variables[i]).Assign(values[i]);
        }

        internal static decimal ToDecimal(object v)
        {
            switch (v)
            {
                case string s: return decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out decimal d) ? d : 0m;
                case bool b: return b ? 1 : 0;
                case DateTime dt: return dt.Ticks;
                case char c: return c;
                case double x: return x > (double)decimal.MaxValue || x < (double)decimal.MinValue ? 0m : (decimal)x;
                case float f: return (decimal)f;
                default: return Convert.ToDecimal(v, Inv);
            }
        }

        internal static double ToDouble(object v)
        {
            switch (v)
            {
                case string s: return double.TryParse(s.Trim(), NumberStyles.Float, Inv, out double d) ? d : 0d;
                case bool b: return b ? 1 : 0;
                case char c: return c;
                default: return Convert.ToDouble(v, Inv);
            }
        }

        /// <summary>PowerBuilder rounds (half away from zero) when a real value becomes an integer.</summary>
        internal static long ToInteger(object v)
        {
            switch (v)
            {
                case long l: return l;
                case int i: return i;
                case short s: return s;
                case byte b: return b;
                case ushort us: return us;
                case uint ui: return ui;
                case double d: return (long)Math.Round(d, MidpointRounding.AwayFromZero);
                case float f: return (long)Math.Round(f, MidpointRounding.AwayFromZero);
                case string s:
                    if (long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out long r)) return r;
                    return (long)Math.Round(ToDecimal(s), MidpointRounding.AwayFromZero);
                default: return (long)Math.Round(ToDecimal(v), MidpointRounding.AwayFromZero);
            }
        }

        static readonly string[] DateFormats = {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd",
            "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy/MM/dd HH:mm:ss", "yyyy/MM/dd", "dd/MM/yyyy HH:mm:ss",
            "dd/MM/yyyy HH:mm", "dd/MM/yyyy", "d/M/yyyy", "yyyyMMdd", "HH:mm:ss.FFFFFFF", "HH:mm:ss", "HH:mm" };

        internal static bool TryDate(object v, out DateTime d)
        {
            switch (v)
            {
                case DateTime dt: d = dt; return true;
                case string s:
                    s = s.Trim();
                    if (DateTime.TryParseExact(s, DateFormats, Inv, DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.NoCurrentDateDefault, out d))
                    {
                        if (d.Year == 1) d = BaseDate.Add(d.TimeOfDay);
                        return true;
                    }
                    return DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d);
                case TimeSpan ts: d = BaseDate.Add(ts); return true;
                default: d = default(DateTime); return false;
            }
        }

        internal static DateTime ToDate(object v) => TryDate(v, out DateTime d) ? d : BaseDate;

        internal static string ToText(object v)
        {
            switch (v)
            {
                case string s: return s;
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss", Inv);
                case bool b: return b ? "true" : "false";
                case byte[] bytes: return Encoding.Unicode.GetString(bytes);
                default: return Convert.ToString(v, Inv);
            }
        }

        internal static PBBoolean Bool(bool? b) => new PBBoolean(b);
    }

    /// <summary>Storage and the members every scalar value type shares.</summary>
    public abstract class PBScalar<TSelf, T> : PBValue where TSelf : PBScalar<TSelf, T>, new()
    {
        protected T v;

        public T Value { get => isNull ? default(T) : v; set { v = value; isNull = false; } }
        public T V => Value;
        public override object ToNative() => isNull ? null : (object)v;
        protected internal override void SetNullValue() { isNull = true; v = default(T); }
        public T GetValue() => Value;
        public new TSelf Clone() => (TSelf)MemberwiseClone();

        public static TSelf DefaultValue => new TSelf();
        public static TSelf Create(T value) { TSelf r = new TSelf(); r.Value = value; return r; }
        public static TSelf init(T value) => Create(value);
        public static PBDataType GetDataType() => new TSelf().PBType;
        public static PBDataType ptype => new TSelf().PBType;
        public static PBDataType type => new TSelf().PBType;
        public static PBDataType DataType => new TSelf().PBType;
        public static PBDataType DefaultPBDataType => new TSelf().PBType;
        public static int PBValueType => (int)new TSelf().PBType;

        protected static TSelf Make(T value) => Create(value);
        protected static TSelf MakeNull() { TSelf r = new TSelf(); r.SetNullValue(); return r; }
        protected static bool AnyNull(TSelf a, TSelf b) => IsNullRef(a) || IsNullRef(b);
        /// <summary>A C# null operand is a variable that holds no value object yet (declared
        /// `= default`, which C# can't initialise): arithmetic, ++/--, conversions between numbers,
        /// ordering, concatenation and the boolean operators read it as its type's initial value (0,
        /// "", false, 1900-01-01), as PowerBuilder reads an unassigned variable. A PowerBuilder null
        /// is a value object set to null.</summary>
        protected static TSelf Read(TSelf a) => (object)a == null ? new TSelf() : a;

        /// <summary>== and != with a C# null operand compare references; otherwise PB rules.</summary>
        protected static PBBoolean Eq(TSelf a, TSelf b, bool equal)
        {
            if ((object)a == null || (object)b == null) return new PBBoolean(((object)a == null && (object)b == null) == equal);
            if (a.IsNull() || b.IsNull()) return new PBBoolean((bool?)null);
            return new PBBoolean(a.Same(b) == equal);
        }

        protected static PBBoolean Cmp(TSelf a, TSelf b, Func<int, bool> test)
        {
            if (AnyNull(a = Read(a), b = Read(b))) return new PBBoolean((bool?)null);
            return new PBBoolean(test(a.CompareTo(b)));
        }

        protected virtual bool Same(TSelf other) => System.Collections.Generic.EqualityComparer<T>.Default.Equals(v, other.v);
        protected virtual int CompareTo(TSelf other) => System.Collections.Generic.Comparer<T>.Default.Compare(v, other.v);

        public PBBoolean op_equal(TSelf other) => Eq((TSelf)this, other, true);
        public PBBoolean op_not_equal(TSelf other) => Eq((TSelf)this, other, false);

        public override bool Equals(object obj)
        {
            if (obj is PBAny a) obj = a.Value;
            else if (obj is T t) obj = Create(t);
            if (!(obj is TSelf o)) return false;
            if (IsNull() || o.IsNull()) return IsNull() && o.IsNull();
            return Same(o);
        }

        public override int GetHashCode() => isNull || v == null ? 0 : v.GetHashCode();
    }

    public class PBString : PBScalar<PBString, string>
    {
        public PBString() { v = ""; }
        public PBString(string value) { if (value == null) isNull = true; else v = value; }
        public override PBDataType PBType => PBDataType.String;
        protected internal override void SetNullValue() { isNull = true; v = null; }
        protected internal override void SetFromNative(object value) { Value = ToText(value); }
        public override string ToString() => Value;
        public int Length => isNull ? 0 : v.Length;
        public new string Value { get => isNull ? null : v; set { v = value; isNull = value == null; } }
        public static PBString MakeString(string value, int length) => new PBString(value);
        public static PBString GetString(PBString value) => value;
        public PBString StringConcatenate(PBString other) => this + other;

        protected override int CompareTo(PBString other) => string.CompareOrdinal(v, other.v);

        public static implicit operator PBString(string s) => new PBString(s);
        public static implicit operator PBString(char c) => new PBString(c.ToString());
        public static implicit operator string(PBString s) => (object)s == null || s.isNull ? null : s.v;
        public static explicit operator PBString(PBChar c) => IsNullRef(c) ? MakeNull() : new PBString(c.Value.ToString());

        public static PBString operator +(PBString a, PBString b) => AnyNull(a = Read(a), b = Read(b)) ? MakeNull() : new PBString(a.v + b.v);
        public static PBBoolean operator ==(PBString a, PBString b) => Eq(a, b, true);
        public static PBBoolean operator !=(PBString a, PBString b) => Eq(a, b, false);
        public static PBBoolean operator <(PBString a, PBString b) => Cmp(a, b, c => c < 0);
        public static PBBoolean operator >(PBString a, PBString b) => Cmp(a, b, c => c > 0);
        public static PBBoolean operator <=(PBString a, PBString b) => Cmp(a, b, c => c <= 0);
        public static PBBoolean operator >=(PBString a, PBString b) => Cmp(a, b, c => c >= 0);
    }

    public class PBChar : PBScalar<PBChar, char>
    {
        public PBChar() { }
        public PBChar(char value) { v = value; }
        public override PBDataType PBType => PBDataType.PBChar;
        protected internal override void SetFromNative(object value)
        {
            string s = value as string;
            Value = s != null ? (s.Length > 0 ? s[0] : '\0') : Convert.ToChar(value is char ? value : (object)(int)ToInteger(value));
        }
        public static implicit operator PBChar(char c) => new PBChar(c);
        public static explicit operator char(PBChar c) => c.Value;
        public static explicit operator PBChar(PBString s) => IsNullRef(s) ? MakeNull() : new PBChar(s.Value.Length > 0 ? s.Value[0] : '\0');
        public static PBBoolean operator ==(PBChar a, PBChar b) => Eq(a, b, true);
        public static PBBoolean operator !=(PBChar a, PBChar b) => Eq(a, b, false);
    }

    /// <summary>PowerBuilder boolean with three values: true, false and null.</summary>
    public class PBBoolean : PBScalar<PBBoolean, bool>
    {
        public PBBoolean() { }
        public PBBoolean(bool value) { v = value; }
        public PBBoolean(bool? value) { if (value.HasValue) v = value.Value; else isNull = true; }
        public override PBDataType PBType => PBDataType.Boolean;
        protected internal override void SetFromNative(object value)
        {
            if (value is bool b) Value = b;
            else if (value is string s) Value = s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) || s.Trim() == "1";
            else Value = ToDecimal(value) != 0;
        }
        // The generated code tests conditions as bool.Parse(x.ToString()): a null condition is false.
        public override string ToString() => isNull ? "false" : (v ? "true" : "false");

        public static PBBoolean True => new PBBoolean(true);
        public static PBBoolean False => new PBBoolean(false);
        bool? Tri => IsNull() ? (bool?)null : v;
        static bool? T(PBBoolean b) => Read(b).Tri;

        /// <summary>Called by name by some generated code: is the condition true?</summary>
        public static bool op_True(bool condition) => condition;

        public static implicit operator PBBoolean(bool b) => new PBBoolean(b);
        public static implicit operator bool(PBBoolean b) => T(b) == true;
        public static bool operator true(PBBoolean b) => T(b) == true;
        public static bool operator false(PBBoolean b) => T(b) == false;
        public static PBBoolean operator !(PBBoolean b) { bool? x = T(b); return new PBBoolean(x.HasValue ? !x.Value : (bool?)null); }
        public static PBBoolean operator &(PBBoolean a, PBBoolean b)
        {
            bool? x = T(a), y = T(b);
            return new PBBoolean(x == false || y == false ? false : x == null || y == null ? (bool?)null : true);
        }
        public static PBBoolean operator |(PBBoolean a, PBBoolean b)
        {
            bool? x = T(a), y = T(b);
            return new PBBoolean(x == true || y == true ? true : x == null || y == null ? (bool?)null : false);
        }
        public static PBBoolean operator ==(PBBoolean a, PBBoolean b) => Eq(a, b, true);
        public static PBBoolean operator !=(PBBoolean a, PBBoolean b) => Eq(a, b, false);
    }

    public abstract class PBDateBase<TSelf> : PBScalar<TSelf, DateTime> where TSelf : PBDateBase<TSelf>, new()
    {
        protected PBDateBase() { v = Normal(BaseDate); }
        protected virtual DateTime Normal(DateTime d) => d;
        public new DateTime Value { get => isNull ? BaseDate : v; set { v = Normal(value); isNull = false; } }
        protected internal override void SetFromNative(object value)
        {
            if (TryDate(value, out DateTime d)) Value = d; else SetNullValue();
        }
        protected static TSelf From(DateTime d) { TSelf r = new TSelf(); r.Value = d; return r; }
        protected static TSelf From(object o) => o == null ? MakeNull() : o is DateTime d ? From(d) : o is PBPowerObject ? new TSelf() : (TSelf)FromNative(typeof(TSelf), o);
    }

    public class PBDate : PBDateBase<PBDate>
    {
        public PBDate() { }
        public PBDate(DateTime d) { Value = d; }
        public override PBDataType PBType => PBDataType.Date;
        protected override DateTime Normal(DateTime d) => d.Date;
        public override string ToString() => isNull ? null : v.ToString("yyyy-MM-dd", Inv);
        public static implicit operator PBDate(DateTime d) => From(d);
        public static explicit operator DateTime(PBDate d) => d.Value;
        public static PBBoolean operator ==(PBDate a, PBDate b) => Eq(a, b, true);
        public static PBBoolean operator !=(PBDate a, PBDate b) => Eq(a, b, false);
        public static PBBoolean operator <(PBDate a, PBDate b) => Cmp(a, b, c => c < 0);
        public static PBBoolean operator >(PBDate a, PBDate b) => Cmp(a, b, c => c > 0);
        public static PBBoolean operator <=(PBDate a, PBDate b) => Cmp(a, b, c => c <= 0);
        public static PBBoolean operator >=(PBDate a, PBDate b) => Cmp(a, b, c => c >= 0);
    }

    public class PBTime : PBDateBase<PBTime>
    {
        public PBTime() { }
        public PBTime(DateTime d) { Value = d; }
        public override PBDataType PBType => PBDataType.Time;
        protected override DateTime Normal(DateTime d) => BaseDate.Add(d.TimeOfDay);
        public override string ToString() => isNull ? null : v.ToString(v.Millisecond != 0 ? "HH:mm:ss.ffffff" : "HH:mm:ss", Inv);
        public static implicit operator PBTime(DateTime d) => From(d);
        public static explicit operator DateTime(PBTime t) => t.Value;
        public static PBBoolean operator ==(PBTime a, PBTime b) => Eq(a, b, true);
        public static PBBoolean operator !=(PBTime a, PBTime b) => Eq(a, b, false);
        public static PBBoolean operator <(PBTime a, PBTime b) => Cmp(a, b, c => c < 0);
        public static PBBoolean operator >(PBTime a, PBTime b) => Cmp(a, b, c => c > 0);
        public static PBBoolean operator <=(PBTime a, PBTime b) => Cmp(a, b, c => c <= 0);
        public static PBBoolean operator >=(PBTime a, PBTime b) => Cmp(a, b, c => c >= 0);
    }

    public class PBDateTime : PBDateBase<PBDateTime>
    {
        public PBDateTime() { }
        public PBDateTime(DateTime d) { Value = d; }
        public PBDateTime(object value) { PBDateTime d = From(value); if (d.IsNull()) SetNullValue(); else Value = d.Value; }
        public override PBDataType PBType => PBDataType.DateTime;
        public override string ToString() => isNull ? null : v.ToString(v.Millisecond != 0 ? "yyyy-MM-dd HH:mm:ss.ffffff" : "yyyy-MM-dd HH:mm:ss", Inv);
        public static implicit operator PBDateTime(DateTime d) => From(d);
        public static implicit operator DateTime(PBDateTime d) => d.Value;
        public static PBBoolean operator ==(PBDateTime a, PBDateTime b) => Eq(a, b, true);
        public static PBBoolean operator !=(PBDateTime a, PBDateTime b) => Eq(a, b, false);
        public static PBBoolean operator <(PBDateTime a, PBDateTime b) => Cmp(a, b, c => c < 0);
        public static PBBoolean operator >(PBDateTime a, PBDateTime b) => Cmp(a, b, c => c > 0);
        public static PBBoolean operator <=(PBDateTime a, PBDateTime b) => Cmp(a, b, c => c <= 0);
        public static PBBoolean operator >=(PBDateTime a, PBDateTime b) => Cmp(a, b, c => c >= 0);
    }

    public class PBBlob : PBScalar<PBBlob, byte[]>
    {
        public PBBlob() { v = new byte[0]; }
        public PBBlob(byte[] bytes) { if (bytes == null) isNull = true; else v = bytes; }
        public override PBDataType PBType => PBDataType.Blob;
        protected internal override void SetNullValue() { isNull = true; v = null; }
        public int Length => isNull ? 0 : v.Length;
        protected internal override void SetFromNative(object value)
        {
            Value = value is byte[] b ? (byte[])b.Clone() : Encoding.Unicode.GetBytes(ToText(value));
        }
        protected override bool Same(PBBlob other) => System.Linq.Enumerable.SequenceEqual(v, other.v);
        public void AssignFrom(PBBlob other) { if (IsNullRef(other)) SetNullValue(); else Value = (byte[])other.v.Clone(); }
        public static implicit operator PBBlob(byte[] b) => new PBBlob(b);
        public static explicit operator byte[](PBBlob b) => b.Value;
        public static PBBlob operator +(PBBlob a, PBBlob b)
        {
            if (AnyNull(a = Read(a), b = Read(b))) return MakeNull();
            byte[] r = new byte[a.v.Length + b.v.Length];
            Buffer.BlockCopy(a.v, 0, r, 0, a.v.Length);
            Buffer.BlockCopy(b.v, 0, r, a.v.Length, b.v.Length);
            return new PBBlob(r);
        }
        public static PBBoolean operator ==(PBBlob a, PBBlob b) => Eq(a, b, true);
        public static PBBoolean operator !=(PBBlob a, PBBlob b) => Eq(a, b, false);
    }

    /// <summary>A value of any type (PowerBuilder `any`).</summary>
    public class PBAny : IPBValue
    {
        public PBAny() { }
        public PBAny(object value) { Value = value is PBAny a ? a.Value : value; }

        public object Value { get; set; }
        public bool IsNull() => PBValue.IsNullRef(Value);
        public object ToNative() => PBValue.Native(Value);
        public override string ToString() => Value?.ToString();

        static T To<T>(PBAny a) where T : class, IPBValue
        {
            object o = (object)a == null ? null : a.Value;
            if (o is T t) return t;
            return (T)PBValue.FromNative(typeof(T), o);
        }

        public static implicit operator PBAny(PBValue v) => new PBAny(v);
        public static implicit operator PBAny(PBArray v) => new PBAny(v);
        public static implicit operator PBAny(PBPowerObject v) => new PBAny(v);
        public static implicit operator PBAny(string v) => new PBAny(new PBString(v));
        public static implicit operator PBAny(int v) => new PBAny(new PBLong(v));
        public static implicit operator PBAny(bool v) => new PBAny(new PBBoolean(v));

        public static explicit operator PBString(PBAny a) => To<PBString>(a);
        public static explicit operator PBChar(PBAny a) => To<PBChar>(a);
        public static explicit operator PBBoolean(PBAny a) => To<PBBoolean>(a);
        public static explicit operator PBDate(PBAny a) => To<PBDate>(a);
        public static explicit operator PBTime(PBAny a) => To<PBTime>(a);
        public static explicit operator PBDateTime(PBAny a) => To<PBDateTime>(a);
        public static explicit operator PBBlob(PBAny a) => To<PBBlob>(a);
        public static explicit operator PBByte(PBAny a) => To<PBByte>(a);
        public static explicit operator PBInt(PBAny a) => To<PBInt>(a);
        public static explicit operator PBUInt(PBAny a) => To<PBUInt>(a);
        public static explicit operator PBLong(PBAny a) => To<PBLong>(a);
        public static explicit operator PBULong(PBAny a) => To<PBULong>(a);
        public static explicit operator PBLongLong(PBAny a) => To<PBLongLong>(a);
        public static explicit operator PBDecimal(PBAny a) => To<PBDecimal>(a);
        public static explicit operator PBDouble(PBAny a) => To<PBDouble>(a);
        public static explicit operator PBNumber(PBAny a) => To<PBNumber>(a);
        public static explicit operator PBArray(PBAny a) => (PBArray)a?.Value;

        /// <summary>Arithmetic on any values works on what they hold: numbers add as decimals
        /// (the result keeps the left operand's type), strings concatenate; null gives null.</summary>
        public static PBAny operator +(PBAny a, PBAny b) => Arith(a, b, 1);
        public static PBAny operator -(PBAny a, PBAny b) => Arith(a, b, -1);

        static PBAny Arith(PBAny a, PBAny b, int sign)
        {
            if (PBValue.IsNullRef(a) || PBValue.IsNullRef(b)) return new PBAny(null);
            object x = a.ToNative(), y = b.ToNative();
            if (x is string && sign > 0) return new PBAny(new PBString((string)x + PBValue.ToText(y)));
            Type t = a.Value is IPBValue ? a.Value.GetType() : typeof(PBDecimal);
            return new PBAny(PBValue.FromNative(t, PBValue.ToDecimal(x) + sign * PBValue.ToDecimal(y)));
        }
        public static explicit operator string(PBAny a) => PBValue.IsNullRef(a) ? null : PBValue.ToText(a.ToNative());
    }
}

/// <summary>SetNull of a variable, reachable from every file (some name no namespace). A variable
/// that holds no value object yet (the code's default(PBDateTime) ...) can't be given one here: it
/// stays a C# null, which IsNull, host variables and results take as null (PBScalar.Read); the
/// values are objects here where the code expects value types.</summary>
public static class PBValueExtensions
{
    public static void SetNull(this Sybase.PowerBuilder.PBValue value) => value?.SetNullValue();
}
