/*
 * Mirrors the c__st_rs_chk_addr structure as a value type with a fixed, sequential, Unicode-string
 * layout for native marshaling, and converts both ways between the two types through implicit
 * operators. Both operators copy the same nineteen fields by name, so a field added to or removed
 * from either type must be reflected in both operators. Each assignment relies on a conversion
 * between the paired field types, such as a PowerBuilder string or long to a CLR string or int,
 * and back.
 */
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

/// <summary>
/// Sequential layout fixes the native field order to the declaration order, and Pack = 1 removes
/// padding, so reordering or inserting fields changes the native memory image. With
/// CharSet.Unicode, the string fields marshal as wide-character strings.
/// </summary>
[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1 )] 

public struct c__st_rs_chk_addr_unicode
{
    public string s_house_no;
    public string s_suffix;
    public string s_street;
    public string s_type;
    public string s_locality;
    /// <summary>
    /// The int fields marshal as 4-byte integers that sit directly between the string fields, with
    /// no alignment gap, because Pack is 1.
    /// </summary>
    public int s_address_id;
    public string s_pcode;
    public string s_return;
    public int s_addr_ctr;
    public string s_xcoord;
    public string s_ycoord;
    public string s_prop_no;
    public string s_latitude;
    public string s_longitude;
    public string s_desc;
    public int s_location_id;
    public int s_request_id;
    public int s_name_id;
    public string s_street_type;

    /// <summary>
    /// Builds a new struct from the PowerBuilder structure, converting each of the nineteen fields
    /// by name. Any field left out of the initializer would stay at its CLR default, null or 0.
    /// </summary>
    public static implicit operator c__st_rs_chk_addr_unicode(c__st_rs_chk_addr other)
    {
        return new c__st_rs_chk_addr_unicode
        {
            s_house_no = other.s_house_no, 
            s_suffix = other.s_suffix, 
            s_street = other.s_street, 
            s_type = other.s_type, 
            s_locality = other.s_locality, 
            s_address_id = other.s_address_id, 
            s_pcode = other.s_pcode, 
            s_return = other.s_return, 
            s_addr_ctr = other.s_addr_ctr, 
            s_xcoord = other.s_xcoord, 
            s_ycoord = other.s_ycoord, 
            s_prop_no = other.s_prop_no, 
            s_latitude = other.s_latitude, 
            s_longitude = other.s_longitude, 
            s_desc = other.s_desc, 
            s_location_id = other.s_location_id, 
            s_request_id = other.s_request_id, 
            s_name_id = other.s_name_id, 
            s_street_type = other.s_street_type
        };
    }

    /// <summary>
    /// Goes the other way: starts from a fresh structure made by its parameterless constructor and
    /// overwrites the nineteen named fields. Any other state in that structure keeps whatever the
    /// constructor set.
    /// </summary>
    public static implicit operator c__st_rs_chk_addr(c__st_rs_chk_addr_unicode other)
    {
        c__st_rs_chk_addr a = new c__st_rs_chk_addr();

        a.s_house_no = other.s_house_no;
        a.s_suffix = other.s_suffix;
        a.s_street = other.s_street;
        a.s_type = other.s_type;
        a.s_locality = other.s_locality;
        a.s_address_id = other.s_address_id;
        a.s_pcode = other.s_pcode;
        a.s_return = other.s_return;
        a.s_addr_ctr = other.s_addr_ctr;
        a.s_xcoord = other.s_xcoord;
        a.s_ycoord = other.s_ycoord;
        a.s_prop_no = other.s_prop_no;
        a.s_latitude = other.s_latitude;
        a.s_longitude = other.s_longitude;
        a.s_desc = other.s_desc;
        a.s_location_id = other.s_location_id;
        a.s_request_id = other.s_request_id;
        a.s_name_id = other.s_name_id;
        a.s_street_type = other.s_street_type;

        return a;
    }
}
