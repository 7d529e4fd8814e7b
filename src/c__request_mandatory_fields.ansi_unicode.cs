/*
 * Native-interop mirrors of the PowerBuilder structure c__request_mandatory_fields, one for ANSI
 * callers and one for Unicode callers, each converting to and from it through a pair of implicit
 * operators. The two structs hold the same fields in the same order and differ only in CharSet.
 * CharSet decides whether each string field is marshaled as a pointer to single-byte characters or
 * to UTF-16 characters. Conversion copies field by field and back again: PBString becomes string,
 * PBLong becomes int, and the PBBoolean count_only becomes a short flag.
 */
using Sybase.PowerBuilder;
using System;

/// <summary>
/// Sequential layout with Pack = 1 fixes the native layout to declaration order with no padding, so
/// reordering, adding or retyping a field changes every offset the native side reads. For example,
/// the 4-byte adhoc_count sits straight after the 2-byte count_only with no 2-byte gap. CharSet is
/// left at its default, Ansi, so strings go out as pointers to single-byte characters.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__request_mandatory_fields_ansi
{
    public string surname;

    public string given_name;

    public string initials;

    public string pref_title;

    public string telephone;

    public string work_phone;

    public string mobile_no;

    public string fax;

    public string email_address;

    public string name_type;

    public string company_name;

    public string refer_no;

    public string house_no;

    public string house_suffix;

    public string street_name;

    public string street_type;

    public string locality;

    public string request_type;

    public string request_description;

    public string address_description;

    public string ws_message;

    /// <summary>
    /// Held as a 32-bit int here and converted to and from PBLong by the operators below.
    /// </summary>
    public int ws_status;

    public string location_address;

    public string customer_address;

    public string facility;

    public string need_function;

    /// <summary>
    /// A boolean carried as a 2-byte short: true is written as 1 and false as 0, and any nonzero
    /// value is read back as true.
    /// </summary>
    public short count_only;

    public int adhoc_count;

    public string count_only_flag_value;

    /// <summary>
    /// Builds a fresh native struct from the managed structure, so that structure can be passed
    /// where the ANSI struct is expected without an explicit cast. Each string is a cast of its
    /// PBString field, and the two counts are cast from PBLong to int.
    /// </summary>
    public static implicit operator c__request_mandatory_fields_ansi(c__request_mandatory_fields other)
    {
        c__request_mandatory_fields_ansi ret = new c__request_mandatory_fields_ansi();
        ret.surname = (string)other.surname;
        ret.given_name = (string)other.given_name;
        ret.initials = (string)other.initials;
        ret.pref_title = (string)other.pref_title;
        ret.telephone = (string)other.telephone;
        ret.work_phone = (string)other.work_phone;
        ret.mobile_no = (string)other.mobile_no;
        ret.fax = (string)other.fax;
        ret.email_address = (string)other.email_address;
        ret.name_type = (string)other.name_type;
        ret.company_name = (string)other.company_name;
        ret.refer_no = (string)other.refer_no;
        ret.house_no = (string)other.house_no;
        ret.house_suffix = (string)other.house_suffix;
        ret.street_name = (string)other.street_name;
        ret.street_type = (string)other.street_type;
        ret.locality = (string)other.locality;
        ret.request_type = (string)other.request_type;
        ret.request_description = (string)other.request_description;
        ret.address_description = (string)other.address_description;
        ret.ws_message = (string)other.ws_message;
        ret.ws_status = (int)other.ws_status;
        ret.location_address = (string)other.location_address;
        ret.customer_address = (string)other.customer_address;
        ret.facility = (string)other.facility;
        ret.need_function = (string)other.need_function;
        // Only a count_only equal to true yields PBInt.One, cast to the short 1; anything else
        // yields PBInt.Zero, so 0.
        ret.count_only = (short)(other.count_only == true ? PBInt.One : PBInt.Zero);
        ret.adhoc_count = (int)other.adhoc_count;
        ret.count_only_flag_value = (string)other.count_only_flag_value;

        return ret;
    }

    /// <summary>
    /// Reverse conversion into a new c__request_mandatory_fields, wrapping each string as PBString
    /// and each int as PBLong.
    /// </summary>
    public static implicit operator c__request_mandatory_fields(c__request_mandatory_fields_ansi other)
    {
        c__request_mandatory_fields ret = new c__request_mandatory_fields();
        ret.surname = (PBString)other.surname;
        ret.given_name = (PBString)other.given_name;
        ret.initials = (PBString)other.initials;
        ret.pref_title = (PBString)other.pref_title;
        ret.telephone = (PBString)other.telephone;
        ret.work_phone = (PBString)other.work_phone;
        ret.mobile_no = (PBString)other.mobile_no;
        ret.fax = (PBString)other.fax;
        ret.email_address = (PBString)other.email_address;
        ret.name_type = (PBString)other.name_type;
        ret.company_name = (PBString)other.company_name;
        ret.refer_no = (PBString)other.refer_no;
        ret.house_no = (PBString)other.house_no;
        ret.house_suffix = (PBString)other.house_suffix;
        ret.street_name = (PBString)other.street_name;
        ret.street_type = (PBString)other.street_type;
        ret.locality = (PBString)other.locality;
        ret.request_type = (PBString)other.request_type;
        ret.request_description = (PBString)other.request_description;
        ret.address_description = (PBString)other.address_description;
        ret.ws_message = (PBString)other.ws_message;
        ret.ws_status = (PBLong)other.ws_status;
        ret.location_address = (PBString)other.location_address;
        ret.customer_address = (PBString)other.customer_address;
        ret.facility = (PBString)other.facility;
        ret.need_function = (PBString)other.need_function;
        // Zero maps to false and every nonzero short to true, so a native 2 becomes true here and
        // comes back as 1 through the operator above.
        ret.count_only = other.count_only == 0 ? PBBoolean.False : PBBoolean.True;
        ret.adhoc_count = (PBLong)other.adhoc_count;
        ret.count_only_flag_value = (PBString)other.count_only_flag_value;

        return ret;
    }
}

/// <summary>
/// Same fields, order and packing as the ANSI struct, but CharSet.Unicode makes each string marshal
/// as a pointer to UTF-16 text, so native code built for wide characters must use this struct. Keep
/// the field lists of both structs in step, since each must match the same native layout apart from
/// character width.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__request_mandatory_fields_unicode
{
    public string surname;

    public string given_name;

    public string initials;

    public string pref_title;

    public string telephone;

    public string work_phone;

    public string mobile_no;

    public string fax;

    public string email_address;

    public string name_type;

    public string company_name;

    public string refer_no;

    public string house_no;

    public string house_suffix;

    public string street_name;

    public string street_type;

    public string locality;

    public string request_type;

    public string request_description;

    public string address_description;

    public string ws_message;

    public int ws_status;

    public string location_address;

    public string customer_address;

    public string facility;

    public string need_function;

    /// <summary>
    /// Same 2-byte boolean encoding as the ANSI struct: 1 for true, 0 for false.
    /// </summary>
    public short count_only;

    public int adhoc_count;

    public string count_only_flag_value;

    /// <summary>
    /// Copies the managed structure into a new Unicode struct; the logic is identical to the ANSI
    /// operator and only the target type differs.
    /// </summary>
    public static implicit operator c__request_mandatory_fields_unicode(c__request_mandatory_fields other)
    {
        c__request_mandatory_fields_unicode ret = new c__request_mandatory_fields_unicode();
        ret.surname = (string)other.surname;
        ret.given_name = (string)other.given_name;
        ret.initials = (string)other.initials;
        ret.pref_title = (string)other.pref_title;
        ret.telephone = (string)other.telephone;
        ret.work_phone = (string)other.work_phone;
        ret.mobile_no = (string)other.mobile_no;
        ret.fax = (string)other.fax;
        ret.email_address = (string)other.email_address;
        ret.name_type = (string)other.name_type;
        ret.company_name = (string)other.company_name;
        ret.refer_no = (string)other.refer_no;
        ret.house_no = (string)other.house_no;
        ret.house_suffix = (string)other.house_suffix;
        ret.street_name = (string)other.street_name;
        ret.street_type = (string)other.street_type;
        ret.locality = (string)other.locality;
        ret.request_type = (string)other.request_type;
        ret.request_description = (string)other.request_description;
        ret.address_description = (string)other.address_description;
        ret.ws_message = (string)other.ws_message;
        ret.ws_status = (int)other.ws_status;
        ret.location_address = (string)other.location_address;
        ret.customer_address = (string)other.customer_address;
        ret.facility = (string)other.facility;
        ret.need_function = (string)other.need_function;
        ret.count_only = (short)(other.count_only == true ? PBInt.One : PBInt.Zero);
        ret.adhoc_count = (int)other.adhoc_count;
        ret.count_only_flag_value = (string)other.count_only_flag_value;

        return ret;
    }

    /// <summary>
    /// Rebuilds the managed structure from the Unicode struct, reading any nonzero count_only as
    /// true.
    /// </summary>
    public static implicit operator c__request_mandatory_fields(c__request_mandatory_fields_unicode other)
    {
        c__request_mandatory_fields ret = new c__request_mandatory_fields();
        ret.surname = (PBString)other.surname;
        ret.given_name = (PBString)other.given_name;
        ret.initials = (PBString)other.initials;
        ret.pref_title = (PBString)other.pref_title;
        ret.telephone = (PBString)other.telephone;
        ret.work_phone = (PBString)other.work_phone;
        ret.mobile_no = (PBString)other.mobile_no;
        ret.fax = (PBString)other.fax;
        ret.email_address = (PBString)other.email_address;
        ret.name_type = (PBString)other.name_type;
        ret.company_name = (PBString)other.company_name;
        ret.refer_no = (PBString)other.refer_no;
        ret.house_no = (PBString)other.house_no;
        ret.house_suffix = (PBString)other.house_suffix;
        ret.street_name = (PBString)other.street_name;
        ret.street_type = (PBString)other.street_type;
        ret.locality = (PBString)other.locality;
        ret.request_type = (PBString)other.request_type;
        ret.request_description = (PBString)other.request_description;
        ret.address_description = (PBString)other.address_description;
        ret.ws_message = (PBString)other.ws_message;
        ret.ws_status = (PBLong)other.ws_status;
        ret.location_address = (PBString)other.location_address;
        ret.customer_address = (PBString)other.customer_address;
        ret.facility = (PBString)other.facility;
        ret.need_function = (PBString)other.need_function;
        ret.count_only = other.count_only == 0 ? PBBoolean.False : PBBoolean.True;
        ret.adhoc_count = (PBLong)other.adhoc_count;
        ret.count_only_flag_value = (PBString)other.count_only_flag_value;

        return ret;
    }
}
