/*
 * Two web-service functions share a pattern: each checks the caller's credentials with
 * f_check_login, and on failure returns that login status and message without touching the
 * database. ws_notify_insurance_officer reads the caller's responsible code and the configured
 * insurance officer. If an officer is set, it mails them, writes a notify entry and inserts a note
 * row that it commits or rolls back based on SQLCode. ws_get_event_details reads a request type's
 * booking limit, name and date, lets a function row override them when its indicator is "Y", and
 * reports free places or a full-event error. Both use the application's sqlca and call PBSQL.Stop
 * on it when the login message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("ws_merit_request", c__ws_merit_request.WS_GROUP_TYPE, "c:\\devt\\merit\\belnenor\\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : PBNonVisualObject
{
    internal const PBGroupType WS_GROUP_TYPE = PBGroupType.UserObject;
    internal const PBModifier WS_FUNCTION_MODIFIER = PBModifier.None;
    internal const PBFunctionType WS_FUNCTION_TYPE = PBFunctionType.Function;

    private const PBDataType PB_TYPE_DATETIME = PBDataType.DateTime;
    /// <summary>
    /// Fetch type for the max_no columns, which are read into PBInt variables; its value is
    /// PBDataType.ULONG.
    /// </summary>
    private const PBDataType PB_TYPE_INT = PBDataType.ULONG;
    private const PBDataType PB_TYPE_STRING = PBDataType.String;

    // Functions
    [PBFunctionAttribute("ws_notify_insurance_officer", WS_FUNCTION_MODIFIER, WS_FUNCTION_TYPE)]
    public virtual c__ws_result ws_notify_insurance_officer(PBString user_id, PBString password, PBLong request_id)
    {
        PBLong ll_status = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBString ls_ins_officer = PBString.DefaultValue;
        PBString ls_code = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        PBDateTime ldt_datetime = PBDateTime.DefaultValue;
        PBDateTime ldt_mydate = PBDateTime.DefaultValue;
        PBDate ld_date = PBDate.DefaultValue;
        PBTime lt_time = PBTime.DefaultValue;

        c__login_result lst_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // lst_return is returned as created when the login succeeds but no insurance officer is
        // configured, because ws_status and ws_message are only set inside the officer branch.
        c__ws_result lst_return = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        c__st_rs_req_mail lst_mail = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
        c__st_rs_notify_ret lst_notify_ret = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));

        // The login result's validated flag decides whether any SQL runs; its status and message
        // are kept for the failure path and the later "database" check.
        lst_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = lst_login.validated;
        ll_status = lst_login.ws_status;
        ls_message = lst_login.ws_message;
        if (lb_validated == false)
        {
            // On failed validation the login status and message pass straight to the caller and no
            // query is issued.
            lst_return.ws_status = ll_status;
            lst_return.ws_message = ls_message;
        }
        else
        {
            IPBValue[] lv_code = new IPBValue[] { ls_code };
            // Embedded SELECT INTO: the string fragments are joined around user_id as a bound
            // value, upper() on both sides makes the match case-insensitive, and the single column
            // lands in lv_code[0].
            PBSQL.Select(
                Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(
                        new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" },
                        new IPBValue[] { user_id }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                new IPBValue[] { user_id },
                lv_code,
                new PBDataType[] { PB_TYPE_STRING },
                c__traveller.GetCurrentApplication().sqlca);
            ls_code = (PBString)lv_code[0];

            IPBValue[] lv_officer = new IPBValue[] { ls_ins_officer };
            // No WHERE clause and no bound inputs, hence the null input array; the one fetched
            // column is read back from lv_officer[0].
            PBSQL.Select(
                Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(
                        new string[] { "select insurance_officer     from sr_parameters " },
                        null),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                null,
                lv_officer,
                new PBDataType[] { PB_TYPE_STRING },
                c__traveller.GetCurrentApplication().sqlca);
            ls_ins_officer = (PBString)lv_officer[0];

            // The | operator evaluates both tests, and either a null or an empty officer skips
            // every notification step; for example, an officer of "" leaves lst_return unset.
            if ((PBSystemFunctions.IsNull(ls_ins_officer) | ls_ins_officer == "") == false)
            {
                lst_mail.s_officer_id = ls_ins_officer;
                lst_mail.s_req_id = request_id;
                // Action id 0 and officer type "B" are repeated in the notify entry below, so the
                // mail and the log entry describe the same recipient.
                lst_mail.s_act_id = 0;
                lst_mail.s_officer_type = "B";
                lst_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(
                    request_id,
                    0,
                    "Being Insurance Officer... you have been notified of this request as there could be a potential claim.",
                    "",
                    "Y");
                lst_mail.s_reason = "- Insurance Officer";
                c__f_rs_send_mail.f_rs_send_mail(lst_mail);

                lst_notify_ret.s_request_id = request_id;
                lst_notify_ret.s_action_id = 0;
                lst_notify_ret.s_officer_code = ls_ins_officer;
                lst_notify_ret.s_officer_type = "B";
                lst_notify_ret.s_log_type = "G";
                lst_notify_ret.s_comments =
                    "Being Insurance Officer, you have been notified of this request as there could be a potential claim";
                lst_notify_ret.s_auto_ind = "N";
                lst_notify_ret.s_class = "R";
                // The sender is the caller's responsible code from sr_responsible, not the
                // officer; it is also written as officer_code in the note row.
                lst_notify_ret.s_sender_code = ls_code;
                // The entry is passed by ref, so f_rs_write_notify_entry can write back into
                // lst_notify_ret.
                c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref lst_notify_ret);

                //Add Notes for this Request if the Insurance Officer does not see the email

                /*Determining the system date and time */
                ld_date = PBSystemFunctions.Today();
                // ldt_datetime carries only today's date, while ldt_mydate combines today with the
                // current time; they fill note_date and note_time respectively.
                ldt_datetime = PBSystemFunctions.DateTime(ld_date);
                lt_time = PBSystemFunctions.Now();
                ldt_mydate = PBSystemFunctions.DateTime(ld_date, lt_time);

                // Turning AutoCommit off makes the insert part of an explicit transaction, which
                // is ended by the Commit or Rollback below.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;

                // Values map in order: request_id, literal action 0, 'INSNOTE', note_date,
                // note_time, fixed description, empty doc_name, then the caller's code.
                PBSQL.Insert(
                    Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                    new DBStatement(
                        new string[]
                        {
                            "insert into sr_new_attach (request_id,action_id,note_code,note_date,note_time,note_desc,doc_name,officer_code)   values (",
                            ",0,'INSNOTE',",
                            ",",
                            ",'Insurance officer notified','',",
                            ")"
                        },
                        new IPBValue[] { request_id, ldt_datetime, ldt_mydate, ls_code }),
                    new IPBValue[] { request_id, ldt_datetime, ldt_mydate, ls_code },
                    c__traveller.GetCurrentApplication().sqlca);

                // Only the note insert is checked; the mail and the notify entry were already
                // issued, so a rollback here does not undo them.
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
                {
                    PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
                else
                {
                    PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }

                // Success is reported whether the insert was committed or rolled back.
                lst_return.ws_status = 0;
                lst_return.ws_message = "Notification sent to Insurance Officer";
            }

            // Pos returns 0 when "database" is absent from the login message; any other position
            // triggers PBSQL.Stop on sqlca.
            ll_pos = PBSystemFunctions.Pos(ls_message, "database");
            if (ll_pos != 0)
            {
                PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        return lst_return;
    }

    [PBFunctionAttribute("ws_get_event_details", WS_FUNCTION_MODIFIER, WS_FUNCTION_TYPE)]
    public virtual c__event_details ws_get_event_details(
        PBString user_id,
        PBString password,
        PBString service_code,
        PBString request_code,
        PBString function_code,
        PBString customer_surname,
        PBString customer_given_name,
        PBString customer_title)
    {
        PBLong ll_status = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBInt li_max = PBInt.DefaultValue;
        PBInt li_max_v = PBInt.DefaultValue;
        PBInt li_max_actual = PBInt.DefaultValue;
        PBInt li_attended = PBInt.DefaultValue;
        PBInt li_slots_avail = PBInt.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBString ls_message_v = PBString.DefaultValue;
        PBString ls_name_v = PBString.DefaultValue;
        PBString ls_icon = PBString.DefaultValue;
        PBString ls_name_tgt = PBString.DefaultValue;
        PBString ls_name = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        PBDateTime ldt_date = PBDateTime.DefaultValue;
        PBDateTime ldt_date_v = PBDateTime.DefaultValue;
        PBDate ld_date_booking = PBDate.DefaultValue;
        PBDate ld_today = PBDate.DefaultValue;

        c__event_details lst_event_details = (c__event_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__event_details));
        c__login_result lst_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

        lst_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = lst_login.validated;
        ll_status = lst_login.ws_status;
        ls_message = lst_login.ws_message;
        if (lb_validated == false)
        {
            lst_event_details.ws_status = ll_status;
            lst_event_details.ws_message = ls_message;
        }
        else
        {
            // Three outputs are fetched by service and request code: the booking limit, the
            // request name and the event date, in that order.
            IPBValue[] lv_request = new IPBValue[] { li_max, ls_message_v, ldt_date };
            PBSQL.Select(
                Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(
                        new string[]
                        {
                            "select max_no,request_name,on_date     from sr_request_types    where service_code = ",
                            "    and request_code = ",
                            " "
                        },
                        new IPBValue[] { service_code, request_code }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                new IPBValue[] { service_code, request_code },
                lv_request,
                new PBDataType[] { PB_TYPE_INT, PB_TYPE_STRING, PB_TYPE_DATETIME },
                c__traveller.GetCurrentApplication().sqlca);
            li_max = (PBInt)lv_request[0];
            ls_message_v = (PBString)lv_request[1];
            ldt_date = (PBDateTime)lv_request[2];

            // The default "N" means that, without a function_code, the request-type values chosen
            // below are used.
            ls_icon = "N";
            if (
                (PBSystemFunctions.IsNull(function_code) | function_code == "") == false)
            {
                // The function row can override the request type, and oride_ind is written into
                // ls_icon, which decides whether its values win.
                IPBValue[] lv_function = new IPBValue[] { li_max_v, ls_icon, ls_name_v, ldt_date_v };
                PBSQL.Select(
                    Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                    new DBStatement(
                        new DBStatement(
                            new string[]
                            {
                                "select max_no,oride_ind,function_name,on_date     from sr_request_fncts    where service_code = ",
                                "    and request_code = ",
                                "    and function_code = ",
                                " "
                            },
                            new IPBValue[] { service_code, request_code, function_code }),
                        new DBOutputVarInfo[]
                        {
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false)
                        }),
                    new IPBValue[] { service_code, request_code, function_code },
                    lv_function,
                    new PBDataType[] { PB_TYPE_INT, PB_TYPE_STRING, PB_TYPE_STRING, PB_TYPE_DATETIME },
                    c__traveller.GetCurrentApplication().sqlca);
                li_max_v = (PBInt)lv_function[0];
                ls_icon = (PBString)lv_function[1];
                ls_name_v = (PBString)lv_function[2];
                ldt_date_v = (PBDateTime)lv_function[3];

                // A null override indicator from the function row is treated as "N".
                if (PBSystemFunctions.IsNull(ls_icon))
                {
                    ls_icon = "N";
                }
            }

            // Only an exact "Y" selects the function row. For example, function_code "F1" with
            // oride_ind "Y" and max_no 20 gives a limit of 20 and the function's name and date;
            // otherwise the request-type values apply, and Date() drops the time part.
            if (ls_icon == "Y")
            {
                li_max_actual = li_max_v;
                ls_name_tgt = ls_name_v;
                ld_date_booking = PBSystemFunctions.Date(ldt_date_v);
            }
            else
            {
                li_max_actual = li_max;
                ls_name_tgt = ls_message_v;
                ld_date_booking = PBSystemFunctions.Date(ldt_date);
            }

            ld_today = PBSystemFunctions.Today();

            // Null name parts become "" so that the concatenation below yields a string rather
            // than null.
            if (PBSystemFunctions.IsNull(customer_surname))
            {
                customer_surname = "";
            }

            if (PBSystemFunctions.IsNull(customer_given_name))
            {
                customer_given_name = "";
            }

            if (PBSystemFunctions.IsNull(customer_title))
            {
                customer_title = "";
            }

            // Only the title is trimmed. A null title with given name "A" and surname "B" gives "
            // A B", with a leading space.
            ls_name =
                PBSystemFunctions.Trim(customer_title)
                + " "
                + customer_given_name
                + " "
                + customer_surname;
            // The count of places already taken for this service, request and function is compared
            // against the chosen limit.
            li_attended = c__f_rs_get_event_places.f_rs_get_event_places(service_code, request_code, function_code);
            // A full event is an error: with a limit of 20, 20 attendees gives -1, while 12
            // attendees gives 8 free slots. The success branch leaves ws_status and ws_message as
            // created.
            if (li_attended >= li_max_actual)
            {
                lst_event_details.ws_status = -1;
                lst_event_details.ws_message =
                    "Error - Event is already at the maximum number of bookings, with no "
                    + "free places currently available!";
            }
            else
            {
                li_slots_avail = li_max_actual - li_attended;
                lst_event_details.event_name = ls_name_tgt;
                lst_event_details.on_behalf_of = ls_name;
                lst_event_details.event_date = ld_date_booking;
                lst_event_details.maximum_slot = li_max_actual;
                lst_event_details.free_slots = li_slots_avail;
                lst_event_details.total_attendees = li_attended;
                lst_event_details.booking_date = ld_today;
            }

            // This is the same "database" check as in ws_notify_insurance_officer, and it also
            // runs only after a successful login.
            ll_pos = PBSystemFunctions.Pos(ls_message, "database");
            if (ll_pos != 0)
            {
                PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        return lst_event_details;
    }
}
