/*
 * Writes daily summary counts and action-related rows through the application's shared sqlca
 * transaction. Each method runs a single SQL statement built from fixed text fragments and
 * argument values, then commits it. Every method follows the same order: turn AutoCommit off, run
 * the statement, read SQLCode, Commit, then turn AutoCommit back on. The summary-table methods run
 * only when the CalculateStats INI setting is not "N", while the deletes and the sr_assigned_to
 * update always run. Each returns a PBLong status taken from sqlca.SQLCode.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_act_process : Sybase.PowerBuilder.PBNonVisualObject {
	/// <summary>
	/// Overwrites the seven counters of one sr_sum_officer row, chosen by eight key values, with
	/// the totals passed in. An UPDATE only changes a row that already exists, so a key with no row
	/// is left missing. The counts are assigned, not added, so callers must pass complete totals.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_upd_sr_sum_officer", global::Sybase.PowerBuilder.PBModifier.Public, global::Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual PBLong uf_upd_sr_sum_officer(PBString a_resp, PBString a_type, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function, PBString a_action, PBLong a_call, PBLong a_refer, PBLong a_count, PBLong a_open, PBLong a_closed, PBLong a_outtime, PBLong a_escalate)
	{
		PBLong il_rc = global::Sybase.PowerBuilder.PBLong.DefaultValue;
		PBString ls_calc = global::Sybase.PowerBuilder.PBString.DefaultValue;

		// Reads CalculateStats from the Application section, using "Y" when the setting is absent.
		// The same lookup and test appear in every sr_sum_* method, so changing the rule means
		// changing all five.
		ls_calc = c__f_rs_get_ini_value.f_rs_get_ini_value(new global::Sybase.PowerBuilder.PBString("Application"), new global::Sybase.PowerBuilder.PBString("CalculateStats"), new global::Sybase.PowerBuilder.PBString("Y"));
		// Only a value that upper-cases to "N" skips the work. For example, "n" and "N" skip it,
		// while "Y", "yes" and an absent setting (read as "Y") all run the update.
		if ((bool)(PBSystemFunctions.Upper(ls_calc) != new PBString("N")))
		{
				// Turning AutoCommit off on the shared sqlca makes the explicit Commit below the
				// point where the change becomes permanent. Any other code using sqlca during the
				// call sees this setting.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new global::Sybase.PowerBuilder.PBBoolean(false);

			// A text fragment comes before each value and one more fragment closes the statement,
			// giving 15 fragments around 14 values. The first seven values fill call_no through
			// escalated_no in that order, and the other seven fill the WHERE keys. Adding a column
			// means adding both a fragment and a value in matching positions.
			global::System.String[] __UPDSTMT = { "update sr_sum_officer    SET call_no = ", ",   refer_no = ", ",   count_no = ", ",   open_no = ", ",   closed_no = ", ",   out_time_no = ", ",   escalated_no = ", "    WHERE (officer_code = ", ")AND    (officer_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (action_code = ", ")" };
			global::Sybase.PowerBuilder.IPBValue[] __UPDVAR = { a_call, a_refer, a_count, a_open, a_closed, a_outtime, a_escalate, a_resp, a_type, a_datetime, a_service, a_request, a_function, a_action };
			global::Sybase.PowerBuilder.DB.DBStatement __UPDDB = new global::Sybase.PowerBuilder.DB.DBStatement( __UPDSTMT, __UPDVAR );
			// The value array is rebuilt with the same 14 arguments in the same order and passed
			// to Update. It must stay aligned with the array given to the DBStatement above.
			__UPDVAR = new global::Sybase.PowerBuilder.IPBValue[] { a_call, a_refer, a_count, a_open, a_closed, a_outtime, a_escalate, a_resp, a_type, a_datetime, a_service, a_request, a_function, a_action };
			global::Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __UPDDB, __UPDVAR, c__traveller.GetCurrentApplication().sqlca);

			// SQLCode is read here because the Commit that follows overwrites it, and the outcome
			// of the Update would otherwise be lost.
			il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			global::Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			
			// This replaces the SQLCode of the Update above only when the Update succeeded, so a
			// failed Update is still reported.
			if ((bool)(il_rc == new PBLong(0)))
				il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			// AutoCommit is set back to true only on this path. When CalculateStats is "N", the
			// setting is never changed.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new global::Sybase.PowerBuilder.PBBoolean(true);
		}
		// When the work is skipped, il_rc still holds PBLong.DefaultValue, so callers get that
		// value and not a database status.
		return il_rc;
	}

	/// <summary>
	/// Creates one sr_sum_outcome row for the given outcome, date, service, request and function,
	/// with all seven counters at zero. These five keys are the same ones uf_upd_sr_sum_outcome
	/// uses in its WHERE clause, so a row inserted here can later be updated there.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_ins_sr_sum_outcome", global::Sybase.PowerBuilder.PBModifier.Public, global::Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual PBLong uf_ins_sr_sum_outcome(PBString a_outcome, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function)
	{
		PBLong il_rc = global::Sybase.PowerBuilder.PBLong.DefaultValue;
		PBString ls_calc = global::Sybase.PowerBuilder.PBString.DefaultValue;

		ls_calc = c__f_rs_get_ini_value.f_rs_get_ini_value(new global::Sybase.PowerBuilder.PBString("Application"), new global::Sybase.PowerBuilder.PBString("CalculateStats"), new global::Sybase.PowerBuilder.PBString("Y"));
		if ((bool)(PBSystemFunctions.Upper(ls_calc) != new PBString("N")))
		{
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new global::Sybase.PowerBuilder.PBBoolean(false);

			// Six fragments surround the five key values. The counters are literal zeros in the
			// SQL text and are not bound values.
			global::System.String[] __INSSTMT = { "insert INTO sr_sum_outcome    (outcome_code,   sum_date,   service_code,   request_code,   function_code,   call_no,   refer_no,   count_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   0,   0,   0,   0,   0,   0,   0)" };
			global::Sybase.PowerBuilder.IPBValue[] __INSVAR = { a_outcome, a_datetime, a_service, a_request, a_function };
			global::Sybase.PowerBuilder.DB.DBStatement __INSDB = new global::Sybase.PowerBuilder.DB.DBStatement( __INSSTMT, __INSVAR );
			__INSVAR = new global::Sybase.PowerBuilder.IPBValue[] { a_outcome, a_datetime, a_service, a_request, a_function };
			global::Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __INSDB, __INSVAR, c__traveller.GetCurrentApplication().sqlca);

			il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			global::Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			
			// The Insert's SQLCode is kept when it is nonzero, and the Commit's SQLCode is
			// returned only when the Insert returned 0.
			if ((bool)(il_rc == new PBLong(0))) il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new global::Sybase.PowerBuilder.PBBoolean(true);
		}
		return il_rc;
	}

	/// <summary>
	/// Overwrites the seven counters of the sr_sum_outcome row matched by five keys, using the same
	/// gate, commit order and return rule as the officer update.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_upd_sr_sum_outcome", global::Sybase.PowerBuilder.PBModifier.Public, global::Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual PBLong uf_upd_sr_sum_outcome(PBString a_outcome, PBDateTime a_date, PBString a_service, PBString a_request, PBString a_function, PBLong a_call, PBLong a_refer, PBLong a_count, PBLong a_open, PBLong a_closed, PBLong a_outtime, PBLong a_escalate)
	{
		PBLong il_rc = global::Sybase.PowerBuilder.PBLong.DefaultValue;
		PBString ls_calc = global::Sybase.PowerBuilder.PBString.DefaultValue;

		ls_calc = c__f_rs_get_ini_value.f_rs_get_ini_value(new global::Sybase.PowerBuilder.PBString("Application"), new global::Sybase.PowerBuilder.PBString("CalculateStats"), new global::Sybase.PowerBuilder.PBString("Y"));
		if ((bool)(PBSystemFunctions.Upper(ls_calc) != new PBString("N")))
		{
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new global::Sybase.PowerBuilder.PBBoolean(false);

			// Thirteen fragments surround twelve values. The seven counters come first, in SET
			// order, and are followed by outcome, date, service, request and function for the
			// WHERE clause.
			global::System.String[] __UPDSTMT = { "update sr_sum_outcome    SET call_no = ", ",   refer_no = ", ",   count_no = ", ",   open_no = ", ",   closed_no = ", ",   out_time_no = ", ",   escalated_no = ", "    WHERE (outcome_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")" };
			global::Sybase.PowerBuilder.IPBValue[] __UPDVAR = { a_call, a_refer, a_count, a_open, a_closed, a_outtime, a_escalate, a_outcome, a_date, a_service, a_request, a_function };
			global::Sybase.PowerBuilder.DB.DBStatement __UPDDB = new global::Sybase.PowerBuilder.DB.DBStatement( __UPDSTMT, __UPDVAR );
			__UPDVAR = new global::Sybase.PowerBuilder.IPBValue[] { a_call, a_refer, a_count, a_open, a_closed, a_outtime, a_escalate, a_outcome, a_date, a_service, a_request, a_function };
			global::Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __UPDDB, __UPDVAR, c__traveller.GetCurrentApplication().sqlca);

			il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			global::Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			
			if ((bool)(il_rc == new PBLong(0))) il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new global::Sybase.PowerBuilder.PBBoolean(true);
		}
		return il_rc;
	}

	/// <summary>
	/// Creates a zero-count sr_sum_action row keyed by action, date, service, request and function.
	/// The column list names count_no before refer_no, which has no effect here because every
	/// counter is the literal 0.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_ins_sr_sum_action", global::Sybase.PowerBuilder.PBModifier.Public, global::Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual PBLong uf_ins_sr_sum_action(PBString a_action, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function)
	{
		PBLong il_rc = global::Sybase.PowerBuilder.PBLong.DefaultValue;
		PBString ls_calc = global::Sybase.PowerBuilder.PBString.DefaultValue;

		ls_calc = c__f_rs_get_ini_value.f_rs_get_ini_value(new global::Sybase.PowerBuilder.PBString("Application"), new global::Sybase.PowerBuilder.PBString("CalculateStats"), new global::Sybase.PowerBuilder.PBString("Y"));
		if ((bool)(PBSystemFunctions.Upper(ls_calc) != new PBString("N")))
		{
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new global::Sybase.PowerBuilder.PBBoolean(false);

			global::System.String[] __INSSTMT = { "insert INTO sr_sum_action    (action_code,   sum_date,   service_code,   request_code,   function_code,   call_no,   count_no,   refer_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   0,   0,   0,   0,   0,   0,   0)" };
			global::Sybase.PowerBuilder.IPBValue[] __INSVAR = { a_action, a_datetime, a_service, a_request, a_function };
			global::Sybase.PowerBuilder.DB.DBStatement __INSDB = new global::Sybase.PowerBuilder.DB.DBStatement( __INSSTMT, __INSVAR );
			__INSVAR = new global::Sybase.PowerBuilder.IPBValue[] { a_action, a_datetime, a_service, a_request, a_function };
			global::Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __INSDB, __INSVAR, c__traveller.GetCurrentApplication().sqlca);

			il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			global::Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			
			if ((bool)(il_rc == new PBLong(0))) il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new global::Sybase.PowerBuilder.PBBoolean(true);
		}
		return il_rc;
	}

	/// <summary>
	/// Overwrites the counters of the sr_sum_action row matched by five keys. The arguments map by
	/// position: a_vol goes to call_no, a_ref to refer_no, a_enq to count_no, a_ost to open_no,
	/// a_com to closed_no, a_out to out_time_no and a_esc to escalated_no.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_upd_sr_sum_action", global::Sybase.PowerBuilder.PBModifier.Public, global::Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual PBLong uf_upd_sr_sum_action(PBString a_action, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function, PBLong a_vol, PBLong a_ref, PBLong a_enq, PBLong a_ost, PBLong a_com, PBLong a_out, PBLong a_esc)
	{
		PBLong il_rc = global::Sybase.PowerBuilder.PBLong.DefaultValue;
		PBString ls_calc = global::Sybase.PowerBuilder.PBString.DefaultValue;

		ls_calc = c__f_rs_get_ini_value.f_rs_get_ini_value(new global::Sybase.PowerBuilder.PBString("Application"), new global::Sybase.PowerBuilder.PBString("CalculateStats"), new global::Sybase.PowerBuilder.PBString("Y"));
		if ((bool)(PBSystemFunctions.Upper(ls_calc) != new PBString("N")))
		{
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new global::Sybase.PowerBuilder.PBBoolean(false);

			// The SET order here is call_no, refer_no, count_no, open_no, closed_no, out_time_no,
			// escalated_no, and it must match the first seven values of the array that follows.
			global::System.String[] __UPDSTMT = { "update sr_sum_action    SET call_no = ", ",   refer_no = ", ",   count_no = ", ",   open_no = ", ",   closed_no = ", ",   out_time_no = ", ",   escalated_no = ", "    WHERE (action_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")" };
			global::Sybase.PowerBuilder.IPBValue[] __UPDVAR = { a_vol, a_ref, a_enq, a_ost, a_com, a_out, a_esc, a_action, a_datetime, a_service, a_request, a_function };
			global::Sybase.PowerBuilder.DB.DBStatement __UPDDB = new global::Sybase.PowerBuilder.DB.DBStatement( __UPDSTMT, __UPDVAR );
			__UPDVAR = new global::Sybase.PowerBuilder.IPBValue[] { a_vol, a_ref, a_enq, a_ost, a_com, a_out, a_esc, a_action, a_datetime, a_service, a_request, a_function };
			global::Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __UPDDB, __UPDVAR, c__traveller.GetCurrentApplication().sqlca);

			il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			global::Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			
			if ((bool)(il_rc == new PBLong(0))) il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new global::Sybase.PowerBuilder.PBBoolean(true);
		}
		return il_rc;
	}

	[Sybase.PowerBuilder.PBFunctionAttribute("uf_del_sr_action_text", global::Sybase.PowerBuilder.PBModifier.Public, global::Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual PBLong uf_del_sr_action_text(PBLong a_act_id)
	{
		PBLong il_rc = global::Sybase.PowerBuilder.PBLong.DefaultValue;
		PBLong ll_action_id = global::Sybase.PowerBuilder.PBLong.DefaultValue;

		// The argument is copied into a local, and that local is the value bound to the delete.
		ll_action_id = a_act_id;
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new global::Sybase.PowerBuilder.PBBoolean(false);

		// This removes every text row for the action and is not gated by CalculateStats. The
		// return value is the SQLCode of the delete when that fails, otherwise that of the Commit
		// that follows.
		global::System.String[] __DELSTMT = { "delete from sr_action_text WHERE (action_id = ", ")" };
		global::Sybase.PowerBuilder.IPBValue[] __DELVAR = { ll_action_id };
		global::Sybase.PowerBuilder.DB.DBStatement __DELDB = new global::Sybase.PowerBuilder.DB.DBStatement( __DELSTMT, __DELVAR );
		__DELVAR = new global::Sybase.PowerBuilder.IPBValue[] { ll_action_id };
		global::Sybase.PowerBuilder.DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __DELDB, __DELVAR, c__traveller.GetCurrentApplication().sqlca);

		il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		
		global::Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		
		if ((bool)(il_rc == new PBLong(0))) il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new global::Sybase.PowerBuilder.PBBoolean(true);
		return il_rc;
	}

	/// <summary>
	/// Deletes every sr_assigned_to row with the given action_id. There is no CalculateStats check,
	/// and the same SQLCode and Commit order as the other methods applies. If no row matches,
	/// nothing is removed and the Commit still runs.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_del_sr_assigned_to_3", global::Sybase.PowerBuilder.PBModifier.Public, global::Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual PBLong uf_del_sr_assigned_to_3(PBLong a_act_id)
	{
		PBLong il_rc = global::Sybase.PowerBuilder.PBLong.DefaultValue;

		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new global::Sybase.PowerBuilder.PBBoolean(false);

		// Two fragments surround one value. The WHERE clause has no parentheses and is closed by a
		// single space.
		global::System.String[] __DELSTMT = { "delete from sr_assigned_to WHERE action_id = ", " " };
		global::Sybase.PowerBuilder.IPBValue[] __DELVAR = { a_act_id };
		global::Sybase.PowerBuilder.DB.DBStatement __DELDB = new global::Sybase.PowerBuilder.DB.DBStatement( __DELSTMT, __DELVAR );
		__DELVAR = new global::Sybase.PowerBuilder.IPBValue[] { a_act_id };
		global::Sybase.PowerBuilder.DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __DELDB, __DELVAR, c__traveller.GetCurrentApplication().sqlca);

		il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		
		global::Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		
		if ((bool)(il_rc == new PBLong(0))) il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new global::Sybase.PowerBuilder.PBBoolean(true);
		return il_rc;
	}

	/// <summary>
	/// Sets escalated_ind to the passed string on every sr_assigned_to row for the action, so all
	/// assignments of that action end up with the same flag. This method is not gated by
	/// CalculateStats.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_upd_sr_assigned_to_5", global::Sybase.PowerBuilder.PBModifier.Public, global::Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual PBLong uf_upd_sr_assigned_to_5(PBLong a_act_id, PBString a_yes)
	{
		PBLong il_rc = global::Sybase.PowerBuilder.PBLong.DefaultValue;

		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new global::Sybase.PowerBuilder.PBBoolean(false);

		// The flag value is bound before the action id, matching the order of the fragments.
		// Swapping the two would put the id into escalated_ind.
		global::System.String[] __UPDSTMT = { "update sr_assigned_to    SET escalated_ind = ", "    WHERE action_id = ", " " };
		global::Sybase.PowerBuilder.IPBValue[] __UPDVAR = { a_yes, a_act_id };
		global::Sybase.PowerBuilder.DB.DBStatement __UPDDB = new global::Sybase.PowerBuilder.DB.DBStatement( __UPDSTMT, __UPDVAR );
		__UPDVAR = new global::Sybase.PowerBuilder.IPBValue[] { a_yes, a_act_id };
		global::Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __UPDDB, __UPDVAR, c__traveller.GetCurrentApplication().sqlca);

		il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		
		global::Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		
		if ((bool)(il_rc == new PBLong(0))) il_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new global::Sybase.PowerBuilder.PBBoolean(true);
		// The result is nonzero either when the update fails or, after a successful update, when
		// the Commit returns a nonzero SQLCode.
		return il_rc;
	}

}
