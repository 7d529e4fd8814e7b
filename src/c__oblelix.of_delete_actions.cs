/*
 * Deletes the actions assigned to one service request and records what was removed. It reads the
 * request's service, request and function codes, gathers the request's action ids from
 * sr_assigned_to into an array, and then handles each action in turn. For each action it removes
 * statistics through the act-process object, writes an event entry describing the action,
 * optionally notifies the officer and archives the action's comments. It then deletes the
 * sr_assigned_to row, writes one comment per action UDF, and deletes that action's sr_act_udf and
 * sr_timer_tasks rows. Each delete runs with AutoCommit off and is committed on its own before
 * AutoCommit is switched back on.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__oblelix : PBNonVisualObject
{
	/// <summary>
	/// The service_code, request_code and function_code parameters are used only to look up UDF
	/// names, while the codes read from sr_requests drive the statistics call and the description
	/// lookups. officer_code is recorded on every event and comment, and comment_text reaches only
	/// the notification sent when email_act_officer is "Y".
	/// </summary>
	[PBFunction("of_delete_actions")]
	public virtual PBInt of_delete_actions(PBLong a_request_id, PBString email_act_officer, PBString officer_code, PBString service_code, PBString request_code, PBString function_code, PBString comment_text)
	{
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_idx = PBLong.DefaultValue;
		PBLong ll_action_id = PBLong.DefaultValue;
		PBUnboundedLongArray ll_action_ids = new PBUnboundedLongArray();
		PBLong ll_action_count = PBLong.DefaultValue;
		PBString ls_event = PBString.DefaultValue;
		PBString ls_reason_assigned = PBString.DefaultValue;
		PBString ls_outcome_code = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_finalised_ind = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_oride_ind = PBString.DefaultValue;
		PBString ls_function_key = PBString.DefaultValue;
		PBString ls_responsible_desc = PBString.DefaultValue;
		PBString ls_reason_desc = PBString.DefaultValue;
		PBUnboundedLongArray ll_order_nos = new PBUnboundedLongArray();
		PBUnboundedLongArray ll_udf_nos = new PBUnboundedLongArray();
		PBLong ll_order_no = PBLong.DefaultValue;
		PBLong ll_udf_no = PBLong.DefaultValue;
		PBLong ll_udf_idx = PBLong.DefaultValue;
		PBUnboundedStringArray ls_level_inds = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_data_values = new PBUnboundedStringArray();
		PBString ls_act_level_ind = PBString.DefaultValue;
		PBString ls_data_value = PBString.DefaultValue;
		PBString ls_udf_name = PBString.DefaultValue;
		// Both structures are created once and reused for every action; their fields are
		// overwritten on each pass of the action loop.
		c__st_rs_code_ret lst_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		c__st_rs_event_ret lst_event = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
		c__u_rs_nvo_act_process lu_act_process = null;
		DBCursor lc_actions = null;
		DBCursor lc_udfs = null;
		IPBValue[] lv_values;
		lu_act_process = (c__u_rs_nvo_act_process)base.CreateInstance(typeof(c__u_rs_nvo_act_process));
		// Each embedded SQL call takes its host variables in an IPBValue array and returns the
		// fetched values in the same array, so the lines after the call copy them back into the
		// locals.
		lv_values = new IPBValue[]
		{
			ls_service_code,
			ls_request_code,
			ls_function_code
		};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
		{
			"select service_code,request_code,function_code     from sr_requests    where request_id = ",
			" "
		}, new IPBValue[]
		{
			a_request_id
		}), new DBOutputVarInfo[]
		{
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false),
			new DBOutputVarInfo(false)
		}), new IPBValue[]
		{
			a_request_id
		}, lv_values, new PBDataType[]
		{
			PBDataType.String,
			PBDataType.String,
			PBDataType.String
		}, c__traveller.GetCurrentApplication().sqlca);
		ls_service_code = (PBString)lv_values[0];
		ls_request_code = (PBString)lv_values[1];
		ls_function_code = (PBString)lv_values[2];
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// A null or empty function code skips the override lookup and leaves the function key
		// empty.
		if (!(PBSystemFunctions.IsNull(ls_function_code) | ls_function_code == new PBString("")))
		{
			lv_values = new IPBValue[]
			{
				ls_oride_ind
			};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
			{
				"select oride_ind     from sr_request_fncts    where service_code = ",
				"    and request_code = ",
				"    and function_code = ",
				" "
			}, new IPBValue[]
			{
				ls_service_code,
				ls_request_code,
				ls_function_code
			}), new DBOutputVarInfo[]
			{
				new DBOutputVarInfo(false)
			}), new IPBValue[]
			{
				ls_service_code,
				ls_request_code,
				ls_function_code
			}, lv_values, new PBDataType[]
			{
				PBDataType.String
			}, c__traveller.GetCurrentApplication().sqlca);
			ls_oride_ind = (PBString)lv_values[0];
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// The function code becomes part of the reason-code key only when oride_ind holds a
			// value other than null, "" or "N". For example, "Y" keys reasons by function, while
			// "N" uses "" as the third key.
			if (PBSystemFunctions.IsNull(ls_oride_ind) | ls_oride_ind == new PBString("") | ls_oride_ind == new PBString("N"))
			{
				ls_function_key = "";
			}
			else
			{
				ls_function_key = ls_function_code;
			}
		}
		else
		{
			ls_function_key = "";
		}
		// The action ids are buffered into an array, so this cursor is closed before any
		// per-action delete or commit runs.
		lc_actions = new DBCursor("__DBVARPrefix_c1", new string[]
		{
			"   select action_id    from sr_assigned_to    where request_id = ",
			" "
		}, new IPBValue[]
		{
			a_request_id
		}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, lc_actions);
		// Starting at 0 lets the loop run its first fetch. The first nonzero SQLCODE, such as 100
		// at end of rows or a negative value on error, ends the loop.
		ll_sqlcode = 0;
		ll_idx = 0;
		while (ll_sqlcode == 0)
		{
			lv_values = new IPBValue[]
			{
				ll_action_id
			};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_actions, new DBStatement(new DBOutputVarInfo[]
			{
				new DBOutputVarInfo(false)
			}, DBFetchDirection.Next), new PBDataType[]
			{
				PBDataType.Long
			}, lv_values);
			ll_action_id = (PBLong)lv_values[0];
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if (ll_sqlcode == 0)
			{
				// The ids are stored at 1-based positions, so three fetched rows fill positions 1
				// to 3.
				ll_idx += 1;
				ll_action_ids[ll_action_ids.Extend((int)ll_idx)] = ll_action_id;
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, lc_actions);
		// With no rows fetched the upper bound is 0, so the loop below does not run and the method
		// returns 0.
		ll_action_count = PBSystemFunctions.UpperBound(ll_action_ids);
		ll_idx = 0;
		while (ll_idx < ll_action_count)
		{
			ll_idx += 1;
			ll_action_id = (PBLong)ll_action_ids[ll_idx];
			lv_values = new IPBValue[]
			{
				ls_reason_assigned,
				ls_outcome_code,
				ls_responsible_code,
				ls_finalised_ind
			};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
			{
				"select reason_assigned,outcome_code,responsible_code,finalised_ind     from sr_assigned_to    where action_id = ",
				" "
			}, new IPBValue[]
			{
				ll_action_id
			}), new DBOutputVarInfo[]
			{
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			}), new IPBValue[]
			{
				ll_action_id
			}, lv_values, new PBDataType[]
			{
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String
			}, c__traveller.GetCurrentApplication().sqlca);
			ls_reason_assigned = (PBString)lv_values[0];
			ls_outcome_code = (PBString)lv_values[1];
			ls_responsible_code = (PBString)lv_values[2];
			ls_finalised_ind = (PBString)lv_values[3];
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// The statistics are removed while the sr_assigned_to row still exists, using the
			// codes read from sr_requests.
			lu_act_process.uf_stats_act_rem(ll_action_id, ls_service_code, ls_request_code, ls_function_code, "N");
			// Code table 32 resolves the reason description, keyed by service, request, function
			// key and reason assigned.
			lst_code.s_code_no = 32;
			lst_code.s_key1 = ls_service_code;
			lst_code.s_key2 = ls_request_code;
			lst_code.s_key3 = ls_function_key;
			lst_code.s_key4 = ls_reason_assigned;
			ls_reason_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_code);
			// Only s_key1 is reassigned for code table 6, so s_key2 to s_key4 still hold the
			// values set for the reason lookup.
			lst_code.s_code_no = 6;
			lst_code.s_key1 = ls_responsible_code;
			ls_responsible_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_code);
			lst_event.s_key_id.AssignFrom((PBDecimal)a_request_id);
			lst_event.s_class = "R";
			lst_event.s_type = "Recategorised";
			// For action 57 with finalised_ind "Y", the text is "Deleted Action57  " followed by
			// the reason description, " for ", the responsible description and " was completed.";
			// any other indicator ends it with " was still open."
			if (ls_finalised_ind == new PBString("Y"))
			{
				ls_event = new PBString("Deleted Action") + PBSystemFunctions.String(ll_action_id) + new PBString("  ") + ls_reason_desc + new PBString(" for ") + ls_responsible_desc + new PBString(" was completed.");
			}
			else
			{
				ls_event = new PBString("Deleted Action") + PBSystemFunctions.String(ll_action_id) + new PBString("  ") + ls_reason_desc + new PBString(" for ") + ls_responsible_desc + new PBString(" was still open.");
			}
			lst_event.s_desc = ls_event;
			lst_event.s_officer = officer_code;
			c__f_rs_set_event_entry.f_rs_set_event_entry(lst_event);
			if (email_act_officer == new PBString("Y"))
			{
				// The notification is sent before the action row is deleted.
				of_notify_officer(a_request_id, ll_action_id, ls_responsible_code, officer_code, comment_text, "action");
			}
			// Comments are archived before the delete below removes the sr_assigned_to row.
			of_archive_act_comments(ll_action_id, a_request_id, ls_responsible_desc);
			// AutoCommit is turned off around the delete so the explicit commit ends its
			// transaction, and then it is restored to true.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
			PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[]
			{
				"delete from sr_assigned_to WHERE action_id = ",
				" "
			}, new IPBValue[]
			{
				ll_action_id
			}), new IPBValue[]
			{
				ll_action_id
			}, c__traveller.GetCurrentApplication().sqlca);
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;
			ll_udf_idx = 0;
			// The four parallel arrays are recreated for each action so that UDF rows from the
			// previous action are not carried over.
			ll_order_nos = new PBUnboundedLongArray();
			ll_udf_nos = new PBUnboundedLongArray();
			ls_level_inds = new PBUnboundedStringArray();
			ls_data_values = new PBUnboundedStringArray();
			lc_udfs = new DBCursor("__DBVARPrefix_c2", new string[]
			{
				"   select order_no,act_level_ind,udf_no,data_value    from sr_act_udf    where action_id = ",
				" "
			}, new IPBValue[]
			{
				ll_action_id
			}, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, lc_udfs);
			// The do-while fetches at least once, and a row is kept only when SQLCODE is 0. The
			// loop ends at the first nonzero code, and the cursor is closed before the name
			// lookups below run.
			do
			{
				lv_values = new IPBValue[]
				{
					ll_order_no,
					ls_act_level_ind,
					ll_udf_no,
					ls_data_value
				};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_udfs, new DBStatement(new DBOutputVarInfo[]
				{
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false)
				}, DBFetchDirection.Next), new PBDataType[]
				{
					PBDataType.Long,
					PBDataType.String,
					PBDataType.Long,
					PBDataType.String
				}, lv_values);
				ll_order_no = (PBLong)lv_values[0];
				ls_act_level_ind = (PBString)lv_values[1];
				ll_udf_no = (PBLong)lv_values[2];
				ls_data_value = (PBString)lv_values[3];
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
				{
					ll_udf_idx += 1;
					ll_order_nos[ll_order_nos.Extend((int)ll_udf_idx)] = ll_order_no;
					ls_level_inds[ls_level_inds.Extend((int)ll_udf_idx)] = ls_act_level_ind;
					ll_udf_nos[ll_udf_nos.Extend((int)ll_udf_idx)] = ll_udf_no;
					ls_data_values[ls_data_values.Extend((int)ll_udf_idx)] = ls_data_value;
				}
			}
			while (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0);
			PBSQL.Close(PBSession.CurrentSession.rtthis, lc_udfs);
			ll_udf_idx = 1;
			// Entry i of the four arrays describes the same sr_act_udf row, so they are read
			// together by the same index.
			while (ll_udf_idx <= PBSystemFunctions.UpperBound(ll_order_nos))
			{
				ll_order_no = (PBLong)ll_order_nos[ll_udf_idx];
				ls_act_level_ind = (PBString)ls_level_inds[ll_udf_idx];
				ll_udf_no = (PBLong)ll_udf_nos[ll_udf_idx];
				ls_data_value = (PBString)ls_data_values[ll_udf_idx];
				// The level indicator decides how specific the sr_serv_udf definition must be. "S"
				// matches request and function '*ALL*', "R" matches the request with function
				// '*ALL*', and "F" matches service, request and function exactly.
				if (ls_act_level_ind == new PBString("S"))
				{
					lv_values = new IPBValue[]
					{
						ls_udf_name
					};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
					{
						"select udf_name     from sr_serv_udf    where service_code = ",
						"    and request_code = '*ALL*'    and function_code = '*ALL*'    and order_no = ",
						"    and udf_no = ",
						"    and act_level_ind = 'Y' "
					}, new IPBValue[]
					{
						service_code,
						ll_order_no,
						ll_udf_no
					}), new DBOutputVarInfo[]
					{
						new DBOutputVarInfo(false)
					}), new IPBValue[]
					{
						service_code,
						ll_order_no,
						ll_udf_no
					}, lv_values, new PBDataType[]
					{
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
					ls_udf_name = (PBString)lv_values[0];
				}
				else if (ls_act_level_ind == new PBString("R"))
				{
					lv_values = new IPBValue[]
					{
						ls_udf_name
					};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
					{
						"select udf_name     from sr_serv_udf    where service_code = ",
						"    and request_code = ",
						"    and function_code = '*ALL*'    and order_no = ",
						"    and udf_no = ",
						"    and act_level_ind = 'Y' "
					}, new IPBValue[]
					{
						service_code,
						request_code,
						ll_order_no,
						ll_udf_no
					}), new DBOutputVarInfo[]
					{
						new DBOutputVarInfo(false)
					}), new IPBValue[]
					{
						service_code,
						request_code,
						ll_order_no,
						ll_udf_no
					}, lv_values, new PBDataType[]
					{
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
					ls_udf_name = (PBString)lv_values[0];
				}
				else if (ls_act_level_ind == new PBString("F"))
				{
					lv_values = new IPBValue[]
					{
						ls_udf_name
					};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
					{
						"select udf_name     from sr_serv_udf    where service_code = ",
						"    and request_code = ",
						"    and function_code = ",
						"    and order_no = ",
						"    and udf_no = ",
						"    and act_level_ind = 'Y' "
					}, new IPBValue[]
					{
						service_code,
						request_code,
						function_code,
						ll_order_no,
						ll_udf_no
					}), new DBOutputVarInfo[]
					{
						new DBOutputVarInfo(false)
					}), new IPBValue[]
					{
						service_code,
						request_code,
						function_code,
						ll_order_no,
						ll_udf_no
					}, lv_values, new PBDataType[]
					{
						PBDataType.String
					}, c__traveller.GetCurrentApplication().sqlca);
					ls_udf_name = (PBString)lv_values[0];
				}
				// A comment is written only when the name lookup just run returned SQLCODE 0; a
				// definition that is not found (100) adds no comment.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
				{
					// A null name is replaced with "" because concatenating a null string would
					// make the whole comment text null.
					if (PBSystemFunctions.IsNull(ls_udf_name))
					{
						ls_udf_name = "";
					}
					// The UDF values are turned into request comments before the sr_act_udf delete
					// below removes them.
					c__f_rs_set_comment.f_rs_set_comment(PBSystemFunctions.String(a_request_id), "R", "Recategorised", new PBString("Action UDF - ") + ls_udf_name + new PBString(": ") + ls_data_value, officer_code);
				}
				ll_udf_idx += 1;
			}
			// The UDF rows and the timer tasks are deleted in separate transactions, each with its
			// own commit.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
			PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[]
			{
				"delete from sr_act_udf WHERE action_id = ",
				" "
			}, new IPBValue[]
			{
				ll_action_id
			}), new IPBValue[]
			{
				ll_action_id
			}, c__traveller.GetCurrentApplication().sqlca);
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;
			// AutoCommit is set back to false straight away so the timer-task delete also runs
			// inside an explicit transaction.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
			PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[]
			{
				"delete from sr_timer_tasks WHERE action_id = ",
				" "
			}, new IPBValue[]
			{
				ll_action_id
			}), new IPBValue[]
			{
				ll_action_id
			}, c__traveller.GetCurrentApplication().sqlca);
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;
		}
		// The only return gives 0, so callers cannot tell from it whether any select, delete or
		// commit failed.
		return 0;
	}
}
