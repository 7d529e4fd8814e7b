using Sybase.PowerBuilder;

/// <summary>
/// One set of attributes of an address as up to thirty caption and value pairs, an entry of
/// c__attrib_det_list.attrib_det_det.
/// </summary>
[PBGroup("attrib_det_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__attrib_det_details : PBStructure {
	/// <summary>
	/// attrib_ctr and desc_txt take positions 1 and 2, ahead of all the pairs, which is why the
	/// first pair starts at position 3.
	/// </summary>
	public PBLong attrib_ctr = PBLong.DefaultValue;

	public PBString desc_txt = PBString.DefaultValue;

	/// <summary>
	/// Each pair is a caption (_txt) followed by its value (_data). fld_NN_txt sits at position
	/// 2×NN+1 and fld_NN_data at 2×NN+2, so fld_01 takes positions 3 and 4.
	/// </summary>
	public PBString fld_01_txt = PBString.DefaultValue;

	public PBString fld_01_data = PBString.DefaultValue;

	public PBString fld_02_txt = PBString.DefaultValue;

	public PBString fld_02_data = PBString.DefaultValue;

	public PBString fld_03_txt = PBString.DefaultValue;

	public PBString fld_03_data = PBString.DefaultValue;

	public PBString fld_04_txt = PBString.DefaultValue;

	public PBString fld_04_data = PBString.DefaultValue;

	public PBString fld_05_txt = PBString.DefaultValue;

	public PBString fld_05_data = PBString.DefaultValue;

	public PBString fld_06_txt = PBString.DefaultValue;

	public PBString fld_06_data = PBString.DefaultValue;

	public PBString fld_07_txt = PBString.DefaultValue;

	public PBString fld_07_data = PBString.DefaultValue;

	public PBString fld_08_txt = PBString.DefaultValue;

	public PBString fld_08_data = PBString.DefaultValue;

	public PBString fld_09_txt = PBString.DefaultValue;

	public PBString fld_09_data = PBString.DefaultValue;

	public PBString fld_10_txt = PBString.DefaultValue;

	public PBString fld_10_data = PBString.DefaultValue;

	public PBString fld_11_txt = PBString.DefaultValue;

	public PBString fld_11_data = PBString.DefaultValue;

	public PBString fld_12_txt = PBString.DefaultValue;

	public PBString fld_12_data = PBString.DefaultValue;

	public PBString fld_13_txt = PBString.DefaultValue;

	public PBString fld_13_data = PBString.DefaultValue;

	public PBString fld_14_txt = PBString.DefaultValue;

	public PBString fld_14_data = PBString.DefaultValue;

	public PBString fld_15_txt = PBString.DefaultValue;

	public PBString fld_15_data = PBString.DefaultValue;

	public PBString fld_16_txt = PBString.DefaultValue;

	public PBString fld_16_data = PBString.DefaultValue;

	public PBString fld_17_txt = PBString.DefaultValue;

	public PBString fld_17_data = PBString.DefaultValue;

	public PBString fld_18_txt = PBString.DefaultValue;

	public PBString fld_18_data = PBString.DefaultValue;

	public PBString fld_19_txt = PBString.DefaultValue;

	public PBString fld_19_data = PBString.DefaultValue;

	public PBString fld_20_txt = PBString.DefaultValue;

	public PBString fld_20_data = PBString.DefaultValue;

	public PBString fld_21_txt = PBString.DefaultValue;

	public PBString fld_21_data = PBString.DefaultValue;

	public PBString fld_22_txt = PBString.DefaultValue;

	public PBString fld_22_data = PBString.DefaultValue;

	public PBString fld_23_txt = PBString.DefaultValue;

	public PBString fld_23_data = PBString.DefaultValue;

	public PBString fld_24_txt = PBString.DefaultValue;

	public PBString fld_24_data = PBString.DefaultValue;

	public PBString fld_25_txt = PBString.DefaultValue;

	public PBString fld_25_data = PBString.DefaultValue;

	public PBString fld_26_txt = PBString.DefaultValue;

	public PBString fld_26_data = PBString.DefaultValue;

	public PBString fld_27_txt = PBString.DefaultValue;

	public PBString fld_27_data = PBString.DefaultValue;

	public PBString fld_28_txt = PBString.DefaultValue;

	public PBString fld_28_data = PBString.DefaultValue;

	public PBString fld_29_txt = PBString.DefaultValue;

	public PBString fld_29_data = PBString.DefaultValue;

	/// <summary>
	/// Thirty pairs is the fixed capacity. An attribute set with more fields has no place for the
	/// rest here.
	/// </summary>
	public PBString fld_30_txt = PBString.DefaultValue;

	/// <summary>
	/// The last pair ends at position 62, which is also the total number of entries.
	/// </summary>
	public PBString fld_30_data = PBString.DefaultValue;

	public c__attrib_det_details() {
	}

	/// <summary>
	/// No field is an array, so a plain assignment of each of the sixty-two fields completes the
	/// copy.
	/// </summary>
	public override object Clone() {
		c__attrib_det_details o = (c__attrib_det_details)base.Clone();
		o.attrib_ctr = this.attrib_ctr;
		o.desc_txt = this.desc_txt;
		o.fld_01_txt = this.fld_01_txt;
		o.fld_01_data = this.fld_01_data;
		o.fld_02_txt = this.fld_02_txt;
		o.fld_02_data = this.fld_02_data;
		o.fld_03_txt = this.fld_03_txt;
		o.fld_03_data = this.fld_03_data;
		o.fld_04_txt = this.fld_04_txt;
		o.fld_04_data = this.fld_04_data;
		o.fld_05_txt = this.fld_05_txt;
		o.fld_05_data = this.fld_05_data;
		o.fld_06_txt = this.fld_06_txt;
		o.fld_06_data = this.fld_06_data;
		o.fld_07_txt = this.fld_07_txt;
		o.fld_07_data = this.fld_07_data;
		o.fld_08_txt = this.fld_08_txt;
		o.fld_08_data = this.fld_08_data;
		o.fld_09_txt = this.fld_09_txt;
		o.fld_09_data = this.fld_09_data;
		o.fld_10_txt = this.fld_10_txt;
		o.fld_10_data = this.fld_10_data;
		o.fld_11_txt = this.fld_11_txt;
		o.fld_11_data = this.fld_11_data;
		o.fld_12_txt = this.fld_12_txt;
		o.fld_12_data = this.fld_12_data;
		o.fld_13_txt = this.fld_13_txt;
		o.fld_13_data = this.fld_13_data;
		o.fld_14_txt = this.fld_14_txt;
		o.fld_14_data = this.fld_14_data;
		o.fld_15_txt = this.fld_15_txt;
		o.fld_15_data = this.fld_15_data;
		o.fld_16_txt = this.fld_16_txt;
		o.fld_16_data = this.fld_16_data;
		o.fld_17_txt = this.fld_17_txt;
		o.fld_17_data = this.fld_17_data;
		o.fld_18_txt = this.fld_18_txt;
		o.fld_18_data = this.fld_18_data;
		o.fld_19_txt = this.fld_19_txt;
		o.fld_19_data = this.fld_19_data;
		o.fld_20_txt = this.fld_20_txt;
		o.fld_20_data = this.fld_20_data;
		o.fld_21_txt = this.fld_21_txt;
		o.fld_21_data = this.fld_21_data;
		o.fld_22_txt = this.fld_22_txt;
		o.fld_22_data = this.fld_22_data;
		o.fld_23_txt = this.fld_23_txt;
		o.fld_23_data = this.fld_23_data;
		o.fld_24_txt = this.fld_24_txt;
		o.fld_24_data = this.fld_24_data;
		o.fld_25_txt = this.fld_25_txt;
		o.fld_25_data = this.fld_25_data;
		o.fld_26_txt = this.fld_26_txt;
		o.fld_26_data = this.fld_26_data;
		o.fld_27_txt = this.fld_27_txt;
		o.fld_27_data = this.fld_27_data;
		o.fld_28_txt = this.fld_28_txt;
		o.fld_28_data = this.fld_28_data;
		o.fld_29_txt = this.fld_29_txt;
		o.fld_29_data = this.fld_29_data;
		o.fld_30_txt = this.fld_30_txt;
		o.fld_30_data = this.fld_30_data;
		return o;
	}

	public static explicit operator c__attrib_det_details(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			// Worked positions: fld_15_txt is 2×15+1 = 31 and fld_15_data is 32, and fld_30_data
			// is 2×30+2 = 62. A pair left out here keeps its default value. Every position from 3
			// to 62 is a string, so a wrong index reads a neighbouring caption or value with no
			// cast error to show it.
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__attrib_det_details r = new c__attrib_det_details();
			r.attrib_ctr = (PBLong)(PBAny)o[1];
			r.desc_txt = (PBString)(PBAny)o[2];
			r.fld_01_txt = (PBString)(PBAny)o[3];
			r.fld_01_data = (PBString)(PBAny)o[4];
			r.fld_02_txt = (PBString)(PBAny)o[5];
			r.fld_02_data = (PBString)(PBAny)o[6];
			r.fld_03_txt = (PBString)(PBAny)o[7];
			r.fld_03_data = (PBString)(PBAny)o[8];
			r.fld_04_txt = (PBString)(PBAny)o[9];
			r.fld_04_data = (PBString)(PBAny)o[10];
			r.fld_05_txt = (PBString)(PBAny)o[11];
			r.fld_05_data = (PBString)(PBAny)o[12];
			r.fld_06_txt = (PBString)(PBAny)o[13];
			r.fld_06_data = (PBString)(PBAny)o[14];
			r.fld_07_txt = (PBString)(PBAny)o[15];
			r.fld_07_data = (PBString)(PBAny)o[16];
			r.fld_08_txt = (PBString)(PBAny)o[17];
			r.fld_08_data = (PBString)(PBAny)o[18];
			r.fld_09_txt = (PBString)(PBAny)o[19];
			r.fld_09_data = (PBString)(PBAny)o[20];
			r.fld_10_txt = (PBString)(PBAny)o[21];
			r.fld_10_data = (PBString)(PBAny)o[22];
			r.fld_11_txt = (PBString)(PBAny)o[23];
			r.fld_11_data = (PBString)(PBAny)o[24];
			r.fld_12_txt = (PBString)(PBAny)o[25];
			r.fld_12_data = (PBString)(PBAny)o[26];
			r.fld_13_txt = (PBString)(PBAny)o[27];
			r.fld_13_data = (PBString)(PBAny)o[28];
			r.fld_14_txt = (PBString)(PBAny)o[29];
			r.fld_14_data = (PBString)(PBAny)o[30];
			r.fld_15_txt = (PBString)(PBAny)o[31];
			r.fld_15_data = (PBString)(PBAny)o[32];
			r.fld_16_txt = (PBString)(PBAny)o[33];
			r.fld_16_data = (PBString)(PBAny)o[34];
			r.fld_17_txt = (PBString)(PBAny)o[35];
			r.fld_17_data = (PBString)(PBAny)o[36];
			r.fld_18_txt = (PBString)(PBAny)o[37];
			r.fld_18_data = (PBString)(PBAny)o[38];
			r.fld_19_txt = (PBString)(PBAny)o[39];
			r.fld_19_data = (PBString)(PBAny)o[40];
			r.fld_20_txt = (PBString)(PBAny)o[41];
			r.fld_20_data = (PBString)(PBAny)o[42];
			r.fld_21_txt = (PBString)(PBAny)o[43];
			r.fld_21_data = (PBString)(PBAny)o[44];
			r.fld_22_txt = (PBString)(PBAny)o[45];
			r.fld_22_data = (PBString)(PBAny)o[46];
			r.fld_23_txt = (PBString)(PBAny)o[47];
			r.fld_23_data = (PBString)(PBAny)o[48];
			r.fld_24_txt = (PBString)(PBAny)o[49];
			r.fld_24_data = (PBString)(PBAny)o[50];
			r.fld_25_txt = (PBString)(PBAny)o[51];
			r.fld_25_data = (PBString)(PBAny)o[52];
			r.fld_26_txt = (PBString)(PBAny)o[53];
			r.fld_26_data = (PBString)(PBAny)o[54];
			r.fld_27_txt = (PBString)(PBAny)o[55];
			r.fld_27_data = (PBString)(PBAny)o[56];
			r.fld_28_txt = (PBString)(PBAny)o[57];
			r.fld_28_data = (PBString)(PBAny)o[58];
			r.fld_29_txt = (PBString)(PBAny)o[59];
			r.fld_29_data = (PBString)(PBAny)o[60];
			r.fld_30_txt = (PBString)(PBAny)o[61];
			r.fld_30_data = (PBString)(PBAny)o[62];
			return r;
		}
		else
			return (c__attrib_det_details)v.Value;
	}

	/// <summary>
	/// Each caption must stay directly before its value. Inserting a field anywhere moves every
	/// later position by one and would have to be mirrored in the cast operator, and positions 1
	/// and 2 must stay ahead of all thirty pairs.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(attrib_ctr));
		arr.Add(new PBAny(desc_txt));
		arr.Add(new PBAny(fld_01_txt));
		arr.Add(new PBAny(fld_01_data));
		arr.Add(new PBAny(fld_02_txt));
		arr.Add(new PBAny(fld_02_data));
		arr.Add(new PBAny(fld_03_txt));
		arr.Add(new PBAny(fld_03_data));
		arr.Add(new PBAny(fld_04_txt));
		arr.Add(new PBAny(fld_04_data));
		arr.Add(new PBAny(fld_05_txt));
		arr.Add(new PBAny(fld_05_data));
		arr.Add(new PBAny(fld_06_txt));
		arr.Add(new PBAny(fld_06_data));
		arr.Add(new PBAny(fld_07_txt));
		arr.Add(new PBAny(fld_07_data));
		arr.Add(new PBAny(fld_08_txt));
		arr.Add(new PBAny(fld_08_data));
		arr.Add(new PBAny(fld_09_txt));
		arr.Add(new PBAny(fld_09_data));
		arr.Add(new PBAny(fld_10_txt));
		arr.Add(new PBAny(fld_10_data));
		arr.Add(new PBAny(fld_11_txt));
		arr.Add(new PBAny(fld_11_data));
		arr.Add(new PBAny(fld_12_txt));
		arr.Add(new PBAny(fld_12_data));
		arr.Add(new PBAny(fld_13_txt));
		arr.Add(new PBAny(fld_13_data));
		arr.Add(new PBAny(fld_14_txt));
		arr.Add(new PBAny(fld_14_data));
		arr.Add(new PBAny(fld_15_txt));
		arr.Add(new PBAny(fld_15_data));
		arr.Add(new PBAny(fld_16_txt));
		arr.Add(new PBAny(fld_16_data));
		arr.Add(new PBAny(fld_17_txt));
		arr.Add(new PBAny(fld_17_data));
		arr.Add(new PBAny(fld_18_txt));
		arr.Add(new PBAny(fld_18_data));
		arr.Add(new PBAny(fld_19_txt));
		arr.Add(new PBAny(fld_19_data));
		arr.Add(new PBAny(fld_20_txt));
		arr.Add(new PBAny(fld_20_data));
		arr.Add(new PBAny(fld_21_txt));
		arr.Add(new PBAny(fld_21_data));
		arr.Add(new PBAny(fld_22_txt));
		arr.Add(new PBAny(fld_22_data));
		arr.Add(new PBAny(fld_23_txt));
		arr.Add(new PBAny(fld_23_data));
		arr.Add(new PBAny(fld_24_txt));
		arr.Add(new PBAny(fld_24_data));
		arr.Add(new PBAny(fld_25_txt));
		arr.Add(new PBAny(fld_25_data));
		arr.Add(new PBAny(fld_26_txt));
		arr.Add(new PBAny(fld_26_data));
		arr.Add(new PBAny(fld_27_txt));
		arr.Add(new PBAny(fld_27_data));
		arr.Add(new PBAny(fld_28_txt));
		arr.Add(new PBAny(fld_28_data));
		arr.Add(new PBAny(fld_29_txt));
		arr.Add(new PBAny(fld_29_data));
		arr.Add(new PBAny(fld_30_txt));
		arr.Add(new PBAny(fld_30_data));
		return arr;
	}
}
