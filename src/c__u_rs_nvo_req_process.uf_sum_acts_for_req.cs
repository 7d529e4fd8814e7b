/*
 * Summarises all the sr_assigned_to rows of one service request into a c__st_rs_req_final
 * structure, and writes such a summary back as the request's finalisation. uf_sum_acts_for_req and
 * uf_req_final run the same cursor loop. The first reads and totals the hour columns as PBInt and
 * the second as PBLong. Each fetches every row for the request, keeps the latest finalised outcome
 * date and time, rolls up the final, in-time and escalation flags, and sums the hours.
 * uf_mark_req_as_finalised takes such a structure, with the request id and status filled in by the
 * caller, and passes its values to the request update between two statistics calls.
 */
using System;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
	/// <summary>
	/// Returns the rollup for a_req_id. With no rows at all the result is final "Y", in-time "Y",
	/// escalate "N", zero hours, today's date at midnight and the current time.
	/// </summary>
	[PBFunction(@"uf_sum_acts_for_req", PBModifier.None, PBFunctionType.Function)]
	public virtual c__st_rs_req_final uf_sum_acts_for_req(PBLong a_req_id)
	{
		PBLong ll_row=PBLong.DefaultValue;
		PBLong ll_request_id=PBLong.DefaultValue;
		PBInt li_hours_taken=PBInt.DefaultValue;
		PBInt li_over_hours=PBInt.DefaultValue;
		PBInt li_under_hours=PBInt.DefaultValue;
		PBInt li_ttl_taken=PBInt.DefaultValue;
		PBInt li_ttl_over=PBInt.DefaultValue;
		PBInt li_ttl_under=PBInt.DefaultValue;
		PBString ls_pr_finalised=PBString.DefaultValue;
		PBString ls_finalised=PBString.DefaultValue;
		PBString ls_none=PBString.DefaultValue;
		PBString ls_in_time_ind=PBString.DefaultValue;
		PBString ls_in_time=PBString.DefaultValue;
		PBString ls_escalate_ind=PBString.DefaultValue;
		PBString ls_escalate=PBString.DefaultValue;
		PBString ls_final=PBString.DefaultValue;
		PBDateTime ldt_out_dt_tm=PBDateTime.DefaultValue;
		PBDateTime ldt_final=PBDateTime.DefaultValue;
		PBDateTime ldt_out_date=PBDateTime.DefaultValue;
		PBDateTime ldt_out_time=PBDateTime.DefaultValue;
		PBDate ld_today=PBDate.DefaultValue;
		PBTime lt_currrent_time=PBTime.DefaultValue;
		c__st_rs_req_final lstr_final=(c__st_rs_req_final)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_final));

		DBCursor dBCursor_last_act=null;

		ll_request_id=a_req_id;
		// A null date or time means no finalised row has been seen yet. The loop seeds from the
		// first finalised row on that basis, and the code after the loop falls back to today if
		// they are still null.
		ldt_out_dt_tm.SetNull();
		ldt_final.SetNull();
		ls_pr_finalised=new PBString("Y");
		ls_none=new PBString("N");
		// The request id is bound as the cursor's only argument, so every assignment row of the
		// request is visited, in whatever order the database returns them.
		dBCursor_last_act=new DBCursor("__DBVARPrefix_c7",new string[]{
			@"   select outcome_date,outcome_time,finalised_ind,in_time_ind, " +
			@"  escalated_ind,taken_hrs,over_hrs,under_hrs  " +
			@"  from sr_assigned_to  " +
			@"  where request_id = "," " 
		},new IPBValue[]{ll_request_id},c__traveller.GetCurrentApplication().sqlca);
		if(dBCursor_last_act==null)
		{
			dBCursor_last_act=new DBCursor("__DBVARPrefix_c7",new string[]{
				@"   select outcome_date,outcome_time,finalised_ind,in_time_ind, " +
				@"  escalated_ind,taken_hrs,over_hrs,under_hrs  " +
				@"  from sr_assigned_to  " +
				@"  where request_id = "," " 
			},new IPBValue[]{ll_request_id},c__traveller.GetCurrentApplication().sqlca);
		}
		
		PBSQL.Open(PBSession.CurrentSession.rtthis,dBCursor_last_act);
		ll_row=new PBLong(0);
		li_ttl_taken=new PBInt(0);
		li_ttl_over=new PBInt(0);
		li_ttl_under=new PBInt(0);
		// The flags start at final "Y", in-time "Y" and escalate "N". Rows can only move each one
		// the other way, so final and in-time mean "all rows" and escalate means "any row".
		ls_final=ls_pr_finalised;
		ls_in_time=ls_pr_finalised;
		ls_escalate=ls_none;
		// ll_row holds the SQLCode of the last fetch. The loop stops at the first nonzero code,
		// whether that means no more rows or an error.
		while((bool)(ll_row==new PBLong(0)))
		{
			// The fetch fills this array by position, and the locals are read back from it
			// afterwards. Its order must match both the select list and the type list below.
			IPBValue[] fetched_values=new IPBValue[]{ldt_out_date,ldt_out_time,ls_finalised,ls_in_time_ind,ls_escalate_ind,li_hours_taken,li_over_hours,li_under_hours};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis,dBCursor_last_act,new DBStatement(new DBOutputVarInfo[]{
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			},DBFetchDirection.Next),new PBDataType[]{
				PBDataType.DateTime,
				PBDataType.DateTime,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.Int,
				PBDataType.Int,
				PBDataType.Int
			},fetched_values);
			ldt_out_date=(PBDateTime)fetched_values[0];
			ldt_out_time=(PBDateTime)fetched_values[1];
			ls_finalised=(PBString)fetched_values[2];
			ls_in_time_ind=(PBString)fetched_values[3];
			ls_escalate_ind=(PBString)fetched_values[4];
			li_hours_taken=(PBInt)fetched_values[5];
			li_over_hours=(PBInt)fetched_values[6];
			li_under_hours=(PBInt)fetched_values[7];
			// The code is tested before the fetched values are used, so values from a failed or
			// exhausted fetch never reach the totals.
			ll_row=c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if((bool)(ll_row!=new PBLong(0)))
			{
				break;
			}
			// Only rows whose finalised_ind is "Y" feed the dates, flags and hours. Any other row
			// leaves the whole request not final.
			if((bool)(ls_finalised==ls_pr_finalised))
			{
				if((bool)PBSystemFunctions.IsNull(ldt_out_dt_tm))
				{
					ldt_out_dt_tm=ldt_out_date;
				}
				if((bool)PBSystemFunctions.IsNull(ldt_final))
				{
					ldt_final=ldt_out_time;
				}
				// Keeps the latest date, and the latest time on that date. For example, rows (3rd,
				// 10:00), (5th, 09:00) and (5th, 14:00) end as the 5th at 14:00, while a later row
				// dated the 2nd is skipped.
				if(!(bool)(ldt_out_dt_tm>ldt_out_date))
				{
					if((bool)(ldt_out_dt_tm<ldt_out_date))
					{
						ldt_out_dt_tm=ldt_out_date;
						ldt_final=ldt_out_time;
					}
					else
					{
						if(!(bool)(ldt_final>ldt_out_time))
						{
							ldt_final=ldt_out_time;
						}
					}
				}
				// One finalised row that is not in time turns the request's in-time flag to "N"
				// for good.
				if(!(bool)(ls_in_time_ind==ls_pr_finalised))
				{
					ls_in_time=ls_none;
				}
				// One escalated finalised row is enough to mark the request escalated.
				if((bool)(ls_escalate_ind==ls_pr_finalised))
				{
					ls_escalate=ls_pr_finalised;
				}
				// Null hour columns count as zero, so they add nothing to the totals.
				if((bool)PBSystemFunctions.IsNull(li_hours_taken))
				{
					li_hours_taken=new PBInt(0);
				}
				if((bool)PBSystemFunctions.IsNull(li_over_hours))
				{
					li_over_hours=new PBInt(0);
				}
				if((bool)PBSystemFunctions.IsNull(li_under_hours))
				{
					li_under_hours=new PBInt(0);
				}
				li_ttl_taken=((li_ttl_taken)+(li_hours_taken));
				li_ttl_over=((li_ttl_over)+(li_over_hours));
				li_ttl_under=((li_ttl_under)+(li_under_hours));
			}
			else
			{
				// Such a row contributes nothing else. The date, flags and hours come only from
				// finalised rows.
				ls_final=ls_none;
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis,dBCursor_last_act);
		ld_today=PBSystemFunctions.Today();
		// The date falls back to today at midnight. The time falls back separately, so one can be
		// taken from rows while the other comes from the clock.
		if((bool)PBSystemFunctions.IsNull(ldt_out_dt_tm))
		{
			ldt_out_dt_tm=PBSystemFunctions.DateTime(ld_today);
		}
		if((bool)PBSystemFunctions.IsNull(ldt_final))
		{
			lt_currrent_time=PBSystemFunctions.Now();
			ldt_final=PBSystemFunctions.DateTime(ld_today,lt_currrent_time);
		}
		// s_req_id and s_status are not set here. A caller passing this structure to
		// uf_mark_req_as_finalised must fill them first.
		lstr_final.s_final=ls_final;
		lstr_final.s_in_time=ls_in_time;
		lstr_final.s_escalate=ls_escalate;
		lstr_final.s_taken_hrs=li_ttl_taken;
		lstr_final.s_over_hrs=li_ttl_over;
		lstr_final.s_under_hrs=li_ttl_under;
		lstr_final.s_fin_date=ldt_out_dt_tm;
		lstr_final.s_fin_time=ldt_final;
		return lstr_final;
	}

	/// <summary>
	/// Writes a summary structure to the request and marks it finalised. It reads the request id
	/// and status, as well as the rollup fields, from a_params.
	/// </summary>
	[PBFunction(@"uf_mark_req_as_finalised", PBModifier.None, PBFunctionType.Function)]
	public virtual void uf_mark_req_as_finalised(c__st_rs_req_final a_params)
	{
		PBLong ll_request_id=PBLong.DefaultValue;
		PBInt li_taken_hrs=PBInt.DefaultValue;
		PBInt li_over_hrs=PBInt.DefaultValue;
		PBInt li_under_hrs=PBInt.DefaultValue;
		PBString ls_yes=PBString.DefaultValue;
		PBString ls_in_time=PBString.DefaultValue;
		PBString ls_escalate=PBString.DefaultValue;
		PBString ls_status=PBString.DefaultValue;
		PBDateTime ldt_fin_date=PBDateTime.DefaultValue;
		PBDateTime ldt_fin_time=PBDateTime.DefaultValue;
		c__st_rs_req_final lstr_in=(c__st_rs_req_final)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_final));
		// All values are read from the clone of a_params, not from a_params itself.
		lstr_in=PBSystemFunctions.PBClone(a_params);
		ls_yes=new PBString("Y");
		ls_in_time=lstr_in.s_in_time;
		ls_escalate=lstr_in.s_escalate;
		li_taken_hrs=(PBInt)lstr_in.s_taken_hrs;
		li_over_hrs=(PBInt)lstr_in.s_over_hrs;
		li_under_hrs=(PBInt)lstr_in.s_under_hrs;
		ldt_fin_date=lstr_in.s_fin_date;
		ldt_fin_time=lstr_in.s_fin_time;
		ll_request_id=lstr_in.s_req_id;
		ls_status=lstr_in.s_status;
		// uf_stats_req_rem runs before the update and uf_stats_req_new after it, both with the
		// same request id. Keep the update between them.
		this.uf_stats_req_rem(ll_request_id);
		// The literal "Y" is passed in the seventh position, so the structure's s_final value is
		// not used here.
		this.uf_upd_sr_requests_3(ll_request_id,ls_status,ldt_fin_date,ldt_fin_time,ls_escalate,ls_in_time,ls_yes,li_taken_hrs,li_over_hrs,li_under_hrs);
		this.uf_stats_req_new(ll_request_id);
	}

	/// <summary>
	/// Same rollup as uf_sum_acts_for_req, but the hour columns are fetched and summed as PBLong.
	/// </summary>
	[PBFunction(@"uf_req_final", PBModifier.None, PBFunctionType.Function)]
	public virtual c__st_rs_req_final uf_req_final(PBLong a_req_id)
	{
		PBLong ll_row=PBLong.DefaultValue;
		PBLong ll_request_id=PBLong.DefaultValue;
		PBLong ll_hours_taken=PBLong.DefaultValue;
		PBLong ll_over_hours=PBLong.DefaultValue;
		PBLong ll_under_hours=PBLong.DefaultValue;
		PBLong ll_ttl_taken=PBLong.DefaultValue;
		PBLong ll_ttl_over=PBLong.DefaultValue;
		PBLong ll_ttl_under=PBLong.DefaultValue;
		PBString ls_pr_finalised=PBString.DefaultValue;
		PBString ls_finalised=PBString.DefaultValue;
		PBString ls_none=PBString.DefaultValue;
		PBString ls_in_time_ind=PBString.DefaultValue;
		PBString ls_in_time=PBString.DefaultValue;
		PBString ls_escalate_ind=PBString.DefaultValue;
		PBString ls_escalate=PBString.DefaultValue;
		PBString ls_final=PBString.DefaultValue;
		PBDateTime ldt_out_dt_tm=PBDateTime.DefaultValue;
		PBDateTime ldt_final=PBDateTime.DefaultValue;
		PBDateTime ldt_out_date=PBDateTime.DefaultValue;
		PBDateTime ldt_out_time=PBDateTime.DefaultValue;
		PBDate ld_today=PBDate.DefaultValue;
		PBTime lt_currrent_time=PBTime.DefaultValue;
		c__st_rs_req_final lstr_final=(c__st_rs_req_final)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_final));

		DBCursor dBCursor_last_act=null;

		ll_request_id=a_req_id;
		ldt_out_dt_tm.SetNull();
		ldt_final.SetNull();
		ls_pr_finalised=new PBString("Y");
		ls_none=new PBString("N");
		// Same query and single bound request id as in uf_sum_acts_for_req.
		dBCursor_last_act=new DBCursor("__DBVARPrefix_c7",new string[]{
			@"   select outcome_date,outcome_time,finalised_ind,in_time_ind, " +
			@"  escalated_ind,taken_hrs,over_hrs,under_hrs  " +
			@"  from sr_assigned_to  " +
			@"  where request_id = "," " 
		},new IPBValue[]{ll_request_id},c__traveller.GetCurrentApplication().sqlca);
		if(dBCursor_last_act==null)
		{
			dBCursor_last_act=new DBCursor("__DBVARPrefix_c7",new string[]{
				@"   select outcome_date,outcome_time,finalised_ind,in_time_ind, " +
				@"  escalated_ind,taken_hrs,over_hrs,under_hrs  " +
				@"  from sr_assigned_to  " +
				@"  where request_id = "," " 
			},new IPBValue[]{ll_request_id},c__traveller.GetCurrentApplication().sqlca);
		}
		
		PBSQL.Open(PBSession.CurrentSession.rtthis,dBCursor_last_act);
		ll_row=new PBLong(0);
		ll_ttl_taken=new PBLong(0);
		ll_ttl_over=new PBLong(0);
		ll_ttl_under=new PBLong(0);
		ls_final=ls_pr_finalised;
		ls_in_time=ls_pr_finalised;
		ls_escalate=ls_none;
		// Stops at the first nonzero SQLCode, as in the PBInt version.
		while((bool)(ll_row==new PBLong(0)))
		{
			// The last three slots hold PBLong values. They must stay in line with the Long
			// entries in the type list.
			IPBValue[] fetched_values=new IPBValue[]{ldt_out_date,ldt_out_time,ls_finalised,ls_in_time_ind,ls_escalate_ind,ll_hours_taken,ll_over_hours,ll_under_hours};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis,dBCursor_last_act,new DBStatement(new DBOutputVarInfo[]{
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			},DBFetchDirection.Next),new PBDataType[]{
				PBDataType.DateTime,
				PBDataType.DateTime,
				PBDataType.String,
				PBDataType.String,
				PBDataType.String,
				PBDataType.Long,
				PBDataType.Long,
				PBDataType.Long
			},fetched_values);
			ldt_out_date=(PBDateTime)fetched_values[0];
			ldt_out_time=(PBDateTime)fetched_values[1];
			ls_finalised=(PBString)fetched_values[2];
			ls_in_time_ind=(PBString)fetched_values[3];
			ls_escalate_ind=(PBString)fetched_values[4];
			ll_hours_taken=(PBLong)fetched_values[5];
			ll_over_hours=(PBLong)fetched_values[6];
			ll_under_hours=(PBLong)fetched_values[7];
			ll_row=c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if((bool)(ll_row!=new PBLong(0)))
			{
				break;
			}
			// Rows that are not finalised only clear the final flag.
			if((bool)(ls_finalised==ls_pr_finalised))
			{
				if((bool)PBSystemFunctions.IsNull(ldt_out_dt_tm))
				{
					ldt_out_dt_tm=ldt_out_date;
				}
				if((bool)PBSystemFunctions.IsNull(ldt_final))
				{
					ldt_final=ldt_out_time;
				}
				// Latest date wins, then the latest time on that date, as traced in
				// uf_sum_acts_for_req.
				if(!(bool)(ldt_out_dt_tm>ldt_out_date))
				{
					if((bool)(ldt_out_dt_tm<ldt_out_date))
					{
						ldt_out_dt_tm=ldt_out_date;
						ldt_final=ldt_out_time;
					}
					else
					{
						if(!(bool)(ldt_final>ldt_out_time))
						{
							ldt_final=ldt_out_time;
						}
					}
				}
				if(!(bool)(ls_in_time_ind==ls_pr_finalised))
				{
					ls_in_time=ls_none;
				}
				if((bool)(ls_escalate_ind==ls_pr_finalised))
				{
					ls_escalate=ls_pr_finalised;
				}
				// Null hours add zero to the PBLong totals.
				if((bool)PBSystemFunctions.IsNull(ll_hours_taken))
				{
					ll_hours_taken=new PBLong(0);
				}
				if((bool)PBSystemFunctions.IsNull(ll_over_hours))
				{
					ll_over_hours=new PBLong(0);
				}
				if((bool)PBSystemFunctions.IsNull(ll_under_hours))
				{
					ll_under_hours=new PBLong(0);
				}
				ll_ttl_taken=(ll_ttl_taken)+(ll_hours_taken);
				ll_ttl_over=(ll_ttl_over)+(ll_over_hours);
				ll_ttl_under=(ll_ttl_under)+(ll_under_hours);
			}
			else
			{
				ls_final=ls_none;
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis,dBCursor_last_act);
		ld_today=PBSystemFunctions.Today();
		// These are the same fallbacks to today's date and the current time used when no finalised
		// row supplied a value.
		if((bool)PBSystemFunctions.IsNull(ldt_out_dt_tm))
		{
			ldt_out_dt_tm=PBSystemFunctions.DateTime(ld_today);
		}
		if((bool)PBSystemFunctions.IsNull(ldt_final))
		{
			lt_currrent_time=PBSystemFunctions.Now();
			ldt_final=PBSystemFunctions.DateTime(ld_today,lt_currrent_time);
		}
		lstr_final.s_final=ls_final;
		lstr_final.s_in_time=ls_in_time;
		lstr_final.s_escalate=ls_escalate;
		// The totals are stored as PBLong. Here too, s_req_id and s_status are left for the caller
		// to set.
		lstr_final.s_taken_hrs=ll_ttl_taken;
		lstr_final.s_over_hrs=ll_ttl_over;
		lstr_final.s_under_hrs=ll_ttl_under;
		lstr_final.s_fin_date=ldt_out_dt_tm;
		lstr_final.s_fin_time=ldt_final;
		return lstr_final;
	}
}
