/*
 * Mirrors the record as a value type with sequential, one-byte-packed layout and ANSI strings, for
 * passing to native code. The two implicit operators copy fields each way: PBLong becomes int,
 * PBString becomes string, and each PBBoolean becomes a short of 1 or 0. The attachment array has
 * no field here, so it does not survive a round trip through this struct.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout keeps the fields in declaration order, and Pack=1 removes alignment padding,
/// so each two-byte flag sits directly against the field after it. CharSet.Ansi makes the string
/// fields marshal as ANSI character strings.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Ansi)]
public struct c__st_rs_gen_notify_ret_ansi {
	public int s_req_id;
	public int s_act_id;
	public int s_name_id;
	public string s_event;
	public string s_mode;
	public string s_email_addr;
	public string s_phone_no;
	public string s_subject;
	public string s_msg;
	public string s_officer;
	public string s_merit_link;
	/// <summary>
	/// This short stands for the PBBoolean flag as 1 or 0 and takes two bytes in the packed layout.
	/// </summary>
	public short s_from_me;
	public string s_femail_addr;
	public string s_from_window;
	public string s_service;
	public string s_request;
	public string s_function;
	public string s_officer_code;
	public string s_officer_type;
	public string s_event_officer;
	public string s_email;
	public string s_sms;
	/// <summary>
	/// Both send flags follow the same 1-or-0 encoding as s_from_me.
	/// </summary>
	public short s_sms_sent;
	public short s_email_sent;
	public string s_sms_msg;
	public string s_email_msg;
	public string s_manual_ind;
	/// <summary>
	/// The last two ids come after the flags and strings, matching the class's declaration order
	/// rather than grouping with the other ints.
	/// </summary>
	public int s_comment_id;
	public int s_position_no;
	public string s_assign_code;
	public string s_action_code;
	public string s_notify_sms;
	public string s_category;

	/// <summary>
	/// Copies the 33 fields that exist here from the class and skips s_email_attach entirely.
	/// </summary>
	public static implicit operator c__st_rs_gen_notify_ret_ansi (c__st_rs_gen_notify_ret other) {
		c__st_rs_gen_notify_ret_ansi result = new c__st_rs_gen_notify_ret_ansi();
		result.s_req_id = ((int)other.s_req_id);
		result.s_act_id = ((int)other.s_act_id);
		result.s_name_id = ((int)other.s_name_id);
		result.s_event = ((string)other.s_event);
		result.s_mode = ((string)other.s_mode);
		result.s_email_addr = ((string)other.s_email_addr);
		result.s_phone_no = ((string)other.s_phone_no);
		result.s_subject = ((string)other.s_subject);
		result.s_msg = ((string)other.s_msg);
		result.s_officer = ((string)other.s_officer);
		result.s_merit_link = ((string)other.s_merit_link);
		// A flag equal to PBBoolean true gives 1, and a false flag gives 0. The same test is
		// applied to s_sms_sent and s_email_sent.
		result.s_from_me = (short)((bool)(other.s_from_me==(PBBoolean)true) ? PBInt.One : PBInt.Zero);
		result.s_femail_addr = ((string)other.s_femail_addr);
		result.s_from_window = ((string)other.s_from_window);
		result.s_service = ((string)other.s_service);
		result.s_request = ((string)other.s_request);
		result.s_function = ((string)other.s_function);
		result.s_officer_code = ((string)other.s_officer_code);
		result.s_officer_type = ((string)other.s_officer_type);
		result.s_event_officer = ((string)other.s_event_officer);
		result.s_email = ((string)other.s_email);
		result.s_sms = ((string)other.s_sms);
		result.s_sms_sent = (short)((bool)(other.s_sms_sent==(PBBoolean)true) ? PBInt.One : PBInt.Zero);
		result.s_email_sent = (short)((bool)(other.s_email_sent==(PBBoolean)true) ? PBInt.One : PBInt.Zero);
		result.s_sms_msg = ((string)other.s_sms_msg);
		result.s_email_msg = ((string)other.s_email_msg);
		result.s_manual_ind = ((string)other.s_manual_ind);
		result.s_comment_id = ((int)other.s_comment_id);
		result.s_position_no = ((int)other.s_position_no);
		result.s_assign_code = ((string)other.s_assign_code);
		result.s_action_code = ((string)other.s_action_code);
		result.s_notify_sms = ((string)other.s_notify_sms);
		result.s_category = ((string)other.s_category);
		return result;
	}

	/// <summary>
	/// Builds a fresh class instance, so s_email_attach keeps the array its constructor created.
	/// Attachments present before a round trip are not restored.
	/// </summary>
	public static implicit operator c__st_rs_gen_notify_ret(c__st_rs_gen_notify_ret_ansi other) {
		c__st_rs_gen_notify_ret result = new c__st_rs_gen_notify_ret();
		result.s_req_id = ((PBLong)other.s_req_id);
		result.s_act_id = ((PBLong)other.s_act_id);
		result.s_name_id = ((PBLong)other.s_name_id);
		result.s_event = ((PBString)other.s_event);
		result.s_mode = ((PBString)other.s_mode);
		result.s_email_addr = ((PBString)other.s_email_addr);
		result.s_phone_no = ((PBString)other.s_phone_no);
		result.s_subject = ((PBString)other.s_subject);
		result.s_msg = ((PBString)other.s_msg);
		result.s_officer = ((PBString)other.s_officer);
		result.s_merit_link = ((PBString)other.s_merit_link);
		// Only 0 reads as false. Any nonzero short reads as true, so both 1 and -1 become
		// PBBoolean.True.
		result.s_from_me = other.s_from_me==0 ? PBBoolean.False : PBBoolean.True;
		result.s_femail_addr = ((PBString)other.s_femail_addr);
		result.s_from_window = ((PBString)other.s_from_window);
		result.s_service = ((PBString)other.s_service);
		result.s_request = ((PBString)other.s_request);
		result.s_function = ((PBString)other.s_function);
		result.s_officer_code = ((PBString)other.s_officer_code);
		result.s_officer_type = ((PBString)other.s_officer_type);
		result.s_event_officer = ((PBString)other.s_event_officer);
		result.s_email = ((PBString)other.s_email);
		result.s_sms = ((PBString)other.s_sms);
		// The two send flags use the same zero test as s_from_me.
		result.s_sms_sent = other.s_sms_sent==0 ? PBBoolean.False : PBBoolean.True;
		result.s_email_sent = other.s_email_sent==0 ? PBBoolean.False : PBBoolean.True;
		result.s_sms_msg = ((PBString)other.s_sms_msg);
		result.s_email_msg = ((PBString)other.s_email_msg);
		result.s_manual_ind = ((PBString)other.s_manual_ind);
		result.s_comment_id = ((PBLong)other.s_comment_id);
		result.s_position_no = ((PBLong)other.s_position_no);
		result.s_assign_code = ((PBString)other.s_assign_code);
		result.s_action_code = ((PBString)other.s_action_code);
		result.s_notify_sms = ((PBString)other.s_notify_sms);
		result.s_category = ((PBString)other.s_category);
		return result;
	}
}
