/*
 * Checks the caller's credentials through f_check_login and, if they pass, reads the link rows for
 * the given request through a database cursor. It builds a list of linked request ids with
 * "service - request - function" descriptions. On a failed login, the returned list carries only
 * the login status and message. Afterwards, the shared sqlca transaction is stopped unless the
 * login message contains "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_request : PBNonVisualObject {
    [PBFunction("ws_get_request_links", PBModifier.None, PBFunctionType.Function)]
    public virtual c__request_links_list ws_get_request_links(PBString user_id, PBString password, PBLong request_id) {
        PBLong li_ws_status = PBLong.DefaultValue;
        PBLong li_err_no = PBLong.DefaultValue;
        PBLong ll_link_id = PBLong.DefaultValue;
        PBLong li_loop = PBLong.DefaultValue;
        PBString ls_err_txt = PBString.DefaultValue;
        PBString ls_desc = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        // Created before the login check so both branches return the same object.
        c__request_links_list lds_links_results = (c__request_links_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_links_list));
        c__login_result lds_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        DBCursor lc_request_links = null;
        IPBValue[] lv_fetch_values;
        // The login result is cloned, and its status and message are copied into locals for the
        // branch below.
        lds_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = lds_login_result.validated;
        li_ws_status = lds_login_result.ws_status;
        ls_err_txt = lds_login_result.ws_message;
        if ((bool)(lb_validated == new PBBoolean(false))) {
            lds_links_results.ws_status = li_ws_status;
            lds_links_results.ws_message = ls_err_txt;
        } else {
            // request_id is bound after the where text. Inner joins drop links with no matching
            // request or service type. The left joins and ISNULL keep rows that lack a type or
            // function, which then get an empty part, e.g. "Svc -  - ".
            lc_request_links = new DBCursor("__DBVARPrefix_c1", new string[] { "select sr_request_link.link_id,   'SRF' = ISNULL (service_name,'')+ ' - ' + ISNULL (request_name,'')+ ' - ' + ISNULL (function_name,'')   from sr_request_link    join sr_requests on sr_request_link.link_id = sr_requests.request_id    join sr_service_types on sr_requests.service_code = sr_service_types.service_code    left outer join sr_request_types on sr_requests.service_code = sr_request_types.service_code and sr_requests.request_code = sr_request_types.request_code    left outer join sr_request_fncts on sr_requests.service_code = sr_request_fncts.service_code and sr_requests.request_code = sr_request_fncts.request_code    and sr_requests.function_code = sr_request_fncts.function_code    where sr_request_link.request_id = ", " " }, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(PBSession.CurrentSession.rtthis, lc_request_links);
            do {
                // The array is rebuilt each pass so the fetch has current slots to write the row's
                // two columns into.
                lv_fetch_values = new IPBValue[] { ll_link_id, ls_desc };
                PBSQL.Fetch(
                    PBSession.CurrentSession.rtthis, 
                    lc_request_links, 
                    new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), 
                    new PBDataType[] { PBDataType.Long, PBDataType.String }, 
                    lv_fetch_values);
                ll_link_id = (PBLong)lv_fetch_values[0];
                ls_desc = (PBString)lv_fetch_values[1];
                // SQLCode 0 means a row arrived. Any other code, such as end of data or an error,
                // adds nothing and ends the loop.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))) {
                    // li_loop starts at 0, so the first row lands at index 1. Extend grows the
                    // array to that size, and the second call finds it already large enough.
                    li_loop++;
                    ((c__request_links_details)((PBArray)lds_links_results.request_links_dets)[lds_links_results.request_links_dets.Extend((int)li_loop)]).request_id = ll_link_id;
                    ((c__request_links_details)((PBArray)lds_links_results.request_links_dets)[lds_links_results.request_links_dets.Extend((int)li_loop)]).srf_name = ls_desc;
                }
            } while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
            PBSQL.Close(PBSession.CurrentSession.rtthis, lc_request_links);
        }
        // Pos gives 0 when "database" is absent. On the validated path, ls_err_txt still holds the
        // login message.
        li_err_no = PBSystemFunctions.Pos(ls_err_txt, new PBString("database"));
        if ((bool)(li_err_no == (PBLong)new PBInt(0))) {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return lds_links_results;
    }
}
