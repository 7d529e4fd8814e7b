using System;
using Sybase.PowerBuilder;

/// <summary>
/// Nineteen members: positions 1 to 13 are PBString, 14 to 16 are PBDecimal (s_request_id,
/// s_address_id, s_name_id), and 17 to 19 are PBString.
/// </summary>
[PBGroup("st_rs_set_ret", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__st_rs_set_ret : PBStructure {
	public PBString s_avail_ind = PBString.DefaultValue;

	public PBString s_add_ind = PBString.DefaultValue;

	public PBString s_modify_ind = PBString.DefaultValue;

	public PBString s_delete_ind = PBString.DefaultValue;

	public PBString s_other1_ind = PBString.DefaultValue;

	public PBString s_other2_ind = PBString.DefaultValue;

	public PBString s_other3_ind = PBString.DefaultValue;

	public PBString s_other4_ind = PBString.DefaultValue;

	public PBString s_other5_ind = PBString.DefaultValue;

	public PBString s_sys = PBString.DefaultValue;

	public PBString s_funct = PBString.DefaultValue;

	public PBString s_op = PBString.DefaultValue;

	public PBString s_gen_code = PBString.DefaultValue;

	public PBDecimal s_request_id = PBDecimal.DefaultValue;

	public PBDecimal s_address_id = PBDecimal.DefaultValue;

	public PBDecimal s_name_id = PBDecimal.DefaultValue;

	public PBString s_service = PBString.DefaultValue;

	public PBString s_request = PBString.DefaultValue;

	public PBString s_function = PBString.DefaultValue;

	public c__st_rs_set_ret() {
	}

	/// <summary>
	/// All nineteen members are scalars and are assigned directly after base.Clone().
	/// </summary>
	public override Object Clone() {
		c__st_rs_set_ret o = (c__st_rs_set_ret)base.Clone();
		o.s_avail_ind = this.s_avail_ind;
		o.s_add_ind = this.s_add_ind;
		o.s_modify_ind = this.s_modify_ind;
		o.s_delete_ind = this.s_delete_ind;
		o.s_other1_ind = this.s_other1_ind;
		o.s_other2_ind = this.s_other2_ind;
		o.s_other3_ind = this.s_other3_ind;
		o.s_other4_ind = this.s_other4_ind;
		o.s_other5_ind = this.s_other5_ind;
		o.s_sys = this.s_sys;
		o.s_funct = this.s_funct;
		o.s_op = this.s_op;
		o.s_gen_code = this.s_gen_code;
		o.s_request_id = this.s_request_id;
		o.s_address_id = this.s_address_id;
		o.s_name_id = this.s_name_id;
		o.s_service = this.s_service;
		o.s_request = this.s_request;
		o.s_function = this.s_function;
		return o;
	}

	/// <summary>
	/// A bare array must supply at least nineteen positions in the order of ToUnboundedAnyArray.
	/// </summary>
	public static explicit operator c__st_rs_set_ret(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__st_rs_set_ret r = new c__st_rs_set_ret();
			r.s_avail_ind = (PBString)(PBAny)a[1];
			r.s_add_ind = (PBString)(PBAny)a[2];
			r.s_modify_ind = (PBString)(PBAny)a[3];
			r.s_delete_ind = (PBString)(PBAny)a[4];
			r.s_other1_ind = (PBString)(PBAny)a[5];
			r.s_other2_ind = (PBString)(PBAny)a[6];
			r.s_other3_ind = (PBString)(PBAny)a[7];
			r.s_other4_ind = (PBString)(PBAny)a[8];
			r.s_other5_ind = (PBString)(PBAny)a[9];
			r.s_sys = (PBString)(PBAny)a[10];
			r.s_funct = (PBString)(PBAny)a[11];
			r.s_op = (PBString)(PBAny)a[12];
			r.s_gen_code = (PBString)(PBAny)a[13];
			// Only positions 14, 15 and 16 are cast to PBDecimal. A string at any of them fails
			// the cast.
			r.s_request_id = (PBDecimal)(PBAny)a[14];
			r.s_address_id = (PBDecimal)(PBAny)a[15];
			r.s_name_id = (PBDecimal)(PBAny)a[16];
			r.s_service = (PBString)(PBAny)a[17];
			r.s_request = (PBString)(PBAny)a[18];
			r.s_function = (PBString)(PBAny)a[19];
			return r;
		}
		else
			return (c__st_rs_set_ret)v.Value;
	}

	/// <summary>
	/// Nineteen entries in declaration order. Adding a member anywhere but the end renumbers the
	/// positions the explicit operator reads.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(s_avail_ind));
		a.Add(new PBAny(s_add_ind));
		a.Add(new PBAny(s_modify_ind));
		a.Add(new PBAny(s_delete_ind));
		a.Add(new PBAny(s_other1_ind));
		a.Add(new PBAny(s_other2_ind));
		a.Add(new PBAny(s_other3_ind));
		a.Add(new PBAny(s_other4_ind));
		a.Add(new PBAny(s_other5_ind));
		a.Add(new PBAny(s_sys));
		a.Add(new PBAny(s_funct));
		a.Add(new PBAny(s_op));
		a.Add(new PBAny(s_gen_code));
		a.Add(new PBAny(s_request_id));
		a.Add(new PBAny(s_address_id));
		a.Add(new PBAny(s_name_id));
		a.Add(new PBAny(s_service));
		a.Add(new PBAny(s_request));
		a.Add(new PBAny(s_function));
		return a;
	}
}
