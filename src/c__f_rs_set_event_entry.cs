/*
 * Inserts one event row into sr_event_det from the fields of an event structure, stamped with the
 * current date and time, and commits it on the shared application transaction. Autocommit is
 * turned off around the insert and commit, then set back to true so later statements on that
 * transaction run in autocommit mode again.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


[PBGroup("f_rs_set_event_entry", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_set_event_entry : PBFunction_Object
{
	[PBFunction("f_rs_set_event_entry", PBModifier.Private, PBFunctionType.Function)]
	public static void f_rs_set_event_entry(c__st_rs_event_ret a_param)
	{
		
		
		
		PBLong ll_sql_code = PBLong.DefaultValue;
		PBLong ll_key_id = PBLong.DefaultValue;
		
		PBString ls_class = PBString.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		PBString ls_officer = PBString.DefaultValue;
		
		PBDate ld_today = PBDate.DefaultValue;
		PBTime lt_time = PBTime.DefaultValue;
		PBDateTime ldtm_datetime = PBDateTime.DefaultValue;
		
		c__st_rs_event_ret st_event = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
		
		
		
		// The structure is cloned, so the fields below are read from a copy and not from the
		// caller's instance. The instance created just above is replaced by this clone.
		st_event = PBSystemFunctions.PBClone(a_param);
		
		ll_key_id = (PBLong)st_event.s_key_id;
		ls_class = st_event.s_class;
		ls_type = st_event.s_type;
		ls_desc = st_event.s_desc;
		ls_officer = st_event.s_officer;
		
		ld_today = PBSystemFunctions.Today();
		lt_time = PBSystemFunctions.Now();
		// Today and Now are read separately and joined into one datetime for the event_datetime
		// column.
		ldtm_datetime = PBSystemFunctions.DateTime(ld_today, lt_time);
		
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		
		// The six values fill the VALUES placeholders in the same order as the column list, so
		// both arrays must stay aligned with it.
		DBStatement __statement__1 = new DBStatement(new System.String[]{ "insert INTO sr_event_det\t(key_id,\t key_class,\t event_datetime,\t event_type,\t responsible_code,\t event_desc) \t VALUES (" , ",\t " , ",\t " , ",\t " , ",\t " , ",\t " , ")" }, new IPBValue[]{ll_key_id, ls_class, ldtm_datetime, ls_type, ls_officer, ls_desc});
		PBSQL.Insert(PBSession.CurrentSession.rtthis, __statement__1, new IPBValue[]{ll_key_id, ls_class, ldtm_datetime, ls_type, ls_officer, ls_desc}, c__traveller.GetCurrentApplication().sqlca);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		
		PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		
		
	}
	
	public c__f_rs_set_event_entry()
	{
	}
}
