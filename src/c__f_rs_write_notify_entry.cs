// PowerBuilder .NET
// Object: f_rs_write_notify_entry
// PBType: Group
// Library: belnenor/velsavik.pbl

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSession = Sybase.PowerBuilder.Web.PBSession;

/// <summary>
/// Writes one notify row into sr_escalate_log from a clone of the caller's notify structure, then
/// either commits it and records a matching event, or rolls it back. The insert runs on the
/// application's shared transaction with autocommit off, and its SQLCode decides which path runs.
/// On the commit path it reads the site setup for the configured system type. It then builds a
/// readable description from several helper lookups and hands an event structure to
/// f_set_event_entry.
/// </summary>
[PBGroup("f_rs_write_notify_entry", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_write_notify_entry : PBFunction_Object
{
	#region Construction


	#endregion
	
	#region Functions

	[PBFunction("f_rs_write_notify_entry")]
	public static void f_rs_write_notify_entry<T0>(ref T0 a_param) where T0: c__st_rs_notify_ret
	{
		PBLong ll_rc = PBLong.DefaultValue;
		PBLong ll_action_id = PBLong.DefaultValue;
		PBLong ll_request_id = PBLong.DefaultValue;
		PBString ls_notify_officer = PBString.DefaultValue;
		PBString ls_sender_officer = PBString.DefaultValue;
		PBString ls_officer_type = PBString.DefaultValue;
		PBString ls_log_type = PBString.DefaultValue;
		PBString ls_comments = PBString.DefaultValue;
		PBString ls_auto_ind = PBString.DefaultValue;
		PBString ls_class = PBString.DefaultValue;
		PBString ls_system = PBString.DefaultValue;
		PBString ls_entity = PBString.DefaultValue;
		PBString ls_actn = PBString.DefaultValue;
		PBString ls_site_officer = PBString.DefaultValue;
		PBString ls_officer = PBString.DefaultValue;
		PBString ls_sent_to = PBString.DefaultValue;
		PBString ls_sent_from = PBString.DefaultValue;
		PBDate ld_today = PBDate.DefaultValue;
		PBTime lt_now = PBTime.DefaultValue;
		PBDateTime ldt_date = PBDateTime.DefaultValue;
		PBDateTime ldt_time = PBDateTime.DefaultValue;
		c__st_rs_notify_ret lst_rs_notify_ret = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
		c__st_event_ret lst_event_ret = (c__st_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret));
		c__st_rs_code_ret lst_rs_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		
		
		// Every later read comes from this copy, and no field of a_param is assigned here even
		// though it is passed by ref.
		lst_rs_notify_ret = (c__st_rs_notify_ret)PBSystemFunctions.PBClone((PBPowerObject)(a_param));
		
		ll_request_id = lst_rs_notify_ret.s_request_id;
		
		ll_action_id = lst_rs_notify_ret.s_action_id;
		
		ls_officer = lst_rs_notify_ret.s_officer_code;
		
		ls_officer_type = lst_rs_notify_ret.s_officer_type;
		
		ls_log_type = lst_rs_notify_ret.s_log_type;
		
		ls_comments = lst_rs_notify_ret.s_comments;
		
		ls_auto_ind = lst_rs_notify_ret.s_auto_ind;
		
		ls_class = lst_rs_notify_ret.s_class;
		
		ls_sender_officer = lst_rs_notify_ret.s_sender_code;
		
		ls_sent_to = lst_rs_notify_ret.s_sent_to;
		
		ls_sent_from = lst_rs_notify_ret.s_sent_from;
		
		//Nvl for sent to.
		if(PBSystemFunctions.IsNull(ls_sent_to))
		{
			ls_sent_to = new PBString("");
		}
		//Nvl for sent from.
		if(PBSystemFunctions.IsNull(ls_sent_from))
		{
			ls_sent_from = new PBString("");
		}
		// Today and Now are each read once, so both timestamps below fall on the same calendar
		// date.
		ld_today = PBSystemFunctions.Today().Clone();
		
		lt_now = PBSystemFunctions.Now().Clone();
		
		// escalate_date gets today's date at midnight, while escalate_time gets today's date plus
		// the current time; at 14:05 both share the date, but only ldt_time holds 14:05.
		ldt_date = PBSystemFunctions.DateTime(ld_today).Clone();
		
		ldt_time = PBSystemFunctions.DateTime(ld_today, lt_now).Clone();
		
		// With autocommit off, the insert stays pending until the explicit commit or rollback
		// below decides its fate.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false); 
		
		// The twelve values in lv_insert_args fill the gaps between these fragments in order, so
		// the column list, the fragments and the argument array must stay aligned.
		string[] ls_insert_sql = new string[]{"insert INTO sr_escalate_log    (request_id,   action_id,   escalate_date,   escalate_time,   responsible_code,   officer_type,   log_type,   comments,   auto_ind,   sender_code,   sent_to,   sent_from)   VALUES ("
,",   "
,",   "
,",   "
,",   "
,",   "
,",   "
,",   "
,",   "
,",   "
,",   "
,",   "
,")"};
		IPBValue[] lv_insert_args = new IPBValue[]{ll_request_id
,ll_action_id
,ldt_date
,ldt_time
,ls_officer
,ls_officer_type
,ls_log_type
,ls_comments
,ls_auto_ind
,ls_sender_officer
,ls_sent_to
,ls_sent_from};
		
		DBStatement insert = new DBStatement(ls_insert_sql, lv_insert_args);
		PBSQL.Insert(PBSession.CurrentSession.rtthis, insert, lv_insert_args, c__traveller.GetCurrentApplication().sqlca);
		
		// A SQLCode of 0 means the insert succeeded; any other value, such as -1 for an error,
		// takes the rollback branch.
		ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		
		if(ll_rc == (PBLong)(new PBInt(0)))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
			
			// The third argument "S" is passed along with the APPLICATION section and SYSTEMTYPE
			// key; the result selects the site setup row.
			ls_system = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));
			IPBValue[] lv_select_values = new IPBValue[]{ls_entity
,ls_actn
,ls_site_officer};
			
			// The three selected columns arrive in lv_select_values in column order and are
			// unpacked into entity, action and site officer just after the call.
			string[] ls_select_sql = new string[]{"select t_entity,t_actn,t_officer     from sr_site_setup    where system_code = ", " "};
			IPBValue[] lv_select_args = new IPBValue[]{ls_system};
			
			DBStatement select = new DBStatement(new DBStatement(ls_select_sql, lv_select_args), new DBOutputVarInfo[]{new DBOutputVarInfo(false)
,new DBOutputVarInfo(false)
,new DBOutputVarInfo(false)});
			
			PBSQL.Select(PBSession.CurrentSession.rtthis, select, lv_select_args, lv_select_values, new PBDataType[]{PBDataType.String
,PBDataType.String
,PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_entity = (PBString)lv_select_values[0];
			ls_actn = (PBString)lv_select_values[1];
			ls_site_officer = (PBString)lv_select_values[2];
			
			// Class "A" keys the event by action id; every other class, including an empty one,
			// keys it by request id.
			if(ls_class == new PBString("A"))
			{
				lst_event_ret.s_key_id.AssignFrom((PBDecimal)(ll_action_id));
			}
			else
			{
				lst_event_ret.s_key_id.AssignFrom((PBDecimal)(ll_request_id));
			}
			lst_event_ret.s_class = ls_class;
			
			lst_event_ret.s_type = new PBString("Notify");
			
			// From here ls_class is reused to build the description text, after the original class
			// has already been stored in s_class.
			ls_class = c__f_rs_get_notify_type.f_rs_get_notify_type(ls_log_type, ls_entity, ls_actn);
			
			ls_notify_officer = c__f_rs_get_notify_officer.f_rs_get_notify_officer(ls_officer_type, ls_actn);
			
			// Log type "G" starts with a fixed phrase; any other type starts with the text from
			// f_rs_get_notify_type, giving for example "<type> notify sent to <officer> <site
			// officer>".
			if(ls_log_type == new PBString("G"))
			{
				ls_class = new PBString("Notification sent to ") + ls_notify_officer + new PBString(" ") + ls_site_officer;
			}
			else
			{
				ls_class = ls_class + new PBString(" notify sent to ") + ls_notify_officer + new PBString(" ") + ls_site_officer;
			}
			// The same code structure is looked up twice with this code number, first keyed by the
			// responsible officer and then by the sender, so the text ends "... <officer desc> by
			// <sender desc>".
			lst_rs_code_ret.s_code_no = new PBInt(6);
			
			lst_rs_code_ret.s_key1 = ls_officer;
			
			ls_notify_officer = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);
			
			ls_class = ls_class + new PBString(" ") + ls_notify_officer + new PBString(" by ");
			
			lst_rs_code_ret.s_code_no = new PBInt(6);
			
			lst_rs_code_ret.s_key1 = ls_sender_officer;
			
			ls_notify_officer = c__f_rs_get_code_desc.f_rs_get_code_desc(lst_rs_code_ret);
			
			ls_class = ls_class + ls_notify_officer;
			
			// Only an auto indicator of exactly "Y" adds the " (Auto)" suffix.
			if(ls_auto_ind == new PBString("Y"))
			{
				ls_class = ls_class + new PBString(" (Auto)");
			}
			lst_event_ret.s_desc = ls_class;
			
			lst_event_ret.s_officer = ls_officer;
			
			// The event is written only after the log row has been committed.
			c__f_set_event_entry.f_set_event_entry(lst_event_ret);
		}
		else
		{
			// When the insert fails, the pending row is discarded and no event entry is made.
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
	}

	#endregion


}
