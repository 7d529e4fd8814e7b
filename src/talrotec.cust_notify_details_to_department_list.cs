/*
 * Defines PowerBuilder structure classes for customer notification lists, database connection
 * results, department details and department lists, each with a pair of ANSI and Unicode structs
 * for marshalling. A structure travels inside a PBAny either as the object itself or as a
 * flattened PBUnboundedAnyArray. The explicit PBAny operator rebuilds the object from that array
 * by position, and ToUnboundedAnyArray produces it in the same field order, so the two must change
 * together. Clone duplicates a structure field by field. The ANSI and Unicode structs convert
 * implicitly in both directions, one field at a time.
 */
using Sybase.PowerBuilder;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
#pragma warning disable 169,414

/// <summary>
/// Sequential layout with Pack=1 keeps the fields in declaration order with no padding between
/// them. CharSet.Ansi makes every string field marshal as a narrow, ANSI-encoded string. Field
/// order must stay in step with the native layout it is passed to.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__cust_notify_details_ansi
{
	public DateTime notification_datetime;
	public string notification_method;
	public string notification_reason;
	public string officer_code;
	public string officer_name;
	public string edit_ind;
	public string notification_msg;
	public string notification_sms;
	/// <summary>
	/// Held as a plain int here, while the structure side holds it as a PBLong; each conversion
	/// below casts it explicitly.
	/// </summary>
	public int position_no;
	public string notification_subject;
	public string attach_name;
	public string attach_path;
	public string sms_edit;

	/// <summary>
	/// Builds the marshalling struct from the PowerBuilder structure by explicitly casting each
	/// PB-typed member (PBDateTime, PBString, PBLong) to its CLR counterpart. The fields are
	/// assigned in the same order they are declared.
	/// </summary>
	public static implicit operator c__cust_notify_details_ansi(c__cust_notify_details other)
	{
		c__cust_notify_details_ansi ret = new c__cust_notify_details_ansi();
		ret.notification_datetime = (DateTime)other.notification_datetime;
		ret.notification_method = (string)other.notification_method;
		ret.notification_reason = (string)other.notification_reason;
		ret.officer_code = (string)other.officer_code;
		ret.officer_name = (string)other.officer_name;
		ret.edit_ind = (string)other.edit_ind;
		ret.notification_msg = (string)other.notification_msg;
		ret.notification_sms = (string)other.notification_sms;
		ret.position_no = (int)other.position_no;
		ret.notification_subject = (string)other.notification_subject;
		ret.attach_name = (string)other.attach_name;
		ret.attach_path = (string)other.attach_path;
		ret.sms_edit = (string)other.sms_edit;
		return ret;
	}

	/// <summary>
	/// Reverse direction: a new c__cust_notify_details is filled by wrapping each CLR value in its
	/// PB type. Any member of that class not listed here keeps whatever its constructor gives it.
	/// </summary>
	public static implicit operator c__cust_notify_details(c__cust_notify_details_ansi other)
	{
		c__cust_notify_details ret = new c__cust_notify_details();
		ret.notification_datetime = (PBDateTime)other.notification_datetime;
		ret.notification_method = (PBString)other.notification_method;
		ret.notification_reason = (PBString)other.notification_reason;
		ret.officer_code = (PBString)other.officer_code;
		ret.officer_name = (PBString)other.officer_name;
		ret.edit_ind = (PBString)other.edit_ind;
		ret.notification_msg = (PBString)other.notification_msg;
		ret.notification_sms = (PBString)other.notification_sms;
		ret.position_no = (PBLong)other.position_no;
		ret.notification_subject = (PBString)other.notification_subject;
		ret.attach_name = (PBString)other.attach_name;
		ret.attach_path = (PBString)other.attach_path;
		ret.sms_edit = (PBString)other.sms_edit;
		return ret;
	}
}

/// <summary>
/// Same fields and order as the ANSI variant. Only CharSet differs: with CharSet.Unicode, string
/// fields marshal as wide UTF-16 strings.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__cust_notify_details_unicode
{
	public DateTime notification_datetime;
	public string notification_method;
	public string notification_reason;
	public string officer_code;
	public string officer_name;
	public string edit_ind;
	public string notification_msg;
	public string notification_sms;
	public int position_no;
	public string notification_subject;
	public string attach_name;
	public string attach_path;
	public string sms_edit;

	/// <summary>
	/// Field-by-field conversion identical to the ANSI operator, so a change to one pair of
	/// operators needs mirroring in the other.
	/// </summary>
	public static implicit operator c__cust_notify_details_unicode(c__cust_notify_details other)
	{
		c__cust_notify_details_unicode ret = new c__cust_notify_details_unicode();
		ret.notification_datetime = (DateTime)other.notification_datetime;
		ret.notification_method = (string)other.notification_method;
		ret.notification_reason = (string)other.notification_reason;
		ret.officer_code = (string)other.officer_code;
		ret.officer_name = (string)other.officer_name;
		ret.edit_ind = (string)other.edit_ind;
		ret.notification_msg = (string)other.notification_msg;
		ret.notification_sms = (string)other.notification_sms;
		ret.position_no = (int)other.position_no;
		ret.notification_subject = (string)other.notification_subject;
		ret.attach_name = (string)other.attach_name;
		ret.attach_path = (string)other.attach_path;
		ret.sms_edit = (string)other.sms_edit;
		return ret;
	}

	public static implicit operator c__cust_notify_details(c__cust_notify_details_unicode other)
	{
		c__cust_notify_details ret = new c__cust_notify_details();
		ret.notification_datetime = (PBDateTime)other.notification_datetime;
		ret.notification_method = (PBString)other.notification_method;
		ret.notification_reason = (PBString)other.notification_reason;
		ret.officer_code = (PBString)other.officer_code;
		ret.officer_name = (PBString)other.officer_name;
		ret.edit_ind = (PBString)other.edit_ind;
		ret.notification_msg = (PBString)other.notification_msg;
		ret.notification_sms = (PBString)other.notification_sms;
		ret.position_no = (PBLong)other.position_no;
		ret.notification_subject = (PBString)other.notification_subject;
		ret.attach_name = (PBString)other.attach_name;
		ret.attach_path = (PBString)other.attach_path;
		ret.sms_edit = (PBString)other.sms_edit;
		return ret;
	}
}

/// <summary>
/// Structure returned for a customer notification request. It holds a status and message, an
/// unbounded array whose element type is c__cust_notify_details, and a request_completion string.
/// The PBGroup attribute ties the class to its PowerBuilder structure name and library.
/// </summary>
[PBGroup("cust_notify_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__cust_notify_list : PBStructure
{
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// The PBArray attribute and the constructor argument both name the element type; keep them in
	/// agreement if the element type changes.
	/// </summary>
	[PBArray(typeof(c__cust_notify_details))]
	public PBUnboundedArray cust_notify_dets = new PBUnboundedArray(typeof(c__cust_notify_details));
	public PBString request_completion = PBString.DefaultValue;

	#region Constructor

	public c__cust_notify_list() 
	{
	}

	#endregion

	#region Membervariable Allocation

	#endregion

	#region ICloneable Members

	/// <summary>
	/// Starts from base.Clone() and then reassigns each member. The array is replaced with the
	/// result of its own Clone call rather than the original reference, so resizing the copy's
	/// array does not touch this instance's array.
	/// </summary>
	public override object Clone()
	{
		c__cust_notify_list ret = (c__cust_notify_list)base.Clone();
		ret.ws_status = this.ws_status;
		ret.ws_message = this.ws_message;
		ret.cust_notify_dets = (PBUnboundedArray)(this.cust_notify_dets).Clone();
		ret.request_completion = this.request_completion;
		return ret;
	}

	#endregion
	/// <summary>
	/// Accepts a PBAny in one of two shapes. A flattened PBUnboundedArray is read by position,
	/// using PowerBuilder's 1-based indexing. Any other value is cast straight to this class.
	/// </summary>
	public static explicit operator c__cust_notify_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			// Positions must match ToUnboundedAnyArray: 1 is ws_status, 2 is ws_message, 3 is the
			// nested detail array and 4 is request_completion.
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__cust_notify_list result = new c__cust_notify_list();
			result.ws_status = (PBLong)(PBAny)a[1];
			result.ws_message = (PBString)(PBAny)a[2];
			// The nested array arrives wrapped in a PBAny, so it is unwrapped to PBArray before
			// the cast to PBUnboundedArray.
			result.cust_notify_dets = (PBUnboundedArray)(PBArray)((PBAny)a[3]);
			result.request_completion = (PBString)(PBAny)a[4];
			return result;
		}
		else
		{
			// Used when the PBAny already holds the structure object itself; a value of any other
			// non-null type fails this cast.
			return (c__cust_notify_list)v.Value;
		}
	}

	/// <summary>
	/// Flattens the structure into an any-array in declaration order, one PBAny per member. The
	/// array member is added as a single element, so the result has four entries whatever the
	/// detail count.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		result.Add(new PBAny(this.ws_status));
		result.Add(new PBAny(this.ws_message));
		result.Add(new PBAny(this.cust_notify_dets));
		result.Add(new PBAny(this.request_completion));
		return result;
	}

	#region Interface Wrapping Support

	#endregion
}

/// <summary>
/// Carries only the scalar members of c__cust_notify_list. The detail array has no field here, so
/// it is not marshalled through this struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__cust_notify_list_ansi
{
	public int ws_status;
	public string ws_message;
	public string request_completion;

	/// <summary>
	/// Copies status, message and request_completion. cust_notify_dets is not read.
	/// </summary>
	public static implicit operator c__cust_notify_list_ansi(c__cust_notify_list other)
	{
		c__cust_notify_list_ansi ret = new c__cust_notify_list_ansi();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		ret.request_completion = (string)other.request_completion;
		return ret;
	}

	/// <summary>
	/// The returned structure's cust_notify_dets is the empty array created by its field
	/// initializer, whatever the source held before it was converted to this struct.
	/// </summary>
	public static implicit operator c__cust_notify_list(c__cust_notify_list_ansi other)
	{
		c__cust_notify_list ret = new c__cust_notify_list();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		ret.request_completion = (PBString)other.request_completion;
		return ret;
	}
}

/// <summary>
/// Unicode counterpart of c__cust_notify_list_ansi, with the same three scalar fields and the same
/// omission of the detail array.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__cust_notify_list_unicode
{
	public int ws_status;
	public string ws_message;
	public string request_completion;

	public static implicit operator c__cust_notify_list_unicode(c__cust_notify_list other)
	{
		c__cust_notify_list_unicode ret = new c__cust_notify_list_unicode();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		ret.request_completion = (string)other.request_completion;
		return ret;
	}

	/// <summary>
	/// As with the ANSI operator, the result comes back with a fresh empty detail array.
	/// </summary>
	public static implicit operator c__cust_notify_list(c__cust_notify_list_unicode other)
	{
		c__cust_notify_list ret = new c__cust_notify_list();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		ret.request_completion = (PBString)other.request_completion;
		return ret;
	}
}

/// <summary>
/// Two-member structure of a status and a message. Its flattened form has ws_status at position 1
/// and ws_message at position 2.
/// </summary>
[PBGroup("db_connection_result", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__db_connection_result : PBStructure
{
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;

	#region Constructor

	public c__db_connection_result() 
	{
	}

	#endregion

	#region Membervariable Allocation

	#endregion

	#region ICloneable Members

	/// <summary>
	/// Both members are scalars, so after base.Clone() the copy only has its two fields reassigned
	/// from this instance.
	/// </summary>
	public override object Clone()
	{
		c__db_connection_result ret = (c__db_connection_result)base.Clone();
		ret.ws_status = this.ws_status;
		ret.ws_message = this.ws_message;
		return ret;
	}

	#endregion
	/// <summary>
	/// Same two-shape handling as the other structures. A two-element flattened array maps index 1
	/// to ws_status and index 2 to ws_message.
	/// </summary>
	public static explicit operator c__db_connection_result(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__db_connection_result result = new c__db_connection_result();
			result.ws_status = (PBLong)(PBAny)a[1];
			result.ws_message = (PBString)(PBAny)a[2];
			return result;
		}
		else
		{
			return (c__db_connection_result)v.Value;
		}
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		result.Add(new PBAny(this.ws_status));
		result.Add(new PBAny(this.ws_message));
		return result;
	}

	#region Interface Wrapping Support

	#endregion
}

/// <summary>
/// ANSI marshalling form. Both members of the structure appear here, so a round trip through this
/// struct keeps all of its data.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__db_connection_result_ansi
{
	public int ws_status;
	public string ws_message;

	public static implicit operator c__db_connection_result_ansi(c__db_connection_result other)
	{
		c__db_connection_result_ansi ret = new c__db_connection_result_ansi();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		return ret;
	}

	public static implicit operator c__db_connection_result(c__db_connection_result_ansi other)
	{
		c__db_connection_result ret = new c__db_connection_result();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}

/// <summary>
/// Unicode marshalling form of the connection result; its conversions match the ANSI struct field
/// for field.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__db_connection_result_unicode
{
	public int ws_status;
	public string ws_message;

	public static implicit operator c__db_connection_result_unicode(c__db_connection_result other)
	{
		c__db_connection_result_unicode ret = new c__db_connection_result_unicode();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		return ret;
	}

	public static implicit operator c__db_connection_result(c__db_connection_result_unicode other)
	{
		c__db_connection_result ret = new c__db_connection_result();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}

/// <summary>
/// One department record with three string members. Instances of this class are the elements of
/// c__department_list's department_det array.
/// </summary>
[PBGroup("department_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__department_details : PBStructure
{
	public PBString division_code = PBString.DefaultValue;
	public PBString department_code = PBString.DefaultValue;
	public PBString department_name = PBString.DefaultValue;

	#region Constructor

	public c__department_details() 
	{
	}

	#endregion

	#region Membervariable Allocation

	#endregion

	#region ICloneable Members

	/// <summary>
	/// Each of the three string members is reassigned from this instance after base.Clone().
	/// </summary>
	public override object Clone()
	{
		c__department_details ret = (c__department_details)base.Clone();
		ret.division_code = this.division_code;
		ret.department_code = this.department_code;
		ret.department_name = this.department_name;
		return ret;
	}

	#endregion
	/// <summary>
	/// For a flattened array, index 1 is division_code, 2 is department_code and 3 is
	/// department_name. The order matches ToUnboundedAnyArray below.
	/// </summary>
	public static explicit operator c__department_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__department_details result = new c__department_details();
			result.division_code = (PBString)(PBAny)a[1];
			result.department_code = (PBString)(PBAny)a[2];
			result.department_name = (PBString)(PBAny)a[3];
			return result;
		}
		else
		{
			return (c__department_details)v.Value;
		}
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		result.Add(new PBAny(this.division_code));
		result.Add(new PBAny(this.department_code));
		result.Add(new PBAny(this.department_name));
		return result;
	}

	#region Interface Wrapping Support

	#endregion
}

/// <summary>
/// Every member of c__department_details is a string, so all three marshal as ANSI strings under
/// this layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__department_details_ansi
{
	public string division_code;
	public string department_code;
	public string department_name;

	public static implicit operator c__department_details_ansi(c__department_details other)
	{
		c__department_details_ansi ret = new c__department_details_ansi();
		ret.division_code = (string)other.division_code;
		ret.department_code = (string)other.department_code;
		ret.department_name = (string)other.department_name;
		return ret;
	}

	public static implicit operator c__department_details(c__department_details_ansi other)
	{
		c__department_details ret = new c__department_details();
		ret.division_code = (PBString)other.division_code;
		ret.department_code = (PBString)other.department_code;
		ret.department_name = (PBString)other.department_name;
		return ret;
	}
}

/// <summary>
/// Wide-string counterpart of c__department_details_ansi, with the same fields in the same order.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__department_details_unicode
{
	public string division_code;
	public string department_code;
	public string department_name;

	public static implicit operator c__department_details_unicode(c__department_details other)
	{
		c__department_details_unicode ret = new c__department_details_unicode();
		ret.division_code = (string)other.division_code;
		ret.department_code = (string)other.department_code;
		ret.department_name = (string)other.department_name;
		return ret;
	}

	public static implicit operator c__department_details(c__department_details_unicode other)
	{
		c__department_details ret = new c__department_details();
		ret.division_code = (PBString)other.division_code;
		ret.department_code = (PBString)other.department_code;
		ret.department_name = (PBString)other.department_name;
		return ret;
	}
}

/// <summary>
/// List of departments plus a status and message. Unlike c__cust_notify_list, the array comes first
/// here, which shifts the positions used when flattening and rebuilding.
/// </summary>
[PBGroup("department_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__department_list : PBStructure
{
	/// <summary>
	/// The element type named here must stay the same as the one passed to the PBUnboundedArray
	/// constructor.
	/// </summary>
	[PBArray(typeof(c__department_details))]
	public PBUnboundedArray department_det = new PBUnboundedArray(typeof(c__department_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;

	#region Constructor

	public c__department_list() 
	{
	}

	#endregion

	#region Membervariable Allocation

	#endregion

	#region ICloneable Members

	/// <summary>
	/// department_det is replaced with its own Clone result, so the copy does not hold the same
	/// array reference as this instance.
	/// </summary>
	public override object Clone()
	{
		c__department_list ret = (c__department_list)base.Clone();
		ret.department_det = (PBUnboundedArray)(this.department_det).Clone();
		ret.ws_status = this.ws_status;
		ret.ws_message = this.ws_message;
		return ret;
	}

	#endregion
	/// <summary>
	/// In the flattened form, index 1 is the department array, 2 is ws_status and 3 is ws_message.
	/// Reading ws_status from index 1 would hit the array element.
	/// </summary>
	public static explicit operator c__department_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__department_list result = new c__department_list();
			result.department_det = (PBUnboundedArray)(PBArray)((PBAny)a[1]);
			result.ws_status = (PBLong)(PBAny)a[2];
			result.ws_message = (PBString)(PBAny)a[3];
			return result;
		}
		else
		{
			return (c__department_list)v.Value;
		}
	}

	/// <summary>
	/// Writes the array first, then status and message, giving the three-entry layout that the
	/// explicit operator expects.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		result.Add(new PBAny(this.department_det));
		result.Add(new PBAny(this.ws_status));
		result.Add(new PBAny(this.ws_message));
		return result;
	}

	#region Interface Wrapping Support

	#endregion
}

/// <summary>
/// Holds only ws_status and ws_message. The department array has no field here, so it is not
/// marshalled through this struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__department_list_ansi
{
	public int ws_status;
	public string ws_message;

	public static implicit operator c__department_list_ansi(c__department_list other)
	{
		c__department_list_ansi ret = new c__department_list_ansi();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		return ret;
	}

	/// <summary>
	/// The department_det of the result is the fresh empty array from the field initializer.
	/// </summary>
	public static implicit operator c__department_list(c__department_list_ansi other)
	{
		c__department_list ret = new c__department_list();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}

/// <summary>
/// Unicode form with the same two scalar fields as the ANSI struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__department_list_unicode
{
	public int ws_status;
	public string ws_message;

	public static implicit operator c__department_list_unicode(c__department_list other)
	{
		c__department_list_unicode ret = new c__department_list_unicode();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		return ret;
	}

	/// <summary>
	/// As in the ANSI version, no department records come back. Only the status and message are
	/// restored, and department_det is the fresh empty array from the field initializer.
	/// </summary>
	public static implicit operator c__department_list(c__department_list_unicode other)
	{
		c__department_list ret = new c__department_list();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}
