/*
 * Two web-service entry points that each check the caller's credentials with f_check_login before
 * doing any work; when the check fails, the returned object carries only the login status and
 * message. ws_get_officer_options reads the officer's record, role description, start screen,
 * colour theme, default action and request filters, and four settings looked up through
 * f_rs_get_ini_value, and gathers them into one c__officer_options. ws_get_start_screens returns a
 * fixed list of five start screens. All queries run on the application's shared sqlca transaction,
 * whose SQLCode ends the cursor loops. Both methods finish a successful call by calling PBSQL.Stop
 * on that transaction when the login message lacks the word "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_admin : PBNonVisualObject {

	/// <summary>
	/// Builds the officer options for a validated user in a fixed sequence: officer row, role name,
	/// alternate officer name, user options, default filters, filter names, ini settings. Each
	/// later step reads values set by earlier ones, so the order matters.
	/// </summary>
	[PBFunction("ws_get_officer_options", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__officer_options ws_get_officer_options(PBString user_id, PBString password) {
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_task_filter_no = PBLong.DefaultValue;
		PBLong ll_req_filter_no = PBLong.DefaultValue;
		PBLong ll_filter_no = PBLong.DefaultValue;
		PBLong ll_filter_help = PBLong.DefaultValue;
		PBInt colour_theme = PBInt.DefaultValue;
		PBString ls_security_group = PBString.DefaultValue;
		PBString ls_available_ind = PBString.DefaultValue;
		PBString ls_alternate = PBString.DefaultValue;
		PBString ls_alternate_name = PBString.DefaultValue;
		PBString ls_role_code = PBString.DefaultValue;
		PBString ls_role_name = PBString.DefaultValue;
		PBString ls_start_screen_code = PBString.DefaultValue;
		PBString ls_start_screen = PBString.DefaultValue;
		PBString ls_colour = PBString.DefaultValue;
		PBString ls_filters = PBString.DefaultValue;
		PBString ls_filter_name = PBString.DefaultValue;
		PBString sqlsyntax = PBString.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_entry = PBString.DefaultValue;
		PBString ls_previous = PBString.DefaultValue;
		PBString ls_tablet_view = PBString.DefaultValue;
		PBString ls_session_timeout = PBString.DefaultValue;
		PBString ls_rpt_list_min_row = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		PBDateTime unavailable_from = PBDateTime.DefaultValue;
		PBDateTime unavailable_to = PBDateTime.DefaultValue;
		c__officer_options ann_officer_options = (c__officer_options)PBSession.GetCurrentSession().CreateInstance(typeof(c__officer_options));
		c__login_result ann_login_result = (c__login_result)PBSession.GetCurrentSession().CreateInstance(typeof(c__login_result));
		DBCursor da_mycursor = null;
		DBCursor da_mycursor2 = null;

		// The login result is cloned, so the fields read below are taken from this local copy.
		ann_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		
		validated = ann_login_result.validated;
		ll_status = ann_login_result.ws_status;
		ls_message = ann_login_result.ws_message;
		// On a failed login only ws_status and ws_message are filled, and no query below runs.
		if ((bool) (validated == new PBBoolean(false))) {
			ann_officer_options.ws_status = ll_status;
			ann_officer_options.ws_message = ls_message;
		} else {
			IPBValue[] lv_officer = new IPBValue[6];
			lv_officer[0] = ls_security_group;
			lv_officer[1] = ls_role_code;
			lv_officer[2] = ls_available_ind;
			lv_officer[3] = unavailable_from;
			lv_officer[4] = unavailable_to;
			lv_officer[5] = ls_alternate;
			// The first output is responsible_code but it lands in ls_security_group, and
			// security_group lands in ls_role_code; the six outputs bind by position, so
			// reordering the column list or lv_officer changes which field each value reaches.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code,security_group,status_ind,unavail_from,unavail_to,other_officer     from sr_responsible    WHERE Upper (user_id)= Upper (", ")"}, new IPBValue[] { user_id}), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] { user_id}, lv_officer, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_security_group = (PBString)lv_officer[0];
			ls_role_code = (PBString)lv_officer[1];
			ls_available_ind = (PBString)lv_officer[2];
			unavailable_from = (PBDateTime)lv_officer[3];
			unavailable_to = (PBDateTime)lv_officer[4];
			ls_alternate = (PBString)lv_officer[5];
			// A null availability indicator from the officer row, or from no matching row, is
			// reported as "N".
			if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_available_ind)) == new PBBoolean(true))) {
				ls_available_ind = new PBString("N");
			}
			
			ann_officer_options.available_ind = ls_available_ind;
			ann_officer_options.unavailable_from = unavailable_from;
			ann_officer_options.unavailable_to = unavailable_to;
			ann_officer_options.alternate_officer_code = ls_alternate;
			ann_officer_options.role_code = ls_role_code;
			IPBValue[] lv_role_name = new IPBValue[1];
			lv_role_name[0] = ls_role_name;
			// Looks up the role's description in the common codes table, matching code_code
			// against the value that landed in ls_role_code.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", " "}, new IPBValue[] { ls_role_code}), new DBOutputVarInfo[] { new DBOutputVarInfo(false)}), new IPBValue[] { ls_role_code}, lv_role_name, new PBDataType[] { PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_role_name = (PBString)lv_role_name[0];
			ann_officer_options.role_name = ls_role_name;
			// The alternate officer's name is resolved from the other_officer code read above.
			ls_alternate_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_alternate);
			ann_officer_options.alternate_officer_name = ls_alternate_name;
			IPBValue[] lv_user_options = new IPBValue[2];
			lv_user_options[0] = ls_start_screen_code;
			lv_user_options[1] = colour_theme;
			// Unlike the officer query, which compares Upper(user_id) on both sides, this lookup
			// matches user_id exactly as passed.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select start_window,merit_theme     from sr_user_options    where user_id = ", " "}, new IPBValue[] { user_id}), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] { user_id}, lv_user_options, new PBDataType[] { PBDataType.String, PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
			ls_start_screen_code = (PBString)lv_user_options[0];
			colour_theme = (PBInt)lv_user_options[1];
			// A null start window becomes an empty code, which the switch below sends to its
			// default.
			if ((bool)(PBSystemFunctions.IsNull((PBAny)(ls_start_screen_code)) == new PBBoolean(true))) {
				ls_start_screen_code = new PBString("");
			}
			
			// Matching is case-insensitive, but the code is stored unchanged: "b" gives
			// start_screen "Business List" with start_screen_code "b". Empty or unknown codes fall
			// to "Action Intray", the same label as "A".
			switch (PBSystemFunctions.Upper(ls_start_screen_code).Value) {
				case "A":
					ls_start_screen = new PBString("Action Intray");
					break;
				case "C":
					ls_start_screen = new PBString("Request Intray");
					break;
				case "W":
					ls_start_screen = new PBString("New Request");
					break;
				case "H":
					ls_start_screen = new PBString("Home");
					break;
				case "B":
					ls_start_screen = new PBString("Business List");
					break;
				case "F":
					ls_start_screen = new PBString("Field Task List");
					break;
				default:
					ls_start_screen = new PBString("Action Intray");
					break;
			}
			
			ann_officer_options.start_screen = ls_start_screen;
			ann_officer_options.start_screen_code = ls_start_screen_code;
			// A null or zero theme skips the switch, so colour_theme keeps the initial value of
			// ls_colour. Theme 1 gives "Blue", 3 gives "Silver", and 4 or any other non-zero
			// number gives "Classic".
			if ((bool)(!(PBSystemFunctions.IsNull((PBAny)(colour_theme)) | colour_theme == new PBInt(0)))) {
				switch (colour_theme.Value) {
					case 1:
						ls_colour = new PBString("Blue");
						break;
					case 2:
						ls_colour = new PBString("Olive");
						break;
					case 3:
						ls_colour = new PBString("Silver");
						break;
					case 4:
						ls_colour = new PBString("Classic");
						break;
					default:
						ls_colour = new PBString("Classic");
						break;
				}
				
			}
			
			ann_officer_options.colour_theme = ls_colour;
			// Reads this user's initial filter numbers for the "A" and "C" window types; rows of
			// other types are excluded by the query.
			da_mycursor = new DBCursor("__DBVARPrefix_c1", new string[] {"select init_filter_no,window_type from sr_user_display where user_id = ", " and window_type in ('A','C')"}, new IPBValue[] { user_id}, c__traveller.GetCurrentApplication().sqlca);
			if (da_mycursor == null) {
				da_mycursor = new DBCursor("__DBVARPrefix_c1", new string[] {"select init_filter_no,window_type from sr_user_display where user_id = ", " and window_type in ('A','C')"}, new IPBValue[] { user_id}, c__traveller.GetCurrentApplication().sqlca);
			}
			
			PBSQL.Open(PBSession.CurrentSession.rtthis, da_mycursor);
			// The loop fetches before testing, and it stops on the first fetch whose SQLCode is
			// not 0, whether that is end of rows or an error. Fields are assigned only after a
			// successful fetch.
			do {
				IPBValue[] lv_filter_entry = new IPBValue[2];
				lv_filter_entry[0] = ll_filter_no;
				lv_filter_entry[1] = ls_entry;
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, da_mycursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String}, lv_filter_entry);
				ll_filter_no = (PBLong)lv_filter_entry[0];
				ls_entry = (PBString)lv_filter_entry[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0))) {
					// If several rows share a window type, the last one fetched wins. Task and
					// request filters default to 0 when no row is found.
					if ((bool)(ls_entry == new PBString("A"))) {
						ll_task_filter_no = ll_filter_no;
					} else if ((bool)(ls_entry == new PBString("C"))) {
						ll_req_filter_no = ll_filter_no;
					}
					
				}
				
			} while ((bool) (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0))));
			PBSQL.Close(PBSession.CurrentSession.rtthis, da_mycursor);
			// Only positive filter numbers go into the list used by the name lookup below.
			ann_officer_options.def_req_filter_code = ll_req_filter_no;
			ann_officer_options.def_act_filter_code = ll_task_filter_no;
			if ((bool)(ll_req_filter_no > (PBLong) new PBInt(0))) {
				ls_filters = PBSystemFunctions.String((PBAny)(ll_req_filter_no));
			}
			
			// Builds a comma list, request filter first. With request 12 and task 7 the list is
			// "12, 7"; with request 0 and task 7 it is just "7".
			if ((bool)(ll_task_filter_no > (PBLong) new PBInt(0))) {
				if ((bool)(ls_filters == new PBString(""))) {
					ls_filters = PBSystemFunctions.String((PBAny)(ll_task_filter_no));
				} else {
					ls_filters = ls_filters + new PBString(", ") + PBSystemFunctions.String((PBAny)(ll_task_filter_no));
				}
				
			}
			
			// The IN list is built from the filter numbers converted by String, not bound as
			// parameters, so this statement is prepared dynamically through sqlsa.
			sqlsyntax = new PBString("select filter_name, filter_no from sr_filters where filter_no in (") + ls_filters + new PBString(")");
			da_mycursor2 = new DBCursor("__DBVARPrefix_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			// The dynamic cursor is declared on sqlsa, and the statement must be prepared into
			// sqlsa before OpenDynamically3 opens the cursor.
			PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, sqlsyntax.Value, c__traveller.GetCurrentApplication().sqlca);
			if (da_mycursor2 == null) {
				da_mycursor2 = new DBCursor("__DBVARPrefix_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			}
			
			PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, da_mycursor2, new DBStatement("__DBVARPrefix_mycursor"), null);
			// ll_filter_no still holds the last value from the first loop and is overwritten by
			// each fetch here. The loop ends the same way as the first one.
			do {
				IPBValue[] lv_filter = new IPBValue[2];
				lv_filter[0] = ls_filter_name;
				lv_filter[1] = ll_filter_no;
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, da_mycursor2, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.Long}, lv_filter);
				ls_filter_name = (PBString)lv_filter[0];
				ll_filter_no = (PBLong)lv_filter[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0))) {
					// The task filter is tested first, so if both defaults share a number, only
					// def_act_filter_name gets the name and def_req_filter_name is left unset.
					if ((bool)(ll_filter_no == ll_task_filter_no)) {
						ann_officer_options.def_act_filter_name = ls_filter_name;
					} else if ((bool)(ll_filter_no == ll_req_filter_no)) {
						ann_officer_options.def_req_filter_name = ls_filter_name;
					}
					
				}
				
			} while ((bool) (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0))));
			PBSQL.Close(PBSession.CurrentSession.rtthis, da_mycursor2);
			// Each of the four settings is looked up under ls_security_group, with a fallback
			// default: "N", "MOBILE", "5" and "10".
			ls_previous = c__f_rs_get_ini_value.f_rs_get_ini_value(ls_security_group, new PBString("TRAVREQDETBEFSUM"), new PBString("N"));
			ann_officer_options.req_dets_bef_sum = ls_previous;
			ls_tablet_view = c__f_rs_get_ini_value.f_rs_get_ini_value(ls_security_group, new PBString("TRAVTABLETVIEW"), new PBString("MOBILE"));
			ann_officer_options.tablet_view = ls_tablet_view;
			ls_session_timeout = c__f_rs_get_ini_value.f_rs_get_ini_value(ls_security_group, new PBString("TRAVELLERSESSIONTIMEOUT"), new PBString("5"));
			ann_officer_options.session_timeout = ls_session_timeout;
			ls_rpt_list_min_row = c__f_rs_get_ini_value.f_rs_get_ini_value(ls_security_group, new PBString("REPORTLISTMINROW"), new PBString("10"));
			ann_officer_options.rpt_list_min_row = ls_rpt_list_min_row;
			// Pos returns 0 when "database" does not occur in the login message, and only then is
			// PBSQL.Stop called on the shared transaction.
			ll_filter_help = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			if ((bool)(ll_filter_help == (PBLong) new PBInt(0))) {
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			
		}
		
		return ann_officer_options;
	}


	/// <summary>
	/// Validates the login the same way as ws_get_officer_options, then returns a fixed
	/// start-screen list with no database query.
	/// </summary>
	[PBFunction("ws_get_start_screens", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__screen_list ws_get_start_screens(PBString user_id, PBString password) {
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_help = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		c__screen_list ann_screen_list = (c__screen_list)PBSession.GetCurrentSession().CreateInstance(typeof(c__screen_list));
		c__login_result ann_login_result = (c__login_result)PBSession.GetCurrentSession().CreateInstance(typeof(c__login_result));

		ann_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		
		validated = ann_login_result.validated;
		ll_status = ann_login_result.ws_status;
		ls_message = ann_login_result.ws_message;
		// On success, each numbered entry gets its code and name through two Extend calls with the
		// same index. The list holds H, W, F, C and A. The labels for C ("Request List") and A
		// ("Task List") differ from those ws_get_officer_options gives for the same codes, and
		// code B is not listed.
		if ((bool) (validated == new PBBoolean(false))) {
			ann_screen_list.ws_status = ll_status;
			ann_screen_list.ws_message = ls_message;
		} else {
			((c__screen_details) ann_screen_list.screen_dets[ann_screen_list.screen_dets.Extend((int) new PBInt(1))]).screen_code = new PBString("H");
			((c__screen_details) ann_screen_list.screen_dets[ann_screen_list.screen_dets.Extend((int) new PBInt(1))]).screen_name = new PBString("Home");
			((c__screen_details) ann_screen_list.screen_dets[ann_screen_list.screen_dets.Extend((int) new PBInt(2))]).screen_code = new PBString("W");
			((c__screen_details) ann_screen_list.screen_dets[ann_screen_list.screen_dets.Extend((int) new PBInt(2))]).screen_name = new PBString("New Request");
			((c__screen_details) ann_screen_list.screen_dets[ann_screen_list.screen_dets.Extend((int) new PBInt(3))]).screen_code = new PBString("F");
			((c__screen_details) ann_screen_list.screen_dets[ann_screen_list.screen_dets.Extend((int) new PBInt(3))]).screen_name = new PBString("Field Task List");
			((c__screen_details) ann_screen_list.screen_dets[ann_screen_list.screen_dets.Extend((int) new PBInt(4))]).screen_code = new PBString("C");
			((c__screen_details) ann_screen_list.screen_dets[ann_screen_list.screen_dets.Extend((int) new PBInt(4))]).screen_name = new PBString("Request List");
			((c__screen_details) ann_screen_list.screen_dets[ann_screen_list.screen_dets.Extend((int) new PBInt(5))]).screen_code = new PBString("A");
			((c__screen_details) ann_screen_list.screen_dets[ann_screen_list.screen_dets.Extend((int) new PBInt(5))]).screen_name = new PBString("Task List");
			// As in ws_get_officer_options, PBSQL.Stop is called only when the login message does
			// not contain "database".
			ll_help = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			if ((bool)(ll_help == (PBLong) new PBInt(0))) {
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			
		}
		
		return ann_screen_list;
	}

}
