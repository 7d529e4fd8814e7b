/*
 * Builds the full remark history of one request for a web-service caller. It first checks the
 * supplied credentials, then checks the caller's data security group against the request, and only
 * then reads four tables through cursors. Every row is flattened into a single array of remark
 * details. Comments, notifications, events and attachments are appended in that order, and one
 * running counter is shared across all four loops so later entries follow earlier ones. Free text
 * is base64-encoded before it is stored, and notification and event codes are translated using
 * site setup values read at the start.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_request : PBNonVisualObject {
	/// <summary>
	/// Always returns the freshly created remarks object. On a login or security failure it carries
	/// only status and message; otherwise it carries the request id and the detail array, and its
	/// status and message are left as the new instance has them.
	/// </summary>
	[PBFunction("ws_get_request_remarks", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__request_remarks ws_get_request_remarks(PBString user_id, PBString password, PBLong request_id) {
		// Shared by all four fetch loops and never reset between them. It starts at the long
		// default of zero and is incremented before each entry is written, so detail positions run
		// 1, 2, 3 and onward across cursors. For example, two comments followed by one event fill
		// positions 1, 2 and 3.
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_day = PBLong.DefaultValue;
		PBLong ll_action_id = PBLong.DefaultValue;
		PBString lstr_key_type = PBString.DefaultValue;
		PBString lstr_message = PBString.DefaultValue;
		PBString lstr_responsible_code = PBString.DefaultValue;
		PBString lstr_comments = PBString.DefaultValue;
		PBString lstr_key_code = PBString.DefaultValue;
		PBString lstr_key_class = PBString.DefaultValue;
		PBString lstr_event_type = PBString.DefaultValue;
		PBString lstr_event_desc = PBString.DefaultValue;
		PBString lstr_sender_code = PBString.DefaultValue;
		PBString lstr_note_code = PBString.DefaultValue;
		PBString lstr_note_desc = PBString.DefaultValue;
		PBString lstr_doc_name = PBString.DefaultValue;
		PBString lstr_officer_code = PBString.DefaultValue;
		PBString lstr_t_type = PBString.DefaultValue;
		PBString lstr_t_actn = PBString.DefaultValue;
		PBString lstr_t_officer = PBString.DefaultValue;
		PBString lstr_system_type = PBString.DefaultValue;
		// Text form of the request id, needed because sr_comments keys are matched and compared as
		// strings, not as numbers.
		PBString lstr_request_id = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBDateTime ldtm_date_time = PBDateTime.DefaultValue;
		c__request_remarks lstr_request_remarks = (c__request_remarks)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__request_remarks));
		c__login_result lstr_check;
		DBCursor cursor_1 = default(DBCursor);
		DBCursor cursor_2 = default(DBCursor);
		DBCursor cursor_3 = default(DBCursor);
		DBCursor cursor_4 = default(DBCursor);

		// The login result is cloned, and its validated flag, status, message and data group drive
		// every later branch.
		lstr_check = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = lstr_check.validated;
		ll_status = lstr_check.ws_status;
		lstr_request_id = PBSystemFunctions.String(request_id);
		lstr_message = lstr_check.ws_message;
		// When login fails, the login status and message are copied into the result and nothing
		// else is read. The database-message check further down is also skipped on this path.
		if (lb_validated == new PBBoolean(false))
		{
			lstr_request_remarks.ws_status = ll_status;
			lstr_request_remarks.ws_message = lstr_message;
		}
		else
		{
			// The security-group check decides between reading the remarks and returning the
			// "Inadequate Data Security" message.
			if (c__f_chk_data_secgroup.f_chk_data_secgroup(request_id, lstr_check.data_group) == new PBBoolean(true))
			{
				lstr_request_remarks.request_id = request_id;
				// The system type selects which sr_site_setup row is read. If the INI entry
				// APPLICATION/SYSTEMTYPE is absent, "S" is used.
				lstr_system_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));
				// The output array is seeded with the current variables. The selected columns are
				// read back from it by position, so the order here must match the column order in
				// the select.
				IPBValue[] select_values = new IPBValue[] {lstr_t_type
, lstr_t_actn
, lstr_t_officer};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new [] {"select t_entity,t_actn,t_officer " +
					"    from sr_site_setup    where system_code = "
, " "}, new IPBValue[] {lstr_system_type}), new [] {new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)}), new IPBValue[] {lstr_system_type}, select_values, new [] {PBDataType.String
, PBDataType.String
, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				lstr_t_type = (PBString)select_values[0];
				lstr_t_actn = (PBString)select_values[1];
				lstr_t_officer = (PBString)select_values[2];
				// Nulls become empty strings so that the notify-type translation used for
				// notifications and events receives text in both arguments.
				if (PBSystemFunctions.IsNull(lstr_t_type))
				{
					lstr_t_type = new PBString("");
				}
				if (PBSystemFunctions.IsNull(lstr_t_actn))
				{
					lstr_t_actn = new PBString("");
				}
				// Selects comments written against the request itself (class R, keyed by the
				// request id as text). It also selects comments on any action assigned to the
				// request (classes A or Y), matched by converting each action_id to char.
				cursor_1 = new DBCursor("__DBVARPrefix_c1", new [] {"   SELECT key_code,key_time,key_type,responsible_code,comment_txt  " +
	"  FROM sr_comments    where (key_code = "
, " and key_class = 'R')" +
	"or (key_code in (Select convert (char,action_id)from sr_assigned_to where request_id = "
, ")" +
	"and key_class in ('A','Y'))"}, new IPBValue[] {lstr_request_id
, request_id}, c__traveller.GetCurrentApplication().sqlca);
				if (cursor_1 == null)
				{
					cursor_1 = new DBCursor("__DBVARPrefix_c1", new [] {"   SELECT key_code,key_time,key_type,responsible_code,comment_txt  " +
	"  FROM sr_comments    where (key_code = "
, " and key_class = 'R')" +
	"or (key_code in (Select convert (char,action_id)from sr_assigned_to where request_id = "
, ")" +
	"and key_class in ('A','Y'))"}, new IPBValue[] {lstr_request_id
, request_id}, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_1);
				// Each pass fetches first and then tests SQLCode. A row is stored only when the
				// code is zero, and the first nonzero code, whether end of rows or an error, ends
				// the loop. An empty result set therefore adds no entries.
				do
				{
					// The fetch array is rebuilt on each pass from the current variables, and the
					// five values are read back by position after the fetch.
					IPBValue[] fetch_values = new IPBValue[] {lstr_key_code
, ldtm_date_time
, lstr_key_type
, lstr_responsible_code
, lstr_comments};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_1, new DBStatement(new [] {new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)}, DBFetchDirection.Next), new [] {PBDataType.String
, PBDataType.DateTime
, PBDataType.String
, PBDataType.String
, PBDataType.String}, fetch_values);
					lstr_key_code = (PBString)fetch_values[0];
					ldtm_date_time = (PBDateTime)fetch_values[1];
					lstr_key_type = (PBString)fetch_values[2];
					lstr_responsible_code = (PBString)fetch_values[3];
					lstr_comments = (PBString)fetch_values[4];
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
					{
						// The counter is raised before any field is set, so every assignment below
						// in this block writes to the same new detail entry.
						ll_count++;
						// A key that differs from the request id's text is an action key, so it is
						// parsed as the action id. A matching key marks a request-level comment
						// with action id 0. For request 42, key "42" gives 0 and key "105" gives
						// 105.
						if (lstr_key_code != lstr_request_id)
						{
							((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).action_id = PBSystemFunctions.Long(lstr_key_code);
						}
						else
						{
							((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).action_id = new PBInt(0);
						}
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).note_type = new PBString("Comment");
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).note_datetime = ldtm_date_time;
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).sub_type = lstr_key_type;
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).officer = lstr_responsible_code;
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).comment = c__f_encode_base64_string.f_encode_base64_string(lstr_comments);
					}
				} while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
				// Each cursor is closed before the next one opens. The loops reuse the same date,
				// type, officer and comment variables, so entries are built one cursor at a time.
				PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_1);
				// Reads escalation-log rows for the request itself or for any of its assigned
				// actions. Here action_id comes back as a long and is stored as-is, without the
				// request-level zero rule.
				cursor_2 = new DBCursor("__DBVARPrefix_c2", new [] {"   SELECT action_id,escalate_time,log_type,responsible_code,comments,sender_code " +
	"   FROM sr_escalate_log    where request_id = "
, " or (action_id in (select action_id from sr_assigned_to where request_id = "
, "))"}, new IPBValue[] {request_id
, request_id}, c__traveller.GetCurrentApplication().sqlca);
				if (cursor_2 == null)
				{
					cursor_2 = new DBCursor("__DBVARPrefix_c2", new [] {"   SELECT action_id,escalate_time,log_type,responsible_code,comments,sender_code " +
	"   FROM sr_escalate_log    where request_id = "
, " or (action_id in (select action_id from sr_assigned_to where request_id = "
, "))"}, new IPBValue[] {request_id
, request_id}, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_2);
				do
				{
					IPBValue[] fetch_values = new IPBValue[] {ll_action_id
, ldtm_date_time
, lstr_key_type
, lstr_responsible_code
, lstr_comments
, lstr_sender_code};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_2, new DBStatement(new [] {new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)}, DBFetchDirection.Next), new [] {PBDataType.Long
, PBDataType.DateTime
, PBDataType.String
, PBDataType.String
, PBDataType.String
, PBDataType.String}, fetch_values);
					ll_action_id = (PBLong)fetch_values[0];
					ldtm_date_time = (PBDateTime)fetch_values[1];
					lstr_key_type = (PBString)fetch_values[2];
					lstr_responsible_code = (PBString)fetch_values[3];
					lstr_comments = (PBString)fetch_values[4];
					lstr_sender_code = (PBString)fetch_values[5];
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
					{
						// Notifications are the only entries given a sent_by value. Their raw log
						// type is passed through the notify-type translation together with the two
						// site setup values.
						ll_count++;
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).action_id = ll_action_id;
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).note_type = new PBString("Notification");
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).note_datetime = ldtm_date_time;
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).sub_type = c__f_rs_get_notify_type.f_rs_get_notify_type(lstr_key_type, lstr_t_type, lstr_t_actn);
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).officer = lstr_responsible_code;
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).comment = c__f_encode_base64_string.f_encode_base64_string(lstr_comments);
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).sent_by = lstr_sender_code;
					}
				} while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
				PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_2);
				// Reads event details for the request (class R) or for its assigned actions (class
				// A). The key class is fetched alongside the key so the loop can tell the two
				// apart.
				cursor_3 = new DBCursor("__DBVARPrefix_c3", new [] {"   SELECT key_id,key_class,event_datetime,event_type,responsible_code,event_desc    FROM" +
	" sr_event_det    where (key_id = "
, " and key_class = 'R')" +
	"or (key_id in (select action_id from sr_assigned_to where request_id = "
, ")" +
	"and key_class = 'A')"}, new IPBValue[] {request_id
, request_id}, c__traveller.GetCurrentApplication().sqlca);
				if (cursor_3 == null)
				{
					cursor_3 = new DBCursor("__DBVARPrefix_c3", new [] {"   SELECT key_id,key_class,event_datetime,event_type,responsible_code,event_desc    FROM" +
	" sr_event_det    where (key_id = "
, " and key_class = 'R')" +
	"or (key_id in (select action_id from sr_assigned_to where request_id = "
, ")" +
	"and key_class = 'A')"}, new IPBValue[] {request_id
, request_id}, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_3);
				do
				{
					IPBValue[] fetch_values = new IPBValue[] {ll_action_id
, lstr_key_class
, ldtm_date_time
, lstr_event_type
, lstr_responsible_code
, lstr_event_desc};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_3, new DBStatement(new [] {new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)}, DBFetchDirection.Next), new [] {PBDataType.Long
, PBDataType.String
, PBDataType.DateTime
, PBDataType.String
, PBDataType.String
, PBDataType.String}, fetch_values);
					ll_action_id = (PBLong)fetch_values[0];
					lstr_key_class = (PBString)fetch_values[1];
					ldtm_date_time = (PBDateTime)fetch_values[2];
					lstr_event_type = (PBString)fetch_values[3];
					lstr_responsible_code = (PBString)fetch_values[4];
					lstr_event_desc = (PBString)fetch_values[5];
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
					{
						ll_count++;
						// Request-level events (class R) get action id 0; any other class keeps
						// the fetched key as the action id.
						if (lstr_key_class != new PBString("R"))
						{
							((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).action_id = ll_action_id;
						}
						else
						{
							((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).action_id = new PBInt(0);
						}
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).note_type = new PBString("Event");
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).note_datetime = ldtm_date_time;
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).sub_type = c__f_rs_get_notify_type.f_rs_get_notify_type(lstr_event_type, lstr_t_type, lstr_t_actn);
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).officer = lstr_responsible_code;
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).comment = c__f_encode_base64_string.f_encode_base64_string(lstr_event_desc);
					}
				} while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
				PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_3);
				// Attachments are selected by request id only, newest first by note_time and then
				// note_date. Because this cursor runs last, they always follow the unsorted
				// comment, notification and event entries.
				cursor_4 = new DBCursor("__DBVARPrefix_c4", new [] {"   SELECT action_id,note_code,note_time,note_desc,doc_name,officer_code    FROM sr_" +
	"new_attach    WHERE (sr_new_attach.request_id = "
, ")   ORDER BY note_time DESC,note_date DESC "}, new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
				if (cursor_4 == null)
				{
					cursor_4 = new DBCursor("__DBVARPrefix_c4", new [] {"   SELECT action_id,note_code,note_time,note_desc,doc_name,officer_code    FROM sr_" +
	"new_attach    WHERE (sr_new_attach.request_id = "
, ")   ORDER BY note_time DESC,note_date DESC "}, new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_4);
				do
				{
					IPBValue[] fetch_values = new IPBValue[] {ll_action_id
, lstr_note_code
, ldtm_date_time
, lstr_note_desc
, lstr_doc_name
, lstr_officer_code};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_4, new DBStatement(new [] {new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)
, new DBOutputVarInfo(false)}, DBFetchDirection.Next), new [] {PBDataType.Long
, PBDataType.String
, PBDataType.DateTime
, PBDataType.String
, PBDataType.String
, PBDataType.String}, fetch_values);
					ll_action_id = (PBLong)fetch_values[0];
					lstr_note_code = (PBString)fetch_values[1];
					ldtm_date_time = (PBDateTime)fetch_values[2];
					lstr_note_desc = (PBString)fetch_values[3];
					lstr_doc_name = (PBString)fetch_values[4];
					lstr_officer_code = (PBString)fetch_values[5];
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
					{
						// Attachment entries set description and attachment rather than comment.
						// The note text is base64-encoded into description, while the document
						// name is stored unencoded.
						ll_count++;
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).action_id = ll_action_id;
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).note_type = new PBString("Attachment");
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).note_datetime = ldtm_date_time;
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).sub_type = lstr_note_code;
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).officer = lstr_officer_code;
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).description = c__f_encode_base64_string.f_encode_base64_string(lstr_note_desc);
						((c__request_remark_details)((PBArray)lstr_request_remarks.req_remark_dets)[lstr_request_remarks.req_remark_dets.Extend((int)ll_count)]).attachment = lstr_doc_name;
					}
				} while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
				PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_4);
			}
			else
			{
				// Reached when login succeeded but the group check failed. The status stays as the
				// login returned it, and only the message is replaced.
				lstr_message = new PBString("Inadequate Data Security to view request.");
				lstr_request_remarks.ws_status = ll_status;
				lstr_request_remarks.ws_message = lstr_message;
			}
			// Pos returns the 1-based position of "database" in the message, or 0 if it is absent.
			// A login message such as "Cannot connect to database" therefore gives a nonzero value
			// and triggers the stop call. The text itself is not altered.
			ll_day = PBSystemFunctions.Pos(lstr_message, new PBString("database"));
			if (ll_day != new PBInt(0))
			{
				// The stop call acts on the application's shared transaction object, the same one
				// every cursor and select above used.
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// The caller tells success from failure through the returned status and message, since no
		// exception is raised for either rejection path.
		return lstr_request_remarks;
	}
}
