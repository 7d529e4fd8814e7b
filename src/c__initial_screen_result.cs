using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_set_initial_screen: status and message.
/// </summary>
[PBGroup("initial_screen_result", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__initial_screen_result : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public c__initial_screen_result() {
	}

	public override object Clone() {
		c__initial_screen_result o = (c__initial_screen_result)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		return o;
	}

	/// <summary>
	/// Slot 1 is ws_status and slot 2 is ws_message. A null value returns null. A value that is
	/// neither an array nor this structure throws InvalidCastException.
	/// </summary>
	public static explicit operator c__initial_screen_result(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__initial_screen_result r = new c__initial_screen_result();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			return r;
		}
		else
			return (c__initial_screen_result)v.Value;
	}

	/// <summary>
	/// There are only two slots: status, then message.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		return arr;
	}
}
