/*
 * Handles a portal web-service call that adds, deletes or moves an appointment booking and returns
 * a c__ws_result. The caller is first checked through f_portal_login. If the check fails, the
 * login status and message go back unchanged; otherwise the upper-cased mode picks a branch. ADD
 * creates a service request from the appointment type's codes, stamps its booked date and time,
 * raises the chosen date's slot counter, writes a link row in sr_appoint_dets, and stores the
 * comment and attachments. DELETE removes the linked request and lowers its date's counter. MODIFY
 * repoints the link to a new date, shifts both counters and rewrites the due date on the request
 * and its earliest open action, writing audit entries. All SQL runs on the application's sqlca.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBWebSession = Sybase.PowerBuilder.Web.PBSession;

public partial class c__ws_portal : PBNonVisualObject
{

	#region Functions

	/// <summary>
	/// Only the failed-login path and the ADD branch write ws_status and ws_message. DELETE, MODIFY
	/// and any unrecognised mode return the result object as it was created, so a caller cannot
	/// tell their outcome from the result fields.
	/// </summary>
	[PBFunction("ws_maint_appointments", PBModifier.Public, PBFunctionType.Event)]
	public virtual c__ws_result ws_maint_appointments(PBString user_id, PBString password, PBString mode, c__appoint_input appoint_inp)
	{
		// Despite its name, this holds the login call's ws_status rather than an id, and it is
		// returned as the status when validation fails.
		PBLong ll_prev_portal_id = PBLong.DefaultValue;
		PBLong ll_request_id = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBLong ll_appt_max_slot = PBLong.DefaultValue;
		PBLong ll_noteid = PBLong.DefaultValue;
		PBLong ll_prev_appd_cnt = PBLong.DefaultValue;
		PBLong ll_appd_cnt = PBLong.DefaultValue;
		PBLong ll_current_acton_id = PBLong.DefaultValue;
		PBInt li_rtn = PBInt.DefaultValue;
		// Starts at zero. A zero or null name id makes ADD skip the customer name lookup and send
		// the request without customer details.
		PBDecimal ldec_name_id = new PBDecimal(new decimal(0), 0);
		PBString ls_message = PBString.DefaultValue;
		PBString ls_type_of_authority = PBString.DefaultValue;
		PBString ls_userid = PBString.DefaultValue;
		PBString ls_service = PBString.DefaultValue;
		PBString ls_s_code = PBString.DefaultValue;
		PBString ls_r_code = PBString.DefaultValue;
		PBString ls_f_code = PBString.DefaultValue;
		PBString ls_old_note = PBString.DefaultValue;
		PBString ls_prev_appd_guid = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_email_address = PBString.DefaultValue;
		PBUnboundedStringArray s_attach_fullname = new PBUnboundedStringArray();
		PBString ls_officer_code = PBString.DefaultValue;
		PBString ls_appoint_guid = PBString.DefaultValue;
		PBString ls_officer_active_ind = PBString.DefaultValue;
		PBUnboundedStringArray s_attach_descr = new PBUnboundedStringArray();
		PBString ls_ws_message = PBString.DefaultValue;
		PBString ls_appd_guid = PBString.DefaultValue;
		PBString ls_appa_guid = PBString.DefaultValue;
		PBString ls_called_from_portal = PBString.DefaultValue;
		PBString ls_time = PBString.DefaultValue;
		PBString ls_new_time = PBString.DefaultValue;
		PBString ls_mode = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		PBDateTime ldt_old_date = PBDateTime.DefaultValue;
		PBDateTime ldt_added_date = PBDateTime.DefaultValue;
		PBDateTime ldt_new_date = PBDateTime.DefaultValue;
		PBDateTime ldt_today = PBDateTime.DefaultValue;
		PBDateTime ldt_datetime = PBDateTime.DefaultValue;
		PBDateTime ldt_action_booked = PBDateTime.DefaultValue;
		// This instance is replaced at the clone below, so only the cloned login result is ever
		// read.
		c__portal_login lnv_research = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
		c__ws_result lstr_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__request_creation lstr_add_rs_request_results = (c__request_creation)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_creation));
		c__request_input lstr_req_input = (c__request_input)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_input));
		c__oblelix nvo_addrequest = null;
		c__nvo_notes notes_nvo = null;
		c__u_rs_nvo_req_process nvo_request = null;
		DBCursor c_cur = null;
		
		// The login result is cloned, so the fields read next come from a local copy rather than
		// the object f_portal_login returned.
		lnv_research = (c__portal_login)PBSystemFunctions.PBClone((PBPowerObject)c__f_portal_login.f_portal_login(user_id, password));
		
		lb_validated = lnv_research.s_validated;
		
		ll_prev_portal_id = lnv_research.ws_status;
		
		ls_message = lnv_research.ws_message;
		
		ls_type_of_authority = lnv_research.s_user_type;
		
		ls_userid = lnv_research.s_portal_id;
		
		ldec_name_id.AssignFrom(lnv_research.s_name_id);
		
		// On a failed validation no database work is done; only the message check at the end still
		// runs.
		if (lb_validated == new PBBoolean(false))
		{
			lstr_ws_result.ws_message = ls_message;
			lstr_ws_result.ws_status = ll_prev_portal_id;
		}
		else
		{
			// In ADD, appoint_date_guid names the date row being booked. In MODIFY it names the
			// new date to move to, and appoint_guid names the existing booking's link row
			// (appa_guid) for DELETE and MODIFY.
			ls_old_note = appoint_inp.appoint_comment;
			
			s_attach_fullname.AssignFrom(appoint_inp.appoint_attach);
			
			s_attach_descr.AssignFrom(appoint_inp.appoint_attach_desc);
			
			ls_prev_appd_guid = appoint_inp.appoint_date_guid;
			
			ldt_old_date = appoint_inp.appoint_datetime;
			
			ls_appa_guid = appoint_inp.appoint_guid;
			
			{
				// Reads the appointment type guid and current booking count of the date row named
				// by the input. The type guid decides whether the type details below are fetched
				// at all.
				DBStatement lpbstmt_1 = new DBStatement(new DBStatement(new string[]{"select appt_guid,appd_cnt     from sr_appoint_dates    where appd_guid = ", " "}, new IPBValue[]{ls_prev_appd_guid}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
				IPBValue[] lappbobj_13 = new IPBValue[]{ls_prev_appd_guid};
				IPBValue[] lappbobj_14 = new IPBValue[]{ls_appoint_guid, ll_prev_appd_cnt};
				PBSQL.Select(PBWebSession.CurrentSession.rtthis, lpbstmt_1, lappbobj_13, lappbobj_14, new PBDataType[]{PBDataType.String, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				ls_appoint_guid = (PBString) lappbobj_14[0];
				ll_prev_appd_cnt = (PBLong) lappbobj_14[1];
			}
			// A date row with a null count is treated as empty, so ADD's increment writes 1 rather
			// than null.
			if (PBSystemFunctions.IsNull(ll_prev_appd_cnt))
			{
				ll_prev_appd_cnt = 0;
			}
			
			// The type lookup is skipped when the date row gave no type guid. The service and
			// request codes then stay unset, and ADD falls into its error branch.
			if (!(PBSystemFunctions.IsNull(ls_appoint_guid) || ls_appoint_guid == new PBString("")))
			{
				{
					// Fetches the service, request and function codes used to build the request,
					// plus the slot limit, responsible code and active flag of the appointment
					// type.
					DBStatement lpbstmt_2 = new DBStatement(new DBStatement(new string[]{"select appt_max_slot,appt_s_code,appt_r_code,appt_f_code,appt_responsible_code,appt_active_ind     from sr_appoint_type    where appt_guid = ", " "}, new IPBValue[]{ls_appoint_guid}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
					IPBValue[] lappbobj_15 = new IPBValue[]{ls_appoint_guid};
					IPBValue[] lappbobj_16 = new IPBValue[]{ll_appt_max_slot, ls_s_code, ls_r_code, ls_f_code, ls_officer_code, ls_officer_active_ind};
					PBSQL.Select(PBWebSession.CurrentSession.rtthis, lpbstmt_2, lappbobj_15, lappbobj_16, new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ll_appt_max_slot = (PBLong) lappbobj_16[0];
					ls_s_code = (PBString) lappbobj_16[1];
					ls_r_code = (PBString) lappbobj_16[2];
					ls_f_code = (PBString) lappbobj_16[3];
					ls_officer_code = (PBString) lappbobj_16[4];
					ls_officer_active_ind = (PBString) lappbobj_16[5];
				}
			}
			
			// Mode is compared upper-cased, so "add", "Add" and "ADD" behave alike. Any other
			// value skips all three branches.
			ls_mode = PBSystemFunctions.Upper(mode);
			
			if (ls_mode == new PBString("ADD"))
			{
				// Both a service code and a request code are required. An empty function code is
				// still passed through to the request.
				if (!(PBSystemFunctions.IsNull(ls_s_code) || ls_s_code == new PBString("")) && !(PBSystemFunctions.IsNull(ls_r_code) || ls_r_code == new PBString("")))
				{
					// nvo_addrequest creates the request; notes_nvo stores attachments once a
					// request id exists.
					nvo_addrequest = (c__oblelix)(this.CreateInstance(typeof(c__oblelix)));
					notes_nvo = (c__nvo_notes)(this.CreateInstance(typeof(c__nvo_notes)));
					
					// Customer name details are attached only when the login produced a non-zero
					// name id.
					if (!(PBSystemFunctions.IsNull(ldec_name_id) || ldec_name_id == new PBDecimal(0)))
					{
						{
							// The name row is keyed by the login's name id; its surname, given
							// names and email are copied into the request input.
							DBStatement lpbstmt_3 = new DBStatement(new DBStatement(new string[]{"select surname,given_names,email_address     from sr_new_name    where name_id = ", " "}, new IPBValue[]{ldec_name_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
							IPBValue[] lappbobj_17 = new IPBValue[]{ldec_name_id};
							IPBValue[] lappbobj_18 = new IPBValue[]{ls_surname, ls_given_names, ls_email_address};
							PBSQL.Select(PBWebSession.CurrentSession.rtthis, lpbstmt_3, lappbobj_17, lappbobj_18, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
							ls_surname = (PBString) lappbobj_18[0];
							ls_given_names = (PBString) lappbobj_18[1];
							ls_email_address = (PBString) lappbobj_18[2];
						}
						((c__customer_name_details)(((PBArray)lstr_req_input.customer_name_det)[lstr_req_input.customer_name_det.Extend((int)(new PBInt(1)))])).name_id = (PBLong)ldec_name_id;
						((c__customer_name_details)(((PBArray)lstr_req_input.customer_name_det)[lstr_req_input.customer_name_det.Extend((int)(new PBInt(1)))])).surname = ls_surname;
						((c__customer_name_details)(((PBArray)lstr_req_input.customer_name_det)[lstr_req_input.customer_name_det.Extend((int)(new PBInt(1)))])).given_names = ls_given_names;
						((c__customer_name_details)(((PBArray)lstr_req_input.customer_name_det)[lstr_req_input.customer_name_det.Extend((int)(new PBInt(1)))])).email_address = ls_email_address;
					}
					
					
					// Type, service, request and function codes come from the appointment type.
					// The fixed strings mark the request as received through the portal.
					lstr_req_input.service_type = ls_s_code;
					
					lstr_req_input.request_type = ls_r_code;
					
					lstr_req_input.function_type = ls_f_code;
					
					lstr_req_input.issue_type = new PBString("GENERAL");
					
					lstr_req_input.how_received = new PBString("PORTAL");
					
					lstr_req_input.input_by = new PBString("PORTAL");
					
					lstr_req_input.centre = new PBString("PORTAL");
					
					lstr_req_input.request_description = new PBString("Appointment has been received");
					
					// The creation result is cloned. A request_id above zero means success;
					// otherwise its ws_message is returned with status -1.
					lstr_add_rs_request_results = (c__request_creation)PBSystemFunctions.PBClone((PBPowerObject)nvo_addrequest.createrequest(lstr_req_input));
					
					ll_request_id = lstr_add_rs_request_results.request_id;
					
					
					if (ll_request_id > new PBInt(0))
					{
						// On success the message carries the new request id as text. For example,
						// request 1234 returns status 0 and message "1234".
						lstr_ws_result.ws_status = new PBInt(0);
						lstr_ws_result.ws_message = PBSystemFunctions.String(ll_request_id);
						
						// Update the details on the requests
						
						ldt_added_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(ldt_old_date));
						
						{
							// booked_date gets only the date part of the input datetime, at
							// midnight, and booked_time gets the full value. An input of 14:30 on
							// some day stores that day at 00:00 and the 14:30 stamp.
							DBStatement lpbstmt_4 = new DBStatement(new string[]{"update sr_requests    set booked_date = ", ",   booked_time = ", "    where request_id = ", " "}, new IPBValue[]{ldt_added_date, ldt_old_date, ll_request_id});
							PBSQL.Update(PBWebSession.CurrentSession.rtthis, lpbstmt_4, new IPBValue[]{ldt_added_date, ldt_old_date, ll_request_id}, c__traveller.GetCurrentApplication().sqlca);
							// Each statement commits or rolls back on its own SQLCode. A failure
							// here does not stop the following counter, link and assignment steps.
							if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
							{
								PBSQL.Commit(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
							else
							{
								PBSQL.Rollback(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
						}
						
						
						// The new count is built from the value read at the start of the call, not
						// re-read. A previous count of 3 is written back as 4.
						ll_appd_cnt = ll_prev_appd_cnt + new PBInt(1);
						
						{
							DBStatement lpbstmt_5 = new DBStatement(new string[]{"update sr_appoint_dates    set appd_cnt = ", "    where appd_guid = ", " "}, new IPBValue[]{ll_appd_cnt, ls_prev_appd_guid});
							PBSQL.Update(PBWebSession.CurrentSession.rtthis, lpbstmt_5, new IPBValue[]{ll_appd_cnt, ls_prev_appd_guid}, c__traveller.GetCurrentApplication().sqlca);
							if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
							{
								PBSQL.Commit(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
							else
							{
								PBSQL.Rollback(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
						}
						
						// The fresh guid becomes the link row's appa_guid. A later DELETE or
						// MODIFY must pass this value as appoint_guid to find the booking.
						ls_appd_guid = c__f_get_guid.f_get_guid();
						
						{
							// The link row ties the booking guid to the booked date row and the
							// new request.
							DBStatement lpbstmt_6 = new DBStatement(new string[]{"insert into sr_appoint_dets (appa_guid,appd_guid,request_id)   values (", ",", ",", ")"}, new IPBValue[]{ls_appd_guid, ls_prev_appd_guid, ll_request_id});
							PBSQL.Insert(PBWebSession.CurrentSession.rtthis, lpbstmt_6, new IPBValue[]{ls_appd_guid, ls_prev_appd_guid, ll_request_id}, c__traveller.GetCurrentApplication().sqlca);
							if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
							{
								PBSQL.Commit(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
							else
							{
								PBSQL.Rollback(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
						}
						
						//Update the asigned to too
						
						{
							// The same booked date and time are copied onto every assignment row
							// of the new request.
							DBStatement lpbstmt_7 = new DBStatement(new string[]{"update sr_assigned_to    set booked_date = ", ",   booked_time = ", "    where request_id = ", " "}, new IPBValue[]{ldt_added_date, ldt_old_date, ll_request_id});
							PBSQL.Update(PBWebSession.CurrentSession.rtthis, lpbstmt_7, new IPBValue[]{ldt_added_date, ldt_old_date, ll_request_id}, c__traveller.GetCurrentApplication().sqlca);
							if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
							{
								PBSQL.Commit(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
							else
							{
								PBSQL.Rollback(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
						}
						
						// Save the notes too
						
						if (!(PBSystemFunctions.IsNull(ls_old_note) || ls_old_note == new PBString("")))
						{
							// A note is written only for a non-empty comment, and its id is handed
							// to the attachment call. Without a comment, ll_noteid keeps its
							// default.
							ll_noteid = c__f_rs_set_comment.f_rs_set_comment(PBSystemFunctions.String(ll_request_id), new PBString("R"), new PBString("General"), ls_old_note, new PBString("PORTAL"));
						}
						
						// Attachments are stored only when at least one file name is given, with
						// the description array passed alongside. The returned message is kept in
						// ls_ws_message and not copied into the result.
						if (PBSystemFunctions.UpperBound(s_attach_fullname) > new PBInt(0))
						{
							ls_ws_message = notes_nvo.uo_note_attachment(ll_request_id, new PBInt(0), (PBUnboundedStringArray)(s_attach_fullname).ToUnbounded(typeof(PBString)), (PBUnboundedStringArray)(s_attach_descr).ToUnbounded(typeof(PBString)), ls_old_note, new PBString("PORTAL"), ll_noteid);
						}
					}
					else
					{
						// Request creation failed, so the creator's own message is passed back
						// with status -1.
						lstr_ws_result.ws_status = new PBInt(-1);
						lstr_ws_result.ws_message = lstr_add_rs_request_results.ws_message;
					}
				}
				else
				{
					// Reached when the appointment type supplied no service or request code,
					// including when no type was found for the date row.
					lstr_ws_result.ws_status = new PBInt(-1);
					lstr_ws_result.ws_message = new PBString("Error - No details setup to add ") + ls_service + new PBString(" service. Please contact your council for details.");
				}
			}
			else if (ls_mode == new PBString("DELETE"))
			{
				// DELETE works from the booking's link row; the request id and date row both come
				// from sr_appoint_dets.
				nvo_request = (c__u_rs_nvo_req_process)(this.CreateInstance(typeof(c__u_rs_nvo_req_process)));
				
				{
					// Looks up the request and date row of the booking named by appoint_guid.
					DBStatement lpbstmt_8 = new DBStatement(new DBStatement(new string[]{"select request_id,appd_guid     from sr_appoint_dets    where appa_guid = ", " "}, new IPBValue[]{ls_appa_guid}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
					IPBValue[] lappbobj_19 = new IPBValue[]{ls_appa_guid};
					IPBValue[] lappbobj_20 = new IPBValue[]{ll_request_id, ls_appd_guid};
					PBSQL.Select(PBWebSession.CurrentSession.rtthis, lpbstmt_8, lappbobj_19, lappbobj_20, new PBDataType[]{PBDataType.Long, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ll_request_id = (PBLong) lappbobj_20[0];
					ls_appd_guid = (PBString) lappbobj_20[1];
				}
				
				// The input comment is handed to the delete call. Only a return of 0 goes on to
				// lower the date's counter.
				li_rtn = nvo_request.uf_delete_request(ll_request_id, ls_old_note);
				
				
				if (li_rtn == new PBInt(0))
				{
					{
						// The count is re-read here rather than taken from the start of the call,
						// because the start-of-call read used the input date guid, not this
						// booking's date row.
						DBStatement lpbstmt_9 = new DBStatement(new DBStatement(new string[]{"select appd_cnt     from sr_appoint_dates    where appd_guid = ", " "}, new IPBValue[]{ls_appd_guid}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
						IPBValue[] lappbobj_21 = new IPBValue[]{ls_appd_guid};
						IPBValue[] lappbobj_22 = new IPBValue[]{ll_appd_cnt};
						PBSQL.Select(PBWebSession.CurrentSession.rtthis, lpbstmt_9, lappbobj_21, lappbobj_22, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
						ll_appd_cnt = (PBLong) lappbobj_22[0];
					}
					if (PBSystemFunctions.IsNull(ll_appd_cnt))
					{
						ll_appd_cnt = 0;
					}
					
					// The counter is lowered only when above zero, so it never goes negative. A
					// null or zero count is left as it is.
					if (ll_appd_cnt > new PBInt(0))
					{
						ll_appd_cnt -= new PBInt(1);
						
						{
							DBStatement lpbstmt_10 = new DBStatement(new string[]{"update sr_appoint_dates    set appd_cnt = ", "    where appd_guid = ", " "}, new IPBValue[]{ll_appd_cnt, ls_appd_guid});
							PBSQL.Update(PBWebSession.CurrentSession.rtthis, lpbstmt_10, new IPBValue[]{ll_appd_cnt, ls_appd_guid}, c__traveller.GetCurrentApplication().sqlca);
							if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
							{
								PBSQL.Commit(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
							else
							{
								PBSQL.Rollback(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
						}
					}
				}
			}
			else if (ls_mode == new PBString("MODIFY"))
			{
				ldt_new_date = PBSystemFunctions.DateTime(PBSystemFunctions.Today());
				
				ldt_today = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
				
				ls_called_from_portal = new PBString("PORTAL");
				
				// As in ADD, booked_date takes the date part of the new datetime and booked_time
				// the full value.
				ldt_added_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(ldt_old_date));
				
				{
					// Get the request and date guids 
					DBStatement lpbstmt_11 = new DBStatement(new DBStatement(new string[]{"select request_id,appd_guid     from sr_appoint_dets    where appa_guid = ", " "}, new IPBValue[]{ls_appa_guid}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
					IPBValue[] lappbobj_23 = new IPBValue[]{ls_appa_guid};
					IPBValue[] lappbobj_24 = new IPBValue[]{ll_request_id, ls_appd_guid};
					PBSQL.Select(PBWebSession.CurrentSession.rtthis, lpbstmt_11, lappbobj_23, lappbobj_24, new PBDataType[]{PBDataType.Long, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ll_request_id = (PBLong) lappbobj_24[0];
					ls_appd_guid = (PBString) lappbobj_24[1];
				}
				
				{
					// In MODIFY, ll_prev_appd_cnt holds the count of the booking's current (old)
					// date row, while ls_prev_appd_guid is the new date from the input.
					DBStatement lpbstmt_12 = new DBStatement(new DBStatement(new string[]{"select appd_cnt     from sr_appoint_dates    where appd_guid = ", " "}, new IPBValue[]{ls_appd_guid}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
					IPBValue[] lappbobj_25 = new IPBValue[]{ls_appd_guid};
					IPBValue[] lappbobj_26 = new IPBValue[]{ll_prev_appd_cnt};
					PBSQL.Select(PBWebSession.CurrentSession.rtthis, lpbstmt_12, lappbobj_25, lappbobj_26, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
					ll_prev_appd_cnt = (PBLong) lappbobj_26[0];
				}
				
				// Update the old counter
				
				{
					// The link row is moved to the new date first. Counters and due dates change
					// only if this update succeeds; otherwise the rollback below leaves everything
					// as it was.
					DBStatement lpbstmt_13 = new DBStatement(new string[]{"update sr_appoint_dets    set appd_guid = ", "    where appa_guid = ", " "}, new IPBValue[]{ls_prev_appd_guid, ls_appa_guid});
					PBSQL.Update(PBWebSession.CurrentSession.rtthis, lpbstmt_13, new IPBValue[]{ls_prev_appd_guid, ls_appa_guid}, c__traveller.GetCurrentApplication().sqlca);
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
					{
						PBSQL.Commit(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						
						// The old date's counter is lowered only when above zero. For example, 5
						// becomes 4, while 0 stays 0.
						if (ll_prev_appd_cnt > new PBInt(0))
						{
							ll_prev_appd_cnt -= new PBInt(1);
							
							{
								DBStatement lpbstmt_14 = new DBStatement(new string[]{"update sr_appoint_dates    set appd_cnt = ", "    where appd_guid = ", " "}, new IPBValue[]{ll_prev_appd_cnt, ls_appd_guid});
								PBSQL.Update(PBWebSession.CurrentSession.rtthis, lpbstmt_14, new IPBValue[]{ll_prev_appd_cnt, ls_appd_guid}, c__traveller.GetCurrentApplication().sqlca);
								if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
								{
									PBSQL.Commit(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
								}
								else
								{
									PBSQL.Rollback(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
								}
							}
						}
						
						// Get the current value
						{
							// The new date's counter is re-read after the commit; a null count
							// becomes 0 before the increment, so a count of 2 becomes 3.
							DBStatement lpbstmt_15 = new DBStatement(new DBStatement(new string[]{"select appd_cnt     from sr_appoint_dates    where appd_guid = ", " "}, new IPBValue[]{ls_prev_appd_guid}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
							IPBValue[] lappbobj_27 = new IPBValue[]{ls_prev_appd_guid};
							IPBValue[] lappbobj_28 = new IPBValue[]{ll_appd_cnt};
							PBSQL.Select(PBWebSession.CurrentSession.rtthis, lpbstmt_15, lappbobj_27, lappbobj_28, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
							ll_appd_cnt = (PBLong) lappbobj_28[0];
						}
						if (PBSystemFunctions.IsNull(ll_appd_cnt))
						{
							ll_appd_cnt = new PBInt(0);
						}
						
						ll_appd_cnt += new PBInt(1);
						
						// Update the counter	
						{
							DBStatement lpbstmt_16 = new DBStatement(new string[]{"update sr_appoint_dates    set appd_cnt = ", "    where appd_guid = ", " "}, new IPBValue[]{ll_appd_cnt, ls_prev_appd_guid});
							PBSQL.Update(PBWebSession.CurrentSession.rtthis, lpbstmt_16, new IPBValue[]{ll_appd_cnt, ls_prev_appd_guid}, c__traveller.GetCurrentApplication().sqlca);
							if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
							{
								PBSQL.Commit(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
							else
							{
								PBSQL.Rollback(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
						}
						
						// Get the due date of the request and of its open action
						{
							// The request's current booked_time is read before it is overwritten,
							// so the audit entry can record the previous value.
							DBStatement lpbstmt_17 = new DBStatement(new DBStatement(new string[]{"select booked_time     from sr_requests    where request_id = ", " "}, new IPBValue[]{ll_request_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
							IPBValue[] lappbobj_29 = new IPBValue[]{ll_request_id};
							IPBValue[] lappbobj_30 = new IPBValue[]{ldt_datetime};
							PBSQL.Select(PBWebSession.CurrentSession.rtthis, lpbstmt_17, lappbobj_29, lappbobj_30, new PBDataType[]{PBDataType.DateTime}, c__traveller.GetCurrentApplication().sqlca);
							ldt_datetime = (PBDateTime) lappbobj_30[0];
						}

						// Selects unfinalised actions of the request, oldest assignment first.
						// Only the first row is fetched, so only the earliest open action is
						// moved. With no row, the action id keeps its default.
						c_cur = new DBCursor("__DBVARPrefix_c2", new string[]{"select action_id,booked_time from sr_assigned_to where request_id = ", " and finalised_ind = 'N' order by assign_date asc "}, new IPBValue[]{ll_request_id}, c__traveller.GetCurrentApplication().sqlca);
						if (c_cur == null)
						{
							c_cur = new DBCursor("__DBVARPrefix_c2", new string[]{"select action_id,booked_time from sr_assigned_to where request_id = ", " and finalised_ind = 'N' order by assign_date asc "}, new IPBValue[]{ll_request_id}, c__traveller.GetCurrentApplication().sqlca);
						}
						
						// The cursor is opened, fetched once and closed straight away; nothing
						// else reads from it.
						PBSQL.Open(PBWebSession.CurrentSession.rtthis, c_cur);
						
						{
							IPBValue[] lappbobj_31 = new IPBValue[]{ll_current_acton_id, ldt_action_booked};
							PBSQL.Fetch(PBWebSession.CurrentSession.rtthis, c_cur, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.DateTime}, lappbobj_31);
							ll_current_acton_id = (PBLong) lappbobj_31[0];
							ldt_action_booked = (PBDateTime) lappbobj_31[1];
						}
						
						PBSQL.Close(PBWebSession.CurrentSession.rtthis, c_cur);
						
						// Update both the request and the previous action
						{
							// Writes the new booked date and time onto the request row.
							DBStatement lpbstmt_18 = new DBStatement(new string[]{"update sr_requests    set booked_date = ", ",   booked_time = ", "    where request_id = ", " "}, new IPBValue[]{ldt_added_date, ldt_old_date, ll_request_id});
							PBSQL.Update(PBWebSession.CurrentSession.rtthis, lpbstmt_18, new IPBValue[]{ldt_added_date, ldt_old_date, ll_request_id}, c__traveller.GetCurrentApplication().sqlca);
						}
						// Despite the names, ls_time holds the new input time and ls_new_time the
						// value stored before the update, both formatted as dd-mm-yyyy hh:mm. The
						// audit call passes the stored value before the input value.
						ls_time = PBSystemFunctions.String(ldt_old_date, new PBString("dd-mm-yyyy hh:mm"));
						ls_new_time = PBSystemFunctions.String(ldt_datetime, new PBString("dd-mm-yyyy hh:mm"));
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_called_from_portal, new PBString("REQUEST"), new PBString("DETAIL"), new PBString("Due Date"), new PBString("M"), PBSystemFunctions.String(ll_request_id), ls_new_time, ls_time);
						
						{
							// The action is updated by its own id, so other open actions of the
							// same request keep their booked times.
							DBStatement lpbstmt_19 = new DBStatement(new string[]{"update sr_assigned_to    set booked_date = ", ",   booked_time = ", "    where action_id = ", " "}, new IPBValue[]{ldt_added_date, ldt_old_date, ll_current_acton_id});
							PBSQL.Update(PBWebSession.CurrentSession.rtthis, lpbstmt_19, new IPBValue[]{ldt_added_date, ldt_old_date, ll_current_acton_id}, c__traveller.GetCurrentApplication().sqlca);
						}
						// ls_new_time is reused for the action's previous booked time, while the
						// same new input time in ls_time goes to the action audit entry.
						ls_new_time = PBSystemFunctions.String(ldt_action_booked, new PBString("dd-mm-yyyy hh:mm"));
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_called_from_portal, new PBString("ACTION"), new PBString("DETAIL"), new PBString("Due Date"), new PBString("M"), PBSystemFunctions.String(ll_current_acton_id), ls_new_time, ls_time);
						
					}
					else
					{
						PBSQL.Rollback(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
				}
			}
		}
		// Runs on every path, including a failed login. ls_message is only the login message, so
		// this searches that text for "database" (Pos returns 0 when absent) and calls PBSQL.Stop
		// on sqlca when found.
		ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
		
		if (ll_pos != new PBInt(0))
		{
			PBSQL.Stop(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		
		// Returns the shared result object; its fields are set only on a failed login or in the
		// ADD branch.
		return lstr_ws_result;
	}

	#endregion

}
