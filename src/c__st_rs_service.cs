using System;
using Sybase.PowerBuilder;

[PBGroup("st_rs_service", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__st_rs_service : PBStructure {
	/// <summary>
	/// The single member is an array, so the array form has exactly one position.
	/// </summary>
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray service_name = new PBUnboundedStringArray();

	public c__st_rs_service() {
	}

	public override Object Clone() {
		c__st_rs_service o = (c__st_rs_service)base.Clone();
		// Cloned rather than assigned, as for every array member.
		o.service_name = (PBUnboundedStringArray)this.service_name.Clone();
		return o;
	}

	public static explicit operator c__st_rs_service(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__st_rs_service r = new c__st_rs_service();
			// Position 1 must hold a string array; the cast goes through PBArray.
			r.service_name = (PBUnboundedStringArray)(PBArray)(PBAny)a[1];
			return r;
		}
		else
			return (c__st_rs_service)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(service_name));
		return a;
	}
}
