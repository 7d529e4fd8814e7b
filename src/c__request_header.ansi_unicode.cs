/*
 * Defines two marshalling copies of the request header: an ANSI struct, whose strings use the
 * default ANSI character set, and a Unicode struct, whose strings marshal as UTF-16. Both declare
 * the same 25 fields in the same order, with sequential layout and one-byte packing, so the
 * declaration order itself is the native layout. Each struct has a pair of implicit operators that
 * copy every field to and from c__request_header. Code can therefore pass a header across a native
 * boundary as whichever struct the callee expects, then convert it back. All four operators repeat
 * one field list, so a new header field must be added in six places.
 */
using Sybase.PowerBuilder;
using System;
using System.Runtime.InteropServices;

/// <summary>
/// No CharSet is given, so the struct uses the default ANSI marshalling for its strings. Pack = 1
/// removes padding between fields, so the native side must read the fields with the same one-byte
/// packing.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__request_header_ansi
{
	/// <summary>
	/// Field order is significant under sequential layout: reordering, inserting or removing a
	/// field shifts every later field's native offset, and the Unicode struct below must stay in
	/// step.
	/// </summary>
	public string srf_name;
	public string customer_name;
	public string customer_email;
	public string customer_phone;
	public string customer_mobile;
	public string location_address;
	public int ws_status;
	public string ws_message;
	public int name_id;
	public int location_id;
	public int request_id;
	public string completed_ind;
	public DateTime received_date;
	public DateTime due_date;
	public string officer_name;
	public string officer_code;
	public string name_type;
	public string intime_ind;
	public string customer_address;
	public string request_status;
	public string request_details;
	public int action_id;
	public string action_reqd_name;
	public string facility_name;
	public string facility_address;

	/// <summary>
	/// Builds a fresh struct by copying each of the 25 fields one by one from the header, so
	/// nothing is shared with the source beyond the string references themselves.
	/// </summary>
	public static implicit operator c__request_header_ansi(c__request_header other)
	{
		c__request_header_ansi result = new c__request_header_ansi();
		result.srf_name = other.srf_name;
		result.customer_name = other.customer_name;
		result.customer_email = other.customer_email;
		result.customer_phone = other.customer_phone;
		result.customer_mobile = other.customer_mobile;
		result.location_address = other.location_address;
		result.ws_status = other.ws_status;
		result.ws_message = other.ws_message;
		result.name_id = other.name_id;
		result.location_id = other.location_id;
		result.request_id = other.request_id;
		result.completed_ind = other.completed_ind;
		result.received_date = other.received_date;
		result.due_date = other.due_date;
		result.officer_name = other.officer_name;
		result.officer_code = other.officer_code;
		result.name_type = other.name_type;
		result.intime_ind = other.intime_ind;
		result.customer_address = other.customer_address;
		result.request_status = other.request_status;
		result.request_details = other.request_details;
		result.action_id = other.action_id;
		result.action_reqd_name = other.action_reqd_name;
		result.facility_name = other.facility_name;
		result.facility_address = other.facility_address;

		return result;
	}

    /// <summary>
    /// Reverse of the operator above. It creates a new c__request_header and fills the same 25
    /// fields in the same order, so a round trip through this struct keeps every field the struct
    /// declares.
    /// </summary>
    public static implicit operator c__request_header(c__request_header_ansi other)
    {
        c__request_header result = new c__request_header();
		result.srf_name = other.srf_name;
		result.customer_name = other.customer_name;
		result.customer_email = other.customer_email;
		result.customer_phone = other.customer_phone;
		result.customer_mobile = other.customer_mobile;
		result.location_address = other.location_address;
		result.ws_status = other.ws_status;
		result.ws_message = other.ws_message;
		result.name_id = other.name_id;
		result.location_id = other.location_id;
		result.request_id = other.request_id;
		result.completed_ind = other.completed_ind;
		result.received_date = other.received_date;
		result.due_date = other.due_date;
		result.officer_name = other.officer_name;
		result.officer_code = other.officer_code;
		result.name_type = other.name_type;
		result.intime_ind = other.intime_ind;
		result.customer_address = other.customer_address;
		result.request_status = other.request_status;
		result.request_details = other.request_details;
		result.action_id = other.action_id;
		result.action_reqd_name = other.action_reqd_name;
		result.facility_name = other.facility_name;
		result.facility_address = other.facility_address;

        return result;
    }
}


/// <summary>
/// Same field list as the ANSI struct. CharSet.Unicode makes its string fields marshal as wide
/// (UTF-16) strings, which suits a native callee that expects wide characters.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__request_header_unicode
{
	/// <summary>
	/// Must match the ANSI struct's order field for field; the conversion operators copy by name,
	/// but native code reads by position.
	/// </summary>
	public string srf_name;
	public string customer_name;
	public string customer_email;
	public string customer_phone;
	public string customer_mobile;
	public string location_address;
	public int ws_status;
	public string ws_message;
	public int name_id;
	public int location_id;
	public int request_id;
	public string completed_ind;
	public DateTime received_date;
	public DateTime due_date;
	public string officer_name;
	public string officer_code;
	public string name_type;
	public string intime_ind;
	public string customer_address;
	public string request_status;
	public string request_details;
	public int action_id;
	public string action_reqd_name;
	public string facility_name;
	public string facility_address;

	/// <summary>
	/// Field-by-field copy from the header, identical to the ANSI version. Only the struct's
	/// marshalling attributes differ, not the conversion.
	/// </summary>
	public static implicit operator c__request_header_unicode(c__request_header other)
	{
		c__request_header_unicode result = new c__request_header_unicode();
		result.srf_name = other.srf_name;
		result.customer_name = other.customer_name;
		result.customer_email = other.customer_email;
		result.customer_phone = other.customer_phone;
		result.customer_mobile = other.customer_mobile;
		result.location_address = other.location_address;
		result.ws_status = other.ws_status;
		result.ws_message = other.ws_message;
		result.name_id = other.name_id;
		result.location_id = other.location_id;
		result.request_id = other.request_id;
		result.completed_ind = other.completed_ind;
		result.received_date = other.received_date;
		result.due_date = other.due_date;
		result.officer_name = other.officer_name;
		result.officer_code = other.officer_code;
		result.name_type = other.name_type;
		result.intime_ind = other.intime_ind;
		result.customer_address = other.customer_address;
		result.request_status = other.request_status;
		result.request_details = other.request_details;
		result.action_id = other.action_id;
		result.action_reqd_name = other.action_reqd_name;
		result.facility_name = other.facility_name;
		result.facility_address = other.facility_address;

		return result;
	}

    /// <summary>
    /// Rebuilds a c__request_header from the Unicode struct by copying all 25 fields back,
    /// mirroring the operator above.
    /// </summary>
    public static implicit operator c__request_header(c__request_header_unicode other)
    {
        c__request_header result = new c__request_header();
		result.srf_name = other.srf_name;
		result.customer_name = other.customer_name;
		result.customer_email = other.customer_email;
		result.customer_phone = other.customer_phone;
		result.customer_mobile = other.customer_mobile;
		result.location_address = other.location_address;
		result.ws_status = other.ws_status;
		result.ws_message = other.ws_message;
		result.name_id = other.name_id;
		result.location_id = other.location_id;
		result.request_id = other.request_id;
		result.completed_ind = other.completed_ind;
		result.received_date = other.received_date;
		result.due_date = other.due_date;
		result.officer_name = other.officer_name;
		result.officer_code = other.officer_code;
		result.name_type = other.name_type;
		result.intime_ind = other.intime_ind;
		result.customer_address = other.customer_address;
		result.request_status = other.request_status;
		result.request_details = other.request_details;
		result.action_id = other.action_id;
		result.action_reqd_name = other.action_reqd_name;
		result.facility_name = other.facility_name;
		result.facility_address = other.facility_address;

        return result;
    }
}
