using System;
using Sybase.PowerBuilder;

[PBGroup("st_rs_num_array", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__st_rs_num_array : PBStructure {
	/// <summary>
	/// Three separate unbounded arrays. Nothing in this structure keeps their lengths equal.
	/// </summary>
	[PBArray(typeof(PBLong))]
	public PBUnboundedLongArray s_num_id = new PBUnboundedLongArray();

	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray s_type = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray s_udf_act = new PBUnboundedStringArray();

	public c__st_rs_num_array() {
	}

	/// <summary>
	/// Array members go through their own Clone rather than plain assignment as scalars do
	/// elsewhere.
	/// </summary>
	public override Object Clone() {
		c__st_rs_num_array o = (c__st_rs_num_array)base.Clone();
		o.s_num_id = (PBUnboundedLongArray)this.s_num_id.Clone();
		o.s_type = (PBUnboundedStringArray)this.s_type.Clone();
		o.s_udf_act = (PBUnboundedStringArray)this.s_udf_act.Clone();
		return o;
	}

	public static explicit operator c__st_rs_num_array(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__st_rs_num_array r = new c__st_rs_num_array();
			// Each position holds a whole array, so it is cast through PBArray before the typed
			// array cast.
			r.s_num_id = (PBUnboundedLongArray)(PBArray)(PBAny)a[1];
			r.s_type = (PBUnboundedStringArray)(PBArray)(PBAny)a[2];
			r.s_udf_act = (PBUnboundedStringArray)(PBArray)(PBAny)a[3];
			return r;
		}
		else
			return (c__st_rs_num_array)v.Value;
	}

	/// <summary>
	/// Three entries, each wrapping one whole array.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(s_num_id));
		a.Add(new PBAny(s_type));
		a.Add(new PBAny(s_udf_act));
		return a;
	}
}
