/*
 * Defines runtime structure types for a name-types list, a newsletter entry and a new request, and
 * pairs each with flat ANSI and Unicode value structs for native marshaling. The PBStructure
 * classes hold their fields as PBString, PBLong and PBUnboundedArray values. Each class can
 * flatten itself into a positional PBUnboundedAnyArray and rebuild itself from a PBAny that holds
 * either that array or an instance. The paired structs declare a packed, fixed-width string layout
 * and convert implicitly in both directions, copying field by field through the library's string
 * and PBString casts. Nested arrays live only in the classes, so a round trip through a flat
 * struct leaves that field as a fresh, empty array.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
/// <summary>
/// Pack=1 removes padding, so the native layout is the three character buffers back to back: 11 +
/// 30 + 2 = 43 characters, which is 43 bytes under the ANSI character set.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1,CharSet=CharSet.Ansi)]
public struct c__name_types_details_ansi {
	/// <summary>
	/// ByValTStr embeds the string inline as a fixed buffer of SizeConst characters instead of a
	/// pointer, so these sizes must match the native side's field widths exactly or every later
	/// field shifts.
	/// </summary>
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 11)]
	public string name_type;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 30)]
	public string name_type_desc;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 2)]
	public string input_add;
	/// <summary>
	/// Builds the native view from a c__name_types_details by casting each of its PBString fields
	/// to string in declaration order.
	/// </summary>
	public static implicit operator c__name_types_details_ansi(c__name_types_details other)
	{
		c__name_types_details_ansi ansi = new c__name_types_details_ansi();
		ansi.name_type = (string)other.name_type;
		ansi.name_type_desc = (string)other.name_type_desc;
		ansi.input_add = (string)other.input_add;
		return ansi;
	}
	/// <summary>
	/// Reverse direction: wraps each marshaled string back into a PBString and returns a new
	/// c__name_types_details, so reading a struct from native code never changes an existing
	/// object.
	/// </summary>
	public static implicit operator c__name_types_details(c__name_types_details_ansi other)
	{
		c__name_types_details temp = new c__name_types_details();
		temp.name_type = (PBString)other.name_type;
		temp.name_type_desc = (PBString)other.name_type_desc;
		temp.input_add = (PBString)other.input_add;
		return temp;
	}
}
/// <summary>
/// Has the same fields and widths as the ANSI struct, but CharSet.Unicode makes each buffer
/// character two bytes, so the block is 43 × 2 = 86 bytes; use this variant when the native side
/// expects wide strings.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1,CharSet=CharSet.Unicode)]
public struct c__name_types_details_unicode {
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 11)]
	public string name_type;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 30)]
	public string name_type_desc;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 2)]
	public string input_add;
	/// <summary>
	/// Same field-for-field copy as the ANSI operator; only the marshaled encoding differs.
	/// </summary>
	public static implicit operator c__name_types_details_unicode(c__name_types_details other)
	{
		c__name_types_details_unicode unicode = new c__name_types_details_unicode();
		unicode.name_type = (string)other.name_type;
		unicode.name_type_desc = (string)other.name_type_desc;
		unicode.input_add = (string)other.input_add;
		return unicode;
	}
	/// <summary>
	/// Produces a new c__name_types_details, wrapping each of the three strings in a PBString.
	/// </summary>
	public static implicit operator c__name_types_details(c__name_types_details_unicode other)
	{
		c__name_types_details temp = new c__name_types_details();
		temp.name_type = (PBString)other.name_type;
		temp.name_type_desc = (PBString)other.name_type_desc;
		temp.input_add = (PBString)other.input_add;
		return temp;
	}
}
/// <summary>
/// PBGroup registers this class with the runtime as the structure named name_types_list; an
/// instance carries a list of name-type detail rows plus a status code and a message.
/// </summary>
[PBGroup("name_types_list",PBGroupType.Structure,"c:\\devt\\merit\\belnenor\\talrotec.pbl",null)]
public class c__name_types_list : PBStructure {
	/// <summary>
	/// base.Clone() supplies the new instance. The detail array is then replaced with its own
	/// Clone() result so the copy does not hold the original's array reference, while the scalar
	/// fields are reassigned directly.
	/// </summary>
	public override object Clone()
	{
		c__name_types_list pbStrruct = (c__name_types_list) base.Clone();
		pbStrruct.name_types_det = (PBUnboundedArray) name_types_det.Clone();
		pbStrruct.ws_status = ws_status;
		pbStrruct.ws_message = ws_message;
		return pbStrruct;
	}
	/// <summary>
	/// Accepts a PBAny holding either this structure's positional form, as produced by
	/// ToUnboundedAnyArray, or an actual c__name_types_list; any other content makes the final cast
	/// throw InvalidCastException.
	/// </summary>
	public static explicit operator c__name_types_list(PBAny v) 
	{
		// The array test must come first because a PBAny carrying the positional form holds a
		// PBUnboundedArray, not an instance of this class.
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray anyArray = (PBUnboundedArray)(PBArray)v;
			c__name_types_list result = new c__name_types_list();
			// Positions start at 1 and must follow the Add order in ToUnboundedAnyArray: slot 1 is
			// the detail array, 2 the status and 3 the message. Reordering either method without
			// the other swaps values or makes the casts fail.
			result.name_types_det = (PBUnboundedArray) (PBArray) (PBAny) anyArray[1];
			result.ws_status = (PBLong) (PBAny) anyArray[2];
			result.ws_message = (PBString) (PBAny) anyArray[3];
			return result;
		}
		else
			return (c__name_types_list)v.Value;
	}
	/// <summary>
	/// Flattens the structure into three PBAny slots in field order. The detail array goes in as
	/// one element rather than being expanded, which is why the explicit operator reads slot 1 back
	/// as a whole array.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray anyArray = new PBUnboundedAnyArray();
		anyArray.Add(new PBAny(name_types_det));
		anyArray.Add(new PBAny(ws_status));
		anyArray.Add(new PBAny(ws_message));
		return anyArray;
	}
	/// <summary>
	/// PBArray gives the runtime the element type, matching the typeof passed to the constructor;
	/// the array starts empty.
	/// </summary>
	[PBArray(typeof(c__name_types_details))]
	public PBUnboundedArray name_types_det = new PBUnboundedArray(typeof(c__name_types_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
}
/// <summary>
/// Flat counterpart of c__name_types_list holding only the status and the message. The
/// name_types_det array has no field here, so converting back gives the new instance's empty array.
/// With Pack=1 the layout is a 4-byte int followed by 100 characters, 104 bytes in ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1,CharSet=CharSet.Ansi)]
public struct c__name_types_list_ansi {
	public int ws_status;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 100)]
	public string ws_message;
	/// <summary>
	/// Casts the PBLong to int and the PBString to string; any rows in name_types_det are not
	/// carried over.
	/// </summary>
	public static implicit operator c__name_types_list_ansi(c__name_types_list other)
	{
		c__name_types_list_ansi ansi = new c__name_types_list_ansi();
		ansi.ws_status = (int)other.ws_status;
		ansi.ws_message = (string)other.ws_message;
		return ansi;
	}
	/// <summary>
	/// Creates a fresh c__name_types_list, so name_types_det keeps its initializer value, an empty
	/// array of c__name_types_details.
	/// </summary>
	public static implicit operator c__name_types_list(c__name_types_list_ansi other)
	{
		c__name_types_list temp = new c__name_types_list();
		temp.ws_status = (PBLong)other.ws_status;
		temp.ws_message = (PBString)other.ws_message;
		return temp;
	}
}
/// <summary>
/// Unicode twin of the ANSI list struct: the same int followed by 100 two-byte characters, 4 + 200
/// = 204 bytes. The detail array is dropped on conversion in the same way.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1,CharSet=CharSet.Unicode)]
public struct c__name_types_list_unicode {
	public int ws_status;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 100)]
	public string ws_message;
	public static implicit operator c__name_types_list_unicode(c__name_types_list other)
	{
		c__name_types_list_unicode unicode = new c__name_types_list_unicode();
		unicode.ws_status = (int)other.ws_status;
		unicode.ws_message = (string)other.ws_message;
		return unicode;
	}
	public static implicit operator c__name_types_list(c__name_types_list_unicode other)
	{
		c__name_types_list temp = new c__name_types_list();
		temp.ws_status = (PBLong)other.ws_status;
		temp.ws_message = (PBString)other.ws_message;
		return temp;
	}
}
/// <summary>
/// Structure named newsletter_det with three string fields. It has no nested arrays, so its Clone
/// and its conversions are plain field copies.
/// </summary>
[PBGroup("newsletter_det",PBGroupType.Structure,"c:\\devt\\merit\\belnenor\\talrotec.pbl",null)]
public class c__newsletter_det : PBStructure {
	/// <summary>
	/// Only PBString fields are reassigned after base.Clone(); none of them is an array, so none
	/// needs a separate clone.
	/// </summary>
	public override object Clone()
	{
		c__newsletter_det pbStrruct = (c__newsletter_det) base.Clone();
		pbStrruct.newsletter_id = newsletter_id;
		pbStrruct.newsletter_name = newsletter_name;
		pbStrruct.subcribed_ind = subcribed_ind;
		return pbStrruct;
	}
	/// <summary>
	/// Rebuilds from positional slots 1 to 3 in the order id, name, indicator, or casts the held
	/// value directly when it is not an array.
	/// </summary>
	public static explicit operator c__newsletter_det(PBAny v) 
	{
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray anyArray = (PBUnboundedArray)(PBArray)v;
			c__newsletter_det result = new c__newsletter_det();
			result.newsletter_id = (PBString) (PBAny) anyArray[1];
			result.newsletter_name = (PBString) (PBAny) anyArray[2];
			result.subcribed_ind = (PBString) (PBAny) anyArray[3];
			return result;
		}
		else
			return (c__newsletter_det)v.Value;
	}
	/// <summary>
	/// The slot order here defines the positional contract that the explicit operator above reads
	/// back.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray anyArray = new PBUnboundedAnyArray();
		anyArray.Add(new PBAny(newsletter_id));
		anyArray.Add(new PBAny(newsletter_name));
		anyArray.Add(new PBAny(subcribed_ind));
		return anyArray;
	}
	public PBString newsletter_id = PBString.DefaultValue;
	public PBString newsletter_name = PBString.DefaultValue;
	public PBString subcribed_ind = PBString.DefaultValue;
}
/// <summary>
/// Native layout is 11 + 50 + 1 = 62 characters, 62 bytes in ANSI with Pack=1; the Unicode struct
/// below doubles this to 124 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1,CharSet=CharSet.Ansi)]
public struct c__newsletter_det_ansi {
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 11)]
	public string newsletter_id;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 50)]
	public string newsletter_name;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 1)]
	public string subcribed_ind;
	/// <summary>
	/// Copies all three fields. Unlike the list structs, no data is dropped, because every class
	/// field has a buffer here.
	/// </summary>
	public static implicit operator c__newsletter_det_ansi(c__newsletter_det other)
	{
		c__newsletter_det_ansi ansi = new c__newsletter_det_ansi();
		ansi.newsletter_id = (string)other.newsletter_id;
		ansi.newsletter_name = (string)other.newsletter_name;
		ansi.subcribed_ind = (string)other.subcribed_ind;
		return ansi;
	}
	public static implicit operator c__newsletter_det(c__newsletter_det_ansi other)
	{
		c__newsletter_det temp = new c__newsletter_det();
		temp.newsletter_id = (PBString)other.newsletter_id;
		temp.newsletter_name = (PBString)other.newsletter_name;
		temp.subcribed_ind = (PBString)other.subcribed_ind;
		return temp;
	}
}
/// <summary>
/// Unicode variant with the same widths; its conversions mirror the ANSI ones line for line.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1,CharSet=CharSet.Unicode)]
public struct c__newsletter_det_unicode {
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 11)]
	public string newsletter_id;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 50)]
	public string newsletter_name;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 1)]
	public string subcribed_ind;
	public static implicit operator c__newsletter_det_unicode(c__newsletter_det other)
	{
		c__newsletter_det_unicode unicode = new c__newsletter_det_unicode();
		unicode.newsletter_id = (string)other.newsletter_id;
		unicode.newsletter_name = (string)other.newsletter_name;
		unicode.subcribed_ind = (string)other.subcribed_ind;
		return unicode;
	}
	public static implicit operator c__newsletter_det(c__newsletter_det_unicode other)
	{
		c__newsletter_det temp = new c__newsletter_det();
		temp.newsletter_id = (PBString)other.newsletter_id;
		temp.newsletter_name = (PBString)other.newsletter_name;
		temp.subcribed_ind = (PBString)other.subcribed_ind;
		return temp;
	}
}
/// <summary>
/// Structure named new_request. It holds 28 PBString fields covering the category, contact details,
/// a customer address (cust_*), a location address (loc_*) with coordinates and a description, plus
/// a nested array of c__attach_details.
/// </summary>
[PBGroup("new_request",PBGroupType.Structure,"c:\\devt\\merit\\belnenor\\talrotec.pbl",null)]
public class c__new_request : PBStructure {
	public override object Clone()
	{
		// Only attach_dets is cloned separately; every other field is reassigned from this
		// instance.
		c__new_request pbStrruct = (c__new_request) base.Clone();
		pbStrruct.category = category;
		pbStrruct.description = description;
		pbStrruct.surname = surname;
		pbStrruct.given_name = given_name;
		pbStrruct.initials = initials;
		pbStrruct.title = title;
		pbStrruct.telephone = telephone;
		pbStrruct.work_phone = work_phone;
		pbStrruct.mobile_no = mobile_no;
		pbStrruct.email_address = email_address;
		pbStrruct.company_name = company_name;
		pbStrruct.cust_house = cust_house;
		pbStrruct.cust_suffix = cust_suffix;
		pbStrruct.cust_street = cust_street;
		pbStrruct.cust_street_type = cust_street_type;
		pbStrruct.cust_locality = cust_locality;
		pbStrruct.cust_pcode = cust_pcode;
		pbStrruct.loc_house = loc_house;
		pbStrruct.loc_suffix = loc_suffix;
		pbStrruct.loc_street = loc_street;
		pbStrruct.loc_street_type = loc_street_type;
		pbStrruct.loc_locality = loc_locality;
		pbStrruct.loc_pcode = loc_pcode;
		pbStrruct.loc_x_coord = loc_x_coord;
		pbStrruct.loc_y_coord = loc_y_coord;
		pbStrruct.nearest_address = nearest_address;
		pbStrruct.location_description = location_description;
		// The array gets its own Clone(), so adding or removing attachments on the copy works on a
		// separate array object.
		pbStrruct.attach_dets = (PBUnboundedArray) attach_dets.Clone();
		pbStrruct.officer_code = officer_code;
		return pbStrruct;
	}
	/// <summary>
	/// Unpacks 29 positional slots, each tied to the same position in ToUnboundedAnyArray. For
	/// example, slot 12 is cust_house because it is the twelfth Add call there.
	/// </summary>
	public static explicit operator c__new_request(PBAny v) 
	{
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray anyArray = (PBUnboundedArray)(PBArray)v;
			c__new_request result = new c__new_request();
			result.category = (PBString) (PBAny) anyArray[1];
			result.description = (PBString) (PBAny) anyArray[2];
			result.surname = (PBString) (PBAny) anyArray[3];
			result.given_name = (PBString) (PBAny) anyArray[4];
			result.initials = (PBString) (PBAny) anyArray[5];
			result.title = (PBString) (PBAny) anyArray[6];
			result.telephone = (PBString) (PBAny) anyArray[7];
			result.work_phone = (PBString) (PBAny) anyArray[8];
			result.mobile_no = (PBString) (PBAny) anyArray[9];
			result.email_address = (PBString) (PBAny) anyArray[10];
			result.company_name = (PBString) (PBAny) anyArray[11];
			result.cust_house = (PBString) (PBAny) anyArray[12];
			result.cust_suffix = (PBString) (PBAny) anyArray[13];
			result.cust_street = (PBString) (PBAny) anyArray[14];
			result.cust_street_type = (PBString) (PBAny) anyArray[15];
			result.cust_locality = (PBString) (PBAny) anyArray[16];
			result.cust_pcode = (PBString) (PBAny) anyArray[17];
			result.loc_house = (PBString) (PBAny) anyArray[18];
			result.loc_suffix = (PBString) (PBAny) anyArray[19];
			result.loc_street = (PBString) (PBAny) anyArray[20];
			result.loc_street_type = (PBString) (PBAny) anyArray[21];
			result.loc_locality = (PBString) (PBAny) anyArray[22];
			result.loc_pcode = (PBString) (PBAny) anyArray[23];
			result.loc_x_coord = (PBString) (PBAny) anyArray[24];
			result.loc_y_coord = (PBString) (PBAny) anyArray[25];
			result.nearest_address = (PBString) (PBAny) anyArray[26];
			result.location_description = (PBString) (PBAny) anyArray[27];
			// Slot 28 holds the whole attachment array as one element, so it is cast through
			// PBArray back to PBUnboundedArray rather than read as a string.
			result.attach_dets = (PBUnboundedArray) (PBArray) (PBAny) anyArray[28];
			result.officer_code = (PBString) (PBAny) anyArray[29];
			return result;
		}
		else
			return (c__new_request)v.Value;
	}
	/// <summary>
	/// Produces 29 slots in declaration order. Inserting a field means updating this method, the
	/// explicit operator's indexes, Clone and both flat structs together.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray anyArray = new PBUnboundedAnyArray();
		anyArray.Add(new PBAny(category));
		anyArray.Add(new PBAny(description));
		anyArray.Add(new PBAny(surname));
		anyArray.Add(new PBAny(given_name));
		anyArray.Add(new PBAny(initials));
		anyArray.Add(new PBAny(title));
		anyArray.Add(new PBAny(telephone));
		anyArray.Add(new PBAny(work_phone));
		anyArray.Add(new PBAny(mobile_no));
		anyArray.Add(new PBAny(email_address));
		anyArray.Add(new PBAny(company_name));
		anyArray.Add(new PBAny(cust_house));
		anyArray.Add(new PBAny(cust_suffix));
		anyArray.Add(new PBAny(cust_street));
		anyArray.Add(new PBAny(cust_street_type));
		anyArray.Add(new PBAny(cust_locality));
		anyArray.Add(new PBAny(cust_pcode));
		anyArray.Add(new PBAny(loc_house));
		anyArray.Add(new PBAny(loc_suffix));
		anyArray.Add(new PBAny(loc_street));
		anyArray.Add(new PBAny(loc_street_type));
		anyArray.Add(new PBAny(loc_locality));
		anyArray.Add(new PBAny(loc_pcode));
		anyArray.Add(new PBAny(loc_x_coord));
		anyArray.Add(new PBAny(loc_y_coord));
		anyArray.Add(new PBAny(nearest_address));
		anyArray.Add(new PBAny(location_description));
		anyArray.Add(new PBAny(attach_dets));
		anyArray.Add(new PBAny(officer_code));
		return anyArray;
	}
	public PBString category = PBString.DefaultValue;
	public PBString description = PBString.DefaultValue;
	public PBString surname = PBString.DefaultValue;
	public PBString given_name = PBString.DefaultValue;
	public PBString initials = PBString.DefaultValue;
	public PBString title = PBString.DefaultValue;
	public PBString telephone = PBString.DefaultValue;
	public PBString work_phone = PBString.DefaultValue;
	public PBString mobile_no = PBString.DefaultValue;
	public PBString email_address = PBString.DefaultValue;
	public PBString company_name = PBString.DefaultValue;
	public PBString cust_house = PBString.DefaultValue;
	public PBString cust_suffix = PBString.DefaultValue;
	public PBString cust_street = PBString.DefaultValue;
	public PBString cust_street_type = PBString.DefaultValue;
	public PBString cust_locality = PBString.DefaultValue;
	public PBString cust_pcode = PBString.DefaultValue;
	public PBString loc_house = PBString.DefaultValue;
	public PBString loc_suffix = PBString.DefaultValue;
	public PBString loc_street = PBString.DefaultValue;
	public PBString loc_street_type = PBString.DefaultValue;
	public PBString loc_locality = PBString.DefaultValue;
	public PBString loc_pcode = PBString.DefaultValue;
	public PBString loc_x_coord = PBString.DefaultValue;
	public PBString loc_y_coord = PBString.DefaultValue;
	public PBString nearest_address = PBString.DefaultValue;
	public PBString location_description = PBString.DefaultValue;
	/// <summary>
	/// Declared between location_description and officer_code, and kept in that same position, slot
	/// 28, in the positional order.
	/// </summary>
	[PBArray(typeof(c__attach_details))]
	public PBUnboundedArray attach_dets = new PBUnboundedArray(typeof(c__attach_details));
	public PBString officer_code = PBString.DefaultValue;
}
/// <summary>
/// Flat ANSI form of c__new_request with 28 fixed-width buffers. attach_dets has no counterpart, so
/// attachments do not survive a conversion to this struct and back. Pack=1 places every buffer
/// right after the previous one, so the order of these declarations is the native field order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1,CharSet=CharSet.Ansi)]
public struct c__new_request_ansi {
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 11)]
	public string category;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 80)]
	public string description;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 20)]
	public string surname;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 20)]
	public string given_name;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 20)]
	public string initials;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 5)]
	public string title;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 11)]
	public string telephone;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 11)]
	public string work_phone;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 15)]
	public string mobile_no;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 60)]
	public string email_address;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 50)]
	public string company_name;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 4)]
	public string cust_house;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 4)]
	public string cust_suffix;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 30)]
	public string cust_street;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 4)]
	public string cust_street_type;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 30)]
	public string cust_locality;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 5)]
	public string cust_pcode;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 4)]
	public string loc_house;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 4)]
	public string loc_suffix;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 30)]
	public string loc_street;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 4)]
	public string loc_street_type;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 30)]
	public string loc_locality;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 5)]
	public string loc_pcode;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 1)]
	public string loc_x_coord;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 1)]
	public string loc_y_coord;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 50)]
	public string nearest_address;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 100)]
	public string location_description;
	[MarshalAs (UnmanagedType.ByValTStr,SizeConst = 1)]
	public string officer_code;
	/// <summary>
	/// Copies the 28 string fields in declaration order; attach_dets is not read.
	/// </summary>
	public static implicit operator c__new_request_ansi(c__new_request other)
	{
		c__new_request_ansi ansi = new c__new_request_ansi();
		ansi.category = (string)other.category;
		ansi.description = (string)other.description;
		ansi.surname = (string)other.surname;
		ansi.given_name = (string)other.given_name;
		ansi.initials = (string)other.initials;
		ansi.title = (string)other.title;
		ansi.telephone = (string)other.telephone;
		ansi.work_phone = (string)other.work_phone;
		ansi.mobile_no = (string)other.mobile_no;
		ansi.email_address = (string)other.email_address;
		ansi.company_name = (string)other.company_name;
		ansi.cust_house = (string)other.cust_house;
		ansi.cust_suffix = (string)other.cust_suffix;
		ansi.cust_street = (string)other.cust_street;
		ansi.cust_street_type = (string)other.cust_street_type;
		ansi.cust_locality = (string)other.cust_locality;
		ansi.cust_pcode = (string)other.cust_pcode;
		ansi.loc_house = (string)other.loc_house;
		ansi.loc_suffix = (string)other.loc_suffix;
		ansi.loc_street = (string)other.loc_street;
		ansi.loc_street_type = (string)other.loc_street_type;
		ansi.loc_locality = (string)other.loc_locality;
		ansi.loc_pcode = (string)other.loc_pcode;
		ansi.loc_x_coord = (string)other.loc_x_coord;
		ansi.loc_y_coord = (string)other.loc_y_coord;
		ansi.nearest_address = (string)other.nearest_address;
		ansi.location_description = (string)other.location_description;
		ansi.officer_code = (string)other.officer_code;
		return ansi;
	}
	/// <summary>
	/// Returns a new c__new_request whose attach_dets is the initializer's empty array of
	/// c__attach_details, since the struct carries no attachment data.
	/// </summary>
	public static implicit operator c__new_request(c__new_request_ansi other)
	{
		c__new_request temp = new c__new_request();
		temp.category = (PBString)other.category;
		temp.description = (PBString)other.description;
		temp.surname = (PBString)other.surname;
		temp.given_name = (PBString)other.given_name;
		temp.initials = (PBString)other.initials;
		temp.title = (PBString)other.title;
		temp.telephone = (PBString)other.telephone;
		temp.work_phone = (PBString)other.work_phone;
		temp.mobile_no = (PBString)other.mobile_no;
		temp.email_address = (PBString)other.email_address;
		temp.company_name = (PBString)other.company_name;
		temp.cust_house = (PBString)other.cust_house;
		temp.cust_suffix = (PBString)other.cust_suffix;
		temp.cust_street = (PBString)other.cust_street;
		temp.cust_street_type = (PBString)other.cust_street_type;
		temp.cust_locality = (PBString)other.cust_locality;
		temp.cust_pcode = (PBString)other.cust_pcode;
		temp.loc_house = (PBString)other.loc_house;
		temp.loc_suffix = (PBString)other.loc_suffix;
		temp.loc_street = (PBString)other.loc_street;
		temp.loc_street_type = (PBString)other.loc_street_type;
		temp.loc_locality = (PBString)other.loc_locality;
		temp.loc_pcode = (PBString)other.loc_pcode;
		temp.loc_x_coord = (PBString)other.loc_x_coord;
		temp.loc_y_coord = (PBString)other.loc_y_coord;
		temp.nearest_address = (PBString)other.nearest_address;
		temp.location_description = (PBString)other.location_description;
		temp.officer_code = (PBString)other.officer_code;
		return temp;
	}
}
