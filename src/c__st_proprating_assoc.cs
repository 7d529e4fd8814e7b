/*
 * Defines a PowerBuilder structure for one associated-name entry, which the property rating
 * structure uses as an array element type. It holds a long counter followed by ten strings: name
 * fields, gender, title, four phone numbers and a description. ToUnboundedAnyArray and the
 * explicit PBAny operator map the eleven fields to slots 1 to 11 in declaration order.
 */
using System.ComponentModel;
using System.Resources;
using Sybase.PowerBuilder;

// Datatypes
using System.Data.SqlTypes;

[Sybase.PowerBuilder.PBGroupAttribute("st_proprating_assoc", Sybase.PowerBuilder.PBGroupType.Structure, @"c:\devt\merit\belnenor\velsavik.pbl")]
public class c__st_proprating_assoc : Sybase.PowerBuilder.PBStructure
{
	public Sybase.PowerBuilder.PBLong name_ctr=Sybase.PowerBuilder.PBLong.DefaultValue;

	public Sybase.PowerBuilder.PBString name_type=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString name=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString give_names=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString gender=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString title=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString home_phone=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString work_phone=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString mobile_phone=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString fax_phone=Sybase.PowerBuilder.PBString.DefaultValue;

	public Sybase.PowerBuilder.PBString description=Sybase.PowerBuilder.PBString.DefaultValue;

	public override object Clone()
	{
		// The copy comes from base.Clone, and each of the eleven fields is then assigned from this
		// instance, so a new field needs a line here as well.
		c__st_proprating_assoc dnAny2=(c__st_proprating_assoc)(base.Clone());
		dnAny2.name_ctr=this.name_ctr;
		dnAny2.name_type=this.name_type;
		dnAny2.name=this.name;
		dnAny2.give_names=this.give_names;
		dnAny2.gender=this.gender;
		dnAny2.title=this.title;
		dnAny2.home_phone=this.home_phone;
		dnAny2.work_phone=this.work_phone;
		dnAny2.mobile_phone=this.mobile_phone;
		dnAny2.fax_phone=this.fax_phone;
		dnAny2.description=this.description;
		return dnAny2;
	}

	public static explicit operator c__st_proprating_assoc(Sybase.PowerBuilder.PBAny v)
	{
		// An unbounded array is read slot by slot; any other value is cast directly to this
		// structure type.
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			PBUnboundedArray a=(Sybase.PowerBuilder.PBUnboundedArray)(PBArray)v;
			c__st_proprating_assoc ls=new c__st_proprating_assoc();
			// Slots run from a[1] for name_ctr to a[11] for description; for example, fax_phone
			// comes from a[10], so the slot order must match the Add calls in ToUnboundedAnyArray.
			ls.name_ctr=(PBLong)(PBAny)a[1];
			ls.name_type=(PBString)(PBAny)a[2];
			ls.name=(PBString)(PBAny)a[3];
			ls.give_names=(PBString)(PBAny)a[4];
			ls.gender=(PBString)(PBAny)a[5];
			ls.title=(PBString)(PBAny)a[6];
			ls.home_phone=(PBString)(PBAny)a[7];
			ls.work_phone=(PBString)(PBAny)a[8];
			ls.mobile_phone=(PBString)(PBAny)a[9];
			ls.fax_phone=(PBString)(PBAny)a[10];
			ls.description=(PBString)(PBAny)a[11];
			return ls;
		}
		return (c__st_proprating_assoc)(v.Value);
	}

	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// Eleven values are added counter first and description last, the same order the explicit
		// operator reads them back.
		PBUnboundedAnyArray a=new PBUnboundedAnyArray();
		a.Add(new Sybase.PowerBuilder.PBAny(this.name_ctr));
		a.Add(new Sybase.PowerBuilder.PBAny(this.name_type));
		a.Add(new Sybase.PowerBuilder.PBAny(this.name));
		a.Add(new Sybase.PowerBuilder.PBAny(this.give_names));
		a.Add(new Sybase.PowerBuilder.PBAny(this.gender));
		a.Add(new Sybase.PowerBuilder.PBAny(this.title));
		a.Add(new Sybase.PowerBuilder.PBAny(this.home_phone));
		a.Add(new Sybase.PowerBuilder.PBAny(this.work_phone));
		a.Add(new Sybase.PowerBuilder.PBAny(this.mobile_phone));
		a.Add(new Sybase.PowerBuilder.PBAny(this.fax_phone));
		a.Add(new Sybase.PowerBuilder.PBAny(this.description));
		return a;
	}
}
