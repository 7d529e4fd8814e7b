/*
 * Searches request user-defined field values for the current search term and appends one
 * base64-encoded search result per matching field value. A first pass builds one parameterised
 * query against sr_req_udf, choosing a date-prefix, yes/no equality or wildcard match from
 * istr_part1 and istr_search_string. It fetches every hit into five parallel arrays that share a
 * 1-based row index. A second pass reads each hit's parent row from sr_requests, resolves the
 * field's display name and extends ist_search_list.search_dets. Both passes check the
 * application's sqlca.SQLCode, which ends the fetch loop and can end the method early.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
    [PBFunction("of_get_req_udf_data", PBModifier.None, PBFunctionType.Event)]
    public virtual void of_get_req_udf_data()
    {
        PBLong ll_row = PBLong.DefaultValue;
        PBLong ll_request_id = PBLong.DefaultValue;
        PBLong ll_cnt = PBLong.DefaultValue;
        PBLong i = PBLong.DefaultValue;
        PBLong ll_upper = PBLong.DefaultValue;
        PBUnboundedLongArray la_request_id = new PBUnboundedLongArray();
        PBLong ll_order_no = PBLong.DefaultValue;
        PBLong ll_udf_no = PBLong.DefaultValue;
        PBLong ll_refno = PBLong.DefaultValue;
        PBUnboundedIntArray la_order_no = new PBUnboundedIntArray();
        PBUnboundedIntArray la_udf_no = new PBUnboundedIntArray();
        PBString ls_code = PBString.DefaultValue;
        PBString ls_req_code = PBString.DefaultValue;
        PBString ls_func_code = PBString.DefaultValue;
        PBString ls_serv_code = PBString.DefaultValue;
        PBString ls_result_code = PBString.DefaultValue;
        PBString ls_req_code_text = PBString.DefaultValue;
        PBString ls_refer_no = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBString ls_udf_desc = PBString.DefaultValue;
        PBString ls_result_type = PBString.DefaultValue;
        PBUnboundedStringArray la_udf_type = new PBUnboundedStringArray();
        PBUnboundedStringArray la_data_value = new PBUnboundedStringArray();
        PBString ls_val = PBString.DefaultValue;
        PBString ls_traveller_upper = PBString.DefaultValue;
        PBString ls_yes = PBString.DefaultValue;
        PBString ls_upper_search_string = PBString.DefaultValue;
        PBString ls_param = PBString.DefaultValue;
        PBDateTime ldt_departure_date = PBDateTime.DefaultValue;
        PBBoolean lb_is_date = PBBoolean.DefaultValue;
        PBBoolean lb_is_yes = PBBoolean.DefaultValue;
        PBBoolean lb_is_no = PBBoolean.DefaultValue;
        c__search_details lst_data = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        DBCursor my_cursor = null;

        lb_is_date = new PBBoolean(false);

        ls_traveller_upper = istr_part1;

        // A date term is rewritten as dd-mmm-yyyy text so it can be compared with stored values as
        // text. lb_is_yes is set here too, and it is lb_is_yes that later selects the prefix
        // match.
        if (PBSystemFunctions.IsDate(ls_traveller_upper) == new PBBoolean(true))
        {
            ls_traveller_upper = PBSystemFunctions.String(PBSystemFunctions.Date(ls_traveller_upper), new PBString("dd-mmm-yyyy"));
            lb_is_date = new PBBoolean(true);
            lb_is_yes = new PBBoolean(true);
        }

        // The uppercased term must equal YES% or NO% exactly, wildcard included. A date term has
        // already been reformatted, so it never matches here. Both cases set lb_is_no and keep
        // only the stored letter in ls_yes.
        if (PBSystemFunctions.Upper(ls_traveller_upper) == new PBString("YES%"))
        {
            lb_is_no = new PBBoolean(true);
            ls_yes = new PBString("Y");
        }
        else
        {
            if (PBSystemFunctions.Upper(ls_traveller_upper) == new PBString("NO%"))
            {
                lb_is_no = new PBBoolean(true);
                ls_yes = new PBString("N");
            }
        }

        ls_upper_search_string = istr_search_string;
        // Spaces become wildcards and the whole term is wrapped in them. For example, "blue shirt"
        // becomes "%blue%shirt%", which matches both words in that order with anything between or
        // around them.
        ls_upper_search_string = c__f_global_replace.f_global_replace(ls_upper_search_string, new PBString(" "), new PBString("%"));
        ls_upper_search_string = new PBString("%") + ls_upper_search_string + new PBString("%");

        // This label is copied into result_type on every entry built below.
        ls_result_code = new PBString("Request");

        // DISTINCT covers all five columns, so one request can yield several hits, one per
        // matching field value. Each hit becomes its own result entry.
        ls_sql = new PBString("select distinct request_id, order_no, udf_no, udf_type, data_value ")
        + new PBString(" from sr_req_udf ");

        // Date terms are matched as a prefix of the uppercased value; the term plus a trailing %
        // forms the LIKE pattern. A yes or no term matches a stored Y or N.
        if (lb_is_date == new PBBoolean(true) || lb_is_no == new PBBoolean(true))
        {
            if (lb_is_yes == new PBBoolean(true))
            {
                ls_sql = ls_sql + new PBString(" where Upper(data_value) like ? ");
                // The uppercased dd-mmm-yyyy text plus a trailing % matches stored values that
                // begin with that date.
                ls_param = PBSystemFunctions.Upper(ls_traveller_upper) + new PBString("%");
            }
            else
            {
                if (lb_is_no == new PBBoolean(true))
                {
                    ls_sql = ls_sql + new PBString(" where Upper(data_value) = ? ");
                    // ls_param is the single letter Y or N, compared for equality with the
                    // uppercased stored value.
                    ls_param = PBSystemFunctions.Upper(ls_yes);
                }
                else
                {
                    ls_sql = ls_sql + new PBString(" where Upper(data_value) like ?");
                    ls_param = ls_upper_search_string;
                }
            }
        }
        else
        {
            // Other terms use the case-insensitive wildcard pattern against the stored value.
            ls_sql = ls_sql + new PBString(" where Upper(data_value) like ? ");
            ls_param = PBSystemFunctions.Upper(ls_upper_search_string);
        }

        my_cursor = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
        // The built text is prepared into sqlsa against sqlca. The cursor then runs that prepared
        // statement, and ls_param fills its single ? placeholder.
        PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);

        if (my_cursor == null)
        {
            my_cursor = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
        }

        PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, my_cursor, new DBStatement("__DBVARPrefix_my_cursor"), new IPBValue[1] { ls_param });

        // ll_cnt holds the last SQLCode, and fetching continues only while it is 0. The first
        // non-zero code, whether end of rows or an error, ends the loop. ll_row counts the rows
        // stored so far.
        ll_cnt = (PBLong) new PBInt(0);
        ll_row = (PBLong) new PBInt(0);

        while (ll_cnt == (PBLong) new PBInt(0))
        {
            // The fetch writes its results into this array, so the local variables are read back
            // from it afterwards.
            IPBValue[] la_fetch_values = new IPBValue[5] { ll_request_id, ll_order_no, ll_udf_no, ls_result_type, ls_val };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, my_cursor, new DBStatement(new DBOutputVarInfo[5] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[5] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String }, la_fetch_values);
            ll_request_id = (PBLong)la_fetch_values[0];
            ll_order_no = (PBLong)la_fetch_values[1];
            ll_udf_no = (PBLong)la_fetch_values[2];
            ls_result_type = (PBString)la_fetch_values[3];
            ls_val = (PBString)la_fetch_values[4];

            // Values read from a fetch that set a non-zero SQLCode are never stored.
            ll_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;

            if (ll_cnt == (PBLong) new PBInt(0))
            {
                ll_row += (PBLong) new PBInt(1);

                // Each array is extended to ll_row, so the same index addresses one hit in all
                // five arrays. For example, the third stored row lands at index 3 in each array.
                la_request_id[la_request_id.Extend((int)ll_row)] = ll_request_id;
                la_order_no[la_order_no.Extend((int)ll_row)] = (PBInt)ll_order_no;
                la_udf_no[la_udf_no.Extend((int)ll_row)] = (PBInt)ll_udf_no;
                la_udf_type[la_udf_type.Extend((int)ll_row)] = ls_result_type;

                // For fields of type Y, a stored Y or N becomes Yes or No for the description. Any
                // other value passes through unchanged.
                if (ls_result_type == new PBString("Y"))
                {
                    if (ls_val == new PBString("Y"))
                    {
                        ls_val = new PBString("Yes");
                    }
                    else
                    {
                        if (ls_val == new PBString("N"))
                        {
                            ls_val = new PBString("No");
                        }
                    }
                }

                la_data_value[la_data_value.Extend((int)ll_row)] = ls_val;
            }
        }

        PBSQL.Close(PBSession.CurrentSession.rtthis, my_cursor);

        // The upper bound equals the number of stored hits. With no hits, the loop below does not
        // run.
        ll_upper = PBSystemFunctions.UpperBound(la_request_id);

        ll_row = (PBLong) new PBInt(0);
        while (ll_row < ll_upper)
        {
            ll_row = ll_row + (PBLong) new PBInt(1);

            i = (PBLong)la_request_id[ll_row];

            // select 

            IPBValue[] la_select_values = new IPBValue[6] { ls_code, ls_serv_code, ls_req_code, ls_func_code, ldt_departure_date, ls_refer_no };
            // The request id is bound into a singleton select, which fills the six variables
            // through la_select_values.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { "select finalised_ind,service_code,request_code,function_code,request_time,refer_no " +
    " from sr_requests " +
    " where request_id = ", " " }, new IPBValue[1] { i }), new DBOutputVarInfo[6] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[1] { i }, la_select_values, new PBDataType[6] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_code = (PBString)la_select_values[0];
            ls_serv_code = (PBString)la_select_values[1];
            ls_req_code = (PBString)la_select_values[2];
            ls_func_code = (PBString)la_select_values[3];
            ldt_departure_date = (PBDateTime)la_select_values[4];
            ls_refer_no = (PBString)la_select_values[5];

            ll_cnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;

            // Any non-zero SQLCode ends the whole method, including the case where a request has
            // no sr_requests row. Entries already appended stay in search_dets, and the remaining
            // hits are skipped.
            if (ll_cnt != (PBLong) new PBInt(0))
            {
                return;
            }

            // The request id is stored as text as the entry key.
            lst_data.key_id = PBSystemFunctions.String(i);
            lst_data.result_type = ls_result_code;
            lst_data.result_code = new PBString("request");

            if (ls_code == new PBString("Y"))
            {
                ls_req_code_text = new PBString("Yes");
            }
            else
            {
                ls_req_code_text = new PBString("No");
            }

            // The display name lookup uses the request's service, request and function codes
            // together with this hit's order number, field number and type.
            ls_udf_desc = c__f_rs_get_req_udf_name.f_rs_get_req_udf_name(i, ls_serv_code, ls_req_code, ls_func_code, (PBInt)la_order_no[ll_row], (PBInt)la_udf_no[ll_row], (PBString)la_udf_type[ll_row]);

            // The field name and value are joined and then encoded. For example, name "Colour" and
            // value "Yes" give "UDF Colour = Yes", and the encoded form of that text is stored.
            lst_data.description = c__f_encode_base64_string.f_encode_base64_string(new PBString("UDF ") + ls_udf_desc + new PBString(" = ") + (PBString)la_data_value[ll_row]);

            // The new entry goes one past the current upper bound. With an empty list, that is
            // index 1.
            ll_refno = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
            ll_refno += (PBLong) new PBInt(1);

            // lst_data is reused on every pass, so a clone is stored rather than the instance
            // itself.
            ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)ll_refno)] = PBSystemFunctions.PBClone(lst_data);
        }
    }
}
