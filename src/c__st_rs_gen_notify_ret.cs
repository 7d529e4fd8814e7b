/*
 * Holds one record of 34 fields: long ids, strings, three PBBoolean flags and one string array.
 * Clone copies it field by field. ToUnboundedAnyArray flattens it into an any-array in declaration
 * order, and the explicit PBAny conversion rebuilds it from such an array or from a wrapped
 * instance. Each field's position in that array is the contract between flattening and rebuilding,
 * so the two must change together. The c__st_rs_gen_notify_ret_ansi and
 * c__st_rs_gen_notify_ret_unicode structs convert to and from this class for marshaling.
 */
using Sybase.PowerBuilder;

	/// <summary>
	/// Ties this class to the structure name st_rs_gen_notify_ret, and PBGroupType.Structure marks
	/// it as a structure.
	/// </summary>
	[PBGroup("st_rs_gen_notify_ret", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__st_rs_gen_notify_ret : PBStructure {
	/// <summary>
	/// Every scalar field starts at its type's DefaultValue. A new instance, including one built by
	/// the ANSI or Unicode conversions, therefore has defaults in anything not assigned.
	/// </summary>
	public PBLong s_req_id = PBLong.DefaultValue;
	public PBLong s_act_id = PBLong.DefaultValue;
	public PBLong s_name_id = PBLong.DefaultValue;
	public PBString s_event = PBString.DefaultValue;
	public PBString s_mode = PBString.DefaultValue;
	public PBString s_email_addr = PBString.DefaultValue;
	public PBString s_phone_no = PBString.DefaultValue;
	public PBString s_subject = PBString.DefaultValue;
	public PBString s_msg = PBString.DefaultValue;
	public PBString s_officer = PBString.DefaultValue;
	public PBString s_merit_link = PBString.DefaultValue;
	/// <summary>
	/// This is the only array field, and the attribute gives its element type as PBString. It
	/// starts as a new array instance, so Clone can call Clone on it. It has no counterpart in the
	/// ANSI or Unicode structs.
	/// </summary>
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray s_email_attach= new PBUnboundedStringArray();
	/// <summary>
	/// This is one of three PBBoolean flags, with s_sms_sent and s_email_sent. The marshaling
	/// structs carry these flags as a short of 1 or 0.
	/// </summary>
	public PBBoolean s_from_me = PBBoolean.DefaultValue;
	public PBString s_femail_addr = PBString.DefaultValue;
	public PBString s_from_window = PBString.DefaultValue;
	public PBString s_service = PBString.DefaultValue;
	public PBString s_request = PBString.DefaultValue;
	public PBString s_function = PBString.DefaultValue;
	public PBString s_officer_code = PBString.DefaultValue;
	public PBString s_officer_type = PBString.DefaultValue;
	public PBString s_event_officer = PBString.DefaultValue;
	public PBString s_email = PBString.DefaultValue;
	public PBString s_sms = PBString.DefaultValue;
	public PBBoolean s_sms_sent = PBBoolean.DefaultValue;
	public PBBoolean s_email_sent = PBBoolean.DefaultValue;
	public PBString s_sms_msg = PBString.DefaultValue;
	public PBString s_email_msg = PBString.DefaultValue;
	public PBString s_manual_ind = PBString.DefaultValue;
	public PBLong s_comment_id = PBLong.DefaultValue;
	public PBLong s_position_no = PBLong.DefaultValue;
	public PBString s_assign_code = PBString.DefaultValue;
	public PBString s_action_code = PBString.DefaultValue;
	public PBString s_notify_sms = PBString.DefaultValue;
	public PBString s_category = PBString.DefaultValue;

	public c__st_rs_gen_notify_ret() : base() {}

	/// <summary>
	/// Starts from base.Clone and then reassigns every declared field onto the copy, so a field
	/// added to the class must also be added here.
	/// </summary>
	public override object Clone() {
		c__st_rs_gen_notify_ret clone = (c__st_rs_gen_notify_ret) base.Clone();
		clone.s_req_id = s_req_id;
		clone.s_act_id = s_act_id;
		clone.s_name_id = s_name_id;
		clone.s_event = s_event;
		clone.s_mode = s_mode;
		clone.s_email_addr = s_email_addr;
		clone.s_phone_no = s_phone_no;
		clone.s_subject = s_subject;
		clone.s_msg = s_msg;
		clone.s_officer = s_officer;
		clone.s_merit_link = s_merit_link;
		// The attachment array is the only field assigned through its own Clone call; every other
		// field is assigned directly from the source.
		clone.s_email_attach = (PBUnboundedStringArray) s_email_attach.Clone();
		clone.s_from_me = s_from_me;
		clone.s_femail_addr = s_femail_addr;
		clone.s_from_window = s_from_window;
		clone.s_service = s_service;
		clone.s_request = s_request;
		clone.s_function = s_function;
		clone.s_officer_code = s_officer_code;
		clone.s_officer_type = s_officer_type;
		clone.s_event_officer = s_event_officer;
		clone.s_email = s_email;
		clone.s_sms = s_sms;
		clone.s_sms_sent = s_sms_sent;
		clone.s_email_sent = s_email_sent;
		clone.s_sms_msg = s_sms_msg;
		clone.s_email_msg = s_email_msg;
		clone.s_manual_ind = s_manual_ind;
		clone.s_comment_id = s_comment_id;
		clone.s_position_no = s_position_no;
		clone.s_assign_code = s_assign_code;
		clone.s_action_code = s_action_code;
		clone.s_notify_sms = s_notify_sms;
		clone.s_category = s_category;
		return clone;
	}

		/// <summary>
		/// If the wrapped value is an unbounded array, elements 1 to 34 are read by position in
		/// field order. Otherwise the wrapped value is cast straight to this type.
		/// </summary>
		public static explicit operator c__st_rs_gen_notify_ret(PBAny v){
			if (v.Value is PBUnboundedArray) {
				PBUnboundedArray v2_ = (PBUnboundedArray)(PBArray)v;
				c__st_rs_gen_notify_ret obj = new c__st_rs_gen_notify_ret();
				// Indexes run from 1 and follow the order in which ToUnboundedAnyArray adds the
				// fields: element 1 is s_req_id and element 34 is s_category.
				obj.s_req_id = (PBLong)(PBAny)v2_[1];
				obj.s_act_id = (PBLong)(PBAny)v2_[2];
				obj.s_name_id = (PBLong)(PBAny)v2_[3];
				obj.s_event = (PBString)(PBAny)v2_[4];
				obj.s_mode = (PBString)(PBAny)v2_[5];
				obj.s_email_addr = (PBString)(PBAny)v2_[6];
				obj.s_phone_no = (PBString)(PBAny)v2_[7];
				obj.s_subject = (PBString)(PBAny)v2_[8];
				obj.s_msg = (PBString)(PBAny)v2_[9];
				obj.s_officer = (PBString)(PBAny)v2_[10];
				obj.s_merit_link = (PBString)(PBAny)v2_[11];
				// Element 12 holds a whole array, so it goes through PBArray before the
				// string-array cast, unlike the scalar elements around it.
				obj.s_email_attach = (PBUnboundedStringArray)(PBArray)(PBAny)v2_[12];
				obj.s_from_me = (PBBoolean)(PBAny)v2_[13];
				obj.s_femail_addr = (PBString)(PBAny)v2_[14];
				obj.s_from_window = (PBString)(PBAny)v2_[15];
				obj.s_service = (PBString)(PBAny)v2_[16];
				obj.s_request = (PBString)(PBAny)v2_[17];
				obj.s_function = (PBString)(PBAny)v2_[18];
				obj.s_officer_code = (PBString)(PBAny)v2_[19];
				obj.s_officer_type = (PBString)(PBAny)v2_[20];
				obj.s_event_officer = (PBString)(PBAny)v2_[21];
				obj.s_email = (PBString)(PBAny)v2_[22];
				obj.s_sms = (PBString)(PBAny)v2_[23];
				obj.s_sms_sent = (PBBoolean)(PBAny)v2_[24];
				obj.s_email_sent = (PBBoolean)(PBAny)v2_[25];
				obj.s_sms_msg = (PBString)(PBAny)v2_[26];
				obj.s_email_msg = (PBString)(PBAny)v2_[27];
				obj.s_manual_ind = (PBString)(PBAny)v2_[28];
				obj.s_comment_id = (PBLong)(PBAny)v2_[29];
				obj.s_position_no = (PBLong)(PBAny)v2_[30];
				obj.s_assign_code = (PBString)(PBAny)v2_[31];
				obj.s_action_code = (PBString)(PBAny)v2_[32];
				obj.s_notify_sms = (PBString)(PBAny)v2_[33];
				obj.s_category = (PBString)(PBAny)v2_[34];
				return obj;
			}
			else
				return ((c__st_rs_gen_notify_ret)v.Value);
		}

	/// <summary>
	/// Wraps each field in PBAny and adds it in the order the explicit PBAny conversion reads back.
	/// Inserting or reordering a field here shifts every later index there. For example, moving
	/// s_email_attach after s_from_me would make the reader find a PBBoolean at element 12 and try
	/// to cast it to a string array.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray v = new PBUnboundedAnyArray();
		v.Add(new PBAny(s_req_id));
		v.Add(new PBAny(s_act_id));
		v.Add(new PBAny(s_name_id));
		v.Add(new PBAny(s_event));
		v.Add(new PBAny(s_mode));
		v.Add(new PBAny(s_email_addr));
		v.Add(new PBAny(s_phone_no));
		v.Add(new PBAny(s_subject));
		v.Add(new PBAny(s_msg));
		v.Add(new PBAny(s_officer));
		v.Add(new PBAny(s_merit_link));
		// The array is wrapped whole as a single element, which is why the reader unwraps element
		// 12 through PBArray.
		v.Add(new PBAny(s_email_attach));
		v.Add(new PBAny(s_from_me));
		v.Add(new PBAny(s_femail_addr));
		v.Add(new PBAny(s_from_window));
		v.Add(new PBAny(s_service));
		v.Add(new PBAny(s_request));
		v.Add(new PBAny(s_function));
		v.Add(new PBAny(s_officer_code));
		v.Add(new PBAny(s_officer_type));
		v.Add(new PBAny(s_event_officer));
		v.Add(new PBAny(s_email));
		v.Add(new PBAny(s_sms));
		v.Add(new PBAny(s_sms_sent));
		v.Add(new PBAny(s_email_sent));
		v.Add(new PBAny(s_sms_msg));
		v.Add(new PBAny(s_email_msg));
		v.Add(new PBAny(s_manual_ind));
		v.Add(new PBAny(s_comment_id));
		v.Add(new PBAny(s_position_no));
		v.Add(new PBAny(s_assign_code));
		v.Add(new PBAny(s_action_code));
		v.Add(new PBAny(s_notify_sms));
		v.Add(new PBAny(s_category));
		return v;
	}
}
