/*
 * Subtracts one action's contribution from an officer's summary counters. It first reads the
 * action's assignment row from sr_assigned_to, then turns the action flag and that row's
 * finalised, in-time and escalated indicators into a -1 or 0 adjustment for each counter. Next it
 * reads the matching sr_sum_officer row and adds the adjustments to the stored counters. The row
 * is keyed by officer, type "A", assignment date, service, request, function and the assignment's
 * reason code. If that row is missing, uf_ins_sr_sum_officer creates it and the counters start at
 * zero. uf_upd_sr_sum_officer then writes all seven new values under the same key.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

	public partial class c__u_rs_nvo_act_process : PBNonVisualObject {
		/// <summary>
		/// a_act_id selects the assignment row, and a_service, a_request and a_function form part
		/// of the summary key. a_count is used only as a flag, where "Y" decrements the count
		/// counter and any other value decrements the refer counter.
		/// </summary>
		[PBFunction("uf_stats_act_ract", PBModifier.Public, PBFunctionType.Event)]
		public virtual void uf_stats_act_ract(PBLong a_act_id, PBString a_service, PBString a_request, PBString a_function, PBString a_count) {
			// Holds the shared sqlca.SQLCode, read right after each select. A value of 0 means a
			// row was found and 100 means no row matched.
			PBLong _li_sqlcode = PBLong.DefaultValue;
			PBLong _li_request_id = PBLong.DefaultValue;
			PBLong _li_actact_id = PBLong.DefaultValue;
			// The new counters are the stored counters plus the adjustments, and they are what
			// gets written back.
			PBLong _li_new_call_no = PBLong.DefaultValue;
			PBLong _li_new_refer_no = PBLong.DefaultValue;
			PBLong _li_new_count_no = PBLong.DefaultValue;
			PBLong _li_new_open_no = PBLong.DefaultValue;
			PBLong _li_new_closed_no = PBLong.DefaultValue;
			PBLong _li_new_out_time_no = PBLong.DefaultValue;
			PBLong _li_new_escalated_no = PBLong.DefaultValue;
			PBLong _li_call_no = PBLong.DefaultValue;
			PBLong _li_refer_no = PBLong.DefaultValue;
			PBLong _li_count_no = PBLong.DefaultValue;
			PBLong _li_open_no = PBLong.DefaultValue;
			PBLong _li_closed_no = PBLong.DefaultValue;
			PBLong _li_out_time_no = PBLong.DefaultValue;
			PBLong _li_escalated_no = PBLong.DefaultValue;
			// Each adjustment is either -1 or 0, and the call adjustment is always -1.
			PBLong _li_call_adj = PBLong.DefaultValue;
			PBLong _li_refer_adj = PBLong.DefaultValue;
			PBLong _li_count_adj = PBLong.DefaultValue;
			PBLong _li_open_adj = PBLong.DefaultValue;
			PBLong _li_closed_adj = PBLong.DefaultValue;
			PBLong _li_out_time_adj = PBLong.DefaultValue;
			PBLong _li_escalated_adj = PBLong.DefaultValue;
			PBString _ls_officer_code = PBString.DefaultValue;
			PBString _ls_officer_type = PBString.DefaultValue;
			PBString _ls_service = PBString.DefaultValue;
			PBString _ls_request = PBString.DefaultValue;
			PBString _ls_function = PBString.DefaultValue;
			PBString _ls_action = PBString.DefaultValue;
			PBString _ls_request_code = PBString.DefaultValue;
			PBString _ls_finalised_ind = PBString.DefaultValue;
			PBString _ls_in_time_ind = PBString.DefaultValue;
			PBString _ls_escalated_ind = PBString.DefaultValue;
			PBString _ls_outcome_code = PBString.DefaultValue;
			PBDateTime _ldt_assigned = PBDateTime.DefaultValue;
			_li_actact_id = a_act_id;
			_ls_service = a_service;
			_ls_request = a_request;
			_ls_function = a_function;
			// A null function code becomes a single space, so the summary key used in the select,
			// insert and update carries a value rather than null.
			if ((bool)PBSystemFunctions.IsNull(_ls_function)) {
				_ls_function = new PBString(" ");
			}
			_ls_action = a_count;
			PBDataType[] __dataTypes1;
			IPBValue[] __iPBValues1;
			IPBValue[] __iPBValues2;
			string[] __strings1 = new string[2];
			// The action id is bound as a parameter between the two SQL fragments.
			__strings1[0] = "select request_id,responsible_code,assign_date,reason_assigned,   finalised_ind,in_time_ind,escalated_ind,outcome_code     from sr_assigned_to    where action_id = ";
			__strings1[1] = " ";
			DBStatement __dbStatement1 = new DBStatement(__strings1, new IPBValue[] {_li_actact_id});
			DBOutputVarInfo[] __dbvars1 = new DBOutputVarInfo[8];
			__dbvars1[0] = new DBOutputVarInfo(false);
			__dbvars1[1] = new DBOutputVarInfo(false);
			__dbvars1[2] = new DBOutputVarInfo(false);
			__dbvars1[3] = new DBOutputVarInfo(false);
			__dbvars1[4] = new DBOutputVarInfo(false);
			__dbvars1[5] = new DBOutputVarInfo(false);
			__dbvars1[6] = new DBOutputVarInfo(false);
			__dbvars1[7] = new DBOutputVarInfo(false);
			DBStatement __dbStatement2 = new DBStatement(__dbStatement1, __dbvars1);
			__iPBValues1 = new IPBValue[1];
			__iPBValues1[0] = _li_actact_id;
			// The output slots must follow the order of the select column list, and __dataTypes1
			// must follow the same order. The select fills this array, so results are read from it
			// rather than from the locals.
			__iPBValues2 = new IPBValue[8];
			__iPBValues2[0] = _li_request_id;
			__iPBValues2[1] = _ls_officer_code;
			__iPBValues2[2] = _ldt_assigned;
			__iPBValues2[3] = _ls_request_code;
			__iPBValues2[4] = _ls_finalised_ind;
			__iPBValues2[5] = _ls_in_time_ind;
			__iPBValues2[6] = _ls_escalated_ind;
			__iPBValues2[7] = _ls_outcome_code;
			__dataTypes1 = new PBDataType[8];
			__dataTypes1[0] = PBDataType.Long;
			__dataTypes1[1] = PBDataType.String;
			__dataTypes1[2] = PBDataType.DateTime;
			__dataTypes1[3] = PBDataType.String;
			__dataTypes1[4] = PBDataType.String;
			__dataTypes1[5] = PBDataType.String;
			__dataTypes1[6] = PBDataType.String;
			__dataTypes1[7] = PBDataType.String;
			// If no assignment row exists or the select fails, no summary row is adjusted.
			PBSQL.Select(PBSession.CurrentSession.rtthis, __dbStatement2, __iPBValues1, __iPBValues2, __dataTypes1, c__traveller.GetCurrentApplication().sqlca);
			_li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(_li_sqlcode != new PBLong(0))) {
				return;
			}
			// Slot 3 holds the reason_assigned column, which is later used as the summary's
			// action_code.
			_li_request_id = (PBLong)__iPBValues2[0];
			_ls_officer_code = (PBString)__iPBValues2[1];
			_ldt_assigned = (PBDateTime)__iPBValues2[2];
			_ls_request_code = (PBString)__iPBValues2[3];
			_ls_finalised_ind = (PBString)__iPBValues2[4];
			_ls_in_time_ind = (PBString)__iPBValues2[5];
			_ls_escalated_ind = (PBString)__iPBValues2[6];
			_ls_outcome_code = (PBString)__iPBValues2[7];
			// Exactly one of count and refer is decremented, chosen by whether the action flag
			// equals "Y".
			_li_call_adj = new PBLong(-1);
			if ((bool)(_ls_action == new PBString("Y"))) {
				_li_count_adj = new PBLong(-1);
				_li_refer_adj = new PBLong(0);
			} else {
				_li_refer_adj = new PBLong(-1);
				_li_count_adj = new PBLong(0);
			}
			// Exactly one of closed and open is decremented: closed when the assignment is
			// finalised, open otherwise.
			if ((bool)(_ls_finalised_ind == new PBString("Y"))) {
				_li_closed_adj = new PBLong(-1);
				_li_open_adj = new PBLong(0);
			} else {
				_li_open_adj = new PBLong(-1);
				_li_closed_adj = new PBLong(0);
			}
			// The out-of-time counter drops only when the in-time indicator is not "Y".
			if ((bool)(_ls_in_time_ind == new PBString("Y"))) {
				_li_out_time_adj = new PBLong(0);
			} else {
				_li_out_time_adj = new PBLong(-1);
			}
			if ((bool)(_ls_escalated_ind == new PBString("Y"))) {
				_li_escalated_adj = new PBLong(-1);
			} else {
				_li_escalated_adj = new PBLong(0);
			}
			// The officer type is fixed at "A" and is part of the summary key for the select, the
			// insert and the update.
			_ls_officer_type = new PBString("A");
			PBDataType[] __dataTypes2;
			IPBValue[] __iPBValues3;
			IPBValue[] __iPBValues4;
			string[] __strings2 = new string[8];
			__strings2[0] = "select call_no,refer_no,count_no,open_no,closed_no,out_time_no,escalated_no     from sr_sum_officer    WHERE (officer_code = ";
			__strings2[1] = ")AND    (officer_type = ";
			__strings2[2] = ")AND    (sum_date = ";
			__strings2[3] = ")AND    (service_code = ";
			__strings2[4] = ")AND    (request_code = ";
			__strings2[5] = ")AND    (function_code = ";
			__strings2[6] = ")AND    (action_code = ";
			__strings2[7] = ")";
			// Bound values fill the gaps between the eight fragments in order: officer, type,
			// date, service, request, function, reason code. Reordering this list changes which
			// column each value is compared with.
			DBStatement __dbStatement3 = new DBStatement(__strings2, new IPBValue[] {_ls_officer_code, _ls_officer_type, _ldt_assigned, _ls_service, _ls_request, _ls_function, _ls_request_code});
			DBOutputVarInfo[] __dbvars2 = new DBOutputVarInfo[7];
			__dbvars2[0] = new DBOutputVarInfo(false);
			__dbvars2[1] = new DBOutputVarInfo(false);
			__dbvars2[2] = new DBOutputVarInfo(false);
			__dbvars2[3] = new DBOutputVarInfo(false);
			__dbvars2[4] = new DBOutputVarInfo(false);
			__dbvars2[5] = new DBOutputVarInfo(false);
			__dbvars2[6] = new DBOutputVarInfo(false);
			DBStatement __dbStatement4 = new DBStatement(__dbStatement3, __dbvars2);
			// The input array repeats the bind order of the statement above.
			__iPBValues3 = new IPBValue[7];
			__iPBValues3[0] = _ls_officer_code;
			__iPBValues3[1] = _ls_officer_type;
			__iPBValues3[2] = _ldt_assigned;
			__iPBValues3[3] = _ls_service;
			__iPBValues3[4] = _ls_request;
			__iPBValues3[5] = _ls_function;
			__iPBValues3[6] = _ls_request_code;
			__iPBValues4 = new IPBValue[7];
			__iPBValues4[0] = _li_call_no;
			__iPBValues4[1] = _li_refer_no;
			__iPBValues4[2] = _li_count_no;
			__iPBValues4[3] = _li_open_no;
			__iPBValues4[4] = _li_closed_no;
			__iPBValues4[5] = _li_out_time_no;
			__iPBValues4[6] = _li_escalated_no;
			__dataTypes2 = new PBDataType[7];
			__dataTypes2[0] = PBDataType.Long;
			__dataTypes2[1] = PBDataType.Long;
			__dataTypes2[2] = PBDataType.Long;
			__dataTypes2[3] = PBDataType.Long;
			__dataTypes2[4] = PBDataType.Long;
			__dataTypes2[5] = PBDataType.Long;
			__dataTypes2[6] = PBDataType.Long;
			PBSQL.Select(PBSession.CurrentSession.rtthis, __dbStatement4, __iPBValues3, __iPBValues4, __dataTypes2, c__traveller.GetCurrentApplication().sqlca);
			// Counters are copied out before the status check. When no row matched, they are
			// replaced with zeros below.
			_li_call_no = (PBLong)__iPBValues4[0];
			_li_refer_no = (PBLong)__iPBValues4[1];
			_li_count_no = (PBLong)__iPBValues4[2];
			_li_open_no = (PBLong)__iPBValues4[3];
			_li_closed_no = (PBLong)__iPBValues4[4];
			_li_out_time_no = (PBLong)__iPBValues4[5];
			_li_escalated_no = (PBLong)__iPBValues4[6];
			_li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// A database error ends the method. No matching row creates the summary row and treats
			// every stored counter as zero, so the decrements below are applied from zero. For
			// example, a missing row gives a call count of 0 + (-1) = -1.
			if ((bool)(_li_sqlcode != new PBLong(0)) && (bool)(_li_sqlcode != new PBLong(100))) {
				return;
			}
			// Only status 100 reaches this branch, because every other non-zero code has already
			// returned.
			if ((bool)(_li_sqlcode != new PBLong(0))) {
				uf_ins_sr_sum_officer(_ls_officer_code, _ls_officer_type, _ldt_assigned, _ls_service, _ls_request, _ls_function, _ls_request_code);
				_li_call_no = new PBLong(0);
				_li_refer_no = new PBLong(0);
				_li_count_no = new PBLong(0);
				_li_open_no = new PBLong(0);
				_li_closed_no = new PBLong(0);
				_li_out_time_no = new PBLong(0);
				_li_escalated_no = new PBLong(0);
			}
			// Example: stored call 5, refer 2, count 3, open 4, closed 1, out_time 0, escalated 0,
			// with action "Y", finalised "N", in time "Y" and escalated "N". The new values are
			// call 4, refer 2, count 2, open 3, closed 1, out_time 0 and escalated 0.
			_li_new_call_no = _li_call_no + _li_call_adj;
			_li_new_refer_no = _li_refer_no + _li_refer_adj;
			_li_new_count_no = _li_count_no + _li_count_adj;
			_li_new_open_no = _li_open_no + _li_open_adj;
			_li_new_closed_no = _li_closed_no + _li_closed_adj;
			_li_new_out_time_no = _li_out_time_no + _li_out_time_adj;
			_li_new_escalated_no = _li_escalated_no + _li_escalated_adj;
			// The update uses the same seven-part key as the select and the insert, so it targets
			// the row that was just read or created.
			uf_upd_sr_sum_officer(_ls_officer_code, _ls_officer_type, _ldt_assigned, _ls_service, _ls_request, _ls_function, _ls_request_code, _li_new_call_no, _li_new_refer_no, _li_new_count_no, _li_new_open_no, _li_new_closed_no, _li_new_out_time_no, _li_new_escalated_no);
		}
	}
