/*
 * Builds a description of a service workflow and returns it as a c__workflow_v5. The workflow is
 * either a real service request or a bare service/request/function type combination, and the
 * result holds per-step details plus a JSON tree. uo_build_workflow first resolves the codes and
 * the request-level defaults. It then reads the profile steps from sr_req_profile into parallel
 * arrays and walks those arrays to fill workflow_dets. For a real request it also attaches the
 * actions assigned at each step and any manual actions at position 999. Lookups and the profile
 * cursor run on the application's sqlca, while the two action cursors run on a second transaction,
 * ltr_workflow, which is started first and stopped before returning. The JSON calls follow a fixed
 * order: head, one root row, one row per step and manual action, then foot, after which istr_json
 * is copied into the result.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_workflow: PBNonVisualObject {

/// <summary>
/// Returns the rtthis handle of the current web session. Every PBSQL call in this file, from Start
/// and Select through Fetch, Open, Close and Stop, passes it as its first argument.
/// </summary>
private static IntPtr uo_wf_rtthis() {
    return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
}

/// <summary>
/// Builds count output descriptors, each created with false. uo_wf_select and uo_wf_fetch size it
/// from outputs.Length, so there is one descriptor per value requested. A count of 0 gives an empty
/// array.
/// </summary>
private static DBOutputVarInfo[] uo_wf_output_info(int count) {
    DBOutputVarInfo[] info = new DBOutputVarInfo[count];
    for (int idx = 0; idx < count; idx++) {
       info[idx] = new DBOutputVarInfo(false);
    }
    return info;
}

/// <summary>
/// Runs a single-row select on the application's sqlca, never on ltr_workflow. sql holds the
/// statement text split around its arguments, with each fragment followed by the next argument, so
/// two fragments take one argument and five fragments take four. The column values land in the
/// outputs slots and callers read them back by index. outputs and types must therefore list the
/// columns in the select's order. args is cloned separately for the statement and for the Select
/// call.
/// </summary>
private static void uo_wf_select(string[] sql, IPBValue[] args, IPBValue[] outputs, PBDataType[] types) {
    DBStatement statement = new DBStatement(new DBStatement(sql, (IPBValue[])args.Clone()), uo_wf_output_info(outputs.Length));
    PBSQL.Select(uo_wf_rtthis(), statement, (IPBValue[])args.Clone(), outputs, types, c__traveller.GetCurrentApplication().sqlca);
}

/// <summary>
/// Fetches the next row of an already opened cursor into outputs, typed by types and in the order
/// of the cursor's select list. Reaching the end of rows or an error is reported through the
/// SQLCode of the transaction the cursor was built on, which each caller tests to stop its loop.
/// </summary>
private static void uo_wf_fetch(DBCursor cursor, IPBValue[] outputs, PBDataType[] types) {
    DBStatement statement = new DBStatement(uo_wf_output_info(outputs.Length), DBFetchDirection.Next);
    PBSQL.Fetch(uo_wf_rtthis(), cursor, statement, types, outputs);
}

/// <summary>
/// True when value is null or exactly the empty string. A single space is not blank, which is why
/// the function-name check near the heading also tests " " on its own.
/// </summary>
private static bool uo_wf_is_blank(PBString value) {
    return (bool)(PBSystemFunctions.IsNull((PBAny)value) | value == new PBString(""));
}

/// <summary>
/// Reports whether the last statement on the application's sqlca ended with SQLCode 0. It says
/// nothing about ltr_workflow, whose cursor loops test ltr_workflow.SQLCode directly.
/// </summary>
private static bool uo_wf_sqlca_ok() {
    return (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0);
}

/// <summary>
/// Returns a new c__workflow_v5 on every path. With request_id above 0 the codes come from that
/// request's sr_requests row and each step is given its assigned actions. With request_id 0 or
/// below, the three code arguments are used exactly as given and only the template steps are
/// described. When no profile step is found, the result carries ws_status -1 and a message instead
/// of step details.
/// </summary>
[PBFunction("uo_build_workflow", PBModifier.None, PBFunctionType.Function)]
public virtual c__workflow_v5 uo_build_workflow(PBString service_code, PBString request_code, PBString function_code, PBLong request_id) {

    PBLong ll_row = PBLong.DefaultValue;
    PBLong ll_position_no = PBLong.DefaultValue;
    PBLong ll_response_days = PBLong.DefaultValue;
    PBLong ll_response_hrs = PBLong.DefaultValue;
    PBLong ll_after_pos_no = PBLong.DefaultValue;
    PBLong ll_search = PBLong.DefaultValue;
    PBLong ll_count = PBLong.DefaultValue;
    PBLong ll_value = PBLong.DefaultValue;
    PBLong ll_in_id_no = PBLong.DefaultValue;
    PBLong ll_action_id = PBLong.DefaultValue;
    PBLong ll_upper = PBLong.DefaultValue;
    PBLong ll_parent = PBLong.DefaultValue;
    PBLong ll_key = PBLong.DefaultValue;
    PBLong ll_normal_response = PBLong.DefaultValue;
    PBLong ll_normal_hours = PBLong.DefaultValue;
    // Parallel arrays with one entry per kept sr_req_profile row, all indexed 1..n by ll_row.
    // Entry i of every array belongs to the same profile step, and the detail walk, the after-step
    // searches and the parent search all rely on that alignment.
    PBUnboundedLongArray workflow_id_no = new PBUnboundedLongArray();
    PBUnboundedLongArray workflow_index = new PBUnboundedLongArray();
    PBUnboundedLongArray workflow_action_id = new PBUnboundedLongArray();
    PBUnboundedLongArray workflow_res_no = new PBUnboundedLongArray();
    PBUnboundedLongArray workflow_response_days = new PBUnboundedLongArray();
    PBUnboundedLongArray workflow_response_hrs = new PBUnboundedLongArray();
    PBUnboundedLongArray workflow_after = new PBUnboundedLongArray();
    PBUnboundedStringArray workflow_assign_code = new PBUnboundedStringArray();
    PBUnboundedStringArray workflow_priority_code = new PBUnboundedStringArray();
    PBUnboundedStringArray workflow_responsible_code = new PBUnboundedStringArray();
    PBUnboundedStringArray workflow_mail_notify = new PBUnboundedStringArray();
    PBUnboundedStringArray workflow_action_format = new PBUnboundedStringArray();
    PBUnboundedStringArray workflow_weekend_ind = new PBUnboundedStringArray();
    PBUnboundedStringArray workflow_after_outcome = new PBUnboundedStringArray();
    PBUnboundedStringArray workflow_notify_customer = new PBUnboundedStringArray();
    PBUnboundedStringArray workflow_fasttrack = new PBUnboundedStringArray();
    PBUnboundedStringArray workflow_prompt_for_ind = new PBUnboundedStringArray();
    PBUnboundedDateTimeArray workflow_init_due_before = new PBUnboundedDateTimeArray();

    PBString ls_service_code = PBString.DefaultValue;
    PBString ls_request_code = PBString.DefaultValue;
    PBString ls_function_code = PBString.DefaultValue;
    PBString ls_service_name = PBString.DefaultValue;
    PBString ls_request_name = PBString.DefaultValue;
    PBString ls_function_name = PBString.DefaultValue;
    PBString ls_count_only = PBString.DefaultValue;
    PBString ls_oride_ind = PBString.DefaultValue;
    PBString ls_assign_code = PBString.DefaultValue;
    PBString ls_responsible_code = PBString.DefaultValue;
    PBString ls_mail_notify = PBString.DefaultValue;
    PBString ls_action_format = PBString.DefaultValue;
    PBString ls_finalised_ind = PBString.DefaultValue;
    PBString ls_weekend_ind = PBString.DefaultValue;
    PBString ls_after_outcome = PBString.DefaultValue;
    PBString ls_cust_email_ind = PBString.DefaultValue;
    PBString ls_cust_sms_ind = PBString.DefaultValue;
    PBString ls_fasttrack = PBString.DefaultValue;
    PBString ls_text = PBString.DefaultValue;
    PBString ls_notify_customer = PBString.DefaultValue;
    PBString ls_after_assign = PBString.DefaultValue;
    PBString ls_prompt_for_time = PBString.DefaultValue;
    PBString ls_default_officer = PBString.DefaultValue;
    PBString ls_act_responsible = PBString.DefaultValue;
    PBString ls_officer_name = PBString.DefaultValue;
    PBString ls_reason_assigned = PBString.DefaultValue;
    PBString ls_assign_name = PBString.DefaultValue;
    PBString ls_json_id = PBString.DefaultValue;
    PBString ls_notes = PBString.DefaultValue;
    PBString ls_outcome_code = PBString.DefaultValue;
    PBString ls_outcome_name = PBString.DefaultValue;
    PBString ls_act_priority_code = PBString.DefaultValue;
    PBString ls_priority_name = PBString.DefaultValue;
    PBString ls_act_format = PBString.DefaultValue;
    PBString ls_act_finalised = PBString.DefaultValue;
    PBString ls_act_in_time = PBString.DefaultValue;
    PBString ls_escalated_ind = PBString.DefaultValue;
    PBString ls_action_type = PBString.DefaultValue;
    PBString ls_status_code = PBString.DefaultValue;
    PBString ls_change_booked = PBString.DefaultValue;
    PBString ls_status = PBString.DefaultValue;
    PBString ls_surname = PBString.DefaultValue;
    PBString ls_given_names = PBString.DefaultValue;
    PBString ls_priority_code = PBString.DefaultValue;
    PBString ls_outcome = PBString.DefaultValue;
    PBString ls_json_name = PBString.DefaultValue;
    PBString ls_json_officer = PBString.DefaultValue;
    PBString ls_json_detail = PBString.DefaultValue;
    PBString ls_heading = PBString.DefaultValue;
    PBString ls_req_responsible = PBString.DefaultValue;
    PBString ls_in_time_ind = PBString.DefaultValue;
    PBString ls_json_intime = PBString.DefaultValue;
    PBString ls_json_due = PBString.DefaultValue;
    PBString ls_req_priority_code = PBString.DefaultValue;
    PBString ls_req_responsible_code = PBString.DefaultValue;
    PBString ls_responsible_name = PBString.DefaultValue;
    PBString ls_req_priority_name = PBString.DefaultValue;
    PBString ls_received_by = PBString.DefaultValue;
    PBString ls_outcome_desc = PBString.DefaultValue;
    PBString ls_after_action = PBString.DefaultValue;
    PBString ls_notify_upper = PBString.DefaultValue;
    PBString ls_officer_upper = PBString.DefaultValue;
    PBBoolean lb_overdue = PBBoolean.DefaultValue;
    PBDateTime ldt_booked_date = PBDateTime.DefaultValue;
    PBDateTime ldt_status_date = PBDateTime.DefaultValue;
    PBDateTime ldt_assign_time = PBDateTime.DefaultValue;
    PBDateTime ldt_due_time = PBDateTime.DefaultValue;
    PBDateTime ldt_outcome_time = PBDateTime.DefaultValue;

    // Second transaction, used only by the action cursors c3 and c4. The many single-row lookups
    // made while those cursors are open go through sqlca, so they cannot overwrite
    // ltr_workflow.SQLCode, which is the value that ends each action loop.
    PBTransaction ltr_workflow = null;
    // lstr_rs_code_ret is reused as the key set for every f_rs_get_code_desc call. Each call site
    // sets s_code_no and the keys it needs, and any key a call does not set keeps the value left
    // by the previous call.
    c__workflow_v5 r_workflow = (c__workflow_v5)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__workflow_v5));
    c__st_rs_code_ret lstr_rs_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
    c__st_rs_req_sum lstr_rs_req_sum = (c__st_rs_req_sum)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_sum));
    c__workflow_details_v5 lstr_det = null;
    c__request_actions_details lstr_act = null;

    // c2 walks the profile rows on sqlca. c3 walks the actions assigned at one step position and
    // c4 the manual actions at position 999, both on ltr_workflow.
    DBCursor c2 = null;
    DBCursor c3 = null;
    DBCursor c4 = null;
    IPBValue[] lv_out;

    // The fragments take request_id and then position_no. Rows come in assign_time order, so the
    // last action fetched for a step is the latest assigned one, and its status is what remains in
    // current_status.
    string[] ls_assigned_sql = new string[] {
          "   select action_id,responsible_code,reason_assigned,outcome_code,priority_code,action_format,finalised_ind,in_time_ind,"+
          "   escalated_ind,assign_time,outcome_time,booked_time,status_code,change_booked_date "+
          "   from sr_assigned_to "+
          "   where request_id = ",
          " and position_no = ",
          "    order by assign_time "};
    // Same columns as ls_assigned_sql, with the position fixed at 999 and request_id as the only
    // argument. Because of that, the c3 and c4 fetches share one output layout and one type list.
    string[] ls_manual_sql = new string[] {
          "   select action_id,responsible_code,reason_assigned,outcome_code,priority_code,action_format,finalised_ind,in_time_ind,"+
          "   escalated_ind,assign_time,outcome_time,booked_time,status_code,change_booked_date "+
          "   from sr_assigned_to "+
          "   where request_id = ",
          " and position_no = 999 "+
          "   order by assign_time "};
    // Lookup statements reused inside the loops. Each takes its arguments in the order of its
    // WHERE terms; ls_assign_name_sql, for example, takes service, request, function and assign
    // code.
    string[] ls_priority_sql = new string[] {
          "select priority_name "+
          "    from sr_priority_codes "+
          "   where priority_code = ",
          " "};
    string[] ls_status_sql = new string[] {
          "select status_name "+
          "    from sr_status_types "+
          "   where status_code = ",
          " "};
    string[] ls_responsible_sql = new string[] {
          "select surname,given_names "+
          "    from sr_responsible "+
          "   where responsible_code = ",
          " "};
    string[] ls_assign_name_sql = new string[] {
          "select assign_name "+
          "    from sr_actn_reqd_code "+
          "   where service_code = ",
          "    and request_code = ",
          "    and function_code = ",
          "    and assign_code = ",
          " "};
    string[] ls_action_name_sql = new string[] {
          "select action_name "+
          "    from view_sr_actn_comp "+
          "   where action_code = ",
          " "};

    // The second transaction copies DBMS, database, login, password and DBParm from sqlca before
    // PBSQL.Start, so it reaches the same database. It must be started before c3 or c4 are opened,
    // and it is stopped once, at the end, on both the found and the not-found path.
    ltr_workflow = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
    ltr_workflow.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
    ltr_workflow.Database = c__traveller.GetCurrentApplication().sqlca.Database;
    ltr_workflow.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
    ltr_workflow.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
    ltr_workflow.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
    PBSQL.Start(uo_wf_rtthis(), ltr_workflow, c__traveller.GetCurrentApplication().FreeDBLibraries);

    // For a real request, the codes are read from its sr_requests row along with the values the
    // root JSON row and the escalation lookups need. These are the finalised flag, count-only
    // flag, responsible officer, in-time flag, booked date, status date and received-by.
    if ((bool)(request_id > (PBLong)0)) {
       lv_out = new IPBValue[] {
             ls_service_code,
             ls_request_code,
             ls_function_code,
             ls_finalised_ind,
             ls_count_only,
             ls_req_responsible,
             ls_in_time_ind,
             ldt_booked_date,
             ldt_status_date,
             ls_received_by};
       uo_wf_select(new string[] {
             "select service_code,request_code,function_code,finalised_ind,count_only,responsible_code,in_time_ind,booked_date,status_date,received_by "+
             "    from sr_requests "+
             "   where request_id = ",
             " "}, new IPBValue[] {
             request_id}, lv_out, new PBDataType[] {
             PBDataType.String,
             PBDataType.String,
             PBDataType.String,
             PBDataType.String,
             PBDataType.String,
             PBDataType.String,
             PBDataType.String,
             PBDataType.DateTime,
             PBDataType.DateTime,
             PBDataType.String});
       // Values are copied back from lv_out by position, so the lv_out order, the select list and
       // the type list must change together.
       ls_service_code = (PBString)lv_out[0];
       ls_request_code = (PBString)lv_out[1];
       ls_function_code = (PBString)lv_out[2];
       ls_finalised_ind = (PBString)lv_out[3];
       ls_count_only = (PBString)lv_out[4];
       ls_req_responsible = (PBString)lv_out[5];
       ls_in_time_ind = (PBString)lv_out[6];
       ldt_booked_date = (PBDateTime)lv_out[7];
       ldt_status_date = (PBDateTime)lv_out[8];
       ls_received_by = (PBString)lv_out[9];
    } else {
       // Template mode uses the caller's codes directly, and the request-only values keep their
       // declaration defaults.
       ls_service_code = service_code;
       ls_request_code = request_code;
       ls_function_code = function_code;
    }
    // A null function code becomes empty, so the comparisons below compare strings rather than
    // null.
    if ((bool)PBSystemFunctions.IsNull((PBAny)ls_function_code)) {
       ls_function_code = new PBString("");
    }

    // A function code picks up its own priority, normal response days and hours, and responsible
    // officer from sr_request_fncts. When oride_ind is "N" the code is blanked. The type-level
    // select below then replaces these values, and the profile cursor reads the steps stored with
    // an empty function code.
    if ((bool)(ls_function_code != new PBString(""))) {
       lv_out = new IPBValue[] {
             ls_oride_ind,
             ls_req_priority_code,
             ll_normal_response,
             ll_normal_hours,
             ls_req_responsible_code};
       uo_wf_select(new string[] {
             "select oride_ind,priority_code,normal_response,normal_hours,responsible_code "+
             "    from sr_request_fncts "+
             "   where service_code = ",
             "    and request_code = ",
             "    and function_code = ",
             " "}, new IPBValue[] {
             ls_service_code,
             ls_request_code,
             ls_function_code}, lv_out, new PBDataType[] {
             PBDataType.String,
             PBDataType.String,
             PBDataType.Long,
             PBDataType.Long,
             PBDataType.String});
       ls_oride_ind = (PBString)lv_out[0];
       ls_req_priority_code = (PBString)lv_out[1];
       ll_normal_response = (PBLong)lv_out[2];
       ll_normal_hours = (PBLong)lv_out[3];
       ls_req_responsible_code = (PBString)lv_out[4];

       if ((bool)(ls_oride_ind == new PBString("N"))) {
          ls_function_code = new PBString("");
       }
    }

    // Falls back to the request type's defaults in sr_request_types when there is no function code
    // or the function does not override. For example, a function row with oride_ind "Y" skips this
    // block and keeps its own normal_response and normal_hours.
    if ((bool)(ls_oride_ind == new PBString("N") | ls_function_code == new PBString(""))) {
       lv_out = new IPBValue[] {
             ls_req_priority_code,
             ll_normal_response,
             ll_normal_hours,
             ls_req_responsible_code};
       uo_wf_select(new string[] {
             "select priority_code,normal_response,normal_hours,responsible_code "+
             "    from sr_request_types "+
             "   where service_code = ",
             "    and request_code = ",
             " "}, new IPBValue[] {
             ls_service_code,
             ls_request_code}, lv_out, new PBDataType[] {
             PBDataType.String,
             PBDataType.Long,
             PBDataType.Long,
             PBDataType.String});
       ls_req_priority_code = (PBString)lv_out[0];
       ll_normal_response = (PBLong)lv_out[1];
       ll_normal_hours = (PBLong)lv_out[2];
       ls_req_responsible_code = (PBString)lv_out[3];
    }
    // ll_row counts the profile rows kept. It is later reused as the walk index, and then as the
    // last used key when manual actions are appended.
    ll_row = (PBLong)0;
    // Reads the profile steps for the resolved codes on sqlca, with the three codes filling the
    // WHERE fragments in order. Each selected column is matched by position to lv_out and to the
    // type list in the fetch below.
    c2 = new DBCursor("__DBVARPrefix_c2", new string[] {
          "select position_no,assign_code,responsible_code,mail_notify,response_days,response_hrs,action_format,weekend_ind,after_pos_no_outcome,after_pos_no,   cust_email_ind,cust_sms_ind,fasttrack,prompt_for_time,in_id_no,priority_code   "+
          " from sr_req_profile where service_code = ",
          " and request_code = ",
          " and function_code = ",
          " "}, new IPBValue[] {
          ls_service_code,
          ls_request_code,
          ls_function_code}, c__traveller.GetCurrentApplication().sqlca);
    PBSQL.Open(uo_wf_rtthis(), c2);
    // Fetch-then-test loop. A row is appended only when the fetch left sqlca.SQLCode at 0, and the
    // loop ends on the first non-zero code. The end-of-rows fetch therefore adds nothing, and an
    // empty profile leaves every array with upper bound 0.
    do {
       lv_out = new IPBValue[] {
             ll_position_no,
             ls_assign_code,
             ls_responsible_code,
             ls_mail_notify,
             ll_response_days,
             ll_response_hrs,
             ls_action_format,
             ls_weekend_ind,
             ls_after_outcome,
             ll_after_pos_no,
             ls_cust_email_ind,
             ls_cust_sms_ind,
             ls_fasttrack,
             ls_prompt_for_time,
             ll_in_id_no,
             ls_priority_code};
       uo_wf_fetch(c2, lv_out, new PBDataType[] {
             PBDataType.Long,
             PBDataType.String,
             PBDataType.String,
             PBDataType.String,
             PBDataType.Long,
             PBDataType.Long,
             PBDataType.String,
             PBDataType.String,
             PBDataType.String,
             PBDataType.Long,
             PBDataType.String,
             PBDataType.String,
             PBDataType.String,
             PBDataType.String,
             PBDataType.Long,
             PBDataType.String});
       ll_position_no = (PBLong)lv_out[0];
       ls_assign_code = (PBString)lv_out[1];
       ls_responsible_code = (PBString)lv_out[2];
       ls_mail_notify = (PBString)lv_out[3];
       ll_response_days = (PBLong)lv_out[4];
       ll_response_hrs = (PBLong)lv_out[5];
       ls_action_format = (PBString)lv_out[6];
       ls_weekend_ind = (PBString)lv_out[7];
       ls_after_outcome = (PBString)lv_out[8];
       ll_after_pos_no = (PBLong)lv_out[9];
       ls_cust_email_ind = (PBString)lv_out[10];
       ls_cust_sms_ind = (PBString)lv_out[11];
       ls_fasttrack = (PBString)lv_out[12];
       ls_prompt_for_time = (PBString)lv_out[13];
       ll_in_id_no = (PBLong)lv_out[14];
       ls_priority_code = (PBString)lv_out[15];
       // Each kept row grows every parallel array to ll_row and writes that slot, so with three
       // rows the arrays hold entries 1, 2 and 3, and workflow_index[i] equals i.
       // workflow_init_due_before receives the request's booked date for every step.
       if (uo_wf_sqlca_ok()) {
          ll_row++;
          ((PBArray)workflow_action_id)[workflow_action_id.Extend((int)ll_row)] = ll_action_id;
          ((PBArray)workflow_init_due_before)[workflow_init_due_before.Extend((int)ll_row)] = ldt_booked_date;
          ((PBArray)workflow_res_no)[workflow_res_no.Extend((int)ll_row)] = ll_position_no;
          ((PBArray)workflow_assign_code)[workflow_assign_code.Extend((int)ll_row)] = ls_assign_code;
          ((PBArray)workflow_responsible_code)[workflow_responsible_code.Extend((int)ll_row)] = ls_responsible_code;
          ((PBArray)workflow_mail_notify)[workflow_mail_notify.Extend((int)ll_row)] = ls_mail_notify;
          ((PBArray)workflow_priority_code)[workflow_priority_code.Extend((int)ll_row)] = ls_priority_code;
          ((PBArray)workflow_response_days)[workflow_response_days.Extend((int)ll_row)] = ll_response_days;
          ((PBArray)workflow_response_hrs)[workflow_response_hrs.Extend((int)ll_row)] = ll_response_hrs;
          ((PBArray)workflow_action_format)[workflow_action_format.Extend((int)ll_row)] = ls_action_format;
          ((PBArray)workflow_weekend_ind)[workflow_weekend_ind.Extend((int)ll_row)] = ls_weekend_ind;
          ((PBArray)workflow_after_outcome)[workflow_after_outcome.Extend((int)ll_row)] = ls_after_outcome;
          ((PBArray)workflow_after)[workflow_after.Extend((int)ll_row)] = ll_after_pos_no;
          // The customer-notify entry is "Customer" for steps that notify by email or SMS and empty
          // for the others, which the check further down turns into "None".
          if ((bool)(ls_cust_email_ind == new PBString("Y") | ls_cust_sms_ind == new PBString("Y"))) {
             ((PBArray)workflow_notify_customer)[workflow_notify_customer.Extend((int)ll_row)] = new PBString("Customer");
          } else {
             ((PBArray)workflow_notify_customer)[workflow_notify_customer.Extend((int)ll_row)] = new PBString("");
          }
          ((PBArray)workflow_fasttrack)[workflow_fasttrack.Extend((int)ll_row)] = ls_fasttrack;
          ((PBArray)workflow_prompt_for_ind)[workflow_prompt_for_ind.Extend((int)ll_row)] = ls_prompt_for_time;
          ((PBArray)workflow_id_no)[workflow_id_no.Extend((int)ll_row)] = ll_in_id_no;
          ((PBArray)workflow_index)[workflow_index.Extend((int)ll_row)] = ll_row;
       }
    } while (uo_wf_sqlca_ok());
    // The profile cursor is closed before the request-level lookups that follow on sqlca.
    PBSQL.Close(uo_wf_rtthis(), c2);
    // The request-level priority name is copied from lv_out without a SQLCode test, unlike the
    // per-step lookups, which assign only on success.
    ls_req_priority_name = new PBString("");
    lv_out = new IPBValue[] {
          ls_req_priority_name};
    uo_wf_select(ls_priority_sql, new IPBValue[] {
          ls_req_priority_code}, lv_out, new PBDataType[] {
          PBDataType.String});
    ls_req_priority_name = (PBString)lv_out[0];
    // ls_req_responsible_code comes from sr_request_fncts or sr_request_types, not from the
    // request row.
    ls_responsible_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_req_responsible_code);
    // Details are built only when at least one profile step was kept; otherwise the else branch
    // returns a result with status -1.
    if ((bool)(PBSystemFunctions.UpperBound((PBAny)workflow_res_no) > (PBLong)0)) {
       uo_insert_json_head();
       ls_service_name = c__f_rs_get_service_type.f_rs_get_service_type(ls_service_code);
       ls_request_name = c__f_rs_get_request_type.f_rs_get_request_type(ls_service_code, ls_request_code);
       // A function code of a single space also counts as no function here, since uo_wf_is_blank
       // would not treat it as blank.
       if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_function_code) | ls_function_code == new PBString("") | ls_function_code == new PBString(" "))) {
          ls_function_name = new PBString("");
       } else {
          ls_function_name = c__f_rs_get_function_type.f_rs_get_function_type(ls_service_code, ls_request_code, ls_function_code);
       }
       // For example, service "Roads", request "Potholes" and no function name give
       // "Roads/Potholes", and a function name "Urgent" makes it "Roads/Potholes/Urgent".
       ls_heading = ls_service_name + new PBString("/") + ls_request_name;
       if ((bool)(ls_function_name != new PBString(""))) {
          ls_heading += new PBString("/") + ls_function_name;
       }
       // For a request, the root row shows the request number, its officer described through code
       // 6, and either Completed with the status date or Open with the booked date, plus Intime or
       // Overdue from the in-time flag. For a template, the heading becomes the id, the status is
       // W/Flow and the other fields are empty.
       if ((bool)(request_id > (PBLong)0)) {
          ls_json_id = new PBString("Request: ") + PBSystemFunctions.String((PBAny)request_id);
          ls_json_name = ls_heading;
          lstr_rs_code_ret.s_code_no = new PBInt(6);
          lstr_rs_code_ret.s_key1 = ls_req_responsible;
          ls_json_officer = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
          if ((bool)(ls_finalised_ind == new PBString("Y"))) {
             ls_status = new PBString("Completed");
             ls_json_due = new PBString("Completed: ") + PBSystemFunctions.String((PBAny)ldt_status_date, new PBString("DD-MM-YY"));
          } else {
             ls_status = new PBString("Open");
             ls_json_due = new PBString("Due: ") + PBSystemFunctions.String((PBAny)ldt_booked_date, new PBString("DD-MM-YY"));
          }
          if ((bool)(ls_in_time_ind == new PBString("Y"))) {
             ls_json_intime = new PBString("Intime");
          } else {
             ls_json_intime = new PBString("Overdue");
          }
       } else {
          ls_json_id = ls_heading;
          ls_json_name = new PBString("");
          ls_json_officer = new PBString("");
          ls_json_detail = new PBString("");
          ls_json_intime = new PBString("");
          ls_json_due = new PBString("");
          ls_status = new PBString("W/Flow");
       }
       // Root row of the JSON tree, with key 0, parent 0, count 1 and format text "Request". Step
       // rows whose after position matches no step also get parent 0, so they hang under this row.
       uo_insert_json_data((PBLong)0, (PBLong)0, ls_json_id, ls_json_name, ls_json_officer, ls_json_detail, ls_status, new PBInt(1), new PBString("Request"), ls_json_intime, ls_json_due);
       // Walks the profile steps in fetch order. Each pass fills workflow_dets[ll_row] and writes
       // one JSON row keyed by workflow_index[ll_row], which equals ll_row.
       ll_row = (PBLong)1;
       while ((bool)(ll_row <= PBSystemFunctions.UpperBound((PBAny)workflow_res_no))) {
          ll_action_id = (PBLong)((PBArray)workflow_action_id)[ll_row];
          ll_key = (PBLong)((PBArray)workflow_index)[ll_row];
          ls_assign_code = (PBString)((PBArray)workflow_assign_code)[ll_row];
          // Code 32 with service, request, function and assign code gives the step's action name.
          // A fast-track step gets "(FastTrack)" appended with no space, so "Inspect" becomes
          // "Inspect(FastTrack)".
          lstr_rs_code_ret.s_code_no = new PBInt(32);
          lstr_rs_code_ret.s_key1 = ls_service_code;
          lstr_rs_code_ret.s_key2 = ls_request_code;
          lstr_rs_code_ret.s_key3 = ls_function_code;
          lstr_rs_code_ret.s_key4 = ls_assign_code;
          ls_text = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
          ls_fasttrack = (PBString)((PBArray)workflow_fasttrack)[ll_row];
          if ((bool)(ls_fasttrack == new PBString("Y"))) {
             ls_text += new PBString("(FastTrack)");
          }
          // workflow_dets is grown to ll_row and its new entry is filled, so detail i describes
          // profile step i and key_id matches the JSON key.
          lstr_det = (c__workflow_details_v5)((PBArray)r_workflow.workflow_dets)[r_workflow.workflow_dets.Extend((int)ll_row)];
          lstr_det.key_id = ll_row;
          lstr_det.action_name = ls_text;
          ls_action_format = (PBString)((PBArray)workflow_action_format)[ll_row];
          // Code 47 turns the action format letter into its description. Only s_key1 is set; the
          // other keys still hold their code-32 values.
          lstr_rs_code_ret.s_code_no = new PBInt(47);
          lstr_rs_code_ret.s_key1 = ls_action_format;
          ls_text = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
          lstr_det.action_format = ls_text;
          ls_priority_code = (PBString)((PBArray)workflow_priority_code)[ll_row];
          // Priority is looked up only for a non-blank code and stored only when the select
          // succeeds, so an unknown code leaves the step's priority unset.
          if (!uo_wf_is_blank(ls_priority_code)) {
             lv_out = new IPBValue[] {
                   ls_priority_name};
             uo_wf_select(ls_priority_sql, new IPBValue[] {
                   ls_priority_code}, lv_out, new PBDataType[] {
                   PBDataType.String});
             ls_priority_name = (PBString)lv_out[0];
             if (uo_wf_sqlca_ok()) {
                lstr_det.priority = ls_priority_name;
             }
          }
          // Builds the response-due text. A prompt indicator of A, D or C shows a prompt label.
          // Otherwise days and hours are joined with no separator, so 2 days and 4 hours give "2
          // Day/s4 Hrs", and 0 days with 0 hours give an empty string.
          ls_text = new PBString("");
          ll_response_days = (PBLong)((PBArray)workflow_response_days)[ll_row];
          ll_response_hrs = (PBLong)((PBArray)workflow_response_hrs)[ll_row];
          ls_prompt_for_time = (PBString)((PBArray)workflow_prompt_for_ind)[ll_row];
          if ((bool)(ls_prompt_for_time == new PBString("A") | ls_prompt_for_time == new PBString("D") | ls_prompt_for_time == new PBString("C"))) {
             if ((bool)(ls_prompt_for_time == new PBString("A"))) {
                ls_text = new PBString("Prompt Date");
             } else {
                if ((bool)(ls_prompt_for_time == new PBString("D"))) {
                   ls_text = new PBString("Prompt Duration");
                } else {
                   if ((bool)(ls_prompt_for_time == new PBString("C"))) {
                      ls_text = new PBString("Prompt Date+Dur");
                   }
                }
             }
          } else {
             if ((bool)(ll_response_days > (PBLong)0)) {
                ls_text += PBSystemFunctions.String((PBAny)ll_response_days) + new PBString(" Day/s");
             }
             if ((bool)(ll_response_hrs > (PBLong)0)) {
                ls_text += PBSystemFunctions.String((PBAny)ll_response_hrs) + new PBString(" Hrs");
             }
          }
          // When the step's stored action id is positive, the stored due-before date in "dd-mmm-yy
          // hh:mm AM/PM" form goes in front, and the text built above follows in brackets.
          if ((bool)(ll_action_id > (PBLong)0)) {
             ls_text = PBSystemFunctions.String((PBAny)(PBDateTime)((PBArray)workflow_init_due_before)[ll_row], new PBString("dd-mmm-yy hh:mm AM/PM")) + new PBString(" (") + ls_text + new PBString(")");
          }
          lstr_det.response_due = ls_text;
          // Officer notification maps F, M or Y, in either case, to the Full, Minimal or Summary
          // label. Any other letter leaves it empty.
          ls_text = new PBString("");
          ls_mail_notify = (PBString)((PBArray)workflow_mail_notify)[ll_row];
          ls_notify_upper = PBSystemFunctions.Upper(ls_mail_notify);
          if ((bool)(ls_notify_upper == new PBString("F"))) {
             ls_text = new PBString("Officer (Full)");
          } else {
             if ((bool)(ls_notify_upper == new PBString("M"))) {
                ls_text = new PBString("Officer (Minimal)");
             } else {
                if ((bool)(ls_notify_upper == new PBString("Y"))) {
                   ls_text = new PBString("Officer(Summary)");
                }
             }
          }
          lstr_det.notify_officer = ls_text;
          ls_notify_customer = (PBString)((PBArray)workflow_notify_customer)[ll_row];
          if ((bool)PBSystemFunctions.IsNull((PBAny)ls_notify_customer)) {
             ls_notify_customer = new PBString("");
          }
          if ((bool)(ls_notify_customer == new PBString(""))) {
             ls_notify_customer = new PBString("None");
          }
          lstr_det.notify_customer = ls_notify_customer;
          // The weekend_ind column carries the default-officer rule. It is uppercased before
          // mapping, so "a" and "A" both give Previous Action Officer, and an unlisted letter
          // leaves the label empty.
          ls_weekend_ind = (PBString)((PBArray)workflow_weekend_ind)[ll_row];
          ls_default_officer = new PBString("");
          ls_officer_upper = PBSystemFunctions.Upper(ls_weekend_ind);
          if ((bool)(ls_officer_upper == new PBString("A"))) {
             ls_default_officer = new PBString("Previous Action Officer");
          } else {
             if ((bool)(ls_officer_upper == new PBString("I"))) {
                ls_default_officer = new PBString("Input Officer");
             } else {
                if ((bool)(ls_officer_upper == new PBString("K"))) {
                   ls_default_officer = new PBString("Adhoc Officer");
                } else {
                   if ((bool)(ls_officer_upper == new PBString("R"))) {
                      ls_default_officer = new PBString("Request Officer");
                   } else {
                      if ((bool)(ls_officer_upper == new PBString("C"))) {
                         ls_default_officer = new PBString("Area Officer");
                      } else {
                         if ((bool)(ls_officer_upper == new PBString("F"))) {
                            ls_default_officer = new PBString("Facility Officer");
                         }
                      }
                   }
                }
             }
          }
          // A non-blank responsible code takes priority and is described through code 6. A "C"
          // rule, tested here in exact upper case, wraps it as "Area Officer(Default name)".
          // Without a code, a positive in_id_no shows "Officer in ID No: n"; otherwise the
          // default-officer label is used.
          ls_responsible_code = (PBString)((PBArray)workflow_responsible_code)[ll_row];
          if (!uo_wf_is_blank(ls_responsible_code)) {
             lstr_rs_code_ret.s_code_no = new PBInt(6);
             lstr_rs_code_ret.s_key1 = ls_responsible_code;
             ls_text = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
             if ((bool)(ls_weekend_ind == new PBString("C"))) {
                ls_text = new PBString("Area Officer(Default ") + ls_text + new PBString(")");
             }
          } else {
             ll_in_id_no = (PBLong)((PBArray)workflow_id_no)[ll_row];
             if ((bool)(ll_in_id_no > (PBLong)0)) {
                ls_text = new PBString("Officer in ID No: ") + PBSystemFunctions.String((PBAny)ll_in_id_no);
             } else {
                ls_text = ls_default_officer;
             }
          }
          lstr_det.officer_name = ls_text;
          lstr_det.current_status = new PBString("W/Flow");
          ls_text = new PBString("");
          ls_outcome_desc = new PBString("");
          // When the step waits on an outcome, the after step's assign code is found by scanning
          // workflow_res_no for the first position equal to after_pos_no. Code 33 with that assign
          // code and the outcome then describes the trigger. With no outcome, the trigger reads On
          // Finalisation.
          ll_after_pos_no = (PBLong)((PBArray)workflow_after)[ll_row];
          ls_after_outcome = (PBString)((PBArray)workflow_after_outcome)[ll_row];
          if (!uo_wf_is_blank(ls_after_outcome)) {
             lstr_rs_code_ret.s_code_no = new PBInt(33);
             lstr_rs_code_ret.s_key1 = ls_service_code;
             lstr_rs_code_ret.s_key2 = ls_request_code;
             lstr_rs_code_ret.s_key3 = ls_function_code;
             ll_count = (PBLong)1;
             while ((bool)(ll_count <= PBSystemFunctions.UpperBound((PBAny)workflow_res_no))) {
                ll_value = (PBLong)((PBArray)workflow_res_no)[ll_count];
                if ((bool)(ll_value == ll_after_pos_no)) {
                   ls_after_assign = (PBString)((PBArray)workflow_assign_code)[ll_count];
                   break;
                }
                ll_count += (PBLong)1;
             }
             lstr_rs_code_ret.s_key4 = ls_after_assign;
             lstr_rs_code_ret.s_key5 = ls_after_outcome;
             ls_outcome_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
             lstr_det.how_triggered_outcome = ls_outcome_desc;
          } else {
             lstr_det.how_triggered_outcome = new PBString("On Finalisation");
          }
          // An after_pos_no of 0 marks a step that starts on input and clears the outcome text. A
          // positive value names the preceding step through code 32, as in "Inspect (ID: 20)", and
          // a negative value leaves how_triggered empty.
          if ((bool)(ll_after_pos_no == (PBLong)0)) {
             ls_text = new PBString("On Input");
             lstr_det.how_triggered_outcome = new PBString("");
          } else {
             if ((bool)(ll_after_pos_no > (PBLong)0)) {
                // Reset first, so an after position that matches no step looks up an empty assign
                // code.
                ls_after_assign = new PBString("");
                lstr_rs_code_ret.s_code_no = new PBInt(32);
                lstr_rs_code_ret.s_key1 = ls_service_code;
                lstr_rs_code_ret.s_key2 = ls_request_code;
                lstr_rs_code_ret.s_key3 = ls_function_code;
                ll_count = (PBLong)1;
                while ((bool)(ll_count <= PBSystemFunctions.UpperBound((PBAny)workflow_res_no))) {
                   ll_value = (PBLong)((PBArray)workflow_res_no)[ll_count];
                   if ((bool)(ll_value == ll_after_pos_no)) {
                      ls_after_assign = (PBString)((PBArray)workflow_assign_code)[ll_count];
                      break;
                   }
                   ll_count += (PBLong)1;
                }
                lstr_rs_code_ret.s_key4 = ls_after_assign;
                ls_after_action = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_rs_code_ret);
                if (!uo_wf_is_blank(ls_after_action)) {
                   ls_text = ls_after_action + new PBString(" (ID: ") + PBSystemFunctions.String((PBAny)ll_after_pos_no) + new PBString(")");
                }
             }
          }
          lstr_det.how_triggered = ls_text;
          lstr_det.position_no = (PBLong)((PBArray)workflow_res_no)[ll_row];
          lstr_det.after_position_no = (PBLong)((PBArray)workflow_after)[ll_row];
          lstr_det.fasttrack = (PBString)((PBArray)workflow_fasttrack)[ll_row];
          // Only a real request has assigned actions; the template path reports 0 actions for
          // every step.
          if ((bool)(request_id > (PBLong)0)) {
             // ll_count numbers this step's actions from 1. lb_overdue becomes true as soon as any
             // of them is not marked in time.
             ll_count = (PBLong)0;
             ll_position_no = (PBLong)((PBArray)workflow_res_no)[ll_row];
             lb_overdue = new PBBoolean(false);
             // A new c3 is built on ltr_workflow for this step's position on every pass. Each Open
             // is paired with the Close after the loop.
             c3 = new DBCursor("__DBVARPrefix_c3", ls_assigned_sql, new IPBValue[] {
                   request_id,
                   ll_position_no}, ltr_workflow);
             PBSQL.Open(uo_wf_rtthis(), c3);
             do {
                lv_out = new IPBValue[] {
                      ll_action_id,
                      ls_act_responsible,
                      ls_reason_assigned,
                      ls_outcome_code,
                      ls_act_priority_code,
                      ls_act_format,
                      ls_act_finalised,
                      ls_act_in_time,
                      ls_escalated_ind,
                      ldt_assign_time,
                      ldt_outcome_time,
                      ldt_due_time,
                      ls_status_code,
                      ls_change_booked};
                uo_wf_fetch(c3, lv_out, new PBDataType[] {
                      PBDataType.Long,
                      PBDataType.String,
                      PBDataType.String,
                      PBDataType.String,
                      PBDataType.String,
                      PBDataType.String,
                      PBDataType.String,
                      PBDataType.String,
                      PBDataType.String,
                      PBDataType.DateTime,
                      PBDataType.DateTime,
                      PBDataType.DateTime,
                      PBDataType.String,
                      PBDataType.String});
                ll_action_id = (PBLong)lv_out[0];
                ls_act_responsible = (PBString)lv_out[1];
                ls_reason_assigned = (PBString)lv_out[2];
                ls_outcome_code = (PBString)lv_out[3];
                ls_act_priority_code = (PBString)lv_out[4];
                ls_act_format = (PBString)lv_out[5];
                ls_act_finalised = (PBString)lv_out[6];
                ls_act_in_time = (PBString)lv_out[7];
                ls_escalated_ind = (PBString)lv_out[8];
                ldt_assign_time = (PBDateTime)lv_out[9];
                ldt_outcome_time = (PBDateTime)lv_out[10];
                ldt_due_time = (PBDateTime)lv_out[11];
                ls_status_code = (PBString)lv_out[12];
                ls_change_booked = (PBString)lv_out[13];
                // The loop ends on ltr_workflow.SQLCode. The lookups inside change only
                // sqlca.SQLCode, so a failed lookup skips one field but never ends the action loop
                // early.
                if ((bool)(ltr_workflow.SQLCode == (PBLong)0)) {
                   ll_count++;
                   lstr_act = (c__request_actions_details)((PBArray)lstr_det.action_dets)[lstr_det.action_dets.Extend((int)ll_count)];
                   lstr_act.action_id = ll_action_id;
                   lstr_act.finalised_ind = ls_act_finalised;
                   lstr_act.in_time_ind = ls_act_in_time;
                   lstr_act.escalated_ind = ls_escalated_ind;
                   lstr_act.assign_time = ldt_assign_time;
                   lstr_act.outcome_time = ldt_outcome_time;
                   lstr_act.due_time = ldt_due_time;
                   lstr_act.status_code = ls_status_code;
                   // The escalation officer and time are read from a clone of
                   // uo_get_escalation_details' result for this action's reason, officers and due
                   // time.
                   lstr_rs_req_sum = (c__st_rs_req_sum)PBSystemFunctions.PBClone((PBPowerObject)uo_get_escalation_details(ls_service_code, ls_request_code, ls_function_code, ls_reason_assigned, ls_req_responsible, ls_received_by, ls_act_responsible, ldt_due_time));
                   lstr_act.escalation_officer = lstr_rs_req_sum.s_officer;
                   lstr_act.escalation_datetime = lstr_rs_req_sum.s_datetime;
                   // current_status is rewritten for every action, so the last one in assign_time
                   // order decides it. A completed first action followed by an open, late second
                   // one leaves "Open - Overdue".
                   if ((bool)(ls_act_finalised == new PBString("Y"))) {
                      lstr_det.current_status = new PBString("Completed");
                   } else {
                      if ((bool)(ls_act_in_time == new PBString("Y"))) {
                         ls_text = new PBString(" - Intime");
                      } else {
                         ls_text = new PBString(" - Overdue");
                      }
                      lstr_det.current_status = new PBString("Open") + ls_text;
                   }
                   // The status name from sr_status_types is stored only when the select succeeds.
                   // ls_status is scratch here and is set again from current_status before the
                   // JSON row is written.
                   lv_out = new IPBValue[] {
                         ls_status};
                   uo_wf_select(ls_status_sql, new IPBValue[] {
                         ls_status_code}, lv_out, new PBDataType[] {
                         PBDataType.String});
                   ls_status = (PBString)lv_out[0];
                   if (uo_wf_sqlca_ok()) {
                      lstr_act.status = ls_status;
                   }
                   // The officer name is surname, a space and given names, trimmed, with nulls
                   // turned empty first. A row with only a surname therefore gives just the
                   // surname.
                   if (!uo_wf_is_blank(ls_act_responsible)) {
                      lv_out = new IPBValue[] {
                            ls_surname,
                            ls_given_names};
                      uo_wf_select(ls_responsible_sql, new IPBValue[] {
                            ls_act_responsible}, lv_out, new PBDataType[] {
                            PBDataType.String,
                            PBDataType.String});
                      ls_surname = (PBString)lv_out[0];
                      ls_given_names = (PBString)lv_out[1];
                      if (uo_wf_sqlca_ok()) {
                         if ((bool)PBSystemFunctions.IsNull((PBAny)ls_surname)) {
                            ls_surname = new PBString("");
                         }
                         if ((bool)PBSystemFunctions.IsNull((PBAny)ls_given_names)) {
                            ls_given_names = new PBString("");
                         }
                         ls_officer_name = PBSystemFunctions.Trim(ls_surname + new PBString(" ") + ls_given_names);
                         lstr_act.action_officer = ls_officer_name;
                      }
                   }
                   if (!uo_wf_is_blank(ls_act_priority_code)) {
                      lv_out = new IPBValue[] {
                            ls_priority_name};
                      uo_wf_select(ls_priority_sql, new IPBValue[] {
                            ls_act_priority_code}, lv_out, new PBDataType[] {
                            PBDataType.String});
                      ls_priority_name = (PBString)lv_out[0];
                      if (uo_wf_sqlca_ok()) {
                         lstr_act.priority = ls_priority_name;
                      }
                   }
                   // Format letters map to action type labels. D and any unlisted letter give
                   // "Standard", and G gives the workflow-segment variant.
                   if ((bool)(ls_act_format == new PBString("A"))) {
                      ls_action_type = new PBString("Planning Pkg");
                   } else {
                      if ((bool)(ls_act_format == new PBString("B"))) {
                         ls_action_type = new PBString("Approved Work Order");
                      } else {
                         if ((bool)(ls_act_format == new PBString("D"))) {
                            ls_action_type = new PBString("Standard");
                         } else {
                            if ((bool)(ls_act_format == new PBString("E"))) {
                               ls_action_type = new PBString("Web");
                            } else {
                               if ((bool)(ls_act_format == new PBString("W"))) {
                                  ls_action_type = new PBString("Work Order");
                               } else {
                                  if ((bool)(ls_act_format == new PBString("X"))) {
                                     ls_action_type = new PBString("Process");
                                  } else {
                                     if ((bool)(ls_act_format == new PBString("P"))) {
                                        ls_action_type = new PBString("Produce Document");
                                     } else {
                                        if ((bool)(ls_act_format == new PBString("I"))) {
                                           ls_action_type = new PBString("With Image");
                                        } else {
                                           if ((bool)(ls_act_format == new PBString("G"))) {
                                              ls_action_type = new PBString("Standard (Workflow Segment)");
                                           } else {
                                              ls_action_type = new PBString("Standard");
                                           }
                                        }
                                     }
                                  }
                               }
                            }
                         }
                      }
                   }
                   lstr_act.action_type = ls_action_type;
                   // The required action name is looked up by the three request codes, with the
                   // action's reason as the assign code.
                   if (!uo_wf_is_blank(ls_reason_assigned)) {
                      lv_out = new IPBValue[] {
                            ls_assign_name};
                      uo_wf_select(ls_assign_name_sql, new IPBValue[] {
                            ls_service_code,
                            ls_request_code,
                            ls_function_code,
                            ls_reason_assigned}, lv_out, new PBDataType[] {
                            PBDataType.String});
                      ls_assign_name = (PBString)lv_out[0];
                      if (uo_wf_sqlca_ok()) {
                         lstr_act.action_required = ls_assign_name;
                      }
                   }
                   // Outcome text is set only for a finalised action with a known outcome name and
                   // a non-blank closer. It reads as the outcome name, then " by ", then the
                   // closer's officer name; every other case leaves it empty.
                   ls_outcome = new PBString("");
                   if (!uo_wf_is_blank(ls_outcome_code)) {
                      lv_out = new IPBValue[] {
                            ls_outcome_name};
                      uo_wf_select(ls_action_name_sql, new IPBValue[] {
                            ls_outcome_code}, lv_out, new PBDataType[] {
                            PBDataType.String});
                      ls_outcome_name = (PBString)lv_out[0];
                      if (uo_wf_sqlca_ok()) {
                         lstr_act.action_completed = ls_outcome_name;
                         if ((bool)(ls_act_finalised == new PBString("Y"))) {
                            ls_outcome = c__f_rs_who_closed_act.f_rs_who_closed_act(ll_action_id);
                            if (uo_wf_is_blank(ls_outcome)) {
                               ls_outcome = new PBString("");
                            } else {
                               ls_outcome = ls_outcome_name + new PBString(" by ") + c__f_rs_get_officer_name.f_rs_get_officer_name(ls_outcome);
                            }
                         } else {
                            ls_outcome = new PBString("");
                         }
                      }
                   }
                   lstr_act.outcome = ls_outcome;
                   // A null change-booked flag is reported as "N".
                   if ((bool)PBSystemFunctions.IsNull((PBAny)ls_change_booked)) {
                      ls_change_booked = new PBString("N");
                   }
                   lstr_act.can_modify_act_due = ls_change_booked;
                   // Action notes are sent base64-encoded in the comments field.
                   ls_notes = c__f_rs_get_actn_notes.f_rs_get_actn_notes(ll_action_id);
                   lstr_act.comments = c__f_encode_base64_string.f_encode_base64_string(ls_notes);
                   if ((bool)(ls_act_in_time != new PBString("Y"))) {
                      lb_overdue = new PBBoolean(true);
                   }
                }
             } while ((bool)(ltr_workflow.SQLCode == (PBLong)0));
             lstr_det.action_count = ll_count;
             PBSQL.Close(uo_wf_rtthis(), c3);
          } else {
             lstr_det.action_count = (PBLong)0;
          }
          // Finds the parent as the index of the first step whose position equals this step's
          // after position, or 0 when none matches. Because workflow_index[i] is i, that index is
          // also the parent's JSON key. For example, step 3 with after position 20, held by step
          // 1, gets parent 1.
          ll_parent = (PBLong)0;
          ll_upper = PBSystemFunctions.UpperBound((PBAny)workflow_after);
          ll_search = (PBLong)1;
          while ((bool)(ll_search <= ll_upper)) {
             if ((bool)((PBLong)((PBArray)workflow_res_no)[ll_search] == (PBLong)((PBArray)workflow_after)[ll_row])) {
                ll_parent = ll_search;
                break;
             }
             ll_search += (PBLong)1;
          }
          // Reads back the same entry filled above before building its JSON row.
          lstr_det = (c__workflow_details_v5)((PBArray)r_workflow.workflow_dets)[ll_row];
          ls_json_id = new PBString("ID: ") + PBSystemFunctions.String((PBAny)lstr_det.position_no);
          // Several actions collapse into one summary row; position 20 with 3 actions gives "ID:
          // 20  (3)", a pointer to the task details, and Overdue if any action was late. A single
          // action shows its completion text and its own due or completion time. With no actions,
          // the row shows the trigger and response-due texts.
          if ((bool)(lstr_det.action_count > (PBLong)1)) {
             ls_json_id += new PBString("  (") + PBSystemFunctions.String((PBAny)lstr_det.action_count) + new PBString(")");
             ls_json_name = lstr_det.action_name;
             ls_json_officer = new PBString("(Multiple Actions - See Task Details...)");
             if ((bool)(lb_overdue == new PBBoolean(true))) {
                ls_json_intime = new PBString("Overdue");
             } else {
                ls_json_intime = new PBString("Intime");
             }
             ls_json_due = new PBString("");
             ls_json_detail = new PBString("");
             ls_status = lstr_det.current_status;
             ll_value = lstr_det.action_count;
             ls_text = lstr_det.action_format;
          } else {
             ls_json_name = lstr_det.action_name;
             ls_json_officer = lstr_det.officer_name;
             if ((bool)(lstr_det.action_count == (PBLong)1)) {
                lstr_act = (c__request_actions_details)((PBArray)lstr_det.action_dets)[(PBLong)1];
                ls_json_detail = lstr_act.action_completed;
                if ((bool)(lstr_act.in_time_ind == new PBString("N"))) {
                   ls_json_intime = new PBString("Overdue");
                } else {
                   ls_json_intime = new PBString("Intime");
                }
                if ((bool)(lstr_det.current_status == new PBString("Completed"))) {
                   ls_json_due = new PBString("Completed: ") + PBSystemFunctions.String((PBAny)lstr_act.outcome_time, new PBString("DD-MM-YY hh:mm"));
                } else {
                   ls_json_due = new PBString("Due: ") + PBSystemFunctions.String((PBAny)lstr_act.due_time, new PBString("DD-MM-YY hh:mm"));
                }
             } else {
                ls_json_detail = lstr_det.how_triggered;
                ls_json_intime = new PBString("");
                ls_json_due = lstr_det.response_due;
             }
             ls_status = lstr_det.current_status;
             ll_value = lstr_det.action_count;
             ls_text = lstr_det.action_format;
          }
          // The action count is narrowed to PBInt for the JSON count field, and the format
          // description is passed as the row's format text.
          uo_insert_json_data(ll_key, ll_parent, ls_json_id, ls_json_name, ls_json_officer, ls_json_detail, ls_status, (PBInt)ll_value, ls_text, ls_json_intime, ls_json_due);
          ll_row += (PBLong)1;
       }
       // Manual actions at position 999 are appended after the profile steps, and only for a real
       // request.
       if ((bool)(request_id > (PBLong)0)) {
          // Keys continue after the last detail entry, so with 4 steps the manual actions get keys
          // 5, 6 and so on, each with parent 0 under the root row.
          ll_row = PBSystemFunctions.UpperBound((PBAny)r_workflow.workflow_dets);
          c4 = new DBCursor("__DBVARPrefix_c4", ls_manual_sql, new IPBValue[] {
                request_id}, ltr_workflow);
          PBSQL.Open(uo_wf_rtthis(), c4);
          do {
             lv_out = new IPBValue[] {
                   ll_action_id,
                   ls_act_responsible,
                   ls_reason_assigned,
                   ls_outcome_code,
                   ls_act_priority_code,
                   ls_act_format,
                   ls_act_finalised,
                   ls_act_in_time,
                   ls_escalated_ind,
                   ldt_assign_time,
                   ldt_outcome_time,
                   ldt_due_time,
                   ls_status_code,
                   ls_change_booked};
             uo_wf_fetch(c4, lv_out, new PBDataType[] {
                   PBDataType.Long,
                   PBDataType.String,
                   PBDataType.String,
                   PBDataType.String,
                   PBDataType.String,
                   PBDataType.String,
                   PBDataType.String,
                   PBDataType.String,
                   PBDataType.String,
                   PBDataType.DateTime,
                   PBDataType.DateTime,
                   PBDataType.DateTime,
                   PBDataType.String,
                   PBDataType.String});
             ll_action_id = (PBLong)lv_out[0];
             ls_act_responsible = (PBString)lv_out[1];
             ls_reason_assigned = (PBString)lv_out[2];
             ls_outcome_code = (PBString)lv_out[3];
             ls_act_priority_code = (PBString)lv_out[4];
             ls_act_format = (PBString)lv_out[5];
             ls_act_finalised = (PBString)lv_out[6];
             ls_act_in_time = (PBString)lv_out[7];
             ls_escalated_ind = (PBString)lv_out[8];
             ldt_assign_time = (PBDateTime)lv_out[9];
             ldt_outcome_time = (PBDateTime)lv_out[10];
             ldt_due_time = (PBDateTime)lv_out[11];
             ls_status_code = (PBString)lv_out[12];
             ls_change_booked = (PBString)lv_out[13];
             // Each manual action becomes its own detail entry holding exactly one action, filled
             // by the same lookups as the step loop. Its status therefore depends on this action
             // alone.
             if ((bool)(ltr_workflow.SQLCode == (PBLong)0)) {
                ll_row++;
                lstr_det = (c__workflow_details_v5)((PBArray)r_workflow.workflow_dets)[r_workflow.workflow_dets.Extend((int)ll_row)];
                lstr_det.key_id = ll_row;
                ll_key = ll_row;
                lstr_act = (c__request_actions_details)((PBArray)lstr_det.action_dets)[lstr_det.action_dets.Extend((int)(PBLong)1)];
                lstr_act.action_id = ll_action_id;
                lstr_act.finalised_ind = ls_act_finalised;
                lstr_act.in_time_ind = ls_act_in_time;
                lstr_act.escalated_ind = ls_escalated_ind;
                lstr_act.assign_time = ldt_assign_time;
                lstr_act.outcome_time = ldt_outcome_time;
                lstr_act.due_time = ldt_due_time;
                lstr_act.status_code = ls_status_code;
                lstr_rs_req_sum = (c__st_rs_req_sum)PBSystemFunctions.PBClone((PBPowerObject)uo_get_escalation_details(ls_service_code, ls_request_code, ls_function_code, ls_reason_assigned, ls_req_responsible, ls_received_by, ls_act_responsible, ldt_due_time));
                lstr_act.escalation_officer = lstr_rs_req_sum.s_officer;
                lstr_act.escalation_datetime = lstr_rs_req_sum.s_datetime;
                if ((bool)(ls_act_finalised == new PBString("Y"))) {
                   lstr_det.current_status = new PBString("Completed");
                } else {
                   if ((bool)(ls_act_in_time == new PBString("Y"))) {
                      ls_text = new PBString(" - Intime");
                   } else {
                      ls_text = new PBString(" - Overdue");
                   }
                   lstr_det.current_status = new PBString("Open") + ls_text;
                }
                lv_out = new IPBValue[] {
                      ls_status};
                uo_wf_select(ls_status_sql, new IPBValue[] {
                      ls_status_code}, lv_out, new PBDataType[] {
                      PBDataType.String});
                ls_status = (PBString)lv_out[0];
                if (uo_wf_sqlca_ok()) {
                   lstr_act.status = ls_status;
                }
                if (!uo_wf_is_blank(ls_act_responsible)) {
                   lv_out = new IPBValue[] {
                         ls_surname,
                         ls_given_names};
                   uo_wf_select(ls_responsible_sql, new IPBValue[] {
                         ls_act_responsible}, lv_out, new PBDataType[] {
                         PBDataType.String,
                         PBDataType.String});
                   ls_surname = (PBString)lv_out[0];
                   ls_given_names = (PBString)lv_out[1];
                   if (uo_wf_sqlca_ok()) {
                      if ((bool)PBSystemFunctions.IsNull((PBAny)ls_surname)) {
                         ls_surname = new PBString("");
                      }
                      if ((bool)PBSystemFunctions.IsNull((PBAny)ls_given_names)) {
                         ls_given_names = new PBString("");
                      }
                      ls_officer_name = PBSystemFunctions.Trim(ls_surname + new PBString(" ") + ls_given_names);
                      lstr_act.action_officer = ls_officer_name;
                   }
                }
                if (!uo_wf_is_blank(ls_act_priority_code)) {
                   lv_out = new IPBValue[] {
                         ls_priority_name};
                   uo_wf_select(ls_priority_sql, new IPBValue[] {
                         ls_act_priority_code}, lv_out, new PBDataType[] {
                         PBDataType.String});
                   ls_priority_name = (PBString)lv_out[0];
                   if (uo_wf_sqlca_ok()) {
                      lstr_act.priority = ls_priority_name;
                   }
                }
                // Manual actions skip the format mapping and always show the type "Manual Action".
                lstr_act.action_type = new PBString("Manual Action");
                if (!uo_wf_is_blank(ls_reason_assigned)) {
                   lv_out = new IPBValue[] {
                         ls_assign_name};
                   uo_wf_select(ls_assign_name_sql, new IPBValue[] {
                         ls_service_code,
                         ls_request_code,
                         ls_function_code,
                         ls_reason_assigned}, lv_out, new PBDataType[] {
                         PBDataType.String});
                   ls_assign_name = (PBString)lv_out[0];
                   if (uo_wf_sqlca_ok()) {
                      lstr_act.action_required = ls_assign_name;
                   }
                }
                ls_outcome = new PBString("");
                if (!uo_wf_is_blank(ls_outcome_code)) {
                   lv_out = new IPBValue[] {
                         ls_outcome_name};
                   uo_wf_select(ls_action_name_sql, new IPBValue[] {
                         ls_outcome_code}, lv_out, new PBDataType[] {
                         PBDataType.String});
                   ls_outcome_name = (PBString)lv_out[0];
                   if (uo_wf_sqlca_ok()) {
                      lstr_act.action_completed = ls_outcome_name;
                      if ((bool)(ls_act_finalised == new PBString("Y"))) {
                         ls_outcome = c__f_rs_who_closed_act.f_rs_who_closed_act(ll_action_id);
                         if (uo_wf_is_blank(ls_outcome)) {
                            ls_outcome = new PBString("");
                         } else {
                            ls_outcome = ls_outcome_name + new PBString(" by ") + c__f_rs_get_officer_name.f_rs_get_officer_name(ls_outcome);
                         }
                      } else {
                         ls_outcome = new PBString("");
                      }
                   }
                }
                lstr_act.outcome = ls_outcome;
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_change_booked)) {
                   ls_change_booked = new PBString("N");
                }
                lstr_act.can_modify_act_due = ls_change_booked;
                ls_notes = c__f_rs_get_actn_notes.f_rs_get_actn_notes(ll_action_id);
                lstr_act.comments = c__f_encode_base64_string.f_encode_base64_string(ls_notes);
                // The detail fields are copied from the action because no profile row exists for
                // position 999. The due text uses a dd/mmm/yyyy format, unlike the JSON row's
                // DD-MM-YY form.
                lstr_det.action_name = lstr_act.action_required;
                lstr_det.action_format = lstr_act.action_type;
                lstr_det.priority = lstr_act.priority;
                lstr_det.response_due = new PBString("Due: ") + PBSystemFunctions.String((PBAny)ldt_due_time, new PBString("dd/mmm/yyyy hh:mm"));
                lstr_det.notify_officer = new PBString("");
                lstr_det.notify_customer = new PBString("");
                lstr_det.officer_name = lstr_act.action_officer;
                lstr_det.how_triggered = new PBString("Manual Action");
                lstr_det.position_no = (PBLong)999;
                lstr_det.after_position_no = (PBLong)0;
                lstr_det.fasttrack = new PBString("N");
                lstr_det.action_count = (PBLong)1;
                ll_parent = (PBLong)0;
                ls_json_id = new PBString("ID: 999 (Manual Action)");
                ls_json_name = lstr_det.action_name;
                ls_json_officer = lstr_det.officer_name;
                ls_json_detail = lstr_act.action_completed;
                if ((bool)(lstr_act.in_time_ind == new PBString("N"))) {
                   ls_json_intime = new PBString("Overdue");
                } else {
                   ls_json_intime = new PBString("Intime");
                }
                if ((bool)(lstr_det.current_status == new PBString("Completed"))) {
                   ls_json_due = new PBString("Completed: ") + PBSystemFunctions.String((PBAny)lstr_act.outcome_time, new PBString("DD-MM-YY hh:mm"));
                } else {
                   ls_json_due = new PBString("Due: ") + PBSystemFunctions.String((PBAny)lstr_act.due_time, new PBString("DD-MM-YY hh:mm"));
                }
                ls_status = lstr_det.current_status;
                ll_value = lstr_det.action_count;
                ls_text = lstr_det.action_format;
                uo_insert_json_data(ll_key, ll_parent, ls_json_id, ls_json_name, ls_json_officer, ls_json_detail, ls_status, (PBInt)ll_value, ls_text, ls_json_intime, ls_json_due);
             }
          } while ((bool)(ltr_workflow.SQLCode == (PBLong)0));
          PBSQL.Close(uo_wf_rtthis(), c4);
       }
       // The foot call comes after the last data row, and istr_json is copied into json_data only
       // after it.
       uo_insert_json_foot();
       r_workflow.json_data = istr_json;
       r_workflow.service_name = ls_service_name;
       r_workflow.request_name = ls_request_name;
       r_workflow.function_name = ls_function_name;
       r_workflow.service_code = ls_service_code;
       r_workflow.request_code = ls_request_code;
       r_workflow.function_code = ls_function_code;
       r_workflow.priority_name = ls_req_priority_name;
       r_workflow.responsible_name = ls_responsible_name;
       // ls_after_assign is reused as scratch for the response time. 3 days and 4 hours give "3
       // Day/s 4 Hour/s", and hours alone give " 4 Hour/s", trimmed to "4 Hour/s". A null or 0
       // part is left out.
       ls_after_assign = new PBString("");
       if (!(bool)(PBSystemFunctions.IsNull((PBAny)ll_normal_response) | ll_normal_response == (PBLong)0)) {
          ls_after_assign = PBSystemFunctions.String((PBAny)ll_normal_response) + new PBString(" Day/s");
       }
       if (!(bool)(PBSystemFunctions.IsNull((PBAny)ll_normal_hours) | ll_normal_hours == (PBLong)0)) {
          ls_after_assign += new PBString(" ") + PBSystemFunctions.String((PBAny)ll_normal_hours) + new PBString(" Hour/s");
       }
       r_workflow.response_time = PBSystemFunctions.Trim(ls_after_assign);
    } else {
       // With no profile step, the service, request and function names stay at their declaration
       // defaults, because they are only looked up in the branch above. ws_status is -1 on both
       // paths, and the message tells a count-only request apart from a missing workflow.
       r_workflow.service_name = ls_service_name;
       r_workflow.request_name = ls_request_name;
       r_workflow.function_name = ls_function_name;
       r_workflow.service_code = ls_service_code;
       r_workflow.request_code = ls_request_code;
       r_workflow.function_code = ls_function_code;
       r_workflow.priority_name = ls_req_priority_name;
       if ((bool)(ls_count_only == new PBString("Y"))) {
          r_workflow.ws_status = (PBLong)(-1);
          r_workflow.ws_message = new PBString("Count Only Request - No Workflow");
       } else {
          r_workflow.ws_status = (PBLong)(-1);
          r_workflow.ws_message = new PBString("No workflow found");
       }
       r_workflow.responsible_name = ls_responsible_name;
    }
    // ltr_workflow is stopped on both paths before the result is returned.
    PBSQL.Stop(uo_wf_rtthis(), ltr_workflow);
    return r_workflow;
}

}
