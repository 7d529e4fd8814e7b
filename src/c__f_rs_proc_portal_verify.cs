/*
 * Links a service-request action to a portal account when the action's completion outcome is
 * VERIFIED. The function reads the request's codes and name_id, then resolves a "Key" user-defined
 * value at service level, then request level, then function level. It then inserts an active
 * sr_portal_link row tying the portal user and service name to that key. Each step is a singleton
 * select through the application's sqlca, and later queries bind values read by earlier ones. A
 * failure sets lb_error and a message in ls_result rather than stopping, and one event entry
 * recording success or failure is written at the end.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

/// <summary>
/// The attribute registers the class as a PowerBuilder global function in its library group; the
/// class declares no fields.
/// </summary>
[PBGroup("f_rs_proc_portal_verify", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_proc_portal_verify : PBFunction_Object
{
    /// <summary>
    /// Returns nothing, so callers see the outcome only through the event entry written at the end.
    /// </summary>
    [PBFunction("f_rs_proc_portal_verify", PBModifier.Public, PBFunctionType.Function)]
    public static void f_rs_proc_portal_verify(PBLong act_id)
    {
        PBLong l_name_id = PBLong.DefaultValue;
        PBString ls_act_comp = PBString.DefaultValue;
        PBString ls_result = PBString.DefaultValue;
        PBString ls_key = PBString.DefaultValue;
        PBString ls_key_value = PBString.DefaultValue;
        PBString ls_email_addr = PBString.DefaultValue;
        PBString ls_service_name = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_user_type = PBString.DefaultValue;
        PBString ls_portal = PBString.DefaultValue;
        PBBoolean lb_error = PBBoolean.DefaultValue;
        // Event record filled in after all branches and passed to f_rs_set_event_entry; it is
        // created through the current session's CreateInstance rather than with new.
        c__st_rs_event_ret lst_event = (c__st_rs_event_ret) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
        IntPtr rtThis;
        DBStatement statement;
        IPBValue[] outputs;
        
        // Select reports results through this array, so each query builds a fresh outputs array
        // and the code copies the slots back into the locals explicitly.
        outputs = new IPBValue[] {ls_act_comp};
        rtThis = PBSession.CurrentSession.rtthis;
        // Because of the left outer join, an assignment whose outcome code has no match in
        // view_sr_actn_comp still returns a row, with a null action name rather than no row.
        statement = new DBStatement(new DBStatement(new string[] {"select v.action_name     from sr_assigned_to a left outer join view_sr_actn_comp v on v.action_code = a.outcome_code    where a.action_id = ", " "}, new IPBValue[] {act_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
        PBSQL.Select(rtThis, statement, new IPBValue[] {act_id}, outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_act_comp = (PBString) outputs[0];
        // SQLCode 0 means a row was read; both 100 (no row) and -1 (error) take the else branch.
        if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
        {
            lb_error = new PBBoolean(false);
        }
        else
        {
            lb_error = new PBBoolean(true);
            ls_result = new PBString("Unable to find action completed -") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
        }
        // Upper makes the test case-insensitive, so "Verified" also qualifies. Any other name ends
        // in the invalid-action branch at the bottom, which replaces whatever text ls_result
        // already holds.
        if ((bool) (PBSystemFunctions.Upper(ls_act_comp) == new PBString("VERIFIED")))
        {
            outputs = new IPBValue[] {ls_service_code, ls_request_code, ls_function_code, l_name_id};
            rtThis = PBSession.CurrentSession.rtthis;
            // The request's service, request and function codes and its name_id feed the Key
            // lookups, the portal user lookup and the service-name lookup below.
            statement = new DBStatement(new DBStatement(new string[] {"select r.service_code,r.request_code,r.function_code,r.name_id     from sr_assigned_to a left outer join sr_requests r on a.request_id = r.request_id    where a.action_id = ", " "}, new IPBValue[] {act_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
            PBSQL.Select(rtThis, statement, new IPBValue[] {act_id}, outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
            ls_service_code = (PBString) outputs[0];
            ls_request_code = (PBString) outputs[1];
            ls_function_code = (PBString) outputs[2];
            l_name_id = (PBLong) outputs[3];
            // Name of the user-defined field whose value becomes the link key; it is bound into
            // each of the three level queries.
            ls_key = new PBString("Key");
            outputs = new IPBValue[] {ls_key_value};
            rtThis = PBSession.CurrentSession.rtthis;
            // First tries the service-level definition (act_level_ind 'S'), where the field
            // belongs to the service with request and function set to *ALL*.
            statement = new DBStatement(new DBStatement(new string[] {"select sr_act_udf.data_value     from sr_act_udf,sr_serv_udf    where sr_act_udf.order_no = sr_serv_udf.order_no and    sr_act_udf.udf_no = sr_serv_udf.udf_no and    sr_act_udf.udf_type = sr_serv_udf.udf_type and    sr_act_udf.act_level_ind = 'S' and    sr_serv_udf.service_code = ", " and    sr_serv_udf.request_code = '*ALL*' and    sr_serv_udf.function_code = '*ALL*' and    sr_serv_udf.udf_name = ", " and    sr_act_udf.action_id = ", " "}, new IPBValue[] {ls_service_code, ls_key, act_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
            PBSQL.Select(rtThis, statement, new IPBValue[] {ls_service_code, ls_key, act_id}, outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            ls_key_value = (PBString) outputs[0];
            // Any nonzero SQLCode, not only no-row, falls through to the narrower request-level
            // definition (act_level_ind 'R'), matched on service and request code.
            if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0)))
            {
                outputs = new IPBValue[] {ls_key_value};
                rtThis = PBSession.CurrentSession.rtthis;
                statement = new DBStatement(new DBStatement(new string[] {"select sr_act_udf.data_value     from sr_act_udf,sr_serv_udf    where sr_act_udf.order_no = sr_serv_udf.order_no and    sr_act_udf.udf_no = sr_serv_udf.udf_no and    sr_act_udf.udf_type = sr_serv_udf.udf_type and    sr_act_udf.act_level_ind = 'R' and    sr_serv_udf.service_code = ", " and    sr_serv_udf.request_code = ", " and    sr_serv_udf.function_code = '*ALL*' and    sr_serv_udf.udf_name = ", " and    sr_act_udf.action_id = ", " "}, new IPBValue[] {ls_service_code, ls_request_code, ls_key, act_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
                PBSQL.Select(rtThis, statement, new IPBValue[] {ls_service_code, ls_request_code, ls_key, act_id}, outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                ls_key_value = (PBString) outputs[0];
                // Last fallback is the function-level definition matching all three codes; its
                // SQLCode is not checked, and the empty-value test below decides whether linking
                // goes ahead.
                if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0)))
                {
                    outputs = new IPBValue[] {ls_key_value};
                    rtThis = PBSession.CurrentSession.rtthis;
                    statement = new DBStatement(new DBStatement(new string[] {"select sr_act_udf.data_value     from sr_act_udf,sr_serv_udf    where sr_act_udf.order_no = sr_serv_udf.order_no and    sr_act_udf.udf_no = sr_serv_udf.udf_no and    sr_act_udf.udf_type = sr_serv_udf.udf_type and    sr_act_udf.act_level_ind = 'F' and    sr_serv_udf.service_code = ", " and    sr_serv_udf.request_code = ", " and    sr_serv_udf.function_code = ", " and    sr_serv_udf.udf_name = ", " and    sr_act_udf.action_id = ", " "}, new IPBValue[] {ls_service_code, ls_request_code, ls_function_code, ls_key, act_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
                    PBSQL.Select(rtThis, statement, new IPBValue[] {ls_service_code, ls_request_code, ls_function_code, ls_key, act_id}, outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    ls_key_value = (PBString) outputs[0];
                }
            }
            // Null becomes an empty string so the single inequality test below can decide the
            // branch; PowerBuilder comparisons involving null do not yield true.
            if ((bool) (PBSystemFunctions.IsNull((PBAny) ls_key_value) == new PBBoolean(true)))
            {
                ls_key_value = new PBString("");
            }
            // An empty key means no level supplied a usable value, so no link is created and the
            // "No Key value" branch runs instead.
            if ((bool) (ls_key_value != new PBString("")))
            {
                outputs = new IPBValue[] {ls_portal, ls_user_type, ls_email_addr};
                rtThis = PBSession.CurrentSession.rtthis;
                // Finds the portal account for the request's name_id; user_type selects the
                // service name, and email_address is used only in an error message.
                statement = new DBStatement(new DBStatement(new string[] {"select portal_id,user_type,email_address     from sr_portal_user    where name_id = ", " "}, new IPBValue[] {l_name_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
                PBSQL.Select(rtThis, statement, new IPBValue[] {l_name_id}, outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                ls_portal = (PBString) outputs[0];
                ls_user_type = (PBString) outputs[1];
                ls_email_addr = (PBString) outputs[2];
                if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0)))
                {
                    lb_error = new PBBoolean(true);
                    ls_result = new PBString("Unable to resolve usertype");
                }
                else
                {
                    outputs = new IPBValue[] {ls_service_name};
                    rtThis = PBSession.CurrentSession.rtthis;
                    // Maps the user type plus all three request codes to the service name stored
                    // on the link; all four must match exactly, with no *ALL* fallback here.
                    statement = new DBStatement(new DBStatement(new string[] {"select service_name     from sr_portal_services    where user_type = ", " and    service_code = ", " and    request_code = ", " and    function_code = ", " "}, new IPBValue[] {ls_user_type, ls_service_code, ls_request_code, ls_function_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
                    PBSQL.Select(rtThis, statement, new IPBValue[] {ls_user_type, ls_service_code, ls_request_code, ls_function_code}, outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    ls_service_name = (PBString) outputs[0];
                    if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0)))
                    {
                        lb_error = new PBBoolean(true);
                        ls_result = new PBString("Unable to resolve Service Name for user: ") + ls_email_addr;
                    }
                    else
                    {
                        rtThis = PBSession.CurrentSession.rtthis;
                        // NEWID() lets the database generate the link's GUID, and active_ind 'Y'
                        // creates the link as active.
                        statement = new DBStatement(new string[] {"insert INTO sr_portal_link (plink_guid,portal_id,service_name,link_key,active_ind)   VALUES (NEWID (),", ",", ",", ",'Y')"}, new IPBValue[] {ls_portal, ls_service_name, ls_key_value});
                        PBSQL.Insert(rtThis, statement, new IPBValue[] {ls_portal, ls_service_name, ls_key_value}, c__traveller.GetCurrentApplication().sqlca);
                        if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
                        {
                            // The only commit in the function, reached only when the insert
                            // succeeds.
                            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                        else
                        {
                            lb_error = new PBBoolean(true);
                            ls_result = new PBString("SQL Error - ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                            // SQLErrText is captured before the rollback, because the rollback
                            // itself updates sqlca.
                            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                    }
                }
            }
            else
            {
                lb_error = new PBBoolean(true);
                ls_result = new PBString("No Key value found to link to portal user");
            }
        }
        else
        {
            lb_error = new PBBoolean(true);
            ls_result = new PBString("Unable to verify - invalid Action completed");
        }
        // Both branches set the same key, class and type; only the description differs.
        if ((bool) (lb_error == new PBBoolean(false)))
        {
            // act_id is assigned through its decimal form because the event's key field takes a
            // PBDecimal.
            lst_event.s_key_id.AssignFrom((PBDecimal) act_id);
            lst_event.s_class = new PBString("A");
            lst_event.s_type = new PBString("Portal Verification");
            lst_event.s_desc = new PBString("Successful");
        }
        else
        {
            lst_event.s_key_id.AssignFrom((PBDecimal) act_id);
            lst_event.s_class = new PBString("A");
            lst_event.s_type = new PBString("Portal Verification");
            // The description is capped at 500 characters: "Failed: " takes 8, leaving up to 492
            // characters of ls_result, which can carry long database error text.
            lst_event.s_desc = PBSystemFunctions.Left(new PBString("Failed: ") + ls_result, (PBLong) new PBInt(500));
        }
        // Runs on every path, so an unverified or failed action still leaves an event record.
        c__f_rs_set_event_entry.f_rs_set_event_entry(lst_event);
    }
    
    /// <summary>
    /// Parameterless constructor; the routine itself is static and uses no instance state.
    /// </summary>
    public c__f_rs_proc_portal_verify()
        : base()
    {
    }
}
