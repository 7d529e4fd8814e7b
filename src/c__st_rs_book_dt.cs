/*
 * Holds one fifteen-field PowerBuilder structure and converts it among three forms: the
 * PBStructure class used inside the program, a 1-based PBAny array, and two flat structs for
 * native interop (ANSI and Unicode strings). The array reader and ToUnboundedAnyArray work by
 * position, so field order is a shared contract between them. Adding, removing or reordering a
 * field means editing Clone, both array methods, both structs and all four of their conversions
 * together.
 */
using System;
using Sybase.PowerBuilder;

[PBGroup("st_rs_book_dt", PBGroupType.Structure, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__st_rs_book_dt : PBStructure {
/// <summary>
/// Starts from base.Clone so that base-class state comes along. It then assigns every one of the
/// fifteen fields from this instance onto the result. A field missing here would keep its
/// DefaultValue in the clone.
/// </summary>
public override object Clone() {
		c__st_rs_book_dt clone = (c__st_rs_book_dt) base.Clone();
		clone.s_book_dt = this.s_book_dt;
		clone.s_method = this.s_method;
		clone.s_inc_sat = this.s_inc_sat;
		clone.s_inc_sun = this.s_inc_sun;
		clone.s_inc_hols = this.s_inc_hols;
		clone.s_inc_shols = this.s_inc_shols;
		clone.s_found = this.s_found;
		clone.s_resp_days = this.s_resp_days;
		clone.s_resp_hrs = this.s_resp_hrs;
		clone.s_resp_mins = this.s_resp_mins;
		clone.s_return = this.s_return;
		clone.s_prompt_for_time = this.s_prompt_for_time;
		clone.s_cal_code = this.s_cal_code;
		clone.s_weekend = this.s_weekend;
		clone.s_assign_dt = this.s_assign_dt;
	return clone;
}
/// <summary>
/// Accepts two shapes of PBAny. One is an unbounded array whose elements follow the order
/// ToUnboundedAnyArray writes. The other is a PBAny that already wraps an instance of this class.
/// </summary>
public static explicit operator c__st_rs_book_dt (PBAny v) {
  if (v.Value is PBUnboundedArray) {
	PBUnboundedArray value=  (PBUnboundedArray) (PBArray) v;
	c__st_rs_book_dt ret = new c__st_rs_book_dt();
	// Indexing is 1-based and mirrors the Add order in ToUnboundedAnyArray. For example, element 8
	// is read as PBLong into s_resp_days because it is the eighth value added, and elements 1 and
	// 15 are the two PBDateTime fields.
	ret.s_book_dt = (PBDateTime) (PBAny) value[1];
	ret.s_method = (PBString) (PBAny) value[2];
	ret.s_inc_sat = (PBString) (PBAny) value[3];
	ret.s_inc_sun = (PBString) (PBAny) value[4];
	ret.s_inc_hols = (PBString) (PBAny) value[5];
	ret.s_inc_shols = (PBString) (PBAny) value[6];
	ret.s_found = (PBString) (PBAny) value[7];
	ret.s_resp_days = (PBLong) (PBAny) value[8];
	ret.s_resp_hrs = (PBLong) (PBAny) value[9];
	ret.s_resp_mins = (PBLong) (PBAny) value[10];
	ret.s_return = (PBString) (PBAny) value[11];
	ret.s_prompt_for_time = (PBString) (PBAny) value[12];
	ret.s_cal_code = (PBString) (PBAny) value[13];
	ret.s_weekend = (PBString) (PBAny) value[14];
	ret.s_assign_dt = (PBDateTime) (PBAny) value[15];
		return ret;
	}
	else {
		// This is a plain C# reference cast. A null Value yields null, and any other non-array
		// type throws InvalidCastException.
		return (c__st_rs_book_dt) v.Value;
	}
}
/// <summary>
/// Packs the fields into a new array in declaration order, each wrapped in its own PBAny, giving
/// fifteen elements. The explicit PBAny operator reads them back at positions 1 to 15, so both
/// methods must change together.
/// </summary>
public override PBUnboundedAnyArray ToUnboundedAnyArray() {
	PBUnboundedAnyArray array = new PBUnboundedAnyArray ();
	array.Add(new PBAny(this.s_book_dt));
	array.Add(new PBAny(this.s_method));
	array.Add(new PBAny(this.s_inc_sat));
	array.Add(new PBAny(this.s_inc_sun));
	array.Add(new PBAny(this.s_inc_hols));
	array.Add(new PBAny(this.s_inc_shols));
	array.Add(new PBAny(this.s_found));
	array.Add(new PBAny(this.s_resp_days));
	array.Add(new PBAny(this.s_resp_hrs));
	array.Add(new PBAny(this.s_resp_mins));
	array.Add(new PBAny(this.s_return));
	array.Add(new PBAny(this.s_prompt_for_time));
	array.Add(new PBAny(this.s_cal_code));
	array.Add(new PBAny(this.s_weekend));
	array.Add(new PBAny(this.s_assign_dt));
	return array;
}
	 /// <summary>
	 /// Each field starts at its type's DefaultValue. An instance built by the array reader keeps
	 /// that value for any field the reader does not set.
	 /// </summary>
	 public PBDateTime s_book_dt = PBDateTime.DefaultValue;
	 public PBString s_method = PBString.DefaultValue;
	 public PBString s_inc_sat = PBString.DefaultValue;
	 public PBString s_inc_sun = PBString.DefaultValue;
	 public PBString s_inc_hols = PBString.DefaultValue;
	 public PBString s_inc_shols = PBString.DefaultValue;
	 public PBString s_found = PBString.DefaultValue;
	 public PBLong s_resp_days = PBLong.DefaultValue;
	 public PBLong s_resp_hrs = PBLong.DefaultValue;
	 public PBLong s_resp_mins = PBLong.DefaultValue;
	 public PBString s_return = PBString.DefaultValue;
	 public PBString s_prompt_for_time = PBString.DefaultValue;
	 public PBString s_cal_code = PBString.DefaultValue;
	 public PBString s_weekend = PBString.DefaultValue;
	 public PBDateTime s_assign_dt = PBDateTime.DefaultValue;
}

/// <summary>
/// Sequential layout with Pack=1 keeps the fields in declaration order with no padding between them
/// when marshaled. The default CharSet marshals the string fields as ANSI. The field order and
/// types must match the native structure this is passed to.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__st_rs_book_dt_ansi {
	 public System.DateTime s_book_dt;
	 public string s_method;
	 public string s_inc_sat;
	 public string s_inc_sun;
	 public string s_inc_hols;
	 public string s_inc_shols;
	 public string s_found;
	 public int s_resp_days;
	 public int s_resp_hrs;
	 public int s_resp_mins;
	 public string s_return;
	 public string s_prompt_for_time;
	 public string s_cal_code;
	 public string s_weekend;
	 public System.DateTime s_assign_dt;
/// <summary>
/// Each assignment relies on implicit conversions from PBDateTime, PBString and PBLong to DateTime,
/// string and int. The reverse operator below depends on the opposite conversions.
/// </summary>
public static implicit operator c__st_rs_book_dt_ansi (c__st_rs_book_dt other) {
	return new c__st_rs_book_dt_ansi() { 
		s_book_dt = other.s_book_dt,
		s_method = other.s_method,
		s_inc_sat = other.s_inc_sat,
		s_inc_sun = other.s_inc_sun,
		s_inc_hols = other.s_inc_hols,
		s_inc_shols = other.s_inc_shols,
		s_found = other.s_found,
		s_resp_days = other.s_resp_days,
		s_resp_hrs = other.s_resp_hrs,
		s_resp_mins = other.s_resp_mins,
		s_return = other.s_return,
		s_prompt_for_time = other.s_prompt_for_time,
		s_cal_code = other.s_cal_code,
		s_weekend = other.s_weekend,
		s_assign_dt = other.s_assign_dt,
	};
}
public static implicit operator c__st_rs_book_dt (c__st_rs_book_dt_ansi other) {
	c__st_rs_book_dt ret = new c__st_rs_book_dt();
	ret.s_book_dt = other.s_book_dt;
	ret.s_method = other.s_method;
	ret.s_inc_sat = other.s_inc_sat;
	ret.s_inc_sun = other.s_inc_sun;
	ret.s_inc_hols = other.s_inc_hols;
	ret.s_inc_shols = other.s_inc_shols;
	ret.s_found = other.s_found;
	ret.s_resp_days = other.s_resp_days;
	ret.s_resp_hrs = other.s_resp_hrs;
	ret.s_resp_mins = other.s_resp_mins;
	ret.s_return = other.s_return;
	ret.s_prompt_for_time = other.s_prompt_for_time;
	ret.s_cal_code = other.s_cal_code;
	ret.s_weekend = other.s_weekend;
	ret.s_assign_dt = other.s_assign_dt;
	return ret;
}
}

/// <summary>
/// Same fields, order and packing as the ANSI struct. The only difference is CharSet.Unicode, which
/// marshals the string fields as wide strings.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__st_rs_book_dt_unicode {
	 public System.DateTime s_book_dt;
	 public string s_method;
	 public string s_inc_sat;
	 public string s_inc_sun;
	 public string s_inc_hols;
	 public string s_inc_shols;
	 public string s_found;
	 public int s_resp_days;
	 public int s_resp_hrs;
	 public int s_resp_mins;
	 public string s_return;
	 public string s_prompt_for_time;
	 public string s_cal_code;
	 public string s_weekend;
	 public System.DateTime s_assign_dt;
public static implicit operator c__st_rs_book_dt_unicode (c__st_rs_book_dt other) {
	return new c__st_rs_book_dt_unicode() { 
		s_book_dt = other.s_book_dt,
		s_method = other.s_method,
		s_inc_sat = other.s_inc_sat,
		s_inc_sun = other.s_inc_sun,
		s_inc_hols = other.s_inc_hols,
		s_inc_shols = other.s_inc_shols,
		s_found = other.s_found,
		s_resp_days = other.s_resp_days,
		s_resp_hrs = other.s_resp_hrs,
		s_resp_mins = other.s_resp_mins,
		s_return = other.s_return,
		s_prompt_for_time = other.s_prompt_for_time,
		s_cal_code = other.s_cal_code,
		s_weekend = other.s_weekend,
		s_assign_dt = other.s_assign_dt,
	};
}
public static implicit operator c__st_rs_book_dt (c__st_rs_book_dt_unicode other) {
	c__st_rs_book_dt ret = new c__st_rs_book_dt();
	ret.s_book_dt = other.s_book_dt;
	ret.s_method = other.s_method;
	ret.s_inc_sat = other.s_inc_sat;
	ret.s_inc_sun = other.s_inc_sun;
	ret.s_inc_hols = other.s_inc_hols;
	ret.s_inc_shols = other.s_inc_shols;
	ret.s_found = other.s_found;
	ret.s_resp_days = other.s_resp_days;
	ret.s_resp_hrs = other.s_resp_hrs;
	ret.s_resp_mins = other.s_resp_mins;
	ret.s_return = other.s_return;
	ret.s_prompt_for_time = other.s_prompt_for_time;
	ret.s_cal_code = other.s_cal_code;
	ret.s_weekend = other.s_weekend;
	ret.s_assign_dt = other.s_assign_dt;
	return ret;
}
}
