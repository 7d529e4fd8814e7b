/*
 * When a service request is finalised, moves it from the open count to the closed count in each
 * summary table it belongs to. The request row is read once from sr_requests, and its fields
 * become the keys for a select on each summary table. Only when a matching summary row is fetched
 * is that table's updater called, with the open count lowered by one, the closed count raised by
 * one and the other counters passed back unchanged. Provider, service, centre and structure
 * summaries are tried for every finalised request. The client and locality summaries depend on the
 * request having a person and a resolvable locality code, and the two officer summaries come last.
 */
using System.ComponentModel;
using Sybase.PowerBuilder;

    using Sybase.PowerBuilder.DB;
    using Sybase.PowerBuilder.Web;
    
	public partial class c__u_rs_nvo_req_process : PBNonVisualObject
	{

		/// <summary>
		/// Takes a request id and returns nothing. Callers get no signal whether any summary
		/// changed, because non-finalised requests and missing summary rows are both skipped
		/// without a message.
		/// </summary>
		[PBFunction("uf_stats_req_fin", PBModifier.Public, PBFunctionType.Function)]
		public virtual void uf_stats_req_fin(PBLong a_req_id)
		{
			// Holds only the code of the most recent select; it is read again after each summary
			// lookup, so each decision depends on that lookup alone.
			PBLong li_sqlcode = PBLong.DefaultValue;
			PBLong ll_req_id = PBLong.DefaultValue, ll_client = PBLong.DefaultValue, ll_address = PBLong.DefaultValue, ll_location = PBLong.DefaultValue;
			PBLong li_locality_id = PBLong.DefaultValue, li_address_id = PBLong.DefaultValue;
			PBLong li_new_open_num = PBLong.DefaultValue, li_new_closed_num = PBLong.DefaultValue;
			PBLong li_call_no = PBLong.DefaultValue, li_refer_no = PBLong.DefaultValue, li_count_no = PBLong.DefaultValue;
			PBLong li_open_no = PBLong.DefaultValue, li_closed_no = PBLong.DefaultValue, li_out_time_no = PBLong.DefaultValue, li_escalated_no = PBLong.DefaultValue;
			PBLong li_neg_one = PBLong.DefaultValue, li_one = PBLong.DefaultValue;
			PBString ls_provider = PBString.DefaultValue, ls_service = PBString.DefaultValue, ls_request = PBString.DefaultValue, ls_function = PBString.DefaultValue;
			PBString ls_responsible = PBString.DefaultValue, ls_received = PBString.DefaultValue, ls_received_by = PBString.DefaultValue, ls_finalised = PBString.DefaultValue;
			PBString ls_centre = PBString.DefaultValue, ls_count_only = PBString.DefaultValue, ls_in_time = PBString.DefaultValue, ls_escalated = PBString.DefaultValue;
			PBString ls_div = PBString.DefaultValue, ls_dep = PBString.DefaultValue;
			PBString ls_street_id = PBString.DefaultValue, ls_postcode = PBString.DefaultValue;
			PBString ls_name_type = PBString.DefaultValue;
			PBString ls_action = PBString.DefaultValue, ls_officer_type = PBString.DefaultValue;
			PBString ls_yes = PBString.DefaultValue, ls_no = PBString.DefaultValue;
			PBDateTime ldt_req_date = PBDateTime.DefaultValue;
			// Each PBSQL.Select fills the gaps between the literal SQL pieces with the lv_args
			// values, in order, and writes the fetched columns into the output array. That is why
			// every call is followed by reading the values back out of the array by index.
			IPBValue[] lv_row, lv_args, lv_sum, lv_out;
			ll_req_id = a_req_id;
			ls_yes = new PBString("Y");
			ls_no = new PBString("N");
			// Fetch the Information from the database
			lv_row = new IPBValue[] { ldt_req_date, ls_service, ls_request, ls_provider, ll_address, ll_client, ls_responsible, ls_received, ls_received_by, ls_finalised, ls_function, ls_centre, ll_location, ls_count_only, ls_in_time, ls_escalated, ls_div, ls_dep };
			lv_args = new IPBValue[] { ll_req_id };
			// The eighteen output types must stay in the same order as the selected columns and as
			// lv_row. Adding a column means changing the SQL text, lv_row, the type array, the
			// DBOutputVarInfo array and the copies below together.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select request_date,service_code,request_code,provider_no,address_id,   name_id,responsible_code,received_code,received_by,finalised_ind,   function_code,centre_code,location_id,count_only,in_time_ind,   escalated_ind,div_code,dep_code     from sr_requests    where request_id = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_row, new PBDataType[] { PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			// Copies back by position, from index 0 for request_date through index 17 for
			// dep_code, matching the select list.
			ldt_req_date = (PBDateTime)lv_row[0];
			ls_service = (PBString)lv_row[1];
			ls_request = (PBString)lv_row[2];
			ls_provider = (PBString)lv_row[3];
			ll_address = (PBLong)lv_row[4];
			ll_client = (PBLong)lv_row[5];
			ls_responsible = (PBString)lv_row[6];
			ls_received = (PBString)lv_row[7];
			ls_received_by = (PBString)lv_row[8];
			ls_finalised = (PBString)lv_row[9];
			ls_function = (PBString)lv_row[10];
			ls_centre = (PBString)lv_row[11];
			ll_location = (PBLong)lv_row[12];
			ls_count_only = (PBString)lv_row[13];
			ls_in_time = (PBString)lv_row[14];
			ls_escalated = (PBString)lv_row[15];
			ls_div = (PBString)lv_row[16];
			ls_dep = (PBString)lv_row[17];
			// A null function code becomes a single blank before it is used as a key in every
			// summary lookup below, because an SQL equality test against null never matches a row.
			if ((bool) PBSystemFunctions.IsNull((PBAny)ls_function))
			{
				ls_function = new PBString(" ");
			} // End If
			// Only a request whose finalised_ind is exactly "Y" goes on. Any other value ends the
			// method before any summary is read or written, so calling it for an open request
			// changes nothing.
			if ((bool)(ls_finalised == new PBString("Y")))
			{
			}
			else
			{
				return;
			} // End If
			// Fixed steps used for every summary: -1 is added to the open count and 1 to the
			// closed count.
			li_one = (PBLong)new PBInt(1);
			li_neg_one = (PBLong)new PBInt(-1);
			// Summarising by provider
			lv_sum = new IPBValue[] { li_call_no, li_refer_no, li_count_no, li_open_no, li_closed_no, li_out_time_no, li_escalated_no };
			// The argument order must match the gaps in the statement text: provider, service,
			// request, function, then the request date compared with sum_date.
			lv_args = new IPBValue[] { ls_provider, ls_service, ls_request, ls_function, ldt_req_date };
			// The seven counters are read in the order CALL_NO, REFER_NO, COUNT_NO, OPEN_NO,
			// CLOSED_NO, OUT_TIME_NO, ESCALATED_NO, which is also the order in which they are
			// handed to each updater.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_provider    WHERE (provider_no = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (sum_date = ", ")" }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_sum, new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			li_call_no = (PBLong)lv_sum[0];
			li_refer_no = (PBLong)lv_sum[1];
			li_count_no = (PBLong)lv_sum[2];
			li_open_no = (PBLong)lv_sum[3];
			li_closed_no = (PBLong)lv_sum[4];
			li_out_time_no = (PBLong)lv_sum[5];
			li_escalated_no = (PBLong)lv_sum[6];
			// SQLCode 0 means a summary row was fetched. PowerBuilder reports 100 when no row
			// matches and a negative code on error, and in both cases this summary is neither
			// updated nor created.
			li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(li_sqlcode == (PBLong)new PBInt(0)))
			{
				// For example, a row read with OPEN_NO 5 and CLOSED_NO 12 is passed on as 4 and
				// 13, while CALL_NO, REFER_NO, COUNT_NO, OUT_TIME_NO and ESCALATED_NO pass through
				// as read.
				li_new_open_num = li_open_no + li_neg_one;
				li_new_closed_num = li_closed_no + li_one;
				// The key values passed are the same ones used in the select above, in the same
				// order, followed by the seven counters.
				uf_upd_sr_sum_provider(ls_provider, ls_service, ls_request, ls_function, ldt_req_date, li_call_no, li_refer_no, li_count_no, li_new_open_num, li_new_closed_num, li_out_time_no, li_escalated_no);
			} // End If
			// Summarising by service
			lv_sum = new IPBValue[] { li_call_no, li_refer_no, li_count_no, li_open_no, li_closed_no, li_out_time_no, li_escalated_no };
			// Uses the provider key without provider_no. lv_sum is rebuilt from the provider
			// values, but those only serve as output slots, and the values acted on are the ones
			// this select writes back.
			lv_args = new IPBValue[] { ls_service, ls_request, ls_function, ldt_req_date };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_service    WHERE (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (sum_date = ", ")" }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_sum, new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			li_call_no = (PBLong)lv_sum[0];
			li_refer_no = (PBLong)lv_sum[1];
			li_count_no = (PBLong)lv_sum[2];
			li_open_no = (PBLong)lv_sum[3];
			li_closed_no = (PBLong)lv_sum[4];
			li_out_time_no = (PBLong)lv_sum[5];
			li_escalated_no = (PBLong)lv_sum[6];
			li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(li_sqlcode == (PBLong)new PBInt(0)))
			{
				li_new_open_num = li_open_no + li_neg_one;
				li_new_closed_num = li_closed_no + li_one;
				// Reached only after a successful fetch from sr_sum_service. The key order here is
				// service, request, function, then date.
				uf_upd_sr_sum_service(ls_service, ls_request, ls_function, ldt_req_date, li_call_no, li_refer_no, li_count_no, li_new_open_num, li_new_closed_num, li_out_time_no, li_escalated_no);
			} // End If
			// Summarising by centre
			lv_sum = new IPBValue[] { li_call_no, li_refer_no, li_count_no, li_open_no, li_closed_no, li_out_time_no, li_escalated_no };
			// The centre code and date come first in this key, so the argument order differs from
			// the provider and service lookups and must follow this statement's own gaps.
			lv_args = new IPBValue[] { ls_centre, ldt_req_date, ls_service, ls_request, ls_function };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_centre    WHERE (centre_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")" }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_sum, new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			li_call_no = (PBLong)lv_sum[0];
			li_refer_no = (PBLong)lv_sum[1];
			li_count_no = (PBLong)lv_sum[2];
			li_open_no = (PBLong)lv_sum[3];
			li_closed_no = (PBLong)lv_sum[4];
			li_out_time_no = (PBLong)lv_sum[5];
			li_escalated_no = (PBLong)lv_sum[6];
			li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(li_sqlcode == (PBLong)new PBInt(0)))
			{
				li_new_open_num = li_open_no + li_neg_one;
				li_new_closed_num = li_closed_no + li_one;
				uf_upd_sr_sum_centre(ls_centre, ldt_req_date, ls_service, ls_request, ls_function, li_call_no, li_refer_no, li_count_no, li_new_open_num, li_new_closed_num, li_out_time_no, li_escalated_no);
			} // End If
			// Summarising by structure
			lv_sum = new IPBValue[] { li_call_no, li_refer_no, li_count_no, li_open_no, li_closed_no, li_out_time_no, li_escalated_no };
			// The division and department codes from the request form the structure key, followed
			// by date, service, request and function.
			lv_args = new IPBValue[] { ls_div, ls_dep, ldt_req_date, ls_service, ls_request, ls_function };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_structure    WHERE (div_code = ", ")AND    (dep_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")" }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_sum, new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			li_call_no = (PBLong)lv_sum[0];
			li_refer_no = (PBLong)lv_sum[1];
			li_count_no = (PBLong)lv_sum[2];
			li_open_no = (PBLong)lv_sum[3];
			li_closed_no = (PBLong)lv_sum[4];
			li_out_time_no = (PBLong)lv_sum[5];
			li_escalated_no = (PBLong)lv_sum[6];
			li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(li_sqlcode == (PBLong)new PBInt(0)))
			{
				li_new_open_num = li_open_no + li_neg_one;
				li_new_closed_num = li_closed_no + li_one;
				uf_upd_sr_sum_structure(ls_div, ls_dep, ldt_req_date, ls_service, ls_request, ls_function, li_call_no, li_refer_no, li_count_no, li_new_open_num, li_new_closed_num, li_out_time_no, li_escalated_no);
			} // End If
			// A null or zero name_id means the request has no person attached, so the client
			// summary is skipped entirely.
			if ((bool)(PBSystemFunctions.IsNull((PBAny)ll_client) | ll_client == (PBLong)new PBInt(0)))
			{
				// has no client statistics
			}
			else
			{
				// Get the type of the person
				lv_out = new IPBValue[] { ls_name_type };
				lv_args = new IPBValue[] { ll_client };
				// The person's name_type, not the id, is the key of the client summary, so
				// requests from different people of the same type meet in one row.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select name_type     from sr_name    where name_id = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_out, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_name_type = (PBString)lv_out[0];
				// A null type becomes an empty string so the sr_sum_client lookup compares against
				// a value rather than against null.
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_name_type))
				{
					ls_name_type = new PBString("");
				} // End If
				// The counters still hold the structure summary's values here; they serve only as
				// output slots and are replaced when this fetch succeeds.
				lv_sum = new IPBValue[] { li_call_no, li_refer_no, li_count_no, li_open_no, li_closed_no, li_out_time_no, li_escalated_no };
				lv_args = new IPBValue[] { ls_name_type, ldt_req_date, ls_service, ls_request, ls_function };
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_client    WHERE (name_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")" }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_sum, new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
				li_call_no = (PBLong)lv_sum[0];
				li_refer_no = (PBLong)lv_sum[1];
				li_count_no = (PBLong)lv_sum[2];
				li_open_no = (PBLong)lv_sum[3];
				li_closed_no = (PBLong)lv_sum[4];
				li_out_time_no = (PBLong)lv_sum[5];
				li_escalated_no = (PBLong)lv_sum[6];
				li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(li_sqlcode == (PBLong)new PBInt(0)))
				{
					li_new_open_num = li_open_no + li_neg_one;
					li_new_closed_num = li_closed_no + li_one;
					uf_upd_sr_sum_client(ls_name_type, ldt_req_date, ls_service, ls_request, ls_function, li_call_no, li_refer_no, li_count_no, li_new_open_num, li_new_closed_num, li_out_time_no, li_escalated_no);
				} // End If
			} // End If
			// Resetting these to null before the locality chain means the test after the chain
			// sees null whenever no locality code was reached, so the locality summary is then
			// skipped.
			ls_street_id.SetNull();
			ls_postcode.SetNull();
			// Zero stands for "no id to look up" and stays zero when both location_id and
			// address_id are null or zero.
			li_locality_id = (PBLong)new PBInt(0);
			li_address_id = (PBLong)new PBInt(0);
			// Summarising Locality - locality no. taken from Address ID field
			if ((bool)(PBSystemFunctions.IsNull((PBAny)ll_location) | ll_location == (PBLong)new PBInt(0)))
			{
				// location_id takes priority, and address_id is used only when location_id is null
				// or zero. For example, location 0 with address 8123 gives 8123, while location 77
				// gives 77 whatever the address.
				if ((bool)(PBSystemFunctions.IsNull((PBAny)ll_address) | ll_address == (PBLong)new PBInt(0)))
				{
					// Count has no address associated
				}
				else
				{
					li_locality_id = ll_address;
				} // End If
			}
			else
			{
				li_locality_id = ll_location;
			} // End If
			// With no id there is nothing to look up, and ls_street_id stays null, so the locality
			// summary is skipped.
			if ((bool)(li_locality_id == (PBLong)new PBInt(0)))
			{
				// is no address - no locality
			}
			else
			{
				lv_out = new IPBValue[] { li_address_id };
				lv_args = new IPBValue[] { li_locality_id };
				// The chosen id is looked up as an address_id in sr_address, and that address's
				// street_id column is stored in li_address_id for the next step.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select street_id     from sr_address    where address_id = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_out, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
				li_address_id = (PBLong)lv_out[0];
				if ((bool)(PBSystemFunctions.IsNull((PBAny)li_address_id) | li_address_id == (PBLong)new PBInt(0)))
				{
					// Address has no locality
				}
				else
				{
					lv_out = new IPBValue[] { ls_street_id };
					lv_args = new IPBValue[] { li_address_id };
					// The locality_code of that street, from sr_street_detail, is stored in
					// ls_street_id. From here on ls_street_id carries the value that the
					// sr_sum_locality key compares with locality_code.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select locality_code     from sr_street_detail    where street_id = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_out, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					ls_street_id = (PBString)lv_out[0];
					// A null or empty locality code ends the chain, and no postcode is fetched.
					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_street_id) | ls_street_id == new PBString("")))
					{
						// Locality details have no locality code
					}
					else
					{
						lv_out = new IPBValue[] { ls_postcode };
						lv_args = new IPBValue[] { ls_street_id };
						// The postcode of that locality, from sr_locality, becomes the last part
						// of the locality summary key.
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select postcode     from sr_locality    where locality_code = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_out, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
						ls_postcode = (PBString)lv_out[0];
					} // End If
				} // End If
			} // End If
			// The locality summary is updated only when a non-empty locality code was found. This
			// test repeats the one above because the chain can also stop earlier, at a missing id
			// or a missing street.
			if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_street_id) | ls_street_id == new PBString("")))
			{
				// no locality number
			}
			else
			{
				// A locality with no postcode is keyed with an empty string so the lookup still
				// compares against a value.
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_postcode))
				{
					ls_postcode = new PBString("");
				} // End If
				lv_sum = new IPBValue[] { li_call_no, li_refer_no, li_count_no, li_open_no, li_closed_no, li_out_time_no, li_escalated_no };
				// Key order: locality code, date, service, request, function, then postcode.
				lv_args = new IPBValue[] { ls_street_id, ldt_req_date, ls_service, ls_request, ls_function, ls_postcode };
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_locality    WHERE (locality_code = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (postcode = ", ")" }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_sum, new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
				li_call_no = (PBLong)lv_sum[0];
				li_refer_no = (PBLong)lv_sum[1];
				li_count_no = (PBLong)lv_sum[2];
				li_open_no = (PBLong)lv_sum[3];
				li_closed_no = (PBLong)lv_sum[4];
				li_out_time_no = (PBLong)lv_sum[5];
				li_escalated_no = (PBLong)lv_sum[6];
				li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(li_sqlcode == (PBLong)new PBInt(0)))
				{
					li_new_open_num = li_open_no + li_neg_one;
					li_new_closed_num = li_closed_no + li_one;
					uf_upd_sr_sum_locality(ls_street_id, ldt_req_date, ls_service, ls_request, ls_function, ls_postcode, li_call_no, li_refer_no, li_count_no, li_new_open_num, li_new_closed_num, li_out_time_no, li_escalated_no);
				} // End If
			} // End If
			// Summarising Input Officer from Sr_Requests
			ls_officer_type = new PBString("I");
			// The officer type and action code are part of the sr_sum_officer key. So the
			// receiving officer's row ("I", "INPUT") and the responsible officer's row ("R",
			// "RESPONSE") are distinct rows, even when both codes name the same officer.
			ls_action = new PBString("INPUT");
			lv_sum = new IPBValue[] { li_call_no, li_refer_no, li_count_no, li_open_no, li_closed_no, li_out_time_no, li_escalated_no };
			// The receiving officer is the received_by value read from the request.
			lv_args = new IPBValue[] { ls_received_by, ls_officer_type, ldt_req_date, ls_service, ls_request, ls_function, ls_action };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_officer    WHERE (officer_code = ", ")AND    (officer_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (action_code = ", ")" }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_sum, new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			li_call_no = (PBLong)lv_sum[0];
			li_refer_no = (PBLong)lv_sum[1];
			li_count_no = (PBLong)lv_sum[2];
			li_open_no = (PBLong)lv_sum[3];
			li_closed_no = (PBLong)lv_sum[4];
			li_out_time_no = (PBLong)lv_sum[5];
			li_escalated_no = (PBLong)lv_sum[6];
			li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(li_sqlcode == (PBLong)new PBInt(0)))
			{
				li_new_open_num = li_open_no + li_neg_one;
				li_new_closed_num = li_closed_no + li_one;
				// Both officer summaries use this one updater; only the officer code, type and
				// action differ between the two calls.
				uf_upd_sr_sum_officer(ls_received_by, ls_officer_type, ldt_req_date, ls_service, ls_request, ls_function, ls_action, li_call_no, li_refer_no, li_count_no, li_new_open_num, li_new_closed_num, li_out_time_no, li_escalated_no);
			} // End If
			// Summarising Officer
			ls_officer_type = new PBString("R");
			ls_action = new PBString("RESPONSE");
			lv_sum = new IPBValue[] { li_call_no, li_refer_no, li_count_no, li_open_no, li_closed_no, li_out_time_no, li_escalated_no };
			// The responsible_code from the request is the officer for this row, with the same
			// date, service, request and function as the input row.
			lv_args = new IPBValue[] { ls_responsible, ls_officer_type, ldt_req_date, ls_service, ls_request, ls_function, ls_action };
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from sr_sum_officer    WHERE (officer_code = ", ")AND    (officer_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (action_code = ", ")" }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_sum, new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			li_call_no = (PBLong)lv_sum[0];
			li_refer_no = (PBLong)lv_sum[1];
			li_count_no = (PBLong)lv_sum[2];
			li_open_no = (PBLong)lv_sum[3];
			li_closed_no = (PBLong)lv_sum[4];
			li_out_time_no = (PBLong)lv_sum[5];
			li_escalated_no = (PBLong)lv_sum[6];
			li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(li_sqlcode == (PBLong)new PBInt(0)))
			{
				li_new_open_num = li_open_no + li_neg_one;
				li_new_closed_num = li_closed_no + li_one;
				// This is the last of eight possible summaries. Each is looked up and updated on
				// its own, so a missing row in one table does not stop the others.
				uf_upd_sr_sum_officer(ls_responsible, ls_officer_type, ldt_req_date, ls_service, ls_request, ls_function, ls_action, li_call_no, li_refer_no, li_count_no, li_new_open_num, li_new_closed_num, li_out_time_no, li_escalated_no);
			} // End If
		}

	}
