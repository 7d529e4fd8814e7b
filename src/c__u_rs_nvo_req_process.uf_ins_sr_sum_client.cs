/*
 * Each public function runs one parameterized SQL insert or update through the application-wide
 * sqlca transaction and returns a status code. Every function follows the same sequence: it turns
 * AutoCommit off, executes the statement, captures SQLCode, commits, and then sets AutoCommit back
 * to true. The two summary-row inserts first read the Application/CalculateStats setting. If that
 * setting is "N", they skip the database entirely. The status passed back is the statement's
 * SQLCode. When the statement succeeded, it is the commit's SQLCode instead, so a failed commit
 * still reaches the caller.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
	
	#region Functions
	
	/// <summary>
	/// Adds one client summary row whose counter columns all start at zero.
	/// </summary>
	[PBFunction("uf_ins_sr_sum_client", PBModifier.Public, PBFunctionType.Function)]
	virtual public PBLong uf_ins_sr_sum_client(PBString a_type, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function)
	{
		
		PBLong	pi_status = new PBLong();
		PBString	ls_stats = new PBString();

		// The third argument is the default, so the lookup yields "Y" when the setting is absent.
		ls_stats = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
		// The value is upper-cased before the test, so "n" also disables statistics. Any other
		// value, including an empty one, lets the insert run.
		if ((bool)(PBSystemFunctions.Upper(ls_stats) != new PBString("N")))
		{
			// With AutoCommit off, the insert stays pending until the explicit Commit below.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			// The DBStatement text fragments are interleaved with the bound values, so n values
			// need n+1 fragments. Here there are five values and six fragments. The first fragment
			// opens VALUES, each ",   " separates two values, and the last fragment appends the
			// seven literal zeros for call_no through escalated_no. The same values appear in both
			// arrays in the same order, and any edit must keep the two arrays and the column list
			// in step.
			Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(new string[] {
					"insert INTO sr_sum_client    (name_type,   sum_date,   service_code,   request_code,   function_code,   call_no,   count_no,   refer_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (",
					",   ", ",   ", ",   ", ",   ",
					",   0,   0,   0,   0,   0,   0,      0)" },
					new IPBValue[] {a_type, a_datetime, a_service, a_request, a_function}),
				new IPBValue[] {a_type, a_datetime, a_service, a_request, a_function}, c__traveller.GetCurrentApplication().sqlca);
			// SQLCode is read here because the Commit on the next step overwrites it.
			pi_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// Commit is issued whether or not the insert succeeded.
			Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			// If the insert returned 0, the result becomes the commit's code. If the insert
			// failed, its own nonzero code is kept.
			if ((bool)(pi_status == new PBLong(0))) pi_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// AutoCommit is left true on return, whatever it was before the call.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		}
		
		// When statistics are disabled, this returns the freshly constructed pi_status, which no
		// database call has touched.
		return pi_status;
	}
	
	/// <summary>
	/// Same gating and status handling as uf_ins_sr_sum_client, but for a locality summary row that
	/// also records a postcode.
	/// </summary>
	[PBFunction("uf_ins_sr_sum_locality", PBModifier.Public, PBFunctionType.Function)]
	virtual public PBLong uf_ins_sr_sum_locality(PBString a_type, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function, PBString a_pcode)
	{
		
		PBLong	pi_status = new PBLong();
		PBString	ls_stats = new PBString();
    
		ls_stats = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("CalculateStats"), new PBString("Y"));
		if ((bool)(PBSystemFunctions.Upper(ls_stats) != new PBString("N")))
		{
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			// Six values and seven fragments. a_type goes into locality_code, and a_pcode goes
			// into postcode before the seven zeroed counters.
			Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(new string[] {
					"insert INTO sr_sum_locality    (locality_code,   sum_date,   service_code,   request_code,   function_code,   postcode,   call_no,   refer_no,   count_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (",
					",   ", ",   ", ",   ", ",   ", ",   ",
					",   0,   0,   0,   0,   0,   0,   0)" },
					new IPBValue[] {a_type, a_datetime, a_service, a_request, a_function, a_pcode}),
				new IPBValue[] {a_type, a_datetime, a_service, a_request, a_function, a_pcode}, c__traveller.GetCurrentApplication().sqlca);
			pi_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			if ((bool)(pi_status == new PBLong(0))) pi_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		}
		
		return pi_status;
	}
	
	/// <summary>
	/// Inserts one status-type row. There is no CalculateStats check, so it always reaches the
	/// database.
	/// </summary>
	[PBFunction("uf_ins_sr_status_types", PBModifier.Public, PBFunctionType.Function)]
	virtual public PBLong uf_ins_sr_status_types(PBString a_status_code, PBString a_status_name, PBString a_finalised)
	{
		
		PBLong	pi_status = new PBLong();
		PBString	ls_letter = new PBString();
		
		// ls_letter is bound to both letter_code and log_letter, so those two columns always
		// receive the same value.
		ls_letter = new PBString("");
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		// Five values fill five columns. The closing fragment only ends the VALUES list, with no
		// literal columns added.
		Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(new string[] {
				"insert INTO sr_status_types    (status_code,   status_name,   finalised_ind,   letter_code,   log_letter)   VALUES (",
				",   ", ",   ", ",   ", ",   ",
				")" },
				new IPBValue[] {a_status_code, a_status_name, a_finalised, ls_letter, ls_letter}),
			new IPBValue[] {a_status_code, a_status_name, a_finalised, ls_letter, ls_letter}, c__traveller.GetCurrentApplication().sqlca);
		pi_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		if ((bool)(pi_status == new PBLong(0))) pi_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		
		return pi_status;
	}
	
	
	/// <summary>
	/// Sets escalated_ind on a single request, identified by request_id.
	/// </summary>
	[PBFunction("uf_upd_sr_requests_6", PBModifier.Public, PBFunctionType.Function)]
	virtual public PBLong uf_upd_sr_requests_6(PBLong a_req_id, PBString a_yes)
	{
		
		PBLong	pi_status = new PBLong();
		
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		// Values are bound in order: a_yes fills the SET clause and a_req_id fills the WHERE
		// clause.
		Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(new string[] {
				"update sr_requests    SET escalated_ind = ",
				"    WHERE request_id = ",
				" " },
				new IPBValue[] {a_yes, a_req_id}),
			new IPBValue[] {a_yes, a_req_id}, c__traveller.GetCurrentApplication().sqlca);
		pi_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		if ((bool)(pi_status == new PBLong(0))) pi_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		
		return pi_status;
	}
	
	/// <summary>
	/// Same shape as uf_upd_sr_requests_6, but it writes in_time_ind from a_no.
	/// </summary>
	[PBFunction("uf_upd_sr_requests_7", PBModifier.Public, PBFunctionType.Function)]
	virtual public PBLong uf_upd_sr_requests_7(PBLong a_req_id, PBString a_no)
	{
		
		PBLong	pi_status = new PBLong();
		
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		// Swapping the two values in either array would write the id into in_time_ind and match on
		// the flag instead.
		Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(new string[] {
				"update sr_requests    SET in_time_ind = ",
				"    WHERE request_id = ",
				" " },
				new IPBValue[] {a_no, a_req_id}),
			new IPBValue[] {a_no, a_req_id}, c__traveller.GetCurrentApplication().sqlca);
		pi_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		if ((bool)(pi_status == new PBLong(0))) pi_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		
		return pi_status;
	}
	
	/// <summary>
	/// Rewrites the status, timing and hours columns of one request, and also sets count_only.
	/// </summary>
	[PBFunction("uf_upd_sr_requests_8", PBModifier.Public, PBFunctionType.Function)]
	virtual public PBLong uf_upd_sr_requests_8(PBLong a_req_id, PBString a_status_code, PBString a_finalised_ind, PBString a_count_only, PBDateTime a_status_date, PBDateTime a_status_time, PBString a_escalated_ind, PBString a_in_time_ind, PBInt a_taken_hrs, PBInt a_over_hrs, PBInt a_under_hrs)
	{
		
		PBLong	pi_status = new PBLong();
		
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		// There are eleven values and twelve fragments. The values follow the SET order,
		// status_code through under_hrs, and a_req_id comes last for the parenthesized WHERE. The
		// date and time parts arrive as separate PBDateTime arguments and go to status_date and
		// status_time.
		Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(new string[] {
				"update sr_requests    SET status_code = ",
				",   finalised_ind = ",
				",   count_only = ",
				",   status_date = ",
				",   status_time = ",
				",   escalated_ind = ",
				",   in_time_ind = ",
				",   taken_hrs = ",
				",   over_hrs = ",
				",   under_hrs = ",
				"    WHERE (request_id = ",
				")" },
				new IPBValue[] {a_status_code, a_finalised_ind, a_count_only, a_status_date, a_status_time, a_escalated_ind, a_in_time_ind, a_taken_hrs, a_over_hrs, a_under_hrs, a_req_id}),
			new IPBValue[] {a_status_code, a_finalised_ind, a_count_only, a_status_date, a_status_time, a_escalated_ind, a_in_time_ind, a_taken_hrs, a_over_hrs, a_under_hrs, a_req_id}, c__traveller.GetCurrentApplication().sqlca);
		pi_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		if ((bool)(pi_status == new PBLong(0))) pi_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		
		return pi_status;
	}
	
	/// <summary>
	/// Like uf_upd_sr_requests_8 without count_only, and finalised_ind is set after in_time_ind
	/// rather than second.
	/// </summary>
	[PBFunction("uf_upd_sr_requests_3", PBModifier.Public, PBFunctionType.Function)]
	virtual public PBLong uf_upd_sr_requests_3(PBLong a_req_id, PBString a_status, PBDateTime a_dt_ocome_date, PBDateTime a_dt_ocome_time, PBString a_esc, PBString a_intime, PBString a_final, PBInt a_taken, PBInt a_over, PBInt a_under)
	{
		
		PBLong	pi_status = new PBLong();
		
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		// Ten values and eleven fragments. a_dt_ocome_date and a_dt_ocome_time fill status_date
		// and status_time, and a_req_id is bound last for the WHERE.
		Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(new string[] {
				"update sr_requests    SET status_code = ",
				",   status_date = ",
				",   status_time = ",
				",   escalated_ind = ",
				",   in_time_ind = ",
				",   finalised_ind = ",
				",   taken_hrs = ",
				",   over_hrs = ",
				",   under_hrs = ",
				"    WHERE request_id = ",
				" " },
				new IPBValue[] {a_status, a_dt_ocome_date, a_dt_ocome_time, a_esc, a_intime, a_final, a_taken, a_over, a_under, a_req_id}),
			new IPBValue[] {a_status, a_dt_ocome_date, a_dt_ocome_time, a_esc, a_intime, a_final, a_taken, a_over, a_under, a_req_id}, c__traveller.GetCurrentApplication().sqlca);
		pi_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		if ((bool)(pi_status == new PBLong(0))) pi_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		
		return pi_status;
	}
	
	/// <summary>
	/// Stores a_next_id as next_action_id in sr_parameters.
	/// </summary>
	[PBFunction("uf_upd_sr_parameters_2", PBModifier.Public, PBFunctionType.Function)]
	virtual public PBLong uf_upd_sr_parameters_2(PBLong a_next_id)
	{
		
		PBLong	pi_status = new PBLong();
		
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		// The statement has no WHERE clause, so every row of sr_parameters receives the same
		// next_action_id.
		Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(new string[] {
				"update sr_parameters    SET next_action_id = ",
				" " },
				new IPBValue[] {a_next_id}),
			new IPBValue[] {a_next_id}, c__traveller.GetCurrentApplication().sqlca);
		// Status handling matches the other functions: the update's code is kept unless it is 0,
		// in which case the commit's code replaces it.
		pi_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		if ((bool)(pi_status == new PBLong(0))) pi_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		
		return pi_status;
	}
	
	#endregion
	
}
