/// <summary>
/// Gives the PowerBuilder structure a flat, sequentially laid out form with 1-byte packing for
/// marshaling to native code. No CharSet is set, so strings marshal as ANSI by default. Two
/// implicit conversions copy the 29 non-array fields by name in each direction. position_no_arr,
/// act_level_arr and prompt_for_time have no counterpart here, and the four PBBoolean flags travel
/// as short values of 1 and 0.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__completed_action_ansi
{
	// Instance variables
	public int ws_status ;
	
	/// <summary>
	/// Field order here fixes the native layout. With Pack = 1 each field follows the previous one
	/// without padding, so reordering or inserting a field changes the offsets that native code
	/// sees.
	/// </summary>
	public string ws_message ;
	
	public int request_id ;
	
	public int action_id ;
	
	public int position_no ;
	
	public string reason_assigned ;
	
	public string bypass ;
	
	public string email ;
	
	/// <summary>
	/// Kept as System.DateTime, and the conversions rely on PBDateTime converting to and from it.
	/// </summary>
	public System.DateTime due_date ;
	
	public string priority ;
	
	public string officer_name ;
	
	public string officer_code ;
	
	public string officer_type ;
	
	/// <summary>
	/// Holds 1 or 0 after conversion from the class. On the way back, any nonzero value counts as
	/// True.
	/// </summary>
	public short sms_sent ;
	
	public string sms_msg ;
	
	public short email_sent ;
	
	public string email_msg ;
	
	public short sms_sent_on_comp ;
	
	public short email_sent_on_comp ;
	
	public string sms_msg_on_comp ;
	
	public string email_msg_on_comp ;
	
	public string clone_service_code ;
	
	public string clone_request_code ;
	
	public string clone_function_code ;
	
	public string clone_request_ind ;
	
	public string clone_service_name ;
	
	public string clone_request_name ;
	
	public string clone_function_name ;
	
	public string clone_message ;
	
	/// <summary>
	/// Builds the struct from the class field by field. The scalar fields rely on PBLong, PBString
	/// and PBDateTime converting to int, string and DateTime, and the array fields are skipped.
	/// </summary>
	public static implicit operator c__completed_action_ansi(c__completed_action other)
	{
		// A flag equal to PBBoolean.True becomes 1. Any other value, False included, becomes 0.
		return new c__completed_action_ansi
		{
			ws_status = other.ws_status,
			ws_message = other.ws_message,
			request_id = other.request_id,
			action_id = other.action_id,
			position_no = other.position_no,
			reason_assigned = other.reason_assigned,
			bypass = other.bypass,
			email = other.email,
			due_date = other.due_date,
			priority = other.priority,
			officer_name = other.officer_name,
			officer_code = other.officer_code,
			officer_type = other.officer_type,
			sms_sent = other.sms_sent == Sybase.PowerBuilder.PBBoolean.True ? Sybase.PowerBuilder.PBInt.One : Sybase.PowerBuilder.PBInt.Zero,
			sms_msg = other.sms_msg,
			email_sent = other.email_sent == Sybase.PowerBuilder.PBBoolean.True ? Sybase.PowerBuilder.PBInt.One : Sybase.PowerBuilder.PBInt.Zero,
			email_msg = other.email_msg,
			sms_sent_on_comp = other.sms_sent_on_comp == Sybase.PowerBuilder.PBBoolean.True ? Sybase.PowerBuilder.PBInt.One : Sybase.PowerBuilder.PBInt.Zero,
			email_sent_on_comp = other.email_sent_on_comp == Sybase.PowerBuilder.PBBoolean.True ? Sybase.PowerBuilder.PBInt.One : Sybase.PowerBuilder.PBInt.Zero,
			sms_msg_on_comp = other.sms_msg_on_comp,
			email_msg_on_comp = other.email_msg_on_comp,
			clone_service_code = other.clone_service_code,
			clone_request_code = other.clone_request_code,
			clone_function_code = other.clone_function_code,
			clone_request_ind = other.clone_request_ind,
			clone_service_name = other.clone_service_name,
			clone_request_name = other.clone_request_name,
			clone_function_name = other.clone_function_name,
			clone_message = other.clone_message
		};
	}
	
	/// <summary>
	/// Builds a new class instance from the struct. Its three array fields are not set and keep the
	/// fresh arrays from their field initializers, so a round trip through this struct does not
	/// carry array contents.
	/// </summary>
	public static implicit operator c__completed_action(c__completed_action_ansi other)
	{
		// Zero maps to False and every other short maps to True, so 1, -1 and 2 all come back as
		// True.
		return new c__completed_action
		{
			ws_status = other.ws_status,
			ws_message = other.ws_message,
			request_id = other.request_id,
			action_id = other.action_id,
			position_no = other.position_no,
			reason_assigned = other.reason_assigned,
			bypass = other.bypass,
			email = other.email,
			due_date = other.due_date,
			priority = other.priority,
			officer_name = other.officer_name,
			officer_code = other.officer_code,
			officer_type = other.officer_type,
			sms_sent = other.sms_sent == 0 ? Sybase.PowerBuilder.PBBoolean.False : Sybase.PowerBuilder.PBBoolean.True,
			sms_msg = other.sms_msg,
			email_sent = other.email_sent == 0 ? Sybase.PowerBuilder.PBBoolean.False : Sybase.PowerBuilder.PBBoolean.True,
			email_msg = other.email_msg,
			sms_sent_on_comp = other.sms_sent_on_comp == 0 ? Sybase.PowerBuilder.PBBoolean.False : Sybase.PowerBuilder.PBBoolean.True,
			email_sent_on_comp = other.email_sent_on_comp == 0 ? Sybase.PowerBuilder.PBBoolean.False : Sybase.PowerBuilder.PBBoolean.True,
			sms_msg_on_comp = other.sms_msg_on_comp,
			email_msg_on_comp = other.email_msg_on_comp,
			clone_service_code = other.clone_service_code,
			clone_request_code = other.clone_request_code,
			clone_function_code = other.clone_function_code,
			clone_request_ind = other.clone_request_ind,
			clone_service_name = other.clone_service_name,
			clone_request_name = other.clone_request_name,
			clone_function_name = other.clone_function_name,
			clone_message = other.clone_message
		};
	}
}
