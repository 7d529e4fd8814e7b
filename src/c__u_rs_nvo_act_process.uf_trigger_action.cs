/*
 * Creates one automatic action for a service request and runs the follow-up work for it. Settings
 * come from the sr_service_area defaults plus at most one source chosen by the caller's s_return
 * code: a manual action, a function profile or a blank-function profile. The resulting weekend
 * indicator decides which lookup names the responsible officer. The static helpers wrap PBSQL so
 * that each select binds input values between SQL text fragments and writes results into a shared
 * output array. After a committed insert into sr_assigned_to, the code starts a timer, may create
 * a work order, sends mails and log entries, may notify customers and adds a missing completion
 * code. A failed insert is rolled back instead.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_act_process : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Handle of the current web session's runtime object, looked up again on every read. Every
    /// PBSQL call in this file passes it as its first argument, so these calls only work while a
    /// current session exists.
    /// </summary>
    private static IntPtr SessionHandle
    {
        get { return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis; }
    }

    /// <summary>
    /// Creates an instance of the given type through the current session instead of with new; the
    /// method below gets each of its parameter structures this way and casts the returned object to
    /// the type it asked for.
    /// </summary>
    private static object NewSessionInstance(Type type)
    {
        return ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(type);
    }

    /// <summary>
    /// Builds one output descriptor per result column, each constructed with the same false flag,
    /// for the Select and Fetch wrappers below. A count of zero yields an empty array, and a
    /// negative count throws when the array is allocated.
    /// </summary>
    private static DBOutputVarInfo[] OutputInfo(int count)
    {
        DBOutputVarInfo[] info = new DBOutputVarInfo[count];
        for (int idx = 0; idx < count; idx++)
        {
            info[idx] = new DBOutputVarInfo(false);
        }
        return info;
    }

    /// <summary>
    /// Runs a single-row select. The sql array holds the text that surrounds the bound values, so n
    /// inputs need n+1 fragments; the service-area query has five inputs and six fragments. The
    /// types array needs one entry per output slot, in column order. Results are written into the
    /// outputs array, which is why every caller reads its locals back from that array afterwards. A
    /// null inputs array is passed on as null, which is what the parameterless sr_parameters
    /// queries rely on.
    /// </summary>
    private static void SqlSelect(PBTransaction trans, string[] sql, IPBValue[] inputs, PBDataType[] types, IPBValue[] outputs)
    {
        // The inner statement pairs the text with the inputs. The outer statement adds one output
        // descriptor per output slot, so outputs.Length must equal the number of selected columns.
        DBStatement statement = new DBStatement(new DBStatement(sql, inputs), OutputInfo(outputs.Length));
        // Only the array of inputs is copied (Array.Clone is shallow), while the statement built
        // above keeps the original array.
        PBSQL.Select(SessionHandle, statement, inputs == null ? null : (IPBValue[])inputs.Clone(), outputs, types, trans);
    }

    /// <summary>
    /// Fetches the next row of an already opened cursor into outputs[0]. It only suits one-column
    /// cursors, because it asks for one descriptor and one type. Each caller below opens the cursor
    /// before this call and closes it afterwards.
    /// </summary>
    private static void SqlFetch(DBCursor cursor, PBDataType type, IPBValue[] outputs)
    {
        DBStatement statement = new DBStatement(OutputInfo(1), DBFetchDirection.Next);
        // The outcome is left in the cursor's transaction; the 'O' officer branch reads
        // sqlca.SQLCode right after this call to learn whether a row came back.
        PBSQL.Fetch(SessionHandle, cursor, statement, new PBDataType[] { type }, outputs);
    }

    /// <summary>
    /// Event that takes the request summary in a_param and adds one action row, returning nothing.
    /// Its results appear only in the database, the mails sent and the log entries. Steps must keep
    /// their order, because each later step reads locals that an earlier step filled. For example,
    /// ls_action_officer comes from the service-area lookup, ls_weekend_ind from the chosen
    /// profile, and l_action_id from the id generator before any follow-up runs.
    /// </summary>
    [PBFunction("uf_trigger_action", PBModifier.Public, PBFunctionType.Event)]
    public virtual void uf_trigger_action(c__st_rs_req_sum a_param)
    {
        // Holds the SQLCode saved after several statements; only the test right after the cursor
        // fetch in the 'O' officer branch reads it.
        PBLong l_sqlcode = PBLong.DefaultValue;
        PBLong l_new_action_id = PBLong.DefaultValue;
        PBLong l_action_id = PBLong.DefaultValue;
        PBLong l_facility_id = PBLong.DefaultValue;
        PBLong l_request_id = PBLong.DefaultValue;
        PBLong l_trigger_action_id = PBLong.DefaultValue;
        PBLong l_name_count = PBLong.DefaultValue;
        PBLong l_notify_days = PBLong.DefaultValue;
        PBInt l_req_position = PBInt.DefaultValue;
        PBInt l_position_no = PBInt.DefaultValue;
        PBInt l_response_days = PBInt.DefaultValue;
        PBInt l_response_hrs = PBInt.DefaultValue;
        PBInt l_zero = PBInt.DefaultValue;
        PBInt l_after_pos_no = PBInt.DefaultValue;
        PBInt l_in_id_no = PBInt.DefaultValue;
        PBInt l_norm_days = PBInt.DefaultValue;
        PBInt l_norm_hrs = PBInt.DefaultValue;
        PBString ls_empty = PBString.DefaultValue;
        PBString ls_default_priority = PBString.DefaultValue;
        PBString ls_request_text = PBString.DefaultValue;
        PBString ls_return = PBString.DefaultValue;
        PBString ls_action_officer = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_assign_to = PBString.DefaultValue;
        PBString ls_priority_code = PBString.DefaultValue;
        PBString ls_mail_notify = PBString.DefaultValue;
        PBString ls_include_sat = PBString.DefaultValue;
        PBString ls_include_sun = PBString.DefaultValue;
        PBString ls_include_hols = PBString.DefaultValue;
        PBString ls_include_shols = PBString.DefaultValue;
        PBString ls_action_format = PBString.DefaultValue;
        PBString ls_comments = PBString.DefaultValue;
        PBString ls_notify_client = PBString.DefaultValue;
        PBString ls_acknowledge_code = PBString.DefaultValue;
        PBString ls_weekend_ind = PBString.DefaultValue;
        PBString ls_cal_code = PBString.DefaultValue;
        PBString ls_function_blank = PBString.DefaultValue;
        PBString ls_function_space = PBString.DefaultValue;
        PBString ls_change_booked_date = PBString.DefaultValue;
        PBString ls_change_action_officer = PBString.DefaultValue;
        PBString ls_change_action_reqd = PBString.DefaultValue;
        PBString ls_change_priority = PBString.DefaultValue;
        PBString ls_prompt_for_time = PBString.DefaultValue;
        PBString ls_skip_time_taken = PBString.DefaultValue;
        PBString ls_no = PBString.DefaultValue;
        PBString ls_yes = PBString.DefaultValue;
        PBString ls_status_code = PBString.DefaultValue;
        PBString ls_outcome_code = PBString.DefaultValue;
        PBString ls_work = PBString.DefaultValue;
        PBString ls_ret_code = PBString.DefaultValue;
        PBString ls_request_officer = PBString.DefaultValue;
        PBString ls_reassign_code = PBString.DefaultValue;
        PBString ls_terminate_ind = PBString.DefaultValue;
        PBString ls_other_officer = PBString.DefaultValue;
        PBString ls_status_ind = PBString.DefaultValue;
        PBString ls_div_code_of_officer = PBString.DefaultValue;
        PBString ls_dep_code_of_officer = PBString.DefaultValue;
        PBString ls_inc_sat = PBString.DefaultValue;
        PBString ls_inc_sun = PBString.DefaultValue;
        PBString ls_inc_hols = PBString.DefaultValue;
        PBString ls_inc_shols = PBString.DefaultValue;
        PBString ls_area_cal_code = PBString.DefaultValue;
        PBString ls_area_weekend_ind = PBString.DefaultValue;
        PBString ls_null = PBString.DefaultValue;
        PBString ls_dbms_type = PBString.DefaultValue;
        PBString ls_comp_service = PBString.DefaultValue;
        PBString ls_err_msg = PBString.DefaultValue;
        PBString ls_service = PBString.DefaultValue;
        PBString ls_request = PBString.DefaultValue;
        PBString ls_function = PBString.DefaultValue;
        PBString ls_oride = PBString.DefaultValue;
        PBString ls_prov = PBString.DefaultValue;
        PBString ls_area = PBString.DefaultValue;
        PBString ls_sur_name = PBString.DefaultValue;
        PBString ls_given_names = PBString.DefaultValue;
        PBString ls_assign_name = PBString.DefaultValue;
        PBString ls_officer_code = PBString.DefaultValue;
        PBString ls_act_comment = PBString.DefaultValue;
        PBString ls_code_desc = PBString.DefaultValue;
        PBString ls_log_comments = PBString.DefaultValue;
        PBString ls_user_id = PBString.DefaultValue;
        PBString ls_sender_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_notify_oth_sys = PBString.DefaultValue;
        PBString ls_notify_oth_officer = PBString.DefaultValue;
        PBString ls_sys_officer = PBString.DefaultValue;
        PBString ls_sys_default = PBString.DefaultValue;
        PBString ls_notify_type = PBString.DefaultValue;
        PBString ls_contact_method = PBString.DefaultValue;
        PBString ls_msg = PBString.DefaultValue;
        PBString ls_task_comment = PBString.DefaultValue;
        PBString ls_user_officer = PBString.DefaultValue;
        PBString ls_notify_cust = PBString.DefaultValue;
        PBString ls_act_udf = PBString.DefaultValue;
        PBString ls_use_prompt_date = PBString.DefaultValue;
        PBTime lt_now = PBTime.DefaultValue;
        PBTime lt_start = PBTime.DefaultValue;
        PBDate ld_resp_date = PBDate.DefaultValue;
        PBDate ld_today = PBDate.DefaultValue;
        PBDateTime ldt_resp_datetime = PBDateTime.DefaultValue;
        PBDateTime ldt_resp_date = PBDateTime.DefaultValue;
        PBDateTime ldt_today = PBDateTime.DefaultValue;
        PBDateTime ldt_now = PBDateTime.DefaultValue;
        PBDateTime ldt_null = PBDateTime.DefaultValue;
        PBDateTime ldt_task_due = PBDateTime.DefaultValue;
        PBDateTime ldt_prompt_date_time = PBDateTime.DefaultValue;
        PBBoolean lb_is_setdate = PBBoolean.DefaultValue;
        // One zero decimal that is set to zero again before use and then fills amount_held,
        // length_no and width_no in the insert.
        PBDecimal ldec_taken_time = new PBDecimal(new decimal(0), 2);
        PBTransaction transx = null;
        // Parameter structures created through the session. lst_mail_param feeds f_rs_send_mail,
        // lst_act_param feeds the notification log, lst_code_param feeds the code description
        // lookup, lst_gennotify_param feeds the customer notification, and lws_result receives the
        // results of the two uf_ calls. The mail and log blocks reuse the same instances, so any
        // field one block sets and the next does not overwrite carries over into the next block.
        c__st_rs_req_sum lst_update_sue_param = (c__st_rs_req_sum)NewSessionInstance(typeof(c__st_rs_req_sum));
        c__st_rs_req_mail lst_mail_param = (c__st_rs_req_mail)NewSessionInstance(typeof(c__st_rs_req_mail));
        c__st_rs_notify_ret lst_act_param = (c__st_rs_notify_ret)NewSessionInstance(typeof(c__st_rs_notify_ret));
        c__st_rs_code_ret lst_code_param = (c__st_rs_code_ret)NewSessionInstance(typeof(c__st_rs_code_ret));
        c__st_rs_gen_notify_ret lst_gennotify_param = (c__st_rs_gen_notify_ret)NewSessionInstance(typeof(c__st_rs_gen_notify_ret));
        c__ws_result lws_result = (c__ws_result)NewSessionInstance(typeof(c__ws_result));
        // Each cursor serves a single branch and is opened and closed inside it. Each one is
        // fetched only once, so only its first row is used.
        DBCursor c1 = null;
        DBCursor c2 = null;
        DBCursor c3 = null;
        DBCursor c4 = null;
        // Type tags that describe the selected columns to the wrappers; in every query they must
        // follow the column order.
        PBDataType le_string = PBDataType.String;
        PBDataType le_int = PBDataType.Int;
        PBDataType le_long = PBDataType.Long;
        // Rebuilt before each query. After the call its slots hold the results, which are then
        // copied back into the named locals.
        IPBValue[] lv_out;
        // A second connection built from sqlca's DBMS, Database, ServerName and DBParm. Only the
        // fallback select in the 'O' officer branch runs on it; every other statement in this
        // method uses sqlca.
        transx = (PBTransaction)CreateInstance(typeof(PBTransaction));
        transx.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
        transx.Database = c__traveller.GetCurrentApplication().sqlca.Database;
        transx.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
        transx.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
        // Connects transx and passes along the application's FreeDBLibraries setting. The
        // connection stays open until PBSQL.Stop at the very end of the method.
        PBSQL.Start(SessionHandle, transx, c__traveller.GetCurrentApplication().FreeDBLibraries);
        /******************************************************/
        /*                                                    */
        /* Create an automatic action for a request           */
        /*                                                    */
        /******************************************************/
        l_request_id = a_param.s_request_id;
        // Every input comes from the caller's structure. ls_weekend_ind and ldt_resp_datetime only
        // start with the caller's values: the profile selects can replace the first, and the
        // prompt date and the date calculation can replace the second.
        l_trigger_action_id = a_param.s_action_id;
        ls_service = a_param.s_service;
        ls_request = a_param.s_request;
        ls_function = a_param.s_function;
        ls_oride = a_param.s_oride;
        ls_prov = a_param.s_prov;
        ls_area = a_param.s_area;
        l_req_position = a_param.s_position;
        ls_return = a_param.s_return;
        ls_officer_code = a_param.s_officer_code;
        ldt_resp_datetime = a_param.s_datetime;
        ls_weekend_ind = a_param.s_weekend;
        ls_user_id = a_param.s_user_id;
        ls_act_udf = a_param.s_act_udf;
        ldt_prompt_date_time = a_param.s_prompt_date;
        // Turns these into real nulls so that the insert writes NULL into notified_via,
        // date_notified and serial_no.
        ls_null.SetNull();
        ldt_null.SetNull();
        l_zero = new PBInt(0);
        ldec_taken_time.AssignFrom(new PBDecimal(0));
        ls_no = new PBString("N");
        ls_yes = new PBString("Y");
        // Every new action starts as OPEN with outcome NORESPONSE. The same outcome code later
        // keys the completion-code lookup and its insert.
        ls_status_code = new PBString("OPEN");
        ls_outcome_code = new PBString("NORESPONSE");
        // With no override ('N'), or with a null or empty function, the profile lookups get an
        // empty function text and the service-area lookup gets '*ALL*'; in all other cases both
        // use ls_function. Example: oride 'Y' with function 'ABC' gives 'ABC' for both, while
        // oride 'N' with 'ABC' gives '' and '*ALL*'. The | operator evaluates every operand, so
        // IsNull and the comparison also run when oride is 'N'.
        if (ls_oride == new PBString("N") | PBSystemFunctions.IsNull((PBAny)ls_function) | ls_function == new PBString(""))
        {
            ls_request_text = new PBString("");
            ls_request_code = new PBString("*ALL*");
        }
        else
        {
            ls_request_text = ls_function;
            ls_request_code = ls_function;
        }

        /**********************************************************************/
        /* Retrieve the default action officer, norm days, norm hrs from      */
        /* area/provider for the service and request code                     */
        /**********************************************************************/
        lv_out = new IPBValue[] { ls_action_officer, l_norm_days, l_norm_hrs, ls_inc_sat, ls_inc_sun, ls_inc_hols, ls_inc_shols, ls_area_cal_code, ls_area_weekend_ind };
        // Reads the area's default officer, normal days and hours, include flags, calendar code
        // and weekend indicator, keyed by service, request, ls_request_code, area and provider.
        // The nine type tags line up with the nine output slots, with le_int for the two PBInt
        // counts.
        SqlSelect(c__traveller.GetCurrentApplication().sqlca,
            new string[] {
                "select action_officer,norm_days,norm_hrs,inc_sat,inc_sun,inc_hols,inc_shols,cal_code,weekend_Ind " +
                "from sr_service_area " +
                "where service_code = ",
                "    and request_code = ",
                "    and function_code = ",
                "    and area_code = ",
                "    and provider_no = ",
                " "
            },
            new IPBValue[] { ls_service, ls_request, ls_request_code, ls_area, ls_prov },
            new PBDataType[] { le_string, le_int, le_int, le_string, le_string, le_string, le_string, le_string, le_string },
            lv_out);
        // Reads back by index. Reordering the select list means reordering lv_out, the type array
        // and these reads together.
        ls_action_officer = (PBString)lv_out[0];
        l_norm_days = (PBInt)lv_out[1];
        l_norm_hrs = (PBInt)lv_out[2];
        ls_inc_sat = (PBString)lv_out[3];
        ls_inc_sun = (PBString)lv_out[4];
        ls_inc_hols = (PBString)lv_out[5];
        ls_inc_shols = (PBString)lv_out[6];
        ls_area_cal_code = (PBString)lv_out[7];
        ls_area_weekend_ind = (PBString)lv_out[8];
        // A nonzero SQLCode, which includes not-found, or a null officer leaves ls_action_officer
        // empty and lb_is_setdate false. lb_is_setdate later decides whether the area's normal
        // days and hours may override the response time under weekend indicator 'C'.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0) | PBSystemFunctions.IsNull((PBAny)ls_action_officer))
        {
            ls_action_officer = new PBString("");
            lb_is_setdate = new PBBoolean(false);
        }
        else
        {
            lb_is_setdate = new PBBoolean(true);
        }

        /**********************************************************************/
        /*    If manual act reqd then get the manual action details.          */
        /**********************************************************************/
        if (ls_return == new PBString("M"))
        {
            // s_return selects at most one settings source: 'M' reads the manual action stored for
            // this request and position, 'F' the profile for the function text, and 'R' the
            // profile for a blank function. Any other code runs none of the three, and every
            // profile value keeps its initial default. 'M' fills neither the comments nor
            // prompt_for_time, skip_time_taken or the two other-notify settings.
            lv_out = new IPBValue[] {
                l_position_no, ls_assign_to, ls_responsible_code, ls_mail_notify, ls_priority_code,
                l_response_days, l_response_hrs, ls_include_sat, ls_include_sun, ls_include_hols,
                ls_action_format, ls_notify_client, ls_acknowledge_code, ls_weekend_ind,
                l_after_pos_no, ls_include_shols, ls_cal_code, ls_change_booked_date, ls_change_action_officer, ls_change_action_reqd, ls_change_priority, l_in_id_no
            };
            // Keyed by request id and the caller's position. The 22 selected columns map one to
            // one onto the 22 lv_out slots and the 22 type tags.
            SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                new string[] {
                    "select position_no,assign_code,responsible_code,mail_notify,priority_code," +
                    "   response_days,response_hrs,include_sat,include_sun,include_hols," +
                    "   action_format,notify_client,acknowledge_code,weekend_ind," +
                    "   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no " +
                    "from sr_req_manual_act " +
                    "where request_id = ",
                    "    and position_no = ",
                    " "
                },
                new IPBValue[] { l_request_id, l_req_position },
                new PBDataType[] {
                    le_int, le_string, le_string, le_string, le_string,
                    le_int, le_int, le_string, le_string, le_string,
                    le_string, le_string, le_string, le_string,
                    le_int, le_string, le_string, le_string, le_string, le_string, le_string, le_int
                },
                lv_out);
            l_position_no = (PBInt)lv_out[0];
            ls_assign_to = (PBString)lv_out[1];
            ls_responsible_code = (PBString)lv_out[2];
            ls_mail_notify = (PBString)lv_out[3];
            ls_priority_code = (PBString)lv_out[4];
            l_response_days = (PBInt)lv_out[5];
            l_response_hrs = (PBInt)lv_out[6];
            ls_include_sat = (PBString)lv_out[7];
            ls_include_sun = (PBString)lv_out[8];
            ls_include_hols = (PBString)lv_out[9];
            ls_action_format = (PBString)lv_out[10];
            ls_notify_client = (PBString)lv_out[11];
            ls_acknowledge_code = (PBString)lv_out[12];
            // The stored weekend indicator replaces the caller's s_weekend value. It then drives
            // both the response-date calculation and the choice of officer.
            ls_weekend_ind = (PBString)lv_out[13];
            l_after_pos_no = (PBInt)lv_out[14];
            ls_include_shols = (PBString)lv_out[15];
            ls_cal_code = (PBString)lv_out[16];
            ls_change_booked_date = (PBString)lv_out[17];
            ls_change_action_officer = (PBString)lv_out[18];
            ls_change_action_reqd = (PBString)lv_out[19];
            ls_change_priority = (PBString)lv_out[20];
            l_in_id_no = (PBInt)lv_out[21];
            /* --- End of select statement --- */
            l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        }

        /**********************************************************************/
        /*    Retrieve the profile details for the request function.          */
        /**********************************************************************/
        if (ls_return == new PBString("F"))
        {
            // Has the same shape as the 'R' query: 28 columns. comments is selected twice, in
            // slots 3 and 14, so the list, the slots and the types stay aligned, and both reads go
            // into ls_comments.
            lv_out = new IPBValue[] {
                l_position_no, ls_assign_to, ls_responsible_code, ls_comments, ls_mail_notify, ls_priority_code,
                l_response_days, l_response_hrs, ls_include_sat, ls_include_sun, ls_include_hols,
                ls_action_format, ls_notify_client, ls_acknowledge_code, ls_comments, ls_weekend_ind,
                l_after_pos_no, ls_include_shols, ls_cal_code, ls_change_booked_date, ls_change_action_officer, ls_change_action_reqd, ls_change_priority, l_in_id_no,
                ls_prompt_for_time, ls_skip_time_taken, ls_notify_oth_officer, ls_notify_oth_sys
            };
            // Keyed by service, request, the function text chosen near the start, and the caller's
            // position.
            SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                new string[] {
                    "select position_no,assign_code,responsible_code,comments,mail_notify,priority_code," +
                    "   response_days,response_hrs,include_sat,include_sun,include_hols," +
                    "   action_format,notify_client,acknowledge_code,comments,weekend_ind," +
                    "   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no, " +
                    "   prompt_for_time,skip_time_taken,notify_oth_officer,notify_oth_sys " +
                    "from sr_req_profile " +
                    "where service_code = ",
                    "    and request_code = ",
                    "    and function_code = ",
                    "    and position_no = ",
                    " "
                },
                new IPBValue[] { ls_service, ls_request, ls_request_text, l_req_position },
                new PBDataType[] {
                    le_int, le_string, le_string, le_string, le_string, le_string,
                    le_int, le_int, le_string, le_string, le_string,
                    le_string, le_string, le_string, le_string, le_string,
                    le_int, le_string, le_string, le_string, le_string, le_string, le_string, le_int,
                    le_string, le_string, le_string, le_string
                },
                lv_out);
            l_position_no = (PBInt)lv_out[0];
            ls_assign_to = (PBString)lv_out[1];
            ls_responsible_code = (PBString)lv_out[2];
            ls_comments = (PBString)lv_out[3];
            ls_mail_notify = (PBString)lv_out[4];
            ls_priority_code = (PBString)lv_out[5];
            l_response_days = (PBInt)lv_out[6];
            l_response_hrs = (PBInt)lv_out[7];
            ls_include_sat = (PBString)lv_out[8];
            ls_include_sun = (PBString)lv_out[9];
            ls_include_hols = (PBString)lv_out[10];
            ls_action_format = (PBString)lv_out[11];
            ls_notify_client = (PBString)lv_out[12];
            ls_acknowledge_code = (PBString)lv_out[13];
            ls_comments = (PBString)lv_out[14];
            ls_weekend_ind = (PBString)lv_out[15];
            l_after_pos_no = (PBInt)lv_out[16];
            ls_include_shols = (PBString)lv_out[17];
            ls_cal_code = (PBString)lv_out[18];
            ls_change_booked_date = (PBString)lv_out[19];
            ls_change_action_officer = (PBString)lv_out[20];
            ls_change_action_reqd = (PBString)lv_out[21];
            ls_change_priority = (PBString)lv_out[22];
            l_in_id_no = (PBInt)lv_out[23];
            ls_prompt_for_time = (PBString)lv_out[24];
            ls_skip_time_taken = (PBString)lv_out[25];
            ls_notify_oth_officer = (PBString)lv_out[26];
            ls_notify_oth_sys = (PBString)lv_out[27];
            /* --- End of select statement --- */
            l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        }

        /**********************************************************************/
        /*    Retrieve the default profile for a blank function code.         */
        /**********************************************************************/
        if (ls_return == new PBString("R"))
        {
            // The blank-function profile may be stored with an empty or with a single-space
            // function code, so the query accepts both. The same two forms come back later, where
            // dbms_type chooses between them.
            ls_function_blank = new PBString("");
            ls_function_space = new PBString(" ");
            lv_out = new IPBValue[] {
                l_position_no, ls_assign_to, ls_responsible_code, ls_comments, ls_mail_notify, ls_priority_code,
                l_response_days, l_response_hrs, ls_include_sat, ls_include_sun, ls_include_hols,
                ls_action_format, ls_notify_client, ls_acknowledge_code, ls_comments, ls_weekend_ind,
                l_after_pos_no, ls_include_shols, ls_cal_code, ls_change_booked_date, ls_change_action_officer, ls_change_action_reqd, ls_change_priority, l_in_id_no,
                ls_prompt_for_time, ls_skip_time_taken, ls_notify_oth_officer, ls_notify_oth_sys
            };
            // The parenthesised fragments put the two function values into one OR test. Five
            // inputs sit between six fragments.
            SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                new string[] {
                    "select position_no,assign_code,responsible_code,comments,mail_notify,priority_code," +
                    "   response_days,response_hrs,include_sat,include_sun,include_hols," +
                    "   action_format,notify_client,acknowledge_code,comments,weekend_ind," +
                    "   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no, " +
                    "   prompt_for_time,skip_time_taken,notify_oth_officer,notify_oth_sys " +
                    "from sr_req_profile " +
                    "where service_code = ",
                    "    and request_code = ",
                    "    and (function_code = ",
                    " or function_code = ",
                    ")   and position_no = ",
                    " "
                },
                new IPBValue[] { ls_service, ls_request, ls_function_blank, ls_function_space, l_req_position },
                new PBDataType[] {
                    le_int, le_string, le_string, le_string, le_string, le_string,
                    le_int, le_int, le_string, le_string, le_string,
                    le_string, le_string, le_string, le_string, le_string,
                    le_int, le_string, le_string, le_string, le_string, le_string, le_string, le_int,
                    le_string, le_string, le_string, le_string
                },
                lv_out);
            l_position_no = (PBInt)lv_out[0];
            ls_assign_to = (PBString)lv_out[1];
            ls_responsible_code = (PBString)lv_out[2];
            ls_comments = (PBString)lv_out[3];
            ls_mail_notify = (PBString)lv_out[4];
            ls_priority_code = (PBString)lv_out[5];
            l_response_days = (PBInt)lv_out[6];
            l_response_hrs = (PBInt)lv_out[7];
            ls_include_sat = (PBString)lv_out[8];
            ls_include_sun = (PBString)lv_out[9];
            ls_include_hols = (PBString)lv_out[10];
            ls_action_format = (PBString)lv_out[11];
            ls_notify_client = (PBString)lv_out[12];
            ls_acknowledge_code = (PBString)lv_out[13];
            ls_comments = (PBString)lv_out[14];
            ls_weekend_ind = (PBString)lv_out[15];
            l_after_pos_no = (PBInt)lv_out[16];
            ls_include_shols = (PBString)lv_out[17];
            ls_cal_code = (PBString)lv_out[18];
            ls_change_booked_date = (PBString)lv_out[19];
            ls_change_action_officer = (PBString)lv_out[20];
            ls_change_action_reqd = (PBString)lv_out[21];
            ls_change_priority = (PBString)lv_out[22];
            l_in_id_no = (PBInt)lv_out[23];
            ls_prompt_for_time = (PBString)lv_out[24];
            ls_skip_time_taken = (PBString)lv_out[25];
            ls_notify_oth_officer = (PBString)lv_out[26];
            ls_notify_oth_sys = (PBString)lv_out[27];
            /* --- End of select statement --- */
            l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        }

        /**********************************************************************/
        /*    Default the priority, action format and weekend indicator.      */
        /**********************************************************************/
        if (ls_priority_code == new PBString("") | PBSystemFunctions.IsNull((PBAny)ls_priority_code))
        {
            ls_priority_code = ls_default_priority;
        }
        if (ls_action_format == new PBString("") | PBSystemFunctions.IsNull((PBAny)ls_action_format))
        {
            // An unset format becomes 'D'. Later only 'W' and 'B' create a work order, so this
            // default creates none.
            ls_action_format = new PBString("D");
        }
        // A weekend indicator of 'N' together with a nonzero in_id_no switches to 'O', so the
        // officer is then taken from the request's action at position in_id_no. Example: 'N' with
        // in_id_no 3 becomes 'O', and the 'O' branch reads the sr_assigned_to row at position 3.
        if (ls_weekend_ind == new PBString("N") & l_in_id_no != new PBInt(0))
        {
            ls_weekend_ind = new PBString("O");
        }

        /**********************************************************************/
        /*    Use the prompt date when the profile prompts for the time.      */
        /**********************************************************************/
        if (ls_prompt_for_time == new PBString("A") | ls_prompt_for_time == new PBString("D") | ls_prompt_for_time == new PBString("C"))
        {
            // A prompt_for_time of 'A', 'D' or 'C' makes the caller's s_prompt_date the response
            // datetime further down. Any other value, null included, leaves the caller's
            // s_datetime in place.
            ls_use_prompt_date = new PBString("Y");
        }
        else
        {
            ls_use_prompt_date = new PBString("N");
        }

        /**********************************************************************/
        /*    Take the service area response defaults.                        */
        /**********************************************************************/
        if (ls_weekend_ind == new PBString("C"))
        {
            if (PBSystemFunctions.IsNull((PBAny)l_norm_days))
            {
                // Null area counts become zero so that the nonzero test below gives a definite
                // answer.
                l_norm_days = new PBInt(0);
            }
            if (PBSystemFunctions.IsNull((PBAny)l_norm_hrs))
            {
                l_norm_hrs = new PBInt(0);
            }
            if (lb_is_setdate == new PBBoolean(true))
            {
                // The area values are used only when the area row was found with an officer and
                // gives a nonzero time. Example: normal days 0 and hours 4 replace the profile's
                // response with 0 days and 4 hours and take the area's include flags and calendar
                // code. A pair of 0 and 0 keeps the profile's values.
                if (l_norm_days != new PBInt(0) | l_norm_hrs != new PBInt(0))
                {
                    l_response_days = l_norm_days;
                    l_response_hrs = l_norm_hrs;
                    ls_include_sat = ls_inc_sat;
                    ls_include_sun = ls_inc_sun;
                    ls_include_hols = ls_inc_hols;
                    ls_include_shols = ls_inc_shols;
                    ls_cal_code = ls_area_cal_code;
                }
            }
        }
        /**********************************************************************/
        /*    Work out the officer for the action.                            */
        /**********************************************************************/
        if (ls_weekend_ind == new PBString("O"))
        {
            /******************************************************************/
            /*    Officer of the action at the given position, else the       */
            /*    responsible officer of the request.                         */
            /******************************************************************/
            c1 = new DBCursor(
                "__DBVARPrefix_c3",
                new string[] {
                    "   select responsible_code " +
                    "   from sr_assigned_to " +
                    "   where request_id = ",
                    "    and position_no = ",
                    " "
                },
                new IPBValue[] { l_request_id, l_in_id_no }, c__traveller.GetCurrentApplication().sqlca);
            // For 'O', cursor c1 looks up the officer of this request's action at position
            // l_in_id_no. The cursor runs on sqlca, so the fetch result shows up in sqlca.SQLCode.
            PBSQL.Open(SessionHandle, c1);
            lv_out = new IPBValue[] { ls_work };
            SqlFetch(c1, le_string, lv_out);
            ls_work = (PBString)lv_out[0];
            l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // A fetched row (SQLCode 0) supplies the officer. Any other code falls back to the
            // request's responsible officer, which is read on transx while c1 is still open.
            if (l_sqlcode == new PBLong(0))
            {
                ls_ret_code = ls_work;
            }
            else
            {
                lv_out = new IPBValue[] { ls_ret_code };
                SqlSelect(transx,
                    new string[] {
                        "select responsible_code " +
                        "from sr_requests " +
                        "where request_id = ",
                        " "
                    },
                    new IPBValue[] { l_request_id },
                    new PBDataType[] { le_string },
                    lv_out);
                ls_ret_code = (PBString)lv_out[0];
            }
            // c1 is closed on both paths before the branch ends.
            PBSQL.Close(SessionHandle, c1);
        }
        else if (ls_weekend_ind == new PBString("A"))
        {
            /******************************************************************/
            /*    Officer of the triggering action.                           */
            /******************************************************************/
            lv_out = new IPBValue[] { ls_ret_code };
            // For 'A', the officer already assigned to the action that triggered this one, found
            // by the action id passed in a_param.
            SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                new string[] {
                    "select responsible_code " +
                    "from sr_assigned_to " +
                    "where action_id = ",
                    " "
                },
                new IPBValue[] { l_trigger_action_id },
                new PBDataType[] { le_string },
                lv_out);
            ls_ret_code = (PBString)lv_out[0];
        }
        else if (ls_weekend_ind == new PBString("R"))
        {
            /******************************************************************/
            /*    Responsible officer of the request.                         */
            /******************************************************************/
            lv_out = new IPBValue[] { ls_ret_code };
            // For 'R', the responsible officer recorded on the request itself.
            SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                new string[] {
                    "select responsible_code " +
                    "from sr_requests " +
                    "where request_id = ",
                    " "
                },
                new IPBValue[] { l_request_id },
                new PBDataType[] { le_string },
                lv_out);
            ls_ret_code = (PBString)lv_out[0];
        }
        else if (ls_weekend_ind == new PBString("I"))
        {
            /******************************************************************/
            /*    Officer who received the request.                           */
            /******************************************************************/
            lv_out = new IPBValue[] { ls_ret_code };
            // For 'I', the officer who received the request rather than the one responsible for
            // it.
            SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                new string[] {
                    "select received_by " +
                    "from sr_requests " +
                    "where request_id = ",
                    " "
                },
                new IPBValue[] { l_request_id },
                new PBDataType[] { le_string },
                lv_out);
            ls_ret_code = (PBString)lv_out[0];
        }
        else if (ls_weekend_ind == new PBString("C"))
        {
            /******************************************************************/
            /*    Service area action officer, else the responsible code.     */
            /******************************************************************/
            if (ls_action_officer != new PBString(""))
            {
                // For 'C', ls_action_officer cannot be null here, because a failed area lookup set
                // it to empty. Comparing it with empty is therefore enough to decide whether to
                // fall back to the profile's responsible code.
                ls_ret_code = ls_action_officer;
            }
            else
            {
                ls_ret_code = ls_responsible_code;
            }
        }
        else if (ls_weekend_ind == new PBString("F"))
        {
            /******************************************************************/
            /*    if Facility then return facility responsible.               */
            /******************************************************************/
            c2 = new DBCursor(
                "__DBVARPrefix_c2",
                new string[] {
                    "select facility_id from sr_req_facilities where request_id = ",
                    " "
                },
                new IPBValue[] { l_request_id }, c__traveller.GetCurrentApplication().sqlca);
            // For 'F', cursor c2 fetches the first facility recorded for the request and is closed
            // before the facility id is used.
            PBSQL.Open(SessionHandle, c2);
            lv_out = new IPBValue[] { l_facility_id };
            SqlFetch(c2, le_long, lv_out);
            l_facility_id = (PBLong)lv_out[0];
            PBSQL.Close(SessionHandle, c2);

            if (!PBSystemFunctions.IsNull((PBAny)l_facility_id) | l_facility_id > new PBLong(0))
            {
                lv_out = new IPBValue[] { ls_ret_code };
                // Takes the facility's responsible officer. When that is null or empty, the
                // responsible_code in sr_parameters is used instead.
                SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                    new string[] {
                        "select responsible_code " +
                        "from sr_new_facility " +
                        "where facility_id = ",
                        " "
                    },
                    new IPBValue[] { l_facility_id },
                    new PBDataType[] { le_string },
                    lv_out);
                ls_ret_code = (PBString)lv_out[0];

                if (PBSystemFunctions.IsNull((PBAny)ls_ret_code) | ls_ret_code == new PBString(""))
                {
                    lv_out = new IPBValue[] { ls_ret_code };
                    SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                        new string[] {
                            "select responsible_code " +
                            "from sr_parameters "
                        },
                        null,
                        new PBDataType[] { le_string },
                        lv_out);
                    ls_ret_code = (PBString)lv_out[0];
                }
            }
            else
            {
                lv_out = new IPBValue[] { ls_ret_code };
                // The other path takes the responsible_code in sr_parameters directly.
                SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                    new string[] {
                        "select responsible_code " +
                        "from sr_parameters "
                    },
                    null,
                    new PBDataType[] { le_string },
                    lv_out);
                ls_ret_code = (PBString)lv_out[0];
            }
        }
        else if (ls_weekend_ind == new PBString("K"))
        {
            // For 'K', the officer code the caller passed in s_officer_code.
            ls_ret_code = ls_officer_code;
        }
        else
        {
            /******************************************************************/
            /*     Take the responsible code. If blank, take the service      */
            /*     area action officer.                                       */
            /******************************************************************/
            if (PBSystemFunctions.IsNull((PBAny)ls_responsible_code) | ls_responsible_code == new PBString("") | ls_responsible_code == new PBString(" "))
            {
                // For any other indicator, a null, empty or single-space responsible code falls
                // back to the area officer. If that is also null, empty or a space, the result is
                // ls_empty, which is never assigned in this method. Example: a responsible code of
                // ' ' with area officer 'OFF1' gives 'OFF1'.
                if (PBSystemFunctions.IsNull((PBAny)ls_action_officer) | ls_action_officer == new PBString("") | ls_action_officer == new PBString(" "))
                {
                    ls_ret_code = ls_empty;
                }
                else
                {
                    ls_ret_code = ls_action_officer;
                }
            }
            else
            {
                ls_ret_code = ls_responsible_code;
            }
        }
        // Today's date and the time are read once. ldt_today holds the date alone and ldt_now
        // holds the date with that time, so the assign and outcome columns of the insert share one
        // stamp.
        ld_today = PBSystemFunctions.Today();
        lt_start = PBSystemFunctions.Now();
        ldt_today = PBSystemFunctions.DateTime((PBAny)ld_today);
        ldt_now = PBSystemFunctions.DateTime(ld_today, lt_start);
        if (ls_use_prompt_date == new PBString("Y"))
        {
            // Turns the prompt date into 'dd-mm-yyyy hh:mm:ss' text and back, so nothing finer
            // than whole seconds remains.
            ldt_prompt_date_time = PBSystemFunctions.DateTime((PBAny)PBSystemFunctions.String((PBAny)ldt_prompt_date_time, new PBString("dd-mm-yyyy hh:mm:ss")));
            // A prompted date replaces whatever response datetime the caller passed, and this
            // happens before the not-given test below.
            ldt_resp_datetime = ldt_prompt_date_time;
        }
        /**********************************************************************/
        /*    Calculate the response datetime when none was given.            */
        /**********************************************************************/
        if (PBSystemFunctions.Year(PBSystemFunctions.Date((PBAny)ldt_resp_datetime)) == new PBInt(1900) | PBSystemFunctions.Year(PBSystemFunctions.Date((PBAny)ldt_resp_datetime)) == new PBInt(1) | PBSystemFunctions.IsNull((PBAny)ldt_resp_datetime))
        {
            // A response datetime in year 1900 or year 1, or a null one, counts as not given. In
            // that case one is calculated from ldt_now with the response days and hours, the
            // include flags, the calendar code and the weekend indicator settled above.
            ldt_resp_datetime = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_now, l_response_days, l_response_hrs, ls_include_sat, ls_include_sun, ls_include_hols, ls_include_shols, ls_cal_code, ls_weekend_ind);
        }
        /**********************************************************************/
        /*    Take date and time from ldt_resp_datetime to set the response   */
        /*    date and response time.                                         */
        /**********************************************************************/
        ld_resp_date = PBSystemFunctions.Date((PBAny)ldt_resp_datetime);
        ldt_resp_date = PBSystemFunctions.DateTime((PBAny)ld_resp_date);
        // The time is turned into text only so that IsTime can check it below.
        ls_work = PBSystemFunctions.String((PBAny)PBSystemFunctions.Time((PBAny)ldt_resp_datetime));

        /**********************************************************************/
        /*    If the response time is not a valid time, then take time now    */
        /*    to populate the response time.                                  */
        /**********************************************************************/
        if (PBSystemFunctions.IsTime(ls_work))
        {

        }
        else
        {
            // If the time text is not a valid time, the response keeps its date but takes the
            // current clock time. The clock is read again here rather than reusing lt_start.
            lt_now = PBSystemFunctions.Now();
            ldt_resp_datetime = PBSystemFunctions.DateTime(ld_resp_date, lt_now);
        }
        /**********************************************************************/
        /*    Get the details of the action officer to be assigned a request. */
        /**********************************************************************/
        ls_request_officer = c__f_rs_chk_officer.f_rs_chk_officer(ls_ret_code);
        ls_reassign_code = c__f_chk_reassign.f_chk_reassign(l_request_id, l_trigger_action_id, ls_request_officer);
        if (ls_reassign_code == new PBString(""))
        {

        }
        else
        {
            ls_request_officer = ls_reassign_code;
        }

        lv_out = new IPBValue[] { ls_terminate_ind, ls_other_officer, ls_status_ind, ls_div_code_of_officer, ls_dep_code_of_officer, ls_sur_name, ls_given_names };
        // Reads the officer's record. div_code and dep_code are taken from this row as read and go
        // into the insert, even if the officer is swapped below.
        SqlSelect(c__traveller.GetCurrentApplication().sqlca,
            new string[] {
                "select terminate_ind,other_officer,status_ind,div_code,dep_code, " +
                "  surname,given_names from sr_responsible where responsible_code = ",
                " "
            },
            new IPBValue[] { ls_request_officer },
            new PBDataType[] { le_string, le_string, le_string, le_string, le_string, le_string, le_string },
            lv_out);
        ls_terminate_ind = (PBString)lv_out[0];
        ls_other_officer = (PBString)lv_out[1];
        ls_status_ind = (PBString)lv_out[2];
        ls_div_code_of_officer = (PBString)lv_out[3];
        ls_dep_code_of_officer = (PBString)lv_out[4];
        ls_sur_name = (PBString)lv_out[5];
        ls_given_names = (PBString)lv_out[6];
        // An officer whose status_ind is 'N' and who has a non-empty other_officer passes the
        // action to that other officer.
        if (ls_status_ind == new PBString("N") & ls_other_officer != new PBString(""))
        {
            ls_request_officer = ls_other_officer;
        }

        /**********************************************************************/
        /*    Retrieve the next action id to be used as the unique            */
        /*    identifier for the action.                                      */
        /**********************************************************************/
        l_new_action_id = c__f_get_action_id.f_get_action_id();
        l_action_id = l_new_action_id;
        // With AutoCommit off, the insert stays pending until the Commit or the Rollback chosen
        // from its SQLCode.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        /* --- Begin insert statement --- */
        string[] ls_insert_sql = new string[] {
            "insert INTO sr_assigned_to " +
            "   (request_id,  " + " responsible_code,  " +
                " assign_date,  " +
                " assign_time,  " +
                " reason_assigned,  " +
                " outcome_code,  " +
                " outcome_date,  " +
                " outcome_time,  " +
                " status_code,  " +
                " comments,  " +
                " client_notified,  " +
                " notified_via,  " +
                " date_notified,  " +
                " finalised_ind,  " +
                " booked_date,  " +
                " booked_time,  " +
                " officer_notified,  " +
                " priority_code,  " +
                " action_format,  " +
                " collect_extras,  " +
                " serial_no,  " +
                " position_no,  " +
                " after_pos_no,  " +
                " amount_held,  " +
                " in_time_ind,  " +
                " escalated_ind,  " +
                " length_no,  " +
                " width_no,  " +
                " action_id,  " +
                " div_code,  " +
                " dep_code,  " +
                " taken_hrs,  " +
                " over_hrs,  " +
                " under_hrs,  " +
                " posted_ind,  " +
                " change_booked_date,  " +
                " change_action_reqd,  " +
                " change_action_officer,  " +
                " change_priority,  " +
                " skip_time_taken,  " +
                " udf_ind) " +
                "  VALUES (",
            ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
            ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
            ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
            ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
            ")"
        };
        // The values match the 41 columns by position, ten per row plus udf_ind. For example,
        // reason_assigned gets ls_assign_to, booked_date gets ldt_resp_date, booked_time gets
        // ldt_resp_datetime, officer_notified gets ls_mail_notify, in_time_ind gets 'Y' and
        // escalated_ind gets 'N'. The SQL array holds 42 fragments, one more than there are
        // values. Adding a column therefore needs a column name, a value in this array and one
        // more ',   ' fragment.
        IPBValue[] lv_insert = new IPBValue[] {
            l_request_id, ls_request_officer, ldt_today, ldt_now, ls_assign_to, ls_outcome_code, ldt_today, ldt_now, ls_status_code, ls_comments,
            ls_no, ls_null, ldt_null, ls_no, ldt_resp_date, ldt_resp_datetime, ls_mail_notify, ls_priority_code, ls_action_format, l_zero,
            ls_null, l_position_no, l_after_pos_no, ldec_taken_time, ls_yes, ls_no, ldec_taken_time, ldec_taken_time, l_action_id, ls_div_code_of_officer,
            ls_dep_code_of_officer, l_zero, l_zero, l_zero, ls_no, ls_change_booked_date, ls_change_action_reqd, ls_change_action_officer, ls_change_priority, ls_skip_time_taken,
            ls_act_udf
        };
        // A shallow copy of the value array goes with the call, and the statement keeps the
        // original.
        PBSQL.Insert(SessionHandle, new DBStatement(ls_insert_sql, lv_insert), (IPBValue[])lv_insert.Clone(), c__traveller.GetCurrentApplication().sqlca);
        /* --- End insert statement --- */
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))
        {
            // A successful insert is committed at once. The follow-up steps therefore work against
            // a committed row, and nothing they do can roll it back.
            PBSQL.Commit(SessionHandle, c__traveller.GetCurrentApplication().sqlca);

            // dbms_type only decides, just below, how an empty function code is written.
            lv_out = new IPBValue[] { ls_dbms_type };
            SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                new string[] { "select dbms_type " + "from sr_parameters " },
                null,
                new PBDataType[] { le_string },
                lv_out);
            ls_dbms_type = (PBString)lv_out[0];

            /**********************************************************************/
            /*    Now that the request has been assigned, need to start the time  */
            /*    to record time and set date if reqd.                            */
            /**********************************************************************/
            uf_act_new_timer(l_action_id, l_request_id, ldt_resp_date, ldt_resp_datetime, ls_assign_to, ls_service, ls_request, ls_request_text);
            /**********************************************************************/
            /*    Set the function code used for the lookups that follow.         */
            /**********************************************************************/
            if (ls_oride == new PBString("N"))
            {
                // Without an override, a dbms_type of 'O' gives a single-space function text and
                // any other type gives an empty one, which matches the two forms the 'R' profile
                // query accepts. Unlike the test near the start, this test looks at the override
                // alone.
                if (ls_dbms_type == new PBString("O"))
                {
                    ls_request_text = new PBString(" ");
                }
                else
                {
                    ls_request_text = new PBString("");
                }
            }
            else
            {
                // With an override, the caller's function is used as given for every lookup that
                // follows.
                ls_request_text = ls_function;
            }
            /**********************************************************************/
            /*    now create work orders for the action when its format asks      */
            /*    for one.                                                        */
            /**********************************************************************/
            if (ls_action_format == new PBString("W") | ls_action_format == new PBString("B"))
            {
                // Only the formats 'W' and 'B' create a work order, for the officer finally chosen
                // for the action.
                c__f_rs_create_workorder.f_rs_create_workorder(l_request_id, l_action_id, ls_request_officer, ls_action_format);
            }
            /**********************************************************************/
            /*    now need to inform the responsible officer for the action       */
            /*    about the request/action assigned using email.                  */
            /**********************************************************************/
            if (ls_mail_notify == new PBString("Y") | ls_mail_notify == new PBString("F") | ls_mail_notify == new PBString("M") | ls_mail_notify == new PBString("D"))
            {
                // Mail goes to the assigned officer when mail_notify is 'Y', 'F', 'M' or 'D'. The
                // sender is the officer whose user_id matches the caller's s_user_id, with both
                // sides compared in upper case.
                lv_out = new IPBValue[] { ls_sender_code };
                SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                    new string[] {
                        "select responsible_code " +
                        "from sr_responsible where upper (user_id)= upper (", ")"
                    },
                    new IPBValue[] { ls_user_id },
                    new PBDataType[] { le_string },
                    lv_out);
                ls_sender_code = (PBString)lv_out[0];

                lv_out = new IPBValue[] { ls_assign_name };
                // The task name used in every subject and log text below is read only in this
                // block. When mail_notify has none of the four values, ls_assign_name keeps its
                // initial value in the later mail blocks.
                SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                    new string[] {
                        "select assign_name " +
                        "from sr_actn_reqd_code " +
                        "where service_code = ",
                        "    and request_code = ",
                        "    and function_code = ",
                        "    and assign_code = ",
                        " "
                    },
                    new IPBValue[] { ls_service, ls_request, ls_request_text, ls_assign_to },
                    new PBDataType[] { le_string },
                    lv_out);
                ls_assign_name = (PBString)lv_out[0];

                // The action id as text is the note key. Because the rows are ordered by key_time
                // descending, the single fetch returns the newest note.
                ls_work = PBSystemFunctions.String((PBAny)l_action_id);
                c4 = new DBCursor(
                    "__DBVARPrefix_c1",
                    new string[] {
                        "select comment_txt from sr_comments where key_code = ",
                        "    and key_class = 'Y' and key_type = 'Notes'    order by key_time desc "
                    },
                    new IPBValue[] { ls_work }, c__traveller.GetCurrentApplication().sqlca);
                PBSQL.Open(SessionHandle, c4);
                lv_out = new IPBValue[] { ls_act_comment };
                SqlFetch(c4, le_string, lv_out);
                ls_act_comment = (PBString)lv_out[0];
                PBSQL.Close(SessionHandle, c4);

                lst_mail_param.s_officer_id = ls_request_officer;
                lst_mail_param.s_req_id = l_request_id;
                lst_mail_param.s_act_id = l_action_id;
                // The body starts, for example, 'Inspect - Due dd-mm-yyyy @ hh:mm am/pm', then a
                // line break and 'You are responsible for this Task', and the newest note is
                // passed along. This mail takes its date from ldt_resp_datetime and uses
                // lower-case am/pm.
                lst_mail_param.s_message = c__f_rs_build_email_body.f_rs_build_email_body(l_request_id, l_action_id, ls_assign_name + new PBString(" - Due ") + PBSystemFunctions.String((PBAny)ldt_resp_datetime, new PBString("dd-mm-yyyy")) + new PBString(" @ ") + PBSystemFunctions.String((PBAny)PBSystemFunctions.Time((PBAny)ldt_resp_datetime), new PBString("hh:mm am/pm")) + new PBString("\r\n") + new PBString("You are responsible for this Task "), ls_act_comment, ls_mail_notify);
                lst_mail_param.s_reason = ls_assign_name + new PBString(" - ") + new PBString("You are responsible for this Task");
                // Only this block sets s_officer_type, so the later mails send whatever value
                // lst_mail_param holds at that point.
                lst_mail_param.s_officer_type = new PBString("A");
                c__f_rs_send_mail.f_rs_send_mail(lst_mail_param);
                /**********************************************************************/
                /*    Now update the automatic notification history log with this     */
                /*    call.                                                           */
                /**********************************************************************/
                lst_act_param.s_request_id = l_request_id;
                lst_act_param.s_action_id = l_action_id;
                lst_act_param.s_officer_code = ls_request_officer;
                lst_act_param.s_officer_type = new PBString("A");
                lst_act_param.s_log_type = new PBString("G");
                lst_act_param.s_class = new PBString("A");
                // Code number 6, keyed by the officer, gives the description that follows 'for' in
                // the log text.
                lst_code_param.s_code_no = new PBInt(6);
                lst_code_param.s_key1 = ls_request_officer;
                ls_code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_code_param);
                // Example: 'Email generated for Task: Inspect for ' plus the description, a line
                // break and then the newest note.
                ls_log_comments = new PBString("Email generated for Task: ") + ls_assign_name + new PBString(" for ") + ls_code_desc + new PBString(" \r\n ") + ls_act_comment;
                lst_act_param.s_comments = ls_log_comments;
                lst_act_param.s_auto_ind = new PBString("Y");
                // s_class was set to 'A' above and is replaced here, so only 'R' reaches the log
                // writer.
                lst_act_param.s_class = new PBString("R");
                // The sender code is set only in this block. The two later log entries reuse
                // lst_act_param, so they carry this sender when this block ran.
                lst_act_param.s_sender_code = ls_sender_code;
                // The structure is passed by ref, so the writer can change lst_act_param before
                // the next block reuses it.
                c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lst_act_param);
            }
            /**********************************************************************/
            /*    If an other notify officer is given, also send a msg to the     */
            /*    OTHER OFFICER.                                                  */
            /**********************************************************************/
            if (!(PBSystemFunctions.IsNull((PBAny)ls_notify_oth_officer) | ls_notify_oth_officer == new PBString("")))
            {
                // A non-null, non-empty other officer gets a copy for information whatever
                // mail_notify says.
                lst_mail_param.s_officer_id = ls_notify_oth_officer;
                lst_mail_param.s_req_id = l_request_id;
                lst_mail_param.s_act_id = l_action_id;
                // Unlike the first mail, the due date comes from ldt_resp_date and the time uses
                // upper-case AM/PM. No note is passed, and the text ends with 'For your
                // information'.
                lst_mail_param.s_message = c__f_rs_build_email_body.f_rs_build_email_body(l_request_id, l_action_id, ls_assign_name + new PBString(" - Due ") + PBSystemFunctions.String((PBAny)ldt_resp_date, new PBString("dd-mm-yyyy")) + new PBString(" @ ") + PBSystemFunctions.String((PBAny)PBSystemFunctions.Time((PBAny)ldt_resp_datetime), new PBString("hh:mm AM/PM")) + new PBString("\r\n") + new PBString("For your information"), new PBString(""), ls_mail_notify);
                lst_mail_param.s_reason = ls_assign_name + new PBString(" - ") + new PBString("For Your Information");
                c__f_rs_send_mail.f_rs_send_mail(lst_mail_param);
                /**************************************************************/
                /*    Now update the automatic notification history log with  */
                /*    this call.                                              */
                /**************************************************************/
                lst_act_param.s_request_id = l_request_id;
                lst_act_param.s_action_id = l_action_id;
                lst_act_param.s_officer_code = ls_notify_oth_officer;
                lst_act_param.s_officer_type = new PBString("A");
                lst_act_param.s_log_type = new PBString("G");
                lst_act_param.s_class = new PBString("A");
                lst_code_param.s_code_no = new PBInt(6);
                lst_code_param.s_key1 = ls_notify_oth_officer;
                ls_code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_code_param);
                // This log text adds the profile comments rather than the newest note, and ends
                // with 'For Your Information'.
                ls_log_comments = new PBString("Email generated for Task: ") + ls_assign_name + new PBString(" for ") + ls_code_desc + new PBString(" \r\n ") + ls_comments + new PBString("\r\nFor Your Information");
                lst_act_param.s_comments = ls_log_comments;
                lst_act_param.s_auto_ind = new PBString("Y");
                lst_act_param.s_class = new PBString("R");
                c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lst_act_param);
            }
            /**********************************************************************/
            /*    Work out the officer of the other notify system and send a      */
            /*    msg to that officer.                                            */
            /**********************************************************************/
            if (PBSystemFunctions.IsNull((PBAny)ls_notify_oth_sys) | ls_notify_oth_sys == new PBString(""))
            {
                // A null or empty setting is treated as 'N', meaning no mail to another system
                // officer.
                ls_notify_oth_sys = new PBString("N");
            }
            if (ls_notify_oth_sys != new PBString("N"))
            {
                if (ls_notify_oth_sys == new PBString("I"))
                {
                    // For 'I', reads back the responsible_code of the row inserted above for
                    // l_action_id, which is the officer the action was given to.
                    lv_out = new IPBValue[] { ls_sys_officer };
                    SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                        new string[] {
                            "select responsible_code " +
                            "from sr_assigned_to " +
                            "where action_id = ",
                            " "
                        },
                        new IPBValue[] { l_action_id },
                        new PBDataType[] { le_string },
                        lv_out);
                    ls_sys_officer = (PBString)lv_out[0];
                }
                else
                {
                    if (ls_notify_oth_sys == new PBString("R"))
                    {
                        // For 'R', the request's responsible officer, chosen the same way as in
                        // the 'R' officer branch.
                        lv_out = new IPBValue[] { ls_sys_officer };
                        SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                            new string[] {
                                "select responsible_code " +
                                "from sr_requests " +
                                "where request_id = ",
                                " "
                            },
                            new IPBValue[] { l_request_id },
                            new PBDataType[] { le_string },
                            lv_out);
                        ls_sys_officer = (PBString)lv_out[0];
                    }
                    else
                    {
                        if (ls_notify_oth_sys == new PBString("C"))
                        {
                            // For 'C', the area officer if one was found, otherwise the profile's
                            // responsible code, following the same rule as the 'C' officer branch.
                            if (ls_action_officer != new PBString(""))
                            {
                                ls_sys_officer = ls_action_officer;
                            }
                            else
                            {
                                ls_sys_officer = ls_responsible_code;
                            }
                        }
                        else
                        {
                            if (ls_notify_oth_sys == new PBString("F"))
                            {
                                // For 'F', follows the facility rule of the 'F' officer branch,
                                // using its own cursor c3, which is closed before the id is used.
                                c3 = new DBCursor(
                                    "__DBVARPrefix_c4",
                                    new string[] {
                                        "select facility_id from sr_req_facilities where request_id = ",
                                        " "
                                    },
                                    new IPBValue[] { l_request_id }, c__traveller.GetCurrentApplication().sqlca);
                                PBSQL.Open(SessionHandle, c3);
                                lv_out = new IPBValue[] { l_facility_id };
                                SqlFetch(c3, le_long, lv_out);
                                l_facility_id = (PBLong)lv_out[0];
                                PBSQL.Close(SessionHandle, c3);
                                if (!PBSystemFunctions.IsNull((PBAny)l_facility_id) | l_facility_id > new PBLong(0))
                                {
                                    lv_out = new IPBValue[] { ls_sys_officer };
                                    SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                                        new string[] {
                                            "select responsible_code " +
                                            "from sr_new_facility " +
                                            "where facility_id = ",
                                            " "
                                        },
                                        new IPBValue[] { l_facility_id },
                                        new PBDataType[] { le_string },
                                        lv_out);
                                    ls_sys_officer = (PBString)lv_out[0];

                                    if (PBSystemFunctions.IsNull((PBAny)ls_sys_officer) | ls_sys_officer == new PBString(""))
                                    {
                                        lv_out = new IPBValue[] { ls_sys_officer };
                                        SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                                            new string[] {
                                                "select responsible_code " +
                                                "from sr_parameters "
                                            },
                                            null,
                                            new PBDataType[] { le_string },
                                            lv_out);
                                        ls_sys_officer = (PBString)lv_out[0];
                                    }
                                }
                                else
                                {
                                    lv_out = new IPBValue[] { ls_sys_officer };
                                    SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                                        new string[] {
                                            "select responsible_code " +
                                            "from sr_parameters "
                                        },
                                        null,
                                        new PBDataType[] { le_string },
                                        lv_out);
                                    ls_sys_officer = (PBString)lv_out[0];
                                }
                            }
                            else
                            {
                                // Any other setting uses ls_sys_default.
                                ls_sys_officer = ls_sys_default;
                            }
                        }
                    }
                }
                // Sends the information mail and its log entry to the officer chosen above. This
                // runs independently of mail_notify.
                lst_mail_param.s_officer_id = ls_sys_officer;
                lst_mail_param.s_req_id = l_request_id;
                lst_mail_param.s_act_id = l_action_id;
                lst_mail_param.s_message = c__f_rs_build_email_body.f_rs_build_email_body(l_request_id, l_action_id, ls_assign_name + new PBString(" - Due ") + PBSystemFunctions.String((PBAny)ldt_resp_date, new PBString("dd-mm-yyyy")) + new PBString(" @ ") + PBSystemFunctions.String((PBAny)PBSystemFunctions.Time((PBAny)ldt_resp_datetime), new PBString("hh:mm AM/PM")) + new PBString("\r\n") + new PBString("For your information"), new PBString(""), ls_mail_notify);
                lst_mail_param.s_reason = ls_assign_name + new PBString(" - ") + new PBString("For Your Information");
                c__f_rs_send_mail.f_rs_send_mail(lst_mail_param);
                lst_act_param.s_request_id = l_request_id;
                lst_act_param.s_action_id = l_action_id;
                lst_act_param.s_officer_code = ls_sys_officer;
                lst_act_param.s_officer_type = new PBString("A");
                lst_act_param.s_log_type = new PBString("G");
                lst_act_param.s_class = new PBString("A");
                lst_code_param.s_code_no = new PBInt(6);
                lst_code_param.s_key1 = ls_sys_officer;
                ls_code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_code_param);
                ls_log_comments = new PBString("Email generated for Task: ") + ls_assign_name + new PBString(" for ") + ls_code_desc + new PBString(" \r\n ") + ls_comments + new PBString("\r\nFor Your Information");
                lst_act_param.s_comments = ls_log_comments;
                lst_act_param.s_auto_ind = new PBString("Y");
                lst_act_param.s_class = new PBString("R");
                c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref lst_act_param);
            }
            /**********************************************************************/
            /*    Notify the customers of the request when asked for.             */
            /**********************************************************************/
            lv_out = new IPBValue[] { ls_notify_cust };
            // Customers are notified only when the request's notify_cust_ind is 'Y' and at least
            // one name is recorded against the request.
            SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                new string[] {
                    "select notify_cust_ind " +
                    "from sr_requests " +
                    "where request_id = ",
                    " "
                },
                new IPBValue[] { l_request_id },
                new PBDataType[] { le_string },
                lv_out);
            ls_notify_cust = (PBString)lv_out[0];
            if (ls_notify_cust == new PBString("Y"))
            {
                lv_out = new IPBValue[] { l_name_count };
                SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                    new string[] {
                        "select count (name_id) " +
                        "from sr_req_names " +
                        "where request_id = ",
                        " "
                    },
                    new IPBValue[] { l_request_id },
                    new PBDataType[] { le_long },
                    lv_out);
                l_name_count = (PBLong)lv_out[0];
                if (l_name_count > new PBLong(0))
                {
                    lv_out = new IPBValue[] { ls_notify_type };
                    // Keyed like the profile lookups, by service, request, function text and the
                    // caller's position. A null or empty type becomes 'N', which matches neither
                    // set of codes below.
                    SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                        new string[] {
                            "select oi_notify_type " +
                            "from sr_cust_notify " +
                            "where service_code = ",
                            "   and request_code = ",
                            "   and function_code = ",
                            "   and position_no = ",
                            " "
                        },
                        new IPBValue[] { ls_service, ls_request, ls_request_text, l_req_position },
                        new PBDataType[] { le_string },
                        lv_out);
                    ls_notify_type = (PBString)lv_out[0];
                    if (PBSystemFunctions.IsNull((PBAny)ls_notify_type) | ls_notify_type == new PBString(""))
                    {
                        ls_notify_type = new PBString("N");
                    }
                    // 'E', 'S' and 'B' are matched case-sensitively and hand the customer
                    // notification to f_rs_gen_notify as event 'O' for the assigned officer, with
                    // name id 0 and empty assign and action codes.
                    if (ls_notify_type == new PBString("E") | ls_notify_type == new PBString("S") | ls_notify_type == new PBString("B"))
                    {
                        lst_gennotify_param.s_req_id = l_request_id;
                        lst_gennotify_param.s_act_id = l_action_id;
                        lst_gennotify_param.s_name_id = new PBLong(0);
                        lst_gennotify_param.s_event = new PBString("O");
                        lst_gennotify_param.s_event_officer = ls_request_officer;
                        // The PBInt position is widened to the PBLong field.
                        lst_gennotify_param.s_position_no = (PBLong)l_req_position;
                        lst_gennotify_param.s_assign_code = new PBString("");
                        lst_gennotify_param.s_action_code = new PBString("");
                        // The returned structure is cloned back into lst_gennotify_param.
                        lst_gennotify_param = PBSystemFunctions.PBClone(
                            c__f_rs_gen_notify.f_rs_gen_notify(lst_gennotify_param));
                    }
                    else
                    {
                        /**********************************************************************/
                        /*    create a manual task for the customer contact                   */
                        /**********************************************************************/
                        if (PBSystemFunctions.Upper(ls_notify_type) == new PBString("T") | PBSystemFunctions.Upper(ls_notify_type) == new PBString("L") | PBSystemFunctions.Upper(ls_notify_type) == new PBString("P"))
                        {
                            // These codes are compared after Upper, so lower-case 't', 'l' or 'p'
                            // also match. The contact method text is used only in the task
                            // comment.
                            if (PBSystemFunctions.Upper(ls_notify_type) == new PBString("T"))
                            {
                                ls_contact_method = new PBString("Telephone");
                            }
                            else
                            {
                                if (PBSystemFunctions.Upper(ls_notify_type) == new PBString("L"))
                                {
                                    ls_contact_method = new PBString("Letter");
                                }
                                else
                                {
                                    if (PBSystemFunctions.Upper(ls_notify_type) == new PBString("P"))
                                    {
                                        ls_contact_method = new PBString("In Person");
                                    }
                                }
                            }
                            // Creates the manual task only when uf_chk_notification_reason returns
                            // a non-null, non-empty message, and that message becomes the task
                            // text.
                            lws_result = PBSystemFunctions.PBClone(
                                uf_chk_notification_reason(ls_service, ls_request, ls_request_text, ls_oride, ls_notify_type, ls_user_id));
                            ls_msg = lws_result.ws_message;
                            if (!(PBSystemFunctions.IsNull((PBAny)ls_msg) | ls_msg == new PBString("")))
                            {
                                // Reads the default response days from the APPLICATION section,
                                // falling back to the text '2', which Long turns into 2.
                                l_notify_days = PBSystemFunctions.Long((PBAny)c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("NotifyCustomerDefaultResponseDays"), new PBString("2")));
                                // The due date starts from today with no hours, 'N' for every
                                // include flag and an empty calendar code. Only its date part is
                                // passed on to the task.
                                ldt_task_due = c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldt_today, (PBInt)l_notify_days, new PBInt(0), new PBString("N"), new PBString("N"), new PBString("N"), new PBString("N"), new PBString(""), new PBString("N"));
                                // Example: 'Manual task created for Telephone customer
                                // notification'.
                                ls_task_comment = new PBString("Manual task created for ") + ls_contact_method + new PBString(" customer notification");
                                lv_out = new IPBValue[] { ls_user_officer };
                                // Matches the calling user to an officer, in upper case; that
                                // officer is passed to the task creator and recorded as the author
                                // of the note.
                                SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                                    new string[] {
                                        "select responsible_code " +
                                        "from sr_responsible where upper (user_id)= upper (",
                                        ")"
                                    },
                                    new IPBValue[] { ls_user_id },
                                    new PBDataType[] { le_string },
                                    lv_out);
                                ls_user_officer = (PBString)lv_out[0];
                                // The task goes to the action's officer, with the message and the
                                // due date, and the outcome comes back in lws_result.
                                lws_result = PBSystemFunctions.PBClone(
                                    uf_create_manual_action(l_request_id, ls_msg, ls_request_officer, PBSystemFunctions.Date((PBAny)ldt_task_due), new PBString("N"), new PBString(""), new PBBoolean(false), new PBString("N"), ls_user_officer));
                                if (lws_result.ws_status == new PBLong(0))
                                {
                                    // A ws_status of 0 adds the comment as a 'Notes' entry keyed
                                    // by the new action's id, the same key the notes cursor reads.
                                    c__f_rs_set_comment.f_rs_set_comment(PBSystemFunctions.String((PBAny)l_action_id), new PBString("A"), new PBString("Notes"), ls_task_comment, ls_user_officer);
                                }
                            }
                        }
                    }
                }
            }
            /**********************************************************************/
            /*    Register the action completion code when it does not exist.     */
            /**********************************************************************/
            lv_out = new IPBValue[] { ls_comp_service };
            // Looks for a completion code matching the service, request, function text, assign
            // code and the NORESPONSE outcome.
            SqlSelect(c__traveller.GetCurrentApplication().sqlca,
                new string[] {
                    "select service_code " +
                    "from sr_actn_comp_code " +
                    "where service_code = ",
                    "   and request_code = ",
                    "   and function_code = ",
                    "   and assign_code = ",
                    "   and action_code = ",
                    " "
                },
                new IPBValue[] { ls_service, ls_request, ls_request_text, ls_assign_to, ls_outcome_code },
                new PBDataType[] { le_string },
                lv_out);
            ls_comp_service = (PBString)lv_out[0];
            // Only SQLCode 100 (no row) leads to an insert. A found row or any other code leaves
            // the table unchanged.
            if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(100))
            {
                // AutoCommit is switched off again so that this insert is committed or rolled back
                // by itself.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                /* --- Begin insert statement --- */
                IPBValue[] lv_comp_insert = new IPBValue[] { ls_service, ls_request, ls_request_text, ls_assign_to, ls_outcome_code, ls_status_code };
                // Six values sit between seven fragments. action_name and active_ind are literals
                // in the text: 'Not started yet' and 'Y'.
                PBSQL.Insert(SessionHandle, new DBStatement(new string[] {
                    "insert into sr_actn_comp_code (service_code, " +
                        "   request_code, " +
                        "   function_code, " +
                        "   assign_code, " +
                        "   action_code, " +
                        "   action_name, " +
                        "   status_code, " +
                        "   active_ind) " +
                        "   values (",
                    ",   ",
                    ",   ",
                    ",   ",
                    ",   ",
                    ",   'Not started yet', " +
                        "   ",
                    ",   'Y')"
                }, lv_comp_insert), (IPBValue[])lv_comp_insert.Clone(), c__traveller.GetCurrentApplication().sqlca);
                /* --- End insert statement --- */
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))
                {
                    PBSQL.Commit(SessionHandle, c__traveller.GetCurrentApplication().sqlca);
                }
                else
                {
                    // A failed completion-code insert is rolled back alone, and the action row
                    // committed earlier stays in place.
                    PBSQL.Rollback(SessionHandle, c__traveller.GetCurrentApplication().sqlca);
                }
            }
        }
        else
        {
            // The error text is read before the rollback, so the message it holds is the insert's
            // own.
            ls_err_msg = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            PBSQL.Rollback(SessionHandle, c__traveller.GetCurrentApplication().sqlca);
            // Example: a failure stores 'Failed - ' followed by the database error text in
            // s_return of the local structure lst_update_sue_param.
            lst_update_sue_param.s_return = new PBString("Failed - ") + ls_err_msg;
        }
        // Both outcomes of the insert reach this point, since the method has no early return, so
        // transx is always disconnected and then destroyed.
        PBSQL.Stop(SessionHandle, transx);
        DestroyObject(transx);
    }
}
