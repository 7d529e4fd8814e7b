/*
 * Suspends one action for a web-service caller. The login is checked first. The action's current
 * assignment row in sr_assigned_to is read, and an audit entry records the old and new status
 * descriptions. The row's status is then set to SUSPENDED and committed, and a sr_suspend_det row
 * is inserted for the suspension period; if that insert fails, the earlier status is written back
 * and committed. All database work runs on the application's shared sqlca transaction, and every
 * path that passes the login ends at the disconnect step.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
	public partial class c__ws_merit_action:PBNonVisualObject
	{
		/// <summary>
		/// Returns a new result object whose status and message this method sets only on failure
		/// paths. date_from feeds the suspend columns and date_to the activate columns of the
		/// detail row.
		/// </summary>
		[PBFunction("ws_suspend_action", PBModifier.None, PBFunctionType.Function)]
		public virtual c__ws_result ws_suspend_action(PBString user_id, PBString password, PBLong request_id, PBLong action_id, PBDateTime date_from, PBDateTime date_to, PBString comments)
		{
			// Output buffer for the select: slots are filled in column order and copied back into
			// the four locals once the select returns.
			IPBValue[] selectValues;
			PBLong loginStatus = PBLong.DefaultValue;
			PBLong textId = PBLong.DefaultValue;
			PBLong position = PBLong.DefaultValue;
			PBString loginMessage = PBString.DefaultValue;
			PBString sqlErrText = PBString.DefaultValue;
			PBString statusText = PBString.DefaultValue;
			PBString auditUser = PBString.DefaultValue;
			PBString openInd = PBString.DefaultValue;
			PBString statusCode = PBString.DefaultValue;
			PBString auditTable = PBString.DefaultValue;
			PBString auditSection = PBString.DefaultValue;
			PBString auditType = PBString.DefaultValue;
			PBString auditKey = PBString.DefaultValue;
			PBString auditField = PBString.DefaultValue;
			PBString oldStatusDesc = PBString.DefaultValue;
			PBString newStatusDesc = PBString.DefaultValue;
			PBString responsibleCode = PBString.DefaultValue;
			PBString autoInd = PBString.DefaultValue;
			PBDateTime activateDateTime = PBDateTime.DefaultValue;
			PBDateTime suspendDateTime = PBDateTime.DefaultValue;
			PBDateTime outcomeDate = PBDateTime.DefaultValue;
			PBDateTime outcomeTime = PBDateTime.DefaultValue;
			PBDate activateDate = PBDate.DefaultValue;
			PBDate suspendDate = PBDate.DefaultValue;
			PBBoolean validated = PBBoolean.DefaultValue;
			bool succeeded;
			c__ws_result wsResult = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
			c__login_result loginResult = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			c__st_rs_code_ret codeRet = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
			c__nvo_suspend_activate suspendActivate = null;
			loginResult = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			validated = loginResult.validated;
			loginStatus = loginResult.ws_status;
			loginMessage = loginResult.ws_message;
			// A failed login short-circuits everything: no database statement runs and the
			// connection is not stopped.
			if ((bool)(validated == new PBBoolean(false)))
			{
				wsResult.ws_status = loginStatus;
				wsResult.ws_message = loginMessage;
			}
			else
			{
				suspendActivate = (c__nvo_suspend_activate)base.CreateInstance(typeof(c__nvo_suspend_activate));
				openInd = new PBString("Y");
				// Date() drops the time part and DateTime() of a bare date gives midnight, so an
				// input of 14:30 on some day becomes that day at 00:00. The original times are
				// stored separately from date_from and date_to in the insert.
				activateDate = PBSystemFunctions.Date(date_to);
				activateDateTime = PBSystemFunctions.DateTime(activateDate);
				suspendDate = PBSystemFunctions.Date(date_from);
				suspendDateTime = PBSystemFunctions.DateTime(suspendDate);
				// Runs before the assignment row is read, so it happens even when the select later
				// fails.
				c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref date_to, date_to, request_id, action_id, new PBString("X"), new PBString(""));
				suspendActivate.uo_chk_codes(request_id);
				selectValues = new IPBValue[4];
				selectValues[0] = statusCode;
				selectValues[1] = outcomeDate;
				selectValues[2] = outcomeTime;
				selectValues[3] = responsibleCode;
				// Reads the current assignment for the action; if no row matches or the select
				// fails, an error is returned and nothing further is written.
				Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
				{
					"select status_code,outcome_date,outcome_time,responsible_code     from sr_assigned_to    where action_id = ",
					" "
				}, new IPBValue[]
				{
					action_id
				}), new DBOutputVarInfo[]
				{
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false)
				}), new IPBValue[]
				{
					action_id
				}, selectValues, new PBDataType[]
				{
					PBDataType.String,
					PBDataType.DateTime,
					PBDataType.DateTime,
					PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
				// Reads back the values the select wrote into the buffer; statusCode is kept for
				// the restoring update on the insert-failure path.
				statusCode = (PBString)selectValues[0];
				outcomeDate = (PBDateTime)selectValues[1];
				outcomeTime = (PBDateTime)selectValues[2];
				responsibleCode = (PBString)selectValues[3];
				// SQLCode 0 means a row was fetched; not-found and errors both give a nonzero code
				// and take the error branch.
				succeeded = (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0));
				if (!succeeded)
				{
					sqlErrText = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					wsResult.ws_status = (PBLong)new PBInt(-1);
					wsResult.ws_message = new PBString("Error reading action - ") + sqlErrText;
					// Skips the audit, update and insert, but still reaches the connection stop at
					// the disconnect label.
					goto disconnect;
				}
				auditUser = user_id;
				auditTable = new PBString("ACTION");
				auditSection = new PBString("DETAIL");
				auditType = new PBString("M");
				auditKey = PBSystemFunctions.String(action_id);
				auditField = new PBString("STATUS");
				// Code table 31 is looked up twice through the same codeRet, first with the
				// current status and then with SUSPENDED, so the audit carries both descriptions.
				codeRet.s_code_no = new PBInt(31);
				codeRet.s_key1 = statusCode;
				statusText = c__f_rs_get_code_desc.f_rs_get_code_desc(codeRet);
				oldStatusDesc = statusText;
				codeRet.s_code_no = new PBInt(31);
				codeRet.s_key1 = new PBString("SUSPENDED");
				statusText = c__f_rs_get_code_desc.f_rs_get_code_desc(codeRet);
				newStatusDesc = statusText;
				// The audit entry is written before the status update runs, whatever that update's
				// outcome.
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref auditUser, auditTable, auditSection, auditField, auditType, auditKey, oldStatusDesc, newStatusDesc);
				// With autocommit off, the update stays pending until the explicit commit or
				// rollback below.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				statusText = new PBString("SUSPENDED");
				Sybase.PowerBuilder.DB.PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]
				{
					"update sr_assigned_to    SET status_code = ",
					"    WHERE action_id = ",
					" "
				}, new IPBValue[]
				{
					statusText,
					action_id
				}), new IPBValue[]
				{
					statusText,
					action_id
				}, c__traveller.GetCurrentApplication().sqlca);
				// A nonzero SQLCode leads to the rollback branch, which reports the raw SQL error
				// text without a prefix.
				succeeded = (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0));
				if (succeeded)
				{
					Sybase.PowerBuilder.DB.PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					openInd = new PBString("Y");
					// The text id is allocated only after the status commit; it goes into
					// sus_txt_id and keys the comments saved after the insert.
					textId = c__f_rs_set_othr_no.f_rs_set_othr_no();
					// A suspension starting today gets 'N' for sus_auto_ind; any other start date,
					// past or future, gets 'Y'.
					if ((bool)(suspendDate == PBSystemFunctions.Today()))
					{
						autoInd = new PBString("N");
					}
					else
					{
						autoInd = new PBString("Y");
					}
					// Autocommit is turned off again before the detail insert, so a failure can be
					// rolled back; the status change, already committed above, is then put back.
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					// Twelve bound values fill the first twelve columns; the last three columns
					// get the literals '', 'N' and 0. suspendDateTime fills both suspend_date and
					// sus_set_date, and date_from both suspend_time and sus_set_time.
					Sybase.PowerBuilder.DB.PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]
					{
						"insert INTO sr_suspend_det    (request_id,   action_id,   open_ind,   suspend_date,   suspend_time,   activate_date,   activate_time,   sus_set_date,   sus_set_time,   sus_officer,   sus_auto_ind,   sus_txt_id,   act_officer,   act_auto_ind,   act_txt_id)   VALUES (",
						",   ",
						",   ",
						",   ",
						",   ",
						",   ",
						",   ",
						",   ",
						",   ",
						",   ",
						",   ",
						",   ",
						",   '',   'N',   0)"
					}, new IPBValue[]
					{
						request_id,
						action_id,
						openInd,
						suspendDateTime,
						date_from,
						activateDateTime,
						date_to,
						suspendDateTime,
						date_from,
						responsibleCode,
						autoInd,
						textId
					}), new IPBValue[]
					{
						request_id,
						action_id,
						openInd,
						suspendDateTime,
						date_from,
						activateDateTime,
						date_to,
						suspendDateTime,
						date_from,
						responsibleCode,
						autoInd,
						textId
					}, c__traveller.GetCurrentApplication().sqlca);
					succeeded = (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0));
					if (succeeded)
					{
						Sybase.PowerBuilder.DB.PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						// Comments are stored only after the detail row is committed.
						c__f_rs_set_sus_act_text.f_rs_set_sus_act_text(textId, comments);
					}
					else
					{
						sqlErrText = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
						Sybase.PowerBuilder.DB.PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						// The status change was committed on its own, so the status read before
						// it is written back: the action is not left SUSPENDED with no
						// suspension detail row.
						Sybase.PowerBuilder.DB.PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]
						{
							"update sr_assigned_to    SET status_code = ",
							"    WHERE action_id = ",
							" "
						}, new IPBValue[]
						{
							statusCode,
							action_id
						}), new IPBValue[]
						{
							statusCode,
							action_id
						}, c__traveller.GetCurrentApplication().sqlca);
						// The restoring update's own SQLCode is not checked; the commit runs
						// regardless, and the caller gets the insert's error text.
						Sybase.PowerBuilder.DB.PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						wsResult.ws_status = (PBLong)new PBInt(-1);
						wsResult.ws_message = new PBString("Error creating suspended action - ") + sqlErrText;
					}
				}
				else
				{
					// Reached when the status update fails; the rollback discards the pending
					// update, and no detail row is inserted.
					sqlErrText = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					Sybase.PowerBuilder.DB.PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					wsResult.ws_status = (PBLong)new PBInt(-1);
					wsResult.ws_message = sqlErrText;
				}
				// Pos returns 0 when the text is absent, so the shared connection is stopped
				// unless the login message contains "database".
				disconnect:
				position = PBSystemFunctions.Pos(loginMessage, new PBString("database"));
				if ((bool)(position == (PBLong)new PBInt(0)))
				{
					Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
			// The same result object is returned on every path, including the login-failure one.
			return wsResult;
		}
	}
