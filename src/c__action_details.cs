/*
 * Holds one action's data as PowerBuilder-typed public fields and moves it in three ways. Clone
 * copies it field by field. An explicit conversion from PBAny either rebuilds it from a positional
 * unbounded array or unwraps an instance already stored in the PBAny. ToUnboundedAnyArray flattens
 * it back into that positional array. Field declaration order fixes the positions 1 to 58, so the
 * conversion and ToUnboundedAnyArray must list the fields in the same order, and any added,
 * removed or reordered field needs matching edits in the field list and all three methods.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.PowerBuilder;
/// <summary>
/// Registers this class with the PowerBuilder runtime as the structure named action_details, so
/// runtime code that refers to that structure maps to this type.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("action_details" , Sybase.PowerBuilder.PBGroupType.Structure , "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__action_details : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Every field starts at its type's DefaultValue, so a new instance has no unset fields, and
	/// this declaration order is the position order used when converting to and from arrays.
	/// </summary>
	public PBLong action_id = PBLong.DefaultValue;
	public PBLong request_id = PBLong.DefaultValue;
	public PBString action_officer_code = PBString.DefaultValue;
	public PBString action_officer_name = PBString.DefaultValue;
	public PBDateTime assign_datetime = PBDateTime.DefaultValue;
	public PBDateTime outcome_datetime = PBDateTime.DefaultValue;
	public PBDateTime due_datetime = PBDateTime.DefaultValue;
	public PBString outcome_code = PBString.DefaultValue;
	public PBString outcome_name = PBString.DefaultValue;
	public PBString reason_assigned = PBString.DefaultValue;
	public PBString reason_assigned_name = PBString.DefaultValue;
	public PBString status_code = PBString.DefaultValue;
	public PBString status = PBString.DefaultValue;
	public PBString finalised_ind = PBString.DefaultValue;
	public PBString priority_code = PBString.DefaultValue;
	public PBString priority = PBString.DefaultValue;
	public PBLong position_no = PBLong.DefaultValue;
	public PBLong after_pos_no = PBLong.DefaultValue;
	public PBString in_time_ind = PBString.DefaultValue;
	public PBString escalated_ind = PBString.DefaultValue;
	public PBString division_code = PBString.DefaultValue;
	public PBString division_name = PBString.DefaultValue;
	public PBString department_code = PBString.DefaultValue;
	public PBString department_name = PBString.DefaultValue;
	public PBString change_due_date = PBString.DefaultValue;
	public PBString change_action_reqd = PBString.DefaultValue;
	public PBString change_priority = PBString.DefaultValue;
	public PBString change_action_officer = PBString.DefaultValue;
	public PBString skip_time_taken = PBString.DefaultValue;
	public PBString action_format = PBString.DefaultValue;
	public PBString action_comments = PBString.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public PBString mand_comments_ind = PBString.DefaultValue;
	public PBLong audit_count = PBLong.DefaultValue;
	public PBString service_code = PBString.DefaultValue;
	public PBString request_code = PBString.DefaultValue;
	public PBString function_code = PBString.DefaultValue;
	public PBString service_name = PBString.DefaultValue;
	public PBString request_name = PBString.DefaultValue;
	public PBString function_name = PBString.DefaultValue;
	/// <summary>
	/// status_intime is position 42; the array field declared next takes position 43, so every
	/// field after it sits one position later than its count among the scalar fields alone.
	/// </summary>
	public PBString status_intime = PBString.DefaultValue;
	
	/// <summary>
	/// Tells the runtime that the elements of this unbounded array are PBString values; it is the
	/// only array-valued field in the structure.
	/// </summary>
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))]
	public PBUnboundedStringArray new_status_options = new PBUnboundedStringArray();
	
	public PBString request_input_officer = PBString.DefaultValue;
	public PBString previous_action_officer = PBString.DefaultValue;
	public PBLong comments_cnt = PBLong.DefaultValue;
	public PBLong attach_cnt = PBLong.DefaultValue;
	public PBLong notifications_cnt = PBLong.DefaultValue;
	public PBLong previous_actions_cnt = PBLong.DefaultValue;
	public PBString edms_autosave_attach = PBString.DefaultValue;
	public PBString alternate_officer = PBString.DefaultValue;
	public PBString supervisor = PBString.DefaultValue;
	public PBString doc_name = PBString.DefaultValue;
	public PBString escalation_officer = PBString.DefaultValue;
	public PBDateTime escalation_date = PBDateTime.DefaultValue;
	public PBDateTime previous_comm_date = PBDateTime.DefaultValue;
	public PBString previous_comm_officer = PBString.DefaultValue;
	public PBString previous_act_comment = PBString.DefaultValue;

	/// <summary>
	/// Starts from base.Clone and then assigns every field from this instance, so a field added to
	/// the class but left out here keeps whatever base.Clone produced in the copy.
	/// </summary>
	public override Object Clone()
	{
		// The cast expects base.Clone to return an instance of this runtime type; if it returned
		// anything else the cast would throw before any field is copied.
		c__action_details obj = (c__action_details)base.Clone();
		
		obj.action_id = action_id;
		obj.request_id = request_id;
		obj.action_officer_code = action_officer_code;
		obj.action_officer_name = action_officer_name;
		obj.assign_datetime = assign_datetime;
		obj.outcome_datetime = outcome_datetime;
		obj.due_datetime = due_datetime;
		obj.outcome_code = outcome_code;
		obj.outcome_name = outcome_name;
		obj.reason_assigned = reason_assigned;
		obj.reason_assigned_name = reason_assigned_name;
		obj.status_code = status_code;
		obj.status = status;
		obj.finalised_ind = finalised_ind;
		obj.priority_code = priority_code;
		obj.priority = priority;
		obj.position_no = position_no;
		obj.after_pos_no = after_pos_no;
		obj.in_time_ind = in_time_ind;
		obj.escalated_ind = escalated_ind;
		obj.division_code = division_code;
		obj.division_name = division_name;
		obj.department_code = department_code;
		obj.department_name = department_name;
		obj.change_due_date = change_due_date;
		obj.change_action_reqd = change_action_reqd;
		obj.change_priority = change_priority;
		obj.change_action_officer = change_action_officer;
		obj.skip_time_taken = skip_time_taken;
		obj.action_format = action_format;
		obj.action_comments = action_comments;
		obj.ws_status = ws_status;
		obj.ws_message = ws_message;
		obj.mand_comments_ind = mand_comments_ind;
		obj.audit_count = audit_count;
		obj.service_code = service_code;
		obj.request_code = request_code;
		obj.function_code = function_code;
		obj.service_name = service_name;
		obj.request_name = request_name;
		obj.function_name = function_name;
		obj.status_intime = status_intime;
		// The array field alone is copied through its own Clone, so the copy holds a separate
		// array object instead of this instance's reference, and resizing one array leaves the
		// other's length unchanged.
		obj.new_status_options = (PBUnboundedStringArray)new_status_options.Clone();
		obj.request_input_officer = request_input_officer;
		obj.previous_action_officer = previous_action_officer;
		obj.comments_cnt = comments_cnt;
		obj.attach_cnt = attach_cnt;
		obj.notifications_cnt = notifications_cnt;
		obj.previous_actions_cnt = previous_actions_cnt;
		obj.edms_autosave_attach = edms_autosave_attach;
		obj.alternate_officer = alternate_officer;
		obj.supervisor = supervisor;
		obj.doc_name = doc_name;
		obj.escalation_officer = escalation_officer;
		obj.escalation_date = escalation_date;
		obj.previous_comm_date = previous_comm_date;
		obj.previous_comm_officer = previous_comm_officer;
		obj.previous_act_comment = previous_act_comment;
		return obj;
	}
	
	/// <summary>
	/// Converts a PBAny in one of two ways: a PBAny carrying an unbounded array is read
	/// positionally into a new instance, and any other PBAny must already wrap a c__action_details.
	/// </summary>
	public static explicit operator c__action_details(PBAny v)
	{
		// The array case applies only when the payload is an unbounded array; a bounded array
		// falls through to the direct cast below.
		if (v.Value is PBUnboundedArray)
		{
					PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
		
			c__action_details c = new c__action_details();
		
			// Positions are read from index 1, following PowerBuilder's 1-based arrays: a[1] goes
			// to action_id, a[43] to new_status_options and a[58] to previous_act_comment. Each
			// element passes through PBAny and then to the field's type, so the array's element
			// types must line up with the field types at every position.
			c.action_id = (PBLong)(PBAny)a[1];
			c.request_id = (PBLong)(PBAny)a[2];
			c.action_officer_code = (PBString)(PBAny)a[3];
			c.action_officer_name = (PBString)(PBAny)a[4];
			c.assign_datetime = (PBDateTime)(PBAny)a[5];
			c.outcome_datetime = (PBDateTime)(PBAny)a[6];
			c.due_datetime = (PBDateTime)(PBAny)a[7];
			c.outcome_code = (PBString)(PBAny)a[8];
			c.outcome_name = (PBString)(PBAny)a[9];
			c.reason_assigned = (PBString)(PBAny)a[10];
			c.reason_assigned_name = (PBString)(PBAny)a[11];
			c.status_code = (PBString)(PBAny)a[12];
			c.status = (PBString)(PBAny)a[13];
			c.finalised_ind = (PBString)(PBAny)a[14];
			c.priority_code = (PBString)(PBAny)a[15];
			c.priority = (PBString)(PBAny)a[16];
			c.position_no = (PBLong)(PBAny)a[17];
			c.after_pos_no = (PBLong)(PBAny)a[18];
			c.in_time_ind = (PBString)(PBAny)a[19];
			c.escalated_ind = (PBString)(PBAny)a[20];
			c.division_code = (PBString)(PBAny)a[21];
			c.division_name = (PBString)(PBAny)a[22];
			c.department_code = (PBString)(PBAny)a[23];
			c.department_name = (PBString)(PBAny)a[24];
			c.change_due_date = (PBString)(PBAny)a[25];
			c.change_action_reqd = (PBString)(PBAny)a[26];
			c.change_priority = (PBString)(PBAny)a[27];
			c.change_action_officer = (PBString)(PBAny)a[28];
			c.skip_time_taken = (PBString)(PBAny)a[29];
			c.action_format = (PBString)(PBAny)a[30];
			c.action_comments = (PBString)(PBAny)a[31];
			c.ws_status = (PBLong)(PBAny)a[32];
			c.ws_message = (PBString)(PBAny)a[33];
			c.mand_comments_ind = (PBString)(PBAny)a[34];
			c.audit_count = (PBLong)(PBAny)a[35];
			c.service_code = (PBString)(PBAny)a[36];
			c.request_code = (PBString)(PBAny)a[37];
			c.function_code = (PBString)(PBAny)a[38];
			c.service_name = (PBString)(PBAny)a[39];
			c.request_name = (PBString)(PBAny)a[40];
			c.function_name = (PBString)(PBAny)a[41];
			c.status_intime = (PBString)(PBAny)a[42];
			// The nested element is cast through PBArray to the string array type and assigned
			// without cloning, so the new instance refers to the same array object held in the
			// source array.
			c.new_status_options = (PBUnboundedStringArray)(PBArray)(PBAny)a[43];
			c.request_input_officer = (PBString)(PBAny)a[44];
			c.previous_action_officer = (PBString)(PBAny)a[45];
			c.comments_cnt = (PBLong)(PBAny)a[46];
			c.attach_cnt = (PBLong)(PBAny)a[47];
			c.notifications_cnt = (PBLong)(PBAny)a[48];
			c.previous_actions_cnt = (PBLong)(PBAny)a[49];
			c.edms_autosave_attach = (PBString)(PBAny)a[50];
			c.alternate_officer = (PBString)(PBAny)a[51];
			c.supervisor = (PBString)(PBAny)a[52];
			c.doc_name = (PBString)(PBAny)a[53];
			c.escalation_officer = (PBString)(PBAny)a[54];
			c.escalation_date = (PBDateTime)(PBAny)a[55];
			c.previous_comm_date = (PBDateTime)(PBAny)a[56];
			c.previous_comm_officer = (PBString)(PBAny)a[57];
			c.previous_act_comment = (PBString)(PBAny)a[58];
			return c;
		}
		else
		{
			// In the non-array case the payload is cast straight to this class; by C# cast rules a
			// null Value yields null and a value of any other class throws InvalidCastException.
			return (c__action_details)(v).Value;
		}
	}
	
	/// <summary>
	/// Builds a fresh positional array by appending one PBAny per field in declaration order, the
	/// inverse of the array path in the explicit conversion. Passing the result back through that
	/// conversion fills every field from the same position it was written to, e.g. the 17th append,
	/// position_no, is read back from a[17].
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		
		a.Add(new PBAny(action_id));
		a.Add(new PBAny(request_id));
		a.Add(new PBAny(action_officer_code));
		a.Add(new PBAny(action_officer_name));
		a.Add(new PBAny(assign_datetime));
		a.Add(new PBAny(outcome_datetime));
		a.Add(new PBAny(due_datetime));
		a.Add(new PBAny(outcome_code));
		a.Add(new PBAny(outcome_name));
		a.Add(new PBAny(reason_assigned));
		a.Add(new PBAny(reason_assigned_name));
		a.Add(new PBAny(status_code));
		a.Add(new PBAny(status));
		a.Add(new PBAny(finalised_ind));
		a.Add(new PBAny(priority_code));
		a.Add(new PBAny(priority));
		a.Add(new PBAny(position_no));
		a.Add(new PBAny(after_pos_no));
		a.Add(new PBAny(in_time_ind));
		a.Add(new PBAny(escalated_ind));
		a.Add(new PBAny(division_code));
		a.Add(new PBAny(division_name));
		a.Add(new PBAny(department_code));
		a.Add(new PBAny(department_name));
		a.Add(new PBAny(change_due_date));
		a.Add(new PBAny(change_action_reqd));
		a.Add(new PBAny(change_priority));
		a.Add(new PBAny(change_action_officer));
		a.Add(new PBAny(skip_time_taken));
		a.Add(new PBAny(action_format));
		a.Add(new PBAny(action_comments));
		a.Add(new PBAny(ws_status));
		a.Add(new PBAny(ws_message));
		a.Add(new PBAny(mand_comments_ind));
		a.Add(new PBAny(audit_count));
		a.Add(new PBAny(service_code));
		a.Add(new PBAny(request_code));
		a.Add(new PBAny(function_code));
		a.Add(new PBAny(service_name));
		a.Add(new PBAny(request_name));
		a.Add(new PBAny(function_name));
		a.Add(new PBAny(status_intime));
		// The string array goes in whole as one element, position 43, not spread into its items,
		// and it is wrapped without a Clone call, so the result refers to this instance's array
		// object.
		a.Add(new PBAny(new_status_options));
		a.Add(new PBAny(request_input_officer));
		a.Add(new PBAny(previous_action_officer));
		a.Add(new PBAny(comments_cnt));
		a.Add(new PBAny(attach_cnt));
		a.Add(new PBAny(notifications_cnt));
		a.Add(new PBAny(previous_actions_cnt));
		a.Add(new PBAny(edms_autosave_attach));
		a.Add(new PBAny(alternate_officer));
		a.Add(new PBAny(supervisor));
		a.Add(new PBAny(doc_name));
		a.Add(new PBAny(escalation_officer));
		a.Add(new PBAny(escalation_date));
		a.Add(new PBAny(previous_comm_date));
		a.Add(new PBAny(previous_comm_officer));
		a.Add(new PBAny(previous_act_comment));
		
		// The result always holds 58 elements, one per field, whatever the field values are.
		return a;
	}

}
