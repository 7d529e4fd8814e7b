/*
 * Holds one row of service-standard report figures in 21 fields and converts it between three
 * forms: the PB-typed class itself, a positional array of PBAny values, and two sequential,
 * one-byte-packed structs for native marshalling. ToUnboundedAnyArray writes the fields in
 * declaration order and the explicit PBAny operator reads them back by the same positions, so the
 * two must list the fields in the same order. The ANSI and Unicode structs mirror the class field
 * for field and differ only in how their strings are marshalled. Each struct offers implicit
 * conversions both ways that cast every field one at a time.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Registers the class under the group name rpt_service_standard_details as a structure, so the
/// runtime handles it as a PBStructure value rather than a plain object.
/// </summary>
[PBGroup("rpt_service_standard_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__rpt_service_standard_details: PBStructure
{
/// <summary>
/// Starts from base.Clone() so that the copy has the right runtime type, then assigns all 21 fields
/// from this instance. A field added to the class but left out of this list keeps its default value
/// in the copy.
/// </summary>
public override object Clone()
{
	// The cast works only because base.Clone() creates an object of the calling instance's runtime
	// type; any failure in the base class surfaces here as an InvalidCastException.
	c__rpt_service_standard_details other = (c__rpt_service_standard_details)base.Clone();
	other.service_name = this.service_name;
	other.request_name = this.request_name;
	other.service_standard = this.service_standard;
	other.total_cnt = this.total_cnt;
	other.intime_closed = this.intime_closed;
	other.outtime_closed = this.outtime_closed;
	other.closed_overdue_less5 = this.closed_overdue_less5;
	other.closed_overdue_less30 = this.closed_overdue_less30;
	other.closed_overdue_greater30 = this.closed_overdue_greater30;
	other.percent_inside_closed = this.percent_inside_closed;
	other.percent_outside_closed = this.percent_outside_closed;
	other.days_to_complete = this.days_to_complete;
	other.avg_days_to_complete = this.avg_days_to_complete;
	other.intime_open = this.intime_open;
	other.outtime_open = this.outtime_open;
	other.open_overdue_less5 = this.open_overdue_less5;
	other.open_overdue_less30 = this.open_overdue_less30;
	other.open_overdue_greater30 = this.open_overdue_greater30;
	other.percent_inside_open = this.percent_inside_open;
	other.percent_outside_open = this.percent_outside_open;
	other.escalated = this.escalated;
	return other;
}

/// <summary>
/// Fields start from the PB default values, so a freshly built instance or a struct converted from
/// default input holds those values, not null.
/// </summary>
public PBString service_name = PBString.DefaultValue;
public PBString request_name = PBString.DefaultValue;
public PBLong service_standard = PBLong.DefaultValue;
public PBLong total_cnt = PBLong.DefaultValue;
public PBLong intime_closed = PBLong.DefaultValue;
public PBLong outtime_closed = PBLong.DefaultValue;
public PBLong closed_overdue_less5 = PBLong.DefaultValue;
public PBLong closed_overdue_less30 = PBLong.DefaultValue;
public PBLong closed_overdue_greater30 = PBLong.DefaultValue;
/// <summary>
/// Each decimal field gets its own new PBDecimal(0, 0) instance, while the string and long fields
/// use the DefaultValue members.
/// </summary>
public PBDecimal percent_inside_closed = new PBDecimal(0, 0);
public PBDecimal percent_outside_closed = new PBDecimal(0, 0);
public PBLong days_to_complete = PBLong.DefaultValue;
public PBLong avg_days_to_complete = PBLong.DefaultValue;
public PBLong intime_open = PBLong.DefaultValue;
public PBLong outtime_open = PBLong.DefaultValue;
public PBLong open_overdue_less5 = PBLong.DefaultValue;
public PBLong open_overdue_less30 = PBLong.DefaultValue;
public PBLong open_overdue_greater30 = PBLong.DefaultValue;
public PBDecimal percent_inside_open = new PBDecimal(0, 0);
public PBDecimal percent_outside_open = new PBDecimal(0, 0);
public PBLong escalated = PBLong.DefaultValue;

/// <summary>
/// Accepts a PBAny in two shapes. If it wraps a PBUnboundedArray, each field is rebuilt from its
/// slot; otherwise the wrapped value is cast straight to this class, so it must already be this
/// structure or the cast fails.
/// </summary>
public static explicit operator c__rpt_service_standard_details(PBAny v)
{
	if(v.Value is PBUnboundedArray)
	{
		// Indexing starts at 1 and runs to 21, one slot per field. Slot k matches the k-th Add
		// call in ToUnboundedAnyArray. For example, escalated is the 21st item added there and is
		// read back from dwBuffer[21] here.
		PBUnboundedArray dwBuffer = (PBUnboundedArray)(PBArray)v;
		c__rpt_service_standard_details InnerStruct = new c__rpt_service_standard_details();
		// Each slot is cast through PBAny to the field's PB type, so a slot holding the wrong kind
		// of value, such as text in a long field, fails at the point of that cast and not later.
		InnerStruct.service_name = (PBString)(PBAny)dwBuffer[1];
		InnerStruct.request_name = (PBString)(PBAny)dwBuffer[2];
		InnerStruct.service_standard = (PBLong)(PBAny)dwBuffer[3];
		InnerStruct.total_cnt = (PBLong)(PBAny)dwBuffer[4];
		InnerStruct.intime_closed = (PBLong)(PBAny)dwBuffer[5];
		InnerStruct.outtime_closed = (PBLong)(PBAny)dwBuffer[6];
		InnerStruct.closed_overdue_less5 = (PBLong)(PBAny)dwBuffer[7];
		InnerStruct.closed_overdue_less30 = (PBLong)(PBAny)dwBuffer[8];
		InnerStruct.closed_overdue_greater30 = (PBLong)(PBAny)dwBuffer[9];
		InnerStruct.percent_inside_closed = (PBDecimal)(PBAny)dwBuffer[10];
		InnerStruct.percent_outside_closed = (PBDecimal)(PBAny)dwBuffer[11];
		InnerStruct.days_to_complete = (PBLong)(PBAny)dwBuffer[12];
		InnerStruct.avg_days_to_complete = (PBLong)(PBAny)dwBuffer[13];
		InnerStruct.intime_open = (PBLong)(PBAny)dwBuffer[14];
		InnerStruct.outtime_open = (PBLong)(PBAny)dwBuffer[15];
		InnerStruct.open_overdue_less5 = (PBLong)(PBAny)dwBuffer[16];
		InnerStruct.open_overdue_less30 = (PBLong)(PBAny)dwBuffer[17];
		InnerStruct.open_overdue_greater30 = (PBLong)(PBAny)dwBuffer[18];
		InnerStruct.percent_inside_open = (PBDecimal)(PBAny)dwBuffer[19];
		InnerStruct.percent_outside_open = (PBDecimal)(PBAny)dwBuffer[20];
		// The array branch starts from a new instance, so any value left unread keeps its field
		// default.
		InnerStruct.escalated = (PBLong)(PBAny)dwBuffer[21];
		return InnerStruct;
	}
	else
		return (c__rpt_service_standard_details)v.Value;
}


/// <summary>
/// Flattens the structure into a new array of PBAny values in field declaration order. This is the
/// layout the explicit PBAny operator reads back, and a field inserted here must also be inserted
/// at the same slot there.
/// </summary>
public override PBUnboundedAnyArray ToUnboundedAnyArray()
{
	PBUnboundedAnyArray dwBuffer = new PBUnboundedAnyArray();
	// Wrapping each field in its own PBAny keeps its PB type, so the reading side can cast each
	// slot back to PBString, PBLong or PBDecimal.
	dwBuffer.Add(new PBAny(this.service_name));
	dwBuffer.Add(new PBAny(this.request_name));
	dwBuffer.Add(new PBAny(this.service_standard));
	dwBuffer.Add(new PBAny(this.total_cnt));
	dwBuffer.Add(new PBAny(this.intime_closed));
	dwBuffer.Add(new PBAny(this.outtime_closed));
	dwBuffer.Add(new PBAny(this.closed_overdue_less5));
	dwBuffer.Add(new PBAny(this.closed_overdue_less30));
	dwBuffer.Add(new PBAny(this.closed_overdue_greater30));
	dwBuffer.Add(new PBAny(this.percent_inside_closed));
	dwBuffer.Add(new PBAny(this.percent_outside_closed));
	dwBuffer.Add(new PBAny(this.days_to_complete));
	dwBuffer.Add(new PBAny(this.avg_days_to_complete));
	dwBuffer.Add(new PBAny(this.intime_open));
	dwBuffer.Add(new PBAny(this.outtime_open));
	dwBuffer.Add(new PBAny(this.open_overdue_less5));
	dwBuffer.Add(new PBAny(this.open_overdue_less30));
	dwBuffer.Add(new PBAny(this.open_overdue_greater30));
	dwBuffer.Add(new PBAny(this.percent_inside_open));
	dwBuffer.Add(new PBAny(this.percent_outside_open));
	dwBuffer.Add(new PBAny(this.escalated));
	return dwBuffer;
}

}

/// <summary>
/// Sequential layout with Pack = 1 sets the native layout by field order with no padding between
/// fields. In a 64-bit process, percent_inside_closed therefore starts at byte 44: two 8-byte
/// string pointers plus seven 4-byte ints. Reordering or retyping a field changes every later
/// offset.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__rpt_service_standard_details_ansi
{
	/// <summary>
	/// With no CharSet given, the String fields marshal under the StructLayout default,
	/// CharSet.Ansi, as pointers to single-byte character strings.
	/// </summary>
	public String service_name;
	public String request_name;
	public Int32 service_standard;
	public Int32 total_cnt;
	public Int32 intime_closed;
	public Int32 outtime_closed;
	public Int32 closed_overdue_less5;
	public Int32 closed_overdue_less30;
	public Int32 closed_overdue_greater30;
	/// <summary>
	/// The Decimal fields take the 16-byte native decimal layout, which is why the packing setting
	/// matters right after the run of Int32 fields.
	/// </summary>
	public Decimal percent_inside_closed;
	public Decimal percent_outside_closed;
	public Int32 days_to_complete;
	public Int32 avg_days_to_complete;
	public Int32 intime_open;
	public Int32 outtime_open;
	public Int32 open_overdue_less5;
	public Int32 open_overdue_less30;
	public Int32 open_overdue_greater30;
	public Decimal percent_inside_open;
	public Decimal percent_outside_open;
	public Int32 escalated;

	/// <summary>
	/// Builds the native-layout copy from the PB structure by an explicit cast of each field. A
	/// null argument throws when its first field is read, because the source is a class.
	/// </summary>
	public static implicit operator c__rpt_service_standard_details_ansi(c__rpt_service_standard_details other)
	{
		c__rpt_service_standard_details_ansi temp = new c__rpt_service_standard_details_ansi();
		temp.service_name = (String)other.service_name;
		temp.request_name = (String)other.request_name;
		// PBLong values go to Int32 through that type's explicit conversion, so any range limits
		// come from that conversion.
		temp.service_standard = (Int32)other.service_standard;
		temp.total_cnt = (Int32)other.total_cnt;
		temp.intime_closed = (Int32)other.intime_closed;
		temp.outtime_closed = (Int32)other.outtime_closed;
		temp.closed_overdue_less5 = (Int32)other.closed_overdue_less5;
		temp.closed_overdue_less30 = (Int32)other.closed_overdue_less30;
		temp.closed_overdue_greater30 = (Int32)other.closed_overdue_greater30;
		// Each PBDecimal becomes a System.Decimal here and goes back to PBDecimal in the reverse
		// operator, so a value makes the round trip only as far as both conversions keep it.
		temp.percent_inside_closed = (Decimal)other.percent_inside_closed;
		temp.percent_outside_closed = (Decimal)other.percent_outside_closed;
		temp.days_to_complete = (Int32)other.days_to_complete;
		temp.avg_days_to_complete = (Int32)other.avg_days_to_complete;
		temp.intime_open = (Int32)other.intime_open;
		temp.outtime_open = (Int32)other.outtime_open;
		temp.open_overdue_less5 = (Int32)other.open_overdue_less5;
		temp.open_overdue_less30 = (Int32)other.open_overdue_less30;
		temp.open_overdue_greater30 = (Int32)other.open_overdue_greater30;
		temp.percent_inside_open = (Decimal)other.percent_inside_open;
		temp.percent_outside_open = (Decimal)other.percent_outside_open;
		temp.escalated = (Int32)other.escalated;
		return temp;
	}

	/// <summary>
	/// Converts the other way by building a new PB structure and assigning each field from the
	/// struct. The struct cannot be null, but a null String field becomes whatever the PBString
	/// conversion makes of null.
	/// </summary>
	public static implicit operator c__rpt_service_standard_details(c__rpt_service_standard_details_ansi other)
	{
		c__rpt_service_standard_details temp = new c__rpt_service_standard_details();
		temp.service_name = (PBString)other.service_name;
		temp.request_name = (PBString)other.request_name;
		temp.service_standard = (PBLong)other.service_standard;
		temp.total_cnt = (PBLong)other.total_cnt;
		temp.intime_closed = (PBLong)other.intime_closed;
		temp.outtime_closed = (PBLong)other.outtime_closed;
		temp.closed_overdue_less5 = (PBLong)other.closed_overdue_less5;
		temp.closed_overdue_less30 = (PBLong)other.closed_overdue_less30;
		temp.closed_overdue_greater30 = (PBLong)other.closed_overdue_greater30;
		temp.percent_inside_closed = (PBDecimal)other.percent_inside_closed;
		temp.percent_outside_closed = (PBDecimal)other.percent_outside_closed;
		temp.days_to_complete = (PBLong)other.days_to_complete;
		temp.avg_days_to_complete = (PBLong)other.avg_days_to_complete;
		temp.intime_open = (PBLong)other.intime_open;
		temp.outtime_open = (PBLong)other.outtime_open;
		temp.open_overdue_less5 = (PBLong)other.open_overdue_less5;
		temp.open_overdue_less30 = (PBLong)other.open_overdue_less30;
		temp.open_overdue_greater30 = (PBLong)other.open_overdue_greater30;
		temp.percent_inside_open = (PBDecimal)other.percent_inside_open;
		temp.percent_outside_open = (PBDecimal)other.percent_outside_open;
		temp.escalated = (PBLong)other.escalated;
		return temp;
	}

}

/// <summary>
/// Same fields, order and packing as the ANSI struct; only CharSet.Unicode differs, so its String
/// fields marshal as UTF-16 character pointers. Any change to one struct's field list has to be
/// repeated in the other and in the class.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__rpt_service_standard_details_unicode
{
	public String service_name;
	public String request_name;
	public Int32 service_standard;
	public Int32 total_cnt;
	public Int32 intime_closed;
	public Int32 outtime_closed;
	public Int32 closed_overdue_less5;
	public Int32 closed_overdue_less30;
	public Int32 closed_overdue_greater30;
	public Decimal percent_inside_closed;
	public Decimal percent_outside_closed;
	public Int32 days_to_complete;
	public Int32 avg_days_to_complete;
	public Int32 intime_open;
	public Int32 outtime_open;
	public Int32 open_overdue_less5;
	public Int32 open_overdue_less30;
	public Int32 open_overdue_greater30;
	public Decimal percent_inside_open;
	public Decimal percent_outside_open;
	public Int32 escalated;

	/// <summary>
	/// Mirrors the ANSI conversion field for field, so both native forms get identical values apart
	/// from string encoding.
	/// </summary>
	public static implicit operator c__rpt_service_standard_details_unicode(c__rpt_service_standard_details other)
	{
		c__rpt_service_standard_details_unicode temp = new c__rpt_service_standard_details_unicode();
		temp.service_name = (String)other.service_name;
		temp.request_name = (String)other.request_name;
		temp.service_standard = (Int32)other.service_standard;
		temp.total_cnt = (Int32)other.total_cnt;
		temp.intime_closed = (Int32)other.intime_closed;
		temp.outtime_closed = (Int32)other.outtime_closed;
		temp.closed_overdue_less5 = (Int32)other.closed_overdue_less5;
		temp.closed_overdue_less30 = (Int32)other.closed_overdue_less30;
		temp.closed_overdue_greater30 = (Int32)other.closed_overdue_greater30;
		temp.percent_inside_closed = (Decimal)other.percent_inside_closed;
		temp.percent_outside_closed = (Decimal)other.percent_outside_closed;
		temp.days_to_complete = (Int32)other.days_to_complete;
		temp.avg_days_to_complete = (Int32)other.avg_days_to_complete;
		temp.intime_open = (Int32)other.intime_open;
		temp.outtime_open = (Int32)other.outtime_open;
		temp.open_overdue_less5 = (Int32)other.open_overdue_less5;
		temp.open_overdue_less30 = (Int32)other.open_overdue_less30;
		temp.open_overdue_greater30 = (Int32)other.open_overdue_greater30;
		temp.percent_inside_open = (Decimal)other.percent_inside_open;
		temp.percent_outside_open = (Decimal)other.percent_outside_open;
		temp.escalated = (Int32)other.escalated;
		return temp;
	}

	/// <summary>
	/// Mirrors the ANSI reverse conversion; the PB structure it builds does not depend on which
	/// native struct it came from.
	/// </summary>
	public static implicit operator c__rpt_service_standard_details(c__rpt_service_standard_details_unicode other)
	{
		c__rpt_service_standard_details temp = new c__rpt_service_standard_details();
		temp.service_name = (PBString)other.service_name;
		temp.request_name = (PBString)other.request_name;
		temp.service_standard = (PBLong)other.service_standard;
		temp.total_cnt = (PBLong)other.total_cnt;
		temp.intime_closed = (PBLong)other.intime_closed;
		temp.outtime_closed = (PBLong)other.outtime_closed;
		temp.closed_overdue_less5 = (PBLong)other.closed_overdue_less5;
		temp.closed_overdue_less30 = (PBLong)other.closed_overdue_less30;
		temp.closed_overdue_greater30 = (PBLong)other.closed_overdue_greater30;
		temp.percent_inside_closed = (PBDecimal)other.percent_inside_closed;
		temp.percent_outside_closed = (PBDecimal)other.percent_outside_closed;
		temp.days_to_complete = (PBLong)other.days_to_complete;
		temp.avg_days_to_complete = (PBLong)other.avg_days_to_complete;
		temp.intime_open = (PBLong)other.intime_open;
		temp.outtime_open = (PBLong)other.outtime_open;
		temp.open_overdue_less5 = (PBLong)other.open_overdue_less5;
		temp.open_overdue_less30 = (PBLong)other.open_overdue_less30;
		temp.open_overdue_greater30 = (PBLong)other.open_overdue_greater30;
		temp.percent_inside_open = (PBDecimal)other.percent_inside_open;
		temp.percent_outside_open = (PBDecimal)other.percent_outside_open;
		temp.escalated = (PBLong)other.escalated;
		return temp;
	}
}
