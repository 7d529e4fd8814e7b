/*
 * Exposes a web method that checks the caller's credentials and hands the allocation request to
 * c__oblelix.allocate_request only when the login validates, returning that call's result. When
 * the login fails, no allocation is attempted and the result object created up front carries the
 * login status and message back instead. After a successful allocation, the text of the login
 * message decides whether the application's SQL transaction is stopped.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_merit_request", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : PBNonVisualObject
{
    [PBFunction("ws_allocate_request", PBModifier.None, PBFunctionType.Function)]
    public virtual c__request_creation ws_allocate_request(PBString user_id, PBString password, PBLong request_id, PBString allocate_more, PBString count_only, PBString notify_ins_officer, PBString notify_customer)
    {
        //////////////////////////////////////////////////////////////////////////
        // Web Method: Allocate Request (0043)
        //////////////////////////////////////////////////////////////////////////

        PBLong login_rtn = new PBLong();
        PBLong database_pos = new PBLong();
        PBString login_message = new PBString();
        PBBoolean validated = new PBBoolean();

        PBBoolean bool_sms_sent = new PBBoolean(false);
        PBBoolean bool_email_sent = new PBBoolean(false);
        PBString s_sms_message = new PBString("");
        PBString s_email_message = new PBString("");

        c__login_result lr_login_result;
        c__request_creation cr_request_creation;
        c__oblelix u_merit_addrequest;

        lr_login_result = (c__login_result)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)));
        cr_request_creation = (c__request_creation)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_creation)));

        lr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = lr_login_result.validated;
        login_rtn = lr_login_result.ws_status;
        login_message = lr_login_result.ws_message;
        // Anything other than an explicit false from the login check counts as validated and lets
        // the allocation run.
        if (!(bool)(validated == new PBBoolean(false)))
        {
            u_merit_addrequest = (c__oblelix)(this.CreateInstance(typeof(c__oblelix)));
            // The object returned here replaces the one created earlier, so on success the caller
            // sees the status fields set by allocate_request rather than the login's.
            cr_request_creation = PBSystemFunctions.PBClone(u_merit_addrequest.allocate_request(request_id, allocate_more, count_only, user_id, notify_ins_officer, notify_customer));
            bool_sms_sent = cr_request_creation.sms_sent;
            bool_email_sent = cr_request_creation.email_sent;
            s_sms_message = cr_request_creation.sms_message;
            s_email_message = cr_request_creation.email_message;
            cr_request_creation.sms_sent = bool_sms_sent;
            cr_request_creation.sms_message = s_sms_message;
            cr_request_creation.email_sent = bool_email_sent;
            cr_request_creation.email_message = s_email_message;
            // Pos is 1-based and returns 0 when the text is absent, so a message like "Login OK"
            // gives 0 and triggers the stop, while "database" found at any position skips it.
            database_pos = PBSystemFunctions.Pos(login_message, new PBString("database"));
            if (database_pos == 0)
            {
                PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        else
        {
            // On a failed login, only the status and message are filled in; the SMS and email
            // fields are not set here.
            cr_request_creation.ws_status = login_rtn;
            cr_request_creation.ws_message = login_message;
        }

        return cr_request_creation;
    }
}
