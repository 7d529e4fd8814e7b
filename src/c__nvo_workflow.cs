/*
 * Builds a workflow JSON string for one service request. uo_build_wflow_json stores the request id
 * in il_request, loads colours, reads the request's service, request and function codes, and
 * clears the function code when its override indicator is "Y". It then runs the stacking, joining
 * and processing calls in a fixed sequence on shared instance fields and returns istr_json.
 * uo_stack_active_acts refills a set of parallel arrays from the request's sr_assigned_to rows.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("nvo_workflow", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public partial class c__nvo_workflow : PBNonVisualObject
{
	[PBFunction("uo_build_wflow_json", PBModifier.None, PBFunctionType.Event)]
	public virtual PBString uo_build_wflow_json(PBLong request_id)
	{
		il_request = request_id;
		uo_get_colours();
		// The three codes read here are the keys for the override lookup that follows.
		SELECT("select service_code,request_code,function_code     from sr_requests    where request_id = ", new PBValue(il_request), " ").INTO(istr_service, istr_request, istr_function).USING(c__traveller.GetCurrentApplication().sqlca);
		// An empty function code skips the override lookup and forces istr_oride to "N".
		if (istr_function != new PBString(""))
		{
			SELECT("select oride_ind     from sr_request_fncts    where service_code = ", new PBValue(istr_service), " and    request_code = ", new PBValue(istr_request), " and    function_code = ", new PBValue(istr_function), " ").INTO(istr_oride).USING(c__traveller.GetCurrentApplication().sqlca);
			// If no matching row is found, istr_oride keeps whatever value it already held and the
			// function code is left unchanged.
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
			{
				if (istr_oride == new PBString("Y"))
				{
					// With an override of "Y", the remaining calls see an empty function code.
					istr_function = new PBString("");
				}
			}
		}
		else
		{
			istr_oride = new PBString("N");
		}
		// These calls share instance fields rather than parameters, so they run in this order
		// before istr_json is returned.
		uo_stack_active_acts();
		uo_stack_wflow_acts();
		uo_stack_manual_acts();
		uo_join_stacks();
		uo_process_stack();
		return istr_json;
	}

	[PBFunction("uo_stack_active_acts", PBModifier.None, PBFunctionType.Event)]
	public virtual void uo_stack_active_acts()
	{
		PBLong sqlcode = PBLong.DefaultValue;
		PBLong acts = PBLong.DefaultValue;
		PBUnboundedLongArray lla_empty = new PBUnboundedLongArray();
		PBLong ll_action_id = PBLong.DefaultValue;
		PBLong ll_position_no = PBLong.DefaultValue;
		PBLong ll_after_pos_no = PBLong.DefaultValue;
		PBLong ll_after_action_id = PBLong.DefaultValue;
		PBUnboundedStringArray lsta_empty = new PBUnboundedStringArray();
		PBString ls_reason_assigned = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_finalised_ind = PBString.DefaultValue;
		PBString ls_gen_wflow_code = PBString.DefaultValue;
		PBString ls_officer_notified = PBString.DefaultValue;
		DBCursor c9 = null;
		// Assigning empty arrays stops a repeat call from keeping rows from an earlier request.
		il_all_ord_no.AssignFrom(lla_empty);
		il_a_ord_no.AssignFrom(lla_empty);
		il_a_act_id.AssignFrom(lla_empty);
		il_a_aft_no.AssignFrom(lla_empty);
		il_a_aft_id.AssignFrom(lla_empty);
		istr_a_reqd.AssignFrom(lsta_empty);
		istr_a_offr.AssignFrom(lsta_empty);
		istr_a_genflow_arr.AssignFrom(lsta_empty);
		acts = new PBInt(0);
		ll_after_action_id = new PBInt(0);
		DECLARE(out c9, "   select action_id,position_no,after_pos_no,reason_assigned,responsible_code,finalised_ind,gen_wflow_code,officer_notified    from sr_assigned_to    where request_id = ", new PBValue(il_request), "    order by position_no,action_id asc ");
		if (c9 == null)
		{
			DECLARE(out c9, "   select action_id,position_no,after_pos_no,reason_assigned,responsible_code,finalised_ind,gen_wflow_code,officer_notified    from sr_assigned_to    where request_id = ", new PBValue(il_request), "    order by position_no,action_id asc ");
		}
		OPEN(c9);
		sqlcode = new PBInt(0);
		// The loop stops on the first nonzero SQLCode, either 100 at the end of the rows or an
		// error, and the cursor is closed in both cases.
		while (sqlcode == new PBInt(0))
		{
			FETCH(c9).INTO(ll_action_id, ll_position_no, ll_after_pos_no, ls_reason_assigned, ls_responsible_code, ls_finalised_ind, ls_gen_wflow_code, ls_officer_notified);
			sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if (sqlcode == new PBInt(0))
			{
				// Null columns get defaults: 0 for numbers, "" for reason and responsible code,
				// and "N" for officer notified. The finalised and workflow codes are stored as
				// fetched.
				if (IsNull(ll_position_no))
				{
					ll_position_no = new PBInt(0);
				}
				if (IsNull(ll_action_id))
				{
					ll_action_id = new PBInt(0);
				}
				if (IsNull(ll_after_pos_no))
				{
					ll_after_pos_no = new PBInt(0);
				}
				if (IsNull(ls_reason_assigned))
				{
					ls_reason_assigned = new PBString("");
				}
				if (IsNull(ls_responsible_code))
				{
					ls_responsible_code = new PBString("");
				}
				if (IsNull(ls_officer_notified))
				{
					ls_officer_notified = new PBString("N");
				}
				// acts counts rows from 1, so every array holds the same row at index acts. For
				// example, the third fetched row lands at index 3 in each array.
				acts += new PBInt(1);
				il_a_ord_no[il_a_ord_no.Extend((int)acts)] = ll_position_no;
				il_a_act_id[il_a_act_id.Extend((int)acts)] = ll_action_id;
				il_a_aft_no[il_a_aft_no.Extend((int)acts)] = ll_after_pos_no;
				// The after-action id always starts at 0 here, whatever the row holds.
				il_a_aft_id[il_a_aft_id.Extend((int)acts)] = new PBInt(0);
				istr_a_reqd[istr_a_reqd.Extend((int)acts)] = ls_reason_assigned;
				istr_a_final[istr_a_final.Extend((int)acts)] = ls_finalised_ind;
				istr_a_offr[istr_a_offr.Extend((int)acts)] = ls_responsible_code;
				istr_a_genflow_arr[istr_a_genflow_arr.Extend((int)acts)] = ls_gen_wflow_code;
				istr_a_officer_notified[istr_a_officer_notified.Extend((int)acts)] = ls_officer_notified;
			}
		}
		CLOSE(c9);
	}
}
