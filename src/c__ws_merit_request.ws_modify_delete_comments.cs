/*
 * Deletes or modifies one comment row in sr_comments and returns "SUCCESS" or an error message.
 * The row is identified by note id, note class and note code. The caller is checked with
 * f_check_login first, and the database is touched only if that check passes. The method then
 * looks up the caller's responsible code and reads the existing comment, which must have non-empty
 * text. After a successful delete or update the change is committed, audit entries and one event
 * entry are written, and any failed statement is rolled back.
 */
using System;
using System.ComponentModel;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
	public partial class c__ws_merit_request : PBNonVisualObject {
		/// <summary>
		/// The mode is upper-cased before it is compared, so "delete" and "Delete" both delete. Any
		/// other mode value updates the comment instead.
		/// </summary>
		[PBFunctionAttribute("ws_modify_delete_comments", PBModifier.Public, PBFunctionType.Function)]
		public virtual PBString ws_modify_delete_comments(PBString user_id, PBString password, PBString mode, PBLong note_id, PBString note_class, PBLong note_code, PBString comment_txt) {
			PBLong ws_status = PBLong.DefaultValue;
			PBLong i_status = PBLong.DefaultValue;
			PBString ws_message = PBString.DefaultValue;
			PBString ls_return = PBString.DefaultValue;
			PBString ls_message = PBString.DefaultValue;
			PBString ls_class = PBString.DefaultValue;
			PBString ls_code = PBString.DefaultValue;
			PBString ls_surname = PBString.DefaultValue;
			PBString ls_given_names = PBString.DefaultValue;
			PBString ls_officer = PBString.DefaultValue;
			PBString ls_text = PBString.DefaultValue;
			PBString ls_officer_name = PBString.DefaultValue;
			PBString ls_responsible_code = PBString.DefaultValue;
			PBString ls_key_type = PBString.DefaultValue;
			PBDateTime ldt_key_time = PBDateTime.DefaultValue;
			PBDateTime ldt_today = PBDateTime.DefaultValue;
			PBDateTime ldt_old_key_time = PBDateTime.DefaultValue;
			PBBoolean ib_comm_validated = PBBoolean.DefaultValue;
			// Both objects are created through the current session. The login result is then
			// replaced by the clone returned from f_check_login.
			c__login_result o_login_res = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			c__st_event_ret st_event = (c__st_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret));
			//   Check User ID and Password
			o_login_res = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			ib_comm_validated = o_login_res.validated;
			ws_status = o_login_res.ws_status;
			ws_message = o_login_res.ws_message;
			// Starts as "SUCCESS" and is overwritten only by an error branch, so a successful
			// delete or modify returns it unchanged.
			ls_return = new PBString("SUCCESS");
			// The numeric code is turned into a string, for example 42 becomes "42". That string
			// is used for key_code in every statement and passed as the key in the audit entries.
			ls_code = PBSystemFunctions.String(note_code);
			// If validation fails, the login's own message is returned and no database statement
			// runs.
			if (ib_comm_validated == new PBBoolean(false)) {
				ls_return = ws_message;
			}//if User id or password are incorrect.
			else {
				// Holds today at midnight and is written to key_date on modify. ldt_today holds
				// today's date with the current time and is written to key_time. At 14:05,
				// key_date gets today 00:00 and key_time gets today 14:05.
				ldt_old_key_time = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Time(new PBString("00:00:00")));
				ldt_today = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
				IPBValue[] officer_values = new IPBValue[] { ls_officer };
				// user_id is compared case-insensitively. The responsible code found here becomes
				// the officer on the event entry.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { user_id }, officer_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				// The select writes into the array, so each result is copied back into its
				// variable afterwards.
				ls_officer = (PBString)officer_values[0];
				IPBValue[] comment_values = new IPBValue[] { ls_text, ldt_key_time, ls_responsible_code, ls_key_type };
				// Reads the current text, time, owner and key type of the comment. The text
				// decides whether the comment exists, and it is the old value in the audit
				// entries.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select comment_txt,key_time,responsible_code,key_type     from sr_comments    where key_id = ", "    and key_class = ", "    and key_code = ", " " }, new IPBValue[] { note_id, note_class, ls_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { note_id, note_class, ls_code }, comment_values, new PBDataType[] { PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_text = (PBString)comment_values[0];
				ldt_key_time = (PBDateTime)comment_values[1];
				ls_responsible_code = (PBString)comment_values[2];
				ls_key_type = (PBString)comment_values[3];
				// Classes "A" and "Y" are audited under ACTION. Every other class is audited under
				// REQUEST.
				if (note_class == new PBString("A") | note_class == new PBString("Y")) {
					ls_class = new PBString("ACTION");
				}
				else {
					ls_class = new PBString("REQUEST");
				}
				// Null or empty text is treated as "no such comment", which returns the error
				// below.
				if (!(PBSystemFunctions.IsNull(ls_text) | ls_text == new PBString(""))) {
					// Autocommit is turned off so the explicit Commit or Rollback below decides
					// whether the change is kept.
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					if (PBSystemFunctions.Upper(mode) == new PBString("DELETE")) {
						// Comments whose key type is REASSIGN in any letter case are refused, and
						// nothing is deleted.
						if (PBSystemFunctions.Upper(ls_key_type) == new PBString("REASSIGN")) {
							ls_return = new PBString("Error - Cannot DELETE Reasssign comments");
						}//if Delete is selected and the comment is a Reassign
						else {
							// Removes every row matching all three keys.
							PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "delete from sr_comments where key_id = ", "    and key_class = ", "    and key_code = ", " " }, new IPBValue[] { note_id, note_class, ls_code }), new IPBValue[] { note_id, note_class, ls_code }, c__traveller.GetCurrentApplication().sqlca);
							comment_txt = ls_text;
							ldt_today = ldt_key_time;
							// A SQLCode of 0 means the statement succeeded. The commit happens
							// before the audit and event writes.
							if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)) {
								PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
								IPBValue[] name_values = new IPBValue[] { ls_surname, ls_given_names };
								// Looks up the name of the officer who owns the comment, which
								// comes from responsible_code on the row, not the caller.
								PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " }, new IPBValue[] { ls_responsible_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ls_responsible_code }, name_values, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
								ls_surname = (PBString)name_values[0];
								ls_given_names = (PBString)name_values[1];
								if (PBSystemFunctions.IsNull(ls_surname)) {
									ls_surname = new PBString("");
								}//if
								if (PBSystemFunctions.IsNull(ls_given_names)) {
									ls_given_names = new PBString("");
								}//if
								// Null name parts become empty and Trim drops the spare space.
								// Given "Ann" with a null surname, the result is "Ann".
								ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
								// Writes three delete audit entries with action "D". Each carries
								// the old value (text, note time and officer name) and an empty
								// new value.
								c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_class, new PBString("COMMENTS"), new PBString("COMMENT DETAILS"), new PBString("D"), ls_code, ls_text, new PBString(""));
								c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_class, new PBString("COMMENTS"), new PBString("NOTE TIME"), new PBString("D"), ls_code, PBSystemFunctions.String(ldt_key_time, new PBString("dd-mmm-yyyy hh:mm AM/PM")), new PBString(""));
								c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_class, new PBString("COMMENTS"), new PBString("OFFICER"), new PBString("D"), ls_code, ls_officer_name, new PBString(""));
								// The event's key id comes from note_code, not note_id.
								st_event.s_key_id.AssignFrom((PBDecimal)PBSystemFunctions.Long(note_code));
								st_event.s_class = note_class;
								st_event.s_type = new PBString("Delete");
								// This format has no space before AM/PM, unlike the format used in
								// the audit entries.
								ls_message = new PBString("Comment was Deleted on ") + PBSystemFunctions.String(ldt_key_time, new PBString("dd-mmm-yyyy hh:mmAM/PM"));
								st_event.s_desc = ls_message;
								st_event.s_officer = ls_officer;
								c__f_set_event_entry.f_set_event_entry(st_event);
							}//if database update was successful.
							else {
								// The database error text is appended to the returned message, and
								// the open transaction is rolled back.
								ls_return = new PBString("Error - comment delete failed.  ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
								PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}//if database update failed.
						}//if the comment is not a Reassign
					}//if Delete is selected
					else {
						// Writes the new text passed in by the caller and restamps the row with
						// today's midnight and the current time.
						PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "update sr_comments    set comment_txt = ", ",   key_date = ", ",   key_time = ", "    where key_id = ", "    and key_class = ", "    and key_code = ", " " }, new IPBValue[] { comment_txt, ldt_old_key_time, ldt_today, note_id, note_class, ls_code }), new IPBValue[] { comment_txt, ldt_old_key_time, ldt_today, note_id, note_class, ls_code }, c__traveller.GetCurrentApplication().sqlca);
						if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)) {
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							// Audits the text change as old text versus new text, then the time
							// change as the old key time versus now, both with action "M".
							c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_class, new PBString("COMMENTS"), new PBString("COMMENT DETAILS"), new PBString("M"), ls_code, ls_text, comment_txt);
							c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, ls_class, new PBString("COMMENTS"), new PBString("COMMENT DATE"), new PBString("M"), ls_code, PBSystemFunctions.String(ldt_key_time, new PBString("dd-mmm-yyyy hh:mm AM/PM")), PBSystemFunctions.String(ldt_today, new PBString("dd-mmm-yyyy hh:mm AM/PM")));
							st_event.s_key_id.AssignFrom((PBDecimal)PBSystemFunctions.Long(note_code));
							st_event.s_class = note_class;
							st_event.s_type = new PBString("Modify");
							ls_message = new PBString("Comment was Modified on ") + PBSystemFunctions.String(ldt_today, new PBString("dd-mmm-yyyy hh:mmAM/PM"));
							st_event.s_desc = ls_message;
							st_event.s_officer = ls_officer;
							c__f_set_event_entry.f_set_event_entry(st_event);
						}//if database update was successful.
						else {
							// The database error text is appended to the returned message, and the
							// update is rolled back.
							ls_return = new PBString("Error - comment modify failed.  ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
							PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}//if database update failed.
					}//if Modify
				}//if comment is available
				else {
					ls_return = new PBString("Error - Comment is not available");
				}//if comment is not available
				// Pos returns 0 when the login message does not contain "database". Only in that
				// case is the transaction disconnected with Stop.
				i_status = PBSystemFunctions.Pos(ws_message, new PBString("database"));
				if (i_status == (PBLong)new PBInt(0)) {
					PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}//if
			}//if User id or password are correct.
			// Returns "SUCCESS", the login message, or an error text from one of the branches.
			return ls_return;
		}//ws_modify_delete_comments

	}//c__ws_merit_request
