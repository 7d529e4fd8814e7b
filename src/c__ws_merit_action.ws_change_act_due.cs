/*
 * Changes the due date of one action on a service request for a web-service caller. It checks the
 * caller's login, then reads the caller's responsible code, the action's current assignment row
 * and the request's codes, and updates the assignment's booked date, time and in-time flag. After
 * a successful update it commits, then records an event and an optional comment. It then replaces
 * the action's timer tasks and writes an audit entry if the due date moved. If the update fails it
 * rolls back and returns -1 with the database error text. All SQL runs on the application's shared
 * transaction object.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using pbx = Sybase.PowerBuilder;

public partial class c__ws_merit_action : PBNonVisualObject
{
	#region "PowerObjects Code"
	[PBFunction(@"ws_change_act_due",PBModifier.Public, PBFunctionType.Function)]
	public virtual c__ws_result ws_change_act_due(PBString user_id, PBString password, PBLong request_id, PBLong action_id, PBDateTime new_duedate, PBString comments)
	{
		#region "Local Variables"
		PBLong ws_status = PBLong.DefaultValue;
		PBLong db_sep = PBLong.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBString rs_approver = PBString.DefaultValue;
		PBString db_errtext = PBString.DefaultValue;
		PBString key = PBString.DefaultValue;
		PBString order = PBString.DefaultValue;
		PBString rep = PBString.DefaultValue;
		PBString prof = PBString.DefaultValue;
		PBString ha = PBString.DefaultValue;
		PBString ds = PBString.DefaultValue;
		PBDateTime old_duedate = PBDateTime.DefaultValue;
		PBDateTime booked_date = PBDateTime.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		#endregion
		const PBDataType stringType = PBDataType.String;
		const PBDataType dateTimeType = PBDataType.DateTime;
		c__login_result lst_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__ws_result lst_return = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__st_rs_event_ret	lst_event = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
		c__u_rs_nvo_act_process nvo_act_process;
		
		/****************************************************************
		Function Name: ws_change_act_due
		Description  : Changes the action Due date
		*****************************************************************/

		
		// validate credentials
		lst_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = lst_result.validated;
		ws_status = lst_result.ws_status;
		ws_message = lst_result.ws_message;
		// When login fails, the login check's status and message are returned as they are and no
		// database work runs.
		if(lb_validated == false)
		{
			lst_return.ws_status = ws_status;
			lst_return.ws_message = ws_message;
		}
		else
		{
			var SqlCA = c__traveller.GetCurrentApplication().sqlca;
			IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

			IPBValue[] approverValues = new IPBValue[] { rs_approver };
			DBStatement approverStatement = new DBStatement(
				new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			// The match on user_id ignores case, and the responsible code read here becomes the
			// officer on the event and comment written later.
			PBSQL.Select(rtthis, approverStatement, new IPBValue[] { user_id }, approverValues, new PBDataType[] { stringType }, SqlCA);
			rs_approver = (PBString)approverValues[0];
			
			IPBValue[] assignedValues = new IPBValue[] { old_duedate, ds, ha };
			DBStatement assignedStatement = new DBStatement(
				new DBStatement(new string[] { "select booked_time,in_time_ind,reason_assigned     from sr_assigned_to    where request_id = ", "    and action_id = ", " " }, new IPBValue[] { request_id, action_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
			// old_duedate is kept only for the audit comparison, ha is passed to the new timer,
			// and ds is read here but replaced just below.
			PBSQL.Select(rtthis, assignedStatement, new IPBValue[] { request_id, action_id }, assignedValues, new PBDataType[] { dateTimeType, stringType, stringType }, SqlCA);
			old_duedate = (PBDateTime)assignedValues[0];
			ds = (PBString)assignedValues[1];
			ha = (PBString)assignedValues[2];
			
			IPBValue[] requestValues = new IPBValue[] { order, rep, prof };
			DBStatement requestStatement = new DBStatement(
				new DBStatement(new string[] { "select service_code,request_code,function_code     from sr_requests    where request_id = ", " " }, new IPBValue[] { request_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
			// These three codes from the request row are used only when the new timer is created.
			PBSQL.Select(rtthis, requestStatement, new IPBValue[] { request_id }, requestValues, new PBDataType[] { stringType, stringType, stringType }, SqlCA);
			order = (PBString)requestValues[0];
			rep = (PBString)requestValues[1];
			prof = (PBString)requestValues[2];
						
			// The in-time flag is Y only when the new due date is strictly later than the current
			// date and time, so a due date equal to now gives N.
			if(new_duedate > PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now()))
			{
				ds = "Y";
			}
			else
			{
				ds = "N";
			}
			// booked_date keeps only the day, while booked_time keeps the full value; a due date
			// of 14:30 on some day gives a booked_date of 00:00 on that day.
			booked_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(new_duedate));

			// With autocommit off, the update below stays open until the explicit commit or
			// rollback that follows it.
			SqlCA.AutoCommit = new pbx::PBBoolean(false);

			DBStatement updateStatement = new DBStatement(
				new string[] { "update sr_assigned_to    set in_time_ind = ", ",   booked_date = ", ",   booked_time = ", "    where request_id = ", "    and action_id = ", " " },
				new IPBValue[] { ds, booked_date, new_duedate, request_id, action_id });
			PBSQL.Update(rtthis, updateStatement, new IPBValue[] { ds, booked_date, new_duedate, request_id, action_id }, SqlCA);

					
			// Only SQLCode 0 counts as success; any other value takes the rollback branch.
			if(SqlCA.SQLCode == new pbx::PBInt(0))
			{
				PBSQL.Commit(rtthis, SqlCA);

				nvo_act_process = (c__u_rs_nvo_act_process)CreateInstance(typeof(c__u_rs_nvo_act_process));

				// The event is keyed by the action id with class A.
				lst_event.s_key_id.AssignFrom(action_id);
				lst_event.s_class = new PBString(@"A");
				lst_event.s_type = new PBString(@"Detail");
				lst_event.s_desc = new PBString(@"Details Changed");
				lst_event.s_officer = rs_approver;
				c__f_rs_set_event_entry.f_rs_set_event_entry(lst_event);

				// No comment is written when comments is null or empty.
				if(!(PBSystemFunctions.IsNull(comments) |comments == @""))
				{
					key = PBSystemFunctions.String(action_id);
					c__f_rs_set_comment.f_rs_set_comment(key, new PBString(@"A"), new PBString(@"Change"), comments, rs_approver);
				}

				SqlCA.AutoCommit = new pbx::PBBoolean(false);

				// Every existing timer task for the action is deleted and committed before the new
				// timer is created.
				DBStatement deleteStatement = new DBStatement(
					new string[] { "delete from sr_timer_tasks WHERE action_id = ", " " },
					new IPBValue[] { action_id });
				PBSQL.Delete(rtthis, deleteStatement, new IPBValue[] { action_id }, SqlCA);
				PBSQL.Commit(rtthis, SqlCA);
		
				// Autocommit is on again for the timer creation and the audit write that follow.
				SqlCA.AutoCommit = new pbx::PBBoolean(true);

				nvo_act_process.uf_act_new_timer(action_id, request_id, booked_date, new_duedate, ha, order, rep, prof);

				// The due dates are compared only to the minute in this format, so a change in
				// seconds alone writes no audit entry.
				if(PBSystemFunctions.String(new_duedate, @"dd-mm-yyyy hh:mmAM/PM") != PBSystemFunctions.String(old_duedate, @"dd-mm-yyyy hh:mmAM/PM"))
				{
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString(@"ACTION"), new PBString(@"DETAIL"), new PBString(@"Due Date"), new PBString(@"M"), PBSystemFunctions.String(action_id), PBSystemFunctions.String(old_duedate, @"dd-mm-yyyy hh:mmAM/PM"), PBSystemFunctions.String(new_duedate, @"dd-mm-yyyy hh:mmAM/PM"));
				}
			}
			else
			{
				db_errtext = SqlCA.SQLErrText;
				PBSQL.Rollback(rtthis, SqlCA);
				// The status is set to -1 only here; on the success path the result keeps the
				// status and message it had when it was created.
				lst_return.ws_status = new PBLong(-1);
				lst_return.ws_message = db_errtext;
			}
			
			// ws_message still holds the login check's message here. If that message contains
			// "database", the transaction is stopped.
			db_sep = PBSystemFunctions.Pos(ws_message, new PBString(@"database"));	
			if(db_sep != new pbx::PBInt(0))
			{
				PBSQL.Stop(rtthis, SqlCA);
			}
		}
	
		return lst_return;
	}

	#endregion

}
