/*
 * Holds one record of 106 permission and display settings: 105 string flags plus a single numeric
 * status, ws_status, which is the 17th field. Besides the defaults set on each field, the class
 * does three things: copies itself, builds itself from a PowerBuilder any value, and flattens
 * itself into an ordered any-array. The conversion operator and ToUnboundedAnyArray rely only on
 * field position, never on field names. The field order declared below is therefore the shared
 * contract among the field list, the conversion operator's indices and the Add sequence. Adding,
 * removing or reordering a field means changing all three in step, and Clone also needs a matching
 * line.
 */
using System;
using Sybase.PowerBuilder;

/// <summary>
/// The attribute ties the class to the PowerBuilder structure name traveller_security. The code
/// shown here never reads it.
/// </summary>
[PBGroup(@"traveller_security", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__traveller_security : PBStructure 
{
	/// <summary>
	/// Every field starts at its type's DefaultValue, so a fresh instance holds defaults until a
	/// conversion or an assignment replaces them. Declaration order sets the position of each
	/// field: allow_action is element 1, allow_request is element 2, and so on through element 106.
	/// </summary>
	public PBString allow_action = PBString.DefaultValue;
	public PBString allow_request = PBString.DefaultValue;
	public PBString allow_search = PBString.DefaultValue;
	public PBString allow_cpwd = PBString.DefaultValue;
	public PBString view_action = PBString.DefaultValue;
	public PBString view_request = PBString.DefaultValue;
	public PBString view_name = PBString.DefaultValue;
	public PBString view_address = PBString.DefaultValue;
	public PBString view_property = PBString.DefaultValue;
	/// <summary>
	/// Fields in the maint_ group run from element 10 here through element 16 at maint_udf. The
	/// group resumes at element 19 after the two ws_ fields and continues to element 28.
	/// </summary>
	public PBString maint_attachment = PBString.DefaultValue;
	public PBString maint_comment = PBString.DefaultValue;
	public PBString maint_new_request = PBString.DefaultValue;
	public PBString maint_new_action = PBString.DefaultValue;
	public PBString maint_comp_action = PBString.DefaultValue;
	public PBString maint_reassign_action = PBString.DefaultValue;
	public PBString maint_udf = PBString.DefaultValue;
	/// <summary>
	/// ws_status is the only PBLong in the record, at element 17. Both the conversion operator and
	/// ToUnboundedAnyArray treat this position differently from the other 105 string positions.
	/// </summary>
	public PBLong ws_status = PBLong.DefaultValue;
	/// <summary>
	/// ws_message sits at element 18, directly after the numeric status. From here on every element
	/// is a string again.
	/// </summary>
	public PBString ws_message = PBString.DefaultValue;
	public PBString maint_priority = PBString.DefaultValue;
	public PBString allow_settings = PBString.DefaultValue;
	public PBString maint_exclude = PBString.DefaultValue;
	public PBString maint_desc = PBString.DefaultValue;
	public PBString maint_recat = PBString.DefaultValue;
	public PBString maint_req_reopen = PBString.DefaultValue;
	public PBString maint_req_del = PBString.DefaultValue;
	public PBString maint_act_reopen = PBString.DefaultValue;
	public PBString maint_act_del = PBString.DefaultValue;
	public PBString maint_name_match = PBString.DefaultValue;
	/// <summary>
	/// view_comment is element 29. It is separate from maint_comment at element 11, delete_comment
	/// at element 31 and add_comment at element 47, and each one is copied and converted on its
	/// own.
	/// </summary>
	public PBString view_comment = PBString.DefaultValue;
	public PBString view_attachment = PBString.DefaultValue;
	public PBString delete_comment = PBString.DefaultValue;
	public PBString delete_attachment = PBString.DefaultValue;
	public PBString view_audit = PBString.DefaultValue;
	public PBString mod_udf = PBString.DefaultValue;
	public PBString exclude_pr_name = PBString.DefaultValue;
	/// <summary>
	/// show_reference_no is element 36. It is a different field from show_ref_no at element 79, so
	/// setting one leaves the other unchanged.
	/// </summary>
	public PBString show_reference_no = PBString.DefaultValue;
	public PBString view_request_show_actions = PBString.DefaultValue;
	public PBString view_documents = PBString.DefaultValue;
	public PBString view_notifications = PBString.DefaultValue;
	public PBString hide_customer_details = PBString.DefaultValue;
	public PBString my_pref_centre = PBString.DefaultValue;
	public PBString my_pref_how_received = PBString.DefaultValue;
	public PBString my_pref_availability = PBString.DefaultValue;
	/// <summary>
	/// show_count_only is element 44. It is distinct from count_only at element 72 and count_more
	/// at element 73.
	/// </summary>
	public PBString show_count_only = PBString.DefaultValue;
	/// <summary>
	/// show_request_type is element 45. It is distinct from show_req_type at element 94.
	/// </summary>
	public PBString show_request_type = PBString.DefaultValue;
	public PBString add_attach = PBString.DefaultValue;
	public PBString add_comment = PBString.DefaultValue;
	public PBString add_notification = PBString.DefaultValue;
	public PBString modify_name = PBString.DefaultValue;
	public PBString view_officer_details = PBString.DefaultValue;
	public PBString suspend_activate = PBString.DefaultValue;
	public PBString launch_prop_sys = PBString.DefaultValue;
	public PBString request_link = PBString.DefaultValue;
	/// <summary>
	/// This prefixed run of sixteen fields spans elements 54 through 69 and ends with
	/// outlook_calendar_map.
	/// </summary>
	public PBString outlook_merit_tab = PBString.DefaultValue;
	public PBString outlook_home = PBString.DefaultValue;
	public PBString outlook_new_request = PBString.DefaultValue;
	public PBString outlook_refresh = PBString.DefaultValue;
	public PBString outlook_reports = PBString.DefaultValue;
	public PBString outlook_current_tasks = PBString.DefaultValue;
	public PBString outlook_current_requests = PBString.DefaultValue;
	public PBString outlook_workdone_today = PBString.DefaultValue;
	public PBString outlook_search = PBString.DefaultValue;
	public PBString outlook_basic_search = PBString.DefaultValue;
	public PBString outlook_advanced_search = PBString.DefaultValue;
	public PBString outlook_auto_poll = PBString.DefaultValue;
	public PBString outlook_emails_received = PBString.DefaultValue;
	public PBString outlook_emails_sent = PBString.DefaultValue;
	public PBString outlook_calendar = PBString.DefaultValue;
	public PBString outlook_calendar_map = PBString.DefaultValue;
	public PBString create_request = PBString.DefaultValue;
	public PBString add_facility = PBString.DefaultValue;
	/// <summary>
	/// count_only is element 72. It is not the same field as show_count_only, which is element 44.
	/// </summary>
	public PBString count_only = PBString.DefaultValue;
	public PBString count_more = PBString.DefaultValue;
	public PBString link_names = PBString.DefaultValue;
	public PBString other_stats = PBString.DefaultValue;
	public PBString priority = PBString.DefaultValue;
	public PBString provider = PBString.DefaultValue;
	public PBString quick_request = PBString.DefaultValue;
	/// <summary>
	/// show_ref_no is element 79. It is independent of show_reference_no at element 36.
	/// </summary>
	public PBString show_ref_no = PBString.DefaultValue;
	public PBString save_more = PBString.DefaultValue;
	public PBString use_jaws = PBString.DefaultValue;
	public PBString show_name_type = PBString.DefaultValue;
	public PBString show_property_no = PBString.DefaultValue;
	public PBString show_workflow = PBString.DefaultValue;
	public PBString show_address_dets = PBString.DefaultValue;
	public PBString show_name_dets = PBString.DefaultValue;
	public PBString history = PBString.DefaultValue;
	public PBString show_gis = PBString.DefaultValue;
	public PBString disable_edms_link = PBString.DefaultValue;
	/// <summary>
	/// show_settings is element 90. It is separate from allow_settings at element 20 and
	/// show_site_settings at element 105.
	/// </summary>
	public PBString show_settings = PBString.DefaultValue;
	public PBString show_centre = PBString.DefaultValue;
	public PBString show_how_received = PBString.DefaultValue;
	public PBString show_input_date = PBString.DefaultValue;
	public PBString show_req_type = PBString.DefaultValue;
	public PBString allow_resubmit = PBString.DefaultValue;
	public PBString show_knowledge = PBString.DefaultValue;
	public PBString show_business = PBString.DefaultValue;
	public PBString allow_allocation = PBString.DefaultValue;
	public PBString show_messages = PBString.DefaultValue;
	public PBString show_bookings = PBString.DefaultValue;
	public PBString show_field_task = PBString.DefaultValue;
	public PBString show_report_list = PBString.DefaultValue;
	public PBString show_dash_board = PBString.DefaultValue;
	public PBString show_videos = PBString.DefaultValue;
	public PBString show_site_settings = PBString.DefaultValue;
	/// <summary>
	/// show_addr_desc is the last field, at element 106. Any new field appended after it becomes
	/// element 107 and needs matching lines in Clone, the conversion operator and
	/// ToUnboundedAnyArray.
	/// </summary>
	public PBString show_addr_desc = PBString.DefaultValue;

	/// <summary>
	/// The constructor has no body. Every field's starting value comes from its initializer above.
	/// </summary>
	public c__traveller_security() 
	{
	}

	/// <summary>
	/// Produces a copy of the record with the same values in every field.
	/// </summary>
	public override Object Clone()
	{
		// The base clone supplies an object of this runtime type, which is then cast back so its
		// fields can be set directly. Each following line assigns one field from this instance, in
		// declaration order.
		c__traveller_security cloned = (c__traveller_security) base.Clone();
		// Assigning every one of the 106 fields explicitly keeps the clone matching the source
		// field for field. A field without a line here keeps whatever base.Clone left in it.
		cloned.allow_action = this.allow_action;
		cloned.allow_request = this.allow_request;
		cloned.allow_search = this.allow_search;
		cloned.allow_cpwd = this.allow_cpwd;
		cloned.view_action = this.view_action;
		cloned.view_request = this.view_request;
		cloned.view_name = this.view_name;
		cloned.view_address = this.view_address;
		cloned.view_property = this.view_property;
		cloned.maint_attachment = this.maint_attachment;
		cloned.maint_comment = this.maint_comment;
		cloned.maint_new_request = this.maint_new_request;
		cloned.maint_new_action = this.maint_new_action;
		cloned.maint_comp_action = this.maint_comp_action;
		cloned.maint_reassign_action = this.maint_reassign_action;
		cloned.maint_udf = this.maint_udf;
		// The numeric ws_status is carried over the same way as the string fields. This is the one
		// PBLong assignment in the list.
		cloned.ws_status = this.ws_status;
		cloned.ws_message = this.ws_message;
		cloned.maint_priority = this.maint_priority;
		cloned.allow_settings = this.allow_settings;
		cloned.maint_exclude = this.maint_exclude;
		cloned.maint_desc = this.maint_desc;
		cloned.maint_recat = this.maint_recat;
		cloned.maint_req_reopen = this.maint_req_reopen;
		cloned.maint_req_del = this.maint_req_del;
		cloned.maint_act_reopen = this.maint_act_reopen;
		cloned.maint_act_del = this.maint_act_del;
		cloned.maint_name_match = this.maint_name_match;
		cloned.view_comment = this.view_comment;
		cloned.view_attachment = this.view_attachment;
		cloned.delete_comment = this.delete_comment;
		cloned.delete_attachment = this.delete_attachment;
		cloned.view_audit = this.view_audit;
		cloned.mod_udf = this.mod_udf;
		cloned.exclude_pr_name = this.exclude_pr_name;
		cloned.show_reference_no = this.show_reference_no;
		cloned.view_request_show_actions = this.view_request_show_actions;
		cloned.view_documents = this.view_documents;
		cloned.view_notifications = this.view_notifications;
		cloned.hide_customer_details = this.hide_customer_details;
		cloned.my_pref_centre = this.my_pref_centre;
		cloned.my_pref_how_received = this.my_pref_how_received;
		cloned.my_pref_availability = this.my_pref_availability;
		cloned.show_count_only = this.show_count_only;
		cloned.show_request_type = this.show_request_type;
		cloned.add_attach = this.add_attach;
		cloned.add_comment = this.add_comment;
		cloned.add_notification = this.add_notification;
		cloned.modify_name = this.modify_name;
		cloned.view_officer_details = this.view_officer_details;
		cloned.suspend_activate = this.suspend_activate;
		cloned.launch_prop_sys = this.launch_prop_sys;
		cloned.request_link = this.request_link;
		cloned.outlook_merit_tab = this.outlook_merit_tab;
		cloned.outlook_home = this.outlook_home;
		cloned.outlook_new_request = this.outlook_new_request;
		cloned.outlook_refresh = this.outlook_refresh;
		cloned.outlook_reports = this.outlook_reports;
		cloned.outlook_current_tasks = this.outlook_current_tasks;
		cloned.outlook_current_requests = this.outlook_current_requests;
		cloned.outlook_workdone_today = this.outlook_workdone_today;
		cloned.outlook_search = this.outlook_search;
		cloned.outlook_basic_search = this.outlook_basic_search;
		cloned.outlook_advanced_search = this.outlook_advanced_search;
		cloned.outlook_auto_poll = this.outlook_auto_poll;
		cloned.outlook_emails_received = this.outlook_emails_received;
		cloned.outlook_emails_sent = this.outlook_emails_sent;
		cloned.outlook_calendar = this.outlook_calendar;
		cloned.outlook_calendar_map = this.outlook_calendar_map;
		cloned.create_request = this.create_request;
		cloned.add_facility = this.add_facility;
		cloned.count_only = this.count_only;
		cloned.count_more = this.count_more;
		cloned.link_names = this.link_names;
		cloned.other_stats = this.other_stats;
		cloned.priority = this.priority;
		cloned.provider = this.provider;
		cloned.quick_request = this.quick_request;
		cloned.show_ref_no = this.show_ref_no;
		cloned.save_more = this.save_more;
		cloned.use_jaws = this.use_jaws;
		cloned.show_name_type = this.show_name_type;
		cloned.show_property_no = this.show_property_no;
		cloned.show_workflow = this.show_workflow;
		cloned.show_address_dets = this.show_address_dets;
		cloned.show_name_dets = this.show_name_dets;
		cloned.history = this.history;
		cloned.show_gis = this.show_gis;
		cloned.disable_edms_link = this.disable_edms_link;
		cloned.show_settings = this.show_settings;
		cloned.show_centre = this.show_centre;
		cloned.show_how_received = this.show_how_received;
		cloned.show_input_date = this.show_input_date;
		cloned.show_req_type = this.show_req_type;
		cloned.allow_resubmit = this.allow_resubmit;
		cloned.show_knowledge = this.show_knowledge;
		cloned.show_business = this.show_business;
		cloned.allow_allocation = this.allow_allocation;
		cloned.show_messages = this.show_messages;
		cloned.show_bookings = this.show_bookings;
		cloned.show_field_task = this.show_field_task;
		cloned.show_report_list = this.show_report_list;
		cloned.show_dash_board = this.show_dash_board;
		cloned.show_videos = this.show_videos;
		cloned.show_site_settings = this.show_site_settings;
		// The final assignment covers show_addr_desc, element 106. After it, all fields of the
		// clone match the source.
		cloned.show_addr_desc = this.show_addr_desc;
		// The result is returned typed as Object, as the override requires. Callers cast it back
		// to c__traveller_security.
		return cloned;
	}

	/// <summary>
	/// Converts a PowerBuilder any value into this structure and accepts two shapes of input. The
	/// first is an unbounded array, whose elements are mapped by position onto the fields. The
	/// second is a value that already is this structure, which is returned through a plain cast.
	/// The array path is the one that creates a new object.
	/// </summary>
	public static explicit operator c__traveller_security(PBAny v)
	{
		// The type test on v.Value picks the path. An unbounded array is unpacked element by
		// element. Any other value goes to the direct cast in the else branch.
		if (v.Value is PBUnboundedArray) {
			// Casting through PBArray first turns the any wrapper into the unbounded array type,
			// so indexed access is available. The original any value is not modified.
			PBUnboundedArray arr = (PBUnboundedArray) (PBArray) v;
			// The new instance starts with every field at its default. Each line below then
			// overwrites exactly one field from one array element.
			c__traveller_security stru = new c__traveller_security();
			// Indexing is 1-based: element n fills the nth declared field. For example, arr[1]
			// fills allow_action and arr[54] fills outlook_merit_tab. The source must hold its
			// values in this exact order, because names play no part in the mapping.
			stru.allow_action = (PBString) (PBAny) arr[1];
			stru.allow_request = (PBString) (PBAny) arr[2];
			stru.allow_search = (PBString) (PBAny) arr[3];
			stru.allow_cpwd = (PBString) (PBAny) arr[4];
			stru.view_action = (PBString) (PBAny) arr[5];
			stru.view_request = (PBString) (PBAny) arr[6];
			stru.view_name = (PBString) (PBAny) arr[7];
			stru.view_address = (PBString) (PBAny) arr[8];
			stru.view_property = (PBString) (PBAny) arr[9];
			stru.maint_attachment = (PBString) (PBAny) arr[10];
			stru.maint_comment = (PBString) (PBAny) arr[11];
			stru.maint_new_request = (PBString) (PBAny) arr[12];
			stru.maint_new_action = (PBString) (PBAny) arr[13];
			stru.maint_comp_action = (PBString) (PBAny) arr[14];
			stru.maint_reassign_action = (PBString) (PBAny) arr[15];
			stru.maint_udf = (PBString) (PBAny) arr[16];
			// Element 17 is read as PBLong, and every other element is read as PBString. The array
			// is therefore expected to hold a numeric value at position 17 and string values
			// elsewhere.
			stru.ws_status = (PBLong) (PBAny) arr[17];
			// Element 18 returns to string reads with ws_message. The remaining elements up to 106
			// are all read as strings.
			stru.ws_message = (PBString) (PBAny) arr[18];
			stru.maint_priority = (PBString) (PBAny) arr[19];
			stru.allow_settings = (PBString) (PBAny) arr[20];
			stru.maint_exclude = (PBString) (PBAny) arr[21];
			stru.maint_desc = (PBString) (PBAny) arr[22];
			stru.maint_recat = (PBString) (PBAny) arr[23];
			stru.maint_req_reopen = (PBString) (PBAny) arr[24];
			stru.maint_req_del = (PBString) (PBAny) arr[25];
			stru.maint_act_reopen = (PBString) (PBAny) arr[26];
			stru.maint_act_del = (PBString) (PBAny) arr[27];
			stru.maint_name_match = (PBString) (PBAny) arr[28];
			stru.view_comment = (PBString) (PBAny) arr[29];
			stru.view_attachment = (PBString) (PBAny) arr[30];
			stru.delete_comment = (PBString) (PBAny) arr[31];
			stru.delete_attachment = (PBString) (PBAny) arr[32];
			stru.view_audit = (PBString) (PBAny) arr[33];
			stru.mod_udf = (PBString) (PBAny) arr[34];
			stru.exclude_pr_name = (PBString) (PBAny) arr[35];
			stru.show_reference_no = (PBString) (PBAny) arr[36];
			stru.view_request_show_actions = (PBString) (PBAny) arr[37];
			stru.view_documents = (PBString) (PBAny) arr[38];
			stru.view_notifications = (PBString) (PBAny) arr[39];
			stru.hide_customer_details = (PBString) (PBAny) arr[40];
			stru.my_pref_centre = (PBString) (PBAny) arr[41];
			stru.my_pref_how_received = (PBString) (PBAny) arr[42];
			stru.my_pref_availability = (PBString) (PBAny) arr[43];
			stru.show_count_only = (PBString) (PBAny) arr[44];
			stru.show_request_type = (PBString) (PBAny) arr[45];
			stru.add_attach = (PBString) (PBAny) arr[46];
			stru.add_comment = (PBString) (PBAny) arr[47];
			stru.add_notification = (PBString) (PBAny) arr[48];
			stru.modify_name = (PBString) (PBAny) arr[49];
			stru.view_officer_details = (PBString) (PBAny) arr[50];
			stru.suspend_activate = (PBString) (PBAny) arr[51];
			stru.launch_prop_sys = (PBString) (PBAny) arr[52];
			stru.request_link = (PBString) (PBAny) arr[53];
			stru.outlook_merit_tab = (PBString) (PBAny) arr[54];
			stru.outlook_home = (PBString) (PBAny) arr[55];
			stru.outlook_new_request = (PBString) (PBAny) arr[56];
			stru.outlook_refresh = (PBString) (PBAny) arr[57];
			stru.outlook_reports = (PBString) (PBAny) arr[58];
			stru.outlook_current_tasks = (PBString) (PBAny) arr[59];
			stru.outlook_current_requests = (PBString) (PBAny) arr[60];
			stru.outlook_workdone_today = (PBString) (PBAny) arr[61];
			stru.outlook_search = (PBString) (PBAny) arr[62];
			stru.outlook_basic_search = (PBString) (PBAny) arr[63];
			stru.outlook_advanced_search = (PBString) (PBAny) arr[64];
			stru.outlook_auto_poll = (PBString) (PBAny) arr[65];
			stru.outlook_emails_received = (PBString) (PBAny) arr[66];
			stru.outlook_emails_sent = (PBString) (PBAny) arr[67];
			stru.outlook_calendar = (PBString) (PBAny) arr[68];
			stru.outlook_calendar_map = (PBString) (PBAny) arr[69];
			stru.create_request = (PBString) (PBAny) arr[70];
			stru.add_facility = (PBString) (PBAny) arr[71];
			stru.count_only = (PBString) (PBAny) arr[72];
			stru.count_more = (PBString) (PBAny) arr[73];
			stru.link_names = (PBString) (PBAny) arr[74];
			stru.other_stats = (PBString) (PBAny) arr[75];
			stru.priority = (PBString) (PBAny) arr[76];
			stru.provider = (PBString) (PBAny) arr[77];
			stru.quick_request = (PBString) (PBAny) arr[78];
			stru.show_ref_no = (PBString) (PBAny) arr[79];
			stru.save_more = (PBString) (PBAny) arr[80];
			stru.use_jaws = (PBString) (PBAny) arr[81];
			stru.show_name_type = (PBString) (PBAny) arr[82];
			stru.show_property_no = (PBString) (PBAny) arr[83];
			stru.show_workflow = (PBString) (PBAny) arr[84];
			stru.show_address_dets = (PBString) (PBAny) arr[85];
			stru.show_name_dets = (PBString) (PBAny) arr[86];
			stru.history = (PBString) (PBAny) arr[87];
			stru.show_gis = (PBString) (PBAny) arr[88];
			stru.disable_edms_link = (PBString) (PBAny) arr[89];
			stru.show_settings = (PBString) (PBAny) arr[90];
			stru.show_centre = (PBString) (PBAny) arr[91];
			stru.show_how_received = (PBString) (PBAny) arr[92];
			stru.show_input_date = (PBString) (PBAny) arr[93];
			stru.show_req_type = (PBString) (PBAny) arr[94];
			stru.allow_resubmit = (PBString) (PBAny) arr[95];
			stru.show_knowledge = (PBString) (PBAny) arr[96];
			stru.show_business = (PBString) (PBAny) arr[97];
			stru.allow_allocation = (PBString) (PBAny) arr[98];
			stru.show_messages = (PBString) (PBAny) arr[99];
			stru.show_bookings = (PBString) (PBAny) arr[100];
			stru.show_field_task = (PBString) (PBAny) arr[101];
			stru.show_report_list = (PBString) (PBAny) arr[102];
			stru.show_dash_board = (PBString) (PBAny) arr[103];
			stru.show_videos = (PBString) (PBAny) arr[104];
			stru.show_site_settings = (PBString) (PBAny) arr[105];
			// arr[106] is the highest index read. Elements beyond 106 are ignored, so the source
			// must contain at least indices 1 through 106 for every field to be filled.
			stru.show_addr_desc = (PBString) (PBAny) arr[106];
			// The filled instance is returned as a new object. The source array is read but never
			// written.
			return stru;
		}
		else {
			// This branch creates no new object. It returns the wrapped value itself, cast to this
			// structure type.
			return (c__traveller_security) v.Value;
		}
	}

	/// <summary>
	/// Flattens the record into an ordered any-array, producing the positional form that the
	/// conversion operator reads.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// The array starts empty and grows by one entry per Add. The call order alone therefore
		// decides each field's position.
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		// allow_action is added first, matching arr[1] in the conversion operator. Each later Add
		// lines up with the next index in the same sequence.
		arr.Add(new PBAny(allow_action));
		arr.Add(new PBAny(allow_request));
		arr.Add(new PBAny(allow_search));
		arr.Add(new PBAny(allow_cpwd));
		arr.Add(new PBAny(view_action));
		arr.Add(new PBAny(view_request));
		arr.Add(new PBAny(view_name));
		arr.Add(new PBAny(view_address));
		arr.Add(new PBAny(view_property));
		arr.Add(new PBAny(maint_attachment));
		arr.Add(new PBAny(maint_comment));
		arr.Add(new PBAny(maint_new_request));
		arr.Add(new PBAny(maint_new_action));
		arr.Add(new PBAny(maint_comp_action));
		arr.Add(new PBAny(maint_reassign_action));
		arr.Add(new PBAny(maint_udf));
		// ws_status is wrapped as an any like the strings are. Here the numeric field becomes the
		// 17th entry, matching the PBLong read of arr[17].
		arr.Add(new PBAny(ws_status));
		// ws_message follows as the 18th entry, in step with the operator's read of arr[18].
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(maint_priority));
		arr.Add(new PBAny(allow_settings));
		arr.Add(new PBAny(maint_exclude));
		arr.Add(new PBAny(maint_desc));
		arr.Add(new PBAny(maint_recat));
		arr.Add(new PBAny(maint_req_reopen));
		arr.Add(new PBAny(maint_req_del));
		arr.Add(new PBAny(maint_act_reopen));
		arr.Add(new PBAny(maint_act_del));
		arr.Add(new PBAny(maint_name_match));
		arr.Add(new PBAny(view_comment));
		arr.Add(new PBAny(view_attachment));
		arr.Add(new PBAny(delete_comment));
		arr.Add(new PBAny(delete_attachment));
		arr.Add(new PBAny(view_audit));
		arr.Add(new PBAny(mod_udf));
		arr.Add(new PBAny(exclude_pr_name));
		arr.Add(new PBAny(show_reference_no));
		arr.Add(new PBAny(view_request_show_actions));
		arr.Add(new PBAny(view_documents));
		arr.Add(new PBAny(view_notifications));
		arr.Add(new PBAny(hide_customer_details));
		arr.Add(new PBAny(my_pref_centre));
		arr.Add(new PBAny(my_pref_how_received));
		arr.Add(new PBAny(my_pref_availability));
		arr.Add(new PBAny(show_count_only));
		arr.Add(new PBAny(show_request_type));
		arr.Add(new PBAny(add_attach));
		arr.Add(new PBAny(add_comment));
		arr.Add(new PBAny(add_notification));
		arr.Add(new PBAny(modify_name));
		arr.Add(new PBAny(view_officer_details));
		arr.Add(new PBAny(suspend_activate));
		arr.Add(new PBAny(launch_prop_sys));
		arr.Add(new PBAny(request_link));
		// outlook_merit_tab is the 54th entry, the same position the conversion operator reads
		// from arr[54].
		arr.Add(new PBAny(outlook_merit_tab));
		arr.Add(new PBAny(outlook_home));
		arr.Add(new PBAny(outlook_new_request));
		arr.Add(new PBAny(outlook_refresh));
		arr.Add(new PBAny(outlook_reports));
		arr.Add(new PBAny(outlook_current_tasks));
		arr.Add(new PBAny(outlook_current_requests));
		arr.Add(new PBAny(outlook_workdone_today));
		arr.Add(new PBAny(outlook_search));
		arr.Add(new PBAny(outlook_basic_search));
		arr.Add(new PBAny(outlook_advanced_search));
		arr.Add(new PBAny(outlook_auto_poll));
		arr.Add(new PBAny(outlook_emails_received));
		arr.Add(new PBAny(outlook_emails_sent));
		arr.Add(new PBAny(outlook_calendar));
		arr.Add(new PBAny(outlook_calendar_map));
		arr.Add(new PBAny(create_request));
		arr.Add(new PBAny(add_facility));
		arr.Add(new PBAny(count_only));
		arr.Add(new PBAny(count_more));
		arr.Add(new PBAny(link_names));
		arr.Add(new PBAny(other_stats));
		arr.Add(new PBAny(priority));
		arr.Add(new PBAny(provider));
		arr.Add(new PBAny(quick_request));
		arr.Add(new PBAny(show_ref_no));
		arr.Add(new PBAny(save_more));
		arr.Add(new PBAny(use_jaws));
		arr.Add(new PBAny(show_name_type));
		arr.Add(new PBAny(show_property_no));
		arr.Add(new PBAny(show_workflow));
		arr.Add(new PBAny(show_address_dets));
		arr.Add(new PBAny(show_name_dets));
		arr.Add(new PBAny(history));
		arr.Add(new PBAny(show_gis));
		arr.Add(new PBAny(disable_edms_link));
		arr.Add(new PBAny(show_settings));
		arr.Add(new PBAny(show_centre));
		arr.Add(new PBAny(show_how_received));
		arr.Add(new PBAny(show_input_date));
		arr.Add(new PBAny(show_req_type));
		arr.Add(new PBAny(allow_resubmit));
		arr.Add(new PBAny(show_knowledge));
		arr.Add(new PBAny(show_business));
		arr.Add(new PBAny(allow_allocation));
		arr.Add(new PBAny(show_messages));
		arr.Add(new PBAny(show_bookings));
		arr.Add(new PBAny(show_field_task));
		arr.Add(new PBAny(show_report_list));
		arr.Add(new PBAny(show_dash_board));
		arr.Add(new PBAny(show_videos));
		arr.Add(new PBAny(show_site_settings));
		// show_addr_desc is added last, as the 106th entry, matching the operator's read of
		// arr[106].
		arr.Add(new PBAny(show_addr_desc));
		// The returned array holds all 106 values wrapped as any values, in declaration order. No
		// field names are stored, so a reader must rely on position alone.
		return arr;
	}
}
