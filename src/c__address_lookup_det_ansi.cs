/*
 * Mirrors the 14 lookup fields in a sequential, byte-packed value type whose strings marshal as
 * ANSI. Implicit operators convert both ways with the PowerBuilder structure by casting every
 * field, so the field list and both operators must change together.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Declaration order is the native layout. Under Pack = 1, no padding surrounds the int address_id
/// at the start or address_ctr after property_no.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct c__address_lookup_det_ansi
{
	public int address_id;
	public string house_number;
	public string house_suffix;
	public string street_name;
	public string street_type;
	public string locality;
	public string postcode;
	public string property_no;
	public int address_ctr;
	public string confidential;
	public string origin_code;
	public string origin_name;
	public string unit_no;
	public string street_suffix;
	
	/// <summary>
	/// Fills a new struct by casting each of the 14 fields: PBLong to int and PBString to string.
	/// </summary>
	public static implicit operator c__address_lookup_det_ansi(c__address_lookup_det other)
	{
		c__address_lookup_det_ansi retVal = new c__address_lookup_det_ansi();
		retVal.address_id = (int) other.address_id;
		retVal.house_number = (string) other.house_number;
		retVal.house_suffix = (string) other.house_suffix;
		retVal.street_name = (string) other.street_name;
		retVal.street_type = (string) other.street_type;
		retVal.locality = (string) other.locality;
		retVal.postcode = (string) other.postcode;
		retVal.property_no = (string) other.property_no;
		retVal.address_ctr = (int) other.address_ctr;
		retVal.confidential = (string) other.confidential;
		retVal.origin_code = (string) other.origin_code;
		retVal.origin_name = (string) other.origin_name;
		retVal.unit_no = (string) other.unit_no;
		retVal.street_suffix = (string) other.street_suffix;
		return retVal;
	}
	
	/// <summary>
	/// Returns a brand-new PowerBuilder structure with every field overwritten from this struct's
	/// values, so fields never keep their DefaultValue.
	/// </summary>
	public static implicit operator c__address_lookup_det(c__address_lookup_det_ansi other)
	{
		c__address_lookup_det retVal = new c__address_lookup_det();
		retVal.address_id = (PBLong) other.address_id;
		retVal.house_number = (PBString) other.house_number;
		retVal.house_suffix = (PBString) other.house_suffix;
		retVal.street_name = (PBString) other.street_name;
		retVal.street_type = (PBString) other.street_type;
		retVal.locality = (PBString) other.locality;
		retVal.postcode = (PBString) other.postcode;
		retVal.property_no = (PBString) other.property_no;
		retVal.address_ctr = (PBLong) other.address_ctr;
		retVal.confidential = (PBString) other.confidential;
		retVal.origin_code = (PBString) other.origin_code;
		retVal.origin_name = (PBString) other.origin_name;
		retVal.unit_no = (PBString) other.unit_no;
		retVal.street_suffix = (PBString) other.street_suffix;
		return retVal;
	}
}
