/*
 * Reads and writes request data through the application's shared sqlca transaction. The insert
 * method builds one sr_actn_reqd_code row from five caller values plus fixed placeholders and
 * commits it with autocommit switched off around the work. The two date methods read
 * sr_assigned_to for one request, taking the newest outcome_time or the earliest assign_time from
 * the first fetched row. When that gives no time, they ask iu_act_process, created here on first
 * use, for a default. Both store the request id in il_req_id, which is the value bound into their
 * cursor.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
	/// <summary>
	/// Inserts one sr_actn_reqd_code row. The five arguments fill the key and name columns, and
	/// every other column gets an empty string or 0.00. Returns the insert's SQLCode if it failed,
	/// otherwise the SQLCode left by the commit.
	/// </summary>
	[PBFunction("uf_ins_sr_actn_reqd_code", PBModifier.None, PBFunctionType.Event)]
	public virtual PBLong uf_ins_sr_actn_reqd_code(PBString a_service, PBString a_request, PBString a_function, PBString a_assign, PBString a_name) {
		PBLong ll_ret = default(PBLong);
		PBString ls_null = default(PBString);
		// Scale-2 decimal holding 0.00, reused for every numeric placeholder column, such as
		// if_over_days through if_under_hrs at value positions 7 to 10.
		PBDecimal ldc_null = new PBDecimal(0M, 2);
		ldc_null.AssignFrom(new PBDecimal(0.00M));
		// An empty string rather than a SQL null, so text columns receive '' despite the variable
		// name.
		ls_null = new PBString("");
		// Autocommit is turned off so the insert only becomes permanent at the explicit commit
		// below.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
		//System Generated Code - Begin: insert into sr_actn_reqd_code.
		IPBValue[] lv_values = new IPBValue[76] {
			a_service, 
			a_request, 
			a_function, 
			a_assign, 
			a_name, 
			ls_null, 
			ldc_null, 
			ldc_null, 
			ldc_null, 
			ldc_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ldc_null, 
			ldc_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ldc_null, 
			ldc_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ldc_null, 
			ldc_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ldc_null, 
			ldc_null, 
			ls_null, 
			ls_null, 
			ls_null, 
			ls_null
		};
		// The 77 text fragments wrap the 76 values, one value between each pair. Adding a column
		// means adding it to the column list, one more ",   " fragment and one more value at the
		// matching position.
		PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(
			new string[77] {
				@"insert INTO sr_actn_reqd_code    (service_code,   request_code,   function_code,   assign_code,   assign_name,   escalation_ind,   if_over_days,   if_over_hrs,   if_under_days,   if_under_hrs,   over_act_off,   over_res_off,   over_sup_off,   over_inp_off,   over_oth_off,   under_act_off,   under_res_off,   under_sup_off,   under_inp_off,   under_oth_off,   atime_act_off,   atime_res_off,   atime_sup_off,   atime_inp_off,   atime_oth_off,   over_log,   under_log,   atime_log,   esc1_up_priority,   esc1_priority,   esc2_act_off,   esc2_res_off,   esc2_sup_off,   esc2_inp_off,   esc2_oth_off,   esc2_log,   esc2_esc_ind,   esc2_over_days,   esc2_over_hrs,   esc2_up_priority,   esc2_priority,   esc3_act_off,   esc3_res_off,   esc3_sup_off,   esc3_inp_off,   esc3_oth_off,   esc3_log,   esc3_esc_ind,   esc3_over_days,   esc3_over_hrs,   esc3_up_priority,   esc3_priority,   esc4_act_off,   esc4_res_off,   esc4_sup_off,   esc4_inp_off,   esc4_oth_off,   esc4_log,   esc4_esc_ind,   esc4_over_days,   esc4_over_hrs,   esc4_up_priority,   esc4_priority,   esc5_act_off,   esc5_res_off,   esc5_sup_off,   esc5_inp_off,   esc5_oth_off,   esc5_log,   esc5_esc_ind,   esc5_over_days,   esc5_over_hrs,   esc5_up_priority,   esc5_priority,   priority_code,   action_format)   VALUES (",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				",   ",
				")"
			}, 
			lv_values
		), lv_values, c__traveller.GetCurrentApplication().sqlca);
		// Captured before the commit, because the commit replaces sqlca.SQLCode.
		ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		//System Generated Code - End: insert into sr_actn_reqd_code.

		//System Generated Code - Begin: CommitTrans();
		PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		// The commit runs even after a failed insert, but the insert's code wins. For example, an
		// insert code of -1 followed by a commit code of 0 returns -1, while an insert code of 0
		// returns the commit's code.
		if (ll_ret == 0) {
			ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		}
		//System Generated Code - End: CommitTrans();
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;

		// 0 means both the insert and the commit reported success. Autocommit has already been set
		// back to true on this path.
		return ll_ret;
	}

	/// <summary>
	/// Returns the outcome_time of the request's first row in descending outcome_time order, or the
	/// act-process default when no non-null time is found.
	/// </summary>
	[PBFunction("uf_get_req_end_date", PBModifier.None, PBFunctionType.Event)]
	public virtual PBDateTime uf_get_req_end_date(PBLong a_req_id) {
		PBLong ll_ret = default(PBLong);
		PBLong ll_action = default(PBLong);
		PBDateTime ldt_datetime = default(PBDateTime);
		PBDateTime ldt_action_datetime = default(PBDateTime);
		DBCursor lds_date = null;

		// The cursor below binds il_req_id, so it must be set before the cursor is built.
		il_req_id = a_req_id;

		// Starting from null makes a failed fetch, or a fetched null time, fall through to the
		// default lookup.
		ldt_action_datetime.SetNull();

		// The default lookup needs iu_act_process, so it is created here when it is not already
		// valid.
		if (!PBSystemFunctions.IsValid(iu_act_process)) {
			iu_act_process = (c__u_rs_nvo_act_process)this.CreateInstance(typeof(c__u_rs_nvo_act_process));
		}

		// Only one fetch follows, so the descending order decides which row counts as the end.
		lds_date = new DBCursor("__DBVARPrefix_c9", new string[2] {
			"   select outcome_time,action_id    from sr_assigned_to    where request_id = ", 
			"    order by outcome_time desc "
		}, new IPBValue[1] {
			il_req_id
		}, c__traveller.GetCurrentApplication().sqlca);
		//System Generated Code - Begin: declare lds_date for
		PBSQL.Open(PBSession.CurrentSession.rtthis, lds_date);
		//System Generated Code - End: declare lds_date for

		//System Generated Code - Begin: fetch lds_date into ldt_datetime, ll_action;
		IPBValue[] lv_fetched = new IPBValue[2] { ldt_datetime, ll_action };
		// A single forward fetch. The values come back through lv_fetched and are copied out
		// below.
		PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_date, new DBStatement(new DBOutputVarInfo[2] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), }, DBFetchDirection.Next), new PBDataType[2] { PBDataType.DateTime, PBDataType.Long, },
			lv_fetched);
		ldt_datetime = (PBDateTime)lv_fetched[0];
		ll_action = (PBLong)lv_fetched[1];
		// 0 means a row was read. Any other code, such as no rows, leaves the time null.
		ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_ret == 0) {
			ldt_action_datetime = ldt_datetime;
		}

		//System Generated Code - Begin: close lds_date;
		PBSQL.Close(PBSession.CurrentSession.rtthis, lds_date);
		//System Generated Code - End: close lds_date;

		if (!PBSystemFunctions.IsNull(ldt_action_datetime)) {
			// A non-null time from the table overrides any default.
			return ldt_action_datetime;
		}

		// Get default
		ldt_action_datetime = iu_act_process.uf_get_end_date(ll_action, ldt_action_datetime);

		// Passes the fetched action_id and the null time. When no row was read, ll_action is
		// whatever the fetch left in lv_fetched.
		return ldt_action_datetime;
	}

	/// <summary>
	/// Mirrors uf_get_req_end_date but reads assign_time in ascending order, so the earliest
	/// assignment gives the start.
	/// </summary>
	[PBFunction("uf_get_req_start_date", PBModifier.None, PBFunctionType.Event)]
	public virtual PBDateTime uf_get_req_start_date(PBLong a_req_id) {
		PBLong ll_ret = default(PBLong);
		PBLong ll_action = default(PBLong);
		PBDateTime ldt_datetime = default(PBDateTime);
		PBDateTime ldt_action_datetime = default(PBDateTime);
		DBCursor lds_date = null;

		il_req_id = a_req_id;

		ldt_action_datetime.SetNull();

		if (!PBSystemFunctions.IsValid(iu_act_process)) {
			iu_act_process = (c__u_rs_nvo_act_process)this.CreateInstance(typeof(c__u_rs_nvo_act_process));
		}

		// The ascending order makes the single fetch below return the earliest assign_time.
		lds_date = new DBCursor("__DBVARPrefix_c9", new string[2] {
			"   select assign_time,action_id    from sr_assigned_to    where request_id = ", 
			"    order by assign_time "
		}, new IPBValue[1] {
			il_req_id
		}, c__traveller.GetCurrentApplication().sqlca);
		//System Generated Code - Begin: declare lds_date for
		PBSQL.Open(PBSession.CurrentSession.rtthis, lds_date);
		//System Generated Code - End: declare lds_date for

		//System Generated Code - Begin: fetch lds_date into ldt_datetime, ll_action;
		IPBValue[] lv_fetched = new IPBValue[2] { ldt_datetime, ll_action };
		PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_date, new DBStatement(new DBOutputVarInfo[2] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), }, DBFetchDirection.Next), new PBDataType[2] { PBDataType.DateTime, PBDataType.Long, },
			lv_fetched);
		ldt_datetime = (PBDateTime)lv_fetched[0];
		ll_action = (PBLong)lv_fetched[1];
		// As in the end-date method, only a code of 0 accepts the fetched time.
		ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (ll_ret == 0) {
			ldt_action_datetime = ldt_datetime;
		}

		//System Generated Code - Begin: close lds_date;
		PBSQL.Close(PBSession.CurrentSession.rtthis, lds_date);
		//System Generated Code - End: close lds_date;

		if (!PBSystemFunctions.IsNull(ldt_action_datetime)) {
			return ldt_action_datetime;
		}

		// Get default
		ldt_action_datetime = iu_act_process.uf_get_start_date(ll_action, ldt_action_datetime);

		// Falls back to uf_get_start_date with the fetched action_id and a null time.
		return ldt_action_datetime;
	}
}
