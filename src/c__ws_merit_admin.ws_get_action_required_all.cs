/*
 * Returns every row of the sr_actn_reqd_code table to a web-service caller as a
 * c__action_reqd_list, but only after the given user id and password pass
 * c__f_check_login.f_check_login. A failed login yields a list that carries only the login's
 * status and message. A passed login opens a cursor over 80 selected columns, fetches it row by
 * row into local variables, copies each row into one reused c__action_reqd_details object and
 * appends a clone of that object to the list's action_reqd_det array. The cursor runs on the
 * application's sqlca transaction and is closed after the loop. Before returning, Stop is called
 * on sqlca unless the login message contains "database".
 */
using System;
using Sybase.PowerBuilder;

public partial class c__ws_merit_admin : PBNonVisualObject
{
    /// <summary>
    /// Web-service entry point that takes the caller's credentials and returns the action-required
    /// list. The SELECT has no WHERE clause, so a validated caller gets the whole table. The result
    /// always comes back as an object and never as null, whichever path is taken. On a failed login
    /// it holds the login status and message. On success it holds one action_reqd_det entry per
    /// fetched row. No rows at all leaves that array with nothing appended.
    /// </summary>
    [PBFunction("ws_get_action_required_all")]
    public virtual c__action_reqd_list ws_get_action_required_all(PBString user_id, PBString password)
    {
        // The long locals hold the numeric columns of the current row and start at the
        // PowerBuilder default of 0. ll_item is the running count of rows appended so far, and its
        // value is the array position for the next entry. li_count holds the result of the Pos
        // search near the end.
        PBLong   ll_status = PBLong.DefaultValue;
        PBLong   ll_item = PBLong.DefaultValue;
        PBLong   li_count = PBLong.DefaultValue;
        PBLong   ll_if_over_days = PBLong.DefaultValue;
        PBLong   ll_if_over_hrs = PBLong.DefaultValue;
        PBLong   ll_if_under_days = PBLong.DefaultValue;
        PBLong   ll_if_under_hrs = PBLong.DefaultValue;
        PBLong   ll_esc2_over_days = PBLong.DefaultValue;
        PBLong   ll_esc2_over_hrs = PBLong.DefaultValue;
        PBLong   ll_esc3_over_days = PBLong.DefaultValue;
        PBLong   ll_esc3_over_hrs = PBLong.DefaultValue;
        PBLong   ll_esc4_over_days = PBLong.DefaultValue;
        PBLong   ll_esc4_over_hrs = PBLong.DefaultValue;
        PBLong   ll_esc5_over_days = PBLong.DefaultValue;
        PBLong   ll_esc5_over_hrs = PBLong.DefaultValue;
        // Each string local receives one column of the fetched row. The bind array and the
        // read-back list both refer to these names, so adding or removing a column means editing
        // the SELECT, the bind array, the type array, the read-back list and the detail copy
        // together.
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_assign_code = PBString.DefaultValue;
        PBString ls_assign_name = PBString.DefaultValue;
        PBString ls_escalation_ind = PBString.DefaultValue;
        PBString ls_priority_code = PBString.DefaultValue;
        PBString ls_action_format = PBString.DefaultValue;
        PBString ls_active_ind = PBString.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBString ls_over_act_off = PBString.DefaultValue;
        PBString ls_over_res_off = PBString.DefaultValue;
        PBString ls_over_sup_off = PBString.DefaultValue;
        PBString ls_over_inp_off = PBString.DefaultValue;
        PBString ls_over_oth_off = PBString.DefaultValue;
        PBString ls_under_act_off = PBString.DefaultValue;
        PBString ls_under_res_off = PBString.DefaultValue;
        PBString ls_under_sup_off = PBString.DefaultValue;
        PBString ls_under_inp_off = PBString.DefaultValue;
        PBString ls_under_oth_off = PBString.DefaultValue;
        PBString ls_atime_act_off = PBString.DefaultValue;
        PBString ls_atime_res_off = PBString.DefaultValue;
        PBString ls_atime_sup_off = PBString.DefaultValue;
        PBString ls_atime_inp_off = PBString.DefaultValue;
        PBString ls_atime_oth_off = PBString.DefaultValue;
        PBString ls_over_log = PBString.DefaultValue;
        PBString ls_under_log = PBString.DefaultValue;
        PBString ls_atime_log = PBString.DefaultValue;
        PBString ls_allow_man_ind = PBString.DefaultValue;
        PBString ls_esc1_priority = PBString.DefaultValue;
        PBString ls_esc1_up_priority = PBString.DefaultValue;
        PBString ls_esc2_act_off = PBString.DefaultValue;
        PBString ls_esc2_res_off = PBString.DefaultValue;
        PBString ls_esc2_sup_off = PBString.DefaultValue;
        PBString ls_esc2_inp_off = PBString.DefaultValue;
        PBString ls_esc2_oth_off = PBString.DefaultValue;
        PBString ls_esc2_log = PBString.DefaultValue;
        PBString ls_esc2_esc_ind = PBString.DefaultValue;
        PBString ls_esc2_up_priority = PBString.DefaultValue;
        PBString ls_esc2_priority = PBString.DefaultValue;
        PBString ls_esc3_act_off = PBString.DefaultValue;
        PBString ls_esc3_res_off = PBString.DefaultValue;
        PBString ls_esc3_sup_off = PBString.DefaultValue;
        PBString ls_esc3_inp_off = PBString.DefaultValue;
        PBString ls_esc3_oth_off = PBString.DefaultValue;
        PBString ls_esc3_log = PBString.DefaultValue;
        PBString ls_esc3_esc_ind = PBString.DefaultValue;
        PBString ls_esc3_up_priority = PBString.DefaultValue;
        PBString ls_esc3_priority = PBString.DefaultValue;
        PBString ls_esc4_act_off = PBString.DefaultValue;
        PBString ls_esc4_res_off = PBString.DefaultValue;
        PBString ls_esc4_sup_off = PBString.DefaultValue;
        PBString ls_esc4_inp_off = PBString.DefaultValue;
        PBString ls_esc4_oth_off = PBString.DefaultValue;
        PBString ls_esc4_log = PBString.DefaultValue;
        PBString ls_esc4_esc_ind = PBString.DefaultValue;
        PBString ls_esc4_up_priority = PBString.DefaultValue;
        PBString ls_esc4_priority = PBString.DefaultValue;
        PBString ls_esc5_act_off = PBString.DefaultValue;
        PBString ls_esc5_res_off = PBString.DefaultValue;
        PBString ls_esc5_sup_off = PBString.DefaultValue;
        PBString ls_esc5_inp_off = PBString.DefaultValue;
        PBString ls_esc5_oth_off = PBString.DefaultValue;
        PBString ls_esc5_log = PBString.DefaultValue;
        PBString ls_esc5_esc_ind = PBString.DefaultValue;
        PBString ls_esc5_up_priority = PBString.DefaultValue;
        PBString ls_esc5_priority = PBString.DefaultValue;
        // lb_ok takes the validated flag from the login result, and it alone chooses between the
        // error path and the fetch path.
        PBBoolean lb_ok = PBBoolean.DefaultValue;
        // The list object returned in every case, created through the current PowerBuilder
        // session. On the success path only its action_reqd_det array is filled. Its ws_status and
        // ws_message fields are set only on the failed-login path.
        c__action_reqd_list lztr_web_service_result = (c__action_reqd_list)((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_reqd_list));
        
        // One detail object serves every row. Each loop pass overwrites all of its copied fields
        // and appends a clone, so the list never holds this instance itself.
        c__action_reqd_details luo_action_detail = (c__action_reqd_details)((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_reqd_details));
        
        // The instance created here is replaced at once by the cloned login result on the next
        // statement.
        c__login_result luo_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        
        
        // Credential checking is left to f_check_login, and its result is cloned before use. From
        // it this method takes only three values: the validated flag, a status and a message.
        luo_login_result = PBSystemFunctions.PBClone(
            c__f_check_login.f_check_login(user_id, password));
        // These three values are read before the branch because ls_message is also used after it,
        // in the "database" test that decides whether Stop runs.
        lb_ok = luo_login_result.validated;
        ll_status = luo_login_result.ws_status;
        ls_message = luo_login_result.ws_message;
        // we get back valid indicator, web service status (defaulted to 
        // not auth), and web service message (defaulted to not authorised
        if ((bool)(lb_ok == new PBBoolean(false))) {
            // A failed login copies the login status and message into the result unchanged and
            // leaves action_reqd_det untouched, so the database is not queried.
            lztr_web_service_result.ws_status = ll_status;
            lztr_web_service_result.ws_message = ls_message;
        } else {
        // Every query in this branch runs on the cursor variable declared here, which is bound to
        // the shared sqlca transaction.
        Sybase.PowerBuilder.DB.DBCursor __dbcursor0 = null;
        
        // The SELECT names 80 columns from sr_actn_reqd_code, with no WHERE or ORDER BY. The rows
        // therefore come back in whatever order the database chooses. The position of each column
        // here must match its slot in the bind array, the outputInfo array, the type array and the
        // read-back assignments.
        __dbcursor0 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new String[] {"select service_code, " + 
              "request_code, " + 
              "function_code, " + 
              "assign_code, " + 
              "assign_name, " + 
              "escalation_ind, " + 
              "priority_code, " + 
              "action_format, " + 
              "active_ind, " + 
              "if_over_days, " + 
              "if_over_hrs, " + 
              "if_under_days, " + 
              "if_under_hrs, " + 
              "over_act_off, " + 
              "over_res_off, " + 
              "over_sup_off, " + 
              "over_inp_off, " + 
              "over_oth_off, " + 
              "under_act_off, " + 
              "under_res_off, " + 
              "under_sup_off, " + 
              "under_inp_off, " + 
              "under_oth_off, " + 
              "atime_act_off, " + 
              "atime_res_off, " + 
              "atime_sup_off, " + 
              "atime_inp_off, " + 
              "atime_oth_off, " + 
              "over_log, " + 
              "under_log, " + 
              "atime_log, " + 
              "esc1_up_priority, " + 
              "esc1_priority, " + 
              "esc2_act_off, " + 
              "esc2_res_off, " + 
              "esc2_sup_off, " + 
              "esc2_inp_off, " + 
              "esc2_oth_off, " + 
              "esc2_log, " + 
              "esc2_esc_ind, " + 
              "esc2_over_days, " + 
              "esc2_over_hrs, " + 
              "esc2_up_priority, " + 
              "esc2_priority, " + 
              "esc3_act_off, " + 
              "esc3_res_off, " + 
              "esc3_sup_off, " + 
              "esc3_inp_off, " + 
              "esc3_oth_off, " + 
              "esc3_log, " + 
              "esc3_esc_ind, " + 
              "esc3_over_days, " + 
              "esc3_over_hrs, " + 
              "esc3_up_priority, " + 
              "esc3_priority, " + 
              "esc4_act_off, " + 
              "esc4_res_off, " + 
              "esc4_sup_off, " + 
              "esc4_inp_off, " + 
              "esc4_oth_off, " + 
              "esc4_log, " + 
              "esc4_esc_ind, " + 
              "esc4_over_days, " + 
              "esc4_over_hrs, " + 
              "esc4_up_priority, " + 
              "esc4_priority, " + 
              "esc5_act_off, " + 
              "esc5_res_off, " + 
              "esc5_sup_off, " + 
              "esc5_inp_off, " + 
              "esc5_oth_off, " + 
              "esc5_log, " + 
              "esc5_esc_ind, " + 
              "esc5_over_days, " + 
              "esc5_over_hrs, " + 
              "esc5_log, " + 
              "esc5_esc_ind, " + 
              "esc5_up_priority, " + 
              "esc5_priority, " + 
              "allow_man_ind " + 
              "from sr_actn_reqd_code "}, 
                null, c__traveller.GetCurrentApplication().sqlca);
        
        // The same cursor is built again, with an identical statement, only when the variable is
        // still null after the first construction.
        if (__dbcursor0 == null) {
        __dbcursor0 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new String[] {"select service_code, " + 
              "request_code, " + 
              "function_code, " + 
              "assign_code, " + 
              "assign_name, " + 
              "escalation_ind, " + 
              "priority_code, " + 
              "action_format, " + 
              "active_ind, " + 
              "if_over_days, " + 
              "if_over_hrs, " + 
              "if_under_days, " + 
              "if_under_hrs, " + 
              "over_act_off, " + 
              "over_res_off, " + 
              "over_sup_off, " + 
              "over_inp_off, " + 
              "over_oth_off, " + 
              "under_act_off, " + 
              "under_res_off, " + 
              "under_sup_off, " + 
              "under_inp_off, " + 
              "under_oth_off, " + 
              "atime_act_off, " + 
              "atime_res_off, " + 
              "atime_sup_off, " + 
              "atime_inp_off, " + 
              "atime_oth_off, " + 
              "over_log, " + 
              "under_log, " + 
              "atime_log, " + 
              "esc1_up_priority, " + 
              "esc1_priority, " + 
              "esc2_act_off, " + 
              "esc2_res_off, " + 
              "esc2_sup_off, " + 
              "esc2_inp_off, " + 
              "esc2_oth_off, " + 
              "esc2_log, " + 
              "esc2_esc_ind, " + 
              "esc2_over_days, " + 
              "esc2_over_hrs, " + 
              "esc2_up_priority, " + 
              "esc2_priority, " + 
              "esc3_act_off, " + 
              "esc3_res_off, " + 
              "esc3_sup_off, " + 
              "esc3_inp_off, " + 
              "esc3_oth_off, " + 
              "esc3_log, " + 
              "esc3_esc_ind, " + 
              "esc3_over_days, " + 
              "esc3_over_hrs, " + 
              "esc3_up_priority, " + 
              "esc3_priority, " + 
              "esc4_act_off, " + 
              "esc4_res_off, " + 
              "esc4_sup_off, " + 
              "esc4_inp_off, " + 
              "esc4_oth_off, " + 
              "esc4_log, " + 
              "esc4_esc_ind, " + 
              "esc4_over_days, " + 
              "esc4_over_hrs, " + 
              "esc4_up_priority, " + 
              "esc4_priority, " + 
              "esc5_act_off, " + 
              "esc5_res_off, " + 
              "esc5_sup_off, " + 
              "esc5_inp_off, " + 
              "esc5_oth_off, " + 
              "esc5_log, " + 
              "esc5_esc_ind, " + 
              "esc5_over_days, " + 
              "esc5_over_hrs, " + 
              "esc5_log, " + 
              "esc5_esc_ind, " + 
              "esc5_up_priority, " + 
              "esc5_priority, " + 
              "allow_man_ind " + 
              "from sr_actn_reqd_code "}, 
                null, c__traveller.GetCurrentApplication().sqlca);
        }
        
        
        
        // The cursor must be opened before the first Fetch. It is opened with the current session
        // handle, and the same handle is used for the fetch and for the close.
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __dbcursor0);
        
    // If we got any rows, then process them.
    while(true) {
      
        // A new bind array is built on each pass from the current local values. Its 80 slots
        // follow the SELECT order one for one, and Fetch writes the new row into these slots.
        Sybase.PowerBuilder.IPBValue[] __dbdata1 = 
                 new Sybase.PowerBuilder.IPBValue[] {ls_service_code,
                                                 ls_request_code,
                                                 ls_function_code,
                                                 ls_assign_code,
                                                 ls_assign_name,
                                                 ls_escalation_ind,
                                                 ls_priority_code,
                                                 ls_action_format,
                                                 ls_active_ind,
                                                 ll_if_over_days,
                                                 ll_if_over_hrs,
                                                 ll_if_under_days,
                                                 ll_if_under_hrs,
                                                 ls_over_act_off,
                                                 ls_over_res_off,
                                                 ls_over_sup_off,
                                                 ls_over_inp_off,
                                                 ls_over_oth_off,
                                                 ls_under_act_off,
                                                 ls_under_res_off,
                                                 ls_under_sup_off,
                                                 ls_under_inp_off,
                                                 ls_under_oth_off,
                                                 ls_atime_act_off,
                                                 ls_atime_res_off,
                                                 ls_atime_sup_off,
                                                 ls_atime_inp_off,
                                                 ls_atime_oth_off,
                                                 ls_over_log,
                                                 ls_under_log,
                                                 ls_atime_log,
                                                 ls_esc1_up_priority,
                                                 ls_esc1_priority,
                                                 ls_esc2_act_off,
                                                 ls_esc2_res_off,
                                                 ls_esc2_sup_off,
                                                 ls_esc2_inp_off,
                                                 ls_esc2_oth_off,
                                                 ls_esc2_log,
                                                 ls_esc2_esc_ind,
                                                 ll_esc2_over_days,
                                                 ll_esc2_over_hrs,
                                                 ls_esc2_up_priority,
                                                 ls_esc2_priority,
                                                 ls_esc3_act_off,
                                                 ls_esc3_res_off,
                                                 ls_esc3_sup_off,
                                                 ls_esc3_inp_off,
                                                 ls_esc3_oth_off,
                                                 ls_esc3_log,
                                                 ls_esc3_esc_ind,
                                                 ll_esc3_over_days,
                                                 ll_esc3_over_hrs,
                                                 ls_esc3_up_priority,
                                                 ls_esc3_priority,
                                                 ls_esc4_act_off,
                                                 ls_esc4_res_off,
                                                 ls_esc4_sup_off,
                                                 ls_esc4_inp_off,
                                                 ls_esc4_oth_off,
                                                 ls_esc4_log,
                                                 ls_esc4_esc_ind,
                                                 ll_esc4_over_days,
                                                 ll_esc4_over_hrs,
                                                 ls_esc4_up_priority,
                                                 ls_esc4_priority,
                                                 ls_esc5_act_off,
                                                 ls_esc5_res_off,
                                                 ls_esc5_sup_off,
                                                 ls_esc5_inp_off,
                                                 ls_esc5_oth_off,
                                                 ls_esc5_log,
                                                 ls_esc5_esc_ind,
                                                 ll_esc5_over_days,
                                                 ll_esc5_over_hrs,
                                                 ls_esc5_log,
                                                 ls_esc5_esc_ind,
                                                 ls_esc5_up_priority,
                                                 ls_esc5_priority,
                                                 ls_allow_man_ind};
        // The session handle and a new statement description are also rebuilt on each pass. Each
        // Fetch therefore gets its own statement object.
        IntPtr __sessionhandle2 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // The outputInfo array has one entry per selected column, so its length of 80 has to grow
        // or shrink along with the SELECT list. Each entry is built with the same false argument.
        Sybase.PowerBuilder.DB.DBOutputVarInfo[] outputInfo = new Sybase.PowerBuilder.DB.DBOutputVarInfo[80];
        outputInfo[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[1] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[2] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[3] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[4] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[5] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[6] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[7] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[8] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[9] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[10] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[11] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[12] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[13] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[14] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[15] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[16] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[17] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[18] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[19] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[20] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[21] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[22] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[23] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[24] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[25] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[26] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[27] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[28] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[29] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[30] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[31] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[32] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[33] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[34] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[35] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[36] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[37] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[38] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[39] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[40] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[41] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[42] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[43] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[44] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[45] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[46] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[47] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[48] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[49] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[50] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[51] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[52] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[53] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[54] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[55] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[56] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[57] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[58] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[59] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[60] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[61] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[62] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[63] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[64] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[65] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[66] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[67] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[68] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[69] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[70] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[71] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[72] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[73] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[74] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[75] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[76] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[77] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[78] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        outputInfo[79] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        // The statement uses DBFetchDirection.Next, so each Fetch moves the cursor forward by one
        // row.
        Sybase.PowerBuilder.DB.DBStatement dbstmt4 = new Sybase.PowerBuilder.DB.DBStatement(
        outputInfo, 
        Sybase.PowerBuilder.DB.DBFetchDirection.Next);
        
        // This type list gives the expected data type of each of the 80 positions, in SELECT
        // order. Positions 9 to 12, 40 to 41, 51 to 52, 62 to 63 and 73 to 74 are Long and every
        // other position is String. These match the PBLong casts in the read-back lines below, so
        // a mismatch here would make those casts fail.
        PBDataType[] __inoutTypes = new PBDataType[] {PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String};
        // Fetch places the values in __dbdata1 rather than in the named locals, so the row has to
        // be copied back out of the array by position. After the call, the result is reported in
        // sqlca.SQLCode.
        Sybase.PowerBuilder.DB.PBSQL.Fetch(__sessionhandle2, __dbcursor0, 
        dbstmt4, 
        __inoutTypes,
        __dbdata1); 
        // These read-back lines copy each array slot into its local by index. The index used must
        // equal the column's position in the SELECT. For example, slot 9 holds if_over_days, the
        // tenth column, and is read with a PBLong cast.
        ls_service_code=(PBString)__dbdata1[0];
        ls_request_code=(PBString)__dbdata1[1];
        ls_function_code=(PBString)__dbdata1[2];
        ls_assign_code=(PBString)__dbdata1[3];
        ls_assign_name=(PBString)__dbdata1[4];
        ls_escalation_ind=(PBString)__dbdata1[5];
        ls_priority_code=(PBString)__dbdata1[6];
        ls_action_format=(PBString)__dbdata1[7];
        ls_active_ind=(PBString)__dbdata1[8];
        ll_if_over_days=(PBLong)__dbdata1[9];
        ll_if_over_hrs=(PBLong)__dbdata1[10];
        ll_if_under_days=(PBLong)__dbdata1[11];
        ll_if_under_hrs=(PBLong)__dbdata1[12];
        ls_over_act_off=(PBString)__dbdata1[13];
        ls_over_res_off=(PBString)__dbdata1[14];
        ls_over_sup_off=(PBString)__dbdata1[15];
        ls_over_inp_off=(PBString)__dbdata1[16];
        ls_over_oth_off=(PBString)__dbdata1[17];
        ls_under_act_off=(PBString)__dbdata1[18];
        ls_under_res_off=(PBString)__dbdata1[19];
        ls_under_sup_off=(PBString)__dbdata1[20];
        ls_under_inp_off=(PBString)__dbdata1[21];
        ls_under_oth_off=(PBString)__dbdata1[22];
        ls_atime_act_off=(PBString)__dbdata1[23];
        ls_atime_res_off=(PBString)__dbdata1[24];
        ls_atime_sup_off=(PBString)__dbdata1[25];
        ls_atime_inp_off=(PBString)__dbdata1[26];
        ls_atime_oth_off=(PBString)__dbdata1[27];
        ls_over_log=(PBString)__dbdata1[28];
        ls_under_log=(PBString)__dbdata1[29];
        ls_atime_log=(PBString)__dbdata1[30];
        ls_esc1_up_priority=(PBString)__dbdata1[31];
        ls_esc1_priority=(PBString)__dbdata1[32];
        ls_esc2_act_off=(PBString)__dbdata1[33];
        ls_esc2_res_off=(PBString)__dbdata1[34];
        ls_esc2_sup_off=(PBString)__dbdata1[35];
        ls_esc2_inp_off=(PBString)__dbdata1[36];
        ls_esc2_oth_off=(PBString)__dbdata1[37];
        ls_esc2_log=(PBString)__dbdata1[38];
        ls_esc2_esc_ind=(PBString)__dbdata1[39];
        ll_esc2_over_days=(PBLong)__dbdata1[40];
        ll_esc2_over_hrs=(PBLong)__dbdata1[41];
        ls_esc2_up_priority=(PBString)__dbdata1[42];
        ls_esc2_priority=(PBString)__dbdata1[43];
        ls_esc3_act_off=(PBString)__dbdata1[44];
        ls_esc3_res_off=(PBString)__dbdata1[45];
        ls_esc3_sup_off=(PBString)__dbdata1[46];
        ls_esc3_inp_off=(PBString)__dbdata1[47];
        ls_esc3_oth_off=(PBString)__dbdata1[48];
        ls_esc3_log=(PBString)__dbdata1[49];
        ls_esc3_esc_ind=(PBString)__dbdata1[50];
        ll_esc3_over_days=(PBLong)__dbdata1[51];
        ll_esc3_over_hrs=(PBLong)__dbdata1[52];
        ls_esc3_up_priority=(PBString)__dbdata1[53];
        ls_esc3_priority=(PBString)__dbdata1[54];
        ls_esc4_act_off=(PBString)__dbdata1[55];
        ls_esc4_res_off=(PBString)__dbdata1[56];
        ls_esc4_sup_off=(PBString)__dbdata1[57];
        ls_esc4_inp_off=(PBString)__dbdata1[58];
        ls_esc4_oth_off=(PBString)__dbdata1[59];
        ls_esc4_log=(PBString)__dbdata1[60];
        ls_esc4_esc_ind=(PBString)__dbdata1[61];
        ll_esc4_over_days=(PBLong)__dbdata1[62];
        ll_esc4_over_hrs=(PBLong)__dbdata1[63];
        ls_esc4_up_priority=(PBString)__dbdata1[64];
        ls_esc4_priority=(PBString)__dbdata1[65];
        ls_esc5_act_off=(PBString)__dbdata1[66];
        ls_esc5_res_off=(PBString)__dbdata1[67];
        ls_esc5_sup_off=(PBString)__dbdata1[68];
        ls_esc5_inp_off=(PBString)__dbdata1[69];
        ls_esc5_oth_off=(PBString)__dbdata1[70];
        ls_esc5_log=(PBString)__dbdata1[71];
        ls_esc5_esc_ind=(PBString)__dbdata1[72];
        ll_esc5_over_days=(PBLong)__dbdata1[73];
        ll_esc5_over_hrs=(PBLong)__dbdata1[74];
        // Slots 75 and 76 go into the same two locals as slots 71 and 72, because the SELECT lists
        // esc5_log and esc5_esc_ind at both places. The later read is the value that is kept.
        ls_esc5_log=(PBString)__dbdata1[75];
        ls_esc5_esc_ind=(PBString)__dbdata1[76];
        ls_esc5_up_priority=(PBString)__dbdata1[77];
        ls_esc5_priority=(PBString)__dbdata1[78];
        ls_allow_man_ind=(PBString)__dbdata1[79];
        // The loop ends when SQLCode is anything other than 0, whether that is the end of the rows
        // or an error. The check comes before the copy, so a fetch that did not return a row never
        // adds an entry. With three rows, the fourth fetch fails and ll_item stays at 3.
        if (!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
            break;
        }
    
        // The counter goes up before the append, so the first row gets position 1, which matches
        // PowerBuilder's 1-based arrays. The second row gets position 2, and so on.
        ll_item = ll_item + 1;
        // This block copies the current row field by field into the shared detail object. Every
        // field that the object receives is overwritten on each pass, so no field keeps a value
        // from an earlier row.
        luo_action_detail.service_code = ls_service_code;
        luo_action_detail.request_code = ls_request_code;
        luo_action_detail.function_code = ls_function_code;
        luo_action_detail.assign_code = ls_assign_code;
        luo_action_detail.assign_name = ls_assign_name;
        luo_action_detail.priority_code = ls_priority_code;
        luo_action_detail.action_format = ls_action_format;
        luo_action_detail.active_ind = ls_active_ind;
        luo_action_detail.if_over_days = ll_if_over_days;
        luo_action_detail.if_over_hrs = ll_if_over_hrs;
        luo_action_detail.if_under_days = ll_if_under_days;
        luo_action_detail.if_under_hrs = ll_if_under_hrs;
        luo_action_detail.over_act_off = ls_over_act_off;
        luo_action_detail.over_sup_off = ls_over_sup_off;
        luo_action_detail.over_res_off = ls_over_res_off;
        luo_action_detail.over_inp_off = ls_over_inp_off;
        luo_action_detail.over_oth_off = ls_over_oth_off;
        luo_action_detail.under_act_off = ls_under_act_off;
        luo_action_detail.under_res_off = ls_under_res_off;
        luo_action_detail.under_sup_off = ls_under_sup_off;
        luo_action_detail.under_inp_off = ls_under_inp_off;
        luo_action_detail.under_oth_off = ls_under_oth_off;
        luo_action_detail.atime_act_off = ls_atime_act_off;
        luo_action_detail.atime_res_off = ls_atime_res_off;
        luo_action_detail.atime_sup_off = ls_atime_sup_off;
        luo_action_detail.atime_inp_off = ls_atime_inp_off;
        luo_action_detail.atime_oth_off = ls_atime_oth_off;
        luo_action_detail.over_log = ls_over_log;
        luo_action_detail.under_log = ls_under_log;
        luo_action_detail.atime_log = ls_atime_log;
        // The esc1 tier has only the two priority values in the SELECT. Tiers esc2 to esc5 each
        // also carry five office strings, a log string, an escalation indicator and over-days and
        // over-hours counts.
        luo_action_detail.esc1_up_priority = ls_esc1_up_priority;
        luo_action_detail.esc1_priority = ls_esc1_priority;
        luo_action_detail.esc2_act_off = ls_esc2_act_off;
        luo_action_detail.esc2_res_off = ls_esc2_res_off;
        luo_action_detail.esc2_sup_off = ls_esc2_sup_off;
        luo_action_detail.esc2_inp_off = ls_esc2_inp_off;
        luo_action_detail.esc2_oth_off = ls_esc2_oth_off;
        luo_action_detail.esc2_log = ls_esc2_log;
        luo_action_detail.esc2_esc_ind = ls_esc2_esc_ind;
        luo_action_detail.esc2_over_days = ll_esc2_over_days;
        luo_action_detail.esc2_over_hrs = ll_esc2_over_hrs;
        luo_action_detail.esc2_up_priority = ls_esc2_up_priority;
        luo_action_detail.esc2_priority = ls_esc2_priority;
        luo_action_detail.esc3_act_off = ls_esc3_act_off;
        luo_action_detail.esc3_res_off = ls_esc3_res_off;
        luo_action_detail.esc3_sup_off = ls_esc3_sup_off;
        luo_action_detail.esc3_inp_off = ls_esc3_inp_off;
        luo_action_detail.esc3_oth_off = ls_esc3_oth_off;
        luo_action_detail.esc3_log = ls_esc3_log;
        luo_action_detail.esc3_esc_ind = ls_esc3_esc_ind;
        luo_action_detail.esc3_over_days = ll_esc3_over_days;
        luo_action_detail.esc3_over_hrs = ll_esc3_over_hrs;
        luo_action_detail.esc3_up_priority = ls_esc3_up_priority;
        luo_action_detail.esc3_priority = ls_esc3_priority;
        luo_action_detail.esc4_act_off = ls_esc4_act_off;
        luo_action_detail.esc4_res_off = ls_esc4_res_off;
        luo_action_detail.esc4_sup_off = ls_esc4_sup_off;
        luo_action_detail.esc4_inp_off = ls_esc4_inp_off;
        luo_action_detail.esc4_oth_off = ls_esc4_oth_off;
        luo_action_detail.esc4_log = ls_esc4_log;
        luo_action_detail.esc4_esc_ind = ls_esc4_esc_ind;
        luo_action_detail.esc4_over_days = ll_esc4_over_days;
        luo_action_detail.esc4_over_hrs = ll_esc4_over_hrs;
        luo_action_detail.esc4_up_priority = ls_esc4_up_priority;
        luo_action_detail.esc4_priority = ls_esc4_priority;
        luo_action_detail.esc5_act_off = ls_esc5_act_off;
        luo_action_detail.esc5_res_off = ls_esc5_res_off;
        luo_action_detail.esc5_sup_off = ls_esc5_sup_off;
        luo_action_detail.esc5_inp_off = ls_esc5_inp_off;
        luo_action_detail.esc5_oth_off = ls_esc5_oth_off;
        luo_action_detail.esc5_log = ls_esc5_log;
        luo_action_detail.esc5_esc_ind = ls_esc5_esc_ind;
        luo_action_detail.esc5_over_days = ll_esc5_over_days;
        luo_action_detail.esc5_over_hrs = ll_esc5_over_hrs;
        luo_action_detail.esc5_up_priority = ls_esc5_up_priority;
        luo_action_detail.esc5_priority = ls_esc5_priority;
        // After this last field is set, the object is appended through PBClone at the position
        // that Extend returns for ll_item. Because a clone is appended, the next row's copy does
        // not change entries already in the list.
        luo_action_detail.allow_man_ind = ls_allow_man_ind;
        ((PBArray)lztr_web_service_result.action_reqd_det)[
                                          lztr_web_service_result.action_reqd_det.Extend((int)ll_item)] = 
                             PBSystemFunctions.PBClone(luo_action_detail);
        // SQLCode is tested again after the append, and the loop stops here if it is no longer 0.
        // Otherwise control goes back to the next Fetch.
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))) break;
        
    }
    // The cursor is closed once the loop has ended and before leaving the success branch. A failed
    // login never opens the cursor, so it never reaches this close.
    Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __dbcursor0);
        }
        // check db connection status
        li_count = PBSystemFunctions.Pos(ls_message, 
                                 new PBString("database"));
        // This check runs on both paths and searches the login message for the lowercase word
        // "database". PowerBuilder's Pos is case-sensitive, so a message containing "Database"
        // gives 0. A message such as "database unavailable" gives a position of 1, so Stop is
        // skipped. Any message without the word, including an empty one, gives 0, and Stop is
        // called.
        if ((bool)(li_count == (PBLong)new PBInt(0))) {
            // Stop is called on the shared sqlca transaction, the same transaction object the
            // cursor used. On the success path this happens after the cursor has already been
            // closed.
            Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, 
            c__traveller.GetCurrentApplication().sqlca);
        }
        
        // The list object is returned on both paths. It holds either the failed-login status and
        // message, or the rows appended from the cursor.
        return lztr_web_service_result;

    }
}
