/*
 * Turns a batch of offline service requests into rows in the web-input tables, after the caller's
 * credentials are checked through f_check_login. A failed login copies the login status and
 * message into the result and writes nothing. Otherwise it first makes sure the OFFICERAPP receive
 * channel exists. Then, for each request, it looks up its category, trims the free-text fields,
 * and may swap the contact details for those of a responsible officer. It inserts one sr_web_input
 * row and can add a timer task, a notification and attachment rows. AutoCommit is off, so each
 * insert is committed or rolled back on its own, and request failures are gathered into error_text
 * and returned as the message.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject {
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_create_offline_requests", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Other)]
	public virtual c__ws_result ws_create_offline_requests_c__new_request(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, [Sybase.PowerBuilder.PBArrayAttribute(typeof(c__new_request))] Sybase.PowerBuilder.PBUnboundedArray new_request_inp, Sybase.PowerBuilder.PBString app_id)
	{
		Sybase.PowerBuilder.PBLong ws_status = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong db_pos = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong i = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong req_id = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_attach_idx = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ret = PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ws_message = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString category = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString error_text = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString service_code = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString request_code = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString function_code = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString web_text = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString active_ind = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString acknowledge_text = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString officer_code = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString email_offr_ind = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString notify_off_code = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString notify_on_submit_ind = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString show_due_date = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString received_code = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString surname = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString given_names = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString telephone = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString mail_id = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString req_officer_code = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_attach_content = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_attach_file_name = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString conv_message = PBString.DefaultValue;
		Sybase.PowerBuilder.PBString doc_type = PBString.DefaultValue;
		Sybase.PowerBuilder.PBDateTime today_time = PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime inp_dt = PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ws_date = PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDate ld_attach_date = PBDate.DefaultValue;
		Sybase.PowerBuilder.PBTime lt_attach_time = PBTime.DefaultValue;
		Sybase.PowerBuilder.PBBoolean vcorr = PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBBlob lblb_attach_content = PBBlob.DefaultValue;
		c__login_result ws_login_data = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__ws_result ws_response = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__st_rs_gen_notify_ret notify_ret = (c__st_rs_gen_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_gen_notify_ret));
		// Every read and trim below works on the request array through this requests variable,
		// indexed from 1 up to UpperBound.
		PBArray requests = new_request_inp;
		// The login check gives the validated flag, status and message that decide the outcome.
		// Status and message are copied into the response only when validation fails; on success
		// the response gets "SUCCESS" or the gathered errors instead.
		ws_login_data = (c__login_result)(object)PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)c__f_check_login.f_check_login(user_id, password));
		vcorr = ws_login_data.validated;
		ws_status = ws_login_data.ws_status;
		ws_message = ws_login_data.ws_message;
		// With a rejected login no SQL runs at all, and control falls straight through to the
		// disconnect check at the end.
		if ((bool)(vcorr == new PBBoolean(false)))
		{
			ws_response.ws_status = ws_status;
			ws_response.ws_message = ws_message;
		}
		else
		{
			// This stays the final message unless some request adds text to error_text; for
			// example, three requests with valid categories and successful inserts return
			// "SUCCESS".
			ws_response.ws_message = new PBString("SUCCESS");
			error_text = new PBString("");
			// With AutoCommit off, nothing written below becomes permanent until a Commit is
			// issued on this same sqlca, so every insert is followed by its own Commit or
			// Rollback.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			// An empty batch skips all database work, so the response keeps "SUCCESS" and no
			// OFFICERAPP check is made.
			if ((bool)(PBSystemFunctions.UpperBound((PBAny)requests) > (PBLong)0))
			{
				IPBValue[] received_out = new IPBValue[] {
					(IPBValue)(object)received_code
				};
				// The OFFICERAPP code in sr_how_received is the received_code stamped on every
				// sr_web_input row, so it must exist before any request is inserted.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(
						new DBStatement(new string[] {
							"select received_code     from sr_how_received    where received_code = 'OFFICERAPP' "
						}, null),
						new DBOutputVarInfo[] {
							new DBOutputVarInfo(false)
						}),
					null,
					received_out,
					new PBDataType[] {
						PBDataType.String
					},
					c__traveller.GetCurrentApplication().sqlca);
				received_code = (PBString)(object)received_out[0];
				// Any nonzero SQLCode, whether "not found" or a real error, leads to an attempt to
				// create the OFFICERAPP row with fixed name and flags.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0))
				{
					PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
						new DBStatement(new string[] {
							"insert into sr_how_received (received_code,received_name,output_flag,print_flag,active_ind)   values ('OFFICERAPP','OfficerApp','N','N','Y')"
						}, null),
						null,
						c__traveller.GetCurrentApplication().sqlca);
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
					{
						PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					else
					{
						PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					// The code is set to the literal whether or not the insert succeeded, so the
					// request inserts always use OFFICERAPP as received_code.
					received_code = new PBString("OFFICERAPP");
				}
				// Requests are handled one at a time, and each has its own commits. A failure in
				// one request does not undo earlier ones or stop later ones.
				for (i = (PBLong)1; (bool)(i <= PBSystemFunctions.UpperBound((PBAny)requests)); i += (PBLong)1)
				{
					// Every routing value for the request comes from sr_look_category through
					// category_txt: service, request and function codes, the default officer, and
					// the two notification flags.
					category = ((c__new_request)(object)requests[i]).category;
					IPBValue[] category_out = new IPBValue[] {
						(IPBValue)(object)service_code,
						(IPBValue)(object)request_code,
						(IPBValue)(object)function_code,
						(IPBValue)(object)active_ind,
						(IPBValue)(object)acknowledge_text,
						(IPBValue)(object)officer_code,
						(IPBValue)(object)email_offr_ind,
						(IPBValue)(object)notify_off_code,
						(IPBValue)(object)notify_on_submit_ind
					};
					IPBValue[] category_in = new IPBValue[] {
						(IPBValue)(object)category
					};
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
						new DBStatement(
							new DBStatement(new string[] {
								"select service_code,request_code,function_code,active_ind,acknowledge_text,officer_code,   email_offr_ind,notify_off_code,notify_on_submit_ind     from sr_look_category    where category_txt = ",
								" "
							}, category_in),
							new DBOutputVarInfo[] {
								new DBOutputVarInfo(false),
								new DBOutputVarInfo(false),
								new DBOutputVarInfo(false),
								new DBOutputVarInfo(false),
								new DBOutputVarInfo(false),
								new DBOutputVarInfo(false),
								new DBOutputVarInfo(false),
								new DBOutputVarInfo(false),
								new DBOutputVarInfo(false)
							}),
						category_in,
						category_out,
						new PBDataType[] {
							PBDataType.String,
							PBDataType.String,
							PBDataType.String,
							PBDataType.String,
							PBDataType.String,
							PBDataType.String,
							PBDataType.String,
							PBDataType.String,
							PBDataType.String
						},
						c__traveller.GetCurrentApplication().sqlca);
					service_code = (PBString)(object)category_out[0];
					request_code = (PBString)(object)category_out[1];
					function_code = (PBString)(object)category_out[2];
					active_ind = (PBString)(object)category_out[3];
					acknowledge_text = (PBString)(object)category_out[4];
					officer_code = (PBString)(object)category_out[5];
					email_offr_ind = (PBString)(object)category_out[6];
					notify_off_code = (PBString)(object)category_out[7];
					notify_on_submit_ind = (PBString)(object)category_out[8];
					// An unknown category skips this request entirely and no request number is
					// drawn. The assignment replaces any earlier error_text instead of appending
					// to it.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0))
					{
						error_text = new PBString("Create failed: Invalid Category provided");
					}
					else
					{
						// This one number keys the sr_web_input row, the timer task, the
						// notification and every attachment row of this request.
						req_id = c__f_rs_set_next_no.f_rs_set_next_no();
						IPBValue[] details_out = new IPBValue[] {
							(IPBValue)(object)web_text,
							(IPBValue)(object)show_due_date
						};
						IPBValue[] details_in = new IPBValue[] {
							(IPBValue)(object)service_code,
							(IPBValue)(object)request_code,
							(IPBValue)(object)function_code
						};
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
							new DBStatement(
								new DBStatement(new string[] {
									"select web_text,show_due_date     from sr_web_details    WHERE service_code = ",
									"    AND request_code = ",
									"    AND function_code = ",
									" "
								}, details_in),
								new DBOutputVarInfo[] {
									new DBOutputVarInfo(false),
									new DBOutputVarInfo(false)
								}),
							details_in,
							details_out,
							new PBDataType[] {
								PBDataType.String,
								PBDataType.String
							},
							c__traveller.GetCurrentApplication().sqlca);
						web_text = (PBString)(object)details_out[0];
						show_due_date = (PBString)(object)details_out[1];
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0))
						{
							IPBValue[] parameters_out = new IPBValue[] {
								(IPBValue)(object)web_text,
								(IPBValue)(object)show_due_date
							};
							PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
								new DBStatement(
									new DBStatement(new string[] {
										"select web_text,web_show_due_date     from sr_parameters "
									}, null),
									new DBOutputVarInfo[] {
										new DBOutputVarInfo(false),
										new DBOutputVarInfo(false)
									}),
								null,
								parameters_out,
								new PBDataType[] {
									PBDataType.String,
									PBDataType.String
								},
								c__traveller.GetCurrentApplication().sqlca);
							web_text = (PBString)(object)parameters_out[0];
							show_due_date = (PBString)(object)parameters_out[1];
						}
						// Fields are cut to fixed maximum lengths before insert. For example, a
						// 60-character surname keeps its first 50 characters and a 20-character
						// telephone keeps 15. Surname, given names, telephone and email go into
						// local variables because the officer lookup below can replace them.
						surname = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).surname, (PBLong)50);
						given_names = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).given_name, (PBLong)35);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).title = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).title, (PBLong)10);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).initials = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).initials, (PBLong)10);
						telephone = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).telephone, (PBLong)15);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).work_phone = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).work_phone, (PBLong)15);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).mobile_no = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).mobile_no, (PBLong)15);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).company_name = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).company_name, (PBLong)100);
						mail_id = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).email_address, (PBLong)100);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).cust_house = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).cust_house, (PBLong)15);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).cust_suffix = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).cust_suffix, (PBLong)50);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).cust_street = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).cust_street, (PBLong)128);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).cust_street_type = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).cust_street_type, (PBLong)50);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).cust_locality = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).cust_locality, (PBLong)50);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).cust_pcode = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).cust_pcode, (PBLong)5);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).loc_house = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).loc_house, (PBLong)15);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).loc_suffix = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).loc_suffix, (PBLong)50);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).loc_street = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).loc_street, (PBLong)128);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).loc_street_type = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).loc_street_type, (PBLong)50);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).loc_locality = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).loc_locality, (PBLong)50);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).description = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).description, (PBLong)2000);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).location_description = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).location_description, (PBLong)1000);
						((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).nearest_address = PBSystemFunctions.Left(((c__new_request)(object)requests[i]).nearest_address, (PBLong)200);
						// The request's own officer code only decides whose contact details are
						// stored and which officer is stamped on attachments. The responsible_code
						// column of sr_web_input gets the category's officer_code instead.
						req_officer_code = ((c__new_request)(object)requests[i]).officer_code;
						// A null or empty officer code keeps the caller's trimmed contact details.
						if (!(bool)(PBSystemFunctions.IsNull((PBAny)req_officer_code) | req_officer_code == new PBString("")))
						{
							// When an officer code is given, the officer's surname, given names,
							// telephone and mail id from sr_responsible replace the caller's
							// values. These replacements are not trimmed, and the query's SQLCode
							// is not checked.
							IPBValue[] responsible_out = new IPBValue[] {
								(IPBValue)(object)surname,
								(IPBValue)(object)given_names,
								(IPBValue)(object)telephone,
								(IPBValue)(object)mail_id
							};
							IPBValue[] responsible_in = new IPBValue[] {
								(IPBValue)(object)req_officer_code
							};
							PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
								new DBStatement(
									new DBStatement(new string[] {
										"select surname,given_names,telephone,mail_id     from sr_responsible    where responsible_code = ",
										" "
									}, responsible_in),
									new DBOutputVarInfo[] {
										new DBOutputVarInfo(false),
										new DBOutputVarInfo(false),
										new DBOutputVarInfo(false),
										new DBOutputVarInfo(false)
									}),
								responsible_in,
								responsible_out,
								new PBDataType[] {
									PBDataType.String,
									PBDataType.String,
									PBDataType.String,
									PBDataType.String
								},
								c__traveller.GetCurrentApplication().sqlca);
							surname = (PBString)(object)responsible_out[0];
							given_names = (PBString)(object)responsible_out[1];
							telephone = (PBString)(object)responsible_out[2];
							mail_id = (PBString)(object)responsible_out[3];
						}
						// inp_date gets today's date at midnight and inp_time gets today's date
						// with the current clock time. Both values are reused for the timer task
						// row.
						today_time = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Time(new PBString("00:00:00")));
						inp_dt = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
						// input_req points at the same request element whose fields were trimmed
						// above, so the insert takes the shortened values.
						c__new_request input_req = (c__new_request)(object)requests[new_request_inp.Extend((int)i)];
						IPBValue[] web_input_in = new IPBValue[] {
							(IPBValue)(object)req_id,
							(IPBValue)(object)today_time,
							(IPBValue)(object)inp_dt,
							(IPBValue)(object)input_req.title,
							(IPBValue)(object)given_names,
							(IPBValue)(object)surname,
							(IPBValue)(object)input_req.cust_house,
							(IPBValue)(object)input_req.cust_suffix,
							(IPBValue)(object)input_req.cust_street,
							(IPBValue)(object)input_req.cust_street_type,
							(IPBValue)(object)input_req.cust_locality,
							(IPBValue)(object)input_req.cust_pcode,
							(IPBValue)(object)telephone,
							(IPBValue)(object)input_req.work_phone,
							(IPBValue)(object)mail_id,
							(IPBValue)(object)input_req.description,
							(IPBValue)(object)input_req.loc_house,
							(IPBValue)(object)input_req.loc_suffix,
							(IPBValue)(object)input_req.loc_street,
							(IPBValue)(object)input_req.loc_street_type,
							(IPBValue)(object)input_req.loc_locality,
							(IPBValue)(object)input_req.location_description,
							(IPBValue)(object)input_req.company_name,
							(IPBValue)(object)input_req.initials,
							(IPBValue)(object)input_req.mobile_no,
							(IPBValue)(object)received_code,
							(IPBValue)(object)officer_code,
							(IPBValue)(object)input_req.category,
							(IPBValue)(object)input_req.loc_x_coord,
							(IPBValue)(object)input_req.loc_y_coord,
							(IPBValue)(object)service_code,
							(IPBValue)(object)request_code,
							(IPBValue)(object)function_code,
							(IPBValue)(object)input_req.nearest_address
						};
						// The 34 bound values fill the placeholders in order, and the remaining
						// columns get fixed literals. Among them are location_ind and addr_desc as
						// empty strings, priority_code 'M', data_source 'W', centre_code 'WEB' and
						// status_txt 'Unallocated'. cust_x_coord and cust_y_coord are set empty,
						// name_id, address_id and location_id are 0, and both email indicators are
						// 'N'. Only the location coordinates come from the request.
						PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
							new DBStatement(new string[] {
								"insert INTO sr_web_input (request_id,inp_date,inp_time,pref_title,given_names,surname,   house_no,house_no_suffix,street_name,type_name,locality_name,postcode,   telephone,work_phone,e_mail,location_ind,desc_issue,   house_no1,house_no_suffix1,loc_name,loc_type,loc_suburb,   loc_no_desc,company,initals,mobile_no,addr_desc,priority_code,ref_no,   req_instr,req_type,provider_no,data_source,received_code,received_by,centre_code,fax_no,   responsible_code,status_txt,category_txt,cust_x_coord,cust_y_coord,locn_x_coord,locn_y_coord,name_id,address_id,location_id,   service_code,request_code,function_code,email_resp_ind,email_actn_ind,locn_nearest_addr)   VALUES (",
								",",
								",",
								",",
								",",
								",",
								",   ",
								",",
								",",
								",",
								",",
								",",
								",   ",
								",",
								",",
								",'',",
								",   ",
								",",
								",",
								",",
								",",
								",   ",
								",",
								",",
								",",
								",'','M','',   '','','','W',",
								",'','WEB','',   ",
								",'Unallocated',",
								",'','',",
								",",
								",0,0,0,   ",
								",",
								",",
								",'N','N',",
								")"
							}, web_input_in),
							web_input_in,
							c__traveller.GetCurrentApplication().sqlca);
						// Only after this commit succeeds does the request go on to the timer
						// task, the notification and the attachments; a failed insert skips all
						// three.
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
						{
							PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							// When the category's email flag is 'Y', a row in sr_timer_tasks is
							// queued with the same midnight date and timestamp as the request. It
							// uses action_id 0, process_type '1', and the category's
							// notify_off_code as course_code. Its commit or rollback does not
							// affect the committed request.
							if ((bool)(email_offr_ind == new PBString("Y")))
							{
								c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
								IPBValue[] timer_in = new IPBValue[] {
									(IPBValue)(object)today_time,
									(IPBValue)(object)inp_dt,
									(IPBValue)(object)req_id,
									(IPBValue)(object)notify_off_code
								};
								PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
									new DBStatement(new string[] {
										"insert into sr_timer_tasks (timer_date,timer_time,request_id,action_id,process_type,course_code)   values (",
										",",
										",",
										",0,'1',",
										")"
									}, timer_in),
									timer_in,
									c__traveller.GetCurrentApplication().sqlca);
								if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
								{
									PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
								}
								else
								{
									PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
								}
							}
							// The notification gets the caller's email address as sent, not
							// trimmed and not replaced by the officer lookup, along with the
							// category's officer code.
							if ((bool)(notify_on_submit_ind == new PBString("Y")))
							{
								notify_ret.s_req_id = req_id;
								notify_ret.s_email_addr = ((c__new_request)(object)requests[i]).email_address;
								notify_ret.s_category = ((c__new_request)(object)requests[i]).category;
								notify_ret.s_event_officer = officer_code;
								c__f_rs_gen_notify.f_rs_gen_notify(notify_ret);
							}
							// Attachments are handled only for a request whose sr_web_input row
							// was committed. They are numbered from 1, and that index also feeds
							// the timestamp offset below.
							if ((bool)(PBSystemFunctions.UpperBound((PBAny)((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).attach_dets) > (PBLong)0))
							{
								for (ll_attach_idx = (PBLong)1; (bool)(ll_attach_idx <= PBSystemFunctions.UpperBound((PBAny)((c__new_request)(object)requests[new_request_inp.Extend((int)i)]).attach_dets)); ll_attach_idx += (PBLong)1)
								{
									// The content is base64 text that is decoded into a blob
									// before it is stored.
									ls_attach_content = ((c__attach_details)(object)((PBArray)((c__new_request)(object)requests[i]).attach_dets)[ll_attach_idx]).attach_content;
									ls_attach_file_name = ((c__attach_details)(object)((PBArray)((c__new_request)(object)requests[i]).attach_dets)[ll_attach_idx]).file_name;
									// An attachment with a null or empty file name is skipped
									// quietly, and its position number is used up without a row.
									if (!(bool)(PBSystemFunctions.IsNull((PBAny)ls_attach_file_name) | ls_attach_file_name == new PBString("")))
									{
										// The "D" mode decodes the base64 text into lblb_attach_content. Any
										// return other than 1 skips the attachment with no entry
										// in error_text, and conv_message is not read.
										ret = c__f_rs_base64_converter.f_rs_base64_converter(new PBString("D"), ref ls_attach_content, ref lblb_attach_content, ref conv_message);
										if ((bool)(ret == (PBLong)1))
										{
											ld_attach_date = PBSystemFunctions.Today();
											// The attachment timestamp is the current time plus
											// one second more than the attachment's position, so
											// each attachment of a request gets its own time.
											// Together with req_id it is the only key
											// the blob update uses to find this row, so the same
											// ws_date value must go to both the insert and the
											// update.
											lt_attach_time = PBSystemFunctions.RelativeTime(PBSystemFunctions.Now(), (PBLong)1 + ll_attach_idx);
											ws_date = PBSystemFunctions.DateTime(ld_attach_date, lt_attach_time);
											// The attachment description is cut to its first 50
											// characters and stored as note_desc.
											doc_type = PBSystemFunctions.Mid(((c__attach_details)(object)((PBArray)((c__new_request)(object)requests[i]).attach_dets)[ll_attach_idx]).attachment_description, (PBLong)1, (PBLong)50);
											IPBValue[] attach_in = new IPBValue[] {
												(IPBValue)(object)req_id,
												(IPBValue)(object)ls_attach_file_name,
												(IPBValue)(object)doc_type,
												(IPBValue)(object)ws_date,
												(IPBValue)(object)req_officer_code
											};
											// The row is inserted without its binary data. The
											// blob is written by a separate update after this
											// insert is committed, so the row must already exist
											// for that update to find it.
											PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
												new DBStatement(new string[] {
													"insert into sr_web_attach (request_id,filename,note_desc,attach_date,officer_code)   values (",
													",",
													",",
													",",
													",",
													")"
												}, attach_in),
												attach_in,
												c__traveller.GetCurrentApplication().sqlca);
											if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
											{
												PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
												// Because the insert is committed first, an empty
												// content string or a failed blob update leaves a
												// committed attachment row with no attach_data
												// written.
												if ((bool)(ls_attach_content != new PBString("")))
												{
													IPBValue[] blob_in = new IPBValue[] {
														lblb_attach_content,
														(IPBValue)(object)req_id,
														(IPBValue)(object)ws_date
													};
													// The update finds the row by request_id plus the
													// exact attach_date inserted just above.
													PBSQL.UpdateBlob(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
														new DBStatement(new string[] {
															"updateblob sr_web_attach SET attach_data = ",
															"    WHERE request_id = ",
															" and attach_date = ",
															" "
														}, blob_in),
														blob_in,
														lblb_attach_content,
														c__traveller.GetCurrentApplication().sqlca);
													if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
													{
														PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
													}
													else
													{
														PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
													}
												}
											}
											else
											{
												// A failed attachment insert rolls back only that
												// attachment and is not recorded in error_text, so
												// the request can still report "SUCCESS".
												PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
											}
										}
									}
								}
							}
						}
						else
						{
							// Allocation failures are appended after a blank line with the
							// database's error text. For example, two failed inserts give two
							// "Request Allocation failed" paragraphs. A later invalid category
							// would then overwrite them all.
							error_text += new PBString("\r\n\r\nRequest Allocation failed, reason: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
							PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
					}
				}
				// Any gathered error text replaces "SUCCESS" as the response message. Successful
				// requests stay committed, and ws_status is not changed on this path.
				if ((bool)(error_text != new PBString("")))
				{
					ws_response.ws_message = error_text;
				}
			}
		}
		// ws_message still holds the login check's message on both paths. The connection is
		// stopped only when that message does not contain the lowercase word "database"; for
		// example, a message containing it leaves sqlca connected.
		db_pos = PBSystemFunctions.Pos(ws_message, new PBString("database"));
		if ((bool)(db_pos == (PBLong)0))
		{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// The returned object carries the login status and message for a failed login. Otherwise
		// it carries "SUCCESS" or the gathered error_text.
		return ws_response;
	}
}
