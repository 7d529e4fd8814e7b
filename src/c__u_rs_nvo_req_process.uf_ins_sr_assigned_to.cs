/*
 * Three methods each insert one row into a table through the application's shared sqlca
 * transaction and then end that transaction themselves. Each one switches AutoCommit off before
 * its insert and back on before it returns, so the insert is committed or rolled back as a single
 * unit. Each method returns a SQLCode: the insert's code if it is not 0, otherwise the code from
 * the commit. The assignment insert rolls back when the insert fails, while the other two methods
 * commit whether or not the insert succeeded.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_req_process : PBNonVisualObject
{
	/// <summary>
	/// Inserts one officer assignment row into sr_assigned_to and commits it. It returns the
	/// SQLCode from the insert when that fails, and otherwise the SQLCode from the commit.
	/// </summary>
	[PBFunction("uf_ins_sr_assigned_to", PBModifier.None, PBFunctionType.Function)]
	public virtual PBLong uf_ins_sr_assigned_to(PBLong a_req_id, PBString a_officer, PBDateTime a_dt_out_date, PBDateTime a_dt_out_time, PBString a_task, PBString a_noresp, PBDateTime a_dt_blank_1, PBDateTime a_dt_blank_2, PBString a_open, PBString a_comments, PBString a_no_1, PBString a_blank_3, PBDateTime a_dt_blank_4, PBString a_no_2, PBDateTime a_dt_book_date, PBDateTime a_dt_book_time, PBString a_notify, PBString a_priority, PBString a_act_format, PBInt a_zero_1, PBString a_blank_5, PBInt a_pos_no, PBInt a_after_no, PBDecimal a_amount, PBString a_intime, PBString a_escalate, PBDecimal a_length, PBDecimal a_width, PBLong a_act_id, PBString a_div, PBString a_dep, PBInt a_zero_2, PBInt a_zero_3, PBInt a_zero_4, PBString a_no_3, PBString a_change_booked_date, PBString a_change_action_reqd, PBString a_change_action_officer, PBString a_change_priority, PBString a_skip_time_taken)
	{
		// result first holds the insert's SQLCode, and the commit's SQLCode replaces it only when
		// the insert returned 0.
		PBLong result = PBLong.DefaultValue;

		// With autocommit off, the insert stays open until the explicit rollback or commit below;
		// the end of the method turns it back on.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		nint rtthis = PBSession.CurrentSession.rtthis;
		DBStatement db;
		// The SQL is split into 42 text fragments with 41 values bound between them, one value per
		// column in order. The first 40 values are the parameters, and udf_ind takes the instance
		// field istr_udf_act, so its value is whatever that field holds at call time. To add a
		// column, add its name, one more fragment and one more value at the same position in both
		// value arrays.
		db = new DBStatement(new string[] {"insert INTO sr_assigned_to    (request_id,   responsible_code,   assign_date,   assign_time,   reason_assigned,   outcome_code,   outcome_date,   outcome_time,   status_code,   comments,   client_notified,   notified_via,   date_notified,   finalised_ind,   booked_date,   booked_time,   officer_notified,   priority_code,   action_format,   collect_extras,   serial_no,   position_no,   after_pos_no,   amount_held,   in_time_ind,   escalated_ind,   length_no,   width_no,   action_id,   div_code,   dep_code,   taken_hrs,   over_hrs,   under_hrs,   posted_ind,   change_booked_date,   change_action_reqd,   change_action_officer,   change_priority,   skip_time_taken,   udf_ind)   VALUES (",
			",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",
			",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",
			",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",
			",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",",   ",
			")"},
			new IPBValue[] {a_req_id, a_officer, a_dt_out_date, a_dt_out_time, a_task, a_noresp, a_dt_blank_1, a_dt_blank_2, a_open, a_comments, a_no_1, a_blank_3, a_dt_blank_4, a_no_2, a_dt_book_date, a_dt_book_time, a_notify, a_priority, a_act_format, a_zero_1, a_blank_5, a_pos_no, a_after_no, a_amount, a_intime, a_escalate, a_length, a_width, a_act_id, a_div, a_dep, a_zero_2, a_zero_3, a_zero_4, a_no_3, a_change_booked_date, a_change_action_reqd, a_change_action_officer, a_change_priority, a_skip_time_taken, istr_udf_act});

		// This values array must match the one given to the DBStatement item for item, or the
		// columns receive the wrong values.
		PBSQL.Insert(rtthis, db, new IPBValue[] {a_req_id, a_officer, a_dt_out_date, a_dt_out_time, a_task, a_noresp, a_dt_blank_1, a_dt_blank_2, a_open, a_comments, a_no_1, a_blank_3, a_dt_blank_4, a_no_2, a_dt_book_date, a_dt_book_time, a_notify, a_priority, a_act_format, a_zero_1, a_blank_5, a_pos_no, a_after_no, a_amount, a_intime, a_escalate, a_length, a_width, a_act_id, a_div, a_dep, a_zero_2, a_zero_3, a_zero_4, a_no_3, a_change_booked_date, a_change_action_reqd, a_change_action_officer, a_change_priority, a_skip_time_taken, istr_udf_act}, c__traveller.GetCurrentApplication().sqlca);
		// A SQLCode of 0 means success, and any other code takes the rollback branch, which
		// returns that code unchanged.
		result = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// The commit runs only when the insert succeeds; otherwise the insert is rolled back.
		if (!result.Equals(new PBLong(0)))
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		else
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			// A successful insert can still return a nonzero code here if the commit itself fails.
			result = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		}

		// There is no early return, so autocommit is restored on both the rollback path and the
		// commit path.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		return result;
	}

	/// <summary>
	/// Inserts one action completion code row and commits it. It returns the SQLCode from the
	/// insert when that fails, and otherwise the SQLCode from the commit.
	/// </summary>
	[PBFunction("uf_ins_sr_actn_comp_code", PBModifier.None, PBFunctionType.Function)]
	public virtual PBLong uf_ins_sr_actn_comp_code(PBString a_service, PBString a_request, PBString a_function, PBString a_assign, PBString a_action, PBString a_name, PBString a_status, PBString a_active)
	{
		PBLong result = PBLong.DefaultValue;
		PBString ls_date = PBString.DefaultValue;

		ls_date = new PBString("");
		// As in the other methods, autocommit is off only between this line and the restore before
		// the return.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		nint rtthis = PBSession.CurrentSession.rtthis;
		DBStatement db;
		// Nine fragments surround eight values, which fill the eight listed columns in the same
		// order.
		db = new DBStatement(new string[] {"insert INTO sr_actn_comp_code    (service_code,   request_code,   function_code,   assign_code,   action_code,   action_name,   status_code,   active_ind)   VALUES (",",   ",",   ",",   ",",   ",",   ",",   ",",   ",")"},
			new IPBValue[] {a_service, a_request, a_function, a_assign, a_action, a_name, a_status, a_active});

		// This values array must match the DBStatement's array position for position.
		PBSQL.Insert(rtthis, db, new IPBValue[] {a_service, a_request, a_function, a_assign, a_action, a_name, a_status, a_active}, c__traveller.GetCurrentApplication().sqlca);
		result = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// This commit runs even after a failed insert, and this method has no rollback.
		PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		// For example, if the insert gives -1, the commit still runs and -1 is returned; if the
		// insert gives 0 and the commit gives -1, the method returns -1.
		if ((bool)(result == new PBLong(0))) result = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		return result;
	}

	/// <summary>
	/// Inserts one note type, made of a code and a name, and commits it. It returns the SQLCode
	/// from the insert when that fails, and otherwise the SQLCode from the commit.
	/// </summary>
	[PBFunction("uf_ins_sr_note_types", PBModifier.None, PBFunctionType.Function)]
	public virtual PBLong uf_ins_sr_note_types(PBString a_code, PBString a_name)
	{
		PBLong result = PBLong.DefaultValue;

		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		nint rtthis = PBSession.CurrentSession.rtthis;
		DBStatement db;
		// Three fragments surround the two values, which fill note_code and note_name.
		db = new DBStatement(new string[] {"insert INTO sr_note_types    (note_code,   note_name)   VALUES (",",   ",")"},
			new IPBValue[] {a_code, a_name});

		PBSQL.Insert(rtthis, db, new IPBValue[] {a_code, a_name}, c__traveller.GetCurrentApplication().sqlca);
		result = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// As in the action code insert, the commit runs whatever the insert's SQLCode was.
		PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		// An insert failure code is kept, and a 0 from the insert is replaced by the commit's
		// code.
		if ((bool)(result == new PBLong(0))) result = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		// Autocommit is turned back on before returning so that later statements on sqlca commit
		// on their own.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		return result;
	}
}
