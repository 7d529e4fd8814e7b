/*
 * Provides two flat copies of the request details record, laid out in a fixed order for passing to
 * native code. One struct marshals its strings as ANSI and the other as UTF-16; otherwise they
 * match field for field. Each struct has a pair of implicit conversions to and from
 * c__request_details_sb. A caller can therefore pass a c__request_details_sb where either struct
 * is expected, and assign a struct it gets back straight to a c__request_details_sb variable. The
 * conversions copy fields by name and nothing else, so both structs, c__request_details_sb and all
 * four conversion bodies must change together.
 */
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack=1 makes the marshaled layout follow declaration order with no
/// alignment padding. The position of each field is therefore part of the contract with the native
/// side, and moving one shifts every later offset. No CharSet is given, so the attribute's default
/// ANSI setting applies to the string fields.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,Pack=1)]
public struct c__request_details_sb_ansi
{

	/// <summary>
	/// First field, so it sits at offset zero; with Pack=1 the following string field starts
	/// directly after its four bytes.
	/// </summary>
	public int request_id;

	/// <summary>
	/// A struct made with new starts with every string null, every int zero and every DateTime at
	/// DateTime.MinValue; the conversion operators overwrite all of them.
	/// </summary>
	public string service_code;

	public string request_code;

	public string function_code;

	public string service_name;

	public string request_name;

	public string function_name;

	public string request_type_code;

	public string request_type;

	/// <summary>
	/// request_datetime, due_datetime and status_datetime are the only DateTime fields. Each
	/// conversion casts them with (System.DateTime) inward and assigns them straight back outward.
	/// </summary>
	public System.DateTime request_datetime;

	public System.DateTime due_datetime;

	public System.DateTime status_datetime;

	public string division_code;

	public string division_name;

	public string department_code;

	public string department_name;

	public string provider_code;

	public string provider_name;

	public string outcome_code;

	public string outcome;

	public string in_time_ind;

	public string finalised_ind;

	public string count_only;

	public string centre_code;

	public string centre_name;

	public string priority_code;

	public string priority;

	public string status;

	public string refer_no;

	public string officer_responsible_code;

	public string officer_responsible_name;

	public string input_by_code;

	public string input_by_name;

	public string how_received_code;

	public string how_received_name;

	public string request_description;

	public string request_instruction;

	/// <summary>
	/// Like request_id, name_id, address_id, location_id and audit_count, this is an int. The
	/// inward conversion casts it with (int), and the outward one assigns it directly.
	/// </summary>
	public int ws_status;

	public string ws_message;

	public string request_comments;

	public int name_id;

	public int address_id;

	public int location_id;

	public string escalated_ind;

	public string with_action;

	public string address_type;

	public string address_desc;

	public int audit_count;

	public string status_code;

	public string resp_officer_div;

	public string resp_officer_dep;

	public string input_officer_div;

	/// <summary>
	/// Last field, so it ends the layout. A field appended after it only changes the total size,
	/// while one inserted anywhere earlier shifts the offsets of everything after it.
	/// </summary>
	public string input_officer_dep;

	/// <summary>
	/// Builds the ANSI struct from a c__request_details_sb in a single object initializer, casting
	/// each source member to the matching field's type. If any cast throws, no struct is returned
	/// at all. Being implicit, it runs without a written cast wherever a c__request_details_sb is
	/// supplied in place of this struct.
	/// </summary>
	public static implicit operator c__request_details_sb_ansi(c__request_details_sb other)
	{
// Fields are assigned in the struct's declaration order. A member added to c__request_details_sb
// but not listed here is silently left at the struct default: null, zero or DateTime.MinValue.
return new c__request_details_sb_ansi() { request_id = (int)other.request_id, service_code = (string)other.service_code, request_code = (string)other.request_code, function_code = (string)other.function_code, service_name = (string)other.service_name, request_name = (string)other.request_name, function_name = (string)other.function_name, request_type_code = (string)other.request_type_code, request_type = (string)other.request_type, request_datetime = (System.DateTime)other.request_datetime, due_datetime = (System.DateTime)other.due_datetime, status_datetime = (System.DateTime)other.status_datetime, division_code = (string)other.division_code, division_name = (string)other.division_name, department_code = (string)other.department_code, department_name = (string)other.department_name, provider_code = (string)other.provider_code, provider_name = (string)other.provider_name, outcome_code = (string)other.outcome_code, outcome = (string)other.outcome, in_time_ind = (string)other.in_time_ind, finalised_ind = (string)other.finalised_ind, count_only = (string)other.count_only, centre_code = (string)other.centre_code, centre_name = (string)other.centre_name, priority_code = (string)other.priority_code, priority = (string)other.priority, status = (string)other.status, refer_no = (string)other.refer_no, officer_responsible_code = (string)other.officer_responsible_code, officer_responsible_name = (string)other.officer_responsible_name, input_by_code = (string)other.input_by_code, input_by_name = (string)other.input_by_name, how_received_code = (string)other.how_received_code, how_received_name = (string)other.how_received_name, request_description = (string)other.request_description, request_instruction = (string)other.request_instruction, ws_status = (int)other.ws_status, ws_message = (string)other.ws_message, request_comments = (string)other.request_comments, name_id = (int)other.name_id, address_id = (int)other.address_id, location_id = (int)other.location_id, escalated_ind = (string)other.escalated_ind, with_action = (string)other.with_action, address_type = (string)other.address_type, address_desc = (string)other.address_desc, audit_count = (int)other.audit_count, status_code = (string)other.status_code, resp_officer_div = (string)other.resp_officer_div, resp_officer_dep = (string)other.resp_officer_dep, input_officer_div = (string)other.input_officer_div, input_officer_dep = (string)other.input_officer_dep };

	}
	/// <summary>
	/// Reverse direction, used when a struct filled in or returned by native code is assigned back.
	/// It creates a fresh c__request_details_sb and sets each member from the matching struct
	/// field, so the result is a new instance rather than an update of one the caller already
	/// holds.
	/// </summary>
	public static implicit operator c__request_details_sb(c__request_details_sb_ansi other)
	{
// Starting from a new instance means any member of c__request_details_sb that is not assigned
// below keeps its own default rather than a value from the struct.
c__request_details_sb a = new c__request_details_sb() ;
a.request_id = other.request_id;
a.service_code = other.service_code;
a.request_code = other.request_code;
a.function_code = other.function_code;
a.service_name = other.service_name;
a.request_name = other.request_name;
a.function_name = other.function_name;
a.request_type_code = other.request_type_code;
a.request_type = other.request_type;
a.request_datetime = other.request_datetime;
a.due_datetime = other.due_datetime;
a.status_datetime = other.status_datetime;
a.division_code = other.division_code;
a.division_name = other.division_name;
a.department_code = other.department_code;
a.department_name = other.department_name;
a.provider_code = other.provider_code;
a.provider_name = other.provider_name;
a.outcome_code = other.outcome_code;
a.outcome = other.outcome;
a.in_time_ind = other.in_time_ind;
a.finalised_ind = other.finalised_ind;
a.count_only = other.count_only;
a.centre_code = other.centre_code;
a.centre_name = other.centre_name;
a.priority_code = other.priority_code;
a.priority = other.priority;
a.status = other.status;
a.refer_no = other.refer_no;
a.officer_responsible_code = other.officer_responsible_code;
a.officer_responsible_name = other.officer_responsible_name;
a.input_by_code = other.input_by_code;
a.input_by_name = other.input_by_name;
a.how_received_code = other.how_received_code;
a.how_received_name = other.how_received_name;
a.request_description = other.request_description;
a.request_instruction = other.request_instruction;
a.ws_status = other.ws_status;
a.ws_message = other.ws_message;
a.request_comments = other.request_comments;
a.name_id = other.name_id;
a.address_id = other.address_id;
a.location_id = other.location_id;
a.escalated_ind = other.escalated_ind;
a.with_action = other.with_action;
a.address_type = other.address_type;
a.address_desc = other.address_desc;
a.audit_count = other.audit_count;
a.status_code = other.status_code;
a.resp_officer_div = other.resp_officer_div;
a.resp_officer_dep = other.resp_officer_dep;
a.input_officer_div = other.input_officer_div;
a.input_officer_dep = other.input_officer_dep;
// Returned only after the last assignment, so a failing assignment on any member leaves the caller
// with no result instead of a half-filled object.
return a ;
	}
}


/// <summary>
/// Same field order and packing as the ANSI struct; only CharSet.Unicode differs, which makes the
/// string fields marshal as UTF-16 instead of ANSI. A native signature that expects wide strings
/// needs this struct, and one that expects single-byte strings needs the ANSI one.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__request_details_sb_unicode
{

	/// <summary>
	/// Must keep the same position as request_id in the ANSI struct, because the native side
	/// locates fields by offset, not by name.
	/// </summary>
	public int request_id;

	public string service_code;

	public string request_code;

	public string function_code;

	public string service_name;

	public string request_name;

	public string function_name;

	public string request_type_code;

	public string request_type;

	public System.DateTime request_datetime;

	public System.DateTime due_datetime;

	public System.DateTime status_datetime;

	public string division_code;

	public string division_name;

	public string department_code;

	public string department_name;

	public string provider_code;

	public string provider_name;

	public string outcome_code;

	public string outcome;

	public string in_time_ind;

	public string finalised_ind;

	public string count_only;

	public string centre_code;

	public string centre_name;

	public string priority_code;

	public string priority;

	public string status;

	public string refer_no;

	public string officer_responsible_code;

	public string officer_responsible_name;

	public string input_by_code;

	public string input_by_name;

	public string how_received_code;

	public string how_received_name;

	public string request_description;

	public string request_instruction;

	public int ws_status;

	public string ws_message;

	public string request_comments;

	public int name_id;

	public int address_id;

	public int location_id;

	public string escalated_ind;

	public string with_action;

	public string address_type;

	public string address_desc;

	public int audit_count;

	public string status_code;

	public string resp_officer_div;

	public string resp_officer_dep;

	public string input_officer_div;

	/// <summary>
	/// Ends the layout exactly as input_officer_dep does in the ANSI struct; the two field lists
	/// have to stay identical in order.
	/// </summary>
	public string input_officer_dep;

	/// <summary>
	/// Mirrors the ANSI conversion field for field; the two bodies differ only in the target type.
	/// A field added to one struct must be added here too, or it arrives at its default.
	/// </summary>
	public static implicit operator c__request_details_sb_unicode(c__request_details_sb other)
	{
return new c__request_details_sb_unicode() { request_id = (int)other.request_id, service_code = (string)other.service_code, request_code = (string)other.request_code, function_code = (string)other.function_code, service_name = (string)other.service_name, request_name = (string)other.request_name, function_name = (string)other.function_name, request_type_code = (string)other.request_type_code, request_type = (string)other.request_type, request_datetime = (System.DateTime)other.request_datetime, due_datetime = (System.DateTime)other.due_datetime, status_datetime = (System.DateTime)other.status_datetime, division_code = (string)other.division_code, division_name = (string)other.division_name, department_code = (string)other.department_code, department_name = (string)other.department_name, provider_code = (string)other.provider_code, provider_name = (string)other.provider_name, outcome_code = (string)other.outcome_code, outcome = (string)other.outcome, in_time_ind = (string)other.in_time_ind, finalised_ind = (string)other.finalised_ind, count_only = (string)other.count_only, centre_code = (string)other.centre_code, centre_name = (string)other.centre_name, priority_code = (string)other.priority_code, priority = (string)other.priority, status = (string)other.status, refer_no = (string)other.refer_no, officer_responsible_code = (string)other.officer_responsible_code, officer_responsible_name = (string)other.officer_responsible_name, input_by_code = (string)other.input_by_code, input_by_name = (string)other.input_by_name, how_received_code = (string)other.how_received_code, how_received_name = (string)other.how_received_name, request_description = (string)other.request_description, request_instruction = (string)other.request_instruction, ws_status = (int)other.ws_status, ws_message = (string)other.ws_message, request_comments = (string)other.request_comments, name_id = (int)other.name_id, address_id = (int)other.address_id, location_id = (int)other.location_id, escalated_ind = (string)other.escalated_ind, with_action = (string)other.with_action, address_type = (string)other.address_type, address_desc = (string)other.address_desc, audit_count = (int)other.audit_count, status_code = (string)other.status_code, resp_officer_div = (string)other.resp_officer_div, resp_officer_dep = (string)other.resp_officer_dep, input_officer_div = (string)other.input_officer_div, input_officer_dep = (string)other.input_officer_dep };
	}
	/// <summary>
	/// Builds a new c__request_details_sb from the Unicode struct. By this point the strings are
	/// already .NET strings whatever their native encoding was, so this body is identical to the
	/// ANSI one.
	/// </summary>
	public static implicit operator c__request_details_sb(c__request_details_sb_unicode other)
	{
c__request_details_sb a = new c__request_details_sb() ;
a.request_id = other.request_id;
a.service_code = other.service_code;
a.request_code = other.request_code;
a.function_code = other.function_code;
a.service_name = other.service_name;
a.request_name = other.request_name;
a.function_name = other.function_name;
a.request_type_code = other.request_type_code;
a.request_type = other.request_type;
a.request_datetime = other.request_datetime;
a.due_datetime = other.due_datetime;
a.status_datetime = other.status_datetime;
a.division_code = other.division_code;
a.division_name = other.division_name;
a.department_code = other.department_code;
a.department_name = other.department_name;
a.provider_code = other.provider_code;
a.provider_name = other.provider_name;
a.outcome_code = other.outcome_code;
a.outcome = other.outcome;
a.in_time_ind = other.in_time_ind;
a.finalised_ind = other.finalised_ind;
a.count_only = other.count_only;
a.centre_code = other.centre_code;
a.centre_name = other.centre_name;
a.priority_code = other.priority_code;
a.priority = other.priority;
a.status = other.status;
a.refer_no = other.refer_no;
a.officer_responsible_code = other.officer_responsible_code;
a.officer_responsible_name = other.officer_responsible_name;
a.input_by_code = other.input_by_code;
a.input_by_name = other.input_by_name;
a.how_received_code = other.how_received_code;
a.how_received_name = other.how_received_name;
a.request_description = other.request_description;
a.request_instruction = other.request_instruction;
a.ws_status = other.ws_status;
a.ws_message = other.ws_message;
a.request_comments = other.request_comments;
a.name_id = other.name_id;
a.address_id = other.address_id;
a.location_id = other.location_id;
a.escalated_ind = other.escalated_ind;
a.with_action = other.with_action;
a.address_type = other.address_type;
a.address_desc = other.address_desc;
a.audit_count = other.audit_count;
a.status_code = other.status_code;
a.resp_officer_div = other.resp_officer_div;
a.resp_officer_dep = other.resp_officer_dep;
a.input_officer_div = other.input_officer_div;
a.input_officer_dep = other.input_officer_dep;
// As in the ANSI conversion, the object is handed back only once every member has been set.
return a ;
	}
}
