/*
 * Two service functions that check the caller's user id and password through f_portal_login and,
 * only when that check passes, read rows from the database through a cursor into a result list
 * object. ws_get_appoint_list runs SQL built at run time for the appointments of the logged-in
 * name id. ws_get_appt_type_reason runs a fixed query over two code types and sorts the rows into
 * a type list and a reason list. When the check fails, the login's message and status are copied
 * onto the result instead. Both then call DB.PBSQL.Stop on the shared sqlca transaction unless the
 * login message contains "database".
 */
using System;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using DB = Sybase.PowerBuilder.DB;

	public partial class c__ws_portal : PBNonVisualObject
	{
		/// <summary>
		/// Returns the validated caller's appointments, one appoint_dets entry per fetched row, in
		/// the order the query returns them (ascending appd_dt).
		/// </summary>
		[PBFunctionAttribute("ws_get_appoint_list", PBModifier.None, PBFunctionType.Function)]
		public virtual c__appoint_list ws_get_appoint_list (PBString user_id, PBString password)
		{
			PBLong ll_appoint_count = PBLong.DefaultValue;
			PBLong ll_pos = PBLong.DefaultValue;
			PBLong ll_name_id = PBLong.DefaultValue;
			PBLong ll_status = PBLong.DefaultValue;
			PBString ls_appoint_guid = PBString.DefaultValue;
			PBString ls_message = PBString.DefaultValue;
			PBString ls_user_type = PBString.DefaultValue;
			PBString ls_portal_id = PBString.DefaultValue;
			PBString ls_sql = PBString.DefaultValue;
			PBString ls_location = PBString.DefaultValue;
			PBString ls_type = PBString.DefaultValue;
			PBString ls_reason = PBString.DefaultValue;
			PBDateTime ldt_appoint_date = PBDateTime.DefaultValue;
			PBDateTime ldt_appoint_date_time = PBDateTime.DefaultValue;
			PBBoolean lb_validated = PBBoolean.DefaultValue;
			c__portal_login istr_user = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
			c__appoint_list istr_appoints = (c__appoint_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__appoint_list));
			DB.DBCursor ids_sqlsa = null;
			istr_user = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
			lb_validated = istr_user.s_validated;
			ll_status = istr_user.ws_status;
			ls_message = istr_user.ws_message;
			ls_user_type = istr_user.s_user_type;
			ls_portal_id = istr_user.s_portal_id;
			// The name id is converted to text further down and placed straight into the SQL, so
			// this value decides which appointments are read.
			ll_name_id = (PBLong)istr_user.s_name_id;
			// The query branch runs unless s_validated is false; the else branch reports the login
			// outcome instead.
			if(!(bool)(lb_validated==new PBBoolean(false)))
			{
				// The six selected columns must stay in the same order and number as the fetch
				// targets and PBDataType list below. The two left joins let an appointment with no
				// matching code row still be returned, with its type or reason left empty.
				ls_sql = (PBString)("select appa_guid, appd_date, appd_dt, appt_location ")+((PBString)(", 'AptType' =apttype.code_desc ")+((PBString)(", 'AptReason' =aptreason.code_desc ")+((PBString)("from sr_appoint_dets ")+((PBString)("join sr_req_names on sr_appoint_dets.request_id = sr_req_names.request_id ")+((PBString)("join sr_appoint_dates on sr_appoint_dets.appd_guid = sr_appoint_dates.appd_guid ")+((PBString)("join sr_appoint_type on sr_appoint_dates.appt_guid = sr_appoint_type.appt_guid ")+((PBString)("left join sr_common_codes apttype on sr_appoint_type.appt_type = apttype.code_code ")+((PBString)("left join sr_common_codes aptreason on sr_appoint_type.appt_reason = aptreason.code_code ")+((PBString)("where sr_req_names.name_id = ")+(PBSystemFunctions.String((PBAny)ll_name_id)+((PBString)("order by appd_dt asc "))))))))))));
				ids_sqlsa=new DB.DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
				// Prepare compiles the SQL text into the sqlsa staging area against sqlca; the
				// cursor must be opened from sqlsa only after this step.
				DB.PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);
				if(ids_sqlsa==null)
					ids_sqlsa=new DB.DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
				DB.PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, ids_sqlsa, new DB.DBStatement("__DBVARPrefix_c1"), null);
				// The fetch runs first and SQLCode is tested afterwards, so the loop goes on while
				// it is 0. The fetch that finds no row or fails ends it without adding an entry,
				// e.g. three rows take four fetches and leave the count at 3.
				do {
					 // Fetch writes the row into this array, seeded with the current locals, and
					 // the values are copied back to the locals just below.
					 IPBValue[] __values = new IPBValue[]{ls_appoint_guid, ldt_appoint_date, ldt_appoint_date_time, ls_location, ls_type, ls_reason };
					DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, ids_sqlsa, new DB.DBStatement(new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}, DB.DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String}, __values);
					ls_appoint_guid = (PBString)(__values[0]);
					ldt_appoint_date = (PBDateTime)(__values[1]);
					ldt_appoint_date_time = (PBDateTime)(__values[2]);
					ls_location = (PBString)(__values[3]);
					ls_type = (PBString)(__values[4]);
					ls_reason = (PBString)(__values[5]);
					if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)((PBInt)(0))))
					{
						// The count is the 1-based position of the new entry, and every assignment
						// in this block addresses that same position in appoint_dets.
						ll_appoint_count = (ll_appoint_count + (PBLong)((PBInt)(1)));
						((c__appoint_details)((PBArray)istr_appoints.appoint_dets)[istr_appoints.appoint_dets.Extend((int)ll_appoint_count)]).appoint_datetime = ldt_appoint_date_time;
						((c__appoint_details)((PBArray)istr_appoints.appoint_dets)[istr_appoints.appoint_dets.Extend((int)ll_appoint_count)]).appoint_guid = ls_appoint_guid;
						((c__appoint_details)((PBArray)istr_appoints.appoint_dets)[istr_appoints.appoint_dets.Extend((int)ll_appoint_count)]).appoint_location = ls_location;
						((c__appoint_details)((PBArray)istr_appoints.appoint_dets)[istr_appoints.appoint_dets.Extend((int)ll_appoint_count)]).appoint_type = ls_type;
						((c__appoint_details)((PBArray)istr_appoints.appoint_dets)[istr_appoints.appoint_dets.Extend((int)ll_appoint_count)]).appoint_reason = ls_reason;
					}
				}
				while((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)((PBInt)(0))));
				// The cursor is closed only on the validated path, because only that path opened
				// it.
				DB.PBSQL.Close(PBSession.CurrentSession.rtthis, ids_sqlsa);
			}
			else
			{
				// On the validated path these two fields keep the defaults of the new instance, so
				// callers see the login message and status here only when the login failed.
				istr_appoints.ws_message = ls_message;
				istr_appoints.ws_status = ll_status;
			}
			// Pos returns 0 when "database" is absent, and only then is Stop called. On either
			// path ls_message still holds the login's message.
			ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			if((bool)(ll_pos == (PBLong)((PBInt)(0))))
			{
				DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			return istr_appoints;
		}
		
		/// <summary>
		/// Returns code-desc pairs for the validated caller, split by code type into appt_type_dets
		/// and appt_reason_dets.
		/// </summary>
		[PBFunctionAttribute("ws_get_appt_type_reason", PBModifier.None, PBFunctionType.Function)]
		public virtual c__appt_type_rsn_list ws_get_appt_type_reason (PBString user_id, PBString password)
		{
			PBLong ll_type_count = PBLong.DefaultValue;
			PBLong ll_pos = PBLong.DefaultValue;
			PBLong ll_reason_count = PBLong.DefaultValue;
			PBLong ll_status = PBLong.DefaultValue;
			PBString ls_code = PBString.DefaultValue;
			PBString ls_desc = PBString.DefaultValue;
			PBString ls_message = PBString.DefaultValue;
			PBString ls_user_type = PBString.DefaultValue;
			PBString ls_portal_id = PBString.DefaultValue;
			PBString ls_type = PBString.DefaultValue;
			PBBoolean lb_validated = PBBoolean.DefaultValue;
			c__portal_login istr_user = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
			c__appt_type_rsn_list istr_codes = (c__appt_type_rsn_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__appt_type_rsn_list));
			DB.DBCursor ids_sqlsa = null;
			istr_user = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
			lb_validated = istr_user.s_validated;
			ll_status = istr_user.ws_status;
			ls_message = istr_user.ws_message;
			ls_user_type = istr_user.s_user_type;
			ls_portal_id = istr_user.s_portal_id;
			if(!(bool)(lb_validated==new PBBoolean(false)))
			{
				// Rows come back grouped by code_type and, within each type, by description in
				// descending order. The fetch below reads code, description and type in that
				// order.
				ids_sqlsa=new DB.DBCursor("__DBVARPrefix_c1", new string[]{@"select code_code,code_desc,code_type    from sr_common_codes    where code_type in ('59','60')order by code_type,code_desc desc "}, null, c__traveller.GetCurrentApplication().sqlca);
				if(ids_sqlsa==null)
					ids_sqlsa=new DB.DBCursor("__DBVARPrefix_c1", new string[]{@"select code_code,code_desc,code_type    from sr_common_codes    where code_type in ('59','60')order by code_type,code_desc desc "}, null, c__traveller.GetCurrentApplication().sqlca);
				// A fixed-statement cursor is opened directly, with no Prepare step as in the
				// appointment query.
				DB.PBSQL.Open(PBSession.CurrentSession.rtthis, ids_sqlsa);
				do {
					 IPBValue[] __values = new IPBValue[]{ls_code, ls_desc, ls_type};
					DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, ids_sqlsa, new DB.DBStatement(new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}, DB.DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String}, __values);
					ls_code = (PBString)(__values[0]);
					ls_desc = (PBString)(__values[1]);
					ls_type = (PBString)(__values[2]);
					if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)((PBInt)(0))))
					{
						// The fetched code_type picks the target list: "59" fills the type list
						// and "60" the reason list.
						PBString ls_choice = ls_type;
						if((bool)(ls_choice==new PBString("59")))
						{
							// Each list keeps its own 1-based counter, e.g. rows typed 59, 59, 60
							// give type entries 1 and 2 and reason entry 1.
							ll_type_count = (ll_type_count + (PBLong)((PBInt)(1)));
							((c__appt_type_rsn_details)((PBArray)istr_codes.appt_type_dets)[istr_codes.appt_type_dets.Extend((int)ll_type_count)]).code_code = ls_code;
							((c__appt_type_rsn_details)((PBArray)istr_codes.appt_type_dets)[istr_codes.appt_type_dets.Extend((int)ll_type_count)]).code_desc = ls_desc;
						}
						else if((bool)(ls_choice==new PBString("60")))
						{
							ll_reason_count = (ll_reason_count + (PBLong)((PBInt)(1)));
							((c__appt_type_rsn_details)((PBArray)istr_codes.appt_reason_dets)[istr_codes.appt_reason_dets.Extend((int)ll_reason_count)]).code_code = ls_code;
							((c__appt_type_rsn_details)((PBArray)istr_codes.appt_reason_dets)[istr_codes.appt_reason_dets.Extend((int)ll_reason_count)]).code_desc = ls_desc;
						}
					}
				}
				while((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)((PBInt)(0))));
				// As in the appointment query, the loop stops at the first nonzero SQLCode and the
				// cursor is then closed.
				DB.PBSQL.Close(PBSession.CurrentSession.rtthis, ids_sqlsa);
			}
			else
			{
				// The codes are returned only to a validated caller; otherwise both lists stay
				// empty and only the login's message and status are filled.
				istr_codes.ws_message = ls_message;
				istr_codes.ws_status = ll_status;
			}
			// The same "database" test as in ws_get_appoint_list decides whether Stop is called on
			// sqlca before returning.
			ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			if((bool)(ll_pos == (PBLong)((PBInt)(0))))
			{
				DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			return istr_codes;
		}
	}
