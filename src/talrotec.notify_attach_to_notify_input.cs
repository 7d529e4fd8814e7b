/*
 * Converts a notification request and an attachment record between PowerBuilder value types and
 * plain structs with a fixed sequential layout. c__notify_input holds the request as PBLong,
 * PBString and unbounded string arrays. It can clone itself, flatten itself into an array of PBAny
 * values, or be rebuilt from such an array in the same field order. The _ansi and _unicode structs
 * mirror only its ten scalar fields as Int32 and string, and convert both ways through implicit
 * operators. c__notify_attach_unicode does the same for the five fields of c__notify_attach, and
 * hands its list field to the document list conversions.
 */
using System;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack = 1 keeps the fields in declaration order with no padding between
/// them, and CharSet.Unicode makes the string fields marshal as UTF-16 when the struct is passed to
/// native code.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__notify_attach_unicode
{
	public string ws_message;
	public System.Int32 ws_status;
	/// <summary>
	/// Filled by casting between c__document_list and c__document_list_unicode, so this field
	/// behaves however those conversions behave.
	/// </summary>
	public c__document_list_unicode doc_list;
	public string from_email;
	public string from_email_type;

	/// <summary>
	/// Copies each field into plain .NET types: the PBLong status becomes an Int32 and each
	/// PBString becomes a string, through the library's explicit casts.
	/// </summary>
	public static implicit operator c__notify_attach_unicode(c__notify_attach other)
	{
		var leResult = new c__notify_attach_unicode();
		leResult.ws_message = (string)other.ws_message;
		leResult.ws_status = (System.Int32)other.ws_status;
		leResult.doc_list = (c__document_list_unicode)other.doc_list;
		leResult.from_email = (string)other.from_email;
		leResult.from_email_type = (string)other.from_email_type;
		return leResult;
	}

	/// <summary>
	/// The reverse of the conversion above: it wraps each plain value back into PBString or PBLong,
	/// and converts the list back to c__document_list.
	/// </summary>
	public static implicit operator c__notify_attach(c__notify_attach_unicode other)
	{
		var leResult = new c__notify_attach();
		leResult.ws_message = (PBString)other.ws_message;
		leResult.ws_status = (PBLong)other.ws_status;
		leResult.doc_list = (c__document_list)other.doc_list;
		leResult.from_email = (PBString)other.from_email;
		leResult.from_email_type = (PBString)other.from_email_type;
		return leResult;
	}

}

/// <summary>
/// Registered with PowerBuilder as a structure named notify_input. Field order is a contract:
/// ToUnboundedAnyArray writes the eighteen fields in declaration order, and the PBAny conversion
/// reads them back by position. Adding, removing or reordering a field needs the same change in
/// both.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("notify_input", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__notify_input : Sybase.PowerBuilder.PBStructure
{
	
	/// <summary>
	/// Scalar fields start at their type's DefaultValue and array fields start as new empty arrays,
	/// so a freshly built instance has no null members.
	/// </summary>
	public PBLong request_id = PBLong.DefaultValue;
	
	public PBLong action_id = PBLong.DefaultValue;
	
	public PBString email_subject = PBString.DefaultValue;
	
	public PBString email_body = PBString.DefaultValue;
	
	public PBString email_from = PBString.DefaultValue;
	
	public PBString email_from_type = PBString.DefaultValue;

	/// <summary>
	/// None of the eight string arrays has a counterpart in the _ansi or _unicode structs, so their
	/// contents never pass through those conversions.
	/// </summary>
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray email_to = new PBUnboundedStringArray();

	[Sybase.PowerBuilder.PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray email_name_type = new PBUnboundedStringArray();

	[Sybase.PowerBuilder.PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray email_name_code = new PBUnboundedStringArray();

	[Sybase.PowerBuilder.PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray email_name = new PBUnboundedStringArray();
	
	public PBString sms_message = PBString.DefaultValue;

	[Sybase.PowerBuilder.PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray sms_mobile_no = new PBUnboundedStringArray();

	[Sybase.PowerBuilder.PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray sms_name = new PBUnboundedStringArray();

	[Sybase.PowerBuilder.PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray sms_name_type = new PBUnboundedStringArray();

	[Sybase.PowerBuilder.PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray sms_name_code = new PBUnboundedStringArray();

	public PBString email_attach = PBString.DefaultValue;

	public PBString link_to = PBString.DefaultValue;

	public PBString manual_ind = PBString.DefaultValue;
	
	/// <summary>
	/// Starts from base.Clone() and then sets every field again, so the copy does not depend on
	/// what the base class copies.
	/// </summary>
	public override object Clone()
	{
		c__notify_input clone = (c__notify_input)base.Clone() ;
		clone.request_id = request_id;
		clone.action_id = action_id;
		clone.email_subject = email_subject;
		clone.email_body = email_body;
		clone.email_from = email_from;
		clone.email_from_type = email_from_type;
		// Unlike the scalar fields, each array field takes the result of its own Clone call rather
		// than the source's array reference.
		clone.email_to = (PBUnboundedStringArray)(email_to).Clone();
		clone.email_name_type = (PBUnboundedStringArray)(email_name_type).Clone();
		clone.email_name_code = (PBUnboundedStringArray)(email_name_code).Clone();
		clone.email_name = (PBUnboundedStringArray)(email_name).Clone();
		clone.sms_message = sms_message;
		clone.sms_mobile_no = (PBUnboundedStringArray)(sms_mobile_no).Clone();
		clone.sms_name = (PBUnboundedStringArray)(sms_name).Clone();
		clone.sms_name_type = (PBUnboundedStringArray)(sms_name_type).Clone();
		clone.sms_name_code = (PBUnboundedStringArray)(sms_name_code).Clone();
		clone.email_attach = email_attach;
		clone.link_to = link_to;
		clone.manual_ind = manual_ind;
		return clone;
	}

	/// <summary>
	/// Leaves every field at its initializer value.
	/// </summary>
	public c__notify_input()
	{
	}
	
	/// <summary>
	/// Accepts a PBAny that holds either a flattened array, as produced by ToUnboundedAnyArray, or
	/// a c__notify_input object.
	/// </summary>
	public static explicit operator c__notify_input(Sybase.PowerBuilder.PBAny v)
	{
		// The array path rebuilds a new instance field by field. Any other value skips this
		// branch.
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			var lowner = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
			var leResult = new c__notify_input();
			// Each field is read by position. For example, index 1 gives request_id and index 18
			// gives manual_ind, matching the order of the eighteen Add calls in
			// ToUnboundedAnyArray.
			leResult.request_id = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBAny)(lowner[1]));
			leResult.action_id = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBAny)(lowner[2]));
			leResult.email_subject = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)(lowner[3]));
			leResult.email_body = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)(lowner[4]));
			leResult.email_from = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)(lowner[5]));
			leResult.email_from_type = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)(lowner[6]));
			// Array slots are unwrapped by casting the PBAny to PBArray and then to
			// PBUnboundedStringArray. Scalar slots cast the PBAny straight to PBLong or PBString.
			leResult.email_to = (Sybase.PowerBuilder.PBUnboundedStringArray)((PBArray)(Sybase.PowerBuilder.PBAny)(lowner[7]));
			leResult.email_name_type = (Sybase.PowerBuilder.PBUnboundedStringArray)((PBArray)(Sybase.PowerBuilder.PBAny)(lowner[8]));
			leResult.email_name_code = (Sybase.PowerBuilder.PBUnboundedStringArray)((PBArray)(Sybase.PowerBuilder.PBAny)(lowner[9]));
			leResult.email_name = (Sybase.PowerBuilder.PBUnboundedStringArray)((PBArray)(Sybase.PowerBuilder.PBAny)(lowner[10]));
			leResult.sms_message = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)(lowner[11]));
			leResult.sms_mobile_no = (Sybase.PowerBuilder.PBUnboundedStringArray)((PBArray)(Sybase.PowerBuilder.PBAny)(lowner[12]));
			leResult.sms_name = (Sybase.PowerBuilder.PBUnboundedStringArray)((PBArray)(Sybase.PowerBuilder.PBAny)(lowner[13]));
			leResult.sms_name_type = (Sybase.PowerBuilder.PBUnboundedStringArray)((PBArray)(Sybase.PowerBuilder.PBAny)(lowner[14]));
			leResult.sms_name_code = (Sybase.PowerBuilder.PBUnboundedStringArray)((PBArray)(Sybase.PowerBuilder.PBAny)(lowner[15]));
			leResult.email_attach = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)(lowner[16]));
			leResult.link_to = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)(lowner[17]));
			leResult.manual_ind = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)(lowner[18]));
			return leResult;
		}
		
		// A plain reference cast from object. A null Value gives null, and a Value of an unrelated
		// type throws InvalidCastException.
		return (c__notify_input)v.Value;
	}
	
	/// <summary>
	/// Wraps each field in a PBAny and appends it, giving eighteen elements. Each array field goes
	/// in as one element; it is not expanded into its strings.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		var lowner = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		lowner.Add(new Sybase.PowerBuilder.PBAny(this.request_id));
		lowner.Add(new Sybase.PowerBuilder.PBAny(this.action_id));
		lowner.Add(new Sybase.PowerBuilder.PBAny(this.email_subject));
		lowner.Add(new Sybase.PowerBuilder.PBAny(this.email_body));
		lowner.Add(new Sybase.PowerBuilder.PBAny(this.email_from));
		lowner.Add(new Sybase.PowerBuilder.PBAny(this.email_from_type));
		lowner.Add(new Sybase.PowerBuilder.PBAny(this.email_to));
		lowner.Add(new Sybase.PowerBuilder.PBAny(this.email_name_type));
		lowner.Add(new Sybase.PowerBuilder.PBAny(this.email_name_code));
		lowner.Add(new Sybase.PowerBuilder.PBAny(this.email_name));
		lowner.Add(new Sybase.PowerBuilder.PBAny(this.sms_message));
		lowner.Add(new Sybase.PowerBuilder.PBAny(this.sms_mobile_no));
		lowner.Add(new Sybase.PowerBuilder.PBAny(this.sms_name));
		lowner.Add(new Sybase.PowerBuilder.PBAny(this.sms_name_type));
		lowner.Add(new Sybase.PowerBuilder.PBAny(this.sms_name_code));
		lowner.Add(new Sybase.PowerBuilder.PBAny(this.email_attach));
		lowner.Add(new Sybase.PowerBuilder.PBAny(this.link_to));
		lowner.Add(new Sybase.PowerBuilder.PBAny(this.manual_ind));
		return lowner;
	}
}

/// <summary>
/// No CharSet is given, so the attribute's default, Ansi, applies and the strings marshal as
/// single-byte ANSI text. Otherwise the struct matches c__notify_input_unicode field for field.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__notify_input_ansi
{
	
	/// <summary>
	/// Int32 fields carry the two PBLong identifiers; the eight strings that follow carry the
	/// PBString fields in the same order.
	/// </summary>
	public System.Int32 request_id;
	
	public System.Int32 action_id;
	
	public string email_subject;
	
	public string email_body;
	
	public string email_from;
	
	public string email_from_type;
	
	public string sms_message;
	
	public string email_attach;
	
	public string link_to;
	
	public string manual_ind;

	/// <summary>
	/// Copies the ten scalar fields and leaves out the eight arrays.
	/// </summary>
	public static implicit operator c__notify_input_ansi(c__notify_input other)
	{
		var leResult = new c__notify_input_ansi();
		leResult.request_id = (System.Int32)other.request_id;
		leResult.action_id = (System.Int32)other.action_id;
		leResult.email_subject = (string)other.email_subject;
		leResult.email_body = (string)other.email_body;
		leResult.email_from = (string)other.email_from;
		leResult.email_from_type = (string)other.email_from_type;
		leResult.sms_message = (string)other.sms_message;
		leResult.email_attach = (string)other.email_attach;
		leResult.link_to = (string)other.link_to;
		leResult.manual_ind = (string)other.manual_ind;
		return leResult;
	}
	
	/// <summary>
	/// The result's eight arrays are the empty ones from the field initializers. A round trip from
	/// c__notify_input through this struct and back keeps the scalar values but loses every array's
	/// contents.
	/// </summary>
	public static implicit operator c__notify_input(c__notify_input_ansi other)
	{
		var leResult = new c__notify_input();
		leResult.request_id = (PBLong)other.request_id;
		leResult.action_id = (PBLong)other.action_id;
		leResult.email_subject = (PBString)other.email_subject;
		leResult.email_body = (PBString)other.email_body;
		leResult.email_from = (PBString)other.email_from;
		leResult.email_from_type = (PBString)other.email_from_type;
		leResult.sms_message = (PBString)other.sms_message;
		leResult.email_attach = (PBString)other.email_attach;
		leResult.link_to = (PBString)other.link_to;
		leResult.manual_ind = (PBString)other.manual_ind;
		return leResult;
	}

}

/// <summary>
/// Same fields and conversions as the _ansi struct, but CharSet.Unicode makes the strings marshal
/// as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__notify_input_unicode
{
	
	public System.Int32 request_id;
	
	public System.Int32 action_id;
	
	public string email_subject;
	
	public string email_body;
	
	public string email_from;
	
	public string email_from_type;
	
	public string sms_message;
	
	public string email_attach;
	
	public string link_to;
	
	public string manual_ind;

	/// <summary>
	/// Copies the ten scalar fields into Int32 and string and does not copy the arrays.
	/// </summary>
	public static implicit operator c__notify_input_unicode(c__notify_input other)
	{
		c__notify_input_unicode leResult = new c__notify_input_unicode();
		leResult.request_id = (System.Int32)other.request_id;
		leResult.action_id = (System.Int32)other.action_id;
		leResult.email_subject = (string)other.email_subject;
		leResult.email_body = (string)other.email_body;
		leResult.email_from = (string)other.email_from;
		leResult.email_from_type = (string)other.email_from_type;
		leResult.sms_message = (string)other.sms_message;
		leResult.email_attach = (string)other.email_attach;
		leResult.link_to = (string)other.link_to;
		leResult.manual_ind = (string)other.manual_ind;
		return leResult;
	}
	
	/// <summary>
	/// Builds a new c__notify_input from the ten scalars, so its arrays come back empty, exactly as
	/// in the _ansi conversion.
	/// </summary>
	public static implicit operator c__notify_input(c__notify_input_unicode other)
	{
		var leResult = new c__notify_input();
		leResult.request_id = (PBLong)other.request_id;
		leResult.action_id = (PBLong)other.action_id;
		leResult.email_subject = (PBString)other.email_subject;
		leResult.email_body = (PBString)other.email_body;
		leResult.email_from = (PBString)other.email_from;
		leResult.email_from_type = (PBString)other.email_from_type;
		leResult.sms_message = (PBString)other.sms_message;
		leResult.email_attach = (PBString)other.email_attach;
		leResult.link_to = (PBString)other.link_to;
		leResult.manual_ind = (PBString)other.manual_ind;
		return leResult;
	}

}
