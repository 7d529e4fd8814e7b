/*
 * Declares the Unicode counterpart of c__st_rs_chk_name_ansi: the same nineteen fields in the same
 * order, with strings marshaled as wide characters. Two implicit operators copy every field by
 * name between this struct and the PowerBuilder structure c__st_rs_chk_name. A field change
 * therefore has to be made in the class, in both struct variants and in all four operators.
 */
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

/// <summary>
/// CharSet.Unicode makes the string fields marshal as UTF-16 strings. Pack = 1 and sequential
/// layout keep the native image exactly in declaration order, with no padding after the int fields.
/// </summary>
[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1 )] 
public struct c__st_rs_chk_name_unicode
{
    public string s_surname;
    public string s_given;
    public string s_inits;
    public string s_title;
    public string s_name_type;
    public int s_name_id;
    public int s_address_id;
    public int s_other_id;
    public string s_officer;
    public string s_company;
    public string s_phone;
    public string s_return;
    public string s_work;
    public string s_mobile;
    public string s_fax;
    public string s_email;
    public int s_name_ctr;
    public string s_srch_id;
    public string s_mode;

    /// <summary>
    /// Converts each field of the PowerBuilder structure to its CLR counterpart. The order of the
    /// assignments here does not affect layout, which only the field declarations determine.
    /// </summary>
    public static implicit operator c__st_rs_chk_name_unicode(c__st_rs_chk_name other)
    {
        return new c__st_rs_chk_name_unicode
        {
            s_surname = other.s_surname, 
            s_given = other.s_given, 
            s_inits = other.s_inits, 
            s_title = other.s_title, 
            s_name_type = other.s_name_type, 
            s_name_id = other.s_name_id, 
            s_address_id = other.s_address_id, 
            s_other_id = other.s_other_id, 
            s_officer = other.s_officer, 
            s_company = other.s_company, 
            s_phone = other.s_phone, 
            s_return = other.s_return, 
            s_work = other.s_work, 
            s_mobile = other.s_mobile, 
            s_fax = other.s_fax, 
            s_email = other.s_email, 
            s_name_ctr = other.s_name_ctr, 
            s_srch_id = other.s_srch_id, 
            s_mode = other.s_mode
        };
    }

    /// <summary>
    /// Starts from a constructed c__st_rs_chk_name, whose fields hold their DefaultValue, and
    /// replaces all nineteen fields with values converted from this struct.
    /// </summary>
    public static implicit operator c__st_rs_chk_name(c__st_rs_chk_name_unicode other)
    {
        c__st_rs_chk_name a = new c__st_rs_chk_name();

        a.s_surname = other.s_surname;
        a.s_given = other.s_given;
        a.s_inits = other.s_inits;
        a.s_title = other.s_title;
        a.s_name_type = other.s_name_type;
        a.s_name_id = other.s_name_id;
        a.s_address_id = other.s_address_id;
        a.s_other_id = other.s_other_id;
        a.s_officer = other.s_officer;
        a.s_company = other.s_company;
        a.s_phone = other.s_phone;
        a.s_return = other.s_return;
        a.s_work = other.s_work;
        a.s_mobile = other.s_mobile;
        a.s_fax = other.s_fax;
        a.s_email = other.s_email;
        a.s_name_ctr = other.s_name_ctr;
        a.s_srch_id = other.s_srch_id;
        a.s_mode = other.s_mode;

        return a;
    }
}
