/*
 * Builds the short "Trigger: ..." text that says how a workflow action of a request comes to be
 * created. It reads the action's assigned row, its manual-action row or the request profile row
 * through embedded selects. uo_get_short_how gathers the trigger date and time, create-now flag,
 * fasttrack flag, reject indicator, outcome, priority and UDF condition according to the type
 * code. It then turns nulls into defaults and tests the trigger kinds in a fixed order, where the
 * first match sets the text. Every query goes through uo_short_how_select, which runs a select
 * built from text pieces and key values on the application's transaction object and hands the
 * fetched values back by position. The method reads the object's service, request, function and
 * request-id fields, and it resets and sets the ib_udf flag.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;

public partial class c__nvo_workflow : PBNonVisualObject
{
    /// <summary>
    /// Type "A" starts from an assigned action found by a_act_id, "M" from the manual-action row
    /// and "W" from the request profile row, the last two keyed by request and a_ord_no. Any other
    /// type code skips every lookup, so only the defaults set further down feed the trigger tests.
    /// </summary>
    [PBFunction("uo_get_short_how")]
    public virtual PBString uo_get_short_how(PBString a_type, PBLong a_act_id, PBLong a_ord_no)
    {
        PBLong l_li_sqlcode = 0;
        PBLong l_li_after_action_id = 0;
        PBLong l_li_after_pos_no = 0;
        PBLong l_li_action_id = 0;
        PBLong l_li_pos_no = 0;
        PBLong l_li_request_id = 0;
        PBLong l_li_udf_no = 0;
        PBString l_s_msg = "";
        PBString l_s_how = "";
        PBString ls_description = "";
        PBString l_s_this_how = "";
        PBString ls_function_code = "";
        PBString ls_assign = "";
        PBString l_s_second_pos_no = "";
        PBString l_s_fasttrack = "";
        PBString l_s_second = "";
        PBString l_s_return = "";
        PBString l_s_priority = "";
        PBString l_s_type = "";
        PBString l_s_assignee = "";
        PBString l_s_finalise = "";
        PBString l_s_udf_no = "";
        PBString l_s_udf_level = "";
        PBString l_s_op_code = "";
        PBString l_s_udf_srf_level = "";
        PBString l_s_udf_value = "";
        PBString l_s_hour = "";
        PBDate ldDate_none = PBDate.DefaultValue;
        PBDate ldTriggerDate = PBDate.DefaultValue;
        PBDate ldTriggerDate1 = PBDate.DefaultValue;
        PBTime ltTriggerTime = PBTime.DefaultValue;
        PBBoolean lb_Triggered = PBBoolean.DefaultValue;
        IPBValue[] l_into;
        c__st_rs_code_ret l_str_code_param;
        // One code-lookup structure serves every description lookup below; each use overwrites the
        // code number and the keys that lookup needs.
        l_str_code_param = (c__st_rs_code_ret) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));

        // Function to find the appropriate description for a HOW

        l_s_type = a_type;
        l_li_action_id = a_act_id;
        l_li_pos_no = a_ord_no;
        // The request id keys the manual-action and assigned-to queries, while the profile queries
        // are keyed by service, request, function and position instead.
        l_li_request_id = il_request;
        l_s_how = "";
        l_s_udf_no = "";
        // Reset on every call so the flag reflects only the UDF condition found during this call.
        ib_udf = false;
        ls_function_code = istr_function;

        if (l_s_type == "A")
        {
            // The position read from the assigned row replaces the a_ord_no value in l_li_pos_no,
            // so this position keys the profile and manual-action lookups that follow for type A.
            l_into = uo_short_how_select(
                new string[] { "select reason_assigned,position_no,finalised_ind,responsible_code     from sr_assigned_to    where action_id = ", " " },
                new IPBValue[] { l_li_action_id },
                new IPBValue[] { l_s_assignee, l_li_pos_no, l_s_finalise, ls_assign },
                new PBDataType[] { PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String });
            l_s_assignee = (PBString) l_into[0];
            l_li_pos_no = (PBLong) l_into[1];
            l_s_finalise = (PBString) l_into[2];
            ls_assign = (PBString) l_into[3];

            l_li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // The profile's UDF condition is looked up only when the assigned-action row was
            // found; a non-zero SQLCode (no row or an error) leaves l_s_udf_no empty.
            if (l_li_sqlcode == 0)
            {
                l_into = uo_short_how_select(
                    new string[] { "select udf_no,udf_level,udf_srf_level,op_code,udf_value     from sr_req_profile    where service_code = ",
                        "    and request_code = ", "    and function_code = ", "    and position_no = ", " " },
                    new IPBValue[] { istr_service, istr_request, istr_function, l_li_pos_no },
                    new IPBValue[] { l_li_udf_no, l_s_udf_level, l_s_udf_srf_level, l_s_op_code, l_s_udf_value },
                    new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String });
                l_li_udf_no = (PBLong) l_into[0];
                l_s_udf_level = (PBString) l_into[1];
                l_s_udf_srf_level = (PBString) l_into[2];
                l_s_op_code = (PBString) l_into[3];
                l_s_udf_value = (PBString) l_into[4];

                // A null or zero UDF number means the profile position carries no UDF condition,
                // so no UDF text is built.
                if (!(PBSystemFunctions.IsNull(l_li_udf_no) | l_li_udf_no == 0))
                {
                    //* Get the UDF name
                    l_s_udf_no = uo_get_udf_name((PBInt) l_li_udf_no, l_s_udf_level, l_s_udf_srf_level);

                    if (PBSystemFunctions.IsNull(l_s_udf_value))
                    {
                        l_s_udf_value = "";
                    }
                    if (PBSystemFunctions.IsNull(l_s_op_code))
                    {
                        l_s_op_code = "";
                    }
                    // For example, UDF name "Colour", op code "=" and value "Red" give "(UDF
                    // Colour = Red)". A null op code or value becomes an empty string first, so
                    // the text never holds a null part.
                    if (l_s_udf_no != "")
                    {
                        ib_udf = true;
                        l_s_udf_no = "(UDF " + l_s_udf_no + " " + l_s_op_code + " " + l_s_udf_value + ")";
                    }
                }
            }

            // The manual-action row supplies the trigger details for type A; create_now is read
            // into l_s_second_pos_no and on_reject_ind into l_s_second.
            l_into = uo_short_how_select(
                new string[] { "select after_action_id,trigger_date,trigger_time,create_now,after_pos_no,fasttrack,on_reject_ind,priority_code,after_pos_no_outcome     from sr_req_manual_act    where request_id = ",
                    "    and position_no = ", " " },
                new IPBValue[] { l_li_request_id, l_li_pos_no },
                new IPBValue[] { l_li_after_action_id, ldTriggerDate, ldTriggerDate1, l_s_second_pos_no, l_li_after_pos_no, l_s_fasttrack, l_s_second, l_s_priority, l_s_return },
                new PBDataType[] { PBDataType.Long, PBDataType.Date, PBDataType.Date, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String });
            l_li_after_action_id = (PBLong) l_into[0];
            ldTriggerDate = (PBDate) l_into[1];
            ldTriggerDate1 = (PBDate) l_into[2];
            l_s_second_pos_no = (PBString) l_into[3];
            l_li_after_pos_no = (PBLong) l_into[4];
            l_s_fasttrack = (PBString) l_into[5];
            l_s_second = (PBString) l_into[6];
            l_s_priority = (PBString) l_into[7];
            l_s_return = (PBString) l_into[8];

            l_li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // With no manual-action row, the same flags come from the request profile, and the
            // trigger dates are set to null so that no date-based trigger text can come from a
            // profile-created action.
            if (l_li_sqlcode != 0)
            {
                //* Wasn't created on Normal
                l_li_after_action_id = 0;
                ldTriggerDate.SetNull();
                ldTriggerDate1.SetNull();
                l_into = uo_short_how_select(
                    new string[] { "select after_pos_no,on_input,fasttrack,on_reject_ind,priority_code,after_pos_no_outcome     from sr_req_profile    where service_code = ",
                        "    and request_code = ", "    and function_code = ", "    and position_no = ", " " },
                    new IPBValue[] { istr_service, istr_request, istr_function, l_li_pos_no },
                    new IPBValue[] { l_li_after_pos_no, l_s_second_pos_no, l_s_fasttrack, l_s_second, l_s_priority, l_s_return },
                    new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String });
                l_li_after_pos_no = (PBLong) l_into[0];
                l_s_second_pos_no = (PBString) l_into[1];
                l_s_fasttrack = (PBString) l_into[2];
                l_s_second = (PBString) l_into[3];
                l_s_priority = (PBString) l_into[4];
                l_s_return = (PBString) l_into[5];

                l_li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            }
        }

        if (l_s_type == "M")
        {
            //* Get the trigger details
            l_into = uo_short_how_select(
                new string[] { "select after_action_id,trigger_date,trigger_time,create_now,after_pos_no,fasttrack,on_reject_ind,priority_code,assign_code,after_pos_no_outcome     from sr_req_manual_act    where request_id = ",
                    "    and position_no = ", " " },
                new IPBValue[] { l_li_request_id, l_li_pos_no },
                new IPBValue[] { l_li_after_action_id, ldTriggerDate, ldTriggerDate1, l_s_second_pos_no, l_li_after_pos_no, l_s_fasttrack, l_s_second, l_s_priority, l_s_assignee, l_s_return },
                new PBDataType[] { PBDataType.Long, PBDataType.Date, PBDataType.Date, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String });
            l_li_after_action_id = (PBLong) l_into[0];
            ldTriggerDate = (PBDate) l_into[1];
            ldTriggerDate1 = (PBDate) l_into[2];
            l_s_second_pos_no = (PBString) l_into[3];
            l_li_after_pos_no = (PBLong) l_into[4];
            l_s_fasttrack = (PBString) l_into[5];
            l_s_second = (PBString) l_into[6];
            l_s_priority = (PBString) l_into[7];
            l_s_assignee = (PBString) l_into[8];
            l_s_return = (PBString) l_into[9];

            l_li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        }

        if (l_s_type == "W")
        {
            // Profile rows have no after-action id or trigger date, so these are cleared before
            // the profile select fills the remaining flags together with the UDF columns.
            l_li_after_action_id = 0;
            ldTriggerDate.SetNull();
            ldTriggerDate1.SetNull();
            l_into = uo_short_how_select(
                new string[] { "select after_pos_no,on_input,fasttrack,on_reject_ind,priority_code,assign_code,after_pos_no_outcome,udf_no,udf_level,udf_srf_level,udf_value,op_code     from sr_req_profile    where service_code = ",
                    "    and request_code = ", "    and function_code = ", "    and position_no = ", " " },
                new IPBValue[] { istr_service, istr_request, istr_function, l_li_pos_no },
                new IPBValue[] { l_li_after_pos_no, l_s_second_pos_no, l_s_fasttrack, l_s_second, l_s_priority, l_s_assignee, l_s_return, l_li_udf_no, l_s_udf_level, l_s_udf_srf_level, l_s_udf_value, l_s_op_code },
                new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String });
            l_li_after_pos_no = (PBLong) l_into[0];
            l_s_second_pos_no = (PBString) l_into[1];
            l_s_fasttrack = (PBString) l_into[2];
            l_s_second = (PBString) l_into[3];
            l_s_priority = (PBString) l_into[4];
            l_s_assignee = (PBString) l_into[5];
            l_s_return = (PBString) l_into[6];
            l_li_udf_no = (PBLong) l_into[7];
            l_s_udf_level = (PBString) l_into[8];
            l_s_udf_srf_level = (PBString) l_into[9];
            l_s_udf_value = (PBString) l_into[10];
            l_s_op_code = (PBString) l_into[11];

            l_li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // Builds the UDF text in the same "(UDF name op value)" form used for type A.
            if (!(PBSystemFunctions.IsNull(l_li_udf_no) | l_li_udf_no == 0))
            {
                //* Get the UDF name
                l_s_udf_no = uo_get_udf_name((PBInt) l_li_udf_no, l_s_udf_level, l_s_udf_srf_level);

                if (PBSystemFunctions.IsNull(l_s_udf_value))
                {
                    l_s_udf_value = "";
                }
                if (PBSystemFunctions.IsNull(l_s_op_code))
                {
                    l_s_op_code = "";
                }
                if (l_s_udf_no != "")
                {
                    ib_udf = true;
                    l_s_udf_no = "(UDF " + l_s_udf_no + " " + l_s_op_code + " " + l_s_udf_value + ")";
                }
            }
        }

        // A missing flag becomes "N", so the later tests against "N" treat it as off rather than
        // meeting a null.
        if (PBSystemFunctions.IsNull(l_s_second_pos_no) | l_s_second_pos_no == "")
        {
            l_s_second_pos_no = "N";
        }
        if (PBSystemFunctions.IsNull(l_s_fasttrack) | l_s_fasttrack == "")
        {
            l_s_fasttrack = "N";
        }
        if (PBSystemFunctions.IsNull(l_s_second) | l_s_second == "")
        {
            l_s_second = "N";
        }
        // Null outcome and priority become empty strings, so the later tests against "" see a
        // plain value.
        if (PBSystemFunctions.IsNull(l_s_return) | l_s_return == "")
        {
            l_s_return = "";
        }
        if (PBSystemFunctions.IsNull(l_s_priority) | l_s_priority == "")
        {
            l_s_priority = "";
        }

        // A null after-action id or after-position becomes 0, which the later tests read as
        // "none".
        if (!PBSystemFunctions.IsNull(l_li_after_action_id))
        {
        }
        else
        {
            l_li_after_action_id = 0;
        }
        if (!PBSystemFunctions.IsNull(l_li_after_pos_no))
        {
        }
        else
        {
            l_li_after_pos_no = 0;
        }

        // A trigger date that formats as 01-Jan-1900 is treated as no trigger date, and both date
        // values are nulled so the date test below does not fire.
        ldDate_none = PBSystemFunctions.Date(ldTriggerDate);
        l_s_msg = PBSystemFunctions.String(ldDate_none, "dd-mmm-yyyy");

        if (l_s_msg == "01-Jan-1900")
        {
            ldTriggerDate.SetNull();
            ldTriggerDate1.SetNull();
        }

        if (l_s_type == "A")
        {
            // An unfinalised assigned action with no after-position was created on input, and the
            // method returns at once. Any UDF text is appended after a single space, for example
            // "Trigger: Created on Input. (UDF Colour = Red)".
            if (l_s_finalise == "N" & l_li_after_pos_no == 0)
            {
                l_s_how = "Trigger: Created on Input.";
                if (l_s_udf_no != "")
                {
                    l_s_how = l_s_how + " " + l_s_udf_no;
                }

                else if (ib_udf == true)
                {
                    l_s_how = l_s_how + l_s_udf_no;
                }

                return l_s_how;
            }
            // A finalised assigned action gets no trigger text at all.
            if (l_s_finalise == "Y")
            {
                l_s_how = "";
                return l_s_how;
            }
        }

        // From here each trigger kind is tested in order: trigger date, create-now, fasttrack,
        // after-position, after-action, then priority. Only the first kind whose test passes sets
        // the text, because each later test also requires lb_Triggered to be false.
        lb_Triggered = false;

        // Either date being set is enough to build the date text; both dates are null only when
        // none was fetched or the 01-Jan-1900 check cleared them.
        if (PBSystemFunctions.IsNull(ldTriggerDate) & PBSystemFunctions.IsNull(ldTriggerDate1))
        {
            // Do Nothing
        }
        else
        {
            ldDate_none = PBSystemFunctions.Date(ldTriggerDate);
            l_s_msg = PBSystemFunctions.String(ldDate_none, "dd-mmm-yyyy");
            // The time part comes from the second fetched value, so a trigger at half past nine
            // shows as "@ 09:30 AM".
            ltTriggerTime = PBSystemFunctions.Time(ldTriggerDate1);
            l_s_hour = PBSystemFunctions.String(ltTriggerTime, "hh:mm AM/PM");
            l_s_how = "Trigger: Merit Engine on " + l_s_msg + " @ " + l_s_hour;
            lb_Triggered = true;
        }

        //* Create on Normal
        if (lb_Triggered == false & l_s_second_pos_no != "N")
        {
            // Any create-now value other than "N" counts; a profile position (type W) reads as
            // created on input of the request, while assigned and manual actions read as
            // immediate.
            if (l_s_type == "W")
            {
                l_s_how = "Trigger: Input of Request";
            }
            else
            {
                l_s_how = "Trigger: Immediate";
            }
            lb_Triggered = true;
        }

        //* Fasttrack
        if (lb_Triggered == false & l_s_fasttrack != "N")
        {
            // Any fasttrack value other than "N" counts as a fasttrack trigger.
            l_s_how = "Trigger: Fasttrack";
            lb_Triggered = true;
        }

        //* Assignee
        if (lb_Triggered == false & l_li_after_pos_no != 0)
        {
            // Looks for the reason assigned at the after-position in three places in turn. It
            // tries the request's assigned rows first, then the manual-action rows, then the
            // profile, and moves on only when the previous select returns a non-zero SQLCode.
            l_into = uo_short_how_select(
                new string[] { "select reason_assigned     from sr_assigned_to    where request_id = ", "    and position_no = ", " " },
                new IPBValue[] { l_li_request_id, l_li_after_pos_no },
                new IPBValue[] { l_s_assignee },
                new PBDataType[] { PBDataType.String });
            l_s_assignee = (PBString) l_into[0];

            l_li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (l_li_sqlcode != 0)
            {
                l_into = uo_short_how_select(
                    new string[] { "select assign_code     from sr_req_manual_act    where request_id = ", "    and position_no = ", " " },
                    new IPBValue[] { l_li_request_id, l_li_after_pos_no },
                    new IPBValue[] { l_s_assignee },
                    new PBDataType[] { PBDataType.String });
                l_s_assignee = (PBString) l_into[0];
                l_li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if (l_li_sqlcode != 0)
                {
                    l_into = uo_short_how_select(
                        new string[] { "select assign_code     from sr_req_profile    where service_code = ",
                            "    and request_code = ", "    and function_code = ", "    and position_no = ", " " },
                        new IPBValue[] { istr_service, istr_request, istr_function, l_li_after_pos_no },
                        new IPBValue[] { l_s_assignee },
                        new PBDataType[] { PBDataType.String });
                    l_s_assignee = (PBString) l_into[0];
                    l_li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                }
            }
            // Code 32, keyed by service, request, function and assignee, gives the description for
            // that assignee.
            l_str_code_param.s_code_no = 32;
            l_str_code_param.s_key1 = istr_service;
            l_str_code_param.s_key2 = istr_request;
            l_str_code_param.s_key3 = istr_function;
            l_str_code_param.s_key4 = l_s_assignee;
            ls_description = c__f_rs_get_code_desc.f_rs_get_code_desc(l_str_code_param);

            // The reject indicator picks the wording: "T" is a time-out, "Y" a rejection; any
            // other value falls through to the outcome check.
            if (l_s_second == "T")
            {
                l_s_how = "Trigger: Time-out";
                lb_Triggered = true;
            }
            else
            {
                if (l_s_second == "Y")
                {
                    l_s_how = "Trigger: Reject";
                    lb_Triggered = true;
                }
                else
                {
                    // A non-empty outcome is looked up under code 33 with the outcome as the fifth
                    // key. Left keeps at most the first 36 characters of the description, so a
                    // longer description is cut short in the text.
                    if (l_s_return != "")
                    {
                        l_str_code_param.s_code_no = 33;
                        l_str_code_param.s_key1 = istr_service;
                        l_str_code_param.s_key2 = istr_request;
                        l_str_code_param.s_key3 = istr_function;
                        l_str_code_param.s_key4 = l_s_assignee;
                        l_str_code_param.s_key5 = l_s_return;
                        l_s_this_how = c__f_rs_get_code_desc.f_rs_get_code_desc(l_str_code_param);
                        if (ls_description == "")
                        {
                            l_s_how = "Trigger: Completed";
                        }
                        else
                        {
                            l_s_how = "Trigger: " + PBSystemFunctions.Left(l_s_this_how, 36);
                        }
                        lb_Triggered = true;
                    }
                    else
                    {
                        l_s_how = "Trigger: Completed";
                        lb_Triggered = true;
                    }
                }
            }
        }

        //* After Action
        if (lb_Triggered == false & l_li_after_action_id != 0)
        {
            // For example, after-action id 1234 with reject indicator "T" gives "Trigger: 1234
            // Timed-out", and with "Y" gives "Trigger: 1234 Rejected".
            if (l_s_second == "T")
            {
                l_s_how = "Trigger: " + PBSystemFunctions.String(l_li_after_action_id) + " Timed-out";
                lb_Triggered = true;
            }
            else
            {
                if (l_s_second == "Y")
                {
                    l_s_how = "Trigger: " + PBSystemFunctions.String(l_li_after_action_id) + " Rejected";
                    lb_Triggered = true;
                }
                else
                {
                    // The reason assigned of the preceding action becomes the assignee key for the
                    // outcome description lookup.
                    l_into = uo_short_how_select(
                        new string[] { "select reason_assigned     from sr_assigned_to    where action_id = ", " " },
                        new IPBValue[] { l_li_after_action_id },
                        new IPBValue[] { l_s_assignee },
                        new PBDataType[] { PBDataType.String });
                    l_s_assignee = (PBString) l_into[0];
                    l_li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                    if (l_s_return != "")
                    {
                        l_str_code_param.s_code_no = 33;
                        l_str_code_param.s_key1 = istr_service;
                        l_str_code_param.s_key2 = istr_request;
                        l_str_code_param.s_key3 = istr_function;
                        l_str_code_param.s_key4 = l_s_assignee;
                        l_str_code_param.s_key5 = l_s_return;
                        ls_description = c__f_rs_get_code_desc.f_rs_get_code_desc(l_str_code_param);
                        // An empty code-33 description falls back to "Completed", so after-action
                        // id 1234 gives "Trigger: Action 1234 Completed". Otherwise the text is
                        // "Trigger: Action 1234 " followed by at most 36 characters of the
                        // description.
                        if (ls_description == "")
                        {
                            l_s_how = "Trigger: Action " + PBSystemFunctions.String(l_li_after_action_id) + " Completed";
                        }
                        else
                        {
                            l_s_how = "Trigger: Action " + PBSystemFunctions.String(l_li_after_action_id) + " " + PBSystemFunctions.Left(ls_description, 36);
                        }
                        lb_Triggered = true;
                    }
                    else
                    {
                        l_s_how = "Trigger: Action " + PBSystemFunctions.String(l_li_after_action_id) + " Completed";
                        lb_Triggered = true;
                    }
                }
            }
        }

        //* Priority
        if (lb_Triggered == false & l_s_priority != "")
        {
            // This branch runs only when no earlier trigger kind matched, and every earlier branch
            // that changes the lookup structure also sets lb_Triggered. So here only the code
            // number 23 and the priority key are set on the structure before the description
            // lookup.
            l_str_code_param.s_code_no = 23;
            l_str_code_param.s_key1 = l_s_priority;
            ls_description = c__f_rs_get_code_desc.f_rs_get_code_desc(l_str_code_param);

            l_s_how = "Trigger: Request gets " + ls_description + " priority";
            lb_Triggered = true;
        }

        // UDF text found for type A or W is appended to whatever trigger text was built. When no
        // trigger kind matched, the result is the UDF text alone, preceded by a space, such as "
        // (UDF Colour = Red)".
        if (l_s_udf_no != "")
        {
            l_s_how = l_s_how + " " + l_s_udf_no;
        }

        return l_s_how;
    }

    /// <summary>
    /// Runs one single-row select and returns the same array passed as aa_into; callers read the
    /// fetched values from it by position, in the order of the selected columns and of aa_types.
    /// </summary>
    private IPBValue[] uo_short_how_select(string[] as_sql, IPBValue[] aa_args, IPBValue[] aa_into, PBDataType[] aa_types)
    {
        // One output descriptor is created for each value to receive, all with the same flag.
        DBOutputVarInfo[] l_info = new DBOutputVarInfo[aa_into.Length];
        for (int l_i = 0; l_i < l_info.Length; l_i++)
        {
            l_info[l_i] = new DBOutputVarInfo(false);
        }
        // The SQL text pieces and key values alternate, so there is always one more piece than
        // there are keys. For example, two pieces and one action id make "... where action_id =
        // <id> ".
        DBStatement l_statement = new DBStatement(new DBStatement(as_sql, aa_args), l_info);
        // The statement runs on the current application's transaction object, whose SQLCode the
        // caller reads straight after each call to tell a found row from a missing one.
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_statement, aa_args, aa_into, aa_types, c__traveller.GetCurrentApplication().sqlca);
        return aa_into;
    }
}
