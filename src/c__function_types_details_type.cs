/*
 * Defines c__function_types_list, a PowerBuilder structure holding an array of
 * c__function_types_details records plus a status and a message. It also defines fixed-layout ANSI
 * and Unicode struct twins of both types for interop marshalling. Each twin has a pair of implicit
 * conversions: one copies every field out of the PowerBuilder type into plain string, int and
 * DateTime fields, and the other wraps them back. The list's PBAny conversion and
 * ToUnboundedAnyArray share one positional order: detail array, status, message. The list twins
 * carry only the status and message, never the detail array.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack=1 keeps the fields in declaration order with no padding, and
/// CharSet.Ansi marshals each string field with single-byte characters. Adding, removing or
/// reordering fields changes that layout, so the field list must stay in step with the Unicode twin
/// and with the four conversion operators.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__function_types_details_ansi
{
    /// <summary>
    /// The marshalled layout follows this declaration order, not the order in which the conversions
    /// copy the fields.
    /// </summary>
    public string service_code;
    public string request_code;
    public string function_code;
    public string function_name;
    public string count_only;
    public string priority;
    /// <summary>
    /// The three response fields are plain 32-bit ints here, and the reverse conversion wraps them
    /// as PBLong.
    /// </summary>
    public int response_days;
    public int response_hrs;
    public int response_mins;
    public string include_sat;
    public string include_sun;
    public string include_holiday;
    public string include_sholiday;
    public string notify_client;
    public string provider;
    public string function_note;
    public string responsible_code;
    public string mail_notify;
    public string assign_to_input_officer;
    /// <summary>
    /// on_date is the only DateTime field, and both conversions cast it explicitly between DateTime
    /// and PBDateTime.
    /// </summary>
    public DateTime on_date;
    public int max_no;
    public string name_type;
    public string count_ind;
    public string need_provider;
    public string need_function;
    public string esc_notify;
    public string esc_officer;
    public string active_ind;
    public string resp_from_actns;
    public string set_in_out_ind;
    public string set_esc_ind;
    public string oride_ind;
    public string cal_code;
    public string weekend_ind;
    public int allowance_no;
    public int allowance_day;
    public int allowance_month;
    public string function_auto_help_notes;
    public string customer_notify;
    public string edms_autosave_attach;
    public string edms_link;
    public string email_notify_message;
    public string email_notify_subject;
    public string email_notify_doc;
    public string sms_notify_message;
    public string edit_cust_notify;
    public string edit_sms_notify;
    public string name_type_desc;
    public int notify_cnt;
    public string request_completion;

    /// <summary>
    /// Copies each field of the PowerBuilder structure into the struct by name. The string and int
    /// fields rely on the PowerBuilder types' own implicit conversions, while on_date needs the
    /// explicit DateTime cast. A field added to c__function_types_details is not carried over
    /// unless a line is added here and in the reverse operator.
    /// </summary>
    public static implicit operator c__function_types_details_ansi (c__function_types_details other)
    {
        c__function_types_details_ansi result = new c__function_types_details_ansi();
        result.service_code = other.service_code;
        result.request_code = other.request_code;
        result.function_code = other.function_code;
        result.function_name = other.function_name;
        result.count_only = other.count_only;
        result.priority = other.priority;
        result.response_days = other.response_days;
        result.response_hrs = other.response_hrs;
        result.response_mins = other.response_mins;
        result.include_sat = other.include_sat;
        result.include_sun = other.include_sun;
        result.include_holiday = other.include_holiday;
        result.include_sholiday = other.include_sholiday;
        result.notify_client = other.notify_client;
        result.provider = other.provider;
        result.function_note = other.function_note;
        result.responsible_code = other.responsible_code;
        result.mail_notify = other.mail_notify;
        result.assign_to_input_officer = other.assign_to_input_officer;
        result.on_date = (DateTime)other.on_date;
        result.max_no = other.max_no;
        result.name_type = other.name_type;
        result.count_ind = other.count_ind;
        result.need_provider = other.need_provider;
        result.need_function = other.need_function;
        result.esc_notify = other.esc_notify;
        result.esc_officer = other.esc_officer;
        result.active_ind = other.active_ind;
        result.resp_from_actns = other.resp_from_actns;
        result.set_in_out_ind = other.set_in_out_ind;
        result.set_esc_ind = other.set_esc_ind;
        result.oride_ind = other.oride_ind;
        result.cal_code = other.cal_code;
        result.weekend_ind = other.weekend_ind;
        result.allowance_no = other.allowance_no;
        result.allowance_day = other.allowance_day;
        result.allowance_month = other.allowance_month;
        result.function_auto_help_notes = other.function_auto_help_notes;
        result.customer_notify = other.customer_notify;
        result.edms_autosave_attach = other.edms_autosave_attach;
        result.edms_link = other.edms_link;
        result.email_notify_message = other.email_notify_message;
        result.email_notify_subject = other.email_notify_subject;
        result.email_notify_doc = other.email_notify_doc;
        result.sms_notify_message = other.sms_notify_message;
        result.edit_cust_notify = other.edit_cust_notify;
        result.edit_sms_notify = other.edit_sms_notify;
        result.name_type_desc = other.name_type_desc;
        result.notify_cnt = other.notify_cnt;
        result.request_completion = other.request_completion;
        return result;
    }

    /// <summary>
    /// Builds a fresh c__function_types_details and wraps each marshalled value back into its
    /// PowerBuilder type with explicit casts. A round trip through this struct therefore yields a
    /// new object rather than the one originally converted.
    /// </summary>
    public static implicit operator c__function_types_details(c__function_types_details_ansi other)
    {
        // Each call creates its own structure, so later changes to the result do not touch the
        // struct it came from.
        c__function_types_details result = new c__function_types_details();
        result.service_code = (PBString)other.service_code;
        result.request_code = (PBString)other.request_code;
        result.function_code = (PBString)other.function_code;
        result.function_name = (PBString)other.function_name;
        result.count_only = (PBString)other.count_only;
        result.priority = (PBString)other.priority;
        result.response_days = (PBLong)other.response_days;
        result.response_hrs = (PBLong)other.response_hrs;
        result.response_mins = (PBLong)other.response_mins;
        result.include_sat = (PBString)other.include_sat;
        result.include_sun = (PBString)other.include_sun;
        result.include_holiday = (PBString)other.include_holiday;
        result.include_sholiday = (PBString)other.include_sholiday;
        result.notify_client = (PBString)other.notify_client;
        result.provider = (PBString)other.provider;
        result.function_note = (PBString)other.function_note;
        result.responsible_code = (PBString)other.responsible_code;
        result.mail_notify = (PBString)other.mail_notify;
        result.assign_to_input_officer = (PBString)other.assign_to_input_officer;
        result.on_date = (PBDateTime)other.on_date;
        result.max_no = (PBLong)other.max_no;
        result.name_type = (PBString)other.name_type;
        result.count_ind = (PBString)other.count_ind;
        result.need_provider = (PBString)other.need_provider;
        result.need_function = (PBString)other.need_function;
        result.esc_notify = (PBString)other.esc_notify;
        result.esc_officer = (PBString)other.esc_officer;
        result.active_ind = (PBString)other.active_ind;
        result.resp_from_actns = (PBString)other.resp_from_actns;
        result.set_in_out_ind = (PBString)other.set_in_out_ind;
        result.set_esc_ind = (PBString)other.set_esc_ind;
        result.oride_ind = (PBString)other.oride_ind;
        result.cal_code = (PBString)other.cal_code;
        result.weekend_ind = (PBString)other.weekend_ind;
        result.allowance_no = (PBLong)other.allowance_no;
        result.allowance_day = (PBLong)other.allowance_day;
        result.allowance_month = (PBLong)other.allowance_month;
        result.function_auto_help_notes = (PBString)other.function_auto_help_notes;
        result.customer_notify = (PBString)other.customer_notify;
        result.edms_autosave_attach = (PBString)other.edms_autosave_attach;
        result.edms_link = (PBString)other.edms_link;
        result.email_notify_message = (PBString)other.email_notify_message;
        result.email_notify_subject = (PBString)other.email_notify_subject;
        result.email_notify_doc = (PBString)other.email_notify_doc;
        result.sms_notify_message = (PBString)other.sms_notify_message;
        result.edit_cust_notify = (PBString)other.edit_cust_notify;
        result.edit_sms_notify = (PBString)other.edit_sms_notify;
        result.name_type_desc = (PBString)other.name_type_desc;
        result.notify_cnt = (PBLong)other.notify_cnt;
        result.request_completion = (PBString)other.request_completion;
        return result;
    }
}

/// <summary>
/// Has the same fields, order and packing as the ANSI twin, but CharSet.Unicode marshals the
/// strings with two-byte characters. The two structs differ only in that setting and in the struct
/// type their operators name.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__function_types_details_unicode
{
    /// <summary>
    /// Every field mirrors the ANSI struct by name and type, so the same conversion pattern applies
    /// field for field.
    /// </summary>
    public string service_code;
    public string request_code;
    public string function_code;
    public string function_name;
    public string count_only;
    public string priority;
    public int response_days;
    public int response_hrs;
    public int response_mins;
    public string include_sat;
    public string include_sun;
    public string include_holiday;
    public string include_sholiday;
    public string notify_client;
    public string provider;
    public string function_note;
    public string responsible_code;
    public string mail_notify;
    public string assign_to_input_officer;
    public DateTime on_date;
    public int max_no;
    public string name_type;
    public string count_ind;
    public string need_provider;
    public string need_function;
    public string esc_notify;
    public string esc_officer;
    public string active_ind;
    public string resp_from_actns;
    public string set_in_out_ind;
    public string set_esc_ind;
    public string oride_ind;
    public string cal_code;
    public string weekend_ind;
    public int allowance_no;
    public int allowance_day;
    public int allowance_month;
    public string function_auto_help_notes;
    public string customer_notify;
    public string edms_autosave_attach;
    public string edms_link;
    public string email_notify_message;
    public string email_notify_subject;
    public string email_notify_doc;
    public string sms_notify_message;
    public string edit_cust_notify;
    public string edit_sms_notify;
    public string name_type_desc;
    public int notify_cnt;
    public string request_completion;

    /// <summary>
    /// Matches the ANSI operator field for field, so a change to one copy list has to be repeated
    /// in the other three.
    /// </summary>
    public static implicit operator c__function_types_details_unicode (c__function_types_details other)
    {
        c__function_types_details_unicode result = new c__function_types_details_unicode();
        result.service_code = other.service_code;
        result.request_code = other.request_code;
        result.function_code = other.function_code;
        result.function_name = other.function_name;
        result.count_only = other.count_only;
        result.priority = other.priority;
        result.response_days = other.response_days;
        result.response_hrs = other.response_hrs;
        result.response_mins = other.response_mins;
        result.include_sat = other.include_sat;
        result.include_sun = other.include_sun;
        result.include_holiday = other.include_holiday;
        result.include_sholiday = other.include_sholiday;
        result.notify_client = other.notify_client;
        result.provider = other.provider;
        result.function_note = other.function_note;
        result.responsible_code = other.responsible_code;
        result.mail_notify = other.mail_notify;
        result.assign_to_input_officer = other.assign_to_input_officer;
        result.on_date = (DateTime)other.on_date;
        result.max_no = other.max_no;
        result.name_type = other.name_type;
        result.count_ind = other.count_ind;
        result.need_provider = other.need_provider;
        result.need_function = other.need_function;
        result.esc_notify = other.esc_notify;
        result.esc_officer = other.esc_officer;
        result.active_ind = other.active_ind;
        result.resp_from_actns = other.resp_from_actns;
        result.set_in_out_ind = other.set_in_out_ind;
        result.set_esc_ind = other.set_esc_ind;
        result.oride_ind = other.oride_ind;
        result.cal_code = other.cal_code;
        result.weekend_ind = other.weekend_ind;
        result.allowance_no = other.allowance_no;
        result.allowance_day = other.allowance_day;
        result.allowance_month = other.allowance_month;
        result.function_auto_help_notes = other.function_auto_help_notes;
        result.customer_notify = other.customer_notify;
        result.edms_autosave_attach = other.edms_autosave_attach;
        result.edms_link = other.edms_link;
        result.email_notify_message = other.email_notify_message;
        result.email_notify_subject = other.email_notify_subject;
        result.email_notify_doc = other.email_notify_doc;
        result.sms_notify_message = other.sms_notify_message;
        result.edit_cust_notify = other.edit_cust_notify;
        result.edit_sms_notify = other.edit_sms_notify;
        result.name_type_desc = other.name_type_desc;
        result.notify_cnt = other.notify_cnt;
        result.request_completion = other.request_completion;
        return result;
    }

    /// <summary>
    /// Reverses the Unicode conversion and, like its ANSI counterpart, returns a newly created
    /// details object.
    /// </summary>
    public static implicit operator c__function_types_details(c__function_types_details_unicode other)
    {
        c__function_types_details result = new c__function_types_details();
        result.service_code = (PBString)other.service_code;
        result.request_code = (PBString)other.request_code;
        result.function_code = (PBString)other.function_code;
        result.function_name = (PBString)other.function_name;
        result.count_only = (PBString)other.count_only;
        result.priority = (PBString)other.priority;
        result.response_days = (PBLong)other.response_days;
        result.response_hrs = (PBLong)other.response_hrs;
        result.response_mins = (PBLong)other.response_mins;
        result.include_sat = (PBString)other.include_sat;
        result.include_sun = (PBString)other.include_sun;
        result.include_holiday = (PBString)other.include_holiday;
        result.include_sholiday = (PBString)other.include_sholiday;
        result.notify_client = (PBString)other.notify_client;
        result.provider = (PBString)other.provider;
        result.function_note = (PBString)other.function_note;
        result.responsible_code = (PBString)other.responsible_code;
        result.mail_notify = (PBString)other.mail_notify;
        result.assign_to_input_officer = (PBString)other.assign_to_input_officer;
        result.on_date = (PBDateTime)other.on_date;
        result.max_no = (PBLong)other.max_no;
        result.name_type = (PBString)other.name_type;
        result.count_ind = (PBString)other.count_ind;
        result.need_provider = (PBString)other.need_provider;
        result.need_function = (PBString)other.need_function;
        result.esc_notify = (PBString)other.esc_notify;
        result.esc_officer = (PBString)other.esc_officer;
        result.active_ind = (PBString)other.active_ind;
        result.resp_from_actns = (PBString)other.resp_from_actns;
        result.set_in_out_ind = (PBString)other.set_in_out_ind;
        result.set_esc_ind = (PBString)other.set_esc_ind;
        result.oride_ind = (PBString)other.oride_ind;
        result.cal_code = (PBString)other.cal_code;
        result.weekend_ind = (PBString)other.weekend_ind;
        result.allowance_no = (PBLong)other.allowance_no;
        result.allowance_day = (PBLong)other.allowance_day;
        result.allowance_month = (PBLong)other.allowance_month;
        result.function_auto_help_notes = (PBString)other.function_auto_help_notes;
        result.customer_notify = (PBString)other.customer_notify;
        result.edms_autosave_attach = (PBString)other.edms_autosave_attach;
        result.edms_link = (PBString)other.edms_link;
        result.email_notify_message = (PBString)other.email_notify_message;
        result.email_notify_subject = (PBString)other.email_notify_subject;
        result.email_notify_doc = (PBString)other.email_notify_doc;
        result.sms_notify_message = (PBString)other.sms_notify_message;
        result.edit_cust_notify = (PBString)other.edit_cust_notify;
        result.edit_sms_notify = (PBString)other.edit_sms_notify;
        result.name_type_desc = (PBString)other.name_type_desc;
        result.notify_cnt = (PBLong)other.notify_cnt;
        result.request_completion = (PBString)other.request_completion;
        return result;
    }
}

// *** PowerBuilder Group Definition ***
[PBGroup("function_types_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl")]
public class c__function_types_list : PBStructure
{

    /// <summary>
    /// Produces a copy of the list structure. base.Clone supplies the object, then the detail array
    /// is replaced by the result of cloning it, and status and message are assigned from this
    /// instance.
    /// </summary>
    public override object Clone()
    {
        // The cast requires base.Clone to return a c__function_types_list at run time; otherwise
        // it throws InvalidCastException.
        c__function_types_list clone = (c__function_types_list)base.Clone();
        clone.function_types_det = (PBUnboundedArray)(this.function_types_det).Clone();
        clone.ws_status = this.ws_status;
        clone.ws_message = this.ws_message;
        return clone;
    }

    /// <summary>
    /// Accepts a PBAny holding either a positional PBUnboundedArray, such as the one
    /// ToUnboundedAnyArray builds, or a c__function_types_list itself. A null Value fails the is
    /// test, and the final cast then returns null.
    /// </summary>
    public static explicit operator c__function_types_list(PBAny v)
    {
        // The is test checks the runtime type of the wrapped value, so a list stored in its
        // any-array form and a list stored as itself both convert.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray pba = (PBUnboundedArray)(PBArray)v;
            c__function_types_list result = new c__function_types_list();
            // Indexes are 1-based as in PowerBuilder arrays: element 1 is the detail array, 2 the
            // status and 3 the message. This order must match the order in which
            // ToUnboundedAnyArray adds them.
            result.function_types_det = (PBUnboundedArray)(PBArray)(PBAny)pba[1];
            result.ws_status = (PBLong)(PBAny)pba[2];
            result.ws_message = (PBString)(PBAny)pba[3];
            return result;
        }
        else
            return (c__function_types_list)v.Value;
    }

    /// <summary>
    /// Flattens the structure into an any-array in the same order the PBAny conversion reads back,
    /// so the two form a round trip. The detail array goes in as a single element rather than being
    /// expanded.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray result = new PBUnboundedAnyArray();
        result.Add(new PBAny(this.function_types_det));
        result.Add(new PBAny(this.ws_status));
        result.Add(new PBAny(this.ws_message));
        return result;
    }

    // *** Instance Variables
    [PBArray(typeof(c__function_types_details))]
    public PBUnboundedArray function_types_det = new PBUnboundedArray(typeof(c__function_types_details));
    /// <summary>
    /// ws_status and ws_message start at PowerBuilder default values until a caller, a clone or a
    /// conversion sets them.
    /// </summary>
    public PBLong ws_status = PBLong.DefaultValue;
    public PBString ws_message = PBString.DefaultValue;
    // *** End-of: Instance Variables

} // *** End-of: PowerBuilder Group Definition

/// <summary>
/// The ANSI layout of the list has only status and message and no field for the detail array, so
/// converting a list to this struct leaves its records behind.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__function_types_list_ansi
{
    public int ws_status;
    public string ws_message;

    /// <summary>
    /// Copies status and message into a plain int and string through the PowerBuilder types'
    /// implicit conversions.
    /// </summary>
    public static implicit operator c__function_types_list_ansi (c__function_types_list other)
    {
        c__function_types_list_ansi result = new c__function_types_list_ansi();
        result.ws_status = other.ws_status;
        result.ws_message = other.ws_message;
        return result;
    }

    /// <summary>
    /// Converting back gives a new list whose function_types_det is the empty array from its field
    /// initializer, whatever the source list held.
    /// </summary>
    public static implicit operator c__function_types_list(c__function_types_list_ansi other)
    {
        c__function_types_list result = new c__function_types_list();
        result.ws_status = (PBLong)other.ws_status;
        result.ws_message = (PBString)other.ws_message;
        return result;
    }
}

/// <summary>
/// A Unicode twin of the ANSI list struct, with the same two fields and the same omission of the
/// detail array.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__function_types_list_unicode
{
    public int ws_status;
    public string ws_message;

    public static implicit operator c__function_types_list_unicode (c__function_types_list other)
    {
        c__function_types_list_unicode result = new c__function_types_list_unicode();
        result.ws_status = other.ws_status;
        result.ws_message = other.ws_message;
        return result;
    }

    /// <summary>
    /// Like the ANSI version, this returns a new list with status and message set and an empty
    /// detail array.
    /// </summary>
    public static implicit operator c__function_types_list(c__function_types_list_unicode other)
    {
        c__function_types_list result = new c__function_types_list();
        result.ws_status = (PBLong)other.ws_status;
        result.ws_message = (PBString)other.ws_message;
        return result;
    }
}
