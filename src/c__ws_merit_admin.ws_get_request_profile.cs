/*
 * Two web service functions each check the caller with f_check_login and, if the login is
 * validated, read a whole table through a cursor on the application's sqlca transaction into a
 * list object that they return. ws_get_request_profile reads every row of sr_req_profile into
 * request_profile_det, and ws_get_status_types reads sr_status_types, sorted by status_name, into
 * status_types_det. Both run the same steps in order: open the cursor, fetch until SQLCode is no
 * longer 0, close it, then call PBSQL.Stop unless the login message contains "database". A failed
 * login returns the list with the login status and message set and no rows fetched.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_admin : PBNonVisualObject
{
    /// <summary>
    /// Callers should read ws_status and ws_message on the returned list, because a failed login
    /// sets only those two fields and adds no rows.
    /// </summary>
    [PBFunctionAttribute(@"ws_get_request_profile", PBModifier.None, PBFunctionType.Function)]
    public virtual c__request_profile_list ws_get_request_profile(PBString user_id, PBString password)
    {
        PBLong ws_status = PBLong.DefaultValue;
        PBLong ws_count = PBLong.DefaultValue;
        // rowcount counts the rows appended so far and is the size passed to Extend, so after the
        // third good fetch it is 3.
        PBLong rowcount = PBLong.DefaultValue;
        // These locals are the fetch targets, one for each selected column, and keep the last
        // fetched values between passes of the loop.
        PBLong position_no = PBLong.DefaultValue;
        PBLong response_days = PBLong.DefaultValue;
        PBLong response_hrs = PBLong.DefaultValue;
        PBLong response_mins = PBLong.DefaultValue;
        PBLong after_pos_no = PBLong.DefaultValue;
        PBLong true_pos_no = PBLong.DefaultValue;
        PBLong false_pos_no = PBLong.DefaultValue;
        PBString service_code = PBString.DefaultValue;
        PBString request_code = PBString.DefaultValue;
        PBString function_code = PBString.DefaultValue;
        PBString assign_code = PBString.DefaultValue;
        PBString responsible_code = PBString.DefaultValue;
        PBString mail_notify = PBString.DefaultValue;
        PBString priority_code = PBString.DefaultValue;
        PBString include_sat = PBString.DefaultValue;
        PBString include_sun = PBString.DefaultValue;
        PBString include_holidays = PBString.DefaultValue;
        PBString include_sholidays = PBString.DefaultValue;
        PBString action_format = PBString.DefaultValue;
        PBString notify_client = PBString.DefaultValue;
        PBString change_due_date = PBString.DefaultValue;
        PBString change_action_reqd = PBString.DefaultValue;
        PBString change_action_officer = PBString.DefaultValue;
        PBString change_priority = PBString.DefaultValue;
        PBString skip_time_taken = PBString.DefaultValue;
        PBString trigger_priority = PBString.DefaultValue;
        PBString cal_code = PBString.DefaultValue;
        // error_string only ever holds the login message, so a cursor error raised later in this
        // method never reaches the "database" check.
        PBString error_string = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;

        // req_prof is one scratch record that is refilled for every row, which is why each row is
        // stored as a clone rather than as req_prof itself.
        c__request_profile_details req_prof = (c__request_profile_details)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_profile_details)));
        c__request_profile_list requests = (c__request_profile_list)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_profile_list)));
        c__login_result login_result = (c__login_result)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)));

        // The cursor is created only on the validated path, so Open, Fetch and Close never run
        // after a failed login.
        DBCursor req_prof_csr = null;

        // Check user_id/password

        login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

        // validated picks the path, while ws_status and error_string serve both the failure
        // response and the "database" test at the end.
        validated = login_result.validated;
        ws_status = login_result.ws_status;
        error_string = login_result.ws_message;

        if ((bool)(validated == new PBBoolean(false)))
        {
            // Only the failed-login path sets these two fields; the validated path leaves
            // ws_status and ws_message as the list was created.
            requests.ws_status = (ws_status);
            requests.ws_message = (error_string);
        }
        else
        {
            // User Id/Password OK

            req_prof_csr = new DBCursor(@"__DBVARPrefix_c1", new string[] { @"select service_code,request_code,function_code,position_no,assign_code,responsible_code,mail_notify,   priority_code,response_days,response_hrs,response_mins,include_sat,include_sun,include_hols,include_shols,   action_format,notify_client,after_pos_no,change_booked_date,change_action_reqd,change_action_officer,   change_priority,skip_time_taken,trigger_priority,true_pos_no,false_pos_no,cal_code    from sr_req_profile " }, null, c__traveller.GetCurrentApplication().sqlca);

            if (req_prof_csr == null)
            {
                req_prof_csr = new DBCursor(@"__DBVARPrefix_c1", new string[] { @"select service_code,request_code,function_code,position_no,assign_code,responsible_code,mail_notify,   priority_code,response_days,response_hrs,response_mins,include_sat,include_sun,include_hols,include_shols,   action_format,notify_client,after_pos_no,change_booked_date,change_action_reqd,change_action_officer,   change_priority,skip_time_taken,trigger_priority,true_pos_no,false_pos_no,cal_code    from sr_req_profile " }, null, c__traveller.GetCurrentApplication().sqlca);
            }

            // The cursor has to be open before the first Fetch, and the query has no WHERE or
            // ORDER BY, so every sr_req_profile row comes back in whatever order the database
            // returns.
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, req_prof_csr);

            // Because this is a do-while, one Fetch always runs; on an empty table that Fetch
            // leaves SQLCode non-zero, nothing is appended and the list comes back with no rows.
            do  // Fetch profiles until EOF (while no sql error)
            {
                // The array is rebuilt from the current locals on each pass, and its order must
                // match the SELECT column list, the PBDataType array and the indexes read back
                // below, position by position.
                IPBValue[] req_prof_values = new IPBValue[] { service_code,  request_code,  function_code,  position_no,  assign_code,  responsible_code,  mail_notify,  priority_code,  response_days,  response_hrs,  response_mins,  include_sat,  include_sun,  include_holidays,  include_sholidays,  action_format,  notify_client,  after_pos_no,  change_due_date,  change_action_reqd,  change_action_officer,  change_priority,  skip_time_taken,  trigger_priority,  true_pos_no,  false_pos_no,  cal_code };

                // Fetch writes the next row into req_prof_values; positions 3, 8, 9, 10, 17, 24
                // and 25 are typed Long and the other twenty are String, matching the PBLong and
                // PBString casts that follow.
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, req_prof_csr, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false) }, DBFetchDirection.Next),  new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String }, req_prof_values);

                // Values are copied back before SQLCode is tested, but the locals are only used
                // when that test shows a row was really fetched.
                service_code = (PBString)req_prof_values[0];
                request_code = (PBString)req_prof_values[1];
                function_code = (PBString)req_prof_values[2];
                position_no = (PBLong)req_prof_values[3];
                assign_code = (PBString)req_prof_values[4];
                responsible_code = (PBString)req_prof_values[5];
                mail_notify = (PBString)req_prof_values[6];
                priority_code = (PBString)req_prof_values[7];
                response_days = (PBLong)req_prof_values[8];
                response_hrs = (PBLong)req_prof_values[9];
                response_mins = (PBLong)req_prof_values[10];
                include_sat = (PBString)req_prof_values[11];
                include_sun = (PBString)req_prof_values[12];
                // Columns include_hols and include_shols (indexes 13 and 14) land in
                // include_holidays and include_sholidays.
                include_holidays = (PBString)req_prof_values[13];
                include_sholidays = (PBString)req_prof_values[14];
                action_format = (PBString)req_prof_values[15];
                notify_client = (PBString)req_prof_values[16];
                after_pos_no = (PBLong)req_prof_values[17];
                // Column change_booked_date (index 18) lands in change_due_date and then in
                // req_prof.change_due_date.
                change_due_date = (PBString)req_prof_values[18];
                change_action_reqd = (PBString)req_prof_values[19];
                change_action_officer = (PBString)req_prof_values[20];
                change_priority = (PBString)req_prof_values[21];
                skip_time_taken = (PBString)req_prof_values[22];
                trigger_priority = (PBString)req_prof_values[23];
                true_pos_no = (PBLong)req_prof_values[24];
                false_pos_no = (PBLong)req_prof_values[25];
                cal_code = (PBString)req_prof_values[26];

                // SQLCode 0 means a row was fetched; any other value, whether end of rows or an
                // error, skips the append here and also ends the loop at the while test.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))
                {
                    rowcount = rowcount + 1;
                    req_prof.service_code = service_code;
                    req_prof.request_code = request_code;
                    req_prof.function_code = function_code;
                    req_prof.assign_code = assign_code;
                    req_prof.position_no = position_no;
                    req_prof.responsible_code = responsible_code;
                    req_prof.mail_notify = mail_notify;
                    req_prof.priority_code = priority_code;
                    req_prof.response_days = response_days;
                    req_prof.response_hrs = response_hrs;
                    req_prof.response_mins = response_mins;
                    req_prof.include_sat = include_sat;
                    req_prof.include_sun = include_sun;
                    req_prof.include_holidays = include_holidays;
                    req_prof.include_sholidays = include_sholidays;
                    req_prof.action_format = action_format;
                    req_prof.notify_client = notify_client;
                    req_prof.after_pos_no = after_pos_no;
                    req_prof.change_due_date = change_due_date;
                    req_prof.change_action_reqd = change_action_reqd;
                    req_prof.change_action_officer = change_action_officer;
                    req_prof.change_priority = change_priority;
                    req_prof.skip_time_taken = skip_time_taken;
                    req_prof.trigger_priority = trigger_priority;
                    req_prof.true_pos_no = true_pos_no;
                    req_prof.false_pos_no = false_pos_no;
                    req_prof.cal_code = cal_code;
                    // Extend is given the new count, for example 3 on the third row, and the clone
                    // goes into the slot it returns; cloning matters because the same req_prof is
                    // overwritten on the next pass.
                    requests.request_profile_det[requests.request_profile_det.Extend((int)rowcount)] = PBSystemFunctions.PBClone(req_prof);
                }
            }  while((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))));

            // Close SQL cursor - Select sr_req_profile
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, req_prof_csr);
        }

        // Check for a database error
        ws_count = PBSystemFunctions.Pos(error_string, new PBString("database"));

        // Stop unless a database error was reported
        if ((bool)(ws_count == (PBLong)(new PBInt(0))))
        {
            // Pos returns 0 when "database" does not appear in the login message, and only then is
            // PBSQL.Stop called on sqlca; a message with "database" starting at character 5 gives
            // 5 and skips the call.
            PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }

        // Request Profile list created
        return requests;
    }

    /// <summary>
    /// Follows the same login, cursor, fetch, close and Stop sequence as ws_get_request_profile,
    /// over six String columns of sr_status_types, and returns a c__status_types_list.
    /// </summary>
    [PBFunctionAttribute(@"ws_get_status_types", PBModifier.None, PBFunctionType.Function)]
    public virtual c__status_types_list ws_get_status_types(PBString user_id, PBString password)
    {
        PBLong ws_status = PBLong.DefaultValue;
        PBLong ws_count = PBLong.DefaultValue;
        // rowcount counts the statuses appended so far and is the size passed to Extend, so after
        // the second good fetch it is 2.
        PBLong rowcount = PBLong.DefaultValue;
        PBString status_code = PBString.DefaultValue;
        PBString status_name = PBString.DefaultValue;
        PBString finalised_ind = PBString.DefaultValue;
        PBString letter_code = PBString.DefaultValue;
        PBString log_letter = PBString.DefaultValue;
        PBString resubmit_ind = PBString.DefaultValue;
        // error_string is set only from the login result, so the later "database" test looks at
        // the login message alone.
        PBString error_string = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;

        c__status_types_list statuses = (c__status_types_list)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__status_types_list)));
        // status_type is a single scratch record refilled for every row and stored by clone.
        c__status_types_details status_type = (c__status_types_details)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__status_types_details)));
        c__login_result login_result = (c__login_result)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)));

        // The cursor exists only on the validated path, so a failed login never opens, fetches or
        // closes it.
        DBCursor status_types_csr = null;

        // Check user_id/password

        login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

        // validated picks the path, while ws_status and error_string are kept for the failure
        // response and for the final "database" test.
        validated = login_result.validated;
        ws_status = login_result.ws_status;
        error_string = login_result.ws_message;

        if ((bool)(validated == new PBBoolean(false)))
        {
            // Only a failed login sets the status and message on the list; a validated call leaves
            // them as the list was created.
            statuses.ws_status = (ws_status);
            statuses.ws_message = (error_string);
        }
        else
        {
            // User Id/Password OK

            status_types_csr = new DBCursor(@"__DBVARPrefix_c1", new string[] { @"select status_code,status_name,finalised_ind,letter_code,   log_letter,resubmit_ind from sr_status_types order by status_name " }, null, c__traveller.GetCurrentApplication().sqlca);

            if (status_types_csr == null)
            {
                status_types_csr = new DBCursor(@"__DBVARPrefix_c1", new string[] { @"select status_code,status_name,finalised_ind,letter_code,   log_letter,resubmit_ind from sr_status_types order by status_name " }, null, c__traveller.GetCurrentApplication().sqlca);
            }

            // The cursor is opened once before fetching, and its ORDER BY status_name means
            // status_types_det is filled in name order.
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, status_types_csr);

            // One Fetch always runs; if the table is empty it leaves SQLCode non-zero, so nothing
            // is appended and the loop ends after that pass.
            do  // Fetch statuses until EOF (while no sql error)
            {
                // The order here must match the SELECT list and the indexes read back below: code,
                // name, finalised_ind, letter_code, log_letter, resubmit_ind.
                IPBValue[] status_values = new IPBValue[] { status_code,  status_name,  finalised_ind,  letter_code,  log_letter,  resubmit_ind };

                // All six output types are String, matching the PBString casts on the values read
                // back.
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, status_types_csr, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false),  new DBOutputVarInfo(false) }, DBFetchDirection.Next),  new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, status_values);

                status_code = (PBString)status_values[0];
                status_name = (PBString)status_values[1];
                finalised_ind = (PBString)status_values[2];
                letter_code = (PBString)status_values[3];
                log_letter = (PBString)status_values[4];
                resubmit_ind = (PBString)status_values[5];

                // A row is appended only when SQLCode is 0; end of rows or an error both skip the
                // append and end the loop.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))
                {
                    rowcount = rowcount + 1;
                    status_type.status_code = status_code;
                    status_type.status_name = status_name;
                    status_type.finalised_ind = finalised_ind;
                    status_type.letter_code = letter_code;
                    status_type.log_letter = log_letter;
                    status_type.resubmit_ind = resubmit_ind;
                    // Extend is given the new count, for example 4 on the fourth status, and the
                    // clone is stored at the returned index so that refilling status_type does not
                    // change earlier entries.
                    statuses.status_types_det[statuses.status_types_det.Extend((int)rowcount)] = PBSystemFunctions.PBClone(status_type);
                }
            }  while((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))));

            // Close SQL cursor - Select sr_status_types
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, status_types_csr);
        }

        // Check for a database error
        ws_count = PBSystemFunctions.Pos(error_string, new PBString("database"));

        // Stop unless a database error was reported
        if ((bool)(ws_count == (PBLong)(new PBInt(0))))
        {
            // This runs only when Pos found no "database" in the login message, i.e. returned 0;
            // any match position of 1 or more skips the Stop on sqlca.
            PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }

        // Status list created
        return statuses;
    }
}
