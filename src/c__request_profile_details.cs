/*
 * Holds one request-profile row as a thirty-field PowerBuilder structure and moves it between
 * three shapes: the PBStructure class, a positional PBAny array, and two flat sequential structs
 * used for ANSI and Unicode marshalling. ToUnboundedAnyArray and the explicit PBAny conversion are
 * positional inverses of each other, so element order, not field names, ties them together. Each
 * struct has implicit conversions in both directions that copy field by field, unwrapping PBString
 * and PBLong into string and int and wrapping them back. Adding or reordering a field means
 * changing Clone, both array methods and all four struct conversions together.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;



/// <summary>
/// Derives from PBStructure and overrides Clone and ToUnboundedAnyArray. Its thirty public fields
/// are the only state that those overrides and the conversions below read or write.
/// </summary>
[PBGroup("request_profile_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__request_profile_details : PBStructure
{
	/// <summary>
	/// Every field starts at its PB type's DefaultValue, so a fresh instance, such as the ones the
	/// struct conversions create, has all thirty fields set before any of them is overwritten.
	/// </summary>
	public PBString service_code = PBString.DefaultValue;
	public PBString request_code = PBString.DefaultValue;
	public PBString function_code = PBString.DefaultValue;
	/// <summary>
	/// Seven fields are PBLong: position_no, response_days, response_hrs, response_mins,
	/// after_pos_no, true_pos_no and false_pos_no. The other twenty-three are PBString. The seven
	/// PBLong fields become int in both structs.
	/// </summary>
	public PBLong position_no = PBLong.DefaultValue;
	public PBString assign_code = PBString.DefaultValue;
	public PBString responsible_code = PBString.DefaultValue;
	public PBString mail_notify = PBString.DefaultValue;
	public PBString notify_client = PBString.DefaultValue;
	public PBString priority_code = PBString.DefaultValue;
	public PBLong response_days = PBLong.DefaultValue;
	public PBLong response_hrs = PBLong.DefaultValue;
	public PBLong response_mins = PBLong.DefaultValue;
	public PBString include_sat = PBString.DefaultValue;
	public PBString include_sun = PBString.DefaultValue;
	public PBString include_holidays = PBString.DefaultValue;
	public PBString include_sholidays = PBString.DefaultValue;
	public PBString weekend_ind = PBString.DefaultValue;
	public PBLong after_pos_no = PBLong.DefaultValue;
	public PBString change_due_date = PBString.DefaultValue;
	public PBString change_action_reqd = PBString.DefaultValue;
	public PBString change_action_officer = PBString.DefaultValue;
	public PBString change_priority = PBString.DefaultValue;
	public PBString skip_time_taken = PBString.DefaultValue;
	public PBString trigger_priority = PBString.DefaultValue;
	public PBString promt_for_time = PBString.DefaultValue;
	public PBString request_out_time = PBString.DefaultValue;
	public PBLong true_pos_no = PBLong.DefaultValue;
	public PBLong false_pos_no = PBLong.DefaultValue;
	public PBString action_format = PBString.DefaultValue;
	public PBString cal_code = PBString.DefaultValue;
	
		
	
	
	/// <summary>
	/// Returns a copy built on base.Clone, then assigns each of the thirty fields from this
	/// instance onto it.
	/// </summary>
	public override Object Clone ()
	{
		// The cast expects base.Clone to return a c__request_profile_details. Because each field
		// is assigned explicitly after it, a new field must be added to this list or the clone
		// will not pick it up from this instance.
		c__request_profile_details ret = (c__request_profile_details)base.Clone ();
		ret.service_code = this.service_code;
		ret.request_code = this.request_code;
		ret.function_code = this.function_code;
		ret.position_no = this.position_no;
		ret.assign_code = this.assign_code;
		ret.responsible_code = this.responsible_code;
		ret.mail_notify = this.mail_notify;
		ret.notify_client = this.notify_client;
		ret.priority_code = this.priority_code;
		ret.response_days = this.response_days;
		ret.response_hrs = this.response_hrs;
		ret.response_mins = this.response_mins;
		ret.include_sat = this.include_sat;
		ret.include_sun = this.include_sun;
		ret.include_holidays = this.include_holidays;
		ret.include_sholidays = this.include_sholidays;
		ret.weekend_ind = this.weekend_ind;
		ret.after_pos_no = this.after_pos_no;
		ret.change_due_date = this.change_due_date;
		ret.change_action_reqd = this.change_action_reqd;
		ret.change_action_officer = this.change_action_officer;
		ret.change_priority = this.change_priority;
		ret.skip_time_taken = this.skip_time_taken;
		ret.trigger_priority = this.trigger_priority;
		ret.promt_for_time = this.promt_for_time;
		ret.request_out_time = this.request_out_time;
		ret.true_pos_no = this.true_pos_no;
		ret.false_pos_no = this.false_pos_no;
		ret.action_format = this.action_format;
		ret.cal_code = this.cal_code;
		return ret;
	}
	
	/// <summary>
	/// Accepts a PBAny in either of two forms: a positional array in the layout ToUnboundedAnyArray
	/// writes, or a value that already holds this structure type.
	/// </summary>
	public static explicit operator c__request_profile_details(PBAny v)
	{	
		// The type test on v.Value chooses the form. Only an unbounded array is unpacked field by
		// field.
		if (v.Value is PBUnboundedArray)
		{
		    // The PBAny is cast to PBArray and then narrowed to PBUnboundedArray. Each element
		    // below is read through the PBArray indexer and passed through PBAny before the
		    // conversion to its field type.
		    PBUnboundedArray arg_struct = (PBUnboundedArray) (PBArray) v;
		
			// Indices run from 1 to 30 in the same order ToUnboundedAnyArray adds the fields.
			// Element 1 is service_code, element 4 is position_no read as PBLong, and element 30
			// is cal_code. An element of the wrong type at a position fails that position's cast.
			return new c__request_profile_details () {
				service_code = (PBString) (PBAny) ((PBArray) arg_struct)[1], 
				request_code = (PBString) (PBAny) ((PBArray) arg_struct)[2], 
				function_code = (PBString) (PBAny) ((PBArray) arg_struct)[3],
				position_no = (PBLong) (PBAny) ((PBArray) arg_struct)[4],
				assign_code = (PBString) (PBAny) ((PBArray) arg_struct)[5],
				responsible_code = (PBString) (PBAny) ((PBArray) arg_struct)[6],
				mail_notify = (PBString) (PBAny) ((PBArray) arg_struct)[7],
				notify_client = (PBString) (PBAny) ((PBArray) arg_struct)[8],
				priority_code = (PBString) (PBAny) ((PBArray) arg_struct)[9],
				response_days = (PBLong) (PBAny) ((PBArray) arg_struct)[10],
				response_hrs = (PBLong) (PBAny) ((PBArray) arg_struct)[11],
				response_mins = (PBLong) (PBAny) ((PBArray) arg_struct)[12],
				include_sat = (PBString) (PBAny) ((PBArray) arg_struct)[13],
				include_sun = (PBString) (PBAny) ((PBArray) arg_struct)[14],
				include_holidays = (PBString) (PBAny) ((PBArray) arg_struct)[15],
				include_sholidays = (PBString) (PBAny) ((PBArray) arg_struct)[16],
				weekend_ind = (PBString) (PBAny) ((PBArray) arg_struct)[17],
				after_pos_no = (PBLong) (PBAny) ((PBArray) arg_struct)[18],
				change_due_date = (PBString) (PBAny) ((PBArray) arg_struct)[19],
				change_action_reqd = (PBString) (PBAny) ((PBArray) arg_struct)[20],
				change_action_officer = (PBString) (PBAny) ((PBArray) arg_struct)[21],
				change_priority = (PBString) (PBAny) ((PBArray) arg_struct)[22],
				skip_time_taken = (PBString) (PBAny) ((PBArray) arg_struct)[23],
				trigger_priority = (PBString) (PBAny) ((PBArray) arg_struct)[24],
				promt_for_time = (PBString) (PBAny) ((PBArray) arg_struct)[25],
				request_out_time = (PBString) (PBAny) ((PBArray) arg_struct)[26],
				true_pos_no = (PBLong) (PBAny) ((PBArray) arg_struct)[27],
				false_pos_no = (PBLong) (PBAny) ((PBArray) arg_struct)[28],
				action_format = (PBString) (PBAny) ((PBArray) arg_struct)[29],
				cal_code = (PBString) (PBAny) ((PBArray) arg_struct)[30]
			};
		}	
		else
		{
			// Any value other than an unbounded array is cast directly, so v.Value has to already
			// hold a c__request_profile_details instance.
			return (c__request_profile_details) v.Value;
		}
	}
		
	/// <summary>
	/// Packs the thirty fields into a new PBUnboundedAnyArray, wrapping each in a PBAny, in
	/// declaration order. The explicit PBAny conversion above reads them back by position.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray ();
		// The order of these Add calls defines the positional layout. Swapping two lines here
		// without swapping the matching indices in the explicit conversion would load values into
		// the wrong fields.
		ret.Add (new PBAny (this.service_code));
		ret.Add (new PBAny (this.request_code));
		ret.Add (new PBAny (this.function_code));
		ret.Add (new PBAny (this.position_no));
		ret.Add (new PBAny (this.assign_code));
		ret.Add (new PBAny (this.responsible_code));
		ret.Add (new PBAny (this.mail_notify));
		ret.Add (new PBAny (this.notify_client));
		ret.Add (new PBAny (this.priority_code));
		ret.Add (new PBAny (this.response_days));
		ret.Add (new PBAny (this.response_hrs));
		ret.Add (new PBAny (this.response_mins));
		ret.Add (new PBAny (this.include_sat));
		ret.Add (new PBAny (this.include_sun));
		ret.Add (new PBAny (this.include_holidays));
		ret.Add (new PBAny (this.include_sholidays));
		ret.Add (new PBAny (this.weekend_ind));
		ret.Add (new PBAny (this.after_pos_no));
		ret.Add (new PBAny (this.change_due_date));
		ret.Add (new PBAny (this.change_action_reqd));
		ret.Add (new PBAny (this.change_action_officer));
		ret.Add (new PBAny (this.change_priority));
		ret.Add (new PBAny (this.skip_time_taken));
		ret.Add (new PBAny (this.trigger_priority));
		ret.Add (new PBAny (this.promt_for_time));
		ret.Add (new PBAny (this.request_out_time));
		ret.Add (new PBAny (this.true_pos_no));
		ret.Add (new PBAny (this.false_pos_no));
		// action_format and cal_code come last, in positions 29 and 30, matching the final two
		// indices read back in the explicit conversion.
		ret.Add (new PBAny(this.action_format));
		ret.Add (new PBAny(this.cal_code));
		
		return ret;
	}	
}


/// <summary>
/// A flat mirror of the class for marshalling. Because no CharSet is given, the default ANSI
/// setting applies and the string fields marshal as single-byte character strings. Pack = 1 with
/// sequential layout fixes the field order and removes padding, so the declaration order here is
/// the native layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__request_profile_details_ansi
{
	/// <summary>
	/// The field order, names and types match the Unicode struct below exactly. The two differ only
	/// in how their strings marshal.
	/// </summary>
	public string service_code;
	public string request_code;
	public string function_code;
	public int position_no;
	public string assign_code;
	public string responsible_code;
	public string mail_notify;
	public string notify_client;
	public string priority_code;
	public int response_days;
	public int response_hrs;
	public int response_mins;
	public string include_sat;
	public string include_sun;
	public string include_holidays;
	public string include_sholidays;
	public string weekend_ind;
	public int after_pos_no;
	public string change_due_date;
	public string change_action_reqd;
	public string change_action_officer;
	public string change_priority;
	public string skip_time_taken;
	public string trigger_priority;
	public string promt_for_time;
	public string request_out_time;
	public int true_pos_no;
	public int false_pos_no;
	public string action_format;
	public string cal_code;

	/// <summary>
	/// Builds the ANSI struct by unwrapping each PBString to string and each PBLong to int. A field
	/// missing from this initializer is left at null or 0.
	/// </summary>
	public static implicit operator c__request_profile_details_ansi (c__request_profile_details other)
	{
		return new c__request_profile_details_ansi() {
			service_code = (string) other.service_code, 
			request_code = (string) other.request_code, 
			function_code = (string) other.function_code, 
			position_no = (int) other.position_no, 
			assign_code = (string) other.assign_code, 
			responsible_code = (string) other.responsible_code, 
			mail_notify = (string) other.mail_notify, 
			notify_client = (string) other.notify_client, 
			priority_code = (string) other.priority_code, 
			response_days = (int) other.response_days, 
			response_hrs = (int) other.response_hrs, 
			response_mins = (int) other.response_mins, 
			include_sat = (string) other.include_sat, 
			include_sun = (string) other.include_sun, 
			include_holidays = (string) other.include_holidays, 
			include_sholidays = (string) other.include_sholidays, 
			weekend_ind = (string) other.weekend_ind, 
			after_pos_no = (int) other.after_pos_no, 
			change_due_date = (string) other.change_due_date, 
			change_action_reqd = (string) other.change_action_reqd, 
			change_action_officer = (string) other.change_action_officer, 
			change_priority = (string) other.change_priority, 
			skip_time_taken = (string) other.skip_time_taken, 
			trigger_priority = (string) other.trigger_priority, 
			promt_for_time = (string) other.promt_for_time, 
			request_out_time = (string) other.request_out_time, 
			true_pos_no = (int) other.true_pos_no, 
			false_pos_no = (int) other.false_pos_no, 
			action_format = (string) other.action_format, 
			cal_code = (string) other.cal_code			
        };
	}		
	
	
	/// <summary>
	/// Creates a new class instance, whose fields start at their DefaultValue, and overwrites all
	/// thirty fields from the struct by wrapping each value back into PBString or PBLong.
	/// </summary>
	public static implicit operator c__request_profile_details(c__request_profile_details_ansi other)
	{
		c__request_profile_details ret = new c__request_profile_details ();

		ret.service_code = (PBString) other.service_code;
		ret.request_code = (PBString) other.request_code;
		ret.function_code = (PBString) other.function_code;
		ret.position_no = (PBLong) other.position_no;
		ret.assign_code = (PBString) other.assign_code;
		ret.responsible_code = (PBString) other.responsible_code;
		ret.mail_notify = (PBString) other.mail_notify;
		ret.notify_client = (PBString) other.notify_client;
		ret.priority_code = (PBString) other.priority_code;
		ret.response_days = (PBLong) other.response_days;
		ret.response_hrs = (PBLong) other.response_hrs;
		ret.response_mins = (PBLong) other.response_mins;
		ret.include_sat = (PBString) other.include_sat;
		ret.include_sun = (PBString) other.include_sun;
		ret.include_holidays = (PBString) other.include_holidays;
		ret.include_sholidays = (PBString) other.include_sholidays;
		ret.weekend_ind = (PBString) other.weekend_ind;
		ret.after_pos_no = (PBLong) other.after_pos_no;
		ret.change_due_date = (PBString) other.change_due_date;
		ret.change_action_reqd = (PBString) other.change_action_reqd;
		ret.change_action_officer = (PBString) other.change_action_officer;
		ret.change_priority = (PBString) other.change_priority;
		ret.skip_time_taken = (PBString) other.skip_time_taken;
		ret.trigger_priority = (PBString) other.trigger_priority;
		ret.promt_for_time = (PBString) other.promt_for_time;
		ret.request_out_time = (PBString) other.request_out_time;
		ret.true_pos_no = (PBLong) other.true_pos_no;
		ret.false_pos_no = (PBLong) other.false_pos_no;
		ret.action_format = (PBString) other.action_format;
		ret.cal_code = (PBString) other.cal_code;

		return ret;
	}
}


/// <summary>
/// Has the same fields as the ANSI struct, but CharSet.Unicode makes the strings marshal as
/// wide-character strings. Which struct to use depends on the character width the native side
/// expects.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__request_profile_details_unicode
{
	public string service_code;
	public string request_code;
	public string function_code;
	public int position_no;
	public string assign_code;
	public string responsible_code;
	public string mail_notify;
	public string notify_client;
	public string priority_code;
	public int response_days;
	public int response_hrs;
	public int response_mins;
	public string include_sat;
	public string include_sun;
	public string include_holidays;
	public string include_sholidays;
	public string weekend_ind;
	public int after_pos_no;
	public string change_due_date;
	public string change_action_reqd;
	public string change_action_officer;
	public string change_priority;
	public string skip_time_taken;
	public string trigger_priority;
	public string promt_for_time;
	public string request_out_time;
	public int true_pos_no;
	public int false_pos_no;
	public string action_format;
	public string cal_code;

	/// <summary>
	/// Does the same unwrapping as the ANSI conversion, field by field, into the Unicode struct. A
	/// field missing from this initializer is left at null or 0.
	/// </summary>
	public static implicit operator c__request_profile_details_unicode (c__request_profile_details other)
	{
		return new c__request_profile_details_unicode() {
			service_code = (string) other.service_code, 
			request_code = (string) other.request_code, 
			function_code = (string) other.function_code, 
			position_no = (int) other.position_no, 
			assign_code = (string) other.assign_code, 
			responsible_code = (string) other.responsible_code, 
			mail_notify = (string) other.mail_notify, 
			notify_client = (string) other.notify_client, 
			priority_code = (string) other.priority_code, 
			response_days = (int) other.response_days, 
			response_hrs = (int) other.response_hrs, 
			response_mins = (int) other.response_mins, 
			include_sat = (string) other.include_sat, 
			include_sun = (string) other.include_sun, 
			include_holidays = (string) other.include_holidays, 
			include_sholidays = (string) other.include_sholidays, 
			weekend_ind = (string) other.weekend_ind, 
			after_pos_no = (int) other.after_pos_no, 
			change_due_date = (string) other.change_due_date, 
			change_action_reqd = (string) other.change_action_reqd, 
			change_action_officer = (string) other.change_action_officer, 
			change_priority = (string) other.change_priority, 
			skip_time_taken = (string) other.skip_time_taken, 
			trigger_priority = (string) other.trigger_priority, 
			promt_for_time = (string) other.promt_for_time, 
			request_out_time = (string) other.request_out_time, 
			true_pos_no = (int) other.true_pos_no, 
			false_pos_no = (int) other.false_pos_no, 
			action_format = (string) other.action_format, 
			cal_code = (string) other.cal_code			
        };
	}		
	
	/// <summary>
	/// Rebuilds a class instance from the Unicode struct in the same way as the ANSI reverse
	/// conversion: a new object with all thirty fields assigned in declaration order.
	/// </summary>
	public static implicit operator c__request_profile_details(c__request_profile_details_unicode other)
	{
		c__request_profile_details ret = new c__request_profile_details ();

		ret.service_code = (PBString) other.service_code;
		ret.request_code = (PBString) other.request_code;
		ret.function_code = (PBString) other.function_code;
		ret.position_no = (PBLong) other.position_no;
		ret.assign_code = (PBString) other.assign_code;
		ret.responsible_code = (PBString) other.responsible_code;
		ret.mail_notify = (PBString) other.mail_notify;
		ret.notify_client = (PBString) other.notify_client;
		ret.priority_code = (PBString) other.priority_code;
		ret.response_days = (PBLong) other.response_days;
		ret.response_hrs = (PBLong) other.response_hrs;
		ret.response_mins = (PBLong) other.response_mins;
		ret.include_sat = (PBString) other.include_sat;
		ret.include_sun = (PBString) other.include_sun;
		ret.include_holidays = (PBString) other.include_holidays;
		ret.include_sholidays = (PBString) other.include_sholidays;
		ret.weekend_ind = (PBString) other.weekend_ind;
		ret.after_pos_no = (PBLong) other.after_pos_no;
		ret.change_due_date = (PBString) other.change_due_date;
		ret.change_action_reqd = (PBString) other.change_action_reqd;
		ret.change_action_officer = (PBString) other.change_action_officer;
		ret.change_priority = (PBString) other.change_priority;
		ret.skip_time_taken = (PBString) other.skip_time_taken;
		ret.trigger_priority = (PBString) other.trigger_priority;
		ret.promt_for_time = (PBString) other.promt_for_time;
		ret.request_out_time = (PBString) other.request_out_time;
		ret.true_pos_no = (PBLong) other.true_pos_no;
		ret.false_pos_no = (PBLong) other.false_pos_no;
		ret.action_format = (PBString) other.action_format;
		ret.cal_code = (PBString) other.cal_code;

		return ret;
	}	
}
