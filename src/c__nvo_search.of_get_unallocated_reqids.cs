/*
 * Searches the sr_web_input table for requests that match the current search string, optionally
 * limited to one provider, and appends one search result per matching row to this object's
 * ist_search_list.search_dets. The SQL text and its bound arguments are built together, so each ?
 * placeholder lines up with the argument added at the same point. Fetched rows are first buffered
 * into parallel arrays that share one 1-based index. A second loop then turns each row into
 * readable text through f_rs_get_code_desc, adds the received time, Base64-encodes it and appends
 * a cloned result record. The fields istr_search_string, istr_part1, ib_provider_ind, ib_like1 and
 * istr_provider are read and must be set before the call.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject
{
	/// <summary>
	/// Any nonzero SQLCode from a fetch ends the read loop, so results are added only for rows read
	/// before that point; nothing is returned or reported to the caller.
	/// </summary>
	[PBFunctionAttribute("of_get_unallocated_reqids", PBModifier.None, PBFunctionType.Function)]
	public virtual void of_get_unallocated_reqids()
	{
		PBLong pbl_ret_code = PBLong.DefaultValue;
		PBLong pbl_request_id = PBLong.DefaultValue;
		PBLong pbl_i = PBLong.DefaultValue;
		PBLong pbl_upper_bound = PBLong.DefaultValue;
		// pbla_request_id, pbsa_category_txt, pbsa_matched_data, pbsa_service_code,
		// pbsa_request_code, pbsa_function_code and pbdtma_req_rcvd are parallel: stored row n
		// sits at index n in each.
		PBUnboundedLongArray pbla_request_id = new PBUnboundedLongArray();
		PBLong pbl_cha_seq_no = PBLong.DefaultValue;
		PBString pbs_request_code = PBString.DefaultValue;
		PBString pbs_function_code = PBString.DefaultValue;
		PBString pbs_func_result_code = PBString.DefaultValue;
		PBString pbs_service_code = PBString.DefaultValue;
		PBString pbs_category_txt = PBString.DefaultValue;
		PBString pbs_part1 = PBString.DefaultValue;
		PBString pbs_result_code = PBString.DefaultValue;
		PBString pbs_result_type = PBString.DefaultValue;
		PBString pbs_result_detail = PBString.DefaultValue;
		PBUnboundedStringArray pbsa_matched_data = new PBUnboundedStringArray();
		PBUnboundedStringArray pbsa_request_code = new PBUnboundedStringArray();
		PBUnboundedStringArray pbsa_function_code = new PBUnboundedStringArray();
		PBUnboundedStringArray pbsa_service_code = new PBUnboundedStringArray();
		PBUnboundedStringArray pbsa_category_txt = new PBUnboundedStringArray();
		PBString pbs_sql = PBString.DefaultValue;
		PBString pbs_officer = PBString.DefaultValue;
		PBDate pbd_req_rcvd = PBDate.DefaultValue;
		PBTime pbt_req_rcvd = PBTime.DefaultValue;
		PBDateTime pbdtm_req_rcvd = PBDateTime.DefaultValue;
		PBUnboundedDateTimeArray pbdtma_req_rcvd = new PBUnboundedDateTimeArray();
		// One code-lookup structure and one result structure are reused for every row instead of
		// being created per row.
		c__st_rs_code_ret pst_rs_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		c__search_details pst_search_det = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		DBCursor my_cursor = null;
		List<IPBValue> pbva_sql_args = new List<IPBValue>();
		IPBValue[] pbva_fetch_values;

		pbs_result_type = new PBString("Unallocated Request");

		pbs_officer = this.istr_officer;

		// The numeric form of the search text is used only by the exact-match branch; fetched rows
		// overwrite it later.
		pbl_request_id = PBSystemFunctions.Long(this.istr_search_string);

		pbs_part1 = this.istr_part1;

		// In provider mode the provider number is added to the argument list first, matching the
		// first ? in the WHERE clause, and the request filter is then joined with AND.
		if (((bool)(this.ib_provider_ind == new PBBoolean(true))))
		{
			pbs_sql = new PBString("select sr_web_input.request_id,'N',service_code,request_code,function_code,inp_time,category_txt ") + new PBString(" from sr_web_input ") + new PBString(" where provider_no = ? ");
			pbva_sql_args.Add(this.istr_provider);

			// With ib_like1 set, istr_part1 is bound to a LIKE placeholder, so any wildcard
			// characters it holds take effect; otherwise the numeric id is written straight into
			// the SQL text and no second argument is bound.
			if (((bool)(this.ib_like1 == new PBBoolean(true))))
			{
				pbs_sql = pbs_sql + new PBString(" and sr_web_input.request_id like ? ");
				pbva_sql_args.Add(pbs_part1);
			}
			else
			{
				pbs_sql = pbs_sql + new PBString(" and sr_web_input.request_id = ") + PBSystemFunctions.String(pbl_request_id) + new PBString(" ");
			}
		}
		else
		{
			// Without provider mode the request filter is the only condition, so it opens the
			// WHERE clause itself.
			pbs_sql = new PBString("select sr_web_input.request_id,'N',service_code,request_code,function_code,inp_time, category_txt ") + new PBString(" from sr_web_input ");

			if (((bool)(this.ib_like1 == new PBBoolean(true))))
			{
				pbs_sql = pbs_sql + new PBString(" where sr_web_input.request_id like ? ");
				pbva_sql_args.Add(pbs_part1);
			}
			else
			{
				pbs_sql = pbs_sql + new PBString(" where sr_web_input.request_id = ") + PBSystemFunctions.String(pbl_request_id) + new PBString(" ");
			}
		}

		// The statement is prepared on the application's sqlsa against sqlca, then the cursor is
		// opened with the collected arguments, or with null when no placeholder was used.
		my_cursor = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
		PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, pbs_sql.Value, c__traveller.GetCurrentApplication().sqlca);

		if (((my_cursor == null)))
		{
			my_cursor = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
		}

		PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, my_cursor, new DBStatement("__DBVARPrefix_my_cursor"), pbva_sql_args.Count > 0 ? pbva_sql_args.ToArray() : null);
		// Seeding the return code with 0 lets the loop make its first fetch; pbl_cha_seq_no counts
		// stored rows and also serves as the next array index.
		pbl_ret_code = (PBLong)(new PBInt(0));

		pbl_cha_seq_no = (PBLong)(new PBInt(0));

		while (((bool)(pbl_ret_code == (PBLong)(new PBInt(0)))))
		{
			// The fetched values are bound by position to these seven variables and read back from
			// the array afterwards, so the variable list and the type list must stay in the same
			// order.
			pbva_fetch_values = new IPBValue[]{pbl_request_id, pbs_category_txt, pbs_service_code, pbs_request_code, pbs_function_code, pbdtm_req_rcvd, pbs_result_code};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, my_cursor, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String}, pbva_fetch_values);
			pbl_request_id = (PBLong)pbva_fetch_values[0];
			pbs_category_txt = (PBString)pbva_fetch_values[1];
			pbs_service_code = (PBString)pbva_fetch_values[2];
			pbs_request_code = (PBString)pbva_fetch_values[3];
			pbs_function_code = (PBString)pbva_fetch_values[4];
			pbdtm_req_rcvd = (PBDateTime)pbva_fetch_values[5];
			pbs_result_code = (PBString)pbva_fetch_values[6];
			// After each fetch a SQLCode of 0 stores the row, and any other value, end of data
			// included, ends the loop without storing.
			pbl_ret_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			if (((bool)(pbl_ret_code == (PBLong)(new PBInt(0)))))
			{
				// Example: the third successful fetch raises the counter to 3, and every array
				// receives that row's value at index 3.
				pbl_cha_seq_no += (PBLong)(new PBInt(1));

				((PBArray)pbla_request_id)[pbla_request_id.Extend((int)pbl_cha_seq_no)] = pbl_request_id;

				((PBArray)pbsa_category_txt)[pbsa_category_txt.Extend((int)pbl_cha_seq_no)] = pbs_category_txt;

				// When the fetched service code is null or empty, pbs_result_code is kept as
				// ready-made detail text and the three code slots get empty strings; otherwise the
				// detail slot is empty and the codes are kept for lookup. The second loop tells
				// the two cases apart by that detail slot.
				if (((bool)(PBSystemFunctions.IsNull(pbs_service_code) | pbs_service_code == new PBString(""))))
				{
					((PBArray)pbsa_matched_data)[pbsa_matched_data.Extend((int)pbl_cha_seq_no)] = pbs_result_code;

					((PBArray)pbsa_service_code)[pbsa_service_code.Extend((int)pbl_cha_seq_no)] = new PBString("");

					((PBArray)pbsa_request_code)[pbsa_request_code.Extend((int)pbl_cha_seq_no)] = new PBString("");

					((PBArray)pbsa_function_code)[pbsa_function_code.Extend((int)pbl_cha_seq_no)] = new PBString("");
				}
				else
				{
					((PBArray)pbsa_matched_data)[pbsa_matched_data.Extend((int)pbl_cha_seq_no)] = new PBString("");

					((PBArray)pbsa_service_code)[pbsa_service_code.Extend((int)pbl_cha_seq_no)] = pbs_service_code;

					((PBArray)pbsa_request_code)[pbsa_request_code.Extend((int)pbl_cha_seq_no)] = pbs_request_code;

					((PBArray)pbsa_function_code)[pbsa_function_code.Extend((int)pbl_cha_seq_no)] = pbs_function_code;
				}

				((PBArray)pbdtma_req_rcvd)[pbdtma_req_rcvd.Extend((int)pbl_cha_seq_no)] = pbdtm_req_rcvd;
			}
		}

		// The row count is taken from pbsa_category_txt, which grows on every stored row just as
		// the other arrays do.
		PBSQL.Close(PBSession.CurrentSession.rtthis, my_cursor);
		pbl_upper_bound = PBSystemFunctions.UpperBound(pbsa_category_txt);

		pbl_cha_seq_no = (PBLong)(new PBInt(0));

		// The index runs from 1 to the upper bound; with no rows the bound is 0 and the body never
		// runs.
		while (((bool)(pbl_cha_seq_no < pbl_upper_bound)))
		{
			pbl_cha_seq_no += (PBLong)(new PBInt(1));

			pbl_request_id = (PBLong)(((PBArray)pbla_request_id)[pbl_cha_seq_no]);

			pbs_category_txt = (PBString)(((PBArray)pbsa_category_txt)[pbl_cha_seq_no]);

			pbs_result_code = (PBString)(((PBArray)pbsa_matched_data)[pbl_cha_seq_no]);

			pbs_service_code = (PBString)(((PBArray)pbsa_service_code)[pbl_cha_seq_no]);

			pbs_request_code = (PBString)(((PBArray)pbsa_request_code)[pbl_cha_seq_no]);

			pbs_function_code = (PBString)(((PBArray)pbsa_function_code)[pbl_cha_seq_no]);

			pbdtm_req_rcvd = (PBDateTime)(((PBArray)pbdtma_req_rcvd)[pbl_cha_seq_no]);

			// Stored detail text is used as is; otherwise the description is assembled from code
			// lookups.
			if (((bool)(pbs_result_code != new PBString(""))))
			{
				pbs_result_detail = pbs_result_code;
			}
			else
			{
				// Lookup 3 is keyed by service code alone and lookup 4 by service and request
				// code, and their descriptions are joined with a space.
				pst_rs_code_ret.s_code_no = new PBInt(3);

				pst_rs_code_ret.s_key1 = pbs_service_code;

				pbs_result_detail = c__f_rs_get_code_desc.f_rs_get_code_desc(pst_rs_code_ret);

				pst_rs_code_ret.s_code_no = new PBInt(4);

				pst_rs_code_ret.s_key1 = pbs_service_code;

				pst_rs_code_ret.s_key2 = pbs_request_code;

				pbs_func_result_code = c__f_rs_get_code_desc.f_rs_get_code_desc(pst_rs_code_ret);

				pbs_result_detail = pbs_result_detail + new PBString(" ") + pbs_func_result_code;

				// Lookup 5 adds the function code as a third key and runs only when a function
				// code is present. Example: a row with all three codes gives "desc3 desc4 desc5",
				// and a row without a function code stays "desc3 desc4".
				if (!((bool)(PBSystemFunctions.IsNull(pbs_function_code) | pbs_function_code == new PBString(""))))
				{
					pst_rs_code_ret.s_code_no = new PBInt(5);

					pst_rs_code_ret.s_key1 = pbs_service_code;

					pst_rs_code_ret.s_key2 = pbs_request_code;

					pst_rs_code_ret.s_key3 = pbs_function_code;

					pbs_func_result_code = c__f_rs_get_code_desc.f_rs_get_code_desc(pst_rs_code_ret);

					pbs_result_detail = pbs_result_detail + new PBString(" ") + pbs_func_result_code;
				}
			}

			// Date and time are formatted separately, so the text ends in " on " followed by the
			// dd-mmm-yyyy date, " @ " and the hh:mm AM/PM time.
			pbd_req_rcvd = PBSystemFunctions.Date(pbdtm_req_rcvd);

			pbt_req_rcvd = PBSystemFunctions.Time(pbdtm_req_rcvd);

			pbs_func_result_code = PBSystemFunctions.String(pbd_req_rcvd, new PBString("dd-mmm-yyyy")) + new PBString(" @ ") + PBSystemFunctions.String(pbt_req_rcvd, new PBString("hh:mm AM/PM"));

			pbs_result_detail = pbs_result_detail + new PBString(" on ") + pbs_func_result_code;

			// The description is stored Base64-encoded, the key is the request id as text, and
			// result_code holds a fixed lowercase label, while result_type keeps the capitalized
			// one set at the start.
			pst_search_det.description = c__f_encode_base64_string.f_encode_base64_string(pbs_result_detail);

			pst_search_det.result_type = pbs_result_type;

			pst_search_det.key_id = PBSystemFunctions.String(pbl_request_id);

			pst_search_det.result_code = new PBString("unallocated request");

			// The new entry goes after the current last one, so results already in ist_search_list
			// stay in place; it is cloned because pst_search_det is rewritten on the next pass.
			pbl_i = PBSystemFunctions.UpperBound(this.ist_search_list.search_dets);

			pbl_i += (PBLong)(new PBInt(1));
			((PBArray)this.ist_search_list.search_dets)[this.ist_search_list.search_dets.Extend((int)pbl_i)] = PBSystemFunctions.PBClone(pst_search_det);
		}
	}


	/// <summary>
	/// Base creation runs first, so the constructor event fires after base setup.
	/// </summary>
	[PBEventAttribute("create")]
	public override void create()
	{
		base.create();
		this.TriggerEvent(new PBString("constructor"));
	}

	/// <summary>
	/// The destructor event fires before base teardown, in the reverse order of create.
	/// </summary>
	[PBEventAttribute("destroy")]
	public override void destroy()
	{
		this.TriggerEvent(new PBString("destructor"));
		base.destroy();
	}

}
