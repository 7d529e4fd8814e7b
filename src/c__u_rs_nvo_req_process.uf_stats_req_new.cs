/*
 * Adds one service request to a set of daily summary tables. The request row is read once, and its
 * flags become seven increments of 0 or 1. Those same increments are applied in turn to provider,
 * service, centre, structure, client, locality and officer summaries, each keyed by the request
 * date, the service, request and function codes, and keys of its own. Each step selects seven
 * counters, inserts a row when none is found, adds the increments and writes the totals back. The
 * client and locality steps run only when their lookups yield a key, and any select error other
 * than not-found ends the method, leaving completed steps in place.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_req_process : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Event-style entry point that takes a request id and returns nothing, so its outcome shows
    /// only in the summary tables and in sqlca. Its steps run in a fixed order: request read,
    /// increments, then provider, service, centre, structure, client, locality, officer input and
    /// officer response. An error stops the sequence, so a later table is touched only when every
    /// earlier select succeeded or found nothing. Calling it twice for the same id adds the
    /// increments twice, because nothing here records that the request was already counted.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_stats_req_new", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Event)]
    public virtual void uf_stats_req_new(Sybase.PowerBuilder.PBLong a_req_id)
    {
    	// Holds sqlca.SQLCode, copied right after each summary select. Zero means a row was found,
    	// 100 means not found, and any other value makes the method return.
    	Sybase.PowerBuilder.PBLong ll_sql_code = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_location_id = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_lookup_address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
    	// New counter values for the summary row being written. They are recomputed from the
    	// current counters and the increments in every step, and passed to the update helpers as
    	// absolute totals.
    	Sybase.PowerBuilder.PBLong ll_new_call_no = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_new_refer_no = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_new_count_no = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_new_open_no = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_new_closed_no = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_new_out_time_no = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_new_escalated_no = Sybase.PowerBuilder.PBLong.DefaultValue;
    	// Current counters of whichever summary row is being processed. The same seven variables
    	// are reused for every table, so each step must either overwrite them from its own select
    	// or reset them to zero before adding the increments.
    	Sybase.PowerBuilder.PBLong ll_call_no = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_refer_no = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_count_no = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_open_no = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_closed_no = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_out_time_no = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_escalated_no = Sybase.PowerBuilder.PBLong.DefaultValue;
    	// Per-request increments, each 0 or 1, computed once from the request flags. They stay
    	// fixed for the rest of the method, so every summary table receives exactly the same
    	// additions.
    	Sybase.PowerBuilder.PBLong ll_call_inc = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_refer_inc = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_count_inc = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_open_inc = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_closed_inc = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_out_time_inc = Sybase.PowerBuilder.PBLong.DefaultValue;
    	Sybase.PowerBuilder.PBLong ll_escalated_inc = Sybase.PowerBuilder.PBLong.DefaultValue;
    	// Street found for the chosen address. It is set to zero before the address chain so that
    	// a missing address leaves it at zero and the chain stops.
    	Sybase.PowerBuilder.PBLong ll_street_id = Sybase.PowerBuilder.PBLong.DefaultValue;
    	// Fields read from the request row. They supply the shared summary keys (service, request
    	// and function codes) and each table's own keys (provider, centre, division and
    	// department, name, location, receiver and responsible officer).
    	Sybase.PowerBuilder.PBString ls_provider_no = Sybase.PowerBuilder.PBString.DefaultValue;
    	Sybase.PowerBuilder.PBString ls_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
    	Sybase.PowerBuilder.PBString ls_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
    	Sybase.PowerBuilder.PBString ls_responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
    	Sybase.PowerBuilder.PBString ls_action_code = Sybase.PowerBuilder.PBString.DefaultValue;
    	Sybase.PowerBuilder.PBString ls_received_code = Sybase.PowerBuilder.PBString.DefaultValue;
    	Sybase.PowerBuilder.PBString ls_received_by = Sybase.PowerBuilder.PBString.DefaultValue;
    	Sybase.PowerBuilder.PBString ls_finalised_ind = Sybase.PowerBuilder.PBString.DefaultValue;
    	Sybase.PowerBuilder.PBString ls_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
    	// Key values for the two officer summaries. They are assigned only just before each
    	// officer step: the input pair first, then the response pair.
    	Sybase.PowerBuilder.PBString ls_officer_type = Sybase.PowerBuilder.PBString.DefaultValue;
    	Sybase.PowerBuilder.PBString ls_centre_code = Sybase.PowerBuilder.PBString.DefaultValue;
    	Sybase.PowerBuilder.PBString ls_count_only = Sybase.PowerBuilder.PBString.DefaultValue;
    	Sybase.PowerBuilder.PBString ls_in_time_ind = Sybase.PowerBuilder.PBString.DefaultValue;
    	Sybase.PowerBuilder.PBString ls_escalated_ind = Sybase.PowerBuilder.PBString.DefaultValue;
    	Sybase.PowerBuilder.PBString ls_postcode = Sybase.PowerBuilder.PBString.DefaultValue;
    	Sybase.PowerBuilder.PBString ls_div_code = Sybase.PowerBuilder.PBString.DefaultValue;
    	Sybase.PowerBuilder.PBString ls_dep_code = Sybase.PowerBuilder.PBString.DefaultValue;
    	Sybase.PowerBuilder.PBString ls_name_type = Sybase.PowerBuilder.PBString.DefaultValue;
    	Sybase.PowerBuilder.PBString ls_locality_code = Sybase.PowerBuilder.PBString.DefaultValue;
    	// Request timestamp read from the request row. It is passed unchanged as sum_date to every
    	// summary select, insert and update.
    	Sybase.PowerBuilder.PBDateTime ldt_request_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
    	// Copy of the argument. It is bound into the request lookup and is the only input this
    	// method takes.
    	ll_request_id = a_req_id;
    	
    	// Output slots for the request lookup, listed in the same order as the select's columns.
    	// Select fills them, and the code below copies them back by index, so the column list,
    	// this array, the type array and the copy-back must all keep the same order.
    	Sybase.PowerBuilder.IPBValue[] lv1 = {ldt_request_date, ls_service_code, ls_request_code, ls_provider_no, ll_address_id, ll_name_id, ls_responsible_code, ls_received_code, ls_received_by, ls_finalised_ind, ls_function_code, ls_centre_code, ll_location_id, ls_count_only, ls_in_time_ind, ls_escalated_ind, ls_div_code, ls_dep_code};
    	// Runtime handle taken from the current session. Every Select in this method receives the
    	// handle read just before it.
    	IntPtr lv2_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    	// Statement text split into fragments, with each input value placed between two fragments,
    	// so there is always one more fragment than there are values. Here the single request id
    	// goes after "request_id =".
    	string[] lv3_statement = {"select request_date,service_code,request_code,provider_no,address_id,   name_id,responsible_code,received_code,received_by,finalised_ind,   function_code,centre_code,location_id,count_only,in_time_ind,   escalated_ind,div_code,dep_code     from sr_requests    where request_id = "," "};
    	Sybase.PowerBuilder.IPBValue[] lv4_vals = {ll_request_id};
    	// Pairs the statement fragments with their input values.
    	Sybase.PowerBuilder.DB.DBStatement clr_1140i_2 = new Sybase.PowerBuilder.DB.DBStatement(lv3_statement, lv4_vals);
    	// One output descriptor per selected column, 18 in all, to match the 18 columns and the 18
    	// slots in lv1. Each is built with false.
    	Sybase.PowerBuilder.DB.DBOutputVarInfo[] lv5_outVals = new DBOutputVarInfo[18];
    	lv5_outVals[0] = new DBOutputVarInfo(false);
    	lv5_outVals[1] = new DBOutputVarInfo(false);
    	lv5_outVals[2] = new DBOutputVarInfo(false);
    	lv5_outVals[3] = new DBOutputVarInfo(false);
    	lv5_outVals[4] = new DBOutputVarInfo(false);
    	lv5_outVals[5] = new DBOutputVarInfo(false);
    	lv5_outVals[6] = new DBOutputVarInfo(false);
    	lv5_outVals[7] = new DBOutputVarInfo(false);
    	lv5_outVals[8] = new DBOutputVarInfo(false);
    	lv5_outVals[9] = new DBOutputVarInfo(false);
    	lv5_outVals[10] = new DBOutputVarInfo(false);
    	lv5_outVals[11] = new DBOutputVarInfo(false);
    	lv5_outVals[12] = new DBOutputVarInfo(false);
    	lv5_outVals[13] = new DBOutputVarInfo(false);
    	lv5_outVals[14] = new DBOutputVarInfo(false);
    	lv5_outVals[15] = new DBOutputVarInfo(false);
    	lv5_outVals[16] = new DBOutputVarInfo(false);
    	lv5_outVals[17] = new DBOutputVarInfo(false);
    	// Wraps the statement together with its output descriptors. This wrapped form is what
    	// Select runs.
    	Sybase.PowerBuilder.DB.DBStatement clr_1140i_3 = new Sybase.PowerBuilder.DB.DBStatement(clr_1140i_2, lv5_outVals);
    	// The input values are passed to Select again, in the same order as they appear between
    	// the fragments.
    	Sybase.PowerBuilder.IPBValue[] clr_1140i_4 = {ll_request_id};
    	// Declared type of each output column. The first column is DateTime. Positions 4, 5 and 12
    	// (address_id, name_id, location_id) are Long, and all others are String, matching the
    	// casts in the copy-back below.
    	Sybase.PowerBuilder.PBDataType[] lv6_outTypes = {Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String};
    	// Runs the request lookup on the application's sqlca. No SQLCode check follows this
    	// select; the first check comes after the provider summary select.
    	Sybase.PowerBuilder.DB.PBSQL.Select(lv2_rtthis, clr_1140i_3, clr_1140i_4, lv1, lv6_outTypes, c__traveller.GetCurrentApplication().sqlca);
    	// Copies each slot back into its typed local. A cast here must match the type declared at
    	// the same index in lv6_outTypes.
    	ldt_request_date = (Sybase.PowerBuilder.PBDateTime)(lv1[0]);
    	ls_service_code = (Sybase.PowerBuilder.PBString)(lv1[1]);
    	ls_request_code = (Sybase.PowerBuilder.PBString)(lv1[2]);
    	ls_provider_no = (Sybase.PowerBuilder.PBString)(lv1[3]);
    	ll_address_id = (Sybase.PowerBuilder.PBLong)(lv1[4]);
    	ll_name_id = (Sybase.PowerBuilder.PBLong)(lv1[5]);
    	ls_responsible_code = (Sybase.PowerBuilder.PBString)(lv1[6]);
    	ls_received_code = (Sybase.PowerBuilder.PBString)(lv1[7]);
    	ls_received_by = (Sybase.PowerBuilder.PBString)(lv1[8]);
    	ls_finalised_ind = (Sybase.PowerBuilder.PBString)(lv1[9]);
    	ls_function_code = (Sybase.PowerBuilder.PBString)(lv1[10]);
    	ls_centre_code = (Sybase.PowerBuilder.PBString)(lv1[11]);
    	ll_location_id = (Sybase.PowerBuilder.PBLong)(lv1[12]);
    	ls_count_only = (Sybase.PowerBuilder.PBString)(lv1[13]);
    	ls_in_time_ind = (Sybase.PowerBuilder.PBString)(lv1[14]);
    	ls_escalated_ind = (Sybase.PowerBuilder.PBString)(lv1[15]);
    	ls_div_code = (Sybase.PowerBuilder.PBString)(lv1[16]);
    	ls_dep_code = (Sybase.PowerBuilder.PBString)(lv1[17]);
    	// A null function code is replaced by a single space. Function code is part of every
    	// summary key, and an SQL equality never matches NULL, so this gives each summary a value
    	// it can match and insert.
    	if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_function_code))
    	{
    		ls_function_code = new Sybase.PowerBuilder.PBString(" ");
    	}
    	// Every request adds one to call_no in every summary it reaches.
    	ll_call_inc = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
    	// Exactly one of open and closed goes up by one: closed when finalised_ind is "Y", open
    	// otherwise. Any value other than "Y", such as "N", counts as open.
    	if ((bool)(ls_finalised_ind == new Sybase.PowerBuilder.PBString("Y")))
    	{
    		ll_closed_inc = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
    		ll_open_inc = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    	}
    	else
    	{
    		ll_open_inc = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
    		ll_closed_inc = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    	}
    	// In-time requests add nothing. Any in_time_ind other than "Y" adds one to out_time_no.
    	if ((bool)(ls_in_time_ind == new Sybase.PowerBuilder.PBString("Y")))
    	{
    		ll_out_time_inc = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    	}
    	else
    	{
    		ll_out_time_inc = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
    	}
    	// Escalated requests add one to escalated_no. Any other indicator value adds zero.
    	if ((bool)(ls_escalated_ind == new Sybase.PowerBuilder.PBString("Y")))
    	{
    		ll_escalated_inc = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
    	}
    	else
    	{
    		ll_escalated_inc = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    	}
    	// Exactly one of count and refer goes up by one. Together with the open and closed pair,
    	// this means each run adds 1 to call_no, 1 to refer_no plus count_no, and 1 to open_no
    	// plus closed_no.
    	if ((bool)(ls_count_only == new Sybase.PowerBuilder.PBString("Y")))
    	{
    		ll_count_inc = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
    		ll_refer_inc = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    	}
    	else
    	{
    		ll_count_inc = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_refer_inc = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1));
    	}
    	// Provider summary step. The output slots are seeded with the still-default counter
    	// variables; the select either overwrites them or the not-found branch resets them.
    	Sybase.PowerBuilder.IPBValue[] lv7 = {ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no};
    	IntPtr lv8_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    	// Provider summary row key: provider_no, service_code, request_code, function_code and
    	// sum_date set to the request date. There are six fragments for five values.
    	string[] lv9_statement = {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_provider    WHERE (provider_no = ",")AND    (service_code = ",")AND    (request_code = ",")AND    (function_code = ",")AND    (sum_date = ",")"};
    	Sybase.PowerBuilder.IPBValue[] lv10_vals = {ls_provider_no, ls_service_code, ls_request_code, ls_function_code, ldt_request_date};
    	Sybase.PowerBuilder.DB.DBStatement clr_1140i_7 = new Sybase.PowerBuilder.DB.DBStatement(lv9_statement, lv10_vals);
    	Sybase.PowerBuilder.DB.DBOutputVarInfo[] lv11_outVals = new DBOutputVarInfo[7];
    	lv11_outVals[0] = new DBOutputVarInfo(false);
    	lv11_outVals[1] = new DBOutputVarInfo(false);
    	lv11_outVals[2] = new DBOutputVarInfo(false);
    	lv11_outVals[3] = new DBOutputVarInfo(false);
    	lv11_outVals[4] = new DBOutputVarInfo(false);
    	lv11_outVals[5] = new DBOutputVarInfo(false);
    	lv11_outVals[6] = new DBOutputVarInfo(false);
    	Sybase.PowerBuilder.DB.DBStatement clr_1140i_8 = new Sybase.PowerBuilder.DB.DBStatement(clr_1140i_7, lv11_outVals);
    	// Input values in fragment order. They must match lv10_vals and the argument order of
    	// uf_ins_sr_sum_provider and uf_upd_sr_sum_provider.
    	Sybase.PowerBuilder.IPBValue[] clr_1140i_9 = {ls_provider_no, ls_service_code, ls_request_code, ls_function_code, ldt_request_date};
    	Sybase.PowerBuilder.PBDataType[] lv12_outTypes = {Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long};
    	// Reads the provider row's seven counters. The SQLCode from this select decides below
    	// whether to stop, insert or update.
    	Sybase.PowerBuilder.DB.PBSQL.Select(lv8_rtthis, clr_1140i_8, clr_1140i_9, lv7, lv12_outTypes, c__traveller.GetCurrentApplication().sqlca);
    	ll_call_no = (Sybase.PowerBuilder.PBLong)(lv7[0]);
    	ll_refer_no = (Sybase.PowerBuilder.PBLong)(lv7[1]);
    	ll_count_no = (Sybase.PowerBuilder.PBLong)(lv7[2]);
    	ll_open_no = (Sybase.PowerBuilder.PBLong)(lv7[3]);
    	ll_closed_no = (Sybase.PowerBuilder.PBLong)(lv7[4]);
    	ll_out_time_no = (Sybase.PowerBuilder.PBLong)(lv7[5]);
    	ll_escalated_no = (Sybase.PowerBuilder.PBLong)(lv7[6]);
    	// SQLCode is read right after the summary select. A database error ends the method. Not
    	// found (100) means "no summary row": a new row is inserted and the counters restart from
    	// zero.
    	ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    	if ((bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) && (bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100)))
    	{
    		return;
    	}
    	if ((bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
    	{
    		// Creates the missing provider row with the same key, so that the update below has a
    		// row to write to. The counters are then reset to zero, so the new row's totals equal
    		// the increments no matter what the output slots held after a not-found select.
    		uf_ins_sr_sum_provider(ls_provider_no, ls_service_code, ls_request_code, ls_function_code, ldt_request_date);
    		ll_call_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_refer_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_count_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_open_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_closed_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_out_time_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_escalated_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    	}
    	// Adds each increment to its current counter. For example, a request with finalised "N",
    	// in_time "N", escalated "Y" and count_only "N" has increments 1,1,0,1,0,1,1; current
    	// counters 10,7,3,6,4,2,1 then become 11,8,3,7,4,3,2.
    	ll_new_call_no = (ll_call_no + ll_call_inc);
    	ll_new_refer_no = (ll_refer_no + ll_refer_inc);
    	ll_new_count_no = (ll_count_no + ll_count_inc);
    	ll_new_open_no = (ll_open_no + ll_open_inc);
    	ll_new_closed_no = (ll_closed_no + ll_closed_inc);
    	ll_new_out_time_no = (ll_out_time_no + ll_out_time_inc);
    	ll_new_escalated_no = (ll_escalated_no + ll_escalated_inc);
    	// Writes the new totals, not deltas, for the same key used by the select. The row is read
    	// here and written back from these values, so the totals are right only if nothing else
    	// changes the row between the select and this update.
    	uf_upd_sr_sum_provider(ls_provider_no, ls_service_code, ls_request_code, ls_function_code, ldt_request_date, ll_new_call_no, ll_new_refer_no, ll_new_count_no, ll_new_open_no, ll_new_closed_no, ll_new_out_time_no, ll_new_escalated_no);
    	
    	// Service summary step, keyed without provider. The slots start with the provider
    	// counters, but they are always overwritten by the select or reset on not-found before
    	// use.
    	Sybase.PowerBuilder.IPBValue[] lv13 = {ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no};
    	IntPtr lv14_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    	// Service row key: service_code, request_code, function_code and sum_date, giving four
    	// values between five fragments.
    	string[] lv15_statement = {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_service    WHERE (service_code = ",")AND    (request_code = ",")AND    (function_code = ",")AND    (sum_date = ",")"};
    	Sybase.PowerBuilder.IPBValue[] lv16_vals = {ls_service_code, ls_request_code, ls_function_code, ldt_request_date};
    	Sybase.PowerBuilder.DB.DBStatement clr_1140i_12 = new Sybase.PowerBuilder.DB.DBStatement(lv15_statement, lv16_vals);
    	Sybase.PowerBuilder.DB.DBOutputVarInfo[] lv17_outVals = new DBOutputVarInfo[7];
    	lv17_outVals[0] = new DBOutputVarInfo(false);
    	lv17_outVals[1] = new DBOutputVarInfo(false);
    	lv17_outVals[2] = new DBOutputVarInfo(false);
    	lv17_outVals[3] = new DBOutputVarInfo(false);
    	lv17_outVals[4] = new DBOutputVarInfo(false);
    	lv17_outVals[5] = new DBOutputVarInfo(false);
    	lv17_outVals[6] = new DBOutputVarInfo(false);
    	Sybase.PowerBuilder.DB.DBStatement clr_1140i_13 = new Sybase.PowerBuilder.DB.DBStatement(clr_1140i_12, lv17_outVals);
    	// Input values in fragment order, matching the argument order of the service insert and
    	// update helpers.
    	Sybase.PowerBuilder.IPBValue[] clr_1140i_14 = {ls_service_code, ls_request_code, ls_function_code, ldt_request_date};
    	Sybase.PowerBuilder.PBDataType[] lv18_outTypes = {Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long};
    	// Reads the service row's counters into lv13, and from there into the shared counter
    	// variables.
    	Sybase.PowerBuilder.DB.PBSQL.Select(lv14_rtthis, clr_1140i_13, clr_1140i_14, lv13, lv18_outTypes, c__traveller.GetCurrentApplication().sqlca);
    	ll_call_no = (Sybase.PowerBuilder.PBLong)(lv13[0]);
    	ll_refer_no = (Sybase.PowerBuilder.PBLong)(lv13[1]);
    	ll_count_no = (Sybase.PowerBuilder.PBLong)(lv13[2]);
    	ll_open_no = (Sybase.PowerBuilder.PBLong)(lv13[3]);
    	ll_closed_no = (Sybase.PowerBuilder.PBLong)(lv13[4]);
    	ll_out_time_no = (Sybase.PowerBuilder.PBLong)(lv13[5]);
    	ll_escalated_no = (Sybase.PowerBuilder.PBLong)(lv13[6]);
    	ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    	// Any error other than not-found ends the method here. The provider row has already been
    	// updated, and centre and the later tables are left untouched.
    	if ((bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) && (bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100)))
    	{
    		return;
    	}
    	if ((bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
    	{
    		// Inserts the missing service row and restarts its counters at zero, so the first
    		// request of the day for this service gives totals equal to the increments.
    		uf_ins_sr_sum_service(ls_service_code, ls_request_code, ls_function_code, ldt_request_date);
    		ll_call_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_refer_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_count_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_open_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_closed_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_out_time_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_escalated_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    	}
    	// Same addition as in the provider step, now applied to the service row's counters.
    	ll_new_call_no = (ll_call_no + ll_call_inc);
    	ll_new_refer_no = (ll_refer_no + ll_refer_inc);
    	ll_new_count_no = (ll_count_no + ll_count_inc);
    	ll_new_open_no = (ll_open_no + ll_open_inc);
    	ll_new_closed_no = (ll_closed_no + ll_closed_inc);
    	ll_new_out_time_no = (ll_out_time_no + ll_out_time_inc);
    	ll_new_escalated_no = (ll_escalated_no + ll_escalated_inc);
    	// Writes the service totals for the key just selected.
    	uf_upd_sr_sum_service(ls_service_code, ls_request_code, ls_function_code, ldt_request_date, ll_new_call_no, ll_new_refer_no, ll_new_count_no, ll_new_open_no, ll_new_closed_no, ll_new_out_time_no, ll_new_escalated_no);
    	
    	// Centre summary step, keyed by the centre_code read from the request.
    	Sybase.PowerBuilder.IPBValue[] lv19 = {ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no};
    	IntPtr lv20_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    	// Key order here is centre, date, service, request, function, unlike the provider and
    	// service steps. The values in lv22_vals, clr_1140i_19 and both centre helpers follow this
    	// order.
    	string[] lv21_statement = {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_centre    WHERE (centre_code = ",")AND    (sum_date = ",")AND    (service_code = ",")AND    (request_code = ",")AND    (function_code = ",")"};
    	Sybase.PowerBuilder.IPBValue[] lv22_vals = {ls_centre_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code};
    	Sybase.PowerBuilder.DB.DBStatement clr_1140i_17 = new Sybase.PowerBuilder.DB.DBStatement(lv21_statement, lv22_vals);
    	Sybase.PowerBuilder.DB.DBOutputVarInfo[] lv23_outVals = new DBOutputVarInfo[7];
    	lv23_outVals[0] = new DBOutputVarInfo(false);
    	lv23_outVals[1] = new DBOutputVarInfo(false);
    	lv23_outVals[2] = new DBOutputVarInfo(false);
    	lv23_outVals[3] = new DBOutputVarInfo(false);
    	lv23_outVals[4] = new DBOutputVarInfo(false);
    	lv23_outVals[5] = new DBOutputVarInfo(false);
    	lv23_outVals[6] = new DBOutputVarInfo(false);
    	Sybase.PowerBuilder.DB.DBStatement clr_1140i_18 = new Sybase.PowerBuilder.DB.DBStatement(clr_1140i_17, lv23_outVals);
    	Sybase.PowerBuilder.IPBValue[] clr_1140i_19 = {ls_centre_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code};
    	Sybase.PowerBuilder.PBDataType[] lv24_outTypes = {Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long};
    	// Reads the centre row's counters. The SQLCode check follows the same pattern as in the
    	// earlier steps.
    	Sybase.PowerBuilder.DB.PBSQL.Select(lv20_rtthis, clr_1140i_18, clr_1140i_19, lv19, lv24_outTypes, c__traveller.GetCurrentApplication().sqlca);
    	ll_call_no = (Sybase.PowerBuilder.PBLong)(lv19[0]);
    	ll_refer_no = (Sybase.PowerBuilder.PBLong)(lv19[1]);
    	ll_count_no = (Sybase.PowerBuilder.PBLong)(lv19[2]);
    	ll_open_no = (Sybase.PowerBuilder.PBLong)(lv19[3]);
    	ll_closed_no = (Sybase.PowerBuilder.PBLong)(lv19[4]);
    	ll_out_time_no = (Sybase.PowerBuilder.PBLong)(lv19[5]);
    	ll_escalated_no = (Sybase.PowerBuilder.PBLong)(lv19[6]);
    	ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    	// An error here leaves the provider and service rows already incremented and stops before
    	// the structure, client, locality and officer steps.
    	if ((bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) && (bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100)))
    	{
    		return;
    	}
    	if ((bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
    	{
    		// Inserts a centre row for this key, with arguments in the centre key order, then
    		// zeroes the counters.
    		uf_ins_sr_sum_centre(ls_centre_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code);
    		ll_call_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_refer_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_count_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_open_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_closed_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_out_time_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_escalated_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    	}
    	// New centre totals: current counters plus the request's increments.
    	ll_new_call_no = (ll_call_no + ll_call_inc);
    	ll_new_refer_no = (ll_refer_no + ll_refer_inc);
    	ll_new_count_no = (ll_count_no + ll_count_inc);
    	ll_new_open_no = (ll_open_no + ll_open_inc);
    	ll_new_closed_no = (ll_closed_no + ll_closed_inc);
    	ll_new_out_time_no = (ll_out_time_no + ll_out_time_inc);
    	ll_new_escalated_no = (ll_escalated_no + ll_escalated_inc);
    	// Writes the centre totals.
    	uf_upd_sr_sum_centre(ls_centre_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ll_new_call_no, ll_new_refer_no, ll_new_count_no, ll_new_open_no, ll_new_closed_no, ll_new_out_time_no, ll_new_escalated_no);
    	
    	// Structure summary step, keyed by the division and department codes from the request.
    	Sybase.PowerBuilder.IPBValue[] lv25 = {ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no};
    	IntPtr lv26_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    	// Six key values: div_code, dep_code, sum_date, service_code, request_code and
    	// function_code, placed between seven fragments.
    	string[] lv27_statement = {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_structure    WHERE (div_code = ",")AND    (dep_code = ",")AND    (sum_date = ",")AND    (service_code = ",")AND    (request_code = ",")AND    (function_code = ",")"};
    	Sybase.PowerBuilder.IPBValue[] lv28_vals = {ls_div_code, ls_dep_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code};
    	Sybase.PowerBuilder.DB.DBStatement clr_1140i_22 = new Sybase.PowerBuilder.DB.DBStatement(lv27_statement, lv28_vals);
    	Sybase.PowerBuilder.DB.DBOutputVarInfo[] lv29_outVals = new DBOutputVarInfo[7];
    	lv29_outVals[0] = new DBOutputVarInfo(false);
    	lv29_outVals[1] = new DBOutputVarInfo(false);
    	lv29_outVals[2] = new DBOutputVarInfo(false);
    	lv29_outVals[3] = new DBOutputVarInfo(false);
    	lv29_outVals[4] = new DBOutputVarInfo(false);
    	lv29_outVals[5] = new DBOutputVarInfo(false);
    	lv29_outVals[6] = new DBOutputVarInfo(false);
    	Sybase.PowerBuilder.DB.DBStatement clr_1140i_23 = new Sybase.PowerBuilder.DB.DBStatement(clr_1140i_22, lv29_outVals);
    	Sybase.PowerBuilder.IPBValue[] clr_1140i_24 = {ls_div_code, ls_dep_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code};
    	Sybase.PowerBuilder.PBDataType[] lv30_outTypes = {Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long};
    	// Reads the structure row's counters.
    	Sybase.PowerBuilder.DB.PBSQL.Select(lv26_rtthis, clr_1140i_23, clr_1140i_24, lv25, lv30_outTypes, c__traveller.GetCurrentApplication().sqlca);
    	ll_call_no = (Sybase.PowerBuilder.PBLong)(lv25[0]);
    	ll_refer_no = (Sybase.PowerBuilder.PBLong)(lv25[1]);
    	ll_count_no = (Sybase.PowerBuilder.PBLong)(lv25[2]);
    	ll_open_no = (Sybase.PowerBuilder.PBLong)(lv25[3]);
    	ll_closed_no = (Sybase.PowerBuilder.PBLong)(lv25[4]);
    	ll_out_time_no = (Sybase.PowerBuilder.PBLong)(lv25[5]);
    	ll_escalated_no = (Sybase.PowerBuilder.PBLong)(lv25[6]);
    	ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    	// Error exit for the structure step. The four earlier tables stay updated.
    	if ((bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) && (bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100)))
    	{
    		return;
    	}
    	if ((bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
    	{
    		// Inserts the missing structure row, then restarts its counters at zero.
    		uf_ins_sr_sum_structure(ls_div_code, ls_dep_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code);
    		ll_call_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_refer_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_count_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_open_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_closed_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_out_time_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_escalated_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    	}
    	// New structure totals, from the same increments used for every table.
    	ll_new_call_no = (ll_call_no + ll_call_inc);
    	ll_new_refer_no = (ll_refer_no + ll_refer_inc);
    	ll_new_count_no = (ll_count_no + ll_count_inc);
    	ll_new_open_no = (ll_open_no + ll_open_inc);
    	ll_new_closed_no = (ll_closed_no + ll_closed_inc);
    	ll_new_out_time_no = (ll_out_time_no + ll_out_time_inc);
    	ll_new_escalated_no = (ll_escalated_no + ll_escalated_inc);
    	// Writes the structure totals.
    	uf_upd_sr_sum_structure(ls_div_code, ls_dep_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ll_new_call_no, ll_new_refer_no, ll_new_count_no, ll_new_open_no, ll_new_closed_no, ll_new_out_time_no, ll_new_escalated_no);
    	// Client step runs only for a request with a non-null, non-zero name_id. Otherwise the
    	// method goes straight to the locality step and no client summary is touched.
    	if (!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ll_name_id) | ll_name_id == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
    	{
    		
    		Sybase.PowerBuilder.IPBValue[] lv31 = {ls_name_type};
    		IntPtr lv32_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    		// Looks up the name's type, which becomes the client summary key. The SQLCode of this
    		// lookup is not examined; the next check follows the client summary select.
    		string[] lv33_statement = {"select name_type     from sr_name    where name_id = "," "};
    		Sybase.PowerBuilder.IPBValue[] lv34_vals = {ll_name_id};
    		Sybase.PowerBuilder.DB.DBStatement clr_1140i_27 = new Sybase.PowerBuilder.DB.DBStatement(lv33_statement, lv34_vals);
    		Sybase.PowerBuilder.DB.DBOutputVarInfo[] lv35_outVals = new DBOutputVarInfo[1];
    		lv35_outVals[0] = new DBOutputVarInfo(false);
    		Sybase.PowerBuilder.DB.DBStatement clr_1140i_28 = new Sybase.PowerBuilder.DB.DBStatement(clr_1140i_27, lv35_outVals);
    		Sybase.PowerBuilder.IPBValue[] clr_1140i_29 = {ll_name_id};
    		Sybase.PowerBuilder.PBDataType[] lv36_outTypes = {Sybase.PowerBuilder.PBDataType.String};
    		Sybase.PowerBuilder.DB.PBSQL.Select(lv32_rtthis, clr_1140i_28, clr_1140i_29, lv31, lv36_outTypes, c__traveller.GetCurrentApplication().sqlca);
    		ls_name_type = (Sybase.PowerBuilder.PBString)(lv31[0]);
    		// A null name type becomes an empty string before it is used as the client summary
    		// key.
    		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_name_type))
    		{
    			ls_name_type = new Sybase.PowerBuilder.PBString("");
    		}
    		
    		Sybase.PowerBuilder.IPBValue[] lv37 = {ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no};
    		IntPtr lv38_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    		// Client summary row key: name_type, sum_date, service_code, request_code and
    		// function_code.
    		string[] lv39_statement = {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_client    WHERE (name_type = ",")AND    (sum_date = ",")AND    (service_code = ",")AND    (request_code = ",")AND    (function_code = ",")"};
    		Sybase.PowerBuilder.IPBValue[] lv40_vals = {ls_name_type, ldt_request_date, ls_service_code, ls_request_code, ls_function_code};
    		Sybase.PowerBuilder.DB.DBStatement clr_1140i_32 = new Sybase.PowerBuilder.DB.DBStatement(lv39_statement, lv40_vals);
    		Sybase.PowerBuilder.DB.DBOutputVarInfo[] lv41_outVals = new DBOutputVarInfo[7];
    		lv41_outVals[0] = new DBOutputVarInfo(false);
    		lv41_outVals[1] = new DBOutputVarInfo(false);
    		lv41_outVals[2] = new DBOutputVarInfo(false);
    		lv41_outVals[3] = new DBOutputVarInfo(false);
    		lv41_outVals[4] = new DBOutputVarInfo(false);
    		lv41_outVals[5] = new DBOutputVarInfo(false);
    		lv41_outVals[6] = new DBOutputVarInfo(false);
    		Sybase.PowerBuilder.DB.DBStatement clr_1140i_33 = new Sybase.PowerBuilder.DB.DBStatement(clr_1140i_32, lv41_outVals);
    		Sybase.PowerBuilder.IPBValue[] clr_1140i_34 = {ls_name_type, ldt_request_date, ls_service_code, ls_request_code, ls_function_code};
    		Sybase.PowerBuilder.PBDataType[] lv42_outTypes = {Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long};
    		// Reads the client row's counters.
    		Sybase.PowerBuilder.DB.PBSQL.Select(lv38_rtthis, clr_1140i_33, clr_1140i_34, lv37, lv42_outTypes, c__traveller.GetCurrentApplication().sqlca);
    		ll_call_no = (Sybase.PowerBuilder.PBLong)(lv37[0]);
    		ll_refer_no = (Sybase.PowerBuilder.PBLong)(lv37[1]);
    		ll_count_no = (Sybase.PowerBuilder.PBLong)(lv37[2]);
    		ll_open_no = (Sybase.PowerBuilder.PBLong)(lv37[3]);
    		ll_closed_no = (Sybase.PowerBuilder.PBLong)(lv37[4]);
    		ll_out_time_no = (Sybase.PowerBuilder.PBLong)(lv37[5]);
    		ll_escalated_no = (Sybase.PowerBuilder.PBLong)(lv37[6]);
    		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    		// Error exit inside the client block. The earlier tables stay updated, and the
    		// locality and officer steps are skipped.
    		if ((bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) && (bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100)))
    		{
    			return;
    		}
    		if ((bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
    		{
    			// Inserts a client row for this name type and date, then zeroes the counters.
    			uf_ins_sr_sum_client(ls_name_type, ldt_request_date, ls_service_code, ls_request_code, ls_function_code);
    			ll_call_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    			ll_refer_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    			ll_count_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    			ll_open_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    			ll_closed_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    			ll_out_time_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    			ll_escalated_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		}
    		// New client totals.
    		ll_new_call_no = (ll_call_no + ll_call_inc);
    		ll_new_refer_no = (ll_refer_no + ll_refer_inc);
    		ll_new_count_no = (ll_count_no + ll_count_inc);
    		ll_new_open_no = (ll_open_no + ll_open_inc);
    		ll_new_closed_no = (ll_closed_no + ll_closed_inc);
    		ll_new_out_time_no = (ll_out_time_no + ll_out_time_inc);
    		ll_new_escalated_no = (ll_escalated_no + ll_escalated_inc);
    		// Writes the client totals.
    		uf_upd_sr_sum_client(ls_name_type, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ll_new_call_no, ll_new_refer_no, ll_new_count_no, ll_new_open_no, ll_new_closed_no, ll_new_out_time_no, ll_new_escalated_no);
    		
    	}
    	// Resets the locality chain's results before the lookup. Locality and postcode start null,
    	// and the address and street ids start at zero, so any link that yields nothing leaves the
    	// locality step below disabled.
    	ls_locality_code.SetNull();
    	ls_postcode.SetNull();
    	ll_lookup_address_id = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    	ll_street_id = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    	
    	// Picks the address to look up. A non-null, non-zero location_id wins; otherwise a
    	// non-null, non-zero address_id is used; otherwise the id stays zero. For example,
    	// location 0 with address 55 gives 55, location 12 with address 55 gives 12, and null with
    	// 0 gives 0.
    	if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ll_location_id) | ll_location_id == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
    	{
    		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ll_address_id) | ll_address_id == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
    		{
    		}
    		else
    		{
    			ll_lookup_address_id = ll_address_id;
    		}
    	}
    	else
    	{
    		ll_lookup_address_id = ll_location_id;
    	}
    	// With no usable address, the lookup chain is skipped and locality stays null.
    	if (!(bool)(ll_lookup_address_id == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
    	{
    		
    		Sybase.PowerBuilder.IPBValue[] lv43 = {ll_street_id};
    		IntPtr lv44_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    		// First link: address to street.
    		string[] lv45_statement = {"select street_id     from sr_address    where address_id = "," "};
    		Sybase.PowerBuilder.IPBValue[] lv46_vals = {ll_lookup_address_id};
    		Sybase.PowerBuilder.DB.DBStatement clr_1140i_37 = new Sybase.PowerBuilder.DB.DBStatement(lv45_statement, lv46_vals);
    		Sybase.PowerBuilder.DB.DBOutputVarInfo[] lv47_outVals = new DBOutputVarInfo[1];
    		lv47_outVals[0] = new DBOutputVarInfo(false);
    		Sybase.PowerBuilder.DB.DBStatement clr_1140i_38 = new Sybase.PowerBuilder.DB.DBStatement(clr_1140i_37, lv47_outVals);
    		Sybase.PowerBuilder.IPBValue[] clr_1140i_39 = {ll_lookup_address_id};
    		Sybase.PowerBuilder.PBDataType[] lv48_outTypes = {Sybase.PowerBuilder.PBDataType.Long};
    		Sybase.PowerBuilder.DB.PBSQL.Select(lv44_rtthis, clr_1140i_38, clr_1140i_39, lv43, lv48_outTypes, c__traveller.GetCurrentApplication().sqlca);
    		ll_street_id = (Sybase.PowerBuilder.PBLong)(lv43[0]);
    		
    		// A null or zero street ends the chain, leaving locality null.
    		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ll_street_id) | ll_street_id == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
    		{
    		}
    		else
    		{
    			
    			Sybase.PowerBuilder.IPBValue[] lv49 = {ls_locality_code};
    			IntPtr lv50_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    			// Second link: street to locality code.
    			string[] lv51_statement = {"select locality_code     from sr_street_detail    where street_id = "," "};
    			Sybase.PowerBuilder.IPBValue[] lv52_vals = {ll_street_id};
    			Sybase.PowerBuilder.DB.DBStatement clr_1140i_42 = new Sybase.PowerBuilder.DB.DBStatement(lv51_statement, lv52_vals);
    			Sybase.PowerBuilder.DB.DBOutputVarInfo[] lv53_outVals = new DBOutputVarInfo[1];
    			lv53_outVals[0] = new DBOutputVarInfo(false);
    			Sybase.PowerBuilder.DB.DBStatement clr_1140i_43 = new Sybase.PowerBuilder.DB.DBStatement(clr_1140i_42, lv53_outVals);
    			Sybase.PowerBuilder.IPBValue[] clr_1140i_44 = {ll_street_id};
    			Sybase.PowerBuilder.PBDataType[] lv54_outTypes = {Sybase.PowerBuilder.PBDataType.String};
    			Sybase.PowerBuilder.DB.PBSQL.Select(lv50_rtthis, clr_1140i_43, clr_1140i_44, lv49, lv54_outTypes, c__traveller.GetCurrentApplication().sqlca);
    			ls_locality_code = (Sybase.PowerBuilder.PBString)(lv49[0]);
    			
    			// A null or empty locality ends the chain, and the postcode stays null.
    			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_locality_code) | ls_locality_code == new Sybase.PowerBuilder.PBString("")))
    			{
    			}
    			else
    			{
    				
    				Sybase.PowerBuilder.IPBValue[] lv55 = {ls_postcode};
    				IntPtr lv56_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    				// Third link: locality to postcode. None of these lookups checks SQLCode.
    				string[] lv57_statement = {"select postcode     from sr_locality    where locality_code = "," "};
    				Sybase.PowerBuilder.IPBValue[] lv58_vals = {ls_locality_code};
    				Sybase.PowerBuilder.DB.DBStatement clr_1140i_47 = new Sybase.PowerBuilder.DB.DBStatement(lv57_statement, lv58_vals);
    				Sybase.PowerBuilder.DB.DBOutputVarInfo[] lv59_outVals = new DBOutputVarInfo[1];
    				lv59_outVals[0] = new DBOutputVarInfo(false);
    				Sybase.PowerBuilder.DB.DBStatement clr_1140i_48 = new Sybase.PowerBuilder.DB.DBStatement(clr_1140i_47, lv59_outVals);
    				Sybase.PowerBuilder.IPBValue[] clr_1140i_49 = {ls_locality_code};
    				Sybase.PowerBuilder.PBDataType[] lv60_outTypes = {Sybase.PowerBuilder.PBDataType.String};
    				Sybase.PowerBuilder.DB.PBSQL.Select(lv56_rtthis, clr_1140i_48, clr_1140i_49, lv55, lv60_outTypes, c__traveller.GetCurrentApplication().sqlca);
    				ls_postcode = (Sybase.PowerBuilder.PBString)(lv55[0]);
    			}
    		}
    	}
    	
    	// Locality summary step runs only when a non-empty locality code was found. A missing
    	// postcode does not skip it.
    	if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_locality_code) | ls_locality_code == new Sybase.PowerBuilder.PBString("")))
    	{
    	}
    	else
    	{
    		
    		// A null postcode becomes an empty string, because postcode is part of the locality
    		// summary key.
    		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_postcode))
    		{
    			ls_postcode = new Sybase.PowerBuilder.PBString("");
    		}
    		
    		Sybase.PowerBuilder.IPBValue[] lv61 = {ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no};
    		IntPtr lv62_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    		// Locality row key: locality_code, sum_date, service_code, request_code, function_code
    		// and postcode.
    		string[] lv63_statement = {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_locality    WHERE (locality_code = ",")AND    (sum_date = ",")AND    (service_code = ",")AND    (request_code = ",")AND    (function_code = ",")AND    (postcode = ",")"};
    		Sybase.PowerBuilder.IPBValue[] lv64_vals = {ls_locality_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_postcode};
    		Sybase.PowerBuilder.DB.DBStatement clr_1140i_52 = new Sybase.PowerBuilder.DB.DBStatement(lv63_statement, lv64_vals);
    		Sybase.PowerBuilder.DB.DBOutputVarInfo[] lv65_outVals = new DBOutputVarInfo[7];
    		lv65_outVals[0] = new DBOutputVarInfo(false);
    		lv65_outVals[1] = new DBOutputVarInfo(false);
    		lv65_outVals[2] = new DBOutputVarInfo(false);
    		lv65_outVals[3] = new DBOutputVarInfo(false);
    		lv65_outVals[4] = new DBOutputVarInfo(false);
    		lv65_outVals[5] = new DBOutputVarInfo(false);
    		lv65_outVals[6] = new DBOutputVarInfo(false);
    		Sybase.PowerBuilder.DB.DBStatement clr_1140i_53 = new Sybase.PowerBuilder.DB.DBStatement(clr_1140i_52, lv65_outVals);
    		Sybase.PowerBuilder.IPBValue[] clr_1140i_54 = {ls_locality_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_postcode};
    		Sybase.PowerBuilder.PBDataType[] lv66_outTypes = {Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long};
    		// Reads the locality row's counters.
    		Sybase.PowerBuilder.DB.PBSQL.Select(lv62_rtthis, clr_1140i_53, clr_1140i_54, lv61, lv66_outTypes, c__traveller.GetCurrentApplication().sqlca);
    		ll_call_no = (Sybase.PowerBuilder.PBLong)(lv61[0]);
    		ll_refer_no = (Sybase.PowerBuilder.PBLong)(lv61[1]);
    		ll_count_no = (Sybase.PowerBuilder.PBLong)(lv61[2]);
    		ll_open_no = (Sybase.PowerBuilder.PBLong)(lv61[3]);
    		ll_closed_no = (Sybase.PowerBuilder.PBLong)(lv61[4]);
    		ll_out_time_no = (Sybase.PowerBuilder.PBLong)(lv61[5]);
    		ll_escalated_no = (Sybase.PowerBuilder.PBLong)(lv61[6]);
    		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    		// Error exit for the locality step. The officer steps are skipped.
    		if ((bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) && (bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100)))
    		{
    			return;
    		}
    		if ((bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
    		{
    			// Inserts a locality row for this locality and postcode, then zeroes the counters.
    			uf_ins_sr_sum_locality(ls_locality_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_postcode);
    			ll_call_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    			ll_refer_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    			ll_count_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    			ll_open_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    			ll_closed_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    			ll_out_time_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    			ll_escalated_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		}
    		// New locality totals.
    		ll_new_call_no = (ll_call_no + ll_call_inc);
    		ll_new_refer_no = (ll_refer_no + ll_refer_inc);
    		ll_new_count_no = (ll_count_no + ll_count_inc);
    		ll_new_open_no = (ll_open_no + ll_open_inc);
    		ll_new_closed_no = (ll_closed_no + ll_closed_inc);
    		ll_new_out_time_no = (ll_out_time_no + ll_out_time_inc);
    		ll_new_escalated_no = (ll_escalated_no + ll_escalated_inc);
    		// Writes the locality totals.
    		uf_upd_sr_sum_locality(ls_locality_code, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_postcode, ll_new_call_no, ll_new_refer_no, ll_new_count_no, ll_new_open_no, ll_new_closed_no, ll_new_out_time_no, ll_new_escalated_no);
    		
    	}
    	// Input officer step. officer_type "I" and action_code "INPUT" become part of the officer
    	// summary key. This step runs for every request that gets this far.
    	ls_officer_type = new Sybase.PowerBuilder.PBString("I");
    	ls_action_code = new Sybase.PowerBuilder.PBString("INPUT");
    	
    	Sybase.PowerBuilder.IPBValue[] lv67 = {ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no};
    	IntPtr lv68_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    	// Officer row key: officer_code, officer_type, sum_date, service_code, request_code,
    	// function_code and action_code, placed between eight fragments.
    	string[] lv69_statement = {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_officer    WHERE (officer_code = ",")AND    (officer_type = ",")AND    (sum_date = ",")AND    (service_code = ",")AND    (request_code = ",")AND    (function_code = ",")AND    (action_code = ",")"};
    	// The officer code for the input row is the request's received_by value.
    	Sybase.PowerBuilder.IPBValue[] lv70_vals = {ls_received_by, ls_officer_type, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_action_code};
    	Sybase.PowerBuilder.DB.DBStatement clr_1140i_57 = new Sybase.PowerBuilder.DB.DBStatement(lv69_statement, lv70_vals);
    	Sybase.PowerBuilder.DB.DBOutputVarInfo[] lv71_outVals = new DBOutputVarInfo[7];
    	lv71_outVals[0] = new DBOutputVarInfo(false);
    	lv71_outVals[1] = new DBOutputVarInfo(false);
    	lv71_outVals[2] = new DBOutputVarInfo(false);
    	lv71_outVals[3] = new DBOutputVarInfo(false);
    	lv71_outVals[4] = new DBOutputVarInfo(false);
    	lv71_outVals[5] = new DBOutputVarInfo(false);
    	lv71_outVals[6] = new DBOutputVarInfo(false);
    	Sybase.PowerBuilder.DB.DBStatement clr_1140i_58 = new Sybase.PowerBuilder.DB.DBStatement(clr_1140i_57, lv71_outVals);
    	Sybase.PowerBuilder.IPBValue[] clr_1140i_59 = {ls_received_by, ls_officer_type, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_action_code};
    	Sybase.PowerBuilder.PBDataType[] lv72_outTypes = {Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long};
    	// Reads the input officer row's counters.
    	Sybase.PowerBuilder.DB.PBSQL.Select(lv68_rtthis, clr_1140i_58, clr_1140i_59, lv67, lv72_outTypes, c__traveller.GetCurrentApplication().sqlca);
    	ll_call_no = (Sybase.PowerBuilder.PBLong)(lv67[0]);
    	ll_refer_no = (Sybase.PowerBuilder.PBLong)(lv67[1]);
    	ll_count_no = (Sybase.PowerBuilder.PBLong)(lv67[2]);
    	ll_open_no = (Sybase.PowerBuilder.PBLong)(lv67[3]);
    	ll_closed_no = (Sybase.PowerBuilder.PBLong)(lv67[4]);
    	ll_out_time_no = (Sybase.PowerBuilder.PBLong)(lv67[5]);
    	ll_escalated_no = (Sybase.PowerBuilder.PBLong)(lv67[6]);
    	ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    	// Error exit for the input officer step. The response officer step is then skipped.
    	if ((bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) && (bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100)))
    	{
    		return;
    	}
    	if ((bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
    	{
    		// Inserts an input row for the receiving officer, then zeroes the counters.
    		uf_ins_sr_sum_officer(ls_received_by, ls_officer_type, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_action_code);
    		ll_call_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_refer_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_count_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_open_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_closed_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_out_time_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_escalated_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    	}
    	// New totals for the receiving officer.
    	ll_new_call_no = (ll_call_no + ll_call_inc);
    	ll_new_refer_no = (ll_refer_no + ll_refer_inc);
    	ll_new_count_no = (ll_count_no + ll_count_inc);
    	ll_new_open_no = (ll_open_no + ll_open_inc);
    	ll_new_closed_no = (ll_closed_no + ll_closed_inc);
    	ll_new_out_time_no = (ll_out_time_no + ll_out_time_inc);
    	ll_new_escalated_no = (ll_escalated_no + ll_escalated_inc);
    	// Writes the receiving officer's totals.
    	uf_upd_sr_sum_officer(ls_received_by, ls_officer_type, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_action_code, ll_new_call_no, ll_new_refer_no, ll_new_count_no, ll_new_open_no, ll_new_closed_no, ll_new_out_time_no, ll_new_escalated_no);
    	// Response officer step. It uses the same table as the input step, with officer_type "R"
    	// and action_code "RESPONSE", so it always addresses a row separate from the input row,
    	// even when one officer is both receiver and responsible.
    	ls_officer_type = new Sybase.PowerBuilder.PBString("R");
    	ls_action_code = new Sybase.PowerBuilder.PBString("RESPONSE");
    	
    	Sybase.PowerBuilder.IPBValue[] lv73 = {ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no};
    	IntPtr lv74_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    	string[] lv75_statement = {"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_officer    WHERE (officer_code = ",")AND    (officer_type = ",")AND    (sum_date = ",")AND    (service_code = ",")AND    (request_code = ",")AND    (function_code = ",")AND    (action_code = ",")"};
    	// The officer code for the response row is the request's responsible_code.
    	Sybase.PowerBuilder.IPBValue[] lv76_vals = {ls_responsible_code, ls_officer_type, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_action_code};
    	Sybase.PowerBuilder.DB.DBStatement clr_1140i_62 = new Sybase.PowerBuilder.DB.DBStatement(lv75_statement, lv76_vals);
    	Sybase.PowerBuilder.DB.DBOutputVarInfo[] lv77_outVals = new DBOutputVarInfo[7];
    	lv77_outVals[0] = new DBOutputVarInfo(false);
    	lv77_outVals[1] = new DBOutputVarInfo(false);
    	lv77_outVals[2] = new DBOutputVarInfo(false);
    	lv77_outVals[3] = new DBOutputVarInfo(false);
    	lv77_outVals[4] = new DBOutputVarInfo(false);
    	lv77_outVals[5] = new DBOutputVarInfo(false);
    	lv77_outVals[6] = new DBOutputVarInfo(false);
    	Sybase.PowerBuilder.DB.DBStatement clr_1140i_63 = new Sybase.PowerBuilder.DB.DBStatement(clr_1140i_62, lv77_outVals);
    	Sybase.PowerBuilder.IPBValue[] clr_1140i_64 = {ls_responsible_code, ls_officer_type, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_action_code};
    	Sybase.PowerBuilder.PBDataType[] lv78_outTypes = {Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long};
    	// Reads the responsible officer row's counters.
    	Sybase.PowerBuilder.DB.PBSQL.Select(lv74_rtthis, clr_1140i_63, clr_1140i_64, lv73, lv78_outTypes, c__traveller.GetCurrentApplication().sqlca);
    	ll_call_no = (Sybase.PowerBuilder.PBLong)(lv73[0]);
    	ll_refer_no = (Sybase.PowerBuilder.PBLong)(lv73[1]);
    	ll_count_no = (Sybase.PowerBuilder.PBLong)(lv73[2]);
    	ll_open_no = (Sybase.PowerBuilder.PBLong)(lv73[3]);
    	ll_closed_no = (Sybase.PowerBuilder.PBLong)(lv73[4]);
    	ll_out_time_no = (Sybase.PowerBuilder.PBLong)(lv73[5]);
    	ll_escalated_no = (Sybase.PowerBuilder.PBLong)(lv73[6]);
    	ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    	// Error exit for the final step. All earlier summaries stay updated.
    	if ((bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) && (bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(100)))
    	{
    		return;
    	}
    	if ((bool)(ll_sql_code != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
    	{
    		// Inserts a response row for the responsible officer, then zeroes the counters.
    		uf_ins_sr_sum_officer(ls_responsible_code, ls_officer_type, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_action_code);
    		ll_call_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_refer_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_count_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_open_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_closed_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_out_time_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    		ll_escalated_no = (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
    	}
    	// New totals for the responsible officer.
    	ll_new_call_no = (ll_call_no + ll_call_inc);
    	ll_new_refer_no = (ll_refer_no + ll_refer_inc);
    	ll_new_count_no = (ll_count_no + ll_count_inc);
    	ll_new_open_no = (ll_open_no + ll_open_inc);
    	ll_new_closed_no = (ll_closed_no + ll_closed_inc);
    	ll_new_out_time_no = (ll_out_time_no + ll_out_time_inc);
    	ll_new_escalated_no = (ll_escalated_no + ll_escalated_inc);
    	// Writes the responsible officer's totals. This is the method's last action, and no result
    	// is returned to the caller.
    	uf_upd_sr_sum_officer(ls_responsible_code, ls_officer_type, ldt_request_date, ls_service_code, ls_request_code, ls_function_code, ls_action_code, ll_new_call_no, ll_new_refer_no, ll_new_count_no, ll_new_open_no, ll_new_closed_no, ll_new_out_time_no, ll_new_escalated_no);
    }
}
