/*
 * Converts a PBAny into c__nvo_merit_view, filling a new instance from an unbounded any array or
 * casting the wrapped value.
 */
using Sybase.PowerBuilder;
	using Sybase.PowerBuilder;
	public partial class c__nvo_merit_view : PBNonVisualObject
	{

		public static explicit operator c__nvo_merit_view(PBAny v)
		{
			if(v.Value is PBUnboundedAnyArray) {
				PBUnboundedAnyArray b = (PBUnboundedAnyArray) v.Value;
				c__nvo_merit_view vals = new c__nvo_merit_view();
				// A result of zero or less returns null instead of the partly filled instance.
				if(vals.FromUnboundedAnyArray(b) > 0) {
					return vals;
				} else {
					return null;
				}
			} else {
				// Throws InvalidCastException when the wrapped value is another type.
				return (c__nvo_merit_view) v.Value;
			}
		}
	}

