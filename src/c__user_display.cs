using System;
using Sybase.PowerBuilder;

/// <summary>
/// The group name links this class to the user_display structure. The class name itself is not that
/// link.
/// </summary>
[PBGroup("user_display", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__user_display : PBStructure {
	public PBString window_type = PBString.DefaultValue;

	public PBLong init_filter_no = PBLong.DefaultValue;

	public PBString init_filter_name = PBString.DefaultValue;

	public PBString fld_no_01 = PBString.DefaultValue;

	public PBString fld_no_02 = PBString.DefaultValue;

	public PBString fld_no_03 = PBString.DefaultValue;

	public PBString fld_no_04 = PBString.DefaultValue;

	public PBString fld_no_05 = PBString.DefaultValue;

	public PBString fld_no_06 = PBString.DefaultValue;

	public PBString fld_no_07 = PBString.DefaultValue;

	public PBString fld_no_08 = PBString.DefaultValue;

	public PBString fld_no_09 = PBString.DefaultValue;

	public PBString fld_no_10 = PBString.DefaultValue;

	public PBString fld_no_11 = PBString.DefaultValue;

	public PBString fld_no_12 = PBString.DefaultValue;

	public PBString fld_no_13 = PBString.DefaultValue;

	public PBString fld_no_14 = PBString.DefaultValue;

	public PBString fld_no_15 = PBString.DefaultValue;

	public PBString fld_no_16 = PBString.DefaultValue;

	public PBString fld_no_17 = PBString.DefaultValue;

	public PBString fld_no_18 = PBString.DefaultValue;

	public PBString fld_no_19 = PBString.DefaultValue;

	public PBString fld_no_20 = PBString.DefaultValue;

	public PBString fld_no_21 = PBString.DefaultValue;

	public PBString fld_no_22 = PBString.DefaultValue;

	public PBString fld_no_23 = PBString.DefaultValue;

	public PBString fld_no_24 = PBString.DefaultValue;

	public PBString fld_no_25 = PBString.DefaultValue;

	public PBString fld_no_26 = PBString.DefaultValue;

	public PBString fld_no_27 = PBString.DefaultValue;

	public PBString fld_no_28 = PBString.DefaultValue;

	public PBString fld_no_29 = PBString.DefaultValue;

	public PBString fld_no_30 = PBString.DefaultValue;

	public PBString fld_no_31 = PBString.DefaultValue;

	public PBString fld_no_32 = PBString.DefaultValue;

	public PBString fld_no_33 = PBString.DefaultValue;

	public PBString fld_no_34 = PBString.DefaultValue;

	public PBString fld_no_35 = PBString.DefaultValue;

	public PBString fld_no_36 = PBString.DefaultValue;

	public PBString fld_no_37 = PBString.DefaultValue;

	public PBString fld_no_38 = PBString.DefaultValue;

	public PBString fld_no_39 = PBString.DefaultValue;

	public PBString fld_no_40 = PBString.DefaultValue;

	public PBString fld_no_41 = PBString.DefaultValue;

	public PBString fld_no_42 = PBString.DefaultValue;

	public PBString fld_no_43 = PBString.DefaultValue;

	public PBString fld_no_44 = PBString.DefaultValue;

	public PBString fld_no_45 = PBString.DefaultValue;

	public PBString fld_no_46 = PBString.DefaultValue;

	public PBString fld_no_47 = PBString.DefaultValue;

	public PBString fld_no_48 = PBString.DefaultValue;

	public PBString fld_no_49 = PBString.DefaultValue;

	public PBString fld_no_50 = PBString.DefaultValue;

	public c__user_display() {
	}

	/// <summary>
	/// Each field is reassigned after base.Clone. A field added to the class but missing here is
	/// copied only as far as base.Clone copies it.
	/// </summary>
	public override Object Clone() {
		c__user_display o = (c__user_display)base.Clone();
		o.window_type = this.window_type;
		o.init_filter_no = this.init_filter_no;
		o.init_filter_name = this.init_filter_name;
		o.fld_no_01 = this.fld_no_01;
		o.fld_no_02 = this.fld_no_02;
		o.fld_no_03 = this.fld_no_03;
		o.fld_no_04 = this.fld_no_04;
		o.fld_no_05 = this.fld_no_05;
		o.fld_no_06 = this.fld_no_06;
		o.fld_no_07 = this.fld_no_07;
		o.fld_no_08 = this.fld_no_08;
		o.fld_no_09 = this.fld_no_09;
		o.fld_no_10 = this.fld_no_10;
		o.fld_no_11 = this.fld_no_11;
		o.fld_no_12 = this.fld_no_12;
		o.fld_no_13 = this.fld_no_13;
		o.fld_no_14 = this.fld_no_14;
		o.fld_no_15 = this.fld_no_15;
		o.fld_no_16 = this.fld_no_16;
		o.fld_no_17 = this.fld_no_17;
		o.fld_no_18 = this.fld_no_18;
		o.fld_no_19 = this.fld_no_19;
		o.fld_no_20 = this.fld_no_20;
		o.fld_no_21 = this.fld_no_21;
		o.fld_no_22 = this.fld_no_22;
		o.fld_no_23 = this.fld_no_23;
		o.fld_no_24 = this.fld_no_24;
		o.fld_no_25 = this.fld_no_25;
		o.fld_no_26 = this.fld_no_26;
		o.fld_no_27 = this.fld_no_27;
		o.fld_no_28 = this.fld_no_28;
		o.fld_no_29 = this.fld_no_29;
		o.fld_no_30 = this.fld_no_30;
		o.fld_no_31 = this.fld_no_31;
		o.fld_no_32 = this.fld_no_32;
		o.fld_no_33 = this.fld_no_33;
		o.fld_no_34 = this.fld_no_34;
		o.fld_no_35 = this.fld_no_35;
		o.fld_no_36 = this.fld_no_36;
		o.fld_no_37 = this.fld_no_37;
		o.fld_no_38 = this.fld_no_38;
		o.fld_no_39 = this.fld_no_39;
		o.fld_no_40 = this.fld_no_40;
		o.fld_no_41 = this.fld_no_41;
		o.fld_no_42 = this.fld_no_42;
		o.fld_no_43 = this.fld_no_43;
		o.fld_no_44 = this.fld_no_44;
		o.fld_no_45 = this.fld_no_45;
		o.fld_no_46 = this.fld_no_46;
		o.fld_no_47 = this.fld_no_47;
		o.fld_no_48 = this.fld_no_48;
		o.fld_no_49 = this.fld_no_49;
		o.fld_no_50 = this.fld_no_50;
		return o;
	}

	/// <summary>
	/// Array positions are 1-based. window_type is at 1, init_filter_no at 2 and init_filter_name
	/// at 3, so fld_no_NN sits at NN + 3. For example, fld_no_01 is at 4 and fld_no_50 is at 53.
	/// The array must hold all 53 entries with these types, and nothing here checks its length or
	/// types first.
	/// </summary>
	public static explicit operator c__user_display(PBAny v) {
		// A value arriving as a bare array is unpacked by position, in the order of ToUnboundedAnyArray.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__user_display r = new c__user_display();
			r.window_type = (PBString)(PBAny)a[1];
			// Position 2 is the only slot read as a long. Every other slot is read as a string.
			r.init_filter_no = (PBLong)(PBAny)a[2];
			r.init_filter_name = (PBString)(PBAny)a[3];
			r.fld_no_01 = (PBString)(PBAny)a[4];
			r.fld_no_02 = (PBString)(PBAny)a[5];
			r.fld_no_03 = (PBString)(PBAny)a[6];
			r.fld_no_04 = (PBString)(PBAny)a[7];
			r.fld_no_05 = (PBString)(PBAny)a[8];
			r.fld_no_06 = (PBString)(PBAny)a[9];
			r.fld_no_07 = (PBString)(PBAny)a[10];
			r.fld_no_08 = (PBString)(PBAny)a[11];
			r.fld_no_09 = (PBString)(PBAny)a[12];
			r.fld_no_10 = (PBString)(PBAny)a[13];
			r.fld_no_11 = (PBString)(PBAny)a[14];
			r.fld_no_12 = (PBString)(PBAny)a[15];
			r.fld_no_13 = (PBString)(PBAny)a[16];
			r.fld_no_14 = (PBString)(PBAny)a[17];
			r.fld_no_15 = (PBString)(PBAny)a[18];
			r.fld_no_16 = (PBString)(PBAny)a[19];
			r.fld_no_17 = (PBString)(PBAny)a[20];
			r.fld_no_18 = (PBString)(PBAny)a[21];
			r.fld_no_19 = (PBString)(PBAny)a[22];
			r.fld_no_20 = (PBString)(PBAny)a[23];
			r.fld_no_21 = (PBString)(PBAny)a[24];
			r.fld_no_22 = (PBString)(PBAny)a[25];
			r.fld_no_23 = (PBString)(PBAny)a[26];
			r.fld_no_24 = (PBString)(PBAny)a[27];
			r.fld_no_25 = (PBString)(PBAny)a[28];
			r.fld_no_26 = (PBString)(PBAny)a[29];
			r.fld_no_27 = (PBString)(PBAny)a[30];
			r.fld_no_28 = (PBString)(PBAny)a[31];
			r.fld_no_29 = (PBString)(PBAny)a[32];
			r.fld_no_30 = (PBString)(PBAny)a[33];
			r.fld_no_31 = (PBString)(PBAny)a[34];
			r.fld_no_32 = (PBString)(PBAny)a[35];
			r.fld_no_33 = (PBString)(PBAny)a[36];
			r.fld_no_34 = (PBString)(PBAny)a[37];
			r.fld_no_35 = (PBString)(PBAny)a[38];
			r.fld_no_36 = (PBString)(PBAny)a[39];
			r.fld_no_37 = (PBString)(PBAny)a[40];
			r.fld_no_38 = (PBString)(PBAny)a[41];
			r.fld_no_39 = (PBString)(PBAny)a[42];
			r.fld_no_40 = (PBString)(PBAny)a[43];
			r.fld_no_41 = (PBString)(PBAny)a[44];
			r.fld_no_42 = (PBString)(PBAny)a[45];
			r.fld_no_43 = (PBString)(PBAny)a[46];
			r.fld_no_44 = (PBString)(PBAny)a[47];
			r.fld_no_45 = (PBString)(PBAny)a[48];
			r.fld_no_46 = (PBString)(PBAny)a[49];
			r.fld_no_47 = (PBString)(PBAny)a[50];
			r.fld_no_48 = (PBString)(PBAny)a[51];
			r.fld_no_49 = (PBString)(PBAny)a[52];
			r.fld_no_50 = (PBString)(PBAny)a[53];
			return r;
		}
		else
			return (c__user_display)v.Value;
	}

	/// <summary>
	/// Produces 53 entries in the same order the PBAny conversion reads them. The first Add becomes
	/// position 1 there.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		// Moving any of these Add calls shifts every later position and breaks the conversion
		// above.
		a.Add(new PBAny(window_type));
		a.Add(new PBAny(init_filter_no));
		a.Add(new PBAny(init_filter_name));
		a.Add(new PBAny(fld_no_01));
		a.Add(new PBAny(fld_no_02));
		a.Add(new PBAny(fld_no_03));
		a.Add(new PBAny(fld_no_04));
		a.Add(new PBAny(fld_no_05));
		a.Add(new PBAny(fld_no_06));
		a.Add(new PBAny(fld_no_07));
		a.Add(new PBAny(fld_no_08));
		a.Add(new PBAny(fld_no_09));
		a.Add(new PBAny(fld_no_10));
		a.Add(new PBAny(fld_no_11));
		a.Add(new PBAny(fld_no_12));
		a.Add(new PBAny(fld_no_13));
		a.Add(new PBAny(fld_no_14));
		a.Add(new PBAny(fld_no_15));
		a.Add(new PBAny(fld_no_16));
		a.Add(new PBAny(fld_no_17));
		a.Add(new PBAny(fld_no_18));
		a.Add(new PBAny(fld_no_19));
		a.Add(new PBAny(fld_no_20));
		a.Add(new PBAny(fld_no_21));
		a.Add(new PBAny(fld_no_22));
		a.Add(new PBAny(fld_no_23));
		a.Add(new PBAny(fld_no_24));
		a.Add(new PBAny(fld_no_25));
		a.Add(new PBAny(fld_no_26));
		a.Add(new PBAny(fld_no_27));
		a.Add(new PBAny(fld_no_28));
		a.Add(new PBAny(fld_no_29));
		a.Add(new PBAny(fld_no_30));
		a.Add(new PBAny(fld_no_31));
		a.Add(new PBAny(fld_no_32));
		a.Add(new PBAny(fld_no_33));
		a.Add(new PBAny(fld_no_34));
		a.Add(new PBAny(fld_no_35));
		a.Add(new PBAny(fld_no_36));
		a.Add(new PBAny(fld_no_37));
		a.Add(new PBAny(fld_no_38));
		a.Add(new PBAny(fld_no_39));
		a.Add(new PBAny(fld_no_40));
		a.Add(new PBAny(fld_no_41));
		a.Add(new PBAny(fld_no_42));
		a.Add(new PBAny(fld_no_43));
		a.Add(new PBAny(fld_no_44));
		a.Add(new PBAny(fld_no_45));
		a.Add(new PBAny(fld_no_46));
		a.Add(new PBAny(fld_no_47));
		a.Add(new PBAny(fld_no_48));
		a.Add(new PBAny(fld_no_49));
		a.Add(new PBAny(fld_no_50));
		return a;
	}
}
