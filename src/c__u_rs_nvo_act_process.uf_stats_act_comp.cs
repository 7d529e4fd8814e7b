/*
 * Keeps service-request statistics and queues timer work through the application's shared sqlca
 * transaction. uf_stats_act_comp looks up an action's assignment row, then finds the matching
 * action and officer summary rows and passes their totals, with one count moved from open to
 * closed, to uf_upd_sr_sum_action and uf_upd_sr_sum_officer. The two insert methods turn
 * AutoCommit off, run one insert and commit it, then set AutoCommit back to true. Both return the
 * insert's SQLCode if the insert failed, and otherwise the commit's. uf_ins_sr_sum_officer only
 * writes when the CalculateStats setting is not "N", and it creates an officer summary row with
 * every counter at zero.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_act_process:PBNonVisualObject
{
	/// <summary>
	/// Moves one item from open to closed in the daily action and officer summaries for the
	/// assignment stored against a_act_id. The assignment row gives the officer code, the date and
	/// the action code that make up both summary keys. A summary row is changed only if it already
	/// exists, and nothing is returned, so callers can't tell whether either update ran.
	/// </summary>
	[PBFunction("uf_stats_act_comp",PBModifier.Public,PBFunctionType.Function)]
	public virtual void uf_stats_act_comp(PBLong a_act_id,PBString a_service,PBString a_request,PBString a_function,PBString a_count)
	{
		PBLong sqlrow=PBLong.DefaultValue;
		PBLong l_request_id=PBLong.DefaultValue;
		PBLong ai_act_id=PBLong.DefaultValue;
		PBLong l_open_total=PBLong.DefaultValue;
		PBLong l_closed_total=PBLong.DefaultValue;
		PBLong l_call=PBLong.DefaultValue;
		PBLong l_refer=PBLong.DefaultValue;
		PBLong l_count=PBLong.DefaultValue;
		PBLong l_open=PBLong.DefaultValue;
		PBLong l_closed=PBLong.DefaultValue;
		PBLong l_out_time=PBLong.DefaultValue;
		PBLong l_escalated=PBLong.DefaultValue;
		PBLong call_no=PBLong.DefaultValue;
		PBLong count_no=PBLong.DefaultValue;
		PBLong refer_no=PBLong.DefaultValue;
		PBLong closed_no=PBLong.DefaultValue;
		PBLong open_no=PBLong.DefaultValue;
		PBLong out_time_no=PBLong.DefaultValue;
		PBLong escalated_no=PBLong.DefaultValue;
		PBString ls_service=PBString.DefaultValue;
		PBString ls_request=PBString.DefaultValue;
		PBString ls_responsible_code=PBString.DefaultValue;
		PBString ls_reason=PBString.DefaultValue;
		PBString lu_finalised_ind=PBString.DefaultValue;
		PBString ls_function=PBString.DefaultValue;
		PBString lu_name=PBString.DefaultValue;
		PBString ls_count=PBString.DefaultValue;
		PBString ls_outcome=PBString.DefaultValue;
		PBString lu_in_time_ind=PBString.DefaultValue;
		PBString lu_escalated_ind=PBString.DefaultValue;
		PBDateTime ld_start=PBDateTime.DefaultValue;



		ai_act_id = a_act_id;
		ls_service = a_service;
		ls_request = a_request;
		ls_function = a_function;
		// A null function becomes a single space, so the later WHERE clauses compare function_code
		// with a space rather than with null.
		if ((bool)(PBSystemFunctions.IsNull(ls_function))) {
			ls_function = new PBString(" ");
		}
		ls_count = a_count;


        // The order of the slots must match the column list and the PBDataType array in the Select
        // call. Select fills this array, not the locals, which is why the values are copied back
        // after it.
        IPBValue[] assigned_values=new IPBValue[8];
        assigned_values[0]=l_request_id;
        assigned_values[1]=ls_responsible_code;
        assigned_values[2]=ld_start;
        assigned_values[3]=ls_reason;
        assigned_values[4]=ls_outcome;
        assigned_values[5]=lu_finalised_ind;
        assigned_values[6]=lu_in_time_ind;
        assigned_values[7]=lu_escalated_ind;
        Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, (new DBStatement(new DBStatement(new string[] {@"select request_id,responsible_code,assign_date,reason_assigned,   outcome_code,finalised_ind,in_time_ind,escalated_ind     from sr_assigned_to    where action_id = ",@" "},
new IPBValue[] {ai_act_id})
, new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}
)), new IPBValue[] {ai_act_id}
, assigned_values, new PBDataType[] {PBDataType.Long,PBDataType.String,PBDataType.DateTime,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String}
, c__traveller.GetCurrentApplication().sqlca);


		// reason_assigned is used as the action code and assign_date as the summary date in both
		// lookups below.
		l_request_id=(PBLong)assigned_values[0];
		ls_responsible_code=(PBString)assigned_values[1];
		ld_start=(PBDateTime)assigned_values[2];
		ls_reason=(PBString)assigned_values[3];
		ls_outcome=(PBString)assigned_values[4];
		lu_finalised_ind=(PBString)assigned_values[5];
		lu_in_time_ind=(PBString)assigned_values[6];
		lu_escalated_ind=(PBString)assigned_values[7];


		call_no = 1;
		if ((bool)(ls_count == new PBString("Y"))) {
			refer_no = 1;
			count_no = 0;
		}
		else {
			count_no = 1;
			refer_no = 0;
		}
		if ((bool)(lu_in_time_ind == new PBString("Y"))) {
			out_time_no = 0;
		}
		else {
			out_time_no = 1;
		}
		if ((bool)(lu_escalated_ind == new PBString("Y"))) {
			escalated_no = 1;
		}
		else {
			escalated_no = 0;
		}
		// The deltas are crossed on purpose: closed_no (-1) is added to the open total and open_no
		// (+1) to the closed total.
		open_no = 1;
		closed_no = -1;


        // The seven slots are seeded with the current locals and are overwritten by whatever the
        // summary lookup returns.
        IPBValue[] action_values=new IPBValue[7];
        action_values[0]=l_call;
        action_values[1]=l_refer;
        action_values[2]=l_count;
        action_values[3]=l_open;
        action_values[4]=l_closed;
        action_values[5]=l_out_time;
        action_values[6]=l_escalated;
        Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, (new DBStatement(new DBStatement(new string[] {@"select CALL_NO,REFER_NO,COUNT_NO,OPEN_NO,CLOSED_NO,OUT_TIME_NO,ESCALATED_NO     from SR_SUM_ACTION    WHERE (ACTION_CODE = ",@")AND    (SUM_DATE = ",@")AND    (SERVICE_CODE = ",@")AND    (REQUEST_CODE = ",@")AND    (FUNCTION_CODE = ",@")"},
new IPBValue[] {ls_reason,ld_start,ls_service,ls_request,ls_function})
, new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}
)), new IPBValue[] {ls_reason,ld_start,ls_service,ls_request,ls_function}
, action_values, new PBDataType[] {PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long}
, c__traveller.GetCurrentApplication().sqlca);


		l_call=(PBLong)action_values[0];
		l_refer=(PBLong)action_values[1];
		l_count=(PBLong)action_values[2];
		l_open=(PBLong)action_values[3];
		l_closed=(PBLong)action_values[4];
		l_out_time=(PBLong)action_values[5];
		l_escalated=(PBLong)action_values[6];


		// SQLCode 0 means a summary row was found. On any other code, such as not found or an
		// error, this summary is left alone and no row is created for it.
		sqlrow = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ((bool)(sqlrow == new PBLong(0))) {
			// For example, a row with open 5 and closed 2 is written back with open 4 and closed
			// 3. The other five counters are passed through unchanged.
			l_open_total = l_open+closed_no;
			l_closed_total = l_closed+open_no;
			uf_upd_sr_sum_action( ls_reason,  ld_start,  ls_service,  ls_request,  ls_function,  l_call,  l_refer,  l_count,  l_open_total,  l_closed_total,  l_out_time,  l_escalated );
		}


		// "A" is the officer_type part of the officer summary key.
		lu_name = "A";


        // The slots are seeded with the values left by the action lookup. The officer row is keyed
        // by the assignment's responsible_code together with the same date, service, request,
        // function and action code as the action row.
        IPBValue[] officer_values=new IPBValue[7];
        officer_values[0]=l_call;
        officer_values[1]=l_refer;
        officer_values[2]=l_count;
        officer_values[3]=l_open;
        officer_values[4]=l_closed;
        officer_values[5]=l_out_time;
        officer_values[6]=l_escalated;
        Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, (new DBStatement(new DBStatement(new string[] {@"select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_officer    WHERE (officer_code = ",@")AND    (officer_type = ",@")AND    (sum_date = ",@")AND    (service_code = ",@")AND    (request_code = ",@")AND    (function_code = ",@")AND    (action_code = ",@")"},
new IPBValue[] {ls_responsible_code,lu_name,ld_start,ls_service,ls_request,ls_function,ls_reason})
, new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}
)), new IPBValue[] {ls_responsible_code,lu_name,ld_start,ls_service,ls_request,ls_function,ls_reason}
, officer_values, new PBDataType[] {PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.Long}
, c__traveller.GetCurrentApplication().sqlca);


		l_call=(PBLong)officer_values[0];
		l_refer=(PBLong)officer_values[1];
		l_count=(PBLong)officer_values[2];
		l_open=(PBLong)officer_values[3];
		l_closed=(PBLong)officer_values[4];
		l_out_time=(PBLong)officer_values[5];
		l_escalated=(PBLong)officer_values[6];


		// As with the action summary, the officer totals change only when the lookup found a row.
		sqlrow = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ((bool)(sqlrow == new PBLong(0))) {
			l_open_total = l_open+closed_no;
			l_closed_total = l_closed+open_no;
			uf_upd_sr_sum_officer( ls_responsible_code,  lu_name,  ld_start,  ls_service,  ls_request,  ls_function,  ls_reason,  l_call,  l_refer,  l_count,  l_open_total,  l_closed_total,  l_out_time,  l_escalated );
		} 
	}
	/// <summary>
	/// Queues one timer task and commits it straight away. Returns the insert's SQLCode when the
	/// insert fails, otherwise the commit's.
	/// </summary>
	[PBFunction("uf_ins_sr_timer_tasks",PBModifier.Public,PBFunctionType.Function)]
	public virtual PBLong uf_ins_sr_timer_tasks(PBDateTime a_dt_date,PBDateTime a_dt_time,PBLong a_req_id,PBLong a_act_id,PBString a_type)
	{
		PBLong li_rc=PBLong.DefaultValue;


		// With AutoCommit off, the insert is only made permanent by the explicit Commit below.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);


		Sybase.PowerBuilder.DB.PBSQL.Insert(PBSession.CurrentSession.rtthis, (new DBStatement(new string[] {@"insert INTO sr_timer_tasks    (timer_date,   timer_time,   request_id,   action_id,   process_type)   VALUES (",@",   ",@",   ",@",   ",@",   ",@")"},
new IPBValue[] {a_dt_date,a_dt_time,a_req_id,a_act_id,a_type}
)), new IPBValue[] {a_dt_date,a_dt_time,a_req_id,a_act_id,a_type}
, c__traveller.GetCurrentApplication().sqlca);


		li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		Sybase.PowerBuilder.DB.PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		// This replaces the insert's SQLCode only when the insert succeeded, so a failed insert is
		// still reported.
		if ((bool)(li_rc == new PBLong(0))) li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// AutoCommit is set to true here whatever it was before the call.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		return li_rc;
	}
	[PBFunction("uf_ins_sr_sum_officer",PBModifier.Public,PBFunctionType.Function)]
	public virtual PBLong uf_ins_sr_sum_officer(PBString a_resp,PBString a_type,PBDateTime a_datetime,PBString a_service,PBString a_request,PBString a_function,PBString a_action)
	{
		PBLong li_rc=PBLong.DefaultValue;
		PBString ls_cal=PBString.DefaultValue;


		// The lookup falls back to "Y" when the setting is absent. Because of Upper, only "N" or
		// "n" turns statistics off.
		ls_cal = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"),new PBString("CalculateStats"),new PBString("Y"));
		if ((bool)(PBSystemFunctions.Upper(ls_cal) != new PBString("N"))) {
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);


			// The new row holds all seven counters at zero.
			Sybase.PowerBuilder.DB.PBSQL.Insert(PBSession.CurrentSession.rtthis, (new DBStatement(new string[] {@"insert INTO sr_sum_officer    (officer_code,   officer_type,   sum_date,   service_code,   request_code,   function_code,   action_code,   call_no,   refer_no,   count_no,   open_no,   closed_no,   out_time_no,   escalated_no)   VALUES (",@",   ",@",   ",@",   ",@",   ",@",   ",@",   ",@",   0,   0,   0,   0,   0,   0,   0)"},
new IPBValue[] {a_resp,a_type,a_datetime,a_service,a_request,a_function,a_action}
)), new IPBValue[] {a_resp,a_type,a_datetime,a_service,a_request,a_function,a_action}
, c__traveller.GetCurrentApplication().sqlca);


			li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			Sybase.PowerBuilder.DB.PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			// As in uf_ins_sr_timer_tasks, a failed insert's SQLCode is kept, otherwise the
			// returned code is the commit's. AutoCommit is restored afterwards.
			if ((bool)(li_rc == new PBLong(0))) li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		}
		// When statistics are turned off, li_rc is never assigned, so it is returned at its
		// default value and no insert or commit takes place.
		return li_rc;
	}
}
