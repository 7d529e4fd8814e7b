/*
 * Holds the address-lookup data in two forms: PowerBuilder structures with PB-typed fields, and
 * flat sequential structs with plain int and string fields for native marshalling. Each
 * PowerBuilder structure can be rebuilt from a PBAny, either directly or from a positional
 * unbounded array. It can also flatten itself back into such an array in the same field order, so
 * those two methods must stay in step. The ANSI and Unicode structs convert implicitly in both
 * directions by casting each field, and they differ only in how their strings are marshalled.
 */
using System;

using Sybase.PowerBuilder;

using System.Runtime.InteropServices;

/// <summary>
/// Pack = 1 removes padding between fields, and CharSet.Unicode marshals each string as a UTF-16
/// pointer. Field order fixes the native layout, so fields must not be reordered.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__address_lookup_det_unicode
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
	/// Copies every field from the PB-typed form by explicit cast, PBLong to int and PBString to
	/// String.
	/// </summary>
	public static implicit operator c__address_lookup_det_unicode(c__address_lookup_det other)
	{
		return new c__address_lookup_det_unicode() { address_id = (int) other.address_id, house_number = (String) other.house_number, house_suffix = (String) other.house_suffix, street_name = (String) other.street_name, street_type = (String) other.street_type, locality = (String) other.locality, postcode = (String) other.postcode, property_no = (String) other.property_no, address_ctr = (int) other.address_ctr, confidential = (String) other.confidential, origin_code = (String) other.origin_code, origin_name = (String) other.origin_name, unit_no = (String) other.unit_no, street_suffix = (String) other.street_suffix};
	}

	/// <summary>
	/// Builds a new instance and casts each plain value back to PBLong or PBString, covering the
	/// same fourteen fields as the opposite conversion.
	/// </summary>
	public static implicit operator c__address_lookup_det(c__address_lookup_det_unicode other)
	{
		c__address_lookup_det temp = new c__address_lookup_det();
		temp.address_id = (PBLong) other.address_id;
		temp.house_number = (PBString) other.house_number;
		temp.house_suffix = (PBString) other.house_suffix;
		temp.street_name = (PBString) other.street_name;
		temp.street_type = (PBString) other.street_type;
		temp.locality = (PBString) other.locality;
		temp.postcode = (PBString) other.postcode;
		temp.property_no = (PBString) other.property_no;
		temp.address_ctr = (PBLong) other.address_ctr;
		temp.confidential = (PBString) other.confidential;
		temp.origin_code = (PBString) other.origin_code;
		temp.origin_name = (PBString) other.origin_name;
		temp.unit_no = (PBString) other.unit_no;
		temp.street_suffix = (PBString) other.street_suffix;
		return temp;
	}
}

[PBGroupAttribute("address_lookup_result", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__address_lookup_result : PBStructure
{
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	[PBArray(typeof(c__address_lookup_det))]
	public PBUnboundedArray address_list = new PBUnboundedArray(typeof(c__address_lookup_det));
	public override Object Clone()
	{
		// base.Clone supplies the instance, and the fields are then set explicitly. address_list
		// is replaced by the result of its own Clone rather than sharing this instance's
		// reference.
		c__address_lookup_result temp = (c__address_lookup_result) base.Clone();
		temp.ws_status = this.ws_status;
		temp.ws_message = this.ws_message;
		temp.address_list = (PBUnboundedArray) (this.address_list).Clone();
		return temp;
	}

	public static explicit operator c__address_lookup_result(PBAny v)
	{
		// A PBAny holding an unbounded array is read as the layout produced by
		// ToUnboundedAnyArray. Indexes are 1-based, so [1] is ws_status, [2] is ws_message and [3]
		// is address_list. Any other value is cast straight from v.Value, so a value of another
		// type throws InvalidCastException.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arr = (PBUnboundedArray) (PBArray) v;
			c__address_lookup_result temp = new c__address_lookup_result();
			temp.ws_status = (PBLong) (PBAny) ((PBArray) arr)[1];
			temp.ws_message = (PBString) (PBAny) ((PBArray) arr)[2];
			temp.address_list = (PBUnboundedArray) (PBArray) (PBAny) ((PBArray) arr)[3];
			return temp;
		}
		else
			return (c__address_lookup_result) v.Value;
	}

	/// <summary>
	/// Wraps each field in a PBAny in declaration order. The explicit conversion above reads by
	/// position, so changing this order breaks it.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(address_list));
		return arr;
	}
}
/// <summary>
/// Carries only ws_status and ws_message, with CharSet.Ansi marshalling ws_message as a single-byte
/// string pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct c__address_lookup_result_ansi
{
	public int ws_status;
	public string ws_message;
	public static implicit operator c__address_lookup_result_ansi(c__address_lookup_result other)
	{
		return new c__address_lookup_result_ansi() { ws_status = (int) other.ws_status, ws_message = (String) other.ws_message};
	}

	/// <summary>
	/// The returned structure keeps its empty initial address_list, because this struct has no list
	/// to copy from.
	/// </summary>
	public static implicit operator c__address_lookup_result(c__address_lookup_result_ansi other)
	{
		c__address_lookup_result temp = new c__address_lookup_result();
		temp.ws_status = (PBLong) other.ws_status;
		temp.ws_message = (PBString) other.ws_message;
		return temp;
	}
}

/// <summary>
/// Has the same two fields as the ANSI form, with ws_message marshalled as UTF-16 instead.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__address_lookup_result_unicode
{
	public int ws_status;
	public string ws_message;
	public static implicit operator c__address_lookup_result_unicode(c__address_lookup_result other)
	{
		return new c__address_lookup_result_unicode() { ws_status = (int) other.ws_status, ws_message = (String) other.ws_message};
	}

	/// <summary>
	/// As with the ANSI form, the result's address_list stays at its empty initial value.
	/// </summary>
	public static implicit operator c__address_lookup_result(c__address_lookup_result_unicode other)
	{
		c__address_lookup_result temp = new c__address_lookup_result();
		temp.ws_status = (PBLong) other.ws_status;
		temp.ws_message = (PBString) other.ws_message;
		return temp;
	}
}

[PBGroupAttribute("address_search", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__address_search : PBStructure
{
	public PBString house_number = PBString.DefaultValue;
	public PBString full_address = PBString.DefaultValue;
	public PBString street_name = PBString.DefaultValue;
	public PBString street_type = PBString.DefaultValue;
	public PBString locality = PBString.DefaultValue;
	public PBString postcode = PBString.DefaultValue;
	public PBString property_number = PBString.DefaultValue;
	public PBString area_group = PBString.DefaultValue;
	/// <summary>
	/// Every field is assigned directly after base.Clone, because unlike the lookup result this
	/// structure has no array field.
	/// </summary>
	public override Object Clone()
	{
		c__address_search temp = (c__address_search) base.Clone();
		temp.house_number = this.house_number;
		temp.full_address = this.full_address;
		temp.street_name = this.street_name;
		temp.street_type = this.street_type;
		temp.locality = this.locality;
		temp.postcode = this.postcode;
		temp.property_number = this.property_number;
		temp.area_group = this.area_group;
		return temp;
	}

	public static explicit operator c__address_search(PBAny v)
	{
		// The positional layout matches ToUnboundedAnyArray, 1-based, from [1] house_number
		// through [8] area_group. Anything other than an unbounded array is cast straight from
		// v.Value.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arr = (PBUnboundedArray) (PBArray) v;
			c__address_search temp = new c__address_search();
			temp.house_number = (PBString) (PBAny) ((PBArray) arr)[1];
			temp.full_address = (PBString) (PBAny) ((PBArray) arr)[2];
			temp.street_name = (PBString) (PBAny) ((PBArray) arr)[3];
			temp.street_type = (PBString) (PBAny) ((PBArray) arr)[4];
			temp.locality = (PBString) (PBAny) ((PBArray) arr)[5];
			temp.postcode = (PBString) (PBAny) ((PBArray) arr)[6];
			temp.property_number = (PBString) (PBAny) ((PBArray) arr)[7];
			temp.area_group = (PBString) (PBAny) ((PBArray) arr)[8];
			return temp;
		}
		else
			return (c__address_search) v.Value;
	}

	/// <summary>
	/// This order defines the positions that the explicit conversion reads. A new field must be
	/// added in both places at the same index, or later fields shift by one.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(house_number));
		arr.Add(new PBAny(full_address));
		arr.Add(new PBAny(street_name));
		arr.Add(new PBAny(street_type));
		arr.Add(new PBAny(locality));
		arr.Add(new PBAny(postcode));
		arr.Add(new PBAny(property_number));
		arr.Add(new PBAny(area_group));
		return arr;
	}
}
/// <summary>
/// Mirrors c__address_search field for field, with ANSI string marshalling and no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct c__address_search_ansi
{
	public string house_number;
	public string full_address;
	public string street_name;
	public string street_type;
	public string locality;
	public string postcode;
	public string property_number;
	public string area_group;
	/// <summary>
	/// All eight fields map in both directions, unlike the lookup result structs, which leave out
	/// the address list.
	/// </summary>
	public static implicit operator c__address_search_ansi(c__address_search other)
	{
		return new c__address_search_ansi() { house_number = (String) other.house_number, full_address = (String) other.full_address, street_name = (String) other.street_name, street_type = (String) other.street_type, locality = (String) other.locality, postcode = (String) other.postcode, property_number = (String) other.property_number, area_group = (String) other.area_group};
	}

	public static implicit operator c__address_search(c__address_search_ansi other)
	{
		c__address_search temp = new c__address_search();
		temp.house_number = (PBString) other.house_number;
		temp.full_address = (PBString) other.full_address;
		temp.street_name = (PBString) other.street_name;
		temp.street_type = (PBString) other.street_type;
		temp.locality = (PBString) other.locality;
		temp.postcode = (PBString) other.postcode;
		temp.property_number = (PBString) other.property_number;
		temp.area_group = (PBString) other.area_group;
		return temp;
	}
}

/// <summary>
/// Has the same fields as the ANSI form; only the string marshalling differs, using UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__address_search_unicode
{
	public string house_number;
	public string full_address;
	public string street_name;
	public string street_type;
	public string locality;
	public string postcode;
	public string property_number;
	public string area_group;
	public static implicit operator c__address_search_unicode(c__address_search other)
	{
		return new c__address_search_unicode() { house_number = (String) other.house_number, full_address = (String) other.full_address, street_name = (String) other.street_name, street_type = (String) other.street_type, locality = (String) other.locality, postcode = (String) other.postcode, property_number = (String) other.property_number, area_group = (String) other.area_group};
	}

	public static implicit operator c__address_search(c__address_search_unicode other)
	{
		c__address_search temp = new c__address_search();
		temp.house_number = (PBString) other.house_number;
		temp.full_address = (PBString) other.full_address;
		temp.street_name = (PBString) other.street_name;
		temp.street_type = (PBString) other.street_type;
		temp.locality = (PBString) other.locality;
		temp.postcode = (PBString) other.postcode;
		temp.property_number = (PBString) other.property_number;
		temp.area_group = (PBString) other.area_group;
		return temp;
	}
}
