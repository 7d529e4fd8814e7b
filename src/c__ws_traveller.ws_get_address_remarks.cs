/*
 * Builds the remark list for one address request as a web-service result after checking the
 * caller's login. A failed login returns an object carrying only the login status and message.
 * Otherwise it reads the site setup for the configured system type, then walks two cursors in
 * turn, events first and attachments second. Both cursors append to one detail array through a
 * single shared running count. When the login message does not mention "database", the shared
 * transaction is stopped before the result is returned.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject
{
	[PBFunction("ws_get_address_remarks", PBModifier.None, PBFunctionType.Function)]
	public virtual c__request_remarks ws_get_address_remarks(PBString user_id, PBString password, PBLong address_id)
	{
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_action_id = PBLong.DefaultValue;
		PBLong count = PBLong.DefaultValue;
		PBString ls_post = PBString.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_key_code = PBString.DefaultValue;
		PBString ls_note_code = PBString.DefaultValue;
		PBString ls_responsible = PBString.DefaultValue;
		PBString ls_description = PBString.DefaultValue;
		PBString ls_entity = PBString.DefaultValue;
		PBString ls_action_type = PBString.DefaultValue;
		PBString ls_doc_name = PBString.DefaultValue;
		PBString ls_system_code = PBString.DefaultValue;
		PBBoolean valid_user = PBBoolean.DefaultValue;
		PBDateTime ldt_doc_datetime = PBDateTime.DefaultValue;
		c__request_remarks empty_details = (c__request_remarks) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_remarks));
		c__login_result login_details = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		Sybase.PowerBuilder.DB.DBCursor csr1 = null;
		Sybase.PowerBuilder.DB.DBCursor csr2 = null;

		// The login check result is cloned, and its flag, status and message drive the branch
		// below. ls_post is filled here and read nowhere else in this method.
		login_details = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		valid_user = login_details.validated;
		ll_status = login_details.ws_status;
		ls_post = PBSystemFunctions.String(address_id);
		ls_message = login_details.ws_message;
		IPBValue[] site_values, event_values, attach_values;
		// On a failed login, request_id and the detail array are left untouched. On success the
		// reverse holds: ws_status and ws_message are never set on the returned object.
		if ((bool) (valid_user == new PBBoolean(false)))
		{
			empty_details.ws_status = ll_status;
			empty_details.ws_message  = ls_message;
		}
		else
		{
			empty_details.request_id = address_id;
			// The system code chooses the sr_site_setup row that the select below reads. It comes
			// from the INI helper, called with "APPLICATION", "SYSTEMTYPE" and "S".
			ls_system_code = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));
			// The select writes its three columns into this array, and they are copied back into
			// the locals just after the call. Entity and action type later feed the event sub-type
			// lookup.
			site_values = new IPBValue[]{ls_entity, ls_action_type, ls_responsible};
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{
				"select t_entity,t_actn,t_officer     from sr_site_setup    where system_code = ",
				" "}, new IPBValue[]{ls_system_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ls_system_code}, site_values, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_entity = (PBString) site_values[0];
			ls_action_type = (PBString) site_values[1];
			ls_responsible = (PBString) site_values[2];

			// Reads event rows whose key_id equals the address id and whose key_class is 'P'.
			csr1 = new DBCursor("__DBVARPrefix_c1", new string[]{
				"select key_id,key_class,event_datetime,event_type,responsible_code,event_desc    from sr_event_det    where (key_id = ",
				" and key_class = 'P')"}, new IPBValue[]{address_id}, c__traveller.GetCurrentApplication().sqlca);

			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, csr1);

			// Fetches one row per pass and stops on the first non-zero SQLCode, which means no
			// more rows or an error. The last fetch still copies its values into the locals, but
			// the zero-code check keeps that row out of the result.
			do
			{
				// The output array is rebuilt on every pass so the fetch has fresh slots, which
				// are then copied back into the typed locals.
				event_values = new IPBValue[]{ll_action_id, ls_key_code, ldt_doc_datetime, ls_note_code, ls_responsible, ls_description};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, csr1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String}, event_values);
				ll_action_id = (PBLong) event_values[0];
				ls_key_code = (PBString) event_values[1];
				ldt_doc_datetime = (PBDateTime) event_values[2];
				ls_note_code = (PBString) event_values[3];
				ls_responsible = (PBString) event_values[4];
				ls_description = (PBString) event_values[5];
				if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
				{
					// count is the 1-based slot for this row, and Extend(count) picks that slot
					// for each field assignment. For events, sub_type is resolved from the note
					// code plus the site's entity and action type, and the description is stored
					// base64-encoded in comment.
					count++;
					// Rows whose key code is "R" get no action_id, so that field keeps its default
					// value.
					if ((bool) (ls_key_code != new PBString("R")))
					{
						((c__request_remark_details) ((PBArray) empty_details.req_remark_dets)[empty_details.req_remark_dets.Extend((int) count)]).action_id = ll_action_id;
					}
					((c__request_remark_details) ((PBArray) empty_details.req_remark_dets)[empty_details.req_remark_dets.Extend((int) count)]).note_type = new PBString("Event");
					((c__request_remark_details) ((PBArray) empty_details.req_remark_dets)[empty_details.req_remark_dets.Extend((int) count)]).note_datetime = ldt_doc_datetime;
					((c__request_remark_details) ((PBArray) empty_details.req_remark_dets)[empty_details.req_remark_dets.Extend((int) count)]).sub_type = c__f_rs_get_notify_type.f_rs_get_notify_type(ls_note_code, ls_entity, ls_action_type);
					((c__request_remark_details) ((PBArray) empty_details.req_remark_dets)[empty_details.req_remark_dets.Extend((int) count)]).comment = c__f_encode_base64_string.f_encode_base64_string(ls_description);
				}
			} while ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)));

			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, csr1);

			// Binds address_id twice, to both request_id and action_id. Rows come newest first by
			// note_time, then by note_date.
			csr2 = new DBCursor("__DBVARPrefix_c2", new string[]{
				"select action_id,note_code,note_time,note_desc,doc_name,officer_code    from sr_new_attach    where (sr_new_attach.request_id = ",
				" and sr_new_attach.action_id = ",
				")   order by note_time desc,note_date desc "}, new IPBValue[]{address_id, address_id}, c__traveller.GetCurrentApplication().sqlca);

			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, csr2);

			// count is not reset after the event loop, so attachments follow the events. For
			// example, with three events the first attachment lands at slot 4.
			do
			{
				attach_values = new IPBValue[]{ll_action_id, ls_note_code, ldt_doc_datetime, ls_description, ls_doc_name, ls_responsible};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, csr2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String}, attach_values);
				ll_action_id = (PBLong) attach_values[0];
				ls_note_code = (PBString) attach_values[1];
				ldt_doc_datetime = (PBDateTime) attach_values[2];
				ls_description = (PBString) attach_values[3];
				ls_doc_name = (PBString) attach_values[4];
				ls_responsible = (PBString) attach_values[5];
				if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
				{
					// Attachment entries store the raw note code as sub_type. They also fill
					// officer and attachment, and put the base64-encoded text in description, not
					// in comment.
					count++;
					((c__request_remark_details) ((PBArray) empty_details.req_remark_dets)[empty_details.req_remark_dets.Extend((int) count)]).action_id = ll_action_id;
					((c__request_remark_details) ((PBArray) empty_details.req_remark_dets)[empty_details.req_remark_dets.Extend((int) count)]).note_type = new PBString("Attachment");
					((c__request_remark_details) ((PBArray) empty_details.req_remark_dets)[empty_details.req_remark_dets.Extend((int) count)]).note_datetime = ldt_doc_datetime;
					((c__request_remark_details) ((PBArray) empty_details.req_remark_dets)[empty_details.req_remark_dets.Extend((int) count)]).sub_type = ls_note_code;
					((c__request_remark_details) ((PBArray) empty_details.req_remark_dets)[empty_details.req_remark_dets.Extend((int) count)]).officer = ls_responsible;
					((c__request_remark_details) ((PBArray) empty_details.req_remark_dets)[empty_details.req_remark_dets.Extend((int) count)]).description = c__f_encode_base64_string.f_encode_base64_string(ls_description);
					((c__request_remark_details) ((PBArray) empty_details.req_remark_dets)[empty_details.req_remark_dets.Extend((int) count)]).attachment = ls_doc_name;
				}
			} while ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)));

			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, csr2);

			// count is reused here for the position of "database" in the login message; Pos
			// returns 0 when the text is absent.
			count = PBSystemFunctions.Pos(ls_message, new PBString("database"));
			if ((bool) (count == (PBLong) new PBInt(0)))
			{
				// Stop runs on the shared application transaction, so any later use of sqlca in
				// this session finds it stopped.
				Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// A failed login and a successful one both come back through this same object, told apart
		// by which fields were filled.
		return empty_details;
	}
}
