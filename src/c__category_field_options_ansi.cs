/*
 * Mirrors the 44 fields of c__category_field_options as plain .NET strings in a sequentially
 * laid-out struct, with implicit conversions in both directions. Converting a class instance into
 * this struct casts each PBString to string. Converting back builds a new
 * c__category_field_options and casts each string to PBString. Field names and order match the
 * class, so the two types must be changed together.
 */
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

/// <summary>
/// Sequential layout places the fields in declaration order, and Pack=1 leaves no padding between
/// them. Adding, removing or moving a field therefore shifts the offset of every later field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__category_field_options_ansi
{
	/// <summary>
	/// Under the C# defaults these string fields are null in a default-constructed struct, unlike
	/// the class, whose fields start at PBString.DefaultValue.
	/// </summary>
	public string mand_description;
	public string mand_loc_unit_no;
	public string mand_loc_street_no;
	public string mand_loc_street_name;
	public string mand_loc_type_name;
	public string mand_loc_suburb;
	public string mand_loc_postcode;
	public string mand_loc_additional_desc;
	public string mand_cust_unit_no;
	public string mand_cust_street_no;
	public string mand_cust_street_name;
	public string mand_cust_type_name;
	public string mand_cust_suburb;
	public string mand_cust_postcode;
	public string mand_cust_additional_desc;
	public string mand_cust_title;
	public string mand_cust_givenname;
	public string mand_cust_surname;
	public string mand_phone_no;
	public string mand_work_no;
	public string mand_mobile_no;
	public string mand_company;
	public string mand_contact_no;
	public string mand_email_address;
	/// <summary>
	/// show_description starts the show_ fields here at the same position it holds in the class,
	/// and the three name fields and mand_attach follow it in the same order as well.
	/// </summary>
	public string show_description;
	public string show_attachment;
	public string show_loc_address;
	public string show_cust_name;
	public string show_cust_address;
	public string description_fld_name;
	public string cust_addr_head_name;
	public string loc_addr_head_name;
	public string mand_attach;
	public string show_cust_addr_desc;
	public string show_loc_addr_desc;
	public string show_cust_title;
	public string show_cust_given;
	public string show_cust_surname;
	public string show_cust_phone;
	public string show_cust_work;
	public string show_cust_mobile;
	public string show_cust_email;
	public string show_cust_company;
	/// <summary>
	/// show_cust_notify is the last field, matching the last field of the class.
	/// </summary>
	public string show_cust_notify;
	/// <summary>
	/// The conversion is implicit, so a class instance can be assigned to this struct without a
	/// cast. Every field of other is read, so a null other throws NullReferenceException.
	/// </summary>
	public static implicit operator c__category_field_options_ansi(c__category_field_options other)
	{
		// A single object initializer sets all 44 fields. Each value passes through PBString's
		// explicit conversion to string, so no field of the new struct is left at its default.
		c__category_field_options_ansi a = new c__category_field_options_ansi() { mand_description = (string)other.mand_description, mand_loc_unit_no = (string)other.mand_loc_unit_no, mand_loc_street_no = (string)other.mand_loc_street_no, mand_loc_street_name = (string)other.mand_loc_street_name, mand_loc_type_name = (string)other.mand_loc_type_name, mand_loc_suburb = (string)other.mand_loc_suburb, mand_loc_postcode = (string)other.mand_loc_postcode, mand_loc_additional_desc = (string)other.mand_loc_additional_desc, mand_cust_unit_no = (string)other.mand_cust_unit_no, mand_cust_street_no = (string)other.mand_cust_street_no, mand_cust_street_name = (string)other.mand_cust_street_name, mand_cust_type_name = (string)other.mand_cust_type_name, mand_cust_suburb = (string)other.mand_cust_suburb, mand_cust_postcode = (string)other.mand_cust_postcode, mand_cust_additional_desc = (string)other.mand_cust_additional_desc, mand_cust_title = (string)other.mand_cust_title, mand_cust_givenname = (string)other.mand_cust_givenname, mand_cust_surname = (string)other.mand_cust_surname, mand_phone_no = (string)other.mand_phone_no, mand_work_no = (string)other.mand_work_no, mand_mobile_no = (string)other.mand_mobile_no, mand_company = (string)other.mand_company, mand_contact_no = (string)other.mand_contact_no, mand_email_address = (string)other.mand_email_address, show_description = (string)other.show_description, show_attachment = (string)other.show_attachment, show_loc_address = (string)other.show_loc_address, show_cust_name = (string)other.show_cust_name, show_cust_address = (string)other.show_cust_address, description_fld_name = (string)other.description_fld_name, cust_addr_head_name = (string)other.cust_addr_head_name, loc_addr_head_name = (string)other.loc_addr_head_name, mand_attach = (string)other.mand_attach, show_cust_addr_desc = (string)other.show_cust_addr_desc, show_loc_addr_desc = (string)other.show_loc_addr_desc, show_cust_title = (string)other.show_cust_title, show_cust_given = (string)other.show_cust_given, show_cust_surname = (string)other.show_cust_surname, show_cust_phone = (string)other.show_cust_phone, show_cust_work = (string)other.show_cust_work, show_cust_mobile = (string)other.show_cust_mobile, show_cust_email = (string)other.show_cust_email, show_cust_company = (string)other.show_cust_company, show_cust_notify = (string)other.show_cust_notify };
		return a;
	}
	/// <summary>
	/// This reverse conversion is also implicit and always returns a newly constructed class
	/// instance. The fields written by the constructor's initialisers are then all replaced.
	/// </summary>
	public static implicit operator c__category_field_options(c__category_field_options_ansi other)
	{
		c__category_field_options a = new c__category_field_options();
		// Each string goes through the explicit cast to PBString. From a default struct, every one
		// of these casts receives null.
		a.mand_description = (PBString)other.mand_description;
		a.mand_loc_unit_no = (PBString)other.mand_loc_unit_no;
		a.mand_loc_street_no = (PBString)other.mand_loc_street_no;
		a.mand_loc_street_name = (PBString)other.mand_loc_street_name;
		a.mand_loc_type_name = (PBString)other.mand_loc_type_name;
		a.mand_loc_suburb = (PBString)other.mand_loc_suburb;
		a.mand_loc_postcode = (PBString)other.mand_loc_postcode;
		a.mand_loc_additional_desc = (PBString)other.mand_loc_additional_desc;
		a.mand_cust_unit_no = (PBString)other.mand_cust_unit_no;
		a.mand_cust_street_no = (PBString)other.mand_cust_street_no;
		a.mand_cust_street_name = (PBString)other.mand_cust_street_name;
		a.mand_cust_type_name = (PBString)other.mand_cust_type_name;
		a.mand_cust_suburb = (PBString)other.mand_cust_suburb;
		a.mand_cust_postcode = (PBString)other.mand_cust_postcode;
		a.mand_cust_additional_desc = (PBString)other.mand_cust_additional_desc;
		a.mand_cust_title = (PBString)other.mand_cust_title;
		a.mand_cust_givenname = (PBString)other.mand_cust_givenname;
		a.mand_cust_surname = (PBString)other.mand_cust_surname;
		a.mand_phone_no = (PBString)other.mand_phone_no;
		a.mand_work_no = (PBString)other.mand_work_no;
		a.mand_mobile_no = (PBString)other.mand_mobile_no;
		a.mand_company = (PBString)other.mand_company;
		a.mand_contact_no = (PBString)other.mand_contact_no;
		a.mand_email_address = (PBString)other.mand_email_address;
		a.show_description = (PBString)other.show_description;
		a.show_attachment = (PBString)other.show_attachment;
		a.show_loc_address = (PBString)other.show_loc_address;
		a.show_cust_name = (PBString)other.show_cust_name;
		a.show_cust_address = (PBString)other.show_cust_address;
		a.description_fld_name = (PBString)other.description_fld_name;
		a.cust_addr_head_name = (PBString)other.cust_addr_head_name;
		a.loc_addr_head_name = (PBString)other.loc_addr_head_name;
		a.mand_attach = (PBString)other.mand_attach;
		a.show_cust_addr_desc = (PBString)other.show_cust_addr_desc;
		a.show_loc_addr_desc = (PBString)other.show_loc_addr_desc;
		a.show_cust_title = (PBString)other.show_cust_title;
		a.show_cust_given = (PBString)other.show_cust_given;
		a.show_cust_surname = (PBString)other.show_cust_surname;
		a.show_cust_phone = (PBString)other.show_cust_phone;
		a.show_cust_work = (PBString)other.show_cust_work;
		a.show_cust_mobile = (PBString)other.show_cust_mobile;
		a.show_cust_email = (PBString)other.show_cust_email;
		a.show_cust_company = (PBString)other.show_cust_company;
		a.show_cust_notify = (PBString)other.show_cust_notify;
		// All 44 fields have been assigned from the struct at this point.
		return a;
	}
}
