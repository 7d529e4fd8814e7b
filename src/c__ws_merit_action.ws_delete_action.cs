/*
 * Deletes one action of a service request through a web-service entry point and records the
 * deletion. After the login check it looks up the caller's responsible code, requires a delete
 * reason, checks the request's open-action count, and reads the request codes and the action's
 * assignment details before anything is removed. With auto-commit off it deletes the action row
 * and its dependent rows in a fixed series, rolling back and returning an error text on the first
 * failure, and committing once all succeed. Only after the commit does it write an audit entry, an
 * event, a comment, a mail and a notify entry from the values read earlier.
 */
using System;
using System.ComponentModel;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBFunctionAttribute = Sybase.PowerBuilder.PBFunctionAttribute;
using PBGroupAttribute = Sybase.PowerBuilder.PBGroupAttribute;
using PBModifier = Sybase.PowerBuilder.PBModifier;
using PBFunctionType = Sybase.PowerBuilder.PBFunctionType;
using PBGroupType = Sybase.PowerBuilder.PBGroupType;

[PBGroupAttribute("ws_merit_action", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_action_ws.pbl", null)]
public partial class c__ws_merit_action : PBNonVisualObject
{
    /// <summary>
    /// Returns "SUCCESS" when the deletes commit. Otherwise it returns the login message or an
    /// "Error - ..." text. request_id and action_id must name the same request, because several
    /// deletes filter on both.
    /// </summary>
    [PBFunctionAttribute("ws_delete_action", PBModifier.Public, PBFunctionType.WebServiceFunction)]
    public virtual PBString ws_delete_action(PBString user_id, PBString password, PBLong request_id, PBLong action_id, PBString comment_text)
    {
		// openx receives the count of unfinalised actions for the request. xspp receives a search
		// position that is used at the very end.
		PBLong ws_status=PBLong.DefaultValue, xspp=PBLong.DefaultValue, openx=PBLong.DefaultValue;
		PBString pbps_ret=PBString.DefaultValue, pbps_code=PBString.DefaultValue, pbps_entity=PBString.DefaultValue, presp=PBString.DefaultValue;
		PBString rcode=PBString.DefaultValue, fcode=PBString.DefaultValue, outcome_code=PBString.DefaultValue;
		PBString reason_assigned=PBString.DefaultValue, assigned_to=PBString.DefaultValue, xvar=PBString.DefaultValue, passto=PBString.DefaultValue;
		PBString ls_comment=PBString.DefaultValue, ls_text=PBString.DefaultValue;
		PBDate pbdt_assign=PBDate.DefaultValue;
		PBTime pbtm_assign=PBTime.DefaultValue;
		PBDateTime assign_time=PBDateTime.DefaultValue, booked_time=PBDateTime.DefaultValue;
		PBBoolean validated=PBBoolean.DefaultValue;

		// Assigned at the point where it is first needed, after the responsible lookup and before
		// the comment check.
		c__u_rs_nvo_act_process svo_process;
		
		// These instances are filled field by field and handed to the helper functions below. The
		// fresh login_result is replaced by the clone on the login line.
		c__login_result lr = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession())
				.CreateInstance(typeof(c__login_result));
		c__st_rs_event_ret lt_rs = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession())
				.CreateInstance(typeof(c__st_rs_event_ret));
		c__st_rs_code_ret st_rs = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession())
				.CreateInstance(typeof(c__st_rs_code_ret));
		c__st_rs_notify_ret sn_rs = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession())
				.CreateInstance(typeof(c__st_rs_notify_ret));
		c__st_rs_req_mail mail = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession())
				.CreateInstance(typeof(c__st_rs_req_mail));
		
		// The login result is cloned, and its validated flag, status and message are copied into
		// locals. The message becomes the reply if validation fails.
		lr = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = lr.validated;
		ws_status = lr.ws_status;
		pbps_ret = lr.ws_message;
		
		// A failed login ends the call with the login function's own message, before any query
		// runs.
		if ( validated == new PBBoolean(false) ) 
		{
			return pbps_ret;
		}
		
		// This is the reply unless a later check or delete replaces it. Every error path returns
		// at once, so reaching the end means it is still "SUCCESS".
		pbps_ret = new PBString("SUCCESS"); 

        IPBValue[] _var_list1 = new IPBValue[] { presp };
        // upper() on both sides makes the user_id match case-insensitive. The resulting
        // responsible code, presp, is used later as the officer and sender in the audit, event,
        // comment and notify writes.
        Sybase.PowerBuilder.DB.DBStatement _statement1 = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id });
        Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(_statement1, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { user_id }, _var_list1, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        presp = (PBString)(_var_list1[0]);

        svo_process = (c__u_rs_nvo_act_process)(base.CreateInstance(typeof(c__u_rs_nvo_act_process)));
		
		// The non-short-circuit | evaluates both tests. A null or empty reason is rejected, but a
		// reason made only of spaces passes.
		if ( PBSystemFunctions.IsNull(comment_text) | comment_text == new PBString("") ) 
		{
			pbps_ret = new PBString("Error - Please provide a reason for this Delete");
			return pbps_ret;
		}

        IPBValue[] _var_list2 = new IPBValue[] { openx };
        // Counts rows in sr_assigned_to for this request whose finalised_ind is 'N'.
        Sybase.PowerBuilder.DB.DBStatement _statement2 = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select count (action_id)    from sr_assigned_to    where request_id = ", "    and finalised_ind = 'N' " }, new IPBValue[] { request_id });
        Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(_statement2, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { request_id }, _var_list2, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
        openx = (PBLong)(_var_list2[0]);
        
		// Only a count of exactly 1 is rejected. A count of 0, 2 or more goes on to the deletes;
		// for example 3 open actions proceeds and 1 returns this error.
		if ( openx == (PBLong)new PBInt(1) ) 
		{
			pbps_ret = new PBString("Error - There must be at least one open action before this Task can be deleted");
			return pbps_ret;
		}

        IPBValue[] _var_list3 = new IPBValue[] { rcode, fcode, assigned_to };
        // Columns bind by position. rcode gets service_code, fcode gets request_code and
        // assigned_to gets function_code. These three values then serve as keys 1 to 3 of the
        // code-32 description lookups.
        Sybase.PowerBuilder.DB.DBStatement _statement3 = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select service_code,request_code,function_code     from sr_requests    where request_id = ", " " }, new IPBValue[] { request_id });
        Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(_statement3, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { request_id }, _var_list3, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        rcode = (PBString)(_var_list3[0]);
        fcode = (PBString)(_var_list3[1]);
        assigned_to = (PBString)(_var_list3[2]);
		
		// A null third column is turned into an empty string so that it can be passed safely as a
		// lookup key and as an argument to the stats call.
		if ( PBSystemFunctions.IsNull(assigned_to) ) 
		{
			assigned_to = new PBString("");
		}

        IPBValue[] _var_list4 = new IPBValue[] { passto, reason_assigned, outcome_code, assign_time, booked_time };
        // These assignment details must be read now, because the next step deletes this row. They
        // feed the event text, the mail recipient (passto) and the notify entry after the commit.
        Sybase.PowerBuilder.DB.DBStatement _statement4 = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select responsible_code,reason_assigned,outcome_code,assign_time,booked_time     from sr_assigned_to    where action_id = ", " " }, new IPBValue[] { action_id });
        Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(_statement4, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[] { action_id }, _var_list4, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime }, c__traveller.GetCurrentApplication().sqlca);
        passto = (PBString)(_var_list4[0]);
        reason_assigned = (PBString)(_var_list4[1]);
        outcome_code = (PBString)(_var_list4[2]);
        assign_time = (PBDateTime)(_var_list4[3]);
        booked_time = (PBDateTime)(_var_list4[4]);

        // The code-32 description built from the four request and assignment keys is kept in xvar.
        // It appears in parentheses in the mail's message and reason lines.
        st_rs.s_code_no = new PBInt(32);
        st_rs.s_key1 = rcode;
        st_rs.s_key2 = fcode;
        st_rs.s_key3 = assigned_to;
        st_rs.s_key4 = reason_assigned;
        xvar = c__f_rs_get_code_desc.f_rs_get_code_desc(st_rs);

        // This runs before auto-commit is switched off, so it lies outside the rollback that the
        // error paths below perform.
        svo_process.uf_stats_act_rem(action_id, rcode, fcode, assigned_to, new PBString("N"));
        
		//Now do the actual sql 
		
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

		//Delete the Action itself

        Sybase.PowerBuilder.DB.PBSQL.Delete(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "delete from sr_assigned_to WHERE action_id = ", " " }, new IPBValue[] { action_id }), new IPBValue[] { action_id }, c__traveller.GetCurrentApplication().sqlca);

        // Only SQLCode -1 counts as failure. A delete that matches no rows reports 100 in
        // PowerBuilder and goes on to the next step. For action 57 the reply is "Error - Failed to
        // delete action 57." followed by a line break and the driver's error text.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(-1) ) 
        {
            pbps_ret = new PBString("Error - Failed to delete action ") + PBSystemFunctions.String(action_id) + new PBString(".") + new PBString("\r\n") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            // Rollback happens before the return, so no earlier delete in this series stays in
            // effect.
            Sybase.PowerBuilder.DB.PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            return pbps_ret;
		}
		
		//Delete the Action udf values

        Sybase.PowerBuilder.DB.PBSQL.Delete(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "delete from sr_act_udf WHERE action_id = ", " " }, new IPBValue[] { action_id }), new IPBValue[] { action_id }, c__traveller.GetCurrentApplication().sqlca);

        // This check and each one below follows the same pattern: build the same message, roll
        // back, and return.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(-1) ) 
        {
            pbps_ret = new PBString("Error - Failed to delete action ") + PBSystemFunctions.String(action_id) + new PBString(".") + new PBString("\r\n") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            Sybase.PowerBuilder.DB.PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            return pbps_ret;
		}

		//Delete attachments

        Sybase.PowerBuilder.DB.PBSQL.Delete(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "delete from sr_new_attach WHERE request_id = ", "    and action_id = ", " " }, new IPBValue[] { request_id, action_id }), new IPBValue[] { request_id, action_id }, c__traveller.GetCurrentApplication().sqlca);
        
		// Attachments are matched on both request_id and action_id, so a mismatched pair deletes
		// nothing here.
		if ( c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(-1) ) 
        {
            pbps_ret = new PBString("Error - Failed to delete action ") + PBSystemFunctions.String(action_id) + new PBString(".") + new PBString("\r\n") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            Sybase.PowerBuilder.DB.PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            return pbps_ret;
        }

		//Delete audit records
		
        pbps_code = PBSystemFunctions.String(action_id);
        // Audit rows are matched by the action id as a string plus the entity "ACTION".
        pbps_entity = new PBString("ACTION");

        Sybase.PowerBuilder.DB.PBSQL.Delete(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "delete from pb_audit WHERE record_key = ", "    and entity = ", " " }, new IPBValue[] { pbps_code, pbps_entity }), new IPBValue[] { pbps_code, pbps_entity }, c__traveller.GetCurrentApplication().sqlca);

        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(-1) ) 
        {
            pbps_ret = new PBString("Error - Failed to delete action ") + PBSystemFunctions.String(action_id) + new PBString(".") + new PBString("\r\n") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            Sybase.PowerBuilder.DB.PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            return pbps_ret;
		}
        
		//Delete comments if any
		
        pbps_code = PBSystemFunctions.String(action_id);
        // Comments use key class "A" with the action id as a string key.
        pbps_entity = new PBString("A");

        Sybase.PowerBuilder.DB.PBSQL.Delete(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "delete from sr_comments WHERE key_code = ", "    and key_class = ", " " }, new IPBValue[] { pbps_code, pbps_entity }), new IPBValue[] { pbps_code, pbps_entity }, c__traveller.GetCurrentApplication().sqlca);

        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(-1) ) 
        {
            pbps_ret = new PBString("Error - Failed to delete action ") + PBSystemFunctions.String(action_id) + new PBString(".") + new PBString("\r\n") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            Sybase.PowerBuilder.DB.PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            return pbps_ret;
        }
        // The events delete below needs class "A" again, and binds action_id directly as the key
        // rather than its string form.
        pbps_entity = new PBString("A");

		//Delete events

        Sybase.PowerBuilder.DB.PBSQL.Delete(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "delete from sr_event_det WHERE key_id = ", "    and key_class = ", " " }, new IPBValue[] { action_id, pbps_entity }), new IPBValue[] { action_id, pbps_entity }, c__traveller.GetCurrentApplication().sqlca);

        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(-1) ) 
        {
            pbps_ret = new PBString("Error - Failed to delete action ") + PBSystemFunctions.String(action_id) + new PBString(".") + new PBString("\r\n") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            Sybase.PowerBuilder.DB.PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            return pbps_ret;
        }

		//Delete action long text if any

        Sybase.PowerBuilder.DB.PBSQL.Delete(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "delete from sr_action_text WHERE action_id = ", " " }, new IPBValue[] { action_id }), new IPBValue[] { action_id }, c__traveller.GetCurrentApplication().sqlca);

        // Long text, escalation, reassign, suspend and lookup rows follow, each checked the same
        // way as above.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(-1) ) 
        {
            pbps_ret = new PBString("Error - Failed to delete action ") + PBSystemFunctions.String(action_id) + new PBString(".") + new PBString("\r\n") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            Sybase.PowerBuilder.DB.PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            return pbps_ret;
        }

        Sybase.PowerBuilder.DB.PBSQL.Delete(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "delete from sr_escalate_log WHERE request_id = ", "    and action_id = ", " " }, new IPBValue[] { request_id, action_id }), new IPBValue[] { request_id, action_id }, c__traveller.GetCurrentApplication().sqlca);

        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(-1) ) 
        {
            pbps_ret = new PBString("Error - Failed to delete action ") + PBSystemFunctions.String(action_id) + new PBString(".") + new PBString("\r\n") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            Sybase.PowerBuilder.DB.PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            return pbps_ret;
        }

        Sybase.PowerBuilder.DB.PBSQL.Delete(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "delete from sr_new_reassign WHERE request_id = ", "    and action_id = ", " " }, new IPBValue[] { request_id, action_id }), new IPBValue[] { request_id, action_id }, c__traveller.GetCurrentApplication().sqlca);

        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(-1) ) 
        {
            pbps_ret = new PBString("Error - Failed to delete action ") + PBSystemFunctions.String(action_id) + new PBString(".") + new PBString("\r\n") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            Sybase.PowerBuilder.DB.PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            return pbps_ret;
        }

        Sybase.PowerBuilder.DB.PBSQL.Delete(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "delete from sr_suspend_det WHERE request_id = ", "    and action_id = ", " " }, new IPBValue[] { request_id, action_id }), new IPBValue[] { request_id, action_id }, c__traveller.GetCurrentApplication().sqlca);

        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(-1) ) 
        {
            pbps_ret = new PBString("Error - Failed to delete action ") + PBSystemFunctions.String(action_id) + new PBString(".") + new PBString("\r\n") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            Sybase.PowerBuilder.DB.PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            return pbps_ret;
        }
        
		// The request-look rows use the same string key and entity pair as the audit delete.
		pbps_code = PBSystemFunctions.String(action_id);
        pbps_entity = new PBString("ACTION");

        Sybase.PowerBuilder.DB.PBSQL.Delete(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "delete from sr_request_look WHERE record_key = ", "    and entity = ", " " }, new IPBValue[] { pbps_code, pbps_entity }), new IPBValue[] { pbps_code, pbps_entity }, c__traveller.GetCurrentApplication().sqlca);

        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(-1) ) 
        {
            pbps_ret = new PBString("Error - Failed to delete action ") + PBSystemFunctions.String(action_id) + new PBString(".") + new PBString("\r\n") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            Sybase.PowerBuilder.DB.PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            return pbps_ret;
        }
        
		//Delete manual actions

        Sybase.PowerBuilder.DB.PBSQL.Delete(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "delete from sr_req_manual_act WHERE request_id = ", "    and (after_action_id = ", " or action_id = ", ")" }, new IPBValue[] { request_id, action_id, action_id }), new IPBValue[] { request_id, action_id, action_id }, c__traveller.GetCurrentApplication().sqlca);

        // This is the last delete. Once it passes, the commit below makes the whole series
        // permanent.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(-1) ) 
        {
            pbps_ret = new PBString("Error - Failed to delete action ") + PBSystemFunctions.String(action_id) + new PBString(".") + new PBString("\r\n") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            Sybase.PowerBuilder.DB.PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            return pbps_ret;
        }

        // The deletes above stand or fall together: a failed one rolls them all back and returns.
        Sybase.PowerBuilder.DB.PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

		// From here on the writes are keyed by the request, not by the action. Their results are
		// not checked, and the reply stays "SUCCESS".
		pbps_code = PBSystemFunctions.String(request_id);
		
		//Write an audit entry for this

        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref presp, new PBString("REQUEST"), new PBString("ACTION"), new PBString("Action"), new PBString("D"), pbps_code, new PBString("Action ") + PBSystemFunctions.String(action_id) + new PBString(" was deleted see comment for details"), new PBString(""));

		//Add this to the event log

		lt_rs.s_key_id.AssignFrom(request_id);
		lt_rs.s_class = new PBString("R");
		lt_rs.s_type = new PBString("Delete Action");

        // Only the code number and key 1 change here. Keys 2 to 4 still hold the values from the
        // earlier code-32 lookup, and code 6 describes the responsible code read from the deleted
        // row.
        st_rs.s_code_no = new PBInt(6);
        st_rs.s_key1 = passto;
        ls_text = c__f_rs_get_code_desc.f_rs_get_code_desc(st_rs);

        // The event text is built in pieces: "Action 57 deleted was for <code-6 text> to <code-32
        // text>", then the assigned and due date and time.
        ls_comment = new PBString("Action ") + PBSystemFunctions.String(action_id) + new PBString(" deleted was for ") + ls_text + new PBString(" to ");
        
        // All four keys are restored so that this lookup gives the same description as xvar.
        st_rs.s_code_no = new PBInt(32);
        st_rs.s_key1 = rcode;
        st_rs.s_key2 = fcode;
        st_rs.s_key3 = assigned_to;
        st_rs.s_key4 = reason_assigned;
        ls_text = c__f_rs_get_code_desc.f_rs_get_code_desc(st_rs);

        ls_comment += ls_text ;

		// assign_time is split into a date, formatted dd-mmm-yyyy, and a time, formatted hh:mm
		// AM/PM, and added after " assigned ".
		pbdt_assign = PBSystemFunctions.Date(assign_time);
		ls_text = PBSystemFunctions.String(pbdt_assign,new PBString("dd-mmm-yyyy"));
		ls_comment = ls_comment + new PBString(" assigned ") + ls_text; 
		pbtm_assign = PBSystemFunctions.Time(assign_time);
		ls_text = PBSystemFunctions.String(pbtm_assign,new PBString("hh:mm AM/PM"));
		ls_comment = ls_comment + new PBString(" @ ") + ls_text;

		// booked_time is formatted the same way and added after " due ".
		pbdt_assign = PBSystemFunctions.Date(booked_time);
		ls_text = PBSystemFunctions.String(pbdt_assign,new PBString("dd-mmm-yyyy"));
		ls_comment = ls_comment + new PBString(" due ") + ls_text;
		pbtm_assign = PBSystemFunctions.Time(booked_time);
		ls_text = PBSystemFunctions.String(pbtm_assign,new PBString("hh:mm AM/PM"));
		
		ls_comment = ls_comment + new PBString(" @ ") + ls_text;
		
		lt_rs.s_desc = ls_comment;

		// The caller's responsible code from the first lookup is recorded as the officer.
		lt_rs.s_officer = presp;

		// The event uses lt_rs as filled above, so overwriting ls_comment later does not change
		// it.
		c__f_rs_set_event_entry.f_rs_set_event_entry(lt_rs);
		
		//Add Comments if any
		ls_text = PBSystemFunctions.String(request_id);

    	// ls_comment now holds the caller's delete reason instead of the event summary. Both the
    	// stored comment and the mail body use this text.
    	ls_comment = new PBString("Action ") + PBSystemFunctions.String(action_id) + new PBString(" delete reason given was... \r\n") + comment_text;
        
    	// The comment is keyed by the request id string (ls_text), class "R" and type "Delete
    	// Action".
    	c__f_rs_set_comment.f_rs_set_comment(ls_text,new PBString("R"),new PBString("Delete Action"),ls_comment,presp);
		
		//Send Mail if set
		mail.s_officer_id = passto;
		// The mail goes to the responsible code from the deleted assignment, passto, as officer
		// type "R".
		mail.s_req_id = request_id;
		// The mail body is built from the request with action argument 0. Its heading names the
		// action and its code-32 description.
		mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(request_id,(PBLong)new PBInt(0),  new PBString("Action ") + PBSystemFunctions.String(action_id ) +  new PBString(" (") + xvar +  new PBString(")") + new PBString(" has been deleted."), ls_comment, new PBString("Y")) ; 

		mail.s_reason = new PBString("Action_id ") + PBSystemFunctions.String(action_id )	+ new PBString(" (") + xvar + new PBString(")") + new PBString(" has been deleted") ;
		mail.s_officer_type = new PBString("R");
		
		c__f_rs_send_mail.f_rs_send_mail(mail);
				
		//write the activity log entry
		
		sn_rs.s_request_id = request_id;
		// Action id 0 is used because the action row no longer exists.
		sn_rs.s_action_id  = (PBLong)new PBInt(0);
		// The notify entry targets the same responsible code as the mail and records the caller as
		// sender.
		sn_rs.s_officer_code = passto;
		sn_rs.s_officer_type = new PBString("R");
		sn_rs.s_log_type = new PBString("N");
		sn_rs.s_comments = new PBString("Action ") + PBSystemFunctions.String(action_id ) + new PBString(" has been deleted.");
		sn_rs.s_auto_ind = new PBString("N");
		sn_rs.s_class = new PBString("R");

		sn_rs.s_sender_code = presp;
		c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref sn_rs);
		
		// pbps_ret is "SUCCESS" on every path that reaches here, so Pos returns 0 and the Stop
		// call on the transaction object runs.
		xspp = PBSystemFunctions.Pos(pbps_ret,new PBString("database"));

		if ( xspp == (PBLong)new PBInt(0) ) 
		{
			Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return pbps_ret;
    }

}
