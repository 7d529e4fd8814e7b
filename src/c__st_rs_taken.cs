using System;
using Sybase.PowerBuilder;

[PBGroup("st_rs_taken", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__st_rs_taken : PBStructure {
	/// <summary>
	/// Three PBLong counts at positions 1 to 3, then two PBString members at 4 and 5.
	/// </summary>
	public PBLong s_taken_hrs = PBLong.DefaultValue;

	public PBLong s_over_hrs = PBLong.DefaultValue;

	public PBLong s_under_hrs = PBLong.DefaultValue;

	public PBString s_in_time = PBString.DefaultValue;

	public PBString s_escalate = PBString.DefaultValue;

	public c__st_rs_taken() {
	}

	/// <summary>
	/// Five scalar members, each assigned directly.
	/// </summary>
	public override Object Clone() {
		c__st_rs_taken o = (c__st_rs_taken)base.Clone();
		o.s_taken_hrs = this.s_taken_hrs;
		o.s_over_hrs = this.s_over_hrs;
		o.s_under_hrs = this.s_under_hrs;
		o.s_in_time = this.s_in_time;
		o.s_escalate = this.s_escalate;
		return o;
	}

	/// <summary>
	/// Positions 1 to 3 are cast to PBLong and 4 to 5 to PBString.
	/// </summary>
	public static explicit operator c__st_rs_taken(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__st_rs_taken r = new c__st_rs_taken();
			r.s_taken_hrs = (PBLong)(PBAny)a[1];
			r.s_over_hrs = (PBLong)(PBAny)a[2];
			r.s_under_hrs = (PBLong)(PBAny)a[3];
			r.s_in_time = (PBString)(PBAny)a[4];
			r.s_escalate = (PBString)(PBAny)a[5];
			return r;
		}
		else
			return (c__st_rs_taken)v.Value;
	}

	/// <summary>
	/// Five entries in declaration order for the explicit operator to read back.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(s_taken_hrs));
		a.Add(new PBAny(s_over_hrs));
		a.Add(new PBAny(s_under_hrs));
		a.Add(new PBAny(s_in_time));
		a.Add(new PBAny(s_escalate));
		return a;
	}
}
