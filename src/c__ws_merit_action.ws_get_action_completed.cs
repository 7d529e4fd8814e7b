/*
 * Returns the completion outcomes that can be recorded for one action on a service request,
 * together with the action's assignment details and customer notification texts. The login is
 * checked first, and on failure only the status and message are filled. Otherwise a chain of
 * single-row lookups on sqlca finds the assignment, the request's service, request and function
 * codes, the assign name, any override, the profile document and the workflow notification texts.
 * Those codes then key a cursor over active completion codes. For each fetched row, status and
 * notification lookups run on a second transaction, and the row is added to the result's detail
 * array.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System.ComponentModel;

[PBGroupAttribute("ws_merit_action", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_action_ws.pbl", null)]
public partial class c__ws_merit_action : PBNonVisualObject
{
	/// <summary>
	/// user_id and password are used only for the login check. request_id and action_id key the
	/// first lookups, and every later query is keyed by the values those lookups return.
	/// </summary>
	[PBFunctionAttribute("ws_get_action_completed", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__action_completed_list ws_get_action_completed(PBString user_id, PBString password, PBLong request_id, PBString action_id)
	{
		// Set from the login result and copied to the output only when login fails. The suspended
		// path sets its own status of -1.
		PBLong i__ws_status = PBLong.DefaultValue;
		// Count of fetched outcome rows. It starts at 0, so the first successful fetch writes
		// detail index 1.
		PBLong i__sub = PBLong.DefaultValue;
		PBLong i__pos = PBLong.DefaultValue;
		PBLong i__position_no = PBLong.DefaultValue;
		PBString i__service_code = PBString.DefaultValue;
		PBString i__request_code = PBString.DefaultValue;
		PBString i__function_code = PBString.DefaultValue;
		PBString i__assign_code = PBString.DefaultValue;
		PBString i__reason_assigned = PBString.DefaultValue;
		PBString i__oride_ind = PBString.DefaultValue;
		PBString i__action_code = PBString.DefaultValue;
		PBString i__action_name = PBString.DefaultValue;
		PBString i__action_format = PBString.DefaultValue;
		PBString i__status_code = PBString.DefaultValue;
		PBString i__cust_email_ind = PBString.DefaultValue;
		PBString i__cust_sms_ind = PBString.DefaultValue;
		PBString i__wf_email_subject = PBString.DefaultValue;
		PBString i__wf_email_msg = PBString.DefaultValue;
		PBString i__wf_email_doc = PBString.DefaultValue;
		PBString i__wf_sms_msg = PBString.DefaultValue;
		PBString i__wf_email_edit = PBString.DefaultValue;
		PBString i__oi_email_subject = PBString.DefaultValue;
		PBString i__oi_email_msg = PBString.DefaultValue;
		PBString i__oi_email_doc = PBString.DefaultValue;
		PBString i__oi_sms_msg = PBString.DefaultValue;
		PBString i__oi_notify_type = PBString.DefaultValue;
		PBString i__oi_email_edit = PBString.DefaultValue;
		PBString i__note_ind = PBString.DefaultValue;
		PBString i__resubmit = PBString.DefaultValue;
		PBString i__outcome_finalised = PBString.DefaultValue;
		PBString i__finalised_ind = PBString.DefaultValue;
		PBString i__doc_path = PBString.DefaultValue;
		PBString i__doc_filename = PBString.DefaultValue;
		// Holds the login message. It is returned to the caller on login failure, and at the end
		// it is searched for "database" to decide whether sqlca is disconnected.
		PBString i__pos_str = PBString.DefaultValue;
		PBString i__assign_name = PBString.DefaultValue;
		PBString i__assigned_status = PBString.DefaultValue;
		PBString i__def_email_subject = PBString.DefaultValue;
		PBString i__def_email_msg = PBString.DefaultValue;
		PBString i__def_email_doc = PBString.DefaultValue;
		PBString i__def_sms_msg = PBString.DefaultValue;
		PBBoolean i__login_validated = PBBoolean.DefaultValue;
		// Stays null unless login succeeds. It is connected only in the else branch and stopped
		// before each return from that branch.
		PBTransaction i__trans = null;
		// The result object. Every return path returns this instance, filled to a different extent
		// on each path.
		c__action_completed_list i__completed = ((c__action_completed_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_completed_list)));
		c__login_result i__login_result = ((c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)));
		DBCursor i__p_curs = null;
		// The cloned login result supplies the validated flag, status and message used below.
		i__login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		i__login_validated = i__login_result.validated;
		i__ws_status = i__login_result.ws_status;
		i__pos_str = i__login_result.ws_message;
		// On failed validation no database work is done, and the result carries only the login
		// status and message.
		if((bool)(i__login_validated == new PBBoolean(false)))
		{
			i__completed.ws_status = i__ws_status;
			i__completed.ws_message = i__pos_str;
		}
		else
		{
			// i__trans copies sqlca's connection settings so the lookups inside the cursor loop
			// can run on their own transaction. PBSQL.Start connects it here, and PBSQL.Stop
			// disconnects it before the method returns.
			i__trans = ((PBTransaction)CreateInstance(typeof(PBTransaction)));
			// Only DBMS, Database, ServerName and DBParm are copied from sqlca before the
			// connection is opened.
			i__trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			i__trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			i__trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			i__trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, i__trans, c__traveller.GetCurrentApplication().FreeDBLibraries);
			// Each Select pairs a type array with a value array in the same order as the select
			// list. Here that is string, string, long and string, matching status_code,
			// reason_assigned, position_no and action_format.
			PBDataType[] __dt_1 = new PBDataType[4];
			__dt_1[0] = PBDataType.String;
			__dt_1[1] = PBDataType.String;
			__dt_1[2] = PBDataType.Long;
			__dt_1[3] = PBDataType.String;
			IPBValue[] __arg_2 = new IPBValue[4];
			__arg_2[0] = i__assigned_status;
			__arg_2[1] = i__reason_assigned;
			__arg_2[2] = i__position_no;
			__arg_2[3] = i__action_format;
			// Looks up the assignment row by action_id alone, on sqlca. Its reason_assigned and
			// position_no later key the customer profile and per-outcome notification lookups.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
			@"select status_code,reason_assigned,position_no,action_format     from sr_assigned_to    where action_id = ", 
			@" "}, new IPBValue[] {
			action_id}), new DBOutputVarInfo[] {
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false)}), new IPBValue[] {
			action_id}, __arg_2, __dt_1, c__traveller.GetCurrentApplication().sqlca);
			// The fetched values come back in the argument array and must be copied out into the
			// locals. The locals placed in the array beforehand only fix the slots.
			i__assigned_status = (PBString)__arg_2[0];
			i__reason_assigned = (PBString)__arg_2[1];
			i__position_no = (PBLong)__arg_2[2];
			i__action_format = (PBString)__arg_2[3];
			//Try not to perform if the action has been suspended
			if((bool)(PBSystemFunctions.Upper(i__assigned_status) == new PBString("SUSPENDED")))
			{
				// A suspended action returns status -1 with no detail rows. finalised_ind,
				// assign_name and the other result fields are left unset.
				i__completed.ws_status = ((PBLong)new PBInt(-1));
				i__completed.ws_message = new PBString("Error - Cannot Process SUSPENDED action");
				// i__trans is already connected at this point, so it is disconnected before this
				// early return. sqlca stays connected on this path.
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, i__trans);
				return i__completed;
			}
			PBDataType[] __dt_3 = new PBDataType[3];
			__dt_3[0] = PBDataType.String;
			__dt_3[1] = PBDataType.String;
			__dt_3[2] = PBDataType.String;
			IPBValue[] __arg_4 = new IPBValue[3];
			__arg_4[0] = i__service_code;
			__arg_4[1] = i__request_code;
			__arg_4[2] = i__function_code;
			// These three codes from the request row key almost every later lookup, and the
			// outcome cursor as well.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
			@"select service_code,request_code,function_code     from sr_requests    where request_id = ", 
			@" "}, new IPBValue[] {
			request_id}), new DBOutputVarInfo[] {
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false)}), new IPBValue[] {
			request_id}, __arg_4, __dt_3, c__traveller.GetCurrentApplication().sqlca);
			i__service_code = (PBString)__arg_4[0];
			i__request_code = (PBString)__arg_4[1];
			i__function_code = (PBString)__arg_4[2];
			PBDataType[] __dt_5 = new PBDataType[2];
			__dt_5[0] = PBDataType.String;
			__dt_5[1] = PBDataType.String;
			IPBValue[] __arg_6 = new IPBValue[2];
			__arg_6[0] = i__assign_code;
			__arg_6[1] = i__finalised_ind;
			// This assignment row is matched on both request and action. Its reason_assigned
			// column becomes i__assign_code, which keys the assign-name lookup and the cursor.
			// i__reason_assigned, from the action-only lookup, keys the customer profile and
			// per-outcome notification lookups instead.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
			@"select reason_assigned,finalised_ind     from sr_assigned_to    where request_id = ", 
			@"    and action_id = ", 
			@" "}, new IPBValue[] {
			request_id, 
			action_id}), new DBOutputVarInfo[] {
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false)}), new IPBValue[] {
			request_id, 
			action_id}, __arg_6, __dt_5, c__traveller.GetCurrentApplication().sqlca);
			i__assign_code = (PBString)__arg_6[0];
			i__finalised_ind = (PBString)__arg_6[1];
			//If null set it to No
			if((bool)(PBSystemFunctions.IsNull(i__finalised_ind)))
			{
				// Callers receive "N" rather than null, so result.finalised_ind is never null
				// after this point.
				i__finalised_ind = new PBString("N");
			}
			PBDataType[] __dt_7 = new PBDataType[1];
			__dt_7[0] = PBDataType.String;
			IPBValue[] __arg_8 = new IPBValue[1];
			__arg_8[0] = i__assign_name;
			// Resolves a display name for the assign code taken from the request and action row.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
			@"select assign_name     from view_sr_actn_reqd    where assign_code = ", 
			@" "}, new IPBValue[] {
			i__assign_code}), new DBOutputVarInfo[] {
			new DBOutputVarInfo(false)}), new IPBValue[] {
			i__assign_code}, __arg_8, __dt_7, c__traveller.GetCurrentApplication().sqlca);
			i__assign_name = (PBString)__arg_8[0];
			//Overide indicator
			if((bool)(PBSystemFunctions.IsNull(i__function_code)))
			{
				// A null code becomes "" so that the comparison on the next line is decided,
				// because in PowerBuilder a comparison with null is itself null.
				i__function_code = new PBString("");
			}
			// Only a non-empty function code is checked for an override. For example, function
			// code "X" with oride_ind "N" becomes "", and the profile document, customer profile,
			// workflow notification, cursor and per-outcome lookups then all use "" in place of
			// "X".
			if((bool)(i__function_code != new PBString("")))
			{
				PBDataType[] __dt_9 = new PBDataType[1];
				__dt_9[0] = PBDataType.String;
				IPBValue[] __arg_10 = new IPBValue[1];
				__arg_10[0] = i__oride_ind;
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
				@"select oride_ind     from sr_request_fncts    where service_code = ", 
				@"    and request_code = ", 
				@"    and function_code = ", 
				@" "}, new IPBValue[] {
				i__service_code, 
				i__request_code, 
				i__function_code}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false)}), new IPBValue[] {
				i__service_code, 
				i__request_code, 
				i__function_code}, __arg_10, __dt_9, c__traveller.GetCurrentApplication().sqlca);
				i__oride_ind = (PBString)__arg_10[0];
				if((bool)(i__oride_ind == new PBString("N")))
				{
					i__function_code = new PBString("");
				}
			}
			// These three fields are copied before the profile branch, so they are set for every
			// action format.
			i__completed.finalised_ind = i__finalised_ind;
			i__completed.assign_name = i__assign_name;
			i__completed.action_format = i__action_format;
			//For profiles get the document name and path (filename minus path for resubmissions)
			if((bool)(i__action_format == new PBString("P")))
			{
				// Applies only to action_format "P". The document name is keyed by the request
				// codes plus the position_no from the first assignment lookup.
				PBDataType[] __dt_11 = new PBDataType[1];
				__dt_11[0] = PBDataType.String;
				IPBValue[] __arg_12 = new IPBValue[1];
				__arg_12[0] = i__doc_path;
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
				@"select doc_name     from sr_profile_doc    where service_code = ", 
				@"    and request_code = ", 
				@"    and function_code = ", 
				@"    and position_no = ", 
				@" "}, new IPBValue[] {
				i__service_code, 
				i__request_code, 
				i__function_code, 
				i__position_no}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false)}), new IPBValue[] {
				i__service_code, 
				i__request_code, 
				i__function_code, 
				i__position_no}, __arg_12, __dt_11, c__traveller.GetCurrentApplication().sqlca);
				i__doc_path = (PBString)__arg_12[0];
				// A null or empty document name leaves doc_filename unset. doc_path is still
				// copied to the result below.
				if(!(bool)(PBSystemFunctions.IsNull(i__doc_path) | i__doc_path == new PBString("")))
				{
					i__doc_filename = PBSystemFunctions.Reverse(i__doc_path);
					// The path is reversed so the first backslash found is the last one in the
					// original path. For example, "c:\docs\form.pdf" reverses to
					// "fdp.mrof\scod\:c", the first backslash is at position 9, Mid takes
					// characters 1 to 8 ("fdp.mrof"), and reversing that gives "form.pdf". A path
					// with no backslash gives Pos 0, so the whole name is used as the file name.
					i__doc_filename = PBSystemFunctions.Reverse(PBSystemFunctions.Mid(i__doc_filename, ((PBLong)new PBInt(1)), PBSystemFunctions.Pos(i__doc_filename, new PBString(@"\")) - ((PBLong)new PBInt(1))));
					if((bool)(PBSystemFunctions.Pos(i__doc_path, new PBString(@"\")) == new PBLong(0)))
					{
						i__doc_filename = i__doc_path;
					}
					i__completed.doc_filename = i__doc_filename;
				}
			}
			// Copied for every action format. For formats other than "P" it holds the variable's
			// initial default value.
			i__completed.doc_path = i__doc_path;
			PBDataType[] __dt_13 = new PBDataType[2];
			__dt_13[0] = PBDataType.String;
			__dt_13[1] = PBDataType.String;
			IPBValue[] __arg_14 = new IPBValue[2];
			__arg_14[0] = i__cust_email_ind;
			__arg_14[1] = i__cust_sms_ind;
			// The customer email and SMS flags are keyed by position_no and i__reason_assigned
			// from the action-only assignment lookup.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
			@"select cust_email_ind,cust_sms_ind     from sr_req_profile    where service_code = ", 
			@"    and request_code = ", 
			@"    and function_code = ", 
			@"    and position_no = ", 
			@"    and assign_code = ", 
			@" "}, new IPBValue[] {
			i__service_code, 
			i__request_code, 
			i__function_code, 
			i__position_no, 
			i__reason_assigned}), new DBOutputVarInfo[] {
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false)}), new IPBValue[] {
			i__service_code, 
			i__request_code, 
			i__function_code, 
			i__position_no, 
			i__reason_assigned}, __arg_14, __dt_13, c__traveller.GetCurrentApplication().sqlca);
			i__cust_email_ind = (PBString)__arg_14[0];
			i__cust_sms_ind = (PBString)__arg_14[1];
			// The workflow texts are loaded only when either flag is "Y". The "N" notify branch in
			// the loop tests the same flags, so it never reads these variables unloaded.
			if((bool)(i__cust_email_ind == new PBString("Y") | i__cust_sms_ind == new PBString("Y")))
			{
				PBDataType[] __dt_15 = new PBDataType[5];
				__dt_15[0] = PBDataType.String;
				__dt_15[1] = PBDataType.String;
				__dt_15[2] = PBDataType.String;
				__dt_15[3] = PBDataType.String;
				__dt_15[4] = PBDataType.String;
				IPBValue[] __arg_16 = new IPBValue[5];
				__arg_16[0] = i__wf_email_subject;
				__arg_16[1] = i__wf_email_msg;
				__arg_16[2] = i__wf_email_doc;
				__arg_16[3] = i__wf_sms_msg;
				__arg_16[4] = i__wf_email_edit;
				// Reads the workflow notification texts for the resolved service, request and
				// function codes.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
				@"select wf_email_subject,wf_email_msg,wf_email_doc,wf_sms_msg,wf_email_edit     from sr_notify_cust    where service_code = ", 
				@"    and request_code = ", 
				@"    and function_code = ", 
				@" "}, new IPBValue[] {
				i__service_code, 
				i__request_code, 
				i__function_code}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false)}), new IPBValue[] {
				i__service_code, 
				i__request_code, 
				i__function_code}, __arg_16, __dt_15, c__traveller.GetCurrentApplication().sqlca);
				i__wf_email_subject = (PBString)__arg_16[0];
				i__wf_email_msg = (PBString)__arg_16[1];
				i__wf_email_doc = (PBString)__arg_16[2];
				i__wf_sms_msg = (PBString)__arg_16[3];
				i__wf_email_edit = (PBString)__arg_16[4];
				// Subject, message and SMS text are turned from null into "" so the emptiness test
				// below is decided. wf_email_doc and wf_email_edit are not normalised.
				if((bool)(PBSystemFunctions.IsNull(i__wf_email_subject)))
				{
					i__wf_email_subject = new PBString("");
				}
				if((bool)(PBSystemFunctions.IsNull(i__wf_email_msg)))
				{
					i__wf_email_msg = new PBString("");
				}
				if((bool)(PBSystemFunctions.IsNull(i__wf_sms_msg)))
				{
					i__wf_sms_msg = new PBString("");
				}
				// The default row is read when either the email or the SMS text is empty.
				if((bool)(i__wf_email_msg == new PBString("") | i__wf_sms_msg == new PBString("")))
				{
					PBDataType[] __dt_17 = new PBDataType[4];
					__dt_17[0] = PBDataType.String;
					__dt_17[1] = PBDataType.String;
					__dt_17[2] = PBDataType.String;
					__dt_17[3] = PBDataType.String;
					IPBValue[] __arg_18 = new IPBValue[4];
					__arg_18[0] = i__def_email_subject;
					__arg_18[1] = i__def_email_msg;
					__arg_18[2] = i__def_email_doc;
					__arg_18[3] = i__def_sms_msg;
					// The default notification row is the sr_notify_cust row whose three codes are
					// all empty strings. The statement has no bound arguments.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
					@"select wf_email_subject,wf_email_msg,wf_email_doc,wf_sms_msg     from sr_notify_cust    where service_code = ''    and request_code = ''    and function_code = '' "}, null), new DBOutputVarInfo[] {
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false)}), null, __arg_18, __dt_17, c__traveller.GetCurrentApplication().sqlca);
					i__def_email_subject = (PBString)__arg_18[0];
					i__def_email_msg = (PBString)__arg_18[1];
					i__def_email_doc = (PBString)__arg_18[2];
					i__def_sms_msg = (PBString)__arg_18[3];
					// An empty email message takes its subject, message and document all from the
					// default row, so the three come from one row. For example, if the email
					// message is "" and the SMS text is "Done", the email fields come from the
					// default and "Done" is kept.
					if((bool)(i__wf_email_msg == new PBString("")))
					{
						i__wf_email_msg = i__def_email_msg;
						i__wf_email_subject = i__def_email_subject;
						i__wf_email_doc = i__def_email_doc;
					}
					// The SMS text falls back on its own, independently of the email fields.
					if((bool)(i__wf_sms_msg == new PBString("")))
					{
						i__wf_sms_msg = i__def_sms_msg;
					}
				}
			}
			// The cursor selects only rows with active_ind 'Y' for the four codes, sorted by
			// action_name. The assign code used here is the one from the request and action row.
			if(i__p_curs == null)
			{
				i__p_curs = new DBCursor("__DBVARPrefix_c1", 
				new string[] {		
				@"select action_code,action_name,note_ind,status_code from sr_actn_comp_code    where service_code = ", 
				@"    and request_code = ", 
				@"    and function_code = ", 
				@"    and assign_code = ", 
				@"    and active_ind = 'Y'    order by action_name asc "}, new IPBValue[] {
				i__service_code, 
				i__request_code, 
				i__function_code, 
				i__assign_code}, c__traveller.GetCurrentApplication().sqlca);
			}
			// The cursor runs on sqlca, so each Fetch sets sqlca.SQLCode. Both the row test and
			// the loop condition read that value.
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, i__p_curs);
			// The body always runs at least once. With no matching rows, the first Fetch returns a
			// nonzero SQLCode, the body adds nothing, and the detail array stays empty.
			do
			{
				PBDataType[] __dt_19 = new PBDataType[4];
				__dt_19[0] = PBDataType.String;
				__dt_19[1] = PBDataType.String;
				__dt_19[2] = PBDataType.String;
				__dt_19[3] = PBDataType.String;
				IPBValue[] __arg_20 = new IPBValue[4];
				__arg_20[0] = i__action_code;
				__arg_20[1] = i__action_name;
				__arg_20[2] = i__note_ind;
				__arg_20[3] = i__status_code;
				// Fetches the next row into action_code, action_name, note_ind and status_code, in
				// that order.
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, i__p_curs, new DBStatement(new DBOutputVarInfo[] {
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false)}, DBFetchDirection.Next), __dt_19, __arg_20);
				i__action_code = (PBString)__arg_20[0];
				i__action_name = (PBString)__arg_20[1];
				i__note_ind = (PBString)__arg_20[2];
				i__status_code = (PBString)__arg_20[3];
				// Only SQLCode 0 adds a detail row. Any other code, whether end of rows or an
				// error, skips the body and ends the loop at the while test.
				if((bool)((c__traveller.GetCurrentApplication().sqlca).SQLCode == new PBLong(0)))
				{
					// The counter advances only on a successful fetch, so detail indexes run 1, 2,
					// 3 with no gaps.
					i__sub = ++i__sub;
					if((bool)(PBSystemFunctions.IsNull(i__note_ind)))
					{
						i__note_ind = new PBString("");
					}
					if((bool)(PBSystemFunctions.IsNull(i__action_name)))
					{
						i__action_name = new PBString("");
					}
					if((bool)(PBSystemFunctions.IsNull(i__action_code)))
					{
						i__action_code = new PBString("");
					}
					((c__action_completed_details)((PBArray)i__completed.action_completed_det)[i__completed.action_completed_det.Extend((int)i__sub)]).action_code = i__action_code;
					((c__action_completed_details)((PBArray)i__completed.action_completed_det)[i__completed.action_completed_det.Extend((int)i__sub)]).action_name = i__action_name;
					((c__action_completed_details)((PBArray)i__completed.action_completed_det)[i__completed.action_completed_det.Extend((int)i__sub)]).note_ind = i__note_ind;
					PBDataType[] __dt_21 = new PBDataType[1];
					__dt_21[0] = PBDataType.String;
					IPBValue[] __arg_22 = new IPBValue[1];
					__arg_22[0] = i__resubmit;
					// This lookup and the two after it pass i__trans instead of sqlca.
					// sqlca.SQLCode therefore keeps the value set by the Fetch, which the while
					// condition reads.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
					@"select resubmit_ind     from sr_status_types    where status_code = ", 
					@" "}, new IPBValue[] {
					i__status_code}), new DBOutputVarInfo[] {
					new DBOutputVarInfo(false)}), new IPBValue[] {
					i__status_code}, __arg_22, __dt_21, i__trans);
					i__resubmit = (PBString)__arg_22[0];
					// A null resubmit flag becomes "N", so each detail row carries a non-null
					// value.
					if((bool)(PBSystemFunctions.IsNull(i__resubmit)))
					{
						i__resubmit = new PBString("N");
					}
					((c__action_completed_details)((PBArray)i__completed.action_completed_det)[i__completed.action_completed_det.Extend((int)i__sub)]).resubmit = i__resubmit;
					PBDataType[] __dt_23 = new PBDataType[1];
					__dt_23[0] = PBDataType.String;
					IPBValue[] __arg_24 = new IPBValue[1];
					__arg_24[0] = i__outcome_finalised;
					// Reads the same status row again, this time for its finalised flag. A null
					// value becomes "N" below.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
					@"select finalised_ind     from sr_status_types    where status_code = ", 
					@" "}, new IPBValue[] {
					i__status_code}), new DBOutputVarInfo[] {
					new DBOutputVarInfo(false)}), new IPBValue[] {
					i__status_code}, __arg_24, __dt_23, i__trans);
					i__outcome_finalised = (PBString)__arg_24[0];
					if((bool)(PBSystemFunctions.IsNull(i__outcome_finalised)))
					{
						i__outcome_finalised = new PBString("N");
					}
					((c__action_completed_details)((PBArray)i__completed.action_completed_det)[i__completed.action_completed_det.Extend((int)i__sub)]).outcome_finalised = i__outcome_finalised;
					PBDataType[] __dt_25 = new PBDataType[6];
					__dt_25[0] = PBDataType.String;
					__dt_25[1] = PBDataType.String;
					__dt_25[2] = PBDataType.String;
					__dt_25[3] = PBDataType.String;
					__dt_25[4] = PBDataType.String;
					__dt_25[5] = PBDataType.String;
					IPBValue[] __arg_26 = new IPBValue[6];
					__arg_26[0] = i__oi_notify_type;
					__arg_26[1] = i__oi_email_subject;
					__arg_26[2] = i__oi_email_msg;
					__arg_26[3] = i__oi_email_doc;
					__arg_26[4] = i__oi_sms_msg;
					__arg_26[5] = i__oi_email_edit;
					// Reads the per-outcome customer notification, keyed by the request codes,
					// i__reason_assigned and the fetched action_code.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
					@"select oi_notify_type,oi_email_subject,oi_email_msg,oi_email_doc,oi_sms_msg,oi_email_edit     from sr_cust_notify    where service_code = ", 
					@"    and request_code = ", 
					@"    and function_code = ", 
					@"    and assign_code = ", 
					@"    and action_code = ", 
					@" "}, new IPBValue[] {
					i__service_code, 
					i__request_code, 
					i__function_code, 
					i__reason_assigned, 
					i__action_code}), new DBOutputVarInfo[] {
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false)}), new IPBValue[] {
					i__service_code, 
					i__request_code, 
					i__function_code, 
					i__reason_assigned, 
					i__action_code}, __arg_26, __dt_25, i__trans);
					i__oi_notify_type = (PBString)__arg_26[0];
					i__oi_email_subject = (PBString)__arg_26[1];
					i__oi_email_msg = (PBString)__arg_26[2];
					i__oi_email_doc = (PBString)__arg_26[3];
					i__oi_sms_msg = (PBString)__arg_26[4];
					i__oi_email_edit = (PBString)__arg_26[5];
					// The per-outcome edit flag defaults to "N" when null or empty. A notify type
					// of "E", "S" or "B" copies these per-outcome texts into the detail row. A
					// type of "N" copies the workflow texts instead, but only when either customer
					// flag is "Y". Any other notify type, null included, leaves the row's
					// notification fields unset.
					if((bool)(PBSystemFunctions.IsNull(i__oi_email_edit) | i__oi_email_edit == new PBString("")))
					{
						i__oi_email_edit = new PBString("N");
					}
					//Check if the notification type specifies that the outstanding action email should be sent
					if((bool)(i__oi_notify_type == new PBString("E") | i__oi_notify_type == new PBString("S") | i__oi_notify_type == new PBString("B")))
					{
						((c__action_completed_details)((PBArray)i__completed.action_completed_det)[i__completed.action_completed_det.Extend((int)i__sub)]).email_notify_message = i__oi_email_msg;
						((c__action_completed_details)((PBArray)i__completed.action_completed_det)[i__completed.action_completed_det.Extend((int)i__sub)]).email_notify_subject = i__oi_email_subject;
						((c__action_completed_details)((PBArray)i__completed.action_completed_det)[i__completed.action_completed_det.Extend((int)i__sub)]).email_notify_doc = i__oi_email_doc;
						((c__action_completed_details)((PBArray)i__completed.action_completed_det)[i__completed.action_completed_det.Extend((int)i__sub)]).sms_notify_message = i__oi_sms_msg;
						((c__action_completed_details)((PBArray)i__completed.action_completed_det)[i__completed.action_completed_det.Extend((int)i__sub)]).edit_cust_notify = i__oi_email_edit;
					}
					else if((bool)(i__oi_notify_type == new PBString("N")))
					{
						//Check if the customer email indicator is on if so assign the notification to this lot
						if((bool)(i__cust_email_ind == new PBString("Y") | i__cust_sms_ind == new PBString("Y")))
						{
							((c__action_completed_details)((PBArray)i__completed.action_completed_det)[i__completed.action_completed_det.Extend((int)i__sub)]).email_notify_message = i__wf_email_msg;
							((c__action_completed_details)((PBArray)i__completed.action_completed_det)[i__completed.action_completed_det.Extend((int)i__sub)]).email_notify_subject = i__wf_email_subject;
							((c__action_completed_details)((PBArray)i__completed.action_completed_det)[i__completed.action_completed_det.Extend((int)i__sub)]).email_notify_doc = i__wf_email_doc;
							((c__action_completed_details)((PBArray)i__completed.action_completed_det)[i__completed.action_completed_det.Extend((int)i__sub)]).sms_notify_message = i__wf_sms_msg;
							((c__action_completed_details)((PBArray)i__completed.action_completed_det)[i__completed.action_completed_det.Extend((int)i__sub)]).edit_cust_notify = i__wf_email_edit;
						}
					}
				}
			} while ((bool)!(((c__traveller.GetCurrentApplication().sqlca).SQLCode != new PBLong(0))));
			// The cursor is closed after the loop, and then the second transaction is
			// disconnected.
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, i__p_curs);
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, i__trans);
			// Pos returns 0 when "database" is absent from the login message, and only in that
			// case is sqlca disconnected. For example, a message of "OK" gives 0, so sqlca is
			// stopped.
			i__pos = PBSystemFunctions.Pos(i__pos_str, new PBString("database"));
			if((bool)(i__pos == new PBLong(0)))
			{
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// Both the login-failure path and the completed lookup path return here. Only the
		// suspended case returns earlier.
		return i__completed;
	}
}
