/*
 * Defines a PowerBuilder structure holding a status, a message, an email address and an unbounded
 * array of c__newsletter_det. It supports cloning and conversion to and from a positional PBAny
 * array.
 */
using Sybase.PowerBuilder;

// struct c__mailing_lists
[PBGroupAttribute("mailing_lists", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__mailing_lists : PBStructure
{
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public PBString email_address = PBString.DefaultValue;
	[PBArrayAttribute(typeof(c__newsletter_det))]
	public PBUnboundedArray newsletters = new PBUnboundedArray(typeof(c__newsletter_det));
	public c__mailing_lists() {
	}

	public override object Clone ()
	{
		c__mailing_lists me_clone = (c__mailing_lists)base.Clone();

		me_clone.ws_status = ws_status;
		me_clone.ws_message = ws_message;
		me_clone.email_address = email_address;
		// The array is cloned separately, so the copy does not share its newsletters array with
		// the original.
		me_clone.newsletters = (PBUnboundedArray)(newsletters).Clone();
		return me_clone;
	}
	public static explicit operator c__mailing_lists(PBAny v)
	{
		// An array Value is unpacked from positions 1 to 4, in the order ToUnboundedAnyArray adds
		// the fields. Any other Value is cast directly, and a null Value gives null.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray args = (PBUnboundedArray)(PBArray)v;
			c__mailing_lists ds_obj = new c__mailing_lists();

			ds_obj.ws_status = (PBLong)(PBAny)((PBArray)args)[1];
			ds_obj.ws_message = (PBString)(PBAny)((PBArray)args)[2];
			ds_obj.email_address = (PBString)(PBAny)((PBArray)args)[3];
			ds_obj.newsletters = (PBUnboundedArray)(PBArray)((PBAny)((PBArray)args)[4]);
			return ds_obj;
		}
		else
			return (c__mailing_lists)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray any_arg = new PBUnboundedAnyArray();

		any_arg.Add(new PBAny(ws_status));
		any_arg.Add(new PBAny(ws_message));
		any_arg.Add(new PBAny(email_address));
		any_arg.Add(new PBAny(newsletters));
		return any_arg;
	}
}
