/*
 * Searches the stored user-defined field values of actions and appends one search result per
 * matching value row to ist_search_list.search_dets. The method builds a single WHERE clause from
 * istr_part1 and istr_search_string. It then reads every matching sr_act_udf row through a dynamic
 * cursor into five parallel arrays, and only after closing the cursor walks those arrays. For each
 * row it checks the action's assignment against ib_all_data, istr_data_group and ib_provider_ind,
 * looks up the request, and builds a base64-encoded description. The first failed lookup ends the
 * method, and entries already appended stay in place.
 */
using System;
using System.ComponentModel;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using Sys = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroup("nvo_search", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_search : PBNonVisualObject {
    /// <summary>
    /// Takes no arguments and returns nothing. Its inputs are the instance fields istr_part1,
    /// istr_search_string, ib_all_data, istr_data_group, istr_provider and ib_provider_ind, and its
    /// only output is entries appended to ist_search_list.search_dets.
    /// </summary>
    [PBFunction("of_get_act_udf_data", PBModifier.Public, PBFunctionType.Function)]
    public virtual void of_get_act_udf_data() {
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBLong l_act_id = PBLong.DefaultValue;
        PBLong l_id = PBLong.DefaultValue;
        PBLong ll_loop = PBLong.DefaultValue;
        PBLong ll_data_found = PBLong.DefaultValue;
        // la_act_id, la_order_no, la_udf_no, la_udf_type and la_data_value are parallel 1-based
        // arrays: index n of each holds one column of the n-th fetched row.
        PBUnboundedLongArray la_act_id = new PBUnboundedLongArray();
        PBLong ll_order_no = PBLong.DefaultValue;
        PBLong ll_udf_no = PBLong.DefaultValue;
        PBLong l_max = PBLong.DefaultValue;
        PBUnboundedIntArray la_order_no = new PBUnboundedIntArray();
        PBUnboundedIntArray la_udf_no = new PBUnboundedIntArray();
        PBString ls_ind = PBString.DefaultValue;
        PBString ls_desc = PBString.DefaultValue;
        PBString ls_final = PBString.DefaultValue;
        PBString ls_service = PBString.DefaultValue;
        PBString ls_request = PBString.DefaultValue;
        PBString ls_function = PBString.DefaultValue;
        PBString ls_udf_desc = PBString.DefaultValue;
        PBString ls_udf_type = PBString.DefaultValue;
        PBString ls_data_value = PBString.DefaultValue;
        PBString ls_assigned = PBString.DefaultValue;
        PBString ls_resp_code = PBString.DefaultValue;
        PBString ls_provider = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBString ls_search_string = PBString.DefaultValue;
        PBUnboundedStringArray la_udf_type = new PBUnboundedStringArray();
        PBUnboundedStringArray la_data_value = new PBUnboundedStringArray();
        PBString ls_yesno_value = PBString.DefaultValue;
        PBString ls_value = PBString.DefaultValue;
        PBDateTime ldt_assign = PBDateTime.DefaultValue;
        PBBoolean lb_date = PBBoolean.DefaultValue;
        PBBoolean lb_yesno = PBBoolean.DefaultValue;
        PBBoolean lb_like = PBBoolean.DefaultValue;
        // Both structures are created once and reused for every result; lst_search is cloned
        // before it is stored, so later iterations do not overwrite entries already in the list.
        c__st_rs_code_ret lst_ret = (c__st_rs_code_ret) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        c__search_details lst_search = (c__search_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        DBCursor my_cursor1 = null;
        // A date in istr_part1 is turned into dd-mmm-yyyy text so it can be prefix-matched against
        // data_value. lb_like is only ever set together with lb_date, so the date branch below
        // always adds its WHERE clause.
        lb_date = new PBBoolean(false);
        ls_search_string = istr_part1;
        if (Sys.IsDate(ls_search_string) == new PBBoolean(true)) {
            ls_search_string = Sys.String((PBAny) Sys.Date(ls_search_string), new PBString("dd-mmm-yyyy"));
            lb_date = new PBBoolean(true);
            lb_like = new PBBoolean(true);
        }
        // This is plain equality with the literal text, so only an istr_part1 of yes% or no%, in
        // any case, selects the Y/N search. For example, Yes% gives ls_yesno_value Y, while plain
        // Yes does not.
        if (Sys.Upper(ls_search_string) == new PBString("YES%")) {
            lb_yesno = new PBBoolean(true);
            ls_yesno_value = new PBString("Y");
        } else {
            if (Sys.Upper(ls_search_string) == new PBString("NO%")) {
                lb_yesno = new PBBoolean(true);
                ls_yesno_value = new PBString("N");
            }
        }
        // The free-text search turns every space into a wildcard and wraps the result in
        // wildcards. For example, blue car becomes %blue%car% and matches values containing both
        // words in that order.
        ls_value = istr_search_string;
        ls_value = c__f_global_replace.f_global_replace(ls_value, new PBString(" "), new PBString("%"));
        ls_value = new PBString("%") + ls_value + new PBString("%");
        ls_desc = new PBString("Task");
        // Only one WHERE clause is added. A date search wins over a yes/no search, which wins over
        // the free-text match, and every clause compares the upper-cased column, so matching
        // ignores case.
        ls_sql = new PBString("select distinct action_id, order_no, udf_no, udf_type, data_value ") + new PBString(" from sr_act_udf ");
        if (lb_date == new PBBoolean(true)) {
            if (lb_like == new PBBoolean(true)) {
                // The date text is upper-cased to match Upper(data_value) and given a trailing
                // wildcard, so stored values that begin with the formatted date match.
                ls_sql = ls_sql + new PBString(" where Upper(data_value) like '") + Sys.Upper(ls_search_string) + new PBString("%' ");
            }
        } else {
            if (lb_yesno == new PBBoolean(true)) {
                ls_sql = ls_sql + new PBString(" where Upper(data_value) = '") + Sys.Upper(ls_yesno_value) + new PBString("' ");
            } else {
                // Other non-date searches use a case-insensitive wildcard match on the
                // prepared ls_value, with quotes doubled. For example, O'Neil becomes O''NEIL.
                ls_sql = ls_sql + new PBString(" where Upper(data_value) like '") + Sys.Upper(of_escape_quotes(ls_value)) + new PBString("' ");
            }
        }
        // The statement is prepared into the application's sqlsa against sqlca, and the cursor is
        // opened on it; the Prepare has to run before OpenDynamically3.
        my_cursor1 = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
        PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);
        if (my_cursor1 == null) {
            my_cursor1 = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
        }
        PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, my_cursor1, new DBStatement("__DBVARPrefix_my_cursor"), null);
        // ll_sqlcode is primed to zero so the loop starts. The loop stops at the first fetch whose
        // SQLCode is nonzero, whether that is end of data or an error.
        ll_sqlcode = (PBLong)new PBInt(0);
        ll_loop = (PBLong)new PBInt(0);
        while (ll_sqlcode == (PBLong)new PBInt(0)) {
            // Fetch writes the five columns into this array in select-list order, which is why
            // they are copied back into the locals afterwards.
            IPBValue[] local_p37_1;
            (local_p37_1 = new IPBValue[5])[0] = l_id;
            local_p37_1[1] = ll_order_no;
            local_p37_1[2] = ll_udf_no;
            local_p37_1[3] = ls_udf_type;
            local_p37_1[4] = ls_data_value;
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, my_cursor1, new DBStatement((new DBOutputVarInfo[5]  {(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false))}), DBFetchDirection.Next), (new PBDataType[5]  {PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.String,PBDataType.String}), local_p37_1);
            l_id = (PBLong)local_p37_1[0];
            ll_order_no = (PBLong)local_p37_1[1];
            ll_udf_no = (PBLong)local_p37_1[2];
            ls_udf_type = (PBString)local_p37_1[3];
            ls_data_value = (PBString)local_p37_1[4];
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (ll_sqlcode == (PBLong)new PBInt(0)) {
                // ll_loop counts stored rows, and each array is extended to that index so the five
                // arrays stay aligned. After three rows, every array has upper bound 3.
                ll_loop = ll_loop + (PBLong)new PBInt(1);
                la_act_id[la_act_id.Extend((int) ll_loop)] = l_id;
                la_order_no[la_order_no.Extend((int) ll_loop)] = (PBInt) ll_order_no;
                la_udf_no[la_udf_no.Extend((int) ll_loop)] = (PBInt) ll_udf_no;
                la_udf_type[la_udf_type.Extend((int) ll_loop)] = ls_udf_type;
                // For udf type Y, a stored Y or N is shown as Yes or No; any other value passes
                // through unchanged.
                if (ls_udf_type == new PBString("Y")) {
                    if (ls_data_value == new PBString("Y")) {
                        ls_data_value = new PBString("Yes");
                    } else {
                        if (ls_data_value == new PBString("N")) {
                            ls_data_value = new PBString("No");
                        }
                    }
                }
                la_data_value[la_data_value.Extend((int) ll_loop)] = ls_data_value;
            }
        }
        // The cursor is closed before the second loop, which runs its own singleton selects on
        // sqlca.
        PBSQL.Close(PBSession.CurrentSession.rtthis, my_cursor1);
        // ll_data_found is zero when no row matched, so the loop below does not run and nothing is
        // appended.
        ll_data_found = Sys.UpperBound((PBAny) la_act_id);
        ll_loop = (PBLong)new PBInt(0);
        while (ll_loop < ll_data_found) {
            ll_loop = ll_loop + (PBLong)new PBInt(1);
            l_act_id = (PBLong)(la_act_id[ll_loop]);
            //* Does the Request belong to the specified Data Group and / or Provider               */
            if (ib_all_data == new PBBoolean(false) & istr_data_group != new PBString("")) {
                if (ib_provider_ind == new PBBoolean(true)) {
                    IPBValue[] local_p37_2;
                    (local_p37_2 = new IPBValue[5])[0] = ls_final;
                    local_p37_2[1] = ls_assigned;
                    local_p37_2[2] = ls_resp_code;
                    local_p37_2[3] = l_id;
                    local_p37_2[4] = ldt_assign;
                    // This variant joins sr_requests and sr_data_service, so a row comes back only
                    // when the request's service and request codes map to istr_data_group and its
                    // provider_no equals istr_provider.
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[4]  {"select sr_assigned_to.finalised_ind,sr_assigned_to.reason_assigned,sr_assigned_to.responsible_code,sr_assigned_to.request_id,sr_assigned_to.assign_time     from sr_assigned_to,sr_requests,sr_data_service    where ((sr_assigned_to.request_id = sr_requests.request_id and sr_requests.service_code = sr_data_service.service_code and sr_requests.request_code = sr_data_service.request_code)   and sr_data_service.data_group = ", "    and sr_requests.provider_no = ", "    and sr_assigned_to.action_id = ", ")"}, new IPBValue[3]  {istr_data_group,istr_provider,l_act_id}), (new DBOutputVarInfo[5]  {(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false))})), new IPBValue[3]  {istr_data_group,istr_provider,l_act_id}, local_p37_2, (new PBDataType[5]  {PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.DateTime}), c__traveller.GetCurrentApplication().sqlca);
                    ls_final = (PBString)local_p37_2[0];
                    ls_assigned = (PBString)local_p37_2[1];
                    ls_resp_code = (PBString)local_p37_2[2];
                    // l_id now holds the request id of the assignment, not the fetched action id,
                    // and is used below to look up sr_requests.
                    l_id = (PBLong)local_p37_2[3];
                    ldt_assign = (PBDateTime)local_p37_2[4];
                    ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                } else {
                    IPBValue[] local_p37_3;
                    (local_p37_3 = new IPBValue[5])[0] = ls_final;
                    local_p37_3[1] = ls_assigned;
                    local_p37_3[2] = ls_resp_code;
                    local_p37_3[3] = l_id;
                    local_p37_3[4] = ldt_assign;
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[3]  {"select sr_assigned_to.finalised_ind,sr_assigned_to.reason_assigned,sr_assigned_to.responsible_code,sr_assigned_to.request_id,sr_assigned_to.assign_time     from sr_assigned_to,sr_requests,sr_data_service    where ((sr_assigned_to.request_id = sr_requests.request_id and sr_requests.service_code = sr_data_service.service_code and sr_requests.request_code = sr_data_service.request_code)   and sr_data_service.data_group = ", "    and sr_assigned_to.action_id = ", ")"}, new IPBValue[2]  {istr_data_group,l_act_id}), (new DBOutputVarInfo[5]  {(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false))})), new IPBValue[2]  {istr_data_group,l_act_id}, local_p37_3, (new PBDataType[5]  {PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.DateTime}), c__traveller.GetCurrentApplication().sqlca);
                    ls_final = (PBString)local_p37_3[0];
                    ls_assigned = (PBString)local_p37_3[1];
                    ls_resp_code = (PBString)local_p37_3[2];
                    l_id = (PBLong)local_p37_3[3];
                    ldt_assign = (PBDateTime)local_p37_3[4];
                    ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                }
            } else {
                if (ib_provider_ind == new PBBoolean(true)) {
                    IPBValue[] local_p37_4;
                    (local_p37_4 = new IPBValue[5])[0] = ls_final;
                    local_p37_4[1] = ls_assigned;
                    local_p37_4[2] = ls_resp_code;
                    local_p37_4[3] = l_id;
                    local_p37_4[4] = ldt_assign;
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[3]  {"select sr_assigned_to.finalised_ind,sr_assigned_to.reason_assigned,sr_assigned_to.responsible_code,sr_assigned_to.request_id,sr_assigned_to.assign_time     from sr_assigned_to,sr_requests    where (sr_assigned_to.request_id = sr_requests.request_id    and sr_requests.provider_no = ", "    and sr_assigned_to.action_id = ", ")"}, new IPBValue[2]  {istr_provider,l_act_id}), (new DBOutputVarInfo[5]  {(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false))})), new IPBValue[2]  {istr_provider,l_act_id}, local_p37_4, (new PBDataType[5]  {PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.DateTime}), c__traveller.GetCurrentApplication().sqlca);
                    ls_final = (PBString)local_p37_4[0];
                    ls_assigned = (PBString)local_p37_4[1];
                    ls_resp_code = (PBString)local_p37_4[2];
                    l_id = (PBLong)local_p37_4[3];
                    ldt_assign = (PBDateTime)local_p37_4[4];
                    ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                } else {
                    IPBValue[] local_p37_5;
                    (local_p37_5 = new IPBValue[5])[0] = ls_final;
                    local_p37_5[1] = ls_assigned;
                    local_p37_5[2] = ls_resp_code;
                    local_p37_5[3] = l_id;
                    local_p37_5[4] = ldt_assign;
                    // With neither filter set, any sr_assigned_to row for the action satisfies
                    // this select.
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]  {"select finalised_ind,reason_assigned,responsible_code,request_id,assign_time     from sr_assigned_to    where action_id = ", " "}, new IPBValue[1]  {l_act_id}), (new DBOutputVarInfo[5]  {(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false))})), new IPBValue[1]  {l_act_id}, local_p37_5, (new PBDataType[5]  {PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.DateTime}), c__traveller.GetCurrentApplication().sqlca);
                    ls_final = (PBString)local_p37_5[0];
                    ls_assigned = (PBString)local_p37_5[1];
                    ls_resp_code = (PBString)local_p37_5[2];
                    l_id = (PBLong)local_p37_5[3];
                    ldt_assign = (PBDateTime)local_p37_5[4];
                    ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                }
            }
            // A nonzero SQLCode here ends the whole method rather than skipping this action, for
            // example when no assignment row matches the filters. Rows later in the arrays are
            // then never added.
            if (ll_sqlcode != (PBLong)new PBInt(0)) {
                return;
            }
            IPBValue[] local_p39_1;
            (local_p39_1 = new IPBValue[3])[0] = ls_service;
            local_p39_1[1] = ls_request;
            local_p39_1[2] = ls_function;
            // The service, request and function codes of the request are needed to look up the
            // override indicator of its function code below.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]  {"select service_code,request_code,function_code     from sr_requests    where request_id = ", " "}, new IPBValue[1]  {l_id}), (new DBOutputVarInfo[3]  {(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false)),(new DBOutputVarInfo(false))})), new IPBValue[1]  {l_id}, local_p39_1, (new PBDataType[3]  {PBDataType.String,PBDataType.String,PBDataType.String}), c__traveller.GetCurrentApplication().sqlca);
            ls_service = (PBString)local_p39_1[0];
            ls_request = (PBString)local_p39_1[1];
            ls_function = (PBString)local_p39_1[2];
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (ll_sqlcode != (PBLong)new PBInt(0)) {
                return;
            }
            // key_id holds the action id as text; result_type and result_code are fixed for every
            // entry this method adds.
            lst_search.key_id = Sys.String((PBAny) l_act_id);
            lst_search.result_type = ls_desc;
            lst_search.result_code = new PBString("action");
            // ls_ind is set from finalised_ind here, but it is overwritten below whenever a
            // function code is present.
            if (ls_final == new PBString("Y")) {
                ls_ind = new PBString("Yes");
            } else {
                ls_ind = new PBString("No");
            }
            // Code number 6 with the responsible code as key is passed to f_rs_get_code_desc, and
            // the returned text is held in ls_provider.
            lst_ret.s_code_no = new PBInt(6);
            lst_ret.s_key1 = ls_resp_code;
            ls_provider = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_ret);
            // The function code is kept only when sr_request_fncts returns an oride_ind for it
            // that is not null, empty or N; otherwise it is cleared.
            if (Sys.IsNull((PBAny) ls_function) | ls_function == new PBString("")) {
                ls_function = new PBString("");
            } else {
                ls_ind = new PBString("N");
                IPBValue[] local_p39_2;
                (local_p39_2 = new IPBValue[1])[0] = ls_ind;
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[4]  {"select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[3]  {ls_service,ls_request,ls_function}), (new DBOutputVarInfo[1]  {(new DBOutputVarInfo(false))})), new IPBValue[3]  {ls_service,ls_request,ls_function}, local_p39_2, (new PBDataType[1]  {PBDataType.String}), c__traveller.GetCurrentApplication().sqlca);
                ls_ind = (PBString)local_p39_2[0];
                if (Sys.IsNull((PBAny) ls_ind) | ls_ind == new PBString("") | ls_ind == new PBString("N")) {
                    ls_function = new PBString("");
                }
            }
            // The order number, udf number and type stored at index ll_loop are passed to
            // f_rs_get_act_udf_data to get the field description, and the same index picks the
            // display value.
            ls_udf_desc = c__f_rs_get_act_udf_data.f_rs_get_act_udf_data(l_act_id, (PBInt) la_order_no[ll_loop], (PBInt) la_udf_no[ll_loop], (PBString) la_udf_type[ll_loop]);
            // Before encoding, a field described as Colour with value Yes gives the text UDF
            // Colour = Yes.
            lst_search.description = c__f_encode_base64_string.f_encode_base64_string(new PBString("UDF ") + ls_udf_desc + new PBString(" = ") + (PBString) la_data_value[ll_loop]);
            // l_max is the current upper bound plus one, so each result goes after the existing
            // entries. An empty list gets its first entry at index 1.
            l_max = Sys.UpperBound((PBAny) ist_search_list.search_dets);
            l_max++;
            ist_search_list.search_dets[ist_search_list.search_dets.Extend((int) l_max)] = Sys.PBClone(lst_search);
        }
    }
}
