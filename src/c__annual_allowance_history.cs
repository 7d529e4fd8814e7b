using Sybase.PowerBuilder;

/// <summary>
/// One line of an annual allowance: the monthly counts, or one use or availability of the
/// allowance, an entry of c__annual_allowance_details.
/// </summary>
[PBGroup("annual_allowance_history", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__annual_allowance_history : PBStructure {
	/// <summary>
	/// The months run from December at position 1 down to January at position 12, the reverse of
	/// calendar order.
	/// </summary>
	public PBLong dec_cnt = PBLong.DefaultValue;

	public PBLong nov_cnt = PBLong.DefaultValue;

	public PBLong oct_cnt = PBLong.DefaultValue;

	public PBLong sep_cnt = PBLong.DefaultValue;

	public PBLong aug_cnt = PBLong.DefaultValue;

	public PBLong jul_cnt = PBLong.DefaultValue;

	public PBLong jun_cnt = PBLong.DefaultValue;

	public PBLong may_cnt = PBLong.DefaultValue;

	public PBLong apr_cnt = PBLong.DefaultValue;

	public PBLong mar_cnt = PBLong.DefaultValue;

	public PBLong feb_cnt = PBLong.DefaultValue;

	public PBLong jan_cnt = PBLong.DefaultValue;

	public PBString srf_description = PBString.DefaultValue;

	/// <summary>
	/// available_cnt and number_used are held as text, not as numbers like the month counts.
	/// </summary>
	public PBString available_cnt = PBString.DefaultValue;

	public PBString allowance_date = PBString.DefaultValue;

	public PBString allowance_datetime = PBString.DefaultValue;

	public PBString number_used = PBString.DefaultValue;

	public PBString service_code = PBString.DefaultValue;

	public PBString request_code = PBString.DefaultValue;

	public PBString function_code = PBString.DefaultValue;

	public c__annual_allowance_history() {
	}

	/// <summary>
	/// Every field is a scalar, so assigning each one completes the copy and no array needs
	/// cloning.
	/// </summary>
	public override object Clone() {
		c__annual_allowance_history o = (c__annual_allowance_history)base.Clone();
		o.dec_cnt = this.dec_cnt;
		o.nov_cnt = this.nov_cnt;
		o.oct_cnt = this.oct_cnt;
		o.sep_cnt = this.sep_cnt;
		o.aug_cnt = this.aug_cnt;
		o.jul_cnt = this.jul_cnt;
		o.jun_cnt = this.jun_cnt;
		o.may_cnt = this.may_cnt;
		o.apr_cnt = this.apr_cnt;
		o.mar_cnt = this.mar_cnt;
		o.feb_cnt = this.feb_cnt;
		o.jan_cnt = this.jan_cnt;
		o.srf_description = this.srf_description;
		o.available_cnt = this.available_cnt;
		o.allowance_date = this.allowance_date;
		o.allowance_datetime = this.allowance_datetime;
		o.number_used = this.number_used;
		o.service_code = this.service_code;
		o.request_code = this.request_code;
		o.function_code = this.function_code;
		return o;
	}

	public static explicit operator c__annual_allowance_history(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			// A month's position is 13 minus its month number. May, month 5, is o[8], and January
			// is o[12]. Positions 13 to 20 hold the eight string fields in declaration order.
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__annual_allowance_history r = new c__annual_allowance_history();
			r.dec_cnt = (PBLong)(PBAny)o[1];
			r.nov_cnt = (PBLong)(PBAny)o[2];
			r.oct_cnt = (PBLong)(PBAny)o[3];
			r.sep_cnt = (PBLong)(PBAny)o[4];
			r.aug_cnt = (PBLong)(PBAny)o[5];
			r.jul_cnt = (PBLong)(PBAny)o[6];
			r.jun_cnt = (PBLong)(PBAny)o[7];
			r.may_cnt = (PBLong)(PBAny)o[8];
			r.apr_cnt = (PBLong)(PBAny)o[9];
			r.mar_cnt = (PBLong)(PBAny)o[10];
			r.feb_cnt = (PBLong)(PBAny)o[11];
			r.jan_cnt = (PBLong)(PBAny)o[12];
			r.srf_description = (PBString)(PBAny)o[13];
			r.available_cnt = (PBString)(PBAny)o[14];
			r.allowance_date = (PBString)(PBAny)o[15];
			r.allowance_datetime = (PBString)(PBAny)o[16];
			r.number_used = (PBString)(PBAny)o[17];
			r.service_code = (PBString)(PBAny)o[18];
			r.request_code = (PBString)(PBAny)o[19];
			r.function_code = (PBString)(PBAny)o[20];
			return r;
		}
		else
			return (c__annual_allowance_history)v.Value;
	}

	/// <summary>
	/// Twenty entries in the order the cast operator reads them. The December-first month order
	/// must be kept in both.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(dec_cnt));
		arr.Add(new PBAny(nov_cnt));
		arr.Add(new PBAny(oct_cnt));
		arr.Add(new PBAny(sep_cnt));
		arr.Add(new PBAny(aug_cnt));
		arr.Add(new PBAny(jul_cnt));
		arr.Add(new PBAny(jun_cnt));
		arr.Add(new PBAny(may_cnt));
		arr.Add(new PBAny(apr_cnt));
		arr.Add(new PBAny(mar_cnt));
		arr.Add(new PBAny(feb_cnt));
		arr.Add(new PBAny(jan_cnt));
		arr.Add(new PBAny(srf_description));
		arr.Add(new PBAny(available_cnt));
		arr.Add(new PBAny(allowance_date));
		arr.Add(new PBAny(allowance_datetime));
		arr.Add(new PBAny(number_used));
		arr.Add(new PBAny(service_code));
		arr.Add(new PBAny(request_code));
		arr.Add(new PBAny(function_code));
		return arr;
	}
}
