/*
 * Builds the home-screen summary for the ws_get_homescrn_totals web-service function. It first
 * checks the login, then runs a fixed series of single-value count queries, and each result fills
 * a field of one c__homescrn_totals instance. A rejected login puts the login status and message
 * into the result and runs no queries. An accepted login looks up the caller's responsible code
 * and security group in sr_responsible, turns the group into a data-group code through
 * sr_sys_funct_data, and passes those values, plus a timestamp for today at midnight, as
 * parameters to the later counts. Action counts come from sr_assigned_to and request counts from
 * sr_requests; most of them are also added to a running overall total. All queries run in order on
 * the application's sqlca transaction object, and a final test on the login message can call
 * PBSQL.Stop on that object before the result is returned.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("ws_traveller", PBGroupType.UserObject, @"c:\devt\merit\belnenor\traveller.pbl", null)]
public partial class c__ws_traveller : PBNonVisualObject {
    /// <summary>
    /// Takes the caller's user id and password and always returns the totals object. The ws_status
    /// and ws_message fields are assigned here only when the login is rejected. On an accepted
    /// login this method assigns neither of them and fills the count fields instead. A caller
    /// should therefore read the status fields before trusting any count.
    /// </summary>
    [PBFunction("ws_get_homescrn_totals", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__homescrn_totals ws_get_homescrn_totals(PBString user_id, PBString password) {
        // Status and message copied out of the login result. They reach the returned object only
        // in the rejected branch, but ls_message is also tested at the end of both branches.
        PBLong ws_status=PBLong.DefaultValue;
        // Receives the Pos result at the end. It is 0 when the text is not found and a 1-based
        // position otherwise.
        PBLong i_cnt=PBLong.DefaultValue;
        // Holds each count as it is read back. The same variable is reused for every query, so a
        // block must read it and store it in its field before the next block overwrites it.
        PBLong li_cnt=PBLong.DefaultValue;
        PBString ls_message=PBString.DefaultValue;
        // Data-group code read from sr_sys_funct_data. Every later action and request count is
        // limited by it through sr_data_service.data_group. The two sr_web_input counts are the
        // exception.
        PBString ls_filter=PBString.DefaultValue;
        // Responsible code of the caller. It is the main key of nearly every count below.
        PBString ls_responsible_code=PBString.DefaultValue;
        PBString ls_group_code=PBString.DefaultValue;
        // Set to today's date at 00:00:00 before each date-based count. It is the anchor for the
        // "today", "next 1 to 5 days" and "6 or more days" windows.
        PBDateTime ld_datetime=PBDateTime.DefaultValue;
        PBBoolean validated=PBBoolean.DefaultValue;
        // Output buffer shared by every select. It is rebuilt before each query with one slot per
        // selected column.
        IPBValue[] sql_outputs;
        // The result is created once through the current session and filled field by field.
        // overall_act_tot and overall_req_tot are added to, never assigned, so they start from
        // whatever value this new instance holds.
        c__homescrn_totals ls_home_results=(c__homescrn_totals)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__homescrn_totals));
        c__login_result cstr_login_result=(c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // The login check decides which branch runs. Its validated flag, status and message are
        // the only values taken from it.
        cstr_login_result=PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
        validated=cstr_login_result.validated;
        ws_status=cstr_login_result.ws_status;
        ls_message=cstr_login_result.ws_message;
        // Rejected login: the result carries only the status and message, and every count field
        // keeps the value it had when the instance was created.
        if(validated == new PBBoolean(false)){
            // Passes the login status through to the client, which uses it to tell a rejected call
            // from a real summary.
            ls_home_results.ws_status=ws_status;
            ls_home_results.ws_message=ls_message;
        } else {
            // The buffer is seeded with the variables that will receive the columns, in
            // select-list order. Its length and order must match the PBDataType list passed to the
            // same call. After the call the values are read back from these slots by index.
            sql_outputs=new IPBValue[]{
                            ls_responsible_code,
                            ls_group_code};
            // Finds the caller's responsible code and security group. Upper is applied to both the
            // column and the parameter, so the match ignores case: an id passed as "abc" matches a
            // stored "ABC". The statement is built from text fragments with the parameter values
            // between them, in order, so n values need n+1 fragments. The same values are passed
            // again as the parameter array.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select responsible_code,security_group "+
                                    "    from sr_responsible"+
                                    "    WHERE Upper (user_id)= Upper (",
                                ")"},new IPBValue[]{
                                user_id}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false),
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            user_id},sql_outputs,new PBDataType[]{
                            PBDataType.String,
                            PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
            // Results are read back by position. Slot 0 is responsible_code and slot 1 is
            // security_group, matching the select list.
            ls_responsible_code=(PBString)sql_outputs[0];
            ls_group_code=(PBString)sql_outputs[1];
            sql_outputs=new IPBValue[]{
                            ls_filter};
            // Maps the security group to a data-group code. It reads gen_code from the
            // sr_sys_funct_data row whose sys_code is 'SECURITY' and function_code is 'DATAGRP'
            // for that group. The fragment after the parameter starts with spaces, so the
            // following "and" stays a separate word.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select gen_code "+
                                    "    from sr_sys_funct_data"+
                                    "    where security_group = ",
                                ""+
                                    "    and sys_code = 'SECURITY'"+
                                    "    and function_code = 'DATAGRP' "},new IPBValue[]{
                                ls_group_code}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_group_code},sql_outputs,new PBDataType[]{
                            PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
            // From here on ls_filter is compared with sr_data_service.data_group. An action or
            // request whose service and request codes have no sr_data_service row in that group is
            // not counted.
            ls_filter=(PBString)sql_outputs[0];
            //my unfinalised actions
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Counts open actions assigned to the caller: rows with finalised_ind 'N'. The inner
            // joins keep only assignments whose request exists and has an sr_data_service row. The
            // left joins to sr_request_types and view_sr_actn_reqd keep every assignment and are
            // not used in the where clause, so they change the count only if one of them matches
            // more than one row. count(action_id) skips rows whose action_id is null.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (sr_assigned_to.action_id)"+
                                    "    from sr_assigned_to inner join sr_requests"+
                                    "    on sr_assigned_to.request_id = sr_requests.request_id"+
                                    "    left outer join sr_request_types"+
                                    "    on sr_requests.service_code = sr_request_types.service_code"+
                                    "    and sr_requests.request_code = sr_request_types.request_code"+
                                    "    left join view_sr_actn_reqd"+
                                    "    on sr_assigned_to.reason_assigned = view_sr_actn_reqd.assign_code"+
                                    "    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code"+
                                    "    and sr_requests.request_code = sr_data_service.request_code"+
                                    "    where sr_assigned_to.responsible_code = ",
                                " and sr_assigned_to.finalised_ind = 'N' "+
                                    "and sr_data_service.data_group = ",
                                " "},new IPBValue[]{
                                ls_responsible_code,
                                ls_filter}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code,
                            ls_filter},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            // Stores the count in its own field and then adds it to the running action total.
            // Every action block below follows the same pattern.
            li_cnt=(PBLong)sql_outputs[0];
            ls_home_results.unfin_act_tot=li_cnt;
            // overall_act_tot is a sum of category counts, not a count of distinct actions. An
            // open action that is also overdue adds to it twice.
            ls_home_results.overall_act_tot=ls_home_results.overall_act_tot + li_cnt;
            //my overdue actions
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Same joins and open-action filter, narrowed to booked_time earlier than GetDate().
            // That moment is read from the database server's clock, not from the application's.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (sr_assigned_to.action_id)"+
                                    "    from sr_assigned_to inner join sr_requests"+
                                    "    on sr_assigned_to.request_id = sr_requests.request_id"+
                                    "    left outer join sr_request_types"+
                                    "    on sr_requests.service_code = sr_request_types.service_code"+
                                    "    and sr_requests.request_code = sr_request_types.request_code"+
                                    "    left join view_sr_actn_reqd"+
                                    "    on sr_assigned_to.reason_assigned = view_sr_actn_reqd.assign_code"+
                                    "    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code"+
                                    "    and sr_requests.request_code = sr_data_service.request_code"+
                                    "    where sr_assigned_to.responsible_code = ",
                                " and sr_assigned_to.finalised_ind = 'N' "+
                                    "and sr_assigned_to.booked_time < GetDate ()"+
                                    "and sr_data_service.data_group = ",
                                " "},new IPBValue[]{
                                ls_responsible_code,
                                ls_filter}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code,
                            ls_filter},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            li_cnt=(PBLong)sql_outputs[0];
            // Overdue actions go into overdue_act_tot and are added again to the overall total.
            ls_home_results.overdue_act_tot=li_cnt;
            ls_home_results.overall_act_tot=ls_home_results.overall_act_tot + li_cnt;
            //my escalated actions
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Open actions whose escalated_ind is 'Y'. Every escalated action counted here is also
            // counted in unfin_act_tot.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (sr_assigned_to.action_id)"+
                                    "    from sr_assigned_to inner join sr_requests"+
                                    "    on sr_assigned_to.request_id = sr_requests.request_id"+
                                    "    left outer join sr_request_types"+
                                    "    on sr_requests.service_code = sr_request_types.service_code"+
                                    "    and sr_requests.request_code = sr_request_types.request_code"+
                                    "    left join view_sr_actn_reqd"+
                                    "    on sr_assigned_to.reason_assigned = view_sr_actn_reqd.assign_code"+
                                    "    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code"+
                                    "    and sr_requests.request_code = sr_data_service.request_code"+
                                    "    where sr_assigned_to.responsible_code = ",
                                " and sr_assigned_to.finalised_ind = 'N' "+
                                    "and sr_assigned_to.escalated_ind = 'Y' "+
                                    "and sr_data_service.data_group = ",
                                " "},new IPBValue[]{
                                ls_responsible_code,
                                ls_filter}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code,
                            ls_filter},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            li_cnt=(PBLong)sql_outputs[0];
            // Escalated actions go into esc_act_tot and are also added to the overall action
            // total.
            ls_home_results.esc_act_tot=li_cnt;
            ls_home_results.overall_act_tot=ls_home_results.overall_act_tot + li_cnt;
            //twrs actions due today
            ld_datetime=PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Time(new PBString("00:00:00")));
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Open actions whose booked_date equals today at midnight. Because the test is
            // equality with a midnight value, a booked_date stored with any other time of day does
            // not match.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (sr_assigned_to.action_id)"+
                                    "    from sr_assigned_to inner join sr_requests"+
                                    "    on sr_assigned_to.request_id = sr_requests.request_id"+
                                    "    left outer join sr_request_types"+
                                    "    on sr_requests.service_code = sr_request_types.service_code"+
                                    "    and sr_requests.request_code = sr_request_types.request_code"+
                                    "    left join view_sr_actn_reqd"+
                                    "    on sr_assigned_to.reason_assigned = view_sr_actn_reqd.assign_code"+
                                    "    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code"+
                                    "    and sr_requests.request_code = sr_data_service.request_code"+
                                    "    where sr_assigned_to.responsible_code = ",
                                " and sr_assigned_to.finalised_ind = 'N' "+
                                    "and sr_assigned_to.booked_date = ",
                                " "+
                                    "and sr_data_service.data_group = ",
                                " "},new IPBValue[]{
                                ls_responsible_code,
                                ld_datetime,
                                ls_filter}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code,
                            ld_datetime,
                            ls_filter},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            li_cnt=(PBLong)sql_outputs[0];
            // Today's open actions go into due_today_act_tot and into the overall total.
            ls_home_results.due_today_act_tot=li_cnt;
            ls_home_results.overall_act_tot=ls_home_results.overall_act_tot + li_cnt;
            //twrs actions due within next 5 days
            ld_datetime=PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Time(new PBString("00:00:00")));
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Open actions booked between midnight today plus 1 day and plus 5 days, both ends
            // inclusive. The same timestamp fills both placeholders. For example, with today as
            // day D, booked_date must lie from D+1 00:00 to D+5 00:00. A row at D+5 08:00 is
            // therefore outside this window and falls in neither this count nor the next.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (sr_assigned_to.action_id)"+
                                    "    from sr_assigned_to inner join sr_requests"+
                                    "    on sr_assigned_to.request_id = sr_requests.request_id"+
                                    "    left outer join sr_request_types"+
                                    "    on sr_requests.service_code = sr_request_types.service_code"+
                                    "    and sr_requests.request_code = sr_request_types.request_code"+
                                    "    left join view_sr_actn_reqd"+
                                    "    on sr_assigned_to.reason_assigned = view_sr_actn_reqd.assign_code"+
                                    "    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code"+
                                    "    and sr_requests.request_code = sr_data_service.request_code"+
                                    "    where sr_assigned_to.responsible_code = ",
                                " and sr_assigned_to.finalised_ind = 'N' "+
                                    "and"+
                                    "    sr_assigned_to.booked_date >= Dateadd (day,1,",
                                ")"+
                                    "and"+
                                    "    sr_assigned_to.booked_date <= DateAdd (DAY,5,",
                                ")"+
                                    "and sr_data_service.data_group = ",
                                " "},new IPBValue[]{
                                ls_responsible_code,
                                ld_datetime,
                                ld_datetime,
                                ls_filter}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code,
                            ld_datetime,
                            ld_datetime,
                            ls_filter},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            li_cnt=(PBLong)sql_outputs[0];
            // Stored in due_1_5_act_tot and added to the overall total.
            ls_home_results.due_1_5_act_tot=li_cnt;
            ls_home_results.overall_act_tot=ls_home_results.overall_act_tot + li_cnt;
            //twrs actions due beyond next 5 days
            ld_datetime=PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Time(new PBString("00:00:00")));
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Open actions booked at or after midnight of day D+6. The three windows start at D,
            // D+1 and D+6. Anything booked before today is excluded from all three.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (sr_assigned_to.action_id)"+
                                    "    from sr_assigned_to inner join sr_requests"+
                                    "    on sr_assigned_to.request_id = sr_requests.request_id"+
                                    "    left outer join sr_request_types"+
                                    "    on sr_requests.service_code = sr_request_types.service_code"+
                                    "    and sr_requests.request_code = sr_request_types.request_code"+
                                    "    left join view_sr_actn_reqd"+
                                    "    on sr_assigned_to.reason_assigned = view_sr_actn_reqd.assign_code"+
                                    "    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code"+
                                    "    and sr_requests.request_code = sr_data_service.request_code"+
                                    "    where sr_assigned_to.responsible_code = ",
                                " and sr_assigned_to.finalised_ind = 'N' "+
                                    "and"+
                                    "    sr_assigned_to.booked_date >= Dateadd (day,6,",
                                ")"+
                                    "and sr_data_service.data_group = ",
                                " "},new IPBValue[]{
                                ls_responsible_code,
                                ld_datetime,
                                ls_filter}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code,
                            ld_datetime,
                            ls_filter},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            li_cnt=(PBLong)sql_outputs[0];
            // Stored in due_6_plus_act_tot and added to the overall total.
            ls_home_results.due_6_plus_act_tot=li_cnt;
            ls_home_results.overall_act_tot=ls_home_results.overall_act_tot + li_cnt;
            //finalised action total
            ld_datetime=PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Time(new PBString("00:00:00")));
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Finalised actions: finalised_ind 'Y' and outcome_date equal to today at midnight.
            // This query uses count(*), so every joined row counts whether or not action_id is
            // null. outcome_date is not qualified with a table name and resolves to whichever
            // joined table has that column.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (*) "+
                                    "   from sr_assigned_to "+
                                    "   inner join sr_requests on sr_assigned_to.request_id = sr_requests.request_id "+
                                    "   left outer join sr_request_types on sr_requests.service_code = sr_request_types.service_code "+
                                    "   and sr_requests.request_code = sr_request_types.request_code "+
                                    "   left join view_sr_actn_reqd on sr_assigned_to.reason_assigned = view_sr_actn_reqd.assign_code "+
                                    "   inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code "+
                                    "   and sr_requests.request_code = sr_data_service.request_code "+
                                    "   where sr_assigned_to.responsible_code = ",
                                " and sr_assigned_to.finalised_ind = 'Y' "+
                                    "and outcome_date = ",
                                " "+
                                    "and sr_data_service.data_group = ",
                                " "},new IPBValue[]{
                                ls_responsible_code,
                                ld_datetime,
                                ls_filter}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code,
                            ld_datetime,
                            ls_filter},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            li_cnt=(PBLong)sql_outputs[0];
            // Stored in fin_act_tot and added to the overall total.
            ls_home_results.fin_act_tot=li_cnt;
            ls_home_results.overall_act_tot=ls_home_results.overall_act_tot + li_cnt;
            //created action total
            ld_datetime=PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Time(new PBString("00:00:00")));
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Actions assigned today: assign_date equals today at midnight. There is no finalised
            // filter, so open and finalised assignments both count.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (*) "+
                                    "   from sr_assigned_to "+
                                    "   inner join sr_requests on sr_assigned_to.request_id = sr_requests.request_id "+
                                    "   left outer join sr_request_types on sr_requests.service_code = sr_request_types.service_code "+
                                    "   and sr_requests.request_code = sr_request_types.request_code "+
                                    "   left join view_sr_actn_reqd on sr_assigned_to.reason_assigned = view_sr_actn_reqd.assign_code "+
                                    "   inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code "+
                                    "   and sr_requests.request_code = sr_data_service.request_code "+
                                    "   where sr_assigned_to.responsible_code = ",
                                " and sr_assigned_to.assign_date = ",
                                " "+
                                    "and sr_data_service.data_group = ",
                                " "},new IPBValue[]{
                                ls_responsible_code,
                                ld_datetime,
                                ls_filter}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code,
                            ld_datetime,
                            ls_filter},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            li_cnt=(PBLong)sql_outputs[0];
            // Stored in created_act_tot. This is the eighth and last addition to overall_act_tot.
            // For example, counts of 10, 3, 1, 2, 4, 3, 5 and 6 add 34 to its starting value.
            ls_home_results.created_act_tot=li_cnt;
            ls_home_results.overall_act_tot=ls_home_results.overall_act_tot + li_cnt;
            //my unfinalised requests
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Open requests owned by the caller in the caller's data group. responsible_code and
            // finalised_ind are not qualified, so they resolve against the joined tables. The
            // request tables do not go through sr_assigned_to.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (*)"+
                                    "    from sr_requests"+
                                    "    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code"+
                                    "    and sr_requests.request_code = sr_data_service.request_code"+
                                    "    where responsible_code = ",
                                " and finalised_ind = 'N' and sr_data_service.data_group = ",
                                " "},new IPBValue[]{
                                ls_responsible_code,
                                ls_filter}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code,
                            ls_filter},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            // Stored in unfin_req_tot and added to overall_req_tot. The request totals accumulate
            // separately from the action totals.
            li_cnt=(PBLong)sql_outputs[0];
            ls_home_results.unfin_req_tot=li_cnt;
            ls_home_results.overall_req_tot=ls_home_results.overall_req_tot + li_cnt;
            //my overdue requests
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Open requests whose booked_time is at or before GetDate(). This query uses <=, while
            // the overdue action query uses <, so a request booked exactly at the current server
            // time counts here.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (*)"+
                                    "    from sr_requests"+
                                    "    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code"+
                                    "    and sr_requests.request_code = sr_data_service.request_code"+
                                    "    where responsible_code = ",
                                " and finalised_ind = 'N' "+
                                    "and booked_time <= GetDate ()"+
                                    "and sr_data_service.data_group = ",
                                " "},new IPBValue[]{
                                ls_responsible_code,
                                ls_filter}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code,
                            ls_filter},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            li_cnt=(PBLong)sql_outputs[0];
            // Stored in overdue_req_tot and added to overall_req_tot.
            ls_home_results.overdue_req_tot=li_cnt;
            ls_home_results.overall_req_tot=ls_home_results.overall_req_tot + li_cnt;
            //twrs requests due today
            ld_datetime=PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Time(new PBString("00:00:00")));
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Open requests whose booked_date equals today at midnight, under the same equality
            // rule as the action version.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (*)"+
                                    "    from sr_requests"+
                                    "    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code"+
                                    "    and sr_requests.request_code = sr_data_service.request_code"+
                                    "    where responsible_code = ",
                                " and finalised_ind = 'N' "+
                                    "and booked_date = ",
                                " "+
                                    "and sr_data_service.data_group = ",
                                " "},new IPBValue[]{
                                ls_responsible_code,
                                ld_datetime,
                                ls_filter}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code,
                            ld_datetime,
                            ls_filter},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            li_cnt=(PBLong)sql_outputs[0];
            // Stored in due_today_req_tot and added to overall_req_tot.
            ls_home_results.due_today_req_tot=li_cnt;
            ls_home_results.overall_req_tot=ls_home_results.overall_req_tot + li_cnt;
            //twrs requests due within next 5 days
            ld_datetime=PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Time(new PBString("00:00:00")));
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Open requests booked from midnight of D+1 to midnight of D+5 inclusive. The same
            // timestamp fills both placeholders, mirroring the action window.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (*)"+
                                    "    from sr_requests"+
                                    "    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code"+
                                    "    and sr_requests.request_code = sr_data_service.request_code"+
                                    "    where responsible_code = ",
                                " and finalised_ind = 'N' "+
                                    "and"+
                                    "    booked_date >= Dateadd (day,1,",
                                ")"+
                                    "and"+
                                    "    booked_date <= DateAdd (DAY,5,",
                                ")"+
                                    "and"+
                                    "    sr_data_service.data_group = ",
                                " "},new IPBValue[]{
                                ls_responsible_code,
                                ld_datetime,
                                ld_datetime,
                                ls_filter}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code,
                            ld_datetime,
                            ld_datetime,
                            ls_filter},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            li_cnt=(PBLong)sql_outputs[0];
            // Stored in due_1_5_req_tot and added to overall_req_tot.
            ls_home_results.due_1_5_req_tot=li_cnt;
            ls_home_results.overall_req_tot=ls_home_results.overall_req_tot + li_cnt;
            //twrs requests due beyond next 5 days
            ld_datetime=PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Time(new PBString("00:00:00")));
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Open requests booked at or after midnight of D+6, mirroring the action window.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (*)"+
                                    "    from sr_requests"+
                                    "    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code"+
                                    "    and sr_requests.request_code = sr_data_service.request_code"+
                                    "    where responsible_code = ",
                                " and finalised_ind = 'N' "+
                                    "and"+
                                    "    booked_date >= Dateadd (day,6,",
                                ")"+
                                    "and"+
                                    "    sr_data_service.data_group = ",
                                " "},new IPBValue[]{
                                ls_responsible_code,
                                ld_datetime,
                                ls_filter}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code,
                            ld_datetime,
                            ls_filter},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            li_cnt=(PBLong)sql_outputs[0];
            // Stored in due_6_plus_req_tot and added to overall_req_tot.
            ls_home_results.due_6_plus_req_tot=li_cnt;
            ls_home_results.overall_req_tot=ls_home_results.overall_req_tot + li_cnt;
            //finalised request total
            ld_datetime=PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Time(new PBString("00:00:00")));
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Finalised requests: finalised_ind 'Y' and status_date equal to today at midnight.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (*)"+
                                    "    from sr_requests"+
                                    "    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code"+
                                    "    and sr_requests.request_code = sr_data_service.request_code"+
                                    "    where responsible_code = ",
                                " and finalised_ind = 'Y' "+
                                    "and status_date = ",
                                " "+
                                    "and sr_data_service.data_group = ",
                                " "},new IPBValue[]{
                                ls_responsible_code,
                                ld_datetime,
                                ls_filter}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code,
                            ld_datetime,
                            ls_filter},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            li_cnt=(PBLong)sql_outputs[0];
            // Stored in fin_req_tot and added to overall_req_tot.
            ls_home_results.fin_req_tot=li_cnt;
            ls_home_results.overall_req_tot=ls_home_results.overall_req_tot + li_cnt;
            //created request total
            ld_datetime=PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Time(new PBString("00:00:00")));
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Requests whose request_date equals today at midnight, with no finalised filter.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (*)"+
                                    "    from sr_requests"+
                                    "    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code"+
                                    "    and sr_requests.request_code = sr_data_service.request_code"+
                                    "    where responsible_code = ",
                                " and request_date = ",
                                " "+
                                    "and sr_data_service.data_group = ",
                                " "},new IPBValue[]{
                                ls_responsible_code,
                                ld_datetime,
                                ls_filter}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code,
                            ld_datetime,
                            ls_filter},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            li_cnt=(PBLong)sql_outputs[0];
            ls_home_results.created_req_tot=li_cnt;
            // Stored in created_req_tot. This is the seventh and last addition to overall_req_tot.
            // For example, counts of 8, 2, 1, 3, 2, 4 and 5 add 25 to its starting value.
            ls_home_results.overall_req_tot=ls_home_results.overall_req_tot + li_cnt;
            //amended request total
            ld_datetime=PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Time(new PBString("00:00:00")));
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Requests whose status_date equals today, with no finalised filter. Every request
            // counted in fin_req_tot also matches here.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (*)"+
                                    "    from sr_requests"+
                                    "    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code"+
                                    "    and sr_requests.request_code = sr_data_service.request_code"+
                                    "    where responsible_code = ",
                                " and status_date = ",
                                " "+
                                    "and sr_data_service.data_group = ",
                                " "},new IPBValue[]{
                                ls_responsible_code,
                                ld_datetime,
                                ls_filter}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code,
                            ld_datetime,
                            ls_filter},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            li_cnt=(PBLong)sql_outputs[0];
            // amend_req_tot is stored on its own and is not added to overall_req_tot.
            ls_home_results.amend_req_tot=li_cnt;
            //my escalated requests
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Open requests with escalated_ind 'Y' for the caller's responsible code and data
            // group.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (*)"+
                                    "    from sr_requests"+
                                    "    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code"+
                                    "    and sr_requests.request_code = sr_data_service.request_code"+
                                    "    where responsible_code = ",
                                " and finalised_ind = 'N' "+
                                    "and escalated_ind = 'Y' "+
                                    "and sr_data_service.data_group = ",
                                " "},new IPBValue[]{
                                ls_responsible_code,
                                ls_filter}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code,
                            ls_filter},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            li_cnt=(PBLong)sql_outputs[0];
            // esc_req_tot is stored on its own and, unlike the escalated action count, is not
            // added to an overall total.
            ls_home_results.esc_req_tot=li_cnt;
            //all unallocated requests
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Counts every row in sr_web_input. There is no where clause, no data-group filter and
            // no parameter, so the value list is null and the fragment array has one element.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (*)"+
                                    "    from sr_web_input "},null), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), null,sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            li_cnt=(PBLong)sql_outputs[0];
            // Stored in all_unalloc_req_tot. It is the same for every caller who passes the login.
            ls_home_results.all_unalloc_req_tot=li_cnt;
            //my unallocated requests
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // sr_web_input rows whose responsible_code matches the caller. No data-group filter is
            // applied here.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (*)"+
                                    "    from sr_web_input"+
                                    "    where responsible_code = ",
                                " "},new IPBValue[]{
                                ls_responsible_code}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            li_cnt=(PBLong)sql_outputs[0];
            // Stored in my_unalloc_req_tot. It is not part of any overall total.
            ls_home_results.my_unalloc_req_tot=li_cnt;
            //my created requests
            ld_datetime=PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Time(new PBString("00:00:00")));
            sql_outputs=new IPBValue[]{
                            li_cnt};
            // Requests received by the caller today. The received_by column is compared with the
            // caller's responsible code, not with the user id, and the result is limited to the
            // caller's data group.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                "select count (*)"+
                                    "    from sr_requests"+
                                    "    inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code"+
                                    "    and sr_requests.request_code = sr_data_service.request_code"+
                                    "    where received_by = ",
                                " and request_date = ",
                                " "+
                                    "and sr_data_service.data_group = ",
                                " "},new IPBValue[]{
                                ls_responsible_code,
                                ld_datetime,
                                ls_filter}), new DBOutputVarInfo[]{
                                new DBOutputVarInfo(false)}), new IPBValue[]{
                            ls_responsible_code,
                            ld_datetime,
                            ls_filter},sql_outputs,new PBDataType[]{
                            PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            li_cnt=(PBLong)sql_outputs[0];
            // Stored in my_req_created. It is the last count, and no overall total includes it.
            ls_home_results.my_req_created=li_cnt;
        }
        // Runs after both branches. ls_message is only ever set from the login result, so the test
        // depends on the message returned by f_check_login. For example, a message with "database"
        // starting at the 5th character gives 5.
        i_cnt=PBSystemFunctions.Pos(ls_message,new PBString("database"));
        // Any non-zero position means the word was found, and PBSQL.Stop is then called on sqlca.
        if(i_cnt != (PBLong)new PBInt(0)){
            // Called on the same application-wide sqlca object that every count above ran on.
            PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
        }
        // The same object is returned on both paths: on a rejected login only its status fields
        // are set, and on an accepted login only its count fields.
        return ls_home_results;
    }
}
