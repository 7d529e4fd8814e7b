/*
 * Looks up a service code by service name, then a request code by that code and request name. It
 * then reads every active function name for the pair, in alphabetical order, through a cursor into
 * the returned structure's service_name array. The database connection is set up once, on a call
 * made while ib_db_connection is false. A failed setup or lookup returns the structure with no
 * entries instead of raising an error.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
public partial class c__oblelix : PBNonVisualObject {
[PBFunction("functionlist", 0, PBFunctionType.Function)]
public virtual c__st_rs_service functionlist(PBString service, PBString request) {
    // Starts at the default of zero so the fetch loop below runs at least once; afterwards it
    // holds the SQLCode of the latest fetch.
    PBLong l_sql_error = PBLong.DefaultValue;
    PBInt li_counter = PBInt.DefaultValue;
    PBInt li_next = PBInt.DefaultValue;
    PBString ls_next_function = PBString.DefaultValue;
    PBString ls_function_code = PBString.DefaultValue;
    PBString ls_request_code = PBString.DefaultValue;
    // Created before any database work so every early return hands back a valid structure, empty
    // when a step fails.
    c__st_rs_service st_rs_services = (c__st_rs_service)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_service));
    Sybase.PowerBuilder.DB.DBCursor ddc_cursor = null;
    IPBValue[] select_into;
    IPBValue[] fetch_into;
    IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    // Later calls skip setup because both flags are set to true once setup succeeds.
    if (!(bool)ib_db_connection) {
        li_next = of_setup_transaction();
        // A nonzero result from setup returns the empty structure and leaves the flags false, so
        // the next call tries setup again.
        if ((li_next != new PBInt(0))) {
            return st_rs_services;
        }
        else {
            ib_db_connection = new PBBoolean(true);
            ib_db_save = new PBBoolean(true);
        }
    }
    select_into = new IPBValue[] {ls_function_code};
    PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[] {"select service_code "+"    from sr_service_types   "+" where service_name = ", " "}, new IPBValue[] {service}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {service}, select_into, new PBDataType[] {PBDataType.String,}, c__traveller.GetCurrentApplication().sqlca);
    ls_function_code = (PBString)select_into[0];
    // Any nonzero SQLCode, including no matching row, ends the method here with an empty result.
    if ((c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))) {
        return st_rs_services;
    }
    else {
        select_into = new IPBValue[] {ls_request_code};
        PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[] {"select request_code "+"    from sr_request_types  "+"  where service_code = ", " and "+"   request_name = ", " "}, new IPBValue[] {ls_function_code, request}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_function_code, request}, select_into, new PBDataType[] {PBDataType.String,}, c__traveller.GetCurrentApplication().sqlca);
        ls_request_code = (PBString)select_into[0];
        if ((c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))) {
            return st_rs_services;
        }
        else {
            ddc_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] {"   select function_name"+"    from sr_request_fncts"+"    where active_ind = 'Y' and"+"    service_code = ", " and"+"    request_code = ", "    order by function_name "}, new IPBValue[] {ls_function_code, ls_request_code}, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(rtthis, ddc_cursor);
            li_counter = new PBInt(0);
            while ((l_sql_error == (PBLong)new PBInt(0))){
                fetch_into = new IPBValue[] {ls_next_function};
                PBSQL.Fetch(rtthis, ddc_cursor, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String,}, fetch_into);
                ls_next_function = (PBString)fetch_into[0];
                l_sql_error = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                // A nonzero code means end of rows or an error, and the value read on that pass is
                // dropped rather than stored.
                if ((bool)((l_sql_error != (PBLong)new PBInt(0))))
                {
                    break;
                }
                // Counts the rows kept so each function name goes to the next position of the
                // array.
                li_counter = (PBInt)((PBLong)li_counter + (PBLong)new PBInt(1));
                ((PBArray)st_rs_services.service_name)[st_rs_services.service_name.Extend((int)(PBLong)li_counter)] = ls_next_function;
            }
            // The break above leads here, so the cursor is closed both at end of rows and after a
            // fetch error.
            PBSQL.Close(rtthis, ddc_cursor);
            return st_rs_services;
        }
    }
}


}
