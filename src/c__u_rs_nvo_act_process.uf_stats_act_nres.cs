public partial class c__u_rs_nvo_act_process : Sybase.PowerBuilder.PBNonVisualObject {
	/// <summary>
	/// Records one action in the outcome summary. It reads the action's row from sr_assigned_to,
	/// turns its flags and a_count into 0/1 increments, finds the SR_SUM_OUTCOME row keyed by
	/// outcome, assign date, a_service, a_request and function code, and writes back the old totals
	/// plus the increments through uf_upd_sr_sum_outcome. a_act_id selects the assignment row.
	/// a_count decides whether the action adds to COUNT_NO or to REFER_NO. It returns nothing, so
	/// callers cannot see whether the summary changed.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_stats_act_nres", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual void uf_stats_act_nres(Sybase.PowerBuilder.PBLong a_act_id, Sybase.PowerBuilder.PBString a_service, Sybase.PowerBuilder.PBString a_request, Sybase.PowerBuilder.PBString a_function, Sybase.PowerBuilder.PBString a_count) {
		// Upper-case locals hold the totals to be written, l_ locals hold the totals read from the
		// summary row, and lower-case locals hold this action's increments.
		Sybase.PowerBuilder.PBLong local_integer_lil_request = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_lil_act_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_CALL_NO = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_REFER_NO = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_COUNT_NO = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_OPEN_NO = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_CLOSED_NO = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_OUT_TIME_NO = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_ESCALATED_NO = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_l_call_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_l_refer_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_l_count_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_l_open_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_l_closed_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_l_out_time_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_l_escalated_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_call_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_refer_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_count_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_open_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_closed_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_out_time_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong local_integer_escalated_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString local_string_l_service = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString local_string_l_request = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString local_string_ref = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString local_string_l_experiment = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString local_string_finalised = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString local_string_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString local_string_l_count = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString local_string_outcome = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString local_string_l_in_time_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString local_string_escalated_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBDateTime local_datetime_sum_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		// Parameters are copied into locals, which are then the values bound into both queries.
		local_integer_lil_act_id = a_act_id;
		local_string_l_service = a_service;
		local_string_l_request = a_request;
		local_string_function_code = a_function;
		// A null function code becomes a single space. A SQL comparison with null never matches,
		// so without this the summary lookup would never find a row for actions that have no
		// function code.
		if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) local_string_function_code)) {
			local_string_function_code = new Sybase.PowerBuilder.PBString(" ");
		}
		local_string_l_count = a_count;
		// Output buffer for the first query, one slot per selected column, in the same order as
		// the column list and the type array below.
		Sybase.PowerBuilder.IPBValue[] SELECT_result = new Sybase.PowerBuilder.IPBValue[] {
			local_integer_lil_request,
			local_string_ref,
			local_datetime_sum_date,
			local_string_l_experiment,
			local_string_finalised,
			local_string_l_in_time_ind,
			local_string_escalated_ind,
			local_string_outcome
		};
		// The current session handle is passed to each embedded SQL call so it runs on this
		// request's session.
		System.IntPtr __session_handle__ = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		// The action id is bound between the two text fragments, giving "... where action_id =
		// <a_act_id> ". The query expects at most one assignment row per action.
		string[] __sql_syntax_table__ = new string[] {
			"select request_id,responsible_code,assign_date,reason_assigned,   finalised_ind,in_time_ind,escalated_ind,outcome_code     from sr_assigned_to    where action_id = ",
			" "
		};
		Sybase.PowerBuilder.IPBValue[] __sql_host_var_values__ = new Sybase.PowerBuilder.IPBValue[] {
			local_integer_lil_act_id
		};
		// The first statement binds the host variables into the SQL text. The second, built from
		// the first, adds one output descriptor per selected column.
		Sybase.PowerBuilder.DB.DBStatement __sql_stat__ = new Sybase.PowerBuilder.DB.DBStatement(__sql_syntax_table__, __sql_host_var_values__);
		Sybase.PowerBuilder.DB.DBOutputVarInfo[] __sql_output__ = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
		};
		Sybase.PowerBuilder.DB.DBStatement __sql_stat2__ = new Sybase.PowerBuilder.DB.DBStatement(__sql_stat__, __sql_output__);
		// The host variable array is rebuilt with the same single action id, because it is passed
		// again as the WHERE values to Select.
		__sql_host_var_values__ = new Sybase.PowerBuilder.IPBValue[] {
			local_integer_lil_act_id
		};
		Sybase.PowerBuilder.IPBValue[] __where_host_var_value__ = __sql_host_var_values__;
		Sybase.PowerBuilder.IPBValue[] __select_host_var_values__ = SELECT_result;
		// Expected types by position: request id is Long, assign date is DateTime, and the other
		// six columns are String. This list must stay aligned with the column list and
		// SELECT_result.
		Sybase.PowerBuilder.PBDataType[] __sql_data_type__ = new Sybase.PowerBuilder.PBDataType[] {
			Sybase.PowerBuilder.PBDataType.Long,
			Sybase.PowerBuilder.PBDataType.String,
			Sybase.PowerBuilder.PBDataType.DateTime,
			Sybase.PowerBuilder.PBDataType.String,
			Sybase.PowerBuilder.PBDataType.String,
			Sybase.PowerBuilder.PBDataType.String,
			Sybase.PowerBuilder.PBDataType.String,
			Sybase.PowerBuilder.PBDataType.String
		};
		// Runs the query against the application's transaction object, which fills the slots of
		// SELECT_result. The values are then read back by index, so reordering the columns means
		// changing all three arrays and these casts.
		Sybase.PowerBuilder.DB.PBSQL.Select(__session_handle__, __sql_stat2__, __where_host_var_value__, __select_host_var_values__, __sql_data_type__, c__traveller.GetCurrentApplication().sqlca);
		local_integer_lil_request = (Sybase.PowerBuilder.PBLong) SELECT_result[0];
		local_string_ref = (Sybase.PowerBuilder.PBString) SELECT_result[1];
		local_datetime_sum_date = (Sybase.PowerBuilder.PBDateTime) SELECT_result[2];
		local_string_l_experiment = (Sybase.PowerBuilder.PBString) SELECT_result[3];
		local_string_finalised = (Sybase.PowerBuilder.PBString) SELECT_result[4];
		local_string_l_in_time_ind = (Sybase.PowerBuilder.PBString) SELECT_result[5];
		local_string_escalated_ind = (Sybase.PowerBuilder.PBString) SELECT_result[6];
		local_string_outcome = (Sybase.PowerBuilder.PBString) SELECT_result[7];
		// Each action counts as exactly one call, so CALL_NO always grows by 1.
		local_integer_call_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1);
		// COUNT_NO and REFER_NO exclude each other: "Y" adds to COUNT_NO, and any other value adds
		// to REFER_NO instead.
		if ((bool) (local_string_l_count == new Sybase.PowerBuilder.PBString("Y"))) {
			local_integer_count_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1);
			local_integer_refer_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0);
		}
		else {
			local_integer_refer_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1);
			local_integer_count_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0);
		}
		// Finalised "Y" adds one to CLOSED_NO. Anything else counts the action as open, so each
		// action adds to exactly one of the two.
		if ((bool) (local_string_finalised == new Sybase.PowerBuilder.PBString("Y"))) {
			local_integer_closed_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1);
			local_integer_open_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0);
		}
		else {
			local_integer_open_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1);
			local_integer_closed_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0);
		}
		// The sense is inverted here: an in-time flag of "Y" adds nothing, and any other value
		// adds one to OUT_TIME_NO.
		if ((bool) (local_string_l_in_time_ind == new Sybase.PowerBuilder.PBString("Y"))) {
			local_integer_out_time_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0);
		}
		else {
			local_integer_out_time_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1);
		}
		if ((bool) (local_string_escalated_ind == new Sybase.PowerBuilder.PBString("Y"))) {
			local_integer_escalated_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(1);
		}
		else {
			local_integer_escalated_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0);
		}
		// A null or empty outcome is stored under the key "NORESPONSE". All such actions therefore
		// share one summary row per date, service, request and function code.
		if ((bool) (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny) local_string_outcome) | (local_string_outcome == new Sybase.PowerBuilder.PBString("")))) {
			local_string_outcome = new Sybase.PowerBuilder.PBString("NORESPONSE");
		}
		// Output buffer for the current totals. Its slots follow the seven columns of the summary
		// query.
		Sybase.PowerBuilder.IPBValue[] SELECT_result2 = new Sybase.PowerBuilder.IPBValue[] {
			local_integer_l_call_no,
			local_integer_l_refer_no,
			local_integer_l_count_no,
			local_integer_l_open_no,
			local_integer_l_closed_no,
			local_integer_l_out_time_no,
			local_integer_l_escalated_no
		};
		__session_handle__ = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		// The bound values fill the gaps in order: outcome, assign date, service, request,
		// function code. The key is compared against the assign date as read, so the summary row
		// matches that exact datetime value.
		__sql_syntax_table__ = new string[] {
			"select CALL_NO,   REFER_NO,   COUNT_NO,   OPEN_NO,   CLOSED_NO,   OUT_TIME_NO,   ESCALATED_NO     from SR_SUM_OUTCOME    WHERE (OUTCOME_CODE = ",
			")AND    (SUM_DATE = ",
			")AND    (SERVICE_CODE = ",
			")AND    (REQUEST_CODE = ",
			")AND    (FUNCTION_CODE = ",
			")"
		};
		// These five values are the summary row's key. The same five are later passed to
		// uf_ins_sr_sum_outcome and uf_upd_sr_sum_outcome, which keeps the lookup, the insert and
		// the update on the same row.
		__sql_host_var_values__ = new Sybase.PowerBuilder.IPBValue[] {
			local_string_outcome,
			local_datetime_sum_date,
			local_string_l_service,
			local_string_l_request,
			local_string_function_code
		};
		Sybase.PowerBuilder.DB.DBStatement __sql_stat3__ = new Sybase.PowerBuilder.DB.DBStatement(__sql_syntax_table__, __sql_host_var_values__);
		__sql_output__ = new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
		};
		Sybase.PowerBuilder.DB.DBStatement __sql_stat4__ = new Sybase.PowerBuilder.DB.DBStatement(__sql_stat3__, __sql_output__);
		__sql_host_var_values__ = new Sybase.PowerBuilder.IPBValue[] {
			local_string_outcome,
			local_datetime_sum_date,
			local_string_l_service,
			local_string_l_request,
			local_string_function_code
		};
		__where_host_var_value__ = __sql_host_var_values__;
		__select_host_var_values__ = SELECT_result2;
		// All seven summary columns are read as Long.
		__sql_data_type__ = new Sybase.PowerBuilder.PBDataType[] {
			Sybase.PowerBuilder.PBDataType.Long,
			Sybase.PowerBuilder.PBDataType.Long,
			Sybase.PowerBuilder.PBDataType.Long,
			Sybase.PowerBuilder.PBDataType.Long,
			Sybase.PowerBuilder.PBDataType.Long,
			Sybase.PowerBuilder.PBDataType.Long,
			Sybase.PowerBuilder.PBDataType.Long
		};
		// After this call, sqlca.SQLCode is 0 when a row was found and 100 when none matched. Any
		// other code is treated as a failure below.
		Sybase.PowerBuilder.DB.PBSQL.Select(__session_handle__, __sql_stat4__, __where_host_var_value__, __select_host_var_values__, __sql_data_type__, c__traveller.GetCurrentApplication().sqlca);
		local_integer_l_call_no = (Sybase.PowerBuilder.PBLong) SELECT_result2[0];
		local_integer_l_refer_no = (Sybase.PowerBuilder.PBLong) SELECT_result2[1];
		local_integer_l_count_no = (Sybase.PowerBuilder.PBLong) SELECT_result2[2];
		local_integer_l_open_no = (Sybase.PowerBuilder.PBLong) SELECT_result2[3];
		// A database error ends the method. No row is treated as a missing summary row: a row is
		// inserted and the running totals start from zero.
		local_integer_l_closed_no = (Sybase.PowerBuilder.PBLong) SELECT_result2[4];
		local_integer_l_out_time_no = (Sybase.PowerBuilder.PBLong) SELECT_result2[5];
		local_integer_l_escalated_no = (Sybase.PowerBuilder.PBLong) SELECT_result2[6];
		// On any other code the method stops before writing, so no row is inserted or updated for
		// this action.
		if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0)) && (bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(100))) {
			return;
		}
		// At this point the code can only be 100. The row is inserted first so that a row with
		// this key exists before uf_upd_sr_sum_outcome runs. The old totals are then zeroed, so
		// the row receives just this action's increments.
		if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0))) {
			this.uf_ins_sr_sum_outcome(local_string_outcome, local_datetime_sum_date, local_string_l_service, local_string_l_request, local_string_function_code);
			local_integer_l_call_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0);
			local_integer_l_refer_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0);
			local_integer_l_count_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0);
			local_integer_l_open_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0);
			local_integer_l_closed_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0);
			local_integer_l_out_time_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0);
			local_integer_l_escalated_no = (Sybase.PowerBuilder.PBLong) new Sybase.PowerBuilder.PBInt(0);
		}
		// Each new total is the old value plus this action's increment. For example, with stored
		// totals 4,1,3,2,2,1,0 and an action with count "Y", finalised "N", in-time "Y" and
		// escalated "N", the increments are 1,0,1,1,0,0,0 and the values written are
		// 5,1,4,3,2,1,0.
		local_integer_CALL_NO = local_integer_l_call_no + local_integer_call_no;
		local_integer_REFER_NO = local_integer_l_refer_no + local_integer_refer_no;
		local_integer_COUNT_NO = local_integer_l_count_no + local_integer_count_no;
		local_integer_OPEN_NO = local_integer_l_open_no + local_integer_open_no;
		local_integer_CLOSED_NO = local_integer_l_closed_no + local_integer_closed_no;
		local_integer_OUT_TIME_NO = local_integer_l_out_time_no + local_integer_out_time_no;
		local_integer_ESCALATED_NO = local_integer_l_escalated_no + local_integer_escalated_no;
		// Passes the same five key values as the lookup, then the seven new totals in the order of
		// the summary columns.
		this.uf_upd_sr_sum_outcome(local_string_outcome, local_datetime_sum_date, local_string_l_service, local_string_l_request, local_string_function_code, local_integer_CALL_NO, local_integer_REFER_NO, local_integer_COUNT_NO, local_integer_OPEN_NO, local_integer_CLOSED_NO, local_integer_OUT_TIME_NO, local_integer_ESCALATED_NO);
	}
}
