/*
 * Builds the list of customer notifications for one service request, returned through a
 * web-service call. Credentials are checked first, then the caller's data group. After that, each
 * sr_escalate_log row whose officer_type is 'D' becomes one row of a d_notes_list datastore, with
 * its recipient, reason, sender and created-from values filled in. The rows are sorted newest
 * first and copied into the notes_dets array of the result, with their attachment lists. When
 * show_all is "Y" and the request is not finalised, a second pass lists the customer notifications
 * set for workflow profile positions after the highest position already assigned. The cursor over
 * the log runs on a second transaction, lt_sql, so that lookups made on sqlca inside its loop do
 * not change the SQLCode that ends the loop.
 */
using System;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_request : PBNonVisualObject
{
	#region Methods
	/// <summary>
	/// Exposed under the name ws_get_customer_coms. The method returns a c__notes_list in one of
	/// three states. If the login fails, only ws_status and ws_message are set, from the login
	/// result. If the login passes but f_chk_data_secgroup rejects the request for the user's data
	/// group, the object comes back as created, with nothing assigned here. Otherwise it holds
	/// total_notes, notes_dets and, if requested, cust_notify_dets. show_all is compared with the
	/// exact text "Y", so "y" does not turn on the workflow pass.
	/// </summary>
	[PBFunctionAttribute("ws_get_customer_coms")]
	public virtual c__notes_list ws_get_customer_coms(PBString user_id, PBString password, PBLong request_id, PBString show_all)
	{
		PBLong l_status = PBLong.DefaultValue;
		// Used for three things in turn: the index of the row just inserted in the fetch loop, the
		// 1-based counter of the copy loop, and finally the Pos result that decides whether sqlca
		// is disconnected.
		PBLong l_dew_row = PBLong.DefaultValue;
		PBLong l_action_id = PBLong.DefaultValue;
		PBLong l_found_pos = PBLong.DefaultValue;
		PBLong l_note_id = PBLong.DefaultValue;
		PBLong l_cnt = PBLong.DefaultValue;
		PBLong l_comment_id = PBLong.DefaultValue;
		PBLong l_start_pos = PBLong.DefaultValue;
		PBLong l_position_no = PBLong.DefaultValue;
		// Filled side by side with ls_actions in the profile pass, so that index n in each holds
		// the position_no and assign_code of the same sr_req_profile row. Only the UpperBound of
		// ll_position and its values are read later.
		PBUnboundedLongArray ll_position = new PBUnboundedLongArray();
		PBLong l_notify_count = PBLong.DefaultValue;
		PBLong l_doc_count = PBLong.DefaultValue;
		PBString lv_ws_message = PBString.DefaultValue;
		PBString lv_system_type = PBString.DefaultValue;
		PBString ls_email_t_entity = PBString.DefaultValue;
		PBString ls_email_actn_code = PBString.DefaultValue;
		PBString ls_email_oride = PBString.DefaultValue;
		PBString lv_comments = PBString.DefaultValue;
		PBString lv_responsible_code = PBString.DefaultValue;
		PBString lv_request_id = PBString.DefaultValue;
		PBString lv_short_desc = PBString.DefaultValue;
		PBString lv_notify_cust_text = PBString.DefaultValue;
		PBString lv_assign_code = PBString.DefaultValue;
		PBString lv_log_type = PBString.DefaultValue;
		PBString lv_auto_ind = PBString.DefaultValue;
		PBString lv_sender_code = PBString.DefaultValue;
		PBString lv_sent_from = PBString.DefaultValue;
		PBString lv_notify_type = PBString.DefaultValue;
		PBString lv_sent_to = PBString.DefaultValue;
		PBString lv_doc_name_2 = PBString.DefaultValue;
		PBString lv_rest = PBString.DefaultValue;
		PBString lv_note_datetime = PBString.DefaultValue;
		PBString lv_note_type = PBString.DefaultValue;
		PBString lv_note_code = PBString.DefaultValue;
		PBString lv_note_time = PBString.DefaultValue;
		PBString lv_notify_type2 = PBString.DefaultValue;
		PBString ls_cust_from_email = PBString.DefaultValue;
		PBString ls_officer_from_email = PBString.DefaultValue;
		PBString lv_finalised_ind = PBString.DefaultValue;
		PBString lv_start_service = PBString.DefaultValue;
		PBString lv_start_request = PBString.DefaultValue;
		PBString lv_start_function = PBString.DefaultValue;
		PBString lv_function_oride = PBString.DefaultValue;
		PBString lv_action_code = PBString.DefaultValue;
		PBUnboundedStringArray ls_actions = new PBUnboundedStringArray();
		PBString lv_cust_notify_type = PBString.DefaultValue;
		PBString lv_email_subject2 = PBString.DefaultValue;
		PBString lv_email_msg2 = PBString.DefaultValue;
		PBString lv_sms_msg2 = PBString.DefaultValue;
		PBString lv_notify_method = PBString.DefaultValue;
		PBString lv_email_msg = PBString.DefaultValue;
		PBString lv_email_subject = PBString.DefaultValue;
		PBString lv_sms_msg = PBString.DefaultValue;
		PBString lv_notify_attach = PBString.DefaultValue;
		PBString lv_doc_list = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBDateTime l_escalate_time = PBDateTime.DefaultValue;
		PBDateTime l_escalate_date = PBDateTime.DefaultValue;
		PBDateTime l_start_datetime = PBDateTime.DefaultValue;
		// Holds the rows in memory while they are sorted and before they are copied. It is created
		// only on the validated path.
		PBDataStore lds_notes = null;
		// A separate connection that carries only the two cursors over sr_escalate_log and
		// sr_new_attach. Every other statement here runs on the application's sqlca.
		PBTransaction lt_sql = null;
		c__login_result result_login = (c__login_result)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)));
		c__notes_list return_value = (c__notes_list)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__notes_list)));
		DBCursor lc_notes = null;
		DBCursor lc_attach = null;
		DBCursor lc_profile = null;
		// Holds the upper-cased single-letter code being mapped. It is used first for the officer
		// type of a log row and later for the customer notify type of a profile position.
		PBString lv_officer_name;
		PBString lv_doc_name;
		c__notification_details lstr_notification;
		// The login result is cloned, and only validated, ws_status, ws_message and data_group are
		// read from it below.
		result_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = result_login.validated;
		l_status = result_login.ws_status;
		lv_ws_message = result_login.ws_message;
		// A failed login returns right away. No datastore or transaction has been created yet, so
		// there is nothing to close.
		if (lb_validated == new PBBoolean(false))
		{
			return_value.ws_message = lv_ws_message;
			return_value.ws_status = l_status;
		}
		else if (c__f_chk_data_secgroup.f_chk_data_secgroup(request_id, result_login.data_group) == true)
		{
			// Kept as text, but not read again in this method. Everything from here to the
			// disconnect runs only when the data-group check passes.
			lv_request_id = PBSystemFunctions.String((PBAny)request_id);
			// The datastore is bound to sqlca through SetTransObject. No Retrieve is ever called
			// on it, so it starts empty and holds only the rows inserted by the fetch loop.
			lds_notes = (PBDataStore)(base.CreateInstance(typeof(PBDataStore)));
			lds_notes.DataObject = new PBString("d_notes_list");
			lds_notes.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
			// Copies the DBMS, Database, ServerName and DBParm of sqlca before connecting. Because
			// of this, both connections target the same database.
			lt_sql = (PBTransaction)(base.CreateInstance(typeof(PBTransaction)));
			lt_sql.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			lt_sql.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			lt_sql.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			lt_sql.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			// lt_sql has to be connected here, before lc_notes is opened on it. It is disconnected
			// at the end of this branch, whatever the login message says.
			Sybase.PowerBuilder.DB.PBSQL.Start(PBSession.CurrentSession.rtthis, lt_sql, c__traveller.GetCurrentApplication().FreeDBLibraries);
			// SYSTEMTYPE falls back to "S" when it is not set. The two From-email values fall back
			// to empty text. They are matched later against each sender address to set
			// generic_email.
			lv_system_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));
			ls_cust_from_email = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("NotifyCustomerFromEmail"), new PBString(""));
			ls_officer_from_email = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("NotifyOfficerSystemFromEmail"), new PBString(""));
			// Embedded SELECTs take their output variables through an IPBValue array. After the
			// call, each slot is read back into its local in column order, so the array order has
			// to match the order of the select list.
			IPBValue[] l_site_values = new IPBValue[] {ls_email_t_entity, ls_email_actn_code, ls_email_oride};
			Sybase.PowerBuilder.DB.PBSQL.Select(
				PBSession.CurrentSession.rtthis, 
				new DBStatement(new DBStatement(new string[] {"select t_entity,t_actn,t_officer     from sr_site_setup    where system_code = ", " "}, 
					new IPBValue[] {lv_system_type}), 
					new DBOutputVarInfo[] {
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false)}), 
				new IPBValue[] {lv_system_type}, 
				l_site_values, 
				new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, 
				c__traveller.GetCurrentApplication().sqlca);
			ls_email_t_entity = (PBString)l_site_values[0];
			ls_email_actn_code = (PBString)l_site_values[1];
			ls_email_oride = (PBString)l_site_values[2];
			// Only t_entity and t_actn are turned from null into empty text. They are later
			// appended to the reason text for log type "M", where a null would spoil the join.
			if (PBSystemFunctions.IsNull((PBAny)ls_email_t_entity)) {
				ls_email_t_entity = new PBString("");
			}
			if (PBSystemFunctions.IsNull((PBAny)ls_email_actn_code)) {
				ls_email_actn_code = new PBString("");
			}
			// Loads the request's start time, its service, request and function codes, and
			// finalised_ind. These codes drive the profile pass when show_all is "Y".
			IPBValue[] l_request_values = new IPBValue[] {l_start_datetime, lv_start_service, lv_start_request, lv_start_function, lv_finalised_ind};
			Sybase.PowerBuilder.DB.PBSQL.Select(
				PBSession.CurrentSession.rtthis, 
				new DBStatement(new DBStatement(new string[] {"select request_time,service_code,request_code,function_code,finalised_ind     from sr_requests    where request_id = ", " "}, 
					new IPBValue[] {request_id}), 
					new DBOutputVarInfo[] {
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false)}), 
				new IPBValue[] {request_id}, 
				l_request_values, 
				new PBDataType[] {PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, 
				c__traveller.GetCurrentApplication().sqlca);
			l_start_datetime = (PBDateTime)l_request_values[0];
			lv_start_service = (PBString)l_request_values[1];
			lv_start_request = (PBString)l_request_values[2];
			lv_start_function = (PBString)l_request_values[3];
			lv_finalised_ind = (PBString)l_request_values[4];
			// An empty function code is what the later queries against sr_request_fncts,
			// sr_req_profile, sr_notify_cust and sr_cust_notify receive in place of null.
			if (PBSystemFunctions.IsNull((PBAny)lv_start_function)) {
				lv_start_function = new PBString("");
			}
			// Only rows with officer_type 'D' are read, which is what makes this a list of
			// customer notifications. The cursor runs on lt_sql, not on sqlca.
			lc_notes = new DBCursor("__DBVARPrefix_c2", 
				new string[] {"select action_id,escalate_date,escalate_time,responsible_code,officer_type,log_type,comments,auto_ind,sender_code,sent_from,comment_id,notify_attach    from sr_escalate_log where request_id = ", " and officer_type = 'D' "}, 
				new IPBValue[] {request_id}, 
				lt_sql);
			Sybase.PowerBuilder.DB.PBSQL.Open(PBSession.CurrentSession.rtthis, lc_notes);
			// The do-while runs the fetch at least once. Rows are added only when the fetch sets
			// SQLCode to 0. Any other code ends the loop, whether it means no more rows or an
			// error, and no message is raised.
			do
			{
				// The current values of the twelve locals go in, and the fetched columns come back
				// in the same order. The note's datetime is taken from escalate_time, and
				// escalate_date is kept only for the f_rs_get_sent_to call.
				IPBValue[] l_note_values = new IPBValue[] {l_action_id, l_escalate_date, l_escalate_time, lv_responsible_code, lv_assign_code, lv_log_type, lv_comments, lv_auto_ind, lv_sender_code, lv_sent_from, l_comment_id, lv_notify_attach};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(
					PBSession.CurrentSession.rtthis, 
					lc_notes, 
					new DBStatement(new DBOutputVarInfo[] { 
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false)}, DBFetchDirection.Next), 
					new PBDataType[] {PBDataType.Long, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String}, 
					l_note_values);
				l_action_id = (PBLong)l_note_values[0];
				l_escalate_date = (PBDateTime)l_note_values[1];
				l_escalate_time = (PBDateTime)l_note_values[2];
				lv_responsible_code = (PBString)l_note_values[3];
				lv_assign_code = (PBString)l_note_values[4];
				lv_log_type = (PBString)l_note_values[5];
				lv_comments = (PBString)l_note_values[6];
				lv_auto_ind = (PBString)l_note_values[7];
				lv_sender_code = (PBString)l_note_values[8];
				lv_sent_from = (PBString)l_note_values[9];
				l_comment_id = (PBLong)l_note_values[10];
				lv_notify_attach = (PBString)l_note_values[11];
				// Tests lt_sql, not sqlca. The lookups inside this block run on sqlca and set its
				// SQLCode, so they cannot end or extend this loop.
				if (lt_sql.SQLCode == new PBLong(0))
				{
					// InsertRow(0) appends at the end of the datastore and returns the new row
					// number. Every column assignment that follows writes to that row. The comment
					// text is stored base64-encoded in notes.
					l_dew_row = lds_notes.InsertRow(new PBLong(0));
					((PBExtObject)lds_notes.Object)[new PBString("note_id"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row})] = (PBAny)l_comment_id;
					((PBExtObject)lds_notes.Object)[new PBString("request_id"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row})] = (PBAny)request_id;
					((PBExtObject)lds_notes.Object)[new PBString("action_id"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row})] = (PBAny)l_action_id;
					((PBExtObject)lds_notes.Object)[new PBString("note_datetime"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row})] = (PBAny)l_escalate_time;
					((PBExtObject)lds_notes.Object)[new PBString("notes"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row})] = (PBAny)c__f_encode_base64_string.f_encode_base64_string(lv_comments);
					((PBExtObject)lds_notes.Object)[new PBString("note_code"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row})] = (PBAny)new PBString("notification");
					((PBExtObject)lds_notes.Object)[new PBString("notify_attach"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row})] = (PBAny)lv_notify_attach;
					// Turns the stored officer_type letter into a label for the officer_type
					// column. With the cursor's 'D' filter, rows normally map to "Customer". A
					// letter not listed leaves the label empty.
					lv_notify_type = new PBString("");
					lv_officer_name = PBSystemFunctions.Upper(lv_assign_code);
					if (lv_officer_name == new PBString("A"))
					{
						lv_notify_type = new PBString("Action");
					}
					else if (lv_officer_name == new PBString("R"))
					{
						lv_notify_type = new PBString("Responsible");
					}
					else if (lv_officer_name == new PBString("S"))
					{
						lv_notify_type = new PBString("Supervisor");
					}
					else if (lv_officer_name == new PBString("I"))
					{
						lv_notify_type = new PBString("Input");
					}
					else if (lv_officer_name == new PBString("O"))
					{
						lv_notify_type = new PBString("Other");
					}
					else if (lv_officer_name == new PBString("E"))
					{
						lv_notify_type = new PBString("Escalation");
					}
					else if (lv_officer_name == new PBString("M"))
					{
						lv_notify_type = new PBString("Sender");
					}
					else if (lv_officer_name == new PBString("X"))
					{
						lv_notify_type = new PBString("External");
					}
					else if (lv_officer_name == new PBString("P"))
					{
						lv_notify_type = new PBString("Adhoc");
					}
					else if (lv_officer_name == new PBString("N"))
					{
						lv_notify_type = new PBString("Notify");
					}
					else if (lv_officer_name == new PBString("B"))
					{
						lv_notify_type = new PBString("Insurance");
					}
					else if (lv_officer_name == new PBString("C"))
					{
						lv_notify_type = new PBString("Provider");
					}
					else if (lv_officer_name == new PBString("D"))
					{
						lv_notify_type = new PBString("Customer");
					}
					else if (lv_officer_name == new PBString("F"))
					{
						lv_notify_type = new PBString("Officer");
					}
					// request_id and action_id are passed as decimals, together with the escalate
					// date and time, to find the recipient text.
					lv_sent_to = c__f_rs_get_sent_to.f_rs_get_sent_to((PBDecimal)request_id, (PBDecimal)l_action_id, l_escalate_date, l_escalate_time);
					lv_notify_type2 = new PBString("");
					// The channel is inferred from the recipient text. For example, a recipient
					// containing "Mobile No", in any case, gives SMS, and anything else gives
					// EMAIL. sent_to is then stored with the officer label in brackets, such as
					// the recipient followed by "(Customer)".
					if (PBSystemFunctions.Pos(PBSystemFunctions.Upper(lv_sent_to), new PBString("MOBILE NO")) > new PBLong(0))
					{
						lv_notify_type2 = new PBString("SMS");
					}
					else
					{
						lv_notify_type2 = new PBString("EMAIL");
					}
					((PBExtObject)lds_notes.Object)[new PBString("notify_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row})] = (PBAny)lv_notify_type2;
					((PBExtObject)lds_notes.Object)[new PBString("officer_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row})] = (PBAny)lv_notify_type;
					((PBExtObject)lds_notes.Object)[new PBString("sent_to"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row})] = (PBAny)(lv_sent_to + new PBString("(") + lv_notify_type + new PBString(")"));
					// f_rs_get_notify_type gives the base reason for the log type. Log type "M"
					// adds the site's action code when the note belongs to an action (action_id >
					// 0), or the site's entity code when it does not. Log type "G" puts "Officer "
					// in front. The result is stored in the reason column.
					lv_notify_type = new PBString("");
					lv_notify_type = c__f_rs_get_notify_type.f_rs_get_notify_type(lv_log_type, ls_email_t_entity, ls_email_actn_code);
					if (lv_log_type == new PBString("M"))
					{
						if (l_action_id > new PBLong(0))
						{
							lv_notify_type += new PBString(" ") + ls_email_actn_code;
						}
						else
						{
							lv_notify_type += new PBString(" ") + ls_email_t_entity;
						}
					}
					else if (lv_log_type == new PBString("G"))
					{
						lv_notify_type = new PBString("Officer ") + lv_notify_type;
					}
					((PBExtObject)lds_notes.Object)[new PBString("reason"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row})] = (PBAny)lv_notify_type;
					// Picks the sender shown as officer_name. If the sender code is ENGINE, in any
					// case, or sent_from holds an "@", the address is shown, falling back to the
					// sender code when sent_from is empty. Otherwise the officer name is looked up
					// from the sender code.
					lv_notify_type = new PBString("");
					lv_doc_name_2 = new PBString("");
					if (PBSystemFunctions.Upper(lv_sender_code) == new PBString("ENGINE") | PBSystemFunctions.Pos(lv_sent_from, new PBString("@")) > new PBLong(0))
					{
						lv_notify_type = lv_sent_from;
						if (PBSystemFunctions.IsNull((PBAny)lv_notify_type) | lv_notify_type == new PBString(""))
						{
							lv_notify_type = lv_sender_code;
						}
						// generic_email is "Y" when the shown sender contains the configured
						// customer From address, or failing that the officer From address,
						// compared without regard to case. It is "N" otherwise. It is set only on
						// the address branch.
						l_found_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(lv_notify_type), PBSystemFunctions.Upper(ls_cust_from_email));
						if (l_found_pos == new PBLong(0))
						{
							l_found_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(lv_notify_type), PBSystemFunctions.Upper(ls_officer_from_email));
						}
						if (l_found_pos == new PBLong(0))
						{
							((PBExtObject)lds_notes.Object)[new PBString("generic_email"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row})] = (PBAny)new PBString("N");
						}
						else
						{
							((PBExtObject)lds_notes.Object)[new PBString("generic_email"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row})] = (PBAny)new PBString("Y");
						}
					}
					else
					{
						// On this branch generic_email is not assigned, so the row keeps the
						// datastore's default for that column.
						lv_notify_type = new PBString("");
						lv_notify_type = c__f_rs_get_officer_name.f_rs_get_officer_name(lv_sender_code);
						if (lv_doc_name_2 != new PBString(""))
						{
							lv_notify_type += new PBString("(") + lv_doc_name_2 + new PBString(")");
						}
					}
					((PBExtObject)lds_notes.Object)[new PBString("officer_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row})] = (PBAny)lv_notify_type;
					((PBExtObject)lds_notes.Object)[new PBString("note_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row})] = (PBAny)new PBString("Notification");
					// Notes tied to an action are marked as created from "Task". An action_name is
					// added only when sr_assigned_to gives a non-empty reason code. Notes with no
					// action (action_id of zero or less) are marked "Request".
					if (l_action_id > new PBLong(0))
					{
						IPBValue[] l_reason_values = new IPBValue[] {lv_short_desc};
						Sybase.PowerBuilder.DB.PBSQL.Select(
							PBSession.CurrentSession.rtthis, 
							new DBStatement(new DBStatement(new string[] {"select reason_assigned     from sr_assigned_to    where action_id = ", " "}, 
								new IPBValue[] {l_action_id}), 
								new DBOutputVarInfo[] {
									new DBOutputVarInfo(false)}), 
							new IPBValue[] {l_action_id}, 
							l_reason_values, 
							new PBDataType[] {PBDataType.String}, 
							c__traveller.GetCurrentApplication().sqlca);
						lv_short_desc = (PBString)l_reason_values[0];
						if (PBSystemFunctions.IsNull((PBAny)lv_short_desc))
						{
							lv_short_desc = new PBString("");
						}
						// The reason code is turned into a display name. For example, a name N for
						// action 42 is stored as "N(42)". A missing name leaves just "(42)".
						if (lv_short_desc != new PBString(""))
						{
							IPBValue[] l_assign_values = new IPBValue[] {lv_notify_cust_text};
							Sybase.PowerBuilder.DB.PBSQL.Select(
								PBSession.CurrentSession.rtthis, 
								new DBStatement(new DBStatement(new string[] {"select assign_name     from view_sr_actn_reqd    where assign_code = ", " "}, 
									new IPBValue[] {lv_short_desc}), 
									new DBOutputVarInfo[] {
										new DBOutputVarInfo(false)}), 
								new IPBValue[] {lv_short_desc}, 
								l_assign_values, 
								new PBDataType[] {PBDataType.String}, 
								c__traveller.GetCurrentApplication().sqlca);
							lv_notify_cust_text = (PBString)l_assign_values[0];
							if (PBSystemFunctions.IsNull((PBAny)lv_notify_cust_text))
							{
								lv_notify_cust_text = new PBString("");
							}
							((PBExtObject)lds_notes.Object)[new PBString("action_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row})] = (PBAny)(lv_notify_cust_text + new PBString("(") + PBSystemFunctions.String((PBAny)l_action_id) + new PBString(")"));
						}
						((PBExtObject)lds_notes.Object)[new PBString("created_from"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row})] = (PBAny)new PBString("Task");
					}
					else
					{
						((PBExtObject)lds_notes.Object)[new PBString("created_from"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row})] = (PBAny)new PBString("Request");
					}
				}
			} while (!(lt_sql.SQLCode != new PBLong(0)));
			// The cursor is closed before the datastore is sorted and copied. Closing it frees the
			// lt_sql connection for the attachment cursor used in the copy loop.
			Sybase.PowerBuilder.DB.PBSQL.Close(PBSession.CurrentSession.rtthis, lc_notes);
			// With no rows, total_notes and notes_dets are left untouched. The method then goes
			// straight on to the optional workflow pass.
			if (lds_notes.RowCount() > new PBLong(0))
			{
				return_value.total_notes = lds_notes.RowCount();
				// Sorts by the escalate_time stored in note_datetime, newest first. notes_dets
				// index n matches sorted row n.
				lds_notes.SetSort(new PBString("note_datetime desc"));
				lds_notes.Sort();
				l_dew_row = new PBLong(1);
				// Extend(n) is called before each indexed write, so that notes_dets, and the
				// nested arrays below, have an entry n when it is written. Columns never set in
				// the fetch loop are copied as the datastore holds them.
				while(l_dew_row <= lds_notes.RowCount())
				{
					((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).request_id = (PBLong)((PBExtObject)lds_notes.Object)[new PBString("request_id"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).action_id = (PBLong)((PBExtObject)lds_notes.Object)[new PBString("action_id"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).note_type = (PBString)((PBExtObject)lds_notes.Object)[new PBString("note_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).note_datetime = (PBDateTime)((PBExtObject)lds_notes.Object)[new PBString("note_datetime"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).officer = (PBString)((PBExtObject)lds_notes.Object)[new PBString("officer_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).notes = (PBString)((PBExtObject)lds_notes.Object)[new PBString("notes"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).reason = (PBString)((PBExtObject)lds_notes.Object)[new PBString("reason"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).sent_to = (PBString)((PBExtObject)lds_notes.Object)[new PBString("sent_to"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).document_path = (PBString)((PBExtObject)lds_notes.Object)[new PBString("document_path"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).description = (PBString)((PBExtObject)lds_notes.Object)[new PBString("description"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).action_name = (PBString)((PBExtObject)lds_notes.Object)[new PBString("action_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).notified = (PBString)((PBExtObject)lds_notes.Object)[new PBString("notified"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).note_code = (PBString)((PBExtObject)lds_notes.Object)[new PBString("note_code"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).created_from = (PBString)((PBExtObject)lds_notes.Object)[new PBString("created_from"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).notify_type = (PBString)((PBExtObject)lds_notes.Object)[new PBString("notify_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).officer_type = (PBString)((PBExtObject)lds_notes.Object)[new PBString("officer_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					// note_code and action_id are read back from the sorted row. This way the
					// attachment query below uses the values of this row, not those left over from
					// the fetch loop.
					lv_note_code = (PBString)((PBExtObject)lds_notes.Object)[new PBString("note_code"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					l_action_id = (PBLong)((PBExtObject)lds_notes.Object)[new PBString("action_id"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					lv_note_datetime = PBSystemFunctions.String(((PBExtObject)lds_notes.Object)[new PBString("note_datetime"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)], new PBString("yyyy-mm-dd hh:mm"));
					if (lv_note_code == new PBString("notification"))
					{
						((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).generic_from_email = (PBString)((PBExtObject)lds_notes.Object)[new PBString("generic_email"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					}
					((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).note_id = (PBLong)((PBExtObject)lds_notes.Object)[new PBString("note_id"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					// The note id passed on is the comment_id fetched from sr_escalate_log.
					l_note_id = (PBLong)((PBExtObject)lds_notes.Object)[new PBString("note_id"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					lv_note_type = (PBString)((PBExtObject)lds_notes.Object)[new PBString("note_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
					// Compared in upper case, so the "Notification" stored in the fetch loop
					// matches.
					if (PBSystemFunctions.Upper(lv_note_type) == new PBString("NOTIFICATION"))
					{
						((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).generic_from_email = (PBString)((PBExtObject)lds_notes.Object)[new PBString("generic_email"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
						lv_note_time = new PBString("");
						// Formatted to the minute as "yyyy-mm-dd hh:mm". This is the form the
						// sr_new_attach query compares note_time against.
						lv_note_time = PBSystemFunctions.String(((PBExtObject)lds_notes.Object)[new PBString("note_datetime"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)], new PBString("yyyy-mm-dd hh:mm"));
						l_doc_count = new PBLong(0);
						lv_sent_to = (PBString)((PBExtObject)lds_notes.Object)[new PBString("sent_to"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
						lv_notify_attach = (PBString)((PBExtObject)lds_notes.Object)[new PBString("notify_attach"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
						// notify_attach holds document paths separated by "|". The loop depends on
						// f_get_token shortening lv_rest through its ref parameter, and it stops
						// only when lv_rest is empty. Empty tokens are skipped. For example,
						// tokens "a.pdf", "" and "b.doc" leave l_doc_count at 2 and fill
						// attach_dets[1] and attach_dets[2].
						if (!(PBSystemFunctions.IsNull((PBAny)lv_notify_attach) | lv_notify_attach == new PBString("")))
						{
							lv_rest = lv_notify_attach;
							while(lv_rest != new PBString(""))
							{
								lv_notify_type = c__f_get_token.f_get_token(ref lv_rest, new PBString("|"));
								if (lv_notify_type != new PBString(""))
								{
									l_doc_count++;
									((c__attach_details)((PBArray)((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).attach_dets)[((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).attach_dets.Extend((int)l_doc_count)]).document_path = lv_notify_type;
								}
							}
						}
						lv_notify_type2 = (PBString)((PBExtObject)lds_notes.Object)[new PBString("notify_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
						// Each notification note gets exactly one notification_dets entry, at
						// index 1. It carries the time, the channel, the recipient, the sender and
						// the officer label of the row.
						lstr_notification = (c__notification_details)((PBArray)((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).notification_dets)[((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).notification_dets.Extend(1)];
						lstr_notification.escalate_time = (PBDateTime)((PBExtObject)lds_notes.Object)[new PBString("note_datetime"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
						lv_notify_type2 = new PBString("");
						// The channel is worked out again from the stored sent_to. The "(label)"
						// suffix added earlier does not change whether "MOBILE NO" is found, so
						// reason_sent matches the notify_type column.
						if (PBSystemFunctions.Pos(PBSystemFunctions.Upper(lv_sent_to), new PBString("MOBILE NO")) > new PBLong(0))
						{
							lv_notify_type2 = new PBString("SMS");
						}
						else
						{
							lv_notify_type2 = new PBString("EMAIL");
						}
						lstr_notification.reason_sent = lv_notify_type2;
						lstr_notification.sent_to = (PBString)((PBExtObject)lds_notes.Object)[new PBString("sent_to"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
						lstr_notification.sent_by = (PBString)((PBExtObject)lds_notes.Object)[new PBString("officer_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
						// The notes column already holds the base64 form made when the row was
						// built, so comments takes it as it is, like the notes field of notes_dets.
						lstr_notification.comments = (PBString)((PBExtObject)lds_notes.Object)[new PBString("notes"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
						lstr_notification.officer_type = (PBString)((PBExtObject)lds_notes.Object)[new PBString("officer_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
						// Splits the same "|" list a second time into the plain attachments array
						// of the notification entry. l_doc_count is reset to 0 first, so the
						// numbering starts again at 1.
						if (!(PBSystemFunctions.IsNull((PBAny)lv_notify_attach) | lv_notify_attach == new PBString("")))
						{
							l_doc_count = new PBLong(0);
							lv_rest = lv_notify_attach;
							while(lv_rest != new PBString(""))
							{
								lv_notify_type = c__f_get_token.f_get_token(ref lv_rest, new PBString("|"));
								if (lv_notify_type != new PBString(""))
								{
									l_doc_count++;
									((PBArray)lstr_notification.attachments)[lstr_notification.attachments.Extend((int)l_doc_count)] = lv_notify_type;
								}
							}
						}
					}
					else
					{
						// For the log types listed here, attachments are loaded from sr_new_attach
						// instead of being split from notify_attach.
						lv_log_type = (PBString)((PBExtObject)lds_notes.Object)[new PBString("log_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {l_dew_row}), new PBBoolean(true)];
						lv_doc_name = lv_log_type;
						if (lv_doc_name == new PBString("A") | lv_doc_name == new PBString("H") | lv_doc_name == new PBString("K") | lv_doc_name == new PBString("S") | lv_doc_name == new PBString("W") | lv_doc_name == new PBString("V") | lv_doc_name == new PBString("5") | lv_doc_name == new PBString("7") | lv_doc_name == new PBString("8") | lv_doc_name == new PBString("9") | lv_doc_name == new PBString("0"))
						{
							// convert(char(16), note_time, 120) turns the database time into
							// "yyyy-mm-dd hh:mi" text. This matches the lv_note_time format, so
							// the match is to the minute, and seconds are ignored. Only EMAILNOT
							// rows, compared in upper case, are read.
							lc_attach = new DBCursor("__DBVARPrefix_c13", 
								new string[] {"select doc_name from sr_new_attach    where request_id = ", "    and action_id = ", "    and convert (char (16),note_time,120)= ", "    and upper (note_code)= 'EMAILNOT' "}, 
								new IPBValue[] {request_id, l_action_id, lv_note_time}, 
								lt_sql);
							Sybase.PowerBuilder.DB.PBSQL.Open(PBSession.CurrentSession.rtthis, lc_attach);
							do
							{
								IPBValue[] l_doc_values = new IPBValue[] {lv_doc_list};
								Sybase.PowerBuilder.DB.PBSQL.Fetch(
									PBSession.CurrentSession.rtthis, 
									lc_attach, 
									new DBStatement(new DBOutputVarInfo[] { 
										new DBOutputVarInfo(false)}, DBFetchDirection.Next), 
									new PBDataType[] {PBDataType.String}, 
									l_doc_values);
								lv_doc_list = (PBString)l_doc_values[0];
								// As in the notes loop, the fetch result is read from lt_sql. Each
								// doc_name found is appended after any attachments already counted
								// in l_doc_count, with the description "Attach from Email".
								if (lt_sql.SQLCode == new PBLong(0))
								{
									l_doc_count++;
									((c__attach_details)((PBArray)((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).attach_dets)[((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).attach_dets.Extend((int)l_doc_count)]).document_path = lv_doc_list;
									((c__attach_details)((PBArray)((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).attach_dets)[((c__notes_details)((PBArray)return_value.notes_dets)[return_value.notes_dets.Extend((int)l_dew_row)]).attach_dets.Extend((int)l_doc_count)]).attachment_description = new PBString("Attach from Email");
								}
							} while (!(lt_sql.SQLCode != new PBLong(0)));
							// The cursor is closed before the next sorted row, which may open it
							// again with different parameters.
							Sybase.PowerBuilder.DB.PBSQL.Close(PBSession.CurrentSession.rtthis, lc_attach);
						}
					}
					// Moves to the next sorted row. The while condition calls RowCount again on
					// each pass.
					l_dew_row += new PBLong(1);
				}
			}
			// The workflow pass needs show_all to be exactly "Y" and finalised_ind to be exactly
			// "N". Any other value, null included, skips it.
			if (show_all == new PBString("Y"))
			{
				if (lv_finalised_ind == new PBString("N"))
				{
					// The highest position_no already assigned for the request sets the start
					// point. Only profile positions after it are listed.
					IPBValue[] l_pos_values = new IPBValue[] {l_start_pos};
					Sybase.PowerBuilder.DB.PBSQL.Select(
						PBSession.CurrentSession.rtthis, 
						new DBStatement(new DBStatement(new string[] {"select max (position_no)    from sr_assigned_to    where request_id = ", " "}, 
							new IPBValue[] {request_id}), 
							new DBOutputVarInfo[] {
								new DBOutputVarInfo(false)}), 
						new IPBValue[] {request_id}, 
						l_pos_values, 
						new PBDataType[] {PBDataType.Long}, 
						c__traveller.GetCurrentApplication().sqlca);
					l_start_pos = (PBLong)l_pos_values[0];
					// A non-empty function code is kept only when its oride_ind is not "N". When
					// oride_ind is "N", the code is set to empty text, so that every later profile
					// and notify lookup uses the empty function code.
					if (lv_start_function != new PBString(""))
					{
						IPBValue[] l_oride_values = new IPBValue[] {lv_function_oride};
						Sybase.PowerBuilder.DB.PBSQL.Select(
							PBSession.CurrentSession.rtthis, 
							new DBStatement(new DBStatement(new string[] {"select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, 
								new IPBValue[] {lv_start_service, lv_start_request, lv_start_function}), 
								new DBOutputVarInfo[] {
									new DBOutputVarInfo(false)}), 
							new IPBValue[] {lv_start_service, lv_start_request, lv_start_function}, 
							l_oride_values, 
							new PBDataType[] {PBDataType.String}, 
							c__traveller.GetCurrentApplication().sqlca);
						lv_function_oride = (PBString)l_oride_values[0];
						if (lv_function_oride == new PBString("N"))
						{
							lv_start_function = new PBString("");
						}
					}
					// l_cnt counts the fetched profile rows and gives their 1-based index in
					// ll_position and ls_actions.
					l_cnt = new PBLong(0);
					// Unlike the note cursors, this cursor runs on sqlca. No other statement runs
					// inside its loop, so the sqlca SQLCode checked below changes only with the
					// fetch.
					lc_profile = new DBCursor("__DBVARPrefix_c1", 
						new string[] {"select position_no,assign_code from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no > ", " "}, 
						new IPBValue[] {lv_start_service, lv_start_request, lv_start_function, l_start_pos}, 
						c__traveller.GetCurrentApplication().sqlca);
					Sybase.PowerBuilder.DB.PBSQL.Open(PBSession.CurrentSession.rtthis, lc_profile);
					do
					{
						IPBValue[] l_profile_values = new IPBValue[] {l_position_no, lv_action_code};
						Sybase.PowerBuilder.DB.PBSQL.Fetch(
							PBSession.CurrentSession.rtthis, 
							lc_profile, 
							new DBStatement(new DBOutputVarInfo[] { 
								new DBOutputVarInfo(false),
								new DBOutputVarInfo(false)}, DBFetchDirection.Next), 
							new PBDataType[] {PBDataType.Long, PBDataType.String}, 
							l_profile_values);
						l_position_no = (PBLong)l_profile_values[0];
						lv_action_code = (PBString)l_profile_values[1];
						// Rows are kept only while SQLCode is 0. The first code other than 0 ends
						// the loop.
						if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))
						{
							l_cnt++;
							((PBArray)ll_position)[ll_position.Extend((int)l_cnt)] = l_position_no;
							((PBArray)ls_actions)[ls_actions.Extend((int)l_cnt)] = lv_action_code;
						}
					} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)));
					Sybase.PowerBuilder.DB.PBSQL.Close(PBSession.CurrentSession.rtthis, lc_profile);
					// With no later positions, cust_notify_dets is left empty.
					if (PBSystemFunctions.UpperBound((PBAny)ll_position) > new PBLong(0))
					{
						l_notify_count = new PBLong(0);
						// Reads the request-level email and SMS texts. Null columns become empty
						// text.
						IPBValue[] l_msg_values = new IPBValue[] {lv_email_msg, lv_email_subject, lv_sms_msg};
						Sybase.PowerBuilder.DB.PBSQL.Select(
							PBSession.CurrentSession.rtthis, 
							new DBStatement(new DBStatement(new string[] {"select wf_email_msg,wf_email_subject,wf_sms_msg     from sr_notify_cust    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, 
								new IPBValue[] {lv_start_service, lv_start_request, lv_start_function}), 
								new DBOutputVarInfo[] {
									new DBOutputVarInfo(false),
									new DBOutputVarInfo(false),
									new DBOutputVarInfo(false)}), 
							new IPBValue[] {lv_start_service, lv_start_request, lv_start_function}, 
							l_msg_values, 
							new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, 
							c__traveller.GetCurrentApplication().sqlca);
						lv_email_msg = (PBString)l_msg_values[0];
						lv_email_subject = (PBString)l_msg_values[1];
						lv_sms_msg = (PBString)l_msg_values[2];
						if (PBSystemFunctions.IsNull((PBAny)lv_email_msg)) {
							lv_email_msg = new PBString("");
						}
						if (PBSystemFunctions.IsNull((PBAny)lv_email_subject)) {
							lv_email_subject = new PBString("");
						}
						if (PBSystemFunctions.IsNull((PBAny)lv_sms_msg)) {
							lv_sms_msg = new PBString("");
						}
						// When all three request-level texts are empty, they are read again from
						// the sr_notify_cust row whose three codes are all empty text.
						if (lv_email_msg == new PBString("") & lv_email_subject == new PBString("") & lv_sms_msg == new PBString(""))
						{
							IPBValue[] l_default_values = new IPBValue[] {lv_email_msg, lv_email_subject, lv_sms_msg};
							Sybase.PowerBuilder.DB.PBSQL.Select(
								PBSession.CurrentSession.rtthis, 
								new DBStatement(new DBStatement(new string[] {"select wf_email_msg,wf_email_subject,wf_sms_msg     from sr_notify_cust    where service_code = ''    and request_code = ''    and function_code = '' "}, 
									null), 
									new DBOutputVarInfo[] {
										new DBOutputVarInfo(false),
										new DBOutputVarInfo(false),
										new DBOutputVarInfo(false)}), 
								null, 
								l_default_values, 
								new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, 
								c__traveller.GetCurrentApplication().sqlca);
							lv_email_msg = (PBString)l_default_values[0];
							lv_email_subject = (PBString)l_default_values[1];
							lv_sms_msg = (PBString)l_default_values[2];
							if (PBSystemFunctions.IsNull((PBAny)lv_email_msg)) {
								lv_email_msg = new PBString("");
							}
							if (PBSystemFunctions.IsNull((PBAny)lv_email_subject)) {
								lv_email_subject = new PBString("");
							}
							if (PBSystemFunctions.IsNull((PBAny)lv_sms_msg)) {
								lv_sms_msg = new PBString("");
							}
						}
						// Goes through the collected positions in the order the cursor returned
						// them. l_cnt is reused as a 1-based index here.
						l_cnt = new PBLong(1);
						while(l_cnt <= PBSystemFunctions.UpperBound((PBAny)ll_position))
						{
							l_position_no = (PBLong)((PBArray)ll_position)[l_cnt];
							// The four per-position values are reset before each lookup, so each
							// position starts from empty text.
							lv_cust_notify_type = new PBString("");
							lv_email_subject2 = new PBString("");
							lv_email_msg2 = new PBString("");
							lv_sms_msg2 = new PBString("");
							IPBValue[] l_cust_values = new IPBValue[] {lv_cust_notify_type, lv_email_subject2, lv_email_msg2, lv_sms_msg2};
							Sybase.PowerBuilder.DB.PBSQL.Select(
								PBSession.CurrentSession.rtthis, 
								new DBStatement(new DBStatement(new string[] {"select oi_notify_type,oi_email_subject,oi_email_msg,oi_sms_msg     from sr_cust_notify    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " "}, 
									new IPBValue[] {lv_start_service, lv_start_request, lv_start_function, l_position_no}), 
									new DBOutputVarInfo[] {
										new DBOutputVarInfo(false),
										new DBOutputVarInfo(false),
										new DBOutputVarInfo(false),
										new DBOutputVarInfo(false)}), 
								new IPBValue[] {lv_start_service, lv_start_request, lv_start_function, l_position_no}, 
								l_cust_values, 
								new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, 
								c__traveller.GetCurrentApplication().sqlca);
							lv_cust_notify_type = (PBString)l_cust_values[0];
							lv_email_subject2 = (PBString)l_cust_values[1];
							lv_email_msg2 = (PBString)l_cust_values[2];
							lv_sms_msg2 = (PBString)l_cust_values[3];
							// A null or empty oi_notify_type counts as "N", and "N" positions are
							// skipped. l_notify_count numbers only the positions that are kept, so
							// cust_notify_dets has no gaps.
							if (PBSystemFunctions.IsNull((PBAny)lv_cust_notify_type) | lv_cust_notify_type == new PBString(""))
							{
								lv_cust_notify_type = new PBString("N");
							}
							if (lv_cust_notify_type != new PBString("N"))
							{
								l_notify_count++;
								// Turns the notify-type letter into a method name. For Telephone,
								// Letter and In Person, the email and SMS texts are cleared. A
								// letter not listed here keeps lv_notify_method from the previous
								// kept position, or its starting empty text on the first.
								lv_officer_name = PBSystemFunctions.Upper(lv_cust_notify_type);
								if (lv_officer_name == new PBString("S"))
								{
									lv_notify_method = new PBString("SMS");
								}
								else if (lv_officer_name == new PBString("E"))
								{
									lv_notify_method = new PBString("Email");
								}
								else if (lv_officer_name == new PBString("B"))
								{
									lv_notify_method = new PBString("Email and SMS");
								}
								else if (lv_officer_name == new PBString("T"))
								{
									lv_notify_method = new PBString("Telephone");
									lv_email_msg2 = new PBString("");
									lv_sms_msg2 = new PBString("");
								}
								else if (lv_officer_name == new PBString("L"))
								{
									lv_notify_method = new PBString("Letter");
									lv_email_msg2 = new PBString("");
									lv_sms_msg2 = new PBString("");
								}
								else if (lv_officer_name == new PBString("P"))
								{
									lv_notify_method = new PBString("In Person");
									lv_email_msg2 = new PBString("");
									lv_sms_msg2 = new PBString("");
								}
								((c__cust_notify_details)((PBArray)return_value.cust_notify_dets)[return_value.cust_notify_dets.Extend((int)l_notify_count)]).notification_method = lv_notify_method;
								((c__cust_notify_details)((PBArray)return_value.cust_notify_dets)[return_value.cust_notify_dets.Extend((int)l_notify_count)]).notification_reason = new PBString("Workflow - On Create");
								((c__cust_notify_details)((PBArray)return_value.cust_notify_dets)[return_value.cust_notify_dets.Extend((int)l_notify_count)]).notification_msg = lv_email_msg2;
								((c__cust_notify_details)((PBArray)return_value.cust_notify_dets)[return_value.cust_notify_dets.Extend((int)l_notify_count)]).notification_sms = lv_sms_msg2;
								((c__cust_notify_details)((PBArray)return_value.cust_notify_dets)[return_value.cust_notify_dets.Extend((int)l_notify_count)]).position_no = l_position_no;
							}
							// Every entry added gets the fixed reason "Workflow - On Create" and
							// the position_no it came from.
							l_cnt += new PBLong(1);
						}
					}
				}
			}
			// The ws_message from the login check decides the shutdown. If it contains "database",
			// sqlca is disconnected before returning. lt_sql is stopped after this check.
			l_dew_row = PBSystemFunctions.Pos(lv_ws_message, new PBString("database"));
			if (l_dew_row != new PBLong(0))
			{
				Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, lt_sql);
		}
		// On the validated path ws_status and ws_message are not assigned in this method. The
		// caller sees their values as they were when c__notes_list was created.
		return return_value;
	}

	#endregion

}
