/*
 * Holds two PowerBuilder structure classes, one for an area and provider lookup and one for an
 * assessment address, plus flat struct mirrors of them for marshaling, in ANSI and Unicode forms.
 * The structs have implicit conversions both ways that copy field by field, and they turn the
 * boolean flag into a short holding 1 or 0. The classes start each field at its type's default,
 * clone field by field, and convert to and from PBAny. That conversion is by position: the array
 * read in the explicit operator and the array built in ToUnboundedAnyArray use the same field
 * order, so adding or moving a field means editing the struct fields, both struct operators,
 * Clone, the unpacking and the packing together.
 */
using System.Linq;

using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack = 1 makes the declared field order the native layout with no
/// padding, so reordering fields changes what unmanaged code sees. With no CharSet given, C#
/// marshals these strings as ANSI.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__st_rs_area_prov_ansi
{
	public string s_area;
	public string s_subarea;
	public string s_provider;
	public string s_service;
	public string s_request;
	public string s_function;
	/// <summary>
	/// The flag is a short, not a bool, so it has a fixed two-byte layout. The conversions store 1
	/// for true and 0 for false.
	/// </summary>
	public short s_service_found;

	// from c__st_rs_area_prov
	public static implicit operator c__st_rs_area_prov_ansi(c__st_rs_area_prov other)
	{
		// The flag maps to 1 only when it equals PBBoolean.True. Anything else, false included,
		// maps to 0.
		return new c__st_rs_area_prov_ansi() { s_area = other.s_area, s_subarea = other.s_subarea, s_provider = other.s_provider, s_service = other.s_service, s_request = other.s_request, s_function = other.s_function, s_service_found = (short)((bool)(other.s_service_found == PBBoolean.True) ? PBInt.One : PBInt.Zero) };
	}
	// to c__st_rs_area_prov
	public static implicit operator c__st_rs_area_prov(c__st_rs_area_prov_ansi other)
	{
		c__st_rs_area_prov r = new c__st_rs_area_prov();
		r.s_area = other.s_area;
		r.s_subarea = other.s_subarea;
		r.s_provider = other.s_provider;
		r.s_service = other.s_service;
		r.s_request = other.s_request;
		r.s_function = other.s_function;
		// Only 0 maps back to False, so any nonzero short gives True. For example 5 becomes True,
		// and converting that result back gives 1, not 5.
		r.s_service_found = other.s_service_found == (short)PBInt.Zero ? PBBoolean.False : PBBoolean.True;
		return r;
	}
}
/// <summary>
/// Same fields in the same order as the ANSI form. CharSet.Unicode makes the strings marshal as
/// UTF-16, so pick the struct that matches the native side.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__st_rs_area_prov_unicode
{
	public string s_area;
	public string s_subarea;
	public string s_provider;
	public string s_service;
	public string s_request;
	public string s_function;
	public short s_service_found;

	// from c__st_rs_area_prov
	public static implicit operator c__st_rs_area_prov_unicode(c__st_rs_area_prov other)
	{
		// Same mapping as the ANSI struct: 1 only for PBBoolean.True, 0 otherwise.
		return new c__st_rs_area_prov_unicode() { s_area = other.s_area, s_subarea = other.s_subarea, s_provider = other.s_provider, s_service = other.s_service, s_request = other.s_request, s_function = other.s_function, s_service_found = (short)((bool)(other.s_service_found == PBBoolean.True) ? PBInt.One : PBInt.Zero) };
	}
	// to c__st_rs_area_prov
	public static implicit operator c__st_rs_area_prov(c__st_rs_area_prov_unicode other)
	{
		c__st_rs_area_prov r = new c__st_rs_area_prov();
		r.s_area = other.s_area;
		r.s_subarea = other.s_subarea;
		r.s_provider = other.s_provider;
		r.s_service = other.s_service;
		r.s_request = other.s_request;
		r.s_function = other.s_function;
		// Zero becomes False and any other value becomes True, as in the ANSI form.
		r.s_service_found = other.s_service_found == (short)PBInt.Zero ? PBBoolean.False : PBBoolean.True;
		return r;
	}
}
/// <summary>
/// Field order and types match c__st_rs_assno_addr. The three PBLong fields are int here, and every
/// other field is a string.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__st_rs_assno_addr_ansi
{
	public string s_house_no;
	public string s_house_full;
	public string s_street;
	public string s_type;
	public string s_locality;
	public string s_pcode;
	public string s_addr_desc;
	public string s_property_no;
	public string s_assess_no;
	public int s_street_id;
	public int s_address_id;
	public string s_legal_desc;
	public string s_street_name;
	public string s_street_type;
	public string s_locality_name;
	public int s_address_ctr;
	public string s_unit_no;
	public string s_street_suffix;

	// from c__st_rs_assno_addr
	public static implicit operator c__st_rs_assno_addr_ansi(c__st_rs_assno_addr other)
	{
		// Plain one-to-one copies. The PBString-to-string and PBLong-to-int steps rely on those
		// types' own conversions, and no field is validated or changed.
		return new c__st_rs_assno_addr_ansi() { s_house_no = other.s_house_no, s_house_full = other.s_house_full, s_street = other.s_street, s_type = other.s_type, s_locality = other.s_locality, s_pcode = other.s_pcode, s_addr_desc = other.s_addr_desc, s_property_no = other.s_property_no, s_assess_no = other.s_assess_no, s_street_id = other.s_street_id, s_address_id = other.s_address_id, s_legal_desc = other.s_legal_desc, s_street_name = other.s_street_name, s_street_type = other.s_street_type, s_locality_name = other.s_locality_name, s_address_ctr = other.s_address_ctr, s_unit_no = other.s_unit_no, s_street_suffix = other.s_street_suffix };
	}
	// to c__st_rs_assno_addr
	public static implicit operator c__st_rs_assno_addr(c__st_rs_assno_addr_ansi other)
	{
		// Builds a new class instance and then overwrites all 18 fields, so none of the class
		// defaults survive the conversion.
		c__st_rs_assno_addr r = new c__st_rs_assno_addr();
		r.s_house_no = other.s_house_no;
		r.s_house_full = other.s_house_full;
		r.s_street = other.s_street;
		r.s_type = other.s_type;
		r.s_locality = other.s_locality;
		r.s_pcode = other.s_pcode;
		r.s_addr_desc = other.s_addr_desc;
		r.s_property_no = other.s_property_no;
		r.s_assess_no = other.s_assess_no;
		r.s_street_id = other.s_street_id;
		r.s_address_id = other.s_address_id;
		r.s_legal_desc = other.s_legal_desc;
		r.s_street_name = other.s_street_name;
		r.s_street_type = other.s_street_type;
		r.s_locality_name = other.s_locality_name;
		r.s_address_ctr = other.s_address_ctr;
		r.s_unit_no = other.s_unit_no;
		r.s_street_suffix = other.s_street_suffix;
		return r;
	}
}
/// <summary>
/// Unicode twin of c__st_rs_assno_addr_ansi, with identical fields and order. Only the string
/// marshaling differs.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__st_rs_assno_addr_unicode
{
	public string s_house_no;
	public string s_house_full;
	public string s_street;
	public string s_type;
	public string s_locality;
	public string s_pcode;
	public string s_addr_desc;
	public string s_property_no;
	public string s_assess_no;
	public int s_street_id;
	public int s_address_id;
	public string s_legal_desc;
	public string s_street_name;
	public string s_street_type;
	public string s_locality_name;
	public int s_address_ctr;
	public string s_unit_no;
	public string s_street_suffix;

	// from c__st_rs_assno_addr
	public static implicit operator c__st_rs_assno_addr_unicode(c__st_rs_assno_addr other)
	{
		return new c__st_rs_assno_addr_unicode() { s_house_no = other.s_house_no, s_house_full = other.s_house_full, s_street = other.s_street, s_type = other.s_type, s_locality = other.s_locality, s_pcode = other.s_pcode, s_addr_desc = other.s_addr_desc, s_property_no = other.s_property_no, s_assess_no = other.s_assess_no, s_street_id = other.s_street_id, s_address_id = other.s_address_id, s_legal_desc = other.s_legal_desc, s_street_name = other.s_street_name, s_street_type = other.s_street_type, s_locality_name = other.s_locality_name, s_address_ctr = other.s_address_ctr, s_unit_no = other.s_unit_no, s_street_suffix = other.s_street_suffix };
	}
	// to c__st_rs_assno_addr
	public static implicit operator c__st_rs_assno_addr(c__st_rs_assno_addr_unicode other)
	{
		// Mirrors the ANSI conversion. Keep the two in step when fields change.
		c__st_rs_assno_addr r = new c__st_rs_assno_addr();
		r.s_house_no = other.s_house_no;
		r.s_house_full = other.s_house_full;
		r.s_street = other.s_street;
		r.s_type = other.s_type;
		r.s_locality = other.s_locality;
		r.s_pcode = other.s_pcode;
		r.s_addr_desc = other.s_addr_desc;
		r.s_property_no = other.s_property_no;
		r.s_assess_no = other.s_assess_no;
		r.s_street_id = other.s_street_id;
		r.s_address_id = other.s_address_id;
		r.s_legal_desc = other.s_legal_desc;
		r.s_street_name = other.s_street_name;
		r.s_street_type = other.s_street_type;
		r.s_locality_name = other.s_locality_name;
		r.s_address_ctr = other.s_address_ctr;
		r.s_unit_no = other.s_unit_no;
		r.s_street_suffix = other.s_street_suffix;
		return r;
	}
}
/// <summary>
/// Unicode mirror of c__st_rs_addr_out. Its nested property_dets is also held in Unicode form, so
/// the whole graph marshals with one character set.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__st_rs_addr_out_unicode
{
	public decimal address_id;
	public string addr_line_1;
	public string addr_line_2;
	public string property_no;
	public string assess_no;
	public string municip_txt;
	public string confide_ind;
	public string area_grp_txt;
	public string road_type_txt;
	public string name_txt;
	public int name_id;
	public string road_resp_txt;
	public string gis_x_coord;
	public string gis_y_coord;
	public int udf_cnt;
	public int notes_cnt;
	/// <summary>
	/// The nested structure sits inline in the sequential layout, so its size and field order are
	/// part of this struct's layout.
	/// </summary>
	public c__st_proprating_property_unicode property_dets;
	public int audit_cnt;
	public int request_cnt;

	// from c__st_rs_addr_out
	public static implicit operator c__st_rs_addr_out_unicode(c__st_rs_addr_out other)
	{
		// Scalar fields copy directly. property_dets goes through the explicit conversion to its
		// Unicode struct form, so its own field rules apply here.
		return new c__st_rs_addr_out_unicode() { address_id = other.address_id, addr_line_1 = other.addr_line_1, addr_line_2 = other.addr_line_2, property_no = other.property_no, assess_no = other.assess_no, municip_txt = other.municip_txt, confide_ind = other.confide_ind, area_grp_txt = other.area_grp_txt, road_type_txt = other.road_type_txt, name_txt = other.name_txt, name_id = other.name_id, road_resp_txt = other.road_resp_txt, gis_x_coord = other.gis_x_coord, gis_y_coord = other.gis_y_coord, udf_cnt = other.udf_cnt, notes_cnt = other.notes_cnt, property_dets = (c__st_proprating_property_unicode)other.property_dets, audit_cnt = other.audit_cnt, request_cnt = other.request_cnt };
	}
	// to c__st_rs_addr_out
	public static implicit operator c__st_rs_addr_out(c__st_rs_addr_out_unicode other)
	{
		c__st_rs_addr_out r = new c__st_rs_addr_out();
		r.address_id = other.address_id;
		r.addr_line_1 = other.addr_line_1;
		r.addr_line_2 = other.addr_line_2;
		r.property_no = other.property_no;
		r.assess_no = other.assess_no;
		r.municip_txt = other.municip_txt;
		r.confide_ind = other.confide_ind;
		r.area_grp_txt = other.area_grp_txt;
		r.road_type_txt = other.road_type_txt;
		r.name_txt = other.name_txt;
		r.name_id = other.name_id;
		r.road_resp_txt = other.road_resp_txt;
		r.gis_x_coord = other.gis_x_coord;
		r.gis_y_coord = other.gis_y_coord;
		r.udf_cnt = other.udf_cnt;
		r.notes_cnt = other.notes_cnt;
		// The nested struct is turned back into its class form through that type's explicit
		// conversion before being stored.
		r.property_dets = (c__st_proprating_property)other.property_dets;
		r.audit_cnt = other.audit_cnt;
		r.request_cnt = other.request_cnt;
		return r;
	}
}


/// <summary>
/// The attribute binds this class to the PowerBuilder structure name st_rs_area_prov.
/// </summary>
[Sybase.PowerBuilder.PBGroup("st_rs_area_prov", Sybase.PowerBuilder.PBGroupType.Structure, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__st_rs_area_prov : PBStructure
{
	public PBString s_area = PBString.DefaultValue;

	public PBString s_subarea = PBString.DefaultValue;

	public PBString s_provider = PBString.DefaultValue;

	public PBString s_service = PBString.DefaultValue;

	public PBString s_request = PBString.DefaultValue;

	public PBString s_function = PBString.DefaultValue;

	/// <summary>
	/// The only non-string field. The struct forms store it as a short.
	/// </summary>
	public PBBoolean s_service_found = PBBoolean.DefaultValue;

	/// <summary>
	/// Nothing happens here. Every field comes from its initializer.
	/// </summary>
	public c__st_rs_area_prov() { }

	public override object Clone()
	{
		// base.Clone supplies the new object. Each field is then set from this instance, so a new
		// field must be added here too or the clone keeps whatever base.Clone left.
		c__st_rs_area_prov clone = (c__st_rs_area_prov)base.Clone();
		clone.s_area = this.s_area;
		clone.s_subarea = this.s_subarea;
		clone.s_provider = this.s_provider;
		clone.s_service = this.s_service;
		clone.s_request = this.s_request;
		clone.s_function = this.s_function;
		clone.s_service_found = this.s_service_found;
		return clone;
	}

	public static explicit operator c__st_rs_area_prov(PBAny v)
	{
		// Two inputs are accepted. One is a PowerBuilder array whose elements are the fields in
		// declaration order. The other is a PBAny that already wraps a c__st_rs_area_prov.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray val = (PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
			c__st_rs_area_prov ret = new c__st_rs_area_prov();
			// Indexes start at 1 and follow the Add order in ToUnboundedAnyArray: 1 is s_area, and
			// so on up to 7, which is s_service_found.
			ret.s_area = (PBString)(PBAny)val[1];
			ret.s_subarea = (PBString)(PBAny)val[2];
			ret.s_provider = (PBString)(PBAny)val[3];
			ret.s_service = (PBString)(PBAny)val[4];
			ret.s_request = (PBString)(PBAny)val[5];
			ret.s_function = (PBString)(PBAny)val[6];
			ret.s_service_found = (PBBoolean)(PBAny)val[7];

			return ret;
		}
		else
		{
			// This is a plain reference cast. A wrapped null returns null, and a wrapped value of
			// another type throws InvalidCastException.
			return (c__st_rs_area_prov)v.Value;
		}
	}

	/// <summary>
	/// Packs the fields in declaration order, so the explicit operator above can rebuild the
	/// structure from the result by position.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(this.s_area));
		ret.Add(new PBAny(this.s_subarea));
		ret.Add(new PBAny(this.s_provider));
		ret.Add(new PBAny(this.s_service));
		ret.Add(new PBAny(this.s_request));
		ret.Add(new PBAny(this.s_function));
		ret.Add(new PBAny(this.s_service_found));

		return ret;
	}

}

/// <summary>
/// Binds this class to the PowerBuilder structure name st_rs_assno_addr.
/// </summary>
[Sybase.PowerBuilder.PBGroup("st_rs_assno_addr", Sybase.PowerBuilder.PBGroupType.Structure, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__st_rs_assno_addr : PBStructure
{
	public PBString s_house_no = PBString.DefaultValue;

	public PBString s_house_full = PBString.DefaultValue;

	public PBString s_street = PBString.DefaultValue;

	public PBString s_type = PBString.DefaultValue;

	public PBString s_locality = PBString.DefaultValue;

	public PBString s_pcode = PBString.DefaultValue;

	public PBString s_addr_desc = PBString.DefaultValue;

	public PBString s_property_no = PBString.DefaultValue;

	public PBString s_assess_no = PBString.DefaultValue;

	/// <summary>
	/// s_street_id, s_address_id and s_address_ctr are the only PBLong fields. They are ints in the
	/// struct mirrors.
	/// </summary>
	public PBLong s_street_id = PBLong.DefaultValue;

	public PBLong s_address_id = PBLong.DefaultValue;

	public PBString s_legal_desc = PBString.DefaultValue;

	public PBString s_street_name = PBString.DefaultValue;

	public PBString s_street_type = PBString.DefaultValue;

	public PBString s_locality_name = PBString.DefaultValue;

	public PBLong s_address_ctr = PBLong.DefaultValue;

	public PBString s_unit_no = PBString.DefaultValue;

	public PBString s_street_suffix = PBString.DefaultValue;

	/// <summary>
	/// Empty constructor. Every field starts at its type's default value.
	/// </summary>
	public c__st_rs_assno_addr() { }

	public override object Clone()
	{
		// Same pattern as the area and provider clone: base.Clone, then all 18 fields set from
		// this instance.
		c__st_rs_assno_addr clone = (c__st_rs_assno_addr)base.Clone();
		clone.s_house_no = this.s_house_no;
		clone.s_house_full = this.s_house_full;
		clone.s_street = this.s_street;
		clone.s_type = this.s_type;
		clone.s_locality = this.s_locality;
		clone.s_pcode = this.s_pcode;
		clone.s_addr_desc = this.s_addr_desc;
		clone.s_property_no = this.s_property_no;
		clone.s_assess_no = this.s_assess_no;
		clone.s_street_id = this.s_street_id;
		clone.s_address_id = this.s_address_id;
		clone.s_legal_desc = this.s_legal_desc;
		clone.s_street_name = this.s_street_name;
		clone.s_street_type = this.s_street_type;
		clone.s_locality_name = this.s_locality_name;
		clone.s_address_ctr = this.s_address_ctr;
		clone.s_unit_no = this.s_unit_no;
		clone.s_street_suffix = this.s_street_suffix;
		return clone;
	}

	public static explicit operator c__st_rs_assno_addr(PBAny v)
	{
		// Accepts either an 18-element PowerBuilder array or a PBAny wrapping an existing
		// instance.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray val = (PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
			c__st_rs_assno_addr ret = new c__st_rs_assno_addr();
			// Positions run from 1 to 18 in declaration order. For example val[10] becomes
			// s_street_id, val[11] s_address_id and val[16] s_address_ctr. Those three are read as
			// PBLong, and every other position as PBString.
			ret.s_house_no = (PBString)(PBAny)val[1];
			ret.s_house_full = (PBString)(PBAny)val[2];
			ret.s_street = (PBString)(PBAny)val[3];
			ret.s_type = (PBString)(PBAny)val[4];
			ret.s_locality = (PBString)(PBAny)val[5];
			ret.s_pcode = (PBString)(PBAny)val[6];
			ret.s_addr_desc = (PBString)(PBAny)val[7];
			ret.s_property_no = (PBString)(PBAny)val[8];
			ret.s_assess_no = (PBString)(PBAny)val[9];
			ret.s_street_id = (PBLong)(PBAny)val[10];
			ret.s_address_id = (PBLong)(PBAny)val[11];
			ret.s_legal_desc = (PBString)(PBAny)val[12];
			ret.s_street_name = (PBString)(PBAny)val[13];
			ret.s_street_type = (PBString)(PBAny)val[14];
			ret.s_locality_name = (PBString)(PBAny)val[15];
			ret.s_address_ctr = (PBLong)(PBAny)val[16];
			ret.s_unit_no = (PBString)(PBAny)val[17];
			ret.s_street_suffix = (PBString)(PBAny)val[18];

			return ret;
		}
		else
		{
			// Reference cast: null passes through as null, and any other wrapped type throws
			// InvalidCastException.
			return (c__st_rs_assno_addr)v.Value;
		}
	}

	/// <summary>
	/// The Add order must stay identical to the positions read in the explicit operator. Swapping
	/// two lines here would silently put values in the wrong fields when the array is read back.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(this.s_house_no));
		ret.Add(new PBAny(this.s_house_full));
		ret.Add(new PBAny(this.s_street));
		ret.Add(new PBAny(this.s_type));
		ret.Add(new PBAny(this.s_locality));
		ret.Add(new PBAny(this.s_pcode));
		ret.Add(new PBAny(this.s_addr_desc));
		ret.Add(new PBAny(this.s_property_no));
		ret.Add(new PBAny(this.s_assess_no));
		ret.Add(new PBAny(this.s_street_id));
		ret.Add(new PBAny(this.s_address_id));
		ret.Add(new PBAny(this.s_legal_desc));
		ret.Add(new PBAny(this.s_street_name));
		ret.Add(new PBAny(this.s_street_type));
		ret.Add(new PBAny(this.s_locality_name));
		ret.Add(new PBAny(this.s_address_ctr));
		ret.Add(new PBAny(this.s_unit_no));
		ret.Add(new PBAny(this.s_street_suffix));

		return ret;
	}

}
