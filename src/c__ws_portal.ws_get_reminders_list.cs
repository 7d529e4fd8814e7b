public partial class c__ws_portal : Sybase.PowerBuilder.PBNonVisualObject
{
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_reminders_list", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.WebServiceFunction)]
	public virtual c__remind_list ws_get_reminders_list(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password)
	{
		Sybase.PowerBuilder.PBLong ll_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ii = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_date_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong i_rc = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong i_ln = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_message = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_user_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_portal_id = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_text = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_active_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_guid = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sent_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean ib_valid = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		c__portal_login ws_login = (c__portal_login)(((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login)));
		c__remind_list ws_result = (c__remind_list)(((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__remind_list)));
		Sybase.PowerBuilder.DB.DBCursor reminders_cur = null;
		// Credential checking is delegated to f_portal_login, and a clone of its result is kept.
		// Its validation flag, status, message, user type and portal id are then copied into
		// locals, and only the portal id is used to scope the query.
		ws_login = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id,password));
		ib_valid = ws_login.s_validated;
		ll_status = ws_login.ws_status;
		ls_message = ws_login.ws_message;
		s_user_type = ws_login.s_user_type;
		ls_portal_id = ws_login.s_portal_id;
		// On failed validation, the login status and message are passed straight through and no
		// query runs, so remind_dets is left as created. On success, ws_message and ws_status are
		// not set here.
		if(((bool)(ib_valid == new Sybase.PowerBuilder.PBBoolean(false))))
		{
			ws_result.ws_message = ls_message;
			ws_result.ws_status = ll_status;
		}
		else
		{
			// The cursor text is split around the WHERE value so that ls_portal_id is bound
			// between the two fragments. Rows come back in ascending remind_dt order, which is the
			// order they are appended to remind_dets.
			reminders_cur = new Sybase.PowerBuilder.DB.DBCursor(("__DBVARPrefix_c1") , new string[]{("select remind_dt,remind_type,remind_txt,repeat_days,repeat_mths,active_ind,remind_guid,sent_ind    from sr_reminders    where portal_id = "),(" order by remind_dt asc ")}, new Sybase.PowerBuilder.IPBValue[]{ls_portal_id} , c__traveller.GetCurrentApplication().sqlca);
			if((reminders_cur == null))
			{
				reminders_cur = new Sybase.PowerBuilder.DB.DBCursor(("__DBVARPrefix_c1") , new string[]{("select remind_dt,remind_type,remind_txt,repeat_days,repeat_mths,active_ind,remind_guid,sent_ind    from sr_reminders    where portal_id = "),(" order by remind_dt asc ")}, new Sybase.PowerBuilder.IPBValue[]{ls_portal_id} , c__traveller.GetCurrentApplication().sqlca);
			}
			// The cursor must be opened before the first fetch and is closed after the loop on the
			// shared sqlca transaction.
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, reminders_cur);
			do
			{
				// A fresh array of the current locals is built on each pass because Fetch writes
				// the row into this array. The assignments that follow copy the eight columns back
				// into the typed locals in SELECT order.
				Sybase.PowerBuilder.IPBValue[] fetch_values = new Sybase.PowerBuilder.IPBValue[]{ldt_date, ls_type, ls_text, i_rc, i_ln, ls_active_ind, ls_guid, ls_sent_ind};
				// The eight output types must match the eight SELECT columns position by position.
				// repeat_days and repeat_mths are fetched as Int but held in the PBLong locals
				// i_rc and i_ln.
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, reminders_cur, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.DateTime,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.Int,Sybase.PowerBuilder.PBDataType.Int,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, fetch_values);
				ldt_date = (Sybase.PowerBuilder.PBDateTime)fetch_values[0];
				ls_type = (Sybase.PowerBuilder.PBString)fetch_values[1];
				ls_text = (Sybase.PowerBuilder.PBString)fetch_values[2];
				i_rc = (Sybase.PowerBuilder.PBLong)fetch_values[3];
				i_ln = (Sybase.PowerBuilder.PBLong)fetch_values[4];
				ls_active_ind = (Sybase.PowerBuilder.PBString)fetch_values[5];
				ls_guid = (Sybase.PowerBuilder.PBString)fetch_values[6];
				ls_sent_ind = (Sybase.PowerBuilder.PBString)fetch_values[7];
				// Only a successful fetch (SQLCode 0) adds a row. The failing fetch that ends the
				// loop, such as running past the last row, leaves no entry.
				if(((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))))
				{
					// ii is a 1-based count of rows stored so far. Each field assignment calls
					// Extend with ii to address the ii-th entry. For example, after three good
					// rows ii is 3 and the third row's values go into entry 3. If the first fetch
					// fails, ii stays 0 and the list stays empty.
					ii++;
					((c__remind_details)ws_result.remind_dets[ws_result.remind_dets.Extend(((int)ii))]).remind_date = ldt_date;
					((c__remind_details)ws_result.remind_dets[ws_result.remind_dets.Extend(((int)ii))]).remind_type = ls_type;
					((c__remind_details)ws_result.remind_dets[ws_result.remind_dets.Extend(((int)ii))]).remind_text = ls_text;
					((c__remind_details)ws_result.remind_dets[ws_result.remind_dets.Extend(((int)ii))]).repeat_days = i_rc;
					((c__remind_details)ws_result.remind_dets[ws_result.remind_dets.Extend(((int)ii))]).repeat_months = i_ln;
					((c__remind_details)ws_result.remind_dets[ws_result.remind_dets.Extend(((int)ii))]).active_ind = ls_active_ind;
					((c__remind_details)ws_result.remind_dets[ws_result.remind_dets.Extend(((int)ii))]).remind_guid = ls_guid;
					((c__remind_details)ws_result.remind_dets[ws_result.remind_dets.Extend(((int)ii))]).sent_ind = ls_sent_ind;
				}
			}
			while((!((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))));
			// The loop has exited on the first nonzero SQLCode, so every row read before it is
			// already in ws_result.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, reminders_cur);
		}
		// Pos returns 0 when "database" does not occur in the login message, and this runs on both
		// the valid and invalid paths. For example, a message of "invalid password" gives 0.
		ll_date_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_message, new Sybase.PowerBuilder.PBString("database"));
		if(((bool)(ll_date_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))))
		{
			// Stop is issued on sqlca only when the message does not mention "database". When it
			// does, this call is skipped.
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// The same ws_result is returned on every path: either holding the login status and
		// message, or holding the fetched reminders.
		return ws_result;
	}
}
