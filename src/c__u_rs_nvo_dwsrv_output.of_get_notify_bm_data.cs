/*
 * Builds the text of one named bookmark field for a request notification and returns it as a
 * string. It first gathers every value it might need: row 1 of i_ds_req_details, embedded SELECTs
 * through the application's sqlca, and helper functions for texts, other names, addresses, states
 * and the latest action note. It then picks one value by comparing a_field with a fixed list. Most
 * null or empty values become a single space, and later tests compare against that space. Address
 * parts live in instance istr_ fields that this method blanks and may overwrite, so those changes
 * outlast the call.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_dwsrv_output : PBNonVisualObject {

	/// <summary>
	/// Returns the value for field a_field, or ls_data's default when no branch matches or a branch
	/// sets nothing. a_req_id drives the datastore read and most lookups. A positive a_name_id
	/// replaces the client name and contact details. a_act_id is used only by the "act_officer"
	/// branch. Every lookup runs on every call, whatever field is asked for, so the work done
	/// hardly depends on a_field; only the user-defined and "act_officer" branches add more.
	/// </summary>
	[PBFunctionAttribute("of_get_notify_bm_data", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual PBString of_get_notify_bm_data( PBLong a_req_id, PBLong a_name_id, PBString a_field, PBLong a_act_id ) {
		PBLong ll_address = PBLong.DefaultValue, ll_location = PBLong.DefaultValue;
		PBLong ll_name_id = PBLong.DefaultValue;
		PBLong ll_propno = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		// The ls_, ll_, ldt_ and lb_ variables are locals that start from their defaults on each
		// call. The object state this method reads is i_ds_req_details and the istr_ fields, and
		// the istr_ fields are also written.
		PBString ls_data = PBString.DefaultValue, ls_field = PBString.DefaultValue, ls_title = PBString.DefaultValue, ls_service_name = PBString.DefaultValue, ls_request_name = PBString.DefaultValue, ls_function_name = PBString.DefaultValue, ls_service_code = PBString.DefaultValue, ls_request_code = PBString.DefaultValue, ls_function_code = PBString.DefaultValue, ls_provider_no = PBString.DefaultValue, ls_provider_name = PBString.DefaultValue, ls_responsible_name = PBString.DefaultValue, ls_priority_name = PBString.DefaultValue, ls_priority_code = PBString.DefaultValue;
		PBString ls_status_name = PBString.DefaultValue, ls_received = PBString.DefaultValue, ls_acknowledge = PBString.DefaultValue, ls_received_by_name = PBString.DefaultValue, ls_centre = PBString.DefaultValue, ls_area = PBString.DefaultValue, ls_subarea = PBString.DefaultValue, ls_division = PBString.DefaultValue, ls_dep_name = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue, ls_given_names = PBString.DefaultValue, ls_initials = PBString.DefaultValue, ls_telephone = PBString.DefaultValue, ls_work_phone = PBString.DefaultValue, ls_mobile = PBString.DefaultValue, ls_fax = PBString.DefaultValue, ls_email = PBString.DefaultValue;
		PBString ls_company = PBString.DefaultValue, ls_fax_format = PBString.DefaultValue, ls_refer_no = PBString.DefaultValue, ls_name_type = PBString.DefaultValue, ls_resp_group = PBString.DefaultValue, ls_resp_location = PBString.DefaultValue, ls_received_by = PBString.DefaultValue, ls_prov_note = PBString.DefaultValue, ls_off_note = PBString.DefaultValue;
		PBString ls_in_time = PBString.DefaultValue, ls_escalated = PBString.DefaultValue, ls_finalised = PBString.DefaultValue, ls_comments = PBString.DefaultValue, ls_received_name = PBString.DefaultValue, ls_request_date = PBString.DefaultValue, ls_request_time = PBString.DefaultValue, ls_due_date = PBString.DefaultValue, ls_due_time = PBString.DefaultValue, ls_status_date = PBString.DefaultValue;
		PBString ls_status_time = PBString.DefaultValue, ls_request_text = PBString.DefaultValue, ls_instr_text = PBString.DefaultValue, ls_prov_name = PBString.DefaultValue, ls_prov_addr1 = PBString.DefaultValue, ls_prov_addr2 = PBString.DefaultValue, ls_prov_pcode = PBString.DefaultValue, ls_prov_contact = PBString.DefaultValue, ls_prov_phone = PBString.DefaultValue, ls_prov_address = PBString.DefaultValue;
		PBString ls_prov_date = PBString.DefaultValue, ls_spare_1 = PBString.DefaultValue, ls_spare_2 = PBString.DefaultValue, ls_client = PBString.DefaultValue, ls_other_names = PBString.DefaultValue, ls_addr_result = PBString.DefaultValue, ls_c_map_ref = PBString.DefaultValue, ls_c_state = PBString.DefaultValue, ls_country = PBString.DefaultValue, ls_c_address = PBString.DefaultValue;
		PBString ls_p_state = PBString.DefaultValue, ls_property_status = PBString.DefaultValue, ls_property_address = PBString.DefaultValue, ls_owner_mail = PBString.DefaultValue, ls_p_map_ref = PBString.DefaultValue, ls_owner_details = PBString.DefaultValue, ls_village = PBString.DefaultValue, ls_ward = PBString.DefaultValue, ls_lot_dp = PBString.DefaultValue, ls_p_address = PBString.DefaultValue, ls_utext1 = PBString.DefaultValue, ls_utext2 = PBString.DefaultValue, ls_utext3 = PBString.DefaultValue, ls_utext4 = PBString.DefaultValue, ls_utext5 = PBString.DefaultValue, ls_first_name = PBString.DefaultValue, ls_latest_note = PBString.DefaultValue, ls_resp_code = PBString.DefaultValue;
		PBDateTime ldt_request_date = PBDateTime.DefaultValue, ldt_request_time = PBDateTime.DefaultValue, ldt_booked_date = PBDateTime.DefaultValue, ldt_booked_time = PBDateTime.DefaultValue, ldt_status_date = PBDateTime.DefaultValue, ldt_status_time = PBDateTime.DefaultValue, ldt_date_notified = PBDateTime.DefaultValue;
		PBBoolean lb_udf_bm = PBBoolean.DefaultValue, lb_found = PBBoolean.DefaultValue;
		IPBValue[] lv_outputs;
		// ls_field is used both for the user-defined check and for the final comparisons. Those
		// comparisons test whole-string equality, so a name with extra spaces matches no built-in
		// branch.
		ls_field = a_field;
		// Request details are read only when a_req_id is positive and the datastore holds at least
		// one row. The datastore is never retrieved here, so the caller has to load it for this
		// request first; only row 1 is read, and nothing checks that it belongs to a_req_id. With
		// a_req_id of 0 or less, or an empty datastore, all these values keep their defaults and
		// the later lookups still run with them.
		if ((a_req_id > 0)) {
			if ((i_ds_req_details.RowCount() > 0)) {
				// Each statement in this block reads one named column at row 1 through the
				// datastore's Object indexer and casts it to the local's type. The column names
				// must match the datastore exactly. Some differ from the variable names, e.g.
				// prov_not feeds ls_prov_note and subarea_name feeds ls_subarea.
				ll_address = (PBLong)((PBExtObject)i_ds_req_details.Object)[new PBString("address_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				// ll_address and ll_location are the ids later passed to of_get_client_address and
				// of_get_location_address, and are used with a_req_id in the two sr_req_addrs
				// description lookups.
				ll_location = (PBLong)((PBExtObject)i_ds_req_details.Object)[new PBString("location_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_service_name = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("service_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_request_name = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("request_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_function_name = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("function_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_service_code = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("service_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_request_code = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("request_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_function_code = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("function_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_provider_no = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("provider_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_provider_name = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("provider_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_responsible_name = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("responsible_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_priority_name = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("priority_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_priority_code = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("priority_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_status_name = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("status_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_received = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("received"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_acknowledge = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("acknowledge"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_received_by_name = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("received_by_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_centre = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("centre"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_area = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("area"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_subarea = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("subarea_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_division = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("division"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_dep_name = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("dep_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				// This is the request's own name id. It is replaced below when a_name_id is
				// positive, and is later passed to of_get_other_names.
				ll_name_id = (PBLong)((PBExtObject)i_ds_req_details.Object)[new PBString("sr_requests_name_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_surname = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("surname"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_given_names = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("given_names"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_initials = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("initials"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				// ls_title comes from the pref_title column, the same column the sr_new_name
				// select uses for it.
				ls_title = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("pref_title"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_telephone = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("telephone"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_work_phone = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("work_phone"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_mobile = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("mobile_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_fax = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("fax_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_email = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("email_address"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_company = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("company_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_fax_format = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("fax_format"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_refer_no = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("refer_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_name_type = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("name_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_resp_group = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("sr_responsible_group_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_resp_location = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("sr_responsible_location"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_received_by = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("received_by"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_prov_note = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("prov_not"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_off_note = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("off_not"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_in_time = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("in_time"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_escalated = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("escalated"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_finalised = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("finalised"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ls_comments = (PBString)((PBExtObject)i_ds_req_details.Object)[new PBString("sr_responsible_comments"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				// Dates and times arrive as separate datetime columns. Only the date part or the
				// time part of each appears in the text, depending on the format applied further
				// down.
				ldt_request_date = (PBDateTime)((PBExtObject)i_ds_req_details.Object)[new PBString("request_date"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ldt_request_time = (PBDateTime)((PBExtObject)i_ds_req_details.Object)[new PBString("request_time"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ldt_booked_date = (PBDateTime)((PBExtObject)i_ds_req_details.Object)[new PBString("booked_date"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ldt_booked_time = (PBDateTime)((PBExtObject)i_ds_req_details.Object)[new PBString("booked_time"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ldt_status_date = (PBDateTime)((PBExtObject)i_ds_req_details.Object)[new PBString("status_date"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ldt_status_time = (PBDateTime)((PBExtObject)i_ds_req_details.Object)[new PBString("status_time"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
				ldt_date_notified = (PBDateTime)((PBExtObject)i_ds_req_details.Object)[new PBString("date_notified"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {(PBLong)new PBInt(1)}), PBBoolean.True];
			}
		}
		// A positive a_name_id overrides the client details read from the datastore. The ten
		// contact columns are selected from sr_new_name for that id, and ll_name_id takes the same
		// id so the other-names lookup follows it. Values this select does not cover, such as
		// ls_name_type, still come from the datastore.
		if ((a_name_id > 0)) {
			ll_name_id = a_name_id;
			// The output array is seeded with the current values in select-list order, and the ten
			// assignments below copy it back by position. Adding a column means changing the
			// select text, this array, the DBOutputVarInfo list, the PBDataType list and the
			// copy-back together.
			lv_outputs = new IPBValue[] {(IPBValue)(object)ls_surname, (IPBValue)(object)ls_given_names, (IPBValue)(object)ls_title, (IPBValue)(object)ls_initials, (IPBValue)(object)ls_telephone, (IPBValue)(object)ls_work_phone, (IPBValue)(object)ls_mobile, (IPBValue)(object)ls_fax, (IPBValue)(object)ls_email, (IPBValue)(object)ls_company};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,pref_title,initials,telephone,work_phone,mobile_no,   fax_no,email_address,company_name     from sr_new_name    where name_id = ", " "}, new IPBValue[] {(IPBValue)(object)a_name_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)a_name_id}, lv_outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_surname = (PBString)(object)lv_outputs[0];
			ls_given_names = (PBString)(object)lv_outputs[1];
			ls_title = (PBString)(object)lv_outputs[2];
			ls_initials = (PBString)(object)lv_outputs[3];
			ls_telephone = (PBString)(object)lv_outputs[4];
			ls_work_phone = (PBString)(object)lv_outputs[5];
			ls_mobile = (PBString)(object)lv_outputs[6];
			ls_fax = (PBString)(object)lv_outputs[7];
			ls_email = (PBString)(object)lv_outputs[8];
			ls_company = (PBString)(object)lv_outputs[9];
		}
		// Dates use a two-digit day, the full month name and a four-digit year. Times use the hour
		// without padding, two-digit minutes and AM or PM. The due date and time come from the
		// booked columns.
		ls_request_date = PBSystemFunctions.String(ldt_request_date, "dd mmmm yyyy");
		ls_request_time = PBSystemFunctions.String(ldt_request_time, "h:mm AM/PM");
		ls_due_date = PBSystemFunctions.String(ldt_booked_date, "dd mmmm yyyy");
		ls_due_time = PBSystemFunctions.String(ldt_booked_time, "h:mm AM/PM");
		ls_status_date = PBSystemFunctions.String(ldt_status_date, "dd mmmm yyyy");
		ls_status_time = PBSystemFunctions.String(ldt_status_time, "h:mm AM/PM");
		// From here on, each listed field that is null or empty becomes a single space. Later code
		// depends on that exact value: the given-names choice, the house-suffix choice and the
		// property-address fallback all compare with " " or trim it away.
		if (PBSystemFunctions.IsNull(ls_centre) | ls_centre == "") {
			ls_centre = " ";
		}
		if (PBSystemFunctions.IsNull(ls_received_by_name) | ls_received_by_name == "") {
			ls_received_by_name = " ";
		}
		if (PBSystemFunctions.IsNull(ls_service_name) | ls_service_name == "") {
			ls_service_name = " ";
		}
		if (PBSystemFunctions.IsNull(ls_request_name) | ls_request_name == "") {
			ls_request_name = " ";
		}
		if (PBSystemFunctions.IsNull(ls_function_name) | ls_function_name == "") {
			ls_function_name = " ";
		}
		if (PBSystemFunctions.IsNull(ls_priority_name) | ls_priority_name == "") {
			ls_priority_name = " ";
		}
		if (PBSystemFunctions.IsNull(ls_status_name) | ls_status_name == "") {
			ls_status_name = " ";
		}
		if (PBSystemFunctions.IsNull(ls_area) | ls_area == "") {
			ls_area = " ";
		}
		if (PBSystemFunctions.IsNull(ls_subarea) | ls_subarea == "") {
			ls_subarea = " ";
		}
		if (PBSystemFunctions.IsNull(ls_refer_no) | ls_refer_no == "") {
			ls_refer_no = " ";
		}
		if (PBSystemFunctions.IsNull(ls_finalised) | ls_finalised == "") {
			ls_finalised = " ";
		}
		if (PBSystemFunctions.IsNull(ls_in_time) | ls_in_time == "") {
			ls_in_time = " ";
		}
		if (PBSystemFunctions.IsNull(ls_escalated) | ls_escalated == "") {
			ls_escalated = " ";
		}
		if (PBSystemFunctions.IsNull(ls_provider_name) | ls_provider_name == "") {
			ls_provider_name = " ";
		}
		if (PBSystemFunctions.IsNull(ls_prov_note) | ls_prov_note == "") {
			ls_prov_note = " ";
		}
		if (PBSystemFunctions.IsNull(ls_responsible_name) | ls_responsible_name == "") {
			ls_responsible_name = " ";
		}
		if (PBSystemFunctions.IsNull(ls_off_note) | ls_off_note == "") {
			ls_off_note = " ";
		}
		// The how-received code read from the datastore is looked up in sr_how_received. This runs
		// even when no details were read, in which case ls_received still holds its default. The
		// result skips the blanking, so "received_by" returns the looked-up value as it comes
		// back.
		lv_outputs = new IPBValue[] {(IPBValue)(object)ls_received_name};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select received_name     from sr_how_received    where received_code = ", " "}, new IPBValue[] {(IPBValue)(object)ls_received}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)ls_received}, lv_outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_received_name = (PBString)(object)lv_outputs[0];
		// Detail and instruction texts come from two helper functions keyed by the request id.
		// They are called even when a_req_id is not positive, and only their null or empty results
		// are replaced.
		ls_request_text = c__f_rs_get_detail_text.f_rs_get_detail_text(a_req_id);
		ls_instr_text = c__f_rs_get_inst_text.f_rs_get_inst_text(a_req_id);
		if (PBSystemFunctions.IsNull(ls_request_text) | ls_request_text == "") {
			ls_request_text = " ";
		}
		if (PBSystemFunctions.IsNull(ls_instr_text) | ls_instr_text == "") {
			ls_instr_text = " ";
		}
		// Provider details are fetched by the provider number read from the datastore. The array
		// and the copy-back follow the select-list order.
		lv_outputs = new IPBValue[] {(IPBValue)(object)ls_prov_name, (IPBValue)(object)ls_prov_addr1, (IPBValue)(object)ls_prov_addr2, (IPBValue)(object)ls_prov_pcode, (IPBValue)(object)ls_prov_contact, (IPBValue)(object)ls_prov_phone};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select provider_name,address_line_1,address_line_2,postcode,contact_name,bh_telephone     from sr_providers    where provider_no = ", " "}, new IPBValue[] {(IPBValue)(object)ls_provider_no}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)ls_provider_no}, lv_outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_prov_name = (PBString)(object)lv_outputs[0];
		ls_prov_addr1 = (PBString)(object)lv_outputs[1];
		ls_prov_addr2 = (PBString)(object)lv_outputs[2];
		ls_prov_pcode = (PBString)(object)lv_outputs[3];
		ls_prov_contact = (PBString)(object)lv_outputs[4];
		ls_prov_phone = (PBString)(object)lv_outputs[5];
		// This test must stay right after the provider select, because sqlca is the application's
		// shared transaction object and later statements overwrite its code. Any non-zero code,
		// whether no row or an error, blanks all six provider values together.
		if ((c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)) {
			ls_prov_name = " ";
			ls_prov_addr1 = " ";
			ls_prov_addr2 = " ";
			ls_prov_pcode = " ";
			ls_prov_contact = " ";
			ls_prov_phone = " ";
		}
		// These tests cover a found provider row whose columns are null or empty. Contact and
		// phone are blanked the same way after the address is built.
		if (PBSystemFunctions.IsNull(ls_prov_name) | ls_prov_name == "") {
			ls_prov_name = " ";
		}
		if (PBSystemFunctions.IsNull(ls_prov_addr1) | ls_prov_addr1 == "") {
			ls_prov_addr1 = " ";
		}
		if (PBSystemFunctions.IsNull(ls_prov_addr2) | ls_prov_addr2 == "") {
			ls_prov_addr2 = " ";
		}
		if (PBSystemFunctions.IsNull(ls_prov_pcode) | ls_prov_pcode == "") {
			ls_prov_pcode = " ";
		}
		ls_prov_address = PBSystemFunctions.Trim(ls_prov_addr1) + " " + PBSystemFunctions.Trim(ls_prov_addr2) + " " + PBSystemFunctions.Trim(ls_prov_pcode);
		if (PBSystemFunctions.IsNull(ls_prov_contact) | ls_prov_contact == "") {
			ls_prov_contact = " ";
		}
		if (PBSystemFunctions.IsNull(ls_prov_phone) | ls_prov_phone == "") {
			ls_prov_phone = " ";
		}
		// The notified date uses the same day, month and year format. The result is not blanked.
		ls_prov_date = PBSystemFunctions.String(ldt_date_notified, "dd mmmm yyyy");
		// Client name and contact parts are blanked here whether they came from the datastore or
		// from sr_new_name.
		if (PBSystemFunctions.IsNull(ls_surname) | ls_surname == "") {
			ls_surname = " ";
		}
		if (PBSystemFunctions.IsNull(ls_given_names) | ls_given_names == "") {
			ls_given_names = " ";
		}
		if (PBSystemFunctions.IsNull(ls_initials) | ls_initials == "") {
			ls_initials = " ";
		}
		if (PBSystemFunctions.IsNull(ls_title) | ls_title == "") {
			ls_title = " ";
		}
		if (PBSystemFunctions.IsNull(ls_spare_1) | ls_spare_1 == "") {
			ls_spare_1 = " ";
		}
		if (PBSystemFunctions.IsNull(ls_spare_2) | ls_spare_2 == "") {
			ls_spare_2 = " ";
		}
		if (PBSystemFunctions.IsNull(ls_name_type) | ls_name_type == "") {
			ls_name_type = " ";
		}
		if (PBSystemFunctions.IsNull(ls_telephone) | ls_telephone == "") {
			ls_telephone = " ";
		}
		if (PBSystemFunctions.IsNull(ls_work_phone) | ls_work_phone == "") {
			ls_work_phone = " ";
		}
		if (PBSystemFunctions.IsNull(ls_mobile) | ls_mobile == "") {
			ls_mobile = " ";
		}
		if (PBSystemFunctions.IsNull(ls_fax) | ls_fax == "") {
			ls_fax = " ";
		}
		if (PBSystemFunctions.IsNull(ls_email) | ls_email == "") {
			ls_email = " ";
		}
		if (PBSystemFunctions.IsNull(ls_company) | ls_company == "") {
			ls_company = " ";
		}
		if (PBSystemFunctions.IsNull(ls_name_type) | ls_name_type == "") {
			ls_name_type = " ";
		}
		// Given names are used when present, otherwise initials. Empty given names were turned
		// into " " above, so comparing with " " is what detects them. Parts are trimmed and joined
		// with one space: title "T", initials "I" and surname "S" give "T I S". All-blank parts
		// give two spaces, which the "client" branch trims to "".
		if ((ls_given_names != " ")) {
			ls_client = PBSystemFunctions.Trim(ls_title) + " " + PBSystemFunctions.Trim(ls_given_names) + " " + PBSystemFunctions.Trim(ls_surname);
		} else {
			ls_client = PBSystemFunctions.Trim(ls_title) + " " + PBSystemFunctions.Trim(ls_initials) + " " + PBSystemFunctions.Trim(ls_surname);
		}
		// The first name is the given names up to the first space. For "ab cd", Pos returns 3 and
		// Mid takes characters 1 to 2, giving "ab"; with no space, Pos returns 0 and the whole
		// value is used. Blank given names skip this and leave ls_first_name at its default, which
		// the next test turns into " " if it is empty.
		if (( !(PBSystemFunctions.IsNull(ls_given_names) | ls_given_names == " " | ls_given_names == ""))) {
			ll_pos = PBSystemFunctions.Pos(ls_given_names, " ");
			if ((ll_pos > 0)) {
				ls_first_name = PBSystemFunctions.Mid(ls_given_names, 1, (ll_pos - 1));
			} else {
				ls_first_name = ls_given_names;
			}
		}
		if ((ls_first_name == "")) {
			ls_first_name = " ";
		}
		// ll_name_id is a_name_id when that was positive, otherwise the datastore's
		// sr_requests_name_id, or its default when nothing was read.
		ls_other_names = of_get_other_names(a_req_id, ll_name_id);
		if (PBSystemFunctions.IsNull(ls_other_names) | ls_other_names == "") {
			ls_other_names = " ";
		}
		// The statements after this call work on the istr_ client address fields. These are
		// instance state, so the blanking below changes the object's own fields. Unlike the locals
		// above, these tests check only for "", not for null.
		ls_addr_result = of_get_client_address(ll_address);
		if ((istr_house_no == "")) {
			istr_house_no = " ";
		}
		if ((istr_house_suffix == "")) {
			istr_house_suffix = " ";
		}
		if ((istr_street == "")) {
			istr_street = " ";
		}
		if ((istr_street_type == "")) {
			istr_street_type = " ";
		}
		if ((istr_locality == "")) {
			istr_locality = " ";
		}
		if ((istr_district == "")) {
			istr_district = " ";
		}
		if ((istr_postcode == "")) {
			istr_postcode = " ";
		}
		// Joins map and reference with a space and trims the result, so map "12" with an empty
		// reference gives "12". Only when both are empty does the value become " ".
		if ((istr_melway_map == "" & istr_melway_ref == "")) {
			ls_c_map_ref = " ";
		} else {
			ls_c_map_ref = PBSystemFunctions.Trim(istr_melway_map + " " + istr_melway_ref);
		}
		if ((istr_postcode != "" | istr_postcode != " ")) {
			// of_get_state derives the state text from the client postcode, which by now is at
			// least " ".
			ls_c_state = of_get_state(istr_postcode);
		}
		// The description is selected by both the address id and the request id, and is written
		// straight into the instance field istr_addr_desc.
		lv_outputs = new IPBValue[] {(IPBValue)(object)istr_addr_desc};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select addr_description     from sr_req_addrs    Where address_id = ", " and request_id = ", " "}, new IPBValue[] {(IPBValue)(object)ll_address, (IPBValue)(object)a_req_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)ll_address, (IPBValue)(object)a_req_id}, lv_outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		istr_addr_desc = (PBString)(object)lv_outputs[0];
		// Unlike the istr_ part fields above, this test also turns a null description into " ".
		if (PBSystemFunctions.IsNull(istr_addr_desc) | istr_addr_desc == "") {
			istr_addr_desc = " ";
		}
		// ls_country is set to one space and not changed afterwards. It trims to empty in both
		// address strings, and "c_country" and "p_country" both return " ".
		ls_country = " ";
		// A blank suffix means the address starts with the house number and has no postcode;
		// otherwise the suffix takes the house number's place and the postcode is appended.
		// Country trims to empty but keeps its separator: house "1", street "S", type "T",
		// locality "L" and district "D" give "1 S T L D " with a trailing space.
		if ((istr_house_suffix == " ")) {
			ls_c_address = PBSystemFunctions.Trim(istr_house_no) + " " + PBSystemFunctions.Trim(istr_street) + " " + PBSystemFunctions.Trim(istr_street_type) + " " + PBSystemFunctions.Trim(istr_locality) + " " + PBSystemFunctions.Trim(istr_district) + " " + PBSystemFunctions.Trim(ls_country);
		} else {
			ls_c_address = PBSystemFunctions.Trim(istr_house_suffix) + " " + PBSystemFunctions.Trim(istr_street) + " " + PBSystemFunctions.Trim(istr_street_type) + " " + PBSystemFunctions.Trim(istr_locality) + " " + PBSystemFunctions.Trim(istr_district) + " " + PBSystemFunctions.Trim(ls_country) + " " + PBSystemFunctions.Trim(istr_postcode);
		}
		// The same steps repeat for the location: the datastore's location_id goes to
		// of_get_location_address, and the istr_loc_ fields, including the property number
		// istr_loc_propno, are blanked the same way.
		ls_addr_result = of_get_location_address(ll_location);
		if ((istr_loc_house_no == "")) {
			istr_loc_house_no = " ";
		}
		if ((istr_loc_house_suffix == "")) {
			istr_loc_house_suffix = " ";
		}
		if ((istr_loc_street == "")) {
			istr_loc_street = " ";
		}
		if ((istr_loc_street_type == "")) {
			istr_loc_street_type = " ";
		}
		if ((istr_loc_locality == "")) {
			istr_loc_locality = " ";
		}
		if ((istr_loc_district == "")) {
			istr_loc_district = " ";
		}
		if ((istr_loc_postcode == "")) {
			istr_loc_postcode = " ";
		}
		if ((istr_loc_propno == "")) {
			istr_loc_propno = " ";
		}
		// The location map reference and state follow the same rules as the client's.
		if ((istr_loc_melway_map == "" & istr_loc_melway_ref == "")) {
			ls_p_map_ref = " ";
		} else {
			ls_p_map_ref = PBSystemFunctions.Trim(istr_loc_melway_map + " " + istr_loc_melway_ref);
		}
		if ((istr_loc_postcode != "" | istr_loc_postcode != " ")) {
			ls_p_state = of_get_state(istr_loc_postcode);
		}
		lv_outputs = new IPBValue[] {(IPBValue)(object)istr_loc_addr_desc};
		// Same description lookup as for the client, keyed by the location id and the request id,
		// written into istr_loc_addr_desc.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select addr_description     from sr_req_addrs    Where address_id = ", " and request_id = ", " "}, new IPBValue[] {(IPBValue)(object)ll_location, (IPBValue)(object)a_req_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)ll_location, (IPBValue)(object)a_req_id}, lv_outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		istr_loc_addr_desc = (PBString)(object)lv_outputs[0];
		if (PBSystemFunctions.IsNull(istr_loc_addr_desc) | istr_loc_addr_desc == "") {
			istr_loc_addr_desc = " ";
		}
		// Composed exactly like the client address, from the istr_loc_ parts.
		if ((istr_loc_house_suffix == " ")) {
			ls_p_address = PBSystemFunctions.Trim(istr_loc_house_no) + " " + PBSystemFunctions.Trim(istr_loc_street) + " " + PBSystemFunctions.Trim(istr_loc_street_type) + " " + PBSystemFunctions.Trim(istr_loc_locality) + " " + PBSystemFunctions.Trim(istr_loc_district) + " " + PBSystemFunctions.Trim(ls_country);
		} else {
			ls_p_address = PBSystemFunctions.Trim(istr_loc_house_suffix) + " " + PBSystemFunctions.Trim(istr_loc_street) + " " + PBSystemFunctions.Trim(istr_loc_street_type) + " " + PBSystemFunctions.Trim(istr_loc_locality) + " " + PBSystemFunctions.Trim(istr_loc_district) + " " + PBSystemFunctions.Trim(ls_country) + " " + PBSystemFunctions.Trim(istr_loc_postcode);
		}
		// Parts are trimmed and joined with spaces, so this is empty only when every location part
		// is blank. Then the location house, street, locality, district, postcode and description
		// fields, and ls_p_address, take the client's values. These are instance fields, so the
		// copy outlasts the call. istr_loc_propno, ls_p_map_ref and ls_p_state keep the location's
		// own values.
		if ((PBSystemFunctions.Trim(ls_p_address) == "" | PBSystemFunctions.IsNull(ls_p_address))) {
			istr_loc_house_no = istr_house_no;
			istr_loc_house_suffix = istr_house_suffix;
			istr_loc_street = istr_street;
			istr_loc_street_type = istr_street_type;
			istr_loc_locality = istr_locality;
			istr_loc_district = istr_district;
			istr_loc_postcode = istr_postcode;
			istr_loc_addr_desc = istr_addr_desc;
			ls_p_address = ls_c_address;
		}
		// The five user texts for the request come from sr_req_ufields in select-list order.
		lv_outputs = new IPBValue[] {(IPBValue)(object)ls_utext1, (IPBValue)(object)ls_utext2, (IPBValue)(object)ls_utext3, (IPBValue)(object)ls_utext4, (IPBValue)(object)ls_utext5};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select utext1,utext2,utext3,utext4,utext5     from sr_req_ufields    where request_id = ", " "}, new IPBValue[] {(IPBValue)(object)a_req_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)a_req_id}, lv_outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_utext1 = (PBString)(object)lv_outputs[0];
		ls_utext2 = (PBString)(object)lv_outputs[1];
		ls_utext3 = (PBString)(object)lv_outputs[2];
		ls_utext4 = (PBString)(object)lv_outputs[3];
		ls_utext5 = (PBString)(object)lv_outputs[4];
		// Checked directly after the select for the same shared-sqlca reason as the provider test.
		// A non-zero code, such as no row for the request, blanks all five texts.
		if ((c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)) {
			ls_utext1 = " ";
			ls_utext2 = " ";
			ls_utext3 = " ";
			ls_utext4 = " ";
			ls_utext5 = " ";
		}
		// This call comes after the SQLCode test, so any database work inside it cannot affect
		// that test. The note it returns is not blanked.
		ls_latest_note = of_get_latest_actn_note(a_req_id);
		if (PBSystemFunctions.IsNull(ls_utext1) | ls_utext1 == "") {
			ls_utext1 = " ";
		}
		if (PBSystemFunctions.IsNull(ls_utext2) | ls_utext2 == "") {
			ls_utext2 = " ";
		}
		if (PBSystemFunctions.IsNull(ls_utext3) | ls_utext3 == "") {
			ls_utext3 = " ";
		}
		if (PBSystemFunctions.IsNull(ls_utext4) | ls_utext4 == "") {
			ls_utext4 = " ";
		}
		if (PBSystemFunctions.IsNull(ls_utext5) | ls_utext5 == "") {
			ls_utext5 = " ";
		}
		// Converts the location property number text with Long. The branch below replaces each ~
		// in three property strings with a carriage return and line feed pair through
		// f_global_replace.
		ll_propno = PBSystemFunctions.Long(istr_loc_propno);
		if ((!PBSystemFunctions.IsNull(ll_propno) | ll_propno != 0)) {
			ls_property_address = c__f_global_replace.f_global_replace(ls_property_address, "~", "\r" + "\n");
			ls_owner_details = c__f_global_replace.f_global_replace(ls_owner_details, "~", "\r" + "\n");
			ls_owner_mail = c__f_global_replace.f_global_replace(ls_owner_mail, "~", "\r" + "\n");
		}
		// The user-defined check runs before any built-in name, so a field that of_chk_if_udf_bm
		// accepts is answered by f_rs_get_udf_bm_data even if it also matches a name below.
		// lb_found is reset to false first and passed by reference.
		lb_udf_bm = of_chk_if_udf_bm(ls_field);
		lb_found = false;
		if ((lb_udf_bm == true)) {
			ls_data = c__f_rs_get_udf_bm_data.f_rs_get_udf_bm_data(ls_field, a_req_id, ref lb_found);
		} else if (ls_field == "refer_no") {
			ls_data = ls_refer_no;
		} else if (ls_field == "centre_name") {
			ls_data = ls_centre;
		} else if (ls_field == "received_by") {
			ls_data = ls_received_name;
		} else if (ls_field == "received_name") {
			ls_data = ls_received_by_name;
		} else if (ls_field == "request_date") {
			ls_data = ls_request_date;
		} else if (ls_field == "request_time") {
			ls_data = ls_request_time;
		} else if (ls_field == "service_name") {
			ls_data = ls_service_name;
		} else if (ls_field == "request_name") {
			ls_data = ls_request_name;
		} else if (ls_field == "function_name") {
			ls_data = ls_function_name;
		} else if (ls_field == "due_date") {
			ls_data = ls_due_date;
		} else if (ls_field == "due_time") {
			ls_data = ls_due_time;
		} else if (ls_field == "priority") {
			ls_data = ls_priority_name;
		} else if (ls_field == "status_name") {
			ls_data = ls_status_name;
		} else if (ls_field == "status_date") {
			ls_data = ls_status_date;
		} else if (ls_field == "status_time") {
			ls_data = ls_status_time;
		} else if (ls_field == "finalised") {
			ls_data = ls_finalised;
		} else if (ls_field == "request_text") {
			ls_data = ls_request_text;
		} else if (ls_field == "instr_text") {
			ls_data = ls_instr_text;
		} else if (ls_field == "in_time") {
			ls_data = ls_in_time;
		} else if (ls_field == "escalated") {
			ls_data = ls_escalated;
		} else if (ls_field == "provider") {
			ls_data = ls_provider_name;
		} else if (ls_field == "prov_addr1") {
			ls_data = ls_prov_addr1;
		} else if (ls_field == "prov_addr2") {
			ls_data = ls_prov_addr2;
		} else if (ls_field == "prov_pcode") {
			ls_data = ls_prov_pcode;
		} else if (ls_field == "prov_contact") {
			ls_data = ls_prov_contact;
		} else if (ls_field == "prov_phone") {
			ls_data = ls_prov_phone;
		} else if (ls_field == "prov_note") {
			ls_data = ls_prov_note;
		} else if (ls_field == "prov_date") {
			ls_data = ls_prov_date;
		} else if (ls_field == "prov_address") {
			ls_data = ls_prov_address;
		} else if (ls_field == "cl_surname") {
			ls_data = ls_surname;
		} else if (ls_field == "cl_given") {
			ls_data = ls_given_names;
		} else if (ls_field == "cl_inits") {
			ls_data = ls_initials;
		} else if (ls_field == "cl_title") {
			ls_data = ls_title;
		} else if (ls_field == "client") {
			ls_data = PBSystemFunctions.Trim(ls_client);
		} else if (ls_field == "village") {
			ls_data = ls_village;
		} else if (ls_field == "ward") {
			ls_data = ls_ward;
		} else if (ls_field == "cl_type") {
			ls_data = ls_name_type;
		} else if (ls_field == "cl_phone") {
			ls_data = ls_telephone;
		} else if (ls_field == "cl_workphone") {
			ls_data = ls_work_phone;
		} else if (ls_field == "cl_mobile") {
			ls_data = ls_mobile;
		} else if (ls_field == "cl_fax") {
			ls_data = ls_fax;
		} else if (ls_field == "cl_email") {
			ls_data = ls_email;
		} else if (ls_field == "cl_company") {
			ls_data = ls_company;
		} else if (ls_field == "c_house") {
			ls_data = istr_house_no;
		} else if (ls_field == "c_house_full") {
			ls_data = istr_house_suffix;
		} else if (ls_field == "c_street") {
			ls_data = istr_street;
		} else if (ls_field == "c_type") {
			ls_data = istr_street_type;
		} else if (ls_field == "c_locality") {
			ls_data = istr_locality;
		} else if (ls_field == "c_district") {
			ls_data = istr_district;
		} else if (ls_field == "c_country") {
			ls_data = ls_country;
		} else if (ls_field == "c_pcode") {
			ls_data = istr_postcode;
		} else if (ls_field == "c_address") {
			ls_data = ls_c_address;
		} else if (ls_field == "c_address_desc") {
			ls_data = istr_addr_desc;
		} else if (ls_field == "p_house") {
			ls_data = istr_loc_house_no;
		} else if (ls_field == "p_house_full") {
			ls_data = istr_loc_house_suffix;
		} else if (ls_field == "p_street") {
			ls_data = istr_loc_street;
		} else if (ls_field == "p_type") {
			ls_data = istr_loc_street_type;
		} else if (ls_field == "p_locality") {
			ls_data = istr_loc_locality;
		} else if (ls_field == "p_district") {
			ls_data = istr_loc_district;
		} else if (ls_field == "p_country") {
			ls_data = ls_country;
		} else if (ls_field == "p_pcode") {
			ls_data = istr_loc_postcode;
		} else if (ls_field == "p_address") {
			ls_data = ls_p_address;
		} else if (ls_field == "p_address_desc") {
			ls_data = istr_loc_addr_desc;
		} else if (ls_field == "area") {
			ls_data = ls_area;
		} else if (ls_field == "sub_area") {
			ls_data = ls_subarea;
		} else if (ls_field == "rofficer") {
			ls_data = ls_responsible_name;
		} else if (ls_field == "officer_note") {
			ls_data = ls_off_note;
		} else if (ls_field == "utext1") {
			ls_data = ls_utext1;
		} else if (ls_field == "utext2") {
			ls_data = ls_utext2;
		} else if (ls_field == "utext3") {
			ls_data = ls_utext3;
		} else if (ls_field == "utext4") {
			ls_data = ls_utext4;
		} else if (ls_field == "utext5") {
			ls_data = ls_utext5;
		} else if (ls_field == "l_property_no") {
			ls_data = istr_loc_propno;
		} else if (ls_field == "l_property_status") {
			ls_data = ls_property_status;
		} else if (ls_field == "l_property_address") {
			ls_data = ls_property_address;
		} else if (ls_field == "l_owner_details") {
			ls_data = ls_owner_details;
		} else if (ls_field == "l_owner_mail") {
			ls_data = ls_owner_mail;
		} else if (ls_field == "comments") {
			ls_data = ls_comments;
		} else if (ls_field == "c_map_ref") {
			ls_data = ls_c_map_ref;
		} else if (ls_field == "p_map_ref") {
			ls_data = ls_p_map_ref;
		} else if (ls_field == "c_state") {
			ls_data = ls_c_state;
		} else if (ls_field == "p_state") {
			ls_data = ls_p_state;
		} else if (ls_field == "l_lot_dp") {
			ls_data = ls_lot_dp;
		} else if (ls_field == "other_names") {
			ls_data = ls_other_names;
		} else if (ls_field == "cl_first_name") {
			ls_data = ls_first_name;
		} else if (ls_field == "latest_action_note") {
			ls_data = ls_latest_note;
		} else if (ls_field == "act_officer") {
			lv_outputs = new IPBValue[] {(IPBValue)(object)ls_resp_code};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_assigned_to    where request_id = ", "    and action_id = ", " "}, new IPBValue[] {(IPBValue)(object)a_req_id, (IPBValue)(object)a_act_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)a_req_id, (IPBValue)(object)a_act_id}, lv_outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_resp_code = (PBString)(object)lv_outputs[0];
			if ((!(PBSystemFunctions.IsNull(ls_resp_code) | ls_resp_code == ""))) {
				// The client's names held in these locals are cleared before the locals are reused
				// as outputs for the officer select, so the client's names cannot reach the
				// result.
				ls_surname = "";
				ls_given_names = "";
				lv_outputs = new IPBValue[] {(IPBValue)(object)ls_surname, (IPBValue)(object)ls_given_names};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {(IPBValue)(object)ls_resp_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {(IPBValue)(object)ls_resp_code}, lv_outputs, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_surname = (PBString)(object)lv_outputs[0];
				ls_given_names = (PBString)(object)lv_outputs[1];
				if (PBSystemFunctions.IsNull(ls_surname)) {
					ls_surname = "";
				}
				if (PBSystemFunctions.IsNull(ls_given_names)) {
					ls_given_names = "";
				}
				// Given names and surname are joined and trimmed: given "ab" and surname "cd" give
				// "ab cd". A null surname becomes "", so given "ab" alone gives "ab".
				ls_data = PBSystemFunctions.Trim(ls_given_names + " " + ls_surname);
			}
		}
		// One field per call; a caller wanting several fields calls again, and every lookup above
		// runs again.
		return ls_data;
	}
}
