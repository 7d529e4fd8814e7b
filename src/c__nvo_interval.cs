using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

/// <summary>
/// Works out due dates: a start moment plus a number of counted days and then hours. Which days
/// count depends on the adjustment type: daily skips Saturdays, Sundays, holidays and special
/// holidays whose include flag is "N"; incweekends counts Saturdays and Sundays whatever their
/// flags; calendar counts only the dates listed for the calendar in sr_cal_dates.
/// </summary>
[PBGroup("nvo_interval", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__nvo_interval : PBNonVisualObject
{
    [PBConstant]
    public static PBInt daily = new PBInt(1);
    [PBConstant]
    public static PBInt incweekends = new PBInt(2);
    [PBConstant]
    public static PBInt calendar = new PBInt(3);

    /// <summary>
    /// Sets a_due to a_start moved forward by a_days counted days, then by a_hours hours; a due
    /// moment that lands on a day that does not count moves on to the next one that does, keeping
    /// its time. Null days or hours count as 0. For example, Friday 10:00 plus 1 day with
    /// Saturdays and Sundays excluded gives Monday 10:00. In calendar mode counting stops at the
    /// last listed date. Returns 1, or -1 with a null a_due when a_start is null.
    /// </summary>
    [PBFunction("of_getduedate", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBInt of_getduedate(PBDateTime a_start, PBInt a_days, PBInt a_hours, PBString a_inc_sat, PBString a_inc_sun, PBString a_inc_hols, PBString a_inc_shols, PBInt a_type, PBString a_calendar, ref PBDateTime a_due)
    {
        PBDate ld_date = PBDate.DefaultValue;
        PBDate ld_next = PBDate.DefaultValue;
        PBTime lt_time = PBTime.DefaultValue;
        PBDateTime ldt_due = PBDateTime.DefaultValue;
        PBLong ll_days = new PBLong(0);
        PBLong ll_hours = new PBLong(0);
        PBString ls_inc_sat = a_inc_sat;
        PBString ls_inc_sun = a_inc_sun;

        if ((bool)PBSystemFunctions.IsNull(a_start))
        {
            a_due.SetNull();
            return new PBInt(-1);
        }
        if (!(bool)PBSystemFunctions.IsNull(a_days))
        {
            ll_days = a_days;
        }
        if (!(bool)PBSystemFunctions.IsNull(a_hours))
        {
            ll_hours = a_hours;
        }
        if ((bool)(a_type == incweekends))
        {
            ls_inc_sat = new PBString("Y");
            ls_inc_sun = new PBString("Y");
        }
        ld_date = PBSystemFunctions.Date(a_start);
        lt_time = PBSystemFunctions.Time(a_start);
        while ((bool)(ll_days > new PBLong(0)))
        {
            ld_next = of_next_day(ld_date, ls_inc_sat, ls_inc_sun, a_inc_hols, a_inc_shols, a_type, a_calendar);
            if ((bool)PBSystemFunctions.IsNull(ld_next))
            {
                break;
            }
            ld_date = ld_next;
            ll_days = ll_days - new PBLong(1);
        }
        ldt_due = PBSystemFunctions.DateTime(ld_date, lt_time);
        if ((bool)(ll_hours > new PBLong(0)))
        {
            ldt_due = new PBDateTime(ldt_due.Value.AddHours(ll_hours.Value));
            ld_date = PBSystemFunctions.Date(ldt_due);
            if (!(bool)of_day_counts(ld_date, ls_inc_sat, ls_inc_sun, a_inc_hols, a_inc_shols, a_type, a_calendar))
            {
                ld_next = of_next_day(ld_date, ls_inc_sat, ls_inc_sun, a_inc_hols, a_inc_shols, a_type, a_calendar);
                if (!(bool)PBSystemFunctions.IsNull(ld_next))
                {
                    ldt_due = PBSystemFunctions.DateTime(ld_next, PBSystemFunctions.Time(ldt_due));
                }
            }
        }
        a_due = ldt_due;
        return new PBInt(1);
    }

    /// <summary>
    /// The first day after a_date that counts, or null in calendar mode when the calendar lists no
    /// later date.
    /// </summary>
    private PBDate of_next_day(PBDate a_date, PBString a_inc_sat, PBString a_inc_sun, PBString a_inc_hols, PBString a_inc_shols, PBInt a_type, PBString a_calendar)
    {
        PBDate ld_date = PBSystemFunctions.RelativeDate(a_date, new PBLong(1));
        PBDateTime ldt_next = PBDateTime.DefaultValue;
        if ((bool)(a_type == calendar))
        {
            IPBValue[] lv_into = new IPBValue[] { ldt_next };
            IPBValue[] lv_args = new IPBValue[] { a_calendar, PBSystemFunctions.DateTime(a_date) };
            PBSQL.Select(PBSessionBase.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select min (cal_date)    from sr_cal_dates    where cal_code = ", "    and cal_date > ", " " }, lv_args),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.DateTime }, c__traveller.GetCurrentApplication().sqlca);
            ldt_next = (PBDateTime)lv_into[0];
            return PBSystemFunctions.Date(ldt_next);
        }
        while (!(bool)of_day_counts(ld_date, a_inc_sat, a_inc_sun, a_inc_hols, a_inc_shols, a_type, a_calendar))
        {
            ld_date = PBSystemFunctions.RelativeDate(ld_date, new PBLong(1));
        }
        return ld_date;
    }

    /// <summary>
    /// True when a_date counts: in calendar mode when sr_cal_dates lists it; otherwise unless it is
    /// a Saturday, Sunday, holiday (sr_special_dates type "H") or special holiday (type "S") whose
    /// include flag is "N".
    /// </summary>
    private PBBoolean of_day_counts(PBDate a_date, PBString a_inc_sat, PBString a_inc_sun, PBString a_inc_hols, PBString a_inc_shols, PBInt a_type, PBString a_calendar)
    {
        PBInt li_day = PBSystemFunctions.DayNumber(a_date);
        if ((bool)(a_type == calendar))
        {
            PBString ls_found = PBString.DefaultValue;
            IPBValue[] lv_into = new IPBValue[] { ls_found };
            IPBValue[] lv_args = new IPBValue[] { a_calendar, PBSystemFunctions.DateTime(a_date) };
            PBSQL.Select(PBSessionBase.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select cal_code     from sr_cal_dates    where cal_code = ", "    and cal_date = ", " " }, lv_args),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            return new PBBoolean((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)));
        }
        // DayNumber gives 1 for Sunday and 7 for Saturday.
        if ((bool)(li_day == new PBInt(7) & a_inc_sat == new PBString("N")) || (bool)(li_day == new PBInt(1) & a_inc_sun == new PBString("N")))
        {
            return new PBBoolean(false);
        }
        if ((bool)(a_inc_hols == new PBString("N")) && (bool)of_special_date(a_date, new PBString("H")))
        {
            return new PBBoolean(false);
        }
        if ((bool)(a_inc_shols == new PBString("N")) && (bool)of_special_date(a_date, new PBString("S")))
        {
            return new PBBoolean(false);
        }
        return new PBBoolean(true);
    }

    /// <summary>
    /// True when sr_special_dates lists a_date with date type a_type ("H" holiday, "S" special
    /// holiday).
    /// </summary>
    private PBBoolean of_special_date(PBDate a_date, PBString a_type)
    {
        PBString ls_type = PBString.DefaultValue;
        IPBValue[] lv_into = new IPBValue[] { ls_type };
        IPBValue[] lv_args = new IPBValue[] { PBSystemFunctions.DateTime(a_date), a_type };
        PBSQL.Select(PBSessionBase.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select date_type    from sr_special_dates    where special_date = ", "    and date_type = ", " " }, lv_args),
            new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        return new PBBoolean((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)));
    }

    public c__nvo_interval()
    {
    }

}
