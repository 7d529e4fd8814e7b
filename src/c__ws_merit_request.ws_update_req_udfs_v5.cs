/*
 * Saves the user-defined field values sent for one request, and for the actions attached to its
 * entries, after checking the caller's login. If the login is not validated, nothing is written
 * and only the login status and message come back. Otherwise the officer code for the user is
 * looked up and each entry is copied into 1-based parallel arrays. A select on the entry's key
 * then picks the path: update the stored value when it differs, or insert a new row. A second pass
 * does the same for the collected action entries against the action table, reusing the same
 * arrays. Each row commits or rolls back on its own, and the call returns a fresh list object
 * whose message is a pipe-separated log of what was done.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_request : PBNonVisualObject
{
	/// <summary>
	/// Takes a user id and password for the login check, the request id used as the key for request
	/// rows, and the list of entries to save. It returns a new list object that only carries
	/// ws_status and ws_message; its udf_dets are never filled.
	/// </summary>
	[PBFunction("ws_update_req_udfs_v5", PBModifier.None, PBFunctionType.Function)]
	public virtual c__request_udf_list_v5 ws_update_req_udfs_v5(PBString user_id, PBString password, PBLong request_id, c__request_udf_list_v5 a_data)
	{
		// Loop index shared by all three loops below. It also serves as the position in every
		// parallel array, so the arrays must be rebuilt before each pass reads them.
		PBLong li_level = PBLong.DefaultValue;
		PBLong li_count = PBLong.DefaultValue;
		PBLong ll_SQLCode;
		PBLong li_num;
		ll_SQLCode = PBLong.DefaultValue;
		li_num = PBLong.DefaultValue;
		// Parallel arrays indexed from 1 by li_level. Position n holds field n of the entry being
		// processed. The action pass overwrites positions 1 upward with action data.
		PBUnboundedLongArray li_order_array = new PBUnboundedLongArray();
		PBUnboundedLongArray li_udf_array = new PBUnboundedLongArray();
		PBUnboundedLongArray li_udf_depends_array = new PBUnboundedLongArray();
		PBUnboundedLongArray li_action_id_array = new PBUnboundedLongArray();
		PBLong li_status = PBLong.DefaultValue;
		PBUnboundedLongArray li_size_array = new PBUnboundedLongArray();
		PBLong li_pos = PBLong.DefaultValue;
		PBLong li_act = PBLong.DefaultValue;
		PBString ls_status = PBString.DefaultValue;
		PBString ls_value = PBString.DefaultValue;
		PBUnboundedStringArray ls_action_required_1_array = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_action_required_code_1_array = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_udf_active_ind_array = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_udf_mandatory_ind_array = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_udf_type_array = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_udf_name_array = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_udf_level_array = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_udf_op_code_array = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_udf_dep_value_array = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_udf_looktype_array = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_action_required_array = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_action_comp_array = new PBUnboundedStringArray();
		PBString ls_action_err_msg = PBString.DefaultValue;
		PBUnboundedStringArray ls_udf_data_array = new PBUnboundedStringArray();
		PBString ls_action_officer = PBString.DefaultValue;
		// Holds the validated flag from the login check. False skips all database work.
		PBBoolean lb_got_sr_act = PBBoolean.DefaultValue;
		// Makes sure the request-level "Modify UDF" event is written at most once per call,
		// however many request values change.
		PBBoolean lb_event_written = new PBBoolean(false);
		c__login_result lnv_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// Working copy of the caller's list. lds_empty_udf_list below is the object actually
		// returned.
		c__request_udf_list_v5 lds_udf_list = (c__request_udf_list_v5)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list_v5));
		c__request_udf_list_v5 lds_empty_udf_list = (c__request_udf_list_v5)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list_v5));
		c__st_rs_event_ret lst_event = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
		c__udf_details_v5 lst_udf_dets = (c__udf_details_v5)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__udf_details_v5));
		// Gathers the act_udfs of every entry, in entry order, so the action pass can walk them as
		// one flat list.
		PBUnboundedArray lds_action_udf_dets = new PBUnboundedArray( typeof(c__udf_details) );
		// The cloned login result supplies the validated flag, the status code returned to the
		// caller, and the message checked before disconnecting.
		lnv_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		//Now check if the login is OK
		lb_got_sr_act = lnv_login_result.validated;
		li_status = lnv_login_result.ws_status;
		li_num = request_id;
		lds_udf_list = PBSystemFunctions.PBClone(a_data);
		ls_action_err_msg = lnv_login_result.ws_message;
		// Login failed: the returned list gets the login status and message, and no select, insert
		// or update runs.
		if( (bool)(lb_got_sr_act == new PBBoolean(false)) )
		{
			lds_empty_udf_list.ws_status = li_status;
			lds_empty_udf_list.ws_message = ls_action_err_msg;
		}
		else
		{
			//Find out who the current officer is
			IPBValue[] lv_officer_out = { ls_action_officer };
			IPBValue[] la_officer_args = { user_id };
			// Reads responsible_code for the caller. Both sides go through upper(), so a user id
			// sent in any letter case matches the same row. The code is stamped as the officer on
			// every event written below.
			DBStatement ldb_officer = new DBStatement(new DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, la_officer_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldb_officer, (IPBValue[])la_officer_args.Clone(), lv_officer_out, new PBDataType[] { PBString.DefaultPBDataType }, c__traveller.GetCurrentApplication().sqlca);
			ls_action_officer = (PBString) lv_officer_out[0];
			//Count how many entries there are in the entire package that need to be written
			li_count = PBSystemFunctions.UpperBound(lds_udf_list.udf_dets);
			// Starts the progress log. For three entries it reads "Found  3entries|", and each
			// later step appends "<verb> <name>|".
			ls_status = ls_status + new PBString("Found  ") + PBSystemFunctions.String(li_count) + new PBString("entries|");
			// li_level is incremented at the top of the body, so with li_count 3 the body sees 1,
			// 2 and 3, matching the 1-based arrays.
			for( li_level = (PBLong)new PBInt(0);
				(bool)(li_level < li_count); )
			{
				li_level += (PBLong)new PBInt(1);
				//----------------------
				//First build up a matrix of the parameters we are going to use - just so we don't have to 
				//keep writing udf_dets[i_level].
				//----------------------
				lst_udf_dets = PBSystemFunctions.PBClone((c__udf_details_v5)lds_udf_list.udf_dets[li_level]);
				// Extend with li_level makes the unbounded array reach that position before the
				// value is stored there.
				li_udf_array[li_udf_array.Extend((int)li_level)] = lst_udf_dets.udf_number;
				li_order_array[li_order_array.Extend((int)li_level)] = lst_udf_dets.udf_order;
				ls_udf_name_array[ls_udf_name_array.Extend((int)li_level)] = lst_udf_dets.udf_name;
				ls_udf_type_array[ls_udf_type_array.Extend((int)li_level)] = lst_udf_dets.udf_type;
				ls_udf_looktype_array[ls_udf_looktype_array.Extend((int)li_level)] = lst_udf_dets.udf_looktype;
				li_udf_depends_array[li_udf_depends_array.Extend((int)li_level)] = lst_udf_dets.udf_depends;
				ls_udf_op_code_array[ls_udf_op_code_array.Extend((int)li_level)] = lst_udf_dets.udf_op_code;
				ls_udf_dep_value_array[ls_udf_dep_value_array.Extend((int)li_level)] = lst_udf_dets.udf_dep_value;
				li_size_array[li_size_array.Extend((int)li_level)] = lst_udf_dets.udf_fld_size;
				ls_udf_mandatory_ind_array[ls_udf_mandatory_ind_array.Extend((int)li_level)] = lst_udf_dets.udf_mandatory_ind;
				ls_udf_active_ind_array[ls_udf_active_ind_array.Extend((int)li_level)] = lst_udf_dets.udf_active_ind;
				ls_action_required_array[ls_action_required_array.Extend((int)li_level)] = lst_udf_dets.udf_action_reqd;
				ls_action_comp_array[ls_action_comp_array.Extend((int)li_level)] = lst_udf_dets.udf_action_comp;
				ls_udf_data_array[ls_udf_data_array.Extend((int)li_level)] = lst_udf_dets.udf_data;
				ls_udf_level_array[ls_udf_level_array.Extend((int)li_level)] = lst_udf_dets.udf_level;
				// Appends this entry's action entries at UpperBound+1. If entry 1 has two actions
				// and entry 2 has one, they land at positions 1, 2 and 3.
				for( li_act = (PBLong)new PBInt(1);
					(bool)(li_act <= PBSystemFunctions.UpperBound(lst_udf_dets.act_udfs));
					li_act += (PBLong)1 )
				{
					// Elements are cast to c__udf_details, so the action pass reads them through
					// that type, not the v5 one.
					lds_action_udf_dets[lds_action_udf_dets.Extend((int)(PBSystemFunctions.UpperBound(lds_action_udf_dets) + (PBLong)1))] = (c__udf_details)(lst_udf_dets.act_udfs[li_act]);
				}
			}
			//Now insert / update every one of the lists
			for( li_level = (PBLong)new PBInt(0);
				(bool)(li_level < li_count); )
			{
				// Same 1-based walk as the first loop, now reading the arrays filled there.
				li_level += (PBLong)new PBInt(1);
				//Check that it is an update rather than an insert.
				IPBValue[] lv_req_value = { ls_value };
				// A request row is keyed by request id, order number, UDF number, level and type.
				// All five must match for the select to find it.
				IPBValue[] la_req_keys = { li_num, (PBLong)li_order_array[li_order_array.Extend((int)li_level)], (PBLong)li_udf_array[li_udf_array.Extend((int)li_level)], (PBString)ls_udf_level_array[ls_udf_level_array.Extend((int)li_level)], (PBString)ls_udf_type_array[ls_udf_type_array.Extend((int)li_level)] };
				DBStatement ldb_req_select = new DBStatement(new DBStatement(new string[] { "select data_value     from sr_req_udf    where request_id = ", " and    order_no = ", " and    udf_no = ", " and    udf_level = ", " and    udf_type = ", " " }, la_req_keys), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldb_req_select, (IPBValue[])la_req_keys.Clone(), lv_req_value, new PBDataType[] { PBString.DefaultPBDataType }, c__traveller.GetCurrentApplication().sqlca);
				ls_value = (PBString) lv_req_value[0];
				// SQLCode 0 means a row was found, so the value is updated. Any other code,
				// not-found or error alike, sends the entry to the insert branch.
				ll_SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if( (bool)(ll_SQLCode == (PBLong)new PBInt(0)) )
				{
					//It is an update
					if( (bool)PBSystemFunctions.IsNull(ls_value) )
					{
						// A stored null counts as empty text. A null in the table and an empty
						// incoming value therefore compare equal and are logged "Unchanged".
						ls_value = new PBString("");
					}
					// The row is written only when the stored value differs from the incoming one.
					// This also keeps unchanged fields out of the audit trail.
					if( (bool)(ls_value != (PBString)ls_udf_data_array[li_level]) )
					{
						ls_status = ls_status + new PBString("Updating ") + (PBString)ls_udf_name_array[li_level] + new PBString("|");
						//Now do the update
						IPBValue[] la_req_update = { (PBString)ls_udf_data_array[ls_udf_data_array.Extend((int)li_level)], li_num, (PBLong)li_order_array[li_order_array.Extend((int)li_level)], (PBLong)li_udf_array[li_udf_array.Extend((int)li_level)], (PBString)ls_udf_level_array[ls_udf_level_array.Extend((int)li_level)], (PBString)ls_udf_type_array[ls_udf_type_array.Extend((int)li_level)] };
						// Sets data_value on the row matched by the same five-part key the select
						// used.
						DBStatement ldb_req_update = new DBStatement(new string[] { "update sr_req_udf    SET data_value = ", "    where request_id = ", " and    order_no = ", " and    udf_no = ", " and    udf_level = ", " and    udf_type = ", " " }, la_req_update);
						PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldb_req_update, (IPBValue[])la_req_update.Clone(), c__traveller.GetCurrentApplication().sqlca);
						ll_SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
						// Only a successful update is committed, audited and may raise an event. A
						// failure is rolled back and logged, and the loop moves on to the next
						// entry.
						if( (bool)(ll_SQLCode == (PBLong)new PBInt(0)) )
						{
							// The commit is per row, so rows saved earlier in the call stay saved
							// even if a later row fails.
							PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							//Write an audit trail.
							c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("UDF DATA"), (PBString)ls_udf_name_array[li_level], new PBString("M"), PBSystemFunctions.String(li_num), ls_value, (PBString)ls_udf_data_array[li_level]);
							//Write an event entry (err had to do the audit stuff first :o/)
							if( (bool)(lb_event_written == new PBBoolean(false)) )
							{
								// Runs only on the first changed request value of the call. It
								// records one class "R" event keyed by the request id and stamped
								// with the looked-up officer.
								lst_event.s_key_id.AssignFrom((PBDecimal)li_num);
								lst_event.s_class = new PBString("R");
								lst_event.s_type = new PBString("Modify UDF");
								lst_event.s_desc = new PBString("Modified user defined fields");
								lst_event.s_officer = ls_action_officer;
								c__f_rs_set_event_entry.f_rs_set_event_entry(lst_event);
								lb_event_written = new PBBoolean(true);
							}
						}
						else
						{
							//I cant updated it. Better roll back
							ls_status = ls_status + new PBString("failed error ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString("|");
							// The database error text goes into the log before the rollback. The
							// returned ws_status is still the login status.
							PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
					}
					else
					{
						//Nothing has been changed so do nothing
						ls_status = ls_status + new PBString("Unchanged ") + (PBString)ls_udf_name_array[li_level] + new PBString("|");
					}
				}
				else
				{
					//It needs to be inserted.
					ls_status = ls_status + new PBString("Inserting ") + (PBString)ls_udf_name_array[li_level] + new PBString("|");
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					//Now insert it
					IPBValue[] la_req_insert = { li_num, (PBLong)li_order_array[li_order_array.Extend((int)li_level)], (PBLong)li_udf_array[li_udf_array.Extend((int)li_level)], (PBString)ls_udf_level_array[ls_udf_level_array.Extend((int)li_level)], (PBString)ls_udf_type_array[ls_udf_type_array.Extend((int)li_level)], (PBString)ls_udf_data_array[ls_udf_data_array.Extend((int)li_level)] };
					// The new request row takes the five key values plus the incoming data. This
					// path writes no audit entry and no event.
					DBStatement ldb_req_insert = new DBStatement(new string[] { "insert INTO sr_req_udf    (request_id,   order_no,   udf_no,   udf_level,   udf_type,   data_value)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ")" }, la_req_insert);
					PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldb_req_insert, (IPBValue[])la_req_insert.Clone(), c__traveller.GetCurrentApplication().sqlca);
					ll_SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if( (bool)(ll_SQLCode == (PBLong)new PBInt(0)) )
					{
						// Commits the inserted row on its own, like the update path.
						PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					else
					{
						//I cant update roll back
						ls_status = ls_status + new PBString("failed error ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString("|");
						PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					// Restores AutoCommit after both the commit and the rollback outcome.
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
				}
			}
			//Now do the ACTION UDFs
			if( (bool)(PBSystemFunctions.UpperBound(lds_action_udf_dets) > (PBLong)new PBInt(0)) )
			{
				// Runs only when at least one action entry was collected. It walks positions 1 to
				// the count, overwriting the parallel arrays from position 1. Positions beyond
				// that count keep request-pass values but are not read here.
				for( li_level = (PBLong)new PBInt(1);
					(bool)(li_level <= PBSystemFunctions.UpperBound(lds_action_udf_dets));
					li_level += (PBLong)1 )
				{
					//ACTION DETS
					//----------------------
					//First build up a matrix of the parameters we are going to use - just so we don't have to 
					//keep writing udf_dets[i_level].
					//----------------------
					li_udf_array[li_udf_array.Extend((int)li_level)] = ((c__udf_details)(lds_action_udf_dets[li_level])).udf_number;
					li_order_array[li_order_array.Extend((int)li_level)] = ((c__udf_details)(lds_action_udf_dets[li_level])).udf_order;
					ls_udf_name_array[ls_udf_name_array.Extend((int)li_level)] = ((c__udf_details)(lds_action_udf_dets[li_level])).udf_name;
					ls_udf_type_array[ls_udf_type_array.Extend((int)li_level)] = ((c__udf_details)(lds_action_udf_dets[li_level])).udf_type;
					ls_udf_looktype_array[ls_udf_looktype_array.Extend((int)li_level)] = ((c__udf_details)(lds_action_udf_dets[li_level])).udf_looktype;
					li_udf_depends_array[li_udf_depends_array.Extend((int)li_level)] = ((c__udf_details)(lds_action_udf_dets[li_level])).udf_depends;
					ls_udf_op_code_array[ls_udf_op_code_array.Extend((int)li_level)] = ((c__udf_details)(lds_action_udf_dets[li_level])).udf_op_code;
					ls_udf_dep_value_array[ls_udf_dep_value_array.Extend((int)li_level)] = ((c__udf_details)(lds_action_udf_dets[li_level])).udf_dep_value;
					li_size_array[li_size_array.Extend((int)li_level)] = ((c__udf_details)(lds_action_udf_dets[li_level])).udf_fld_size;
					ls_udf_mandatory_ind_array[ls_udf_mandatory_ind_array.Extend((int)li_level)] = ((c__udf_details)(lds_action_udf_dets[li_level])).udf_mandatory_ind;
					ls_udf_active_ind_array[ls_udf_active_ind_array.Extend((int)li_level)] = ((c__udf_details)(lds_action_udf_dets[li_level])).udf_active_ind;
					ls_action_required_array[ls_action_required_array.Extend((int)li_level)] = ((c__udf_details)(lds_action_udf_dets[li_level])).udf_action_reqd;
					ls_action_comp_array[ls_action_comp_array.Extend((int)li_level)] = ((c__udf_details)(lds_action_udf_dets[li_level])).udf_action_comp;
					// The action id fills an array the request pass never uses. Here it replaces
					// the request id as the first key column.
					li_action_id_array[li_action_id_array.Extend((int)li_level)] = ((c__udf_details)(lds_action_udf_dets[li_level])).udf_action_id;
					ls_udf_data_array[ls_udf_data_array.Extend((int)li_level)] = ((c__udf_details)(lds_action_udf_dets[li_level])).udf_data;
					ls_udf_level_array[ls_udf_level_array.Extend((int)li_level)] = ((c__udf_details)(lds_action_udf_dets[li_level])).udf_level;
					ls_action_required_1_array[ls_action_required_1_array.Extend((int)li_level)] = ((c__udf_details)(lds_action_udf_dets[li_level])).action_required;
					ls_action_required_code_1_array[ls_action_required_code_1_array.Extend((int)li_level)] = ((c__udf_details)(lds_action_udf_dets[li_level])).action_required_code;
					//Now check that we are updating rather than inserting.
					IPBValue[] lv_act_value = { ls_value };
					// An action row is keyed by action id, order number, UDF number, type, and the
					// entry's level matched against act_level_ind.
					IPBValue[] la_act_keys = { (PBLong)li_action_id_array[li_action_id_array.Extend((int)li_level)], (PBLong)li_order_array[li_order_array.Extend((int)li_level)], (PBLong)li_udf_array[li_udf_array.Extend((int)li_level)], (PBString)ls_udf_level_array[ls_udf_level_array.Extend((int)li_level)], (PBString)ls_udf_type_array[ls_udf_type_array.Extend((int)li_level)] };
					DBStatement ldb_act_select = new DBStatement(new DBStatement(new string[] { "select data_value     from sr_act_udf    where action_id = ", " and    order_no = ", " and    udf_no = ", " and    act_level_ind = ", " and    udf_type = ", " " }, la_act_keys), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldb_act_select, (IPBValue[])la_act_keys.Clone(), lv_act_value, new PBDataType[] { PBString.DefaultPBDataType }, c__traveller.GetCurrentApplication().sqlca);
					ls_value = (PBString) lv_act_value[0];
					// As in the request pass, only SQLCode 0 counts as an existing row. Any other
					// code leads to an insert.
					ll_SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if( (bool)(ll_SQLCode == (PBLong)new PBInt(0)) )
					{
						//It is an update
						if( (bool)PBSystemFunctions.IsNull(ls_value) )
						{
							// A null stored value is turned into empty text before the comparison,
							// as in the request pass.
							ls_value = new PBString("");
						}
						// Writes only when the incoming action value differs from the stored one.
						if( (bool)(ls_value != (PBString)ls_udf_data_array[li_level]) )
						{
							ls_status = ls_status + new PBString("Updating ") + (PBString)ls_udf_name_array[li_level] + new PBString("|");
							//Now do the actual update
							IPBValue[] la_act_update = { (PBString)ls_udf_data_array[ls_udf_data_array.Extend((int)li_level)], (PBLong)li_action_id_array[li_action_id_array.Extend((int)li_level)], (PBLong)li_order_array[li_order_array.Extend((int)li_level)], (PBLong)li_udf_array[li_udf_array.Extend((int)li_level)], (PBString)ls_udf_level_array[ls_udf_level_array.Extend((int)li_level)], (PBString)ls_udf_type_array[ls_udf_type_array.Extend((int)li_level)] };
							// Updates data_value on the row matched by the same five-part action
							// key.
							DBStatement ldb_act_update = new DBStatement(new string[] { "update sr_act_udf    SET data_value = ", "    where action_id = ", " and    order_no = ", " and    udf_no = ", " and    act_level_ind = ", " and    udf_type = ", " " }, la_act_update);
							PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldb_act_update, (IPBValue[])la_act_update.Clone(), c__traveller.GetCurrentApplication().sqlca);
							ll_SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
							// On success the change is committed, then audited under "ACTION" with
							// the old and new values.
							if( (bool)(ll_SQLCode == (PBLong)new PBInt(0)) )
							{
								PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
								//Write an audit trail.
								c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("ACTION"), new PBString("UDF DATA"), (PBString)ls_udf_name_array[li_level], new PBString("M"), PBSystemFunctions.String((PBLong)li_action_id_array[li_level]), ls_value, (PBString)ls_udf_data_array[li_level]);
								//Write the event entry
								lst_event.s_key_id.AssignFrom((PBDecimal)(PBLong)li_action_id_array[li_level]);
								// Unlike the request pass, a class "A" event is written for every
								// changed action value. Each is keyed by that action's id and
								// stamped with the same officer.
								lst_event.s_class = new PBString("A");
								lst_event.s_type = new PBString("Change Other");
								lst_event.s_desc = new PBString("Change additional data");
								lst_event.s_officer = ls_action_officer;
								c__f_rs_set_event_entry.f_rs_set_event_entry(lst_event);
							}
							else
							{
								//I cant update roll back
								ls_status = ls_status + new PBString("failed error ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString("|");
								// The failure text is logged and the row rolled back, and the loop
								// continues with the next action entry.
								PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
						}
						else
						{
							ls_status = ls_status + new PBString("Unchanged ") + (PBString)ls_udf_name_array[li_level] + new PBString("|");
						}
					}
					else
					{
						// Reached for any nonzero SQLCode from the select, so a failed select is
						// also logged as "Inserting".
						ls_status = ls_status + new PBString("Inserting ") + (PBString)ls_udf_name_array[li_level] + new PBString("|");
						//Now do the actual insert
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
						// AutoCommit was just turned off, so this insert stands or falls with the
						// commit or rollback that follows.
						IPBValue[] la_act_insert = { (PBLong)li_action_id_array[li_action_id_array.Extend((int)li_level)], (PBLong)li_order_array[li_order_array.Extend((int)li_level)], (PBLong)li_udf_array[li_udf_array.Extend((int)li_level)], (PBString)ls_udf_level_array[ls_udf_level_array.Extend((int)li_level)], (PBString)ls_udf_type_array[ls_udf_type_array.Extend((int)li_level)], (PBString)ls_udf_data_array[ls_udf_data_array.Extend((int)li_level)] };
						DBStatement ldb_act_insert = new DBStatement(new string[] { "insert INTO sr_act_udf    (action_id,   order_no,   udf_no,   act_level_ind,   udf_type,   data_value)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ")" }, la_act_insert);
						PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldb_act_insert, (IPBValue[])la_act_insert.Clone(), c__traveller.GetCurrentApplication().sqlca);
						ll_SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
						if( (bool)(ll_SQLCode == (PBLong)new PBInt(0)) )
						{
							// A successful action insert is committed. Inserts write no audit
							// entry and no event.
							PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
						else
						{
							//I cant update roll back
							ls_status = ls_status + new PBString("failed error ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + new PBString("|");
							PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
						// Turns AutoCommit back on after the insert, whatever its outcome.
						c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
					}
				}
			}
			// The status comes from the login check, not from the writes. Row failures show up
			// only as "failed error" text in the message.
			lds_empty_udf_list.ws_status = li_status;
			lds_empty_udf_list.ws_message = ls_status;
			//Now we are all done - so log off the session in case we are using pooled connections
			li_pos = PBSystemFunctions.Pos(ls_action_err_msg, new PBString("database"));
			if( (bool)(li_pos == (PBLong)new PBInt(0)) )
			{
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// Returns the login status and message on a failed login; otherwise the login status with
		// the progress log.
		return lds_empty_udf_list;
	}
}
