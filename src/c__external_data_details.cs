using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_get_external_data: status, message and the data as two parallel lists of field
/// names and values.
/// </summary>
[PBGroup("external_data_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__external_data_details : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray field_name = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray data_value = new PBUnboundedStringArray();

	public c__external_data_details() {
	}

	public override object Clone() {
		c__external_data_details o = (c__external_data_details)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.field_name = (PBUnboundedStringArray)this.field_name.Clone();
		o.data_value = (PBUnboundedStringArray)this.data_value.Clone();
		return o;
	}

	public static explicit operator c__external_data_details(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__external_data_details r = new c__external_data_details();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			r.field_name = (PBUnboundedStringArray)(PBArray)(PBAny)o[3];
			r.data_value = (PBUnboundedStringArray)(PBArray)(PBAny)o[4];
			return r;
		}
		else
			return (c__external_data_details)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(field_name));
		arr.Add(new PBAny(data_value));
		return arr;
	}
}
