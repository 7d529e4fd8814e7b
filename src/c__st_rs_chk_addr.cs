/*
 * Holds one nineteen-field PowerBuilder structure and moves it between its PBStructure class, a
 * positional 1-based PBAny array, and an ANSI interop struct. The array reader and writer agree
 * only by position, so they must list fields in the same order. Every field also appears in Clone,
 * the struct and both struct conversions, so a change to the field list has to be repeated in all
 * of them.
 */
using Sybase.PowerBuilder;

[PBGroup("st_rs_chk_addr", PBGroupType.Structure, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__st_rs_chk_addr : PBStructure {
/// <summary>
/// Builds on base.Clone, then assigns all nineteen fields from this instance. A field left out
/// would appear in the clone at its DefaultValue.
/// </summary>
public override object Clone() {
		c__st_rs_chk_addr clone = (c__st_rs_chk_addr) base.Clone();
		clone.s_house_no = this.s_house_no;
		clone.s_suffix = this.s_suffix;
		clone.s_street = this.s_street;
		clone.s_type = this.s_type;
		clone.s_locality = this.s_locality;
		clone.s_address_id = this.s_address_id;
		clone.s_pcode = this.s_pcode;
		clone.s_return = this.s_return;
		clone.s_addr_ctr = this.s_addr_ctr;
		clone.s_xcoord = this.s_xcoord;
		clone.s_ycoord = this.s_ycoord;
		clone.s_prop_no = this.s_prop_no;
		clone.s_latitude = this.s_latitude;
		clone.s_longitude = this.s_longitude;
		clone.s_desc = this.s_desc;
		clone.s_location_id = this.s_location_id;
		clone.s_request_id = this.s_request_id;
		clone.s_name_id = this.s_name_id;
		clone.s_street_type = this.s_street_type;
	return clone;
}
/// <summary>
/// An unbounded array is unpacked by position. Anything else is treated as an already-boxed
/// instance and cast directly, which yields null for a null Value and throws InvalidCastException
/// for another type.
/// </summary>
public static explicit operator c__st_rs_chk_addr (PBAny v) {
  if (v.Value is PBUnboundedArray) {
	PBUnboundedArray value=  (PBUnboundedArray) (PBArray) v;
	c__st_rs_chk_addr ret = new c__st_rs_chk_addr();
	ret.s_house_no = (PBString) (PBAny) value[1];
	ret.s_suffix = (PBString) (PBAny) value[2];
	ret.s_street = (PBString) (PBAny) value[3];
	ret.s_type = (PBString) (PBAny) value[4];
	ret.s_locality = (PBString) (PBAny) value[5];
	// Positions 6, 9, 16, 17 and 18 are read as PBLong; all others are PBString. Casting an
	// element to the wrong PB type here would not match what ToUnboundedAnyArray stored at that
	// position.
	ret.s_address_id = (PBLong) (PBAny) value[6];
	ret.s_pcode = (PBString) (PBAny) value[7];
	ret.s_return = (PBString) (PBAny) value[8];
	ret.s_addr_ctr = (PBLong) (PBAny) value[9];
	ret.s_xcoord = (PBString) (PBAny) value[10];
	ret.s_ycoord = (PBString) (PBAny) value[11];
	ret.s_prop_no = (PBString) (PBAny) value[12];
	ret.s_latitude = (PBString) (PBAny) value[13];
	ret.s_longitude = (PBString) (PBAny) value[14];
	ret.s_desc = (PBString) (PBAny) value[15];
	ret.s_location_id = (PBLong) (PBAny) value[16];
	ret.s_request_id = (PBLong) (PBAny) value[17];
	ret.s_name_id = (PBLong) (PBAny) value[18];
	ret.s_street_type = (PBString) (PBAny) value[19];
		return ret;
	}
	else {
		return (c__st_rs_chk_addr) v.Value;
	}
}
/// <summary>
/// Writes fields in the same order the explicit operator reads them. The first Add becomes element
/// 1, so s_street_type, added last, lands at 19.
/// </summary>
public override PBUnboundedAnyArray ToUnboundedAnyArray() {
	PBUnboundedAnyArray array = new PBUnboundedAnyArray ();
	array.Add(new PBAny(this.s_house_no));
	array.Add(new PBAny(this.s_suffix));
	array.Add(new PBAny(this.s_street));
	array.Add(new PBAny(this.s_type));
	array.Add(new PBAny(this.s_locality));
	array.Add(new PBAny(this.s_address_id));
	array.Add(new PBAny(this.s_pcode));
	array.Add(new PBAny(this.s_return));
	array.Add(new PBAny(this.s_addr_ctr));
	array.Add(new PBAny(this.s_xcoord));
	array.Add(new PBAny(this.s_ycoord));
	array.Add(new PBAny(this.s_prop_no));
	array.Add(new PBAny(this.s_latitude));
	array.Add(new PBAny(this.s_longitude));
	array.Add(new PBAny(this.s_desc));
	array.Add(new PBAny(this.s_location_id));
	array.Add(new PBAny(this.s_request_id));
	array.Add(new PBAny(this.s_name_id));
	array.Add(new PBAny(this.s_street_type));
	return array;
}
	 /// <summary>
	 /// Fields not filled by a conversion keep these DefaultValue initial values.
	 /// </summary>
	 public PBString s_house_no = PBString.DefaultValue;
	 public PBString s_suffix = PBString.DefaultValue;
	 public PBString s_street = PBString.DefaultValue;
	 public PBString s_type = PBString.DefaultValue;
	 public PBString s_locality = PBString.DefaultValue;
	 public PBLong s_address_id = PBLong.DefaultValue;
	 public PBString s_pcode = PBString.DefaultValue;
	 public PBString s_return = PBString.DefaultValue;
	 public PBLong s_addr_ctr = PBLong.DefaultValue;
	 public PBString s_xcoord = PBString.DefaultValue;
	 public PBString s_ycoord = PBString.DefaultValue;
	 public PBString s_prop_no = PBString.DefaultValue;
	 public PBString s_latitude = PBString.DefaultValue;
	 public PBString s_longitude = PBString.DefaultValue;
	 public PBString s_desc = PBString.DefaultValue;
	 public PBLong s_location_id = PBLong.DefaultValue;
	 public PBLong s_request_id = PBLong.DefaultValue;
	 public PBLong s_name_id = PBLong.DefaultValue;
	 public PBString s_street_type = PBString.DefaultValue;
}

/// <summary>
/// Sequential layout with Pack=1 and the default ANSI CharSet fixes field order and removes padding
/// for marshaling. The string fields therefore go out as ANSI strings and the int fields in
/// declaration order.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__st_rs_chk_addr_ansi {
	 public string s_house_no;
	 public string s_suffix;
	 public string s_street;
	 public string s_type;
	 public string s_locality;
	 public int s_address_id;
	 public string s_pcode;
	 public string s_return;
	 public int s_addr_ctr;
	 public string s_xcoord;
	 public string s_ycoord;
	 public string s_prop_no;
	 public string s_latitude;
	 public string s_longitude;
	 public string s_desc;
	 public int s_location_id;
	 public int s_request_id;
	 public int s_name_id;
	 public string s_street_type;
/// <summary>
/// Copies field by field through the implicit conversions from PBString and PBLong to string and
/// int.
/// </summary>
public static implicit operator c__st_rs_chk_addr_ansi (c__st_rs_chk_addr other) {
	return new c__st_rs_chk_addr_ansi() { 
		s_house_no = other.s_house_no,
		s_suffix = other.s_suffix,
		s_street = other.s_street,
		s_type = other.s_type,
		s_locality = other.s_locality,
		s_address_id = other.s_address_id,
		s_pcode = other.s_pcode,
		s_return = other.s_return,
		s_addr_ctr = other.s_addr_ctr,
		s_xcoord = other.s_xcoord,
		s_ycoord = other.s_ycoord,
		s_prop_no = other.s_prop_no,
		s_latitude = other.s_latitude,
		s_longitude = other.s_longitude,
		s_desc = other.s_desc,
		s_location_id = other.s_location_id,
		s_request_id = other.s_request_id,
		s_name_id = other.s_name_id,
		s_street_type = other.s_street_type,
	};
}
/// <summary>
/// Builds a fresh class instance from the struct using the reverse implicit conversions. Base-class
/// state starts at its defaults rather than coming from any earlier instance.
/// </summary>
public static implicit operator c__st_rs_chk_addr (c__st_rs_chk_addr_ansi other) {
	c__st_rs_chk_addr ret = new c__st_rs_chk_addr();
	ret.s_house_no = other.s_house_no;
	ret.s_suffix = other.s_suffix;
	ret.s_street = other.s_street;
	ret.s_type = other.s_type;
	ret.s_locality = other.s_locality;
	ret.s_address_id = other.s_address_id;
	ret.s_pcode = other.s_pcode;
	ret.s_return = other.s_return;
	ret.s_addr_ctr = other.s_addr_ctr;
	ret.s_xcoord = other.s_xcoord;
	ret.s_ycoord = other.s_ycoord;
	ret.s_prop_no = other.s_prop_no;
	ret.s_latitude = other.s_latitude;
	ret.s_longitude = other.s_longitude;
	ret.s_desc = other.s_desc;
	ret.s_location_id = other.s_location_id;
	ret.s_request_id = other.s_request_id;
	ret.s_name_id = other.s_name_id;
	ret.s_street_type = other.s_street_type;
	return ret;
}
}
