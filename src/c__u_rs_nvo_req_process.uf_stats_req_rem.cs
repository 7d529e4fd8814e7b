/*
 * Takes one service request back out of the daily summary tables by subtracting its contribution
 * from each matching counter row. uf_stats_req_rem reads the request once and turns its finalised,
 * in-time, escalated and count-only flags into deltas of -1 or 0. It then works through a fixed
 * list of summary tables: provider, service, centre, structure, client name type, locality, and
 * officer (input, then response). For each table it reads the current counters through
 * uf_select_sums, inserts a row when none matches, adds the deltas and writes the results back.
 * All selects report through the application's shared sqlca, and the caller reads its SQLCode
 * after each select to choose between stopping, inserting and updating.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
	/// <summary>
	/// Column-type shorthands for uf_sql_select, where each entry tells the select how to read the
	/// output slot at the same position.
	/// </summary>
	private const PBDataType TYPE_DATETIME = PBDataType.DateTime;
	private const PBDataType TYPE_LONG = PBDataType.Long;
	private const PBDataType TYPE_STRING = PBDataType.String;

	/// <summary>
	/// Every summary row is keyed by the request's date, service, request and function codes, plus
	/// the extra keys of its table. Each table step runs select, then an optional insert, then the
	/// update, in that order. Any select status other than 0 or 100 returns at once. Nothing here
	/// undoes updates already written to earlier tables, so a failure midway leaves the earlier
	/// tables adjusted and the later ones untouched.
	/// </summary>
	[PBFunctionAttribute("uf_stats_req_rem", PBModifier.None, PBFunctionType.Function)]
	public virtual void uf_stats_req_rem(PBLong a_req_id)
	{
		#region "Local Variable definitions"

		// The stored counters of the summary row being worked on. uf_select_sums overwrites them
		// for each table, so until then they still hold the previous table's values.
		PBLong ll_req = PBLong.DefaultValue;
		PBLong ll_name = PBLong.DefaultValue;
		PBLong ll_address = PBLong.DefaultValue;
		PBLong ll_location = PBLong.DefaultValue;
		PBLong ll_address_id = PBLong.DefaultValue;
		PBLong ll_street = PBLong.DefaultValue;
		PBLong ll_call = PBLong.DefaultValue;
		PBLong ll_refer = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_open = PBLong.DefaultValue;
		PBLong ll_closed = PBLong.DefaultValue;
		PBLong ll_out_time = PBLong.DefaultValue;
		PBLong ll_escalated = PBLong.DefaultValue;
		// The *_in values are this request's deltas. They are computed once from its flags and
		// reused unchanged for every table.
		PBLong ll_call_in = PBLong.DefaultValue;
		PBLong ll_refer_in = PBLong.DefaultValue;
		PBLong ll_count_in = PBLong.DefaultValue;
		PBLong ll_open_in = PBLong.DefaultValue;
		PBLong ll_closed_in = PBLong.DefaultValue;
		PBLong ll_out_time_in = PBLong.DefaultValue;
		PBLong ll_escalated_in = PBLong.DefaultValue;
		// The *_open values are stored counter plus delta, which are the new values written back
		// to the row.
		PBLong ll_call_open = PBLong.DefaultValue;
		PBLong ll_refer_open = PBLong.DefaultValue;
		PBLong ll_count_open = PBLong.DefaultValue;
		PBLong ll_open_open = PBLong.DefaultValue;
		PBLong ll_closed_open = PBLong.DefaultValue;
		PBLong ll_out_time_open = PBLong.DefaultValue;
		PBLong ll_escalated_open = PBLong.DefaultValue;
		PBString ls_service = PBString.DefaultValue;
		PBString ls_request = PBString.DefaultValue;
		PBString ls_provider = PBString.DefaultValue;
		PBString ls_responsible = PBString.DefaultValue;
		PBString ls_received = PBString.DefaultValue;
		PBString ls_received_by = PBString.DefaultValue;
		PBString ls_finalised = PBString.DefaultValue;
		PBString ls_function = PBString.DefaultValue;
		PBString ls_centre = PBString.DefaultValue;
		PBString ls_count = PBString.DefaultValue;
		PBString ls_in_time = PBString.DefaultValue;
		PBString ls_escalated = PBString.DefaultValue;
		PBString ls_div = PBString.DefaultValue;
		PBString ls_dep = PBString.DefaultValue;
		PBString ls_person_type = PBString.DefaultValue;
		PBString ls_officer_type = PBString.DefaultValue;
		PBString ls_action = PBString.DefaultValue;
		PBString ls_locality = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		// After the read this holds the request's request_date, not the current date, and it is
		// the sum_date key for every table.
		PBDateTime ldt_today = PBDateTime.DefaultValue;

		#endregion

		// A delta of -1 marks a counter this request was counted in, and 0 one it was not; every
		// flag is compared with "Y".
		PBLong ll_zero = (PBLong)new PBInt(0);
		PBLong ll_minus = (PBLong)new PBInt(-1);
		PBString ls_yes = new PBString("Y");

		// ************************************************************
		// get this request
		// ************************************************************
		ll_req = a_req_id;
		// uf_sql_select fills la_request by position, so slot i receives column i. The variable
		// order here, the column list and the type array below must stay aligned, and the initial
		// values only seed the slots.
		IPBValue[] la_request = uf_values(ldt_today, ls_service, ls_request, ls_provider, ll_address, ll_name, ls_responsible, ls_received, ls_received_by, ls_finalised, ls_function, ls_centre, ll_location, ls_count, ls_in_time, ls_escalated, ls_div, ls_dep);
		// The SQL is passed as fragments with the arguments placed between them, so every call in
		// this method has one more fragment than arguments; here that is two fragments around the
		// request id.
		uf_sql_select(
			new string[] {
				"select request_date,service_code,request_code,provider_no,address_id,   name_id,responsible_code,received_code,received_by,finalised_ind,   function_code,centre_code,location_id,count_only,in_time_ind,   escalated_ind,div_code,dep_code     from sr_requests    where request_id = ",
				" " },
			uf_values(ll_req),
			la_request,
			new PBDataType[] {
				TYPE_DATETIME, TYPE_STRING, TYPE_STRING, TYPE_STRING, TYPE_LONG, TYPE_LONG,
				TYPE_STRING, TYPE_STRING, TYPE_STRING, TYPE_STRING, TYPE_STRING, TYPE_STRING,
				TYPE_LONG, TYPE_STRING, TYPE_STRING, TYPE_STRING, TYPE_STRING, TYPE_STRING });
		// Any nonzero status, including 100 when no request has this id, ends the method before
		// any summary row is touched.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero)) {
			return;
		}
		// Unpack in column order; each cast assumes the type declared for that slot.
		ldt_today = (PBDateTime)(object)la_request[0];
		ls_service = (PBString)(object)la_request[1];
		ls_request = (PBString)(object)la_request[2];
		ls_provider = (PBString)(object)la_request[3];
		ll_address = (PBLong)(object)la_request[4];
		ll_name = (PBLong)(object)la_request[5];
		ls_responsible = (PBString)(object)la_request[6];
		ls_received = (PBString)(object)la_request[7];
		ls_received_by = (PBString)(object)la_request[8];
		ls_finalised = (PBString)(object)la_request[9];
		ls_function = (PBString)(object)la_request[10];
		ls_centre = (PBString)(object)la_request[11];
		ll_location = (PBLong)(object)la_request[12];
		ls_count = (PBString)(object)la_request[13];
		ls_in_time = (PBString)(object)la_request[14];
		ls_escalated = (PBString)(object)la_request[15];
		ls_div = (PBString)(object)la_request[16];
		ls_dep = (PBString)(object)la_request[17];
		// A null function code becomes a single blank so it can be a key value in every summary
		// select, insert and update below.
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_function)) {
			ls_function = new PBString(" ");
		}
		// The call counter always drops by one. Exactly one of open or closed drops, chosen by the
		// finalised flag. Out_time drops only when the request was not in time, and escalated only
		// when it was escalated. Count or refer drops, chosen by the count-only flag.
		ll_call_in = ll_minus;
		// For example, finalised "Y", in_time "N", escalated "N" and count_only "N" give call -1,
		// closed -1, open 0, out_time -1, escalated 0, count 0 and refer -1.
		if ((bool)(ls_finalised == ls_yes)) {
			ll_closed_in = ll_minus;
			ll_open_in = ll_zero;
		}
		else {
			ll_open_in = ll_minus;
			ll_closed_in = ll_zero;
		}
		if ((bool)(ls_in_time == ls_yes)) {
			ll_out_time_in = ll_zero;
		}
		else {
			ll_out_time_in = ll_minus;
		}
		if ((bool)(ls_escalated == ls_yes)) {
			ll_escalated_in = ll_minus;
		}
		else {
			ll_escalated_in = ll_zero;
		}
		if ((bool)(ls_count == ls_yes)) {
			ll_count_in = ll_minus;
			ll_refer_in = ll_zero;
		}
		else {
			ll_count_in = ll_zero;
			ll_refer_in = ll_minus;
		}
		// ************************************************************
		// do for provider
		// ************************************************************
		uf_select_sums(
			new string[] {
				"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_provider    WHERE (provider_no = ",
				")AND    (service_code = ",
				")AND    (request_code = ",
				")AND    (function_code = ",
				")AND    (sum_date = ",
				")" },
			uf_values(ls_provider, ls_service, ls_request, ls_function, ldt_today),
			ref ll_call, ref ll_refer, ref ll_count, ref ll_open, ref ll_closed, ref ll_out_time, ref ll_escalated);
		// A failed select ends the method. "No row" means no summary row matched: the row is
		// inserted and the stored values are treated as zero, so the update below writes the bare
		// deltas. A missing row therefore ends up with counts such as -1.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero) && (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(100))) {
			return;
		}
		// Here the status is 0 or 100, and 100 means no row matched these keys. The counters must
		// be reset because nothing guarantees what the select left in them, and they may still
		// hold the previous table's sums.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero)) {
			uf_ins_sr_sum_provider(ls_provider, ls_service, ls_request, ls_function, ldt_today);
			ll_call = ll_zero;
			ll_refer = ll_zero;
			ll_count = ll_zero;
			ll_open = ll_zero;
			ll_closed = ll_zero;
			ll_out_time = ll_zero;
			ll_escalated = ll_zero;
		}
		// New value = stored + delta. With the deltas from the example above, stored call 5, open
		// 2, closed 3 and out_time 1 become call 4, open 2, closed 2 and out_time 0.
		ll_call_open = ll_call + ll_call_in;
		ll_refer_open = ll_refer + ll_refer_in;
		ll_count_open = ll_count + ll_count_in;
		ll_open_open = ll_open + ll_open_in;
		ll_closed_open = ll_closed + ll_closed_in;
		ll_out_time_open = ll_out_time + ll_out_time_in;
		ll_escalated_open = ll_escalated + ll_escalated_in;
		// Writes all seven new values to the row just read or inserted, keyed by the same five
		// values as the select.
		uf_upd_sr_sum_provider(ls_provider,
			ls_service,
			ls_request,
			ls_function,
			ldt_today,
			ll_call_open,
			ll_refer_open,
			ll_count_open,
			ll_open_open,
			ll_closed_open,
			ll_out_time_open,
			ll_escalated_open);
		// ************************************************************
		// do for service
		// ************************************************************
		uf_select_sums(
			new string[] {
				"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_service    WHERE (service_code = ",
				")AND    (request_code = ",
				")AND    (function_code = ",
				")AND    (sum_date = ",
				")" },
			uf_values(ls_service, ls_request, ls_function, ldt_today),
			ref ll_call, ref ll_refer, ref ll_count, ref ll_open, ref ll_closed, ref ll_out_time, ref ll_escalated);
		// This step follows the same pattern as the provider step, but it is keyed without the
		// provider, by service, request, function and date only.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero) && (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(100))) {
			return;
		}
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero)) {
			// Inserts with the same four keys that the update below uses.
			uf_ins_sr_sum_service(ls_service, ls_request, ls_function, ldt_today);
			ll_call = ll_zero;
			ll_refer = ll_zero;
			ll_count = ll_zero;
			ll_open = ll_zero;
			ll_closed = ll_zero;
			ll_out_time = ll_zero;
			ll_escalated = ll_zero;
		}
		// The deltas are the same ones computed from the request flags; only the stored values
		// differ from table to table.
		ll_call_open = ll_call + ll_call_in;
		ll_refer_open = ll_refer + ll_refer_in;
		ll_count_open = ll_count + ll_count_in;
		ll_open_open = ll_open + ll_open_in;
		ll_closed_open = ll_closed + ll_closed_in;
		ll_out_time_open = ll_out_time + ll_out_time_in;
		ll_escalated_open = ll_escalated + ll_escalated_in;
		uf_upd_sr_sum_service(ls_service,
			ls_request,
			ls_function,
			ldt_today,
			ll_call_open,
			ll_refer_open,
			ll_count_open,
			ll_open_open,
			ll_closed_open,
			ll_out_time_open,
			ll_escalated_open);
		// ************************************************************
		// do for centre
		// ************************************************************
		uf_select_sums(
			new string[] {
				"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_centre    WHERE (centre_code = ",
				")AND    (sum_date = ",
				")AND    (service_code = ",
				")AND    (request_code = ",
				")AND    (function_code = ",
				")" },
			uf_values(ls_centre, ldt_today, ls_service, ls_request, ls_function),
			ref ll_call, ref ll_refer, ref ll_count, ref ll_open, ref ll_closed, ref ll_out_time, ref ll_escalated);
		// In the centre step the keys are ordered centre, date, service, request, function, and
		// the insert and update take their arguments in that same order.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero) && (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(100))) {
			return;
		}
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero)) {
			uf_ins_sr_sum_centre(ls_centre, ldt_today, ls_service, ls_request, ls_function);
			ll_call = ll_zero;
			ll_refer = ll_zero;
			ll_count = ll_zero;
			ll_open = ll_zero;
			ll_closed = ll_zero;
			ll_out_time = ll_zero;
			ll_escalated = ll_zero;
		}
		ll_call_open = ll_call + ll_call_in;
		ll_refer_open = ll_refer + ll_refer_in;
		ll_count_open = ll_count + ll_count_in;
		ll_open_open = ll_open + ll_open_in;
		ll_closed_open = ll_closed + ll_closed_in;
		ll_out_time_open = ll_out_time + ll_out_time_in;
		ll_escalated_open = ll_escalated + ll_escalated_in;
		uf_upd_sr_sum_centre(ls_centre,
			ldt_today,
			ls_service,
			ls_request,
			ls_function,
			ll_call_open,
			ll_refer_open,
			ll_count_open,
			ll_open_open,
			ll_closed_open,
			ll_out_time_open,
			ll_escalated_open);
		// ************************************************************
		// do for structure
		// ************************************************************
		uf_select_sums(
			new string[] {
				"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_structure    WHERE (div_code = ",
				")AND    (dep_code = ",
				")AND    (sum_date = ",
				")AND    (service_code = ",
				")AND    (request_code = ",
				")AND    (function_code = ",
				")" },
			uf_values(ls_div, ls_dep, ldt_today, ls_service, ls_request, ls_function),
			ref ll_call, ref ll_refer, ref ll_count, ref ll_open, ref ll_closed, ref ll_out_time, ref ll_escalated);
		// The structure step is keyed by the request's div and dep codes ahead of the date and the
		// request codes.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero) && (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(100))) {
			return;
		}
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero)) {
			uf_ins_sr_sum_structure(ls_div, ls_dep, ldt_today, ls_service, ls_request, ls_function);
			ll_call = ll_zero;
			ll_refer = ll_zero;
			ll_count = ll_zero;
			ll_open = ll_zero;
			ll_closed = ll_zero;
			ll_out_time = ll_zero;
			ll_escalated = ll_zero;
		}
		ll_call_open = ll_call + ll_call_in;
		ll_refer_open = ll_refer + ll_refer_in;
		ll_count_open = ll_count + ll_count_in;
		ll_open_open = ll_open + ll_open_in;
		ll_closed_open = ll_closed + ll_closed_in;
		ll_out_time_open = ll_out_time + ll_out_time_in;
		ll_escalated_open = ll_escalated + ll_escalated_in;
		uf_upd_sr_sum_structure(ls_div,
			ls_dep,
			ldt_today,
			ls_service,
			ls_request,
			ls_function,
			ll_call_open,
			ll_refer_open,
			ll_count_open,
			ll_open_open,
			ll_closed_open,
			ll_out_time_open,
			ll_escalated_open);
		// ************************************************************
		// do for responsible
		// ************************************************************
		if ((bool)PBSystemFunctions.IsNull((PBAny)ll_name) || (bool)(ll_name == ll_zero)) {
		}
		else {
			// first get type
			IPBValue[] la_type = uf_values(ls_person_type);
			// The client step runs only when the request has a nonzero name id. The name's type,
			// not the id, keys the sr_sum_client row, so all names of one type share a row.
			uf_sql_select(
				new string[] { "select name_type     from sr_name    where name_id = ", " " },
				uf_values(ll_name),
				la_type,
				new PBDataType[] { TYPE_STRING });
			// A null name type is replaced by an empty string so the sum select, insert and update
			// all get a non-null key.
			ls_person_type = (PBString)(object)la_type[0];
			if ((bool)PBSystemFunctions.IsNull((PBAny)ls_person_type)) {
				ls_person_type = new PBString("");
			}
			uf_select_sums(
				new string[] {
					"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_client    WHERE (name_type = ",
					")AND    (sum_date = ",
					")AND    (service_code = ",
					")AND    (request_code = ",
					")AND    (function_code = ",
					")" },
				uf_values(ls_person_type, ldt_today, ls_service, ls_request, ls_function),
				ref ll_call, ref ll_refer, ref ll_count, ref ll_open, ref ll_closed, ref ll_out_time, ref ll_escalated);
			// Only the status of the sum select is tested here, not that of the name lookup before
			// it.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero) && (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(100))) {
				return;
			}
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero)) {
				uf_ins_sr_sum_client(ls_person_type, ldt_today, ls_service, ls_request, ls_function);
				ll_call = ll_zero;
				ll_refer = ll_zero;
				ll_count = ll_zero;
				ll_open = ll_zero;
				ll_closed = ll_zero;
				ll_out_time = ll_zero;
				ll_escalated = ll_zero;
			}
			ll_call_open = ll_call + ll_call_in;
			ll_refer_open = ll_refer + ll_refer_in;
			ll_count_open = ll_count + ll_count_in;
			ll_open_open = ll_open + ll_open_in;
			ll_closed_open = ll_closed + ll_closed_in;
			ll_out_time_open = ll_out_time + ll_out_time_in;
			ll_escalated_open = ll_escalated + ll_escalated_in;
			uf_upd_sr_sum_client(ls_person_type,
				ldt_today,
				ls_service,
				ls_request,
				ls_function,
				ll_call_open,
				ll_refer_open,
				ll_count_open,
				ll_open_open,
				ll_closed_open,
				ll_out_time_open,
				ll_escalated_open);
		}
		// ************************************************************
		// do for locality
		// ************************************************************
		ls_locality.SetNull();
		ls_postcode.SetNull();
		// Resetting both ids to 0 means a request with neither a location nor an address skips the
		// whole street, locality and postcode lookup.
		ll_address_id = ll_zero;
		ll_street = ll_zero;
		// The location wins over the address when it is set and nonzero. For example, location 12
		// with address 57 looks up 12, while location null with address 57 looks up 57.
		if ((bool)PBSystemFunctions.IsNull((PBAny)ll_location) || (bool)(ll_location == ll_zero)) {
			if ((bool)PBSystemFunctions.IsNull((PBAny)ll_address) || (bool)(ll_address == ll_zero)) {
			}
			else {
				ll_address_id = ll_address;
			}
		}
		else {
			ll_address_id = ll_location;
		}
		if ((bool)(ll_address_id == ll_zero)) {
		}
		else {
			// first get street
			IPBValue[] la_street = uf_values(ll_street);
			// The chain runs from address to street to locality to postcode and stops at the first
			// null, zero or empty result. When it stops before the locality select, ls_locality
			// keeps the null it was given above.
			uf_sql_select(
				new string[] { "select street_id     from sr_address    where address_id = ", " " },
				uf_values(ll_address_id),
				la_street,
				new PBDataType[] { TYPE_LONG });
			// The select status in this chain is not tested; instead the value read is checked
			// before it is used as the next key.
			ll_street = (PBLong)(object)la_street[0];
			if ((bool)PBSystemFunctions.IsNull((PBAny)ll_street) || (bool)(ll_street == ll_zero)) {
			}
			else {
				// get locality
				IPBValue[] la_locality = uf_values(ls_locality);
				uf_sql_select(
					new string[] { "select locality_code     from sr_street_detail    where street_id = ", " " },
					uf_values(ll_street),
					la_locality,
					new PBDataType[] { TYPE_STRING });
				ls_locality = (PBString)(object)la_locality[0];
				// An empty locality code is treated like a missing one, so no postcode lookup is
				// made.
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_locality) || (bool)(ls_locality == new PBString(""))) {
				}
				else {
					// get postcode
					IPBValue[] la_postcode = uf_values(ls_postcode);
					uf_sql_select(
						new string[] { "select postcode     from sr_locality    where locality_code = ", " " },
						uf_values(ls_locality),
						la_postcode,
						new PBDataType[] { TYPE_STRING });
					ls_postcode = (PBString)(object)la_postcode[0];
				}
			}
		}
		// The locality step runs only when a locality code was found, so requests without a
		// resolvable address skip this table.
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_locality) || (bool)(ls_locality == new PBString(""))) {
		}
		else {
			// A null postcode becomes an empty string because the postcode is part of the key in
			// the select, insert and update.
			if ((bool)PBSystemFunctions.IsNull((PBAny)ls_postcode)) {
				ls_postcode = new PBString("");
			}
			uf_select_sums(
				new string[] {
					"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_locality    WHERE (locality_code = ",
					")AND    (sum_date = ",
					")AND    (service_code = ",
					")AND    (request_code = ",
					")AND    (function_code = ",
					")AND    (postcode = ",
					")" },
				uf_values(ls_locality, ldt_today, ls_service, ls_request, ls_function, ls_postcode),
				ref ll_call, ref ll_refer, ref ll_count, ref ll_open, ref ll_closed, ref ll_out_time, ref ll_escalated);
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero) && (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(100))) {
				return;
			}
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero)) {
				uf_ins_sr_sum_locality(ls_locality, ldt_today, ls_service, ls_request, ls_function, ls_postcode);
				ll_call = ll_zero;
				ll_refer = ll_zero;
				ll_count = ll_zero;
				ll_open = ll_zero;
				ll_closed = ll_zero;
				ll_out_time = ll_zero;
				ll_escalated = ll_zero;
			}
			ll_call_open = ll_call + ll_call_in;
			ll_refer_open = ll_refer + ll_refer_in;
			ll_count_open = ll_count + ll_count_in;
			ll_open_open = ll_open + ll_open_in;
			ll_closed_open = ll_closed + ll_closed_in;
			ll_out_time_open = ll_out_time + ll_out_time_in;
			ll_escalated_open = ll_escalated + ll_escalated_in;
			uf_upd_sr_sum_locality(ls_locality,
				ldt_today,
				ls_service,
				ls_request,
				ls_function,
				ls_postcode,
				ll_call_open,
				ll_refer_open,
				ll_count_open,
				ll_open_open,
				ll_closed_open,
				ll_out_time_open,
				ll_escalated_open);
		}
		// ************************************************************
		// do for the officers
		// ************************************************************
		ls_officer_type = new PBString("I");
		// The input pass keys the officer row by the received_by officer with type "I" and action
		// "INPUT".
		ls_action = new PBString("INPUT");
		uf_select_sums(
			new string[] {
				"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_officer    WHERE (officer_code = ",
				")AND    (officer_type = ",
				")AND    (sum_date = ",
				")AND    (service_code = ",
				")AND    (request_code = ",
				")AND    (function_code = ",
				")AND    (action_code = ",
				")" },
			uf_values(ls_received_by, ls_officer_type, ldt_today, ls_service, ls_request, ls_function, ls_action),
			ref ll_call, ref ll_refer, ref ll_count, ref ll_open, ref ll_closed, ref ll_out_time, ref ll_escalated);
		// Same stop, insert or update handling as the other tables.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero) && (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(100))) {
			return;
		}
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero)) {
			uf_ins_sr_sum_officer(ls_received_by, ls_officer_type, ldt_today, ls_service, ls_request, ls_function, ls_action);
			ll_call = ll_zero;
			ll_refer = ll_zero;
			ll_count = ll_zero;
			ll_open = ll_zero;
			ll_closed = ll_zero;
			ll_out_time = ll_zero;
			ll_escalated = ll_zero;
		}
		ll_call_open = ll_call + ll_call_in;
		ll_refer_open = ll_refer + ll_refer_in;
		ll_count_open = ll_count + ll_count_in;
		ll_open_open = ll_open + ll_open_in;
		ll_closed_open = ll_closed + ll_closed_in;
		ll_out_time_open = ll_out_time + ll_out_time_in;
		ll_escalated_open = ll_escalated + ll_escalated_in;
		uf_upd_sr_sum_officer(ls_received_by,
			ls_officer_type,
			ldt_today,
			ls_service,
			ls_request,
			ls_function,
			ls_action,
			ll_call_open,
			ll_refer_open,
			ll_count_open,
			ll_open_open,
			ll_closed_open,
			ll_out_time_open,
			ll_escalated_open);
		// The response pass uses the same sr_sum_officer table with the responsible officer, type
		// "R" and action "RESPONSE". The type and action keys keep the two passes on separate rows
		// even when both officer codes are equal.
		ls_officer_type = new PBString("R");
		ls_action = new PBString("RESPONSE");
		uf_select_sums(
			new string[] {
				"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_officer    WHERE (officer_code = ",
				")AND    (officer_type = ",
				")AND    (sum_date = ",
				")AND    (service_code = ",
				")AND    (request_code = ",
				")AND    (function_code = ",
				")AND    (action_code = ",
				")" },
			uf_values(ls_responsible, ls_officer_type, ldt_today, ls_service, ls_request, ls_function, ls_action),
			ref ll_call, ref ll_refer, ref ll_count, ref ll_open, ref ll_closed, ref ll_out_time, ref ll_escalated);
		// A failure here returns after the input pass has already been written.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero) && (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(100))) {
			return;
		}
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != ll_zero)) {
			uf_ins_sr_sum_officer(ls_responsible, ls_officer_type, ldt_today, ls_service, ls_request, ls_function, ls_action);
			ll_call = ll_zero;
			ll_refer = ll_zero;
			ll_count = ll_zero;
			ll_open = ll_zero;
			ll_closed = ll_zero;
			ll_out_time = ll_zero;
			ll_escalated = ll_zero;
		}
		ll_call_open = ll_call + ll_call_in;
		ll_refer_open = ll_refer + ll_refer_in;
		ll_count_open = ll_count + ll_count_in;
		ll_open_open = ll_open + ll_open_in;
		ll_closed_open = ll_closed + ll_closed_in;
		ll_out_time_open = ll_out_time + ll_out_time_in;
		ll_escalated_open = ll_escalated + ll_escalated_in;
		uf_upd_sr_sum_officer(ls_responsible,
			ls_officer_type,
			ldt_today,
			ls_service,
			ls_request,
			ls_function,
			ls_action,
			ll_call_open,
			ll_refer_open,
			ll_count_open,
			ll_open_open,
			ll_closed_open,
			ll_out_time_open,
			ll_escalated_open);
	}

	/// <summary>
	/// Packs the arguments into an IPBValue array in the same order. Every element must implement
	/// IPBValue or the cast throws InvalidCastException.
	/// </summary>
	private static IPBValue[] uf_values(params object[] aa_values)
	{
		IPBValue[] la_values = new IPBValue[aa_values.Length];
		for (int li_idx = 0; li_idx < aa_values.Length; li_idx++)
		{
			la_values[li_idx] = (IPBValue)aa_values[li_idx];
		}
		return la_values;
	}

	/// <summary>
	/// Runs one single-row select in which as_sql fragments alternate with aa_args. Results land in
	/// aa_into slot by slot, each read as the type at the same index of a_types, and the outcome is
	/// left in the application's sqlca for the caller to inspect. aa_into, a_types and the selected
	/// column list must match in length and order.
	/// </summary>
	private void uf_sql_select(string[] as_sql, IPBValue[] aa_args, IPBValue[] aa_into, PBDataType[] a_types)
	{
		// PBSQL.Select needs the handle of the current session.
		IntPtr ll_session = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		DBStatement lst_sql = new DBStatement(as_sql, aa_args);
		// One output descriptor per target slot, all built with the same false flag.
		DBOutputVarInfo[] la_info = new DBOutputVarInfo[aa_into.Length];
		for (int li_idx = 0; li_idx < la_info.Length; li_idx++)
		{
			la_info[li_idx] = new DBOutputVarInfo(false);
		}
		// Combines the argument-bearing statement with the output descriptors into the statement
		// that is actually run.
		DBStatement lst_select = new DBStatement(lst_sql, la_info);
		// The arguments go in as a shallow copy of the array, so the select works on its own array
		// while the elements are still shared with the caller.
		PBSQL.Select(ll_session, lst_select, (IPBValue[])aa_args.Clone(), aa_into, a_types, c__traveller.GetCurrentApplication().sqlca);
	}

	/// <summary>
	/// Reads the seven counters of one summary row into the ref parameters. The incoming values
	/// only seed the target slots and are then replaced by whatever the select left there, so on
	/// status 100 the caller cannot rely on them and uf_stats_req_rem zeroes them.
	/// </summary>
	private void uf_select_sums(string[] as_sql, IPBValue[] aa_args, ref PBLong al_call, ref PBLong al_refer, ref PBLong al_count, ref PBLong al_open, ref PBLong al_closed, ref PBLong al_out_time, ref PBLong al_escalated)
	{
		IPBValue[] la_sums = uf_values(al_call, al_refer, al_count, al_open, al_closed, al_out_time, al_escalated);
		// Every sums query in this class selects the same seven columns, call_no through
		// escalated_no, so the type list is fixed here.
		PBDataType[] la_types = new PBDataType[] { TYPE_LONG, TYPE_LONG, TYPE_LONG, TYPE_LONG, TYPE_LONG, TYPE_LONG, TYPE_LONG };
		uf_sql_select(as_sql, aa_args, la_sums, la_types);
		// Unpacking follows the column order of the select, so al_call gets call_no and so on down
		// to escalated_no.
		al_call = (PBLong)(object)la_sums[0];
		al_refer = (PBLong)(object)la_sums[1];
		al_count = (PBLong)(object)la_sums[2];
		al_open = (PBLong)(object)la_sums[3];
		al_closed = (PBLong)(object)la_sums[4];
		al_out_time = (PBLong)(object)la_sums[5];
		al_escalated = (PBLong)(object)la_sums[6];
	}
}
