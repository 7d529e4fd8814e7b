/*
 * Returns a summary of the unfinalised requests assigned to one officer code, after checking the
 * caller's login. A failed login returns only the login's status and message. Otherwise the
 * officer code is checked against sr_responsible. The outer cursor c1 then walks the officer's
 * requests on sqlca, and each row is filled out by lookups and two inner cursors run on a second
 * transaction, lt_sql. Each filled row is appended to request_det. Text descriptions and comments
 * are returned Base64-encoded, and sqlca is stopped at the end unless the login message contains
 * "database".
 */
#pragma warning disable 109
using System;
using PB = global::Sybase.PowerBuilder;
using DB = global::Sybase.PowerBuilder.DB;
[global::Sybase.PowerBuilder.PBGroupAttribute("ws_traveller", global::Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\traveller.pbl", null)]
public partial class c__ws_traveller : PB::PBNonVisualObject {
	[global::Sybase.PowerBuilder.PBFunctionAttribute("ws_get_officer_requests", global::Sybase.PowerBuilder.PBModifier.None, global::Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__officer_request_sum ws_get_officer_requests(PB::PBString user_id, PB::PBString password, PB::PBString officer_code) {
		PB::PBLong v_ws_status = PB::PBLong.DefaultValue;
		
		PB::PBLong v_request_cnt = PB::PBLong.DefaultValue;
		
		PB::PBLong v_start_of_database = PB::PBLong.DefaultValue;
		
		PB::PBLong v_request_id = PB::PBLong.DefaultValue;
		
		PB::PBUnboundedLongArray v_request_list = new PB::PBUnboundedLongArray();
		
		PB::PBString vs_responsible_code = PB::PBString.DefaultValue;
		
		PB::PBString vs_service_code = PB::PBString.DefaultValue;
		
		PB::PBString vs_request_code = PB::PBString.DefaultValue;
		
		PB::PBString vs_function_code = PB::PBString.DefaultValue;
		
		PB::PBString v_request_description = PB::PBString.DefaultValue;
		
		PB::PBString v_request_comments = PB::PBString.DefaultValue;
		
		PB::PBString lastname = PB::PBString.DefaultValue;
		
		PB::PBString firstname = PB::PBString.DefaultValue;
		
		PB::PBString ls_finalised_ind = PB::PBString.DefaultValue;
		
		PB::PBString v_ws_message = PB::PBString.DefaultValue;
		
		PB::PBString ls_temp = PB::PBString.DefaultValue;
		
		PB::PBString ls_comment_name = PB::PBString.DefaultValue;
		
		PB::PBString ls_request_id = PB::PBString.DefaultValue;
		
		PB::PBString ls_comment_text = PB::PBString.DefaultValue;
		
		PB::PBBoolean lb_validated = PB::PBBoolean.DefaultValue;
		
		PB::PBDate ld_date = PB::PBDate.DefaultValue;
		
		PB::PBTime lt_time = PB::PBTime.DefaultValue;
		
		PB::PBDateTime key_date = PB::PBDateTime.DefaultValue;
		
		PB::PBDateTime key_time = PB::PBDateTime.DefaultValue;
		
		PB::PBDateTime ldt_request_date = PB::PBDateTime.DefaultValue;
		
		PB::PBDateTime ldt_due_date = PB::PBDateTime.DefaultValue;
		
		// lpo_officer_request_sum is the object returned on every path. lo_request_details is one
		// scratch object that is refilled for each fetched request.
		c__officer_request_sum lpo_officer_request_sum = (c__officer_request_sum)((PB::IPBSession)global::Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_request_sum));
		
		c__request_details lo_request_details = (c__request_details)((PB::IPBSession)global::Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_details));
		
		c__login_result lpo_login_result = (c__login_result)((PB::IPBSession)global::Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		
		PB::PBTransaction lt_sql = null;
		
		DB::DBCursor c1 = null;
		
		DB::DBCursor cblob = null;
		
		DB::DBCursor cblob2 = null;
		
		// v_ws_message keeps the login message for the whole method, because the "database" tests
		// before each return read it rather than any message set later.
		lpo_login_result = PB::PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = lpo_login_result.validated;
		v_ws_status = lpo_login_result.ws_status;
		v_ws_message = lpo_login_result.ws_message;
		// On a failed login no transaction is started, and control falls through to the final
		// sqlca test with only status and message set.
		if ((bool)(lb_validated == new PB::PBBoolean(false))) {
			lpo_officer_request_sum.ws_status = v_ws_status;
			lpo_officer_request_sum.ws_message = v_ws_message;
		} else {
			// lt_sql copies DBMS, Database, ServerName and DBParm from sqlca and is started as its
			// own connection. The per-row lookups and inner cursors run on it, so their SQLCode
			// values never overwrite sqlca.SQLCode, which alone ends the c1 loop.
			lt_sql = (PB::PBTransaction)this.CreateInstance(typeof(PB::PBTransaction));
			lt_sql.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			lt_sql.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			lt_sql.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			lt_sql.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			DB::PBSQL.Start(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lt_sql, c__traveller.GetCurrentApplication().FreeDBLibraries);
			PB::IPBValue[] __temp1;
			PB::IPBValue[] __temp2;
			__temp2 = new PB::IPBValue[1];
			__temp2[0] = vs_responsible_code;
			// The officer check runs on sqlca. Any non-zero SQLCode, whether no matching row or an
			// error, is treated as an invalid officer code.
			DB::PBSQL.Select(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB::DBStatement(new DB::DBStatement(new string[] { "select responsible_code     from sr_responsible    where responsible_code = "
			, " " }, new PB::IPBValue[] { officer_code }), new DB::DBOutputVarInfo[] { new DB::DBOutputVarInfo(false) }), __temp1 = new PB::IPBValue[] { officer_code }, __temp2, new PB::PBDataType[] { PB::PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			vs_responsible_code = (PB::PBString)__temp2[0];
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PB::PBInt(0))) {
				lpo_officer_request_sum.ws_message = new PB::PBString("Invalid Officer Code");
				lpo_officer_request_sum.ws_status = new PB::PBInt(-1);
				// This early return skips the Stops at the end of the method, so lt_sql, which was
				// started above, and sqlca, under the same "database" test, are stopped here first.
				DB::PBSQL.Stop(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lt_sql);
				if ((bool)(PB::PBSystemFunctions.Pos(v_ws_message, new PB::PBString("database")) == new PB::PBInt(0))) {
					DB::PBSQL.Stop(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				return lpo_officer_request_sum;
			}
			// v_request_cnt counts only successful fetches, so it always equals the number of
			// entries placed in request_det.
			v_request_cnt = new PB::PBInt(0);
			// The officer code is bound as a parameter, and rows with finalised_ind 'Y' are
			// excluded, so only open requests for this officer are fetched.
			c1 = new DB::DBCursor("__DBVARPrefix_c2", new string[] { "   select request_id,service_code,request_code,function_code,request_time,booked_time,finalised_ind,responsible_code    from sr_requests    " +
			"where sr_requests.responsible_code = ", " and sr_requests.finalised_ind <> \'Y\' " }, new PB::IPBValue[] { officer_code }, c__traveller.GetCurrentApplication().sqlca);
			DB::PBSQL.Open(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
			// The loop body runs before SQLCode is tested. The last, non-zero fetch is therefore
			// filtered by the SQLCode check inside, and the while condition then ends the loop.
			do {
				__temp2 = new PB::IPBValue[] { v_request_id, vs_service_code, vs_request_code, vs_function_code, ldt_request_date, ldt_due_date, ls_finalised_ind, vs_responsible_code };
				DB::PBSQL.Fetch(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1, new DB::DBStatement(new DB::DBOutputVarInfo[] { new DB::DBOutputVarInfo(false), new DB::DBOutputVarInfo(false), new DB::DBOutputVarInfo(false), new DB::DBOutputVarInfo(false)
				, new DB::DBOutputVarInfo(false), new DB::DBOutputVarInfo(false), new DB::DBOutputVarInfo(false), new DB::DBOutputVarInfo(false) }, DB::DBFetchDirection.Next), new PB::PBDataType[] { PB::PBDataType.Long, PB::PBDataType.String, PB::PBDataType.String, PB::PBDataType.String
				, PB::PBDataType.DateTime, PB::PBDataType.DateTime, PB::PBDataType.String, PB::PBDataType.String }, __temp2);
				v_request_id = (PB::PBLong)__temp2[0];
				vs_service_code = (PB::PBString)__temp2[1];
				vs_request_code = (PB::PBString)__temp2[2];
				vs_function_code = (PB::PBString)__temp2[3];
				ldt_request_date = (PB::PBDateTime)__temp2[4];
				ldt_due_date = (PB::PBDateTime)__temp2[5];
				ls_finalised_ind = (PB::PBString)__temp2[6];
				vs_responsible_code = (PB::PBString)__temp2[7];
				// Only a fetch that returned a row adds an entry. The end-of-rows fetch skips all
				// lookups.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PB::PBInt(0))) {
					v_request_cnt++;
					// The count is incremented before use, so ids are stored from index 1. For
					// example, the third fetched row is stored at slot 3.
					v_request_list[v_request_list.Extend((int)v_request_cnt)] = v_request_id;
					lo_request_details.request_id = v_request_id;
					lo_request_details.request_datetime = ldt_request_date;
					lo_request_details.due_datetime = ldt_due_date;
					lo_request_details.finalised_ind = ls_finalised_ind;
					// Each lookup starts from an empty ls_temp, and a null result is turned into
					// an empty string, so the fields set from these lookups are never null.
					ls_temp = new PB::PBString("");
					DB::PBSQL.Select(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB::DBStatement(new DB::DBStatement(new string[] { "select service_name     from sr_service_types    where service_code = "
					, " " }, new PB::IPBValue[] { vs_service_code }), new DB::DBOutputVarInfo[] { new DB::DBOutputVarInfo(false) }), __temp1 = new PB::IPBValue[] { vs_service_code }, __temp2 = new PB::IPBValue[] { ls_temp }, new PB::PBDataType[] { PB::PBDataType.String
					 }, lt_sql);
					ls_temp = (PB::PBString)__temp2[0];
					if ((bool)PB::PBSystemFunctions.IsNull(ls_temp)) {
						ls_temp = new PB::PBString("");
					}
					lo_request_details.service_name = ls_temp;
					ls_temp = new PB::PBString("");
					DB::PBSQL.Select(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB::DBStatement(new DB::DBStatement(new string[] { "select request_name     from sr_request_types    where service_code = "
					, "    and request_code = ", " " }, new PB::IPBValue[] { vs_service_code, vs_request_code }), new DB::DBOutputVarInfo[] { new DB::DBOutputVarInfo(false) }), __temp1 = new PB::IPBValue[] { vs_service_code, vs_request_code }, __temp2 = new PB::IPBValue[] { ls_temp
					 }, new PB::PBDataType[] { PB::PBDataType.String }, lt_sql);
					ls_temp = (PB::PBString)__temp2[0];
					if ((bool)PB::PBSystemFunctions.IsNull(ls_temp)) {
						ls_temp = new PB::PBString("");
					}
					lo_request_details.request_name = ls_temp;
					// The function name is looked up only when a function code is present.
					// Otherwise function_name is left empty, so a request without a function code
					// does not carry the previous request's function name.
					lo_request_details.function_name = new PB::PBString("");
					if ((bool)!(PB::PBSystemFunctions.IsNull(vs_function_code) | vs_function_code == new PB::PBString(""))) {
						ls_temp = new PB::PBString("");
						DB::PBSQL.Select(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB::DBStatement(new DB::DBStatement(new string[] { "select function_name     from sr_request_fncts    where service_code = "
						, "    and request_code = ", "    and function_code = ", " " }, new PB::IPBValue[] { vs_service_code, vs_request_code, vs_function_code }), new DB::DBOutputVarInfo[] { new DB::DBOutputVarInfo(false) }), __temp1 = new PB::IPBValue[] { vs_service_code, vs_request_code
						, vs_function_code }, __temp2 = new PB::IPBValue[] { ls_temp }, new PB::PBDataType[] { PB::PBDataType.String }, lt_sql);
						ls_temp = (PB::PBString)__temp2[0];
						if ((bool)PB::PBSystemFunctions.IsNull(ls_temp)) {
							ls_temp = new PB::PBString("");
						}
						lo_request_details.function_name = ls_temp;
					}
					ls_temp = new PB::PBString("");
					// The surname and given names are read for the responsible code of the fetched
					// row. The c1 filter makes this the officer code passed in.
					DB::PBSQL.Select(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DB::DBStatement(new DB::DBStatement(new string[] { "select surname,given_names     from sr_responsible    where responsible_code = "
					, " " }, new PB::IPBValue[] { vs_responsible_code }), new DB::DBOutputVarInfo[] { new DB::DBOutputVarInfo(false), new DB::DBOutputVarInfo(false) }), __temp1 = new PB::IPBValue[] { vs_responsible_code }, __temp2 = new PB::IPBValue[] { lastname
					, firstname }, new PB::PBDataType[] { PB::PBDataType.String, PB::PBDataType.String }, lt_sql);
					lastname = (PB::PBString)__temp2[0];
					firstname = (PB::PBString)__temp2[1];
					if ((bool)PB::PBSystemFunctions.IsNull(lastname)) {
						lastname = new PB::PBString("");
					}
					if ((bool)PB::PBSystemFunctions.IsNull(firstname)) {
						firstname = new PB::PBString("");
					}
					// Trim removes the joining space when a part is missing. For example, an empty
					// first name with surname "Smith" gives " Smith", which becomes "Smith".
					ls_temp = PB::PBSystemFunctions.Trim(firstname + new PB::PBString(" ") + lastname);
					lo_request_details.officer_responsible_name = ls_temp;
					ls_temp = new PB::PBString("");
					// Part texts are read in part_no order and concatenated into one description.
					// For example, parts "Fly to " and "Perth" give "Fly to Perth".
					cblob = new DB::DBCursor("__DBVARPrefix_c3", new string[] { "select part_text from sr_req_det_texts    where request_id = ",
					" order by request_id,part_no asc " }, new PB::IPBValue[] { v_request_id }, lt_sql);
					DB::PBSQL.Open(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cblob);
					do {
						DB::PBSQL.Fetch(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cblob, new DB::DBStatement(new DB::DBOutputVarInfo[] { new DB::DBOutputVarInfo(false) }, DB::DBFetchDirection.Next), new PB::PBDataType[] { PB::PBDataType.String }, __temp1 = new PB::IPBValue[] { ls_temp
						 });
						// This inner loop tests lt_sql.SQLCode, not sqlca, so it ends on its own
						// end-of-rows without affecting the c1 loop.
						if ((bool)(lt_sql.SQLCode == new PB::PBInt(0))) {
							ls_temp = (PB::PBString)__temp1[0];
							if ((bool)PB::PBSystemFunctions.IsNull(ls_temp)) {
								ls_temp = new PB::PBString("");
							}
							v_request_description += ls_temp;
						}
					} while ((bool)(lt_sql.SQLCode == new PB::PBInt(0)));
					DB::PBSQL.Close(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cblob);
					// The joined description is Base64-encoded. It is then cleared because
					// v_request_description is declared outside the loop and would otherwise carry
					// text into the next request.
					lo_request_details.request_description = c__f_encode_base64_string.f_encode_base64_string(v_request_description);
					v_request_description = new PB::PBString("");
					ls_temp = new PB::PBString("");
					// The request id is converted to a string because the comments query matches
					// it against key_code together with key_class 'R'.
					ls_request_id = PB::PBSystemFunctions.String(v_request_id);
					// The join with sr_responsible supplies the author's names. The ordering by
					// key_time descending puts the newest comment first in the text.
					cblob2 = new DB::DBCursor("__DBVARPrefix_c4", new string[] { "   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,s" +
					"r_responsible.given_names    from sr_comments,sr_responsible    where sr_comments.responsible_code = sr_responsible.responsible_code" +
					"    and sr_comments.key_code = ", "    and sr_comments.key_class = \'R\'    order by sr_comments.key_time desc " }, new PB::IPBValue[] { ls_request_id
					 }, lt_sql);
					DB::PBSQL.Open(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cblob2);
					do {
						// lastname and firstname are reused here for each comment's author,
						// overwriting the officer names read earlier.
						__temp1 = new PB::IPBValue[] { key_date, key_time, ls_comment_name, ls_comment_text, lastname, firstname };
						DB::PBSQL.Fetch(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cblob2, new DB::DBStatement(new DB::DBOutputVarInfo[] { new DB::DBOutputVarInfo(false), new DB::DBOutputVarInfo(false), new DB::DBOutputVarInfo(false), new DB::DBOutputVarInfo(false)
						, new DB::DBOutputVarInfo(false), new DB::DBOutputVarInfo(false) }, DB::DBFetchDirection.Next), new PB::PBDataType[] { PB::PBDataType.DateTime, PB::PBDataType.DateTime, PB::PBDataType.String, PB::PBDataType.String, PB::PBDataType.String
						, PB::PBDataType.String }, __temp1);
						if ((bool)(lt_sql.SQLCode == new PB::PBInt(0))) {
							key_date = (PB::PBDateTime)__temp1[0];
							key_time = (PB::PBDateTime)__temp1[1];
							ls_comment_name = (PB::PBString)__temp1[2];
							ls_comment_text = (PB::PBString)__temp1[3];
							lastname = (PB::PBString)__temp1[4];
							firstname = (PB::PBString)__temp1[5];
							// Each comment is built as a header and a body. The header is the date
							// in "dd-mmm-yy" form, then " @ ", then the time in "hh:mm AM/PM"
							// form, then " by ", first name, space and surname. A CRLF follows the
							// header, then the comment text and another CRLF.
							ld_date = PB::PBSystemFunctions.Date(key_date);
							ls_temp = PB::PBSystemFunctions.String(ld_date, new PB::PBString("dd-mmm-yy"));
							v_request_comments += ls_temp;
							lt_time = PB::PBSystemFunctions.Time(key_time);
							ls_temp = PB::PBSystemFunctions.String(lt_time, new PB::PBString("hh:mm AM/PM"));
							v_request_comments = v_request_comments + new PB::PBString(" @ ") + ls_temp;
							if ((bool)PB::PBSystemFunctions.IsNull(lastname)) {
								lastname = new PB::PBString("");
							}
							if ((bool)PB::PBSystemFunctions.IsNull(firstname)) {
								firstname = new PB::PBString("");
							}
							if ((bool)PB::PBSystemFunctions.IsNull(ls_comment_text)) {
								ls_comment_text = new PB::PBString("");
							}
							v_request_comments = v_request_comments + new PB::PBString(" by ") + firstname + new PB::PBString(" ") + lastname + new PB::PBString("\r\n") + ls_comment_text + new PB::PBString("\r\n");
						}
					} while ((bool)(lt_sql.SQLCode == new PB::PBInt(0)));
					DB::PBSQL.Close(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cblob2);
					// As with the description, the comment text is encoded and then cleared so the
					// next request starts with empty comments.
					lo_request_details.request_comments = c__f_encode_base64_string.f_encode_base64_string(v_request_comments);
					v_request_comments = new PB::PBString("");
					// request_det is grown to v_request_cnt and given a clone, so refilling
					// lo_request_details for later rows leaves stored entries unchanged.
					lpo_officer_request_sum.request_det[lpo_officer_request_sum.request_det.Extend((int)v_request_cnt)] = PB::PBSystemFunctions.PBClone(lo_request_details);
				}
			} while (!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PB::PBInt(0)));
			// c1 is closed once a fetch on sqlca returns non-zero, which covers both end of rows
			// and an error. lt_sql is stopped on this path only because it was started only here.
			DB::PBSQL.Close(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
			DB::PBSQL.Stop(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lt_sql);
		}
		// Pos returns 0 when "database" is absent from the login message. Only then is sqlca
		// stopped, on the failed-login path as well as the success path.
		v_start_of_database = PB::PBSystemFunctions.Pos(v_ws_message, new PB::PBString("database"));
		if ((bool)(v_start_of_database == new PB::PBInt(0))) {
			DB::PBSQL.Stop(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return lpo_officer_request_sum;
	}
}
