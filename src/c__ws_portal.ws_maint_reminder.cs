/*
 * Adds, modifies or deletes a portal user's reminder row in sr_reminders, and keeps the matching
 * '@' row in sr_timer_tasks in step, returning a c__ws_result. The caller's credentials are
 * checked first through f_portal_login, which also supplies the portal_id that limits every later
 * query to that user's own reminders. The mode string picks the branch, compared
 * case-insensitively: "MODIFY" updates, "DELETE" deletes, and any other value inserts a new
 * reminder. All statements share the application's sqlca transaction with AutoCommit off, so each
 * step is committed or rolled back on its own.
 */
using System;
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_portal : PBNonVisualObject {
	///<summary>
	///add, modify and delete traveller reminders
	///</summary>
	[PBFunctionAttribute("ws_maint_reminder", PBModifier.None, PBFunctionType.Function)]
	public virtual c__ws_result ws_maint_reminder(PBString user_id, PBString password, c__remind_input remind_inp, PBString mode) {
		#region Local variable declaration and default value assignments

		PBLong ll_status = PBLong.DefaultValue;
		PBLong l_pos = PBLong.DefaultValue;
		PBLong l_other_no = PBLong.DefaultValue;
		PBLong l_repeat_days = PBLong.DefaultValue;
		PBLong l_repeat_months = PBLong.DefaultValue;
		PBLong l_dummy_repeat_months = PBLong.DefaultValue;
		PBLong l_dummy_repeat_days = PBLong.DefaultValue;
		PBLong l_dummy_notify_id = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_user_type = PBString.DefaultValue;
		PBString ls_remind_guid = PBString.DefaultValue;
		PBString ls_remind_type = PBString.DefaultValue;
		PBString ls_remind_txt = PBString.DefaultValue;
		PBString ls_portal_id = PBString.DefaultValue;
		PBString ls_sql_err_text = PBString.DefaultValue;
		PBString ls_active_ind = PBString.DefaultValue;
		PBString ls_dummy_remind_txt = PBString.DefaultValue;
		PBString ls_dummy_remind_type = PBString.DefaultValue;
		PBString ls_dummy_active_ind = PBString.DefaultValue;
		PBDateTime ldt_remind_date = PBDateTime.DefaultValue;
		PBDateTime ldt_dummy_remind_date = PBDateTime.DefaultValue;
		PBDateTime ldt_result_date = PBDateTime.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;

		#endregion

		#region Method body

		c__portal_login lds_portal_login = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
		c__ws_result lds_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

		// The login result is cloned so that the fields read below come from this copy; its
		// validated flag, status, message, user type and portal id drive everything after it.
		lds_portal_login = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
		lb_validated = lds_portal_login.s_validated;
		ll_status = lds_portal_login.ws_status;
		ls_message = lds_portal_login.ws_message;
		ls_user_type = lds_portal_login.s_user_type;
		ls_portal_id = lds_portal_login.s_portal_id;

		// On a failed login the login's own status and message are passed straight back and no
		// database work is done.
		if ((bool)(lb_validated == false))
		{
			lds_result.ws_message = ls_message;
			lds_result.ws_status = ll_status;
		}
		else
		{
			ldt_remind_date = remind_inp.remind_date;
			ls_remind_type = remind_inp.remind_type;
			// Reminder text arrives base64-encoded and is stored decoded.
			ls_remind_txt = c__f_decode_base64_string.f_decode_base64_string(remind_inp.remind_text);
			l_repeat_days = remind_inp.repeat_days;
			l_repeat_months = remind_inp.repeat_months;
			// Date() drops the time part, so the DateTime built from it is midnight of the
			// reminder day; a reminder at 14:30 gives 00:00 of that same day here, while
			// ldt_remind_date keeps 14:30.
			ldt_result_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(ldt_remind_date));
			// With AutoCommit off, each insert, update or delete below stays pending until the
			// explicit Commit or Rollback that follows it.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
			if ((bool)(PBSystemFunctions.Upper(mode) == "MODIFY"))
			{
				ls_remind_guid = remind_inp.remind_guid;
				ls_active_ind = remind_inp.active_ind;
				// Output holders for the pre-read of the existing row, in the column order of the
				// select: date, type, text, repeat days, repeat months, active flag, notify id.
				IPBValue[] pbvarlist_2 = new IPBValue[7];

				pbvarlist_2[0] = ldt_dummy_remind_date;
				pbvarlist_2[1] = ls_dummy_remind_type;
				pbvarlist_2[2] = ls_dummy_remind_txt;
				pbvarlist_2[3] = l_dummy_repeat_days;
				pbvarlist_2[4] = l_dummy_repeat_months;
				pbvarlist_2[5] = ls_dummy_active_ind;
				pbvarlist_2[6] = l_dummy_notify_id;
				IntPtr local_rtthis_1 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

				string[] query_string_2 = new string[3];

				// The statement fragments sit around the bound values in order, so the guid goes
				// after the first fragment and the portal id after the second; matching on
				// portal_id means a guid owned by another user finds nothing.
				query_string_2[0] = "select remind_dt,remind_type,remind_txt,repeat_days,repeat_mths,active_ind,notify_id     from sr_reminders    where remind_guid = ";
				query_string_2[1] = "    and portal_id = ";
				query_string_2[2] = " ";
				string[] query_3 = query_string_2;
				IPBValue[] input_variable_list_3 = new IPBValue[2];

				input_variable_list_3[0] = ls_remind_guid;
				input_variable_list_3[1] = ls_portal_id;
				DBStatement dbsql_stat_2 = new DBStatement(query_3, input_variable_list_3);
				// One output descriptor is needed per selected column, seven in all, matching
				// pbvarlist_2.
				DBOutputVarInfo[] output_var_info_2 = new DBOutputVarInfo[7];
				ref DBOutputVarInfo temp2 = ref output_var_info_2[0];

				temp2 = new DBOutputVarInfo(false);
				ref DBOutputVarInfo temp3 = ref output_var_info_2[1];

				temp3 = new DBOutputVarInfo(false);
				ref DBOutputVarInfo temp4 = ref output_var_info_2[2];

				temp4 = new DBOutputVarInfo(false);
				ref DBOutputVarInfo temp5 = ref output_var_info_2[3];

				temp5 = new DBOutputVarInfo(false);
				ref DBOutputVarInfo temp6 = ref output_var_info_2[4];

				temp6 = new DBOutputVarInfo(false);
				ref DBOutputVarInfo temp7 = ref output_var_info_2[5];

				temp7 = new DBOutputVarInfo(false);
				ref DBOutputVarInfo temp8 = ref output_var_info_2[6];

				temp8 = new DBOutputVarInfo(false);
				DBStatement dbsql_stat_3 = new DBStatement(dbsql_stat_2, output_var_info_2);
				IPBValue[] pbvarlist_3 = new IPBValue[2];

				pbvarlist_3[0] = ls_remind_guid;
				pbvarlist_3[1] = ls_portal_id;
				IPBValue[] arg_input_params_2 = pbvarlist_3;
				IPBValue[] arg_output_vars_2 = pbvarlist_2;
				// Numeric columns are fetched as Double and then cast to PBLong below.
				PBDataType[] arg_output_var_types_2 = new PBDataType[7];

				arg_output_var_types_2[0] = PBDataType.DateTime;
				arg_output_var_types_2[1] = PBDataType.String;
				arg_output_var_types_2[2] = PBDataType.String;
				arg_output_var_types_2[3] = PBDataType.Double;
				arg_output_var_types_2[4] = PBDataType.Double;
				arg_output_var_types_2[5] = PBDataType.String;
				arg_output_var_types_2[6] = PBDataType.Double;
				PBSQL.Select(local_rtthis_1, dbsql_stat_3, arg_input_params_2, arg_output_vars_2, arg_output_var_types_2, c__traveller.GetCurrentApplication().sqlca);
				// Only l_dummy_notify_id is used later, as the key for the timer-task delete; the
				// other fetched values are not read again.
				ldt_dummy_remind_date = (PBDateTime)(pbvarlist_2[0]);
				ls_dummy_remind_type = (PBString)(pbvarlist_2[1]);
				ls_dummy_remind_txt = (PBString)(pbvarlist_2[2]);
				l_dummy_repeat_days = (PBLong)(pbvarlist_2[3]);
				l_dummy_repeat_months = (PBLong)(pbvarlist_2[4]);
				ls_dummy_active_ind = (PBString)(pbvarlist_2[5]);
				l_dummy_notify_id = (PBLong)(pbvarlist_2[6]);
				IntPtr local_rtthis_2 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

				string[] query_string_3 = new string[9];

				// Nine fragments around eight bound values: the six new column values, then the
				// guid and portal id in the where clause.
				query_string_3[0] = "update sr_reminders    set remind_dt = ";
				query_string_3[1] = ",   remind_type = ";
				query_string_3[2] = ",   remind_txt = ";
				query_string_3[3] = ",   repeat_days = ";
				query_string_3[4] = ",   repeat_mths = ";
				query_string_3[5] = ",   active_ind = ";
				query_string_3[6] = "    where remind_guid = ";
				query_string_3[7] = "    and portal_id = ";
				query_string_3[8] = " ";
				string[] query_4 = query_string_3;
				IPBValue[] input_variable_list_4 = new IPBValue[8];

				// All six columns are overwritten from the input, so a caller must send every
				// field, not just the changed ones.
				input_variable_list_4[0] = ldt_remind_date;
				input_variable_list_4[1] = ls_remind_type;
				input_variable_list_4[2] = ls_remind_txt;
				input_variable_list_4[3] = l_repeat_days;
				input_variable_list_4[4] = l_repeat_months;
				input_variable_list_4[5] = ls_active_ind;
				input_variable_list_4[6] = ls_remind_guid;
				input_variable_list_4[7] = ls_portal_id;
				DBStatement dbsql_stat_4 = new DBStatement(query_4, input_variable_list_4);
				IPBValue[] pbvarlist_5 = new IPBValue[8];

				pbvarlist_5[0] = ldt_remind_date;
				pbvarlist_5[1] = ls_remind_type;
				pbvarlist_5[2] = ls_remind_txt;
				pbvarlist_5[3] = l_repeat_days;
				pbvarlist_5[4] = l_repeat_months;
				pbvarlist_5[5] = ls_active_ind;
				pbvarlist_5[6] = ls_remind_guid;
				pbvarlist_5[7] = ls_portal_id;
				PBSQL.Update(local_rtthis_2, dbsql_stat_4, pbvarlist_5, c__traveller.GetCurrentApplication().sqlca);
				// Any nonzero SQLCode rolls back the update and reports status -1 with the
				// database error text.
				if (!((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)))
				{
					ls_sql_err_text = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					lds_result.ws_status = new PBInt(-1);
					lds_result.ws_message = new PBString("Error updating reminder. SQL Error: ") + ls_sql_err_text;
				}
				else
				{
					PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					// Setting active_ind to "N" also removes the scheduled '@' timer task whose
					// request_id is the notify id read above; an active reminder keeps its timer
					// task as it was.
					if ((bool)(ls_active_ind == "N"))
					{
						IntPtr local_rtthis_3 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

						string[] query_string_4 = new string[2];

						query_string_4[0] = "delete from sr_timer_tasks where request_id = ";
						query_string_4[1] = "    and process_type = '@' ";
						string[] query_5 = query_string_4;
						IPBValue[] input_variable_list_5 = new IPBValue[1];

						input_variable_list_5[0] = l_dummy_notify_id;
						DBStatement dbsql_stat_5 = new DBStatement(query_5, input_variable_list_5);
						IPBValue[] pbvarlist_7 = new IPBValue[1];

						pbvarlist_7[0] = l_dummy_notify_id;
						PBSQL.Delete(local_rtthis_3, dbsql_stat_5, pbvarlist_7, c__traveller.GetCurrentApplication().sqlca);
						// If this delete fails it is rolled back without touching the result, so
						// the reminder update stays committed and the caller still sees no error.
						if (!((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)))
						{
							PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
						else
						{
							PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
					}
				}
			}
			else
			{
				// Any mode other than MODIFY or DELETE, including an empty string, lands here and
				// adds a new reminder.
				if (!((bool)(PBSystemFunctions.Upper(mode) == "DELETE")))
				{
					// l_other_no is stored as the reminder's notify_id and also passed as the
					// timer entry's request number, which links the two rows for the later delete
					// of '@' tasks.
					l_other_no = c__f_set_othr_no.f_set_othr_no();
					// A new guid is always generated for an insert; any remind_guid in the input
					// is ignored on this path.
					ls_remind_guid = c__f_get_guid.f_get_guid();
					IntPtr local_rtthis_4 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

					string[] query_string_5 = new string[9];

					// sent_ind and active_ind are fixed literals in the statement ('N' and 'Y'),
					// so a new reminder is always active and not yet sent; eight bound values fill
					// the other columns.
					query_string_5[0] = "insert into sr_reminders (remind_guid,   portal_id,   remind_dt,   remind_type,   remind_txt,   repeat_days,   repeat_mths,   sent_ind,   active_ind,   notify_id)   values (";
					query_string_5[1] = ",   ";
					query_string_5[2] = ",   ";
					query_string_5[3] = ",   ";
					query_string_5[4] = ",   ";
					query_string_5[5] = ",   ";
					query_string_5[6] = ",   ";
					query_string_5[7] = ",   'N',   'Y',   ";
					query_string_5[8] = ")";
					string[] query_6 = query_string_5;
					IPBValue[] input_variable_list_6 = new IPBValue[8];

					input_variable_list_6[0] = ls_remind_guid;
					input_variable_list_6[1] = ls_portal_id;
					input_variable_list_6[2] = ldt_remind_date;
					input_variable_list_6[3] = ls_remind_type;
					input_variable_list_6[4] = ls_remind_txt;
					input_variable_list_6[5] = l_repeat_days;
					input_variable_list_6[6] = l_repeat_months;
					input_variable_list_6[7] = l_other_no;
					DBStatement dbsql_stat_6 = new DBStatement(query_6, input_variable_list_6);
					IPBValue[] pbvarlist_9 = new IPBValue[8];

					pbvarlist_9[0] = ls_remind_guid;
					pbvarlist_9[1] = ls_portal_id;
					pbvarlist_9[2] = ldt_remind_date;
					pbvarlist_9[3] = ls_remind_type;
					pbvarlist_9[4] = ls_remind_txt;
					pbvarlist_9[5] = l_repeat_days;
					pbvarlist_9[6] = l_repeat_months;
					pbvarlist_9[7] = l_other_no;
					PBSQL.Insert(local_rtthis_4, dbsql_stat_6, pbvarlist_9, c__traveller.GetCurrentApplication().sqlca);
					// A failed insert is rolled back and reported as status -1, and no timer entry
					// is written.
					if (!((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)))
					{
						ls_sql_err_text = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
						PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						lds_result.ws_status = new PBInt(-1);
						lds_result.ws_message = new PBString("Error adding reminder. SQL error: ") + ls_sql_err_text;
					}
					else
					{
						// The timer entry is written only after the reminder row is committed,
						// with the midnight date in ldt_result_date, passed by reference, the full
						// remind date, the notify number and the '@' process type also used by the
						// deletes.
						PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref ldt_result_date, ldt_remind_date, l_other_no, 0, "@", "");
					}
				}
				else
				{
					// For a delete the caller-supplied guid identifies the row, again limited to
					// the caller's portal_id.
					ls_remind_guid = remind_inp.remind_guid;
					IPBValue[] pbvarlist_10 = new IPBValue[1];

					pbvarlist_10[0] = l_dummy_notify_id;
					IntPtr local_rtthis_5 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

					string[] query_string_6 = new string[3];

					// The notify id must be read before the row is deleted, since the timer-task
					// delete after it needs this key.
					query_string_6[0] = "select notify_id     from sr_reminders    where remind_guid = ";
					query_string_6[1] = "    and portal_id = ";
					query_string_6[2] = " ";
					string[] query_7 = query_string_6;
					IPBValue[] input_variable_list_7 = new IPBValue[2];

					input_variable_list_7[0] = ls_remind_guid;
					input_variable_list_7[1] = ls_portal_id;
					DBStatement dbsql_stat_7 = new DBStatement(query_7, input_variable_list_7);
					DBOutputVarInfo[] output_var_info_3 = new DBOutputVarInfo[1];
					ref DBOutputVarInfo temp9 = ref output_var_info_3[0];

					temp9 = new DBOutputVarInfo(false);
					DBStatement dbsql_stat_8 = new DBStatement(dbsql_stat_7, output_var_info_3);
					IPBValue[] pbvarlist_11 = new IPBValue[2];

					pbvarlist_11[0] = ls_remind_guid;
					pbvarlist_11[1] = ls_portal_id;
					IPBValue[] arg_input_params_3 = pbvarlist_11;
					IPBValue[] arg_output_vars_3 = pbvarlist_10;
					PBDataType[] arg_output_var_types_3 = new PBDataType[1];

					arg_output_var_types_3[0] = PBDataType.Double;
					PBSQL.Select(local_rtthis_5, dbsql_stat_8, arg_input_params_3, arg_output_vars_3, arg_output_var_types_3, c__traveller.GetCurrentApplication().sqlca);
					l_dummy_notify_id = (PBLong)(pbvarlist_10[0]);
					// AutoCommit is set off again before the delete.
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
					IntPtr local_rtthis_6 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

					string[] query_string_7 = new string[3];

					query_string_7[0] = "delete from sr_reminders where remind_guid = ";
					query_string_7[1] = "    and portal_id = ";
					query_string_7[2] = " ";
					string[] query_8 = query_string_7;
					IPBValue[] input_variable_list_8 = new IPBValue[2];

					input_variable_list_8[0] = ls_remind_guid;
					input_variable_list_8[1] = ls_portal_id;
					DBStatement dbsql_stat_9 = new DBStatement(query_8, input_variable_list_8);
					IPBValue[] pbvarlist_13 = new IPBValue[2];

					pbvarlist_13[0] = ls_remind_guid;
					pbvarlist_13[1] = ls_portal_id;
					PBSQL.Delete(local_rtthis_6, dbsql_stat_9, pbvarlist_13, c__traveller.GetCurrentApplication().sqlca);
					// On a nonzero SQLCode the delete is always rolled back, but an error status
					// and message are set only for -1; any other code, such as the 100
					// PowerBuilder gives when no row matched, returns the result untouched.
					if (!((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)))
					{
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == -1))
						{
							ls_sql_err_text = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
							lds_result.ws_status = new PBInt(-1);
							lds_result.ws_message = new PBString("Error deleting reminder. SQL Error: ") + ls_sql_err_text;
						}
						PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					else
					{
						PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						// After the reminder row is committed, its '@' timer task is removed by
						// notify id in a separate transaction.
						IntPtr local_rtthis_7 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

						string[] query_string_8 = new string[2];

						query_string_8[0] = "delete from sr_timer_tasks where request_id = ";
						query_string_8[1] = "    and process_type = '@' ";
						string[] query_9 = query_string_8;
						IPBValue[] input_variable_list_9 = new IPBValue[1];

						input_variable_list_9[0] = l_dummy_notify_id;
						DBStatement dbsql_stat_10 = new DBStatement(query_9, input_variable_list_9);
						IPBValue[] pbvarlist_15 = new IPBValue[1];

						pbvarlist_15[0] = l_dummy_notify_id;
						PBSQL.Delete(local_rtthis_7, dbsql_stat_10, pbvarlist_15, c__traveller.GetCurrentApplication().sqlca);
						// A failed timer-task delete is rolled back silently; the reminder delete
						// has already been committed.
						if (!((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)))
						{
							PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
						else
						{
							PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
					}
				}
			}
		}

		// Pos returns 0 when "database" does not appear in the login message, and only then is
		// PBSQL.Stop called on the shared transaction; ls_message is set from login alone, so a
		// database failure inside this method does not change this choice.
		l_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
		if ((bool)(l_pos == 0))
		{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}

		// On success, status and message are left as set when the result object was created; they
		// are set here only for a failed login or an SQL error.
		return lds_result;
		#endregion
	}
}
