/*
 * Creates one service request record from instance fields set beforehand. It works out the
 * notification flags, priority, location, service area, provider, booking and due dates and the
 * responsible officer. It then inserts rows into sr_requests and sr_req_ufields inside one
 * transaction that it commits or rolls back itself. Settings come from sr_request_fncts for the
 * service, request and function codes, and fall back to sr_request_types when customer email ends
 * up off. The method returns nothing and reports its outcome through error_status, errormessage
 * and ib_db_save. After a commit it may mail officers, run the request profile and generate input
 * notifications, then copies the send results into instance fields.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__oblelix : PBNonVisualObject {
    [PBFunction("of_save_request", PBModifier.Private, PBFunctionType.Other)]
    private void of_save_request(PBLong a_req_id) {
        PBLong la_loc_id = PBLong.DefaultValue;
        PBLong la_req_id = PBLong.DefaultValue;
        PBLong ll_serv_area = PBLong.DefaultValue;
        PBLong ll_taken_hrs = PBLong.DefaultValue;
        PBLong ll_over_hrs = PBLong.DefaultValue;
        PBLong ll_under_hrs = PBLong.DefaultValue;
        PBLong ll_act_id = PBLong.DefaultValue;
        PBLong ll_position = PBLong.DefaultValue;
        PBLong ll_pos_cnt = PBLong.DefaultValue;
        // Holds the profile position numbers whose rows have on_input = 'Y'. It grows one slot at
        // a time, with ll_pos_cnt as its 1-based index.
        PBUnboundedLongArray ll_resp_pos = new PBUnboundedLongArray();
        PBInt li_cnt_ord = PBInt.DefaultValue;
        PBInt li_rows = PBInt.DefaultValue;
        PBString ls_messages = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_area = PBString.DefaultValue;
        PBString ls_subarea = PBString.DefaultValue;
        PBString ls_priority_code = PBString.DefaultValue;
        PBString ls_provider = PBString.DefaultValue;
        PBString ls_need_provider = PBString.DefaultValue;
        PBString ls_resp_officer = PBString.DefaultValue;
        PBString ls_mail_noti = PBString.DefaultValue;
        PBString ls_request_common = PBString.DefaultValue;
        PBString ls_street_code = PBString.DefaultValue;
        PBString ls_description = PBString.DefaultValue;
        PBString ls_door_no = PBString.DefaultValue;
        PBString ls_notify_cust_ind = PBString.DefaultValue;
        PBString ls_status = PBString.DefaultValue;
        PBString ls_type_code = PBString.DefaultValue;
        PBString ls_locality_code = PBString.DefaultValue;
        PBString ls_valid_ind = PBString.DefaultValue;
        PBString ls_serv_div = PBString.DefaultValue;
        PBString ls_serv_dep = PBString.DefaultValue;
        PBString ls_notify_officer = PBString.DefaultValue;
        PBString ls_count_only = PBString.DefaultValue;
        PBString ls_yes = PBString.DefaultValue;
        PBString ls_no = PBString.DefaultValue;
        PBString ls_received_via = PBString.DefaultValue;
        PBString ls_profile_ind = PBString.DefaultValue;
        PBString ls_notify_email_ind = PBString.DefaultValue;
        PBString ls_ref = PBString.DefaultValue;
        PBString ls_request_status = PBString.DefaultValue;
        PBString ls_entity = PBString.DefaultValue;
        PBString ls_oi_email_ind = PBString.DefaultValue;
        PBString ls_oi_sms_ind = PBString.DefaultValue;
        PBString ls_notify_off_ind = PBString.DefaultValue;
        PBString ls_oi_notify_type = PBString.DefaultValue;
        PBString ls_oc_email_ind = PBString.DefaultValue;
        PBString ls_oc_sms_ind = PBString.DefaultValue;
        PBDateTime ldt_now = PBDateTime.DefaultValue;
        PBDateTime ldt_request_date = PBDateTime.DefaultValue;
        PBDateTime ldt_notify_time = PBDateTime.DefaultValue;
        PBDateTime ldt_complete_date = PBDateTime.DefaultValue;
        PBDateTime ldt_request_time = PBDateTime.DefaultValue;
        PBDateTime ldt_complete_time = PBDateTime.DefaultValue;
        PBDateTime ldt_date_notified = PBDateTime.DefaultValue;
        PBDate ld_booked_date = PBDate.DefaultValue;
        PBTime lt_booked_time = PBTime.DefaultValue;
        PBBoolean lb_officer_insurance = PBBoolean.DefaultValue;
        PBBoolean lb_workorder = PBBoolean.DefaultValue;
        PBBoolean lb_due_date = PBBoolean.DefaultValue;
        // Local variable that starts null, so a new request processor is created further down on
        // each call that reaches the profile step.
        c__u_rs_nvo_req_process nvo_requests = null;
        // These structures come from the session factory. The area and booking structures are
        // later replaced by clones of function results, while the action, mail and notify
        // structures are filled field by field.
        c__st_rs_book_dt l_st_book_dt = ((c__st_rs_book_dt)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_book_dt)));
        c__st_rs_area_prov l_st_rs_area_prov = ((c__st_rs_area_prov)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_area_prov)));
        c__st_rs_action l_st_rs_action = ((c__st_rs_action)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_action)));
        c__st_rs_gen_notify_ret l_st_rs_gen_notify_ret = ((c__st_rs_gen_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_gen_notify_ret)));
        c__st_rs_req_mail l_st_rs_req_mail = ((c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail)));
        c__st_rs_notify_ret l_st_rs_notify_ret = ((c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret)));
        // Each of the four cursors is declared only in the branch that uses it and is closed after
        // its fetch loop.
        DBCursor l_c_prof = null;
        DBCursor l_c_prof_pos = null;
        DBCursor l_c_prof_def = null;
        DBCursor l_c_prof_def_pos = null;
        // Shared output buffer for every embedded select and fetch. Variables go in, PBSQL fills
        // the array, and the results are copied back by index, so the array order must match the
        // column order of the statement.
        IPBValue[] lv_values = null;

        /*****************************************************/
        /* Description: Add the new request to the database  */
        /*              and check the standard profile as    */
        /*              well as handle notification          */
        /*****************************************************/
        la_req_id = a_req_id;
        ls_request_common = new PBString("");
        // When the function code is null, empty or a single space, no function-level settings are
        // read. Both customer flags start at N, which makes the request-type settings load further
        // down.
        if ((bool)(PBSystemFunctions.IsNull(istr_function) || istr_function == new PBString("") || istr_function == new PBString(" ")))
        {
            ls_notify_cust_ind = new PBString("N");
            ls_notify_email_ind = new PBString("N");
        }
        else
        {
            // The seven columns map one-to-one onto the array. For example, the seventh column,
            // oride_ind, lands in ls_notify_cust_ind.
            lv_values = new IPBValue[] { ls_count_only, ls_profile_ind, ls_resp_officer, ls_mail_noti, ls_priority_code, ls_notify_officer, ls_notify_cust_ind };
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select count_only,profile_ind,responsible_code,mail_notify,priority_code,notify_officer,oride_ind    
   from sr_request_fncts   
   where service_code = ", @"   and request_code = ", @"   and function_code = ", @" " }, istr_service, istr_request, istr_function), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)), new IPBValue[] { istr_service, istr_request, istr_function }, lv_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_count_only = (PBString)lv_values[0];
            ls_profile_ind = (PBString)lv_values[1];
            ls_resp_officer = (PBString)lv_values[2];
            ls_mail_noti = (PBString)lv_values[3];
            ls_priority_code = (PBString)lv_values[4];
            ls_notify_officer = (PBString)lv_values[5];
            ls_notify_cust_ind = (PBString)lv_values[6];
            // After a successful read, a missing override counts as N and the email flag simply
            // mirrors it. Any non-zero SQLCode forces the email flag to N, so the sr_request_types
            // values are used instead.
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
            {
                if ((bool)(PBSystemFunctions.IsNull(ls_notify_cust_ind) || ls_notify_cust_ind == new PBString("")))
                {
                    ls_notify_cust_ind = new PBString("N");
                }
                if (ls_notify_cust_ind == new PBString("Y"))
                {
                    ls_notify_email_ind = new PBString("Y");
                }
                else
                {
                    ls_notify_email_ind = new PBString("N");
                }
            }
            else
            {
                ls_notify_email_ind = new PBString("N");
            }
        }
        // The officer-notification flags start empty. They only get values on the
        // customer-notification path or from the istr_notify_cust switch below.
        ls_oi_email_ind = new PBString("");
        ls_oi_sms_ind = new PBString("");
        ls_notify_off_ind = new PBString("");
        // istr_notify_cust = N turns officer notification off outright. Otherwise
        // ls_notify_off_ind is derived from whether an email or SMS route ends up enabled.
        if (istr_notify_cust == new PBString("N"))
        {
            ls_notify_off_ind = new PBString("N");
        }
        else
        {
            // With the function override on, every lookup uses this exact function code. Otherwise
            // the same checks run against the rows stored with an empty function_code.
            if (ls_notify_cust_ind == new PBString("Y"))
            {
                lv_values = new IPBValue[] { ls_oi_email_ind, ls_oi_sms_ind, ls_oc_email_ind, ls_oc_sms_ind };
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select oi_email_ind,oi_sms_ind,oc_email_ind,oc_sms_ind    
   from sr_notify_cust   
   where service_code = ", @"   and request_code = ", @"   and function_code = ", @" " }, istr_service, istr_request, istr_function), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)), new IPBValue[] { istr_service, istr_request, istr_function }, lv_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                ls_oi_email_ind = (PBString)lv_values[0];
                ls_oi_sms_ind = (PBString)lv_values[1];
                ls_oc_email_ind = (PBString)lv_values[2];
                ls_oc_sms_ind = (PBString)lv_values[3];
                // Null and empty flags become N so that the all-N test below sees only definite
                // values.
                if ((bool)(PBSystemFunctions.IsNull(ls_oi_email_ind) || ls_oi_email_ind == new PBString("")))
                {
                    ls_oi_email_ind = new PBString("N");
                }
                if ((bool)(PBSystemFunctions.IsNull(ls_oi_sms_ind) || ls_oi_sms_ind == new PBString("")))
                {
                    ls_oi_sms_ind = new PBString("N");
                }
                if ((bool)(PBSystemFunctions.IsNull(ls_oc_email_ind) || ls_oc_email_ind == new PBString("")))
                {
                    ls_oc_email_ind = new PBString("N");
                }
                if ((bool)(PBSystemFunctions.IsNull(ls_oc_sms_ind) || ls_oc_sms_ind == new PBString("")))
                {
                    ls_oc_sms_ind = new PBString("N");
                }
                // The profile is consulted only when all four sr_notify_cust flags are N. A single
                // Y, for example oc_sms_ind = Y alone, sets ls_oi_email_ind to Y without reading
                // the profile.
                if ((bool)(ls_oi_email_ind == new PBString("N") && ls_oi_sms_ind == new PBString("N") && ls_oc_email_ind == new PBString("N") && ls_oc_sms_ind == new PBString("N")))
                {
                    ls_oi_email_ind = new PBString("N");
                    l_c_prof = new DBCursor("__DBVARPrefix_c1", new string[] { @"select cust_email_ind,cust_sms_ind from sr_req_profile   
   where service_code = ", @"   and request_code = ", @"   and function_code = ", @" " }, new IPBValue[] { istr_service, istr_request, istr_function }, c__traveller.GetCurrentApplication().sqlca);
                    if (l_c_prof == null)
                    {
                        l_c_prof = new DBCursor("__DBVARPrefix_c1", new string[] { @"select cust_email_ind,cust_sms_ind from sr_req_profile   
   where service_code = ", @"   and request_code = ", @"   and function_code = ", @" " }, new IPBValue[] { istr_service, istr_request, istr_function }, c__traveller.GetCurrentApplication().sqlca);
                    }
                    PBSQL.Open(PBSession.CurrentSession.rtthis, l_c_prof);
                    // Fetches until SQLCode stops being 0. The first row with either customer flag
                    // Y sets ls_oi_email_ind to Y and leaves the loop early.
                    do
                    {
                        lv_values = new IPBValue[] { ls_oi_email_ind, ls_oi_sms_ind };
                        PBSQL.Fetch(PBSession.CurrentSession.rtthis, l_c_prof, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String }, lv_values);
                        ls_oi_email_ind = (PBString)lv_values[0];
                        ls_oi_sms_ind = (PBString)lv_values[1];
                        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
                        {
                            if ((bool)(ls_oi_email_ind == new PBString("Y") || ls_oi_sms_ind == new PBString("Y")))
                            {
                                ls_oi_email_ind = new PBString("Y");
                                break;
                            }
                        }
                    } while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
                    // The close runs on both exits: after the break and when the rows run out.
                    PBSQL.Close(PBSession.CurrentSession.rtthis, l_c_prof);
                }
                else
                {
                    ls_oi_email_ind = new PBString("Y");
                }
                // If email is still N, a second pass checks the notify type set for each profile
                // position flagged on_input = 'Y'.
                if (ls_oi_email_ind == new PBString("N"))
                {
                    l_c_prof_pos = new DBCursor("__DBVARPrefix_c2", new string[] { @"select position_no from sr_req_profile   
   where service_code = ", @"   and request_code = ", @"   and function_code = ", @"   and on_input = 'Y' " }, new IPBValue[] { istr_service, istr_request, istr_function }, c__traveller.GetCurrentApplication().sqlca);
                    if (l_c_prof_pos == null)
                    {
                        l_c_prof_pos = new DBCursor("__DBVARPrefix_c2", new string[] { @"select position_no from sr_req_profile   
   where service_code = ", @"   and request_code = ", @"   and function_code = ", @"   and on_input = 'Y' " }, new IPBValue[] { istr_service, istr_request, istr_function }, c__traveller.GetCurrentApplication().sqlca);
                    }
                    PBSQL.Open(PBSession.CurrentSession.rtthis, l_c_prof_pos);
                    do
                    {
                        lv_values = new IPBValue[] { ll_position };
                        PBSQL.Fetch(PBSession.CurrentSession.rtthis, l_c_prof_pos, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, lv_values);
                        ll_position = (PBLong)lv_values[0];
                        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
                        {
                            // ll_pos_cnt starts at its default of 0, so positions are stored at
                            // indexes 1, 2, 3 and so on. Extend grows the unbounded array to that
                            // index before the assignment.
                            ll_pos_cnt++;
                            ((PBArray)ll_resp_pos)[ll_resp_pos.Extend((int)ll_pos_cnt)] = ll_position;
                        }
                    } while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
                    PBSQL.Close(PBSession.CurrentSession.rtthis, l_c_prof_pos);
                    // Looks up oi_notify_type for each collected position in order, reusing
                    // ll_pos_cnt as the loop counter. The loop stops at the first type in the
                    // accepted set of six codes.
                    if (PBSystemFunctions.UpperBound(ll_resp_pos) > new PBInt(0))
                    {
                        for (ll_pos_cnt = new PBLong(1); (bool)(ll_pos_cnt <= PBSystemFunctions.UpperBound(ll_resp_pos)); ll_pos_cnt++)
                        {
                            ll_position = (PBLong)((PBArray)ll_resp_pos)[ll_pos_cnt];
                            lv_values = new IPBValue[] { ls_oi_notify_type };
                            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select oi_notify_type    
   from sr_cust_notify   
   where service_code = ", @"   and request_code = ", @"   and function_code = ", @"   and position_no = ", @" " }, istr_service, istr_request, istr_function, ll_position), new DBOutputVarInfo(false)), new IPBValue[] { istr_service, istr_request, istr_function, ll_position }, lv_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                            ls_oi_notify_type = (PBString)lv_values[0];
                            if ((bool)(ls_oi_notify_type == new PBString("E") || ls_oi_notify_type == new PBString("S") || ls_oi_notify_type == new PBString("B") || ls_oi_notify_type == new PBString("T") || ls_oi_notify_type == new PBString("L") || ls_oi_notify_type == new PBString("P")))
                            {
                                break;
                            }
                        }
                    }
                    // This test reads the value the loop left behind: the matching type if it
                    // broke out early, otherwise the result of the last lookup. With no positions
                    // collected, the variable keeps its default and the test fails.
                    if ((bool)(ls_oi_notify_type == new PBString("E") || ls_oi_notify_type == new PBString("S") || ls_oi_notify_type == new PBString("B") || ls_oi_notify_type == new PBString("T") || ls_oi_notify_type == new PBString("L") || ls_oi_notify_type == new PBString("P")))
                    {
                        ls_oi_email_ind = new PBString("Y");
                    }
                }
            }
            else
            {
                // Repeats the function-level sequence against the rows with an empty
                // function_code: the four sr_notify_cust flags first, then the profile email and
                // SMS flags, then the per-position notify types.
                lv_values = new IPBValue[] { ls_oi_email_ind, ls_oi_sms_ind, ls_oc_email_ind, ls_oc_sms_ind };
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select oi_email_ind,oi_sms_ind,oc_email_ind,oc_sms_ind    
   from sr_notify_cust   
   where service_code = ", @"   and request_code = ", @"   and function_code = '' " }, istr_service, istr_request), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)), new IPBValue[] { istr_service, istr_request }, lv_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                ls_oi_email_ind = (PBString)lv_values[0];
                ls_oi_sms_ind = (PBString)lv_values[1];
                ls_oc_email_ind = (PBString)lv_values[2];
                ls_oc_sms_ind = (PBString)lv_values[3];
                // Nulls and empty strings become N here as well, so the all-N test behaves the
                // same as in the function-level branch.
                if ((bool)(PBSystemFunctions.IsNull(ls_oi_email_ind) || ls_oi_email_ind == new PBString("")))
                {
                    ls_oi_email_ind = new PBString("N");
                }
                if ((bool)(PBSystemFunctions.IsNull(ls_oi_sms_ind) || ls_oi_sms_ind == new PBString("")))
                {
                    ls_oi_sms_ind = new PBString("N");
                }
                if ((bool)(PBSystemFunctions.IsNull(ls_oc_email_ind) || ls_oc_email_ind == new PBString("")))
                {
                    ls_oc_email_ind = new PBString("N");
                }
                if ((bool)(PBSystemFunctions.IsNull(ls_oc_sms_ind) || ls_oc_sms_ind == new PBString("")))
                {
                    ls_oc_sms_ind = new PBString("N");
                }
                // Any Y among the four flags enables email directly. Only an all-N result falls
                // through to the profile cursor.
                if ((bool)(ls_oi_email_ind == new PBString("N") && ls_oi_sms_ind == new PBString("N") && ls_oc_email_ind == new PBString("N") && ls_oc_sms_ind == new PBString("N")))
                {
                    ls_oi_email_ind = new PBString("N");
                    l_c_prof_def = new DBCursor("__DBVARPrefix_c3", new string[] { @"select cust_email_ind,cust_sms_ind from sr_req_profile   
   where service_code = ", @"   and request_code = ", @"   and function_code = '' " }, new IPBValue[] { istr_service, istr_request }, c__traveller.GetCurrentApplication().sqlca);
                    if (l_c_prof_def == null)
                    {
                        l_c_prof_def = new DBCursor("__DBVARPrefix_c3", new string[] { @"select cust_email_ind,cust_sms_ind from sr_req_profile   
   where service_code = ", @"   and request_code = ", @"   and function_code = '' " }, new IPBValue[] { istr_service, istr_request }, c__traveller.GetCurrentApplication().sqlca);
                    }
                    PBSQL.Open(PBSession.CurrentSession.rtthis, l_c_prof_def);
                    do
                    {
                        lv_values = new IPBValue[] { ls_oi_email_ind, ls_oi_sms_ind };
                        PBSQL.Fetch(PBSession.CurrentSession.rtthis, l_c_prof_def, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String }, lv_values);
                        ls_oi_email_ind = (PBString)lv_values[0];
                        ls_oi_sms_ind = (PBString)lv_values[1];
                        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
                        {
                            // The first profile row with either flag Y ends the scan with
                            // ls_oi_email_ind set to Y.
                            if ((bool)(ls_oi_email_ind == new PBString("Y") || ls_oi_sms_ind == new PBString("Y")))
                            {
                                ls_oi_email_ind = new PBString("Y");
                                break;
                            }
                        }
                    } while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
                    PBSQL.Close(PBSession.CurrentSession.rtthis, l_c_prof_def);
                }
                else
                {
                    ls_oi_email_ind = new PBString("Y");
                }
                // If email is still N, the on_input positions are collected and their notify types
                // checked, as in the function-level branch.
                if (ls_oi_email_ind == new PBString("N"))
                {
                    l_c_prof_def_pos = new DBCursor("__DBVARPrefix_c4", new string[] { @"select position_no from sr_req_profile   
   where service_code = ", @"   and request_code = ", @"   and function_code = ''   and on_input = 'Y' " }, new IPBValue[] { istr_service, istr_request }, c__traveller.GetCurrentApplication().sqlca);
                    if (l_c_prof_def_pos == null)
                    {
                        l_c_prof_def_pos = new DBCursor("__DBVARPrefix_c4", new string[] { @"select position_no from sr_req_profile   
   where service_code = ", @"   and request_code = ", @"   and function_code = ''   and on_input = 'Y' " }, new IPBValue[] { istr_service, istr_request }, c__traveller.GetCurrentApplication().sqlca);
                    }
                    PBSQL.Open(PBSession.CurrentSession.rtthis, l_c_prof_def_pos);
                    do
                    {
                        lv_values = new IPBValue[] { ll_position };
                        PBSQL.Fetch(PBSession.CurrentSession.rtthis, l_c_prof_def_pos, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, lv_values);
                        ll_position = (PBLong)lv_values[0];
                        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
                        {
                            // Only one of the two branches runs, so ll_pos_cnt still starts from 0
                            // here and the array fills from index 1.
                            ll_pos_cnt++;
                            ((PBArray)ll_resp_pos)[ll_resp_pos.Extend((int)ll_pos_cnt)] = ll_position;
                        }
                    } while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
                    PBSQL.Close(PBSession.CurrentSession.rtthis, l_c_prof_def_pos);
                    if (PBSystemFunctions.UpperBound(ll_resp_pos) > new PBInt(0))
                    {
                        for (ll_pos_cnt = new PBLong(1); (bool)(ll_pos_cnt <= PBSystemFunctions.UpperBound(ll_resp_pos)); ll_pos_cnt++)
                        {
                            ll_position = (PBLong)((PBArray)ll_resp_pos)[ll_pos_cnt];
                            lv_values = new IPBValue[] { ls_oi_notify_type };
                            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select oi_notify_type    
   from sr_cust_notify   
   where service_code = ", @"   and request_code = ", @"   and function_code = ''   and position_no = ", @" " }, istr_service, istr_request, ll_position), new DBOutputVarInfo(false)), new IPBValue[] { istr_service, istr_request, ll_position }, lv_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                            ls_oi_notify_type = (PBString)lv_values[0];
                            if ((bool)(ls_oi_notify_type == new PBString("E") || ls_oi_notify_type == new PBString("S") || ls_oi_notify_type == new PBString("B") || ls_oi_notify_type == new PBString("T") || ls_oi_notify_type == new PBString("L") || ls_oi_notify_type == new PBString("P")))
                            {
                                break;
                            }
                        }
                    }
                    // As above, a match at any position, or the last lookup's value, decides
                    // whether email is enabled.
                    if ((bool)(ls_oi_notify_type == new PBString("E") || ls_oi_notify_type == new PBString("S") || ls_oi_notify_type == new PBString("B") || ls_oi_notify_type == new PBString("T") || ls_oi_notify_type == new PBString("L") || ls_oi_notify_type == new PBString("P")))
                    {
                        ls_oi_email_ind = new PBString("Y");
                    }
                }
            }
            // Either route marked Y enables officer notification. ls_oi_sms_ind can be Y from the
            // sr_notify_cust row even when the email flag is N.
            if ((bool)(ls_oi_email_ind == new PBString("Y") || ls_oi_sms_ind == new PBString("Y")))
            {
                ls_notify_off_ind = new PBString("Y");
            }
            else
            {
                ls_notify_off_ind = new PBString("N");
            }
        }
        // When function-level customer email is off, the six basic settings are read from
        // sr_request_types. This also covers a missing function code, a failed function select and
        // an override other than Y, and the new values replace any read from the function row.
        if (ls_notify_email_ind == new PBString("N"))
        {
            lv_values = new IPBValue[] { ls_count_only, ls_profile_ind, ls_resp_officer, ls_mail_noti, ls_priority_code, ls_notify_officer };
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select count_only,profile_ind,responsible_code,mail_notify,priority_code,notify_officer    
   from sr_request_types   
   where service_code = ", @"   and request_code = ", @" " }, istr_service, istr_request), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)), new IPBValue[] { istr_service, istr_request }, lv_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_count_only = (PBString)lv_values[0];
            ls_profile_ind = (PBString)lv_values[1];
            ls_resp_officer = (PBString)lv_values[2];
            ls_mail_noti = (PBString)lv_values[3];
            ls_priority_code = (PBString)lv_values[4];
            ls_notify_officer = (PBString)lv_values[5];
        }
        // At this point a null or empty configured priority is filled from istr_def_priority, and
        // a non-empty istr_priority overrides both.
        if ((bool)(PBSystemFunctions.IsNull(ls_priority_code) || ls_priority_code == new PBString("")))
        {
            ls_priority_code = istr_def_priority;
        }
        if (istr_priority != new PBString(""))
        {
            ls_priority_code = istr_priority;
        }
        // The configured responsible officer is kept in the instance field so that
        // of_set_responsible can replace it once the area and provider are known.
        istr_resp_officer = ls_resp_officer;
        // The booking starts as today and now. ldt_now is today at 00:00:00, ldt_request_date is
        // today with the current clock time, and idt_assign_time records the latter before any
        // caller date is applied.
        lt_booked_time = PBSystemFunctions.Now();
        ld_booked_date = PBSystemFunctions.Today();
        ldt_now = PBSystemFunctions.DateTime(ld_booked_date);
        ldt_request_date = PBSystemFunctions.DateTime(ld_booked_date, lt_booked_time);
        idt_assign_time = ldt_request_date;
        // A caller date_time outside the years 1900 and 1 replaces only the day. ldt_now becomes
        // that date at midnight, and ldt_request_date becomes that date with the current time, so
        // the clock time of date_time is never used.
        if ((bool)(!(PBSystemFunctions.IsNull(date_time)) && PBSystemFunctions.Year(PBSystemFunctions.Date(date_time)) != new PBInt(1900) && PBSystemFunctions.Year(PBSystemFunctions.Date(date_time)) != new PBInt(1)))
        {
            ldt_now = PBSystemFunctions.DateTime(PBSystemFunctions.Date(date_time), PBSystemFunctions.Time(new PBString("00:00:00")));
            ldt_request_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(date_time), PBSystemFunctions.Now());
        }
        // li_rows is reused as the numeric house number for the service-area call. The address
        // fields start null before the lookup.
        li_rows.SetNull();
        ls_locality_code.SetNull();
        ls_street_code.SetNull();
        ls_type_code.SetNull();
        lb_officer_insurance = new PBBoolean(false);
        // A non-zero il_req_location_id takes precedence over il_req_address_id as the address_id
        // to look up, although address_id in the insert always takes il_req_address_id.
        if (il_req_location_id != new PBInt(0))
        {
            la_loc_id = il_req_location_id;
        }
        else
        {
            la_loc_id = il_req_address_id;
        }
        lv_values = new IPBValue[] { ls_door_no, ls_street_code, ls_type_code, ls_locality_code };
        // Joins the address to its street detail to get the house number and the street, type and
        // locality codes that area assignment needs.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select a.house_number,s.street_code,st.type_code,l.locality_code    
   from sr_new_address a,sr_street_detail d,sr_unique_street s,sr_street_type st,sr_locality l   
   where a.street_id = d.street_id and   
   d.street_code = s.street_code and   
   d.type_code = st.type_code and   
   d.locality_code = l.locality_code and   
   a.address_id = ", @" " }, la_loc_id), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)), new IPBValue[] { la_loc_id }, lv_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        ls_door_no = (PBString)lv_values[0];
        ls_street_code = (PBString)lv_values[1];
        ls_type_code = (PBString)lv_values[2];
        ls_locality_code = (PBString)lv_values[3];
        // A door number of '12' becomes 12. A value such as '12A' fails IsNumber and leaves
        // li_rows null.
        if ((bool)PBSystemFunctions.IsNumber(ls_door_no))
        {
            li_rows = (PBInt)PBSystemFunctions.Long(ls_door_no);
        }
        else
        {
            li_rows.SetNull();
        }
        // The area function derives area, subarea and provider from the location and the request
        // codes. Its structure is cloned before its fields are read.
        l_st_rs_area_prov = PBSystemFunctions.PBClone(c__f_rs_serv_area.f_rs_serv_area(li_rows, ls_street_code, ls_type_code, ls_locality_code, istr_service, istr_request, istr_function));
        ls_area = l_st_rs_area_prov.s_area;
        ls_subarea = l_st_rs_area_prov.s_subarea;
        ls_provider = l_st_rs_area_prov.s_provider;
        // When the area lookup gives no provider, default_prov from sr_parameters is used.
        if ((bool)(PBSystemFunctions.IsNull(ls_provider) || ls_provider == new PBString("")))
        {
            lv_values = new IPBValue[] { ls_provider };
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select default_prov    
   from sr_parameters " }), new DBOutputVarInfo(false)), null, lv_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_provider = (PBString)lv_values[0];
        }
        // Null area, subarea and notify officer become empty strings before they are used in the
        // insert and the officer lookup.
        if ((bool)PBSystemFunctions.IsNull(ls_area))
        {
            ls_area = new PBString("");
        }
        if ((bool)PBSystemFunctions.IsNull(ls_subarea))
        {
            ls_subarea = new PBString("");
        }
        if ((bool)PBSystemFunctions.IsNull(ls_notify_officer))
        {
            ls_notify_officer = new PBString("");
        }
        lv_values = new IPBValue[] { ls_need_provider, ls_messages, ls_priority_code };
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select need_provider,need_function,priority_code    
   from sr_request_types   
   where service_code = ", @"   and request_code = ", @" " }, ls_service_code, ls_request_code), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)), new IPBValue[] { ls_service_code, ls_request_code }, lv_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        ls_need_provider = (PBString)lv_values[0];
        ls_messages = (PBString)lv_values[1];
        ls_priority_code = (PBString)lv_values[2];
        // f_rs_book_date derives a booking datetime from the request datetime and area. Its date
        // at midnight becomes the notify time, and the full value becomes the completion date.
        l_st_book_dt = PBSystemFunctions.PBClone(c__f_rs_book_date.f_rs_book_date(istr_service, istr_request, istr_function, ls_area, ldt_request_date));
        ld_booked_date = PBSystemFunctions.Date(l_st_book_dt.s_book_dt);
        lt_booked_time = PBSystemFunctions.Time(l_st_book_dt.s_book_dt);
        ldt_notify_time = PBSystemFunctions.DateTime(ld_booked_date);
        ldt_complete_date = PBSystemFunctions.DateTime(ld_booked_date, lt_booked_time);
        lb_due_date = new PBBoolean(false);
        // The booking indicator decides whether a caller due date can be honoured, and it is also
        // written to booked_ind.
        ls_valid_ind = c__f_rs_chk_book_ind.f_rs_chk_book_ind(istr_service, istr_request, istr_function);
        // due_date is considered only if it converts to a valid date and a valid time, and only
        // when istr_prop_sys is S or the booking indicator is Y.
        if ((bool)((istr_prop_sys == new PBString("S") || ls_valid_ind == new PBString("Y")) && PBSystemFunctions.IsDate(PBSystemFunctions.String(PBSystemFunctions.Date(due_date))) && PBSystemFunctions.IsTime(PBSystemFunctions.String(PBSystemFunctions.Time(due_date)))))
        {
            ld_booked_date = PBSystemFunctions.Date(due_date);
            lt_booked_time = PBSystemFunctions.Time(due_date);
            // With S, the due date replaces the calculated booking only when it lies after today.
            // For example, a due date of today gives DaysAfter 0, so the calculated dates stay and
            // lb_due_date remains false.
            if ((bool)(istr_prop_sys == new PBString("S")))
            {
                if ((bool)(PBSystemFunctions.DaysAfter(PBSystemFunctions.Today(), ld_booked_date) > new PBInt(0)))
                {
                    // lb_due_date marks that the caller due date was accepted, so the action
                    // structure later carries these values.
                    lb_due_date = new PBBoolean(true);
                    ldt_notify_time = PBSystemFunctions.DateTime(ld_booked_date);
                    ldt_complete_date = PBSystemFunctions.DateTime(ld_booked_date, lt_booked_time);
                }
            }
            else
            {
                // Otherwise a non-null due date other than 1900-01-01 replaces the booking day
                // with the time fixed at 17:00:00, and lb_due_date stays false.
                if ((bool)(!(PBSystemFunctions.IsNull(ld_booked_date) || PBSystemFunctions.String(ld_booked_date, new PBString("yyyy-mm-dd")) == new PBString("1900-01-01"))))
                {
                    if ((bool)(ls_valid_ind == new PBString("Y")))
                    {
                        lt_booked_time = PBSystemFunctions.Time(new PBString("17:00:00"));
                        ldt_notify_time = PBSystemFunctions.DateTime(ld_booked_date);
                        ldt_complete_date = PBSystemFunctions.DateTime(ld_booked_date, lt_booked_time);
                    }
                }
            }
        }
        else
        {
            // When due_date is not usable and is null or carries the year 1900 or 1, the notify
            // and completion dates are rebuilt from the calculated ld_booked_date. Completion uses
            // the current time of day.
            if ((bool)(PBSystemFunctions.IsNull(due_date) || PBSystemFunctions.Year(PBSystemFunctions.Date(due_date)) == new PBInt(1900) || PBSystemFunctions.Year(PBSystemFunctions.Date(due_date)) == new PBInt(1)))
            {
                ldt_notify_time = PBSystemFunctions.DateTime(ld_booked_date);
                ldt_complete_date = PBSystemFunctions.DateTime(ld_booked_date, PBSystemFunctions.Now());
            }
        }
        // of_set_responsible may replace the officer using the area, subarea and provider. The
        // division and department of the resulting officer are then read from sr_responsible.
        istr_resp_officer = of_set_responsible(istr_resp_officer, istr_service, istr_request, istr_function, ls_area, ls_subarea, ls_provider);
        lv_values = new IPBValue[] { ls_serv_div, ls_serv_dep };
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select div_code,dep_code    
   from sr_responsible   
   where responsible_code = ", @" " }, istr_resp_officer), new DBOutputVarInfo(false), new DBOutputVarInfo(false)), new IPBValue[] { istr_resp_officer }, lv_values, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        ls_serv_div = (PBString)lv_values[0];
        ls_serv_dep = (PBString)lv_values[1];
        // Counts profile rows at position 10 with action_format B for this function. Any count
        // above zero sets lb_workorder, which is passed to the profile processing.
        lv_values = new IPBValue[] { ll_serv_area };
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"Select Count (*)   
   from sr_req_profile   
   Where service_code = ", @" and request_code = ", @" and function_code = ", @"   and position_no = 10 and action_format = 'B' " }, istr_service, istr_request, istr_function), new DBOutputVarInfo(false)), new IPBValue[] { istr_service, istr_request, istr_function }, lv_values, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
        ll_serv_area = (PBLong)lv_values[0];
        if ((bool)(ll_serv_area > new PBInt(0)))
        {
            lb_workorder = new PBBoolean(true);
        }
        else
        {
            lb_workorder = new PBBoolean(false);
        }
        // status_date gets the request day at midnight, and status_time gets the full request
        // datetime.
        ldt_request_time = ldt_now;
        ldt_complete_time = ldt_request_date;
        // case_type is stored in language_code of sr_req_ufields and defaults to GENERAL when it
        // is null or empty.
        if ((bool)(!(PBSystemFunctions.IsNull(case_type) || case_type == new PBString(""))))
        {
            ls_description = case_type;
        }
        else
        {
            ls_description = new PBString("GENERAL");
        }
        ls_yes = new PBString("Y");
        ls_no = new PBString("N");
        ls_status = new PBString("OPEN");
        // A new record starts with zero hours, and the received and notified fields are null.
        ll_taken_hrs = new PBInt(0);
        ll_over_hrs = new PBInt(0);
        ll_under_hrs = new PBInt(0);
        ls_received_via.SetNull();
        ldt_date_notified.SetNull();
        // reference is cut to its first 30 characters before it goes into refer_no.
        ls_ref = PBSystemFunctions.Left(reference, new PBInt(30));
        // The order sets precedence. A caller flag of Y forces Y, a configured S then becomes N,
        // and null becomes N. For example, configured S with caller flag N ends as N, while caller
        // flag Y ends as Y whatever is configured.
        if (count_only_ind == new PBString("Y"))
        {
            ls_count_only = new PBString("Y");
        }
        if (ls_count_only == new PBString("S"))
        {
            ls_count_only = new PBString("N");
        }
        if ((bool)PBSystemFunctions.IsNull(ls_count_only))
        {
            ls_count_only = new PBString("N");
        }
        istr_count_only = ls_count_only;
        // Count-only requests are inserted as COMPLETED with finalised_ind Y. All others are
        // inserted as OPEN with N.
        if (ls_count_only == new PBString("Y"))
        {
            ls_request_status = new PBString("Y");
            ls_status = new PBString("COMPLETED");
        }
        else
        {
            ls_request_status = ls_no;
        }
        // Autocommit is switched off so that the inserts below stay pending until this method
        // commits or rolls back.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        // The values map by position onto 51 columns, four of which are literal 0. booked_date and
        // booked_time take the notify and completion datetimes, finalised_ind takes
        // ls_request_status, and the derived ls_notify_off_ind goes into notify_cust_ind while
        // notify_off_ind gets N.
        PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { @"insert INTO sr_requests (request_id,request_date,request_time,service_code,request_code,provider_no,  
 booked_date,booked_time,status_code,status_date,address_id,name_id,collect_extras,  
 week_ending,comments,weeks_to_collect,responsible_code,priority_code,received_code,  
 acknowledge_code,received_by,from_code,member_code,member_notified,finalised_ind,  
 serial_no,provider_notified,date_notified,function_code,centre_code,area_code,subarea_code,  
 location_id,count_only,in_time_ind,escalated_ind,status_time,officer_notified,refer_no,  
 booked_ind,div_code,dep_code,taken_hrs,over_hrs,under_hrs,est_length,est_width,  
 sec_cont_ind,notify_officer,notify_off_ind,notify_cust_ind)  
 VALUES (", @",", @",", @",", @",", @",", @",  
 ", @",", @",", @",", @",", @",", @",  
 0,", @",", @",0,", @",", @",", @",", @",  
 ", @",", @",", @",", @",  
 ", @",", @",", @",", @",  
 ", @",", @",", @",", @",  
 ", @",", @",", @",", @",", @",  
 ", @",", @",", @",", @",", @",  
 ", @",", @",", @",0,0,  
 ", @",", @",", @",", @")" }, a_req_id, ldt_now, ldt_request_date, istr_service, istr_request, ls_provider, ldt_notify_time, ldt_complete_date, ls_status, ldt_request_time, il_req_address_id, il_req_name_id, ldt_now, ls_received_via, istr_resp_officer, ls_priority_code, istr_received_via, ls_received_via, istr_inp_officer, ls_received_via, ls_received_via, ls_no, ls_request_status, ls_received_via, ls_no, ldt_date_notified, istr_function, istr_centre, ls_area, ls_subarea, il_req_location_id, ls_count_only, ls_yes, ls_no, ldt_complete_time, ls_no, ls_ref, ls_valid_ind, ls_serv_div, ls_serv_dep, ll_taken_hrs, ll_over_hrs, ll_under_hrs, ls_no, ls_notify_officer, ls_no, ls_notify_off_ind), new IPBValue[] { a_req_id, ldt_now, ldt_request_date, istr_service, istr_request, ls_provider, ldt_notify_time, ldt_complete_date, ls_status, ldt_request_time, il_req_address_id, il_req_name_id, ldt_now, ls_received_via, istr_resp_officer, ls_priority_code, istr_received_via, ls_received_via, istr_inp_officer, ls_received_via, ls_received_via, ls_no, ls_request_status, ls_received_via, ls_no, ldt_date_notified, istr_function, istr_centre, ls_area, ls_subarea, il_req_location_id, ls_count_only, ls_yes, ls_no, ldt_complete_time, ls_no, ls_ref, ls_valid_ind, ls_serv_div, ls_serv_dep, ll_taken_hrs, ll_over_hrs, ll_under_hrs, ls_no, ls_notify_officer, ls_no, ls_notify_off_ind }, c__traveller.GetCurrentApplication().sqlca);
        // On failure, errormessage gets the database error text followed by a comma list of the
        // values used. The transaction is rolled back, error_status becomes -1, and no text, mail
        // or profile step runs.
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)))
        {
            ib_db_save = new PBBoolean(false);
            ls_messages = new PBString("\r\n") + PBSystemFunctions.String(a_req_id) + new PBString(",") + PBSystemFunctions.String(ldt_now) + new PBString(",") + PBSystemFunctions.String(ldt_request_date) + new PBString(",") + istr_service + new PBString(",") + istr_request + new PBString(",") + ls_provider + new PBString(",") + PBSystemFunctions.String(ldt_notify_time) + new PBString(",\r\n") + PBSystemFunctions.String(ldt_complete_date) + new PBString(",") + ls_status + new PBString(",") + PBSystemFunctions.String(ldt_request_time) + new PBString(",") + PBSystemFunctions.String(il_req_address_id) + new PBString(",") + PBSystemFunctions.String(il_req_name_id) + new PBString(",") + istr_resp_officer + new PBString(",\r\n") + ls_priority_code + new PBString(",") + istr_received_via + new PBString(",") + istr_inp_officer + new PBString(",") + istr_function + istr_centre + new PBString(",") + ls_area + new PBString(",") + ls_subarea + new PBString(",") + PBSystemFunctions.String(il_req_location_id) + new PBString(",\r\n") + PBSystemFunctions.String(ldt_complete_time) + new PBString(",") + ls_ref + new PBString(",") + ls_valid_ind + new PBString(",") + ls_serv_div + new PBString(",") + ls_serv_dep + new PBString(",") + PBSystemFunctions.String(ll_taken_hrs) + new PBString(",") + PBSystemFunctions.String(ll_over_hrs) + new PBString(",") + PBSystemFunctions.String(ll_under_hrs) + new PBString(",") + ls_notify_officer;
            errormessage = new PBString("Insert into sr_requests failed: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText + ls_messages;
            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            error_status = new PBInt(-1);
        }
        else
        {
            // Detail and instruction texts are saved only when non-empty, and they run before the
            // commit decision.
            if ((bool)(description != new PBString("")))
            {
                of_set_detail_text(a_req_id, description);
            }
            if ((bool)(instructions != new PBString("")))
            {
                of_set_inst_text(a_req_id, instructions);
            }
            // The ufields row stores the case type. If this insert fails, ib_db_save is cleared,
            // which leads to the rollback below.
            PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { @"insert INTO sr_req_ufields (request_id,language_code)  
 VALUES (", @",", @")" }, a_req_id, ls_description), new IPBValue[] { a_req_id, ls_description }, c__traveller.GetCurrentApplication().sqlca);
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)))
            {
                ib_db_save = new PBBoolean(false);
            }
            // The commit happens only while ib_db_save is true. Any false value rolls back both
            // inserts, sets error_status to -1 and ends the method before any mail or
            // notification.
            if ((bool)(ib_db_save == new PBBoolean(true)))
            {
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                error_status = new PBInt(0);
            }
            else
            {
                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                error_status = new PBInt(-1);
                return;

            }
            // Mail settings Y, F or M send the responsible officer a mail after the commit, so the
            // request row already exists when the body is built. The setting itself is passed to
            // the body builder.
            if ((bool)(ls_mail_noti == new PBString("Y") || ls_mail_noti == new PBString("F") || ls_mail_noti == new PBString("M")))
            {
                lv_values = new IPBValue[] { ls_entity };
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { @"select t_entity    
   from sr_site_setup   
   where system_code = 'S' " }), new DBOutputVarInfo(false)), null, lv_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                ls_entity = (PBString)lv_values[0];
                // When sr_site_setup gives no t_entity, the word Request is used in the message
                // and the log text.
                if ((bool)(PBSystemFunctions.IsNull(ls_entity) || ls_entity == new PBString("")))
                {
                    ls_entity = new PBString("Request");
                }
                l_st_rs_req_mail.s_officer_id = istr_resp_officer;
                l_st_rs_req_mail.s_req_id = a_req_id;
                l_st_rs_req_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(a_req_id, new PBInt(0), new PBString("You are responsible for this ") + ls_entity, new PBString(""), ls_mail_noti);
                l_st_rs_req_mail.s_reason = new PBString("You are responsible for this ") + ls_entity;
                c__f_rs_send_mail.f_rs_send_mail(l_st_rs_req_mail);
                // The log entry records the responsible officer with officer type R, log type F
                // and action id 0.
                l_st_rs_notify_ret.s_request_id = a_req_id;
                l_st_rs_notify_ret.s_action_id = new PBInt(0);
                l_st_rs_notify_ret.s_officer_code = istr_resp_officer;
                l_st_rs_notify_ret.s_officer_type = new PBString("R");
                l_st_rs_notify_ret.s_log_type = new PBString("F");
                l_st_rs_notify_ret.s_comments = new PBString("You are responsible for this ") + ls_entity;
                l_st_rs_notify_ret.s_auto_ind = new PBString("N");
                l_st_rs_notify_ret.s_class = new PBString("R");
                c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref l_st_rs_notify_ret);
            }
            // Only requests that are not count-only go through profile processing and the
            // insurance notice.
            istr_cnt_only = ls_count_only;
            if ((bool)(ls_count_only != new PBString("Y")))
            {
                l_st_rs_action.s_request_id = a_req_id;
                l_st_rs_action.s_assign_date = ldt_now;
                l_st_rs_action.s_assign_time = ldt_request_date;
                l_st_rs_action.s_service_code = istr_service;
                l_st_rs_action.s_request_code = istr_request;
                l_st_rs_action.s_area = ls_area;
                l_st_rs_action.s_subarea = ls_subarea;
                l_st_rs_action.s_provider = ls_provider;
                l_st_rs_action.s_officer = istr_resp_officer;
                l_st_rs_action.s_function = istr_function;
                l_st_rs_action.s_length.AssignFrom(new PBDecimal(0));
                l_st_rs_action.s_width.AssignFrom(new PBDecimal(0));
                l_st_rs_action.s_workorder = lb_workorder;
                l_st_rs_action.s_notify_from = rec_by;
                // Due date and time go into the action only when the S-system due date was
                // accepted. Otherwise both are set to null.
                if ((bool)(lb_due_date == new PBBoolean(true)))
                {
                    l_st_rs_action.s_due_date = ldt_notify_time;
                    l_st_rs_action.s_due_time = ldt_complete_date;
                }
                else
                {
                    l_st_rs_action.s_due_date.SetNull();
                    l_st_rs_action.s_due_time.SetNull();
                }
                if (!(PBSystemFunctions.IsValid(nvo_requests)))
                {
                    nvo_requests = ((c__u_rs_nvo_req_process)CreateInstance(typeof(c__u_rs_nvo_req_process)));
                }
                // Ad hoc officer positions and officers are copied pair by pair into the
                // processor's arrays at the same 1-based indexes before uf_req_profile runs.
                for (li_cnt_ord = new PBInt(1); (bool)(li_cnt_ord <= (PBInt)PBSystemFunctions.UpperBound(ist_officer_det)); li_cnt_ord++)
                {
                    ((PBArray)nvo_requests.ii_adhoc_pos)[nvo_requests.ii_adhoc_pos.Extend((int)(PBLong)li_cnt_ord)] = ((c__adhoc_officer_det)((PBArray)ist_officer_det)[(PBLong)li_cnt_ord]).position_no;
                    ((PBArray)nvo_requests.istr_adhoc_officer)[nvo_requests.istr_adhoc_officer.Extend((int)(PBLong)li_cnt_ord)] = ((c__adhoc_officer_det)((PBArray)ist_officer_det)[(PBLong)li_cnt_ord]).officer;
                }
                l_st_rs_action.s_prompt_time.AssignFrom(idt_prompttime_date);
                l_st_rs_action.s_prompt_time_pos.AssignFrom(il_prompttime_pos);
                ll_act_id = new PBInt(0);
                // uf_req_profile receives the filled action structure. Its string result replaces
                // ls_count_only, and the processor's il_act_id is read back afterwards.
                ls_count_only = nvo_requests.uf_req_profile(l_st_rs_action);
                ll_act_id = nvo_requests.il_act_id;
                // The insurance officer is mailed only when istr_notify_ins_officer is Y and an
                // officer code is set. The log uses officer type B, log type G and rec_by as the
                // sender.
                if ((bool)(istr_notify_ins_officer == new PBString("Y") && istr_ins_officer != new PBString("")))
                {
                    l_st_rs_req_mail.s_officer_id = istr_ins_officer;
                    l_st_rs_req_mail.s_req_id = a_req_id;
                    l_st_rs_req_mail.s_act_id = new PBInt(0);
                    l_st_rs_req_mail.s_officer_type = new PBString("B");
                    l_st_rs_req_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(a_req_id, new PBInt(0), new PBString("Being Insurance Officer... you have been notified of this request as there could be a potential claim."), new PBString(""), new PBString("Y"));
                    l_st_rs_req_mail.s_reason = new PBString("- Insurance Officer");
                    c__f_rs_send_mail.f_rs_send_mail(l_st_rs_req_mail);
                    l_st_rs_notify_ret.s_request_id = a_req_id;
                    l_st_rs_notify_ret.s_action_id = new PBInt(0);
                    l_st_rs_notify_ret.s_officer_code = istr_ins_officer;
                    l_st_rs_notify_ret.s_officer_type = new PBString("B");
                    l_st_rs_notify_ret.s_log_type = new PBString("G");
                    l_st_rs_notify_ret.s_comments = new PBString("Being Insurance Officer, you have been notified of this request as there could be a potential claim");
                    l_st_rs_notify_ret.s_auto_ind = new PBString("N");
                    l_st_rs_notify_ret.s_class = new PBString("R");
                    l_st_rs_notify_ret.s_sender_code = rec_by;
                    c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref l_st_rs_notify_ret);
                }
            }
            // Input-event notification runs unless istr_cancel_oi_notify is Y in either case, and
            // it runs for count-only requests too.
            if ((bool)(PBSystemFunctions.Upper(istr_cancel_oi_notify) != new PBString("Y")))
            {
                l_st_rs_gen_notify_ret.s_req_id = a_req_id;
                l_st_rs_gen_notify_ret.s_act_id = new PBInt(0);
                l_st_rs_gen_notify_ret.s_name_id = new PBInt(0);
                l_st_rs_gen_notify_ret.s_event = new PBString("I");
                l_st_rs_gen_notify_ret.s_event_officer = istr_inp_officer;
                // A caller message and SMS text are passed only when non-empty. Attachments are
                // passed only together with a message and only when the array has entries.
                if ((bool)(!(PBSystemFunctions.IsNull(istr_notify_msg) || istr_notify_msg == new PBString(""))))
                {
                    l_st_rs_gen_notify_ret.s_msg = istr_notify_msg;
                    if (PBSystemFunctions.UpperBound(istr_notify_attach) > new PBInt(0))
                    {
                        l_st_rs_gen_notify_ret.s_email_attach.AssignFrom(istr_notify_attach);
                    }
                }
                if ((bool)(!(PBSystemFunctions.IsNull(istr_notify_sms_msg) || istr_notify_sms_msg == new PBString(""))))
                {
                    l_st_rs_gen_notify_ret.s_notify_sms = istr_notify_sms_msg;
                }
                // The send results are copied into ib_sms_sent, ib_email_sent, istr_sms_msg and
                // istr_email_msg for the caller to read.
                l_st_rs_gen_notify_ret = PBSystemFunctions.PBClone(c__f_rs_gen_notify.f_rs_gen_notify(l_st_rs_gen_notify_ret));
                ib_sms_sent = l_st_rs_gen_notify_ret.s_sms_sent;
                ib_email_sent = l_st_rs_gen_notify_ret.s_email_sent;
                istr_sms_msg = l_st_rs_gen_notify_ret.s_sms_msg;
                istr_email_msg = l_st_rs_gen_notify_ret.s_email_msg;
            }
        }
        // After a commit error_status stays 0, because nothing in the mail, profile or
        // notification steps changes it.
        return;
    }
}
