/*
 * Suspends a service request and, separately, reactivates its suspended tasks, writing every
 * change to the sr_* tables through the application's sqlca transaction. uo_suspend_request drives
 * suspension: it copies its arguments and several looked-up codes into the instance fields, calls
 * uo_check_codes, then uo_create_susp_action, and runs the note, mail, request-update and
 * task-suspension steps only when that call returns 0. Those later methods take no arguments and
 * read il_request, il_action, ib_auto and the idt_* values set by the earlier steps, so they give
 * meaningful results only in that order. uo_activate_acts stands apart and works solely from its
 * own parameters. Every cursor here is read into 1-based arrays and closed before its rows are
 * processed.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("nvo_suspend", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null) ]
public partial class c__nvo_suspend : PBNonVisualObject
{


	// *************************************************************
	// * Instance Variables
	// *************************************************************  

	[PBVariable( Group="nvo_suspend", Declaration="long il_action")]
	public PBLong il_action = PBLong.DefaultValue;

	/// <summary>
	/// Id of the request being suspended, copied from uo_suspend_request's request_id; the later
	/// steps use it as the request key for cursors, mails, notifications, timer entries and
	/// inserts.
	/// </summary>
	[PBVariable( Group="nvo_suspend", Declaration="long il_request")]
	public PBLong il_request = PBLong.DefaultValue;

	/// <summary>
	/// responsible_code read from sr_requests for the request; it becomes the responsible officer
	/// of the new suspend action and the sus_officer of the request-level sr_suspend_det row.
	/// </summary>
	[PBVariable( Group="nvo_suspend", Declaration="string istr_resp_officer")]
	public PBString istr_resp_officer = PBString.DefaultValue;

	/// <summary>
	/// priority_code from the select on sr_parameters; stored on the suspend action and passed as
	/// s_return when uo_check_codes registers a missing action code.
	/// </summary>
	[PBVariable( Group="nvo_suspend", Declaration="string istr_priority")]
	public PBString istr_priority = PBString.DefaultValue;

	/// <summary>
	/// Officer who set the suspension (the officer argument); used to look up istr_user_id,
	/// excluded from the task-officer mailing in uo_email_act_officers, and recorded as sus_officer
	/// on per-task detail rows.
	/// </summary>
	[PBVariable( Group="nvo_suspend", Declaration="string istr_officer")]
	public PBString istr_officer = PBString.DefaultValue;

	/// <summary>
	/// The suspension comment; it is the reason text in mail bodies and the suspend text saved for
	/// each suspended task.
	/// </summary>
	[PBVariable( Group="nvo_suspend", Declaration="string istr_reason")]
	public PBString istr_reason = PBString.DefaultValue;

	/// <summary>
	/// mail_notify value handed to f_rs_build_email_body; taken from sr_request_types, blanked when
	/// that lookup fails, and replaced by the function-level value when sr_request_fncts has
	/// oride_ind 'Y'.
	/// </summary>
	[PBVariable( Group="nvo_suspend", Declaration="string istr_email_type")]
	public PBString istr_email_type = PBString.DefaultValue;

	/// <summary>
	/// service_code of the request, read together with request_code, function_code and
	/// responsible_code from sr_requests; the three codes key the reference-code check and the
	/// mail_notify lookups.
	/// </summary>
	[PBVariable( Group="nvo_suspend", Declaration="string istr_service")]
	public PBString istr_service = PBString.DefaultValue;

	[PBVariable( Group="nvo_suspend", Declaration="string istr_request")]
	public PBString istr_request = PBString.DefaultValue;

	/// <summary>
	/// A null or empty function code skips the sr_request_fncts override lookup in
	/// uo_suspend_request.
	/// </summary>
	[PBVariable( Group="nvo_suspend", Declaration="string istr_function")]
	public PBString istr_function = PBString.DefaultValue;

	/// <summary>
	/// user_id of the suspending officer from sr_responsible; written as the user on the audit
	/// entries for request and task status changes.
	/// </summary>
	[PBVariable( Group="nvo_suspend", Declaration="string istr_user_id")]
	public PBString istr_user_id = PBString.DefaultValue;

	/// <summary>
	/// True when the caller gave no usable start date (null, year 1 or year 1900) and the
	/// suspension starts at the moment of the call; it switches mail wording between 'has been' and
	/// 'will be', skips the start timer entry, and gates the request status update.
	/// </summary>
	[PBVariable( Group="nvo_suspend", Declaration="boolean ib_auto")]
	public PBBoolean ib_auto = PBBoolean.DefaultValue;

	/// <summary>
	/// Start day of the suspension with the time cut off (midnight), set by uo_create_susp_action
	/// only after its action insert commits.
	/// </summary>
	[PBVariable( Group="nvo_suspend", Declaration="datetime idt_ass_date")]
	public PBDateTime idt_ass_date = PBDateTime.DefaultValue;

	/// <summary>
	/// Full start date-time; the time of day shown in messages comes from this field, not from
	/// idt_ass_date.
	/// </summary>
	[PBVariable( Group="nvo_suspend", Declaration="datetime idt_ass_time")]
	public PBDateTime idt_ass_time = PBDateTime.DefaultValue;

	/// <summary>
	/// Full end date-time of the suspension, paired with idt_due_date for formatting and timer
	/// entries.
	/// </summary>
	[PBVariable( Group="nvo_suspend", Declaration="datetime idt_due_time")]
	public PBDateTime idt_due_time = PBDateTime.DefaultValue;

	/// <summary>
	/// End day at midnight; it is passed by ref to f_rs_write_timer_entry, so any change that call
	/// makes is kept in this field for later steps.
	/// </summary>
	[PBVariable( Group="nvo_suspend", Declaration="datetime idt_due_date")]
	public PBDateTime idt_due_date = PBDateTime.DefaultValue;



	// *************************************************************
	// * Construction / Destruction
	// *************************************************************

	public c__nvo_suspend()
	{
		this._init();
	}

	/// <summary>
	/// Converts a PowerBuilder any: when it wraps an unbounded any array, a new instance is filled
	/// from that array and null is returned if FromUnboundedAnyArray reports 0 or less; any other
	/// content is cast straight to this type, so a null Value yields null and a value of another
	/// type throws InvalidCastException.
	/// </summary>
	public static explicit operator c__nvo_suspend( PBAny v )
	{
		if ( v.Value is PBUnboundedAnyArray )
		{
			PBUnboundedAnyArray la_values = (PBUnboundedAnyArray)v.Value;
			c__nvo_suspend lnv_result = new c__nvo_suspend();
			if ( lnv_result.FromUnboundedAnyArray( la_values ) <= 0 )
			{
				return null;
			}
			return lnv_result;
		}
		return (c__nvo_suspend)v.Value;
	}

	// *************************************************************
	// * Events
	// *************************************************************
	[PBEvent("create")]
	public override void create()
	{

		// Base creation runs first and the constructor event second; destroy reverses this, firing
		// the destructor event before base.destroy.
		base.create();

	
		///////////////////////////////////////////////////////////////////////// 
		// Script for Event: 'constructor' 
		/////////////////////////////////////////////////////////////////////////     

		this.TriggerEvent(new PBString("constructor"));


	}

	[PBEvent("destroy")]
	public override void destroy()
	{


		///////////////////////////////////////////////////////////////////////// 
		// Script for Event: 'destructor' 
		/////////////////////////////////////////////////////////////////////////     

		this.TriggerEvent(new PBString("destructor"));



		base.destroy();
	}

	// *************************************************************
	// * User Functions
	// *************************************************************  





	[PBFunction(Declaration="public subroutine uo_check_codes ( long request_id )", Modifier=PBModifier.Public)]
	public virtual void uo_check_codes( PBLong request_id ) 
	{
		//----------------------------------------------------------
		// Variable declarations

		PBString ls_assign_name = PBString.DefaultValue;
		// Makes sure the reference codes a suspension relies on exist: four single-value lookups,
		// each followed by a call to f_rs_set_code_code with a code number and keys whenever
		// SQLCode is nonzero. Only the SQLCode outcome matters; the selected values are not used
		// afterwards. It reads istr_service, istr_request, istr_function and istr_priority, so it
		// must run after uo_suspend_request has loaded them.
		PBString ls_assign_code = PBString.DefaultValue;
		PBString ls_status_code = PBString.DefaultValue;
		// One struct serves all four calls; fields set for the first call (s_key2 to s_key4 and
		// s_return) stay set when the later calls change only s_code_no, s_key1 and s_text.
		c__st_rs_code_ret lstr_call = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_code_ret ) );
		IPBValue[] lv_into;
		DBStatement lst_select;

		//----------------------------------------------------------
		// Script

		ls_assign_name = new PBString( "SUSPEND" );

		lv_into = new IPBValue[] { ls_assign_code };
		lst_select = new DBStatement( new string[] {
			"select assign_name     from sr_actn_reqd_code    where service_code = ",
			" AND    request_code = ",
			" AND    function_code = ",
			" AND    assign_code = ",
			" " }, new IPBValue[] { istr_service, istr_request, istr_function, ls_assign_name } );
		// The statement is wrapped with one output-variable descriptor per selected column, here
		// one.
		lst_select = new DBStatement( lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo( false ) } );
		PBSQL.Select( PBSession.CurrentSession.rtthis, lst_select, new IPBValue[] { istr_service, istr_request, istr_function, ls_assign_name }, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
		ls_assign_code = (PBString)lv_into[0];

		// SQLCode 0 means the row exists; 100 (no row) or -1 (error) both lead to registering the
		// code.
		if ( (bool)( c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt( 0 ) ) )
		{
			// Code 32 entry keyed by the four values just searched, with the parameter priority as
			// its return value and 'Suspend' as its text.
			lstr_call.s_code_no = new PBInt( 32 );
			lstr_call.s_key1    = istr_service;
			lstr_call.s_key2    = istr_request;
			lstr_call.s_key3    = istr_function;
			lstr_call.s_key4    = ls_assign_name;
			lstr_call.s_return  = istr_priority;
			lstr_call.s_text    = new PBString( "Suspend" );
			c__f_rs_set_code_code.f_rs_set_code_code( lstr_call );
		}

		// Status OPEN is checked in sr_status_types; a miss registers it under code 31.
		ls_status_code = new PBString( "OPEN" );

		lv_into = new IPBValue[] { ls_assign_code };
		lst_select = new DBStatement( new string[] {
			"select status_name     from sr_status_types    where status_code = ",
			" " }, new IPBValue[] { ls_status_code } );
		lst_select = new DBStatement( lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo( false ) } );
		PBSQL.Select( PBSession.CurrentSession.rtthis, lst_select, new IPBValue[] { ls_status_code }, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
		ls_assign_code = (PBString)lv_into[0];

		if ( (bool)( c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt( 0 ) ) )
		{
			lstr_call.s_code_no = new PBInt( 31 );
			lstr_call.s_key1    = ls_status_code;
			lstr_call.s_text    = new PBString( "Open" );
			c__f_rs_set_code_code.f_rs_set_code_code( lstr_call );
		}

		// Same check for SUSPENDED, the status later written onto the request and its tasks.
		ls_status_code = new PBString( "SUSPENDED" );

		lv_into = new IPBValue[] { ls_assign_code };
		lst_select = new DBStatement( new string[] {
			"select status_name     from sr_status_types    where status_code = ",
			" " }, new IPBValue[] { ls_status_code } );
		lst_select = new DBStatement( lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo( false ) } );
		PBSQL.Select( PBSession.CurrentSession.rtthis, lst_select, new IPBValue[] { ls_status_code }, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
		ls_assign_code = (PBString)lv_into[0];

		if ( (bool)( c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt( 0 ) ) )
		{
			lstr_call.s_code_no = new PBInt( 31 );
			lstr_call.s_key1    = ls_status_code;
			lstr_call.s_text    = new PBString( "Suspended" );
			c__f_rs_set_code_code.f_rs_set_code_code( lstr_call );
		}

		// Note type SUSPEND is looked up in sr_note_types; a miss registers it under code 22.
		ls_status_code = new PBString( "SUSPEND" );

		lv_into = new IPBValue[] { ls_assign_code };
		lst_select = new DBStatement( new string[] {
			"select note_code     from sr_note_types    where note_code = ",
			" " }, new IPBValue[] { ls_status_code } );
		lst_select = new DBStatement( lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo( false ) } );
		PBSQL.Select( PBSession.CurrentSession.rtthis, lst_select, new IPBValue[] { ls_status_code }, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
		ls_assign_code = (PBString)lv_into[0];

		if ( (bool)( c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt( 0 ) ) )
		{
			lstr_call.s_code_no = new PBInt( 22 );
			lstr_call.s_key1    = ls_status_code;
			lstr_call.s_text    = new PBString( "Suspend" );
			c__f_rs_set_code_code.f_rs_set_code_code( lstr_call );
		}
	}

	/// <summary>
	/// Runs a whole suspension and reports the outcome in a c__ws_result: ws_status -1 and
	/// ws_message set to the database error text when the suspend action cannot be created,
	/// otherwise the struct is returned as created. date_from is handed to uo_create_susp_action
	/// unchanged, which treats a null, year 1 or year 1900 value as start now.
	/// susp_acts_not_started and susp_acts_started each take 'Y' to suspend that group of tasks;
	/// any other value leaves the group alone.
	/// </summary>
	[PBFunction(Declaration="public function c__ws_result uo_suspend_request ( long request_id, datetime date_from, datetime date_to, string comment, string susp_acts_not_started, string susp_acts_started, string officer )", Modifier=PBModifier.Public)]
	public virtual c__ws_result uo_suspend_request( PBLong request_id, PBDateTime date_from, PBDateTime date_to, PBString comment, PBString susp_acts_not_started, PBString susp_acts_started, PBString officer ) 
	{
		//----------------------------------------------------------
		// Variable declarations

		PBLong ll_create = PBLong.DefaultValue;
		PBString ls_exists = PBString.DefaultValue;
		PBString ls_comment = PBString.DefaultValue;
		PBString ls_ws_error = PBString.DefaultValue;
		c__ws_result lstr_ws_return = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__ws_result ) );
		IPBValue[] lv_into;
		DBStatement lst_select;

		//----------------------------------------------------------
		// Script

		istr_officer = officer;
		// These copies feed every later step: il_request keys the cursors and inserts, and
		// istr_reason becomes the mail reason and suspend text.
		il_request   = request_id;
		istr_reason  = comment;

		// Maps the officer code to the user id recorded on the audit entries.
		lv_into = new IPBValue[] { istr_user_id };
		lst_select = new DBStatement( new string[] {
			"select user_id     from sr_responsible    where responsible_code = ",
			" " }, new IPBValue[] { istr_officer } );
		lst_select = new DBStatement( lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo( false ) } );
		PBSQL.Select( PBSession.CurrentSession.rtthis, lst_select, new IPBValue[] { istr_officer }, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
		istr_user_id = (PBString)lv_into[0];

		// sr_parameters is read without a where clause; a singleton select like this one relies on
		// the table holding one row.
		lv_into = new IPBValue[] { istr_priority };
		lst_select = new DBStatement( new string[] { "select priority_code     from sr_parameters " }, null );
		lst_select = new DBStatement( lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo( false ) } );
		PBSQL.Select( PBSession.CurrentSession.rtthis, lst_select, null, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
		istr_priority = (PBString)lv_into[0];

		// Service, request, function and responsible codes come back in one row; lv_into follows
		// the column order, and the four casts below read by position.
		lv_into = new IPBValue[] { istr_service, istr_request, istr_function, istr_resp_officer };
		lst_select = new DBStatement( new string[] {
			"select service_code,request_code,function_code,responsible_code     from sr_requests    where request_id = ",
			" " }, new IPBValue[] { request_id } );
		lst_select = new DBStatement( lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) } );
		PBSQL.Select( PBSession.CurrentSession.rtthis, lst_select, new IPBValue[] { request_id }, lv_into, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
		istr_service      = (PBString)lv_into[0];
		istr_request      = (PBString)lv_into[1];
		istr_function     = (PBString)lv_into[2];
		istr_resp_officer = (PBString)lv_into[3];

		// Request-type mail_notify gives the default email type.
		lv_into = new IPBValue[] { ls_exists };
		lst_select = new DBStatement( new string[] {
			"select mail_notify     from sr_request_types    where service_code = ",
			"    and request_code = ",
			" " }, new IPBValue[] { istr_service, istr_request } );
		lst_select = new DBStatement( lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo( false ) } );
		PBSQL.Select( PBSession.CurrentSession.rtthis, lst_select, new IPBValue[] { istr_service, istr_request }, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
		ls_exists = (PBString)lv_into[0];

		// A missing row or an error clears it to an empty string rather than leaving the earlier
		// value.
		if ( (bool)( c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt( 0 ) ) )
		{
			ls_exists = new PBString( "" );
		}

		istr_email_type = ls_exists;

		// The function-level override is looked up only when the request has a function code; null
		// and empty codes both skip it.
		if ( !(bool)( PBSystemFunctions.IsNull( (PBAny)istr_function ) | istr_function == new PBString( "" ) ) )
		{
			// ls_comment and ls_exists are reused as buffers for oride_ind and the function's
			// mail_notify.
			lv_into = new IPBValue[] { ls_comment, ls_exists };
			lst_select = new DBStatement( new string[] {
				"select oride_ind,mail_notify     from sr_request_fncts    where service_code = ",
				"    and request_code = ",
				"    and function_code = ",
				" " }, new IPBValue[] { istr_service, istr_request, istr_function } );
			lst_select = new DBStatement( lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) } );
			PBSQL.Select( PBSession.CurrentSession.rtthis, lst_select, new IPBValue[] { istr_service, istr_request, istr_function }, lv_into, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
			ls_comment = (PBString)lv_into[0];
			ls_exists  = (PBString)lv_into[1];

			// Only an override flag of exactly 'Y' replaces the email type; any other flag keeps
			// the request-type value.
			if ( (bool)( ls_comment == new PBString( "Y" ) ) )
			{
				istr_email_type = ls_exists;
			}
		}

		// Reference codes are checked after the request codes are loaded, since the code-32 lookup
		// uses them.
		uo_check_codes( request_id );

		// A return of 0 means the suspend action was inserted and committed; otherwise ls_ws_error
		// receives the database error text.
		ll_create = (PBLong)uo_create_susp_action( request_id, date_from, date_to, comment, ref ls_ws_error );

		if ( (bool)( ll_create == (PBLong)new PBInt( 0 ) ) )
		{
			// The follow-up steps run in this order and all read the fields that
			// uo_create_susp_action has just set; the comment and officer go to
			// f_rs_set_actn_notes with the new action id.
			c__f_rs_set_actn_notes.f_rs_set_actn_notes( il_action, comment, officer );
			uo_email_act_officers();
			uo_set_to_update_req();

			// Any value other than 'Y' skips the step.
			if ( (bool)( susp_acts_not_started == new PBString( "Y" ) ) )
			{
				uo_susp_unstarted_acts();
			}

			if ( (bool)( susp_acts_started == new PBString( "Y" ) ) )
			{
				uo_susp_started_acts();
			}
		}
		else
		{
			// Only the failure path fills the result; on success lstr_ws_return goes back as
			// CreateInstance made it.
			lstr_ws_return.ws_status  = (PBLong)new PBInt( -1 );
			lstr_ws_return.ws_message = ls_ws_error;
		}

		return lstr_ws_return;
	}

	/// <summary>
	/// Tells the officers of the request's other open tasks about the suspension. It gathers
	/// responsible_code and action_id from non-finalised sr_assigned_to rows, leaving out rows
	/// assigned for 'SUSPEND' and rows of the suspending officer, then sends one email per row and
	/// writes a task-level notification for the matching action, so an officer with two such tasks
	/// gets two. It needs il_request, istr_officer, istr_reason, istr_email_type, ib_auto and the
	/// idt_* fields set beforehand.
	/// </summary>
	[PBFunction(Declaration="public subroutine uo_email_act_officers ( )", Modifier=PBModifier.Public)]
	public virtual void uo_email_act_officers( ) 
	{
		//----------------------------------------------------------
		// Variable declarations

		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_upper = PBLong.DefaultValue;
		// Parallel 1-based arrays: entry n of ls_officer_code1 and ll_action come from the same
		// fetched row.
		PBUnboundedLongArray ll_action = new PBUnboundedLongArray();
		PBLong ll_action1 = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_ass_date = PBString.DefaultValue;
		PBString ls_due_date = PBString.DefaultValue;
		PBString ls_officer = PBString.DefaultValue;
		PBUnboundedStringArray ls_officer_code1 = new PBUnboundedStringArray();
		PBString ls_not_finalised = PBString.DefaultValue;
		PBString ls_reason = PBString.DefaultValue;
		PBString ls_officer_code = PBString.DefaultValue;
		PBString ls_und_reason = PBString.DefaultValue;
		PBDate ld_check = PBDate.DefaultValue;
		PBTime lt_check = PBTime.DefaultValue;
		c__st_rs_req_mail lstr_email = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_req_mail ) );
		c__st_rs_notify_ret lstr_notif = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_notify_ret ) );
		DBCursor ls_DBCursor0 = null;
		IPBValue[] lv_fetch;

		//----------------------------------------------------------
		// Script

		ls_not_finalised = new PBString( "N" );
		ls_reason        = new PBString( "SUSPEND" );

		// reason_assigned <> 'SUSPEND' leaves out the suspend action created for this request; in
		// SQL a null reason_assigned or responsible_code also fails the <> test, so such rows are
		// skipped.
		ls_DBCursor0 = new DBCursor( "__DBVARPrefix_c9", new string[] {
			"   select responsible_code,action_id    from sr_assigned_to    where request_id = ",
			"    and finalised_ind = ",
			"    and reason_assigned <> ",
			"    and responsible_code <> ",
			" " }, new IPBValue[] { il_request, ls_not_finalised, ls_reason, istr_officer }, c__traveller.GetCurrentApplication().sqlca );
		PBSQL.Open( PBSession.CurrentSession.rtthis, ls_DBCursor0 );

		ll_row   = (PBLong)new PBInt( 0 );
		ll_count = (PBLong)new PBInt( 0 );

		// Loops while each fetch returns SQLCode 0; 100 at end of rows or -1 on error stops it,
		// and that final fetch adds nothing to the arrays.
		while ( (bool)( ll_count == (PBLong)new PBInt( 0 ) ) )
		{
			// ls_message is borrowed as the buffer for responsible_code here and overwritten with
			// message text later.
			lv_fetch = new IPBValue[] { ls_message, ll_action1 };
			PBSQL.Fetch( PBSession.CurrentSession.rtthis, ls_DBCursor0, new DBStatement( new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) }, DBFetchDirection.Next ), new PBDataType[] { PBDataType.String, PBDataType.Long }, lv_fetch );
			ls_message = (PBString)lv_fetch[0];
			ll_action1 = (PBLong)lv_fetch[1];

			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			if ( (bool)( ll_count == (PBLong)new PBInt( 0 ) ) )
			{
				// Extend grows each array to ll_row before the store, so after three rows both
				// arrays have upper bound 3.
				ll_row += (PBLong)new PBInt( 1 );
				(( PBArray)ls_officer_code1 )[ls_officer_code1.Extend ( (int)(ll_row)) ] =  ( ls_message ); 
				(( PBArray)ll_action )[ll_action.Extend ( (int)(ll_row)) ] =  ( ll_action1 ); 
			}
		}

		// The cursor is closed before any mail is sent, so the mail and notification helpers run
		// with no cursor open on sqlca.
		PBSQL.Close( PBSession.CurrentSession.rtthis, ls_DBCursor0 );

		lstr_email.s_officer_id = istr_officer;
		lstr_email.s_req_id     = il_request;

		// Date comes from the *_date field and time of day from the *_time field; a start at 2:30
		// pm renders as the day in dd-mmm-yyyy form, then ' @ ', then '02:30 PM'.
		ld_check    = PBSystemFunctions.Date( (PBAny)idt_ass_date );
		lt_check    = PBSystemFunctions.Time( (PBAny)idt_ass_time );
		ls_ass_date = PBSystemFunctions.String( (PBAny)ld_check, new PBString( "dd-mmm-yyyy" ) ) + new PBString( " @ " ) + PBSystemFunctions.String( (PBAny)lt_check, new PBString( "hh:mm AM/PM" ) );
		ld_check    = PBSystemFunctions.Date( (PBAny)idt_due_date );
		lt_check    = PBSystemFunctions.Time( (PBAny)idt_due_time );
		ls_due_date = PBSystemFunctions.String( (PBAny)ld_check, new PBString( "dd-mmm-yyyy" ) ) + new PBString( " @ " ) + PBSystemFunctions.String( (PBAny)lt_check, new PBString( "hh:mm AM/PM" ) );
		// Officer name shown in the message as the person who set the suspension.
		ls_officer  = c__f_rs_get_officer_name.f_rs_get_officer_name( istr_officer );

		// Automatic suspensions start now, so the wording is past tense; scheduled ones say 'will
		// be'.
		if ( (bool)( ib_auto == new PBBoolean( true ) ) )
		{
			ls_message = new PBString( "This Request has been suspended from " ) + ls_ass_date + new PBString( " to " ) + ls_due_date + new PBString( " set by " ) + ls_officer + new PBString( " reason " ) + istr_reason;
			ls_und_reason = new PBString( "Request has been suspended" );
		}
		else
		{
			ls_message = new PBString( "This Request will be suspended from " ) + ls_ass_date + new PBString( " to " ) + ls_due_date + new PBString( " set by " ) + ls_officer + new PBString( " reason " ) + istr_reason;
			ls_und_reason = new PBString( "Request will be suspended" );
		}

		// The body is built once with action id 0 and reused for every officer; only s_officer_id
		// changes in the loop.
		lstr_email.s_message = c__f_rs_build_email_body.f_rs_build_email_body( il_request, (PBLong)new PBInt( 0 ), ls_message, istr_reason, istr_email_type );
		lstr_email.s_reason  = ls_und_reason;

		// UpperBound of an array that was never extended is 0, so with no matching tasks the loop
		// below does not run.
		ll_upper = PBSystemFunctions.UpperBound( (PBAny)ls_officer_code1 );
		ll_row   = (PBLong)new PBInt( 0 );

		while ( (bool)( ll_row < ll_upper ) )
		{
			ll_row += (PBLong)new PBInt( 1 );
			ls_officer_code = (PBString)((PBArray)ls_officer_code1)[ll_row]; 
			ll_action1      = (PBLong)((PBArray)ll_action)[ll_row]; 

			lstr_email.s_officer_id = ls_officer_code;
			c__f_rs_send_mail.f_rs_send_mail( lstr_email );

			lstr_notif.s_request_id   = il_request;
			lstr_notif.s_action_id    = ll_action1;
			lstr_notif.s_officer_code = ls_officer_code;
			// Notification with officer type 'A', log type 'E' and class 'A', tied to the
			// officer's own action id rather than to the request alone.
			lstr_notif.s_officer_type = new PBString( "A" );
			lstr_notif.s_log_type     = new PBString( "E" );

			if ( (bool)( ib_auto == new PBBoolean( true ) ) )
			{
				ls_message = new PBString( "This Task has been suspended from " ) + ls_ass_date + new PBString( " to " ) + ls_due_date + new PBString( " set by " ) + ls_officer;
			}
			else
			{
				ls_message = new PBString( "This Task will be suspended from " ) + ls_ass_date + new PBString( " to " ) + ls_due_date + new PBString( " set by " ) + ls_officer;
			}

			lstr_notif.s_comments = ls_message;
			lstr_notif.s_auto_ind = new PBString( "N" );
			lstr_notif.s_class    = new PBString( "A" );
			c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>( ref lstr_notif );
		}
	}

	/// <summary>
	/// Records the suspension on the request itself: timer entries, one email and notification to
	/// the suspending officer, an event entry, and, when ib_auto is true, three audit entries plus
	/// an update of sr_requests to status SUSPENDED. It keys everything by il_request and
	/// il_action, so it must follow a successful uo_create_susp_action.
	/// </summary>
	[PBFunction(Declaration="public subroutine uo_set_to_update_req ( )", Modifier=PBModifier.Public)]
	public virtual void uo_set_to_update_req( ) 
	{
		//----------------------------------------------------------
		// Variable declarations

		PBLong ll_create = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_ass_date = PBString.DefaultValue;
		PBString ls_due_date = PBString.DefaultValue;
		PBString ls_officer = PBString.DefaultValue;
		PBString ls_user = PBString.DefaultValue;
		PBString ls_key = PBString.DefaultValue;
		PBString ls_type2 = PBString.DefaultValue;
		PBString ls_status = PBString.DefaultValue;
		PBString ls_log = PBString.DefaultValue;
		PBString ls_two = PBString.DefaultValue;
		PBString ls_category = PBString.DefaultValue;
		PBString ls_old_value = PBString.DefaultValue;
		PBString ls_new_value = PBString.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		PBDate ld_check = PBDate.DefaultValue;
		PBTime lt_check = PBTime.DefaultValue;
		PBDateTime ldt_date = PBDateTime.DefaultValue;
		PBDateTime ldt_time = PBDateTime.DefaultValue;
		c__st_rs_req_mail lstr_email = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_req_mail ) );
		c__st_rs_code_ret lstr_call = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_code_ret ) );
		c__st_rs_notify_ret lstr_notif = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_notify_ret ) );
		c__st_rs_event_ret lstr_event = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_event_ret ) );
		IPBValue[] lv_into;
		DBStatement lst_select;
		DBStatement lst_update;

		//----------------------------------------------------------
		// Script

		if ( !(bool)( ib_auto == new PBBoolean( true ) ) )
		{
			// A scheduled suspension gets a 'Y' timer entry at its start; an automatic one starts
			// immediately and gets none. The 'X' entry at the end below is written in both cases.
			c__f_rs_write_timer_entry.f_rs_write_timer_entry( ref idt_ass_date, idt_ass_time, il_request, il_action, new PBString( "Y" ), new PBString( "" ) );
		}

		// idt_due_date is passed by ref, so the formatted due date below reflects any change the
		// call makes.
		c__f_rs_write_timer_entry.f_rs_write_timer_entry( ref idt_due_date, idt_due_time, il_request, il_action, new PBString( "X" ), new PBString( "" ) );

		// The request-level email goes only to the suspending officer.
		lstr_email.s_officer_id = istr_officer;
		lstr_email.s_req_id     = il_request;

		ld_check    = PBSystemFunctions.Date( (PBAny)idt_ass_date );
		lt_check    = PBSystemFunctions.Time( (PBAny)idt_ass_time );
		ls_ass_date = PBSystemFunctions.String( (PBAny)ld_check, new PBString( "dd-mmm-yyyy" ) ) + new PBString( " @ " ) + PBSystemFunctions.String( (PBAny)lt_check, new PBString( "hh:mm AM/PM" ) );
		ld_check    = PBSystemFunctions.Date( (PBAny)idt_due_date );
		lt_check    = PBSystemFunctions.Time( (PBAny)idt_due_time );
		ls_due_date = PBSystemFunctions.String( (PBAny)ld_check, new PBString( "dd-mmm-yyyy" ) ) + new PBString( " @ " ) + PBSystemFunctions.String( (PBAny)lt_check, new PBString( "hh:mm AM/PM" ) );

		// Same tense switch as in uo_email_act_officers; ls_type becomes the mail's reason line.
		if ( (bool)( ib_auto == new PBBoolean( true ) ) )
		{
			ls_message = new PBString( "This Request has been suspended from " ) + ls_ass_date + new PBString( " to " ) + ls_due_date;
			ls_type    = new PBString( "Request has been suspended" );
		}
		else
		{
			ls_message = new PBString( "This Request will be suspended from " ) + ls_ass_date + new PBString( " to " ) + ls_due_date;
			ls_type    = new PBString( "Request will be suspended" );
		}

		lstr_email.s_message = c__f_rs_build_email_body.f_rs_build_email_body( il_request, (PBLong)new PBInt( 0 ), ls_message, istr_reason, istr_email_type );
		lstr_email.s_reason  = ls_type;
		c__f_rs_send_mail.f_rs_send_mail( lstr_email );

		// Request-level notification: action id 0, officer type 'R', log type 'D', class 'R'.
		lstr_notif.s_request_id   = il_request;
		lstr_notif.s_action_id    = (PBLong)new PBInt( 0 );
		lstr_notif.s_officer_code = istr_officer;
		lstr_notif.s_officer_type = new PBString( "R" );
		lstr_notif.s_log_type     = new PBString( "D" );
		lstr_notif.s_comments     = ls_message;
		lstr_notif.s_auto_ind     = new PBString( "N" );
		lstr_notif.s_class        = new PBString( "R" );
		c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>( ref lstr_notif );

		// The event is keyed by the request id, converted to decimal for s_key_id.
		lstr_event.s_key_id.AssignFrom( (PBDecimal)il_request );
		lstr_event.s_class = new PBString( "R" );
		lstr_event.s_type  = new PBString( "Suspend" );

		ls_message = new PBString( "Request is suspended from " ) + ls_ass_date + new PBString( " to " ) + ls_due_date + new PBString( "set by " ) + ls_officer + new PBString( " reason " ) + istr_reason;
		lstr_event.s_desc = ls_message;
		c__f_rs_set_event_entry.f_rs_set_event_entry( lstr_event );

		// True only when ib_auto is true, so a scheduled suspension leaves the request status
		// untouched here.
		if ( !(bool)( ib_auto == new PBBoolean( false ) ) )
		{
			// Current status, date and time are read first so the audit entries can record old
			// against new values.
			lv_into = new IPBValue[] { ls_status, ldt_date, ldt_time };
			lst_select = new DBStatement( new string[] {
				"select status_code,status_date,status_time     from sr_requests    where request_id = ",
				" " }, new IPBValue[] { il_request } );
			lst_select = new DBStatement( lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) } );
			PBSQL.Select( PBSession.CurrentSession.rtthis, lst_select, new IPBValue[] { il_request }, lv_into, new PBDataType[] { PBDataType.String, PBDataType.DateTime, PBDataType.DateTime }, c__traveller.GetCurrentApplication().sqlca );
			ls_status = (PBString)lv_into[0];
			ldt_date  = (PBDateTime)lv_into[1];
			ldt_time  = (PBDateTime)lv_into[2];

			ll_create = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			// Audit key fields: user from istr_user_id, log REQUEST/DETAIL, type M, and the
			// request id as text.
			ls_user     = istr_user_id;
			ls_log      = new PBString( "REQUEST" );
			ls_two      = new PBString( "DETAIL" );
			ls_type2    = new PBString( "M" );
			ls_key      = PBSystemFunctions.String( (PBAny)il_request );
			ls_category = new PBString( "STATUS" );

			// Code 31 descriptions turn the old and new status codes into readable text for the
			// STATUS audit entry.
			lstr_call.s_code_no = new PBInt( 31 );
			lstr_call.s_key1    = ls_status;
			ls_message   = c__f_rs_get_code_desc.f_rs_get_code_desc( lstr_call );
			ls_old_value = ls_message;
			lstr_call.s_code_no = new PBInt( 31 );
			lstr_call.s_key1    = new PBString( "SUSPENDED" );
			ls_message   = c__f_rs_get_code_desc.f_rs_get_code_desc( lstr_call );
			ls_new_value = ls_message;
			c__f_rs_write_audit_entry.f_rs_write_audit_entry( ref ls_user, ls_log, ls_two, ls_category, ls_type2, ls_key, ls_old_value, ls_new_value );

			// Old value is the stored status date; new value is today.
			ls_category  = new PBString( "STATUS DATE" );
			ld_check     = PBSystemFunctions.Date( (PBAny)ldt_date );
			ls_old_value = PBSystemFunctions.String( (PBAny)ld_check, new PBString( "dd-mmm-yyyy" ) );
			ld_check     = PBSystemFunctions.Today();
			ls_new_value = PBSystemFunctions.String( (PBAny)ld_check, new PBString( "dd-mmm-yyyy" ) );
			c__f_rs_write_audit_entry.f_rs_write_audit_entry( ref ls_user, ls_log, ls_two, ls_category, ls_type2, ls_key, ls_old_value, ls_new_value );

			ls_category  = new PBString( "STATUS TIME" );
			lt_check     = PBSystemFunctions.Time( (PBAny)ldt_time );
			ls_old_value = PBSystemFunctions.String( (PBAny)lt_check, new PBString( "hh:mm AM/PM" ) );
			// lt_check now holds the current time and ld_check still holds today, which the next
			// two lines combine.
			lt_check     = PBSystemFunctions.Now();
			ls_new_value = PBSystemFunctions.String( (PBAny)lt_check, new PBString( "hh:mm AM/PM" ) );
			c__f_rs_write_audit_entry.f_rs_write_audit_entry( ref ls_user, ls_log, ls_two, ls_category, ls_type2, ls_key, ls_old_value, ls_new_value );

			// ldt_date is today at midnight and ldt_time today plus the current time, the same
			// date/time column split used by the inserts.
			ldt_date = PBSystemFunctions.DateTime( (PBAny)ld_check );
			ldt_time = PBSystemFunctions.DateTime( ld_check, lt_check );

			// Manual commit wraps the status update, and AutoCommit is turned back on after the
			// commit; the update is committed whatever its SQLCode.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( false );
			ls_message = new PBString( "SUSPENDED" );
			lst_update = new DBStatement( new string[] {
				"update sr_requests    SET status_code = ",
				",   status_date = ",
				",   status_time = ",
				"    WHERE request_id = ",
				" " }, new IPBValue[] { ls_message, ldt_date, ldt_time, il_request } );
			PBSQL.Update( PBSession.CurrentSession.rtthis, lst_update, new IPBValue[] { ls_message, ldt_date, ldt_time, il_request }, c__traveller.GetCurrentApplication().sqlca );
			ll_create = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			PBSQL.Commit( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
			ll_create = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( true );
		}
	}

	/// <summary>
	/// Suspends tasks that have not started, meaning non-finalised sr_assigned_to rows of
	/// il_request whose outcome_code is 'NORESPONSE'. For each one it writes an 'X' timer entry at
	/// the suspension end, mails and notifies the task officer, logs an event, audits the status,
	/// date and time change, sets the row to SUSPENDED, and inserts an open sr_suspend_det row with
	/// its own text id holding istr_reason. Each database change is committed separately per task.
	/// </summary>
	[PBFunction(Declaration="public subroutine uo_susp_unstarted_acts ( )", Modifier=PBModifier.Public)]
	public virtual void uo_susp_unstarted_acts( ) 
	{
		//----------------------------------------------------------
		// Variable declarations

		PBLong ll_count = PBLong.DefaultValue;
		PBUnboundedLongArray ll_action = new PBUnboundedLongArray();
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_fncts = PBLong.DefaultValue;
		PBLong ll_action1 = PBLong.DefaultValue;
		PBLong ll_act_txt = PBLong.DefaultValue;
		PBLong ll_sus_txt = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_ass_date = PBString.DefaultValue;
		PBString ls_due_date = PBString.DefaultValue;
		PBUnboundedStringArray ls_officer_code1 = new PBUnboundedStringArray();
		PBString ls_officer_code = PBString.DefaultValue;
		PBString ls_key = PBString.DefaultValue;
		PBString ls_type2 = PBString.DefaultValue;
		PBString ls_status = PBString.DefaultValue;
		PBString ls_log = PBString.DefaultValue;
		PBString ls_two = PBString.DefaultValue;
		PBString ls_category = PBString.DefaultValue;
		PBString ls_old_value = PBString.DefaultValue;
		PBString ls_new_value = PBString.DefaultValue;
		PBString ls_destroy = PBString.DefaultValue;
		PBString ls_no = PBString.DefaultValue;
		PBString ls_yes = PBString.DefaultValue;
		PBString ls_act_officer = PBString.DefaultValue;
		PBString ls_check = PBString.DefaultValue;
		PBDate ld_check = PBDate.DefaultValue;
		PBTime lt_check = PBTime.DefaultValue;
		PBUnboundedDateTimeArray ldt_ass1 = new PBUnboundedDateTimeArray();
		PBDateTime ldt_ass = PBDateTime.DefaultValue;
		PBDateTime ldt_date = PBDateTime.DefaultValue;
		PBDateTime ldt_time = PBDateTime.DefaultValue;
		c__st_rs_req_mail lstr_email = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_req_mail ) );
		c__st_rs_code_ret lstr_call = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_code_ret ) );
		c__st_rs_notify_ret lstr_notif = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_notify_ret ) );
		c__st_rs_event_ret lstr_event = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_event_ret ) );
		DBCursor ls_DBCursor1 = null;
		IPBValue[] lv_fetch;
		IPBValue[] lv_into;
		DBStatement lst_select;
		DBStatement lst_update;
		DBStatement lst_insert;

		//----------------------------------------------------------
		// Script

		ls_yes     = new PBString( "Y" );
		ls_no      = new PBString( "N" );
		ls_destroy = new PBString( "NORESPONSE" );

		// outcome_code = 'NORESPONSE' picks unstarted tasks; uo_susp_started_acts uses <> on the
		// same column, and a null outcome_code matches neither.
		ls_DBCursor1 = new DBCursor( "__DBVARPrefix_c9", new string[] {
			"   select responsible_code,assign_date,action_id    from sr_assigned_to    where request_id = ",
			"    and outcome_code = ",
			"    and finalised_ind = ",
			" " }, new IPBValue[] { il_request, ls_destroy, ls_no }, c__traveller.GetCurrentApplication().sqlca );
		PBSQL.Open( PBSession.CurrentSession.rtthis, ls_DBCursor1 );

		ll_row   = (PBLong)new PBInt( 0 );
		ll_count = (PBLong)new PBInt( 0 );

		// Same fetch-until-nonzero pattern as in uo_email_act_officers; three parallel arrays
		// share one index.
		while ( (bool)( ll_count == (PBLong)new PBInt( 0 ) ) )
		{
			lv_fetch = new IPBValue[] { ls_officer_code, ldt_ass, ll_action1 };
			PBSQL.Fetch( PBSession.CurrentSession.rtthis, ls_DBCursor1, new DBStatement( new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) }, DBFetchDirection.Next ), new PBDataType[] { PBDataType.String, PBDataType.DateTime, PBDataType.Long }, lv_fetch );
			ls_officer_code = (PBString)lv_fetch[0];
			ldt_ass         = (PBDateTime)lv_fetch[1];
			ll_action1      = (PBLong)lv_fetch[2];

			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			if ( (bool)( ll_count == (PBLong)new PBInt( 0 ) ) )
			{
				ll_row += (PBLong)new PBInt( 1 );
				(( PBArray)ls_officer_code1 )[ls_officer_code1.Extend ( (int)(ll_row)) ] =  ( ls_officer_code ); 
				(( PBArray)ldt_ass1 )[ldt_ass1.Extend ( (int)(ll_row)) ] =  ( ldt_ass ); 
				(( PBArray)ll_action )[ll_action.Extend ( (int)(ll_row)) ] =  ( ll_action1 ); 
			}
		}

		PBSQL.Close( PBSession.CurrentSession.rtthis, ls_DBCursor1 );

		// The bound is taken from ll_action; all three arrays were extended together, so their
		// bounds agree.
		ll_fncts = PBSystemFunctions.UpperBound( (PBAny)ll_action );
		ll_row   = (PBLong)new PBInt( 0 );

		while ( (bool)( ll_row < ll_fncts ) )
		{
			ll_row += (PBLong)new PBInt( 1 );
			ls_officer_code = (PBString)((PBArray)ls_officer_code1)[ll_row]; 
			ldt_ass         = (PBDateTime)((PBArray)ldt_ass1)[ll_row]; 
			ll_action1      = (PBLong)((PBArray)ll_action)[ll_row]; 
			// Each task gets its own 'X' timer entry at the suspension end, keyed by its action
			// id.
			c__f_rs_write_timer_entry.f_rs_write_timer_entry( ref idt_due_date, idt_due_time, il_request, ll_action1, new PBString( "X" ), new PBString( "" ) );

			lstr_email.s_officer_id = ls_officer_code;
			lstr_email.s_req_id     = il_request;

			// Start and end text is rebuilt for every task from the shared idt_* fields, so all
			// tasks show the same period.
			ld_check    = PBSystemFunctions.Date( (PBAny)idt_ass_date );
			lt_check    = PBSystemFunctions.Time( (PBAny)idt_ass_time );
			ls_ass_date = PBSystemFunctions.String( (PBAny)ld_check, new PBString( "dd-mmm-yyyy" ) ) + new PBString( " @ " ) + PBSystemFunctions.String( (PBAny)lt_check, new PBString( "hh:mm AM/PM" ) );
			ld_check    = PBSystemFunctions.Date( (PBAny)idt_due_date );
			lt_check    = PBSystemFunctions.Time( (PBAny)idt_due_time );
			ls_due_date = PBSystemFunctions.String( (PBAny)ld_check, new PBString( "dd-mmm-yyyy" ) ) + new PBString( " @ " ) + PBSystemFunctions.String( (PBAny)lt_check, new PBString( "hh:mm AM/PM" ) );
			ls_message  = new PBString( "This Task has been suspended from " ) + ls_ass_date + new PBString( " to " ) + ls_due_date;
			// Unlike the request-level mail, the body here is built with the task's action id.
			lstr_email.s_message = c__f_rs_build_email_body.f_rs_build_email_body( il_request, ll_action1, ls_message, istr_reason, istr_email_type );
			lstr_email.s_reason  = new PBString( "Task has been suspended" );
			c__f_rs_send_mail.f_rs_send_mail( lstr_email );

			lstr_notif.s_request_id   = il_request;
			lstr_notif.s_action_id    = ll_action1;
			lstr_notif.s_officer_code = ls_officer_code;
			lstr_notif.s_officer_type = new PBString( "A" );
			lstr_notif.s_log_type     = new PBString( "E" );

			ls_message = new PBString( "This Task has been suspended from " ) + ls_ass_date + new PBString( " to " ) + ls_due_date;
			lstr_notif.s_comments = ls_message;
			lstr_notif.s_auto_ind = new PBString( "N" );
			lstr_notif.s_class    = new PBString( "A" );
			c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>( ref lstr_notif );

			// Task-level event keyed by the action id with class 'A'.
			lstr_event.s_key_id.AssignFrom( (PBDecimal)ll_action1 );
			lstr_event.s_class = new PBString( "A" );
			lstr_event.s_type  = new PBString( "Suspend" );

			ls_message = new PBString( "Suspended Task from " ) + ls_ass_date + new PBString( " to " ) + ls_due_date;
			lstr_event.s_desc = ls_message;
			c__f_rs_set_event_entry.f_rs_set_event_entry( lstr_event );

			// Reads the task's current status and outcome date/time for the audit entries.
			lv_into = new IPBValue[] { ls_status, ldt_date, ldt_time };
			lst_select = new DBStatement( new string[] {
				"select status_code,outcome_date,outcome_time     from sr_assigned_to    where action_id = ",
				" " }, new IPBValue[] { ll_action1 } );
			lst_select = new DBStatement( lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) } );
			PBSQL.Select( PBSession.CurrentSession.rtthis, lst_select, new IPBValue[] { ll_action1 }, lv_into, new PBDataType[] { PBDataType.String, PBDataType.DateTime, PBDataType.DateTime }, c__traveller.GetCurrentApplication().sqlca );
			ls_status = (PBString)lv_into[0];
			ldt_date  = (PBDateTime)lv_into[1];
			ldt_time  = (PBDateTime)lv_into[2];

			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			// ls_officer_code is reused as the audit user; the task officer read above is no
			// longer needed in this pass.
			ls_officer_code = istr_user_id;
			ls_log          = new PBString( "ACTION" );
			ls_two          = new PBString( "DETAIL" );
			ls_type2        = new PBString( "M" );
			ls_key          = PBSystemFunctions.String( (PBAny)ll_action1 );
			ls_category     = new PBString( "STATUS" );

			lstr_call.s_code_no = new PBInt( 31 );
			lstr_call.s_key1    = ls_status;
			ls_message   = c__f_rs_get_code_desc.f_rs_get_code_desc( lstr_call );
			ls_old_value = ls_message;
			lstr_call.s_code_no = new PBInt( 31 );
			lstr_call.s_key1    = new PBString( "SUSPENDED" );
			ls_message   = c__f_rs_get_code_desc.f_rs_get_code_desc( lstr_call );
			ls_new_value = ls_message;
			c__f_rs_write_audit_entry.f_rs_write_audit_entry( ref ls_officer_code, ls_log, ls_two, ls_category, ls_type2, ls_key, ls_old_value, ls_new_value );

			ls_category  = new PBString( "STATUS DATE" );
			ld_check     = PBSystemFunctions.Date( (PBAny)ldt_date );
			ls_old_value = PBSystemFunctions.String( (PBAny)ld_check, new PBString( "dd-mmm-yyyy" ) );
			// New status date is today and new status time the current time, as for the request.
			ld_check     = PBSystemFunctions.Today();
			ls_new_value = PBSystemFunctions.String( (PBAny)ld_check, new PBString( "dd-mmm-yyyy" ) );
			c__f_rs_write_audit_entry.f_rs_write_audit_entry( ref ls_officer_code, ls_log, ls_two, ls_category, ls_type2, ls_key, ls_old_value, ls_new_value );

			ls_category  = new PBString( "STATUS TIME" );
			lt_check     = PBSystemFunctions.Time( (PBAny)ldt_time );
			ls_old_value = PBSystemFunctions.String( (PBAny)lt_check, new PBString( "hh:mm AM/PM" ) );
			lt_check     = PBSystemFunctions.Now();
			ls_new_value = PBSystemFunctions.String( (PBAny)lt_check, new PBString( "hh:mm AM/PM" ) );
			c__f_rs_write_audit_entry.f_rs_write_audit_entry( ref ls_officer_code, ls_log, ls_two, ls_category, ls_type2, ls_key, ls_old_value, ls_new_value );

			ldt_date = PBSystemFunctions.DateTime( (PBAny)ld_check );
			ldt_time = PBSystemFunctions.DateTime( ld_check, lt_check );

			// Status SUSPENDED with today's outcome date and time, committed at once for this
			// task.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( false );
			ls_message = new PBString( "SUSPENDED" );
			lst_update = new DBStatement( new string[] {
				"update sr_assigned_to    SET status_code = ",
				",   outcome_date = ",
				",   outcome_time = ",
				"    WHERE action_id = ",
				" " }, new IPBValue[] { ls_message, ldt_date, ldt_time, ll_action1 } );
			PBSQL.Update( PBSession.CurrentSession.rtthis, lst_update, new IPBValue[] { ls_message, ldt_date, ldt_time, ll_action1 }, c__traveller.GetCurrentApplication().sqlca );
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			PBSQL.Commit( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( true );

			ll_act_txt     = (PBLong)new PBInt( 0 );
			ls_yes         = new PBString( "Y" );
			ls_no          = new PBString( "N" );
			// A fresh number from f_rs_set_othr_no identifies this detail row's suspend text; the
			// act_* columns start empty (officer '', auto 'N', text id 0).
			ll_sus_txt     = c__f_rs_set_othr_no.f_rs_set_othr_no();
			ls_act_officer = new PBString( "" );
			ls_check       = new PBString( "N" );

			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( false );
			// open_ind 'Y' marks the row as waiting for reactivation, which is what
			// uo_activate_acts selects. sus_set_date/time repeat the suspension start, and
			// sus_auto_ind is fixed at 'N' here.
			lst_insert = new DBStatement( new string[] {
				"insert INTO sr_suspend_det    (request_id,   action_id,   open_ind,   suspend_date,   suspend_time,   activate_date,   activate_time,   sus_set_date,   sus_set_time,   sus_officer,   sus_auto_ind,   sus_txt_id,   act_officer,   act_auto_ind,   act_txt_id)   VALUES (",
				",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
				",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
				")" }, new IPBValue[] { il_request, ll_action1, ls_yes, idt_ass_date, idt_ass_time, idt_due_date, idt_due_time, idt_ass_date, idt_ass_time, istr_officer, ls_check, ll_sus_txt, ls_act_officer, ls_no, ll_act_txt } );
			PBSQL.Insert( PBSession.CurrentSession.rtthis, lst_insert, new IPBValue[] { il_request, ll_action1, ls_yes, idt_ass_date, idt_ass_time, idt_due_date, idt_due_time, idt_ass_date, idt_ass_time, istr_officer, ls_check, ll_sus_txt, ls_act_officer, ls_no, ll_act_txt }, c__traveller.GetCurrentApplication().sqlca );
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			PBSQL.Commit( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( true );

			// Stores istr_reason under the text id just written to sus_txt_id.
			c__f_rs_set_sus_act_text.f_rs_set_sus_act_text( ll_sus_txt, istr_reason );
		}
	}

	/// <summary>
	/// Suspends the other non-finalised tasks of il_request, those whose outcome_code is not
	/// 'NORESPONSE'. It follows the same per-task steps as uo_susp_unstarted_acts, but also fetches
	/// outcome_code and sends no mail or notification for rows already at outcome 'SUSPENDED', such
	/// as the unfinalised suspend action from uo_create_susp_action. Those rows still get the timer
	/// entry, event, audit, status update and detail row.
	/// </summary>
	[PBFunction(Declaration="public subroutine uo_susp_started_acts ( )", Modifier=PBModifier.Public)]
	public virtual void uo_susp_started_acts( ) 
	{
		//----------------------------------------------------------
		// Variable declarations

		PBLong ll_count = PBLong.DefaultValue;
		PBUnboundedLongArray ll_action = new PBUnboundedLongArray();
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_fncts = PBLong.DefaultValue;
		PBLong ll_action1 = PBLong.DefaultValue;
		PBLong ll_act_txt = PBLong.DefaultValue;
		PBLong ll_sus_txt = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_ass_date = PBString.DefaultValue;
		PBString ls_due_date = PBString.DefaultValue;
		PBUnboundedStringArray ls_officer_code1 = new PBUnboundedStringArray();
		PBString ls_officer_code = PBString.DefaultValue;
		PBString ls_key = PBString.DefaultValue;
		PBString ls_type2 = PBString.DefaultValue;
		PBString ls_status = PBString.DefaultValue;
		PBUnboundedStringArray ls_comment1 = new PBUnboundedStringArray();
		PBString ls_log = PBString.DefaultValue;
		PBString ls_two = PBString.DefaultValue;
		PBString ls_category = PBString.DefaultValue;
		PBString ls_old_value = PBString.DefaultValue;
		PBString ls_new_value = PBString.DefaultValue;
		PBString ls_destroy = PBString.DefaultValue;
		PBString ls_no = PBString.DefaultValue;
		PBString ls_yes = PBString.DefaultValue;
		PBString ls_act_officer = PBString.DefaultValue;
		PBString ls_check = PBString.DefaultValue;
		PBString ls_comment = PBString.DefaultValue;
		PBDate ld_check = PBDate.DefaultValue;
		PBTime lt_check = PBTime.DefaultValue;
		PBUnboundedDateTimeArray ldt_ass1 = new PBUnboundedDateTimeArray();
		PBDateTime ldt_ass = PBDateTime.DefaultValue;
		PBDateTime ldt_date = PBDateTime.DefaultValue;
		PBDateTime ldt_time = PBDateTime.DefaultValue;
		c__st_rs_req_mail lstr_email = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_req_mail ) );
		c__st_rs_code_ret lstr_call = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_code_ret ) );
		c__st_rs_notify_ret lstr_notif = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_notify_ret ) );
		c__st_rs_event_ret lstr_event = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_event_ret ) );
		DBCursor ls_DBCursor2 = null;
		IPBValue[] lv_fetch;
		IPBValue[] lv_into;
		DBStatement lst_select;
		DBStatement lst_update;
		DBStatement lst_insert;

		//----------------------------------------------------------
		// Script

		ls_yes     = new PBString( "Y" );
		ls_no      = new PBString( "N" );
		ls_destroy = new PBString( "NORESPONSE" );

		ls_DBCursor2 = new DBCursor( "__DBVARPrefix_c9", new string[] {
			"   select responsible_code,assign_date,action_id,outcome_code    from sr_assigned_to    where request_id = ",
			"    and outcome_code <> ",
			"    and finalised_ind = ",
			" " }, new IPBValue[] { il_request, ls_destroy, ls_no }, c__traveller.GetCurrentApplication().sqlca );
		PBSQL.Open( PBSession.CurrentSession.rtthis, ls_DBCursor2 );

		ll_row   = (PBLong)new PBInt( 0 );
		ll_count = (PBLong)new PBInt( 0 );

		while ( (bool)( ll_count == (PBLong)new PBInt( 0 ) ) )
		{
			// ls_comment holds outcome_code here, not a comment.
			lv_fetch = new IPBValue[] { ls_officer_code, ldt_ass, ll_action1, ls_comment };
			PBSQL.Fetch( PBSession.CurrentSession.rtthis, ls_DBCursor2, new DBStatement( new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) }, DBFetchDirection.Next ), new PBDataType[] { PBDataType.String, PBDataType.DateTime, PBDataType.Long, PBDataType.String }, lv_fetch );
			ls_officer_code = (PBString)lv_fetch[0];
			ldt_ass         = (PBDateTime)lv_fetch[1];
			ll_action1      = (PBLong)lv_fetch[2];
			ls_comment      = (PBString)lv_fetch[3];

			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			if ( (bool)( ll_count == (PBLong)new PBInt( 0 ) ) )
			{
				ll_row += (PBLong)new PBInt( 1 );
				(( PBArray)ls_officer_code1 )[ls_officer_code1.Extend ( (int)(ll_row)) ] =  ( ls_officer_code ); 
				(( PBArray)ldt_ass1 )[ldt_ass1.Extend ( (int)(ll_row)) ] =  ( ldt_ass ); 
				(( PBArray)ll_action )[ll_action.Extend ( (int)(ll_row)) ] =  ( ll_action1 ); 
				(( PBArray)ls_comment1 )[ls_comment1.Extend ( (int)(ll_row)) ] =  ( ls_comment ); 
			}
		}

		PBSQL.Close( PBSession.CurrentSession.rtthis, ls_DBCursor2 );

		ll_fncts = PBSystemFunctions.UpperBound( (PBAny)ll_action );
		ll_row   = (PBLong)new PBInt( 0 );

		while ( (bool)( ll_row < ll_fncts ) )
		{
			ll_row += (PBLong)new PBInt( 1 );
			ls_officer_code = (PBString)((PBArray)ls_officer_code1)[ll_row]; 
			ldt_ass         = (PBDateTime)((PBArray)ldt_ass1)[ll_row]; 
			ll_action1      = (PBLong)((PBArray)ll_action)[ll_row]; 
			ls_comment      = (PBString)((PBArray)ls_comment1)[ll_row]; 
			c__f_rs_write_timer_entry.f_rs_write_timer_entry( ref idt_due_date, idt_due_time, il_request, ll_action1, new PBString( "X" ), new PBString( "" ) );

			// Mail and notification go only to tasks whose outcome is not already SUSPENDED.
			if ( !(bool)( ls_comment == new PBString( "SUSPENDED" ) ) )
			{
				lstr_email.s_officer_id = ls_officer_code;
				lstr_email.s_req_id     = il_request;

				ld_check    = PBSystemFunctions.Date( (PBAny)idt_ass_date );
				lt_check    = PBSystemFunctions.Time( (PBAny)idt_ass_time );
				ls_ass_date = PBSystemFunctions.String( (PBAny)ld_check, new PBString( "dd-mmm-yyyy" ) ) + new PBString( " @ " ) + PBSystemFunctions.String( (PBAny)lt_check, new PBString( "hh:mm AM/PM" ) );
				ld_check    = PBSystemFunctions.Date( (PBAny)idt_due_date );
				lt_check    = PBSystemFunctions.Time( (PBAny)idt_due_time );
				ls_due_date = PBSystemFunctions.String( (PBAny)ld_check, new PBString( "dd-mmm-yyyy" ) ) + new PBString( " @ " ) + PBSystemFunctions.String( (PBAny)lt_check, new PBString( "hh:mm AM/PM" ) );

				ls_message = new PBString( "This Task has been suspended from " ) + ls_ass_date + new PBString( " to " ) + ls_due_date;
				lstr_email.s_message = c__f_rs_build_email_body.f_rs_build_email_body( il_request, ll_action1, ls_message, istr_reason, istr_email_type );
				lstr_email.s_reason  = new PBString( "Task has been suspended" );
				c__f_rs_send_mail.f_rs_send_mail( lstr_email );

				lstr_notif.s_request_id   = il_request;
				lstr_notif.s_action_id    = ll_action1;
				lstr_notif.s_officer_code = ls_officer_code;
				lstr_notif.s_officer_type = new PBString( "A" );
				lstr_notif.s_log_type     = new PBString( "E" );

				ls_message = new PBString( "This Task has been suspended from " ) + ls_ass_date + new PBString( " to " ) + ls_due_date;
				lstr_notif.s_comments = ls_message;
				lstr_notif.s_auto_ind = new PBString( "N" );
				lstr_notif.s_class    = new PBString( "A" );
				c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>( ref lstr_notif );
			}

			// The event, audit, update and detail insert below run for every fetched task,
			// including those skipped above.
			lstr_event.s_key_id.AssignFrom( (PBDecimal)ll_action1 );
			lstr_event.s_class = new PBString( "A" );
			lstr_event.s_type  = new PBString( "Suspend" );

			ls_message = new PBString( "Suspended Task from " ) + ls_ass_date + new PBString( " to " ) + ls_due_date;
			lstr_event.s_desc = ls_message;
			c__f_rs_set_event_entry.f_rs_set_event_entry( lstr_event );

			lv_into = new IPBValue[] { ls_status, ldt_date, ldt_time };
			lst_select = new DBStatement( new string[] {
				"select status_code,outcome_date,outcome_time     from sr_assigned_to    where action_id = ",
				" " }, new IPBValue[] { ll_action1 } );
			lst_select = new DBStatement( lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) } );
			PBSQL.Select( PBSession.CurrentSession.rtthis, lst_select, new IPBValue[] { ll_action1 }, lv_into, new PBDataType[] { PBDataType.String, PBDataType.DateTime, PBDataType.DateTime }, c__traveller.GetCurrentApplication().sqlca );
			ls_status = (PBString)lv_into[0];
			ldt_date  = (PBDateTime)lv_into[1];
			ldt_time  = (PBDateTime)lv_into[2];

			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			ls_officer_code = istr_user_id;
			ls_log          = new PBString( "ACTION" );
			ls_two          = new PBString( "DETAIL" );
			ls_type2        = new PBString( "M" );
			ls_key          = PBSystemFunctions.String( (PBAny)ll_action1 );
			ls_category     = new PBString( "STATUS" );

			lstr_call.s_code_no = new PBInt( 31 );
			lstr_call.s_key1    = ls_status;
			ls_message   = c__f_rs_get_code_desc.f_rs_get_code_desc( lstr_call );
			ls_old_value = ls_message;
			lstr_call.s_code_no = new PBInt( 31 );
			lstr_call.s_key1    = new PBString( "SUSPENDED" );
			ls_message   = c__f_rs_get_code_desc.f_rs_get_code_desc( lstr_call );
			ls_new_value = ls_message;
			c__f_rs_write_audit_entry.f_rs_write_audit_entry( ref ls_officer_code, ls_log, ls_two, ls_category, ls_type2, ls_key, ls_old_value, ls_new_value );

			ls_category  = new PBString( "STATUS DATE" );
			ld_check     = PBSystemFunctions.Date( (PBAny)ldt_date );
			ls_old_value = PBSystemFunctions.String( (PBAny)ld_check, new PBString( "dd-mmm-yyyy" ) );
			ld_check     = PBSystemFunctions.Today();
			ls_new_value = PBSystemFunctions.String( (PBAny)ld_check, new PBString( "dd-mmm-yyyy" ) );
			c__f_rs_write_audit_entry.f_rs_write_audit_entry( ref ls_officer_code, ls_log, ls_two, ls_category, ls_type2, ls_key, ls_old_value, ls_new_value );

			ls_category  = new PBString( "STATUS TIME" );
			lt_check     = PBSystemFunctions.Time( (PBAny)ldt_time );
			ls_old_value = PBSystemFunctions.String( (PBAny)lt_check, new PBString( "hh:mm AM/PM" ) );
			lt_check     = PBSystemFunctions.Now();
			ls_new_value = PBSystemFunctions.String( (PBAny)lt_check, new PBString( "hh:mm AM/PM" ) );
			c__f_rs_write_audit_entry.f_rs_write_audit_entry( ref ls_officer_code, ls_log, ls_two, ls_category, ls_type2, ls_key, ls_old_value, ls_new_value );

			ldt_date = PBSystemFunctions.DateTime( (PBAny)ld_check );
			ldt_time = PBSystemFunctions.DateTime( ld_check, lt_check );

			// Each task's status update is committed on its own before the detail insert starts.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( false );
			ls_message = new PBString( "SUSPENDED" );
			lst_update = new DBStatement( new string[] {
				"update sr_assigned_to    SET status_code = ",
				",   outcome_date = ",
				",   outcome_time = ",
				"    WHERE action_id = ",
				" " }, new IPBValue[] { ls_message, ldt_date, ldt_time, ll_action1 } );
			PBSQL.Update( PBSession.CurrentSession.rtthis, lst_update, new IPBValue[] { ls_message, ldt_date, ldt_time, ll_action1 }, c__traveller.GetCurrentApplication().sqlca );
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			PBSQL.Commit( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( true );

			ll_act_txt     = (PBLong)new PBInt( 0 );
			ls_yes         = new PBString( "Y" );
			ls_no          = new PBString( "N" );
			// Every task gets its own detail row and text id, as in uo_susp_unstarted_acts.
			ll_sus_txt     = c__f_rs_set_othr_no.f_rs_set_othr_no();
			ls_act_officer = new PBString( "" );
			ls_check       = new PBString( "N" );

			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( false );
			lst_insert = new DBStatement( new string[] {
				"insert INTO sr_suspend_det    (request_id,   action_id,   open_ind,   suspend_date,   suspend_time,   activate_date,   activate_time,   sus_set_date,   sus_set_time,   sus_officer,   sus_auto_ind,   sus_txt_id,   act_officer,   act_auto_ind,   act_txt_id)   VALUES (",
				",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
				",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
				")" }, new IPBValue[] { il_request, ll_action1, ls_yes, idt_ass_date, idt_ass_time, idt_due_date, idt_due_time, idt_ass_date, idt_ass_time, istr_officer, ls_check, ll_sus_txt, ls_act_officer, ls_no, ll_act_txt } );
			PBSQL.Insert( PBSession.CurrentSession.rtthis, lst_insert, new IPBValue[] { il_request, ll_action1, ls_yes, idt_ass_date, idt_ass_time, idt_due_date, idt_due_time, idt_ass_date, idt_ass_time, istr_officer, ls_check, ll_sus_txt, ls_act_officer, ls_no, ll_act_txt }, c__traveller.GetCurrentApplication().sqlca );
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			PBSQL.Commit( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( true );

			c__f_rs_set_sus_act_text.f_rs_set_sus_act_text( ll_sus_txt, istr_reason );
		}
	}

	/// <summary>
	/// Inserts the suspend action and the request-level suspend detail, returning 0 when the action
	/// insert succeeds and -1 with ws_error set when it fails. A date_from that is null or falls in
	/// year 1 or 1900 counts as missing: a year-1900 value gives ib_auto true and a start of
	/// Today() plus Now(), while any other date keeps date_from and sets ib_auto false. On success
	/// it also fills il_action and the idt_* fields that the follow-up methods read.
	/// </summary>
	[PBFunction(Declaration="public function integer uo_create_susp_action ( long request_id, datetime date_from, datetime date_to, string comment, ref string ws_error )", Modifier=PBModifier.Public)]
	public virtual PBInt uo_create_susp_action( PBLong request_id, PBDateTime date_from, PBDateTime date_to, PBString comment, ref PBString ws_error ) 
	{
		//----------------------------------------------------------
		// Variable declarations

		PBLong ll_txt_id = PBLong.DefaultValue;
		PBLong ll_create = PBLong.DefaultValue;
		PBString ls_ws = PBString.DefaultValue;
		PBString ls_date = PBString.DefaultValue;
		PBDateTime ldt_from = PBDateTime.DefaultValue;
		PBDateTime ldt_to = PBDateTime.DefaultValue;
		DBStatement lst_insert;

		//----------------------------------------------------------
		// Script

		if ( (bool)( PBSystemFunctions.Year( PBSystemFunctions.Date( (PBAny)date_from ) ) == new PBInt( 1900 ) | PBSystemFunctions.Year( PBSystemFunctions.Date( (PBAny)date_from ) ) == new PBInt( 1 ) | PBSystemFunctions.IsNull( (PBAny)date_from ) ) )
		{
			// Year 1 and 1900 are handled like null; ib_auto and the replaced date_from decide
			// tense and timer entries further on.
			ib_auto   = new PBBoolean( true );
			date_from = PBSystemFunctions.DateTime( PBSystemFunctions.Today(), PBSystemFunctions.Now() );
		}
		else
		{
			ib_auto = new PBBoolean( false );
		}

		// Manual commit mode lets the inserts below be committed or rolled back explicitly; this
		// method does not switch AutoCommit back on.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( false );

		// il_action is the new action's id, used as action_id of the sr_assigned_to row and later
		// by the notes, timer and mail steps.
		il_action = c__f_get_action_id.f_get_action_id();
		// ldt_from and ldt_to keep only the day (midnight), while date_from and date_to keep the
		// full timestamp; the inserts put the first into *_date columns and the second into *_time
		// columns.
		ldt_from  = PBSystemFunctions.DateTime( (PBAny)PBSystemFunctions.Date( (PBAny)date_from ) );
		ldt_to    = PBSystemFunctions.DateTime( (PBAny)PBSystemFunctions.Date( (PBAny)date_to ) );

		// The suspend action goes to istr_resp_officer with booked and outcome set to the end of
		// the suspension, reason 'SUSPEND', outcome 'SUSPENDED', status 'OPEN' and finalised 'N';
		// position_no and after_pos_no are fixed at 999.
		lst_insert = new DBStatement( new string[] {
			"insert into sr_assigned_to (request_id,   action_id,   responsible_code,   assign_date,   assign_time,   booked_date,   booked_time,   outcome_date,   outcome_time,   action_format,   reason_assigned,   outcome_code,   status_code,   priority_code,   finalised_ind,   in_time_ind,   escalated_ind,   position_no,   after_pos_no)   values (",
			",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
			",   'D',   'SUSPEND',   'SUSPENDED',   'OPEN',   ",
			",   'N',   'Y',   'N',   999,   999)" }, new IPBValue[] { request_id, il_action, istr_resp_officer, ldt_from, date_from, ldt_to, date_to, ldt_to, date_to, istr_priority } );
		PBSQL.Insert( PBSession.CurrentSession.rtthis, lst_insert, new IPBValue[] { request_id, il_action, istr_resp_officer, ldt_from, date_from, ldt_to, date_to, ldt_to, date_to, istr_priority }, c__traveller.GetCurrentApplication().sqlca );

		// Only a successful action insert is committed and followed by the detail row.
		if ( (bool)( c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt( 0 ) ) )
		{
			PBSQL.Commit( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
			// Instance dates are set only after the commit, so on failure they keep their earlier
			// values.
			idt_ass_date = ldt_from;
			idt_ass_time = date_from;
			idt_due_date = ldt_to;
			idt_due_time = date_to;
			ll_create    = (PBLong)new PBInt( 0 );

			// sus_auto_ind records whether the suspension started immediately ('Y') or was
			// scheduled ('N').
			if ( (bool)( ib_auto == new PBBoolean( true ) ) )
			{
				ls_ws = new PBString( "Y" );
			}
			else
			{
				ls_ws = new PBString( "N" );
			}

			ll_txt_id = c__f_rs_set_othr_no.f_rs_set_othr_no();

			// Request-level detail row: action_id 0, open 'Y', suspension start and end, set time
			// equal to the start, sus_officer the request's responsible officer, and empty
			// activation fields.
			lst_insert = new DBStatement( new string[] {
				"insert INTO sr_suspend_det    (request_id,   action_id,   open_ind,   suspend_date,   suspend_time,   activate_date,   activate_time,   sus_set_date,   sus_set_time,   sus_officer,   sus_auto_ind,   sus_txt_id,   act_officer,   act_auto_ind,   act_txt_id)   VALUES (",
				",   0,   'Y',   ",
				",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
				",   '',   'N',   0)" }, new IPBValue[] { request_id, ldt_from, date_from, ldt_to, date_to, ldt_from, date_from, istr_resp_officer, ls_ws, ll_txt_id } );
			PBSQL.Insert( PBSession.CurrentSession.rtthis, lst_insert, new IPBValue[] { request_id, ldt_from, date_from, ldt_to, date_to, ldt_from, date_from, istr_resp_officer, ls_ws, ll_txt_id }, c__traveller.GetCurrentApplication().sqlca );

			// A failure here rolls back and fills ws_error, but ll_create stays 0, so the caller
			// takes its success path.
			if ( (bool)( c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt( 0 ) ) )
			{
				PBSQL.Commit( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
			}
			else
			{
				ls_date  = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				ws_error = ls_date;
				PBSQL.Rollback( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
			}
			// The comment is stored under ll_txt_id whichever way the detail insert went.
			c__f_rs_set_sus_act_text.f_rs_set_sus_act_text( ll_txt_id, comment );
		}
		else
		{
			// Action insert failed: the error text goes to ws_error, the return becomes -1 and the
			// transaction is rolled back, so uo_suspend_request runs none of its follow-up steps.
			ls_date   = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			ws_error  = ls_date;
			ll_create = (PBLong)new PBInt( -1 );
			PBSQL.Rollback( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
		}
		return (PBInt)( ll_create ); 
	}

	/// <summary>
	/// Reactivates a request's suspended tasks using only its parameters. It collects the action_id
	/// of every sr_suspend_det row of request_id with open_ind 'Y', then for each one closes that
	/// detail row with the activation time, officer and a new text id holding comment, and logs an
	/// 'Activate' event. When the task's sr_assigned_to row is found and was not assigned for
	/// 'SUSPEND', it also reopens the task, shifts its booking, audits the status change and mails
	/// and notifies its responsible officer.
	/// </summary>
	[PBFunction(Declaration="public subroutine uo_activate_acts ( long request_id, string comment, datetime activate_time, datetime suspend_time, string officer, string user_id, string email_type )", Modifier=PBModifier.Public)]
	public virtual void uo_activate_acts( PBLong request_id, PBString comment, PBDateTime activate_time, PBDateTime suspend_time, PBString officer, PBString user_id, PBString email_type ) 
	{
		//----------------------------------------------------------
		// Variable declarations

		PBLong ll_create = PBLong.DefaultValue;
		PBLong ll_txt_id = PBLong.DefaultValue;
		PBUnboundedLongArray ll_action = new PBUnboundedLongArray();
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_task = PBLong.DefaultValue;
		PBLong ll_days = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_status = PBString.DefaultValue;
		PBString ls_new_status = PBString.DefaultValue;
		PBString ls_user = PBString.DefaultValue;
		PBString ls_log = PBString.DefaultValue;
		PBString ls_two = PBString.DefaultValue;
		PBString ls_type2 = PBString.DefaultValue;
		PBString ls_function = PBString.DefaultValue;
		PBString ls_category = PBString.DefaultValue;
		PBString ls_old_value = PBString.DefaultValue;
		PBString ls_value = PBString.DefaultValue;
		PBString ls_officer = PBString.DefaultValue;
		PBString ls_resp_officer = PBString.DefaultValue;
		PBDate ld_check = PBDate.DefaultValue;
		PBTime lt_check = PBTime.DefaultValue;
		PBDateTime ldt_due_date = PBDateTime.DefaultValue;
		PBDateTime ldt_ass_date = PBDateTime.DefaultValue;
		PBDateTime ldt_booked_date = PBDateTime.DefaultValue;
		PBDateTime ldt_new_booked_date = PBDateTime.DefaultValue;
		PBDateTime ldt_new_booked_time = PBDateTime.DefaultValue;
		PBDateTime ldt_booked_time = PBDateTime.DefaultValue;
		c__st_rs_req_mail lstr_email = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_req_mail ) );
		c__st_rs_notify_ret lstr_notif = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_notify_ret ) );
		c__st_rs_event_ret lstr_event = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_event_ret ) );
		c__st_rs_code_ret lstr_call = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__st_rs_code_ret ) );
		DBCursor ls_DBCursor3 = null;
		IPBValue[] lv_fetch;
		IPBValue[] lv_into;
		DBStatement lst_select;
		DBStatement lst_update;

		//----------------------------------------------------------
		// Script

		ls_DBCursor3 = new DBCursor( "__DBVARPrefix_c9", new string[] {
			"   select action_id    from sr_suspend_det    where request_id = ",
			"    and open_ind = 'Y' " }, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca );
		// Only rows still open are collected, so detail rows closed by an earlier activation are
		// not picked up again.
		PBSQL.Open( PBSession.CurrentSession.rtthis, ls_DBCursor3 );

		ll_create = (PBLong)new PBInt( 0 );
		ll_row    = (PBLong)new PBInt( 0 );

		// ll_create drives the fetch loop and keeps its last nonzero SQLCode afterwards until it
		// is reused below.
		while ( (bool)( ll_create == (PBLong)new PBInt( 0 ) ) )
		{
			lv_fetch = new IPBValue[] { ll_task };
			PBSQL.Fetch( PBSession.CurrentSession.rtthis, ls_DBCursor3, new DBStatement( new DBOutputVarInfo[] { new DBOutputVarInfo( false ) }, DBFetchDirection.Next ), new PBDataType[] { PBDataType.Long }, lv_fetch );
			ll_task = (PBLong)lv_fetch[0];

			ll_create = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			if ( (bool)( ll_create == (PBLong)new PBInt( 0 ) ) )
			{
				ll_row += (PBLong)new PBInt( 1 );
				(( PBArray)ll_action )[ll_action.Extend ( (int)(ll_row)) ] =  ( ll_task ); 
			}
		}

		PBSQL.Close( PBSession.CurrentSession.rtthis, ls_DBCursor3 );

		ll_count = PBSystemFunctions.UpperBound( (PBAny)ll_action );
		ll_row   = (PBLong)new PBInt( 0 );

		while ( (bool)( ll_row < ll_count ) )
		{
			ll_row += (PBLong)new PBInt( 1 );
			ll_task = (PBLong)((PBArray)ll_action)[ll_row]; 

			lv_into = new IPBValue[] { ls_resp_officer, ldt_booked_date, ldt_booked_time };
			lst_select = new DBStatement( new string[] {
				"select responsible_code,booked_date,booked_time     from sr_assigned_to    where action_id = ",
				" " }, new IPBValue[] { ll_task } );
			lst_select = new DBStatement( lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) } );
			PBSQL.Select( PBSession.CurrentSession.rtthis, lst_select, new IPBValue[] { ll_task }, lv_into, new PBDataType[] { PBDataType.String, PBDataType.DateTime, PBDataType.DateTime }, c__traveller.GetCurrentApplication().sqlca );
			ls_resp_officer = (PBString)lv_into[0];
			ldt_booked_date = (PBDateTime)lv_into[1];
			ldt_booked_time = (PBDateTime)lv_into[2];

			// Each activation gets its own text id for the comment, written before the detail row
			// points to it.
			ll_txt_id = c__f_rs_set_othr_no.f_rs_set_othr_no();
			c__f_rs_set_sus_act_text.f_rs_set_sus_act_text( ll_txt_id, comment );

			// ldt_due_date is the activation day at midnight and ldt_ass_date the full activation
			// timestamp, matching the date/time column split.
			ldt_due_date = PBSystemFunctions.DateTime( (PBAny)PBSystemFunctions.Date( (PBAny)activate_time ) );
			ldt_ass_date = activate_time;
			ls_user      = officer;

			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( false );
			// Closes only the open detail row of this task and request, with act_auto_ind fixed at
			// 'N'; success commits, any other SQLCode rolls back, and the loop carries on either
			// way.
			lst_update = new DBStatement( new string[] {
				"update sr_suspend_det    set open_ind = 'N',   activate_date = ",
				",   activate_time = ",
				",   act_officer = ",
				",   act_auto_ind = 'N',   act_txt_id = ",
				"    where request_id = ",
				"    and action_id = ",
				"    and open_ind = 'Y' " }, new IPBValue[] { ldt_due_date, ldt_ass_date, ls_user, ll_txt_id, request_id, ll_task } );
			PBSQL.Update( PBSession.CurrentSession.rtthis, lst_update, new IPBValue[] { ldt_due_date, ldt_ass_date, ls_user, ll_txt_id, request_id, ll_task }, c__traveller.GetCurrentApplication().sqlca );

			if ( (bool)( c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt( 0 ) ) )
			{
				PBSQL.Commit( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
			}
			else
			{
				PBSQL.Rollback( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
			}

			// Whole days between the suspension date and the activation date, e.g. suspended on
			// day 10 and activated on day 13 of the same month gives 3; times of day are ignored.
			ll_days  = PBSystemFunctions.DaysAfter( PBSystemFunctions.Date( (PBAny)suspend_time ), PBSystemFunctions.Date( (PBAny)ldt_ass_date ) );
			ld_check = PBSystemFunctions.Date( (PBAny)ldt_due_date );
			lt_check = PBSystemFunctions.Time( (PBAny)ldt_ass_date );

			lstr_event.s_key_id.AssignFrom( (PBDecimal)ll_task );
			lstr_event.s_class = new PBString( "A" );
			lstr_event.s_type  = new PBString( "Activate" );

			ls_message = new PBString( "Activated Task on " ) + PBSystemFunctions.String( (PBAny)ld_check, new PBString( "dd-mmm-yyyy" ) ) + new PBString( " @ " ) + PBSystemFunctions.String( (PBAny)lt_check, new PBString( "hh:mm AM/PM" ) );
			lstr_event.s_desc = ls_message;
			c__f_rs_set_event_entry.f_rs_set_event_entry( lstr_event );

			// ls_message is reused to hold reason_assigned for the check below.
			lv_into = new IPBValue[] { ls_status, ls_message };
			lst_select = new DBStatement( new string[] {
				"select status_code,reason_assigned     from sr_assigned_to    where action_id = ",
				" " }, new IPBValue[] { ll_task } );
			lst_select = new DBStatement( lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) } );
			PBSQL.Select( PBSession.CurrentSession.rtthis, lst_select, new IPBValue[] { ll_task }, lv_into, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
			ls_status  = (PBString)lv_into[0];
			ls_message = (PBString)lv_into[1];

			ll_create = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			// Only a found task that is not the suspend action itself is reopened; no row or an
			// error skips the rest of this pass.
			if ( (bool)( ll_create == (PBLong)new PBInt( 0 ) ) && !(bool)( ls_message == new PBString( "SUSPEND" ) ) )
			{
				ls_new_status = new PBString( "OPEN" );

				// With a positive gap, f_rs_suspend_new_booked_date gets the request, task, day
				// count and old booked time, and the booked date becomes the day part of its
				// result; a gap of 0 or less keeps the old booking.
				if ( (bool)( ll_days > (PBLong)new PBInt( 0 ) ) )
				{
					ldt_new_booked_time = c__f_rs_suspend_new_booked_date.f_rs_suspend_new_booked_date( request_id, ll_task, ll_days, ldt_booked_time );
					ldt_new_booked_date = PBSystemFunctions.DateTime( (PBAny)PBSystemFunctions.Date( (PBAny)ldt_new_booked_time ) );
				}
				else
				{
					ldt_new_booked_time = ldt_booked_time;
					ldt_new_booked_date = ldt_booked_date;
				}

				// Status OPEN and the new booking are written together and committed or rolled
				// back by SQLCode.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( false );
				lst_update = new DBStatement( new string[] {
					"update sr_assigned_to    SET status_code = ",
					",   booked_date = ",
					",   booked_time = ",
					"    WHERE action_id = ",
					" " }, new IPBValue[] { ls_new_status, ldt_new_booked_date, ldt_new_booked_time, ll_task } );
				PBSQL.Update( PBSession.CurrentSession.rtthis, lst_update, new IPBValue[] { ls_new_status, ldt_new_booked_date, ldt_new_booked_time, ll_task }, c__traveller.GetCurrentApplication().sqlca );

				if ( (bool)( c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt( 0 ) ) )
				{
					PBSQL.Commit( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
				}
				else
				{
					PBSQL.Rollback( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
				}

				// The audit user is user_id, whereas the detail row stored officer as act_officer.
				ls_user     = user_id;
				ls_log      = new PBString( "ACTION" );
				ls_two      = new PBString( "DETAIL" );
				ls_type2    = new PBString( "M" );
				ls_function = PBSystemFunctions.String( (PBAny)ll_task );
				ls_category = new PBString( "STATUS" );

				// Old and new status codes are translated through code 31, as on suspension.
				lstr_call.s_code_no = new PBInt( 31 );
				lstr_call.s_key1    = ls_status;
				ls_message   = c__f_rs_get_code_desc.f_rs_get_code_desc( lstr_call );
				ls_old_value = ls_message;
				lstr_call.s_code_no = new PBInt( 31 );
				lstr_call.s_key1    = ls_new_status;
				ls_message = c__f_rs_get_code_desc.f_rs_get_code_desc( lstr_call );
				ls_value   = ls_message;
				c__f_rs_write_audit_entry.f_rs_write_audit_entry( ref ls_user, ls_log, ls_two, ls_category, ls_type2, ls_function, ls_old_value, ls_value );

				// Mail goes to the task's responsible officer with the activation date and time;
				// comment and email_type feed the body builder.
				lstr_email.s_officer_id = ls_resp_officer;
				lstr_email.s_req_id     = request_id;
				ld_check = PBSystemFunctions.Date( (PBAny)ldt_due_date );
				lt_check = PBSystemFunctions.Time( (PBAny)ldt_ass_date );
				ls_message = new PBString( "This Task has been activated " ) + PBSystemFunctions.String( (PBAny)ld_check, new PBString( "dd-mmm-yyyy" ) ) + new PBString( " @ " ) + PBSystemFunctions.String( (PBAny)lt_check, new PBString( "hh:mm AM/PM" ) );
				lstr_email.s_message = c__f_rs_build_email_body.f_rs_build_email_body( request_id, ll_task, ls_message, comment, email_type );
				lstr_email.s_reason  = new PBString( "Task has been activated" );
				c__f_rs_send_mail.f_rs_send_mail( lstr_email );

				lstr_notif.s_request_id   = request_id;
				lstr_notif.s_action_id    = ll_task;
				lstr_notif.s_officer_code = ls_resp_officer;
				lstr_notif.s_officer_type = new PBString( "A" );
				lstr_notif.s_log_type     = new PBString( "I" );

				// The code 6 description of the activating officer is appended to the notification
				// text.
				lstr_call.s_code_no = new PBInt( 6 );
				lstr_call.s_key1    = officer;
				ls_officer = c__f_rs_get_code_desc.f_rs_get_code_desc( lstr_call );
				ls_message = new PBString( "This Task activated " ) + PBSystemFunctions.String( (PBAny)ld_check, new PBString( "dd-mmm-yyyy" ) ) + new PBString( " @ " ) + PBSystemFunctions.String( (PBAny)lt_check, new PBString( "hh:mm AM/PM" ) ) + new PBString( " by " ) + ls_officer;
				lstr_notif.s_comments = ls_message;
				lstr_notif.s_auto_ind = new PBString( "N" );
				lstr_notif.s_class    = new PBString( "A" );
				c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>( ref lstr_notif );
			}
		}
	}
}
