/// <summary>
/// Holds one record of 32 PowerBuilder-typed fields and moves it between two shapes: the structure
/// itself and a positional any-array. ToUnboundedAnyArray wraps each field in a PBAny in
/// declaration order. The explicit PBAny conversion reads that same order back at indices 1 through
/// 32, so the field list, the add sequence and the index numbers must all change together. Three
/// fields are arrays, and each is kept as a single nested element. Clone takes those arrays from
/// their own Clone calls, while the other fields are assigned straight across.
/// </summary>
[Sybase.PowerBuilder.PBGroup("completed_action", Sybase.PowerBuilder.PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl")]
public class c__completed_action: Sybase.PowerBuilder.PBStructure
{
	// Instance variables
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	
	/// <summary>
	/// Element 2 of the any-array. Each field's place in this list is its index there, so ws_status
	/// above is element 1 and request_id below is element 3.
	/// </summary>
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public Sybase.PowerBuilder.PBLong request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
	
	public Sybase.PowerBuilder.PBLong action_id = Sybase.PowerBuilder.PBLong.DefaultValue;
	
	/// <summary>
	/// First of three array fields, with act_level_arr and prompt_for_time. Each travels as one
	/// nested element (5, 7 and 24) rather than as separate values, and none of them exists in the
	/// ansi or unicode structs.
	/// </summary>
	[Sybase.PowerBuilder.PBArray(typeof(Sybase.PowerBuilder.PBLong))]
	public Sybase.PowerBuilder.PBUnboundedLongArray position_no_arr = new Sybase.PowerBuilder.PBUnboundedLongArray();
	
	/// <summary>
	/// Scalar kept beside position_no_arr. The ansi and unicode structs carry only this value, not
	/// the array.
	/// </summary>
	public Sybase.PowerBuilder.PBLong position_no = Sybase.PowerBuilder.PBLong.DefaultValue;
	
	[Sybase.PowerBuilder.PBArray(typeof(Sybase.PowerBuilder.PBString))]
	public Sybase.PowerBuilder.PBUnboundedStringArray act_level_arr = new Sybase.PowerBuilder.PBUnboundedStringArray();
	
	public Sybase.PowerBuilder.PBString reason_assigned = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public Sybase.PowerBuilder.PBString bypass = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public Sybase.PowerBuilder.PBString email = Sybase.PowerBuilder.PBString.DefaultValue;
	
	/// <summary>
	/// Element 11 of the any-array. The ansi and unicode structs hold it as a System.DateTime.
	/// </summary>
	public Sybase.PowerBuilder.PBDateTime due_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
	
	public Sybase.PowerBuilder.PBString priority = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public Sybase.PowerBuilder.PBString officer_name = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public Sybase.PowerBuilder.PBString officer_code = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public Sybase.PowerBuilder.PBString officer_type = Sybase.PowerBuilder.PBString.DefaultValue;
	
	/// <summary>
	/// First of four PBBoolean flags, with email_sent, sms_sent_on_comp and email_sent_on_comp. The
	/// struct forms store each as a short set to 1 for True and 0 otherwise.
	/// </summary>
	public Sybase.PowerBuilder.PBBoolean sms_sent = Sybase.PowerBuilder.PBBoolean.DefaultValue;
	
	public Sybase.PowerBuilder.PBString sms_msg = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public Sybase.PowerBuilder.PBBoolean email_sent = Sybase.PowerBuilder.PBBoolean.DefaultValue;
	
	public Sybase.PowerBuilder.PBString email_msg = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public Sybase.PowerBuilder.PBBoolean sms_sent_on_comp = Sybase.PowerBuilder.PBBoolean.DefaultValue;
	
	public Sybase.PowerBuilder.PBBoolean email_sent_on_comp = Sybase.PowerBuilder.PBBoolean.DefaultValue;
	
	public Sybase.PowerBuilder.PBString sms_msg_on_comp = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public Sybase.PowerBuilder.PBString email_msg_on_comp = Sybase.PowerBuilder.PBString.DefaultValue;
	
	[Sybase.PowerBuilder.PBArray(typeof(Sybase.PowerBuilder.PBString))]
	public Sybase.PowerBuilder.PBUnboundedStringArray prompt_for_time = new Sybase.PowerBuilder.PBUnboundedStringArray();
	
	/// <summary>
	/// The eight string fields from here to clone_message fill elements 25 through 32, the tail of
	/// the any-array.
	/// </summary>
	public Sybase.PowerBuilder.PBString clone_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public Sybase.PowerBuilder.PBString clone_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public Sybase.PowerBuilder.PBString clone_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public Sybase.PowerBuilder.PBString clone_request_ind = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public Sybase.PowerBuilder.PBString clone_service_name = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public Sybase.PowerBuilder.PBString clone_request_name = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public Sybase.PowerBuilder.PBString clone_function_name = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public Sybase.PowerBuilder.PBString clone_message = Sybase.PowerBuilder.PBString.DefaultValue;
	
	// Methods
	public override object Clone()
	{
		// The base Clone creates the new instance. The assignments that follow then set every
		// declared field on it from this one.
		var result = ((c__completed_action)base.Clone());
		result.ws_status = this.ws_status;
		result.ws_message = this.ws_message;
		result.request_id = this.request_id;
		result.action_id = this.action_id;
		// Unlike the scalar fields, the arrays are taken from their own Clone call instead of
		// being assigned directly. The same holds for act_level_arr and prompt_for_time.
		result.position_no_arr = ((Sybase.PowerBuilder.PBUnboundedLongArray)this.position_no_arr.Clone());
		result.position_no = this.position_no;
		result.act_level_arr = ((Sybase.PowerBuilder.PBUnboundedStringArray)this.act_level_arr.Clone());
		result.reason_assigned = this.reason_assigned;
		result.bypass = this.bypass;
		result.email = this.email;
		result.due_date = this.due_date;
		result.priority = this.priority;
		result.officer_name = this.officer_name;
		result.officer_code = this.officer_code;
		result.officer_type = this.officer_type;
		result.sms_sent = this.sms_sent;
		result.sms_msg = this.sms_msg;
		result.email_sent = this.email_sent;
		result.email_msg = this.email_msg;
		result.sms_sent_on_comp = this.sms_sent_on_comp;
		result.email_sent_on_comp = this.email_sent_on_comp;
		result.sms_msg_on_comp = this.sms_msg_on_comp;
		result.email_msg_on_comp = this.email_msg_on_comp;
		result.prompt_for_time = ((Sybase.PowerBuilder.PBUnboundedStringArray)this.prompt_for_time.Clone());
		result.clone_service_code = this.clone_service_code;
		result.clone_request_code = this.clone_request_code;
		result.clone_function_code = this.clone_function_code;
		result.clone_request_ind = this.clone_request_ind;
		result.clone_service_name = this.clone_service_name;
		result.clone_request_name = this.clone_request_name;
		result.clone_function_name = this.clone_function_name;
		result.clone_message = this.clone_message;
		return result;
	}
	
	/// <summary>
	/// Rebuilds the structure from a PBAny. When the wrapped value is an unbounded array, as
	/// ToUnboundedAnyArray produces, a new instance is filled from its elements by position.
	/// Otherwise the wrapped value is cast directly and must already be a c__completed_action.
	/// </summary>
	public static explicit operator c__completed_action(Sybase.PowerBuilder.PBAny v)
	{
		if ( v.Value is Sybase.PowerBuilder.PBUnboundedArray )
		{
			// Indices 1 through 32 follow the order in which ToUnboundedAnyArray adds the fields.
			// Each cast below assumes its element holds the type of that field, so an array built
			// in another order would put values in the wrong fields.
			var data = ((Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v);
			var result = new c__completed_action();
			result.ws_status = ((Sybase.PowerBuilder.PBLong)data[1]);
			result.ws_message = ((Sybase.PowerBuilder.PBString)data[2]);
			result.request_id = ((Sybase.PowerBuilder.PBLong)data[3]);
			result.action_id = ((Sybase.PowerBuilder.PBLong)data[4]);
			// Element 5 is itself an array. It is cast to PBArray first and then to the unbounded
			// long array type, and elements 7 and 24 go the same way.
			result.position_no_arr = ((Sybase.PowerBuilder.PBUnboundedLongArray)((Sybase.PowerBuilder.PBArray)data[5]));
			result.position_no = ((Sybase.PowerBuilder.PBLong)data[6]);
			result.act_level_arr = ((Sybase.PowerBuilder.PBUnboundedStringArray)((Sybase.PowerBuilder.PBArray)data[7]));
			result.reason_assigned = ((Sybase.PowerBuilder.PBString)data[8]);
			result.bypass = ((Sybase.PowerBuilder.PBString)data[9]);
			result.email = ((Sybase.PowerBuilder.PBString)data[10]);
			result.due_date = ((Sybase.PowerBuilder.PBDateTime)data[11]);
			result.priority = ((Sybase.PowerBuilder.PBString)data[12]);
			result.officer_name = ((Sybase.PowerBuilder.PBString)data[13]);
			result.officer_code = ((Sybase.PowerBuilder.PBString)data[14]);
			result.officer_type = ((Sybase.PowerBuilder.PBString)data[15]);
			result.sms_sent = ((Sybase.PowerBuilder.PBBoolean)data[16]);
			result.sms_msg = ((Sybase.PowerBuilder.PBString)data[17]);
			result.email_sent = ((Sybase.PowerBuilder.PBBoolean)data[18]);
			result.email_msg = ((Sybase.PowerBuilder.PBString)data[19]);
			result.sms_sent_on_comp = ((Sybase.PowerBuilder.PBBoolean)data[20]);
			result.email_sent_on_comp = ((Sybase.PowerBuilder.PBBoolean)data[21]);
			result.sms_msg_on_comp = ((Sybase.PowerBuilder.PBString)data[22]);
			result.email_msg_on_comp = ((Sybase.PowerBuilder.PBString)data[23]);
			result.prompt_for_time = ((Sybase.PowerBuilder.PBUnboundedStringArray)((Sybase.PowerBuilder.PBArray)data[24]));
			result.clone_service_code = ((Sybase.PowerBuilder.PBString)data[25]);
			result.clone_request_code = ((Sybase.PowerBuilder.PBString)data[26]);
			result.clone_function_code = ((Sybase.PowerBuilder.PBString)data[27]);
			result.clone_request_ind = ((Sybase.PowerBuilder.PBString)data[28]);
			result.clone_service_name = ((Sybase.PowerBuilder.PBString)data[29]);
			result.clone_request_name = ((Sybase.PowerBuilder.PBString)data[30]);
			result.clone_function_name = ((Sybase.PowerBuilder.PBString)data[31]);
			result.clone_message = ((Sybase.PowerBuilder.PBString)data[32]);
			return result;
		}
		
		// The value is not an unbounded array, so it is expected to be a whole c__completed_action
		// already stored in the PBAny.
		return ((c__completed_action)v.Value);
	}
	
	/// <summary>
	/// Flattens the structure into a PBUnboundedAnyArray with exactly 32 elements, one per field in
	/// declaration order. The PBAny conversion above reads these back by position.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		var result = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		result.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
		result.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
		result.Add(new Sybase.PowerBuilder.PBAny(this.request_id));
		result.Add(new Sybase.PowerBuilder.PBAny(this.action_id));
		// The whole array goes in as one element. A position_no_arr holding ten numbers still
		// occupies only element 5, and the total stays at 32.
		result.Add(new Sybase.PowerBuilder.PBAny(this.position_no_arr));
		result.Add(new Sybase.PowerBuilder.PBAny(this.position_no));
		result.Add(new Sybase.PowerBuilder.PBAny(this.act_level_arr));
		result.Add(new Sybase.PowerBuilder.PBAny(this.reason_assigned));
		result.Add(new Sybase.PowerBuilder.PBAny(this.bypass));
		result.Add(new Sybase.PowerBuilder.PBAny(this.email));
		result.Add(new Sybase.PowerBuilder.PBAny(this.due_date));
		result.Add(new Sybase.PowerBuilder.PBAny(this.priority));
		result.Add(new Sybase.PowerBuilder.PBAny(this.officer_name));
		result.Add(new Sybase.PowerBuilder.PBAny(this.officer_code));
		result.Add(new Sybase.PowerBuilder.PBAny(this.officer_type));
		result.Add(new Sybase.PowerBuilder.PBAny(this.sms_sent));
		result.Add(new Sybase.PowerBuilder.PBAny(this.sms_msg));
		result.Add(new Sybase.PowerBuilder.PBAny(this.email_sent));
		result.Add(new Sybase.PowerBuilder.PBAny(this.email_msg));
		result.Add(new Sybase.PowerBuilder.PBAny(this.sms_sent_on_comp));
		result.Add(new Sybase.PowerBuilder.PBAny(this.email_sent_on_comp));
		result.Add(new Sybase.PowerBuilder.PBAny(this.sms_msg_on_comp));
		result.Add(new Sybase.PowerBuilder.PBAny(this.email_msg_on_comp));
		result.Add(new Sybase.PowerBuilder.PBAny(this.prompt_for_time));
		result.Add(new Sybase.PowerBuilder.PBAny(this.clone_service_code));
		result.Add(new Sybase.PowerBuilder.PBAny(this.clone_request_code));
		result.Add(new Sybase.PowerBuilder.PBAny(this.clone_function_code));
		result.Add(new Sybase.PowerBuilder.PBAny(this.clone_request_ind));
		result.Add(new Sybase.PowerBuilder.PBAny(this.clone_service_name));
		result.Add(new Sybase.PowerBuilder.PBAny(this.clone_request_name));
		result.Add(new Sybase.PowerBuilder.PBAny(this.clone_function_name));
		result.Add(new Sybase.PowerBuilder.PBAny(this.clone_message));
		return result;
	}
}
