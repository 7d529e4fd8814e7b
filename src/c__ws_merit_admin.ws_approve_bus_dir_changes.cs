/*
 * Approves a pending business-directory change for one name_id by copying the row from
 * sr_bus_dir_dets_pending into the live tables, and reports the outcome in a c__ws_result status
 * and message. It first checks the caller's credentials. It then reads the pending row, writes its
 * fields to sr_bus_dir_dets, copies any logo blob, updates company name, telephone and email in
 * sr_new_name, and finally deletes the pending row. Every statement runs on the application's
 * shared sqlca transaction. Each write is committed or rolled back on its own, so earlier steps
 * stay committed when a later one fails.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_admin : PBNonVisualObject
{
    /// <summary>
    /// Returns a result whose ws_status is -1 on any validation or database failure, or whose
    /// status and message come from the login check when the credentials are rejected. In any other
    /// case ws_status is left as the new result object holds it.
    /// </summary>
    [PBFunctionAttribute("ws_approve_bus_dir_changes", PBModifier.None, PBFunctionType.Function)]
    public virtual c__ws_result ws_approve_bus_dir_changes(PBString user_id, PBString password, PBLong name_id)
    {
        // Receives the name_id column from the pending select. Nothing reads it afterwards; the
        // update and delete statements use the name_id parameter.
        PBLong name_id_out = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBLong ll_ws_status = PBLong.DefaultValue;
        PBString ls_ws_message = PBString.DefaultValue;
        PBString ls_po_addr_1 = PBString.DefaultValue;
        PBString ls_po_addr_2 = PBString.DefaultValue;
        PBString ls_po_suburb = PBString.DefaultValue;
        PBString ls_po_pcode = PBString.DefaultValue;
        PBString ls_web_url = PBString.DefaultValue;
        PBString ls_service_desc = PBString.DefaultValue;
        PBString ls_company_desc = PBString.DefaultValue;
        PBString ls_category_1 = PBString.DefaultValue;
        PBString ls_category_2 = PBString.DefaultValue;
        PBString ls_category_3 = PBString.DefaultValue;
        PBString ls_category_4 = PBString.DefaultValue;
        PBString ls_pay_cash = PBString.DefaultValue;
        PBString ls_pay_cheque = PBString.DefaultValue;
        PBString ls_pay_eftpos = PBString.DefaultValue;
        PBString ls_pay_visa = PBString.DefaultValue;
        PBString ls_pay_master = PBString.DefaultValue;
        PBString ls_pay_amex = PBString.DefaultValue;
        PBString ls_pay_bpay = PBString.DefaultValue;
        PBString ls_pay_ppal = PBString.DefaultValue;
        PBString ls_status_ind = PBString.DefaultValue;
        PBString ls_user_id = PBString.DefaultValue;
        PBString ls_password = PBString.DefaultValue;
        PBString ls_ebulletin_ind = PBString.DefaultValue;
        PBString ls_search_string = PBString.DefaultValue;
        PBString ls_heard_about = PBString.DefaultValue;
        PBString ls_company_name = PBString.DefaultValue;
        PBString ls_email_address = PBString.DefaultValue;
        PBString ls_telephone = PBString.DefaultValue;
        // Copied from the login result and compared with false to pick the rejected-login branch.
        PBBoolean lb_valid = PBBoolean.DefaultValue;
        // Holds the logo read from the pending row. It is set to null before that read so the
        // later null test can decide whether to copy it.
        PBBlob lblb_logo = PBBlob.DefaultValue;
        c__login_result lstr_login = ((c__login_result)GetCurrentSession().CreateInstance(typeof(c__login_result)));
        // Created here and filled in by whichever branch runs; it is the single object returned
        // from both return points.
        c__ws_result lstr_result = ((c__ws_result)GetCurrentSession().CreateInstance(typeof(c__ws_result)));

        // Clones the structure returned by f_check_login, then copies its validated flag, status
        // and message into locals. ls_ws_message is also reused by the check at the very end of
        // the method.
        lstr_login = ((c__login_result)(PBSystemFunctions.PBClone((PBPowerObject)(c__f_check_login.f_check_login(user_id, password)))));
        lb_valid = lstr_login.validated;
        ll_ws_status = lstr_login.ws_status;
        ls_ws_message = lstr_login.ws_message;
        // With rejected credentials, no SQL runs and the caller receives the login check's own
        // status and message.
        if(Convert.ToBoolean(lb_valid == (new PBBoolean(false))))
        {
            lstr_result.ws_status = ll_ws_status;
            lstr_result.ws_message = ls_ws_message;
        }
        else
        {
            // Rejects a null name_id and any value below 1. For example, 0 or -5 fails this test
            // and 1 passes it. This early return also skips the PBSQL.Stop call at the end of the
            // method.
            if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)name_id) == (new PBBoolean(true)) | name_id < ((PBLong)(new PBInt(1)))))
            {
                lstr_result.ws_status = ((PBLong)(new PBInt(-1)));
                lstr_result.ws_message = (new PBString("Invalid name_id, unable to create business directory info!"));
                return lstr_result;
            }
            // Embedded singleton select: the string fragments surround the single bound name_id.
            // The 29 columns listed here must stay in the same order as the output variables and
            // data types below.
            DBStatement __sqlStmt_0 = new DBStatement(new string[] {"select name_id,po_addr_1,po_addr_2,po_suburb,po_pcode,web_url,   service_desc,company_desc,category_1,category_2,category_3,category_4,   pay_cash,pay_cheque,pay_eftpos,pay_visa,pay_master,pay_amex,pay_bpay,pay_ppal,   status_ind,user_id,password,ebulletin_ind,search_string,heard_about,company_name,email_address,telephone     from sr_bus_dir_dets_pending    where name_id = ", " "}, new IPBValue[] {name_id});
            // One output descriptor per selected column, 29 in all, matching the column list
            // position by position.
            DBOutputVarInfo[] __info_0 = {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)};
            DBStatement __sqlStmt_1 = new DBStatement(__sqlStmt_0, __info_0);
            // Output slots in column order. Index 0 is the Long name_id and indexes 1 to 28 are
            // strings, so adding or moving a column means changing this array, the type array and
            // the copy-back lines together.
            IPBValue[] __tmpVars_1 = {name_id_out,ls_po_addr_1,ls_po_addr_2,ls_po_suburb,ls_po_pcode,ls_web_url,ls_service_desc,ls_company_desc,ls_category_1,ls_category_2,ls_category_3,ls_category_4,ls_pay_cash,ls_pay_cheque,ls_pay_eftpos,ls_pay_visa,ls_pay_master,ls_pay_amex,ls_pay_bpay,ls_pay_ppal,ls_status_ind,ls_user_id,ls_password,ls_ebulletin_ind,ls_search_string,ls_heard_about,ls_company_name,ls_email_address,ls_telephone};
            IPBValue[] __tmpVars_2 = {name_id};
            // Declares the type of each output slot: one Long followed by 28 Strings, in the same
            // order as the select.
            PBDataType[] __types_0 = {PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String};
            // Runs the select against the application's sqlca. The fetched values are written into
            // __tmpVars_1 and the outcome is left in sqlca.SQLCode, which the code tests below.
            PBSQL.Select(PBSession.CurrentSession.rtthis, __sqlStmt_1, __tmpVars_2, __tmpVars_1, __types_0, c__traveller.GetCurrentApplication().sqlca);
            // Copies each fetched value back into its local variable by the position it has in the
            // select list.
            name_id_out = ((PBLong)(__tmpVars_1[0]));
            ls_po_addr_1 = ((PBString)(__tmpVars_1[1]));
            ls_po_addr_2 = ((PBString)(__tmpVars_1[2]));
            ls_po_suburb = ((PBString)(__tmpVars_1[3]));
            ls_po_pcode = ((PBString)(__tmpVars_1[4]));
            ls_web_url = ((PBString)(__tmpVars_1[5]));
            ls_service_desc = ((PBString)(__tmpVars_1[6]));
            ls_company_desc = ((PBString)(__tmpVars_1[7]));
            ls_category_1 = ((PBString)(__tmpVars_1[8]));
            ls_category_2 = ((PBString)(__tmpVars_1[9]));
            ls_category_3 = ((PBString)(__tmpVars_1[10]));
            ls_category_4 = ((PBString)(__tmpVars_1[11]));
            ls_pay_cash = ((PBString)(__tmpVars_1[12]));
            ls_pay_cheque = ((PBString)(__tmpVars_1[13]));
            ls_pay_eftpos = ((PBString)(__tmpVars_1[14]));
            ls_pay_visa = ((PBString)(__tmpVars_1[15]));
            ls_pay_master = ((PBString)(__tmpVars_1[16]));
            ls_pay_amex = ((PBString)(__tmpVars_1[17]));
            ls_pay_bpay = ((PBString)(__tmpVars_1[18]));
            ls_pay_ppal = ((PBString)(__tmpVars_1[19]));
            ls_status_ind = ((PBString)(__tmpVars_1[20]));
            ls_user_id = ((PBString)(__tmpVars_1[21]));
            ls_password = ((PBString)(__tmpVars_1[22]));
            ls_ebulletin_ind = ((PBString)(__tmpVars_1[23]));
            ls_search_string = ((PBString)(__tmpVars_1[24]));
            ls_heard_about = ((PBString)(__tmpVars_1[25]));
            ls_company_name = ((PBString)(__tmpVars_1[26]));
            ls_email_address = ((PBString)(__tmpVars_1[27]));
            ls_telephone = ((PBString)(__tmpVars_1[28]));
            // If this check fails (no pending row, or an error), status -1 and a message are set
            // and no table is changed.
            if(Convert.ToBoolean(c__traveller.GetCurrentApplication().sqlca.SQLCode == (new PBInt(0))))
            {
                // The following checks replace null values with empty strings, so the update binds
                // an empty string instead of a null for these columns. ls_heard_about is bound
                // without such a check.
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_company_desc)))
                {
                    ls_company_desc = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_category_1)))
                {
                    ls_category_1 = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_category_2)))
                {
                    ls_category_2 = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_category_3)))
                {
                    ls_category_3 = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_category_4)))
                {
                    ls_category_4 = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_pay_cash)))
                {
                    ls_pay_cash = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_pay_cheque)))
                {
                    ls_pay_cheque = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_pay_eftpos)))
                {
                    ls_pay_eftpos = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_pay_visa)))
                {
                    ls_pay_visa = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_pay_master)))
                {
                    ls_pay_master = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_pay_amex)))
                {
                    ls_pay_amex = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_pay_bpay)))
                {
                    ls_pay_bpay = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_pay_ppal)))
                {
                    ls_pay_ppal = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_po_addr_1)))
                {
                    ls_po_addr_1 = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_po_addr_2)))
                {
                    ls_po_addr_2 = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_po_suburb)))
                {
                    ls_po_suburb = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_po_pcode)))
                {
                    ls_po_pcode = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_service_desc)))
                {
                    ls_service_desc = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_web_url)))
                {
                    ls_web_url = (new PBString(""));
                }
                // The update further down writes the literal 'Y' to status_ind, so the value read
                // into ls_status_ind does not reach the live table.
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_status_ind)))
                {
                    ls_status_ind = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_user_id)))
                {
                    ls_user_id = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_password)))
                {
                    ls_password = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_ebulletin_ind)))
                {
                    ls_ebulletin_ind = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_search_string)))
                {
                    ls_search_string = (new PBString(""));
                }
                // Company name, email address and telephone are not part of the sr_bus_dir_dets
                // update; they are written to sr_new_name further on.
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_company_name)))
                {
                    ls_company_name = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_email_address)))
                {
                    ls_email_address = (new PBString(""));
                }
                if(Convert.ToBoolean(PBSystemFunctions.IsNull((PBAny)ls_telephone)))
                {
                    ls_telephone = (new PBString(""));
                }
                // Holds 25 bind values: 24 for the SET columns that take a variable, plus name_id
                // for the WHERE clause. status_ind is left out because the statement sets it to
                // 'Y' directly.
                IPBValue[] __tmpVars_3 = {ls_po_addr_1,ls_po_addr_2,ls_po_suburb,ls_po_pcode,ls_web_url,ls_service_desc,ls_company_desc,ls_category_1,ls_category_2,ls_category_3,ls_category_4,ls_pay_cash,ls_pay_cheque,ls_pay_eftpos,ls_pay_visa,ls_pay_master,ls_pay_amex,ls_pay_bpay,ls_pay_ppal,ls_user_id,ls_password,ls_ebulletin_ind,ls_search_string,ls_heard_about,name_id};
                // Its 26 string fragments surround the 25 bound values in order, so any column
                // added to the SET list needs a matching entry in both value arrays at the same
                // position.
                DBStatement __sqlStmt_2 = new DBStatement(new string[] {"update sr_bus_dir_dets set    po_addr_1 = ", ",   po_addr_2 = ", ",   po_suburb = ", ",   po_pcode = ", ",   web_url = ", ",   service_desc = ", ",   company_desc = ", ",   category_1 = ", ",   category_2 = ", ",   category_3 = ", ",   category_4 = ", ",   pay_cash = ", ",   pay_cheque = ", ",   pay_eftpos = ", ",   pay_visa = ", ",   pay_master = ", ",   pay_amex = ", ",   pay_bpay = ", ",   pay_ppal = ", ",   status_ind = 'Y',   user_id = ", ",   password = ", ",   ebulletin_ind = ", ",   search_string = ", ",   heard_about = ", "    where name_id = ", " "}, __tmpVars_3);
                IPBValue[] __tmpVars_4 = {ls_po_addr_1,ls_po_addr_2,ls_po_suburb,ls_po_pcode,ls_web_url,ls_service_desc,ls_company_desc,ls_category_1,ls_category_2,ls_category_3,ls_category_4,ls_pay_cash,ls_pay_cheque,ls_pay_eftpos,ls_pay_visa,ls_pay_master,ls_pay_amex,ls_pay_bpay,ls_pay_ppal,ls_user_id,ls_password,ls_ebulletin_ind,ls_search_string,ls_heard_about,name_id};
                // Overwrites the live directory row for this name_id with the pending values and
                // marks it active through status_ind = 'Y'.
                PBSQL.Update(PBSession.CurrentSession.rtthis, __sqlStmt_2, __tmpVars_4, c__traveller.GetCurrentApplication().sqlca);
                // A nonzero SQLCode sends control to the else branch further down. That branch
                // rolls back, keeps the pending row and skips the logo and name steps.
                if(Convert.ToBoolean(c__traveller.GetCurrentApplication().sqlca.SQLCode == (new PBInt(0))))
                {
                    // Commits the directory update straight away. A later failure in the logo,
                    // name or delete step therefore leaves this update in place.
                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    // Sets the logo to null first so that the IsNull test below skips the blob
                    // update when no logo value is read into it.
                    lblb_logo.SetNull();
                    IPBValue[] __tmpVars_5 = {lblb_logo};
                    // Blob columns are read with a separate selectblob statement, which fills only
                    // the one-element __tmpVars_5 array.
                    DBStatement __sqlStmt_3 = new DBStatement(new string[] {"selectblob business_logo     from sr_bus_dir_dets_pending    WHERE name_id = ", " "}, new IPBValue[] {name_id});
                    DBOutputVarInfo[] __info_1 = {new DBOutputVarInfo(false)};
                    DBStatement __sqlStmt_4 = new DBStatement(__sqlStmt_3, __info_1);
                    IPBValue[] __tmpVars_6 = {name_id};
                    // The SQLCode of this read is not examined; only the null test on the fetched
                    // blob decides whether a logo is copied.
                    PBSQL.SelectBlob(PBSession.CurrentSession.rtthis, __sqlStmt_4, __tmpVars_6, __tmpVars_5, c__traveller.GetCurrentApplication().sqlca);
                    lblb_logo = ((PBBlob)(__tmpVars_5[0]));
                    // If the pending row has a logo, it is written to the live row. If there is
                    // none, the live row's existing business_logo is left as it is.
                    if(Convert.ToBoolean(!PBSystemFunctions.IsNull((PBAny)lblb_logo)))
                    {
                        DBStatement __sqlStmt_5 = new DBStatement(new string[] {"updateblob sr_bus_dir_dets SET business_logo = ", "    WHERE name_id = ", " "}, new IPBValue[] {lblb_logo,name_id});
                        IPBValue[] __tmpVars_8 = {lblb_logo,name_id};
                        // The blob value is passed both among the bind values and as the separate
                        // blob argument that updateblob writes.
                        PBSQL.UpdateBlob(PBSession.CurrentSession.rtthis, __sqlStmt_5, __tmpVars_8, lblb_logo, c__traveller.GetCurrentApplication().sqlca);
                        if(Convert.ToBoolean(c__traveller.GetCurrentApplication().sqlca.SQLCode == (new PBInt(0))))
                        {
                            // This commit covers only the logo write, because the directory update
                            // was already committed above.
                            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                        else
                        {
                            // A logo failure sets status -1 and rolls back only the logo write.
                            // The name update still runs afterwards.
                            lstr_result.ws_message = (new PBString("Database error adding logo image: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText);
                            lstr_result.ws_status = ((PBLong)(new PBInt(-1)));
                            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                    }
                    // Copies the company name, telephone and email, already defaulted to empty
                    // strings when null, into sr_new_name for the same name_id.
                    DBStatement __sqlStmt_6 = new DBStatement(new string[] {"update sr_new_name set company_name = ", ",telephone = ", ",email_address = ", "    where name_id = ", " "}, new IPBValue[] {ls_company_name,ls_telephone,ls_email_address,name_id});
                    IPBValue[] __tmpVars_10 = {ls_company_name,ls_telephone,ls_email_address,name_id};
                    PBSQL.Update(PBSession.CurrentSession.rtthis, __sqlStmt_6, __tmpVars_10, c__traveller.GetCurrentApplication().sqlca);
                    // This step runs even after a logo failure. In that case a successful update
                    // here leaves the logo error message in place, while a failed one replaces it
                    // with the message set below.
                    if(Convert.ToBoolean(c__traveller.GetCurrentApplication().sqlca.SQLCode == (new PBInt(0))))
                    {
                        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                    else
                    {
                        // Setting status to -1 here also blocks the delete of the pending row in
                        // the next step.
                        lstr_result.ws_status = ((PBLong)(new PBInt(-1)));
                        lstr_result.ws_message = (new PBString("Error updating sr_new_name details, SQL Error: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText);
                        PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                    // The pending row is deleted only when the logo and sr_new_name steps did not
                    // fail, so a retry can re-apply those parts from this row.
                    if(Convert.ToBoolean(lstr_result.ws_status != (new PBInt(-1))))
                    {
                        // Removes the pending row once its contents have been applied. It runs
                        // only when neither the logo nor the sr_new_name step set status to -1.
                        DBStatement __sqlStmt_7 = new DBStatement(new string[] {"delete from sr_bus_dir_dets_pending where name_id = ", " "}, new IPBValue[] {name_id});
                        IPBValue[] __tmpVars_12 = {name_id};
                        PBSQL.Delete(PBSession.CurrentSession.rtthis, __sqlStmt_7, __tmpVars_12, c__traveller.GetCurrentApplication().sqlca);
                        // The delete is committed on its own. If it fails, the live tables keep
                        // the changes already committed above, and the pending row stays in place.
                        if(Convert.ToBoolean(c__traveller.GetCurrentApplication().sqlca.SQLCode == (new PBInt(0))))
                        {
                            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                        else
                        {
                            // This message reports a failed delete even though the directory and
                            // name updates were already committed.
                            lstr_result.ws_status = ((PBLong)(new PBInt(-1)));
                            lstr_result.ws_message = (new PBString("Error deleting pending record: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText);
                            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                    }
                }
                else
                {
                    // Status here is -1, so callers can tell this failure apart by a negative
                    // status. The pending row is kept.
                    lstr_result.ws_status = ((PBLong)(new PBInt(-1)));
                    lstr_result.ws_message = (new PBString("Business Directory update failed, SQL Error: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText);
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
            }
            else
            {
                // No rollback is issued here, because no write has been made by this point.
                lstr_result.ws_status = ((PBLong)(new PBInt(-1)));
                lstr_result.ws_message = (new PBString("Unable to read pending business directory details, SQL Error: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText);
            }
        }
        // Looks for "database" in the login check's message, not in lstr_result.ws_message. Pos
        // returns 0 when the text is absent, so for example a login message without that word
        // leads to the Stop call below.
        ll_pos = PBSystemFunctions.Pos(ls_ws_message, new PBString("database"));
        if(Convert.ToBoolean(ll_pos == (new PBInt(0))))
        {
            // Calls PBSQL.Stop on the shared sqlca. It runs after a rejected login and after every
            // database branch, but not after the invalid name_id return above.
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // The caller has to read ws_status and ws_message to find out which steps took effect,
        // since several steps may already be committed when a later one reports -1.
        return lstr_result;
    }
}
