using System;
using Sybase.PowerBuilder;

/// <summary>
/// Twelve members: s_house_no and s_l_house_no are PBInt and the other ten are PBString. Each
/// position in the array form keeps the type of the member it belongs to.
/// </summary>
[PBGroup("st_rs_addr_help", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__st_rs_addr_help : PBStructure {
	public PBInt s_house_no = PBInt.DefaultValue;

	public PBString s_street = PBString.DefaultValue;

	public PBString s_type = PBString.DefaultValue;

	public PBString s_locality = PBString.DefaultValue;

	public PBInt s_l_house_no = PBInt.DefaultValue;

	public PBString s_l_street = PBString.DefaultValue;

	public PBString s_l_type = PBString.DefaultValue;

	public PBString s_l_locality = PBString.DefaultValue;

	public PBString s_use_prop = PBString.DefaultValue;

	public PBString s_property_no = PBString.DefaultValue;

	public PBString s_prefix = PBString.DefaultValue;

	public PBString s_suffix = PBString.DefaultValue;

	public c__st_rs_addr_help() {
	}

	/// <summary>
	/// Every member is a scalar, so each is assigned straight across after base.Clone(). A member
	/// added to the class has to be listed here as well.
	/// </summary>
	public override Object Clone() {
		c__st_rs_addr_help o = (c__st_rs_addr_help)base.Clone();
		o.s_house_no = this.s_house_no;
		o.s_street = this.s_street;
		o.s_type = this.s_type;
		o.s_locality = this.s_locality;
		o.s_l_house_no = this.s_l_house_no;
		o.s_l_street = this.s_l_street;
		o.s_l_type = this.s_l_type;
		o.s_l_locality = this.s_l_locality;
		o.s_use_prop = this.s_use_prop;
		o.s_property_no = this.s_property_no;
		o.s_prefix = this.s_prefix;
		o.s_suffix = this.s_suffix;
		return o;
	}

	/// <summary>
	/// A value held in a PBAny as a bare unbounded array is rebuilt member by member. Any other
	/// value must already be this structure. A value of another type throws InvalidCastException,
	/// and a null Value returns null.
	/// </summary>
	public static explicit operator c__st_rs_addr_help(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__st_rs_addr_help r = new c__st_rs_addr_help();
			// Positions are 1-based: a[1] is the first value ToUnboundedAnyArray adds. The indices
			// here and the Add order there must change together.
			r.s_house_no = (PBInt)(PBAny)a[1];
			r.s_street = (PBString)(PBAny)a[2];
			r.s_type = (PBString)(PBAny)a[3];
			r.s_locality = (PBString)(PBAny)a[4];
			r.s_l_house_no = (PBInt)(PBAny)a[5];
			r.s_l_street = (PBString)(PBAny)a[6];
			r.s_l_type = (PBString)(PBAny)a[7];
			r.s_l_locality = (PBString)(PBAny)a[8];
			r.s_use_prop = (PBString)(PBAny)a[9];
			r.s_property_no = (PBString)(PBAny)a[10];
			r.s_prefix = (PBString)(PBAny)a[11];
			r.s_suffix = (PBString)(PBAny)a[12];
			return r;
		}
		else
			return (c__st_rs_addr_help)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(s_house_no));
		a.Add(new PBAny(s_street));
		a.Add(new PBAny(s_type));
		a.Add(new PBAny(s_locality));
		a.Add(new PBAny(s_l_house_no));
		a.Add(new PBAny(s_l_street));
		a.Add(new PBAny(s_l_type));
		a.Add(new PBAny(s_l_locality));
		a.Add(new PBAny(s_use_prop));
		a.Add(new PBAny(s_property_no));
		a.Add(new PBAny(s_prefix));
		a.Add(new PBAny(s_suffix));
		return a;
	}
}
