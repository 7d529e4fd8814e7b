/*
 * Adds one service request into the per-officer daily summary table. It reads the request's row
 * from sr_requests by id and turns its finalised, in-time, escalated and count-only flags into 0/1
 * increments. It then looks up the sr_sum_officer row for the responsible officer, officer type
 * "R", request date, service, request code, function and action "RESPONSE". If that row is
 * missing, uf_ins_sr_sum_officer creates it and the old counts are taken as zero.
 * uf_upd_sr_sum_officer then writes old plus new as the stored totals. Both selects run on the
 * current application's sqlca transaction.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
    /// <summary>
    /// Takes the request id and returns nothing. It makes no change if the summary lookup reports a
    /// database error, that is, any SQLCode other than 0 or 100.
    /// </summary>
    [PBFunction("uf_stats_req_nres", PBModifier.Public, PBFunctionType.Function)]
    public virtual void uf_stats_req_nres(PBLong a_req_id)
    {
        var li_rtn = PBLong.DefaultValue;
        var ll_request_id = PBLong.DefaultValue;
        var ll_name_id = PBLong.DefaultValue;
        var ll_address_id = PBLong.DefaultValue;
        var ll_location_id = PBLong.DefaultValue;
        var ll_call_no = PBLong.DefaultValue;
        var ll_refer_no = PBLong.DefaultValue;
        var ll_count_no = PBLong.DefaultValue;
        var ll_open_no = PBLong.DefaultValue;
        var ll_closed_no = PBLong.DefaultValue;
        var ll_out_time_no = PBLong.DefaultValue;
        var ll_escalated_no = PBLong.DefaultValue;
        var ll_o_call_no = PBLong.DefaultValue;
        var ll_o_refer_no = PBLong.DefaultValue;
        var ll_o_count_no = PBLong.DefaultValue;
        var ll_o_open_no = PBLong.DefaultValue;
        var ll_o_closed_no = PBLong.DefaultValue;
        var ll_o_out_time_no = PBLong.DefaultValue;
        var ll_o_escalated_no = PBLong.DefaultValue;
        var ll_n_call_no = PBLong.DefaultValue;
        var ll_n_refer_no = PBLong.DefaultValue;
        var ll_n_count_no = PBLong.DefaultValue;
        var ll_n_open_no = PBLong.DefaultValue;
        var ll_n_closed_no = PBLong.DefaultValue;
        var ll_n_out_time_no = PBLong.DefaultValue;
        var ll_n_escalated_no = PBLong.DefaultValue;
        var ls_provider_no = PBString.DefaultValue;
        var ls_service = PBString.DefaultValue;
        var ls_request_code = PBString.DefaultValue;
        var ls_officer_code = PBString.DefaultValue;
        var ls_action_code = PBString.DefaultValue;
        var ls_received_code = PBString.DefaultValue;
        var ls_received_by = PBString.DefaultValue;
        var ls_finalised_ind = PBString.DefaultValue;
        var ls_function = PBString.DefaultValue;
        var ls_officer_type = PBString.DefaultValue;
        var ls_centre = PBString.DefaultValue;
        var ls_count_only_ind = PBString.DefaultValue;
        var ls_in_time_ind = PBString.DefaultValue;
        var ls_escalated_ind = PBString.DefaultValue;
        var ls_division = PBString.DefaultValue;
        var ls_department = PBString.DefaultValue;
        var ls_success_ind = PBString.DefaultValue;
        var ls_ins_upd = PBString.DefaultValue;
        var ld_request_date = PBDateTime.DefaultValue;
        ll_request_id = a_req_id;
        ls_success_ind = new PBString("Y");
        ls_ins_upd = new PBString("N");
        // The slot order here must match the column order of the select and its PBDataType list,
        // because the select writes each column into the slot at the same index. The casts below
        // read the values back by that index.
        IPBValue[] lv_request = new IPBValue[] { ld_request_date, ls_service, ls_request_code, ls_provider_no, ll_address_id, ll_name_id, ls_officer_code, ls_received_code, ls_received_by, ls_finalised_ind, ls_function, ls_centre, ll_location_id, ls_count_only_ind, ls_in_time_ind, ls_escalated_ind, ls_division, ls_department };
        // The request id is bound as the only parameter of the where clause, so at most the one
        // row with that request_id is read into lv_request.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select request_date,service_code,request_code,provider_no,address_id,   name_id,responsible_code,received_code,received_by,finalised_ind,   function_code,centre_code,location_id,count_only,in_time_ind,   escalated_ind,div_code,dep_code     from sr_requests    where request_id = ", " " }, new IPBValue[] { ll_request_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ll_request_id }, lv_request, new PBDataType[] { PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        ld_request_date = (PBDateTime)lv_request[0];
        ls_service = (PBString)lv_request[1];
        ls_request_code = (PBString)lv_request[2];
        ls_provider_no = (PBString)lv_request[3];
        ll_address_id = (PBLong)lv_request[4];
        ll_name_id = (PBLong)lv_request[5];
        ls_officer_code = (PBString)lv_request[6];
        ls_received_code = (PBString)lv_request[7];
        ls_received_by = (PBString)lv_request[8];
        ls_finalised_ind = (PBString)lv_request[9];
        ls_function = (PBString)lv_request[10];
        ls_centre = (PBString)lv_request[11];
        ll_location_id = (PBLong)lv_request[12];
        ls_count_only_ind = (PBString)lv_request[13];
        ls_in_time_ind = (PBString)lv_request[14];
        ls_escalated_ind = (PBString)lv_request[15];
        ls_division = (PBString)lv_request[16];
        ls_department = (PBString)lv_request[17];
        // function_code is part of the summary key. In SQL, equality against NULL is never true,
        // so a null function would never match an existing summary row. A single space gives the
        // key a value that can be stored and matched again.
        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_function))
        {
            ls_function = new PBString(" ");
        }
        // Every request adds exactly one call. Open and closed are exclusive: finalised "Y" gives
        // closed 1 and open 0, and any other value gives open 1 and closed 0.
        ll_n_call_no = new PBLong(1);
        if ((bool)(ls_finalised_ind == new PBString("Y")))
        {
            ll_n_closed_no = new PBLong(1);
            ll_n_open_no = new PBLong(0);
        }
        else
        {
            ll_n_open_no = new PBLong(1);
            ll_n_closed_no = new PBLong(0);
        }
        // A request flagged in time adds nothing to the out-of-time count. Any other value counts
        // it as out of time.
        if ((bool)(ls_in_time_ind == new PBString("Y")))
        {
            ll_n_out_time_no = new PBLong(0);
        }
        else
        {
            ll_n_out_time_no = new PBLong(1);
        }
        if ((bool)(ls_escalated_ind == new PBString("Y")))
        {
            ll_n_escalated_no = new PBLong(1);
        }
        else
        {
            ll_n_escalated_no = new PBLong(0);
        }
        // Count-only and referral are exclusive, so exactly one of the two is 1. For example, a
        // request with finalised "Y", in_time "N", escalated "N" and count_only "N" gives call 1,
        // closed 1, open 0, out_time 1, escalated 0, count 0 and refer 1.
        if ((bool)(ls_count_only_ind == new PBString("Y")))
        {
            ll_n_count_no = new PBLong(1);
            ll_n_refer_no = new PBLong(0);
        }
        else
        {
            ll_n_count_no = new PBLong(0);
            ll_n_refer_no = new PBLong(1);
        }
        // These two constants, with responsible_code as the officer code, select the responsible
        // officer's response tally among the summary rows.
        ls_officer_type = new PBString("R");
        ls_action_code = new PBString("RESPONSE");
        // The slot order must match the seven summary columns, as with lv_request above. All seven
        // slots start at PBLong's default before the select fills them.
        IPBValue[] lv_summary = new IPBValue[] { ll_o_call_no, ll_o_refer_no, ll_o_count_no, ll_o_open_no, ll_o_closed_no, ll_o_out_time_no, ll_o_escalated_no };
        // The where clause uses the same seven key values, in the same order, that are passed to
        // the insert and update below. That keeps all three statements pointing at the same
        // summary row.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_officer    WHERE (officer_code = ", ")AND    (officer_type = ", ")AND    (sum_date = ", ")AND    (service_code = ", ")AND    (request_code = ", ")AND    (function_code = ", ")AND    (action_code = ", ")" }, new IPBValue[] { ls_officer_code, ls_officer_type, ld_request_date, ls_service, ls_request_code, ls_function, ls_action_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ls_officer_code, ls_officer_type, ld_request_date, ls_service, ls_request_code, ls_function, ls_action_code }, lv_summary, new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
        ll_o_call_no = (PBLong)lv_summary[0];
        ll_o_refer_no = (PBLong)lv_summary[1];
        ll_o_count_no = (PBLong)lv_summary[2];
        ll_o_open_no = (PBLong)lv_summary[3];
        ll_o_closed_no = (PBLong)lv_summary[4];
        ll_o_out_time_no = (PBLong)lv_summary[5];
        ll_o_escalated_no = (PBLong)lv_summary[6];
        // SQLCode is read straight after the summary select. 0 means the row was found, 100 means
        // no row matched, and any other value is treated as a failure.
        li_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(li_rtn != new PBLong(0)) && (bool)(li_rtn != new PBLong(100)))
        {
            // On failure the method stops before inserting or updating, so the request is not
            // counted.
            return;
        }
        if ((bool)(li_rtn != new PBLong(0)))
        {
            // Only "row not found" lands here, so the insert runs and counting starts from zero.
            // The insert must come before the
            // update below, because the update only changes an existing row.
            uf_ins_sr_sum_officer(ls_officer_code, ls_officer_type, ld_request_date, ls_service, ls_request_code, ls_function, ls_action_code);
            // Zeroing the old counts replaces whatever the failed select left in these variables.
            // The totals below then equal just this request's increments.
            ll_o_call_no = new PBLong(0);
            ll_o_refer_no = new PBLong(0);
            ll_o_count_no = new PBLong(0);
            ll_o_open_no = new PBLong(0);
            ll_o_closed_no = new PBLong(0);
            ll_o_out_time_no = new PBLong(0);
            ll_o_escalated_no = new PBLong(0);
        }
        // Each total is the stored count plus this request's increment. For example, a stored call
        // 4 and open 2 plus a new unfinalised request gives call 5 and open 3.
        ll_call_no = ll_o_call_no + ll_n_call_no;
        ll_refer_no = ll_o_refer_no + ll_n_refer_no;
        ll_count_no = ll_o_count_no + ll_n_count_no;
        ll_open_no = ll_o_open_no + ll_n_open_no;
        ll_closed_no = ll_o_closed_no + ll_n_closed_no;
        ll_out_time_no = ll_o_out_time_no + ll_n_out_time_no;
        ll_escalated_no = ll_o_escalated_no + ll_n_escalated_no;
        // The update receives absolute totals rather than increments, so it must run after the
        // read above. Each call adds this request once more, so calling it twice for the same
        // request counts it twice.
        uf_upd_sr_sum_officer(ls_officer_code, ls_officer_type, ld_request_date, ls_service, ls_request_code, ls_function, ls_action_code, ll_call_no, ll_refer_no, ll_count_no, ll_open_no, ll_closed_no, ll_out_time_no, ll_escalated_no);
    }
}
