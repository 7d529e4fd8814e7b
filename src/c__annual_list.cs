/*
 * Wraps a list of annual_details records together with a message string and a long status. It
 * converts the three between the typed structure and a three-slot any-array: slot 1 holds the
 * record array, slot 2 the message and slot 3 the status.
 */
using System;
using Sybase.PowerBuilder;

[PBGroupAttribute("annual_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__annual_list : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Both the attribute and the constructor argument name annual_details as the element type of
	/// this array.
	/// </summary>
	[PBArrayAttribute(typeof(c__annual_details))]
		public PBUnboundedArray annuals = new PBUnboundedArray(typeof(c__annual_details));
	public PBString ws_message = PBString.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;

	public override Object Clone() // by value
	{
		c__annual_list t = (c__annual_list)base.Clone();
		// The record array is cloned through its own Clone rather than assigned, so the copy does
		// not take over the original's array reference.
		t.annuals = (PBUnboundedArray)(annuals).Clone();
		t.ws_message = ws_message;
		t.ws_status = ws_status;
		return t;
	}

	public static explicit operator c__annual_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBArray a = (PBArray)v;
			c__annual_list value = new c__annual_list();
			value.annuals = (PBUnboundedArray)(PBArray)(PBAny)a[1];
			value.ws_message = (PBString)(PBAny)a[2];
			value.ws_status = (PBLong)(PBAny)a[3];
			return value;
		}
		return (c__annual_list)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(this.annuals));
		a.Add(new PBAny(this.ws_message));
		a.Add(new PBAny(this.ws_status));
		return a;
	}
}
