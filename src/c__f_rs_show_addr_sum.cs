/*
 * Builds a summary record for one address: the address lines, looked-up road and area
 * descriptions, the linked service requests, user-defined field values, linked names, address and
 * street notes, and a combined audit count. The public function reads the address row first. It
 * fills the rest only when that read succeeds; otherwise it returns the record with address_id set
 * to 0. Most queries run on the application's sqlca transaction. A second transaction, sqla, gets
 * the same connection settings, so each cursor loop's inner query runs on the other transaction
 * and leaves the SQLCode that the loop tests untouched. The private helpers wrap the runtime calls
 * for singleton selects, cursor fetches and datastore item access.
 */
using System;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

/// <summary>
/// Registers the class with the PowerBuilder runtime as the global function group
/// f_rs_show_addr_sum.
/// </summary>
[PBGroupAttribute ("f_rs_show_addr_sum", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_show_addr_sum : PBFunction_Object
{
	/// <summary>
	/// Returns the summary for a_address_id. a_req_max caps how many of the most recent requests
	/// are listed, and 0 means no cap. request_cnt still counts every linked request, so with
	/// a_req_max 5 and 12 linked requests, request_cnt is 12 while the request arrays hold 5
	/// entries. A failed address read gives address_id 0 and leaves all other fields at their
	/// defaults.
	/// </summary>
	[PBFunctionAttribute ("f_rs_show_addr_sum", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public static c__st_rs_addr_out f_rs_show_addr_sum (PBLong a_address_id, PBLong a_req_max)
	{
		// PB local variable declarations
		PBLong i_sqlcode = PBLong.DefaultValue;
		PBLong i_count = PBLong.DefaultValue;
		PBLong i_address_id = PBLong.DefaultValue;
		// i_req_id, i_name_ids, s_offrs and the s_req_* and dt_* arrays are filled in step by the
		// request fetch loop, so index n in each of them refers to the same fetched request.
		PBUnboundedLongArray i_req_id = new PBUnboundedLongArray ();
		PBLong i_req_count = PBLong.DefaultValue;
		PBLong i_rowcount = PBLong.DefaultValue;
		PBUnboundedLongArray i_name_ids = new PBUnboundedLongArray ();
		PBLong i_reqid = PBLong.DefaultValue;
		PBLong i_name_id = PBLong.DefaultValue;
		PBLong i_look_cnt = PBLong.DefaultValue;
		PBLong i_order_no = PBLong.DefaultValue;
		PBLong i_udf_no = PBLong.DefaultValue;
		PBLong i_link_id = PBLong.DefaultValue;
		PBLong i_house_no = PBLong.DefaultValue;
		PBLong i_name_cnt = PBLong.DefaultValue;
		PBLong i_name_ctr = PBLong.DefaultValue;
		PBLong i_address_ctr = PBLong.DefaultValue;
		PBLong i_audit_cnt = PBLong.DefaultValue;
		PBLong i_event_cnt = PBLong.DefaultValue;
		PBLong i_req_cnt = PBLong.DefaultValue;
		PBString s_search = PBString.DefaultValue;
		PBString s_function_code = PBString.DefaultValue;
		PBString s_offr = PBString.DefaultValue;
		PBUnboundedStringArray s_offrs = new PBUnboundedStringArray ();
		PBString s_house_number = PBString.DefaultValue;
		PBString s_house_suffix = PBString.DefaultValue;
		PBString s_street_name = PBString.DefaultValue;
		PBString s_address_line2 = PBString.DefaultValue;
		PBString s_type_name = PBString.DefaultValue;
		PBString s_locality_name = PBString.DefaultValue;
		PBString s_postcode = PBString.DefaultValue;
		PBString s_property_no = PBString.DefaultValue;
		PBString s_sys_property = PBString.DefaultValue;
		PBString s_confide = PBString.DefaultValue;
		PBString s_municip_code = PBString.DefaultValue;
		PBString s_gis_x_coord = PBString.DefaultValue;
		PBString s_gis_y_coord = PBString.DefaultValue;
		PBString s_assess_no = PBString.DefaultValue;
		PBString s_addr_road_type = PBString.DefaultValue;
		PBString s_addr_road_resp = PBString.DefaultValue;
		PBString s_addr_group = PBString.DefaultValue;
		PBString s_address_line1 = PBString.DefaultValue;
		PBUnboundedStringArray s_req_complete = new PBUnboundedStringArray ();
		PBUnboundedStringArray s_req_intime = new PBUnboundedStringArray ();
		PBUnboundedStringArray s_req_escalated = new PBUnboundedStringArray ();
		PBUnboundedStringArray s_req_type = new PBUnboundedStringArray ();
		PBUnboundedStringArray s_req_service = new PBUnboundedStringArray ();
		PBUnboundedStringArray s_req_request = new PBUnboundedStringArray ();
		PBUnboundedStringArray s_req_function = new PBUnboundedStringArray ();
		PBString s_complete = PBString.DefaultValue;
		PBString s_request_type = PBString.DefaultValue;
		PBString s_intime = PBString.DefaultValue;
		PBString s_escalated = PBString.DefaultValue;
		PBString s_service_code = PBString.DefaultValue;
		PBString s_request_code = PBString.DefaultValue;
		PBString s_udf_name = PBString.DefaultValue;
		PBString s_udf_type = PBString.DefaultValue;
		PBString s_udf_data = PBString.DefaultValue;
		PBString s_set_by = PBString.DefaultValue;
		PBString s_active_ind = PBString.DefaultValue;
		PBString s_street_code = PBString.DefaultValue;
		PBString s_type_code = PBString.DefaultValue;
		PBString s_locality_code = PBString.DefaultValue;
		PBString s_loc_postcode = PBString.DefaultValue;
		PBString s_road_type_code = PBString.DefaultValue;
		PBString s_road_resp_code = PBString.DefaultValue;
		PBString s_area_group_code = PBString.DefaultValue;
		PBString s_road_resp_desc = PBString.DefaultValue;
		PBString s_road_type_desc = PBString.DefaultValue;
		PBString s_area_group_desc = PBString.DefaultValue;
		PBString s_surname = PBString.DefaultValue;
		PBString s_given_names = PBString.DefaultValue;
		PBString s_pref_title = PBString.DefaultValue;
		PBString s_telephone = PBString.DefaultValue;
		PBString s_work_phone = PBString.DefaultValue;
		PBString s_email_address = PBString.DefaultValue;
		PBString s_company_name = PBString.DefaultValue;
		PBString s_mobile_no = PBString.DefaultValue;
		PBString s_record_key = PBString.DefaultValue;
		PBString s_sql_syntax = PBString.DefaultValue;
		PBTime t_set_time = PBTime.DefaultValue;
		PBDate d_set_date = PBDate.DefaultValue;
		PBUnboundedDateTimeArray dt_req_dates = new PBUnboundedDateTimeArray ();
		PBUnboundedDateTimeArray dt_req_times = new PBUnboundedDateTimeArray ();
		PBUnboundedDateTimeArray dt_booked_dates = new PBUnboundedDateTimeArray ();
		PBUnboundedDateTimeArray dt_booked_times = new PBUnboundedDateTimeArray ();
		PBUnboundedDateTimeArray dt_status_dates = new PBUnboundedDateTimeArray ();
		PBUnboundedDateTimeArray dt_status_times = new PBUnboundedDateTimeArray ();
		PBDateTime dt_req_date = PBDateTime.DefaultValue;
		PBDateTime dt_req_time = PBDateTime.DefaultValue;
		PBDateTime dt_booked_date = PBDateTime.DefaultValue;
		PBDateTime dt_booked_time = PBDateTime.DefaultValue;
		PBDateTime dt_status_date = PBDateTime.DefaultValue;
		PBDateTime dt_status_time = PBDateTime.DefaultValue;
		PBDateTime dt_result = PBDateTime.DefaultValue;
		PBDateTime dt_set_time = PBDateTime.DefaultValue;
		PBDateTime dt_from_time = PBDateTime.DefaultValue;
		PBDateTime dt_to_time = PBDateTime.DefaultValue;
		// Second transaction; the UDF data select, the names cursor and both notes cursors run on
		// it rather than on sqlca.
		PBTransaction sqla = null;
		// st_addr_out is the returned record. st_code_ret is reused for all three code-description
		// lookups, and only its code number and key change between calls.
		c__st_rs_addr_out st_addr_out = (c__st_rs_addr_out) ((IPBSession) PBSessionBase.GetCurrentSession ()).CreateInstance (typeof (c__st_rs_addr_out)); // Autocreate variable 'st_addr_out'
		c__st_rs_code_ret st_code_ret = (c__st_rs_code_ret) ((IPBSession) PBSessionBase.GetCurrentSession ()).CreateInstance (typeof (c__st_rs_code_ret)); // Autocreate variable 'st_code_ret'
		c__nvo_name_search nvo_name_search = null;
		c__nvo_search nvo_search = null;
		// Gathers address notes and street notes in one datastore so they can be sorted together
		// before being copied out.
		PBDataStore ds_addr_notes = null;
		DBCursor cur_requests = null;
		DBCursor cur_udfs = null;
		DBCursor cur_names = null;
		DBCursor cur_addr_notes = null;
		DBCursor cur_street_notes = null;
		// Reused for every select and fetch: the helpers write results into its slots, and each
		// call is followed by casts that copy those slots back into the named locals, so slot
		// order must match the column order of the SQL.
		IPBValue[] __pbargs;
		// end of PB local variable declarations

		i_address_id = a_address_id;
		// sqla copies DBMS, Database, ServerName and DBParm from sqlca before PBSQL.Start; it is
		// stopped at the end on both the found and not-found paths.
		sqla = (PBTransaction) ((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance (typeof (PBTransaction));
		sqla.DBMS = c__traveller.GetCurrentApplication ().sqlca.DBMS;
		sqla.Database = c__traveller.GetCurrentApplication ().sqlca.Database;
		sqla.ServerName = c__traveller.GetCurrentApplication ().sqlca.ServerName;
		sqla.DBParm = c__traveller.GetCurrentApplication ().sqlca.DBParm;
		PBSQL.Start (CurrentRt (), sqla, c__traveller.GetCurrentApplication ().FreeDBLibraries);
		nvo_name_search = (c__nvo_name_search) ((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance (typeof (c__nvo_name_search)); // Autocreate variable 'nvo_name_search'
		nvo_search = (c__nvo_search) ((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance (typeof (c__nvo_search)); // Autocreate variable 'nvo_search'
		ds_addr_notes = (PBDataStore) ((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance (typeof (PBDataStore)); // Autocreate variable 'ds_addr_notes'
		// SetNoteItem and GetNoteItem address columns by name, so this data object must provide
		// type_txt, set_date, from_date, to_date, active_ind, link_id and offr_txt.
		ds_addr_notes.DataObject = new PBString ("d_rs_addr_nnote_list");
		ds_addr_notes.SetTransObject (c__traveller.GetCurrentApplication ().sqlca);

		__pbargs = new IPBValue[] {s_sys_property};
		// The select has no where clause and reads sys_property from sr_parameters, which later
		// decides whether an assessment number is looked up.
		SelectInto (new string[] {"select sys_property     from sr_parameters "}, null, __pbargs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication ().sqlca);
		s_sys_property = (PBString) __pbargs [0];

		__pbargs = new IPBValue[] {s_house_number, s_house_suffix, s_street_name, s_type_name, s_locality_name, s_postcode, s_property_no, s_confide, s_municip_code, s_addr_road_type, s_addr_road_resp, s_addr_group, s_gis_x_coord, s_gis_y_coord, i_address_ctr};
		// Reads the address row into fourteen strings and the Long address_ctr; the fifteen types
		// listed must stay in step with the fifteen selected columns.
		SelectInto (new string[] {"select house_number,house_no_suffix,street_name,type_name,   locality_name,postcode,property_no,conf_ind,municip_code,   road_type_code,road_resp_code,group_code,gis_x_coord,gis_y_coord,address_ctr     from sr_new_address    where address_id = ", " "},
			new IPBValue[] {i_address_id}, __pbargs,
			new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long},
			c__traveller.GetCurrentApplication ().sqlca);
		s_house_number = (PBString) __pbargs [0];
		s_house_suffix = (PBString) __pbargs [1];
		s_street_name = (PBString) __pbargs [2];
		s_type_name = (PBString) __pbargs [3];
		s_locality_name = (PBString) __pbargs [4];
		s_postcode = (PBString) __pbargs [5];
		s_property_no = (PBString) __pbargs [6];
		s_confide = (PBString) __pbargs [7];
		s_municip_code = (PBString) __pbargs [8];
		s_addr_road_type = (PBString) __pbargs [9];
		s_addr_road_resp = (PBString) __pbargs [10];
		s_addr_group = (PBString) __pbargs [11];
		s_gis_x_coord = (PBString) __pbargs [12];
		s_gis_y_coord = (PBString) __pbargs [13];
		i_address_ctr = (PBLong) __pbargs [14];
		// Only a return code of 0 (row found) fills the summary; a missing row or an error goes to
		// the else branch.
		i_sqlcode = c__traveller.GetCurrentApplication ().sqlca.SQLCode;
		if ((bool)(i_sqlcode == (PBLong)0))
		{
			st_addr_out.address_id.AssignFrom ((PBDecimal)i_address_id);
			// Null address parts become empty strings, because a null part would make the
			// concatenated address lines null and would fail the equality tests below.
			if ((bool)PBSystemFunctions.IsNull ((PBAny)s_house_number))
			{
				s_house_number = new PBString ("");
			}
			if ((bool)PBSystemFunctions.IsNull ((PBAny)s_house_suffix))
			{
				s_house_suffix = new PBString ("");
			}
			if ((bool)PBSystemFunctions.IsNull ((PBAny)s_street_name))
			{
				s_street_name = new PBString ("");
			}
			if ((bool)PBSystemFunctions.IsNull ((PBAny)s_type_name))
			{
				s_type_name = new PBString ("");
			}
			if ((bool)PBSystemFunctions.IsNull ((PBAny)s_locality_name))
			{
				s_locality_name = new PBString ("");
			}
			if ((bool)PBSystemFunctions.IsNull ((PBAny)s_postcode))
			{
				s_postcode = new PBString ("");
			}
			// An empty suffix is set equal to the house number, which is the marker the
			// address-line builder uses to leave the suffix out.
			if ((bool)(s_house_suffix == new PBString ("")))
			{
				s_house_suffix = s_house_number;
			}

			__pbargs = new IPBValue[] {s_street_code};
			// Case-insensitive name-to-code lookups for street, street type and locality; the
			// locality lookup also returns that locality's postcode.
			SelectInto (new string[] {"select street_code     from sr_unique_street    where upper (street_name)= upper (", ")"}, new IPBValue[] {s_street_name}, __pbargs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication ().sqlca);
			s_street_code = (PBString) __pbargs [0];

			__pbargs = new IPBValue[] {s_type_code};
			SelectInto (new string[] {"select type_code     from sr_street_type    where upper (type_name)= upper (", ")"}, new IPBValue[] {s_type_name}, __pbargs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication ().sqlca);
			s_type_code = (PBString) __pbargs [0];

			__pbargs = new IPBValue[] {s_locality_code, s_loc_postcode};
			SelectInto (new string[] {"select locality_code,postcode     from sr_locality    where upper (locality_name)= upper (", ")"}, new IPBValue[] {s_locality_name}, __pbargs, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication ().sqlca);
			s_locality_code = (PBString) __pbargs [0];
			s_loc_postcode = (PBString) __pbargs [1];

			// The address's own postcode wins, and the locality postcode is used only when it is
			// empty; for example, an address with no postcode in a locality whose postcode is 4000
			// shows 4000.
			if ((bool)(PBSystemFunctions.IsNull ((PBAny)s_postcode) | s_postcode == new PBString ("")))
			{
				s_postcode = s_loc_postcode;
			}
			// Road details are looked up only when all three codes are non-empty; otherwise the
			// three description texts keep their initial values and are still copied into the
			// record below.
			if ((bool)(s_street_code != new PBString ("") & s_type_code != new PBString ("") & s_locality_code != new PBString ("")))
			{
				// The house number text is converted to a number only to choose and bind the
				// sr_street_detail range query below.
				i_house_no = PBSystemFunctions.Long ((PBAny)s_house_number);
				__pbargs = new IPBValue[] {s_road_type_code, s_road_resp_code, s_area_group_code};
				// A house number that converts to 0 matches the street detail row whose four range
				// bounds are all zero.
				if ((bool)(i_house_no == (PBLong)0))
				{
					SelectInto (new string[] {
							"select road_type_code,road_resp_code,group_code     from sr_street_detail    where street_code = ",
							"    and type_code = ",
							"    and locality_code = ",
							"    and range_odd_low = 0    and range_odd_high = 0    and range_even_low = 0    and range_even_high = 0 "},
						new IPBValue[] {s_street_code, s_type_code, s_locality_code}, __pbargs,
						new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication ().sqlca);
				}
				else
				{
					// A non-zero number matches a row when it lies within either the odd range or
					// the even range; parity is not tested, so 15 matches a row with odd range 1–9
					// and even range 2–40 through its even range.
					SelectInto (new string[] {
							"select road_type_code,road_resp_code,group_code     from sr_street_detail    where street_code = ",
							"    and type_code = ",
							"    and locality_code = ",
							"    and ((",
							" >= range_odd_low and ",
							" <= range_odd_high)   or (",
							" >= range_even_low and ",
							" <= range_even_high))"},
						new IPBValue[] {s_street_code, s_type_code, s_locality_code, i_house_no, i_house_no, i_house_no, i_house_no}, __pbargs,
						new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication ().sqlca);
				}
				// Both branches write into the same output slots set up just before the branch, so
				// this read-back serves either query.
				s_road_type_code = (PBString) __pbargs [0];
				s_road_resp_code = (PBString) __pbargs [1];
				s_area_group_code = (PBString) __pbargs [2];
				// Descriptions are fetched in order: road responsibility with code number 15, road
				// type with 14, and area group with 13, each keyed by the matching code.
				st_code_ret.s_code_no = new PBInt (15);
				st_code_ret.s_key1 = s_road_resp_code;
				s_road_resp_desc = c__f_rs_get_code_desc.f_rs_get_code_desc (st_code_ret);
				st_code_ret.s_code_no = new PBInt (14);
				st_code_ret.s_key1 = s_road_type_code;
				s_road_type_desc = c__f_rs_get_code_desc.f_rs_get_code_desc (st_code_ret);
				st_code_ret.s_code_no = new PBInt (13);
				st_code_ret.s_key1 = s_area_group_code;
				s_area_group_desc = c__f_rs_get_code_desc.f_rs_get_code_desc (st_code_ret);
			}
			st_addr_out.area_grp_txt = s_area_group_desc;
			st_addr_out.road_resp_txt = s_road_resp_desc;
			st_addr_out.road_type_txt = s_road_type_desc;
			// With number 12, suffix A, street HIGH and type ST, this gives "12 A HIGH ST", while
			// an empty suffix gives "12 HIGH ST". Empty parts are not skipped, so an empty type
			// name still leaves a trailing space before trimming.
			if ((bool)(s_house_suffix == s_house_number))
			{
				s_address_line1 = PBSystemFunctions.Trim (s_house_suffix) + new PBString (" ") + PBSystemFunctions.Trim (s_street_name) + new PBString (" ") + PBSystemFunctions.Trim (s_type_name);
			}
			else
			{
				s_address_line1 = PBSystemFunctions.Trim (s_house_number) + new PBString (" ") + PBSystemFunctions.Trim (s_house_suffix) + new PBString (" ") + PBSystemFunctions.Trim (s_street_name) + new PBString (" ") + PBSystemFunctions.Trim (s_type_name);
			}
			st_addr_out.addr_line_1 = s_address_line1;
			s_address_line2 = PBSystemFunctions.Trim (s_locality_name) + new PBString (" ") + PBSystemFunctions.Trim (s_postcode);
			st_addr_out.addr_line_2 = s_address_line2;
			st_addr_out.property_no = s_property_no;
			s_assess_no = new PBString ("");
			// The assessment number is fetched only when sys_property is P or V, and the same
			// letter is passed on; any other value leaves it empty.
			if ((bool)(s_sys_property == new PBString ("P")))
			{
				s_assess_no = nvo_name_search.of_get_assess_no (s_property_no, new PBString ("P"));
			}
			else
			{
				if ((bool)(s_sys_property == new PBString ("V")))
				{
					s_assess_no = nvo_name_search.of_get_assess_no (s_property_no, new PBString ("V"));
				}
			}
			st_addr_out.assess_no = s_assess_no;
			// A null or empty municipality code gives an empty municipality name without querying
			// sr_municipality.
			if ((bool)(PBSystemFunctions.IsNull ((PBAny)s_municip_code) | s_municip_code == new PBString ("")))
			{
				s_search = new PBString ("");
			}
			else
			{
				__pbargs = new IPBValue[] {s_search};
				SelectInto (new string[] {"select municip_name     from sr_municipality    where municip_code = ", " "}, new IPBValue[] {s_municip_code}, __pbargs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication ().sqlca);
				s_search = (PBString) __pbargs [0];
			}
			st_addr_out.municip_txt = s_search;
			// Null, empty and N all show as "No", and any other value shows as "Yes".
			if ((bool)(PBSystemFunctions.IsNull ((PBAny)s_confide) | s_confide == new PBString ("") | s_confide == new PBString ("N")))
			{
				s_search = new PBString ("No");
			}
			else
			{
				s_search = new PBString ("Yes");
			}
			st_addr_out.confide_ind = s_search;
			st_addr_out.gis_x_coord = s_gis_x_coord;
			st_addr_out.gis_y_coord = s_gis_y_coord;

			__pbargs = new IPBValue[] {i_req_cnt};
			// Counts every request linked to the address through the join, independent of
			// a_req_max.
			SelectInto (new string[] {"select count (sr_req_addrs.request_id)    from sr_req_addrs    join sr_requests on sr_req_addrs.request_id = sr_requests.request_id    where sr_req_addrs.address_id = ", " "}, new IPBValue[] {i_address_id}, __pbargs, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication ().sqlca);
			i_req_cnt = (PBLong) __pbargs [0];
			st_addr_out.request_cnt = i_req_cnt;

			// With a_req_max 0 every linked request is selected; otherwise a "select top N" prefix
			// is used, e.g. a_req_max 10 gives "select top 10 …". Both forms order newest first by
			// request date and time. The address id is converted to text and appended directly
			// into the statement.
			if ((bool)(a_req_max == (PBLong)0))
			{
				s_sql_syntax = new PBString ("select sr_req_addrs.address_type,sr_requests.request_id,sr_requests.request_date,sr_requests.request_time, ")+
					new PBString ("sr_requests.booked_date,sr_requests.booked_time,sr_requests.status_date,sr_requests.status_time, ")+
					new PBString ("sr_requests.finalised_ind,sr_requests.in_time_ind,sr_requests.escalated_ind,sr_requests.name_id, ")+
					new PBString ("sr_requests.service_code,sr_requests.request_code,sr_requests.function_code,sr_requests.responsible_code ")+
					new PBString ("from sr_req_addrs,sr_requests ")+
					new PBString ("where sr_req_addrs.request_id = sr_requests.request_id ")+
					new PBString ("and sr_req_addrs.address_id = ")+PBSystemFunctions.String ((PBAny)i_address_id)+new PBString ("order by sr_requests.request_date desc, sr_requests.request_time desc ");
			}
			else
			{
				s_sql_syntax = new PBString ("select top ")+PBSystemFunctions.String ((PBAny)a_req_max)+new PBString (" sr_req_addrs.address_type,sr_requests.request_id,sr_requests.request_date,sr_requests.request_time, ")+
					new PBString ("sr_requests.booked_date,sr_requests.booked_time,sr_requests.status_date,sr_requests.status_time, ")+
					new PBString ("sr_requests.finalised_ind,sr_requests.in_time_ind,sr_requests.escalated_ind,sr_requests.name_id, ")+
					new PBString ("sr_requests.service_code,sr_requests.request_code,sr_requests.function_code,sr_requests.responsible_code ")+
					new PBString ("from sr_req_addrs,sr_requests ")+
					new PBString ("where sr_req_addrs.request_id = sr_requests.request_id ")+
					new PBString ("and sr_req_addrs.address_id = ")+PBSystemFunctions.String ((PBAny)i_address_id)+new PBString ("order by sr_requests.request_date desc, sr_requests.request_time desc ");
			}
			// The dynamic cursor is bound to sqlsa, and the statement must be prepared on sqlsa
			// against sqlca before OpenDynamically3 opens the cursor.
			cur_requests = new DBCursor ("__DBVARPrefix_c8", c__traveller.GetCurrentApplication ().sqlsa);
			PBSQL.Prepare (CurrentRt (), c__traveller.GetCurrentApplication ().sqlsa, s_sql_syntax.Value, c__traveller.GetCurrentApplication ().sqlca);
			PBSQL.OpenDynamically3 (CurrentRt (), cur_requests, new DBStatement ("__DBVARPrefix_c8"), null);
			// The loop runs until a fetch returns a non-zero sqlca code, whether end of rows or an
			// error, so the counter starts at 0 for the arrays below.
			i_sqlcode = (PBLong)0;
			i_req_count = (PBLong)0;
			while ((bool)(i_sqlcode == (PBLong)0))
			{
				__pbargs = new IPBValue[] {s_request_type, i_reqid, dt_req_date, dt_req_time, dt_booked_date, dt_booked_time, dt_status_date, dt_status_time, s_complete, s_intime, s_escalated, i_name_id, s_service_code, s_request_code, s_function_code, s_offr};
				// Fetched values arrive in select column order; the last column, responsible_code,
				// lands in s_offr as the officer id.
				FetchInto (cur_requests, __pbargs, new PBDataType[] {PBDataType.String, PBDataType.Long, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String});
				s_request_type = (PBString) __pbargs [0];
				i_reqid = (PBLong) __pbargs [1];
				dt_req_date = (PBDateTime) __pbargs [2];
				dt_req_time = (PBDateTime) __pbargs [3];
				dt_booked_date = (PBDateTime) __pbargs [4];
				dt_booked_time = (PBDateTime) __pbargs [5];
				dt_status_date = (PBDateTime) __pbargs [6];
				dt_status_time = (PBDateTime) __pbargs [7];
				s_complete = (PBString) __pbargs [8];
				s_intime = (PBString) __pbargs [9];
				s_escalated = (PBString) __pbargs [10];
				i_name_id = (PBLong) __pbargs [11];
				s_service_code = (PBString) __pbargs [12];
				s_request_code = (PBString) __pbargs [13];
				s_function_code = (PBString) __pbargs [14];
				s_offr = (PBString) __pbargs [15];
				// Values from the fetch that ended the loop are not stored, because storing is
				// guarded by this code.
				i_sqlcode = c__traveller.GetCurrentApplication ().sqlca.SQLCode;
				if ((bool)(i_sqlcode == (PBLong)0))
				{
					// i_req_count is both the running count and the 1-based index; each Extend
					// makes room for that index in its array and yields it as the slot to write.
					i_req_count += (PBLong)1;
					((PBArray)s_req_type) [s_req_type.Extend ((int)i_req_count)] = s_request_type;
					((PBArray)i_req_id) [i_req_id.Extend ((int)i_req_count)] = i_reqid;
					((PBArray)dt_req_dates) [dt_req_dates.Extend ((int)i_req_count)] = dt_req_date;
					((PBArray)dt_req_times) [dt_req_times.Extend ((int)i_req_count)] = dt_req_time;
					((PBArray)dt_booked_dates) [dt_booked_dates.Extend ((int)i_req_count)] = dt_booked_date;
					((PBArray)dt_booked_times) [dt_booked_times.Extend ((int)i_req_count)] = dt_booked_time;
					((PBArray)dt_status_dates) [dt_status_dates.Extend ((int)i_req_count)] = dt_status_date;
					((PBArray)dt_status_times) [dt_status_times.Extend ((int)i_req_count)] = dt_status_time;
					((PBArray)s_req_complete) [s_req_complete.Extend ((int)i_req_count)] = s_complete;
					((PBArray)s_req_intime) [s_req_intime.Extend ((int)i_req_count)] = s_intime;
					((PBArray)s_req_escalated) [s_req_escalated.Extend ((int)i_req_count)] = s_escalated;
					((PBArray)i_name_ids) [i_name_ids.Extend ((int)i_req_count)] = i_name_id;
					((PBArray)s_req_service) [s_req_service.Extend ((int)i_req_count)] = s_service_code;
					((PBArray)s_req_request) [s_req_request.Extend ((int)i_req_count)] = s_request_code;
					((PBArray)s_req_function) [s_req_function.Extend ((int)i_req_count)] = s_function_code;
					((PBArray)s_offrs) [s_offrs.Extend ((int)i_req_count)] = s_offr;
				}
			}
			// The cursor is closed before the per-request lookups below, so those lookups never
			// run while a fetch is pending.
			PBSQL.Close (CurrentRt (), cur_requests);

			i_req_count = (PBLong)0;
			// The second pass walks the collected rows 1 to UpperBound and fills the record's
			// request arrays at the same indexes.
			i_rowcount = PBSystemFunctions.UpperBound ((PBAny)s_req_type);
			while ((bool)(i_req_count < i_rowcount))
			{
				i_req_count += (PBLong)1;
				s_request_type = (PBString) ((PBArray)s_req_type) [i_req_count];
				// The request's address type code is turned into display text with the fixed class
				// argument "A".
				s_search = c__f_rs_get_addr_type.f_rs_get_addr_type (new PBString ("A"), s_request_type);
				((PBArray)st_addr_out.req_addr_type) [st_addr_out.req_addr_type.Extend ((int)i_req_count)] = s_search;
				i_reqid = (PBLong) ((PBArray)i_req_id) [i_req_count];
				((PBArray)st_addr_out.req_id) [st_addr_out.req_id.Extend ((int)i_req_count)] = (PBDecimal)i_reqid;
				s_complete = (PBString) ((PBArray)s_req_complete) [i_req_count];
				s_intime = (PBString) ((PBArray)s_req_intime) [i_req_count];
				// A missing in-time flag counts as Y, and a missing escalated flag counts as N.
				if ((bool)(PBSystemFunctions.IsNull ((PBAny)s_intime) | s_intime == new PBString ("")))
				{
					s_intime = new PBString ("Y");
				}
				s_escalated = (PBString) ((PBArray)s_req_escalated) [i_req_count];
				if ((bool)(PBSystemFunctions.IsNull ((PBAny)s_escalated) | s_escalated == new PBString ("")))
				{
					s_escalated = new PBString ("N");
				}
				// A null, empty or N completion flag is normalised to N, so the due-date choice
				// below needs to test only N.
				if ((bool)(PBSystemFunctions.IsNull ((PBAny)s_complete) | s_complete == new PBString ("") | s_complete == new PBString ("N")))
				{
					s_complete = new PBString ("N");
					s_search = new PBString ("No");
				}
				else
				{
					s_search = new PBString ("Yes");
				}
				((PBArray)st_addr_out.req_comp_ind) [st_addr_out.req_comp_ind.Extend ((int)i_req_count)] = s_search;
				dt_req_date = (PBDateTime) ((PBArray)dt_req_dates) [i_req_count];
				dt_req_time = (PBDateTime) ((PBArray)dt_req_times) [i_req_count];
				// The received timestamp joins the date part of request_date with the time part of
				// request_time, because the two are fetched as separate datetime columns.
				d_set_date = PBSystemFunctions.Date ((PBAny)dt_req_date);
				t_set_time = PBSystemFunctions.Time ((PBAny)dt_req_time);
				dt_result = PBSystemFunctions.DateTime (d_set_date, t_set_time);
				((PBArray)st_addr_out.req_recv_dt) [st_addr_out.req_recv_dt.Extend ((int)i_req_count)] = dt_result;
				dt_booked_date = (PBDateTime) ((PBArray)dt_booked_dates) [i_req_count];
				dt_booked_time = (PBDateTime) ((PBArray)dt_booked_times) [i_req_count];
				dt_status_date = (PBDateTime) ((PBArray)dt_status_dates) [i_req_count];
				dt_status_time = (PBDateTime) ((PBArray)dt_status_times) [i_req_count];
				// Open requests show the booked date and time as their due time; completed ones
				// show the status date and time.
				if ((bool)(s_complete == new PBString ("N")))
				{
					d_set_date = PBSystemFunctions.Date ((PBAny)dt_booked_date);
					t_set_time = PBSystemFunctions.Time ((PBAny)dt_booked_time);
					dt_result = PBSystemFunctions.DateTime (d_set_date, t_set_time);
				}
				else
				{
					d_set_date = PBSystemFunctions.Date ((PBAny)dt_status_date);
					t_set_time = PBSystemFunctions.Time ((PBAny)dt_status_time);
					dt_result = PBSystemFunctions.DateTime (d_set_date, t_set_time);
				}
				((PBArray)st_addr_out.req_due_dt) [st_addr_out.req_due_dt.Extend ((int)i_req_count)] = dt_result;
				i_name_id = (PBLong) ((PBArray)i_name_ids) [i_req_count];
				// The request's name id is turned into name text, and the service, request and
				// function codes into one description.
				s_search = c__f_rs_get_name.f_rs_get_name (i_name_id);
				((PBArray)st_addr_out.req_name_txt) [st_addr_out.req_name_txt.Extend ((int)i_req_count)] = s_search;
				s_service_code = (PBString) ((PBArray)s_req_service) [i_req_count];
				s_request_code = (PBString) ((PBArray)s_req_request) [i_req_count];
				s_function_code = (PBString) ((PBArray)s_req_function) [i_req_count];
				s_search = c__f_rs_get_srf_desc.f_rs_get_srf_desc (s_service_code, s_request_code, s_function_code);
				((PBArray)st_addr_out.req_srf_txt) [st_addr_out.req_srf_txt.Extend ((int)i_req_count)] = s_search;
				// Both the officer id and the officer's name are stored for each request.
				s_offr = (PBString) ((PBArray)s_offrs) [i_req_count];
				((PBArray)st_addr_out.req_offr_id) [st_addr_out.req_offr_id.Extend ((int)i_req_count)] = s_offr;
				s_search = c__f_rs_get_officer_name.f_rs_get_officer_name (s_offr);
				((PBArray)st_addr_out.req_offr_txt) [st_addr_out.req_offr_txt.Extend ((int)i_req_count)] = s_search;
				// The in-time text is "No" only for N and "Yes" otherwise, and an escalated flag
				// of Y overrides both: in-time Y with escalated Y shows "Escalated".
				if ((bool)(s_intime == new PBString ("N")))
				{
					s_search = new PBString ("No");
				}
				else
				{
					s_search = new PBString ("Yes");
				}
				if ((bool)(s_escalated == new PBString ("Y")))
				{
					s_search = new PBString ("Escalated");
				}
				((PBArray)st_addr_out.req_intime_txt) [st_addr_out.req_intime_txt.Extend ((int)i_req_count)] = s_search;
			}

			// i_count indexes udf_dets and ends as the number of active address UDFs.
			i_count = (PBLong)0;
			// Active UDF definitions for class A are read on sqlca in order_no order.
			cur_udfs = new DBCursor ("__DBVARPrefix_c1", new string[] {"select udf_no,udf_name,udf_type,order_no from sr_gen_udf where class_code = 'A' and active_ind = 'Y' order by order_no asc "}, null, c__traveller.GetCurrentApplication ().sqlca);
			PBSQL.Open (CurrentRt (), cur_udfs);
			do
			{
				__pbargs = new IPBValue[] {i_udf_no, s_udf_name, s_udf_type, i_order_no};
				FetchInto (cur_udfs, __pbargs, new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long});
				i_udf_no = (PBLong) __pbargs [0];
				s_udf_name = (PBString) __pbargs [1];
				s_udf_type = (PBString) __pbargs [2];
				i_order_no = (PBLong) __pbargs [3];
				// The do-while tests sqlca.SQLCode; the per-UDF data select goes to sqla so that
				// it cannot change the code this loop depends on.
				if ((bool)(c__traveller.GetCurrentApplication ().sqlca.SQLCode == (PBLong)0))
				{
					i_count++;
					// Each active definition gets its element in udf_dets whether or not a data
					// value exists for this address.
					c__udf_details l_udf = (c__udf_details) ((PBArray)st_addr_out.udf_dets) [st_addr_out.udf_dets.Extend ((int)i_count)];
					l_udf.udf_number = i_udf_no;
					l_udf.udf_name = s_udf_name;
					l_udf.udf_order = i_order_no;
					l_udf.udf_type = s_udf_type;
					__pbargs = new IPBValue[] {s_udf_data};
					// The value is matched on the address id, UDF number, type and order number.
					SelectInto (new string[] {
							"select data_value     from sr_data_udf    where key_id = ",
							"    and class_code = 'A'    and udf_no = ",
							"    and udf_type = ",
							"    and order_no = ",
							" "},
						new IPBValue[] {a_address_id, i_udf_no, s_udf_type, i_order_no}, __pbargs,
						new PBDataType[] {PBDataType.String}, sqla);
					s_udf_data = (PBString) __pbargs [0];
					// A missing or null value is reported as an empty string.
					if ((bool)PBSystemFunctions.IsNull ((PBAny)s_udf_data))
					{
						s_udf_data = new PBString ("");
					}
					l_udf.udf_data = s_udf_data;
				}
			}
			while ((bool)(c__traveller.GetCurrentApplication ().sqlca.SQLCode == (PBLong)0));
			PBSQL.Close (CurrentRt (), cur_udfs);
			st_addr_out.udf_cnt = i_count;

			// Names linked to the address are read on sqla, and the loop tests sqla.SQLCode; the
			// per-name detail select runs on sqlca to keep that code intact.
			cur_names = new DBCursor ("__DBVARPrefix_c2", new string[] {"select name_id from sr_name_addrs where address_id = ", " "}, new IPBValue[] {a_address_id}, sqla);
			PBSQL.Open (CurrentRt (), cur_names);
			do
			{
				__pbargs = new IPBValue[] {i_name_id};
				FetchInto (cur_names, __pbargs, new PBDataType[] {PBDataType.Long});
				i_name_id = (PBLong) __pbargs [0];
				if ((bool)(sqla.SQLCode == (PBLong)0))
				{
					// A null name id is treated as 0, and only positive ids produce an entry.
					if ((bool)PBSystemFunctions.IsNull ((PBAny)i_name_id))
					{
						i_name_id = (PBLong)0;
					}
					if ((bool)(i_name_id > (PBLong)0))
					{
						// i_name_cnt starts from its default value and is the 1-based index into
						// name_dets.
						i_name_cnt++;
						// The outputs are cleared before each select so that, if the select leaves
						// them untouched, one name's details are not carried into the next entry.
						s_surname = new PBString ("");
						s_given_names = new PBString ("");
						s_pref_title = new PBString ("");
						s_telephone = new PBString ("");
						s_work_phone = new PBString ("");
						s_email_address = new PBString ("");
						s_company_name = new PBString ("");
						s_mobile_no = new PBString ("");
						i_name_ctr = (PBLong)0;
						__pbargs = new IPBValue[] {s_pref_title, s_surname, s_given_names, s_telephone, s_work_phone, s_email_address, s_company_name, i_name_ctr, s_mobile_no};
						SelectInto (new string[] {"select pref_title,surname,given_names,telephone,work_phone,email_address,company_name,name_ctr,mobile_no     from sr_new_name    where name_id = ", " "},
							new IPBValue[] {i_name_id}, __pbargs,
							new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String},
							c__traveller.GetCurrentApplication ().sqlca);
						s_pref_title = (PBString) __pbargs [0];
						s_surname = (PBString) __pbargs [1];
						s_given_names = (PBString) __pbargs [2];
						s_telephone = (PBString) __pbargs [3];
						s_work_phone = (PBString) __pbargs [4];
						s_email_address = (PBString) __pbargs [5];
						s_company_name = (PBString) __pbargs [6];
						i_name_ctr = (PBLong) __pbargs [7];
						s_mobile_no = (PBString) __pbargs [8];
						c__name_details l_name = (c__name_details) ((PBArray)st_addr_out.name_dets) [st_addr_out.name_dets.Extend ((int)i_name_cnt)];
						l_name.name_id = i_name_id;
						l_name.surname = s_surname;
						l_name.given_names = s_given_names;
						l_name.pref_title = s_pref_title;
						l_name.telephone = s_telephone;
						l_name.work_phone = s_work_phone;
						l_name.mobile_no = s_mobile_no;
						l_name.email_address = s_email_address;
						l_name.company_name = s_company_name;
						// name_ctr is assigned through a decimal conversion of the fetched Long.
						l_name.name_ctr.AssignFrom ((PBDecimal)i_name_ctr);
					}
				}
			}
			while ((bool)(sqla.SQLCode == (PBLong)0));
			PBSQL.Close (CurrentRt (), cur_names);

			// i_count is reset here, so it stays 0 when neither notes cursor returns a row.
			i_count = (PBLong)0;
			// Address-specific notes come from sr_address_spec on sqla, and responsible_code is
			// fetched as the note's setter.
			cur_addr_notes = new DBCursor ("__DBVARPrefix_c3", new string[] {"select link_id,set_time,responsible_code,active_ind,from_time,to_time    from sr_address_spec    where address_id = ", "    order by from_date desc "}, new IPBValue[] {a_address_id}, sqla);
			PBSQL.Open (CurrentRt (), cur_addr_notes);
			do
			{
				__pbargs = new IPBValue[] {i_link_id, dt_set_time, s_set_by, s_active_ind, dt_from_time, dt_to_time};
				FetchInto (cur_addr_notes, __pbargs, new PBDataType[] {PBDataType.Long, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime});
				i_link_id = (PBLong) __pbargs [0];
				dt_set_time = (PBDateTime) __pbargs [1];
				s_set_by = (PBString) __pbargs [2];
				s_active_ind = (PBString) __pbargs [3];
				dt_from_time = (PBDateTime) __pbargs [4];
				dt_to_time = (PBDateTime) __pbargs [5];
				if ((bool)(sqla.SQLCode == (PBLong)0))
				{
					// InsertRow(0) appends a row and returns its number, so i_count ends as the
					// last row inserted.
					i_count = ds_addr_notes.InsertRow ((PBLong)0);
					SetNoteItem (ds_addr_notes, i_count, "type_txt", (PBAny)new PBString ("Address"));
					SetNoteItem (ds_addr_notes, i_count, "set_date", (PBAny)dt_set_time);
					SetNoteItem (ds_addr_notes, i_count, "from_date", (PBAny)dt_from_time);
					SetNoteItem (ds_addr_notes, i_count, "to_date", (PBAny)dt_to_time);
					SetNoteItem (ds_addr_notes, i_count, "active_ind", (PBAny)s_active_ind);
					SetNoteItem (ds_addr_notes, i_count, "link_id", (PBAny)i_link_id);
					// The officer name is filled only when a responsible code exists; otherwise
					// offr_txt keeps the new row's initial value.
					if (!(bool)(PBSystemFunctions.IsNull ((PBAny)s_set_by) | s_set_by == new PBString ("")))
					{
						SetNoteItem (ds_addr_notes, i_count, "offr_txt", (PBAny)c__f_rs_get_officer_name.f_rs_get_officer_name (s_set_by));
					}
				}
			}
			while ((bool)(sqla.SQLCode == (PBLong)0));
			PBSQL.Close (CurrentRt (), cur_addr_notes);

			// Street-level notes match on the address's street, type and locality names, which
			// were defaulted to empty strings when null.
			cur_street_notes = new DBCursor ("__DBVARPrefix_c4", new string[] {
					"select link_id,set_time,responsible_code,active_ind,from_time,to_time    from sr_address_gen    where street_name = ",
					"    and type_name = ",
					"    and locality_name = ",
					"    order by from_date desc "},
				new IPBValue[] {s_street_name, s_type_name, s_locality_name}, sqla);
			PBSQL.Open (CurrentRt (), cur_street_notes);
			do
			{
				__pbargs = new IPBValue[] {i_link_id, dt_set_time, s_set_by, s_active_ind, dt_from_time, dt_to_time};
				FetchInto (cur_street_notes, __pbargs, new PBDataType[] {PBDataType.Long, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime});
				i_link_id = (PBLong) __pbargs [0];
				dt_set_time = (PBDateTime) __pbargs [1];
				s_set_by = (PBString) __pbargs [2];
				s_active_ind = (PBString) __pbargs [3];
				dt_from_time = (PBDateTime) __pbargs [4];
				dt_to_time = (PBDateTime) __pbargs [5];
				if ((bool)(sqla.SQLCode == (PBLong)0))
				{
					// Street notes are appended after the address notes, and their row numbers
					// continue from the last address note.
					i_count = ds_addr_notes.InsertRow ((PBLong)0);
					SetNoteItem (ds_addr_notes, i_count, "type_txt", (PBAny)new PBString ("Street"));
					SetNoteItem (ds_addr_notes, i_count, "set_date", (PBAny)dt_set_time);
					SetNoteItem (ds_addr_notes, i_count, "from_date", (PBAny)dt_from_time);
					SetNoteItem (ds_addr_notes, i_count, "to_date", (PBAny)dt_to_time);
					SetNoteItem (ds_addr_notes, i_count, "active_ind", (PBAny)s_active_ind);
					SetNoteItem (ds_addr_notes, i_count, "link_id", (PBAny)i_link_id);
					if (!(bool)(PBSystemFunctions.IsNull ((PBAny)s_set_by) | s_set_by == new PBString ("")))
					{
						SetNoteItem (ds_addr_notes, i_count, "offr_txt", (PBAny)c__f_rs_get_officer_name.f_rs_get_officer_name (s_set_by));
					}
				}
			}
			while ((bool)(sqla.SQLCode == (PBLong)0));
			PBSQL.Close (CurrentRt (), cur_street_notes);
			// i_count is the last row number inserted: 3 address notes and 2 street notes give 5,
			// and 3 address notes with no street notes give 3.
			st_addr_out.notes_cnt = i_count;

			i_count = (PBLong)0;
			if ((bool)(ds_addr_notes.RowCount () > (PBLong)0))
			{
				// Each cursor is ordered by from_date, but the merged list is re-sorted so address
				// and street notes interleave newest first.
				ds_addr_notes.SetSort (new PBString ("from_date desc"));
				ds_addr_notes.Sort ();
				// Rows are copied out in sorted order, so note_dets index n matches datastore row
				// n.
				for (i_count = (PBLong)1; (bool)(i_count <= ds_addr_notes.RowCount ()); i_count += (PBLong)1)
				{
					c__notes_details l_note = (c__notes_details) ((PBArray)st_addr_out.note_dets) [st_addr_out.note_dets.Extend ((int)i_count)];
					l_note.note_type = (PBString) GetNoteItem (ds_addr_notes, i_count, "type_txt");
					l_note.set_date = (PBDateTime) GetNoteItem (ds_addr_notes, i_count, "set_date");
					l_note.from_date = (PBDateTime) GetNoteItem (ds_addr_notes, i_count, "from_date");
					l_note.to_date = (PBDateTime) GetNoteItem (ds_addr_notes, i_count, "to_date");
					l_note.active_ind = (PBString) GetNoteItem (ds_addr_notes, i_count, "active_ind");
					l_note.note_id = (PBLong) GetNoteItem (ds_addr_notes, i_count, "link_id");
					// set_by receives the officer name stored in offr_txt, not the responsible
					// code.
					l_note.set_by = (PBString) GetNoteItem (ds_addr_notes, i_count, "offr_txt");
					i_link_id = l_note.note_id;
					// Note text is fetched only for a non-null, non-zero link id; otherwise notes
					// keeps its default.
					if (!(bool)(PBSystemFunctions.IsNull ((PBAny)i_link_id) | i_link_id == (PBLong)0))
					{
						l_note.notes = c__f_rs_get_addr_text.f_rs_get_addr_text (i_link_id);
					}
				}
			}

			// pb_audit stores record keys as text, so the address id is converted first.
			s_record_key = PBSystemFunctions.String ((PBAny)a_address_id);
			__pbargs = new IPBValue[] {i_audit_cnt};
			// audit_cnt is the sum of three counts: ADDRESS entries in pb_audit, sr_event_det rows
			// with key_class P, and ADDRESS entries in sr_request_look. For example, 2, 1 and 0
			// give 3.
			SelectInto (new string[] {"select count (record_key)    from pb_audit    where upper (entity)= 'ADDRESS'    and record_key = ", " "}, new IPBValue[] {s_record_key}, __pbargs, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication ().sqlca);
			i_audit_cnt = (PBLong) __pbargs [0];
			__pbargs = new IPBValue[] {i_event_cnt};
			SelectInto (new string[] {"select count (key_id)    from sr_event_det    where key_id = ", "    and key_class = 'P' "}, new IPBValue[] {a_address_id}, __pbargs, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication ().sqlca);
			i_event_cnt = (PBLong) __pbargs [0];
			__pbargs = new IPBValue[] {i_look_cnt};
			SelectInto (new string[] {"select count (*)    from sr_request_look    where record_key = ", "    and entity = 'ADDRESS' "}, new IPBValue[] {a_address_id}, __pbargs, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication ().sqlca);
			i_look_cnt = (PBLong) __pbargs [0];
			st_addr_out.audit_cnt = i_audit_cnt + i_event_cnt + i_look_cnt;
		}
		else
		{
			// address_id 0 is how callers can tell that the address read did not succeed.
			st_addr_out.address_id.AssignFrom (new PBDecimal (0));
		}
		// Runs on both branches, so sqla is stopped before the record is returned.
		PBSQL.Stop (CurrentRt (), sqla);
		return st_addr_out;
	}

	/// <summary>
	/// Returns the current session's runtime handle, which every PBSQL call takes as its first
	/// argument.
	/// </summary>
	private static IntPtr CurrentRt ()
	{
		return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
	}

	/// <summary>
	/// Builds a_count default output-column descriptors, one for each value a select or fetch
	/// returns.
	/// </summary>
	private static DBOutputVarInfo[] NewColumns (int a_count)
	{
		DBOutputVarInfo[] l_cols = new DBOutputVarInfo[a_count];
		for (int l_col = 0; l_col < a_count; l_col++)
		{
			l_cols [l_col] = new DBOutputVarInfo (false);
		}
		return l_cols;
	}

	/// <summary>
	/// a_sql holds the statement text in fragments. Each caller passes one fragment more than it
	/// has input values, with the values binding between consecutive fragments. Results are written
	/// into the slots of a_outargs, typed by a_types, on the given transaction.
	/// </summary>
	private static void SelectInto (string[] a_sql, IPBValue[] a_inargs, IPBValue[] a_outargs, PBDataType[] a_types, PBTransaction a_trans)
	{
		DBStatement l_stmt = new DBStatement (new DBStatement (a_sql, a_inargs), NewColumns (a_outargs.Length));
		PBSQL.Select (CurrentRt (), l_stmt, a_inargs, a_outargs, a_types, a_trans);
	}

	/// <summary>
	/// Fetches the cursor's next row into the slots of a_outargs, with one descriptor per slot; the
	/// caller checks the transaction's SQLCode afterwards.
	/// </summary>
	private static void FetchInto (DBCursor a_cursor, IPBValue[] a_outargs, PBDataType[] a_types)
	{
		PBSQL.Fetch (CurrentRt (), a_cursor, new DBStatement (NewColumns (a_outargs.Length), DBFetchDirection.Next), a_types, a_outargs);
	}

	/// <summary>
	/// Writes a_value into column a_column of row a_row through the datastore's Object property.
	/// </summary>
	private static void SetNoteItem (PBDataStore a_ds, PBLong a_row, string a_column, PBAny a_value)
	{
		((PBExtObject)a_ds.Object) [new PBString (a_column), new PBUInt ((ushort)1), new PBUnboundedLongArray (new PBLong[] {a_row})] = a_value;
	}

	/// <summary>
	/// Reads column a_column of row a_row as a PBAny, which callers cast to that column's type.
	/// </summary>
	private static PBAny GetNoteItem (PBDataStore a_ds, PBLong a_row, string a_column)
	{
		// The trailing False argument asks for the current value rather than the original one.
		// The original value of an inserted row is still its initial null.
		return ((PBExtObject)a_ds.Object) [new PBString (a_column), new PBUInt ((ushort)1), new PBUnboundedLongArray (new PBLong[] {a_row}), PBBoolean.False];
	}

	/// <summary>
	/// Nothing to set up, because the work is done by the static function.
	/// </summary>
	public c__f_rs_show_addr_sum ()
	{
	}
}
