/*
 * Runs a keyword search for a web-service caller. It checks the caller's login, then looks up the
 * caller's security group, data group, exclusion permission and default name type. It runs the
 * usp_SmartSearchCteSRF procedure with the keyword and data group and keeps the fetched rows that
 * pass the web-availability and exclusion filters. A second pass adds to each kept hit its
 * customer-notification flags, base64-encoded messages and help text, document-save flags and
 * whether the caller has read the help. All database work uses the application's shared sqlca
 * transaction, and its SQLCode drives both the fetch loop and the choice to fetch at all.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_admin : PBNonVisualObject
{
    /// <summary>
    /// Returns a c__keyword_result_list whose ws_status and ws_message are set only when login
    /// fails; after a successful login its keyword_result array holds one entry per accepted hit,
    /// and it may hold none.
    /// </summary>
    [PBFunction("ws_get_search_hits", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__keyword_result_list ws_get_search_hits( PBString user_id,  PBString password,  PBString keyword)
    {
        PBInt sql_code = PBInt.DefaultValue;
        PBLong count_no = PBLong.DefaultValue;
        PBLong ws_status = PBLong.DefaultValue;
        // ws_counter has two jobs: it first counts the accepted hits as they are appended, then it
        // serves as the 1-based index of the enrichment loop.
        PBLong ws_counter = PBLong.DefaultValue;
        PBLong l_pos = PBLong.DefaultValue;
        PBLong request_annual_allow_no = PBLong.DefaultValue;
        PBLong request_annual_allow_day = PBLong.DefaultValue;
        PBLong request_annual_allow_month = PBLong.DefaultValue;
        PBLong function_annual_allow_no = PBLong.DefaultValue;
        PBLong function_annual_allow_day = PBLong.DefaultValue;
        PBLong function_annual_allow_month = PBLong.DefaultValue;
        PBString s_keyword = PBString.DefaultValue;
        PBString s_responsible_code = PBString.DefaultValue;
        PBString s_security_group = PBString.DefaultValue;
        PBString s_data_group = PBString.DefaultValue;
        PBString s_service_code = PBString.DefaultValue;
        PBString s_request_code = PBString.DefaultValue;
        PBString s_function_code = PBString.DefaultValue;
        PBString s_service_name = PBString.DefaultValue;
        PBString s_request_name = PBString.DefaultValue;
        PBString s_function_name = PBString.DefaultValue;
        PBString s_service_web_ind = PBString.DefaultValue;
        PBString s_request_web_ind = PBString.DefaultValue;
        PBString s_function_web_ind = PBString.DefaultValue;
        PBString s_service_exclude = PBString.DefaultValue;
        PBString s_request_exclude = PBString.DefaultValue;
        PBString s_exclude_ind = PBString.DefaultValue;
        PBString s_default_name_type = PBString.DefaultValue;
        PBString s_request_need_func = PBString.DefaultValue;
        PBString s_request_priority = PBString.DefaultValue;
        PBString s_function_priority = PBString.DefaultValue;
        PBString s_service_auto_help = PBString.DefaultValue;
        PBString s_request_auto_help = PBString.DefaultValue;
        PBString s_function_auto_help = PBString.DefaultValue;
        PBString request_name_type = PBString.DefaultValue;
        PBString function_name_type = PBString.DefaultValue;
        PBString request_count_ind = PBString.DefaultValue;
        PBString function_count_ind = PBString.DefaultValue;
        PBString s_smart_search = PBString.DefaultValue;
        PBString service_code = PBString.DefaultValue;
        PBString request_code = PBString.DefaultValue;
        PBString function_code = PBString.DefaultValue;
        PBString request_name = PBString.DefaultValue;
        PBString function_name = PBString.DefaultValue;
        PBString email_notify_ind = PBString.DefaultValue;
        PBString sms_notify_ind = PBString.DefaultValue;
        PBString customer_notify = PBString.DefaultValue;
        PBString email_notify_message = PBString.DefaultValue;
        PBString email_notify_subject = PBString.DefaultValue;
        PBString email_notify_doc = PBString.DefaultValue;
        PBString sms_notify_message = PBString.DefaultValue;
        PBString help_text = PBString.DefaultValue;
        PBString doc_name = PBString.DefaultValue;
        PBString edms_autosave_attach = PBString.DefaultValue;
        PBString edms_link = PBString.DefaultValue;
        PBBoolean b_validated = PBBoolean.DefaultValue;
        PBBoolean b_exclude = PBBoolean.DefaultValue;
        PBDateTime request_on_date = PBDateTime.DefaultValue;
        PBDateTime function_on_date = PBDateTime.DefaultValue;
        // The result list is created before login is checked and is returned on every path, so the
        // caller always gets a list object.
        c__keyword_result_list keyword_list = (c__keyword_result_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__keyword_result_list));
        // A single details object is reused for every fetched row, and each accepted row is stored
        // as a PBClone of it, so filling in the next row does not change entries already stored.
        c__keyword_result_details keyword_details = (c__keyword_result_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__keyword_result_details));
        c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__st_rs_help_ret st_ret = (c__st_rs_help_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_help_ret));
        DBProc ds_1 = null;

        // f_check_login supplies the validated flag, a status code and a message; the message is
        // kept in s_smart_search and later decides whether the connection is stopped.
        login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login( user_id,  password));
        b_validated = login_result.validated;
        ws_status = login_result.ws_status;
        s_smart_search = login_result.ws_message;
        // On a failed login only the status and message are copied to the result and every lookup
        // is skipped, but control still reaches the disconnect check at the end.
        if ((bool)(b_validated == new PBBoolean(false)))
        {
            keyword_list.ws_status = ws_status;
            keyword_list.ws_message = s_smart_search;
        }
        else
        {
            // The runtime handle from the current web session is passed to the PBSQL calls that
            // follow.
            IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

            // security group and responsible code of the caller
            IPBValue[] user_values = new IPBValue[] { s_security_group, s_responsible_code };
            IPBValue[] user_keys = new IPBValue[] { user_id };
            // Both the column and the bound user_id are wrapped in upper, so the user match
            // ignores case.
            DBStatement user_select = new DBStatement(
                new DBStatement(new string[] { "select security_group,responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, user_keys),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
            PBSQL.Select(rtthis, user_select, new IPBValue[] { user_id }, user_values, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            // Select returns its outputs through user_values, read back by position: index 0 is
            // security_group and index 1 is responsible_code.
            s_security_group = (PBString)user_values[0];
            s_responsible_code = (PBString)user_values[1];

            // The data group is looked up only for a non-null, non-empty security group; otherwise
            // s_data_group keeps its initial value, and that value is what reaches the search
            // procedure.
            if (!(bool)(PBSystemFunctions.IsNull((PBAny)s_security_group) | s_security_group == new PBString("")))
            {
                IPBValue[] group_values = new IPBValue[] { s_data_group };
                IPBValue[] group_keys = new IPBValue[] { s_security_group };
                DBStatement group_select = new DBStatement(
                    new DBStatement(new string[] { "select wb_code     from sr_sys_funct_data    where security_group = ", "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' " }, group_keys),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                // security_group is the only bound value; the query fixes sys_code to SECURITY and
                // function_code to DATAGRP, and the wb_code it returns becomes the data group.
                PBSQL.Select(rtthis, group_select, new IPBValue[] { s_security_group }, group_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                s_data_group = (PBString)group_values[0];
            }

            // The TRAVELLER/MAINT/EXCLUDE permission of the caller's group becomes a Y/N flag, and
            // only Y switches on the service and request exclusion filters in the fetch loop.
            b_exclude = c__f_rs_chk_if_able.f_rs_chk_if_able( new PBString("TRAVELLER"),  new PBString("MAINT"),  new PBString("EXCLUDE"),  s_security_group);
            if ((bool)(b_exclude == new PBBoolean(true)))
            {
                s_exclude_ind = new PBString("Y");
            }
            else
            {
                s_exclude_ind = new PBString("N");
            }

            IPBValue[] parm_values = new IPBValue[] { s_default_name_type };
            DBStatement parm_select = new DBStatement(
                new DBStatement(new string[] { "select wb_ntype     from sr_parameters " }, null),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
            // sr_parameters is read with no where clause; wb_ntype becomes the fallback name type
            // for hits whose own request or function name type is empty.
            PBSQL.Select(rtthis, parm_select, null, parm_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            s_default_name_type = (PBString)parm_values[0];

            // s_keyword carries the caller's keyword into the procedure call and is later
            // overwritten by the keyword column of each fetched row.
            s_keyword = keyword;
            ds_1 = new DBProc("__DBVARPrefix_smartsearch",
                new string[] { "execute  usp_SmartSearchCteSRF (", ",", ")" },
                new IPBValue[] { s_keyword, s_data_group },
                c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Execute(rtthis, ds_1);
            sql_code = (PBInt)c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // Rows are fetched only when the procedure ran with SQLCode 0; otherwise no hits are
            // collected and the enrichment loop below does not run.
            if ((bool)(sql_code == new PBInt(0)))
            {
                // These 31 types must match row_values and the procedure's column order: index 0
                // is a Long, 1 to 11 are strings, 12 to 14 Longs, 15 a DateTime, 16 to 26 strings,
                // 27 to 29 Longs and 30 a DateTime.
                PBDataType[] row_types = new PBDataType[] {
                    PBDataType.Long,
                    PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                    PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                    PBDataType.Long, PBDataType.Long, PBDataType.Long,
                    PBDataType.DateTime,
                    PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                    PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                    PBDataType.Long, PBDataType.Long, PBDataType.Long,
                    PBDataType.DateTime };
                // The loop repeats until a fetch leaves SQLCode non-zero, which PowerBuilder sets
                // to 100 when no rows remain; continue jumps straight to that test, so a skipped
                // row just leads to the next fetch.
                do
                {
                    // The array is rebuilt on each pass from the current variables and read back
                    // by index after Fetch, so its order must match row_types.
                    IPBValue[] row_values = new IPBValue[] {
                        count_no, s_keyword, s_service_code, s_request_code, s_function_code,
                        s_service_name, s_request_name, s_function_name,
                        s_service_web_ind, s_request_web_ind, s_function_web_ind, s_service_exclude,
                        request_annual_allow_no, request_annual_allow_day, request_annual_allow_month, request_on_date,
                        s_request_exclude, s_request_need_func, s_request_priority, s_function_priority,
                        s_service_auto_help, s_request_auto_help, s_function_auto_help,
                        request_name_type, function_name_type, request_count_ind, function_count_ind,
                        function_annual_allow_no, function_annual_allow_day, function_annual_allow_month, function_on_date };
                    DBOutputVarInfo[] row_info = new DBOutputVarInfo[row_values.Length];
                    for (int col = 0; col < row_info.Length; col++)
                    {
                        row_info[col] = new DBOutputVarInfo(false);
                    }
                    // The casts below copy every position back into its variable even when the
                    // fetch found no row, which is why the SQLCode test follows.
                    PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ds_1, new DBStatement(row_info, DBFetchDirection.Next), row_types, row_values);
                    count_no = (PBLong)row_values[0];
                    s_keyword = (PBString)row_values[1];
                    s_service_code = (PBString)row_values[2];
                    s_request_code = (PBString)row_values[3];
                    s_function_code = (PBString)row_values[4];
                    s_service_name = (PBString)row_values[5];
                    s_request_name = (PBString)row_values[6];
                    s_function_name = (PBString)row_values[7];
                    s_service_web_ind = (PBString)row_values[8];
                    s_request_web_ind = (PBString)row_values[9];
                    s_function_web_ind = (PBString)row_values[10];
                    s_service_exclude = (PBString)row_values[11];
                    request_annual_allow_no = (PBLong)row_values[12];
                    request_annual_allow_day = (PBLong)row_values[13];
                    request_annual_allow_month = (PBLong)row_values[14];
                    request_on_date = (PBDateTime)row_values[15];
                    s_request_exclude = (PBString)row_values[16];
                    s_request_need_func = (PBString)row_values[17];
                    s_request_priority = (PBString)row_values[18];
                    s_function_priority = (PBString)row_values[19];
                    s_service_auto_help = (PBString)row_values[20];
                    s_request_auto_help = (PBString)row_values[21];
                    s_function_auto_help = (PBString)row_values[22];
                    request_name_type = (PBString)row_values[23];
                    function_name_type = (PBString)row_values[24];
                    request_count_ind = (PBString)row_values[25];
                    function_count_ind = (PBString)row_values[26];
                    function_annual_allow_no = (PBLong)row_values[27];
                    function_annual_allow_day = (PBLong)row_values[28];
                    function_annual_allow_month = (PBLong)row_values[29];
                    function_on_date = (PBDateTime)row_values[30];

                    // Only a successful fetch yields a hit; the values copied from the final
                    // failing fetch are never used.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
                    {
                        // Nulls become empty strings so the equality filters below compare against
                        // known values; the three auto-help flags and the two count indicators
                        // default to N instead.
                        if ((bool)PBSystemFunctions.IsNull((PBAny)s_service_code)) s_service_code = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)s_request_code)) s_request_code = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)s_function_code)) s_function_code = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)s_service_name)) s_service_name = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)s_request_name)) s_request_name = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)s_function_name)) s_function_name = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)s_service_web_ind)) s_service_web_ind = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)s_request_web_ind)) s_request_web_ind = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)s_function_web_ind)) s_function_web_ind = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)s_service_exclude)) s_service_exclude = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)s_request_exclude)) s_request_exclude = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)s_request_need_func)) s_request_need_func = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)s_request_priority)) s_request_priority = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)s_function_priority)) s_function_priority = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)s_service_auto_help)) s_service_auto_help = new PBString("N");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)s_request_auto_help)) s_request_auto_help = new PBString("N");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)s_function_auto_help)) s_function_auto_help = new PBString("N");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)request_name_type)) request_name_type = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)function_name_type)) function_name_type = new PBString("");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)request_count_ind)) request_count_ind = new PBString("N");
                        if ((bool)PBSystemFunctions.IsNull((PBAny)function_count_ind)) function_count_ind = new PBString("N");

                        // skip hits that are not available or excluded for this user
                        if ((bool)(s_service_code != new PBString("") & s_service_web_ind != new PBString("Y"))) continue;
                        if ((bool)(s_request_code != new PBString("") & s_request_web_ind != new PBString("Y"))) continue;
                        // Functions are looser: a present function code drops the row only when
                        // its web indicator is exactly N, so an empty indicator still passes.
                        if ((bool)(s_function_code != new PBString("") & s_function_web_ind == new PBString("N"))) continue;
                        // The service and request exclusion flags matter only when the caller's
                        // group holds the exclude permission, that is, when s_exclude_ind is Y.
                        if ((bool)(s_exclude_ind == new PBString("Y") & s_service_exclude == new PBString("Y"))) continue;
                        if ((bool)(s_exclude_ind == new PBString("Y") & s_request_exclude == new PBString("Y"))) continue;
                        // A request marked as needing a function is dropped when the row's
                        // function code trims to empty, as with a code of three spaces.
                        if ((bool)(s_request_need_func == new PBString("Y") & PBSystemFunctions.Trim(s_function_code) == new PBString(""))) continue;

                        // An empty name type falls back to the wb_ntype default read from
                        // sr_parameters.
                        if ((bool)(request_name_type == new PBString(""))) request_name_type = s_default_name_type;
                        if ((bool)(function_name_type == new PBString(""))) function_name_type = s_default_name_type;

                        // The web indicators and exclusion flags serve only as filters and are not
                        // copied into the result.
                        keyword_details.keyword = s_keyword;
                        keyword_details.service_code = s_service_code;
                        keyword_details.request_code = s_request_code;
                        keyword_details.function_code = s_function_code;
                        keyword_details.service_name = s_service_name;
                        keyword_details.request_name = s_request_name;
                        keyword_details.function_name = s_function_name;
                        keyword_details.request_need_func = s_request_need_func;
                        keyword_details.request_priority = s_request_priority;
                        keyword_details.function_priority = s_function_priority;
                        keyword_details.service_auto_help = s_service_auto_help;
                        keyword_details.request_auto_help = s_request_auto_help;
                        keyword_details.function_auto_help = s_function_auto_help;
                        keyword_details.request_name_type = request_name_type;
                        keyword_details.function_name_type = function_name_type;
                        keyword_details.request_count_ind = request_count_ind;
                        keyword_details.function_count_ind = function_count_ind;
                        keyword_details.request_annual_allow_no = request_annual_allow_no;
                        keyword_details.request_annual_allow_day = request_annual_allow_day;
                        keyword_details.request_annual_allow_month = request_annual_allow_month;
                        keyword_details.function_annual_allow_no = function_annual_allow_no;
                        keyword_details.function_annual_allow_day = function_annual_allow_day;
                        keyword_details.function_annual_allow_month = function_annual_allow_month;
                        keyword_details.request_on_date = request_on_date;
                        keyword_details.function_on_date = function_on_date;
                        // ws_counter counts accepted hits and is passed to Extend; the value
                        // Extend returns is the slot that receives a clone of keyword_details.
                        ws_counter++;
                        ((PBArray)keyword_list.keyword_result)[keyword_list.keyword_result.Extend((int)ws_counter)] = PBSystemFunctions.PBClone(keyword_details);
                    }
                } while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0));
            }

            // An empty result array has an upper bound of 0, so in that case the loop body never
            // runs.
            for (ws_counter = (PBLong)1; (bool)(ws_counter <= PBSystemFunctions.UpperBound((PBAny)keyword_list.keyword_result)); ws_counter += (PBLong)1)
            {
                // The fields set on hit below give each collected entry its notification, document
                // and help data.
                c__keyword_result_details hit = (c__keyword_result_details)((PBArray)keyword_list.keyword_result)[ws_counter];
                string[] notify_sql;
                string[] doc_sql;
                IPBValue[] code_values;

                service_code = hit.service_code;
                // A request code that is empty, a single space or ALL is treated as ALL for both
                // code and name, and the lookups below use this normalised code.
                if ((bool)(hit.request_code == new PBString("") | hit.request_code == new PBString("ALL") | hit.request_code == new PBString(" ")))
                {
                    request_code = new PBString("ALL");
                    request_name = new PBString("ALL");
                }
                else
                {
                    request_code = hit.request_code;
                    request_name = hit.request_name;
                }

                // These values are reset for each hit so nothing from the previous hit's lookups
                // carries into this one.
                email_notify_ind = new PBString("");
                sms_notify_ind = new PBString("");
                customer_notify = new PBString("N");
                email_notify_message = new PBString("");
                email_notify_subject = new PBString("");
                email_notify_doc = new PBString("");
                sms_notify_message = new PBString("");
                edms_autosave_attach = new PBString("");
                edms_link = new PBString("");

                // With no specific function, the queries bind only the service and request codes
                // and match function_code against a literal empty string; otherwise the function
                // code is bound as a third value. For example, request R1 with function ALL binds
                // (service, R1) and looks for function_code ''.
                if ((bool)(hit.function_code == new PBString("") | hit.function_code == new PBString("ALL") | hit.function_code == new PBString(" ")))
                {
                    function_code = new PBString("ALL");
                    function_name = new PBString("ALL");
                    code_values = new IPBValue[] { service_code, request_code };
                    notify_sql = new string[] {
                        "select oi_email_ind,oi_sms_ind,oi_email_msg,oi_email_subject,oi_email_doc,oi_sms_msg     from sr_notify_cust    where service_code = ",
                        "    and request_code = ",
                        "    and function_code = '' " };
                    doc_sql = new string[] {
                        "select rwb_attach_save,edms_srf_link     from sr_request_doc_save    where service_code = ",
                        "    and request_code = ",
                        "    and function_code = '' " };
                }
                else
                {
                    function_code = hit.function_code;
                    function_name = hit.function_name;
                    code_values = new IPBValue[] { service_code, request_code, function_code };
                    notify_sql = new string[] {
                        "select oi_email_ind,oi_sms_ind,oi_email_msg,oi_email_subject,oi_email_doc,oi_sms_msg     from sr_notify_cust    where service_code = ",
                        "    and request_code = ",
                        "    and function_code = ",
                        " " };
                    doc_sql = new string[] {
                        "select rwb_attach_save,edms_srf_link     from sr_request_doc_save    where service_code = ",
                        "    and request_code = ",
                        "    and function_code = ",
                        " " };
                }

                // The select on sr_notify_cust returns, by position, the email and SMS indicators,
                // the email message, subject and document, and the SMS text.
                IPBValue[] notify_values = new IPBValue[] { email_notify_ind, sms_notify_ind, email_notify_message, email_notify_subject, email_notify_doc, sms_notify_message };
                DBStatement notify_select = new DBStatement(
                    new DBStatement(notify_sql, code_values),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, notify_select, code_values, notify_values,
                    new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
                    c__traveller.GetCurrentApplication().sqlca);
                email_notify_ind = (PBString)notify_values[0];
                sms_notify_ind = (PBString)notify_values[1];
                email_notify_message = (PBString)notify_values[2];
                email_notify_subject = (PBString)notify_values[3];
                email_notify_doc = (PBString)notify_values[4];
                sms_notify_message = (PBString)notify_values[5];

                // The same code_values bind the sr_request_doc_save lookup, which returns the
                // attachment-save flag and the link.
                IPBValue[] doc_values = new IPBValue[] { edms_autosave_attach, edms_link };
                DBStatement doc_select = new DBStatement(
                    new DBStatement(doc_sql, code_values),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, doc_select, code_values, doc_values,
                    new PBDataType[] { PBDataType.String, PBDataType.String },
                    c__traveller.GetCurrentApplication().sqlca);
                edms_autosave_attach = (PBString)doc_values[0];
                edms_link = (PBString)doc_values[1];

                // A missing or empty indicator counts as N, and customer_notify becomes Y when
                // either the email or the SMS indicator is Y.
                if ((bool)(PBSystemFunctions.IsNull((PBAny)email_notify_ind) | email_notify_ind == new PBString("")))
                {
                    email_notify_ind = new PBString("N");
                }
                if ((bool)(PBSystemFunctions.IsNull((PBAny)sms_notify_ind) | sms_notify_ind == new PBString("")))
                {
                    sms_notify_ind = new PBString("N");
                }
                if ((bool)(email_notify_ind == new PBString("Y") | sms_notify_ind == new PBString("Y")))
                {
                    customer_notify = new PBString("Y");
                }
                else
                {
                    customer_notify = new PBString("N");
                }
                hit.customer_notify = customer_notify;
                // The message texts are stored base64-encoded through f_encode_base64_string,
                // while the flags stay plain.
                hit.email_notify_message = c__f_encode_base64_string.f_encode_base64_string(email_notify_message);
                hit.email_notify_subject = c__f_encode_base64_string.f_encode_base64_string(email_notify_subject);
                hit.email_notify_doc = c__f_encode_base64_string.f_encode_base64_string(email_notify_doc);
                hit.sms_notify_message = c__f_encode_base64_string.f_encode_base64_string(sms_notify_message);

                // An empty attachment-save flag becomes N. The link text itself is not returned,
                // only whether one exists: any non-empty edms_srf_link gives Y.
                if ((bool)(PBSystemFunctions.IsNull((PBAny)edms_autosave_attach) | edms_autosave_attach == new PBString("")))
                {
                    edms_autosave_attach = new PBString("N");
                }
                hit.edms_autosave_attach = edms_autosave_attach;
                if ((bool)(PBSystemFunctions.IsNull((PBAny)edms_link) | edms_link == new PBString("")))
                {
                    edms_link = new PBString("N");
                }
                else
                {
                    edms_link = new PBString("Y");
                }
                hit.edms_link = edms_link;

                // When both the request and function names are ALL, help comes from
                // f_rs_get_prov_help; otherwise it comes from f_rs_get_help_text. Either way the
                // service code and the normalised request and function codes are passed.
                if ((bool)(request_name == new PBString("ALL") & function_name == new PBString("ALL")))
                {
                    st_ret = PBSystemFunctions.PBClone(c__f_rs_get_prov_help.f_rs_get_prov_help( hit.service_code,  request_code,  function_code));
                }
                else
                {
                    st_ret = PBSystemFunctions.PBClone(c__f_rs_get_help_text.f_rs_get_help_text( hit.service_code,  request_code,  function_code));
                }
                help_text = st_ret.s_help_text;
                doc_name = st_ret.s_doc_name;
                // The help text is also returned base64-encoded.
                hit.help_text = c__f_encode_base64_string.f_encode_base64_string(help_text);

                // The read check runs only when help text exists; otherwise help_read_ind is not
                // set on the hit.
                count_no = (PBLong)0;
                if (!(bool)(PBSystemFunctions.IsNull((PBAny)help_text) | help_text == new PBString("")))
                {
                    // This counts sr_read_help rows for the caller's responsible code and the
                    // normalised service, request and function codes; a count of zero gives N and
                    // any other count gives Y.
                    IPBValue[] read_keys = new IPBValue[] { s_responsible_code, service_code, request_code, function_code };
                    IPBValue[] read_values = new IPBValue[] { count_no };
                    DBStatement read_select = new DBStatement(
                        new DBStatement(new string[] {
                            "select count (responsible_code)    from sr_read_help    where responsible_code = ",
                            "    and service_code = ",
                            "    and request_code = ",
                            "    and function_code = ",
                            " " }, read_keys),
                        new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, read_select, read_keys, read_values,
                        new PBDataType[] { PBDataType.Long },
                        c__traveller.GetCurrentApplication().sqlca);
                    count_no = (PBLong)read_values[0];
                    if ((bool)(count_no == (PBLong)0))
                    {
                        hit.help_read_ind = new PBString("N");
                    }
                    else
                    {
                        hit.help_read_ind = new PBString("Y");
                    }
                }
            }
        }

        // The connection is stopped unless the login message contains the text database, and this
        // check runs after a failed login as well.
        l_pos = PBSystemFunctions.Pos( s_smart_search,  new PBString("database"));
        if ((bool)(l_pos == (PBLong)0))
        {
            PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // The list created at the start is returned, holding hits, only a failure status, or
        // nothing.
        return keyword_list;
    }
}
