/*
 * Provides marshaling companions for a keyword-search result record, plus the result list that
 * wraps such records. Two sequential, one-byte-packed structs mirror the record's 44 fields: 34
 * System.String, eight System.Int32 and two System.DateTime. One struct uses ANSI strings and one
 * Unicode, and each has implicit operators in both directions. The list structure holds an
 * unbounded array of records plus a message and a long status; it clones itself and converts to
 * and from a three-slot any-array. The list's own ANSI and Unicode structs carry only the message
 * and the status, so the record array does not pass through them.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Pack=1 with sequential layout places the 44 fields in declared order with no padding. With no
/// CharSet named, the strings marshal as ANSI. Reordering or inserting a field changes the
/// marshaled layout, and both operators below must follow it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__keyword_result_details_ansi
{
	/// <summary>
	/// The first nineteen fields are strings, each copied one for one from a PBString field of the
	/// structure.
	/// </summary>
	public String keyword;
	public String service_code;
	public String request_code;
	public String function_code;
	public String service_name;
	public String request_name;
	public String function_name;
	public String help_text;
	public String request_need_func;
	public String request_priority;
	public String function_priority;
	/// <summary>
	/// The auto-help, count-indicator and notify values are copied as plain strings; neither
	/// operator parses or checks their contents.
	/// </summary>
	public String service_auto_help;
	public String request_auto_help;
	public String function_auto_help;
	public String request_name_type;
	public String function_name_type;
	public String request_count_ind;
	public String function_count_ind;
	public String customer_notify;
	/// <summary>
	/// These six allowance values and the two notification counts further down are the only Int32
	/// fields. Each holds a 32-bit signed value and converts to PBLong and back.
	/// </summary>
	public Int32 request_annual_allow_no;
	public Int32 request_annual_allow_day;
	public Int32 request_annual_allow_month;
	public Int32 function_annual_allow_no;
	public Int32 function_annual_allow_day;
	public Int32 function_annual_allow_month;
	public String edms_autosave_attach;
	public String help_read_ind;
	/// <summary>
	/// The two date fields are the only System.DateTime members, converted to and from PBDateTime.
	/// </summary>
	public System.DateTime request_on_date;
	public System.DateTime function_on_date;
	public String edms_link;
	public String email_notify_message;
	public String email_notify_subject;
	public String email_notify_doc;
	public String sms_notify_message;
	public String edit_cust_notify;
	public String edit_sms_notify;
	public String request_name_type_desc;
	public String function_name_type_desc;
	public String request_red_text;
	public String function_red_text;
	/// <summary>
	/// Counts carried as Int32 and converted to PBLong, like the allowance fields above.
	/// </summary>
	public Int32 req_notifications_cnt;
	public Int32 func_notifications_cnt;
	public String req_request_completion;
	public String func_request_completion;

	/// <summary>
	/// Builds a fresh ANSI struct from the structure, casting each PBString to System.String, each
	/// PBLong to Int32 and each PBDateTime to DateTime, in the struct's field order.
	/// </summary>
	public static implicit operator c__keyword_result_details_ansi(c__keyword_result_details other)
	{
		c__keyword_result_details_ansi o = new c__keyword_result_details_ansi();
		o.keyword = (System.String) other.keyword;
		o.service_code = (System.String) other.service_code;
		o.request_code = (System.String) other.request_code;
		o.function_code = (System.String) other.function_code;
		o.service_name = (System.String) other.service_name;
		o.request_name = (System.String) other.request_name;
		o.function_name = (System.String) other.function_name;
		o.help_text = (System.String) other.help_text;
		o.request_need_func = (System.String) other.request_need_func;
		o.request_priority = (System.String) other.request_priority;
		o.function_priority = (System.String) other.function_priority;
		o.service_auto_help = (System.String) other.service_auto_help;
		o.request_auto_help = (System.String) other.request_auto_help;
		o.function_auto_help = (System.String) other.function_auto_help;
		o.request_name_type = (System.String) other.request_name_type;
		o.function_name_type = (System.String) other.function_name_type;
		o.request_count_ind = (System.String) other.request_count_ind;
		o.function_count_ind = (System.String) other.function_count_ind;
		o.customer_notify = (System.String) other.customer_notify;
		// Allowance numbers pass straight through the PBLong-to-Int32 cast. No day or month range
		// is checked here.
		o.request_annual_allow_no = (System.Int32) other.request_annual_allow_no;
		o.request_annual_allow_day = (System.Int32) other.request_annual_allow_day;
		o.request_annual_allow_month = (System.Int32) other.request_annual_allow_month;
		o.function_annual_allow_no = (System.Int32) other.function_annual_allow_no;
		o.function_annual_allow_day = (System.Int32) other.function_annual_allow_day;
		o.function_annual_allow_month = (System.Int32) other.function_annual_allow_month;
		o.edms_autosave_attach = (System.String) other.edms_autosave_attach;
		o.help_read_ind = (System.String) other.help_read_ind;
		o.request_on_date = (System.DateTime) other.request_on_date;
		o.function_on_date = (System.DateTime) other.function_on_date;
		o.edms_link = (System.String) other.edms_link;
		o.email_notify_message = (System.String) other.email_notify_message;
		o.email_notify_subject = (System.String) other.email_notify_subject;
		o.email_notify_doc = (System.String) other.email_notify_doc;
		o.sms_notify_message = (System.String) other.sms_notify_message;
		o.edit_cust_notify = (System.String) other.edit_cust_notify;
		o.edit_sms_notify = (System.String) other.edit_sms_notify;
		o.request_name_type_desc = (System.String) other.request_name_type_desc;
		o.function_name_type_desc = (System.String) other.function_name_type_desc;
		o.request_red_text = (System.String) other.request_red_text;
		o.function_red_text = (System.String) other.function_red_text;
		o.req_notifications_cnt = (System.Int32) other.req_notifications_cnt;
		o.func_notifications_cnt = (System.Int32) other.func_notifications_cnt;
		o.req_request_completion = (System.String) other.req_request_completion;
		o.func_request_completion = (System.String) other.func_request_completion;
		return o;
	}

	/// <summary>
	/// Reverse direction: starts from a new structure and wraps each struct value back in its
	/// PowerBuilder type. Any member of the structure not named here keeps whatever value its
	/// construction gives it.
	/// </summary>
	public static implicit operator c__keyword_result_details(c__keyword_result_details_ansi other)
	{
		c__keyword_result_details o = new c__keyword_result_details();
		o.keyword = (Sybase.PowerBuilder.PBString) other.keyword;
		o.service_code = (Sybase.PowerBuilder.PBString) other.service_code;
		o.request_code = (Sybase.PowerBuilder.PBString) other.request_code;
		o.function_code = (Sybase.PowerBuilder.PBString) other.function_code;
		o.service_name = (Sybase.PowerBuilder.PBString) other.service_name;
		o.request_name = (Sybase.PowerBuilder.PBString) other.request_name;
		o.function_name = (Sybase.PowerBuilder.PBString) other.function_name;
		o.help_text = (Sybase.PowerBuilder.PBString) other.help_text;
		o.request_need_func = (Sybase.PowerBuilder.PBString) other.request_need_func;
		o.request_priority = (Sybase.PowerBuilder.PBString) other.request_priority;
		o.function_priority = (Sybase.PowerBuilder.PBString) other.function_priority;
		o.service_auto_help = (Sybase.PowerBuilder.PBString) other.service_auto_help;
		o.request_auto_help = (Sybase.PowerBuilder.PBString) other.request_auto_help;
		o.function_auto_help = (Sybase.PowerBuilder.PBString) other.function_auto_help;
		o.request_name_type = (Sybase.PowerBuilder.PBString) other.request_name_type;
		o.function_name_type = (Sybase.PowerBuilder.PBString) other.function_name_type;
		o.request_count_ind = (Sybase.PowerBuilder.PBString) other.request_count_ind;
		o.function_count_ind = (Sybase.PowerBuilder.PBString) other.function_count_ind;
		o.customer_notify = (Sybase.PowerBuilder.PBString) other.customer_notify;
		// Int32 values go back into PBLong with an explicit cast.
		o.request_annual_allow_no = (Sybase.PowerBuilder.PBLong) other.request_annual_allow_no;
		o.request_annual_allow_day = (Sybase.PowerBuilder.PBLong) other.request_annual_allow_day;
		o.request_annual_allow_month = (Sybase.PowerBuilder.PBLong) other.request_annual_allow_month;
		o.function_annual_allow_no = (Sybase.PowerBuilder.PBLong) other.function_annual_allow_no;
		o.function_annual_allow_day = (Sybase.PowerBuilder.PBLong) other.function_annual_allow_day;
		o.function_annual_allow_month = (Sybase.PowerBuilder.PBLong) other.function_annual_allow_month;
		o.edms_autosave_attach = (Sybase.PowerBuilder.PBString) other.edms_autosave_attach;
		o.help_read_ind = (Sybase.PowerBuilder.PBString) other.help_read_ind;
		o.request_on_date = (Sybase.PowerBuilder.PBDateTime)other.request_on_date;
		o.function_on_date = (Sybase.PowerBuilder.PBDateTime)other.function_on_date;
		o.edms_link = (Sybase.PowerBuilder.PBString) other.edms_link;
		o.email_notify_message = (Sybase.PowerBuilder.PBString) other.email_notify_message;
		o.email_notify_subject = (Sybase.PowerBuilder.PBString) other.email_notify_subject;
		o.email_notify_doc = (Sybase.PowerBuilder.PBString) other.email_notify_doc;
		o.sms_notify_message = (Sybase.PowerBuilder.PBString) other.sms_notify_message;
		o.edit_cust_notify = (Sybase.PowerBuilder.PBString) other.edit_cust_notify;
		o.edit_sms_notify = (Sybase.PowerBuilder.PBString) other.edit_sms_notify;
		o.request_name_type_desc = (Sybase.PowerBuilder.PBString) other.request_name_type_desc;
		o.function_name_type_desc = (Sybase.PowerBuilder.PBString) other.function_name_type_desc;
		o.request_red_text = (Sybase.PowerBuilder.PBString) other.request_red_text;
		o.function_red_text = (Sybase.PowerBuilder.PBString) other.function_red_text;
		o.req_notifications_cnt = (Sybase.PowerBuilder.PBLong) other.req_notifications_cnt;
		o.func_notifications_cnt = (Sybase.PowerBuilder.PBLong) other.func_notifications_cnt;
		o.req_request_completion = (Sybase.PowerBuilder.PBString) other.req_request_completion;
		o.func_request_completion = (Sybase.PowerBuilder.PBString) other.func_request_completion;
		return o;
	}
}

/// <summary>
/// Mirror of the ANSI struct, with the same 44 fields in the same order. CharSet.Unicode changes
/// only the string marshaling, to UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__keyword_result_details_unicode
{
	public String keyword;
	public String service_code;
	public String request_code;
	public String function_code;
	public String service_name;
	public String request_name;
	public String function_name;
	public String help_text;
	public String request_need_func;
	public String request_priority;
	public String function_priority;
	public String service_auto_help;
	public String request_auto_help;
	public String function_auto_help;
	public String request_name_type;
	public String function_name_type;
	public String request_count_ind;
	public String function_count_ind;
	public String customer_notify;
	public Int32 request_annual_allow_no;
	public Int32 request_annual_allow_day;
	public Int32 request_annual_allow_month;
	public Int32 function_annual_allow_no;
	public Int32 function_annual_allow_day;
	public Int32 function_annual_allow_month;
	public String edms_autosave_attach;
	public String help_read_ind;
	public System.DateTime request_on_date;
	public System.DateTime function_on_date;
	public String edms_link;
	public String email_notify_message;
	public String email_notify_subject;
	public String email_notify_doc;
	public String sms_notify_message;
	public String edit_cust_notify;
	public String edit_sms_notify;
	public String request_name_type_desc;
	public String function_name_type_desc;
	public String request_red_text;
	public String function_red_text;
	public Int32 req_notifications_cnt;
	public Int32 func_notifications_cnt;
	public String req_request_completion;
	public String func_request_completion;

	/// <summary>
	/// Same field-by-field copy as the ANSI operator. Keeping both operators in one order means
	/// either struct gets identical values from the same structure.
	/// </summary>
	public static implicit operator c__keyword_result_details_unicode(c__keyword_result_details other)
	{
		c__keyword_result_details_unicode o = new c__keyword_result_details_unicode();
		o.keyword = (System.String) other.keyword;
		o.service_code = (System.String) other.service_code;
		o.request_code = (System.String) other.request_code;
		o.function_code = (System.String) other.function_code;
		o.service_name = (System.String) other.service_name;
		o.request_name = (System.String) other.request_name;
		o.function_name = (System.String) other.function_name;
		o.help_text = (System.String) other.help_text;
		o.request_need_func = (System.String) other.request_need_func;
		o.request_priority = (System.String) other.request_priority;
		o.function_priority = (System.String) other.function_priority;
		o.service_auto_help = (System.String) other.service_auto_help;
		o.request_auto_help = (System.String) other.request_auto_help;
		o.function_auto_help = (System.String) other.function_auto_help;
		o.request_name_type = (System.String) other.request_name_type;
		o.function_name_type = (System.String) other.function_name_type;
		o.request_count_ind = (System.String) other.request_count_ind;
		o.function_count_ind = (System.String) other.function_count_ind;
		o.customer_notify = (System.String) other.customer_notify;
		o.request_annual_allow_no = (System.Int32) other.request_annual_allow_no;
		o.request_annual_allow_day = (System.Int32) other.request_annual_allow_day;
		o.request_annual_allow_month = (System.Int32) other.request_annual_allow_month;
		o.function_annual_allow_no = (System.Int32) other.function_annual_allow_no;
		o.function_annual_allow_day = (System.Int32) other.function_annual_allow_day;
		o.function_annual_allow_month = (System.Int32) other.function_annual_allow_month;
		o.edms_autosave_attach = (System.String) other.edms_autosave_attach;
		o.help_read_ind = (System.String) other.help_read_ind;
		o.request_on_date = (System.DateTime) other.request_on_date;
		o.function_on_date = (System.DateTime) other.function_on_date;
		o.edms_link = (System.String) other.edms_link;
		o.email_notify_message = (System.String) other.email_notify_message;
		o.email_notify_subject = (System.String) other.email_notify_subject;
		o.email_notify_doc = (System.String) other.email_notify_doc;
		o.sms_notify_message = (System.String) other.sms_notify_message;
		o.edit_cust_notify = (System.String) other.edit_cust_notify;
		o.edit_sms_notify = (System.String) other.edit_sms_notify;
		o.request_name_type_desc = (System.String) other.request_name_type_desc;
		o.function_name_type_desc = (System.String) other.function_name_type_desc;
		o.request_red_text = (System.String) other.request_red_text;
		o.function_red_text = (System.String) other.function_red_text;
		o.req_notifications_cnt = (System.Int32) other.req_notifications_cnt;
		o.func_notifications_cnt = (System.Int32) other.func_notifications_cnt;
		o.req_request_completion = (System.String) other.req_request_completion;
		o.func_request_completion = (System.String) other.func_request_completion;
		return o;
	}

	/// <summary>
	/// Builds a new structure from the Unicode struct, casting strings to PBString, the eight
	/// integers to PBLong and the two dates to PBDateTime.
	/// </summary>
	public static implicit operator c__keyword_result_details(c__keyword_result_details_unicode other)
	{
		c__keyword_result_details o = new c__keyword_result_details();
		o.keyword = (Sybase.PowerBuilder.PBString) other.keyword;
		o.service_code = (Sybase.PowerBuilder.PBString) other.service_code;
		o.request_code = (Sybase.PowerBuilder.PBString) other.request_code;
		o.function_code = (Sybase.PowerBuilder.PBString) other.function_code;
		o.service_name = (Sybase.PowerBuilder.PBString) other.service_name;
		o.request_name = (Sybase.PowerBuilder.PBString) other.request_name;
		o.function_name = (Sybase.PowerBuilder.PBString) other.function_name;
		o.help_text = (Sybase.PowerBuilder.PBString) other.help_text;
		o.request_need_func = (Sybase.PowerBuilder.PBString) other.request_need_func;
		o.request_priority = (Sybase.PowerBuilder.PBString) other.request_priority;
		o.function_priority = (Sybase.PowerBuilder.PBString) other.function_priority;
		o.service_auto_help = (Sybase.PowerBuilder.PBString) other.service_auto_help;
		o.request_auto_help = (Sybase.PowerBuilder.PBString) other.request_auto_help;
		o.function_auto_help = (Sybase.PowerBuilder.PBString) other.function_auto_help;
		o.request_name_type = (Sybase.PowerBuilder.PBString) other.request_name_type;
		o.function_name_type = (Sybase.PowerBuilder.PBString) other.function_name_type;
		o.request_count_ind = (Sybase.PowerBuilder.PBString) other.request_count_ind;
		o.function_count_ind = (Sybase.PowerBuilder.PBString) other.function_count_ind;
		o.customer_notify = (Sybase.PowerBuilder.PBString) other.customer_notify;
		o.request_annual_allow_no = (Sybase.PowerBuilder.PBLong) other.request_annual_allow_no;
		o.request_annual_allow_day = (Sybase.PowerBuilder.PBLong) other.request_annual_allow_day;
		o.request_annual_allow_month = (Sybase.PowerBuilder.PBLong) other.request_annual_allow_month;
		o.function_annual_allow_no = (Sybase.PowerBuilder.PBLong) other.function_annual_allow_no;
		o.function_annual_allow_day = (Sybase.PowerBuilder.PBLong) other.function_annual_allow_day;
		o.function_annual_allow_month = (Sybase.PowerBuilder.PBLong) other.function_annual_allow_month;
		o.edms_autosave_attach = (Sybase.PowerBuilder.PBString) other.edms_autosave_attach;
		o.help_read_ind = (Sybase.PowerBuilder.PBString) other.help_read_ind;
		o.request_on_date = (Sybase.PowerBuilder.PBDateTime)other.request_on_date;
		o.function_on_date = (Sybase.PowerBuilder.PBDateTime)other.function_on_date;
		o.edms_link = (Sybase.PowerBuilder.PBString) other.edms_link;
		o.email_notify_message = (Sybase.PowerBuilder.PBString) other.email_notify_message;
		o.email_notify_subject = (Sybase.PowerBuilder.PBString) other.email_notify_subject;
		o.email_notify_doc = (Sybase.PowerBuilder.PBString) other.email_notify_doc;
		o.sms_notify_message = (Sybase.PowerBuilder.PBString) other.sms_notify_message;
		o.edit_cust_notify = (Sybase.PowerBuilder.PBString) other.edit_cust_notify;
		o.edit_sms_notify = (Sybase.PowerBuilder.PBString) other.edit_sms_notify;
		o.request_name_type_desc = (Sybase.PowerBuilder.PBString) other.request_name_type_desc;
		o.function_name_type_desc = (Sybase.PowerBuilder.PBString) other.function_name_type_desc;
		o.request_red_text = (Sybase.PowerBuilder.PBString) other.request_red_text;
		o.function_red_text = (Sybase.PowerBuilder.PBString) other.function_red_text;
		o.req_notifications_cnt = (Sybase.PowerBuilder.PBLong) other.req_notifications_cnt;
		o.func_notifications_cnt = (Sybase.PowerBuilder.PBLong) other.func_notifications_cnt;
		o.req_request_completion = (Sybase.PowerBuilder.PBString) other.req_request_completion;
		o.func_request_completion = (Sybase.PowerBuilder.PBString) other.func_request_completion;
		return o;
	}
}

/// <summary>
/// Registers the list as the PowerBuilder structure keyword_result_list. The overrides below give
/// it cloning and any-array conversion.
/// </summary>
[PBGroupAttribute("keyword_result_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__keyword_result_list : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Both the attribute and the constructor argument fix the element type to
	/// c__keyword_result_details. The field starts as a new unbounded array.
	/// </summary>
	[PBArrayAttribute(typeof(c__keyword_result_details))]
		public PBUnboundedArray keyword_result = new PBUnboundedArray(typeof(c__keyword_result_details));
	/// <summary>
	/// The message and the status sit beside the array as slots 2 and 3 of the any-array form.
	/// </summary>
	public PBString ws_message = PBString.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;

	/// <summary>
	/// Copies the message and status from this instance onto the object the base clone returns.
	/// </summary>
	public override Object Clone() // by value
	{
		c__keyword_result_list t = (c__keyword_result_list)base.Clone();
		// The array is cloned through its own Clone rather than having its reference assigned to
		// the copy.
		t.keyword_result = (PBUnboundedArray)(keyword_result).Clone();
		t.ws_message = ws_message;
		t.ws_status = ws_status;
		return t;
	}

	/// <summary>
	/// Accepts either a three-slot any-array or a PBAny that already wraps this structure.
	/// </summary>
	public static explicit operator c__keyword_result_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			// Slot 1 is cast from PBAny to PBArray and then to PBUnboundedArray, so it must hold
			// the record array that ToUnboundedAnyArray puts there. Slots 2 and 3 are read as the
			// message and the status.
			PBArray a = (PBArray)v;
			c__keyword_result_list value = new c__keyword_result_list();
			value.keyword_result = (PBUnboundedArray)(PBArray)(PBAny)a[1];
			value.ws_message = (PBString)(PBAny)a[2];
			value.ws_status = (PBLong)(PBAny)a[3];
			return value;
		}
		// Non-array values are cast straight to the list structure, with no field mapping.
		return (c__keyword_result_list)v.Value;
	}

	/// <summary>
	/// Wraps the array itself as the first entry, not its elements, so the result always has
	/// exactly three entries. For example, with 5 results it still holds 3 entries, the first being
	/// the 5-element array.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(this.keyword_result));
		a.Add(new PBAny(this.ws_message));
		a.Add(new PBAny(this.ws_status));
		return a;
	}
}

/// <summary>
/// The ANSI list struct carries only ws_message and ws_status, packed with no padding, with strings
/// marshaled as ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__keyword_result_list_ansi
{
	public String ws_message;
	public Int32 ws_status;

	/// <summary>
	/// Only the message and status are copied. The keyword_result array has no counterpart in this
	/// struct and is not carried.
	/// </summary>
	public static implicit operator c__keyword_result_list_ansi(c__keyword_result_list other)
	{
		c__keyword_result_list_ansi o = new c__keyword_result_list_ansi();
		o.ws_message = (System.String) other.ws_message;
		o.ws_status = (System.Int32) other.ws_status;
		return o;
	}

	/// <summary>
	/// Converting back yields a new structure whose keyword_result is the fresh array from its
	/// field initializer. Results therefore do not survive a round trip through this struct.
	/// </summary>
	public static implicit operator c__keyword_result_list(c__keyword_result_list_ansi other)
	{
		c__keyword_result_list o = new c__keyword_result_list();
		o.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message;
		o.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status;
		return o;
	}
}

/// <summary>
/// Unicode twin of the list struct: the same two fields, with strings marshaled as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__keyword_result_list_unicode
{
	public String ws_message;
	public Int32 ws_status;

	/// <summary>
	/// Copies only the message and status, like the ANSI operator.
	/// </summary>
	public static implicit operator c__keyword_result_list_unicode(c__keyword_result_list other)
	{
		c__keyword_result_list_unicode o = new c__keyword_result_list_unicode();
		o.ws_message = (System.String) other.ws_message;
		o.ws_status = (System.Int32) other.ws_status;
		return o;
	}

	/// <summary>
	/// As with the ANSI struct, the returned list has a fresh keyword_result array, with only the
	/// message and status filled from the struct.
	/// </summary>
	public static implicit operator c__keyword_result_list(c__keyword_result_list_unicode other)
	{
		c__keyword_result_list o = new c__keyword_result_list();
		o.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message;
		o.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status;
		return o;
	}
}
