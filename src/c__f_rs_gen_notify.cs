/*
 * Queues SMS and e-mail notifications for a request by inserting one sr_notify_engine row per
 * recipient and channel, then reports the outcome in a clone of its parameter structure. It first
 * settles the request's service, request and function codes from sr_web_input or sr_requests, and
 * may return at once when the request is flagged not to notify the customer. Recipients come from
 * the caller or from f_rs_gen_phone_nos and f_rs_gen_eaddrs. Texts come from the caller or from
 * f_rs_gen_subject, and channels are narrowed by event, mode and the NotifyCustomerPreference
 * setting. Each SQL call uses the application's shared sqlca transaction, and each successful
 * insert is committed on its own and followed by a timer entry.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

/// <summary>
/// Registers the class with the PowerBuilder runtime as the global function f_rs_gen_notify. The
/// class has no fields, and the static method below does all the work.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_rs_gen_notify", Sybase.PowerBuilder.PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_gen_notify : Sybase.PowerBuilder.PBFunction_Object

{

    /// <summary>
    /// Takes the whole notification request in one structure and returns its clone, with
    /// s_sms_sent, s_sms_msg, s_email_sent, s_email_msg and possibly s_officer_type written in. The
    /// sent flags are set only inside the insert loops, so when no row is attempted they keep
    /// whatever the clone carried over from a_params.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("f_rs_gen_notify", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public static c__st_rs_gen_notify_ret f_rs_gen_notify(c__st_rs_gen_notify_ret a_params)
    {
        // <LOCALVARIABLE Name="l_req_id" Type="PBLong">
        Sybase.PowerBuilder.PBLong l_req_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        // <LOCALVARIABLE Name="l_act_id" Type="PBLong">
        Sybase.PowerBuilder.PBLong l_act_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        // <LOCALVARIABLE Name="l_name_id" Type="PBLong">
        Sybase.PowerBuilder.PBLong l_name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        // <LOCALVARIABLE Name="l_i" Type="PBLong">
        Sybase.PowerBuilder.PBLong l_i = Sybase.PowerBuilder.PBLong.DefaultValue;
        // <LOCALVARIABLE Name="l_max" Type="PBLong">
        Sybase.PowerBuilder.PBLong l_max = Sybase.PowerBuilder.PBLong.DefaultValue;
        // <LOCALVARIABLE Name="la_phone_no_name_id" Type="PBLong()">
        Sybase.PowerBuilder.PBUnboundedLongArray la_phone_no_name_id = new Sybase.PowerBuilder.PBUnboundedLongArray();
        // <LOCALVARIABLE Name="la_email_name_id" Type="PBLong()">
        Sybase.PowerBuilder.PBUnboundedLongArray la_email_name_id = new Sybase.PowerBuilder.PBUnboundedLongArray();
        // <LOCALVARIABLE Name="l_tmp_name_id" Type="PBLong">
        Sybase.PowerBuilder.PBLong l_tmp_name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        // <LOCALVARIABLE Name="l_event_no" Type="PBLong">
        Sybase.PowerBuilder.PBLong l_event_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        // <LOCALVARIABLE Name="l_othr_no" Type="PBLong">
        Sybase.PowerBuilder.PBLong l_othr_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        // <LOCALVARIABLE Name="l_len" Type="PBLong">
        Sybase.PowerBuilder.PBLong l_len = Sybase.PowerBuilder.PBLong.DefaultValue;
        // <LOCALVARIABLE Name="l_ctr" Type="PBLong">
        Sybase.PowerBuilder.PBLong l_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
        // <LOCALVARIABLE Name="l_position_no" Type="PBLong">
        Sybase.PowerBuilder.PBLong l_position_no = Sybase.PowerBuilder.PBLong.DefaultValue;
        // <LOCALVARIABLE Name="ls_tmp" Type="PBString">
        Sybase.PowerBuilder.PBString ls_tmp = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_event" Type="PBString">
        Sybase.PowerBuilder.PBString ls_event = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_mode" Type="PBString">
        Sybase.PowerBuilder.PBString ls_mode = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_email" Type="PBString">
        Sybase.PowerBuilder.PBString ls_email = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_phone_no" Type="PBString">
        Sybase.PowerBuilder.PBString ls_phone_no = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_subj" Type="PBString">
        Sybase.PowerBuilder.PBString ls_subj = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_msg" Type="PBString">
        Sybase.PowerBuilder.PBString ls_msg = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_officer_code" Type="PBString">
        Sybase.PowerBuilder.PBString ls_officer_code = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="la_tel_no" Type="PBString()">
        Sybase.PowerBuilder.PBUnboundedStringArray la_tel_no = new Sybase.PowerBuilder.PBUnboundedStringArray();
        // <LOCALVARIABLE Name="la_email_addr" Type="PBString()">
        Sybase.PowerBuilder.PBUnboundedStringArray la_email_addr = new Sybase.PowerBuilder.PBUnboundedStringArray();
        // <LOCALVARIABLE Name="ls_sms_subj" Type="PBString">
        Sybase.PowerBuilder.PBString ls_sms_subj = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_sms_msg" Type="PBString">
        Sybase.PowerBuilder.PBString ls_sms_msg = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_sms_msgtxt" Type="PBString">
        Sybase.PowerBuilder.PBString ls_sms_msgtxt = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_email_subj" Type="PBString">
        Sybase.PowerBuilder.PBString ls_email_subj = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_email_msg" Type="PBString">
        Sybase.PowerBuilder.PBString ls_email_msg = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_email_attach" Type="PBString">
        Sybase.PowerBuilder.PBString ls_email_attach = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_from_email_add" Type="PBString">
        Sybase.PowerBuilder.PBString ls_from_email_add = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_link_to" Type="PBString">
        Sybase.PowerBuilder.PBString ls_link_to = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="la_attach" Type="PBString()">
        Sybase.PowerBuilder.PBUnboundedStringArray la_attach = new Sybase.PowerBuilder.PBUnboundedStringArray();
        // <LOCALVARIABLE Name="ls_respon_email_add" Type="PBString">
        Sybase.PowerBuilder.PBString ls_respon_email_add = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_event_type" Type="PBString">
        Sybase.PowerBuilder.PBString ls_event_type = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_event_officer" Type="PBString">
        Sybase.PowerBuilder.PBString ls_event_officer = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_from_window" Type="PBString">
        Sybase.PowerBuilder.PBString ls_from_window = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_officer_type" Type="PBString">
        Sybase.PowerBuilder.PBString ls_officer_type = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_service_code" Type="PBString">
        Sybase.PowerBuilder.PBString ls_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_request_code" Type="PBString">
        Sybase.PowerBuilder.PBString ls_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_function_code" Type="PBString">
        Sybase.PowerBuilder.PBString ls_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_oride_ind" Type="PBString">
        Sybase.PowerBuilder.PBString ls_oride_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_preference" Type="PBString">
        Sybase.PowerBuilder.PBString ls_preference = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_manual_ind" Type="PBString">
        Sybase.PowerBuilder.PBString ls_manual_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_attach_loc" Type="PBString">
        Sybase.PowerBuilder.PBString ls_attach_loc = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_respon_code" Type="PBString">
        Sybase.PowerBuilder.PBString ls_respon_code = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_do_email" Type="PBString">
        Sybase.PowerBuilder.PBString ls_do_email = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_do_sms" Type="PBString">
        Sybase.PowerBuilder.PBString ls_do_sms = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_notify_event" Type="PBString">
        Sybase.PowerBuilder.PBString ls_notify_event = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_notify_cust_ind" Type="PBString">
        Sybase.PowerBuilder.PBString ls_notify_cust_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_assign_code" Type="PBString">
        Sybase.PowerBuilder.PBString ls_assign_code = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_action_code" Type="PBString">
        Sybase.PowerBuilder.PBString ls_action_code = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_notify_sms" Type="PBString">
        Sybase.PowerBuilder.PBString ls_notify_sms = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="ls_category" Type="PBString">
        Sybase.PowerBuilder.PBString ls_category = Sybase.PowerBuilder.PBString.DefaultValue;
        // <LOCALVARIABLE Name="lb_all_well" Type="PBBoolean">
        Sybase.PowerBuilder.PBBoolean lb_all_well = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        // <LOCALVARIABLE Name="lb_notify_sms" Type="PBBoolean">
        Sybase.PowerBuilder.PBBoolean lb_notify_sms = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        // <LOCALVARIABLE Name="lb_notify_email" Type="PBBoolean">
        Sybase.PowerBuilder.PBBoolean lb_notify_email = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        // <LOCALVARIABLE Name="lb_from_eadd" Type="PBBoolean">
        Sybase.PowerBuilder.PBBoolean lb_from_eadd = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        // <LOCALVARIABLE Name="lb_both" Type="PBBoolean">
        Sybase.PowerBuilder.PBBoolean lb_both = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        // <LOCALVARIABLE Name="ldt_start" Type="PBDateTime">
        Sybase.PowerBuilder.PBDateTime ldt_start = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        // <LOCALVARIABLE Name="ldt_end" Type="PBDateTime">
        Sybase.PowerBuilder.PBDateTime ldt_end = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        // <LOCALVARIABLE Name="lst_rs_code_ret" Type="st_rs_code_ret">
        c__st_rs_code_ret lst_rs_code_ret = (c__st_rs_code_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        // <LOCALVARIABLE Name="l_params" Type="st_rs_gen_notify_ret">
        c__st_rs_gen_notify_ret l_params = (c__st_rs_gen_notify_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_gen_notify_ret));
        // <LOCALVARIABLE Name="lu_output" Type="u_rs_nvo_dwsrv_output">
        c__u_rs_nvo_dwsrv_output lu_output = null;
        // lu_output is used only in the e-mail loop, where of_get_notify_bookmarks expands the
        // subject and body templates for each recipient. It is created up front whether or not
        // e-mail ends up enabled.
        lu_output = (c__u_rs_nvo_dwsrv_output)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(c__u_rs_nvo_dwsrv_output));

        //   Description              :  This function creates everything necessary to Notify

        l_params = Sybase.PowerBuilder.PBSystemFunctions.PBClone(a_params);

        // Every field is unpacked once into locals. Later steps overwrite several of them (the
        // codes, texts, subject and officer type), so the locals hold working values while
        // l_params keeps the caller's values except where the code writes back explicitly.
        l_req_id = l_params.s_req_id;
        l_act_id = l_params.s_act_id;
        l_name_id = l_params.s_name_id;
        ls_event = l_params.s_event;
        // s_mode decides which channels may carry caller-supplied text: S means SMS, E means
        // e-mail and B means both. Any other value still e-mails the caller's text, filling in a
        // template subject if needed.
        ls_mode = l_params.s_mode;
        ls_email = l_params.s_email_addr;
        ls_phone_no = l_params.s_phone_no;
        ls_subj = l_params.s_subject;
        ls_msg = l_params.s_msg;
        ls_officer_code = l_params.s_officer_code;
        // s_officer is used as the sender address. When it is empty and s_from_me is false, the
        // sender is resolved further down from configuration or from the responsible officer's
        // mail id.
        ls_from_email_add = l_params.s_officer;
        ls_link_to = l_params.s_merit_link;
        la_attach.AssignFrom(l_params.s_email_attach);
        lb_from_eadd = l_params.s_from_me;
        ls_from_window = l_params.s_from_window;
        ls_service_code = l_params.s_service;
        ls_request_code = l_params.s_request;
        ls_function_code = l_params.s_function;
        ls_officer_type = l_params.s_officer_type;
        ls_event_officer = l_params.s_event_officer;
        // s_sms and s_email are consulted only for event W, where N stops the template lookup for
        // that channel; for other events they have no effect.
        ls_do_sms = l_params.s_sms;
        ls_do_email = l_params.s_email;
        ls_manual_ind = l_params.s_manual_ind;
        // s_comment_id travels as l_ctr and is written to comment_id on every notify row. The
        // position number, assign code and action code are only passed through to
        // f_rs_gen_subject.
        l_ctr = l_params.s_comment_id;
        l_position_no = l_params.s_position_no;
        ls_assign_code = l_params.s_assign_code;
        ls_action_code = l_params.s_action_code;
        ls_notify_sms = l_params.s_notify_sms;
        ls_category = l_params.s_category;

        // NotifyCustomerPreference defaults to both. Only SMS and EMAIL, compared after
        // upper-casing, suppress a channel, and that filter is applied only to events outside O,
        // B, E, G and H.
        ls_preference = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("NotifyCustomerPreference"), new PBString("both"));
        ls_attach_loc = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("NotifyCustomerAttachSaveLocation"), new PBString(""));

        // A non-null, non-empty category takes the web-input path: the codes are read from
        // sr_web_input, and the category's notify_on_submit_text is loaded as the e-mail body.
        // notify_cust_ind is not selected in this branch, so it keeps its declared default unless
        // s_manual_ind is Y.
        if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_category) | ls_category == new PBString("")))
        {
            // It may be possible that the category chosen doesn't want to notify on submit
            // so we need these values in order to check for it.
            // <SQLSTATEMENT>
            Sybase.PowerBuilder.IPBValue[] la_web_input = new Sybase.PowerBuilder.IPBValue[] {
                ls_service_code,
                ls_request_code,
                ls_function_code
            };
            // The request id is the only bound input, and the three outputs map in order to
            // service, request and function code in la_web_input.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                    "select service_code,request_code,function_code " +
                    "    from sr_web_input " +
                    "   where request_id = ",
                    " "
                }, new Sybase.PowerBuilder.IPBValue[] {
                    // <INPUTVAR>
                    l_req_id
                }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                }), new Sybase.PowerBuilder.IPBValue[] {
                    // <INPUTVAR>
                    l_req_id
                }, la_web_input, new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.String,
                    Sybase.PowerBuilder.PBDataType.String,
                    Sybase.PowerBuilder.PBDataType.String
                }, c__traveller.GetCurrentApplication().sqlca);
            // The caller's codes are replaced with those recorded for the request, so the override
            // lookup and every f_rs_gen_subject call below work from stored values.
            ls_service_code = (PBString)la_web_input[0];
            ls_request_code = (PBString)la_web_input[1];
            ls_function_code = (PBString)la_web_input[2];

            // <SQLSTATEMENT>
            Sybase.PowerBuilder.IPBValue[] la_submit_text = new Sybase.PowerBuilder.IPBValue[] {
                ls_email_msg
            };
            // Both sides are upper-cased, so the category match ignores case; for example, a
            // category of Roads matches a category_txt of ROADS.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                    "select notify_on_submit_text " +
                    "    from sr_look_category " +
                    "   where upper (category_txt)= upper (",
                    ")"
                }, new Sybase.PowerBuilder.IPBValue[] {
                    // <INPUTVAR>
                    ls_category
                }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                }), new Sybase.PowerBuilder.IPBValue[] {
                    // <INPUTVAR>
                    ls_category
                }, la_submit_text, new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.String
                }, c__traveller.GetCurrentApplication().sqlca);
            ls_email_msg = (PBString)la_submit_text[0];

            // A null or empty submit text is replaced by the fixed sentence, so ls_email_msg is
            // non-empty when this block ends.
            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_email_msg) | ls_email_msg == new PBString(""))
            {
                ls_email_msg = new PBString("Your request has been submitted for review.");
            }
        }
        else
        {
            // <SQLSTATEMENT>
            Sybase.PowerBuilder.IPBValue[] la_request = new Sybase.PowerBuilder.IPBValue[] {
                ls_service_code,
                ls_request_code,
                ls_function_code,
                ls_notify_cust_ind
            };
            // Without a category, the codes and notify_cust_ind come from sr_requests for the same
            // request id. notify_cust_ind is the value that can end the function at the check just
            // below.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                    "select service_code,request_code,function_code,notify_cust_ind " +
                    "    from sr_requests " +
                    "   where request_id = ",
                    " "
                }, new Sybase.PowerBuilder.IPBValue[] {
                    // <INPUTVAR>
                    l_req_id
                }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                }), new Sybase.PowerBuilder.IPBValue[] {
                    // <INPUTVAR>
                    l_req_id
                }, la_request, new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.String,
                    Sybase.PowerBuilder.PBDataType.String,
                    Sybase.PowerBuilder.PBDataType.String,
                    Sybase.PowerBuilder.PBDataType.String
                }, c__traveller.GetCurrentApplication().sqlca);
            ls_service_code = (PBString)la_request[0];
            ls_request_code = (PBString)la_request[1];
            ls_function_code = (PBString)la_request[2];
            ls_notify_cust_ind = (PBString)la_request[3];
        }

        // A manual notification overrides the stored notify_cust_ind, so s_manual_ind Y always
        // gets past the N check that follows.
        if (ls_manual_ind == new PBString("Y"))
        {
            ls_notify_cust_ind = new PBString("Y");
        }
        if (ls_notify_cust_ind == new PBString("N"))
        {
            // This early exit inserts no rows, leaves the sent flags untouched and skips the
            // officer-type default, handing back the clone as it was.
            return l_params;
        }
        // A null function code is turned into an empty string, so the comparison below works on an
        // empty string and not on a null.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_function_code))
        {
            ls_function_code = new PBString("");
        }

        // A function code survives only when sr_request_fncts allows override for that service,
        // request and function. An oride_ind of N blanks the code, so every later f_rs_gen_subject
        // call gets an empty function code.
        if (ls_function_code != new PBString(""))
        {
            // <SQLSTATEMENT>
            Sybase.PowerBuilder.IPBValue[] la_oride = new Sybase.PowerBuilder.IPBValue[] {
                ls_oride_ind
            };
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                    "select oride_ind " +
                    "    from sr_request_fncts " +
                    "   where service_code = ",
                    "    and request_code = ",
                    "    and function_code = ",
                    " "
                }, new Sybase.PowerBuilder.IPBValue[] {
                    // <INPUTVAR>
                    ls_service_code,
                    // <INPUTVAR>
                    ls_request_code,
                    // <INPUTVAR>
                    ls_function_code
                }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                }), new Sybase.PowerBuilder.IPBValue[] {
                    // <INPUTVAR>
                    ls_service_code,
                    // <INPUTVAR>
                    ls_request_code,
                    // <INPUTVAR>
                    ls_function_code
                }, la_oride, new Sybase.PowerBuilder.PBDataType[] {
                    Sybase.PowerBuilder.PBDataType.String
                }, c__traveller.GetCurrentApplication().sqlca);
            ls_oride_ind = (PBString)la_oride[0];
            if (ls_oride_ind == new PBString("N"))
            {
                ls_function_code = new PBString("");
            }
        }
        l_event_no = new PBLong(1);

        if (ls_event == new PBString("C"))
        {
            l_event_no = new PBLong(2);
        }

        if (ls_event == new PBString("W"))
        {
            l_event_no = new PBLong(3);
        }

        // Recipients are held in two parallel arrays, with the number and its name id at the same
        // index. An empty s_phone_no means the list is looked up for the request and name through
        // f_rs_gen_phone_nos (s_array holds numbers, s_narray holds name ids). A supplied number
        // becomes a one-element list tied to s_name_id.
        if (ls_phone_no == new PBString(""))
        {
            lst_rs_code_ret = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_rs_gen_phone_nos.f_rs_gen_phone_nos(l_req_id, l_name_id));

            la_tel_no.AssignFrom(lst_rs_code_ret.s_array);
            la_phone_no_name_id.AssignFrom(lst_rs_code_ret.s_narray);

            // When recipients are looked up and no officer type was given, type D is used both for
            // the rows inserted below and in the returned structure.
            if (ls_officer_type == new PBString(""))
            {
                ls_officer_type = new PBString("D");
                l_params.s_officer_type = new PBString("D");
            }
        }
        else
        {
            ((Sybase.PowerBuilder.PBArray)la_tel_no)[la_tel_no.Extend(1)] = ls_phone_no;
            ((Sybase.PowerBuilder.PBArray)la_phone_no_name_id)[la_phone_no_name_id.Extend(1)] = l_name_id;
        }

        // E-mail addresses follow the same pattern through f_rs_gen_eaddrs. If the looked-up list
        // is empty, UpperBound is 0 and the e-mail loop inserts nothing.
        if (ls_email == new PBString(""))
        {
            lst_rs_code_ret = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_rs_gen_eaddrs.f_rs_gen_eaddrs(l_req_id, l_name_id));

            la_email_addr.AssignFrom(lst_rs_code_ret.s_array);
            la_email_name_id.AssignFrom(lst_rs_code_ret.s_narray);

            if (ls_officer_type == new PBString(""))
            {
                ls_officer_type = new PBString("D");
                l_params.s_officer_type = new PBString("D");
            }
        }
        else
        {
            ((Sybase.PowerBuilder.PBArray)la_email_addr)[la_email_addr.Extend(1)] = ls_email;
            ((Sybase.PowerBuilder.PBArray)la_email_name_id)[la_email_name_id.Extend(1)] = l_name_id;
        }

        // Events O, B, E, G and H take channels and texts from a single f_rs_gen_subject call with
        // an empty mode. The caller's subject and message, s_mode, s_sms, s_email, s_notify_sms
        // and the preference setting are not consulted on this path.
        if (ls_event == new PBString("O") || ls_event == new PBString("B") || ls_event == new PBString("E") || ls_event == new PBString("G") || ls_event == new PBString("H"))
        {
            // build resource string
            lb_notify_sms = new PBBoolean(false);
            lb_notify_email = new PBBoolean(false);

            lst_rs_code_ret = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_rs_gen_subject.f_rs_gen_subject(l_req_id, l_act_id, ls_event, new PBString(""), ls_service_code, ls_request_code, ls_function_code, l_position_no, ls_assign_code, ls_action_code));

            // key4 chooses the channels: B enables both, E enables e-mail only and S enables SMS
            // only. Any other value leaves both flags false, so neither loop below inserts
            // anything.
            ls_tmp = lst_rs_code_ret.s_key4;
            if (ls_tmp == new PBString("B"))
            {
                lb_notify_sms = new PBBoolean(true);
                lb_notify_email = new PBBoolean(true);
            }
            else
                if (ls_tmp == new PBString("E"))
                {
                    lb_notify_email = new PBBoolean(true);
                }
                else
                    if (ls_tmp == new PBString("S"))
                    {
                        lb_notify_sms = new PBBoolean(true);
                    }

            // On this path the SMS body comes from key5, whereas the mode-S lookup further down
            // uses key2 and key3. ls_sms_msgtxt keeps its declared default here.
            if (lb_notify_sms == new PBBoolean(true))
            {
                ls_sms_msg = lst_rs_code_ret.s_key5;
            }
            // key1, key2 and key3 carry the e-mail subject, body and attachment list, which the
            // e-mail loop later expands and stores.
            if (lb_notify_email == new PBBoolean(true))
            {
                ls_email_subj = lst_rs_code_ret.s_key1;
                ls_email_msg = lst_rs_code_ret.s_key2;
                ls_email_attach = lst_rs_code_ret.s_key3;
            }
        }
        else
        {
            // For every other event, each channel is decided separately, SMS first and then
            // e-mail. lb_both is reused as the go-ahead for each channel's template lookup.
            lb_both = new PBBoolean(true);
            lb_notify_sms = new PBBoolean(false);
            // The condition is true when the caller gave no subject and the message is null or
            // empty; IsNull around the comparison catches a null ls_msg, because comparing a null
            // string yields null in PowerBuilder. Example: subject empty and message null takes
            // the template path, while subject empty and message Hi takes the caller-text path.
            if (ls_subj == new PBString("") & (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_msg == new PBString("")) | ls_msg == new PBString("")))
            {
                // For event W, an s_sms of N cancels the SMS template lookup, leaving SMS disabled
                // for this call.
                if (ls_event == new PBString("W"))
                {
                    if (ls_do_sms == new PBString("N"))
                    {
                        lb_both = new PBBoolean(false);
                    }
                }
                // A lookup with mode S returns the SMS subject, body, extra text and a Y/N go flag
                // in key1 to key4.
                if (lb_both == new PBBoolean(true))
                {
                    // build resource string
                    lst_rs_code_ret = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_rs_gen_subject.f_rs_gen_subject(l_req_id, l_act_id, ls_event, new PBString("S"), ls_service_code, ls_request_code, ls_function_code, l_position_no, ls_assign_code, ls_action_code));

                    ls_sms_subj = lst_rs_code_ret.s_key1;
                    ls_sms_msg = lst_rs_code_ret.s_key2;
                    ls_sms_msgtxt = lst_rs_code_ret.s_key3;
                    ls_tmp = lst_rs_code_ret.s_key4;
                    // notify  key4 contains Y or N. If its N then we just don't send sms.
                    if (ls_tmp == new PBString("Y"))
                    {
                        lb_notify_sms = new PBBoolean(true);
                    }
                }
            }
            else
            {
                // With caller-supplied text, SMS goes out when s_mode is S or B. For example, mode
                // E sends no SMS unless s_notify_sms carries a separate SMS body.
                if (ls_mode == new PBString("S") | ls_mode == new PBString("B"))
                {
                    ls_sms_subj = ls_subj;
                    ls_sms_msg = ls_msg;
                    lb_notify_sms = new PBBoolean(true);
                }
                else
                {
                    // s_notify_sms is SMS body text, not a flag: a non-empty value becomes the
                    // message and turns SMS on.
                    if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_notify_sms) | ls_notify_sms == new PBString("")))
                    {
                        ls_sms_msg = ls_notify_sms;
                        lb_notify_sms = new PBBoolean(true);
                    }
                }
            }

            // The e-mail decision starts afresh; lb_both is reset because the SMS part may have
            // cleared it.
            lb_both = new PBBoolean(true);
            lb_notify_email = new PBBoolean(false);
            if (ls_subj == new PBString("") & (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_msg == new PBString("")) | ls_msg == new PBString("")))
            {
                // For event W, an s_email of N cancels the e-mail template lookup, leaving e-mail
                // disabled.
                if (ls_event == new PBString("W"))
                {
                    if (ls_do_email == new PBString("N"))
                    {
                        lb_both = new PBBoolean(false);
                    }
                }
                // A lookup with mode E returns the e-mail subject, body, attachment list and the
                // Y/N go flag in key1 to key4.
                if (lb_both == new PBBoolean(true))
                {
                    // build resource string
                    lst_rs_code_ret = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_rs_gen_subject.f_rs_gen_subject(l_req_id, l_act_id, ls_event, new PBString("E"), ls_service_code, ls_request_code, ls_function_code, l_position_no, ls_assign_code, ls_action_code));

                    ls_email_subj = lst_rs_code_ret.s_key1;
                    ls_email_msg = lst_rs_code_ret.s_key2;
                    ls_email_attach = lst_rs_code_ret.s_key3;
                    ls_tmp = lst_rs_code_ret.s_key4;
                    // notify  key4 contains Y or N. If its N then we just don't send email.
                    if (ls_tmp == new PBString("Y"))
                    {
                        lb_notify_email = new PBBoolean(true);
                    }
                }
            }
            else
            {
                // Outside mode "E" or "B", caller text is still e-mailed, but not in mode "S": an
                // SMS call's text goes by SMS only.
                if (ls_mode == new PBString("E") | ls_mode == new PBString("B"))
                {
                    ls_email_subj = ls_subj;
                    ls_email_msg = ls_msg;
                    lb_notify_email = new PBBoolean(true);
                }
                else if (ls_mode != new PBString("S"))
                {
                    // An empty caller subject is filled from the e-mail template's key1 while the
                    // caller's body is kept. For example, a blank mode with an empty subject and
                    // the message Done sends the template subject with the body Done.
                    if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_subj) | ls_subj == new PBString(""))
                    {
                        lst_rs_code_ret = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_rs_gen_subject.f_rs_gen_subject(l_req_id, l_act_id, ls_event, new PBString("E"), ls_service_code, ls_request_code, ls_function_code, l_position_no, ls_assign_code, ls_action_code));
                        ls_subj = lst_rs_code_ret.s_key1;
                    }
                    ls_email_subj = ls_subj;
                    ls_email_msg = ls_msg;
                    lb_notify_email = new PBBoolean(true);
                }
            }

            // The preference is applied after both channels are chosen: SMS keeps only SMS, EMAIL
            // keeps only e-mail, and anything else, including the default both, keeps both. For
            // example, a preference of sms with both channels enabled leaves only SMS.
            if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_preference) == new PBString("SMS") & lb_notify_email == new PBBoolean(true))
            {
                lb_notify_email = new PBBoolean(false);
            }

            if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_preference) == new PBString("EMAIL") & lb_notify_sms == new PBBoolean(true))
            {
                lb_notify_sms = new PBBoolean(false);
            }
        }

        // The sender is resolved only when no sender address was passed and s_from_me is false.
        // The NotifyCustomerFromEmail setting is tried first; if it is empty, the responsible_code
        // from sr_parameters is read, and then that code's mail_id in sr_responsible.
        if (ls_from_email_add == new PBString("") & lb_from_eadd == new PBBoolean(false))
        {
            ls_tmp = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("NotifyCustomerFromEmail"), new PBString(""));
            if (ls_tmp == new PBString(""))
            {
                lb_from_eadd = new PBBoolean(true);
                // <SQLSTATEMENT>
                Sybase.PowerBuilder.IPBValue[] la_respon_code = new Sybase.PowerBuilder.IPBValue[] {
                    ls_respon_code
                };
                // This select has no WHERE clause; the responsible_code it returns is the key for
                // the mail_id lookup that follows.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                        "select responsible_code " +
                        "    from sr_parameters "
                    }, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    }), null, la_respon_code, new Sybase.PowerBuilder.PBDataType[] {
                        Sybase.PowerBuilder.PBDataType.String
                    }, c__traveller.GetCurrentApplication().sqlca);
                ls_respon_code = (PBString)la_respon_code[0];

                // <SQLSTATEMENT>
                Sybase.PowerBuilder.IPBValue[] la_mail_id = new Sybase.PowerBuilder.IPBValue[] {
                    ls_respon_email_add
                };
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                        "select mail_id " +
                        "    from sr_responsible " +
                        "   where responsible_code = ",
                        " "
                    }, new Sybase.PowerBuilder.IPBValue[] {
                        // <INPUTVAR>
                        ls_respon_code
                    }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    }), new Sybase.PowerBuilder.IPBValue[] {
                        // <INPUTVAR>
                        ls_respon_code
                    }, la_mail_id, new Sybase.PowerBuilder.PBDataType[] {
                        Sybase.PowerBuilder.PBDataType.String
                    }, c__traveller.GetCurrentApplication().sqlca);
                ls_respon_email_add = (PBString)la_mail_id[0];
                ls_from_email_add = ls_respon_email_add;
            }
            else
            {
                ls_from_email_add = ls_tmp;
            }
        }

        // Clearing lb_from_eadd here means the check inside the e-mail loop passes for every
        // address, whatever the sender resolution above did.
        lb_from_eadd = new PBBoolean(false);
        if (lb_notify_sms == new PBBoolean(true))
        {
            // SMS rows are attempted only when the message or the extra text is non-empty; if both
            // are empty, every number is skipped.
            if (!(bool)(ls_sms_msg == new PBString("") & ls_sms_msgtxt == new PBString("")))
            {
                // PowerBuilder arrays are 1-based: l_i is incremented before it is used, so it
                // runs from 1 to UpperBound. An empty list gives 0 and no passes.
                l_max = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(la_tel_no);
                l_i = new PBLong(0);

                while (l_i < l_max)
                {
                    l_i += new PBLong(1);
                    // Empty entries in the number list are skipped before a notify id is drawn, so
                    // they use up no id.
                    ls_phone_no = (PBString)((Sybase.PowerBuilder.PBArray)la_tel_no)[l_i];
                    if (ls_phone_no == new PBString("") & ls_phone_no == new PBString(""))
                    {
                        continue;
                    }
                    // Each SMS row gets a fresh id from f_set_othr_no, which is used as notify_id
                    // and as the key of the timer entry written after the commit.
                    l_othr_no = c__f_set_othr_no.f_set_othr_no();
                    l_tmp_name_id = (PBLong)((Sybase.PowerBuilder.PBArray)la_phone_no_name_id)[l_i];
                    if (ls_event == new PBString("I"))
                    {
                        ls_notify_event = new PBString("D");
                    }
                    else
                    {
                        if (ls_event == new PBString("W"))
                        {
                            ls_notify_event = new PBString("S");
                        }
                        else
                        {
                            if (ls_event == new PBString("C"))
                            {
                                ls_notify_event = new PBString("F");
                            }
                            else
                            {
                                if (ls_event == new PBString("X"))
                                {
                                    ls_notify_event = ls_event;
                                }
                                else
                                {
                                    if (ls_event == new PBString("O"))
                                    {
                                        ls_notify_event = new PBString("J");
                                    }
                                    else
                                    {
                                        if (ls_event == new PBString("B"))
                                        {
                                            ls_notify_event = new PBString("K");
                                        }
                                        else
                                        {
                                            if (ls_event == new PBString("E"))
                                            {
                                                ls_notify_event = new PBString("L");
                                            }
                                            else
                                            {
                                                if (ls_event == new PBString("G"))
                                                {
                                                    ls_notify_event = new PBString("L");
                                                }
                                                else
                                                {
                                                    if (ls_event == new PBString("H"))
                                                    {
                                                        ls_notify_event = new PBString("N");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Autocommit is turned off on the shared sqlca before each SMS insert, so the
                    // row is committed or rolled back explicitly below. The setting is not
                    // restored afterwards.
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                    // <SQLSTATEMENT>
                    Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                        "insert into sr_notify_engine (notify_id,request_id,action_id,name_id,event_type,event_officer,email_subject,email_from,email_body_txt,officer_type,officer_code,comment_id) " +
                        "  values (",
                        ",",
                        ",",
                        ",",
                        ",",
                        ",",
                        ",",
                        ",",
                        ",",
                        ",",
                        ",",
                        ",",
                        ")"
                    }, new Sybase.PowerBuilder.IPBValue[] {
                            // <INPUTVAR>
                            l_othr_no,
                            // <INPUTVAR>
                            l_req_id,
                            // <INPUTVAR>
                            l_act_id,
                            // <INPUTVAR>
                            l_tmp_name_id,
                            // <INPUTVAR>
                            ls_notify_event,
                            // <INPUTVAR>
                            ls_event_officer,
                            // <INPUTVAR>
                            ls_phone_no,
                            // <INPUTVAR>
                            ls_from_email_add,
                            // <INPUTVAR>
                            ls_sms_msg,
                            // <INPUTVAR>
                            ls_officer_type,
                            // <INPUTVAR>
                            ls_officer_code,
                            // <INPUTVAR>
                            l_ctr
                    }), new Sybase.PowerBuilder.IPBValue[] {
                            // <INPUTVAR>
                            l_othr_no,
                            // <INPUTVAR>
                            l_req_id,
                            // <INPUTVAR>
                            l_act_id,
                            // <INPUTVAR>
                            l_tmp_name_id,
                            // <INPUTVAR>
                            ls_notify_event,
                            // <INPUTVAR>
                            ls_event_officer,
                            // <INPUTVAR>
                            ls_phone_no,
                            // <INPUTVAR>
                            ls_from_email_add,
                            // <INPUTVAR>
                            ls_sms_msg,
                            // <INPUTVAR>
                            ls_officer_type,
                            // <INPUTVAR>
                            ls_officer_code,
                            // <INPUTVAR>
                            l_ctr
                    }, c__traveller.GetCurrentApplication().sqlca);

                    // An SQLCode of 0 after the insert means success. The SMS row reuses the
                    // e-mail columns: the phone number goes into email_subject and the SMS text
                    // into email_body_txt, with no email_to, attachment or link.
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))
                    {
                        // <SQLSTATEMENT>
                        Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

                        // The timer entry spans from midnight today to now. ldt_start is passed by
                        // reference, and it is rebuilt on each pass, so any change made by the
                        // callee does not carry over to the next row.
                        ldt_start = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today(), Sybase.PowerBuilder.PBSystemFunctions.Time(new PBString("00:00:00")));
                        ldt_end = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today(), Sybase.PowerBuilder.PBSystemFunctions.Now());

                        // The arguments 0, 8 and TRAVELLER are passed unchanged for every notify
                        // row, SMS and e-mail alike, along with that row's notify id.
                        c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref ldt_start, ldt_end, l_othr_no, new PBLong(0), new PBString("8"), new PBString("TRAVELLER"));

                        // Status is written once per number, so the last number decides the
                        // returned values. For example, with two numbers where the first insert
                        // succeeds and the second fails, s_sms_sent ends false and s_sms_msg
                        // empty.
                        l_params.s_sms_sent = new PBBoolean(true);
                        l_params.s_sms_msg = new PBString("SMS notification sent to the customer");
                    }
                    else
                    {
                        // A failed insert is rolled back, and the loop goes on to the next number;
                        // no error reaches the caller beyond the status fields.
                        l_params.s_sms_sent = new PBBoolean(false);
                        l_params.s_sms_msg = new PBString("");
                        // <SQLSTATEMENT>
                        Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                }
            }
        }
        // E-mail rows need at least one of subject, body or attachment list to be non-empty; if
        // all three are empty, every address is skipped.
        if (lb_notify_email == new PBBoolean(true))
        {
            if (!(bool)(ls_email_subj == new PBString("") & ls_email_msg == new PBString("") & ls_email_attach == new PBString("")))
            {
                // The same 1-based walk runs over the address list and its parallel name-id list,
                // skipping empty addresses.
                l_max = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(la_email_addr);
                l_i = new PBLong(0);

                while (l_i < l_max)
                {
                    l_i += new PBLong(1);
                    ls_email = (PBString)((Sybase.PowerBuilder.PBArray)la_email_addr)[l_i];
                    if (ls_email == new PBString("") & ls_email == new PBString(""))
                    {
                        continue;
                    }

                    // Templates are expanded per recipient: the bookmarks in ls_email_msg and
                    // ls_email_subj are resolved for this request, name id and action into ls_msg
                    // and ls_subj. The templates themselves stay unexpanded for the next address.
                    l_name_id = (PBLong)((Sybase.PowerBuilder.PBArray)la_email_name_id)[l_i];
                    ls_msg = lu_output.of_get_notify_bookmarks(l_req_id, l_name_id, ls_email_msg, l_act_id);
                    ls_subj = lu_output.of_get_notify_bookmarks(l_req_id, l_name_id, ls_email_subj, l_act_id);
                    ls_email = c__f_global_replace.f_global_replace(ls_email, new PBString(" "), new PBString("")); // remove any white space

                    if (lb_from_eadd == new PBBoolean(false))
                    {
                        // Each address gets its own notify id, which also keys its timer entry.
                        l_othr_no = c__f_set_othr_no.f_set_othr_no();
                        // E-mail rows store the caller's raw event code, unlike the translated
                        // code used for SMS rows.
                        ls_event_type = ls_event;
                        l_name_id = (PBLong)((Sybase.PowerBuilder.PBArray)la_email_name_id)[l_i];
                        // When the template gave no attachments, the caller's s_email_attach array
                        // is joined with a pipe; for example, a.pdf and b.pdf give a.pdf|b.pdf.
                        // The result stays in ls_email_attach, so later addresses reuse it without
                        // rebuilding.
                        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_email_attach) | ls_email_attach == new PBString(""))
                        {
                            if (Sybase.PowerBuilder.PBSystemFunctions.UpperBound(la_attach) > new PBLong(0))
                            {
                                for (l_len = new PBLong(1); l_len <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(la_attach); l_len += new PBLong(1))
                                {
                                    ls_tmp = (PBString)((Sybase.PowerBuilder.PBArray)la_attach)[l_len];
                                    if (l_len == new PBLong(1))
                                    {
                                        ls_email_attach = ls_tmp;
                                    }
                                    else
                                    {
                                        ls_email_attach += new PBString("|") + ls_tmp;
                                    }
                                }
                            }
                        }

                        // <SQLSTATEMENT>
                        Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] {
                            "insert into sr_notify_engine (notify_id,request_id,action_id,name_id,event_type,event_officer,email_to,email_from,email_subject,email_body_txt,email_attach,officer_type,officer_code,link_to,comment_id) " +
                            "  values (",
                            ",",
                            ",",
                            ",",
                            ",",
                            ",",
                            ",",
                            ",",
                            ",",
                            ",",
                            ",",
                            ",",
                            ",",
                            ",",
                            ",",
                            ")"
                        }, new Sybase.PowerBuilder.IPBValue[] {
                            // <INPUTVAR>
                            l_othr_no,
                            // <INPUTVAR>
                            l_req_id,
                            // <INPUTVAR>
                            l_act_id,
                            // <INPUTVAR>
                            l_name_id,
                            // <INPUTVAR>
                            ls_event_type,
                            // <INPUTVAR>
                            ls_event_officer,
                            // <INPUTVAR>
                            ls_email,
                            // <INPUTVAR>
                            ls_from_email_add,
                            // <INPUTVAR>
                            ls_subj,
                            // <INPUTVAR>
                            ls_msg,
                            // <INPUTVAR>
                            ls_email_attach,
                            // <INPUTVAR>
                            ls_officer_type,
                            // <INPUTVAR>
                            ls_officer_code,
                            // <INPUTVAR>
                            ls_link_to,
                            // <INPUTVAR>
                            l_ctr
                        }), new Sybase.PowerBuilder.IPBValue[] {
                            // <INPUTVAR>
                            l_othr_no,
                            // <INPUTVAR>
                            l_req_id,
                            // <INPUTVAR>
                            l_act_id,
                            // <INPUTVAR>
                            l_name_id,
                            // <INPUTVAR>
                            ls_event_type,
                            // <INPUTVAR>
                            ls_event_officer,
                            // <INPUTVAR>
                            ls_email,
                            // <INPUTVAR>
                            ls_from_email_add,
                            // <INPUTVAR>
                            ls_subj,
                            // <INPUTVAR>
                            ls_msg,
                            // <INPUTVAR>
                            ls_email_attach,
                            // <INPUTVAR>
                            ls_officer_type,
                            // <INPUTVAR>
                            ls_officer_code,
                            // <INPUTVAR>
                            ls_link_to,
                            // <INPUTVAR>
                            l_ctr
                        }, c__traveller.GetCurrentApplication().sqlca);

                        // Each successful insert is committed on its own, so a later failure does
                        // not undo rows already committed.
                        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))
                        {
                            // <SQLSTATEMENT>
                            Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                            lb_all_well = new PBBoolean(true);

                            ldt_start = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today(), Sybase.PowerBuilder.PBSystemFunctions.Time(new PBString("00:00:00")));
                            ldt_end = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today(), Sybase.PowerBuilder.PBSystemFunctions.Now());

                            c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref ldt_start, ldt_end, l_othr_no, new PBLong(0), new PBString("8"), new PBString("TRAVELLER"));

                            // As with SMS, the last address processed decides s_email_sent and
                            // s_email_msg; an earlier success is masked by a later failure.
                            l_params.s_email_sent = new PBBoolean(true);
                            l_params.s_email_msg = new PBString("EMAIL notification sent to the customer");
                        }
                        else
                        {
                            l_params.s_email_sent = new PBBoolean(false);
                            l_params.s_email_msg = new PBString("");

                            // <SQLSTATEMENT>
                            Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                    }
                }
            }
        }

        // Returns l_params, the clone carrying whatever status and officer-type fields were
        // written above.
        return l_params;
    }

    /// <summary>
    /// The constructor is empty; the class holds no instance state, and callers use the static
    /// method.
    /// </summary>
    public c__f_rs_gen_notify()
    {
    }
}
