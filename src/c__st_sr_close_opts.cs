using System;
using Sybase.PowerBuilder;

/// <summary>
/// Twenty-seven members. s_house_no is PBString here although st_rs_addr_help declares it PBInt.
/// </summary>
[PBGroup("st_sr_close_opts", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__st_sr_close_opts : PBStructure {
	public PBLong s_req_id = PBLong.DefaultValue;

	public PBString s_service = PBString.DefaultValue;

	public PBString s_request = PBString.DefaultValue;

	public PBString s_function = PBString.DefaultValue;

	public PBString s_house_no = PBString.DefaultValue;

	public PBString s_house_suffix = PBString.DefaultValue;

	public PBString s_street_code = PBString.DefaultValue;

	public PBString s_street_type = PBString.DefaultValue;

	public PBString s_suburb_code = PBString.DefaultValue;

	public PBString s_postcode = PBString.DefaultValue;

	public PBString s_addr_desc = PBString.DefaultValue;

	public PBString s_property_no = PBString.DefaultValue;

	public PBLong s_address_id = PBLong.DefaultValue;

	public PBLong s_other_id = PBLong.DefaultValue;

	public PBString s_surname = PBString.DefaultValue;

	public PBString s_given_name = PBString.DefaultValue;

	public PBString s_initials = PBString.DefaultValue;

	public PBString s_pref_title = PBString.DefaultValue;

	public PBString s_phone_no = PBString.DefaultValue;

	public PBString s_name_type = PBString.DefaultValue;

	public PBLong s_name_id = PBLong.DefaultValue;

	public PBString s_who_code = PBString.DefaultValue;

	public PBString s_where_code = PBString.DefaultValue;

	public PBString s_how_code = PBString.DefaultValue;

	public PBString s_account_no = PBString.DefaultValue;

	public PBString s_reference = PBString.DefaultValue;

	public PBString s_priority_code = PBString.DefaultValue;

	public c__st_sr_close_opts() {
	}

	/// <summary>
	/// Every member is a scalar and is assigned directly. A member left out of this list is not
	/// carried into the copy by this method.
	/// </summary>
	public override Object Clone() {
		c__st_sr_close_opts o = (c__st_sr_close_opts)base.Clone();
		o.s_req_id = this.s_req_id;
		o.s_service = this.s_service;
		o.s_request = this.s_request;
		o.s_function = this.s_function;
		o.s_house_no = this.s_house_no;
		o.s_house_suffix = this.s_house_suffix;
		o.s_street_code = this.s_street_code;
		o.s_street_type = this.s_street_type;
		o.s_suburb_code = this.s_suburb_code;
		o.s_postcode = this.s_postcode;
		o.s_addr_desc = this.s_addr_desc;
		o.s_property_no = this.s_property_no;
		o.s_address_id = this.s_address_id;
		o.s_other_id = this.s_other_id;
		o.s_surname = this.s_surname;
		o.s_given_name = this.s_given_name;
		o.s_initials = this.s_initials;
		o.s_pref_title = this.s_pref_title;
		o.s_phone_no = this.s_phone_no;
		o.s_name_type = this.s_name_type;
		o.s_name_id = this.s_name_id;
		o.s_who_code = this.s_who_code;
		o.s_where_code = this.s_where_code;
		o.s_how_code = this.s_how_code;
		o.s_account_no = this.s_account_no;
		o.s_reference = this.s_reference;
		o.s_priority_code = this.s_priority_code;
		return o;
	}

	/// <summary>
	/// The bare-array branch reads twenty-seven positions, from a[1] to a[27], in the order of
	/// ToUnboundedAnyArray.
	/// </summary>
	public static explicit operator c__st_sr_close_opts(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__st_sr_close_opts r = new c__st_sr_close_opts();
			// PBLong is expected at positions 1, 13, 14 and 21 (s_req_id, s_address_id,
			// s_other_id, s_name_id). Every other position is PBString.
			r.s_req_id = (PBLong)(PBAny)a[1];
			r.s_service = (PBString)(PBAny)a[2];
			r.s_request = (PBString)(PBAny)a[3];
			r.s_function = (PBString)(PBAny)a[4];
			r.s_house_no = (PBString)(PBAny)a[5];
			r.s_house_suffix = (PBString)(PBAny)a[6];
			r.s_street_code = (PBString)(PBAny)a[7];
			r.s_street_type = (PBString)(PBAny)a[8];
			r.s_suburb_code = (PBString)(PBAny)a[9];
			r.s_postcode = (PBString)(PBAny)a[10];
			r.s_addr_desc = (PBString)(PBAny)a[11];
			r.s_property_no = (PBString)(PBAny)a[12];
			r.s_address_id = (PBLong)(PBAny)a[13];
			r.s_other_id = (PBLong)(PBAny)a[14];
			r.s_surname = (PBString)(PBAny)a[15];
			r.s_given_name = (PBString)(PBAny)a[16];
			r.s_initials = (PBString)(PBAny)a[17];
			r.s_pref_title = (PBString)(PBAny)a[18];
			r.s_phone_no = (PBString)(PBAny)a[19];
			r.s_name_type = (PBString)(PBAny)a[20];
			r.s_name_id = (PBLong)(PBAny)a[21];
			r.s_who_code = (PBString)(PBAny)a[22];
			r.s_where_code = (PBString)(PBAny)a[23];
			r.s_how_code = (PBString)(PBAny)a[24];
			r.s_account_no = (PBString)(PBAny)a[25];
			r.s_reference = (PBString)(PBAny)a[26];
			r.s_priority_code = (PBString)(PBAny)a[27];
			return r;
		}
		else
			return (c__st_sr_close_opts)v.Value;
	}

	/// <summary>
	/// Twenty-seven entries in declaration order. A new member added anywhere but the end shifts
	/// every later index in the explicit operator.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(s_req_id));
		a.Add(new PBAny(s_service));
		a.Add(new PBAny(s_request));
		a.Add(new PBAny(s_function));
		a.Add(new PBAny(s_house_no));
		a.Add(new PBAny(s_house_suffix));
		a.Add(new PBAny(s_street_code));
		a.Add(new PBAny(s_street_type));
		a.Add(new PBAny(s_suburb_code));
		a.Add(new PBAny(s_postcode));
		a.Add(new PBAny(s_addr_desc));
		a.Add(new PBAny(s_property_no));
		a.Add(new PBAny(s_address_id));
		a.Add(new PBAny(s_other_id));
		a.Add(new PBAny(s_surname));
		a.Add(new PBAny(s_given_name));
		a.Add(new PBAny(s_initials));
		a.Add(new PBAny(s_pref_title));
		a.Add(new PBAny(s_phone_no));
		a.Add(new PBAny(s_name_type));
		a.Add(new PBAny(s_name_id));
		a.Add(new PBAny(s_who_code));
		a.Add(new PBAny(s_where_code));
		a.Add(new PBAny(s_how_code));
		a.Add(new PBAny(s_account_no));
		a.Add(new PBAny(s_reference));
		a.Add(new PBAny(s_priority_code));
		return a;
	}
}
