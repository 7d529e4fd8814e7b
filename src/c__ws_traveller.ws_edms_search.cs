/*
 * Exposes externally callable functions that first validate a user id and password through
 * f_check_login, and on failure copy the login status and message into the returned value without
 * doing anything else. After a valid login, the three document-management functions read the
 * DocMgmt System value from the INI settings and pass the request to the matching provider object,
 * returning a clone of that object's result. ws_get_property hands an address to a name-search
 * object, and ws_attach_req_file_multiple inserts one attachment row per file name. Each function
 * then disconnects the application transaction unless the login message contains "database"; the
 * document-management functions run this check on both paths, the other two only after a valid
 * login.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

	[PBGroup("ws_traveller",PBGroupType.UserObject,@"c:\devt\merit\belnenor\traveller.pbl")]
	public  partial class 
	c__ws_traveller : PBNonVisualObject
	{
		/// <summary>
		/// Searches the configured document-management system using search_param and search_type
		/// for user_id. The returned list carries the login failure status and message, the
		/// provider's own list, or the "Integration not enabled" message with status 0.
		/// </summary>
		[PBFunction("ws_edms_search",PBModifier.None, PBFunctionType.External)]
		public virtual c__document_list ws_edms_search(PBString user_id, PBString password, PBString search_param, PBString search_type)
		{
			PBLong    ll_pos;
			PBLong    ll_ws_status;
			PBString  lstr_ws_message;
			PBString  ls_value;
			PBString  ls_edms_sys;
			PBBoolean lb_ret;
			// Created up front so the login-failure and default branches have a structure to fill;
			// a provider branch replaces it entirely with a clone of the provider's list.
			c__document_list lstr_doc_list = (c__document_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__document_list));
			c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			c__nvo_dorsarix lnvo_doc = null;
			c__nvo_trim lnvo_trim = null;
			c__nvo_objective lnvo_obj = null;
			c__nvo_ecm lnvo_ecm = null;
			
			// Only the validated flag decides the branch; status and message are kept so a failed
			// login is reported to the caller unchanged.
			l_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			lb_ret = l_login_result.validated;
			ll_ws_status = l_login_result.ws_status;
			lstr_ws_message = l_login_result.ws_message;
			if ((bool)(lb_ret == new PBBoolean(false)))
			{
				lstr_doc_list.ws_status = ll_ws_status;
				lstr_doc_list.ws_message = lstr_ws_message;
			}
			else
			{
				ls_edms_sys = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("InUse"), new PBString("N"));
				// The System key selects the provider, and its default "None" matches no case, so
				// a missing setting falls to the default branch. The string switch is exact and
				// case-sensitive, so for example "ecm" would not match "ECM".
				ls_value = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("System"), new PBString("None"));
				switch (ls_value.GetValue())
				{
					case "DorsaRix":
						lnvo_doc = (c__nvo_dorsarix)CreateInstance(typeof(c__nvo_dorsarix));
						// Providers receive user_id but not the password, which has already been
						// checked above.
						lstr_doc_list = PBSystemFunctions.PBClone(lnvo_doc.of_search(user_id, search_param, search_type));
						break;
					case "TrimContext6":
						lnvo_trim = (c__nvo_trim)CreateInstance(typeof(c__nvo_trim));
						lstr_doc_list = PBSystemFunctions.PBClone(lnvo_trim.of_search(user_id, search_param, search_type));
						break;
					case "Objective":
						lnvo_obj = (c__nvo_objective)CreateInstance(typeof(c__nvo_objective));
						lstr_doc_list = PBSystemFunctions.PBClone(lnvo_obj.of_search(user_id, search_param, search_type));
						break;
					case "ECM":
						lnvo_ecm = (c__nvo_ecm)CreateInstance(typeof(c__nvo_ecm));
						lstr_doc_list = PBSystemFunctions.PBClone(lnvo_ecm.of_search(user_id, search_param, search_type));
						break;
					default:
						lstr_doc_list.ws_message = "Integration not enabled";
						lstr_doc_list.ws_status = 0;
						break;
				}
			}
			
			// The check reads the login message, not the provider's. When it lacks "database", Pos
			// returns 0 and the transaction is disconnected; for example "Invalid password" gives
			// 0 and Stop runs, while a message containing "database" leaves the transaction alone.
			ll_pos = PBSystemFunctions.Pos(lstr_ws_message, "database");
			if ((bool)(ll_pos == new PBInt(0)))
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			
			return lstr_doc_list;
		}
		/// <summary>
		/// Links document doc_id to request request_id in the configured system, following the same
		/// login check, INI dispatch and final disconnect as the search.
		/// </summary>
		[PBFunction("ws_edms_link_document", PBModifier.None, PBFunctionType.External)]
		public virtual c__ws_result ws_edms_link_document(PBString user_id, PBString password, PBString request_id, PBString doc_id)
		{
			PBLong    ll_pos;
			PBLong    ll_ws_status;
			PBString  ls_ws_message;
			PBString  ls_value;
			PBString  ls_edms_sys;
			PBBoolean lb_ret;
			c__ws_result lstr_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
			c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			c__nvo_dorsarix lnvo_doc = null;
			c__nvo_trim lnvo_trim = null;
			c__nvo_objective lnvo_obj = null;
			c__nvo_ecm lnvo_ecm = null;
			
			l_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			lb_ret = l_login_result.validated;
			ll_ws_status = l_login_result.ws_status;
			ls_ws_message = l_login_result.ws_message;
			if ((bool)(lb_ret == new PBBoolean(false)))
			{
				lstr_ws_result.ws_status = ll_ws_status;
				lstr_ws_result.ws_message = ls_ws_message;
			}
			else
			{
				ls_edms_sys = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("InUse"), new PBString("N"));
				ls_value = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("System"), new PBString("None"));
				// Dataworks is not among these cases, so that setting yields "Integration not
				// enabled" here although ws_edms_available recognises it.
				switch (ls_value.GetValue())
				{
					case "DorsaRix":
						lnvo_doc = (c__nvo_dorsarix)CreateInstance(typeof(c__nvo_dorsarix));
						lstr_ws_result = PBSystemFunctions.PBClone(lnvo_doc.of_link_document(user_id, request_id, doc_id));
						break;
					case "TrimContext6":
						lnvo_trim = (c__nvo_trim)CreateInstance(typeof(c__nvo_trim));
						lstr_ws_result = PBSystemFunctions.PBClone(lnvo_trim.of_link_document(user_id, request_id, doc_id));
						break;
					case "Objective":
						lnvo_obj = (c__nvo_objective)CreateInstance(typeof(c__nvo_objective));
						lstr_ws_result = PBSystemFunctions.PBClone(lnvo_obj.of_link_document(user_id, request_id, doc_id));
						break;
					case "ECM":
						lnvo_ecm = (c__nvo_ecm)CreateInstance(typeof(c__nvo_ecm));
						lstr_ws_result = PBSystemFunctions.PBClone(lnvo_ecm.of_link_document(user_id, request_id, doc_id));
						break;
					default:
						lstr_ws_result.ws_message = "Integration not enabled";
						lstr_ws_result.ws_status =  0;
						break;
				}
			}
			
			// Reads the login message, so a provider's error text never affects whether the
			// transaction is disconnected.
			ll_pos = PBSystemFunctions.Pos(ls_ws_message, "database");
			if ((bool)(ll_pos == new PBInt(0)))
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			
			return lstr_ws_result;
		}
		/// <summary>
		/// Reports whether the configured system is available and names that system in
		/// ws_edms_system. Unlike the search and link functions, it also dispatches a "Dataworks"
		/// setting.
		/// </summary>
		[PBFunction("ws_edms_available", PBModifier.None, PBFunctionType.External)]
		public virtual c__ws_result ws_edms_available(PBString user_id, PBString password)
		{
			PBLong    ll_pos;
			PBLong    ll_ws_status;
			PBString  ls_ws_message;
			PBString  ls_value;
			PBString  ls_edms_sys;
			PBBoolean lb_ret;
			c__ws_result lstr_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
			c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			c__nvo_dorsarix lnvo_doc = null;
			c__nvo_trim lnvo_trim = null;
			c__nvo_dataworks lnvo_dw = null;
			c__nvo_objective lnvo_obj = null;
			c__nvo_ecm lnvo_ecm = null;
			
			l_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			lb_ret = l_login_result.validated;
			ll_ws_status = l_login_result.ws_status;
			ls_ws_message = l_login_result.ws_message;
			if ((bool)(lb_ret == new PBBoolean(false)))
			{
				lstr_ws_result.ws_status = ll_ws_status;
				lstr_ws_result.ws_message = ls_ws_message;
			}
			else
			{
				ls_edms_sys = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("InUse"), new PBString("N"));
				ls_value = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("System"), new PBString("None"));
				switch (ls_value.GetValue())
				{
					case "DorsaRix":
						lnvo_doc = (c__nvo_dorsarix)CreateInstance(typeof(c__nvo_dorsarix));
						// Only the DorsaRix check receives the user id. The other checks take no
						// arguments.
						lstr_ws_result = PBSystemFunctions.PBClone(lnvo_doc.of_chk_available(user_id));
						// The label is written after the clone, so it overrides whatever the
						// provider returned in that field.
						lstr_ws_result.ws_edms_system = "DorsaRix";
						break;
					case "TrimContext6":
						lnvo_trim = (c__nvo_trim)CreateInstance(typeof(c__nvo_trim));
						lstr_ws_result = PBSystemFunctions.PBClone(lnvo_trim.of_chk_available());
						// The reported label "Trim" differs from the settings value
						// "TrimContext6".
						lstr_ws_result.ws_edms_system = "Trim";
						break;
					case "Dataworks":
						lnvo_dw = (c__nvo_dataworks)CreateInstance(typeof(c__nvo_dataworks));
						lstr_ws_result = PBSystemFunctions.PBClone(lnvo_dw.of_chk_available());
						lstr_ws_result.ws_edms_system = "Dataworks";
						break;
					case "Objective":
						lnvo_obj = (c__nvo_objective)CreateInstance(typeof(c__nvo_objective));
						lstr_ws_result = PBSystemFunctions.PBClone(lnvo_obj.of_chk_available());
						lstr_ws_result.ws_edms_system = "Objective";
						break;
					case "ECM":
						lnvo_ecm = (c__nvo_ecm)CreateInstance(typeof(c__nvo_ecm));
						lstr_ws_result = PBSystemFunctions.PBClone(lnvo_ecm.of_chk_available());
						lstr_ws_result.ws_edms_system = "ECM";
						break;
					default:
						lstr_ws_result.ws_message = "Integration not enabled";
						// "None" is reported for an unset System key and for any value that
						// matches no case.
						lstr_ws_result.ws_edms_system = "None";
						lstr_ws_result.ws_status =  0;
						break;
				}
			}
			
			ll_pos = PBSystemFunctions.Pos(ls_ws_message, "database");
			if ((bool)(ll_pos == new PBInt(0)))
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			
			return lstr_ws_result;
		}
		/// <summary>
		/// Looks up properties matching a house number, street name, street type and locality
		/// through the name-search object's of_pick_prop_res, returning its cloned list after a
		/// valid login.
		/// </summary>
		[PBFunction("ws_get_property", PBModifier.None, PBFunctionType.External)]
		public virtual c__property_list ws_get_property(PBString user_id, PBString password, PBLong address_id, PBString house_no, PBString street_name, PBString street_type, PBString locality_name)
		{
			PBLong    ll_pos;
			PBLong    ll_status;
			PBString  ls_message;
			PBBoolean lb_ret;
			c__nvo_name_search lnv_name_search;
			c__property_list lstr_property_list = (c__property_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__property_list));
			c__st_rs_addr_help lstr_addr_help = (c__st_rs_addr_help)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_addr_help));
			c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			
			l_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			lb_ret = l_login_result.validated;
			ll_status = l_login_result.ws_status;
			ls_message = l_login_result.ws_message;
			if ((bool)(lb_ret == new PBBoolean(false)))
			{
				lstr_property_list.ws_status = ll_status;
				lstr_property_list.ws_message = ls_message;
			}
			else
			{
				lnv_name_search = (c__nvo_name_search)CreateInstance(typeof(c__nvo_name_search));
				// house_no arrives as a string and is converted with Integer before being stored
				// in the address structure.
				lstr_addr_help.s_house_no =  PBSystemFunctions.Integer(house_no);
				lstr_addr_help.s_street = street_name;
				lstr_addr_help.s_type = street_type;
				lstr_addr_help.s_locality = locality_name;
				lstr_property_list = PBSystemFunctions.PBClone(lnv_name_search.of_pick_prop_res(lstr_addr_help));
				
				// ls_message still holds the login message here, so this follows the same
				// "database" rule as the other functions, but only on the validated path.
				ll_pos = PBSystemFunctions.Pos(ls_message, "database");
				if ((bool)(ll_pos == new PBInt(0)))
				{
					PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
			
			return lstr_property_list;
		}
		/// <summary>
		/// Inserts one sr_new_attach row per entry of filename against request_id and returns a
		/// message string. The result is the login message when login fails, otherwise the error
		/// text of the last failed insert.
		/// </summary>
		[PBFunction("ws_attach_req_file_multiple", PBModifier.None, PBFunctionType.External)]
		public virtual PBString ws_attach_req_file_multiple(PBString user_id, PBString password, PBLong request_id, [PBArray(typeof(PBString))] PBUnboundedStringArray filename, [PBArray(typeof(PBString))] PBUnboundedStringArray description)
		{
			PBLong    ll_max_note_id;
			PBLong    ll_pos;
			PBLong    ll_status;
			PBLong    ll_cnt;
			PBLong    ll_sql_code;
			// Keeps its default value unless login or an insert fails; a later insert failure
			// overwrites the text of an earlier one.
			PBString  ls_message = PBString.DefaultValue;
			PBString  ls_err_message;
			PBString  ls_full_path;
			PBString  ls_doc_name;
			PBString  ls_desc;
			PBString  lstr_dms_filename = PBString.DefaultValue;
			PBBoolean lb_ret;
			PBDate    today;
			PBTime    ltime;
			PBTime    new_time;
			PBDateTime ldt_today;
			PBDateTime ldt_doc_dttm;
			IPBValue[] lv_select_into;
			c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			
			l_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			lb_ret = l_login_result.validated;
			ll_status = l_login_result.ws_status;
			// ls_full_path holds the login message, used both as the failure reply and in the
			// "database" check at the end.
			ls_full_path = l_login_result.ws_message;
			if ((bool)(lb_ret == new PBBoolean(false)))
			{
				ls_message = ls_full_path;
			}
			else
			{
				// The responsible_code whose user_id matches the caller's, compared in upper case,
				// is read into lstr_dms_filename and later stored as officer_code on every
				// inserted row.
				lv_select_into = new IPBValue[] { lstr_dms_filename };
				PBSQL.Select( PBSession.CurrentSession.rtthis, new DBStatement( new DBStatement( new string[]{
					"select responsible_code " +
						"    from sr_responsible " +
						"   where upper (user_id)= upper (",")"}, new IPBValue[] {
					user_id}), new DBOutputVarInfo[] {
					new DBOutputVarInfo(false)}), new IPBValue[] {
					user_id}, lv_select_into, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				lstr_dms_filename = (PBString)lv_select_into[0];
				// With auto-commit off, each insert is committed or rolled back explicitly inside
				// the loop.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				today = PBSystemFunctions.Today();
				ltime = PBSystemFunctions.Now();
				new_time = ltime;
				// ldt_today carries only the date and becomes note_date; note_time comes from
				// ldt_doc_dttm, which is recomputed for each file.
				ldt_today = PBSystemFunctions.DateTime(today);
				ldt_doc_dttm = PBSystemFunctions.DateTime(today, ltime);
				// This zero is bound as action_id for every row.
				ll_max_note_id = new PBInt(0);
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				// PowerBuilder arrays start at 1, so the loop runs from 1 to UpperBound and an
				// empty filename array inserts nothing. description is read with the same counter,
				// so it needs at least as many entries as filename.
				if ((bool)(PBSystemFunctions.UpperBound(filename) > new PBInt(0)))
				{
					for(ll_cnt = new PBInt(1); (bool)(ll_cnt  <= PBSystemFunctions.UpperBound(filename) ); ll_cnt  = ll_cnt  + new PBInt(1))
					{
						ls_doc_name = filename[ll_cnt ];
						ls_desc = description[ll_cnt ];
						
						// Each row's time is five seconds after the last committed row's time.
						// Example: called at 10:00:00, the first file gets 10:00:05 and the second
						// 10:00:10; if the second insert fails, new_time stays at 10:00:05, so the
						// third file also gets 10:00:10.
						ltime = PBSystemFunctions.RelativeTime(new_time, new PBInt(5));
						ldt_doc_dttm = PBSystemFunctions.DateTime(today, ltime);
						
						// note_code is the literal 'TRAVELLER'; the seven bound values fill the
						// remaining columns in the listed order, with lstr_dms_filename going to
						// officer_code.
						PBSQL.Insert( PBSession.CurrentSession.rtthis, new DBStatement( new string[]{
							"insert INTO sr_new_attach " +
								"   (request_id, " +
								"  action_id, " +
								"  note_code, " +
								"  note_date, " +
								"  note_time, " +
								"  note_desc, " +
								"  doc_name, " +
								"  officer_code) " +
								"  VALUES (",",   ",",   'TRAVELLER',   ",",   ",",   ",",   ",",   ",")"}, new IPBValue[]{
							request_id,
							ll_max_note_id,
							ldt_today,
							ldt_doc_dttm,
							ls_desc,
							ls_doc_name,
							lstr_dms_filename}), new IPBValue[]{
							request_id,
							ll_max_note_id,
							ldt_today,
							ldt_doc_dttm,
							ls_desc,
							ls_doc_name,
							lstr_dms_filename}, c__traveller.GetCurrentApplication().sqlca);
						ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
						// Each row is committed on its own, so rows committed before a failure
						// remain after a later row is rolled back, and the loop carries on with
						// the next file.
						if ((bool)(ll_sql_code == new PBInt(0)))
						{
							PBSQL.Commit( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							new_time = ltime;
						}
						else
						{
							ls_err_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
							ls_message = "Failed - Attach file to request " + ls_err_message;
							PBSQL.Rollback( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
					}
				}
				// The same "database" rule as the other functions, applied to the login message
				// held in ls_full_path, and only after a valid login.
				ll_pos = PBSystemFunctions.Pos(ls_full_path, "database");
				if ((bool)(ll_pos == new PBInt(0)))
				{
					PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
			return ls_message;
		}
	}
