/*
 * Three public web-service events that record and report who viewed a request, task, name,
 * facility or address record, and read an officer's browser-launch option. Each event first checks
 * the user id and password with f_check_login. If the check fails, the login status and message
 * are copied into the result object. If it passes, the event runs its SQL against the
 * application's sqlca transaction. Afterwards, each event calls PBSQL.Stop on sqlca when the login
 * message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_admin : PBNonVisualObject
{
    /// <summary>
    /// Records at most one view per officer, record, entity and day for screen 1, and commits each
    /// inserted row. Returns status 0 and "SUCCESS" after a committed insert, or -1 with the
    /// database error text after a rollback. The id must be positive.
    /// </summary>
    [PBFunction("ws_update_viewed_by", PBModifier.Public, PBFunctionType.Event)]
    public virtual c__ws_result ws_update_viewed_by(PBString user_id, PBString password, PBString mode, PBLong id)
	{
		PBLong status = PBLong.DefaultValue;
		PBLong pos = PBLong.DefaultValue;
		PBLong cnt = PBLong.DefaultValue;
		PBString sqlerrtext = PBString.DefaultValue;
		PBString sqlnrows = PBString.DefaultValue;
		PBString ls_mode = PBString.DefaultValue;
		PBString responsible_code = PBString.DefaultValue;
		PBString message = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		PBDateTime today_now = PBDateTime.DefaultValue;
		c__ws_result pbvar_ws_return = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__login_result pbvar_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// The login result is cloned, so the fields read below come from this event's own copy
		// rather than from the object f_check_login returned.
		pbvar_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = pbvar_login_result.validated;
		status = pbvar_login_result.ws_status;
		message = pbvar_login_result.ws_message;
		if (validated == new PBBoolean(false))
		{
			pbvar_ws_return.ws_status = status;
			pbvar_ws_return.ws_message = message;
		}
		else
		{
			// Tasks are stored under the entity name ACTION. The rename happens before the
			// upper-casing below, so "task", "Task" and "TASK" all become "ACTION".
			if (PBSystemFunctions.Upper(mode) == new PBString("TASK"))
			{
				mode = new PBString("ACTION");
			}
			today_now = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
			ls_mode = PBSystemFunctions.Upper(mode);

			IPBValue[] code_into = new IPBValue[]{responsible_code};
			DBStatement code_select = new DBStatement(
				new DBStatement(new string[]{"select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[]{user_id}),
				new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
			// Looks up the viewer's responsible_code by user id, ignoring case. The code then
			// becomes part of both the duplicate check and the inserted row.
			PBSQL.Select(PBSession.CurrentSession.rtthis, code_select, new IPBValue[]{user_id}, code_into, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			responsible_code = (PBString)code_into[0];

			if (id > new PBInt(0))
			{
				// The date is formatted in the same yyyy-mm-dd form that SQL Server style 120
				// gives when converted to char(10). For example, a view on 2024-03-05 at 14:10
				// matches any stored stamp from that calendar day, whatever its time.
				sqlnrows = PBSystemFunctions.String(PBSystemFunctions.Date(today_now), new PBString("yyyy-mm-dd"));

				IPBValue[] cnt_into = new IPBValue[]{cnt};
				// The count covers only rows with scrn_no 1, the same value the insert writes. A
				// second view of the same record by the same officer on the same day therefore
				// finds cnt = 1.
				DBStatement cnt_select = new DBStatement(
					new DBStatement(new string[]{"select COUNT (*)    from sr_request_look    where convert (char (10),date_time_stamp,120)= ", "    and record_key = ", "    and entity = ", "    AND scrn_no = 1    and responsible_code = ", " "}, new IPBValue[]{sqlnrows, id, ls_mode, responsible_code}),
					new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
				PBSQL.Select(PBSession.CurrentSession.rtthis, cnt_select, new IPBValue[]{sqlnrows, id, ls_mode, responsible_code}, cnt_into, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				cnt = (PBLong)cnt_into[0];

                // When a matching row already exists, nothing is inserted and nothing is
                // committed.
                if (cnt == new PBInt(0))
				{
					// The full date-time is stored, not just the date, so the list query can order
					// views by time.
					DBStatement look_insert = new DBStatement(new string[]{"insert into sr_request_look (date_time_stamp,record_key,entity,scrn_no,responsible_code)   values (", ",", ",", ",1,", ")"}, new IPBValue[]{today_now, id, ls_mode, responsible_code});
					PBSQL.Insert(PBSession.CurrentSession.rtthis, look_insert, new IPBValue[]{today_now, id, ls_mode, responsible_code}, c__traveller.GetCurrentApplication().sqlca);
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
					{
						PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						pbvar_ws_return.ws_status = new PBInt(0);
						pbvar_ws_return.ws_message = new PBString("SUCCESS");
					}
					else
					{
						// The error text is read before the rollback, because the rollback resets
						// the sqlca fields.
						sqlerrtext = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
						PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						pbvar_ws_return.ws_status = new PBInt(-1);
						pbvar_ws_return.ws_message = sqlerrtext;
					}
				}
			}
			else
			{
				pbvar_ws_return.ws_status = new PBInt(-1);
				pbvar_ws_return.ws_message = new PBString("Error - Please provide a request, task, name, facility or address id");
			}
		}
		// message still holds the login message on every path, because the SQL branches never
		// change it. Pos returns 0 when "database" is absent, so the stop runs only when that word
		// appears.
		pos = PBSystemFunctions.Pos(message, new PBString("database"));
		if (pos != new PBInt(0))
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return pbvar_ws_return;
	}

	/// <summary>
	/// Returns every recorded view of one record, newest first. Each entry has the view time, the
	/// mode as the caller passed it, the officer's full name, and a screen description.
	/// </summary>
	[PBFunction("ws_get_viewed_by_list", PBModifier.Public, PBFunctionType.Event)]
    public virtual c__viewedby_list ws_get_viewed_by_list(PBString user_id, PBString password, PBString mode, PBLong id)
	{
		PBLong status = PBLong.DefaultValue;
		PBLong pos = PBLong.DefaultValue;
		PBLong cnt = PBLong.DefaultValue;
		PBString ls_mode = PBString.DefaultValue;
		PBString screen = PBString.DefaultValue;
		PBString officer_name = PBString.DefaultValue;
		PBString message = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		PBDateTime today_now = PBDateTime.DefaultValue;
		c__viewedby_list pbvar_viewed_by_list = (c__viewedby_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__viewedby_list));
		c__login_result pbvar_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor db_viewed_by_list = null;
		pbvar_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = pbvar_login_result.validated;
		status = pbvar_login_result.ws_status;
		message = pbvar_login_result.ws_message;
		if (validated == new PBBoolean(false))
		{
			pbvar_viewed_by_list.ws_status = status;
			pbvar_viewed_by_list.ws_message = message;
		}
		else
		{
			// The original mode is kept for the output entries, while ls_mode, with TASK mapped to
			// ACTION, is used for the query and the screen lookup.
			if (PBSystemFunctions.Upper(mode) == new PBString("TASK"))
			{
				ls_mode = new PBString("ACTION");
			}
			else
			{
				ls_mode = mode;
			}
			// Both sides of the entity comparison are upper-cased, so the case of the stored
			// entity does not matter. Missing given names or surnames become empty strings, so a
			// name is never null.
			db_viewed_by_list = new DBCursor("__DBVARPrefix_c1", new string[]{"select date_time_stamp,scrn_no   ,ISNULL (given_names,'')+ ' ' + ISNULL (surname,'')   from sr_request_look    join sr_responsible on sr_request_look.responsible_code = sr_responsible.responsible_code    where record_key = ", "    and upper (entity)= upper (", ")   order by date_time_stamp desc "}, new IPBValue[]{id, ls_mode}, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, db_viewed_by_list);
			// The loop runs the fetch at least once. It stops when a fetch sets SQLCode to
			// anything other than 0, such as 100 when no rows remain. A row is appended only when
			// its fetch succeeded.
			do
			{
				IPBValue[] row_into = new IPBValue[]
				{
					today_now,
					cnt,
					officer_name
				};
				DBStatement row_fetch = new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next);
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, db_viewed_by_list, row_fetch, new PBDataType[]
				{
					PBDataType.DateTime,
					PBDataType.Long,
					PBDataType.String
				}, row_into);
				// The fetched values are copied back from the array because Fetch fills row_into,
				// not the local variables.
				today_now = (PBDateTime)row_into[0];
				cnt = (PBLong)row_into[1];
				officer_name = (PBString)row_into[2];
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
				{
					// The fetched scrn_no is passed as a PBInt, together with the mapped mode, to
					// get the screen text.
					screen = c__f_rs_get_scrn_text.f_rs_get_scrn_text(ls_mode, (PBInt)cnt);
					// pos starts at 0, so the first row goes to index 1, matching PowerBuilder's
					// 1-based arrays. The same pos is used for all four field writes of a row.
					pos++;
					((c__viewedby_details)((PBArray)pbvar_viewed_by_list.viewedby_dets)[pbvar_viewed_by_list.viewedby_dets.Extend((int)pos)]).viewed_date = today_now;
					((c__viewedby_details)((PBArray)pbvar_viewed_by_list.viewedby_dets)[pbvar_viewed_by_list.viewedby_dets.Extend((int)pos)]).mode = mode;
					((c__viewedby_details)((PBArray)pbvar_viewed_by_list.viewedby_dets)[pbvar_viewed_by_list.viewedby_dets.Extend((int)pos)]).officer_name = officer_name;
					((c__viewedby_details)((PBArray)pbvar_viewed_by_list.viewedby_dets)[pbvar_viewed_by_list.viewedby_dets.Extend((int)pos)]).screen = screen;
				}
			}
			while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
			// The cursor is closed on every success path, including when the query returns no rows
			// and the list stays empty.
			PBSQL.Close(PBSession.CurrentSession.rtthis, db_viewed_by_list);
		}
		pos = PBSystemFunctions.Pos(message, new PBString("database"));
		if (pos != new PBInt(0))
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return pbvar_viewed_by_list;
	}

	/// <summary>
	/// Returns the officer's launch_browser setting with status 0, or the login failure status and
	/// message.
	/// </summary>
	[PBFunction("ws_chk_launch_browser", PBModifier.Public, PBFunctionType.Event)]
    public virtual c__officer_options ws_chk_launch_browser(PBString user_id, PBString password)
	{
		PBLong status = PBLong.DefaultValue;
		PBLong pos = PBLong.DefaultValue;
		PBString launch_browser = PBString.DefaultValue;
		PBString message = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		c__login_result pbvar_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__officer_options pbvar_officer_options = (c__officer_options)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_options));
		pbvar_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = pbvar_login_result.validated;
		status = pbvar_login_result.ws_status;
		message = pbvar_login_result.ws_message;
		if (validated == new PBBoolean(false))
		{
			pbvar_officer_options.ws_status = status;
			pbvar_officer_options.ws_message = message;
		}
		else
		{
			IPBValue[] browser_into = new IPBValue[]{launch_browser};
			DBStatement browser_select = new DBStatement(
				new DBStatement(new string[]{"select launch_browser     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[]{user_id}),
				new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
			PBSQL.Select(PBSession.CurrentSession.rtthis, browser_select, new IPBValue[]{user_id}, browser_into, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			launch_browser = (PBString)browser_into[0];
			// A null or empty setting defaults to "N". A user id with no matching row also leaves
			// launch_browser empty, so it gets "N" as well.
			if (PBSystemFunctions.IsNull(launch_browser) | launch_browser == new PBString(""))
			{
				launch_browser = new PBString("N");
			}
			pbvar_officer_options.ws_status = new PBInt(0);
			pbvar_officer_options.launch_browser = launch_browser;
		}
		pos = PBSystemFunctions.Pos(message, new PBString("database"));
		if (pos != new PBInt(0))
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return pbvar_officer_options;
	}
}
