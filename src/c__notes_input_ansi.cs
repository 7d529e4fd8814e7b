/*
 * Converts between c__notes_input and a flat ANSI-marshalled struct that carries only the 11
 * scalar fields. None of the 11 string-array fields is included. Converting back to c__notes_input
 * therefore yields an object whose arrays are the empty ones created by its field initializers.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Pack=1 sequential layout fixes the field order with no padding, and ANSI is the default
/// character set for the string fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__notes_input_ansi
{
	public Int32 request_id;
	public Int32 action_id;
	public string email_subject;
	public string email_from;
	public string email_from_type;
	public string link_to;
	public string manual_ind;
	public string comment;
	public string confidential_ind;
	public string message_subject;
	public string reason_type;
	/// <summary>
	/// Unwraps the 11 scalars with explicit casts, and the arrays of the source are not read.
	/// </summary>
	public static implicit operator c__notes_input_ansi(c__notes_input other)
	{
		c__notes_input_ansi renamed = new c__notes_input_ansi();
		renamed.request_id = (int)other.request_id;
		renamed.action_id = (int)other.action_id;
		renamed.email_subject = (string)other.email_subject;
		renamed.email_from = (string)other.email_from;
		renamed.email_from_type = (string)other.email_from_type;
		renamed.link_to = (string)other.link_to;
		renamed.manual_ind = (string)other.manual_ind;
		renamed.comment = (string)other.comment;
		renamed.confidential_ind = (string)other.confidential_ind;
		renamed.message_subject = (string)other.message_subject;
		renamed.reason_type = (string)other.reason_type;
		return renamed;
	}

	/// <summary>
	/// Wraps each scalar back into PBLong or PBString on a new c__notes_input. Every array field
	/// keeps its empty initial value.
	/// </summary>
	public static implicit operator c__notes_input(c__notes_input_ansi other)
	{
		c__notes_input value = new c__notes_input();
		value.request_id = (PBLong)other.request_id;
		value.action_id = (PBLong)other.action_id;
		value.email_subject = (PBString)other.email_subject;
		value.email_from = (PBString)other.email_from;
		value.email_from_type = (PBString)other.email_from_type;
		value.link_to = (PBString)other.link_to;
		value.manual_ind = (PBString)other.manual_ind;
		value.comment = (PBString)other.comment;
		value.confidential_ind = (PBString)other.confidential_ind;
		value.message_subject = (PBString)other.message_subject;
		value.reason_type = (PBString)other.reason_type;
		return value;
	}
	}
