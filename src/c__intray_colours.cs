using Sybase.PowerBuilder;

/// <summary>
/// Result of ws_get_intray_colours: status, message and the text and background colours of open,
/// closed, overdue, escalated and suspended actions.
/// </summary>
[PBGroup("intray_colours", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__intray_colours : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	/// <summary>
	/// Each state has a text colour followed by its background colour. The pairs run open, closed,
	/// overdue, escalated, suspended, in slots 3 to 12.
	/// </summary>
	public PBString act_open_text = PBString.DefaultValue;

	public PBString act_open_background = PBString.DefaultValue;

	public PBString act_close_text = PBString.DefaultValue;

	public PBString act_close_background = PBString.DefaultValue;

	public PBString act_overdue_text = PBString.DefaultValue;

	public PBString act_overdue_background = PBString.DefaultValue;

	public PBString act_escalated_text = PBString.DefaultValue;

	public PBString act_escalated_background = PBString.DefaultValue;

	public PBString act_suspended_text = PBString.DefaultValue;

	public PBString act_suspended_background = PBString.DefaultValue;

	public c__intray_colours() {
	}

	public override object Clone() {
		c__intray_colours o = (c__intray_colours)base.Clone();
		o.ws_status = this.ws_status;
		o.ws_message = this.ws_message;
		o.act_open_text = this.act_open_text;
		o.act_open_background = this.act_open_background;
		o.act_close_text = this.act_close_text;
		o.act_close_background = this.act_close_background;
		o.act_overdue_text = this.act_overdue_text;
		o.act_overdue_background = this.act_overdue_background;
		o.act_escalated_text = this.act_escalated_text;
		o.act_escalated_background = this.act_escalated_background;
		o.act_suspended_text = this.act_suspended_text;
		o.act_suspended_background = this.act_suspended_background;
		return o;
	}

	/// <summary>
	/// o[1] is status and o[2] message. From o[3] to o[12] an odd slot is always a text colour and
	/// an even slot is its background. A null value returns null; another type throws
	/// InvalidCastException.
	/// </summary>
	public static explicit operator c__intray_colours(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__intray_colours r = new c__intray_colours();
			r.ws_status = (PBLong)(PBAny)o[1];
			r.ws_message = (PBString)(PBAny)o[2];
			r.act_open_text = (PBString)(PBAny)o[3];
			r.act_open_background = (PBString)(PBAny)o[4];
			r.act_close_text = (PBString)(PBAny)o[5];
			r.act_close_background = (PBString)(PBAny)o[6];
			r.act_overdue_text = (PBString)(PBAny)o[7];
			r.act_overdue_background = (PBString)(PBAny)o[8];
			r.act_escalated_text = (PBString)(PBAny)o[9];
			r.act_escalated_background = (PBString)(PBAny)o[10];
			r.act_suspended_text = (PBString)(PBAny)o[11];
			r.act_suspended_background = (PBString)(PBAny)o[12];
			return r;
		}
		else
			return (c__intray_colours)v.Value;
	}

	/// <summary>
	/// This writes 12 slots. A new state must add its pair at the same place here and in the
	/// explicit operator.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(act_open_text));
		arr.Add(new PBAny(act_open_background));
		arr.Add(new PBAny(act_close_text));
		arr.Add(new PBAny(act_close_background));
		arr.Add(new PBAny(act_overdue_text));
		arr.Add(new PBAny(act_overdue_background));
		arr.Add(new PBAny(act_escalated_text));
		arr.Add(new PBAny(act_escalated_background));
		arr.Add(new PBAny(act_suspended_text));
		arr.Add(new PBAny(act_suspended_background));
		return arr;
	}
}
