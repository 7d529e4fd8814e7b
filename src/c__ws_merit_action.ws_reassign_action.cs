using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;

public partial class c__ws_merit_action : PBNonVisualObject
{
	/// <summary>
	/// Every select, update, commit and rollback here runs on the shared sqlca transaction of the
	/// current application, so a failed step can roll back work on that connection. The early error
	/// returns happen before any database write, except the one after a failed update, which rolls
	/// back first. Of the three email_* parameters, none is read; application settings decide which
	/// emails go out.
	/// </summary>
	[PBFunction("ws_reassign_action", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString ws_reassign_action(PBString user_id, PBString password, PBLong action_id, PBLong request_id, PBString new_officer, PBString reassign_type, PBString reassign_to_type, PBString email_responsible_officer, PBString email_old_action_officer, PBString email_new_action_officer, PBString reason)
	{
		PBLong status = PBLong.DefaultValue;
		PBLong actionCount = PBLong.DefaultValue;
		PBLong lastActionId = PBLong.DefaultValue;
		// actions and actionOfficers are parallel 1-based arrays, and nActions is their shared
		// length. Entry i holds an action id and the officer it belonged to before the change. The
		// history loop walks these arrays, so an action must be added here to get history, events
		// and emails.
		PBUnboundedLongArray actions = new PBUnboundedLongArray();
		PBLong fetchedActionId = PBLong.DefaultValue;
		PBLong nActions = PBLong.DefaultValue;
		PBLong lrow = PBLong.DefaultValue;
		PBLong posn = PBLong.DefaultValue;
		PBString reassign_message = PBString.DefaultValue;
		PBString loginMessage = PBString.DefaultValue;
		PBString newOfficer = PBString.DefaultValue;
		PBString attribute1 = PBString.DefaultValue;
		PBString divCode = PBString.DefaultValue;
		PBString depCode = PBString.DefaultValue;
		PBUnboundedStringArray actionOfficers = new PBUnboundedStringArray();
		PBString oldOfficer = PBString.DefaultValue;
		PBString sqlerrtext = PBString.DefaultValue;
		PBString changeOfficer = PBString.DefaultValue;
		PBString oldOfficerName = PBString.DefaultValue;
		PBString newOfficerName = PBString.DefaultValue;
		PBString serviceCode = PBString.DefaultValue;
		PBString requestCode = PBString.DefaultValue;
		PBString functionCode = PBString.DefaultValue;
		PBString oldOfficerNameQuoted = PBString.DefaultValue;
		PBString newOfficerNameQuoted = PBString.DefaultValue;
		PBString emailResp = PBString.DefaultValue;
		PBString emailOldAct = PBString.DefaultValue;
		PBString emailNewAct = PBString.DefaultValue;
		PBString userOfficer = PBString.DefaultValue;
		PBString reasonAssigned = PBString.DefaultValue;
		PBString assignName = PBString.DefaultValue;
		PBString responsibleOfficer = PBString.DefaultValue;
		PBString statusInd = PBString.DefaultValue;
		PBString otherOfficer = PBString.DefaultValue;
		PBString newOfficerFullName = PBString.DefaultValue;
		PBString otherOfficerName = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		PBBoolean priorActive = PBBoolean.DefaultValue;
		PBDateTime currentDate = PBDateTime.DefaultValue;
		PBDateTime currentTime = PBDateTime.DefaultValue;
		PBDateTime change_time = PBDateTime.DefaultValue;
		PBDateTime change_date = PBDateTime.DefaultValue;
		// These structures are created once per call and reused for every action and recipient.
		// Each use overwrites the fields it needs, so a field not set in a branch keeps its last
		// value.
		c__login_result ls_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__st_event_ret ls_event = (c__st_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret));
		c__st_rs_code_ret ls_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		c__st_rs_req_mail ls_email = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
		c__st_rs_notify_ret ls_notify = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
		DBCursor c_reassignments = null;
		DBCursor c_actions = null;
		IPBValue[] outputs;
		reassign_message = new PBString("SUCCESS");
		// The login result is cloned and read for its validated flag and message. Only the message
		// is used afterwards.
		ls_login = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
		validated = ls_login.validated;
		status = ls_login.ws_status;
		loginMessage = ls_login.ws_message;
		// A failed login returns the login message straight away. Nothing is read from or written
		// to the database, and the transaction is not stopped.
		if ((bool)(validated == new PBBoolean(false)))
		{
			reassign_message = loginMessage;
		}
		else
		{
			// All three settings default to "Y" when absent. Later they are compared with exactly
			// "Y", so any other value turns off that recipient. ReassignEmailResp controls mail to
			// the request's responsible officer, ReassignEmailOAct mail to the old action officer,
			// and ReassignEmailNAct mail to the new one.
			emailResp = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("ReassignEmailResp"), new PBString("Y"));
			emailOldAct = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("ReassignEmailOAct"), new PBString("Y"));
			emailNewAct = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("ReassignEmailNAct"), new PBString("Y"));
			outputs = new IPBValue[] { userOfficer };
			// The caller's officer code is matched on user_id exactly as given and is used only as
			// the sender code on notify entries. A null result becomes an empty string.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_responsible    where user_id = ", " " }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { user_id }, outputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			userOfficer = (PBString)outputs[0];
			if ((bool)PBSystemFunctions.IsNull((PBAny)userOfficer))
			{
				userOfficer = new PBString("");
			}
			outputs = new IPBValue[] { oldOfficer, reasonAssigned };
			// The officer and reason code of the action named by action_id are read here.
			// oldOfficer is what the same-person check compares against. In the "A" mode the
			// cursor fetch overwrites it with each row's officer.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select responsible_code,reason_assigned     from sr_assigned_to    where action_id = ", " " }, new IPBValue[] { action_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { action_id }, outputs, new PBDataType[]
			{
				PBDataType.String,
				PBDataType.String
			}, c__traveller.GetCurrentApplication().sqlca);
			oldOfficer = (PBString)outputs[0];
			reasonAssigned = (PBString)outputs[1];
			outputs = new IPBValue[] { assignName };
			// assignName is the task label placed in the email texts. A missing value becomes an
			// empty string, so those texts read "Task ()".
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select assign_name     from view_sr_actn_reqd    where assign_code = ", " " }, new IPBValue[] { reasonAssigned }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { reasonAssigned }, outputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			assignName = (PBString)outputs[0];
			if ((bool)PBSystemFunctions.IsNull((PBAny)assignName))
			{
				assignName = new PBString("");
			}
			outputs = new IPBValue[] { serviceCode, requestCode, functionCode, responsibleOfficer };
			// The service, request and function codes feed the statistics calls in the loop.
			// responsibleOfficer receives the request-level email and notify entry.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select service_code,request_code,function_code,responsible_code     from sr_requests    where request_id = ", " " }, new IPBValue[] { request_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { request_id }, outputs, new PBDataType[]
			{
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String
			}, c__traveller.GetCurrentApplication().sqlca);
			serviceCode = (PBString)outputs[0];
			requestCode = (PBString)outputs[1];
			functionCode = (PBString)outputs[2];
			responsibleOfficer = (PBString)outputs[3];
			// "O" takes new_officer unchanged. "I" uses the request's received_by. "P" takes the
			// officer of the request's highest action id. Any other code leaves newOfficer as it
			// was declared.
			if ((bool)(reassign_to_type == new PBString("O")))
			{
				newOfficer = new_officer;
			}
			else if ((bool)(reassign_to_type == new PBString("I")))
			{
				outputs = new IPBValue[] { newOfficer };
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select received_by     from sr_requests    where request_id = ", " " }, new IPBValue[] { request_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { request_id }, outputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				newOfficer = (PBString)outputs[0];
				// A null or empty input officer ends the call with an error before any update.
				if ((bool)(PBSystemFunctions.IsNull((PBAny)newOfficer) | newOfficer == new PBString("")))
				{
					reassign_message = new PBString("Error\t- Request has no Input Officer!");
					return reassign_message;
				}
			}
			else if ((bool)(reassign_to_type == new PBString("P")))
			{
				outputs = new IPBValue[] { actionCount };
				// Actions of the request are counted whether finalised or not. A count of exactly
				// 1 stops with an error. With a count of 3 the code goes on to the highest action
				// id.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select count (*)    from sr_assigned_to    where request_id = ", " " }, new IPBValue[] { request_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { request_id }, outputs, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
				actionCount = (PBLong)outputs[0];
				if ((bool)(actionCount == (PBLong)new PBInt(1)))
				{
					reassign_message = new PBString("Error - There is only one action for Request ") + PBSystemFunctions.String((PBAny)request_id) + new PBString("\r\n") + new PBString("Reassign to Previous Action Officer is not possible. ") + new PBString("\r\n") + new PBString("Please choose another officer.");
					return reassign_message;
				}
				outputs = new IPBValue[] { lastActionId };
				// For actions 101, 102 and 105 the maximum is 105. The officer on action 105
				// becomes the target.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select max (action_id)    from sr_assigned_to    where request_id = ", " " }, new IPBValue[] { request_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { request_id }, outputs, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
				lastActionId = (PBLong)outputs[0];
				outputs = new IPBValue[] { newOfficer };
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_assigned_to    where action_id = ", " " }, new IPBValue[] { lastActionId }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { lastActionId }, outputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				newOfficer = (PBString)outputs[0];
			}
			newOfficerFullName = c__f_rs_get_officer_name.f_rs_get_officer_name(newOfficer);
			outputs = new IPBValue[] { statusInd, otherOfficer };
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select status_ind,other_officer     from sr_responsible    where responsible_code = ", " " }, new IPBValue[] { newOfficer }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { newOfficer }, outputs, new PBDataType[]
			{
				PBDataType.String,
				PBDataType.String
			}, c__traveller.GetCurrentApplication().sqlca);
			statusInd = (PBString)outputs[0];
			otherOfficer = (PBString)outputs[1];
			if ((bool)PBSystemFunctions.IsNull((PBAny)otherOfficer))
			{
				otherOfficer = new PBString("");
			}
			if ((bool)((statusInd == new PBString("N")) & (otherOfficer != new PBString(""))))
			{
				otherOfficerName = c__f_rs_get_officer_name.f_rs_get_officer_name(otherOfficer);
				newOfficer = otherOfficer;
				reassign_message = newOfficerFullName + new PBString(" is currently unavailable, the task has been automatically assigned to ") + otherOfficerName + new PBString(".");
			}
			outputs = new IPBValue[] { attribute1, divCode, depCode };
			// terminate_ind, division and department are read for the final target. The division
			// and department codes are written onto every reassigned action.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select terminate_ind,div_code,dep_code     from sr_responsible    where responsible_code = ", " " }, new IPBValue[] { newOfficer }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { newOfficer }, outputs, new PBDataType[]
			{
				PBDataType.String,
				PBDataType.String,
				PBDataType.String
			}, c__traveller.GetCurrentApplication().sqlca);
			attribute1 = (PBString)outputs[0];
			divCode = (PBString)outputs[1];
			depCode = (PBString)outputs[2];
			// A terminated target ends the call with an error before anything is updated.
			if ((bool)(attribute1 == new PBString("Y")))
			{
				reassign_message = new PBString("Error - This person has been terminated.");
				return reassign_message;
			}
			// The comparison is with the officer of the action passed in, even in the modes that
			// move several actions.
			if ((bool)(newOfficer == oldOfficer))
			{
				reassign_message = new PBString("Error - Reassigning action to the same person.");
				return reassign_message;
			}
			// In mode "P" the cursor first collects every unfinalised action held by the old
			// officer, and only then does the update change responsible_code. Collecting
			// afterwards would no longer find them. Every entry records the same old officer.
			if ((bool)(reassign_type == new PBString("P")))
			{
				c_reassignments = new DBCursor("__DBVARPrefix_c2", new string[] { "select action_id from sr_assigned_to where responsible_code = ", " and finalised_ind = 'N' " }, new IPBValue[]
				{
					oldOfficer
				}, c__traveller.GetCurrentApplication().sqlca);
				if (c_reassignments == null)
				{
					c_reassignments = new DBCursor("__DBVARPrefix_c2", new string[] { "select action_id from sr_assigned_to where responsible_code = ", " and finalised_ind = 'N' " }, new IPBValue[]
					{
						oldOfficer
					}, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(PBSession.CurrentSession.rtthis, c_reassignments);
				// Each fetch that returns SQLCode 0 appends a row, and the first non-zero code,
				// such as 100 at end of data, ends the loop without appending. With two matching
				// rows, nActions goes to 1 and then 2, and the third fetch ends the loop.
				do
				{
					outputs = new IPBValue[] { fetchedActionId };
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_reassignments, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, outputs);
					fetchedActionId = (PBLong)outputs[0];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
					{
						nActions++;
						((PBArray)actions)[actions.Extend((int)nActions)] = fetchedActionId;
						((PBArray)actionOfficers)[actionOfficers.Extend((int)nActions)] = oldOfficer;
					}
				}
				while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
				PBSQL.Close(PBSession.CurrentSession.rtthis, c_reassignments);
				// The update uses the same officer and finalised filter as the cursor, so it
				// targets the rows just collected. It also resets posted_ind to 'N'.
				PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]
				{
					"update sr_assigned_to    SET responsible_code = ",
					",   div_code = ",
					",   dep_code = ",
					",   posted_ind = 'N'    WHERE responsible_code = ",
					"    AND finalised_ind = 'N' "
				}, new IPBValue[]
				{
					newOfficer,
					divCode,
					depCode,
					oldOfficer
				}), new IPBValue[]
				{
					newOfficer,
					divCode,
					depCode,
					oldOfficer
				}, c__traveller.GetCurrentApplication().sqlca);
			}
			else if ((bool)(reassign_type == new PBString("A")))
			{
				// In mode "A" every unfinalised action of the request is collected. Each row's own
				// current officer goes into actionOfficers, so actions held by different officers
				// each record their own previous holder.
				c_actions = new DBCursor("__DBVARPrefix_c1", new string[] { "select action_id,responsible_code from sr_assigned_to where request_id = ", " and finalised_ind = 'N' " }, new IPBValue[]
				{
					request_id
				}, c__traveller.GetCurrentApplication().sqlca);
				if (c_actions == null)
				{
					c_actions = new DBCursor("__DBVARPrefix_c1", new string[] { "select action_id,responsible_code from sr_assigned_to where request_id = ", " and finalised_ind = 'N' " }, new IPBValue[]
					{
						request_id
					}, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(PBSession.CurrentSession.rtthis, c_actions);
				// Same fetch loop as in mode "P". Each successful fetch overwrites oldOfficer,
				// which afterwards holds the officer of the last row read.
				do
				{
					outputs = new IPBValue[] { fetchedActionId, oldOfficer };
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_actions, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[]
					{
						PBDataType.Long,
						PBDataType.String
					}, outputs);
					fetchedActionId = (PBLong)outputs[0];
					oldOfficer = (PBString)outputs[1];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
					{
						nActions++;
						((PBArray)actions)[actions.Extend((int)nActions)] = fetchedActionId;
						((PBArray)actionOfficers)[actionOfficers.Extend((int)nActions)] = oldOfficer;
					}
				}
				while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
				PBSQL.Close(PBSession.CurrentSession.rtthis, c_actions);
				// All unfinalised actions of the request move to the new officer, division and
				// department, with posted_ind reset to 'N'.
				PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]
				{
					"update sr_assigned_to    SET responsible_code = ",
					",   div_code = ",
					",   dep_code = ",
					",   posted_ind = 'N'    WHERE request_id = ",
					"    AND finalised_ind = 'N' "
				}, new IPBValue[]
				{
					newOfficer,
					divCode,
					depCode,
					request_id
				}), new IPBValue[]
				{
					newOfficer,
					divCode,
					depCode,
					request_id
				}, c__traveller.GetCurrentApplication().sqlca);
			}
			else
			{
				// Any other reassign_type moves only the given action. The update is keyed by
				// action_id alone, without the finalised filter, and the officer read earlier is
				// recorded as the previous holder.
				nActions++;
				((PBArray)actions)[actions.Extend((int)nActions)] = action_id;
				((PBArray)actionOfficers)[actionOfficers.Extend((int)nActions)] = oldOfficer;
				PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]
				{
					"update sr_assigned_to    SET responsible_code = ",
					",   div_code = ",
					",   dep_code = ",
					",   posted_ind = 'N'    WHERE action_id = ",
					" "
				}, new IPBValue[]
				{
					newOfficer,
					divCode,
					depCode,
					action_id
				}), new IPBValue[]
				{
					newOfficer,
					divCode,
					depCode,
					action_id
				}, c__traveller.GetCurrentApplication().sqlca);
			}
			// SQLCode here is the result of whichever update ran last. On success the change is
			// committed. Otherwise the database error text is kept, the work is rolled back, and
			// the error is returned before any history is written.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
			{
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			else
			{
				sqlerrtext = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				reassign_message = new PBString("Error - Failed to reassign action ") + PBSystemFunctions.String((PBAny)action_id) + new PBString(".") + new PBString("\r\n") + sqlerrtext;
				return reassign_message;
			}
			// Both values use today's date. At 14:30, currentDate is today at 00:00 and
			// currentTime is today at 14:30. Together they are stored as the new history row's
			// change date and time.
			currentDate = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Time(new PBString("00:00")));
			currentTime = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
			outputs = new IPBValue[] { changeOfficer };
			// This lookup matches user_id case-insensitively, unlike the exact match above. The
			// officer found is recorded as the author of the history row, the event, the comment
			// and the audit entry.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { user_id }, outputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			changeOfficer = (PBString)outputs[0];
			// A fresh instance of the action-process object is assigned to the field for this
			// call. It is used only for the statistics updates in the loop.
			iu_act_process = (c__u_rs_nvo_act_process)CreateInstance(typeof(c__u_rs_nvo_act_process));
			// The loop runs from 1 to the array's upper bound. With no collected actions the body
			// never runs.
			for (lrow = (PBLong)new PBInt(1); (bool)(lrow <= PBSystemFunctions.UpperBound((PBAny)actions)); lrow++)
			{
				fetchedActionId = (PBLong)((PBArray)actions)[lrow];
				// The action_id parameter is overwritten with the current entry, so every later
				// use in this iteration, including the message texts, refers to that action.
				action_id = fetchedActionId;
				oldOfficer = (PBString)((PBArray)actionOfficers)[lrow];
				outputs = new IPBValue[] { change_date, change_time };
				// The currently active history row for this request and action is looked up before
				// the new one is inserted. If one is found, its change date and time become the
				// key for deactivating it.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select change_date,change_time     from sr_new_reassign    where request_id = ", "    and action_id = ", "    and active_ind = 'Y' " }, new IPBValue[] { request_id, action_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[]
				{
					request_id,
					action_id
				}, outputs, new PBDataType[]
				{
					PBDataType.DateTime,
					PBDataType.DateTime
				}, c__traveller.GetCurrentApplication().sqlca);
				change_date = (PBDateTime)outputs[0];
				change_time = (PBDateTime)outputs[1];
				// priorActive is true only when the lookup found a row. Its date and time identify
				// the row to deactivate once the new row is committed.
				priorActive = new PBBoolean((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
				// With AutoCommit off, the insert takes effect only through the explicit Commit or
				// Rollback that follows.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				// The new history row stores both the reassign_type and reassign_to_type codes,
				// the old and new officers and the reason, and is marked active.
				PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]
				{
					"insert INTO sr_new_reassign    (request_id,   action_id,   change_date,   change_time,   change_officer,   reassign_type,   reassign_code,   old_responsible,   new_responsible,   reassign_comments,   active_ind)   VALUES (",
					",   ",
					",   ",
					",   ",
					",   ",
					",   ",
					",   ",
					",   ",
					",   ",
					",   ",
					",   'Y')"
				}, new IPBValue[]
				{
					request_id,
					action_id,
					currentDate,
					currentTime,
					changeOfficer,
					reassign_type,
					reassign_to_type,
					oldOfficer,
					newOfficer,
					reason
				}), new IPBValue[]
				{
					request_id,
					action_id,
					currentDate,
					currentTime,
					changeOfficer,
					reassign_type,
					reassign_to_type,
					oldOfficer,
					newOfficer,
					reason
				}, c__traveller.GetCurrentApplication().sqlca);
				// If the insert fails, it is rolled back and the event, statistics, comment, audit
				// and mail steps are skipped for this action. The loop still continues with the
				// next one, and the returned message is not changed.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					if ((bool)priorActive)
					{
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
						// The previous active row is deactivated by its exact date and time. If
						// this update fails, only it is rolled back, so the new row stays
						// committed while the old one stays active.
						PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]
						{
							"update sr_new_reassign    SET active_ind = 'N'    WHERE request_id = ",
							"    and action_id = ",
							"    and change_date = ",
							"    and change_time = ",
							" "
						}, new IPBValue[]
						{
							request_id,
							action_id,
							change_date,
							change_time
						}), new IPBValue[]
						{
							request_id,
							action_id,
							change_date,
							change_time
						}, c__traveller.GetCurrentApplication().sqlca);
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
						{
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
						else
						{
							PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
					}
					// The event is keyed by the action id with class "A" and type "Reassign". Its
					// description names both officers.
					ls_event.s_key_id.AssignFrom((PBDecimal)action_id);
					ls_event.s_class = new PBString("A");
					ls_event.s_type = new PBString("Reassign");
					// The same code structure is filled twice with code number 6 to get the old
					// and new officers' descriptions. Those names appear in the event, the audit
					// entry and every message.
					ls_code.s_code_no = new PBInt(6);
					ls_code.s_key1 = oldOfficer;
					oldOfficerName = c__f_rs_get_code_desc.f_rs_get_code_desc(ls_code);
					ls_code.s_code_no = new PBInt(6);
					ls_code.s_key1 = newOfficer;
					newOfficerName = c__f_rs_get_code_desc.f_rs_get_code_desc(ls_code);
					attribute1 = new PBString("Reassigned Action from ") + oldOfficerName + new PBString(" to ") + newOfficerName;
					ls_event.s_desc = attribute1;
					ls_event.s_officer = changeOfficer;
					c__f_set_event_entry.f_set_event_entry(ls_event);
					// For the same action and request codes, the old statistics entry is removed
					// first and then a new one is added.
					iu_act_process.uf_stats_act_rem(action_id, serviceCode, requestCode, functionCode, new PBString("N"));
					iu_act_process.uf_stats_act_new(action_id, serviceCode, requestCode, functionCode, new PBString("N"));
					attribute1 = PBSystemFunctions.String((PBAny)action_id);
					// attribute1 is reused as scratch text throughout. Here it holds the action id
					// as a string, which is the key for the comment.
					c__f_rs_set_comment.f_rs_set_comment(attribute1, new PBString("A"), new PBString("Reassign"), reason, changeOfficer);
					oldOfficerNameQuoted = oldOfficerName;
					newOfficerNameQuoted = newOfficerName;
					// The audit entry records the officer-name change for this action as old and
					// new values under ACTION, DETAIL, RESPONSIBLE.
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref changeOfficer, new PBString("ACTION"), new PBString("DETAIL"), new PBString("RESPONSIBLE"), new PBString("M"), PBSystemFunctions.String((PBAny)action_id), oldOfficerNameQuoted, newOfficerNameQuoted);
					// For the old officer, a mail naming the new holder is built with the request
					// and action ids, followed by an action-class notify entry of log type J.
					if ((bool)(emailOldAct == new PBString("Y")))
					{
						ls_email.s_officer_id = oldOfficer;
						ls_email.s_req_id = request_id;
						ls_email.s_act_id = action_id;
						attribute1 = new PBString("Task (") + assignName + new PBString(") has been reassigned to ") + newOfficerName;
						ls_email.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, action_id, attribute1, reason, new PBString("Y"));
						ls_email.s_reason = new PBString("Task (") + assignName + new PBString(") has been Reassigned");
						ls_email.s_officer_type = new PBString("A");
						c__f_rs_send_mail.f_rs_send_mail(ls_email);
						ls_notify.s_request_id = request_id;
						ls_notify.s_action_id = action_id;
						ls_notify.s_officer_code = oldOfficer;
						ls_notify.s_officer_type = new PBString("A");
						ls_notify.s_log_type = new PBString("J");
						attribute1 = new PBString("This  Task has been reassigned from ") + oldOfficerName + new PBString(" to ") + newOfficerName;
						ls_notify.s_comments = attribute1;
						ls_notify.s_auto_ind = new PBString("N");
						ls_notify.s_class = new PBString("A");
						ls_notify.s_sender_code = userOfficer;
						c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref ls_notify);
					}
					// For the new officer, a mail naming the previous holder is built. A notify
					// entry of the same shape as the old officer's is then written for the new
					// officer.
					if ((bool)(emailNewAct == new PBString("Y")))
					{
						ls_email.s_officer_id = newOfficer;
						ls_email.s_req_id = request_id;
						ls_email.s_act_id = action_id;
						attribute1 = new PBString("Task (") + assignName + new PBString(") has been reassigned from ") + oldOfficerName;
						ls_email.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, action_id, attribute1, reason, new PBString("Y"));
						ls_email.s_reason = new PBString("Task (") + assignName + new PBString(") has been Reassigned");
						ls_email.s_officer_type = new PBString("A");
						c__f_rs_send_mail.f_rs_send_mail(ls_email);
						ls_notify.s_request_id = request_id;
						ls_notify.s_action_id = action_id;
						ls_notify.s_officer_code = newOfficer;
						ls_notify.s_officer_type = new PBString("A");
						ls_notify.s_log_type = new PBString("J");
						ls_code.s_code_no = new PBInt(6);
						attribute1 = new PBString("This Task ") + new PBString(" has been reassigned from ") + oldOfficerName + new PBString(" to ") + newOfficerName;
						ls_notify.s_comments = attribute1;
						ls_notify.s_auto_ind = new PBString("N");
						ls_notify.s_class = new PBString("A");
						ls_notify.s_sender_code = userOfficer;
						c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref ls_notify);
					}
					// The request's responsible officer receives request-level messages. The email
					// body is built with action id 0, and the notify entry uses action id 0 and
					// class "R". The action number goes into the text instead, for example "Task
					// 105(...) has been reassigned from X to Y".
					if ((bool)(emailResp == new PBString("Y")))
					{
						ls_email.s_officer_id = responsibleOfficer;
						ls_email.s_req_id = request_id;
						ls_email.s_act_id = action_id;
						attribute1 = new PBString("Task ") + PBSystemFunctions.String((PBAny)action_id) + new PBString("(") + assignName + new PBString(") has been reassigned from ") + oldOfficerName + new PBString(" to ") + newOfficerName;
						ls_email.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id, (PBLong)new PBInt(0), attribute1, reason, new PBString("Y"));
						ls_email.s_reason = new PBString("Task ") + PBSystemFunctions.String((PBAny)action_id) + new PBString("(") + assignName + new PBString(") has been reassigned from") + oldOfficerName + new PBString(" to ") + newOfficerName;
						ls_email.s_officer_type = new PBString("R");
						c__f_rs_send_mail.f_rs_send_mail(ls_email);
						ls_notify.s_request_id = request_id;
						ls_notify.s_action_id = (PBLong)new PBInt(0);
						ls_notify.s_officer_code = responsibleOfficer;
						ls_notify.s_officer_type = new PBString("R");
						ls_notify.s_log_type = new PBString("J");
						attribute1 = new PBString("Task ") + PBSystemFunctions.String((PBAny)action_id) + new PBString(" has been reassigned from ") + oldOfficerName + new PBString(" to ") + newOfficerName;
						ls_notify.s_comments = attribute1;
						ls_notify.s_auto_ind = new PBString("N");
						ls_notify.s_class = new PBString("R");
						ls_notify.s_sender_code = userOfficer;
						c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref ls_notify);
					}
				}
				else
				{
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
			// Pos returns 0 when "database" does not occur in the login message, and only then is
			// the shared transaction stopped. The early error returns above skip this step.
			posn = PBSystemFunctions.Pos(loginMessage, new PBString("database"));
			if ((bool)(posn == (PBLong)new PBInt(0)))
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		return reassign_message;
	}
}
