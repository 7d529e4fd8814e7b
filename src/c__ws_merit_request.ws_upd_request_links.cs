/*
 * Links or unlinks two service requests for a web-service caller, after checking their user id and
 * password. The login check comes first: a failed login copies its status and message into the
 * returned result and touches no data. A successful login looks up the caller's officer code, then
 * branches on the upper-cased mode, "LINK" or "UNLINK". Each side of the link is stored as its own
 * row in sr_request_link, one per direction. Every row change is committed on its own and followed
 * by an optional comment, an event entry and an audit entry for that request.
 */
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder;
using System;

[PBGroup("ws_merit_request", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : PBNonVisualObject
{
	#region PowerBuilder methods
	/// <summary>
	/// Returns a result whose message is "SUCCESS" unless a check or a statement fails. Failures
	/// set ws_status to -1 and return at once. On success ws_status is never assigned, so it keeps
	/// the result object's default. A mode other than LINK or UNLINK, in any letter case, changes
	/// nothing and still reports SUCCESS.
	/// </summary>
	[PBFunction("ws_upd_request_links", PBModifier.Local, PBFunctionType.Other)]
	public virtual c__ws_result ws_upd_request_links(PBString user_id, PBString password, PBLong request_id, PBLong link_id, PBString mode, PBString comment)
	{
		PBLong l_Status = PBLong.DefaultValue;
		PBLong l_Count = PBLong.DefaultValue;
		// Receives the position of "database" in l_Err at the end of the method; 0 means the text
		// was not found.
		PBLong n_l_Pos = PBLong.DefaultValue;
		PBString l_Err = PBString.DefaultValue;
		PBString l_Officer = PBString.DefaultValue;
		PBString l_Upper = PBString.DefaultValue;
		PBBoolean l_Validated = PBBoolean.DefaultValue;

		c__login_result nLoginResult;
		c__ws_result nWsResult;
		c__st_rs_event_ret I_Event;
		// PBSQL.Select writes fetched values into these one-element arrays, and each value is read
		// back from element 0 after the call.
		IPBValue[] l_OfficerOut;
		IPBValue[] l_CountOut;
		
		nLoginResult = ((c__login_result)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result))));
		nWsResult = ((c__ws_result)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result))));
		I_Event = ((c__st_rs_event_ret)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret))));

		// f_check_login is called once, and its validated flag, status and message drive the first
		// branch. Its message stays in l_Err on the success path and is what the final "database"
		// search examines.
		nLoginResult = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		l_Validated = nLoginResult.validated;
		l_Status = nLoginResult.ws_status;
		l_Err = nLoginResult.ws_message;
		
		if((l_Validated == new PBBoolean(false)))
		{
			nWsResult.ws_status = l_Status;
			nWsResult.ws_message = l_Err;
		}
		else
		{
			nWsResult.ws_message = new PBString("SUCCESS");
			l_OfficerOut = new IPBValue[] {l_Officer};
			// The user id is upper-cased on both sides of the comparison, so "jsmith" and "JSMITH"
			// match the same sr_responsible row. The officer code is recorded on every comment and
			// event written below.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement (new string[]{"select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, l_OfficerOut, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			l_Officer = ((PBString)l_OfficerOut[0]);
			l_Upper = PBSystemFunctions.Upper(mode);
			if((l_Upper == new PBString("LINK")))
			{
				// A request cannot be linked to itself, for example request_id 7 with link_id 7.
				if((request_id == link_id))
				{
					nWsResult.ws_status = ((PBLong)(new PBInt (- 1)));
					nWsResult.ws_message = new PBString ("Cannot link request onto itself");
					return nWsResult;
				}
				l_CountOut = new IPBValue[] {l_Count};
				// Checks both directions, so a link counts as existing whichever side created it.
				// With request_id 10 and link_id 20, a row (10,20) or a row (20,10) makes the
				// count non-zero.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement (new string[]{"select count (request_id)    from sr_request_link    where (request_id = ", " and link_id = ", ")   or (request_id = ", " and link_id = ", ")"}, new IPBValue[] {request_id, link_id, link_id, request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {request_id, link_id, link_id, request_id}, l_CountOut, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				l_Count = ((PBLong)l_CountOut[0]);
				if((l_Count > new PBInt (0)))
				{
					nWsResult.ws_status = ((PBLong)(new PBInt (- 1)));
					nWsResult.ws_message = new PBString ("Request ") + PBSystemFunctions.String (request_id) + new PBString (" and request ") + PBSystemFunctions.String (link_id) + new PBString (" is already linked");
					return nWsResult;
				}
				else
				{
					// The count is reset before it is reused for the existence query.
					l_Count = (new PBInt (0));
					l_CountOut = new IPBValue[] {l_Count};
					// Only link_id is looked up in sr_requests here; request_id is not checked.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement (new string[]{"select count (request_id)    from sr_requests    where request_id = ", " "}, new IPBValue[] {link_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {link_id}, l_CountOut, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
					l_Count = ((PBLong)l_CountOut[0]);
					if((l_Count == new PBInt (0)))
					{
						nWsResult.ws_status = ((PBLong)(new PBInt (- 1)));
						nWsResult.ws_message = new PBString ("Request ") + PBSystemFunctions.String (link_id) + new PBString (" doesn't exists");
						return nWsResult;
					}
					// With auto-commit off, the explicit Commit and Rollback calls below control
					// when each insert becomes permanent.
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					// The forward row is inserted first, for example (10,20).
					PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement (new string[]{"insert into sr_request_link (request_id,link_id)   values (", ",", ")"}, new IPBValue[] {request_id, link_id}), new IPBValue[] {request_id, link_id}, c__traveller.GetCurrentApplication().sqlca);
					if((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt (0)))
					{
						// The forward row is committed before the reverse row is inserted. The
						// rollback in the inner failure branch therefore covers only the reverse
						// insert, and the forward row stays.
						PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						// The comment is attached only when it is neither null nor empty. The same
						// rule applies in every branch below.
						if(!(PBSystemFunctions.IsNull(comment) | (comment == new PBString (""))))
						{
							c__f_rs_set_comment.f_rs_set_comment(PBSystemFunctions.String (request_id), new PBString ("R"), new PBString ("Link"), comment, l_Officer);
						}

						// I_Event is filled in full before each call, so the same instance can be
						// reused for the reverse direction.
						I_Event.s_key_id.AssignFrom((PBDecimal)request_id);
						I_Event.s_class = new PBString ("R");
						I_Event.s_type = new PBString ("Link");
						I_Event.s_desc = new PBString ("Linked Request ") + PBSystemFunctions.String (request_id) + new PBString (" to ") + PBSystemFunctions.String (link_id);
						I_Event.s_officer = l_Officer;
						c__f_rs_set_event_entry.f_rs_set_event_entry(I_Event);
						// In link audit entries, the description goes in the last argument and the
						// argument before it is empty. Unlink entries use the opposite positions.
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString ("REQUEST"), new PBString ("LINK"), new PBString ("LINK"), new PBString ("A"), PBSystemFunctions.String (request_id), new PBString (""), new PBString ("Request link added ") + PBSystemFunctions.String (request_id) + new PBString (" to ") + PBSystemFunctions.String (link_id));
						// The reverse row, for example (20,10), makes the link visible from
						// link_id's side as well.
						PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement (new string[]{"insert into sr_request_link (request_id,link_id)   values (", ",", ")"}, new IPBValue[] {link_id, request_id}), new IPBValue[] {link_id, request_id}, c__traveller.GetCurrentApplication().sqlca);
						if((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt (0)))
						{
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							if(!(PBSystemFunctions.IsNull(comment) | (comment == new PBString (""))))
							{
								c__f_rs_set_comment.f_rs_set_comment(PBSystemFunctions.String (link_id), new PBString ("R"), new PBString ("Link"), comment, l_Officer);
							}

							I_Event.s_key_id.AssignFrom((PBDecimal)link_id);
							I_Event.s_class = new PBString ("R");
							I_Event.s_type = new PBString ("Link");
							I_Event.s_desc = new PBString ("Linked Request ") + PBSystemFunctions.String (link_id) + new PBString (" to ") + PBSystemFunctions.String (request_id);
							I_Event.s_officer = l_Officer;
							c__f_rs_set_event_entry.f_rs_set_event_entry(I_Event);
							c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString ("REQUEST"), new PBString ("LINK"), new PBString ("LINK"), new PBString ("A"), PBSystemFunctions.String (link_id), new PBString (""), new PBString ("Request link added ") + PBSystemFunctions.String (link_id) + new PBString (" to ") + PBSystemFunctions.String (request_id));
						}
						else
						{
							// The database error text is captured before the rollback. It is not
							// copied into the result, whose message only names the two requests.
							l_Err = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
							PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							nWsResult.ws_status = ((PBLong)(new PBInt (- 1)));
							nWsResult.ws_message = new PBString ("Error linking request ") + PBSystemFunctions.String (link_id) + new PBString (" to ") + PBSystemFunctions.String (request_id);
							return nWsResult;
						}

					}
					else
					{
						// This branch is reached when the forward insert fails. Nothing has been
						// committed for this link yet.
						l_Err = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
						PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						nWsResult.ws_status = ((PBLong)(new PBInt (- 1)));
						nWsResult.ws_message = new PBString ("Error linking request ") + PBSystemFunctions.String (request_id) + new PBString (" to ") + PBSystemFunctions.String (link_id);
						return nWsResult;
					}

				}

			}
			else
			{
				if((l_Upper == new PBString ("UNLINK")))
				{
					l_CountOut = new IPBValue[] {l_Count};
					// Counts only the forward row (request_id, link_id). The reverse direction is
					// counted separately further down.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement (new string[]{"select count (request_id)    from sr_request_link    where request_id = ", " and link_id = ", " "}, new IPBValue[] {request_id, link_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {request_id, link_id}, l_CountOut, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
					l_Count = ((PBLong)l_CountOut[0]);
					// Turning off auto-commit lets each delete below be committed or rolled back
					// on its own.
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					// The two directions are removed independently. A missing row in one direction
					// is skipped silently, so a one-way link can still be cleared. A failed delete
					// is rolled back and reported with a status of -1.
					if((l_Count > new PBInt (0)))
					{
						PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement (new string[]{"delete from sr_request_link where request_id = ", "    and link_id = ", " "}, new IPBValue[] {request_id, link_id}), new IPBValue[] {request_id, link_id}, c__traveller.GetCurrentApplication().sqlca);
						if((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt (0)))
						{
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							if(!(PBSystemFunctions.IsNull(comment) | (comment == new PBString (""))))
							{
								c__f_rs_set_comment.f_rs_set_comment(PBSystemFunctions.String (request_id), new PBString ("R"), new PBString ("Link"), comment, l_Officer);
							}

							I_Event.s_key_id.AssignFrom((PBDecimal)request_id);
							I_Event.s_class = new PBString ("R");
							I_Event.s_type = new PBString ("Link");
							I_Event.s_desc = new PBString ("Request Link Deleted ") + PBSystemFunctions.String (request_id) + new PBString (" to ") + PBSystemFunctions.String (link_id);
							I_Event.s_officer = l_Officer;
							c__f_rs_set_event_entry.f_rs_set_event_entry(I_Event);
							// Unlink audit entries carry the action code "D". The description goes
							// in the argument before the last, and the last argument is empty.
							c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString ("REQUEST"), new PBString ("LINK"), new PBString ("LINK"), new PBString ("D"), PBSystemFunctions.String (request_id), new PBString ("Request link deleted ") + PBSystemFunctions.String (request_id) + new PBString (" to ") + PBSystemFunctions.String (link_id), new PBString (""));
						}
						else
						{
							l_Err = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
							PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							nWsResult.ws_status = ((PBLong)(new PBInt (- 1)));
							nWsResult.ws_message = new PBString ("Error unlinking request ") + PBSystemFunctions.String (request_id) + new PBString (" to ") + PBSystemFunctions.String (link_id);
							return nWsResult;
						}

					}

					// The counter is reset so the reverse-direction query starts from 0. Without
					// this reset, a value left over from the forward count could be read back if
					// the query fetched nothing.
					l_Count = (new PBInt (0));
					l_CountOut = new IPBValue[] {l_Count};
					// The reverse row (link_id, request_id) is checked and removed independently.
					// If neither row exists, the call ends with the default result and message
					// SUCCESS.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement (new string[]{"select count (request_id)    from sr_request_link    where request_id = ", " and link_id = ", " "}, new IPBValue[] {link_id, request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {link_id, request_id}, l_CountOut, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
					l_Count = ((PBLong)l_CountOut[0]);
					if((l_Count > new PBInt (0)))
					{
						PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement (new string[]{"delete from sr_request_link where request_id = ", "    and link_id = ", " "}, new IPBValue[] {link_id, request_id}), new IPBValue[] {link_id, request_id}, c__traveller.GetCurrentApplication().sqlca);
						if((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt (0)))
						{
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							if(!(PBSystemFunctions.IsNull(comment) | (comment == new PBString (""))))
							{
								c__f_rs_set_comment.f_rs_set_comment(PBSystemFunctions.String (link_id), new PBString ("R"), new PBString ("Link"), comment, l_Officer);
							}

							I_Event.s_key_id.AssignFrom((PBDecimal)link_id);
							I_Event.s_class = new PBString ("R");
							I_Event.s_type = new PBString ("Link");
							I_Event.s_desc = new PBString ("Request Link Deleted ") + PBSystemFunctions.String (link_id) + new PBString (" to ") + PBSystemFunctions.String (request_id);
							I_Event.s_officer = l_Officer;
							c__f_rs_set_event_entry.f_rs_set_event_entry(I_Event);
							c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString ("REQUEST"), new PBString ("LINK"), new PBString ("LINK"), new PBString ("D"), PBSystemFunctions.String (link_id), new PBString ("Request link deleted ") + PBSystemFunctions.String (link_id) + new PBString (" to ") + PBSystemFunctions.String (request_id), new PBString (""));
						}
						else
						{
							l_Err = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
							PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							nWsResult.ws_status = ((PBLong)(new PBInt (- 1)));
							nWsResult.ws_message = new PBString ("Error unlinking request ") + PBSystemFunctions.String (link_id) + new PBString (" to ") + PBSystemFunctions.String (request_id);
							return nWsResult;
						}

					}

				}

			}

			// The search runs on whatever l_Err holds at this point. Every failing SQL branch has
			// already returned, so this is the text from the login check.
			n_l_Pos = PBSystemFunctions.Pos(l_Err, new PBString ("database"));
			if((n_l_Pos == new PBInt (0)))
			{
				// Stop is issued on the shared application transaction only when l_Err does not
				// contain "database".
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}

		}

		// This result is also returned for a failed login, carrying the status and message copied
		// from the login check.
		return nWsResult;
	}
	#endregion
}
