/*
 * Checks the caller's login, then saves a business's directory details, but only when its name_id
 * row already exists in sr_bus_dir_dets. The save runs as separate steps: update the directory
 * row, optionally store a logo given as base64 text, update company name, phone and email in
 * sr_new_name, and delete the matching sr_bus_dir_dets_pending row. Each step commits on its own,
 * so a failure rolls back only that step and returns status -1 with the SQL error text, while
 * earlier steps stay saved. Status 0 with an empty message means every step succeeded. Afterwards
 * the method may stop the database connection, depending on the login message.
 */
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_merit_admin","c:\\devt\\merit\\belnenor\\merit_admin_ws.pbl")]
public partial class c__ws_merit_admin : PBNonVisualObject
{
    /// <summary>
    /// The user_id and password parameters are the caller's credentials and are only passed to the
    /// login check. The bus_det.user_id and bus_det.password values are different: they are written
    /// into the directory row.
    /// </summary>
    [PBFunction("ws_save_business_details")]
    public virtual c__ws_result ws_save_business_details(PBString user_id, PBString password, c__business_details bus_det)
    {
        PBLong l_name_id = PBLong.DefaultValue;
        PBLong ll_upd_status = PBLong.DefaultValue;
        PBLong l_status = PBLong.DefaultValue;
        PBLong l_pos = PBLong.DefaultValue;
        // Receives the name_id returned by the existence check. The code decides whether the row
        // was found from SQLCode, not from this value.
        PBLong l_len = PBLong.DefaultValue;
        PBString ls_po_suburb = PBString.DefaultValue;
        PBString ls_service_desc = PBString.DefaultValue;
        PBString ls_company_desc = PBString.DefaultValue;
        PBString ls_po_addr_1 = PBString.DefaultValue;
        PBString ls_po_addr_2 = PBString.DefaultValue;
        PBString ls_po_pcode = PBString.DefaultValue;
        PBString ls_web_url = PBString.DefaultValue;
        PBString ls_email_address = PBString.DefaultValue;
        PBString ls_telephone = PBString.DefaultValue;
        PBString ls_company_name = PBString.DefaultValue;
        PBString ls_business_logo = PBString.DefaultValue;
        PBString ls_errmsg = PBString.DefaultValue;
        PBString ls_cat_1 = PBString.DefaultValue;
        PBString ls_cat_2 = PBString.DefaultValue;
        PBString ls_cat_3 = PBString.DefaultValue;
        PBString ls_cat_4 = PBString.DefaultValue;
        PBString ls_pay_cash = PBString.DefaultValue;
        PBString ls_pay_check = PBString.DefaultValue;
        PBString ls_pay_eftpos = PBString.DefaultValue;
        PBString ls_pay_visa = PBString.DefaultValue;
        PBString ls_pay_master = PBString.DefaultValue;
        PBString ls_pay_amex = PBString.DefaultValue;
        PBString ls_pay_bpay = PBString.DefaultValue;
        PBString ls_pay_ppal = PBString.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBString ls_user_id = PBString.DefaultValue;
        PBString ls_password = PBString.DefaultValue;
        PBString ls_status_ind = PBString.DefaultValue;
        PBString ls_search_string = PBString.DefaultValue;
        PBString ls_ebulletin_ind = PBString.DefaultValue;
        PBString ls_heard_about = PBString.DefaultValue;
        PBBoolean lb_valid = PBBoolean.DefaultValue;
        PBBlob lblb_logo = PBBlob.DefaultValue;

        // The result object starts with default status and message. Each branch below sets them
        // before returning.
        c__ws_result lst_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        c__login_result lst_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // The login check's result is cloned into lst_login, so the fields read below come from
        // that copy.
        lst_login = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        lb_valid = lst_login.validated;
        l_status = lst_login.ws_status;
        ls_message = lst_login.ws_message;

        // On a failed login, the login check's own status and message are passed through
        // unchanged, and no database statement runs.
        if (lb_valid == false)
        {
            lst_result.ws_status = l_status;
            lst_result.ws_message = ls_message;
        }
        else
        {
            // The fields are copied into locals because the embedded SQL below binds these
            // variables as its input values.
            l_name_id = bus_det.name_id;
            ls_po_addr_1 = bus_det.po_addr_1;
            ls_po_addr_2 = bus_det.po_addr_2;
            ls_po_suburb = bus_det.po_suburb;
            ls_po_pcode = bus_det.po_pcode;
            ls_cat_1 = bus_det.category_1;
            ls_cat_2 = bus_det.category_2;
            ls_cat_3 = bus_det.category_3;
            ls_cat_4 = bus_det.category_4;
            ls_web_url = bus_det.web_url;
            ls_service_desc = bus_det.service_desc;
            ls_company_desc = bus_det.company_desc;
            ls_ebulletin_ind = bus_det.ebulletin_ind;
            ls_user_id = bus_det.user_id;
            ls_password = bus_det.password;
            ls_status_ind = bus_det.status_ind;
            ls_search_string = bus_det.search_string;
            ls_pay_cash = bus_det.pay_cash;
            // The pay_cheque field feeds ls_pay_check, which is bound to the pay_cheque column in
            // the update.
            ls_pay_check = bus_det.pay_cheque;
            ls_pay_eftpos = bus_det.pay_eftpos;
            ls_pay_visa = bus_det.pay_visa;
            ls_pay_master = bus_det.pay_master;
            ls_pay_amex = bus_det.pay_amex;
            ls_pay_bpay = bus_det.pay_bpay;
            ls_pay_ppal = bus_det.pay_ppal;
            ls_email_address = bus_det.email_address;
            ls_company_name = bus_det.company_name;
            ls_telephone = bus_det.telephone;
            ls_business_logo = bus_det.business_logo;
            // A one-element output buffer that the SELECT fills with the single name_id column.
            IPBValue[] lv_select_into = new IPBValue[] {
				l_len};
            // Checks that the row exists. bus_det.name_id appears both in the statement parameters
            // and in the input values, as PBSQL needs both.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
						"select name_id     from sr_bus_dir_dets    where name_id = ",
						" "}, new IPBValue[] {
				bus_det.name_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),new IPBValue[] {
				bus_det.name_id}, lv_select_into, new PBDataType[] {
				PBDataType.Long},c__traveller.GetCurrentApplication().sqlca);
            l_len = (PBLong)lv_select_into[0];
            // In PowerBuilder, SQLCode 0 means a row was fetched. Not found (100) and an error
            // (-1) both go to the else branch.
            if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)
            {
                // Found - update existing record
                PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {
							"update sr_bus_dir_dets set    po_addr_1 = ",
							",   po_addr_2 = ",
							",   po_suburb = ",
							",   po_pcode = ",
							",   web_url = ",
							",   service_desc = ",
							",   company_desc = ",
							",   category_1 = ",
							",   category_2 = ",
							",   category_3 = ",
							",   category_4 = ",
							",   pay_cash = ",
							",   pay_cheque = ",
							",   pay_eftpos = ",
							",   pay_visa = ",
							",   pay_master = ",
							",   pay_amex = ",
							",   pay_bpay = ",
							",   pay_ppal = ",
							",   status_ind = ",
							",   user_id = ",
							",   password = ",
							",   ebulletin_ind = ",
							",   search_string = ",
							"    where name_id = ",
							" "}, new IPBValue[] {
					ls_po_addr_1,
                    ls_po_addr_2,
                    ls_po_suburb,
                    ls_po_pcode,
                    ls_web_url,
                    ls_service_desc,
                    ls_company_desc,
                    ls_cat_1,
                    ls_cat_2,
                    ls_cat_3,
                    ls_cat_4,
                    ls_pay_cash,
                    ls_pay_check,
                    ls_pay_eftpos,
                    ls_pay_visa,
                    ls_pay_master,
                    ls_pay_amex,
                    ls_pay_bpay,
                    ls_pay_ppal,
                    ls_status_ind,
                    ls_user_id,
                    ls_password,
                    ls_ebulletin_ind,
                    ls_search_string,
                    l_name_id}),new IPBValue[] {
					ls_po_addr_1,
                    ls_po_addr_2,
                    ls_po_suburb,
                    ls_po_pcode,
                    ls_web_url,
                    ls_service_desc,
                    ls_company_desc,
                    ls_cat_1,
                    ls_cat_2,
                    ls_cat_3,
                    ls_cat_4,
                    ls_pay_cash,
                    ls_pay_check,
                    ls_pay_eftpos,
                    ls_pay_visa,
                    ls_pay_master,
                    ls_pay_amex,
                    ls_pay_bpay,
                    ls_pay_ppal,
                    ls_status_ind,
                    ls_user_id,
                    ls_password,
                    ls_ebulletin_ind,
                    ls_search_string,
                    l_name_id},c__traveller.GetCurrentApplication().sqlca);
                // Commits the directory update straight away, before the logo and contact steps
                // run. A later failure therefore cannot undo it.
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)
                {
                    // Success
                    PBSQL.Commit(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                }
                else
                {
                    // Error
                    lst_result.ws_message = (PBString)"Database error adding pending info: " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                    // Rollback here undoes only this uncommitted update. The method then returns
                    // without touching the logo, sr_new_name or the pending row.
                    lst_result.ws_status = -1;
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                    return lst_result;
                }

                // An empty logo string skips the whole logo step and leaves the stored
                // business_logo unchanged.
                if (ls_business_logo != "")
                {
                    // The converter is called with mode "D". It fills lblb_logo and ls_errmsg
                    // through ref parameters, and any return other than 1 counts as failure.
                    l_status = c__f_rs_base64_converter.f_rs_base64_converter(new PBString("D"), ref ls_business_logo, ref lblb_logo, ref ls_errmsg);
                    // If conversion fails, the method returns before any SQL runs for the logo. No
                    // rollback is issued, so the committed directory update stays in place.
                    if (l_status != 1)
                    {
                        lst_result.ws_message = ls_errmsg;
                        lst_result.ws_status = -1;
                        return lst_result;
                    }
                    // PowerBuilder writes blob columns with UPDATEBLOB rather than a normal
                    // UPDATE, so the logo goes in as a separate statement keyed on the same
                    // name_id.
                    PBSQL.UpdateBlob(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {
								"updateblob sr_bus_dir_dets SET business_logo = ",
								"    WHERE name_id = ",
								" "}, new IPBValue[] {
						lblb_logo,
                        l_name_id}),new IPBValue[] {
						lblb_logo,
                        l_name_id}, lblb_logo,c__traveller.GetCurrentApplication().sqlca);
                    // The logo gets its own commit, separate from the earlier directory update.
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)
                    {
                        // Success
                        PBSQL.Commit(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                    }
                    else
                    {
                        // Error
                        lst_result.ws_message = (PBString)"Database error adding image: " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                        // Only the blob write is rolled back. The directory update committed above
                        // stays saved.
                        lst_result.ws_status = -1;
                        PBSQL.Rollback(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                        return lst_result;
                    }
                }

                // The company name, telephone and email are held in sr_new_name, not in
                // sr_bus_dir_dets, so they need their own update keyed on name_id.
                PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {
							"update sr_new_name set    company_name = ",
							",   telephone = ",
							",   email_address = ",
							"    where name_id = ",
							" "}, new IPBValue[] {
					ls_company_name,
                    ls_telephone,
                    ls_email_address,
                    l_name_id}),new IPBValue[] {
					ls_company_name,
                    ls_telephone,
                    ls_email_address,
                    l_name_id},c__traveller.GetCurrentApplication().sqlca);
                // This commit makes the contact details permanent before the pending entry is
                // removed.
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)
                {
                    // Success
                    PBSQL.Commit(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                }
                else
                {
                    // Error
                    lst_result.ws_status = -1;
                    // The status is set before the message here, unlike the other error branches.
                    // The caller gets the same two fields either way.
                    lst_result.ws_message = (PBString)"Error updating sr_new_name details, SQL Error: " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                    return lst_result;
                }

                // Once the live rows are updated, the pending row for this name_id is deleted.
                PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {
							"delete from sr_bus_dir_dets_pending where name_id = ",
							" "}, new IPBValue[] {
						l_name_id}), new IPBValue[] {
						l_name_id}, c__traveller.GetCurrentApplication().sqlca);
                // Any nonzero SQLCode from the delete is treated as an error, rolled back and
                // reported.
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)
                {
                    // Success
                    PBSQL.Commit(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                }
                else
                {
                    // Error
                    lst_result.ws_message = (PBString)"Database error removing pending entry: " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                    // At this point the directory, logo and contact changes have all been
                    // committed. Only the pending-row deletion is undone.
                    lst_result.ws_status = -1;
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                    return lst_result;
                }
                // This is reached only after every executed step returned SQLCode 0 and was
                // committed.
                lst_result.ws_status = 0;
                lst_result.ws_message = "";
            }
            else
            {
                // Not found or error
                lst_result.ws_status = -1;
                // SQLErrText is appended to the message. When no row matched, it may say little.
                lst_result.ws_message = (PBString)"Business directory details not found: " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            }
        }

        // Terminate connection to database due to potential 'database locked' issue
        l_pos = (PBSystemFunctions.Pos(ls_message, new PBString("database")));
        // Pos returns the 1-based position of the text, or 0 if it is absent, and the match is
        // case-sensitive. ls_message holds only the login check's message, not any database error
        // set in lst_result above. For example, a login message such as "database locked" gives a
        // nonzero position, so the connection is stopped.
        if (l_pos != 0)
        {
            // Stop disconnects the application's shared sqlca transaction object.
            PBSQL.Stop(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
        }

        // The result is returned whether or not the connection was stopped. Its status and message
        // are the ones set by the branch taken above.
        return lst_result;
    }
}
