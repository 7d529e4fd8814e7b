/*
 * Processes a completed action on a portal service request. It looks up the action's outcome; for
 * a VERIFIED or APPLICATION DENIED outcome it then resolves the request, the requesting portal
 * user, the matching portal service name and the staged raw-detail GUID. A denied outcome deletes
 * the portal link and the staged sr_cd_raw_det row. A verified outcome copies the staged row into
 * sr_cd_list_det, inserting or updating according to a count of existing rows, and then deletes
 * the staged row. Every statement runs on the application's shared sqlca transaction, and its
 * SQLCode, read right after each call, picks the next step; the final step writes one portal
 * verification event built from approved and in_html_body.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

/// <summary>
/// Registers the class with the PowerBuilder runtime as a global function group, so the static
/// method below is the callable entry point.
/// </summary>
[PBGroup("f_rs_proc_community_verify", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_proc_community_verify : PBFunction_Object
{
    [PBFunction("f_rs_proc_community_verify", PBModifier.None, PBFunctionType.GlobalFunction)]
    public static void f_rs_proc_community_verify(PBLong act_id)
    {
        PBLong name_id = PBLong.DefaultValue;
        PBLong request_id = PBLong.DefaultValue;
        // Receives the count of sr_cd_list_det rows that already carry the staged GUID; zero
        // chooses an insert and any other count an update.
        PBLong duplicates = PBLong.DefaultValue;
        PBDecimal service_amt = new PBDecimal(new decimal(0), 2);
        // Compared in upper case against VERIFIED and APPLICATION DENIED to choose the branch, so
        // stored text such as "Verified" also matches.
        PBString act_outcome = PBString.DefaultValue;
        // Holds the failure message for the event. The branch that sets approved to true also sets
        // this text, and a later failure can replace an earlier message.
        PBString in_html_body = PBString.DefaultValue;
        PBString email_addr = PBString.DefaultValue;
        PBString service_name = PBString.DefaultValue;
        PBString service_code = PBString.DefaultValue;
        PBString request_code = PBString.DefaultValue;
        PBString function_code = PBString.DefaultValue;
        PBString user_type = PBString.DefaultValue;
        PBString portal_id = PBString.DefaultValue;
        PBString organise_name = PBString.DefaultValue;
        PBString cd_service_name = PBString.DefaultValue;
        PBString organise_type = PBString.DefaultValue;
        PBString hrs_of_op = PBString.DefaultValue;
        PBString loc_addr_txt = PBString.DefaultValue;
        PBString loc_loc_code = PBString.DefaultValue;
        PBString po_addr_ind = PBString.DefaultValue;
        PBString po_addr_txt = PBString.DefaultValue;
        PBString facebook_txt = PBString.DefaultValue;
        PBString twitter_txt = PBString.DefaultValue;
        PBString contact_name = PBString.DefaultValue;
        PBString position_txt = PBString.DefaultValue;
        PBString cd_email_addr = PBString.DefaultValue;
        PBString phone_no = PBString.DefaultValue;
        PBString mobile_no = PBString.DefaultValue;
        PBString fax_no = PBString.DefaultValue;
        PBString service_area = PBString.DefaultValue;
        PBString free_ind = PBString.DefaultValue;
        PBString service_cost_desc = PBString.DefaultValue;
        PBString referral_desc = PBString.DefaultValue;
        PBString eligibility_desc = PBString.DefaultValue;
        PBString waiting_list_ind = PBString.DefaultValue;
        PBString volunteer_op_ind = PBString.DefaultValue;
        PBString wchair_acc_ind = PBString.DefaultValue;
        PBString pub_tran_acc_ind = PBString.DefaultValue;
        PBString audience_type = PBString.DefaultValue;
        PBString affiliate_txt = PBString.DefaultValue;
        PBString agm_desc = PBString.DefaultValue;
        PBString more_info_desc = PBString.DefaultValue;
        PBString comment_txt = PBString.DefaultValue;
        PBString cd_status = PBString.DefaultValue;
        PBString finalised_ind = PBString.DefaultValue;
        PBString cd_ldet_guid = PBString.DefaultValue;
        PBString list_desc = PBString.DefaultValue;
        PBString website_txt = PBString.DefaultValue;
        PBString meet_addr_ind = PBString.DefaultValue;
        PBString meet_addr_txt = PBString.DefaultValue;
        PBString involvement = PBString.DefaultValue;
        PBString notify_cust_ind = PBString.DefaultValue;
        // False marks success and true marks failure. It is set to false only when the outcome
        // lookup succeeds, and it is set to true in each branch that records a message; the final
        // check maps false to "Successful".
        PBBoolean approved = PBBoolean.DefaultValue;
        // Created through the current session so the runtime owns the event structure; it is
        // filled only at the end and then passed to f_rs_set_event_entry.
        c__st_rs_event_ret event_rec = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
        IPBValue[] outcomeOut = new IPBValue[] { act_outcome };
        // The current session's runtime handle is passed into each embedded SQL call in this
        // function.
        IntPtr outcomeRt = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        string[] outcomeParts = new string[2];
        // The SQL text is split into parts, and the values in the input array are bound between
        // consecutive parts. Two parts take one value here: the action id goes right after
        // "a.action_id =".
        outcomeParts[0] = "select v.action_name " +
    "    from sr_assigned_to a left outer join view_sr_actn_comp v on v.action_" +
    "code = a.outcome_code " +
    "   where a.action_id = ";
        outcomeParts[1] = " ";
        IPBValue[] outcomeIn = new IPBValue[] { act_id };
        // Builds the statement from parts and inputs, then wraps it with one output descriptor per
        // selected column; here there is a single column.
        DBStatement outcomeStmt = new DBStatement(outcomeParts, outcomeIn);
        DBOutputVarInfo[] outcomeVars = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
        DBStatement outcomeSelect = new DBStatement(outcomeStmt, outcomeVars);
        outcomeIn = new IPBValue[] { act_id };
        // The type array must line up one-to-one with the output array, so the selected
        // action_name is read as a string.
        PBDataType[] outcomeTypes = new PBDataType[] { PBDataType.String };
        // Runs a singleton select that fills outcomeOut and sets sqlca.SQLCode: 0 when a row was
        // found, 100 when none was found, and negative on a database error.
        global::Sybase.PowerBuilder.DB.PBSQL.Select(outcomeRt, outcomeSelect, outcomeIn, outcomeOut, outcomeTypes, c__traveller.GetCurrentApplication().sqlca);
        // The fetched value is read back from the output array into the local before it is tested.
        act_outcome = (PBString)outcomeOut[0];
        // Only a zero code counts as finding the outcome; a not-found result and an error both
        // take the failure branch.
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
        {
            approved = new PBBoolean(false);
        }
        else
        {
            approved = new PBBoolean(true);
            // Keeps sqlca's error text alongside the message so that the event records why the
            // lookup failed.
            in_html_body = new PBString("Unable to find action completed -") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
        }
        // This test runs even after a failed lookup. If act_outcome then matches neither value,
        // the final else branch replaces the earlier message with the invalid-action text.
        if ((bool)(PBSystemFunctions.Upper(act_outcome) == new PBString("VERIFIED") | PBSystemFunctions.Upper(act_outcome) == new PBString("APPLICATION DENIED")))
        {
            // Six outputs in the order of the select list: three codes, then name_id and
            // request_id as longs, then the notify indicator, matching requestTypes.
            IPBValue[] requestOut = new IPBValue[] { service_code, request_code, function_code, name_id, request_id, notify_cust_ind };
            IntPtr requestRt = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            string[] requestParts = new string[2];
            requestParts[0] = "select r.service_code,r.request_code,r.function_code,r.name_id,r.request_id,r.notify_" +
    "cust_ind " +
    "    from sr_assigned_to a left outer join sr_requests r on a.request_id = " +
    "r.request_id " +
    "   where a.action_id = ";
            requestParts[1] = " ";
            IPBValue[] requestIn = new IPBValue[] { act_id };
            DBStatement requestStmt = new DBStatement(requestParts, requestIn);
            DBOutputVarInfo[] requestVars = new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) };
            DBStatement requestSelect = new DBStatement(requestStmt, requestVars);
            requestIn = new IPBValue[] { act_id };
            PBDataType[] requestTypes = new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String };
            // Only the following user lookup's SQLCode is tested, and that lookup is keyed on the
            // name_id this row supplies.
            global::Sybase.PowerBuilder.DB.PBSQL.Select(requestRt, requestSelect, requestIn, requestOut, requestTypes, c__traveller.GetCurrentApplication().sqlca);
            service_code = (PBString)requestOut[0];
            request_code = (PBString)requestOut[1];
            function_code = (PBString)requestOut[2];
            name_id = (PBLong)requestOut[3];
            request_id = (PBLong)requestOut[4];
            notify_cust_ind = (PBString)requestOut[5];
            // Resolves the requester's portal account. user_type feeds the service-name lookup,
            // portal_id is used by the link delete on the denied path, and email_addr appears in a
            // failure message.
            IPBValue[] userOut = new IPBValue[] { portal_id, user_type, email_addr };
            IntPtr userRt = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            string[] userParts = new string[2];
            userParts[0] = "select portal_id,user_type,email_address " +
    "    from sr_portal_user " +
    "   where name_id = ";
            userParts[1] = " ";
            IPBValue[] userIn = new IPBValue[] { name_id };
            DBStatement userStmt = new DBStatement(userParts, userIn);
            DBOutputVarInfo[] userVars = new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) };
            DBStatement userSelect = new DBStatement(userStmt, userVars);
            userIn = new IPBValue[] { name_id };
            PBDataType[] userTypes = new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String };
            global::Sybase.PowerBuilder.DB.PBSQL.Select(userRt, userSelect, userIn, userOut, userTypes, c__traveller.GetCurrentApplication().sqlca);
            portal_id = (PBString)userOut[0];
            user_type = (PBString)userOut[1];
            email_addr = (PBString)userOut[2];
            // Any nonzero code, including no sr_portal_user row for name_id, ends processing with
            // a failure message and skips all writes.
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))
            {
                approved = new PBBoolean(true);
                in_html_body = new PBString("Unable to resolve usertype");
            }
            else
            {
                IPBValue[] serviceOut = new IPBValue[] { service_name };
                IntPtr serviceRt = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                // Five parts around four bound values: user_type, service_code, request_code and
                // function_code, in that order. The serviceIn order must match the column
                // comparisons here.
                string[] serviceParts = new string[5];
                serviceParts[0] = "select service_name " +
    "    from sr_portal_services " +
    "   where user_type = ";
                serviceParts[1] = " and " +
    "   service_code = ";
                serviceParts[2] = " and " +
    "   request_code = ";
                serviceParts[3] = " and " +
    "   function_code = ";
                serviceParts[4] = " ";
                IPBValue[] serviceIn = new IPBValue[] { user_type, service_code, request_code, function_code };
                DBStatement serviceStmt = new DBStatement(serviceParts, serviceIn);
                DBOutputVarInfo[] serviceVars = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
                DBStatement serviceSelect = new DBStatement(serviceStmt, serviceVars);
                serviceIn = new IPBValue[] { user_type, service_code, request_code, function_code };
                PBDataType[] serviceTypes = new PBDataType[] { PBDataType.String };
                global::Sybase.PowerBuilder.DB.PBSQL.Select(serviceRt, serviceSelect, serviceIn, serviceOut, serviceTypes, c__traveller.GetCurrentApplication().sqlca);
                service_name = (PBString)serviceOut[0];
                // Fails when no sr_portal_services row matches all four keys, and names the user's
                // email in the message.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))
                {
                    approved = new PBBoolean(true);
                    in_html_body = new PBString("Unable to resolve Service Name for user: ") + email_addr;
                }
                else
                {
                    // Looks up the staged raw-detail GUID for the request. Its SQLCode is not
                    // tested; the verified branch instead checks the GUID itself for null or
                    // empty.
                    IPBValue[] guidOut = new IPBValue[] { cd_ldet_guid };
                    IntPtr guidRt = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] guidParts = new string[2];
                    guidParts[0] = "select cd_ldet_guid " +
    "    from sr_cd_raw_det " +
    "   where request_id = ";
                    guidParts[1] = " ";
                    IPBValue[] guidIn = new IPBValue[] { request_id };
                    DBStatement guidStmt = new DBStatement(guidParts, guidIn);
                    DBOutputVarInfo[] guidVars = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
                    DBStatement guidSelect = new DBStatement(guidStmt, guidVars);
                    guidIn = new IPBValue[] { request_id };
                    PBDataType[] guidTypes = new PBDataType[] { PBDataType.String };
                    global::Sybase.PowerBuilder.DB.PBSQL.Select(guidRt, guidSelect, guidIn, guidOut, guidTypes, c__traveller.GetCurrentApplication().sqlca);
                    cd_ldet_guid = (PBString)guidOut[0];
                    // Turns off AutoCommit so each delete, insert or update below stays pending
                    // until the Commit or Rollback that follows it. Otherwise each statement would
                    // commit by itself and the Rollback calls would have nothing to undo.
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                    // The denied path removes the user's community link and the staged data, and
                    // writes nothing to sr_cd_list_det.
                    if ((bool)(PBSystemFunctions.Upper(act_outcome) == new PBString("APPLICATION DENIED")))
                    {
                        IntPtr linkRt = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                        string[] linkParts = new string[3];
                        // Three parts around two values: portal_id, then the GUID as link_key. The
                        // delete is limited to links whose service_name is COMMUNITY.
                        linkParts[0] = "delete from sr_portal_link where portal_id = ";
                        linkParts[1] = "    and link_key = ";
                        linkParts[2] = "    and service_name = 'COMMUNITY' ";
                        IPBValue[] linkIn = new IPBValue[] { portal_id, cd_ldet_guid };
                        DBStatement linkStmt = new DBStatement(linkParts, linkIn);
                        linkIn = new IPBValue[] { portal_id, cd_ldet_guid };
                        global::Sybase.PowerBuilder.DB.PBSQL.Delete(linkRt, linkStmt, linkIn, c__traveller.GetCurrentApplication().sqlca);
                        // The link delete is committed or rolled back on its own. The raw-detail
                        // delete below runs in either case, so a failed link delete does not stop
                        // it.
                        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                        {
                            global::Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                        else
                        {
                            global::Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                        // Deletes the staged raw-detail row that the denied application was based
                        // on, keyed by its GUID.
                        IntPtr rawDeleteRt = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                        string[] rawDeleteParts = new string[2];
                        rawDeleteParts[0] = "delete from sr_cd_raw_det where cd_ldet_guid = ";
                        rawDeleteParts[1] = " ";
                        IPBValue[] rawDeleteIn = new IPBValue[] { cd_ldet_guid };
                        DBStatement rawDeleteStmt = new DBStatement(rawDeleteParts, rawDeleteIn);
                        rawDeleteIn = new IPBValue[] { cd_ldet_guid };
                        global::Sybase.PowerBuilder.DB.PBSQL.Delete(rawDeleteRt, rawDeleteStmt, rawDeleteIn, c__traveller.GetCurrentApplication().sqlca);
                        // This outcome is also settled by its own commit or rollback. Neither
                        // delete on this path changes approved, so the event reports success here.
                        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                        {
                            global::Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                        else
                        {
                            global::Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                    }
                    else if ((bool)!(PBSystemFunctions.IsNull((PBAny)cd_ldet_guid) | cd_ldet_guid == new PBString("")))
                    {
                        // cd_status is not in the select list below, so "APPROVED" reaches the
                        // insert or update unchanged. finalised_ind is selected at position 13, so
                        // the staged row's value replaces the "Y".
                        cd_status = new PBString("APPROVED");
                        finalised_ind = new PBString("Y");
                        // 39 outputs in select-list order. cd_service_name receives the staged
                        // service_name and cd_email_addr receives the staged email_addr, which
                        // keeps them apart from the values found by the portal lookups.
                        IPBValue[] rawOut = new IPBValue[] { cd_ldet_guid, organise_name, cd_service_name, organise_type, audience_type, list_desc, hrs_of_op, loc_addr_txt, loc_loc_code, po_addr_ind, po_addr_txt, meet_addr_ind, meet_addr_txt, finalised_ind, website_txt, facebook_txt, twitter_txt, portal_id, contact_name, position_txt, cd_email_addr, phone_no, mobile_no, fax_no, service_area, free_ind, service_amt, service_cost_desc, referral_desc, eligibility_desc, waiting_list_ind, volunteer_op_ind, wchair_acc_ind, pub_tran_acc_ind, affiliate_txt, agm_desc, more_info_desc, comment_txt, involvement };
                        IntPtr rawRt = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                        string[] rawParts = new string[2];
                        rawParts[0] = "select cd_ldet_guid,   organise_name,   service_name,   organise_type,   audience_type," +
    "   list_desc,   hrs_of_op,   loc_addr_txt,   loc_loc_code,   po_addr_ind,   po_addr_txt," +
    "   meet_addr_ind,   meet_addr_txt,   finalised_ind,   website_txt,   facebook_txt,   twitter_txt," +
    "   portal_id,   contact_name,   position_txt,   email_addr,   phone_no,   mobile_no,   fax_no," +
    "   service_area,   free_ind,   service_amt,   service_cost_desc,   referral_desc,   eligibility_desc," +
    "   waiting_list_ind,   volunteer_op_ind,   wchair_acc_ind,   pub_tran_acc_ind,   affiliate_txt," +
    "   agm_desc,   more_info_desc,   comment_txt,   involvement " +
    "    from sr_cd_raw_det " +
    "   where cd_ldet_guid = ";
                        rawParts[1] = " ";
                        IPBValue[] rawIn = new IPBValue[] { cd_ldet_guid };
                        DBStatement rawStmt = new DBStatement(rawParts, rawIn);
                        // One output descriptor per selected column, 39 in all; the count must
                        // equal the length of rawOut and the number of columns in the select list.
                        DBOutputVarInfo[] rawVars = new DBOutputVarInfo[39];
                        for (int col = 0; col < rawVars.Length; col++)
                        {
                            rawVars[col] = new DBOutputVarInfo(false);
                        }
                        DBStatement rawSelect = new DBStatement(rawStmt, rawVars);
                        rawIn = new IPBValue[] { cd_ldet_guid };
                        // Every column is read as a string except index 26, service_amt, which is
                        // decimal. Adding a column before it would shift that index and break the
                        // PBDecimal cast.
                        PBDataType[] rawTypes = new PBDataType[39];
                        for (int col = 0; col < rawTypes.Length; col++)
                        {
                            rawTypes[col] = PBDataType.String;
                        }
                        rawTypes[26] = PBDataType.Decimal;
                        global::Sybase.PowerBuilder.DB.PBSQL.Select(rawRt, rawSelect, rawIn, rawOut, rawTypes, c__traveller.GetCurrentApplication().sqlca);
                        // These assignments follow the rawOut indexes, which must mirror the
                        // select list. portal_id at index 17 is replaced by the staged row's
                        // value.
                        cd_ldet_guid = (PBString)rawOut[0];
                        organise_name = (PBString)rawOut[1];
                        cd_service_name = (PBString)rawOut[2];
                        organise_type = (PBString)rawOut[3];
                        audience_type = (PBString)rawOut[4];
                        list_desc = (PBString)rawOut[5];
                        hrs_of_op = (PBString)rawOut[6];
                        loc_addr_txt = (PBString)rawOut[7];
                        loc_loc_code = (PBString)rawOut[8];
                        po_addr_ind = (PBString)rawOut[9];
                        po_addr_txt = (PBString)rawOut[10];
                        meet_addr_ind = (PBString)rawOut[11];
                        meet_addr_txt = (PBString)rawOut[12];
                        finalised_ind = (PBString)rawOut[13];
                        website_txt = (PBString)rawOut[14];
                        facebook_txt = (PBString)rawOut[15];
                        twitter_txt = (PBString)rawOut[16];
                        portal_id = (PBString)rawOut[17];
                        contact_name = (PBString)rawOut[18];
                        position_txt = (PBString)rawOut[19];
                        cd_email_addr = (PBString)rawOut[20];
                        phone_no = (PBString)rawOut[21];
                        mobile_no = (PBString)rawOut[22];
                        fax_no = (PBString)rawOut[23];
                        service_area = (PBString)rawOut[24];
                        free_ind = (PBString)rawOut[25];
                        service_amt = (PBDecimal)rawOut[26];
                        service_cost_desc = (PBString)rawOut[27];
                        referral_desc = (PBString)rawOut[28];
                        eligibility_desc = (PBString)rawOut[29];
                        waiting_list_ind = (PBString)rawOut[30];
                        volunteer_op_ind = (PBString)rawOut[31];
                        wchair_acc_ind = (PBString)rawOut[32];
                        pub_tran_acc_ind = (PBString)rawOut[33];
                        affiliate_txt = (PBString)rawOut[34];
                        agm_desc = (PBString)rawOut[35];
                        more_info_desc = (PBString)rawOut[36];
                        comment_txt = (PBString)rawOut[37];
                        involvement = (PBString)rawOut[38];
                        // The list row is written only after a successful read of the staged row;
                        // on failure nothing is written and approved is unchanged.
                        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                        {
                            IPBValue[] countOut = new IPBValue[] { duplicates };
                            IntPtr countRt = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                            string[] countParts = new string[2];
                            // Counts the sr_cd_list_det rows with the same GUID. A new listing
                            // gives 0, and an already published one gives 1 or more.
                            countParts[0] = "select count (cd_ldet_guid)" +
    "    from sr_cd_list_det " +
    "   where cd_ldet_guid = ";
                            countParts[1] = " ";
                            IPBValue[] countIn = new IPBValue[] { cd_ldet_guid };
                            DBStatement countStmt = new DBStatement(countParts, countIn);
                            DBOutputVarInfo[] countVars = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
                            DBStatement countSelect = new DBStatement(countStmt, countVars);
                            countIn = new IPBValue[] { cd_ldet_guid };
                            PBDataType[] countTypes = new PBDataType[] { PBDataType.Long };
                            global::Sybase.PowerBuilder.DB.PBSQL.Select(countRt, countSelect, countIn, countOut, countTypes, c__traveller.GetCurrentApplication().sqlca);
                            duplicates = (PBLong)countOut[0];
                            if ((bool)(duplicates == (PBLong)new PBInt(0)))
                            {
                                IntPtr insertRt = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                                // 41 parts around 40 values. Part 0 holds the column list and
                                // "values (", parts 1 to 39 each hold a separating comma, and part
                                // 40 closes the list, so the 40 columns pair with the 40 entries
                                // of insertIn.
                                string[] insertParts = new string[41];
                                insertParts[0] = "insert into sr_cd_list_det (cd_ldet_guid,   organise_name,   service_name,   organise_type," +
    "   audience_type,   list_desc,   hrs_of_op,   loc_addr_txt,   loc_loc_code,   po_addr_ind," +
    "   po_addr_txt,   meet_addr_ind,   meet_addr_txt,   cd_status,   finalised_ind,   website_txt," +
    "   facebook_txt,   twitter_txt,   portal_id,   contact_name,   position_txt,   email_addr," +
    "   phone_no,   mobile_no,   fax_no,   service_area,   free_ind,   service_amt,   service_cost_desc," +
    "   referral_desc,   eligibility_desc,   waiting_list_ind,   volunteer_op_ind,   wchair_acc_ind," +
    "   pub_tran_acc_ind,   affiliate_txt,   agm_desc,   more_info_desc,   comment_txt,   involvement)" +
    "   values (";
                                for (int part = 1; part < 40; part++)
                                {
                                    insertParts[part] = ",   ";
                                }
                                insertParts[40] = ")";
                                // Follows the insert's column order exactly. Compared with the raw
                                // select, cd_status is added at index 13, which shifts every later
                                // position by one.
                                IPBValue[] insertIn = new IPBValue[] { cd_ldet_guid, organise_name, cd_service_name, organise_type, audience_type, list_desc, hrs_of_op, loc_addr_txt, loc_loc_code, po_addr_ind, po_addr_txt, meet_addr_ind, meet_addr_txt, cd_status, finalised_ind, website_txt, facebook_txt, twitter_txt, portal_id, contact_name, position_txt, cd_email_addr, phone_no, mobile_no, fax_no, service_area, free_ind, service_amt, service_cost_desc, referral_desc, eligibility_desc, waiting_list_ind, volunteer_op_ind, wchair_acc_ind, pub_tran_acc_ind, affiliate_txt, agm_desc, more_info_desc, comment_txt, involvement };
                                DBStatement insertStmt = new DBStatement(insertParts, insertIn);
                                insertIn = new IPBValue[] { cd_ldet_guid, organise_name, cd_service_name, organise_type, audience_type, list_desc, hrs_of_op, loc_addr_txt, loc_loc_code, po_addr_ind, po_addr_txt, meet_addr_ind, meet_addr_txt, cd_status, finalised_ind, website_txt, facebook_txt, twitter_txt, portal_id, contact_name, position_txt, cd_email_addr, phone_no, mobile_no, fax_no, service_area, free_ind, service_amt, service_cost_desc, referral_desc, eligibility_desc, waiting_list_ind, volunteer_op_ind, wchair_acc_ind, pub_tran_acc_ind, affiliate_txt, agm_desc, more_info_desc, comment_txt, involvement };
                                global::Sybase.PowerBuilder.DB.PBSQL.Insert(insertRt, insertStmt, insertIn, c__traveller.GetCurrentApplication().sqlca);
                            }
                            else
                            {
                                IntPtr updateRt = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                                // 41 parts around 40 values: 39 SET columns, then the GUID in the
                                // WHERE clause. cd_ldet_guid itself is never changed by the
                                // update.
                                string[] updateParts = new string[41];
                                updateParts[0] = "update sr_cd_list_det" +
    "    set organise_name = ";
                                updateParts[1] = ",   service_name = ";
                                updateParts[2] = ",   organise_type = ";
                                updateParts[3] = ",   audience_type = ";
                                updateParts[4] = ",   list_desc = ";
                                updateParts[5] = ",   hrs_of_op = ";
                                updateParts[6] = ",   loc_addr_txt = ";
                                updateParts[7] = ",   loc_loc_code = ";
                                updateParts[8] = ",   po_addr_ind = ";
                                updateParts[9] = ",   po_addr_txt = ";
                                updateParts[10] = ",   meet_addr_ind = ";
                                updateParts[11] = ",   meet_addr_txt = ";
                                updateParts[12] = ",   cd_status = ";
                                updateParts[13] = ",   finalised_ind = ";
                                updateParts[14] = ",   website_txt = ";
                                updateParts[15] = ",   facebook_txt = ";
                                updateParts[16] = ",   twitter_txt = ";
                                updateParts[17] = ",   portal_id = ";
                                updateParts[18] = ",   contact_name = ";
                                updateParts[19] = ",   position_txt = ";
                                updateParts[20] = ",   email_addr = ";
                                updateParts[21] = ",   phone_no = ";
                                updateParts[22] = ",   mobile_no = ";
                                updateParts[23] = ",   fax_no = ";
                                updateParts[24] = ",   service_area = ";
                                updateParts[25] = ",   free_ind = ";
                                updateParts[26] = ",   service_amt = ";
                                updateParts[27] = ",   service_cost_desc = ";
                                updateParts[28] = ",   referral_desc = ";
                                updateParts[29] = ",   eligibility_desc = ";
                                updateParts[30] = ",   waiting_list_ind = ";
                                updateParts[31] = ",   volunteer_op_ind = ";
                                updateParts[32] = ",   wchair_acc_ind = ";
                                updateParts[33] = ",   pub_tran_acc_ind = ";
                                updateParts[34] = ",   affiliate_txt = ";
                                updateParts[35] = ",   agm_desc = ";
                                updateParts[36] = ",   more_info_desc = ";
                                updateParts[37] = ",   comment_txt = ";
                                updateParts[38] = ",   involvement = ";
                                updateParts[39] = "    where cd_ldet_guid = ";
                                updateParts[40] = " ";
                                // The GUID comes last because it binds after the WHERE part; its
                                // values must stay in step with updateParts.
                                IPBValue[] updateIn = new IPBValue[] { organise_name, cd_service_name, organise_type, audience_type, list_desc, hrs_of_op, loc_addr_txt, loc_loc_code, po_addr_ind, po_addr_txt, meet_addr_ind, meet_addr_txt, cd_status, finalised_ind, website_txt, facebook_txt, twitter_txt, portal_id, contact_name, position_txt, cd_email_addr, phone_no, mobile_no, fax_no, service_area, free_ind, service_amt, service_cost_desc, referral_desc, eligibility_desc, waiting_list_ind, volunteer_op_ind, wchair_acc_ind, pub_tran_acc_ind, affiliate_txt, agm_desc, more_info_desc, comment_txt, involvement, cd_ldet_guid };
                                DBStatement updateStmt = new DBStatement(updateParts, updateIn);
                                updateIn = new IPBValue[] { organise_name, cd_service_name, organise_type, audience_type, list_desc, hrs_of_op, loc_addr_txt, loc_loc_code, po_addr_ind, po_addr_txt, meet_addr_ind, meet_addr_txt, cd_status, finalised_ind, website_txt, facebook_txt, twitter_txt, portal_id, contact_name, position_txt, cd_email_addr, phone_no, mobile_no, fax_no, service_area, free_ind, service_amt, service_cost_desc, referral_desc, eligibility_desc, waiting_list_ind, volunteer_op_ind, wchair_acc_ind, pub_tran_acc_ind, affiliate_txt, agm_desc, more_info_desc, comment_txt, involvement, cd_ldet_guid };
                                global::Sybase.PowerBuilder.DB.PBSQL.Update(updateRt, updateStmt, updateIn, c__traveller.GetCurrentApplication().sqlca);
                            }
                            // The SQLCode from the insert or update decides the outcome. On
                            // success the list row is committed before the staged row is deleted,
                            // so a failed cleanup cannot undo the published listing.
                            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                            {
                                global::Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                IntPtr cleanupRt = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                                string[] cleanupParts = new string[2];
                                cleanupParts[0] = "delete from sr_cd_raw_det where cd_ldet_guid = ";
                                cleanupParts[1] = " ";
                                IPBValue[] cleanupIn = new IPBValue[] { cd_ldet_guid };
                                DBStatement cleanupStmt = new DBStatement(cleanupParts, cleanupIn);
                                cleanupIn = new IPBValue[] { cd_ldet_guid };
                                // The staged copy is removed only after the list row is committed.
                                // This delete gets its own commit or rollback, so a failure leaves
                                // the staged row in place alongside the list row.
                                global::Sybase.PowerBuilder.DB.PBSQL.Delete(cleanupRt, cleanupStmt, cleanupIn, c__traveller.GetCurrentApplication().sqlca);
                                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                                {
                                    global::Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                }
                                else
                                {
                                    global::Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                }
                            }
                            else
                            {
                                // A failed insert or update is rolled back and the staged row is
                                // kept. approved is not set here, so the event still records
                                // success.
                                global::Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Reached when the outcome matches neither accepted value, including after a failed
            // outcome lookup, whose message is replaced here.
            approved = new PBBoolean(true);
            in_html_body = new PBString("Unable to verify - invalid Action completed");
        }
        // Both branches fill the same class and type; only the description differs by result.
        if ((bool)(approved == new PBBoolean(false)))
        {
            // The long action id is converted to decimal because it is assigned into the event's
            // key field.
            event_rec.s_key_id.AssignFrom((PBDecimal)act_id);
            event_rec.s_class = new PBString("A");
            event_rec.s_type = new PBString("Portal Verification");
            event_rec.s_desc = new PBString("Successful");
        }
        else
        {
            event_rec.s_key_id.AssignFrom((PBDecimal)act_id);
            event_rec.s_class = new PBString("A");
            event_rec.s_type = new PBString("Portal Verification");
            // Left caps the description at 500 characters, counting the "Failed: " prefix. For
            // example, "Failed: Unable to resolve usertype" is 34 characters and is kept whole.
            event_rec.s_desc = PBSystemFunctions.Left(new PBString("Failed: ") + in_html_body, (PBLong)new PBInt(500));
        }
        // Writes the event through f_rs_set_event_entry. Every path reaches this call, so each
        // invocation records exactly one verification event.
        c__f_rs_set_event_entry.f_rs_set_event_entry(event_rec);
    }
}
