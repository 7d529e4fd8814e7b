/*
 * Explicit PBAny cast: an unbounded any-array fills a new c__oblelix, returned only if
 * FromUnboundedAnyArray gives a positive result, else null; other values are cast directly.
 */
using Sybase.PowerBuilder;
public partial class c__oblelix : Sybase.PowerBuilder.PBNonVisualObject
{
	// Cast operators
	public static explicit operator c__oblelix(Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is PBUnboundedAnyArray)
		{
			PBUnboundedAnyArray array = (PBUnboundedAnyArray)v.Value;
			c__oblelix result = new c__oblelix();
			if (result.FromUnboundedAnyArray(array) > 0)
				return result;
			return null;
		}
		return (c__oblelix)v.Value;
	}
}

