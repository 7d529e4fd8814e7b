/*
 * Changes the basic details of one service request for a web-service caller and returns "SUCCESS"
 * or an error message. The caller is checked through f_check_login, and the stored row in
 * sr_requests and the language code in sr_req_ufields are read. Blank or null arguments are
 * replaced by the stored values, so only the fields actually supplied can change. After the
 * sr_requests update is committed, the language code may be updated. Every field that differs from
 * its old value gets an audit entry through f_rs_write_audit_entry, usually with code descriptions
 * looked up by f_rs_get_code_desc. If anything changed, one event entry is recorded through
 * f_set_event_entry.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup(@"ws_merit_request", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : PBNonVisualObject
{
	#region PowerBuilder Function Aliases
#pragma warning disable 109
#pragma warning restore 109
	#endregion

/// <summary>
/// Returns the login error text when validation fails, "ERROR updating request" plus the database
/// error text when an update fails, and "SUCCESS" otherwise. Apart from request_type, every detail
/// argument is optional: a null or empty value keeps the stored value.
/// </summary>
[PBFunction(@"ws_modify_request_details", PBModifier.None, PBFunctionType.Function)]
public virtual PBString ws_modify_request_details(PBString user_id, PBString password, PBLong request_id, PBString request_type, PBString due_datetime, PBString provider, PBString division, PBString department, PBString how_received, PBString reference_no, PBString priority, PBString centre)
{
	var ll_status = PBLong.DefaultValue;
	var ll_pos = PBLong.DefaultValue;
	var ls_message = PBString.DefaultValue;
	var ls_errormsg = PBString.DefaultValue;
	var ls_lang = PBString.DefaultValue;
	var ls_centre = PBString.DefaultValue;
	var ls_provider = PBString.DefaultValue;
	var ls_div = PBString.DefaultValue;
	var ls_dep = PBString.DefaultValue;
	var ls_rec = PBString.DefaultValue;
	var ls_priority = PBString.DefaultValue;
	var ls_ref = PBString.DefaultValue;
	var ls_req = PBString.DefaultValue;
	var ls_prev_desc = PBString.DefaultValue;
	var ls_new_desc = PBString.DefaultValue;
	var ls_junk = PBString.DefaultValue;
	var ls_responsible = PBString.DefaultValue;
	var lb_validated = PBBoolean.DefaultValue;
	// Starts false and is set by any audited difference; it alone decides whether the event entry
	// is written.
	var lb_change_made = new PBBoolean(false);
	// ls_time_due and ls_date_due hold the stored booked_time and booked_date. lw_date_due and
	// lw_date_due_prev hold the values written back to those same columns.
	var ls_time_due = PBDateTime.DefaultValue;
	var ls_date_due = PBDateTime.DefaultValue;
	var lw_date_due = PBDateTime.DefaultValue;
	var lw_date_due_prev = PBDateTime.DefaultValue;
	// These structures are filled later: lstr_login from the clone at the next step,
	// lstr_rs_code_ret once per description lookup, and lstr_rs_event_ret for the event entry.
	c__login_result lstr_login = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
	c__st_rs_code_ret lstr_rs_code_ret = (c__st_rs_code_ret) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
	c__st_event_ret lstr_rs_event_ret = (c__st_event_ret) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret));
	// The login result is cloned, and only its validated flag, status and message are used
	// afterwards.
	lstr_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
	lb_validated = lstr_login.validated;
	ll_status = lstr_login.ws_status;
	ls_errormsg = lstr_login.ws_message;
	// When validation fails, no database work is done and the login message becomes the return
	// value.
	if (lb_validated == new PBBoolean(false))
	{
		ls_message = ls_errormsg;
	}
	else
	{
		IPBValue[] la_responsible = new IPBValue[] {ls_responsible};
		// Matches the user id without regard to case. The responsible code found here becomes the
		// officer on the event entry.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select responsible_code     from sr_responsible    where upper (user_id)= upper (", @")"}, new IPBValue[] {user_id}), new[] {new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, la_responsible, new[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_responsible = (PBString) la_responsible[0];
		// Set before the updates and overwritten only when an update fails, so later steps that
		// produce no SQL error leave "SUCCESS".
		ls_message = (PBString) "SUCCESS";
		// Text form of the request id, used as the key in every audit entry.
		ls_req = PBSystemFunctions.String(request_id);
		IPBValue[] la_request = new IPBValue[] {ls_date_due, ls_time_due, ls_provider, ls_priority, ls_centre, ls_div, ls_dep, ls_rec, ls_ref};
		// Reads the current values so that blank arguments can fall back to them and so that each
		// audit entry can show the old value.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select booked_date,booked_time,provider_no,priority_code,centre_code,div_code,dep_code,received_code,refer_no     from sr_requests    where request_id = ", @" "}, new IPBValue[] {request_id}), new[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {request_id}, la_request, new[] {PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_date_due = (PBDateTime) la_request[0];
		ls_time_due = (PBDateTime) la_request[1];
		ls_provider = (PBString) la_request[2];
		ls_priority = (PBString) la_request[3];
		ls_centre = (PBString) la_request[4];
		ls_div = (PBString) la_request[5];
		ls_dep = (PBString) la_request[6];
		ls_rec = (PBString) la_request[7];
		ls_ref = (PBString) la_request[8];
		IPBValue[] la_lang = new IPBValue[] {ls_lang};
		// The stored language code is compared with request_type to decide both the second update
		// and the "REQUEST TYPE" audit entry.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {@"select language_code     from sr_req_ufields    where request_id = ", @" "}, new IPBValue[] {request_id}), new[] {new DBOutputVarInfo(false)}), new IPBValue[] {request_id}, la_lang, new[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_lang = (PBString) la_lang[0];
		// Null columns become empty strings so that the later != comparisons with the arguments
		// give true or false rather than null.
		if (PBSystemFunctions.IsNull(ls_provider) == new PBBoolean(true))
		{
			ls_provider = (PBString) "";
		}
		if (PBSystemFunctions.IsNull(ls_priority) == new PBBoolean(true))
		{
			ls_priority = (PBString) "";
		}
		if (PBSystemFunctions.IsNull(ls_centre) == new PBBoolean(true))
		{
			ls_centre = (PBString) "";
		}
		if (PBSystemFunctions.IsNull(ls_div) == new PBBoolean(true))
		{
			ls_div = (PBString) "";
		}
		if (PBSystemFunctions.IsNull(ls_dep) == new PBBoolean(true))
		{
			ls_dep = (PBString) "";
		}
		if (PBSystemFunctions.IsNull(ls_rec) == new PBBoolean(true))
		{
			ls_rec = (PBString) "";
		}
		if (PBSystemFunctions.IsNull(ls_ref) == new PBBoolean(true))
		{
			ls_ref = (PBString) "";
		}
		if (PBSystemFunctions.IsNull(ls_lang) == new PBBoolean(true))
		{
			ls_lang = (PBString) "";
		}
		// A supplied due_datetime writes two columns: booked_time gets the full value, and
		// booked_date gets its date part at 00:00:00. For example, an afternoon value of 14:30
		// keeps 14:30 in booked_time, while booked_date holds the same day at midnight.
		if ((PBSystemFunctions.IsNull(due_datetime) | due_datetime == new PBString("")) == new PBBoolean(false))
		{
			lw_date_due = PBSystemFunctions.DateTime(due_datetime);
			lw_date_due_prev = PBSystemFunctions.DateTime(PBSystemFunctions.Date(due_datetime), PBSystemFunctions.Time("00:00:00"));
		}
		else
		{
			// When no due date is given, both stored columns are written back unchanged.
			lw_date_due = ls_time_due;
			lw_date_due_prev = ls_date_due;
		}
		// Each optional argument that is null or empty takes the stored value, so its comparison
		// below finds no change and writes no audit entry.
		if ((PBSystemFunctions.IsNull(provider) | provider == new PBString("")) == new PBBoolean(true))
		{
			provider = ls_provider;
		}
		if ((PBSystemFunctions.IsNull(centre) | centre == new PBString("")) == new PBBoolean(true))
		{
			centre = ls_centre;
		}
		if ((PBSystemFunctions.IsNull(division) | division == new PBString("")) == new PBBoolean(true))
		{
			division = ls_div;
		}
		if ((PBSystemFunctions.IsNull(department) | department == new PBString("")) == new PBBoolean(true))
		{
			department = ls_dep;
		}
		if ((PBSystemFunctions.IsNull(how_received) | how_received == new PBString("")) == new PBBoolean(true))
		{
			how_received = ls_rec;
		}
		if ((PBSystemFunctions.IsNull(reference_no) | reference_no == new PBString("")) == new PBBoolean(true))
		{
			reference_no = ls_ref;
		}
		if ((PBSystemFunctions.IsNull(priority) | priority == new PBString("")) == new PBBoolean(true))
		{
			priority = ls_priority;
		}
		// Turning off autocommit lets the update be committed or rolled back explicitly according
		// to SQLCode.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		// Writes all nine columns in one statement, including those that fell back to their stored
		// values.
		PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[] {@"update sr_requests    set booked_date = ", @",   booked_time = ", @",   provider_no = ", @",   centre_code = ", @",   div_code = ", @",   dep_code = ", @",   received_code = ", @",   refer_no = ", @",   priority_code = ", @"    where request_id = ", @" "}, new IPBValue[] {lw_date_due_prev, lw_date_due, provider, centre, division, department, how_received, reference_no, priority, request_id}), new IPBValue[] {lw_date_due_prev, lw_date_due, provider, centre, division, department, how_received, reference_no, priority, request_id}, c__traveller.GetCurrentApplication().sqlca);
		if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)) == new PBBoolean(true))
		{
			PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			// request_type has no fallback. Any value that differs from the stored language code,
			// including an empty string, is written to sr_req_ufields.
			if ((ls_lang != request_type) == new PBBoolean(true))
			{
				PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[] {@"update sr_req_ufields    set language_code = ", @"    where request_id = ", @" "}, new IPBValue[] {request_type, request_id}), new IPBValue[] {request_type, request_id}, c__traveller.GetCurrentApplication().sqlca);
			}
			// SQLCode here belongs to the most recent statement. That is the language update when
			// it ran, and otherwise the commit just before it.
			if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)) == new PBBoolean(true))
			{
				PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			else
			{
				ls_message = (PBString) "ERROR updating request " + PBSystemFunctions.String(request_id) + " " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// Both times are compared as text formatted to the minute, so a difference only in
			// seconds produces no audit entry. For example, 14:30:10 and 14:30:45 both format as
			// 02:30PM.
			if ((PBSystemFunctions.String(ls_time_due, (PBString) "dd-mmm-yyyy hh:mmAM/PM") != PBSystemFunctions.String(lw_date_due, (PBString) "dd-mmm-yyyy hh:mmAM/PM")) == new PBBoolean(true))
			{
				// The audit and event steps below run whenever the first update succeeded,
				// whatever the result of the language update.
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, (PBString) "REQUEST", (PBString) "DETAIL", (PBString) "DUE DATE/TIME", (PBString) "M", ls_req, PBSystemFunctions.String(ls_time_due, (PBString) "dd-mmm-yyyy hh:mmAM/PM"), PBSystemFunctions.String(lw_date_due, (PBString) "dd-mmm-yyyy hh:mmAM/PM"));
				lb_change_made = new PBBoolean(true);
			}
			// When the provider changed, the old and new codes are each turned into a description
			// through the same structure, reusing it with code number 1. Those two descriptions,
			// not the raw codes, go into the audit entry. The blocks that follow use the same
			// pattern with their own code numbers.
			if ((ls_provider != provider) == new PBBoolean(true))
			{
				lstr_rs_code_ret.s_code_no = new PBInt(1);
				lstr_rs_code_ret.s_key1 = ls_provider;
				ls_junk = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
				ls_prev_desc = ls_junk;
				lstr_rs_code_ret.s_code_no = new PBInt(1);
				lstr_rs_code_ret.s_key1 = provider;
				ls_junk = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
				ls_new_desc = ls_junk;
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, (PBString) "REQUEST", (PBString) "DETAIL", (PBString) "PROVIDER", (PBString) "M", ls_req, ls_prev_desc, ls_new_desc);
				lb_change_made = new PBBoolean(true);
			}
			if ((ls_centre != centre) == new PBBoolean(true))
			{
				lstr_rs_code_ret.s_code_no = new PBInt(41);
				lstr_rs_code_ret.s_key1 = ls_centre;
				ls_junk = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
				ls_prev_desc = ls_junk;
				lstr_rs_code_ret.s_code_no = new PBInt(41);
				lstr_rs_code_ret.s_key1 = centre;
				ls_junk = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
				ls_new_desc = ls_junk;
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, (PBString) "REQUEST", (PBString) "DETAIL", (PBString) "CENTRE", (PBString) "M", ls_req, ls_prev_desc, ls_new_desc);
				lb_change_made = new PBBoolean(true);
			}
			if ((ls_div != division) == new PBBoolean(true))
			{
				lstr_rs_code_ret.s_code_no = new PBInt(16);
				lstr_rs_code_ret.s_key1 = ls_div;
				ls_junk = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
				ls_prev_desc = ls_junk;
				lstr_rs_code_ret.s_code_no = new PBInt(16);
				lstr_rs_code_ret.s_key1 = division;
				ls_junk = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
				ls_new_desc = ls_junk;
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, (PBString) "REQUEST", (PBString) "DETAIL", (PBString) "DIVISION", (PBString) "M", ls_req, ls_prev_desc, ls_new_desc);
				lb_change_made = new PBBoolean(true);
			}
			// The department description is looked up with two keys, the division and the
			// department. The old pair uses the stored division and the new pair uses the division
			// being written.
			if ((ls_dep != department) == new PBBoolean(true))
			{
				lstr_rs_code_ret.s_code_no = new PBInt(17);
				lstr_rs_code_ret.s_key1 = ls_div;
				lstr_rs_code_ret.s_key2 = ls_dep;
				ls_junk = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
				ls_prev_desc = ls_junk;
				lstr_rs_code_ret.s_code_no = new PBInt(17);
				lstr_rs_code_ret.s_key1 = division;
				lstr_rs_code_ret.s_key2 = department;
				ls_junk = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
				ls_new_desc = ls_junk;
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, (PBString) "REQUEST", (PBString) "DETAIL", (PBString) "DEPARTMENT", (PBString) "M", ls_req, ls_prev_desc, ls_new_desc);
				lb_change_made = new PBBoolean(true);
			}
			if ((ls_rec != how_received) == new PBBoolean(true))
			{
				lstr_rs_code_ret.s_code_no = new PBInt(40);
				lstr_rs_code_ret.s_key1 = ls_rec;
				ls_junk = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
				ls_prev_desc = ls_junk;
				lstr_rs_code_ret.s_code_no = new PBInt(40);
				lstr_rs_code_ret.s_key1 = how_received;
				ls_junk = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
				ls_new_desc = ls_junk;
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, (PBString) "REQUEST", (PBString) "DETAIL", (PBString) "RECEIVED VIA", (PBString) "M", ls_req, ls_prev_desc, ls_new_desc);
				lb_change_made = new PBBoolean(true);
			}
			if ((ls_priority != priority) == new PBBoolean(true))
			{
				lstr_rs_code_ret.s_code_no = new PBInt(23);
				lstr_rs_code_ret.s_key1 = ls_priority;
				ls_junk = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
				ls_prev_desc = ls_junk;
				lstr_rs_code_ret.s_code_no = new PBInt(23);
				lstr_rs_code_ret.s_key1 = priority;
				ls_junk = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
				ls_new_desc = ls_junk;
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, (PBString) "REQUEST", (PBString) "DETAIL", (PBString) "PRIORITY", (PBString) "M", ls_req, ls_prev_desc, ls_new_desc);
				lb_change_made = new PBBoolean(true);
			}
			// The reference number is audited with its raw old and new values, without any
			// description lookup.
			if ((ls_ref != reference_no) == new PBBoolean(true))
			{
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, (PBString) "REQUEST", (PBString) "DETAIL", (PBString) "REFER NO", (PBString) "M", ls_req, ls_ref, reference_no);
				lb_change_made = new PBBoolean(true);
			}
			// Repeats the comparison used for the sr_req_ufields update, so an audit entry exists
			// exactly when that update was attempted.
			if ((ls_lang != request_type) == new PBBoolean(true))
			{
				lstr_rs_code_ret.s_code_no = new PBInt(42);
				lstr_rs_code_ret.s_key1 = ls_lang;
				ls_junk = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
				ls_prev_desc = ls_junk;
				lstr_rs_code_ret.s_code_no = new PBInt(42);
				lstr_rs_code_ret.s_key1 = request_type;
				ls_junk = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
				ls_new_desc = ls_junk;
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, (PBString) "REQUEST", (PBString) "DETAIL", (PBString) "REQUEST TYPE", (PBString) "M", ls_req, ls_prev_desc, ls_new_desc);
				lb_change_made = new PBBoolean(true);
			}
			// A single "Basic Details Changed" event is recorded, however many fields changed.
			if ((lb_change_made == new PBBoolean(true)) == new PBBoolean(true))
			{
				lstr_rs_event_ret.s_key_id.AssignFrom((PBDecimal) request_id);
				lstr_rs_event_ret.s_class = (PBString) "R";
				lstr_rs_event_ret.s_type = (PBString) "Changed";
				lstr_rs_event_ret.s_desc = (PBString) "Basic Details Changed";
				lstr_rs_event_ret.s_officer = ls_responsible;
				c__f_set_event_entry.f_set_event_entry(lstr_rs_event_ret);
			}
		}
		else
		{
			// When the main update fails, it is rolled back and no audit or event entry is
			// written.
			ls_message = (PBString) "ERROR updating request " + PBSystemFunctions.String(request_id) + " " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// Looks for "database" in the login message, not in any update error. PBSQL.Stop runs on
		// the shared transaction only when that word is absent.
		ll_pos = PBSystemFunctions.Pos(ls_errormsg, (PBString) "database");
		if ((ll_pos == (PBLong) new PBInt(0)) == new PBBoolean(true))
		{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
	}
	// The return value is either the login message, "SUCCESS" or an error message built from the
	// database error text.
	return ls_message;
}

}
