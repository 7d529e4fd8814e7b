/*
 * Defines a PowerBuilder structure holding a decimal key and five strings, with ANSI and Unicode
 * sequential-layout structs for marshaling it. The class and an any-array convert into each other
 * by field position. ToUnboundedAnyArray writes the slots and the explicit PBAny operator reads
 * them back, so both must list the fields in the same order. Each mirror struct copies every field
 * in both directions, turning PBDecimal into decimal and PBString into string.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Resources;
using Sybase.PowerBuilder;

// Datatypes
using System.Data.SqlTypes;

[Sybase.PowerBuilder.PBGroupAttribute("st_event_ret", Sybase.PowerBuilder.PBGroupType.Structure, @"c:\devt\merit\belnenor\velsavik.pbl")]
public class c__st_event_ret : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Unlike the string fields, the key starts from a newly constructed PBDecimal(0,0) rather than
	/// a DefaultValue.
	/// </summary>
	public Sybase.PowerBuilder.PBDecimal s_key_id=new PBDecimal(0,0);

	public Sybase.PowerBuilder.PBString s_class=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString s_type=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString s_desc=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString s_return=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString s_officer=Sybase.PowerBuilder.PBString.DefaultValue;

	public override object Clone()
	{
		// The copy comes from base.Clone, and each of the six fields is then assigned from this
		// instance.
		c__st_event_ret dnAny2=(c__st_event_ret)(base.Clone());
		dnAny2.s_key_id=this.s_key_id;
		dnAny2.s_class=this.s_class;
		dnAny2.s_type=this.s_type;
		dnAny2.s_desc=this.s_desc;
		dnAny2.s_return=this.s_return;
		dnAny2.s_officer=this.s_officer;
		return dnAny2;
	}

	public static explicit operator c__st_event_ret(Sybase.PowerBuilder.PBAny v)
	{
		// An unbounded array is unpacked slot by slot; any other value is cast straight to this
		// structure type.
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			PBUnboundedArray a=(Sybase.PowerBuilder.PBUnboundedArray)(PBArray)v;
			c__st_event_ret ls=new c__st_event_ret();
			// Slot 1 must hold a decimal because the key is the first field: a packed array [key,
			// class, type, desc, return, officer] yields s_officer from a[6].
			ls.s_key_id=(PBDecimal)(PBAny)a[1];
			ls.s_class=(PBString)(PBAny)a[2];
			ls.s_type=(PBString)(PBAny)a[3];
			ls.s_desc=(PBString)(PBAny)a[4];
			ls.s_return=(PBString)(PBAny)a[5];
			ls.s_officer=(PBString)(PBAny)a[6];
			return ls;
		}
		return (c__st_event_ret)(v.Value);
	}

	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// The key goes first and s_officer last, which is the order the explicit operator expects
		// when it reads the slots back.
		PBUnboundedAnyArray a=new PBUnboundedAnyArray();
		a.Add(new Sybase.PowerBuilder.PBAny(this.s_key_id));
		a.Add(new Sybase.PowerBuilder.PBAny(this.s_class));
		a.Add(new Sybase.PowerBuilder.PBAny(this.s_type));
		a.Add(new Sybase.PowerBuilder.PBAny(this.s_desc));
		a.Add(new Sybase.PowerBuilder.PBAny(this.s_return));
		a.Add(new Sybase.PowerBuilder.PBAny(this.s_officer));
		return a;
	}
}
/// <summary>
/// Without a CharSet, strings marshal as ANSI; sequential layout with Pack=1 keeps the decimal key
/// first, followed by the strings, with no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__st_event_ret_ansi
{
	public decimal s_key_id;

	public string s_class;

	public string s_type;

	public string s_desc;

	public string s_return;

	public string s_officer;

	public static implicit operator c__st_event_ret_ansi(c__st_event_ret other)
	{
		c__st_event_ret_ansi val=new c__st_event_ret_ansi();
		// The conversions copy by field name, so reordering the struct fields would not break them
		// but would change the marshaled layout.
		val.s_key_id=(decimal)other.s_key_id;
		val.s_class=(string)other.s_class;
		val.s_type=(string)other.s_type;
		val.s_desc=(string)other.s_desc;
		val.s_return=(string)other.s_return;
		val.s_officer=(string)other.s_officer;
		return val;
	}

	public static implicit operator c__st_event_ret(c__st_event_ret_ansi other)
	{
		c__st_event_ret val=new c__st_event_ret();
		// Each value is wrapped in a new PowerBuilder type on a fresh instance that shares nothing
		// with the struct.
		val.s_key_id=(PBDecimal)other.s_key_id;
		val.s_class=(PBString)other.s_class;
		val.s_type=(PBString)other.s_type;
		val.s_desc=(PBString)other.s_desc;
		val.s_return=(PBString)other.s_return;
		val.s_officer=(PBString)other.s_officer;
		return val;
	}
}
/// <summary>
/// Matches the ANSI struct field for field; only the string marshaling differs, being UTF-16 here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__st_event_ret_unicode
{
	public decimal s_key_id;

	public string s_class;

	public string s_type;

	public string s_desc;

	public string s_return;

	public string s_officer;

	public static implicit operator c__st_event_ret_unicode(c__st_event_ret other)
	{
		c__st_event_ret_unicode val=new c__st_event_ret_unicode();
		val.s_key_id=(decimal)other.s_key_id;
		val.s_class=(string)other.s_class;
		val.s_type=(string)other.s_type;
		val.s_desc=(string)other.s_desc;
		val.s_return=(string)other.s_return;
		val.s_officer=(string)other.s_officer;
		return val;
	}

	public static implicit operator c__st_event_ret(c__st_event_ret_unicode other)
	{
		c__st_event_ret val=new c__st_event_ret();
		// Mirrors the ANSI operator, so a decimal key survives a round trip through either struct
		// in the same way.
		val.s_key_id=(PBDecimal)other.s_key_id;
		val.s_class=(PBString)other.s_class;
		val.s_type=(PBString)other.s_type;
		val.s_desc=(PBString)other.s_desc;
		val.s_return=(PBString)other.s_return;
		val.s_officer=(PBString)other.s_officer;
		return val;
	}
}
