using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

/// <summary>
/// Works out when a new request of the given type is due (s_book_dt), counted from a_start with
/// f_rs_calc_resp_day. The response time and the Saturday, Sunday, holiday, calendar and weekend
/// rules come from the most specific setup row: the service area row for a_area (function "*ALL*"
/// when no function is given, s_method "A"), then the request function when it overrides (s_method
/// "F"), then the request type (s_method "R"). s_found is "N" when no row was found, in which case
/// the start itself is returned as due.
/// </summary>
[PBGroup("f_rs_book_date", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_book_date : PBFunction_Object
{
    [PBFunction("f_rs_book_date", PBModifier.Public, PBFunctionType.Function)]
    public static c__st_rs_book_dt f_rs_book_date(PBString a_service, PBString a_request, PBString a_function, PBString a_area, PBDateTime a_start)
    {
        c__st_rs_book_dt lstr_book = (c__st_rs_book_dt)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_book_dt));
        PBString ls_function = a_function;
        PBString ls_oride = PBString.DefaultValue;
        IPBValue[] lv_args = null;
        IPBValue[] lv_into = null;
        PBDataType[] lt_types = new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String };

        if ((bool)PBSystemFunctions.IsNull(ls_function))
        {
            ls_function = new PBString("");
        }
        lstr_book.s_found = new PBString("N");
        if (!(bool)(PBSystemFunctions.IsNull(a_area) | a_area == new PBString("")))
        {
            lv_args = new IPBValue[] { a_service, a_request, (bool)(ls_function == new PBString("")) ? new PBString("*ALL*") : ls_function, a_area };
            lv_into = new IPBValue[] { lstr_book.s_resp_days, lstr_book.s_resp_hrs, lstr_book.s_resp_mins, lstr_book.s_inc_sat, lstr_book.s_inc_sun, lstr_book.s_inc_hols, lstr_book.s_inc_shols, lstr_book.s_cal_code, lstr_book.s_weekend };
            PBSQL.Select(PBSessionBase.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select norm_days,norm_hrs,0,inc_sat,inc_sun,inc_hols,inc_shols,cal_code,weekend_ind     from sr_service_area    where service_code = ",
                "    and request_code = ", "    and function_code = ", "    and area_code = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_into, lt_types, c__traveller.GetCurrentApplication().sqlca);
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
            {
                of_take(lstr_book, lv_into, new PBString("A"));
            }
        }
        if ((bool)(lstr_book.s_found == new PBString("N") & ls_function != new PBString("")))
        {
            lv_args = new IPBValue[] { a_service, a_request, ls_function };
            lv_into = new IPBValue[] { lstr_book.s_resp_days, lstr_book.s_resp_hrs, lstr_book.s_resp_mins, lstr_book.s_inc_sat, lstr_book.s_inc_sun, lstr_book.s_inc_hols, lstr_book.s_inc_shols, lstr_book.s_cal_code, lstr_book.s_weekend, ls_oride };
            PBSQL.Select(PBSessionBase.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select normal_response,normal_hours,normal_mins,include_sat,include_sun,include_hols,include_shols,cal_code,weekend_ind,oride_ind     from sr_request_fncts    where service_code = ",
                "    and request_code = ", "    and function_code = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_into,
                new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            // A function row counts only when it overrides the request type.
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0) & (PBString)lv_into[9] == new PBString("Y")))
            {
                of_take(lstr_book, lv_into, new PBString("F"));
            }
        }
        if ((bool)(lstr_book.s_found == new PBString("N")))
        {
            lv_args = new IPBValue[] { a_service, a_request };
            lv_into = new IPBValue[] { lstr_book.s_resp_days, lstr_book.s_resp_hrs, lstr_book.s_resp_mins, lstr_book.s_inc_sat, lstr_book.s_inc_sun, lstr_book.s_inc_hols, lstr_book.s_inc_shols, lstr_book.s_cal_code, lstr_book.s_weekend };
            PBSQL.Select(PBSessionBase.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select normal_response,normal_hours,normal_mins,include_sat,include_sun,include_hols,include_shols,cal_code,weekend_ind     from sr_request_types    where service_code = ",
                "    and request_code = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), lv_args, lv_into, lt_types, c__traveller.GetCurrentApplication().sqlca);
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
            {
                of_take(lstr_book, lv_into, new PBString("R"));
            }
        }

        lstr_book.s_assign_dt = a_start;
        if ((bool)(lstr_book.s_found == new PBString("N")))
        {
            lstr_book.s_book_dt = a_start;
            return lstr_book;
        }
        lstr_book.s_book_dt = c__f_rs_calc_resp_day.f_rs_calc_resp_day(a_start, (PBInt)lstr_book.s_resp_days, (PBInt)lstr_book.s_resp_hrs, lstr_book.s_inc_sat, lstr_book.s_inc_sun, lstr_book.s_inc_hols, lstr_book.s_inc_shols, lstr_book.s_cal_code, lstr_book.s_weekend);
        // Minutes are added after the day and hour count, for example 1 day and 30 minutes from
        // Monday 09:00 gives Tuesday 09:30.
        if ((bool)(lstr_book.s_resp_mins > new PBLong(0) & !PBSystemFunctions.IsNull(lstr_book.s_book_dt)))
        {
            lstr_book.s_book_dt = new PBDateTime(lstr_book.s_book_dt.Value.AddMinutes(lstr_book.s_resp_mins.Value));
        }
        return lstr_book;
    }

    /// <summary>
    /// Copies one setup row (days, hours, minutes, the four include flags, calendar and weekend
    /// indicator, in that order) into the result and records which level it came from. Null
    /// counts become 0.
    /// </summary>
    private static void of_take(c__st_rs_book_dt a_book, IPBValue[] a_row, PBString a_method)
    {
        a_book.s_resp_days = (bool)PBSystemFunctions.IsNull(a_row[0]) ? new PBLong(0) : (PBLong)a_row[0];
        a_book.s_resp_hrs = (bool)PBSystemFunctions.IsNull(a_row[1]) ? new PBLong(0) : (PBLong)a_row[1];
        a_book.s_resp_mins = (bool)PBSystemFunctions.IsNull(a_row[2]) ? new PBLong(0) : (PBLong)a_row[2];
        a_book.s_inc_sat = (PBString)a_row[3];
        a_book.s_inc_sun = (PBString)a_row[4];
        a_book.s_inc_hols = (PBString)a_row[5];
        a_book.s_inc_shols = (PBString)a_row[6];
        a_book.s_cal_code = (PBString)a_row[7];
        a_book.s_weekend = (PBString)a_row[8];
        a_book.s_method = a_method;
        a_book.s_found = new PBString("Y");
    }

    public c__f_rs_book_date()
    {
    }

}
