/*
 * Mirrors the 25 fields of the address list input structure in a value type laid out for native
 * interop, with strings marshalled as ANSI text. Two implicit operators copy every field across,
 * one into this struct and one back into the PowerBuilder structure. The field declarations here
 * fix the native layout, so a change to the PowerBuilder structure needs matching changes to these
 * fields and to both operators.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential keeps the declaration order in memory, and Pack = 1 removes alignment padding between
/// fields. CharSet.Ansi makes each string marshal as an ANSI character pointer. Reordering or
/// retyping a field changes the layout the native side sees.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct c__address_list_input_ansi
{
	public string street_number;
	public string street_suffix;
	public string street_name;
	public string street_type;
	public string locality;
	public string property_no;
	public string road_resp;
	public string addr_desc;
	public string x_coord;
	public string y_coord;
	/// <summary>
	/// Under Pack = 1, this int sits directly after y_coord's string pointer, with no padding
	/// inserted before or after it.
	/// </summary>
	public int request_id;
	public string priority_code;
	public string status_code;
	public string division_code;
	public string department_code;
	public string provider;
	public string service_code;
	public string request_code;
	public string function_code;
	/// <summary>
	/// Dates are held as System.DateTime. The operators below convert them to and from PBDate
	/// through the library's explicit casts.
	/// </summary>
	public System.DateTime request_date_from;
	public System.DateTime request_date_to;
	public System.DateTime due_date_from;
	public System.DateTime due_date_to;
	public System.DateTime status_date_from;
	public System.DateTime status_date_to;
	
	/// <summary>
	/// Builds a fresh struct from the PowerBuilder structure by casting each field: PBString to
	/// string, PBLong to int and PBDate to DateTime. Because the operator is implicit, it runs
	/// wherever an address list input is assigned or passed where this struct is expected.
	/// </summary>
	public static implicit operator c__address_list_input_ansi(c__address_list_input other)
	{
		c__address_list_input_ansi retVal = new c__address_list_input_ansi();
		retVal.street_number = (string) other.street_number;
		retVal.street_suffix = (string) other.street_suffix;
		retVal.street_name = (string) other.street_name;
		retVal.street_type = (string) other.street_type;
		retVal.locality = (string) other.locality;
		retVal.property_no = (string) other.property_no;
		retVal.road_resp = (string) other.road_resp;
		retVal.addr_desc = (string) other.addr_desc;
		retVal.x_coord = (string) other.x_coord;
		retVal.y_coord = (string) other.y_coord;
		retVal.request_id = (int) other.request_id;
		retVal.priority_code = (string) other.priority_code;
		retVal.status_code = (string) other.status_code;
		retVal.division_code = (string) other.division_code;
		retVal.department_code = (string) other.department_code;
		retVal.provider = (string) other.provider;
		retVal.service_code = (string) other.service_code;
		retVal.request_code = (string) other.request_code;
		retVal.function_code = (string) other.function_code;
		retVal.request_date_from = (System.DateTime) other.request_date_from;
		retVal.request_date_to = (System.DateTime) other.request_date_to;
		retVal.due_date_from = (System.DateTime) other.due_date_from;
		retVal.due_date_to = (System.DateTime) other.due_date_to;
		retVal.status_date_from = (System.DateTime) other.status_date_from;
		retVal.status_date_to = (System.DateTime) other.status_date_to;
		return retVal;
	}
	
	/// <summary>
	/// The reverse direction starts from a new PowerBuilder structure, whose fields all begin at
	/// DefaultValue, and overwrites each of the 25. The result is therefore always a distinct
	/// object, never an earlier instance reused.
	/// </summary>
	public static implicit operator c__address_list_input(c__address_list_input_ansi other)
	{
		c__address_list_input retVal = new c__address_list_input();
		retVal.street_number = (PBString) other.street_number;
		retVal.street_suffix = (PBString) other.street_suffix;
		retVal.street_name = (PBString) other.street_name;
		retVal.street_type = (PBString) other.street_type;
		retVal.locality = (PBString) other.locality;
		retVal.property_no = (PBString) other.property_no;
		retVal.road_resp = (PBString) other.road_resp;
		retVal.addr_desc = (PBString) other.addr_desc;
		retVal.x_coord = (PBString) other.x_coord;
		retVal.y_coord = (PBString) other.y_coord;
		retVal.request_id = (PBLong) other.request_id;
		retVal.priority_code = (PBString) other.priority_code;
		retVal.status_code = (PBString) other.status_code;
		retVal.division_code = (PBString) other.division_code;
		retVal.department_code = (PBString) other.department_code;
		retVal.provider = (PBString) other.provider;
		retVal.service_code = (PBString) other.service_code;
		retVal.request_code = (PBString) other.request_code;
		retVal.function_code = (PBString) other.function_code;
		retVal.request_date_from = (PBDate) other.request_date_from;
		retVal.request_date_to = (PBDate) other.request_date_to;
		retVal.due_date_from = (PBDate) other.due_date_from;
		retVal.due_date_to = (PBDate) other.due_date_to;
		retVal.status_date_from = (PBDate) other.status_date_from;
		retVal.status_date_to = (PBDate) other.status_date_to;
		return retVal;
	}
}
