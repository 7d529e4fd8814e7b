/*
 * Adds one to the OUT_TIME_NO counter of up to three daily summary rows for an action, then calls
 * uf_upd_sr_assigned_to_6 on the action's assignment. It first reads the action's sr_assigned_to
 * row, whose date, officer, reason and outcome codes key the later lookups together with the
 * service, request and function passed in. The outcome, action and officer summary tables are each
 * read into the same seven sum locals in turn. A row is rewritten through its uf_upd_sr_sum_*
 * helper only when its select succeeds.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
	[PBFunctionAttribute("uf_stats_act_out", PBModifier.Public, PBFunctionType.Function)]
	public virtual void uf_stats_act_out(PBLong a_act_id, PBString a_service, PBString a_request, PBString a_function, PBString a_count)
	{
		// Declaration area 
		PBLong SQLCode = PBLong.DefaultValue;
		PBLong request_id = PBLong.DefaultValue;
		PBLong act_code = PBLong.DefaultValue;
		PBLong details_total = PBLong.DefaultValue;
		PBLong call_sum = PBLong.DefaultValue;
		PBLong refer_sum = PBLong.DefaultValue;
		PBLong count_sum = PBLong.DefaultValue;
		PBLong open_sum = PBLong.DefaultValue;
		PBLong closed_sum = PBLong.DefaultValue;
		PBLong out_time_sum = PBLong.DefaultValue;
		PBLong escalated_sum = PBLong.DefaultValue;
		PBLong increment = PBLong.DefaultValue;
		PBString service = PBString.DefaultValue;
		PBString request = PBString.DefaultValue;
		PBString resp_code = PBString.DefaultValue;
		PBString reason_code = PBString.DefaultValue;
		PBString finalised = PBString.DefaultValue;
		PBString function = PBString.DefaultValue;
		PBString officer_type = PBString.DefaultValue;
		PBString count = PBString.DefaultValue;
		PBString outcome_code = PBString.DefaultValue;
		PBString in_time = PBString.DefaultValue;
		PBString escalate = PBString.DefaultValue;
		PBString closed = PBString.DefaultValue;
		PBDateTime sum_date = PBDateTime.DefaultValue;

		// Code
		// Initialize 
		act_code = a_act_id;
		service = a_service;
		request = a_request;
		function = a_function;

		// A null function would make every FUNCTION_CODE comparison below false, because comparing
		// with NULL never matches. A single space is used in its place, so rows stored with a
		// blank function code can still be found.
		if (PBSystemFunctions.IsNull((PBAny)(function)))
		{
			function = " ";
		}

		count = a_count;
		// This "N" is passed to uf_upd_sr_assigned_to_6 at the end of the method.
		closed = "N";

		// The select writes its results into this array by position. The order here must therefore
		// match the column list and the PBDataType array, and the values are copied back out by
		// index afterwards.
		IPBValue[] assigned_values = new IPBValue[]{request_id, resp_code, sum_date, reason_code, outcome_code, finalised, in_time, escalate};

		// The action id is the only bound input. The eight columns arrive in the order request_id,
		// responsible_code, assign_date, reason_assigned, outcome_code, finalised_ind, in_time_ind
		// and escalated_ind.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select request_id,responsible_code,assign_date,reason_assigned,   outcome_code,finalised_ind,in_time_ind,escalated_ind     from sr_assigned_to    where action_id = ", " "}, new IPBValue[]{act_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{act_code}, assigned_values, new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);

		request_id = (PBLong)assigned_values[0];
		resp_code = (PBString)assigned_values[1];
		sum_date = (PBDateTime)assigned_values[2];
		reason_code = (PBString)assigned_values[3];
		outcome_code = (PBString)assigned_values[4];
		finalised = (PBString)assigned_values[5];
		in_time = (PBString)assigned_values[6];
		escalate = (PBString)assigned_values[7];

		// Each of the three summary rows is raised by this single step of 1.
		increment = new PBLong(1);

		// The outcome summary is touched only when the assignment carries an outcome code that is
		// neither null nor empty. Otherwise the method goes straight to the action summary.
		if (!(PBSystemFunctions.IsNull((PBAny)(outcome_code)) | (outcome_code == "")))
		{
			IPBValue[] outcome_values = new IPBValue[]{call_sum, refer_sum, count_sum, open_sum, closed_sum, out_time_sum, escalated_sum};

			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_OUTCOME    WHERE (OUTCOME_CODE = ", ")AND    (SUM_DATE = ", ")AND    (SERVICE_CODE = ", ")AND    (REQUEST_CODE = ", ")AND    (FUNCTION_CODE = ", ")"}, new IPBValue[]{outcome_code, sum_date, service, request, function}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{outcome_code, sum_date, service, request, function}, outcome_values, new PBDataType[]{PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);

			call_sum = (PBLong)outcome_values[0];
			refer_sum = (PBLong)outcome_values[1];
			count_sum = (PBLong)outcome_values[2];
			open_sum = (PBLong)outcome_values[3];
			closed_sum = (PBLong)outcome_values[4];
			out_time_sum = (PBLong)outcome_values[5];
			escalated_sum = (PBLong)outcome_values[6];

			SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			// SQLCode 0 means a matching summary row was read. A not-found (100) or failed
			// (negative) select skips the update, and no new row is created here.
			if ((SQLCode == 0))
			{
				// If OUT_TIME_NO reads 4, details_total becomes 5 and is passed in the out-time
				// position. The other six counts go back to the helper unchanged.
				details_total = out_time_sum + increment;

				uf_upd_sr_sum_outcome(outcome_code, sum_date, service, request, function, call_sum, refer_sum, count_sum, open_sum, closed_sum, details_total, escalated_sum);
			}
		}

		// This array is built from the sum locals' current values, which may still hold what the
		// outcome lookup returned. The select then overwrites them with the action row's columns.
		IPBValue[] action_values = new IPBValue[]{call_sum, refer_sum, count_sum, open_sum, closed_sum, out_time_sum, escalated_sum};

		// The assignment's reason_assigned value, held in reason_code, is matched against
		// ACTION_CODE. The date, service, request and function keys are the same as in the outcome
		// lookup.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_ACTION    WHERE (ACTION_CODE = ", ")AND    (SUM_DATE = ", ")AND    (SERVICE_CODE = ", ")AND    (REQUEST_CODE = ", ")AND    (FUNCTION_CODE = ", ")"}, new IPBValue[]{reason_code, sum_date, service, request, function}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{reason_code, sum_date, service, request, function}, action_values, new PBDataType[]{PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);

		call_sum = (PBLong)action_values[0];
		refer_sum = (PBLong)action_values[1];
		count_sum = (PBLong)action_values[2];
		open_sum = (PBLong)action_values[3];
		closed_sum = (PBLong)action_values[4];
		out_time_sum = (PBLong)action_values[5];
		escalated_sum = (PBLong)action_values[6];

		SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		if ((SQLCode == 0))
		{
			// The same add-one rule as for the outcome row, now applied to the action row's
			// OUT_TIME_NO.
			details_total = out_time_sum + increment;

			uf_upd_sr_sum_action(reason_code, sum_date, service, request, function, call_sum, refer_sum, count_sum, open_sum, closed_sum, details_total, escalated_sum);
		}

		// Every officer summary row read and written by this method uses officer type "A".
		officer_type = "A";

		IPBValue[] officer_values = new IPBValue[]{call_sum, refer_sum, count_sum, open_sum, closed_sum, out_time_sum, escalated_sum};

		// The officer row needs both codes from the assignment. responsible_code is matched as
		// OFFICER_CODE and reason_assigned as ACTION_CODE, alongside the shared date, service,
		// request and function keys.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_OFFICER    WHERE (OFFICER_CODE = ", ")AND    (OFFICER_TYPE = ", ")AND    (SUM_DATE = ", ")AND    (SERVICE_CODE = ", ")AND    (REQUEST_CODE = ", ")AND    (FUNCTION_CODE = ", ")AND    (ACTION_CODE = ", ")"}, new IPBValue[]{resp_code, officer_type, sum_date, service, request, function, reason_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{resp_code, officer_type, sum_date, service, request, function, reason_code}, officer_values, new PBDataType[]{PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);

		call_sum = (PBLong)officer_values[0];
		refer_sum = (PBLong)officer_values[1];
		count_sum = (PBLong)officer_values[2];
		open_sum = (PBLong)officer_values[3];
		closed_sum = (PBLong)officer_values[4];
		out_time_sum = (PBLong)officer_values[5];
		escalated_sum = (PBLong)officer_values[6];

		SQLCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		if ((SQLCode == 0))
		{
			// Again one is added to OUT_TIME_NO. The remaining six counts are passed through as
			// read.
			details_total = out_time_sum + increment;

			uf_upd_sr_sum_officer(resp_code, officer_type, sum_date, service, request, function, reason_code, call_sum, refer_sum, count_sum, open_sum, closed_sum, details_total, escalated_sum);
		}

		// This call runs whether or not any of the three summary rows was found or updated. It
		// receives the action id and the "N" set at the start.
		uf_upd_sr_assigned_to_6(act_code, closed);
	}
}
