/*
 * Applies a signed-in officer's option changes and returns any error text. After the login check,
 * it works through seven groups of settings: availability, role and alternate officer in
 * sr_responsible; the pb_user password; start screen and colour theme in sr_user_options; default
 * request and task filters in sr_user_display; and per-officer ini values. Each group reads the
 * current values, fills blank inputs from them, compares, and writes only when something differs,
 * writing audit entries with before and after values. All SQL runs on the application's shared
 * sqlca transaction. The static helpers at the end build the statements and read sqlca.SQLCode, so
 * SqlOk must be checked straight after the statement it judges.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_admin : PBNonVisualObject
{
    /// <summary>
    /// Type tags passed with every select and fetch so the runtime knows how to read each output
    /// column; each array of them must list columns in the same order as the select list.
    /// </summary>
    private const PBDataType PB_DATETIME = PBDataType.DateTime;
    private const PBDataType PB_INT = PBDataType.ULONG;
    private const PBDataType PB_LONG = PBDataType.Long;
    private const PBDataType PB_STRING = PBDataType.String;

    #region Auto-Generated Functions
    /// <summary>
    /// Returns a c__ws_result. On a failed login it carries the login status and message and
    /// nothing is changed. Otherwise only ws_message is set, to the error lines gathered along the
    /// way, each ending in CRLF.
    /// </summary>
    [PBFunction("ws_update_officer_options", PBModifier.None, PBFunctionType.Function)]
    public virtual c__ws_result ws_update_officer_options (PBString user_id, PBString password, c__officer_options_input options_input) {
    	// Locals ending in _bef hold values read from the database before any change; they are
    	// used both to detect changes and as the before-values in audit entries.
    	PBLong ll_status = PBLong.DefaultValue;
    	PBLong ll_new_exp_filter = PBLong.DefaultValue;
    	PBLong ll_new_task_filter = PBLong.DefaultValue;
    	PBLong ll_cnt = PBLong.DefaultValue;
    	PBLong ll_filter_no = PBLong.DefaultValue;
    	PBLong ll_tx = PBLong.DefaultValue;
    	PBLong ll_exp_filter_bef = PBLong.DefaultValue;
    	PBLong ll_task_filter_bef = PBLong.DefaultValue;
    	PBInt li_colour_theme_bef = PBInt.DefaultValue;
    	PBInt li_new_colour_theme = PBInt.DefaultValue;
    	PBString ls_message = PBString.DefaultValue;
    	PBString ls_new_status_ind = PBString.DefaultValue;
    	PBString ls_new_alt_officer = PBString.DefaultValue;
    	PBString ls_new_role_code = PBString.DefaultValue;
    	PBString ls_new_password = PBString.DefaultValue;
    	PBString ls_new_start_screen = PBString.DefaultValue;
    	PBString ls_new_colour_theme = PBString.DefaultValue;
    	PBString ls_req_det_bef_sum = PBString.DefaultValue;
    	PBString ls_status_ind = PBString.DefaultValue;
    	PBString ls_role_code_bef = PBString.DefaultValue;
    	PBString ls_alt_officer_bef = PBString.DefaultValue;
    	PBString ls_officer_key = PBString.DefaultValue;
    	PBString ls_set_role_as_default = PBString.DefaultValue;
    	PBString ls_password_bef = PBString.DefaultValue;
    	PBString ls_text = PBString.DefaultValue;
    	PBString ls_sql_err = PBString.DefaultValue;
    	PBString ls_before_desc = PBString.DefaultValue;
    	PBString ls_detail = PBString.DefaultValue;
    	PBString ls_start_window_bef = PBString.DefaultValue;
    	PBString ls_window_type = PBString.DefaultValue;
    	PBString ls_req_det_bef_sum_bef = PBString.DefaultValue;
    	PBString ls_view_bef = PBString.DefaultValue;
    	PBString ls_tablet_view = PBString.DefaultValue;
    	PBString ls_session_timeout = PBString.DefaultValue;
    	PBString ls_session_timeout_bef = PBString.DefaultValue;
    	PBString ls_rpt_list_min_row = PBString.DefaultValue;
    	PBString ls_rpt_list_min_row_bef = PBString.DefaultValue;
    	PBString ls_list_text = PBString.DefaultValue;
    	PBBoolean lb_valid = PBBoolean.DefaultValue;
    	PBBoolean lb_decision_made = PBBoolean.DefaultValue;
    	PBDateTime ldt_unavailable_from = PBDateTime.DefaultValue;
    	PBDateTime ldt_unavailable_to = PBDateTime.DefaultValue;
    	PBDateTime ldt_unavailable_from_bef = PBDateTime.DefaultValue;
    	PBDateTime ldt_unavailable_to_bef = PBDateTime.DefaultValue;
    	PBDateTime ldt_now = PBDateTime.DefaultValue;
    	// Result and helper objects are created through the current session so the runtime owns
    	// them like other PowerBuilder objects.
    	c__ws_result ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
    	c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
    	c__st_rs_code_ret st_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
    	DBCursor lc_user_display = null;
    	IPBValue[] lva_sqlselect;
    	// The login check is cloned into login_result. Its message is also kept in ls_message for
    	// the connection decision at the very end.
    	login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
    	lb_valid = login_result.validated;
    	ll_status = login_result.ws_status;
    	ls_message = login_result.ws_message;
    	if ((bool)(lb_valid == new PBBoolean(false))) {
    		ws_result.ws_status = ll_status;
    		ws_result.ws_message = ls_message;
    		return ws_result; //$<return> c__ws_merit_admin.ws_update_officer_options() -> c__ws_result
    	}
    	// Copies the request fields into locals. The blank checks below decide, field by field,
    	// whether each one means a change or means keep the stored value.
    	ls_new_status_ind = options_input.available_ind;
    	ldt_unavailable_from = options_input.unavailable_from;
    	ldt_unavailable_to = options_input.unavailable_to;
    	ls_new_alt_officer = options_input.alternate_officer;
    	ls_new_role_code = options_input.new_role_code;
    	ls_new_password = options_input.new_password;
    	ls_new_start_screen = options_input.new_start_screen;
    	ls_new_colour_theme = options_input.new_colour_theme;
    	ll_new_exp_filter = options_input.new_def_req_filter;
    	ll_new_task_filter = options_input.new_def_act_filter;
    	ls_req_det_bef_sum = options_input.req_det_bef_sum;
    	ls_set_role_as_default = options_input.set_role_as_default;
    	ls_tablet_view = options_input.tablet_view;
    	ls_session_timeout = options_input.session_timeout;
    	ls_rpt_list_min_row = options_input.rpt_list_min_row;
    	// lva_sqlselect is the output buffer for each select: the call writes into its slots, and
    	// the values are cast back in the same order as the column list and type array.
    	lva_sqlselect = new IPBValue[] { ls_officer_key, ls_status_ind, ldt_unavailable_from_bef, ldt_unavailable_to_bef, ls_role_code_bef, ls_alt_officer_bef };
    	// Looks up the officer row by user_id, ignoring case; responsible_code becomes
    	// ls_officer_key, the key for the update, every audit entry and every ini value below.
    	PBSQL.Select(SessionRuntime(), NewSelectStatement(new string[] { "select responsible_code,status_ind,unavail_from,unavail_to,security_group,other_officer     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }, 6), new IPBValue[] { user_id }, lva_sqlselect, new PBDataType[] { PB_STRING, PB_STRING, PB_DATETIME, PB_DATETIME, PB_STRING, PB_STRING }, c__traveller.GetCurrentApplication().sqlca);
    	ls_officer_key = (PBString)lva_sqlselect[0];
    	ls_status_ind = (PBString)lva_sqlselect[1];
    	ldt_unavailable_from_bef = (PBDateTime)lva_sqlselect[2];
    	ldt_unavailable_to_bef = (PBDateTime)lva_sqlselect[3];
    	ls_role_code_bef = (PBString)lva_sqlselect[4];
    	ls_alt_officer_bef = (PBString)lva_sqlselect[5];
    	// Nulls become empty strings so the comparisons below compare two strings rather than a
    	// null.
    	if ((bool)PBSystemFunctions.IsNull((PBAny)ls_alt_officer_bef)) {
    		ls_alt_officer_bef = new PBString("");
    	}
    	if ((bool)PBSystemFunctions.IsNull((PBAny)ls_role_code_bef)) {
    		ls_role_code_bef = new PBString("");
    	}
    	if ((bool)PBSystemFunctions.IsNull((PBAny)ls_status_ind)) {
    		ls_status_ind = new PBString("");
    	}
    	if ((bool)PBSystemFunctions.IsNull((PBAny)ls_new_status_ind)) {
    		ls_new_status_ind = new PBString("");
    	}
    	// A blank input means keep the stored value: with available_ind "" and a stored "Y", the
    	// new status becomes "Y" and no change is flagged.
    	if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_new_status_ind) | ls_new_status_ind == new PBString(""))) {
    		ls_new_status_ind = ls_status_ind;
    	}
    	// Role and alternate officer follow the same blank-means-keep rule as status.
    	if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_new_role_code) | ls_new_role_code == new PBString(""))) {
    		ls_new_role_code = ls_role_code_bef;
    	}
    	if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_new_alt_officer) | ls_new_alt_officer == new PBString(""))) {
    		ls_new_alt_officer = ls_alt_officer_bef;
    	}
    	// A date whose year is 1 or 1900 is treated as no date and set to null before it is
    	// compared with the stored dates.
    	if ((bool)(PBSystemFunctions.Year(PBSystemFunctions.Date((PBAny)ldt_unavailable_from)) == new PBInt(1) | PBSystemFunctions.Year(PBSystemFunctions.Date((PBAny)ldt_unavailable_from)) == new PBInt(1900))) {
    		ldt_unavailable_from.SetNull();
    	}
    	if ((bool)(PBSystemFunctions.Year(PBSystemFunctions.Date((PBAny)ldt_unavailable_to)) == new PBInt(1) | PBSystemFunctions.Year(PBSystemFunctions.Date((PBAny)ldt_unavailable_to)) == new PBInt(1900))) {
    		ldt_unavailable_to.SetNull();
    	}
    	// A difference in any of the five availability fields sets lb_decision_made, which is the
    	// only gate on the sr_responsible update.
    	if ((bool)(ldt_unavailable_from != ldt_unavailable_from_bef)) {
    		lb_decision_made = new PBBoolean(true);
    	}
    	if ((bool)(ldt_unavailable_to != ldt_unavailable_to_bef)) {
    		lb_decision_made = new PBBoolean(true);
    	}
    	if ((bool)(ls_new_status_ind != ls_status_ind)) {
    		lb_decision_made = new PBBoolean(true);
    	}
    	if ((bool)(ls_new_role_code != ls_role_code_bef)) {
    		lb_decision_made = new PBBoolean(true);
    	}
    	if ((bool)(ls_new_alt_officer != ls_alt_officer_bef)) {
    		lb_decision_made = new PBBoolean(true);
    	}
    	if ((bool)(lb_decision_made == new PBBoolean(true))) {
    		if ((bool)(PBSystemFunctions.Year(PBSystemFunctions.Date((PBAny)ldt_unavailable_from)) == new PBInt(1900) | PBSystemFunctions.Year(PBSystemFunctions.Date((PBAny)ldt_unavailable_from)) == new PBInt(1))) {
    			ldt_unavailable_from.SetNull();
    		}
    		if ((bool)(PBSystemFunctions.Year(PBSystemFunctions.Date((PBAny)ldt_unavailable_to)) == new PBInt(1900) | PBSystemFunctions.Year(PBSystemFunctions.Date((PBAny)ldt_unavailable_to)) == new PBInt(1))) {
    			ldt_unavailable_to.SetNull();
    		}
    		// When the new and stored dates fall on the same calendar day, the stored value is
    		// kept. A time-of-day difference alone, such as 00:00 against 09:30, is then neither
    		// written nor audited.
    		if ((bool)(PBSystemFunctions.String((PBAny)ldt_unavailable_to, new PBString("yyyy-mm-dd")) == PBSystemFunctions.String((PBAny)ldt_unavailable_to_bef, new PBString("yyyy-mm-dd")))) {
    			ldt_unavailable_to = ldt_unavailable_to_bef;
    		}
    		if ((bool)(PBSystemFunctions.String((PBAny)ldt_unavailable_from, new PBString("yyyy-mm-dd")) == PBSystemFunctions.String((PBAny)ldt_unavailable_from_bef, new PBString("yyyy-mm-dd")))) {
    			ldt_unavailable_from = ldt_unavailable_from_bef;
    		}
    		// With a null unavailable-from date, an "N" status is saved as given.
    		if ((bool)(ls_new_status_ind == new PBString("N"))) {
    			if ((bool)!PBSystemFunctions.IsNull((PBAny)ldt_unavailable_from)) {
    				// Stay available until the unavailable-from date is reached
    				if ((bool)(PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now()) < ldt_unavailable_from)) {
    					ls_new_status_ind = new PBString("Y");
    				}
    			}
    		}
    		// The role is saved only when set_role_as_default is "Y"; otherwise the stored role is
    		// written back. A role difference still counts toward lb_decision_made, so the other
    		// fields are updated anyway.
    		if ((bool)(ls_set_role_as_default != new PBString("Y"))) {
    			ls_new_role_code = ls_role_code_bef;
    		}
    		// With AutoCommit off, each later write stays open until the explicit Commit or
    		// Rollback that follows it. Every later group relies on this setting too.
    		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
    		// Writes all five availability fields in one statement, keyed by the responsible_code
    		// read earlier.
    		PBSQL.Update(SessionRuntime(), new DBStatement(new string[] { "update sr_responsible    set status_ind = ", ",   unavail_from = ", ",   unavail_to = ", ",   security_group = ", ",   other_officer = ", "    where responsible_code = ", " " }, new IPBValue[] { ls_new_status_ind, ldt_unavailable_from, ldt_unavailable_to, ls_new_role_code, ls_new_alt_officer, ls_officer_key }), new IPBValue[] { ls_new_status_ind, ldt_unavailable_from, ldt_unavailable_to, ls_new_role_code, ls_new_alt_officer, ls_officer_key }, c__traveller.GetCurrentApplication().sqlca);
    		// Audit entries are written only after a successful commit. On failure the row is
    		// rolled back, no audit is written and no text is added to the message.
    		if (SqlOk()) {
    			PBSQL.Commit(SessionRuntime(), c__traveller.GetCurrentApplication().sqlca);
    			// Audits compare stored values with final values. A status forced back to "Y" that
    			// matches the stored "Y" produces no entry.
    			if ((bool)(ls_status_ind != ls_new_status_ind)) {
    				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("OFFICER"), new PBString("DETAIL"), new PBString("AVAILABILITY"), new PBString("M"), ls_officer_key, ls_status_ind, ls_new_status_ind);
    			}
    			if ((bool)(ldt_unavailable_from_bef != ldt_unavailable_from)) {
    				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("OFFICER"), new PBString("DETAIL"), new PBString("AVAILABILITY"), new PBString("M"), ls_officer_key, PBSystemFunctions.String((PBAny)ldt_unavailable_from_bef, new PBString("dd-mm-yyyy")), PBSystemFunctions.String((PBAny)ldt_unavailable_from, new PBString("dd-mm-yyyy")));
    			}
    			if ((bool)(ldt_unavailable_to_bef != ldt_unavailable_to)) {
    				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("OFFICER"), new PBString("DETAIL"), new PBString("AVAILABILITY"), new PBString("M"), ls_officer_key, PBSystemFunctions.String((PBAny)ldt_unavailable_to_bef, new PBString("dd-mm-yyyy")), PBSystemFunctions.String((PBAny)ldt_unavailable_to, new PBString("dd-mm-yyyy")));
    			}
    			// The same st_code_ret is reused for both lookups, with s_key1 overwritten between
    			// the before and after calls.
    			if ((bool)(ls_alt_officer_bef != ls_new_alt_officer)) {
    				st_code_ret.s_code_no = new PBInt(6);
    				st_code_ret.s_key1 = ls_alt_officer_bef;
    				ls_before_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(st_code_ret);
    				st_code_ret.s_code_no = new PBInt(6);
    				st_code_ret.s_key1 = ls_new_alt_officer;
    				ls_detail = c__f_rs_get_code_desc.f_rs_get_code_desc(st_code_ret);
    				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("OFFICER"), new PBString("DETAIL"), new PBString("ALTERNATE OFFICER"), new PBString("M"), ls_officer_key, ls_before_desc, ls_detail);
    			}
    			if ((bool)(ls_role_code_bef != ls_new_role_code)) {
    				// Role descriptions are read straight from sr_common_codes by code.
    				// ls_before_desc and ls_detail serve as the output buffers and then as the
    				// audit's before and after text.
    				lva_sqlselect = new IPBValue[] { ls_before_desc };
    				PBSQL.Select(SessionRuntime(), NewSelectStatement(new string[] { "select code_desc     from sr_common_codes    where code_code = ", " " }, new IPBValue[] { ls_role_code_bef }, 1), new IPBValue[] { ls_role_code_bef }, lva_sqlselect, new PBDataType[] { PB_STRING }, c__traveller.GetCurrentApplication().sqlca);
    				ls_before_desc = (PBString)lva_sqlselect[0];
    				lva_sqlselect = new IPBValue[] { ls_detail };
    				PBSQL.Select(SessionRuntime(), NewSelectStatement(new string[] { "select code_desc     from sr_common_codes    where code_code = ", " " }, new IPBValue[] { ls_new_role_code }, 1), new IPBValue[] { ls_new_role_code }, lva_sqlselect, new PBDataType[] { PB_STRING }, c__traveller.GetCurrentApplication().sqlca);
    				ls_detail = (PBString)lva_sqlselect[0];
    				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("OFFICER"), new PBString("DETAIL"), new PBString("ROLE"), new PBString("M"), ls_officer_key, ls_before_desc, ls_detail);
    			}
    		}
    		else {
    			PBSQL.Rollback(SessionRuntime(), c__traveller.GetCurrentApplication().sqlca);
    		}
    	}
    	// The current date and time are captured once and stored as date_last_changed if the
    	// password is updated.
    	ldt_now = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
    	lva_sqlselect = new IPBValue[] { ll_cnt };
    	PBSQL.Select(SessionRuntime(), NewSelectStatement(new string[] { "select count (*)    from pb_user    where upper (login_id)= upper (", ")" }, new IPBValue[] { user_id }, 1), new IPBValue[] { user_id }, lva_sqlselect, new PBDataType[] { PB_LONG }, c__traveller.GetCurrentApplication().sqlca);
    	ll_cnt = (PBLong)lva_sqlselect[0];
    	// More than one pb_user row for this login means the password is left alone. This
    	// assignment starts ls_text, since it is the first message that can be added.
    	if ((bool)(ll_cnt > (PBLong)new PBInt(1))) {
    		ls_text = new PBString("Password Error: More than one user for this login id, password hasn't been changed\r\n");
    	}
    	else {
    		lva_sqlselect = new IPBValue[] { ls_password_bef };
    		PBSQL.Select(SessionRuntime(), NewSelectStatement(new string[] { "select password     from pb_user    where upper (login_id)= upper (", ")" }, new IPBValue[] { user_id }, 1), new IPBValue[] { user_id }, lva_sqlselect, new PBDataType[] { PB_STRING }, c__traveller.GetCurrentApplication().sqlca);
    		ls_password_bef = (PBString)lva_sqlselect[0];
    		// Updates only when a new password is given and differs from the stored one ignoring
    		// case: stored "abc" and new "ABC" causes no update.
    		if ((bool)(ls_new_password != new PBString("") & PBSystemFunctions.Upper(ls_password_bef) != PBSystemFunctions.Upper(ls_new_password))) {
    			PBSQL.Update(SessionRuntime(), new DBStatement(new string[] { "update pb_user    set password = ", ",   date_last_changed = ", "    where upper (login_id)= upper (", ")" }, new IPBValue[] { ls_new_password, ldt_now, user_id }), new IPBValue[] { ls_new_password, ldt_now, user_id }, c__traveller.GetCurrentApplication().sqlca);
    			if (SqlOk()) {
    				PBSQL.Commit(SessionRuntime(), c__traveller.GetCurrentApplication().sqlca);
    				// The password audit entry records only that a change happened, with empty
    				// before and after values.
    				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("OFFICER"), new PBString("OFFICER OPTIONS"), new PBString("PASSWORD"), new PBString("M"), ls_officer_key, new PBString(""), new PBString(""));
    			}
    			else {
    				// The error text is read before the rollback because rollback is itself a
    				// statement on sqlca and resets its status fields.
    				ls_sql_err = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
    				PBSQL.Rollback(SessionRuntime(), c__traveller.GetCurrentApplication().sqlca);
    				ls_text += new PBString("Password Error: Error occured while updating the password. SqlError:: ") + ls_sql_err + new PBString(" .Password hasn't been changed\r\n");
    			}
    		}
    	}
    	// Reads the start window and theme number from sr_user_options by user_id, ignoring case.
    	lva_sqlselect = new IPBValue[] { ls_start_window_bef, li_colour_theme_bef };
    	PBSQL.Select(SessionRuntime(), NewSelectStatement(new string[] { "select start_window,merit_theme     from sr_user_options    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }, 2), new IPBValue[] { user_id }, lva_sqlselect, new PBDataType[] { PB_STRING, PB_INT }, c__traveller.GetCurrentApplication().sqlca);
    	ls_start_window_bef = (PBString)lva_sqlselect[0];
    	li_colour_theme_bef = (PBInt)lva_sqlselect[1];
    	if ((bool)PBSystemFunctions.IsNull((PBAny)ls_start_window_bef)) {
    		ls_start_window_bef = new PBString("");
    	}
    	// The flag is reused to gate the sr_user_options update. The ini-value checks below
    	// (details-before-summary and tablet view) also set it, so the update may run when only
    	// those changed.
    	lb_decision_made = new PBBoolean(false);
    	if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_new_start_screen) | ls_new_start_screen == new PBString(""))) {
    		ls_new_start_screen = ls_start_window_bef;
    	}
    	// A blank theme keeps the stored number. Otherwise the name is matched ignoring case, for
    	// example "olive" becomes 2. An unrecognised name leaves li_new_colour_theme at its
    	// initial default.
    	if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_new_colour_theme) | ls_new_colour_theme == new PBString(""))) {
    		li_new_colour_theme = li_colour_theme_bef;
    	}
    	else {
    		ls_list_text = PBSystemFunctions.Upper(ls_new_colour_theme);
    		if ((bool)(ls_list_text == new PBString("BLUE"))) {
    			li_new_colour_theme = new PBInt(1);
    		}
    		else {
    			if ((bool)(ls_list_text == new PBString("OLIVE"))) {
    				li_new_colour_theme = new PBInt(2);
    			}
    			else {
    				if ((bool)(ls_list_text == new PBString("SILVER"))) {
    					li_new_colour_theme = new PBInt(3);
    				}
    				else {
    					if ((bool)(ls_list_text == new PBString("CLASSIC"))) {
    						li_new_colour_theme = new PBInt(4);
    					}
    				}
    			}
    		}
    	}
    	if ((bool)(ls_start_window_bef != ls_new_start_screen)) {
    		lb_decision_made = new PBBoolean(true);
    	}
    	if ((bool)(li_colour_theme_bef != li_new_colour_theme)) {
    		lb_decision_made = new PBBoolean(true);
    	}
    	// Reads the stored details-before-summary setting, defaulting to "N"; a blank input keeps
    	// it. The comparison ignores case here.
    	ls_req_det_bef_sum_bef = c__f_rs_get_ini_value.f_rs_get_ini_value(ls_officer_key, new PBString("TRAVREQDETBEFSUM"), new PBString("N"));
    	if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_req_det_bef_sum) | ls_req_det_bef_sum == new PBString(""))) {
    		ls_req_det_bef_sum = ls_req_det_bef_sum_bef;
    	}
    	if ((bool)(PBSystemFunctions.Upper(ls_req_det_bef_sum_bef) != PBSystemFunctions.Upper(ls_req_det_bef_sum))) {
    		lb_decision_made = new PBBoolean(true);
    	}
    	// Unlike the other fields, a blank tablet-view input means "MOBILE", not the stored value.
    	// With any other stored value, a blank input therefore counts as a change back to MOBILE.
    	ls_view_bef = c__f_rs_get_ini_value.f_rs_get_ini_value(ls_officer_key, new PBString("TRAVTABLETVIEW"), new PBString("MOBILE"));
    	if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_tablet_view) | ls_tablet_view == new PBString(""))) {
    		ls_tablet_view = new PBString("MOBILE");
    	}
    	if ((bool)(PBSystemFunctions.Upper(ls_view_bef) != PBSystemFunctions.Upper(ls_tablet_view))) {
    		lb_decision_made = new PBBoolean(true);
    	}
    	// Read now but compared only near the end; this value has no blank substitution.
    	ls_rpt_list_min_row_bef = c__f_rs_get_ini_value.f_rs_get_ini_value(ls_officer_key, new PBString("REPORTLISTMINROW"), new PBString("10"));
    	if ((bool)(lb_decision_made == new PBBoolean(true))) {
    		// Writes both start window and theme together, even when only one of the four flagged
    		// settings differs.
    		PBSQL.Update(SessionRuntime(), new DBStatement(new string[] { "update sr_user_options    set start_window = ", ",   merit_theme = ", "    where upper (user_id)= upper (", ")" }, new IPBValue[] { ls_new_start_screen, li_new_colour_theme, user_id }), new IPBValue[] { ls_new_start_screen, li_new_colour_theme, user_id }, c__traveller.GetCurrentApplication().sqlca);
    		if (SqlOk()) {
    			PBSQL.Commit(SessionRuntime(), c__traveller.GetCurrentApplication().sqlca);
    			// Audits the start screen only when it actually changed, turning codes into labels
    			// for both sides.
    			if ((bool)(ls_new_start_screen != ls_start_window_bef)) {
    				// Codes "A", "C" and "W" map to labels; any other code is audited as an empty
    				// string.
    				if ((bool)(ls_new_start_screen == new PBString("A"))) {
    					ls_detail = new PBString("Action Intray");
    				}
    				else {
    					if ((bool)(ls_new_start_screen == new PBString("C"))) {
    						ls_detail = new PBString("Request Intray");
    					}
    					else {
    						if ((bool)(ls_new_start_screen == new PBString("W"))) {
    							ls_detail = new PBString("New Request");
    						}
    						else {
    							ls_detail = new PBString("");
    						}
    					}
    				}
    				if ((bool)(ls_start_window_bef == new PBString("A"))) {
    					ls_before_desc = new PBString("Action Intray");
    				}
    				else {
    					if ((bool)(ls_start_window_bef == new PBString("C"))) {
    						ls_before_desc = new PBString("Request Intray");
    					}
    					else {
    						if ((bool)(ls_start_window_bef == new PBString("W"))) {
    							ls_before_desc = new PBString("New Request");
    						}
    						else {
    							ls_before_desc = new PBString("");
    						}
    					}
    				}
    				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("OFFICER"), new PBString("DETAIL"), new PBString("START SCREEN"), new PBString("M"), ls_officer_key, ls_before_desc, ls_detail);
    			}
    			// The before-name comes from mapping the stored number back to a name, with an
    			// empty string for numbers outside 1–4.
    			if ((bool)(li_colour_theme_bef != li_new_colour_theme)) {
    				if ((bool)(li_colour_theme_bef == new PBInt(1))) {
    					ls_before_desc = new PBString("BLUE");
    				}
    				else {
    					if ((bool)(li_colour_theme_bef == new PBInt(2))) {
    						ls_before_desc = new PBString("OLIVE");
    					}
    					else {
    						if ((bool)(li_colour_theme_bef == new PBInt(3))) {
    							ls_before_desc = new PBString("SILVER");
    						}
    						else {
    							if ((bool)(li_colour_theme_bef == new PBInt(4))) {
    								ls_before_desc = new PBString("CLASSIC");
    							}
    							else {
    								ls_before_desc = new PBString("");
    							}
    						}
    					}
    				}
    				// The after-value is the input text as given, in its original case. This
    				// branch is reached only with a non-blank input, because a blank one copies
    				// the stored number.
    				ls_detail = ls_new_colour_theme;
    				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("OFFICER"), new PBString("DETAIL"), new PBString("THEME"), new PBString("M"), ls_officer_key, ls_before_desc, ls_detail);
    			}
    		}
    		else {
    			ls_sql_err = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
    			PBSQL.Rollback(SessionRuntime(), c__traveller.GetCurrentApplication().sqlca);
    			ls_text += new PBString("Error setting theme or start screen. SqlError:: ") + ls_sql_err + new PBString("\r\n");
    		}
    	}
    	// Reads the user's current filters for window types A (task) and C (request). Here user_id
    	// is matched exactly, not through upper() as elsewhere.
    	lc_user_display = new DBCursor("__DBVARPrefix_c1", new string[] { "select init_filter_no,window_type from sr_user_display where user_id = ", " and window_type in ('A','C')" }, new IPBValue[] { user_id }, c__traveller.GetCurrentApplication().sqlca);
    	PBSQL.Open(SessionRuntime(), lc_user_display);
    	// Fetches until SQLCode is non-zero, at end of data or on error. The check inside skips
    	// the final failed fetch, and if several rows share a window type the last one fetched
    	// wins.
    	do {
    		lva_sqlselect = new IPBValue[] { ll_filter_no, ls_window_type };
    		PBSQL.Fetch(SessionRuntime(), lc_user_display, new DBStatement(NewOutputVars(2), DBFetchDirection.Next), new PBDataType[] { PB_LONG, PB_STRING }, lva_sqlselect);
    		ll_filter_no = (PBLong)lva_sqlselect[0];
    		ls_window_type = (PBString)lva_sqlselect[1];
    		if (SqlOk()) {
    			if ((bool)(ls_window_type == new PBString("A"))) {
    				ll_task_filter_bef = ll_filter_no;
    			}
    			else {
    				if ((bool)(ls_window_type == new PBString("C"))) {
    					ll_exp_filter_bef = ll_filter_no;
    				}
    			}
    		}
    	} while (SqlOk());
    	PBSQL.Close(SessionRuntime(), lc_user_display);
    	lb_decision_made = new PBBoolean(false);
    	// A null or 0 filter input means keep the current filter.
    	if ((bool)(PBSystemFunctions.IsNull((PBAny)ll_new_exp_filter) | ll_new_exp_filter == (PBLong)new PBInt(0))) {
    		ll_new_exp_filter = ll_exp_filter_bef;
    	}
    	if ((bool)(PBSystemFunctions.IsNull((PBAny)ll_new_task_filter) | ll_new_task_filter == (PBLong)new PBInt(0))) {
    		ll_new_task_filter = ll_task_filter_bef;
    	}
    	// A changed request filter must exist in sr_filters as a COMPLAINT filter. A user_display
    	// row for window C is then inserted if missing or updated if present; otherwise "Invalid
    	// Request Filter." is added to the message.
    	if ((bool)(ll_exp_filter_bef != ll_new_exp_filter)) {
    		ll_cnt = (PBLong)new PBInt(0);
    		lva_sqlselect = new IPBValue[] { ll_cnt };
    		PBSQL.Select(SessionRuntime(), NewSelectStatement(new string[] { "select count (*)    from sr_filters    where filter_no = ", "    and filter_type = 'COMPLAINT' " }, new IPBValue[] { ll_new_exp_filter }, 1), new IPBValue[] { ll_new_exp_filter }, lva_sqlselect, new PBDataType[] { PB_LONG }, c__traveller.GetCurrentApplication().sqlca);
    		ll_cnt = (PBLong)lva_sqlselect[0];
    		if ((bool)(ll_cnt > (PBLong)new PBInt(0))) {
    			ll_cnt = (PBLong)new PBInt(0);
    			lva_sqlselect = new IPBValue[] { ll_cnt };
    			PBSQL.Select(SessionRuntime(), NewSelectStatement(new string[] { "select count (*)    from sr_user_display    where upper (user_id)= upper (", ")   and window_type = 'C' " }, new IPBValue[] { user_id }, 1), new IPBValue[] { user_id }, lva_sqlselect, new PBDataType[] { PB_LONG }, c__traveller.GetCurrentApplication().sqlca);
    			ll_cnt = (PBLong)lva_sqlselect[0];
    			if ((bool)(ll_cnt == (PBLong)new PBInt(0))) {
    				PBSQL.Insert(SessionRuntime(), new DBStatement(new string[] { "insert into sr_user_display (user_id,init_filter_no,window_type)   values (", ",", ",'C')" }, new IPBValue[] { user_id, ll_new_exp_filter }), new IPBValue[] { user_id, ll_new_exp_filter }, c__traveller.GetCurrentApplication().sqlca);
    			}
    			else {
    				PBSQL.Update(SessionRuntime(), new DBStatement(new string[] { "update sr_user_display    set init_filter_no = ", "    where upper (user_id)= upper (", ")   and window_type = 'C' " }, new IPBValue[] { ll_new_exp_filter, user_id }), new IPBValue[] { ll_new_exp_filter, user_id }, c__traveller.GetCurrentApplication().sqlca);
    			}
    			// This commit or rollback covers whichever of the insert or update just ran.
    			if (SqlOk()) {
    				PBSQL.Commit(SessionRuntime(), c__traveller.GetCurrentApplication().sqlca);
    			}
    			else {
    				ls_sql_err = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
    				PBSQL.Rollback(SessionRuntime(), c__traveller.GetCurrentApplication().sqlca);
    				ls_text += new PBString("Error setting default Request Filter. SqlError: ") + ls_sql_err + new PBString("\r\n");
    			}
    		}
    		else {
    			ls_text += new PBString("Invalid Request Filter.\r\n");
    		}
    	}
    	// Same pattern for the task filter, using ACTION filters and window A. Here a failed write
    	// is rolled back without adding text to the message.
    	if ((bool)(ll_task_filter_bef != ll_new_task_filter)) {
    		ll_cnt = (PBLong)new PBInt(0);
    		lva_sqlselect = new IPBValue[] { ll_cnt };
    		PBSQL.Select(SessionRuntime(), NewSelectStatement(new string[] { "select count (*)    from sr_filters    where filter_no = ", "    and filter_type = 'ACTION' " }, new IPBValue[] { ll_new_task_filter }, 1), new IPBValue[] { ll_new_task_filter }, lva_sqlselect, new PBDataType[] { PB_LONG }, c__traveller.GetCurrentApplication().sqlca);
    		ll_cnt = (PBLong)lva_sqlselect[0];
    		if ((bool)(ll_cnt > (PBLong)new PBInt(0))) {
    			ll_cnt = (PBLong)new PBInt(0);
    			lva_sqlselect = new IPBValue[] { ll_cnt };
    			PBSQL.Select(SessionRuntime(), NewSelectStatement(new string[] { "select count (*)    from sr_user_display    where upper (user_id)= upper (", ")   and window_type = 'A' " }, new IPBValue[] { user_id }, 1), new IPBValue[] { user_id }, lva_sqlselect, new PBDataType[] { PB_LONG }, c__traveller.GetCurrentApplication().sqlca);
    			ll_cnt = (PBLong)lva_sqlselect[0];
    			if ((bool)(ll_cnt == (PBLong)new PBInt(0))) {
    				PBSQL.Insert(SessionRuntime(), new DBStatement(new string[] { "insert into sr_user_display (user_id,init_filter_no,window_type)   values (", ",", ",'A')" }, new IPBValue[] { user_id, ll_new_task_filter }), new IPBValue[] { user_id, ll_new_task_filter }, c__traveller.GetCurrentApplication().sqlca);
    			}
    			else {
    				PBSQL.Update(SessionRuntime(), new DBStatement(new string[] { "update sr_user_display    set init_filter_no = ", "    where upper (user_id)= upper (", ")   and window_type = 'A' " }, new IPBValue[] { ll_new_task_filter, user_id }), new IPBValue[] { ll_new_task_filter, user_id }, c__traveller.GetCurrentApplication().sqlca);
    			}
    			if (SqlOk()) {
    				PBSQL.Commit(SessionRuntime(), c__traveller.GetCurrentApplication().sqlca);
    			}
    			else {
    				PBSQL.Rollback(SessionRuntime(), c__traveller.GetCurrentApplication().sqlca);
    			}
    		}
    		else {
    			ls_text += new PBString("Invalid Task Filter.\r\n");
    		}
    	}
    	// This comparison is case-sensitive while the stored value is uppercased, so input "y"
    	// against stored "Y" rewrites the value as "Y". The change is not audited.
    	if ((bool)(ls_req_det_bef_sum_bef != ls_req_det_bef_sum)) {
    		c__f_rs_set_ini_value.f_rs_set_ini_value(ls_officer_key, new PBString("TRAVREQDETBEFSUM"), PBSystemFunctions.Upper(ls_req_det_bef_sum));
    	}
    	// Saves the tablet view uppercased and audits the before and after values as they were
    	// read and given.
    	if ((bool)(PBSystemFunctions.Upper(ls_view_bef) != PBSystemFunctions.Upper(ls_tablet_view))) {
    		c__f_rs_set_ini_value.f_rs_set_ini_value(ls_officer_key, new PBString("TRAVTABLETVIEW"), PBSystemFunctions.Upper(ls_tablet_view));
    		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("OFFICER"), new PBString("DETAIL"), new PBString("TRAVTABLETVIEW"), new PBString("M"), ls_officer_key, ls_view_bef, ls_tablet_view);
    	}
    	// Session timeout defaults to "5". Nulls on either side become "", and a blank input is
    	// not replaced by the stored value, so a blank differs from "5" and is written.
    	ls_session_timeout_bef = c__f_rs_get_ini_value.f_rs_get_ini_value(ls_officer_key, new PBString("TRAVELLERSESSIONTIMEOUT"), new PBString("5"));
    	if ((bool)PBSystemFunctions.IsNull((PBAny)ls_session_timeout_bef)) {
    		ls_session_timeout_bef = new PBString("");
    	}
    	if ((bool)PBSystemFunctions.IsNull((PBAny)ls_session_timeout)) {
    		ls_session_timeout = new PBString("");
    	}
    	if ((bool)(ls_session_timeout_bef != ls_session_timeout)) {
    		c__f_rs_set_ini_value.f_rs_set_ini_value(ls_officer_key, new PBString("TRAVELLERSESSIONTIMEOUT"), ls_session_timeout);
    		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("OFFICER"), new PBString("DETAIL"), new PBString("TRAVELLERSESSIONTIMEOUT"), new PBString("M"), ls_officer_key, ls_session_timeout_bef, ls_session_timeout);
    	}
    	// Report list minimum row: any difference from the stored value, including a blank input,
    	// is saved and audited.
    	if ((bool)(ls_rpt_list_min_row_bef != ls_rpt_list_min_row)) {
    		c__f_rs_set_ini_value.f_rs_set_ini_value(ls_officer_key, new PBString("REPORTLISTMINROW"), ls_rpt_list_min_row);
    		c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("OFFICER"), new PBString("DETAIL"), new PBString("REPORTLISTMINROW"), new PBString("M"), ls_officer_key, ls_rpt_list_min_row_bef, ls_rpt_list_min_row);
    	}
    	// Only the accumulated error text is returned. It is empty of errors when every group
    	// succeeded or had nothing to change.
    	ws_result.ws_message = ls_text;
    	// Pos returns 0 when "database" does not occur in the login message; in that case the
    	// shared sqlca connection is disconnected before returning.
    	ll_tx = PBSystemFunctions.Pos(ls_message, new PBString("database"));
    	if ((bool)(ll_tx == (PBLong)new PBInt(0))) {
    		PBSQL.Stop(SessionRuntime(), c__traveller.GetCurrentApplication().sqlca);
    	}
    	return ws_result;
    }
    //====================================================================
    // $<function> c__ws_merit_admin.ws_update_officer_options() -> c__ws_result
    //====================================================================
    
    #endregion Auto-Generated Functions

    private static IntPtr SessionRuntime()
    {
    	// The runtime handle of the current session, passed as the first argument to every PBSQL
    	// call.
    	return (PBSession.CurrentSession).rtthis;
    }

    /// <summary>
    /// True only when the last statement on sqlca set SQLCode to 0, so end of data and errors both
    /// count as false.
    /// </summary>
    private static bool SqlOk()
    {
    	return (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0));
    }

    /// <summary>
    /// Builds one output-variable descriptor per selected or fetched column; the count must match
    /// the column list.
    /// </summary>
    private static DBOutputVarInfo[] NewOutputVars(int count)
    {
    	DBOutputVarInfo[] outputs = new DBOutputVarInfo[count];
    	for (int index = 0; index < count; index++) {
    		outputs[index] = new DBOutputVarInfo(false);
    	}
    	return outputs;
    }

    /// <summary>
    /// The parts and inputs interleave as parts[0], inputs[0], parts[1] and so on, so parts holds
    /// one more entry than inputs. outputCount must equal the number of selected columns.
    /// </summary>
    private static DBStatement NewSelectStatement(string[] parts, IPBValue[] inputs, int outputCount)
    {
    	return new DBStatement(new DBStatement(parts, inputs), NewOutputVars(outputCount));
    }
}
