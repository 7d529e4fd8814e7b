/*
 * Closes or updates one request row in sr_requests. uf_close_request takes the request's final
 * figures from uf_req_final, then either marks the row finalised and closed with the current date
 * and time, or re-reads the row's existing finalised flag and status fields so they are written
 * back unchanged. In both cases everything goes to uf_upd_sr_requests_8, with uf_stats_req_rem
 * called before that write and uf_stats_req_new after it.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("u_rs_nvo_req_process", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
    [PBFunction("uf_close_request", PBModifier.None, PBFunctionType.Function)]
    public virtual void uf_close_request(PBLong a_req_id, PBBoolean a_close, PBBoolean a_change)
    {
        /*** local variables (explicit) ***/
        PBLong req_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        PBInt taken_hrs = Sybase.PowerBuilder.PBInt.DefaultValue;
        PBInt over_hrs = Sybase.PowerBuilder.PBInt.DefaultValue;
        PBInt under_hrs = Sybase.PowerBuilder.PBInt.DefaultValue;
        PBString s_final = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString s_in_time = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString s_fin_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString status_code = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString s_in_tolerance = Sybase.PowerBuilder.PBString.DefaultValue;
        PBString s_escalate = Sybase.PowerBuilder.PBString.DefaultValue;
        PBDateTime s_fin_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        PBDateTime s_fin_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        PBDateTime status_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        PBDateTime status_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        PBBoolean close = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        PBBoolean lb_change = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        c__st_rs_req_final lst_final = (c__st_rs_req_final)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_final));

        req_id = a_req_id; // Set a_req_id
        close = a_close; // Set a_close
        lb_change = a_change; // Set a_change
        // The structure from uf_req_final is cloned, and its fields supply the final, in-time,
        // escalate, hours and final date/time values later passed to the update.
        lst_final = PBSystemFunctions.PBClone(uf_req_final(req_id));
        s_final = lst_final.s_final;
        s_in_time = lst_final.s_in_time;
        s_escalate = lst_final.s_escalate;
        taken_hrs = (Sybase.PowerBuilder.PBInt)(lst_final.s_taken_hrs);
        over_hrs = (Sybase.PowerBuilder.PBInt)(lst_final.s_over_hrs);
        under_hrs = (Sybase.PowerBuilder.PBInt)(lst_final.s_under_hrs);
        s_fin_date = lst_final.s_fin_date;
        s_fin_time = lst_final.s_fin_time;
        // Runs before any row change, while sr_requests still holds the old status;
        // uf_stats_req_new at the end runs after the update, so the two calls surround the write.
        uf_stats_req_rem(req_id);
        // a_change alone decides the in-tolerance flag: true gives "Y" and false gives "N",
        // whether or not the request is being closed.
        if (lb_change == true)
        {
            s_in_tolerance = "Y";
        }
        else
        {
            s_in_tolerance = "N";
        }
        if (close == true)
        {
            s_fin_ind = "Y";
            status_code = "CLOSED";
            // status_date is today's date with no time part, while status_time joins today's date
            // with the current clock time.
            status_date = PBSystemFunctions.DateTime(PBSystemFunctions.Today());
            status_time = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
        }
        else
        {
            // When not closing, the finalised flag, status code and status date and time are read
            // back from the row for this request, so the update below rewrites them with their
            // current values.
            IPBValue[] select_into = new IPBValue[] { s_fin_ind, status_code, status_date, status_time };
            DBStatement select_stmt = new DBStatement(
                new DBStatement(new string[] { "select finalised_ind,status_code,status_date,status_time     from sr_requests    where request_id = ", " " }, new IPBValue[] { req_id }),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, select_stmt, new IPBValue[] { req_id }, select_into, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime }, c__traveller.GetCurrentApplication().sqlca);
            s_fin_ind = (PBString)select_into[0];
            status_code = (PBString)select_into[1];
            status_date = (PBDateTime)select_into[2];
            status_time = (PBDateTime)select_into[3];
        }
        // Every column value is passed in this one call, whichever branch ran above.
        uf_upd_sr_requests_8(req_id, status_code, s_fin_ind, s_in_tolerance, status_date, status_time, s_escalate, s_in_time, taken_hrs, over_hrs, under_hrs);
        uf_stats_req_new(req_id);
    }
}
