/*
 * Creates the timer task rows for one action on a request by reading timing rules from the
 * database and passing each computed deadline to uf_ins_sr_timer_tasks. It first works out which
 * function code to look up, using the function's override indicator and the gstr_dbms blank
 * convention. Next it fetches the overdue, underdue and five escalation settings for the service,
 * request, function and assignee, falling back to the blank-function row if that fails. It then
 * inserts a "T" timer unless the action format is "W", one timer per enabled escalation level, and
 * finally a "U" and "$" pair when an underdue offset exists. Every query runs on the application's
 * sqlca.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject {
    /// <summary>
    /// Returns nothing: its only output is the uf_ins_sr_timer_tasks calls, each given a timer
    /// date, a timer date-time, the request id, the action id and a one-character timer type.
    /// a_due_date supplies only its date part and a_due_time only its time part, and every offset
    /// is measured from that base. Escalation deadlines are cumulative and move forward, while the
    /// underdue deadline moves backward from the same base.
    /// </summary>
    [PBFunction("uf_act_new_timer", PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_act_new_timer(PBLong a_act_id, PBLong a_req_id, PBDateTime a_due_date, PBDateTime a_due_time, PBString a_assigned, PBString a_service, PBString a_request, PBString a_function) {
        PBLong ll_sqlcode = PBLong.DefaultValue;
        // Level 1 has both an overdue and an underdue offset from the same row; levels 2 to 5
        // carry only an overdue offset in days and hours plus an escalation indicator.
        PBInt li_over_days = PBInt.DefaultValue, li_over_hrs = PBInt.DefaultValue, li_under_days = PBInt.DefaultValue, li_under_hrs = PBInt.DefaultValue;
        PBInt li_over_days2 = PBInt.DefaultValue, li_over_hrs2 = PBInt.DefaultValue, li_over_days3 = PBInt.DefaultValue, li_over_hrs3 = PBInt.DefaultValue;
        PBInt li_over_days4 = PBInt.DefaultValue, li_over_hrs4 = PBInt.DefaultValue, li_over_days5 = PBInt.DefaultValue, li_over_hrs5 = PBInt.DefaultValue;
        PBInt li_hour = PBInt.DefaultValue, li_minute = PBInt.DefaultValue, li_second = PBInt.DefaultValue, li_under_hour = PBInt.DefaultValue;
        // l_action_due_days and l_action_due_hrs are running totals that are never reset inside
        // the loop, so each enabled level's deadline builds on the levels before it.
        PBInt li_idx = PBInt.DefaultValue, l_action_due_days = PBInt.DefaultValue, l_action_due_hrs = PBInt.DefaultValue, li_rem_hrs = PBInt.DefaultValue, li_extra_days = PBInt.DefaultValue;
        PBString ls_timer_type = PBString.DefaultValue, ls_esc = PBString.DefaultValue, ls_esc2 = PBString.DefaultValue, ls_esc3 = PBString.DefaultValue, ls_esc4 = PBString.DefaultValue, ls_esc5 = PBString.DefaultValue;
        PBString ls_action_format = PBString.DefaultValue, ls_blank_function = PBString.DefaultValue, ls_orind = PBString.DefaultValue, ls_function = PBString.DefaultValue;
        PBDate ld_start = PBDate.DefaultValue, ld_due = PBDate.DefaultValue;
        PBTime lt_start = PBTime.DefaultValue, lt_due = PBTime.DefaultValue;
        PBDateTime ldt_timer_date = PBDateTime.DefaultValue, ldt_timer_time = PBDateTime.DefaultValue;
        PBBoolean lb_override = PBBoolean.DefaultValue;
        // Holds one entry per escalation level, filled in order from index 1 (type "O") to index 5
        // (type "5"), and this fixes the order in which the escalation timers are inserted.
        PBUnboundedArray loc_est = new PBUnboundedArray(typeof(c__s_actionreq_esc));
        // The integer columns are fetched with the ULONG type and then cast to PBInt when copied
        // back.
        PBDataType l_type_int = PBDataType.ULONG;
        PBDataType l_type_string = PBDataType.String;
        IPBValue[] lv_out;
        c__s_actionreq_esc lstr_esc;
        ls_function = a_function;
        // A missing function code, whether null, empty or a single space, skips the override
        // lookup, and the generic blank-function row is used instead.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_function) | ls_function == new PBString("") | ls_function == new PBString(" "))) {
            lb_override = new PBBoolean(false);
        } else {
            // Preset to "N" so that the indicator keeps a defined value when the lookup returns
            // nothing.
            ls_orind = new PBString("N");
            // select oride_ind from sr_request_fncts where service_code = :a_service and request_code = :a_request and function_code = :a_function into :ls_orind
            lv_out = new IPBValue[] { (IPBValue)(object)ls_orind };
            // The SQL text is split around its host variables, and the service, request and
            // function values fill the gaps in that order, so the binding array must keep the same
            // order as the text.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(
            new string[] {
                "select oride_ind     from sr_request_fncts    where service_code = ",
                "    and request_code = ",
                "    and function_code = ",
                " "
            }, new IPBValue[] {
                (IPBValue)(object)a_service,
                (IPBValue)(object)a_request,
                (IPBValue)(object)ls_function
            }), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false)
            }), new IPBValue[] {
                (IPBValue)(object)a_service,
                (IPBValue)(object)a_request,
                (IPBValue)(object)ls_function
            }, lv_out, new PBDataType[] {
                l_type_string
            }, c__traveller.GetCurrentApplication().sqlca);
            ls_orind = (PBString)(object)lv_out[0];
            // A null or empty indicator counts as "N", so only an explicit "Y" turns the override
            // on.
            if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_orind) | ls_orind == new PBString(""))) {
                ls_orind = new PBString("N");
            }
            if ((bool)(ls_orind == new PBString("Y"))) {
                lb_override = new PBBoolean(true);
            }
        }
        // With the override on, settings are looked up under the caller's function code; otherwise
        // they are looked up under the blank code for this DBMS.
        if ((bool)(lb_override == new PBBoolean(true))) {
            ls_function = a_function;
        } else {
            // The blank code is a single space when gstr_dbms is "O" and an empty string
            // otherwise, matching how the blank function key is stored for each setting.
            if ((bool)(gstr_dbms == new PBString("O"))) {
                ls_function = new PBString(" ");
            } else {
                ls_function = new PBString("");
            }
        }
        // select the overdue, underdue and escalation settings from sr_actn_reqd_code for the service, request, function and assignee
        lv_out = new IPBValue[] {
            (IPBValue)(object)li_over_days,
            (IPBValue)(object)li_over_hrs,
            (IPBValue)(object)li_under_days,
            (IPBValue)(object)li_under_hrs,
            (IPBValue)(object)ls_esc,
            (IPBValue)(object)li_over_days2,
            (IPBValue)(object)li_over_hrs2,
            (IPBValue)(object)ls_esc2,
            (IPBValue)(object)li_over_days3,
            (IPBValue)(object)li_over_hrs3,
            (IPBValue)(object)ls_esc3,
            (IPBValue)(object)li_over_days4,
            (IPBValue)(object)li_over_hrs4,
            (IPBValue)(object)ls_esc4,
            (IPBValue)(object)li_over_days5,
            (IPBValue)(object)li_over_hrs5,
            (IPBValue)(object)ls_esc5
        };
        // The 17 output slots, the 17 columns in the select list and the 17 entries of the type
        // array are matched by position, so any column added or moved must change all three
        // together.
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(
        new string[] {
                "select if_over_days,if_over_hrs,if_under_days,if_under_hrs,escalation_ind,esc2_over_days,   esc2_over_hrs,esc2_esc_ind,esc3_over_days,esc3_over_hrs,esc3_esc_ind,esc4_over_days,   esc4_over_hrs,esc4_esc_ind,esc5_over_days,esc5_over_hrs,esc5_esc_ind     from sr_actn_reqd_code    where service_code = ",
                "    and request_code = ",
                "    and function_code = ",
                "    and assign_code = ",
                " "
        }, new IPBValue[] {
                (IPBValue)(object)a_service,
                (IPBValue)(object)a_request,
                (IPBValue)(object)ls_function,
                (IPBValue)(object)a_assigned
        }), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)
        }), new IPBValue[] {
                (IPBValue)(object)a_service,
                (IPBValue)(object)a_request,
                (IPBValue)(object)ls_function,
                (IPBValue)(object)a_assigned
        }, lv_out, new PBDataType[] {
                l_type_int,
                l_type_int,
                l_type_int,
                l_type_int,
                l_type_string,
                l_type_int,
                l_type_int,
                l_type_string,
                l_type_int,
                l_type_int,
                l_type_string,
                l_type_int,
                l_type_int,
                l_type_string,
                l_type_int,
                l_type_int,
                l_type_string
        }, c__traveller.GetCurrentApplication().sqlca);
        // Results come back through lv_out rather than through the local variables, so each slot
        // must be copied back by index before the locals can be used.
        li_over_days = (PBInt)(object)lv_out[0];
        li_over_hrs = (PBInt)(object)lv_out[1];
        li_under_days = (PBInt)(object)lv_out[2];
        li_under_hrs = (PBInt)(object)lv_out[3];
        ls_esc = (PBString)(object)lv_out[4];
        li_over_days2 = (PBInt)(object)lv_out[5];
        li_over_hrs2 = (PBInt)(object)lv_out[6];
        ls_esc2 = (PBString)(object)lv_out[7];
        li_over_days3 = (PBInt)(object)lv_out[8];
        li_over_hrs3 = (PBInt)(object)lv_out[9];
        ls_esc3 = (PBString)(object)lv_out[10];
        li_over_days4 = (PBInt)(object)lv_out[11];
        li_over_hrs4 = (PBInt)(object)lv_out[12];
        ls_esc4 = (PBString)(object)lv_out[13];
        li_over_days5 = (PBInt)(object)lv_out[14];
        li_over_hrs5 = (PBInt)(object)lv_out[15];
        ls_esc5 = (PBString)(object)lv_out[16];
        ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Any non-zero SQLCode, including no row found, triggers a retry against the row keyed by
        // the blank function code, a single space when gstr_dbms is "O" and empty otherwise.
        if ((bool)(ll_sqlcode != (PBLong)new PBInt(0))) {
            if ((bool)(gstr_dbms == new PBString("O"))) {
                ls_blank_function = new PBString(" ");
            } else {
                ls_blank_function = new PBString("");
            }
            // retry the same select with the blank function code
            lv_out = new IPBValue[] {
                (IPBValue)(object)li_over_days,
                (IPBValue)(object)li_over_hrs,
                (IPBValue)(object)li_under_days,
                (IPBValue)(object)li_under_hrs,
                (IPBValue)(object)ls_esc,
                (IPBValue)(object)li_over_days2,
                (IPBValue)(object)li_over_hrs2,
                (IPBValue)(object)ls_esc2,
                (IPBValue)(object)li_over_days3,
                (IPBValue)(object)li_over_hrs3,
                (IPBValue)(object)ls_esc3,
                (IPBValue)(object)li_over_days4,
                (IPBValue)(object)li_over_hrs4,
                (IPBValue)(object)ls_esc4,
                (IPBValue)(object)li_over_days5,
                (IPBValue)(object)li_over_hrs5,
                (IPBValue)(object)ls_esc5
            };
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(
            new string[] {
                "select if_over_days,if_over_hrs,if_under_days,if_under_hrs,escalation_ind,esc2_over_days,   esc2_over_hrs,esc2_esc_ind,esc3_over_days,esc3_over_hrs,esc3_esc_ind,esc4_over_days,   esc4_over_hrs,esc4_esc_ind,esc5_over_days,esc5_over_hrs,esc5_esc_ind     from sr_actn_reqd_code    where service_code = ",
                "    and request_code = ",
                "    and function_code = ",
                "    and assign_code = ",
                " "
            }, new IPBValue[] {
                (IPBValue)(object)a_service,
                (IPBValue)(object)a_request,
                (IPBValue)(object)ls_blank_function,
                (IPBValue)(object)a_assigned
            }), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)
            }), new IPBValue[] {
                (IPBValue)(object)a_service,
                (IPBValue)(object)a_request,
                (IPBValue)(object)ls_blank_function,
                (IPBValue)(object)a_assigned
            }, lv_out, new PBDataType[] {
                l_type_int,
                l_type_int,
                l_type_int,
                l_type_int,
                l_type_string,
                l_type_int,
                l_type_int,
                l_type_string,
                l_type_int,
                l_type_int,
                l_type_string,
                l_type_int,
                l_type_int,
                l_type_string,
                l_type_int,
                l_type_int,
                l_type_string
            }, c__traveller.GetCurrentApplication().sqlca);
            li_over_days = (PBInt)(object)lv_out[0];
            li_over_hrs = (PBInt)(object)lv_out[1];
            li_under_days = (PBInt)(object)lv_out[2];
            li_under_hrs = (PBInt)(object)lv_out[3];
            ls_esc = (PBString)(object)lv_out[4];
            li_over_days2 = (PBInt)(object)lv_out[5];
            li_over_hrs2 = (PBInt)(object)lv_out[6];
            ls_esc2 = (PBString)(object)lv_out[7];
            li_over_days3 = (PBInt)(object)lv_out[8];
            li_over_hrs3 = (PBInt)(object)lv_out[9];
            ls_esc3 = (PBString)(object)lv_out[10];
            li_over_days4 = (PBInt)(object)lv_out[11];
            li_over_hrs4 = (PBInt)(object)lv_out[12];
            ls_esc4 = (PBString)(object)lv_out[13];
            li_over_days5 = (PBInt)(object)lv_out[14];
            li_over_hrs5 = (PBInt)(object)lv_out[15];
            ls_esc5 = (PBString)(object)lv_out[16];
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // This message shows ls_function, the code from the first lookup, not the blank code
            // just tried. Execution carries on after the box, and the null defaults further down
            // set any unset counts to 0 and unset indicators to "N".
            if ((bool)(ll_sqlcode != (PBLong)new PBInt(0))) {
                Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("System Setup Problem!"), gstr_t_actn + new PBString(" required missing for ") + a_service + new PBString("/") + a_request + new PBString("/") + ls_function + new PBString("/") + a_assigned + new PBString(" Call your system administrator!"), new PBIconValue(PBIcon.StopSign));
            }
        }
        // select action_format from sr_assigned_to where action_id = :a_act_id into :ls_action_format
        lv_out = new IPBValue[] { (IPBValue)(object)ls_action_format };
        // The action format is read from sr_assigned_to using only the action id.
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(
        new string[] {
                "select action_format     from sr_assigned_to    where action_id = ",
                " "
        }, new IPBValue[] {
                (IPBValue)(object)a_act_id
        }), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false)
        }), new IPBValue[] {
                (IPBValue)(object)a_act_id
        }, lv_out, new PBDataType[] {
                l_type_string
        }, c__traveller.GetCurrentApplication().sqlca);
        ls_action_format = (PBString)(object)lv_out[0];
        // Unless the format is "W", a plain "T" timer is inserted at the exact due date and time
        // before any escalation timers.
        if (!(bool)(ls_action_format == new PBString("W"))) {
            ls_timer_type = new PBString("T");
            uf_ins_sr_timer_tasks(a_due_date, a_due_time, a_req_id, a_act_id, ls_timer_type);
        }
        // Null offsets become 0 and a null or empty indicator becomes "N", so the loop below can
        // add and compare without special cases. The same defaulting is repeated for levels 2 to
        // 5.
        if ((bool)PBSystemFunctions.IsNull((PBAny)li_over_days)) {
            li_over_days = new PBInt(0);
        }
        if ((bool)PBSystemFunctions.IsNull((PBAny)li_over_hrs)) {
            li_over_hrs = new PBInt(0);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_esc) | ls_esc == new PBString(""))) {
            ls_esc = new PBString("N");
        }
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(1)]).over_days = li_over_days;
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(1)]).over_hrs = li_over_hrs;
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(1)]).esc_ind = ls_esc;
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(1)]).esc_type = new PBString("O");
        // Level 2 is prepared like level 1 but is stored at index 2 with type "2"; levels 3 to 5
        // follow the same pattern.
        if ((bool)PBSystemFunctions.IsNull((PBAny)li_over_days2)) {
            li_over_days2 = new PBInt(0);
        }
        if ((bool)PBSystemFunctions.IsNull((PBAny)li_over_hrs2)) {
            li_over_hrs2 = new PBInt(0);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_esc2) | ls_esc2 == new PBString(""))) {
            ls_esc2 = new PBString("N");
        }
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(2)]).over_days = li_over_days2;
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(2)]).over_hrs = li_over_hrs2;
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(2)]).esc_ind = ls_esc2;
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(2)]).esc_type = new PBString("2");
        if ((bool)PBSystemFunctions.IsNull((PBAny)li_over_days3)) {
            li_over_days3 = new PBInt(0);
        }
        if ((bool)PBSystemFunctions.IsNull((PBAny)li_over_hrs3)) {
            li_over_hrs3 = new PBInt(0);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_esc3) | ls_esc3 == new PBString(""))) {
            ls_esc3 = new PBString("N");
        }
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(3)]).over_days = li_over_days3;
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(3)]).over_hrs = li_over_hrs3;
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(3)]).esc_ind = ls_esc3;
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(3)]).esc_type = new PBString("3");
        if ((bool)PBSystemFunctions.IsNull((PBAny)li_over_days4)) {
            li_over_days4 = new PBInt(0);
        }
        if ((bool)PBSystemFunctions.IsNull((PBAny)li_over_hrs4)) {
            li_over_hrs4 = new PBInt(0);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_esc4) | ls_esc4 == new PBString(""))) {
            ls_esc4 = new PBString("N");
        }
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(4)]).over_days = li_over_days4;
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(4)]).over_hrs = li_over_hrs4;
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(4)]).esc_ind = ls_esc4;
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(4)]).esc_type = new PBString("4");
        if ((bool)PBSystemFunctions.IsNull((PBAny)li_over_days5)) {
            li_over_days5 = new PBInt(0);
        }
        if ((bool)PBSystemFunctions.IsNull((PBAny)li_over_hrs5)) {
            li_over_hrs5 = new PBInt(0);
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_esc5) | ls_esc5 == new PBString(""))) {
            ls_esc5 = new PBString("N");
        }
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(5)]).over_days = li_over_days5;
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(5)]).over_hrs = li_over_hrs5;
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(5)]).esc_ind = ls_esc5;
        ((c__s_actionreq_esc)(object)((PBArray)loc_est)[loc_est.Extend(5)]).esc_type = new PBString("5");
        // The loop visits the five levels in index order and inserts at most one timer per level.
        for (li_idx = new PBInt(1); (bool)(li_idx <= (PBInt)PBSystemFunctions.UpperBound((PBAny)loc_est)); li_idx += (PBInt)(short)1) {
            lstr_esc = (c__s_actionreq_esc)(object)((PBArray)loc_est)[(PBLong)li_idx];
            // A level marked "N" is skipped entirely, and its offsets are not added to the running
            // totals, so the next enabled level counts only from the enabled levels before it.
            if ((bool)(lstr_esc.esc_ind == new PBString("N"))) {
                continue;
            }
            // The offsets add up: if level 1 adds 1 day and level 2 adds 2 days, the level 2 timer
            // falls 3 days after the due date.
            l_action_due_days += lstr_esc.over_days;
            l_action_due_hrs += lstr_esc.over_hrs;
            // Running hours above 24 are folded into days. For example, 30 hours gives Int(30 /
            // 24) = 1 extra day and 30 - 24 = 6 remaining hours. Exactly 24 hours is not folded
            // here; the hour carry below handles it instead.
            if ((bool)((PBLong)l_action_due_hrs > (PBLong)new PBInt(24))) {
                li_extra_days = PBSystemFunctions.Int((PBDouble)l_action_due_hrs / (PBDouble)new PBInt(24));
                li_rem_hrs = (PBInt)((PBLong)l_action_due_hrs - (PBLong)li_extra_days * (PBLong)new PBInt(24));
                // If the remainder comes out negative, one day is taken back and the remainder is
                // worked out again, which puts it back into the 0 to 23 range.
                if ((bool)((PBLong)li_rem_hrs < (PBLong)new PBInt(0))) {
                    li_extra_days--;
                    li_rem_hrs = (PBInt)((PBLong)l_action_due_hrs - (PBLong)li_extra_days * (PBLong)new PBInt(24));
                }
                l_action_due_days += li_extra_days;
                l_action_due_hrs = li_rem_hrs;
            }
            // Each level starts again from the caller's due time, and only the running hour offset
            // is added to it.
            lt_start = PBSystemFunctions.Time((PBAny)a_due_time);
            // With no hour offset the due time is used as it is, and no day carry can happen.
            if ((bool)(l_action_due_hrs == new PBInt(0))) {
                lt_due = lt_start;
            } else {
                li_hour = PBSystemFunctions.Hour(lt_start);
                li_minute = PBSystemFunctions.Minute(lt_start);
                li_second = PBSystemFunctions.Second(lt_start);
                li_hour += l_action_due_hrs;
                // A single carry is enough because the start hour is at most 23 and the folded
                // offset is at most 24. For example, 20:15:00 plus 6 hours gives hour 26, so one
                // day is added and the hour becomes 2.
                if ((bool)((PBLong)li_hour > (PBLong)new PBInt(23))) {
                    l_action_due_days++;
                    // The carried day is taken off the running hours, so the running offset stays
                    // the same and later levels add their hours onto it.
                    l_action_due_hrs = (PBInt)((PBLong)l_action_due_hrs - (PBLong)new PBInt(24));
                    li_hour = (PBInt)((PBLong)li_hour - (PBLong)new PBInt(24));
                }
                lt_due = PBSystemFunctions.Time(li_hour, li_minute, li_second);
            }
            // The date comes from a_due_date plus the running day total, which already includes
            // any days carried from the hours above.
            ld_start = PBSystemFunctions.Date((PBAny)a_due_date);
            if ((bool)(l_action_due_days == new PBInt(0))) {
                ld_due = ld_start;
            } else {
                ld_due = PBSystemFunctions.RelativeDate(ld_start, l_action_due_days);
            }
            // The timer date is the due date at midnight, while the timer time joins the same date
            // with the computed time of day.
            ldt_timer_date = PBSystemFunctions.DateTime((PBAny)ld_due);
            ldt_timer_time = PBSystemFunctions.DateTime(ld_due, lt_due);
            // The timer type is the level's esc_type: "O" for the first level and "2" to "5" for
            // the others.
            ls_timer_type = lstr_esc.esc_type;
            uf_ins_sr_timer_tasks(ldt_timer_date, ldt_timer_time, a_req_id, a_act_id, ls_timer_type);
        }
        // Underdue timers are made only when at least one underdue value is set and not zero; if
        // both are null or 0, no "U" or "$" row is inserted.
        if (!(bool)((PBSystemFunctions.IsNull((PBAny)li_under_days) | li_under_days == new PBInt(0)) & (PBSystemFunctions.IsNull((PBAny)li_under_hrs) | li_under_hrs == new PBInt(0)))) {
            ld_start = PBSystemFunctions.Date((PBAny)a_due_date);
            // The underdue day offset is subtracted from a_due_date, so the timer falls before the
            // due date, unlike the escalation timers.
            if ((bool)(PBSystemFunctions.IsNull((PBAny)li_under_days) | li_under_days == new PBInt(0))) {
                ld_due = ld_start;
            } else {
                ld_due = PBSystemFunctions.RelativeDate(ld_start, -li_under_days);
            }
            lt_start = PBSystemFunctions.Time((PBAny)a_due_time);
            if ((bool)(PBSystemFunctions.IsNull((PBAny)li_under_hrs) | li_under_hrs == new PBInt(0))) {
                lt_due = lt_start;
            } else {
                li_hour = PBSystemFunctions.Hour(lt_start);
                li_minute = PBSystemFunctions.Minute(lt_start);
                li_second = PBSystemFunctions.Second(lt_start);
                // The underdue hours are taken off the due hour. A negative result wraps into the
                // day before, so 01:30:00 minus 3 hours gives -2, which becomes 22:30:00 one day
                // earlier.
                li_under_hour = (PBInt)((PBLong)li_hour - (PBLong)li_under_hrs);
                if ((bool)((PBLong)li_under_hour < (PBLong)new PBInt(0))) {
                    li_under_hour = (PBInt)((PBLong)li_under_hour + (PBLong)new PBInt(24));
                    ld_due = PBSystemFunctions.RelativeDate(ld_due, new PBInt(-1));
                }
                // The new time is built from an "hour:minute:second" string made from the adjusted
                // hour and the original minute and second.
                lt_due = PBSystemFunctions.Time(PBSystemFunctions.String((PBAny)li_under_hour) + new PBString(":") + PBSystemFunctions.String((PBAny)li_minute) + new PBString(":") + PBSystemFunctions.String((PBAny)li_second));
            }
            // These two values follow the same date and date-time split used for the escalation
            // timers.
            ldt_timer_date = PBSystemFunctions.DateTime((PBAny)ld_due);
            ldt_timer_time = PBSystemFunctions.DateTime(ld_due, lt_due);
            // The "U" timer is inserted at the underdue deadline, and the "$" timer is then
            // inserted immediately after it.
            ls_timer_type = new PBString("U");
            uf_ins_sr_timer_tasks(ldt_timer_date, ldt_timer_time, a_req_id, a_act_id, ls_timer_type);
            // The "$" timer is set 2 seconds after the "U" time, keeps the date part of the "U"
            // date-time, and is given the same timer date.
            lt_due = PBSystemFunctions.RelativeTime(PBSystemFunctions.Time((PBAny)ldt_timer_time), (PBLong)new PBInt(2));
            ldt_timer_time = PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny)ldt_timer_time), lt_due);
            uf_ins_sr_timer_tasks(ldt_timer_date, ldt_timer_time, a_req_id, a_act_id, new PBString("$"));
        }
    }
}
