/*
 * Builds the data behind a home-screen graph for one logged-in user and one graph_date, and
 * returns it in a c__homescrn_graph. After a login check, the method looks up the user's
 * responsible code and data group, and every later query is limited to that data group. Six
 * cursors count assignments and requests per day across graph_date's month into tot_dayofmonth.
 * Six more count them per hour of graph_date into tot_hrofday, and eight single-row selects fill
 * backlog totals for the user and for the whole group. All statements share the application's
 * sqlca and the session's runtime handle, and each cursor is opened, drained and closed before the
 * next one starts.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System;

public partial class c__ws_traveller : PBNonVisualObject {

	/// <summary>
	/// Returns the graph object. When login fails it carries only the login status and message.
	/// Otherwise it also holds every count filled below. graph_date supplies the month for the
	/// daily series, the day for the hourly series, and the base date for the forward-looking
	/// backlog windows.
	/// </summary>
	[PBFunction("ws_get_homescrn_graph", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__homescrn_graph ws_get_homescrn_graph(PBString user_id, PBString password, PBDateTime graph_date) {
		// ws_status and ws_message hold the login outcome. ws_message is also read at the very end
		// to decide whether PBSQL.Stop runs, on both the failed and the successful path.
		PBLong ws_status = PBLong.DefaultValue;
		// Receives the Pos result for the "database" test at the end; it plays no part in the
		// counting.
		PBLong ll_count1 = PBLong.DefaultValue;
		// Receives the count column of each fetched cursor row, just before it is written into the
		// matching array element.
		PBLong ll_count = PBLong.DefaultValue;
		// One loop index shared by both reset loops. Its value is also turned into the day or hour
		// stamped on each array element.
		PBLong ll_idx = PBLong.DefaultValue;
		// Receives DATEPART(hh, ...) from the hourly cursors, a value from 0 to 23, and is shifted
		// up by one before it is used as an array index.
		PBLong ll_hour = PBLong.DefaultValue;
		PBLong ll_month = PBLong.DefaultValue;
		// First holds graph_date's day, which the hourly reset loop needs for its stamps. The
		// monthly cursors then overwrite it with each fetched day, so both reset loops must run
		// before any cursor is fetched.
		PBLong ll_day = PBLong.DefaultValue;
		PBLong ll_year = PBLong.DefaultValue;
		PBLong ll_days_in_month = PBLong.DefaultValue;
		// Each "my" total is limited to the user's responsible code, and each "all" total only to
		// the data group. Both are copied straight into the graph field of the same suffix.
		PBLong tot_over_my = PBLong.DefaultValue;
		PBLong tot_over_all = PBLong.DefaultValue;
		PBLong tot_today_my = PBLong.DefaultValue;
		PBLong tot_today_all = PBLong.DefaultValue;
		PBLong tot_tmrw_my = PBLong.DefaultValue;
		PBLong tot_tmrw_all = PBLong.DefaultValue;
		PBLong tot_twofive_my = PBLong.DefaultValue;
		PBLong tot_twofive_all = PBLong.DefaultValue;
		PBLong tot_sixplus_my = PBLong.DefaultValue;
		PBLong tot_sixplus_all = PBLong.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBString lc_user_id = PBString.DefaultValue;
		// Holds a date as yyyy/mm/dd text for the string comparisons in the today and tomorrow
		// counts.
		PBString ls_date_str = PBString.DefaultValue;
		PBString ls_data_code = PBString.DefaultValue;
		PBString ls_security_group = PBString.DefaultValue;
		// workdate and workdate_end bound the whole month for the daily cursors. wd_start and
		// wd_end bound graph_date alone for the hourly cursors.
		PBDateTime workdate = PBDateTime.DefaultValue;
		PBDateTime workdate_end = PBDateTime.DefaultValue;
		PBDateTime wd_start = PBDateTime.DefaultValue;
		PBDateTime wd_end = PBDateTime.DefaultValue;
		// tmrw_start and tmrw_end bound the later backlog windows, not tomorrow itself; tomorrow
		// is matched on date text instead.
		PBDateTime tmrw_start = PBDateTime.DefaultValue;
		PBDateTime tmrw_end = PBDateTime.DefaultValue;
		PBDate p_date_var = PBDate.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		// The single object handed back at the end. Its tot_dayofmonth and tot_hrofday arrays are
		// written in place by index rather than replaced.
		c__homescrn_graph lns_graph = (c__homescrn_graph)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__homescrn_graph));
		// Receives the result of the login check; only validated, ws_status and ws_message are
		// used from it.
		c__login_result lsn_login_data = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// Twelve cursors, one for each counted series. The first six group by day of the month and
		// the last six by hour of graph_date. Each is built just before use and closed right after
		// its fetch loop.
		DBCursor lc_hrs_rcvd = null;
		DBCursor lc_hrs_due = null;
		DBCursor lc_hrs_comp = null;
		DBCursor lc_req_rcvd = null;
		DBCursor lc_req_due = null;
		DBCursor lc_req_comp = null;
		DBCursor lc_day_hrs_rcvd = null;
		DBCursor lc_day_hrs_due = null;
		DBCursor lc_day_hrs_comp = null;
		DBCursor lc_day_req_rcvd = null;
		DBCursor lc_day_req_due = null;
		DBCursor lc_day_req_comp = null;

		// Credentials go to f_check_login. The next line lifts validated, ws_status and ws_message
		// out of its result.
		lsn_login_data = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = lsn_login_data.validated; ws_status = lsn_login_data.ws_status; ws_message = lsn_login_data.ws_message;
		// On a failed login no queries run. The graph gets only the status and message, and
		// control goes straight to the PBSQL.Stop test and the return.
		if ((bool)(validated == new PBBoolean(false))) {
			lns_graph.ws_status = ws_status;
			lns_graph.ws_message = ws_message;
		} else {
			// Runtime handle of the current session, passed as the first argument to every PBSQL
			// call below.
			IntPtr lp_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			// Each statement's SQL is given as text fragments, and each lv_in value is bound
			// between two consecutive fragments. A select with two fragments takes one value, and
			// a cursor with five fragments takes four. The order of lv_in must therefore match the
			// fragment order, and both arrays are rebuilt before each statement.
			IPBValue[] lv_in;
			IPBValue[] lv_out;

			// Maps the login user_id, compared case-insensitively through Upper on both sides, to
			// a responsible_code and a security_group. lc_user_id therefore holds a responsible
			// code, not the login name. Every "my" filter and every cursor below matches on that
			// code.
			lv_in = new IPBValue[] { user_id };
			lv_out = new IPBValue[] { lc_user_id, ls_security_group };
			PBSQL.Select(lp_rtthis, new DBStatement(new DBStatement(new string[] {
				"select responsible_code,security_group     from sr_responsible    WHERE Upper (user_id)= Upper (",
				")" }, lv_in), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
				lv_in, lv_out, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			// Select results come back in the lv_out slots, so each value is read back into its
			// local variable here before the locals are used.
			lc_user_id = (PBString)lv_out[0];
			ls_security_group = (PBString)lv_out[1];

			// Turns the security group into a data group code taken from the SECURITY / DATAGRP
			// function row. Every query below joins sr_data_service and keeps only rows whose
			// data_group equals ls_data_code.
			lv_in = new IPBValue[] { ls_security_group };
			lv_out = new IPBValue[] { ls_data_code };
			PBSQL.Select(lp_rtthis, new DBStatement(new DBStatement(new string[] {
				"select gen_code     from sr_sys_funct_data    where security_group = ",
				"    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' " }, lv_in), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				lv_in, lv_out, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_data_code = (PBString)lv_out[0];

			// The month, year and day of graph_date drive all the date strings built next.
			ll_month = (PBLong)PBSystemFunctions.Month(PBSystemFunctions.Date((PBAny)graph_date));
			ll_year = (PBLong)PBSystemFunctions.Year(PBSystemFunctions.Date((PBAny)graph_date));
			ll_day = (PBLong)PBSystemFunctions.Day(PBSystemFunctions.Date((PBAny)graph_date));
			// First instant of graph_date's month, built from the text year/month/01 at 00:00:00.
			// For a graph_date in month 7 the text is "<year>/7/01", because String of a long adds
			// no zero padding.
			workdate = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.String((PBAny)ll_year) + new PBString("/") + PBSystemFunctions.String((PBAny)ll_month) + new PBString("/01")), PBSystemFunctions.Time(new PBString("00:00:00")));
			// The number of days in the month sets the last day in workdate_end. It is 31 for
			// months 1, 3, 5, 7, 8, 10 and 12, 30 for months 4, 6, 9 and 11, and 28 or 29 for
			// February.
			if ((bool)(ll_month == (PBLong)new PBInt(1) | ll_month == (PBLong)new PBInt(3) | ll_month == (PBLong)new PBInt(5) | ll_month == (PBLong)new PBInt(7) | ll_month == (PBLong)new PBInt(8) | ll_month == (PBLong)new PBInt(10) | ll_month == (PBLong)new PBInt(12))) {
				ll_days_in_month = (PBLong)new PBInt(31);
			} else if ((bool)(ll_month == (PBLong)new PBInt(4) | ll_month == (PBLong)new PBInt(6) | ll_month == (PBLong)new PBInt(9) | ll_month == (PBLong)new PBInt(11))) {
				ll_days_in_month = (PBLong)new PBInt(30);
			} else if ((bool)(ll_month == (PBLong)new PBInt(2))) {
				ll_days_in_month = (PBLong)new PBInt(28);
				// February gets 29 only when IsDate accepts year/02/29. The runtime's calendar
				// decides leap years, so no divisibility rule is needed here.
				if ((bool)PBSystemFunctions.IsDate(PBSystemFunctions.String((PBAny)ll_year) + new PBString("/02/29"))) {
					ll_days_in_month = (PBLong)new PBInt(29);
				}
			}
			// Upper bound for the per-day queries: the last day of the month at 23:59:59, for
			// example 2024/3/31 23:59:59. The <= comparisons below compare against this exact
			// instant.
			workdate_end = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.String((PBAny)ll_year) + new PBString("/") + PBSystemFunctions.String((PBAny)ll_month) + new PBString("/") + PBSystemFunctions.String((PBAny)ll_days_in_month)), PBSystemFunctions.Time(new PBString("23:59:59")));
			// Resets every element of tot_dayofmonth before the cursors run. The cursors write
			// only the days that have rows, so a day with no activity keeps the zeros set here.
			for (ll_idx = (PBLong)new PBInt(1); (bool)(ll_idx <= PBSystemFunctions.UpperBound((PBAny)lns_graph.tot_dayofmonth)); ll_idx += (PBLong)1) {
				c__hsg_totals lns_total = (c__hsg_totals)((PBArray)lns_graph.tot_dayofmonth)[ll_idx];
				lns_total.act_rcvd_cnt = (PBLong)new PBInt(0);
				lns_total.act_due_cnt = (PBLong)new PBInt(0);
				lns_total.act_comp_cnt = (PBLong)new PBInt(0);
				lns_total.req_rcvd_cnt = (PBLong)new PBInt(0);
				lns_total.req_due_cnt = (PBLong)new PBInt(0);
				lns_total.req_comp_cnt = (PBLong)new PBInt(0);
				// Element i is stamped with day i of graph_date's month at midnight. Index 12
				// carries year/month/12 00:00:00, the same number that Day() returns for rows on
				// the 12th.
				lns_total.yaxis_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.String((PBAny)ll_year) + new PBString("/") + PBSystemFunctions.String((PBAny)ll_month) + new PBString("/") + PBSystemFunctions.String((PBAny)ll_idx)), PBSystemFunctions.Time(new PBString("00:00:00")));
			}
			// Resets every element of tot_hrofday the same way, for the hours of graph_date.
			for (ll_idx = (PBLong)new PBInt(1); (bool)(ll_idx <= PBSystemFunctions.UpperBound((PBAny)lns_graph.tot_hrofday)); ll_idx += (PBLong)1) {
				c__hsg_totals lns_total = (c__hsg_totals)((PBArray)lns_graph.tot_hrofday)[ll_idx];
				lns_total.act_rcvd_cnt = (PBLong)new PBInt(0);
				lns_total.act_due_cnt = (PBLong)new PBInt(0);
				lns_total.act_comp_cnt = (PBLong)new PBInt(0);
				lns_total.req_rcvd_cnt = (PBLong)new PBInt(0);
				lns_total.req_due_cnt = (PBLong)new PBInt(0);
				lns_total.req_comp_cnt = (PBLong)new PBInt(0);
				// Element i is stamped with hour i-1 on graph_date, padded to two digits by the
				// "00" format. Index 1 becomes 00:00:00 and index 24 becomes 23:00:00, which is
				// why the hourly fetch loops add one to the hour they read.
				lns_total.yaxis_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.String((PBAny)ll_year) + new PBString("/") + PBSystemFunctions.String((PBAny)ll_month) + new PBString("/") + PBSystemFunctions.String((PBAny)ll_day)), PBSystemFunctions.Time(PBSystemFunctions.String((PBAny)(ll_idx - (PBLong)new PBInt(1)), new PBString("00")) + new PBString(":00:00")));
			}

			// Counts assignment rows for the user's responsible code per day of the month. Rows
			// are chosen by assign_time between workdate and workdate_end inclusive, grouped by
			// Day(assign_date), and written to act_rcvd_cnt.
			lc_hrs_rcvd = new DBCursor("__DBVARPrefix_c1", new string[] {
				"   select Day (assign_date),count (*)   from sr_assigned_to    inner join sr_requests on sr_requests.request_id = sr_assigned_to.request_id    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code    where sr_assigned_to.responsible_code = ",
				" and assign_time >= ",
				" and assign_time <= ",
				" and sr_data_service.data_group = ",
				"    group by DAY (assign_date)" }, new IPBValue[] { lc_user_id, workdate, workdate_end, ls_data_code }, c__traveller.GetCurrentApplication().sqlca);
			// Opening binds the four values in fragment order: responsible code, month start,
			// month end, data code.
			PBSQL.Open(lp_rtthis, lc_hrs_rcvd);
			// The do-while fetches first and tests afterwards, and a row is written only when
			// SQLCode is 0. The fetch that reaches the end of the result (SQLCode 100) or fails
			// ends the loop without writing. The day is used directly as the 1-based index, so a
			// row (12, 7) sets tot_dayofmonth[12].act_rcvd_cnt to 7.
			do {
				lv_out = new IPBValue[] { ll_day, ll_count };
				PBSQL.Fetch(lp_rtthis, lc_hrs_rcvd, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, lv_out);
				ll_day = (PBLong)lv_out[0];
				ll_count = (PBLong)lv_out[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
					((c__hsg_totals)((PBArray)lns_graph.tot_dayofmonth)[ll_day]).act_rcvd_cnt = ll_count;
				}
			} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
			// Each cursor is closed before the next one is built, so only one is open on sqlca at
			// a time.
			PBSQL.Close(lp_rtthis, lc_hrs_rcvd);

			// Counts open assignments (finalised_ind 'N') by the day of their booked_time within
			// the month and writes them to act_due_cnt.
			lc_hrs_due = new DBCursor("__DBVARPrefix_c2", new string[] {
				"   select Day (sr_assigned_to.booked_time),count (*)   from sr_assigned_to    inner join sr_requests on sr_requests.request_id = sr_assigned_to.request_id    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code    where sr_assigned_to.responsible_code = ",
				" and sr_assigned_to.booked_time >= ",
				" and sr_assigned_to.booked_time <= ",
				"    and sr_assigned_to.finalised_ind = 'N' and sr_data_service.data_group = ",
				"    group by DAY (sr_assigned_to.booked_time)" }, new IPBValue[] { lc_user_id, workdate, workdate_end, ls_data_code }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(lp_rtthis, lc_hrs_due);
			do {
				lv_out = new IPBValue[] { ll_day, ll_count };
				PBSQL.Fetch(lp_rtthis, lc_hrs_due, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, lv_out);
				ll_day = (PBLong)lv_out[0];
				ll_count = (PBLong)lv_out[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
					((c__hsg_totals)((PBArray)lns_graph.tot_dayofmonth)[ll_day]).act_due_cnt = ll_count;
				}
			} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
			PBSQL.Close(lp_rtthis, lc_hrs_due);

			// Counts finalised assignments (finalised_ind 'Y') by the day of outcome_time within
			// the month and writes them to act_comp_cnt.
			lc_hrs_comp = new DBCursor("__DBVARPrefix_c3", new string[] {
				"   select Day (outcome_time),count (*)   from sr_assigned_to    inner join sr_requests on sr_requests.request_id = sr_assigned_to.request_id    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code    where sr_assigned_to.responsible_code = ",
				" and outcome_time >= ",
				" and outcome_time <= ",
				"    and sr_assigned_to.finalised_ind = 'Y' and sr_data_service.data_group = ",
				"    group by DAY (outcome_time)" }, new IPBValue[] { lc_user_id, workdate, workdate_end, ls_data_code }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(lp_rtthis, lc_hrs_comp);
			do {
				lv_out = new IPBValue[] { ll_day, ll_count };
				PBSQL.Fetch(lp_rtthis, lc_hrs_comp, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, lv_out);
				ll_day = (PBLong)lv_out[0];
				ll_count = (PBLong)lv_out[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
					((c__hsg_totals)((PBArray)lns_graph.tot_dayofmonth)[ll_day]).act_comp_cnt = ll_count;
				}
			} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
			PBSQL.Close(lp_rtthis, lc_hrs_comp);

			// Counts requests matched on received_by, filtered by request_time within the month
			// and grouped by Day(request_date), and writes them to req_rcvd_cnt. The request
			// cursors have no join to sr_assigned_to, so they count requests rather than
			// assignments.
			lc_req_rcvd = new DBCursor("__DBVARPrefix_c4", new string[] {
				"   select Day (request_date),count (*)   from sr_requests    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code    where received_by = ",
				" and request_time >= ",
				" and request_time <= ",
				" and sr_data_service.data_group = ",
				"    group by DAY (request_date)" }, new IPBValue[] { lc_user_id, workdate, workdate_end, ls_data_code }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(lp_rtthis, lc_req_rcvd);
			do {
				lv_out = new IPBValue[] { ll_day, ll_count };
				PBSQL.Fetch(lp_rtthis, lc_req_rcvd, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, lv_out);
				ll_day = (PBLong)lv_out[0];
				ll_count = (PBLong)lv_out[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
					((c__hsg_totals)((PBArray)lns_graph.tot_dayofmonth)[ll_day]).req_rcvd_cnt = ll_count;
				}
			} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
			PBSQL.Close(lp_rtthis, lc_req_rcvd);

			// Counts open requests whose responsible_code is the user by the day of booked_time
			// and writes them to req_due_cnt.
			lc_req_due = new DBCursor("__DBVARPrefix_c5", new string[] {
				"   select Day (booked_time),count (*)   from sr_requests    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code    where responsible_code = ",
				" and booked_time >= ",
				" and booked_time <= ",
				"    and finalised_ind = 'N' and sr_data_service.data_group = ",
				"    group by DAY (booked_time)" }, new IPBValue[] { lc_user_id, workdate, workdate_end, ls_data_code }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(lp_rtthis, lc_req_due);
			do {
				lv_out = new IPBValue[] { ll_day, ll_count };
				PBSQL.Fetch(lp_rtthis, lc_req_due, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, lv_out);
				ll_day = (PBLong)lv_out[0];
				ll_count = (PBLong)lv_out[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
					((c__hsg_totals)((PBArray)lns_graph.tot_dayofmonth)[ll_day]).req_due_cnt = ll_count;
				}
			} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
			PBSQL.Close(lp_rtthis, lc_req_due);

			// Counts finalised requests by the day of status_time within the month and writes them
			// to req_comp_cnt.
			lc_req_comp = new DBCursor("__DBVARPrefix_c6", new string[] {
				"   select Day (status_time),count (*)   from sr_requests    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code    where responsible_code = ",
				" and status_time >= ",
				" and status_time <= ",
				"    and finalised_ind = 'Y' and sr_data_service.data_group = ",
				"    group by DAY (status_time)" }, new IPBValue[] { lc_user_id, workdate, workdate_end, ls_data_code }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(lp_rtthis, lc_req_comp);
			do {
				lv_out = new IPBValue[] { ll_day, ll_count };
				PBSQL.Fetch(lp_rtthis, lc_req_comp, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, lv_out);
				ll_day = (PBLong)lv_out[0];
				ll_count = (PBLong)lv_out[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
					((c__hsg_totals)((PBArray)lns_graph.tot_dayofmonth)[ll_day]).req_comp_cnt = ll_count;
				}
			} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
			PBSQL.Close(lp_rtthis, lc_req_comp);

			// The hourly window is graph_date's own day, from 00:00:00 to 23:59:59 inclusive.
			wd_start = PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)graph_date), PBSystemFunctions.Time(new PBString("00:00:00")));
			wd_end = PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)graph_date), PBSystemFunctions.Time(new PBString("23:59:59")));

			// Counts assignments per hour of assign_time on graph_date. DATEPART(hh, ...) yields 0
			// to 23, and the counts go to act_rcvd_cnt in tot_hrofday.
			lc_day_hrs_rcvd = new DBCursor("__DBVARPrefix_c11", new string[] {
				"   select DATEPART (hh,assign_time),COUNT (*)   from sr_assigned_to    inner join sr_requests on sr_requests.request_id = sr_assigned_to.request_id    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code    where sr_assigned_to.responsible_code = ",
				" and assign_time >= ",
				" and assign_time <= ",
				" and sr_data_service.data_group = ",
				"    group by DATEPART (hh,assign_time)" }, new IPBValue[] { lc_user_id, wd_start, wd_end, ls_data_code }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(lp_rtthis, lc_day_hrs_rcvd);
			do {
				lv_out = new IPBValue[] { ll_hour, ll_count };
				PBSQL.Fetch(lp_rtthis, lc_day_hrs_rcvd, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, lv_out);
				ll_hour = (PBLong)lv_out[0];
				ll_count = (PBLong)lv_out[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
					// Shifts the 0-based hour to the 1-based array slot. Hour 14 lands in element
					// 15, whose yaxis_date is 14:00:00.
					ll_hour += (PBLong)1;
					((c__hsg_totals)((PBArray)lns_graph.tot_hrofday)[ll_hour]).act_rcvd_cnt = ll_count;
				}
			} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
			PBSQL.Close(lp_rtthis, lc_day_hrs_rcvd);

			// Counts open assignments per hour of booked_time on graph_date and writes them to
			// act_due_cnt.
			lc_day_hrs_due = new DBCursor("__DBVARPrefix_c12", new string[] {
				"   select DATEPART (hh,sr_assigned_to.booked_time),COUNT (*)   from sr_assigned_to    inner join sr_requests on sr_requests.request_id = sr_assigned_to.request_id    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code    where sr_assigned_to.responsible_code = ",
				" and sr_assigned_to.booked_time >= ",
				" and sr_assigned_to.booked_time <= ",
				"    and sr_assigned_to.finalised_ind = 'N' and sr_data_service.data_group = ",
				"    group by DATEPART (hh,sr_assigned_to.booked_time)" }, new IPBValue[] { lc_user_id, wd_start, wd_end, ls_data_code }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(lp_rtthis, lc_day_hrs_due);
			do {
				lv_out = new IPBValue[] { ll_hour, ll_count };
				PBSQL.Fetch(lp_rtthis, lc_day_hrs_due, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, lv_out);
				ll_hour = (PBLong)lv_out[0];
				ll_count = (PBLong)lv_out[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
					// The same one-step shift as in the other hourly loops.
					ll_hour += (PBLong)1;
					((c__hsg_totals)((PBArray)lns_graph.tot_hrofday)[ll_hour]).act_due_cnt = ll_count;
				}
			} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
			PBSQL.Close(lp_rtthis, lc_day_hrs_due);

			// Counts finalised assignments per hour of outcome_time and writes them to
			// act_comp_cnt.
			lc_day_hrs_comp = new DBCursor("__DBVARPrefix_c13", new string[] {
				"   select DATEPART (hh,outcome_time),COUNT (*)   from sr_assigned_to    inner join sr_requests on sr_requests.request_id = sr_assigned_to.request_id    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code    where sr_assigned_to.responsible_code = ",
				" and outcome_time >= ",
				" and outcome_time <= ",
				" and sr_assigned_to.finalised_ind = 'Y' and sr_data_service.data_group = ",
				"    group by DATEPART (hh,outcome_time)" }, new IPBValue[] { lc_user_id, wd_start, wd_end, ls_data_code }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(lp_rtthis, lc_day_hrs_comp);
			do {
				lv_out = new IPBValue[] { ll_hour, ll_count };
				PBSQL.Fetch(lp_rtthis, lc_day_hrs_comp, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, lv_out);
				ll_hour = (PBLong)lv_out[0];
				ll_count = (PBLong)lv_out[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
					ll_hour += (PBLong)1;
					((c__hsg_totals)((PBArray)lns_graph.tot_hrofday)[ll_hour]).act_comp_cnt = ll_count;
				}
			} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
			PBSQL.Close(lp_rtthis, lc_day_hrs_comp);

			// Counts requests for the user's responsible_code per hour of request_time on
			// graph_date and writes them to req_rcvd_cnt.
			lc_day_req_rcvd = new DBCursor("__DBVARPrefix_c14", new string[] {
				"   select DATEPART (hh,request_time),COUNT (*)   from sr_requests    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code    where responsible_code = ",
				" and request_time >= ",
				" and request_time <= ",
				" and sr_data_service.data_group = ",
				"    group by DATEPART (hh,request_time)" }, new IPBValue[] { lc_user_id, wd_start, wd_end, ls_data_code }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(lp_rtthis, lc_day_req_rcvd);
			do {
				lv_out = new IPBValue[] { ll_hour, ll_count };
				PBSQL.Fetch(lp_rtthis, lc_day_req_rcvd, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, lv_out);
				ll_hour = (PBLong)lv_out[0];
				ll_count = (PBLong)lv_out[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
					ll_hour += (PBLong)1;
					((c__hsg_totals)((PBArray)lns_graph.tot_hrofday)[ll_hour]).req_rcvd_cnt = ll_count;
				}
			} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
			PBSQL.Close(lp_rtthis, lc_day_req_rcvd);

			// Counts open requests per hour of booked_time and writes them to req_due_cnt.
			lc_day_req_due = new DBCursor("__DBVARPrefix_c15", new string[] {
				"   select DATEPART (hh,booked_time),COUNT (*)   from sr_requests    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code    where responsible_code = ",
				" and booked_time >= ",
				" and booked_time <= ",
				"    and finalised_ind = 'N' and sr_data_service.data_group = ",
				"    group by DATEPART (hh,booked_time)" }, new IPBValue[] { lc_user_id, wd_start, wd_end, ls_data_code }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(lp_rtthis, lc_day_req_due);
			do {
				lv_out = new IPBValue[] { ll_hour, ll_count };
				PBSQL.Fetch(lp_rtthis, lc_day_req_due, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, lv_out);
				ll_hour = (PBLong)lv_out[0];
				ll_count = (PBLong)lv_out[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
					ll_hour += (PBLong)1;
					((c__hsg_totals)((PBArray)lns_graph.tot_hrofday)[ll_hour]).req_due_cnt = ll_count;
				}
			} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
			PBSQL.Close(lp_rtthis, lc_day_req_due);

			// Counts finalised requests per hour of status_time and writes them to req_comp_cnt.
			lc_day_req_comp = new DBCursor("__DBVARPrefix_c16", new string[] {
				"   select DATEPART (hh,status_time),COUNT (*)   from sr_requests    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code    where responsible_code = ",
				" and status_time >= ",
				" and status_time <= ",
				" and finalised_ind = 'Y' and sr_data_service.data_group = ",
				"    group by DATEPART (hh,status_time)" }, new IPBValue[] { lc_user_id, wd_start, wd_end, ls_data_code }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(lp_rtthis, lc_day_req_comp);
			do {
				lv_out = new IPBValue[] { ll_hour, ll_count };
				PBSQL.Fetch(lp_rtthis, lc_day_req_comp, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long }, lv_out);
				ll_hour = (PBLong)lv_out[0];
				ll_count = (PBLong)lv_out[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
					ll_hour += (PBLong)1;
					((c__hsg_totals)((PBArray)lns_graph.tot_hrofday)[ll_hour]).req_comp_cnt = ll_count;
				}
			} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
			PBSQL.Close(lp_rtthis, lc_day_req_comp);

			// Counts overdue assignments for the user: still open and booked before GetDate().
			// GetDate() is the database server's current time, so this total does not depend on
			// graph_date.
			lv_in = new IPBValue[] { lc_user_id, ls_data_code };
			lv_out = new IPBValue[] { tot_over_my };
			PBSQL.Select(lp_rtthis, new DBStatement(new DBStatement(new string[] {
				"select count (action_id)    from sr_assigned_to    inner join sr_requests on sr_requests.request_id = sr_assigned_to.request_id    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code    where sr_assigned_to.responsible_code = ",
				"    and sr_assigned_to.booked_time < GetDate ()   and sr_assigned_to.finalised_ind = 'N'    and sr_data_service.data_group = ",
				" " }, lv_in), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				lv_in, lv_out, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			tot_over_my = (PBLong)lv_out[0];
			lns_graph.over_my = tot_over_my;

			// The same overdue count without the responsible-code filter, covering every
			// assignment in the data group.
			lv_in = new IPBValue[] { ls_data_code };
			lv_out = new IPBValue[] { tot_over_all };
			PBSQL.Select(lp_rtthis, new DBStatement(new DBStatement(new string[] {
				"select count (action_id)    from sr_assigned_to    inner join sr_requests on sr_requests.request_id = sr_assigned_to.request_id    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code       where sr_assigned_to.booked_time < GetDate ()   and sr_assigned_to.finalised_ind = 'N'    and sr_data_service.data_group = ",
				" " }, lv_in), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				lv_in, lv_out, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			tot_over_all = (PBLong)lv_out[0];
			lns_graph.over_all = tot_over_all;

			p_date_var = PBSystemFunctions.Date((PBAny)graph_date);
			// The yyyy/mm/dd text has zero padding and matches the output of convert style 111, so
			// the next queries compare whole calendar days as strings. A graph_date on 5 March
			// formats as yyyy/03/05.
			ls_date_str = PBSystemFunctions.String((PBAny)graph_date, new PBString("yyyy/mm/dd"));

			// Counts open assignments for the user whose booked_date falls on graph_date, at any
			// time of day.
			lv_in = new IPBValue[] { lc_user_id, ls_date_str, ls_data_code };
			lv_out = new IPBValue[] { tot_today_my };
			PBSQL.Select(lp_rtthis, new DBStatement(new DBStatement(new string[] {
				"select count (action_id)    from sr_assigned_to    inner join sr_requests on sr_requests.request_id = sr_assigned_to.request_id    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code    where sr_assigned_to.responsible_code = ",
				"    and sr_assigned_to.finalised_ind = 'N'    and convert (char (10),sr_assigned_to.booked_date,111)= ",
				" and sr_data_service.data_group = ",
				" " }, lv_in), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				lv_in, lv_out, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			tot_today_my = (PBLong)lv_out[0];
			lns_graph.today_my = tot_today_my;

			// The same today count for the whole data group.
			lv_in = new IPBValue[] { ls_date_str, ls_data_code };
			lv_out = new IPBValue[] { tot_today_all };
			PBSQL.Select(lp_rtthis, new DBStatement(new DBStatement(new string[] {
				"select count (action_id)    from sr_assigned_to    inner join sr_requests on sr_requests.request_id = sr_assigned_to.request_id    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code       where sr_assigned_to.finalised_ind = 'N'    and convert (char (10),sr_assigned_to.booked_date,111)= ",
				" and sr_data_service.data_group = ",
				" " }, lv_in), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				lv_in, lv_out, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			tot_today_all = (PBLong)lv_out[0];
			lns_graph.today_all = tot_today_all;

			// RelativeDate carries over month and year ends, so a graph_date on the last day of a
			// month makes tomorrow the 1st of the next month.
			p_date_var = PBSystemFunctions.RelativeDate(PBSystemFunctions.Date((PBAny)graph_date), new PBInt(1));
			ls_date_str = PBSystemFunctions.String((PBAny)p_date_var, new PBString("yyyy/mm/dd"));

			// Counts open assignments for the user booked on the day after graph_date.
			lv_in = new IPBValue[] { lc_user_id, ls_date_str, ls_data_code };
			lv_out = new IPBValue[] { tot_tmrw_my };
			PBSQL.Select(lp_rtthis, new DBStatement(new DBStatement(new string[] {
				"select count (action_id)    from sr_assigned_to    inner join sr_requests on sr_requests.request_id = sr_assigned_to.request_id    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code    where sr_assigned_to.responsible_code = ",
				"    and sr_assigned_to.finalised_ind = 'N'    and convert (char (10),sr_assigned_to.booked_date,111)= ",
				" and sr_data_service.data_group = ",
				" " }, lv_in), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				lv_in, lv_out, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			tot_tmrw_my = (PBLong)lv_out[0];
			lns_graph.tmrw_my = tot_tmrw_my;

			// The same tomorrow count for the whole data group.
			lv_in = new IPBValue[] { ls_date_str, ls_data_code };
			lv_out = new IPBValue[] { tot_tmrw_all };
			PBSQL.Select(lp_rtthis, new DBStatement(new DBStatement(new string[] {
				"select count (action_id)    from sr_assigned_to    inner join sr_requests on sr_requests.request_id = sr_assigned_to.request_id    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code       where sr_assigned_to.finalised_ind = 'N'    and convert (char (10),sr_assigned_to.booked_date,111)= ",
				" and sr_data_service.data_group = ",
				" " }, lv_in), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				lv_in, lv_out, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			tot_tmrw_all = (PBLong)lv_out[0];
			lns_graph.tmrw_all = tot_tmrw_all;

			// The two-to-five window runs from graph_date + 2 to graph_date + 5, both at midnight
			// with no time part, compared inclusively. For graph_date 2024/03/15 that is 03/17
			// 00:00 through 03/20 00:00.
			tmrw_start = PBSystemFunctions.DateTime((PBAny)PBSystemFunctions.RelativeDate(PBSystemFunctions.Date((PBAny)graph_date), new PBInt(2)));
			tmrw_end = PBSystemFunctions.DateTime((PBAny)PBSystemFunctions.RelativeDate(PBSystemFunctions.Date((PBAny)graph_date), new PBInt(5)));

			// Counts open assignments for the user with booked_date from tmrw_start to tmrw_end,
			// both ends inclusive.
			lv_in = new IPBValue[] { lc_user_id, tmrw_start, tmrw_end, ls_data_code };
			lv_out = new IPBValue[] { tot_twofive_my };
			PBSQL.Select(lp_rtthis, new DBStatement(new DBStatement(new string[] {
				"select count (action_id)    from sr_assigned_to    inner join sr_requests on sr_requests.request_id = sr_assigned_to.request_id    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code    where sr_assigned_to.responsible_code = ",
				"    and sr_assigned_to.finalised_ind = 'N'    and sr_assigned_to.booked_date >= ",
				" and sr_assigned_to.booked_date <= ",
				" and sr_data_service.data_group = ",
				" " }, lv_in), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				lv_in, lv_out, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			tot_twofive_my = (PBLong)lv_out[0];
			lns_graph.twofive_my = tot_twofive_my;

			// The same two-to-five count for the whole data group; lv_in drops the responsible
			// code, so it has three values.
			lv_in = new IPBValue[] { tmrw_start, tmrw_end, ls_data_code };
			lv_out = new IPBValue[] { tot_twofive_all };
			PBSQL.Select(lp_rtthis, new DBStatement(new DBStatement(new string[] {
				"select count (action_id)    from sr_assigned_to    inner join sr_requests on sr_requests.request_id = sr_assigned_to.request_id    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code       where sr_assigned_to.finalised_ind = 'N'    and sr_assigned_to.booked_date >= ",
				" and sr_assigned_to.booked_date <= ",
				" and sr_data_service.data_group = ",
				" " }, lv_in), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				lv_in, lv_out, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			tot_twofive_all = (PBLong)lv_out[0];
			lns_graph.twofive_all = tot_twofive_all;

			// tmrw_start is reused as the start of the six-plus window, graph_date + 6 at
			// midnight. Both the "my" and the "all" counts use >= on this date.
			tmrw_start = PBSystemFunctions.DateTime((PBAny)PBSystemFunctions.RelativeDate(PBSystemFunctions.Date((PBAny)graph_date), new PBInt(6)));

			// The six-plus window has no upper bound, so every open booking from graph_date + 6
			// onward is counted.
			lv_in = new IPBValue[] { lc_user_id, tmrw_start, ls_data_code };
			lv_out = new IPBValue[] { tot_sixplus_my };
			PBSQL.Select(lp_rtthis, new DBStatement(new DBStatement(new string[] {
				"select count (action_id)    from sr_assigned_to    inner join sr_requests on sr_requests.request_id = sr_assigned_to.request_id    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code    where sr_assigned_to.responsible_code = ",
				"    and sr_assigned_to.finalised_ind = 'N'    and sr_assigned_to.booked_date >= ",
				" and sr_data_service.data_group = ",
				" " }, lv_in), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				lv_in, lv_out, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			tot_sixplus_my = (PBLong)lv_out[0];
			lns_graph.sixplus_my = tot_sixplus_my;

			// The group-wide six-plus count, bound with only the start date and the data code.
			lv_in = new IPBValue[] { tmrw_start, ls_data_code };
			lv_out = new IPBValue[] { tot_sixplus_all };
			PBSQL.Select(lp_rtthis, new DBStatement(new DBStatement(new string[] {
				"select count (action_id)    from sr_assigned_to    inner join sr_requests on sr_requests.request_id = sr_assigned_to.request_id    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code    and sr_requests.request_code = sr_data_service.request_code       where sr_assigned_to.finalised_ind = 'N'    and sr_assigned_to.booked_date >= ",
				" and sr_data_service.data_group = ",
				" " }, lv_in), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
				lv_in, lv_out, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			tot_sixplus_all = (PBLong)lv_out[0];
			lns_graph.sixplus_all = tot_sixplus_all;
		}
		// Pos returns 0 when "database" does not appear in ws_message. ws_message comes only from
		// the login check, on both paths.
		ll_count1 = PBSystemFunctions.Pos(ws_message, new PBString("database"));
		if ((bool)(ll_count1 == (PBLong)new PBInt(0))) {
			// PBSQL.Stop runs on the application's sqlca whenever the login message lacks
			// "database". This includes a failed login, where no queries ran.
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// The same object is returned on every path. After a failed login, only ws_status and
		// ws_message were set by this method.
		return lns_graph;
	}
}
