/*
 * Builds the list of people to notify about a service request as a c__officer_notify_list, whose
 * officer_notify_dets array gets one entry per person with code, type letter, type name, name,
 * email, mobile and, for staff, a role description. The caller's credentials are checked first
 * through f_check_login, and a rejected login returns only the status and message. For a request
 * that does not exist yet (request_id 0 or no sr_requests row), staff are derived from the
 * service, request and function codes. For an existing request, each letter in list_type adds a
 * group of officers or customers read from the request's own tables. Single-row reads outside
 * cursor loops go through sqlca, while every read inside an open cursor loop goes through a second
 * transaction, l_tran, which leaves sqlca.SQLCode holding the fetch result that ends each loop.
 */
using System;
using System.ComponentModel;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_request : PBNonVisualObject
{
	#region Functions
	/// <summary>
	/// Returns the notification list for one request, and returns it on every path. user_id and
	/// password are used for the login check and again for the personal sender address. list_type
	/// drives the existing-request branch. The service, request and function codes are read only
	/// when the request does not exist.
	/// </summary>
	[PBFunctionAttribute("ws_get_notify_officers_v5", PBModifier.Public, PBFunctionType.Function)]
	#region Function Code Source

	public  virtual  c__officer_notify_list ws_get_notify_officers_v5(PBString user_id, PBString password, PBLong request_id, PBLong action_id, [PBArray(typeof(PBString))] PBUnboundedStringArray list_type, PBString notify_type, PBString service_code, PBString request_code, PBString function_code)
	{
		// Holds three unrelated values in turn: the request_id read back by the existence check,
		// then each name_id fetched by the customer cursors, and finally the position of
		// "database" in the login message. Every branch test on the existence result is evaluated
		// before any customer cursor overwrites it.
		PBLong l_count = PBLong.DefaultValue;
		PBLong l_cnt = PBLong.DefaultValue;
		// Counts the entries written to officer_notify_dets so far. It starts at the long default
		// of zero and is incremented before each new entry, so it is always the 1-based index of
		// the entry currently being filled, and every field assignment for that person targets the
		// same index.
		PBLong li_ctr = PBLong.DefaultValue;
		// Holds the upper bound of list_type; zero means no list types were passed, and the type
		// loop is skipped.
		PBLong num_from_email = PBLong.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		PBString ls_officer_code = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_mail_id = PBString.DefaultValue;
		PBString ls_mobile_no = PBString.DefaultValue;
		PBString ls_officer_name = PBString.DefaultValue;
		PBString ls_security_group = PBString.DefaultValue;
		PBString ls_code_desc = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_assigned_to = PBString.DefaultValue;
		// Set only when a function code is given. It is compared with "Y" to choose the Request
		// officer and with "N" to decide which profile rows the Task cursor reads.
		PBString ls_oride_ind = PBString.DefaultValue;
		PBString ls_from_email_type = PBString.DefaultValue;
		PBString ls_from_email = PBString.DefaultValue;
		PBString ls_received_by = PBString.DefaultValue;
		PBBoolean lb_found = PBBoolean.DefaultValue;
		// Second connection, created only after a successful login with the same settings as
		// sqlca. It serves the lookups made while a cursor on sqlca is open.
		PBTransaction l_tran = null;
		// The result object. It is returned on every path, so callers always receive a list: with
		// only status fields after a failed login, and possibly with no entries otherwise.
		c__officer_notify_list l_officer_notify = (c__officer_notify_list) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_notify_list));
		c__login_result l_login_result = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// One cursor variable per cursor query. Each is opened on sqlca and closed within its own
		// group before the connections are stopped.
		DBCursor cursor__0 = null;
		DBCursor cursor__1 = null;
		DBCursor cursor__2 = null;
		DBCursor cursor__3 = null;
		DBCursor cursor__4 = null;
		// Output buffer for every select and fetch. It is rebuilt before each call with the
		// variables that receive the columns, and the values are copied back from it by position
		// right after the call.
		IPBValue[] l_outputs = null;
		// f_check_login decides whether the credentials are accepted. The result is cloned, and
		// its validated flag chooses between the failure path and the lookups below. Its
		// ws_message is read again at the end to decide whether sqlca is disconnected.
		l_login_result = PBSystemFunctions.PBClone( c__f_check_login.f_check_login(user_id, password));
		lb_found = l_login_result.validated;
		// On a rejected login the status and message are passed through unchanged. No query or
		// connection handling happens in this method, and officer_notify_dets and the from-email
		// fields stay as created.
		if ((((bool) (lb_found == (PBBoolean) false))))
		{
			l_officer_notify.ws_status = l_login_result.ws_status;
			l_officer_notify.ws_message = l_login_result.ws_message;
		}
		else
		{
			// l_tran copies the DBMS, database, login and DBParm values from sqlca, so it reaches
			// the same database over a separate connection. The copy has to be complete before
			// Start, which connects it.
			l_tran = (PBTransaction) base.CreateInstance(typeof(PBTransaction));
			l_tran.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			l_tran.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			l_tran.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
			l_tran.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
			l_tran.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			// Connects l_tran. It is stopped at the end of this branch, after every cursor has
			// been closed.
			PBSQL.Start( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_tran, c__traveller.GetCurrentApplication().FreeDBLibraries  );
			// Reset to zero before the existence check, which binds l_count as its output; the
			// branch test below treats zero here as no matching request.
			l_count = (PBLong)new PBInt(0);
			l_outputs = new IPBValue[] {l_count};
			// Existence check: reads the request's own id back from sr_requests through sqlca, so
			// l_count equals request_id when the row exists.
			PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select request_id     from sr_requests    where request_id = ", " "}, new IPBValue[] {request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {request_id}, l_outputs, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			l_count = (PBLong) l_outputs[0];
			// Chooses between the two modes. For example, request_id 0, or an id with no
			// sr_requests row, goes to the code-based branch, which resolves staff from the
			// service, request and function codes. request_id 1234 with an existing row goes to
			// the else branch, which reads the officers recorded against that request.
			if ((((bool) (request_id == (PBLong)new PBInt(0) | l_count == (PBLong)new PBInt(0)))))
			{
				// Null codes become empty strings, so the comparisons below and the values bound
				// into the queries never carry null. An empty service or request code then skips
				// the whole lookup.
				if ((((bool) (! PBSystemFunctions.IsNull(service_code)))))
				{
				}
				else
				{
					service_code = new PBString("");
				}
				if ((((bool) (! PBSystemFunctions.IsNull(request_code)))))
				{
				}
				else
				{
					request_code = new PBString("");
				}
				if ((((bool) (! PBSystemFunctions.IsNull(function_code)))))
				{
				}
				else
				{
					function_code = new PBString("");
				}
				// Both the service and request codes are required. If either is empty, nothing is
				// appended and the result has no entries. The from-email fields are not filled in
				// this branch in any case.
				if ((((bool) (service_code != new PBString("") & request_code != new PBString("")))))
				{
					l_outputs = new IPBValue[] {ls_responsible_code};
					// The request type's responsible_code is the default Request officer, before
					// any function-level override.
					PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_request_types    where service_code = ", "    and request_code = ", " "}, new IPBValue[] {service_code, request_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code}, l_outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ls_responsible_code = (PBString) l_outputs[0];
					// A non-empty function code refines the request type: sr_request_fncts
					// supplies the function's responsible officer and an override indicator.
					if ((((bool) (function_code != new PBString("")))))
					{
						l_outputs = new IPBValue[] {ls_assigned_to, ls_oride_ind};
						PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code,oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[] {service_code, request_code, function_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code, function_code}, l_outputs, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						ls_assigned_to = (PBString) l_outputs[0];
						ls_oride_ind = (PBString) l_outputs[1];
						// Only an indicator of exactly "Y" replaces the request type's officer
						// with the function's; any other value keeps the request-type officer. For
						// example, request-type officer "RT1" and function officer "FN1" with
						// oride_ind "Y" give a Request entry for "FN1".
						if ((((bool) (ls_oride_ind == new PBString("Y")))))
						{
							ls_responsible_code = ls_assigned_to;
						}
					}
					// First entry in this branch, so it is always at index 1. The Request officer
					// is typed "R" with the type name "Request".
					li_ctr = li_ctr + (PBLong)new PBInt(1);
					((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_code = ls_responsible_code;
					((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type = new PBString("R");
					((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type_name = new PBString("Request");
					// The Request officer's contact details and security group come from
					// sr_responsible through sqlca, which is free because no cursor is open yet.
					l_outputs = new IPBValue[] {ls_surname, ls_given_names, ls_mail_id, ls_mobile_no, ls_security_group};
					PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,mail_id,mobile_no,security_group     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {ls_responsible_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_responsible_code}, l_outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ls_surname = (PBString) l_outputs[0];
					ls_given_names = (PBString) l_outputs[1];
					ls_mail_id = (PBString) l_outputs[2];
					ls_mobile_no = (PBString) l_outputs[3];
					ls_security_group = (PBString) l_outputs[4];
					// Null name parts become empty strings before concatenation, so a missing
					// given name or surname does not make the whole name null.
					if ((((bool) (PBSystemFunctions.IsNull(ls_surname)))))
					{
						ls_surname = new PBString("");
					}
					else
					{
					}
					if ((((bool) (PBSystemFunctions.IsNull(ls_given_names)))))
					{
						ls_given_names = new PBString("");
					}
					else
					{
					}
					// For example, given names "Ann" with a null surname give "Ann " before Trim
					// and "Ann" after it; if both parts are null, the name is empty.
					ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
					// Role text is looked up only for a non-null, non-empty security group, as the
					// code_type '07' description in sr_common_codes. Otherwise officer_role is
					// left unset on this entry.
					if ((((bool) (! (PBSystemFunctions.IsNull(ls_security_group)|ls_security_group==new PBString(""))))))
					{
						l_outputs = new IPBValue[] {ls_code_desc};
						PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '07' "}, new IPBValue[] {ls_security_group}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_security_group}, l_outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						ls_code_desc = (PBString) l_outputs[0];
						((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_role = ls_code_desc;
					}
					else
					{
					}
					((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_name = ls_officer_name;
					((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_email = ls_mail_id;
					((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_mobile = ls_mobile_no;
					// With an indicator of "N", the profile cursor below runs with an empty
					// function code, so it matches the general profile rows instead of the
					// function's own rows. With "Y" or any other value, the function's rows are
					// used. When no function code was given, function_code is already empty and
					// this changes nothing.
					if ((((bool) (ls_oride_ind == new PBString("N")))))
					{
						function_code = new PBString("");
					}
					else
					{
					}
					// Task officers come from sr_req_profile for the same service, request and
					// function codes. Rows whose responsible_code is null or empty are excluded in
					// SQL, so every fetched code is non-empty.
					cursor__0 = new DBCursor("__DBVARPrefix_c6", new string[] {"select responsible_code from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and (responsible_code is not null and responsible_code <> '')"}, new IPBValue[] {service_code, request_code, function_code}, c__traveller.GetCurrentApplication().sqlca);
					PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor__0);
					// Fetch-then-test loop: each fetch with SQLCode 0 appends one "A"/"Task"
					// entry. The first non-zero SQLCode, whether end of rows or an error, adds
					// nothing and ends the loop, so an empty cursor yields no Task entries.
					do
					{
						l_outputs = new IPBValue[] {ls_responsible_code};
						PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor__0, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, l_outputs);
						ls_responsible_code = (PBString) l_outputs[0];
						if ((((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))))
						{
							li_ctr = li_ctr + (PBLong)new PBInt(1);
							((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_code = ls_responsible_code;
							((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type = new PBString("A");
							((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type_name = new PBString("Task");
							l_outputs = new IPBValue[] {ls_surname, ls_given_names, ls_mail_id, ls_mobile_no, ls_security_group};
							// This lookup and the role lookup below go through l_tran rather than
							// sqlca because the loop condition reads sqlca.SQLCode. A not-found
							// result on sqlca here would make it non-zero and end the cursor loop
							// after this row.
							PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,mail_id,mobile_no,security_group     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {ls_responsible_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_responsible_code}, l_outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, l_tran);
							ls_surname = (PBString) l_outputs[0];
							ls_given_names = (PBString) l_outputs[1];
							ls_mail_id = (PBString) l_outputs[2];
							ls_mobile_no = (PBString) l_outputs[3];
							ls_security_group = (PBString) l_outputs[4];
							if ((((bool) (PBSystemFunctions.IsNull(ls_surname)))))
							{
								ls_surname = new PBString("");
							}
							else
							{
							}
							if ((((bool) (PBSystemFunctions.IsNull(ls_given_names)))))
							{
								ls_given_names = new PBString("");
							}
							else
							{
							}
							ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
							if ((((bool) (! (PBSystemFunctions.IsNull(ls_security_group)|ls_security_group==new PBString(""))))))
							{
								// Reset before each role lookup, so the variable bound as output
								// starts empty rather than holding the previous officer's
								// description.
								ls_code_desc = new PBString("");
								l_outputs = new IPBValue[] {ls_code_desc};
								PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '07' "}, new IPBValue[] {ls_security_group}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_security_group}, l_outputs, new PBDataType[] {PBDataType.String}, l_tran);
								ls_code_desc = (PBString) l_outputs[0];
								((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_role = ls_code_desc;
							}
							else
							{
							}
							((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_name = ls_officer_name;
							((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_email = ls_mail_id;
							((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_mobile = ls_mobile_no;
						}
						else
						{
						}
					} while ( (bool) !(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)) );
					// Closes the Task cursor before the branch ends, leaving only the two
					// connections to be stopped.
					PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor__0);
				}
				else
				{
				}
			}
			else
			{
				// Requires a positive id read back by the existence check before any list type is
				// processed. The from-email fields below are resolved whatever the outcome of this
				// test.
				if ((((bool) (l_count > (PBLong)new PBInt(0)))))
				{
					// UpperBound of an empty list_type is 0. The test below then skips the
					// do-while, which would otherwise read element 1 of an empty array.
					num_from_email = PBSystemFunctions.UpperBound(list_type);
					if ((((bool) (num_from_email > (PBLong)new PBInt(0)))))
					{
						// Walks list_type from index 1, and the loop bound re-reads UpperBound on
						// each pass. Each letter appends its own group independently, so repeated
						// or overlapping letters such as "R" together with "A" produce more than
						// one entry for the same officer.
						l_cnt = (PBLong)new PBInt(1);
						do
						{
							ls_type = ((PBString)((PBArray)list_type)[l_cnt]);
							// Letters are matched case-insensitively, so "r" is treated as "R". A
							// letter that matches none of the tests below adds nothing.
							ls_type = PBSystemFunctions.Upper(ls_type);
							// R: the request's current responsible officer, read from sr_requests,
							// appended as one "R"/"Request" entry.
							if ((((bool) (ls_type == new PBString("R")))))
							{
								l_outputs = new IPBValue[] {ls_officer_code};
								PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_requests    where request_id = ", " "}, new IPBValue[] {request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {request_id}, l_outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
								ls_officer_code = (PBString) l_outputs[0];
								li_ctr = li_ctr + (PBLong)new PBInt(1);
								((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_code = ls_officer_code;
								((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type = new PBString("R");
								((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type_name = new PBString("Request");
								// Same sr_responsible lookup as in the code-based branch, through
								// sqlca, since no cursor is open in this group.
								l_outputs = new IPBValue[] {ls_surname, ls_given_names, ls_mail_id, ls_mobile_no, ls_security_group};
								PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,mail_id,mobile_no,security_group     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {ls_officer_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_officer_code}, l_outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
								ls_surname = (PBString) l_outputs[0];
								ls_given_names = (PBString) l_outputs[1];
								ls_mail_id = (PBString) l_outputs[2];
								ls_mobile_no = (PBString) l_outputs[3];
								ls_security_group = (PBString) l_outputs[4];
								if ((((bool) (PBSystemFunctions.IsNull(ls_surname)))))
								{
									ls_surname = new PBString("");
								}
								else
								{
								}
								if ((((bool) (PBSystemFunctions.IsNull(ls_given_names)))))
								{
									ls_given_names = new PBString("");
								}
								else
								{
								}
								ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
								if ((((bool) (! (PBSystemFunctions.IsNull(ls_security_group)|ls_security_group==new PBString(""))))))
								{
									ls_code_desc = new PBString("");
									l_outputs = new IPBValue[] {ls_code_desc};
									PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '07' "}, new IPBValue[] {ls_security_group}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_security_group}, l_outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
									ls_code_desc = (PBString) l_outputs[0];
									((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_role = ls_code_desc;
								}
								else
								{
								}
								((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_name = ls_officer_name;
								((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_email = ls_mail_id;
								((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_mobile = ls_mobile_no;
							}
							else
							{
								// T: every distinct officer in sr_assigned_to for this request,
								// each as an "A"/"Task" entry. The Action group below uses the
								// same type letter "A" with a different type name.
								if ((((bool) (ls_type == new PBString("T")))))
								{
									// distinct turns an officer assigned several times into a
									// single entry within this group.
									cursor__1 = new DBCursor("__DBVARPrefix_c1", new string[] {"select distinct (responsible_code)from sr_assigned_to where request_id = ", " "}, new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
									PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor__1);
									do
									{
										l_outputs = new IPBValue[] {ls_officer_code};
										PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor__1, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, l_outputs);
										ls_officer_code = (PBString) l_outputs[0];
										// Only a successful fetch appends an entry; the final
										// non-zero SQLCode also ends the do-while.
										if ((((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))))
										{
											li_ctr = li_ctr + (PBLong)new PBInt(1);
											((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_code = ls_officer_code;
											((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type = new PBString("A");
											((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type_name = new PBString("Task");
											l_outputs = new IPBValue[] {ls_surname, ls_given_names, ls_mail_id, ls_mobile_no, ls_security_group};
											// Looked up on l_tran while cursor__1 is open on
											// sqlca, so sqlca.SQLCode still reflects the last
											// fetch when the loop condition is tested.
											PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,mail_id,mobile_no,security_group     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {ls_officer_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_officer_code}, l_outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, l_tran);
											ls_surname = (PBString) l_outputs[0];
											ls_given_names = (PBString) l_outputs[1];
											ls_mail_id = (PBString) l_outputs[2];
											ls_mobile_no = (PBString) l_outputs[3];
											ls_security_group = (PBString) l_outputs[4];
											if ((((bool) (PBSystemFunctions.IsNull(ls_surname)))))
											{
												ls_surname = new PBString("");
											}
											else
											{
											}
											if ((((bool) (PBSystemFunctions.IsNull(ls_given_names)))))
											{
												ls_given_names = new PBString("");
											}
											else
											{
											}
											ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
											if ((((bool) (! (PBSystemFunctions.IsNull(ls_security_group)|ls_security_group==new PBString(""))))))
											{
												ls_code_desc = new PBString("");
												l_outputs = new IPBValue[] {ls_code_desc};
												PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '07' "}, new IPBValue[] {ls_security_group}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_security_group}, l_outputs, new PBDataType[] {PBDataType.String}, l_tran);
												ls_code_desc = (PBString) l_outputs[0];
												((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_role = ls_code_desc;
											}
											else
											{
											}
											((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_name = ls_officer_name;
											((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_email = ls_mail_id;
											((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_mobile = ls_mobile_no;
										}
										else
										{
										}
									} while ( (bool) !(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)) );
									PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor__1);
								}
								else
								{
									// I: the officer recorded as received_by on the request,
									// appended as an "I"/"Input" entry.
									if ((((bool) (ls_type == new PBString("I")))))
									{
										l_outputs = new IPBValue[] {ls_received_by};
										PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select received_by     from sr_requests    where request_id = ", " "}, new IPBValue[] {request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {request_id}, l_outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
										ls_received_by = (PBString) l_outputs[0];
										li_ctr = li_ctr + (PBLong)new PBInt(1);
										((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_code = ls_received_by;
										((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type = new PBString("I");
										((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type_name = new PBString("Input");
										l_outputs = new IPBValue[] {ls_surname, ls_given_names, ls_mail_id, ls_mobile_no, ls_security_group};
										// The Input officer's details and role come from
										// sr_responsible through sqlca, since no cursor is open
										// here.
										PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,mail_id,mobile_no,security_group     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {ls_received_by}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_received_by}, l_outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
										ls_surname = (PBString) l_outputs[0];
										ls_given_names = (PBString) l_outputs[1];
										ls_mail_id = (PBString) l_outputs[2];
										ls_mobile_no = (PBString) l_outputs[3];
										ls_security_group = (PBString) l_outputs[4];
										if ((((bool) (PBSystemFunctions.IsNull(ls_surname)))))
										{
											ls_surname = new PBString("");
										}
										else
										{
										}
										if ((((bool) (PBSystemFunctions.IsNull(ls_given_names)))))
										{
											ls_given_names = new PBString("");
										}
										else
										{
										}
										ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
										if ((((bool) (! (PBSystemFunctions.IsNull(ls_security_group)|ls_security_group==new PBString(""))))))
										{
											ls_code_desc = new PBString("");
											l_outputs = new IPBValue[] {ls_code_desc};
											PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '07' "}, new IPBValue[] {ls_security_group}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_security_group}, l_outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
											ls_code_desc = (PBString) l_outputs[0];
											((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_role = ls_code_desc;
										}
										else
										{
										}
										((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_name = ls_officer_name;
										((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_email = ls_mail_id;
										((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_mobile = ls_mobile_no;
									}
									else
									{
										// C: every customer name linked to the request in
										// sr_req_names, each as a "D"/"Customer" entry.
										if ((((bool) (ls_type == new PBString("C")))))
										{
											cursor__2 = new DBCursor("__DBVARPrefix_c2", new string[] {"select name_id from sr_req_names where request_id = ", " "}, new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
											PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor__2);
											do
											{
												// The fetched name_id overwrites l_count. This does
												// not affect the branch tests, which were evaluated
												// before the loop, and l_count is reassigned before
												// its last use.
												l_outputs = new IPBValue[] {l_count};
												PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor__2, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, l_outputs);
												l_count = (PBLong) l_outputs[0];
												if ((((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))))
												{
													li_ctr = li_ctr + (PBLong)new PBInt(1);
													((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_code = PBSystemFunctions.String(l_count);
													((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type = new PBString("D");
													((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type_name = new PBString("Customer");
													// Customers are keyed by the numeric name_id, stored
													// as text in officer_code. Their details come from
													// sr_new_name through l_tran, with email_address in
													// place of mail_id and no security group, so
													// customer entries never get an officer_role.
													l_outputs = new IPBValue[] {ls_surname, ls_given_names, ls_mail_id, ls_mobile_no};
													PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,email_address,mobile_no     from sr_new_name    where name_id = ", " "}, new IPBValue[] {l_count}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {l_count}, l_outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, l_tran);
													ls_surname = (PBString) l_outputs[0];
													ls_given_names = (PBString) l_outputs[1];
													ls_mail_id = (PBString) l_outputs[2];
													ls_mobile_no = (PBString) l_outputs[3];
													if ((((bool) (PBSystemFunctions.IsNull(ls_surname)))))
													{
														ls_surname = new PBString("");
													}
													else
													{
													}
													if ((((bool) (PBSystemFunctions.IsNull(ls_given_names)))))
													{
														ls_given_names = new PBString("");
													}
													else
													{
													}
													ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
													((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_name = ls_officer_name;
													((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_email = ls_mail_id;
													((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_mobile = ls_mobile_no;
												}
												else
												{
												}
											} while ( (bool) !(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)) );
											PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor__2);
										}
										else
										{
											// A and X: the assigned officers as "A"/"Action"
											// entries, then the Input officer, then the Request
											// officer; X also appends the customers. For example,
											// X with two distinct assigned officers and one
											// customer gives Action, Action, Input, Request,
											// Customer at indexes n+1 to n+5.
											if ((((bool) (ls_type == new PBString("A") | ls_type == new PBString("X")))))
											{
												// Same distinct assigned-officer query as the T
												// group, but the entries get the type name "Action".
												cursor__3 = new DBCursor("__DBVARPrefix_c3", new string[] {"select distinct (responsible_code)from sr_assigned_to where request_id = ", " "}, new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
												PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor__3);
												do
												{
													l_outputs = new IPBValue[] {ls_officer_code};
													PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor__3, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, l_outputs);
													ls_officer_code = (PBString) l_outputs[0];
													if ((((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))))
													{
														li_ctr = li_ctr + (PBLong)new PBInt(1);
														((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_code = ls_officer_code;
														((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type = new PBString("A");
														((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type_name = new PBString("Action");
														l_outputs = new IPBValue[] {ls_surname, ls_given_names, ls_mail_id, ls_mobile_no, ls_security_group};
														PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,mail_id,mobile_no,security_group     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {ls_officer_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_officer_code}, l_outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, l_tran);
														ls_surname = (PBString) l_outputs[0];
														ls_given_names = (PBString) l_outputs[1];
														ls_mail_id = (PBString) l_outputs[2];
														ls_mobile_no = (PBString) l_outputs[3];
														ls_security_group = (PBString) l_outputs[4];
														if ((((bool) (PBSystemFunctions.IsNull(ls_surname)))))
														{
															ls_surname = new PBString("");
														}
														else
														{
														}
														if ((((bool) (PBSystemFunctions.IsNull(ls_given_names)))))
														{
															ls_given_names = new PBString("");
														}
														else
														{
														}
														ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
														if ((((bool) (! (PBSystemFunctions.IsNull(ls_security_group)|ls_security_group==new PBString(""))))))
														{
															ls_code_desc = new PBString("");
															l_outputs = new IPBValue[] {ls_code_desc};
															PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '07' "}, new IPBValue[] {ls_security_group}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_security_group}, l_outputs, new PBDataType[] {PBDataType.String}, l_tran);
															ls_code_desc = (PBString) l_outputs[0];
															((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_role = ls_code_desc;
														}
														else
														{
														}
														((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_name = ls_officer_name;
														((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_email = ls_mail_id;
														((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_mobile = ls_mobile_no;
													}
													else
													{
													}
												} while ( (bool) !(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)) );
												PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor__3);
												l_outputs = new IPBValue[] {ls_officer_code, ls_received_by};
												// Read after cursor__3 is closed, in one select on
												// sqlca, supplying both the Request officer and the
												// Input officer for the two entries that follow.
												PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code,received_by     from sr_requests    where request_id = ", " "}, new IPBValue[] {request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {request_id}, l_outputs, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
												ls_officer_code = (PBString) l_outputs[0];
												ls_received_by = (PBString) l_outputs[1];
												// The Input entry comes before the Request entry. A
												// request whose receiver is also its responsible
												// officer gets two entries with the same code.
												li_ctr = li_ctr + (PBLong)new PBInt(1);
												((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_code = ls_received_by;
												((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type = new PBString("I");
												((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type_name = new PBString("Input");
												l_outputs = new IPBValue[] {ls_surname, ls_given_names, ls_mail_id, ls_mobile_no, ls_security_group};
												PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,mail_id,mobile_no,security_group     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {ls_received_by}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_received_by}, l_outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
												ls_surname = (PBString) l_outputs[0];
												ls_given_names = (PBString) l_outputs[1];
												ls_mail_id = (PBString) l_outputs[2];
												ls_mobile_no = (PBString) l_outputs[3];
												ls_security_group = (PBString) l_outputs[4];
												if ((((bool) (PBSystemFunctions.IsNull(ls_surname)))))
												{
													ls_surname = new PBString("");
												}
												else
												{
												}
												if ((((bool) (PBSystemFunctions.IsNull(ls_given_names)))))
												{
													ls_given_names = new PBString("");
												}
												else
												{
												}
												ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
												if ((((bool) (! (PBSystemFunctions.IsNull(ls_security_group)|ls_security_group==new PBString(""))))))
												{
													ls_code_desc = new PBString("");
													l_outputs = new IPBValue[] {ls_code_desc};
													PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '07' "}, new IPBValue[] {ls_security_group}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_security_group}, l_outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
													ls_code_desc = (PBString) l_outputs[0];
													((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_role = ls_code_desc;
												}
												else
												{
												}
												((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_name = ls_officer_name;
												((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_email = ls_mail_id;
												((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_mobile = ls_mobile_no;
												// Request officer entry, filled from the
												// responsible_code read together with received_by.
												li_ctr = li_ctr + (PBLong)new PBInt(1);
												((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_code = ls_officer_code;
												((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type = new PBString("R");
												((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type_name = new PBString("Request");
												l_outputs = new IPBValue[] {ls_surname, ls_given_names, ls_mail_id, ls_mobile_no, ls_security_group};
												PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,mail_id,mobile_no,security_group     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {ls_officer_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_officer_code}, l_outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
												ls_surname = (PBString) l_outputs[0];
												ls_given_names = (PBString) l_outputs[1];
												ls_mail_id = (PBString) l_outputs[2];
												ls_mobile_no = (PBString) l_outputs[3];
												ls_security_group = (PBString) l_outputs[4];
												if ((((bool) (PBSystemFunctions.IsNull(ls_surname)))))
												{
													ls_surname = new PBString("");
												}
												else
												{
												}
												if ((((bool) (PBSystemFunctions.IsNull(ls_given_names)))))
												{
													ls_given_names = new PBString("");
												}
												else
												{
												}
												ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
												if ((((bool) (! (PBSystemFunctions.IsNull(ls_security_group)|ls_security_group==new PBString(""))))))
												{
													ls_code_desc = new PBString("");
													l_outputs = new IPBValue[] {ls_code_desc};
													PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '07' "}, new IPBValue[] {ls_security_group}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_security_group}, l_outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
													ls_code_desc = (PBString) l_outputs[0];
													((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_role = ls_code_desc;
												}
												else
												{
												}
												((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_name = ls_officer_name;
												((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_email = ls_mail_id;
												((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_mobile = ls_mobile_no;
												// Only X adds customers; A stops after the Request
												// entry. The customer loop mirrors the C group.
												if ((((bool) (ls_type == new PBString("X")))))
												{
													cursor__4 = new DBCursor("__DBVARPrefix_c5", new string[] {"select name_id from sr_req_names where request_id = ", " "}, new IPBValue[] {request_id}, c__traveller.GetCurrentApplication().sqlca);
													PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor__4);
													do
													{
														l_outputs = new IPBValue[] {l_count};
														PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor__4, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, l_outputs);
														l_count = (PBLong) l_outputs[0];
														if ((((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))))
														{
															li_ctr = li_ctr + (PBLong)new PBInt(1);
															((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_code = PBSystemFunctions.String(l_count);
															((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type = new PBString("D");
															((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_type_name = new PBString("Customer");
															l_outputs = new IPBValue[] {ls_surname, ls_given_names, ls_mail_id, ls_mobile_no};
															// Runs on l_tran while cursor__4 is open, keeping
															// the fetch result in sqlca.SQLCode for the loop
															// condition.
															PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names,email_address,mobile_no     from sr_new_name    where name_id = ", " "}, new IPBValue[] {l_count}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {l_count}, l_outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, l_tran);
															ls_surname = (PBString) l_outputs[0];
															ls_given_names = (PBString) l_outputs[1];
															ls_mail_id = (PBString) l_outputs[2];
															ls_mobile_no = (PBString) l_outputs[3];
															if ((((bool) (PBSystemFunctions.IsNull(ls_surname)))))
															{
																ls_surname = new PBString("");
															}
															else
															{
															}
															if ((((bool) (PBSystemFunctions.IsNull(ls_given_names)))))
															{
																ls_given_names = new PBString("");
															}
															else
															{
															}
															ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
															((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_name = ls_officer_name;
															((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_email = ls_mail_id;
															((c__officer_notify_details)((PBArray)l_officer_notify.officer_notify_dets)[l_officer_notify.officer_notify_dets.Extend((int)(li_ctr))]).officer_mobile = ls_mobile_no;
														}
														else
														{
														}
													} while ( (bool) !(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)) );
													// Closes the customer cursor before the next list
													// type is read.
													PBSQL.Close( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor__4);
												}
												else
												{
												}
											}
											else
											{
											}
										}
									}
								}
							}
							// Moves to the next list type; the loop ends once l_cnt passes the
							// current UpperBound of list_type.
							l_cnt = l_cnt + (PBLong)new PBInt(1);
						} while ((((bool) (l_cnt <= PBSystemFunctions.UpperBound(list_type)))));
					}
					else
					{
					}
				}
				else
				{
				}
				// The value returned by f_rs_get_ini_value for
				// Application/NotifyCustomerFromEmail, with an empty default argument, decides the
				// sender mode.
				ls_from_email = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("NotifyCustomerFromEmail"), new PBString(""));
				// GENERIC is kept whenever that value is null or empty, and from_email is then
				// returned as that same null or empty value.
				ls_from_email_type = new PBString("GENERIC");
				// A non-empty value switches the mode to PERSONAL, and the value's own text is
				// replaced by the caller's mail_id.
				if ((((bool) (! (PBSystemFunctions.IsNull(ls_from_email)|ls_from_email==new PBString(""))))))
				{
					l_outputs = new IPBValue[] {ls_from_email};
					// Matches the caller's user_id against sr_responsible.user_id in upper case,
					// so "abc" and "ABC" find the same row.
					PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select mail_id     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, l_outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ls_from_email = (PBString) l_outputs[0];
					ls_from_email_type = new PBString("PERSONAL");
				}
				else
				{
				}
				// The from-email fields are assigned only in the existing-request branch; in the
				// code-based branch they stay as created.
				l_officer_notify.from_email = ls_from_email;
				l_officer_notify.from_email_type = ls_from_email_type;
			}
			// Pos returns 0 when the login message does not contain "database" (a case-sensitive
			// match), so sqlca is disconnected only in that case. l_count is reused for this
			// position.
			l_count = PBSystemFunctions.Pos(l_login_result.ws_message, new PBString("database"));
			if ((((bool) (l_count == (PBLong)new PBInt(0)))))
			{
				// Stops sqlca, after every cursor on it has been closed.
				PBSQL.Stop( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			else
			{
			}
			// l_tran is stopped on every successful-login path, after its last use inside the
			// cursor loops.
			PBSQL.Stop( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_tran);
		}
		// The list is returned even when the request was not found or no list type matched; in
		// those cases officer_notify_dets may be empty.
		return l_officer_notify;
	}

	#endregion // Function Code Source
	#endregion // Functions
}
