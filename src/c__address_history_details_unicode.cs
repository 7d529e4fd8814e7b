/*
 * Mirrors address_history_details as a flat value type for native calls that take wide strings.
 * CharSet.Unicode makes every string field marshal as UTF-16, while sequential layout with Pack =
 * 1 keeps the declared order with no padding. The implicit operators convert to and from the
 * PowerBuilder structure field by field, mapping PBLong to int, PBDate to DateTime and PBString to
 * string, and back.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// The layout matches the ANSI struct field for field and differs only in character set, so both
/// must change together when the PowerBuilder structure gains or loses a field.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__address_history_details_unicode
{
	public int request_id;
	public DateTime request_date;
	public DateTime due_date;
	public string service_name;
	public string request_name;
	public string function_name;
	public string service_code;
	public string request_code;
	public string function_code;
	public string finalised_ind;
	public string count_only;
	public string house_number;
	public string house_suffix;
	public string street_name;
	public string street_type;
	public string locality_name;
	public string postcode;
	public string location;
	public string customer_name;
	public int property_no;
	/// <summary>
	/// Reads all twenty members of the PowerBuilder structure, so other must not be null; each PB
	/// value goes through its own cast to the plain .NET type.
	/// </summary>
	public static implicit operator c__address_history_details_unicode(c__address_history_details other)
	{
		return new c__address_history_details_unicode { request_id = (int) other.request_id, request_date = (DateTime) other.request_date, due_date = (DateTime) other.due_date, service_name = (string) other.service_name, request_name = (string) other.request_name, function_name = (string) other.function_name, service_code = (string) other.service_code, request_code = (string) other.request_code, function_code = (string) other.function_code, finalised_ind = (string) other.finalised_ind, count_only = (string) other.count_only, house_number = (string) other.house_number, house_suffix = (string) other.house_suffix, street_name = (string) other.street_name, street_type = (string) other.street_type, locality_name = (string) other.locality_name, postcode = (string) other.postcode, location = (string) other.location, customer_name = (string) other.customer_name, property_no = (int) other.property_no };
	}

	/// <summary>
	/// Creates a fresh PowerBuilder structure and fills every field from this struct, so the result
	/// shares no PB objects with any earlier instance.
	/// </summary>
	public static implicit operator c__address_history_details(c__address_history_details_unicode other)
	{
		c__address_history_details ret = new c__address_history_details();
		ret.request_id = (PBLong) other.request_id;
		ret.request_date = (PBDate) other.request_date;
		ret.due_date = (PBDate) other.due_date;
		ret.service_name = (PBString) other.service_name;
		ret.request_name = (PBString) other.request_name;
		ret.function_name = (PBString) other.function_name;
		ret.service_code = (PBString) other.service_code;
		ret.request_code = (PBString) other.request_code;
		ret.function_code = (PBString) other.function_code;
		ret.finalised_ind = (PBString) other.finalised_ind;
		ret.count_only = (PBString) other.count_only;
		ret.house_number = (PBString) other.house_number;
		ret.house_suffix = (PBString) other.house_suffix;
		ret.street_name = (PBString) other.street_name;
		ret.street_type = (PBString) other.street_type;
		ret.locality_name = (PBString) other.locality_name;
		ret.postcode = (PBString) other.postcode;
		ret.location = (PBString) other.location;
		ret.customer_name = (PBString) other.customer_name;
		ret.property_no = (PBLong) other.property_no;
		return ret;
	}
}
