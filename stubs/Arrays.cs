// Stand-in for the PowerBuilder .NET runtime: arrays. Unbounded arrays are 1-based and grow when an
// element past the end is written (the elements between get their type's initial value); reading
// past the end, or outside a bounded array's declared bounds, is the runtime error "Array boundary
// exceeded". Elements of any-arrays are PBAny objects; typed arrays convert what is stored.
using System;
using System.Collections.Generic;

namespace Sybase.PowerBuilder
{
    public abstract class PBArray
    {
        public class ArrayBounds
        {
            public readonly int Lower, Upper;
            public ArrayBounds(int lower, int upper) { Lower = lower; Upper = upper; }
            /// <summary>Pairs of lower/upper bounds; only one dimension is used by the code.</summary>
            public ArrayBounds(int[] bounds) : this(bounds[0], bounds[1]) { }
        }

        protected List<object> items = new List<object>();
        protected int lower = 1;
        protected readonly bool bounded;

        protected PBArray(Type elementType, ArrayBounds bounds)
        {
            ElementType = elementType ?? typeof(PBAny);
            if (bounds == null) return;
            bounded = true;
            lower = bounds.Lower;
            for (int i = bounds.Lower; i <= bounds.Upper; i++) items.Add(DefaultElement());
        }

        public Type ElementType { get; }
        public int Count => items.Count;
        public int LowerBound() => lower;
        public int UpperBound() => lower + items.Count - 1;
        public int Upper() => UpperBound();

        /// <summary>Elements are dynamic: the code reads fields of structure elements straight off
        /// the indexer (arr[i].field = x), assigns elements to typed variables and stores values
        /// given as object; each element keeps its PowerBuilder type.</summary>
        public dynamic this[PBLong index]
        {
            get => Get((int)index);
            set => Set((int)index, value);
        }

        public object Get(int index) { Check(index); return items[index - lower]; }

        public void Set(int index, object value)
        {
            if (bounded) Check(index); else Extend(index);
            items[index - lower] = Element(value);
        }

        void Check(int index)
        {
            if (index < lower || index > UpperBound())
                throw new IndexOutOfRangeException("Array boundary exceeded");
        }

        /// <summary>Grows the array to hold index and returns it (arr[arr.Extend(n)] = x).</summary>
        public int Extend(int index)
        {
            if (!bounded) while (UpperBound() < index) items.Add(DefaultElement());
            return index;
        }

        protected object DefaultElement()
        {
            Type t = ElementType;
            if (t == typeof(PBAny) || t == typeof(object)) return new PBAny(null);
            if (typeof(IPBValue).IsAssignableFrom(t) || typeof(PBStructure).IsAssignableFrom(t))
                return Activator.CreateInstance(t);
            if (typeof(PBArray).IsAssignableFrom(t) && !t.IsAbstract) return Activator.CreateInstance(t);
            return null;
        }

        /// <summary>Converts a stored value to the element type, as an assignment would.</summary>
        protected object Element(object value)
        {
            Type t = ElementType;
            if (t == typeof(PBAny) || t == typeof(object)) return value is PBAny ? value : new PBAny(value);
            object raw = value is PBAny a ? a.Value : value;
            if (typeof(IPBValue).IsAssignableFrom(t) && !t.IsInstanceOfType(raw))
                return PBValue.FromNative(t, raw);
            // an element holds a copy of the value: the variable it came from may be changed in
            // place later (SetNull)
            return raw is PBValue v ? v.Clone() : raw;
        }

        public virtual object Clone()
        {
            PBArray copy = (PBArray)MemberwiseClone();
            copy.items = new List<object>(items.Count);
            foreach (object o in items)
                copy.items.Add(o is PBStructure s ? s.Clone() : o is PBArray arr ? arr.Clone() : o is PBAny any ? new PBAny(any.Value) : o);
            return copy;
        }

        /// <summary>Assignment of a whole array: an unbounded target takes the source's elements, a
        /// bounded one is filled from the source as far as its bounds go.</summary>
        public void AssignFrom(PBArray source)
        {
            PBArray src = source == null ? null : (PBArray)source.Clone();
            if (!bounded)
            {
                items.Clear();
                if (src != null) foreach (object o in src.items) items.Add(Element(o));
                return;
            }
            for (int i = 0; i < items.Count; i++)
                items[i] = src != null && i < src.items.Count ? Element(src.items[i]) : DefaultElement();
        }

        public PBUnboundedArray ToUnbounded(Type elementType)
        {
            PBUnboundedArray r = PBUnboundedArray.For(elementType);
            r.AssignFrom(this);
            return r;
        }

        public PBArray ToBounded(Type elementType, ArrayBounds bounds)
        {
            PBArray r = PBBoundedArray.For(elementType, bounds);
            r.AssignFrom(this);
            return r;
        }

        public Array GetArray() => items.ToArray();

        public void SetNull(params PBLong[] index)
        {
            object o = Get((int)index[0]);
            if (o is PBValue v) { v = (PBValue)PBValue.NullOf(v.GetType()); items[(int)index[0] - lower] = v; }
            else items[(int)index[0] - lower] = o is PBAny ? new PBAny(null) : null;
        }
    }

    public class PBUnboundedArray : PBArray
    {
        public PBUnboundedArray(Type elementType) : base(elementType, null) { }

        public void Add(object value) => Set(UpperBound() + 1, value);

        static readonly Dictionary<Type, Type> Typed = new Dictionary<Type, Type> {
            { typeof(PBAny), typeof(PBUnboundedAnyArray) }, { typeof(PBString), typeof(PBUnboundedStringArray) },
            { typeof(PBLong), typeof(PBUnboundedLongArray) }, { typeof(PBInt), typeof(PBUnboundedIntArray) },
            { typeof(PBDecimal), typeof(PBUnboundedDecimalArray) }, { typeof(PBDateTime), typeof(PBUnboundedDateTimeArray) },
            { typeof(PBTime), typeof(PBUnboundedTimeArray) } };

        /// <summary>A new unbounded array of that element type, of its typed class where there is one.</summary>
        public static PBUnboundedArray For(Type elementType)
            => Typed.TryGetValue(elementType ?? typeof(PBAny), out Type t) ? (PBUnboundedArray)Activator.CreateInstance(t) : new PBUnboundedArray(elementType);
    }

    /// <summary>Typed unbounded arrays: the indexer gives the element type.</summary>
    public class PBUnboundedArray<T> : PBUnboundedArray where T : class
    {
        public PBUnboundedArray() : base(typeof(T)) { }
        public PBUnboundedArray(IEnumerable<T> values) : base(typeof(T)) { foreach (T v in values) Add(v); }
        public T[] Array => items.ConvertAll(o => (T)o).ToArray();
    }

    public class PBUnboundedAnyArray : PBUnboundedArray<PBAny>
    {
        public PBUnboundedAnyArray() { }
        public PBUnboundedAnyArray(params object[] values) { foreach (object v in values) Add(v); }
    }

    public class PBUnboundedStringArray : PBUnboundedArray<PBString>
    {
        public PBUnboundedStringArray() { }
    }

    public class PBUnboundedLongArray : PBUnboundedArray<PBLong>
    {
        public PBUnboundedLongArray() { }
        public PBUnboundedLongArray(params PBLong[] values) : base(values) { }
    }

    public class PBUnboundedIntArray : PBUnboundedArray<PBInt> { }

    public class PBUnboundedDecimalArray : PBUnboundedArray<PBDecimal>
    {
        public PBUnboundedDecimalArray() { }
        public PBUnboundedDecimalArray(int precision) { }
    }

    public class PBUnboundedDateTimeArray : PBUnboundedArray<PBDateTime>
    {
        public PBUnboundedDateTimeArray() { }
    }

    public class PBUnboundedTimeArray : PBUnboundedArray<PBTime> { }

    public class PBBoundedArray : PBArray
    {
        public PBBoundedArray(Type elementType, ArrayBounds bounds) : base(elementType, bounds) { }

        static readonly Dictionary<Type, Type> Typed = new Dictionary<Type, Type> {
            { typeof(PBString), typeof(PBBoundedStringArray) }, { typeof(PBLong), typeof(PBBoundedLongArray) },
            { typeof(PBTime), typeof(PBBoundedTimeArray) }, { typeof(PBDateTime), typeof(PBBoundedDateTimeArray) },
            { typeof(PBChar), typeof(PBBoundedCharArray) } };

        public static PBArray For(Type elementType, ArrayBounds bounds)
            => Typed.TryGetValue(elementType, out Type t) ? (PBArray)Activator.CreateInstance(t, bounds) : new PBBoundedArray(elementType, bounds);
    }

    public class PBBoundedArray<T> : PBBoundedArray where T : class
    {
        public PBBoundedArray(ArrayBounds bounds) : base(typeof(T), bounds) { }
    }

    public class PBBoundedStringArray : PBBoundedArray<PBString>
    {
        public PBBoundedStringArray(ArrayBounds bounds) : base(bounds) { }
        public PBBoundedStringArray(ArrayBounds bounds, PBString[] values) : base(bounds)
        {
            for (int i = 0; i < values.Length && i < Count; i++) Set(lower + i, values[i]);
        }
    }

    public class PBBoundedLongArray : PBBoundedArray<PBLong> { public PBBoundedLongArray(ArrayBounds bounds) : base(bounds) { } }
    public class PBBoundedTimeArray : PBBoundedArray<PBTime> { public PBBoundedTimeArray(ArrayBounds bounds) : base(bounds) { } }
    public class PBBoundedDateTimeArray : PBBoundedArray<PBDateTime> { public PBBoundedDateTimeArray(ArrayBounds bounds) : base(bounds) { } }
    public class PBBoundedCharArray : PBBoundedArray<PBChar> { public PBBoundedCharArray(ArrayBounds bounds) : base(bounds) { } }
    public class PBBoundedDecimalArray : PBBoundedArray<PBDecimal> { public PBBoundedDecimalArray(ArrayBounds bounds, int precision) : base(bounds) { } }
}
