/*
 * Records an event row for a key. It copies the caller's event structure and stamps it with the
 * current date and time. It then inserts the key, class, time, type, responsible officer and
 * description into sr_event_det as one explicit transaction, and switches the shared sqlca
 * transaction back to auto-commit.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

#region  PowerBuilder 

[PBGroup("f_set_event_entry", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_set_event_entry : Sybase.PowerBuilder.PBFunction_Object
{
	#region Function: f_set_event_entry

	[PBFunction("f_set_event_entry", PBModifier.None, PBFunctionType.GlobalFunction)]
	public static void f_set_event_entry (c__st_event_ret  a_param)
	{

		PBLong l_ki, l_ret; 
	    PBString l_event_class, l_event_type, l_event_desc, l_event_officer; 
	    PBDate l_d1; 
	    PBTime l_t1; 
	    PBDateTime l_ldt1; 
	    c__st_event_ret l_st_ret = (c__st_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret)); 
	    l_st_ret = PBSystemFunctions.PBClone(a_param); 
	    l_ki = (PBLong)l_st_ret.s_key_id; 
	    l_event_class = l_st_ret.s_class; 
	    l_event_type = l_st_ret.s_type; 
	    l_event_desc = l_st_ret.s_desc; 
	    l_event_officer = l_st_ret.s_officer; 
	    l_d1 = PBSystemFunctions.Today(); 
	    l_t1 = PBSystemFunctions.Now(); 
	    // The timestamp joins today's date with the current time of day, both read when the
	    // function runs. The stored event_datetime is therefore the moment of this call, not a
	    // time supplied by the caller.
	    l_ldt1 = PBSystemFunctions.DateTime(l_d1, l_t1); 
	    // Auto-commit is turned off on the application-wide sqlca, so the insert becomes permanent
	    // only through the explicit commit below.
	    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false); 
	    // The seven SQL fragments surround six bound values, which must stay in the same order as
	    // the column list: key id, class, timestamp, type, officer, description.
	    Sybase.PowerBuilder.DB.PBSQL.Insert(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[]{"insert INTO sr_event_det    (key_id,   key_class,   event_datetime,   event_type,   responsible_code,   event_desc)   VALUES (" , ",   " , ",   " , ",   " , ",   " , ",   " , ")"}, new IPBValue[]{ l_ki ,  l_event_class ,  l_ldt1 ,  l_event_type ,  l_event_officer ,  l_event_desc}), new IPBValue[]{ l_ki ,  l_event_class ,  l_ldt1 ,  l_event_type ,  l_event_officer ,  l_event_desc}, c__traveller.GetCurrentApplication().sqlca);
	    l_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode; 
	    Sybase.PowerBuilder.DB.PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	    l_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode; 
	    // Auto-commit is switched back on after the commit; the function ends the same way
	    // whatever SQLCode the insert or commit left.
	    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true); 
	    return ;
	}

	#endregion
}

#endregion
