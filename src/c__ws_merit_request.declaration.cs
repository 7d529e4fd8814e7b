public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Checks the caller's login, then uses the request setup tables to decide whether the
	/// service/request pair (with an optional function code) is count-only. If it is, the method
	/// returns a zero count and no officers. Otherwise it reads the matching first-position profile
	/// rows into officer_det and sets adhoc_count to the number fetched. ws_status 0 means success.
	/// -1 means nothing was found after the function lookup failed. A failed login passes the login
	/// result's status and message through unchanged.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_chk_adhoc_officer", Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.Function)] public virtual c__adhoc_officer_list ws_chk_adhoc_officer(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString s_code, Sybase.PowerBuilder.PBString r_code, Sybase.PowerBuilder.PBString f_code)
	{
		//WEB FOR ADD ADHOC OFFICER LIST VIEWING
	
		Sybase.PowerBuilder.PBLong	li_chk = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong	li_position = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong	li_hold = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Holds the SQLCode of the function-level lookup, but only when that select fails;
		// otherwise it keeps its initial value. At the end it decides between an empty success and
		// the -1 error.
		Sybase.PowerBuilder.PBLong	li_sqlcode = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong	li_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong	li_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		
		Sybase.PowerBuilder.PBString	ls_ws = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString	ls_s = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString	ls_r = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString	ls_check = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString	ls_ft = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString	ls_w = Sybase.PowerBuilder.PBString.DefaultValue;
		// "Y" means the function code has its own profile rows. "N" sends the cursor to the rows
		// that have no function code.
		Sybase.PowerBuilder.PBString	ls_oride = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString	ls_action = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean	lb_true = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		
		c__login_result			lo_ws = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__adhoc_officer_list	lo_adhoc = (c__adhoc_officer_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__adhoc_officer_list));
		// One reusable detail object: it is refilled for every fetched row and passed through
		// PBClone before being stored in the list.
		c__adhoc_officer_det	lo_adhoc_det = (c__adhoc_officer_det)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__adhoc_officer_det));
		
		Sybase.PowerBuilder.DB.DBCursor lc_1 = null;
		Sybase.PowerBuilder.DB.DBCursor lc_2 = null;
		
		//check login details
		lo_ws = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		// The login result supplies the status and message for the failure path. Its message also
		// decides, by containing "database" or not, whether Stop is called on the shared
		// transaction before each return.
		lb_true = lo_ws.validated;
		li_status = lo_ws.ws_status;
		ls_ws = lo_ws.ws_message;
		
		//check sr type
		ls_s = s_code;
		
		// Null codes become empty strings, so the SQL arguments and the blank test below always
		// see a value; a null r_code, for example, is sent as "" rather than null.
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_s))
		{
			ls_s = new Sybase.PowerBuilder.PBString("");
		}
		
		ls_r = r_code;
		
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_r))
		{
			ls_r = new Sybase.PowerBuilder.PBString("");
		}
		
		ls_w = f_code;
		
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_w))
		{
			ls_w = new Sybase.PowerBuilder.PBString("");
		}
		
		//IF login validated, proceed to check sr type
		if ((bool)(lb_true == new Sybase.PowerBuilder.PBBoolean(false)))
		{
			//check login failed, return error msg
			
			lo_adhoc.ws_status = li_status;
			lo_adhoc.ws_message = ls_ws;
			// Pos returns 0 when "database" does not occur, so Stop runs only when the login
			// message does not mention the database. The same test guards the two later returns.
			li_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_ws, new Sybase.PowerBuilder.PBString("database"));
			if ((bool)(li_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// On a failed login nothing is queried. The result carries only the login status and
			// message, and adhoc_count and officer_det are left as created.
			return lo_adhoc;
		}
		
		//check next sr officer by tt
		
		ls_check = new Sybase.PowerBuilder.PBString("N");
		
		// A missing, empty or single-space function code leaves both ls_oride and ls_check at "N",
		// so count_only comes from sr_request_types and cursor c1 is used. Otherwise the function
		// table is read first, and a "Y" there skips the request-type lookup.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_w) | ls_w == new Sybase.PowerBuilder.PBString("") | ls_w == new Sybase.PowerBuilder.PBString(" ")))
		{
			ls_oride = new Sybase.PowerBuilder.PBString("N");
		}
		else
		{
			// The statement is kept as fragments with a gap after each "=". The argument array
			// that follows fills those gaps in order: service, request, function. Reordering one
			// without the other binds the wrong code to a column.
			string[] ls_sql7345 = new string[] {
				"select count_only,oride_ind " + 
				"    from sr_request_fncts  " + 
				"  where service_code = ", "    and request_code = ", "    and function_code = ", " "
			}
			;
			Sybase.PowerBuilder.IPBValue[] lpbarg_1 = new Sybase.PowerBuilder.IPBValue[]
			{
				ls_s, ls_r, ls_w
			}
			;
			Sybase.PowerBuilder.DB.DBStatement lpbdyn_4 = new Sybase.PowerBuilder.DB.DBStatement(ls_sql7345, lpbarg_1);
			Sybase.PowerBuilder.DB.DBOutputVarInfo[] dbparms__1 = new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
			{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}
			;
			Sybase.PowerBuilder.DB.DBStatement lpbdyn_5 = new Sybase.PowerBuilder.DB.DBStatement(lpbdyn_4, dbparms__1);
			
			Sybase.PowerBuilder.IPBValue[] dbargs__5 = new Sybase.PowerBuilder.IPBValue[]
			{
				ls_s, ls_r, ls_w
			}
			;
			
			// These are output holders: Select writes into the array slots, which is why ls_ft and
			// ls_oride are read back from the array afterwards instead of being used directly.
			Sybase.PowerBuilder.IPBValue[] lpbpb_4 = new Sybase.PowerBuilder.IPBValue[]
			{
				ls_ft, ls_oride
			}
			;
			
			Sybase.PowerBuilder.PBDataType[] lpbout_1 = new Sybase.PowerBuilder.PBDataType[]
			{
				Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String
			}
			;
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lpbdyn_5, dbargs__5, lpbpb_4, lpbout_1, 
			                                    c__traveller.GetCurrentApplication().sqlca);
			
			
			ls_ft = (Sybase.PowerBuilder.PBString)lpbpb_4[0];
			ls_oride = (Sybase.PowerBuilder.PBString)lpbpb_4[1];
			
			
			// Only a successful lookup can switch to function-level handling, and a blank or null
			// oride_ind counts as "N". Example: count_only "N" with oride_ind "Y" sets ls_check to
			// "Y", so ls_ft keeps "N" and cursor c2 filters by the function code.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_oride) | ls_oride == new Sybase.PowerBuilder.PBString("")))
				{
					ls_oride = new Sybase.PowerBuilder.PBString("N");
				}
				
				if ((bool)(ls_oride == new Sybase.PowerBuilder.PBString("Y")))
				{
					ls_check = new Sybase.PowerBuilder.PBString("Y");
				}
			}
			else
			{
				// Kept for the empty-result decision at the end. ls_check stays "N", so the
				// request-type lookup still runs.
				li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			}
			
		}
		
		//check api ttarget
		if ((bool)(ls_check == new Sybase.PowerBuilder.PBString("N")))
		{
			
			// Runs when there is no function code, when oride_ind is not "Y", or when the function
			// lookup failed. In each of these cases ls_ft is taken from
			// sr_request_types.count_only for the service and request.
			string[] ls_sql7444 = new string[] {
				"select count_only " + 
				"    from sr_request_types  " + 
				"  where service_code = ", "    and request_code = ", " "
			}
			;
			Sybase.PowerBuilder.IPBValue[] lpbarg_2 = new Sybase.PowerBuilder.IPBValue[]
			{
				ls_s, ls_r
			}
			;
			Sybase.PowerBuilder.DB.DBStatement lpbdyn_9 = new Sybase.PowerBuilder.DB.DBStatement(ls_sql7444, lpbarg_2);
			Sybase.PowerBuilder.DB.DBOutputVarInfo[] dbparms__2 = new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
			{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
			}
			;
			Sybase.PowerBuilder.DB.DBStatement lpbdyn_6 = new Sybase.PowerBuilder.DB.DBStatement(lpbdyn_9, dbparms__2);
			
			Sybase.PowerBuilder.IPBValue[] dbargs__6 = new Sybase.PowerBuilder.IPBValue[]
			{
				ls_s, ls_r
			}
			;
			
			Sybase.PowerBuilder.IPBValue[] lpbpb_5 = new Sybase.PowerBuilder.IPBValue[]
			{
				ls_ft
			}
			;
			
			Sybase.PowerBuilder.PBDataType[] lpbout_2 = new Sybase.PowerBuilder.PBDataType[]
			{
				Sybase.PowerBuilder.PBDataType.String
			}
			;
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lpbdyn_6, dbargs__6, lpbpb_5, lpbout_2, 
			                                    c__traveller.GetCurrentApplication().sqlca);
			
			
			ls_ft = (Sybase.PowerBuilder.PBString)lpbpb_5[0];
		}
		
		// Count-only requests return success with a zero count and no officer entries, before any
		// cursor is opened.
		if ((bool)(ls_ft == new Sybase.PowerBuilder.PBString("Y")))
		{
			lo_adhoc.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			lo_adhoc.ws_message = new Sybase.PowerBuilder.PBString("");
			lo_adhoc.adhoc_count = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			li_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_ws, new Sybase.PowerBuilder.PBString("database"));
			if ((bool)(li_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			return lo_adhoc;
		}
		
		
		//check no tt
		if ((bool)(ls_oride == new Sybase.PowerBuilder.PBString("N")))
		{
			
			// When ls_oride is "N", c1 is used; it ignores the function code and takes rows whose
			// function_code is empty, a space or null. Any other value uses c2 with an exact
			// function_code match. Both select only first-position rows (after_pos_no = 0) that
			// have weekend_ind 'K' and are not marked fasttrack 'Y'. The left outer join keeps
			// profile rows with no match in view_sr_actn_reqd, giving them a null assign_name.
			lc_1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] {
				"   select position_no,v.assign_name " + 
				"   from sr_req_profile p left outer join view_sr_actn_reqd v " + 
				"on p.assign_code = v.assign_code " + 
				"   where service_code = ", "    and request_code = ", "    and (function_code = '' or function_code = ' ' or function_code is null) " + 
				"  and after_pos_no = 0 " + 
				"   and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ') " + 
				"  and weekend_ind = 'K' "
			}, new Sybase.PowerBuilder.IPBValue[] { ls_s, ls_r }, c__traveller.GetCurrentApplication().sqlca);
			
			
			if (lc_1 == null)
			{
				lc_1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] {
					"   select position_no,v.assign_name " + 
					"   from sr_req_profile p left outer join view_sr_actn_reqd v " + 
					"on p.assign_code = v.assign_code " + 
					"   where service_code = ", "    and request_code = ", "    and (function_code = '' or function_code = ' ' or function_code is null) " + 
					"  and after_pos_no = 0 " + 
					"   and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ') " + 
					"  and weekend_ind = 'K' "
				}, new Sybase.PowerBuilder.IPBValue[] { ls_s, ls_r }, c__traveller.GetCurrentApplication().sqlca);
			}
			
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_1);
			
			// Fetches until SQLCode leaves 0, which ends the loop after the last row or on an
			// error. The body appends only rows fetched with SQLCode 0, so the final fetch that
			// ends the loop adds nothing.
			do
			{
				Sybase.PowerBuilder.IPBValue[] dynprbs__1 = new Sybase.PowerBuilder.IPBValue[]
				{
					li_position, ls_action
				}
				;
				
				
				Sybase.PowerBuilder.DB.DBOutputVarInfo[] dbrows__1 = new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
				{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}
				;
				Sybase.PowerBuilder.DB.DBStatement lpbdyn_7 = new Sybase.PowerBuilder.DB.DBStatement(dbrows__1, Sybase.PowerBuilder.DB.DBFetchDirection.Next);
				
				Sybase.PowerBuilder.PBDataType[] lpbout_3 = new Sybase.PowerBuilder.PBDataType[]
				{
					Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String
				}
				;
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_1, lpbdyn_7, lpbout_3, 
				                                   dynprbs__1);
				// Fetch writes into the dynprbs array, so the locals are reassigned from it before
				// use.
				li_position = (Sybase.PowerBuilder.PBLong)dynprbs__1[0];
				ls_action = (Sybase.PowerBuilder.PBString)dynprbs__1[1];
				
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
				{
					// Example: three fetched rows give li_chk values 1, 2 and 3 and three entries
					// in officer_det, and adhoc_count later becomes 3.
					li_chk++;
					lo_adhoc_det.position_no = li_position;
					lo_adhoc_det.action_reqd = ls_action;
					((Sybase.PowerBuilder.PBArray)lo_adhoc.officer_det)[lo_adhoc.officer_det.Extend((int)li_chk)] = Sybase.PowerBuilder.PBSystemFunctions.PBClone(lo_adhoc_det);
				}
			}
			while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)));
			
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_1);
			
			li_hold = li_chk;
		}
		else
		{
			
			// Same selection as c1, but the function code is bound as a third argument, so only
			// that function's rows are returned.
			lc_2 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[] {
				"   select position_no,v.assign_name " + 
				"   from sr_req_profile p left outer join view_sr_actn_reqd v " + 
				"on p.assign_code = v.assign_code " + 
				"   where service_code = ", "    and request_code = ", "    and function_code = ", "    and after_pos_no = 0 " + 
				"   and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ') " + 
				"  and weekend_ind = 'K' "
			}, new Sybase.PowerBuilder.IPBValue[] { ls_s, ls_r, ls_w }, c__traveller.GetCurrentApplication().sqlca);
			
			
			if (lc_2 == null)
			{
				lc_2 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[] {
					"   select position_no,v.assign_name " + 
					"   from sr_req_profile p left outer join view_sr_actn_reqd v " + 
					"on p.assign_code = v.assign_code " + 
					"   where service_code = ", "    and request_code = ", "    and function_code = ", "    and after_pos_no = 0 " + 
					"   and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ') " + 
					"  and weekend_ind = 'K' "
				}, new Sybase.PowerBuilder.IPBValue[] { ls_s, ls_r, ls_w }, c__traveller.GetCurrentApplication().sqlca);
			}
			
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_2);
			
			do
			{
				Sybase.PowerBuilder.IPBValue[] dynprbs__2 = new Sybase.PowerBuilder.IPBValue[]
				{
					li_position, ls_action
				}
				;
				
				
				Sybase.PowerBuilder.DB.DBOutputVarInfo[] dbrows__2 = new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
				{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}
				;
				Sybase.PowerBuilder.DB.DBStatement lpbdyn_8 = new Sybase.PowerBuilder.DB.DBStatement(dbrows__2, Sybase.PowerBuilder.DB.DBFetchDirection.Next);
				
				Sybase.PowerBuilder.PBDataType[] lpbout_4 = new Sybase.PowerBuilder.PBDataType[]
				{
					Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String
				}
				;
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_2, lpbdyn_8, lpbout_4, 
				                                   dynprbs__2);
				li_position = (Sybase.PowerBuilder.PBLong)dynprbs__2[0];
				ls_action = (Sybase.PowerBuilder.PBString)dynprbs__2[1];
				
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
				{
					li_chk++;
					lo_adhoc_det.position_no = li_position;
					lo_adhoc_det.action_reqd = ls_action;
					((Sybase.PowerBuilder.PBArray)lo_adhoc.officer_det)[lo_adhoc.officer_det.Extend((int)li_chk)] = Sybase.PowerBuilder.PBSystemFunctions.PBClone(lo_adhoc_det);
				}
			}
			while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)));
			
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_2);
			
			li_hold = li_chk;
			
		}
		
		// Zero rows is a success with count 0, unless the function-level lookup failed earlier. In
		// that case status -1 and an error message are returned. li_sqlcode is set only by that
		// function-level select, so it alone can produce the -1 status.
		if ((bool)(li_hold == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			//return no count but check error
			if ((bool)(li_sqlcode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				//nothing and no error
				lo_adhoc.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
				lo_adhoc.ws_message = new Sybase.PowerBuilder.PBString("");
				lo_adhoc.adhoc_count = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			}
			else
			{
				//error
				lo_adhoc.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(- 1);
				lo_adhoc.ws_message = new Sybase.PowerBuilder.PBString("Invalid SRF or database error!");
				lo_adhoc.adhoc_count = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			}
		}
		else
		{
			// At least one row was found: success, with adhoc_count equal to the number of entries
			// appended to officer_det.
			lo_adhoc.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			lo_adhoc.ws_message = new Sybase.PowerBuilder.PBString("");
			lo_adhoc.adhoc_count = li_hold;
		}
		
		
		//rolback
		li_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_ws, new Sybase.PowerBuilder.PBString("database"));
		
		// Same guard as the earlier returns: Stop is called on the shared transaction only when
		// the login message does not contain "database".
		if ((bool)(li_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		
		
		return lo_adhoc;
	}
}
