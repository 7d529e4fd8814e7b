using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_get_intray_column_order: status, message and the in-tray columns as two parallel
/// lists of headings and column names.
/// </summary>
[PBGroup("intray_column_order", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__intray_column_order : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray fld_no = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray fld_name = new PBUnboundedStringArray();

	public c__intray_column_order() {
	}

	public override object Clone() {
		c__intray_column_order o = (c__intray_column_order)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.fld_no = (PBUnboundedStringArray)this.fld_no.Clone();
		o.fld_name = (PBUnboundedStringArray)this.fld_name.Clone();
		return o;
	}

	public static explicit operator c__intray_column_order(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__intray_column_order r = new c__intray_column_order();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			r.fld_no = (PBUnboundedStringArray)(PBArray)(PBAny)o[3];
			r.fld_name = (PBUnboundedStringArray)(PBArray)(PBAny)o[4];
			return r;
		}
		else
			return (c__intray_column_order)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(fld_no));
		arr.Add(new PBAny(fld_name));
		return arr;
	}
}
