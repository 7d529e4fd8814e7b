/*
 * Updates a portal user's account details and, when the account is linked to a name record, that
 * record too, then returns a c__ws_result. It first checks the credentials through
 * c__f_portal_login.f_portal_login. If the login fails, the result gets the login's status and
 * message and no SQL runs. If it succeeds, it reads the stored sr_portal_user row, fills a blank
 * email or password from fallbacks, updates the row, and commits or rolls back based on SQLCode.
 * Only after that commit, and only when the login returned a positive name id, it reads and
 * updates sr_new_name the same way. All statements share the application's sqlca transaction,
 * which is stopped at the end unless the login message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_portal", PBGroupType.UserObject, @"c:\devt\northwind\northwindweb\traveller.pbl", null)]
public partial class c__ws_portal : PBNonVisualObject {
	[PBFunction("ws_update_portal_details", PBModifier.Public, PBFunctionType.External)]
	public virtual c__ws_result ws_update_portal_details(PBString user_id, PBString password, c__portal_details_input a_details_input)
	{
		PBLong res_num = PBLong.DefaultValue;
		PBLong ret_name_id = PBLong.DefaultValue;
		PBLong l_quest_no = PBLong.DefaultValue;
		PBLong input_quest_no = PBLong.DefaultValue;
		PBLong linen0 = PBLong.DefaultValue;
		PBString ret_msg = PBString.DefaultValue;
		PBString ret_type = PBString.DefaultValue;
		PBString ret_portal_id = PBString.DefaultValue;
		PBString input_title = PBString.DefaultValue;
		PBString input_surname = PBString.DefaultValue;
		PBString input_given_names = PBString.DefaultValue;
		PBString input_telephone = PBString.DefaultValue;
		PBString input_mobile = PBString.DefaultValue;
		PBString input_address = PBString.DefaultValue;
		PBString input_security_answer = PBString.DefaultValue;
		PBString input_password = PBString.DefaultValue;
		PBString db_password = PBString.DefaultValue;
		PBString db_security_answer = PBString.DefaultValue;
		PBString db_address = PBString.DefaultValue;
		PBString ws_sql_err = PBString.DefaultValue;
		PBString ws_surname = PBString.DefaultValue;
		PBString ws_given_names = PBString.DefaultValue;
		PBString ws_title = PBString.DefaultValue;
		PBString ws_telephone = PBString.DefaultValue;
		PBString ws_mobile_no = PBString.DefaultValue;
		PBString input_email = PBString.DefaultValue;
		PBString ws_email_address = PBString.DefaultValue;
		PBBoolean returnvalue = PBBoolean.DefaultValue;
		
		c__portal_login portaldetails = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
		c__ws_result returnvalue01 = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		
		// This one login call supplies the validation flag, status, message, user type, portal id
		// and name id; the portal id keys the sr_portal_user statements and the name id keys the
		// sr_new_name ones.
		portaldetails = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
		returnvalue = portaldetails.s_validated;
		res_num = portaldetails.ws_status;
		ret_msg = portaldetails.ws_message;
		ret_type = portaldetails.s_user_type;
		ret_portal_id = portaldetails.s_portal_id;
		ret_name_id = (PBLong)portaldetails.s_name_id;
		// On a failed login the result carries the login's own status and message.
		if(returnvalue == new PBBoolean(false)) {
			returnvalue01.ws_message = ret_msg;
			returnvalue01.ws_status = res_num;
		} else  {
			DBOutputVarInfo[] ldboi_getvals19;
			DBStatement ls_getvals16;
			
			DBOutputVarInfo[] ldboi_getvals20;
			DBStatement ls_getvals17;
			
			IPBValue[] args10;
			
			IPBValue[] args11;
			
			PBDataType[] ldbt_getvalscoltypes11;
			
			IPBValue[] args12;
			
			// The four output variables follow the select column order, and PBSQL.Select writes
			// the fetched values back into this array, which args12 also points to, so the reads
			// below come from args10.
			args10 = new IPBValue[] { db_address, l_quest_no, db_security_answer, db_password };
			ldboi_getvals19 = new DBOutputVarInfo[4];
			ldboi_getvals19[0] = new DBOutputVarInfo(false);
			ldboi_getvals19[1] = new DBOutputVarInfo(false);
			ldboi_getvals19[2] = new DBOutputVarInfo(false);
			ldboi_getvals19[3] = new DBOutputVarInfo(false);
			ls_getvals16 = new DBStatement(new DBStatement(new string[] {
				"select user_address,quest_no,quest_answer,password     from sr_portal_user    where portal_id = ",
				" " }, new IPBValue[] { ret_portal_id }), ldboi_getvals19);
			args11 = new IPBValue[] { ret_portal_id };
			args12 = args10;
			// Column types must match the select list: address string, quest_no long, answer
			// string, password string.
			ldbt_getvalscoltypes11 = new PBDataType[4] { PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String };
			PBSQL.Select(PBSession.CurrentSession.rtthis, ls_getvals16, args11, args12, ldbt_getvalscoltypes11, c__traveller.GetCurrentApplication().sqlca);
			db_address = (PBString)args10[0];
			l_quest_no = (PBLong)args10[1];
			db_security_answer = (PBString)args10[2];
			db_password = (PBString)args10[3];
			// Null columns become empty strings or zero, but db_password gets no default, so a
			// null stored password stays null.
			if(PBSystemFunctions.IsNull(db_address)) {
				db_address = "";
			}
			if(PBSystemFunctions.IsNull(l_quest_no)) {
				l_quest_no = 0;
			}
			if(PBSystemFunctions.IsNull(db_security_answer)) {
				db_security_answer = "";
			}
			input_address = a_details_input.user_address;
			input_quest_no = a_details_input.security_question;
			input_security_answer = a_details_input.security_quest_answer;
			input_password = a_details_input.password;
			input_email = a_details_input.email_address;
			if(PBSystemFunctions.IsNull(input_email) || input_email == new PBString("")) {
				input_email = user_id;
			}
			// A blank password keeps the stored one, so the update rewrites the same value instead
			// of clearing it.
			if(PBSystemFunctions.IsNull(input_password) || input_password == new PBString("")) {
				input_password = db_password;
			}
			(c__traveller.GetCurrentApplication().sqlca).AutoCommit = false;
			DBStatement ls_update12;
			
			// Values must match the order of the statement fragments: five set values, then
			// portal_id for the where clause. Address, question and answer are written exactly as
			// given, including null.
			args12 = new IPBValue[] { input_address, input_quest_no, input_security_answer, input_password, input_email, ret_portal_id };
			ls_update12 = new DBStatement(new string[] {
				"update sr_portal_user    set user_address = ",
				",   quest_no = ",
				",   quest_answer = ",
				",   password = ",
				",   email_address = ",
				"    where portal_id = ",
				" " }, args12);
			PBSQL.Update(PBSession.CurrentSession.rtthis, ls_update12, args12, c__traveller.GetCurrentApplication().sqlca);
			// A SQLCode of 0 commits; any other code takes the else branch, which records the
			// error and rolls back.
			if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) {
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				// A name id of zero or less ends the method with only the portal row changed.
				if(ret_name_id > 0) {
					IPBValue[] args13;
					
					// Same output-array pattern as the first select, with six string columns in
					// select order.
					args13 = new IPBValue[] { ws_surname, ws_given_names, ws_title, ws_telephone, ws_mobile_no, ws_email_address };
					ldboi_getvals20 = new DBOutputVarInfo[6];
					ldboi_getvals20[0] = new DBOutputVarInfo(false);
					ldboi_getvals20[1] = new DBOutputVarInfo(false);
					ldboi_getvals20[2] = new DBOutputVarInfo(false);
					ldboi_getvals20[3] = new DBOutputVarInfo(false);
					ldboi_getvals20[4] = new DBOutputVarInfo(false);
					ldboi_getvals20[5] = new DBOutputVarInfo(false);
					ls_getvals17 = new DBStatement(new DBStatement(new string[] {
						"select surname,given_names,pref_title,telephone,mobile_no,email_address     from sr_new_name    where name_id = ",
						" " }, new IPBValue[] { ret_name_id }), ldboi_getvals20);
					args11 = new IPBValue[] { ret_name_id };
					args12 = args13;
					ldbt_getvalscoltypes11 = new PBDataType[6] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String };
					PBSQL.Select(PBSession.CurrentSession.rtthis, ls_getvals17, args11, args12, ldbt_getvalscoltypes11, c__traveller.GetCurrentApplication().sqlca);
					ws_surname = (PBString)args13[0];
					ws_given_names = (PBString)args13[1];
					ws_title = (PBString)args13[2];
					ws_telephone = (PBString)args13[3];
					ws_mobile_no = (PBString)args13[4];
					ws_email_address = (PBString)args13[5];
					if(PBSystemFunctions.IsNull(ws_surname)) {
						ws_surname = "";
					}
					if(PBSystemFunctions.IsNull(ws_given_names)) {
						ws_given_names = "";
					}
					if(PBSystemFunctions.IsNull(ws_title)) {
						ws_title = "";
					}
					if(PBSystemFunctions.IsNull(ws_telephone)) {
						ws_telephone = "";
					}
					if(PBSystemFunctions.IsNull(ws_mobile_no)) {
						ws_mobile_no = "";
					}
					// The name fields come straight from the input with no blank fallback, while
					// input_email reuses the earlier fallback, so both tables get the same email
					// address.
					input_title = a_details_input.title;
					input_surname = a_details_input.surname;
					input_given_names = a_details_input.given_name;
					input_telephone = a_details_input.telephone;
					input_mobile = a_details_input.mobile_no;
					DBStatement ls_update13;
					
					args12 = new IPBValue[] { input_surname, input_given_names, input_title, input_telephone, input_mobile, input_email, ret_name_id };
					ls_update13 = new DBStatement(new string[] {
						"update sr_new_name    set surname = ",
						",   given_names = ",
						",   pref_title = ",
						",   telephone = ",
						",   mobile_no = ",
						",   email_address = ",
						"    where name_id = ",
						" " }, args12);
					PBSQL.Update(PBSession.CurrentSession.rtthis, ls_update13, args12, c__traveller.GetCurrentApplication().sqlca);
					// A failure here rolls back only the name update, because the portal update
					// was already committed; the caller sees -1 even though the portal changes
					// remain.
					if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) {
						PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					} else  {
						ws_sql_err = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
						returnvalue01.ws_status = -1;
						returnvalue01.ws_message = new PBString("Error updating name details. SQLError: ") + ws_sql_err;
						PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
				}
			} else  {
				// The portal update failed, so the result gets -1 and the database error text, and
				// the name record is not touched.
				ws_sql_err = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				returnvalue01.ws_status = -1;
				returnvalue01.ws_message = new PBString("Error update portal details. SQL Error: ") + ws_sql_err;
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// Pos returns 0 when "database" is absent from the login message, and sqlca is stopped in
		// that case; a login message containing "database" leaves the connection open.
		linen0 = PBSystemFunctions.Pos(ret_msg, new PBString("database"));
		if(linen0 == 0) {
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// Status and message are set here only on failure paths; on success the result keeps the
		// values it had when created.
		return returnvalue01;
	}

}
