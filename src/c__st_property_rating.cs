/*
 * Defines a PowerBuilder structure that groups three unbounded arrays, of alias, associate and
 * notice structures, with one nested property structure. Clone copies each array and the nested
 * structure by calling their own Clone. The PBAny operator and ToUnboundedAnyArray agree on slots
 * 1 to 4. The ANSI and Unicode mirror structs carry only the nested property structure, so a round
 * trip through either one keeps that part and returns with the fresh arrays a new instance starts
 * with.
 */
using System.Runtime.InteropServices;
using System.Resources;
using Sybase.PowerBuilder;

// Datatypes
using System.Data.SqlTypes;

[Sybase.PowerBuilder.PBGroupAttribute("st_property_rating", Sybase.PowerBuilder.PBGroupType.Structure, @"c:\devt\merit\belnenor\velsavik.pbl")]
public class c__st_property_rating : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// The element type is given both in the attribute and in the constructor, so changing it means
	/// editing both places.
	/// </summary>
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__st_proprating_alias))]
	public Sybase.PowerBuilder.PBUnboundedArray property_alias=new PBUnboundedArray(typeof(c__st_proprating_alias));

	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__st_proprating_assoc))]
	public Sybase.PowerBuilder.PBUnboundedArray property_assoc=new PBUnboundedArray(typeof(c__st_proprating_assoc));

	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__st_proprating_notices))]
	public Sybase.PowerBuilder.PBUnboundedArray property_notices=new PBUnboundedArray(typeof(c__st_proprating_notices));

	/// <summary>
	/// This instance is created through the current session when the structure is constructed, so
	/// building one, including inside the conversion operators, needs an active session.
	/// </summary>
	public c__st_proprating_property property_property=((c__st_proprating_property)(((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_proprating_property))));

	public override object Clone()
	{
		c__st_property_rating dnAny2=(c__st_property_rating)(base.Clone());
		// The arrays are cloned rather than assigned, so the copy and the original do not hold the
		// same array objects.
		dnAny2.property_alias=(Sybase.PowerBuilder.PBUnboundedArray)((PBArray)this.property_alias.Clone());
		dnAny2.property_assoc=(Sybase.PowerBuilder.PBUnboundedArray)((PBArray)this.property_assoc.Clone());
		dnAny2.property_notices=(Sybase.PowerBuilder.PBUnboundedArray)((PBArray)this.property_notices.Clone());
		// The nested structure is cloned as a PBPowerObject and cast back to its own type.
		dnAny2.property_property=(c__st_proprating_property)((PBPowerObject)this.property_property.Clone());
		return dnAny2;
	}

	public static explicit operator c__st_property_rating(Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			PBUnboundedArray a=(Sybase.PowerBuilder.PBUnboundedArray)(PBArray)v;
			c__st_property_rating ls=new c__st_property_rating();
			// Slots 1 to 3 are unwrapped as arrays and slot 4 as the nested structure, matching
			// the order of Add calls in ToUnboundedAnyArray.
			ls.property_alias=(PBUnboundedArray)(PBArray)(PBAny)a[1];
			ls.property_assoc=(PBUnboundedArray)(PBArray)(PBAny)a[2];
			ls.property_notices=(PBUnboundedArray)(PBArray)(PBAny)a[3];
			ls.property_property=(c__st_proprating_property)(PBAny)a[4];
			return ls;
		}
		return (c__st_property_rating)(v.Value);
	}

	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray a=new PBUnboundedAnyArray();
		a.Add(new Sybase.PowerBuilder.PBAny(this.property_alias));
		a.Add(new Sybase.PowerBuilder.PBAny(this.property_assoc));
		a.Add(new Sybase.PowerBuilder.PBAny(this.property_notices));
		a.Add(new Sybase.PowerBuilder.PBAny(this.property_property));
		return a;
	}
}
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__st_property_rating_ansi
{
	/// <summary>
	/// Only the nested structure has a field here; the three arrays have no counterpart in this
	/// struct.
	/// </summary>
	public c__st_proprating_property_ansi property_property;

	public static implicit operator c__st_property_rating_ansi(c__st_property_rating other)
	{
		c__st_property_rating_ansi val=new c__st_property_rating_ansi();
		// Uses the nested structure's own conversion to its ANSI struct.
		val.property_property=(c__st_proprating_property_ansi)other.property_property;
		return val;
	}

	public static implicit operator c__st_property_rating(c__st_property_rating_ansi other)
	{
		// The new instance keeps the empty arrays from its field initializers, so array contents
		// of the source class are not restored.
		c__st_property_rating val=new c__st_property_rating();
		val.property_property=(c__st_proprating_property)other.property_property;
		return val;
	}
}
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__st_property_rating_unicode
{
	/// <summary>
	/// Same single field as the ANSI struct, but using the nested structure's Unicode form.
	/// </summary>
	public c__st_proprating_property_unicode property_property;

	public static implicit operator c__st_property_rating_unicode(c__st_property_rating other)
	{
		c__st_property_rating_unicode val=new c__st_property_rating_unicode();
		val.property_property=(c__st_proprating_property_unicode)other.property_property;
		return val;
	}

	public static implicit operator c__st_property_rating(c__st_property_rating_unicode other)
	{
		c__st_property_rating val=new c__st_property_rating();
		// As with the ANSI struct, only the nested structure is carried back, and the arrays start
		// fresh.
		val.property_property=(c__st_proprating_property)other.property_property;
		return val;
	}
}
