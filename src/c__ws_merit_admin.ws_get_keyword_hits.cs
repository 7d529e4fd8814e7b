
public partial class c__ws_merit_admin : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Exposes ws_get_keyword_hits as a PowerBuilder function. It checks the caller's credentials,
    /// then returns the keyword matches that the caller's data group may see. Each match is
    /// enriched with notification settings, document-save flags and a due-date text. When the login
    /// fails, the returned list carries only the login status and message.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_get_keyword_hits", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__keyword_result_list ws_get_keyword_hits(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString keyword)
    {
        // l_ws_status and ls_msg below come from the login check. They are copied into the result
        // only when validation fails.
        Sybase.PowerBuilder.PBLong l_ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
        // l_count first counts the rows accepted in the fetch loop, where it is also the position
        // given to each new entry. It is then reset to 1 and reused as the index of the second
        // pass over those entries.
        Sybase.PowerBuilder.PBLong l_count = Sybase.PowerBuilder.PBLong.DefaultValue;
        // ll_pos holds the position of "database" in the login message. Zero means the word is
        // absent, which triggers the stop of sqlca at the end.
        Sybase.PowerBuilder.PBLong ll_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
        // The request allowance number, day and month come from r.allow_no, r.allow_day and
        // r.allow_mth and pass unchanged into the result entry. The ll_fun_ trio below does the
        // same for f.allow_no, f.allow_day and f.allow_mth.
        Sybase.PowerBuilder.PBLong ll_req_allow_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_req_allow_day = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_req_allow_mth = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_fun_allow_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_fun_allow_day = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_fun_allow_mth = Sybase.PowerBuilder.PBLong.DefaultValue;
        // l_count_comp is rebuilt for each entry as a count from 0 to 2. It gains one for any "Y"
        // among the oi email and SMS indicators, and one for any "Y" among the oc indicators.
        Sybase.PowerBuilder.PBLong l_count_comp = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString l_keyword = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_service_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_request_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_function_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_serv_act_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_req_act_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_fun_act_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_request_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_function_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_need_func = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_priority_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_priority_fn_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_service_regular = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_req_automatic_help = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_fun_automatic_help = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_msg = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_security_group = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_data_group = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_req_count_only = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_fun_count_only = Sybase.PowerBuilder.PBString.DefaultValue;
        // ls_ind is "Y" when the exclude check for the caller's security group returns true. With
        // "Y", requests and functions flagged count-only are dropped from the results.
        Sybase.PowerBuilder.PBString ls_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_name_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_req_name_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_fun_name_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_count_ind_fn = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_count_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_email_notify = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sms_notify = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_customer_notify = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_attachment = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_edms_link = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_email_notify_message = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_email_notify_subject = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_email_notify_doc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sms_notify_message = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_edit_cust_notify_c = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_edit_sms_notify_c = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_name_type_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_email_subject = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_email_msg = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_email_doc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sms_msg = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_request_name_type_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_function_name_type_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_request_note = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_function_note = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_oc_email_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_oc_sms_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        // validated chooses between the error-only result and the full search. exclude receives
        // the boolean from f_rs_chk_if_able.
        Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        Sybase.PowerBuilder.PBBoolean exclude = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        // The two on_date values are copied straight into the result entry, with no null handling.
        Sybase.PowerBuilder.PBDateTime ldt_req_on_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.PBDateTime ldt_fun_on_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        // ldt_time_check is taken once, before the search, so every call to f_rs_book_date in the
        // second pass receives the same moment.
        Sybase.PowerBuilder.PBDateTime ldt_time_check = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        // ldt_complete_date holds the date returned by f_rs_book_date for the entry currently
        // being completed.
        Sybase.PowerBuilder.PBDateTime ldt_complete_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        // k_result is the object returned. Its keyword_result array is filled in the fetch loop
        // and then completed in place by the second pass.
        c__keyword_result_list k_result = (c__keyword_result_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__keyword_result_list));
        // l_detail is one scratch object reused for every accepted row. Each accepted row
        // overwrites its fields, and a clone of it is stored in the result array.
        c__keyword_result_details l_detail = (c__keyword_result_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__keyword_result_details));
        // s_book_dt receives a clone of f_rs_book_date's result for each entry. Only its s_book_dt
        // field is read.
        c__st_rs_book_dt s_book_dt = (c__st_rs_book_dt)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_book_dt));
        c__login_result l_login = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        Sybase.PowerBuilder.PBTransaction l_trans = null;
        // ds_req_fun is the keyword cursor. It is created, opened, fetched and closed entirely
        // inside the validated branch.
        Sybase.PowerBuilder.DB.DBCursor ds_req_fun = null;
        // The login result is cloned, and its validated flag, status and message are copied out.
        // Nothing below runs a database statement unless validated is true.
        l_login = (c__login_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        validated = l_login.validated;
        l_ws_status = l_login.ws_status;
        ls_msg = l_login.ws_message;
        {
            // _ptr is the host-variable array shared by every embedded statement. Values are
            // placed in it before each Select or Fetch and read back by position afterwards, so
            // the element order of each _ptr must match the column order of its statement.
            Sybase.PowerBuilder.IPBValue[] _ptr;
            // On failed validation the result holds only status and message, and keyword_result is
            // left as created.
            if ((bool)(validated == new Sybase.PowerBuilder.PBBoolean(false)))
{
k_result.ws_status = l_ws_status;
k_result.ws_message = ls_msg;
}
else
{
// A second transaction object is built from four connection properties of the application's sqlca:
// DBMS, Database, ServerName and DBParm. Only the two name-type description lookups inside the
// fetch loop run on it; every other statement uses sqlca.
l_trans = (Sybase.PowerBuilder.PBTransaction)base.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
l_trans.DBMS = global::c__traveller.GetCurrentApplication().sqlca.DBMS;
l_trans.Database = global::c__traveller.GetCurrentApplication().sqlca.Database;
l_trans.ServerName = global::c__traveller.GetCurrentApplication().sqlca.ServerName;
l_trans.DBParm = global::c__traveller.GetCurrentApplication().sqlca.DBParm;
// Start connects l_trans here. The matching Stop comes at the end of this validated branch.
Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_trans, global::c__traveller.GetCurrentApplication().FreeDBLibraries);
// Today combined with Now gives the current date and time as one DateTime value.
ldt_time_check = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today(), Sybase.PowerBuilder.PBSystemFunctions.Now());
_ptr = new Sybase.PowerBuilder.IPBValue[]{
ls_security_group, 
ls_responsible_code};
// The user id is matched case-insensitively by upper-casing both sides. The security group found
// here drives both the data-group lookup and the exclude check.
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
"select security_group,responsible_code     from sr_responsible    where upper (user_id)= upper (", 
")"}, new Sybase.PowerBuilder.IPBValue[]{
user_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{
user_id}, _ptr, new Sybase.PowerBuilder.PBDataType[]{
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String}, global::c__traveller.GetCurrentApplication().sqlca);
// Values are read back from _ptr by index: 0 is the security group and 1 is the responsible code.
ls_security_group = (Sybase.PowerBuilder.PBString)_ptr[0];
ls_responsible_code = (Sybase.PowerBuilder.PBString)_ptr[1];
// The data group is looked up only when a security group was found and is not empty. Otherwise
// ls_data_group keeps its default value and is still bound into the cursor's data_group filter.
if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_security_group) | ls_security_group == new Sybase.PowerBuilder.PBString("")))
{
_ptr = new Sybase.PowerBuilder.IPBValue[]{
ls_data_group};
// The data group is the wb_code of the row for this security group whose sys_code is SECURITY and
// whose function_code is DATAGRP.
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
"select wb_code     from sr_sys_funct_data    where security_group = ", 
"    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' "}, new Sybase.PowerBuilder.IPBValue[]{
ls_security_group}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{
ls_security_group}, _ptr, new Sybase.PowerBuilder.PBDataType[]{
Sybase.PowerBuilder.PBDataType.String}, global::c__traveller.GetCurrentApplication().sqlca);
// ls_data_group becomes the second bind value of the keyword cursor, so it limits which keyword
// rows can be returned.
ls_data_group = (Sybase.PowerBuilder.PBString)_ptr[0];
}
// f_rs_chk_if_able is asked about the TRAVELLER, MAINT, EXCLUDE entry for the caller's security
// group. Its boolean becomes the Y or N in ls_ind, which the count-only filters in the fetch loop
// use.
exclude = c__f_rs_chk_if_able.f_rs_chk_if_able(new Sybase.PowerBuilder.PBString("TRAVELLER"), new Sybase.PowerBuilder.PBString("MAINT"), new Sybase.PowerBuilder.PBString("EXCLUDE"), ls_security_group);
if ((bool)(exclude == new Sybase.PowerBuilder.PBBoolean(true)))
{
ls_ind = new Sybase.PowerBuilder.PBString("Y");
}
else
{
ls_ind = new Sybase.PowerBuilder.PBString("N");
}
_ptr = new Sybase.PowerBuilder.IPBValue[]{
ls_name_type};
// sr_parameters is read with no WHERE clause. Its wb_ntype is the fallback name type for any
// request or function whose own name type is empty.
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
"select wb_ntype     from sr_parameters "}, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), null, _ptr, new Sybase.PowerBuilder.PBDataType[]{
Sybase.PowerBuilder.PBDataType.String}, global::c__traveller.GetCurrentApplication().sqlca);
// ls_name_type and ls_name_type_desc are read once and stay fixed for the whole fetch loop.
ls_name_type = (Sybase.PowerBuilder.PBString)_ptr[0];
_ptr = new Sybase.PowerBuilder.IPBValue[]{
ls_name_type_desc};
// The description of the fallback name type is fetched once here and reused for every row that
// falls back to it.
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
"select type_desc     from sr_name_type    where name_type = ", 
" "}, new Sybase.PowerBuilder.IPBValue[]{
ls_name_type}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{
ls_name_type}, _ptr, new Sybase.PowerBuilder.PBDataType[]{
Sybase.PowerBuilder.PBDataType.String}, global::c__traveller.GetCurrentApplication().sqlca);
ls_name_type_desc = (Sybase.PowerBuilder.PBString)_ptr[0];
// The caller's keyword is copied into l_keyword because that variable is both the cursor's bind
// value and the first fetch target, so the keyword parameter itself is never overwritten.
l_keyword = keyword;
// The cursor starts from sr_keywords and left-joins the service, request, function and
// data-service rows by their codes. The equality test on d.data_group rejects keyword rows with no
// matching data-service row, since their data_group is null. Rows come back ordered by keyword.
// The 32 selected columns must stay in the same order as the 32 fetch targets and type entries
// below.
ds_req_fun = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[]{
"SELECT k.key_word,k.service_code,k.request_code,k.function_code,s.service_name,r.request_name,f.function_name,s.active_ind as serv_act_ind,   r.active_ind as req_act_ind,f.active_ind as fun_act_ind,r.count_only as req_cnt_ind,r.allow_no,r.allow_day,r.allow_mth,r.on_date,   f.count_only as fun_count_ind,r.need_function,   r.priority_code,r.request_note,f.function_note,f.priority_code,s.service_regular,r.auto_help_ind,f.auto_help_ind,r.name_type,f.name_type,r.count_ind,f.count_ind,   f.allow_no,f.allow_day,f.allow_mth,f.on_date    FROM sr_keywords k left outer join sr_service_types s on k.service_code = s.service_code    left outer join sr_request_types r on k.service_code = r.service_code and k.request_code = r.request_code    left outer join sr_request_fncts f on k.service_code = f.service_code and k.request_code = f.request_code and k.function_code = f.function_code    left outer join sr_data_service d on k.service_code = d.service_code and k.request_code = d.request_code    WHERE (k.key_word = ", 
")and d.data_group = ", 
"    ORDER BY k.key_word ASC "}, new Sybase.PowerBuilder.IPBValue[]{
l_keyword, 
ls_data_group}, global::c__traveller.GetCurrentApplication().sqlca);
// The do-while body runs at least once. A fetch that finds no row leaves SQLCode non-zero, so
// nothing is appended and the loop ends.
Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ds_req_fun);
do
{
// Position in this array pairs each fetched column with its variable. For example, index 14 is
// r.on_date into ldt_req_on_date and index 31 is f.on_date into ldt_fun_on_date.
_ptr = new Sybase.PowerBuilder.IPBValue[]{
l_keyword, 
l_service_code, 
l_request_code, 
l_function_code, 
l_service_name, 
l_request_name, 
l_function_name, 
l_serv_act_ind, 
l_req_act_ind, 
l_fun_act_ind, 
ls_req_count_only, 
ll_req_allow_no, 
ll_req_allow_day, 
ll_req_allow_mth, 
ldt_req_on_date, 
ls_fun_count_only, 
ls_need_func, 
ls_priority_code, 
ls_request_note, 
ls_function_note, 
ls_priority_fn_code, 
ls_service_regular, 
ls_req_automatic_help, 
ls_fun_automatic_help, 
ls_req_name_type, 
ls_fun_name_type, 
ls_count_ind, 
ls_count_ind_fn, 
ll_fun_allow_no, 
ll_fun_allow_day, 
ll_fun_allow_mth, 
ldt_fun_on_date};
// The type list gives the type of each of the 32 targets in the same order. It runs: eleven
// strings; three longs and a DateTime for the request allowances; thirteen strings; then three
// longs and a DateTime for the function allowances.
Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ds_req_fun, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.Long, 
Sybase.PowerBuilder.PBDataType.Long, 
Sybase.PowerBuilder.PBDataType.Long, 
Sybase.PowerBuilder.PBDataType.DateTime, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.Long, 
Sybase.PowerBuilder.PBDataType.Long, 
Sybase.PowerBuilder.PBDataType.Long, 
Sybase.PowerBuilder.PBDataType.DateTime}, _ptr);
// l_keyword now holds the key_word of the fetched row, and that value is what goes into the result
// entry.
l_keyword = (Sybase.PowerBuilder.PBString)_ptr[0];
l_service_code = (Sybase.PowerBuilder.PBString)_ptr[1];
l_request_code = (Sybase.PowerBuilder.PBString)_ptr[2];
l_function_code = (Sybase.PowerBuilder.PBString)_ptr[3];
l_service_name = (Sybase.PowerBuilder.PBString)_ptr[4];
l_request_name = (Sybase.PowerBuilder.PBString)_ptr[5];
l_function_name = (Sybase.PowerBuilder.PBString)_ptr[6];
l_serv_act_ind = (Sybase.PowerBuilder.PBString)_ptr[7];
l_req_act_ind = (Sybase.PowerBuilder.PBString)_ptr[8];
l_fun_act_ind = (Sybase.PowerBuilder.PBString)_ptr[9];
ls_req_count_only = (Sybase.PowerBuilder.PBString)_ptr[10];
ll_req_allow_no = (Sybase.PowerBuilder.PBLong)_ptr[11];
ll_req_allow_day = (Sybase.PowerBuilder.PBLong)_ptr[12];
ll_req_allow_mth = (Sybase.PowerBuilder.PBLong)_ptr[13];
ldt_req_on_date = (Sybase.PowerBuilder.PBDateTime)_ptr[14];
ls_fun_count_only = (Sybase.PowerBuilder.PBString)_ptr[15];
ls_need_func = (Sybase.PowerBuilder.PBString)_ptr[16];
ls_priority_code = (Sybase.PowerBuilder.PBString)_ptr[17];
ls_request_note = (Sybase.PowerBuilder.PBString)_ptr[18];
ls_function_note = (Sybase.PowerBuilder.PBString)_ptr[19];
ls_priority_fn_code = (Sybase.PowerBuilder.PBString)_ptr[20];
ls_service_regular = (Sybase.PowerBuilder.PBString)_ptr[21];
ls_req_automatic_help = (Sybase.PowerBuilder.PBString)_ptr[22];
ls_fun_automatic_help = (Sybase.PowerBuilder.PBString)_ptr[23];
ls_req_name_type = (Sybase.PowerBuilder.PBString)_ptr[24];
ls_fun_name_type = (Sybase.PowerBuilder.PBString)_ptr[25];
ls_count_ind = (Sybase.PowerBuilder.PBString)_ptr[26];
ls_count_ind_fn = (Sybase.PowerBuilder.PBString)_ptr[27];
ll_fun_allow_no = (Sybase.PowerBuilder.PBLong)_ptr[28];
ll_fun_allow_day = (Sybase.PowerBuilder.PBLong)_ptr[29];
ll_fun_allow_mth = (Sybase.PowerBuilder.PBLong)_ptr[30];
ldt_fun_on_date = (Sybase.PowerBuilder.PBDateTime)_ptr[31];
// Only a successful fetch, with SQLCode 0, is processed. The same test ends the loop.
if ((bool)(global::c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
{
// Left joins leave columns null when no service, request or function row matched, so the string
// columns are normalised here. Codes, names, active flags, count-only flags, need-function and
// priorities become empty strings.
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_service_code))
{
l_service_code = new Sybase.PowerBuilder.PBString("");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_request_code))
{
l_request_code = new Sybase.PowerBuilder.PBString("");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_function_code))
{
l_function_code = new Sybase.PowerBuilder.PBString("");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_service_name))
{
l_service_name = new Sybase.PowerBuilder.PBString("");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_request_name))
{
l_request_name = new Sybase.PowerBuilder.PBString("");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_function_name))
{
l_function_name = new Sybase.PowerBuilder.PBString("");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_serv_act_ind))
{
l_serv_act_ind = new Sybase.PowerBuilder.PBString("");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_req_act_ind))
{
l_req_act_ind = new Sybase.PowerBuilder.PBString("");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_fun_act_ind))
{
l_fun_act_ind = new Sybase.PowerBuilder.PBString("");
}
// Count-only flags become empty when null, so even with ls_ind "Y" a null flag does not drop the
// row.
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_req_count_only))
{
ls_req_count_only = new Sybase.PowerBuilder.PBString("");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_fun_count_only))
{
ls_fun_count_only = new Sybase.PowerBuilder.PBString("");
}
// An empty need-function flag never triggers the need-function test further down.
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_need_func))
{
ls_need_func = new Sybase.PowerBuilder.PBString("");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_priority_code))
{
ls_priority_code = new Sybase.PowerBuilder.PBString("");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_priority_fn_code))
{
ls_priority_fn_code = new Sybase.PowerBuilder.PBString("");
}
// Unlike the codes and names above, the service-regular, auto-help and count indicators default to
// "N". The entry therefore never carries an empty value for them.
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_service_regular))
{
ls_service_regular = new Sybase.PowerBuilder.PBString("N");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_req_automatic_help))
{
ls_req_automatic_help = new Sybase.PowerBuilder.PBString("N");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_fun_automatic_help))
{
ls_fun_automatic_help = new Sybase.PowerBuilder.PBString("N");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_req_name_type))
{
ls_req_name_type = new Sybase.PowerBuilder.PBString("");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_fun_name_type))
{
ls_fun_name_type = new Sybase.PowerBuilder.PBString("");
}
// The count indicators are returned as request_count_ind and function_count_ind.
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_count_ind))
{
ls_count_ind = new Sybase.PowerBuilder.PBString("N");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_count_ind_fn))
{
ls_count_ind_fn = new Sybase.PowerBuilder.PBString("N");
}
// Six nested tests each drop the row when true. First, a row naming a service whose active flag is
// anything but "Y" is skipped, including an empty flag left from a null. A row with an empty
// service code passes this test whatever its flag.
if ((bool)!(l_service_code != new Sybase.PowerBuilder.PBString("") & l_serv_act_ind != new Sybase.PowerBuilder.PBString("Y")))
{
// The same rule applies to the request: a non-empty request code needs a request active flag of
// exactly "Y".
if ((bool)!(l_request_code != new Sybase.PowerBuilder.PBString("") & l_req_act_ind != new Sybase.PowerBuilder.PBString("Y")))
{
// The function test differs: only an active flag of exactly "N" drops the row, so a function whose
// flag was null, and is now empty, is kept.
if ((bool)!(l_function_code != new Sybase.PowerBuilder.PBString("") & l_fun_act_ind == new Sybase.PowerBuilder.PBString("N")))
{
// When ls_ind is "Y", requests marked count-only are dropped. When ls_ind is "N", this test and
// the next never drop a row.
if ((bool)!(ls_ind == new Sybase.PowerBuilder.PBString("Y") & ls_req_count_only == new Sybase.PowerBuilder.PBString("Y")))
{
// The same exclusion is applied to functions marked count-only.
if ((bool)!(ls_ind == new Sybase.PowerBuilder.PBString("Y") & ls_fun_count_only == new Sybase.PowerBuilder.PBString("Y")))
{
// A request that needs a function is dropped when the row's function code is empty after trimming.
// For example, need_function "Y" with function code " " is skipped.
if ((bool)!(ls_need_func == new Sybase.PowerBuilder.PBString("Y") & Sybase.PowerBuilder.PBSystemFunctions.Trim(l_function_code) == new Sybase.PowerBuilder.PBString("")))
{
// An empty request name type falls back to the system-wide type and its description read before
// the loop. Otherwise the description is looked up for the request's own type.
if ((bool)(ls_req_name_type == new Sybase.PowerBuilder.PBString("")))
{
ls_req_name_type = ls_name_type;
ls_request_name_type_desc = ls_name_type_desc;
}
else
{
_ptr = new Sybase.PowerBuilder.IPBValue[]{
ls_request_name_type_desc};
// This lookup, like the one for the function name type, runs on l_trans rather than sqlca.
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
"select type_desc     from sr_name_type    where name_type = ", 
" "}, new Sybase.PowerBuilder.IPBValue[]{
ls_req_name_type}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{
ls_req_name_type}, _ptr, new Sybase.PowerBuilder.PBDataType[]{
Sybase.PowerBuilder.PBDataType.String}, l_trans);
ls_request_name_type_desc = (Sybase.PowerBuilder.PBString)_ptr[0];
}
// The function name type follows the same fallback rule as the request name type.
if ((bool)(ls_fun_name_type == new Sybase.PowerBuilder.PBString("")))
{
ls_fun_name_type = ls_name_type;
ls_function_name_type_desc = ls_name_type_desc;
}
else
{
_ptr = new Sybase.PowerBuilder.IPBValue[]{
ls_function_name_type_desc};
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
"select type_desc     from sr_name_type    where name_type = ", 
" "}, new Sybase.PowerBuilder.IPBValue[]{
ls_fun_name_type}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{
ls_fun_name_type}, _ptr, new Sybase.PowerBuilder.PBDataType[]{
Sybase.PowerBuilder.PBDataType.String}, l_trans);
ls_function_name_type_desc = (Sybase.PowerBuilder.PBString)_ptr[0];
}
// Every field of the scratch detail object is assigned here for each accepted row, so no value
// from an earlier row survives into this one. Notification, completion and document-save fields
// are left for the second pass.
l_detail.keyword = l_keyword;
l_detail.service_code = l_service_code;
l_detail.request_code = l_request_code;
l_detail.function_code = l_function_code;
l_detail.service_name = l_service_name;
l_detail.request_name = l_request_name;
l_detail.function_name = l_function_name;
l_detail.request_need_func = ls_need_func;
l_detail.request_priority = ls_priority_code;
l_detail.function_priority = ls_priority_fn_code;
l_detail.service_auto_help = ls_service_regular;
l_detail.request_auto_help = ls_req_automatic_help;
l_detail.function_auto_help = ls_fun_automatic_help;
l_detail.request_name_type = ls_req_name_type;
l_detail.function_name_type = ls_fun_name_type;
l_detail.request_count_ind = ls_count_ind;
l_detail.function_count_ind = ls_count_ind_fn;
// The allowance, on-date and note values, like the keyword, are the fetched fields that get no
// default when null.
l_detail.request_annual_allow_no = ll_req_allow_no;
l_detail.request_annual_allow_day = ll_req_allow_day;
l_detail.request_annual_allow_month = ll_req_allow_mth;
l_detail.function_annual_allow_no = ll_fun_allow_no;
l_detail.function_annual_allow_day = ll_fun_allow_day;
l_detail.function_annual_allow_month = ll_fun_allow_mth;
l_detail.request_on_date = ldt_req_on_date;
l_detail.function_on_date = ldt_fun_on_date;
// Each name type description comes either from the fallback pair read before the loop or from the
// per-row lookups above.
l_detail.request_name_type_desc = ls_request_name_type_desc;
l_detail.function_name_type_desc = ls_function_name_type_desc;
// The request and function notes are stored in the red_text fields.
l_detail.request_red_text = ls_request_note;
l_detail.function_red_text = ls_function_note;
// l_count rises only for accepted rows and is passed as the position for the new entry, so
// positions run 1, 2, 3 with no gaps.
l_count += (Sybase.PowerBuilder.PBLong)1;
((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[k_result.keyword_result.Extend((int)l_count)] = (c__keyword_result_details)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)l_detail);
}
}
}
}
}
}
}
}
while ((bool)(global::c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)));
// The cursor is closed after the loop. From here on, only the stored entries are used.
Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ds_req_fun);
// In the second pass, each stored entry from 1 to the array's upper bound gets notification and
// document settings and a due date. With no stored entries the loop body does not run.
l_count = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
for ( ; (bool)(l_count <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)k_result.keyword_result)); l_count += (Sybase.PowerBuilder.PBLong)1)
{
// The entry's service code is used by every lookup and by f_rs_book_date for this entry.
ls_service_code = ((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[l_count]).service_code;
// A request code that is empty, "ALL" or a single space is treated as "ALL" for both code and
// name. The empty case also covers rows whose request code was null and was normalised in the
// first loop.
if ((bool)(((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[l_count]).request_code == new Sybase.PowerBuilder.PBString("") | ((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[l_count]).request_code == new Sybase.PowerBuilder.PBString("ALL") | ((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[l_count]).request_code == new Sybase.PowerBuilder.PBString(" ")))
{
ls_request_code = new Sybase.PowerBuilder.PBString("ALL");
ls_request_name = new Sybase.PowerBuilder.PBString("ALL");
}
else
{
ls_request_code = ((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[l_count]).request_code;
ls_request_name = ((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[l_count]).request_name;
}
// The entry is handled at request level when its function code is empty, "ALL" or a single space,
// and at function level otherwise. Each branch writes its own notification count and completion
// text fields.
if ((bool)(((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[l_count]).function_code == new Sybase.PowerBuilder.PBString("") | ((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[l_count]).function_code == new Sybase.PowerBuilder.PBString("ALL") | ((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[l_count]).function_code == new Sybase.PowerBuilder.PBString(" ")))
{
ls_function_code = new Sybase.PowerBuilder.PBString("ALL");
ls_function_name = new Sybase.PowerBuilder.PBString("ALL");
// The notification and document variables are reset before the lookups, so each entry starts from
// these values rather than those left by the previous entry.
ls_email_notify = new Sybase.PowerBuilder.PBString("");
ls_sms_notify = new Sybase.PowerBuilder.PBString("");
// ls_customer_notify starts at "N" and is recomputed after the lookups from the two oi indicators.
ls_customer_notify = new Sybase.PowerBuilder.PBString("N");
ls_sms_notify = new Sybase.PowerBuilder.PBString("");
ls_email_notify_message = new Sybase.PowerBuilder.PBString("");
ls_email_notify_subject = new Sybase.PowerBuilder.PBString("");
ls_email_notify_doc = new Sybase.PowerBuilder.PBString("");
ls_sms_notify_message = new Sybase.PowerBuilder.PBString("");
// The edit flags start at "N". They are filled from oi_email_edit and oi_sms_edit and stored as
// edit_cust_notify and edit_sms_notify.
ls_edit_cust_notify_c = new Sybase.PowerBuilder.PBString("N");
ls_edit_sms_notify_c = new Sybase.PowerBuilder.PBString("N");
ls_attachment = new Sybase.PowerBuilder.PBString("");
ls_edms_link = new Sybase.PowerBuilder.PBString("");
_ptr = new Sybase.PowerBuilder.IPBValue[]{
ls_email_notify, 
ls_sms_notify, 
ls_email_notify_message, 
ls_email_notify_subject, 
ls_email_notify_doc, 
ls_sms_notify_message, 
ls_edit_cust_notify_c, 
ls_edit_sms_notify_c, 
ls_oc_email_ind, 
ls_oc_sms_ind};
// At request level the customer-notification row is matched on service and request code, with a
// fixed function code written into the statement.
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
"select oi_email_ind,oi_sms_ind,oi_email_msg,oi_email_subject,oi_email_doc,oi_sms_msg,oi_email_edit,oi_sms_edit,oc_email_ind,oc_sms_ind     from sr_notify_cust    where service_code = ", 
"    and request_code = ", 
"    and function_code = '' "}, new Sybase.PowerBuilder.IPBValue[]{
ls_service_code, 
ls_request_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{
ls_service_code, 
ls_request_code}, _ptr, new Sybase.PowerBuilder.PBDataType[]{
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String}, global::c__traveller.GetCurrentApplication().sqlca);
// The ten columns are read back by position: the eight oi values first, then the two oc
// indicators.
ls_email_notify = (Sybase.PowerBuilder.PBString)_ptr[0];
ls_sms_notify = (Sybase.PowerBuilder.PBString)_ptr[1];
ls_email_notify_message = (Sybase.PowerBuilder.PBString)_ptr[2];
ls_email_notify_subject = (Sybase.PowerBuilder.PBString)_ptr[3];
ls_email_notify_doc = (Sybase.PowerBuilder.PBString)_ptr[4];
ls_sms_notify_message = (Sybase.PowerBuilder.PBString)_ptr[5];
ls_edit_cust_notify_c = (Sybase.PowerBuilder.PBString)_ptr[6];
ls_edit_sms_notify_c = (Sybase.PowerBuilder.PBString)_ptr[7];
ls_oc_email_ind = (Sybase.PowerBuilder.PBString)_ptr[8];
ls_oc_sms_ind = (Sybase.PowerBuilder.PBString)_ptr[9];
_ptr = new Sybase.PowerBuilder.IPBValue[]{
ls_attachment, 
ls_edms_link};
// Document-save settings for the same service and request are read the same way.
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
"select rwb_attach_save,edms_srf_link     from sr_request_doc_save    where service_code = ", 
"    and request_code = ", 
"    and function_code = '' "}, new Sybase.PowerBuilder.IPBValue[]{
ls_service_code, 
ls_request_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{
ls_service_code, 
ls_request_code}, _ptr, new Sybase.PowerBuilder.PBDataType[]{
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String}, global::c__traveller.GetCurrentApplication().sqlca);
// Index 0 is the attachment-save flag and index 1 is the EDMS link.
ls_attachment = (Sybase.PowerBuilder.PBString)_ptr[0];
ls_edms_link = (Sybase.PowerBuilder.PBString)_ptr[1];
// For example, oi email "Y" and oc SMS "Y" give 2. Only oi SMS "Y" gives 1. No "Y" anywhere gives
// 0.
l_count_comp = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
if ((bool)(ls_email_notify == new Sybase.PowerBuilder.PBString("Y") | ls_sms_notify == new Sybase.PowerBuilder.PBString("Y")))
{
l_count_comp++;
}
if ((bool)(ls_oc_email_ind == new Sybase.PowerBuilder.PBString("Y") | ls_oc_sms_ind == new Sybase.PowerBuilder.PBString("Y")))
{
l_count_comp++;
}
((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[k_result.keyword_result.Extend((int)l_count)]).req_notifications_cnt = l_count_comp;
// f_rs_book_date receives the service and request codes, two empty strings and the shared start
// time. The DateTime it returns is cut to its date, formatted day-month-year with dashes, and
// appended to the fixed "Due to be completed by " prefix.
s_book_dt = (c__st_rs_book_dt)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)c__f_rs_book_date.f_rs_book_date(ls_service_code, ls_request_code, new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBString(""), ldt_time_check));
ldt_complete_date = s_book_dt.s_book_dt;
((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[k_result.keyword_result.Extend((int)l_count)]).req_request_completion = new Sybase.PowerBuilder.PBString("Due to be completed by ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBAny)ldt_complete_date), new Sybase.PowerBuilder.PBString("dd-mm-yyyy"));
}
else
{
// At function level the entry's function code is passed to both lookups and to f_rs_book_date. The
// results go into the func_ fields instead of the req_ fields.
ls_function_code = ((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[l_count]).function_code;
ls_function_name = ((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[l_count]).function_name;
ls_email_notify = new Sybase.PowerBuilder.PBString("");
ls_sms_notify = new Sybase.PowerBuilder.PBString("");
ls_customer_notify = new Sybase.PowerBuilder.PBString("N");
ls_email_notify = new Sybase.PowerBuilder.PBString("");
ls_sms_notify = new Sybase.PowerBuilder.PBString("");
ls_customer_notify = new Sybase.PowerBuilder.PBString("N");
ls_sms_notify = new Sybase.PowerBuilder.PBString("");
ls_email_notify_message = new Sybase.PowerBuilder.PBString("");
ls_email_notify_subject = new Sybase.PowerBuilder.PBString("");
ls_email_notify_doc = new Sybase.PowerBuilder.PBString("");
ls_sms_notify_message = new Sybase.PowerBuilder.PBString("");
ls_edit_cust_notify_c = new Sybase.PowerBuilder.PBString("N");
ls_edit_sms_notify_c = new Sybase.PowerBuilder.PBString("N");
ls_attachment = new Sybase.PowerBuilder.PBString("");
ls_edms_link = new Sybase.PowerBuilder.PBString("");
_ptr = new Sybase.PowerBuilder.IPBValue[]{
ls_email_notify, 
ls_sms_notify, 
ls_email_notify_message, 
ls_email_notify_subject, 
ls_email_notify_doc, 
ls_sms_notify_message, 
ls_edit_cust_notify_c, 
ls_edit_sms_notify_c, 
ls_oc_email_ind, 
ls_oc_sms_ind};
// Same columns as the request-level lookup, but matched on service, request and function code.
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
"select oi_email_ind,oi_sms_ind,oi_email_msg,oi_email_subject,oi_email_doc,oi_sms_msg,oi_email_edit,oi_sms_edit,oc_email_ind,oc_sms_ind     from sr_notify_cust    where service_code = ", 
"    and request_code = ", 
"    and function_code = ", 
" "}, new Sybase.PowerBuilder.IPBValue[]{
ls_service_code, 
ls_request_code, 
ls_function_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{
ls_service_code, 
ls_request_code, 
ls_function_code}, _ptr, new Sybase.PowerBuilder.PBDataType[]{
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String}, global::c__traveller.GetCurrentApplication().sqlca);
ls_email_notify = (Sybase.PowerBuilder.PBString)_ptr[0];
ls_sms_notify = (Sybase.PowerBuilder.PBString)_ptr[1];
ls_email_notify_message = (Sybase.PowerBuilder.PBString)_ptr[2];
ls_email_notify_subject = (Sybase.PowerBuilder.PBString)_ptr[3];
ls_email_notify_doc = (Sybase.PowerBuilder.PBString)_ptr[4];
ls_sms_notify_message = (Sybase.PowerBuilder.PBString)_ptr[5];
ls_edit_cust_notify_c = (Sybase.PowerBuilder.PBString)_ptr[6];
ls_edit_sms_notify_c = (Sybase.PowerBuilder.PBString)_ptr[7];
ls_oc_email_ind = (Sybase.PowerBuilder.PBString)_ptr[8];
ls_oc_sms_ind = (Sybase.PowerBuilder.PBString)_ptr[9];
_ptr = new Sybase.PowerBuilder.IPBValue[]{
ls_attachment, 
ls_edms_link};
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
"select rwb_attach_save,edms_srf_link     from sr_request_doc_save    where service_code = ", 
"    and request_code = ", 
"    and function_code = ", 
" "}, new Sybase.PowerBuilder.IPBValue[]{
ls_service_code, 
ls_request_code, 
ls_function_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{
ls_service_code, 
ls_request_code, 
ls_function_code}, _ptr, new Sybase.PowerBuilder.PBDataType[]{
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String}, global::c__traveller.GetCurrentApplication().sqlca);
ls_attachment = (Sybase.PowerBuilder.PBString)_ptr[0];
ls_edms_link = (Sybase.PowerBuilder.PBString)_ptr[1];
// Counted exactly as at request level, from 0 to 2, and stored in func_notifications_cnt.
l_count_comp = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
if ((bool)(ls_email_notify == new Sybase.PowerBuilder.PBString("Y") | ls_sms_notify == new Sybase.PowerBuilder.PBString("Y")))
{
l_count_comp++;
}
if ((bool)(ls_oc_email_ind == new Sybase.PowerBuilder.PBString("Y") | ls_oc_sms_ind == new Sybase.PowerBuilder.PBString("Y")))
{
l_count_comp++;
}
((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[k_result.keyword_result.Extend((int)l_count)]).func_notifications_cnt = l_count_comp;
// f_rs_book_date here also receives the function code. The completion text uses the same prefix
// and date format.
s_book_dt = (c__st_rs_book_dt)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)c__f_rs_book_date.f_rs_book_date(ls_service_code, ls_request_code, ls_function_code, new Sybase.PowerBuilder.PBString(""), ldt_time_check));
ldt_complete_date = s_book_dt.s_book_dt;
((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[k_result.keyword_result.Extend((int)l_count)]).func_request_completion = new Sybase.PowerBuilder.PBString("Due to be completed by ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBAny)ldt_complete_date), new Sybase.PowerBuilder.PBString("dd-mm-yyyy"));
}
// From here both branches share the same steps. Null messages become empty strings, so the empty
// tests below and the Base64 encoding receive a string.
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_email_notify_message))
{
ls_email_notify_message = new Sybase.PowerBuilder.PBString("");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_email_notify_subject))
{
ls_email_notify_subject = new Sybase.PowerBuilder.PBString("");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_email_notify_doc))
{
ls_email_notify_doc = new Sybase.PowerBuilder.PBString("");
}
if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_sms_notify_message))
{
ls_sms_notify_message = new Sybase.PowerBuilder.PBString("");
}
// Null or empty oi indicators become "N", so customer_notify below is "Y" only when at least one
// of them is exactly "Y".
if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_email_notify) | ls_email_notify == new Sybase.PowerBuilder.PBString("")))
{
ls_email_notify = new Sybase.PowerBuilder.PBString("N");
}
if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_sms_notify) | ls_sms_notify == new Sybase.PowerBuilder.PBString("")))
{
ls_sms_notify = new Sybase.PowerBuilder.PBString("N");
}
if ((bool)(ls_email_notify == new Sybase.PowerBuilder.PBString("Y") | ls_sms_notify == new Sybase.PowerBuilder.PBString("Y")))
{
ls_customer_notify = new Sybase.PowerBuilder.PBString("Y");
}
else
{
ls_customer_notify = new Sybase.PowerBuilder.PBString("N");
}
// When customer notification is on but either message is empty, a fallback row is read. For
// example, with email "Y", an empty email message and an SMS message present, the fallback is read
// and only the email subject, message and document are replaced.
if ((bool)(ls_customer_notify == new Sybase.PowerBuilder.PBString("Y") & (ls_email_notify_message == new Sybase.PowerBuilder.PBString("") | ls_sms_notify_message == new Sybase.PowerBuilder.PBString(""))))
{
_ptr = new Sybase.PowerBuilder.IPBValue[]{
ls_email_subject, 
ls_email_msg, 
ls_email_doc, 
ls_sms_msg};
// The fallback row is selected with constant codes rather than the entry's codes, so it is the
// same row for every entry.
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{
"select oi_email_subject,oi_email_msg,oi_email_doc,oi_sms_msg     from sr_notify_cust    where service_code = ''    and request_code = ''    and function_code = '' "}, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), null, _ptr, new Sybase.PowerBuilder.PBDataType[]{
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String, 
Sybase.PowerBuilder.PBDataType.String}, global::c__traveller.GetCurrentApplication().sqlca);
// Fallback values are held in separate variables, so they replace the entry's values only after
// the found-row check below.
ls_email_subject = (Sybase.PowerBuilder.PBString)_ptr[0];
ls_email_msg = (Sybase.PowerBuilder.PBString)_ptr[1];
ls_email_doc = (Sybase.PowerBuilder.PBString)_ptr[2];
ls_sms_msg = (Sybase.PowerBuilder.PBString)_ptr[3];
// The fallback values are used only when that row was found. Otherwise the empty messages stay
// empty.
if ((bool)(global::c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
{
// The email subject and document are taken from the fallback only together with the email message.
// A subject already set on an entry whose message is empty is therefore replaced too.
if ((bool)(ls_email_notify_message == new Sybase.PowerBuilder.PBString("")))
{
ls_email_notify_message = ls_email_msg;
ls_email_notify_subject = ls_email_subject;
ls_email_notify_doc = ls_email_doc;
}
// The SMS message is replaced independently of the email fields.
if ((bool)(ls_sms_notify_message == new Sybase.PowerBuilder.PBString("")))
{
ls_sms_notify_message = ls_sms_msg;
}
}
}
((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[k_result.keyword_result.Extend((int)l_count)]).edit_cust_notify = ls_edit_cust_notify_c;
((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[k_result.keyword_result.Extend((int)l_count)]).customer_notify = ls_customer_notify;
((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[k_result.keyword_result.Extend((int)l_count)]).edit_sms_notify = ls_edit_sms_notify_c;
((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[k_result.keyword_result.Extend((int)l_count)]).email_notify_message = c__f_encode_base64_string.f_encode_base64_string(ls_email_notify_message);
((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[k_result.keyword_result.Extend((int)l_count)]).email_notify_subject = c__f_encode_base64_string.f_encode_base64_string(ls_email_notify_subject);
((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[k_result.keyword_result.Extend((int)l_count)]).email_notify_doc = c__f_encode_base64_string.f_encode_base64_string(ls_email_notify_doc);
((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[k_result.keyword_result.Extend((int)l_count)]).sms_notify_message = c__f_encode_base64_string.f_encode_base64_string(ls_sms_notify_message);
// The four message texts stored just above were Base64-encoded by f_encode_base64_string. A null
// or empty attachment flag is stored as "N".
if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_attachment) | ls_attachment == new Sybase.PowerBuilder.PBString("")))
{
ls_attachment = new Sybase.PowerBuilder.PBString("N");
}
((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[k_result.keyword_result.Extend((int)l_count)]).edms_autosave_attach = ls_attachment;
// The EDMS link text itself is not returned: any non-empty link becomes "Y", and a null or empty
// one becomes "N".
if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_edms_link) | ls_edms_link == new Sybase.PowerBuilder.PBString("")))
{
ls_edms_link = new Sybase.PowerBuilder.PBString("N");
}
else
{
ls_edms_link = new Sybase.PowerBuilder.PBString("Y");
}
((c__keyword_result_details)((Sybase.PowerBuilder.PBArray)k_result.keyword_result)[k_result.keyword_result.Extend((int)l_count)]).edms_link = ls_edms_link;
}
// l_trans is disconnected once all entries are complete. It is started and stopped only inside the
// validated branch.
Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_trans);
}
        }
        // Pos returns 0 when "database" does not occur in the login message. In that case the
        // application's sqlca is stopped before returning, on both the failed-login path and the
        // success path.
        ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_msg, new Sybase.PowerBuilder.PBString("database"));
        if ((bool)(ll_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
        {
            Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, global::c__traveller.GetCurrentApplication().sqlca);
        }
        // The result is either the status-and-message object or the full keyword list with its
        // second-pass fields filled.
        return k_result;
    }
}
