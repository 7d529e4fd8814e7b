/*
 * Two web-service methods first check the caller's credentials with f_check_login, then either
 * copy the login failure's status and message into the result or do the requested work.
 * ws_search_proprating_address runs a stored procedure on the address text and fetches its rows
 * into a growing array of address details. ws_get_kbase_details hands its request to
 * f_rs_kbase_det and returns a clone of the answer. Both share the application's sqlca transaction
 * and end by stopping it when the login message mentions "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("ws_traveller", PBGroupType.UserObject, @"c:\devt\merit\belnenor\traveller.pbl", null)]
public partial class c__ws_traveller : PBNonVisualObject
{

    /// <summary>
    /// Returns matching addresses for the given free text, or an empty list carrying the login
    /// status and message when credentials fail.
    /// </summary>
    [PBFunctionAttribute("ws_search_proprating_address", PBModifier.None, PBFunctionType.Other)]
    public virtual c__address_list ws_search_proprating_address(PBString user_id, PBString password, PBString address_text)
    {
        PBLong ll_status = PBLong.DefaultValue;
        PBLong ll_addr_ctr = PBLong.DefaultValue;
        PBLong ll_address_ctr = PBLong.DefaultValue;
        // Counts the rows stored so far; starts at zero and is incremented before each store, so
        // it always equals the array size needed.
        PBLong ll_next_addr_rec = PBLong.DefaultValue;
        PBInt lc_status = PBInt.DefaultValue;
        PBString ls_address = PBString.DefaultValue;
        PBString ls_prop = PBString.DefaultValue;
        PBString ls_streetno = PBString.DefaultValue;
        PBString ls_streetsuffix = PBString.DefaultValue;
        PBString ls_extra1 = PBString.DefaultValue;
        PBString ls_streetname = PBString.DefaultValue;
        PBString ls_streettype = PBString.DefaultValue;
        PBString ls_suburb = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        PBString ls_extra2 = PBString.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        // Created up front so a result object exists to return on every path, including failed
        // login.
        c__address_list rs_address_list = (c__address_list)((IPBSession)(PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__address_list));
        c__login_result login_result = (c__login_result)((IPBSession)(PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__login_result));
        DBProc dc_get_prop_by_rating_addr = null;

        login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login( user_id,  password));
        validated = login_result.validated;
        ll_status = login_result.ws_status;
        ls_message = login_result.ws_message;

        // On failed login no query runs, so the returned list has no address entries.
        if (Convert.ToBoolean(validated == new PBBoolean(false))) {
            rs_address_list.ws_status = ll_status;
            rs_address_list.ws_message = ls_message;
        } else {
            // Binds address_text as the single argument of the stored procedure
            // usp_GetResultsByFuzzyAddress on the shared sqlca connection.
            dc_get_prop_by_rating_addr = new DBProc("__DBVARPrefix_getbyfuzzyaddress", new string[] {"execute  usp_GetResultsByFuzzyAddress (", ")"}, new IPBValue[] {address_text}, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Execute(PBSession.CurrentSession.rtthis, dc_get_prop_by_rating_addr);
            // Any non-zero SQLCode skips both fetching and closing, so the list comes back empty.
            lc_status = (PBInt)c__traveller.GetCurrentApplication().sqlca.SQLCode;

            if (Convert.ToBoolean(lc_status == new PBInt(0))) {
                for (; ; ) {
                    // Rebuilt on every pass from the current variables; the fetch overwrites these
                    // slots, and their order must match both the procedure's result columns and
                    // the type list passed to Fetch.
                    IPBValue[] data = new IPBValue[] {ls_address, ls_prop, ll_addr_ctr, ls_streetno, ls_streetsuffix, ls_extra1, ls_streetname, ls_streettype, ls_suburb, ls_postcode, ls_extra2};
                    DBStatement st_get_prop_by_rating_addr = new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next);
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, dc_get_prop_by_rating_addr, st_get_prop_by_rating_addr, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, data);
                    ls_address = (PBString)data[0];
                    ls_prop = (PBString)data[1];
                    ll_addr_ctr = (PBLong)data[2];
                    ls_streetno = (PBString)data[3];
                    ls_streetsuffix = (PBString)data[4];
                    ls_extra1 = (PBString)data[5];
                    ls_streetname = (PBString)data[6];
                    ls_streettype = (PBString)data[7];
                    ls_suburb = (PBString)data[8];
                    ls_postcode = (PBString)data[9];
                    ls_extra2 = (PBString)data[10];
                    // A non-zero SQLCode after the fetch, such as at the end of the result set,
                    // ends the loop before anything from that fetch is stored.
                    if (Convert.ToBoolean(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))) {
                        break;
                    }

                    ++ll_next_addr_rec;
                    // Extend grows the array to the new row count; the element at the index it
                    // returns is then filled. For example, the third fetched row raises the
                    // counter to 3 and fills the third element.
                    c__address_list_details address_det = (c__address_list_details)((PBArray)rs_address_list.address_list_dets)[rs_address_list.address_list_dets.Extend((int)ll_next_addr_rec)];
                    address_det.full_address = ls_address;
                    address_det.property_no = ls_prop;
                    address_det.address_ctr = ll_addr_ctr;
                    address_det.street_number = ls_streetno;
                    address_det.street_suffix = ls_streetsuffix;
                    address_det.street_name = ls_streetname;
                    address_det.street_type = ls_streettype;
                    address_det.locality = ls_suburb;
                    address_det.postcode = ls_postcode;
                }
                // Reached only after a successful execute, once fetching has stopped.
                PBSQL.Close(PBSession.CurrentSession.rtthis, dc_get_prop_by_rating_addr);
            }
        }

        // a false implies no database error
        ll_address_ctr = PBSystemFunctions.Pos(ls_message, new PBString("database"));

        // Pos returns 0 when "database" is absent. A login message like "database unavailable"
        // gives 1, so sqlca is stopped before returning. Only the login message is checked, not
        // the query's SQLCode.
        if (Convert.ToBoolean(ll_address_ctr != new PBInt(0))) {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }

        return rs_address_list;
    }

    /// <summary>
    /// Same credential gate as the address search, with the actual lookup done by f_rs_kbase_det.
    /// </summary>
    [PBFunctionAttribute("ws_get_kbase_details", PBModifier.None, PBFunctionType.Other)]
    public virtual c__st_rs_kbase_det ws_get_kbase_details(PBString user_id, PBString password, c__st_rs_kbase_det kbase_det)
    {
        PBLong ll_status = PBLong.DefaultValue;
        PBLong ll_address_ctr = PBLong.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        c__st_rs_kbase_det rs_kbase_det = (c__st_rs_kbase_det)((IPBSession)(PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__st_rs_kbase_det));
        c__login_result login_result = (c__login_result)((IPBSession)(PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__login_result));
        login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login( user_id,  password));
        validated = login_result.validated;
        ll_status = login_result.ws_status;
        ls_message = login_result.ws_message;
        if (Convert.ToBoolean(validated == new PBBoolean(false))) {
            rs_kbase_det.ws_status = ll_status;
            rs_kbase_det.ws_message = ls_message;
        } else {
            // Replaces the pre-created result entirely, so its status and message come from
            // f_rs_kbase_det rather than from login.
            rs_kbase_det = PBSystemFunctions.PBClone(c__f_rs_kbase_det.f_rs_kbase_det( kbase_det));
        }

        // a false implies no database error
        ll_address_ctr = PBSystemFunctions.Pos(ls_message, new PBString("database"));
        // As in the address search, only the login message decides whether sqlca is stopped.
        if (Convert.ToBoolean(ll_address_ctr != new PBInt(0))) {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }

        return rs_kbase_det;
    }
}
