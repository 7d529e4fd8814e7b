/*
 * Defines data shapes for name searches, name summaries and name types in two forms: PowerBuilder
 * structure classes with PB-typed fields, and flat sequential structs with plain .NET fields for
 * native marshalling. Each structure class can clone itself, flatten itself into an ordered
 * PBUnboundedAnyArray, and rebuild itself from a PBAny that holds either such an array or an
 * instance of the class. The position of each field in that array is the contract between
 * flattening and rebuilding. The flat structs convert implicitly to and from their PB counterpart
 * field by field and carry only scalar fields, so nested arrays never cross that boundary.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Byte-packed, UTF-16 mirror of the c__name_search row: CharSet.Unicode marshals every string
/// field as a wide string and Pack=1 leaves no padding between fields, so reordering or retyping a
/// field here changes the native layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__name_search_unicode
{
    public int name_id;
    public string surname;
    public string given_names;
    public string initials;
    public string pref_title;
    public string telephone;
    public string work_phone;
    public string mobile_no;
    public string fax_no;
    public string email_address;
    public string company_name;
    /// <summary>
    /// Kept as decimal on both sides, so the conversions below copy it without any numeric change.
    /// </summary>
    public decimal name_ctr;
    public string name_origin;
    public string name_origin_code;
    /// <summary>
    /// Holds the PB boolean search_property_rating as a number; the operators below write 1 for
    /// true and 0 otherwise, and read any nonzero value back as true.
    /// </summary>
    public short search_property_rating;
    public string full_name;

    /// <summary>
    /// Copies every field of the PB row one to one; search_property_rating is the only field whose
    /// type changes on the way.
    /// </summary>
    public static implicit operator c__name_search_unicode(c__name_search other)
    {
        c__name_search_unicode ret = new c__name_search_unicode();
		ret.name_id = other.name_id;
		ret.surname = other.surname;
		ret.given_names = other.given_names;
		ret.initials = other.initials;
		ret.pref_title = other.pref_title;
		ret.telephone = other.telephone;
		ret.work_phone = other.work_phone;
		ret.mobile_no = other.mobile_no;
		ret.fax_no = other.fax_no;
		ret.email_address = other.email_address;
		ret.company_name = other.company_name;
		ret.name_ctr = other.name_ctr;
		ret.name_origin = other.name_origin;
		ret.name_origin_code = other.name_origin_code;
		// Only PBBoolean.True yields 1; any other value, PBBoolean.False included, yields 0.
		ret.search_property_rating = (bool)(other.search_property_rating == PBBoolean.True) ? (short)1 : (short)0;
		ret.full_name = other.full_name;
		return ret;
    }
    /// <summary>
    /// Reverse of the conversion above, again copying every field and translating only the rating.
    /// </summary>
    public static implicit operator c__name_search(c__name_search_unicode other)
    {
        c__name_search ret = new c__name_search();
        ret.name_id = other.name_id;
		ret.surname = other.surname;
		ret.given_names = other.given_names;
		ret.initials = other.initials;
		ret.pref_title = other.pref_title;
		ret.telephone = other.telephone;
		ret.work_phone = other.work_phone;
		ret.mobile_no = other.mobile_no;
		ret.fax_no = other.fax_no;
		ret.email_address = other.email_address;
		ret.company_name = other.company_name;
		ret.name_ctr = other.name_ctr;
		ret.name_origin = other.name_origin;
		ret.name_origin_code = other.name_origin_code;
		// Zero becomes PBBoolean.False and every other number becomes PBBoolean.True, so 0 and 1
		// round-trip unchanged, while a rating of 5 set natively comes back as True and then as 1
		// if converted again.
		ret.search_property_rating = other.search_property_rating == 0 ? PBBoolean.False : PBBoolean.True;
		ret.full_name = other.full_name;
		return ret;
    }
}

/// <summary>
/// Envelope for a name search: the matching c__name_search rows plus a status and a message, held
/// at positions 1, 2 and 3 of the flattened form.
/// </summary>
[PBGroup("name_search_result", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__name_search_result : PBStructure
{
    [PBArray(typeof(c__name_search))]
    public PBUnboundedArray name_search_det = new PBUnboundedArray(typeof(c__name_search));
    public PBLong ws_status = PBLong.DefaultValue;
    public PBString ws_message = PBString.DefaultValue;

    /// <summary>
    /// Starts from base.Clone() and then replaces the detail array with the result of its own
    /// Clone(); the two scalar wrappers are simply assigned.
    /// </summary>
    public override Object Clone()
    {
        c__name_search_result ret = (c__name_search_result) base.Clone();
        ret.name_search_det = (PBUnboundedArray) (name_search_det).Clone();
		ret.ws_status = ws_status;
		ret.ws_message = ws_message;
		return ret;
    }

    /// <summary>
    /// Rebuilds a result from a PBAny that holds either the flattened array made by
    /// ToUnboundedAnyArray or an instance of this class. Indices are 1-based and positional: 1 is
    /// the detail array, 2 the status, 3 the message, so an array of rows, 0 and "OK" yields
    /// ws_status 0 and ws_message "OK".
    /// </summary>
    public static explicit operator c__name_search_result(PBAny v)
    {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray arr = (PBUnboundedArray)((PBArray)v);
            c__name_search_result ret = new c__name_search_result();
            ret.name_search_det = (PBUnboundedArray) ((PBArray) ((PBAny)((PBArray) arr)[1]));
			ret.ws_status = (PBLong) ((PBAny)((PBArray) arr)[2]);
			ret.ws_message = (PBString) ((PBAny)((PBArray) arr)[3]);
			return ret;
        }
        else return (c__name_search_result) v.Value;
    }

    /// <summary>
    /// Flattens in declaration order; the explicit PBAny operator reads back by these same
    /// positions, so adding or moving a field means changing both methods together.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
        ret.Add(new PBAny(name_search_det));
		ret.Add(new PBAny(ws_status));
		ret.Add(new PBAny(ws_message));
		return ret;
    }
}

/// <summary>
/// ANSI counterpart of the result: without a CharSet setting, StructLayout marshals strings as
/// ANSI, and Pack=1 removes padding. It carries only the status and message; the detail array has
/// no field here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__name_search_result_ansi
{
    public int ws_status;
    public string ws_message;

    /// <summary>
    /// Copies status and message only; whatever rows the source holds are not carried across.
    /// </summary>
    public static implicit operator c__name_search_result_ansi(c__name_search_result other)
    {
        c__name_search_result_ansi ret = new c__name_search_result_ansi();
		ret.ws_status = other.ws_status;
		ret.ws_message = other.ws_message;
		return ret;
    }
    /// <summary>
    /// Builds a fresh result from the two scalars.
    /// </summary>
    public static implicit operator c__name_search_result(c__name_search_result_ansi other)
    {
        // The new result keeps the detail array created by its field initializer, not any rows
        // from the native side.
        c__name_search_result ret = new c__name_search_result();
		ret.ws_status = other.ws_status;
		ret.ws_message = other.ws_message;
		return ret;
    }
}

/// <summary>
/// Unicode twin of the ANSI result struct: same two fields in the same order, with the message
/// marshalled as a UTF-16 string.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__name_search_result_unicode
{
    public int ws_status;
    public string ws_message;

    /// <summary>
    /// Same two-field copy as the ANSI operator; the detail array is dropped.
    /// </summary>
    public static implicit operator c__name_search_result_unicode(c__name_search_result other)
    {
        c__name_search_result_unicode ret = new c__name_search_result_unicode();
		ret.ws_status = other.ws_status;
		ret.ws_message = other.ws_message;
		return ret;
    }
    /// <summary>
    /// As with the ANSI struct, the rebuilt result's detail array is the one from its field
    /// initializer.
    /// </summary>
    public static implicit operator c__name_search_result(c__name_search_result_unicode other)
    {
        c__name_search_result ret = new c__name_search_result();
		ret.ws_status = other.ws_status;
		ret.ws_message = other.ws_message;
		return ret;
    }
}

/// <summary>
/// Full summary of one name with 26 fields: 14 scalars, four detail arrays, three name parts, two
/// more arrays and three counters. The declaration order is the position order used by
/// ToUnboundedAnyArray and the explicit PBAny operator.
/// </summary>
[PBGroup("name_summary", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__name_summary : PBStructure
{
    public PBString ws_message = PBString.DefaultValue;
    public PBLong ws_status = PBLong.DefaultValue;
    public PBLong name_id = PBLong.DefaultValue;
    public PBString name_txt = PBString.DefaultValue;
    public PBString initials = PBString.DefaultValue;
    public PBString address = PBString.DefaultValue;
    public PBLong address_id = PBLong.DefaultValue;
    public PBString email_addr = PBString.DefaultValue;
    public PBString company_name = PBString.DefaultValue;
    public PBString phone_no = PBString.DefaultValue;
    public PBString mobile_no = PBString.DefaultValue;
    public PBString work_no = PBString.DefaultValue;
    public PBString fax_no = PBString.DefaultValue;
    public PBLong nar_id = PBLong.DefaultValue;
    [PBArray(typeof(c__request_header))]
    public PBUnboundedArray request_dets = new PBUnboundedArray(typeof(c__request_header));
    [PBArray(typeof(c__udf_details))]
    public PBUnboundedArray udf_dets = new PBUnboundedArray(typeof(c__udf_details));
    /// <summary>
    /// notes_dets and notify_dets share the element type c__notes_details and differ only by
    /// position, 17 and 22 in the flattened form.
    /// </summary>
    [PBArray(typeof(c__notes_details))]
    public PBUnboundedArray notes_dets = new PBUnboundedArray(typeof(c__notes_details));
    [PBArray(typeof(c__address_details))]
    public PBUnboundedArray address_dets = new PBUnboundedArray(typeof(c__address_details));
    public PBString surname = PBString.DefaultValue;
    public PBString given_name = PBString.DefaultValue;
    public PBString pref_title = PBString.DefaultValue;
    [PBArray(typeof(c__notes_details))]
    public PBUnboundedArray notify_dets = new PBUnboundedArray(typeof(c__notes_details));
    [PBArray(typeof(c__audit_details))]
    public PBUnboundedArray audit_dets = new PBUnboundedArray(typeof(c__audit_details));
    /// <summary>
    /// These counters are stored on their own; nothing in this class derives them from the lengths
    /// of audit_dets, notify_dets or request_dets.
    /// </summary>
    public PBLong audit_cnt = PBLong.DefaultValue;
    public PBLong cust_notify_cnt = PBLong.DefaultValue;
    public PBLong request_cnt = PBLong.DefaultValue;

    /// <summary>
    /// Rebuilds the copy field by field after base.Clone().
    /// </summary>
    public override Object Clone()
    {
        c__name_summary ret = (c__name_summary) base.Clone();
        ret.ws_message = ws_message;
		ret.ws_status = ws_status;
		ret.name_id = name_id;
		ret.name_txt = name_txt;
		ret.initials = initials;
		ret.address = address;
		ret.address_id = address_id;
		ret.email_addr = email_addr;
		ret.company_name = company_name;
		ret.phone_no = phone_no;
		ret.mobile_no = mobile_no;
		ret.work_no = work_no;
		ret.fax_no = fax_no;
		ret.nar_id = nar_id;
        // Each of the six arrays is replaced with the result of its own Clone(), while scalar
        // wrappers are assigned as they stand.
        ret.request_dets = (PBUnboundedArray) (request_dets).Clone();
        ret.udf_dets = (PBUnboundedArray) (udf_dets).Clone();
        ret.notes_dets = (PBUnboundedArray) (notes_dets).Clone();
        ret.address_dets = (PBUnboundedArray) (address_dets).Clone();
		ret.surname = surname;
		ret.given_name = given_name;
		ret.pref_title = pref_title;
        ret.notify_dets = (PBUnboundedArray) (notify_dets).Clone();
        ret.audit_dets = (PBUnboundedArray) (audit_dets).Clone();
		ret.audit_cnt = audit_cnt;
		ret.cust_notify_cnt = cust_notify_cnt;
		ret.request_cnt = request_cnt;
		return ret;
    }

    /// <summary>
    /// Reads the 26 positions written by ToUnboundedAnyArray: 1 to 14 are the scalars from
    /// ws_message through nar_id, 15 to 18 the request, udf, notes and address arrays, 19 to 21
    /// surname, given name and title, 22 and 23 the notify and audit arrays, and 24 to 26 the three
    /// counters.
    /// </summary>
    public static explicit operator c__name_summary(PBAny v)
    {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray arr = (PBUnboundedArray)((PBArray)v);
            c__name_summary ret = new c__name_summary();
            ret.ws_message = (PBString) ((PBAny)((PBArray) arr)[1]);
			ret.ws_status = (PBLong) ((PBAny)((PBArray) arr)[2]);
			ret.name_id = (PBLong) ((PBAny)((PBArray) arr)[3]);
			ret.name_txt = (PBString) ((PBAny)((PBArray) arr)[4]);
			ret.initials = (PBString) ((PBAny)((PBArray) arr)[5]);
			ret.address = (PBString) ((PBAny)((PBArray) arr)[6]);
			ret.address_id = (PBLong) ((PBAny)((PBArray) arr)[7]);
			ret.email_addr = (PBString) ((PBAny)((PBArray) arr)[8]);
			ret.company_name = (PBString) ((PBAny)((PBArray) arr)[9]);
			ret.phone_no = (PBString) ((PBAny)((PBArray) arr)[10]);
			ret.mobile_no = (PBString) ((PBAny)((PBArray) arr)[11]);
			ret.work_no = (PBString) ((PBAny)((PBArray) arr)[12]);
			ret.fax_no = (PBString) ((PBAny)((PBArray) arr)[13]);
			ret.nar_id = (PBLong) ((PBAny)((PBArray) arr)[14]);
            ret.request_dets = (PBUnboundedArray) ((PBArray) ((PBAny)((PBArray) arr)[15]));
            ret.udf_dets = (PBUnboundedArray) ((PBArray) ((PBAny)((PBArray) arr)[16]));
            ret.notes_dets = (PBUnboundedArray) ((PBArray) ((PBAny)((PBArray) arr)[17]));
            ret.address_dets = (PBUnboundedArray) ((PBArray) ((PBAny)((PBArray) arr)[18]));
			ret.surname = (PBString) ((PBAny)((PBArray) arr)[19]);
			ret.given_name = (PBString) ((PBAny)((PBArray) arr)[20]);
			ret.pref_title = (PBString) ((PBAny)((PBArray) arr)[21]);
            ret.notify_dets = (PBUnboundedArray) ((PBArray) ((PBAny)((PBArray) arr)[22]));
            ret.audit_dets = (PBUnboundedArray) ((PBArray) ((PBAny)((PBArray) arr)[23]));
			ret.audit_cnt = (PBLong) ((PBAny)((PBArray) arr)[24]);
			ret.cust_notify_cnt = (PBLong) ((PBAny)((PBArray) arr)[25]);
			ret.request_cnt = (PBLong) ((PBAny)((PBArray) arr)[26]);
			return ret;
        }
        else return (c__name_summary) v.Value;
    }

    /// <summary>
    /// Emits fields in declaration order so each lands at the position the explicit PBAny operator
    /// reads; a mismatch would place values in the wrong fields or fail on the casts there.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
        ret.Add(new PBAny(ws_message));
		ret.Add(new PBAny(ws_status));
		ret.Add(new PBAny(name_id));
		ret.Add(new PBAny(name_txt));
		ret.Add(new PBAny(initials));
		ret.Add(new PBAny(address));
		ret.Add(new PBAny(address_id));
		ret.Add(new PBAny(email_addr));
		ret.Add(new PBAny(company_name));
		ret.Add(new PBAny(phone_no));
		ret.Add(new PBAny(mobile_no));
		ret.Add(new PBAny(work_no));
		ret.Add(new PBAny(fax_no));
		ret.Add(new PBAny(nar_id));
        ret.Add(new PBAny(request_dets));
        ret.Add(new PBAny(udf_dets));
        ret.Add(new PBAny(notes_dets));
        ret.Add(new PBAny(address_dets));
		ret.Add(new PBAny(surname));
		ret.Add(new PBAny(given_name));
		ret.Add(new PBAny(pref_title));
        ret.Add(new PBAny(notify_dets));
        ret.Add(new PBAny(audit_dets));
		ret.Add(new PBAny(audit_cnt));
		ret.Add(new PBAny(cust_notify_cnt));
		ret.Add(new PBAny(request_cnt));
		return ret;
    }
}

/// <summary>
/// ANSI marshalling view of the summary holding its 20 scalar fields in the class's relative order,
/// with each PB long as int. The six detail arrays are left out.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__name_summary_ansi
{
    public string ws_message;
    public int ws_status;
    public int name_id;
    public string name_txt;
    public string initials;
    public string address;
    public int address_id;
    public string email_addr;
    public string company_name;
    public string phone_no;
    public string mobile_no;
    public string work_no;
    public string fax_no;
    public int nar_id;
    public string surname;
    public string given_name;
    public string pref_title;
    public int audit_cnt;
    public int cust_notify_cnt;
    public int request_cnt;

    /// <summary>
    /// Copies the 20 scalars; the request, udf, notes, address, notify and audit arrays are not
    /// transferred.
    /// </summary>
    public static implicit operator c__name_summary_ansi(c__name_summary other)
    {
        c__name_summary_ansi ret = new c__name_summary_ansi();
		ret.ws_message = other.ws_message;
		ret.ws_status = other.ws_status;
		ret.name_id = other.name_id;
		ret.name_txt = other.name_txt;
		ret.initials = other.initials;
		ret.address = other.address;
		ret.address_id = other.address_id;
		ret.email_addr = other.email_addr;
		ret.company_name = other.company_name;
		ret.phone_no = other.phone_no;
		ret.mobile_no = other.mobile_no;
		ret.work_no = other.work_no;
		ret.fax_no = other.fax_no;
		ret.nar_id = other.nar_id;
		ret.surname = other.surname;
		ret.given_name = other.given_name;
		ret.pref_title = other.pref_title;
		ret.audit_cnt = other.audit_cnt;
		ret.cust_notify_cnt = other.cust_notify_cnt;
		ret.request_cnt = other.request_cnt;
		return ret;
    }
    /// <summary>
    /// Reverse copy of the 20 scalars; the six arrays of the new summary remain as their field
    /// initializers create them.
    /// </summary>
    public static implicit operator c__name_summary(c__name_summary_ansi other)
    {
        c__name_summary ret = new c__name_summary();
		ret.ws_message = other.ws_message;
		ret.ws_status = other.ws_status;
		ret.name_id = other.name_id;
		ret.name_txt = other.name_txt;
		ret.initials = other.initials;
		ret.address = other.address;
		ret.address_id = other.address_id;
		ret.email_addr = other.email_addr;
		ret.company_name = other.company_name;
		ret.phone_no = other.phone_no;
		ret.mobile_no = other.mobile_no;
		ret.work_no = other.work_no;
		ret.fax_no = other.fax_no;
		ret.nar_id = other.nar_id;
		ret.surname = other.surname;
		ret.given_name = other.given_name;
		ret.pref_title = other.pref_title;
		ret.audit_cnt = other.audit_cnt;
		ret.cust_notify_cnt = other.cust_notify_cnt;
		ret.request_cnt = other.request_cnt;
		return ret;
    }
}

/// <summary>
/// Unicode twin of the ANSI summary struct, with the same 20 fields in the same order and strings
/// marshalled as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__name_summary_unicode
{
    public string ws_message;
    public int ws_status;
    public int name_id;
    public string name_txt;
    public string initials;
    public string address;
    public int address_id;
    public string email_addr;
    public string company_name;
    public string phone_no;
    public string mobile_no;
    public string work_no;
    public string fax_no;
    public int nar_id;
    public string surname;
    public string given_name;
    public string pref_title;
    public int audit_cnt;
    public int cust_notify_cnt;
    public int request_cnt;

    /// <summary>
    /// Same field-by-field copy as the ANSI version, with the six arrays again left behind.
    /// </summary>
    public static implicit operator c__name_summary_unicode(c__name_summary other)
    {
        c__name_summary_unicode ret = new c__name_summary_unicode();
		ret.ws_message = other.ws_message;
		ret.ws_status = other.ws_status;
		ret.name_id = other.name_id;
		ret.name_txt = other.name_txt;
		ret.initials = other.initials;
		ret.address = other.address;
		ret.address_id = other.address_id;
		ret.email_addr = other.email_addr;
		ret.company_name = other.company_name;
		ret.phone_no = other.phone_no;
		ret.mobile_no = other.mobile_no;
		ret.work_no = other.work_no;
		ret.fax_no = other.fax_no;
		ret.nar_id = other.nar_id;
		ret.surname = other.surname;
		ret.given_name = other.given_name;
		ret.pref_title = other.pref_title;
		ret.audit_cnt = other.audit_cnt;
		ret.cust_notify_cnt = other.cust_notify_cnt;
		ret.request_cnt = other.request_cnt;
		return ret;
    }
    /// <summary>
    /// The rebuilt summary's six arrays come from its field initializers, not from the struct.
    /// </summary>
    public static implicit operator c__name_summary(c__name_summary_unicode other)
    {
        c__name_summary ret = new c__name_summary();
		ret.ws_message = other.ws_message;
		ret.ws_status = other.ws_status;
		ret.name_id = other.name_id;
		ret.name_txt = other.name_txt;
		ret.initials = other.initials;
		ret.address = other.address;
		ret.address_id = other.address_id;
		ret.email_addr = other.email_addr;
		ret.company_name = other.company_name;
		ret.phone_no = other.phone_no;
		ret.mobile_no = other.mobile_no;
		ret.work_no = other.work_no;
		ret.fax_no = other.fax_no;
		ret.nar_id = other.nar_id;
		ret.surname = other.surname;
		ret.given_name = other.given_name;
		ret.pref_title = other.pref_title;
		ret.audit_cnt = other.audit_cnt;
		ret.cust_notify_cnt = other.cust_notify_cnt;
		ret.request_cnt = other.request_cnt;
		return ret;
    }
}

/// <summary>
/// One name type entry made of three strings, flattened in declaration order to positions 1 to 3.
/// </summary>
[PBGroup("name_types_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__name_types_details : PBStructure
{
    public PBString name_type = PBString.DefaultValue;
    public PBString name_type_desc = PBString.DefaultValue;
    public PBString input_add = PBString.DefaultValue;

    /// <summary>
    /// Assigns the three string wrappers onto the copy that base.Clone() returns.
    /// </summary>
    public override Object Clone()
    {
        c__name_types_details ret = (c__name_types_details) base.Clone();
        ret.name_type = name_type;
		ret.name_type_desc = name_type_desc;
		ret.input_add = input_add;
		return ret;
    }

    /// <summary>
    /// Position 1 feeds name_type, 2 name_type_desc and 3 input_add, matching the order
    /// ToUnboundedAnyArray writes.
    /// </summary>
    public static explicit operator c__name_types_details(PBAny v)
    {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray arr = (PBUnboundedArray)((PBArray)v);
            c__name_types_details ret = new c__name_types_details();
            ret.name_type = (PBString) ((PBAny)((PBArray) arr)[1]);
			ret.name_type_desc = (PBString) ((PBAny)((PBArray) arr)[2]);
			ret.input_add = (PBString) ((PBAny)((PBArray) arr)[3]);
			return ret;
        }
        else return (c__name_types_details) v.Value;
    }

    /// <summary>
    /// Produces the three-element positional array the explicit PBAny operator expects.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
        ret.Add(new PBAny(name_type));
		ret.Add(new PBAny(name_type_desc));
		ret.Add(new PBAny(input_add));
		return ret;
    }
}
