using System;
using Sybase.PowerBuilder;

[PBGroup("street_types_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__street_types_details : PBStructure {
	public PBString street_type_code = PBString.DefaultValue;

	public PBString street_type_name = PBString.DefaultValue;

	public c__street_types_details() {
	}

	/// <summary>
	/// Clone copies the base structure and then each field. A new field must be added here, in the
	/// explicit conversion and in ToUnboundedAnyArray, always in the same order.
	/// </summary>
	public override Object Clone() {
		c__street_types_details o = (c__street_types_details)base.Clone();
		o.street_type_code = this.street_type_code;
		o.street_type_name = this.street_type_name;
		return o;
	}

	public static explicit operator c__street_types_details(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__street_types_details r = new c__street_types_details();
			// Index 1 is street_type_code and index 2 is street_type_name, matching the order of
			// the two Add calls below.
			r.street_type_code = (PBString)(PBAny)a[1];
			r.street_type_name = (PBString)(PBAny)a[2];
			return r;
		}
		else
			return (c__street_types_details)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(street_type_code));
		a.Add(new PBAny(street_type_name));
		return a;
	}
}
