/*
 * Defines a structure type whose record holds parallel-looking unbounded arrays of ids, codes,
 * comments, officers, position numbers, prompt times and attachment details, plus one completion
 * date and one bypass string. The record converts between object form and a positional any-array
 * form: ToUnboundedAnyArray writes the ten fields in declaration order, and the explicit PBAny
 * operator reads them back from indexes 1 to 10 in that same order. Clone gives a copy whose array
 * fields come from each array's own Clone call. Two sequentially laid out value structs, ansi and
 * unicode, carry only the date and the bypass string for marshalling, so the arrays never travel
 * through them.
 */
using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

/// <summary>
/// The PBGroup attribute registers this class with the runtime as the structure named in its first
/// argument, declared as a structure type and tied to the library file in the third argument.
/// </summary>
[PBGroup("bulk_action_complete_offline", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl")]
public class c__bulk_action_complete_offline : PBStructure
{

	/// <summary>
	/// Each PBArray attribute names the element type of the unbounded array field under it; keep it
	/// in step with the field's array class when changing either.
	/// </summary>
	[PBArray(typeof(Sybase.PowerBuilder.PBLong))]
	public Sybase.PowerBuilder.PBUnboundedLongArray action_id = new Sybase.PowerBuilder.PBUnboundedLongArray();

	[PBArray(typeof(Sybase.PowerBuilder.PBLong))]
	public Sybase.PowerBuilder.PBUnboundedLongArray request_id = new Sybase.PowerBuilder.PBUnboundedLongArray();

	[PBArray(typeof(Sybase.PowerBuilder.PBString))]
	public Sybase.PowerBuilder.PBUnboundedStringArray completed_code = new Sybase.PowerBuilder.PBUnboundedStringArray();

	[PBArray(typeof(Sybase.PowerBuilder.PBString))]
	public Sybase.PowerBuilder.PBUnboundedStringArray comments = new Sybase.PowerBuilder.PBUnboundedStringArray();

	/// <summary>
	/// completed_date and bypass are the only non-array fields, and the only ones copied by the
	/// ansi and unicode structs below.
	/// </summary>
	public Sybase.PowerBuilder.PBDateTime completed_date = PBDateTime.DefaultValue;

	[PBArray(typeof(Sybase.PowerBuilder.PBString))]
	public Sybase.PowerBuilder.PBUnboundedStringArray adhoc_officer = new Sybase.PowerBuilder.PBUnboundedStringArray();

	[PBArray(typeof(Sybase.PowerBuilder.PBLong))]
	public Sybase.PowerBuilder.PBUnboundedLongArray position_no = new Sybase.PowerBuilder.PBUnboundedLongArray();

	[PBArray(typeof(Sybase.PowerBuilder.PBDateTime))]
	public Sybase.PowerBuilder.PBUnboundedDateTimeArray prompt_for_time = new Sybase.PowerBuilder.PBUnboundedDateTimeArray();

	public Sybase.PowerBuilder.PBString bypass = Sybase.PowerBuilder.PBString.DefaultValue;

	/// <summary>
	/// attach_det is a generic unbounded array, so its element type is given twice, once in the
	/// attribute and once in the constructor argument.
	/// </summary>
	[PBArray(typeof(c__attach_details))]
	public Sybase.PowerBuilder.PBUnboundedArray attach_det = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__attach_details));

	/// <summary>
	/// Builds the copy from base.Clone and then replaces every array field with the result of that
	/// array's own Clone. Without those lines the copy would hold the same array objects as the
	/// source.
	/// </summary>
	public override object Clone()
	{
		c__bulk_action_complete_offline retval = (c__bulk_action_complete_offline)base.Clone();
		retval.action_id = (Sybase.PowerBuilder.PBUnboundedLongArray)this.action_id.Clone();
		retval.request_id = (Sybase.PowerBuilder.PBUnboundedLongArray)this.request_id.Clone();
		retval.completed_code = (Sybase.PowerBuilder.PBUnboundedStringArray)this.completed_code.Clone();
		retval.comments = (Sybase.PowerBuilder.PBUnboundedStringArray)this.comments.Clone();
		// Date and string fields are assigned directly rather than through a Clone call.
		retval.completed_date = this.completed_date;
		retval.adhoc_officer = (Sybase.PowerBuilder.PBUnboundedStringArray)this.adhoc_officer.Clone();
		retval.position_no = (Sybase.PowerBuilder.PBUnboundedLongArray)this.position_no.Clone();
		retval.prompt_for_time = (Sybase.PowerBuilder.PBUnboundedDateTimeArray)this.prompt_for_time.Clone();
		retval.bypass = this.bypass;
		retval.attach_det = (Sybase.PowerBuilder.PBUnboundedArray)this.attach_det.Clone();
		return retval;
	}

	/// <summary>
	/// Turns a PBAny into this structure, either by unpacking the positional array that
	/// ToUnboundedAnyArray produces or by casting a value that already holds the structure.
	/// </summary>
	public static explicit operator c__bulk_action_complete_offline(PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			Sybase.PowerBuilder.PBUnboundedArray arr = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
			c__bulk_action_complete_offline retval = new c__bulk_action_complete_offline();
			// Indexes start at 1 and follow the Add order in ToUnboundedAnyArray, so bypass, the
			// ninth Add, is read from arr[9]. Adding or reordering a field means changing both
			// methods at the same position.
			retval.action_id = (Sybase.PowerBuilder.PBUnboundedLongArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)arr[1];
			retval.request_id = (Sybase.PowerBuilder.PBUnboundedLongArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)arr[2];
			retval.completed_code = (Sybase.PowerBuilder.PBUnboundedStringArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)arr[3];
			retval.comments = (Sybase.PowerBuilder.PBUnboundedStringArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)arr[4];
			retval.completed_date = (Sybase.PowerBuilder.PBDateTime)(Sybase.PowerBuilder.PBAny)arr[5];
			retval.adhoc_officer = (Sybase.PowerBuilder.PBUnboundedStringArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)arr[6];
			retval.position_no = (Sybase.PowerBuilder.PBUnboundedLongArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)arr[7];
			retval.prompt_for_time = (Sybase.PowerBuilder.PBUnboundedDateTimeArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)arr[8];
			retval.bypass = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)arr[9];
			retval.attach_det = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)arr[10];
			return retval;
		}else{
   			// A Value of another class makes this C# cast throw InvalidCastException, and a null
   			// Value gives null.
   			return (c__bulk_action_complete_offline)v.Value;
		}
	}

	/// <summary>
	/// Wraps each field in a PBAny and appends it, producing a ten-element array in the order the
	/// explicit operator reads back.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray temp = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		temp.Add(new PBAny(this.action_id));
		temp.Add(new PBAny(this.request_id));
		temp.Add(new PBAny(this.completed_code));
		temp.Add(new PBAny(this.comments));
		temp.Add(new PBAny(this.completed_date));
		temp.Add(new PBAny(this.adhoc_officer));
		temp.Add(new PBAny(this.position_no));
		temp.Add(new PBAny(this.prompt_for_time));
		temp.Add(new PBAny(this.bypass));
		temp.Add(new PBAny(this.attach_det));
		return temp;
	}

}
/// <summary>
/// Pack=1 with sequential layout puts completed_date then bypass in declaration order with no
/// padding when marshalled. With no CharSet given, C# marshals the string as ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__bulk_action_complete_offline_ansi
{
	public System.DateTime completed_date;
	public string bypass;

	/// <summary>
	/// Copies only the date and the bypass string, converting the runtime types to System.DateTime
	/// and string.
	/// </summary>
	public static implicit operator c__bulk_action_complete_offline_ansi(c__bulk_action_complete_offline other)
	{
		c__bulk_action_complete_offline_ansi  rvalue = new c__bulk_action_complete_offline_ansi();
		rvalue.completed_date = (System.DateTime)other.completed_date;
		rvalue.bypass = (string)other.bypass;
		return rvalue;
	}

	/// <summary>
	/// Builds a new structure from the two fields. Its array fields keep the freshly constructed
	/// arrays from their initialisers.
	/// </summary>
	public static implicit operator c__bulk_action_complete_offline(c__bulk_action_complete_offline_ansi other)
	{
		c__bulk_action_complete_offline rvalue = new c__bulk_action_complete_offline();
		rvalue.completed_date = other.completed_date;
		rvalue.bypass = other.bypass;
		return rvalue;
	}
}
/// <summary>
/// Same layout as the ansi struct, except that CharSet.Unicode marshals bypass as a UTF-16 string.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1,CharSet=CharSet.Unicode)]
public struct c__bulk_action_complete_offline_unicode
{
	public System.DateTime completed_date;
	public string bypass;

	/// <summary>
	/// Same two-field copy as the ansi conversion, and it leaves the arrays out in the same way.
	/// </summary>
	public static implicit operator c__bulk_action_complete_offline_unicode(c__bulk_action_complete_offline other)
	{
		c__bulk_action_complete_offline_unicode  rvalue = new c__bulk_action_complete_offline_unicode();
		rvalue.completed_date = (System.DateTime)other.completed_date;
		rvalue.bypass = (string)other.bypass;
		return rvalue;
	}

	/// <summary>
	/// The structure it returns keeps its freshly constructed arrays, so a round trip through this
	/// struct keeps only completed_date and bypass.
	/// </summary>
	public static implicit operator c__bulk_action_complete_offline(c__bulk_action_complete_offline_unicode other)
	{
		c__bulk_action_complete_offline rvalue = new c__bulk_action_complete_offline();
		rvalue.completed_date = other.completed_date;
		rvalue.bypass = other.bypass;
		return rvalue;
	}
}
