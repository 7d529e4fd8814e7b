/*
 * Exposes a web-service call that completes several workflow actions in one request. It checks the
 * caller's login first. It then normalises the completion date and refuses the whole batch if any
 * listed action is already finalised. Otherwise it hands the parallel arrays to an action-process
 * object's bulk completion and maps that call's status into a c__ws_result. The instance's SMS and
 * email flags and message fields start false and empty, and this method never touches them.
 */
using System;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_action : PBNonVisualObject
{
	/// <summary>
	/// The method below declares a local with this same name, so the process object it creates is
	/// never stored in this field.
	/// </summary>
	[Local, Variable, UserObject("ws_merit_action", "c:\\devt\\merit\\belnenor\\merit_action_ws.pbl")]
	public c__u_rs_nvo_act_process iu_act_process = null;

	[Local, Variable, Assignment("ib_sms_sent = false", "?", 0), UserObject("ws_merit_action", "c:\\devt\\merit\\belnenor\\merit_action_ws.pbl")]
	public PBBoolean ib_sms_sent = new PBBoolean(false);

	[Local, Variable, Assignment("ib_email_sent = false", "?", 0), UserObject("ws_merit_action", "c:\\devt\\merit\\belnenor\\merit_action_ws.pbl")]
	public PBBoolean ib_email_sent = new PBBoolean(false);

	[Local, Variable, Assignment("istr_sms_msg = \"\"", "?", 0), UserObject("ws_merit_action", "c:\\devt\\merit\\belnenor\\merit_action_ws.pbl")]
	public PBString istr_sms_msg = new PBString("");

	[Local, Variable, Assignment("istr_email_msg = \"\"", "?", 0), UserObject("ws_merit_action", "c:\\devt\\merit\\belnenor\\merit_action_ws.pbl")]
	public PBString istr_email_msg = new PBString("");

	[Local, Variable, Assignment("ib_fsms_sent = false", "?", 0), UserObject("ws_merit_action", "c:\\devt\\merit\\belnenor\\merit_action_ws.pbl")]
	public PBBoolean ib_fsms_sent = new PBBoolean(false);

	[Local, Variable, Assignment("ib_femail_sent = false", "?", 0), UserObject("ws_merit_action", "c:\\devt\\merit\\belnenor\\merit_action_ws.pbl")]
	public PBBoolean ib_femail_sent = new PBBoolean(false);

	[Local, Variable, Assignment("istr_fsms_msg = \"\"", "?", 0), UserObject("ws_merit_action", "c:\\devt\\merit\\belnenor\\merit_action_ws.pbl")]
	public PBString istr_fsms_msg = new PBString("");

	[Local, Variable, Assignment("istr_femail_msg = \"\"", "?", 0), UserObject("ws_merit_action", "c:\\devt\\merit\\belnenor\\merit_action_ws.pbl")]
	public PBString istr_femail_msg = new PBString("");

	/// <summary>
	/// Runs _init so each new instance's state is set up before use.
	/// </summary>
	public c__ws_merit_action()
	{
		this._init();
	}


	/// <summary>
	/// An unbounded any array becomes a fresh instance filled from it, and yields null when
	/// FromUnboundedAnyArray reports 0 or less. Any other payload is cast directly, and C# throws
	/// an InvalidCastException if the payload is not this type.
	/// </summary>
	public static explicit operator c__ws_merit_action(PBAny v)
	{
		if (v.Value is PBUnboundedAnyArray)
		{
			PBUnboundedAnyArray arr = (PBUnboundedAnyArray)v.Value;
			c__ws_merit_action pbns = new c__ws_merit_action();
			if (pbns.FromUnboundedAnyArray(arr) > 0)
				return pbns;
			else
				return null;
		}
		else
			return (c__ws_merit_action)v.Value;
	}

	/// <summary>
	/// Completes several workflow tasks in one call. The parallel arrays in action_complete are
	/// passed to the bulk call as they are, so their entries are expected to line up by index.
	/// Returns status 0 on success, -1 when a task is finalised, and the bulk call's own status and
	/// message when the completion failed.
	/// </summary>
	[PBFunction(PBModifier.Public), Description(""), UserObject("ws_merit_action", "c:\\devt\\merit\\belnenor\\merit_action_ws.pbl")]
	public virtual c__ws_result ws_bulk_complete_actions_offline(PBString user_id, PBString password, c__bulk_action_complete_offline action_complete)
	{
		// li_pos first carries the login status and is later reused for the position of "database"
		// in the login message. li_len carries each action id read in the finalised check.
		PBLong li_count = new PBLong();
		PBLong li_pos = new PBLong();
		var lla_request_id = new PBUnboundedLongArray();
		var lla_action_id = new PBUnboundedLongArray();
		var lla_position_no = new PBUnboundedLongArray();
		PBLong i = new PBLong();
		PBLong li_no_attachs = new PBLong();
		PBLong li_len = new PBLong();
		PBString ls_login_msg = new PBString();
		var lsa_adhoc = new PBUnboundedStringArray();
		PBString ls_reason = new PBString();
		PBString ls_bypass = new PBString();
		PBString ls_reason_error = new PBString();
		PBString ls_finalised = new PBString();
		PBString ls_error_msg = new PBString();
		var lsa_comments = new PBUnboundedStringArray();
		var lsa_completed_code = new PBUnboundedStringArray();
		PBBoolean lb_validated = new PBBoolean();
		PBDateTime ld_completed_date = new PBDateTime();
		var lda_prompt_for_time = new PBUnboundedDateTimeArray();
		var lsa_attach_details = new PBUnboundedArray(typeof(c__attach_details));
		var lstr_login_result = (c__login_result)PBSession.CurrentSession.CreateInstance(typeof(c__login_result));
		var lstr_result = (c__ws_result)PBSession.CurrentSession.CreateInstance(typeof(c__ws_result));
		var lstr_completed_action = (c__completed_action)PBSession.CurrentSession.CreateInstance(typeof(c__completed_action));
		c__u_rs_nvo_act_process iu_act_process = null;
		// The login result is cloned and split into its flag, status and message. On a failed
		// login, the status and message go back unchanged, and no process object is created and no
		// SQL runs.
		lstr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_validated = lstr_login_result.validated;
		li_pos = lstr_login_result.ws_status;
		ls_login_msg = lstr_login_result.ws_message;
		if (((lb_validated == new PBBoolean(false))))
		{
			lstr_result.ws_status = li_pos;
			lstr_result.ws_message = ls_login_msg;
			return lstr_result;
		}
		// The process object is created only after a good login and is used only for the bulk
		// call.
		iu_act_process = (c__u_rs_nvo_act_process)CreateInstance(typeof(c__u_rs_nvo_act_process));
		// Copies every array and scalar out of the request so later steps never read the request
		// structure again.
		lla_request_id.AssignFrom(action_complete.request_id);
		lla_action_id.AssignFrom(action_complete.action_id);
		lsa_completed_code.AssignFrom(action_complete.completed_code);
		lsa_comments.AssignFrom(action_complete.comments);
		ld_completed_date = action_complete.completed_date;
		lsa_adhoc.AssignFrom(action_complete.adhoc_officer);
		lla_position_no.AssignFrom(action_complete.position_no);
		lda_prompt_for_time.AssignFrom(action_complete.prompt_for_time);
		ls_bypass = action_complete.bypass;
		lsa_attach_details.AssignFrom(action_complete.attach_det);
		// A null date, or one in year 1900 or year 1, counts as absent. For example, 1900-01-01
		// 00:00 is replaced by today's date with the current time.
		if (((PBSystemFunctions.IsNull(ld_completed_date) | PBSystemFunctions.Year(PBSystemFunctions.Date(ld_completed_date)) == new PBInt(1900) | PBSystemFunctions.Year(PBSystemFunctions.Date(ld_completed_date)) == new PBInt(1))))
		{
			ld_completed_date = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
		}
		// An empty error message is what lets the bulk call go ahead below. The finalised check is
		// the only place that sets it.
		ls_error_msg = new PBString("");
		// The finalised check runs whenever at least one action id is sent, before the bulk call.
		if (((PBSystemFunctions.UpperBound(lla_action_id) >= new PBInt(1))))
		{
			ls_reason_error = new PBString("");
			li_count = new PBInt(1);
			// Scans action ids from index 1 in order and stops at the first finalised one. With
			// ids 10, 11 and 12, where 11 is finalised, id 12 is never queried.
			while (ls_error_msg == new PBString("") & li_count <= PBSystemFunctions.UpperBound(lla_action_id))
			{
				li_len = (PBLong)lla_action_id[li_count];
				IPBValue[] lva_outputs = new IPBValue[]{ls_reason, ls_finalised};
				// Reads the assigned reason and finalised flag of one action from sr_assigned_to
				// through the application's sqlca transaction.
				DBStatement ldb_select = new DBStatement(new DBStatement(new string[]{"select reason_assigned,finalised_ind     from sr_assigned_to    where action_id = ", " "}, new IPBValue[]{li_len}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
				PBSQL.Select(PBSession.CurrentSession.rtthis, ldb_select, new IPBValue[]{li_len}, lva_outputs, new PBDataType[]{PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_reason = (PBString)lva_outputs[0];
				ls_finalised = (PBString)lva_outputs[1];
				
				// Only the exact value "Y" blocks the batch. Any other value, including a
				// lowercase "y", lets the scan go on.
				if (((ls_finalised == new PBString("Y"))))
				{
					ls_error_msg = new PBString("Error - One or more tasks is finalised. All tasks needs to be open for bulk Complete");
				}
				ls_reason_error = ls_reason;
				if (((ls_error_msg != new PBString(""))))
				{
					break;
				}
				li_count = li_count + new PBInt(1);
			}
		}
		// When the batch is refused, the bulk call is skipped and lstr_completed_action stays the
		// empty instance created above.
		if (((PBSystemFunctions.IsNull(ls_error_msg) | ls_error_msg == new PBString(""))))
		{
			// The returned completed action is cloned; its status is read below.
			lstr_completed_action = PBSystemFunctions.PBClone(iu_act_process.uf_bulk_complete_action_offline_c__attach_details((PBUnboundedLongArray)(lla_request_id).ToUnbounded(typeof(PBLong)), (PBUnboundedLongArray)(lla_action_id).ToUnbounded(typeof(PBLong)), (PBUnboundedLongArray)(lla_position_no).ToUnbounded(typeof(PBLong)), (PBUnboundedStringArray)(lsa_adhoc).ToUnbounded(typeof(PBString)), (PBUnboundedDateTimeArray)(lda_prompt_for_time).ToUnbounded(typeof(PBDateTime)), ld_completed_date, (PBUnboundedStringArray)(lsa_comments).ToUnbounded(typeof(PBString)), (PBUnboundedStringArray)(lsa_completed_code).ToUnbounded(typeof(PBString)), user_id, ls_bypass, lsa_attach_details.ToUnbounded(typeof(c__attach_details))));
		}
		// Any status of the bulk call but 0, or 2 (which asks for an ad hoc officer after a
		// completion), is a failed completion and is returned as it is.
		if (ls_error_msg != new PBString(""))
		{
			// The finalised error takes priority over any completion status.
			lstr_result.ws_status = new PBInt(-1);
			lstr_result.ws_message = ls_error_msg;
		}
		else if (lstr_completed_action.ws_status != new PBInt(0) & lstr_completed_action.ws_status != new PBInt(2))
		{
			lstr_result.ws_status = lstr_completed_action.ws_status;
			lstr_result.ws_message = lstr_completed_action.ws_message;
		}
		else
		{
			lstr_result.ws_status = new PBInt(0);
			// UpperBound of the attachment array gives its count. A null count is treated as zero.
			li_no_attachs = PBSystemFunctions.UpperBound(lsa_attach_details);
			if (PBSystemFunctions.IsNull(li_no_attachs))
			{
				li_no_attachs = new PBInt(0);
			}
			if (((li_no_attachs == new PBInt(0))))
			{
				// The success message notes an empty attachment array but still reports status 0.
				lstr_result.ws_message = new PBString("SUCCESS") + new PBString(" ATTACH ARRAY IS EMPTY");
			}
			else
			{
				lstr_result.ws_message = new PBString("SUCCESS");
			}
		}
		// The login message is checked for the word "database". PBSQL.Stop runs on sqlca only when
		// that word is absent, so it runs on every return path that reaches here, failed
		// completions included.
		li_pos = PBSystemFunctions.Pos(ls_login_msg, new PBString("database"));
		if (((li_pos == new PBInt(0))))
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return lstr_result;
	}

	/// <summary>
	/// Runs the base creation first and then fires the constructor event, so handlers see a fully
	/// created object.
	/// </summary>
	[PBEvent("create")]
	public override void create()
	{
		base.create();
		this.TriggerEvent("constructor");
	}

	/// <summary>
	/// Fires the destructor event before the base teardown, so handlers still see a live object.
	/// </summary>
	[PBEvent("destroy")]
	public override void destroy()
	{
		this.TriggerEvent("destructor");
		base.destroy();
	}
}
