/*
 * Reports, for one address, how many uses remain of each annual allowance, after checking the
 * caller's login. A failed login copies the login status and message into the result and returns
 * it with no history rows. Otherwise two cursors load request-type limits and function-level
 * override limits into six parallel arrays indexed from 1, and each array row becomes one
 * allowance history entry. For each row the start of the current allowance year is found from its
 * month and day, the units used since then are summed for the address, and the remainder is stored
 * as text.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_merit_request", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : PBNonVisualObject {
    /// <summary>
    /// Returns a c__annual_allowance_details whose allowance_history entries line up one to one
    /// with the loaded limit rows, request-type rows first and function override rows after them.
    /// </summary>
    [PBFunction("ws_get_annual_allowance_avail", PBModifier.None, PBFunctionType.Function)]
    public virtual c__annual_allowance_details ws_get_annual_allowance_avail(PBString user_id, PBString password, PBLong address_id) {
        PBLong ll_status = PBLong.DefaultValue;
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBLong ll_day = PBLong.DefaultValue;
        PBLong ll_month = PBLong.DefaultValue;
        PBLong ll_year = PBLong.DefaultValue;
        PBLong ll_start_year = PBLong.DefaultValue;
        PBLong ll_used_sum = PBLong.DefaultValue;
        PBLong ll_row = PBLong.DefaultValue;
        PBLong ll_used = PBLong.DefaultValue;
        PBLong ll_allow_no = PBLong.DefaultValue;
        PBLong ll_allow_day = PBLong.DefaultValue;
        PBLong ll_allow_mth = PBLong.DefaultValue;
        PBUnboundedLongArray lla_allow_no = new PBUnboundedLongArray();
        PBUnboundedLongArray lla_allow_day = new PBUnboundedLongArray();
        PBUnboundedLongArray lla_allow_mth = new PBUnboundedLongArray();
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBUnboundedStringArray lsa_service_code = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_request_code = new PBUnboundedStringArray();
        PBUnboundedStringArray lsa_function_code = new PBUnboundedStringArray();
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_description = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        PBDateTime ldt_start = PBDateTime.DefaultValue;
        PBDate ld_start = PBDate.DefaultValue;
        c__annual_allowance_details result = (c__annual_allowance_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__annual_allowance_details));
        c__login_result login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        DBCursor typesCursor = null;
        DBCursor functionsCursor = null;
        // The login result is cloned, and its message is kept in ls_message, which the success
        // branch never reassigns, so it also decides at the end whether the shared transaction is
        // stopped.
        login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = login.validated;
        ll_status = login.ws_status;
        ls_message = login.ws_message;
        // Only an explicit false counts as a failed login; the result then carries the login
        // status, converted to an integer, and the login message, and allowance_history is left
        // untouched.
        if ((bool)(lb_validated == new PBBoolean(false))) {
            result.ws_status = (PBInt)ll_status;
            result.ws_message = ls_message;
        } else {
            string cursorName = "__DBVARPrefix_c8";
            string[] sqlText = new string[1];
            // Loads each active request type with a positive allowance; rows from this table have
            // no function code, so an empty string is stored for them further down.
            sqlText[0] = "   Select service_code,request_code,allow_no,allow_day,allow_mth    from sr_request_types    where allow_no > 0    and active_ind = 'Y' ";
            typesCursor = new DBCursor(cursorName, sqlText, null, c__traveller.GetCurrentApplication().sqlca);
            if (typesCursor == null) {
                string cursorNameRetry = "__DBVARPrefix_c8";
                sqlText = new string[1];
                sqlText[0] = "   Select service_code,request_code,allow_no,allow_day,allow_mth    from sr_request_types    where allow_no > 0    and active_ind = 'Y' ";
                typesCursor = new DBCursor(cursorNameRetry, sqlText, null, c__traveller.GetCurrentApplication().sqlca);
            }
            // Both cursors run on the application's shared sqlca transaction, whose SQLCode is
            // read after every fetch.
            PBSQL.Open(PBSession.CurrentSession.rtthis, typesCursor);
            ll_sqlcode = (PBLong)(new PBInt(0));
            // ll_row counts rows across both cursors and is not reset before the second one, so
            // function rows are appended after the request-type rows at the next free index.
            ll_row = (PBLong)(new PBInt(0));
            while (true) {
                // The current variables are passed in and the fetched column values are read back
                // out of the same array, in column order service, request, allowance count, day,
                // month.
                IPBValue[] typeValues = new IPBValue[5];
                typeValues[0] = ls_service_code;
                typeValues[1] = ls_request_code;
                typeValues[2] = ll_allow_no;
                typeValues[3] = ll_allow_day;
                typeValues[4] = ll_allow_mth;
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, typesCursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long }, typeValues);
                ls_service_code = (PBString)typeValues[0];
                ls_request_code = (PBString)typeValues[1];
                ll_allow_no = (PBLong)typeValues[2];
                ll_allow_day = (PBLong)typeValues[3];
                ll_allow_mth = (PBLong)typeValues[4];
                ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                // Any nonzero SQLCode ends the loop, so both the normal end of rows and a failed
                // fetch stop reading; the row from that last fetch is not stored.
                if (!(bool)(ll_sqlcode == (PBLong)(new PBInt(0)))) {
                    break;
                }
                // Each parallel array is extended to the new row number and the value is written
                // there, keeping all six arrays the same length.
                ll_row += (PBLong)(new PBInt(1));
                ((PBArray)lsa_service_code)[lsa_service_code.Extend((int)ll_row)] = ls_service_code;
                ((PBArray)lsa_request_code)[lsa_request_code.Extend((int)ll_row)] = ls_request_code;
                ((PBArray)lsa_function_code)[lsa_function_code.Extend((int)ll_row)] = new PBString("");
                ((PBArray)lla_allow_no)[lla_allow_no.Extend((int)ll_row)] = ll_allow_no;
                ((PBArray)lla_allow_day)[lla_allow_day.Extend((int)ll_row)] = ll_allow_day;
                ((PBArray)lla_allow_mth)[lla_allow_mth.Extend((int)ll_row)] = ll_allow_mth;
            }
            // The first cursor is closed before the second one is built and opened on the same
            // transaction.
            PBSQL.Close(PBSession.CurrentSession.rtthis, typesCursor);
            string functionsCursorName = "__DBVARPrefix_c9";
            sqlText = new string[1];
            // Second source: active function-level limits marked as overrides, with the same
            // columns plus function_code between the request code and the allowance count.
            sqlText[0] = "   Select service_code,request_code,function_code,allow_no,allow_day,allow_mth    from sr_request_fncts    where allow_no > 0    and active_ind = 'Y'    and oride_ind = 'Y' ";
            functionsCursor = new DBCursor(functionsCursorName, sqlText, null, c__traveller.GetCurrentApplication().sqlca);
            if (functionsCursor == null) {
                string functionsCursorNameRetry = "__DBVARPrefix_c9";
                sqlText = new string[1];
                sqlText[0] = "   Select service_code,request_code,function_code,allow_no,allow_day,allow_mth    from sr_request_fncts    where allow_no > 0    and active_ind = 'Y'    and oride_ind = 'Y' ";
                functionsCursor = new DBCursor(functionsCursorNameRetry, sqlText, null, c__traveller.GetCurrentApplication().sqlca);
            }
            PBSQL.Open(PBSession.CurrentSession.rtthis, functionsCursor);
            // SQLCode is reset here while ll_row keeps its count from the first loop.
            ll_sqlcode = (PBLong)(new PBInt(0));
            while (true) {
                IPBValue[] functionValues = new IPBValue[6];
                functionValues[0] = ls_service_code;
                functionValues[1] = ls_request_code;
                functionValues[2] = ls_function_code;
                functionValues[3] = ll_allow_no;
                functionValues[4] = ll_allow_day;
                functionValues[5] = ll_allow_mth;
                // Same fetch pattern as the first cursor, with six columns in the order service,
                // request, function, allowance count, day, month.
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, functionsCursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long }, functionValues);
                ls_service_code = (PBString)functionValues[0];
                ls_request_code = (PBString)functionValues[1];
                ls_function_code = (PBString)functionValues[2];
                ll_allow_no = (PBLong)functionValues[3];
                ll_allow_day = (PBLong)functionValues[4];
                ll_allow_mth = (PBLong)functionValues[5];
                ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if (!(bool)(ll_sqlcode == (PBLong)(new PBInt(0)))) {
                    break;
                }
                ll_row += (PBLong)(new PBInt(1));
                ((PBArray)lsa_service_code)[lsa_service_code.Extend((int)ll_row)] = ls_service_code;
                ((PBArray)lsa_request_code)[lsa_request_code.Extend((int)ll_row)] = ls_request_code;
                ((PBArray)lsa_function_code)[lsa_function_code.Extend((int)ll_row)] = ls_function_code;
                ((PBArray)lla_allow_no)[lla_allow_no.Extend((int)ll_row)] = ll_allow_no;
                ((PBArray)lla_allow_day)[lla_allow_day.Extend((int)ll_row)] = ll_allow_day;
                ((PBArray)lla_allow_mth)[lla_allow_mth.Extend((int)ll_row)] = ll_allow_mth;
            }
            PBSQL.Close(PBSession.CurrentSession.rtthis, functionsCursor);
            // The row count comes from the upper bound of the service code array, which matches
            // the other five arrays; with no rows loaded the loop below does not run and the
            // history stays empty.
            ll_count = PBSystemFunctions.UpperBound((PBAny)lsa_service_code);
            ll_row = (PBLong)(new PBInt(0));
            // Today's day, month and year are read once before the loop, so every row is measured
            // against the same date.
            ll_day = (PBLong)PBSystemFunctions.Day(PBSystemFunctions.Today());
            ll_month = (PBLong)PBSystemFunctions.Month(PBSystemFunctions.Today());
            ll_year = (PBLong)PBSystemFunctions.Year(PBSystemFunctions.Today());
            while ((bool)(ll_row < ll_count)) {
                ll_row += (PBLong)(new PBInt(1));
                ls_service_code = (PBString)((PBArray)lsa_service_code)[ll_row];
                ls_request_code = (PBString)((PBArray)lsa_request_code)[ll_row];
                ls_function_code = (PBString)((PBArray)lsa_function_code)[ll_row];
                ll_allow_no = (PBLong)((PBArray)lla_allow_no)[ll_row];
                ll_allow_day = (PBLong)((PBArray)lla_allow_day)[ll_row];
                ll_allow_mth = (PBLong)((PBArray)lla_allow_mth)[ll_row];
                // The description for the service, request and function combination is written
                // into history entry ll_row, which Extend grows the history array to reach.
                ls_description = c__f_rs_get_srf_desc.f_rs_get_srf_desc(ls_service_code, ls_request_code, ls_function_code);
                ((c__annual_allowance_history)((PBArray)result.allowance_history)[result.allowance_history.Extend((int)ll_row)]).srf_description = ls_description;
                // Picks the year of the most recent anniversary of allow_mth and allow_day on or
                // before today. Example with an allowance starting 1 April: today 10 March 2024
                // gives month 3 < 4, so start year 2023; today 15 May 2024 gives 2024; today 1
                // April 2024 reaches the day test, 1 >= 1, so 2024.
                if ((bool)(ll_month < ll_allow_mth)) {
                    ll_start_year = ll_year - (PBLong)(new PBInt(1));
                } else if ((bool)(ll_month > ll_allow_mth)) {
                    ll_start_year = ll_year;
                } else if ((bool)(ll_day >= ll_allow_day)) {
                    ll_start_year = ll_year;
                } else {
                    ll_start_year = ll_year - (PBLong)(new PBInt(1));
                }
                // The anniversary date becomes a datetime at midnight so it can be compared with
                // date_used in the query below.
                ld_start = PBSystemFunctions.Date((PBInt)ll_start_year, (PBInt)ll_allow_mth, (PBInt)ll_allow_day);
                ldt_start = PBSystemFunctions.DateTime((PBAny)ld_start);
                // The sum starts at zero for each row before being handed to the select as its
                // output slot.
                ll_used_sum = (PBLong)(new PBInt(0));
                IPBValue[] sumValues = new IPBValue[1];
                sumValues[0] = ll_used_sum;
                // Sums no_used for this address and the exact service, request and function codes
                // of the row, counting only usage dated on or after the start of the current
                // allowance year.
                PBSQL.Select(PBSession.CurrentSession.rtthis, (new DBStatement((new DBStatement(new string[] { "select Sum (no_used)    from sr_addr_allow    where address_id = ", "    and service_code = ", "    and request_code = ", "    and function_code = ", "    and date_used >= ", " " }, new IPBValue[] { address_id, ls_service_code, ls_request_code, ls_function_code, ldt_start })), new DBOutputVarInfo[] { new DBOutputVarInfo(false) })), (new IPBValue[] { address_id, ls_service_code, ls_request_code, ls_function_code, ldt_start }), sumValues, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
                ll_used_sum = (PBLong)(sumValues[0]);
                ll_used = ll_used_sum;
                // SUM over no matching rows yields NULL, which is treated as zero use.
                if ((bool)PBSystemFunctions.IsNull((PBAny)ll_used)) {
                    ll_used = (PBLong)(new PBInt(0));
                }
                // Remaining is the allowance minus the used count, e.g. allow_no 5 with 2 used
                // gives 3; usage above the allowance gives a negative number, which is stored as
                // is in text form, e.g. "-1".
                ll_used_sum = ll_allow_no - ll_used;
                ((c__annual_allowance_history)((PBArray)result.allowance_history)[result.allowance_history.Extend((int)ll_row)]).available_cnt = PBSystemFunctions.String((PBAny)ll_used_sum);
            }
            // ls_message still holds the login message; the shared transaction is stopped only
            // when that message does not contain the word "database".
            ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
            if ((bool)(ll_pos == (PBLong)(new PBInt(0)))) {
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        // Both branches return the same result object created at the top of the method.
        return result;
    }
}
