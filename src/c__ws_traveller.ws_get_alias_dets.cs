/*
 * Returns the alias details for one address to a web service caller. The login is checked first,
 * and failure returns only the login status and message. On success it opens a new transaction
 * that copies the application's sqlca settings, reads the user's security group, checks alias
 * permission and looks up the address's property number. It then connects to the property system
 * and, when that system is "P", fetches matching alias rows through a cursor into the result list.
 * Connections are stopped before the single return.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller: PBNonVisualObject {

	/// <summary>
	/// address_id is always copied into the result. ws_status and ws_message are set only when the
	/// login or the property connection fails. Rows are filtered by property number and by
	/// type_txt.
	/// </summary>
	[PBFunctionAttribute("ws_get_alias_dets", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__alias_det_list ws_get_alias_dets(PBString user_id, PBString password, PBLong address_id, PBString type_txt, PBString type_desc, PBLong type_cnt, PBString type_key, PBLong type_code)
	{
		PBLong ll_login_status = PBLong.DefaultValue;
		PBLong ll_address_ctr = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_connect_status = PBLong.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_type_cnt = PBLong.DefaultValue;
		PBLong ll_type_code = PBLong.DefaultValue;
		PBLong ll_alias_ctr = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString ls_security_group = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_address_id = PBString.DefaultValue;
		PBString ls_property_no = PBString.DefaultValue;
		PBString ls_type_txt = PBString.DefaultValue;
		PBString ls_type_desc = PBString.DefaultValue;
		PBString ls_type_key = PBString.DefaultValue;
		PBString ls_alias_type = PBString.DefaultValue;
		PBString ls_alias_desc = PBString.DefaultValue;
		PBString ls_alias_txt = PBString.DefaultValue;
		PBString ls_login_message = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBBoolean lb_able = PBBoolean.DefaultValue;
		PBTransaction ltr_trans = null;
		DBCursor lc_aliases = null;
		c__alias_det_list lstr_alias_list = (c__alias_det_list) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__alias_det_list));
		c__alias_det_details lstr_alias_det = (c__alias_det_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__alias_det_details));
		c__login_result lstr_login = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__db_connection_result lstr_connection = (c__db_connection_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
		// Only the validated flag, ws_status and ws_message of the login result are read from here
		// on.
		lstr_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = lstr_login.validated;
		ll_login_status = lstr_login.ws_status;
		ls_login_message = lstr_login.ws_message;
		lstr_alias_list.address_id = address_id;
		// A failed login skips all database work, so the list carries the login status and message
		// and no alias rows.
		if ((bool)(lb_validated == new PBBoolean(false)))
		{
			lstr_alias_list.ws_status = ll_login_status;
			lstr_alias_list.ws_message = ls_login_message;
		}
		else
		{
			// The new transaction takes DBMS, Database, ServerName and DBParm from sqlca, and
			// Start connects it. The selects below run on sqlca, not on this transaction.
			ltr_trans = (PBTransaction) base.CreateInstance(typeof(PBTransaction));
			ltr_trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			ltr_trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			ltr_trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			ltr_trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			Sybase.PowerBuilder.DB.PBSQL.Start(PBSession.CurrentSession.rtthis, ltr_trans, c__traveller.GetCurrentApplication().FreeDBLibraries);

			// The output array is filled by Select, and its slots are read back into the locals
			// after the call.
			IPBValue[] ppbselectparms111000_0 = new IPBValue[2] ;
			ppbselectparms111000_0[0] = ls_security_group;
			ppbselectparms111000_0[1] = ls_responsible_code;
			IntPtr pbsessionthis111001 = PBSession.CurrentSession.rtthis;
			// user_id is matched case-insensitively, because both sides are passed through upper.
			string[] pbselectsql111001 = new string[] { "select security_group,responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" };
			IPBValue[] ppbselectby111001= new IPBValue[] { user_id };
			PBDataType[] pbselecttype111001 = new PBDataType[] { PBDataType.String, PBDataType.String };
			PBSQL.Select(pbsessionthis111001, new DBStatement(new DBStatement(pbselectsql111001, ppbselectby111001), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), ppbselectby111001, ppbselectparms111000_0, pbselecttype111001, c__traveller.GetCurrentApplication().sqlca);
			ls_security_group = (PBString) ppbselectparms111000_0[0];
			ls_responsible_code = (PBString) ppbselectparms111000_0[1];
			ls_address_id = PBSystemFunctions.String(address_id);
			// The rights check uses the user's security group. When it fails, no status is set,
			// and the list returns with only address_id filled.
			lb_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("ADDRESS"), new PBString("ADDRSUM5"), new PBString("ALIAS"), ls_security_group);
			if ((bool)(lb_able == new PBBoolean(true)))
			{
				IPBValue[] ppbselectparms111000_1 = new IPBValue[2] ;
				ppbselectparms111000_1[0] = ls_property_no;
				ppbselectparms111000_1[1] = ll_address_ctr;
				IntPtr pbsessionthis111010 = PBSession.CurrentSession.rtthis;
				// The property_no read here becomes the cursor's table_no filter further down.
				string[] pbselectsql111010 = new string[] { "select property_no,address_ctr     from sr_new_address    where address_id = ", " " };
				IPBValue[] ppbselectby111010= new IPBValue[] { address_id };
				PBDataType[] pbselecttype111010 = new PBDataType[] { PBDataType.String, PBDataType.Long };
				PBSQL.Select(pbsessionthis111010, new DBStatement(new DBStatement(pbselectsql111010, ppbselectby111010), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), ppbselectby111010, ppbselectparms111000_1, pbselecttype111010, c__traveller.GetCurrentApplication().sqlca);
				ls_property_no = (PBString) ppbselectparms111000_1[0];
				ll_address_ctr = (PBLong) ppbselectparms111000_1[1];
				// A nonzero connection status is copied into the result, together with its
				// message.
				lstr_connection = PBSystemFunctions.PBClone(ws_connect_prop_sys());
				ll_connect_status = lstr_connection.ws_status;
				if ((bool)(ll_connect_status == (PBLong) new PBInt(0)))
				{
					// Only property system "P" produces rows. Any other value returns an empty
					// list with no status set.
					if ((bool)(istr_property_sys == new PBString("P")))
					{
						ls_type_txt = type_txt;
						ls_type_desc = type_desc;
						ll_type_cnt = type_cnt;
						ls_type_key = type_key;
						ll_type_code = type_code;
						ll_row = (PBLong) new PBInt(0);
						ll_count = (PBLong) new PBInt(0);
						// The cursor runs on proptransobj. Its placeholders are filled in order by
						// ls_property_no (table_no) and ls_type_txt (alias_type). Rows are limited
						// to alias types whose control entry relates to 'Pr' or 'Addr'.
						lc_aliases = new DBCursor("__DBVARPrefix_c1", new string[] { "   Select nucAlias.alias_ctr,nucAlias.alias_type,nucAliasControl.description,nucAlias.alias" 
							+ "    From nucAlias,nucAliasControl" 
							+ "    Where nucAlias.alias_type = nucAliasControl.alias_type" 
							+ "    and (nucAliasControl.related_table = 'Pr' or nucAliasControl.related_table = 'Addr')" 
							+ "   and nucAlias.table_no = ", "    and nucAlias.alias_type = ", "    " }, new IPBValue[] {ls_property_no, ls_type_txt}, proptransobj);
						PBSQL.Open(PBSession.CurrentSession.rtthis, lc_aliases);
						// Seeding the code with 0 makes the loop run at least once. The loop stops
						// on the first nonzero SQLCode from proptransobj, which can be end of rows
						// or an error.
						ll_sqlcode = (PBLong) new PBInt(0);
						while ((bool)(ll_sqlcode == (PBLong) new PBInt(0)))
						{
							IPBValue[] ppbfetchparms112001_0 = new IPBValue[4] ;
							ppbfetchparms112001_0[0] = ll_alias_ctr;
							ppbfetchparms112001_0[1] = ls_alias_type;
							ppbfetchparms112001_0[2] = ls_alias_desc;
							ppbfetchparms112001_0[3] = ls_alias_txt;
							IntPtr pbsessionthis112001 = PBSession.CurrentSession.rtthis;
							
							// PBFetch bind
							DBOutputVarInfo[] varinfo = new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) };
							DBStatement pbfetchby112001 = new DBStatement(varinfo, DBFetchDirection.Next);
							// PBFetch var types
							PBDataType[] pbfetchtype112001 = new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String };
							// Each Fetch refills the four slots for the next row, and the locals
							// below take the new values.
							PBSQL.Fetch(pbsessionthis112001, lc_aliases, pbfetchby112001, pbfetchtype112001, ppbfetchparms112001_0);
							ll_alias_ctr = (PBLong) ppbfetchparms112001_0[0];
							ls_alias_type = (PBString) ppbfetchparms112001_0[1];
							ls_alias_desc = (PBString) ppbfetchparms112001_0[2];
							ls_alias_txt = (PBString) ppbfetchparms112001_0[3];
							ll_sqlcode = proptransobj.SQLCode;
							// Only a successful fetch is appended, so the final fetch that ends
							// the loop adds nothing.
							if ((bool)(ll_sqlcode == (PBLong) new PBInt(0)))
							{
								lstr_alias_det.alias_ctr = ll_alias_ctr;
								lstr_alias_det.alias_type = ls_alias_type;
								lstr_alias_det.alias_desc = ls_alias_desc;
								lstr_alias_det.alias_txt = ls_alias_txt;
								// ll_row counts the rows kept, starting at 1, and Extend grows the
								// array to that size. For example, the third good fetch gives
								// ll_row 3 and lands in slot 3. lstr_alias_det is reused on every
								// pass, so each row is stored through PBClone.
								ll_row = ll_row + (PBLong) new PBInt(1);
								lstr_alias_list.alias_det_det[lstr_alias_list.alias_det_det.Extend((int) ll_row)] = PBSystemFunctions.PBClone(lstr_alias_det);
							}
						}
						// The cursor is closed only on the "P" path, which is the only place it
						// was opened.
						PBSQL.Close(PBSession.CurrentSession.rtthis, lc_aliases);
					}
				}
				else
				{
					lstr_alias_list.ws_status = lstr_connection.ws_status;
					lstr_alias_list.ws_message = lstr_connection.ws_message;
				}
			}
			// Pos returns 0 when "database" is absent from the login message, and only then is
			// sqlca stopped. For example, a message without that word gives ll_pos 0, and sqlca is
			// stopped.
			ll_pos = PBSystemFunctions.Pos(ls_login_message, new PBString("database"));
			if ((bool)(ll_pos == (PBLong) new PBInt(0)))
			{
				Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// The local transaction is stopped on every validated path, including a denied
			// permission or a failed connection.
			Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, ltr_trans);
		}
		// Every path returns this one list object.
		return lstr_alias_list;
	}

}
