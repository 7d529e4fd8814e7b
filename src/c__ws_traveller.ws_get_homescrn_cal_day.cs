/*
 * Builds one month of calendar counts for a user. The supplied user_id and password are checked
 * first. If they pass, the code looks up the user's responsible code and runs two aggregate
 * cursors over sr_assigned_to. Both count unfinished rows (finalised_ind = 'N') per booking day
 * and for the whole month: the first counts only the user's responsible code, the second counts
 * every row. Each successful fetch writes one entry, at the same index, into all of the day_01 to
 * day_31 arrays and month_total of the returned object, using an index shared by both loops. A
 * failed login returns only the status and message, and in every case PBSQL.Stop runs at the end
 * unless the login message contains "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBSession = Sybase.PowerBuilder.Web.PBSession;

[Sybase.PowerBuilder.PBGroupAttribute("ws_traveller", Sybase.PowerBuilder.PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\traveller.pbl", null)]
public partial class c__ws_traveller : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Takes credentials and an optional start date as a string, and returns the single result
    /// instance created at the top, filled in place. Only the month of start_date matters. For
    /// example, the 2nd and the 17th of the same month give identical results. A start_date that is
    /// not a date, or that equals 1900-01-01, selects the current month instead.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_get_homescrn_cal_day", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Other)]
    public virtual c__homescrn_cal_day ws_get_homescrn_cal_day(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString start_date)
    {
        // Status code from the login result. It is copied onto the returned object only on the
        // failed-login branch.
        Sybase.PowerBuilder.PBLong ls_ws_status;
        // Row index shared by both cursor loops. It starts at 0, is raised once per successful
        // fetch, and names the slot written in every day array and in month_total. So the per-user
        // row normally lands at index 1 and the all-users row at index 2.
        Sybase.PowerBuilder.PBLong i;
        // Month number of the chosen date. Together with year_no it rebuilds the first day of that
        // month.
        Sybase.PowerBuilder.PBLong month_no;
        // Year of the chosen date, paired with month_no when the first-of-month string is built.
        Sybase.PowerBuilder.PBLong year_no;
        // Whole-month count fetched from the second cursor, which covers all responsible codes. It
        // becomes month_total at the current index.
        Sybase.PowerBuilder.PBLong total_row_count;
        // Per-day counts for the first cursor, one per day of the month. They are declared 31 down
        // to 01 because the SELECT lists its day columns in that order and the fetch binds
        // strictly by position, never by column alias.
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_31;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_30;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_29;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_28;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_27;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_26;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_25;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_24;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_23;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_22;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_21;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_20;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_19;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_18;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_17;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_16;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_15;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_14;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_13;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_12;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_11;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_10;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_09;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_08;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_07;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_06;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_05;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_04;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_03;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_02;
        Sybase.PowerBuilder.PBLong fin_jnl_value_day_01;
        // Whole-month count from the first cursor's UATOTAL column, written to month_total at the
        // current index beside the day entries.
        Sybase.PowerBuilder.PBLong fin_jnl_value_month_total;
        // Per-day counts for the second cursor, kept apart from the fin_jnl_value set. They use
        // the same descending order, so they line up with the second SELECT's columns by position.
        Sybase.PowerBuilder.PBLong day_31;
        Sybase.PowerBuilder.PBLong day_30;
        Sybase.PowerBuilder.PBLong day_29;
        Sybase.PowerBuilder.PBLong day_28;
        Sybase.PowerBuilder.PBLong day_27;
        Sybase.PowerBuilder.PBLong day_26;
        Sybase.PowerBuilder.PBLong day_25;
        Sybase.PowerBuilder.PBLong day_24;
        Sybase.PowerBuilder.PBLong day_23;
        Sybase.PowerBuilder.PBLong day_22;
        Sybase.PowerBuilder.PBLong day_21;
        Sybase.PowerBuilder.PBLong day_20;
        Sybase.PowerBuilder.PBLong day_19;
        Sybase.PowerBuilder.PBLong day_18;
        Sybase.PowerBuilder.PBLong day_17;
        Sybase.PowerBuilder.PBLong day_16;
        Sybase.PowerBuilder.PBLong day_15;
        Sybase.PowerBuilder.PBLong day_14;
        Sybase.PowerBuilder.PBLong day_13;
        Sybase.PowerBuilder.PBLong day_12;
        Sybase.PowerBuilder.PBLong day_11;
        Sybase.PowerBuilder.PBLong day_10;
        Sybase.PowerBuilder.PBLong day_09;
        Sybase.PowerBuilder.PBLong day_08;
        Sybase.PowerBuilder.PBLong day_07;
        Sybase.PowerBuilder.PBLong day_06;
        Sybase.PowerBuilder.PBLong day_05;
        Sybase.PowerBuilder.PBLong day_04;
        Sybase.PowerBuilder.PBLong day_03;
        Sybase.PowerBuilder.PBLong day_02;
        Sybase.PowerBuilder.PBLong day_01;
        // Position of the text "database" in the login message. A value of 0 means it is absent,
        // and that decides whether PBSQL.Stop runs at the end.
        Sybase.PowerBuilder.PBLong ll_pos;
        // Label column fetched by both cursors, either 'CALENDAR: My Unfinished' or 'CALENDAR: All
        // Unfinished'. It is stored as total_type next to every count so the entries at each index
        // can be told apart.
        Sybase.PowerBuilder.PBString totals = Sybase.PowerBuilder.PBString.DefaultValue;
        // Login message from the check. It is handed to the result on a failed login, and it is
        // searched for "database" on every path before returning.
        Sybase.PowerBuilder.PBString ls_message;
        // Responsible code of the user, read from sr_responsible. It restricts the first cursor to
        // this user's rows and is the only value from the lookups that the cursors bind.
        Sybase.PowerBuilder.PBString ls_responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
        // Security group of the user, read together with the responsible code. It is the key for
        // the gen_code lookup that follows.
        Sybase.PowerBuilder.PBString ls_security_group = Sybase.PowerBuilder.PBString.DefaultValue;
        // Gen code read for the user's security group under sys_code 'SECURITY' and function_code
        // 'DATAGRP'.
        Sybase.PowerBuilder.PBString ls_gen_code = Sybase.PowerBuilder.PBString.DefaultValue;
        // Date that selects the month. Before the cursors bind it, it is rebuilt as the first day
        // of that month.
        Sybase.PowerBuilder.PBDate lda_start_date;
        // Validation flag from the login result. The queries run unless it compares equal to
        // false.
        Sybase.PowerBuilder.PBBoolean lb_validated;
        // Result object, created through the current session. Every path returns this same
        // instance: the cursor loops fill its arrays, or a failed login gives it only a status and
        // message.
        c__homescrn_cal_day cal_days = (c__homescrn_cal_day)((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__homescrn_cal_day));
        // Created through the session, then overwritten by the login check's result two statements
        // later, so no field of this first instance is ever read.
        c__login_result ltr_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        // Both cursors stay null until the validated branch declares them. Each is opened, read
        // until SQLCode turns non-zero, and closed there before the next one starts.
        Sybase.PowerBuilder.DB.DBCursor cursor_c1 = null;
        Sybase.PowerBuilder.DB.DBCursor cursor_c2 = null;
        // Runs the credential check on the raw user_id and password and keeps the PBClone of its
        // result. The validated flag, status and message below are all read from it.
        ltr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        // Validation decides between the query branch and the failed-login branch.
        lb_validated = ltr_login_result.validated;
        ls_ws_status = ltr_login_result.ws_status;
        // The message is copied outside the branch because the final "database" test reads it
        // whether or not the login passed.
        ls_message = ltr_login_result.ws_message;
        // Proceeds only when the flag does not equal false. Otherwise the else branch returns the
        // login status and message with every day array and month_total left untouched.
        if(!(bool)(lb_validated == new Sybase.PowerBuilder.PBBoolean(false)))
        {
            // The C# & operator on PBBoolean evaluates both sides, so Date(start_date) runs even
            // when IsDate is false. A start_date that is not a date, or that converts to
            // 1900-01-01, falls through to today's date.
            if((bool)(PBSystemFunctions.IsDate(start_date) & PBSystemFunctions.Date(start_date) != PBSystemFunctions.Date(new Sybase.PowerBuilder.PBString("1900-01-01"))))
            {
                // A valid start_date is taken as given. Its day part only helps pick the month,
                // because the day is discarded a few lines below.
                lda_start_date = PBSystemFunctions.Date(start_date);
            }
            else
            {
                // Empty, malformed or 1900-01-01 input falls back to today, so the current month
                // is reported.
                lda_start_date = PBSystemFunctions.Today();
            }
            // Splits the chosen date so the day can be dropped. For example, the 17th of month 5
            // gives month_no 5, and year_no then holds that date's year.
            month_no = (Sybase.PowerBuilder.PBLong)PBSystemFunctions.Month(lda_start_date);
            year_no = (Sybase.PowerBuilder.PBLong)PBSystemFunctions.Year(lda_start_date);
            // Resets the shared index before either cursor runs. Each successful fetch raises it
            // before writing, so the first slot ever used is 1, never 0.
            i = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
            
            // Rebuilds the date as year-month-01 from the parts. For example, year_no Y and
            // month_no 5 give the string Y-5-01, because String does not pad the month. Both
            // cursors bind this value, and their month range is computed from it.
            lda_start_date = PBSystemFunctions.Date(PBSystemFunctions.String(year_no) + new Sybase.PowerBuilder.PBString("-") + PBSystemFunctions.String(month_no) + new Sybase.PowerBuilder.PBString("-01"));
            
            // Holds the two output slots of the singleton SELECT in column order. The fetched
            // values are read back from this array afterwards, not from the locals it was seeded
            // with.
            Sybase.PowerBuilder.IPBValue[] responsible_values = new Sybase.PowerBuilder.IPBValue[]
            {
                ls_responsible_code , ls_security_group };
            // Singleton select of responsible_code and security_group from sr_responsible. It
            // applies Upper to both sides of the user_id comparison, so a login name that differs
            // only in letter case still finds its row. The user_id value is bound between the two
            // SQL fragments.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]
            {
                "select responsible_code,security_group     from sr_responsible    WHERE Upper (user_id)= Upper (" ,
                ")"
            }, new Sybase.PowerBuilder.IPBValue[]
            {
                user_id }
                ), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
            {
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
            }), new Sybase.PowerBuilder.IPBValue[]
            {
                user_id }
                , responsible_values, new Sybase.PowerBuilder.PBDataType[]
            {
                Sybase.PowerBuilder.PBDataType.String , Sybase.PowerBuilder.PBDataType.String
            }
            , c__traveller.GetCurrentApplication().sqlca);
            // Copies the fetched values back out of the array. Index 0 is responsible_code and
            // index 1 is security_group, matching the SELECT list order.
            ls_responsible_code = (Sybase.PowerBuilder.PBString)responsible_values[0];
            ls_security_group = (Sybase.PowerBuilder.PBString)responsible_values[1];
            
            // One-slot output array for the gen_code lookup.
            Sybase.PowerBuilder.IPBValue[] gen_code_values = new Sybase.PowerBuilder.IPBValue[]
            {
                ls_gen_code };
            // Looks up gen_code in sr_sys_funct_data for the security group just read, fixed to
            // sys_code 'SECURITY' and function_code 'DATAGRP'. It has to follow the first select
            // because it binds ls_security_group.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]
            {
                "select gen_code     from sr_sys_funct_data    where security_group = " ,
                "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' "
            }, new Sybase.PowerBuilder.IPBValue[]
            {
                ls_security_group }
                ), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
            {
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
            }), new Sybase.PowerBuilder.IPBValue[]
            {
                ls_security_group }
                , gen_code_values, new Sybase.PowerBuilder.PBDataType[]
            {
                Sybase.PowerBuilder.PBDataType.String
            }
            , c__traveller.GetCurrentApplication().sqlca);
            // Reads the single fetched column back from slot 0.
            ls_gen_code = (Sybase.PowerBuilder.PBString)gen_code_values[0];
            
            // Declares the per-user cursor: one aggregate row over sr_assigned_to rows with
            // finalised_ind 'N', this responsible code, and booked_date from the month start up
            // to, but excluding, the next month start. DATEADD(mm, DATEDIFF(mm, 0, d), 0) is the
            // SQL Server month-start idiom, and the outer DATEADD adds 0 or 1 month. Because the
            // WHERE already limits rows to 'N', UATOTAL is simply the number of matched rows. Day
            // 31 in a 30-day month can only count 0.
            cursor_c1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[]
            {
                "   SELECT 'CALENDAR: My Unfinished'   ,SUM (CASE WHEN (myunfinished.finalised_ind = 'N')   THEN 1 ELSE 0 END)AS 'UATOTAL'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 31)   THEN 1 ELSE 0 END)AS 'UATDay31'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 30)   THEN 1 ELSE 0 END)AS 'UATDay30'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 29)   THEN 1 ELSE 0 END)AS 'UATDay29'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 28)   THEN 1 ELSE 0 END)AS 'UATDay28'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 27)   THEN 1 ELSE 0 END)AS 'UATDay27'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 26)   THEN 1 ELSE 0 END)AS 'UATDay26'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 25)   THEN 1 ELSE 0 END)AS 'UATDay25'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 24)   THEN 1 ELSE 0 END)AS 'UATDay24'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 23)   THEN 1 ELSE 0 END)AS 'UATDay23'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 22)   THEN 1 ELSE 0 END)AS 'UATDay22'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 21)   THEN 1 ELSE 0 END)AS 'UATDay21'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 20)   THEN 1 ELSE 0 END)AS 'UATDay20'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 19)   THEN 1 ELSE 0 END)AS 'UATDay19'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 18)   THEN 1 ELSE 0 END)AS 'UATDay18'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 17)   THEN 1 ELSE 0 END)AS 'UATDay17'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 16)   THEN 1 ELSE 0 END)AS 'UATDay16'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 15)   THEN 1 ELSE 0 END)AS 'UATDay15'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 14)   THEN 1 ELSE 0 END)AS 'UATDay14'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 13)   THEN 1 ELSE 0 END)AS 'UATDay13'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 12)   THEN 1 ELSE 0 END)AS 'UATDay12'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 11)   THEN 1 ELSE 0 END)AS 'UATDay11'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 10)   THEN 1 ELSE 0 END)AS 'UATDay10'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 09)   THEN 1 ELSE 0 END)AS 'UATDay9'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 08)   THEN 1 ELSE 0 END)AS 'UATDay8'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 07)   THEN 1 ELSE 0 END)AS 'UATDay7'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 06)   THEN 1 ELSE 0 END)AS 'UATDay6'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 05)   THEN 1 ELSE 0 END)AS 'UATDay5'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 04)   THEN 1 ELSE 0 END)AS 'UATDay4'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 03)   THEN 1 ELSE 0 END)AS 'UATDay3'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 02)   THEN 1 ELSE 0 END)AS 'UATDay2'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 01)   THEN 1 ELSE 0 END)AS 'UATDay1'    FROM sr_assigned_to myunfinished    WHERE myunfinished.finalised_ind = 'N'    AND myunfinished.responsible_code = " ,
                "    AND myunfinished.booked_date >= DATEADD (mm,0,DATEADD (mm,DATEDIFF (mm,0," ,
                "),0))   AND myunfinished.booked_date < DATEADD (mm,1,DATEADD (mm,DATEDIFF (mm,0," ,
                "),0))"
            }, new Sybase.PowerBuilder.IPBValue[]
            {
                ls_responsible_code , lda_start_date , lda_start_date }
                 , c__traveller.GetCurrentApplication().sqlca);
            
            if(cursor_c1 == null)
            {
                cursor_c1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[]
                {
                    "   SELECT 'CALENDAR: My Unfinished'   ,SUM (CASE WHEN (myunfinished.finalised_ind = 'N')   THEN 1 ELSE 0 END)AS 'UATOTAL'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 31)   THEN 1 ELSE 0 END)AS 'UATDay31'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 30)   THEN 1 ELSE 0 END)AS 'UATDay30'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 29)   THEN 1 ELSE 0 END)AS 'UATDay29'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 28)   THEN 1 ELSE 0 END)AS 'UATDay28'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 27)   THEN 1 ELSE 0 END)AS 'UATDay27'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 26)   THEN 1 ELSE 0 END)AS 'UATDay26'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 25)   THEN 1 ELSE 0 END)AS 'UATDay25'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 24)   THEN 1 ELSE 0 END)AS 'UATDay24'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 23)   THEN 1 ELSE 0 END)AS 'UATDay23'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 22)   THEN 1 ELSE 0 END)AS 'UATDay22'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 21)   THEN 1 ELSE 0 END)AS 'UATDay21'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 20)   THEN 1 ELSE 0 END)AS 'UATDay20'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 19)   THEN 1 ELSE 0 END)AS 'UATDay19'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 18)   THEN 1 ELSE 0 END)AS 'UATDay18'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 17)   THEN 1 ELSE 0 END)AS 'UATDay17'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 16)   THEN 1 ELSE 0 END)AS 'UATDay16'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 15)   THEN 1 ELSE 0 END)AS 'UATDay15'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 14)   THEN 1 ELSE 0 END)AS 'UATDay14'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 13)   THEN 1 ELSE 0 END)AS 'UATDay13'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 12)   THEN 1 ELSE 0 END)AS 'UATDay12'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 11)   THEN 1 ELSE 0 END)AS 'UATDay11'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 10)   THEN 1 ELSE 0 END)AS 'UATDay10'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 09)   THEN 1 ELSE 0 END)AS 'UATDay9'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 08)   THEN 1 ELSE 0 END)AS 'UATDay8'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 07)   THEN 1 ELSE 0 END)AS 'UATDay7'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 06)   THEN 1 ELSE 0 END)AS 'UATDay6'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 05)   THEN 1 ELSE 0 END)AS 'UATDay5'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 04)   THEN 1 ELSE 0 END)AS 'UATDay4'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 03)   THEN 1 ELSE 0 END)AS 'UATDay3'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 02)   THEN 1 ELSE 0 END)AS 'UATDay2'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 01)   THEN 1 ELSE 0 END)AS 'UATDay1'    FROM sr_assigned_to myunfinished    WHERE myunfinished.finalised_ind = 'N'    AND myunfinished.responsible_code = " ,
                    "    AND myunfinished.booked_date >= DATEADD (mm,0,DATEADD (mm,DATEDIFF (mm,0," ,
                    "),0))   AND myunfinished.booked_date < DATEADD (mm,1,DATEADD (mm,DATEDIFF (mm,0," ,
                    "),0))"
                }, new Sybase.PowerBuilder.IPBValue[]
                {
                    ls_responsible_code , lda_start_date , lda_start_date }
                     , c__traveller.GetCurrentApplication().sqlca);
            }
            // Opens the cursor with the values bound at declaration. The aggregate has no GROUP
            // BY, so it yields exactly one row even when nothing matches, and in that case SQL SUM
            // gives NULL rather than 0.
            PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_c1);
            // Fetch loop ended only by a non-zero SQLCode. The first pass normally reads the
            // single aggregate row. The second pass gets 100 (no more rows) and breaks, and an
            // error code also ends the loop.
            while (true)
            {
                
                // Every receiving variable is reset to 0 before each fetch, so the value array
                // built below never carries counts left over from an earlier pass.
                fin_jnl_value_day_31 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_30 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_29 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_28 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_27 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_26 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_25 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_24 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_23 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_22 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_21 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_20 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_19 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_18 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_17 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_16 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_15 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_14 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_13 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_12 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_11 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_10 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_09 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_08 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_07 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_06 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_05 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_04 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_03 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_02 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                fin_jnl_value_day_01 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                // Month total is reset together with the day counts for the same reason.
                fin_jnl_value_month_total = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                // Output array in the exact order of the SELECT list: label, UATOTAL, then days 31
                // down to 1, for 33 entries. Adding or reordering a column means changing this
                // array, the DBOutputVarInfo list, the type list and the copy-back indexes
                // together.
                Sybase.PowerBuilder.IPBValue[] c1_values = new Sybase.PowerBuilder.IPBValue[]
                {
                    totals , fin_jnl_value_month_total , fin_jnl_value_day_31 , fin_jnl_value_day_30 , fin_jnl_value_day_29 , fin_jnl_value_day_28 , fin_jnl_value_day_27 , fin_jnl_value_day_26 , fin_jnl_value_day_25 , fin_jnl_value_day_24 , fin_jnl_value_day_23 , fin_jnl_value_day_22 , fin_jnl_value_day_21 , fin_jnl_value_day_20 , fin_jnl_value_day_19 , fin_jnl_value_day_18 , fin_jnl_value_day_17 , fin_jnl_value_day_16 , fin_jnl_value_day_15 , fin_jnl_value_day_14 , fin_jnl_value_day_13 , fin_jnl_value_day_12 , fin_jnl_value_day_11 , fin_jnl_value_day_10 , fin_jnl_value_day_09 , fin_jnl_value_day_08 , fin_jnl_value_day_07 , fin_jnl_value_day_06 , fin_jnl_value_day_05 , fin_jnl_value_day_04 , fin_jnl_value_day_03 , fin_jnl_value_day_02 , fin_jnl_value_day_01 };
                // Fetches the next row into c1_values, converting slot 0 as String and the other
                // 32 slots as Long. The outcome is reported through SQLCode on the application's
                // transaction object, which the checks below read.
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_c1, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
                {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                }
                , Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]
                {
                    Sybase.PowerBuilder.PBDataType.String , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long
                }
                , c1_values);
                // Copies each slot back by position. Slot 0 is the label and slot 1 is the month
                // total. Slot n, for n from 2 to 32, is day 33 minus n, so slot 2 is day 31 and
                // slot 32 is day 1.
                totals = (Sybase.PowerBuilder.PBString)c1_values[0];
                // Slot 1 holds UATOTAL, the count for the whole month.
                fin_jnl_value_month_total = (Sybase.PowerBuilder.PBLong)c1_values[1];
                fin_jnl_value_day_31 = (Sybase.PowerBuilder.PBLong)c1_values[2];
                fin_jnl_value_day_30 = (Sybase.PowerBuilder.PBLong)c1_values[3];
                fin_jnl_value_day_29 = (Sybase.PowerBuilder.PBLong)c1_values[4];
                fin_jnl_value_day_28 = (Sybase.PowerBuilder.PBLong)c1_values[5];
                fin_jnl_value_day_27 = (Sybase.PowerBuilder.PBLong)c1_values[6];
                fin_jnl_value_day_26 = (Sybase.PowerBuilder.PBLong)c1_values[7];
                fin_jnl_value_day_25 = (Sybase.PowerBuilder.PBLong)c1_values[8];
                fin_jnl_value_day_24 = (Sybase.PowerBuilder.PBLong)c1_values[9];
                fin_jnl_value_day_23 = (Sybase.PowerBuilder.PBLong)c1_values[10];
                fin_jnl_value_day_22 = (Sybase.PowerBuilder.PBLong)c1_values[11];
                fin_jnl_value_day_21 = (Sybase.PowerBuilder.PBLong)c1_values[12];
                fin_jnl_value_day_20 = (Sybase.PowerBuilder.PBLong)c1_values[13];
                fin_jnl_value_day_19 = (Sybase.PowerBuilder.PBLong)c1_values[14];
                fin_jnl_value_day_18 = (Sybase.PowerBuilder.PBLong)c1_values[15];
                fin_jnl_value_day_17 = (Sybase.PowerBuilder.PBLong)c1_values[16];
                fin_jnl_value_day_16 = (Sybase.PowerBuilder.PBLong)c1_values[17];
                fin_jnl_value_day_15 = (Sybase.PowerBuilder.PBLong)c1_values[18];
                fin_jnl_value_day_14 = (Sybase.PowerBuilder.PBLong)c1_values[19];
                fin_jnl_value_day_13 = (Sybase.PowerBuilder.PBLong)c1_values[20];
                fin_jnl_value_day_12 = (Sybase.PowerBuilder.PBLong)c1_values[21];
                fin_jnl_value_day_11 = (Sybase.PowerBuilder.PBLong)c1_values[22];
                fin_jnl_value_day_10 = (Sybase.PowerBuilder.PBLong)c1_values[23];
                fin_jnl_value_day_09 = (Sybase.PowerBuilder.PBLong)c1_values[24];
                fin_jnl_value_day_08 = (Sybase.PowerBuilder.PBLong)c1_values[25];
                fin_jnl_value_day_07 = (Sybase.PowerBuilder.PBLong)c1_values[26];
                fin_jnl_value_day_06 = (Sybase.PowerBuilder.PBLong)c1_values[27];
                fin_jnl_value_day_05 = (Sybase.PowerBuilder.PBLong)c1_values[28];
                fin_jnl_value_day_04 = (Sybase.PowerBuilder.PBLong)c1_values[29];
                fin_jnl_value_day_03 = (Sybase.PowerBuilder.PBLong)c1_values[30];
                fin_jnl_value_day_02 = (Sybase.PowerBuilder.PBLong)c1_values[31];
                // Slot 32, the last of the 33, is day 1.
                fin_jnl_value_day_01 = (Sybase.PowerBuilder.PBLong)c1_values[32];
                // Only a fetch with SQLCode 0 produces output. On 100 or an error nothing is
                // written and i is not raised.
                if(!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                {
                    
                    // Raises the shared index, then writes the label and count at that index into
                    // all 32 arrays, days 01 to 31 plus month_total. For example, 3 unfinished
                    // rows on day 5 and 1 on day 20 give day_05 total 3, day_20 total 1,
                    // month_total 4, and 0 in the other days, all at index 1 with total_type
                    // 'CALENDAR: My Unfinished'.
                    i++;
                    
                    ((c__homescrn_cal_detail)cal_days.day_01[cal_days.day_01.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_01[cal_days.day_01.Extend((int)(i))]).total = fin_jnl_value_day_01;
                    ((c__homescrn_cal_detail)cal_days.day_02[cal_days.day_02.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_02[cal_days.day_02.Extend((int)(i))]).total = fin_jnl_value_day_02;
                    ((c__homescrn_cal_detail)cal_days.day_03[cal_days.day_03.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_03[cal_days.day_03.Extend((int)(i))]).total = fin_jnl_value_day_03;
                    ((c__homescrn_cal_detail)cal_days.day_04[cal_days.day_04.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_04[cal_days.day_04.Extend((int)(i))]).total = fin_jnl_value_day_04;
                    ((c__homescrn_cal_detail)cal_days.day_05[cal_days.day_05.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_05[cal_days.day_05.Extend((int)(i))]).total = fin_jnl_value_day_05;
                    ((c__homescrn_cal_detail)cal_days.day_06[cal_days.day_06.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_06[cal_days.day_06.Extend((int)(i))]).total = fin_jnl_value_day_06;
                    ((c__homescrn_cal_detail)cal_days.day_07[cal_days.day_07.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_07[cal_days.day_07.Extend((int)(i))]).total = fin_jnl_value_day_07;
                    ((c__homescrn_cal_detail)cal_days.day_08[cal_days.day_08.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_08[cal_days.day_08.Extend((int)(i))]).total = fin_jnl_value_day_08;
                    ((c__homescrn_cal_detail)cal_days.day_09[cal_days.day_09.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_09[cal_days.day_09.Extend((int)(i))]).total = fin_jnl_value_day_09;
                    ((c__homescrn_cal_detail)cal_days.day_10[cal_days.day_10.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_10[cal_days.day_10.Extend((int)(i))]).total = fin_jnl_value_day_10;
                    ((c__homescrn_cal_detail)cal_days.day_11[cal_days.day_11.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_11[cal_days.day_11.Extend((int)(i))]).total = fin_jnl_value_day_11;
                    ((c__homescrn_cal_detail)cal_days.day_12[cal_days.day_12.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_12[cal_days.day_12.Extend((int)(i))]).total = fin_jnl_value_day_12;
                    ((c__homescrn_cal_detail)cal_days.day_13[cal_days.day_13.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_13[cal_days.day_13.Extend((int)(i))]).total = fin_jnl_value_day_13;
                    ((c__homescrn_cal_detail)cal_days.day_14[cal_days.day_14.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_14[cal_days.day_14.Extend((int)(i))]).total = fin_jnl_value_day_14;
                    ((c__homescrn_cal_detail)cal_days.day_15[cal_days.day_15.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_15[cal_days.day_15.Extend((int)(i))]).total = fin_jnl_value_day_15;
                    ((c__homescrn_cal_detail)cal_days.day_16[cal_days.day_16.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_16[cal_days.day_16.Extend((int)(i))]).total = fin_jnl_value_day_16;
                    ((c__homescrn_cal_detail)cal_days.day_17[cal_days.day_17.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_17[cal_days.day_17.Extend((int)(i))]).total = fin_jnl_value_day_17;
                    ((c__homescrn_cal_detail)cal_days.day_18[cal_days.day_18.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_18[cal_days.day_18.Extend((int)(i))]).total = fin_jnl_value_day_18;
                    ((c__homescrn_cal_detail)cal_days.day_19[cal_days.day_19.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_19[cal_days.day_19.Extend((int)(i))]).total = fin_jnl_value_day_19;
                    ((c__homescrn_cal_detail)cal_days.day_20[cal_days.day_20.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_20[cal_days.day_20.Extend((int)(i))]).total = fin_jnl_value_day_20;
                    ((c__homescrn_cal_detail)cal_days.day_21[cal_days.day_21.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_21[cal_days.day_21.Extend((int)(i))]).total = fin_jnl_value_day_21;
                    ((c__homescrn_cal_detail)cal_days.day_22[cal_days.day_22.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_22[cal_days.day_22.Extend((int)(i))]).total = fin_jnl_value_day_22;
                    ((c__homescrn_cal_detail)cal_days.day_23[cal_days.day_23.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_23[cal_days.day_23.Extend((int)(i))]).total = fin_jnl_value_day_23;
                    ((c__homescrn_cal_detail)cal_days.day_24[cal_days.day_24.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_24[cal_days.day_24.Extend((int)(i))]).total = fin_jnl_value_day_24;
                    ((c__homescrn_cal_detail)cal_days.day_25[cal_days.day_25.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_25[cal_days.day_25.Extend((int)(i))]).total = fin_jnl_value_day_25;
                    ((c__homescrn_cal_detail)cal_days.day_26[cal_days.day_26.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_26[cal_days.day_26.Extend((int)(i))]).total = fin_jnl_value_day_26;
                    ((c__homescrn_cal_detail)cal_days.day_27[cal_days.day_27.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_27[cal_days.day_27.Extend((int)(i))]).total = fin_jnl_value_day_27;
                    ((c__homescrn_cal_detail)cal_days.day_28[cal_days.day_28.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_28[cal_days.day_28.Extend((int)(i))]).total = fin_jnl_value_day_28;
                    ((c__homescrn_cal_detail)cal_days.day_29[cal_days.day_29.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_29[cal_days.day_29.Extend((int)(i))]).total = fin_jnl_value_day_29;
                    ((c__homescrn_cal_detail)cal_days.day_30[cal_days.day_30.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_30[cal_days.day_30.Extend((int)(i))]).total = fin_jnl_value_day_30;
                    ((c__homescrn_cal_detail)cal_days.day_31[cal_days.day_31.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_31[cal_days.day_31.Extend((int)(i))]).total = fin_jnl_value_day_31;
                    ((c__homescrn_cal_detail)cal_days.month_total[cal_days.month_total.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.month_total[cal_days.month_total.Extend((int)(i))]).total = fin_jnl_value_month_total;
                }
                
                // Checked after the write, so the loop leaves only once the cursor stops returning
                // rows or reports an error.
                if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                {
                    // Leaves the first loop. The last good row has already been stored.
                    break;
                }
            }
            // Closes the first cursor before the second is declared. The shared totals and i carry
            // over into the next loop unchanged.
            Sybase.PowerBuilder.DB.PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_c1);
            // Declares the all-users cursor. It has the same SELECT list and month range as the
            // first but no responsible_code filter, so it counts every unfinished row in
            // sr_assigned_to booked in that month. Only the two date bounds are bound, both from
            // the same first-of-month value.
            cursor_c2 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[]
            {
                "   SELECT 'CALENDAR: All Unfinished'   ,SUM (CASE WHEN (myunfinished.finalised_ind = 'N')   THEN 1 ELSE 0 END)AS 'UATOTAL'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 31)   THEN 1 ELSE 0 END)AS 'UATDay31'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 30)   THEN 1 ELSE 0 END)AS 'UATDay30'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 29)   THEN 1 ELSE 0 END)AS 'UATDay29'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 28)   THEN 1 ELSE 0 END)AS 'UATDay28'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 27)   THEN 1 ELSE 0 END)AS 'UATDay27'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 26)   THEN 1 ELSE 0 END)AS 'UATDay26'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 25)   THEN 1 ELSE 0 END)AS 'UATDay25'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 24)   THEN 1 ELSE 0 END)AS 'UATDay24'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 23)   THEN 1 ELSE 0 END)AS 'UATDay23'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 22)   THEN 1 ELSE 0 END)AS 'UATDay22'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 21)   THEN 1 ELSE 0 END)AS 'UATDay21'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 20)   THEN 1 ELSE 0 END)AS 'UATDay20'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 19)   THEN 1 ELSE 0 END)AS 'UATDay19'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 18)   THEN 1 ELSE 0 END)AS 'UATDay18'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 17)   THEN 1 ELSE 0 END)AS 'UATDay17'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 16)   THEN 1 ELSE 0 END)AS 'UATDay16'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 15)   THEN 1 ELSE 0 END)AS 'UATDay15'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 14)   THEN 1 ELSE 0 END)AS 'UATDay14'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 13)   THEN 1 ELSE 0 END)AS 'UATDay13'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 12)   THEN 1 ELSE 0 END)AS 'UATDay12'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 11)   THEN 1 ELSE 0 END)AS 'UATDay11'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 10)   THEN 1 ELSE 0 END)AS 'UATDay10'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 09)   THEN 1 ELSE 0 END)AS 'UATDay9'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 08)   THEN 1 ELSE 0 END)AS 'UATDay8'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 07)   THEN 1 ELSE 0 END)AS 'UATDay7'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 06)   THEN 1 ELSE 0 END)AS 'UATDay6'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 05)   THEN 1 ELSE 0 END)AS 'UATDay5'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 04)   THEN 1 ELSE 0 END)AS 'UATDay4'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 03)   THEN 1 ELSE 0 END)AS 'UATDay3'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 02)   THEN 1 ELSE 0 END)AS 'UATDay2'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 01)   THEN 1 ELSE 0 END)AS 'UATDay1'    FROM sr_assigned_to myunfinished    WHERE myunfinished.finalised_ind = 'N'    AND myunfinished.booked_date >= DATEADD (mm,0,DATEADD (mm,DATEDIFF (mm,0," ,
                "),0))   AND myunfinished.booked_date < DATEADD (mm,1,DATEADD (mm,DATEDIFF (mm,0," ,
                "),0))"
            }, new Sybase.PowerBuilder.IPBValue[]
            {
                lda_start_date , lda_start_date }
                 , c__traveller.GetCurrentApplication().sqlca);
            
            if(cursor_c2 == null)
            {
                cursor_c2 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[]
                {
                    "   SELECT 'CALENDAR: All Unfinished'   ,SUM (CASE WHEN (myunfinished.finalised_ind = 'N')   THEN 1 ELSE 0 END)AS 'UATOTAL'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 31)   THEN 1 ELSE 0 END)AS 'UATDay31'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 30)   THEN 1 ELSE 0 END)AS 'UATDay30'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 29)   THEN 1 ELSE 0 END)AS 'UATDay29'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 28)   THEN 1 ELSE 0 END)AS 'UATDay28'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 27)   THEN 1 ELSE 0 END)AS 'UATDay27'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 26)   THEN 1 ELSE 0 END)AS 'UATDay26'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 25)   THEN 1 ELSE 0 END)AS 'UATDay25'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 24)   THEN 1 ELSE 0 END)AS 'UATDay24'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 23)   THEN 1 ELSE 0 END)AS 'UATDay23'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 22)   THEN 1 ELSE 0 END)AS 'UATDay22'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 21)   THEN 1 ELSE 0 END)AS 'UATDay21'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 20)   THEN 1 ELSE 0 END)AS 'UATDay20'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 19)   THEN 1 ELSE 0 END)AS 'UATDay19'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 18)   THEN 1 ELSE 0 END)AS 'UATDay18'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 17)   THEN 1 ELSE 0 END)AS 'UATDay17'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 16)   THEN 1 ELSE 0 END)AS 'UATDay16'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 15)   THEN 1 ELSE 0 END)AS 'UATDay15'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 14)   THEN 1 ELSE 0 END)AS 'UATDay14'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 13)   THEN 1 ELSE 0 END)AS 'UATDay13'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 12)   THEN 1 ELSE 0 END)AS 'UATDay12'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 11)   THEN 1 ELSE 0 END)AS 'UATDay11'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 10)   THEN 1 ELSE 0 END)AS 'UATDay10'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 09)   THEN 1 ELSE 0 END)AS 'UATDay9'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 08)   THEN 1 ELSE 0 END)AS 'UATDay8'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 07)   THEN 1 ELSE 0 END)AS 'UATDay7'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 06)   THEN 1 ELSE 0 END)AS 'UATDay6'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 05)   THEN 1 ELSE 0 END)AS 'UATDay5'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 04)   THEN 1 ELSE 0 END)AS 'UATDay4'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 03)   THEN 1 ELSE 0 END)AS 'UATDay3'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 02)   THEN 1 ELSE 0 END)AS 'UATDay2'   ,SUM (CASE WHEN (day (myunfinished.booked_date)= 01)   THEN 1 ELSE 0 END)AS 'UATDay1'    FROM sr_assigned_to myunfinished    WHERE myunfinished.finalised_ind = 'N'    AND myunfinished.booked_date >= DATEADD (mm,0,DATEADD (mm,DATEDIFF (mm,0," ,
                    "),0))   AND myunfinished.booked_date < DATEADD (mm,1,DATEADD (mm,DATEDIFF (mm,0," ,
                    "),0))"
                }, new Sybase.PowerBuilder.IPBValue[]
                {
                    lda_start_date , lda_start_date }
                     , c__traveller.GetCurrentApplication().sqlca);
            }
            // Opens the second cursor, which like the first returns a single aggregate row, with
            // NULL sums when no row falls in the month.
            PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_c2);
            // Same exit rule as the first loop: it stops at the first non-zero SQLCode, normally
            // 100 on the second pass.
            while (true)
            {
                
                // Counters are reset before each fetch so the array handed to Fetch never holds
                // values from a previous pass.
                total_row_count = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_31 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_30 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_29 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_28 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_27 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_26 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_25 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_24 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_23 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_22 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_21 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_20 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_19 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_18 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_17 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_16 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_15 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_14 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_13 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_12 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_11 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_10 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_09 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_08 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_07 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_06 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_05 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_04 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_03 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_02 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                day_01 = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                
                // Output array with the same 33-slot layout as c1_values: label, month total, then
                // days 31 down to 1. Its order must match the second SELECT list and the type
                // list.
                Sybase.PowerBuilder.IPBValue[] c2_values = new Sybase.PowerBuilder.IPBValue[]
                {
                    totals , total_row_count , day_31 , day_30 , day_29 , day_28 , day_27 , day_26 , day_25 , day_24 , day_23 , day_22 , day_21 , day_20 , day_19 , day_18 , day_17 , day_16 , day_15 , day_14 , day_13 , day_12 , day_11 , day_10 , day_09 , day_08 , day_07 , day_06 , day_05 , day_04 , day_03 , day_02 , day_01 };
                // Fetches the second cursor's row. The type list again maps slot 0 to String and
                // the remaining 32 slots to Long.
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_c2, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
                {
                    new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) , new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                }
                , Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]
                {
                    Sybase.PowerBuilder.PBDataType.String , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long , Sybase.PowerBuilder.PBDataType.Long
                }
                , c2_values);
                // Reads the label back into totals, replacing the first cursor's label for the
                // writes below.
                totals = (Sybase.PowerBuilder.PBString)c2_values[0];
                // Slot 1 is the all-users month total. Slots 2 to 32 follow as day 31 down to day
                // 1.
                total_row_count = (Sybase.PowerBuilder.PBLong)c2_values[1];
                // Slot 2 is day 31, the first day column in the SELECT list.
                day_31 = (Sybase.PowerBuilder.PBLong)c2_values[2];
                day_30 = (Sybase.PowerBuilder.PBLong)c2_values[3];
                day_29 = (Sybase.PowerBuilder.PBLong)c2_values[4];
                day_28 = (Sybase.PowerBuilder.PBLong)c2_values[5];
                day_27 = (Sybase.PowerBuilder.PBLong)c2_values[6];
                day_26 = (Sybase.PowerBuilder.PBLong)c2_values[7];
                day_25 = (Sybase.PowerBuilder.PBLong)c2_values[8];
                day_24 = (Sybase.PowerBuilder.PBLong)c2_values[9];
                day_23 = (Sybase.PowerBuilder.PBLong)c2_values[10];
                day_22 = (Sybase.PowerBuilder.PBLong)c2_values[11];
                day_21 = (Sybase.PowerBuilder.PBLong)c2_values[12];
                day_20 = (Sybase.PowerBuilder.PBLong)c2_values[13];
                day_19 = (Sybase.PowerBuilder.PBLong)c2_values[14];
                day_18 = (Sybase.PowerBuilder.PBLong)c2_values[15];
                day_17 = (Sybase.PowerBuilder.PBLong)c2_values[16];
                day_16 = (Sybase.PowerBuilder.PBLong)c2_values[17];
                day_15 = (Sybase.PowerBuilder.PBLong)c2_values[18];
                day_14 = (Sybase.PowerBuilder.PBLong)c2_values[19];
                day_13 = (Sybase.PowerBuilder.PBLong)c2_values[20];
                day_12 = (Sybase.PowerBuilder.PBLong)c2_values[21];
                day_11 = (Sybase.PowerBuilder.PBLong)c2_values[22];
                day_10 = (Sybase.PowerBuilder.PBLong)c2_values[23];
                day_09 = (Sybase.PowerBuilder.PBLong)c2_values[24];
                day_08 = (Sybase.PowerBuilder.PBLong)c2_values[25];
                day_07 = (Sybase.PowerBuilder.PBLong)c2_values[26];
                day_06 = (Sybase.PowerBuilder.PBLong)c2_values[27];
                day_05 = (Sybase.PowerBuilder.PBLong)c2_values[28];
                day_04 = (Sybase.PowerBuilder.PBLong)c2_values[29];
                day_03 = (Sybase.PowerBuilder.PBLong)c2_values[30];
                day_02 = (Sybase.PowerBuilder.PBLong)c2_values[31];
                day_01 = (Sybase.PowerBuilder.PBLong)c2_values[32];
                // Writes only when the fetch returned SQLCode 0.
                if(!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                {
                    
                    // Continues the index from the first loop, so after one row there this row
                    // goes to index 2. If the first fetch had failed, i would still be 0 and this
                    // row would take index 1. For example, with 10 unfinished rows in the month
                    // across all users, month_total at index 2 is 10, while index 1 holds only the
                    // user's own count.
                    i++;
                    
                    ((c__homescrn_cal_detail)cal_days.day_01[cal_days.day_01.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_01[cal_days.day_01.Extend((int)(i))]).total = day_01;
                    ((c__homescrn_cal_detail)cal_days.day_02[cal_days.day_02.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_02[cal_days.day_02.Extend((int)(i))]).total = day_02;
                    ((c__homescrn_cal_detail)cal_days.day_03[cal_days.day_03.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_03[cal_days.day_03.Extend((int)(i))]).total = day_03;
                    ((c__homescrn_cal_detail)cal_days.day_04[cal_days.day_04.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_04[cal_days.day_04.Extend((int)(i))]).total = day_04;
                    ((c__homescrn_cal_detail)cal_days.day_05[cal_days.day_05.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_05[cal_days.day_05.Extend((int)(i))]).total = day_05;
                    ((c__homescrn_cal_detail)cal_days.day_06[cal_days.day_06.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_06[cal_days.day_06.Extend((int)(i))]).total = day_06;
                    ((c__homescrn_cal_detail)cal_days.day_07[cal_days.day_07.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_07[cal_days.day_07.Extend((int)(i))]).total = day_07;
                    ((c__homescrn_cal_detail)cal_days.day_08[cal_days.day_08.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_08[cal_days.day_08.Extend((int)(i))]).total = day_08;
                    ((c__homescrn_cal_detail)cal_days.day_09[cal_days.day_09.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_09[cal_days.day_09.Extend((int)(i))]).total = day_09;
                    ((c__homescrn_cal_detail)cal_days.day_10[cal_days.day_10.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_10[cal_days.day_10.Extend((int)(i))]).total = day_10;
                    ((c__homescrn_cal_detail)cal_days.day_11[cal_days.day_11.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_11[cal_days.day_11.Extend((int)(i))]).total = day_11;
                    ((c__homescrn_cal_detail)cal_days.day_12[cal_days.day_12.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_12[cal_days.day_12.Extend((int)(i))]).total = day_12;
                    ((c__homescrn_cal_detail)cal_days.day_13[cal_days.day_13.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_13[cal_days.day_13.Extend((int)(i))]).total = day_13;
                    ((c__homescrn_cal_detail)cal_days.day_14[cal_days.day_14.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_14[cal_days.day_14.Extend((int)(i))]).total = day_14;
                    ((c__homescrn_cal_detail)cal_days.day_15[cal_days.day_15.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_15[cal_days.day_15.Extend((int)(i))]).total = day_15;
                    ((c__homescrn_cal_detail)cal_days.day_16[cal_days.day_16.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_16[cal_days.day_16.Extend((int)(i))]).total = day_16;
                    ((c__homescrn_cal_detail)cal_days.day_17[cal_days.day_17.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_17[cal_days.day_17.Extend((int)(i))]).total = day_17;
                    ((c__homescrn_cal_detail)cal_days.day_18[cal_days.day_18.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_18[cal_days.day_18.Extend((int)(i))]).total = day_18;
                    ((c__homescrn_cal_detail)cal_days.day_19[cal_days.day_19.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_19[cal_days.day_19.Extend((int)(i))]).total = day_19;
                    ((c__homescrn_cal_detail)cal_days.day_20[cal_days.day_20.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_20[cal_days.day_20.Extend((int)(i))]).total = day_20;
                    ((c__homescrn_cal_detail)cal_days.day_21[cal_days.day_21.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_21[cal_days.day_21.Extend((int)(i))]).total = day_21;
                    ((c__homescrn_cal_detail)cal_days.day_22[cal_days.day_22.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_22[cal_days.day_22.Extend((int)(i))]).total = day_22;
                    ((c__homescrn_cal_detail)cal_days.day_23[cal_days.day_23.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_23[cal_days.day_23.Extend((int)(i))]).total = day_23;
                    ((c__homescrn_cal_detail)cal_days.day_24[cal_days.day_24.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_24[cal_days.day_24.Extend((int)(i))]).total = day_24;
                    ((c__homescrn_cal_detail)cal_days.day_25[cal_days.day_25.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_25[cal_days.day_25.Extend((int)(i))]).total = day_25;
                    ((c__homescrn_cal_detail)cal_days.day_26[cal_days.day_26.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_26[cal_days.day_26.Extend((int)(i))]).total = day_26;
                    ((c__homescrn_cal_detail)cal_days.day_27[cal_days.day_27.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_27[cal_days.day_27.Extend((int)(i))]).total = day_27;
                    ((c__homescrn_cal_detail)cal_days.day_28[cal_days.day_28.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_28[cal_days.day_28.Extend((int)(i))]).total = day_28;
                    ((c__homescrn_cal_detail)cal_days.day_29[cal_days.day_29.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_29[cal_days.day_29.Extend((int)(i))]).total = day_29;
                    ((c__homescrn_cal_detail)cal_days.day_30[cal_days.day_30.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_30[cal_days.day_30.Extend((int)(i))]).total = day_30;
                    ((c__homescrn_cal_detail)cal_days.day_31[cal_days.day_31.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.day_31[cal_days.day_31.Extend((int)(i))]).total = day_31;
                    ((c__homescrn_cal_detail)cal_days.month_total[cal_days.month_total.Extend((int)(i))]).total_type = totals;
                    ((c__homescrn_cal_detail)cal_days.month_total[cal_days.month_total.Extend((int)(i))]).total = total_row_count;
                }
                
                // Breaks on 100 after the single aggregate row, or on an error.
                if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                {
                    // Leaves the second loop with at most one more entry added to each array.
                    break;
                }
            }
            // Closes the second cursor, so both cursors are closed before the validated branch
            // ends.
            Sybase.PowerBuilder.DB.PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_c2);
        }
        else
        {
            // Failed login: the result carries the status from the check and no calendar entries
            // at any index.
            cal_days.ws_status = ls_ws_status;
            // The message from the check is returned unchanged in the result.
            cal_days.ws_message = ls_message;
        }
        // Pos returns the 1-based position of the text, or 0 when it is absent. It is
        // case-sensitive, so only the exact lowercase word "database" is found.
        ll_pos = PBSystemFunctions.Pos(ls_message, new Sybase.PowerBuilder.PBString("database"));
        // When the login message does not contain "database", the stop call below runs. When it
        // does, the call is skipped.
        if((bool)(ll_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
        {
            // Calls PBSQL.Stop on the application's transaction object, the same sqlca that both
            // selects and both cursors used.
            Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // Returns the instance created at the top, whichever branch ran.
        return cal_days;
    }
}
