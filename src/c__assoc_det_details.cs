using Sybase.PowerBuilder;

/// <summary>
/// One row of associated data for an address, in up to ten text columns, an entry of
/// c__assoc_det_list.assoc_det_det.
/// </summary>
[PBGroup("assoc_det_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__assoc_det_details : PBStructure {
	public PBString data_txt01 = PBString.DefaultValue;

	public PBString data_txt02 = PBString.DefaultValue;

	public PBString data_txt03 = PBString.DefaultValue;

	public PBString data_txt04 = PBString.DefaultValue;

	public PBString data_txt05 = PBString.DefaultValue;

	public PBString data_txt06 = PBString.DefaultValue;

	public PBString data_txt07 = PBString.DefaultValue;

	public PBString data_txt08 = PBString.DefaultValue;

	public PBString data_txt09 = PBString.DefaultValue;

	public PBString data_txt10 = PBString.DefaultValue;

	public c__assoc_det_details() {
	}

	/// <summary>
	/// All ten columns are strings, so assigning each field completes the copy.
	/// </summary>
	public override object Clone() {
		c__assoc_det_details o = (c__assoc_det_details)base.Clone();
		o.data_txt01 = this.data_txt01;
		o.data_txt02 = this.data_txt02;
		o.data_txt03 = this.data_txt03;
		o.data_txt04 = this.data_txt04;
		o.data_txt05 = this.data_txt05;
		o.data_txt06 = this.data_txt06;
		o.data_txt07 = this.data_txt07;
		o.data_txt08 = this.data_txt08;
		o.data_txt09 = this.data_txt09;
		o.data_txt10 = this.data_txt10;
		return o;
	}

	public static explicit operator c__assoc_det_details(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			// data_txtNN sits at position NN, so data_txt07 is o[7] and data_txt10 is o[10].
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__assoc_det_details r = new c__assoc_det_details();
			r.data_txt01 = (PBString)(PBAny)o[1];
			r.data_txt02 = (PBString)(PBAny)o[2];
			r.data_txt03 = (PBString)(PBAny)o[3];
			r.data_txt04 = (PBString)(PBAny)o[4];
			r.data_txt05 = (PBString)(PBAny)o[5];
			r.data_txt06 = (PBString)(PBAny)o[6];
			r.data_txt07 = (PBString)(PBAny)o[7];
			r.data_txt08 = (PBString)(PBAny)o[8];
			r.data_txt09 = (PBString)(PBAny)o[9];
			r.data_txt10 = (PBString)(PBAny)o[10];
			return r;
		}
		else
			return (c__assoc_det_details)v.Value;
	}

	/// <summary>
	/// Ten entries in column order. The cast operator reads data_txtNN back from position NN, so an
	/// added column must take the next position in both.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(data_txt01));
		arr.Add(new PBAny(data_txt02));
		arr.Add(new PBAny(data_txt03));
		arr.Add(new PBAny(data_txt04));
		arr.Add(new PBAny(data_txt05));
		arr.Add(new PBAny(data_txt06));
		arr.Add(new PBAny(data_txt07));
		arr.Add(new PBAny(data_txt08));
		arr.Add(new PBAny(data_txt09));
		arr.Add(new PBAny(data_txt10));
		return arr;
	}
}
