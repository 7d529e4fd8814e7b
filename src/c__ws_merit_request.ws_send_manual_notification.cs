/*
 * Checks the caller's login, then sends manual email and SMS notifications for one request and
 * returns a single status string built up as it goes. When login fails it returns the login
 * message and does nothing else. Otherwise it looks up the caller's mail id and responsible code,
 * and the request's service, request and function codes, through the application's sqlca. It then
 * calls f_rs_gen_notify once per email recipient and once per mobile number, reusing one notify
 * struct for every call. Each outcome is appended to the result, and the shared connection may be
 * disconnected at the end.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_request : PBNonVisualObject
{
	#region Public Functions

	[PBFunctionAttribute("ws_send_manual_notification", PBFunctionType.Function)]
	public virtual PBString ws_send_manual_notification (PBString user_id, PBString password, c__notify_input notify_input) {
		#region Locals

		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_request_id = PBLong.DefaultValue;
		PBLong ll_action_id = PBLong.DefaultValue;
		PBLong ll_name_id = PBLong.DefaultValue;
		PBLong ll_position = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString ls_messages = PBString.DefaultValue;
		PBString ls_email_from = PBString.DefaultValue;
		PBString ls_officer_name = PBString.DefaultValue;
		PBString ls_name_code = PBString.DefaultValue;
		PBString ls_email_to = PBString.DefaultValue;
		PBString ls_subject = PBString.DefaultValue;
		PBString ls_body = PBString.DefaultValue;
		PBString ls_file_name = PBString.DefaultValue;
		PBString ls_mobile_no = PBString.DefaultValue;
		PBString ls_msg = PBString.DefaultValue;
		PBString ls_mail_id = PBString.DefaultValue;
		PBString ls_user_name = PBString.DefaultValue;
		PBString ls_email_from_type = PBString.DefaultValue;
		PBString ls_merit_link_ind = PBString.DefaultValue;
		PBString ls_merit_link = PBString.DefaultValue;
		PBString ls_merit_url = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_email_name_type = PBString.DefaultValue;
		PBString ls_manual_ind = PBString.DefaultValue;
		PBString ls_email_msg = PBString.DefaultValue;
		PBString ls_sms_msg = PBString.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBBoolean ib_validated = PBBoolean.DefaultValue;
		PBBoolean lb_email_sent = PBBoolean.DefaultValue;
		PBBoolean lb_sms_sent = PBBoolean.DefaultValue;
		PBTransaction lt_table = null;
		c__login_result lstr_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__st_rs_gen_notify_ret lstr_st_rs_gen_notify_ret = (c__st_rs_gen_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_gen_notify_ret));

		#endregion Locals

		#region Statements

		//
		// For web services, do not use any nested PB object that
		// requires a sqlca - do all db calls within this procedure;
		//
		lstr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		ib_validated = lstr_login_result.validated;
		ll_status = lstr_login_result.ws_status;
		// The login message is kept for the "database" check at the end, which decides whether
		// sqlca is disconnected.
		ls_message = lstr_login_result.ws_message;

		// Every successful result starts with this text, even when every send below fails.
		ls_messages = new PBString("Notification Sent");

		// A failed login skips all lookups, sends and the disconnect, so the login message is
		// returned as is.
		if ( ib_validated == new PBBoolean(false) ) {
			ls_messages = lstr_login_result.ws_message;
		}
		else {
			lt_table = (PBTransaction)CreateInstance(typeof(PBTransaction));
			lt_table.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			lt_table.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			lt_table.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
			lt_table.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
			lt_table.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;


			ls_merit_link_ind = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("TravellerEmailLink"), new PBString("N"));
			ls_merit_url = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("TravellerURL"), new PBString("http://traveller.example/"));
			IPBValue[] lv_user_out = new IPBValue[] { ls_mail_id, ls_user_name };
			// Matches user_id without regard to case against sr_responsible, with the caller's
			// value bound as a parameter.
			PBSQL.Select(
				Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
				new DBStatement(
				new string[] { @"select mail_id,responsible_code     from sr_responsible    where upper (user_id)= upper (", @")" }, 
				new IPBValue[] { user_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), 
				new IPBValue[] { user_id }, 
				lv_user_out, 
				new PBDataType[] { PBDataType.String, PBDataType.String }
			, c__traveller.GetCurrentApplication().sqlca);
			ls_mail_id = (PBString)lv_user_out[0];
			// This holds responsible_code, not a display name, and is later passed to every notify
			// call as s_event_officer.
			ls_user_name = (PBString)lv_user_out[1];
			ls_email_from_type = notify_input.email_from_type;
			// The "PERSONAL" test ignores case, and it sends from the caller's own mail id. Any
			// other value, null included, uses the email_from supplied in the input.
			if ( PBSystemFunctions.Upper(ls_email_from_type) == new PBString("PERSONAL") ) {
				ls_email_from = ls_mail_id;
				// A caller with no mail id on record gets this fixed sender text instead of an
				// empty sender.
				if ( PBSystemFunctions.IsNull((PBAny)ls_email_from) || ls_email_from == new PBString("") ) {
					ls_email_from = new PBString("Service CRM - Traveller");
				}
			}
			else {
				ls_email_from = notify_input.email_from;
			}

			ll_request_id = notify_input.request_id;
			ll_action_id = notify_input.action_id;
			ls_subject = notify_input.email_subject;
			ls_body = notify_input.email_body;
			ls_file_name = notify_input.email_attach;
			ls_msg = notify_input.sms_message;
			ls_merit_link = notify_input.link_to;
			// Null attachment, body and link are turned into empty strings, so f_rs_gen_notify
			// gets "" rather than null for these fields.
			if ( PBSystemFunctions.IsNull((PBAny)ls_file_name) ) {
				ls_file_name = new PBString("");
			}

			if ( PBSystemFunctions.IsNull((PBAny)ls_body) ) {
				ls_body = new PBString("");
			}

			if ( PBSystemFunctions.IsNull((PBAny)ls_merit_link) ) {
				ls_merit_link = new PBString("");
			}

			ls_manual_ind = notify_input.manual_ind;
			// Both null and "" count as missing here and become "N".
			if ( PBSystemFunctions.IsNull((PBAny)ls_manual_ind) || ls_manual_ind == new PBString("") ) {
				ls_manual_ind = new PBString("N");
			}

			IPBValue[] lv_request_out = new IPBValue[] { ls_service_code, ls_request_code, ls_function_code };
			// If request_id matches no row, these three codes keep their default values and are
			// still passed on.
			PBSQL.Select(
				Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
				new DBStatement(
				new string[] { "select service_code,request_code,function_code     from sr_requests    where request_id = ", " " }, 
				new IPBValue[] { ll_request_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), 
				new IPBValue[] { ll_request_id }, 
				lv_request_out, 
				new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }
			, c__traveller.GetCurrentApplication().sqlca);
			ls_service_code = (PBString)lv_request_out[0];
			ls_request_code = (PBString)lv_request_out[1];
			ls_function_code = (PBString)lv_request_out[2];

			if ( PBSystemFunctions.UpperBound((PBAny)notify_input.email_to) > new PBInt(0) ) {
				// The arrays are 1-based. email_name, email_name_code and email_name_type are read
				// at the same position as email_to, so each must be at least as long as email_to.
				for (ll_position = 1; ll_position <= PBSystemFunctions.UpperBound((PBAny)notify_input.email_to); ll_position += 1) {
					ls_email_to = (PBString)((PBArray)notify_input.email_to)[ll_position];
					ls_officer_name = (PBString)((PBArray)notify_input.email_name)[ll_position];
					ls_name_code = (PBString)((PBArray)notify_input.email_name_code)[ll_position];
					ls_email_name_type = (PBString)((PBArray)notify_input.email_name_type)[ll_position];
					// The id is reset on each pass, so a "D" recipient's id does not carry over to
					// the next recipient.
					ll_name_id = PBLong.DefaultValue;
					// For type "D" the name code is taken as a numeric id and the code is cleared.
					// For example, code "1234" gives s_name_id 1234 and s_officer_code "". A null
					// or empty type becomes "O".
					if ( ls_email_name_type == new PBString("D") ) {
						ll_name_id = PBSystemFunctions.Long((PBAny)ls_name_code);
						ls_name_code = new PBString("");
					}
					else {
						if ( PBSystemFunctions.IsNull((PBAny)ls_email_name_type) || ls_email_name_type == new PBString("") ){
							ls_email_name_type = new PBString("O");
						}
					}

					// This runs after the "D" branch, so a null code of any other type is also
					// sent as "".
					if ( PBSystemFunctions.IsNull((PBAny)ls_name_code) ) {
						ls_name_code = new PBString("");
					}

					lstr_st_rs_gen_notify_ret.s_req_id = ll_request_id;
					lstr_st_rs_gen_notify_ret.s_act_id = ll_action_id;
					lstr_st_rs_gen_notify_ret.s_name_id = ll_name_id;
					lstr_st_rs_gen_notify_ret.s_event = new PBString("A");
					lstr_st_rs_gen_notify_ret.s_mode = new PBString("E");
					lstr_st_rs_gen_notify_ret.s_email_addr = ls_email_to;
					lstr_st_rs_gen_notify_ret.s_subject = ls_subject;
					lstr_st_rs_gen_notify_ret.s_msg = ls_body;
					lstr_st_rs_gen_notify_ret.s_officer_code = ls_name_code;
					// s_officer carries the sender chosen above, not the recipient's name.
					lstr_st_rs_gen_notify_ret.s_officer = ls_email_from;
					lstr_st_rs_gen_notify_ret.s_officer_type = ls_email_name_type;
					lstr_st_rs_gen_notify_ret.s_service = ls_service_code;
					lstr_st_rs_gen_notify_ret.s_request = ls_request_code;
					lstr_st_rs_gen_notify_ret.s_function = ls_function_code;
					lstr_st_rs_gen_notify_ret.s_event_officer = ls_user_name;
					((PBArray)lstr_st_rs_gen_notify_ret.s_email_attach)[lstr_st_rs_gen_notify_ret.s_email_attach.Extend(1)] = ls_file_name;
					lstr_st_rs_gen_notify_ret.s_merit_link = ls_merit_link;
					lstr_st_rs_gen_notify_ret.s_manual_ind = ls_manual_ind;
					// The struct is replaced by a clone of the struct the call returns, so the
					// next recipient's call starts from that returned struct.
					lstr_st_rs_gen_notify_ret = PBSystemFunctions.PBClone(c__f_rs_gen_notify.f_rs_gen_notify(lstr_st_rs_gen_notify_ret));
					lb_email_sent = lstr_st_rs_gen_notify_ret.s_email_sent;
					ls_email_msg = lstr_st_rs_gen_notify_ret.s_email_msg;
					// Each recipient appends one space and then either the returned message or
					// "EMAIL not sent". With one success returning "ok" and one failure, the
					// result is "Notification Sent ok EMAIL not sent".
					if ( lb_email_sent == new PBBoolean(true) ) {
						ls_messages += new PBString(" ") + ls_email_msg;
					}
					else {
						ls_messages += new PBString(" ") + new PBString("EMAIL not sent");
					}
				}
			}

			if ( PBSystemFunctions.UpperBound((PBAny)notify_input.sms_mobile_no) > new PBInt(0) ) {
				// sms_name, sms_name_code and sms_name_type are read at the same position as
				// sms_mobile_no, so each must be at least as long as the number list.
				for (ll_position = 1; ll_position <= PBSystemFunctions.UpperBound((PBAny)notify_input.sms_mobile_no); ll_position += 1) {
					ls_mobile_no = (PBString)((PBArray)notify_input.sms_mobile_no)[ll_position];
					ls_officer_name = (PBString)((PBArray)notify_input.sms_name)[ll_position];
					ls_name_code = (PBString)((PBArray)notify_input.sms_name_code)[ll_position];
					ls_email_name_type = (PBString)((PBArray)notify_input.sms_name_type)[ll_position];
					ll_name_id = PBLong.DefaultValue;
					// Unlike the email loop, a null or empty type is not defaulted to "O", and a
					// null name code is passed on unchanged.
					if ( ls_email_name_type == new PBString("D") ) {
						ll_name_id = PBSystemFunctions.Long((PBAny)ls_name_code);
						ls_name_code = new PBString("");
					}

					// Fields not set in this loop, such as email address, subject, service codes,
					// s_officer and link, keep the values left by the last email call. If no email
					// was sent, they keep the struct's defaults.
					lstr_st_rs_gen_notify_ret.s_req_id = ll_request_id;
					lstr_st_rs_gen_notify_ret.s_act_id = ll_action_id;
					lstr_st_rs_gen_notify_ret.s_name_id = ll_name_id;
					lstr_st_rs_gen_notify_ret.s_event = new PBString("X");
					lstr_st_rs_gen_notify_ret.s_mode = new PBString("S");
					lstr_st_rs_gen_notify_ret.s_msg = ls_msg;
					lstr_st_rs_gen_notify_ret.s_officer_code = ls_name_code;
					lstr_st_rs_gen_notify_ret.s_officer_type = ls_email_name_type;
					lstr_st_rs_gen_notify_ret.s_event_officer = ls_user_name;
					lstr_st_rs_gen_notify_ret.s_phone_no = ls_mobile_no;
					lstr_st_rs_gen_notify_ret.s_manual_ind = ls_manual_ind;
					// As in the email loop, the returned struct replaces the shared one before the
					// next number is processed.
					lstr_st_rs_gen_notify_ret = PBSystemFunctions.PBClone(c__f_rs_gen_notify.f_rs_gen_notify(lstr_st_rs_gen_notify_ret));
					lb_sms_sent = lstr_st_rs_gen_notify_ret.s_sms_sent;
					ls_sms_msg = lstr_st_rs_gen_notify_ret.s_sms_msg;
					// The result gets " " plus the returned SMS message, or " SMS not sent".
					if ( lb_sms_sent == new PBBoolean(true) ) {
						ls_messages += new PBString(" ") + ls_sms_msg;
					}
					else {
						ls_messages += new PBString(" ") + new PBString("SMS not sent");
					}
				}
			}

			// Pos returns 0 when "database" does not occur in the login message. Only in that case
			// is sqlca disconnected. If the text is present, the disconnect is skipped.
			ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			if ( ll_pos == new PBInt(0) ) {
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}

		// This returns the login message when validation failed, and otherwise "Notification Sent"
		// followed by one entry per email and per SMS attempted.
		return ls_messages;

		#endregion Statements
	}

	#endregion Public Functions
}
