/*
 * Runs a web login for an officer. f_check_login decides whether the credentials are valid, and
 * the rest of the method follows one of two paths. On failure it returns that function's status
 * and message and, when enabled, counts the consecutive failure in an sr_merit_ini row keyed by
 * the user id. From the third failure on, that path locks the pb_user login, and it can also
 * terminate the officer record, write an audit entry and mail a configured officer. On success it
 * builds a c__login_result from officer, option, parameter and site-colour tables, resets the
 * failure counter to '0', writes a log entry and may also log in to DorsaRix. Every query and
 * write goes through the application's shared sqlca, and each write is committed or rolled back
 * according to its SQLCode.
 */
using System;
using System.ComponentModel;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_admin : PBNonVisualObject
{
	/// <summary>
	/// Returns the filled c__login_result for the given user_id and password. The validated flag
	/// from f_check_login picks between the failure path, which only counts attempts and may lock
	/// the account, and the success path, which loads the officer's profile and settings.
	/// </summary>
	[PBFunction("ws_merit_login", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__login_result ws_merit_login(PBString user_id, PBString password)
	{
		PBLong ws_status = PBLong.DefaultValue;
		PBLong login_attempts = PBLong.DefaultValue;
		PBLong pos_temp = PBLong.DefaultValue;
		PBInt status_colour = PBInt.DefaultValue;
		PBString responsible_code = PBString.DefaultValue;
		PBString surname = PBString.DefaultValue;
		PBString given_names = PBString.DefaultValue;
		PBString class_code = PBString.DefaultValue;
		PBString sec_group = PBString.DefaultValue;
		PBString check_class = PBString.DefaultValue;
		PBString date_group = PBString.DefaultValue;
		PBString status_ind = PBString.DefaultValue;
		PBString ini_name = PBString.DefaultValue;
		PBString ini_data = PBString.DefaultValue;
		PBString ls_password = PBString.DefaultValue;
		PBString responsible_name = PBString.DefaultValue;
		PBString centre = PBString.DefaultValue;
		PBString receipt = PBString.DefaultValue;
		PBString screen = PBString.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBString edms_ticket = PBString.DefaultValue;
		PBString ls_edms_integration = PBString.DefaultValue;
		PBString ls_div = PBString.DefaultValue;
		PBString ls_dept = PBString.DefaultValue;
		PBString ls_insurance = PBString.DefaultValue;
		PBString ls_notify_type = PBString.DefaultValue;
		PBString ls_address_type = PBString.DefaultValue;
		PBString ls_location_type = PBString.DefaultValue;
		PBString ls_prop_no = PBString.DefaultValue;
		PBString mail_officer = PBString.DefaultValue;
		PBString mail_faddress = PBString.DefaultValue;
		PBString ls_code = PBString.DefaultValue;
		PBString ls_colour = PBString.DefaultValue;
		PBString ls_band = PBString.DefaultValue;
		PBString ls_update = PBString.DefaultValue;
		PBString class_code_text = PBString.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBDateTime ldt_from = PBDateTime.DefaultValue;
		PBDateTime ldt_to = PBDateTime.DefaultValue;
		PBBoolean is_valid = PBBoolean.DefaultValue;
		// Four structures are created through the current session: ls_result is the one returned,
		// lst_login and lst_edms receive copies of helper results, and mailstr is filled only when
		// a lockout notice is mailed.
		c__login_result ls_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__login_result lst_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__ws_result lst_edms = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__st_rs_req_mail mailstr = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
		// PBSQL.Select and Fetch return values through this array, not through the variables
		// listed in it, so each call is followed by explicit copies from __ipbvalues back into the
		// locals.
		IPBValue[] __ipbvalues;
		// Stays null on the failure path; it is created only after a successful login to read the
		// SITE COLOUR rows.
		DBCursor icl_availability = null;

		// Credential checking is wholly delegated here. validated chooses the branch, ws_status
		// and ws_message become the failure result, and on success ws_message later decides
		// whether sqlca is stopped.
		lst_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		is_valid = lst_login.validated;
		ws_status = lst_login.ws_status;
		ws_message = lst_login.ws_message;
		// Failure branch: only ws_status and ws_message are put into the result; everything else
		// here is attempt counting and lockout.
		if ((bool)(is_valid == ( new PBBoolean(false) )))
		{
			ls_result.ws_status = ws_status;
			ls_result.ws_message = ws_message;
			// Looks up the officer code for the login, comparing user_id without regard to case.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{
			 @"select responsible_code
     from sr_responsible
    where upper (user_id)= upper (", @")"}, new IPBValue[] {
			 user_id }), new DBOutputVarInfo[] {
			 new DBOutputVarInfo(false) }), new IPBValue[] {
			 user_id }, __ipbvalues = new IPBValue[] {
			 ls_code }, new PBDataType[] {
			 PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_code = (PBString)__ipbvalues[0];

			// The ini switch defaults to "Y", so attempts are counted unless the setting holds
			// another value. When it is off, a failed login just returns the status and message.
			ini_name = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"APPLICATION"), new PBString(@"TravellerLoginCheckLoginAttempts"), new PBString(@"Y"));
			if ((bool)(ini_name == ( new PBString(@"Y") )))
			{//V8.14.0 - Set officer to inactive after 3 failed CRMWeb login attempts

				// The counter lives in sr_merit_ini with the user id as ini_group, and both sides
				// are upper-cased, so "jsmith" and "JSMITH" share one counter.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{
				@"select count (*)
    from sr_merit_ini
    where upper (ini_group)= upper (", @")
   and upper (ini_name)= 'TRAVELLERLOGINATTEMPTS' "}, new IPBValue[] {
				user_id }), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false) }), new IPBValue[] {
				user_id }, __ipbvalues = new IPBValue[] {
				 login_attempts}, new PBDataType[] {
				PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
				login_attempts = (PBLong)__ipbvalues[0];

				// No counter row yet, so this is the first counted failure and a row holding '1'
				// is inserted.
				if ((bool)(login_attempts == ( PBLong)( new PBInt(0) )))
				{
					// AutoCommit is turned off so the insert stays open until the explicit Commit
					// or Rollback below. It stays off for the later pb_user update made on the
					// same sqlca.
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{
					@"insert into sr_merit_ini (ini_group,ini_name,ini_data)
  						values (", @",'TRAVELLERLOGINATTEMPTS','1')"},
					new IPBValue[] {
					user_id }),
			 		new IPBValue[] {
			 		user_id }, c__traveller.GetCurrentApplication().sqlca);
			 		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == ( PBLong)( new PBInt(0) )))
			 		{
						PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			 		}
			 		else
			 		{
						PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					// Set to 1 whether the insert committed or rolled back, so the threshold check
					// below still counts this failure.
					login_attempts = (PBLong)(new PBInt(1));

				}
				else
				{
					// Reads the stored count text. ini_name is matched exactly here, while the
					// count query above upper-cased it.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{
					@"select ini_data
    from sr_merit_ini
    where upper (ini_group)= upper (", @")
   and ini_name = 'TRAVELLERLOGINATTEMPTS' "}, new IPBValue[] {
					user_id }), new DBOutputVarInfo[] {
					new DBOutputVarInfo(false) }), new IPBValue[] {
					user_id }, __ipbvalues = new IPBValue[] {
					 ini_data}, new PBDataType[] {
					PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					ini_data = (PBString)__ipbvalues[0];

					// The text count is turned into a number, incremented and written back as
					// text: a stored '2' becomes 2, then 3, and '3' is written.
					login_attempts = (PBLong) (PBSystemFunctions.Integer((PBAny)ini_data));
					login_attempts++;
					ini_data = PBSystemFunctions.String((PBAny)login_attempts);
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					// ini_data and user_id fill the two placeholders in that order: the new count
					// first, then the group key.
					PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{
					@"update sr_merit_ini
    set ini_data = ", @"
    where upper (ini_group)= upper (", @")
   and ini_name = 'TRAVELLERLOGINATTEMPTS' "}, new IPBValue[] {
					 ini_data,user_id}),
			 		new IPBValue[] {
			 		ini_data,user_id }, c__traveller.GetCurrentApplication().sqlca);
			 		// Commit on SQLCode 0, otherwise roll back. Either way login_attempts keeps
			 		// the incremented value for the threshold check.
			 		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == ( PBLong)( new PBInt(0) )))
			 		{
						PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			 		}
			 		else
			 		{
						PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
				}

				// Trace: the first failure inserts '1', the second reads '1' and writes '2', and
				// the third writes '3' and enters here. Nothing on this path resets the counter,
				// so every later failure (4, 5, …) runs this block again until a successful login
				// writes '0'.
				if ((bool)(login_attempts >= ( PBLong)( new PBInt(3) )))
				{
					// Marks the pb_user login inactive, matching login_id without regard to case.
					// With AutoCommit off it waits for the commit below.
					PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{
					@"update pb_user
    set active_flag = 'I'
    where upper (login_id)= upper (", @")"}, new IPBValue[] {
					user_id }), new IPBValue[] {
					user_id }, c__traveller.GetCurrentApplication().sqlca);
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == ( PBLong)( new PBInt(0) )))
					{
						PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						// Re-reads the officer after the lock. The status_ind column is fetched
						// into mail_officer, and that value decides whether the officer record
						// itself is changed.
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{
						 @"select responsible_code,status_ind,surname,given_names
     from sr_responsible
    where upper (user_id)= upper (", @")"}, new IPBValue[] {
						 user_id }), new DBOutputVarInfo[] {
						 new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false) }), new IPBValue[] {
						 user_id }, __ipbvalues = new IPBValue[] {
						 ls_code,mail_officer,surname,given_names}, new PBDataType[] {
						PBDataType.String ,PBDataType.String ,PBDataType.String ,PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
						ls_code = (PBString)__ipbvalues[0];
						mail_officer = (PBString)__ipbvalues[1];
						surname = (PBString)__ipbvalues[2];
						given_names = (PBString)__ipbvalues[3];

						// Null names are turned into empty strings because they are joined into
						// the notification text below, where a null would spoil the whole message.
						if ((bool)PBSystemFunctions.IsNull((PBAny)surname))
						{
							surname = new PBString(@"");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)given_names))
						{
							given_names = new PBString(@"");
						}

						// Only an officer whose status_ind is 'Y' is terminated, audited and
						// reported. For any other status the pb_user lock stays, with no further
						// change.
						if ((bool)(mail_officer == ( new PBString(@"Y") )))
						{
							// Sets terminate_ind to 'Y' and status_ind to 'N' on the
							// sr_responsible row found by the responsible_code just read.
							PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{
							@"update sr_responsible
    set terminate_ind = 'Y',
   status_ind = 'N'
    where responsible_code = ", @" "}, new IPBValue[] {
							ls_code }), new IPBValue[] {
							ls_code }, c__traveller.GetCurrentApplication().sqlca);
							if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == ( PBLong)( new PBInt(0) )))
							{
								// The audit entry is written only after the termination update has
								// committed. It records the status change against ls_code, with
								// the user id passed by reference.
								PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
								//Write to Audit
								c__f_rs_write_audit_entry.f_rs_write_audit_entry(
	 							ref user_id,//responsible_code
	 							new PBString(@"OFFICER"),//module
								new PBString(@"AVAILABILITY"),//function
								new PBString(@"CRMWEB LOGIN ATTEMPT"),//function desc
								new PBString(@"M"),//flags
								ls_code,//old_key
								new PBString(@"Status: Active"),//old_value
								new PBString(@"Status: Inactive due to 3 consective failed log-in attempts"));//new_value

								__ipbvalues = new IPBValue[] {
								 ls_update };
								// The responsible_code held in sr_parameters names the officer who
								// receives the lockout notice. The query has no filter, so it
								// takes that table's row as a single value.
								PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{
						 		@"select responsible_code
     from sr_parameters "}, null), new DBOutputVarInfo[] {
						 		new DBOutputVarInfo(false) }), null, __ipbvalues = new IPBValue[] {
						 		 ls_update}, new PBDataType[] {
						 		PBDataType.String  }, c__traveller.GetCurrentApplication().sqlca);
								// No notice is sent when the parameter officer is null or empty.
								ls_update = (PBString)__ipbvalues[0];
								//send mail, if 3 failed no. of attempts
								if ((bool)(!(PBSystemFunctions.IsNull((PBAny)ls_update)|ls_update == (new PBString(@"")))))
								{
									__ipbvalues = new IPBValue[] {
								 	 mail_faddress };
									// Reads the mail_id of the officer who receives the notice
									// into mail_faddress.
									PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{
						 		 @"select mail_id
     from sr_responsible
    where responsible_code = ", @" "}, new IPBValue[] {
						 		 ls_update }), new DBOutputVarInfo[] {
						 		 new DBOutputVarInfo(false) }), new IPBValue[] {
						 		 ls_update }, __ipbvalues = new IPBValue[] {
						 		 mail_faddress}, new PBDataType[] {
						 		PBDataType.String  }, c__traveller.GetCurrentApplication().sqlca);
						 			mail_faddress = (PBString)__ipbvalues[0];

									// The notice is addressed by that officer's code, tagged with
									// the provider text "LOGIN ATTEMPT", and names the locked-out
									// officer along with the steps to reactivate them.
									mailstr.s_officer_id = ls_update;
									mailstr.s_provider = new PBString(@"LOGIN ATTEMPT");
									mailstr.s_message = given_names + (new PBString(@" ")) + surname + (new PBString(@" has 3 failed login attempts. Officer is now In-active in Merit.")) + (new PBString("\r\n\r\nPlease open the officer summary via Administration>>Officer>>Officer Details.")) + (new PBString("\r\nTick 'Include Inactive Officers' to find the officer. ")) + (new PBString("\r\nOfficer Summary>>Show>>Availability>>Modify>>Available = Yes, Status = Active.")) + (new PBString("\r\n\r\nCRM Web Login attempt will be recorded in Audit."));
									// Sends the notice; nothing here checks the result of the
									// send.
									c__f_rs_send_mail.f_rs_send_mail(mailstr);
								}
							}
							else
							{
								// The termination update failed and is rolled back, so no audit
								// entry or mail follows.
								PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
						}
					}
					else
					{
						// The pb_user lock update failed and is rolled back, so the officer record
						// is not touched.
						PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}

				}
			}

		}
		else
		{
			// Ten columns map by position to the ten slots. responsible_code is selected twice and
			// both copies land in responsible_code, and other_officer is fetched into date_group,
			// which later becomes the alternate officer.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{
			 @"select responsible_code,surname,given_names,responsible_code,class_code,security_group,status_ind,unavail_from,unavail_to,other_officer
     from sr_responsible
    WHERE Upper (user_id)= Upper (", @")"}, new IPBValue[] {
			 user_id }), new DBOutputVarInfo[] {
			 new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) ,
			 new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {
			 user_id }, __ipbvalues = new IPBValue[] {
			 responsible_code,surname,given_names,responsible_code,class_code,sec_group,status_ind,ldt_from,ldt_to,date_group}, new PBDataType[] {
			PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.DateTime,PBDataType.DateTime,PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			responsible_code = (PBString)__ipbvalues[0];
			surname = (PBString)__ipbvalues[1];
			given_names = (PBString)__ipbvalues[2];
			responsible_code = (PBString)__ipbvalues[3];
			class_code = (PBString)__ipbvalues[4];
			sec_group = (PBString)__ipbvalues[5];
			status_ind = (PBString)__ipbvalues[6];
			ldt_from = (PBDateTime)__ipbvalues[7];
			ldt_to = (PBDateTime)__ipbvalues[8];
			date_group = (PBString)__ipbvalues[9];

			// These defaults keep the returned fields and the comparisons below from seeing null;
			// a missing status_ind is treated as 'N'.
			if ((bool)(PBSystemFunctions.IsNull((PBAny)surname)))
			{
				surname = new PBString(@"");
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny)given_names)))
			{
				given_names = new PBString(@"");
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny)class_code)))
			{
				class_code = new PBString(@"");
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny)date_group)))
			{
				date_group = new PBString(@"");
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny)status_ind)))
			{
				status_ind = new PBString(@"N");
			}
			// A class code is sent only when its first character is '*': "*SUPER" is kept and
			// "SUPER" is sent as an empty string. An empty code stays empty.
			if ((bool)(class_code == ( new PBString(@"") )))
			{

			}
			else
			{
				check_class = PBSystemFunctions.Mid(class_code , (PBLong)( new PBInt(1) ), (PBLong)( new PBInt(1) ));

				if ((bool)(check_class != ( new PBString(@"*") )))
				{
					class_code = new PBString(@"");
				}
			}

			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{
			 @"select password
     from pb_user
    WHERE login_id = ", @" "}, new IPBValue[] {
			 user_id }), new DBOutputVarInfo[] {
			 new DBOutputVarInfo(false) }), new IPBValue[] {
			 user_id }, __ipbvalues = new IPBValue[] {
			ls_password}, new PBDataType[] {
			PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_password = (PBString)__ipbvalues[0];

			__ipbvalues = new IPBValue[] {
			 responsible_name };
			// Maps the security group to its data-group gen_code (sys_code SECURITY, function
			// DATAGRP). The value lands in responsible_name and is returned as data_group, or as
			// an empty string when null.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new
			string[]{@"select gen_code
     from sr_sys_funct_data
    where security_group = ", @"
    and sys_code = 'SECURITY'
    and function_code = 'DATAGRP' "}, new
			IPBValue[] {sec_group }), new DBOutputVarInfo[] {
			new DBOutputVarInfo(false) }), new IPBValue[] {sec_group }, __ipbvalues = new IPBValue[] {
			 responsible_name }, new PBDataType[] {
			PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			responsible_name = (PBString)__ipbvalues[0];
			if ((bool)(PBSystemFunctions.IsNull((PBAny)responsible_name))) { responsible_name = new PBString(@"");}
			__ipbvalues = new IPBValue[] {
			 centre, receipt,screen,status_colour};
			// Per-user options are matched on user_id exactly, without upper-casing, and give the
			// centre, receipt code, start window code and theme number.
			PBSQL.Select(PBSession.CurrentSession.rtthis,
			 new DBStatement(new DBStatement(new string[]{@"select centre_code,received_code,start_window,merit_theme
     from sr_user_options
    where user_id = ", @" "}, new IPBValue[] {user_id }), new DBOutputVarInfo[] {
			 new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] {user_id }, __ipbvalues = new IPBValue[] {
			centre,receipt,screen,status_colour}, new PBDataType[] {
			PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);

			centre = (PBString)__ipbvalues[0];receipt = (PBString)__ipbvalues[1];screen = (PBString)__ipbvalues[2];status_colour = (PBInt)__ipbvalues[3];

			// Start window codes map as follows: A gives "Action Intray", C gives "Request Intray"
			// and W gives "New Request". Null, empty or any other code falls back to "Action
			// Intray".
			if ((bool)(PBSystemFunctions.IsNull((PBAny)screen) == (new PBBoolean(true))))
			{
	 			screen = new PBString(@"");
	 		}
			if ((bool)(screen == ( new PBString(@"A") )))
			{
				screen = new PBString(@"Action Intray");
			}
			else
			{
				if ((bool)(screen == ( new PBString(@"C") )))
				{
					screen = new PBString(@"Request Intray");
				}
				else
				{
					if ((bool)(screen == ( new PBString(@"W") )))
					{
						screen = new PBString(@"New Request");
					}
					else
					{
						screen = new PBString(@"Action Intray");
					}
				}
			}
			// A null or zero theme leaves ls_colour and ls_band at their declared defaults. Themes
			// 1 to 3 each pick their own pair, and 4 or any other non-zero value gets the same
			// pair.
			if ((bool)(!(PBSystemFunctions.IsNull((PBAny)status_colour)|status_colour == ( new PBInt(0) ))))
			{

				PBInt idr_color = status_colour;
				if ((bool)(idr_color == ( new PBInt(1) )))
				{
					ls_colour = new PBString(@"221, 236, 254");
					ls_band = new PBString(@"129, 169, 226");
				}
				else
				{
					if ((bool)(idr_color == ( new PBInt(2) )))
					{
						ls_colour = new PBString(@"204, 217, 173");
						ls_band = new PBString(@"183, 198, 145");
					}
					else
					{
						if ((bool)(idr_color == ( new PBInt(3) )))
						{
							ls_colour = new PBString(@"196, 200, 212");
							ls_band = new PBString(@"153, 151, 181");
						}
						else
						{
							if ((bool)(idr_color == ( new PBInt(4) )))
							{
								ls_colour = new PBString(@"255, 255, 255");
								ls_band = new PBString(@"213, 210, 202");
							}
							else
							{
								ls_colour = new PBString(@"255, 255, 255");
								ls_band = new PBString(@"213, 210, 202");
							}
						}
					}
				}
			}

			// default_role_name is filled only when a security group is set, from the
			// sr_common_codes description with code_type '07'. Otherwise it is left as created.
			if ((bool)(!(PBSystemFunctions.IsNull((PBAny)sec_group)|sec_group == ( new PBString(@"") ))))
			{
				__ipbvalues = new IPBValue[] {
				 class_code_text};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new
				 DBStatement(new DBStatement(new string[]{ @"select code_desc
     from sr_common_codes
    where code_code = ", @"
    and code_type = '07' "}, new IPBValue[] {
				 sec_group }), new DBOutputVarInfo[] {
				 new DBOutputVarInfo(false) }), new IPBValue[] {
				sec_group }, __ipbvalues = new IPBValue[] { class_code_text }, new PBDataType[] {
				PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				class_code_text = (PBString)__ipbvalues[0];
				ls_result.default_role_name = class_code_text;
			}

			// The returned structure always carries an empty password.
			ls_result.password = new PBString("");
			ls_result.surname = surname;
			ls_result.given_name = given_names;
			ls_result.@class = class_code;
			ls_result.data_group = responsible_name;
			ls_result.security_group = sec_group;
			ls_result.responsible_code = responsible_code;
			ls_result.initial_screen = screen;
			// available_ind carries status_ind ('N' when it was null), and avail_from and avail_to
			// carry the unavail_from and unavail_to columns.
			ls_result.available_ind = status_ind;
			ls_result.avail_from = ldt_from;
			ls_result.avail_to = ldt_to;
			ls_result.alternate_officer = date_group;
			// Looks up a display name for the alternate officer code, which may be an empty string
			// when the officer has no other_officer.
			ls_result.alternate_officer_name =c__f_rs_get_officer_name.f_rs_get_officer_name(date_group);
			ls_result.centre_code = centre;
			ls_result.how_received_code = receipt;
			ls_result.background_colour = ls_colour;
			ls_result.background_colour_2 = ls_band;
			// These three fields mark the success result: status 0, empty message and validated
			// true.
			ls_result.ws_message = new PBString(@"");
			ls_result.ws_status = (PBLong)(new PBInt(0));
			ls_result.validated = new PBBoolean(true);
			__ipbvalues = new IPBValue[] {ls_div,ls_dept};
			// Reads the site's display labels for division and department from the sr_site_setup
			// row with system_code 'S'.
			PBSQL.Select(PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[]{@"select t_div,t_dep
     from sr_site_setup
    where system_code = 'S' "}, null), new DBOutputVarInfo[] {
			new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), null, __ipbvalues = new IPBValue[] {
				ls_div,ls_dept}, new PBDataType[] {
				PBDataType.String,PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);

			ls_div = (PBString)__ipbvalues[0];ls_dept = (PBString)__ipbvalues[1];
			//35440 Choose Display text for Division/Department setting
			if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_div)|ls_div == (new PBString(@""))))
			{
				// Null or empty labels fall back to the fixed texts "Division" and "Department".
				ls_div = new PBString(@"Division");
			}
			if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_dept)|ls_dept == (new PBString(@""))))
			{
				ls_dept = new PBString(@"Department");
			}
			ls_result.div_name = ls_div;
			ls_result.dept_name = ls_dept;
			//Notify Insurance
			__ipbvalues = new IPBValue[] {
				ls_insurance, ls_notify_type,ls_address_type,ls_location_type,ls_prop_no};
			// Reads the single unfiltered sr_parameters row for the insurance officer, default
			// name, address and location types, and the property setting.
			PBSQL.Select(PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[]{@"select insurance_officer,wb_ntype,wb_atype,wb_ltype,sys_property
     from sr_parameters "}, null), new DBOutputVarInfo[] {
			new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), null, __ipbvalues = new IPBValue[] {
				ls_insurance, ls_notify_type,ls_address_type,ls_location_type,ls_prop_no},
				 new PBDataType[] { PBDataType.String,PBDataType.String,
				PBDataType.String,PBDataType.String,PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);

			ls_insurance = (PBString)__ipbvalues[0];ls_notify_type = (PBString)__ipbvalues[1];ls_address_type = (PBString)__ipbvalues[2];
			ls_location_type = (PBString)__ipbvalues[3];ls_prop_no = (PBString)__ipbvalues[4];
			// notify_insurance is "Y" whenever an insurance officer is configured, and "N" when it
			// is null or empty.
			if((bool)(PBSystemFunctions.IsNull((PBAny)ls_insurance)|ls_insurance == (new PBString(@""))))
			{
				ls_result.notify_insurance = new PBString(@"N");
			} else {
				ls_result.notify_insurance = new PBString(@"Y");
			}
			// Property-number search is "Y" only for sys_property 'P' or 'L'; null or any other
			// value gives "N".
			if((bool)(ls_prop_no == (new PBString(@"P")) | ls_prop_no == ( new PBString(@"L"))))
			{
				ls_result.search_prop_no = new PBString(@"Y");
			} else {
				ls_result.search_prop_no = new PBString(@"N");
			}
			ls_result.def_name_type = ls_notify_type;
			ls_result.def_address_type = ls_address_type;
			ls_result.def_location_type = ls_location_type;


			__ipbvalues = new IPBValue[] {
				login_attempts};
			// A successful login resets the failure counter: a row holding '0' is inserted if none
			// exists, otherwise the row is set to '0'. Example: a user at '2' logs in and goes to
			// '0', and their next failure reads '0' and writes '1'.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new
				DBStatement(new string[]{@"select count (*)
    from sr_merit_ini
    where upper (ini_group)= upper (", @")
   and upper (ini_name)= 'TRAVELLERLOGINATTEMPTS' "}, new IPBValue[] {
				user_id }), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false) }), new IPBValue[] {user_id }, __ipbvalues = new
				 IPBValue[] {login_attempts}, new PBDataType[] {PBDataType.Long},
				c__traveller.GetCurrentApplication().sqlca);
			login_attempts = (PBLong)__ipbvalues[0];

			// AutoCommit off keeps the insert or update below under the explicit Commit or
			// Rollback.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			if ((bool)(login_attempts == ( PBLong)( new PBInt(0) )))
			{
				PBSQL.Insert(PBSession.CurrentSession.rtthis, new
			 	DBStatement(new string[]{@"insert into sr_merit_ini (ini_group,ini_name,ini_data)
  						values (", @",'TRAVELLERLOGINATTEMPTS','0')"}, new IPBValue[] {
			 	user_id }), new IPBValue[] {
			 	user_id }, c__traveller.GetCurrentApplication().sqlca);
			 	if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == ( PBLong)( new PBInt(0) )))
			 	{
					PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			 	}
			 	else
			 	{
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}

			}
			else
			{
				PBSQL.Update(PBSession.CurrentSession.rtthis, new
				 DBStatement(new string[]{@"update sr_merit_ini
    set ini_data = '0'
    where upper (ini_group)= upper (", @")
   and ini_name = 'TRAVELLERLOGINATTEMPTS' "}, new IPBValue[] {user_id }), new IPBValue[] {
			 	user_id }, c__traveller.GetCurrentApplication().sqlca);
			 	if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == ( PBLong)( new PBInt(0) )))
			 	{
					PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			 	}
			 	else
			 	{
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}

			// Writes the login log entry for this user after the counter reset.
			c__f_rs_write_log_entry.f_rs_write_log_entry(user_id);
			// Cursor over every sr_merit_ini row whose upper-cased group is 'SITE COLOUR'; it is
			// rebuilt if the constructor returned null.
			icl_availability = new DBCursor(@"__DBVARPrefix_c1", new string[]{ @"select ini_name,ini_data from sr_merit_ini where upper (ini_group)= 'SITE COLOUR' "}, null, c__traveller.GetCurrentApplication().sqlca);
			if ((icl_availability == null))
			{
				icl_availability = new DBCursor(@"__DBVARPrefix_c1", new string[]{ @"select ini_name,ini_data from sr_merit_ini where upper (ini_group)= 'SITE COLOUR' "}, null, c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, icl_availability);
			// Each pass fetches the next row, and the body acts only when SQLCode is 0. The
			// condition !(SQLCode != 0) keeps looping only while SQLCode is 0, so the first
			// end-of-rows or error code stops the loop.
			do
			{

				__ipbvalues = new IPBValue[] {
				 ini_name,ini_data}; PBSQL.Fetch(PBSession.CurrentSession.rtthis, icl_availability, new
				DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new
				PBDataType[] {PBDataType.String,PBDataType.String}, __ipbvalues = new IPBValue[] {
				ini_name,ini_data});ini_name = (PBString)__ipbvalues[0];ini_data = (PBString)__ipbvalues[1];
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == ( PBLong)( new PBInt(0) )))
				{

					// The ini_name is trimmed and upper-cased before matching, so case and padding
					// differences still hit a key. Each known key fills one result field with
					// ini_data as stored, and unknown names are skipped. If a key appears twice
					// the last row fetched wins, and a key that is absent leaves its field as
					// created.
					PBString idr_name = PBSystemFunctions.Upper(PBSystemFunctions.Trim(ini_name));
					if ((bool)(idr_name == ( new PBString(@"ACTSUMBANDBCLOSE") )))
					{
						ls_result.actband_close = ini_data;
					}
					else
					{
						if ((bool)(idr_name == ( new PBString(@"ACTSUMBANDBESC") )))
						{
							ls_result.actband_esc = ini_data;
						}
						else
						{
							if ((bool)(idr_name == ( new PBString(@"ACTSUMBANDBODUE") )))
							{
								ls_result.actband_odue = ini_data;
							}
							else
							{
								if ((bool)(idr_name == ( new PBString(@"ACTSUMBANDBOPEN") )))
								{
									ls_result.actband_open = ini_data;
								}
								else
								{
									if ((bool)(idr_name == ( new PBString(@"ACTSUMBANDBSUSP") )))
									{
										ls_result.actband_susp = ini_data;
									}
									else
									{
										if ((bool)(idr_name == ( new PBString(@"REQSUMBANDBCLOSE") )))
										{
											ls_result.reqband_close = ini_data;
										}
										else
										{
											if ((bool)(idr_name == ( new PBString(@"REQSUMBANDBESC") )))
											{
												ls_result.reqband_esc = ini_data;
											}
											else
											{
												if ((bool)(idr_name == ( new PBString(@"REQSUMBANDBODUE") )))
												{
													ls_result.reqband_odue = ini_data;
												}
												else
												{
													if ((bool)(idr_name == ( new PBString(@"REQSUMBANDBOPEN") )))
													{
														ls_result.reqband_open = ini_data;
													}
													else
													{
														if ((bool)(idr_name == ( new PBString(@"REQSUMBANDBSUSP") )))
														{
															ls_result.reqband_susp = ini_data;
														}
														else
														{
															if ((bool)(idr_name == ( new PBString(@"INTRAYACTBCLOSE") )))
															{
																ls_result.actlist_close_background = ini_data;
															}
															else
															{
																if ((bool)(idr_name == ( new PBString(@"INTRAYACTBESC") )))
																{
																	ls_result.actlist_esc_background = ini_data;
																}
																else
																{
																	if ((bool)(idr_name == ( new PBString(@"INTRAYACTBODUE") )))
																	{
																		ls_result.actlist_odue_background = ini_data;
																	}
																	else
																	{
																		if ((bool)(idr_name == ( new PBString(@"INTRAYACTBOPEN") )))
																		{
																			ls_result.actlist_open_background = ini_data;
																		}
																		else
																		{
																			if ((bool)(idr_name == ( new PBString(@"INTRAYACTBSUSP") )))
																			{
																				ls_result.actlist_susp_background = ini_data;
																			}
																			else
																			{
																				if ((bool)(idr_name == ( new PBString(@"INTRAYACTCLOSE") )))
																				{
																					ls_result.actlist_close = ini_data;
																				}
																				else
																				{
																					if ((bool)(idr_name == ( new PBString(@"INTRAYACTESC") )))
																					{
																						ls_result.actlist_esc = ini_data;
																					}
																					else
																					{
																						if ((bool)(idr_name == ( new PBString(@"INTRAYACTODUE") )))
																						{
																							ls_result.actlist_odue = ini_data;
																						}
																						else
																						{
																							if ((bool)(idr_name == ( new PBString(@"INTRAYACTOPEN") )))
																							{
																								ls_result.actlist_open = ini_data;
																							}
																							else
																							{
																								if ((bool)(idr_name == ( new PBString(@"INTRAYACTSUSP") )))
																								{
																									ls_result.actlist_susp = ini_data;
																								}
																								else
																								{
																									if ((bool)(idr_name == ( new PBString(@"INTRAYREQBCLOSE") )))
																									{
																										ls_result.reqlist_close_background = ini_data;
																									}
																									else
																									{
																										if ((bool)(idr_name == ( new PBString(@"INTRAYREQBESC") )))
																										{
																											ls_result.reqlist_esc_background = ini_data;
																										}
																										else
																										{
																											if ((bool)(idr_name == ( new PBString(@"INTRAYREQBODUE") )))
																											{
																												ls_result.reqlist_odue_background = ini_data;
																											}
																											else
																											{
																												if ((bool)(idr_name == ( new PBString(@"INTRAYREQBOPEN") )))
																												{
																													ls_result.reqlist_open_background = ini_data;
																												}
																												else
																												{
																													if ((bool)(idr_name == ( new PBString(@"INTRAYREQBSUSP") )))
																													{
																														ls_result.reqlist_susp_background = ini_data;
																													}
																													else
																													{
																														if ((bool)(idr_name == ( new PBString(@"INTRAYREQCLOSE") )))
																														{
																															ls_result.reqlist_close = ini_data;
																														}
																														else
																														{
																															if ((bool)(idr_name == ( new PBString(@"INTRAYREQESC") )))
																															{
																																ls_result.reqlist_esc = ini_data;
																															}
																															else
																															{
																																if ((bool)(idr_name == ( new PBString(@"INTRAYREQODUE") )))
																																{
																																	ls_result.reqlist_odue = ini_data;
																																}
																																else
																																{
																																	if ((bool)(idr_name == ( new PBString(@"INTRAYREQOPEN") )))
																																	{
																																		ls_result.reqlist_open = ini_data;
																																	}
																																	else
																																	{
																																		if ((bool)(idr_name == ( new PBString(@"INTRAYREQSUSP") )))
																																		{
																																			ls_result.reqlist_susp = ini_data;
																																		}
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
	 		}while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != ( PBLong)( new PBInt(0) )));
	 		// Closes the cursor once the fetch loop has stopped.
	 		PBSQL.Close(PBSession.CurrentSession.rtthis, icl_availability);
			//If using DorsaRix then need to authenticate this user

	 		ls_edms_integration = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"DocMgmt"), new PBString(@"System"), new PBString(@"None"));
	 		// The document system setting defaults to "None" and is upper-cased, so any spelling
	 		// of DorsaRix turns on the extra login.
	 		if ((bool)(PBSystemFunctions.Upper(ls_edms_integration) == ( new PBString(@"DORSARIX") )))
	 		{
	 			// Only the user id is passed; the ticket and message are read from the copied
	 			// result.
	 			lst_edms = PBSystemFunctions.PBClone(c__f_rs_dorsarix_login.f_rs_dorsarix_login(user_id));
	 			edms_ticket = lst_edms.dorsarix_ticket;
	 			ls_message = lst_edms.ws_message;
	 			// A non-empty ticket gives edms_login 0. With no ticket, -1 is set only when the
	 			// upper-cased message contains the credential phrase; any other failure still
	 			// gives 0. edms_login is not set at all when DorsaRix is not in use.
	 			if ((bool)(edms_ticket != ( new PBString(@"") )))
				{
					ls_result.edms_login = (PBLong)(new PBInt(0));
				}
				else
				{
					pos_temp = PBSystemFunctions.Pos(PBSystemFunctions.Upper(
					ls_message), new PBString(@"MAKE SURE YOUR USER NAME AND PASSWORD ARE CORRECT"));
					if((bool)(pos_temp > ( PBLong)( new PBInt(0))))
					{
						ls_result.edms_login = (PBLong)(new PBInt(-1));
					} else {
						ls_result.edms_login = (PBLong)(new PBInt(0));
					}
				}
	 		}

			// Looks for "database" in the message from f_check_login, matched as written without
			// upper-casing. When it is absent, Pos gives 0 and sqlca is stopped.
			pos_temp = PBSystemFunctions.Pos(ws_message, new PBString(@"database"));
			if ((bool)(pos_temp == ( PBLong)( new PBInt(0) )))
			{
				// Stop is issued only on the success path; the failure path returns with sqlca
				// left as it was.
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// On failure only ws_status and ws_message were assigned here, and every other field keeps
		// its created value.
		return ls_result;
	}
}
