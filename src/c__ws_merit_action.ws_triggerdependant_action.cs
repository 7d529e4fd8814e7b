/*
 * Checks the caller's credentials and then reads the assigned action and its request from the
 * database. It merges those values with the caller's inputs into one request summary. That summary
 * goes to an action-process object, which may trigger the action and then processes its dependant
 * actions. A failed login returns at once, carrying the login's status and message. Every query
 * runs on the application's shared sqlca transaction, and the method may stop that transaction
 * before returning.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_action : PBNonVisualObject
{
	[PBFunction("ws_triggerdependant_action", PBModifier.None, PBFunctionType.Function)]
	public virtual c__completed_action ws_triggerdependant_action(PBString user_id, PBString password, PBLong request_id, PBLong action_id, PBString resp_officer, PBString bypass, [PBArray(typeof(PBLong))] PBUnboundedLongArray position_no_arr, [PBArray(typeof(PBString))] PBUnboundedStringArray action_type_arr, PBString act_type, [PBReadOnly] PBLong position_no, PBString officer_type, PBDateTime due_datetime)
	{
		#region Local Variables
		PBLong l_apos_no = PBLong.DefaultValue;
		PBLong l_num_rows = PBLong.DefaultValue;
		PBLong ws_status = PBLong.DefaultValue;
		PBString l_task = PBString.DefaultValue;
		PBString s_service = PBString.DefaultValue;
		PBString s_request = PBString.DefaultValue;
		PBString s_function = PBString.DefaultValue;
		PBString s_act_reqd = PBString.DefaultValue;
		PBString s_oride = PBString.DefaultValue;
		PBString s_officer_code = PBString.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		#endregion

		#region External variable declarations
		c__st_rs_req_sum s_request_summary = (c__st_rs_req_sum)PBSession.CurrentSession.CreateInstance(typeof(c__st_rs_req_sum));
		c__login_result show_login = (c__login_result)PBSession.CurrentSession.CreateInstance(typeof(c__login_result));
		c__completed_action l_completed_action = (c__completed_action)PBSession.CurrentSession.CreateInstance(typeof(c__completed_action));
		c__u_rs_nvo_act_process l_act_process = null;
		#endregion

		// The login result is cloned, and only its validated flag, status and message are used
		// after this.
		show_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = show_login.validated;
		ws_status = show_login.ws_status;
		ws_message = show_login.ws_message;

		// On failure the result carries the login status and message and nothing else. On the
		// success path the code never writes ws_status or ws_message into the result.
		if ((bool)(validated == new PBBoolean(false)))
		{
			l_completed_action.ws_status = ws_status;
			l_completed_action.ws_message = ws_message;
			return l_completed_action;
		}

		// The action-process object is created only after a successful login.
		l_act_process = (c__u_rs_nvo_act_process)this.CreateInstance(typeof(c__u_rs_nvo_act_process));

		// Assigned position, task and required action of this action
		IPBValue[] assigned_inputs = new IPBValue[] { action_id };
		// The select fills this array's slots, so each value is copied back into its local
		// afterwards.
		IPBValue[] assigned_outputs = new IPBValue[] { l_apos_no, l_task, s_act_reqd };
		DBStatement assigned_select = new DBStatement(
			new DBStatement(
				new string[] { "select position_no,outcome_code,reason_assigned     from sr_assigned_to    where action_id = ", " " },
				assigned_inputs),
			new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
		PBSQL.Select(PBSession.CurrentSession.rtthis, assigned_select, assigned_inputs, assigned_outputs,
			new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String },
			c__traveller.GetCurrentApplication().sqlca);
		// These values come from the sr_assigned_to row for action_id. They become the summary's
		// assigned position, task and required action.
		l_apos_no = (PBLong)assigned_outputs[0];
		l_task = (PBString)assigned_outputs[1];
		s_act_reqd = (PBString)assigned_outputs[2];

		// Service, request and function codes of the request
		IPBValue[] request_inputs = new IPBValue[] { request_id };
		IPBValue[] request_outputs = new IPBValue[] { s_service, s_request, s_function };
		DBStatement request_select = new DBStatement(
			new DBStatement(
				new string[] { "select service_code,request_code,function_code     from sr_requests    where request_id = ", " " },
				request_inputs),
			new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
		PBSQL.Select(PBSession.CurrentSession.rtthis, request_select, request_inputs, request_outputs,
			new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String },
			c__traveller.GetCurrentApplication().sqlca);
		s_service = (PBString)request_outputs[0];
		s_request = (PBString)request_outputs[1];
		s_function = (PBString)request_outputs[2];

		// Null codes become empty strings so later comparisons and summary fields never see null.
		// For example, a null function_code becomes "", and the override lookup is then skipped.
		if ((bool)PBSystemFunctions.IsNull((PBAny)s_service))
		{
			s_service = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)s_request))
		{
			s_request = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)s_function))
		{
			s_function = new PBString("");
		}

		// The override indicator defaults to "N" and is looked up only when a function code
		// exists.
		s_oride = new PBString("N");
		if ((bool)(s_function != new PBString("")))
		{
			IPBValue[] oride_inputs = new IPBValue[] { s_service, s_request, s_function };
			IPBValue[] oride_outputs = new IPBValue[] { s_oride };
			DBStatement oride_select = new DBStatement(
				new DBStatement(
					new string[] { "select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " },
					oride_inputs),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			PBSQL.Select(PBSession.CurrentSession.rtthis, oride_select, oride_inputs, oride_outputs,
				new PBDataType[] { PBDataType.String },
				c__traveller.GetCurrentApplication().sqlca);
			s_oride = (PBString)oride_outputs[0];

			// A missing or empty indicator falls back to "N", so the summary always gets a
			// non-empty value.
			if ((bool)(PBSystemFunctions.IsNull((PBAny)s_oride) | s_oride == new PBString("")))
			{
				s_oride = new PBString("N");
			}
		}

		s_request_summary.s_request_id = request_id;
		s_request_summary.s_service = s_service;
		s_request_summary.s_request = s_request;
		s_request_summary.s_function = s_function;
		// The position numbers arrive as longs but are stored as PBInt in the summary.
		s_request_summary.s_position = (PBInt)position_no;
		s_request_summary.s_apos_no = (PBInt)l_apos_no;
		s_request_summary.s_task = l_task;
		s_request_summary.s_action_id = action_id;
		s_request_summary.s_return = act_type;
		// The caller's position numbers and action types are copied into the summary's arrays.
		s_request_summary.s_anums.AssignFrom(position_no_arr);
		s_request_summary.s_array.AssignFrom(action_type_arr);
		s_request_summary.s_act_reqd = s_act_reqd;
		s_request_summary.s_user_id = user_id;
		s_request_summary.s_datetime = due_datetime;
		s_request_summary.s_weekend = officer_type;
		s_request_summary.s_oride = s_oride;
		s_request_summary.s_user_id = user_id;

		// A non-empty resp_officer is used as given. An empty one falls back to responsible_code
		// from sr_parameters, which is read with no filter.
		if ((bool)(resp_officer != new PBString("")))
		{
			s_request_summary.s_officer_code = resp_officer;
		}
		else
		{
			IPBValue[] officer_outputs = new IPBValue[] { s_officer_code };
			DBStatement officer_select = new DBStatement(
				new DBStatement(
					new string[] { "select responsible_code     from sr_parameters " },
					null),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			PBSQL.Select(PBSession.CurrentSession.rtthis, officer_select, null, officer_outputs,
				new PBDataType[] { PBDataType.String },
				c__traveller.GetCurrentApplication().sqlca);
			s_officer_code = (PBString)officer_outputs[0];
			s_request_summary.s_officer_code = s_officer_code;
		}

		// Only the exact value "N" triggers the action, and it runs before the dependant actions.
		// Any other bypass value, such as "n" or "", skips it.
		if ((bool)(bypass == new PBString("N")))
		{
			l_act_process.uf_trigger_action(s_request_summary);
		}
		// Dependant actions are processed on every path that passed the login check.
		l_act_process.uf_process_dependant_actions(s_request_summary);

		// Pos returns 0 when the login message does not contain "database". In that case the
		// shared transaction is stopped. When the word is present, the transaction is left as is.
		l_num_rows = PBSystemFunctions.Pos(ws_message, new PBString("database"));
		if ((bool)(l_num_rows == new PBLong(0)))
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}

		// The result returned here is the instance created at the start, untouched on this path.
		return l_completed_action;
	}
}
