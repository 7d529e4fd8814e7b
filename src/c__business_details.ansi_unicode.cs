/*
 * Gives a business-details record two flat sequential layouts for native interop, one with ANSI
 * strings and one with UTF-16 strings. Each struct carries 41 fields: ws_status and name_id are
 * int, and the other 39 are string. Each struct defines implicit conversions to and from the
 * c__business_details class, copying every field by name. Because the layout is sequential, the
 * declared order is the binary contract: adding, removing or moving a struct field shifts every
 * later offset the native side reads. The two structs and their four operators must be kept in
 * step field for field.
 */
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

#pragma warning disable 109

/// <summary>
/// No CharSet is set, so string fields marshal as ANSI pointers. With Pack=1 there is no padding,
/// and each field starts directly after the one before it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__business_details_ansi
{
	/// <summary>
	/// ws_status is the only field before the strings begin; with Pack=1, ws_message starts at byte
	/// 4 even in a 64-bit process, where an 8-byte pointer would otherwise be aligned to byte 8.
	/// </summary>
	public int ws_status;
	public string ws_message;
	public string po_addr_1;
	public string po_addr_2;
	public string po_suburb;
	public string po_pcode;
	public string web_url;
	public string service_desc;
	public string company_desc;
	/// <summary>
	/// category_1 to category_4 and, further down, cat_1_string to cat_4_string are separate
	/// fields; both sets are copied as they are, and neither is derived from the other here.
	/// </summary>
	public string category_1;
	public string category_2;
	public string category_3;
	public string category_4;
	/// <summary>
	/// The eight pay_ fields are plain strings, not booleans, so whatever text the class holds is
	/// passed through unchanged.
	/// </summary>
	public string pay_cash;
	public string pay_cheque;
	public string pay_eftpos;
	public string pay_visa;
	public string pay_master;
	public string pay_amex;
	public string pay_bpay;
	public string pay_ppal;
	public string business_logo;
	public string status_ind;
	public string user_id;
	public string ebulletin_ind;
	public string search_string;
	/// <summary>
	/// name_id is the second int and sits after ws_status plus 25 string fields. That puts it at
	/// byte 4 + 25 × 8 = 204 in a 64-bit process, or 4 + 25 × 4 = 104 in a 32-bit one, and moving
	/// any field above it changes that offset.
	/// </summary>
	public int name_id;
	public string email_address;
	public string telephone;
	public string company_name;
	public string cat_1_string;
	public string cat_2_string;
	public string cat_3_string;
	public string cat_4_string;
	/// <summary>
	/// The old_ fields sit beside their current counterparts as separate values; nothing here
	/// compares them or fills them.
	/// </summary>
	public string old_company_name;
	public string old_telephone;
	public string old_email_address;
	public string password;
	public string surname;
	public string given_names;
	/// <summary>
	/// mobile_no is last, so the whole struct is 2 × 4 + 39 × 8 = 320 bytes in a 64-bit process and
	/// 8 + 39 × 4 = 164 in a 32-bit one.
	/// </summary>
	public string mobile_no;
	
	/// <summary>
	/// Builds the struct from the class by converting each PB value to its .NET type: PBLong to int
	/// for ws_status and name_id, and PBString to string for the rest. A class field not named here
	/// does not reach the struct.
	/// </summary>
	public static implicit operator c__business_details_ansi(c__business_details other)
	{
		c__business_details_ansi ret = new c__business_details_ansi();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		ret.po_addr_1 = (string)other.po_addr_1;
		ret.po_addr_2 = (string)other.po_addr_2;
		ret.po_suburb = (string)other.po_suburb;
		ret.po_pcode = (string)other.po_pcode;
		ret.web_url = (string)other.web_url;
		ret.service_desc = (string)other.service_desc;
		ret.company_desc = (string)other.company_desc;
		ret.category_1 = (string)other.category_1;
		ret.category_2 = (string)other.category_2;
		ret.category_3 = (string)other.category_3;
		ret.category_4 = (string)other.category_4;
		ret.pay_cash = (string)other.pay_cash;
		ret.pay_cheque = (string)other.pay_cheque;
		ret.pay_eftpos = (string)other.pay_eftpos;
		ret.pay_visa = (string)other.pay_visa;
		ret.pay_master = (string)other.pay_master;
		ret.pay_amex = (string)other.pay_amex;
		ret.pay_bpay = (string)other.pay_bpay;
		ret.pay_ppal = (string)other.pay_ppal;
		ret.business_logo = (string)other.business_logo;
		ret.status_ind = (string)other.status_ind;
		ret.user_id = (string)other.user_id;
		ret.ebulletin_ind = (string)other.ebulletin_ind;
		ret.search_string = (string)other.search_string;
		ret.name_id = (int)other.name_id;
		ret.email_address = (string)other.email_address;
		ret.telephone = (string)other.telephone;
		ret.company_name = (string)other.company_name;
		ret.cat_1_string = (string)other.cat_1_string;
		ret.cat_2_string = (string)other.cat_2_string;
		ret.cat_3_string = (string)other.cat_3_string;
		ret.cat_4_string = (string)other.cat_4_string;
		ret.old_company_name = (string)other.old_company_name;
		ret.old_telephone = (string)other.old_telephone;
		ret.old_email_address = (string)other.old_email_address;
		ret.password = (string)other.password;
		ret.surname = (string)other.surname;
		ret.given_names = (string)other.given_names;
		ret.mobile_no = (string)other.mobile_no;
		return ret;
	}
	
	/// <summary>
	/// Creates a new c__business_details and wraps each value back as PBLong or PBString; class
	/// fields the struct does not carry keep the values of a new instance.
	/// </summary>
	public static implicit operator c__business_details(c__business_details_ansi other)
	{
		c__business_details ret = new c__business_details();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		ret.po_addr_1 = (PBString)other.po_addr_1;
		ret.po_addr_2 = (PBString)other.po_addr_2;
		ret.po_suburb = (PBString)other.po_suburb;
		ret.po_pcode = (PBString)other.po_pcode;
		ret.web_url = (PBString)other.web_url;
		ret.service_desc = (PBString)other.service_desc;
		ret.company_desc = (PBString)other.company_desc;
		ret.category_1 = (PBString)other.category_1;
		ret.category_2 = (PBString)other.category_2;
		ret.category_3 = (PBString)other.category_3;
		ret.category_4 = (PBString)other.category_4;
		ret.pay_cash = (PBString)other.pay_cash;
		ret.pay_cheque = (PBString)other.pay_cheque;
		ret.pay_eftpos = (PBString)other.pay_eftpos;
		ret.pay_visa = (PBString)other.pay_visa;
		ret.pay_master = (PBString)other.pay_master;
		ret.pay_amex = (PBString)other.pay_amex;
		ret.pay_bpay = (PBString)other.pay_bpay;
		ret.pay_ppal = (PBString)other.pay_ppal;
		ret.business_logo = (PBString)other.business_logo;
		ret.status_ind = (PBString)other.status_ind;
		ret.user_id = (PBString)other.user_id;
		ret.ebulletin_ind = (PBString)other.ebulletin_ind;
		ret.search_string = (PBString)other.search_string;
		ret.name_id = (PBLong)other.name_id;
		ret.email_address = (PBString)other.email_address;
		ret.telephone = (PBString)other.telephone;
		ret.company_name = (PBString)other.company_name;
		ret.cat_1_string = (PBString)other.cat_1_string;
		ret.cat_2_string = (PBString)other.cat_2_string;
		ret.cat_3_string = (PBString)other.cat_3_string;
		ret.cat_4_string = (PBString)other.cat_4_string;
		ret.old_company_name = (PBString)other.old_company_name;
		ret.old_telephone = (PBString)other.old_telephone;
		ret.old_email_address = (PBString)other.old_email_address;
		ret.password = (PBString)other.password;
		ret.surname = (PBString)other.surname;
		ret.given_names = (PBString)other.given_names;
		ret.mobile_no = (PBString)other.mobile_no;
		return ret;
	}
}


/// <summary>
/// Same 41 fields in the same order as the ANSI struct, but CharSet.Unicode marshals the strings as
/// UTF-16, so the two differ in character width and not in offsets.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__business_details_unicode
{
	public int ws_status;
	public string ws_message;
	public string po_addr_1;
	public string po_addr_2;
	public string po_suburb;
	public string po_pcode;
	public string web_url;
	public string service_desc;
	public string company_desc;
	public string category_1;
	public string category_2;
	public string category_3;
	public string category_4;
	public string pay_cash;
	public string pay_cheque;
	public string pay_eftpos;
	public string pay_visa;
	public string pay_master;
	public string pay_amex;
	public string pay_bpay;
	public string pay_ppal;
	public string business_logo;
	public string status_ind;
	public string user_id;
	public string ebulletin_ind;
	public string search_string;
	/// <summary>
	/// name_id stays in position 27, after ws_status and 25 strings, so with the same pointer size
	/// its offset is the same 204 or 104 bytes as in the ANSI struct.
	/// </summary>
	public int name_id;
	public string email_address;
	public string telephone;
	public string company_name;
	public string cat_1_string;
	public string cat_2_string;
	public string cat_3_string;
	public string cat_4_string;
	public string old_company_name;
	public string old_telephone;
	public string old_email_address;
	public string password;
	public string surname;
	public string given_names;
	public string mobile_no;
	
	/// <summary>
	/// Mirrors the ANSI conversion line for line; when a field changes, both structs and all four
	/// operators need the same edit.
	/// </summary>
	public static implicit operator c__business_details_unicode(c__business_details other)
	{
		c__business_details_unicode ret = new c__business_details_unicode();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		ret.po_addr_1 = (string)other.po_addr_1;
		ret.po_addr_2 = (string)other.po_addr_2;
		ret.po_suburb = (string)other.po_suburb;
		ret.po_pcode = (string)other.po_pcode;
		ret.web_url = (string)other.web_url;
		ret.service_desc = (string)other.service_desc;
		ret.company_desc = (string)other.company_desc;
		ret.category_1 = (string)other.category_1;
		ret.category_2 = (string)other.category_2;
		ret.category_3 = (string)other.category_3;
		ret.category_4 = (string)other.category_4;
		ret.pay_cash = (string)other.pay_cash;
		ret.pay_cheque = (string)other.pay_cheque;
		ret.pay_eftpos = (string)other.pay_eftpos;
		ret.pay_visa = (string)other.pay_visa;
		ret.pay_master = (string)other.pay_master;
		ret.pay_amex = (string)other.pay_amex;
		ret.pay_bpay = (string)other.pay_bpay;
		ret.pay_ppal = (string)other.pay_ppal;
		ret.business_logo = (string)other.business_logo;
		ret.status_ind = (string)other.status_ind;
		ret.user_id = (string)other.user_id;
		ret.ebulletin_ind = (string)other.ebulletin_ind;
		ret.search_string = (string)other.search_string;
		ret.name_id = (int)other.name_id;
		ret.email_address = (string)other.email_address;
		ret.telephone = (string)other.telephone;
		ret.company_name = (string)other.company_name;
		ret.cat_1_string = (string)other.cat_1_string;
		ret.cat_2_string = (string)other.cat_2_string;
		ret.cat_3_string = (string)other.cat_3_string;
		ret.cat_4_string = (string)other.cat_4_string;
		ret.old_company_name = (string)other.old_company_name;
		ret.old_telephone = (string)other.old_telephone;
		ret.old_email_address = (string)other.old_email_address;
		ret.password = (string)other.password;
		ret.surname = (string)other.surname;
		ret.given_names = (string)other.given_names;
		ret.mobile_no = (string)other.mobile_no;
		return ret;
	}
	
	/// <summary>
	/// Returns a new class instance on each call, turning each int into a PBLong and each string
	/// into a PBString.
	/// </summary>
	public static implicit operator c__business_details(c__business_details_unicode other)
	{
		c__business_details ret = new c__business_details();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		ret.po_addr_1 = (PBString)other.po_addr_1;
		ret.po_addr_2 = (PBString)other.po_addr_2;
		ret.po_suburb = (PBString)other.po_suburb;
		ret.po_pcode = (PBString)other.po_pcode;
		ret.web_url = (PBString)other.web_url;
		ret.service_desc = (PBString)other.service_desc;
		ret.company_desc = (PBString)other.company_desc;
		ret.category_1 = (PBString)other.category_1;
		ret.category_2 = (PBString)other.category_2;
		ret.category_3 = (PBString)other.category_3;
		ret.category_4 = (PBString)other.category_4;
		ret.pay_cash = (PBString)other.pay_cash;
		ret.pay_cheque = (PBString)other.pay_cheque;
		ret.pay_eftpos = (PBString)other.pay_eftpos;
		ret.pay_visa = (PBString)other.pay_visa;
		ret.pay_master = (PBString)other.pay_master;
		ret.pay_amex = (PBString)other.pay_amex;
		ret.pay_bpay = (PBString)other.pay_bpay;
		ret.pay_ppal = (PBString)other.pay_ppal;
		ret.business_logo = (PBString)other.business_logo;
		ret.status_ind = (PBString)other.status_ind;
		ret.user_id = (PBString)other.user_id;
		ret.ebulletin_ind = (PBString)other.ebulletin_ind;
		ret.search_string = (PBString)other.search_string;
		ret.name_id = (PBLong)other.name_id;
		ret.email_address = (PBString)other.email_address;
		ret.telephone = (PBString)other.telephone;
		ret.company_name = (PBString)other.company_name;
		ret.cat_1_string = (PBString)other.cat_1_string;
		ret.cat_2_string = (PBString)other.cat_2_string;
		ret.cat_3_string = (PBString)other.cat_3_string;
		ret.cat_4_string = (PBString)other.cat_4_string;
		ret.old_company_name = (PBString)other.old_company_name;
		ret.old_telephone = (PBString)other.old_telephone;
		ret.old_email_address = (PBString)other.old_email_address;
		ret.password = (PBString)other.password;
		ret.surname = (PBString)other.surname;
		ret.given_names = (PBString)other.given_names;
		ret.mobile_no = (PBString)other.mobile_no;
		return ret;
	}
}

#pragma warning restore 109
