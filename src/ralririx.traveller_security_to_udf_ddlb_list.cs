/*
 * Converts three PowerBuilder structures to and from .NET structs that have a fixed, sequential
 * layout for marshaling. c__trim_view and c__udf_ddlb_list derive from PBStructure and hold PBLong
 * and PBString fields. Each one copies itself field by field in Clone. Each one also flattens into
 * an unbounded any-array whose positions follow field order, and is rebuilt from a PBAny that
 * holds such an array. Their _ansi and _unicode structs, and c__traveller_security_unicode for
 * c__traveller_security, are linked by paired implicit operators that copy each field across,
 * casting PBLong to int and PBString to string and back.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

// REGION structure definitions

[StructLayout(
System.Runtime.InteropServices.LayoutKind.Sequential,
Pack = 1 , CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__traveller_security_unicode {
    /// <summary>
    /// Sequential layout with Pack = 1 places the fields in declaration order with no padding
    /// between them. With CharSet.Unicode, each string field marshals as a pointer to a
    /// wide-character string. Field order therefore fixes every offset: moving, adding or removing
    /// a field shifts each field after it, and the native side reading this block must change with
    /// it.
    /// </summary>
    public string allow_action;
    public string allow_request;
    public string allow_search;
    public string allow_cpwd;
    public string view_action;
    public string view_request;
    public string view_name;
    public string view_address;
    public string view_property;
    public string maint_attachment;
    public string maint_comment;
    public string maint_new_request;
    public string maint_new_action;
    public string maint_comp_action;
    public string maint_reassign_action;
    public string maint_udf;
    /// <summary>
    /// ws_status is the only int among these fields, and it follows 16 string fields. With 8-byte
    /// pointers it sits at offset 16 × 8 = 128 and ws_message at 132. With 4-byte pointers they sit
    /// at 64 and 68. Pack = 1 is why ws_message is not padded up to a pointer boundary.
    /// </summary>
    public int ws_status;
    public string ws_message;
    public string maint_priority;
    public string allow_settings;
    public string maint_exclude;
    public string maint_desc;
    public string maint_recat;
    public string maint_req_reopen;
    public string maint_req_del;
    public string maint_act_reopen;
    public string maint_act_del;
    public string maint_name_match;
    public string view_comment;
    public string view_attachment;
    public string delete_comment;
    public string delete_attachment;
    public string view_audit;
    public string mod_udf;
    public string exclude_pr_name;
    public string show_reference_no;
    public string view_request_show_actions;
    public string view_documents;
    public string view_notifications;
    public string hide_customer_details;
    public string my_pref_centre;
    public string my_pref_how_received;
    public string my_pref_availability;
    public string show_count_only;
    public string show_request_type;
    public string add_attach;
    public string add_comment;
    public string add_notification;
    public string modify_name;
    public string view_officer_details;
    public string suspend_activate;
    public string launch_prop_sys;
    public string request_link;
    public string outlook_merit_tab;
    public string outlook_home;
    public string outlook_new_request;
    public string outlook_refresh;
    public string outlook_reports;
    public string outlook_current_tasks;
    public string outlook_current_requests;
    public string outlook_workdone_today;
    public string outlook_search;
    public string outlook_basic_search;
    public string outlook_advanced_search;
    public string outlook_auto_poll;
    public string outlook_emails_received;
    public string outlook_emails_sent;
    public string outlook_calendar;
    public string outlook_calendar_map;
    public string create_request;
    public string add_facility;
    public string count_only;
    public string count_more;
    public string link_names;
    public string other_stats;
    public string priority;
    public string provider;
    public string quick_request;
    public string show_ref_no;
    public string save_more;
    public string use_jaws;
    public string show_name_type;
    public string show_property_no;
    public string show_workflow;
    public string show_address_dets;
    public string show_name_dets;
    public string history;
    public string show_gis;
    public string disable_edms_link;
    public string show_settings;
    public string show_centre;
    public string show_how_received;
    public string show_input_date;
    public string show_req_type;
    public string allow_resubmit;
    public string show_knowledge;
    public string show_business;
    public string allow_allocation;
    public string show_messages;
    public string show_bookings;
    public string show_field_task;
    public string show_report_list;
    public string show_dash_board;
    public string show_videos;
    public string show_site_settings;
    public string show_addr_desc;
    
    /// <summary>
    /// Because this operator is implicit, a c__traveller_security can be assigned or passed
    /// wherever this struct is expected without a cast. The call site then silently gets a new
    /// struct built from the PowerBuilder values.
    /// </summary>
    public static implicit operator c__traveller_security_unicode(
    c__traveller_security other ) {
        // The new struct starts with null strings and a zero ws_status. Each field is then
        // assigned from the field of the same name, in declaration order, so a field added above
        // also needs a line here or it stays at that default.
        c__traveller_security_unicode ret = new c__traveller_security_unicode();
        ret.allow_action = (string) other.allow_action;
        ret.allow_request = (string) other.allow_request;
        ret.allow_search = (string) other.allow_search;
        ret.allow_cpwd = (string) other.allow_cpwd;
        ret.view_action = (string) other.view_action;
        ret.view_request = (string) other.view_request;
        ret.view_name = (string) other.view_name;
        ret.view_address = (string) other.view_address;
        ret.view_property = (string) other.view_property;
        ret.maint_attachment = (string) other.maint_attachment;
        ret.maint_comment = (string) other.maint_comment;
        ret.maint_new_request = (string) other.maint_new_request;
        ret.maint_new_action = (string) other.maint_new_action;
        ret.maint_comp_action = (string) other.maint_comp_action;
        ret.maint_reassign_action = (string) other.maint_reassign_action;
        ret.maint_udf = (string) other.maint_udf;
        // ws_status is the one value cast to int rather than string, so it matches the int field
        // in the layout.
        ret.ws_status = (int) other.ws_status;
        ret.ws_message = (string) other.ws_message;
        ret.maint_priority = (string) other.maint_priority;
        ret.allow_settings = (string) other.allow_settings;
        ret.maint_exclude = (string) other.maint_exclude;
        ret.maint_desc = (string) other.maint_desc;
        ret.maint_recat = (string) other.maint_recat;
        ret.maint_req_reopen = (string) other.maint_req_reopen;
        ret.maint_req_del = (string) other.maint_req_del;
        ret.maint_act_reopen = (string) other.maint_act_reopen;
        ret.maint_act_del = (string) other.maint_act_del;
        ret.maint_name_match = (string) other.maint_name_match;
        ret.view_comment = (string) other.view_comment;
        ret.view_attachment = (string) other.view_attachment;
        ret.delete_comment = (string) other.delete_comment;
        ret.delete_attachment = (string) other.delete_attachment;
        ret.view_audit = (string) other.view_audit;
        ret.mod_udf = (string) other.mod_udf;
        ret.exclude_pr_name = (string) other.exclude_pr_name;
        ret.show_reference_no = (string) other.show_reference_no;
        ret.view_request_show_actions = (string) other.view_request_show_actions;
        ret.view_documents = (string) other.view_documents;
        ret.view_notifications = (string) other.view_notifications;
        ret.hide_customer_details = (string) other.hide_customer_details;
        ret.my_pref_centre = (string) other.my_pref_centre;
        ret.my_pref_how_received = (string) other.my_pref_how_received;
        ret.my_pref_availability = (string) other.my_pref_availability;
        ret.show_count_only = (string) other.show_count_only;
        ret.show_request_type = (string) other.show_request_type;
        ret.add_attach = (string) other.add_attach;
        ret.add_comment = (string) other.add_comment;
        ret.add_notification = (string) other.add_notification;
        ret.modify_name = (string) other.modify_name;
        ret.view_officer_details = (string) other.view_officer_details;
        ret.suspend_activate = (string) other.suspend_activate;
        ret.launch_prop_sys = (string) other.launch_prop_sys;
        ret.request_link = (string) other.request_link;
        ret.outlook_merit_tab = (string) other.outlook_merit_tab;
        ret.outlook_home = (string) other.outlook_home;
        ret.outlook_new_request = (string) other.outlook_new_request;
        ret.outlook_refresh = (string) other.outlook_refresh;
        ret.outlook_reports = (string) other.outlook_reports;
        ret.outlook_current_tasks = (string) other.outlook_current_tasks;
        ret.outlook_current_requests = (string) other.outlook_current_requests;
        ret.outlook_workdone_today = (string) other.outlook_workdone_today;
        ret.outlook_search = (string) other.outlook_search;
        ret.outlook_basic_search = (string) other.outlook_basic_search;
        ret.outlook_advanced_search = (string) other.outlook_advanced_search;
        ret.outlook_auto_poll = (string) other.outlook_auto_poll;
        ret.outlook_emails_received = (string) other.outlook_emails_received;
        ret.outlook_emails_sent = (string) other.outlook_emails_sent;
        ret.outlook_calendar = (string) other.outlook_calendar;
        ret.outlook_calendar_map = (string) other.outlook_calendar_map;
        ret.create_request = (string) other.create_request;
        ret.add_facility = (string) other.add_facility;
        ret.count_only = (string) other.count_only;
        ret.count_more = (string) other.count_more;
        ret.link_names = (string) other.link_names;
        ret.other_stats = (string) other.other_stats;
        ret.priority = (string) other.priority;
        ret.provider = (string) other.provider;
        ret.quick_request = (string) other.quick_request;
        ret.show_ref_no = (string) other.show_ref_no;
        ret.save_more = (string) other.save_more;
        ret.use_jaws = (string) other.use_jaws;
        ret.show_name_type = (string) other.show_name_type;
        ret.show_property_no = (string) other.show_property_no;
        ret.show_workflow = (string) other.show_workflow;
        ret.show_address_dets = (string) other.show_address_dets;
        ret.show_name_dets = (string) other.show_name_dets;
        ret.history = (string) other.history;
        ret.show_gis = (string) other.show_gis;
        ret.disable_edms_link = (string) other.disable_edms_link;
        ret.show_settings = (string) other.show_settings;
        ret.show_centre = (string) other.show_centre;
        ret.show_how_received = (string) other.show_how_received;
        ret.show_input_date = (string) other.show_input_date;
        ret.show_req_type = (string) other.show_req_type;
        ret.allow_resubmit = (string) other.allow_resubmit;
        ret.show_knowledge = (string) other.show_knowledge;
        ret.show_business = (string) other.show_business;
        ret.allow_allocation = (string) other.allow_allocation;
        ret.show_messages = (string) other.show_messages;
        ret.show_bookings = (string) other.show_bookings;
        ret.show_field_task = (string) other.show_field_task;
        ret.show_report_list = (string) other.show_report_list;
        ret.show_dash_board = (string) other.show_dash_board;
        ret.show_videos = (string) other.show_videos;
        ret.show_site_settings = (string) other.show_site_settings;
        ret.show_addr_desc = (string) other.show_addr_desc;
        // The result is a struct returned by value. Changing it afterwards does not touch other,
        // and assigning to other does not touch it.
        return ret;
    }
    
    /// <summary>
    /// Reverse conversion, also implicit. It builds a new c__traveller_security and fills each
    /// field with a PBString cast of the matching string, except ws_status, which gets a PBLong
    /// cast.
    /// </summary>
    public static implicit operator c__traveller_security(
    c__traveller_security_unicode other ) {
        // A fresh instance is created on each conversion, so the result is never an existing
        // PowerBuilder structure that other code already holds.
        c__traveller_security ret = new c__traveller_security ();
        ret.allow_action = (Sybase.PowerBuilder.PBString) other.allow_action;
        ret.allow_request = (Sybase.PowerBuilder.PBString) other.allow_request;
        ret.allow_search = (Sybase.PowerBuilder.PBString) other.allow_search;
        ret.allow_cpwd = (Sybase.PowerBuilder.PBString) other.allow_cpwd;
        ret.view_action = (Sybase.PowerBuilder.PBString) other.view_action;
        ret.view_request = (Sybase.PowerBuilder.PBString) other.view_request;
        ret.view_name = (Sybase.PowerBuilder.PBString) other.view_name;
        ret.view_address = (Sybase.PowerBuilder.PBString) other.view_address;
        ret.view_property = (Sybase.PowerBuilder.PBString) other.view_property;
        ret.maint_attachment = (Sybase.PowerBuilder.PBString) other.maint_attachment;
        ret.maint_comment = (Sybase.PowerBuilder.PBString) other.maint_comment;
        ret.maint_new_request = (Sybase.PowerBuilder.PBString) other.maint_new_request;
        ret.maint_new_action = (Sybase.PowerBuilder.PBString) other.maint_new_action;
        ret.maint_comp_action = (Sybase.PowerBuilder.PBString) other.maint_comp_action;
        ret.maint_reassign_action = (Sybase.PowerBuilder.PBString) other.maint_reassign_action;
        ret.maint_udf = (Sybase.PowerBuilder.PBString) other.maint_udf;
        // The int is cast back to PBLong, the counterpart of the int cast in the other direction.
        ret.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status;
        ret.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message;
        ret.maint_priority = (Sybase.PowerBuilder.PBString) other.maint_priority;
        ret.allow_settings = (Sybase.PowerBuilder.PBString) other.allow_settings;
        ret.maint_exclude = (Sybase.PowerBuilder.PBString) other.maint_exclude;
        ret.maint_desc = (Sybase.PowerBuilder.PBString) other.maint_desc;
        ret.maint_recat = (Sybase.PowerBuilder.PBString) other.maint_recat;
        ret.maint_req_reopen = (Sybase.PowerBuilder.PBString) other.maint_req_reopen;
        ret.maint_req_del = (Sybase.PowerBuilder.PBString) other.maint_req_del;
        ret.maint_act_reopen = (Sybase.PowerBuilder.PBString) other.maint_act_reopen;
        ret.maint_act_del = (Sybase.PowerBuilder.PBString) other.maint_act_del;
        ret.maint_name_match = (Sybase.PowerBuilder.PBString) other.maint_name_match;
        ret.view_comment = (Sybase.PowerBuilder.PBString) other.view_comment;
        ret.view_attachment = (Sybase.PowerBuilder.PBString) other.view_attachment;
        ret.delete_comment = (Sybase.PowerBuilder.PBString) other.delete_comment;
        ret.delete_attachment = (Sybase.PowerBuilder.PBString) other.delete_attachment;
        ret.view_audit = (Sybase.PowerBuilder.PBString) other.view_audit;
        ret.mod_udf = (Sybase.PowerBuilder.PBString) other.mod_udf;
        ret.exclude_pr_name = (Sybase.PowerBuilder.PBString) other.exclude_pr_name;
        ret.show_reference_no = (Sybase.PowerBuilder.PBString) other.show_reference_no;
        ret.view_request_show_actions = (Sybase.PowerBuilder.PBString) other.view_request_show_actions;
        ret.view_documents = (Sybase.PowerBuilder.PBString) other.view_documents;
        ret.view_notifications = (Sybase.PowerBuilder.PBString) other.view_notifications;
        ret.hide_customer_details = (Sybase.PowerBuilder.PBString) other.hide_customer_details;
        ret.my_pref_centre = (Sybase.PowerBuilder.PBString) other.my_pref_centre;
        ret.my_pref_how_received = (Sybase.PowerBuilder.PBString) other.my_pref_how_received;
        ret.my_pref_availability = (Sybase.PowerBuilder.PBString) other.my_pref_availability;
        ret.show_count_only = (Sybase.PowerBuilder.PBString) other.show_count_only;
        ret.show_request_type = (Sybase.PowerBuilder.PBString) other.show_request_type;
        ret.add_attach = (Sybase.PowerBuilder.PBString) other.add_attach;
        ret.add_comment = (Sybase.PowerBuilder.PBString) other.add_comment;
        ret.add_notification = (Sybase.PowerBuilder.PBString) other.add_notification;
        ret.modify_name = (Sybase.PowerBuilder.PBString) other.modify_name;
        ret.view_officer_details = (Sybase.PowerBuilder.PBString) other.view_officer_details;
        ret.suspend_activate = (Sybase.PowerBuilder.PBString) other.suspend_activate;
        ret.launch_prop_sys = (Sybase.PowerBuilder.PBString) other.launch_prop_sys;
        ret.request_link = (Sybase.PowerBuilder.PBString) other.request_link;
        ret.outlook_merit_tab = (Sybase.PowerBuilder.PBString) other.outlook_merit_tab;
        ret.outlook_home = (Sybase.PowerBuilder.PBString) other.outlook_home;
        ret.outlook_new_request = (Sybase.PowerBuilder.PBString) other.outlook_new_request;
        ret.outlook_refresh = (Sybase.PowerBuilder.PBString) other.outlook_refresh;
        ret.outlook_reports = (Sybase.PowerBuilder.PBString) other.outlook_reports;
        ret.outlook_current_tasks = (Sybase.PowerBuilder.PBString) other.outlook_current_tasks;
        ret.outlook_current_requests = (Sybase.PowerBuilder.PBString) other.outlook_current_requests;
        ret.outlook_workdone_today = (Sybase.PowerBuilder.PBString) other.outlook_workdone_today;
        ret.outlook_search = (Sybase.PowerBuilder.PBString) other.outlook_search;
        ret.outlook_basic_search = (Sybase.PowerBuilder.PBString) other.outlook_basic_search;
        ret.outlook_advanced_search = (Sybase.PowerBuilder.PBString) other.outlook_advanced_search;
        ret.outlook_auto_poll = (Sybase.PowerBuilder.PBString) other.outlook_auto_poll;
        ret.outlook_emails_received = (Sybase.PowerBuilder.PBString) other.outlook_emails_received;
        ret.outlook_emails_sent = (Sybase.PowerBuilder.PBString) other.outlook_emails_sent;
        ret.outlook_calendar = (Sybase.PowerBuilder.PBString) other.outlook_calendar;
        ret.outlook_calendar_map = (Sybase.PowerBuilder.PBString) other.outlook_calendar_map;
        ret.create_request = (Sybase.PowerBuilder.PBString) other.create_request;
        ret.add_facility = (Sybase.PowerBuilder.PBString) other.add_facility;
        ret.count_only = (Sybase.PowerBuilder.PBString) other.count_only;
        ret.count_more = (Sybase.PowerBuilder.PBString) other.count_more;
        ret.link_names = (Sybase.PowerBuilder.PBString) other.link_names;
        ret.other_stats = (Sybase.PowerBuilder.PBString) other.other_stats;
        ret.priority = (Sybase.PowerBuilder.PBString) other.priority;
        ret.provider = (Sybase.PowerBuilder.PBString) other.provider;
        ret.quick_request = (Sybase.PowerBuilder.PBString) other.quick_request;
        ret.show_ref_no = (Sybase.PowerBuilder.PBString) other.show_ref_no;
        ret.save_more = (Sybase.PowerBuilder.PBString) other.save_more;
        ret.use_jaws = (Sybase.PowerBuilder.PBString) other.use_jaws;
        ret.show_name_type = (Sybase.PowerBuilder.PBString) other.show_name_type;
        ret.show_property_no = (Sybase.PowerBuilder.PBString) other.show_property_no;
        ret.show_workflow = (Sybase.PowerBuilder.PBString) other.show_workflow;
        ret.show_address_dets = (Sybase.PowerBuilder.PBString) other.show_address_dets;
        ret.show_name_dets = (Sybase.PowerBuilder.PBString) other.show_name_dets;
        ret.history = (Sybase.PowerBuilder.PBString) other.history;
        ret.show_gis = (Sybase.PowerBuilder.PBString) other.show_gis;
        ret.disable_edms_link = (Sybase.PowerBuilder.PBString) other.disable_edms_link;
        ret.show_settings = (Sybase.PowerBuilder.PBString) other.show_settings;
        ret.show_centre = (Sybase.PowerBuilder.PBString) other.show_centre;
        ret.show_how_received = (Sybase.PowerBuilder.PBString) other.show_how_received;
        ret.show_input_date = (Sybase.PowerBuilder.PBString) other.show_input_date;
        ret.show_req_type = (Sybase.PowerBuilder.PBString) other.show_req_type;
        ret.allow_resubmit = (Sybase.PowerBuilder.PBString) other.allow_resubmit;
        ret.show_knowledge = (Sybase.PowerBuilder.PBString) other.show_knowledge;
        ret.show_business = (Sybase.PowerBuilder.PBString) other.show_business;
        ret.allow_allocation = (Sybase.PowerBuilder.PBString) other.allow_allocation;
        ret.show_messages = (Sybase.PowerBuilder.PBString) other.show_messages;
        ret.show_bookings = (Sybase.PowerBuilder.PBString) other.show_bookings;
        ret.show_field_task = (Sybase.PowerBuilder.PBString) other.show_field_task;
        ret.show_report_list = (Sybase.PowerBuilder.PBString) other.show_report_list;
        ret.show_dash_board = (Sybase.PowerBuilder.PBString) other.show_dash_board;
        ret.show_videos = (Sybase.PowerBuilder.PBString) other.show_videos;
        ret.show_site_settings = (Sybase.PowerBuilder.PBString) other.show_site_settings;
        ret.show_addr_desc = (Sybase.PowerBuilder.PBString) other.show_addr_desc;
        // Both operators list the fields in the same order. Keeping the two lists matched to the
        // struct declaration is what lets a value pass through both conversions with every field
        // in place.
        return ret;
    }
}

/// <summary>
/// The attribute registers this class with the PowerBuilder runtime as a structure group named
/// "trim_view", with a library path. The class overrides Clone and ToUnboundedAnyArray from
/// PBStructure and adds a conversion from PBAny.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("trim_view", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
 
public class c__trim_view : Sybase.PowerBuilder.PBStructure {

    /// <summary>
    /// Each field starts at its type's DefaultValue. A new instance, including one built by the
    /// explicit operator or by the _ansi and _unicode conversions, therefore has a value in every
    /// field before any assignment.
    /// </summary>
    public PBLong ws_status = PBLong.DefaultValue;

    public PBString ws_message = PBString.DefaultValue;

    /// <summary>
    /// base64_string is held as an ordinary PBString. No encoding or decoding of it happens
    /// anywhere in this class.
    /// </summary>
    public PBString base64_string = PBString.DefaultValue;

    public PBString file_name = PBString.DefaultValue;

    // Copy instances of c__trim_view
    public override Object Clone() {
        // The result of base.Clone is cast to this type, and then each field is assigned from this
        // instance. A new field must be added here as well, or the clone keeps whatever base.Clone
        // gave it.
        c__trim_view ret = (c__trim_view) base.Clone();
        ret.ws_status = this.ws_status;
        ret.ws_message = this.ws_message;
        ret.base64_string = this.base64_string;
        ret.file_name = this.file_name;
        return ret;
    }

    // Convert an unbounded array to a c__trim_view
    public static explicit operator c__trim_view(Sybase.PowerBuilder.PBAny v) {
        // Two shapes are accepted. The first is a PBAny wrapping an unbounded array, the form that
        // ToUnboundedAnyArray produces. The second is a PBAny wrapping a c__trim_view itself.
        if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) {
            var arr = (Sybase.PowerBuilder.PBUnboundedArray) ((Sybase.PowerBuilder.PBArray) v);
            var ret = new c__trim_view();
            // Indices 1 to 4 match the order in which ToUnboundedAnyArray adds the fields:
            // ws_status is first, ws_message second, base64_string third and file_name fourth.
            // Each element is read as PBAny and then cast to the field's type, so an element of
            // the wrong type makes that cast fail.
            ret.ws_status = ((Sybase.PowerBuilder.PBLong) (Sybase.PowerBuilder.PBAny)arr[1]);
            ret.ws_message = ((Sybase.PowerBuilder.PBString) (Sybase.PowerBuilder.PBAny)arr[2]);
            ret.base64_string = ((Sybase.PowerBuilder.PBString) (Sybase.PowerBuilder.PBAny)arr[3]);
            ret.file_name = ((Sybase.PowerBuilder.PBString) (Sybase.PowerBuilder.PBAny)arr[4]);
            return ret;
        } else {
            // Here the wrapped value is cast straight to c__trim_view, so a PBAny holding any
            // other kind of value fails at this cast.
            return ((c__trim_view) v.Value);
        }
    }

    // Convert a c__trim_view to an unbounded array
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
        // The array holds one PBAny per field. The order of the Add calls is the position contract
        // that the explicit operator reads back, so changing one without the other swaps or
        // misreads fields.
        var ret = new Sybase.PowerBuilder.PBUnboundedAnyArray ();
        ret.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
        ret.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
        ret.Add(new Sybase.PowerBuilder.PBAny(this.base64_string));
        ret.Add(new Sybase.PowerBuilder.PBAny(this.file_name));
        return ret;
    }
}

/// <summary>
/// No CharSet is given, so the C# default of Ansi applies, and each string marshals as a pointer to
/// a single-byte string. With Pack = 1, ws_status is at offset 0 and ws_message at 4. base64_string
/// is at 8 and file_name at 12 with 4-byte pointers, or at 12 and 20 with 8-byte pointers.
/// </summary>
[StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__trim_view_ansi {

    public int ws_status;

    public string ws_message;

    public string base64_string;

    public string file_name;

    /// <summary>
    /// Implicit copy from the PowerBuilder class. ws_status goes through an int cast and each
    /// PBString through a string cast, and the result is a new struct returned by value.
    /// </summary>
    public static implicit operator c__trim_view_ansi(c__trim_view other) {
        var ret = new c__trim_view_ansi();
        ret.ws_status = (int)other.ws_status;
        ret.ws_message = (string)other.ws_message;
        ret.base64_string = (string)other.base64_string;
        ret.file_name = (string)other.file_name;
        return ret;
    }
    
    /// <summary>
    /// Implicit copy back. A new c__trim_view starts from its field defaults, and all four fields
    /// are then overwritten with PBLong and PBString casts of the struct's values.
    /// </summary>
    public static implicit operator c__trim_view(c__trim_view_ansi other) {
        var ret = new c__trim_view();
        ret.ws_status = (PBLong)other.ws_status;
        ret.ws_message = (PBString)other.ws_message;
        ret.base64_string = (PBString)other.base64_string;
        ret.file_name = (PBString)other.file_name;
        return ret;
    }
}

/// <summary>
/// This struct has the same fields, order and offsets as c__trim_view_ansi. It differs only in
/// CharSet.Unicode, which makes the strings marshal as wide-character pointers. Its two operators
/// copy the same four fields in the same way.
/// </summary>
[StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__trim_view_unicode {

    public int ws_status;

    public string ws_message;

    public string base64_string;

    public string file_name;

    /// <summary>
    /// Same field-by-field copy as the _ansi form. Only the marshaling of the resulting strings
    /// differs.
    /// </summary>
    public static implicit operator c__trim_view_unicode(c__trim_view other) {
        var ret = new c__trim_view_unicode();
        ret.ws_status = (int)other.ws_status;
        ret.ws_message = (string)other.ws_message;
        ret.base64_string = (string)other.base64_string;
        ret.file_name = (string)other.file_name;
        return ret;
    }
    
    /// <summary>
    /// Builds a new c__trim_view and assigns all four fields, so nothing is left at its default.
    /// </summary>
    public static implicit operator c__trim_view(c__trim_view_unicode other) {
        var ret = new c__trim_view();
        ret.ws_status = (PBLong)other.ws_status;
        ret.ws_message = (PBString)other.ws_message;
        ret.base64_string = (PBString)other.base64_string;
        ret.file_name = (PBString)other.file_name;
        return ret;
    }
}

/// <summary>
/// The attribute registers this class as the PowerBuilder structure group "udf_ddlb_list". Unlike
/// c__trim_view, it holds an unbounded string array alongside ws_status and ws_message.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("udf_ddlb_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
 
public class c__udf_ddlb_list : Sybase.PowerBuilder.PBStructure {

    /// <summary>
    /// PBArrayAttribute names PBString as the element type of udf_ddlb_det. The field initializer
    /// gives every new instance its own empty array rather than null.
    /// </summary>
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))]
    public Sybase.PowerBuilder.PBUnboundedStringArray udf_ddlb_det = new Sybase.PowerBuilder.PBUnboundedStringArray();

    public PBLong ws_status = PBLong.DefaultValue;

    public PBString ws_message = PBString.DefaultValue;

    // Copy instances of c__udf_ddlb_list
    public override Object Clone() {
        c__udf_ddlb_list ret = (c__udf_ddlb_list) base.Clone();
        // The array is copied by calling its own Clone, unlike the scalar fields below, which are
        // assigned directly. This keeps the clone from holding the same array reference as this
        // instance.
        ret.udf_ddlb_det = (Sybase.PowerBuilder.PBUnboundedStringArray) this.udf_ddlb_det.Clone();
        ret.ws_status = this.ws_status;
        ret.ws_message = this.ws_message;
        return ret;
    }

    // Convert an unbounded array to a c__udf_ddlb_list
    public static explicit operator c__udf_ddlb_list(Sybase.PowerBuilder.PBAny v) {
        // Same two-shape rule as c__trim_view: either an unbounded array in field order, or a
        // c__udf_ddlb_list already wrapped in the PBAny.
        if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) {
            var arr = (Sybase.PowerBuilder.PBUnboundedArray) ((Sybase.PowerBuilder.PBArray) v);
            var ret = new c__udf_ddlb_list();
            // Position 1 holds the nested list. It is cast from PBAny to PBArray and then to
            // PBUnboundedStringArray, so a non-array or an array of another kind at this position
            // fails the cast. The result is assigned as it is read, with no copy made here.
            ret.udf_ddlb_det = (Sybase.PowerBuilder.PBUnboundedStringArray) ((Sybase.PowerBuilder.PBArray) (Sybase.PowerBuilder.PBAny)arr[1]);
            // Positions 2 and 3 follow the order of ToUnboundedAnyArray, where ws_status is added
            // second and ws_message third.
            ret.ws_status = ((Sybase.PowerBuilder.PBLong) (Sybase.PowerBuilder.PBAny)arr[2]);
            ret.ws_message = ((Sybase.PowerBuilder.PBString) (Sybase.PowerBuilder.PBAny)arr[3]);
            return ret;
        } else {
            // Any wrapped value that is neither an unbounded array nor a c__udf_ddlb_list fails at
            // this cast.
            return ((c__udf_ddlb_list) v.Value);
        }
    }

    // Convert a c__udf_ddlb_list to an unbounded array
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
        var ret = new Sybase.PowerBuilder.PBUnboundedAnyArray ();
        // The whole array is wrapped as a single PBAny, not spread into separate elements. The
        // result therefore always has three entries, whatever the length of udf_ddlb_det.
        ret.Add(new Sybase.PowerBuilder.PBAny(this.udf_ddlb_det));
        ret.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
        ret.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
        return ret;
    }
}

/// <summary>
/// Ansi counterpart with the default Ansi CharSet and Pack = 1. It has only ws_status at offset 0
/// and ws_message at 4. There is no field for udf_ddlb_det, so converting into this struct keeps no
/// list entries at all.
/// </summary>
[StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__udf_ddlb_list_ansi {

    public int ws_status;

    public string ws_message;

    public static implicit operator c__udf_ddlb_list_ansi(c__udf_ddlb_list other) {
        var ret = new c__udf_ddlb_list_ansi();
        ret.ws_status = (int)other.ws_status;
        ret.ws_message = (string)other.ws_message;
        return ret;
    }
    
    /// <summary>
    /// The returned c__udf_ddlb_list keeps the new, empty udf_ddlb_det from its field initializer.
    /// A list that goes out through this struct and back comes back empty, with only ws_status and
    /// ws_message restored.
    /// </summary>
    public static implicit operator c__udf_ddlb_list(c__udf_ddlb_list_ansi other) {
        var ret = new c__udf_ddlb_list();
        ret.ws_status = (PBLong)other.ws_status;
        ret.ws_message = (PBString)other.ws_message;
        return ret;
    }
}

/// <summary>
/// Unicode counterpart with the same two fields and offsets. Only the string marshaling differs,
/// and like the _ansi form it carries no udf_ddlb_det.
/// </summary>
[StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__udf_ddlb_list_unicode {

    public int ws_status;

    public string ws_message;

    public static implicit operator c__udf_ddlb_list_unicode(c__udf_ddlb_list other) {
        var ret = new c__udf_ddlb_list_unicode();
        ret.ws_status = (int)other.ws_status;
        ret.ws_message = (string)other.ws_message;
        return ret;
    }
    
    /// <summary>
    /// As with the _ansi struct, only ws_status and ws_message are set. udf_ddlb_det is the fresh,
    /// empty array the class creates.
    /// </summary>
    public static implicit operator c__udf_ddlb_list(c__udf_ddlb_list_unicode other) {
        var ret = new c__udf_ddlb_list();
        ret.ws_status = (PBLong)other.ws_status;
        ret.ws_message = (PBString)other.ws_message;
        return ret;
    }
}

// END REGION
