/*
 * Defines a PowerBuilder structure of six strings and one long, plus two sequential-layout structs
 * that mirror it for marshaling. The class converts to and from a PBAny by position:
 * ToUnboundedAnyArray packs the fields into an any-array in declaration order, and the explicit
 * operator reads them back from 1-based slots, so both must keep the same order. The ANSI and
 * Unicode structs differ only in how their strings are marshaled. Each one copies every field
 * across in both directions, converting between the PowerBuilder types and plain .NET types.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Resources;
using Sybase.PowerBuilder;

// Datatypes
using System.Data.SqlTypes;

[Sybase.PowerBuilder.PBGroupAttribute("st_bm_gf_bms", Sybase.PowerBuilder.PBGroupType.Structure, @"c:\devt\merit\belnenor\velsavik.pbl")]
public class c__st_bm_gf_bms : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Each field starts from its type's DefaultValue, so a new instance already holds a value in
	/// every slot that ToUnboundedAnyArray packs.
	/// </summary>
	public Sybase.PowerBuilder.PBString s_mode=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString s_name=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString s_html=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString s_data=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBLong s_position=Sybase.PowerBuilder.PBLong.DefaultValue;

	public Sybase.PowerBuilder.PBString s_return=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString s_field=Sybase.PowerBuilder.PBString.DefaultValue;

	public override object Clone()
	{
		// base.Clone produces the copy and each field is then assigned from this instance, so a
		// field added to the class needs a line here too.
		c__st_bm_gf_bms dnAny2=(c__st_bm_gf_bms)(base.Clone());
		dnAny2.s_mode=this.s_mode;
		dnAny2.s_name=this.s_name;
		dnAny2.s_html=this.s_html;
		dnAny2.s_data=this.s_data;
		dnAny2.s_position=this.s_position;
		dnAny2.s_return=this.s_return;
		dnAny2.s_field=this.s_field;
		return dnAny2;
	}

	public static explicit operator c__st_bm_gf_bms(Sybase.PowerBuilder.PBAny v)
	{
		// An any holding an unbounded array is read as a packed structure; any other value must
		// already hold this structure type, or the cast at the end throws.
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			PBUnboundedArray a=(Sybase.PowerBuilder.PBUnboundedArray)(PBArray)v;
			c__st_bm_gf_bms ls=new c__st_bm_gf_bms();
			// Slots are 1-based and follow declaration order: in a packed array [mode, name, html,
			// data, position, return, field], s_position comes from a[5], and a slot holding the
			// wrong type fails its cast.
			ls.s_mode=(PBString)(PBAny)a[1];
			ls.s_name=(PBString)(PBAny)a[2];
			ls.s_html=(PBString)(PBAny)a[3];
			ls.s_data=(PBString)(PBAny)a[4];
			ls.s_position=(PBLong)(PBAny)a[5];
			ls.s_return=(PBString)(PBAny)a[6];
			ls.s_field=(PBString)(PBAny)a[7];
			return ls;
		}
		return (c__st_bm_gf_bms)(v.Value);
	}

	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// Fields are added in the same order the explicit operator reads them, so a round trip
		// through a PBAny puts each value back into its own field.
		PBUnboundedAnyArray a=new PBUnboundedAnyArray();
		a.Add(new Sybase.PowerBuilder.PBAny(this.s_mode));
		a.Add(new Sybase.PowerBuilder.PBAny(this.s_name));
		a.Add(new Sybase.PowerBuilder.PBAny(this.s_html));
		a.Add(new Sybase.PowerBuilder.PBAny(this.s_data));
		a.Add(new Sybase.PowerBuilder.PBAny(this.s_position));
		a.Add(new Sybase.PowerBuilder.PBAny(this.s_return));
		a.Add(new Sybase.PowerBuilder.PBAny(this.s_field));
		return a;
	}
}
/// <summary>
/// No CharSet is given, so strings marshal as ANSI; sequential layout with Pack=1 makes the
/// marshaled layout follow declaration order with no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__st_bm_gf_bms_ansi
{
	public string s_mode;

	public string s_name;

	public string s_html;

	public string s_data;

	public int s_position;

	public string s_return;

	public string s_field;

	public static implicit operator c__st_bm_gf_bms_ansi(c__st_bm_gf_bms other)
	{
		c__st_bm_gf_bms_ansi val=new c__st_bm_gf_bms_ansi();
		val.s_mode=(string)other.s_mode;
		val.s_name=(string)other.s_name;
		val.s_html=(string)other.s_html;
		val.s_data=(string)other.s_data;
		// The PBLong position crosses as a plain int, and the reverse operator wraps it back in a
		// PBLong.
		val.s_position=(int)other.s_position;
		val.s_return=(string)other.s_return;
		val.s_field=(string)other.s_field;
		return val;
	}

	public static implicit operator c__st_bm_gf_bms(c__st_bm_gf_bms_ansi other)
	{
		c__st_bm_gf_bms val=new c__st_bm_gf_bms();
		val.s_mode=(PBString)other.s_mode;
		val.s_name=(PBString)other.s_name;
		val.s_html=(PBString)other.s_html;
		val.s_data=(PBString)other.s_data;
		val.s_position=(PBLong)other.s_position;
		val.s_return=(PBString)other.s_return;
		val.s_field=(PBString)other.s_field;
		return val;
	}
}
/// <summary>
/// Same fields and order as the ANSI struct, but strings marshal as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__st_bm_gf_bms_unicode
{
	public string s_mode;

	public string s_name;

	public string s_html;

	public string s_data;

	public int s_position;

	public string s_return;

	public string s_field;

	public static implicit operator c__st_bm_gf_bms_unicode(c__st_bm_gf_bms other)
	{
		c__st_bm_gf_bms_unicode val=new c__st_bm_gf_bms_unicode();
		val.s_mode=(string)other.s_mode;
		val.s_name=(string)other.s_name;
		val.s_html=(string)other.s_html;
		val.s_data=(string)other.s_data;
		val.s_position=(int)other.s_position;
		val.s_return=(string)other.s_return;
		val.s_field=(string)other.s_field;
		return val;
	}

	public static implicit operator c__st_bm_gf_bms(c__st_bm_gf_bms_unicode other)
	{
		// The result is a new class instance, so later changes to it do not touch the struct it
		// came from.
		c__st_bm_gf_bms val=new c__st_bm_gf_bms();
		val.s_mode=(PBString)other.s_mode;
		val.s_name=(PBString)other.s_name;
		val.s_html=(PBString)other.s_html;
		val.s_data=(PBString)other.s_data;
		val.s_position=(PBLong)other.s_position;
		val.s_return=(PBString)other.s_return;
		val.s_field=(PBString)other.s_field;
		return val;
	}
}
