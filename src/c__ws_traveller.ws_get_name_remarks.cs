/*
 * Builds the remarks list for one request number in a web service call. Once the caller's
 * credentials pass the login check, it reads notification, event and attachment rows for name_id
 * from three tables and appends them, in that order, into one result array. A site setup lookup,
 * keyed by the system type from the application settings, supplies entity and action codes that
 * turn log and event types into sub-type text. One counter runs through all three cursor loops, so
 * each loop continues numbering where the previous one stopped. All queries use the application's
 * sqlca transaction, which is stopped at the end unless the login message contains the text
 * database.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// On a failed login, only ws_status and ws_message are filled. Otherwise request_id and
	/// req_remark_dets are filled, and status and message are left as the result object was
	/// created.
	/// </summary>
	[PBFunction("ws_get_name_remarks", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__request_remarks ws_get_name_remarks(PBString user_id, PBString password, PBLong name_id)
	{
		PBLong l_status = PBLong.DefaultValue;
		// Running count of appended entries, shared by all three cursor loops. At the end it is
		// reused to hold the position of database in the login message.
		PBLong l_count = PBLong.DefaultValue;
		PBLong l_actionid = PBLong.DefaultValue;
		PBLong l_requestid = PBLong.DefaultValue;
		PBString l_message = PBString.DefaultValue;
		PBString l_logtype = PBString.DefaultValue;
		PBString l_responsible = PBString.DefaultValue;
		PBString l_comment = PBString.DefaultValue;
		PBString l_subtype = PBString.DefaultValue;
		PBString l_attachment = PBString.DefaultValue;
		PBString l_entity = PBString.DefaultValue;
		PBString l_action = PBString.DefaultValue;
		PBString l_officer = PBString.DefaultValue;
		PBString l_systemtype = PBString.DefaultValue;
		PBString l_sentby = PBString.DefaultValue;
		PBBoolean l_validated = PBBoolean.DefaultValue;
		PBDateTime l_escalatetime = PBDateTime.DefaultValue;
		c__request_remarks ws_request_info = (c__request_remarks) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_remarks));
		c__login_result str_login = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor curr_request_info = null;
		DBCursor curr_tumour_details = null;
		DBCursor curr_attachment_details = null;
		IPBValue[] l_siteinfo;
		IPBValue[] l_escalate_row;
		IPBValue[] l_event_row;
		IPBValue[] l_attach_row;
		// Credentials are checked before anything else; validated, ws_status and ws_message from
		// that result drive the early return below.
		str_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		l_validated = str_login.validated;
		l_status = str_login.ws_status;
		l_message = str_login.ws_message;
		// An invalid login returns before any query runs, so request_id and the remark list keep
		// their initial values.
		if ((bool) (l_validated == new PBBoolean(false)))
		{
			ws_request_info.ws_status = l_status;
			ws_request_info.ws_message = l_message;
			return ws_request_info;
		}
		ws_request_info.request_id = name_id;

		// The system type is read from section APPLICATION, key SYSTEMTYPE, with S passed as the
		// default; it selects which sr_site_setup row is used.
		l_systemtype = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));
		// The select writes its three columns back into this array, which is why the values are
		// read from l_siteinfo afterwards rather than from the locals.
		l_siteinfo = new IPBValue[3] {l_entity, l_action, l_officer};
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] {
				"select t_entity,t_actn,t_officer " +
				"    from sr_site_setup " +
				"   where system_code = ",
				" "
			}, new IPBValue[1] {l_systemtype}), new DBOutputVarInfo[3] {
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false)
			}), new IPBValue[1] {l_systemtype}, l_siteinfo, new PBDataType[3] { 
			    PBDataType.String, 
			    PBDataType.String, 
			    PBDataType.String 
			}, c__traveller.GetCurrentApplication().sqlca);
		l_entity = (PBString) l_siteinfo[0];
		l_action = (PBString) l_siteinfo[1];
		l_officer = (PBString) l_siteinfo[2];
		// Null entity or action codes become empty strings, so f_rs_get_notify_type always
		// receives non-null codes in every loop below.
		if ((bool) PBSystemFunctions.IsNull((PBAny) l_entity))
		{
			l_entity = new PBString("");
		}
		if ((bool) PBSystemFunctions.IsNull((PBAny) l_action))
		{
			l_action = new PBString("");
		}
		// Notification rows come from sr_escalate_log for this request.
		curr_request_info = new DBCursor("__DBVARPrefix_c2", new string[3] {
				"   SELECT action_id,escalate_time,log_type,responsible_code,comments,sender_code " +
				"   FROM sr_escalate_log " +
				"   where request_id = ",
				" and action_id = ",
				" "
			}, new IPBValue[2] {name_id, name_id}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curr_request_info);
		// A fetch always runs at least once. The loop stops at the first non-zero SQLCode, whether
		// end of data or an error, so an empty result appends nothing.
		do
		{
			// The row array is rebuilt from the locals before each fetch, and the fetched values
			// are copied back into the locals after it.
			l_escalate_row = new IPBValue[6] {l_actionid, l_escalatetime, l_logtype, l_responsible, l_comment, l_sentby};
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curr_request_info, new DBStatement(new DBOutputVarInfo[6] {
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false)
			}, DBFetchDirection.Next), new PBDataType[6] { 
			    PBDataType.Long, 
			    PBDataType.DateTime, 
			    PBDataType.String, 
			    PBDataType.String, 
			    PBDataType.String, 
			    PBDataType.String 
			}, l_escalate_row);
			l_actionid = (PBLong) l_escalate_row[0];
			l_escalatetime = (PBDateTime) l_escalate_row[1];
			l_logtype = (PBString) l_escalate_row[2];
			l_responsible = (PBString) l_escalate_row[3];
			l_comment = (PBString) l_escalate_row[4];
			l_sentby = (PBString) l_escalate_row[5];
			// Only a successful fetch is stored. note_type is fixed to Notification, sub_type is
			// the log type translated with the site codes, and comments are Base64 encoded.
			if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
			{
				// The counter advances before the writes, so entries start at 1, and every field
				// write addresses entry l_count through Extend. For example, two log rows give
				// entries 1 and 2, and the event loop then starts at 3.
				l_count++;
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).action_id = l_actionid;
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).note_type = new PBString("Notification");
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).note_datetime = l_escalatetime;
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).sub_type = c__f_rs_get_notify_type.f_rs_get_notify_type(l_logtype, l_entity, l_action);
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).officer = l_responsible;
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).comment = c__f_encode_base64_string.f_encode_base64_string(l_comment);
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).sent_by = l_sentby;
			}
		} while ((bool) !(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0)));
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curr_request_info);

		// Event rows match key_id to name_id with key_class N. Columns map by position: key_class
		// goes to l_subtype, event_type to l_logtype, and event_desc to l_comment.
		curr_tumour_details = new DBCursor("__DBVARPrefix_c3", new string[2] {
				"   SELECT key_id,key_class,event_datetime,event_type,responsible_code,event_desc " +
				"   FROM sr_event_det " +
				"   where (key_id = ",
				" and key_class = 'N')"
			}, new IPBValue[1] {name_id}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curr_tumour_details);
		do
		{
			l_event_row = new IPBValue[6] {l_requestid, l_subtype, l_escalatetime, l_logtype, l_responsible, l_comment};
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curr_tumour_details, new DBStatement(new DBOutputVarInfo[6] {
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false)
			}, DBFetchDirection.Next), new PBDataType[6] { 
			    PBDataType.Long, 
			    PBDataType.String, 
			    PBDataType.DateTime, 
			    PBDataType.String, 
			    PBDataType.String, 
			    PBDataType.String 
			}, l_event_row);
			l_requestid = (PBLong) l_event_row[0];
			l_subtype = (PBString) l_event_row[1];
			l_escalatetime = (PBDateTime) l_event_row[2];
			l_logtype = (PBString) l_event_row[3];
			l_responsible = (PBString) l_event_row[4];
			l_comment = (PBString) l_event_row[5];
			if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
			{
				// Counting continues from the notification loop, so event entries follow the
				// notification entries.
				l_count++;
				// action_id is written from key_id only when the second column is not R; otherwise
				// this loop leaves that entry's action_id unset.
				if ((bool) (l_subtype != new PBString("R")))
				{
					((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).action_id = l_requestid;
				}
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).note_type = new PBString("Event");
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).note_datetime = l_escalatetime;
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).sub_type = c__f_rs_get_notify_type.f_rs_get_notify_type(l_logtype, l_entity, l_action);
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).officer = l_responsible;
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).comment = c__f_encode_base64_string.f_encode_base64_string(l_comment);
			}
		} while ((bool) !(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0)));
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curr_tumour_details);

		// Attachment rows are read newest first, by note_time and then note_date descending, and
		// appended after the event entries.
		curr_attachment_details = new DBCursor("__DBVARPrefix_c4", new string[3] {
				"   SELECT action_id,note_code,note_time,note_desc,doc_name,officer_code " +
				"   FROM sr_new_attach " +
				"   WHERE (sr_new_attach.request_id = ",
				" and sr_new_attach.action_id = ",
				") " +
				"  ORDER BY note_time DESC,note_date DESC "
			}, new IPBValue[2] {name_id, name_id}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curr_attachment_details);
		do
		{
			l_attach_row = new IPBValue[6] {l_requestid, l_subtype, l_escalatetime, l_comment, l_attachment, l_responsible};
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curr_attachment_details, new DBStatement(new DBOutputVarInfo[6] {
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false)
			}, DBFetchDirection.Next), new PBDataType[6] { 
			    PBDataType.Long, 
			    PBDataType.String, 
			    PBDataType.DateTime, 
			    PBDataType.String, 
			    PBDataType.String, 
			    PBDataType.String 
			}, l_attach_row);
			l_requestid = (PBLong) l_attach_row[0];
			l_subtype = (PBString) l_attach_row[1];
			l_escalatetime = (PBDateTime) l_attach_row[2];
			l_comment = (PBString) l_attach_row[3];
			l_attachment = (PBString) l_attach_row[4];
			l_responsible = (PBString) l_attach_row[5];
			if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
			{
				// Unlike the other loops, the note code is stored in sub_type without translation.
				// The Base64 text goes to description rather than comment, and doc_name goes to
				// attachment.
				l_count++;
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).action_id = l_requestid;
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).note_type = new PBString("Attachment");
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).note_datetime = l_escalatetime;
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).sub_type = l_subtype;
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).officer = l_responsible;
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).description = c__f_encode_base64_string.f_encode_base64_string(l_comment);
				((c__request_remark_details) ((PBArray) ws_request_info.req_remark_dets)[ws_request_info.req_remark_dets.Extend((int) l_count)]).attachment = l_attachment;
			}
		} while ((bool) !(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0)));
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, curr_attachment_details);

		// Pos returns the 1-based position of database in the login message, or 0 when the text is
		// absent. For example, a message without that text gives 0 and the shared transaction is
		// stopped.
		l_count = PBSystemFunctions.Pos(l_message, new PBString("database"));
		if ((bool) (l_count == (PBLong) new PBInt(0)))
		{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// The result is returned even if a fetch failed part way, holding the entries appended
		// before that fetch.
		return ws_request_info;
	}
}
