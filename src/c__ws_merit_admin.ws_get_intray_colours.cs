// Generated from: ws_merit_admin
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_admin : PBNonVisualObject
{
	#region Functions

	[PBFunction("ws_get_intray_colours", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__intray_colours ws_get_intray_colours(PBString user_id, PBString password)
	{
		PBString ls_message = PBString.DefaultValue;
		PBString ls_text_default = PBString.DefaultValue;
		PBString ls_background_default = PBString.DefaultValue;
		PBString act_open_text = PBString.DefaultValue;
		PBString act_open_background = PBString.DefaultValue;
		PBString act_close_text = PBString.DefaultValue;
		PBString act_close_background = PBString.DefaultValue;
		PBString act_overdue_text = PBString.DefaultValue;
		PBString act_overdue_background = PBString.DefaultValue;
		PBString act_escalated_text = PBString.DefaultValue;
		PBString act_escalated_background = PBString.DefaultValue;
		PBString act_suspended_text = PBString.DefaultValue;
		PBString act_suspended_background = PBString.DefaultValue;
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;

		// The colours object is created through the current session and returned on both branches.
		// On failure it holds only the login status and message.
		c__intray_colours luo_intray_colours = (c__intray_colours)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__intray_colours));
		c__login_result lstr_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

		// The PBClone of f_check_login's result replaces the instance created above, and the
		// validated flag, status and message are all read from this copy.
		lstr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = lstr_login_result.validated;
		ll_status = lstr_login_result.ws_status;
		ls_message = lstr_login_result.ws_message;

		// On a failed login only ws_status and ws_message are set, so every colour field keeps the
		// value c__intray_colours starts with.
		if (lb_validated == new PBBoolean(false))
		{
			luo_intray_colours.ws_status = ll_status;
			luo_intray_colours.ws_message = ls_message;
		}
		else
		{
			// These two strings are the third argument of each lookup below. Keys for text colours
			// get ls_text_default, and keys with "B" after "IntrayAct" get ls_background_default.
			ls_text_default = new PBString("  0,  0,  0");
			ls_background_default = new PBString("255,255,255");
			// All ten lookups read the same "SITE COLOUR" section, one text key and one background
			// key for each of the five states, and copy the results field for field into
			// luo_intray_colours below.
			act_open_text = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("SITE COLOUR"), new PBString("IntrayActOpen"), ls_text_default);
			act_open_background = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("SITE COLOUR"), new PBString("IntrayActBOpen"), ls_background_default);
			act_close_text = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("SITE COLOUR"), new PBString("IntrayActClose"), ls_text_default);
			act_close_background = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("SITE COLOUR"), new PBString("IntrayActBClose"), ls_background_default);
			act_overdue_text = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("SITE COLOUR"), new PBString("IntrayActODue"), ls_text_default);
			act_overdue_background = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("SITE COLOUR"), new PBString("IntrayActBODue"), ls_background_default);
			act_escalated_text = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("SITE COLOUR"), new PBString("IntrayActEsc"), ls_text_default);
			act_escalated_background = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("SITE COLOUR"), new PBString("IntrayActBEsc"), ls_background_default);
			act_suspended_text = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("SITE COLOUR"), new PBString("IntrayActSusp"), ls_text_default);
			act_suspended_background = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("SITE COLOUR"), new PBString("IntrayActBSusp"), ls_background_default);

			luo_intray_colours.act_open_text = act_open_text;
			luo_intray_colours.act_open_background = act_open_background;
			luo_intray_colours.act_close_text = act_close_text;
			luo_intray_colours.act_close_background = act_close_background;
			luo_intray_colours.act_overdue_text = act_overdue_text;
			luo_intray_colours.act_overdue_background = act_overdue_background;
			luo_intray_colours.act_escalated_text = act_escalated_text;
			luo_intray_colours.act_escalated_background = act_escalated_background;
			luo_intray_colours.act_suspended_text = act_suspended_text;
			luo_intray_colours.act_suspended_background = act_suspended_background;

			// ls_message is the login check's message. Pos gives 0 when "database" is not in it,
			// and only in that case is the application's sqlca transaction stopped before the
			// object is returned.
			ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			if (ll_pos == new PBInt(0))
			{
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}

		return luo_intray_colours;
	}

	/// <summary>
	/// This uses the same login gate as ws_get_intray_colours. On success it finds the caller's
	/// officer code and returns that officer's roles, sorted by description.
	/// </summary>
	[PBFunction("ws_get_officer_roles", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__officer_roles ws_get_officer_roles(PBString user_id, PBString password)
	{
		PBString ls_message = PBString.DefaultValue;
		PBString ls_officer_code = PBString.DefaultValue;
		PBString ls_role_code = PBString.DefaultValue;
		PBString ls_role_desc = PBString.DefaultValue;
		PBLong ll_index = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBTransaction lu_trans = null;

		c__login_result lstr_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__officer_roles luo_officer_roles = (c__officer_roles)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_roles));
		DBCursor dc_cursor = null;

		lstr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = lstr_login_result.validated;
		ls_message = lstr_login_result.ws_message;

		// On a failed login the merit_roles array is never extended, so the caller gets only the
		// message and status.
		if (lb_validated == new PBBoolean(false))
		{
			luo_officer_roles.ws_message = ls_message;
			luo_officer_roles.ws_status = lstr_login_result.ws_status;
		}
		else
		{
			// The separate transaction copies DBMS, Database, ServerName and DBParm from the
			// application's sqlca before it is started, and it is stopped only after the cursor is
			// closed.
			lu_trans = (PBTransaction)CreateInstance(typeof(PBTransaction));
			lu_trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			lu_trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			lu_trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			lu_trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_trans, c__traveller.GetCurrentApplication().FreeDBLibraries);

			// lv_officer is the output buffer for the one-column select, and its first slot is
			// copied back into ls_officer_code after the call. If no row matches, ls_officer_code
			// keeps its prior value.
			IPBValue[] lv_officer = new IPBValue[] { ls_officer_code };
			// Both sides are wrapped in upper, so user_id matches sr_responsible
			// case-insensitively; "Smith" and "SMITH" find the same row.
			DBStatement lst_select = new DBStatement(
				new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lst_select, new IPBValue[] { user_id }, lv_officer, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_officer_code = (PBString)lv_officer[0];

			// The officer code from the select is bound into the where clause. The left join keeps
			// roles with no matching entry in sr_common_codes, whose code_desc then comes back
			// null.
			dc_cursor = new DBCursor("__DBVARPrefix_c1", new string[] { "select sec_grp_code,code_desc    from sr_officer_role    left join sr_common_codes on sr_officer_role.sec_grp_code = sr_common_codes.code_code    where officer_code = ", "    order by code_desc asc " }, new IPBValue[] { ls_officer_code }, c__traveller.GetCurrentApplication().sqlca);

			// The cursor runs on sqlca, so the SQLCode checked in the loop below is sqlca's after
			// each fetch.
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dc_cursor);
			// Each pass fetches one row into lv_role and keeps it only while SQLCode is 0. The
			// first nonzero code, such as end of data or an error, ends the loop without storing
			// that fetch.
			do
			{
				IPBValue[] lv_role = new IPBValue[] { ls_role_code, ls_role_desc };
				DBStatement lst_fetch = new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next);
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dc_cursor, lst_fetch, new PBDataType[] { PBDataType.String, PBDataType.String }, lv_role);
				ls_role_code = (PBString)lv_role[0];
				ls_role_desc = (PBString)lv_role[1];
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
				{
					// ll_index counts the rows kept, so three fetched rows give the indexes 1, 2
					// and 3. Both assignments index merit_roles through Extend with the same
					// ll_index, so a row's code and name go to one element.
					ll_index = ll_index + new PBLong(1);
					((c__officer_role_details)luo_officer_roles.merit_roles[luo_officer_roles.merit_roles.Extend((int)ll_index)]).role_code = ls_role_code;
					((c__officer_role_details)luo_officer_roles.merit_roles[luo_officer_roles.merit_roles.Extend((int)ll_index)]).role_name = ls_role_desc;
				}
			}
			while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));

			// The cursor is closed before lu_trans is stopped, and this runs whether the loop
			// ended on end of data or on an error.
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dc_cursor);
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lu_trans);

			// Same test as in ws_get_intray_colours.
			ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			if (ll_pos == new PBInt(0))
			{
				// Here only sqlca is stopped, since lu_trans was already stopped above.
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}

		// On success ws_status and ws_message are left as c__officer_roles created them, and only
		// merit_roles is filled.
		return luo_officer_roles;
	}

	#endregion
}
