/*
 * Two web-service calls on the merit request object. Each checks the caller's credentials through
 * f_check_login before doing anything else. ws_get_previous_actions connects a second transaction
 * that copies the application's sqlca settings. It then walks finalised assignment rows for one
 * request with a cursor on sqlca, and runs name lookups for each row on the second transaction.
 * ws_get_next_request_id hands back a newly issued request number as text. Both calls disconnect
 * sqlca afterwards unless the login message contains "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_request : PBNonVisualObject {
	/// <summary>
	/// Builds a list of finalised actions for request_id, each with its times, officer name, reason
	/// name and outcome name. On failed login it returns only the login's status and message.
	/// </summary>
	[PBFunction("ws_get_previous_actions", PBModifier.Public, PBFunctionType.Other)]
	public virtual c__previous_action_list ws_get_previous_actions(PBString user_id, PBString password, PBLong request_id) {
		PBLong al_count = 0;
		PBLong ll_action_id = 0;
		PBLong ll_err_num = 0;
		PBLong ll_idx = 0;
		PBString ls_confirm = PBString.DefaultValue;
		PBString ls_outcome_code = PBString.DefaultValue;
		PBString ls_outcome_name = PBString.DefaultValue;
		PBString ls_reason_assigned = PBString.DefaultValue;
		PBString ls_reason_assigned_name = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_responsible_name = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_temp = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBDateTime ldt_finalised = PBDateTime.DefaultValue;
		PBDateTime ldt_time = PBDateTime.DefaultValue;
		PBTransaction ltraa_sqlca = null;
		// Fresh result objects for each call; the login result is replaced below by a clone of
		// f_check_login's result.
		c__login_result ln_result = (c__login_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__previous_action_list ln_previous_actions = (c__previous_action_list)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__previous_action_list));
		DBCursor ldbc_act_reqd = null;

		// This function returns a list of previous actions (based on request_id)
		//First check the login
		ln_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = ln_result.validated;
		ll_err_num = ln_result.ws_status;
		ls_temp = ln_result.ws_message;
		IPBValue[] __temp_0;
		IPBValue[] __temp_1;
		IPBValue[] __temp_2;
		IPBValue[] __temp_3;
		// Failed login skips all database work, so action_dets stays empty and only the login
		// status and message come back.
		if ((bool)(lb_validated == new PBBoolean(false))) {
			ln_previous_actions.ws_status = ll_err_num;
			ln_previous_actions.ws_message = ls_temp;
		
		}
		else {
			// A second transaction with sqlca's connection settings is connected here; the per-row
			// lookups run on it so they don't disturb the cursor or the SQLCode the loop tests.
			ltraa_sqlca = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
			ltraa_sqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			ltraa_sqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			ltraa_sqlca.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			ltraa_sqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			PBSQL.Start(PBSession.CurrentSession.rtthis, ltraa_sqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);
			
			// request_id is bound as a parameter, and only rows with finalised_ind 'Y' are read.
			ldbc_act_reqd = new DBCursor("__DBVARPrefix_c1", new string[] {"select action_id,responsible_code,reason_assigned,outcome_code,outcome_time,assign_time    from sr_assigned_to    where request_id = ", "    and finalised_ind = 'Y' "}, new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);		
			if (ldbc_act_reqd == null) {
				ldbc_act_reqd = new DBCursor("__DBVARPrefix_c1", new string[] {"select action_id,responsible_code,reason_assigned,outcome_code,outcome_time,assign_time    from sr_assigned_to    where request_id = ", "    and finalised_ind = 'Y' "}, new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, ldbc_act_reqd);
			// Fetch first, then test; the loop ends once a fetch leaves sqlca.SQLCode non-zero, at
			// end of rows or on error.
			do {
				// Fetch writes into this array, so the values are copied back into the locals just
				// after.
				__temp_0 = new IPBValue[] {ll_action_id, ls_responsible_code, ls_reason_assigned, ls_outcome_code, ldt_finalised, ldt_time};
				// Types follow the select's column order, so outcome_time lands in ldt_finalised
				// and assign_time in ldt_time.
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, ldbc_act_reqd, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime}, __temp_0);
				ll_action_id = (PBLong)__temp_0[0];
				ls_responsible_code = (PBString)__temp_0[1];
				ls_reason_assigned = (PBString)__temp_0[2];
				ls_outcome_code = (PBString)__temp_0[3];
				ldt_finalised = (PBDateTime)__temp_0[4];
				ldt_time = (PBDateTime)__temp_0[5];
				// Only a successful fetch adds an entry: al_count goes 1, 2, 3…, and each
				// Extend(al_count) call in this block addresses that same new element.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))) {
					//Action_details list
					al_count++;
					((c__action_details)((PBArray)ln_previous_actions.action_dets)[ln_previous_actions.action_dets.Extend((int)(al_count))]).action_id = ll_action_id;
					((c__action_details)((PBArray)ln_previous_actions.action_dets)[ln_previous_actions.action_dets.Extend((int)(al_count))]).assign_datetime = ldt_time;
					((c__action_details)((PBArray)ln_previous_actions.action_dets)[ln_previous_actions.action_dets.Extend((int)(al_count))]).outcome_datetime = ldt_finalised;
					// Reset before the lookup so a responsible_code with no row gives blanks
					// rather than the previous row's names.
					ls_surname = new PBString("");
					ls_confirm = new PBString("");
					__temp_1 = new IPBValue[] {ls_surname, ls_confirm};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {ls_responsible_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_responsible_code}, __temp_1, new PBDataType[] {PBDataType.String, PBDataType.String}, ltraa_sqlca);
					ls_surname = (PBString)__temp_1[0];
					ls_confirm = (PBString)__temp_1[1];
					// Null columns become empty so the concatenation below doesn't produce null.
					if ((bool)PBSystemFunctions.IsNull(ls_surname)) {
						ls_surname = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull(ls_confirm)) {
						ls_confirm = new PBString("");
					}
					// Given names (held in ls_confirm) come first, then the surname; for example,
					// given "Ann" with an empty surname gives "Ann " and trims to "Ann".
					ls_responsible_name = PBSystemFunctions.Trim(ls_confirm + new PBString(" ") + ls_surname);
					((c__action_details)((PBArray)ln_previous_actions.action_dets)[ln_previous_actions.action_dets.Extend((int)(al_count))]).action_officer_name = ls_responsible_name;
					ls_reason_assigned_name = new PBString("");
					__temp_2 = new IPBValue[] {ls_reason_assigned_name};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select assign_name     from view_sr_actn_reqd    where assign_code = ", " "}, new IPBValue[] {ls_reason_assigned}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_reason_assigned}, __temp_2, new PBDataType[] {PBDataType.String}, ltraa_sqlca);
					// If no matching row exists in view_sr_actn_reqd, this keeps the empty value
					// set just before the select.
					ls_reason_assigned_name = (PBString)__temp_2[0];
					((c__action_details)((PBArray)ln_previous_actions.action_dets)[ln_previous_actions.action_dets.Extend((int)(al_count))]).reason_assigned_name = ls_reason_assigned_name;
					// Reset for the same reason as the surname fields above.
					ls_outcome_name = new PBString("");
					__temp_3 = new IPBValue[] {ls_outcome_name};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select action_name     from view_sr_actn_comp    where action_code = ", " "}, new IPBValue[] {ls_outcome_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_outcome_code}, __temp_3, new PBDataType[] {PBDataType.String}, ltraa_sqlca);
					// As with the reason name, a missing view_sr_actn_comp row leaves the empty
					// value in place.
					ls_outcome_name = (PBString)__temp_3[0];
					((c__action_details)((PBArray)ln_previous_actions.action_dets)[ln_previous_actions.action_dets.Extend((int)(al_count))]).outcome_name = ls_outcome_name;
				}
			} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)));

			// The cursor is closed once the loop has stopped, whether at end of rows or on error.
			PBSQL.Close(PBSession.CurrentSession.rtthis, ldbc_act_reqd);
			
			// Pos gives 0 when the login message has no "database", and only then is the
			// application's sqlca disconnected.
			ll_idx = PBSystemFunctions.Pos(ls_temp, new PBString("database"));
			if ((bool)(ll_idx == new PBInt(0))) {
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// The second transaction is disconnected on every successful-login path.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, ltraa_sqlca);
		
		}
		return ln_previous_actions;
	}

	/// <summary>
	/// Returns a new request number as text in ws_message; on failed login it returns status -1
	/// with the login message.
	/// </summary>
	[PBFunction("ws_get_next_request_id", PBModifier.Public, PBFunctionType.Other)]
	public virtual c__ws_result ws_get_next_request_id(PBString user_id, PBString password) {
		PBLong ll_err_num = 0;
		PBLong ll_request_id = 0;
		PBLong ll_idx = 0;
		PBString ls_temp = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		c__login_result ln_result = (c__login_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__ws_result ln_req_id = (c__ws_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__ws_result));


		// This function returns the next request id for new traveller request
		//First check the login
		ln_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = ln_result.validated;
		ll_err_num = ln_result.ws_status;
		ls_temp = ln_result.ws_message;
		if ((bool)(lb_validated == new PBBoolean(false))) {
			// Status is set to -1 here, not copied from the login result.
			ln_req_id.ws_status = new PBInt(-1);
			ln_req_id.ws_message = ls_temp;
		}
		else {
			// The number comes from f_rs_set_next_no, and ws_status keeps its default on this
			// path.
			ll_request_id = c__f_rs_set_next_no.f_rs_set_next_no();
			ln_req_id.ws_message = PBSystemFunctions.String(ll_request_id);
		}
		// Unlike ws_get_previous_actions, this check runs after both branches, so sqlca is stopped
		// even when login fails, provided the message lacks "database".
		ll_idx = PBSystemFunctions.Pos(ls_temp, new PBString("database"));
		if ((bool)(ll_idx == new PBInt(0))) {
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return ln_req_id;
	}

}
