/*
 * Checks the caller's login and then queues ad hoc notifications to the customers linked to a
 * service request. It reads the request's responsible code and notify-customer flag. Only when
 * that flag is Y does it collect the request's name ids through a cursor. For each name and each
 * entry of the parallel input arrays, it writes an sr_notify_engine row and a matching
 * sr_timer_tasks row that schedules the send at the entry's date and time. Failures are gathered
 * into a single message on the returned result instead of stopping the run.
 */
using System;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("ws_merit_request", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Entry point taking four parallel arrays indexed by the same counter; the entry count comes
	/// from notify_text alone, so sent_datetime, email_subject and notify_type each need at least
	/// that many elements. On a failed login the result carries the login status and message;
	/// otherwise ws_message is set only when at least one insert failed.
	/// </summary>
	[PBFunctionAttribute("ws_add_adhoc_cust_notify", PBModifier.None, PBFunctionType.Function)]
	public virtual c__ws_result ws_add_adhoc_cust_notify(PBString user_id, PBString password, PBLong request_id, [PBArrayAttribute(typeof(PBString))] PBUnboundedStringArray sent_datetime, [PBArrayAttribute(typeof(PBString))] PBUnboundedStringArray notify_text, [PBArrayAttribute(typeof(PBString))] PBUnboundedStringArray email_subject, [PBArrayAttribute(typeof(PBString))] PBUnboundedStringArray notify_type)
	{
		PBLong v_notify_id = PBLong.DefaultValue;
		PBLong ll_counter = PBLong.DefaultValue;
		PBLong ll_cust_cntr = PBLong.DefaultValue;
		PBLong v_name_id = PBLong.DefaultValue;
		PBUnboundedLongArray la_names = new PBUnboundedLongArray();
		PBLong ll_pos = PBLong.DefaultValue;
		PBLong ll_ret_count = PBLong.DefaultValue;

		PBString ls_responsible = PBString.DefaultValue;
		PBString ls_notify_cust = PBString.DefaultValue;
		PBString ls_notify_text = PBString.DefaultValue;
		PBString ls_notify_subject = PBString.DefaultValue;
		PBString ls_notify_type = PBString.DefaultValue;
		PBString ls_notify_company = PBString.DefaultValue;
		PBString ls_mobile = PBString.DefaultValue;
		PBString ls_email = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_replyto = PBString.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_sql_error = PBString.DefaultValue;
		PBString ls_return = PBString.DefaultValue;
		PBString ls_mail_id = PBString.DefaultValue;

		PBBoolean lbn_validated = PBBoolean.DefaultValue;
		PBDateTime ldt_sent_datetime = PBDateTime.DefaultValue;
		PBDateTime ldt_sent_date = PBDateTime.DefaultValue;
		PBTransaction v_sql_transaction = null;

		c__ws_result v_result = (c__ws_result)CreateInstance(typeof(c__ws_result));
		c__login_result v_vuelogin = (c__login_result)CreateInstance(typeof(c__login_result));
		DBCursor cr_cust = null;

		// The login result is cloned, and its validated flag, status and message drive the early
		// exit below; the message is also checked for "database" at the end.
		v_vuelogin = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

		lbn_validated = v_vuelogin.validated;
		ll_ret_count = v_vuelogin.ws_status;
		ls_message = v_vuelogin.ws_message;

		// A rejected login skips all database work and returns the login status and message
		// unchanged.
		if( ((bool) (lbn_validated == (PBBoolean) false )) )
		{
			v_result.ws_status = ll_ret_count;
			v_result.ws_message = ls_message;

		}
		else
		{

			/*  Make sure a database connection exists and is still there */

			v_sql_transaction = (PBTransaction)CreateInstance(typeof(PBTransaction));
			// Connection settings are copied from the application's sqlca into a new transaction,
			// which is connected next; the queries and inserts below are issued against sqlca, and
			// this transaction is stopped at the end.
			v_sql_transaction.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			v_sql_transaction.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			v_sql_transaction.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			v_sql_transaction.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;

			PBSQL.Start(PBSession.CurrentSession.rtthis, v_sql_transaction, c__traveller.GetCurrentApplication().FreeDBLibraries);


			IPBValue[] lvarg_values_ = new IPBValue[]{ls_responsible, ls_notify_cust};

			// responsible_code later fills event_officer on every notification row;
			// notify_cust_ind gates whether anything is queued at all.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select responsible_code,notify_cust_ind " + "    from sr_requests " + "   where request_id = ", @" "}, new IPBValue[]{request_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{request_id}, lvarg_values_, new PBDataType[]{PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);

			ls_responsible = (PBString)lvarg_values_[0];
			ls_notify_cust = (PBString)lvarg_values_[1];
			// The flag is compared case-insensitively; any value other than Y skips straight to
			// the cleanup, leaving ws_message as created.
			if( ((bool) (PBSystemFunctions.Upper(ls_notify_cust) == (PBString) "Y" )) )
			{
				// The reply-to address comes from the Application/NotifyCustomerFromEmail setting
				// with an empty default; when it is empty, the mail_id of the sr_responsible row
				// whose user_id matches the caller, compared case-insensitively, is used instead.
				ls_replyto = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("NotifyCustomerFromEmail"), new PBString(""));

				if( ((bool) (ls_replyto == (PBString) "" )) )
				{

					IPBValue[] lvarg_values__1 = new IPBValue[]{ls_mail_id};

					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select mail_id " + "    from sr_responsible " + "   where upper (user_id)= upper (", ")"}, new IPBValue[]{user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{user_id}, lvarg_values__1, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ls_mail_id = (PBString)lvarg_values__1[0];

					ls_replyto = ls_mail_id;
				}
				ls_return = "";

				// Cursor over every name id attached to the request; the ids are buffered into
				// la_names so the cursor is closed before the per-name queries run.
				cr_cust = new DBCursor("__DBVARPrefix_c1", new string[]{"select name_id from sr_req_names where request_id = ", " "}, new IPBValue[]{request_id}, c__traveller.GetCurrentApplication().sqlca);
				if( ((cr_cust == null)) )
				{
					cr_cust = new DBCursor("__DBVARPrefix_c1", new string[]{"select name_id from sr_req_names where request_id = ", " "}, new IPBValue[]{request_id}, c__traveller.GetCurrentApplication().sqlca);

				}

				PBSQL.Open(PBSession.CurrentSession.rtthis, cr_cust);


				// Fetches until SQLCode is non-zero and appends only successful fetches. For
				// example, with three linked names the counter reaches 3 and the array holds three
				// ids; the fourth fetch returns a non-zero code and ends the loop.
				do

				{

					IPBValue[] lvarg_values__3 = new IPBValue[]{v_name_id};

					PBSQL.Fetch(PBSession.CurrentSession.rtthis, cr_cust, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, lvarg_values__3);
					v_name_id = (PBLong)lvarg_values__3[0];

					if( ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) 0 )) )
					{
						ll_cust_cntr++;
						la_names[la_names.Extend((int)ll_cust_cntr)] = v_name_id;

					}

				}

				while (!((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) 0 )));
				PBSQL.Close(PBSession.CurrentSession.rtthis, cr_cust);

				// A request with no linked names produces no rows and no error text.
				if( ((bool) (PBSystemFunctions.UpperBound(la_names) > (PBLong) 0 )) )
				{
					// ll_cust_cntr is reused here as a 1-based index over the buffered ids.
					for( ll_cust_cntr = 1; ll_cust_cntr <= PBSystemFunctions.UpperBound(la_names); ll_cust_cntr++ )
					{
						v_name_id = la_names[ll_cust_cntr];

						// The contact fields are cleared before the output array is built from
						// them, so the select starts from empty values rather than the previous
						// name's.
						ls_mobile = "";
						ls_email = "";
						ls_surname = "";
						ls_given_names = "";
						ls_notify_company = "";
						IPBValue[] lvarg_values__6 = new IPBValue[]{ls_mobile, ls_email, ls_surname, ls_given_names};

						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select mobile_no,email_address,surname,given_names " + "    from sr_new_name " + "   where name_id = ", @" "}, new IPBValue[]{v_name_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{v_name_id}, lvarg_values__6, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						ls_mobile = (PBString)lvarg_values__6[0];
						ls_email = (PBString)lvarg_values__6[1];
						ls_surname = (PBString)lvarg_values__6[2];
						ls_given_names = (PBString)lvarg_values__6[3];
						// Nulls are replaced before concatenation, and Trim removes the joining
						// space when one part is missing: given names "Ann" with a null surname
						// gives "Ann " and then "Ann". The result is used only in error text.
						if( ((bool) (PBSystemFunctions.IsNull(ls_surname))) )
						{
							ls_surname = "";

						}
						if( ((bool) (PBSystemFunctions.IsNull(ls_given_names))) )
						{
							ls_given_names = "";

						}
						ls_notify_company = PBSystemFunctions.Trim(ls_given_names + " " + ls_surname);

						// Each name receives every notification entry, so two names and three
						// entries can yield up to six notification rows per channel.
						if( ((bool) (PBSystemFunctions.UpperBound(notify_text) > (PBLong) 0 )) )
						{
							for( ll_counter = 1; ll_counter <= PBSystemFunctions.UpperBound(notify_text); ll_counter++ )
							{
								ls_notify_type = notify_type[ll_counter];
								ls_notify_text = notify_text[ll_counter];
								ls_notify_subject = email_subject[ll_counter];

								// The entry string is parsed into a datetime; its date part at
								// midnight becomes timer_date, and the full value becomes
								// timer_time.
								ldt_sent_datetime = PBSystemFunctions.DateTime((PBString)sent_datetime[ll_counter]);

								ldt_sent_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(ldt_sent_datetime));
								// A null or blank subject is replaced by a fixed prefix followed
								// by the request id.
								if( ((bool) (PBSystemFunctions.IsNull(ls_notify_subject) | PBSystemFunctions.Trim(ls_notify_subject) == @"")) )
								{
									ls_notify_subject = @"Contoso Services Request: " + PBSystemFunctions.String(request_id);

								}
								// Type E, or B (both), queues an email, compared
								// case-insensitively; any other type letter queues nothing for
								// that entry.
								if( ((bool) (PBSystemFunctions.Upper(ls_notify_type) == (PBString) "E" | PBSystemFunctions.Upper(ls_notify_type) == (PBString) "B" )) )
								{
									// No email row is written when the name has no email address.
									if( ((!(bool)(PBSystemFunctions.IsNull(ls_email) | ls_email == "" ))) )
									{
										// The new id keys the notification row and is reused as
										// the action_id of its timer task, which links the two
										// rows.
										v_notify_id = c__f_set_othr_no.f_set_othr_no();

										// AutoCommit is turned off so each insert can be committed
										// or rolled back explicitly.
										c__traveller.GetCurrentApplication().sqlca.AutoCommit = (PBBoolean)false;

										// Email row with event_type 'A': email_to is the
										// customer's address, email_from is the reply-to, and the
										// subject and body come from the entry.
										PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"insert into sr_notify_engine (notify_id,   request_id,   action_id,   name_id,   event_type,   event_officer, " + "  email_to,   email_from,   email_subject,   email_body_txt,   email_attach,   officer_type,   officer_code,   link_to,   comment_id) " + "  values (", ",   ", ",   0,   ", ",   'A',   ", ",   ", ",   ", ",   ", ",   ", ",   '',   'D',   '',   '',   0)"}, new IPBValue[]{v_notify_id, request_id, v_name_id, ls_responsible, ls_email, ls_replyto, ls_notify_subject, ls_notify_text}), new IPBValue[]{v_notify_id, request_id, v_name_id, ls_responsible, ls_email, ls_replyto, ls_notify_subject, ls_notify_text}, c__traveller.GetCurrentApplication().sqlca);
										if( ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) 0 )) )
										{
											// The notification row is committed before the timer
											// insert, so a later rollback cannot undo it; a failed
											// timer insert therefore deletes the row by its id.
											PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

											PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"insert into sr_timer_tasks (timer_date,   timer_time,   request_id,   action_id,   process_type,   course_code) " + "  values (", ",   ", ",   ", ",   0,   '8',   'TRAVELLER')"}, new IPBValue[]{ldt_sent_date, ldt_sent_datetime, v_notify_id}), new IPBValue[]{ldt_sent_date, ldt_sent_datetime, v_notify_id}, c__traveller.GetCurrentApplication().sqlca);
											if( ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) 0 )) )
											{
												PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

											}
											else
											{
												ls_sql_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;

												PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

												PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"delete from sr_notify_engine where notify_id = ", " "}, new IPBValue[]{v_notify_id}), new IPBValue[]{v_notify_id}, c__traveller.GetCurrentApplication().sqlca);

												// Each failure appends one line ending in CRLF, and
												// processing continues with the next entry and name.
												ls_return = ls_return + "Error adding notification for " + ls_notify_company + "(" + ls_email + "). SQL Error -" + ls_sql_error + "\r\n";
											}
										}
										else
										{
											ls_sql_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;

											PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
											ls_return = ls_return + "Error adding notification for " + ls_notify_company + "(" + ls_email + "). SQL Error -" + ls_sql_error + "\r\n";
										}

									}

								}
								// Type S, or B, queues an SMS; with B, the same entry produces
								// both an email row and an SMS row, each with its own id.
								if( ((bool) (PBSystemFunctions.Upper(ls_notify_type) == (PBString) "S" | PBSystemFunctions.Upper(ls_notify_type) == (PBString) "B" )) )
								{
									// No SMS row is written when the name has no mobile number.
									if( ((!(bool)(PBSystemFunctions.IsNull(ls_mobile) | ls_mobile == "" ))) )
									{
										v_notify_id = c__f_set_othr_no.f_set_othr_no();

										c__traveller.GetCurrentApplication().sqlca.AutoCommit = (PBBoolean)false;

										// SMS row with event_type 'X': email_to is empty,
										// email_from is the reply-to, the email_subject column
										// holds the mobile number, and the body holds the entry
										// text.
										PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"insert into sr_notify_engine (notify_id,   request_id,   action_id,   name_id,   event_type,   event_officer, " + "  email_to,   email_from,   email_subject,   email_body_txt,   email_attach,   officer_type,   officer_code,   link_to,   comment_id) " + "  values (", ",   ", ",   0,   ", ",   'X',   ", ",   '',   ", ",   ", ",   ", ",   '',   'D',   '',   '',   0)"}, new IPBValue[]{v_notify_id, request_id, v_name_id, ls_responsible, ls_replyto, ls_mobile, ls_notify_text}), new IPBValue[]{v_notify_id, request_id, v_name_id, ls_responsible, ls_replyto, ls_mobile, ls_notify_text}, c__traveller.GetCurrentApplication().sqlca);
										if( ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) 0 )) )
										{
											PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

											// The timer task is written the same way as in the
											// email branch, keyed by this SMS row's id.
											PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"insert into sr_timer_tasks (timer_date,   timer_time,   request_id,   action_id,   process_type,   course_code) " + "  values (", ",   ", ",   ", ",   0,   '8',   'TRAVELLER')"}, new IPBValue[]{ldt_sent_date, ldt_sent_datetime, v_notify_id}), new IPBValue[]{ldt_sent_date, ldt_sent_datetime, v_notify_id}, c__traveller.GetCurrentApplication().sqlca);
											if( ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) 0 )) )
											{
												PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

											}
											else
											{
												ls_sql_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;

												PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

												// The delete removes the already-committed SMS
												// notification row after its timer task failed.
												PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"delete from sr_notify_engine where notify_id = ", " "}, new IPBValue[]{v_notify_id}), new IPBValue[]{v_notify_id}, c__traveller.GetCurrentApplication().sqlca);

												// The error text has the same format as the email
												// branch, including the email field.
												ls_return = ls_return + "Error adding notification for " + ls_notify_company + "(" + ls_email + "). SQL Error -" + ls_sql_error + "\r\n";
											}
										}
										else
										{
											ls_sql_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;

											PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
											ls_return = ls_return + "Error adding notification for " + ls_notify_company + "(" + ls_email + "). SQL Error -" + ls_sql_error + "\r\n";
										}

									}

								}
							}
						}
					}
				}
			}

			// When every insert succeeds, the accumulated text stays empty and ws_message is left
			// as created.
			if( ((bool) (ls_return != "" )) )
			{
				v_result.ws_message = ls_return;

			}

			// sqlca is disconnected only when the login message does not contain "database"; the
			// separately started transaction is always stopped.
			ll_pos = PBSystemFunctions.Pos(ls_message, new PBString( "database" ));
			if( ((bool) (ll_pos == (PBLong) 0 )) )
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

			}
			PBSQL.Stop(PBSession.CurrentSession.rtthis, v_sql_transaction);
		}

		// The same result object is returned on both the login-failure path and the processed
		// path.
		return v_result;
	}

}
