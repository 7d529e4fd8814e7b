using System;
using Sybase.PowerBuilder;

/// <summary>
/// s_req_id is PBDecimal here but PBLong in st_sr_close_opts, so the two are read back with
/// different casts.
/// </summary>
[PBGroup("st_rs_enotify_ret", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__st_rs_enotify_ret : PBStructure {
	public PBDecimal s_req_id = PBDecimal.DefaultValue;

	public PBString s_current_txt = PBString.DefaultValue;

	public PBString s_new_txt = PBString.DefaultValue;

	public PBString s_fld_name = PBString.DefaultValue;

	public PBString s_data = PBString.DefaultValue;

	public PBLong s_from = PBLong.DefaultValue;

	public PBLong s_start = PBLong.DefaultValue;

	public PBLong s_end = PBLong.DefaultValue;

	public c__st_rs_enotify_ret() {
	}

	/// <summary>
	/// All eight members are scalars and are assigned directly, not cloned.
	/// </summary>
	public override Object Clone() {
		c__st_rs_enotify_ret o = (c__st_rs_enotify_ret)base.Clone();
		o.s_req_id = this.s_req_id;
		o.s_current_txt = this.s_current_txt;
		o.s_new_txt = this.s_new_txt;
		o.s_fld_name = this.s_fld_name;
		o.s_data = this.s_data;
		o.s_from = this.s_from;
		o.s_start = this.s_start;
		o.s_end = this.s_end;
		return o;
	}

	public static explicit operator c__st_rs_enotify_ret(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__st_rs_enotify_ret r = new c__st_rs_enotify_ret();
			// Position 1 must hold a PBDecimal and positions 6 to 8 PBLong values, matching the
			// Add order below.
			r.s_req_id = (PBDecimal)(PBAny)a[1];
			r.s_current_txt = (PBString)(PBAny)a[2];
			r.s_new_txt = (PBString)(PBAny)a[3];
			r.s_fld_name = (PBString)(PBAny)a[4];
			r.s_data = (PBString)(PBAny)a[5];
			r.s_from = (PBLong)(PBAny)a[6];
			r.s_start = (PBLong)(PBAny)a[7];
			r.s_end = (PBLong)(PBAny)a[8];
			return r;
		}
		else
			return (c__st_rs_enotify_ret)v.Value;
	}

	/// <summary>
	/// Eight entries in declaration order. The explicit operator depends on this order.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(s_req_id));
		a.Add(new PBAny(s_current_txt));
		a.Add(new PBAny(s_new_txt));
		a.Add(new PBAny(s_fld_name));
		a.Add(new PBAny(s_data));
		a.Add(new PBAny(s_from));
		a.Add(new PBAny(s_start));
		a.Add(new PBAny(s_end));
		return a;
	}
}
