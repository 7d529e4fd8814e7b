/*
 * Writes daily service-request statistics into summary tables. It overwrites the seven counters of
 * an existing sr_sum_locality or sr_sum_officer row, and inserts zero-counter rows into
 * sr_sum_officer, sr_sum_provider, sr_sum_service, sr_sum_centre and sr_sum_structure. Every
 * method first reads the Application/CalculateStats setting and does nothing when it reads N.
 * Otherwise it turns off AutoCommit on the application's shared sqlca, runs one statement built
 * from literal text parts and bound values, commits, turns AutoCommit back on and returns a
 * SQLCode. The methods share no state beyond that transaction object, and each call commits its
 * own work.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
    /// <summary>
    /// Sets the seven counters of the sr_sum_locality row matched by the six key arguments to the
    /// given values; it does not add to them. Rows that do not exist are not created here. Returns
    /// the update's SQLCode, the commit's code when the update returned 0, or the initial default
    /// when statistics are switched off.
    /// </summary>
    [PBFunction("uf_upd_sr_sum_locality", PBModifier.None, PBFunctionType.Function)]
#pragma warning disable 979
    public virtual PBLong uf_upd_sr_sum_locality(PBString a_type, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function, PBString a_pcode, PBLong a_call, PBLong a_refer, PBLong a_count, PBLong a_open, PBLong a_closed, PBLong a_outtime, PBLong a_escalate)
#pragma warning restore 979
    {
          PBLong li_rc = PBLong.DefaultValue;           
          PBString ls_ini = PBString.DefaultValue; 
        // Y is passed as the default value. Because the result is upper-cased, both n and N skip
        // the write, and any other text lets it run.
        ls_ini = ((c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"Application"), new PBString(@"CalculateStats"), new PBString(@"Y"))));
        if ((PBSystemFunctions.Upper(ls_ini) != new PBString(@"N")))
          {
        // AutoCommit is switched off so the statement only becomes permanent through the explicit
        // Commit below. This changes the application-wide transaction object, so any other code
        // using sqlca sees the change until it is restored.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        var lp_rtthis = ((PBSession.CurrentSession.rtthis));
        // The statement text is split at each bound value, and lv_sql_values fills the gaps in order: the
        // seven counters first, then the key. a_type therefore lands in locality_code.
        var ls_sql_parts = new[] {@"update sr_sum_locality    SET call_no = ",@",   refer_no = ",@",   count_no = ",@",   open_no = ",@",   closed_no = ",@",   out_time_no = ",@",   escalated_no = ","    WHERE (locality_code = ",@")AND    (sum_date = ",@")AND    (service_code = ",@")AND    (request_code = ",@")AND    (function_code = ",@")AND    (postcode = ",@")"};
        var lv_sql_values = new IPBValue[]{a_call,a_refer,a_count,a_open,a_closed,a_outtime,a_escalate,a_type,a_datetime,a_service,a_request,a_function,a_pcode};
        // DBStatement pairs the text parts with the values: 14 parts surround 13 values, always
        // one part more than values. Adding a column therefore means adding both a part and a
        // value at matching positions.
        var lst_update = new DBStatement(ls_sql_parts, lv_sql_values);
        // The bound values must list the same arguments in the same order as lv_sql_values, or counters and
        // keys shift into the wrong columns.
        var lv_bound = new IPBValue[]{a_call,a_refer,a_count,a_open,a_closed,a_outtime,a_escalate,a_type,a_datetime,a_service,a_request,a_function,a_pcode};
        // Runs against the shared sqlca, and its outcome is read back from sqlca.SQLCode on the
        // next line.
        PBSQL.Update(lp_rtthis, lst_update, lv_bound, c__traveller.GetCurrentApplication().sqlca);
        // SQLCode is captured straight after the update because the Commit below overwrites it.
        li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        // The commit's code replaces the result only when the update returned 0, so the caller
        // sees the first failure. An update code of -1 is returned as -1 even if the commit then
        // reports 0, while an update code of 0 followed by a failing commit returns the commit's
        // code.
        if ((li_rc == new PBLong(0))) li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // AutoCommit is set to true here regardless of the value it held when the method was
        // entered.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        // When CalculateStats is N, li_rc still holds its PBLong.DefaultValue initialisation and
        // no database call has been made.
        return li_rc;
    }

    /// <summary>
    /// Follows the same flow as the locality update, against sr_sum_officer. The seven counters are
    /// overwritten on the row keyed by officer_code, officer_type, sum_date, service_code,
    /// request_code, function_code and action_code.
    /// </summary>
    [PBFunction("uf_upd_sr_sum_officer", PBModifier.None, PBFunctionType.Function)]
#pragma warning disable 979
    public virtual PBLong uf_upd_sr_sum_officer(PBString a_resp, PBString a_type, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function, PBString a_action, PBLong a_call, PBLong a_refer, PBLong a_count, PBLong a_open, PBLong a_closed, PBLong a_outtime, PBLong a_escalate)
#pragma warning restore 979
    {
          PBLong li_rc = PBLong.DefaultValue;           
          PBString ls_ini = PBString.DefaultValue; 
        ls_ini = ((c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"Application"), new PBString(@"CalculateStats"), new PBString(@"Y"))));
        if ((PBSystemFunctions.Upper(ls_ini) != new PBString(@"N")))
          {
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        var lp_rtthis = ((PBSession.CurrentSession.rtthis));
        var ls_sql_parts = new[] {@"update sr_sum_officer    SET call_no = ",@",   refer_no = ",@",   count_no = ",@",   open_no = ",@",   closed_no = ",@",   out_time_no = ",@",   escalated_no = ","    WHERE (officer_code = ",@")AND    (officer_type = ",@")AND    (sum_date = ",@")AND    (service_code = ",@")AND    (request_code = ",@")AND    (function_code = ",@")AND    (action_code = ",@")"};
        // a_resp fills officer_code and a_type fills officer_type. The counters come first because
        // the SET clause precedes the WHERE clause in the parts.
        var lv_sql_values = new IPBValue[]{a_call,a_refer,a_count,a_open,a_closed,a_outtime,a_escalate,a_resp,a_type,a_datetime,a_service,a_request,a_function,a_action};
        var lst_update = new DBStatement(ls_sql_parts, lv_sql_values);
        // Must list the same arguments in the same order as lv_sql_values, just as in the locality
        // update.
        var lv_bound = new IPBValue[]{a_call,a_refer,a_count,a_open,a_closed,a_outtime,a_escalate,a_resp,a_type,a_datetime,a_service,a_request,a_function,a_action};
        PBSQL.Update(lp_rtthis, lst_update, lv_bound, c__traveller.GetCurrentApplication().sqlca);
        li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        if ((li_rc == new PBLong(0))) li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        return li_rc;
    }

    /// <summary>
    /// Inserts the sr_sum_officer row that uf_upd_sr_sum_officer matches, using the same seven key
    /// columns and setting every counter to the literal 0, so the counters need no bound values. If
    /// a row with that key already exists, the result depends on the table's constraints and comes
    /// back as the insert's SQLCode.
    /// </summary>
    [PBFunction("uf_ins_sr_sum_officer", PBModifier.None, PBFunctionType.Function)]
#pragma warning disable 979
    public virtual PBLong uf_ins_sr_sum_officer(PBString a_resp, PBString a_type, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function, PBString a_action)
#pragma warning restore 979
    {
          PBLong li_rc = PBLong.DefaultValue;           
          PBString ls_ini = PBString.DefaultValue; 
        ls_ini = ((c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"Application"), new PBString(@"CalculateStats"), new PBString(@"Y"))));
        if ((PBSystemFunctions.Upper(ls_ini) != new PBString(@"N")))
          {
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        var lp_rtthis = ((PBSession.CurrentSession.rtthis));
        // Eight parts surround the seven key values, and the counter zeros are written into the
        // last part.
        var ls_sql_parts = new[] {@"insert INTO sr_sum_officer    (officer_code,   officer_type,   sum_date,   service_code,   request_code,   function_code,   action_code,   call_no,   refer_no,   count_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (",@",   ",@",   ",@",   ",@",   ",@",   ",@",   ",@",   0,   0,   0,   0,   0,   0,   0)"};
        var lv_sql_values = new IPBValue[]{a_resp,a_type,a_datetime,a_service,a_request,a_function,a_action};
        var lst_update = new DBStatement(ls_sql_parts, lv_sql_values);
        var lv_bound = new IPBValue[]{a_resp,a_type,a_datetime,a_service,a_request,a_function,a_action};
        // Insert runs on the shared sqlca, inside the transaction left open by turning AutoCommit
        // off above.
        PBSQL.Insert(lp_rtthis, lst_update, lv_bound, c__traveller.GetCurrentApplication().sqlca);
        li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        if ((li_rc == new PBLong(0))) li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        return li_rc;
    }

    /// <summary>
    /// Inserts a zero-counter sr_sum_provider row with a_prov as provider_no plus the service,
    /// request and function codes and the date. It uses the same setting check, commit and return
    /// rules as the update methods.
    /// </summary>
    [PBFunction("uf_ins_sr_sum_provider", PBModifier.None, PBFunctionType.Function)]
#pragma warning disable 979
    public virtual PBLong uf_ins_sr_sum_provider(PBString a_prov, PBString a_service, PBString a_request, PBString a_function, PBDateTime a_datetime)
#pragma warning restore 979
    {
          PBLong li_rc = PBLong.DefaultValue;           
          PBString ls_ini = PBString.DefaultValue; 
        ls_ini = ((c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"Application"), new PBString(@"CalculateStats"), new PBString(@"Y"))));
        if ((PBSystemFunctions.Upper(ls_ini) != new PBString(@"N")))
          {
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        var lp_rtthis = ((PBSession.CurrentSession.rtthis));
        // sum_date is the last key column here, so a_datetime is bound last. In the centre and
        // structure inserts, by contrast, the date comes right after the owning code.
        var ls_sql_parts = new[] {@"insert INTO sr_sum_provider    (provider_no,   service_code,   request_code,   function_code,   sum_date,   call_no,   refer_no,   count_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (",@",   ",@",   ",@",   ",@",   ",@",   0,   0,   0,   0,   0,   0,   0)"};
        var lv_sql_values = new IPBValue[]{a_prov,a_service,a_request,a_function,a_datetime};
        var lst_update = new DBStatement(ls_sql_parts, lv_sql_values);
        var lv_bound = new IPBValue[]{a_prov,a_service,a_request,a_function,a_datetime};
        PBSQL.Insert(lp_rtthis, lst_update, lv_bound, c__traveller.GetCurrentApplication().sqlca);
        li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        if ((li_rc == new PBLong(0))) li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        return li_rc;
    }

    /// <summary>
    /// Inserts a zero-counter sr_sum_service row keyed only by the service, request and function
    /// codes and the date, with four values placed between five text parts.
    /// </summary>
    [PBFunction("uf_ins_sr_sum_service", PBModifier.None, PBFunctionType.Function)]
#pragma warning disable 979
    public virtual PBLong uf_ins_sr_sum_service(PBString a_service, PBString a_request, PBString a_function, PBDateTime a_datetime)
#pragma warning restore 979
    {
          PBLong li_rc = PBLong.DefaultValue;           
          PBString ls_ini = PBString.DefaultValue; 
        ls_ini = ((c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"Application"), new PBString(@"CalculateStats"), new PBString(@"Y"))));
        if ((PBSystemFunctions.Upper(ls_ini) != new PBString(@"N")))
          {
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        var lp_rtthis = ((PBSession.CurrentSession.rtthis));
        var ls_sql_parts = new[] {@"insert INTO sr_sum_service    (service_code,   request_code,   function_code,   sum_date,   call_no,   refer_no,   count_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (",@",   ",@",   ",@",   ",@",   0,   0,   0,   0,   0,   0,   0)"};
        var lv_sql_values = new IPBValue[]{a_service,a_request,a_function,a_datetime};
        var lst_update = new DBStatement(ls_sql_parts, lv_sql_values);
        var lv_bound = new IPBValue[]{a_service,a_request,a_function,a_datetime};
        PBSQL.Insert(lp_rtthis, lst_update, lv_bound, c__traveller.GetCurrentApplication().sqlca);
        li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Commit runs whether or not the insert succeeded, ending the transaction before
        // AutoCommit is turned back on.
        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        if ((li_rc == new PBLong(0))) li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        return li_rc;
    }

    /// <summary>
    /// Inserts a zero-counter sr_sum_centre row for a_centre, with the date bound second to match
    /// the column list.
    /// </summary>
    [PBFunction("uf_ins_sr_sum_centre", PBModifier.None, PBFunctionType.Function)]
#pragma warning disable 979
    public virtual PBLong uf_ins_sr_sum_centre(PBString a_centre, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function)
#pragma warning restore 979
    {
          PBLong li_rc = PBLong.DefaultValue;           
          PBString ls_ini = PBString.DefaultValue; 
        ls_ini = ((c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"Application"), new PBString(@"CalculateStats"), new PBString(@"Y"))));
        if ((PBSystemFunctions.Upper(ls_ini) != new PBString(@"N")))
          {
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        var lp_rtthis = ((PBSession.CurrentSession.rtthis));
        // This column list names count_no before refer_no, unlike the other tables. That has no
        // effect here because every counter is inserted as 0, but any change that binds real
        // counter values must follow this order.
        var ls_sql_parts = new[] {@"insert INTO sr_sum_centre    (centre_code,   sum_date,   service_code,   request_code,   function_code,   call_no,   count_no,   refer_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (",@",   ",@",   ",@",   ",@",   ",@",   0,   0,   0,   0,   0,   0,   0)"};
        var lv_sql_values = new IPBValue[]{a_centre,a_datetime,a_service,a_request,a_function};
        var lst_update = new DBStatement(ls_sql_parts, lv_sql_values);
        var lv_bound = new IPBValue[]{a_centre,a_datetime,a_service,a_request,a_function};
        PBSQL.Insert(lp_rtthis, lst_update, lv_bound, c__traveller.GetCurrentApplication().sqlca);
        li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        if ((li_rc == new PBLong(0))) li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        return li_rc;
    }

    /// <summary>
    /// Inserts a zero-counter sr_sum_structure row with a_div as div_code and a_dept as dep_code,
    /// followed by the date and the three request codes.
    /// </summary>
    [PBFunction("uf_ins_sr_sum_structure", PBModifier.None, PBFunctionType.Function)]
#pragma warning disable 979
    public virtual PBLong uf_ins_sr_sum_structure(PBString a_div, PBString a_dept, PBDateTime a_datetime, PBString a_service, PBString a_request, PBString a_function)
#pragma warning restore 979
    {
          PBLong li_rc = PBLong.DefaultValue;           
          PBString ls_ini = PBString.DefaultValue; 
        ls_ini = ((c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"Application"), new PBString(@"CalculateStats"), new PBString(@"Y"))));
        if ((PBSystemFunctions.Upper(ls_ini) != new PBString(@"N")))
          {
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        var lp_rtthis = ((PBSession.CurrentSession.rtthis));
        var ls_sql_parts = new[] {@"insert INTO sr_sum_structure    (div_code,   dep_code,   sum_date,   service_code,   request_code,   function_code,   call_no,   refer_no,   count_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (",@",   ",@",   ",@",   ",@",   ",@",   ",@",   0,   0,   0,   0,   0,   0,   0)"};
        // Six values fill the gaps between seven parts, in the same order as the column list: div,
        // dept, date, service, request, function.
        var lv_sql_values = new IPBValue[]{a_div,a_dept,a_datetime,a_service,a_request,a_function};
        var lst_update = new DBStatement(ls_sql_parts, lv_sql_values);
        var lv_bound = new IPBValue[]{a_div,a_dept,a_datetime,a_service,a_request,a_function};
        PBSQL.Insert(lp_rtthis, lst_update, lv_bound, c__traveller.GetCurrentApplication().sqlca);
        li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        if ((li_rc == new PBLong(0))) li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        return li_rc;
    }
}
