/*
 * Authenticates a web-service caller and then builds a c__user_options object for one responsible
 * code by reading several tables in a fixed order. Once f_check_login accepts the credentials, a
 * second transaction, local_sqlca, is connected with the application transaction's settings. The
 * responsible details, the per-user options, two shared default filter numbers and the per-window
 * display rows are read through the application sqlca, while each display row's filter name is
 * looked up through local_sqlca. The two default filter numbers are fetched before the display
 * loop because rows without a filter of their own take them, and entries for window types "A" and
 * "C" are appended afterwards when no row supplied them. A failed login returns the object
 * carrying only the login status and message, and the application transaction is stopped at the
 * end unless that message contains "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_admin : PBNonVisualObject
{
	/// <summary>
	/// Returns a new c__user_options on every call, filled as far as the method gets: only
	/// ws_status and ws_message when the login fails, responsible fields when the sr_responsible
	/// row is found, and options plus display entries only when that row yields a non-empty
	/// user_id. responsible_code selects the sr_responsible row and plays no part in the login
	/// check, which uses user_id and password alone.
	/// </summary>
	[PBFunctionAttribute("ws_get_user_options", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__user_options ws_get_user_options(PBString user_id, PBString password, PBString responsible_code)
	{
		// The three filter numbers from sr_user_options, the two shared defaults and each display
		// row's filter_no are longs; window_type_cnt counts entries appended to
		// user_opts.user_disp and is the value handed to Extend for each new slot.
		PBLong ws_status = PBLong.DefaultValue, new_filter_no = PBLong.DefaultValue, ass_filter_no = PBLong.DefaultValue, esc_filter_no = PBLong.DefaultValue, filter_no = PBLong.DefaultValue, window_type_cnt = PBLong.DefaultValue, action_filter_no = PBLong.DefaultValue, complaint_filter_no = PBLong.DefaultValue, start = PBLong.DefaultValue;

		// statement block: line: 17, column: 0 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
		PBString surname = PBString.DefaultValue, given_names = PBString.DefaultValue, telephone = PBString.DefaultValue, supervisor_code = PBString.DefaultValue, resp_user_id = PBString.DefaultValue, mail_id = PBString.DefaultValue, status_ind = PBString.DefaultValue, terminate_ind = PBString.DefaultValue, fax_no = PBString.DefaultValue, div_code = PBString.DefaultValue, dep_code = PBString.DefaultValue, class_code = PBString.DefaultValue, other_officer = PBString.DefaultValue, mobile_no = PBString.DefaultValue, provider_no = PBString.DefaultValue, mail_client_type = PBString.DefaultValue, security_group = PBString.DefaultValue, double_click_open = PBString.DefaultValue, name_format = PBString.DefaultValue, status_format = PBString.DefaultValue, new_mail_ind = PBString.DefaultValue, new_if_i_add = PBString.DefaultValue, new_if_assigned = PBString.DefaultValue, ass_mail_id = PBString.DefaultValue, ass_if_i_ass = PBString.DefaultValue, esc_mail_ind = PBString.DefaultValue, esc_if_i_ass = PBString.DefaultValue, grey_closed = PBString.DefaultValue, start_window = PBString.DefaultValue, centre_code = PBString.DefaultValue, show_tooltips = PBString.DefaultValue, received_code = PBString.DefaultValue, validation = PBString.DefaultValue, ws_message = PBString.DefaultValue, window_type = PBString.DefaultValue, filter_name = PBString.DefaultValue;
		// Fifty field columns of a single sr_user_display row; the loop overwrites them on every
		// fetch and copies them into user_display before the next fetch.
		PBString fld_no_01 = PBString.DefaultValue, fld_no_02 = PBString.DefaultValue, fld_no_03 = PBString.DefaultValue, fld_no_04 = PBString.DefaultValue, fld_no_05 = PBString.DefaultValue, fld_no_06 = PBString.DefaultValue, fld_no_07 = PBString.DefaultValue, fld_no_08 = PBString.DefaultValue, fld_no_09 = PBString.DefaultValue, fld_no_10 = PBString.DefaultValue, fld_no_11 = PBString.DefaultValue, fld_no_12 = PBString.DefaultValue, fld_no_13 = PBString.DefaultValue, fld_no_14 = PBString.DefaultValue, fld_no_15 = PBString.DefaultValue, fld_no_16 = PBString.DefaultValue, fld_no_17 = PBString.DefaultValue, fld_no_18 = PBString.DefaultValue, fld_no_19 = PBString.DefaultValue, fld_no_20 = PBString.DefaultValue, fld_no_21 = PBString.DefaultValue, fld_no_22 = PBString.DefaultValue, fld_no_23 = PBString.DefaultValue, fld_no_24 = PBString.DefaultValue, fld_no_25 = PBString.DefaultValue, fld_no_26 = PBString.DefaultValue, fld_no_27 = PBString.DefaultValue, fld_no_28 = PBString.DefaultValue, fld_no_29 = PBString.DefaultValue, fld_no_30 = PBString.DefaultValue, fld_no_31 = PBString.DefaultValue, fld_no_32 = PBString.DefaultValue, fld_no_33 = PBString.DefaultValue, fld_no_34 = PBString.DefaultValue, fld_no_35 = PBString.DefaultValue, fld_no_36 = PBString.DefaultValue, fld_no_37 = PBString.DefaultValue, fld_no_38 = PBString.DefaultValue, fld_no_39 = PBString.DefaultValue, fld_no_40 = PBString.DefaultValue, fld_no_41 = PBString.DefaultValue, fld_no_42 = PBString.DefaultValue, fld_no_43 = PBString.DefaultValue, fld_no_44 = PBString.DefaultValue, fld_no_45 = PBString.DefaultValue, fld_no_46 = PBString.DefaultValue, fld_no_47 = PBString.DefaultValue, fld_no_48 = PBString.DefaultValue, fld_no_49 = PBString.DefaultValue, fld_no_50 = PBString.DefaultValue;
		// window_type_added_n and window_type_added_c record whether a display row of window type
		// "A" or "C" was processed; after the loop they decide whether a fallback entry for that
		// type is appended.
		PBBoolean validated = PBBoolean.DefaultValue, window_type_added_n = PBBoolean.DefaultValue, window_type_added_c = PBBoolean.DefaultValue;

		// statement block: line: 25, column: 1 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
		PBTransaction local_sqlca = null;

		// statement block: line: 26, column: 1 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
		c__user_options user_opts = (c__user_options)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__user_options));

		// statement block: line: 27, column: 1 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
		c__user_display user_display = (c__user_display)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__user_display));

		// statement block: line: 80, column: 1 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
		c__login_result result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

		// statement block: line: 88, column: 1 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
		DBCursor options_cursor = null, action_cursor = null, complaint_cursor = null, display_cursor = null;
		// The login result is passed through PBClone before its validated flag, status and message
		// are read; nothing else from it is used.
		result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = result.validated;
		ws_status = result.ws_status;
		ws_message = result.ws_message;
		// Only this branch copies the login status and message into user_opts; the validated
		// branch leaves those two fields as the new object has them.
		if ((PBBoolean)((bool)(validated == new PBBoolean(false))))
		{
			user_opts.ws_status = ws_status;
			user_opts.ws_message = ws_message;
		}
		else
		{
			// A separate transaction object is created so the filter-name lookups inside the
			// display loop run on their own connection.
			local_sqlca = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
			// Database, DBMS, LogID, LogPass and DBParm are copied from the application
			// transaction, so local_sqlca connects to the same database with the same login; they
			// have to be set before Start.
			local_sqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			local_sqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			local_sqlca.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
			local_sqlca.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
			local_sqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			
			// Connects local_sqlca; it is used only by the filter-name select in the display loop
			// and is disconnected by the Stop at the end of this branch, whether or not the
			// user_id check below lets the loop run.
			PBSQL.Start(PBSession.CurrentSession.rtthis, local_sqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);

			// statement block: line: 111, column: 1 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
			validation = PBSystemFunctions.String(responsible_code);

			// statement block: line: 116, column: 1 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
			IPBValue[] responsible_values = new IPBValue[]{surname, given_names, telephone, supervisor_code, resp_user_id, mail_id, status_ind, terminate_ind, fax_no, div_code, dep_code, class_code, other_officer, mobile_no, provider_no, mail_client_type, security_group};
			// Single-row select run on the application transaction (last argument), with
			// responsible_code converted by String and bound into the where clause. The 17
			// columns, the 17 DBOutputVarInfo entries, the 17 types and the 17 slots of
			// responsible_values are matched by position, so adding or moving a column means
			// changing all four together. The user_id column lands in resp_user_id and the
			// computer_point column in provider_no.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select surname,given_names,telephone,supervisor_code,user_id,   mail_id,status_ind,terminate_ind,fax_no,div_code,dep_code,   class_code,other_officer,mobile_no,computer_point,mail_client_type,security_group     from sr_responsible    where responsible_code = ", " "}, new IPBValue[]{validation}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{validation}, responsible_values, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			// The select writes its results into responsible_values, so each local is read back
			// from the slot matching its column position, 0 to 16.
			surname = (PBString)responsible_values[0];
			given_names = (PBString)responsible_values[1];
			telephone = (PBString)responsible_values[2];
			supervisor_code = (PBString)responsible_values[3];
			resp_user_id = (PBString)responsible_values[4];
			mail_id = (PBString)responsible_values[5];
			status_ind = (PBString)responsible_values[6];
			terminate_ind = (PBString)responsible_values[7];
			fax_no = (PBString)responsible_values[8];
			div_code = (PBString)responsible_values[9];
			dep_code = (PBString)responsible_values[10];
			class_code = (PBString)responsible_values[11];
			other_officer = (PBString)responsible_values[12];
			mobile_no = (PBString)responsible_values[13];
			provider_no = (PBString)responsible_values[14];
			mail_client_type = (PBString)responsible_values[15];
			security_group = (PBString)responsible_values[16];
			// Responsible fields are copied into user_opts only when the application transaction
			// reports SQLCode 0; on no row or an error they stay as the new object has them and
			// the method carries on.
			if ((PBBoolean)((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))))
			{
				// statement block: line: 129, column: 1 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
				user_opts.surname = surname;
				// given_names from the table goes into the given_name field of user_opts.
				user_opts.given_name = given_names;
				user_opts.telephone = telephone;
				user_opts.supervisor_code = supervisor_code;
				// user_opts.user_id takes the sr_responsible user_id column, not the caller's
				// user_id parameter.
				user_opts.user_id = resp_user_id;
				user_opts.mail_id = mail_id;
				user_opts.status_ind = status_ind;
				user_opts.terminate_ind = terminate_ind;
				user_opts.fax_no = fax_no;
				user_opts.div_code = div_code;
				user_opts.dep_code = dep_code;
				user_opts.class_code = class_code;
				user_opts.other_officer = other_officer;
				user_opts.mobile_no = mobile_no;
				user_opts.provider_no = provider_no;
				user_opts.mail_client_type = mail_client_type;
				user_opts.security_group = security_group;
			}
			// Everything from sr_user_options onward is keyed on resp_user_id from the responsible
			// row, so a null or empty value skips the options, both default filters and the
			// display rows; user_disp then gets no entries, not even the "A" and "C" fallbacks,
			// though local_sqlca is still stopped below.
			if ((PBBoolean)((bool)!(PBSystemFunctions.IsNull(resp_user_id) | (resp_user_id == new PBString("")))))
			{
				// statement block: line: 152, column: 2 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
				options_cursor = new DBCursor("__DBVARPrefix_c1", new string[]{"   select double_click_open,name_format,status_format,new_mail_ind,   new_if_i_add,new_if_assigned,new_filter_no,ass_mail_id,   ass_if_i_ass,ass_filter_no,esc_mail_ind,esc_if_i_ass,esc_filter_no,   grey_closed,start_window,centre_code,show_tooltips,received_code    from sr_user_options    where user_id = ", " "}, new IPBValue[]{resp_user_id}, c__traveller.GetCurrentApplication().sqlca);
				if ((PBBoolean)((options_cursor == null)))
				{
					options_cursor = new DBCursor("__DBVARPrefix_c1", new string[]{"   select double_click_open,name_format,status_format,new_mail_ind,   new_if_i_add,new_if_assigned,new_filter_no,ass_mail_id,   ass_if_i_ass,ass_filter_no,esc_mail_ind,esc_if_i_ass,esc_filter_no,   grey_closed,start_window,centre_code,show_tooltips,received_code    from sr_user_options    where user_id = ", " "}, new IPBValue[]{resp_user_id}, c__traveller.GetCurrentApplication().sqlca);
				}
				// Open, one Fetch and Close: only the first sr_user_options row for the user is
				// read, and any further rows are ignored.
				PBSQL.Open(PBSession.CurrentSession.rtthis, options_cursor);

				// statement block: line: 179, column: 2 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
				IPBValue[] option_values = new IPBValue[]{double_click_open, name_format, status_format, new_mail_ind, new_if_i_add, new_if_assigned, new_filter_no, ass_mail_id, ass_if_i_ass, ass_filter_no, esc_mail_ind, esc_if_i_ass, esc_filter_no, grey_closed, start_window, centre_code, show_tooltips, received_code};
				// Of the 18 columns, positions 6, 9 and 12 (new_filter_no, ass_filter_no,
				// esc_filter_no) are fetched as Long and the rest as String; the types array, the
				// output list and option_values must stay in select-list order.
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, options_cursor, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, option_values);
				double_click_open = (PBString)option_values[0];
				name_format = (PBString)option_values[1];
				status_format = (PBString)option_values[2];
				new_mail_ind = (PBString)option_values[3];
				new_if_i_add = (PBString)option_values[4];
				new_if_assigned = (PBString)option_values[5];
				new_filter_no = (PBLong)option_values[6];
				ass_mail_id = (PBString)option_values[7];
				ass_if_i_ass = (PBString)option_values[8];
				ass_filter_no = (PBLong)option_values[9];
				esc_mail_ind = (PBString)option_values[10];
				esc_if_i_ass = (PBString)option_values[11];
				esc_filter_no = (PBLong)option_values[12];
				grey_closed = (PBString)option_values[13];
				start_window = (PBString)option_values[14];
				centre_code = (PBString)option_values[15];
				show_tooltips = (PBString)option_values[16];
				received_code = (PBString)option_values[17];
				// The options cursor is closed before its result is checked, and the check that
				// follows reads SQLCode from the application transaction.
				PBSQL.Close(PBSession.CurrentSession.rtthis, options_cursor);
				// All 18 option values are copied together or none are; with no matching row
				// user_opts keeps its initial option fields.
				if ((PBBoolean)((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))))
				{
					// statement block: line: 201, column: 2 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
					user_opts.double_click_open = double_click_open;
					user_opts.name_format = name_format;
					user_opts.status_format = status_format;
					user_opts.new_mail_ind = new_mail_ind;
					user_opts.new_if_i_add = new_if_i_add;
					user_opts.new_if_assigned = new_if_assigned;
					// The three filter numbers are copied as longs, unlike the string options
					// around them.
					user_opts.new_filter_no = new_filter_no;
					user_opts.ass_mail_id = ass_mail_id;
					user_opts.ass_if_i_ass = ass_if_i_ass;
					user_opts.ass_filter_no = ass_filter_no;
					user_opts.esc_mail_ind = esc_mail_ind;
					user_opts.esc_if_i_ass = esc_if_i_ass;
					user_opts.esc_filter_no = esc_filter_no;
					user_opts.grey_closed = grey_closed;
					user_opts.start_window = start_window;
					user_opts.centre_code = centre_code;
					user_opts.show_tooltips = show_tooltips;
					user_opts.received_code = received_code;
				}
				// First of the two shared default lookups: the filter_no of a row in sr_filters
				// with filter_share 'G' and filter_type 'ACTION'. The query has no bind values and
				// no order by, so when several rows match, which one is fetched depends on the
				// order the database returns them in.
				action_cursor = new DBCursor("__DBVARPrefix_c3", new string[]{"select filter_no from sr_filters where filter_share = 'G' and filter_type = 'ACTION' "}, null, c__traveller.GetCurrentApplication().sqlca);
				if ((PBBoolean)((action_cursor == null)))
				{
					action_cursor = new DBCursor("__DBVARPrefix_c3", new string[]{"select filter_no from sr_filters where filter_share = 'G' and filter_type = 'ACTION' "}, null, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(PBSession.CurrentSession.rtthis, action_cursor);

				// statement block: line: 364, column: 2 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
				IPBValue[] action_values = new IPBValue[]{action_filter_no};
				// One Fetch only; if no row matches, action_filter_no keeps its initial default,
				// and that value is what "A" rows without a filter receive.
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, action_cursor, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, action_values);
				action_filter_no = (PBLong)action_values[0];
				PBSQL.Close(PBSession.CurrentSession.rtthis, action_cursor);
				// Same lookup for filter_type 'COMPLAINT', giving the default for window type "C";
				// both defaults are read before the display cursor opens because the loop
				// substitutes them.
				complaint_cursor = new DBCursor("__DBVARPrefix_c4", new string[]{"select filter_no from sr_filters where filter_share = 'G' and filter_type = 'COMPLAINT' "}, null, c__traveller.GetCurrentApplication().sqlca);
				if ((PBBoolean)((complaint_cursor == null)))
				{
					complaint_cursor = new DBCursor("__DBVARPrefix_c4", new string[]{"select filter_no from sr_filters where filter_share = 'G' and filter_type = 'COMPLAINT' "}, null, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(PBSession.CurrentSession.rtthis, complaint_cursor);

				// statement block: line: 398, column: 2 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
				IPBValue[] complaint_values = new IPBValue[]{complaint_filter_no};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, complaint_cursor, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, complaint_values);
				complaint_filter_no = (PBLong)complaint_values[0];
				PBSQL.Close(PBSession.CurrentSession.rtthis, complaint_cursor);
				// Reads every sr_user_display row for resp_user_id: window_type, init_filter_no
				// (into filter_no) and fld_no_01 to fld_no_50, 52 columns in all.
				display_cursor = new DBCursor("__DBVARPrefix_c2", new string[]{"   select window_type,init_filter_no,fld_no_01,fld_no_02,fld_no_03,fld_no_04,fld_no_05,   fld_no_06,fld_no_07,fld_no_08,fld_no_09,fld_no_10,   fld_no_11,fld_no_12,fld_no_13,fld_no_14,fld_no_15,   fld_no_16,fld_no_17,fld_no_18,fld_no_19,fld_no_20,   fld_no_21,fld_no_22,fld_no_23,fld_no_24,fld_no_25,   fld_no_26,fld_no_27,fld_no_28,fld_no_29,fld_no_30,   fld_no_31,fld_no_32,fld_no_33,fld_no_34,fld_no_35,   fld_no_36,fld_no_37,fld_no_38,fld_no_39,fld_no_40,   fld_no_41,fld_no_42,fld_no_43,fld_no_44,fld_no_45,   fld_no_46,fld_no_47,fld_no_48,fld_no_49,fld_no_50    from sr_user_display    where user_id = ", " "}, new IPBValue[]{resp_user_id}, c__traveller.GetCurrentApplication().sqlca);
				if ((PBBoolean)((display_cursor == null)))
				{
					display_cursor = new DBCursor("__DBVARPrefix_c2", new string[]{"   select window_type,init_filter_no,fld_no_01,fld_no_02,fld_no_03,fld_no_04,fld_no_05,   fld_no_06,fld_no_07,fld_no_08,fld_no_09,fld_no_10,   fld_no_11,fld_no_12,fld_no_13,fld_no_14,fld_no_15,   fld_no_16,fld_no_17,fld_no_18,fld_no_19,fld_no_20,   fld_no_21,fld_no_22,fld_no_23,fld_no_24,fld_no_25,   fld_no_26,fld_no_27,fld_no_28,fld_no_29,fld_no_30,   fld_no_31,fld_no_32,fld_no_33,fld_no_34,fld_no_35,   fld_no_36,fld_no_37,fld_no_38,fld_no_39,fld_no_40,   fld_no_41,fld_no_42,fld_no_43,fld_no_44,fld_no_45,   fld_no_46,fld_no_47,fld_no_48,fld_no_49,fld_no_50    from sr_user_display    where user_id = ", " "}, new IPBValue[]{resp_user_id}, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(PBSession.CurrentSession.rtthis, display_cursor);
				// Fetch one row, process it if SQLCode is 0, and repeat while SQLCode stays 0; a
				// user with no rows makes one failing fetch and adds nothing. Example: rows ("A",
				// filter 0) and ("N", filter 12) give window_type_cnt 1 with the action default as
				// filter and added_n true, then 2 with filter 12; the third fetch ends the loop,
				// and since added_c is still false a "C" entry becomes entry 3.
				do
				{
					// statement block: line: 417, column: 3 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
					IPBValue[] display_values = new IPBValue[]{window_type, filter_no, fld_no_01, fld_no_02, fld_no_03, fld_no_04, fld_no_05, fld_no_06, fld_no_07, fld_no_08, fld_no_09, fld_no_10, fld_no_11, fld_no_12, fld_no_13, fld_no_14, fld_no_15, fld_no_16, fld_no_17, fld_no_18, fld_no_19, fld_no_20, fld_no_21, fld_no_22, fld_no_23, fld_no_24, fld_no_25, fld_no_26, fld_no_27, fld_no_28, fld_no_29, fld_no_30, fld_no_31, fld_no_32, fld_no_33, fld_no_34, fld_no_35, fld_no_36, fld_no_37, fld_no_38, fld_no_39, fld_no_40, fld_no_41, fld_no_42, fld_no_43, fld_no_44, fld_no_45, fld_no_46, fld_no_47, fld_no_48, fld_no_49, fld_no_50};
					// Position 1 (init_filter_no) is fetched as Long and the other 51 as String,
					// matching the order of display_values and the select list.
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, display_cursor, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, display_values);
					// display_values is rebuilt from the locals at the top of each pass and read
					// back here, so each pass works only on the row just fetched.
					window_type = (PBString)display_values[0];
					filter_no = (PBLong)display_values[1];
					fld_no_01 = (PBString)display_values[2];
					fld_no_02 = (PBString)display_values[3];
					fld_no_03 = (PBString)display_values[4];
					fld_no_04 = (PBString)display_values[5];
					fld_no_05 = (PBString)display_values[6];
					fld_no_06 = (PBString)display_values[7];
					fld_no_07 = (PBString)display_values[8];
					fld_no_08 = (PBString)display_values[9];
					fld_no_09 = (PBString)display_values[10];
					fld_no_10 = (PBString)display_values[11];
					fld_no_11 = (PBString)display_values[12];
					fld_no_12 = (PBString)display_values[13];
					fld_no_13 = (PBString)display_values[14];
					fld_no_14 = (PBString)display_values[15];
					fld_no_15 = (PBString)display_values[16];
					fld_no_16 = (PBString)display_values[17];
					fld_no_17 = (PBString)display_values[18];
					fld_no_18 = (PBString)display_values[19];
					fld_no_19 = (PBString)display_values[20];
					fld_no_20 = (PBString)display_values[21];
					fld_no_21 = (PBString)display_values[22];
					fld_no_22 = (PBString)display_values[23];
					fld_no_23 = (PBString)display_values[24];
					fld_no_24 = (PBString)display_values[25];
					fld_no_25 = (PBString)display_values[26];
					fld_no_26 = (PBString)display_values[27];
					fld_no_27 = (PBString)display_values[28];
					fld_no_28 = (PBString)display_values[29];
					fld_no_29 = (PBString)display_values[30];
					fld_no_30 = (PBString)display_values[31];
					fld_no_31 = (PBString)display_values[32];
					fld_no_32 = (PBString)display_values[33];
					fld_no_33 = (PBString)display_values[34];
					fld_no_34 = (PBString)display_values[35];
					fld_no_35 = (PBString)display_values[36];
					fld_no_36 = (PBString)display_values[37];
					fld_no_37 = (PBString)display_values[38];
					fld_no_38 = (PBString)display_values[39];
					fld_no_39 = (PBString)display_values[40];
					fld_no_40 = (PBString)display_values[41];
					fld_no_41 = (PBString)display_values[42];
					fld_no_42 = (PBString)display_values[43];
					fld_no_43 = (PBString)display_values[44];
					fld_no_44 = (PBString)display_values[45];
					fld_no_45 = (PBString)display_values[46];
					fld_no_46 = (PBString)display_values[47];
					fld_no_47 = (PBString)display_values[48];
					fld_no_48 = (PBString)display_values[49];
					fld_no_49 = (PBString)display_values[50];
					fld_no_50 = (PBString)display_values[51];
					// Only a successful fetch is processed; the fetch that ends the loop adds
					// nothing. A null or 0 filter_no is replaced by the shared default for "A" or
					// "C" rows, while rows of other window types keep it unchanged and still go
					// through the name lookup and into user_disp.
					if ((PBBoolean)((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))))
					{
						// statement block: line: 482, column: 3 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
						window_type_cnt++;

						// statement block: line: 483, column: 3 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
						if ((PBBoolean)((bool)(PBSystemFunctions.IsNull(filter_no) | (filter_no == (PBLong)new PBInt(0)))))
						{
							// statement block: line: 484, column: 4 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
							if ((PBBoolean)((bool)(window_type == new PBString("A"))))
							{
								// statement block: line: 485, column: 5 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
								filter_no = action_filter_no;
								// Marks that an "A" entry exists, so no fallback "A" entry is
								// appended after the loop.
								window_type_added_n = new PBBoolean(true);
							}
							else
							{
								// statement block: line: 486, column: 5 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
								if ((PBBoolean)((bool)(window_type == new PBString("C"))))
								{
									// statement block: line: 487, column: 5 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
									filter_no = complaint_filter_no;
									// Marks that a "C" entry exists, so no fallback "C" entry is
									// appended after the loop.
									window_type_added_c = new PBBoolean(true);
								}
							}
						}
						else
						{
							// statement block: line: 491, column: 4 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
							if ((PBBoolean)((bool)(window_type == new PBString("A"))))
							{
								// statement block: line: 492, column: 5 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
								window_type_added_n = new PBBoolean(true);
							}
							// A row with its own filter sets the flag for its type just as a
							// substituted one does; window_type equals at most one of "A" and "C",
							// so at most one flag changes per row.
							if ((PBBoolean)((bool)(window_type == new PBString("C"))))
							{
								// statement block: line: 493, column: 5 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
								window_type_added_c = new PBBoolean(true);
							}
						}

						// statement block: line: 497, column: 3 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
						filter_name = new PBString("");

						// statement block: line: 498, column: 3 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
						IPBValue[] filter_values = new IPBValue[]{filter_name};
						// Looks up the name of the row's filter, after any substitution, on
						// local_sqlca rather than on the application transaction whose SQLCode the
						// loop test reads. filter_name is reset just before, so the slot handed to
						// the select starts empty instead of holding the previous row's name.
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select filter_name     from sr_filters    where filter_no = ", " "}, new IPBValue[]{filter_no}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{filter_no}, filter_values, new PBDataType[]{PBDataType.String}, local_sqlca);
						filter_name = (PBString)filter_values[0];

						// statement block: line: 503, column: 3 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
						user_display.window_type = window_type;
						// init_filter_no holds the filter after substitution, so an "A" or "C" row
						// saved with 0 is returned with the shared default and that default's
						// name.
						user_display.init_filter_no = filter_no;
						user_display.init_filter_name = filter_name;
						// The fifty field columns pass through unchanged. After the last one, the
						// single user_display object that every row refills is passed through
						// PBClone and stored in user_disp at the slot Extend gives for
						// window_type_cnt.
						user_display.fld_no_01 = fld_no_01;
						user_display.fld_no_02 = fld_no_02;
						user_display.fld_no_03 = fld_no_03;
						user_display.fld_no_04 = fld_no_04;
						user_display.fld_no_05 = fld_no_05;
						user_display.fld_no_06 = fld_no_06;
						user_display.fld_no_07 = fld_no_07;
						user_display.fld_no_08 = fld_no_08;
						user_display.fld_no_09 = fld_no_09;
						user_display.fld_no_10 = fld_no_10;
						user_display.fld_no_11 = fld_no_11;
						user_display.fld_no_12 = fld_no_12;
						user_display.fld_no_13 = fld_no_13;
						user_display.fld_no_14 = fld_no_14;
						user_display.fld_no_15 = fld_no_15;
						user_display.fld_no_16 = fld_no_16;
						user_display.fld_no_17 = fld_no_17;
						user_display.fld_no_18 = fld_no_18;
						user_display.fld_no_19 = fld_no_19;
						user_display.fld_no_20 = fld_no_20;
						user_display.fld_no_21 = fld_no_21;
						user_display.fld_no_22 = fld_no_22;
						user_display.fld_no_23 = fld_no_23;
						user_display.fld_no_24 = fld_no_24;
						user_display.fld_no_25 = fld_no_25;
						user_display.fld_no_26 = fld_no_26;
						user_display.fld_no_27 = fld_no_27;
						user_display.fld_no_28 = fld_no_28;
						user_display.fld_no_29 = fld_no_29;
						user_display.fld_no_30 = fld_no_30;
						user_display.fld_no_31 = fld_no_31;
						user_display.fld_no_32 = fld_no_32;
						user_display.fld_no_33 = fld_no_33;
						user_display.fld_no_34 = fld_no_34;
						user_display.fld_no_35 = fld_no_35;
						user_display.fld_no_36 = fld_no_36;
						user_display.fld_no_37 = fld_no_37;
						user_display.fld_no_38 = fld_no_38;
						user_display.fld_no_39 = fld_no_39;
						user_display.fld_no_40 = fld_no_40;
						user_display.fld_no_41 = fld_no_41;
						user_display.fld_no_42 = fld_no_42;
						user_display.fld_no_43 = fld_no_43;
						user_display.fld_no_44 = fld_no_44;
						user_display.fld_no_45 = fld_no_45;
						user_display.fld_no_46 = fld_no_46;
						user_display.fld_no_47 = fld_no_47;
						user_display.fld_no_48 = fld_no_48;
						user_display.fld_no_49 = fld_no_49;
						user_display.fld_no_50 = fld_no_50;
						((PBArray)user_opts.user_disp)[user_opts.user_disp.Extend((int)window_type_cnt)] = PBSystemFunctions.PBClone(user_display);
					}
				} while ((PBBoolean)(!((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))));
				// After the cursor closes, for each of "A" and "C" whose flag is still false,
				// window_type_cnt is raised and one more user_disp entry gets only window_type and
				// the matching shared default as init_filter_no; no filter-name lookup runs for
				// it. When both are added, the "A" entry comes before the "C" one.
				PBSQL.Close(PBSession.CurrentSession.rtthis, display_cursor);

				// statement block: line: 656, column: 2 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
				if ((PBBoolean)((bool)(window_type_added_n == new PBBoolean(false))))
				{
					// statement block: line: 657, column: 3 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
					window_type_cnt++;

					// statement block: line: 658, column: 3 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
					((c__user_display)((PBArray)user_opts.user_disp)[user_opts.user_disp.Extend((int)window_type_cnt)]).window_type = new PBString("A");
					((c__user_display)((PBArray)user_opts.user_disp)[user_opts.user_disp.Extend((int)window_type_cnt)]).init_filter_no = action_filter_no;
				}

				// statement block: line: 661, column: 2 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
				if ((PBBoolean)((bool)(window_type_added_c == new PBBoolean(false))))
				{
					// statement block: line: 662, column: 3 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
					window_type_cnt++;

					// statement block: line: 663, column: 3 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
					((c__user_display)((PBArray)user_opts.user_disp)[user_opts.user_disp.Extend((int)window_type_cnt)]).window_type = new PBString("C");
					((c__user_display)((PBArray)user_opts.user_disp)[user_opts.user_disp.Extend((int)window_type_cnt)]).init_filter_no = complaint_filter_no;
				}
			}
			// Disconnects local_sqlca, paired with the Start above; both lie inside the validated
			// branch, so a failed login never starts or stops it.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, local_sqlca);
		}

		// statement block: line: 668, column: 1 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
		start = PBSystemFunctions.Pos(ws_message, new PBString("database"));

		// Pos gives 0 when "database" does not occur in ws_message, the login message from
		// f_check_login. This test runs after both branches, so the application transaction is
		// stopped on success and on failed login alike, except when that message contains
		// "database".
		if ((PBBoolean)((bool)(start == (PBLong)new PBInt(0))))
		{
			// Stops the application-wide transaction that the responsible select and all four
			// cursors ran on; nothing later in this method uses it.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}

		// statement block: line: 672, column: 1 , file: c:\devt\merit\belnenor\merit_admin_ws.srf
		return user_opts;
	}

}
