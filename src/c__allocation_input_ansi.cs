/*
 * Mirrors the fifteen scalar fields of c__allocation_input as a plain struct laid out for
 * marshaling, with ANSI strings. The two implicit operators copy those fields in each direction.
 * The four arrays have no counterpart here and are not carried across.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack=1 keeps the fields in declaration order with no padding, so the
/// field order here fixes the native layout. CharSet.Ansi marshals each string as a single-byte
/// character pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__allocation_input_ansi
{
	public string service_code;
	public string request_code;
	public string function_code;
	public string provider_no;
	public string how_received_code;
	public string ref_no;
	public string priority_code;
	public string issue_desc;
	public string awaiting_customer;
	public string notify_customer_on_allocation;
	public int name_id;
	public int address_id;
	public int location_id;
	public string req_type;
	public int facility_id;

	public static implicit operator c__allocation_input_ansi(c__allocation_input other)
	{
		c__allocation_input_ansi val = new c__allocation_input_ansi();
		val.service_code = (string) other.service_code;
		val.request_code = (string) other.request_code;
		val.function_code = (string) other.function_code;
		val.provider_no = (string) other.provider_no;
		val.how_received_code = (string) other.how_received_code;
		val.ref_no = (string) other.ref_no;
		val.priority_code = (string) other.priority_code;
		val.issue_desc = (string) other.issue_desc;
		val.awaiting_customer = (string) other.awaiting_customer;
		val.notify_customer_on_allocation = (string) other.notify_customer_on_allocation;
		// Each PBLong becomes a 32-bit int through the explicit cast.
		val.name_id = (int) other.name_id;
		val.address_id = (int) other.address_id;
		val.location_id = (int) other.location_id;
		val.req_type = (string) other.req_type;
		val.facility_id = (int) other.facility_id;
		return val;
	}

	public static implicit operator c__allocation_input(c__allocation_input_ansi other)
	{
		// The result is a new structure, so its four arrays are the ones created by its field
		// initializers, not anything from the source.
		c__allocation_input val = new c__allocation_input();
		val.service_code = (PBString) other.service_code;
		val.request_code = (PBString) other.request_code;
		val.function_code = (PBString) other.function_code;
		val.provider_no = (PBString) other.provider_no;
		val.how_received_code = (PBString) other.how_received_code;
		val.ref_no = (PBString) other.ref_no;
		val.priority_code = (PBString) other.priority_code;
		val.issue_desc = (PBString) other.issue_desc;
		val.awaiting_customer = (PBString) other.awaiting_customer;
		val.notify_customer_on_allocation = (PBString) other.notify_customer_on_allocation;
		val.name_id = (PBLong) other.name_id;
		val.address_id = (PBLong) other.address_id;
		val.location_id = (PBLong) other.location_id;
		val.req_type = (PBString) other.req_type;
		val.facility_id = (PBLong) other.facility_id;
		return val;
	}
}
