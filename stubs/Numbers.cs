// Stand-in for the PowerBuilder .NET runtime: the numeric value types (byte, integer, unsigned
// integer, long, unsigned long, longlong, decimal, double, number) with PowerBuilder rules:
// a null operand gives null, comparisons give PBBoolean, a real value becomes an integer by
// rounding. Integer types widen implicitly to wider ones, narrowing needs a cast. Generated shape:
// one class per type, because C# operators cannot be shared through a base class.
using System;

namespace Sybase.PowerBuilder
{
    public abstract class PBNumeric<TSelf, T> : PBScalar<TSelf, T> where TSelf : PBNumeric<TSelf, T>, new() where T : struct
    {
        public static TSelf Zero => new TSelf();
        public static TSelf One { get { TSelf r = new TSelf(); r.SetFromNative(1); return r; } }
        public static TSelf Convert(object value) => (TSelf)FromNative(typeof(TSelf), value);
        public override string ToString() => isNull ? null : Convert(v);
        static string Convert(T value) => System.Convert.ToString(value, Inv);
        protected static TSelf Op(TSelf a, TSelf b, Func<T, T, T> f) => AnyNull(a = Read(a), b = Read(b)) ? MakeNull() : Make(f(a.v, b.v));
        protected static TSelf Un(TSelf a, Func<T, T> f) => IsNullRef(a = Read(a)) ? MakeNull() : Make(f(a.v));
        protected static TSelf Div(TSelf a, TSelf b, Func<T, T, T> f)
        {
            if (AnyNull(a = Read(a), b = Read(b))) return MakeNull();
            if (System.Convert.ToDouble(b.v) == 0) throw new DivideByZeroException("Divide by zero");
            return Make(f(a.v, b.v));
        }
        protected static TSelf From<TOther, U>(TOther o) where TOther : PBNumeric<TOther, U>, new() where U : struct
            => IsNullRef(o = PBNumeric<TOther, U>.Read(o)) ? MakeNull() : (TSelf)FromNative(typeof(TSelf), o.v);
        public void AssignFrom(TSelf other) => Assign(other);
    }

    public class PBByte : PBNumeric<PBByte, byte>
    {
        public PBByte() { }
        public override PBDataType PBType => PBDataType.Byte;
        protected internal override void SetFromNative(object value) => Value = unchecked((byte)ToInteger(value));
        public static implicit operator PBByte(byte x) => Make(x);
        public static implicit operator byte(PBByte x) => (byte)x.Value;
        public static explicit operator PBByte(short x) => Make(unchecked((byte)ToInteger(x)));
        public static explicit operator short(PBByte x) => (short)x.Value;
        public static explicit operator PBByte(ushort x) => Make(unchecked((byte)ToInteger(x)));
        public static explicit operator ushort(PBByte x) => (ushort)x.Value;
        public static implicit operator PBByte(int x) => Make(unchecked((byte)ToInteger(x)));
        public static implicit operator int(PBByte x) => (int)x.Value;
        public static explicit operator PBByte(uint x) => Make(unchecked((byte)ToInteger(x)));
        public static explicit operator uint(PBByte x) => (uint)x.Value;
        public static explicit operator PBByte(long x) => Make(unchecked((byte)ToInteger(x)));
        public static explicit operator long(PBByte x) => (long)x.Value;
        public static explicit operator PBByte(decimal x) => Make(unchecked((byte)ToInteger(x)));
        public static explicit operator decimal(PBByte x) => (decimal)x.Value;
        public static explicit operator PBByte(float x) => Make(unchecked((byte)ToInteger(x)));
        public static explicit operator float(PBByte x) => (float)x.Value;
        public static explicit operator PBByte(double x) => Make(unchecked((byte)ToInteger(x)));
        public static explicit operator double(PBByte x) => (double)x.Value;
        public static explicit operator bool(PBByte x) => System.Convert.ToDouble(x.Value) != 0;
        public static explicit operator PBByte(PBInt x) => From<PBInt, short>(x);
        public static explicit operator PBByte(PBUInt x) => From<PBUInt, ushort>(x);
        public static explicit operator PBByte(PBLong x) => From<PBLong, int>(x);
        public static explicit operator PBByte(PBULong x) => From<PBULong, uint>(x);
        public static explicit operator PBByte(PBLongLong x) => From<PBLongLong, long>(x);
        public static explicit operator PBByte(PBDecimal x) => From<PBDecimal, decimal>(x);
        public static explicit operator PBByte(PBDouble x) => From<PBDouble, double>(x);
        public static explicit operator PBByte(PBNumber x) => From<PBNumber, double>(x);
        public static PBByte operator +(PBByte a, PBByte b) => Op(a, b, (x, y) => unchecked((byte)(x + y)));
        public static PBByte operator -(PBByte a, PBByte b) => Op(a, b, (x, y) => unchecked((byte)(x - y)));
        public static PBByte operator *(PBByte a, PBByte b) => Op(a, b, (x, y) => unchecked((byte)(x * y)));
        public static PBByte operator /(PBByte a, PBByte b) => Div(a, b, (x, y) => unchecked((byte)Math.Round((double)x / y, MidpointRounding.AwayFromZero)));
        public static PBByte operator %(PBByte a, PBByte b) => Div(a, b, (x, y) => unchecked((byte)(x % y)));
        public static PBByte operator -(PBByte a) => Un(a, x => unchecked((byte)(0 - x)));
        public static PBByte operator +(PBByte a) => a;
        public static PBByte operator ++(PBByte a) => Un(a, x => unchecked((byte)(x + 1)));
        public static PBByte operator --(PBByte a) => Un(a, x => unchecked((byte)(x - 1)));
        public static PBBoolean operator ==(PBByte a, PBByte b) => Eq(a, b, true);
        public static PBBoolean operator !=(PBByte a, PBByte b) => Eq(a, b, false);
        public static PBBoolean operator <(PBByte a, PBByte b) => Cmp(a, b, c => c < 0);
        public static PBBoolean operator >(PBByte a, PBByte b) => Cmp(a, b, c => c > 0);
        public static PBBoolean operator <=(PBByte a, PBByte b) => Cmp(a, b, c => c <= 0);
        public static PBBoolean operator >=(PBByte a, PBByte b) => Cmp(a, b, c => c >= 0);
    }

    public class PBInt : PBNumeric<PBInt, short>
    {
        public PBInt() { }
        public PBInt(short value) { v = value; }
        public PBInt(int value) { v = unchecked((short)value); }
        public PBInt(PBLong value) { Assign(value); }
        public override PBDataType PBType => PBDataType.Int;
        protected internal override void SetFromNative(object value) => Value = unchecked((short)ToInteger(value));
        public static implicit operator PBInt(byte x) => Make(unchecked((short)ToInteger(x)));
        public static explicit operator byte(PBInt x) => (byte)x.Value;
        public static implicit operator PBInt(short x) => Make(x);
        public static implicit operator short(PBInt x) => (short)x.Value;
        public static explicit operator PBInt(ushort x) => Make(unchecked((short)ToInteger(x)));
        public static explicit operator ushort(PBInt x) => (ushort)x.Value;
        public static implicit operator PBInt(int x) => Make(unchecked((short)ToInteger(x)));
        public static implicit operator int(PBInt x) => (int)x.Value;
        public static explicit operator PBInt(uint x) => Make(unchecked((short)ToInteger(x)));
        public static explicit operator uint(PBInt x) => (uint)x.Value;
        public static explicit operator PBInt(long x) => Make(unchecked((short)ToInteger(x)));
        public static explicit operator long(PBInt x) => (long)x.Value;
        public static explicit operator PBInt(decimal x) => Make(unchecked((short)ToInteger(x)));
        public static explicit operator decimal(PBInt x) => (decimal)x.Value;
        public static explicit operator PBInt(float x) => Make(unchecked((short)ToInteger(x)));
        public static explicit operator float(PBInt x) => (float)x.Value;
        public static explicit operator PBInt(double x) => Make(unchecked((short)ToInteger(x)));
        public static explicit operator double(PBInt x) => (double)x.Value;
        public static explicit operator bool(PBInt x) => System.Convert.ToDouble(x.Value) != 0;
        public static implicit operator PBInt(PBByte x) => From<PBByte, byte>(x);
        public static explicit operator PBInt(PBUInt x) => From<PBUInt, ushort>(x);
        public static explicit operator PBInt(PBLong x) => From<PBLong, int>(x);
        public static explicit operator PBInt(PBULong x) => From<PBULong, uint>(x);
        public static explicit operator PBInt(PBLongLong x) => From<PBLongLong, long>(x);
        public static explicit operator PBInt(PBDecimal x) => From<PBDecimal, decimal>(x);
        public static explicit operator PBInt(PBDouble x) => From<PBDouble, double>(x);
        public static explicit operator PBInt(PBNumber x) => From<PBNumber, double>(x);
        public static PBInt operator +(PBInt a, PBInt b) => Op(a, b, (x, y) => unchecked((short)(x + y)));
        public static PBInt operator -(PBInt a, PBInt b) => Op(a, b, (x, y) => unchecked((short)(x - y)));
        public static PBInt operator *(PBInt a, PBInt b) => Op(a, b, (x, y) => unchecked((short)(x * y)));
        public static PBInt operator /(PBInt a, PBInt b) => Div(a, b, (x, y) => unchecked((short)Math.Round((double)x / y, MidpointRounding.AwayFromZero)));
        public static PBInt operator %(PBInt a, PBInt b) => Div(a, b, (x, y) => unchecked((short)(x % y)));
        public static PBInt operator -(PBInt a) => Un(a, x => unchecked((short)(-x)));
        public static PBInt operator +(PBInt a) => a;
        public static PBInt operator ++(PBInt a) => Un(a, x => unchecked((short)(x + 1)));
        public static PBInt operator --(PBInt a) => Un(a, x => unchecked((short)(x - 1)));
        public static PBBoolean operator ==(PBInt a, PBInt b) => Eq(a, b, true);
        public static PBBoolean operator !=(PBInt a, PBInt b) => Eq(a, b, false);
        public static PBBoolean operator <(PBInt a, PBInt b) => Cmp(a, b, c => c < 0);
        public static PBBoolean operator >(PBInt a, PBInt b) => Cmp(a, b, c => c > 0);
        public static PBBoolean operator <=(PBInt a, PBInt b) => Cmp(a, b, c => c <= 0);
        public static PBBoolean operator >=(PBInt a, PBInt b) => Cmp(a, b, c => c >= 0);
    }

    public class PBUInt : PBNumeric<PBUInt, ushort>
    {
        public PBUInt() { }
        public PBUInt(ushort value) { v = value; }
        public PBUInt(int value) { v = unchecked((ushort)value); }
        public override PBDataType PBType => PBDataType.UInt;
        protected internal override void SetFromNative(object value) => Value = unchecked((ushort)ToInteger(value));
        public static implicit operator PBUInt(byte x) => Make(unchecked((ushort)ToInteger(x)));
        public static explicit operator byte(PBUInt x) => (byte)x.Value;
        public static explicit operator PBUInt(short x) => Make(unchecked((ushort)ToInteger(x)));
        public static explicit operator short(PBUInt x) => (short)x.Value;
        public static implicit operator PBUInt(ushort x) => Make(x);
        public static implicit operator ushort(PBUInt x) => (ushort)x.Value;
        public static implicit operator PBUInt(int x) => Make(unchecked((ushort)ToInteger(x)));
        public static implicit operator int(PBUInt x) => (int)x.Value;
        public static implicit operator PBUInt(uint x) => Make(unchecked((ushort)ToInteger(x)));
        public static explicit operator uint(PBUInt x) => (uint)x.Value;
        public static explicit operator PBUInt(long x) => Make(unchecked((ushort)ToInteger(x)));
        public static explicit operator long(PBUInt x) => (long)x.Value;
        public static explicit operator PBUInt(decimal x) => Make(unchecked((ushort)ToInteger(x)));
        public static explicit operator decimal(PBUInt x) => (decimal)x.Value;
        public static explicit operator PBUInt(float x) => Make(unchecked((ushort)ToInteger(x)));
        public static explicit operator float(PBUInt x) => (float)x.Value;
        public static explicit operator PBUInt(double x) => Make(unchecked((ushort)ToInteger(x)));
        public static explicit operator double(PBUInt x) => (double)x.Value;
        public static explicit operator bool(PBUInt x) => System.Convert.ToDouble(x.Value) != 0;
        public static implicit operator PBUInt(PBByte x) => From<PBByte, byte>(x);
        public static explicit operator PBUInt(PBInt x) => From<PBInt, short>(x);
        public static explicit operator PBUInt(PBLong x) => From<PBLong, int>(x);
        public static explicit operator PBUInt(PBULong x) => From<PBULong, uint>(x);
        public static explicit operator PBUInt(PBLongLong x) => From<PBLongLong, long>(x);
        public static explicit operator PBUInt(PBDecimal x) => From<PBDecimal, decimal>(x);
        public static explicit operator PBUInt(PBDouble x) => From<PBDouble, double>(x);
        public static explicit operator PBUInt(PBNumber x) => From<PBNumber, double>(x);
        public static PBUInt operator +(PBUInt a, PBUInt b) => Op(a, b, (x, y) => unchecked((ushort)(x + y)));
        public static PBUInt operator -(PBUInt a, PBUInt b) => Op(a, b, (x, y) => unchecked((ushort)(x - y)));
        public static PBUInt operator *(PBUInt a, PBUInt b) => Op(a, b, (x, y) => unchecked((ushort)(x * y)));
        public static PBUInt operator /(PBUInt a, PBUInt b) => Div(a, b, (x, y) => unchecked((ushort)Math.Round((double)x / y, MidpointRounding.AwayFromZero)));
        public static PBUInt operator %(PBUInt a, PBUInt b) => Div(a, b, (x, y) => unchecked((ushort)(x % y)));
        public static PBUInt operator -(PBUInt a) => Un(a, x => unchecked((ushort)(0 - x)));
        public static PBUInt operator +(PBUInt a) => a;
        public static PBUInt operator ++(PBUInt a) => Un(a, x => unchecked((ushort)(x + 1)));
        public static PBUInt operator --(PBUInt a) => Un(a, x => unchecked((ushort)(x - 1)));
        public static PBBoolean operator ==(PBUInt a, PBUInt b) => Eq(a, b, true);
        public static PBBoolean operator !=(PBUInt a, PBUInt b) => Eq(a, b, false);
        public static PBBoolean operator <(PBUInt a, PBUInt b) => Cmp(a, b, c => c < 0);
        public static PBBoolean operator >(PBUInt a, PBUInt b) => Cmp(a, b, c => c > 0);
        public static PBBoolean operator <=(PBUInt a, PBUInt b) => Cmp(a, b, c => c <= 0);
        public static PBBoolean operator >=(PBUInt a, PBUInt b) => Cmp(a, b, c => c >= 0);
    }

    public class PBLong : PBNumeric<PBLong, int>
    {
        public PBLong() { }
        public PBLong(int value) { v = value; }
        public PBLong(long value) { v = unchecked((int)value); }
        public PBLong(PBInt value) { Assign(value); }
        public override PBDataType PBType => PBDataType.Long;
        protected internal override void SetFromNative(object value) => Value = unchecked((int)ToInteger(value));
        public static implicit operator PBLong(byte x) => Make(unchecked((int)ToInteger(x)));
        public static explicit operator byte(PBLong x) => (byte)x.Value;
        public static implicit operator PBLong(short x) => Make(unchecked((int)ToInteger(x)));
        public static explicit operator short(PBLong x) => (short)x.Value;
        public static implicit operator PBLong(ushort x) => Make(unchecked((int)ToInteger(x)));
        public static explicit operator ushort(PBLong x) => (ushort)x.Value;
        public static implicit operator PBLong(int x) => Make(x);
        public static implicit operator int(PBLong x) => (int)x.Value;
        public static explicit operator PBLong(uint x) => Make(unchecked((int)ToInteger(x)));
        public static explicit operator uint(PBLong x) => (uint)x.Value;
        public static implicit operator PBLong(long x) => Make(unchecked((int)ToInteger(x)));
        public static explicit operator long(PBLong x) => (long)x.Value;
        public static explicit operator PBLong(decimal x) => Make(unchecked((int)ToInteger(x)));
        public static explicit operator decimal(PBLong x) => (decimal)x.Value;
        public static explicit operator PBLong(float x) => Make(unchecked((int)ToInteger(x)));
        public static explicit operator float(PBLong x) => (float)x.Value;
        public static explicit operator PBLong(double x) => Make(unchecked((int)ToInteger(x)));
        public static explicit operator double(PBLong x) => (double)x.Value;
        public static explicit operator bool(PBLong x) => System.Convert.ToDouble(x.Value) != 0;
        public static implicit operator PBLong(PBByte x) => From<PBByte, byte>(x);
        public static implicit operator PBLong(PBInt x) => From<PBInt, short>(x);
        public static implicit operator PBLong(PBUInt x) => From<PBUInt, ushort>(x);
        public static implicit operator PBLong(PBULong x) => From<PBULong, uint>(x);
        public static explicit operator PBLong(PBLongLong x) => From<PBLongLong, long>(x);
        public static explicit operator PBLong(PBDecimal x) => From<PBDecimal, decimal>(x);
        public static explicit operator PBLong(PBDouble x) => From<PBDouble, double>(x);
        public static explicit operator PBLong(PBNumber x) => From<PBNumber, double>(x);
        public static PBLong operator +(PBLong a, PBLong b) => Op(a, b, (x, y) => unchecked(x + y));
        public static PBLong operator -(PBLong a, PBLong b) => Op(a, b, (x, y) => unchecked(x - y));
        public static PBLong operator *(PBLong a, PBLong b) => Op(a, b, (x, y) => unchecked(x * y));
        public static PBLong operator /(PBLong a, PBLong b) => Div(a, b, (x, y) => unchecked((int)Math.Round((double)x / y, MidpointRounding.AwayFromZero)));
        public static PBLong operator %(PBLong a, PBLong b) => Div(a, b, (x, y) => unchecked((int)(x % y)));
        public static PBLong operator -(PBLong a) => Un(a, x => unchecked((int)(-x)));
        public static PBLong operator +(PBLong a) => a;
        public static PBLong operator ++(PBLong a) => Un(a, x => unchecked((int)(x + 1)));
        public static PBLong operator --(PBLong a) => Un(a, x => unchecked((int)(x - 1)));
        public static PBBoolean operator ==(PBLong a, PBLong b) => Eq(a, b, true);
        public static PBBoolean operator !=(PBLong a, PBLong b) => Eq(a, b, false);
        public static PBBoolean operator <(PBLong a, PBLong b) => Cmp(a, b, c => c < 0);
        public static PBBoolean operator >(PBLong a, PBLong b) => Cmp(a, b, c => c > 0);
        public static PBBoolean operator <=(PBLong a, PBLong b) => Cmp(a, b, c => c <= 0);
        public static PBBoolean operator >=(PBLong a, PBLong b) => Cmp(a, b, c => c >= 0);
    }

    public class PBULong : PBNumeric<PBULong, uint>
    {
        public PBULong() { }
        public PBULong(int value) { v = unchecked((uint)value); }
        public override PBDataType PBType => PBDataType.ULONG;
        protected internal override void SetFromNative(object value) => Value = unchecked((uint)ToInteger(value));
        public static implicit operator PBULong(byte x) => Make(unchecked((uint)ToInteger(x)));
        public static explicit operator byte(PBULong x) => (byte)x.Value;
        public static explicit operator PBULong(short x) => Make(unchecked((uint)ToInteger(x)));
        public static explicit operator short(PBULong x) => (short)x.Value;
        public static implicit operator PBULong(ushort x) => Make(unchecked((uint)ToInteger(x)));
        public static explicit operator ushort(PBULong x) => (ushort)x.Value;
        public static implicit operator PBULong(int x) => Make(unchecked((uint)ToInteger(x)));
        public static explicit operator int(PBULong x) => (int)x.Value;
        public static implicit operator PBULong(uint x) => Make(x);
        public static implicit operator uint(PBULong x) => (uint)x.Value;
        public static implicit operator PBULong(long x) => Make(unchecked((uint)ToInteger(x)));
        public static explicit operator long(PBULong x) => (long)x.Value;
        public static explicit operator PBULong(decimal x) => Make(unchecked((uint)ToInteger(x)));
        public static explicit operator decimal(PBULong x) => (decimal)x.Value;
        public static explicit operator PBULong(float x) => Make(unchecked((uint)ToInteger(x)));
        public static explicit operator float(PBULong x) => (float)x.Value;
        public static explicit operator PBULong(double x) => Make(unchecked((uint)ToInteger(x)));
        public static explicit operator double(PBULong x) => (double)x.Value;
        public static explicit operator bool(PBULong x) => System.Convert.ToDouble(x.Value) != 0;
        public static implicit operator PBULong(PBByte x) => From<PBByte, byte>(x);
        public static explicit operator PBULong(PBInt x) => From<PBInt, short>(x);
        public static implicit operator PBULong(PBUInt x) => From<PBUInt, ushort>(x);
        public static explicit operator PBULong(PBLong x) => From<PBLong, int>(x);
        public static explicit operator PBULong(PBLongLong x) => From<PBLongLong, long>(x);
        public static explicit operator PBULong(PBDecimal x) => From<PBDecimal, decimal>(x);
        public static explicit operator PBULong(PBDouble x) => From<PBDouble, double>(x);
        public static explicit operator PBULong(PBNumber x) => From<PBNumber, double>(x);
        public static PBULong operator +(PBULong a, PBULong b) => Op(a, b, (x, y) => unchecked(x + y));
        public static PBULong operator -(PBULong a, PBULong b) => Op(a, b, (x, y) => unchecked(x - y));
        public static PBULong operator *(PBULong a, PBULong b) => Op(a, b, (x, y) => unchecked(x * y));
        public static PBULong operator /(PBULong a, PBULong b) => Div(a, b, (x, y) => unchecked((uint)Math.Round((double)x / y, MidpointRounding.AwayFromZero)));
        public static PBULong operator %(PBULong a, PBULong b) => Div(a, b, (x, y) => unchecked((uint)(x % y)));
        public static PBULong operator -(PBULong a) => Un(a, x => unchecked((uint)(0 - x)));
        public static PBULong operator +(PBULong a) => a;
        public static PBULong operator ++(PBULong a) => Un(a, x => unchecked((uint)(x + 1)));
        public static PBULong operator --(PBULong a) => Un(a, x => unchecked((uint)(x - 1)));
        public static PBBoolean operator ==(PBULong a, PBULong b) => Eq(a, b, true);
        public static PBBoolean operator !=(PBULong a, PBULong b) => Eq(a, b, false);
        public static PBBoolean operator <(PBULong a, PBULong b) => Cmp(a, b, c => c < 0);
        public static PBBoolean operator >(PBULong a, PBULong b) => Cmp(a, b, c => c > 0);
        public static PBBoolean operator <=(PBULong a, PBULong b) => Cmp(a, b, c => c <= 0);
        public static PBBoolean operator >=(PBULong a, PBULong b) => Cmp(a, b, c => c >= 0);
    }

    public class PBLongLong : PBNumeric<PBLongLong, long>
    {
        public PBLongLong() { }
        public PBLongLong(long value) { v = value; }
        public override PBDataType PBType => PBDataType.LongLong;
        protected internal override void SetFromNative(object value) => Value = unchecked((long)ToInteger(value));
        public static implicit operator PBLongLong(byte x) => Make(unchecked((long)ToInteger(x)));
        public static explicit operator byte(PBLongLong x) => (byte)x.Value;
        public static implicit operator PBLongLong(short x) => Make(unchecked((long)ToInteger(x)));
        public static explicit operator short(PBLongLong x) => (short)x.Value;
        public static implicit operator PBLongLong(ushort x) => Make(unchecked((long)ToInteger(x)));
        public static explicit operator ushort(PBLongLong x) => (ushort)x.Value;
        public static implicit operator PBLongLong(int x) => Make(unchecked((long)ToInteger(x)));
        public static explicit operator int(PBLongLong x) => (int)x.Value;
        public static implicit operator PBLongLong(uint x) => Make(unchecked((long)ToInteger(x)));
        public static explicit operator uint(PBLongLong x) => (uint)x.Value;
        public static implicit operator PBLongLong(long x) => Make(x);
        public static implicit operator long(PBLongLong x) => (long)x.Value;
        public static explicit operator PBLongLong(decimal x) => Make(unchecked((long)ToInteger(x)));
        public static explicit operator decimal(PBLongLong x) => (decimal)x.Value;
        public static explicit operator PBLongLong(float x) => Make(unchecked((long)ToInteger(x)));
        public static explicit operator float(PBLongLong x) => (float)x.Value;
        public static explicit operator PBLongLong(double x) => Make(unchecked((long)ToInteger(x)));
        public static explicit operator double(PBLongLong x) => (double)x.Value;
        public static explicit operator bool(PBLongLong x) => System.Convert.ToDouble(x.Value) != 0;
        public static implicit operator PBLongLong(PBByte x) => From<PBByte, byte>(x);
        public static implicit operator PBLongLong(PBInt x) => From<PBInt, short>(x);
        public static implicit operator PBLongLong(PBUInt x) => From<PBUInt, ushort>(x);
        public static implicit operator PBLongLong(PBLong x) => From<PBLong, int>(x);
        public static implicit operator PBLongLong(PBULong x) => From<PBULong, uint>(x);
        public static explicit operator PBLongLong(PBDecimal x) => From<PBDecimal, decimal>(x);
        public static explicit operator PBLongLong(PBDouble x) => From<PBDouble, double>(x);
        public static explicit operator PBLongLong(PBNumber x) => From<PBNumber, double>(x);
        public static PBLongLong operator +(PBLongLong a, PBLongLong b) => Op(a, b, (x, y) => unchecked(x + y));
        public static PBLongLong operator -(PBLongLong a, PBLongLong b) => Op(a, b, (x, y) => unchecked(x - y));
        public static PBLongLong operator *(PBLongLong a, PBLongLong b) => Op(a, b, (x, y) => unchecked(x * y));
        public static PBLongLong operator /(PBLongLong a, PBLongLong b) => Div(a, b, (x, y) => unchecked((long)Math.Round((double)x / y, MidpointRounding.AwayFromZero)));
        public static PBLongLong operator %(PBLongLong a, PBLongLong b) => Div(a, b, (x, y) => unchecked((long)(x % y)));
        public static PBLongLong operator -(PBLongLong a) => Un(a, x => unchecked((long)(-x)));
        public static PBLongLong operator +(PBLongLong a) => a;
        public static PBLongLong operator ++(PBLongLong a) => Un(a, x => unchecked((long)(x + 1)));
        public static PBLongLong operator --(PBLongLong a) => Un(a, x => unchecked((long)(x - 1)));
        public static PBBoolean operator ==(PBLongLong a, PBLongLong b) => Eq(a, b, true);
        public static PBBoolean operator !=(PBLongLong a, PBLongLong b) => Eq(a, b, false);
        public static PBBoolean operator <(PBLongLong a, PBLongLong b) => Cmp(a, b, c => c < 0);
        public static PBBoolean operator >(PBLongLong a, PBLongLong b) => Cmp(a, b, c => c > 0);
        public static PBBoolean operator <=(PBLongLong a, PBLongLong b) => Cmp(a, b, c => c <= 0);
        public static PBBoolean operator >=(PBLongLong a, PBLongLong b) => Cmp(a, b, c => c >= 0);
    }

    public class PBDecimal : PBNumeric<PBDecimal, decimal>
    {
        public PBDecimal() { }
        public PBDecimal(decimal value) { v = value; }
        public PBDecimal(decimal value, int scale) { v = Math.Round(value, scale, MidpointRounding.AwayFromZero); }
        public PBDecimal(int value) { v = unchecked((decimal)value); }
        public PBDecimal(PBLong value) { Assign(value); }
        public override PBDataType PBType => PBDataType.Decimal;
        protected internal override void SetFromNative(object value) => Value = ToDecimal(value);
        public static implicit operator PBDecimal(byte x) => Make((decimal)x);
        public static explicit operator byte(PBDecimal x) => (byte)x.Value;
        public static implicit operator PBDecimal(short x) => Make((decimal)x);
        public static explicit operator short(PBDecimal x) => (short)x.Value;
        public static implicit operator PBDecimal(ushort x) => Make((decimal)x);
        public static explicit operator ushort(PBDecimal x) => (ushort)x.Value;
        public static implicit operator PBDecimal(int x) => Make((decimal)x);
        public static explicit operator int(PBDecimal x) => (int)x.Value;
        public static implicit operator PBDecimal(uint x) => Make((decimal)x);
        public static explicit operator uint(PBDecimal x) => (uint)x.Value;
        public static implicit operator PBDecimal(long x) => Make((decimal)x);
        public static explicit operator long(PBDecimal x) => (long)x.Value;
        public static implicit operator PBDecimal(decimal x) => Make(x);
        public static implicit operator decimal(PBDecimal x) => (decimal)x.Value;
        public static explicit operator PBDecimal(float x) => Make(ToDecimal(x));
        public static explicit operator float(PBDecimal x) => (float)x.Value;
        public static implicit operator PBDecimal(double x) => Make(ToDecimal(x));
        public static explicit operator double(PBDecimal x) => (double)x.Value;
        public static explicit operator bool(PBDecimal x) => System.Convert.ToDouble(x.Value) != 0;
        public static implicit operator PBDecimal(PBByte x) => From<PBByte, byte>(x);
        public static implicit operator PBDecimal(PBInt x) => From<PBInt, short>(x);
        public static implicit operator PBDecimal(PBUInt x) => From<PBUInt, ushort>(x);
        public static implicit operator PBDecimal(PBLong x) => From<PBLong, int>(x);
        public static implicit operator PBDecimal(PBULong x) => From<PBULong, uint>(x);
        public static implicit operator PBDecimal(PBLongLong x) => From<PBLongLong, long>(x);
        public static explicit operator PBDecimal(PBDouble x) => From<PBDouble, double>(x);
        public static explicit operator PBDecimal(PBNumber x) => From<PBNumber, double>(x);
        public static PBDecimal operator +(PBDecimal a, PBDecimal b) => Op(a, b, (x, y) => unchecked(x + y));
        public static PBDecimal operator -(PBDecimal a, PBDecimal b) => Op(a, b, (x, y) => unchecked(x - y));
        public static PBDecimal operator *(PBDecimal a, PBDecimal b) => Op(a, b, (x, y) => unchecked(x * y));
        public static PBDecimal operator /(PBDecimal a, PBDecimal b) => Div(a, b, (x, y) => x / y);
        public static PBDecimal operator -(PBDecimal a) => Un(a, x => unchecked((decimal)(-x)));
        public static PBDecimal operator +(PBDecimal a) => a;
        public static PBDecimal operator ++(PBDecimal a) => Un(a, x => unchecked((decimal)(x + 1)));
        public static PBDecimal operator --(PBDecimal a) => Un(a, x => unchecked((decimal)(x - 1)));
        public static PBBoolean operator ==(PBDecimal a, PBDecimal b) => Eq(a, b, true);
        public static PBBoolean operator !=(PBDecimal a, PBDecimal b) => Eq(a, b, false);
        public static PBBoolean operator <(PBDecimal a, PBDecimal b) => Cmp(a, b, c => c < 0);
        public static PBBoolean operator >(PBDecimal a, PBDecimal b) => Cmp(a, b, c => c > 0);
        public static PBBoolean operator <=(PBDecimal a, PBDecimal b) => Cmp(a, b, c => c <= 0);
        public static PBBoolean operator >=(PBDecimal a, PBDecimal b) => Cmp(a, b, c => c >= 0);
    }

    public class PBDouble : PBNumeric<PBDouble, double>
    {
        public PBDouble() { }
        public PBDouble(double value) { v = value; }
        public PBDouble(int value) { v = unchecked((double)value); }
        public override PBDataType PBType => PBDataType.Double;
        protected internal override void SetFromNative(object value) => Value = (double)ToDouble(value);
        public static implicit operator PBDouble(byte x) => Make((double)x);
        public static explicit operator byte(PBDouble x) => (byte)x.Value;
        public static implicit operator PBDouble(short x) => Make((double)x);
        public static explicit operator short(PBDouble x) => (short)x.Value;
        public static implicit operator PBDouble(ushort x) => Make((double)x);
        public static explicit operator ushort(PBDouble x) => (ushort)x.Value;
        public static implicit operator PBDouble(int x) => Make((double)x);
        public static explicit operator int(PBDouble x) => (int)x.Value;
        public static implicit operator PBDouble(uint x) => Make((double)x);
        public static explicit operator uint(PBDouble x) => (uint)x.Value;
        public static implicit operator PBDouble(long x) => Make((double)x);
        public static explicit operator long(PBDouble x) => (long)x.Value;
        public static explicit operator PBDouble(decimal x) => Make((double)x);
        public static explicit operator decimal(PBDouble x) => (decimal)x.Value;
        public static implicit operator PBDouble(float x) => Make((double)x);
        public static explicit operator float(PBDouble x) => (float)x.Value;
        public static implicit operator PBDouble(double x) => Make(x);
        public static implicit operator double(PBDouble x) => (double)x.Value;
        public static explicit operator bool(PBDouble x) => System.Convert.ToDouble(x.Value) != 0;
        public static implicit operator PBDouble(PBByte x) => From<PBByte, byte>(x);
        public static implicit operator PBDouble(PBInt x) => From<PBInt, short>(x);
        public static implicit operator PBDouble(PBUInt x) => From<PBUInt, ushort>(x);
        public static implicit operator PBDouble(PBLong x) => From<PBLong, int>(x);
        public static implicit operator PBDouble(PBULong x) => From<PBULong, uint>(x);
        public static implicit operator PBDouble(PBLongLong x) => From<PBLongLong, long>(x);
        public static implicit operator PBDouble(PBDecimal x) => From<PBDecimal, decimal>(x);
        public static explicit operator PBDouble(PBNumber x) => From<PBNumber, double>(x);
        public static PBDouble operator +(PBDouble a, PBDouble b) => Op(a, b, (x, y) => unchecked(x + y));
        public static PBDouble operator -(PBDouble a, PBDouble b) => Op(a, b, (x, y) => unchecked(x - y));
        public static PBDouble operator *(PBDouble a, PBDouble b) => Op(a, b, (x, y) => unchecked(x * y));
        public static PBDouble operator /(PBDouble a, PBDouble b) => Div(a, b, (x, y) => x / y);
        public static PBDouble operator -(PBDouble a) => Un(a, x => unchecked((double)(-x)));
        public static PBDouble operator +(PBDouble a) => a;
        public static PBDouble operator ++(PBDouble a) => Un(a, x => unchecked((double)(x + 1)));
        public static PBDouble operator --(PBDouble a) => Un(a, x => unchecked((double)(x - 1)));
        public static PBBoolean operator ==(PBDouble a, PBDouble b) => Eq(a, b, true);
        public static PBBoolean operator !=(PBDouble a, PBDouble b) => Eq(a, b, false);
        public static PBBoolean operator <(PBDouble a, PBDouble b) => Cmp(a, b, c => c < 0);
        public static PBBoolean operator >(PBDouble a, PBDouble b) => Cmp(a, b, c => c > 0);
        public static PBBoolean operator <=(PBDouble a, PBDouble b) => Cmp(a, b, c => c <= 0);
        public static PBBoolean operator >=(PBDouble a, PBDouble b) => Cmp(a, b, c => c >= 0);
    }

    public class PBNumber : PBNumeric<PBNumber, double>
    {
        public PBNumber() { }
        public override PBDataType PBType => PBDataType.Long;
        protected internal override void SetFromNative(object value) => Value = (double)ToDouble(value);
        public static implicit operator PBNumber(byte x) => Make((double)x);
        public static explicit operator byte(PBNumber x) => (byte)x.Value;
        public static implicit operator PBNumber(short x) => Make((double)x);
        public static explicit operator short(PBNumber x) => (short)x.Value;
        public static implicit operator PBNumber(ushort x) => Make((double)x);
        public static explicit operator ushort(PBNumber x) => (ushort)x.Value;
        public static implicit operator PBNumber(int x) => Make((double)x);
        public static explicit operator int(PBNumber x) => (int)x.Value;
        public static implicit operator PBNumber(uint x) => Make((double)x);
        public static explicit operator uint(PBNumber x) => (uint)x.Value;
        public static implicit operator PBNumber(long x) => Make((double)x);
        public static explicit operator long(PBNumber x) => (long)x.Value;
        public static explicit operator PBNumber(decimal x) => Make((double)x);
        public static explicit operator decimal(PBNumber x) => (decimal)x.Value;
        public static implicit operator PBNumber(float x) => Make((double)x);
        public static explicit operator float(PBNumber x) => (float)x.Value;
        public static implicit operator PBNumber(double x) => Make(x);
        public static implicit operator double(PBNumber x) => (double)x.Value;
        public static explicit operator bool(PBNumber x) => System.Convert.ToDouble(x.Value) != 0;
        public static explicit operator PBNumber(PBByte x) => From<PBByte, byte>(x);
        public static explicit operator PBNumber(PBInt x) => From<PBInt, short>(x);
        public static explicit operator PBNumber(PBUInt x) => From<PBUInt, ushort>(x);
        public static explicit operator PBNumber(PBLong x) => From<PBLong, int>(x);
        public static explicit operator PBNumber(PBULong x) => From<PBULong, uint>(x);
        public static explicit operator PBNumber(PBLongLong x) => From<PBLongLong, long>(x);
        public static explicit operator PBNumber(PBDecimal x) => From<PBDecimal, decimal>(x);
        public static explicit operator PBNumber(PBDouble x) => From<PBDouble, double>(x);
        public static PBNumber operator +(PBNumber a, PBNumber b) => Op(a, b, (x, y) => unchecked(x + y));
        public static PBNumber operator -(PBNumber a, PBNumber b) => Op(a, b, (x, y) => unchecked(x - y));
        public static PBNumber operator *(PBNumber a, PBNumber b) => Op(a, b, (x, y) => unchecked(x * y));
        public static PBNumber operator /(PBNumber a, PBNumber b) => Div(a, b, (x, y) => x / y);
        public static PBNumber operator -(PBNumber a) => Un(a, x => unchecked((double)(-x)));
        public static PBNumber operator +(PBNumber a) => a;
        public static PBNumber operator ++(PBNumber a) => Un(a, x => unchecked((double)(x + 1)));
        public static PBNumber operator --(PBNumber a) => Un(a, x => unchecked((double)(x - 1)));
        public static PBBoolean operator ==(PBNumber a, PBNumber b) => Eq(a, b, true);
        public static PBBoolean operator !=(PBNumber a, PBNumber b) => Eq(a, b, false);
        public static PBBoolean operator <(PBNumber a, PBNumber b) => Cmp(a, b, c => c < 0);
        public static PBBoolean operator >(PBNumber a, PBNumber b) => Cmp(a, b, c => c > 0);
        public static PBBoolean operator <=(PBNumber a, PBNumber b) => Cmp(a, b, c => c <= 0);
        public static PBBoolean operator >=(PBNumber a, PBNumber b) => Cmp(a, b, c => c >= 0);
    }

}
