/*
 * Builds the list of customer notifications for one service request after checking the caller's
 * login. Once the login is validated, it resolves the responsible officer, the descriptive names
 * and the due date. It then reads notification templates in three passes: an on-input entry, up to
 * one entry per profiled position, and an on-finalisation entry. Template placeholders are filled
 * from the looked-up values, and message texts are Base64-encoded into c__cust_notify_details
 * records in one list. The shared counter reg_tots numbers the records across all passes, so their
 * order in the list follows the order of the passes.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_admin : PBNonVisualObject {
		/// <summary>
		/// Returns a c__cust_notify_list for the request keyed by service_code, request_code and
		/// function_code; request_id is used only as text for the &lt;request_id&gt; placeholder.
		/// When f_check_login does not validate user_id and password, the list carries only the
		/// login's ws_status and ws_message. Otherwise every template read uses the application's
		/// sqlca. A record is added only when its row is found (SQLCode 0) and it has something to
		/// send. A null function_code is treated as empty.
		/// </summary>
		[PBFunction("ws_get_customer_notifications", PBModifier.None, PBFunctionType.Function)]
		public virtual c__cust_notify_list ws_get_customer_notifications(PBString user_id, PBString password, PBString service_code, PBString request_code, PBString function_code, PBLong request_id) {
			// ws_status and ws_message hold the login outcome; ws_message is checked again at the
			// end to decide whether sqlca is also disconnected.
			PBLong ws_status = PBLong.DefaultValue;
			// reg_tots is the 1-based index of the notification record being filled. It starts at
			// zero and is incremented once before each new record. It is shared by the on-input,
			// per-position and on-finalisation passes.
			PBLong reg_tots = PBLong.DefaultValue;
			// rec_cnt first counts the rows fetched from the cursor and then serves as the loop
			// index over those buffered rows.
			PBLong rec_cnt = PBLong.DefaultValue;
			PBLong position_no = PBLong.DefaultValue;
			// verify_no and get_pos are parallel arrays filled by the cursor: element n holds the
			// position_no and the assign_code of the n-th successfully fetched row.
			PBUnboundedLongArray verify_no = new PBUnboundedLongArray();
			// pos_to_use receives the 1-based results of Pos, where 0 means the searched text was
			// not found.
			PBLong pos_to_use = PBLong.DefaultValue;
			PBString ws_message = PBString.DefaultValue;
			PBString oride_ind = PBString.DefaultValue;
			PBString email_msg = PBString.DefaultValue;
			PBString sms_msg = PBString.DefaultValue;
			PBString sms_edit = PBString.DefaultValue;
			PBString email_edit = PBString.DefaultValue;
			PBString officer_code = PBString.DefaultValue;
			PBString officer_name = PBString.DefaultValue;
			PBString assign_code = PBString.DefaultValue;
			PBString assign_name = PBString.DefaultValue;
			PBUnboundedStringArray get_pos = new PBUnboundedStringArray();
			PBString notify_type = PBString.DefaultValue;
			PBString notification_method = PBString.DefaultValue;
			PBString notification_msg = PBString.DefaultValue;
			PBString service_type_desc = PBString.DefaultValue;
			PBString request_type_desc = PBString.DefaultValue;
			PBString function_type_desc = PBString.DefaultValue;
			PBString email_subject = PBString.DefaultValue;
			PBString email_doc = PBString.DefaultValue;
			PBString reversed_doc = PBString.DefaultValue;
			PBString attach_file_name = PBString.DefaultValue;
			PBString sms_ind = PBString.DefaultValue;
			PBString email_ind = PBString.DefaultValue;
			PBString notify_type_upper;
			PBBoolean req_validated = PBBoolean.DefaultValue;
			// b_date is the moment of the call and stamps the on-input and per-position records;
			// s_book_dt is the computed due date and stamps the on-finalisation record.
			PBDateTime b_date = PBDateTime.DefaultValue;
			PBDateTime s_book_dt = PBDateTime.DefaultValue;
			
			// sqlda is a separate transaction object whose connection settings are copied from the
			// application's sqlca before it is connected. It is disconnected again at the end of
			// the validated branch.
			PBTransaction sqlda = null;
			
			// These result objects are created through the current PowerBuilder session;
			// l_st_rs_book_dt and l_login_result are later reassigned from the helper functions'
			// results.
			c__st_rs_book_dt l_st_rs_book_dt = (c__st_rs_book_dt)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_book_dt));
			
			c__cust_notify_list l_cust_notify_list = (c__cust_notify_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__cust_notify_list));
			
			c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			
			c__u_rs_nvo_dwsrv_output po_dwo = null;
			
			// Cursor over the request's position profile; it is opened, read to the end and closed
			// before any per-position lookup runs.
			DBCursor Customer_csr = null;
			
			// l_in and l_out are rebuilt before each statement. l_in supplies bound values in the
			// order of the SQL fragments. l_out receives the selected columns in select-list
			// order, so each result is read back by index right after the call.
			IPBValue[] l_in;
			IPBValue[] l_out;
			
			// The login check comes first; its validated flag chooses between the bare error
			// response and the full lookup, and its status and message go into the failure
			// response.
			l_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			req_validated = l_login_result.validated;
			ws_status = l_login_result.ws_status;
			ws_message = l_login_result.ws_message;
			
			// Failed login: only status and message are copied into the list, and no database work
			// is done.
			if ((bool)(req_validated == new PBBoolean(false))) {
				l_cust_notify_list.ws_status = ws_status;
				l_cust_notify_list.ws_message = ws_message;
			} else {
				//do customer notification check
				sqlda = (PBTransaction)CreateInstance(typeof(PBTransaction));
				// Connection settings are copied field by field from the application's sqlca, so
				// both transaction objects point at the same database with the same login and
				// parameters.
				sqlda.Database = c__traveller.GetCurrentApplication().sqlca.Database;
				sqlda.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
				sqlda.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
				sqlda.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
				sqlda.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
				// Connects sqlda; the matching disconnect happens at the end of this branch, just
				// before the method returns.
				PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlda, c__traveller.GetCurrentApplication().FreeDBLibraries);
				
				po_dwo = (c__u_rs_nvo_dwsrv_output)CreateInstance(typeof(c__u_rs_nvo_dwsrv_output));
				
				// Combines today's date with the current time; this one timestamp goes on the
				// on-input and per-position records and is passed to f_rs_book_date as its last
				// argument.
				b_date = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
				
				// A null function_code becomes an empty string, so the comparisons with "" below
				// and the keys bound into the later selects use a defined value.
				if ((bool)PBSystemFunctions.IsNull((PBAny)function_code)) {
					function_code = new PBString("");
				}
				
				// Defaults to "N" so that, when no function code is given, the request-level
				// officer lookup below runs.
				oride_ind = new PBString("N");
				
				// With a function code, sr_request_fncts supplies an override flag and a
				// responsible officer for that function.
				if ((bool)(function_code != new PBString(""))) {
					l_in = new IPBValue[] { service_code, request_code, function_code };
					l_out = new IPBValue[] { oride_ind, officer_code };
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
						new DBStatement(new DBStatement(new string[] { "select oride_ind,responsible_code     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, l_in),
							new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
						l_in, l_out, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					oride_ind = (PBString)l_out[0];
					officer_code = (PBString)l_out[1];
					
					// A function row whose override flag is "N" is ignored: the function code is
					// cleared, so all later lookups use the request-level rows. Example:
					// function_code "F1" with oride_ind "N" becomes "", while oride_ind "Y" keeps
					// "F1" and the officer read from the function row.
					if ((bool)(oride_ind == new PBString("N"))) {
						function_code = new PBString("");
					}
				}
				
				// Runs both when no function code was given and when the function row does not
				// override. The officer then comes from sr_request_types, replacing any officer
				// read above, and function_code is left empty for every later query.
				if ((bool)(oride_ind == new PBString("N"))) {
					l_in = new IPBValue[] { service_code, request_code };
					l_out = new IPBValue[] { officer_code };
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
						new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_request_types    where service_code = ", "    and request_code = ", " " }, l_in),
							new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
						l_in, l_out, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					officer_code = (PBString)l_out[0];
					function_code = new PBString("");
				}
				
				service_type_desc = c__f_rs_get_service_type.f_rs_get_service_type(service_code);
				
				request_type_desc = c__f_rs_get_request_type.f_rs_get_request_type(service_code, request_code);
				
				if ((bool)(function_code != new PBString(""))) {
					function_type_desc = c__f_rs_get_function_type.f_rs_get_function_type(service_code, request_code, function_code);
				}
				
				// officer_code and officer_name are copied into every record the method adds,
				// whichever pass creates it.
				officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(officer_code);
				
				// f_rs_book_date receives the resolved function code (possibly empty), an empty
				// fourth argument and b_date; only the s_book_dt field of its result is used, as
				// the due date.
				l_st_rs_book_dt = PBSystemFunctions.PBClone(c__f_rs_book_date.f_rs_book_date(service_code, request_code, function_code, new PBString(""), b_date));
				s_book_dt = l_st_rs_book_dt.s_book_dt;
				
				// The response header shows the due date as dd-mm-yyyy, whereas the <due_date>
				// placeholder below is filled as dd/mm/yyyy.
				l_cust_notify_list.request_completion = new PBString("Due to be completed by ") + PBSystemFunctions.String((PBAny)PBSystemFunctions.Date((PBAny)s_book_dt), new PBString("dd-mm-yyyy"));
				
				// customer specified
				l_in = new IPBValue[] { service_code, request_code, function_code };
				// On-input pass: the oi_ columns of sr_notify_cust give the email and SMS texts,
				// their edit flags, the email subject, the attachment path and the two send
				// indicators for the resolved request and function codes.
				l_out = new IPBValue[] { email_msg, sms_msg, sms_edit, email_edit, email_subject, email_doc, email_ind, sms_ind };
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new string[] { "select oi_email_msg,oi_sms_msg,oi_sms_edit,oi_email_edit,oi_email_subject,oi_email_doc,oi_email_ind,oi_sms_ind     from sr_notify_cust    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, l_in),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
					l_in, l_out, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				email_msg = (PBString)l_out[0];
				sms_msg = (PBString)l_out[1];
				sms_edit = (PBString)l_out[2];
				email_edit = (PBString)l_out[3];
				email_subject = (PBString)l_out[4];
				email_doc = (PBString)l_out[5];
				email_ind = (PBString)l_out[6];
				sms_ind = (PBString)l_out[7];
				
				// Everything in this pass depends on the select having found a row; on a missing
				// row or an error, no on-input record is added.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)) {
					
					// Null texts are mapped to empty strings because an empty string means "no
					// message" in every test below.
					if ((bool)PBSystemFunctions.IsNull((PBAny)sms_msg)) {
						sms_msg = new PBString("");
					}
					
					if ((bool)PBSystemFunctions.IsNull((PBAny)email_msg)) {
						email_msg = new PBString("");
					}
					
					if ((bool)PBSystemFunctions.IsNull((PBAny)email_subject)) {
						email_subject = new PBString("");
					}
					
					if ((bool)PBSystemFunctions.IsNull((PBAny)email_doc)) {
						email_doc = new PBString("");
					}
					
					// Edit flags and send indicators default to "N" when they are null or blank.
					if ((bool)(PBSystemFunctions.IsNull((PBAny)sms_edit) | sms_edit == new PBString(""))) {
						sms_edit = new PBString("N");
					}
					
					if ((bool)(PBSystemFunctions.IsNull((PBAny)email_edit) | email_edit == new PBString(""))) {
						email_edit = new PBString("N");
					}
					
					if ((bool)(PBSystemFunctions.IsNull((PBAny)sms_ind) | sms_ind == new PBString(""))) {
						sms_ind = new PBString("N");
					}
					
					if ((bool)(PBSystemFunctions.IsNull((PBAny)email_ind) | email_ind == new PBString(""))) {
						email_ind = new PBString("N");
					}
					
					// A message whose send indicator is "N" is blanked, so the indicator overrides
					// any stored text. Example: sms_ind "N" with a stored SMS text leaves sms_msg
					// empty, and only the email can still produce a record.
					if ((bool)(sms_ind == new PBString("N"))) {
						sms_msg = new PBString("");
					}
					
					if ((bool)(email_ind == new PBString("N"))) {
						email_msg = new PBString("");
					}
					
					// A record is added only if at least one of the two messages is still
					// non-empty after the indicator checks.
					if ((bool)(sms_msg != new PBString("") | email_msg != new PBString(""))) {
						
						if ((bool)(sms_msg != new PBString(""))) {
							// Each placeholder is found with Pos and replaced with Replace(text,
							// start, tag length, value), so only its first occurrence is
							// substituted. Example: "Ref <request_id> logged" with request_id 1234
							// gives Pos 5 and tag length 12, and the result is "Ref 1234 logged".
							pos_to_use = PBSystemFunctions.Pos(sms_msg, new PBString("<request_id>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								sms_msg = PBSystemFunctions.Replace(sms_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<request_id>")), PBSystemFunctions.String((PBAny)request_id));
							}
							pos_to_use = PBSystemFunctions.Pos(sms_msg, new PBString("<service_name>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								sms_msg = PBSystemFunctions.Replace(sms_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<service_name>")), service_type_desc);
							}
							pos_to_use = PBSystemFunctions.Pos(sms_msg, new PBString("<request_name>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								sms_msg = PBSystemFunctions.Replace(sms_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<request_name>")), request_type_desc);
							}
							pos_to_use = PBSystemFunctions.Pos(sms_msg, new PBString("<function_name>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								sms_msg = PBSystemFunctions.Replace(sms_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<function_name>")), function_type_desc);
							}
							pos_to_use = PBSystemFunctions.Pos(sms_msg, new PBString("<due_date>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								// <due_date> is filled from the book date formatted dd/mm/yyyy.
								sms_msg = PBSystemFunctions.Replace(sms_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<due_date>")), PBSystemFunctions.String((PBAny)s_book_dt, new PBString("dd/mm/yyyy")));
							}
						}
						
						// The email body gets the same five substitutions as the SMS text. The
						// record is then started at the next reg_tots index with time, reason "On
						// Input", officer and edit flags.
						if ((bool)(email_msg != new PBString(""))) {
							pos_to_use = PBSystemFunctions.Pos(email_msg, new PBString("<request_id>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								email_msg = PBSystemFunctions.Replace(email_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<request_id>")), PBSystemFunctions.String((PBAny)request_id));
							}
							pos_to_use = PBSystemFunctions.Pos(email_msg, new PBString("<service_name>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								email_msg = PBSystemFunctions.Replace(email_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<service_name>")), service_type_desc);
							}
							pos_to_use = PBSystemFunctions.Pos(email_msg, new PBString("<request_name>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								email_msg = PBSystemFunctions.Replace(email_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<request_name>")), request_type_desc);
							}
							pos_to_use = PBSystemFunctions.Pos(email_msg, new PBString("<function_name>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								email_msg = PBSystemFunctions.Replace(email_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<function_name>")), function_type_desc);
							}
							pos_to_use = PBSystemFunctions.Pos(email_msg, new PBString("<due_date>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								email_msg = PBSystemFunctions.Replace(email_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<due_date>")), PBSystemFunctions.String((PBAny)s_book_dt, new PBString("dd/mm/yyyy")));
							}
						}
						
						/* add customer record to the list */
						reg_tots++;
						((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_datetime = b_date;
						((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_reason = new PBString("On Input");
						((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).officer_code = officer_code;
						((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).officer_name = officer_name;
						((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).edit_ind = email_edit;
						((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).sms_edit = sms_edit;
						
						// The subject gets four substitutions (request id, service, request and
						// function names). Because reg_tots was already incremented above, the
						// subject and message fields set later land in the same record.
						if ((bool)(email_subject != new PBString(""))) {
							pos_to_use = PBSystemFunctions.Pos(email_subject, new PBString("<request_id>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								email_subject = PBSystemFunctions.Replace(email_subject, pos_to_use, PBSystemFunctions.Len(new PBString("<request_id>")), PBSystemFunctions.String((PBAny)request_id));
							}
							pos_to_use = PBSystemFunctions.Pos(email_subject, new PBString("<service_name>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								email_subject = PBSystemFunctions.Replace(email_subject, pos_to_use, PBSystemFunctions.Len(new PBString("<service_name>")), service_type_desc);
							}
							pos_to_use = PBSystemFunctions.Pos(email_subject, new PBString("<request_name>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								email_subject = PBSystemFunctions.Replace(email_subject, pos_to_use, PBSystemFunctions.Len(new PBString("<request_name>")), request_type_desc);
							}
							pos_to_use = PBSystemFunctions.Pos(email_subject, new PBString("<function_name>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								email_subject = PBSystemFunctions.Replace(email_subject, pos_to_use, PBSystemFunctions.Len(new PBString("<function_name>")), function_type_desc);
							}
						}
						
						// The attachment name is the part of email_doc after its last backslash.
						// Reversing the path makes that backslash the first one, Mid takes what
						// precedes it, and reversing again restores the order. Example:
						// "C:\docs\form.pdf" reversed has its first backslash at 9; Mid(…, 1, 8)
						// gives "fdp.mrof", which reverses to "form.pdf".
						if ((bool)!(PBSystemFunctions.IsNull((PBAny)email_doc) | email_doc == new PBString(""))) {
							reversed_doc = PBSystemFunctions.Reverse(email_doc);
							pos_to_use = PBSystemFunctions.Pos(reversed_doc, new PBString("\\"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								attach_file_name = PBSystemFunctions.Reverse(PBSystemFunctions.Mid(reversed_doc, (PBLong)1, pos_to_use - (PBLong)1));
							}
						} else {
							// With no attachment path, the attachment name is empty; attach_path
							// below still receives email_doc as read.
							attach_file_name = new PBString("");
						}
						
						// Both channels: the main message is the email text prefixed "Email msg:
						// ", the SMS text goes into notification_sms prefixed "SMS msg: ", and the
						// subject is stored too. All three are Base64-encoded by
						// f_encode_base64_string.
						if ((bool)(sms_msg != new PBString("") & email_msg != new PBString(""))) {
							notification_method = new PBString("Email and SMS");
							notification_msg = new PBString("Email msg: ") + email_msg;
							((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_subject = c__f_encode_base64_string.f_encode_base64_string(email_subject);
							((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_sms = c__f_encode_base64_string.f_encode_base64_string(new PBString("SMS msg: ") + sms_msg);
						} else {
							// SMS only: the SMS text becomes the main message and is also stored
							// in notification_sms, and no subject is stored.
							if ((bool)(sms_msg != new PBString("") & email_msg == new PBString(""))) {
								notification_method = new PBString("SMS");
								notification_msg = sms_msg;
								((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_sms = c__f_encode_base64_string.f_encode_base64_string(sms_msg);
							} else {
								// Email only: the email text is the main message and the encoded
								// subject is stored; notification_sms is not set.
								if ((bool)(email_msg != new PBString("") & sms_msg == new PBString(""))) {
									notification_method = new PBString("Email");
									notification_msg = email_msg;
									((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_subject = c__f_encode_base64_string.f_encode_base64_string(email_subject);
								}
							}
						}
						
						((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_method = notification_method;
						((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_msg = c__f_encode_base64_string.f_encode_base64_string(notification_msg);
						((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).attach_name = attach_file_name;
						((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).attach_path = email_doc;
					}
				}
				
				// rec_cnt restarts at zero to count the rows fetched from the position cursor.
				rec_cnt = (PBLong)0;
				
				/* open the cursor over the request's positions */
				l_in = new IPBValue[] { service_code, request_code, function_code };
				// Only profile rows with after_pos_no = 0 are read, for the request's service,
				// request and resolved function code.
				Customer_csr = new DBCursor("__DBVARPrefix_c1", new string[] { "select assign_code,position_no from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and after_pos_no = 0 " }, l_in, c__traveller.GetCurrentApplication().sqlca);
				
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Customer_csr);
				// Fetching continues while SQLCode is 0, so the loop ends at the end of the rows
				// or at a fetch error.
				do {
					l_out = new IPBValue[] { assign_code, position_no };
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Customer_csr,
						new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
						new PBDataType[] { PBDataType.String, PBDataType.Long }, l_out);
					assign_code = (PBString)l_out[0];
					position_no = (PBLong)l_out[1];
					
					// Values from a failed fetch are not stored, so the arrays hold exactly the
					// rows that were fetched successfully.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)) {
						rec_cnt++;
						((PBArray)get_pos)[get_pos.Extend((int)rec_cnt)] = assign_code;
						((PBArray)verify_no)[verify_no.Extend((int)rec_cnt)] = position_no;
					}
				} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0));
				// Close cursor
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, Customer_csr);
				
				// With no fetched rows, the per-position pass is skipped entirely.
				if ((bool)(PBSystemFunctions.UpperBound((PBAny)get_pos) > (PBLong)0)) {
					
					for (rec_cnt = (PBLong)1; (bool)(rec_cnt <= PBSystemFunctions.UpperBound((PBAny)get_pos)); rec_cnt += (PBLong)1) {
						
						// Reads back the row buffered at this index. The cursor is already closed,
						// so the selects in this loop are the only statements running on sqlca.
						assign_code = (PBString)((PBArray)get_pos)[(int)rec_cnt];
						position_no = (PBLong)((PBArray)verify_no)[(int)rec_cnt];
						
						// sr_actn_reqd_code gives the action name that becomes the record's
						// notification_reason.
						l_in = new IPBValue[] { service_code, request_code, function_code, assign_code };
						l_out = new IPBValue[] { assign_name };
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
							new DBStatement(new DBStatement(new string[] { "select assign_name     from sr_actn_reqd_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", " " }, l_in),
								new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
							l_in, l_out, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
						assign_name = (PBString)l_out[0];
						
						// A null action name becomes an empty reason.
						if ((bool)PBSystemFunctions.IsNull((PBAny)assign_name)) {
							assign_name = new PBString("");
						}
						
						// sr_cust_notify holds the per-position template keyed by position_no. Its
						// oi_notify_type chooses the channel here, instead of send indicators.
						l_in = new IPBValue[] { service_code, request_code, function_code, position_no };
						l_out = new IPBValue[] { notify_type, email_msg, sms_msg, sms_edit, email_edit, email_subject, email_doc };
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
							new DBStatement(new DBStatement(new string[] { "select oi_notify_type,oi_email_msg,oi_sms_msg,oi_sms_edit,oi_email_edit,oi_email_subject,oi_email_doc     from sr_cust_notify    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " " }, l_in),
								new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
							l_in, l_out, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
						notify_type = (PBString)l_out[0];
						email_msg = (PBString)l_out[1];
						sms_msg = (PBString)l_out[2];
						sms_edit = (PBString)l_out[3];
						email_edit = (PBString)l_out[4];
						email_subject = (PBString)l_out[5];
						email_doc = (PBString)l_out[6];
						
						// Without a template row for this position, no record is added for it.
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)) {
							
							// A null or blank notification type counts as "N", and type "N"
							// produces no record.
							if ((bool)(PBSystemFunctions.IsNull((PBAny)notify_type) | notify_type == new PBString(""))) {
								notify_type = new PBString("N");
							}
							
							if ((bool)(notify_type != new PBString("N"))) {
								
								// Placeholder substitution matches the on-input pass: the first
								// occurrence of five tags in the SMS and email texts, and of four
								// tags in the subject.
								if ((bool)(sms_msg != new PBString(""))) {
									pos_to_use = PBSystemFunctions.Pos(sms_msg, new PBString("<request_id>"));
									if ((bool)(pos_to_use > (PBLong)0)) {
										sms_msg = PBSystemFunctions.Replace(sms_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<request_id>")), PBSystemFunctions.String((PBAny)request_id));
									}
									pos_to_use = PBSystemFunctions.Pos(sms_msg, new PBString("<service_name>"));
									if ((bool)(pos_to_use > (PBLong)0)) {
										sms_msg = PBSystemFunctions.Replace(sms_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<service_name>")), service_type_desc);
									}
									pos_to_use = PBSystemFunctions.Pos(sms_msg, new PBString("<request_name>"));
									if ((bool)(pos_to_use > (PBLong)0)) {
										sms_msg = PBSystemFunctions.Replace(sms_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<request_name>")), request_type_desc);
									}
									pos_to_use = PBSystemFunctions.Pos(sms_msg, new PBString("<function_name>"));
									if ((bool)(pos_to_use > (PBLong)0)) {
										sms_msg = PBSystemFunctions.Replace(sms_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<function_name>")), function_type_desc);
									}
									pos_to_use = PBSystemFunctions.Pos(sms_msg, new PBString("<due_date>"));
									if ((bool)(pos_to_use > (PBLong)0)) {
										sms_msg = PBSystemFunctions.Replace(sms_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<due_date>")), PBSystemFunctions.String((PBAny)s_book_dt, new PBString("dd/mm/yyyy")));
									}
								}
								
								if ((bool)(email_msg != new PBString(""))) {
									pos_to_use = PBSystemFunctions.Pos(email_msg, new PBString("<request_id>"));
									if ((bool)(pos_to_use > (PBLong)0)) {
										email_msg = PBSystemFunctions.Replace(email_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<request_id>")), PBSystemFunctions.String((PBAny)request_id));
									}
									pos_to_use = PBSystemFunctions.Pos(email_msg, new PBString("<service_name>"));
									if ((bool)(pos_to_use > (PBLong)0)) {
										email_msg = PBSystemFunctions.Replace(email_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<service_name>")), service_type_desc);
									}
									pos_to_use = PBSystemFunctions.Pos(email_msg, new PBString("<request_name>"));
									if ((bool)(pos_to_use > (PBLong)0)) {
										email_msg = PBSystemFunctions.Replace(email_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<request_name>")), request_type_desc);
									}
									pos_to_use = PBSystemFunctions.Pos(email_msg, new PBString("<function_name>"));
									if ((bool)(pos_to_use > (PBLong)0)) {
										email_msg = PBSystemFunctions.Replace(email_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<function_name>")), function_type_desc);
									}
									pos_to_use = PBSystemFunctions.Pos(email_msg, new PBString("<due_date>"));
									if ((bool)(pos_to_use > (PBLong)0)) {
										email_msg = PBSystemFunctions.Replace(email_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<due_date>")), PBSystemFunctions.String((PBAny)s_book_dt, new PBString("dd/mm/yyyy")));
									}
								}
								
								if ((bool)(email_subject != new PBString(""))) {
									pos_to_use = PBSystemFunctions.Pos(email_subject, new PBString("<request_id>"));
									if ((bool)(pos_to_use > (PBLong)0)) {
										email_subject = PBSystemFunctions.Replace(email_subject, pos_to_use, PBSystemFunctions.Len(new PBString("<request_id>")), PBSystemFunctions.String((PBAny)request_id));
									}
									pos_to_use = PBSystemFunctions.Pos(email_subject, new PBString("<service_name>"));
									if ((bool)(pos_to_use > (PBLong)0)) {
										email_subject = PBSystemFunctions.Replace(email_subject, pos_to_use, PBSystemFunctions.Len(new PBString("<service_name>")), service_type_desc);
									}
									pos_to_use = PBSystemFunctions.Pos(email_subject, new PBString("<request_name>"));
									if ((bool)(pos_to_use > (PBLong)0)) {
										email_subject = PBSystemFunctions.Replace(email_subject, pos_to_use, PBSystemFunctions.Len(new PBString("<request_name>")), request_type_desc);
									}
									pos_to_use = PBSystemFunctions.Pos(email_subject, new PBString("<function_name>"));
									if ((bool)(pos_to_use > (PBLong)0)) {
										email_subject = PBSystemFunctions.Replace(email_subject, pos_to_use, PBSystemFunctions.Len(new PBString("<function_name>")), function_type_desc);
									}
								}
								
								// Same last-backslash split of the attachment path as in the
								// on-input pass.
								if ((bool)!(PBSystemFunctions.IsNull((PBAny)email_doc) | email_doc == new PBString(""))) {
									reversed_doc = PBSystemFunctions.Reverse(email_doc);
									pos_to_use = PBSystemFunctions.Pos(reversed_doc, new PBString("\\"));
									if ((bool)(pos_to_use > (PBLong)0)) {
										attach_file_name = PBSystemFunctions.Reverse(PBSystemFunctions.Mid(reversed_doc, (PBLong)1, pos_to_use - (PBLong)1));
									}
								} else {
									attach_file_name = new PBString("");
								}
								
								// A record is added for every position whose type is not "N",
								// including the non-message types below. These are the only
								// records that also get position_no.
								reg_tots++;
								// Type codes are compared in upper case, so "e" and "E" both
								// select email.
								notify_type_upper = PBSystemFunctions.Upper(notify_type);
								
								// E stores the email text and the encoded subject. S stores the
								// SMS text as the message and in notification_sms. B prefixes the
								// email text with "Email msg: " and stores the prefixed SMS text
								// and the subject.
								if ((bool)(notify_type_upper == new PBString("E"))) {
									notify_type = new PBString("Email");
									notification_msg = email_msg;
									((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_subject = c__f_encode_base64_string.f_encode_base64_string(email_subject);
								} else {
									if ((bool)(notify_type_upper == new PBString("S"))) {
										notify_type = new PBString("SMS");
										notification_msg = sms_msg;
										((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_sms = c__f_encode_base64_string.f_encode_base64_string(sms_msg);
									} else {
										if ((bool)(notify_type_upper == new PBString("B"))) {
											notify_type = new PBString("Email and SMS");
											notification_msg = new PBString("Email msg: ") + email_msg;
											((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_sms = c__f_encode_base64_string.f_encode_base64_string(new PBString("SMS msg: ") + sms_msg);
											((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_subject = c__f_encode_base64_string.f_encode_base64_string(email_subject);
										} else {
											// T, L and P only replace the code with a readable
											// method name and set no message fields in this
											// branch; any other code is stored as
											// notification_method unchanged.
											if ((bool)(notify_type_upper == new PBString("T"))) {
												notify_type = new PBString("Telephone");
											} else {
												if ((bool)(notify_type_upper == new PBString("L"))) {
													notify_type = new PBString("Letter");
												} else {
													if ((bool)(notify_type_upper == new PBString("P"))) {
														notify_type = new PBString("In Person");
													}
												}
											}
										}
									}
								}
								
								/* add customer record to the list */
								((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_datetime = b_date;
								((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_method = notify_type;
								((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_reason = assign_name;
								((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).officer_code = officer_code;
								((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).officer_name = officer_name;
								((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).position_no = position_no;
								((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_msg = c__f_encode_base64_string.f_encode_base64_string(notification_msg);
								((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).attach_name = attach_file_name;
								((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).attach_path = email_doc;
								((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).edit_ind = email_edit;
								((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).sms_edit = sms_edit;
							}
						}
					}
				}
				
				// customer request notification
				l_in = new IPBValue[] { service_code, request_code, function_code };
				// On-finalisation pass: the oc_ columns of the same sr_notify_cust row supply the
				// texts, edit flags and indicators; no subject or attachment is read for this
				// record.
				l_out = new IPBValue[] { email_msg, sms_msg, sms_edit, email_edit, sms_ind, email_ind };
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new string[] { "select oc_email_msg,oc_sms_msg,oc_sms_edit,oc_email_edit,oc_sms_ind,oc_email_ind     from sr_notify_cust    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, l_in),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
					l_in, l_out, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				email_msg = (PBString)l_out[0];
				sms_msg = (PBString)l_out[1];
				sms_edit = (PBString)l_out[2];
				email_edit = (PBString)l_out[3];
				sms_ind = (PBString)l_out[4];
				email_ind = (PBString)l_out[5];
				
				// Defaults and indicator blanking follow the on-input pass; a missing row adds no
				// record.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)) {
					
					if ((bool)PBSystemFunctions.IsNull((PBAny)sms_msg)) {
						sms_msg = new PBString("");
					}
					
					if ((bool)PBSystemFunctions.IsNull((PBAny)email_msg)) {
						email_msg = new PBString("");
					}
					
					if ((bool)(PBSystemFunctions.IsNull((PBAny)sms_edit) | sms_edit == new PBString(""))) {
						sms_edit = new PBString("N");
					}
					
					if ((bool)(PBSystemFunctions.IsNull((PBAny)email_edit) | email_edit == new PBString(""))) {
						email_edit = new PBString("N");
					}
					
					if ((bool)(PBSystemFunctions.IsNull((PBAny)sms_ind) | sms_ind == new PBString(""))) {
						sms_ind = new PBString("N");
					}
					
					if ((bool)(PBSystemFunctions.IsNull((PBAny)email_ind) | email_ind == new PBString(""))) {
						email_ind = new PBString("N");
					}
					
					if ((bool)(sms_ind == new PBString("N"))) {
						sms_msg = new PBString("");
					}
					
					if ((bool)(email_ind == new PBString("N"))) {
						email_msg = new PBString("");
					}
					
					// The record is stamped with the due date s_book_dt rather than b_date and
					// gets the reason "On Finalisation".
					if ((bool)(sms_msg != new PBString("") | email_msg != new PBString(""))) {
						
						/* add customer record to the list */
						reg_tots++;
						((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_datetime = s_book_dt;
						((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_reason = new PBString("On Finalisation");
						((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).officer_code = officer_code;
						((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).officer_name = officer_name;
						((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).edit_ind = email_edit;
						((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).sms_edit = sms_edit;
						
						// These texts receive the request id and the service, request and function
						// names, each at its first occurrence.
						if ((bool)(sms_msg != new PBString(""))) {
							pos_to_use = PBSystemFunctions.Pos(sms_msg, new PBString("<request_id>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								sms_msg = PBSystemFunctions.Replace(sms_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<request_id>")), PBSystemFunctions.String((PBAny)request_id));
							}
							pos_to_use = PBSystemFunctions.Pos(sms_msg, new PBString("<service_name>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								sms_msg = PBSystemFunctions.Replace(sms_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<service_name>")), service_type_desc);
							}
							pos_to_use = PBSystemFunctions.Pos(sms_msg, new PBString("<request_name>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								sms_msg = PBSystemFunctions.Replace(sms_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<request_name>")), request_type_desc);
							}
							pos_to_use = PBSystemFunctions.Pos(sms_msg, new PBString("<function_name>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								sms_msg = PBSystemFunctions.Replace(sms_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<function_name>")), function_type_desc);
							}
						}
						
						if ((bool)(email_msg != new PBString(""))) {
							pos_to_use = PBSystemFunctions.Pos(email_msg, new PBString("<request_id>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								email_msg = PBSystemFunctions.Replace(email_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<request_id>")), PBSystemFunctions.String((PBAny)request_id));
							}
							pos_to_use = PBSystemFunctions.Pos(email_msg, new PBString("<service_name>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								email_msg = PBSystemFunctions.Replace(email_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<service_name>")), service_type_desc);
							}
							pos_to_use = PBSystemFunctions.Pos(email_msg, new PBString("<request_name>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								email_msg = PBSystemFunctions.Replace(email_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<request_name>")), request_type_desc);
							}
							pos_to_use = PBSystemFunctions.Pos(email_msg, new PBString("<function_name>"));
							if ((bool)(pos_to_use > (PBLong)0)) {
								email_msg = PBSystemFunctions.Replace(email_msg, pos_to_use, PBSystemFunctions.Len(new PBString("<function_name>")), function_type_desc);
							}
						}
						
						// The choice of method follows the on-input pass, except that no subject
						// is stored in any case.
						if ((bool)(sms_msg != new PBString("") & email_msg != new PBString(""))) {
							notification_method = new PBString("Email and SMS");
							notification_msg = new PBString("Email msg: ") + email_msg;
							((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_sms = c__f_encode_base64_string.f_encode_base64_string(new PBString("SMS msg: ") + sms_msg);
						} else {
							if ((bool)(sms_msg != new PBString("") & email_msg == new PBString(""))) {
								notification_method = new PBString("SMS");
								notification_msg = sms_msg;
								((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_sms = c__f_encode_base64_string.f_encode_base64_string(sms_msg);
							} else {
								// Email only: just the method and the main message are set, with
								// no notification_sms.
								if ((bool)(email_msg != new PBString("") & sms_msg == new PBString(""))) {
									notification_method = new PBString("Email");
									notification_msg = email_msg;
								}
							}
						}
						
						((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_method = notification_method;
						((c__cust_notify_details)((PBArray)l_cust_notify_list.cust_notify_dets)[l_cust_notify_list.cust_notify_dets.Extend((int)reg_tots)]).notification_msg = c__f_encode_base64_string.f_encode_base64_string(notification_msg);
					}
				}
				
				// Disconnects sqlda, the transaction connected at the start of this branch.
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlda);
				
				// If the login message contains "database" (Pos is case-sensitive), the
				// application's sqlca is disconnected as well.
				pos_to_use = PBSystemFunctions.Pos(ws_message, new PBString("database"));
				if ((bool)(pos_to_use != (PBLong)0)) {
					PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
			
			// The same list object is returned on both paths; after a failed login it carries only
			// status and message.
			return l_cust_notify_list;
		}
	}
