/*
 * Defines a flat value type that mirrors c__traveller_security field for field, using plain .NET
 * string and int fields where that type uses the PowerBuilder PBString and PBLong types. The
 * StructLayout attribute fixes how the struct is laid out when it is marshaled through
 * System.Runtime.InteropServices. Two implicit conversion operators copy every field between the
 * two representations: one converts each value to string or int, the other converts each back to
 * PBString or PBLong. The struct holds no logic beyond these copies, so the field list and both
 * operator bodies must stay in step whenever a member is added, removed or renamed.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout keeps the fields in declaration order when the struct is marshaled, and Pack=1
/// places each field with no alignment padding, so moving, inserting or removing a field changes
/// the marshaled layout that any native or interop consumer sees. StructLayoutAttribute's CharSet
/// is left at its default, which governs how the string fields are marshaled.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__traveller_security_ansi
{
    /// <summary>
    /// Every field after this one is a string except ws_status, and each keeps its position in the
    /// sequence for the layout above; the conversion operators below copy them by name, not by
    /// position.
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
    /// The only non-string field in the struct. The first operator reads it with an int cast and
    /// the second writes it back as PBLong, so its conversion path differs from every other member
    /// and needs separate care if its type changes.
    /// </summary>
    public int ws_status;

    /// <summary>
    /// Placed between ws_status and maint_priority; with sequential layout this position is part of
    /// the struct's shape, so it cannot be regrouped with the other string fields without changing
    /// the layout.
    /// </summary>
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

    /// <summary>
    /// Like the fields before it, this is copied by name in both operators, so a field added
    /// anywhere in this list needs one line in each operator body or it stays at its default value
    /// after conversion.
    /// </summary>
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

    /// <summary>
    /// Last field of the layout. Any new field appended after it must also be added to both
    /// operator bodies and must exist under the same name on c__traveller_security, or neither
    /// operator will compile.
    /// </summary>
    public string show_addr_desc;

    /// <summary>
    /// Being implicit, this operator runs whenever a c__traveller_security value is assigned or
    /// passed where this struct is expected, with no cast at the call site. It builds a fresh
    /// struct and copies the source's members one by one.
    /// </summary>
    static public implicit operator c__traveller_security_ansi (c__traveller_security other)
    {
        // new on a struct starts with every string field null and ws_status at 0; each of those
        // defaults is then overwritten because all fields are assigned below.
        c__traveller_security_ansi ls_ret = new c__traveller_security_ansi();

        // Each string member is read through an explicit cast to string, so the result depends on
        // the string conversion c__traveller_security's member type provides; the assignments
        // follow the struct's declaration order, which makes a missing field easy to spot by
        // comparing the two lists side by side.
        ls_ret.allow_action = (string)other.allow_action;
        ls_ret.allow_request = (string)other.allow_request;
        ls_ret.allow_search = (string)other.allow_search;
        ls_ret.allow_cpwd = (string)other.allow_cpwd;
        ls_ret.view_action = (string)other.view_action;
        ls_ret.view_request = (string)other.view_request;
        ls_ret.view_name = (string)other.view_name;
        ls_ret.view_address = (string)other.view_address;
        ls_ret.view_property = (string)other.view_property;
        ls_ret.maint_attachment = (string)other.maint_attachment;
        ls_ret.maint_comment = (string)other.maint_comment;
        ls_ret.maint_new_request = (string)other.maint_new_request;
        ls_ret.maint_new_action = (string)other.maint_new_action;
        ls_ret.maint_comp_action = (string)other.maint_comp_action;
        ls_ret.maint_reassign_action = (string)other.maint_reassign_action;
        ls_ret.maint_udf = (string)other.maint_udf;
        // ws_status is the one member read with an int cast instead of a string cast, matching its
        // declared type in this struct.
        ls_ret.ws_status = (int)other.ws_status;
        ls_ret.ws_message = (string)other.ws_message;
        ls_ret.maint_priority = (string)other.maint_priority;
        ls_ret.allow_settings = (string)other.allow_settings;
        ls_ret.maint_exclude = (string)other.maint_exclude;
        ls_ret.maint_desc = (string)other.maint_desc;
        ls_ret.maint_recat = (string)other.maint_recat;
        ls_ret.maint_req_reopen = (string)other.maint_req_reopen;
        ls_ret.maint_req_del = (string)other.maint_req_del;
        ls_ret.maint_act_reopen = (string)other.maint_act_reopen;
        ls_ret.maint_act_del = (string)other.maint_act_del;
        ls_ret.maint_name_match = (string)other.maint_name_match;
        ls_ret.view_comment = (string)other.view_comment;
        ls_ret.view_attachment = (string)other.view_attachment;
        ls_ret.delete_comment = (string)other.delete_comment;
        ls_ret.delete_attachment = (string)other.delete_attachment;
        ls_ret.view_audit = (string)other.view_audit;
        ls_ret.mod_udf = (string)other.mod_udf;
        ls_ret.exclude_pr_name = (string)other.exclude_pr_name;
        // show_reference_no and show_ref_no further down are two distinct fields, each copied from
        // its own member of the same name, so neither can stand in for the other.
        ls_ret.show_reference_no = (string)other.show_reference_no;
        ls_ret.view_request_show_actions = (string)other.view_request_show_actions;
        ls_ret.view_documents = (string)other.view_documents;
        ls_ret.view_notifications = (string)other.view_notifications;
        ls_ret.hide_customer_details = (string)other.hide_customer_details;
        ls_ret.my_pref_centre = (string)other.my_pref_centre;
        ls_ret.my_pref_how_received = (string)other.my_pref_how_received;
        ls_ret.my_pref_availability = (string)other.my_pref_availability;
        // show_count_only and count_only are separate members and are copied separately; the same
        // holds for show_request_type and show_req_type.
        ls_ret.show_count_only = (string)other.show_count_only;
        ls_ret.show_request_type = (string)other.show_request_type;
        ls_ret.add_attach = (string)other.add_attach;
        ls_ret.add_comment = (string)other.add_comment;
        ls_ret.add_notification = (string)other.add_notification;
        ls_ret.modify_name = (string)other.modify_name;
        ls_ret.view_officer_details = (string)other.view_officer_details;
        ls_ret.suspend_activate = (string)other.suspend_activate;
        ls_ret.launch_prop_sys = (string)other.launch_prop_sys;
        ls_ret.request_link = (string)other.request_link;
        ls_ret.outlook_merit_tab = (string)other.outlook_merit_tab;
        ls_ret.outlook_home = (string)other.outlook_home;
        ls_ret.outlook_new_request = (string)other.outlook_new_request;
        ls_ret.outlook_refresh = (string)other.outlook_refresh;
        ls_ret.outlook_reports = (string)other.outlook_reports;
        ls_ret.outlook_current_tasks = (string)other.outlook_current_tasks;
        ls_ret.outlook_current_requests = (string)other.outlook_current_requests;
        ls_ret.outlook_workdone_today = (string)other.outlook_workdone_today;
        ls_ret.outlook_search = (string)other.outlook_search;
        ls_ret.outlook_basic_search = (string)other.outlook_basic_search;
        ls_ret.outlook_advanced_search = (string)other.outlook_advanced_search;
        ls_ret.outlook_auto_poll = (string)other.outlook_auto_poll;
        ls_ret.outlook_emails_received = (string)other.outlook_emails_received;
        ls_ret.outlook_emails_sent = (string)other.outlook_emails_sent;
        ls_ret.outlook_calendar = (string)other.outlook_calendar;
        ls_ret.outlook_calendar_map = (string)other.outlook_calendar_map;
        ls_ret.create_request = (string)other.create_request;
        ls_ret.add_facility = (string)other.add_facility;
        ls_ret.count_only = (string)other.count_only;
        ls_ret.count_more = (string)other.count_more;
        ls_ret.link_names = (string)other.link_names;
        ls_ret.other_stats = (string)other.other_stats;
        ls_ret.priority = (string)other.priority;
        ls_ret.provider = (string)other.provider;
        ls_ret.quick_request = (string)other.quick_request;
        ls_ret.show_ref_no = (string)other.show_ref_no;
        ls_ret.save_more = (string)other.save_more;
        ls_ret.use_jaws = (string)other.use_jaws;
        ls_ret.show_name_type = (string)other.show_name_type;
        ls_ret.show_property_no = (string)other.show_property_no;
        ls_ret.show_workflow = (string)other.show_workflow;
        ls_ret.show_address_dets = (string)other.show_address_dets;
        ls_ret.show_name_dets = (string)other.show_name_dets;
        ls_ret.history = (string)other.history;
        ls_ret.show_gis = (string)other.show_gis;
        ls_ret.disable_edms_link = (string)other.disable_edms_link;
        ls_ret.show_settings = (string)other.show_settings;
        ls_ret.show_centre = (string)other.show_centre;
        ls_ret.show_how_received = (string)other.show_how_received;
        ls_ret.show_input_date = (string)other.show_input_date;
        ls_ret.show_req_type = (string)other.show_req_type;
        ls_ret.allow_resubmit = (string)other.allow_resubmit;
        ls_ret.show_knowledge = (string)other.show_knowledge;
        ls_ret.show_business = (string)other.show_business;
        ls_ret.allow_allocation = (string)other.allow_allocation;
        ls_ret.show_messages = (string)other.show_messages;
        ls_ret.show_bookings = (string)other.show_bookings;
        ls_ret.show_field_task = (string)other.show_field_task;
        ls_ret.show_report_list = (string)other.show_report_list;
        ls_ret.show_dash_board = (string)other.show_dash_board;
        ls_ret.show_videos = (string)other.show_videos;
        ls_ret.show_site_settings = (string)other.show_site_settings;
        // Last assignment; it matches the last declared field, so every member of the struct has
        // been set before the value is returned.
        ls_ret.show_addr_desc = (string)other.show_addr_desc;

        // The struct is returned by value, so the caller receives its own copy of all field values
        // set above.
        return ls_ret;
    }

    /// <summary>
    /// The reverse implicit conversion, which runs whenever this struct is assigned or passed where
    /// c__traveller_security is expected. Together with the operator above it allows values to move
    /// in both directions without explicit casts.
    /// </summary>
    static public implicit operator c__traveller_security (c__traveller_security_ansi other)
    {
        // Creates the PowerBuilder-typed target whose members are then filled from this struct;
        // any member of c__traveller_security that has no matching line below keeps whatever value
        // its construction gives it.
        c__traveller_security ls_ret = new c__traveller_security();

        // Each string field is converted with an explicit cast to PBString before assignment, so
        // the result depends on the conversion the Sybase.PowerBuilder library defines for string
        // to PBString, including how it treats a null field.
        ls_ret.allow_action = (PBString)other.allow_action;
        ls_ret.allow_request = (PBString)other.allow_request;
        ls_ret.allow_search = (PBString)other.allow_search;
        ls_ret.allow_cpwd = (PBString)other.allow_cpwd;
        ls_ret.view_action = (PBString)other.view_action;
        ls_ret.view_request = (PBString)other.view_request;
        ls_ret.view_name = (PBString)other.view_name;
        ls_ret.view_address = (PBString)other.view_address;
        ls_ret.view_property = (PBString)other.view_property;
        ls_ret.maint_attachment = (PBString)other.maint_attachment;
        ls_ret.maint_comment = (PBString)other.maint_comment;
        ls_ret.maint_new_request = (PBString)other.maint_new_request;
        ls_ret.maint_new_action = (PBString)other.maint_new_action;
        ls_ret.maint_comp_action = (PBString)other.maint_comp_action;
        ls_ret.maint_reassign_action = (PBString)other.maint_reassign_action;
        ls_ret.maint_udf = (PBString)other.maint_udf;
        // ws_status goes back through PBLong instead of PBString, mirroring the int cast used for
        // the same member in the first operator.
        ls_ret.ws_status = (PBLong)other.ws_status;
        ls_ret.ws_message = (PBString)other.ws_message;
        ls_ret.maint_priority = (PBString)other.maint_priority;
        ls_ret.allow_settings = (PBString)other.allow_settings;
        ls_ret.maint_exclude = (PBString)other.maint_exclude;
        ls_ret.maint_desc = (PBString)other.maint_desc;
        ls_ret.maint_recat = (PBString)other.maint_recat;
        ls_ret.maint_req_reopen = (PBString)other.maint_req_reopen;
        ls_ret.maint_req_del = (PBString)other.maint_req_del;
        ls_ret.maint_act_reopen = (PBString)other.maint_act_reopen;
        ls_ret.maint_act_del = (PBString)other.maint_act_del;
        ls_ret.maint_name_match = (PBString)other.maint_name_match;
        ls_ret.view_comment = (PBString)other.view_comment;
        ls_ret.view_attachment = (PBString)other.view_attachment;
        ls_ret.delete_comment = (PBString)other.delete_comment;
        ls_ret.delete_attachment = (PBString)other.delete_attachment;
        ls_ret.view_audit = (PBString)other.view_audit;
        ls_ret.mod_udf = (PBString)other.mod_udf;
        ls_ret.exclude_pr_name = (PBString)other.exclude_pr_name;
        // show_reference_no is written here and show_ref_no later on; the two stay independent in
        // this direction as well.
        ls_ret.show_reference_no = (PBString)other.show_reference_no;
        ls_ret.view_request_show_actions = (PBString)other.view_request_show_actions;
        ls_ret.view_documents = (PBString)other.view_documents;
        ls_ret.view_notifications = (PBString)other.view_notifications;
        ls_ret.hide_customer_details = (PBString)other.hide_customer_details;
        ls_ret.my_pref_centre = (PBString)other.my_pref_centre;
        ls_ret.my_pref_how_received = (PBString)other.my_pref_how_received;
        ls_ret.my_pref_availability = (PBString)other.my_pref_availability;
        ls_ret.show_count_only = (PBString)other.show_count_only;
        ls_ret.show_request_type = (PBString)other.show_request_type;
        ls_ret.add_attach = (PBString)other.add_attach;
        ls_ret.add_comment = (PBString)other.add_comment;
        ls_ret.add_notification = (PBString)other.add_notification;
        ls_ret.modify_name = (PBString)other.modify_name;
        ls_ret.view_officer_details = (PBString)other.view_officer_details;
        ls_ret.suspend_activate = (PBString)other.suspend_activate;
        ls_ret.launch_prop_sys = (PBString)other.launch_prop_sys;
        ls_ret.request_link = (PBString)other.request_link;
        ls_ret.outlook_merit_tab = (PBString)other.outlook_merit_tab;
        ls_ret.outlook_home = (PBString)other.outlook_home;
        ls_ret.outlook_new_request = (PBString)other.outlook_new_request;
        ls_ret.outlook_refresh = (PBString)other.outlook_refresh;
        ls_ret.outlook_reports = (PBString)other.outlook_reports;
        ls_ret.outlook_current_tasks = (PBString)other.outlook_current_tasks;
        ls_ret.outlook_current_requests = (PBString)other.outlook_current_requests;
        ls_ret.outlook_workdone_today = (PBString)other.outlook_workdone_today;
        ls_ret.outlook_search = (PBString)other.outlook_search;
        ls_ret.outlook_basic_search = (PBString)other.outlook_basic_search;
        ls_ret.outlook_advanced_search = (PBString)other.outlook_advanced_search;
        ls_ret.outlook_auto_poll = (PBString)other.outlook_auto_poll;
        ls_ret.outlook_emails_received = (PBString)other.outlook_emails_received;
        ls_ret.outlook_emails_sent = (PBString)other.outlook_emails_sent;
        ls_ret.outlook_calendar = (PBString)other.outlook_calendar;
        ls_ret.outlook_calendar_map = (PBString)other.outlook_calendar_map;
        ls_ret.create_request = (PBString)other.create_request;
        ls_ret.add_facility = (PBString)other.add_facility;
        // count_only is assigned separately from show_count_only near the top of the list, so each
        // value lands in its own member.
        ls_ret.count_only = (PBString)other.count_only;
        ls_ret.count_more = (PBString)other.count_more;
        ls_ret.link_names = (PBString)other.link_names;
        ls_ret.other_stats = (PBString)other.other_stats;
        ls_ret.priority = (PBString)other.priority;
        ls_ret.provider = (PBString)other.provider;
        ls_ret.quick_request = (PBString)other.quick_request;
        ls_ret.show_ref_no = (PBString)other.show_ref_no;
        ls_ret.save_more = (PBString)other.save_more;
        ls_ret.use_jaws = (PBString)other.use_jaws;
        ls_ret.show_name_type = (PBString)other.show_name_type;
        ls_ret.show_property_no = (PBString)other.show_property_no;
        ls_ret.show_workflow = (PBString)other.show_workflow;
        ls_ret.show_address_dets = (PBString)other.show_address_dets;
        ls_ret.show_name_dets = (PBString)other.show_name_dets;
        ls_ret.history = (PBString)other.history;
        ls_ret.show_gis = (PBString)other.show_gis;
        ls_ret.disable_edms_link = (PBString)other.disable_edms_link;
        ls_ret.show_settings = (PBString)other.show_settings;
        ls_ret.show_centre = (PBString)other.show_centre;
        ls_ret.show_how_received = (PBString)other.show_how_received;
        ls_ret.show_input_date = (PBString)other.show_input_date;
        ls_ret.show_req_type = (PBString)other.show_req_type;
        ls_ret.allow_resubmit = (PBString)other.allow_resubmit;
        ls_ret.show_knowledge = (PBString)other.show_knowledge;
        ls_ret.show_business = (PBString)other.show_business;
        ls_ret.allow_allocation = (PBString)other.allow_allocation;
        ls_ret.show_messages = (PBString)other.show_messages;
        ls_ret.show_bookings = (PBString)other.show_bookings;
        ls_ret.show_field_task = (PBString)other.show_field_task;
        ls_ret.show_report_list = (PBString)other.show_report_list;
        ls_ret.show_dash_board = (PBString)other.show_dash_board;
        ls_ret.show_videos = (PBString)other.show_videos;
        ls_ret.show_site_settings = (PBString)other.show_site_settings;
        // Final assignment, covering the last declared field and keeping this operator's list the
        // same length and order as the first operator's.
        ls_ret.show_addr_desc = (PBString)other.show_addr_desc;

        // Returns the filled target; callers that convert a struct back this way get members whose
        // values came from the string and int fields above, converted through PBString and PBLong.
        return ls_ret;
    }
}
