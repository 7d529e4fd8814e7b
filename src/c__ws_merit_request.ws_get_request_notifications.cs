/*
 * Answers a web-service call for the notification history of one request: it checks the caller's
 * login, then checks the request against the login's data group, and only then reads rows from
 * sr_escalate_log into a c__notification_list. The escalation log cursor runs on a second
 * transaction built from sqlca's connection settings, while the site setup and responsible lookups
 * run on sqlca. Rows come newest first by escalate_time, either for one action when action_id is
 * positive or for every action of the request otherwise. Each row becomes a
 * c__notification_details entry holding an officer type label, a reason text, a sent-to text and a
 * sent-by name.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_request : PBNonVisualObject
{
	/// <summary>
	/// Every path ends at the single return of the list created at the start. On a failed login the
	/// list carries the login status and message. On a failed data group check it comes back with
	/// no entries and no fields set here. Otherwise it holds one entry per fetched row.
	/// </summary>
	[PBFunctionAttribute("ws_get_request_notifications",PBModifier.None,PBFunctionType.Other)]
	public virtual c__notification_list ws_get_request_notifications(PBString user_id, PBString password, PBLong request_id, PBLong action_id)
	{
		PBLong status = 0;
		PBLong idx = 0;
		PBLong num = 0;
		PBLong respond_action_id = 0;
		PBString action_description = "";
		PBString comment = "";
		PBString escalate_code = "";
		PBString lname = "";
		PBString log_request_id = "";
		PBString msg = "";
		PBString officer_code = "";
		PBString officer_type_code = "";
		PBString reason_code = "";
		PBString reason_sent = "";
		PBString responsible_code = "";
		PBString sent_from = "";
		PBString sent_to = "";
		PBString sys_type = "";
		PBString type = "";
		PBString type_ref = "";
		PBString unit = "";
		PBString uspec = "";
		PBString uval = "";
		PBBoolean validated = false;
		PBDateTime cold_date_time = PBDateTime.DefaultValue;
		PBDateTime escalate_time = PBDateTime.DefaultValue;
		// Stays null unless the data group check passes, so it is only started and stopped inside
		// that branch.
		PBTransaction tran_object = null;

		// Created before any check so the caller gets a list object even when login or the data
		// group check fails.
		c__notification_list notification_list = (c__notification_list) CreateInstance(typeof(c__notification_list));
		c__login_result login_result = (c__login_result) CreateInstance(typeof(c__login_result));
		DBCursor c3 = null;
		DBCursor c4 = null;

		login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = login_result.validated;
		status = login_result.ws_status;
		log_request_id = PBSystemFunctions.String(request_id);
		msg = login_result.ws_message;
		// A failed login skips every database step, including the data group check.
		if (validated == false)
		{
			notification_list.ws_status = status;
			notification_list.ws_message = msg;
		}
		else if (c__f_chk_data_secgroup.f_chk_data_secgroup(request_id, login_result.data_group) == true)
		{
			// The new transaction copies DBMS, Database, LogID, LogPass and DBParm from sqlca, so
			// the cursor gets its own connection to the same database.
			tran_object = (PBTransaction) CreateInstance(typeof(PBTransaction));
			tran_object.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			tran_object.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			tran_object.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
			tran_object.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
			tran_object.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			// Connects tran_object. This must happen before either cursor is opened, and it is
			// matched by the Stop after the cursor branches.
			PBSQL.Start(PBSession.CurrentSession.rtthis, tran_object, c__traveller.GetCurrentApplication().FreeDBLibraries);
			// sys_type picks the sr_site_setup row. Its t_entity and t_actn are read once here and
			// reused for the reason text of every row.
			sys_type = c__f_rs_get_ini_value.f_rs_get_ini_value("APPLICATION", "SYSTEMTYPE", "S");
			IPBValue[] site_values = new IPBValue[] { type, type_ref };
			// The output array is seeded with the current empty values of type and type_ref, and
			// they are copied back from it on the next two lines.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select t_entity,t_actn     from sr_site_setup    where system_code = " , " " }, new IPBValue[] { sys_type }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { sys_type }, site_values, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			type = (PBString) site_values[0];
			type_ref = (PBString) site_values[1];
			// A positive action_id limits the rows to that action. Zero or a negative value lists
			// all actions of the request.
			if (action_id > 0)
			{
				// c3 filters on request_id and action_id and returns nine columns without
				// action_id, so sent_to below uses the action_id parameter for every row.
				c3 = new DBCursor("__DBVARPrefix_c2", new string[] { "select escalate_date,escalate_time,responsible_code,officer_type,log_type,comments,auto_ind,sender_code,sent_from    from sr_escalate_log where request_id = " , " and action_id = " , " order by escalate_time desc " }, new IPBValue[] { request_id, action_id }, tran_object);
				// T_PBL_PBSQL_OPEN . OPEN CURSOR FOR SELECT
				PBSQL.Open(PBSession.CurrentSession.rtthis, c3);
				// The body runs once before the test, so the first fetch happens without a prior
				// check. The loop ends on the first fetch whose SQLCode is not 0, and that fetch
				// adds no entry.
				do
				{
					// T_PBL_PBSQL_FETCH . FETCH CURSOR FOR SELECT
					IPBValue[] fetch_values = new IPBValue[] { cold_date_time, escalate_time, responsible_code, officer_type_code, reason_code, comment, escalate_code, officer_code, sent_from };
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, c3, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, fetch_values);
					cold_date_time = (PBDateTime) fetch_values[0];
					escalate_time = (PBDateTime) fetch_values[1];
					responsible_code = (PBString) fetch_values[2];
					officer_type_code = (PBString) fetch_values[3];
					reason_code = (PBString) fetch_values[4];
					comment = (PBString) fetch_values[5];
					escalate_code = (PBString) fetch_values[6];
					officer_code = (PBString) fetch_values[7];
					sent_from = (PBString) fetch_values[8];
					// Only a successful fetch adds an entry. The values copied back by a failed
					// fetch are ignored.
					if (tran_object.SQLCode == 0)
					{
						// num starts at 0 and rises by one per row, so entries fill positions 1,
						// 2, 3 and onward in the cursor's newest-first order.
						num++;
						((c__notification_details)notification_list.notification_dets[notification_list.notification_dets.Extend((int)num)]).escalate_time = escalate_time;
						((c__notification_details)notification_list.notification_dets[notification_list.notification_dets.Extend((int)num)]).auto_ind = escalate_code;
						((c__notification_details)notification_list.notification_dets[notification_list.notification_dets.Extend((int)num)]).comments = c__f_encode_base64_string.f_encode_base64_string(comment);
						((c__notification_details)notification_list.notification_dets[notification_list.notification_dets.Extend((int)num)]).officer_type_code = officer_type_code;
						// Reset for each row so a code with no case gives an empty label instead
						// of the previous row's label.
						action_description = "";
						// The code is upper-cased first, so "a" and "A" both give "Action". A code
						// such as "Z" matches no case and leaves the label empty.
						switch(PBSystemFunctions.Upper(officer_type_code).Value)
						{
						case "A":
							action_description = "Action";
							break;
						case "R":
							action_description = "Responsible";
							break;
						case "S":
							action_description = "Supervisor";
							break;
						case "I":
							action_description = "Input";
							break;
						case "O":
							action_description = "Other";
							break;
						case "E":
							action_description = "Escalation";
							break;
						case "M":
							action_description = "Sender";
							break;
						case "X":
							action_description = "External";
							break;
						case "P":
							action_description = "Adhoc";
							break;
						case "N":
							action_description = "Notify";
							break;
						case "B":
							action_description = "Insurance";
							break;
						case "C":
							action_description = "Provider";
							break;
						case "D":
							action_description = "Customer";
							break;
						case "F":
							action_description = "Officer";
							break;
						}
						((c__notification_details)notification_list.notification_dets[notification_list.notification_dets.Extend((int)num)]).officer_type = action_description;
						reason_sent = "";
						// reason_code is translated with the site's t_entity and t_actn values
						// read before the loop.
						reason_sent = c__f_rs_get_notify_type.f_rs_get_notify_type(reason_code, type, type_ref);
						((c__notification_details)notification_list.notification_dets[notification_list.notification_dets.Extend((int)num)]).reason_sent = reason_sent;
						// Request and action ids are cast to decimal for this call. The row's two
						// date-times narrow it to this notification.
						sent_to = c__f_rs_get_sent_to.f_rs_get_sent_to((PBDecimal)request_id, (PBDecimal)action_id, cold_date_time, escalate_time);
						((c__notification_details)notification_list.notification_dets[notification_list.notification_dets.Extend((int)num)]).sent_to = sent_to;
						lname = "";
						unit = "";
						// Upper makes the "ENGINE" test case-insensitive. Any "@" in sent_from
						// also takes this branch, so sent_by shows sent_from directly, for example
						// "x@y".
						if (( PBSystemFunctions.Upper(officer_code) == "ENGINE" ) || ( PBSystemFunctions.Pos(sent_from, "@") > 0 ))
						{
							lname = sent_from;
							if (( PBSystemFunctions.IsNull(lname) ) || ( lname == "" ))
							{
								lname = officer_code;
							}
						}
						else
						{
							// This lookup runs on sqlca, not on the cursor's tran_object, so it
							// does not reset tran_object.SQLCode that drives the loop. If the code
							// is not found, uspec, uval and unit keep the empty values set before
							// the select, and the null checks below cover null columns.
							uspec = "";
							uval = "";
							IPBValue[] responsible_values = new IPBValue[] { uspec, uval, unit };
							// The third column, mail_id, lands in unit and is shown in parentheses
							// after the name.
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select surname,given_names,mail_id     from sr_responsible    where responsible_code = " , " " }, new IPBValue[] { officer_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { officer_code }, responsible_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
							uspec = (PBString) responsible_values[0];
							uval = (PBString) responsible_values[1];
							unit = (PBString) responsible_values[2];
							if (PBSystemFunctions.IsNull(uspec))
							{
								uspec = "";
							}
							if (PBSystemFunctions.IsNull(uval))
							{
								uval = "";
							}
							if (PBSystemFunctions.IsNull(unit))
							{
								unit = "";
							}
							// Given names come before surname. With given names "G", surname "S"
							// and mail_id "M" the result is "G S(M)". With all three empty or null
							// it is a single space.
							lname = uval + " " + uspec;
							if (unit != "")
							{
								lname += "(" + unit + ")";
							}
						}
						((c__notification_details)notification_list.notification_dets[notification_list.notification_dets.Extend((int)num)]).sent_by = lname;
					}
				}
				while (tran_object.SQLCode == 0);
				// T_PBL_PBSQL_CLOSE . CLOSE CURSOR FOR SELECT
				PBSQL.Close(PBSession.CurrentSession.rtthis, c3);
			}
			else
			{
				// c4 returns action_id as its first column, so each row carries its own action for
				// the sent_to lookup.
				c4 = new DBCursor("__DBVARPrefix_c1", new string[] { "select action_id,escalate_date,escalate_time,responsible_code,officer_type,log_type,comments,auto_ind,sender_code,sent_from    from sr_escalate_log where request_id = " , " order by escalate_time desc " }, new IPBValue[] { request_id }, tran_object);
				// T_PBL_PBSQL_OPEN . OPEN CURSOR FOR SELECT
				PBSQL.Open(PBSession.CurrentSession.rtthis, c4);
				// Same fetch-then-test loop as the action-filtered branch. num still starts at 0
				// because only one branch runs.
				do
				{
					// T_PBL_PBSQL_FETCH . FETCH CURSOR FOR SELECT
					IPBValue[] fetch_values = new IPBValue[] { respond_action_id, cold_date_time, escalate_time, responsible_code, officer_type_code, reason_code, comment, escalate_code, officer_code, sent_from };
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, c4, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, fetch_values);
					// Holds this row's action_id. It is used instead of the action_id parameter,
					// which is zero or negative in this branch.
					respond_action_id = (PBLong) fetch_values[0];
					cold_date_time = (PBDateTime) fetch_values[1];
					escalate_time = (PBDateTime) fetch_values[2];
					responsible_code = (PBString) fetch_values[3];
					officer_type_code = (PBString) fetch_values[4];
					reason_code = (PBString) fetch_values[5];
					comment = (PBString) fetch_values[6];
					escalate_code = (PBString) fetch_values[7];
					officer_code = (PBString) fetch_values[8];
					sent_from = (PBString) fetch_values[9];
					// As above, a fetch that ends the cursor or fails adds no entry.
					if (tran_object.SQLCode == 0)
					{
						num++;
						((c__notification_details)notification_list.notification_dets[notification_list.notification_dets.Extend((int)num)]).escalate_time = escalate_time;
						((c__notification_details)notification_list.notification_dets[notification_list.notification_dets.Extend((int)num)]).auto_ind = escalate_code;
						((c__notification_details)notification_list.notification_dets[notification_list.notification_dets.Extend((int)num)]).comments = c__f_encode_base64_string.f_encode_base64_string(comment);
						((c__notification_details)notification_list.notification_dets[notification_list.notification_dets.Extend((int)num)]).officer_type_code = officer_type_code;
						action_description = "";
						// Same mapping as the action-filtered loop: upper-cased single-letter
						// codes, with an empty label for any other code.
						switch(PBSystemFunctions.Upper(officer_type_code).Value)
						{
						case "A":
							action_description = "Action";
							break;
						case "R":
							action_description = "Responsible";
							break;
						case "S":
							action_description = "Supervisor";
							break;
						case "I":
							action_description = "Input";
							break;
						case "O":
							action_description = "Other";
							break;
						case "E":
							action_description = "Escalation";
							break;
						case "M":
							action_description = "Sender";
							break;
						case "X":
							action_description = "External";
							break;
						case "P":
							action_description = "Adhoc";
							break;
						case "N":
							action_description = "Notify";
							break;
						case "B":
							action_description = "Insurance";
							break;
						case "C":
							action_description = "Provider";
							break;
						case "D":
							action_description = "Customer";
							break;
						case "F":
							action_description = "Officer";
							break;
						}
						((c__notification_details)notification_list.notification_dets[notification_list.notification_dets.Extend((int)num)]).officer_type = action_description;
						reason_sent = "";
						reason_sent = c__f_rs_get_notify_type.f_rs_get_notify_type(reason_code, type, type_ref);
						((c__notification_details)notification_list.notification_dets[notification_list.notification_dets.Extend((int)num)]).reason_sent = reason_sent;
						// Unlike the action-filtered loop, the action id comes from the row, so
						// each entry's sent-to matches its own action.
						sent_to = c__f_rs_get_sent_to.f_rs_get_sent_to((PBDecimal)request_id, (PBDecimal)respond_action_id, cold_date_time, escalate_time);
						((c__notification_details)notification_list.notification_dets[notification_list.notification_dets.Extend((int)num)]).sent_to = sent_to;
						lname = "";
						unit = "";
						// Same sent-by rule as above: the engine or an address in sent_from is
						// shown as is, and officer_code is the fallback when sent_from is null or
						// empty.
						if (( PBSystemFunctions.Upper(officer_code) == "ENGINE" ) || ( PBSystemFunctions.Pos(sent_from, "@") > 0 ))
						{
							lname = sent_from;
							if (( PBSystemFunctions.IsNull(lname) ) || ( lname == "" ))
							{
								lname = officer_code;
							}
						}
						else
						{
							uspec = "";
							uval = "";
							IPBValue[] responsible_values = new IPBValue[] { uspec, uval, unit };
							// Same sr_responsible lookup on sqlca. uspec and uval are cleared
							// first, and unit was cleared at the top of this row.
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select surname,given_names,mail_id     from sr_responsible    where responsible_code = " , " " }, new IPBValue[] { officer_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { officer_code }, responsible_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
							uspec = (PBString) responsible_values[0];
							uval = (PBString) responsible_values[1];
							unit = (PBString) responsible_values[2];
							if (PBSystemFunctions.IsNull(uspec))
							{
								uspec = "";
							}
							if (PBSystemFunctions.IsNull(uval))
							{
								uval = "";
							}
							if (PBSystemFunctions.IsNull(unit))
							{
								unit = "";
							}
							lname = uval + " " + uspec;
							if (unit != "")
							{
								lname += "(" + unit + ")";
							}
						}
						((c__notification_details)notification_list.notification_dets[notification_list.notification_dets.Extend((int)num)]).sent_by = lname;
					}
				}
				while (tran_object.SQLCode == 0);
				// T_PBL_PBSQL_CLOSE . CLOSE CURSOR FOR SELECT
				PBSQL.Close(PBSession.CurrentSession.rtthis, c4);
			}
			// sqlca is only stopped when the login message contains "database". The search is
			// case-sensitive, so the wording of the login message decides whether the shared
			// connection is closed. tran_object is stopped here once its cursor is closed.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, tran_object);
			// Pos gives the 1-based position of "database" in the login message, or 0 when it is
			// absent.
			idx = PBSystemFunctions.Pos(msg, "database");
			if (idx != 0)
			{
				// T_PBL_PBSQL_STOP . STOP SQLCA FOR DATABASE OPERATIONS
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// T_PBL_RETURN_STMT . RETURN Return statement
		return notification_list;
	}
}
