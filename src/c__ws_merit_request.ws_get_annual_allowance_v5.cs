 /*
  * Builds the annual-allowance report for one address and one service request code set, returning
  * it as a c__annual_allowance_details object. Credentials are checked first through
  * c__f_check_login, and a failed login returns only its status and message with no database work.
  * Otherwise the method resolves the address (looking up an address id from property and code
  * values when none is given), formats an address line, and then either loads the allowance
  * history through c__nvo_annual_allowance when all three codes are blank, or reads the configured
  * allowance and counts usage in the current allowance period. When allowance_year is positive, it
  * also appends a month-by-month usage row for that calendar year. A separate transaction is
  * started from the application's sqlca settings, and it is stopped and destroyed before
  * returning.
  */
 using System;
 using Sybase.PowerBuilder;
 using Sybase.PowerBuilder.DB;
 using Sybase.PowerBuilder.Web;

 public partial class c__ws_merit_request : PBNonVisualObject
 {
     private const PBFunctionType annual_allowance_v5_function_type = PBFunctionType.Function;

     /// <summary>
     /// Web-service entry point. address_id of 0 means "find it from property_no and the codes",
     /// blank codes mean "return history only", and allowance_year of 0 or less means "no calendar
     /// breakdown". It always returns a details object, never null, and failures show up in its
     /// ws_status, ws_message or zeroed counts rather than as exceptions thrown here.
     /// </summary>
     [PBFunctionAttribute("ws_get_annual_allowance_v5", default(PBModifier), annual_allowance_v5_function_type)]
     public virtual c__annual_allowance_details ws_get_annual_allowance_v5(PBString user_id, PBString password, PBLong address_id, PBString property_no, PBString service_code, PBString request_code, PBString function_code, PBLong allowance_year)
     {
         // Column type descriptors handed to the select and fetch calls below, plus the cursor
         // fetch direction, so each call's type arrays stay short.
         const PBDataType int_type = PBDataType.ULONG;
         const PBDataType long_type = PBDataType.Long;
         const PBDataType string_type = PBDataType.String;
         const DBFetchDirection fetch_next = DBFetchDirection.Next;

         // Month counters from jan_count through dec_count receive the twelve monthly columns of
         // the calendar cursor. database_pos holds where "database" appears in the login message,
         // which later decides whether sqlca is disconnected.
         PBLong login_status = PBLong.DefaultValue;
         PBLong sql_code = PBLong.DefaultValue;
         PBLong current_day = PBLong.DefaultValue;
         PBLong current_month = PBLong.DefaultValue;
         PBLong current_year = PBLong.DefaultValue;
         PBLong start_year = PBLong.DefaultValue;
         PBLong end_year = PBLong.DefaultValue;
         PBLong used_count = PBLong.DefaultValue;
         PBLong total_count = PBLong.DefaultValue;
         PBLong dec_count = PBLong.DefaultValue;
         PBLong nov_count = PBLong.DefaultValue;
         PBLong oct_count = PBLong.DefaultValue;
         PBLong sep_count = PBLong.DefaultValue;
         PBLong aug_count = PBLong.DefaultValue;
         PBLong jul_count = PBLong.DefaultValue;
         PBLong jun_count = PBLong.DefaultValue;
         PBLong may_count = PBLong.DefaultValue;
         PBLong apr_count = PBLong.DefaultValue;
         PBLong mar_count = PBLong.DefaultValue;
         PBLong feb_count = PBLong.DefaultValue;
         PBLong jan_count = PBLong.DefaultValue;
         PBLong database_pos = PBLong.DefaultValue;
         PBInt allowance_count = PBInt.DefaultValue;
         PBInt available_count = PBInt.DefaultValue;
         PBInt allow_day = PBInt.DefaultValue;
         PBInt allow_month = PBInt.DefaultValue;
         PBString ws_message = PBString.DefaultValue;
         PBString available_text = PBString.DefaultValue;
         PBString srf_description = PBString.DefaultValue;
         PBString house_number = PBString.DefaultValue;
         PBString house_no_suffix = PBString.DefaultValue;
         PBString street_name = PBString.DefaultValue;
         PBString type_name = PBString.DefaultValue;
         PBString locality_name = PBString.DefaultValue;
         PBString calendar_label = PBString.DefaultValue;
         PBString address_details = PBString.DefaultValue;
         PBString found_property_no = PBString.DefaultValue;
         PBString postcode = PBString.DefaultValue;
         PBBoolean validated = PBBoolean.DefaultValue;
         PBDateTime period_start = PBDateTime.DefaultValue;
         PBDateTime period_end = PBDateTime.DefaultValue;
         PBDateTime year_start = PBDateTime.DefaultValue;
         PBDateTime year_end = PBDateTime.DefaultValue;
         PBDate period_start_date = PBDate.DefaultValue;
         PBDate period_end_date = PBDate.DefaultValue;
         // The result object is created up front so that every path, including a failed login,
         // returns a non-null instance. The history branch replaces it with a clone.
         c__nvo_annual_allowance cs_nvo_annual_allowance = null;
         c__annual_allowance_details annual_allowance_details = (c__annual_allowance_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__annual_allowance_details));
         c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__login_result));
         PBTransaction pbTransaction = null;
         DBCursor cursor = null;
         DBCursor dbCursor = null;
         // The login result is cloned, so the fields read below belong to this method's own copy
         // rather than to whatever f_check_login returned.
         login_result = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
         validated = login_result.validated;
         login_status = login_result.ws_status;
         ws_message = login_result.ws_message;
         // On a failed login, only the status and message are copied into the result. The rest of
         // the method, including every database call, is skipped.
         if ((bool) (validated == new PBBoolean(false)))
         {
             annual_allowance_details.ws_status = (PBInt) login_status;
             annual_allowance_details.ws_message = ws_message;
         }
         else
         {
             // Creates a new transaction object that copies DBMS, database, server and parameters
             // from the application's sqlca, and connects it. The statements below are all issued
             // against sqlca, and this transaction is only stopped and destroyed at the end.
             pbTransaction = (PBTransaction) this.CreateInstance(typeof (PBTransaction));
             pbTransaction.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
             pbTransaction.Database = c__traveller.GetCurrentApplication().sqlca.Database;
             pbTransaction.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
             pbTransaction.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
             PBSQL.Start(PBSession.CurrentSession.rtthis, pbTransaction, c__traveller.GetCurrentApplication().FreeDBLibraries);
             // An address id of 0 means the caller supplied only a property number. The id is then
             // taken from the first sr_addr_allow row that matches the property and all three
             // codes.
             if ((bool) (address_id == (PBLong) new PBInt(0)))
             {
                 cursor = new DBCursor("__DBVARPrefix_c1", new string[5]{ "select address_id from sr_addr_allow where property_no = ", " and service_code = ", " and request_code = ", " and function_code = ", " " }, new IPBValue[4]{ property_no, service_code, request_code, function_code }, c__traveller.GetCurrentApplication().sqlca);
                 // If the constructor result is null, the identical cursor is built a second time,
                 // with the same SQL fragments and bound values.
                 if (cursor == null)
                     cursor = new DBCursor("__DBVARPrefix_c1", new string[5]{ "select address_id from sr_addr_allow where property_no = ", " and service_code = ", " and request_code = ", " and function_code = ", " " }, new IPBValue[4]{ property_no, service_code, request_code, function_code }, c__traveller.GetCurrentApplication().sqlca);
                 PBSQL.Open(PBSession.CurrentSession.rtthis, cursor);
                 IPBValue[] result1 = new IPBValue[1];
                 result1[0] = address_id;
                 // Only one fetch is done, so when several rows match, only the first is used. The
                 // value goes back into address_id through result1 and is then used by every later
                 // query.
                 PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor, new DBStatement(new DBOutputVarInfo[1]{ new DBOutputVarInfo(false) }, fetch_next), new PBDataType[1]{ long_type }, result1);
                 address_id = (PBLong) result1[0];
                 PBSQL.Close(PBSession.CurrentSession.rtthis, cursor);
             }
             // The seven address columns are bound by position. The order in result2 must match
             // the select list and the seven string types.
             IPBValue[] result2 = new IPBValue[7];
             result2[0] = house_number;
             result2[1] = house_no_suffix;
             result2[2] = street_name;
             result2[3] = type_name;
             result2[4] = locality_name;
             result2[5] = found_property_no;
             result2[6] = postcode;
             PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]{ "select house_number,house_no_suffix,street_name,type_name,locality_name,property_no,postcode     from sr_new_address    where address_id = ", " " }, new IPBValue[1]{ address_id }), new DBOutputVarInfo[7]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[1]{ address_id }, result2, new PBDataType[7]{ string_type, string_type, string_type, string_type, string_type, string_type, string_type }, c__traveller.GetCurrentApplication().sqlca);
             house_number = (PBString) result2[0];
             house_no_suffix = (PBString) result2[1];
             street_name = (PBString) result2[2];
             type_name = (PBString) result2[3];
             locality_name = (PBString) result2[4];
             found_property_no = (PBString) result2[5];
             postcode = (PBString) result2[6];
             // Null columns become empty strings so that the concatenation below produces text
             // instead of propagating null. found_property_no is left as is because it is tested
             // separately.
             if ((bool) PBSystemFunctions.IsNull((PBAny) house_number))
                 house_number = new PBString("");
             if ((bool) PBSystemFunctions.IsNull((PBAny) house_no_suffix))
                 house_no_suffix = new PBString("");
             if ((bool) PBSystemFunctions.IsNull((PBAny) street_name))
                 street_name = new PBString("");
             if ((bool) PBSystemFunctions.IsNull((PBAny) type_name))
                 type_name = new PBString("");
             if ((bool) PBSystemFunctions.IsNull((PBAny) locality_name))
                 locality_name = new PBString("");
             if ((bool) PBSystemFunctions.IsNull((PBAny) postcode))
                 postcode = new PBString("");
             // A non-empty suffix takes the place of house_number in the address line rather than
             // being added after it.
             if ((bool) !(PBSystemFunctions.IsNull((PBAny) house_no_suffix) | house_no_suffix == new PBString("")))
                 house_number = house_no_suffix;
             // Parts are joined with single spaces, so empty parts leave doubled spaces. For
             // example, number "12", street "High", type "St", empty locality and postcode "1234"
             // give "12 High St  1234".
             address_details = house_number + new PBString(" ") + street_name + new PBString(" ") + type_name + new PBString(" ") + locality_name + new PBString(" ") + postcode;
             // Adds " (Prop No: x)" only when the address row carried a non-empty property number.
             if ((bool) !(PBSystemFunctions.IsNull((PBAny) found_property_no) | found_property_no == new PBString("")))
                 address_details += new PBString(" (Prop No: ") + found_property_no + new PBString(")");
             // Both counts start at 0, so the history branch and the no-allowance case report zero
             // allowed and zero available.
             allowance_count = new PBInt(0);
             available_count = new PBInt(0);
             // Null codes are turned into empty strings here, which lets the three-way blank test
             // below treat null and "" alike.
             if ((bool) PBSystemFunctions.IsNull((PBAny) service_code))
                 service_code = new PBString("");
             if ((bool) PBSystemFunctions.IsNull((PBAny) request_code))
                 request_code = new PBString("");
             if ((bool) PBSystemFunctions.IsNull((PBAny) function_code))
                 function_code = new PBString("");
             IPBValue[] result3;
             // With all three codes blank, no single allowance applies. The whole result object is
             // replaced by the history built by uf_get_annual_allowance_history for this address,
             // and the per-code allowance lookup is skipped.
             if ((bool) (service_code == new PBString("") & request_code == new PBString("") & function_code == new PBString("")))
             {
                 cs_nvo_annual_allowance = (c__nvo_annual_allowance) this.CreateInstance(typeof (c__nvo_annual_allowance));
                 annual_allowance_details = (c__annual_allowance_details) PBSystemFunctions.PBClone((PBPowerObject) cs_nvo_annual_allowance.uf_get_annual_allowance_history(address_id));
             }
             else
             {
                 // Description text for the service/request/function combination, which is copied
                 // into the result at the end.
                 srf_description = c__f_rs_get_srf_desc.f_rs_get_srf_desc(service_code, request_code, function_code);
                 // A blank or single-space function code reads the allowance at request-type level
                 // from sr_request_types (active rows with allow_no > 0).
                 if ((bool) (PBSystemFunctions.IsNull((PBAny) function_code) | function_code == new PBString("") | function_code == new PBString(" ")))
                 {
                     result3 = new IPBValue[3];
                     result3[0] = allowance_count;
                     result3[1] = allow_day;
                     result3[2] = allow_month;
                     PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[3]{ "select allow_no,allow_day,allow_mth     from sr_request_types    where service_code = ", "    and request_code = ", "    and active_ind = 'Y'    and allow_no > 0 " }, new IPBValue[2]{ service_code, request_code }), new DBOutputVarInfo[3]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[2]{ service_code, request_code }, result3, new PBDataType[3]{ int_type, int_type, int_type }, c__traveller.GetCurrentApplication().sqlca);
                     allowance_count = (PBInt) result3[0];
                     allow_day = (PBInt) result3[1];
                     allow_month = (PBInt) result3[2];
                     // Any nonzero SQLCode, whether no matching row or an error, zeroes the
                     // allowance, and that zero later suppresses the available text.
                     sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                     if ((bool) (sql_code != (PBLong) new PBInt(0)))
                         allowance_count = new PBInt(0);
                 }
                 else
                 {
                     // A function code is given, so the allowance is first read from
                     // sr_request_fncts, but only from rows that are active, flagged with
                     // oride_ind = 'Y', and have allow_no > 0.
                     result3 = new IPBValue[3];
                     result3[0] = allowance_count;
                     result3[1] = allow_day;
                     result3[2] = allow_month;
                     PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[4]{ "select allow_no,allow_day,allow_mth     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", "    and active_ind = 'Y'    and oride_ind = 'Y'    and allow_no > 0 " }, new IPBValue[3]{ service_code, request_code, function_code }), new DBOutputVarInfo[3]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[3]{ service_code, request_code, function_code }, result3, new PBDataType[3]{ int_type, int_type, int_type }, c__traveller.GetCurrentApplication().sqlca);
                     allowance_count = (PBInt) result3[0];
                     allow_day = (PBInt) result3[1];
                     allow_month = (PBInt) result3[2];
                     sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                     // If no function-level row qualifies, the method falls back to the same
                     // request-type lookup used for a blank function code. If that also fails, the
                     // allowance becomes 0.
                     if ((bool) (sql_code != (PBLong) new PBInt(0)))
                     {
                         result3 = new IPBValue[3];
                         result3[0] = allowance_count;
                         result3[1] = allow_day;
                         result3[2] = allow_month;
                         PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[3]{ "select allow_no,allow_day,allow_mth     from sr_request_types    where service_code = ", "    and request_code = ", "    and active_ind = 'Y'    and allow_no > 0 " }, new IPBValue[2]{ service_code, request_code }), new DBOutputVarInfo[3]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[2]{ service_code, request_code }, result3, new PBDataType[3]{ int_type, int_type, int_type }, c__traveller.GetCurrentApplication().sqlca);
                         allowance_count = (PBInt) result3[0];
                         allow_day = (PBInt) result3[1];
                         allow_month = (PBInt) result3[2];
                         sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                         if ((bool) (sql_code != (PBLong) new PBInt(0)))
                             allowance_count = new PBInt(0);
                     }
                 }
                 // An allowance of 0 means nothing is configured, so the available text stays
                 // empty and available_count stays 0.
                 if ((bool) (allowance_count == new PBInt(0)))
                 {
                     available_text = new PBString("");
                 }
                 else
                 {
                     // Today's date is split into day, month and year to decide which allowance
                     // year is currently running. Each year starts on allow_day/allow_month.
                     current_day = (PBLong) PBSystemFunctions.Day(PBSystemFunctions.Today());
                     current_month = (PBLong) PBSystemFunctions.Month(PBSystemFunctions.Today());
                     current_year = (PBLong) PBSystemFunctions.Year(PBSystemFunctions.Today());
                     // The period starts this year once today is on or after the anniversary day
                     // and month, and last year otherwise. For example, on 15 March 2024 with
                     // allow_month 4 and allow_day 1, 3 < 4 gives start_year 2023. On 1 April 2024
                     // the month is equal and day 1 >= 1, so start_year is 2024.
                     if ((bool) (current_month < (PBLong) allow_month))
                     {
                         start_year = current_year - (PBLong) new PBInt(1);
                     }
                     else
                     {
                         if ((bool) (current_month > (PBLong) allow_month))
                         {
                             start_year = current_year;
                         }
                         else
                         {
                             if ((bool) (current_day >= (PBLong) allow_day))
                             {
                                 start_year = current_year;
                             }
                             else
                             {
                                 start_year = current_year - (PBLong) new PBInt(1);
                             }
                         }
                     }
                     // The period runs from allow_day/allow_month of start_year to the same day
                     // and month one year later. Only period_start is used in the usage query.
                     period_start_date = PBSystemFunctions.Date((PBInt) start_year, allow_month, allow_day);
                     period_start = PBSystemFunctions.DateTime((PBAny) period_start_date);
                     end_year = start_year + (PBLong) new PBInt(1);
                     period_end_date = PBSystemFunctions.Date((PBInt) (start_year + (PBLong) new PBInt(1)), allow_month, allow_day);
                     period_end = PBSystemFunctions.DateTime((PBAny) period_end_date);
                     // Mid(String(year), 3, 2) keeps the two-digit year. With allowance 5, day 1,
                     // month 4 and start_year 2023, this gives "5 max allowed for 1/4/23 to
                     // 1/4/24". The day and month are not zero-padded.
                     available_text = PBSystemFunctions.String((PBAny) allowance_count) + new PBString(" max allowed for ") + PBSystemFunctions.String((PBAny) allow_day) + new PBString("/") + PBSystemFunctions.String((PBAny) allow_month) + new PBString("/") + PBSystemFunctions.Mid(PBSystemFunctions.String((PBAny) start_year), (PBLong) new PBInt(3), (PBLong) new PBInt(2)) + new PBString(" to ") + PBSystemFunctions.String((PBAny) allow_day) + new PBString("/") + PBSystemFunctions.String((PBAny) allow_month) + new PBString("/") + PBSystemFunctions.Mid(PBSystemFunctions.String((PBAny) (start_year + (PBLong) new PBInt(1))), (PBLong) new PBInt(3), (PBLong) new PBInt(2));
                     used_count = (PBLong) new PBInt(0);
                     IPBValue[] used_result = new IPBValue[1];
                     used_result[0] = used_count;
                     // Adds up no_used for rows matching either the resolved address id or the
                     // caller's property number, with the same three codes, dated on or after
                     // period_start.
                     PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[7]{ "select Sum (no_used)    from sr_addr_allow    where (address_id = ", " or property_no = ", ")   and service_code = ", "    and request_code = ", "    and function_code = ", "    and date_used >= ", " " }, new IPBValue[6]{ address_id, property_no, service_code, request_code, function_code, period_start }), new DBOutputVarInfo[1]{ new DBOutputVarInfo(false) }), new IPBValue[6]{ address_id, property_no, service_code, request_code, function_code, period_start }, used_result, new PBDataType[1]{ long_type }, c__traveller.GetCurrentApplication().sqlca);
                     used_count = (PBLong) used_result[0];
                     // SUM over no matching rows yields null, which is mapped to 0 so the
                     // subtraction below stays numeric.
                     if ((bool) PBSystemFunctions.IsNull((PBAny) used_count))
                         used_count = (PBLong) new PBInt(0);
                     // available = allowed − used, with no lower bound, so heavy use gives a
                     // negative value. With 5 allowed and 2 used, the final text becomes "3
                     // available 5 max allowed for …".
                     available_count = (PBInt) ((PBLong) allowance_count - used_count);
                     available_text = PBSystemFunctions.String((PBAny) available_count) + new PBString(" available ") + available_text;
                 }
             }
             // A positive allowance_year adds a calendar-year breakdown for that year. This runs
             // on both the history branch and the allowance branch.
             if ((bool) (allowance_year > (PBLong) new PBInt(0)))
             {
                 // The year is built as ISO text and parsed, so for 2023 the range is 2023-01-01
                 // inclusive to 2024-01-01 exclusive.
                 year_start = PBSystemFunctions.DateTime((PBAny) (PBSystemFunctions.String((PBAny) allowance_year) + new PBString("-01-01")));
                 year_end = PBSystemFunctions.DateTime((PBAny) (PBSystemFunctions.String((PBAny) (allowance_year + (PBLong) new PBInt(1))) + new PBString("-01-01")));
                 // year_end (1 January of the next year) is bound twelve times. DATEADD(mm,
                 // DATEDIFF(mm, 0, x), 0) gives the first of x's month, and subtracting 12 down to
                 // 1 months gives January through December of allowance_year, so UATMth01 is
                 // January and UATMth012 is December. Each month column counts matching rows by
                 // month name, while UATOTAL counts only rows with no_used > 0. Filtering is by
                 // address id only, not property number.
                 dbCursor = new DBCursor("__DBVARPrefix_c2", new string[19]{ "   SELECT 'CALENDAR: Annual Allowance'   ,SUM (CASE WHEN (allowance.no_used > 0)   THEN 1 ELSE 0 END)AS 'UATOTAL'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 12,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth01'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 11,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth02'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 10,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth03'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 09,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth04'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 08,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth05'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 07,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth06'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 06,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth07'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 05,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth08'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 04,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth09'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 03,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth010'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 02,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth011'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 01,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth012'    FROM sr_addr_allow allowance    WHERE allowance.address_id = ", "    and allowance.service_code = ", "    and allowance.request_code = ", "    and allowance.function_code = ", "    and date_used >= ", "    and date_used < ", " " }, new IPBValue[18]{ year_end, year_end, year_end, year_end, year_end, year_end, year_end, year_end, year_end, year_end, year_end, year_end, address_id, service_code, request_code, function_code, year_start, year_end }, c__traveller.GetCurrentApplication().sqlca);
                 if (dbCursor == null)
                     dbCursor = new DBCursor("__DBVARPrefix_c2", new string[19]{ "   SELECT 'CALENDAR: Annual Allowance'   ,SUM (CASE WHEN (allowance.no_used > 0)   THEN 1 ELSE 0 END)AS 'UATOTAL'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 12,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth01'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 11,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth02'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 10,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth03'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 09,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth04'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 08,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth05'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 07,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth06'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 06,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth07'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 05,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth08'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 04,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth09'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 03,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth010'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 02,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth011'   ,SUM (CASE WHEN (datename (mm,allowance.date_used)= datename (mm,DATEADD (mm,- 01,DATEADD (mm,DATEDIFF (mm,0,", "),0))))   THEN 1 ELSE 0 END)AS 'UATMth012'    FROM sr_addr_allow allowance    WHERE allowance.address_id = ", "    and allowance.service_code = ", "    and allowance.request_code = ", "    and allowance.function_code = ", "    and date_used >= ", "    and date_used < ", " " }, new IPBValue[18]{ year_end, year_end, year_end, year_end, year_end, year_end, year_end, year_end, year_end, year_end, year_end, year_end, address_id, service_code, request_code, function_code, year_start, year_end }, c__traveller.GetCurrentApplication().sqlca);
                 PBSQL.Open(PBSession.CurrentSession.rtthis, dbCursor);
                 // The query aggregates without GROUP BY, so it yields one row. The loop records
                 // it and then stops on the next fetch, whose SQLCode is no longer 0.
                 while (true)
                 {
                     // The fourteen fetch targets must follow the select list order: a label, the
                     // total, then January to December, which matches the UATMth01 to UATMth012
                     // offsets.
                     IPBValue[] result4 = new IPBValue[14];
                     result4[0] = calendar_label;
                     result4[1] = total_count;
                     result4[2] = jan_count;
                     result4[3] = feb_count;
                     result4[4] = mar_count;
                     result4[5] = apr_count;
                     result4[6] = may_count;
                     result4[7] = jun_count;
                     result4[8] = jul_count;
                     result4[9] = aug_count;
                     result4[10] = sep_count;
                     result4[11] = oct_count;
                     result4[12] = nov_count;
                     result4[13] = dec_count;
                     PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbCursor, new DBStatement(new DBOutputVarInfo[14]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, fetch_next), new PBDataType[14]{ string_type, long_type, long_type, long_type, long_type, long_type, long_type, long_type, long_type, long_type, long_type, long_type, long_type, long_type }, result4);
                     calendar_label = (PBString) result4[0];
                     total_count = (PBLong) result4[1];
                     jan_count = (PBLong) result4[2];
                     feb_count = (PBLong) result4[3];
                     mar_count = (PBLong) result4[4];
                     apr_count = (PBLong) result4[5];
                     may_count = (PBLong) result4[6];
                     jun_count = (PBLong) result4[7];
                     jul_count = (PBLong) result4[8];
                     aug_count = (PBLong) result4[9];
                     sep_count = (PBLong) result4[10];
                     oct_count = (PBLong) result4[11];
                     nov_count = (PBLong) result4[12];
                     dec_count = (PBLong) result4[13];
                     // Only a successful fetch writes counts. Each month field is set on the
                     // element whose index comes from Extend(1) on allowance_history.
                     if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
                     {
                         ((c__annual_allowance_history)((PBArray) annual_allowance_details.allowance_history)[annual_allowance_details.allowance_history.Extend((int) (PBLong) new PBInt(1))]).dec_cnt = dec_count;
                         ((c__annual_allowance_history)((PBArray) annual_allowance_details.allowance_history)[annual_allowance_details.allowance_history.Extend((int) (PBLong) new PBInt(1))]).nov_cnt = nov_count;
                         ((c__annual_allowance_history)((PBArray) annual_allowance_details.allowance_history)[annual_allowance_details.allowance_history.Extend((int) (PBLong) new PBInt(1))]).oct_cnt = oct_count;
                         ((c__annual_allowance_history)((PBArray) annual_allowance_details.allowance_history)[annual_allowance_details.allowance_history.Extend((int) (PBLong) new PBInt(1))]).sep_cnt = sep_count;
                         ((c__annual_allowance_history)((PBArray) annual_allowance_details.allowance_history)[annual_allowance_details.allowance_history.Extend((int) (PBLong) new PBInt(1))]).aug_cnt = aug_count;
                         ((c__annual_allowance_history)((PBArray) annual_allowance_details.allowance_history)[annual_allowance_details.allowance_history.Extend((int) (PBLong) new PBInt(1))]).jul_cnt = jul_count;
                         ((c__annual_allowance_history)((PBArray) annual_allowance_details.allowance_history)[annual_allowance_details.allowance_history.Extend((int) (PBLong) new PBInt(1))]).jun_cnt = jun_count;
                         ((c__annual_allowance_history)((PBArray) annual_allowance_details.allowance_history)[annual_allowance_details.allowance_history.Extend((int) (PBLong) new PBInt(1))]).may_cnt = may_count;
                         ((c__annual_allowance_history)((PBArray) annual_allowance_details.allowance_history)[annual_allowance_details.allowance_history.Extend((int) (PBLong) new PBInt(1))]).apr_cnt = apr_count;
                         ((c__annual_allowance_history)((PBArray) annual_allowance_details.allowance_history)[annual_allowance_details.allowance_history.Extend((int) (PBLong) new PBInt(1))]).mar_cnt = mar_count;
                         ((c__annual_allowance_history)((PBArray) annual_allowance_details.allowance_history)[annual_allowance_details.allowance_history.Extend((int) (PBLong) new PBInt(1))]).feb_cnt = feb_count;
                         ((c__annual_allowance_history)((PBArray) annual_allowance_details.allowance_history)[annual_allowance_details.allowance_history.Extend((int) (PBLong) new PBInt(1))]).jan_cnt = jan_count;
                     }
                     // The loop exits on any nonzero SQLCode, which covers both the end of rows
                     // and a database error.
                     if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0)))
                         break;
                 }
                 PBSQL.Close(PBSession.CurrentSession.rtthis, dbCursor);
             }
             // These fields are written on both branches. On the history branch, they overwrite
             // the cloned object's values with an empty description, empty text and zero counts.
             annual_allowance_details.srf_description = srf_description;
             annual_allowance_details.available_text = available_text;
             annual_allowance_details.address_details = address_details;
             annual_allowance_details.annual_allowance_count = (PBLong) allowance_count;
             annual_allowance_details.available_count = (PBLong) available_count;
             // Pos returns 0 when "database" is absent from the login message, and only in that
             // case is the application's sqlca disconnected here.
             database_pos = PBSystemFunctions.Pos(ws_message, new PBString("database"));
             if ((bool) (database_pos == (PBLong) new PBInt(0)))
             {
                 PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
             }
             // The per-call transaction started above is always disconnected and destroyed before
             // returning, so no connection outlives the call on the validated path.
             PBSQL.Stop(PBSession.CurrentSession.rtthis, pbTransaction);
             this.DestroyObject(pbTransaction);
         }
         // On the failed-login path, this object still carries only the login status and message,
         // with every other field at its default.
         return annual_allowance_details;
     }
 }
