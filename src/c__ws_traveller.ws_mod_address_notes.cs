/*
 * Handles one web-service call that adds, deletes or modifies a dated note attached either to a
 * single address or to a whole street. The call is checked against the login first, then the input
 * is validated, then the caller's responsible code is looked up. After that, one branch is chosen
 * by the upper-cased mode. Every branch turns AutoCommit off on the application transaction,
 * writes to a general table (whole street) or a specific table (single address), and commits or
 * rolls back based on SQLCode. Event and audit entries are written only after a successful commit,
 * and the outcome is reported through the returned c__ws_result.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
public partial class c__ws_traveller : PBNonVisualObject
{
	#region Visible Methods

	#region 'ws_mod_address_notes'

	/// <summary>
	/// Returns lst_results, whose ws_status and ws_message are set only on the paths shown. A login
	/// failure copies the status and message from the login result. Validation and SQL errors set
	/// status -1 and a message. A successful ADD sets the message to SUCCESS. A mode other than
	/// ADD, DELETE or MODIFY passes the checks and the responsible-code lookup, then changes
	/// nothing.
	/// </summary>
	[PBFunctionAttribute("ws_mod_address_notes", PBModifier.Public, PBFunctionType.Function)]
	public  virtual c__ws_result ws_mod_address_notes(PBString user_id, PBString password, PBLong address_id, PBLong note_id, PBDateTime from_datetime, PBDateTime to_datetime, PBString comments, PBString mode, PBString whole_street)
	{
		// Link id of a newly added note, taken from f_rs_set_othr_no. It joins the address row to
		// its note text.
		PBLong ll_notecount;
		PBLong ll_temp;
		PBString ls_active_ind;
		PBString ls_ordered_type;
		PBString ls_old_details;
		PBString ls_sql_errtext;
		PBString ls_street_name;
		PBString ls_type_name;
		PBString ls_locality_name;
		PBString ls_responsible_code;
		PBString ls_old_responsible;
		PBString ls_officer_name;
		PBString ls_note_text;
		// Holds the login message from the start to the end of the method, where it is searched
		// for the word "database".
		PBString ls_temp;
		PBDateTime ldt_set_date;
		PBDateTime ldt_set_time;
		PBDateTime ldt_from_date;
		PBDateTime ldt_from_time;
		PBDateTime ldt_to_date;
		PBDateTime ldt_to_time;
		// The ldt_old_* values are read from the existing note row so that the delete and modify
		// paths can log what was there before.
		PBDateTime ldt_old_set_date;
		PBDateTime ldt_old_from_date;
		PBDateTime ldt_old_to_date;
		PBBoolean lb_validated;
		// The lb_change_ind_* flags record what a MODIFY actually changed, and they decide which
		// event and audit entries are written.
		PBBoolean lb_change_ind_text;
		PBBoolean lb_change_ind_date;
		PBBoolean lb_change_ind_other;
		c__login_result lnv_login;
		c__ws_result lst_results;
		c__st_rs_event_ret lst_rs_event_ret;
		PBSessionBase lnv_session;
		IPBValue[] lv_values;
	/* Initialize local variables */
		ll_notecount = PBLong.DefaultValue;
		ll_temp = PBLong.DefaultValue;
		ls_active_ind = PBString.DefaultValue;
		ls_ordered_type = PBString.DefaultValue;
		ls_old_details = PBString.DefaultValue;
		ls_sql_errtext = PBString.DefaultValue;
		ls_street_name = PBString.DefaultValue;
		ls_type_name = PBString.DefaultValue;
		ls_locality_name = PBString.DefaultValue;
		ls_responsible_code = PBString.DefaultValue;
		ls_old_responsible = PBString.DefaultValue;
		ls_officer_name = PBString.DefaultValue;
		ls_note_text = PBString.DefaultValue;
		ls_temp = PBString.DefaultValue;
		ldt_set_date = PBDateTime.DefaultValue;
		ldt_set_time = PBDateTime.DefaultValue;
		ldt_from_date = PBDateTime.DefaultValue;
		ldt_from_time = PBDateTime.DefaultValue;
		ldt_to_date = PBDateTime.DefaultValue;
		ldt_to_time = PBDateTime.DefaultValue;
		ldt_old_set_date = PBDateTime.DefaultValue;
		ldt_old_from_date = PBDateTime.DefaultValue;
		ldt_old_to_date = PBDateTime.DefaultValue;
		lb_validated = PBBoolean.DefaultValue;
		lb_change_ind_text = PBBoolean.DefaultValue;
		lb_change_ind_date = PBBoolean.DefaultValue;
		lb_change_ind_other = PBBoolean.DefaultValue;
		// These instances are created through the current session. lnv_login is replaced at the
		// next step by a clone of the login-check result.
		lnv_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		lst_results = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		lst_rs_event_ret = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
	
	/* User-defined statements */
		
		lnv_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		// Status and message are taken from the login result before the branch, so a failed login
		// can pass them back unchanged.
		lb_validated = lnv_login.validated;
		ll_temp = lnv_login.ws_status;
		ls_temp = lnv_login.ws_message;
		// A failed login skips all database work and goes straight to the final return.
		if (lb_validated == false)
		{
			lst_results.ws_status = ll_temp;
			lst_results.ws_message = ls_temp;
		}
			else
		{
		// DELETE skips these checks because it only needs a note id. ADD, MODIFY and any other
		// mode must supply a comment and a valid date range. The comparison is on the upper-cased
		// mode, so "delete" is also exempt.
		if (PBSystemFunctions.Upper(mode) != "DELETE")
		{
		// A null or empty comment is rejected. Each early return below calls PBSQL.Stop on the
		// application transaction before returning.
		if ( (PBSystemFunctions.IsNull(comments) || comments == ""))
		{
			lst_results.ws_status = -1;
			lst_results.ws_message = "Please provide a comment for address notes";
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			return lst_results;
		}
		// A year of 1 or 1900 counts as no date. For example, a from_datetime whose year is 1900
		// is rejected with "Please provide a correct From Date".
		if ( (PBSystemFunctions.IsNull(from_datetime) || PBSystemFunctions.Year(PBSystemFunctions.Date(from_datetime)) == 1 || PBSystemFunctions.Year(PBSystemFunctions.Date(from_datetime)) == 1900))
		{
			lst_results.ws_status = -1;
			lst_results.ws_message = "Please provide a correct From Date";
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			return lst_results;
		}
		if ( (PBSystemFunctions.IsNull(to_datetime) || PBSystemFunctions.Year(PBSystemFunctions.Date(to_datetime)) == 1 || PBSystemFunctions.Year(PBSystemFunctions.Date(to_datetime)) == 1900))
		{
			lst_results.ws_status = -1;
			lst_results.ws_message = "Please provide a correct To Date";
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			return lst_results;
		}
		// Equal from and to values pass; only a to value earlier than the from value is rejected.
		if (from_datetime > to_datetime)
		{
			lst_results.ws_status = -1;
			lst_results.ws_message = "To date cannot be before the From Date";
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			return lst_results;
		}
		}
		// ldt_set_date is today at midnight, while ldt_set_time is today with the current clock
		// time. Both are stored with the note.
		ldt_set_date = PBSystemFunctions.DateTime(PBSystemFunctions.Today());
		ldt_set_time = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
		// Each bound is split into a midnight date and the full datetime. For example, a
		// from_datetime at 14:30 gives ldt_from_date at 00:00 on the same day and ldt_from_time at
		// 14:30.
		ldt_from_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(from_datetime), PBSystemFunctions.Time("00:00:00"));
		ldt_from_time = from_datetime;
		ldt_to_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(to_datetime), PBSystemFunctions.Time("00:00:00"));
		ldt_to_time = to_datetime;
		lnv_session = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
		lv_values = new IPBValue[] { ls_responsible_code };
		// Looks up the caller's responsible code by user id, comparing case-insensitively. The
		// code is written on inserts and updates and used as the event officer.
		PBSQL.Select(lnv_session.rtthis,
			new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
			new IPBValue[] { user_id }, lv_values,
			new PBDataType[] { PBDataType.String },
			c__traveller.GetCurrentApplication().sqlca);
		ls_responsible_code = (PBString)lv_values[0];
		// The upper-cased mode picks the branch, so "add", "Add" and "ADD" all take the ADD path.
		ls_ordered_type = PBSystemFunctions.Upper(mode);
		if (ls_ordered_type == "ADD")
		{
		// The new link id is used for the address row here and later as the key for the note text.
		ll_notecount = c__f_rs_set_othr_no.f_rs_set_othr_no();
		// With AutoCommit off, the insert below is kept or undone by the explicit commit or
		// rollback that follows the SQLCode check.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
		// whole_street equal to "Y" attaches the note to the street, type and locality of the
		// address. Any other value attaches it to address_id alone.
		if (whole_street == "Y")
		{
		lv_values = new IPBValue[] { ls_street_name, ls_type_name, ls_locality_name };
		PBSQL.Select(lnv_session.rtthis,
			new DBStatement(new DBStatement(new string[] { "select street_name,type_name,locality_name     from sr_new_address    where address_id = ", " " }, new IPBValue[] { address_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			new IPBValue[] { address_id }, lv_values,
			new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String },
			c__traveller.GetCurrentApplication().sqlca);
		ls_street_name = (PBString)lv_values[0];
		ls_type_name = (PBString)lv_values[1];
		ls_locality_name = (PBString)lv_values[2];
		// Nulls become empty strings so the concatenated check below can compare against "". In
		// PowerBuilder, concatenating a null yields null.
		if (PBSystemFunctions.IsNull(ls_street_name))
		{
			ls_street_name = "";
		}
		if (PBSystemFunctions.IsNull(ls_type_name))
		{
			ls_type_name = "";
		}
		if (PBSystemFunctions.IsNull(ls_locality_name))
		{
			ls_locality_name = "";
		}
		// All three parts empty means the address row was not found or holds no street data, so
		// nothing is inserted.
		if ( (ls_street_name + ls_type_name + ls_locality_name == ""))
		{
			lst_results.ws_status = -1;
			lst_results.ws_message = "Error - Address Not found";
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			return lst_results;
		}
		// The whole-street row stores the name parts rather than address_id, with active_ind fixed
		// to 'Y'.
		PBSQL.Insert(lnv_session.rtthis,
			new DBStatement(new string[] { "insert INTO sr_address_gen    (street_name,   type_name,   locality_name,   link_id,   set_date,   set_time,   responsible_code,   active_ind,   from_date,   from_time,   to_date,   to_time)   Values (", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   'Y',   ", ",   ", ",   ", ",   ", ")" },
				new IPBValue[] { ls_street_name, ls_type_name, ls_locality_name, ll_notecount, ldt_set_date, ldt_set_time, ls_responsible_code, ldt_from_date, ldt_from_time, ldt_to_date, ldt_to_time }),
			new IPBValue[] { ls_street_name, ls_type_name, ls_locality_name, ll_notecount, ldt_set_date, ldt_set_time, ls_responsible_code, ldt_from_date, ldt_from_time, ldt_to_date, ldt_to_time },
			c__traveller.GetCurrentApplication().sqlca);
		}
			else
		{
		PBSQL.Insert(lnv_session.rtthis,
			new DBStatement(new string[] { "insert into sr_address_spec (address_id,   link_id,   set_date,   set_time,   responsible_code,   active_ind,   from_date,   from_time,   to_date,   to_time)   values (", ",   ", ",   ", ",   ", ",   ", ",   'Y',   ", ",   ", ",   ", ",   ", ")" },
				new IPBValue[] { address_id, ll_notecount, ldt_set_date, ldt_set_time, ls_responsible_code, ldt_from_date, ldt_from_time, ldt_to_date, ldt_to_time }),
			new IPBValue[] { address_id, ll_notecount, ldt_set_date, ldt_set_time, ls_responsible_code, ldt_from_date, ldt_from_time, ldt_to_date, ldt_to_time },
			c__traveller.GetCurrentApplication().sqlca);
		}
		// A single SQLCode check covers whichever insert ran in the branch above.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
		{
		PBSQL.Commit(lnv_session.rtthis, c__traveller.GetCurrentApplication().sqlca);
		if (!(PBSystemFunctions.IsNull(comments) || comments == ""))
		{
		// The note text is stored after the commit, keyed by the same link id as the inserted row.
		c__f_rs_set_addr_text.f_rs_set_addr_text(ll_notecount, comments);
		}
		// Event entries are keyed by address_id with class "P". The officer is the caller's
		// responsible code.
		lst_rs_event_ret.s_key_id.AssignFrom((PBDecimal)address_id);
		lst_rs_event_ret.s_class = "P";
		lst_rs_event_ret.s_type = "NOTE ADDED";
		lst_rs_event_ret.s_desc = "Note added";
		lst_rs_event_ret.s_officer = ls_responsible_code;
		c__f_rs_set_event_entry.f_rs_set_event_entry(lst_rs_event_ret);
		// Two audit entries with action "A" and an empty old value: one holds the comment text,
		// the other the date range.
		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "ADDRESS", "NOTE", "Note Text", "A", PBSystemFunctions.String(address_id), "", comments);
		// This text uses the midnight date values, so the hh:mm part always reads 00:00. For
		// example, a from time of 14:30 is logged as 00:00.
		ls_note_text = "From Date: " + PBSystemFunctions.String(ldt_from_date, "dd-mm-yyyy hh:mm") + "; To Date: " + PBSystemFunctions.String(ldt_to_date, "dd-mm-yyyy hh:mm");
		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "ADDRESS", "NOTE", "Note Details", "A", PBSystemFunctions.String(address_id), "", ls_note_text);
		lst_results.ws_message = "SUCCESS";
		}
			else
		{
		// The error text is captured before the rollback, which resets the transaction's SQL
		// status.
		ls_sql_errtext = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
		PBSQL.Rollback(lnv_session.rtthis, c__traveller.GetCurrentApplication().sqlca);
		lst_results.ws_status = -1;
		lst_results.ws_message = "Error inserting address notes. SQL Error: " + ls_sql_errtext;
		}
		}
			else
		{
		if (ls_ordered_type == "DELETE")
		{
		// A note id of zero is treated as missing, and the method returns before touching the
		// database.
		if (note_id == 0)
		{
			lst_results.ws_status = -1;
			lst_results.ws_message = "Error - Please provide the note id";
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			return lst_results;
		}
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
		// Same whole-street rule as in ADD. The street parts are resolved from address_id, and the
		// general row is matched by link id plus the case-insensitive parts.
		if (whole_street == "Y")
		{
		lv_values = new IPBValue[] { ls_street_name, ls_type_name, ls_locality_name };
		PBSQL.Select(lnv_session.rtthis,
			new DBStatement(new DBStatement(new string[] { "select street_name,type_name,locality_name     from sr_new_address    where address_id = ", " " }, new IPBValue[] { address_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			new IPBValue[] { address_id }, lv_values,
			new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String },
			c__traveller.GetCurrentApplication().sqlca);
		ls_street_name = (PBString)lv_values[0];
		ls_type_name = (PBString)lv_values[1];
		ls_locality_name = (PBString)lv_values[2];
		// Nulls become empty strings so the concatenated emptiness check below works, as in the
		// ADD path.
		if (PBSystemFunctions.IsNull(ls_street_name))
		{
			ls_street_name = "";
		}
		if (PBSystemFunctions.IsNull(ls_type_name))
		{
			ls_type_name = "";
		}
		if (PBSystemFunctions.IsNull(ls_locality_name))
		{
			ls_locality_name = "";
		}
		if ( (ls_street_name + ls_type_name + ls_locality_name == ""))
		{
			lst_results.ws_status = -1;
			lst_results.ws_message = "Error - Cannot find address details";
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			return lst_results;
		}
		// This select filters by link_id as well as the street parts, so the row it returns
		// belongs to the note being deleted.
		lv_values = new IPBValue[] { ldt_old_from_date, ldt_old_to_date, ls_old_responsible };
		// The old from, to and responsible values are read before the delete so they can be
		// written into the audit entry afterwards.
		PBSQL.Select(lnv_session.rtthis,
			new DBStatement(new DBStatement(new string[] { "select from_time,to_time,responsible_code     from sr_address_gen    where link_id = ", "    and upper (street_name)= upper (", ")   and upper (type_name)= upper (", ")   and upper (locality_name)= upper (", ")" }, new IPBValue[] { note_id, ls_street_name, ls_type_name, ls_locality_name }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			new IPBValue[] { note_id, ls_street_name, ls_type_name, ls_locality_name }, lv_values,
			new PBDataType[] { PBDataType.DateTime, PBDataType.DateTime, PBDataType.String },
			c__traveller.GetCurrentApplication().sqlca);
		ldt_old_from_date = (PBDateTime)lv_values[0];
		ldt_old_to_date = (PBDateTime)lv_values[1];
		ls_old_responsible = (PBString)lv_values[2];
		// Removes the general row matching the note id and the street parts.
		PBSQL.Delete(lnv_session.rtthis,
			new DBStatement(new string[] { "delete from sr_address_gen where link_id = ", "    and upper (street_name)= upper (", ")   and upper (type_name)= upper (", ")   and upper (locality_name)= upper (", ")" },
				new IPBValue[] { note_id, ls_street_name, ls_type_name, ls_locality_name }),
			new IPBValue[] { note_id, ls_street_name, ls_type_name, ls_locality_name },
			c__traveller.GetCurrentApplication().sqlca);
		}
			else
		{
		lv_values = new IPBValue[] { ls_old_responsible, ldt_old_set_date, ldt_old_from_date, ldt_old_to_date };
		// For a single address the row is found by address_id and link id, and its set_time is
		// read as well, for the audit text.
		PBSQL.Select(lnv_session.rtthis,
			new DBStatement(new DBStatement(new string[] { "select responsible_code,set_time,from_time,to_time     from sr_address_spec    where address_id = ", "    and link_id = ", " " }, new IPBValue[] { address_id, note_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			new IPBValue[] { address_id, note_id }, lv_values,
			new PBDataType[] { PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime },
			c__traveller.GetCurrentApplication().sqlca);
		ls_old_responsible = (PBString)lv_values[0];
		ldt_old_set_date = (PBDateTime)lv_values[1];
		ldt_old_from_date = (PBDateTime)lv_values[2];
		ldt_old_to_date = (PBDateTime)lv_values[3];
		PBSQL.Delete(lnv_session.rtthis,
			new DBStatement(new string[] { "delete from sr_address_spec where address_id = ", "    and link_id = ", " " },
				new IPBValue[] { address_id, note_id }),
			new IPBValue[] { address_id, note_id },
			c__traveller.GetCurrentApplication().sqlca);
		}
		// This SQLCode reflects the row delete just above. The row delete is committed before any
		// logging or note-text removal.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
		{
		PBSQL.Commit(lnv_session.rtthis, c__traveller.GetCurrentApplication().sqlca);
		lst_rs_event_ret.s_key_id.AssignFrom((PBDecimal)address_id);
		lst_rs_event_ret.s_class = "P";
		lst_rs_event_ret.s_type = "NOTE DELETED";
		lst_rs_event_ret.s_desc = "Note Deleted";
		lst_rs_event_ret.s_officer = ls_responsible_code;
		c__f_rs_set_event_entry.f_rs_set_event_entry(lst_rs_event_ret);
		// The officer name is resolved from the responsible code stored on the deleted row, not
		// from the caller's code.
		ls_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_old_responsible);
		// The note text must be read here, before sr_address_notes is deleted below. Reversing the
		// order would leave the audit entry without the text.
		ls_note_text = c__f_rs_get_addr_text.f_rs_get_addr_text(note_id);
		// Builds one audit string from the old values. For example: "Officer: <name>; Set Date:
		// <dd-mm-yyyy hh:mm>; From Date: …; To Date: …; Address Note: <text>".
		ls_old_details = "Officer: " + ls_officer_name + "; Set Date: " + PBSystemFunctions.String(ldt_old_set_date, "dd-mm-yyyy hh:mm") + "; From Date: " + PBSystemFunctions.String(ldt_old_from_date, "dd-mm-yyyy hh:mm") + "; To Date: " + PBSystemFunctions.String(ldt_old_to_date, "dd-mm-yyyy hh:mm") + "; Address Note: " + ls_note_text;
		// Action "D" puts the old details in the old-value slot and leaves the new value empty.
		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "ADDRESS", "NOTE", "Note Details", "D", PBSystemFunctions.String(address_id), ls_old_details, "");
		// The note text is deleted in its own step. A failure here rolls back only this delete,
		// because the row delete was already committed.
		PBSQL.Delete(lnv_session.rtthis,
			new DBStatement(new string[] { "delete from sr_address_notes where link_id = ", " " },
				new IPBValue[] { note_id }),
			new IPBValue[] { note_id },
			c__traveller.GetCurrentApplication().sqlca);
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
		{
		PBSQL.Commit(lnv_session.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
			else
		{
		PBSQL.Rollback(lnv_session.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		}
			else
		{
		// Captured before the rollback, as in the insert path.
		ls_sql_errtext = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
		PBSQL.Rollback(lnv_session.rtthis, c__traveller.GetCurrentApplication().sqlca);
		lst_results.ws_status = -1;
		lst_results.ws_message = "Error deleting address notes. SQL Error: " + ls_sql_errtext;
		}
		}
			else
		{
		if (ls_ordered_type == "MODIFY")
		{
		// New set stamps are taken for the update, in the same form as the earlier ones: a
		// midnight date and a full date-time.
		ldt_set_date = PBSystemFunctions.DateTime(PBSystemFunctions.Today());
		ldt_set_time = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
		// lb_change_ind_other is never set in this method, so only a text change leads to the
		// event and audit block below.
		lb_change_ind_text = false;
		lb_change_ind_date = false;
		if (whole_street == "Y")
		{
		// Resolves the street parts exactly as in the other whole-street paths.
		lv_values = new IPBValue[] { ls_street_name, ls_type_name, ls_locality_name };
		PBSQL.Select(lnv_session.rtthis,
			new DBStatement(new DBStatement(new string[] { "select street_name,type_name,locality_name     from sr_new_address    where address_id = ", " " }, new IPBValue[] { address_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			new IPBValue[] { address_id }, lv_values,
			new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String },
			c__traveller.GetCurrentApplication().sqlca);
		ls_street_name = (PBString)lv_values[0];
		ls_type_name = (PBString)lv_values[1];
		ls_locality_name = (PBString)lv_values[2];
		if (PBSystemFunctions.IsNull(ls_street_name))
		{
			ls_street_name = "";
		}
		if (PBSystemFunctions.IsNull(ls_type_name))
		{
			ls_type_name = "";
		}
		if (PBSystemFunctions.IsNull(ls_locality_name))
		{
			ls_locality_name = "";
		}
		// An address with no street data stops the modify before any note row is read.
		if ( (ls_street_name + ls_type_name + ls_locality_name == ""))
		{
			lst_results.ws_status = -1;
			lst_results.ws_message = "Error - Cannot find address details";
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			return lst_results;
		}
		// The existing responsible code, range, active flag and set time are read so the new
		// values can be compared with them.
		lv_values = new IPBValue[] { ls_old_responsible, ldt_old_from_date, ldt_old_to_date, ls_active_ind, ldt_old_set_date };
		PBSQL.Select(lnv_session.rtthis,
			new DBStatement(new DBStatement(new string[] { "select responsible_code,from_time,to_time,active_ind,set_time     from sr_address_gen    where link_id = ", "    and upper (street_name)= upper (", ")   and upper (type_name)= upper (", ")   and upper (locality_name)= upper (", ")" }, new IPBValue[] { note_id, ls_street_name, ls_type_name, ls_locality_name }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			new IPBValue[] { note_id, ls_street_name, ls_type_name, ls_locality_name }, lv_values,
			new PBDataType[] { PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime },
			c__traveller.GetCurrentApplication().sqlca);
		ls_old_responsible = (PBString)lv_values[0];
		ldt_old_from_date = (PBDateTime)lv_values[1];
		ldt_old_to_date = (PBDateTime)lv_values[2];
		ls_active_ind = (PBString)lv_values[3];
		ldt_old_set_date = (PBDateTime)lv_values[4];
		}
			else
		{
		// Single-address version of the read above, keyed by address_id and link id.
		lv_values = new IPBValue[] { ls_old_responsible, ldt_old_from_date, ldt_old_to_date, ls_active_ind, ldt_old_set_date };
		PBSQL.Select(lnv_session.rtthis,
			new DBStatement(new DBStatement(new string[] { "select responsible_code,from_time,to_time,active_ind,set_time     from sr_address_spec    where address_id = ", "    and link_id = ", " " }, new IPBValue[] { address_id, note_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
			new IPBValue[] { address_id, note_id }, lv_values,
			new PBDataType[] { PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime },
			c__traveller.GetCurrentApplication().sqlca);
		ls_old_responsible = (PBString)lv_values[0];
		ldt_old_from_date = (PBDateTime)lv_values[1];
		ldt_old_to_date = (PBDateTime)lv_values[2];
		ls_active_ind = (PBString)lv_values[3];
		ldt_old_set_date = (PBDateTime)lv_values[4];
		}
		// A null stored text is made empty so the comparison below is between two strings.
		ls_note_text = c__f_rs_get_addr_text.f_rs_get_addr_text(note_id);
		if (PBSystemFunctions.IsNull(ls_note_text))
		{
			ls_note_text = "";
		}
		// The comparison ignores case. For example, stored "Gate code" and new "GATE CODE" count
		// as unchanged. A real difference is saved at once, before and outside the date update's
		// commit.
		if (PBSystemFunctions.Upper(ls_note_text) != PBSystemFunctions.Upper(comments))
		{
		c__f_rs_set_addr_text.f_rs_set_addr_text(note_id, comments);
		lb_change_ind_text = true;
		}
		// The comparison is at minute precision, so seconds are ignored. For example, old 09:15:00
		// and new 09:15:40 count as unchanged, and the old value is kept.
		if (PBSystemFunctions.String(ldt_old_from_date, "dd-mm-yyyy hh:mm") != PBSystemFunctions.String(from_datetime, "dd-mm-yyyy hh:mm"))
		{
		lb_change_ind_date = true;
		// A changed bound takes the new day at midnight and the new full value.
		ldt_from_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(from_datetime));
		ldt_from_time = from_datetime;
		}
			else
		{
		// An unchanged bound keeps the old values, so the update rewrites them as they were.
		ldt_from_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(ldt_old_from_date));
		ldt_from_time = ldt_old_from_date;
		}
		// The to bound follows the same minute-precision rule as the from bound.
		if (PBSystemFunctions.String(ldt_old_to_date, "dd-mm-yyyy hh:mm") != PBSystemFunctions.String(to_datetime, "dd-mm-yyyy hh:mm"))
		{
		lb_change_ind_date = true;
		ldt_to_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(to_datetime));
		ldt_to_time = to_datetime;
		}
			else
		{
		ldt_to_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(ldt_old_to_date));
		ldt_to_time = ldt_old_to_date;
		}
		// The row is updated only when at least one bound changed. The update also stamps the new
		// set date and time and the caller's responsible code.
		if (lb_change_ind_date == true)
		{
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
		if (whole_street == "Y")
		{
		PBSQL.Update(lnv_session.rtthis,
			new DBStatement(new string[] { "update sr_address_gen    set from_date = ", ",   from_time = ", ",   to_date = ", ",   to_time = ", ",   set_date = ", ",   set_time = ", ",   responsible_code = ", "    where link_id = ", "    and upper (street_name)= upper (", ")   and upper (type_name)= upper (", ")   and upper (locality_name)= upper (", ")" },
				new IPBValue[] { ldt_from_date, ldt_from_time, ldt_to_date, ldt_to_time, ldt_set_date, ldt_set_time, ls_responsible_code, note_id, ls_street_name, ls_type_name, ls_locality_name }),
			new IPBValue[] { ldt_from_date, ldt_from_time, ldt_to_date, ldt_to_time, ldt_set_date, ldt_set_time, ls_responsible_code, note_id, ls_street_name, ls_type_name, ls_locality_name },
			c__traveller.GetCurrentApplication().sqlca);
		}
			else
		{
		PBSQL.Update(lnv_session.rtthis,
			new DBStatement(new string[] { "update sr_address_spec    set from_date = ", ",   from_time = ", ",   to_date = ", ",   to_time = ", ",   set_date = ", ",   set_time = ", ",   responsible_code = ", "    where address_id = ", "    and link_id = ", " " },
				new IPBValue[] { ldt_from_date, ldt_from_time, ldt_to_date, ldt_to_time, ldt_set_date, ldt_set_time, ls_responsible_code, address_id, note_id }),
			new IPBValue[] { ldt_from_date, ldt_from_time, ldt_to_date, ldt_to_time, ldt_set_date, ldt_set_time, ls_responsible_code, address_id, note_id },
			c__traveller.GetCurrentApplication().sqlca);
		}
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
		{
		PBSQL.Commit(lnv_session.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
			else
		{
		ls_sql_errtext = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
		// The flag is cleared on failure so the audit block below does not log date values that
		// were rolled back.
		lb_change_ind_date = false;
		PBSQL.Rollback(lnv_session.rtthis, c__traveller.GetCurrentApplication().sqlca);
		lst_results.ws_status = -1;
		lst_results.ws_message = "Error updating address note. SQL Error: " + ls_sql_errtext;
		}
		}
		// The event entry is written once per modify call, whatever changed.
		if (lb_change_ind_text == true || lb_change_ind_other == true)
		{
		lst_rs_event_ret.s_key_id.AssignFrom((PBDecimal)address_id);
		lst_rs_event_ret.s_class = "P";
		lst_rs_event_ret.s_type = "NOTE CHANGED";
		lst_rs_event_ret.s_desc = "Note Changed";
		lst_rs_event_ret.s_officer = ls_responsible_code;
		c__f_rs_set_event_entry.f_rs_set_event_entry(lst_rs_event_ret);
		if (lb_change_ind_text == true)
		{
		// Action "M" logs the old stored text against the new comment.
		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "ADDRESS", "NOTE", "Note Details", "M", PBSystemFunctions.String(address_id), ls_note_text, comments);
		}
		// Date, time, officer and set-stamp entries are written only when the date update
		// committed. Because of the outer condition, they are also written only when the text
		// changed.
		if (lb_change_ind_date == true)
		{
		// Date and time parts are logged separately. For example, an old from of 09:15 and a new
		// from of 10:00 on the same day give only a "Note From Time" entry, from 09:15 to 10:00.
		if (PBSystemFunctions.String(ldt_old_from_date, "dd-mm-yyyy hh:mm") != PBSystemFunctions.String(ldt_from_time, "dd-mm-yyyy hh:mm"))
		{
		if (PBSystemFunctions.String(ldt_old_from_date, "dd-mm-yyyy") != PBSystemFunctions.String(ldt_from_time, "dd-mm-yyyy"))
		{
		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "ADDRESS", "NOTE", "Note From Date", "M", PBSystemFunctions.String(address_id), PBSystemFunctions.String(ldt_old_from_date, "dd-mm-yyyy"), PBSystemFunctions.String(ldt_from_time, "dd-mm-yyyy"));
		}
		if (PBSystemFunctions.String(ldt_old_from_date, "hh:mm") != PBSystemFunctions.String(ldt_from_time, "hh:mm"))
		{
		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "ADDRESS", "NOTE", "Note From Time", "M", PBSystemFunctions.String(address_id), PBSystemFunctions.String(ldt_old_from_date, "hh:mm"), PBSystemFunctions.String(ldt_from_time, "hh:mm"));
		}
		}
		// The to bound is logged the same way. Its field labels carry a trailing space.
		if (PBSystemFunctions.String(ldt_old_to_date, "dd-mm-yyyy hh:mm") != PBSystemFunctions.String(ldt_to_time, "dd-mm-yyyy hh:mm"))
		{
		if (PBSystemFunctions.String(ldt_old_to_date, "dd-mm-yyyy") != PBSystemFunctions.String(ldt_to_time, "dd-mm-yyyy"))
		{
		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "ADDRESS", "NOTE", "Note To Date ", "M", PBSystemFunctions.String(address_id), PBSystemFunctions.String(ldt_old_to_date, "dd-mm-yyyy"), PBSystemFunctions.String(ldt_to_time, "dd-mm-yyyy"));
		}
		if (PBSystemFunctions.String(ldt_old_to_date, "hh:mm") != PBSystemFunctions.String(ldt_to_time, "hh:mm"))
		{
		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "ADDRESS", "NOTE", "Note To Time ", "M", PBSystemFunctions.String(address_id), PBSystemFunctions.String(ldt_old_to_date, "hh:mm"), PBSystemFunctions.String(ldt_to_time, "hh:mm"));
		}
		}
		// The date update always writes the caller's responsible code. So when that code differs
		// from the stored one, the change is logged with both officer names.
		if (ls_responsible_code != ls_old_responsible)
		{
		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "ADDRESS", "NOTE", "Note Officer", "M", PBSystemFunctions.String(address_id), c__f_rs_get_officer_name.f_rs_get_officer_name(ls_old_responsible), c__f_rs_get_officer_name.f_rs_get_officer_name(ls_responsible_code));
		}
		// The set date and time are always logged here, comparing the old stored set time with the
		// new ldt_set_time.
		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "ADDRESS", "NOTE", "Note Set Date", "M", PBSystemFunctions.String(address_id), PBSystemFunctions.String(ldt_old_set_date, "dd-mm-yyyy"), PBSystemFunctions.String(ldt_set_time, "dd-mm-yyyy"));
		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "ADDRESS", "NOTE", "Note Set Time", "M", PBSystemFunctions.String(address_id), PBSystemFunctions.String(ldt_old_set_date, "hh:mm"), PBSystemFunctions.String(ldt_set_time, "hh:mm"));
		}
		}
		}
		}
		}
	
		// ls_temp still holds the login message. Pos returns 0 when "database" does not appear in
		// it, and then PBSQL.Stop is called. This step runs only on the validated path and only
		// when no early return has happened.
		ll_temp = PBSystemFunctions.Pos(ls_temp, "database");
		if (ll_temp == 0)
		{
		PBSQL.Stop(lnv_session.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		}
		// Reached after a login failure and after every branch that did not return early.
		return lst_results;
}
	#endregion

	#endregion

}
