/*
 * Carries one knowledge-note record of ten values, nine strings and one date-time, in three forms.
 * The PowerBuilder structure clones itself and converts to and from a positional any-array in
 * declaration order. Two plain structs with sequential, one-byte-packed layout mirror the same ten
 * fields with System.String and System.DateTime for marshaling: one with the default ANSI string
 * handling and one with Unicode. Implicit operators on each struct copy every field across in both
 * directions, so the struct field order and the structure's field set have to be kept in step by
 * hand.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroupAttribute("knowledge_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__knowledge_details : Sybase.PowerBuilder.PBStructure
{
	public PBString category_txt = PBString.DefaultValue;
	public PBString helpnotes = PBString.DefaultValue;
	public PBString know_created_by = PBString.DefaultValue;
	public PBDateTime know_created_date = PBDateTime.DefaultValue;
	public PBString know_actn_reqd = PBString.DefaultValue;
	public PBString know_actn_comp = PBString.DefaultValue;
	public PBString service_code = PBString.DefaultValue;
	public PBString request_code = PBString.DefaultValue;
	public PBString function_code = PBString.DefaultValue;
	public PBString note_type = PBString.DefaultValue;

	/// <summary>
	/// Reassigns each of the ten fields from this instance onto the object the base clone returns.
	/// </summary>
	public override Object Clone() // by value
	{
		c__knowledge_details t = (c__knowledge_details)base.Clone();
		t.category_txt = category_txt;
		t.helpnotes = helpnotes;
		t.know_created_by = know_created_by;
		t.know_created_date = know_created_date;
		t.know_actn_reqd = know_actn_reqd;
		t.know_actn_comp = know_actn_comp;
		t.service_code = service_code;
		t.request_code = request_code;
		t.function_code = function_code;
		t.note_type = note_type;
		return t;
	}

	/// <summary>
	/// Slots are read 1-based in the order ToUnboundedAnyArray writes them. Only slot 4 is a
	/// date-time (know_created_date); the other nine are read as strings.
	/// </summary>
	public static explicit operator c__knowledge_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBArray a = (PBArray)v;
			c__knowledge_details value = new c__knowledge_details();
			value.category_txt = (PBString)(PBAny)a[1];
			value.helpnotes = (PBString)(PBAny)a[2];
			value.know_created_by = (PBString)(PBAny)a[3];
			value.know_created_date = (PBDateTime)(PBAny)a[4];
			value.know_actn_reqd = (PBString)(PBAny)a[5];
			value.know_actn_comp = (PBString)(PBAny)a[6];
			value.service_code = (PBString)(PBAny)a[7];
			value.request_code = (PBString)(PBAny)a[8];
			value.function_code = (PBString)(PBAny)a[9];
			value.note_type = (PBString)(PBAny)a[10];
			return value;
		}
		// A PBAny that is not an array is expected to wrap this structure already and is cast
		// straight out.
		return (c__knowledge_details)v.Value;
	}

	/// <summary>
	/// Produces ten wrapped entries, category_txt first and note_type last, matching the slots the
	/// explicit conversion reads.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(this.category_txt));
		a.Add(new PBAny(this.helpnotes));
		a.Add(new PBAny(this.know_created_by));
		a.Add(new PBAny(this.know_created_date));
		a.Add(new PBAny(this.know_actn_reqd));
		a.Add(new PBAny(this.know_actn_comp));
		a.Add(new PBAny(this.service_code));
		a.Add(new PBAny(this.request_code));
		a.Add(new PBAny(this.function_code));
		a.Add(new PBAny(this.note_type));
		return a;
	}
}

/// <summary>
/// Sequential layout with Pack=1 keeps the fields in declared order with no padding between them
/// when marshaled. Because no CharSet is given, the strings marshal as ANSI, this attribute's
/// default. Reordering the fields changes that layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__knowledge_details_ansi
{
	public String category_txt;
	public String helpnotes;
	public String know_created_by;
	public System.DateTime know_created_date;
	public String know_actn_reqd;
	public String know_actn_comp;
	public String service_code;
	public String request_code;
	public String function_code;
	public String note_type;

	/// <summary>
	/// Builds a fresh struct by casting each PowerBuilder field to its System counterpart, in the
	/// struct's own field order.
	/// </summary>
	public static implicit operator c__knowledge_details_ansi(c__knowledge_details other)
	{
		c__knowledge_details_ansi o = new c__knowledge_details_ansi();
		o.category_txt = (System.String) other.category_txt;
		o.helpnotes = (System.String) other.helpnotes;
		o.know_created_by = (System.String) other.know_created_by;
		o.know_created_date = (System.DateTime) other.know_created_date;
		o.know_actn_reqd = (System.String) other.know_actn_reqd;
		o.know_actn_comp = (System.String) other.know_actn_comp;
		o.service_code = (System.String) other.service_code;
		o.request_code = (System.String) other.request_code;
		o.function_code = (System.String) other.function_code;
		o.note_type = (System.String) other.note_type;
		return o;
	}

	/// <summary>
	/// Goes the other way: creates a new structure and wraps each System value in its PowerBuilder
	/// type. know_created_date is the one DateTime-to-PBDateTime cast.
	/// </summary>
	public static implicit operator c__knowledge_details(c__knowledge_details_ansi other)
	{
		c__knowledge_details o = new c__knowledge_details();
		o.category_txt = (Sybase.PowerBuilder.PBString) other.category_txt;
		o.helpnotes = (Sybase.PowerBuilder.PBString) other.helpnotes;
		o.know_created_by = (Sybase.PowerBuilder.PBString) other.know_created_by;
		o.know_created_date = (Sybase.PowerBuilder.PBDateTime)other.know_created_date;
		o.know_actn_reqd = (Sybase.PowerBuilder.PBString) other.know_actn_reqd;
		o.know_actn_comp = (Sybase.PowerBuilder.PBString) other.know_actn_comp;
		o.service_code = (Sybase.PowerBuilder.PBString) other.service_code;
		o.request_code = (Sybase.PowerBuilder.PBString) other.request_code;
		o.function_code = (Sybase.PowerBuilder.PBString) other.function_code;
		o.note_type = (Sybase.PowerBuilder.PBString) other.note_type;
		return o;
	}
}

/// <summary>
/// Same fields and order as the ANSI struct. CharSet.Unicode makes the strings marshal as UTF-16
/// instead.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__knowledge_details_unicode
{
	public String category_txt;
	public String helpnotes;
	public String know_created_by;
	public System.DateTime know_created_date;
	public String know_actn_reqd;
	public String know_actn_comp;
	public String service_code;
	public String request_code;
	public String function_code;
	public String note_type;

	/// <summary>
	/// Field-by-field copy into the Unicode struct, in the same order as the ANSI operator, so both
	/// structs receive identical values.
	/// </summary>
	public static implicit operator c__knowledge_details_unicode(c__knowledge_details other)
	{
		c__knowledge_details_unicode o = new c__knowledge_details_unicode();
		o.category_txt = (System.String) other.category_txt;
		o.helpnotes = (System.String) other.helpnotes;
		o.know_created_by = (System.String) other.know_created_by;
		o.know_created_date = (System.DateTime) other.know_created_date;
		o.know_actn_reqd = (System.String) other.know_actn_reqd;
		o.know_actn_comp = (System.String) other.know_actn_comp;
		o.service_code = (System.String) other.service_code;
		o.request_code = (System.String) other.request_code;
		o.function_code = (System.String) other.function_code;
		o.note_type = (System.String) other.note_type;
		return o;
	}

	/// <summary>
	/// Rebuilds a new structure from the Unicode struct, casting each string to PBString and the
	/// date to PBDateTime.
	/// </summary>
	public static implicit operator c__knowledge_details(c__knowledge_details_unicode other)
	{
		c__knowledge_details o = new c__knowledge_details();
		o.category_txt = (Sybase.PowerBuilder.PBString) other.category_txt;
		o.helpnotes = (Sybase.PowerBuilder.PBString) other.helpnotes;
		o.know_created_by = (Sybase.PowerBuilder.PBString) other.know_created_by;
		o.know_created_date = (Sybase.PowerBuilder.PBDateTime)other.know_created_date;
		o.know_actn_reqd = (Sybase.PowerBuilder.PBString) other.know_actn_reqd;
		o.know_actn_comp = (Sybase.PowerBuilder.PBString) other.know_actn_comp;
		o.service_code = (Sybase.PowerBuilder.PBString) other.service_code;
		o.request_code = (Sybase.PowerBuilder.PBString) other.request_code;
		o.function_code = (Sybase.PowerBuilder.PBString) other.function_code;
		o.note_type = (Sybase.PowerBuilder.PBString) other.note_type;
		return o;
	}
}
