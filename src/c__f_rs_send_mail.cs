/*
 * Sends one notification email, described by a request structure, through an OLE mail component
 * over SMTP, and reports problems by writing to the error log rather than raising them. The
 * subroutine first works out the sender address: an INI value if one is set, otherwise the mail id
 * of the responsible code stored in the parameters table. It then reads the site setup row for the
 * system type and looks up the recipient in either the officer table or the provider table. Next
 * it reads the SMTP profile, connects the COM object and sets host, port and optional
 * authentication from INI settings. Finally it fills in sender, recipient, subject and body and
 * calls send. Every database read goes through the current application's shared transaction
 * object.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_send_mail", Sybase.PowerBuilder.PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_send_mail : PBFunction_Object {

	[PBFunction("f_rs_send_mail", PBModifier.Public, PBFunctionType.Subroutine)]
	public static void f_rs_send_mail(c__st_rs_req_mail a_req_mail) {

		PBLong ll_req_id = PBLong.DefaultValue;
		PBLong i_ole_status = PBLong.DefaultValue;
		PBLong ll_act_id = PBLong.DefaultValue;
		PBLong li_segment = PBLong.DefaultValue;
		PBString ls_officer_id = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_mail_id = PBString.DefaultValue;
		PBString ls_smtp_url_name = PBString.DefaultValue;
		PBString ls_from_address = PBString.DefaultValue;
		PBString ls_profile_name = PBString.DefaultValue;
		PBString ls_profile_password = PBString.DefaultValue;
		PBString ls_reason = PBString.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_attachment = PBString.DefaultValue;
		PBString ls_mail_port = PBString.DefaultValue;
		PBString ls_header = PBString.DefaultValue;
		PBString ls_footer = PBString.DefaultValue;
		PBString ls_provider_no = PBString.DefaultValue;
		PBString ls_fax_no = PBString.DefaultValue;
		PBString ls_body_text = PBString.DefaultValue;
		PBString ls_interface_type = PBString.DefaultValue;
		PBString ls_hospital = PBString.DefaultValue;
		PBString ls_institution = PBString.DefaultValue;
		PBString ls_body = PBString.DefaultValue;
		PBString ls_numurl = PBString.DefaultValue;
		PBString ls_userpassword = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBUnboundedStringArray lnv_attachment_list = new PBUnboundedStringArray();
		PBString ls_sender_code = PBString.DefaultValue;
		PBString ls_log_file = PBString.DefaultValue;
		PBString ls_resp_email = PBString.DefaultValue;
		PBString ls_error = PBString.DefaultValue;
		PBString ls_user_id = PBString.DefaultValue;
		PBString ls_authentication = PBString.DefaultValue;
		PBBoolean lb_errored = PBBoolean.DefaultValue;
		PBBoolean lb_use_smtp_server = PBBoolean.DefaultValue;
		PBBoolean lb_ssl = PBBoolean.DefaultValue;
		PBBoolean lb_use_gmail = PBBoolean.DefaultValue;
		PBOleObject myMail = null;
		PBRuntimeError OLERunTimeError = null;
		PBOLERuntimeError OLERunTimeError1 = null;
		PBException ll_exception = null;
		IPBValue[] lv_values = null;

		// Copies the incoming structure fields into locals so the rest of the routine works only
		// on its own copies.
		ll_req_id = a_req_mail.s_req_id;
		ll_act_id = a_req_mail.s_act_id;
		ls_officer_id = a_req_mail.s_officer_id;
		ls_reason = a_req_mail.s_reason;
		ls_message = a_req_mail.s_message;
		ls_provider_no = a_req_mail.s_provider;
		ls_sender_code = a_req_mail.s_sender_code;

		// Log file definition for logging bounced emails.

		ls_log_file = new PBString(@"c:\OfficerNotification.log");

		// Check if all the incoming parameters are not null
		if ((bool) PBSystemFunctions.IsNull((PBAny) ls_reason)) {
			// PowerBuilder turns a whole concatenation into null if any operand is null, so a null
			// reason would make the subject built later null; an empty string avoids that.
			ls_reason = "";
		}

		// Assigns and tests in one step. A non-empty INI value is used as the sender address as it
		// stands, and the database is queried only when the setting is missing or empty.
		if ((bool) ((ls_from_address = c__f_rs_get_ini_value.f_rs_get_ini_value("Application", "NotifyOfficerSystemFromEmail", "")) == "")) {

			lv_values = new IPBValue[] {ls_responsible_code};
			// Has no WHERE clause, so it relies on the parameters table giving back a single row
			// for the responsible code.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
						"select responsible_code "+
							"    from sr_parameters "}, null), new DBOutputVarInfo[] {
						new DBOutputVarInfo( /*BindMode=*/false) 
										}), null, lv_values
				, new PBDataType[] {PBDataType.String}
				, c__traveller.GetCurrentApplication().sqlca);
			// The select writes its results into the value array, so each output has to be copied
			// back by position, in the same order as the selected columns.
			ls_responsible_code = (PBString) lv_values[0];

			// The second lookup runs only when a responsible code was found. If it is null or
			// empty, the sender address stays as the empty INI value.
			if (!(bool) (PBSystemFunctions.IsNull((PBAny) ls_responsible_code) | ls_responsible_code == "") ) {

				lv_values = new IPBValue[] {ls_from_address};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
							"select mail_id "+
								"    from sr_responsible "+
								"   where responsible_code = ", 
								" "}, new IPBValue[] {ls_responsible_code}), new DBOutputVarInfo[] {
							new DBOutputVarInfo( /*BindMode=*/false) 
											}), new IPBValue[] {ls_responsible_code}, lv_values
					, new PBDataType[] {PBDataType.String}
					, c__traveller.GetCurrentApplication().sqlca);
				ls_from_address = (PBString) lv_values[0];
				}
			}

		// The system type, which defaults to "S", picks which site setup row the next query reads.
		ls_interface_type = c__f_rs_get_ini_value.f_rs_get_ini_value("APPLICATION", "SYSTEMTYPE", "S");

		ls_smtp_url_name = c__f_rs_get_ini_value.f_rs_get_ini_value("Escalation Engine", "UseSMTPServer", "");
		// Any non-empty server name switches on the override that later replaces the profile name
		// from the database as the SMTP host.
		if ((bool) (ls_smtp_url_name != "") ) {
			lb_use_smtp_server = true;
		}
		else {
			lb_use_smtp_server = false;
		}

		lv_values = new IPBValue[] {ls_header, ls_footer, ls_institution, ls_hospital, ls_numurl};
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
					"select t_request_id, "+
						"       t_officer, "+
						"       t_entity, "+
						"       t_provider, "+
						"       t_req_id "+
						"    from sr_site_setup "+
						"   where system_code = ", 
						" "}, new IPBValue[] {ls_interface_type}), new DBOutputVarInfo[] {
					new DBOutputVarInfo( /*BindMode=*/false) ,
					new DBOutputVarInfo( /*BindMode=*/false) ,
					new DBOutputVarInfo( /*BindMode=*/false) ,
					new DBOutputVarInfo( /*BindMode=*/false) ,
					new DBOutputVarInfo( /*BindMode=*/false) 
									}), new IPBValue[] {ls_interface_type}
			, lv_values
			, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}
			, c__traveller.GetCurrentApplication().sqlca);
		ls_header = (PBString) lv_values[0];
		ls_footer = (PBString) lv_values[1];
		ls_institution = (PBString) lv_values[2];
		ls_hospital = (PBString) lv_values[3];
		ls_numurl = (PBString) lv_values[4];

		// Determine whether or not the notification is an Failed Login Attempt Notification.

		if ((bool) (ls_provider_no == "LOGIN ATTEMPT") ) {
			lb_errored = true;
		}
		else {
			lb_errored = false;
		}

		ls_body_text = ls_message;

		//Determine where the email to be sent to.

		ls_fax_no = "L";

		//LOCAL EMAIL
		if ((bool) (ls_officer_id != "") ) {

			// An officer id takes priority over a provider number; the provider table is consulted
			// only when the officer id is empty.
			lv_values = new IPBValue[] {ls_surname, ls_given_names, ls_mail_id};
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
						"select surname, "+
							"       given_names, "+
							"       mail_id "+
							"    from sr_responsible "+
							"   where responsible_code = ", 
							" "}, new IPBValue[] {ls_officer_id}), new DBOutputVarInfo[] {
						new DBOutputVarInfo( /*BindMode=*/false) ,
						new DBOutputVarInfo( /*BindMode=*/false) ,
						new DBOutputVarInfo( /*BindMode=*/false) 
										}), new IPBValue[] {ls_officer_id}
				, lv_values
				, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}
				, c__traveller.GetCurrentApplication().sqlca);
			ls_surname = (PBString) lv_values[0];
			ls_given_names = (PBString) lv_values[1];
			ls_mail_id = (PBString) lv_values[2];

			// SQLCode is non-zero both when no row matches (100) and on a database error (-1), so
			// an unknown officer and a failed query both end here, before any mail object is
			// created.
			if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) 0) ) {
				ls_error = "Mail Send Error" + "\r\n" + "The requested e-mail cannot be sent as the system was unable to retrieve the " + "e-mail details for the specified officer.";
				c__f_rs_write_error_log.f_rs_write_error_log(ls_error);

				return;
			}
		}
		//LOCAL EMAIL-WITH PROVIDER.
		else if ((bool) (ls_provider_no != "") ) {

			// The provider name is read into the surname variable and the provider's email address
			// into the mail id, so the recipient call further down serves both branches without
			// change.
			lv_values = new IPBValue[] {ls_surname, ls_mail_id};
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
						"select provider_name, "+
							"       email_address "+
							"    from sr_providers "+
							"   where provider_no = ", 
							" "}, new IPBValue[] {ls_provider_no}), new DBOutputVarInfo[] {
						new DBOutputVarInfo( /*BindMode=*/false) ,
						new DBOutputVarInfo( /*BindMode=*/false) 
										}), new IPBValue[] {ls_provider_no}
				, lv_values
				, new PBDataType[] {PBDataType.String, PBDataType.String}
				, c__traveller.GetCurrentApplication().sqlca);
			ls_surname = (PBString) lv_values[0];
			ls_mail_id = (PBString) lv_values[1];

			// Unlike the officer branch, a failed provider lookup is logged but does not return,
			// so processing carries on with whatever values the select left behind.
			if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) 0) ) {
				ls_error = "Mail Send Error" + "\r\n" + "The requested e-mail cannot be sent as the system was unable to retrieve " + "e-mail details for the specified provider.";
				c__f_rs_write_error_log.f_rs_write_error_log(ls_error);
			}

		}
		else {
			// Reached when both the officer id and the provider number are empty; there is no
			// recipient to look up, so the routine stops.
			ls_error = "Mail Send Error" + "\r\n" + "The requested e-mail cannot be sent as the system was unable to retrieve the " + "e-mail details for the specified officer.";
			c__f_rs_write_error_log.f_rs_write_error_log(ls_error);

			return;
		}

		if ((bool) PBSystemFunctions.IsNull((PBAny) ls_body_text)) {
			// Same null guard as for the reason; the body text is handed to the mail object
			// unchanged apart from this.
			ls_body_text = "";
		}

		//Get the SMTP server details
		if ((bool) (ls_fax_no == "L")) {

			// Because the delivery mode is set to the local value just before the recipient
			// lookup, this block runs on every path that got past that lookup.
			lv_values = new IPBValue[] {ls_profile_name, ls_profile_password};
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
						"select profile_name, "+
							"       profile_password "+
							"    from sr_parameters "}, null), new DBOutputVarInfo[] {
						new DBOutputVarInfo( /*BindMode=*/false) ,
						new DBOutputVarInfo( /*BindMode=*/false) 
										}), null
				, lv_values
				, new PBDataType[] {PBDataType.String, PBDataType.String}
				, c__traveller.GetCurrentApplication().sqlca);
			ls_profile_name = (PBString) lv_values[0];
			ls_profile_password = (PBString) lv_values[1];

			if ((bool) lb_use_smtp_server) {
				// When the override is active, the INI server name replaces the profile name but
				// the profile password from the same row is kept, and it is used below for non-TLS
				// authentication.
				ls_profile_name = ls_smtp_url_name;
			}

			//Instantiate mail object
			myMail = (PBOleObject) ((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(PBOleObject));
			// connectToNewObject returns 0 on success and a negative code on failure; on failure
			// the error is logged and the mail steps are skipped.
			i_ole_status = (PBLong) myMail.connectToNewObject("Persits.MailSender");

			//Check object instantiation is successful
			if ((bool) (i_ole_status != (PBLong) 0) ) {
				ls_error = "Error" + "\r\n" + "Could not create mail object";
				c__f_rs_write_error_log.f_rs_write_error_log(ls_error);
			}
			else {
				// The host must be known before anything is sent; the object is disconnected
				// before returning so the COM connection is released.
				if ((bool) (PBSystemFunctions.IsNull((PBAny) ls_profile_name) | ls_profile_name == "") ) {
					ls_error = "Mail Send Error" + "\r\n" + "The requested e-mail cannot be sent as no valid SMTP server" + "is setup within the system - Please contact your system administrator!";
					c__f_rs_write_error_log.f_rs_write_error_log(ls_error);
					myMail.disconnectObject();

					return;
				}

				ls_authentication = c__f_rs_get_ini_value.f_rs_get_ini_value("application", "SMTPAuth", "N");
				// Three cases. "TLS" in any letter case turns on TLS and sets authentication to
				// "Y" with credentials from the INI file. An exact "Y" authenticates with a fixed
				// user name and the database profile password. Any other value, including the
				// default "N", skips authentication.
				if ((bool) (PBSystemFunctions.Upper(ls_authentication) == "TLS") ) {
					lb_ssl = true;
					ls_authentication = "Y";
					ls_user_id = c__f_rs_get_ini_value.f_rs_get_ini_value("Application", "ASPEmailSMTPUser", "");
					ls_userpassword = c__f_rs_get_ini_value.f_rs_get_ini_value("Application", "ASPEmailMTPPassword", "");
				}
				else {
					lb_ssl = false;
					if ((bool) (ls_authentication == "Y") ) {
						ls_user_id = "MeritCRM";
						ls_userpassword = ls_profile_password;
					}
				}

				// Calls the component's reset method before any property is set, then sets the
				// host to the resolved profile or server name.
				myMail.__invoke_method("reset", new PBUInt((ushort) 0), new PBUnboundedAnyArray(new PBAny[] {}), PBBoolean.True);
				myMail["host"] = (PBAny) ls_profile_name;
				ls_mail_port = c__f_rs_get_ini_value.f_rs_get_ini_value("Application", "ASPEMailSMTPPort", "25");

				// The port is set only when the INI value is numeric and differs from "25". For
				// example, "587" gives port 587, while "abc" or "25" leave the component's own
				// port setting in place.
				if ((bool) (PBSystemFunctions.IsNumber(ls_mail_port) & ls_mail_port != "25") ) {
					myMail["port"] = (PBAny) PBSystemFunctions.Long((PBAny) ls_mail_port);
				}

				lv_values = new IPBValue[] {ls_resp_email};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
							"select mail_id "+
								"    from sr_responsible "+
								"   where responsible_code = ", 
								" "}, new IPBValue[] {ls_sender_code}), new DBOutputVarInfo[] {
							new DBOutputVarInfo( /*BindMode=*/false) 
											}), new IPBValue[] {ls_sender_code}
					, lv_values
					, new PBDataType[] {PBDataType.String}
					, c__traveller.GetCurrentApplication().sqlca);
				ls_resp_email = (PBString) lv_values[0];

				//SMTP Authentication
				if ((bool) (ls_authentication == "Y") ) {
					// The inner handlers turn .NET exceptions into PowerBuilder runtime errors,
					// and the outer handler catches those. A failure while setting credentials is
					// logged and ends the routine.
					try {
						try {
							myMail["username"] = (PBAny) ls_user_id;
							myMail["password"] = (PBAny) ls_userpassword;

							if ((bool) (lb_ssl == new PBBoolean(true)) ) {
								myMail["tls"] = (PBAny) new PBBoolean(true);
							}
						}
						catch (System.DivideByZeroException) {
							PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero);
							throw;
						}
						catch (System.NullReferenceException) {
							PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference);
							throw;
						}
						catch (System.IndexOutOfRangeException) {
							PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
							throw;
						}
					}
					catch (PBRuntimeErrorE pBRuntimeErrorE) {
						OLERunTimeError = pBRuntimeErrorE.E;
						ls_error = new PBString("Mail Error - Unable to Send mail") + new PBString("\r\n") + OLERunTimeError.GetMessage() + new PBString("\r\nSMTP Email Authentication is enabled in Merit but the current interface to SMTP ") + new PBString(" doesnt support SMTP Authentication, contact your system administrator.");
						c__f_rs_write_error_log.f_rs_write_error_log(ls_error);

						return;
					}
				}

				// Sender address and display name are set in every case. The recipient is added
				// through a single addaddress call with just the mail id.
				myMail["from"] = (PBAny) ls_from_address;
				myMail["fromname"] = (PBAny) new PBString("Merit CRM");
				myMail.__invoke_method("addaddress", new PBUInt((ushort) 1), new PBUnboundedAnyArray(new PBAny[] {(PBAny) ls_mail_id}), PBBoolean.True);

				//Failed Logins - check here that the request ID is 0 and the type of notification has actually flagged a failed login this
				//is so no other notifications add a subject that confuses the employee.
				if ((bool) (ll_req_id == (PBLong) 0 & ls_provider_no == "LOGIN ATTEMPT") ) {
					myMail["subject"] = (PBAny) new PBString("Merit Notification Failed Login Attempt");
				}
				else {
					myMail["subject"] = (PBAny) (new PBString("Merit Notification (") + PBSystemFunctions.String((PBAny) ll_req_id) + new PBString(")") + new PBString(" ") + ls_reason);
				}

				ls_body = ls_body_text;
				myMail["body"] = (PBAny) ls_body;

				//Loop through the attachments and add them one at a time waiting for each one to attach
				//otherwise mail has a shouty fit
				if ((bool) (PBSystemFunctions.UpperBound((PBAny) lnv_attachment_list) > (PBLong) 0) ) {

					for (li_segment = (PBLong) 1; (bool) (li_segment <= PBSystemFunctions.UpperBound((PBAny) lnv_attachment_list)); li_segment += (PBLong) 1) {
						ls_attachment = (PBString)(((PBArray) lnv_attachment_list))[li_segment];
						myMail.__invoke_method("addattachment", new PBUInt((ushort) 1), new PBUnboundedAnyArray(new PBAny[] {(PBAny) ls_attachment}), PBBoolean.True);
					}
				}

				//SendMail
				try {
					try {
						// Sending is the only step whose OLE and general exceptions are caught
						// without returning, so the disconnect after it still runs once either
						// handler has set the error text.
						myMail.__invoke_method("send", new PBUInt((ushort) 0), new PBUnboundedAnyArray(new PBAny[] {}), PBBoolean.True);
					}
					catch (System.DivideByZeroException) {
						PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero);
						throw;
					}
					catch (System.NullReferenceException) {
						PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference);
						throw;
					}
					catch (System.IndexOutOfRangeException) {
						PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
						throw;
					}
				}
				catch (PBOLERuntimeErrorE pBOLERuntimeErrorE) {
					OLERunTimeError1 = pBOLERuntimeErrorE.E;

					ls_error = "Mail Error" + "\r\n + " + "There is a problem with your mail settings. Please contact your systems administrator." + "\r\nAny email notifications associated with request have not been set.";
				}
				catch (PBExceptionE pBExceptionE) {
					ll_exception = pBExceptionE.E;

					ls_error = "Mail Error" + "\r\n + " + "There is a problem with your mail settings. Please contact your systems administrator." + "\r\nAny email notifications associated with request have not been set.";
				}
				myMail.disconnectObject();

				// The error text is logged only when it is non-empty, so a send with no exception
				// writes nothing here.
				if ((bool) (ls_error != "") ) {
					c__f_rs_write_error_log.f_rs_write_error_log(ls_error);
				}
			}

			if ((bool) (lb_use_gmail == new PBBoolean(true)) ) {
				Sybase.PowerBuilder.Web.PBSystemFunctions.FileDelete(ls_attachment);
			}
		}

	}

	public c__f_rs_send_mail() {
	}

}
