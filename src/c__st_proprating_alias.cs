/*
 * Defines a PowerBuilder structure for one alias entry, holding a long counter and three strings,
 * which the property rating structure uses as an array element type. It packs into an any-array in
 * field order and is read back from 1-based slots by the explicit PBAny operator. The ANSI and
 * Unicode sequential structs copy all four fields across in both directions and carry the counter
 * as an int.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Resources;
using Sybase.PowerBuilder;

// Datatypes
using System.Data.SqlTypes;

[Sybase.PowerBuilder.PBGroupAttribute("st_proprating_alias", Sybase.PowerBuilder.PBGroupType.Structure, @"c:\devt\merit\belnenor\velsavik.pbl")]
public class c__st_proprating_alias : Sybase.PowerBuilder.PBStructure
{
	public Sybase.PowerBuilder.PBLong alias_ctr=Sybase.PowerBuilder.PBLong.DefaultValue;

	public Sybase.PowerBuilder.PBString alias_type=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString description=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString alias_txt=Sybase.PowerBuilder.PBString.DefaultValue;

	public override object Clone()
	{
		// base.Clone makes the copy, and the four fields are then assigned from this instance.
		c__st_proprating_alias dnAny2=(c__st_proprating_alias)(base.Clone());
		dnAny2.alias_ctr=this.alias_ctr;
		dnAny2.alias_type=this.alias_type;
		dnAny2.description=this.description;
		dnAny2.alias_txt=this.alias_txt;
		return dnAny2;
	}

	public static explicit operator c__st_proprating_alias(Sybase.PowerBuilder.PBAny v)
	{
		// An unbounded array is unpacked by position; any other value must already hold this
		// structure type, or the final cast throws.
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			PBUnboundedArray a=(Sybase.PowerBuilder.PBUnboundedArray)(PBArray)v;
			c__st_proprating_alias ls=new c__st_proprating_alias();
			// Slot 1 is the counter: a packed array [3, type, description, text] gives alias_ctr
			// 3, and alias_txt comes from a[4].
			ls.alias_ctr=(PBLong)(PBAny)a[1];
			ls.alias_type=(PBString)(PBAny)a[2];
			ls.description=(PBString)(PBAny)a[3];
			ls.alias_txt=(PBString)(PBAny)a[4];
			return ls;
		}
		return (c__st_proprating_alias)(v.Value);
	}

	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// Fields are added counter first, in the slot order the explicit operator reads them back.
		PBUnboundedAnyArray a=new PBUnboundedAnyArray();
		a.Add(new Sybase.PowerBuilder.PBAny(this.alias_ctr));
		a.Add(new Sybase.PowerBuilder.PBAny(this.alias_type));
		a.Add(new Sybase.PowerBuilder.PBAny(this.description));
		a.Add(new Sybase.PowerBuilder.PBAny(this.alias_txt));
		return a;
	}
}
/// <summary>
/// Without a CharSet the strings marshal as ANSI; Pack=1 and sequential layout place the int
/// counter first, with no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__st_proprating_alias_ansi
{
	public int alias_ctr;

	public string alias_type;

	public string description;

	public string alias_txt;

	public static implicit operator c__st_proprating_alias_ansi(c__st_proprating_alias other)
	{
		c__st_proprating_alias_ansi val=new c__st_proprating_alias_ansi();
		// The PBLong counter crosses as an int, and the reverse operator wraps it back in a
		// PBLong.
		val.alias_ctr=(int)other.alias_ctr;
		val.alias_type=(string)other.alias_type;
		val.description=(string)other.description;
		val.alias_txt=(string)other.alias_txt;
		return val;
	}

	public static implicit operator c__st_proprating_alias(c__st_proprating_alias_ansi other)
	{
		c__st_proprating_alias val=new c__st_proprating_alias();
		val.alias_ctr=(PBLong)other.alias_ctr;
		val.alias_type=(PBString)other.alias_type;
		val.description=(PBString)other.description;
		val.alias_txt=(PBString)other.alias_txt;
		return val;
	}
}
/// <summary>
/// Same fields and order as the ANSI struct, with strings marshaled as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__st_proprating_alias_unicode
{
	public int alias_ctr;

	public string alias_type;

	public string description;

	public string alias_txt;

	public static implicit operator c__st_proprating_alias_unicode(c__st_proprating_alias other)
	{
		c__st_proprating_alias_unicode val=new c__st_proprating_alias_unicode();
		val.alias_ctr=(int)other.alias_ctr;
		val.alias_type=(string)other.alias_type;
		val.description=(string)other.description;
		val.alias_txt=(string)other.alias_txt;
		return val;
	}

	public static implicit operator c__st_proprating_alias(c__st_proprating_alias_unicode other)
	{
		// Builds a fresh class instance from the struct, so the two share no PowerBuilder values.
		c__st_proprating_alias val=new c__st_proprating_alias();
		val.alias_ctr=(PBLong)other.alias_ctr;
		val.alias_type=(PBString)other.alias_type;
		val.description=(PBString)other.description;
		val.alias_txt=(PBString)other.alias_txt;
		return val;
	}
}
