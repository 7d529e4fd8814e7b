using System;
using Sybase.PowerBuilder;

[PBGroup("street_segment_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__street_segment_details : PBStructure {
	public PBLong street_id = PBLong.DefaultValue;

	public PBString street_code = PBString.DefaultValue;

	public PBString type_code = PBString.DefaultValue;

	public PBString locality_code = PBString.DefaultValue;

	/// <summary>
	/// Four PBLong bounds at positions 5 to 8. Nothing here checks that low does not exceed high or
	/// that a bound has the parity its name gives.
	/// </summary>
	public PBLong range_odd_low = PBLong.DefaultValue;

	public PBLong range_odd_high = PBLong.DefaultValue;

	public PBLong range_even_low = PBLong.DefaultValue;

	public PBLong range_even_high = PBLong.DefaultValue;

	public PBString municipality_code = PBString.DefaultValue;

	public PBString melway_map = PBString.DefaultValue;

	public PBString melway_ref = PBString.DefaultValue;

	public PBString group_code = PBString.DefaultValue;

	public PBString road_type_code = PBString.DefaultValue;

	public PBString road_resp_code = PBString.DefaultValue;

	public c__street_segment_details() {
	}

	/// <summary>
	/// Fourteen scalar members, each assigned directly after base.Clone().
	/// </summary>
	public override Object Clone() {
		c__street_segment_details o = (c__street_segment_details)base.Clone();
		o.street_id = this.street_id;
		o.street_code = this.street_code;
		o.type_code = this.type_code;
		o.locality_code = this.locality_code;
		o.range_odd_low = this.range_odd_low;
		o.range_odd_high = this.range_odd_high;
		o.range_even_low = this.range_even_low;
		o.range_even_high = this.range_even_high;
		o.municipality_code = this.municipality_code;
		o.melway_map = this.melway_map;
		o.melway_ref = this.melway_ref;
		o.group_code = this.group_code;
		o.road_type_code = this.road_type_code;
		o.road_resp_code = this.road_resp_code;
		return o;
	}

	/// <summary>
	/// A bare array must supply fourteen positions. Positions 1 and 5 to 8 are read as PBLong, the
	/// rest as PBString.
	/// </summary>
	public static explicit operator c__street_segment_details(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__street_segment_details r = new c__street_segment_details();
			// street_id is PBLong at position 1. The codes that follow at positions 2 to 4 are
			// PBString.
			r.street_id = (PBLong)(PBAny)a[1];
			r.street_code = (PBString)(PBAny)a[2];
			r.type_code = (PBString)(PBAny)a[3];
			r.locality_code = (PBString)(PBAny)a[4];
			r.range_odd_low = (PBLong)(PBAny)a[5];
			r.range_odd_high = (PBLong)(PBAny)a[6];
			r.range_even_low = (PBLong)(PBAny)a[7];
			r.range_even_high = (PBLong)(PBAny)a[8];
			r.municipality_code = (PBString)(PBAny)a[9];
			r.melway_map = (PBString)(PBAny)a[10];
			r.melway_ref = (PBString)(PBAny)a[11];
			r.group_code = (PBString)(PBAny)a[12];
			r.road_type_code = (PBString)(PBAny)a[13];
			r.road_resp_code = (PBString)(PBAny)a[14];
			return r;
		}
		else
			return (c__street_segment_details)v.Value;
	}

	/// <summary>
	/// Fourteen entries in declaration order. The four range bounds stay at positions 5 to 8.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(street_id));
		a.Add(new PBAny(street_code));
		a.Add(new PBAny(type_code));
		a.Add(new PBAny(locality_code));
		a.Add(new PBAny(range_odd_low));
		a.Add(new PBAny(range_odd_high));
		a.Add(new PBAny(range_even_low));
		a.Add(new PBAny(range_even_high));
		a.Add(new PBAny(municipality_code));
		a.Add(new PBAny(melway_map));
		a.Add(new PBAny(melway_ref));
		a.Add(new PBAny(group_code));
		a.Add(new PBAny(road_type_code));
		a.Add(new PBAny(road_resp_code));
		return a;
	}
}
