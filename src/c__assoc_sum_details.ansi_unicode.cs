/*
 * Two native mirrors of c__assoc_sum_details that carry its fourteen values to unmanaged code, one
 * marshalling strings with the default ANSI character set and one with Unicode. Each struct
 * converts implicitly both ways with the PowerBuilder class by assigning field by field. These
 * conversions rely on the runtime's own conversions between PBString and string and between PBLong
 * and int. The fields follow the class's declaration order, and with sequential layout that order
 * fixes the native layout a caller sees.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack = 1 lays the fields out in declaration order with no padding between
/// them, so inserting, removing or reordering a field shifts every later offset. No CharSet is
/// given, so the string fields marshal as ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__assoc_sum_details_ansi
{
    public string type_txt;
    
    public string type_desc;
    
    public int type_cnt;
    
    public string type_key;
    
    public string status_ind;
    
    public int type_code;
    
    public string form_name;
    
    public string key_name;
    
    public string type_text;
    
    public string assoc_type;
    
    public string property_no;
    
    public string sys_name;
    
    public int address_ctr;
    
    public int name_ctr;
    
    /// <summary>
    /// Copies every field out of the PowerBuilder structure; because the conversion is implicit, a
    /// c__assoc_sum_details can be passed without a cast wherever this struct is expected.
    /// </summary>
    public static implicit operator c__assoc_sum_details_ansi(c__assoc_sum_details other)
    {
        c__assoc_sum_details_ansi ret = new c__assoc_sum_details_ansi();
        ret.type_txt = other.type_txt;
        ret.type_desc = other.type_desc;
        ret.type_cnt = other.type_cnt;
        ret.type_key = other.type_key;
        ret.status_ind = other.status_ind;
        ret.type_code = other.type_code;
        ret.form_name = other.form_name;
        ret.key_name = other.key_name;
        ret.type_text = other.type_text;
        ret.assoc_type = other.assoc_type;
        ret.property_no = other.property_no;
        ret.sys_name = other.sys_name;
        ret.address_ctr = other.address_ctr;
        ret.name_ctr = other.name_ctr;
        return ret;
    }
    
    /// <summary>
    /// Builds a new c__assoc_sum_details rather than filling an existing one, so each conversion
    /// hands the caller a separate object.
    /// </summary>
    public static implicit operator c__assoc_sum_details(c__assoc_sum_details_ansi other)
    {
        c__assoc_sum_details ret = new c__assoc_sum_details();
        ret.type_txt = other.type_txt;
        ret.type_desc = other.type_desc;
        ret.type_cnt = other.type_cnt;
        ret.type_key = other.type_key;
        ret.status_ind = other.status_ind;
        ret.type_code = other.type_code;
        ret.form_name = other.form_name;
        ret.key_name = other.key_name;
        ret.type_text = other.type_text;
        ret.assoc_type = other.assoc_type;
        ret.property_no = other.property_no;
        ret.sys_name = other.sys_name;
        ret.address_ctr = other.address_ctr;
        ret.name_ctr = other.name_ctr;
        return ret;
    }
}

/// <summary>
/// Identical to the ANSI struct except for CharSet.Unicode, which makes the string fields marshal
/// as UTF-16. A field added to one struct must go at the same position in the other struct and in
/// the class, or the two layouts and the four conversions fall out of step.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__assoc_sum_details_unicode
{
    public string type_txt;
    
    public string type_desc;
    
    public int type_cnt;
    
    public string type_key;
    
    public string status_ind;
    
    public int type_code;
    
    public string form_name;
    
    public string key_name;
    
    public string type_text;
    
    public string assoc_type;
    
    public string property_no;
    
    public string sys_name;
    
    public int address_ctr;
    
    public int name_ctr;
    
    public static implicit operator c__assoc_sum_details_unicode(c__assoc_sum_details other)
    {
        c__assoc_sum_details_unicode ret = new c__assoc_sum_details_unicode();
        ret.type_txt = other.type_txt;
        ret.type_desc = other.type_desc;
        ret.type_cnt = other.type_cnt;
        ret.type_key = other.type_key;
        ret.status_ind = other.status_ind;
        ret.type_code = other.type_code;
        ret.form_name = other.form_name;
        ret.key_name = other.key_name;
        ret.type_text = other.type_text;
        ret.assoc_type = other.assoc_type;
        ret.property_no = other.property_no;
        ret.sys_name = other.sys_name;
        ret.address_ctr = other.address_ctr;
        ret.name_ctr = other.name_ctr;
        return ret;
    }
    
    public static implicit operator c__assoc_sum_details(c__assoc_sum_details_unicode other)
    {
        c__assoc_sum_details ret = new c__assoc_sum_details();
        ret.type_txt = other.type_txt;
        ret.type_desc = other.type_desc;
        ret.type_cnt = other.type_cnt;
        ret.type_key = other.type_key;
        ret.status_ind = other.status_ind;
        ret.type_code = other.type_code;
        ret.form_name = other.form_name;
        ret.key_name = other.key_name;
        ret.type_text = other.type_text;
        ret.assoc_type = other.assoc_type;
        ret.property_no = other.property_no;
        ret.sys_name = other.sys_name;
        ret.address_ctr = other.address_ctr;
        ret.name_ctr = other.name_ctr;
        return ret;
    }
}
