/*
 * Two web service functions each check the caller's user id and password with f_check_login before
 * touching the database through the application's sqlca. ws_reassign_request reads the request's
 * current responsible code and, only when the new officer differs, updates sr_requests in an
 * explicit transaction. On success it records a note, an event entry and an audit entry that name
 * the old and new officers by their code descriptions. ws_recategorise_request_v5 finds the
 * caller's responsible code from their user id and passes the work to recategorise_request_v5 on a
 * c__oblelix object. In both, PBSQL.Stop runs on sqlca when the login message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_request : PBNonVisualObject
{
	#region Unbound Methods

	[PBFunctionAttribute("ws_reassign_request", PBModifier.Public, PBFunctionType.WebServiceFunction)]
	public virtual c__ws_result ws_reassign_request(PBString user_id, PBString password, PBLong request_id, PBString new_request_officer)
	{
		PBLong ll_ws_status = PBLong.DefaultValue;
		PBLong pos = PBLong.DefaultValue;
		PBString ls_ws_message = PBString.DefaultValue;
		PBString ls_act_officer = PBString.DefaultValue;
		PBString ls_divcode = PBString.DefaultValue;
		PBString ls_code = PBString.DefaultValue;
		PBString ls_sql_error = PBString.DefaultValue;
		PBString ls_old_responsible = PBString.DefaultValue;
		PBString ls_new_responsible = PBString.DefaultValue;
		PBString ls_event_text = PBString.DefaultValue;
		PBString ls_code_type = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBDate ld_today = PBDate.DefaultValue;
		PBTime lt_time = PBTime.DefaultValue;
		PBDateTime ldt_evt_date = PBDateTime.DefaultValue;
		PBDateTime ldt_note_date = PBDateTime.DefaultValue;
		c__login_result lc_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__ws_result ln_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__st_rs_event_ret lst_rs_event_ret = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
		c__st_rs_code_ret lst_rc_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));

		lc_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

		lb_validated = lc_login_result.validated;
		ll_ws_status = lc_login_result.ws_status;
		ls_ws_message = lc_login_result.ws_message;

		// A failed login always returns status -1 with the login message, whatever status
		// f_check_login reported. The recategorise function instead passes the login status
		// through.
		if (lb_validated == false)
		{
			ln_ws_result.ws_message = ls_ws_message;
			ln_ws_result.ws_status = new PBLong(-1);
		}
		else
		{
			// The output array receives the selected column and is read back into ls_act_officer
			// once the select returns.
			IPBValue[] lv_officer = new IPBValue[] { ls_act_officer };
			DBStatement ldb_officer = new DBStatement(
				new DBStatement(new string[] { "select responsible_code     from sr_requests    where request_id = ", " " }, new IPBValue[] { request_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldb_officer, new IPBValue[] { request_id }, lv_officer, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_act_officer = (PBString)lv_officer[0];

			// Both sides are upper-cased, so "abc" against "ABC" counts as no change. In that case
			// nothing is written and ln_ws_result is returned without its status or message being
			// set here.
			if (PBSystemFunctions.Upper(ls_act_officer) != PBSystemFunctions.Upper(new_request_officer))
			{
				IPBValue[] lv_division = new IPBValue[] { ls_divcode, ls_code };
				DBStatement ldb_division = new DBStatement(
					new DBStatement(new string[] { "select div_code,dep_code     from sr_responsible    where responsible_code = ", " " }, new IPBValue[] { new_request_officer }),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldb_division, new IPBValue[] { new_request_officer }, lv_division, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_divcode = (PBString)lv_division[0];
				ls_code = (PBString)lv_division[1];

				// start power transaction if possible
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

				DBStatement ldb_update = new DBStatement(
					new string[] { "update sr_requests    set responsible_code = ", "    where request_id = ", " " },
					new IPBValue[] { new_request_officer, request_id });
				PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldb_update, new IPBValue[] { new_request_officer, request_id }, c__traveller.GetCurrentApplication().sqlca);

				// Only SQLCode 0 counts as success. Any other value takes the rollback branch.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))
				{
					//Success
					PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

					// DateTime(date) with no time gives today at 00:00:00 for the note date. The
					// event date adds the current time.
					ld_today = PBSystemFunctions.Today();
					ldt_note_date = PBSystemFunctions.DateTime(ld_today);
					lt_time = PBSystemFunctions.Now();
					ldt_evt_date = PBSystemFunctions.DateTime(ld_today, lt_time);

					//Get old Request Officer
					lst_rc_code_ret.s_code_no = new PBInt(6);
					// The same struct is reused for both lookups, with code number 6 both times.
					// Only s_key1 changes, first the old officer code and then the new one.
					lst_rc_code_ret.s_key1 = ls_act_officer;
					ls_old_responsible = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rc_code_ret);

					//Get new Request Officer
					lst_rc_code_ret.s_code_no = new PBInt(6);
					lst_rc_code_ret.s_key1 = new_request_officer;
					ls_new_responsible = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rc_code_ret);

					// With descriptions "A" and "B" this yields "Reassigned from A  to B", with
					// two spaces before "to".
					ls_event_text = new PBString("Reassigned from ") + ls_old_responsible + new PBString("  to ") + ls_new_responsible;

					//Audit Note
					ls_code_type = new PBString("REASSIGN");
					// The note is filed against the request under code type "REASSIGN", with zeros
					// passed for both numeric arguments.
					c__f_rs_set_note_text.f_rs_set_note_text(request_id, new PBLong(0), ls_code_type, ldt_note_date, ldt_evt_date, ls_event_text, new PBLong(0));

					// event history
					lst_rs_event_ret.s_key_id.AssignFrom(request_id);
					lst_rs_event_ret.s_class = new PBString("R");
					lst_rs_event_ret.s_type = new PBString("Reassign");
					ls_event_text = new PBString("Reassigned from ") + ls_old_responsible + new PBString("  to ") + ls_new_responsible;
					lst_rs_event_ret.s_desc = ls_event_text;
					c__f_rs_set_event_entry.f_rs_set_event_entry(lst_rs_event_ret);
					// user_id is passed by reference. The request id is converted to a string, and
					// the old and new descriptions become the audit's before and after values.
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("DETAIL"), new PBString("Responsible"), new PBString("M"), PBSystemFunctions.String(request_id), ls_old_responsible, ls_new_responsible);
				}
				else
				{
					// The error text is read before the rollback, because the rollback itself
					// updates sqlca.
					ls_sql_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

					ln_ws_result.ws_status = new PBLong(-1);
					// The caller sees status -1 and the database message appended to a fixed
					// prefix.
					ln_ws_result.ws_message = new PBString("Error reassigning request. SQL Error: ") + ls_sql_error;
				}
			}
			// Pos returns 0 when "database" is absent from the login message. This check runs
			// whether or not the officer changed or the update succeeded.
			pos = PBSystemFunctions.Pos(ls_ws_message, new PBString("database"));
			if (pos != new PBLong(0))
			{
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		return ln_ws_result;
	}

	[PBFunctionAttribute("ws_recategorise_request_v5", PBModifier.Public, PBFunctionType.WebServiceFunction)]
	public virtual c__request_recategorise ws_recategorise_request_v5(PBString user_id, PBString password, PBLong request_id, PBString new_service, PBString new_request, PBString new_function, PBString email_act_officer, PBString email_resp_officer, PBString comment_text)
	{
		PBLong ll_ws_status = PBLong.DefaultValue;
		PBLong pos = PBLong.DefaultValue;
		PBString ls_ws_message = PBString.DefaultValue;
		PBString ls_resp_officer = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		c__login_result lc_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__request_recategorise lc_request_recategorise_ret = (c__request_recategorise)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_recategorise));
		c__oblelix lc_merit_addrequest = null;

		lc_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

		lb_validated = lc_login_result.validated;
		ll_ws_status = lc_login_result.ws_status;
		ls_ws_message = lc_login_result.ws_message;

		// On a failed login the caller's status and message come straight from f_check_login.
		if (lb_validated == false)
		{
			lc_request_recategorise_ret.ws_status = ll_ws_status;
			lc_request_recategorise_ret.ws_message = ls_ws_message;
		}
		else
		{
			// The c__oblelix object is created only after a successful login. It does the actual
			// recategorisation.
			lc_merit_addrequest = (c__oblelix)this.CreateInstance(typeof(c__oblelix));

			IPBValue[] lv_resp_officer = new IPBValue[] { ls_resp_officer };
			// Upper on both sides makes the user id match case-insensitive, so the stored case of
			// user_id does not matter.
			DBStatement ldb_resp_officer = new DBStatement(
				new DBStatement(new string[] { "select responsible_code     from sr_responsible    WHERE Upper (user_id)= Upper (", ")" }, new IPBValue[] { user_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldb_resp_officer, new IPBValue[] { user_id }, lv_resp_officer, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_resp_officer = (PBString)lv_resp_officer[0];

			// The returned object replaces the default result, so its status and message become
			// what the caller receives.
			lc_request_recategorise_ret = PBSystemFunctions.PBClone(lc_merit_addrequest.recategorise_request_v5(request_id, new_service, new_request, new_function, comment_text, ls_resp_officer, email_act_officer, email_resp_officer));

			pos = PBSystemFunctions.Pos(ls_ws_message, new PBString("database"));
			if (pos != new PBLong(0))
			{
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		return lc_request_recategorise_ret;
	}
	#endregion

}
