/*
 * Handles a completed service-request action for a business directory application. It reads the
 * outcome of action act_id, and when that outcome is "Verified" or "Application Denied" it
 * resolves the request, the portal user and the service. A denial then removes the pending
 * business row and its portal link; a verification copies the pending details into sr_bus_dir_dets
 * and deletes the pending row. All SQL runs on the application's sqlca transaction, and the
 * SQLCode left by each statement decides the next step. AutoCommit is switched off before the
 * first write, so every write is followed by its own commit or rollback. On every path the method
 * ends by filling an event structure with success or a failure message and passing it to
 * f_rs_set_event_entry.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

/// <summary>
/// Static function object whose only public entry point is f_rs_proc_business_verify; the two
/// private helpers just build the arrays the select calls need.
/// </summary>
public class c__f_rs_proc_business_verify : PBFunction_Object
{
     /// <summary>
     /// act_id identifies a row in sr_assigned_to; every lookup below starts from it, directly or
     /// through the request and name ids it yields.
     /// </summary>
     public static void f_rs_proc_business_verify(PBLong act_id)
    {
        PBLong ll_name_id = PBLong.DefaultValue;
        PBLong request_id = PBLong.DefaultValue;
        PBLong ll_bus_name_id = PBLong.DefaultValue;
        PBString lc_action = PBString.DefaultValue;
        PBString lc_err = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_portal_id = PBString.DefaultValue;
        PBString ls_service_name = PBString.DefaultValue;
        PBString ls_owner = PBString.DefaultValue;
        PBString ls_user_type = PBString.DefaultValue;
        PBString ls_user_id = PBString.DefaultValue;
        PBString ls_parentsessionno = PBString.DefaultValue;
        PBString ls_login_ind = PBString.DefaultValue;
        PBString ls_po_addr_1 = PBString.DefaultValue;
        PBString ls_po_addr_2 = PBString.DefaultValue;
        PBString ls_po_suburb = PBString.DefaultValue;
        PBString ls_po_pcode = PBString.DefaultValue;
        PBString ls_web_url = PBString.DefaultValue;
        PBString ls_service_desc = PBString.DefaultValue;
        PBString ls_company_desc = PBString.DefaultValue;
        PBString ls_category_1 = PBString.DefaultValue;
        PBString ls_category_2 = PBString.DefaultValue;
        PBString ls_category_4 = PBString.DefaultValue;
        PBString ls_pay_cash = PBString.DefaultValue;
        PBString ls_pay_cheque = PBString.DefaultValue;
        PBString ls_pay_eftpos = PBString.DefaultValue;
        PBString ls_pay_visa = PBString.DefaultValue;
        PBString ls_pay_master = PBString.DefaultValue;
        PBString ls_pay_amex = PBString.DefaultValue;
        PBString ls_pay_bpay = PBString.DefaultValue;
        PBString ls_pay_ppal = PBString.DefaultValue;
        PBString ls_logins = PBString.DefaultValue;
        PBString ls_passwd = PBString.DefaultValue;
        PBString ls_ebulletin_ind = PBString.DefaultValue;
        PBString ls_search_string = PBString.DefaultValue;
        PBString ls_heard_about = PBString.DefaultValue;
        PBBoolean lb_err = PBBoolean.DefaultValue;
        // The event structure is created through the current session and filled in at the end, so
        // it is logged whether or not the processing succeeded.
        c__st_rs_event_ret stru_event = (c__st_rs_event_ret)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));

        // Select calls take an output array seeded with the local variables, write the fetched
        // columns into it, and the caller reads each element back with a cast, as on the next
        // lines.
        IPBValue[] action_out = new IPBValue[]{ lc_action };
        PBSQL.Select(PBSession.GetCurrentSession().rtthis,
            new DBStatement(new DBStatement(new[]{ "select v.action_name     from sr_assigned_to a left outer join view_sr_actn_comp v on v.action_code = a.outcome_code    where a.action_id = ", " " }, new IPBValue[]{ act_id }), OutputVars(1)),
            new IPBValue[]{ act_id }, action_out, new[]{ PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        lc_action = (PBString)action_out[0];
        // SQLCode 0 means a row was found; any other code marks an error here and keeps the
        // database error text in the message.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
        {
            lb_err = false;
        }
        else
        {
            lb_err = true;
            lc_err = "Unable to find action completed -" + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
        }

        // Upper makes the match case-insensitive, so "Verified" or "application denied" both
        // qualify; any other outcome, including a failed lookup above, falls to the else branch.
        if (PBSystemFunctions.Upper(lc_action) == "VERIFIED" | PBSystemFunctions.Upper(lc_action) == "APPLICATION DENIED")
        {
            IPBValue[] request_out = new IPBValue[]{ ls_service_code, ls_request_code, ls_function_code, ll_name_id, request_id, ls_owner };
            // Reads the six request columns through the same action id; name_id feeds the
            // portal-user lookup and request_id the pending-row lookup. The SQLCode of this select
            // is replaced by the next select before anything tests it.
            PBSQL.Select(PBSession.GetCurrentSession().rtthis,
                new DBStatement(new DBStatement(new[]{ "select r.service_code,r.request_code,r.function_code,r.name_id,r.request_id,r.notify_cust_ind     from sr_assigned_to a left outer join sr_requests r on a.request_id = r.request_id    where a.action_id = ", " " }, new IPBValue[]{ act_id }), OutputVars(6)),
                new IPBValue[]{ act_id }, request_out, new[]{ PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_service_code = (PBString)request_out[0];
            ls_request_code = (PBString)request_out[1];
            ls_function_code = (PBString)request_out[2];
            ll_name_id = (PBLong)request_out[3];
            request_id = (PBLong)request_out[4];
            ls_owner = (PBString)request_out[5];

            IPBValue[] user_out = new IPBValue[]{ ls_portal_id, ls_user_type, ls_user_id };
            PBSQL.Select(PBSession.GetCurrentSession().rtthis,
                new DBStatement(new DBStatement(new[]{ "select portal_id,user_type,email_address     from sr_portal_user    where name_id = ", " " }, new IPBValue[]{ ll_name_id }), OutputVars(3)),
                new IPBValue[]{ ll_name_id }, user_out, DataTypes(PBDataType.String, 3), c__traveller.GetCurrentApplication().sqlca);
            ls_portal_id = (PBString)user_out[0];
            ls_user_type = (PBString)user_out[1];
            ls_user_id = (PBString)user_out[2];
            // A missing portal user stops all further work, and the event is later logged as
            // failed with this message.
            if (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)
            {
                lb_err = true;
                lc_err = "Unable to resolve usertype";
            }
            else
            {
                IPBValue[] service_out = new IPBValue[]{ ls_service_name };
                // Keyed on the user's type plus the three codes from the request. Only the SQLCode
                // of this select is used afterwards: a non-zero code ends processing with a
                // failure naming the user's email address.
                PBSQL.Select(PBSession.GetCurrentSession().rtthis,
                    new DBStatement(new DBStatement(new[]{ "select service_name     from sr_portal_services    where user_type = ", " and    service_code = ", " and    request_code = ", " and    function_code = ", " " }, new IPBValue[]{ ls_user_type, ls_service_code, ls_request_code, ls_function_code }), OutputVars(1)),
                    new IPBValue[]{ ls_user_type, ls_service_code, ls_request_code, ls_function_code }, service_out, new[]{ PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                ls_service_name = (PBString)service_out[0];
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)
                {
                    lb_err = true;
                    lc_err = "Unable to resolve Service Name for user: " + ls_user_id;
                }
                else
                {
                    IPBValue[] pending_out = new IPBValue[]{ ll_bus_name_id };
                    // Fetches the name_id of the pending directory row for this request; this id
                    // drives the deletes, the copy and the link key below.
                    PBSQL.Select(PBSession.GetCurrentSession().rtthis,
                        new DBStatement(new DBStatement(new[]{ "select name_id     from sr_bus_dir_dets_pending    where request_id = ", " " }, new IPBValue[]{ request_id }), OutputVars(1)),
                        new IPBValue[]{ request_id }, pending_out, new[]{ PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
                    ll_bus_name_id = (PBLong)pending_out[0];
                    // With AutoCommit off, each delete or insert below stays open until the
                    // explicit Commit or Rollback that follows it.
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
                    // The portal link key is the pending name_id in text form, for example 4521
                    // becomes "4521".
                    ls_parentsessionno = PBSystemFunctions.String(ll_bus_name_id);
                    if (PBSystemFunctions.Upper(lc_action) == "APPLICATION DENIED")
                    {
                        // The denial path runs two separate transactions: removing the BUSINESS
                        // portal link can be committed even if the pending-row delete after it is
                        // rolled back.
                        PBSQL.Delete(PBSession.GetCurrentSession().rtthis,
                            new DBStatement(new[]{ "delete from sr_portal_link where portal_id = ", "    and link_key = ", "    and service_name = 'BUSINESS' " }, new IPBValue[]{ ls_portal_id, ls_parentsessionno }),
                            new IPBValue[]{ ls_portal_id, ls_parentsessionno }, c__traveller.GetCurrentApplication().sqlca);
                        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
                        {
                            PBSQL.Commit(PBSession.GetCurrentSession().rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                        else
                        {
                            PBSQL.Rollback(PBSession.GetCurrentSession().rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }

                        // Removes the pending details, so a denied application leaves no pending
                        // row behind when this delete succeeds.
                        PBSQL.Delete(PBSession.GetCurrentSession().rtthis,
                            new DBStatement(new[]{ "delete from sr_bus_dir_dets_pending where name_id = ", " " }, new IPBValue[]{ ll_bus_name_id }),
                            new IPBValue[]{ ll_bus_name_id }, c__traveller.GetCurrentApplication().sqlca);
                        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
                        {
                            PBSQL.Commit(PBSession.GetCurrentSession().rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                        else
                        {
                            PBSQL.Rollback(PBSession.GetCurrentSession().rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                    }
                    else
                    {
                        // Skips the copy when the link key is null or empty, leaving the pending
                        // row untouched.
                        if (!(PBSystemFunctions.IsNull(ls_parentsessionno) | ls_parentsessionno == ""))
                        {
                            // Written to status_ind for every row copied here.
                            ls_login_ind = "A";
                            // The 22 entries must stay in the same order as the select's column
                            // list; the last one overwrites ls_portal_id with the pending row's
                            // portal_id.
                            IPBValue[] details_out = new IPBValue[]{ ls_po_addr_1, ls_po_addr_2, ls_po_suburb, ls_po_pcode, ls_web_url, ls_service_desc, ls_company_desc, ls_category_1, ls_category_2, ls_category_4, ls_pay_cash, ls_pay_cheque, ls_pay_eftpos, ls_pay_visa, ls_pay_master, ls_pay_amex, ls_pay_bpay, ls_pay_ppal, ls_heard_about, ls_search_string, ls_ebulletin_ind, ls_portal_id };
                            PBSQL.Select(PBSession.GetCurrentSession().rtthis,
                                new DBStatement(new DBStatement(new[]{ "select po_addr_1,   po_addr_2,   po_suburb,   po_pcode,   web_url,   service_desc,   company_desc,   category_1,   category_2,   category_4,   pay_cash,   pay_cheque,   pay_eftpos,   pay_visa,   pay_master,   pay_amex,   pay_bpay,   pay_ppal,   heard_about,   search_string,   ebulletin_ind,   portal_id     from sr_bus_dir_dets_pending    where name_id = ", " " }, new IPBValue[]{ ll_bus_name_id }), OutputVars(22)),
                                new IPBValue[]{ ll_bus_name_id }, details_out, DataTypes(PBDataType.String, 22), c__traveller.GetCurrentApplication().sqlca);
                            ls_po_addr_1 = (PBString)details_out[0];
                            ls_po_addr_2 = (PBString)details_out[1];
                            ls_po_suburb = (PBString)details_out[2];
                            ls_po_pcode = (PBString)details_out[3];
                            ls_web_url = (PBString)details_out[4];
                            ls_service_desc = (PBString)details_out[5];
                            ls_company_desc = (PBString)details_out[6];
                            ls_category_1 = (PBString)details_out[7];
                            ls_category_2 = (PBString)details_out[8];
                            ls_category_4 = (PBString)details_out[9];
                            ls_pay_cash = (PBString)details_out[10];
                            ls_pay_cheque = (PBString)details_out[11];
                            ls_pay_eftpos = (PBString)details_out[12];
                            ls_pay_visa = (PBString)details_out[13];
                            ls_pay_master = (PBString)details_out[14];
                            ls_pay_amex = (PBString)details_out[15];
                            ls_pay_bpay = (PBString)details_out[16];
                            ls_pay_ppal = (PBString)details_out[17];
                            ls_heard_about = (PBString)details_out[18];
                            ls_search_string = (PBString)details_out[19];
                            ls_ebulletin_ind = (PBString)details_out[20];
                            ls_portal_id = (PBString)details_out[21];
                            // The insert is attempted only when the pending row was read
                            // successfully.
                            if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
                            {
                                // Builds the 27 text pieces that surround the 26 values: piece 0
                                // is the insert head, pieces 1 to 25 are separators and piece 26
                                // closes the list, so value i sits between piece i and piece i+1.
                                string[] insert_sql = new string[27];
                                insert_sql[0] = "insert into sr_bus_dir_dets (name_id,   po_addr_1,   po_addr_2,   po_suburb,   po_pcode,   web_url,   service_desc,   company_desc,   category_1,   category_2,   category_4,   pay_cash,   pay_cheque,   pay_eftpos,   pay_visa,   pay_master,   pay_amex,   pay_bpay,   pay_ppal,   status_ind,   user_id,   password,   ebulletin_ind,   search_string,   heard_about,   portal_id)   values (";
                                for (int li_part = 1; li_part < 26; li_part++)
                                {
                                    insert_sql[li_part] = ",   ";
                                }
                                insert_sql[26] = ")";
                                // Order must match the 26 columns named in the insert text.
                                // user_id and password take ls_logins and ls_passwd, which nothing
                                // in this method assigns, so they keep PBString.DefaultValue.
                                IPBValue[] insert_values = new IPBValue[]{ ll_bus_name_id, ls_po_addr_1, ls_po_addr_2, ls_po_suburb, ls_po_pcode, ls_web_url, ls_service_desc, ls_company_desc, ls_category_1, ls_category_2, ls_category_4, ls_pay_cash, ls_pay_cheque, ls_pay_eftpos, ls_pay_visa, ls_pay_master, ls_pay_amex, ls_pay_bpay, ls_pay_ppal, ls_login_ind, ls_logins, ls_passwd, ls_ebulletin_ind, ls_search_string, ls_heard_about, ls_portal_id };
                                PBSQL.Insert(PBSession.GetCurrentSession().rtthis,
                                    new DBStatement(insert_sql, insert_values),
                                    insert_values, c__traveller.GetCurrentApplication().sqlca);
                                // The insert is committed before the pending row is deleted. A
                                // failed insert is rolled back and the pending row stays in place.
                                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
                                {
                                    PBSQL.Commit(PBSession.GetCurrentSession().rtthis, c__traveller.GetCurrentApplication().sqlca);
                                    // Runs as its own transaction after the insert commit, so a
                                    // failure here rolls back only this delete and leaves both the
                                    // new row and the pending row present.
                                    PBSQL.Delete(PBSession.GetCurrentSession().rtthis,
                                        new DBStatement(new[]{ "delete from sr_bus_dir_dets_pending where name_id = ", " " }, new IPBValue[]{ ll_bus_name_id }),
                                        new IPBValue[]{ ll_bus_name_id }, c__traveller.GetCurrentApplication().sqlca);
                                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
                                    {
                                        PBSQL.Commit(PBSession.GetCurrentSession().rtthis, c__traveller.GetCurrentApplication().sqlca);
                                    }
                                    else
                                    {
                                        PBSQL.Rollback(PBSession.GetCurrentSession().rtthis, c__traveller.GetCurrentApplication().sqlca);
                                    }
                                }
                                else
                                {
                                    PBSQL.Rollback(PBSession.GetCurrentSession().rtthis, c__traveller.GetCurrentApplication().sqlca);
                                }
                            }

                        }

                    }

                }


            }

        }
        else
        {
            // Replaces any message from the first lookup, since an unreadable action also lands
            // here.
            lb_err = true;
            lc_err = "Unable to verify - invalid Action completed";
        }

        // lb_err reflects the action, portal-user and service-name lookups only; whether the
        // deletes, insert or commits succeeded does not change it.
        if (lb_err == false)
        {
            // The action id is stored as a decimal key so the event can be traced back to the
            // action.
            stru_event.s_key_id.AssignFrom((PBDecimal)act_id);
            stru_event.s_class = "A";
            stru_event.s_type = "Portal Verification";
            stru_event.s_desc = "Successful";
        }
        else
        {
            stru_event.s_key_id.AssignFrom((PBDecimal)act_id);
            stru_event.s_class = "A";
            stru_event.s_type = "Portal Verification";
            // Left caps the description at 500 characters; "Failed: " takes 8 of them, leaving up
            // to 492 for the error text.
            stru_event.s_desc = PBSystemFunctions.Left("Failed: " + lc_err, 500);
        }

        // Hands the filled structure to f_rs_set_event_entry as the last step on every path.
        c__f_rs_set_event_entry.f_rs_set_event_entry(stru_event);
    }

     /// <summary>
     /// Returns count output descriptors, each built with false; count must equal the number of
     /// columns the select returns.
     /// </summary>
     private static DBOutputVarInfo[] OutputVars(int count)
    {
        DBOutputVarInfo[] vars = new DBOutputVarInfo[count];
        for (int li_i = 0; li_i < count; li_i++)
        {
            vars[li_i] = new DBOutputVarInfo(false);
        }
        return vars;
    }

     /// <summary>
     /// Returns an array with type repeated count times, for selects whose columns all share one
     /// type, as in the 3- and 22-column reads.
     /// </summary>
     private static PBDataType[] DataTypes(PBDataType type, int count)
    {
        PBDataType[] types = new PBDataType[count];
        for (int li_i = 0; li_i < count; li_i++)
        {
            types[li_i] = type;
        }
        return types;
    }

     /// <summary>
     /// Parameterless constructor with no setup; the function itself is static.
     /// </summary>
     public c__f_rs_proc_business_verify()
    {
    }
}
