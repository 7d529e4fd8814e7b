/*
 * Builds a merit view report. of_create_report loads one saved view's settings, works out the
 * report's date range, creates the datastores, and returns a clone of the processed output with
 * the view's title and description added. Before that it calls of_chk_std_days, which reads a from
 * and to time for each weekday from sr_special_dates and leaves a working-hours profile in
 * instance fields. of_get_dates fills the date range from a preset code and depends on iu_date,
 * which of_create_report creates before calling it.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("nvo_merit_view", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_merit_view : PBNonVisualObject {
    /// <summary>
    /// Reads one from/to time pair per weekday and stores the weekly working-hours profile in
    /// instance fields. A day whose select returns a nonzero SQLCode gets midnight times and zero
    /// duration and hours. Such days are left out of the standard-day check and the weekly totals.
    /// </summary>
    [PBFunction("of_chk_std_days", PBModifier.Public, PBFunctionType.Function)]
    public virtual void of_chk_std_days() {
        PBLong ll_day = PBLong.DefaultValue;
        PBLong ll_fret = PBLong.DefaultValue;
        PBLong ll_start_time = PBLong.DefaultValue;
        PBLong ll_total_sec = PBLong.DefaultValue;
        PBLong ll_tot_mins = PBLong.DefaultValue;
        // ilu_duration holds each day's length in minutes, built from hour and minute only, so
        // seconds are dropped. Index 1 is Sunday and 7 is Saturday, matching lsa_days.
        PBBoundedLongArray ilu_duration = new PBBoundedLongArray(new PBArray.ArrayBounds(new int[] { 1, 7 }));
        PBLong ll_mins = PBLong.DefaultValue;
        PBLong ll_secs = PBLong.DefaultValue;
        PBLong ll_hrs = PBLong.DefaultValue;
        PBLong ll_start_min = PBLong.DefaultValue;
        PBLong ll_end_min = PBLong.DefaultValue;
        PBLong ll_timediff = PBLong.DefaultValue;
        PBString ls_day = PBString.DefaultValue;
        PBBoundedStringArray lsa_days = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 7 }));
        PBTime lt_time = PBTime.DefaultValue;
        PBBoundedTimeArray lta_ftime = new PBBoundedTimeArray(new PBArray.ArrayBounds(new int[] { 1, 7 }));
        PBBoundedTimeArray lta_ttime = new PBBoundedTimeArray(new PBArray.ArrayBounds(new int[] { 1, 7 }));
        PBDateTime ldt_ftime = PBDateTime.DefaultValue;
        PBDateTime ldt_ttime = PBDateTime.DefaultValue;
        lsa_days[1] = new PBString("Sunday");
        lsa_days[2] = new PBString("Monday");
        lsa_days[3] = new PBString("Tuesday");
        lsa_days[4] = new PBString("Wednesday");
        lsa_days[5] = new PBString("Thursday");
        lsa_days[6] = new PBString("Friday");
        lsa_days[7] = new PBString("Saturday");
        il_days_per_week = new PBInt(0);
        // The increment is at the top of the body, so ll_day runs from 1 to 7 and fits the 1-based
        // array bounds.
        for (ll_day = new PBInt(0); ll_day < new PBInt(7); ) {
            ll_day++;
            ls_day = (PBString)lsa_days[ll_day];
            IPBValue[] lpba_values = new IPBValue[] { ldt_ftime, ldt_ttime };
            // The weekday name itself is the key matched against special_name.
            DBStatement lstmtb_sql = new DBStatement(new string[] { "select from_time,to_time " +
"    from sr_special_dates " +
"   where special_name = ", " " }, new IPBValue[] { ls_day });
            lstmtb_sql = new DBStatement(lstmtb_sql, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
            PBSQL.Select(PBSession.CurrentSession.rtthis, lstmtb_sql, new IPBValue[] { ls_day }, lpba_values, new PBDataType[] { PBDataType.DateTime, PBDataType.DateTime }, c__traveller.GetCurrentApplication().sqlca);
            ldt_ftime = (PBDateTime)lpba_values[0];
            ldt_ttime = (PBDateTime)lpba_values[1];
            // Only SQLCode 0 counts as a working day; any other code, including no row found,
            // takes the zero branch.
            ll_fret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (ll_fret == new PBInt(0)) {
                lt_time = PBSystemFunctions.Time(ldt_ftime);
                lta_ftime[ll_day] = lt_time;
                ll_hrs = PBSystemFunctions.Hour(lt_time);
                ll_mins = PBSystemFunctions.Minute(lt_time);
                // Example: a start of 08:30 gives 8*60+30 = 510 minutes after midnight, and an end
                // of 17:00 gives 1020, so the duration is 510 minutes.
                ll_start_min = ll_hrs * new PBInt(60) + ll_mins;
                lt_time = PBSystemFunctions.Time(ldt_ttime);
                lta_ttime[ll_day] = lt_time;
                ll_hrs = PBSystemFunctions.Hour(lt_time);
                ll_mins = PBSystemFunctions.Minute(lt_time);
                ll_end_min = ll_hrs * new PBInt(60) + ll_mins;
                ll_timediff = ll_end_min - ll_start_min;
                ilu_duration[ll_day] = ll_timediff;
                // SecondsAfter works on the full times, so unlike ilu_duration this value keeps
                // the seconds; it is what feeds the weekly total.
                ll_secs = PBSystemFunctions.SecondsAfter(PBSystemFunctions.Time(ldt_ftime), PBSystemFunctions.Time(ldt_ttime));
                ll_total_sec += ll_secs;
                // This counts up on the instance field, which is reset to zero before the loop, so
                // each call counts the working days afresh.
                il_days_per_week++;
                // Turns the day's seconds into hours for ii_hrs_a_day. Example: 30600 seconds
                // gives 510 minutes, then 8.5 hours before the conversion to PBLong.
                ll_tot_mins = (PBLong)((PBDouble)ll_secs / (PBDouble)new PBInt(60));
                ll_hrs = (PBLong)((PBDouble)ll_tot_mins / (PBDouble)new PBInt(60));
                ii_hrs_a_day[ii_hrs_a_day.Extend(ll_day)] = (PBInt)ll_hrs;
            } else {
                lta_ftime[ll_day] = PBSystemFunctions.Time("00:00:00");
                lta_ttime[ll_day] = PBSystemFunctions.Time("00:00:00");
                ii_hrs_a_day[ii_hrs_a_day.Extend(ll_day)] = new PBInt(0);
                ilu_duration[ll_day] = (PBLong)new PBInt(0);
            }
        }
        // In this second pass, the first nonzero duration becomes the reference and is saved in
        // il_std_day. ib_std_days stays true only if every later nonzero duration equals it.
        // Example: Sunday 0, Monday to Friday 480 and Saturday 240 give il_std_day 480 and
        // ib_std_days false. If no day has a duration, il_std_day is left as it was and
        // ib_std_days stays true.
        ll_day = new PBInt(0);
        ll_start_time = new PBInt(0);
        ib_std_days = new PBBoolean(true);
        while (ll_day < new PBInt(7)) {
            ll_day++;
            if ((PBLong)ilu_duration[ll_day] != new PBInt(0)) {
                if (ll_start_time == new PBInt(0)) {
                    ll_start_time = (PBLong)ilu_duration[ll_day];
                    il_std_day = ll_start_time;
                }
                if (ll_start_time != (PBLong)ilu_duration[ll_day]) {
                    ib_std_days = new PBBoolean(false);
                }
            }
        }
        // When the total is null or zero, il_wk_mins and il_wk_hrs keep their earlier values.
        // Example: five 8-hour days give 144000 seconds, which is 2400 minutes and 40 hours.
        if ((PBBoolean)!(PBSystemFunctions.IsNull(ll_total_sec) | ll_total_sec == new PBInt(0))) {
            ll_tot_mins = (PBLong)((PBDouble)ll_total_sec / (PBDouble)new PBInt(60));
            ll_hrs = (PBLong)((PBDouble)ll_tot_mins / (PBDouble)new PBInt(60));
            il_wk_mins = ll_tot_mins;
            il_wk_hrs = ll_hrs;
        }
        // The per-day times are copied to the instance arrays at the end, so days without a row
        // show midnight there.
        it_ftime.AssignFrom(lta_ftime);
        it_ttime.AssignFrom(lta_ttime);
    }
    /// <summary>
    /// Looks up the view by view_id and builds the report only when that select succeeds. Otherwise
    /// it returns the empty c__rpt_mview created at the start. of_chk_std_days runs before the
    /// select, so its fields are set even when the view_id is unknown.
    /// </summary>
    [PBFunction("of_create_report", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__rpt_mview of_create_report(PBString view_id, PBDate from_date, PBDate to_date) {
        PBLong ll_rowcount = PBLong.DefaultValue;
        c__rpt_mview lnv_rpt = (c__rpt_mview)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__rpt_mview));
        this.of_chk_std_days();
        // The nine columns fill these instance fields by position, so this list, the column list
        // and the copy-back below must stay in the same order.
        IPBValue[] lpba_values = new IPBValue[] { istr_view_name, istr_show, istr_data_group, istr_officer, istr_off_group, istr_daterange, istr_datetype, istr_title, istr_description };
        DBStatement lstmtb_sql = new DBStatement(new string[] { "select view_name,general_ind,data_group,officer_code,officer_group,date_range,date_type_ind, " +
"  title,description " +
"    from sr_mview_general " +
"   where view_id = ", " " }, new IPBValue[] { view_id });
        lstmtb_sql = new DBStatement(lstmtb_sql, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
        PBSQL.Select(PBSession.CurrentSession.rtthis, lstmtb_sql, new IPBValue[] { view_id }, lpba_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        istr_view_name = (PBString)lpba_values[0];
        istr_show = (PBString)lpba_values[1];
        istr_data_group = (PBString)lpba_values[2];
        istr_officer = (PBString)lpba_values[3];
        istr_off_group = (PBString)lpba_values[4];
        istr_daterange = (PBString)lpba_values[5];
        istr_datetype = (PBString)lpba_values[6];
        istr_title = (PBString)lpba_values[7];
        istr_description = (PBString)lpba_values[8];
        // SQLCode is read right after the select; any value other than 0, such as no matching
        // view_id, skips all of the setup.
        if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))) {
            // transobj copies the connection settings of sqlca and connects on its own, while
            // every datastore below is bound to sqlca.
            transobj = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
            transobj.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            transobj.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            transobj.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
            transobj.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            PBSQL.Start(PBSession.CurrentSession.rtthis, transobj, c__traveller.GetCurrentApplication().FreeDBLibraries);
            istr_view_id = view_id;
            ib_layout_2 = new PBBoolean(false);
            // dw_list, dw_layout and dw_layout_2 are created here without a DataObject.
            dw_list = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
            dw_layout = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
            dw_layout_2 = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
            dw_output_list = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
            // Each datastore gets its DataObject before SetTransObject. dw_name_udf and
            // dw_addr_udf are separate instances that share one DataObject.
            dw_output_list.DataObject = "d_rs_view_output_list";
            dw_output_list.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
            dw_udf_filter = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
            dw_udf_filter.DataObject = "d_rs_view_udf_filter";
            dw_udf_filter.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
            dw_act_udf = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
            dw_act_udf.DataObject = "d_rs_view_udf_act";
            dw_act_udf.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
            dw_req_udf = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
            dw_req_udf.DataObject = "d_rs_view_udf_req";
            dw_req_udf.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
            dw_req_facilities = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
            dw_req_facilities.DataObject = "d_rs_view_facilities";
            dw_req_facilities.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
            dw_name_udf = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
            dw_name_udf.DataObject = "d_rs_view_udf_gen";
            dw_name_udf.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
            dw_addr_udf = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
            dw_addr_udf.DataObject = "d_rs_view_udf_gen";
            dw_addr_udf.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
            // iu_date must exist before of_get_dates runs, because that method calls into it.
            iu_date = (c__u_nvo_preset_dates)this.CreateInstance(typeof(c__u_nvo_preset_dates));
            // Code R uses the caller's dates as given; any other code is passed to iu_date to
            // compute the range, and the caller's dates are ignored.
            if ((istr_daterange == "R")) {
                id_from_date = from_date;
                id_to_date = to_date;
            } else {
                this.of_get_dates(istr_daterange);
            }
            // These steps run in a fixed order: the filter count becomes istr_level, and
            // of_set_raw_data receives it after the filters and lookup codes are loaded.
            istr_level = this.of_get_filter_cnt();
            this.of_get_filter();
            this.of_get_lookup_codes();
            this.of_set_raw_data(istr_level);
            // dw_list gets its transaction only here, after of_set_raw_data and just before
            // Retrieve.
            dw_list.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
            ll_rowcount = dw_list.Retrieve();
            // The output of of_process_output is cloned, and the clone is given the view's title
            // and description and returned.
            lnv_rpt = PBSystemFunctions.PBClone(this.of_process_output());
            lnv_rpt.mview_title = istr_title;
            lnv_rpt.mview_description = istr_description;
        }
        return lnv_rpt;
    }
    /// <summary>
    /// Turns a preset range code into from and to dates through iu_date.uf_calc_dates, which fills
    /// the two locals by reference, then stores them in id_from_date and id_to_date.
    /// </summary>
    [PBFunction("of_get_dates", PBModifier.Public, PBFunctionType.Function)]
    public virtual void of_get_dates(PBString a_code) {
        PBString ls_code = PBString.DefaultValue;
        PBDate ld_from_date = PBDate.DefaultValue;
        PBDate ld_to_date = PBDate.DefaultValue;
        ls_code = a_code;
        iu_date.uf_calc_dates(ls_code, ref ld_from_date, ref ld_to_date);
        id_from_date = ld_from_date;
        id_to_date = ld_to_date;
    }
}
