/*
 * Holds the inputs for creating a note as a PowerBuilder structure. These are request and action
 * ids, email subject and sender, and a set of parallel string arrays for recipients, attachments,
 * note types and mobile numbers. Two forms are supported: the structure itself, and a positional
 * PBUnboundedAnyArray of 22 elements. ToUnboundedAnyArray builds that array, and the explicit
 * conversion from PBAny reads it back by position, so both depend on one fixed field order. Clone
 * copies the structure and gives the copy its own array instances.
 */
using Sybase.PowerBuilder;

/// <summary>
/// Registers the class with the PowerBuilder runtime as a structure named notes_input.
/// </summary>
[PBGroup("notes_input", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__notes_input : PBStructure
{
	/// <summary>
	/// Every scalar starts at its type's DefaultValue and every array starts as a new empty
	/// unbounded array, so a freshly constructed instance never holds null fields.
	/// </summary>
	public PBLong request_id = PBLong.DefaultValue;
	public PBLong action_id = PBLong.DefaultValue;
	public PBString email_subject = PBString.DefaultValue;
	public PBString email_from = PBString.DefaultValue;
	public PBString email_from_type = PBString.DefaultValue;
	/// <summary>
	/// The attribute declares PBString as the element type of this unbounded array; every array
	/// field below carries the same declaration.
	/// </summary>
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray notify_to = new PBUnboundedStringArray();
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray notify_name_type = new PBUnboundedStringArray();
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray notify_name_code = new PBUnboundedStringArray();
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray notify_name = new PBUnboundedStringArray();
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray attachment = new PBUnboundedStringArray();
	public PBString link_to = PBString.DefaultValue;
	public PBString manual_ind = PBString.DefaultValue;
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray note_type = new PBUnboundedStringArray();
	public PBString comment = PBString.DefaultValue;
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray attach_description = new PBUnboundedStringArray();
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray mobile_no = new PBUnboundedStringArray();
	public PBString confidential_ind = PBString.DefaultValue;
	public PBString message_subject = PBString.DefaultValue;
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray notify_attach = new PBUnboundedStringArray();
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray email_type = new PBUnboundedStringArray();
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray notify_attach_file_arr = new PBUnboundedStringArray();
	public PBString reason_type = PBString.DefaultValue;
	public c__notes_input()
	{}

	/// <summary>
	/// Starts from the base class clone, then reassigns each field. Scalar wrappers are assigned as
	/// they are, while every string array is cloned on its own. As a result, the copy and the
	/// original hold separate array instances, and adding elements to one does not change the
	/// other.
	/// </summary>
	public override object Clone()
	{
		c__notes_input renamed = (c__notes_input)base.Clone();
		renamed.request_id = request_id;
		renamed.action_id = action_id;
		renamed.email_subject = email_subject;
		renamed.email_from = email_from;
		renamed.email_from_type = email_from_type;
		renamed.notify_to = (PBUnboundedStringArray)notify_to.Clone();
		renamed.notify_name_type = (PBUnboundedStringArray)notify_name_type.Clone();
		renamed.notify_name_code = (PBUnboundedStringArray)notify_name_code.Clone();
		renamed.notify_name = (PBUnboundedStringArray)notify_name.Clone();
		renamed.attachment = (PBUnboundedStringArray)attachment.Clone();
		renamed.link_to = link_to;
		renamed.manual_ind = manual_ind;
		renamed.note_type = (PBUnboundedStringArray)note_type.Clone();
		renamed.comment = comment;
		renamed.attach_description = (PBUnboundedStringArray)attach_description.Clone();
		renamed.mobile_no = (PBUnboundedStringArray)mobile_no.Clone();
		renamed.confidential_ind = confidential_ind;
		renamed.message_subject = message_subject;
		renamed.notify_attach = (PBUnboundedStringArray)notify_attach.Clone();
		renamed.email_type = (PBUnboundedStringArray)email_type.Clone();
		renamed.notify_attach_file_arr = (PBUnboundedStringArray)notify_attach_file_arr.Clone();
		renamed.reason_type = reason_type;
		return renamed;
	}

	/// <summary>
	/// Accepts a PBAny that wraps either a positional array or a c__notes_input instance.
	/// </summary>
	public static explicit operator c__notes_input(PBAny v)
	{
		// An unbounded array is treated as the positional form that ToUnboundedAnyArray produces.
		if (v.Value is PBUnboundedArray)
		{
			// The positions read below are 1 to 22, matching the order in which
			// ToUnboundedAnyArray adds fields. For example, reason_type is the 22nd element added
			// and is read from arr[22]. Inserting or reordering a field means renumbering every
			// later position here as well.
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__notes_input value = new c__notes_input();
			value.request_id = (PBLong)(PBAny)(arr[1]);
			value.action_id = (PBLong)(PBAny)(arr[2]);
			value.email_subject = (PBString)(PBAny)(arr[3]);
			value.email_from = (PBString)(PBAny)(arr[4]);
			value.email_from_type = (PBString)(PBAny)(arr[5]);
			// Array-valued elements are cast through PBArray to PBUnboundedStringArray, because
			// the element holds the array object itself rather than a scalar.
			value.notify_to = (PBUnboundedStringArray)(PBArray)(PBAny)(arr[6]);
			value.notify_name_type = (PBUnboundedStringArray)(PBArray)(PBAny)(arr[7]);
			value.notify_name_code = (PBUnboundedStringArray)(PBArray)(PBAny)(arr[8]);
			value.notify_name = (PBUnboundedStringArray)(PBArray)(PBAny)(arr[9]);
			value.attachment = (PBUnboundedStringArray)(PBArray)(PBAny)(arr[10]);
			value.link_to = (PBString)(PBAny)(arr[11]);
			value.manual_ind = (PBString)(PBAny)(arr[12]);
			value.note_type = (PBUnboundedStringArray)(PBArray)(PBAny)(arr[13]);
			value.comment = (PBString)(PBAny)(arr[14]);
			value.attach_description = (PBUnboundedStringArray)(PBArray)(PBAny)(arr[15]);
			value.mobile_no = (PBUnboundedStringArray)(PBArray)(PBAny)(arr[16]);
			value.confidential_ind = (PBString)(PBAny)(arr[17]);
			value.message_subject = (PBString)(PBAny)(arr[18]);
			value.notify_attach = (PBUnboundedStringArray)(PBArray)(PBAny)(arr[19]);
			value.email_type = (PBUnboundedStringArray)(PBArray)(PBAny)(arr[20]);
			value.notify_attach_file_arr = (PBUnboundedStringArray)(PBArray)(PBAny)(arr[21]);
			value.reason_type = (PBString)(PBAny)(arr[22]);
			return value;
		}
		else
		{
			// For any other wrapped value, the result is a direct cast of that value to
			// c__notes_input.
			return (c__notes_input)v.Value;
		}
	}
	/// <summary>
	/// Flattens the structure into a positional array, wrapping each field in its own PBAny. The
	/// order of these Add calls is the contract that the explicit PBAny conversion relies on.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(this.request_id));
		arr.Add(new PBAny(this.action_id));
		arr.Add(new PBAny(this.email_subject));
		arr.Add(new PBAny(this.email_from));
		arr.Add(new PBAny(this.email_from_type));
		arr.Add(new PBAny(this.notify_to));
		arr.Add(new PBAny(this.notify_name_type));
		arr.Add(new PBAny(this.notify_name_code));
		arr.Add(new PBAny(this.notify_name));
		arr.Add(new PBAny(this.attachment));
		arr.Add(new PBAny(this.link_to));
		arr.Add(new PBAny(this.manual_ind));
		arr.Add(new PBAny(this.note_type));
		arr.Add(new PBAny(this.comment));
		arr.Add(new PBAny(this.attach_description));
		arr.Add(new PBAny(this.mobile_no));
		arr.Add(new PBAny(this.confidential_ind));
		arr.Add(new PBAny(this.message_subject));
		arr.Add(new PBAny(this.notify_attach));
		arr.Add(new PBAny(this.email_type));
		arr.Add(new PBAny(this.notify_attach_file_arr));
		arr.Add(new PBAny(this.reason_type));
		return arr;
	}

	}
