// PowerBuilder .NET
// Object: f_rs_write_timer_entry
// PBType: Group
// Library: belnenor/velsavik.pbl

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSession = Sybase.PowerBuilder.Web.PBSession;

/// <summary>
/// Inserts one row into sr_timer_tasks from its six arguments on the application's transaction and
/// commits it. It returns the insert's SQLCode when that is nonzero, otherwise the commit's
/// SQLCode, so 0 means both steps succeeded. Autocommit is switched off around the work and back on
/// before returning.
/// </summary>
[PBGroup("f_rs_write_timer_entry", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_write_timer_entry : PBFunction_Object
{
	#region Construction


	#endregion
	
	#region Functions

	[PBFunction("f_rs_write_timer_entry")]
	public static PBLong f_rs_write_timer_entry(ref PBDateTime a_dt_date, PBDateTime a_dt_time, PBLong a_req_id, PBLong a_act_id, PBString a_type, PBString a_course_code)
	
	{
		PBLong ll_rc = PBLong.DefaultValue;
		
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false); 

		string[] ls_insert_sql = new string[]{"insert INTO sr_timer_tasks    (timer_date,   timer_time,   request_id,   action_id,   process_type,   course_code)   VALUES ("
,",   "
,",   "
,",   "
,",   "
,",   "
,")"};
		// The values must follow the column order above: date, time, request id, action id,
		// process type, course code.
		IPBValue[] lv_insert_args = new IPBValue[]{a_dt_date
,a_dt_time
,a_req_id
,a_act_id
,a_type
,a_course_code};
		
		DBStatement insert = new DBStatement(ls_insert_sql, lv_insert_args);
		PBSQL.Insert(PBSession.CurrentSession.rtthis, insert, lv_insert_args, c__traveller.GetCurrentApplication().sqlca);
		
		// This insert code is kept when the insert fails; otherwise the commit's code below
		// replaces it.
		ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		
		PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		
		if ((bool)(ll_rc == new PBLong(0)))
			ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		
		// There is no early return, so autocommit is restored whether the insert or the commit
		// failed or not.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		
		return ll_rc;
	}

	#endregion


}
