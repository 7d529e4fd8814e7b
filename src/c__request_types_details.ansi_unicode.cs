/*
 * Defines two flat mirrors of the PowerBuilder structure c__request_types_details so its values
 * can be marshaled to native code. One mirror uses ANSI strings and the other UTF-16 strings. Both
 * declare the same 48 fields in the same order. Each offers a pair of implicit operators that copy
 * every field across, converting PBString, PBLong and PBDateTime to and from string, Int32 and
 * DateTime. Every conversion builds a new value from the one passed in, so no state is shared and
 * the two directions can be called in any order.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack = 1 places the fields in declaration order with no padding between
/// them, so the order and types below define the native record. No CharSet is given, so
/// StructLayout's default of Ansi applies and the string fields marshal as ANSI strings.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__request_types_details_ansi
{
	/// <summary>
	/// Field order is part of the native layout and must stay identical to
	/// c__request_types_details_unicode. Inserting, removing or reordering a field shifts the
	/// offset of every later field.
	/// </summary>
	public string service_code;
	public string request_code;
	public string request_name;
	public string count_only;
	public string priority;
	/// <summary>
	/// The response_* values are Int32, four bytes each. With Pack = 1 nothing aligns them after
	/// the preceding string fields.
	/// </summary>
	public Int32 response_days;
	public Int32 response_hrs;
	public Int32 response_mins;
	public string include_sat;
	public string include_sun;
	public string include_holiday;
	public string include_sholiday;
	public string notify_client;
	public string provider;
	public string request_note;
	public string responsible_code;
	public string mail_notify;
	public string assign_to_input_officer;
	/// <summary>
	/// on_date is the only DateTime field in the record. It is filled from, and converted back to,
	/// the PowerBuilder structure's PBDateTime member.
	/// </summary>
	public DateTime on_date;
	public Int32 max_no;
	public string name_type;
	public string count_ind;
	public string need_provider;
	public string need_function;
	public string esc_notify;
	public string esc_officer;
	public string active_ind;
	public string resp_from_actns;
	public string set_in_out_ind;
	public string set_esc_ind;
	public string cal_code;
	public string weekend_ind;
	public Int32 allowance_no;
	public Int32 allowance_day;
	public Int32 allowance_month;
	public string request_auto_help_notes;
	public string customer_notify;
	public string edms_autosave_attach;
	public string edms_link;
	public string email_notify_message;
	public string email_notify_subject;
	public string email_notify_doc;
	public string sms_notify_message;
	public string edit_cust_notify;
	public string edit_sms_notify;
	public string name_type_desc;
	public Int32 notify_cnt;
	public string request_completion;

	/// <summary>
	/// Builds a new ANSI struct by copying each of the 48 fields of the PowerBuilder structure in
	/// declaration order. Because the operator is implicit, a c__request_types_details can be
	/// assigned or passed where this struct is expected without a cast. The source is only read,
	/// never modified.
	/// </summary>
	public static implicit operator c__request_types_details_ansi(c__request_types_details other)
	{
		c__request_types_details_ansi ret = new c__request_types_details_ansi();
		// Each string field goes through the source member's explicit string conversion, so the
		// struct holds a plain string rather than the PowerBuilder value. If any conversion
		// throws, the half-filled local ret is never returned.
		ret.service_code = (string)other.service_code;
		ret.request_code = (string)other.request_code;
		ret.request_name = (string)other.request_name;
		ret.count_only = (string)other.count_only;
		ret.priority = (string)other.priority;
		// Numeric members are converted with an int cast into Int32 fields. This applies alike to
		// response_days, response_hrs, response_mins, max_no, allowance_no, allowance_day,
		// allowance_month and notify_cnt.
		ret.response_days = (int)other.response_days;
		ret.response_hrs = (int)other.response_hrs;
		ret.response_mins = (int)other.response_mins;
		ret.include_sat = (string)other.include_sat;
		ret.include_sun = (string)other.include_sun;
		ret.include_holiday = (string)other.include_holiday;
		ret.include_sholiday = (string)other.include_sholiday;
		ret.notify_client = (string)other.notify_client;
		ret.provider = (string)other.provider;
		ret.request_note = (string)other.request_note;
		ret.responsible_code = (string)other.responsible_code;
		ret.mail_notify = (string)other.mail_notify;
		ret.assign_to_input_officer = (string)other.assign_to_input_officer;
		// on_date is the one field converted through a DateTime cast instead of string or int.
		ret.on_date = (DateTime)other.on_date;
		ret.max_no = (int)other.max_no;
		ret.name_type = (string)other.name_type;
		ret.count_ind = (string)other.count_ind;
		ret.need_provider = (string)other.need_provider;
		ret.need_function = (string)other.need_function;
		ret.esc_notify = (string)other.esc_notify;
		ret.esc_officer = (string)other.esc_officer;
		ret.active_ind = (string)other.active_ind;
		ret.resp_from_actns = (string)other.resp_from_actns;
		ret.set_in_out_ind = (string)other.set_in_out_ind;
		ret.set_esc_ind = (string)other.set_esc_ind;
		ret.cal_code = (string)other.cal_code;
		ret.weekend_ind = (string)other.weekend_ind;
		ret.allowance_no = (int)other.allowance_no;
		ret.allowance_day = (int)other.allowance_day;
		ret.allowance_month = (int)other.allowance_month;
		ret.request_auto_help_notes = (string)other.request_auto_help_notes;
		ret.customer_notify = (string)other.customer_notify;
		ret.edms_autosave_attach = (string)other.edms_autosave_attach;
		ret.edms_link = (string)other.edms_link;
		ret.email_notify_message = (string)other.email_notify_message;
		ret.email_notify_subject = (string)other.email_notify_subject;
		ret.email_notify_doc = (string)other.email_notify_doc;
		ret.sms_notify_message = (string)other.sms_notify_message;
		ret.edit_cust_notify = (string)other.edit_cust_notify;
		ret.edit_sms_notify = (string)other.edit_sms_notify;
		ret.name_type_desc = (string)other.name_type_desc;
		ret.notify_cnt = (int)other.notify_cnt;
		ret.request_completion = (string)other.request_completion;
		return ret;
	}

	/// <summary>
	/// Works in the reverse direction. It creates a fresh c__request_types_details and wraps each
	/// struct field back into PBString, PBLong or PBDateTime. An existing PowerBuilder value is
	/// never updated in place, so callers must use the returned object.
	/// </summary>
	public static implicit operator c__request_types_details(c__request_types_details_ansi other)
	{
		c__request_types_details ret = new c__request_types_details();
		// Strings are wrapped as PBString in the same field order as the forward operator. Both
		// operators must be edited together whenever a field is added or removed.
		ret.service_code = (PBString)other.service_code;
		ret.request_code = (PBString)other.request_code;
		ret.request_name = (PBString)other.request_name;
		ret.count_only = (PBString)other.count_only;
		ret.priority = (PBString)other.priority;
		// Int32 values are wrapped as PBLong, matching the int casts of the forward direction.
		ret.response_days = (PBLong)other.response_days;
		ret.response_hrs = (PBLong)other.response_hrs;
		ret.response_mins = (PBLong)other.response_mins;
		ret.include_sat = (PBString)other.include_sat;
		ret.include_sun = (PBString)other.include_sun;
		ret.include_holiday = (PBString)other.include_holiday;
		ret.include_sholiday = (PBString)other.include_sholiday;
		ret.notify_client = (PBString)other.notify_client;
		ret.provider = (PBString)other.provider;
		ret.request_note = (PBString)other.request_note;
		ret.responsible_code = (PBString)other.responsible_code;
		ret.mail_notify = (PBString)other.mail_notify;
		ret.assign_to_input_officer = (PBString)other.assign_to_input_officer;
		// on_date comes back as PBDateTime, the counterpart of the DateTime cast in the forward
		// operator.
		ret.on_date = (PBDateTime)other.on_date;
		ret.max_no = (PBLong)other.max_no;
		ret.name_type = (PBString)other.name_type;
		ret.count_ind = (PBString)other.count_ind;
		ret.need_provider = (PBString)other.need_provider;
		ret.need_function = (PBString)other.need_function;
		ret.esc_notify = (PBString)other.esc_notify;
		ret.esc_officer = (PBString)other.esc_officer;
		ret.active_ind = (PBString)other.active_ind;
		ret.resp_from_actns = (PBString)other.resp_from_actns;
		ret.set_in_out_ind = (PBString)other.set_in_out_ind;
		ret.set_esc_ind = (PBString)other.set_esc_ind;
		ret.cal_code = (PBString)other.cal_code;
		ret.weekend_ind = (PBString)other.weekend_ind;
		ret.allowance_no = (PBLong)other.allowance_no;
		ret.allowance_day = (PBLong)other.allowance_day;
		ret.allowance_month = (PBLong)other.allowance_month;
		ret.request_auto_help_notes = (PBString)other.request_auto_help_notes;
		ret.customer_notify = (PBString)other.customer_notify;
		ret.edms_autosave_attach = (PBString)other.edms_autosave_attach;
		ret.edms_link = (PBString)other.edms_link;
		ret.email_notify_message = (PBString)other.email_notify_message;
		ret.email_notify_subject = (PBString)other.email_notify_subject;
		ret.email_notify_doc = (PBString)other.email_notify_doc;
		ret.sms_notify_message = (PBString)other.sms_notify_message;
		ret.edit_cust_notify = (PBString)other.edit_cust_notify;
		ret.edit_sms_notify = (PBString)other.edit_sms_notify;
		ret.name_type_desc = (PBString)other.name_type_desc;
		ret.notify_cnt = (PBLong)other.notify_cnt;
		ret.request_completion = (PBString)other.request_completion;
		return ret;
	}
}

/// <summary>
/// Holds the same record as the ANSI struct but with CharSet.Unicode, so string fields marshal as
/// UTF-16. Field order, field types and Pack = 1 are identical, so the two layouts differ only in
/// string encoding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__request_types_details_unicode
{
	/// <summary>
	/// Keep this field list in lockstep with c__request_types_details_ansi. The operators below
	/// copy the same 48 fields in the same order.
	/// </summary>
	public string service_code;
	public string request_code;
	public string request_name;
	public string count_only;
	public string priority;
	public Int32 response_days;
	public Int32 response_hrs;
	public Int32 response_mins;
	public string include_sat;
	public string include_sun;
	public string include_holiday;
	public string include_sholiday;
	public string notify_client;
	public string provider;
	public string request_note;
	public string responsible_code;
	public string mail_notify;
	public string assign_to_input_officer;
	public DateTime on_date;
	public Int32 max_no;
	public string name_type;
	public string count_ind;
	public string need_provider;
	public string need_function;
	public string esc_notify;
	public string esc_officer;
	public string active_ind;
	public string resp_from_actns;
	public string set_in_out_ind;
	public string set_esc_ind;
	public string cal_code;
	public string weekend_ind;
	public Int32 allowance_no;
	public Int32 allowance_day;
	public Int32 allowance_month;
	public string request_auto_help_notes;
	public string customer_notify;
	public string edms_autosave_attach;
	public string edms_link;
	public string email_notify_message;
	public string email_notify_subject;
	public string email_notify_doc;
	public string sms_notify_message;
	public string edit_cust_notify;
	public string edit_sms_notify;
	public string name_type_desc;
	public Int32 notify_cnt;
	public string request_completion;

	/// <summary>
	/// Performs the same field-by-field copy as the ANSI operator, so the resulting string values
	/// are identical. Only the encoding used when the struct is marshaled differs.
	/// </summary>
	public static implicit operator c__request_types_details_unicode(c__request_types_details other)
	{
		c__request_types_details_unicode ret = new c__request_types_details_unicode();
		ret.service_code = (string)other.service_code;
		ret.request_code = (string)other.request_code;
		ret.request_name = (string)other.request_name;
		ret.count_only = (string)other.count_only;
		ret.priority = (string)other.priority;
		ret.response_days = (int)other.response_days;
		ret.response_hrs = (int)other.response_hrs;
		ret.response_mins = (int)other.response_mins;
		ret.include_sat = (string)other.include_sat;
		ret.include_sun = (string)other.include_sun;
		ret.include_holiday = (string)other.include_holiday;
		ret.include_sholiday = (string)other.include_sholiday;
		ret.notify_client = (string)other.notify_client;
		ret.provider = (string)other.provider;
		ret.request_note = (string)other.request_note;
		ret.responsible_code = (string)other.responsible_code;
		ret.mail_notify = (string)other.mail_notify;
		ret.assign_to_input_officer = (string)other.assign_to_input_officer;
		// As in the ANSI struct, on_date is the only field taken through a DateTime cast.
		ret.on_date = (DateTime)other.on_date;
		ret.max_no = (int)other.max_no;
		ret.name_type = (string)other.name_type;
		ret.count_ind = (string)other.count_ind;
		ret.need_provider = (string)other.need_provider;
		ret.need_function = (string)other.need_function;
		ret.esc_notify = (string)other.esc_notify;
		ret.esc_officer = (string)other.esc_officer;
		ret.active_ind = (string)other.active_ind;
		ret.resp_from_actns = (string)other.resp_from_actns;
		ret.set_in_out_ind = (string)other.set_in_out_ind;
		ret.set_esc_ind = (string)other.set_esc_ind;
		ret.cal_code = (string)other.cal_code;
		ret.weekend_ind = (string)other.weekend_ind;
		ret.allowance_no = (int)other.allowance_no;
		ret.allowance_day = (int)other.allowance_day;
		ret.allowance_month = (int)other.allowance_month;
		ret.request_auto_help_notes = (string)other.request_auto_help_notes;
		ret.customer_notify = (string)other.customer_notify;
		ret.edms_autosave_attach = (string)other.edms_autosave_attach;
		ret.edms_link = (string)other.edms_link;
		ret.email_notify_message = (string)other.email_notify_message;
		ret.email_notify_subject = (string)other.email_notify_subject;
		ret.email_notify_doc = (string)other.email_notify_doc;
		ret.sms_notify_message = (string)other.sms_notify_message;
		ret.edit_cust_notify = (string)other.edit_cust_notify;
		ret.edit_sms_notify = (string)other.edit_sms_notify;
		ret.name_type_desc = (string)other.name_type_desc;
		ret.notify_cnt = (int)other.notify_cnt;
		ret.request_completion = (string)other.request_completion;
		return ret;
	}

	/// <summary>
	/// Rebuilds a new c__request_types_details exactly as the ANSI version does. A record read back
	/// from either encoding therefore yields the same PowerBuilder values.
	/// </summary>
	public static implicit operator c__request_types_details(c__request_types_details_unicode other)
	{
		c__request_types_details ret = new c__request_types_details();
		ret.service_code = (PBString)other.service_code;
		ret.request_code = (PBString)other.request_code;
		ret.request_name = (PBString)other.request_name;
		ret.count_only = (PBString)other.count_only;
		ret.priority = (PBString)other.priority;
		ret.response_days = (PBLong)other.response_days;
		ret.response_hrs = (PBLong)other.response_hrs;
		ret.response_mins = (PBLong)other.response_mins;
		ret.include_sat = (PBString)other.include_sat;
		ret.include_sun = (PBString)other.include_sun;
		ret.include_holiday = (PBString)other.include_holiday;
		ret.include_sholiday = (PBString)other.include_sholiday;
		ret.notify_client = (PBString)other.notify_client;
		ret.provider = (PBString)other.provider;
		ret.request_note = (PBString)other.request_note;
		ret.responsible_code = (PBString)other.responsible_code;
		ret.mail_notify = (PBString)other.mail_notify;
		ret.assign_to_input_officer = (PBString)other.assign_to_input_officer;
		// on_date is the only field wrapped as PBDateTime; every other field becomes a PBString or
		// PBLong.
		ret.on_date = (PBDateTime)other.on_date;
		ret.max_no = (PBLong)other.max_no;
		ret.name_type = (PBString)other.name_type;
		ret.count_ind = (PBString)other.count_ind;
		ret.need_provider = (PBString)other.need_provider;
		ret.need_function = (PBString)other.need_function;
		ret.esc_notify = (PBString)other.esc_notify;
		ret.esc_officer = (PBString)other.esc_officer;
		ret.active_ind = (PBString)other.active_ind;
		ret.resp_from_actns = (PBString)other.resp_from_actns;
		ret.set_in_out_ind = (PBString)other.set_in_out_ind;
		ret.set_esc_ind = (PBString)other.set_esc_ind;
		ret.cal_code = (PBString)other.cal_code;
		ret.weekend_ind = (PBString)other.weekend_ind;
		ret.allowance_no = (PBLong)other.allowance_no;
		ret.allowance_day = (PBLong)other.allowance_day;
		ret.allowance_month = (PBLong)other.allowance_month;
		ret.request_auto_help_notes = (PBString)other.request_auto_help_notes;
		ret.customer_notify = (PBString)other.customer_notify;
		ret.edms_autosave_attach = (PBString)other.edms_autosave_attach;
		ret.edms_link = (PBString)other.edms_link;
		ret.email_notify_message = (PBString)other.email_notify_message;
		ret.email_notify_subject = (PBString)other.email_notify_subject;
		ret.email_notify_doc = (PBString)other.email_notify_doc;
		ret.sms_notify_message = (PBString)other.sms_notify_message;
		ret.edit_cust_notify = (PBString)other.edit_cust_notify;
		ret.edit_sms_notify = (PBString)other.edit_sms_notify;
		ret.name_type_desc = (PBString)other.name_type_desc;
		ret.notify_cnt = (PBLong)other.notify_cnt;
		ret.request_completion = (PBString)other.request_completion;
		return ret;
	}
}

