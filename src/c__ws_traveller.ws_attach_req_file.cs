/*
 * Exposes two web-service functions that each first check the caller's credentials through
 * f_check_login and skip their main work when validation fails. One records a file attachment on a
 * request: it looks up the caller's responsible code, then inserts a row in a manual transaction
 * on the application's shared sqlca. The other passes a document unlink to the document-management
 * provider named in an ini setting. After a confirmed unlink it writes an event entry and an audit
 * entry. Each then disconnects sqlca unless the login message mentions "database"; in the attach
 * function this check runs only for validated callers.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject
{

    /// <summary>
    /// Returns the login message when credentials fail, or "Failed - Attach file to request" plus
    /// the database error text when the insert fails. Otherwise it returns the unset default
    /// string.
    /// </summary>
    [PBFunctionAttribute("ws_attach_req_file", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString ws_attach_req_file(PBString user_id, PBString password, PBLong request_id, PBString filename, PBString description)
	{
		PBLong li_status = PBLong.DefaultValue;
		PBLong li_dbhandle = PBLong.DefaultValue;
		PBLong li_chars = PBLong.DefaultValue;
		PBString ls_value = PBString.DefaultValue;
		PBString ls_result = PBString.DefaultValue;
		PBString ls_sqlerrtext = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBDate ld_today = PBDate.DefaultValue;
		PBTime lt_begin_time = PBTime.DefaultValue;
		PBTime lt_end_time = PBTime.DefaultValue;
		PBDateTime ld_message_date = PBDateTime.DefaultValue;
		PBDateTime ld_message_date_time = PBDateTime.DefaultValue;
		c__login_result luo_login_result = (c__login_result) ((IPBSession) PBSession.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// ------------------------------------------------------
		//  Procedure: 		ws_attach_req_file
		//
		//  Description:	Record a file attached to a request.
		// * * ---------------------------------------------------

		luo_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = luo_login_result.validated;
		li_status = luo_login_result.ws_status;
		ls_value = luo_login_result.ws_message;
		// A failed login returns the login message as it is and skips the lookup, the insert and
		// the disconnect check below.
		if ((bool) (lb_validated == new PBBoolean(false)))
		{
			ls_result = ls_value;
		}
		else
		{
			IPBValue[] lv_outputs = new IPBValue[1] {
					ls_responsible_code};
			// Matches user_id case-insensitively, so "ABC" and "abc" find the same sr_responsible
			// row; the single selected column is written to lv_outputs[0].
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]{"select responsible_code " +
					"    from sr_responsible " +
					"   where upper (user_id)= upper (", ")"}, new IPBValue[1] {
					user_id}), new DBOutputVarInfo[1] {
					new DBOutputVarInfo(false)}), new IPBValue[1] {
					user_id}, lv_outputs, new PBDataType[1] {
					PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_responsible_code = (PBString) lv_outputs[0];

			// Autocommit is turned off so the insert stays pending until the explicit commit or
			// rollback chosen by SQLCode.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			ld_today = PBSystemFunctions.Today();
			lt_begin_time = PBSystemFunctions.Now();
			lt_end_time = lt_begin_time;
			// note_date gets today's date at midnight, while note_time carries today's date with
			// the current time; at 14:05:10 these are today 00:00:00 and today 14:05:10.
			ld_message_date = PBSystemFunctions.DateTime(ld_today);
			ld_message_date_time = PBSystemFunctions.DateTime(ld_today, lt_begin_time);
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			// action_id is fixed at 0 and note_code at the literal TRAVELLER. The seven values
			// fill the gaps between the eight SQL fragments in order, so any change to the column
			// list must keep both arrays aligned.
			PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[8]{"insert INTO sr_new_attach " +
					"   (request_id, " +
					"  action_id, " +
					"  note_code, " +
					"  note_date, " +
					"  note_time, " +
					"  note_desc, " +
					"  doc_name, " +
					"  officer_code) " +
					"  VALUES (", ",   ",
					",   'TRAVELLER',   ", ",   ", ",   ", ",   ", ",   ", ")"}, new IPBValue[7] {
					request_id, new PBLong(0), ld_message_date, ld_message_date_time, description, filename, ls_responsible_code}), 
				new IPBValue[7] {
					request_id, new PBLong(0), ld_message_date, ld_message_date_time, description, filename, ls_responsible_code}, c__traveller.GetCurrentApplication().sqlca);

			// SQLCode is 0 when the insert succeeded; any other value, such as -1 for an error,
			// takes the rollback path.
			li_dbhandle = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			if ((bool) (li_dbhandle == new PBLong(0)))
			{
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				lt_end_time = lt_begin_time;
			}
			else
			{
				// The error text is captured before Rollback runs another statement on the same
				// sqlca.
				ls_sqlerrtext = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				ls_result = "Failed - Attach file to request " + ls_sqlerrtext;
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}

			// Pos returns 0 when the login message does not contain "database", and then sqlca is
			// disconnected; a message that mentions the database leaves the connection open.
			li_chars = PBSystemFunctions.Pos(ls_value, "database");

			if ((bool) (li_chars == new PBLong(0)))
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		return ls_result; 
	}

    /// <summary>
    /// Returns luo_results on every path. It holds the login status and message for bad
    /// credentials, the chosen provider's result, or status 0 with "Integration not enabled" when
    /// no known provider is configured.
    /// </summary>
    [PBFunctionAttribute("ws_edms_unlink_document", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result ws_edms_unlink_document(PBString user_id, PBString password, PBString request_id, PBString doc_id)
	{
		PBLong li_status = PBLong.DefaultValue;
		PBLong li_chars = PBLong.DefaultValue;
		PBString ls_result = PBString.DefaultValue;
		PBString ls_value = PBString.DefaultValue;
		PBString ls_in_use = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		c__ws_result luo_results = (c__ws_result) ((IPBSession) PBSession.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__login_result luo_login_result = (c__login_result) ((IPBSession) PBSession.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__nvo_dorsarix lnvo_dorsarix = null;
		c__nvo_trim lnvo_trim = null;
		c__nvo_dataworks lnvo_dataworks = null;
		c__nvo_objective lnvo_objective = null;
		c__nvo_ecm lnvo_ecm = null;
		c__st_rs_event_ret lstr_event_ret = (c__st_rs_event_ret) ((IPBSession) PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
		// ---------------------------------------------------------------------------------------------------
		//  Function: 		ws_edms_unlink_document
		//
		//  Description:	Unlink the Request Number specified from and External EDMS   
		// * * ---------------------------------------------------
		luo_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = luo_login_result.validated;
		li_status = luo_login_result.ws_status;
		ls_result = luo_login_result.ws_message;
		// Check User has provided valid credentials
		if ((bool) (lb_validated == new PBBoolean(false)))
		{
			luo_results.ws_status = li_status;
			luo_results.ws_message = ls_result;
		}
		else
		{
			ls_in_use = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("InUse"), new PBString("N"));
			// The DocMgmt/System ini value picks the provider and defaults to "None". The
			// comparisons below are exact and case-sensitive, so a value such as "ecm" falls
			// through to the not-enabled branch.
			ls_value = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("System"), new PBString("None"));

			// Check if Document integration is in use

			if ((bool) (ls_value == new PBString("DorsaRix")))
			{
				lnvo_dorsarix = (c__nvo_dorsarix) base.CreateInstance(typeof(c__nvo_dorsarix));
				luo_results = PBSystemFunctions.PBClone(lnvo_dorsarix.of_unlink_document(user_id, request_id, doc_id));
			}
			else if ((bool) (ls_value == new PBString("TrimContext6")))
			{
				lnvo_trim = (c__nvo_trim) base.CreateInstance(typeof(c__nvo_trim));
				luo_results = PBSystemFunctions.PBClone(lnvo_trim.of_unlink_document(user_id, request_id, doc_id));
			}
			else if ((bool) (ls_value == new PBString("Dataworks")))
			{
				lnvo_dataworks = (c__nvo_dataworks) base.CreateInstance(typeof(c__nvo_dataworks));
				luo_results = PBSystemFunctions.PBClone(lnvo_dataworks.of_unlink_document(user_id, request_id, doc_id));
			}
			else if ((bool) (ls_value == new PBString("ECM")))
			{
				lnvo_ecm = (c__nvo_ecm) base.CreateInstance(typeof(c__nvo_ecm));
				luo_results = PBSystemFunctions.PBClone(lnvo_ecm.of_unlink_document(user_id, request_id, doc_id));
			}
			else if ((bool) (ls_value == new PBString("Objective")))
			{
				lnvo_objective = (c__nvo_objective) base.CreateInstance(typeof(c__nvo_objective));
				luo_results = PBSystemFunctions.PBClone(lnvo_objective.of_unlink_document(user_id, request_id, doc_id));
			}
			else
			{
				// Status 0 here does not lead to the event and audit writes, because this message
				// differs from the unlink confirmation text.
				luo_results.ws_message = new PBString("Integration not enabled");
				luo_results.ws_status = new PBLong(0);
			}

			// Entries are written only when the status is 0 and the upper-cased message equals
			// DOCUMENT UNLINKED FROM REQUEST, so the casing of the provider's message does not
			// matter.
			if ((bool) (luo_results.ws_status == new PBLong(0) & PBSystemFunctions.Upper(luo_results.ws_message) == new PBString("DOCUMENT UNLINKED FROM REQUEST")))
			{
				// The string request_id is turned into a long and then a decimal key. For request
				// "1234" the key is 1234 and the description reads "Unlink Document <doc_id> from
				// Request 1234".
				lstr_event_ret.s_key_id.AssignFrom((PBDecimal) PBSystemFunctions.Long(request_id));
				lstr_event_ret.s_class = "R";
				lstr_event_ret.s_type = "Document";
				lstr_event_ret.s_desc = "Unlink Document " + doc_id + " from Request " + PBSystemFunctions.String(request_id);
				c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_event_ret);
				// The audit entry uses action code "D", the request number as the key and
				// "Document " plus doc_id as the detail.
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "REQUEST", "DOCUMENT", "DOCUMENT", "D", PBSystemFunctions.String(request_id), "Document " + doc_id, "");
			}
		}

		// Unlike in the attach function, this check also runs after a failed login. It tests the
		// login message, not the provider's result message.
		li_chars = PBSystemFunctions.Pos(ls_result, "database");

		if ((bool) (li_chars == new PBLong(0)))
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return luo_results; 
	}
}
