/*
 * Builds an officer summary for a web-service caller. It checks the caller's credentials, then
 * loads one officer's record with division, department, centre and class names, then gathers that
 * officer's requests and unfinalised actions with their descriptions and comment histories.
 * Control either leaves early after a failed login or unknown officer, or runs a fixed chain of
 * single-row selects and cursor loops. These fill the reused officer, request and action objects,
 * and clones of them are stored in the returned summary. The officer record and the driving
 * cursors use sqlca. The name lookups inside those cursor loops run on a second transaction,
 * trans, which must be started first and is stopped on both exit paths.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;


public partial class c__ws_traveller : Sybase.PowerBuilder.PBNonVisualObject
{
	// PBTYPE: function public c__officer_summary c__ws_traveller.ws_get_officer_summary(string, string, string, long) 
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_officer_summary", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__officer_summary ws_get_officer_summary(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString officer_code, Sybase.PowerBuilder.PBLong max_req)
	{
		// Holds the status code from the login check. It reaches summary.ws_status only when
		// validation fails.
		Sybase.PowerBuilder.PBLong login_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		// One counter is shared by every phase. It marks the officer as found, indexes name_ids,
		// counts request ids from each of two sources, and gives the index at which each request
		// and action entry is stored in summary. Each phase resets it to 0 or 1 before use, so
		// code moved between phases must keep those resets in step.
		Sybase.PowerBuilder.PBLong count = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Receives the 1-based position of "database" inside login_message at the normal exit. A
		// value of 0 means the word does not occur, and then sqlca is stopped.
		Sybase.PowerBuilder.PBLong pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Shared by four fetches: linked requests, open requests, request details, and the action
		// cursor, which loads the action's own request id into it. Each loop reloads it from its
		// own fetch before reading it.
		Sybase.PowerBuilder.PBLong request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong position_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong after_pos_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong action_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Keeps trans.SQLCode from the action-comment fetch. The break test and that loop's while
		// condition both read this copy, so both use the value from that one fetch.
		Sybase.PowerBuilder.PBLong fetch_code = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Filled at indexes 1..n by the name cursor, one element per fetched name_id. UpperBound
		// is 0 when the officer has no rows in sr_new_name, and then the linked-request query is
		// skipped entirely.
		Sybase.PowerBuilder.PBUnboundedLongArray name_ids = new Sybase.PowerBuilder.PBUnboundedLongArray();
		// The sum of two counts: request ids reached through the officer's names, plus the
		// officer's open requests. For example, 3 linked ids and 2 open requests give 5, which
		// goes to summary.request_cnt. An id found by both queries adds 2 here, while the later IN
		// list returns that request row once.
		Sybase.PowerBuilder.PBLong request_total = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString given_names = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString telephone = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString supervisor_code = Sybase.PowerBuilder.PBString.DefaultValue;
		// The officer's own user_id column, kept apart from the caller's user_id parameter, which
		// is used only for the login check. It keys the sr_user_options lookup that yields
		// centre_code.
		Sybase.PowerBuilder.PBString officer_user_id = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString mail_id = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString group_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString status_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString other_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString terminate_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString fax_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString computer_point = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString comments = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString profile_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString profile_password = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString mail_client_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString calendar_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString user_profile = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString security_group = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString case_mgr = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString div_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString dep_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString def_printer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString mobile_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString location = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString officer_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString level_no = Sybase.PowerBuilder.PBString.DefaultValue;
		// The message from the login check. Besides filling summary.ws_message on failure, it is
		// searched for "database" at both exits to decide whether sqlca is stopped.
		Sybase.PowerBuilder.PBString login_message = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString service_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString request_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString function_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString finalised_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		// The responsible officer on each fetched request. It may differ from officer_code for
		// requests reached through names, and it drives the per-request surname and given-names
		// lookup.
		Sybase.PowerBuilder.PBString req_officer_code = Sybase.PowerBuilder.PBString.DefaultValue;
		// Accumulates multi-part strings before they are passed to f_encode_base64_string: the
		// request description parts, the request comment entries and, after being set to empty,
		// each action's comment entries.
		Sybase.PowerBuilder.PBString text = Sybase.PowerBuilder.PBString.DefaultValue;
		// A scratch string reused for looked-up names, fetched text parts, formatted dates and
		// times, and the action id key for comment lookups. Each use assigns it before reading it.
		Sybase.PowerBuilder.PBString temp = Sybase.PowerBuilder.PBString.DefaultValue;
		// Given names from the per-request and per-action officer lookups. The officer's own given
		// names stay in given_names.
		Sybase.PowerBuilder.PBString first_names = Sybase.PowerBuilder.PBString.DefaultValue;
		// String form of request_id. The comment query matches it against sr_comments.key_code,
		// which is compared as text.
		Sybase.PowerBuilder.PBString key_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString comment_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString comment_txt = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString comment_surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString comment_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
		// The officer on each fetched action row. It keys the lookup that fills
		// action.action_officer_name.
		Sybase.PowerBuilder.PBString action_officer_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString outcome_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString reason_assigned = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString status_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString action_finalised_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString in_time_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString priority_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString skip_time_taken = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString change_booked_date = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString change_action_reqd = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString change_action_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString change_priority = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString escalated_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString action_format = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString officer_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString div_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString dep_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString priority_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString action_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString assign_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString status_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString centre_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString centre_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString class_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString class_code = Sybase.PowerBuilder.PBString.DefaultValue;
		// Comma-separated ids of the officer's requests with finalised_ind 'N', for example
		// "101,102". It stays empty when there are none.
		Sybase.PowerBuilder.PBString open_request_ids = Sybase.PowerBuilder.PBString.DefaultValue;
		// Comma-separated name ids with no leading comma: the first id is written alone and later
		// ids get a "," prefix. Example: name_ids {12, 40, 7} gives "12,40,7".
		Sybase.PowerBuilder.PBString name_id_list = Sybase.PowerBuilder.PBString.DefaultValue;
		// Holds, in turn, the name-id query text, the merged request-id list, and the full request
		// select built around that list. Both dynamic cursors are prepared from it through sqlsa.
		Sybase.PowerBuilder.PBString sql = Sybase.PowerBuilder.PBString.DefaultValue;
		// Comma-separated request ids linked to the officer's names through sr_req_names, built
		// the same way as name_id_list. It is only filled when name_ids is non-empty.
		Sybase.PowerBuilder.PBString named_request_ids = Sybase.PowerBuilder.PBString.DefaultValue;
		// Taken from the login result. False sends the method straight to the exit with the login
		// status and message.
		Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		// Date and time parts taken from each comment's key_date and key_time datetimes. They are
		// formatted as "dd-mmm-yy" and "hh:mm AM/PM" in the comment text.
		Sybase.PowerBuilder.PBDate key_date = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBTime key_time_of_day = Sybase.PowerBuilder.PBTime.DefaultValue;
		// A request's creation and due datetimes, fetched as DateTime and copied into
		// request_datetime and due_datetime.
		Sybase.PowerBuilder.PBDateTime request_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime booked_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime key_datetime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime key_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime assign_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime outcome_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		// The due datetime of each action row, kept apart from booked_time, which belongs to the
		// request loop.
		Sybase.PowerBuilder.PBDateTime action_booked_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		// The object returned on every path. On a failed login or unknown officer it carries only
		// ws_status and ws_message.
		c__officer_summary summary = (c__officer_summary)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_summary));
		// Working buffers. Each is filled field by field, then a clone is stored in summary, so
		// the buffer can be refilled for the next row without altering entries already stored.
		c__officer_details officer = (c__officer_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_details));
		c__request_details request = (c__request_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_details));
		c__action_details action = (c__action_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_details));
		// This instance is replaced by a clone of the login check's result before it is read.
		c__login_result login = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// Stays null unless the credentials are validated. Only on that path is it created,
		// started and later stopped.
		Sybase.PowerBuilder.PBTransaction trans = null;
		// Each cursor is constructed just before it is opened, and closed after its fetch loop
		// ends.
		Sybase.PowerBuilder.DB.DBCursor name_cursor = null;
		Sybase.PowerBuilder.DB.DBCursor name_request_cursor = null;
		Sybase.PowerBuilder.DB.DBCursor open_request_cursor = null;
		Sybase.PowerBuilder.DB.DBCursor request_cursor = null;
		Sybase.PowerBuilder.DB.DBCursor text_cursor = null;
		Sybase.PowerBuilder.DB.DBCursor request_comment_cursor = null;
		Sybase.PowerBuilder.DB.DBCursor action_cursor = null;
		Sybase.PowerBuilder.DB.DBCursor action_comment_cursor = null;
		// f_check_login receives the caller's user id and password. A clone of its result supplies
		// validated, ws_status and ws_message.
		login = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = login.validated;
		login_status = login.ws_status;
		login_message = login.ws_message;
		//* If not validated Then
		if((bool)(validated == new Sybase.PowerBuilder.PBBoolean(false)))
		{
		//*   summary.ws_status = login_status
			summary.ws_status = login_status;
		//*   summary.ws_message = login_message
			summary.ws_message = login_message;
		}
		else
		{
		//* Else
		//*	transaction trans
			trans=(Sybase.PowerBuilder.PBTransaction)base.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
			// trans copies only DBMS, Database, ServerName and DBParm from sqlca before it is
			// started.
			trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			trans.DBParm =c__traveller.GetCurrentApplication().sqlca.DBParm;
			// Connects trans. Every lookup inside the request and action cursor loops runs on
			// trans, so sqlca.SQLCode, which ends those loops, is set only by the loops' own
			// fetches.
			Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, trans,c__traveller.GetCurrentApplication().FreeDBLibraries);
		//*	select responsible_code,surname,given_names,telephone,supervisor_code,user_id, 
		//*		mail_id,group_code,status_ind,other_officer,terminate_ind,fax_no, 
		//*		level_no,div_code,dep_code,def_printer,mobile_no,location,officer_type, 
		//*		computer_point,comments,profile_name,profile_password,mail_client_type,  
		//*		calendar_code,user_profile,security_group,case_mgr,class_code      
		//*	into :responsible_code,:surname,:given_names,:telephone,:supervisor_code,:officer_user_id, 
		//*		:mail_id,:group_code,:status_ind,:other_officer,:terminate_ind,:fax_no, 
		//*		:level_no,:div_code,:dep_code,:def_printer,:mobile_no,:location,:officer_type, 
		//*		:computer_point,:comments,:profile_name,:profile_password,:mail_client_type,:calendar_code,:user_profile,:security_group,:case_mgr,:class_code 
		//*	from sr_responsible 
		//*	where responsible_code = :officer_code 
		//*	order by surname,given_names
   IPBValue[] officer_values;



			// The 29 output slots match the select's column order: officer_values[i] receives
			// column i. A new column needs a slot at the same index here, an entry in the
			// DBOutputVarInfo and PBDataType arrays, and a matching unpack on the line after the
			// select.
			officer_values = new Sybase.PowerBuilder.IPBValue[]{responsible_code, surname, given_names, telephone, supervisor_code, officer_user_id, mail_id, group_code, status_ind, other_officer, terminate_ind, fax_no, level_no, div_code, dep_code, def_printer, mobile_no, location, officer_type, computer_point, comments, profile_name, profile_password, mail_client_type, calendar_code, user_profile, security_group, case_mgr, class_code};
			// Runs on sqlca with officer_code as the only bound value. A following SQLCode of 0
			// means a row was read. Any other code, including no matching row, takes the "Invalid
			// Officer Code" branch.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select responsible_code,surname,given_names,telephone,supervisor_code,user_id,   mail_id,group_code,status_ind,other_officer,terminate_ind,fax_no,   level_no,div_code,dep_code,def_printer,mobile_no,location,officer_type,   computer_point,comments,profile_name,profile_password,mail_client_type,   calendar_code,user_profile,security_group,case_mgr,class_code     from sr_responsible    where responsible_code = ", "    order by surname,given_names "}, new Sybase.PowerBuilder.IPBValue[]{officer_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{officer_code}, officer_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			// Copies each slot back into its variable by index, from responsible_code at 0 to
			// class_code at 28.
			responsible_code = (Sybase.PowerBuilder.PBString)officer_values[0];surname = (Sybase.PowerBuilder.PBString)officer_values[1];given_names = (Sybase.PowerBuilder.PBString)officer_values[2];telephone = (Sybase.PowerBuilder.PBString)officer_values[3];supervisor_code = (Sybase.PowerBuilder.PBString)officer_values[4];officer_user_id = (Sybase.PowerBuilder.PBString)officer_values[5];mail_id = (Sybase.PowerBuilder.PBString)officer_values[6];group_code = (Sybase.PowerBuilder.PBString)officer_values[7];status_ind = (Sybase.PowerBuilder.PBString)officer_values[8];other_officer = (Sybase.PowerBuilder.PBString)officer_values[9];terminate_ind = (Sybase.PowerBuilder.PBString)officer_values[10];fax_no = (Sybase.PowerBuilder.PBString)officer_values[11];level_no = (Sybase.PowerBuilder.PBString)officer_values[12];div_code = (Sybase.PowerBuilder.PBString)officer_values[13];dep_code = (Sybase.PowerBuilder.PBString)officer_values[14];def_printer = (Sybase.PowerBuilder.PBString)officer_values[15];mobile_no = (Sybase.PowerBuilder.PBString)officer_values[16];location = (Sybase.PowerBuilder.PBString)officer_values[17];officer_type = (Sybase.PowerBuilder.PBString)officer_values[18];computer_point = (Sybase.PowerBuilder.PBString)officer_values[19];comments = (Sybase.PowerBuilder.PBString)officer_values[20];profile_name = (Sybase.PowerBuilder.PBString)officer_values[21];profile_password = (Sybase.PowerBuilder.PBString)officer_values[22];mail_client_type = (Sybase.PowerBuilder.PBString)officer_values[23];calendar_code = (Sybase.PowerBuilder.PBString)officer_values[24];user_profile = (Sybase.PowerBuilder.PBString)officer_values[25];security_group = (Sybase.PowerBuilder.PBString)officer_values[26];case_mgr = (Sybase.PowerBuilder.PBString)officer_values[27];class_code = (Sybase.PowerBuilder.PBString)officer_values[28];
		//*	if SQLCA.SQLCode = 0 then
			if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
			{
		//*		count = count + 1
				count = count + 1;
		//*		officer.responsible_code = responsible_code
				officer.responsible_code = responsible_code;
		//*		officer.surname = surname
				officer.surname = surname;
		//*		officer.given_names = given_names
				officer.given_names = given_names;
		//*		officer.telephone = telephone
				officer.telephone = telephone;
		//*		officer.supervisor_code = supervisor_code
				officer.supervisor_code = supervisor_code;
		//*		officer.user_id = officer_user_id
				officer.user_id = officer_user_id;
		//*		officer.mail_id = mail_id
				officer.mail_id = mail_id;
		//*		officer.group_code = group_code
				officer.group_code = group_code;
		//*		officer.status_ind = status_ind
				officer.status_ind = status_ind;
		//*		officer.other_officer = other_officer
				officer.other_officer = other_officer;
		//*		officer.terminate_ind = terminate_ind
				officer.terminate_ind = terminate_ind;
		//*		officer.fax_no = fax_no
				officer.fax_no = fax_no;
		//*		officer.level_no = level_no
				officer.level_no = level_no;
		//*		officer.div_code = div_code
				officer.div_code = div_code;
		//*		officer.dep_code = dep_code
				officer.dep_code = dep_code;
		//*		officer.default_printer = def_printer
				officer.default_printer = def_printer;
		//*		officer.mobile_no = mobile_no
				officer.mobile_no = mobile_no;
		//*		officer.location = location
				officer.location = location;
		//*		officer.officer_type = officer_type
				officer.officer_type = officer_type;
		//*		officer.provider_no = computer_point
				officer.provider_no = computer_point;
		//*		officer.comments = comments
				officer.comments = comments;
		//*		officer.profile_name = profile_name
				officer.profile_name = profile_name;
		//*		officer.profile_password = profile_password
				officer.profile_password = new Sybase.PowerBuilder.PBString("");
		//*		officer.mail_client_type = mail_client_type
				officer.mail_client_type = mail_client_type;
		//*		officer.calendar_code = calendar_code
				officer.calendar_code = calendar_code;
		//*		officer.user_profile = user_profile
				officer.user_profile = user_profile;
		//*		officer.security_group = security_group
				officer.security_group = security_group;
		//*		officer.case_mgr = case_mgr
				officer.case_mgr = case_mgr;
		//*		if not isnull(div_code) and div_code <> '' 
				if((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(div_code) | div_code == new Sybase.PowerBuilder.PBString("")))
				{
		//*			select div_name   
		//*			into :div_name 
		//*			from sr_div_codes  
		//*			where div_code = :div_code
   IPBValue[] div_values;



					// Runs only when div_code is neither null nor empty, and uses sqlca. The
					// result goes to officer.div_name without a SQLCode check.
					div_values = new Sybase.PowerBuilder.IPBValue[]{div_name};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select div_name     from sr_div_codes    where div_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{div_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{div_code}, div_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					div_name = (Sybase.PowerBuilder.PBString)div_values[0];
		//* 			officer.div_name = div_name
					officer.div_name = div_name;
		//* 			if not isnull(dep_code) and dep_code <> ''
					if((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(dep_code) | dep_code == new Sybase.PowerBuilder.PBString("")))
					{
		//*				select dep_name  
		//*				into :dep_name  
		//*				from sr_dep_codes  
		//*				where div_code = :div_code
		//*  				and dep_code = :dep_code
   IPBValue[] dep_values;



						// Nested in the division block, so it runs only when both div_code and
						// dep_code are set. The pair forms the key into sr_dep_codes.
						dep_values = new Sybase.PowerBuilder.IPBValue[]{dep_name};
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select dep_name     from sr_dep_codes    where div_code = ", "    and dep_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{div_code, dep_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{div_code, dep_code}, dep_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						dep_name = (Sybase.PowerBuilder.PBString)dep_values[0];
		//*				officer.dep_name = dep_name
						officer.dep_name = dep_name;
		//*			end if
					}
		//*		end if
				}
		//*		select centre_code 
		//*		into :centre_code 
		//*		from sr_user_options 
		//*		where user_id = :officer_user_id
   IPBValue[] centre_code_values;



				// The centre is found through the officer's user_id in sr_user_options, not
				// through officer_code. The name lookup below is skipped when this yields null or
				// an empty string.
				centre_code_values = new Sybase.PowerBuilder.IPBValue[]{centre_code};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select centre_code     from sr_user_options    where user_id = ", " "}, new Sybase.PowerBuilder.IPBValue[]{officer_user_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{officer_user_id}, centre_code_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				centre_code = (Sybase.PowerBuilder.PBString)centre_code_values[0];
		//*		if not isnull(centre_code) and centre_code <> ''
				if((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(centre_code) | centre_code == new Sybase.PowerBuilder.PBString("")))
				{
		//*			select centre_name
		//*			into :centre_name      
		//*			from sr_centre_type  
		//*			where centre_code = :centre_code
   IPBValue[] centre_values;



					// Runs only for a non-empty centre_code, and uses sqlca. The result goes to
					// officer.centre_name.
					centre_values = new Sybase.PowerBuilder.IPBValue[]{centre_name};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select centre_name     from sr_centre_type    where centre_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{centre_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{centre_code}, centre_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					centre_name = (Sybase.PowerBuilder.PBString)centre_values[0];
		//*			officer.centre_name = centre_name
					officer.centre_name = centre_name;
		//*		end if 
				}
		//*		if not isnull(class_code) and class_code <> '' 
				if((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(class_code) | class_code == new Sybase.PowerBuilder.PBString("")))
				{
		//*			select class_name
		//*			into :class_name      
		//*			from sr_officer_classes  
		//*			where class_code = :class_code
   IPBValue[] class_values;



					// Runs only for a non-empty class_code from the officer row. The result goes
					// to officer.class_name.
					class_values = new Sybase.PowerBuilder.IPBValue[]{class_name};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select class_name     from sr_officer_classes    where class_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{class_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{class_code}, class_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					class_name = (Sybase.PowerBuilder.PBString)class_values[0];
		//*			officer.class_name = class_name
					officer.class_name = class_name;
		//*		end if 
				}
		//*		summary.officer_det = officer
				summary.officer_det = Sybase.PowerBuilder.PBSystemFunctions.PBClone(officer);
		//*	else
			}
			else
			{
		//*		summary.ws_message = "Invalid Officer Code"
				summary.ws_message = new Sybase.PowerBuilder.PBString("Invalid Officer Code");
		//*		summary.ws_status = -1
				summary.ws_status = new Sybase.PowerBuilder.PBInt(-1);
				// On an unknown officer trans is already connected, so it is stopped before the
				// early return. No request or action work runs on this path.
				Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, trans);
				// Same rule as the normal exit: Pos returns 0 when "database" does not occur in
				// login_message, and only then is sqlca stopped before returning.
				if((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(login_message, new Sybase.PowerBuilder.PBString("database")) == new Sybase.PowerBuilder.PBInt(0)))
				{
					Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
		//*		return summary
				return summary;
		//*	end if
			}
		//*	request_total = 0
			request_total = new Sybase.PowerBuilder.PBInt(0);
		//*	count = 0
			count = new Sybase.PowerBuilder.PBInt(0);
		//*	declare mycursor cursor for  		
		//*	select name_id 
		//*	from sr_new_name 
		//*	where responsible_code = :officer_code
			name_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c8", new string[]{"select name_id from sr_new_name where responsible_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{officer_code}, c__traveller.GetCurrentApplication().sqlca);
			if(!(name_cursor != null))
			{
				name_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c8", new string[]{"select name_id from sr_new_name where responsible_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{officer_code}, c__traveller.GetCurrentApplication().sqlca);
			}
		//*	open mycursor;
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, name_cursor);
		//*	do  
			do
			{
		//*		fetch mycursor into :name_id;
				IPBValue[] name_values;



				// Each fetch fills a one-element array and copies the value back into name_id. Any
				// non-zero SQLCode, end of rows or an error, ends the do-while, and the inner
				// SQLCode test keeps a failed fetch from being stored. Extend(count) grows
				// name_ids to at least count before assigning, so three rows leave an upper bound
				// of 3.
				name_values = new Sybase.PowerBuilder.IPBValue[]{name_id};
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, name_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long}, name_values);
				name_id = (Sybase.PowerBuilder.PBLong)name_values[0];
		//*		if SQLCA.SQLCode = 0 then
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
				{
		//*			count = count + 1
					count = count + 1;
		//*			name_ids[count] = name_id 
					((Sybase.PowerBuilder.PBArray)name_ids)[name_ids.Extend((int)count)] = name_id;
		//*		end if
				}
		//*	loop while SQLCA.SQLCode = 0
			}
			while((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)) );
		//*	close mycursor;
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, name_cursor);
		//*	name_id_list = ''
			name_id_list = new Sybase.PowerBuilder.PBString("");
		//*	if UpperBound(name_ids) > 0 then 
			if((bool)(Sybase.PowerBuilder.PBSystemFunctions.UpperBound(name_ids) > new Sybase.PowerBuilder.PBInt(0)))
			{
		//*		count = 1
				count = new Sybase.PowerBuilder.PBInt(1);
		//*		for name_id = count to UpperBound(name_ids) 
				for(; (bool)(count <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(name_ids)); ){	name_id = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)name_ids)[count];
		//*			if count = 1 then
					if((bool)(count == new Sybase.PowerBuilder.PBInt(1)))
					{
		//*				name_id_list = string(name_id)
						name_id_list = Sybase.PowerBuilder.PBSystemFunctions.String(name_id);
		//*			else 
					}
					else
					{
		//*				name_id_list += ',' + string(name_id)
						name_id_list += new Sybase.PowerBuilder.PBString(",") + Sybase.PowerBuilder.PBSystemFunctions.String(name_id);
		//*			end if
					}
		//*		next
					count += (Sybase.PowerBuilder.PBLong)1;
				}
		//*		sql = 'select request_id from sr_req_names where name_id in (' + name_id_list + ')'
				sql = new Sybase.PowerBuilder.PBString("select request_id from sr_req_names where name_id in (") + name_id_list + new Sybase.PowerBuilder.PBString(")");
		//*		count = 0
				count = new Sybase.PowerBuilder.PBInt(0);
		//* 		DECLARE my_cursor DYNAMIC CURSOR FOR SQLSA;
				name_request_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
		//*		prepare SQLSA from :sql;
				Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, sql.Value, c__traveller.GetCurrentApplication().sqlca);
				if(!(name_request_cursor != null))
				{
					name_request_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
				}
		//*		open dynamic my_cursor;
				Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, name_request_cursor, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_my_cursor"), null);
		//*		do  
				do
				{
		//*			fetch my_cursor into :request_id;
					IPBValue[] named_request_values;



					// The dynamic cursor runs "select request_id from sr_req_names where name_id
					// in (" + name_id_list + ")", for example "in (12,40,7)". Each fetched id is
					// appended to named_request_ids, and the final count becomes request_total.
					// Its SQLCode is read from sqlca, the transaction sqlsa was prepared against.
					named_request_values = new Sybase.PowerBuilder.IPBValue[]{request_id};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, name_request_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long}, named_request_values);
					request_id = (Sybase.PowerBuilder.PBLong)named_request_values[0];
		//*			if SQLCA.SQLCode = 0 then 
					if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
					{
		//*				count = count + 1
						count = count + 1;
		//* 				if count = 1 then
						if((bool)(count == new Sybase.PowerBuilder.PBInt(1)))
						{
		//*					named_request_ids = string(request_id)
							named_request_ids = Sybase.PowerBuilder.PBSystemFunctions.String(request_id);
		//*				else 
						}
						else
						{
		//* 					named_request_ids += ',' + string(request_id)
							named_request_ids += new Sybase.PowerBuilder.PBString(",") + Sybase.PowerBuilder.PBSystemFunctions.String(request_id);
		//* 				end if
						}
		//* 			end if
					}
		//* 		loop while SQLCA.SQLCode = 0
				}
				while((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)) );
		//* 		close my_cursor;
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, name_request_cursor);
		//* 		request_total = count
				request_total = count;
		//* 	end if
			}
		//* 	open_request_ids = ''
			open_request_ids = new Sybase.PowerBuilder.PBString("");
		//*	count = 0
			count = new Sybase.PowerBuilder.PBInt(0);
		//*	DECLARE mycursor2 cursor for  		
		//*	select request_id 
		//*	from sr_requests 
		//*	where responsible_code = :officer_code 
		//* 		and finalised_ind = 'N' 
			open_request_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[]{"select request_id from sr_requests where responsible_code = ", " and finalised_ind = 'N' "}, new Sybase.PowerBuilder.IPBValue[]{officer_code}, c__traveller.GetCurrentApplication().sqlca);
			// Open requests are those where the officer is responsible and finalised_ind is
			// exactly 'N'.
			if(!(open_request_cursor != null))
			{
				open_request_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[]{"select request_id from sr_requests where responsible_code = ", " and finalised_ind = 'N' "}, new Sybase.PowerBuilder.IPBValue[]{officer_code}, c__traveller.GetCurrentApplication().sqlca);
			}
		//*	open mycursor2;
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, open_request_cursor);
		//*	do  
			do
			{
		//*		fetch mycursor2 into :request_id;
				IPBValue[] open_request_values;



				// Same fetch pattern as the name cursor. Ids build open_request_ids, and this
				// loop's count is added to request_total after the cursor closes.
				open_request_values = new Sybase.PowerBuilder.IPBValue[]{request_id};
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, open_request_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long}, open_request_values);
				request_id = (Sybase.PowerBuilder.PBLong)open_request_values[0];
		//*		if SQLCA.SQLCode = 0 then
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
				{
		//*			count = count + 1
					count = count + 1;
		//* 			if count = 1 then
					if((bool)(count == new Sybase.PowerBuilder.PBInt(1)))
					{
		//*				open_request_ids = string(request_id)
						open_request_ids = Sybase.PowerBuilder.PBSystemFunctions.String(request_id);
		//*			else 
					}
					else
					{
		//* 				open_request_ids += ',' + string(request_id)
						open_request_ids += new Sybase.PowerBuilder.PBString(",") + Sybase.PowerBuilder.PBSystemFunctions.String(request_id);
		//* 			end if
					}
		//* 		end if
				}
		//* 	loop while SQLCA.SQLCode = 0
			}
			while((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)) );
		//* 	close mycursor2;
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, open_request_cursor);
		//* 	request_total += count
			request_total += count;
		//*	sql = ''
			sql = new Sybase.PowerBuilder.PBString("");
		//*	if open_request_ids <> '' then
			if((bool)(open_request_ids != new Sybase.PowerBuilder.PBString("")))
			{
		//*		sql = open_request_ids
				sql = open_request_ids;
		//*	end if
			}
		//*	if named_request_ids <> '' then
			if((bool)(named_request_ids != new Sybase.PowerBuilder.PBString("")))
			{
		//*		if sql <> '' then
				if((bool)(sql != new Sybase.PowerBuilder.PBString("")))
				{
		//* 			sql += ',' + named_request_ids
					sql += new Sybase.PowerBuilder.PBString(",") + named_request_ids;
		//*		else 
				}
				else
				{
		//* 			sql = named_request_ids
					sql = named_request_ids;
		//*		end if 
				}
		//*	end if
			}
		//*	summary.request_cnt = request_total
			summary.request_cnt = request_total;
		//* 	if sql <> '' then
			if((bool)(sql != new Sybase.PowerBuilder.PBString("")))
			{
		//*		count = 0
				count = new Sybase.PowerBuilder.PBInt(0);
		//*		if max_req = 0 then
				if((bool)(max_req == new Sybase.PowerBuilder.PBInt(0)))
				{
		//*			sql = " select request_id, service_code, request_code, function_code, request_time, booked_time, finalised_ind, responsible_code from sr_requests where request_id in  (" + sql + ")"
					sql = new Sybase.PowerBuilder.PBString(" select request_id, service_code, request_code, function_code, request_time, booked_time, finalised_ind, responsible_code from sr_requests where request_id in  (") + sql + new Sybase.PowerBuilder.PBString(")");
		//*		else 
				}
				else
				{
		//*			sql = " select top " + string(max_req) + " request_id, service_code, request_code, function_code, request_time, booked_time, finalised_ind, responsible_code from sr_requests where request_id in  (" + sql + ")"
					sql = new Sybase.PowerBuilder.PBString(" select top ") + Sybase.PowerBuilder.PBSystemFunctions.String(max_req) + new Sybase.PowerBuilder.PBString(" request_id, service_code, request_code, function_code, request_time, booked_time, finalised_ind, responsible_code from sr_requests where request_id in  (") + sql + new Sybase.PowerBuilder.PBString(")");
		//*		end if 
				}
		//* 		DECLARE mycursor2 DYNAMIC CURSOR FOR SQLSA;
				request_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_mycursor2", c__traveller.GetCurrentApplication().sqlsa);
		//*		prepare SQLSA from :sql;
				Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, sql.Value, c__traveller.GetCurrentApplication().sqlca);
				// By this point sql holds the merged list: open ids first, then named ids, for
				// example "101,102" plus "205" gives "101,102,205". With max_req 0 the select has
				// no row limit. Otherwise it begins " select top N", so max_req 5 returns at most
				// 5 rows, chosen by the database since there is no order by.
				if(!(request_cursor != null))
				{
					request_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_mycursor2", c__traveller.GetCurrentApplication().sqlsa);
				}
		//*		open dynamic mycursor2;
				Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, request_cursor, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_mycursor2"), null);
		//*		do  
				do
				{
		//*			fetch mycursor2 into :request_id, :service_code, :request_code, :function_code, :request_time, :booked_time, :finalised_ind, :req_officer_code ;
					IPBValue[] request_values;



					// Eight slots in the order of the select list: request_id, service_code,
					// request_code, function_code, request_time, booked_time, finalised_ind,
					// responsible_code. The last column lands in req_officer_code, leaving
					// officer_code untouched.
					request_values = new Sybase.PowerBuilder.IPBValue[]{request_id, service_code, request_code, function_code, request_time, booked_time, finalised_ind, req_officer_code};
					// Types must match the slots: Long, three Strings, two DateTimes, two Strings.
					// The loop stops when sqlca.SQLCode is non-zero after this fetch.
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, request_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, request_values);
					request_id = (Sybase.PowerBuilder.PBLong)request_values[0];
					service_code = (Sybase.PowerBuilder.PBString)request_values[1];
					request_code = (Sybase.PowerBuilder.PBString)request_values[2];
					function_code = (Sybase.PowerBuilder.PBString)request_values[3];
					request_time = (Sybase.PowerBuilder.PBDateTime)request_values[4];
					booked_time = (Sybase.PowerBuilder.PBDateTime)request_values[5];
					finalised_ind = (Sybase.PowerBuilder.PBString)request_values[6];
					req_officer_code = (Sybase.PowerBuilder.PBString)request_values[7];
		//*			if SQLCA.SQLCode = 0 then 
					if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
					{
		//*				count = count + 1
						count = count + 1;
		//*				request.request_id = request_id
						request.request_id = request_id;
		//*				request.request_datetime = request_time
						request.request_datetime = request_time;
		//*				request.due_datetime = booked_time
						request.due_datetime = booked_time;
		//*				request.finalised_ind = finalised_ind
						request.finalised_ind = finalised_ind;
		//*				temp = ''
						temp = new Sybase.PowerBuilder.PBString("");
		//*				select service_name 
		//*				into :temp 
		//*				from sr_service_types 
		//*				where service_code = :service_code
   IPBValue[] service_values;



						// Lookups inside the request loop use trans. A missing or null
						// service_name becomes an empty string, so request.service_name is never
						// null from this step.
						service_values = new Sybase.PowerBuilder.IPBValue[]{temp};
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select service_name     from sr_service_types    where service_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{service_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{service_code}, service_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, trans);
						temp = (Sybase.PowerBuilder.PBString)service_values[0];
		//*				if isnull(temp) then 
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(temp))
						{
		//*					temp = ''
							temp = new Sybase.PowerBuilder.PBString("");
		//*				end if 
						}
		//*				request.service_name = temp
						request.service_name = temp;
		//*				temp = ''
						temp = new Sybase.PowerBuilder.PBString("");
		//*				select request_name 
		//*				into :temp 
		//*				from sr_request_types 
		//*				where service_code = :service_code
		//*  				and request_code = :request_code
   IPBValue[] request_type_values;



						// The request type name is keyed by both service_code and request_code.
						// Null is turned into an empty string as above.
						request_type_values = new Sybase.PowerBuilder.IPBValue[]{temp};
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select request_name     from sr_request_types    where service_code = ", "    and request_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{service_code, request_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{service_code, request_code}, request_type_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, trans);
						temp = (Sybase.PowerBuilder.PBString)request_type_values[0];
		//*				if isnull(temp) then 
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(temp))
						{
		//*					temp = ''
							temp = new Sybase.PowerBuilder.PBString("");
		//*				end if 
						}
		//*				request.request_name = temp
						request.request_name = temp;
		//*				if not isnull(function_code) and function_code <> ''
						if((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(function_code) | function_code == new Sybase.PowerBuilder.PBString("")))
						{
		//*					temp = ''
							temp = new Sybase.PowerBuilder.PBString("");
		//*					select function_name 
		//*					into :temp 
		//*					from sr_request_fncts 
		//*					where service_code = :service_code
		//*  					and request_code = :request_code
		//*  					and function_code = :function_code
   IPBValue[] function_values;



							// Runs only when function_code is set. The three-part key
							// service_code, request_code and function_code selects the function
							// name.
							function_values = new Sybase.PowerBuilder.IPBValue[]{temp};
							PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select function_name     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{service_code, request_code, function_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{service_code, request_code, function_code}, function_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, trans);
							temp = (Sybase.PowerBuilder.PBString)function_values[0];
		//*					if isnull(temp) then 
							if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(temp))
							{
		//*						temp = ''
								temp = new Sybase.PowerBuilder.PBString("");
		//*					end if 
							}
		//*					request.function_name = temp
							request.function_name = temp;
		//*				end if 
						}
		//*				temp = ''
		//*				select surname,given_names 
		//*				into :surname,:first_names 
		//*				from sr_responsible 
		//*				where responsible_code = :req_officer_code
   IPBValue[] req_officer_values;



						// The responsible officer's name is built as Trim(first_names + " " +
						// surname), after nulls become empty strings. Example: first_names "" and
						// surname "X" give " X", trimmed to "X".
						temp = new Sybase.PowerBuilder.PBString("");
						req_officer_values = new Sybase.PowerBuilder.IPBValue[]{surname, first_names};
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{req_officer_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{req_officer_code}, req_officer_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, trans);
						surname = (Sybase.PowerBuilder.PBString)req_officer_values[0];
						first_names = (Sybase.PowerBuilder.PBString)req_officer_values[1];
		//*				if isnull(surname) then 
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(surname))
						{
		//*					surname = ''
							surname = new Sybase.PowerBuilder.PBString("");
		//*				end if 
						}
		//*				if isnull(first_names) then 
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(first_names))
						{
		//*					first_names = ''
							first_names = new Sybase.PowerBuilder.PBString("");
		//*				end if 
						}
		//*				temp = trim(first_names + ' ' + surname)
						temp = Sybase.PowerBuilder.PBSystemFunctions.Trim(first_names + new Sybase.PowerBuilder.PBString(" ") + surname);
		//*				request.officer_responsible_name = temp
						request.officer_responsible_name = temp;
		//*				temp = ''
						temp = new Sybase.PowerBuilder.PBString("");
		//*				DECLARE mycursor3 cursor for  		
		//*				select part_text 
		//*				from sr_req_det_texts
		//*				where request_id = :request_id 
		//*				order by request_id,part_no asc 
						text_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c3", new string[]{"select part_text from sr_req_det_texts    where request_id = ", " order by request_id,part_no asc "}, new Sybase.PowerBuilder.IPBValue[]{request_id}, trans);
						// Reads the request's description parts from sr_req_det_texts on trans,
						// ordered by part_no so the pieces concatenate in sequence.
						if(!(text_cursor != null))
						{
							text_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c3", new string[]{"select part_text from sr_req_det_texts    where request_id = ", " order by request_id,part_no asc "}, new Sybase.PowerBuilder.IPBValue[]{request_id}, trans);
						}
		//*				open mycursor3;
						Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, text_cursor);
		//*				do  
						do
						{
		//*					fetch mycursor3 into :temp;
							IPBValue[] text_values;



							// The loop ends on any non-zero trans.SQLCode. Each successfully
							// fetched part, with null turned into an empty string, is appended to
							// text, which is then passed to f_encode_base64_string for
							// request_description.
							text_values = new Sybase.PowerBuilder.IPBValue[]{temp};
							PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, text_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, text_values);
							temp = (Sybase.PowerBuilder.PBString)text_values[0];
		//*					if SQLCA.SQLCode = 0 then
							if((bool)(trans.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
							{
		//*						if isnull(temp) then 
								if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(temp))
								{
		//*							temp = ''
									temp = new Sybase.PowerBuilder.PBString("");
		//*						end if 
								}
		//*						text = text + temp
								text += temp;
		//*					end if
							}
		//*				loop while SQLCA.SQLCode = 0
						}
						while((bool)(trans.SQLCode == new Sybase.PowerBuilder.PBInt(0)) );
		//*				close mycursor3;
						Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, text_cursor);
		//*				request.request_description = f_encode_base64_string(text)
						request.request_description = c__f_encode_base64_string.f_encode_base64_string(text);
		//*				text = ''
						text = new Sybase.PowerBuilder.PBString("");
		//*				temp = ''
						temp = new Sybase.PowerBuilder.PBString("");
		//*				key_code = string(request_id)
						key_code = Sybase.PowerBuilder.PBSystemFunctions.String(request_id);
		//*				DECLARE mycursor4 cursor for  		
		//*				select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names 
		//*				from sr_comments,sr_responsible
		//*				where sr_comments.responsible_code = sr_responsible.responsible_code 
		//*				and sr_comments.key_code = :key_code
		//*				and sr_comments.key_class = 'R'
		//*				order by sr_comments.key_time desc 
						request_comment_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c4", new string[]{"   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names    from sr_comments,sr_responsible    where sr_comments.responsible_code = sr_responsible.responsible_code    and sr_comments.key_code = ", "    and sr_comments.key_class = 'R'    order by sr_comments.key_time desc "}, new Sybase.PowerBuilder.IPBValue[]{key_code}, trans);
						// Request comments match key_code = string(request_id) with key_class 'R',
						// newest first. The where-clause join to sr_responsible drops comments
						// whose officer code has no sr_responsible row.
						if(!(request_comment_cursor != null))
						{
							request_comment_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c4", new string[]{"   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names    from sr_comments,sr_responsible    where sr_comments.responsible_code = sr_responsible.responsible_code    and sr_comments.key_code = ", "    and sr_comments.key_class = 'R'    order by sr_comments.key_time desc "}, new Sybase.PowerBuilder.IPBValue[]{key_code}, trans);
						}
		//*				open mycursor4;
						Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, request_comment_cursor);
		//*				do  
						do
						{
		//*					fetch mycursor4 into :key_datetime,:key_time,:comment_officer,:comment_txt,:comment_surname,:comment_given_names ;
							IPBValue[] request_comment_values;



							// Six slots: key_date and key_time both arrive as DateTime. The code
							// takes the date part of the first and the time part of the second
							// when formatting.
							request_comment_values = new Sybase.PowerBuilder.IPBValue[]{key_datetime, key_time, comment_officer, comment_txt, comment_surname, comment_given_names};
							PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, request_comment_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, request_comment_values);
							key_datetime = (Sybase.PowerBuilder.PBDateTime)request_comment_values[0];
							key_time = (Sybase.PowerBuilder.PBDateTime)request_comment_values[1];
							comment_officer = (Sybase.PowerBuilder.PBString)request_comment_values[2];
							comment_txt = (Sybase.PowerBuilder.PBString)request_comment_values[3];
							comment_surname = (Sybase.PowerBuilder.PBString)request_comment_values[4];
							comment_given_names = (Sybase.PowerBuilder.PBString)request_comment_values[5];
		//*					if SQLCA.SQLCode = 0 then
							if((bool)(trans.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
							{
		//*						key_date = date(key_datetime)
								key_date = Sybase.PowerBuilder.PBSystemFunctions.Date(key_datetime);
		//*						temp = string(key_date, "dd-mmm-yy")
								temp = Sybase.PowerBuilder.PBSystemFunctions.String(key_date, new Sybase.PowerBuilder.PBString("dd-mmm-yy"));
		//*						text = text + temp
								text += temp;
		//*						key_time_of_day = time(key_time)
								key_time_of_day = Sybase.PowerBuilder.PBSystemFunctions.Time(key_time);
		//*						temp = string(key_time_of_day, "hh:mm AM/PM")
								temp = Sybase.PowerBuilder.PBSystemFunctions.String(key_time_of_day, new Sybase.PowerBuilder.PBString("hh:mm AM/PM"));
		//*						text = text + " @ " + temp
								text = text + new Sybase.PowerBuilder.PBString(" @ ") + temp;
		//*						if isnull(comment_surname) then 
								if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(comment_surname))
								{
		//*							comment_surname = ''
									comment_surname = new Sybase.PowerBuilder.PBString("");
		//*						end if 
								}
		//*						if isnull(comment_given_names) then 
								if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(comment_given_names))
								{
		//*							comment_given_names = ''
									comment_given_names = new Sybase.PowerBuilder.PBString("");
		//*						end if 
								}
								// A null comment body becomes empty, so the entry still has its
								// header. Each entry reads "<dd-mmm-yy> @ <hh:mm AM/PM> by <given>
								// <surname>\r\n<comment>\r\n".
								if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(comment_txt))
								{
									comment_txt = new Sybase.PowerBuilder.PBString("");
								}
		//*						text = text + " by " + comment_given_names + " " + comment_surname + '~r~n' + comment_txt + '~r~n'
								text = text + new Sybase.PowerBuilder.PBString(" by ") + comment_given_names + new Sybase.PowerBuilder.PBString(" ") + comment_surname + new Sybase.PowerBuilder.PBString("\r\n") + comment_txt + new Sybase.PowerBuilder.PBString("\r\n");
		//*					end if
							}
		//*				loop while SQLCA.SQLCode = 0
						}
						while((bool)(trans.SQLCode == new Sybase.PowerBuilder.PBInt(0)) );
		//*				close mycursor4;
						Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, request_comment_cursor);
		//*				request.request_comments = f_encode_base64_string(text)
						request.request_comments = c__f_encode_base64_string.f_encode_base64_string(text);
		//* 				summary.request_det[count] = request
						((Sybase.PowerBuilder.PBArray)summary.request_det)[summary.request_det.Extend((int)count)] = Sybase.PowerBuilder.PBSystemFunctions.PBClone(request);
		//*			end if
					}
		//*		loop while SQLCA.SQLCode = 0
				}
				while((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)) );
		//*		close mycursor2;
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, request_cursor);
			}
		//*	count = 0
			count = new Sybase.PowerBuilder.PBInt(0);
		//*	DECLARE mycursor6 cursor for  		
		//*	select action_id,request_id,responsible_code,assign_time,outcome_time,booked_time,position_no,after_pos_no, 
		//*		outcome_code,reason_assigned,status_code,finalised_ind,in_time_ind,priority_code, 
		//*		skip_time_taken,change_booked_date,change_action_reqd,change_action_officer,change_priority,
		//*		div_code,dep_code,escalated_ind,action_format  
		//*	from sr_assigned_to 
		//*	where responsible_code = :officer_code 
		//*	and finalised_ind <> 'Y'
			action_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c6", new string[]{"   select action_id,request_id,responsible_code,assign_time,outcome_time,booked_time,position_no,after_pos_no,   outcome_code,reason_assigned,status_code,finalised_ind,in_time_ind,priority_code,   skip_time_taken,change_booked_date,change_action_reqd,change_action_officer,change_priority,   div_code,dep_code,escalated_ind,action_format    from sr_assigned_to    where responsible_code = ", " and finalised_ind <> 'Y' "}, new Sybase.PowerBuilder.IPBValue[]{officer_code}, c__traveller.GetCurrentApplication().sqlca);
			// Actions assigned to the officer whose finalised_ind is not 'Y'. Under SQL comparison
			// rules a row with a null finalised_ind does not satisfy <> and is left out. The
			// cursor runs on sqlca, whose SQLCode ends the outer loop.
			if(!(action_cursor != null))
			{
				action_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c6", new string[]{"   select action_id,request_id,responsible_code,assign_time,outcome_time,booked_time,position_no,after_pos_no,   outcome_code,reason_assigned,status_code,finalised_ind,in_time_ind,priority_code,   skip_time_taken,change_booked_date,change_action_reqd,change_action_officer,change_priority,   div_code,dep_code,escalated_ind,action_format    from sr_assigned_to    where responsible_code = ", " and finalised_ind <> 'Y' "}, new Sybase.PowerBuilder.IPBValue[]{officer_code}, c__traveller.GetCurrentApplication().sqlca);
			}
		//*	open mycursor6;
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, action_cursor);
		//*	do  
			do
			{
		//*		fetch mycursor6 into :action_id,:request_id,:action_officer_code,:assign_time,:outcome_time,:action_booked_time,:position_no,:after_pos_no,:outcome_code,:reason_assigned,:status_code,:action_finalised_ind,:in_time_ind,:priority_code, 
		//*			:skip_time_taken,:change_booked_date,:change_action_reqd,:change_action_officer,:change_priority,:div_code,:dep_code,:escalated_ind,:action_format ;
				IPBValue[] action_values;



				// Twenty-three slots in select order. div_code and dep_code here overwrite the
				// officer's own values, which are no longer needed at this stage.
				action_values = new Sybase.PowerBuilder.IPBValue[]{action_id, request_id, action_officer_code, assign_time, outcome_time, action_booked_time, position_no, after_pos_no, outcome_code, reason_assigned, status_code, action_finalised_ind, in_time_ind, priority_code, skip_time_taken, change_booked_date, change_action_reqd, change_action_officer, change_priority, div_code, dep_code, escalated_ind, action_format};
				// Types follow the columns: two Longs, a String, three DateTimes, two Longs, then
				// fifteen Strings.
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, action_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, action_values);
				action_id = (Sybase.PowerBuilder.PBLong)action_values[0];
				request_id = (Sybase.PowerBuilder.PBLong)action_values[1];
				action_officer_code = (Sybase.PowerBuilder.PBString)action_values[2];
				assign_time = (Sybase.PowerBuilder.PBDateTime)action_values[3];
				outcome_time = (Sybase.PowerBuilder.PBDateTime)action_values[4];
				action_booked_time = (Sybase.PowerBuilder.PBDateTime)action_values[5];
				position_no = (Sybase.PowerBuilder.PBLong)action_values[6];
				after_pos_no = (Sybase.PowerBuilder.PBLong)action_values[7];
				outcome_code = (Sybase.PowerBuilder.PBString)action_values[8];
				reason_assigned = (Sybase.PowerBuilder.PBString)action_values[9];
				status_code = (Sybase.PowerBuilder.PBString)action_values[10];
				action_finalised_ind = (Sybase.PowerBuilder.PBString)action_values[11];
				in_time_ind = (Sybase.PowerBuilder.PBString)action_values[12];
				priority_code = (Sybase.PowerBuilder.PBString)action_values[13];
				skip_time_taken = (Sybase.PowerBuilder.PBString)action_values[14];
				change_booked_date = (Sybase.PowerBuilder.PBString)action_values[15];
				change_action_reqd = (Sybase.PowerBuilder.PBString)action_values[16];
				change_action_officer = (Sybase.PowerBuilder.PBString)action_values[17];
				change_priority = (Sybase.PowerBuilder.PBString)action_values[18];
				div_code = (Sybase.PowerBuilder.PBString)action_values[19];
				dep_code = (Sybase.PowerBuilder.PBString)action_values[20];
				escalated_ind = (Sybase.PowerBuilder.PBString)action_values[21];
				action_format = (Sybase.PowerBuilder.PBString)action_values[22];
		//*		if SQLCA.SQLCode = 0 then 
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
				{
		//*			count = count + 1
					count = count + 1;
		//*			action.action_id = action_id
					action.action_id = action_id;
		//*			action.request_id = request_id
					action.request_id = request_id;
		//*			action.action_officer_code = action_officer_code
					action.action_officer_code = action_officer_code;
		//*			action.outcome_code = outcome_code
					action.outcome_code = outcome_code;
		//*			action.reason_assigned = reason_assigned
					action.reason_assigned = reason_assigned;
		//*			action.assign_datetime = assign_time
					action.assign_datetime = assign_time;
		//*			action.outcome_datetime = outcome_time
					action.outcome_datetime = outcome_time;
		//*			action.due_datetime = action_booked_time
					action.due_datetime = action_booked_time;
		//*			action.finalised_ind = action_finalised_ind
					action.finalised_ind = action_finalised_ind;
		//*			action.status_code = status_code
					action.status_code = status_code;
		//*			action.priority_code = priority_code
					action.priority_code = priority_code;
		//*			action.position_no = position_no
					action.position_no = position_no;
		//*			action.after_pos_no = after_pos_no
					action.after_pos_no = after_pos_no;
		//*			action.in_time_ind = in_time_ind
					action.in_time_ind = in_time_ind;
		//*			action.division_code = div_code
					action.division_code = div_code;
		//*			action.department_code = dep_code
					action.department_code = dep_code;
		//*			action.change_due_date = change_booked_date
					action.change_due_date = change_booked_date;
		//*			action.change_action_reqd = change_action_reqd
					action.change_action_reqd = change_action_reqd;
		//*			action.change_action_officer = change_action_officer
					action.change_action_officer = change_action_officer;
		//*			action.change_priority = change_priority
					action.change_priority = change_priority;
		//*			action.skip_time_taken = skip_time_taken
					action.skip_time_taken = skip_time_taken;
		//*			action.action_format = action_format
					action.action_format = action_format;
		//*			select surname,given_names 
		//*			into :surname,:first_names 
		//*			from sr_responsible 
		//*			where responsible_code = :action_officer_code
   IPBValue[] action_officer_values;



					// Runs on trans. action_officer_name is set only when trans.SQLCode is 0, with
					// nulls turned into empty strings and the joined name trimmed.
					action_officer_values = new Sybase.PowerBuilder.IPBValue[]{surname, first_names};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{action_officer_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{action_officer_code}, action_officer_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, trans);
					surname = (Sybase.PowerBuilder.PBString)action_officer_values[0];
					first_names = (Sybase.PowerBuilder.PBString)action_officer_values[1];
		//*			if SQLCA.SQLCode = 0 then 
					if((bool)(trans.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
					{
		//* 				if isnull(surname) then 
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(surname))
						{
		//* 					surname = ""
							surname = new Sybase.PowerBuilder.PBString("");
		//* 				end if
						}
		//* 				if isnull(first_names) then 
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(first_names))
						{
		//* 					first_names = ""
							first_names = new Sybase.PowerBuilder.PBString("");
		//* 				end if
						}
		//* 				officer_name = trim(first_names + ' ' + surname) 
						officer_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(first_names + new Sybase.PowerBuilder.PBString(" ") + surname);
		//* 				action.action_officer_name = officer_name
						action.action_officer_name = officer_name;
		//*			end if
					}
		//*			if not isnull(priority_code) and priority_code <> '' 
					if((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(priority_code) | priority_code == new Sybase.PowerBuilder.PBString("")))
					{
		//*				select priority_name 
		//*				into :priority_name 
		//*				from sr_priority_codes  
		//*				where priority_code = :priority_code
   IPBValue[] priority_values;



						// Runs only for a non-empty priority_code. action.priority is assigned
						// only when the lookup's trans.SQLCode is 0.
						priority_values = new Sybase.PowerBuilder.IPBValue[]{priority_name};
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select priority_name     from sr_priority_codes    where priority_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{priority_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{priority_code}, priority_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, trans);
						priority_name = (Sybase.PowerBuilder.PBString)priority_values[0];
		//*				if SQLCA.SQLCode = 0 then 
						if((bool)(trans.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
						{
		//* 					action.priority = priority_name
							action.priority = priority_name;
		//*				end if
						}
		//*			end if
					}
		//*			if not isnull(div_code) and div_code <> '' 
					if((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(div_code) | div_code == new Sybase.PowerBuilder.PBString("")))
					{
		//*				select div_name   
		//*				into :div_name 
		//*				from sr_div_codes  
		//*				where div_code = :div_code
   IPBValue[] action_div_values;



						// Looks up the division name for the action's div_code. It is assigned to
						// action.division_name only on a successful fetch.
						action_div_values = new Sybase.PowerBuilder.IPBValue[]{div_name};
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select div_name     from sr_div_codes    where div_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{div_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{div_code}, action_div_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, trans);
						div_name = (Sybase.PowerBuilder.PBString)action_div_values[0];
		//*				if SQLCA.SQLCode = 0 then 
						if((bool)(trans.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
						{
		//* 					action.division_name = div_name
							action.division_name = div_name;
		//*				end if
						}
		//*			end if
					}
		//*			if not isnull(div_code) and div_code <> '' and not isnull(dep_code) and dep_code <> '' 
					if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(dep_code) | dep_code == new Sybase.PowerBuilder.PBString("")) & !(Sybase.PowerBuilder.PBSystemFunctions.IsNull(div_code) | div_code == new Sybase.PowerBuilder.PBString(""))))
					{
		//*				select dep_name  
		//*				into :dep_name  
		//*				from sr_dep_codes  
		//*				where div_code = :div_code
		//*  				and dep_code = :dep_code
   IPBValue[] action_dep_values;



						// Runs only when both codes are set. The & operator evaluates both sides,
						// and the pair keys sr_dep_codes as in the officer section.
						action_dep_values = new Sybase.PowerBuilder.IPBValue[]{dep_name};
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select dep_name     from sr_dep_codes    where div_code = ", "    and dep_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{div_code, dep_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{div_code, dep_code}, action_dep_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, trans);
						dep_name = (Sybase.PowerBuilder.PBString)action_dep_values[0];
		//*				if SQLCA.SQLCode = 0 then 
						if((bool)(trans.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
						{
		//*					action.department_name = dep_name
							action.department_name = dep_name;
		//*				end if
						}
		//*			end if
					}
		//*			if not isnull(outcome_code) and outcome_code <> '' 
					if((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(outcome_code) | outcome_code == new Sybase.PowerBuilder.PBString("")))
					{
		//*				select action_name 
		//*				into :action_name	
		//*				from view_sr_actn_comp 
		//*				where action_code = :outcome_code
   IPBValue[] outcome_values;



						// The outcome name comes from view_sr_actn_comp, keyed by action_code =
						// outcome_code, and is assigned only on success.
						outcome_values = new Sybase.PowerBuilder.IPBValue[]{action_name};
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select action_name     from view_sr_actn_comp    where action_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{outcome_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{outcome_code}, outcome_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, trans);
						action_name = (Sybase.PowerBuilder.PBString)outcome_values[0];
		//*				if SQLCA.SQLCode = 0 then 
						if((bool)(trans.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
						{
		//* 					action.outcome_name = action_name
							action.outcome_name = action_name;
		//*				end if
						}
		//*			end if
					}
		//*			if not isnull(reason_assigned) and reason_assigned <> '' 
					if((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(reason_assigned) | reason_assigned == new Sybase.PowerBuilder.PBString("")))
					{
		//*				select assign_name 
		//*				into :assign_name
		//*				from view_sr_actn_reqd 
		//*				where assign_code = :reason_assigned
   IPBValue[] assign_values;



						// The assignment reason name comes from view_sr_actn_reqd, keyed by
						// assign_code = reason_assigned.
						assign_values = new Sybase.PowerBuilder.IPBValue[]{assign_name};
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select assign_name     from view_sr_actn_reqd    where assign_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{reason_assigned}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{reason_assigned}, assign_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, trans);
						assign_name = (Sybase.PowerBuilder.PBString)assign_values[0];
		//*				if SQLCA.SQLCode = 0 then 
						if((bool)(trans.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
						{
		//* 					action.reason_assigned_name = assign_name
							action.reason_assigned_name = assign_name;
		//*				end if
						}
		//*			end if
					}
		//*			if not isnull(status_code) and status_code <> '' 
					if((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(status_code) | status_code == new Sybase.PowerBuilder.PBString("")))
					{
		//*				select status_name 
		//*				into :status_name 
		//*				from sr_status_types 
		//*				where status_code = :status_code
   IPBValue[] status_values;



						// The status name comes from sr_status_types, keyed by status_code, and is
						// assigned to action.status on success.
						status_values = new Sybase.PowerBuilder.IPBValue[]{status_name};
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select status_name     from sr_status_types    where status_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{status_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{status_code}, status_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, trans);
						status_name = (Sybase.PowerBuilder.PBString)status_values[0];
		//*				if SQLCA.SQLCode = 0 then 
						if((bool)(trans.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
						{
		//* 					action.status = status_name
							action.status = status_name;
		//*				end if
						}
		//*			end if
					}
		//* 			text = ''
					text = new Sybase.PowerBuilder.PBString("");
		//* 			temp = string(action_id)
					temp = Sybase.PowerBuilder.PBSystemFunctions.String(action_id);
		//*			DECLARE mycursor7 cursor for  		
		//*			select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names 
		//*			from sr_comments,sr_responsible
		//*			where sr_comments.responsible_code = sr_responsible.responsible_code 
		//*			and sr_comments.key_code = :temp
		//*			and (sr_comments.key_class = 'Y' or sr_comments.key_class = 'A')
		//*			order by sr_comments.key_time asc 
					action_comment_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c7", new string[]{"   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names    from sr_comments,sr_responsible    where sr_comments.responsible_code = sr_responsible.responsible_code    and sr_comments.key_code = ", "    and (sr_comments.key_class = 'Y' or sr_comments.key_class = 'A')   order by sr_comments.key_time asc "}, new Sybase.PowerBuilder.IPBValue[]{temp}, trans);
					// Action comments match key_code = string(action_id), held in temp, with
					// key_class 'Y' or 'A', oldest first, unlike request comments. The same join
					// to sr_responsible applies.
					if(!(action_comment_cursor != null))
					{
						action_comment_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c7", new string[]{"   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names    from sr_comments,sr_responsible    where sr_comments.responsible_code = sr_responsible.responsible_code    and sr_comments.key_code = ", "    and (sr_comments.key_class = 'Y' or sr_comments.key_class = 'A')   order by sr_comments.key_time asc "}, new Sybase.PowerBuilder.IPBValue[]{temp}, trans);
					}
		//*			open mycursor7;
					Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, action_comment_cursor);
		//*				do  
					do
					{
		//*					fetch mycursor7 into :key_datetime,:key_time,:comment_officer,:comment_txt,:comment_surname,:comment_given_names ;
						IPBValue[] action_comment_values;



						// Same six-slot fetch as for request comments, read on trans.
						action_comment_values = new Sybase.PowerBuilder.IPBValue[]{key_datetime, key_time, comment_officer, comment_txt, comment_surname, comment_given_names};
						PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, action_comment_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, action_comment_values);
						key_datetime = (Sybase.PowerBuilder.PBDateTime)action_comment_values[0];
						key_time = (Sybase.PowerBuilder.PBDateTime)action_comment_values[1];
						comment_officer = (Sybase.PowerBuilder.PBString)action_comment_values[2];
						comment_txt = (Sybase.PowerBuilder.PBString)action_comment_values[3];
						comment_surname = (Sybase.PowerBuilder.PBString)action_comment_values[4];
						comment_given_names = (Sybase.PowerBuilder.PBString)action_comment_values[5];
						// The code is saved before any other statement runs. A non-zero value
						// breaks out at once, so formatting runs only for rows actually fetched.
						fetch_code = trans.SQLCode;
		//*					if SQLCA.SQLCode <> 0 then
						if((bool)(fetch_code != new Sybase.PowerBuilder.PBInt(0)))
						{
		//*						exit
							break;
		//*					end if
						}
		//*					key_date = date(key_datetime)
						key_date = Sybase.PowerBuilder.PBSystemFunctions.Date(key_datetime);
		//*					temp = string(key_date,"dd-mmm-yy")
						temp = Sybase.PowerBuilder.PBSystemFunctions.String(key_date, new Sybase.PowerBuilder.PBString("dd-mmm-yy"));
		//*					text = text + temp
						text += temp;
		//*					key_time_of_day = time(key_time)
						key_time_of_day = Sybase.PowerBuilder.PBSystemFunctions.Time(key_time);
		//*					temp = string(key_time_of_day,"hh:mm AM/PM")
						temp = Sybase.PowerBuilder.PBSystemFunctions.String(key_time_of_day, new Sybase.PowerBuilder.PBString("hh:mm AM/PM"));
		//*					text = text + " @ " + temp
						text = text + new Sybase.PowerBuilder.PBString(" @ ") + temp;
		//*					if isnull(comment_surname) then 
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(comment_surname))
						{
		//*						comment_surname = ''
							comment_surname = new Sybase.PowerBuilder.PBString("");
		//*					end if 
						}
		//*					if isnull(comment_given_names) then 
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(comment_given_names))
						{
		//*						comment_given_names = ''
							comment_given_names = new Sybase.PowerBuilder.PBString("");
		//*					end if 
						}
						// A null comment body becomes an empty string before the entry is
						// appended. The entry has the same layout as for request comments.
						if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(comment_txt))
						{
							comment_txt = new Sybase.PowerBuilder.PBString("");
						}
		//*					text = text + " by " + comment_given_names + " " + comment_surname + '~r~n' + comment_txt + '~r~n'
						text = text + new Sybase.PowerBuilder.PBString(" by ") + comment_given_names + new Sybase.PowerBuilder.PBString(" ") + comment_surname + new Sybase.PowerBuilder.PBString("\r\n") + comment_txt + new Sybase.PowerBuilder.PBString("\r\n");
		//*				loop
					}
					while((bool)(fetch_code == new Sybase.PowerBuilder.PBInt(0)) );
		//*				close mycursor7;
					Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, action_comment_cursor);
		//*			action.action_comments = f_encode_base64_string(text)
					action.action_comments = c__f_encode_base64_string.f_encode_base64_string(text);
		//* 			summary.action_det[count] = action
					((Sybase.PowerBuilder.PBArray)summary.action_det)[summary.action_det.Extend((int)count)] = Sybase.PowerBuilder.PBSystemFunctions.PBClone(action);
		//*		end if
				}
		//*	loop while SQLCA.SQLCode = 0 
			}
			while((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)) );
		//*	close mycursor6;
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, action_cursor);
			// trans is stopped only after the action cursor and all nested lookups are done. sqlca
			// is handled separately below.
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, trans);
		//* end if
		}
		// Reached after a failed login or after a full run. Pos returns 0 when "database" is
		// absent from login_message.
		pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(login_message, new Sybase.PowerBuilder.PBString("database"));
		if((bool)(pos == new Sybase.PowerBuilder.PBInt(0)))
		{
			// sqlca is stopped only in that case, matching the rule on the unknown-officer return.
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		//* return summary
		return summary;
	}

} //class c__ws_traveller
