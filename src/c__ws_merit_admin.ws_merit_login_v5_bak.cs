/*
 * Checks a caller-supplied login against fixed administrator values and writes database connection
 * settings into a local INI file. It then tests the main connection and, when that works, builds
 * one large login result structure. Every query goes through the private helpers at the end, and
 * all of them run on the application's shared sqlca transaction, so sqlca.SQLCode is what the
 * caller checks after each step. When f_check_login_v5 rejects the user, failed attempts are
 * counted in sr_merit_ini; at three, the account and officer are deactivated and an administrator
 * officer is mailed. When it accepts the user, the counter is reset and the code tests the
 * property connection. It then gathers officer details, colours, ini rows, filters, roles, dozens
 * of security flags, document-management status and link definitions into the returned structure.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
	public partial class c__ws_merit_admin : PBNonVisualObject
	{
		#region Instance methods
		/// <summary>
		/// Returns a c__merit_login whose merit_db_connection_result reports the main connection
		/// test. An early exit leaves every other part of the structure at its defaults. Before
		/// anything is written to the INI file or connected, user_id and password must equal fixed
		/// literals, and server, database, db_user and db_pwd must be non-empty. ojsyntax is
		/// optional. The four prop_ arguments are looked at only once f_check_login_v5 accepts the
		/// user, and a blank one there skips the property connection without ending the call.
		/// </summary>
		[PBFunction("ws_merit_login_v5_bak", PBModifier.Public, PBFunctionType.Function)]
		public virtual c__merit_login ws_merit_login_v5_bak(PBString user_id, PBString password, PBString server, PBString database, PBString db_user, PBString db_pwd, PBString ojsyntax, PBString prop_server, PBString prop_database, PBString prop_db_user, PBString prop_db_pwd)
		{
			#region Local Variables
			PBLong ll_status = PBLong.DefaultValue;
			PBLong ll_rc = PBLong.DefaultValue;
			PBLong ll_count = PBLong.DefaultValue;
			PBLong ll_pos = PBLong.DefaultValue;
			PBLong ll_rec_count = PBLong.DefaultValue;
			// Filter numbers start at the default and keep it when no sr_user_display row of that
			// window type exists; only positive numbers go into the filter-name query.
			PBLong ll_filter_no = PBLong.DefaultValue;
			PBLong ll_act_filter_no = PBLong.DefaultValue;
			PBLong ll_req_filter_no = PBLong.DefaultValue;
			PBLong ll_edms_status = PBLong.DefaultValue;
			PBLong ll_order = PBLong.DefaultValue;
			PBLong ll_chk = PBLong.DefaultValue;
			PBInt li_theme = PBInt.DefaultValue;
			PBString ls_message = PBString.DefaultValue;
			PBString ls_reg_data = PBString.DefaultValue;
			PBString ls_inipath = PBString.DefaultValue;
			PBString ls_substring = PBString.DefaultValue;
			PBString ls_substring1 = PBString.DefaultValue;
			PBString ls_substring2 = PBString.DefaultValue;
			PBString ls_prop_topic = PBString.DefaultValue;
			PBString ls_config_topic = PBString.DefaultValue;
			PBString ls_topic = PBString.DefaultValue;
			PBString ls_responsible_code = PBString.DefaultValue;
			PBString ls_officer_code = PBString.DefaultValue;
			PBString ls_login_count = PBString.DefaultValue;
			PBString ls_count = PBString.DefaultValue;
			PBString ls_status_ind = PBString.DefaultValue;
			PBString ls_surname = PBString.DefaultValue;
			PBString ls_given_name = PBString.DefaultValue;
			PBString ls_admin_officer = PBString.DefaultValue;
			PBString ls_mail_id = PBString.DefaultValue;
			PBString ls_class = PBString.DefaultValue;
			PBString ls_code = PBString.DefaultValue;
			PBString ls_security_group = PBString.DefaultValue;
			PBString ls_available_ind = PBString.DefaultValue;
			PBString ls_alternate_officer = PBString.DefaultValue;
			PBString ls_alternate_officer_name = PBString.DefaultValue;
			PBString ls_password = PBString.DefaultValue;
			PBString ls_data_group = PBString.DefaultValue;
			PBString ls_centre_code = PBString.DefaultValue;
			PBString ls_centre_name = PBString.DefaultValue;
			PBString ls_how_received_code = PBString.DefaultValue;
			PBString ls_how_received_name = PBString.DefaultValue;
			PBString ls_start_screen = PBString.DefaultValue;
			PBString ls_initial_screen = PBString.DefaultValue;
			PBString ls_background_colour = PBString.DefaultValue;
			PBString ls_background_colour_2 = PBString.DefaultValue;
			PBString ls_role_code = PBString.DefaultValue;
			PBString ls_role_name = PBString.DefaultValue;
			PBString ls_div_name = PBString.DefaultValue;
			PBString ls_dept_name = PBString.DefaultValue;
			PBString ls_insurance_officer = PBString.DefaultValue;
			PBString ls_name_type = PBString.DefaultValue;
			PBString ls_address_type = PBString.DefaultValue;
			PBString ls_location_type = PBString.DefaultValue;
			PBString ls_map_type = PBString.DefaultValue;
			// Scratch value reused for the start-screen code, the site-colour name and the
			// document-management setting, so each use assigns it before comparing.
			PBString ls_temp_string = PBString.DefaultValue;
			PBString ls_edms_system = PBString.DefaultValue;
			PBString ls_edms_ticket = PBString.DefaultValue;
			PBString ls_edms_message = PBString.DefaultValue;
			PBString ls_docmgmt_inuse = PBString.DefaultValue;
			PBString ls_ini_group = PBString.DefaultValue;
			PBString ls_ini_name = PBString.DefaultValue;
			PBString ls_ini_data = PBString.DefaultValue;
			PBString ls_filter_type = PBString.DefaultValue;
			PBString ls_filter_nos = PBString.DefaultValue;
			PBString ls_filter_name = PBString.DefaultValue;
			// Holds the SQL text for the filter-name query, which has to be assembled at run time
			// because the IN list varies.
			PBString ls_string = PBString.DefaultValue;
			PBString ls_check = PBString.DefaultValue;
			PBString ls_new_req_order = PBString.DefaultValue;
			PBString ls_link_name = PBString.DefaultValue;
			PBString ls_numeric = PBString.DefaultValue;
			PBString ls_req_dets_bef_sum = PBString.DefaultValue;
			PBString ls_tablet_view = PBString.DefaultValue;
			PBString ls_session_timeout = PBString.DefaultValue;
			PBBoolean lb_validated = PBBoolean.DefaultValue;
			// Set true by any blank property argument; it stays false only when all four are
			// present, which is the one case where the property section is written and tested.
			PBBoolean lb_pgs = PBBoolean.DefaultValue;
			// Receives f_rs_chk_officer_availability's result; a false value forces the available
			// indicator to N.
			PBBoolean lb_not_available = PBBoolean.DefaultValue;
			PBBoolean lb_view_available = PBBoolean.DefaultValue;
			PBDateTime ldt_unavail_from = PBDateTime.DefaultValue;
			PBDateTime ldt_unavail_to = PBDateTime.DefaultValue;
			// Replaced by a clone of the first document-management login result when the
			// upper-cased DocMgmt/System setting matches; its ticket and message decide
			// edms_login.
			c__ws_result dorsarix_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
			// Overwritten by a clone of whichever availability check the second
			// document-management step runs; its status sign decides between edms_message and
			// ws_edms_system.
			c__ws_result lwsr_edms_check = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
			PBTransaction PrpTransObj = null;
			c__nvo_dorsarix linvo_dorsarix = null;
			c__nvo_trim linvo_trim = null;
			c__nvo_dataworks linvo_dataworks = null;
			c__nvo_objective linvo_objective = null;
			// The single structure returned on every path. Its nested parts are filled in stages,
			// so any stage that a branch skips leaves its fields at their defaults.
			c__merit_login lsrt_merit_login = (c__merit_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__merit_login));
			// Replaced by a clone of the f_check_login_v5 result; its validated flag picks which
			// of the two main branches runs.
			c__login_result lsrt_login_details = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			// Mail request filled only when a third failed attempt deactivates an active officer
			// and an administrator officer code exists.
			c__st_rs_req_mail lstr_rs_req_mail = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
			c__nvo_name_search luo_name_search = null;
			DBCursor lc_cursor = null;
			// Shared by every query: each helper returns the very array it was given, and the
			// caller copies each element back into its local by position, so positions must match
			// the select list.
			IPBValue[] lpb_out;
			
			#endregion
			// Creates proptransobj, whose SQLErrText is quoted in the message and log entry when
			// the property connection test fails.
			proptransobj = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
			// The name-search object supplies of_setup_propsys_connection, which is called only
			// when all four property arguments are present.
			luo_name_search = (c__nvo_name_search)base.CreateInstance(typeof(c__nvo_name_search));
			// Fixed INI path; both the main connection section and the property section are
			// written into this one file.
			ls_inipath = "c:\\visiondb.ini";
			
			// Validate information supplied.
			
			if (user_id != "administrator") 
			{
				// Each validation failure sets status -1 with a message and returns at once,
				// before anything is written to the INI file or the database.
				lsrt_merit_login.merit_db_connection_result.ws_status = (PBLong)(-1);
				lsrt_merit_login.merit_db_connection_result.ws_message = "Invalid user_id/password combination";
				return(lsrt_merit_login);
			}
			
			
			// Uses the same message as a wrong user_id, so the caller cannot tell which of the two
			// values was rejected.
			if (password != "<ADMIN_PASSWORD>") 
			{
				lsrt_merit_login.merit_db_connection_result.ws_status = (PBLong)(-1);
				lsrt_merit_login.merit_db_connection_result.ws_message = "Invalid user_id/password combination";
				return(lsrt_merit_login);
			}
			
			
			// Server and database are checked separately so the returned message names the missing
			// one.
			if (server == "") 
			{
				lsrt_merit_login.merit_db_connection_result.ws_status = (PBLong)(-1);
				lsrt_merit_login.merit_db_connection_result.ws_message = "Server name required";
				return(lsrt_merit_login);
			}
			
			
			if (database == "") 
			{
				lsrt_merit_login.merit_db_connection_result.ws_status = (PBLong)(-1);
				lsrt_merit_login.merit_db_connection_result.ws_message = "Database name required";
				return(lsrt_merit_login);
			}
			
			
			// A blank user or a blank password gives one shared message; both go into the connect
			// string built below.
			if ((db_user == "") || (db_pwd == "")) 
			{
				lsrt_merit_login.merit_db_connection_result.ws_status = (PBLong)(-1);
				lsrt_merit_login.merit_db_connection_result.ws_message = "Database user id/password required";
				return(lsrt_merit_login);
			}
			
			// Data Source
			
			ls_substring = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inipath, "Databases", "db1", "");
			// ls_substring, read just before, is the section name stored under Databases/db1, or
			// empty when that key is absent. It decides which section receives the connection
			// entries. The Encrypted flag read from that section is written back as N further
			// down.
			ls_substring1 = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inipath, ls_substring, "Encrypted", "N");
			
			// A null or empty ojsyntax falls back to PB. The value is upper-cased when it goes
			// into the connect string, so pb and PB give the same DBParm.
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ojsyntax) || ojsyntax == "") 
			{
				ojsyntax = "PB";
			}
			// Builds the DBParm for an ODBC connection through the SQL Server driver, with each
			// connection value in braces. Example: server S1, database D1, user U1 and password P1
			// give ConnectString='Server={S1};Driver={SQL Server};Network=dbmssocn;
			// Database={D1};UID={U1};PWD={P1}; ...' followed by the OJSyntax, delimiter, bind and
			// date-format options.
			ls_reg_data = "ConnectString='Server={" + server + "};Driver={SQL Server};Network=dbmssocn; Database={" + database + "};UID={" + db_user + "};PWD={" + db_pwd + "}; APP={MeritCRM}',OJSyntax='" + Sybase.PowerBuilder.PBSystemFunctions.Upper(ojsyntax) + "',Delimitidentifier='Yes',DisableBind=1,DateTime=' \\''yyyy-mm-dd hh:mm:ss.fff\\'' '";
			// When db1 is not set, the database name becomes both the db1 value and the section
			// name. Example: db1 missing and database Sales give db1=Sales and entries under
			// [Sales]. If db1 already says Main, the entries go under [Main] whatever database was
			// passed.
			if (ls_substring == "") 
			{
				ls_substring2 = database;
				ll_rc = (PBLong)Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_inipath, "Databases", "db1", database);
			}
			else 
			{
				ls_substring2 = ls_substring;
			}
			// These five entries are rewritten on every call that gets this far, and they are
			// written before the connection step is called. LogID and LogPass are blanked because
			// the user and password travel inside DBParm.
			ll_rc = (PBLong)Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_inipath, ls_substring2, "DBMS", "ODBC");
			ll_rc = (PBLong)Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_inipath, ls_substring2, "LogID", "");
			ll_rc = (PBLong)Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_inipath, ls_substring2, "LogPass", "");
			ll_rc = (PBLong)Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_inipath, ls_substring2, "DBParm", ls_reg_data);
			ll_rc = (PBLong)Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_inipath, ls_substring2, "Encrypted", "N");
			
			// Set up sql connection.
			
			ll_rc = (PBLong)c__f_setup_transaction.f_setup_transaction();
			// Any non-zero result from f_setup_transaction ends the call with status -1. The
			// detailed error text goes only to the error log, and it is taken from sqlca.
			if (ll_rc != (PBLong)0) 
			{
				lsrt_merit_login.merit_db_connection_result.ws_status = (PBLong)(-1);
				lsrt_merit_login.merit_db_connection_result.ws_message = "Database connection test failed!";
				c__f_rs_write_error_log.f_rs_write_error_log("Merit Database connection test failed: " + of_bak_sqlca().SQLErrText);
				return(lsrt_merit_login);
			}
			
			// From here on merit_db_connection_result stays at status 0 whatever happens to the
			// login. Login success or failure is reported separately through login_dets.
			lsrt_merit_login.merit_db_connection_result.ws_status = (PBLong)0;
			lsrt_merit_login.merit_db_connection_result.ws_message = "Database connection test successful!";
			// f_check_login_v5 gets the same user_id and password that already passed the fixed
			// checks; its validated flag chooses the failure branch below or the full success
			// branch.
			lsrt_login_details = (c__login_result)(object)PBSystemFunctions.PBClone(c__f_check_login_v5.f_check_login_v5(user_id, password));
			lb_validated = lsrt_login_details.validated;
			ll_status = lsrt_login_details.ws_status;
			ls_message = lsrt_login_details.ws_message;
			
			// Failure branch: the check's status and message are passed through in login_dets. The
			// attempt counter is then kept only when APPLICATION/TravellerLoginCheckLoginAttempts
			// is exactly Y, and Y is also the default when the setting is missing.
			if (lb_validated == false) 
			{
				lsrt_merit_login.login_dets.ws_status = ll_status;
				lsrt_merit_login.login_dets.ws_message = ls_message;
				lpb_out = of_bak_select(new string[]{"select responsible_code from sr_responsible where upper(user_id) = upper(", ")"},
					new IPBValue[]{user_id}, new IPBValue[]{ls_responsible_code}, PBDataType.String);
				ls_responsible_code = (PBString)lpb_out[0];
				ls_login_count = c__f_rs_get_ini_value.f_rs_get_ini_value("APPLICATION", "TravellerLoginCheckLoginAttempts", "Y");
				
				if (ls_login_count == "Y") 
				{
					// The counter row is keyed by user_id as ini_group, compared upper-cased, with
					// ini_name TRAVELLERLOGINATTEMPTS; a count of zero means no row exists yet.
					lpb_out = of_bak_select(new string[]{"select count(*) from sr_merit_ini where upper(ini_group) = upper(", ") and upper(ini_name) = 'TRAVELLERLOGINATTEMPTS'"},
						new IPBValue[]{user_id}, new IPBValue[]{ll_count}, PBDataType.Long);
					ll_count = (PBLong)lpb_out[0];
					
					if (ll_count == (PBLong)0) 
					{
						// AutoCommit is turned off so each write below is committed or rolled back
						// by hand according to SQLCode; nothing later in the method turns it back
						// on.
						of_bak_sqlca().AutoCommit = (PBBoolean)false;
						// First failure: a row with ini_data 1 is inserted, and ll_count becomes 1
						// whether the insert committed or was rolled back.
						Sybase.PowerBuilder.DB.PBSQL.Insert(of_bak_rtthis(), new DBStatement(new string[]{"insert into sr_merit_ini (ini_group, ini_name, ini_data) values (", ", 'TRAVELLERLOGINATTEMPTS', '1')"}, new IPBValue[]{user_id}),
							new IPBValue[]{user_id}, of_bak_sqlca());
						if (of_bak_sqlca().SQLCode == (PBLong)0) 
						{
							Sybase.PowerBuilder.DB.PBSQL.Commit(of_bak_rtthis(), of_bak_sqlca());
						}
						else 
						{
							Sybase.PowerBuilder.DB.PBSQL.Rollback(of_bak_rtthis(), of_bak_sqlca());
						}
						ll_count = (PBLong)1;
					}
					else 
					{
						// Later failures read the stored text, convert it, add one and write the
						// new text back. Example: stored 2 becomes 3, which reaches the lockout
						// threshold below.
						lpb_out = of_bak_select(new string[]{"select ini_data from sr_merit_ini where upper(ini_group) = upper(", ") and ini_name = 'TRAVELLERLOGINATTEMPTS'"},
							new IPBValue[]{user_id}, new IPBValue[]{ls_count}, PBDataType.String);
						ls_count = (PBString)lpb_out[0];
						ll_count = (PBLong)PBSystemFunctions.Integer(ls_count);
						ll_count++;
						ls_count = PBSystemFunctions.String(ll_count);
						of_bak_sqlca().AutoCommit = (PBBoolean)false;
						Sybase.PowerBuilder.DB.PBSQL.Update(of_bak_rtthis(), new DBStatement(new string[]{"update sr_merit_ini set ini_data = ", " where upper(ini_group) = upper(", ") and ini_name = 'TRAVELLERLOGINATTEMPTS'"}, new IPBValue[]{ls_count, user_id}),
							new IPBValue[]{ls_count, user_id}, of_bak_sqlca());
						
						if (of_bak_sqlca().SQLCode == (PBLong)0) 
						{
							Sybase.PowerBuilder.DB.PBSQL.Commit(of_bak_rtthis(), of_bak_sqlca());
						}
						else 
						{
							Sybase.PowerBuilder.DB.PBSQL.Rollback(of_bak_rtthis(), of_bak_sqlca());
						}
					}
					
					// Lockout at three or more counted failures, which marks the pb_user row with
					// active_flag I. Trace: three failed calls store 1, 2 and 3, so the third one
					// locks the account. The counter is not reset here, so every further failure
					// enters this block again.
					if (ll_count >= (PBLong)3) 
					{
						Sybase.PowerBuilder.DB.PBSQL.Update(of_bak_rtthis(), new DBStatement(new string[]{"update pb_user set active_flag = 'I' where upper(login_id) = upper(", ")"}, new IPBValue[]{user_id}),
							new IPBValue[]{user_id}, of_bak_sqlca());
						if (of_bak_sqlca().SQLCode == (PBLong)0) 
						{
							Sybase.PowerBuilder.DB.PBSQL.Commit(of_bak_rtthis(), of_bak_sqlca());
							// Re-reads the officer linked to the user, with name and status, so
							// the officer record can be deactivated and named in the notification.
							lpb_out = of_bak_select(new string[]{"select responsible_code, status_ind, surname, given_names from sr_responsible where upper(user_id) = upper(", ")"},
								new IPBValue[]{user_id}, new IPBValue[]{ls_responsible_code, ls_status_ind, ls_surname, ls_given_name},
								PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String);
							ls_responsible_code = (PBString)lpb_out[0];
							ls_status_ind = (PBString)lpb_out[1];
							ls_surname = (PBString)lpb_out[2];
							ls_given_name = (PBString)lpb_out[3];
							
							// Null name parts become empty text so the mail message below still
							// concatenates cleanly.
							if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_surname)) 
							{
								ls_surname = "";
							}
							
							if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_given_name)) 
							{
								ls_given_name = "";
							}
							
							// Only an officer whose status_ind is Y is set to terminated and
							// inactive. An officer who is already inactive gets no audit entry and
							// no mail.
							if (ls_status_ind == "Y") 
							{
								Sybase.PowerBuilder.DB.PBSQL.Update(of_bak_rtthis(), new DBStatement(new string[]{"update sr_responsible set terminate_ind = 'Y', status_ind = 'N' where responsible_code = ", " "}, new IPBValue[]{ls_responsible_code}),
									new IPBValue[]{ls_responsible_code}, of_bak_sqlca());
								if (of_bak_sqlca().SQLCode == (PBLong)0) 
								{
									Sybase.PowerBuilder.DB.PBSQL.Commit(of_bak_rtthis(), of_bak_sqlca());
									// Records the status change from Active to Inactive under
									// OFFICER/AVAILABILITY, with the officer code as the key;
									// user_id is passed by reference.
									c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "OFFICER", "AVAILABILITY", "CRMWEB LOGIN ATTEMPT", "M", ls_responsible_code, "Status: Active", "Status: Inactive due to 3 consective failed log-in attempts");
									// sr_parameters names the administrator officer who is told
									// about the lockout; a null or empty code means no mail is
									// sent.
									lpb_out = of_bak_select(new string[]{"select responsible_code from sr_parameters"},
										null, new IPBValue[]{ls_admin_officer}, PBDataType.String);
									ls_admin_officer = (PBString)lpb_out[0];
									
									if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_admin_officer) || ls_admin_officer == "")) 
									{
										lpb_out = of_bak_select(new string[]{"select mail_id from sr_responsible where responsible_code = ", " "},
											new IPBValue[]{ls_admin_officer}, new IPBValue[]{ls_mail_id}, PBDataType.String);
										ls_mail_id = (PBString)lpb_out[0];
										// The request is addressed by officer code to the
										// administrator. Its message names the locked officer and
										// lists the steps to reactivate them, and f_rs_send_mail
										// receives the whole structure.
										lstr_rs_req_mail.s_officer_id = ls_admin_officer;
										lstr_rs_req_mail.s_provider = "LOGIN ATTEMPT";
										lstr_rs_req_mail.s_message = ls_given_name + " " + ls_surname + " has 3 failed login attempts. Officer is now In-active in Merit." + "\r\n\r\nPlease open the officer summary via Administration>>Officer>>Officer Details." + "\r\nTick 'Include Inactive Officers' to find the officer. " + "\r\nOfficer Summary>>Show>>Availability>>Modify>>Available = Yes, Status = Active." + "\r\n\r\nCRM Web Login attempt will be recorded in Audit.";
										c__f_rs_send_mail.f_rs_send_mail(lstr_rs_req_mail);
									}
								}
								else 
								{
									// When the officer update fails it is rolled back, and neither
									// the audit entry nor the mail is produced.
									Sybase.PowerBuilder.DB.PBSQL.Rollback(of_bak_rtthis(), of_bak_sqlca());
								}
							}
						}
						else 
						{
							// When deactivating pb_user fails, the officer record is left
							// unchanged and no mail goes out.
							Sybase.PowerBuilder.DB.PBSQL.Rollback(of_bak_rtthis(), of_bak_sqlca());
						}
					}
				}
			}
			else 
			{
				// check the properties setting
				ls_inipath = "c:\\visiondb.ini";
				// Success branch. The trimmed sys_property letter picks the INI section for the
				// property connection. Each known letter has its own section, F and Z share one,
				// and V and W share one. Any other value, empty included, gives the section None.
				lpb_out = of_bak_select(new string[]{"select sys_property from sr_parameters"},
					null, new IPBValue[]{ls_prop_topic}, PBDataType.String);
				ls_prop_topic = (PBString)lpb_out[0];
				ls_topic = PBSystemFunctions.Trim(ls_prop_topic);
				
				if (ls_topic == "A") 
				{
					ls_config_topic = "Aquarate";
				}
				else 
				{
					if (ls_topic == "C") 
					{
						ls_config_topic = "Community";
					}
					else 
					{
						if (ls_topic == "P") 
						{
							ls_config_topic = "Proclaim";
						}
						else 
						{
							if (ls_topic == "F" || ls_topic == "Z") 
							{
								ls_config_topic = "Fujitsu";
							}
							else 
							{
								if (ls_topic == "G") 
								{
									ls_config_topic = "Prop.Gov";
								}
								else 
								{
									if (ls_topic == "S") 
									{
										ls_config_topic = "Generic";
									}
									else 
									{
										if (ls_topic == "V" || ls_topic == "W") 
										{
											ls_config_topic = "Authority";
										}
										else 
										{
											if (ls_topic == "B") 
											{
												ls_config_topic = "Pathway";
											}
											else 
											{
												if (ls_topic == "D") 
												{
													ls_config_topic = "Pathway_Oracle";
												}
												else 
												{
													if (ls_topic == "M") 
													{
														ls_config_topic = "Council Manager";
													}
													else 
													{
														if (ls_topic == "L") 
														{
															ls_config_topic = "Lynx";
														}
														else 
														{
															ls_config_topic = "None";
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
				
				// Each blank property argument sets status -1 and lb_pgs. When several are blank,
				// the later check's message overwrites the earlier one; for example, blank
				// prop_server and prop_db_pwd leave the user id/password message. None of these
				// checks return, so the login data is still gathered without a property
				// connection.
				if (prop_server == "") 
				{
					lsrt_merit_login.prop_db_connection_result.ws_status = (PBLong)(-1);
					lsrt_merit_login.prop_db_connection_result.ws_message = "Server name required";
					lb_pgs = true;
				}
				
				if (prop_database == "") 
				{
					lsrt_merit_login.prop_db_connection_result.ws_status = (PBLong)(-1);
					lsrt_merit_login.prop_db_connection_result.ws_message = "Database name required";
					lb_pgs = true;
				}
				
				if ((prop_db_user == "") || (prop_db_pwd == "")) 
				{
					lsrt_merit_login.prop_db_connection_result.ws_status = (PBLong)(-1);
					lsrt_merit_login.prop_db_connection_result.ws_message = "Database user id/password required";
					lb_pgs = true;
				}
				
				// Only when all four property values are present are the section entries written
				// and the connection tested; otherwise prop_db_connection_result keeps the -1 set
				// above.
				if (lb_pgs == false) 
				{
					// Uses the same DBParm layout as the main connection, but OJSyntax is fixed at
					// PB here, and the section written is the one chosen from sys_property.
					ls_reg_data = "ConnectString='Server={" + prop_server + "};Driver={SQL Server};Network=dbmssocn; Database={" + prop_database + "};UID={" + prop_db_user + "};PWD={" + prop_db_pwd + "}; APP={MeritCRM}',OJSyntax='PB',Delimitidentifier='Yes',DisableBind=1,DateTime=' \\''yyyy-mm-dd hh:mm:ss.fff\\'' '";
					ll_rc = (PBLong)Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_inipath, ls_config_topic, "DBMS", "ODBC");
					ll_rc = (PBLong)Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_inipath, ls_config_topic, "LogID", "");
					ll_rc = (PBLong)Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_inipath, ls_config_topic, "LogPass", "");
					ll_rc = (PBLong)Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_inipath, ls_config_topic, "DBParm", ls_reg_data);
					ll_rc = (PBLong)Sybase.PowerBuilder.Web.PBSystemFunctions.SetProfileString(ls_inipath, ls_config_topic, "Encrypted", "N");
					ll_rc = (PBLong)luo_name_search.of_setup_propsys_connection();
					// A non-zero return code is copied into ws_status unchanged. The message
					// combines proptransobj's error text with the DBParm that was written, while
					// the error log gets only the error text.
					if (ll_rc != (PBLong)0) 
					{
						lsrt_merit_login.prop_db_connection_result.ws_status = ll_rc;
						lsrt_merit_login.prop_db_connection_result.ws_message = "Property Database connection test failed: " + proptransobj.SQLErrText + " DBParm=" + ls_reg_data;
						c__f_rs_write_error_log.f_rs_write_error_log("Property Database connection failure: " + proptransobj.SQLErrText);
					}
					else 
					{
						lsrt_merit_login.prop_db_connection_result.ws_status = (PBLong)0;
						lsrt_merit_login.prop_db_connection_result.ws_message = "Property Database connection test successful!";
					}
				}
				// Opens a further transaction with the DBMS, database, server and DBParm copied
				// from sqlca. The queries below still run on sqlca, and this connection is stopped
				// and destroyed at the end of the branch.
				PrpTransObj = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
				PrpTransObj.DBMS = of_bak_sqlca().DBMS;
				PrpTransObj.Database = of_bak_sqlca().Database;
				PrpTransObj.ServerName = of_bak_sqlca().ServerName;
				PrpTransObj.DBParm = of_bak_sqlca().DBParm;
				Sybase.PowerBuilder.DB.PBSQL.Start(of_bak_rtthis(), PrpTransObj, c__traveller.GetCurrentApplication().FreeDBLibraries);
				
				// Get login check details
				
				lpb_out = of_bak_select(new string[]{"select responsible_code, surname, given_names, responsible_code, class_code, security_group, status_ind, unavail_from, unavail_to, other_officer from sr_responsible WHERE Upper(user_id) = Upper(", ")"},
					new IPBValue[]{user_id},
					new IPBValue[]{ls_responsible_code, ls_surname, ls_given_name, ls_officer_code, ls_class, ls_security_group, ls_available_ind, ldt_unavail_from, ldt_unavail_to, ls_alternate_officer},
					PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
					PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String);
				// The ten-column select fills the officer fields by position. responsible_code is
				// selected twice, so ls_responsible_code and ls_officer_code hold the same value.
				ls_responsible_code = (PBString)lpb_out[0];
				ls_surname = (PBString)lpb_out[1];
				ls_given_name = (PBString)lpb_out[2];
				ls_officer_code = (PBString)lpb_out[3];
				ls_class = (PBString)lpb_out[4];
				ls_security_group = (PBString)lpb_out[5];
				ls_available_ind = (PBString)lpb_out[6];
				ldt_unavail_from = (PBDateTime)lpb_out[7];
				ldt_unavail_to = (PBDateTime)lpb_out[8];
				ls_alternate_officer = (PBString)lpb_out[9];
				
				// Null text fields become empty strings, except available_ind, which defaults to
				// N. Later comparisons and assignments therefore see real values.
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_surname)) 
				{
					ls_surname = "";
				}
				
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_given_name)) 
				{
					ls_given_name = "";
				}
				
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_class)) 
				{
					ls_class = "";
				}
				
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_alternate_officer)) 
				{
					ls_alternate_officer = "";
				}
				
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_available_ind)) 
				{
					ls_available_ind = "N";
				}
				
				// class is kept only when its first character is an asterisk. Example: *ADMIN
				// stays as it is, while ADMIN becomes empty.
				if (ls_class != "") 
				{
					ls_code = PBSystemFunctions.Mid(ls_class, (PBLong)1, (PBLong)1);
					
					if (ls_code != "*") 
					{
						ls_class = "";
					}
				}
				
				// Security group - default initial screen
				
				lpb_out = of_bak_select(new string[]{"select password from pb_user WHERE login_id = ", " "},
					new IPBValue[]{user_id}, new IPBValue[]{ls_password}, PBDataType.String);
				// The stored password is read here, but login_dets.password is set to empty text
				// further down.
				ls_password = (PBString)lpb_out[0];
				// The data group comes from the SECURITY/DATAGRP function data for the user's
				// security group, and a null result becomes empty text.
				lpb_out = of_bak_select(new string[]{"select gen_code from sr_sys_funct_data where security_group = ", " and sys_code = 'SECURITY' and function_code = 'DATAGRP'"},
					new IPBValue[]{ls_security_group}, new IPBValue[]{ls_data_group}, PBDataType.String);
				ls_data_group = (PBString)lpb_out[0];
				
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_data_group)) 
				{
					ls_data_group = "";
				}
				// First read of sr_user_options. start_window and merit_theme are read again later
				// for officer_option_dets, where they map to different labels.
				lpb_out = of_bak_select(new string[]{"select centre_code, received_code, start_window, merit_theme from sr_user_options where user_id = ", " "},
					new IPBValue[]{user_id}, new IPBValue[]{ls_centre_code, ls_how_received_code, ls_start_screen, li_theme},
					PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int);
				ls_centre_code = (PBString)lpb_out[0];
				ls_how_received_code = (PBString)lpb_out[1];
				ls_start_screen = (PBString)lpb_out[2];
				li_theme = (PBInt)lpb_out[3];
				
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_start_screen) == true) 
				{
					ls_start_screen = "";
				}
				// This mapping uses the stored code without upper-casing and knows only A, C, W
				// and F; anything else, including empty, gives Action Intray.
				ls_temp_string = ls_start_screen;
				
				if (ls_temp_string == "A") 
				{
					ls_initial_screen = "Action Intray";
				}
				else 
				{
					if (ls_temp_string == "C") 
					{
						ls_initial_screen = "Request Intray";
					}
					else 
					{
						if (ls_temp_string == "W") 
						{
							ls_initial_screen = "New Request";
						}
						else 
						{
							if (ls_temp_string == "F") 
							{
								ls_initial_screen = "Field Task List";
							}
							else 
							{
								ls_initial_screen = "Action Intray";
							}
						}
					}
				}
				
				// Themes 1 to 4 each set two colour strings, and any other non-zero number gets
				// the same pair as theme 4. Null or 0 leaves both empty. Example: theme 2 gives
				// 204, 217, 173 and 183, 198, 145.
				if (!((Sybase.PowerBuilder.PBSystemFunctions.IsNull(li_theme) || li_theme == (PBInt)0))) 
				{
					if (li_theme == (PBInt)1) 
					{
						ls_background_colour = "221, 236, 254";
						ls_background_colour_2 = "129, 169, 226";
					}
					else 
					{
						if (li_theme == (PBInt)2) 
						{
							ls_background_colour = "204, 217, 173";
							ls_background_colour_2 = "183, 198, 145";
						}
						else 
						{
							if (li_theme == (PBInt)3) 
							{
								ls_background_colour = "196, 200, 212";
								ls_background_colour_2 = "153, 151, 181";
							}
							else 
							{
								if (li_theme == (PBInt)4) 
								{
									ls_background_colour = "255, 255, 255";
									ls_background_colour_2 = "213, 210, 202";
								}
								else 
								{
									ls_background_colour = "255, 255, 255";
									ls_background_colour_2 = "213, 210, 202";
								}
							}
						}
					}
				}
				
				// The role name lookup is limited to code_type 07 and is skipped when the security
				// group is null or empty, which leaves default_role_name unset.
				if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_security_group) || ls_security_group == "")) 
				{
					lpb_out = of_bak_select(new string[]{"select code_desc from sr_common_codes where code_code = ", " and code_type = '07'"},
						new IPBValue[]{ls_security_group}, new IPBValue[]{ls_role_name}, PBDataType.String);
					ls_role_name = (PBString)lpb_out[0];
					lsrt_merit_login.login_dets.default_role_name = ls_role_name;
				}
				// Check to see if Officer is currently away; 
				// if away then set available indicator to N.
				
				lb_not_available = c__f_rs_chk_officer_availability.f_rs_chk_officer_availability(ls_responsible_code);
				// A false result from the availability check forces the indicator to N, overriding
				// the stored status_ind; a true result keeps the stored value.
				if (lb_not_available == false) 
				{
					ls_available_ind = "N";
				}
				
				// login_dets is rebuilt field by field, which replaces the check's status and
				// message with empty text and 0 and marks it validated. Its responsible_code comes
				// from the duplicate officer column.
				lsrt_merit_login.login_dets.password = new PBString("");
				lsrt_merit_login.login_dets.surname = ls_surname;
				lsrt_merit_login.login_dets.given_name = ls_given_name;
				lsrt_merit_login.login_dets.@class = ls_class;
				lsrt_merit_login.login_dets.data_group = ls_data_group;
				lsrt_merit_login.login_dets.security_group = ls_security_group;
				lsrt_merit_login.login_dets.responsible_code = ls_officer_code;
				lsrt_merit_login.login_dets.initial_screen = ls_initial_screen;
				lsrt_merit_login.login_dets.available_ind = ls_available_ind;
				lsrt_merit_login.login_dets.avail_from = ldt_unavail_from;
				lsrt_merit_login.login_dets.avail_to = ldt_unavail_to;
				lsrt_merit_login.login_dets.alternate_officer = ls_alternate_officer;
				// The officer-name lookup runs even when the alternate officer code is empty.
				lsrt_merit_login.login_dets.alternate_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_alternate_officer);
				lsrt_merit_login.login_dets.centre_code = ls_centre_code;
				lsrt_merit_login.login_dets.how_received_code = ls_how_received_code;
				lsrt_merit_login.login_dets.background_colour = ls_background_colour;
				lsrt_merit_login.login_dets.background_colour_2 = ls_background_colour_2;
				lsrt_merit_login.login_dets.ws_message = "";
				lsrt_merit_login.login_dets.ws_status = (PBLong)0;
				lsrt_merit_login.login_dets.validated = true;
				
				// Centre and how-received names are looked up only for non-empty codes, so their
				// name fields stay unset otherwise.
				if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_centre_code) || ls_centre_code == "")) 
				{
					lpb_out = of_bak_select(new string[]{"select centre_name from sr_centre_type where centre_code = ", " "},
						new IPBValue[]{ls_centre_code}, new IPBValue[]{ls_centre_name}, PBDataType.String);
					ls_centre_name = (PBString)lpb_out[0];
					lsrt_merit_login.login_dets.centre_name = ls_centre_name;
				}
				
				if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_how_received_code) || ls_how_received_code == "")) 
				{
					lpb_out = of_bak_select(new string[]{"select received_name from sr_how_received where received_code = ", " "},
						new IPBValue[]{ls_how_received_code}, new IPBValue[]{ls_how_received_name}, PBDataType.String);
					ls_how_received_name = (PBString)lpb_out[0];
					lsrt_merit_login.login_dets.how_received_name = ls_how_received_name;
				}
				// Division and department labels come from sr_site_setup for system S; a null or
				// empty value is replaced by the fixed word.
				lpb_out = of_bak_select(new string[]{"select t_div, t_dep from sr_site_setup where system_code = 'S'"},
					null, new IPBValue[]{ls_div_name, ls_dept_name}, PBDataType.String, PBDataType.String);
				ls_div_name = (PBString)lpb_out[0];
				ls_dept_name = (PBString)lpb_out[1];
				
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_div_name) || ls_div_name == "") 
				{
					ls_div_name = "Division";
				}
				
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_dept_name) || ls_dept_name == "") 
				{
					ls_dept_name = "Department";
				}
				lsrt_merit_login.login_dets.div_name = ls_div_name;
				lsrt_merit_login.login_dets.dept_name = ls_dept_name;
				// Reads one sr_parameters row. A non-empty insurance_officer sets notify_insurance
				// to Y. A sys_property of exactly P or L, read here without trimming, turns on
				// property-number search, and property_system receives that raw value.
				lpb_out = of_bak_select(new string[]{"select insurance_officer, wb_ntype, wb_atype, wb_ltype, sys_property from sr_parameters"},
					null, new IPBValue[]{ls_insurance_officer, ls_name_type, ls_address_type, ls_location_type, ls_map_type},
					PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String);
				ls_insurance_officer = (PBString)lpb_out[0];
				ls_name_type = (PBString)lpb_out[1];
				ls_address_type = (PBString)lpb_out[2];
				ls_location_type = (PBString)lpb_out[3];
				ls_map_type = (PBString)lpb_out[4];
				
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_insurance_officer) || ls_insurance_officer == "") 
				{
					lsrt_merit_login.login_dets.notify_insurance = "N";
				}
				else 
				{
					lsrt_merit_login.login_dets.notify_insurance = "Y";
				}
				
				if (ls_map_type == "P" || ls_map_type == "L") 
				{
					lsrt_merit_login.login_dets.search_prop_no = "Y";
				}
				else 
				{
					lsrt_merit_login.login_dets.search_prop_no = "N";
				}
				lsrt_merit_login.property_system = ls_map_type;
				lsrt_merit_login.login_dets.def_name_type = ls_name_type;
				lsrt_merit_login.login_dets.def_address_type = ls_address_type;
				lsrt_merit_login.login_dets.def_location_type = ls_location_type;
				// A successful login resets the attempt counter to 0, inserting the row if needed,
				// so earlier failures stop counting toward the lockout at three.
				lpb_out = of_bak_select(new string[]{"select count(*) from sr_merit_ini where upper(ini_group) = upper(", ") and upper(ini_name) = 'TRAVELLERLOGINATTEMPTS'"},
					new IPBValue[]{user_id}, new IPBValue[]{ll_count}, PBDataType.Long);
				ll_count = (PBLong)lpb_out[0];
				of_bak_sqlca().AutoCommit = (PBBoolean)false;
				if (ll_count == (PBLong)0) 
				{
					Sybase.PowerBuilder.DB.PBSQL.Insert(of_bak_rtthis(), new DBStatement(new string[]{"insert into sr_merit_ini (ini_group, ini_name, ini_data) values (", ", 'TRAVELLERLOGINATTEMPTS', '0')"}, new IPBValue[]{user_id}),
						new IPBValue[]{user_id}, of_bak_sqlca());
					if (of_bak_sqlca().SQLCode == (PBLong)0) 
					{
						Sybase.PowerBuilder.DB.PBSQL.Commit(of_bak_rtthis(), of_bak_sqlca());
					}
					else 
					{
						Sybase.PowerBuilder.DB.PBSQL.Rollback(of_bak_rtthis(), of_bak_sqlca());
					}
				}
				else 
				{
					Sybase.PowerBuilder.DB.PBSQL.Update(of_bak_rtthis(), new DBStatement(new string[]{"update sr_merit_ini set ini_data = '0' where upper(ini_group) = upper(", ") and ini_name = 'TRAVELLERLOGINATTEMPTS'"}, new IPBValue[]{user_id}),
						new IPBValue[]{user_id}, of_bak_sqlca());
					
					if (of_bak_sqlca().SQLCode == (PBLong)0) 
					{
						Sybase.PowerBuilder.DB.PBSQL.Commit(of_bak_rtthis(), of_bak_sqlca());
					}
					else 
					{
						Sybase.PowerBuilder.DB.PBSQL.Rollback(of_bak_rtthis(), of_bak_sqlca());
					}
				}
				
				// Writes the login log entry only on this branch, after the counter reset.
				c__f_rs_write_log_entry.f_rs_write_log_entry(user_id);
				
				// Get the System wide values.
				
				lc_cursor = of_bak_open("__DBVARPrefix_c1", new string[]{"select ini_name, ini_data from sr_merit_ini where upper(ini_group) = 'SITE COLOUR'"}, null);
				// The fetch runs before any check, and the row is used only when SQLCode is 0. Any
				// other code, such as end of data, ends the loop.
				do
				{
					lpb_out = of_bak_fetch(lc_cursor, new IPBValue[]{ls_ini_name, ls_ini_data}, PBDataType.String, PBDataType.String);
					ls_ini_name = (PBString)lpb_out[0];
					ls_ini_data = (PBString)lpb_out[1];
					
					if (of_bak_sqlca().SQLCode == (PBLong)0) 
					{
						ls_temp_string = PBSystemFunctions.Upper(PBSystemFunctions.Trim(ls_ini_name));
						
						switch (ls_temp_string.Value)
						{
							case "ACTSUMBANDBCLOSE" :
								lsrt_merit_login.login_dets.actband_close = ls_ini_data;
								break;
							case "ACTSUMBANDBESC" :
								lsrt_merit_login.login_dets.actband_esc = ls_ini_data;
								break;
							case "ACTSUMBANDBODUE" :
								lsrt_merit_login.login_dets.actband_odue = ls_ini_data;
								break;
							case "ACTSUMBANDBOPEN" :
								lsrt_merit_login.login_dets.actband_open = ls_ini_data;
								break;
							case "ACTSUMBANDBSUSP" :
								lsrt_merit_login.login_dets.actband_susp = ls_ini_data;
								break;
							case "REQSUMBANDBCLOSE" :
								lsrt_merit_login.login_dets.reqband_close = ls_ini_data;
								break;
							case "REQSUMBANDBESC" :
								lsrt_merit_login.login_dets.reqband_esc = ls_ini_data;
								break;
							case "REQSUMBANDBODUE" :
								lsrt_merit_login.login_dets.reqband_odue = ls_ini_data;
								break;
							case "REQSUMBANDBOPEN" :
								lsrt_merit_login.login_dets.reqband_open = ls_ini_data;
								break;
							case "REQSUMBANDBSUSP" :
								lsrt_merit_login.login_dets.reqband_susp = ls_ini_data;
								break;
							case "INTRAYACTBCLOSE" :
								lsrt_merit_login.login_dets.actlist_close_background = ls_ini_data;
								break;
							case "INTRAYACTBESC" :
								lsrt_merit_login.login_dets.actlist_esc_background = ls_ini_data;
								break;
							case "INTRAYACTBODUE" :
								lsrt_merit_login.login_dets.actlist_odue_background = ls_ini_data;
								break;
							case "INTRAYACTBOPEN" :
								lsrt_merit_login.login_dets.actlist_open_background = ls_ini_data;
								break;
							case "INTRAYACTBSUSP" :
								lsrt_merit_login.login_dets.actlist_susp_background = ls_ini_data;
								break;
							case "INTRAYACTCLOSE" :
								lsrt_merit_login.login_dets.actlist_close = ls_ini_data;
								break;
							case "INTRAYACTESC" :
								lsrt_merit_login.login_dets.actlist_esc = ls_ini_data;
								break;
							case "INTRAYACTODUE" :
								lsrt_merit_login.login_dets.actlist_odue = ls_ini_data;
								break;
							case "INTRAYACTOPEN" :
								lsrt_merit_login.login_dets.actlist_open = ls_ini_data;
								break;
							case "INTRAYACTSUSP" :
								lsrt_merit_login.login_dets.actlist_susp = ls_ini_data;
								break;
							case "INTRAYREQBCLOSE" :
								lsrt_merit_login.login_dets.reqlist_close_background = ls_ini_data;
								break;
							case "INTRAYREQBESC" :
								lsrt_merit_login.login_dets.reqlist_esc_background = ls_ini_data;
								break;
							case "INTRAYREQBODUE" :
								lsrt_merit_login.login_dets.reqlist_odue_background = ls_ini_data;
								break;
							case "INTRAYREQBOPEN" :
								lsrt_merit_login.login_dets.reqlist_open_background = ls_ini_data;
								break;
							case "INTRAYREQBSUSP" :
								lsrt_merit_login.login_dets.reqlist_susp_background = ls_ini_data;
								break;
							case "INTRAYREQCLOSE" :
								lsrt_merit_login.login_dets.reqlist_close = ls_ini_data;
								break;
							case "INTRAYREQESC" :
								lsrt_merit_login.login_dets.reqlist_esc = ls_ini_data;
								break;
							case "INTRAYREQODUE" :
								lsrt_merit_login.login_dets.reqlist_odue = ls_ini_data;
								break;
							case "INTRAYREQOPEN" :
								lsrt_merit_login.login_dets.reqlist_open = ls_ini_data;
								break;
							case "INTRAYREQSUSP" :
								lsrt_merit_login.login_dets.reqlist_susp = ls_ini_data;
								break;
						}
					}
				} while (of_bak_sqlca().SQLCode == (PBLong)0);
				Sybase.PowerBuilder.DB.PBSQL.Close(of_bak_rtthis(), lc_cursor);
				// The first document-management step runs only when the upper-cased System setting
				// matches one system. A non-empty ticket sets edms_login to 0. Without a ticket,
				// edms_login is -1 only when the message contains the wrong-credentials phrase,
				// and 0 for any other failure.
				ls_edms_system = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt", "System", "None");
				
				if (PBSystemFunctions.Upper(ls_edms_system) == "DORSARIX") 
				{
					dorsarix_result = (c__ws_result)(object)PBSystemFunctions.PBClone(c__f_rs_dorsarix_login.f_rs_dorsarix_login(user_id));
					ls_edms_ticket = dorsarix_result.dorsarix_ticket;
					ls_edms_message = dorsarix_result.ws_message;
					
					if (ls_edms_ticket != "") 
					{
						lsrt_merit_login.login_dets.edms_login = (PBLong)0;
					}
					else 
					{
						ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_edms_message), "MAKE SURE YOUR USER NAME AND PASSWORD ARE CORRECT");
						
						if (ll_pos > (PBLong)0) 
						{
							lsrt_merit_login.login_dets.edms_login = (PBLong)(-1);
						}
						else 
						{
							lsrt_merit_login.login_dets.edms_login = (PBLong)0;
						}
					}
				}
				
				// Get the Merit ini details.
				
				ll_rec_count = (PBLong)0;
				// Copies every APPLICATION ini row into merit_ini_det in fetch order, numbering
				// from 1. ll_rec_count is reset first because later loops reuse it.
				lc_cursor = of_bak_open("__DBVARPrefix_c5", new string[]{"select ini_group, ini_name, ini_data from sr_merit_ini where upper(ini_group) = 'APPLICATION'"}, null);
				do
				{
					lpb_out = of_bak_fetch(lc_cursor, new IPBValue[]{ls_ini_group, ls_ini_name, ls_ini_data}, PBDataType.String, PBDataType.String, PBDataType.String);
					ls_ini_group = (PBString)lpb_out[0];
					ls_ini_name = (PBString)lpb_out[1];
					ls_ini_data = (PBString)lpb_out[2];
					
					if (of_bak_sqlca().SQLCode == (PBLong)0) 
					{
						ll_rec_count++;
						((c__merit_ini_details)(object)((PBArray)lsrt_merit_login.merit_ini_det)[lsrt_merit_login.merit_ini_det.Extend((int)ll_rec_count)]).ini_group = ls_ini_group;
						((c__merit_ini_details)(object)((PBArray)lsrt_merit_login.merit_ini_det)[lsrt_merit_login.merit_ini_det.Extend((int)ll_rec_count)]).ini_name = ls_ini_name;
						((c__merit_ini_details)(object)((PBArray)lsrt_merit_login.merit_ini_det)[lsrt_merit_login.merit_ini_det.Extend((int)ll_rec_count)]).ini_data = ls_ini_data;
					}
				} while (of_bak_sqlca().SQLCode == (PBLong)0);
				Sybase.PowerBuilder.DB.PBSQL.Close(of_bak_rtthis(), lc_cursor);
				
				// Get officer option and start screen details.
				
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_available_ind)) 
				{
					ls_available_ind = "N";
				}
				lsrt_merit_login.officer_option_dets.available_ind = ls_available_ind;
				lsrt_merit_login.officer_option_dets.unavailable_from = ldt_unavail_from;
				lsrt_merit_login.officer_option_dets.unavailable_to = ldt_unavail_to;
				lsrt_merit_login.officer_option_dets.alternate_officer_code = ls_alternate_officer;
				lsrt_merit_login.officer_option_dets.role_code = ls_security_group;
				// Unlike the earlier role lookup, this one does not filter on code_type, and it
				// runs even when the security group is empty.
				lpb_out = of_bak_select(new string[]{"select code_desc from sr_common_codes where code_code = ", " "},
					new IPBValue[]{ls_security_group}, new IPBValue[]{ls_role_name}, PBDataType.String);
				ls_role_name = (PBString)lpb_out[0];
				lsrt_merit_login.officer_option_dets.role_name = ls_role_name;
				ls_alternate_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_alternate_officer);
				lsrt_merit_login.officer_option_dets.alternate_officer_name = ls_alternate_officer_name;
				// Second read of start_window and theme. This mapping upper-cases the code first
				// and also knows H and B. Example: a stored w gives New Request here but Action
				// Intray in the earlier login_dets mapping.
				lpb_out = of_bak_select(new string[]{"select start_window, merit_theme from sr_user_options where user_id = ", " "},
					new IPBValue[]{user_id}, new IPBValue[]{ls_start_screen, li_theme}, PBDataType.String, PBDataType.Int);
				ls_start_screen = (PBString)lpb_out[0];
				li_theme = (PBInt)lpb_out[1];
				
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_start_screen) == true) 
				{
					ls_start_screen = "";
				}
				ls_temp_string = PBSystemFunctions.Upper(ls_start_screen);
				
				if (ls_temp_string == "A") 
				{
					ls_initial_screen = "Action Intray";
				}
				else 
				{
					if (ls_temp_string == "C") 
					{
						ls_initial_screen = "Request Intray";
					}
					else 
					{
						if (ls_temp_string == "W") 
						{
							ls_initial_screen = "New Request";
						}
						else 
						{
							if (ls_temp_string == "H") 
							{
								ls_initial_screen = "Home";
							}
							else 
							{
								if (ls_temp_string == "B") 
								{
									ls_initial_screen = "Business List";
								}
								else 
								{
									if (ls_temp_string == "F") 
									{
										ls_initial_screen = "Field Task List";
									}
									else 
									{
										ls_initial_screen = "Action Intray";
									}
								}
							}
						}
					}
				}
				lsrt_merit_login.officer_option_dets.start_screen = ls_initial_screen;
				// The code is stored as read, after null became empty text, not upper-cased.
				lsrt_merit_login.officer_option_dets.start_screen_code = ls_start_screen;
				
				// Here theme numbers map to names instead of colour strings, and null, 0 and
				// unknown numbers all give Blue. Example: 3 gives Silver.
				if (!((Sybase.PowerBuilder.PBSystemFunctions.IsNull(li_theme) || li_theme == (PBInt)0))) 
				{
					if (li_theme == (PBInt)1) 
					{
						ls_background_colour = "Blue";
					}
					else 
					{
						if (li_theme == (PBInt)2) 
						{
							ls_background_colour = "Olive";
						}
						else 
						{
							if (li_theme == (PBInt)3) 
							{
								ls_background_colour = "Silver";
							}
							else 
							{
								if (li_theme == (PBInt)4) 
								{
									ls_background_colour = "Classic";
								}
								else 
								{
									ls_background_colour = "Blue";
								}
							}
						}
					}
				}
				else 
				{
					ls_background_colour = "Blue";
				}
				lsrt_merit_login.officer_option_dets.colour_theme = ls_background_colour;
				// Reads the user's initial filter numbers for window types A and C. If several
				// rows share a type, the last one fetched wins.
				lc_cursor = of_bak_open("__DBVARPrefix_c6", new string[]{"select init_filter_no, window_type from sr_user_display where user_id = ", " and window_type in ('A','C')"}, new IPBValue[]{user_id});
				do
				{
					lpb_out = of_bak_fetch(lc_cursor, new IPBValue[]{ll_filter_no, ls_filter_type}, PBDataType.Long, PBDataType.String);
					ll_filter_no = (PBLong)lpb_out[0];
					ls_filter_type = (PBString)lpb_out[1];
					
					if (of_bak_sqlca().SQLCode == (PBLong)0) 
					{
						if (ls_filter_type == "A") 
						{
							ll_act_filter_no = ll_filter_no;
						}
						else 
						{
							if (ls_filter_type == "C") 
							{
								ll_req_filter_no = ll_filter_no;
							}
						}
					}
				} while (of_bak_sqlca().SQLCode == (PBLong)0);
				Sybase.PowerBuilder.DB.PBSQL.Close(of_bak_rtthis(), lc_cursor);
				// A type with no row leaves its filter number at the default in these fields.
				lsrt_merit_login.officer_option_dets.def_req_filter_code = ll_req_filter_no;
				lsrt_merit_login.officer_option_dets.def_act_filter_code = ll_act_filter_no;
				
				// Builds a comma list of the positive filter numbers, request first. Example:
				// request 12 and action 7 give "12, 7", and only action 7 gives "7".
				if (ll_req_filter_no > (PBLong)0) 
				{
					ls_filter_nos = PBSystemFunctions.String(ll_req_filter_no);
				}
				
				if (ll_act_filter_no > (PBLong)0) 
				{
					if (ls_filter_nos == "") 
					{
						ls_filter_nos = PBSystemFunctions.String(ll_act_filter_no);
					}
					else 
					{
						ls_filter_nos = ls_filter_nos + ", " + PBSystemFunctions.String(ll_act_filter_no);
					}
				}
				
				// The list is pasted into the SQL text, so the statement is prepared into the
				// application's sqlsa against sqlca and opened as a dynamic cursor under its own
				// name.
				ls_string = "select filter_name, filter_no from sr_filters where filter_no in (" + ls_filter_nos + ")";
				lc_cursor = new DBCursor("__DBVARPrefix_mycursor", c__traveller.GetCurrentApplication().sqlsa);
				Sybase.PowerBuilder.DB.PBSQL.Prepare(of_bak_rtthis(), c__traveller.GetCurrentApplication().sqlsa, ls_string.Value, of_bak_sqlca());
				Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(of_bak_rtthis(), lc_cursor, new DBStatement("__DBVARPrefix_mycursor"), null);
				do
				{
					lpb_out = of_bak_fetch(lc_cursor, new IPBValue[]{ls_filter_name, ll_filter_no}, PBDataType.String, PBDataType.Long);
					ls_filter_name = (PBString)lpb_out[0];
					ll_filter_no = (PBLong)lpb_out[1];
					
					if (of_bak_sqlca().SQLCode == (PBLong)0) 
					{
						// A fetched name goes to the action default when its number matches the
						// action filter, and otherwise to the request default. If both defaults
						// share one number, only the action name is set.
						if (ll_filter_no == ll_act_filter_no) 
						{
							lsrt_merit_login.officer_option_dets.def_act_filter_name = ls_filter_name;
						}
						else 
						{
							if (ll_filter_no == ll_req_filter_no) 
							{
								lsrt_merit_login.officer_option_dets.def_req_filter_name = ls_filter_name;
							}
						}
					}
				} while (of_bak_sqlca().SQLCode == (PBLong)0);
				Sybase.PowerBuilder.DB.PBSQL.Close(of_bak_rtthis(), lc_cursor);
				
				// Per-officer settings are read with the responsible code as the group, falling
				// back to N, MOBILE and 5 when missing.
				ls_req_dets_bef_sum = c__f_rs_get_ini_value.f_rs_get_ini_value(ls_responsible_code, "TRAVREQDETBEFSUM", "N");
				lsrt_merit_login.officer_option_dets.req_dets_bef_sum = ls_req_dets_bef_sum;
				ls_tablet_view = c__f_rs_get_ini_value.f_rs_get_ini_value(ls_responsible_code, "TRAVTABLETVIEW", "MOBILE");
				lsrt_merit_login.officer_option_dets.tablet_view = ls_tablet_view;
				ls_session_timeout = c__f_rs_get_ini_value.f_rs_get_ini_value(ls_responsible_code, "TRAVELLERSESSIONTIMEOUT", "5");
				lsrt_merit_login.officer_option_dets.session_timeout = ls_session_timeout;
				
				((c__screen_details)(object)((PBArray)lsrt_merit_login.screen_dets)[lsrt_merit_login.screen_dets.Extend(1)]).screen_code = "F";
				((c__screen_details)(object)((PBArray)lsrt_merit_login.screen_dets)[lsrt_merit_login.screen_dets.Extend(1)]).screen_name = "Field Task List";
				((c__screen_details)(object)((PBArray)lsrt_merit_login.screen_dets)[lsrt_merit_login.screen_dets.Extend(2)]).screen_code = "H";
				((c__screen_details)(object)((PBArray)lsrt_merit_login.screen_dets)[lsrt_merit_login.screen_dets.Extend(2)]).screen_name = "Home";
				((c__screen_details)(object)((PBArray)lsrt_merit_login.screen_dets)[lsrt_merit_login.screen_dets.Extend(3)]).screen_code = "W";
				((c__screen_details)(object)((PBArray)lsrt_merit_login.screen_dets)[lsrt_merit_login.screen_dets.Extend(3)]).screen_name = "New Request";
				((c__screen_details)(object)((PBArray)lsrt_merit_login.screen_dets)[lsrt_merit_login.screen_dets.Extend(4)]).screen_code = "C";
				((c__screen_details)(object)((PBArray)lsrt_merit_login.screen_dets)[lsrt_merit_login.screen_dets.Extend(4)]).screen_name = "Request List";
				((c__screen_details)(object)((PBArray)lsrt_merit_login.screen_dets)[lsrt_merit_login.screen_dets.Extend(5)]).screen_code = "A";
				((c__screen_details)(object)((PBArray)lsrt_merit_login.screen_dets)[lsrt_merit_login.screen_dets.Extend(5)]).screen_name = "Task List";
				
				// The fixed screen list above holds five entries in the order F, H, W, C, A.
				// ll_rec_count is then reset for the role loop, which fills merit_roles for the
				// officer in code_desc order.
				ll_rec_count = (PBLong)0;
				// The left join keeps roles that have no matching common code, and for those the
				// role name comes back null.
				lc_cursor = of_bak_open("__DBVARPrefix_c7", new string[]{"select sec_grp_code, code_desc from sr_officer_role left join sr_common_codes on sr_officer_role.sec_grp_code = sr_common_codes.code_code where officer_code = ", " order by code_desc asc"}, new IPBValue[]{ls_responsible_code});
				do
				{
					lpb_out = of_bak_fetch(lc_cursor, new IPBValue[]{ls_role_code, ls_role_name}, PBDataType.String, PBDataType.String);
					ls_role_code = (PBString)lpb_out[0];
					ls_role_name = (PBString)lpb_out[1];
					
					if (of_bak_sqlca().SQLCode == (PBLong)0) 
					{
						ll_rec_count++;
						((c__officer_role_details)(object)((PBArray)lsrt_merit_login.merit_roles)[lsrt_merit_login.merit_roles.Extend((int)ll_rec_count)]).role_code = ls_role_code;
						((c__officer_role_details)(object)((PBArray)lsrt_merit_login.merit_roles)[lsrt_merit_login.merit_roles.Extend((int)ll_rec_count)]).role_name = ls_role_name;
					}
				} while (of_bak_sqlca().SQLCode == (PBLong)0);
				Sybase.PowerBuilder.DB.PBSQL.Close(of_bak_rtthis(), lc_cursor);
				
				// Check security - Allow traveller
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "ALLOW", "ACT", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.allow_action = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.allow_action = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "ALLOW", "REQ", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.allow_request = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.allow_request = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "ALLOW", "SEARCH", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.allow_search = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.allow_search = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "ALLOW", "CPWD", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.allow_cpwd = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.allow_cpwd = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "ALLOW", "SETTINGS", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.allow_settings = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.allow_settings = "N";
				}
				// Check security - allow type checks
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "ALLOW1", "FIELD", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_field_task = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_field_task = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "ALLOW1", "RPTLIST", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_report_list = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_report_list = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "ALLOW1", "DASH", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_dash_board = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_dash_board = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "ALLOW1", "VIDEOS", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_videos = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_videos = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "ALLOW1", "BOOKING", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_bookings = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_bookings = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "ALLOW1", "SITESET", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_site_settings = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_site_settings = "N";
				}
				// The messages flag is taken from a CORRESPOND key, not a TRAVELLER one.
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("CORRESPOND", "MESSAGE", "ALLOW", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_messages = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_messages = "N";
				}
				// Check security - View action and request
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "VIEW", "ACT", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.view_action = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.view_action = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "VIEW", "REQ", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.view_request = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.view_request = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "VIEW", "NAME", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.view_name = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.view_name = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "VIEW", "ADDR", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.view_address = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.view_address = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "VIEW", "PROP", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.view_property = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.view_property = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT", "ATT", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.view_attachment = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.view_attachment = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT", "COMM", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.view_comment = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.view_comment = "N";
				}
				// Check security - MAINT create requests
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT", "NREQ", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.maint_new_request = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.maint_new_request = "N";
				}
				// Check security - MAINT complete action
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT", "CACT", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.maint_comp_action = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.maint_comp_action = "N";
				}
				// Check security - MAINT new action
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT", "NACT", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.maint_new_action = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.maint_new_action = "N";
				}
				// Check security - MAINT reassign action
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT", "RACT", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.maint_reassign_action = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.maint_reassign_action = "N";
				}
				// Check security - MAINT modify udf
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT", "UDF", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.maint_udf = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.maint_udf = "N";
				}
				// Check security - MAINT modify priority
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT", "PRIORITY", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.maint_priority = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.maint_priority = "N";
				}
				// Check security - MAINT exclude
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT", "EXCLUDE", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.maint_exclude = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.maint_exclude = "N";
				}
				// Check security - desc
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT2", "DESC", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.maint_desc = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.maint_desc = "N";
				}
				// Check security recat
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT2", "RECAT", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.maint_recat = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.maint_recat = "N";
				}
				// Check security - MAINT reopen request
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT2", "REQOPEN", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.maint_req_reopen = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.maint_req_reopen = "N";
				}
				// Check security - MAINT delete request
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT2", "REQDEL", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.maint_req_del = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.maint_req_del = "N";
				}
				// Check security - MAINT reopen action
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT2", "ACTOPEN", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.maint_act_reopen = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.maint_act_reopen = "N";
				}
				// Check security - MAINT delete action
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT2", "ACTDEL", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.maint_act_del = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.maint_act_del = "N";
				}
				// Check security - MAINT name match
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT2", "NMATCH", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.maint_name_match = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.maint_name_match = "N";
				}
				// Check security - MAINT view audit
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT3", "AUDIT", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.view_audit = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.view_audit = "N";
				}
				// Check security - MAINT add attachment
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT3", "MATT", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.maint_attachment = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.maint_attachment = "N";
				}
				// Check security - MAINT add comment
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT3", "MCOMM", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.maint_comment = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.maint_comment = "N";
				}
				// Check security - MAINT delete attachment
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT3", "DATT", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.delete_attachment = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.delete_attachment = "N";
				}
				// Check security - MAINT delete comment
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT3", "DCOMM", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.delete_comment = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.delete_comment = "N";
				}
				// Check security - MAINT modify udf
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT3", "MUDF", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.mod_udf = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.mod_udf = "N";
				}
				// Check security - REFNO
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT3", "REFNO", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_reference_no = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_reference_no = "N";
				}
				// Check security - view request show actions
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT2", "REQACT", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.view_request_show_actions = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.view_request_show_actions = "N";
				}
				// Check security - can view notifications
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT4", "NOTIFICATION", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.view_notifications = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.view_notifications = "N";
				}
				// Check security - can view documents
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT4", "DOCUMENTS", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.view_documents = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.view_documents = "N";
				}
				// Check security - hide customer details
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT4", "CUSTDETS", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.hide_customer_details = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.hide_customer_details = "N";
				}
				// Check security - Officer add request preferences
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT4", "PREFCENTRE", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.my_pref_centre = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.my_pref_centre = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT4", "PREFHOW", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.my_pref_how_received = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.my_pref_how_received = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT4", "PREFAVAIL", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.my_pref_availability = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.my_pref_availability = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT4", "SHOWCOUNT", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_count_only = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_count_only = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT4", "SHOWREQTYPE", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_request_type = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_request_type = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT4", "VIEWOFFDETS", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.view_officer_details = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.view_officer_details = "N";
				}
				// Security for Additional actions on Maintenance tab
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT5", "ADDATTACH", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.add_attach = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.add_attach = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT5", "ADDCOMMENT", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.add_comment = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.add_comment = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT5", "ADDNOTIFY", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.add_notification = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.add_notification = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT5", "MODNAME", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.modify_name = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.modify_name = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT5", "ACTSUSPEND", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.suspend_activate = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.suspend_activate = "N";
				}
				// Check security - view properties
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK3", "LINKED", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.launch_prop_sys = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.launch_prop_sys = "N";
				}
				
				// Request linking is decided by the REQDET/LINK/ADD key.
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("REQDET", "LINK", "ADD", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.request_link = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.request_link = "N";
				}
				
				// Check security Outlook version
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("OLOOK", "MTAB", "VIEW", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.outlook_merit_tab = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.outlook_merit_tab = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("OLOOK", "MTAB", "HOME", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.outlook_home = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.outlook_home = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("OLOOK", "MTAB", "NREQ", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.outlook_new_request = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.outlook_new_request = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("OLOOK", "MTAB", "REF", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.outlook_refresh = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.outlook_refresh = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("OLOOK", "MTAB", "RPTS", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.outlook_reports = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.outlook_reports = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("OLOOK", "MTAB", "CTASK", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.outlook_current_tasks = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.outlook_current_tasks = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("OLOOK", "MTAB", "CREQS", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.outlook_current_requests = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.outlook_current_requests = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("OLOOK", "MTAB", "WDONE", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.outlook_workdone_today = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.outlook_workdone_today = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("OLOOK", "MTAB", "SRCH", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.outlook_search = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.outlook_search = "N";
				}
				
				// OLOOK/OTHER2 keys cover basic and advanced search, auto poll, received and sent
				// mail, calendar and calendar map.
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("OLOOK", "OTHER2", "BSRCH", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.outlook_basic_search = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.outlook_basic_search = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("OLOOK", "OTHER2", "ASRCH", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.outlook_advanced_search = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.outlook_advanced_search = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("OLOOK", "OTHER2", "APOLL", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.outlook_auto_poll = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.outlook_auto_poll = "N";
				}

				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("OLOOK", "OTHER2", "RECV", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.outlook_emails_received = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.outlook_emails_received = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("OLOOK", "OTHER2", "SENT", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.outlook_emails_sent = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.outlook_emails_sent = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("OLOOK", "OTHER2", "CAL", ls_security_group);
				if (lb_view_available == true) {
					lsrt_merit_login.traveller_security_det.outlook_calendar = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.outlook_calendar = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("OLOOK", "OTHER2", "CMAP", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.outlook_calendar_map = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.outlook_calendar_map = "N";
				}
				// Check security - view workbench yes/no
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK1", "ICON", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.create_request = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.create_request = "N";
				}
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK2", "AFAC", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.add_facility = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.add_facility = "N";
				}
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK1", "COUNT", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.count_only = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.count_only = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK7", "COUNTMORE", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.count_more = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.count_more = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK6", "LINK", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.link_names = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.link_names = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK1", "STATS", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.other_stats = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.other_stats = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK4", "PRIORITY", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.priority = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.priority = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK3", "PROVIDER", ls_security_group);
				if (lb_view_available == true) {
					lsrt_merit_login.traveller_security_det.provider = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.provider = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK2", "QUICK", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.quick_request = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.quick_request = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK6", "REFNO", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_ref_no = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_ref_no = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK3", "REQTYPE", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_req_type = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_req_type = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK1", "SAVE", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.save_more = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.save_more = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK5", "JAWS", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.use_jaws = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.use_jaws = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK7", "NATY", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_name_type = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_name_type = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK7", "PROPNO", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_property_no = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_property_no = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK4", "WORK", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_workflow = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_workflow = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK5", "ASUM", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_address_dets = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_address_dets = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK6", "NSUM", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_name_dets = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_name_dets = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK4", "HIST", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.history = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.history = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK4", "SGIS", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_gis = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_gis = "N";
				}
				// Here a true result sets disable_edms_link to Y, so Y turns the link off, unlike
				// the show flags around it.
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK7", "EDMS", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.disable_edms_link = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.disable_edms_link = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK3", "SETTING", ls_security_group);
				if (lb_view_available == true) {
					lsrt_merit_login.traveller_security_det.show_settings = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_settings = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK2", "SCENTRE", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_centre = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_centre = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK3", "SHOW", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_how_received = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_how_received = "N";
				}
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK3", "SINPUT", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_input_date = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_input_date = "N";
				}
				// KNOWLEDGE
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK7", "SKNOW", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_knowledge = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_knowledge = "N";
				}
				// resubmit 
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("ACTWORK", "GEN", "MSUBMIT", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.allow_resubmit = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.allow_resubmit = "N";
				}
				// show businessess
				
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("TRAVELLER", "MAINT6", "SBUSINESS", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_business = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_business = "N";
				}
				
				// Allocation of intray tasks
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("ACTGEN", "WEB", "ALLOCINTRY", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.allow_allocation = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.allow_allocation = "N";
				}
				// Show additional address information on New Request screen
				lb_view_available = c__f_rs_chk_if_able.f_rs_chk_if_able("WORKBENCH", "WORK4", "ADESC", ls_security_group);
				if (lb_view_available == true) 
				{
					lsrt_merit_login.traveller_security_det.show_addr_desc = "Y";
				}
				else 
				{
					lsrt_merit_login.traveller_security_det.show_addr_desc = "N";
				}
				
				
				// New Request Defaults
				ls_new_req_order = c__f_rs_get_ini_value.f_rs_get_ini_value(user_id, "TravellerNewReqOrder", "12345");
				
				// Each of the first five characters of TravellerNewReqOrder, read per user with
				// 12345 as default, becomes one section's position. Example: 31254 gives issue 3,
				// desc 1, name/address 2, location 5 and notification 4. Only the fifth position
				// has a fallback: an empty character, as with a four-character setting, gives 5.
				for (ll_count = (PBLong)1; ll_count <= (PBLong)5; ll_count++)
				{
					ls_check = PBSystemFunctions.Mid(ls_new_req_order, ll_count, (PBLong)1);
					
					if (ll_count == (PBLong)1) 
					{
						lsrt_merit_login.screen_settings_det.request_order_issue = PBSystemFunctions.Long(ls_check);
						continue;
					}
					
					if (ll_count == (PBLong)2) 
					{
						lsrt_merit_login.screen_settings_det.request_order_desc = PBSystemFunctions.Long(ls_check);
						continue;
					}
					
					if (ll_count == (PBLong)3) 
					{
						lsrt_merit_login.screen_settings_det.request_order_name_addr = PBSystemFunctions.Long(ls_check);
						continue;
					}
					
					if (ll_count == (PBLong)4) 
					{
						lsrt_merit_login.screen_settings_det.request_order_location = PBSystemFunctions.Long(ls_check);
						continue;
					}
					
					if (ll_count == (PBLong)5) 
					{
						if (ls_check == "") 
						{
							lsrt_merit_login.screen_settings_det.request_order_notification = (PBLong)5;
						}
						else 
						{
							lsrt_merit_login.screen_settings_det.request_order_notification = PBSystemFunctions.Long(ls_check);
						}
						continue;
					}
				}
				
				
				// GET THE EDMS DETAILS
				
				ls_docmgmt_inuse = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt", "InUse", "N");
				// The second document-management step compares the System setting exactly against
				// four names and creates the matching helper. A negative status puts its message
				// in edms_message and leaves ws_edms_system unset; otherwise ws_edms_system gets
				// that system's label. Any other setting, including the default None, reports
				// integration not enabled.
				ls_edms_system = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt", "System", "None");
				ls_temp_string = ls_edms_system;
				
				if (ls_temp_string == "DorsaRix") 
				{
					linvo_dorsarix = (c__nvo_dorsarix)base.CreateInstance(typeof(c__nvo_dorsarix));
					// Only this helper's availability check is given the user_id.
					lwsr_edms_check = (c__ws_result)(object)PBSystemFunctions.PBClone(linvo_dorsarix.of_chk_available(user_id));
					ls_edms_message = lwsr_edms_check.ws_message;
					ll_edms_status = lwsr_edms_check.ws_status;
					
					if (ll_edms_status < (PBLong)0) 
					{
						lsrt_merit_login.edms_message = ls_edms_message;
					}
					else 
					{
						lsrt_merit_login.ws_edms_system = "DorsaRix";
					}
				}
				else 
				{
					if (ls_temp_string == "TrimContext6") 
					{
						linvo_trim = (c__nvo_trim)base.CreateInstance(typeof(c__nvo_trim));
						lwsr_edms_check = (c__ws_result)(object)PBSystemFunctions.PBClone(linvo_trim.of_chk_available());
						ls_edms_message = lwsr_edms_check.ws_message;
						ll_edms_status = lwsr_edms_check.ws_status;
						
						if (ll_edms_status < (PBLong)0) 
						{
							lsrt_merit_login.edms_message = ls_edms_message;
						}
						else 
						{
							lsrt_merit_login.ws_edms_system = "Trim";
						}
					}
					else 
					{
						if (ls_temp_string == "Dataworks") 
						{
							linvo_dataworks = (c__nvo_dataworks)base.CreateInstance(typeof(c__nvo_dataworks));
							lwsr_edms_check = (c__ws_result)(object)PBSystemFunctions.PBClone(linvo_dataworks.of_chk_available());
							ls_edms_message = lwsr_edms_check.ws_message;
							ll_edms_status = lwsr_edms_check.ws_status;
							
							if (ll_edms_status < (PBLong)0) 
							{
								lsrt_merit_login.edms_message = ls_edms_message;
							}
							else 
							{
								lsrt_merit_login.ws_edms_system = "Dataworks";
							}
						}
						else 
						{
							if (ls_temp_string == "Objective") 
							{
								linvo_objective = (c__nvo_objective)base.CreateInstance(typeof(c__nvo_objective));
								lwsr_edms_check = (c__ws_result)(object)PBSystemFunctions.PBClone(linvo_objective.of_chk_available());
								ls_edms_message = lwsr_edms_check.ws_message;
								ll_edms_status = lwsr_edms_check.ws_status;
								
								if (ll_edms_status < (PBLong)0) 
								{
									lsrt_merit_login.edms_message = ls_edms_message;
								}
								else 
								{
									lsrt_merit_login.ws_edms_system = "Objective";
								}
							}
							else 
							{
								lsrt_merit_login.edms_message = "Integration not enabled";
								lsrt_merit_login.ws_edms_system = "None";
							}
						}
					}
				}
				// ll_rec_count is reset again so link_det numbering starts at 1.
				ll_rec_count = (PBLong)0;
				
				lpb_out = of_bak_select(new string[]{"select count(*) from sr_backend_link"},
					null, new IPBValue[]{ll_count}, PBDataType.Long);
				ll_count = (PBLong)lpb_out[0];
				
				// Zero backend links sets an error message and leaves link_det empty. Otherwise
				// every link is copied in order_no order.
				if (ll_count == (PBLong)0) 
				{
					lsrt_merit_login.backend_link_message = "Error - No Backend Links have been setup, Please contact your System Administrator.";
				}
				else 
				{
					lc_cursor = of_bak_open("__DBVARPrefix_c20", new string[]{"SELECT order_no, link_name, numeric_ind FROM sr_backend_link order by order_no"}, null);
					do
					{
						lpb_out = of_bak_fetch(lc_cursor, new IPBValue[]{ll_order, ls_link_name, ls_numeric}, PBDataType.Long, PBDataType.String, PBDataType.String);
						ll_order = (PBLong)lpb_out[0];
						ls_link_name = (PBString)lpb_out[1];
						ls_numeric = (PBString)lpb_out[2];
						
						if (of_bak_sqlca().SQLCode == (PBLong)0) 
						{
							ll_rec_count++;
							((c__link_details)(object)((PBArray)lsrt_merit_login.link_det)[lsrt_merit_login.link_det.Extend((int)ll_rec_count)]).link_name = ls_link_name;
							
							// A numeric_ind of exactly Y marks the link NUMERIC, and any other
							// value, null included, marks it STRING.
							if (ls_numeric == "Y") 
							{
								((c__link_details)(object)((PBArray)lsrt_merit_login.link_det)[lsrt_merit_login.link_det.Extend((int)ll_rec_count)]).link_data_type = "NUMERIC";
							}
							else 
							{
								((c__link_details)(object)((PBArray)lsrt_merit_login.link_det)[lsrt_merit_login.link_det.Extend((int)ll_rec_count)]).link_data_type = "STRING";
							}
						}
					} while (of_bak_sqlca().SQLCode == (PBLong)0);
					Sybase.PowerBuilder.DB.PBSQL.Close(of_bak_rtthis(), lc_cursor);
				}
				
				// UDF presence flags: any sr_gen_udf row with class N, or with class A, turns the
				// matching flag to Y.
				lpb_out = of_bak_select(new string[]{"select count(*) from sr_gen_udf where class_code = 'N'"},
					null, new IPBValue[]{ll_chk}, PBDataType.Long);
				ll_chk = (PBLong)lpb_out[0];
				if (ll_chk == (PBLong)0) 
				{
					lsrt_merit_login.show_name_udf = "N";
				}
				else 
				{
					lsrt_merit_login.show_name_udf = "Y";
				}
				ll_chk = (PBLong)0;
				
				lpb_out = of_bak_select(new string[]{"select count(*) from sr_gen_udf where class_code = 'A'"},
					null, new IPBValue[]{ll_chk}, PBDataType.Long);
				ll_chk = (PBLong)lpb_out[0];
				if (ll_chk == (PBLong)0) 
				{
					lsrt_merit_login.show_address_udf = "N";
				}
				else 
				{
					lsrt_merit_login.show_address_udf = "Y";
				}
				// Stops the extra connection opened after the property test and destroys it; this
				// only happens on the success branch.
				Sybase.PowerBuilder.DB.PBSQL.Stop(of_bak_rtthis(), PrpTransObj);
				base.DestroyObject(PrpTransObj);
			}
			// This count runs on both branches, so a rejected login still gets show_facility_udf
			// from sqlca.
			ll_chk = (PBLong)0;
			
			lpb_out = of_bak_select(new string[]{"select count(*) from sr_gen_udf where class_code = 'F'"},
				null, new IPBValue[]{ll_chk}, PBDataType.Long);
			ll_chk = (PBLong)lpb_out[0];
			if (ll_chk == (PBLong)0) 
			{
				lsrt_merit_login.show_facility_udf = "N";
			}
			else 
			{
				lsrt_merit_login.show_facility_udf = "Y";
			}
			
			// Every path that passed the connection test reaches this return, with the content
			// depending on which branch ran.
			return(lsrt_merit_login);
		}
		
		/// <summary>
		/// Returns the current web session's runtime handle, which every PBSQL call here takes as
		/// its first argument.
		/// </summary>
		private static IntPtr of_bak_rtthis()
		{
			return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
		}
		
		/// <summary>
		/// All helpers and SQLCode checks share the application's one sqlca, so SQLCode read right
		/// after a helper reflects that helper's statement.
		/// </summary>
		private static PBTransaction of_bak_sqlca()
		{
			return c__traveller.GetCurrentApplication().sqlca;
		}
		
		/// <summary>
		/// Runs a singleton select with one DBOutputVarInfo per output slot, writes the results
		/// into aa_out and returns that same array to be read by position. Each call here passes
		/// one more SQL fragment than arguments, with the arguments falling between fragments;
		/// aa_args is null for fixed SQL. aa_types needs one type per output, in select-list order.
		/// </summary>
		private static IPBValue[] of_bak_select(string[] as_sql, IPBValue[] aa_args, IPBValue[] aa_out, params PBDataType[] aa_types)
		{
			DBOutputVarInfo[] la_info = new DBOutputVarInfo[aa_out.Length];
			for (int li_idx = 0; li_idx < la_info.Length; li_idx++)
			{
				la_info[li_idx] = new DBOutputVarInfo(false);
			}
			DBStatement lst_select = new DBStatement(new DBStatement(as_sql, aa_args), la_info);
			Sybase.PowerBuilder.DB.PBSQL.Select(of_bak_rtthis(), lst_select, aa_args, aa_out, aa_types, of_bak_sqlca());
			return aa_out;
		}
		
		/// <summary>
		/// Builds a named cursor on sqlca from fragments and arguments and opens it. The caller
		/// fetches until SQLCode is non-zero and then closes it; each cursor in the method uses its
		/// own name.
		/// </summary>
		private static DBCursor of_bak_open(string as_name, string[] as_sql, IPBValue[] aa_args)
		{
			DBCursor lc_cursor = new DBCursor(as_name, as_sql, aa_args, of_bak_sqlca());
			Sybase.PowerBuilder.DB.PBSQL.Open(of_bak_rtthis(), lc_cursor);
			return lc_cursor;
		}
		
		/// <summary>
		/// Fetches the next row into aa_out and returns that array. The caller must check
		/// sqlca.SQLCode, since only 0 means a row was read.
		/// </summary>
		private static IPBValue[] of_bak_fetch(DBCursor ac_cursor, IPBValue[] aa_out, params PBDataType[] aa_types)
		{
			DBOutputVarInfo[] la_info = new DBOutputVarInfo[aa_out.Length];
			for (int li_idx = 0; li_idx < la_info.Length; li_idx++)
			{
				la_info[li_idx] = new DBOutputVarInfo(false);
			}
			Sybase.PowerBuilder.DB.PBSQL.Fetch(of_bak_rtthis(), ac_cursor, new DBStatement(la_info, DBFetchDirection.Next), aa_types, aa_out);
			return aa_out;
		}
		#endregion
	}
