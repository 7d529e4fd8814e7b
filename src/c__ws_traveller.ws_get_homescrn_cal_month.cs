/*
 * Builds a year of unfinished-assignment counts for a home-screen calendar. After a login check,
 * it works out the calendar year from an optional start date and looks up the caller's responsible
 * code. It then runs two aggregate cursors over sr_assigned_to: one limited to that code and one
 * over all rows. CalendarCursorSql and CalendarCursorArgs build matching SQL fragments and bound
 * values, and FetchCalendarTotals reads each result row into the twelve month arrays and the year
 * total. Both fetches share one row counter, so the second cursor's row lands after the first's,
 * and all SQL runs on the application's sqlca transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject
{
    [PBFunctionAttribute("ws_get_homescrn_cal_month", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__homescrn_cal_month ws_get_homescrn_cal_month(PBString user_id, PBString password, PBString start_date)
    {
        PBLong ll_ws_status = PBLong.DefaultValue;
        PBLong ll_row = PBLong.DefaultValue;
        PBLong ll_year = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBString ls_ws_message = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_security_group = PBString.DefaultValue;
        PBString ls_data_group = PBString.DefaultValue;
        PBString ls_total_type = PBString.DefaultValue;
        PBDate ld_date = PBDate.DefaultValue;
        PBDate ld_year_end = PBDate.DefaultValue;
        PBDate ld_year_start = PBDate.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        c__homescrn_cal_month lnv_cal_month = (c__homescrn_cal_month)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__homescrn_cal_month));
        c__login_result lnv_login;
        DBCursor lc_my_unfinished;
        DBCursor lc_all_unfinished;

        // Only validated, status and message are taken from the login check result.
        lnv_login = (c__login_result)(object)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        lb_validated = lnv_login.validated;
        ll_ws_status = lnv_login.ws_status;
        ls_ws_message = lnv_login.ws_message;

        // A failed login skips all database work and passes the login status and message straight
        // back.
        if ((bool)(lb_validated == new PBBoolean(false)))
        {
            lnv_cal_month.ws_status = ll_ws_status;
            lnv_cal_month.ws_message = ls_ws_message;
        }
        else
        {
            // A start date that parses as 1900-01-01 is treated like a missing or unparseable one,
            // and today's date is used instead.
            if ((bool)(PBSystemFunctions.IsDate(start_date) & PBSystemFunctions.Date(start_date) != PBSystemFunctions.Date(new PBString("1900-01-01"))))
            {
                ld_date = PBSystemFunctions.Date(start_date);
            }
            else
            {
                ld_date = PBSystemFunctions.Today();
            }
            ll_year = (PBLong)PBSystemFunctions.Year(ld_date);
            // A date in year Y gives ld_year_end as Jan 1 of Y+1 and ld_year_start as Jan 1 of Y,
            // a half-open range used as booked_date >= start and < end.
            ld_year_end = PBSystemFunctions.Date(PBSystemFunctions.String((PBAny)(ll_year + (PBLong)new PBInt(1))) + new PBString("-01-01"));
            ll_row = (PBLong)new PBInt(0);
            ld_year_start = PBSystemFunctions.Date(PBSystemFunctions.String((PBAny)ll_year) + new PBString("-01-01"));

            // The results are copied back from this array afterwards because the select writes
            // into its slots, not into the locals.
            IPBValue[] lv_responsible = new IPBValue[] { ls_responsible_code, ls_security_group };
            SelectInto(
                new string[] { "select responsible_code,security_group     from sr_responsible    WHERE Upper (user_id)= Upper (", ")" },
                new IPBValue[] { user_id },
                lv_responsible,
                new PBDataType[] { PBDataType.String, PBDataType.String });
            ls_responsible_code = (PBString)lv_responsible[0];
            ls_security_group = (PBString)lv_responsible[1];

            IPBValue[] lv_data_group = new IPBValue[] { ls_data_group };
            SelectInto(
                new string[] { "select gen_code     from sr_sys_funct_data    where security_group = ", "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' " },
                new IPBValue[] { ls_security_group },
                lv_data_group,
                new PBDataType[] { PBDataType.String });
            ls_data_group = (PBString)lv_data_group[0];

            lc_my_unfinished = new DBCursor("__DBVARPrefix_c1",
                CalendarCursorSql("CALENDAR: My Unfinished", "myunfinished", true),
                CalendarCursorArgs(ld_year_end, ld_year_start, ls_responsible_code, true),
                c__traveller.GetCurrentApplication().sqlca);
            // ll_row starts at 0 and is passed by reference, so this cursor's row takes index 1
            // and the next cursor continues from there.
            FetchCalendarTotals(lc_my_unfinished, lnv_cal_month, ref ll_row, ref ls_total_type);

            lc_all_unfinished = new DBCursor("__DBVARPrefix_c2",
                CalendarCursorSql("CALENDAR: All Unfinished", "allunfinished", false),
                CalendarCursorArgs(ld_year_end, ld_year_start, ls_responsible_code, false),
                c__traveller.GetCurrentApplication().sqlca);
            FetchCalendarTotals(lc_all_unfinished, lnv_cal_month, ref ll_row, ref ls_total_type);
        }

        // Pos returns 0 when the text is absent, so the SQL session is stopped only when the login
        // message mentions "database".
        ll_pos = PBSystemFunctions.Pos(ls_ws_message, new PBString("database"));
        if ((bool)(ll_pos != (PBLong)new PBInt(0)))
        {
            PBSQL.Stop(RuntimeHandle, c__traveller.GetCurrentApplication().sqlca);
        }
        return lnv_cal_month;
    }

    /// <summary>
    /// Runtime handle of the current web session, passed to every PBSQL call here.
    /// </summary>
    private static IntPtr RuntimeHandle
    {
        get { return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis; }
    }

    /// <summary>
    /// True only when the last statement on sqlca returned code 0, so both the end of a fetch and
    /// an error make it false.
    /// </summary>
    private static bool SqlOk()
    {
        return (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0));
    }

    /// <summary>
    /// Builds one output-variable descriptor for each column the statement returns.
    /// </summary>
    private static DBOutputVarInfo[] OutputVars(int count)
    {
        DBOutputVarInfo[] vars = new DBOutputVarInfo[count];
        for (int i = 0; i < count; i++)
        {
            vars[i] = new DBOutputVarInfo(false);
        }
        return vars;
    }

    private static void SelectInto(string[] sql, IPBValue[] inputs, IPBValue[] outputs, PBDataType[] types)
    {
        // The statement gets a copy of the inputs, while PBSQL.Select receives the original inputs
        // and the outputs array it fills.
        DBStatement statement = new DBStatement(new DBStatement(sql, (IPBValue[])inputs.Clone()), OutputVars(outputs.Length));
        PBSQL.Select(RuntimeHandle, statement, inputs, outputs, types, c__traveller.GetCurrentApplication().sqlca);
    }

    /// <summary>
    /// Opens one month's counter column, and the caller's bound date follows the trailing DATEDIFF.
    /// DATEADD(mm, DATEDIFF(mm,0,d),0) truncates d to the first of its month, and the outer DATEADD
    /// steps back monthsBack months. With d as Jan 1 of Y+1, monthsBack 12 gives January of Y and 1
    /// gives December of Y. Months are matched by name only, and the WHERE range keeps rows within
    /// the one year.
    /// </summary>
    private static string MonthSum(string alias, int monthsBack)
    {
        return "   ,SUM (CASE WHEN (datename (mm," + alias + ".booked_date)= datename (mm,DATEADD (mm,- " + monthsBack.ToString("00") + ",DATEADD (mm,DATEDIFF (mm,0,";
    }

    /// <summary>
    /// Closes the expression opened by MonthSum and names the column UATMth plus a two-digit
    /// number.
    /// </summary>
    private static string MonthEnd(int month)
    {
        return "),0))))   THEN 1 ELSE 0 END)AS 'UATMth" + month.ToString("00") + "'";
    }

    /// <summary>
    /// Returns the SQL as fragments to be joined around bound values, with one more fragment than
    /// CalendarCursorArgs supplies values.
    /// </summary>
    private static string[] CalendarCursorSql(string label, string alias, bool byResponsible)
    {
        List<string> parts = new List<string>();
        // The column order is label, UATOTAL, then twelve month counts, and the month expression
        // opened here counts January.
        parts.Add("   SELECT '" + label + "'   ,SUM (CASE WHEN (" + alias + ".finalised_ind = 'N')   THEN 1 ELSE 0 END)AS 'UATOTAL'" + MonthSum(alias, 12));
        // Each step closes the previous month column and opens the next one a month later. The
        // alias number falls as the month rises, so UATMth12 is January and UATMth01 is December.
        for (int month = 12; month > 1; month--)
        {
            parts.Add(MonthEnd(month) + MonthSum(alias, month - 1));
        }
        string where = MonthEnd(1) + "    FROM sr_assigned_to " + alias + "    WHERE " + alias + ".finalised_ind = 'N'";
        if (byResponsible)
        {
            // Only the per-user cursor filters on responsible_code, which adds one bound value
            // before the date range.
            parts.Add(where + "    AND " + alias + ".responsible_code = ");
            parts.Add("    AND " + alias + ".booked_date >= ");
        }
        else
        {
            parts.Add(where + "    AND " + alias + ".booked_date >= ");
        }
        parts.Add("    AND " + alias + ".booked_date < ");
        // The last bound value needs a closing fragment, hence the lone space.
        parts.Add(" ");
        return parts.ToArray();
    }

    /// <summary>
    /// Twelve copies of yearEnd feed the month expressions in order, then the optional responsible
    /// code, then the range start and end, which must match CalendarCursorSql's fragment order. The
    /// per-user cursor gets 15 values against 16 fragments, and the all-rows cursor gets 14 against
    /// 15.
    /// </summary>
    private static IPBValue[] CalendarCursorArgs(PBDate yearEnd, PBDate yearStart, PBString responsibleCode, bool byResponsible)
    {
        List<IPBValue> args = new List<IPBValue>();
        for (int i = 0; i < 12; i++)
        {
            args.Add(yearEnd);
        }
        if (byResponsible)
        {
            args.Add(responsibleCode);
        }
        args.Add(yearStart);
        args.Add(yearEnd);
        return args.ToArray();
    }

    private static void SetDetail(PBArray months, int index, PBString totalType, PBLong total)
    {
        c__homescrn_cal_detail detail = (c__homescrn_cal_detail)(object)months[index];
        detail.total_type = totalType;
        detail.total = total;
    }

    /// <summary>
    /// Opens the cursor and fetches until sqlca reports a non-zero code, adding one row per
    /// successful fetch. An aggregate query without GROUP BY yields a single row per cursor.
    /// </summary>
    private static void FetchCalendarTotals(DBCursor cursor, c__homescrn_cal_month result, ref PBLong row, ref PBString totalType)
    {
        PBSQL.Open(RuntimeHandle, cursor);
        do
        {
            // values[0] is seeded with the previous label and the rest with 0, which sets each
            // column to be fetched as String or Long.
            IPBValue[] values = new IPBValue[14];
            PBDataType[] types = new PBDataType[14];
            values[0] = totalType;
            types[0] = PBDataType.String;
            for (int i = 1; i < 14; i++)
            {
                values[i] = (PBLong)new PBInt(0);
                types[i] = PBDataType.Long;
            }
            DBStatement fetch = new DBStatement(OutputVars(14), DBFetchDirection.Next);
            PBSQL.Fetch(RuntimeHandle, cursor, fetch, types, values);
            totalType = (PBString)values[0];
            if (SqlOk())
            {
                row++;
                // The shared counter gives every month array and year_total the same index for
                // this row.
                int index = (int)row;
                // Columns are read by position, so values[2] through values[13] are January
                // through December, whatever their UATMth alias says.
                SetDetail(result.month_01, result.month_01.Extend(index), totalType, (PBLong)values[2]);
                SetDetail(result.month_02, result.month_02.Extend(index), totalType, (PBLong)values[3]);
                SetDetail(result.month_03, result.month_03.Extend(index), totalType, (PBLong)values[4]);
                SetDetail(result.month_04, result.month_04.Extend(index), totalType, (PBLong)values[5]);
                SetDetail(result.month_05, result.month_05.Extend(index), totalType, (PBLong)values[6]);
                SetDetail(result.month_06, result.month_06.Extend(index), totalType, (PBLong)values[7]);
                SetDetail(result.month_07, result.month_07.Extend(index), totalType, (PBLong)values[8]);
                SetDetail(result.month_08, result.month_08.Extend(index), totalType, (PBLong)values[9]);
                SetDetail(result.month_09, result.month_09.Extend(index), totalType, (PBLong)values[10]);
                SetDetail(result.month_10, result.month_10.Extend(index), totalType, (PBLong)values[11]);
                SetDetail(result.month_11, result.month_11.Extend(index), totalType, (PBLong)values[12]);
                SetDetail(result.month_12, result.month_12.Extend(index), totalType, (PBLong)values[13]);
                // values[1] is the UATOTAL column, the count of every unfinished row in the range.
                SetDetail(result.year_total, result.year_total.Extend(index), totalType, (PBLong)values[1]);
            }
        } while (SqlOk());
        PBSQL.Close(RuntimeHandle, cursor);
    }
}
