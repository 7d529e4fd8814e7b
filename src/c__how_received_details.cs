using Sybase.PowerBuilder;

/// <summary>
/// One way a request can be received, an entry of c__how_received_list.how_received_det.
/// </summary>
[PBGroup("how_received_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__how_received_details : PBStructure {
	public PBString how_received_code = PBString.DefaultValue;

	public PBString how_received_name = PBString.DefaultValue;

	public c__how_received_details() {
	}

	public override object Clone() {
		c__how_received_details o = (c__how_received_details)base.Clone();
		o.how_received_code = this.how_received_code;
		o.how_received_name = this.how_received_name;
		return o;
	}

	public static explicit operator c__how_received_details(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__how_received_details r = new c__how_received_details();
			r.how_received_code = (PBString)(PBAny)o[1];
			r.how_received_name = (PBString)(PBAny)o[2];
			return r;
		}
		else
			return (c__how_received_details)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(how_received_code));
		arr.Add(new PBAny(how_received_name));
		return arr;
	}
}
