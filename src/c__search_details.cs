using System;
using Sybase.PowerBuilder;

[PBGroup("search_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__search_details : PBStructure {
	public PBString result_type = PBString.DefaultValue;

	public PBString key_id = PBString.DefaultValue;

	public PBString result_code = PBString.DefaultValue;

	public PBString description = PBString.DefaultValue;

	public PBLong request_id = PBLong.DefaultValue;

	public c__search_details() {
	}

	public override Object Clone() {
		c__search_details o = (c__search_details)base.Clone();
		o.result_type = this.result_type;
		o.key_id = this.key_id;
		o.result_code = this.result_code;
		o.description = this.description;
		o.request_id = this.request_id;
		return o;
	}

	public static explicit operator c__search_details(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__search_details r = new c__search_details();
			r.result_type = (PBString)(PBAny)a[1];
			r.key_id = (PBString)(PBAny)a[2];
			r.result_code = (PBString)(PBAny)a[3];
			r.description = (PBString)(PBAny)a[4];
			r.request_id = (PBLong)(PBAny)a[5];
			return r;
		}
		else
			return (c__search_details)v.Value;
	}

	/// <summary>
	/// This order is the contract that the PBAny operator reads back. Swapping result_code and
	/// description would still cast cleanly, since both are strings, but the values would land in
	/// the wrong fields.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(result_type));
		a.Add(new PBAny(key_id));
		a.Add(new PBAny(result_code));
		a.Add(new PBAny(description));
		a.Add(new PBAny(request_id));
		return a;
	}
}
