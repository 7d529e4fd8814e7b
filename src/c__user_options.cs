using System;
using Sybase.PowerBuilder;

[PBGroup("user_options", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__user_options : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public PBString surname = PBString.DefaultValue;

	public PBString given_name = PBString.DefaultValue;

	public PBString telephone = PBString.DefaultValue;

	public PBString supervisor_code = PBString.DefaultValue;

	public PBString user_id = PBString.DefaultValue;

	public PBString mail_id = PBString.DefaultValue;

	public PBString status_ind = PBString.DefaultValue;

	public PBString terminate_ind = PBString.DefaultValue;

	public PBString fax_no = PBString.DefaultValue;

	public PBString div_code = PBString.DefaultValue;

	public PBString dep_code = PBString.DefaultValue;

	public PBString class_code = PBString.DefaultValue;

	public PBString other_officer = PBString.DefaultValue;

	public PBString mobile_no = PBString.DefaultValue;

	public PBString provider_no = PBString.DefaultValue;

	public PBString mail_client_type = PBString.DefaultValue;

	public PBString security_group = PBString.DefaultValue;

	public PBString double_click_open = PBString.DefaultValue;

	public PBString name_format = PBString.DefaultValue;

	public PBString status_format = PBString.DefaultValue;

	public PBString new_mail_ind = PBString.DefaultValue;

	public PBString new_if_i_add = PBString.DefaultValue;

	public PBString new_if_assigned = PBString.DefaultValue;

	public PBLong new_filter_no = PBLong.DefaultValue;

	public PBString ass_mail_id = PBString.DefaultValue;

	public PBString ass_if_i_ass = PBString.DefaultValue;

	public PBLong ass_filter_no = PBLong.DefaultValue;

	public PBString esc_mail_ind = PBString.DefaultValue;

	public PBString esc_if_i_ass = PBString.DefaultValue;

	public PBLong esc_filter_no = PBLong.DefaultValue;

	public PBString grey_closed = PBString.DefaultValue;

	public PBString start_window = PBString.DefaultValue;

	public PBString centre_code = PBString.DefaultValue;

	public PBString show_tooltips = PBString.DefaultValue;

	public PBString received_code = PBString.DefaultValue;

	/// <summary>
	/// Each element is a c__user_display. The array always starts as a fresh array of that type, so
	/// it is never null on a new instance.
	/// </summary>
	[PBArray(typeof(c__user_display))]
	public PBUnboundedArray user_disp = new PBUnboundedArray(typeof(c__user_display));

	public c__user_options() {
	}

	/// <summary>
	/// Scalar fields are reassigned one by one. The display array alone gets its own Clone, so
	/// changes to the copy's list do not reach the original's list.
	/// </summary>
	public override Object Clone() {
		c__user_options o = (c__user_options)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.surname = this.surname;
		o.given_name = this.given_name;
		o.telephone = this.telephone;
		o.supervisor_code = this.supervisor_code;
		o.user_id = this.user_id;
		o.mail_id = this.mail_id;
		o.status_ind = this.status_ind;
		o.terminate_ind = this.terminate_ind;
		o.fax_no = this.fax_no;
		o.div_code = this.div_code;
		o.dep_code = this.dep_code;
		o.class_code = this.class_code;
		o.other_officer = this.other_officer;
		o.mobile_no = this.mobile_no;
		o.provider_no = this.provider_no;
		o.mail_client_type = this.mail_client_type;
		o.security_group = this.security_group;
		o.double_click_open = this.double_click_open;
		o.name_format = this.name_format;
		o.status_format = this.status_format;
		o.new_mail_ind = this.new_mail_ind;
		o.new_if_i_add = this.new_if_i_add;
		o.new_if_assigned = this.new_if_assigned;
		o.new_filter_no = this.new_filter_no;
		o.ass_mail_id = this.ass_mail_id;
		o.ass_if_i_ass = this.ass_if_i_ass;
		o.ass_filter_no = this.ass_filter_no;
		o.esc_mail_ind = this.esc_mail_ind;
		o.esc_if_i_ass = this.esc_if_i_ass;
		o.esc_filter_no = this.esc_filter_no;
		o.grey_closed = this.grey_closed;
		o.start_window = this.start_window;
		o.centre_code = this.centre_code;
		o.show_tooltips = this.show_tooltips;
		o.received_code = this.received_code;
		// Without this Clone, the copy and the original would hold the same array object.
		o.user_disp = (PBUnboundedArray)this.user_disp.Clone();
		return o;
	}

	/// <summary>
	/// Positions run from 1 to 38. The longs are at 1 (ws_status), 26 (new_filter_no), 29
	/// (ass_filter_no) and 32 (esc_filter_no), and position 38 holds the whole display list. Every
	/// other slot is read as a string.
	/// </summary>
	public static explicit operator c__user_options(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__user_options r = new c__user_options();
			r.ws_status = (PBLong)(PBAny)a[1];
			r.ws_message = (PBString)(PBAny)a[2];
			r.surname = (PBString)(PBAny)a[3];
			r.given_name = (PBString)(PBAny)a[4];
			r.telephone = (PBString)(PBAny)a[5];
			r.supervisor_code = (PBString)(PBAny)a[6];
			r.user_id = (PBString)(PBAny)a[7];
			r.mail_id = (PBString)(PBAny)a[8];
			r.status_ind = (PBString)(PBAny)a[9];
			r.terminate_ind = (PBString)(PBAny)a[10];
			r.fax_no = (PBString)(PBAny)a[11];
			r.div_code = (PBString)(PBAny)a[12];
			r.dep_code = (PBString)(PBAny)a[13];
			r.class_code = (PBString)(PBAny)a[14];
			r.other_officer = (PBString)(PBAny)a[15];
			r.mobile_no = (PBString)(PBAny)a[16];
			r.provider_no = (PBString)(PBAny)a[17];
			r.mail_client_type = (PBString)(PBAny)a[18];
			r.security_group = (PBString)(PBAny)a[19];
			r.double_click_open = (PBString)(PBAny)a[20];
			r.name_format = (PBString)(PBAny)a[21];
			r.status_format = (PBString)(PBAny)a[22];
			r.new_mail_ind = (PBString)(PBAny)a[23];
			r.new_if_i_add = (PBString)(PBAny)a[24];
			r.new_if_assigned = (PBString)(PBAny)a[25];
			r.new_filter_no = (PBLong)(PBAny)a[26];
			r.ass_mail_id = (PBString)(PBAny)a[27];
			r.ass_if_i_ass = (PBString)(PBAny)a[28];
			r.ass_filter_no = (PBLong)(PBAny)a[29];
			r.esc_mail_ind = (PBString)(PBAny)a[30];
			r.esc_if_i_ass = (PBString)(PBAny)a[31];
			r.esc_filter_no = (PBLong)(PBAny)a[32];
			r.grey_closed = (PBString)(PBAny)a[33];
			r.start_window = (PBString)(PBAny)a[34];
			r.centre_code = (PBString)(PBAny)a[35];
			r.show_tooltips = (PBString)(PBAny)a[36];
			r.received_code = (PBString)(PBAny)a[37];
			// The display list is one entry holding an array, not 50-plus entries spread inline.
			// Its elements are c__user_display values in their own array form.
			r.user_disp = (PBUnboundedArray)(PBArray)(PBAny)a[38];
			return r;
		}
		else
			return (c__user_options)v.Value;
	}

	/// <summary>
	/// Produces 38 entries. The first 37 are scalars, and the last wraps the whole display array as
	/// a single value, matching position 38 in the conversion.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(ws_status));
		a.Add(new PBAny(ws_message));
		a.Add(new PBAny(surname));
		a.Add(new PBAny(given_name));
		a.Add(new PBAny(telephone));
		a.Add(new PBAny(supervisor_code));
		a.Add(new PBAny(user_id));
		a.Add(new PBAny(mail_id));
		a.Add(new PBAny(status_ind));
		a.Add(new PBAny(terminate_ind));
		a.Add(new PBAny(fax_no));
		a.Add(new PBAny(div_code));
		a.Add(new PBAny(dep_code));
		a.Add(new PBAny(class_code));
		a.Add(new PBAny(other_officer));
		a.Add(new PBAny(mobile_no));
		a.Add(new PBAny(provider_no));
		a.Add(new PBAny(mail_client_type));
		a.Add(new PBAny(security_group));
		a.Add(new PBAny(double_click_open));
		a.Add(new PBAny(name_format));
		a.Add(new PBAny(status_format));
		a.Add(new PBAny(new_mail_ind));
		a.Add(new PBAny(new_if_i_add));
		a.Add(new PBAny(new_if_assigned));
		a.Add(new PBAny(new_filter_no));
		a.Add(new PBAny(ass_mail_id));
		a.Add(new PBAny(ass_if_i_ass));
		a.Add(new PBAny(ass_filter_no));
		a.Add(new PBAny(esc_mail_ind));
		a.Add(new PBAny(esc_if_i_ass));
		a.Add(new PBAny(esc_filter_no));
		a.Add(new PBAny(grey_closed));
		a.Add(new PBAny(start_window));
		a.Add(new PBAny(centre_code));
		a.Add(new PBAny(show_tooltips));
		a.Add(new PBAny(received_code));
		// This must stay the last Add, because the conversion expects the nested list at position
		// 38.
		a.Add(new PBAny(user_disp));
		return a;
	}
}
