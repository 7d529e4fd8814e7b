/*
 * For each day of the week, looks up that day's from and to times in sr_special_dates, keyed by
 * the day's English name. It caches the results in instance arrays indexed 1 (Sunday) to 7
 * (Saturday): it_ftime and it_ttime get the clock times, and il_dwork_secs gets the span between
 * them in seconds.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject {
    [PBFunction("uf_load_day_work")]
    public virtual void uf_load_day_work() {
        PBLong li_rtn = PBLong.DefaultValue;
        PBLong li_loop = PBLong.DefaultValue;
        PBLong li_hrs = PBLong.DefaultValue;
        PBLong li_mins = PBLong.DefaultValue;
        PBLong li_secs = PBLong.DefaultValue;
        PBLong li_ftm = PBLong.DefaultValue;
        PBLong li_ttm = PBLong.DefaultValue;
        PBLong li_dwork = PBLong.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBTime lt_time = PBTime.DefaultValue;
        PBDateTime ldt_from = PBDateTime.DefaultValue;
        PBDateTime ldt_to = PBDateTime.DefaultValue;
        ((PBArray)istr_day_desc)[1] = new PBString("Sunday");
        ((PBArray)istr_day_desc)[2] = new PBString("Monday");
        ((PBArray)istr_day_desc)[3] = new PBString("Tuesday");
        ((PBArray)istr_day_desc)[4] = new PBString("Wednesday");
        ((PBArray)istr_day_desc)[5] = new PBString("Thursday");
        ((PBArray)istr_day_desc)[6] = new PBString("Friday");
        ((PBArray)istr_day_desc)[7] = new PBString("Saturday");
        // Index li_loop follows the order set in istr_day_desc, so slot 1 is Sunday and slot 7 is
        // Saturday.
        for (li_loop = 1; (bool)(li_loop <= 7); li_loop = li_loop + 1) {
            // ls_sql holds the day name, not SQL text, and is bound as the special_name value.
            ls_sql = (PBString)(((PBArray)istr_day_desc)[li_loop]);
            IPBValue[] output1 = new IPBValue[] {
            ldt_from,
            ldt_to,
            };
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
            "select from_time,to_time     from sr_special_dates    where special_name = ",
            " "}, new IPBValue[] {ls_sql}), new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), new IPBValue[] {ls_sql}, output1, new PBDataType[] {PBDataType.DateTime,PBDataType.DateTime}, c__traveller.GetCurrentApplication().sqlca);
            // The select writes into output1, so both values must be copied back here.
            ldt_from = (PBDateTime)output1[0];
            ldt_to = (PBDateTime)output1[1];
            li_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // SQLCode 0 means a row was found. On any other code the day's seconds are set to 0,
            // and its it_ftime and it_ttime entries are left as they were.
            if ((bool)(li_rtn == 0)) {
                // Only the time of day is kept, and the date part is dropped.
                lt_time = PBSystemFunctions.Time(ldt_from);
                ((PBArray)it_ftime)[li_loop] = lt_time;
                li_hrs = (PBLong)PBSystemFunctions.Hour(lt_time);
                li_mins = (PBLong)PBSystemFunctions.Minute(lt_time);
                li_secs = (PBLong)PBSystemFunctions.Second(lt_time);
                // Seconds since midnight: 08:30:00 gives 8*3600 + 30*60 = 30600.
                li_ftm = li_hrs * 3600 + li_mins * 60 + li_secs;
                lt_time = PBSystemFunctions.Time(ldt_to);
                ((PBArray)it_ttime)[li_loop] = lt_time;
                li_hrs = (PBLong)PBSystemFunctions.Hour(lt_time);
                li_mins = (PBLong)PBSystemFunctions.Minute(lt_time);
                li_secs = (PBLong)PBSystemFunctions.Second(lt_time);
                li_ttm = li_hrs * 3600 + li_mins * 60 + li_secs;
                // With a to-time of 17:00:00 (61200 seconds) and a from-time of 08:30:00, the span
                // is 61200 - 30600 = 30600 seconds.
                li_dwork = (li_ttm - li_ftm);
                ((PBArray)il_dwork_secs)[li_loop] = li_dwork;
            } else {
                ((PBArray)il_dwork_secs)[li_loop] = (PBLong)0;
            }
        }
    }
}
