/*
 * Builds the display text and highlight colour for one workflow entry. It resolves the officer
 * name and action description, turns the order number into a three-digit prefix, and picks a
 * status label from the entry type and finalised flag. It then reads response times and
 * notification flags from the manual-action or request-profile tables, and the assignment state
 * from sr_assigned_to. From these it writes il_act_id, il_hcolour, istr_flow_sum and istr_line1 to
 * istr_line7 on the object. It reads istr_service, istr_request and istr_function, which must
 * already be set, and returns il_new_level.
 */
#pragma warning disable 108
#pragma warning disable 114
#region Imports
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

#endregion

public partial class c__nvo_workflow : Sybase.PowerBuilder.PBNonVisualObject {
	
	#region Constructors

	#endregion

	#region Functions

	/// <summary>
	/// Produces the entry's text as side effects on instance fields rather than as a return value.
	/// The returned il_new_level is never assigned in this method, so callers get whatever value it
	/// already held. a_type selects the branch: "A", "W" and "M" are the types tested below.
	/// </summary>
	public virtual PBLong uo_place_entry( PBLong a_handle, PBLong a_ord_no, PBLong a_act_id, PBString a_type, PBString a_act_code, PBString a_officer_code, PBString a_chg_level, PBString a_finalised, PBString a_genflow_code, PBString a_officer_notified )
	{
		#region Local Variables

		PBLong l_handle = PBLong.DefaultValue;
		PBLong ll_ord_no = PBLong.DefaultValue;
		PBLong ll_act_id = PBLong.DefaultValue;
		PBLong ll_response_days = PBLong.DefaultValue;
		PBLong ll_response_hrs = PBLong.DefaultValue;
		PBLong ll_response_mins = PBLong.DefaultValue;
		PBLong ll_l_sub = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_rc = PBLong.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		PBString ls_act_code = PBString.DefaultValue;
		PBString ls_officer_code = PBString.DefaultValue;
		PBString ls_officer_name = PBString.DefaultValue;
		PBString ls_chg_level = PBString.DefaultValue;
		PBString ls_act_name = PBString.DefaultValue;
		PBString ls_act_desc = PBString.DefaultValue;
		PBString ls_prefix = PBString.DefaultValue;
		PBString ls_how_set = PBString.DefaultValue;
		PBString ls_finalised = PBString.DefaultValue;
		PBString ls_finalised_ind = PBString.DefaultValue;
		PBString ls_outcome_code = PBString.DefaultValue;
		PBString ls_assigned_outcome = PBString.DefaultValue;
		PBString ls_outcome_name = PBString.DefaultValue;
		PBString ls_mail_notify = PBString.DefaultValue;
		PBString ls_email_to_cust_ind = PBString.DefaultValue;
		PBString ls_prompt_for_time = PBString.DefaultValue;
		PBString ls_skip_time_taken = PBString.DefaultValue;
		PBString ls_prompt_title = PBString.DefaultValue;
		PBString ls_ind = PBString.DefaultValue;
		PBString ls_officer_notified = PBString.DefaultValue;
		PBString ls_genflow_code = PBString.DefaultValue;
		PBString ls_line2 = PBString.DefaultValue;
		PBString ls_notify_des = PBString.DefaultValue;
		PBDateTime ldt_booked_time = PBDateTime.DefaultValue;
		PBDateTime ldt_now = PBDateTime.DefaultValue;
		PBDateTime ldt_outcome_time = PBDateTime.DefaultValue;
		// One code-lookup structure is reused for both description lookups: code 32 for the action
		// description and code 33 for the outcome name. s_key5 is set only before the second
		// lookup.
		c__st_rs_code_ret lst_rs_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_code_ret ));

		#endregion

		l_handle = a_handle;
		ll_ord_no = a_ord_no;
		ll_act_id = a_act_id;
		ls_type = a_type;
		ls_act_code = a_act_code;
		ls_officer_code = a_officer_code;
		ls_chg_level = a_chg_level;
		ls_finalised = a_finalised;
		ls_genflow_code = a_genflow_code;
		ls_officer_notified = a_officer_notified;
	
		// An empty officer code skips the name lookup, and the name stays empty.
		if ((bool)( ls_officer_code != new PBString( "" ) ) )
		{
			// get officer name
			ls_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name( ls_officer_code );
		}
		else
		{
			ls_officer_name = ls_officer_code;
		}
	
		// When a genflow code is present, the description comes from view_sr_actn_reqd and gets a
		// "(Workflow Segment)" suffix. Otherwise it comes from code table 32, keyed by service,
		// request, function and action code.
		if (( !(bool)( PBSystemFunctions.IsNull( ls_genflow_code ) | ls_genflow_code == new PBString( "" ) ) ) )
		{
			{ IPBValue[] PB_EvalVar1 = new IPBValue[] { ls_act_desc };
			
		PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
		new DBStatement(
			new string[] {
				"select assign_name " +
				"	from view_sr_actn_reqd " +
				"	where assign_code = ",
				" "},
			new IPBValue[] { ls_act_code}),
		new DBOutputVarInfo[] { new DBOutputVarInfo( false )}),
		new IPBValue[] { ls_act_code},
		PB_EvalVar1,
		new PBDataType[] { PBDataType.String}
		,
		 c__traveller.GetCurrentApplication().sqlca);
			ls_act_desc = (PBString)PB_EvalVar1[0];}
			// A null assign_name becomes empty, so the suffix below is appended to a real string.
			if ((bool)( PBSystemFunctions.IsNull( ls_act_desc ) ) )
			{
				ls_act_desc = new PBString( "" );
			}
	
			ls_act_desc = ls_act_desc + new PBString( "(Workflow Segment)" );
		}
		else
		{
			// Use code desc
			lst_rs_code.s_code_no = new PBInt( 32 );
			// These keys come from instance fields, so the service, request and function context
			// must be set before this method runs.
			lst_rs_code.s_key1 = istr_service;
			lst_rs_code.s_key2 = istr_request;
			lst_rs_code.s_key3 = istr_function;
			lst_rs_code.s_key4 = ls_act_code;
			ls_act_desc = c__f_rs_get_code_desc.f_rs_get_code_desc( lst_rs_code );
		}
	
		// Zero-pads the order number to three digits: 7 gives "007", 42 gives "042", and 150 stays
		// "150". A value of 0 gives "000".
		if ((bool)( ll_ord_no > (PBLong)new PBInt( 99 ) ) )
		{
			ls_prefix = PBSystemFunctions.String( (PBAny)ll_ord_no );
		}
		else
		{
			if ((bool)( ll_ord_no > (PBLong)new PBInt( 9 ) ) )
			{
				ls_prefix = new PBString( "0" ) + PBSystemFunctions.String( (PBAny)ll_ord_no );
			}
			else
			{
				ls_prefix = new PBString( "00" ) + PBSystemFunctions.String( (PBAny)ll_ord_no );
			}
		}
	
		// Sets the bracketed status label from the type and finalised flag. Types other than "A",
		// "W" and "M" leave the label empty. Only an exact "Y" counts as finalised.
		if ((bool)( ls_type == new PBString( "A" ) & ls_finalised == new PBString( "Y" ) ) )
		{
			ls_outcome_code = new PBString( "(Completed)" );
		}
		else
		{
			if ((bool)( ls_type == new PBString( "A" ) & ls_finalised != new PBString( "Y" ) ) )
			{
				ls_outcome_code = new PBString( "(Active)" );
			}
		}
	
		if ((bool)( ls_type == new PBString( "W" ) ) )
		{
			ls_outcome_code = new PBString( "(W/flow)" );
		}
	
		if ((bool)( ls_type == new PBString( "M" ) & ls_finalised == new PBString( "Y" ) ) )
		{
			ls_outcome_code = new PBString( "(Manual/Completed)" );
		}
		else
		{
			if ((bool)( ls_type == new PBString( "M" ) & ls_finalised != new PBString( "Y" ) ) )
			{
				ls_outcome_code = new PBString( "(Manual)" );
			}
		}
	
		// The short how-set text is used in the tooltip line, in istr_line5, and in the summary
		// for non-"A" types.
		ls_how_set = uo_get_short_how( ls_type, ll_act_id, ll_ord_no );
	
		// Manual entries take their response time, mail flag and skip flag from sr_req_manual_act
		// by action id. Customer email and prompt-for-time are not read on this path, so they keep
		// their defaults.
		if ((bool)( ls_type == new PBString( "M" ) ) )
		{
			{ IPBValue[] PB_EvalVar2 = new IPBValue[] { ll_response_days, ll_response_hrs, ll_response_mins, ls_mail_notify, ls_skip_time_taken };
			
		PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
		new DBStatement(
			new string[] {
				"select response_days,response_hrs,response_mins,mail_notify,skip_time_taken "+
				"	from sr_req_manual_act "+
				"	where action_id = ",
				" "},
			new IPBValue[] { ll_act_id}),
		new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false )}),
		new IPBValue[] { ll_act_id},
		PB_EvalVar2,
		new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String
}
		,
		 c__traveller.GetCurrentApplication().sqlca);
			ll_response_days = (PBLong)PB_EvalVar2[0];
			ll_response_hrs = (PBLong)PB_EvalVar2[1];
			ll_response_mins = (PBLong)PB_EvalVar2[2];
			ls_mail_notify = (PBString)PB_EvalVar2[3];
			ls_skip_time_taken = (PBString)PB_EvalVar2[4];
			}
		}
		else
		{
			{ IPBValue[] PB_EvalVar3 = new IPBValue[] { ll_response_days, ll_response_hrs, ll_response_mins, ls_mail_notify, ls_email_to_cust_ind, ls_prompt_for_time, ls_skip_time_taken };
			
		// Other types read the profile row for the current service, request and function, using
		// the order number as position_no.
		PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
		new DBStatement(
			new string[] {
				"select response_days,response_hrs,response_mins,mail_notify,cust_email_ind,prompt_for_time,skip_time_taken "+
				"	from sr_req_profile "+
				"	where service_code = ",
				" and "+
				"	request_code = ",
				" and "+
				"	function_code = ",
				" and "+
				"	position_no = ",
				" "},
			new IPBValue[] { istr_service, istr_request, istr_function, ll_ord_no}),
		new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false )}),
		new IPBValue[] { istr_service, istr_request, istr_function, ll_ord_no},
		PB_EvalVar3,
		new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
}
		,
		 c__traveller.GetCurrentApplication().sqlca);
			ll_response_days = (PBLong)PB_EvalVar3[0];
			ll_response_hrs = (PBLong)PB_EvalVar3[1];
			ll_response_mins = (PBLong)PB_EvalVar3[2];
			ls_mail_notify = (PBString)PB_EvalVar3[3];
			ls_email_to_cust_ind = (PBString)PB_EvalVar3[4];
			ls_prompt_for_time = (PBString)PB_EvalVar3[5];
			ls_skip_time_taken = (PBString)PB_EvalVar3[6];
			}
			// If the profile select does not succeed, including when no row is found, only the
			// three response-time values are re-read from the manual-action row. The flags keep
			// whatever the profile select left.
			if ((bool)( c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt( 0 ) ) )
			{
				{ IPBValue[] PB_EvalVar4 = new IPBValue[] { ll_response_days, ll_response_hrs, ll_response_mins };
			
		PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
		new DBStatement(
			new string[] {
				"select response_days,response_hrs,response_mins "+
				"	from sr_req_manual_act "+
				"	where action_id = ",
				" "},
			new IPBValue[] { ll_act_id}),
		new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false )}),
		new IPBValue[] { ll_act_id},
		PB_EvalVar4,
		new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.Long
}
		,
		 c__traveller.GetCurrentApplication().sqlca);
					ll_response_days = (PBLong)PB_EvalVar4[0];
					ll_response_hrs = (PBLong)PB_EvalVar4[1];
					ll_response_mins = (PBLong)PB_EvalVar4[2];
					}
			}
		}
	
		// Null response values become 0 and null or empty flags become "N". This keeps the zero
		// tests and code comparisons below well defined.
		if ((bool)( PBSystemFunctions.IsNull( ll_response_days ) ) )
		{
			ll_response_days = (PBLong)new PBInt( 0 );
		}
	
		if ((bool)( PBSystemFunctions.IsNull( ll_response_hrs ) ) )
		{
			ll_response_hrs = (PBLong)new PBInt( 0 );
		}
	
		if ((bool)( PBSystemFunctions.IsNull( ll_response_mins ) ) )
		{
			ll_response_mins = (PBLong)new PBInt( 0 );
		}
	
		if ((bool)( PBSystemFunctions.IsNull( ls_mail_notify ) | ls_mail_notify == new PBString( "" ) ) )
		{
			ls_mail_notify = new PBString( "N" );
		}
	
		if ((bool)( PBSystemFunctions.IsNull( ls_email_to_cust_ind ) | ls_email_to_cust_ind == new PBString( "" ) ) )
		{
			ls_email_to_cust_ind = new PBString( "N" );
		}
	
		if ((bool)( PBSystemFunctions.IsNull( ls_skip_time_taken ) | ls_skip_time_taken == new PBString( "" ) ) )
		{
			ls_skip_time_taken = new PBString( "N" );
		}
	
		// With no response time, the due text comes from the prompt-for-time code, which is set
		// only on the profile path. Otherwise non-zero parts are joined: days 2, hours 0, minutes
		// 30 gives "2 Days, 30 Min".
		if ((bool)( ll_response_days == (PBLong)new PBInt( 0 ) & ll_response_hrs == (PBLong)new PBInt( 0 ) & ll_response_mins == (PBLong)new PBInt( 0 ) ) )
		{
			// no response time
			if ((bool)( ls_prompt_for_time != new PBString( "" ) & !( PBSystemFunctions.IsNull( ls_prompt_for_time ) == new PBBoolean( true ) ) ) )
			{
				// A prompt code other than "A", "C" or "D" leaves the title empty.
				object PB_SwitchVar1 = ls_prompt_for_time;
				if (Object.Equals(PB_SwitchVar1,new PBString( "A" ))){
					ls_prompt_title = new PBString( "Prompt Date" );
				}
				else if (Object.Equals(PB_SwitchVar1,new PBString( "C" ))){
					ls_prompt_title = new PBString( "Prompt Date+Dur" );
				}
				else if (Object.Equals(PB_SwitchVar1,new PBString( "D" ))){
					ls_prompt_title = new PBString( "Prompt Duration" );
				}
			}
		}
		else
		{
			if ((bool)( ll_response_days > (PBLong)new PBInt( 0 ) ) )
			{
				ls_prompt_title = PBSystemFunctions.String( (PBAny)ll_response_days ) + new PBString( " Days" );
			}
	
			if ((bool)( ll_response_hrs > (PBLong)new PBInt( 0 ) ) )
			{
				if ((bool)( ls_prompt_title != new PBString( "" ) ) )
				{
					ls_prompt_title = ls_prompt_title + new PBString( ", " ) + PBSystemFunctions.String( (PBAny)ll_response_hrs ) + new PBString( " Hrs" );
				}
				else
				{
					ls_prompt_title = PBSystemFunctions.String( (PBAny)ll_response_hrs ) + new PBString( " Hrs" );
				}
			}
	
			if ((bool)( ll_response_mins > (PBLong)new PBInt( 0 ) ) )
			{
				if ((bool)( ls_prompt_title != new PBString( "" ) ) )
				{
					ls_prompt_title = ls_prompt_title + new PBString( ", " ) + PBSystemFunctions.String( (PBAny)ll_response_mins ) + new PBString( " Min" );
				}
				else
				{
					ls_prompt_title = PBSystemFunctions.String( (PBAny)ll_response_mins ) + new PBString( " Min" );
				}
			}
		}
	
		if (( !(bool)( PBSystemFunctions.IsNull( ls_prompt_title ) | ls_prompt_title == new PBString( "" ) ) ) )
		{
			// Wraps a non-empty title in spaced brackets, so "2 Days, 30 Min" becomes " (2 Days,
			// 30 Min) ".
			ls_prompt_title = new PBString( " (" ) + ls_prompt_title + new PBString( ") " );
		}
	
		// we need to know the action_id to position the status bar at
		// when the request is first displayed
		il_act_id = ll_act_id;
	
		// Only a positive action id has an assignment row to read. Its skip_time_taken replaces
		// the value taken from the profile or manual table.
		if ((bool)( ll_act_id > (PBLong)new PBInt( 0 ) ) )
		{
			{ IPBValue[] PB_EvalVar5 = new IPBValue[] { ls_finalised_ind, ls_ind, ldt_booked_time, ls_assigned_outcome, ldt_outcome_time, ls_skip_time_taken };
			
		PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
		new DBStatement(
			new string[] {
				"select finalised_ind,status_code,booked_time,outcome_code,outcome_time,skip_time_taken "+
				"	from sr_assigned_to "+
				"	where action_id = ",
				" "},
			new IPBValue[] { ll_act_id}),
		new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false )}),
		new IPBValue[] { ll_act_id},
		PB_EvalVar5,
		new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime, PBDataType.String
}
		,
		 c__traveller.GetCurrentApplication().sqlca);
				ls_finalised_ind = (PBString)PB_EvalVar5[0];
				ls_ind = (PBString)PB_EvalVar5[1];
				ldt_booked_time = (PBDateTime)PB_EvalVar5[2];
				ls_assigned_outcome = (PBString)PB_EvalVar5[3];
				ldt_outcome_time = (PBDateTime)PB_EvalVar5[4];
				ls_skip_time_taken = (PBString)PB_EvalVar5[5];
				}
	
	
			ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
	
			// A null or empty skip flag from the assignment row becomes "N" again, so the label
			// mapping below still matches.
			if ((bool)( PBSystemFunctions.IsNull( ls_skip_time_taken ) | ls_skip_time_taken == new PBString( "" ) ) )
			{
				ls_skip_time_taken = new PBString( "N" );
			}
	
			// calculate colour of flow in listview based on status
			il_hcolour = PBSystemFunctions.RGB( ii_oatr, ii_oatg, ii_oatb );
			// The current date and time are joined into one value so it can be compared with the
			// booked time.
			ldt_now = PBSystemFunctions.DateTime( PBSystemFunctions.Today(), PBSystemFunctions.Now() );
	
			// Colour precedence starts from the ii_oat values and ends at the first match:
			// finalised uses the ii_cat values, then a SUSPENDED status uses the ii_sat values,
			// then a booked time earlier than now uses the ii_dat values.
			if ((bool)( ls_finalised_ind == new PBString( "Y" ) ) )
			{
				il_hcolour = PBSystemFunctions.RGB( ii_catr, ii_catg, ii_catb );
			}
			else
			{
				if ((bool)( ls_ind == new PBString( "SUSPENDED" ) ) )
				{
					il_hcolour = PBSystemFunctions.RGB( ii_satr, ii_satg, ii_satb );
				}
				else
				{
					if ((bool)( ldt_booked_time < ldt_now ) )
					{
						il_hcolour = PBSystemFunctions.RGB( ii_datr, ii_datg, ii_datb );
					}
				}
			}
		}
		else
		{
			// inactive flow colour
			il_hcolour = PBSystemFunctions.RGB( new PBInt( 166 ), new PBInt( 202 ), new PBInt( 240 ) );
		}
	
		ls_notify_des = new PBString( "" );
	
		// Maps the skip-time code to a bracketed label. Any other code leaves the label empty.
		object PB_SwitchVar2 = ls_skip_time_taken;
		if (Object.Equals(PB_SwitchVar2,new PBString( "N" ))){
			ls_notify_des = new PBString( "(Include)" );
		}
		else if (Object.Equals(PB_SwitchVar2,new PBString( "Y" ))){
			ls_notify_des = new PBString( "(Exclude)" );
		}
		else if (Object.Equals(PB_SwitchVar2,new PBString( "U" ))){
			ls_notify_des = new PBString( "(Add to Request Time)" );
		}
		else if (Object.Equals(PB_SwitchVar2,new PBString( "I" ))){
			ls_notify_des = new PBString( "(Include - SLA)" );
		}
		else if (Object.Equals(PB_SwitchVar2,new PBString( "R" ))){
			ls_notify_des = new PBString( "(Add to Response Time)" );
		}
	
		// line 1 used to create flow summary tooltip
		ls_act_name = ls_act_desc + new PBString( " " ) + ls_outcome_code + new PBString( ", " ) + ls_how_set + new PBString( ", " ) + ls_officer_name + new PBString( " ('" ) + ls_prefix + new PBString( "/" ) + PBSystemFunctions.String( (PBAny)ll_act_id ) + new PBString( "')" ) + new PBString( " , Due: " ) + ls_prompt_title;
	
		// Detail line used for the listbox display in the treeviewitem
		if ((bool)( ls_type == new PBString( "A" ) ) )
		{
			// Assigned entries show the booked time formatted as "dd-mmm-yy hh:mm AM/PM" after
			// "Due:". The description is cut to 43 characters in both the summary and istr_line1.
			istr_flow_sum = PBSystemFunctions.Left( ls_act_desc, (PBLong)new PBInt( 43 ) ) + new PBString( "\r\nDue:" ) + PBSystemFunctions.String( (PBAny)ldt_booked_time, new PBString( "dd-mmm-yy hh:mm AM/PM" ) ) + ls_prompt_title + ls_notify_des + new PBString( "\r\n" );
			// below is for the multiline edit
			istr_line1 = PBSystemFunctions.Left( ls_act_desc, (PBLong)new PBInt( 43 ) );
			istr_line2 = new PBString( "Due:" ) + PBSystemFunctions.String( (PBAny)ldt_booked_time, new PBString( "dd-mmm-yy hh:mm AM/PM" ) ) + ls_prompt_title + ls_notify_des;
		}
		else
		{
			// Non-assigned entries omit the booked time and put a space between the due title and
			// the skip label.
			istr_flow_sum = PBSystemFunctions.Left( ls_act_desc, (PBLong)new PBInt( 43 ) ) + new PBString( "\r\nDue:" ) + ls_prompt_title + new PBString( " " ) + ls_notify_des + new PBString( "\r\n" );
			// below is for the multiline edit
			istr_line1 = PBSystemFunctions.Left( ls_act_desc, (PBLong)new PBInt( 43 ) );
			istr_line2 = new PBString( "Due:" ) + ls_prompt_title + new PBString( " " ) + ls_notify_des;
		}
	
		// finalised_ind is read only from the assignment row. When the action id is not positive
		// it keeps its default, so the status line has no outcome time.
		if ((bool)( ls_finalised_ind == new PBString( "Y" ) ) )
		{
			istr_flow_sum = istr_flow_sum + new PBString( "Status: " ) + ls_outcome_code + new PBString( " " ) + PBSystemFunctions.String( (PBAny)ldt_outcome_time, new PBString( "dd-mmm-yy hh:mm AM/PM" ) ) + new PBString( "\r\n" );
			istr_line3 = new PBString( "Status: " ) + ls_outcome_code + new PBString( " " ) + PBSystemFunctions.String( (PBAny)ldt_outcome_time, new PBString( "dd-mmm-yy hh:mm AM/PM" ) );
		}
		else
		{
			istr_flow_sum = istr_flow_sum + new PBString( "Status: " ) + ls_outcome_code + new PBString( "\r\n" );
			istr_line3 = new PBString( "Status: " ) + ls_outcome_code;
		}
	
		// Only assigned entries get an outcome line. The outcome name comes from the same source
		// choice as the description: the completion view for genflow entries, otherwise code table
		// 33 with the assigned outcome as the fifth key.
		if ((bool)( ls_type == new PBString( "A" ) ) )
		{
			if (( !(bool)( PBSystemFunctions.IsNull( ls_genflow_code ) | ls_genflow_code == new PBString( "" ) ) ) )
			{
				{ IPBValue[] PB_EvalVar6 = new IPBValue[] { ls_outcome_name };
			
		PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
		new DBStatement(
			new string[] {
				"select action_name " +
				"	from view_sr_actn_comp " +
				"	where action_code = ",
				" "},
			new IPBValue[] { ls_assigned_outcome}),
		new DBOutputVarInfo[] { new DBOutputVarInfo( false )}),
		new IPBValue[] { ls_assigned_outcome},
		PB_EvalVar6,
		new PBDataType[] { PBDataType.String}
		,
		 c__traveller.GetCurrentApplication().sqlca);
					// A null action_name becomes empty so the "Outcome: " text below is still
					// built.
					ls_outcome_name = (PBString)PB_EvalVar6[0];}
	
				if ((bool)( PBSystemFunctions.IsNull( ls_outcome_name ) ) )
				{
					ls_outcome_name = new PBString( "" );
				}
			}
			else
			{
				// Use code desc
				lst_rs_code.s_code_no = new PBInt( 33 );
				lst_rs_code.s_key1 = istr_service;
				lst_rs_code.s_key2 = istr_request;
				lst_rs_code.s_key3 = istr_function;
				lst_rs_code.s_key4 = ls_act_code;
				lst_rs_code.s_key5 = ls_assigned_outcome;
				ls_outcome_name = c__f_rs_get_code_desc.f_rs_get_code_desc( lst_rs_code );
			}
	
			// The outcome name is cut to 36 characters in both the summary and istr_line4.
			istr_flow_sum = istr_flow_sum + new PBString( "Outcome: " ) + PBSystemFunctions.Left( ls_outcome_name, (PBLong)new PBInt( 36 ) ) + new PBString( "\r\n" );
			// have the outcome name for line 4
			istr_line4 = new PBString( "Outcome: " ) + PBSystemFunctions.Left( ls_outcome_name, (PBLong)new PBInt( 36 ) );
		}
	
		// The how-set text goes into the summary only for non-"A" types. istr_line5 gets it for
		// every type.
		if ((bool)( ls_how_set != new PBString( "" ) & ls_type != new PBString( "A" ) ) )
		{
			istr_flow_sum = istr_flow_sum + ls_how_set + new PBString( "\r\n" );
		}
	
		istr_line5 = ls_how_set;
	
		istr_flow_sum = istr_flow_sum + new PBString( "Officer: " ) + ls_officer_name + new PBString( "\r\n" );
		istr_line6 = new PBString( "Officer: " ) + ls_officer_name;
	
		// "None" is shown only when the mail flag, customer email flag and officer-notified flag
		// are all "N". The officer part appears only when officer-notified is "Y", and an unknown
		// mail code falls back to Summary. For example, officer "Y", mail "F" and customer "Y"
		// give "Notification: Officer (Full) & Customer".
		if ((bool)( ls_mail_notify == new PBString( "N" ) & ls_email_to_cust_ind == new PBString( "N" ) & ls_officer_notified == new PBString( "N" ) ) )
		{
			ls_line2 = new PBString( "Notification: None\r\n" );
		}
		else
		{
			if ((bool)( ls_officer_notified == new PBString( "Y" ) ) )
			{
				object PB_SwitchVar3 = ls_mail_notify;
				if (Object.Equals(PB_SwitchVar3,new PBString( "Y" ))){
					ls_line2 = new PBString( "Notification: Officer (Summary)" );
				}
				else if (Object.Equals(PB_SwitchVar3,new PBString( "M" ))){
					ls_line2 = new PBString( "Notification: Officer (Minimal)" );
				}
				else if (Object.Equals(PB_SwitchVar3,new PBString( "F" ))){
					ls_line2 = new PBString( "Notification: Officer (Full)" );
				}
				else if (Object.Equals(PB_SwitchVar3,new PBString( "D" ))){
					ls_line2 = new PBString( "Notification: Officer(Full-No Cust)" );
				}
				else{
					ls_line2 = new PBString( "Notification: Officer (Summary)" );
				}
			}
	
			if ((bool)( ls_email_to_cust_ind == new PBString( "Y" ) ) )
			{
				if ((bool)( ls_line2 == new PBString( "" ) ) )
				{
					ls_line2 = new PBString( "Notification: Customer" );
				}
				else
				{
					ls_line2 = ls_line2 + new PBString( " & Customer" );
				}
			}
	
			// The "None" text already ends in a line break, so the break is added here only for
			// the other texts. The text can stay empty, for example when the mail flag is "Y" but
			// officer-notified is "N" and customer email is "N".
			if ((bool)( ls_line2 != new PBString( "" ) ) )
			{
				ls_line2 = ls_line2 + new PBString( "\r\n" );
			}
		}
	
		// The notification text goes into both the summary and istr_line7, with its trailing line
		// break when it has one.
		istr_flow_sum = istr_flow_sum + ls_line2;
		// have to have the line2 for the multiline edit
		istr_line7 = ls_line2;
	
		{ IPBValue[] PB_EvalVar7 = new IPBValue[] { ll_count };
			
		// Counts timer tasks with process_type 'N' for this action id.
		PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(
		new DBStatement(
			new string[] {
				"select count (*) " +
				"	from sr_timer_tasks " +
				"	where action_id = ",
				"   " + 
				"	and process_type = 'N' "},
			new IPBValue[] { ll_act_id}),
		new DBOutputVarInfo[] { new DBOutputVarInfo( false )}),
		new IPBValue[] { ll_act_id},
		PB_EvalVar7,
		new PBDataType[] { PBDataType.Long}
		,
		 c__traveller.GetCurrentApplication().sqlca);
		ll_count = (PBLong)PB_EvalVar7[0];}
	
		// A positive count marks the tooltip line with " (Resubmit)". Because this runs after the
		// line is built, the marker is appended at its end.
		if ((bool)( ll_count > (PBLong)new PBInt( 0 ) ) )
		{
			ls_act_name = ls_act_name + new PBString( " (Resubmit)" );
		}
	
		ll_l_sub = il_l_sub;
	
		return il_new_level;
	}

	#endregion

	#region Events
	#endregion


}
