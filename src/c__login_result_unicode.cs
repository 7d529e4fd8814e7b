/*
 * Holds a flat copy of a login result in a value type for native interop, with its string fields
 * marshaled as UTF-16 character pointers. Two implicit operators convert it to and from the
 * PowerBuilder structure c__login_result. Each operator creates a new target and assigns every
 * field by name, so a field left out of an operator keeps its default. The field validated is
 * stored as a 0/1 short. The other fields pass through casts between PBString, PBLong, PBDateTime
 * and string, int and DateTime.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// CharSet.Unicode makes each string field marshal as a pointer to a null-terminated wide string.
/// Sequential layout with Pack=1 places fields in declaration order with no padding. Any change to
/// field order or type moves every later native offset. For example, in a 32-bit process the six
/// leading pointers fill bytes 0–23, validated sits at 24–25, and ws_status starts at 26.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__login_result_unicode
{
	/// <summary>
	/// The string fields are pointers, not inline buffers, so each one adds one pointer's width to
	/// the layout regardless of the text's length.
	/// </summary>
	public string surname;
	public string given_name;
	public string responsible_code;
	public string @class;
	public string data_group;
	public string security_group;
	/// <summary>
	/// A 2-byte flag: 1 is written for true and 0 otherwise on the way in, and any nonzero value
	/// reads back as true.
	/// </summary>
	public short validated;
	/// <summary>
	/// A 4-byte int, like the ws_*_version fields, edms_login and name_id. Each of these becomes a
	/// PBLong in the reverse conversion.
	/// </summary>
	public int ws_status;
	public string ws_message;
	public int ws_major_version;
	public int ws_minor_version;
	public int ws_build_version;
	public string initial_screen;
	public string available_ind;
	public DateTime avail_from;
	public DateTime avail_to;
	public string alternate_officer;
	public string centre_code;
	public string how_received_code;
	public string alternate_officer_name;
	public string notify_insurance;
	public string div_name;
	public string dept_name;
	public string background_colour;
	public string background_colour_2;
	public string default_role_name;
	public string def_name_type;
	public string def_address_type;
	public string def_location_type;
	public string search_prop_no;
	public string password;
	/// <summary>
	/// The actlist_ and reqlist_ groups list open, close, odue, esc and susp, plus a _background
	/// field for each. The actband_ and reqband_ groups put susp ahead of esc. The conversions
	/// match fields by name, so this order affects only the native offsets.
	/// </summary>
	public string actlist_open;
	public string actlist_close;
	public string actlist_odue;
	public string actlist_esc;
	public string actlist_susp;
	public string actlist_open_background;
	public string actlist_close_background;
	public string actlist_odue_background;
	public string actlist_esc_background;
	public string actlist_susp_background;
	public string reqlist_open;
	public string reqlist_close;
	public string reqlist_odue;
	public string reqlist_esc;
	public string reqlist_susp;
	public string reqlist_open_background;
	public string reqlist_close_background;
	public string reqlist_odue_background;
	public string reqlist_esc_background;
	public string reqlist_susp_background;
	public string actband_open;
	public string actband_close;
	public string actband_odue;
	public string actband_susp;
	public string actband_esc;
	public string reqband_open;
	public string reqband_close;
	public string reqband_odue;
	public string reqband_susp;
	public string reqband_esc;
	public int edms_login;
	public string centre_name;
	public string how_received_name;
	public string hash_password;
	public string portal_id;
	public string user_type;
	public string user_name;
	public string url_247;
	public string url_pozi;
	public string user_id;
	public int name_id;
	public string customer_address;
	public string pref_title;
	public string mobile_no;
	public string telephone;
	public string security_question;
	public string sec_quest_answer;
	public string site_name;
	/// <summary>
	/// Copies a c__login_result into a new struct; being implicit, it runs on any assignment or
	/// argument of this type without a cast. Each field is set explicitly, so a field added to both
	/// types but not listed here stays null, 0 or default DateTime.
	/// </summary>
	public static implicit operator c__login_result_unicode(c__login_result other)
	{
		c__login_result_unicode ls_ret = new c__login_result_unicode();

		ls_ret.surname = (string)other.surname;
		ls_ret.given_name = (string)other.given_name;
		ls_ret.responsible_code = (string)other.responsible_code;
		ls_ret.@class = (string)other.@class;
		ls_ret.data_group = (string)other.data_group;
		ls_ret.security_group = (string)other.security_group;
		// The comparison with true selects PBInt.One or PBInt.Zero, and the result is narrowed to
		// short. validated is therefore 1 exactly when that comparison holds, and 0 otherwise.
		ls_ret.validated = (short)(((bool)(other.validated == true)) ? PBInt.One : PBInt.Zero);
		ls_ret.ws_status = (int)other.ws_status;
		ls_ret.ws_message = (string)other.ws_message;
		ls_ret.ws_major_version = (int)other.ws_major_version;
		ls_ret.ws_minor_version = (int)other.ws_minor_version;
		ls_ret.ws_build_version = (int)other.ws_build_version;
		ls_ret.initial_screen = (string)other.initial_screen;
		ls_ret.available_ind = (string)other.available_ind;
		ls_ret.avail_from = (DateTime)other.avail_from;
		ls_ret.avail_to = (DateTime)other.avail_to;
		ls_ret.alternate_officer = (string)other.alternate_officer;
		ls_ret.centre_code = (string)other.centre_code;
		ls_ret.how_received_code = (string)other.how_received_code;
		ls_ret.alternate_officer_name = (string)other.alternate_officer_name;
		ls_ret.notify_insurance = (string)other.notify_insurance;
		ls_ret.div_name = (string)other.div_name;
		ls_ret.dept_name = (string)other.dept_name;
		ls_ret.background_colour = (string)other.background_colour;
		ls_ret.background_colour_2 = (string)other.background_colour_2;
		ls_ret.default_role_name = (string)other.default_role_name;
		ls_ret.def_name_type = (string)other.def_name_type;
		ls_ret.def_address_type = (string)other.def_address_type;
		ls_ret.def_location_type = (string)other.def_location_type;
		ls_ret.search_prop_no = (string)other.search_prop_no;
		ls_ret.password = (string)other.password;
		ls_ret.actlist_open = (string)other.actlist_open;
		ls_ret.actlist_close = (string)other.actlist_close;
		ls_ret.actlist_odue = (string)other.actlist_odue;
		ls_ret.actlist_esc = (string)other.actlist_esc;
		ls_ret.actlist_susp = (string)other.actlist_susp;
		ls_ret.actlist_open_background = (string)other.actlist_open_background;
		ls_ret.actlist_close_background = (string)other.actlist_close_background;
		ls_ret.actlist_odue_background = (string)other.actlist_odue_background;
		ls_ret.actlist_esc_background = (string)other.actlist_esc_background;
		ls_ret.actlist_susp_background = (string)other.actlist_susp_background;
		ls_ret.reqlist_open = (string)other.reqlist_open;
		ls_ret.reqlist_close = (string)other.reqlist_close;
		ls_ret.reqlist_odue = (string)other.reqlist_odue;
		ls_ret.reqlist_esc = (string)other.reqlist_esc;
		ls_ret.reqlist_susp = (string)other.reqlist_susp;
		ls_ret.reqlist_open_background = (string)other.reqlist_open_background;
		ls_ret.reqlist_close_background = (string)other.reqlist_close_background;
		ls_ret.reqlist_odue_background = (string)other.reqlist_odue_background;
		ls_ret.reqlist_esc_background = (string)other.reqlist_esc_background;
		ls_ret.reqlist_susp_background = (string)other.reqlist_susp_background;
		ls_ret.actband_open = (string)other.actband_open;
		ls_ret.actband_close = (string)other.actband_close;
		ls_ret.actband_odue = (string)other.actband_odue;
		ls_ret.actband_susp = (string)other.actband_susp;
		ls_ret.actband_esc = (string)other.actband_esc;
		ls_ret.reqband_open = (string)other.reqband_open;
		ls_ret.reqband_close = (string)other.reqband_close;
		ls_ret.reqband_odue = (string)other.reqband_odue;
		ls_ret.reqband_susp = (string)other.reqband_susp;
		ls_ret.reqband_esc = (string)other.reqband_esc;
		ls_ret.edms_login = (int)other.edms_login;
		ls_ret.centre_name = (string)other.centre_name;
		ls_ret.how_received_name = (string)other.how_received_name;
		ls_ret.hash_password = (string)other.hash_password;
		ls_ret.portal_id = (string)other.portal_id;
		ls_ret.user_type = (string)other.user_type;
		ls_ret.user_name = (string)other.user_name;
		ls_ret.url_247 = (string)other.url_247;
		ls_ret.url_pozi = (string)other.url_pozi;
		ls_ret.user_id = (string)other.user_id;
		ls_ret.name_id = (int)other.name_id;
		ls_ret.customer_address = (string)other.customer_address;
		ls_ret.pref_title = (string)other.pref_title;
		ls_ret.mobile_no = (string)other.mobile_no;
		ls_ret.telephone = (string)other.telephone;
		ls_ret.security_question = (string)other.security_question;
		ls_ret.sec_quest_answer = (string)other.sec_quest_answer;
		ls_ret.site_name = (string)other.site_name;

		// The struct is returned by value, so the caller's copy does not follow later
		// reassignments on other.
		return ls_ret;
	}

	/// <summary>
	/// Builds a fresh c__login_result by casting each plain value back to its PowerBuilder type.
	/// The struct is not modified, so the caller must keep the returned object.
	/// </summary>
	public static implicit operator c__login_result(c__login_result_unicode other)
	{
		c__login_result ls_ret = new c__login_result();

		ls_ret.surname = (PBString)other.surname;
		ls_ret.given_name = (PBString)other.given_name;
		ls_ret.responsible_code = (PBString)other.responsible_code;
		ls_ret.@class = (PBString)other.@class;
		ls_ret.data_group = (PBString)other.data_group;
		ls_ret.security_group = (PBString)other.security_group;
		// Zero gives PBBoolean.False and anything else gives True. A native value of 5 arrives as
		// True, and it is stored as 1 if converted back.
		ls_ret.validated = ((other.validated) == 0 ? PBBoolean.False : PBBoolean.True);
		// Each int is cast to PBLong. The ws_*_version fields, edms_login and name_id below follow
		// the same pattern.
		ls_ret.ws_status = (PBLong)other.ws_status;
		ls_ret.ws_message = (PBString)other.ws_message;
		ls_ret.ws_major_version = (PBLong)other.ws_major_version;
		ls_ret.ws_minor_version = (PBLong)other.ws_minor_version;
		ls_ret.ws_build_version = (PBLong)other.ws_build_version;
		ls_ret.initial_screen = (PBString)other.initial_screen;
		ls_ret.available_ind = (PBString)other.available_ind;
		// A plain DateTime has no null state, so the PBDateTime is built from whatever the struct
		// holds, including default(DateTime).
		ls_ret.avail_from = (PBDateTime)other.avail_from;
		ls_ret.avail_to = (PBDateTime)other.avail_to;
		ls_ret.alternate_officer = (PBString)other.alternate_officer;
		ls_ret.centre_code = (PBString)other.centre_code;
		ls_ret.how_received_code = (PBString)other.how_received_code;
		ls_ret.alternate_officer_name = (PBString)other.alternate_officer_name;
		ls_ret.notify_insurance = (PBString)other.notify_insurance;
		ls_ret.div_name = (PBString)other.div_name;
		ls_ret.dept_name = (PBString)other.dept_name;
		ls_ret.background_colour = (PBString)other.background_colour;
		ls_ret.background_colour_2 = (PBString)other.background_colour_2;
		ls_ret.default_role_name = (PBString)other.default_role_name;
		ls_ret.def_name_type = (PBString)other.def_name_type;
		ls_ret.def_address_type = (PBString)other.def_address_type;
		ls_ret.def_location_type = (PBString)other.def_location_type;
		ls_ret.search_prop_no = (PBString)other.search_prop_no;
		ls_ret.password = (PBString)other.password;
		ls_ret.actlist_open = (PBString)other.actlist_open;
		ls_ret.actlist_close = (PBString)other.actlist_close;
		ls_ret.actlist_odue = (PBString)other.actlist_odue;
		ls_ret.actlist_esc = (PBString)other.actlist_esc;
		ls_ret.actlist_susp = (PBString)other.actlist_susp;
		ls_ret.actlist_open_background = (PBString)other.actlist_open_background;
		ls_ret.actlist_close_background = (PBString)other.actlist_close_background;
		ls_ret.actlist_odue_background = (PBString)other.actlist_odue_background;
		ls_ret.actlist_esc_background = (PBString)other.actlist_esc_background;
		ls_ret.actlist_susp_background = (PBString)other.actlist_susp_background;
		ls_ret.reqlist_open = (PBString)other.reqlist_open;
		ls_ret.reqlist_close = (PBString)other.reqlist_close;
		ls_ret.reqlist_odue = (PBString)other.reqlist_odue;
		ls_ret.reqlist_esc = (PBString)other.reqlist_esc;
		ls_ret.reqlist_susp = (PBString)other.reqlist_susp;
		ls_ret.reqlist_open_background = (PBString)other.reqlist_open_background;
		ls_ret.reqlist_close_background = (PBString)other.reqlist_close_background;
		ls_ret.reqlist_odue_background = (PBString)other.reqlist_odue_background;
		ls_ret.reqlist_esc_background = (PBString)other.reqlist_esc_background;
		ls_ret.reqlist_susp_background = (PBString)other.reqlist_susp_background;
		ls_ret.actband_open = (PBString)other.actband_open;
		ls_ret.actband_close = (PBString)other.actband_close;
		ls_ret.actband_odue = (PBString)other.actband_odue;
		ls_ret.actband_susp = (PBString)other.actband_susp;
		ls_ret.actband_esc = (PBString)other.actband_esc;
		ls_ret.reqband_open = (PBString)other.reqband_open;
		ls_ret.reqband_close = (PBString)other.reqband_close;
		ls_ret.reqband_odue = (PBString)other.reqband_odue;
		ls_ret.reqband_susp = (PBString)other.reqband_susp;
		ls_ret.reqband_esc = (PBString)other.reqband_esc;
		ls_ret.edms_login = (PBLong)other.edms_login;
		ls_ret.centre_name = (PBString)other.centre_name;
		ls_ret.how_received_name = (PBString)other.how_received_name;
		ls_ret.hash_password = (PBString)other.hash_password;
		ls_ret.portal_id = (PBString)other.portal_id;
		ls_ret.user_type = (PBString)other.user_type;
		ls_ret.user_name = (PBString)other.user_name;
		ls_ret.url_247 = (PBString)other.url_247;
		ls_ret.url_pozi = (PBString)other.url_pozi;
		ls_ret.user_id = (PBString)other.user_id;
		ls_ret.name_id = (PBLong)other.name_id;
		ls_ret.customer_address = (PBString)other.customer_address;
		ls_ret.pref_title = (PBString)other.pref_title;
		ls_ret.mobile_no = (PBString)other.mobile_no;
		ls_ret.telephone = (PBString)other.telephone;
		ls_ret.security_question = (PBString)other.security_question;
		ls_ret.sec_quest_answer = (PBString)other.sec_quest_answer;
		ls_ret.site_name = (PBString)other.site_name;

		// Fields of c__login_result not assigned above keep what its constructor gives them.
		return ls_ret;
	}

}
