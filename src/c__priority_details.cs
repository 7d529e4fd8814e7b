using Sybase.PowerBuilder;

/// <summary>
/// One priority, an entry of c__priority_list.priority_det.
/// </summary>
[PBGroup("priority_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__priority_details : PBStructure {
	public PBString priority_code = PBString.DefaultValue;

	public PBString priority_name = PBString.DefaultValue;

	public c__priority_details() {
	}

	public override object Clone() {
		c__priority_details o = (c__priority_details)base.Clone();
		o.priority_code = this.priority_code;
		o.priority_name = this.priority_name;
		return o;
	}

	public static explicit operator c__priority_details(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__priority_details r = new c__priority_details();
			// Positions start at 1, code first and then name, as ToUnboundedAnyArray adds them.
			r.priority_code = (PBString)(PBAny)o[1];
			r.priority_name = (PBString)(PBAny)o[2];
			return r;
		}
		else
			return (c__priority_details)v.Value;
	}

	/// <summary>
	/// A new field must be added here and in the unpacking operator at the same position.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(priority_code));
		arr.Add(new PBAny(priority_name));
		return arr;
	}
}
