/// <summary>
/// Gives the PowerBuilder structure the same 29-field flat form as the ansi struct, laid out
/// sequentially with 1-byte packing. Here CharSet.Unicode makes the string fields marshal as UTF-16
/// text. Two implicit conversions copy fields by name to and from the PowerBuilder structure,
/// turning the four PBBoolean flags into short 1 or 0 and back. The three array fields of the class
/// have no counterpart here.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__completed_action_unicode
{
	// Instance variables
	public int ws_status ;
	
	/// <summary>
	/// With CharSet.Unicode each string marshals as wide characters. Apart from this, the
	/// declarations match the ansi struct, so both must keep the same field order.
	/// </summary>
	public string ws_message ;
	
	public int request_id ;
	
	public int action_id ;
	
	public int position_no ;
	
	public string reason_assigned ;
	
	public string bypass ;
	
	public string email ;
	
	/// <summary>
	/// Kept as System.DateTime, and the conversions depend on PBDateTime converting to and from it.
	/// </summary>
	public System.DateTime due_date ;
	
	public string priority ;
	
	public string officer_name ;
	
	public string officer_code ;
	
	public string officer_type ;
	
	public short sms_sent ;
	
	public string sms_msg ;
	
	public short email_sent ;
	
	public string email_msg ;
	
	/// <summary>
	/// Works like sms_sent: it holds 1 when the class flag is True and 0 otherwise, and reading it
	/// back, any nonzero value means True.
	/// </summary>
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
	/// Copies the class into the struct field by field. The array fields are left out because the
	/// struct declares none.
	/// </summary>
	public static implicit operator c__completed_action_unicode(c__completed_action other)
	{
		// Only PBBoolean.True yields 1. False or any other value yields 0.
		return new c__completed_action_unicode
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
	/// Builds a class instance whose array fields stay as the new arrays from their field
	/// initializers, because the object initializer below sets none of them.
	/// </summary>
	public static implicit operator c__completed_action(c__completed_action_unicode other)
	{
		// Zero gives False and any other short gives True. A struct flag of 1 therefore comes back
		// as True, matching the value it was converted from.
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
