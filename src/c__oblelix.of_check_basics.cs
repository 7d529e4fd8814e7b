/*
 * Validates the fields of an incoming service request against lookup tables, then loads system
 * defaults and picks a request id. of_check_basics runs its checks in a fixed order: service,
 * request, function, centre, received-by officer, received-via, then a booking-limit check. Each
 * check reads the instance fields and queries through the application's sqlca, and the first
 * failure sets errormessage and returns false. Once every lookup passes, the validated values are
 * copied into the istr_ fields. of_get_settings fills further istr_ fields from sr_parameters and
 * sets il_req_id.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__oblelix : PBNonVisualObject {

    /// <summary>
    /// Returns true only if every check passes, so a false result always carries a reason in
    /// errormessage and leaves the later checks unrun.
    /// </summary>
    [PBFunctionAttribute("of_check_basics", PBModifier.Protected, PBFunctionType.Function)]
    private PBBoolean of_check_basics() {
        PBString allow_prop = PBString.DefaultValue;
        PBString need_func = PBString.DefaultValue;
        PBString need_centre = PBString.DefaultValue;
        PBString booking_func = PBString.DefaultValue;
        PBString sdate = PBString.DefaultValue;
        PBBoolean lb_return = PBBoolean.DefaultValue;
        PBBoolean lb_max = PBBoolean.DefaultValue;

        // *********************************************************
        //            Added 25.06.2004 for webservice only         
        // *********************************************************
        lb_return = true;
        // Stays "N" unless a function code is supplied, in which case it takes that function's
        // oride_ind; it is later passed to f_rs_chk_book_max.
        booking_func = "N";
        // Service and request are not trimmed here, unlike function and centre, so a blank-padded
        // value passes this test and is left to the table lookup.
        if (PBSystemFunctions.IsNull(servicecode) || servicecode == "") {
            errormessage = "Invalid/Missing service";
            return false;
        }
        if (PBSystemFunctions.IsNull(requestcode) || requestcode == "") {
            errormessage = "Invalid/Missing request";
            return false;
        }


        {IPBValue[] ipbvhostvars = {allow_prop};
        nint rtthis = PBSession.CurrentSession.rtthis;
        // The string pieces are joined around servicecode and requestcode as host variables, and
        // the single column fetched lands in ipbvhostvars[0], which is copied back into allow_prop
        // at the end of the block.
        PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select need_function " + 
                    "    from sr_request_types " + 
                    "   where service_code = ", 
                    "    and request_code = ", 
                    " "}, new IPBValue[]{servicecode, requestcode}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{servicecode, requestcode}, ipbvhostvars, new PBDataType[]{PBDataType.String}, ((c__traveller)PBApplication.GetCurrentApplication()).sqlca);
        allow_prop = (PBString)ipbvhostvars[0];}
        // Any nonzero SQLCode is reported as a bad request, whether no matching row was found or
        // the select itself failed.
        if (((c__traveller)PBApplication.GetCurrentApplication()).sqlca.SQLCode != 0) {
            errormessage = "Invalid/Missing request";
            return false;
        }
        // The function code is optional unless the request type's need_function is "Y". For
        // example, a blank function with allow_prop "Y" fails, while with "N" it passes and
        // booking_func stays "N".
        if (PBSystemFunctions.IsNull(functioncode) || PBSystemFunctions.Trim(functioncode) == "") {
            if (allow_prop == "Y") {
                errormessage = "Invalid/Missing function";
                return false;
            }
        } else {
            {IPBValue[] ipbvhostvars = {need_func};
            nint rtthis = PBSession.CurrentSession.rtthis;
            // Validates the service, request and function triple; the oride_ind fetched becomes
            // booking_func for the booking-limit call further down.
            PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select oride_ind " + 
                        "    from sr_request_fncts " + 
                        "   where service_code = ", 
                        "    and request_code = ", 
                        "    and function_code = ", 
                        " "}, new IPBValue[]{servicecode, requestcode, functioncode}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{servicecode, requestcode, functioncode}, ipbvhostvars, new PBDataType[]{PBDataType.String}, ((c__traveller)PBApplication.GetCurrentApplication()).sqlca);
            need_func = (PBString)ipbvhostvars[0];}
            booking_func = need_func;
            if (((c__traveller)PBApplication.GetCurrentApplication()).sqlca.SQLCode != 0) {
                errormessage = "Invalid/Missing function";
                return false;
            }
        }
        // The centre is mandatory and must exist in sr_centre_type.
        if (PBSystemFunctions.IsNull(centrecode) || PBSystemFunctions.Trim(centrecode) == "") {
            errormessage = "Invalid/Missing centre";
            return false;
        }
        {IPBValue[] ipbvhostvars = {need_centre};
        nint rtthis = PBSession.CurrentSession.rtthis;
        PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select centre_code " + 
                    "    from sr_centre_type " + 
                    "   where centre_code = ", 
                    " "}, new IPBValue[]{centrecode}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{centrecode}, ipbvhostvars, new PBDataType[]{PBDataType.String}, ((c__traveller)PBApplication.GetCurrentApplication()).sqlca);
        need_centre = (PBString)ipbvhostvars[0];}
        if (((c__traveller)PBApplication.GetCurrentApplication()).sqlca.SQLCode != 0) {
            errormessage = "Invalid/Missing centre";
            return false;
        }
        if (PBSystemFunctions.IsNull(rec_by) || rec_by == "") {
            errormessage = "Invalid/Missing received by officer";
            return false;
        }
        {IPBValue[] ipbvhostvars = {need_func};
        nint rtthis = PBSession.CurrentSession.rtthis;
        // need_func serves only as the receiving slot for this select, and only SQLCode is
        // examined afterwards.
        PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select responsible_code " + 
                    "    from sr_responsible " + 
                    "   where responsible_code = ", 
                    " "}, new IPBValue[]{rec_by}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{rec_by}, ipbvhostvars, new PBDataType[]{PBDataType.String}, ((c__traveller)PBApplication.GetCurrentApplication()).sqlca);
        need_func = (PBString)ipbvhostvars[0];}
        if (((c__traveller)PBApplication.GetCurrentApplication()).sqlca.SQLCode != 0) {
            errormessage = "Invalid/Missing received by officer";
            return false;
        }
        if (PBSystemFunctions.IsNull(received_via) || received_via == "") {
            errormessage = "Invalid/Missing received via";
            return false;
        }
        {IPBValue[] ipbvhostvars = {need_func};
        nint rtthis = PBSession.CurrentSession.rtthis;
        // As with the officer lookup, the fetched value is discarded, and the existence check
        // rests on SQLCode alone.
        PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select received_code " + 
                    "    from sr_how_received " + 
                    "   where received_code = ", 
                    " "}, new IPBValue[]{received_via}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{received_via}, ipbvhostvars, new PBDataType[]{PBDataType.String}, ((c__traveller)PBApplication.GetCurrentApplication()).sqlca);
        need_func = (PBString)ipbvhostvars[0];}
        if (((c__traveller)PBApplication.GetCurrentApplication()).sqlca.SQLCode != 0) {
            errormessage = "Invalid/Missing received via";
            return false;
        }
        // These copies happen only after every lookup above has succeeded; priority is copied
        // without any validation.
        istr_service = servicecode;
        istr_request = requestcode;
        istr_function = functioncode;
        istr_received_via = received_via;
        istr_priority = priority;
        istr_centre = centrecode;

        // *********************************************************
        //  Added 03.07.2007 - Max time booking checked         
        // *********************************************************
        sdate = due_date;
        // The booking-limit check is skipped when due_date is null, empty or exactly "1900-01-01".
        if (!(PBSystemFunctions.IsNull(sdate) || sdate == "" || sdate == new PBString("1900-01-01"))) {
            // Uses the stored istr_ copies; only a result of exactly "Y" leads on to the
            // maximum-bookings test.
            need_func = c__f_rs_chk_book_ind.f_rs_chk_book_ind(istr_service, istr_request, istr_function);
            if (need_func == "Y") {
                // Passes an empty string as the third argument and the due date converted with
                // Date(); a true result rejects the request, naming the date in the message.
                lb_max = c__f_rs_chk_book_max.f_rs_chk_book_max(servicecode, requestcode, "", PBSystemFunctions.Date(sdate), functioncode, booking_func);
                if (lb_max == true) {
                    errormessage = "Service is at maximum bookings for " + sdate;
                    return false;
                }
            }
        }
        // *********************************************************
        //              Added 25.06.2004 for webservice only        
        // *********************************************************
        return lb_return;
    }

    [PBFunctionAttribute("of_get_settings", PBModifier.Protected, PBFunctionType.Function)]
    private void of_get_settings() {
        {IPBValue[] ipbvhostvars = {istr_prop_sys,
        istr_def_ntype,
        istr_def_atype,
        istr_def_ltype,
        istr_def_priority};
        nint rtthis = PBSession.CurrentSession.rtthis;
        // Reads sr_parameters with no where clause; the five columns map in order to indices 0–4
        // of ipbvhostvars and are copied back just below. SQLCode is not checked afterwards.
        PBSQL.Select(rtthis, new DBStatement(new DBStatement(new string[]{"select sys_property," + 
                    "wb_ntype," + 
                    "wb_atype," + 
                    "wb_ltype," + 
                    "priority_code " + 
                    "    from sr_parameters "}, null), new DBOutputVarInfo[]{new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)}), null, ipbvhostvars, new PBDataType[]{PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String}, ((c__traveller)PBApplication.GetCurrentApplication()).sqlca);
        istr_prop_sys = (PBString)ipbvhostvars[0];
        istr_def_ntype = (PBString)ipbvhostvars[1];
        istr_def_atype = (PBString)ipbvhostvars[2];
        istr_def_ltype = (PBString)ipbvhostvars[3];
        istr_def_priority = (PBString)ipbvhostvars[4];}
        // Only the atype and ltype defaults are turned from null into empty strings; prop_sys,
        // ntype and priority can stay null.
        if (PBSystemFunctions.IsNull(istr_def_atype)) {
            istr_def_atype = "";
        }
        if (PBSystemFunctions.IsNull(istr_def_ltype)) {
            istr_def_ltype = "";
        }
        // The input officer is taken from rec_by as it stands.
        istr_inp_officer = rec_by;
        // A positive request_id is reused as it is; zero or a negative value draws a fresh number
        // from f_rs_set_next_no.
        if (request_id > 0) {
            il_req_id = request_id;
        } else {
            il_req_id = c__f_rs_set_next_no.f_rs_set_next_no();
        }
    }
}
