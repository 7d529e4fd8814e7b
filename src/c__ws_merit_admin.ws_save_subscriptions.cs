/*
 * Authenticates the caller through f_portal_login and, once validated, walks the request's
 * newsletter entries, adding or removing the request's email address in sr_enews_maillist for each
 * one. Each entry runs a select to test membership, then an insert or delete that is committed or
 * rolled back on its own, all on the application's shared sqlca transaction. The returned result
 * carries the login status and message when validation fails, or status 0 with an empty message
 * after the loop. A private helper packs host variables for the embedded SQL calls.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_merit_admin", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_admin_ws.pbl", null)]
public partial class c__ws_merit_admin : PBNonVisualObject
{
    /// <summary>
    /// Per-entry insert or delete outcomes only decide commit or rollback; they never change the
    /// returned status.
    /// </summary>
    [PBFunction("ws_save_subscriptions", PBModifier.None, PBFunctionType.Function)]
    public virtual c__ws_result ws_save_subscriptions(PBString user_id, PBString password, c__mailing_lists sub_list)
    {
        PBLong int_num = PBLong.DefaultValue;
        PBLong ll_status = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBLong ll_session_id = PBLong.DefaultValue;
        PBString ls_newsletter_id = PBString.DefaultValue;
        PBString ls_found_email = PBString.DefaultValue;
        PBString ls_subscribed = PBString.DefaultValue;
        PBString ls_email_address = PBString.DefaultValue;
        PBString ls_user_type = PBString.DefaultValue;
        PBString lstr_message_text = PBString.DefaultValue;
        PBString ls_portal_id = PBString.DefaultValue;
        PBBoolean lb_login_validated = PBBoolean.DefaultValue;

        // The login instance created here is replaced by the clone assigned below; only the result
        // instance is returned.
        c__portal_login lstr_login_result = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
        c__ws_result lstr_ws_login_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

        // ***********************************
        // Check User Authentication header
        // ***********************************
        lstr_login_result = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
        lb_login_validated = lstr_login_result.s_validated;
        ll_status = lstr_login_result.ws_status;
        lstr_message_text = lstr_login_result.ws_message;
        ls_user_type = lstr_login_result.s_user_type;
        ls_portal_id = lstr_login_result.s_portal_id;
        ll_session_id = (PBLong)lstr_login_result.s_name_id;

        // If not authenticated return error message - otherwise proceed

        if ((bool)(lb_login_validated == new PBBoolean(false)))
        {
            // A failed login passes its own status and message straight back, and no list is
            // touched.
            lstr_ws_login_result.ws_status = ll_status;
            lstr_ws_login_result.ws_message = lstr_message_text;
        }
        else
        {
            // ***********************************
            //  Get email address
            // ***********************************
            ls_email_address = sub_list.email_address;

            // ***********************************
            // Subscribed/unsubscribe all lists
            // ***********************************

            for (int_num = new PBLong(1);
                       (bool)(int_num <= PBSystemFunctions.UpperBound((PBAny)sub_list.newsletters));
                       int_num += new PBLong(1))
            {
                // Get list
                ls_newsletter_id = ((c__newsletter_det)(object)((PBArray)(sub_list.newsletters))[int_num]).newsletter_id;
                // The loop runs from 1 to UpperBound, matching PowerBuilder's 1-based arrays, so
                // an empty newsletters array does nothing. Only the exact value "Y" subscribes;
                // any other value, including empty or "y", takes the unsubscribe branch.
                ls_subscribed = ((c__newsletter_det)(object)((PBArray)(sub_list.newsletters))[int_num]).subcribed_ind;

                // Subscribe if required
                if ((bool)(ls_subscribed == new PBString("Y")))
                {
                    // Check if already on list first
                    IPBValue[] lv_found = HostValues(ls_found_email);
                    // The literal pieces take the host values in order, email first and then
                    // newsletter id, so the two lists must stay aligned.
                    DBStatement lstmt_select = new DBStatement(
                        new string[] { "select email_addr     from sr_enews_maillist    where email_addr = ", " and newsletter_id = ", " " },
                        HostValues(ls_email_address, ls_newsletter_id));
                    // One output descriptor matches the single selected column, email_addr.
                    lstmt_select = new DBStatement(lstmt_select, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                    // The fetched column lands in lv_found, built from ls_found_email by the
                    // helper, and element 0 is copied back below.
                    PBSQL.Select(PBSession.CurrentSession.rtthis, lstmt_select, HostValues(ls_email_address, ls_newsletter_id), lv_found, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                    ls_found_email = (PBString)(object)lv_found[0];

                    // Any nonzero SQLCode, whether no row was found or the select failed, leads to
                    // the insert attempt.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)))
                    {
                        // Here the host values go newsletter id first, matching the column list of
                        // the insert.
                        DBStatement lstmt_insert = new DBStatement(
                            new string[] { "insert into sr_enews_maillist (newsletter_id,email_addr)values (", ",", ")" },
                            HostValues(ls_newsletter_id, ls_email_address));

                        PBSQL.Insert(PBSession.CurrentSession.rtthis, lstmt_insert, HostValues(ls_newsletter_id, ls_email_address), c__traveller.GetCurrentApplication().sqlca);

                        // Each insert is committed on its own, so entries saved earlier stay saved
                        // if a later one fails.
                        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
                            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        else
                            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }

                }
                // Unsubscribe if required
                else
                {
                    // Check if on list first
                    IPBValue[] lv_found = HostValues(ls_found_email);
                    DBStatement lstmt_select = new DBStatement(
                        new string[] { "select email_addr     from sr_enews_maillist    where email_addr = ", " and newsletter_id = ", " " },
                        HostValues(ls_email_address, ls_newsletter_id));
                    lstmt_select = new DBStatement(lstmt_select, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                    PBSQL.Select(PBSession.CurrentSession.rtthis, lstmt_select, HostValues(ls_email_address, ls_newsletter_id), lv_found, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                    ls_found_email = (PBString)(object)lv_found[0];

                    // Only SQLCode 0, meaning the row exists, leads to a delete; a missing row
                    // leaves the list as it is.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
                    {

                        // Host values go newsletter id then email, matching the order of the where
                        // clause.
                        DBStatement lstmt_delete = new DBStatement(
                            new string[] { "delete from sr_enews_maillist where newsletter_id = ", " and email_addr = ", " " },
                            HostValues(ls_newsletter_id, ls_email_address));

                        PBSQL.Delete(PBSession.CurrentSession.rtthis, lstmt_delete, HostValues(ls_newsletter_id, ls_email_address), c__traveller.GetCurrentApplication().sqlca);

                        // The delete is committed or rolled back immediately, independent of other
                        // entries.
                        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
                        {
                            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

                        }
                        else
                        {
                            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

                        }
                    }

                }
            }


            // Reached only after a validated login, whatever the individual statements returned.
            lstr_ws_login_result.ws_status = new PBLong(0);
            lstr_ws_login_result.ws_message = new PBString("");
        }

        // The search runs on the login message, not on the result's message; PowerBuilder's Pos is
        // case-sensitive, so "Database" gives 0.
        ll_pos = PBSystemFunctions.Pos(lstr_message_text, new PBString("database"));

        // When "database" is absent, for example an empty message, Pos returns 0 and the shared
        // transaction is stopped before returning.
        if ((bool)(ll_pos == new PBLong(0)))
        {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return (lstr_ws_login_result);
    }

    /// <summary>
    /// Casts each argument to IPBValue in order; a value that is not an IPBValue throws
    /// InvalidCastException, and no arguments give an empty array.
    /// </summary>
    private static IPBValue[] HostValues(params object[] values)
    {
        IPBValue[] result = new IPBValue[values.Length];
        for (int index = 0; index < values.Length; index++)
        {
            result[index] = (IPBValue)values[index];
        }
        return result;
    }

}
