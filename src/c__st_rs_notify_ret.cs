using System;
using Sybase.PowerBuilder;

[PBGroup("st_rs_notify_ret", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__st_rs_notify_ret : PBStructure {
	/// <summary>
	/// s_request_id is PBLong here, while st_rs_set_ret declares an s_request_id of type PBDecimal.
	/// Values passed between the two need a conversion, not a plain cast.
	/// </summary>
	public PBLong s_request_id = PBLong.DefaultValue;

	public PBLong s_action_id = PBLong.DefaultValue;

	public PBString s_officer_code = PBString.DefaultValue;

	public PBString s_officer_type = PBString.DefaultValue;

	public PBString s_log_type = PBString.DefaultValue;

	public PBString s_comments = PBString.DefaultValue;

	public PBString s_auto_ind = PBString.DefaultValue;

	public PBString s_class = PBString.DefaultValue;

	public PBString s_sender_code = PBString.DefaultValue;

	public PBString s_sent_to = PBString.DefaultValue;

	public PBString s_sent_from = PBString.DefaultValue;

	public c__st_rs_notify_ret() {
	}

	/// <summary>
	/// Eleven scalar members, each assigned directly after base.Clone().
	/// </summary>
	public override Object Clone() {
		c__st_rs_notify_ret o = (c__st_rs_notify_ret)base.Clone();
		o.s_request_id = this.s_request_id;
		o.s_action_id = this.s_action_id;
		o.s_officer_code = this.s_officer_code;
		o.s_officer_type = this.s_officer_type;
		o.s_log_type = this.s_log_type;
		o.s_comments = this.s_comments;
		o.s_auto_ind = this.s_auto_ind;
		o.s_class = this.s_class;
		o.s_sender_code = this.s_sender_code;
		o.s_sent_to = this.s_sent_to;
		o.s_sent_from = this.s_sent_from;
		return o;
	}

	/// <summary>
	/// Positions 1 and 2 are read as PBLong and positions 3 to 11 as PBString. Inserting a member
	/// shifts every later index.
	/// </summary>
	public static explicit operator c__st_rs_notify_ret(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__st_rs_notify_ret r = new c__st_rs_notify_ret();
			r.s_request_id = (PBLong)(PBAny)a[1];
			r.s_action_id = (PBLong)(PBAny)a[2];
			r.s_officer_code = (PBString)(PBAny)a[3];
			r.s_officer_type = (PBString)(PBAny)a[4];
			r.s_log_type = (PBString)(PBAny)a[5];
			r.s_comments = (PBString)(PBAny)a[6];
			r.s_auto_ind = (PBString)(PBAny)a[7];
			r.s_class = (PBString)(PBAny)a[8];
			r.s_sender_code = (PBString)(PBAny)a[9];
			r.s_sent_to = (PBString)(PBAny)a[10];
			r.s_sent_from = (PBString)(PBAny)a[11];
			return r;
		}
		else
			return (c__st_rs_notify_ret)v.Value;
	}

	/// <summary>
	/// Eleven entries in declaration order, the layout the explicit operator indexes.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(s_request_id));
		a.Add(new PBAny(s_action_id));
		a.Add(new PBAny(s_officer_code));
		a.Add(new PBAny(s_officer_type));
		a.Add(new PBAny(s_log_type));
		a.Add(new PBAny(s_comments));
		a.Add(new PBAny(s_auto_ind));
		a.Add(new PBAny(s_class));
		a.Add(new PBAny(s_sender_code));
		a.Add(new PBAny(s_sent_to));
		a.Add(new PBAny(s_sent_from));
		return a;
	}
}
