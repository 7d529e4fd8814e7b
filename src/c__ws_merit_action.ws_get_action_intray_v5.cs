/*
 * Returns the caller's action in-tray: a list of assigned actions that match either a named preset
 * filter or a saved filter, with lookup details filled in for each action. After the login check,
 * the method gathers site settings and the caller's responsible code on sqlca. It then builds a
 * WHERE clause in ls_sql_where, joins it to a fixed SELECT over sr_assigned_to and its related
 * tables, and runs that text through a dynamic cursor. For each fetched row it refills one
 * c__action_intray_details through extra lookups on a second connection, transaction_1, and
 * appends a clone to the result. A data store collects the booked dates so the earliest and latest
 * can be reported, and of_sql_quote doubles single quotes in every quoted text value spliced into
 * the SQL.
 */
using Sybase.PowerBuilder.DB;
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_action : PBNonVisualObject
{

	/// <summary>
	/// Gets its result in five stages: check the login, read configuration, build the filter
	/// clause, run the dynamic query, then enrich each row. A failed login returns a list holding
	/// only the login status and message. The OUTLOOK preset returns early with status 0 when no
	/// request matches. Every other path returns the filled list with min_intray_date and
	/// max_intray_date set when at least one row was fetched. Both connection paths end in
	/// PBSQL.Stop calls.
	/// </summary>
	[PBFunction("ws_get_action_intray_v5", PBModifier.None, PBFunctionType.Function)]
	public virtual c__action_intray_list ws_get_action_intray_v5(PBString user_id, PBString password, PBString data_group, PBLong filter_no, PBDateTime from_date, PBDateTime to_date, PBString filter_name, PBString date_type)
	{
		PBLong l_ws_status = PBLong.DefaultValue;
		PBLong l_facility_id = PBLong.DefaultValue;
		PBLong l_request_id = PBLong.DefaultValue;
		PBLong l_officer_cnt = PBLong.DefaultValue;
		PBLong l_action_id = PBLong.DefaultValue;
		PBLong l_notes_cnt1 = PBLong.DefaultValue;
		PBLong l_notes_cnt2 = PBLong.DefaultValue;
		PBLong l_notes_cnt = PBLong.DefaultValue;
		PBLong l_notes_cnt3 = PBLong.DefaultValue;
		PBLong l_address_id = PBLong.DefaultValue;
		PBLong l_location_id = PBLong.DefaultValue;
		PBLong l_row = PBLong.DefaultValue;
		PBLong l_posn = PBLong.DefaultValue;
		PBLong l_sqlcode = PBLong.DefaultValue;
		PBLong l_nrows = PBLong.DefaultValue;
		// Request ids gathered by the OUTLOOK cursor, grown one slot per fetched row using l_nrows
		// as the index.
		PBUnboundedLongArray l_list = new PBUnboundedLongArray();
		PBLong l_ds_row = PBLong.DefaultValue;
		PBLong l_name_id = PBLong.DefaultValue;
		PBString ls_ws_message = PBString.DefaultValue;
		PBString ls_filter_data = PBString.DefaultValue;
		PBUnboundedStringArray str_array = new PBUnboundedStringArray();
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_level_no = PBString.DefaultValue;
		PBString ls_computer_point = PBString.DefaultValue;
		PBString ls_division = PBString.DefaultValue;
		PBString ls_department = PBString.DefaultValue;
		PBString ls_assign_name = PBString.DefaultValue;
		PBString ls_finalised_str = PBString.DefaultValue;
		PBString ls_status_str = PBString.DefaultValue;
		PBString ls_outcome_name = PBString.DefaultValue;
		PBString ls_priority_code = PBString.DefaultValue;
		PBString ls_status_type = PBString.DefaultValue;
		PBString ls_provider = PBString.DefaultValue;
		PBString ls_notified_str = PBString.DefaultValue;
		PBString ls_department_responsible = PBString.DefaultValue;
		PBString ls_assign_reason = PBString.DefaultValue;
		PBString ls_lang_code = PBString.DefaultValue;
		PBString ls_status = PBString.DefaultValue;
		PBString ls_service_name = PBString.DefaultValue;
		PBString ls_request_name = PBString.DefaultValue;
		PBString ls_function_name = PBString.DefaultValue;
		PBString ls_reason_str = PBString.DefaultValue;
		PBString ls_outcome_str = PBString.DefaultValue;
		PBString ls_include_unfinished = PBString.DefaultValue;
		PBString ls_date_type = PBString.DefaultValue;
		PBString ls_filter_share = PBString.DefaultValue;
		// Officer codes of a saved filter's group, filled only when a shared filter names "******"
		// as its assignee; later turned into a quoted IN list.
		PBUnboundedStringArray ls_officer_list = new PBUnboundedStringArray();
		PBString ls_value = PBString.DefaultValue;
		PBString ls_group_code = PBString.DefaultValue;
		PBString ls_sql_where = PBString.DefaultValue;
		PBString ls_local_sql = PBString.DefaultValue;
		PBString ls_group_list = PBString.DefaultValue;
		PBString ls_in_time_ind = PBString.DefaultValue;
		PBString ls_escalated_ind = PBString.DefaultValue;
		PBString ls_finalised_ind = PBString.DefaultValue;
		PBString ls_include_workorders = PBString.DefaultValue;
		PBString ls_dbms_type = PBString.DefaultValue;
		PBString ls_merit_type = PBString.DefaultValue;
		PBString ls_channel_code = PBString.DefaultValue;
		PBString ls_assign_desc = PBString.DefaultValue;
		PBString ls_customer_surname = PBString.DefaultValue;
		PBString ls_customer_given_name = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_provider_no = PBString.DefaultValue;
		PBString ls_provider_notified = PBString.DefaultValue;
		PBString ls_responsible_surname = PBString.DefaultValue;
		PBString ls_responsible_given_name = PBString.DefaultValue;
		PBString ls_div_code = PBString.DefaultValue;
		PBString ls_refer_no = PBString.DefaultValue;
		PBString ls_user_id = PBString.DefaultValue;
		PBString ls_posted_ind = PBString.DefaultValue;
		PBString ls_customer_house_no = PBString.DefaultValue;
		PBString ls_customer_street_name = PBString.DefaultValue;
		PBString ls_customer_street_type = PBString.DefaultValue;
		PBString ls_customer_locality_name = PBString.DefaultValue;
		PBString ls_location_house_no = PBString.DefaultValue;
		PBString ls_location_street_name = PBString.DefaultValue;
		PBString ls_location_street_type = PBString.DefaultValue;
		PBString ls_location_locality_name = PBString.DefaultValue;
		PBString ls_status_code = PBString.DefaultValue;
		PBString ls_request_description = PBString.DefaultValue;
		PBString ls_location_house_suffix = PBString.DefaultValue;
		PBString ls_customer_x_coord = PBString.DefaultValue;
		PBString ls_customer_y_coord = PBString.DefaultValue;
		PBString ls_location_x_coord = PBString.DefaultValue;
		PBString ls_location_y_coord = PBString.DefaultValue;
		PBString ls_facility_name = PBString.DefaultValue;
		PBString ls_show_last_action_comment = PBString.DefaultValue;
		PBString ls_action_comment = PBString.DefaultValue;
		PBString ls_outcome_code = PBString.DefaultValue;
		PBString ls_srf = PBString.DefaultValue;
		PBString ls_reason_code = PBString.DefaultValue;
		PBString ls_officer_code = PBString.DefaultValue;
		PBString ls_today = PBString.DefaultValue;
		PBString ls_received_code = PBString.DefaultValue;
		PBString ls_how_received = PBString.DefaultValue;
		PBString ls_facility_type = PBString.DefaultValue;
		PBString ls_action_id_str = PBString.DefaultValue;
		PBString ls_date_range_to_string = PBString.DefaultValue;
		PBString ls_date_range_from_string = PBString.DefaultValue;
		PBString ls_list = PBString.DefaultValue;
		PBString ls_location_postcode = PBString.DefaultValue;
		PBString ls_location_full_address = PBString.DefaultValue;
		PBString ls_data_group = PBString.DefaultValue;
		PBString ls_company_name = PBString.DefaultValue;
		PBString ls_facility_address = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_oride_ind = PBString.DefaultValue;
		PBString ls_action_name = PBString.DefaultValue;
		PBString ls_priority_name = PBString.DefaultValue;
		// The outcome code and name lists are parallel: entry n of one matches entry n of the
		// other, for the row being built.
		PBUnboundedStringArray ls_outcome_code_list = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_outcome_name_list = new PBUnboundedStringArray();
		// This list is never filled and serves only as an empty source for AssignFrom, so the two
		// outcome lists can be cleared before each row.
		PBUnboundedStringArray ls_empty_list = new PBUnboundedStringArray();
		PBDate ld_filter_date_from = PBDate.DefaultValue;
		PBDate ld_filter_date_to = PBDate.DefaultValue;
		PBDate ld_booked_date_from = PBDate.DefaultValue;
		PBDate ld_booked_date_to = PBDate.DefaultValue;
		PBDateTime ld_assign_date = PBDateTime.DefaultValue;
		PBDateTime ld_assign_time = PBDateTime.DefaultValue;
		PBDateTime ld_due_date = PBDateTime.DefaultValue;
		PBDateTime ld_due_time = PBDateTime.DefaultValue;
		PBDateTime ld_request_date = PBDateTime.DefaultValue;
		PBDateTime ld_request_time = PBDateTime.DefaultValue;
		PBDateTime ld_outcome_time = PBDateTime.DefaultValue;
		PBBoolean ib_validated = PBBoolean.DefaultValue;
		// The data store is never retrieved. Each fetched row adds one row holding its due date in
		// the booked_date column, so the store can sort those dates at the end.
		PBDataStore ds_my_data = null;
		// All per-row lookups run on this second connection, not on sqlca, which keeps my_cursor
		// open for fetching.
		PBTransaction transaction_1 = null;
		// ws_action_intray is the result, and action_intray is a single details object that is
		// refilled for every fetched row. A clone of it is then appended to the result, so the
		// list entries do not share one instance.
		c__action_intray_list ws_action_intray = (c__action_intray_list)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_intray_list)));
		c__action_intray_details action_intray = (c__action_intray_details)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_intray_details)));
		c__login_result login_result = (c__login_result)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)));
		c__st_rs_code_ret st_rs_code_ret = (c__st_rs_code_ret)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret)));
		DBCursor outlook_cursor = null;
		DBCursor ws_get_action_intray_v5_cur = null;
		DBCursor my_cursor = null;
		DBCursor outcome_cursor = null;
		// Shared output buffer for every embedded SELECT and FETCH. Each call writes into its
		// slots, and the code then copies the slots back into the named variables by index, so the
		// index order must match the column order.
		IPBValue[] lv_into;

		#region ws_get_action_intray_v5
		// The login result is cloned and its validated flag, status and message are copied out.
		// The message is checked again at the end to decide whether sqlca is stopped.
		login_result = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)(c__f_check_login.f_check_login(user_id, password)));
		ib_validated = login_result.validated;
		l_ws_status = login_result.ws_status;
		ls_ws_message = login_result.ws_message;
		// On a failed login the method returns before any connection or data store is created, so
		// nothing needs to be stopped.
		if ((bool)(ib_validated == new PBBoolean(false)))
		{
			ws_action_intray.ws_status = l_ws_status;
			ws_action_intray.ws_message = ls_ws_message;
			return ws_action_intray;
		}
		// transaction_1 copies DBMS, Database, ServerName and DBParm from sqlca and connects. It
		// must be started before the per-row lookups in the fetch loop, which all name it as their
		// transaction.
		transaction_1 = (PBTransaction)(base.CreateInstance(typeof(PBTransaction)));
		transaction_1.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		transaction_1.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		transaction_1.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
		transaction_1.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		PBSQL.Start(PBSession.CurrentSession.rtthis, transaction_1, c__traveller.GetCurrentApplication().FreeDBLibraries);
		// The d_rs_req_details data object only provides the booked_date column; the store's rows
		// come from InsertRow calls in the fetch loop, not from a retrieve.
		ds_my_data = (PBDataStore)(base.CreateInstance(typeof(PBDataStore)));
		ds_my_data.DataObject = new PBString("d_rs_req_details");
		ds_my_data.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
		// A non-empty data_group is mapped to a gen_code through sr_sys_funct_data. A null or
		// empty result becomes "", and later leaves out the sr_data_service join and its
		// data-group condition.
		if ((bool)!(PBSystemFunctions.IsNull(data_group) | data_group == new PBString("")))
		{
			lv_into = new IPBValue[] { ls_data_group };
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
			{
				"select gen_code     from sr_sys_funct_data    where security_group = ",
				"    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' "
			}, new IPBValue[]
			{
				data_group
			}), new DBOutputVarInfo[]
			{
				new DBOutputVarInfo(false)
			}), new IPBValue[]
			{
				data_group
			}, lv_into, new PBDataType[]
			{
				PBDataType.String
			}, c__traveller.GetCurrentApplication().sqlca);
			ls_data_group = (PBString)lv_into[0];
			if ((bool)PBSystemFunctions.IsNull(ls_data_group))
			{
				ls_data_group = new PBString("");
			}
		}
		else
		{
			ls_data_group = new PBString("");
		}
		// dbms_type is only consulted for saved filters with a date range: "O" selects the TO_DATE
		// form, and any other value selects plain 'yyyy-mm-dd' literals.
		lv_into = new IPBValue[] { ls_dbms_type };
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
		{
			"select dbms_type     from sr_parameters "
		}, null), new DBOutputVarInfo[]
		{
			new DBOutputVarInfo(false)
		}), null, lv_into, new PBDataType[]
		{
			PBDataType.String
		}, c__traveller.GetCurrentApplication().sqlca);
		ls_dbms_type = (PBString)lv_into[0];
		// The caller's responsible code, level and computer point are matched on user_id ignoring
		// case. The responsible code feeds the MY preset filters, the "*rstew*" substitution and
		// the OUTLOOK cursor; level "8" makes the provider criterion come from computer_point.
		lv_into = new IPBValue[] { ls_responsible_code, ls_level_no, ls_computer_point };
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
		{
			"select responsible_code,level_no,computer_point     from sr_responsible    where upper (user_id)= upper (",
			")"
		}, new IPBValue[]
		{
			user_id
		}), new DBOutputVarInfo[]
		{
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false)
		}), new IPBValue[]
		{
			user_id
		}, lv_into, new PBDataType[]
		{
			PBDataType.String,
			PBDataType.String,
			PBDataType.String
		}, c__traveller.GetCurrentApplication().sqlca);
		ls_responsible_code = (PBString)lv_into[0];
		ls_level_no = (PBString)lv_into[1];
		ls_computer_point = (PBString)lv_into[2];
		// The SYSTEMTYPE setting picks the sr_site_setup row. When the setting is null or empty it
		// falls back to "S", per the existing comment.
		lv_into = new IPBValue[] { ls_merit_type };
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
		{
			"select ini_data     from sr_merit_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SYSTEMTYPE' "
		}, null), new DBOutputVarInfo[]
		{
			new DBOutputVarInfo(false)
		}), null, lv_into, new PBDataType[]
		{
			PBDataType.String
		}, c__traveller.GetCurrentApplication().sqlca);
		ls_merit_type = (PBString)lv_into[0];
		if ((bool)(PBSystemFunctions.IsNull(ls_merit_type) | ls_merit_type == new PBString("")))
		{
			ls_merit_type = new PBString("S"); // Default service
		}
		// The channel code is the t_entity of that site setup row, "REQUEST" when absent. It only
		// matters for saved-filter date ranges, where a date type equal to the upper-cased channel
		// plus " TYPE" (for example "REQUEST TYPE") filters on date_notified.
		lv_into = new IPBValue[] { ls_channel_code };
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
		{
			"select t_entity     from sr_site_setup    where system_code = ",
			" "
		}, new IPBValue[]
		{
			ls_merit_type
		}), new DBOutputVarInfo[]
		{
			new DBOutputVarInfo(false)
		}), new IPBValue[]
		{
			ls_merit_type
		}, lv_into, new PBDataType[]
		{
			PBDataType.String
		}, c__traveller.GetCurrentApplication().sqlca);
		ls_channel_code = (PBString)lv_into[0];
		if ((bool)(PBSystemFunctions.IsNull(ls_channel_code) | ls_channel_code == new PBString("")))
		{
			ls_channel_code = new PBString("REQUEST");
		}
		// The SHOWLASTACTIONCOMMENT setting is read once and passed unchanged to
		// f_get_first_actn_note for every row.
		lv_into = new IPBValue[] { ls_show_last_action_comment };
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
		{
			"select ini_data     from sr_merit_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SHOWLASTACTIONCOMMENT' "
		}, null), new DBOutputVarInfo[]
		{
			new DBOutputVarInfo(false)
		}), null, lv_into, new PBDataType[]
		{
			PBDataType.String
		}, c__traveller.GetCurrentApplication().sqlca);
		ls_show_last_action_comment = (PBString)lv_into[0];
		// filter_no 0 selects a preset filter by filter_name; any other number selects a saved
		// filter from sr_filters. Both branches leave ls_sql_where as a string of conditions that
		// each begin with " and".
		if ((bool)(filter_no == (PBLong)new PBInt(0)))
		{
			// Today at midnight as 'yyyy-mm-dd 00:00:00', used by presets that default to today
			// and as the base date for DateAdd offsets.
			ls_today = PBSystemFunctions.String(PBSystemFunctions.Today(), new PBString("yyyy-mm-dd")) + new PBString(" 00:00:00");
			// A base clause is chosen before the specific preset is matched. "MY RECEIVED"
			// restricts only to the caller, any name containing "ALL" restricts only to unfinished
			// actions, and all other names restrict to the caller's unfinished actions. For
			// example, "MY OVERDUE" starts with the caller plus finalised_ind 'N', then adds its
			// booked_time condition.
			if ((bool)(PBSystemFunctions.Upper(filter_name) == new PBString("MY RECEIVED")))
			{
				ls_sql_where += new PBString(" and sr_assigned_to.responsible_code = '") + of_sql_quote(ls_responsible_code) + new PBString("'");
			}
			else
			{
				if ((bool)(PBSystemFunctions.Pos(PBSystemFunctions.Upper(filter_name), new PBString("ALL")) > (PBLong)new PBInt(0)))
				{
					ls_sql_where += new PBString(" and sr_assigned_to.finalised_ind = 'N' ");
				}
				else
				{
					ls_sql_where += new PBString(" and sr_assigned_to.responsible_code = '") + of_sql_quote(ls_responsible_code) + new PBString("' and sr_assigned_to.finalised_ind = 'N' ");
				}
			}
			// Preset names are compared upper-cased, so callers may pass them in any case. An
			// unrecognised name keeps only the base clause plus the detail-text condition.
			PBString ls_filter_name = PBSystemFunctions.Upper(filter_name);
			if ((bool)(ls_filter_name == new PBString("CALENDAR: MY UNFINISHED")))
			{
				// The calendar presets use a half-open range from from_date at midnight up to, but
				// not including, to_date at midnight, so to_date's own day is excluded.
				ls_sql_where += new PBString(" and sr_assigned_to.booked_time >= '") + PBSystemFunctions.String(from_date, new PBString("yyyy-mm-dd")) + new PBString(" 00:00:00' ");
				ls_sql_where += new PBString(" and sr_assigned_to.booked_time < '") + PBSystemFunctions.String(to_date, new PBString("yyyy-mm-dd")) + new PBString(" 00:00:00' ");
			}
			else if ((bool)(ls_filter_name == new PBString("ALL UNFINISHED")))
			{
				// This preset replaces the base clause instead of appending to it. Like the other
				// presets it uses GetDate and convert, so these clauses do not depend on
				// dbms_type.
				ls_sql_where = new PBString(" and sr_assigned_to.finalised_ind = 'N' and sr_assigned_to.booked_time < GetDate() ");
			}
			else if ((bool)(ls_filter_name == new PBString("CALENDAR: ALL UNFINISHED")))
			{
				ls_sql_where += new PBString(" and sr_assigned_to.booked_date >= '") + PBSystemFunctions.String(from_date, new PBString("yyyy-mm-dd")) + new PBString(" 00:00:00' ");
				ls_sql_where += new PBString(" and sr_assigned_to.booked_date < '") + PBSystemFunctions.String(to_date, new PBString("yyyy-mm-dd")) + new PBString(" 00:00:00' ");
			}
			else if ((bool)(ls_filter_name == new PBString("MY UNFINISHED")))
			{
				// ** No further condition
			}
			else if ((bool)(ls_filter_name == new PBString("MY OVERDUE") | ls_filter_name == new PBString("ALL OVERDUE")))
			{
				// Overdue means booked_time at or before the database's current time, added to the
				// base clause.
				ls_sql_where += new PBString(" and sr_assigned_to.booked_time <= GetDate() ");
			}
			else if ((bool)(ls_filter_name == new PBString("MY ESCALATED") | ls_filter_name == new PBString("ALL ESCALATED")))
			{
				ls_sql_where += new PBString(" and sr_assigned_to.escalated_ind = 'Y' ");
			}
			else if ((bool)(ls_filter_name == new PBString("MY DUE TODAY") | ls_filter_name == new PBString("ALL DUE TODAY")))
			{
				// A from_date in year 1900 or year 1, or a null from_date, counts as "no date
				// given", and the preset then matches today's date.
				if ((bool)(PBSystemFunctions.Year(PBSystemFunctions.Date(from_date)) == new PBInt(1900) | PBSystemFunctions.Year(PBSystemFunctions.Date(from_date)) == new PBInt(1) | PBSystemFunctions.IsNull(from_date)))
				{
					ls_sql_where += new PBString(" and sr_assigned_to.booked_date = '") + ls_today + new PBString("' ");
				}
				else
				{
					// When from_date carries a time other than midnight, a single hour is matched.
					// convert(char(13), x, 121) keeps 'yyyy-mm-dd hh', which is compared to
					// from_date in the same form, so a from_date at 09:30 matches booked times
					// from 09:00 to 09:59. A midnight from_date instead gives an inclusive date
					// range up to to_date.
					if ((bool)(PBSystemFunctions.String(PBSystemFunctions.Time(from_date), new PBString("hh:mm")) != new PBString("00:00")))
					{
						ls_sql_where += new PBString(" and convert(char(13),sr_assigned_to.booked_time,121) = '") + PBSystemFunctions.String(from_date, new PBString("yyyy-mm-dd hh")) + new PBString("' ");
					}
					else
					{
						ls_sql_where += new PBString(" and sr_assigned_to.booked_date >= '") + PBSystemFunctions.String(from_date, new PBString("yyyy-mm-dd")) + new PBString("' ");
						ls_sql_where += new PBString(" and sr_assigned_to.booked_date <= '") + PBSystemFunctions.String(to_date, new PBString("yyyy-mm-dd")) + new PBString("' ");
					}
				}
			}
			else if ((bool)(ls_filter_name == new PBString("MY DUE 1-5 DAYS") | ls_filter_name == new PBString("ALL DUE 1-5 DAYS")))
			{
				// Due in 1-5 days is an inclusive booked_date range from today plus 1 to today
				// plus 5, both built with DateAdd from the midnight string.
				ls_sql_where += new PBString(" and sr_assigned_to.booked_date >= DateAdd(day,1,'") + ls_today + new PBString("') ") + new PBString(" and sr_assigned_to.booked_date <= DateAdd(day,5,'") + ls_today + new PBString("') ");
			}
			else if ((bool)(ls_filter_name == new PBString("MY DUE 6+ DAYS") | ls_filter_name == new PBString("ALL DUE 6+ DAYS")))
			{
				// Due in 6 or more days has no upper bound: any booked_date from today plus 6
				// onwards.
				ls_sql_where += new PBString(" and sr_assigned_to.booked_date >= DateAdd(day,6, '") + ls_today + new PBString("')");
			}
			else if ((bool)(ls_filter_name == new PBString("MY COMPLETED")))
			{
				// The completed presets replace the whole clause, dropping the base. That matters
				// for "ALL COMPLETED", whose name contains "ALL": it would otherwise keep
				// finalised_ind 'N' next to finalised_ind 'Y'. The date rules follow the same
				// default-today, single-hour or date-range pattern, applied to outcome_date and
				// outcome_time.
				if ((bool)(PBSystemFunctions.Year(PBSystemFunctions.Date(from_date)) == new PBInt(1900) | PBSystemFunctions.Year(PBSystemFunctions.Date(from_date)) == new PBInt(1) | PBSystemFunctions.IsNull(from_date)))
				{
					ls_sql_where = new PBString(" and sr_assigned_to.responsible_code ='") + of_sql_quote(ls_responsible_code) + new PBString("' and sr_assigned_to.finalised_ind = 'Y' and sr_assigned_to.outcome_date = '") + ls_today + new PBString("' ");
				}
				else
				{
					if ((bool)(PBSystemFunctions.String(PBSystemFunctions.Time(from_date), new PBString("hh:mm")) != new PBString("00:00")))
					{
						ls_sql_where = new PBString(" and sr_assigned_to.responsible_code = '") + of_sql_quote(ls_responsible_code) + new PBString("' and sr_assigned_to.finalised_ind = 'Y' and convert(char(13),sr_assigned_to.outcome_time,121) = '") + PBSystemFunctions.String(from_date, new PBString("yyyy-mm-dd hh")) + new PBString("' ");
					}
					else
					{
						ls_sql_where = new PBString(" and sr_assigned_to.responsible_code = '") + of_sql_quote(ls_responsible_code) + new PBString("' and sr_assigned_to.finalised_ind = 'Y' and sr_assigned_to.outcome_date >= '") + PBSystemFunctions.String(from_date, new PBString("yyyy-mm-dd")) + new PBString("' ");
						ls_sql_where += new PBString(" and sr_assigned_to.outcome_date <= '") + PBSystemFunctions.String(to_date, new PBString("yyyy-mm-dd")) + new PBString("' ");
					}
				}
			}
			else if ((bool)(ls_filter_name == new PBString("ALL COMPLETED")))
			{
				// Same as the completed preset above but without the responsible-code condition,
				// so every officer's completed actions match.
				if ((bool)(PBSystemFunctions.Year(PBSystemFunctions.Date(from_date)) == new PBInt(1900) | PBSystemFunctions.Year(PBSystemFunctions.Date(from_date)) == new PBInt(1) | PBSystemFunctions.IsNull(from_date)))
				{
					ls_sql_where = new PBString(" and sr_assigned_to.finalised_ind = 'Y' and sr_assigned_to.outcome_date = '") + ls_today + new PBString("' ");
				}
				else
				{
					if ((bool)(PBSystemFunctions.String(PBSystemFunctions.Time(from_date), new PBString("hh:mm")) != new PBString("00:00")))
					{
						ls_sql_where = new PBString(" and sr_assigned_to.finalised_ind = 'Y' and convert(char(13),sr_assigned_to.outcome_time,121) = '") + PBSystemFunctions.String(from_date, new PBString("yyyy-mm-dd hh")) + new PBString("' ");
					}
					else
					{
						ls_sql_where = new PBString(" and sr_assigned_to.finalised_ind = 'Y' and sr_assigned_to.outcome_date >= '") + PBSystemFunctions.String(from_date, new PBString("yyyy-mm-dd")) + new PBString("' ");
						ls_sql_where += new PBString(" and sr_assigned_to.outcome_date <= '") + PBSystemFunctions.String(to_date, new PBString("yyyy-mm-dd")) + new PBString("' ");
					}
				}
			}
			else if ((bool)(ls_filter_name == new PBString("MY RECEIVED") | ls_filter_name == new PBString("ALL RECEIVED")))
			{
				// The received presets append to the base clause, so "MY RECEIVED" keeps only the
				// caller condition and "ALL RECEIVED" keeps finalised_ind 'N'. The date rules
				// follow the same default-today, single-hour or date-range pattern on assign_date
				// and assign_time.
				if ((bool)(PBSystemFunctions.Year(PBSystemFunctions.Date(from_date)) == new PBInt(1900) | PBSystemFunctions.Year(PBSystemFunctions.Date(from_date)) == new PBInt(1) | PBSystemFunctions.IsNull(from_date)))
				{
					ls_sql_where += new PBString(" and sr_assigned_to.assign_date = '") + ls_today + new PBString("' ");
				}
				else
				{
					if ((bool)(PBSystemFunctions.String(PBSystemFunctions.Time(from_date), new PBString("hh:mm")) != new PBString("00:00")))
					{
						ls_sql_where += new PBString(" and convert(char(13),sr_assigned_to.assign_time,121) = '") + PBSystemFunctions.String(from_date, new PBString("yyyy-mm-dd hh")) + new PBString("' ");
					}
					else
					{
						ls_sql_where += new PBString(" and sr_assigned_to.assign_date >= '") + PBSystemFunctions.String(from_date, new PBString("yyyy-mm-dd")) + new PBString("' ");
						ls_sql_where += new PBString(" and sr_assigned_to.assign_date <= '") + PBSystemFunctions.String(to_date, new PBString("yyyy-mm-dd")) + new PBString("' ");
					}
				}
			}
			else if ((bool)(ls_filter_name == new PBString("MY ESCALATED") | ls_filter_name == new PBString("ALL ESCALATED")))
			{
				ls_sql_where += new PBString(" and sr_assigned_to.escalated_ind = 'Y' ");
			}
			else if ((bool)(ls_filter_name == new PBString("OUTLOOK")))
			{
				// OUTLOOK first finds the distinct requests booked for the caller between
				// from_date and to_date, with both dates passed as 'yyyy-mm-dd' strings, then
				// filters the main query to those requests.
				ls_date_range_from_string = PBSystemFunctions.String(from_date, new PBString("yyyy-mm-dd"));
				ls_date_range_to_string = PBSystemFunctions.String(to_date, new PBString("yyyy-mm-dd"));
				outlook_cursor = new DBCursor("__DBVARPrefix_c2", new string[]
				{
					"select distinct (request_id)from sr_assigned_to where responsible_code = ",
					" and booked_date >= ",
					" and booked_date <= ",
					" "
				}, new IPBValue[]
				{
					ls_responsible_code,
					ls_date_range_from_string,
					ls_date_range_to_string
				}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, outlook_cursor);
				// Fetching stops at the first non-zero SQLCode on sqlca, whether that is end of
				// data or an error. Only successful fetches extend l_list.
				do
				{
					lv_into = new IPBValue[] { l_request_id };
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, outlook_cursor, new DBStatement(new DBOutputVarInfo[]
					{
						new DBOutputVarInfo(false)
					}, DBFetchDirection.Next), new PBDataType[]
					{
						PBDataType.Long
					}, lv_into);
					l_request_id = (PBLong)lv_into[0];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
					{
						l_nrows++;
						((PBArray)l_list)[l_list.Extend((int)l_nrows)] = l_request_id;
					}
				}
				while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
				PBSQL.Close(PBSession.CurrentSession.rtthis, outlook_cursor);
				ls_list = new PBString("");
				// The ids are joined with commas, for example 12 and 15 give "12,15". They come
				// from String on a long, so they need no quoting.
				if ((bool)(PBSystemFunctions.UpperBound(l_list) > (PBLong)new PBInt(0)))
				{
					for (l_nrows = (PBLong)new PBInt(1); (bool)(l_nrows <= PBSystemFunctions.UpperBound(l_list)); l_nrows += (PBLong)1)
					{
						l_request_id = (PBLong)((PBArray)l_list)[l_nrows];
						if ((bool)(l_nrows == (PBLong)new PBInt(1)))
						{
							ls_list = PBSystemFunctions.String(l_request_id);
						}
						else
						{
							ls_list += new PBString(",") + PBSystemFunctions.String(l_request_id);
						}
					}
				}
				// With no matching request the method returns status 0 and "No Data retrieved"
				// without opening the main cursor. It stops connections by the same rule as the
				// normal end.
				if ((bool)(ls_list == new PBString("")))
				{
					ws_action_intray.ws_status = (PBLong)new PBInt(0);
					ws_action_intray.ws_message = new PBString("No Data retrieved");
					PBSQL.Stop(PBSession.CurrentSession.rtthis, transaction_1);
					if ((bool)(PBSystemFunctions.Pos(ls_ws_message, new PBString("database")) == (PBLong)new PBInt(0)))
					{
						PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					return ws_action_intray;
				}
				// The IN list replaces the whole clause, so the base caller and unfinished
				// conditions are dropped. The booked-date range has already been applied through
				// the cursor.
				ls_sql_where = new PBString(" and (sr_assigned_to.request_id in (") + ls_list + new PBString("))");
			}
			// sr_req_det_texts is left-joined and can hold several parts per request. Keeping part
			// 1, or rows with no text at all, yields one row per assignment carrying the first
			// part of the description.
			ls_sql_where += new PBString(" and (sr_req_det_texts.part_no = 1 or sr_req_det_texts.part_no is null)");
		}
		else
		{
			// A saved filter supplies a packed parameter string, a share flag and a group code
			// from sr_filters.
			lv_into = new IPBValue[] { ls_filter_data, ls_filter_share, ls_group_code };
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
			{
				"select filter_data,filter_share,group_code     from sr_filters    where filter_no = ",
				" "
			}, new IPBValue[]
			{
				filter_no
			}), new DBOutputVarInfo[]
			{
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			}), new IPBValue[]
			{
				filter_no
			}, lv_into, new PBDataType[]
			{
				PBDataType.String,
				PBDataType.String,
				PBDataType.String
			}, c__traveller.GetCurrentApplication().sqlca);
			ls_filter_data = (PBString)lv_into[0];
			ls_filter_share = (PBString)lv_into[1];
			ls_group_code = (PBString)lv_into[2];
			// The saved-filter criteria are decoded and applied only when the sr_filters row was
			// read.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
			{
				// f_decode_parameter_string splits the stored string into str_array. The slots are
				// then read by fixed position, 1 to 25, with slot 9 not read.
				c__f_decode_parameter_string.f_decode_parameter_string(ref str_array, ls_filter_data);
				if ((bool)(PBSystemFunctions.UpperBound(str_array) > (PBLong)new PBInt(0)))
				{
					// INCLUDEWORKORDERS defaults to "N" when the setting is null; "N" later adds a
					// condition excluding actions whose action_format is 'W'.
					lv_into = new IPBValue[] { ls_include_workorders };
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
					{
						"select ini_data     from sr_merit_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'INCLUDEWORKORDERS' "
					}, null), new DBOutputVarInfo[]
					{
						new DBOutputVarInfo(false)
					}), null, lv_into, new PBDataType[]
					{
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
					ls_include_workorders = (PBString)lv_into[0];
					if ((bool)PBSystemFunctions.IsNull(ls_include_workorders))
					{
						ls_include_workorders = new PBString("N");
					}
					ls_division = (PBString)((PBArray)str_array)[(PBLong)new PBInt(1)];
					ls_department = (PBString)((PBArray)str_array)[(PBLong)new PBInt(2)];
					ls_assign_name = (PBString)((PBArray)str_array)[(PBLong)new PBInt(3)];
					// The placeholder "*rstew*" in the assignee slot, and in slot 14 below, is
					// replaced by the caller's responsible code.
					if ((bool)(ls_assign_name == new PBString("*rstew*")))
					{
						ls_assign_name = ls_responsible_code;
					}
					ls_finalised_str = (PBString)((PBArray)str_array)[(PBLong)new PBInt(4)];
					ls_status_str = (PBString)((PBArray)str_array)[(PBLong)new PBInt(5)];
					ls_outcome_name = (PBString)((PBArray)str_array)[(PBLong)new PBInt(6)];
					l_facility_id = PBSystemFunctions.Long((PBString)((PBArray)str_array)[(PBLong)new PBInt(7)]);
					ls_priority_code = (PBString)((PBArray)str_array)[(PBLong)new PBInt(8)];
					ld_filter_date_from = PBSystemFunctions.Date((PBString)((PBArray)str_array)[(PBLong)new PBInt(10)]);
					ld_filter_date_to = PBSystemFunctions.Date((PBString)((PBArray)str_array)[(PBLong)new PBInt(11)]);
					// For a level "8" user the provider criterion comes from the user's
					// computer_point, not from slot 12.
					if ((bool)(ls_level_no == new PBString("8")))
					{
						ls_provider = ls_computer_point;
					}
					else
					{
						ls_provider = (PBString)((PBArray)str_array)[(PBLong)new PBInt(12)];
					}
					ls_notified_str = (PBString)((PBArray)str_array)[(PBLong)new PBInt(13)];
					ls_department_responsible = (PBString)((PBArray)str_array)[(PBLong)new PBInt(14)];
					if ((bool)(ls_department_responsible == new PBString("*rstew*")))
					{
						ls_department_responsible = ls_responsible_code;
					}
					// Slot 15 is a request id. After null handling, 0 means no request filter; any
					// other value adds an exact request_id match.
					l_request_id = PBSystemFunctions.Long((PBString)((PBArray)str_array)[(PBLong)new PBInt(15)]);
					ls_assign_reason = (PBString)((PBArray)str_array)[(PBLong)new PBInt(16)];
					ls_lang_code = (PBString)((PBArray)str_array)[(PBLong)new PBInt(17)];
					ls_status = (PBString)((PBArray)str_array)[(PBLong)new PBInt(18)];
					ls_service_name = (PBString)((PBArray)str_array)[(PBLong)new PBInt(19)];
					ls_request_name = (PBString)((PBArray)str_array)[(PBLong)new PBInt(20)];
					ls_function_name = (PBString)((PBArray)str_array)[(PBLong)new PBInt(21)];
					ls_reason_str = (PBString)((PBArray)str_array)[(PBLong)new PBInt(22)];
					ls_outcome_str = (PBString)((PBArray)str_array)[(PBLong)new PBInt(23)];
					ls_include_unfinished = (PBString)((PBArray)str_array)[(PBLong)new PBInt(24)];
					ls_date_type = (PBString)((PBArray)str_array)[(PBLong)new PBInt(25)];
					// For a shared filter ("R") whose assignee is "******", the officers of the
					// filter's group are collected. The assignee then becomes "*group*", which
					// later expands into an IN list of those officers.
					if ((bool)(ls_filter_share == new PBString("R")))
					{
						if ((bool)(ls_assign_name == new PBString("******")))
						{
							ws_get_action_intray_v5_cur = new DBCursor("__DBVARPrefix_c1", new string[]
							{
								"select officer_code from sr_serv_offs where group_code = ",
								" "
							}, new IPBValue[]
							{
								ls_group_code
							}, c__traveller.GetCurrentApplication().sqlca);
							PBSQL.Open(PBSession.CurrentSession.rtthis, ws_get_action_intray_v5_cur);
							do
							{
								lv_into = new IPBValue[] { ls_value };
								PBSQL.Fetch(PBSession.CurrentSession.rtthis, ws_get_action_intray_v5_cur, new DBStatement(new DBOutputVarInfo[]
								{
									new DBOutputVarInfo(false)
								}, DBFetchDirection.Next), new PBDataType[]
								{
									PBDataType.String
								}, lv_into);
								ls_value = (PBString)lv_into[0];
								if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
								{
									l_officer_cnt++;
									((PBArray)ls_officer_list)[ls_officer_list.Extend((int)l_officer_cnt)] = ls_value;
								}
							}
							while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
							PBSQL.Close(PBSession.CurrentSession.rtthis, ws_get_action_intray_v5_cur);
							ls_assign_name = new PBString("*group*");
						}
					}
					else
					{
						if ((bool)!(PBSystemFunctions.IsNull(ls_assign_name) | ls_assign_name == new PBString("") | ls_assign_name == new PBString("******") | ls_assign_name == new PBString("*rstew*")))
						{
							// ** Include myself and or other department members
							ls_department_responsible = ls_assign_name;
						}
					}
					// Slot 24 controls the date range. "R" takes the range from the from_date and
					// to_date parameters and the date type from date_type, defaulting to "Input".
					// "N" means no date range. Any other code is passed to f_get_dates, which
					// adjusts both dates by reference starting from the parameters.
					if ((bool)(ls_include_unfinished == new PBString("R")))
					{
						if ((bool)(ls_include_unfinished != new PBString("N")))
						{
							// A null or 1900-01-01 from_date or to_date switches the "R" case to
							// "N", so no date range is added at all.
							if ((bool)(PBSystemFunctions.IsNull(PBSystemFunctions.Date(from_date)) | PBSystemFunctions.Date(from_date) == PBSystemFunctions.Date(new PBString("1900-01-01"))))
							{
								ls_include_unfinished = new PBString("N");
							}
							if ((bool)(PBSystemFunctions.IsNull(PBSystemFunctions.Date(to_date)) | PBSystemFunctions.Date(to_date) == PBSystemFunctions.Date(new PBString("1900-01-01"))))
							{
								ls_include_unfinished = new PBString("N");
							}
						}
						if ((bool)(ls_include_unfinished != new PBString("N")))
						{
							if ((bool)(PBSystemFunctions.IsNull(date_type) | date_type == new PBString("")))
							{
								date_type = new PBString("Input");
							}
							ls_date_type = date_type;
							ld_booked_date_from = PBSystemFunctions.Date(from_date);
							ld_booked_date_to = PBSystemFunctions.Date(to_date);
						}
					}
					else
					{
						if ((bool)(ls_include_unfinished != new PBString("N")))
						{
							ld_booked_date_from = PBSystemFunctions.Date(from_date);
							ld_booked_date_to = PBSystemFunctions.Date(to_date);
							c__f_get_dates.f_get_dates(ls_include_unfinished, ref ld_booked_date_from, ref ld_booked_date_to);
						}
					}
				}
				// The status slot maps "I" to in-time 'Y', "O" to in-time 'N' and "E" to escalated
				// 'Y'; any other value leaves both indicators empty, adding no condition.
				ls_sql_where = new PBString("");
				PBString ls_status_choice = ls_status_str;
				if ((bool)(ls_status_choice == new PBString("I")))
				{
					ls_in_time_ind = new PBString("Y");
				}
				else if ((bool)(ls_status_choice == new PBString("O")))
				{
					ls_in_time_ind = new PBString("N");
				}
				else if ((bool)(ls_status_choice == new PBString("E")))
				{
					ls_escalated_ind = new PBString("Y");
				}
				else
				{
					ls_in_time_ind = new PBString("");
					ls_escalated_ind = new PBString("");
				}
				// The finalised slot filters only on exactly "Y" or "N"; anything else, including
				// null, adds no finalised condition.
				PBString ls_finalised_choice = ls_finalised_str;
				if ((bool)(ls_finalised_choice == new PBString("Y")))
				{
					ls_finalised_ind = new PBString("Y");
				}
				else if ((bool)(ls_finalised_choice == new PBString("N")))
				{
					ls_finalised_ind = new PBString("N");
				}
				else
				{
					ls_finalised_ind = new PBString("");
				}
				// A null or "******" assignee means no officer filter. For "*group*" the officers
				// become a quoted list, for example officers A and B give "'A', 'B'".
				if ((bool)(PBSystemFunctions.IsNull(ls_assign_name) | ls_assign_name == new PBString("******")))
				{
					ls_assign_name = new PBString("");
				}
				else
				{
					if ((bool)(ls_assign_name == new PBString("*group*") & PBSystemFunctions.UpperBound(ls_officer_list) > (PBLong)new PBInt(0)))
					{
						for (l_officer_cnt = (PBLong)new PBInt(1); (bool)(l_officer_cnt <= PBSystemFunctions.UpperBound(ls_officer_list)); l_officer_cnt += (PBLong)1)
						{
							ls_value = (PBString)((PBArray)ls_officer_list)[l_officer_cnt];
							if ((bool)(l_officer_cnt == (PBLong)new PBInt(1)))
							{
								ls_group_list = new PBString("'") + of_sql_quote(ls_value) + new PBString("'");
							}
							else
							{
								ls_group_list += new PBString(", '") + of_sql_quote(ls_value) + new PBString("'");
							}
						}
					}
				}
				// ** Null passed in clauses set to missing values as appropriate
				if ((bool)PBSystemFunctions.IsNull(ls_lang_code))
				{
					ls_lang_code = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_status))
				{
					ls_status = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_service_name))
				{
					ls_service_name = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_request_name))
				{
					ls_request_name = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_function_name))
				{
					ls_function_name = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_reason_str))
				{
					ls_reason_str = new PBString("");
				}
				// An outcome value of "ALL" in any case is treated the same as an empty one, so no
				// outcome condition is added.
				if ((bool)(PBSystemFunctions.IsNull(ls_outcome_str) | PBSystemFunctions.Upper(ls_outcome_str) == new PBString("ALL")))
				{
					ls_outcome_str = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_priority_code))
				{
					ls_priority_code = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_division))
				{
					ls_division = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_department))
				{
					ls_department = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_provider))
				{
					ls_provider = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_notified_str))
				{
					ls_notified_str = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(l_facility_id))
				{
					l_facility_id = (PBLong)new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull(l_request_id))
				{
					l_request_id = (PBLong)new PBInt(0);
				}
				// The clause is rebuilt from here. It starts with the detail-text part condition,
				// and each non-empty criterion appends an " and (column = 'value')" condition with
				// the value passed through of_sql_quote.
				ls_sql_where = new PBString(" and (sr_req_det_texts.part_no = 1 or sr_req_det_texts.part_no is null)");
				if ((bool)(ls_service_name != new PBString("")))
				{
					ls_sql_where += new PBString(" and (sr_requests.service_code ='") + of_sql_quote(ls_service_name) + new PBString("')");
				}
				if ((bool)(ls_request_name != new PBString("")))
				{
					ls_sql_where += new PBString(" and (sr_requests.request_code = '") + of_sql_quote(ls_request_name) + new PBString("')");
				}
				if ((bool)(ls_function_name != new PBString("")))
				{
					ls_sql_where += new PBString(" and (sr_requests.function_code = '") + of_sql_quote(ls_function_name) + new PBString("')");
				}
				if ((bool)(ls_provider != new PBString("")))
				{
					ls_sql_where += new PBString(" and (sr_requests.provider_no = '") + of_sql_quote(ls_provider) + new PBString("')");
				}
				if ((bool)(ls_notified_str != new PBString("")))
				{
					ls_sql_where += new PBString(" and (sr_requests.provider_notified = '") + of_sql_quote(ls_notified_str) + new PBString("')");
				}
				if ((bool)(ls_status != new PBString("")))
				{
					ls_sql_where += new PBString(" and (sr_assigned_to.status_code = '") + of_sql_quote(ls_status) + new PBString("')");
				}
				// "*group*" becomes an IN over the quoted officer list built above; any other
				// assignee is matched as a single responsible code.
				if ((bool)(ls_assign_name != new PBString("")))
				{
					if ((bool)(ls_assign_name == new PBString("*group*")))
					{
						ls_sql_where += new PBString(" and (sr_assigned_to.responsible_code in ( ") + ls_group_list + new PBString("))");
					}
					else
					{
						// ** single user
						ls_sql_where += new PBString(" and (sr_assigned_to.responsible_code = '") + of_sql_quote(ls_assign_name) + new PBString("')");
					}
				}
				if ((bool)(ls_include_workorders == new PBString("N")))
				{
					ls_sql_where += new PBString(" and (sr_assigned_to.action_format <> 'W' )");
				}
				if ((bool)(ls_reason_str != new PBString("")))
				{
					ls_sql_where += new PBString(" and (sr_assigned_to.reason_assigned = '") + of_sql_quote(ls_reason_str) + new PBString("')");
				}
				if ((bool)(ls_outcome_str != new PBString("")))
				{
					ls_sql_where += new PBString(" and (sr_assigned_to.outcome_code = '") + of_sql_quote(ls_outcome_str) + new PBString("')");
				}
				if ((bool)(ls_priority_code != new PBString("")))
				{
					ls_sql_where += new PBString(" and (sr_assigned_to.priority = '") + of_sql_quote(ls_priority_code) + new PBString("')");
				}
				if ((bool)(ls_division != new PBString("")))
				{
					ls_sql_where += new PBString(" and (sr_assigned_to.div_code = '") + of_sql_quote(ls_division) + new PBString("')");
				}
				if ((bool)(ls_department != new PBString("")))
				{
					ls_sql_where += new PBString(" and (sr_assigned_to.dep_code ='") + of_sql_quote(ls_department) + new PBString("')");
				}
				// The indicator values are only ever "Y", "N" or "", set from fixed literals
				// above, so they are spliced in without of_sql_quote.
				if ((bool)(ls_in_time_ind != new PBString("")))
				{
					ls_sql_where += new PBString(" and (sr_assigned_to.in_time_ind='") + ls_in_time_ind + new PBString("')");
				}
				if ((bool)(ls_escalated_ind != new PBString("")))
				{
					ls_sql_where += new PBString(" and (sr_assigned_to.escalated_ind ='") + ls_escalated_ind + new PBString("')");
				}
				if ((bool)(ls_finalised_ind != new PBString("")))
				{
					ls_sql_where += new PBString(" and (sr_assigned_to.finalised_ind ='") + ls_finalised_ind + new PBString("')");
				}
				// The date type picks the column for the inclusive range: INPUT uses assign_date,
				// DUE uses booked_date, STAGE uses outcome_date, and the channel name plus " TYPE"
				// uses date_notified. A date type matching none of these adds no date condition.
				if ((bool)(ls_include_unfinished != new PBString("N")))
				{
					// On dbms_type "O" the dates pass through TO_DATE with a 'DD-MM-YYYY
					// HH24:MI:SS' mask, using String on the date without an explicit format plus a
					// midnight time.
					if ((bool)(ls_dbms_type == new PBString("O")))
					{
						PBString ls_answer = PBSystemFunctions.Upper(ls_date_type);
						if ((bool)(ls_answer == new PBString("INPUT")))
						{
							ls_sql_where += new PBString(" and (sr_assigned_to.assign_date >= TO_DATE('") + PBSystemFunctions.String(ld_booked_date_from) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
							ls_sql_where += new PBString(" and (sr_assigned_to.assign_date <= TO_DATE ('") + PBSystemFunctions.String(ld_booked_date_to) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
						}
						else if ((bool)(ls_answer == new PBString("DUE")))
						{
							ls_sql_where += new PBString(" and (sr_assigned_to.booked_date >= TO_DATE('") + PBSystemFunctions.String(ld_booked_date_from) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
							ls_sql_where += new PBString(" and (sr_assigned_to.booked_date <= TO_DATE ('") + PBSystemFunctions.String(ld_booked_date_to) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
						}
						else if ((bool)(ls_answer == new PBString("STAGE")))
						{
							ls_sql_where += new PBString(" and (sr_assigned_to.outcome_date >= TO_DATE('") + PBSystemFunctions.String(ld_booked_date_from) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
							ls_sql_where += new PBString(" and (sr_assigned_to.outcome_date <= TO_DATE ('") + PBSystemFunctions.String(ld_booked_date_to) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
						}
						else if ((bool)(ls_answer == PBSystemFunctions.Upper(ls_channel_code) + new PBString(" TYPE")))
						{
							ls_sql_where += new PBString(" and (sr_assigned_to.date_notified >= TO_DATE('") + PBSystemFunctions.String(ld_booked_date_from) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
							ls_sql_where += new PBString(" and (sr_assigned_to.date_notified <= TO_DATE ('") + PBSystemFunctions.String(ld_booked_date_to) + new PBString(" 00:00:00',") + new PBString("'DD-MM-YYYY HH24:MI:SS'))");
						}
					}
					else
					{
						// For any other dbms_type the dates are written as 'yyyy-mm-dd' literals
						// compared directly with the date columns.
						PBString ls_answer = PBSystemFunctions.Upper(ls_date_type);
						if ((bool)(ls_answer == new PBString("INPUT")))
						{
							ls_sql_where += new PBString(" and (sr_assigned_to.assign_date >= '") + PBSystemFunctions.String(ld_booked_date_from, new PBString("yyyy-mm-dd")) + new PBString("')");
							ls_sql_where += new PBString(" and (sr_assigned_to.assign_date <= '") + PBSystemFunctions.String(ld_booked_date_to, new PBString("yyyy-mm-dd")) + new PBString("')");
						}
						else if ((bool)(ls_answer == new PBString("DUE")))
						{
							ls_sql_where += new PBString(" and (sr_assigned_to.booked_date >= '") + PBSystemFunctions.String(ld_booked_date_from, new PBString("yyyy-mm-dd")) + new PBString("')");
							ls_sql_where += new PBString(" and (sr_assigned_to.booked_date <= '") + PBSystemFunctions.String(ld_booked_date_to, new PBString("yyyy-mm-dd")) + new PBString("')");
						}
						else if ((bool)(ls_answer == new PBString("STAGE")))
						{
							ls_sql_where += new PBString(" and (sr_assigned_to.outcome_date >= '") + PBSystemFunctions.String(ld_booked_date_from, new PBString("yyyy-mm-dd")) + new PBString("')");
							ls_sql_where += new PBString(" and (sr_assigned_to.outcome_date <= '") + PBSystemFunctions.String(ld_booked_date_to, new PBString("yyyy-mm-dd")) + new PBString("')");
						}
						else if ((bool)(ls_answer == PBSystemFunctions.Upper(ls_channel_code) + new PBString(" TYPE")))
						{
							ls_sql_where += new PBString(" and (sr_assigned_to.date_notified >= '") + PBSystemFunctions.String(ld_booked_date_from, new PBString("yyyy-mm-dd")) + new PBString("')");
							ls_sql_where += new PBString(" and (sr_assigned_to.date_notified <= '") + PBSystemFunctions.String(ld_booked_date_to, new PBString("yyyy-mm-dd")) + new PBString("')");
						}
					}
				}
				// The request id is numeric and goes in unquoted.
				if ((bool)(l_request_id != (PBLong)new PBInt(0)))
				{
					ls_sql_where += new PBString(" and (sr_assigned_to.request_id = ") + PBSystemFunctions.String(l_request_id) + new PBString(")");
				}
				// The language code filters sr_req_ufields, which the main query joins with an
				// inner join.
				if ((bool)(ls_lang_code != new PBString("")))
				{
					ls_sql_where += new PBString(" and (sr_req_ufields.language_code ='") + of_sql_quote(ls_lang_code) + new PBString("')");
				}
			}
		}
		// ** build total sql statement
		ls_local_sql = new PBString("SELECT sr_assigned_to.request_id, ") + new PBString(" sr_assigned_to.action_id, ") + new PBString(" sr_assigned_to.assign_date, ") + new PBString(" sr_assigned_to.assign_time, ") + new PBString(" sr_assigned_to.booked_date, ") + new PBString(" sr_assigned_to.booked_time,  ") + new PBString(" sr_assigned_to.priority_code,  ") + new PBString(" sr_assigned_to.responsible_code, ") + new PBString(" view_sr_actn_reqd.assign_name,  ") + new PBString(" sr_new_name.surname, ") + new PBString(" sr_new_name.given_names,  ") + new PBString(" sr_new_name.company_name,  ") + new PBString(" sr_requests.service_code, ") + new PBString(" sr_requests.request_code, ") + new PBString(" sr_requests.function_code, ") + new PBString(" sr_request_types.request_name, ") + new PBString(" sr_request_fncts.function_name,  ") + new PBString(" sr_request_fncts.oride_ind, ") + new PBString(" sr_requests.request_date, ") + new PBString(" sr_requests.request_time, ") + new PBString(" sr_requests.provider_no, ") + new PBString(" sr_requests.provider_notified, ") + new PBString(" sr_requests.received_code, ") + new PBString(" sr_requests.name_id, ") + new PBString(" sr_assigned_to.finalised_ind,  ") + new PBString(" sr_responsible.surname, ") + new PBString(" sr_responsible.given_names,  ") + new PBString(" sr_dep_codes.div_code, ") + new PBString(" sr_dep_codes.dep_name,  ") + new PBString(" sr_requests.address_id, ") + new PBString(" sr_requests.location_id,  ") + new PBString(" sr_requests.refer_no, ") + new PBString(" sr_responsible.user_id, ") + new PBString(" sr_assigned_to.in_time_ind, ") + new PBString(" sr_assigned_to.escalated_ind, ") + new PBString(" sr_assigned_to.outcome_time, ") + new PBString(" sr_assigned_to.posted_ind, ") + new PBString(" sr_assigned_to.outcome_code, ") + new PBString(" sr_assigned_to.reason_assigned, ") + new PBString(" sr_new_address_a.house_number, ") + new PBString(" sr_new_address_a.street_name, ") + new PBString(" sr_new_address_a.type_name, ") + new PBString(" sr_new_address_a.locality_name, ") + new PBString(" sr_new_address_b.house_number, ") + new PBString(" sr_new_address_b.street_name, ") + new PBString(" sr_new_address_b.type_name, ") + new PBString(" sr_new_address_b.locality_name, ") + new PBString(" sr_new_address_b.postcode, ") + new PBString(" sr_assigned_to.status_code, ") + new PBString(" sr_req_det_texts.part_text, ") + new PBString(" sr_new_address_b.house_no_suffix, ") + new PBString(" sr_new_address_a.gis_x_coord, ") + new PBString(" sr_new_address_a.gis_y_coord, ") + new PBString(" sr_new_address_b.gis_x_coord, ") + new PBString(" sr_new_address_b.gis_y_coord, ") + new PBString(" sr_service_types.service_name, ") + new PBString(" sr_how_received.received_name, ") + new PBString(" sr_status_types.status_name ") + new PBString(" FROM sr_assigned_to inner join sr_requests ") + new PBString(" on sr_assigned_to.request_id = sr_requests.request_id ") + new PBString(" left outer join sr_service_types on sr_requests.service_code = sr_service_types.service_code ") + new PBString(" left outer join sr_request_types ") + new PBString(" on sr_requests.service_code = sr_request_types.service_code ") + new PBString(" and sr_requests.request_code = sr_request_types.request_code ") + new PBString(" left outer join sr_request_fncts ") + new PBString(" on sr_requests.service_code = sr_request_fncts.service_code ") + new PBString(" and sr_requests.request_code = sr_request_fncts.request_code ") + new PBString(" and sr_requests.function_code = sr_request_fncts.function_code ") + new PBString(" left outer join sr_how_received on sr_requests.received_code = sr_how_received.received_code ") + new PBString(" left outer join sr_status_types on sr_requests.status_code = sr_status_types.status_code ") + new PBString(" left outer join sr_new_name ") + new PBString(" on sr_requests.name_id = sr_new_name.name_id ") + new PBString(" left outer join sr_new_address sr_new_address_a ") + new PBString(" on sr_requests.address_id = sr_new_address_a.address_id ") + new PBString(" left outer join sr_new_address sr_new_address_b ") + new PBString(" on sr_requests.location_id = sr_new_address_b.address_id ") + new PBString(" left outer join sr_dep_codes ") + new PBString(" on sr_requests.div_code = sr_dep_codes.div_code ") + new PBString(" and sr_requests.dep_code = sr_dep_codes.dep_code ") + new PBString(" left outer join sr_req_det_texts ") + new PBString(" on sr_assigned_to.request_id = sr_req_det_texts.request_id ") + new PBString(" inner join sr_req_ufields ") + new PBString(" on sr_requests.request_id = sr_req_ufields.request_id ") + new PBString(" inner join sr_responsible ") + new PBString(" on sr_assigned_to.responsible_code = sr_responsible.responsible_code ") + new PBString(" left join view_sr_actn_reqd ") + new PBString(" on sr_assigned_to.reason_assigned = view_sr_actn_reqd.assign_code ");
		// With a data group, an inner join to sr_data_service is added and its condition is put in
		// front of the existing clause, keeping the rule that the clause begins with " and".
		if ((bool)!(PBSystemFunctions.IsNull(ls_data_group) | ls_data_group == new PBString("")))
		{
			ls_local_sql += new PBString(" inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code ") + new PBString(" and sr_requests.request_code = sr_data_service.request_code");
			ls_sql_where = new PBString(" and (sr_data_service.data_group= '") + of_sql_quote(ls_data_group) + new PBString("') ") + ls_sql_where;
		}
		// Pos is case-sensitive and finds the first "and", which is the leading " and" of the
		// clause; Mid from three characters past it drops that word. For example, " and (a = 1)
		// and (b = 2)" becomes " WHERE  (a = 1) and (b = 2)".
		if ((bool)!(PBSystemFunctions.IsNull(ls_sql_where) | ls_sql_where == new PBString("")))
		{
			l_posn = PBSystemFunctions.Pos(ls_sql_where, new PBString("and"), (PBLong)new PBInt(1));
			if ((bool)(l_posn > (PBLong)new PBInt(0)))
			{
				ls_sql_where = PBSystemFunctions.Mid(ls_sql_where, l_posn + (PBLong)new PBInt(3));
			}
			ls_sql_where = new PBString(" WHERE ") + ls_sql_where;
		}
		// OUTLOOK results are ordered by booked date ascending; all other filters order by
		// location locality, then booked date newest first.
		if ((bool)(filter_no == (PBLong)new PBInt(0) & PBSystemFunctions.Upper(filter_name) == new PBString("OUTLOOK")))
		{
			ls_local_sql += ls_sql_where + new PBString(" ORDER BY sr_assigned_to.booked_date asc");
		}
		else
		{
			ls_local_sql += ls_sql_where + new PBString(" ORDER BY sr_new_address_b.locality_name asc, sr_assigned_to.booked_date desc");
		}
		// The finished SQL text is prepared into sqlsa and opened as a dynamic cursor on sqlca.
		// Any syntax problem in the assembled clause only surfaces at these calls.
		my_cursor = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
		PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_local_sql.Value, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, my_cursor, new DBStatement("__DBVARPrefix_my_cursor"), null);
		do
		{
			// The 58 targets must match the SELECT list one-to-one in order and type, along with
			// the DBOutputVarInfo and PBDataType arrays and the index reads below. Adding a column
			// means changing all five together. Several targets reuse filter variables such as
			// ls_status and ls_service_name; this is harmless only because the clause is already
			// built.
			lv_into = new IPBValue[]
			{
				l_request_id,
				l_action_id,
				ld_assign_date,
				ld_assign_time,
				ld_due_date,
				ld_due_time,
				ls_priority_code,
				ls_officer_code,
				ls_assign_desc,
				ls_customer_surname,
				ls_customer_given_name,
				ls_company_name,
				ls_service_code,
				ls_request_code,
				ls_function_code,
				ls_request_name,
				ls_function_name,
				ls_oride_ind,
				ld_request_date,
				ld_request_time,
				ls_provider_no,
				ls_provider_notified,
				ls_received_code,
				l_name_id,
				ls_finalised_ind,
				ls_responsible_surname,
				ls_responsible_given_name,
				ls_div_code,
				ls_department,
				l_address_id,
				l_location_id,
				ls_refer_no,
				ls_user_id,
				ls_in_time_ind,
				ls_escalated_ind,
				ld_outcome_time,
				ls_posted_ind,
				ls_outcome_code,
				ls_reason_code,
				ls_customer_house_no,
				ls_customer_street_name,
				ls_customer_street_type,
				ls_customer_locality_name,
				ls_location_house_no,
				ls_location_street_name,
				ls_location_street_type,
				ls_location_locality_name,
				ls_location_postcode,
				ls_status_code,
				ls_request_description,
				ls_location_house_suffix,
				ls_customer_x_coord,
				ls_customer_y_coord,
				ls_location_x_coord,
				ls_location_y_coord,
				ls_service_name,
				ls_how_received,
				ls_status
			};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, my_cursor, new DBStatement(new DBOutputVarInfo[]
			{
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			}, DBFetchDirection.Next), new PBDataType[]
			{
				PBDataType.Long,
				PBDataType.Long,
				PBDataType.DateTime,
				PBDataType.DateTime,
				PBDataType.DateTime,
				PBDataType.DateTime,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.DateTime,
				PBDataType.DateTime,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.Long,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.Long,
				PBDataType.Long,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.DateTime,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String
			}, lv_into);
			// The values are copied back by index because the fetch writes new values into the
			// lv_into slots. The due date and due time come from the booked_date and booked_time
			// columns, and ls_department receives dep_name.
			l_request_id = (PBLong)lv_into[0];
			l_action_id = (PBLong)lv_into[1];
			ld_assign_date = (PBDateTime)lv_into[2];
			ld_assign_time = (PBDateTime)lv_into[3];
			ld_due_date = (PBDateTime)lv_into[4];
			ld_due_time = (PBDateTime)lv_into[5];
			ls_priority_code = (PBString)lv_into[6];
			ls_officer_code = (PBString)lv_into[7];
			ls_assign_desc = (PBString)lv_into[8];
			ls_customer_surname = (PBString)lv_into[9];
			ls_customer_given_name = (PBString)lv_into[10];
			ls_company_name = (PBString)lv_into[11];
			ls_service_code = (PBString)lv_into[12];
			ls_request_code = (PBString)lv_into[13];
			ls_function_code = (PBString)lv_into[14];
			ls_request_name = (PBString)lv_into[15];
			ls_function_name = (PBString)lv_into[16];
			ls_oride_ind = (PBString)lv_into[17];
			ld_request_date = (PBDateTime)lv_into[18];
			ld_request_time = (PBDateTime)lv_into[19];
			ls_provider_no = (PBString)lv_into[20];
			ls_provider_notified = (PBString)lv_into[21];
			ls_received_code = (PBString)lv_into[22];
			l_name_id = (PBLong)lv_into[23];
			ls_finalised_ind = (PBString)lv_into[24];
			ls_responsible_surname = (PBString)lv_into[25];
			ls_responsible_given_name = (PBString)lv_into[26];
			ls_div_code = (PBString)lv_into[27];
			ls_department = (PBString)lv_into[28];
			l_address_id = (PBLong)lv_into[29];
			l_location_id = (PBLong)lv_into[30];
			ls_refer_no = (PBString)lv_into[31];
			ls_user_id = (PBString)lv_into[32];
			ls_in_time_ind = (PBString)lv_into[33];
			ls_escalated_ind = (PBString)lv_into[34];
			ld_outcome_time = (PBDateTime)lv_into[35];
			ls_posted_ind = (PBString)lv_into[36];
			ls_outcome_code = (PBString)lv_into[37];
			ls_reason_code = (PBString)lv_into[38];
			ls_customer_house_no = (PBString)lv_into[39];
			ls_customer_street_name = (PBString)lv_into[40];
			ls_customer_street_type = (PBString)lv_into[41];
			ls_customer_locality_name = (PBString)lv_into[42];
			ls_location_house_no = (PBString)lv_into[43];
			ls_location_street_name = (PBString)lv_into[44];
			ls_location_street_type = (PBString)lv_into[45];
			ls_location_locality_name = (PBString)lv_into[46];
			ls_location_postcode = (PBString)lv_into[47];
			ls_status_code = (PBString)lv_into[48];
			ls_request_description = (PBString)lv_into[49];
			ls_location_house_suffix = (PBString)lv_into[50];
			ls_customer_x_coord = (PBString)lv_into[51];
			ls_customer_y_coord = (PBString)lv_into[52];
			ls_location_x_coord = (PBString)lv_into[53];
			ls_location_y_coord = (PBString)lv_into[54];
			ls_service_name = (PBString)lv_into[55];
			ls_how_received = (PBString)lv_into[56];
			ls_status = (PBString)lv_into[57];
			// SQLCode is copied at once, and the loop condition tests this copy, so statements
			// issued later in the loop body cannot change when fetching stops.
			l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(l_sqlcode == (PBLong)new PBInt(0)))
			{
				// Each fetched row also adds a data store row with its due date, later sorted to
				// find the earliest and latest dates.
				l_ds_row = ds_my_data.InsertRow((PBLong)new PBInt(0));
				((PBExtObject)ds_my_data.Object)[new PBString("booked_date"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { l_ds_row })] = (PBAny)ld_due_date;
				action_intray.request_id = l_request_id;
				action_intray.action_id = l_action_id;
				action_intray.assign_date = ld_assign_date;
				action_intray.assign_time = ld_assign_time;
				action_intray.due_date = ld_due_date;
				action_intray.due_time = ld_due_time;
				action_intray.priority = ls_priority_code;
				// The priority name is cleared before the lookup, so the previous row's name is
				// not carried into this row's buffer.
				ls_priority_name = new PBString("");
				lv_into = new IPBValue[] { ls_priority_name };
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
				{
					"select priority_name     from sr_priority_codes    where priority_code = ",
					" "
				}, new IPBValue[]
				{
					ls_priority_code
				}), new DBOutputVarInfo[]
				{
					new DBOutputVarInfo(false)
				}), new IPBValue[]
				{
					ls_priority_code
				}, lv_into, new PBDataType[]
				{
					PBDataType.String
				}, transaction_1);
				ls_priority_name = (PBString)lv_into[0];
				action_intray.priority_name = ls_priority_name;
				action_intray.officer_code = ls_officer_code;
				action_intray.assign_name = ls_assign_desc;
				action_intray.name_id = l_name_id;
				action_intray.customer_surname = ls_customer_surname;
				action_intray.customer_given_name = ls_customer_given_name;
				action_intray.company_name = ls_company_name;
				if ((bool)PBSystemFunctions.IsNull(ls_service_name))
				{
					ls_service_name = new PBString("");
				}
				action_intray.service_name = ls_service_name;
				action_intray.request_name = ls_request_name;
				action_intray.function_name = ls_function_name;
				action_intray.request_date = ld_request_date;
				action_intray.request_time = ld_request_time;
				// The service, request and function names are combined as "S/R/F", and the
				// function part is dropped when it is null or empty. A null service name was
				// already turned into "" above, because a null operand would make the whole string
				// null.
				ls_srf = ls_service_name + new PBString("/") + ls_request_name;
				if ((bool)!(PBSystemFunctions.IsNull(ls_function_name) | ls_function_name == new PBString("")))
				{
					ls_srf += new PBString("/") + ls_function_name;
				}
				action_intray.srf = ls_srf;
				// The provider name is looked up by provider number. Any non-zero SQLCode, whether
				// no row or an error, gives an empty provider name.
				lv_into = new IPBValue[] { ls_value };
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
				{
					"select provider_name     from sr_providers    where provider_no = ",
					" "
				}, new IPBValue[]
				{
					ls_provider_no
				}), new DBOutputVarInfo[]
				{
					new DBOutputVarInfo(false)
				}), new IPBValue[]
				{
					ls_provider_no
				}, lv_into, new PBDataType[]
				{
					PBDataType.String
				}, transaction_1);
				ls_value = (PBString)lv_into[0];
				if ((bool)(transaction_1.SQLCode == (PBLong)new PBInt(0)))
				{
					ls_provider = ls_value;
				}
				else
				{
					ls_provider = new PBString("");
				}
				action_intray.provider = ls_provider;
				action_intray.provider_notified = ls_provider_notified;
				action_intray.finalised_ind = ls_finalised_ind;
				action_intray.officer_surname = ls_responsible_surname;
				action_intray.officer_given_name = ls_responsible_given_name;
				// The division name is looked up the same way and becomes "" on any failure. The
				// department name needs no lookup because the main query already returned
				// dep_name.
				lv_into = new IPBValue[] { ls_value };
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
				{
					"select div_name     from sr_div_codes    where div_code = ",
					" "
				}, new IPBValue[]
				{
					ls_div_code
				}), new DBOutputVarInfo[]
				{
					new DBOutputVarInfo(false)
				}), new IPBValue[]
				{
					ls_div_code
				}, lv_into, new PBDataType[]
				{
					PBDataType.String
				}, transaction_1);
				ls_value = (PBString)lv_into[0];
				if ((bool)(transaction_1.SQLCode == (PBLong)new PBInt(0)))
				{
					ls_division = ls_value;
				}
				else
				{
					ls_division = new PBString("");
				}
				action_intray.division = ls_division;
				action_intray.department_name = ls_department;
				action_intray.address_id = l_address_id;
				action_intray.location_id = l_location_id;
				action_intray.refer_no = ls_refer_no;
				action_intray.user_id = ls_user_id;
				action_intray.in_time_ind = ls_in_time_ind;
				action_intray.escalated_ind = ls_escalated_ind;
				action_intray.outcome_time = ld_outcome_time;
				action_intray.posted_ind = ls_posted_ind;
				action_intray.customer_house_no = ls_customer_house_no;
				action_intray.customer_street_name = ls_customer_street_name;
				action_intray.customer_street_type = ls_customer_street_type;
				action_intray.customer_locality_name = ls_customer_locality_name;
				action_intray.location_house_no = ls_location_house_no;
				action_intray.location_house_suffix = ls_location_house_suffix;
				action_intray.location_street_name = ls_location_street_name;
				action_intray.location_street_type = ls_location_street_type;
				action_intray.location_locality_name = ls_location_locality_name;
				// The location parts are set to "" only after being copied into the result, so the
				// result fields can still hold nulls. The cleared values only feed the full
				// address, where a single null part would make the whole concatenation null.
				if ((bool)PBSystemFunctions.IsNull(ls_location_house_no))
				{
					ls_location_house_no = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_location_street_name))
				{
					ls_location_street_name = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_location_street_type))
				{
					ls_location_street_type = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_location_locality_name))
				{
					ls_location_locality_name = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_location_postcode))
				{
					ls_location_postcode = new PBString("");
				}
				// A non-empty house suffix replaces the house number in the full address rather
				// than being joined to it.
				if ((bool)!(PBSystemFunctions.IsNull(ls_location_house_suffix) | ls_location_house_suffix == new PBString("")))
				{
					ls_location_house_no = ls_location_house_suffix;
				}
				// Trim removes only the outer spaces, so an empty middle part leaves a double
				// space. For example, parts N, S, "", L and P give "N S  L P".
				ls_location_full_address = PBSystemFunctions.Trim(ls_location_house_no + new PBString(" ") + ls_location_street_name + new PBString(" ") + ls_location_street_type + new PBString(" ") + ls_location_locality_name + new PBString(" ") + ls_location_postcode);
				action_intray.location_address = ls_location_full_address;
				action_intray.outcome_code = ls_outcome_code;
				action_intray.reason_assigned = ls_reason_code;
				action_intray.status_code = ls_status_code;
				action_intray.status = ls_status;
				action_intray.request_description = ls_request_description;
				action_intray.customer_gis_x_coord = ls_customer_x_coord;
				action_intray.customer_gis_y_coord = ls_customer_y_coord;
				action_intray.location_gis_x_coord = ls_location_x_coord;
				action_intray.location_gis_y_coord = ls_location_y_coord;
				// A row that is in time and not escalated is "Intime". Escalated wins over the
				// in-time flag. In-time 'N' without escalation is "Overdue". Any other combination
				// leaves escalated_intime unassigned in this step.
				if ((bool)(ls_in_time_ind == new PBString("Y") & ls_escalated_ind != new PBString("Y")))
				{
					action_intray.escalated_intime = new PBString("Intime");
				}
				else if ((bool)(ls_escalated_ind == new PBString("Y")))
				{
					action_intray.escalated_intime = new PBString("Escalated");
				}
				else if ((bool)(ls_in_time_ind == new PBString("N")))
				{
					action_intray.escalated_intime = new PBString("Overdue");
				}
				// The facility helper returns its name, type and address in s_key1, s_key2 and
				// s_key3; the result is cloned before its fields are read.
				st_rs_code_ret = (c__st_rs_code_ret)PBSystemFunctions.PBClone((PBPowerObject)c__f_get_facility.f_get_facility(l_request_id, transaction_1));
				ls_facility_name = st_rs_code_ret.s_key1;
				ls_facility_type = st_rs_code_ret.s_key2;
				ls_facility_address = st_rs_code_ret.s_key3;
				action_intray.facility_name = ls_facility_name;
				action_intray.facility_type = ls_facility_type;
				action_intray.facility_address = ls_facility_address;
				// When the location address is blank after trimming, the facility address is used
				// in its place if it has text.
				if ((bool)(PBSystemFunctions.Trim(action_intray.location_address) == new PBString("") & PBSystemFunctions.Trim(action_intray.facility_address) != new PBString("")))
				{
					action_intray.location_address = action_intray.facility_address;
				}
				ls_action_comment = c__f_get_first_actn_note.f_get_first_actn_note(l_action_id, ls_show_last_action_comment, transaction_1);
				action_intray.action_comment = ls_action_comment;
				action_intray.how_received = ls_how_received;
				// The note count is the sum of three counts: sr_comments rows whose key_code
				// equals the action id as text with class 'A' or 'Y', attachments for this request
				// and action not tied to a comment, and escalation-log entries not tied to a
				// comment. For example, 2 comments, 1 attachment and 0 log entries give 3.
				l_notes_cnt = (PBLong)new PBInt(0);
				ls_action_id_str = PBSystemFunctions.String(l_action_id);
				lv_into = new IPBValue[] { l_notes_cnt1 };
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
				{
					"select count (key_id)    from sr_comments    where key_code = ",
					"    and key_class in ('A','Y')"
				}, new IPBValue[]
				{
					ls_action_id_str
				}), new DBOutputVarInfo[]
				{
					new DBOutputVarInfo(false)
				}), new IPBValue[]
				{
					ls_action_id_str
				}, lv_into, new PBDataType[]
				{
					PBDataType.Long
				}, transaction_1);
				l_notes_cnt1 = (PBLong)lv_into[0];
				lv_into = new IPBValue[] { l_notes_cnt2 };
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
				{
					"select count (request_id)    from sr_new_attach    where request_id = ",
					"    and action_id = ",
					"    and (comment_id is null or comment_id = 0)"
				}, new IPBValue[]
				{
					l_request_id,
					l_action_id
				}), new DBOutputVarInfo[]
				{
					new DBOutputVarInfo(false)
				}), new IPBValue[]
				{
					l_request_id,
					l_action_id
				}, lv_into, new PBDataType[]
				{
					PBDataType.Long
				}, transaction_1);
				l_notes_cnt2 = (PBLong)lv_into[0];
				lv_into = new IPBValue[] { l_notes_cnt3 };
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
				{
					"select count (request_id)    from sr_escalate_log    where request_id = ",
					"    and action_id = ",
					"    and (comment_id is null or comment_id = 0)"
				}, new IPBValue[]
				{
					l_request_id,
					l_action_id
				}), new DBOutputVarInfo[]
				{
					new DBOutputVarInfo(false)
				}), new IPBValue[]
				{
					l_request_id,
					l_action_id
				}, lv_into, new PBDataType[]
				{
					PBDataType.Long
				}, transaction_1);
				l_notes_cnt3 = (PBLong)lv_into[0];
				l_notes_cnt = l_notes_cnt1 + l_notes_cnt2 + l_notes_cnt3;
				action_intray.notes_cnt = l_notes_cnt;
				// A null function code becomes "". When the request function's oride_ind is "N",
				// the code is blanked, so the outcome lookups below use an empty function code.
				// The result's function_code receives this adjusted value.
				if ((bool)PBSystemFunctions.IsNull(ls_function_code))
				{
					ls_function_code = new PBString("");
				}
				if ((bool)(ls_function_code != new PBString("")))
				{
					if ((bool)(ls_oride_ind == new PBString("N")))
					{
						ls_function_code = new PBString("");
					}
				}
				ls_action_name = new PBString("");
				lv_into = new IPBValue[] { ls_action_name };
				// The outcome name is the action_name of the completion code matching this row's
				// service, request, function, assignment reason and outcome.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
				{
					"select action_name     from sr_actn_comp_code    where service_code = ",
					"    and request_code = ",
					"    and function_code = ",
					"    and assign_code = ",
					"    and action_code = ",
					" "
				}, new IPBValue[]
				{
					ls_service_code,
					ls_request_code,
					ls_function_code,
					ls_reason_code,
					ls_outcome_code
				}), new DBOutputVarInfo[]
				{
					new DBOutputVarInfo(false)
				}), new IPBValue[]
				{
					ls_service_code,
					ls_request_code,
					ls_function_code,
					ls_reason_code,
					ls_outcome_code
				}, lv_into, new PBDataType[]
				{
					PBDataType.String
				}, transaction_1);
				ls_action_name = (PBString)lv_into[0];
				action_intray.outcome_name = ls_action_name;
				action_intray.service_code = ls_service_code;
				action_intray.request_code = ls_request_code;
				action_intray.function_code = ls_function_code;
				// The outcome variables, both lists and the counter are reset before every row, so
				// each row's options start empty instead of extending the previous row's options.
				ls_outcome_code = new PBString("");
				ls_action_name = new PBString("");
				ls_outcome_code_list.AssignFrom(ls_empty_list);
				ls_outcome_name_list.AssignFrom(ls_empty_list);
				l_nrows = (PBLong)new PBInt(0);
				// Lists every completion code allowed for this row's service, request, function
				// and assignment reason, ordered by name, on transaction_1 alongside the
				// still-open main cursor.
				outcome_cursor = new DBCursor("__DBVARPrefix_c3", new string[]
				{
					"select action_code,action_name    from sr_actn_comp_code    where service_code = ",
					"    and request_code = ",
					"    and function_code = ",
					"    and assign_code = ",
					"    order by action_name asc "
				}, new IPBValue[]
				{
					ls_service_code,
					ls_request_code,
					ls_function_code,
					ls_reason_code
				}, transaction_1);
				PBSQL.Open(PBSession.CurrentSession.rtthis, outcome_cursor);
				do
				{
					lv_into = new IPBValue[] { ls_outcome_code, ls_action_name };
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, outcome_cursor, new DBStatement(new DBOutputVarInfo[]
					{
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false)
					}, DBFetchDirection.Next), new PBDataType[]
					{
						PBDataType.String,
						PBDataType.String
					}, lv_into);
					ls_outcome_code = (PBString)lv_into[0];
					ls_action_name = (PBString)lv_into[1];
					// This loop tests transaction_1.SQLCode because the outcome cursor runs on
					// that connection; sqlca belongs to the main cursor.
					if ((bool)(transaction_1.SQLCode == (PBLong)new PBInt(0)))
					{
						l_nrows++;
						((PBArray)ls_outcome_code_list)[ls_outcome_code_list.Extend((int)l_nrows)] = ls_outcome_code;
						((PBArray)ls_outcome_name_list)[ls_outcome_name_list.Extend((int)l_nrows)] = ls_action_name;
					}
				}
				while ((bool)(transaction_1.SQLCode == (PBLong)new PBInt(0)));
				PBSQL.Close(PBSession.CurrentSession.rtthis, outcome_cursor);
				action_intray.outcome_code_list.AssignFrom(ls_outcome_code_list);
				action_intray.outcome_name_list.AssignFrom(ls_outcome_name_list);
				// l_row numbers the result entries from 1. The clone gives each entry its own copy
				// of the refilled details object and its outcome lists.
				l_row++;
				((PBArray)ws_action_intray.action_intray_det)[ws_action_intray.action_intray_det.Extend((int)l_row)] = (c__action_intray_details)PBSystemFunctions.PBClone((PBPowerObject)action_intray);
			}
		}
		while ((bool)(l_sqlcode == (PBLong)new PBInt(0)));
		PBSQL.Close(PBSession.CurrentSession.rtthis, my_cursor);
		// Sorting the due dates ascending puts the earliest in row 1 and the latest in the last
		// row. For three rows, the min is taken from row 1 and the max from row 3. With no rows,
		// neither date is set.
		if ((bool)(ds_my_data.RowCount() > (PBLong)new PBInt(0)))
		{
			ds_my_data.SetSort(new PBString("booked_date ASC"));
			ds_my_data.Sort();
			ws_action_intray.min_intray_date = (PBDate)((PBExtObject)ds_my_data.Object)[new PBString("booked_date"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { (PBLong)new PBInt(1) }), PBBoolean.True];
			ws_action_intray.max_intray_date = (PBDate)((PBExtObject)ds_my_data.Object)[new PBString("booked_date"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ds_my_data.RowCount() }), PBBoolean.True];
		}
		// transaction_1 is always stopped, but sqlca is stopped only when the login message does
		// not contain "database".
		PBSQL.Stop(PBSession.CurrentSession.rtthis, transaction_1);
		l_posn = PBSystemFunctions.Pos(ls_ws_message, new PBString("database"));
		if ((bool)(l_posn == (PBLong)new PBInt(0)))
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return ws_action_intray;
		#endregion
	}

	/// <summary>
	/// Doubles every single quote so a value can sit inside a quoted SQL literal, for example it's
	/// becomes it''s. A null or a value without quotes is returned as the same instance, and
	/// callers add the surrounding quotes themselves.
	/// </summary>
	private static PBString of_sql_quote(PBString as_value)
	{
		if ((bool)PBSystemFunctions.IsNull(as_value))
		{
			return as_value;
		}
		string ls_text = as_value.Value;
		if (ls_text == null || ls_text.IndexOf('\'') < 0)
		{
			return as_value;
		}
		return new PBString(ls_text.Replace("'", "''"));
	}

}
