/*
 * Two web-service methods that let a user who passes a credential check change their own settings
 * in the database. Each calls f_check_login first; if it is not validated, that result's status
 * and message are returned unchanged. Otherwise, ws_set_initial_screen stores a one-letter
 * start-screen code in sr_user_options, and ws_set_availability rewrites availability columns in
 * sr_responsible. Both read the old values before updating, commit or roll back according to
 * sqlca.SQLCode, and after a commit write audit entries comparing old and new values, tagged with
 * responsible_code as the security level. Both use the application's sqlca transaction and call
 * PBSQL.Stop on it when the login message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

//>>> PBExportHeader$ws_merit_admin.srx
public partial class c__ws_merit_admin : PBNonVisualObject
{

	/// <summary>
	/// Returns status 0 with an empty message when the update succeeds, -1 with the SQL error text
	/// when it fails, or the login status and message when the credentials are rejected.
	/// </summary>
	public virtual c__initial_screen_result ws_set_initial_screen(PBString user_id, PBString password, PBString initial_screen) {
		/* local variable declarations */
		PBLong li_ret = PBLong.DefaultValue;
		PBLong li_pos = PBLong.DefaultValue;
		PBString ls_ret_msg = PBString.DefaultValue;
		PBString ls_security_level = PBString.DefaultValue;
		PBString ls_old_start_screen = PBString.DefaultValue;
		PBString ls_new_option_code = PBString.DefaultValue;
		PBString ls_old_option_abcode = PBString.DefaultValue;
		PBBoolean ib_success = PBBoolean.DefaultValue;

		/* object and structure instance creation */
		c__login_result lst_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__initial_screen_result lst_return = (c__initial_screen_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__initial_screen_result));

		/* function body */
		lst_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		ib_success = lst_result.validated;
		li_ret = lst_result.ws_status;
		// ls_ret_msg comes only from the login result, so it is the only text scanned for
		// "database" at the end; update error text never triggers that check.
		ls_ret_msg = lst_result.ws_message;
		if (ib_success == new PBBoolean(false)) {
			lst_return.ws_status = li_ret;
			lst_return.ws_message = ls_ret_msg;
		} else {
			// A null screen name becomes empty so it reaches the default branch and can be passed
			// to Upper for the audit comparison. Matching is exact and case-sensitive, so "action
			// intray" or any unknown name is also stored as "A".
			if (PBSystemFunctions.IsNull(initial_screen) == new PBBoolean(true)) { initial_screen = new PBString(""); }
			switch (initial_screen.Value) {
			case "Action Intray" :
				ls_new_option_code = new PBString("A");
				break;
			case "Request Intray" :
				ls_new_option_code = new PBString("C");
				break;
			case "New Request" :
				ls_new_option_code = new PBString("W");
				break;
			default :
				ls_new_option_code = new PBString("A");
				break;
			}
			// The Select fills this one-slot array, and the value must be copied back from index 0
			// afterwards.
			IPBValue[] lv_option_into = new IPBValue[]{ls_old_option_abcode};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select start_window " + "    from sr_user_options" + "    where user_id = ", " "}, new IPBValue[]{user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{user_id}, lv_option_into, new PBDataType[]{PBDataType.PBChar}, c__traveller.GetCurrentApplication().sqlca);
			ls_old_option_abcode = (PBString)lv_option_into[0];
			// Codes other than A, C and W leave ls_old_start_screen as it was initialised, and
			// that value is then used in the audit comparison.
			switch (ls_old_option_abcode.Value) {
			case "A" :
				ls_old_start_screen = new PBString("Action Intray");
				break;
			case "C" :
				ls_old_start_screen = new PBString("Request Intray");
				break;
			case "W" :
				ls_old_start_screen = new PBString("New Request");
				break;
			}
			PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"update sr_user_options set start_window = ", "    where user_id = ", " "}, new IPBValue[]{ls_new_option_code, user_id}), new IPBValue[]{ls_new_option_code, user_id}, c__traveller.GetCurrentApplication().sqlca);
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
				lst_return.ws_status = new PBInt(0);
				lst_return.ws_message = new PBString("");
				// The commit runs before the security lookup and the audit write, so the new start
				// screen is saved whatever those later calls do.
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				IPBValue[] lv_security_into = new IPBValue[]{ls_security_level};
				// This query matches user_id case-insensitively, unlike the exact matches used in
				// the other queries.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select responsible_code " + "    from sr_responsible" + "    where upper (user_id)= upper (", ")"}, new IPBValue[]{user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{user_id}, lv_security_into, new PBDataType[]{PBDataType.PBChar}, c__traveller.GetCurrentApplication().sqlca);
				ls_security_level = (PBString)lv_security_into[0];
				// The comparison ignores case and uses the caller's text as the new value. For
				// example, old code "A" gives "Action Intray"; a request for "New Request"
				// differs, so one entry is written with old "Action Intray" and new "New Request".
				if (PBSystemFunctions.Upper(ls_old_start_screen) != PBSystemFunctions.Upper(initial_screen)) {
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("OFFICER"), new PBString("OFFICER OPTIONS"), new PBString("START SCREEN"), new PBString("M"), ls_security_level, ls_old_start_screen, initial_screen);
				}
			} else {
				lst_return.ws_status = new PBInt(-1);
				lst_return.ws_message = new PBString("Update failed, SQL Error: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// Runs on every path, including login failure; PBSQL.Stop is called only when "database"
		// appears in the login message.
		li_pos = PBSystemFunctions.Pos(ls_ret_msg, new PBString("database"));
		if (li_pos != new PBInt(0)) {
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}

		/* return statement */
		return lst_return;
	}

	/// <summary>
	/// Returns status 0 on a committed update, -1 for an invalid indicator or a failed update, or
	/// the login status and message when the credentials are rejected.
	/// </summary>
	public virtual c__ws_result ws_set_availability(PBString user_id, PBString password, PBString available_ind, PBDateTime avail_from, PBDateTime avail_to, PBString alternate_officer) {
		/* local variable declarations */
		PBLong li_ret = PBLong.DefaultValue;
		PBLong li_pos = PBLong.DefaultValue;
		PBString ls_ret_msg = PBString.DefaultValue;
		PBString ls_old_available_ind = PBString.DefaultValue;
		PBString ls_old_other_officer = PBString.DefaultValue;
		PBString ls_security_level = PBString.DefaultValue;
		PBString ls_old_officer_desc = PBString.DefaultValue;
		PBString ls_new_officer_desc = PBString.DefaultValue;
		PBString ls_old_avail_from = PBString.DefaultValue;
		PBString ls_old_avail_to = PBString.DefaultValue;
		PBString ls_new_avail_from = PBString.DefaultValue;
		PBString ls_new_avail_to = PBString.DefaultValue;
		PBDateTime ldt_old_from = PBDateTime.DefaultValue;
		PBDateTime ldt_old_to = PBDateTime.DefaultValue;
		PBDateTime ldt_new_from = PBDateTime.DefaultValue;
		PBDateTime ldt_new_to = PBDateTime.DefaultValue;
		PBBoolean ib_success = PBBoolean.DefaultValue;

		/* object and structure instance creation */
		c__login_result lst_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__ws_result lst_return = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__st_rs_code_ret lst_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));

		/* function body */
		lst_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		ib_success = lst_result.validated;
		li_ret = lst_result.ws_status;
		ls_ret_msg = lst_result.ws_message;
		if (ib_success == new PBBoolean(false)) {
			lst_return.ws_status = li_ret;
			lst_return.ws_message = ls_ret_msg;
		} else {
			// available_ind must be exactly "Y" or "N". The early return happens before any
			// database read and also skips the "database" check at the end of the method.
			if (PBSystemFunctions.IsNull(available_ind) == new PBBoolean(true) | (available_ind != new PBString("Y") & available_ind != new PBString("N"))) {
				lst_return.ws_status = new PBInt(-1);
				lst_return.ws_message = new PBString("Invalid availability setting, availability not changed!");
				return lst_return;
			}
			ldt_new_from = avail_from;
			ldt_new_to = avail_to;
			// The five output slots follow the column order of the select, and the PBDataType
			// array below must list their types in the same order.
			IPBValue[] lv_officer_into = new IPBValue[]{ls_security_level, ls_old_other_officer, ls_old_available_ind, ldt_old_from, ldt_old_to};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select responsible_code,other_officer,status_ind,unavail_from,unavail_to " + "    from sr_responsible" + "    where user_id = ", " "}, new IPBValue[]{user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{user_id}, lv_officer_into, new PBDataType[]{PBDataType.PBChar, PBDataType.PBChar, PBDataType.PBChar, PBDataType.DateTime, PBDataType.DateTime}, c__traveller.GetCurrentApplication().sqlca);
			ls_security_level = (PBString)lv_officer_into[0];
			ls_old_other_officer = (PBString)lv_officer_into[1];
			ls_old_available_ind = (PBString)lv_officer_into[2];
			ldt_old_from = (PBDateTime)lv_officer_into[3];
			ldt_old_to = (PBDateTime)lv_officer_into[4];
			// Only the old officer is normalised, so a stored null compares as an empty string
			// against the new value.
			if (PBSystemFunctions.IsNull(ls_old_other_officer) == new PBBoolean(true)) { ls_old_other_officer = new PBString(""); }
			// All four columns are written from the parameters as given, so a null date or officer
			// passed in is stored as null.
			PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"update sr_responsible set status_ind = ", ",unavail_from = ", ",unavail_to = ", ",other_officer = ", "    where user_id = ", " "}, new IPBValue[]{available_ind, ldt_new_from, ldt_new_to, alternate_officer, user_id}), new IPBValue[]{available_ind, ldt_new_from, ldt_new_to, alternate_officer, user_id}, c__traveller.GetCurrentApplication().sqlca);
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
				lst_return.ws_status = new PBInt(0);
				lst_return.ws_message = new PBString("");
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				if (ls_old_other_officer != alternate_officer) {
					// Code table 6 is looked up twice with the same structure, changing only the
					// key, so the audit records descriptions rather than raw officer codes.
					lst_code_ret.s_code_no = new PBInt(6);
					lst_code_ret.s_key1 = ls_old_other_officer;
					ls_old_officer_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_code_ret);
					lst_code_ret.s_code_no = new PBInt(6);
					lst_code_ret.s_key1 = alternate_officer;
					ls_new_officer_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_code_ret);
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("OFFICER"), new PBString("DETAIL"), new PBString("ALTERNATE OFFICER"), new PBString("M"), ls_security_level, ls_old_officer_desc, ls_new_officer_desc);
				}
				// The availability audit records the raw "Y"/"N" values.
				if (ls_old_available_ind != available_ind) {
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("OFFICER"), new PBString("DETAIL"), new PBString("AVAILABILITY"), new PBString("M"), ls_security_level, ls_old_available_ind, available_ind);
				}
				// Each changed date produces its own audit entry under the same "AVAILABILITY"
				// label, so one call can write up to three such entries.
				if (ldt_old_from != ldt_new_from) {
					// A null date or one falling on 01-01-1900 is shown as empty text. Any other
					// date is formatted as day, abbreviated month, four-digit year and 12-hour
					// time with AM/PM.
					if (PBSystemFunctions.String(PBSystemFunctions.Date(ldt_old_from), new PBString("dd-mm-yyyy")) == new PBString("01-01-1900") | PBSystemFunctions.IsNull(ldt_old_from) == new PBBoolean(true)) {
						ls_old_avail_from = new PBString("");
					} else {
						ls_old_avail_from = PBSystemFunctions.String(ldt_old_from, new PBString("dd-mmm-yyyy hh:mmAM/PM"));
					}
					if (PBSystemFunctions.String(PBSystemFunctions.Date(ldt_new_from), new PBString("dd-mm-yyyy")) == new PBString("01-01-1900") | PBSystemFunctions.IsNull(ldt_new_from) == new PBBoolean(true)) {
						ls_new_avail_from = new PBString("");
					} else {
						ls_new_avail_from = PBSystemFunctions.String(ldt_new_from, new PBString("dd-mmm-yyyy hh:mmAM/PM"));
					}
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("OFFICER"), new PBString("DETAIL"), new PBString("AVAILABILITY"), new PBString("M"), ls_security_level, ls_old_avail_from, ls_new_avail_from);
				}
				// The end date follows the same blanking and formatting rules as the start date
				// above.
				if (ldt_old_to != ldt_new_to) {
					if (PBSystemFunctions.String(PBSystemFunctions.Date(ldt_old_to), new PBString("dd-mm-yyyy")) == new PBString("01-01-1900") | PBSystemFunctions.IsNull(ldt_old_to) == new PBBoolean(true)) {
						ls_old_avail_to = new PBString("");
					} else {
						ls_old_avail_to = PBSystemFunctions.String(ldt_old_to, new PBString("dd-mmm-yyyy hh:mmAM/PM"));
					}
					if (PBSystemFunctions.String(PBSystemFunctions.Date(ldt_new_to), new PBString("dd-mm-yyyy")) == new PBString("01-01-1900") | PBSystemFunctions.IsNull(ldt_new_to) == new PBBoolean(true)) {
						ls_new_avail_to = new PBString("");
					} else {
						ls_new_avail_to = PBSystemFunctions.String(ldt_new_to, new PBString("dd-mmm-yyyy hh:mmAM/PM"));
					}
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("OFFICER"), new PBString("DETAIL"), new PBString("AVAILABILITY"), new PBString("M"), ls_security_level, ls_old_avail_to, ls_new_avail_to);
				}
			} else {
				// On failure the rollback discards the update, and no audit entries are written.
				lst_return.ws_status = new PBInt(-1);
				lst_return.ws_message = new PBString("Update failed, SQL Error: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// As in ws_set_initial_screen, only the login message is scanned, so a failed update alone
		// never calls PBSQL.Stop.
		li_pos = PBSystemFunctions.Pos(ls_ret_msg, new PBString("database"));
		if (li_pos != new PBInt(0)) {
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}

		/* return statement */
		return lst_return;
	}

}
