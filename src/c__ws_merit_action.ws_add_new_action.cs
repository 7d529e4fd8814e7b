/*
 * Adds a manual action to a service request for a web-service caller and returns a status string.
 * After the caller's credentials are checked, it finds the caller's responsible code and reads the
 * request's service, request and function codes. It then takes response timing, calendar and
 * priority settings from an action profile row, the function's override row or the request type's
 * defaults; which one depends on the override flag and on whether a matching profile exists. Next
 * it takes a new action id and position number, clears any row already at that position in
 * sr_req_manual_act and inserts the new row. Finally it passes the same id and position to
 * f_create_new_action and returns that function's string. All database work goes through the
 * application's shared sqlca transaction, whose AutoCommit flag the method switches off and on
 * along the way.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_action : PBNonVisualObject {// 'ws_merit_action'.PBNonVisualObject
	// Methods.
	[PBFunctionAttribute(@"ws_add_new_action", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString ws_add_new_action(PBString user_id, PBString password, PBLong request_id, PBString action_reqd_code, PBDateTime due_date, PBString reason, PBString send_email, PBString officer) {
		PBLong ids_status = PBLong.DefaultValue;
		PBLong act_count = PBLong.DefaultValue;
		PBLong pos_days = PBLong.DefaultValue;
		PBLong pos_hours = PBLong.DefaultValue;
		PBLong pos_mins = PBLong.DefaultValue;
		PBLong ll_posn = PBLong.DefaultValue;
		PBLong ll_act = PBLong.DefaultValue;
		PBLong ll_inc_ias = PBLong.DefaultValue;
		PBLong ll_err = PBLong.DefaultValue;
		PBString message_string = PBString.DefaultValue;
		PBString new_service = PBString.DefaultValue;
		PBString new_request = PBString.DefaultValue;
		PBString new_function = PBString.DefaultValue;
		PBString clnt_resp = PBString.DefaultValue;
		PBString ls_assign = PBString.DefaultValue;
		PBString act_inc_sat = PBString.DefaultValue;
		PBString act_inc_sun = PBString.DefaultValue;
		PBString act_inc_hols = PBString.DefaultValue;
		PBString act_inc_shols = PBString.DefaultValue;
		PBString weekend_ind = PBString.DefaultValue;
		PBString cal_code = PBString.DefaultValue;
		PBString action_format = PBString.DefaultValue;
		PBString priority_code = PBString.DefaultValue;
		PBString notify_client = PBString.DefaultValue;
		PBString ls_notify = PBString.DefaultValue;
		PBString result = PBString.DefaultValue;
		PBString ls_error = PBString.DefaultValue;
		PBBoolean create = PBBoolean.DefaultValue;
		PBDateTime ldt_d = PBDateTime.DefaultValue;
		PBDateTime clnt_date = PBDateTime.DefaultValue;
		PBDateTime ldt_resp_stamp = PBDateTime.DefaultValue;
		c__login_result local__login_result = null;
		DBStatement P_Statement = null;
		DBStatement P_Statement_1 = null;
		DBStatement P_Statement_3 = null;
		DBStatement P_Statement_11 = null;
		DBStatement P_Statement_12 = null;
		DBStatement P_Statement_14 = null;
		// P_Into is rebuilt for each query. After each Select, the results are read back from this
		// array by position, not from the locals that were placed in it.
		IPBValue[] P_Into = null;

		local__login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// The login check's result object is cloned, and its validated, ws_status and ws_message
		// fields are unpacked.
		local__login_result = PBSystemFunctions.PBClone(global::c__f_check_login.f_check_login(user_id, password));
		create = local__login_result.validated;
		ids_status = local__login_result.ws_status;
		message_string = local__login_result.ws_message;
		// An unvalidated caller gets the login message back at once, and no database work is done.
		if (create == new PBBoolean(false)) {
			return message_string;
		}

		{ // BEGIN Select...Into (1 attributes)
			// Both sides are upper-cased, so the user id matches sr_responsible regardless of
			// case. The responsible code found here is stored as both responsible_code and
			// created_by on the new row.
			P_Statement = new DBStatement(new DBStatement(new string[] {@"select responsible_code     from sr_responsible    where upper (user_id)= upper (", @")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
			P_Into = new IPBValue[] {ls_assign};
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, P_Statement, new IPBValue[] {user_id}, P_Into, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_assign = (PBString)P_Into[0];
		} // END Select...Into (1 attributes)

		// "D" is the action_format used unless a matching sr_req_profile row supplies its own
		// value.
		action_format = new PBString(@"D");
		// Today's date combined with the current time becomes created_on.
		ldt_d = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
		clnt_resp = ls_assign;
		ldt_resp_stamp.SetNull();
		// The time part of due_date is dropped here. A due_date at 14:30 on some day becomes that
		// day at 00:00:00 for response_date, while response_time later receives the full due_date.
		clnt_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(due_date), PBSystemFunctions.Time(new PBString(@"00:00:00")));
		// This empty string is written to both acknowledge_code and after_pos_no_outcome.
		ls_notify = new PBString(@"");
		{ // BEGIN Select...Into (3 attributes)
			P_Statement_1 = new DBStatement(new DBStatement(new string[] {@"select service_code,request_code,function_code     from sr_requests    where request_id = ", @" "}, new IPBValue[] {request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
			P_Into = new IPBValue[] {new_service, new_request, new_function};
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, P_Statement_1, new IPBValue[] {request_id}, P_Into, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			new_service = (PBString)P_Into[0];
			new_request = (PBString)P_Into[1];
			new_function = (PBString)P_Into[2];
		} // END Select...Into (3 attributes)

		// A request with no function code (null or empty) is treated as override flag "N" without
		// reading sr_request_fncts.
		if (PBSystemFunctions.IsNull(new_function) | new_function == new PBString(@"")) {
			result = new PBString(@"N");
		} else {
			{ // BEGIN Select...Into (12 attributes)
				// oride_ind is read into result, which from here on acts as the override flag. The
				// timing and flag columns from this row stay in effect unless a later branch
				// replaces them.
				P_Statement = new DBStatement(new DBStatement(new string[] {@"select oride_ind,normal_response,normal_hours,normal_mins,include_sat,   include_sun,include_hols,include_shols,weekend_ind,cal_code,   priority_code,notify_client     from sr_request_fncts    where service_code = ", @"    and request_code = ", @"    and function_code = ", @" "}, new IPBValue[] {new_service, new_request, new_function}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
				P_Into = new IPBValue[] {result, pos_days, pos_hours, pos_mins, act_inc_sat, act_inc_sun, act_inc_hols, act_inc_shols, weekend_ind, cal_code, priority_code, notify_client};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, P_Statement, new IPBValue[] {new_service, new_request, new_function}, P_Into, new PBDataType[] {PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				result = (PBString)P_Into[0];
				pos_days = (PBLong)P_Into[1];
				pos_hours = (PBLong)P_Into[2];
				pos_mins = (PBLong)P_Into[3];
				act_inc_sat = (PBString)P_Into[4];
				act_inc_sun = (PBString)P_Into[5];
				act_inc_hols = (PBString)P_Into[6];
				act_inc_shols = (PBString)P_Into[7];
				weekend_ind = (PBString)P_Into[8];
				cal_code = (PBString)P_Into[9];
				priority_code = (PBString)P_Into[10];
				notify_client = (PBString)P_Into[11];
			} // END Select...Into (12 attributes)

			// A missing or empty override flag falls back to "N", so later branches see "N" rather
			// than null.
			if (PBSystemFunctions.IsNull(result) | result == new PBString(@"")) {
				result = new PBString(@"N");
			}
		}

		// The number of action profiles for this action code decides whether a profile row is
		// loaded below. With flag "N" the count covers profiles with a blank or null function
		// code. For any other flag it covers profiles for this exact function.
		if (result == new PBString(@"N")) {
			{ // BEGIN Select...Into (1 attributes)
				P_Statement_3 = new DBStatement(new DBStatement(new string[] {@"select count (*)    from sr_req_profile    where service_code = ", @"    and request_code = ", @"    and (function_code is null or function_code = '' or function_code = ' ')   and assign_code = ", @" "}, new IPBValue[] {new_service, new_request, action_reqd_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
				P_Into = new IPBValue[] {act_count};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, P_Statement_3, new IPBValue[] {new_service, new_request, action_reqd_code}, P_Into, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				act_count = (PBLong)P_Into[0];
			} // END Select...Into (1 attributes)
		} else {
			{ // BEGIN Select...Into (1 attributes)
				P_Statement_14 = new DBStatement(new DBStatement(new string[] {@"select count (*)    from sr_req_profile    where service_code = ", @"    and request_code = ", @"    and function_code = ", @"    and assign_code = ", @" "}, new IPBValue[] {new_service, new_request, new_function, action_reqd_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
				P_Into = new IPBValue[] {act_count};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, P_Statement_14, new IPBValue[] {new_service, new_request, new_function, action_reqd_code}, P_Into, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				act_count = (PBLong)P_Into[0];
			} // END Select...Into (1 attributes)
		}

		// With flag "N" and at least one profile, timing, flags, action_format and notify_client
		// come from the function-less profile.
		if (act_count > new PBInt(0) & result == new PBString(@"N")) {
			{ // BEGIN Select...Into (12 attributes)
				P_Statement_11 = new DBStatement(new DBStatement(new string[] {@"select response_days,response_hrs,response_mins,include_sat,   include_sun,include_hols,include_shols,weekend_ind,cal_code,action_format,   priority_code,notify_client     from sr_req_profile    where service_code = ", @"    and request_code = ", @"    and (function_code is null or function_code = '' or function_code = ' ')   and assign_code = ", @" "}, new IPBValue[] {new_service, new_request, action_reqd_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
				P_Into = new IPBValue[] {pos_days, pos_hours, pos_mins, act_inc_sat, act_inc_sun, act_inc_hols, act_inc_shols, weekend_ind, cal_code, action_format, priority_code, notify_client};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, P_Statement_11, new IPBValue[] {new_service, new_request, action_reqd_code}, P_Into, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				pos_days = (PBLong)P_Into[0];
				pos_hours = (PBLong)P_Into[1];
				pos_mins = (PBLong)P_Into[2];
				act_inc_sat = (PBString)P_Into[3];
				act_inc_sun = (PBString)P_Into[4];
				act_inc_hols = (PBString)P_Into[5];
				act_inc_shols = (PBString)P_Into[6];
				weekend_ind = (PBString)P_Into[7];
				cal_code = (PBString)P_Into[8];
				action_format = (PBString)P_Into[9];
				priority_code = (PBString)P_Into[10];
				notify_client = (PBString)P_Into[11];
			} // END Select...Into (12 attributes)
		} else {
			// With flag "Y" and at least one profile, the same columns come from the profile for
			// this exact function. With flag "Y" and no profile, nothing is reloaded, and the
			// values read from sr_request_fncts are kept.
			if (act_count > new PBInt(0) & result == new PBString(@"Y")) {
				{ // BEGIN Select...Into (12 attributes)
					P_Statement_12 = new DBStatement(new DBStatement(new string[] {@"select response_days,response_hrs,response_mins,include_sat,   include_sun,include_hols,include_shols,weekend_ind,cal_code,action_format,   priority_code,notify_client     from sr_req_profile    where service_code = ", @"    and request_code = ", @"    and function_code = ", @"    and assign_code = ", @" "}, new IPBValue[] {new_service, new_request, new_function, action_reqd_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
					P_Into = new IPBValue[] {pos_days, pos_hours, pos_mins, act_inc_sat, act_inc_sun, act_inc_hols, act_inc_shols, weekend_ind, cal_code, action_format, priority_code, notify_client};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, P_Statement_12, new IPBValue[] {new_service, new_request, new_function, action_reqd_code}, P_Into, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					pos_days = (PBLong)P_Into[0];
					pos_hours = (PBLong)P_Into[1];
					pos_mins = (PBLong)P_Into[2];
					act_inc_sat = (PBString)P_Into[3];
					act_inc_sun = (PBString)P_Into[4];
					act_inc_hols = (PBString)P_Into[5];
					act_inc_shols = (PBString)P_Into[6];
					weekend_ind = (PBString)P_Into[7];
					cal_code = (PBString)P_Into[8];
					action_format = (PBString)P_Into[9];
					priority_code = (PBString)P_Into[10];
					notify_client = (PBString)P_Into[11];
				} // END Select...Into (12 attributes)
			} else {
				// With flag "N" and no profile, the request type's defaults apply. This query sets
				// neither action_format nor notify_client, so those keep their earlier values.
				// With a flag other than "Y" or "N", every branch is skipped and the override-row
				// values stand.
				if (result == new PBString(@"N")) {
					{ // BEGIN Select...Into (10 attributes)
						P_Statement = new DBStatement(new DBStatement(new string[] {@"select normal_response,normal_hours,normal_mins,include_sat,   include_sun,include_hols,include_shols,weekend_ind,cal_code,   priority_code     from sr_request_types    where service_code = ", @"    and request_code = ", @" "}, new IPBValue[] {new_service, new_request}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
						P_Into = new IPBValue[] {pos_days, pos_hours, pos_mins, act_inc_sat, act_inc_sun, act_inc_hols, act_inc_shols, weekend_ind, cal_code, priority_code};
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, P_Statement, new IPBValue[] {new_service, new_request}, P_Into, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						pos_days = (PBLong)P_Into[0];
						pos_hours = (PBLong)P_Into[1];
						pos_mins = (PBLong)P_Into[2];
						act_inc_sat = (PBString)P_Into[3];
						act_inc_sun = (PBString)P_Into[4];
						act_inc_hols = (PBString)P_Into[5];
						act_inc_shols = (PBString)P_Into[6];
						weekend_ind = (PBString)P_Into[7];
						cal_code = (PBString)P_Into[8];
						priority_code = (PBString)P_Into[9];
					} // END Select...Into (10 attributes)
				}
			}
		}

		// The action id is fetched here. It is used as action_id in the insert and passed to
		// f_create_new_action and f_rs_set_actn_notes.
		ll_act = c__f_get_action_id.f_get_action_id();

		// The position number depends on the override flag as well as the request's codes. This is
		// the position that is cleared and then written below.
		ll_posn = c__f_get_next_act_position_no.f_get_next_act_position_no(request_id, result, new_service, new_request, new_function);

		ll_err = new PBInt(0);

		ll_inc_ias = new PBInt(0);

		// AutoCommit is switched off so the delete below can be committed or rolled back on its
		// own.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

		{ // BEGIN Select...Into (1 attributes)
			// ll_err holds a row count, not an error code: it is the number of existing manual
			// actions at this request and position.
			P_Statement = new DBStatement(new DBStatement(new string[] {@"select count (*)    from sr_req_manual_act    where request_id = ", @"    and position_no = ", @" "}, new IPBValue[] {request_id, ll_posn}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
			P_Into = new IPBValue[] {ll_err};
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, P_Statement, new IPBValue[] {request_id, ll_posn}, P_Into, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			ll_err = (PBLong)P_Into[0];
		} // END Select...Into (1 attributes)

		if (ll_err > new PBInt(0)) {
			{ // BEGIN Delete
				P_Statement = new DBStatement(new string[] {@"delete from sr_req_manual_act where request_id = ", @"    and position_no = ", @" "}, new IPBValue[] {request_id, ll_posn});
				PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, P_Statement, new IPBValue[] {request_id, ll_posn}, c__traveller.GetCurrentApplication().sqlca);
			} // END Delete

			// The SQLCode from the delete is kept in ll_inc_ias. The insert below checks it.
			ll_inc_ias = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			// SQLCode 0 means the delete succeeded. On any other code the delete is rolled back
			// and ll_inc_ias stays non-zero, so the insert below does not run.
			if (ll_inc_ias == new PBInt(0)) {
				PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
			} else {
				PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}

		// ll_inc_ias is still 0 here when nothing existed at the position, because no delete was
		// attempted.
		if (ll_inc_ias == new PBInt(0)) {
			{ // BEGIN Insert
				// AutoCommit is switched off again because the successful-delete path turned it
				// back on.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				// The 26 bound values and 12 literals fill the 38 columns in order. after_pos_no,
				// in_id_no and after_action_id get 0, and the eight change, skip, fasttrack and
				// reject flags get 'N'. trigger_date and trigger_time both receive ldt_resp_stamp,
				// which was set to null, and create_now is 'Y'.
				P_Statement = new DBStatement(new string[] {@"insert INTO sr_req_manual_act    (request_id,   position_no,   assign_code,   responsible_code,   mail_notify,   priority_code,   response_days,   response_hrs,   response_mins,   response_date,   response_time,   include_sat,   include_sun,   include_hols,   include_shols,   action_format,   notify_client,   acknowledge_code,   weekend_ind,   after_pos_no,   cal_code,   after_pos_no_outcome,   change_booked_date,   change_action_reqd,   change_action_officer,   change_priority,   skip_time_taken,   fasttrack,   allow_reject,   on_reject_ind,   in_id_no,   after_action_id,   action_id,   created_by,   created_on,   trigger_date,   trigger_time,   create_now)   VALUES (", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   0,   ", @",   ", @",   'N',   'N',   'N',   'N',   'N',   'N',   'N',   'N',   0,   0,   ", @",   ", @",   ", @",   ", @",   ", @",   'Y')"}, new IPBValue[] {request_id, ll_posn, action_reqd_code, ls_assign, send_email, priority_code, pos_days, pos_hours, pos_mins, clnt_date, due_date, act_inc_sat, act_inc_sun, act_inc_hols, act_inc_shols, action_format, notify_client, ls_notify, weekend_ind, cal_code, ls_notify, ll_act, clnt_resp, ldt_d, ldt_resp_stamp, ldt_resp_stamp});
				PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, P_Statement, new IPBValue[] {request_id, ll_posn, action_reqd_code, ls_assign, send_email, priority_code, pos_days, pos_hours, pos_mins, clnt_date, due_date, act_inc_sat, act_inc_sun, act_inc_hols, act_inc_shols, action_format, notify_client, ls_notify, weekend_ind, cal_code, ls_notify, ll_act, clnt_resp, ldt_d, ldt_resp_stamp, ldt_resp_stamp}, c__traveller.GetCurrentApplication().sqlca);
			} // END Insert
		}

		// This call runs whether or not the insert above ran. It receives the same action id and
		// position, along with the override flag and codes used to choose them.
		ls_error = c__f_create_new_action.f_create_new_action(officer, result, new_service, new_request, new_function, action_reqd_code, ll_act, request_id, ll_posn, send_email, ls_assign);

		// The result is compared upper-cased, so "success" in any case counts.
		if (PBSystemFunctions.Upper(ls_error) == new PBString(@"SUCCESS")) {
			// Notes are attached only when a non-null, non-empty reason was given and the action
			// was created successfully.
			if (!(PBSystemFunctions.IsNull(reason) | reason == new PBString(@""))) {
				c__f_rs_set_actn_notes.f_rs_set_actn_notes(ll_act, reason, ls_assign);
			}
		}

		// ll_posn is reused here to hold the result of a case-sensitive search of the login
		// message. Pos returns 0 when "database" does not appear. For example, in "no database" it
		// returns 4.
		ll_posn = PBSystemFunctions.Pos(message_string, new PBString(@"database"));
		if (!(ll_posn == new PBInt(0))) {
			// This runs only when the login message mentioned "database", whatever the outcome of
			// the action creation.
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}

		// The caller receives f_create_new_action's string. On the early return above, the caller
		// gets the login message instead.
		return ls_error;
	}
}
