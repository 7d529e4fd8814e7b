/*
 * Decides whether an out date and time fall after a due date and time by comparing the dates first
 * and comparing the times only when both fall on the same day. A null due or out time is replaced
 * with the time taken from Today() before comparing.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
    #region Methods
    /// <summary>
    /// Class: c__u_rs_nvo_act_process<para/>
    /// Function name: uf_chk_if_over<para/>
    /// Return type: boolean<para/>
    /// Modifier: public <para/>
    /// Access specifier: virtual
    /// <example>
    /// <code>
    /// u_rs_nvo_act_process lc_obj;
    /// lc_obj = CREATE u_rs_nvo_act_process
    /// lb_failed = lc_obj.uf_chk_if_over(ldt_due_date, ldt_due_time, ldt_out_date, ldt_out_time)
    /// </code>
    /// </example>
    /// </summary>
    [PBFunctionAttribute("uf_chk_if_over", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBBoolean uf_chk_if_over(PBDateTime a_due_date, PBDateTime a_due_time, PBDateTime a_out_date, PBDateTime a_out_time)
    {
        PBString ls_cur_date = PBString.DefaultValue; PBDate ld_due_date = PBDate.DefaultValue; PBDate ld_cur_date = PBDate.DefaultValue;
        PBDate ld_out_date = PBDate.DefaultValue; PBDateTime ldt_temp = PBDateTime.DefaultValue; PBTime lt_due_time = PBTime.DefaultValue;
        PBTime lt_out_time = PBTime.DefaultValue; PBBoolean lb_failed = PBBoolean.DefaultValue; PBBoolean lb_timeover = PBBoolean.DefaultValue;

        ls_cur_date = PBSystemFunctions.String(PBSystemFunctions.Today(), "dd/mm/yyyy");
        ld_cur_date = PBSystemFunctions.Date(ls_cur_date);
        ldt_temp = a_due_date;
        ld_due_date = PBSystemFunctions.Date(ldt_temp);
        ldt_temp = a_due_time;
        lt_due_time = PBSystemFunctions.Time(ldt_temp);
        // Filling in a null due time here means the same-day comparison below always has two
        // values to compare.
        if (PBSystemFunctions.IsNull(lt_due_time))
        {
            lt_due_time = PBSystemFunctions.Time(PBSystemFunctions.Today());
        }
        ldt_temp = a_out_date;
        ld_out_date = PBSystemFunctions.Date(ldt_temp);
        ldt_temp = a_out_time;
        lt_out_time = PBSystemFunctions.Time(ldt_temp);
        if (PBSystemFunctions.IsNull(lt_out_time))
        {
            lt_out_time = PBSystemFunctions.Time(PBSystemFunctions.Today());
        }
        // A later out date counts as over whatever the times are; for example, out two days after
        // due gives true.
        if (ld_out_date > ld_due_date)
        {
            lb_timeover = new PBBoolean(true);
        }
        else
        {
            if (ld_out_date == ld_due_date)
            {
                // The check is strictly greater, so on the same day with due 17:00, out 17:00
                // gives false and out 17:01 gives true.
                if (lt_out_time > lt_due_time)
                {
                    lb_timeover = new PBBoolean(true);
                }
                else
                {
                    lb_timeover = new PBBoolean(false);
                }
            }
            else
            {
                // An out date before the due date is never over, whatever the times are.
                lb_timeover = new PBBoolean(false);
            }
        }
        // The caller receives the over result as its failed flag, so true means the out moment
        // came after the due moment.
        lb_failed = lb_timeover;
        return lb_failed;
    }
    #endregion
}
