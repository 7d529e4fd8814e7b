/// <summary>
/// Mirrors the PowerBuilder category field options structure as a flat struct of 44 strings, laid
/// out for interop marshalling with wide (UTF-16) strings. The two implicit operators copy every
/// field across by name: each PowerBuilder string becomes a .NET string on the way out and is
/// wrapped back into a PowerBuilder string on the way in. No state is kept between calls. Each
/// conversion builds a fresh value, so changes made on one side after converting are not seen by
/// the other.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__category_field_options_unicode
{	
	/// <summary>
	/// Field order is the native layout. With LayoutKind.Sequential and Pack = 1, the fields follow
	/// one another in declaration order with no padding. Inserting, removing or reordering a field
	/// therefore shifts every later field for any native code reading this struct. The mand_ group
	/// runs from here to mand_email_address.
	/// </summary>
	public string mand_description ;
	public string mand_loc_unit_no ;
	public string mand_loc_street_no ;
	public string mand_loc_street_name ;
	public string mand_loc_type_name ;
	public string mand_loc_suburb ;
	public string mand_loc_postcode ;
	public string mand_loc_additional_desc ;
	public string mand_cust_unit_no ;
	public string mand_cust_street_no ;
	public string mand_cust_street_name ;
	public string mand_cust_type_name ;
	public string mand_cust_suburb ;
	public string mand_cust_postcode ;
	public string mand_cust_additional_desc ;
	public string mand_cust_title ;
	public string mand_cust_givenname ;
	public string mand_cust_surname ;
	public string mand_phone_no ;
	public string mand_work_no ;
	public string mand_mobile_no ;
	public string mand_company ;
	public string mand_contact_no ;
	public string mand_email_address ;
	/// <summary>
	/// The show_ fields, like the mand_ ones, hold their values as strings rather than booleans.
	/// Whatever text the source structure carries passes through unchanged, with no parsing or
	/// validation here.
	/// </summary>
	public string show_description ;
	public string show_attachment ;
	public string show_loc_address ;
	public string show_cust_name ;
	public string show_cust_address ;
	/// <summary>
	/// These three name fields and mand_attach below sit between the two show_ groups. Their
	/// position in the declaration, not their names, fixes where they land in the marshalled
	/// layout.
	/// </summary>
	public string description_fld_name ;
	public string cust_addr_head_name ;
	public string loc_addr_head_name ;
	public string mand_attach ;
	public string show_cust_addr_desc ;
	public string show_loc_addr_desc ;
	public string show_cust_title ;
	public string show_cust_given ;
	public string show_cust_surname ;
	public string show_cust_phone ;
	public string show_cust_work ;
	public string show_cust_mobile ;
	public string show_cust_email ;
	public string show_cust_company ;
	public string show_cust_notify ;
	
	/// <summary>
	/// Copies each field of the PowerBuilder structure into a new struct value by casting it to
	/// string. The conversion is implicit, so assigning a c__category_field_options to a variable
	/// or parameter of this struct type runs it silently. A field added to the struct but not
	/// listed here stays null in the result.
	/// </summary>
	public static implicit operator c__category_field_options_unicode(c__category_field_options other)
	{
        return new c__category_field_options_unicode {
            mand_description = (string) other.mand_description
			,mand_loc_unit_no = (string) other.mand_loc_unit_no
			,mand_loc_street_no = (string) other.mand_loc_street_no
			,mand_loc_street_name = (string) other.mand_loc_street_name
			,mand_loc_type_name = (string) other.mand_loc_type_name
			,mand_loc_suburb = (string) other.mand_loc_suburb
			,mand_loc_postcode = (string) other.mand_loc_postcode
			,mand_loc_additional_desc = (string) other.mand_loc_additional_desc
			,mand_cust_unit_no = (string) other.mand_cust_unit_no
			,mand_cust_street_no = (string) other.mand_cust_street_no
			,mand_cust_street_name = (string) other.mand_cust_street_name
			,mand_cust_type_name = (string) other.mand_cust_type_name
			,mand_cust_suburb = (string) other.mand_cust_suburb
			,mand_cust_postcode = (string) other.mand_cust_postcode
			,mand_cust_additional_desc = (string) other.mand_cust_additional_desc
			,mand_cust_title = (string) other.mand_cust_title
			,mand_cust_givenname = (string) other.mand_cust_givenname
			,mand_cust_surname = (string) other.mand_cust_surname
			,mand_phone_no = (string) other.mand_phone_no
			,mand_work_no = (string) other.mand_work_no
			,mand_mobile_no = (string) other.mand_mobile_no
			,mand_company = (string) other.mand_company
			,mand_contact_no = (string) other.mand_contact_no
			,mand_email_address = (string) other.mand_email_address
			,show_description = (string) other.show_description
			,show_attachment = (string) other.show_attachment
			,show_loc_address = (string) other.show_loc_address
			,show_cust_name = (string) other.show_cust_name
			,show_cust_address = (string) other.show_cust_address
			,description_fld_name = (string) other.description_fld_name
			,cust_addr_head_name = (string) other.cust_addr_head_name
			,loc_addr_head_name = (string) other.loc_addr_head_name
			,mand_attach = (string) other.mand_attach
			,show_cust_addr_desc = (string) other.show_cust_addr_desc
			,show_loc_addr_desc = (string) other.show_loc_addr_desc
			,show_cust_title = (string) other.show_cust_title
			,show_cust_given = (string) other.show_cust_given
			,show_cust_surname = (string) other.show_cust_surname
			,show_cust_phone = (string) other.show_cust_phone
			,show_cust_work = (string) other.show_cust_work
			,show_cust_mobile = (string) other.show_cust_mobile
			,show_cust_email = (string) other.show_cust_email
			,show_cust_company = (string) other.show_cust_company
			,show_cust_notify = (string) other.show_cust_notify
        };
     }

	/// <summary>
	/// Reverse direction: starts from a freshly constructed PowerBuilder structure and overwrites
	/// each field with the matching string wrapped as a PowerBuilder string. Any field not assigned
	/// below keeps whatever default the constructor gives it. Round-tripping a structure through
	/// this struct and back yields a new object, not the original instance.
	/// </summary>
	public static implicit operator c__category_field_options (c__category_field_options_unicode other)
	{
		c__category_field_options converted = new c__category_field_options() ;
		converted.mand_description = (Sybase.PowerBuilder.PBString) other.mand_description ;
		converted.mand_loc_unit_no = (Sybase.PowerBuilder.PBString) other.mand_loc_unit_no ;
		converted.mand_loc_street_no = (Sybase.PowerBuilder.PBString) other.mand_loc_street_no ;
		converted.mand_loc_street_name = (Sybase.PowerBuilder.PBString) other.mand_loc_street_name ;
		converted.mand_loc_type_name = (Sybase.PowerBuilder.PBString) other.mand_loc_type_name ;
		converted.mand_loc_suburb = (Sybase.PowerBuilder.PBString) other.mand_loc_suburb ;
		converted.mand_loc_postcode = (Sybase.PowerBuilder.PBString) other.mand_loc_postcode ;
		converted.mand_loc_additional_desc = (Sybase.PowerBuilder.PBString) other.mand_loc_additional_desc ;
		converted.mand_cust_unit_no = (Sybase.PowerBuilder.PBString) other.mand_cust_unit_no ;
		converted.mand_cust_street_no = (Sybase.PowerBuilder.PBString) other.mand_cust_street_no ;
		converted.mand_cust_street_name = (Sybase.PowerBuilder.PBString) other.mand_cust_street_name ;
		converted.mand_cust_type_name = (Sybase.PowerBuilder.PBString) other.mand_cust_type_name ;
		converted.mand_cust_suburb = (Sybase.PowerBuilder.PBString) other.mand_cust_suburb ;
		converted.mand_cust_postcode = (Sybase.PowerBuilder.PBString) other.mand_cust_postcode ;
		converted.mand_cust_additional_desc = (Sybase.PowerBuilder.PBString) other.mand_cust_additional_desc ;
		converted.mand_cust_title = (Sybase.PowerBuilder.PBString) other.mand_cust_title ;
		converted.mand_cust_givenname = (Sybase.PowerBuilder.PBString) other.mand_cust_givenname ;
		converted.mand_cust_surname = (Sybase.PowerBuilder.PBString) other.mand_cust_surname ;
		converted.mand_phone_no = (Sybase.PowerBuilder.PBString) other.mand_phone_no ;
		converted.mand_work_no = (Sybase.PowerBuilder.PBString) other.mand_work_no ;
		converted.mand_mobile_no = (Sybase.PowerBuilder.PBString) other.mand_mobile_no ;
		converted.mand_company = (Sybase.PowerBuilder.PBString) other.mand_company ;
		converted.mand_contact_no = (Sybase.PowerBuilder.PBString) other.mand_contact_no ;
		converted.mand_email_address = (Sybase.PowerBuilder.PBString) other.mand_email_address ;
		converted.show_description = (Sybase.PowerBuilder.PBString) other.show_description ;
		converted.show_attachment = (Sybase.PowerBuilder.PBString) other.show_attachment ;
		converted.show_loc_address = (Sybase.PowerBuilder.PBString) other.show_loc_address ;
		converted.show_cust_name = (Sybase.PowerBuilder.PBString) other.show_cust_name ;
		converted.show_cust_address = (Sybase.PowerBuilder.PBString) other.show_cust_address ;
		converted.description_fld_name = (Sybase.PowerBuilder.PBString) other.description_fld_name ;
		converted.cust_addr_head_name = (Sybase.PowerBuilder.PBString) other.cust_addr_head_name ;
		converted.loc_addr_head_name = (Sybase.PowerBuilder.PBString) other.loc_addr_head_name ;
		converted.mand_attach = (Sybase.PowerBuilder.PBString) other.mand_attach ;
		converted.show_cust_addr_desc = (Sybase.PowerBuilder.PBString) other.show_cust_addr_desc ;
		converted.show_loc_addr_desc = (Sybase.PowerBuilder.PBString) other.show_loc_addr_desc ;
		converted.show_cust_title = (Sybase.PowerBuilder.PBString) other.show_cust_title ;
		converted.show_cust_given = (Sybase.PowerBuilder.PBString) other.show_cust_given ;
		converted.show_cust_surname = (Sybase.PowerBuilder.PBString) other.show_cust_surname ;
		converted.show_cust_phone = (Sybase.PowerBuilder.PBString) other.show_cust_phone ;
		converted.show_cust_work = (Sybase.PowerBuilder.PBString) other.show_cust_work ;
		converted.show_cust_mobile = (Sybase.PowerBuilder.PBString) other.show_cust_mobile ;
		converted.show_cust_email = (Sybase.PowerBuilder.PBString) other.show_cust_email ;
		converted.show_cust_company = (Sybase.PowerBuilder.PBString) other.show_cust_company ;
		converted.show_cust_notify = (Sybase.PowerBuilder.PBString) other.show_cust_notify ;
		// Returns the new object. The input struct was passed by value, so nothing done here
		// affects the caller's copy.
		return converted ;
	}
}
