/*
 * Answers two web-service style requests after checking the caller's user id and password through
 * f_check_login. One builds a two-level list of closure system types, each with its ordered
 * closure codes; the other returns provider contact records for one provider number. When
 * validation fails, both copy the login result's status and message into the returned list and run
 * no queries. Each reads through PowerBuilder cursors on the application's shared sqlca, fetching
 * row by row until SQLCode is no longer zero, and each ends by disconnecting sqlca unless the
 * login message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_admin : PBNonVisualObject
{
    /// <summary>
    /// Returns a c__other_stats_list whose other_stats_dets holds one entry per fetched row of
    /// sr_syst_closure. Each entry carries its own closure_code_dets array, filled from
    /// sr_closure_codes for that system type in order_no order. On a failed login the list carries
    /// only ws_status and ws_message.
    /// </summary>
    [PBFunction("ws_get_closure_codes", PBModifier.None, PBFunctionType.Function)]
    public virtual c__other_stats_list ws_get_closure_codes(PBString user_id, PBString password)
    {
        PBLong ws_status = PBLong.DefaultValue;
        PBLong order_no = PBLong.DefaultValue;
        PBLong concat_ctr = PBLong.DefaultValue;
        PBLong ctr = PBLong.DefaultValue;
        PBLong prev_order_no = PBLong.DefaultValue;
        PBString system_type = PBString.DefaultValue;
        PBString closure_description = PBString.DefaultValue;
        PBString quick_description = PBString.DefaultValue;
        PBString service_code = PBString.DefaultValue;
        PBString request_code = PBString.DefaultValue;
        PBString function_code = PBString.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        // Created before the login check so that both the failed-login path and the query path
        // return this same object.
        c__other_stats_list list_data = (c__other_stats_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__other_stats_list));
        c__login_result login_returns = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        PBTransaction sqlca1 = null;
        DBCursor closure_types = null;
        DBCursor closure_codes = null;
        // The login result is cloned and its three fields copied into locals; ws_message is read
        // again at the end to decide whether sqlca is disconnected.
        login_returns = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        validated = login_returns.validated;
        ws_status = login_returns.ws_status;
        ws_message = login_returns.ws_message;
        // A failed login skips all database work, so sqlca1 is never created and neither
        // connection is stopped on this path.
        if ((bool)(validated == new PBBoolean(false)))
        {
            list_data.ws_status = ws_status;
            list_data.ws_message = ws_message;
        }
        else
        {
            // sqlca1 copies DBMS, Database, ServerName and DBParm from the application's sqlca,
            // giving a second connection with the same settings. The inner closure-code cursor
            // runs on it while the outer cursor stays open on sqlca. Each loop tests the SQLCode
            // of its own transaction, so running out of inner rows does not end the outer loop.
            sqlca1 = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
            sqlca1.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            sqlca1.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            sqlca1.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
            sqlca1.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            // sqlca1 is connected here and disconnected after the types cursor is closed.
            PBSQL.Start(PBSession.CurrentSession.rtthis, sqlca1, c__traveller.GetCurrentApplication().FreeDBLibraries);
            // The outer cursor reads every closure system type with its description through the
            // application's sqlca; the query has no where clause and no order by, so entries
            // follow whatever order the database returns.
            closure_types = new DBCursor("__DBVARPrefix_c2", new string[1] { "select system_type,description from sr_syst_closure " }, null, c__traveller.GetCurrentApplication().sqlca);
            if (closure_types == null)
            {
                closure_types = new DBCursor("__DBVARPrefix_c2", new string[1] { "select system_type,description from sr_syst_closure " }, null, c__traveller.GetCurrentApplication().sqlca);
            }
            PBSQL.Open(PBSession.CurrentSession.rtthis, closure_types);
            // Each pass fetches one type row. After the last row SQLCode is no longer zero, so the
            // if below is skipped and the loop exits; an error code ends the loop the same way.
            do
            {
                IPBValue[] lv_closure_type = new IPBValue[2] { system_type, closure_description };
                DBOutputVarInfo[] outputVariables1 = new DBOutputVarInfo[2]
                {
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)
                };
                DBStatement statement1 = new DBStatement(outputVariables1, DBFetchDirection.Next);
                PBDataType[] type1 = new PBDataType[2];
                type1[0] = PBDataType.String;
                type1[1] = PBDataType.String;
                // Fetch writes into lv_closure_type, not into the locals, so the next two lines
                // copy the fetched values back.
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, closure_types, statement1, type1, lv_closure_type);
                system_type = (PBString)lv_closure_type[0];
                closure_description = (PBString)lv_closure_type[1];
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    // concat_ctr counts successful type rows and is the position in
                    // other_stats_dets written for this type; the first type goes to position 1.
                    concat_ctr++;
                    ((c__other_stats_details)((PBArray)list_data.other_stats_dets)[list_data.other_stats_dets.Extend((int)concat_ctr)]).other_stats_code = system_type;
                    ((c__other_stats_details)((PBArray)list_data.other_stats_dets)[list_data.other_stats_dets.Extend((int)concat_ctr)]).other_stats_desc = closure_description;
                    // ctr restarts at zero so that this type's closure codes fill
                    // closure_code_dets from position 1.
                    ctr = (PBLong)new PBInt(0);
                    // system_type is passed as the bind value that follows the "where system_type
                    // = " text, so each type gets its own cursor over its codes, sorted by
                    // order_no. The cursor is opened below and closed after its loop, once per
                    // type.
                    closure_codes = new DBCursor("__DBVARPrefix_c1", new string[2]
                    {
                        "select order_no,description,service_code,request_code,function_code    from sr_closure_codes    where system_type = ",
                        "    order by order_no "
                    }, new IPBValue[1] { system_type }, sqlca1);
                    if (closure_codes == null)
                    {
                        closure_codes = new DBCursor("__DBVARPrefix_c1", new string[2]
                        {
                            "select order_no,description,service_code,request_code,function_code    from sr_closure_codes    where system_type = ",
                            "    order by order_no "
                        }, new IPBValue[1] { system_type }, sqlca1);
                    }
                    PBSQL.Open(PBSession.CurrentSession.rtthis, closure_codes);
                    do
                    {
                        IPBValue[] lv_closure_code = new IPBValue[5] { order_no, quick_description, service_code, request_code, function_code };
                        DBOutputVarInfo[] outputVariables2 = new DBOutputVarInfo[5]
                        {
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false)
                        };
                        DBStatement statement2 = new DBStatement(outputVariables2, DBFetchDirection.Next);
                        PBDataType[] type2 = new PBDataType[5];
                        // order_no is fetched as Decimal and then cast to PBLong in the assignment
                        // after the fetch.
                        type2[0] = PBDataType.Decimal;
                        type2[1] = PBDataType.String;
                        type2[2] = PBDataType.String;
                        type2[3] = PBDataType.String;
                        type2[4] = PBDataType.String;
                        PBSQL.Fetch(PBSession.CurrentSession.rtthis, closure_codes, statement2, type2, lv_closure_code);
                        order_no = (PBLong)lv_closure_code[0];
                        quick_description = (PBString)lv_closure_code[1];
                        service_code = (PBString)lv_closure_code[2];
                        request_code = (PBString)lv_closure_code[3];
                        function_code = (PBString)lv_closure_code[4];
                        // Only a successful fetch on sqlca1 adds a code; the final fetch that
                        // finds no row leaves closure_code_dets unchanged and ends the inner loop.
                        if ((bool)(sqlca1.SQLCode == (PBLong)new PBInt(0)))
                        {
                            // When order_no is more than one past prev_order_no, one filler entry
                            // is added before the real code, with order_no set to prev_order_no +
                            // 1 and an empty quick_description. Example: prev_order_no 3 and
                            // order_no 6 give a filler entry 4 followed by entry 6, and 5 gets no
                            // entry because only one filler is written per gap. On the first
                            // fetch, prev_order_no is zero, so a first code of 1 adds no filler.
                            if ((bool)(order_no > (prev_order_no + (PBLong)new PBInt(1))))
                            {
                                ctr++;
                                ((c__closure_codes_details)((PBArray)((c__other_stats_details)((PBArray)list_data.other_stats_dets)[list_data.other_stats_dets.Extend((int)concat_ctr)]).closure_code_dets)[((c__other_stats_details)((PBArray)list_data.other_stats_dets)[list_data.other_stats_dets.Extend((int)concat_ctr)]).closure_code_dets.Extend((int)ctr)]).order_no = prev_order_no + (PBLong)new PBInt(1);
                                ((c__closure_codes_details)((PBArray)((c__other_stats_details)((PBArray)list_data.other_stats_dets)[list_data.other_stats_dets.Extend((int)concat_ctr)]).closure_code_dets)[((c__other_stats_details)((PBArray)list_data.other_stats_dets)[list_data.other_stats_dets.Extend((int)concat_ctr)]).closure_code_dets.Extend((int)ctr)]).quick_description = new PBString("");
                            }
                            // ctr is incremented again so the real code lands after any filler,
                            // and all five fetched fields are written to that same position.
                            ctr++;
                            ((c__closure_codes_details)((PBArray)((c__other_stats_details)((PBArray)list_data.other_stats_dets)[list_data.other_stats_dets.Extend((int)concat_ctr)]).closure_code_dets)[((c__other_stats_details)((PBArray)list_data.other_stats_dets)[list_data.other_stats_dets.Extend((int)concat_ctr)]).closure_code_dets.Extend((int)ctr)]).order_no = order_no;
                            ((c__closure_codes_details)((PBArray)((c__other_stats_details)((PBArray)list_data.other_stats_dets)[list_data.other_stats_dets.Extend((int)concat_ctr)]).closure_code_dets)[((c__other_stats_details)((PBArray)list_data.other_stats_dets)[list_data.other_stats_dets.Extend((int)concat_ctr)]).closure_code_dets.Extend((int)ctr)]).quick_description = quick_description;
                            ((c__closure_codes_details)((PBArray)((c__other_stats_details)((PBArray)list_data.other_stats_dets)[list_data.other_stats_dets.Extend((int)concat_ctr)]).closure_code_dets)[((c__other_stats_details)((PBArray)list_data.other_stats_dets)[list_data.other_stats_dets.Extend((int)concat_ctr)]).closure_code_dets.Extend((int)ctr)]).service_code = service_code;
                            ((c__closure_codes_details)((PBArray)((c__other_stats_details)((PBArray)list_data.other_stats_dets)[list_data.other_stats_dets.Extend((int)concat_ctr)]).closure_code_dets)[((c__other_stats_details)((PBArray)list_data.other_stats_dets)[list_data.other_stats_dets.Extend((int)concat_ctr)]).closure_code_dets.Extend((int)ctr)]).request_code = request_code;
                            ((c__closure_codes_details)((PBArray)((c__other_stats_details)((PBArray)list_data.other_stats_dets)[list_data.other_stats_dets.Extend((int)concat_ctr)]).closure_code_dets)[((c__other_stats_details)((PBArray)list_data.other_stats_dets)[list_data.other_stats_dets.Extend((int)concat_ctr)]).closure_code_dets.Extend((int)ctr)]).function_code = function_code;
                            // prev_order_no keeps the last order_no written; the gap test above
                            // compares against it on the next fetch.
                            prev_order_no = order_no;
                        }
                    }
                    while ((bool)(sqlca1.SQLCode == (PBLong)new PBInt(0)));
                    // The inner cursor is closed before the next outer fetch, and the next type's
                    // cursor is then created under the same name.
                    PBSQL.Close(PBSession.CurrentSession.rtthis, closure_codes);
                }
            }
            while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
            // Both cursors are closed before sqlca1 is stopped; sqlca1 is created, used and
            // disconnected only within this method.
            PBSQL.Close(PBSession.CurrentSession.rtthis, closure_types);
            PBSQL.Stop(PBSession.CurrentSession.rtthis, sqlca1);
            // Pos returns 0 when "database" does not occur in the login message, and ctr is reused
            // to hold that position. Only in that case is the application's sqlca disconnected; a
            // message containing "database" leaves that connection open.
            ctr = PBSystemFunctions.Pos(ws_message, new PBString("database"));
            if ((bool)(ctr == (PBLong)new PBInt(0)))
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }

        // The caller receives either the login failure fields or the filled type list; ws_status
        // and ws_message are set on the list only on the failure path.
        return list_data;
    }

    /// <summary>
    /// Returns a c__provider_list whose provider_det array holds one entry for each sr_providers
    /// row matching the given provider_no. On a failed login the list carries only ws_status and
    /// ws_message.
    /// </summary>
    [PBFunction("ws_get_provider_summary", PBModifier.None, PBFunctionType.Function)]
    public virtual c__provider_list ws_get_provider_summary(PBString user_id, PBString password, PBString provider_no)
    {
        PBLong ws_status = PBLong.DefaultValue;
        PBLong concat_ctr = PBLong.DefaultValue;
        PBLong message_pos = PBLong.DefaultValue;
        PBString provider_name = PBString.DefaultValue;
        PBString address_line_1 = PBString.DefaultValue;
        PBString address_line_2 = PBString.DefaultValue;
        PBString postcode = PBString.DefaultValue;
        PBString bh_telephone = PBString.DefaultValue;
        PBString ah_telephone = PBString.DefaultValue;
        PBString fax_no = PBString.DefaultValue;
        PBString contact_name = PBString.DefaultValue;
        PBString contact_phone = PBString.DefaultValue;
        PBString contact_mobile = PBString.DefaultValue;
        PBString notify_ind = PBString.DefaultValue;
        PBString email_address = PBString.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        c__provider_list list_data = (c__provider_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__provider_list));
        // detail_data is a single working object that is refilled for each row; the list stores
        // the result of PBClone on it rather than detail_data itself.
        c__provider_details detail_data = (c__provider_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__provider_details));
        c__login_result login_returns = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        DBCursor provider_det = null;
        login_returns = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        validated = login_returns.validated;
        ws_status = login_returns.ws_status;
        ws_message = login_returns.ws_message;
        // Unlike the closure-code method, the disconnect check at the end sits outside this if, so
        // it also runs after a failed login.
        if ((bool)(validated == new PBBoolean(false)))
        {
            list_data.ws_status = ws_status;
            list_data.ws_message = ws_message;
        }
        else
        {
            // provider_no is bound after "where provider_no = " and is also the first fetch
            // target, so after a successful fetch the argument variable holds the value read from
            // the row.
            provider_det = new DBCursor("__DBVARPrefix_c1", new string[2]
            {
                "select provider_no,provider_name,address_line_1,address_line_2,postcode,   bh_telephone,ah_telephone,fax_no,contact_name,contact_phone,   contact_mobile,notify_ind,email_address from sr_providers    where provider_no = ",
                " "
            }, new IPBValue[1] { provider_no }, c__traveller.GetCurrentApplication().sqlca);
            if (provider_det == null)
            {
                provider_det = new DBCursor("__DBVARPrefix_c1", new string[2]
                {
                    "select provider_no,provider_name,address_line_1,address_line_2,postcode,   bh_telephone,ah_telephone,fax_no,contact_name,contact_phone,   contact_mobile,notify_ind,email_address from sr_providers    where provider_no = ",
                    " "
                }, new IPBValue[1] { provider_no }, c__traveller.GetCurrentApplication().sqlca);
            }
            PBSQL.Open(PBSession.CurrentSession.rtthis, provider_det);
            // Fetching continues until sqlca.SQLCode is not zero, and each successful row is
            // appended, so a provider number with no matching rows returns an empty provider_det.
            do
            {
                IPBValue[] lv_provider = new IPBValue[13]
                {
                    provider_no,
                    provider_name,
                    address_line_1,
                    address_line_2,
                    postcode,
                    bh_telephone,
                    ah_telephone,
                    fax_no,
                    contact_name,
                    contact_phone,
                    contact_mobile,
                    notify_ind,
                    email_address
                };
                DBOutputVarInfo[] outputVariables = new DBOutputVarInfo[13]
                {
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
                };
                DBStatement statement = new DBStatement(outputVariables, DBFetchDirection.Next);
                PBDataType[] type = new PBDataType[13];
                type[0] = PBDataType.String;
                type[1] = PBDataType.String;
                type[2] = PBDataType.String;
                type[3] = PBDataType.String;
                type[4] = PBDataType.String;
                type[5] = PBDataType.String;
                type[6] = PBDataType.String;
                type[7] = PBDataType.String;
                type[8] = PBDataType.String;
                type[9] = PBDataType.String;
                type[10] = PBDataType.String;
                type[11] = PBDataType.String;
                type[12] = PBDataType.String;
                // All thirteen columns are fetched as strings; the select list, lv_provider and
                // the type array must stay in the same column order, since values are matched by
                // position.
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, provider_det, statement, type, lv_provider);
                provider_no = (PBString)lv_provider[0];
                provider_name = (PBString)lv_provider[1];
                address_line_1 = (PBString)lv_provider[2];
                address_line_2 = (PBString)lv_provider[3];
                postcode = (PBString)lv_provider[4];
                bh_telephone = (PBString)lv_provider[5];
                ah_telephone = (PBString)lv_provider[6];
                fax_no = (PBString)lv_provider[7];
                contact_name = (PBString)lv_provider[8];
                contact_phone = (PBString)lv_provider[9];
                contact_mobile = (PBString)lv_provider[10];
                notify_ind = (PBString)lv_provider[11];
                email_address = (PBString)lv_provider[12];
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    // concat_ctr gives the position of the next entry, starting at 1, and the
                    // fetched fields are copied into detail_data before it is cloned into that
                    // position.
                    concat_ctr++;
                    detail_data.provider_no = provider_no;
                    detail_data.provider_name = provider_name;
                    detail_data.address_line_1 = address_line_1;
                    detail_data.address_line_2 = address_line_2;
                    detail_data.postcode = postcode;
                    detail_data.bh_telephone = bh_telephone;
                    detail_data.ah_telephone = ah_telephone;
                    detail_data.fax_no = fax_no;
                    detail_data.contact_name = contact_name;
                    detail_data.contact_phone = contact_phone;
                    detail_data.contact_mobile = contact_mobile;
                    detail_data.notify_ind = notify_ind;
                    detail_data.email_address = email_address;
                    ((PBArray)list_data.provider_det)[list_data.provider_det.Extend((int)concat_ctr)] = (c__provider_details)PBSystemFunctions.PBClone((PBPowerObject)detail_data);
                }
            }
            while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
            // Only the cursor is closed here; the sqlca disconnect that follows depends on the
            // login message.
            PBSQL.Close(PBSession.CurrentSession.rtthis, provider_det);
        }

        // As in the closure-code method, Pos gives 0 when "database" is absent from ws_message,
        // and only then is sqlca disconnected. On both paths ws_message comes from f_check_login,
        // so the login text alone decides this.
        message_pos = PBSystemFunctions.Pos(ws_message, new PBString("database"));
        if ((bool)(message_pos == (PBLong)new PBInt(0)))
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        return list_data;
    }
}
