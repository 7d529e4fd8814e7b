using System;
using Sybase.PowerBuilder;

[PBGroup("st_rs_event_ret", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__st_rs_event_ret : PBStructure {
	/// <summary>
	/// s_key_id is the only PBDecimal member and sits at position 1. The other four are PBString.
	/// </summary>
	public PBDecimal s_key_id = PBDecimal.DefaultValue;

	public PBString s_class = PBString.DefaultValue;

	public PBString s_type = PBString.DefaultValue;

	public PBString s_desc = PBString.DefaultValue;

	public PBString s_officer = PBString.DefaultValue;

	public c__st_rs_event_ret() {
	}

	public override Object Clone() {
		c__st_rs_event_ret o = (c__st_rs_event_ret)base.Clone();
		o.s_key_id = this.s_key_id;
		o.s_class = this.s_class;
		o.s_type = this.s_type;
		o.s_desc = this.s_desc;
		o.s_officer = this.s_officer;
		return o;
	}

	/// <summary>
	/// The bare-array branch reads exactly five positions. Any trailing entries are ignored.
	/// </summary>
	public static explicit operator c__st_rs_event_ret(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__st_rs_event_ret r = new c__st_rs_event_ret();
			r.s_key_id = (PBDecimal)(PBAny)a[1];
			r.s_class = (PBString)(PBAny)a[2];
			r.s_type = (PBString)(PBAny)a[3];
			r.s_desc = (PBString)(PBAny)a[4];
			r.s_officer = (PBString)(PBAny)a[5];
			return r;
		}
		else
			return (c__st_rs_event_ret)v.Value;
	}

	/// <summary>
	/// Five entries in declaration order, read back by index 1 to 5.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(s_key_id));
		a.Add(new PBAny(s_class));
		a.Add(new PBAny(s_type));
		a.Add(new PBAny(s_desc));
		a.Add(new PBAny(s_officer));
		return a;
	}
}
