/*
 * Checks, after validating the caller's login, whether each user-defined field on a request that
 * the given save stage treats as mandatory has a stored value. Each entry of the input list is
 * first spread across parallel arrays. The stored value for each entry is then read one row at a
 * time: from the request table when the entry's action id is zero, and from the action table
 * otherwise. "Input" saves enforce indicator "I", "Final" saves enforce "Y", and the first empty
 * or null value stops the scan. Once login passes, the reply's status is 0, so pass or fail is
 * told only by its message.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;

public partial class c__ws_merit_request : PBNonVisualObject
{
	#region Method c__ws_merit_request.ws_check_mandatory_udfs

	/// <summary>
	/// When login fails, the reply carries only the login status and message. Otherwise it carries
	/// request_id, status 0, a message that is either the entry-count text or the mandatory-field
	/// failure text, and a one-entry placeholder list. A save type other than "Input" or "Final"
	/// checks nothing, so it always gets the count text.
	/// </summary>
	[PBFunction("ws_check_mandatory_udfs", PBModifier.None, PBFunctionType.Function)]
	public virtual c__request_udf_list ws_check_mandatory_udfs
		( PBString user_id,
		  PBString password,
		  PBLong request_id,
		  c__request_udf_list a_data,
		  PBString a_save_type)
	{
		PBLong li_Counter = PBLong.DefaultValue;
		PBLong li_Max = PBLong.DefaultValue;
		// Holds the login status, which is copied into the reply only when login fails.
		PBLong li_div_rc = PBLong.DefaultValue;
		PBLong li_udf_number = PBLong.DefaultValue;
		PBUnboundedLongArray ll_udf_order = new PBUnboundedLongArray();
		PBUnboundedLongArray ll_udf_number = new PBUnboundedLongArray();
		PBUnboundedLongArray ll_action_id = new PBUnboundedLongArray();
		PBUnboundedLongArray ll_udf_fld_size = new PBUnboundedLongArray();
		PBLong ll_udf_action_id = PBLong.DefaultValue;
		PBUnboundedLongArray ll_udf_depends = new PBUnboundedLongArray();
		PBLong rc__ = PBLong.DefaultValue;
		PBString ls_msg1 = PBString.DefaultValue;
		PBString ls_udf_mandatory_ind = PBString.DefaultValue;
		PBString ls_udf_value = PBString.DefaultValue;
		PBUnboundedStringArray lsa_action_required = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_action_required_code = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_udf_action_comp = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_udf_action_reqd = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_udf_active_ind = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_udf_mandatory_ind = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_udf_name = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_udf_op_code = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_udf_dep_value = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_udf_type = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_udf_looktype = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_udf_level = new PBUnboundedStringArray();
		PBString ls_process = PBString.DefaultValue;
		PBUnboundedStringArray lsa_ui_data = new PBUnboundedStringArray();
		PBString ls_ldata = PBString.DefaultValue;
		// Login validation flag; when it is false, none of the database work below runs.
		PBBoolean lb_Check = PBBoolean.DefaultValue;
		c__login_result lstr_ls_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__request_udf_list lstr_request_udf_list = (c__request_udf_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list));
		c__request_udf_list lstr_data = (c__request_udf_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_udf_list));
		c__udf_details lstr_udf_details = (c__udf_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__udf_details));
		// Builds the reply's field list, which gets one placeholder entry rather than the input
		// entries.
		PBUnboundedArray lstr_udfs = new PBUnboundedArray(typeof(c__udf_details));
		// The login check supplies the validated flag, a status and a message; the message is kept
		// for the "database" test near the end.
		lstr_ls_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_Check = lstr_ls_result.validated;
		li_div_rc = lstr_ls_result.ws_status;
		ls_msg1 = lstr_ls_result.ws_message;
		li_udf_number = request_id;
		ls_process = a_save_type;
		lstr_request_udf_list = PBSystemFunctions.PBClone(a_data);
		// On a failed login, request_id and udf_dets on the reply stay at their defaults.
		if (lb_Check == (PBBoolean)false)
		{
			lstr_data.ws_status = li_div_rc;
			lstr_data.ws_message = ls_msg1;
		}
		else
		{
			// li_Max is the upper bound of the input list; with zero entries both loops are
			// skipped and the count text is returned.
			li_Max = PBSystemFunctions.UpperBound(lstr_request_udf_list.udf_dets);
			// For example, three entries give "Found  3entries|", with two spaces after Found and
			// none before entries; this text stays the message unless a check fails.
			ls_ldata += (PBString)"Found  " + PBSystemFunctions.String(li_Max) + (PBString)"entries|";
			// Stores each entry's fields at the same index in every array, so index i in any array
			// refers to input entry i in the lookups below.
			for (li_Counter = (PBLong)(PBInt)1; li_Counter <= li_Max; li_Counter += (PBLong)(PBInt)1)
			{
				lstr_udf_details = PBSystemFunctions.PBClone((c__udf_details)((PBArray)lstr_request_udf_list.udf_dets)[li_Counter]);
				((PBArray)ll_udf_number)[ll_udf_number.Extend((int)li_Counter)] = lstr_udf_details.udf_number;
				((PBArray)ll_udf_order)[ll_udf_order.Extend((int)li_Counter)] = lstr_udf_details.udf_order;
				((PBArray)lsa_udf_name)[lsa_udf_name.Extend((int)li_Counter)] = lstr_udf_details.udf_name;
				((PBArray)lsa_udf_type)[lsa_udf_type.Extend((int)li_Counter)] = lstr_udf_details.udf_type;
				((PBArray)lsa_udf_looktype)[lsa_udf_looktype.Extend((int)li_Counter)] = lstr_udf_details.udf_looktype;
				((PBArray)ll_udf_depends)[ll_udf_depends.Extend((int)li_Counter)] = lstr_udf_details.udf_depends;
				((PBArray)lsa_udf_op_code)[lsa_udf_op_code.Extend((int)li_Counter)] = lstr_udf_details.udf_op_code;
				((PBArray)lsa_udf_dep_value)[lsa_udf_dep_value.Extend((int)li_Counter)] = lstr_udf_details.udf_dep_value;
				((PBArray)ll_udf_fld_size)[ll_udf_fld_size.Extend((int)li_Counter)] = lstr_udf_details.udf_fld_size;
				((PBArray)lsa_udf_mandatory_ind)[lsa_udf_mandatory_ind.Extend((int)li_Counter)] = lstr_udf_details.udf_mandatory_ind;
				((PBArray)lsa_udf_active_ind)[lsa_udf_active_ind.Extend((int)li_Counter)] = lstr_udf_details.udf_active_ind;
				((PBArray)lsa_udf_action_reqd)[lsa_udf_action_reqd.Extend((int)li_Counter)] = lstr_udf_details.udf_action_reqd;
				((PBArray)lsa_udf_action_comp)[lsa_udf_action_comp.Extend((int)li_Counter)] = lstr_udf_details.udf_action_comp;
				((PBArray)ll_action_id)[ll_action_id.Extend((int)li_Counter)] = lstr_udf_details.udf_action_id;
				((PBArray)lsa_ui_data)[lsa_ui_data.Extend((int)li_Counter)] = lstr_udf_details.udf_data;
				((PBArray)lsa_udf_level)[lsa_udf_level.Extend((int)li_Counter)] = lstr_udf_details.udf_level;
				((PBArray)lsa_action_required)[lsa_action_required.Extend((int)li_Counter)] = lstr_udf_details.action_required;
				((PBArray)lsa_action_required_code)[lsa_action_required_code.Extend((int)li_Counter)] = lstr_udf_details.action_required_code;
			}
			// For each entry, fetches its stored value and tests it against the save stage; each
			// lookup overwrites ls_udf_value.
			for (li_Counter = (PBLong)(PBInt)1; li_Counter <= li_Max; li_Counter += (PBLong)(PBInt)1)
			{
				// The mandatory indicator comes from the caller's entry, not from the database.
				ls_udf_mandatory_ind = (PBString)((PBArray)lsa_udf_mandatory_ind)[li_Counter];
				// An action id of zero sends the lookup to the request table; any other value uses
				// that id against the action table.
				if (((PBLong)((PBArray)ll_action_id)[li_Counter] == (PBLong)(PBInt)0))
				{
					IPBValue[] values1 = new IPBValue[1];
					// The target for the selected data_value starts empty on every loop pass.
					values1[0] = (PBString)"";
					nint rtargetsess1 = PBSession.CurrentSession.rtthis;
					string[] rcmdtext1 = new string[6];
					// The six text fragments interleave with the five bound values in order:
					// request id, order, udf number, level, type; the last fragment ends the
					// statement.
					rcmdtext1[0] = "select data_value     from sr_req_udf    where request_id = ";
					rcmdtext1[1] = " and    order_no = ";
					rcmdtext1[2] = " and    udf_no = ";
					rcmdtext1[3] = " and    udf_level = ";
					rcmdtext1[4] = " and    udf_type = ";
					rcmdtext1[5] = " ";
					IPBValue[] rvalues1 = new IPBValue[5];
					rvalues1[0] = request_id;
					rvalues1[1] = (PBLong)((PBArray)ll_udf_order)[ll_udf_order.Extend((int)li_Counter)];
					rvalues1[2] = (PBLong)((PBArray)ll_udf_number)[ll_udf_number.Extend((int)li_Counter)];
					rvalues1[3] = (PBString)((PBArray)lsa_udf_level)[lsa_udf_level.Extend((int)li_Counter)];
					rvalues1[4] = (PBString)((PBArray)lsa_udf_type)[lsa_udf_type.Extend((int)li_Counter)];
					DBStatement rsqlstat1 = new DBStatement(rcmdtext1, rvalues1);
					DBOutputVarInfo[] rout1 = new DBOutputVarInfo[1];
					rout1[0] = new DBOutputVarInfo(false);
					DBStatement rnewsqlstat1 = new DBStatement(rsqlstat1, rout1);
					// The same five values are rebuilt for the Select call and must keep the same
					// order as the gaps in the text fragments.
					rvalues1 = new IPBValue[5];
					rvalues1[0] = request_id;
					rvalues1[1] = (PBLong)((PBArray)ll_udf_order)[ll_udf_order.Extend((int)li_Counter)];
					rvalues1[2] = (PBLong)((PBArray)ll_udf_number)[ll_udf_number.Extend((int)li_Counter)];
					rvalues1[3] = (PBString)((PBArray)lsa_udf_level)[lsa_udf_level.Extend((int)li_Counter)];
					rvalues1[4] = (PBString)((PBArray)lsa_udf_type)[lsa_udf_type.Extend((int)li_Counter)];
					// A single string column comes back into values1[0].
					PBDataType[] rcoltypes1 = new PBDataType[1];
					rcoltypes1[0] = PBDataType.String;
					PBSQL.Select(rtargetsess1, rnewsqlstat1, rvalues1, values1, rcoltypes1, c__traveller.GetCurrentApplication().sqlca);
					// Whatever the select left in the target becomes the value tested below; on
					// this pass it started as an empty string.
					ls_udf_value = (PBString)values1[0];
				}
				else
				{
					IPBValue[] values2 = new IPBValue[1];
					// Unlike the request branch, the target here starts with the value left by the
					// previous entry's lookup.
					values2[0] = ls_udf_value;
					nint rtargetsess2 = PBSession.CurrentSession.rtthis;
					string[] rcmdtext2 = new string[6];
					// The action-level lookup is keyed by action id instead of request id, and it
					// matches the level against act_level_ind.
					rcmdtext2[0] = "select data_value     from sr_act_udf    where action_id = ";
					rcmdtext2[1] = " and    order_no = ";
					rcmdtext2[2] = " and    udf_no = ";
					rcmdtext2[3] = " and    act_level_ind = ";
					rcmdtext2[4] = " and    udf_type = ";
					rcmdtext2[5] = " ";
					IPBValue[] rvalues2 = new IPBValue[5];
					rvalues2[0] = (PBLong)((PBArray)ll_action_id)[ll_action_id.Extend((int)li_Counter)];
					rvalues2[1] = (PBLong)((PBArray)ll_udf_order)[ll_udf_order.Extend((int)li_Counter)];
					rvalues2[2] = (PBLong)((PBArray)ll_udf_number)[ll_udf_number.Extend((int)li_Counter)];
					rvalues2[3] = (PBString)((PBArray)lsa_udf_level)[lsa_udf_level.Extend((int)li_Counter)];
					rvalues2[4] = (PBString)((PBArray)lsa_udf_type)[lsa_udf_type.Extend((int)li_Counter)];
					DBStatement rsqlstat2 = new DBStatement(rcmdtext2, rvalues2);
					DBOutputVarInfo[] rout2 = new DBOutputVarInfo[1];
					rout2[0] = new DBOutputVarInfo(false);
					DBStatement rnewsqlstat2 = new DBStatement(rsqlstat2, rout2);
					rvalues2 = new IPBValue[5];
					rvalues2[0] = (PBLong)((PBArray)ll_action_id)[ll_action_id.Extend((int)li_Counter)];
					rvalues2[1] = (PBLong)((PBArray)ll_udf_order)[ll_udf_order.Extend((int)li_Counter)];
					rvalues2[2] = (PBLong)((PBArray)ll_udf_number)[ll_udf_number.Extend((int)li_Counter)];
					rvalues2[3] = (PBString)((PBArray)lsa_udf_level)[lsa_udf_level.Extend((int)li_Counter)];
					rvalues2[4] = (PBString)((PBArray)lsa_udf_type)[lsa_udf_type.Extend((int)li_Counter)];
					PBDataType[] rcoltypes2 = new PBDataType[1];
					rcoltypes2[0] = PBDataType.String;
					PBSQL.Select(rtargetsess2, rnewsqlstat2, rvalues2, values2, rcoltypes2, c__traveller.GetCurrentApplication().sqlca);
					ls_udf_value = (PBString)values2[0];
					// Any nonzero SQLCode, including no matching row, clears the value, so the
					// entry counts as empty in the mandatory test.
					rc__ = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if (rc__ != (PBLong)(PBInt)0) ls_udf_value = (PBString)"";
				}
				// Compares the parameter directly; ls_process holds the same text but is not read
				// here.
				if (a_save_type == (PBString)"Input")
				{
					// The "Input" stage enforces only indicator "I"; an entry marked "Y" passes
					// here even when empty.
					if (ls_udf_mandatory_ind == (PBString)"I" && (PBSystemFunctions.IsNull(ls_udf_value) || ls_udf_value == (PBString)""))
					{
						// Replaces the count text entirely and stops at the first failing entry,
						// so later entries are not looked up.
						ls_ldata = (PBString)"Failed Error - Mandatory Fields needs to be entered";
						break;
					}
				}
				else if (a_save_type == (PBString)"Final")
				{
					// The "Final" stage enforces only "Y"; entries marked "I" are not checked at
					// this stage.
					if (ls_udf_mandatory_ind == (PBString)"Y" && (PBSystemFunctions.IsNull(ls_udf_value) || ls_udf_value == (PBString)""))
					{
						ls_ldata = (PBString)"Failed Error - Mandatory Fields needs to be entered";
						break;
					}
				}
			}
			// Each following Extend(1) returns index 1, so all sixteen assignments fill the same
			// single placeholder entry, with zero numbers, empty text, and "N" as the active
			// indicator.
			lstr_data.request_id = request_id;
			((c__udf_details)((PBArray)lstr_udfs)[lstr_udfs.Extend(1)]).udf_number = (PBLong)(PBInt)0;
			((c__udf_details)((PBArray)lstr_udfs)[lstr_udfs.Extend(1)]).udf_order = (PBLong)(PBInt)0;
			((c__udf_details)((PBArray)lstr_udfs)[lstr_udfs.Extend(1)]).udf_name = (PBString)"";
			((c__udf_details)((PBArray)lstr_udfs)[lstr_udfs.Extend(1)]).udf_type = (PBString)"";
			((c__udf_details)((PBArray)lstr_udfs)[lstr_udfs.Extend(1)]).udf_depends = (PBLong)(PBInt)0;
			((c__udf_details)((PBArray)lstr_udfs)[lstr_udfs.Extend(1)]).udf_op_code = (PBString)"";
			((c__udf_details)((PBArray)lstr_udfs)[lstr_udfs.Extend(1)]).udf_dep_value = (PBString)"";
			((c__udf_details)((PBArray)lstr_udfs)[lstr_udfs.Extend(1)]).udf_fld_size = (PBLong)(PBInt)0;
			((c__udf_details)((PBArray)lstr_udfs)[lstr_udfs.Extend(1)]).udf_mandatory_ind = (PBString)"";
			((c__udf_details)((PBArray)lstr_udfs)[lstr_udfs.Extend(1)]).udf_active_ind = (PBString)"N";
			((c__udf_details)((PBArray)lstr_udfs)[lstr_udfs.Extend(1)]).udf_action_reqd = (PBString)"";
			((c__udf_details)((PBArray)lstr_udfs)[lstr_udfs.Extend(1)]).udf_action_comp = (PBString)"";
			((c__udf_details)((PBArray)lstr_udfs)[lstr_udfs.Extend(1)]).udf_action_id = (PBLong)(PBInt)0;
			((c__udf_details)((PBArray)lstr_udfs)[lstr_udfs.Extend(1)]).action_required = (PBString)"";
			((c__udf_details)((PBArray)lstr_udfs)[lstr_udfs.Extend(1)]).udf_data = (PBString)"";
			((c__udf_details)((PBArray)lstr_udfs)[lstr_udfs.Extend(1)]).udf_level = (PBString)"";
			// Status is 0 even after a mandatory failure; callers tell failure from the message
			// text.
			lstr_data.ws_status = (PBLong)(PBInt)0;
			lstr_data.ws_message = ls_ldata;
			// Copies the one-entry placeholder list into the reply, replacing whatever udf_dets
			// held.
			lstr_data.udf_dets.AssignFrom(lstr_udfs);
			// li_Max is reused here to hold a position, which is nonzero when the login message
			// contains "database".
			li_Max = PBSystemFunctions.Pos(ls_msg1, (PBString)"database");
			if (li_Max != (PBLong)(PBInt)0)
			{
				// Calls Stop on the application's shared transaction object, which every lookup
				// above used; this runs only after all lookups are done.
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// Both branches return the same reply structure; only the fields set differ.
		return lstr_data;
	}


	#endregion
}
