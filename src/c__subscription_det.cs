using System;
using Sybase.PowerBuilder;

[PBGroup("subscription_det", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__subscription_det : PBStructure {
	public PBString newsletter_id = PBString.DefaultValue;

	public PBString newsletter_name = PBString.DefaultValue;

	public PBString email_address = PBString.DefaultValue;

	public PBString active_ind = PBString.DefaultValue;

	public c__subscription_det() {
	}

	/// <summary>
	/// All four fields are listed here as well. A field left out would keep whatever base.Clone
	/// gives it.
	/// </summary>
	public override Object Clone() {
		c__subscription_det o = (c__subscription_det)base.Clone();
		o.newsletter_id = this.newsletter_id;
		o.newsletter_name = this.newsletter_name;
		o.email_address = this.email_address;
		o.active_ind = this.active_ind;
		return o;
	}

	public static explicit operator c__subscription_det(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__subscription_det r = new c__subscription_det();
			// Slot n matches the nth Add in ToUnboundedAnyArray: id, name, email address, then
			// active_ind. Reordering either side breaks round trips of the bare array form.
			r.newsletter_id = (PBString)(PBAny)a[1];
			r.newsletter_name = (PBString)(PBAny)a[2];
			r.email_address = (PBString)(PBAny)a[3];
			r.active_ind = (PBString)(PBAny)a[4];
			return r;
		}
		else
			return (c__subscription_det)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(newsletter_id));
		a.Add(new PBAny(newsletter_name));
		a.Add(new PBAny(email_address));
		a.Add(new PBAny(active_ind));
		return a;
	}
}
