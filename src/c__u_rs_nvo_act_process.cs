/*
 * Removes one assigned action's share from three daily summary tables, keyed by action code, by
 * outcome code and by officer. The method first reads the action's assignment row and turns its
 * flags and the a_count argument into a fixed set of zero or minus-one deltas. It then applies
 * those same deltas to each table in turn. For each table it selects the current tallies, creates
 * a zero row when none exists, adds the deltas and writes the totals back through the matching
 * uf_upd method. All statements run on the application's sqlca transaction, and a database error
 * ends the method at that point.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("u_rs_nvo_act_process", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
	#region user functions

	/// <summary>
	/// Takes the action id to look up, the service, request and function codes, and a flag that
	/// says whether the action was counted (Y) or referred (anything else). It returns nothing, so
	/// a caller cannot tell from the result whether any table changed.
	/// </summary>
	[PBFunctionAttribute("uf_stats_act_rem")]
	public virtual void uf_stats_act_rem(PBLong a_act_id, PBString a_service, PBString a_request, PBString a_function, PBString a_count)
	{
		#region variable declarations

		// Holds the SQLCode of each tally select so it can be tested twice: once for a real error
		// and once for a missing row.
		PBLong li_sqlcode=PBLong.DefaultValue;

		PBLong li_request_id=PBLong.DefaultValue;

		PBLong li_act_id=PBLong.DefaultValue;

		PBLong li_call=PBLong.DefaultValue;

		PBLong li_count=PBLong.DefaultValue;

		PBLong li_refer=PBLong.DefaultValue;

		PBLong li_open=PBLong.DefaultValue;

		PBLong li_close=PBLong.DefaultValue;

		PBLong li_time=PBLong.DefaultValue;

		PBLong li_escalated=PBLong.DefaultValue;

		PBLong li_call_out=PBLong.DefaultValue;

		PBLong li_count_out=PBLong.DefaultValue;

		PBLong li_refer_out=PBLong.DefaultValue;

		PBLong li_close_out=PBLong.DefaultValue;

		PBLong li_open_out=PBLong.DefaultValue;

		PBLong li_time_out=PBLong.DefaultValue;

		PBLong li_escalated_out=PBLong.DefaultValue;

		PBLong li_call_in=PBLong.DefaultValue;

		PBLong li_count_in=PBLong.DefaultValue;

		PBLong li_refer_in=PBLong.DefaultValue;

		PBLong li_open_in=PBLong.DefaultValue;

		// Delta for the closed tally. It pairs with li_open_in so that exactly one of open and
		// closed drops for the action.
		PBLong li_const_in=PBLong.DefaultValue;

		PBLong li_time_in=PBLong.DefaultValue;

		PBLong li_escalated_in=PBLong.DefaultValue;

		PBString ls_scode=PBString.DefaultValue;

		PBString ls_code=PBString.DefaultValue;

		PBString ls_function=PBString.DefaultValue;

		PBString ls_action=PBString.DefaultValue;

		PBString ls_type=PBString.DefaultValue;

		PBString ls_escalated=PBString.DefaultValue;

		PBString ls_time=PBString.DefaultValue;

		PBString ls_outcome=PBString.DefaultValue;

		PBString ls_responsible=PBString.DefaultValue;

		PBString ls_count=PBString.DefaultValue;

		PBString ls_closed=PBString.DefaultValue;

		PBDateTime ldt_day=PBDateTime.DefaultValue;

		#endregion

		li_act_id = a_act_id;
		ls_scode = a_service;
		ls_code = a_request;
		ls_function = a_function;
		// A null function code is replaced by a single space so that a non-null value keys the
		// select, insert and update of every summary row. A null would never match in an SQL
		// equality test.
		if (PBSystemFunctions.IsNull((PBAny)ls_function))
		{
			ls_function = new PBString(" ");
		}
		ls_count = a_count;

		// Reads the assignment of this action. It supplies the officer, summary day, action
		// reason, outcome and the flags that decide which tallies to lower. If no row matches,
		// or the select fails, no summary is lowered.
		IPBValue[] lv_assigned = new IPBValue[] {li_request_id, ls_responsible, ldt_day, ls_action, ls_closed, ls_time, ls_escalated, ls_outcome};
		DBOutputVarInfo[] lv_assigned_info = new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)};
		IPBValue[] lv_assigned_key = new IPBValue[] {li_act_id};
		DBStatement lv_assigned_sql = new DBStatement(new DBStatement(new string[] {"select request_id,responsible_code,assign_date,reason_assigned,   finalised_ind,in_time_ind,escalated_ind,outcome_code     from sr_assigned_to    where action_id = ", " "}, lv_assigned_key), lv_assigned_info);
		PBSQL.Select(PBSession.CurrentSession.rtthis, lv_assigned_sql, new IPBValue[] {li_act_id}, lv_assigned, new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		li_request_id = (PBLong)(lv_assigned[0]);
		ls_responsible = (PBString)(lv_assigned[1]);
		ldt_day = (PBDateTime)(lv_assigned[2]);
		ls_action = (PBString)(lv_assigned[3]);
		ls_closed = (PBString)(lv_assigned[4]);
		ls_time = (PBString)(lv_assigned[5]);
		ls_escalated = (PBString)(lv_assigned[6]);
		ls_outcome = (PBString)(lv_assigned[7]);
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0)
		{
			return;
		}
		// The call tally always drops by one. The other *_in values are chosen below and stay the
		// same for all three tables.
		li_call_in = -1;
		// Count and refer are exclusive: Y lowers count and leaves refer, and any other value
		// lowers refer instead.
		if (ls_count == new PBString("Y"))
		{
			li_count_in = -1;
			li_refer_in = 0;
		}
		else
		{
			li_refer_in = -1;
			li_count_in = 0;
		}
		// The finalised flag from sr_assigned_to picks closed or open in the same exclusive way.
		if (ls_closed == new PBString("Y"))
		{
			li_const_in = -1;
			li_open_in = 0;
		}
		else
		{
			li_open_in = -1;
			li_const_in = 0;
		}
		// The out_time tally counts late actions, so an in-time Y leaves it alone and any other
		// value lowers it by one.
		if (ls_time == new PBString("Y"))
		{
			li_time_in = 0;
		}
		else
		{
			li_time_in = -1;
		}
		// Escalated drops only when the assignment was marked escalated.
		if (ls_escalated == new PBString("Y"))
		{
			li_escalated_in = -1;
		}
		else
		{
			li_escalated_in = 0;
		}

		// The output array is seeded from the li_*_out locals and read back after the select. The
		// key values follow the WHERE clause order: action, day, service, request, function.
		IPBValue[] lv_action = new IPBValue[] {li_call_out, li_refer_out, li_count_out, li_open_out, li_close_out, li_time_out, li_escalated_out};
		DBOutputVarInfo[] lv_action_info = new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)};
		IPBValue[] lv_action_key = new IPBValue[] {ls_action, ldt_day, ls_scode, ls_code, ls_function};
		DBStatement lv_action_sql = new DBStatement(new DBStatement(new string[] {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from SR_SUM_ACTION    WHERE (ACTION_CODE = ", ")AND    (SUM_DATE = ", ")AND    (SERVICE_CODE = ", ")AND    (REQUEST_CODE = ", ")AND    (FUNCTION_CODE = ", ")"}, lv_action_key), lv_action_info);
		PBSQL.Select(PBSession.CurrentSession.rtthis, lv_action_sql, new IPBValue[] {ls_action, ldt_day, ls_scode, ls_code, ls_function}, lv_action, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
		li_call_out = (PBLong)(lv_action[0]);
		li_refer_out = (PBLong)(lv_action[1]);
		li_count_out = (PBLong)(lv_action[2]);
		li_open_out = (PBLong)(lv_action[3]);
		li_close_out = (PBLong)(lv_action[4]);
		li_time_out = (PBLong)(lv_action[5]);
		li_escalated_out = (PBLong)(lv_action[6]);
		// A failed select ends the method. No row found is taken as a missing summary row. The
		// row is inserted and its tallies start at zero, so the update
		// below writes -1 for each tally this action touched. Example: a missing row with count
		// "Y", open and not escalated ends as call -1, count -1, refer 0, open -1, closed 0.
		li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// SQLCode 100 means no row was found. Any other non-zero code is an error, and the method
		// stops before it touches the action summary.
		if (li_sqlcode != (PBLong)0 && li_sqlcode != (PBLong)100)
		{
			return;
		}
		if (li_sqlcode != (PBLong)0)
		{
			uf_ins_sr_sum_action(ls_action, ldt_day, ls_scode, ls_code, ls_function);
			li_call_out = (PBLong)0;
			li_refer_out = (PBLong)0;
			li_count_out = (PBLong)0;
			li_open_out = (PBLong)0;
			li_close_out = (PBLong)0;
			li_time_out = (PBLong)0;
			li_escalated_out = (PBLong)0;
		}
		// Each new total is the stored tally plus its delta. Example: a stored row of call 5,
		// count 3, refer 2, open 4, closed 1, out_time 2 and escalated 1, with count "N",
		// finalised "Y", in-time "N" and escalated "Y", gives call 4, count 3, refer 1, open 4,
		// closed 0, out_time 1 and escalated 0.
		li_call = li_call_out + li_call_in;
		li_count = li_count_out + li_count_in;
		li_refer = li_refer_out + li_refer_in;
		li_close = li_close_out + li_const_in;
		li_open = li_open_out + li_open_in;
		li_escalated = li_escalated_out + li_escalated_in;
		li_time = li_time_out + li_time_in;
		uf_upd_sr_sum_action(ls_action, ldt_day, ls_scode, ls_code, ls_function, li_call, li_refer, li_count, li_open, li_close, li_time, li_escalated);
		// An action with a null or empty outcome is counted under the NORESPONSE outcome row, so
		// it is lowered there rather than skipped.
		if (PBSystemFunctions.IsNull((PBAny)ls_outcome) || ls_outcome == new PBString(""))
		{
			ls_outcome = new PBString("NORESPONSE");
		}

		// The outcome select reuses the same *_out locals and deltas. Only the first key changes,
		// from action code to outcome code.
		IPBValue[] lv_outcome = new IPBValue[] {li_call_out, li_refer_out, li_count_out, li_open_out, li_close_out, li_time_out, li_escalated_out};
		DBOutputVarInfo[] lv_outcome_info = new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)};
		IPBValue[] lv_outcome_key = new IPBValue[] {ls_outcome, ldt_day, ls_scode, ls_code, ls_function};
		DBStatement lv_outcome_sql = new DBStatement(new DBStatement(new string[] {"select CALL_NO,   REFER_NO,   COUNT_NO,   OPEN_NO,   CLOSED_NO,   OUT_TIME_NO,   ESCALATED_NO     from SR_SUM_OUTCOME    WHERE (OUTCOME_CODE = ", ")AND    (SUM_DATE = ", ")AND    (SERVICE_CODE = ", ")AND    (REQUEST_CODE = ", ")AND    (FUNCTION_CODE = ", ")"}, lv_outcome_key), lv_outcome_info);
		PBSQL.Select(PBSession.CurrentSession.rtthis, lv_outcome_sql, new IPBValue[] {ls_outcome, ldt_day, ls_scode, ls_code, ls_function}, lv_outcome, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
		li_call_out = (PBLong)(lv_outcome[0]);
		li_refer_out = (PBLong)(lv_outcome[1]);
		li_count_out = (PBLong)(lv_outcome[2]);
		li_open_out = (PBLong)(lv_outcome[3]);
		li_close_out = (PBLong)(lv_outcome[4]);
		li_time_out = (PBLong)(lv_outcome[5]);
		li_escalated_out = (PBLong)(lv_outcome[6]);
		li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// An error here returns after the action summary has already been written, so the outcome
		// and officer rows keep their old tallies.
		if (li_sqlcode != (PBLong)0 && li_sqlcode != (PBLong)100)
		{
			return;
		}
		if (li_sqlcode != (PBLong)0)
		{
			uf_ins_sr_sum_outcome(ls_outcome, ldt_day, ls_scode, ls_code, ls_function);
			li_call_out = (PBLong)0;
			li_refer_out = (PBLong)0;
			li_count_out = (PBLong)0;
			li_open_out = (PBLong)0;
			li_close_out = (PBLong)0;
			li_time_out = (PBLong)0;
			li_escalated_out = (PBLong)0;
		}
		// The outcome totals use the same deltas as the action totals, so one action lowers both
		// rows by equal amounts.
		li_call = li_call_out + li_call_in;
		li_count = li_count_out + li_count_in;
		li_refer = li_refer_out + li_refer_in;
		li_close = li_close_out + li_const_in;
		li_open = li_open_out + li_open_in;
		li_escalated = li_escalated_out + li_escalated_in;
		li_time = li_time_out + li_time_in;

		uf_upd_sr_sum_outcome(ls_outcome, ldt_day, ls_scode, ls_code, ls_function, li_call, li_refer, li_count, li_open, li_close, li_time, li_escalated);
		// Officer rows are filtered by officer type A, so only rows of that type are lowered here.
		ls_type = new PBString("A");

		IPBValue[] lv_officer = new IPBValue[] {li_call_out, li_refer_out, li_count_out, li_open_out, li_close_out, li_time_out, li_escalated_out};
		DBOutputVarInfo[] lv_officer_info = new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)};
		// The officer row has seven key parts: the responsible code from the assignment, then
		// type, day, service, request, function and action code.
		IPBValue[] lv_officer_key = new IPBValue[] {ls_responsible, ls_type, ldt_day, ls_scode, ls_code, ls_function, ls_action};
		DBStatement lv_officer_sql = new DBStatement(new DBStatement(new string[] {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_officer    WHERE (officer_code = ", ")AND    (officer_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (action_code = ", ")"}, lv_officer_key), lv_officer_info);
		PBSQL.Select(PBSession.CurrentSession.rtthis, lv_officer_sql, new IPBValue[] {ls_responsible, ls_type, ldt_day, ls_scode, ls_code, ls_function, ls_action}, lv_officer, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
		li_call_out = (PBLong)(lv_officer[0]);
		li_refer_out = (PBLong)(lv_officer[1]);
		li_count_out = (PBLong)(lv_officer[2]);
		li_open_out = (PBLong)(lv_officer[3]);
		li_close_out = (PBLong)(lv_officer[4]);
		li_time_out = (PBLong)(lv_officer[5]);
		li_escalated_out = (PBLong)(lv_officer[6]);
		li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// An error at this point leaves the action and outcome rows already lowered while the
		// officer row keeps its old tallies.
		if (li_sqlcode != (PBLong)0 && li_sqlcode != (PBLong)100)
		{
			return;
		}
		if (li_sqlcode != (PBLong)0)
		{
			uf_ins_sr_sum_officer(ls_responsible, ls_type, ldt_day, ls_scode, ls_code, ls_function, ls_action);
			li_call_out = (PBLong)0;
			li_refer_out = (PBLong)0;
			li_count_out = (PBLong)0;
			li_open_out = (PBLong)0;
			li_close_out = (PBLong)0;
			li_time_out = (PBLong)0;
			li_escalated_out = (PBLong)0;
		}
		// The officer totals start from zero when the row was just created, so a new officer row
		// ends with -1 for each tally this action touched.
		li_call = li_call_out + li_call_in;
		li_count = li_count_out + li_count_in;
		li_refer = li_refer_out + li_refer_in;
		li_close = li_close_out + li_const_in;
		li_open = li_open_out + li_open_in;
		li_escalated = li_escalated_out + li_escalated_in;
		li_time = li_time_out + li_time_in;
		// The officer update is the last step. When no select fails, all three summary tables end
		// lowered by the same deltas.
		uf_upd_sr_sum_officer(ls_responsible, ls_type, ldt_day, ls_scode, ls_code, ls_function, ls_action, li_call, li_refer, li_count, li_open, li_close, li_time, li_escalated);
	}

	#endregion

}
