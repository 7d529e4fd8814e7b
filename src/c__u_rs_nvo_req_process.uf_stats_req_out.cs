/*
 * Counts one request going out in the statistics tables. It reads the request's row from
 * sr_requests. For each summary table (provider, service, centre, structure, client, locality and
 * two officer rows) it reads the seven counters for that request's date and codes. If that read
 * succeeds, it adds one to OUT_TIME_NO and writes all seven counters back through the matching
 * uf_upd_sr_sum_* method. The private helpers share one pattern: SQL is passed as text fragments
 * with bound values between them and runs against the application's sqlca. Success is then judged
 * from sqlca.SQLCode, so each check must directly follow its select.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
	/// <summary>
	/// Takes a request id. Every summary read here is keyed by the request's own request_date,
	/// service_code and request_code, plus the table-specific codes. The ll_* counter variables are
	/// shared: each SQLSelectSums call overwrites them before they are incremented and written
	/// back.
	/// </summary>
	public virtual void uf_stats_req_out(PBLong a_req_id)
	{
		/******************************************
		 * Updates statistics tables at request-out
		 *****************************************/
		
		PBLong ll_recs = PBLong.DefaultValue;
		PBLong ll_request_id = PBLong.DefaultValue;
		PBLong ll_call_no = PBLong.DefaultValue;
		PBLong ll_refer_no = PBLong.DefaultValue;
		PBLong ll_count_no = PBLong.DefaultValue;
		PBLong ll_open_no = PBLong.DefaultValue;
		PBLong ll_closed_no = PBLong.DefaultValue;
		PBLong ll_out_time_no = PBLong.DefaultValue;
		PBLong ll_escalated_no = PBLong.DefaultValue;
		PBLong ll_address_id = PBLong.DefaultValue;
		PBLong ll_street_id = PBLong.DefaultValue;
		PBLong ll_name_id = PBLong.DefaultValue;
		PBLong ll_location_id = PBLong.DefaultValue;
		PBLong ll_id = PBLong.DefaultValue;
	
		PBString ls_yes = PBString.DefaultValue;
		PBString ls_no = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_name_type = PBString.DefaultValue;
		PBString ls_locality_code = PBString.DefaultValue;
		PBString ls_received_by = PBString.DefaultValue;
		PBString ls_finalised_ind = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_action_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_centre_code = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_count_only = PBString.DefaultValue;
		PBString ls_in_time_ind = PBString.DefaultValue;
		PBString ls_escalated_ind = PBString.DefaultValue;
		PBString ls_provider_no = PBString.DefaultValue;
		PBString ls_dep_code = PBString.DefaultValue;
		PBString ls_div_code = PBString.DefaultValue;
		PBString ls_received_code = PBString.DefaultValue;
		PBString ls_command = PBString.DefaultValue;
		
		PBDateTime ldt_request_date = PBDateTime.DefaultValue;
		
		IPBValue[] lo_request;
		IPBValue[] lo_value;
	
		// Copying the argument to a local keeps a_req_id unchanged while ll_request_id is bound
		// into the first query and the final update.
		ll_request_id = a_req_id;
		
		ls_yes = new PBString("Y");
		ls_no = new PBString("N");
		
		// The 18 slots must stay in the same order as the 18 columns of the select and the 18
		// entries of the type array, because the results are read back purely by position.
		lo_request = new IPBValue[] {
			ldt_request_date, ls_service_code, ls_request_code, ls_provider_no, ll_address_id,
			ll_name_id, ls_responsible_code, ls_received_code, ls_received_by, ls_finalised_ind,
			ls_function_code, ls_centre_code, ll_location_id, ls_count_only, ls_in_time_ind,
			ls_escalated_ind, ls_div_code, ls_dep_code };
		// The fragment list always has one more entry than the input list, and inputs go between
		// fragments. Here request_id is placed after "request_id = " and followed by " ".
		SQLSelect(
			new string[] {
				"select request_date,service_code,request_code,provider_no,address_id,   name_id,responsible_code,received_code,received_by,finalised_ind,   function_code,centre_code,location_id,count_only,in_time_ind,   escalated_ind,div_code,dep_code     from sr_requests    where request_id = ",
				" " },
			new IPBValue[] { ll_request_id },
			lo_request,
			new PBDataType[] {
				PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long,
				PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
				PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String,
				PBDataType.String, PBDataType.String, PBDataType.String });
		// The select fills lo_request in place, so each local is reassigned from its index. Index
		// 0 is request_date, 17 is dep_code.
		ldt_request_date = (PBDateTime)lo_request[0];
		ls_service_code = (PBString)lo_request[1];
		ls_request_code = (PBString)lo_request[2];
		ls_provider_no = (PBString)lo_request[3];
		ll_address_id = (PBLong)lo_request[4];
		ll_name_id = (PBLong)lo_request[5];
		ls_responsible_code = (PBString)lo_request[6];
		ls_received_code = (PBString)lo_request[7];
		ls_received_by = (PBString)lo_request[8];
		ls_finalised_ind = (PBString)lo_request[9];
		ls_function_code = (PBString)lo_request[10];
		ls_centre_code = (PBString)lo_request[11];
		ll_location_id = (PBLong)lo_request[12];
		ls_count_only = (PBString)lo_request[13];
		ls_in_time_ind = (PBString)lo_request[14];
		ls_escalated_ind = (PBString)lo_request[15];
		ls_div_code = (PBString)lo_request[16];
		ls_dep_code = (PBString)lo_request[17];
		// function_code is a key column in every summary WHERE clause. A null would never satisfy
		// an SQL equality, so a single space is used to let those rows match.
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_function_code)) {
			ls_function_code = new PBString(" ");
		}
		// Each call counts exactly one request, so every matched summary row gains 1 on
		// OUT_TIME_NO. For example, a stored 4 is written back as 5.
		ll_recs = ((PBLong)(new PBInt(1)));
		
		/* Stats on provider  */
		SQLSelectSums(
			new string[] {
				"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_provider    WHERE (provider_no = ",
				")AND    (service_code = ",
				")AND    (request_code = ",
				")AND    (function_code = ",
				")AND    (sum_date = ",
				")" },
			new IPBValue[] { ls_provider_no, ls_service_code, ls_request_code, ls_function_code, ldt_request_date },
			ref ll_call_no, ref ll_refer_no, ref ll_count_no, ref ll_open_no, ref ll_closed_no, ref ll_out_time_no, ref ll_escalated_no);
		// SQLCode 0 means the select returned a row. When it finds no row or fails, this summary
		// is skipped, and no row is created here.
		if (uf_sql_ok()) {
			ll_out_time_no = (ll_out_time_no + ll_recs);
			uf_upd_sr_sum_provider(
			ls_provider_no, ls_service_code, ls_request_code, ls_function_code, ldt_request_date, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no);
		}
		
		/* Stats on service */
		SQLSelectSums(
			new string[] {
				"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_service    WHERE (service_code = ",
				")AND    (request_code = ",
				")AND    (function_code = ",
				")AND    (sum_date = ",
				")" },
			new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, ldt_request_date },
			ref ll_call_no, ref ll_refer_no, ref ll_count_no, ref ll_open_no, ref ll_closed_no, ref ll_out_time_no, ref ll_escalated_no);
		// Same read-increment-write step as for the provider, keyed only by service, request and
		// function codes and the date.
		if (uf_sql_ok()) {
			ll_out_time_no = (ll_out_time_no + ll_recs);
			uf_upd_sr_sum_service(
			ls_service_code, ls_request_code, ls_function_code, ldt_request_date, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no);
		}
		
		/* Stats on service centre */
		SQLSelectSums(
			new string[] {
				"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_centre    WHERE (centre_code = ",
				")AND    (sum_date = ",
				")AND    (service_code = ",
				")AND    (request_code = ",
				")AND    (function_code = ",
				")" },
			new IPBValue[] { ls_centre_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code },
			ref ll_call_no, ref ll_refer_no, ref ll_count_no, ref ll_open_no, ref ll_closed_no, ref ll_out_time_no, ref ll_escalated_no);
		// Centre summary: the inputs list centre_code and the date first, matching the order of
		// the WHERE fragments rather than the provider's order.
		if (uf_sql_ok()) {
			ll_out_time_no = (ll_out_time_no + ll_recs);
			uf_upd_sr_sum_centre(
			ls_centre_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no);
		}
		
		/* Stats on structure */
		SQLSelectSums(
			new string[] {
				"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_structure    WHERE (div_code = ",
				")AND    (dep_code = ",
				")AND    (sum_date = ",
				")AND    (service_code = ",
				")AND    (request_code = ",
				")AND    (function_code = ",
				")" },
			new IPBValue[] { ls_div_code, ls_dep_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code },
			ref ll_call_no, ref ll_refer_no, ref ll_count_no, ref ll_open_no, ref ll_closed_no, ref ll_out_time_no, ref ll_escalated_no);
		// Structure summary is keyed by both div_code and dep_code from the request, so a request
		// with either code null will not match a row.
		if (uf_sql_ok()) {
			ll_out_time_no = (ll_out_time_no + ll_recs);
			uf_upd_sr_sum_structure(
			ls_div_code, ls_dep_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no);
		}
		
		/* Stats on client */
		if (!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ll_name_id) | ll_name_id == (PBLong)new PBInt(0))) {
			lo_value = new IPBValue[] { ls_name_type };
			SQLSelect(
				new string[] { "select name_type     from sr_name    where name_id = ", " " },
				new IPBValue[] { ll_name_id },
				lo_value,
				new PBDataType[] { PBDataType.String });
			ls_name_type = (PBString)lo_value[0];
			// A missing name type becomes an empty string so the sr_sum_client equality can still
			// match a row stored with "".
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_name_type)) {
				ls_name_type = new PBString("");
			}
			SQLSelectSums(
				new string[] {
					"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_client    WHERE (name_type = ",
					")AND    (sum_date = ",
					")AND    (service_code = ",
					")AND    (request_code = ",
					")AND    (function_code = ",
					")" },
				new IPBValue[] { ls_name_type, ldt_request_date, ls_service_code, ls_request_code, ls_function_code },
				ref ll_call_no, ref ll_refer_no, ref ll_count_no, ref ll_open_no, ref ll_closed_no, ref ll_out_time_no, ref ll_escalated_no);
			if (uf_sql_ok()) {
				ll_out_time_no = (ll_out_time_no + ll_recs);
				uf_upd_sr_sum_client(
				ls_name_type, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no);
			}
		}
		
		// Locality and postcode are reset to null first. If the address chain below stops early,
		// the check before the locality summary then sees null and skips it.
		ls_locality_code.SetNull();
		ls_postcode.SetNull();
		
		// ll_id 0 means no usable location. ll_street_id is set to 0 before it is placed in the
		// output array of its lookup.
		ll_id = (PBLong)new PBInt(0);
		ll_street_id = (PBLong)new PBInt(0);
		// location_id takes priority over address_id, and both are used as an
		// sr_address.address_id. For example, location 0 with address 57 gives ll_id 57, while
		// location 12 with address 57 gives 12.
		if (!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ll_location_id) | ll_location_id == (PBLong)new PBInt(0))) {
			ll_id = ll_location_id;
		} else {
			if (!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ll_address_id) | ll_address_id == (PBLong)new PBInt(0))) {
				ll_id = ll_address_id;
			}
		}
		// The lookup chain runs from address to street_id, then to locality_code in
		// sr_street_detail, then to postcode in sr_locality. Each step runs only if the previous
		// value is neither null nor zero or empty.
		if (!(bool)(ll_id == (PBLong)new PBInt(0))) {
			lo_value = new IPBValue[] { ll_street_id };
			SQLSelect(
				new string[] { "select street_id     from sr_address    where address_id = ", " " },
				new IPBValue[] { ll_id },
				lo_value,
				new PBDataType[] { PBDataType.Long });
			ll_street_id = (PBLong)lo_value[0];
			// A null or zero street leaves ls_locality_code null from the reset above, which
			// prevents the locality summary.
			if (!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ll_street_id) | ll_street_id == (PBLong)new PBInt(0))) {
				lo_value = new IPBValue[] { ls_locality_code };
				SQLSelect(
					new string[] { "select locality_code     from sr_street_detail    where street_id = ", " " },
					new IPBValue[] { ll_street_id },
					lo_value,
					new PBDataType[] { PBDataType.String });
				ls_locality_code = (PBString)lo_value[0];
				// An empty locality code is treated like null. Neither triggers the postcode
				// lookup or the locality summary.
				if (!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_locality_code) | ls_locality_code == new PBString(""))) {
					lo_value = new IPBValue[] { ls_postcode };
					SQLSelect(
						new string[] { "select postcode     from sr_locality    where locality_code = ", " " },
						new IPBValue[] { ls_locality_code },
						lo_value,
						new PBDataType[] { PBDataType.String });
					ls_postcode = (PBString)lo_value[0];
				}
			}
		}
		// The locality summary needs a non-empty locality code. The postcode is optional and
		// becomes "" when null, so it can still be compared in the WHERE clause.
		if (!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_locality_code) | ls_locality_code == new PBString(""))) {
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_postcode)) {
				ls_postcode = new PBString("");
			}
			SQLSelectSums(
				new string[] {
					"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_locality    WHERE (locality_code = ",
					")AND    (sum_date = ",
					")AND    (service_code = ",
					")AND    (request_code = ",
					")AND    (function_code = ",
					")AND    (postcode = ",
					")" },
				new IPBValue[] { ls_locality_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_postcode },
				ref ll_call_no, ref ll_refer_no, ref ll_count_no, ref ll_open_no, ref ll_closed_no, ref ll_out_time_no, ref ll_escalated_no);
			// The locality row is keyed by postcode as well, so the same locality with a different
			// postcode is counted in a separate row.
			if (uf_sql_ok()) {
				ll_out_time_no = (ll_out_time_no + ll_recs);
				uf_upd_sr_sum_locality(
				ls_locality_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_postcode, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no);
			}
		}
		
		/* Stats on input team*/
		ls_action_code = new PBString("I");
		ls_command = new PBString("INPUT");
		
		// The officer table is read twice, first for the officer in received_by as "I"/"INPUT",
		// then for the officer in responsible_code as "R"/"RESPONSE".
		SQLSelectSums(
			new string[] {
				"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_officer    WHERE (officer_code = ",
				")AND    (officer_type = ",
				")AND    (sum_date = ",
				")AND    (service_code = ",
				")AND    (request_code = ",
				")AND    (function_code = ",
				")AND    (action_code = ",
				")" },
			new IPBValue[] { ls_received_by, ls_action_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_command },
			ref ll_call_no, ref ll_refer_no, ref ll_count_no, ref ll_open_no, ref ll_closed_no, ref ll_out_time_no, ref ll_escalated_no);
		// The input row's counters are written back before the response read overwrites the shared
		// variables, so this order must be kept.
		if (uf_sql_ok()) {
			ll_out_time_no = (ll_out_time_no + ll_recs);
			uf_upd_sr_sum_officer(
			ls_received_by, ls_action_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_command, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no);
		}
		
		/* Stats on response team*/
		ls_action_code = new PBString("R");
		// Response-team values, used the same way as the input pair but keyed by responsible_code.
		ls_command = new PBString("RESPONSE");
		
		SQLSelectSums(
			new string[] {
				"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_officer    WHERE (officer_code = ",
				")AND    (officer_type = ",
				")AND    (sum_date = ",
				")AND    (service_code = ",
				")AND    (request_code = ",
				")AND    (function_code = ",
				")AND    (action_code = ",
				")" },
			new IPBValue[] { ls_responsible_code, ls_action_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_command },
			ref ll_call_no, ref ll_refer_no, ref ll_count_no, ref ll_open_no, ref ll_closed_no, ref ll_out_time_no, ref ll_escalated_no);
		if (uf_sql_ok()) {
			ll_out_time_no = (ll_out_time_no + ll_recs);
			uf_upd_sr_sum_officer(
			ls_responsible_code, ls_action_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_command, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no);
		}
		
		// Runs last, after every summary step, whether or not any of them matched a row. It
		// receives the request id and ls_no, which holds "N".
		uf_upd_sr_requests_7(
		ll_request_id, ls_no);
	}
	
	/// <summary>
	/// True only when the application's sqlca reports SQLCode 0 for the most recent statement. Any
	/// SQL run between a select and this check would change the result.
	/// </summary>
	private bool uf_sql_ok()
	{
		return (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0));
	}
	
	/// <summary>
	/// Runs one singleton select. a_sql holds text fragments with a_inputs bound between them, and
	/// a_types gives the type of each output slot. The caller reads the results back from a_outputs
	/// by index afterwards.
	/// </summary>
	private void SQLSelect(string[] a_sql, IPBValue[] a_inputs, IPBValue[] a_outputs, PBDataType[] a_types)
	{
		// The runtime handle of the current web session is passed to PBSQL.Select with the
		// statement.
		IntPtr lp_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		// One output descriptor is made for each output slot, so the descriptor count always
		// equals a_outputs.Length.
		DBOutputVarInfo[] lo_out_info = new DBOutputVarInfo[a_outputs.Length];
		for (int li_i = 0; li_i < lo_out_info.Length; li_i++) {
			lo_out_info[li_i] = new DBOutputVarInfo(false);
		}
		// The statement holds a shallow copy of the input array, while the original array is also
		// passed to PBSQL.Select.
		DBStatement lo_statement = new DBStatement(new DBStatement(a_sql, (IPBValue[])a_inputs.Clone()), lo_out_info);
		PBSQL.Select(lp_rtthis, lo_statement, a_inputs, a_outputs, a_types, c__traveller.GetCurrentApplication().sqlca);
	}
	
	/// <summary>
	/// Reads the seven counter columns CALL_NO to ESCALATED_NO from one summary row into the
	/// caller's variables through ref. Every query given here must select those columns in that
	/// order.
	/// </summary>
	private void SQLSelectSums(string[] a_sql, IPBValue[] a_inputs, ref PBLong a_call_no, ref PBLong a_refer_no, ref PBLong a_count_no, ref PBLong a_open_no, ref PBLong a_closed_no, ref PBLong a_out_time_no, ref PBLong a_escalated_no)
	{
		// The current values go into the array as the initial output slots. After the select each
		// slot is copied back to its ref parameter by position.
		IPBValue[] lo_sums = new IPBValue[] { a_call_no, a_refer_no, a_count_no, a_open_no, a_closed_no, a_out_time_no, a_escalated_no };
		SQLSelect(
			a_sql,
			a_inputs,
			lo_sums,
			new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long });
		a_call_no = (PBLong)lo_sums[0];
		a_refer_no = (PBLong)lo_sums[1];
		a_count_no = (PBLong)lo_sums[2];
		a_open_no = (PBLong)lo_sums[3];
		a_closed_no = (PBLong)lo_sums[4];
		a_out_time_no = (PBLong)lo_sums[5];
		a_escalated_no = (PBLong)lo_sums[6];
	}
}
