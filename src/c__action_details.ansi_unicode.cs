/// <summary>
/// Provides two fixed-layout mirrors of c__action_details: one marshals its strings as ANSI and one
/// as UTF-16, so the same record can cross an interop boundary in either character set. Each struct
/// lists the same 57 fields in the same order. PBLong fields are held as int, PBString fields as
/// string and PBDateTime fields as System.DateTime. Paired implicit operators copy every field
/// between c__action_details and each plain struct, so callers can assign one to the other
/// directly. A field added to c__action_details must be added to both structs and to all four
/// operators, or its value is lost on a round trip.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__action_details_ansi
{
	/// <summary>
	/// Sequential layout with Pack = 1 marshals the fields in exactly this declaration order with
	/// no alignment padding. For example, action_id sits at offset 0, request_id at 4 and the
	/// action_officer_code string pointer at 8. Reordering or inserting fields shifts every later
	/// offset, and the native side and the unicode struct must match the change.
	/// </summary>
	public int action_id;
	public int request_id;
	/// <summary>
	/// No CharSet is set on this struct, so the StructLayout default of Ansi applies and each
	/// string field marshals as a pointer to a narrow code-page string. Characters outside that
	/// code page may not survive marshalling in this variant.
	/// </summary>
	public string action_officer_code;
	public string action_officer_name;
	/// <summary>
	/// A default-constructed struct holds DateTime.MinValue in these date fields, not a null, and
	/// that value is what the conversion operators pass on.
	/// </summary>
	public System.DateTime assign_datetime;
	public System.DateTime outcome_datetime;
	public System.DateTime due_datetime;
	public string outcome_code;
	public string outcome_name;
	public string reason_assigned;
	public string reason_assigned_name;
	public string status_code;
	public string status;
	public string finalised_ind;
	public string priority_code;
	public string priority;
	/// <summary>
	/// position_no and after_pos_no are plain ints that default to 0. A struct that was never
	/// filled therefore converts back with both positions set to 0.
	/// </summary>
	public int position_no;
	public int after_pos_no;
	public string in_time_ind;
	public string escalated_ind;
	public string division_code;
	public string division_name;
	public string department_code;
	public string department_name;
	/// <summary>
	/// The change_ fields and skip_time_taken are strings, not booleans. Whatever text they hold is
	/// copied unchanged in both directions, and no parsing is done here.
	/// </summary>
	public string change_due_date;
	public string change_action_reqd;
	public string change_priority;
	public string change_action_officer;
	public string skip_time_taken;
	public string action_format;
	public string action_comments;
	public int ws_status;
	public string ws_message;
	public string mand_comments_ind;
	public int audit_count;
	public string service_code;
	public string request_code;
	public string function_code;
	public string service_name;
	public string request_name;
	public string function_name;
	public string status_intime;
	public string request_input_officer;
	public string previous_action_officer;
	/// <summary>
	/// The four count fields are copied as stored. Nothing in this struct or its operators
	/// recomputes them.
	/// </summary>
	public int comments_cnt;
	public int attach_cnt;
	public int notifications_cnt;
	public int previous_actions_cnt;
	public string edms_autosave_attach;
	public string alternate_officer;
	public string supervisor;
	public string doc_name;
	public string escalation_officer;
	public System.DateTime escalation_date;
	public System.DateTime previous_comm_date;
	public string previous_comm_officer;
	public string previous_act_comment;
	/// <summary>
	/// Builds the ANSI struct from c__action_details in one object initializer. Each cast invokes a
	/// conversion defined by the Sybase.PowerBuilder type of the source field, so each field's
	/// result depends on how that type converts to int, string or DateTime.
	/// </summary>
	public static implicit operator c__action_details_ansi (c__action_details other)
	{
		// Assignments appear in declaration order, which makes them easy to check against the
		// struct body. A field left out of this initializer keeps its default in the result: 0,
		// null or DateTime.MinValue.
		return new c__action_details_ansi() {action_id = (int) other.action_id, request_id = (int) other.request_id, action_officer_code = (string) other.action_officer_code, action_officer_name = (string) other.action_officer_name, assign_datetime = (System.DateTime) other.assign_datetime, outcome_datetime = (System.DateTime) other.outcome_datetime, due_datetime = (System.DateTime) other.due_datetime, outcome_code = (string) other.outcome_code, outcome_name = (string) other.outcome_name, reason_assigned = (string) other.reason_assigned, reason_assigned_name = (string) other.reason_assigned_name, status_code = (string) other.status_code, status = (string) other.status, finalised_ind = (string) other.finalised_ind, priority_code = (string) other.priority_code, priority = (string) other.priority, position_no = (int) other.position_no, after_pos_no = (int) other.after_pos_no, in_time_ind = (string) other.in_time_ind, escalated_ind = (string) other.escalated_ind, division_code = (string) other.division_code, division_name = (string) other.division_name, department_code = (string) other.department_code, department_name = (string) other.department_name, change_due_date = (string) other.change_due_date, change_action_reqd = (string) other.change_action_reqd, change_priority = (string) other.change_priority, change_action_officer = (string) other.change_action_officer, skip_time_taken = (string) other.skip_time_taken, action_format = (string) other.action_format, action_comments = (string) other.action_comments, ws_status = (int) other.ws_status, ws_message = (string) other.ws_message, mand_comments_ind = (string) other.mand_comments_ind, audit_count = (int) other.audit_count, service_code = (string) other.service_code, request_code = (string) other.request_code, function_code = (string) other.function_code, service_name = (string) other.service_name, request_name = (string) other.request_name, function_name = (string) other.function_name, status_intime = (string) other.status_intime, request_input_officer = (string) other.request_input_officer, previous_action_officer = (string) other.previous_action_officer, comments_cnt = (int) other.comments_cnt, attach_cnt = (int) other.attach_cnt, notifications_cnt = (int) other.notifications_cnt, previous_actions_cnt = (int) other.previous_actions_cnt, edms_autosave_attach = (string) other.edms_autosave_attach, alternate_officer = (string) other.alternate_officer, supervisor = (string) other.supervisor, doc_name = (string) other.doc_name, escalation_officer = (string) other.escalation_officer, escalation_date = (System.DateTime) other.escalation_date, previous_comm_date = (System.DateTime) other.previous_comm_date, previous_comm_officer = (string) other.previous_comm_officer, previous_act_comment = (string) other.previous_act_comment};
	}
	/// <summary>
	/// Converts the other way by creating a new c__action_details and assigning each field through
	/// a cast to PBLong, PBString or PBDateTime.
	/// </summary>
	public static implicit operator c__action_details (c__action_details_ansi other)
	{
		// Any field of c__action_details not assigned below keeps whatever default that type gives
		// it, not a value from other.
		c__action_details ret = new c__action_details();
		// The cast target follows each destination field's type: int fields go to PBLong, string
		// fields to PBString and DateTime fields to PBDateTime.
		ret.action_id = (Sybase.PowerBuilder.PBLong) other.action_id;
		ret.request_id = (Sybase.PowerBuilder.PBLong) other.request_id;
		ret.action_officer_code = (Sybase.PowerBuilder.PBString) other.action_officer_code;
		ret.action_officer_name = (Sybase.PowerBuilder.PBString) other.action_officer_name;
		ret.assign_datetime = (Sybase.PowerBuilder.PBDateTime) other.assign_datetime;
		ret.outcome_datetime = (Sybase.PowerBuilder.PBDateTime) other.outcome_datetime;
		ret.due_datetime = (Sybase.PowerBuilder.PBDateTime) other.due_datetime;
		ret.outcome_code = (Sybase.PowerBuilder.PBString) other.outcome_code;
		ret.outcome_name = (Sybase.PowerBuilder.PBString) other.outcome_name;
		ret.reason_assigned = (Sybase.PowerBuilder.PBString) other.reason_assigned;
		ret.reason_assigned_name = (Sybase.PowerBuilder.PBString) other.reason_assigned_name;
		ret.status_code = (Sybase.PowerBuilder.PBString) other.status_code;
		ret.status = (Sybase.PowerBuilder.PBString) other.status;
		ret.finalised_ind = (Sybase.PowerBuilder.PBString) other.finalised_ind;
		ret.priority_code = (Sybase.PowerBuilder.PBString) other.priority_code;
		ret.priority = (Sybase.PowerBuilder.PBString) other.priority;
		ret.position_no = (Sybase.PowerBuilder.PBLong) other.position_no;
		ret.after_pos_no = (Sybase.PowerBuilder.PBLong) other.after_pos_no;
		ret.in_time_ind = (Sybase.PowerBuilder.PBString) other.in_time_ind;
		ret.escalated_ind = (Sybase.PowerBuilder.PBString) other.escalated_ind;
		ret.division_code = (Sybase.PowerBuilder.PBString) other.division_code;
		ret.division_name = (Sybase.PowerBuilder.PBString) other.division_name;
		ret.department_code = (Sybase.PowerBuilder.PBString) other.department_code;
		ret.department_name = (Sybase.PowerBuilder.PBString) other.department_name;
		ret.change_due_date = (Sybase.PowerBuilder.PBString) other.change_due_date;
		ret.change_action_reqd = (Sybase.PowerBuilder.PBString) other.change_action_reqd;
		ret.change_priority = (Sybase.PowerBuilder.PBString) other.change_priority;
		ret.change_action_officer = (Sybase.PowerBuilder.PBString) other.change_action_officer;
		ret.skip_time_taken = (Sybase.PowerBuilder.PBString) other.skip_time_taken;
		ret.action_format = (Sybase.PowerBuilder.PBString) other.action_format;
		ret.action_comments = (Sybase.PowerBuilder.PBString) other.action_comments;
		// ws_status is one of the PBLong fields placed among the strings. Check the cast type line
		// by line rather than assuming it from the neighbouring lines.
		ret.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status;
		ret.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message;
		ret.mand_comments_ind = (Sybase.PowerBuilder.PBString) other.mand_comments_ind;
		ret.audit_count = (Sybase.PowerBuilder.PBLong) other.audit_count;
		ret.service_code = (Sybase.PowerBuilder.PBString) other.service_code;
		ret.request_code = (Sybase.PowerBuilder.PBString) other.request_code;
		ret.function_code = (Sybase.PowerBuilder.PBString) other.function_code;
		ret.service_name = (Sybase.PowerBuilder.PBString) other.service_name;
		ret.request_name = (Sybase.PowerBuilder.PBString) other.request_name;
		ret.function_name = (Sybase.PowerBuilder.PBString) other.function_name;
		ret.status_intime = (Sybase.PowerBuilder.PBString) other.status_intime;
		ret.request_input_officer = (Sybase.PowerBuilder.PBString) other.request_input_officer;
		ret.previous_action_officer = (Sybase.PowerBuilder.PBString) other.previous_action_officer;
		ret.comments_cnt = (Sybase.PowerBuilder.PBLong) other.comments_cnt;
		ret.attach_cnt = (Sybase.PowerBuilder.PBLong) other.attach_cnt;
		ret.notifications_cnt = (Sybase.PowerBuilder.PBLong) other.notifications_cnt;
		ret.previous_actions_cnt = (Sybase.PowerBuilder.PBLong) other.previous_actions_cnt;
		ret.edms_autosave_attach = (Sybase.PowerBuilder.PBString) other.edms_autosave_attach;
		ret.alternate_officer = (Sybase.PowerBuilder.PBString) other.alternate_officer;
		ret.supervisor = (Sybase.PowerBuilder.PBString) other.supervisor;
		ret.doc_name = (Sybase.PowerBuilder.PBString) other.doc_name;
		ret.escalation_officer = (Sybase.PowerBuilder.PBString) other.escalation_officer;
		ret.escalation_date = (Sybase.PowerBuilder.PBDateTime) other.escalation_date;
		ret.previous_comm_date = (Sybase.PowerBuilder.PBDateTime) other.previous_comm_date;
		ret.previous_comm_officer = (Sybase.PowerBuilder.PBString) other.previous_comm_officer;
		ret.previous_act_comment = (Sybase.PowerBuilder.PBString) other.previous_act_comment;
		// Returns ret with all 57 fields set from other, matching the number of fields declared
		// above.
		return ret;
	}
}

/// <summary>
/// Holds the same field list as the ANSI struct but with CharSet.Unicode, so each string field
/// marshals as a pointer to a UTF-16 string and no code-page conversion takes place.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__action_details_unicode
{
	/// <summary>
	/// Offsets follow the same Pack = 1 rule as the ANSI struct: action_id at 0, request_id at 4
	/// and the first string pointer at 8. Both structs keep identical field order so either can
	/// stand for c__action_details.
	/// </summary>
	public int action_id;
	public int request_id;
	/// <summary>
	/// Under CharSet.Unicode each character takes two bytes, so text in any script passes through
	/// where the ANSI variant may lose it.
	/// </summary>
	public string action_officer_code;
	public string action_officer_name;
	public System.DateTime assign_datetime;
	public System.DateTime outcome_datetime;
	public System.DateTime due_datetime;
	public string outcome_code;
	public string outcome_name;
	public string reason_assigned;
	public string reason_assigned_name;
	public string status_code;
	public string status;
	public string finalised_ind;
	public string priority_code;
	public string priority;
	/// <summary>
	/// At Pack = 1, a string pointer that follows after_pos_no starts immediately after that 4-byte
	/// int, with no padding even in a 64-bit process.
	/// </summary>
	public int position_no;
	public int after_pos_no;
	public string in_time_ind;
	public string escalated_ind;
	public string division_code;
	public string division_name;
	public string department_code;
	public string department_name;
	public string change_due_date;
	public string change_action_reqd;
	public string change_priority;
	public string change_action_officer;
	public string skip_time_taken;
	public string action_format;
	public string action_comments;
	public int ws_status;
	public string ws_message;
	public string mand_comments_ind;
	public int audit_count;
	public string service_code;
	public string request_code;
	public string function_code;
	public string service_name;
	public string request_name;
	public string function_name;
	public string status_intime;
	public string request_input_officer;
	public string previous_action_officer;
	public int comments_cnt;
	public int attach_cnt;
	public int notifications_cnt;
	public int previous_actions_cnt;
	public string edms_autosave_attach;
	public string alternate_officer;
	public string supervisor;
	public string doc_name;
	public string escalation_officer;
	public System.DateTime escalation_date;
	public System.DateTime previous_comm_date;
	public string previous_comm_officer;
	public string previous_act_comment;
	/// <summary>
	/// Matches the ANSI operator field for field. Both structs define an implicit conversion from
	/// c__action_details, so a call that passes a c__action_details to overloads taking each struct
	/// is ambiguous and does not compile.
	/// </summary>
	public static implicit operator c__action_details_unicode (c__action_details other)
	{
		// No trimming, padding or length limit is applied to the strings here. Any size the native
		// side expects is not enforced by this code.
		return new c__action_details_unicode() {action_id = (int) other.action_id, request_id = (int) other.request_id, action_officer_code = (string) other.action_officer_code, action_officer_name = (string) other.action_officer_name, assign_datetime = (System.DateTime) other.assign_datetime, outcome_datetime = (System.DateTime) other.outcome_datetime, due_datetime = (System.DateTime) other.due_datetime, outcome_code = (string) other.outcome_code, outcome_name = (string) other.outcome_name, reason_assigned = (string) other.reason_assigned, reason_assigned_name = (string) other.reason_assigned_name, status_code = (string) other.status_code, status = (string) other.status, finalised_ind = (string) other.finalised_ind, priority_code = (string) other.priority_code, priority = (string) other.priority, position_no = (int) other.position_no, after_pos_no = (int) other.after_pos_no, in_time_ind = (string) other.in_time_ind, escalated_ind = (string) other.escalated_ind, division_code = (string) other.division_code, division_name = (string) other.division_name, department_code = (string) other.department_code, department_name = (string) other.department_name, change_due_date = (string) other.change_due_date, change_action_reqd = (string) other.change_action_reqd, change_priority = (string) other.change_priority, change_action_officer = (string) other.change_action_officer, skip_time_taken = (string) other.skip_time_taken, action_format = (string) other.action_format, action_comments = (string) other.action_comments, ws_status = (int) other.ws_status, ws_message = (string) other.ws_message, mand_comments_ind = (string) other.mand_comments_ind, audit_count = (int) other.audit_count, service_code = (string) other.service_code, request_code = (string) other.request_code, function_code = (string) other.function_code, service_name = (string) other.service_name, request_name = (string) other.request_name, function_name = (string) other.function_name, status_intime = (string) other.status_intime, request_input_officer = (string) other.request_input_officer, previous_action_officer = (string) other.previous_action_officer, comments_cnt = (int) other.comments_cnt, attach_cnt = (int) other.attach_cnt, notifications_cnt = (int) other.notifications_cnt, previous_actions_cnt = (int) other.previous_actions_cnt, edms_autosave_attach = (string) other.edms_autosave_attach, alternate_officer = (string) other.alternate_officer, supervisor = (string) other.supervisor, doc_name = (string) other.doc_name, escalation_officer = (string) other.escalation_officer, escalation_date = (System.DateTime) other.escalation_date, previous_comm_date = (System.DateTime) other.previous_comm_date, previous_comm_officer = (string) other.previous_comm_officer, previous_act_comment = (string) other.previous_act_comment};
	}
	/// <summary>
	/// Converts the UTF-16 struct back with the same PBLong, PBString and PBDateTime casts as the
	/// ANSI version. Only the 57 listed fields are carried back.
	/// </summary>
	public static implicit operator c__action_details (c__action_details_unicode other)
	{
		// Each call creates a new c__action_details, so the result is separate from any earlier
		// conversion's result.
		c__action_details ret = new c__action_details();
		ret.action_id = (Sybase.PowerBuilder.PBLong) other.action_id;
		ret.request_id = (Sybase.PowerBuilder.PBLong) other.request_id;
		ret.action_officer_code = (Sybase.PowerBuilder.PBString) other.action_officer_code;
		ret.action_officer_name = (Sybase.PowerBuilder.PBString) other.action_officer_name;
		ret.assign_datetime = (Sybase.PowerBuilder.PBDateTime) other.assign_datetime;
		ret.outcome_datetime = (Sybase.PowerBuilder.PBDateTime) other.outcome_datetime;
		ret.due_datetime = (Sybase.PowerBuilder.PBDateTime) other.due_datetime;
		ret.outcome_code = (Sybase.PowerBuilder.PBString) other.outcome_code;
		ret.outcome_name = (Sybase.PowerBuilder.PBString) other.outcome_name;
		ret.reason_assigned = (Sybase.PowerBuilder.PBString) other.reason_assigned;
		ret.reason_assigned_name = (Sybase.PowerBuilder.PBString) other.reason_assigned_name;
		ret.status_code = (Sybase.PowerBuilder.PBString) other.status_code;
		ret.status = (Sybase.PowerBuilder.PBString) other.status;
		ret.finalised_ind = (Sybase.PowerBuilder.PBString) other.finalised_ind;
		ret.priority_code = (Sybase.PowerBuilder.PBString) other.priority_code;
		ret.priority = (Sybase.PowerBuilder.PBString) other.priority;
		ret.position_no = (Sybase.PowerBuilder.PBLong) other.position_no;
		ret.after_pos_no = (Sybase.PowerBuilder.PBLong) other.after_pos_no;
		ret.in_time_ind = (Sybase.PowerBuilder.PBString) other.in_time_ind;
		ret.escalated_ind = (Sybase.PowerBuilder.PBString) other.escalated_ind;
		ret.division_code = (Sybase.PowerBuilder.PBString) other.division_code;
		ret.division_name = (Sybase.PowerBuilder.PBString) other.division_name;
		ret.department_code = (Sybase.PowerBuilder.PBString) other.department_code;
		ret.department_name = (Sybase.PowerBuilder.PBString) other.department_name;
		ret.change_due_date = (Sybase.PowerBuilder.PBString) other.change_due_date;
		ret.change_action_reqd = (Sybase.PowerBuilder.PBString) other.change_action_reqd;
		ret.change_priority = (Sybase.PowerBuilder.PBString) other.change_priority;
		ret.change_action_officer = (Sybase.PowerBuilder.PBString) other.change_action_officer;
		ret.skip_time_taken = (Sybase.PowerBuilder.PBString) other.skip_time_taken;
		ret.action_format = (Sybase.PowerBuilder.PBString) other.action_format;
		ret.action_comments = (Sybase.PowerBuilder.PBString) other.action_comments;
		// ws_status, audit_count and the four counts below are the int fields in this part of the
		// list, so they cast to PBLong. The others here cast to PBString, except escalation_date
		// and previous_comm_date.
		ret.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status;
		ret.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message;
		ret.mand_comments_ind = (Sybase.PowerBuilder.PBString) other.mand_comments_ind;
		ret.audit_count = (Sybase.PowerBuilder.PBLong) other.audit_count;
		ret.service_code = (Sybase.PowerBuilder.PBString) other.service_code;
		ret.request_code = (Sybase.PowerBuilder.PBString) other.request_code;
		ret.function_code = (Sybase.PowerBuilder.PBString) other.function_code;
		ret.service_name = (Sybase.PowerBuilder.PBString) other.service_name;
		ret.request_name = (Sybase.PowerBuilder.PBString) other.request_name;
		ret.function_name = (Sybase.PowerBuilder.PBString) other.function_name;
		ret.status_intime = (Sybase.PowerBuilder.PBString) other.status_intime;
		ret.request_input_officer = (Sybase.PowerBuilder.PBString) other.request_input_officer;
		ret.previous_action_officer = (Sybase.PowerBuilder.PBString) other.previous_action_officer;
		ret.comments_cnt = (Sybase.PowerBuilder.PBLong) other.comments_cnt;
		ret.attach_cnt = (Sybase.PowerBuilder.PBLong) other.attach_cnt;
		ret.notifications_cnt = (Sybase.PowerBuilder.PBLong) other.notifications_cnt;
		ret.previous_actions_cnt = (Sybase.PowerBuilder.PBLong) other.previous_actions_cnt;
		ret.edms_autosave_attach = (Sybase.PowerBuilder.PBString) other.edms_autosave_attach;
		ret.alternate_officer = (Sybase.PowerBuilder.PBString) other.alternate_officer;
		ret.supervisor = (Sybase.PowerBuilder.PBString) other.supervisor;
		ret.doc_name = (Sybase.PowerBuilder.PBString) other.doc_name;
		ret.escalation_officer = (Sybase.PowerBuilder.PBString) other.escalation_officer;
		// These two DateTime fields go through PBDateTime. A DateTime.MinValue left in a default
		// struct reaches c__action_details through this cast.
		ret.escalation_date = (Sybase.PowerBuilder.PBDateTime) other.escalation_date;
		ret.previous_comm_date = (Sybase.PowerBuilder.PBDateTime) other.previous_comm_date;
		ret.previous_comm_officer = (Sybase.PowerBuilder.PBString) other.previous_comm_officer;
		ret.previous_act_comment = (Sybase.PowerBuilder.PBString) other.previous_act_comment;
		// The unicode struct is passed in by value, so this conversion leaves the caller's struct
		// untouched.
		return ret;
	}
}
