/*
 * Returns the in-tray of service requests for one user as a c__action_intray_list. The caller's
 * credentials are checked with f_check_login first; a failed check returns only the status and
 * message from that check. On success the method reads several setup values and builds a WHERE
 * clause. Passing filter_no "0" selects a built-in filter chosen by filter_name. Any other
 * filter_no loads a stored sr_filters row and decodes it into separate criteria. A dynamic cursor
 * on sqlca then fetches one joined row per request, and each row becomes an entry in
 * action_intray_det. Per-row facility and action-count lookups run on a second transaction,
 * sqldyn. The earliest and latest booked dates of the rows fetched are written back to the list as
 * well.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_request : PBNonVisualObject {
	/// <summary>
	/// Builds and runs a single SELECT over sr_requests and its lookup tables. Two results can end
	/// the method early: a failed login, or an empty OUTLOOK result. from_date and to_date are used
	/// only by the filters that read them. date_type matters only when a stored filter uses date
	/// range "R". The returned list always comes back as an object, even when it holds no entries.
	/// </summary>
	[PBFunction("ws_get_request_intray_v5", PBModifier.None, PBFunctionType.Function)]
	public virtual c__action_intray_list ws_get_request_intray_v5(PBString user_id, PBString password, PBString data_group, PBString filter_no, PBString filter_name, PBDateTime from_date, PBDateTime to_date, PBString date_type) {
		PBLong ws_status = PBLong.DefaultValue;
		PBLong f_service_no = PBLong.DefaultValue;
		PBLong request_id = PBLong.DefaultValue;
		PBLong rcount = PBLong.DefaultValue;
		// Request ids gathered by the OUTLOOK filter. The array is grown one slot at a time as the
		// cursor fetches rows.
		PBUnboundedLongArray llrids = new PBUnboundedLongArray();
		PBLong tot_rows = PBLong.DefaultValue;
		PBLong det_count = PBLong.DefaultValue;
		PBLong l_by = PBLong.DefaultValue;
		PBLong fetch_status = PBLong.DefaultValue;
		PBLong location_id = PBLong.DefaultValue;
		PBLong name_id = PBLong.DefaultValue;
		PBLong ll_find = PBLong.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBString filter_data = PBString.DefaultValue;
		PBUnboundedStringArray filter_para = new PBUnboundedStringArray();
		PBString res_id = PBString.DefaultValue;
		PBString level_no = PBString.DefaultValue;
		PBString computer_point = PBString.DefaultValue;
		PBString division = PBString.DefaultValue;
		PBString department = PBString.DefaultValue;
		PBString f_responsible_code = PBString.DefaultValue;
		PBString f_completed_only = PBString.DefaultValue;
		PBString f_request_input_ind = PBString.DefaultValue;
		PBString f_request_type = PBString.DefaultValue;
		PBString priority = PBString.DefaultValue;
		PBString provider = PBString.DefaultValue;
		PBString f_provider_notified = PBString.DefaultValue;
		PBString f_dep_code = PBString.DefaultValue;
		PBString f_escalated = PBString.DefaultValue;
		PBString f_language_code = PBString.DefaultValue;
		PBString status = PBString.DefaultValue;
		PBString service = PBString.DefaultValue;
		PBString request_type = PBString.DefaultValue;
		PBString function_type = PBString.DefaultValue;
		PBString date_range_ind = PBString.DefaultValue;
		PBString type_of_date = PBString.DefaultValue;
		PBString filter_share = PBString.DefaultValue;
		// Officer codes of a shared filter's group. They are turned into a quoted IN list when the
		// filter's responsible slot is "*group*".
		PBUnboundedStringArray officer_codes = new PBUnboundedStringArray();
		PBString work_code = PBString.DefaultValue;
		PBString fil_grp_code = PBString.DefaultValue;
		// Collects SQL fragments, each starting with " and". The leading "and" is removed just
		// before the fragment is joined to select_buff.
		PBString where_buff = PBString.DefaultValue;
		PBString select_buff = PBString.DefaultValue;
		PBString f_par_resp = PBString.DefaultValue;
		PBString in_time = PBString.DefaultValue;
		PBString escalate = PBString.DefaultValue;
		PBString completed = PBString.DefaultValue;
		PBString server_type = PBString.DefaultValue;
		PBString system_type = PBString.DefaultValue;
		PBString entity_name = PBString.DefaultValue;
		PBString customer_surname = PBString.DefaultValue;
		PBString customer_given_name = PBString.DefaultValue;
		PBString service_code = PBString.DefaultValue;
		PBString provider_notified = PBString.DefaultValue;
		PBString officer_surname = PBString.DefaultValue;
		PBString officer_given_name = PBString.DefaultValue;
		PBString div_code = PBString.DefaultValue;
		PBString officer_user_id = PBString.DefaultValue;
		PBString location_house_no = PBString.DefaultValue;
		PBString location_street_name = PBString.DefaultValue;
		PBString location_street_type = PBString.DefaultValue;
		PBString location_locality_name = PBString.DefaultValue;
		PBString status_code = PBString.DefaultValue;
		PBString request_description = PBString.DefaultValue;
		PBString location_house_suffix = PBString.DefaultValue;
		PBString facility_name = PBString.DefaultValue;
		PBString centre_name = PBString.DefaultValue;
		PBString centre_code = PBString.DefaultValue;
		PBString count_only = PBString.DefaultValue;
		PBString refer_no = PBString.DefaultValue;
		PBString facility_address = PBString.DefaultValue;
		PBString officer_code = PBString.DefaultValue;
		PBString f_received_by = PBString.DefaultValue;
		PBString search_by = PBString.DefaultValue;
		PBString facility_type = PBString.DefaultValue;
		PBString req_from_date = PBString.DefaultValue;
		PBString req_to_date = PBString.DefaultValue;
		PBString rids = PBString.DefaultValue;
		PBString location_locality_post = PBString.DefaultValue;
		PBString location = PBString.DefaultValue;
		PBString received_code = PBString.DefaultValue;
		PBString how_received = PBString.DefaultValue;
		PBString data_group_code = PBString.DefaultValue;
		PBString company_name = PBString.DefaultValue;
		PBDate start_date = PBDate.DefaultValue;
		PBDate end_date = PBDate.DefaultValue;
		PBDateTime due_date = PBDateTime.DefaultValue;
		PBDateTime due_time = PBDateTime.DefaultValue;
		PBDateTime date_notified = PBDateTime.DefaultValue;
		PBDateTime request_date = PBDateTime.DefaultValue;
		PBDateTime request_time = PBDateTime.DefaultValue;
		PBDateTime status_date = PBDateTime.DefaultValue;
		PBDateTime status_time = PBDateTime.DefaultValue;
		PBBoolean ok = PBBoolean.DefaultValue;
		// Second transaction, opened with sqlca's connection settings. The per-row facility and
		// assignment-count queries run on it while cur_data is still open on sqlca.
		PBTransaction sqldyn = null;
		// This is the object the method returns. Its ws_status and ws_message are set only on a
		// login failure, an empty OUTLOOK result or a fetch error.
		c__action_intray_list detail = (c__action_intray_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_intray_list));
		// A single details instance that is refilled for every fetched row. A clone of it is
		// appended to the list, so later rows do not overwrite entries already stored.
		c__action_intray_details detail2 = (c__action_intray_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_intray_details));
		c__login_result login_wk = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__st_rs_code_ret s_key_ret_wk = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		// Only the booked_date column is filled in this datastore. It exists to sort those dates
		// and read the minimum and maximum after the fetch loop.
		PBDataStore ds_data = null;
		DBCursor cur_befor = null;
		DBCursor cur_after = null;
		DBCursor cur_data = null;
		// Shared buffer for the output values of each embedded SELECT and FETCH. It is rebuilt
		// before every call, and its slot order must match the column order of that statement.
		IPBValue[] sql_out = null;

		// The login result is cloned before its validated flag, status and message are copied out.
		// Those three values decide which branch runs and feed the final stop check.
		login_wk = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		ok = login_wk.validated;
		ws_status = login_wk.ws_status;
		ws_message = login_wk.ws_message;
		// On a failed login no database work is done. The list stays empty and carries only the
		// login status and message.
		if ((bool)(ok == new PBBoolean(false))) {
			detail.ws_status = ws_status;
			detail.ws_message = ws_message;
		} else {
			// sqldyn copies DBMS, Database, ServerName and DBParm from sqlca and is started on its
			// own. It must be stopped separately, which the end of the success branch and the
			// early OUTLOOK return both do.
			sqldyn = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
			sqldyn.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			sqldyn.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			sqldyn.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			sqldyn.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqldyn, c__traveller.GetCurrentApplication().FreeDBLibraries);
			ds_data = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
			// d_rs_req_details is bound to sqlca, but no Retrieve is ever called. Rows are added
			// only by InsertRow inside the fetch loop.
			ds_data.DataObject = (PBString)"d_rs_req_details";
			ds_data.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
			// A data group that is given is mapped to its gen_code through sr_sys_funct_data. An
			// empty data_group_code means no sr_data_service join and no data-group clause is
			// added to the query.
			if ((bool)(!(PBSystemFunctions.IsNull(data_group) | data_group == new PBString("")))) {
				sql_out = new IPBValue[]{data_group_code};
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select gen_code     from sr_sys_funct_data    where security_group = ", "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' "}, new IPBValue[]{data_group}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[]{data_group}, sql_out, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				data_group_code = (PBString)sql_out[0];
				// A null from the lookup, for example when no matching row exists, is turned into
				// "". The later data-group check then skips the join.
				if ((bool)(PBSystemFunctions.IsNull(data_group_code))) {
					data_group_code = (PBString)"";
				}
			} else {
				data_group_code = (PBString)"";
			}
			// server_type holds dbms_type from sr_parameters. The value "O" switches the
			// stored-filter date clauses to TO_DATE syntax; any other value uses plain quoted
			// yyyy-mm-dd literals.
			sql_out = new IPBValue[]{server_type};
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select dbms_type     from sr_parameters "}, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), null, sql_out, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			server_type = (PBString)sql_out[0];
			// The user id is matched case-insensitively. res_id is then used for the "my" filters,
			// for the "*rstew*" substitutions and for the per-row sr_assigned_to count. level_no
			// and computer_point affect only the provider criterion of stored filters.
			sql_out = new IPBValue[]{res_id, level_no, computer_point};
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select responsible_code,level_no,computer_point     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[]{user_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[]{user_id}, sql_out, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			res_id = (PBString)sql_out[0];
			level_no = (PBString)sql_out[1];
			computer_point = (PBString)sql_out[2];
			sql_out = new IPBValue[]{system_type};
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select ini_data     from sr_merit_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SYSTEMTYPE' "}, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), null, sql_out, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			system_type = (PBString)sql_out[0];
			// A missing SYSTEMTYPE ini value falls back to "S". That value then selects the
			// sr_site_setup row read next.
			if ((bool)(PBSystemFunctions.IsNull(system_type) | system_type == new PBString(""))) {
				system_type = (PBString)"S";
			}
			sql_out = new IPBValue[]{entity_name};
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select t_entity     from sr_site_setup    where system_code = ", " "}, new IPBValue[]{system_type}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[]{system_type}, sql_out, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			entity_name = (PBString)sql_out[0];
			// entity_name supplies the label of the fourth date type. For example, "REQUEST" makes
			// a type_of_date of "Request Type" match, after upper-casing, the "REQUEST TYPE" test
			// that filters on date_notified.
			if ((bool)(PBSystemFunctions.IsNull(entity_name) | entity_name == new PBString(""))) {
				entity_name = (PBString)"REQUEST";
			}
			// A null or empty filter_no is treated as "0", which selects the built-in filters
			// named by filter_name.
			if ((bool)(PBSystemFunctions.IsNull(filter_no) | filter_no == new PBString(""))) {
				filter_no = (PBString)"0";
			}
			if ((bool)(filter_no == new PBString("0"))) {
				// search_by holds today's date as "yyyy-mm-dd 00:00:00". It is used as the default
				// day when no usable from_date is given, and as the base for the DateAdd offsets.
				search_by = (PBSystemFunctions.String(PBSystemFunctions.Today(), "yyyy-mm-dd") + " 00:00:00");
				// This base clause is built before the filter-specific switch. "MY RECEIVED"
				// limits rows to res_id only. Any name containing "ALL" keeps all unfinished
				// requests. Every other name keeps res_id's unfinished requests. For example, "all
				// overdue" upper-cases to "ALL OVERDUE", contains "ALL", and starts from
				// finalised_ind = 'N'.
				if ((bool)(PBSystemFunctions.Upper(filter_name) == new PBString("MY RECEIVED"))) {
					where_buff = (where_buff + "and sr_requests.responsible_code = '" + sql_escape(res_id) + "'");
				} else if ((bool)(PBSystemFunctions.Pos(PBSystemFunctions.Upper(filter_name), new PBString("ALL")) > new PBInt(0))) {
					where_buff = (where_buff + " and sr_requests.finalised_ind = 'N' ");
				} else {
					where_buff = (where_buff + " and sr_requests.responsible_code = '" + sql_escape(res_id) + "' and sr_requests.finalised_ind = 'N' ");
				}
				// The rename runs after the base clause is built, so the switch below takes the
				// calendar branch for this name.
				if ((bool)(PBSystemFunctions.Upper(filter_name) == new PBString("ALL UNFINISHED"))) {
					filter_name = (PBString)"CALENDAR: ALL UNFINISHED";
				}
				// Some branches below append to where_buff and keep the base clause. Others assign
				// where_buff directly and so replace it: MY/ALL COMPLETED, CALENDAR: ALL
				// UNFINISHED, MY/ALL AMENDED and OUTLOOK. A name that matches no branch keeps just
				// the base clause.
				PBString operator_switch = PBSystemFunctions.Upper(filter_name);
				// MY UNFINISHED needs nothing beyond the base clause of res_id's unfinished
				// requests.
				if ((bool)(operator_switch == new PBString("MY UNFINISHED"))) {
				}
				else if ((bool)(operator_switch == new PBString("MY OVERDUE") | operator_switch == new PBString("ALL OVERDUE"))) {
					// GetDate() is evaluated by the database, so "overdue" means booked at or
					// before the server's current date and time.
					where_buff = (where_buff + " and sr_requests.booked_time <= GetDate() ");
				}
				else if ((bool)(operator_switch == new PBString("MY DUE TODAY") | operator_switch == new PBString("ALL DUE TODAY"))) {
					// This three-way date test is repeated in several branches. A null from_date,
					// or one in year 1900 or year 1, means "today". A from_date with a time other
					// than 00:00 matches a single hour. Otherwise the dates from from_date to
					// to_date are matched, both inclusive.
					if ((bool)(PBSystemFunctions.Year(PBSystemFunctions.Date(from_date)) == new PBInt(1900) | PBSystemFunctions.Year(PBSystemFunctions.Date(from_date)) == new PBInt(1) | PBSystemFunctions.IsNull(from_date))) {
						where_buff = (where_buff + " and sr_requests.booked_date = '" + search_by + "' ");
					} else if ((bool)(PBSystemFunctions.String(PBSystemFunctions.Time(from_date), "hh:mm") != new PBString("00:00"))) {
						// convert(char(13), x, 121) keeps the first 13 characters of the canonical
						// "yyyy-mm-dd hh:mi:ss" text. For a from_date at 14:30, both sides
						// therefore compare as "yyyy-mm-dd 14", which selects every booking within
						// that hour.
						where_buff = (where_buff + " and convert(char(13), sr_requests.booked_time,121) = '" + PBSystemFunctions.String(from_date, "yyyy-mm-dd hh") + "' ");
					} else {
						where_buff = (where_buff + " and sr_requests.booked_date >= '" + PBSystemFunctions.String(from_date, "yyyy-mm-dd") + "' ");
						where_buff = (where_buff + " and sr_requests.booked_date <= '" + PBSystemFunctions.String(to_date, "yyyy-mm-dd") + "' ");
					}
				}
				else if ((bool)(operator_switch == new PBString("MY DUE 1-5 DAYS") | operator_switch == new PBString("ALL DUE 1-5 DAYS"))) {
					// Both ends are offsets from today's midnight. Booked dates from tomorrow
					// through five days ahead, inclusive, are kept.
					where_buff = (where_buff + " and sr_requests.booked_date >= DateAdd(day,1,'" + search_by + "') " + " and sr_requests.booked_date <= DateAdd(day,5,'" + search_by + "') ");
				}
				else if ((bool)(operator_switch == new PBString("MY DUE 6+ DAYS") | operator_switch == new PBString("ALL DUE 6+ DAYS"))) {
					// The range starts six days after today and has no upper bound.
					where_buff = (where_buff + " and sr_requests.booked_date >= DateAdd(day,6, '" + search_by + "')");
				}
				else if ((bool)(operator_switch == new PBString("MY COMPLETED"))) {
					if ((bool)(PBSystemFunctions.Year(PBSystemFunctions.Date(from_date)) == new PBInt(1900) | PBSystemFunctions.Year(PBSystemFunctions.Date(from_date)) == new PBInt(1) | PBSystemFunctions.IsNull(from_date))) {
						// Assigned rather than appended, so the base clause is dropped. The
						// restriction to res_id is written again here, together with finalised_ind
						// = 'Y' and the status date or hour.
						where_buff = (" and sr_requests.responsible_code ='" + sql_escape(res_id) + "' and sr_requests.finalised_ind = 'Y' and sr_requests.status_date = '" + search_by + "' ");
					} else if ((bool)(PBSystemFunctions.String(PBSystemFunctions.Time(from_date), "hh:mm") != new PBString("00:00"))) {
						where_buff = (" and sr_requests.responsible_code ='" + sql_escape(res_id) + "' and sr_requests.finalised_ind = 'Y' and convert(char(13),sr_requests.status_time,121) = '" + PBSystemFunctions.String(from_date, "yyyy-mm-dd hh") + "' ");
					} else {
						where_buff = (" and sr_requests.responsible_code ='" + sql_escape(res_id) + "' and sr_requests.finalised_ind = 'Y' and sr_requests.status_date >= '" + PBSystemFunctions.String(from_date, "yyyy-mm-dd") + "' ");
						where_buff = (where_buff + " and sr_requests.status_date <= '" + PBSystemFunctions.String(to_date, "yyyy-mm-dd") + "' ");
					}
				}
				else if ((bool)(operator_switch == new PBString("ALL COMPLETED"))) {
					if ((bool)(PBSystemFunctions.Year(PBSystemFunctions.Date(from_date)) == new PBInt(1900) | PBSystemFunctions.Year(PBSystemFunctions.Date(from_date)) == new PBInt(1) | PBSystemFunctions.IsNull(from_date))) {
						// Assigned rather than appended, which drops the base unfinished test.
						// This leaves only finalised requests by status date or hour, for every
						// responsible officer.
						where_buff = (" and sr_requests.finalised_ind = 'Y' and sr_requests.status_date = '" + search_by + "' ");
					} else if ((bool)(PBSystemFunctions.String(PBSystemFunctions.Time(from_date), "hh:mm") != new PBString("00:00"))) {
						where_buff = (" and sr_requests.finalised_ind = 'Y' and convert(char(13),sr_requests.status_time,121) = '" + PBSystemFunctions.String(from_date, "yyyy-mm-dd hh") + "' ");
					} else {
						where_buff = (" and sr_requests.finalised_ind = 'Y' and sr_requests.status_date >= '" + PBSystemFunctions.String(from_date, "yyyy-mm-dd") + "' ");
						where_buff = (where_buff + " and sr_requests.status_date <= '" + PBSystemFunctions.String(to_date, "yyyy-mm-dd") + "' ");
					}
				}
				else if ((bool)(operator_switch == new PBString("MY RECEIVED") | operator_switch == new PBString("ALL RECEIVED"))) {
					if ((bool)(PBSystemFunctions.Year(PBSystemFunctions.Date(from_date)) == new PBInt(1900) | PBSystemFunctions.Year(PBSystemFunctions.Date(from_date)) == new PBInt(1) | PBSystemFunctions.IsNull(from_date))) {
						// Appended to the base clause, so MY RECEIVED keeps the res_id restriction
						// and ALL RECEIVED keeps finalised_ind = 'N'. Matching is done on
						// request_date or request_time.
						where_buff = (where_buff + " and sr_requests.request_date = '" + search_by + "' ");
					} else if ((bool)(PBSystemFunctions.String(PBSystemFunctions.Time(from_date), "hh:mm") != new PBString("00:00"))) {
						where_buff = (where_buff + " and convert(char(13), sr_requests.request_time, 121) = '" + PBSystemFunctions.String(from_date, "yyyy-mm-dd hh") + "' ");
					} else {
						where_buff = (where_buff + " and sr_requests.request_date >= '" + PBSystemFunctions.String(from_date, "yyyy-mm-dd") + "' ");
						where_buff = (where_buff + " and sr_requests.request_date <= '" + PBSystemFunctions.String(to_date, "yyyy-mm-dd") + "' ");
					}
				}
				else if ((bool)(operator_switch == new PBString("CALENDAR: MY UNFINISHED"))) {
					// Appended to res_id's unfinished requests. The window runs from from_date at
					// midnight up to to_date at midnight, so later times on to_date fall outside
					// it.
					where_buff = (where_buff + " and sr_requests.booked_time >= '" + PBSystemFunctions.String(from_date, "yyyy-mm-dd") + " 00:00:00' ");
					where_buff = (where_buff + " and sr_requests.booked_time <= '" + PBSystemFunctions.String(to_date, "yyyy-mm-dd") + " 00:00:00' ");
				}
				else if ((bool)(operator_switch == new PBString("CALENDAR: ALL UNFINISHED"))) {
					// Replaces the whole clause. Every unfinished request booked before the
					// database's current time is kept, whoever it is assigned to.
					where_buff = (PBString)(" and sr_requests.finalised_ind = 'N' and sr_requests.booked_time < GetDate() ");
				}
				else if ((bool)(operator_switch == new PBString("MY AMENDED") | operator_switch == new PBString("ALL AMENDED"))) {
					// Replaces the base clause. Both names restrict to res_id and to a status_date
					// of today.
					where_buff = (" and sr_requests.responsible_code = '" + sql_escape(res_id) + "' and sr_requests.status_date = '" + search_by + "' ");
				}
				else if ((bool)(operator_switch == new PBString("MY ESCALATED") | operator_switch == new PBString("ALL ESCALATED"))) {
					where_buff = (where_buff + " and sr_requests.escalated_ind = 'Y' ");
				}
				else if ((bool)(operator_switch == new PBString("OUTLOOK"))) {
					// OUTLOOK first collects the distinct request ids assigned to res_id in
					// sr_assigned_to with a booked_date in the given range. Those ids then become
					// the only criterion.
					req_from_date = PBSystemFunctions.String(from_date, "yyyy-mm-dd");
					req_to_date = PBSystemFunctions.String(to_date, "yyyy-mm-dd");
					string my_cursor_var_name = "__DBVARPrefix_c2";
					string[] my_cursor_stmt = new string[]{
						"select distinct (request_id)from sr_assigned_to where responsible_code = ",
						" and booked_date >= ",
						" and booked_date <= ",
						" "
					};
					IPBValue[] my_cursor_args = new IPBValue[]{
						res_id,
						req_from_date,
						req_to_date
					};
					cur_befor = new DBCursor(my_cursor_var_name, my_cursor_stmt, my_cursor_args, c__traveller.GetCurrentApplication().sqlca);
					if (cur_befor == null) {
						my_cursor_var_name = "__DBVARPrefix_c2";
						my_cursor_stmt = new string[]{
							"select distinct (request_id)from sr_assigned_to where responsible_code = ",
							" and booked_date >= ",
							" and booked_date <= ",
							" "
						};
						my_cursor_args = new IPBValue[]{
							res_id,
							req_from_date,
							req_to_date
						};
						cur_befor = new DBCursor(my_cursor_var_name, my_cursor_stmt, my_cursor_args, c__traveller.GetCurrentApplication().sqlca);
					}
					// Each successful fetch appends the id to llrids. The loop stops on the first
					// non-zero SQLCode, which is either the end of the rows or an error; ids
					// fetched before that point are kept.
					Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_befor);
					do {
						sql_out = new IPBValue[]{request_id};
						Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_befor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, sql_out);
						request_id = (PBLong)sql_out[0];
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))) {
							tot_rows = tot_rows + 1;
							((PBArray)llrids)[llrids.Extend((int)tot_rows)] = request_id;
						}
					}  while((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)));
					Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_befor);
					// The ids are joined with commas for the IN list. For example, fetched ids 12,
					// 40 and 7 give "12,40,7".
					rids = (PBString)"";
					if ((bool)(PBSystemFunctions.UpperBound(llrids) > new PBInt(0))) {
						tot_rows = new PBInt(1);
						while (tot_rows <= PBSystemFunctions.UpperBound(llrids)) {
							request_id = (PBLong)((PBArray)llrids)[tot_rows];
							if ((bool)(tot_rows == new PBInt(1))) {
								rids = PBSystemFunctions.String(request_id);
							} else {
								rids = (rids + "," + PBSystemFunctions.String(request_id));
							}
							tot_rows = tot_rows + new PBInt(1);
						}
					}
					// Without any assigned ids the main query is never built. The list is returned
					// with status 0 and the "No Data retrieved" message, after the same
					// transaction stops that the end of the method makes.
					if ((bool)(rids == new PBString(""))) {
						detail.ws_status = new PBInt(0);
						detail.ws_message = new PBString("No Data retrieved");
						Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqldyn);
						if ((bool)(PBSystemFunctions.Pos(ws_message, new PBString("database")) == new PBInt(0))) {
							Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
						return detail;
					}
					// Replaces the base clause, so OUTLOOK rows are limited only by the id list.
					// There is no further responsible or finalised test.
					where_buff = (" and (sr_requests.request_id in (" + rids + "))");
				}
				// Added to every built-in filter, including OUTLOOK. The left join to
				// sr_req_det_texts then contributes only part_no 1, or nothing for a request with
				// no text rows.
				where_buff = (where_buff + " and (sr_req_det_texts.part_no = 1 or sr_req_det_texts.part_no is null)");
			} else {
				// A stored filter row supplies the encoded criteria in filter_data, a sharing
				// code, and the group whose officers a shared filter covers.
				sql_out = new IPBValue[]{filter_data, filter_share, fil_grp_code};
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select filter_data,filter_share,group_code     from sr_filters    where filter_no = ", " "}, new IPBValue[]{filter_no}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[]{filter_no}, sql_out, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				filter_data = (PBString)sql_out[0];
				filter_share = (PBString)sql_out[1];
				fil_grp_code = (PBString)sql_out[2];
				// When the filter row is not found, nothing here runs and where_buff stays empty.
				// The query then has no WHERE clause apart from any data-group clause.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))) {
					// f_decode_parameter_string splits filter_data into positional slots. Slots 1
					// to 26 are read by position below, except slots 9, 22 and 23, which are not
					// read.
					c__f_decode_parameter_string.f_decode_parameter_string(ref filter_para, filter_data);
					division = (PBString)((PBArray)filter_para)[new PBInt(1)];
					department = (PBString)((PBArray)filter_para)[new PBInt(2)];
					f_responsible_code = (PBString)((PBArray)filter_para)[new PBInt(3)];
					// The placeholder "*rstew*" in the responsible slot stands for the calling
					// user, so it is replaced by res_id.
					if ((bool)(f_responsible_code == new PBString("*rstew*"))) {
						f_responsible_code = res_id;
					}
					f_completed_only = (PBString)((PBArray)filter_para)[new PBInt(4)];
					f_request_input_ind = (PBString)((PBArray)filter_para)[new PBInt(5)];
					f_request_type = (PBString)((PBArray)filter_para)[new PBInt(6)];
					f_service_no = PBSystemFunctions.Long((PBString)((PBArray)filter_para)[new PBInt(7)]);
					priority = (PBString)((PBArray)filter_para)[new PBInt(8)];
					start_date = PBSystemFunctions.Date((PBString)((PBArray)filter_para)[new PBInt(10)]);
					end_date = PBSystemFunctions.Date((PBString)((PBArray)filter_para)[new PBInt(11)]);
					// For a user with level_no "8", the provider criterion comes from that user's
					// computer_point instead of slot 12 of the stored filter.
					if ((bool)(level_no == new PBString("8"))) {
						provider = computer_point;
					} else {
						provider = (PBString)((PBArray)filter_para)[new PBInt(12)];
					}
					f_provider_notified = (PBString)((PBArray)filter_para)[new PBInt(13)];
					f_dep_code = (PBString)((PBArray)filter_para)[new PBInt(14)];
					if ((bool)(f_dep_code == new PBString("*rstew*"))) {
						f_dep_code = res_id;
					}
					// A non-zero request id from slot 15 later adds an exact, unquoted request_id
					// match.
					request_id = PBSystemFunctions.Long((PBString)((PBArray)filter_para)[new PBInt(15)]);
					f_escalated = (PBString)((PBArray)filter_para)[new PBInt(16)];
					f_language_code = (PBString)((PBArray)filter_para)[new PBInt(17)];
					status = (PBString)((PBArray)filter_para)[new PBInt(18)];
					service = (PBString)((PBArray)filter_para)[new PBInt(19)];
					request_type = (PBString)((PBArray)filter_para)[new PBInt(20)];
					function_type = (PBString)((PBArray)filter_para)[new PBInt(21)];
					date_range_ind = (PBString)((PBArray)filter_para)[new PBInt(24)];
					type_of_date = (PBString)((PBArray)filter_para)[new PBInt(25)];
					f_received_by = (PBString)((PBArray)filter_para)[new PBInt(26)];
					// For a shared filter ("R") whose raw slot 3 is "*rstew*", all officer codes
					// of the filter's group are read into officer_codes. f_responsible_code then
					// becomes "*group*" so that an IN list is built later. The raw slot is checked
					// because f_responsible_code was already replaced with res_id.
					if ((bool)(filter_share == new PBString("R"))) {
						if ((bool)((PBString)((PBArray)filter_para)[new PBInt(3)] == new PBString("*rstew*"))) {
							string my_cursor_var_name = "__DBVARPrefix_c1";
							string[] my_cursor_stmt = new string[]{
								"select officer_code from sr_serv_offs where group_code = ",
								" "
							};
							IPBValue[] my_cursor_args = new IPBValue[]{
								fil_grp_code
							};
							cur_after = new DBCursor(my_cursor_var_name, my_cursor_stmt, my_cursor_args, c__traveller.GetCurrentApplication().sqlca);
							if (cur_after == null) {
								my_cursor_var_name = "__DBVARPrefix_c1";
								my_cursor_stmt = new string[]{
									"select officer_code from sr_serv_offs where group_code = ",
									" "
								};
								my_cursor_args = new IPBValue[]{
									fil_grp_code
								};
								cur_after = new DBCursor(my_cursor_var_name, my_cursor_stmt, my_cursor_args, c__traveller.GetCurrentApplication().sqlca);
							}
							Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_after);
							do {
								sql_out = new IPBValue[]{work_code};
								Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_after, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[]{PBDataType.String}, sql_out);
								work_code = (PBString)sql_out[0];
								if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))) {
									rcount = rcount + 1;
									((PBArray)officer_codes)[officer_codes.Extend((int)rcount)] = work_code;
								}
							}  while((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)));
							Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_after);
							f_responsible_code = (PBString)"*group*";
						}
					} else {
						// For a filter that is not shared, a real responsible code is also copied
						// into f_dep_code. The wildcard values, null and "" leave f_dep_code as
						// slot 14 set it.
						if ((bool)(!(PBSystemFunctions.IsNull(f_responsible_code) | f_responsible_code == new PBString("") | f_responsible_code == new PBString("******") | f_responsible_code == new PBString("*rstew*")))) {
							f_dep_code = f_responsible_code;
						}
					}
					// Date range "R" takes the caller's from_date and to_date. If either is null
					// or equal to 1900-01-01, the code switches to "N", and no date clause is
					// added later.
					if ((bool)(date_range_ind == new PBString("R"))) {
						if ((bool)(date_range_ind != new PBString("N"))) {
							if ((bool)(PBSystemFunctions.IsNull(PBSystemFunctions.Date(from_date)) | PBSystemFunctions.Date(from_date) == PBSystemFunctions.Date(new PBString("1900-01-01")))) {
								date_range_ind = (PBString)"N";
							}
							if ((bool)(PBSystemFunctions.IsNull(PBSystemFunctions.Date(to_date)) | PBSystemFunctions.Date(to_date) == PBSystemFunctions.Date(new PBString("1900-01-01")))) {
								date_range_ind = (PBString)"N";
							}
							start_date = PBSystemFunctions.Date(from_date);
							end_date = PBSystemFunctions.Date(to_date);
						}
						// When the range survives, a null or empty date_type defaults to "Input".
						// The upper-cased test later maps that to request_date.
						if ((bool)(date_range_ind != new PBString("N"))) {
							if ((bool)(PBSystemFunctions.IsNull(date_type) | date_type == new PBString(""))) {
								date_type = (PBString)"Input";
							}
							type_of_date = date_type;
						}
					} else if ((bool)(date_range_ind != new PBString("N"))) {
						start_date = PBSystemFunctions.Date(from_date);
						end_date = PBSystemFunctions.Date(to_date);
						c__f_get_dates.f_get_dates(date_range_ind, ref start_date, ref end_date);
					}
					where_buff = (PBString)"";
					// f_request_input_ind maps as follows: "I" gives in_time "Y", "O" gives
					// in_time "N", and "E" gives escalate "Y". Any other value leaves both empty,
					// so no in-time or escalation clause is added.
					if ((bool)(f_request_input_ind == new PBString("I"))) {
						in_time = (PBString)"Y";
					} else if ((bool)(f_request_input_ind == new PBString("O"))) {
						in_time = (PBString)"N";
					} else if ((bool)(f_request_input_ind == new PBString("E"))) {
						escalate = (PBString)"Y";
					} else {
						in_time = (PBString)"";
						escalate = (PBString)"";
					}
					// Only "Y" or "N" in slot 4 adds a finalised_ind test. Any other value leaves
					// completed empty.
					if ((bool)(f_completed_only == new PBString("Y"))) {
						completed = (PBString)"Y";
					} else if ((bool)(f_completed_only == new PBString("N"))) {
						completed = (PBString)"N";
					} else {
						completed = (PBString)"";
					}
					// "******" and null both mean no responsible restriction. For "*group*" with
					// members, the codes are escaped and quoted into a list; for example, codes A1
					// and B2 give "'A1','B2'".
					if ((bool)(PBSystemFunctions.IsNull(f_responsible_code) | f_responsible_code == new PBString("******"))) {
						f_responsible_code = (PBString)"";
					} else if ((bool)(f_responsible_code == new PBString("*group*") & PBSystemFunctions.UpperBound(officer_codes) > new PBInt(0))) {
						rcount = new PBInt(1);
						while (rcount <= PBSystemFunctions.UpperBound(officer_codes)) {
							work_code = (PBString)((PBArray)officer_codes)[rcount];
							if ((bool)(rcount == new PBInt(1))) {
								f_par_resp = (PBString)"'" + sql_escape(work_code) + "'";
							} else {
								f_par_resp = (f_par_resp + ",'" + sql_escape(work_code) + "'");
							}
							rcount = rcount + new PBInt(1);
						}
					}
					// Null criteria are turned into "" so that each != "" test below sees a
					// definite empty value and skips its clause.
					if ((bool)(PBSystemFunctions.IsNull(f_language_code))) {
						f_language_code = (PBString)"";
					}
					if ((bool)(PBSystemFunctions.IsNull(status))) {
						status = (PBString)"";
					}
					if ((bool)(PBSystemFunctions.IsNull(service))) {
						service = (PBString)"";
					}
					if ((bool)(PBSystemFunctions.IsNull(request_type))) {
						request_type = (PBString)"";
					}
					if ((bool)(PBSystemFunctions.IsNull(function_type))) {
						function_type = (PBString)"";
					}
					if ((bool)(PBSystemFunctions.IsNull(priority))) {
						priority = (PBString)"";
					}
					if ((bool)(PBSystemFunctions.IsNull(division))) {
						division = (PBString)"";
					}
					if ((bool)(PBSystemFunctions.IsNull(department))) {
						department = (PBString)"";
					}
					if ((bool)(PBSystemFunctions.IsNull(provider))) {
						provider = (PBString)"";
					}
					if ((bool)(PBSystemFunctions.IsNull(f_provider_notified))) {
						f_provider_notified = (PBString)"";
					}
					if ((bool)(PBSystemFunctions.IsNull(f_received_by))) {
						f_received_by = (PBString)"";
					} else if ((bool)(f_received_by == new PBString("*rstew*"))) {
						f_received_by = res_id;
					}
					// When a received-by value is set, the group restriction is dropped. The query
					// then filters on received_by instead of the group's officers.
					if ((bool)(!(PBSystemFunctions.IsNull(f_received_by) | f_received_by == new PBString("")) & f_responsible_code == new PBString("*group*"))) {
						f_par_resp = (PBString)"";
						f_responsible_code = (PBString)"";
					}
					if ((bool)(PBSystemFunctions.IsNull(f_service_no))) {
						f_service_no = new PBInt(0);
					}
					if ((bool)(PBSystemFunctions.IsNull(request_id))) {
						request_id = new PBInt(0);
					}
					// Both the earlier reset and this assignment discard anything built before the
					// stored filter. The first fragment keeps one text part per request, as in the
					// built-in filters.
					where_buff = (PBString)(" and (sr_req_det_texts.part_no = 1 or sr_req_det_texts.part_no is null) ");
					// Each non-empty criterion appends one " and (...)" fragment. Text values go
					// through sql_escape before being placed inside single quotes, while in_time,
					// escalate and completed are the fixed letters set above.
					if ((bool)(service != new PBString(""))) {
						where_buff = (where_buff + " and (sr_requests.service_code ='" + sql_escape(service) + "')");
					}
					if ((bool)(request_type != new PBString(""))) {
						where_buff = (where_buff + " and (sr_requests.request_code = '" + sql_escape(request_type) + "')");
					}
					if ((bool)(function_type != new PBString(""))) {
						where_buff = (where_buff + " and (sr_requests.function_code = '" + sql_escape(function_type) + "')");
					}
					if ((bool)(provider != new PBString(""))) {
						where_buff = (where_buff + " and (sr_requests.provider_no = '" + sql_escape(provider) + "')");
					}
					if ((bool)(f_provider_notified != new PBString(""))) {
						where_buff = (where_buff + " and (sr_requests.provider_notified = '" + sql_escape(f_provider_notified) + "')");
					}
					if ((bool)(status != new PBString(""))) {
						where_buff = (where_buff + " and (sr_requests.status_code = '" + sql_escape(status) + "')");
					}
					// "*group*" uses the prebuilt quoted list from f_par_resp. Any other code
					// gives a single escaped equality test.
					if ((bool)(f_responsible_code != new PBString(""))) {
						if ((bool)(f_responsible_code == new PBString("*group*"))) {
							where_buff = (where_buff + " and (sr_requests.responsible_code in ( " + f_par_resp + "))");
						} else {
							where_buff = (where_buff + " and (sr_requests.responsible_code = '" + sql_escape(f_responsible_code) + "')");
						}
					}
					if ((bool)(priority != new PBString(""))) {
						where_buff = (where_buff + " and (sr_requests.priority = '" + sql_escape(priority) + "')");
					}
					if ((bool)(division != new PBString(""))) {
						where_buff = (where_buff + " and (sr_requests.div_code = '" + sql_escape(division) + "')");
					}
					if ((bool)(department != new PBString(""))) {
						where_buff = (where_buff + " and (sr_requests.dep_code ='" + sql_escape(department) + "')");
					}
					if ((bool)(in_time != new PBString(""))) {
						where_buff = (where_buff + " and (sr_requests.in_time_ind='" + in_time + "')");
					}
					if ((bool)(escalate != new PBString(""))) {
						where_buff = (where_buff + " and (sr_requests.escalated_ind ='" + escalate + "')");
					}
					if ((bool)(completed != new PBString(""))) {
						where_buff = (where_buff + " and (sr_requests.finalised_ind ='" + completed + "')");
					}
					// type_of_date picks the column: INPUT uses request_date, DUE uses
					// booked_date, STAGE uses status_date, and "<ENTITY> TYPE" uses date_notified.
					// Any other value adds no date clause at all. Both bounds are inclusive.
					if ((bool)(date_range_ind != new PBString("N"))) {
						// For server_type "O", the dates are built with String() and no format,
						// then wrapped in TO_DATE with the pattern 'DD-MM-YYYY HH24:MI:SS'. Other
						// servers get yyyy-mm-dd literals.
						if ((bool)(server_type == new PBString("O"))) {
							PBString operator_switch0 = PBSystemFunctions.Upper(type_of_date);
							if ((bool)(operator_switch0 == new PBString("INPUT"))) {
								where_buff = (where_buff + " and (sr_requests.request_date >= TO_DATE('" + PBSystemFunctions.String(start_date) + " 00:00:00'," + "'DD-MM-YYYY HH24:MI:SS'))");
								where_buff = (where_buff + " and (sr_requests.request_date <= TO_DATE ('" + PBSystemFunctions.String(end_date) + " 00:00:00'," + "'DD-MM-YYYY HH24:MI:SS'))");
							} else if ((bool)(operator_switch0 == new PBString("DUE"))) {
								where_buff = (where_buff + " and (sr_requests.booked_date >= TO_DATE('" + PBSystemFunctions.String(start_date) + " 00:00:00'," + "'DD-MM-YYYY HH24:MI:SS'))");
								where_buff = (where_buff + " and (sr_requests.booked_date <= TO_DATE ('" + PBSystemFunctions.String(end_date) + " 00:00:00'," + "'DD-MM-YYYY HH24:MI:SS'))");
							} else if ((bool)(operator_switch0 == new PBString("STAGE"))) {
								where_buff = (where_buff + " and (sr_requests.status_date >= TO_DATE('" + PBSystemFunctions.String(start_date) + " 00:00:00'," + "'DD-MM-YYYY HH24:MI:SS'))");
								where_buff = (where_buff + " and (sr_requests.status_date <= TO_DATE ('" + PBSystemFunctions.String(end_date) + " 00:00:00'," + "'DD-MM-YYYY HH24:MI:SS'))");
							} else if ((bool)(operator_switch0 == PBSystemFunctions.Upper(entity_name) + " TYPE")) {
								where_buff = (where_buff + " and (sr_requests.date_notified >= TO_DATE('" + PBSystemFunctions.String(start_date) + " 00:00:00'," + "'DD-MM-YYYY HH24:MI:SS'))");
								where_buff = (where_buff + " and (sr_requests.date_notified <= TO_DATE ('" + PBSystemFunctions.String(end_date) + " 00:00:00'," + "'DD-MM-YYYY HH24:MI:SS'))");
							}
						} else {
							PBString operator_switch1 = PBSystemFunctions.Upper(type_of_date);
							if ((bool)(operator_switch1 == new PBString("INPUT"))) {
								where_buff = (where_buff + " and (sr_requests.request_date >= '" + PBSystemFunctions.String(start_date, "yyyy-mm-dd") + "')");
								where_buff = (where_buff + " and (sr_requests.request_date <= '" + PBSystemFunctions.String(end_date, "yyyy-mm-dd") + "')");
							} else if ((bool)(operator_switch1 == new PBString("DUE"))) {
								where_buff = (where_buff + " and (sr_requests.booked_date >= '" + PBSystemFunctions.String(start_date, "yyyy-mm-dd") + "')");
								where_buff = (where_buff + " and (sr_requests.booked_date <= '" + PBSystemFunctions.String(end_date, "yyyy-mm-dd") + "')");
							} else if ((bool)(operator_switch1 == new PBString("STAGE"))) {
								where_buff = (where_buff + " and (sr_requests.status_date >= '" + PBSystemFunctions.String(start_date, "yyyy-mm-dd") + "')");
								where_buff = (where_buff + " and (sr_requests.status_date <= '" + PBSystemFunctions.String(end_date, "yyyy-mm-dd") + "')");
							} else if ((bool)(operator_switch1 == PBSystemFunctions.Upper(entity_name) + " TYPE")) {
								where_buff = (where_buff + " and (sr_requests.date_notified >= '" + PBSystemFunctions.String(start_date, "yyyy-mm-dd") + "')");
								where_buff = (where_buff + " and (sr_requests.date_notified <= '" + PBSystemFunctions.String(end_date, "yyyy-mm-dd") + "')");
							}
						}
					}
					// received_by holds either the filter's code or res_id after the "*rstew*"
					// substitution.
					if ((bool)(f_received_by != new PBString(""))) {
						where_buff = (where_buff + " and (sr_requests.received_by ='" + sql_escape(f_received_by) + "')");
					}
					if ((bool)(request_id != new PBInt(0))) {
						where_buff = (where_buff + " and (sr_requests.request_id = " + PBSystemFunctions.String(request_id) + ")");
					}
					// The language filter applies to sr_req_ufields, which the main query joins
					// with an inner join.
					if ((bool)(f_language_code != new PBString(""))) {
						where_buff = (where_buff + " and (sr_req_ufields.language_code ='" + sql_escape(f_language_code) + "')");
					}
				}
			}
			// The 46 columns here must stay in the same order as the sql_out slots and the data
			// types of the fetch below. The inner joins to sr_req_ufields and sr_responsible leave
			// out requests without matching rows in those tables.
			select_buff = (PBString)(" SELECT sr_requests.request_id, " + " sr_requests.request_date, " + " sr_requests.request_time,  " + " sr_requests.priority_code,  " + " sr_requests.service_code,  " + " sr_request_types.request_name,  " + " sr_request_fncts.function_name,  " + " sr_requests.provider_no,  " + " sr_requests.provider_notified,  " + " sr_requests.date_notified,  " + " sr_requests.booked_date,  " + " sr_requests.booked_time,  " + " sr_requests.status_code,  " + " sr_requests.status_date,  " + " sr_requests.status_time,  " + " sr_requests.centre_code,  " + " sr_requests.finalised_ind,  " + " sr_requests.count_only,  " + " sr_requests.in_time_ind,  " + " sr_requests.escalated_ind,  " + " sr_requests.div_code,  " + " sr_requests.location_id,  " + " sr_requests.refer_no,  " + " sr_requests.name_id, " + " sr_requests.received_code, " + " sr_requests.responsible_code, " + " sr_dep_codes.dep_name,  " + " sr_responsible.surname,  " + " sr_responsible.given_names,  " + " sr_new_name.surname,  " + " sr_new_name.given_names,  " + " sr_new_name.company_name,  " + " sr_new_address.house_number, " + " sr_new_address.house_no_suffix ," + " sr_new_address.street_name, " + " sr_new_address.type_name," + " sr_new_address.locality_name, " + " sr_new_address.postcode, " + " sr_responsible.user_id,  " + " sr_req_det_texts.part_text,  " + " sr_service_types.service_name, " + " sr_providers.provider_name, " + " sr_how_received.received_name, " + " sr_status_types.status_name, " + " sr_centre_type.centre_name, " + " sr_div_codes.div_name " + " FROM sr_requests " + " left outer join sr_service_types on sr_requests.service_code = sr_service_types.service_code " + " left outer join sr_request_types  " + " on sr_requests.service_code = sr_request_types.service_code  " + " and sr_requests.request_code = sr_request_types.request_code  " + " left outer join sr_request_fncts  " + " on sr_requests.service_code = sr_request_fncts.service_code  " + " and sr_requests.request_code = sr_request_fncts.request_code  " + " and sr_requests.function_code = sr_request_fncts.function_code  " + " left outer join sr_providers on sr_requests.provider_no = sr_providers.provider_no " + " left outer join sr_how_received on sr_requests.received_code = sr_how_received.received_code " + " left outer join sr_status_types on sr_requests.status_code = sr_status_types.status_code" + " left outer join sr_centre_type on sr_requests.centre_code = sr_centre_type.centre_code " + " left outer join sr_div_codes on sr_requests.div_code = sr_div_codes.div_code " + " left outer join sr_new_name  " + " on sr_requests.name_id = sr_new_name.name_id  " + " left outer join sr_new_address  " + " on sr_requests.location_id = sr_new_address.address_id  " + " left outer join sr_dep_codes  " + " on sr_requests.div_code = sr_dep_codes.div_code  " + " and sr_requests.dep_code = sr_dep_codes.dep_code  " + " left outer join sr_req_det_texts  " + " on sr_requests.request_id = sr_req_det_texts.request_id  " + " inner join sr_req_ufields  " + " on sr_requests.request_id = sr_req_ufields.request_id  " + " inner join sr_responsible  " + " on sr_requests.responsible_code = sr_responsible.responsible_code ");
			// The data-group restriction adds an inner join to sr_data_service on service and
			// request codes. Its clause is put in front of the filter clause, so every filter is
			// also limited to that data group.
			if ((bool)(!(PBSystemFunctions.IsNull(data_group_code) | data_group_code == new PBString("")))) {
				select_buff = (select_buff + " inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code " + " and sr_requests.request_code = sr_data_service.request_code");
				where_buff = (" and (sr_data_service.data_group= '" + sql_escape(data_group_code) + "') " + where_buff);
			}
			// Every fragment begins with " and", so the first "and" found is the leading one. For
			// example, " and (x) and (y)" has Pos 2, and Mid from position 5 gives " (x) and (y)".
			// An empty where_buff adds no WHERE clause.
			if ((bool)(!(PBSystemFunctions.IsNull(where_buff) | where_buff == new PBString("")))) {
				l_by = PBSystemFunctions.Pos(where_buff, new PBString("and"), new PBInt(1));
				if ((bool)(l_by > new PBInt(0))) {
					where_buff = PBSystemFunctions.Mid(where_buff, l_by + new PBInt(3));
				}
				where_buff = (" WHERE " + where_buff);
			}
			select_buff = (select_buff + where_buff);
			// Built-in OUTLOOK results are ordered by booked date ascending. All other filters
			// return the newest request id first.
			if ((bool)(filter_no == new PBString("0") & PBSystemFunctions.Upper(filter_name) == new PBString("OUTLOOK"))) {
				select_buff = (select_buff + " ORDER BY sr_requests.booked_date asc");
			} else {
				select_buff = (select_buff + " ORDER BY sr_requests.request_id desc");
			}
			// The cursor is declared on sqlsa, and then the built statement is prepared against
			// sqlca. It is opened without input parameters because every value is already part of
			// the statement text.
			cur_data = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
			Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, select_buff.Value, c__traveller.GetCurrentApplication().sqlca);
			if ((cur_data == null)) {
				cur_data = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
			}
			Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_data, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_my_cursor"), null);
			do {
				// Local variables serve as typed holders for the 46 columns, in select-list order.
				// Filter variables such as priority, service, status and division are overwritten
				// with row values here, after where_buff has already used them.
				sql_out = new IPBValue[]{request_id, request_date, request_time, priority, service_code, request_type, function_type, provider, provider_notified, date_notified, due_date, due_time, status_code, status_date, status_time, centre_code, completed, count_only, in_time, escalate, div_code, location_id, refer_no, name_id, received_code, officer_code, department, officer_surname, officer_given_name, customer_surname, customer_given_name, company_name, location_house_no, location_house_suffix, location_street_name, location_street_type, location_locality_name, location_locality_post, officer_user_id, request_description, service, provider, how_received, status, centre_name, division};
				Sybase.PowerBuilder.DB.DBOutputVarInfo[] fetch_vars = new Sybase.PowerBuilder.DB.DBOutputVarInfo[46];
				for (int col = 0; col < fetch_vars.Length; col++) {
					fetch_vars[col] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
				}
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_data, new Sybase.PowerBuilder.DB.DBStatement(fetch_vars, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, sql_out);
				request_id = (PBLong)sql_out[0];
				request_date = (PBDateTime)sql_out[1];
				request_time = (PBDateTime)sql_out[2];
				priority = (PBString)sql_out[3];
				service_code = (PBString)sql_out[4];
				request_type = (PBString)sql_out[5];
				function_type = (PBString)sql_out[6];
				// provider receives both provider_no (slot 7) and provider_name (slot 41). The
				// later assignment wins, so detail2.provider gets the provider name.
				provider = (PBString)sql_out[7];
				provider_notified = (PBString)sql_out[8];
				date_notified = (PBDateTime)sql_out[9];
				due_date = (PBDateTime)sql_out[10];
				due_time = (PBDateTime)sql_out[11];
				status_code = (PBString)sql_out[12];
				status_date = (PBDateTime)sql_out[13];
				status_time = (PBDateTime)sql_out[14];
				centre_code = (PBString)sql_out[15];
				completed = (PBString)sql_out[16];
				count_only = (PBString)sql_out[17];
				in_time = (PBString)sql_out[18];
				escalate = (PBString)sql_out[19];
				div_code = (PBString)sql_out[20];
				location_id = (PBLong)sql_out[21];
				refer_no = (PBString)sql_out[22];
				name_id = (PBLong)sql_out[23];
				received_code = (PBString)sql_out[24];
				officer_code = (PBString)sql_out[25];
				department = (PBString)sql_out[26];
				officer_surname = (PBString)sql_out[27];
				officer_given_name = (PBString)sql_out[28];
				customer_surname = (PBString)sql_out[29];
				customer_given_name = (PBString)sql_out[30];
				company_name = (PBString)sql_out[31];
				location_house_no = (PBString)sql_out[32];
				location_house_suffix = (PBString)sql_out[33];
				location_street_name = (PBString)sql_out[34];
				location_street_type = (PBString)sql_out[35];
				location_locality_name = (PBString)sql_out[36];
				location_locality_post = (PBString)sql_out[37];
				officer_user_id = (PBString)sql_out[38];
				request_description = (PBString)sql_out[39];
				service = (PBString)sql_out[40];
				provider = (PBString)sql_out[41];
				how_received = (PBString)sql_out[42];
				status = (PBString)sql_out[43];
				centre_name = (PBString)sql_out[44];
				division = (PBString)sql_out[45];
				// An SQLCode of -1 records the error text on the list, and the loop then ends
				// because the status is not 0. Entries added before the error stay in the list.
				// 100, the end of the rows, ends the loop without a message.
				fetch_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(fetch_status == new PBInt(-1))) {
					detail.ws_status = fetch_status;
					detail.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				}
				if ((bool)(fetch_status == new PBInt(0))) {
					// InsertRow(0) appends a row. It gets the booked date only, so the datastore
					// can report the range of due dates after the fetch.
					ll_find = ds_data.InsertRow(new PBInt(0));
					((PBExtObject)ds_data.Object)[new PBString("booked_date"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{ll_find})] = (PBAny)due_date;
					detail2.request_id = request_id;
					detail2.request_date = request_date;
					detail2.request_time = request_time;
					detail2.priority = priority;
					detail2.location_id = location_id;
					// Null service, how-received, status, centre and division names from the outer
					// joins are sent as "".
					if ((bool)(PBSystemFunctions.IsNull(service))) {
						service = (PBString)"";
					}
					detail2.service_name = service;
					detail2.request_name = request_type;
					detail2.function_name = function_type;
					detail2.provider_notified = provider_notified;
					detail2.date_notified = date_notified;
					detail2.due_date = due_date;
					detail2.due_time = due_time;
					detail2.provider = provider;
					if ((bool)(PBSystemFunctions.IsNull(how_received))) {
						how_received = (PBString)"";
					}
					detail2.how_received = how_received;
					if ((bool)(PBSystemFunctions.IsNull(status))) {
						status = (PBString)"";
					}
					detail2.status = status;
					detail2.status_code = status_code;
					detail2.status_date = status_date;
					detail2.status_time = status_time;
					if ((bool)(PBSystemFunctions.IsNull(centre_name))) {
						centre_name = (PBString)"";
					}
					detail2.centre_name = centre_name;
					detail2.finalised_ind = completed;
					detail2.count_only = count_only;
					detail2.in_time_ind = in_time;
					detail2.escalated_ind = escalate;
					if ((bool)(PBSystemFunctions.IsNull(division))) {
						division = (PBString)"";
					}
					detail2.division = division;
					detail2.refer_no = refer_no;
					detail2.officer_code = officer_code;
					detail2.department_name = department;
					detail2.officer_surname = officer_surname;
					detail2.officer_given_name = officer_given_name;
					detail2.customer_surname = customer_surname;
					detail2.customer_given_name = customer_given_name;
					detail2.company_name = company_name;
					detail2.location_house_no = location_house_no;
					detail2.location_house_suffix = location_house_suffix;
					detail2.location_street_name = location_street_name;
					detail2.location_street_type = location_street_type;
					detail2.location_locality_name = location_locality_name;
					// These blanks feed only the combined location string. The separate address
					// fields of detail2 were already assigned above with the fetched values.
					if ((bool)(PBSystemFunctions.IsNull(location_house_no))) {
						location_house_no = (PBString)"";
					}
					if ((bool)(PBSystemFunctions.IsNull(location_street_name))) {
						location_street_name = (PBString)"";
					}
					if ((bool)(PBSystemFunctions.IsNull(location_street_type))) {
						location_street_type = (PBString)"";
					}
					if ((bool)(PBSystemFunctions.IsNull(location_locality_name))) {
						location_locality_name = (PBString)"";
					}
					if ((bool)(PBSystemFunctions.IsNull(location_locality_post))) {
						location_locality_post = (PBString)"";
					}
					// A non-empty suffix replaces the house number in the combined location
					// string.
					if ((bool)(!(PBSystemFunctions.IsNull(location_house_suffix) | location_house_suffix == new PBString("")))) {
						location_house_no = location_house_suffix;
					}
					// Empty parts leave extra spaces inside the string, while Trim removes only
					// the outer ones. For example, an empty house number with street "Main" and
					// type "St" gives "Main St".
					location = PBSystemFunctions.Trim(location_house_no + " " + location_street_name + " " + location_street_type + " " + location_locality_name + " " + location_locality_post);
					detail2.location_address = location;
					detail2.request_description = request_description;
					detail2.name_id = name_id;
					// In-time takes effect only when the request is not escalated. Escalation wins
					// over the in-time flag. An in_time of "N" without escalation gives "Overdue".
					if ((bool)(in_time == new PBString("Y") & escalate != new PBString("Y"))) {
						detail2.escalated_intime = (PBString)"Intime";
					} else if ((bool)(escalate == new PBString("Y"))) {
						detail2.escalated_intime = (PBString)"Escalated";
					} else if ((bool)(in_time == new PBString("N"))) {
						detail2.escalated_intime = (PBString)"Overdue";
					}
					// f_get_facility runs on sqldyn and returns the facility name, type and
					// address in s_key1, s_key2 and s_key3.
					s_key_ret_wk = PBSystemFunctions.PBClone(c__f_get_facility.f_get_facility(request_id, sqldyn));
					facility_name = s_key_ret_wk.s_key1;
					facility_type = s_key_ret_wk.s_key2;
					facility_address = s_key_ret_wk.s_key3;
					detail2.facility_name = facility_name;
					detail2.facility_type = facility_type;
					detail2.facility_address = facility_address;
					// A request whose location address is blank falls back to its facility's
					// address when that address is not blank.
					if ((bool)(PBSystemFunctions.Trim(detail2.location_address) == new PBString("") & PBSystemFunctions.Trim(detail2.facility_address) != new PBString(""))) {
						detail2.location_address = detail2.facility_address;
					}
					// This count runs on sqldyn and reuses rcount. It gives with_action "Y" when
					// res_id has at least one sr_assigned_to row for this request, and "N"
					// otherwise.
					sql_out = new IPBValue[]{rcount};
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select count (action_id)    from sr_assigned_to    where responsible_code = ", "    and request_id = ", " "}, new IPBValue[]{res_id, request_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[]{res_id, request_id}, sql_out, new PBDataType[]{PBDataType.Long}, sqldyn);
					rcount = (PBLong)sql_out[0];
					if ((bool)(rcount > new PBInt(0))) {
						work_code = (PBString)"Y";
					} else {
						work_code = (PBString)"N";
					}
					detail2.with_action = work_code;
					// det_count is the 1-based position of the next entry. Extend grows
					// action_intray_det to that size before the clone is stored.
					det_count = det_count + new PBInt(1);
					((PBArray)detail.action_intray_det)[detail.action_intray_det.Extend((int)det_count)] = PBSystemFunctions.PBClone(detail2);
				}
			} while ((bool)(fetch_status == new PBInt(0)));
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_data);
			// The datastore is sorted by booked date ascending. The first row then gives
			// min_intray_date and the last row gives max_intray_date; with no rows, both stay
			// unset.
			if ((bool)(ds_data.RowCount() > new PBInt(0))) {
				ds_data.SetSort("booked_date ASC");
				ds_data.Sort();
				detail.min_intray_date = (PBDate)((PBExtObject)ds_data.Object)[new PBString("booked_date"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{new PBLong(1)}), PBBoolean.True];
				detail.max_intray_date = (PBDate)((PBExtObject)ds_data.Object)[new PBString("booked_date"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{ds_data.RowCount()}), PBBoolean.True];
			}
			// sqldyn is stopped on every successful path here. sqlca is left to the conditional
			// stop that follows.
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqldyn);
		}
		// The session is stopped only when the message does not contain "database". The early
		// return for an empty OUTLOOK result makes the same stops before it leaves.
		l_by = PBSystemFunctions.Pos(ws_message, new PBString("database"));
		if ((bool)(l_by == new PBInt(0))) {
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// After a successful search, the list's status and message are set only when a fetch error
		// occurred.
		return detail;
	}
}
