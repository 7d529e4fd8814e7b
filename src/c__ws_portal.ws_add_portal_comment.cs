/*
 * Adds a comment from a web-portal user to a service request and turns it into a manual action on
 * that request. The caller is first checked through f_portal_login. The request is then looked up
 * in sr_requests, or in sr_web_input if sr_requests has no row. The COMMENT entry configuration is
 * read from sr_portal_srf, and the COMMENT action codes are created for the request's service,
 * request and function codes if none exist. When an action is due, the request's due date is moved
 * (or the request is reopened when finalised) before the action, notes, audit entries and portal
 * notification are written; every outcome is reported through one c__ws_result.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_portal : PBNonVisualObject
{
	[PBFunctionAttribute("ws_add_portal_comment", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__ws_result ws_add_portal_comment(PBString user_id, PBString password, PBLong request_id, PBString comment_txt)
	{
		PBLong l_result = PBLong.DefaultValue;
		PBLong l_timelimit = PBLong.DefaultValue;
		PBLong l_rows = PBLong.DefaultValue;
		PBLong l_control = PBLong.DefaultValue;
		PBLong l_pos = PBLong.DefaultValue;
		// Holds the login's s_name_id; it is narrowed to PBLong only when passed to the portal
		// notification near the end.
		PBDecimal l_senior_id = new PBDecimal(0m);
		PBString ls_login_message = PBString.DefaultValue;
		PBString ls_user_type = PBString.DefaultValue;
		PBString ls_portal_id = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString l_request_code = PBString.DefaultValue;
		PBString l_function_code = PBString.DefaultValue;
		PBString ls_finalised_ind = PBString.DefaultValue;
		PBString l_return_to = PBString.DefaultValue;
		PBString ls_comment_type = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_oride_ind = PBString.DefaultValue;
		PBString ls_status = PBString.DefaultValue;
		PBString ls_action_id = PBString.DefaultValue;
		PBString ls_old_value = PBString.DefaultValue;
		PBString ls_new_value = PBString.DefaultValue;
		PBString ls_key_value = PBString.DefaultValue;
		PBString ls_audit_type = PBString.DefaultValue;
		PBString ls_audit_object = PBString.DefaultValue;
		PBString ls_audit_field = PBString.DefaultValue;
		PBString l_created_by = PBString.DefaultValue;
		PBString l_description = PBString.DefaultValue;
		PBBoolean ln_validated = PBBoolean.DefaultValue;
		PBBoolean ln_action = PBBoolean.DefaultValue;
		PBBoolean ln_reopened = PBBoolean.DefaultValue;
		PBDateTime ld_booked_date = PBDateTime.DefaultValue;
		PBDateTime ld_start = PBDateTime.DefaultValue;
		PBDateTime ld_due = PBDateTime.DefaultValue;
		PBDateTime ld_due_date = PBDateTime.DefaultValue;
		// These fresh instances are placeholders; l_login_info, l_action_result_info and
		// l_reopen_result_info are each replaced later by a clone of a returned object.
		c__portal_login l_login_info = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
		c__ws_result l_result_info = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__ws_result l_action_result_info = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__ws_result l_reopen_result_info = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__u_rs_nvo_act_process l_act_process = null;
		c__nvo_portal l_portal = null;
		DBCursor cu_portal_cfg = null;

		// The login object is cloned, so the fields read below come from a private copy and not
		// from the object f_portal_login handed back.
		l_login_info = (c__portal_login)PBSystemFunctions.PBClone((PBPowerObject)c__f_portal_login.f_portal_login(user_id, password));
		ln_validated = l_login_info.s_validated;
		l_result = l_login_info.ws_status;
		ls_login_message = l_login_info.ws_message;
		ls_user_type = l_login_info.s_user_type;
		ls_portal_id = l_login_info.s_portal_id;
		l_senior_id.AssignFrom(l_login_info.s_name_id);

		// A failed login returns the login's own status and message unchanged, and no request data
		// is read or written.
		if ((bool)(ln_validated == new PBBoolean(false)))
		{
			l_result_info.ws_message = ls_login_message;
			l_result_info.ws_status = l_result;
		}
		else
		{
			// PBSQL.Select writes results back into this array by position, so its order must
			// match both the column list and the PBDataType array on the select call.
			IPBValue[] tempA = new IPBValue[] {ls_service_code, l_request_code, l_function_code, ls_finalised_ind, ls_responsible_code, ld_booked_date, ls_status};
			DBStatement selRequest = new DBStatement(new string[] {"select service_code,request_code,function_code,finalised_ind,responsible_code,booked_time,status_code     from sr_requests    where request_id = ", " "}, new IPBValue[] {request_id});
			selRequest = new DBStatement(selRequest, new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
			PBSQL.Select(PBSession.CurrentSession.rtthis, selRequest, new IPBValue[] {request_id}, tempA, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_service_code = (PBString)tempA[0];
			l_request_code = (PBString)tempA[1];
			l_function_code = (PBString)tempA[2];
			ls_finalised_ind = (PBString)tempA[3];
			ls_responsible_code = (PBString)tempA[4];
			ld_booked_date = (PBDateTime)tempA[5];
			ls_status = (PBString)tempA[6];
			// Reset here and set to true only when the request is found solely in sr_web_input; a
			// true value later stops the action from being created.
			ln_reopened = new PBBoolean(false);

			// SQLCode 100 means no sr_requests row matched request_id, so the codes are looked up
			// in sr_web_input instead.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(100)))
			{
				IPBValue[] tempB = new IPBValue[] {ls_service_code, l_request_code, l_function_code, ls_responsible_code};
				DBStatement selWebInput = new DBStatement(new string[] {"select service_code,request_code,function_code,responsible_code     from sr_web_input    where request_id = ", " "}, new IPBValue[] {request_id});
				selWebInput = new DBStatement(selWebInput, new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
				PBSQL.Select(PBSession.CurrentSession.rtthis, selWebInput, new IPBValue[] {request_id}, tempB, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_service_code = (PBString)tempB[0];
				l_request_code = (PBString)tempB[1];
				l_function_code = (PBString)tempB[2];
				ls_responsible_code = (PBString)tempB[3];

				// A web-input row with a service code is treated as an open, unfinalised request;
				// its booked date stays at the value left by the failed select.
				if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_service_code) | ls_service_code == new PBString("")))
				{
					ls_finalised_ind = new PBString("N");
					ls_status = new PBString("OPEN");
					ln_reopened = new PBBoolean(true);
				}
			}

			// A null function code is turned into an empty string so the comparison before the
			// override lookup and the bound values in later statements behave consistently.
			if ((bool)PBSystemFunctions.IsNull((PBAny)l_function_code))
			{
				l_function_code = new PBString("");
			}

			// An empty or null service code after both lookups means the request was not found,
			// which leads to the "doesn't exists" error at the end of this method.
			if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_service_code) | ls_service_code == new PBString("")))
			{
				// Only the first row of the cursor is fetched, so if several active COMMENT rows
				// with entry type T exist, whichever the database returns first supplies the
				// configuration.
				cu_portal_cfg = new DBCursor("__DBVARPrefix_c1", new string[] {"select resp_officer,task_reqd,time_reqd from sr_portal_srf where trigger_type = 'COMMENT' and entry_type = 'T' and active_ind = 'Y' "}, null, c__traveller.GetCurrentApplication().sqlca);

				PBSQL.Open(PBSession.CurrentSession.rtthis, cu_portal_cfg);
				IPBValue[] tempC = new IPBValue[] {l_return_to, ls_comment_type, l_timelimit};
				DBStatement fetchCfg = new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next);
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, cu_portal_cfg, fetchCfg, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.Long}, tempC);
				l_return_to = (PBString)tempC[0];
				ls_comment_type = (PBString)tempC[1];
				l_timelimit = (PBLong)tempC[2];
				PBSQL.Close(PBSession.CurrentSession.rtthis, cu_portal_cfg);

				// With no configured responsible officer, the action goes back to the request's
				// own responsible code.
				if ((bool)(PBSystemFunctions.IsNull((PBAny)l_return_to) | l_return_to == new PBString("")))
				{
					l_return_to = ls_responsible_code;
				}

				// A missing comment type stops processing with the "not setup" error, because the
				// action cannot be created without one.
				if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_comment_type) | ls_comment_type == new PBString("")))
				{
					if ((bool)(l_function_code != new PBString("")))
					{
						IPBValue[] tempD = new IPBValue[] {ls_oride_ind};
						DBStatement selOride = new DBStatement(new string[] {"select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[] {ls_service_code, l_request_code, l_function_code});
						selOride = new DBStatement(selOride, new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
						PBSQL.Select(PBSession.CurrentSession.rtthis, selOride, new IPBValue[] {ls_service_code, l_request_code, l_function_code}, tempD, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						ls_oride_ind = (PBString)tempD[0];

						// The function code survives only when sr_request_fncts gives an override
						// flag other than null, empty or N. For example, oride_ind 'N' clears the
						// code to '', so the count and inserts below work at service and request
						// level.
						if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_oride_ind) | ls_oride_ind == new PBString("") | ls_oride_ind == new PBString("N")))
						{
							l_function_code = new PBString("");
						}
					}

					IPBValue[] tempE = new IPBValue[] {l_rows};
					// Counting the COMMENT rows for this code triple decides whether the action
					// codes must be set up first; any count above zero counts as already set up.
					DBStatement selCount = new DBStatement(new string[] {"select count (*)    from sr_actn_reqd_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = 'COMMENT' "}, new IPBValue[] {ls_service_code, l_request_code, l_function_code});
					selCount = new DBStatement(selCount, new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
					PBSQL.Select(PBSession.CurrentSession.rtthis, selCount, new IPBValue[] {ls_service_code, l_request_code, l_function_code}, tempE, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
					l_rows = (PBLong)tempE[0];

					// Setup inserts the required-action row and then two completion codes,
					// NORESPONSE (OPEN) and DONE (COMPLETED), each committed on its own.
					if ((bool)(l_rows == new PBInt(0)))
					{
						DBStatement insReqd = new DBStatement(new string[] {"insert into sr_actn_reqd_code (service_code,request_code,function_code,assign_code,assign_name,action_format,active_ind,allow_man_ind)   values (", ",", ",", ",'COMMENT','Portal Comment','D','Y','N')"}, new IPBValue[] {ls_service_code, l_request_code, l_function_code});
						PBSQL.Insert(PBSession.CurrentSession.rtthis, insReqd, new IPBValue[] {ls_service_code, l_request_code, l_function_code}, c__traveller.GetCurrentApplication().sqlca);

						// ln_action becomes true only if the required-action row was inserted. A
						// failure here rolls back and leaves ln_action false, so no action is
						// created and the result keeps its initial values.
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
						{
							ln_action = new PBBoolean(true);
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

							DBStatement insNoResponse = new DBStatement(new string[] {"insert into sr_actn_comp_code (service_code,request_code,function_code,assign_code,action_code,action_name,status_code,active_ind,allow_man_ind)   values (", ",", ",", ",'COMMENT','NORESPONSE','Not Started Yet','OPEN','Y','N')"}, new IPBValue[] {ls_service_code, l_request_code, l_function_code});
							PBSQL.Insert(PBSession.CurrentSession.rtthis, insNoResponse, new IPBValue[] {ls_service_code, l_request_code, l_function_code}, c__traveller.GetCurrentApplication().sqlca);

							if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
							{
								PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
							else
							{
								// A failed completion-code insert is rolled back alone; it does
								// not clear ln_action or change the returned result.
								PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}

							DBStatement insDone = new DBStatement(new string[] {"insert into sr_actn_comp_code (service_code,request_code,function_code,assign_code,action_code,action_name,status_code,active_ind,allow_man_ind)   values (", ",", ",", ",'COMMENT','DONE','Action Completed','COMPLETED','Y','N')"}, new IPBValue[] {ls_service_code, l_request_code, l_function_code});
							PBSQL.Insert(PBSession.CurrentSession.rtthis, insDone, new IPBValue[] {ls_service_code, l_request_code, l_function_code}, c__traveller.GetCurrentApplication().sqlca);

							if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
							{
								PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
							else
							{
								PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
						}
						else
						{
							PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
					}
					else
					{
						ln_action = new PBBoolean(true);
					}

					// An action is raised only when the COMMENT setup exists and the request was
					// not taken from sr_web_input.
					if ((bool)(ln_action == new PBBoolean(true) & ln_reopened == new PBBoolean(false)))
					{
						l_act_process = (c__u_rs_nvo_act_process)base.CreateInstance(typeof(c__u_rs_nvo_act_process));
						ld_start = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
						// The due moment comes from f_rs_calc_resp_day, starting now and using the
						// configured time limit.
						ld_due = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ld_start, (PBInt)l_timelimit, new PBInt(0), new PBString("N"), new PBString("N"), new PBString("N"), new PBString("N"), new PBString(""), new PBString("N"));
						// ld_due_date keeps only the date part of ld_due. For example, a due time
						// of 14:30 becomes 00:00 on the same day, for the booked_date column.
						ld_due_date = PBSystemFunctions.DateTime((PBAny)PBSystemFunctions.Date((PBAny)ld_due));

						// A finalised request is reopened through uo_reopen_request with the new
						// due moment. That call's result is stored in l_reopen_result_info but is
						// not copied into the returned result.
						if ((bool)(ls_finalised_ind == new PBString("Y")))
						{
							l_portal = (c__nvo_portal)base.CreateInstance(typeof(c__nvo_portal));
							l_reopen_result_info = (c__ws_result)PBSystemFunctions.PBClone((PBPowerObject)l_portal.uo_reopen_request(request_id, comment_txt, new PBString("N"), new PBString("PORTAL"), ld_due));
						}
						else
						{
							// For an open request, booked_date receives the date-only value and
							// booked_time the full due moment.
							DBStatement updBooked = new DBStatement(new string[] {"update sr_requests    set booked_date = ", ",   booked_time = ", "    where request_id = ", " "}, new IPBValue[] {ld_due_date, ld_due, request_id});
							PBSQL.Update(PBSession.CurrentSession.rtthis, updBooked, new IPBValue[] {ld_due_date, ld_due, request_id}, c__traveller.GetCurrentApplication().sqlca);

							// The audit entry is written only after a successful commit, recording
							// the old booked time against the new due moment in the same format.
							if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
							{
								PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
								ls_key_value = PBSystemFunctions.String((PBAny)request_id);
								ls_audit_type = new PBString("M");
								ls_audit_object = new PBString("REQUEST");
								ls_audit_field = new PBString("DETAIL");
								l_created_by = new PBString("PORTAL");
								l_description = new PBString("Due Date");
								ls_old_value = PBSystemFunctions.String((PBAny)ld_booked_date, new PBString("dd-mm-yyyy hh:mm"));
								ls_new_value = PBSystemFunctions.String((PBAny)ld_due, new PBString("dd-mm-yyyy hh:mm"));
								c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_created_by, ls_audit_object, ls_audit_field, l_description, ls_audit_type, ls_key_value, ls_old_value, ls_new_value);
							}
							else
							{
								PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
						}

						// A ws_status above zero is treated as the new action's identifier, and it
						// is reused below as the notes target, the audit key and the notification
						// argument.
						l_action_result_info = (c__ws_result)PBSystemFunctions.PBClone((PBPowerObject)l_act_process.uf_create_manual_action(request_id, ls_comment_type, l_return_to, PBSystemFunctions.Date((PBAny)ld_due), new PBString("N"), comment_txt, new PBBoolean(false), new PBString(""), new PBString("PORTAL")));
						l_control = l_action_result_info.ws_status;

						if ((bool)(l_control > new PBInt(0)))
						{
							// Notes and their audit entry are written only for a non-empty
							// comment; the audit entry has an empty old value because the notes
							// are new.
							if ((bool)!(PBSystemFunctions.IsNull((PBAny)comment_txt) | comment_txt == new PBString("")))
							{
								c__f_rs_set_actn_notes.f_rs_set_actn_notes(l_control, comment_txt, new PBString("PORTAL"));
								l_created_by = new PBString("PORTAL");
								ls_action_id = PBSystemFunctions.String((PBAny)l_control);
								ls_audit_type = new PBString("M");
								ls_audit_object = new PBString("ACTION");
								ls_audit_field = new PBString("NOTES");
								l_description = new PBString("NOTES");
								ls_old_value = new PBString("");
								ls_new_value = comment_txt;
								c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_created_by, ls_audit_object, ls_audit_field, l_description, ls_audit_type, ls_action_id, ls_old_value, ls_new_value);
							}

							// The notification is sent even when the comment text is empty, as
							// long as the action was created.
							c__f_rs_gen_notify_portal.f_rs_gen_notify_portal(ls_portal_id, (PBLong)l_senior_id, new PBString("COMMENT"), request_id, l_control);
						}
						else
						{
							// A failed action passes its status and message straight to the
							// caller. On success the returned result keeps whatever values a new
							// c__ws_result holds.
							l_result_info.ws_status = l_action_result_info.ws_status;
							l_result_info.ws_message = l_action_result_info.ws_message;
						}
					}
				}
				else
				{
					l_result_info.ws_status = new PBInt(-1);
					l_result_info.ws_message = new PBString("Error - Comment entry type is not setup. Please see your System Administrator");
				}
			}
			else
			{
				l_result_info.ws_status = new PBInt(-1);
				l_result_info.ws_message = new PBString("Error - Request ID: ") + PBSystemFunctions.String((PBAny)request_id) + new PBString(" doesn't exists");
			}
		}

		// Pos returns 0 when "database" does not appear in the login message, including after a
		// successful login whose message lacks that word.
		l_pos = PBSystemFunctions.Pos(ls_login_message, new PBString("database"));

		if ((bool)(l_pos == new PBInt(0)))
		{
			// PBSQL.Stop ends the application's shared transaction object, so any later database
			// work on that object must connect again.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}

		return l_result_info;
	}
}
