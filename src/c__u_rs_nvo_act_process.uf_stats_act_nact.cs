public partial class c__u_rs_nvo_act_process : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Records one action in the officer summary statistics. It reads the action's assignment row,
    /// turns its indicators into 0 or 1 increments, and reads the matching sr_sum_officer row. It
    /// adds the increments to that row's totals and hands the new totals to uf_upd_sr_sum_officer.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_stats_act_nact", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual void uf_stats_act_nact(Sybase.PowerBuilder.PBLong a_act_id, Sybase.PowerBuilder.PBString a_service, Sybase.PowerBuilder.PBString a_request, Sybase.PowerBuilder.PBString a_function, Sybase.PowerBuilder.PBString a_count) {
        // assign_date from the assignment row is used unchanged as the sum_date key value, so the
        // summary row chosen depends on exactly what is stored there.
        Sybase.PowerBuilder.PBDateTime ldt_assigned_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        // The ll_*_no variables hold the running totals read from the summary row; the ll_*_cnt
        // variables below hold this one action's contribution, each set to 0 or 1.
        Sybase.PowerBuilder.PBLong ll_action_id = 0L;
        Sybase.PowerBuilder.PBLong ll_request_id = 0L;
        Sybase.PowerBuilder.PBLong ll_call_no = 0L;
        Sybase.PowerBuilder.PBLong ll_refer_no = 0L;
        Sybase.PowerBuilder.PBLong ll_count_no = 0L;
        Sybase.PowerBuilder.PBLong ll_open_no = 0L;
        Sybase.PowerBuilder.PBLong ll_closed_no = 0L;
        Sybase.PowerBuilder.PBLong ll_out_time_no = 0L;
        Sybase.PowerBuilder.PBLong ll_escalated_no = 0L;
        Sybase.PowerBuilder.PBLong ll_call_cnt = 0L;
        Sybase.PowerBuilder.PBLong ll_refer_cnt = 0L;
        Sybase.PowerBuilder.PBLong ll_count_cnt = 0L;
        Sybase.PowerBuilder.PBLong ll_open_no_cnt = 0L;
        Sybase.PowerBuilder.PBLong ll_closed_cnt = 0L;
        Sybase.PowerBuilder.PBLong ll_out_time_cnt = 0L;
        Sybase.PowerBuilder.PBLong ll_escalated_cnt = 0L;
        Sybase.PowerBuilder.PBString ls_service = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_request = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_finalised_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_assigned_act = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_outcome_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_function = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_in_time = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_escalated = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_count = Sybase.PowerBuilder.PBString.DefaultValue;
        ll_action_id = a_act_id;
        ls_service = a_service;
        ls_request = a_request;
        ls_function = a_function;
        // A null function code becomes a single space. A SQL equality against null never matches,
        // so without this the summary select could not find a row for a null function.
        if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_function)) {
            ls_function = new Sybase.PowerBuilder.PBString(" ");
        }
        ls_count = a_count;
        // Select fills this array with output values, and they are read back by position. Its
        // order must match the column list in the statement and the PBDataType array.
        Sybase.PowerBuilder.IPBValue[] returnArray;
        returnArray = new Sybase.PowerBuilder.IPBValue[] {ll_request_id,ls_responsible_code,ldt_assigned_date,ls_assigned_act,ls_finalised_ind
                    ,ls_in_time,ls_escalated,ls_outcome_code};
        // The statement text is split around its bound value, so ll_action_id is placed after
        // "action_id = ". The fetched responsible officer, assign date and reason_assigned become
        // parts of the summary key, and the three indicators drive the counts.
        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select request_id,responsible_code,assign_date,reason_assigned,   finalised_ind,in_time_ind,escalated_ind,outcome_code" + "     from sr_assigned_to" + "    where action_id = ", " "}, new Sybase.PowerBuilder.IPBValue[] {ll_action_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {ll_action_id}, returnArray, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.Long,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.DateTime,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        // Position 0 is request_id and position 7 is outcome_code; neither is used by the later
        // steps of this method.
        ll_request_id = (Sybase.PowerBuilder.PBLong) returnArray[0];
        ls_responsible_code = (Sybase.PowerBuilder.PBString) returnArray[1];
        ldt_assigned_date = (Sybase.PowerBuilder.PBDateTime) returnArray[2];
        ls_assigned_act = (Sybase.PowerBuilder.PBString) returnArray[3];
        ls_finalised_ind = (Sybase.PowerBuilder.PBString) returnArray[4];
        ls_in_time = (Sybase.PowerBuilder.PBString) returnArray[5];
        ls_escalated = (Sybase.PowerBuilder.PBString) returnArray[6];
        ls_outcome_code = (Sybase.PowerBuilder.PBString) returnArray[7];
        // Every processed action adds one call, whatever its indicators say.
        ll_call_cnt = new Sybase.PowerBuilder.PBInt(1);
        // Only an a_count of exactly "Y" counts the action; anything else refers it. Exactly one
        // of the count and refer increments is 1.
        if ((bool)(ls_count == new Sybase.PowerBuilder.PBString("Y"))) {
            ll_count_cnt = new Sybase.PowerBuilder.PBInt(1);
            ll_refer_cnt = new Sybase.PowerBuilder.PBInt(0);
        } else {
            ll_refer_cnt = new Sybase.PowerBuilder.PBInt(1);
            ll_count_cnt = new Sybase.PowerBuilder.PBInt(0);
        }
        // A finalised action adds to the closed total; otherwise it adds to the open total.
        // Exactly one of the two increments is 1.
        if ((bool)(ls_finalised_ind == new Sybase.PowerBuilder.PBString("Y"))) {
            ll_closed_cnt = new Sybase.PowerBuilder.PBInt(1);
            ll_open_no_cnt = new Sybase.PowerBuilder.PBInt(0);
        } else {
            ll_open_no_cnt = new Sybase.PowerBuilder.PBInt(1);
            ll_closed_cnt = new Sybase.PowerBuilder.PBInt(0);
        }
        // The indicator marks an action as in time, while the counter tracks actions out of time,
        // so the test is inverted: "Y" gives 0 and anything else gives 1.
        if ((bool)(ls_in_time == new Sybase.PowerBuilder.PBString("Y"))) {
            ll_out_time_cnt = new Sybase.PowerBuilder.PBInt(0);
        } else {
            ll_out_time_cnt = new Sybase.PowerBuilder.PBInt(1);
        }
        if ((bool)(ls_escalated == new Sybase.PowerBuilder.PBString("Y"))) {
            ll_escalated_cnt = new Sybase.PowerBuilder.PBInt(1);
        } else {
            ll_escalated_cnt = new Sybase.PowerBuilder.PBInt(0);
        }
        // "A" is the officer_type key value written by this method.
        ls_type = "A";
        // The array is reused, now with seven long slots, one for each total column in the summary
        // select.
        returnArray = new Sybase.PowerBuilder.IPBValue[] {ll_call_no,ll_refer_no,ll_count_no,ll_open_no,ll_closed_no,ll_out_time_no
                    ,ll_escalated_no};
        // The seven-part key is officer, type, date, service, request, function and action code.
        // The values array lists them in the same order as the placeholders in the statement text.
        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO" + "     from sr_sum_officer" + "    WHERE (officer_code = ", ")AND" + "    (officer_type = ", ")AND" + "    (sum_date = ", ")AND" + "    (service_code = ", ")AND" + "    (request_code = ", ")AND" + "    (function_code = ", ")AND" + "    (action_code = ", ")"}, new Sybase.PowerBuilder.IPBValue[] {ls_responsible_code,ls_type,ldt_assigned_date,ls_service,ls_request,ls_function
                            ,ls_assigned_act}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {ls_responsible_code,ls_type,ldt_assigned_date,ls_service,ls_request,ls_function,ls_assigned_act
                        }
            , returnArray, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.Long,Sybase.PowerBuilder.PBDataType.Long,Sybase.PowerBuilder.PBDataType.Long,Sybase.PowerBuilder.PBDataType.Long,Sybase.PowerBuilder.PBDataType.Long,Sybase.PowerBuilder.PBDataType.Long,Sybase.PowerBuilder.PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
        ll_call_no = (Sybase.PowerBuilder.PBLong) returnArray[0];
        ll_refer_no = (Sybase.PowerBuilder.PBLong) returnArray[1];
        ll_count_no = (Sybase.PowerBuilder.PBLong) returnArray[2];
        ll_open_no = (Sybase.PowerBuilder.PBLong) returnArray[3];
        ll_closed_no = (Sybase.PowerBuilder.PBLong) returnArray[4];
        ll_out_time_no = (Sybase.PowerBuilder.PBLong) returnArray[5];
        ll_escalated_no = (Sybase.PowerBuilder.PBLong) returnArray[6];
        // A failed select ends the method. No matching row is treated as a missing summary row.
        // The row is inserted and the totals restart from zero, so this action's counts become the
        // first values in it.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0 && c__traveller.GetCurrentApplication().sqlca.SQLCode != 100) {
            return;
        }
        // Only SQLCode 100 reaches this point, because the earlier check returned on every other
        // non-zero code.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) {
            // The insert receives the key values only. It must run before the update below, which
            // writes the totals into the row it creates.
            this.uf_ins_sr_sum_officer(ls_responsible_code, ls_type, ldt_assigned_date, ls_service, ls_request, ls_function
                , ls_assigned_act);
            // The select's output is not relied on when no row was found. Zeroing the totals makes
            // the additions below yield just this action's increments. For example, a counted,
            // finalised, in-time, non-escalated action gives call 1, refer 0, count 1, open 0,
            // closed 1, out time 0 and escalated 0.
            ll_call_no = new Sybase.PowerBuilder.PBInt(0);
            ll_refer_no = new Sybase.PowerBuilder.PBInt(0);
            ll_count_no = new Sybase.PowerBuilder.PBInt(0);
            ll_open_no = new Sybase.PowerBuilder.PBInt(0);
            ll_closed_no = new Sybase.PowerBuilder.PBInt(0);
            ll_out_time_no = new Sybase.PowerBuilder.PBInt(0);
            ll_escalated_no = new Sybase.PowerBuilder.PBInt(0);
        }
        // Each total grows by its increment. For example, an existing row with call 4, refer 2,
        // count 2, open 3 and closed 1, plus an action that is not finalised and has an a_count of
        // "N", becomes call 5, refer 3, count 2, open 4 and closed 1.
        ll_call_no = ll_call_cnt + ll_call_no;
        ll_refer_no = ll_refer_cnt + ll_refer_no;
        ll_count_no = ll_count_cnt + ll_count_no;
        ll_open_no = ll_open_no_cnt + ll_open_no;
        ll_closed_no = ll_closed_cnt + ll_closed_no;
        ll_out_time_no = ll_out_time_cnt + ll_out_time_no;
        ll_escalated_no = ll_escalated_cnt + ll_escalated_no;
        // The key and the seven new absolute totals are passed, not the increments, so the row
        // identified by the key receives the summed values computed above.
        this.uf_upd_sr_sum_officer(ls_responsible_code, ls_type, ldt_assigned_date, ls_service, ls_request, ls_function, ls_assigned_act, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no);
        }
}
