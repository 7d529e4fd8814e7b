/*
 * Builds a web-service list of bookable service, request and function combinations for a user
 * whose login passes f_check_login. After login, it opens a cursor on its own transaction, whose
 * settings are copied from sqlca, and walks a union of function-level and request-level rows.
 * Every per-row lookup runs through SelectIntoValues on the shared sqlca connection. For each row
 * it resolves the area, the provider, a maximum number and the calendar settings through a chain
 * of fallbacks: service area, then function, then request type, then service type. It then works
 * out the next booking date and appends a c__bookings_info to the result. CurrentRuntime and
 * CreateOutputVars supply the runtime handle and the output descriptors that each database call
 * needs.
 */
using System;
using Sybase.PowerBuilder;
using DB = Sybase.PowerBuilder.DB;

public partial class c__ws_merit_request : PBNonVisualObject {
    [PBFunction("ws_get_bookings_list", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__bookings_list ws_get_bookings_list(PBString user_id, PBString password) {
        const PBDataType stringType = PBDataType.String;
        const PBDataType dateTimeType = PBDataType.DateTime;
        const PBDataType longType = PBDataType.Long;
        const PBDataType intType = PBDataType.ULONG;
        const DB.DBFetchDirection fetchNext = (DB.DBFetchDirection)1;

        PBLong maxNumber = PBLong.DefaultValue;
        PBLong functionMaxNumber = PBLong.DefaultValue;
        PBLong bookingCount = PBLong.DefaultValue;
        PBLong databasePos = PBLong.DefaultValue;
        PBInt normalHours = PBInt.DefaultValue;
        PBInt normalResponse = PBInt.DefaultValue;
        PBString loginMessage = PBString.DefaultValue;
        PBString srfName = PBString.DefaultValue;
        PBString areaCode = PBString.DefaultValue;
        PBString providerCode = PBString.DefaultValue;
        PBString providerName = PBString.DefaultValue;
        PBString serviceCode = PBString.DefaultValue;
        PBString requestCode = PBString.DefaultValue;
        PBString functionCode = PBString.DefaultValue;
        PBString overrideInd = PBString.DefaultValue;
        PBString calendarCode = PBString.DefaultValue;
        PBString includeSaturday = PBString.DefaultValue;
        PBString includeSunday = PBString.DefaultValue;
        PBString includeHolidays = PBString.DefaultValue;
        PBString includeSHolidays = PBString.DefaultValue;
        PBString areaName = PBString.DefaultValue;
        PBString sql = PBString.DefaultValue;
        PBString countInd = PBString.DefaultValue;
        PBString rowOverrideInd = PBString.DefaultValue;
        PBString areaFunctionCode = PBString.DefaultValue;
        PBString calendarName = PBString.DefaultValue;
        PBString bookingType = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        PBDateTime nextBookDate = PBDateTime.DefaultValue;
        PBTransaction transaction = null;
        // The result is created up front so that both the failed-login return and the normal
        // return hand back the same object type; on failure its bookings array stays empty.
        c__bookings_list result = (c__bookings_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__bookings_list));
        DB.DBCursor cursor = null;

        // The login result is cloned, and only its validated flag and ws_message are read; the
        // message is kept for the connection check at the end of the method.
        c__login_result loginResult = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        validated = loginResult.validated;
        loginMessage = loginResult.ws_message;
        // A failed login returns ws_status -1 with the login message before any transaction is
        // created or cursor opened, so nothing needs closing or stopping on this path.
        if ((bool)(validated == new PBBoolean(false))) {
            result.ws_status = (PBLong)new PBInt(-1);
            result.ws_message = loginMessage;
            return result;
        }

        // This second transaction copies the DBMS, database, login and DBParm of sqlca and carries
        // only the cursor, while the singleton lookups inside the fetch loop go through sqlca.
        transaction = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
        transaction.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
        transaction.Database = c__traveller.GetCurrentApplication().sqlca.Database;
        transaction.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
        transaction.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
        transaction.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
        // Start connects the new transaction; it is stopped only at the very end, after the cursor
        // is closed.
        DB.PBSQL.Start(CurrentRuntime(), transaction, c__traveller.GetCurrentApplication().FreeDBLibraries);

        // The three unioned selects give: active functions with their own count_ind and on_date;
        // functions with oride_ind 'N' under an active request, taking the request's count_ind and
        // on_date; and active requests with need_function 'N', with empty area and function codes.
        // All of them exclude count_ind 'N' and 'D', and UNION drops rows that are identical in
        // every column. The left outer join keeps functions that have no sr_service_area row,
        // which gives them a null area_code.
        sql = new PBString(
            " select s.service_name+'-'+r.request_name+'-'+isnull(f.function_name,'') as name, a.area_code, s.service_code, r.request_code, f.function_code, f.count_ind, f.on_date, f.oride_ind " +
            " from sr_request_fncts f  left outer join sr_service_area a on f.service_code = a.service_code and f.request_code = a.request_code and f.function_code = a.function_code," +
            " sr_request_types r , sr_service_types s " +
            " where s.service_code = r.service_code and " +
            " s.service_code = f.service_code and " +
            " r.request_code = f.request_code and " +
            " f.active_ind = 'Y' and " +
            " f.count_ind not in ( 'N','D') " +
            " UNION " +
            " select s.service_name+'-'+r.request_name+'-'+isnull(f.function_name,'') as name, a.area_code, s.service_code, r.request_code, f.function_code, r.count_ind, r.on_date, f.oride_ind " +
            " from sr_request_fncts f  left outer join sr_service_area a on f.service_code = a.service_code and f.request_code = a.request_code and f.function_code = a.function_code," +
            " sr_request_types r , sr_service_types s  " +
            "  where s.service_code = r.service_code and " +
            " s.service_code = f.service_code and " +
            " r.request_code = f.request_code and " +
            " f.oride_ind = 'N' and " +
            " r.active_ind = 'Y' and " +
            " r.count_ind not in ( 'N','D') " +
            " UNION " +
            " select s.service_name+'-'+r.request_name+'-' as name, '' as area, s.service_code, r.request_code, '', r.count_ind, r.on_date, 'N' " +
            "from sr_request_types r , sr_service_types s  " +
            "  where s.service_code = r.service_code and " +
            " r.need_function = 'N' and " +
            " r.active_ind = 'Y' and " +
            " r.count_ind not in ( 'N','D') " +
            " order by name ");
        // The cursor and the DBStatement used to open it share the name __DBVARPrefix_c1, which
        // ties the statement prepared through sqlsa to this cursor; the prepare has to happen
        // before the open.
        cursor = new DB.DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
        DB.PBSQL.Prepare(CurrentRuntime(), c__traveller.GetCurrentApplication().sqlsa, sql.Value, transaction);
        DB.PBSQL.OpenDynamically3(CurrentRuntime(), cursor, new DB.DBStatement("__DBVARPrefix_c1"), null);

        // The loop fetches before it tests and keeps going while SQLCode is 0; the fetch that
        // finds no more rows, or fails, sets a nonzero code, skips the row body and ends the loop.
        do {
            // Fetch writes into this array, so the values are copied back into the variables
            // afterwards; the array order must match the eight select columns and the type list.
            IPBValue[] row = new IPBValue[] { srfName, areaCode, serviceCode, requestCode, functionCode, countInd, nextBookDate, rowOverrideInd };
            DB.PBSQL.Fetch(CurrentRuntime(), cursor, new DB.DBStatement(CreateOutputVars(8), fetchNext),
                new PBDataType[] { stringType, stringType, stringType, stringType, stringType, stringType, dateTimeType, stringType }, row);
            srfName = (PBString)row[0];
            areaCode = (PBString)row[1];
            serviceCode = (PBString)row[2];
            requestCode = (PBString)row[3];
            functionCode = (PBString)row[4];
            countInd = (PBString)row[5];
            nextBookDate = (PBDateTime)row[6];
            rowOverrideInd = (PBString)row[7];

            if ((bool)(transaction.SQLCode == (PBLong)new PBInt(0))) {
                // The name built in SQL is replaced by the f_rs_get_srf_desc result for the same
                // service, request and function codes.
                srfName = c__f_rs_get_srf_desc.f_rs_get_srf_desc(serviceCode, requestCode, functionCode);
                // These four values are reset for each row because the later steps fill them only
                // conditionally; a maxNumber of 0 is what drives the fallback lookups below.
                providerCode = new PBString("");
                areaName = new PBString("");
                maxNumber = (PBLong)new PBInt(0);
                calendarName = new PBString("");

                // Area settings are looked up only when the row has an area code; otherwise a null
                // area code is turned into an empty string, so later checks and the output see ''.
                if ((bool)!(PBSystemFunctions.IsNull((PBAny)areaCode) | areaCode == new PBString(""))) {
                    IPBValue[] areaOutput = new IPBValue[] { areaName };
                    SelectIntoValues(
                        new string[] { "select area_name     from sr_area_types    where area_code = ", " " },
                        new IPBValue[] { areaCode },
                        areaOutput,
                        new PBDataType[] { stringType });
                    areaName = (PBString)areaOutput[0];

                    // Rows with no function code are matched against service-area entries stored
                    // with the function code *ALL*.
                    if ((bool)(PBSystemFunctions.IsNull((PBAny)functionCode) | functionCode == new PBString(""))) {
                        areaFunctionCode = new PBString("*ALL*");
                    } else {
                        areaFunctionCode = functionCode;
                    }

                    IPBValue[] serviceAreaOutput = new IPBValue[] { maxNumber, calendarCode, includeSaturday, includeSunday, includeHolidays, includeSHolidays, normalResponse, normalHours, providerCode };
                    SelectIntoValues(
                        new string[] {
                            "select max_no,cal_code,inc_sat,inc_sun,inc_hols,inc_shols,norm_days,norm_hrs,provider_no     from sr_service_area    where service_code = ",
                            "    and request_code = ",
                            "    and function_code = ",
                            "    and area_code = ",
                            " " },
                        new IPBValue[] { serviceCode, requestCode, areaFunctionCode, areaCode },
                        serviceAreaOutput,
                        new PBDataType[] { longType, stringType, stringType, stringType, stringType, stringType, intType, intType, stringType });
                    maxNumber = (PBLong)serviceAreaOutput[0];
                    calendarCode = (PBString)serviceAreaOutput[1];
                    includeSaturday = (PBString)serviceAreaOutput[2];
                    includeSunday = (PBString)serviceAreaOutput[3];
                    includeHolidays = (PBString)serviceAreaOutput[4];
                    includeSHolidays = (PBString)serviceAreaOutput[5];
                    normalResponse = (PBInt)serviceAreaOutput[6];
                    normalHours = (PBInt)serviceAreaOutput[7];
                    providerCode = (PBString)serviceAreaOutput[8];
                } else {
                    areaCode = new PBString("");
                }

                // A provider that is null, empty or a single space falls back to default_prov from
                // sr_parameters, a select with no where clause.
                if ((bool)(PBSystemFunctions.IsNull((PBAny)providerCode) | providerCode == new PBString("") | providerCode == new PBString(" "))) {
                    IPBValue[] defaultProviderOutput = new IPBValue[] { providerCode };
                    SelectIntoValues(
                        new string[] { "select default_prov     from sr_parameters " },
                        null,
                        defaultProviderOutput,
                        new PBDataType[] { stringType });
                    providerCode = (PBString)defaultProviderOutput[0];
                }

                // The provider name is looked up for whichever provider code was settled on,
                // either the area-specific one or the default.
                IPBValue[] providerOutput = new IPBValue[] { providerName };
                SelectIntoValues(
                    new string[] { "select provider_name     from sr_providers    where provider_no = ", " " },
                    new IPBValue[] { providerCode },
                    providerOutput,
                    new PBDataType[] { stringType });
                providerName = (PBString)providerOutput[0];

                // overrideInd starts at 'N' for each row, so a value left from the previous row
                // cannot make the function maximum apply.
                overrideInd = new PBString("N");
                // When there is no area maximum and a function is present, the function's own
                // settings are loaded. Its calendar fields always replace the current ones, but
                // its max_no is taken only when oride_ind is 'Y'. Example: area max 0 and function
                // max 5 with oride_ind 'Y' give maxNumber 5, so the request and service steps are
                // skipped. With oride_ind 'N', maxNumber stays 0 and the request step overwrites
                // the calendar fields.
                if ((bool)(maxNumber == (PBLong)new PBInt(0) & !(PBSystemFunctions.IsNull((PBAny)functionCode) | functionCode == new PBString("")))) {
                    calendarCode = new PBString("");
                    includeSaturday = new PBString("");
                    includeSunday = new PBString("");
                    includeHolidays = new PBString("");
                    includeSHolidays = new PBString("");
                    normalResponse = new PBInt(0);
                    normalHours = new PBInt(0);
                    IPBValue[] functionOutput = new IPBValue[] { functionMaxNumber, overrideInd, calendarCode, includeSaturday, includeSunday, includeHolidays, includeSHolidays, normalResponse, normalHours };
                    SelectIntoValues(
                        new string[] {
                            "select max_no,oride_ind,cal_code,include_sat,include_sun,include_hols,include_shols,normal_response,normal_hours     from sr_request_fncts    where service_code = ",
                            "    and request_code = ",
                            "    and function_code = ",
                            " " },
                        new IPBValue[] { serviceCode, requestCode, functionCode },
                        functionOutput,
                        new PBDataType[] { longType, stringType, stringType, stringType, stringType, stringType, stringType, intType, intType });
                    functionMaxNumber = (PBLong)functionOutput[0];
                    overrideInd = (PBString)functionOutput[1];
                    calendarCode = (PBString)functionOutput[2];
                    includeSaturday = (PBString)functionOutput[3];
                    includeSunday = (PBString)functionOutput[4];
                    includeHolidays = (PBString)functionOutput[5];
                    includeSHolidays = (PBString)functionOutput[6];
                    normalResponse = (PBInt)functionOutput[7];
                    normalHours = (PBInt)functionOutput[8];
                    if ((bool)(overrideInd == new PBString("Y"))) {
                        maxNumber = functionMaxNumber;
                    }
                }

                // When there is still no maximum, the request type's settings replace the calendar
                // fields and maxNumber.
                if ((bool)(maxNumber == (PBLong)new PBInt(0))) {
                    calendarCode = new PBString("");
                    includeSaturday = new PBString("");
                    includeSunday = new PBString("");
                    includeHolidays = new PBString("");
                    includeSHolidays = new PBString("");
                    normalResponse = new PBInt(0);
                    normalHours = new PBInt(0);
                    IPBValue[] requestOutput = new IPBValue[] { maxNumber, calendarCode, includeSaturday, includeSunday, includeHolidays, includeSHolidays, normalResponse, normalHours };
                    SelectIntoValues(
                        new string[] {
                            "select max_no,cal_code,include_sat,include_sun,include_hols,include_shols,normal_response,normal_hours     from sr_request_types    where service_code = ",
                            "    and request_code = ",
                            " " },
                        new IPBValue[] { serviceCode, requestCode },
                        requestOutput,
                        new PBDataType[] { longType, stringType, stringType, stringType, stringType, stringType, intType, intType });
                    maxNumber = (PBLong)requestOutput[0];
                    calendarCode = (PBString)requestOutput[1];
                    includeSaturday = (PBString)requestOutput[2];
                    includeSunday = (PBString)requestOutput[3];
                    includeHolidays = (PBString)requestOutput[4];
                    includeSHolidays = (PBString)requestOutput[5];
                    normalResponse = (PBInt)requestOutput[6];
                    normalHours = (PBInt)requestOutput[7];
                }

                // As the last fallback, only the service type's max_no is read, and calendarCode
                // is cleared. No calendar name is then looked up, and the date calculation gets an
                // empty calendar code while the include flags keep their earlier values.
                if ((bool)(maxNumber == (PBLong)new PBInt(0))) {
                    calendarCode = new PBString("");
                    IPBValue[] serviceOutput = new IPBValue[] { maxNumber };
                    SelectIntoValues(
                        new string[] { "select max_no     from sr_service_types    where service_code = ", " " },
                        new IPBValue[] { serviceCode },
                        serviceOutput,
                        new PBDataType[] { longType });
                    maxNumber = (PBLong)serviceOutput[0];
                }

                // When there is no calendar code, calendarName stays as it was reset at the start
                // of the row.
                if (!(bool)(PBSystemFunctions.IsNull((PBAny)calendarCode) | calendarCode == new PBString(""))) {
                    IPBValue[] calendarOutput = new IPBValue[] { calendarName };
                    SelectIntoValues(
                        new string[] { "select cal_name     from sr_calendars    where cal_code = ", " " },
                        new IPBValue[] { calendarCode },
                        calendarOutput,
                        new PBDataType[] { stringType });
                    calendarName = (PBString)calendarOutput[0];
                }

                // For count_ind 'Y', the fetched on_date is replaced by a date computed from today
                // with the row's include flags and calendar code. For 'E' and any other value, the
                // fetched on_date is kept.
                if ((bool)(countInd == new PBString("Y"))) {
                    nextBookDate = c__f_rs_calc_resp_day.f_rs_calc_resp_day(PBSystemFunctions.DateTime((PBAny)PBSystemFunctions.Today()), new PBInt(0), new PBInt(0), includeSaturday, includeSunday, includeHolidays, includeSHolidays, calendarCode, new PBString(""));
                    // areaCode was set to '' for rows without an area, so this test separates
                    // area-specific bookings from general ones.
                    if ((bool)(areaCode != new PBString(""))) {
                        bookingType = new PBString("Area Booking");
                    } else {
                        bookingType = new PBString("Booking");
                    }
                } else if ((bool)(countInd == new PBString("E"))) {
                    bookingType = new PBString("Active Event");
                }

                // The counter is raised before it is used, so the first booking goes to position 1
                // of the one-based PowerBuilder array and each later row to the next position.
                bookingCount++;
                c__bookings_info booking = (c__bookings_info)((PBArray)result.bookings)[result.bookings.Extend((int)bookingCount)];
                booking.srf_name = srfName;
                booking.area_code = areaCode;
                booking.area_name = areaName;
                booking.booking_type = bookingType;
                booking.calendar_code = calendarCode;
                booking.calendar_name = calendarName;
                booking.service_code = serviceCode;
                booking.request_code = requestCode;
                booking.function_code = functionCode;
                booking.include_saturday = includeSaturday;
                booking.include_sunday = includeSunday;
                booking.include_holidays = includeHolidays;
                booking.include_sholidays = includeSHolidays;
                // The date is returned as text in dd-mmm-yy form: a two-digit day, a short month
                // name and a two-digit year.
                booking.next_book_date = PBSystemFunctions.String((PBAny)nextBookDate, new PBString("dd-mmm-yy"));
                booking.provider = providerName;
                booking.provider_code = providerCode;
            }
        } while ((bool)!(transaction.SQLCode != (PBLong)new PBInt(0)));

        // The cursor is closed only after the loop has ended; the early return for a failed login
        // happens before the cursor is opened.
        DB.PBSQL.Close(CurrentRuntime(), cursor);
        // The shared connection is stopped only when the login message does not contain
        // "database". The separate cursor transaction is stopped after this check.
        databasePos = PBSystemFunctions.Pos(loginMessage, new PBString("database"));
        if ((bool)(databasePos == (PBLong)new PBInt(0))) {
            DB.PBSQL.Stop(CurrentRuntime(), c__traveller.GetCurrentApplication().sqlca);
        }
        DB.PBSQL.Stop(CurrentRuntime(), transaction);
        return result;
    }

    /// <summary>
    /// Every DB.PBSQL call in this class takes this handle, which is read from the current web
    /// session on each call rather than stored.
    /// </summary>
    private static nint CurrentRuntime() {
        return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
    }

    /// <summary>
    /// Builds one output descriptor for each selected column, each created with false; callers pass
    /// the number of columns they fetch, for example 8 for the cursor fetch.
    /// </summary>
    private static DB.DBOutputVarInfo[] CreateOutputVars(int count) {
        DB.DBOutputVarInfo[] outputVars = new DB.DBOutputVarInfo[count];
        for (int index = 0; index < count; index++) {
            outputVars[index] = new DB.DBOutputVarInfo(false);
        }
        return outputVars;
    }

    /// <summary>
    /// Runs a singleton select on sqlca. sqlParts holds the SQL text around each input and has one
    /// more part than there are inputs: two parts for one area code, five for four keys, and a
    /// single part with null inputs for sr_parameters. Results are written into the outputs array,
    /// which is why callers read their values back from it by index; outputTypes must line up with
    /// the select list.
    /// </summary>
    private static void SelectIntoValues(string[] sqlParts, IPBValue[] inputs, IPBValue[] outputs, PBDataType[] outputTypes) {
        nint runtime = CurrentRuntime();
        DB.DBStatement statement = new DB.DBStatement(new DB.DBStatement(sqlParts, inputs), CreateOutputVars(outputs.Length));
        DB.PBSQL.Select(runtime, statement, inputs, outputs, outputTypes, c__traveller.GetCurrentApplication().sqlca);
    }
}
