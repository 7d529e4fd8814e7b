/*
 * Builds a summary of every unfinalised action assigned to one officer, for a web service call
 * that first checks the caller's login. After login passes, it opens a second transaction lt_app
 * with the connection settings of the application's sqlca, checks that the officer code exists,
 * then walks a cursor on sqlca over sr_assigned_to. For each fetched action it fills a
 * c__action_details record, resolves codes to display names, gathers the action's comment history
 * through lt_app, and appends the record to the summary. Only sqlca.SQLCode drives the outer
 * cursor loop, so every per-row lookup runs on lt_app instead. lt_app is disconnected before
 * returning, and sqlca is disconnected unless the login message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject {
/// <summary>
/// Returns a c__officer_action_sum whose action_det array gets one entry per open action of
/// officer_code. The method sets ws_status and ws_message only on two paths: a failed login copies
/// them from the login result, and an unknown officer code gives -1 with "Invalid Officer Code".
/// When the officer has no open actions, no entries are added. A database error on the action fetch
/// ends the loop the same way as running out of rows.
/// </summary>
[PBFunctionAttribute("ws_get_officer_actions", PBModifier.None, PBFunctionType.Function )]
public virtual c__officer_action_sum ws_get_officer_actions (PBString user_id, PBString password, PBString officer_code) { 
	// ll_actions counts the fetched actions and is the figure handed to Extend when each record is
	// stored. The other locals receive fetched columns and are reused across rows, so any local
	// not reassigned on a row keeps the previous row's value.
	PBLong ll_actions = PBLong.DefaultValue;
	PBLong ll_request_id = PBLong.DefaultValue;
	PBLong ll_status = PBLong.DefaultValue;
	PBLong ll_pos_no = PBLong.DefaultValue;
	PBLong ll_after_pos_no = PBLong.DefaultValue;
	PBLong ll_func_pos = PBLong.DefaultValue;
	PBLong ll_action = PBLong.DefaultValue;
	PBLong ll_comment_status = PBLong.DefaultValue;
	PBString ls_name = PBString.DefaultValue;
	PBString ls_resp = PBString.DefaultValue;
	PBString ls_outcome = PBString.DefaultValue;
	PBString ls_reason = PBString.DefaultValue;
	PBString ls_comments = PBString.DefaultValue;
	PBString ls_service = PBString.DefaultValue;
	PBString ls_comment_txt = PBString.DefaultValue;
	PBString ls_owner = PBString.DefaultValue;
	PBString ls_finalised = PBString.DefaultValue;
	PBString ls_in_time = PBString.DefaultValue;
	PBString ls_div = PBString.DefaultValue;
	PBString ls_dep = PBString.DefaultValue;
	PBString ls_div_name = PBString.DefaultValue;
	PBString ls_dep_name = PBString.DefaultValue;
	PBString ls_rtn = PBString.DefaultValue;
	PBString ls_status = PBString.DefaultValue;
	PBString ls_priority = PBString.DefaultValue;
	PBString ls_priority_name = PBString.DefaultValue;
	PBString ls_escalated_ind = PBString.DefaultValue;
	PBString ls_comment_by = PBString.DefaultValue;
	PBString ls_action_key = PBString.DefaultValue;
	PBString ls_skip_time_taken = PBString.DefaultValue;
	PBString ls_request = PBString.DefaultValue;
	PBString ls_funct = PBString.DefaultValue;
	PBString ls_change_due_date = PBString.DefaultValue;
	PBString ls_change_action_reqd = PBString.DefaultValue;
	PBString ls_change_action_officer = PBString.DefaultValue;
	PBString ls_change_priority = PBString.DefaultValue;
	PBString ls_action_format = PBString.DefaultValue;
	PBString ls_message = PBString.DefaultValue;
	PBString ls_outcome_name = PBString.DefaultValue;
	PBString ls_assign_name = PBString.DefaultValue;
	PBString ls_status_name = PBString.DefaultValue;
	PBString ls_service_name = PBString.DefaultValue;
	PBString ls_request_name = PBString.DefaultValue;
	PBString ls_funct_name = PBString.DefaultValue;
	PBString ls_surname = PBString.DefaultValue;
	PBString ls_given = PBString.DefaultValue;
	PBBoolean lb_validated = PBBoolean.DefaultValue;
	PBDate ld_date = PBDate.DefaultValue;
	PBTime lt_time = PBTime.DefaultValue;
	PBDateTime ldt_key_date = PBDateTime.DefaultValue;
	PBDateTime ldt_key_time = PBDateTime.DefaultValue;
	PBDateTime ld_assign = PBDateTime.DefaultValue;
	PBDateTime ld_outcome = PBDateTime.DefaultValue;
	PBDateTime ld_due = PBDateTime.DefaultValue;
	// ls_action_sum is the single result object. lds_action_details is replaced by a new instance
	// for every fetched action, so later rows never change a record object that was already
	// stored.
	c__officer_action_sum ls_action_sum = (c__officer_action_sum)this.CreateInstance(typeof(c__officer_action_sum));
	c__action_details lds_action_details = (c__action_details)this.CreateInstance(typeof(c__action_details));
	c__login_result lc_login_result= (c__login_result)this.CreateInstance(typeof(c__login_result));
	PBTransaction lt_app = null;
	Sybase.PowerBuilder.DB.DBCursor lc_action_cursor = null;
	Sybase.PowerBuilder.DB.DBCursor lc_comment_cursor = null;

					// The login result is read only through its validated, ws_status and
					// ws_message fields. ls_message is also kept for the final check at the end of
					// the method, which decides whether sqlca is disconnected.
					lc_login_result =PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
					lb_validated = lc_login_result.validated;
					ll_status = lc_login_result.ws_status;
					ls_message = lc_login_result.ws_message;
					// On a failed login no database work is done here. The status and message from
					// the check go straight to the caller, and control falls through to the sqlca
					// disconnect check at the end.
					if ((bool) (lb_validated == new PBBoolean(false))) 
					{ 
					  ls_action_sum.ws_status = ll_status;
					  ls_action_sum.ws_message = ls_message;
					} 
					else
					{
				// lt_app copies only DBMS, Database, ServerName and DBParm from sqlca before
				// connecting. It carries the name lookups and the comment cursor, so their
				// not-found or error codes land in lt_app.SQLCode. They cannot end the action
				// loop, whose exit test reads sqlca.SQLCode.
				lt_app = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
				lt_app.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
				lt_app.Database = c__traveller.GetCurrentApplication().sqlca.Database;
				lt_app.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
				lt_app.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
				// Connects lt_app using the application's FreeDBLibraries setting. Every later
				// lookup depends on this connection, and it is stopped both on the invalid-officer
				// return and on the normal exit.
				Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lt_app, c__traveller.GetCurrentApplication().FreeDBLibraries);
				// Embedded SQL here passes host variables in IPBValue arrays. The select writes
				// its outputs into the array, and the casts after each call read them back into
				// the locals. The same pattern repeats for every select and fetch below.
				Sybase.PowerBuilder.IPBValue[] p0 = {ls_name};
				// The officer check runs on sqlca, and any nonzero SQLCode (row not found or a
				// database error) is reported as an invalid officer code. The early return stops
				// lt_app, and sqlca as at the end of the method.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select responsible_code     from sr_responsible    where responsible_code = ","    order by surname,given_names "}, new Sybase.PowerBuilder.IPBValue[]{officer_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{officer_code}, p0, new Sybase.PowerBuilder.PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				// ls_name holds the officer code only for this check. The officer-name lookup
				// inside the loop writes a surname into it before it is read again.
				ls_name = (PBString)p0[0];
				if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))) 
				{ 
					ls_action_sum.ws_message = new PBString("Invalid Officer Code");
					ls_action_sum.ws_status = (PBLong)new PBInt(-1);
					Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lt_app);
					if ((bool) (PBSystemFunctions.Pos(ls_message, new PBString("database")) == (PBLong)new PBInt(0))) 
					{ 
						Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					} 
					return ls_action_sum;
				}
				// The counter starts at zero for each call, so it equals the number of records
				// stored so far as the loop runs.
				ll_actions = (PBLong)new PBInt(0); 
				// Selects the officer's actions whose finalised_ind is not 'Y'. Under standard SQL
				// comparison, a row with a null finalised_ind does not satisfy <> 'Y' and is left
				// out too. The cursor runs on sqlca, which the loop's exit test reads.
				lc_action_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c6",new string[]{"   select action_id,request_id,responsible_code,assign_time,outcome_time,booked_time,position_no,after_pos_no,   outcome_code,reason_assigned,status_code,finalised_ind,in_time_ind,priority_code,   skip_time_taken,change_booked_date,change_action_reqd,change_action_officer,change_priority,   div_code,dep_code,escalated_ind,action_format    from sr_assigned_to    where responsible_code = "," and finalised_ind <> 'Y' "}, new Sybase.PowerBuilder.IPBValue[]{officer_code}, c__traveller.GetCurrentApplication().sqlca); 
				if (lc_action_cursor == null)
				{
					lc_action_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c6",new string[]{"   select action_id,request_id,responsible_code,assign_time,outcome_time,booked_time,position_no,after_pos_no,   outcome_code,reason_assigned,status_code,finalised_ind,in_time_ind,priority_code,   skip_time_taken,change_booked_date,change_action_reqd,change_action_officer,change_priority,   div_code,dep_code,escalated_ind,action_format    from sr_assigned_to    where responsible_code = "," and finalised_ind <> 'Y' "}, new Sybase.PowerBuilder.IPBValue[]{officer_code}, c__traveller.GetCurrentApplication().sqlca); 
				}
				Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_action_cursor);
				// The do-while body always runs once, so the first fetch happens before any
				// SQLCode test. The body does its work only when that fetch set SQLCode to 0, and
				// the bottom test leaves the loop on the first nonzero code, whether that is end
				// of rows or an error.
				do { 
				// The 23 host variables must stay in the cursor's column order, and the fetch's
				// type list must match them position by position. For example, position 3 is
				// responsible_code into ls_owner as a string, and position 6 is booked_time into
				// ld_due as a datetime.
				Sybase.PowerBuilder.IPBValue[] p1 = {ll_action, ll_request_id, ls_owner, ld_assign, ld_outcome, ld_due, ll_pos_no, ll_after_pos_no, ls_outcome, ls_reason, ls_status, ls_finalised, ls_in_time, ls_priority, ls_skip_time_taken, ls_change_due_date, ls_change_action_reqd, ls_change_action_officer, ls_change_priority, ls_div, ls_dep, ls_escalated_ind, ls_action_format};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_action_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, p1);
				ll_action = (PBLong)p1[0];
				ll_request_id = (PBLong)p1[1];
				ls_owner = (PBString)p1[2];
				ld_assign = (PBDateTime)p1[3];
				ld_outcome = (PBDateTime)p1[4];
				ld_due = (PBDateTime)p1[5];
				ll_pos_no = (PBLong)p1[6];
				ll_after_pos_no = (PBLong)p1[7];
				ls_outcome = (PBString)p1[8];
				ls_reason = (PBString)p1[9];
				ls_status = (PBString)p1[10];
				ls_finalised = (PBString)p1[11];
				ls_in_time = (PBString)p1[12];
				ls_priority = (PBString)p1[13];
				ls_skip_time_taken = (PBString)p1[14];
				ls_change_due_date = (PBString)p1[15];
				ls_change_action_reqd = (PBString)p1[16];
				ls_change_action_officer = (PBString)p1[17];
				ls_change_priority = (PBString)p1[18];
				ls_div = (PBString)p1[19];
				ls_dep = (PBString)p1[20];
				ls_escalated_ind = (PBString)p1[21];
				ls_action_format = (PBString)p1[22];
				// Only a successful fetch counts as an action, so ll_actions always equals the
				// number of records appended.
				if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) 
				{ 
					ll_actions ++;
							lds_action_details = (c__action_details)this.CreateInstance(typeof(c__action_details));
							lds_action_details.action_id = ll_action;
							lds_action_details.request_id = ll_request_id;
							lds_action_details.action_officer_code = ls_owner;
							lds_action_details.outcome_code = ls_outcome;
							lds_action_details.reason_assigned = ls_reason;
							lds_action_details.assign_datetime = ld_assign;
							lds_action_details.outcome_datetime = ld_outcome;
							lds_action_details.due_datetime = ld_due;
							lds_action_details.finalised_ind = ls_finalised;
							lds_action_details.status_code = ls_status;
							lds_action_details.priority_code = ls_priority;
							lds_action_details.position_no = ll_pos_no;
							lds_action_details.after_pos_no = ll_after_pos_no;
							lds_action_details.in_time_ind = ls_in_time;
							lds_action_details.division_code = ls_div;
							lds_action_details.department_code = ls_dep;
							lds_action_details.change_due_date = ls_change_due_date;
							lds_action_details.change_action_reqd = ls_change_action_reqd;
							lds_action_details.change_action_officer = ls_change_action_officer;
							lds_action_details.change_priority = ls_change_priority;
							lds_action_details.skip_time_taken = ls_skip_time_taken;
							lds_action_details.action_format = ls_action_format;
							// Resolves the owning officer's display name. The select returns
							// surname then given_names, into ls_name and ls_resp, and the name is
							// built as given names, a space and the surname, then trimmed. For
							// instance, null given names and a surname X give " X", which is
							// trimmed to "X". If no sr_responsible row is found,
							// action_officer_name is not assigned.
							Sybase.PowerBuilder.IPBValue[] p2 = {ls_name, ls_resp};
							Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select surname,given_names     from sr_responsible    where responsible_code = "," "}, new Sybase.PowerBuilder.IPBValue[]{ls_owner}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_owner}, p2, new Sybase.PowerBuilder.PBDataType[] {PBDataType.String, PBDataType.String}, lt_app);
							ls_name = (PBString)p2[0];
							ls_resp = (PBString)p2[1];
							if ((bool) (lt_app.SQLCode == (PBLong)new PBInt(0))) 
							{
								// The blanks matter because concatenating a null string in
								// PowerBuilder yields null, which Trim would pass on as the
								// officer name.
								if ((bool) PBSystemFunctions.IsNull(ls_name)) 
								{
									ls_name = new PBString("");
								}
								if ((bool) PBSystemFunctions.IsNull(ls_resp)) 
								{
									ls_resp = new PBString("");
								}
								ls_rtn = PBSystemFunctions.Trim(ls_resp + new PBString(" ") + ls_name);
								lds_action_details.action_officer_name = ls_rtn;
							}
							// Each code-to-name lookup below follows one rule. It runs only when
							// the code is neither null nor empty, and the name is copied into the
							// record only when lt_app.SQLCode is 0. A missing or unknown code
							// therefore leaves that name field unassigned rather than taking a
							// stale value from the reused local.
							if ((bool) (!(PBSystemFunctions.IsNull(ls_priority) | ls_priority == new PBString("")))) 
							{
								Sybase.PowerBuilder.IPBValue[] p3 = {ls_priority_name};
								Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select priority_name     from sr_priority_codes    where priority_code = "," "}, new Sybase.PowerBuilder.IPBValue[]{ls_priority}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_priority}, p3, new Sybase.PowerBuilder.PBDataType[] {PBDataType.String}, lt_app);
								ls_priority_name = (PBString)p3[0];
								if ((bool) (lt_app.SQLCode == (PBLong)new PBInt(0))) 
								{
									lds_action_details.priority = ls_priority_name;
								}
							}
							if ((bool) (!(PBSystemFunctions.IsNull(ls_div) | ls_div == new PBString("")))) 
							{
								Sybase.PowerBuilder.IPBValue[] p4 = {ls_div_name};
								Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select div_name     from sr_div_codes    where div_code = "," "}, new Sybase.PowerBuilder.IPBValue[]{ls_div}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_div}, p4, new Sybase.PowerBuilder.PBDataType[] {PBDataType.String}, lt_app);
								ls_div_name = (PBString)p4[0];
								if ((bool) (lt_app.SQLCode == (PBLong)new PBInt(0))) 
								{
									lds_action_details.division_name = ls_div_name;
								}
							}
							// Department names are keyed by division and department together in
							// sr_dep_codes, so this lookup needs both codes present. A department
							// code without a division gets no name.
							if ((bool) (!(PBSystemFunctions.IsNull(ls_dep) | ls_dep == new PBString("")) & !(PBSystemFunctions.IsNull(ls_div) | ls_div == new PBString("")))) 
							{
								Sybase.PowerBuilder.IPBValue[] p5 = {ls_dep_name};
								Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select dep_name     from sr_dep_codes    where div_code = ","    and dep_code = "," "}, new Sybase.PowerBuilder.IPBValue[]{ls_div, ls_dep}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_div, ls_dep}, p5, new Sybase.PowerBuilder.PBDataType[] {PBDataType.String}, lt_app);
								ls_dep_name = (PBString)p5[0];
								if ((bool) (lt_app.SQLCode == (PBLong)new PBInt(0))) 
								{
									lds_action_details.department_name = ls_dep_name;
								}
							}
							// Outcome codes resolve through view_sr_actn_comp, and the reason
							// assigned resolves through view_sr_actn_reqd, each by its own code
							// column.
							if ((bool) (!(PBSystemFunctions.IsNull(ls_outcome) | ls_outcome == new PBString("")))) 
							{
								Sybase.PowerBuilder.IPBValue[] p6 = {ls_outcome_name};
								Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select action_name     from view_sr_actn_comp    where action_code = "," "}, new Sybase.PowerBuilder.IPBValue[]{ls_outcome}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_outcome}, p6, new Sybase.PowerBuilder.PBDataType[] {PBDataType.String}, lt_app);
								ls_outcome_name = (PBString)p6[0];
								if ((bool) (lt_app.SQLCode == (PBLong)new PBInt(0))) 
								{
									lds_action_details.outcome_name = ls_outcome_name;
								}
							}
							if ((bool) (!(PBSystemFunctions.IsNull(ls_reason) | ls_reason == new PBString("")))) 
							{
								Sybase.PowerBuilder.IPBValue[] p7 = {ls_assign_name};
								Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select assign_name     from view_sr_actn_reqd    where assign_code = "," "}, new Sybase.PowerBuilder.IPBValue[]{ls_reason}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_reason}, p7, new Sybase.PowerBuilder.PBDataType[] {PBDataType.String}, lt_app);
								ls_assign_name = (PBString)p7[0];
								if ((bool) (lt_app.SQLCode == (PBLong)new PBInt(0))) 
								{
									lds_action_details.reason_assigned_name = ls_assign_name;
								}
							}
							if ((bool) (!(PBSystemFunctions.IsNull(ls_status) | ls_status == new PBString("")))) 
							{
								Sybase.PowerBuilder.IPBValue[] p8 = {ls_status_name};
								Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select status_name     from sr_status_types    where status_code = "," "}, new Sybase.PowerBuilder.IPBValue[]{ls_status}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_status}, p8, new Sybase.PowerBuilder.PBDataType[] {PBDataType.String}, lt_app);
								ls_status_name = (PBString)p8[0];
								if ((bool) (lt_app.SQLCode == (PBLong)new PBInt(0))) 
								{
									lds_action_details.status = ls_status_name;
								}
							}
							// The service, request and function codes come from the action's
							// parent request in sr_requests, found by request_id, and are copied
							// straight into the record.
							Sybase.PowerBuilder.IPBValue[] p9 = {ls_service, ls_request, ls_funct};
							Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select service_code,request_code,function_code     from sr_requests    where request_id = "," "}, new Sybase.PowerBuilder.IPBValue[]{ll_request_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ll_request_id}, p9, new Sybase.PowerBuilder.PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, lt_app);
							ls_service = (PBString)p9[0];
							ls_request = (PBString)p9[1];
							ls_funct = (PBString)p9[2];
							lds_action_details.service_code = ls_service;
							lds_action_details.request_code = ls_request;
							lds_action_details.function_code = ls_funct;
							// The three names are reset on every action because they are reused
							// locals. Without the reset, an action whose request or function
							// lookup is skipped would report the previous action's name.
							ls_service_name = new PBString("");
							ls_request_name = new PBString("");
							ls_funct_name = new PBString("");
							// The names form a chain: the request name is looked up only when a
							// service code exists, and the function name only when a request code
							// also exists, since their tables are keyed by the codes above them.
							// For example, a service and request with an empty function code give
							// a service name, a request name and an empty function name.
							if ((bool) (!(PBSystemFunctions.IsNull(ls_service) | ls_service == new PBString("")))) 
							{
								Sybase.PowerBuilder.IPBValue[] p10 = {ls_service_name};
								Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select service_name     from sr_service_types    where service_code = "," "}, new Sybase.PowerBuilder.IPBValue[]{ls_service}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_service}, p10, new Sybase.PowerBuilder.PBDataType[] {PBDataType.String}, lt_app);
								ls_service_name = (PBString)p10[0];
								if ((bool) (!(PBSystemFunctions.IsNull(ls_request) | ls_request == new PBString("")))) 
								{
									Sybase.PowerBuilder.IPBValue[] p11 = {ls_request_name};
									Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select request_name     from sr_request_types    where service_code = ","    and request_code = "," "}, new Sybase.PowerBuilder.IPBValue[]{ls_service, ls_request}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_service, ls_request}, p11, new Sybase.PowerBuilder.PBDataType[] {PBDataType.String}, lt_app);
									ls_request_name = (PBString)p11[0];
									if ((bool) (!(PBSystemFunctions.IsNull(ls_funct) | ls_funct == new PBString("")))) 
									{
										Sybase.PowerBuilder.IPBValue[] p12 = {ls_funct_name};
										Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select function_name     from sr_request_fncts    where service_code = ","    and request_code = ","    and function_code = "," "}, new Sybase.PowerBuilder.IPBValue[]{ls_service, ls_request, ls_funct}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_service, ls_request, ls_funct}, p12, new Sybase.PowerBuilder.PBDataType[] {PBDataType.String}, lt_app);
										ls_funct_name = (PBString)p12[0];
									}
								}
								// All three names are written only inside the service branch, so
								// an action with no service code leaves service_name, request_name
								// and function_name unassigned on its record.
								lds_action_details.service_name = ls_service_name;
								lds_action_details.request_name = ls_request_name;
								lds_action_details.function_name = ls_funct_name;
							}
					// The comment history is rebuilt from empty for each action, so one action's
					// comments never carry into the next.
					ls_comments = new PBString("");
					// Comments are matched by key_code against the action id turned into a string.
					// Only key_class 'Y' or 'A' rows are taken, oldest key_time first.
					ls_action_key = PBSystemFunctions.String(ll_action);
					// The cursor runs on lt_app, so its end-of-rows code does not touch
					// sqlca.SQLCode. Because of the inner join with sr_responsible, a comment
					// whose responsible_code has no row there is not returned.
					lc_comment_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c7",new string[]{"   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names    from sr_comments,sr_responsible    where sr_comments.responsible_code = sr_responsible.responsible_code    and sr_comments.key_code = ","    and (sr_comments.key_class = 'Y' or sr_comments.key_class = 'A')   order by sr_comments.key_time asc "}, new Sybase.PowerBuilder.IPBValue[]{ls_action_key}, lt_app);
					if (lc_comment_cursor == null)
					{
						lc_comment_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c7",new string[]{"   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names    from sr_comments,sr_responsible    where sr_comments.responsible_code = sr_responsible.responsible_code    and sr_comments.key_code = ","    and (sr_comments.key_class = 'Y' or sr_comments.key_class = 'A')   order by sr_comments.key_time asc "}, new Sybase.PowerBuilder.IPBValue[]{ls_action_key}, lt_app);
					}
					Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_comment_cursor);
					// Setting the status to 0 lets the while loop make its first fetch. After
					// that, the status is the fetch's lt_app.SQLCode.
					ll_comment_status = (PBLong)new PBInt(0);
					while ((bool) (ll_comment_status == (PBLong)new PBInt(0))) { 
						Sybase.PowerBuilder.IPBValue[] p13 = {ldt_key_date, ldt_key_time, ls_comment_by, ls_comment_txt, ls_surname, ls_given};
						Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_comment_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[]{PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, p13);
						ldt_key_date = (PBDateTime)p13[0];
						ldt_key_time = (PBDateTime)p13[1];
						ls_comment_by = (PBString)p13[2];
						ls_comment_txt = (PBString)p13[3];
						ls_surname = (PBString)p13[4];
						ls_given = (PBString)p13[5];
						// Any nonzero code, end of rows or an error, stops the loop before the row
						// is used, so a failed fetch never adds a line.
						ll_comment_status = lt_app.SQLCode;
						if ((bool) (ll_comment_status != (PBLong)new PBInt(0))) 
						{ 
							break;
						} 
							// The date and time come from two separate columns: the date part of
							// key_date and the time part of key_time. Each entry reads as the date
							// in dd-mmm-yy form, " @ ", the time in hh:mm AM/PM form, " by ",
							// given names, a space, the surname, a CRLF, the comment text and a
							// final CRLF, so entries stack in key_time order.
							ld_date = PBSystemFunctions.Date(ldt_key_date);
							ls_rtn = PBSystemFunctions.String(ld_date, new PBString("dd-mmm-yy"));
							ls_comments += ls_rtn;
							lt_time = PBSystemFunctions.Time(ldt_key_time);
							ls_rtn = PBSystemFunctions.String(lt_time, new PBString("hh:mm AM/PM"));
							ls_comments = ls_comments + new PBString(" @ ") + ls_rtn;
							// Given name, surname and comment text are blanked when null so that the
							// concatenation below does not become null and wipe the accumulated
							// history.
							if ((bool) PBSystemFunctions.IsNull(ls_given)) 
							{
								ls_given = new PBString("");
							}
							if ((bool) PBSystemFunctions.IsNull(ls_surname)) 
							{
								ls_surname = new PBString("");
							}
							if ((bool) PBSystemFunctions.IsNull(ls_comment_txt)) 
							{
								ls_comment_txt = new PBString("");
							}
							// With given names and surname both null, the header ends in " by "
							// plus a single space. An empty comment still adds its two CRLFs.
							ls_comments = ls_comments + new PBString(" by ") + ls_given + new PBString(" ") + ls_surname + new PBString("\r\n") + ls_comment_txt + new PBString("\r\n");
					}
					// The comment cursor is closed for each action because it is declared and
					// opened again under the same name for the next action.
					Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_comment_cursor);
							// The whole history is base64-encoded before it goes into
							// action_comments, so the multi-line text reaches the caller as one
							// encoded string.
							lds_action_details.action_comments = c__f_encode_base64_string.f_encode_base64_string(ls_comments);
							// Each record is added through Extend with the running count
							// ll_actions, which keeps action_det in the order the cursor returned
							// the actions.
							ls_action_sum.action_det[ls_action_sum.action_det.Extend((int)ll_actions)] = PBSystemFunctions.PBClone(lds_action_details);
				} 
				} while ((bool) !(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
				// On the normal path, the action cursor is closed and lt_app is stopped here.
				// sqlca stays connected until the shared check below.
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_action_cursor); 
				Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lt_app);
					}
				// Pos gives 0 when "database" does not occur in the login message, and only then
				// is sqlca disconnected. This check runs on both the failed-login path and the
				// normal path. The invalid-officer return makes the same check itself before
				// leaving.
				ll_func_pos = PBSystemFunctions.Pos(ls_message, new PBString("database")); 
				if ((bool) (ll_func_pos == (PBLong)new PBInt(0))) 
				{ 
					Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				} 
			// Every path returns the same summary object. Its status fields are set by this method
			// only on the failed-login and invalid-officer paths.
			return ls_action_sum;
}

}
