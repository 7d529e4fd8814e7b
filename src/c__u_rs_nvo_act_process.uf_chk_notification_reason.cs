/*
 * Ensures a notification-type action row exists in sr_actn_reqd_code for a service, a request and
 * an optional function, and creates one with default settings when none is found. The notification
 * letter picks a fixed assign name, and a select looks up that row's assign code. When no code is
 * found, a fully defaulted row is inserted under a newly numbered code and committed. A
 * 'NORESPONSE' completion row in sr_actn_comp_code is then inserted if its select does not
 * succeed, and an audit entry is written. Every statement here runs on the application's shared
 * sqlca transaction, whose AutoCommit flag the method switches, and the returned object carries
 * either the new code or an error.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

	public partial class c__u_rs_nvo_act_process : PBNonVisualObject
	{
		/// <summary>
		/// Returns a c__ws_result whose ws_message holds the new assign code only when this call
		/// created the row. ws_status is set to -1 only when an insert fails. When the row already
		/// exists, or notification_type is not T, L or P, neither field is set by this method.
		/// </summary>
		[PBFunction("uf_chk_notification_reason", PBModifier.Public, PBFunctionType.Function)]
		public virtual c__ws_result uf_chk_notification_reason(PBString service_code, PBString request_code, PBString function_code, PBString oride_ind, PBString notification_type, PBString user_id)
		{
			// These locals map one-to-one onto the columns of the sr_actn_reqd_code insert below,
			// and they keep their defaults unless the create branch fills them.
			PBLong othr_no = PBLong.DefaultValue;
			PBLong if_over_days = PBLong.DefaultValue;
			PBLong if_over_hrs = PBLong.DefaultValue;
			PBLong if_under_days = PBLong.DefaultValue;
			PBLong if_under_hrs = PBLong.DefaultValue;
			PBLong esc2_over_days = PBLong.DefaultValue;
			PBLong esc2_over_hrs = PBLong.DefaultValue;
			PBLong esc3_over_days = PBLong.DefaultValue;
			PBLong esc3_over_hrs = PBLong.DefaultValue;
			PBLong esc4_over_days = PBLong.DefaultValue;
			PBLong esc4_over_hrs = PBLong.DefaultValue;
			PBLong esc5_over_days = PBLong.DefaultValue;
			PBLong esc5_over_hrs = PBLong.DefaultValue;
			PBString ls_function_code = PBString.DefaultValue;
			PBString ls_assign_code = PBString.DefaultValue;
			PBString ls_assign_name = PBString.DefaultValue;
			PBString escalation_ind = PBString.DefaultValue;
			PBString over_act_off = PBString.DefaultValue;
			PBString over_res_off = PBString.DefaultValue;
			PBString over_sup_off = PBString.DefaultValue;
			PBString over_inp_off = PBString.DefaultValue;
			PBString over_oth_off = PBString.DefaultValue;
			PBString under_act_off = PBString.DefaultValue;
			PBString under_res_off = PBString.DefaultValue;
			PBString under_sup_off = PBString.DefaultValue;
			PBString under_inp_off = PBString.DefaultValue;
			PBString under_oth_off = PBString.DefaultValue;
			PBString atime_act_off = PBString.DefaultValue;
			PBString atime_res_off = PBString.DefaultValue;
			PBString atime_sup_off = PBString.DefaultValue;
			PBString atime_inp_off = PBString.DefaultValue;
			PBString atime_oth_off = PBString.DefaultValue;
			PBString over_log = PBString.DefaultValue;
			PBString under_log = PBString.DefaultValue;
			PBString atime_log = PBString.DefaultValue;
			PBString esc1_up_priority = PBString.DefaultValue;
			PBString esc1_priority = PBString.DefaultValue;
			PBString esc2_act_off = PBString.DefaultValue;
			PBString esc2_res_off = PBString.DefaultValue;
			PBString esc2_sup_off = PBString.DefaultValue;
			PBString esc2_inp_off = PBString.DefaultValue;
			PBString esc2_oth_off = PBString.DefaultValue;
			PBString esc2_log = PBString.DefaultValue;
			PBString esc2_esc_ind = PBString.DefaultValue;
			PBString esc2_up_priority = PBString.DefaultValue;
			PBString esc2_priority = PBString.DefaultValue;
			PBString esc3_act_off = PBString.DefaultValue;
			PBString esc3_res_off = PBString.DefaultValue;
			PBString esc3_sup_off = PBString.DefaultValue;
			PBString esc3_inp_off = PBString.DefaultValue;
			PBString esc3_oth_off = PBString.DefaultValue;
			PBString esc3_log = PBString.DefaultValue;
			PBString esc3_esc_ind = PBString.DefaultValue;
			PBString esc3_up_priority = PBString.DefaultValue;
			PBString esc3_priority = PBString.DefaultValue;
			PBString esc4_act_off = PBString.DefaultValue;
			PBString esc4_res_off = PBString.DefaultValue;
			PBString esc4_sup_off = PBString.DefaultValue;
			PBString esc4_inp_off = PBString.DefaultValue;
			PBString esc4_oth_off = PBString.DefaultValue;
			PBString esc4_log = PBString.DefaultValue;
			PBString esc4_esc_ind = PBString.DefaultValue;
			PBString esc4_up_priority = PBString.DefaultValue;
			PBString esc4_priority = PBString.DefaultValue;
			PBString esc5_act_off = PBString.DefaultValue;
			PBString esc5_res_off = PBString.DefaultValue;
			PBString esc5_sup_off = PBString.DefaultValue;
			PBString esc5_inp_off = PBString.DefaultValue;
			PBString esc5_oth_off = PBString.DefaultValue;
			PBString esc5_log = PBString.DefaultValue;
			PBString esc5_esc_ind = PBString.DefaultValue;
			PBString esc5_up_priority = PBString.DefaultValue;
			PBString esc5_priority = PBString.DefaultValue;
			PBString priority_code = PBString.DefaultValue;
			PBString action_format = PBString.DefaultValue;
			PBString active_ind = PBString.DefaultValue;
			PBString allow_man_ind = PBString.DefaultValue;
			PBString sql_err_text = PBString.DefaultValue;
			PBString action_name = PBString.DefaultValue;
			PBString audit_text = PBString.DefaultValue;
			PBString audit_subject = PBString.DefaultValue;
			PBString function_type = PBString.DefaultValue;
			PBString service_type = PBString.DefaultValue;
			PBString request_type = PBString.DefaultValue;
			PBString function_type_text = PBString.DefaultValue;
			// Created up front because every exit path returns this same object.
			c__ws_result lstr_answer = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
			PBString upper_notif = PBString.DefaultValue;
			// Only an exact 'Y' scopes the lookup to function_code. Any other value gives a
			// request-level lookup with an empty function code, so the selects and inserts below
			// all use function_code = ''.
			if (oride_ind == new PBString(@"Y"))
			{
				ls_function_code = function_code;
				function_type = new PBString(@"FUNCTION");
			}
			else
			{
				ls_function_code = new PBString(@"");
				function_type = new PBString(@"REQUEST");
			}
			// Uppercasing makes the letter case-insensitive, so 't' and 'T' both select the Phone
			// row.
			upper_notif = PBSystemFunctions.Upper(notification_type);
			if (upper_notif == new PBString(@"T"))
			{
				// The three key values are passed twice, once bound into the statement text and
				// once as input values, and the single fetched column comes back in ps[0].
				IPBValue[] ps = new IPBValue[] {ls_assign_code}, ph_parms1 = new IPBValue[] {service_code, request_code, ls_function_code}, ph_parms2 = new IPBValue[] {service_code, request_code, ls_function_code};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select assign_code "+
				"    from sr_actn_reqd_code "+
				"   where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_name = '**Phone**' "}, ph_parms1), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), ph_parms2, ps, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_assign_code = (PBString)ps[0];
				// The assign name is kept for the insert and for the error message if that insert
				// fails.
				ls_assign_name = new PBString(@"**Phone**");
			}
			else
			{
				// Same lookup as above, keyed on the Letter assign name.
				if (upper_notif == new PBString(@"L"))
				{
					IPBValue[] ps = new IPBValue[] {ls_assign_code}, ph_parms1 = new IPBValue[] {service_code, request_code, ls_function_code}, ph_parms2 = new IPBValue[] {service_code, request_code, ls_function_code};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select assign_code "+
					"    from sr_actn_reqd_code "+
					"   where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_name = '**Letter**' "}, ph_parms1), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), ph_parms2, ps, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ls_assign_code = (PBString)ps[0];
					ls_assign_name = new PBString(@"**Letter**");
				}
				else
				{
					// Same lookup again, keyed on the In Person assign name.
					if (upper_notif == new PBString(@"P"))
					{
						IPBValue[] ps = new IPBValue[] {ls_assign_code}, ph_parms1 = new IPBValue[] {service_code, request_code, ls_function_code}, ph_parms2 = new IPBValue[] {service_code, request_code, ls_function_code};
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select assign_code "+
						"    from sr_actn_reqd_code "+
						"   where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_name = '**In Person**' "}, ph_parms1), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), ph_parms2, ps, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						ls_assign_code = (PBString)ps[0];
						ls_assign_name = new PBString(@"**In Person**");
					}
					else
					{
						// Any other letter returns at once, with no database work and no fields
						// set.
						return lstr_answer;
					}
				}
			}
			// A null fetched value is folded into the empty case, so the next test sees a single
			// value meaning 'no code found'.
			if (!!PBSystemFunctions.IsNull((PBAny)ls_assign_code))
			{
				ls_assign_code = new PBString(@"");
			}
			// Only an empty code creates a row. When a code already exists, the method skips to
			// the final return without touching the database again.
			if (ls_assign_code == new PBString(@""))
			{
				// The number returned by f_rs_set_othr_no becomes the new assign code in text
				// form, so 42 gives '42'.
				othr_no = c__f_rs_set_othr_no.f_rs_set_othr_no();
				ls_assign_code = PBSystemFunctions.String((PBAny)othr_no);
				escalation_ind = new PBString(@"N");
				// Defaults for a new row: every on/off flag is 'N', every 'other' and priority
				// text is empty, and every day or hour threshold is 0.
				if_over_days = (PBLong)new PBInt(0);
				if_over_hrs = (PBLong)new PBInt(0);
				if_under_days = (PBLong)new PBInt(0);
				if_under_hrs = (PBLong)new PBInt(0);
				over_act_off = new PBString(@"N");
				over_res_off = new PBString(@"N");
				over_sup_off = new PBString(@"N");
				over_inp_off = new PBString(@"N");
				over_oth_off = new PBString(@"");
				under_act_off = new PBString(@"N");
				under_res_off = new PBString(@"N");
				under_sup_off = new PBString(@"N");
				under_inp_off = new PBString(@"N");
				under_oth_off = new PBString(@"");
				atime_act_off = new PBString(@"N");
				atime_res_off = new PBString(@"N");
				atime_sup_off = new PBString(@"N");
				atime_inp_off = new PBString(@"N");
				atime_oth_off = new PBString(@"");
				over_log = new PBString(@"N");
				under_log = new PBString(@"N");
				atime_log = new PBString(@"N");
				esc1_up_priority = new PBString(@"N");
				esc1_priority = new PBString(@"");
				esc2_act_off = new PBString(@"N");
				esc2_res_off = new PBString(@"N");
				esc2_sup_off = new PBString(@"N");
				esc2_inp_off = new PBString(@"N");
				esc2_oth_off = new PBString(@"");
				esc2_log = new PBString(@"N");
				esc2_esc_ind = new PBString(@"N");
				esc2_over_days = (PBLong)new PBInt(0);
				esc2_over_hrs = (PBLong)new PBInt(0);
				esc2_up_priority = new PBString(@"N");
				esc2_priority = new PBString(@"");
				esc3_act_off = new PBString(@"N");
				esc3_res_off = new PBString(@"N");
				esc3_sup_off = new PBString(@"N");
				esc3_inp_off = new PBString(@"N");
				esc3_oth_off = new PBString(@"");
				esc3_log = new PBString(@"N");
				esc3_esc_ind = new PBString(@"N");
				esc3_over_days = (PBLong)new PBInt(0);
				esc3_over_hrs = (PBLong)new PBInt(0);
				esc3_up_priority = new PBString(@"N");
				esc3_priority = new PBString(@"");
				esc4_act_off = new PBString(@"N");
				esc4_res_off = new PBString(@"N");
				esc4_sup_off = new PBString(@"N");
				esc4_inp_off = new PBString(@"N");
				esc4_oth_off = new PBString(@"");
				esc4_log = new PBString(@"N");
				esc4_esc_ind = new PBString(@"N");
				esc4_over_days = (PBLong)new PBInt(0);
				esc4_over_hrs = (PBLong)new PBInt(0);
				esc4_up_priority = new PBString(@"N");
				esc4_priority = new PBString(@"");
				esc5_act_off = new PBString(@"N");
				esc5_res_off = new PBString(@"N");
				esc5_sup_off = new PBString(@"N");
				esc5_inp_off = new PBString(@"N");
				esc5_oth_off = new PBString(@"");
				esc5_log = new PBString(@"N");
				esc5_esc_ind = new PBString(@"N");
				esc5_over_days = (PBLong)new PBInt(0);
				esc5_over_hrs = (PBLong)new PBInt(0);
				esc5_up_priority = new PBString(@"N");
				esc5_priority = new PBString(@"");
				// These four codes fill the last four columns of the insert.
				priority_code = new PBString(@"M");
				action_format = new PBString(@"D");
				active_ind = new PBString(@"Y");
				allow_man_ind = new PBString(@"A");
				// Manual transaction mode lets the insert below be committed or rolled back
				// explicitly, depending on SQLCode.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				// DBStatement interleaves text parts with placeholder values, so the 78 values
				// need 79 parts. Part 0 is the column list ending in 'Values (', parts 1 to 77 are
				// separators, and part 78 closes the list.
				string[] insert_parts = new string[79];
				insert_parts[0] = "insert into sr_actn_reqd_code    (service_code,   request_code,   function_code,   assign_code,   assign_name,   escalation_ind,   if_over_days,   if_over_hrs,   if_under_days,   if_under_hrs,   over_act_off,   over_res_off,   over_sup_off,   over_inp_off,   over_oth_off,   under_act_off,   under_res_off,   under_sup_off,   under_inp_off,   under_oth_off,   atime_act_off,   atime_res_off,   atime_sup_off,   atime_inp_off,   atime_oth_off,   over_log,   under_log,   atime_log,   esc1_up_priority,   esc1_priority,   esc2_act_off,   esc2_res_off,   esc2_sup_off,   esc2_inp_off,   esc2_oth_off,   esc2_log,   esc2_esc_ind,   esc2_over_days,   esc2_over_hrs,   esc2_up_priority,   esc2_priority,   esc3_act_off,   esc3_res_off,   esc3_sup_off,   esc3_inp_off,   esc3_oth_off,   esc3_log,   esc3_esc_ind,   esc3_over_days,   esc3_over_hrs,   esc3_up_priority,   esc3_priority,   esc4_act_off,   esc4_res_off,   esc4_sup_off,   esc4_inp_off,   esc4_oth_off,   esc4_log,   esc4_esc_ind,   esc4_over_days,   esc4_over_hrs,   esc4_up_priority,   esc4_priority,   esc5_act_off,   esc5_res_off,   esc5_sup_off,   esc5_inp_off,   esc5_oth_off,   esc5_log,   esc5_esc_ind,   esc5_over_days,   esc5_over_hrs,   esc5_up_priority,   esc5_priority,   priority_code,   action_format,   active_ind,   allow_man_ind)   Values (";
				for (int part = 1; part < 78; part++)
				{
					insert_parts[part] = ",   ";
				}
				insert_parts[78] = ")";
				// The order must match the column list exactly. Adding a column means adding its
				// name above, its value here, and one more separator part.
				IPBValue[] ph_parms3 = new IPBValue[] {service_code, request_code, ls_function_code, ls_assign_code, ls_assign_name, escalation_ind, if_over_days, if_over_hrs, if_under_days, if_under_hrs, over_act_off, over_res_off, over_sup_off, over_inp_off, over_oth_off, under_act_off, under_res_off, under_sup_off, under_inp_off, under_oth_off, atime_act_off, atime_res_off, atime_sup_off, atime_inp_off, atime_oth_off, over_log, under_log, atime_log, esc1_up_priority, esc1_priority, esc2_act_off, esc2_res_off, esc2_sup_off, esc2_inp_off, esc2_oth_off, esc2_log, esc2_esc_ind, esc2_over_days, esc2_over_hrs, esc2_up_priority, esc2_priority, esc3_act_off, esc3_res_off, esc3_sup_off, esc3_inp_off, esc3_oth_off, esc3_log, esc3_esc_ind, esc3_over_days, esc3_over_hrs, esc3_up_priority, esc3_priority, esc4_act_off, esc4_res_off, esc4_sup_off, esc4_inp_off, esc4_oth_off, esc4_log, esc4_esc_ind, esc4_over_days, esc4_over_hrs, esc4_up_priority, esc4_priority, esc5_act_off, esc5_res_off, esc5_sup_off, esc5_inp_off, esc5_oth_off, esc5_log, esc5_esc_ind, esc5_over_days, esc5_over_hrs, esc5_up_priority, esc5_priority, priority_code, action_format, active_ind, allow_man_ind};
				// The same values are given to Insert both with the statement and as a separate
				// array.
				IPBValue[] ps = (IPBValue[])ph_parms3.Clone();
				PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(insert_parts, ph_parms3), ps, c__traveller.GetCurrentApplication().sqlca);
				// SQLCode 0 means the insert succeeded; anything else goes to the rollback branch.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					// The new code is returned to the caller even if a later step fails, unless
					// the NORESPONSE insert error below overwrites this message.
					lstr_answer.ws_message = ls_assign_code;
					// Looks for the 'NORESPONSE' completion row belonging to the new code, using
					// all four key values.
					IPBValue[] ps_out = new IPBValue[] {action_name}, ph_parms = new IPBValue[] {service_code, request_code, ls_function_code, ls_assign_code}, ph_parms_in = new IPBValue[] {service_code, request_code, ls_function_code, ls_assign_code};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select action_name "+
					"    from sr_actn_comp_code "+
					"   Where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", "    and action_code = 'NORESPONSE' "}, ph_parms), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), ph_parms_in, ps_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					action_name = (PBString)ps_out[0];
					// Any non-zero SQLCode, whether no row was found or an error occurred, leads
					// to inserting the 'Not Started Yet' row with fixed status and flag values.
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))
					{
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
						IPBValue[] ph_parms4 = new IPBValue[] {service_code, request_code, ls_function_code, ls_assign_code}, ph_parms5 = new IPBValue[] {service_code, request_code, ls_function_code, ls_assign_code};
						PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"insert into sr_actn_comp_code "+
						"(service_code,request_code,function_code,assign_code,action_code,action_name,status_code,active_ind,allow_man_ind,true_false_ind,note_ind,new_request_ind)   Values (", ",", ",", ",", ",'NORESPONSE','Not Started Yet','OPEN','Y','A','N','N','N')"}, ph_parms4), ph_parms5, c__traveller.GetCurrentApplication().sqlca);
						// AutoCommit is switched back on here, before the insert's SQLCode is
						// checked, so the commit or rollback below runs with it on.
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
						if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
						{
							PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
						else
						{
							// The error text is read before Rollback, since that statement sets
							// sqlca's status fields again.
							sql_err_text = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
							PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							lstr_answer.ws_status = (PBLong)new PBInt(-1);
							lstr_answer.ws_message = (new PBString("The following SQL error occured whilst trying to insert the 'Not Started Yet' Action completed entry: \r\n") + sql_err_text);
							// Returns early, so no audit entry is written when the completion
							// entry could not be inserted.
							return lstr_answer;
						}
					}
					// The audit text is built from service and request type names, an optional
					// function type name, and the assign code.
					service_type = c__f_rs_get_service_type.f_rs_get_service_type(service_code);
					request_type = c__f_rs_get_request_type.f_rs_get_request_type(service_code, request_code);
					// The function type is looked up only when a function code was used, and in
					// that case function_code equals ls_function_code. Otherwise
					// function_type_text keeps its initial value. With lookups returning SVC, REQ
					// and FN and code 42, the text is 'SVC|REQ|FN|42|NORESPONSE'.
					if (!(PBSystemFunctions.IsNull((PBAny)ls_function_code) | ls_function_code == new PBString(@"")))
					{
						function_type_text = c__f_rs_get_function_type.f_rs_get_function_type(service_code, request_code, function_code);
					}
					audit_text = service_type + new PBString(@"|") + request_type + new PBString(@"|") + function_type_text + new PBString(@"|") + ls_assign_code + new PBString(@"|NORESPONSE");
					audit_subject = new PBString(@"Action Completed");
					// function_type ('FUNCTION' or 'REQUEST') records which level the action
					// belongs to, and user_id is passed by reference.
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, function_type, audit_subject, new PBString(@"All"), new PBString(@"A"), audit_text, new PBString(@""), new PBString(@"Not Started Yet"));
				}
				else
				{
					// The main insert failed, so the error text is captured, the status is set to
					// -1 and the open transaction is rolled back. The NORESPONSE check and the
					// audit are skipped.
					sql_err_text = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					lstr_answer.ws_status = (PBLong)new PBInt(-1);
					lstr_answer.ws_message = (new PBString(@"Error - inserting notification ") + ls_assign_name + new PBString(@"SQL Error: ") + sql_err_text);
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
			// Reached after a successful create, when the code already existed, or after a failed
			// main insert.
			return lstr_answer;
		}
	}
