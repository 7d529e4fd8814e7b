/*
 * Defines four PowerBuilder structures (st_rs_other_addr, st_rs_prop_addr, st_rs_prop_retn and
 * st_rs_req_final), and for each one a PBStructure class plus ANSI and Unicode struct mirrors with
 * sequential layout. Implicit operators copy values field by field between the class and each
 * mirror, turning PB wrapper types into plain .NET types and back. An explicit operator rebuilds
 * the class from a PBAny that holds either the class itself or a positional unbounded array.
 * ToUnboundedAnyArray produces that positional array in the same field order. No state is shared
 * between the types, so the field order must be kept the same in all five places of each group.
 */
using System;
using Sybase.PowerBuilder;
using System.ComponentModel;
using System.Runtime.InteropServices;

#region c__st_rs_other_addr
/// <summary>
/// Sequential layout with Pack = 1 places fields in declaration order with no alignment padding, so
/// reordering or inserting fields changes the layout the struct is marshaled to; CharSet.Ansi makes
/// the string fields marshal as single-byte character text.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__st_rs_other_addr_ansi
{
    public string s_house_number;
    public string s_house_no_suffix;
    public string s_street_code;
    public string s_type_code;
    public string s_locality_code;
    public string s_district_code;
    public string s_country_code;
    public string s_postcode;
    public string s_rural_ind;
    public string s_property_no;
    public string s_addr_description;
    /// <summary>
    /// PBLong values travel as 32-bit int in this mirror, and the operators below cast between the
    /// two types.
    /// </summary>
    public int s_address_id;
    public int s_other_id;
    public string s_conf_ind;
    /// <summary>
    /// Builds the ANSI mirror from the class by casting each PB wrapper to its .NET type, one
    /// assignment per field; a field left out here keeps its struct default (null for string, 0 for
    /// int).
    /// </summary>
    public static implicit operator c__st_rs_other_addr_ansi(c__st_rs_other_addr other)
    {
        return new c__st_rs_other_addr_ansi()
        {
            s_house_number = (string)other.s_house_number,
            s_house_no_suffix = (string)other.s_house_no_suffix,
            s_street_code = (string)other.s_street_code,
            s_type_code = (string)other.s_type_code,
            s_locality_code = (string)other.s_locality_code,
            s_district_code = (string)other.s_district_code,
            s_country_code = (string)other.s_country_code,
            s_postcode = (string)other.s_postcode,
            s_rural_ind = (string)other.s_rural_ind,
            s_property_no = (string)other.s_property_no,
            s_addr_description = (string)other.s_addr_description,
            s_address_id = (int)other.s_address_id,
            s_other_id = (int)other.s_other_id,
            s_conf_ind = (string)other.s_conf_ind,
        };
    }
    /// <summary>
    /// Reverse direction: creates a fresh class instance and wraps each .NET value in PBString or
    /// PBLong; a class field not assigned here keeps its inline PB default.
    /// </summary>
    public static implicit operator c__st_rs_other_addr(c__st_rs_other_addr_ansi other)
    {
        var o = new c__st_rs_other_addr();
        o.s_house_number = (PBString)other.s_house_number;
        o.s_house_no_suffix = (PBString)other.s_house_no_suffix;
        o.s_street_code = (PBString)other.s_street_code;
        o.s_type_code = (PBString)other.s_type_code;
        o.s_locality_code = (PBString)other.s_locality_code;
        o.s_district_code = (PBString)other.s_district_code;
        o.s_country_code = (PBString)other.s_country_code;
        o.s_postcode = (PBString)other.s_postcode;
        o.s_rural_ind = (PBString)other.s_rural_ind;
        o.s_property_no = (PBString)other.s_property_no;
        o.s_addr_description = (PBString)other.s_addr_description;
        o.s_address_id = (PBLong)other.s_address_id;
        o.s_other_id = (PBLong)other.s_other_id;
        o.s_conf_ind = (PBString)other.s_conf_ind;
        return o;
    }
}

/// <summary>
/// Same fields, order and conversions as the ANSI mirror; only CharSet differs, so strings marshal
/// as two-byte Unicode text. A change to one mirror has to be repeated in the other or the two
/// layouts drift apart.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__st_rs_other_addr_unicode
{
    public string s_house_number;
    public string s_house_no_suffix;
    public string s_street_code;
    public string s_type_code;
    public string s_locality_code;
    public string s_district_code;
    public string s_country_code;
    public string s_postcode;
    public string s_rural_ind;
    public string s_property_no;
    public string s_addr_description;
    public int s_address_id;
    public int s_other_id;
    public string s_conf_ind;
    /// <summary>
    /// Class-to-Unicode copy, the counterpart of the ANSI operator above with identical casts.
    /// </summary>
    public static implicit operator c__st_rs_other_addr_unicode(c__st_rs_other_addr other)
    {
        return new c__st_rs_other_addr_unicode()
        {
            s_house_number = (string)other.s_house_number,
            s_house_no_suffix = (string)other.s_house_no_suffix,
            s_street_code = (string)other.s_street_code,
            s_type_code = (string)other.s_type_code,
            s_locality_code = (string)other.s_locality_code,
            s_district_code = (string)other.s_district_code,
            s_country_code = (string)other.s_country_code,
            s_postcode = (string)other.s_postcode,
            s_rural_ind = (string)other.s_rural_ind,
            s_property_no = (string)other.s_property_no,
            s_addr_description = (string)other.s_addr_description,
            s_address_id = (int)other.s_address_id,
            s_other_id = (int)other.s_other_id,
            s_conf_ind = (string)other.s_conf_ind,
        };
    }
    /// <summary>
    /// Unicode-to-class copy; each value is wrapped back into its PB type on a new instance.
    /// </summary>
    public static implicit operator c__st_rs_other_addr(c__st_rs_other_addr_unicode other)
    {
        var o = new c__st_rs_other_addr();
        o.s_house_number = (PBString)other.s_house_number;
        o.s_house_no_suffix = (PBString)other.s_house_no_suffix;
        o.s_street_code = (PBString)other.s_street_code;
        o.s_type_code = (PBString)other.s_type_code;
        o.s_locality_code = (PBString)other.s_locality_code;
        o.s_district_code = (PBString)other.s_district_code;
        o.s_country_code = (PBString)other.s_country_code;
        o.s_postcode = (PBString)other.s_postcode;
        o.s_rural_ind = (PBString)other.s_rural_ind;
        o.s_property_no = (PBString)other.s_property_no;
        o.s_addr_description = (PBString)other.s_addr_description;
        o.s_address_id = (PBLong)other.s_address_id;
        o.s_other_id = (PBLong)other.s_other_id;
        o.s_conf_ind = (PBString)other.s_conf_ind;
        return o;
    }
}

/// <summary>
/// PB-side form of the structure; the attribute registers it under the PowerBuilder name
/// st_rs_other_addr as a Structure group, and its 14 fields start at PB defaults through inline
/// initializers because the constructor region is empty.
/// </summary>
[PBGroupAttribute("st_rs_other_addr", PBGroupType.Structure, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__st_rs_other_addr : PBStructure
{
    #region Constructor
    #endregion

    /// <summary>
    /// base.Clone produces the copy, then each of the 14 fields is assigned from this instance, so
    /// a field added to the class also needs a line here for the clone to carry its value.
    /// </summary>
    public override object Clone()
    {
        c__st_rs_other_addr temp = (c__st_rs_other_addr)base.Clone();
        temp.s_house_number = this.s_house_number;
        temp.s_house_no_suffix = this.s_house_no_suffix;
        temp.s_street_code = this.s_street_code;
        temp.s_type_code = this.s_type_code;
        temp.s_locality_code = this.s_locality_code;
        temp.s_district_code = this.s_district_code;
        temp.s_country_code = this.s_country_code;
        temp.s_postcode = this.s_postcode;
        temp.s_rural_ind = this.s_rural_ind;
        temp.s_property_no = this.s_property_no;
        temp.s_addr_description = this.s_addr_description;
        temp.s_address_id = this.s_address_id;
        temp.s_other_id = this.s_other_id;
        temp.s_conf_ind = this.s_conf_ind;
        return temp;
    }
    /// <summary>
    /// Accepts two shapes of PBAny: an unbounded array is read positionally, and any other content
    /// is cast straight to this class, which throws if the value is of another type.
    /// </summary>
    public static explicit operator c__st_rs_other_addr(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            // The PBAny is converted to PBArray first and then narrowed, since the branch has
            // already checked that Value is an unbounded array.
            PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
            var o = new c__st_rs_other_addr();
            // Positions are one-based and match the Add order in ToUnboundedAnyArray: array[1] is
            // s_house_number and array[14] is s_conf_ind.
            o.s_house_number = (PBString)(PBAny)array[1];
            o.s_house_no_suffix = (PBString)(PBAny)array[2];
            o.s_street_code = (PBString)(PBAny)array[3];
            o.s_type_code = (PBString)(PBAny)array[4];
            o.s_locality_code = (PBString)(PBAny)array[5];
            o.s_district_code = (PBString)(PBAny)array[6];
            o.s_country_code = (PBString)(PBAny)array[7];
            o.s_postcode = (PBString)(PBAny)array[8];
            o.s_rural_ind = (PBString)(PBAny)array[9];
            o.s_property_no = (PBString)(PBAny)array[10];
            o.s_addr_description = (PBString)(PBAny)array[11];
            // Positions 12 and 13 are read as PBLong, so the array must hold numbers at those
            // places; strings there would fail the cast.
            o.s_address_id = (PBLong)(PBAny)array[12];
            o.s_other_id = (PBLong)(PBAny)array[13];
            o.s_conf_ind = (PBString)(PBAny)array[14];
            return o;
        }
        else return (c__st_rs_other_addr)v.Value;
    }
    /// <summary>
    /// Packs the 14 fields into a new array in declaration order, each wrapped in PBAny; the first
    /// Add is the value the explicit operator reads back from array[1].
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray array = new PBUnboundedAnyArray();
        array.Add(new PBAny(this.s_house_number));
        array.Add(new PBAny(this.s_house_no_suffix));
        array.Add(new PBAny(this.s_street_code));
        array.Add(new PBAny(this.s_type_code));
        array.Add(new PBAny(this.s_locality_code));
        array.Add(new PBAny(this.s_district_code));
        array.Add(new PBAny(this.s_country_code));
        array.Add(new PBAny(this.s_postcode));
        array.Add(new PBAny(this.s_rural_ind));
        array.Add(new PBAny(this.s_property_no));
        array.Add(new PBAny(this.s_addr_description));
        array.Add(new PBAny(this.s_address_id));
        array.Add(new PBAny(this.s_other_id));
        array.Add(new PBAny(this.s_conf_ind));
        return array;
    }
    #region Instance Variables
    /// <summary>
    /// Inline defaults stand in for a constructor, so a new instance, or one filled by the
    /// operators above, starts from PB default values.
    /// </summary>
    public PBString s_house_number = PBString.DefaultValue;
    public PBString s_house_no_suffix = PBString.DefaultValue;
    public PBString s_street_code = PBString.DefaultValue;
    public PBString s_type_code = PBString.DefaultValue;
    public PBString s_locality_code = PBString.DefaultValue;
    public PBString s_district_code = PBString.DefaultValue;
    public PBString s_country_code = PBString.DefaultValue;
    public PBString s_postcode = PBString.DefaultValue;
    public PBString s_rural_ind = PBString.DefaultValue;
    public PBString s_property_no = PBString.DefaultValue;
    public PBString s_addr_description = PBString.DefaultValue;
    public PBLong s_address_id = PBLong.DefaultValue;
    public PBLong s_other_id = PBLong.DefaultValue;
    public PBString s_conf_ind = PBString.DefaultValue;
    #endregion
}
#endregion

#region c__st_rs_prop_addr
/// <summary>
/// ANSI mirror of st_rs_prop_addr; its PBBoolean field is carried as a 16-bit short because the
/// conversion below encodes it as 1 or 0.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__st_rs_prop_addr_ansi
{
    /// <summary>
    /// Holds 1 for true and 0 for false on the class-to-struct path; the reverse path reads any
    /// nonzero value as true.
    /// </summary>
    public short s_client_prop;
    public string s_property_no;
    public string s_use_prop;
    public string s_prefix;
    public string s_suffix;
    public int s_ass_int_id;
    /// <summary>
    /// s_client_prop is compared with true and mapped to PBInt.One or PBInt.Zero before narrowing
    /// to short: a true flag becomes 1, and false or any other value that does not equal true
    /// becomes 0.
    /// </summary>
    public static implicit operator c__st_rs_prop_addr_ansi(c__st_rs_prop_addr other)
    {
        return new c__st_rs_prop_addr_ansi()
        {
            s_client_prop = (short)(other.s_client_prop == (PBBoolean)true ? PBInt.One : PBInt.Zero),
            s_property_no = (string)other.s_property_no,
            s_use_prop = (string)other.s_use_prop,
            s_prefix = (string)other.s_prefix,
            s_suffix = (string)other.s_suffix,
            s_ass_int_id = (int)other.s_ass_int_id,
        };
    }
    /// <summary>
    /// Zero maps to PBBoolean.False and any other short to True, so a native value of 5 arrives as
    /// True and goes back out as 1; only the zero versus nonzero difference survives a round trip.
    /// </summary>
    public static implicit operator c__st_rs_prop_addr(c__st_rs_prop_addr_ansi other)
    {
        var o = new c__st_rs_prop_addr();
        o.s_client_prop = other.s_client_prop == 0 ? PBBoolean.False : PBBoolean.True;
        o.s_property_no = (PBString)other.s_property_no;
        o.s_use_prop = (PBString)other.s_use_prop;
        o.s_prefix = (PBString)other.s_prefix;
        o.s_suffix = (PBString)other.s_suffix;
        o.s_ass_int_id = (PBLong)other.s_ass_int_id;
        return o;
    }
}

/// <summary>
/// Unicode twin of the ANSI mirror, with the same short encoding for s_client_prop and the same
/// field order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__st_rs_prop_addr_unicode
{
    public short s_client_prop;
    public string s_property_no;
    public string s_use_prop;
    public string s_prefix;
    public string s_suffix;
    public int s_ass_int_id;
    /// <summary>
    /// Same 1/0 encoding of s_client_prop as the ANSI operator; the remaining five fields are plain
    /// casts.
    /// </summary>
    public static implicit operator c__st_rs_prop_addr_unicode(c__st_rs_prop_addr other)
    {
        return new c__st_rs_prop_addr_unicode()
        {
            s_client_prop = (short)(other.s_client_prop == (PBBoolean)true ? PBInt.One : PBInt.Zero),
            s_property_no = (string)other.s_property_no,
            s_use_prop = (string)other.s_use_prop,
            s_prefix = (string)other.s_prefix,
            s_suffix = (string)other.s_suffix,
            s_ass_int_id = (int)other.s_ass_int_id,
        };
    }
    /// <summary>
    /// Zero becomes False and nonzero becomes True, the same rule as the ANSI version.
    /// </summary>
    public static implicit operator c__st_rs_prop_addr(c__st_rs_prop_addr_unicode other)
    {
        var o = new c__st_rs_prop_addr();
        o.s_client_prop = other.s_client_prop == 0 ? PBBoolean.False : PBBoolean.True;
        o.s_property_no = (PBString)other.s_property_no;
        o.s_use_prop = (PBString)other.s_use_prop;
        o.s_prefix = (PBString)other.s_prefix;
        o.s_suffix = (PBString)other.s_suffix;
        o.s_ass_int_id = (PBLong)other.s_ass_int_id;
        return o;
    }
}

/// <summary>
/// PB-side st_rs_prop_addr with six fields; s_client_prop is a real PBBoolean here, unlike the
/// short in both mirrors.
/// </summary>
[PBGroupAttribute("st_rs_prop_addr", PBGroupType.Structure, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__st_rs_prop_addr : PBStructure
{
    #region Constructor
    #endregion

    /// <summary>
    /// Copies the six fields onto the object returned by base.Clone; keep this list in step with
    /// the field list.
    /// </summary>
    public override object Clone()
    {
        c__st_rs_prop_addr temp = (c__st_rs_prop_addr)base.Clone();
        temp.s_client_prop = this.s_client_prop;
        temp.s_property_no = this.s_property_no;
        temp.s_use_prop = this.s_use_prop;
        temp.s_prefix = this.s_prefix;
        temp.s_suffix = this.s_suffix;
        temp.s_ass_int_id = this.s_ass_int_id;
        return temp;
    }
    /// <summary>
    /// Unbounded arrays are read by position 1 to 6; any other content must already be this class.
    /// </summary>
    public static explicit operator c__st_rs_prop_addr(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
            var o = new c__st_rs_prop_addr();
            // Position 1 must hold a boolean value in PBAny form, since the cast is to PBBoolean
            // and not from the 0/1 short used by the struct mirrors.
            o.s_client_prop = (PBBoolean)(PBAny)array[1];
            o.s_property_no = (PBString)(PBAny)array[2];
            o.s_use_prop = (PBString)(PBAny)array[3];
            o.s_prefix = (PBString)(PBAny)array[4];
            o.s_suffix = (PBString)(PBAny)array[5];
            o.s_ass_int_id = (PBLong)(PBAny)array[6];
            return o;
        }
        else return (c__st_rs_prop_addr)v.Value;
    }
    /// <summary>
    /// Writes s_client_prop first and s_ass_int_id last, giving the six positions the explicit
    /// operator expects.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray array = new PBUnboundedAnyArray();
        array.Add(new PBAny(this.s_client_prop));
        array.Add(new PBAny(this.s_property_no));
        array.Add(new PBAny(this.s_use_prop));
        array.Add(new PBAny(this.s_prefix));
        array.Add(new PBAny(this.s_suffix));
        array.Add(new PBAny(this.s_ass_int_id));
        return array;
    }
    #region Instance Variables
    /// <summary>
    /// The flag starts at PBBoolean.DefaultValue; the struct operators turn whatever it holds into
    /// 1 or 0.
    /// </summary>
    public PBBoolean s_client_prop = PBBoolean.DefaultValue;
    public PBString s_property_no = PBString.DefaultValue;
    public PBString s_use_prop = PBString.DefaultValue;
    public PBString s_prefix = PBString.DefaultValue;
    public PBString s_suffix = PBString.DefaultValue;
    public PBLong s_ass_int_id = PBLong.DefaultValue;
    #endregion
}
#endregion

#region c__st_rs_prop_retn
/// <summary>
/// ANSI mirror of st_rs_prop_retn: two 32-bit ints followed by four strings, in the order the class
/// declares them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__st_rs_prop_retn_ansi
{
    public int s_ass_int_id;
    public int s_count;
    public string s_use;
    public string s_ass_id;
    public string prop_db_status;
    public string prop_db_message;
    /// <summary>
    /// Straight field copy: the PBLong values become int and the PBString values become string.
    /// </summary>
    public static implicit operator c__st_rs_prop_retn_ansi(c__st_rs_prop_retn other)
    {
        return new c__st_rs_prop_retn_ansi()
        {
            s_ass_int_id = (int)other.s_ass_int_id,
            s_count = (int)other.s_count,
            s_use = (string)other.s_use,
            s_ass_id = (string)other.s_ass_id,
            prop_db_status = (string)other.prop_db_status,
            prop_db_message = (string)other.prop_db_message,
        };
    }
    /// <summary>
    /// Rebuilds the class from the mirror, wrapping the two ints in PBLong and the four strings in
    /// PBString.
    /// </summary>
    public static implicit operator c__st_rs_prop_retn(c__st_rs_prop_retn_ansi other)
    {
        var o = new c__st_rs_prop_retn();
        o.s_ass_int_id = (PBLong)other.s_ass_int_id;
        o.s_count = (PBLong)other.s_count;
        o.s_use = (PBString)other.s_use;
        o.s_ass_id = (PBString)other.s_ass_id;
        o.prop_db_status = (PBString)other.prop_db_status;
        o.prop_db_message = (PBString)other.prop_db_message;
        return o;
    }
}

/// <summary>
/// Unicode twin of the ANSI mirror; the field order must match it and the class.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__st_rs_prop_retn_unicode
{
    public int s_ass_int_id;
    public int s_count;
    public string s_use;
    public string s_ass_id;
    public string prop_db_status;
    public string prop_db_message;
    /// <summary>
    /// Class-to-Unicode copy with the same casts as the ANSI version.
    /// </summary>
    public static implicit operator c__st_rs_prop_retn_unicode(c__st_rs_prop_retn other)
    {
        return new c__st_rs_prop_retn_unicode()
        {
            s_ass_int_id = (int)other.s_ass_int_id,
            s_count = (int)other.s_count,
            s_use = (string)other.s_use,
            s_ass_id = (string)other.s_ass_id,
            prop_db_status = (string)other.prop_db_status,
            prop_db_message = (string)other.prop_db_message,
        };
    }
    /// <summary>
    /// Unicode-to-class copy onto a new instance.
    /// </summary>
    public static implicit operator c__st_rs_prop_retn(c__st_rs_prop_retn_unicode other)
    {
        var o = new c__st_rs_prop_retn();
        o.s_ass_int_id = (PBLong)other.s_ass_int_id;
        o.s_count = (PBLong)other.s_count;
        o.s_use = (PBString)other.s_use;
        o.s_ass_id = (PBString)other.s_ass_id;
        o.prop_db_status = (PBString)other.prop_db_status;
        o.prop_db_message = (PBString)other.prop_db_message;
        return o;
    }
}

/// <summary>
/// PB-side st_rs_prop_retn: two PBLong fields followed by four PBString fields, all initialized
/// inline.
/// </summary>
[PBGroupAttribute("st_rs_prop_retn", PBGroupType.Structure, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__st_rs_prop_retn : PBStructure
{
    #region Constructor
    #endregion

    /// <summary>
    /// Assigns all six fields onto the base clone.
    /// </summary>
    public override object Clone()
    {
        c__st_rs_prop_retn temp = (c__st_rs_prop_retn)base.Clone();
        temp.s_ass_int_id = this.s_ass_int_id;
        temp.s_count = this.s_count;
        temp.s_use = this.s_use;
        temp.s_ass_id = this.s_ass_id;
        temp.prop_db_status = this.prop_db_status;
        temp.prop_db_message = this.prop_db_message;
        return temp;
    }
    /// <summary>
    /// For the array form, positions 1 and 2 must be numeric (PBLong) and positions 3 to 6 text;
    /// otherwise Value must already hold this class.
    /// </summary>
    public static explicit operator c__st_rs_prop_retn(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
            var o = new c__st_rs_prop_retn();
            o.s_ass_int_id = (PBLong)(PBAny)array[1];
            o.s_count = (PBLong)(PBAny)array[2];
            o.s_use = (PBString)(PBAny)array[3];
            o.s_ass_id = (PBString)(PBAny)array[4];
            o.prop_db_status = (PBString)(PBAny)array[5];
            o.prop_db_message = (PBString)(PBAny)array[6];
            return o;
        }
        else return (c__st_rs_prop_retn)v.Value;
    }
    /// <summary>
    /// Adds the fields in declaration order, so array[5] and array[6] carry prop_db_status and
    /// prop_db_message.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray array = new PBUnboundedAnyArray();
        array.Add(new PBAny(this.s_ass_int_id));
        array.Add(new PBAny(this.s_count));
        array.Add(new PBAny(this.s_use));
        array.Add(new PBAny(this.s_ass_id));
        array.Add(new PBAny(this.prop_db_status));
        array.Add(new PBAny(this.prop_db_message));
        return array;
    }
    #region Instance Variables
    /// <summary>
    /// Both numeric fields and all four text fields begin at their PB default values.
    /// </summary>
    public PBLong s_ass_int_id = PBLong.DefaultValue;
    public PBLong s_count = PBLong.DefaultValue;
    public PBString s_use = PBString.DefaultValue;
    public PBString s_ass_id = PBString.DefaultValue;
    public PBString prop_db_status = PBString.DefaultValue;
    public PBString prop_db_message = PBString.DefaultValue;
    #endregion
}
#endregion

#region c__st_rs_req_final
/// <summary>
/// ANSI mirror of st_rs_req_final; it mixes strings, 32-bit ints and two DateTime values, and
/// sequential layout keeps them in exactly this order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__st_rs_req_final_ansi
{
    public string s_final;
    public string s_in_time;
    public string s_escalate;
    public int s_taken_hrs;
    public int s_over_hrs;
    public int s_under_hrs;
    /// <summary>
    /// Both the date field and the time field are full DateTime values; the operators convert each
    /// one to and from PBDateTime separately.
    /// </summary>
    public DateTime s_fin_date;
    public DateTime s_fin_time;
    public int s_req_id;
    public string s_status;
    /// <summary>
    /// Converts each PB field to its .NET type: the three PBLong hour counts and s_req_id become
    /// int, and the two PBDateTime fields become DateTime.
    /// </summary>
    public static implicit operator c__st_rs_req_final_ansi(c__st_rs_req_final other)
    {
        return new c__st_rs_req_final_ansi()
        {
            s_final = (string)other.s_final,
            s_in_time = (string)other.s_in_time,
            s_escalate = (string)other.s_escalate,
            s_taken_hrs = (int)other.s_taken_hrs,
            s_over_hrs = (int)other.s_over_hrs,
            s_under_hrs = (int)other.s_under_hrs,
            s_fin_date = (DateTime)other.s_fin_date,
            s_fin_time = (DateTime)other.s_fin_time,
            s_req_id = (int)other.s_req_id,
            s_status = (string)other.s_status,
        };
    }
    /// <summary>
    /// Wraps the values back into PBString, PBLong and PBDateTime on a new instance.
    /// </summary>
    public static implicit operator c__st_rs_req_final(c__st_rs_req_final_ansi other)
    {
        var o = new c__st_rs_req_final();
        o.s_final = (PBString)other.s_final;
        o.s_in_time = (PBString)other.s_in_time;
        o.s_escalate = (PBString)other.s_escalate;
        o.s_taken_hrs = (PBLong)other.s_taken_hrs;
        o.s_over_hrs = (PBLong)other.s_over_hrs;
        o.s_under_hrs = (PBLong)other.s_under_hrs;
        o.s_fin_date = (PBDateTime)other.s_fin_date;
        o.s_fin_time = (PBDateTime)other.s_fin_time;
        o.s_req_id = (PBLong)other.s_req_id;
        o.s_status = (PBString)other.s_status;
        return o;
    }
}

/// <summary>
/// Unicode twin of the ANSI mirror, with the same ten fields in the same order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__st_rs_req_final_unicode
{
    public string s_final;
    public string s_in_time;
    public string s_escalate;
    public int s_taken_hrs;
    public int s_over_hrs;
    public int s_under_hrs;
    public DateTime s_fin_date;
    public DateTime s_fin_time;
    public int s_req_id;
    public string s_status;
    /// <summary>
    /// Class-to-Unicode copy, identical to the ANSI conversion apart from the target type.
    /// </summary>
    public static implicit operator c__st_rs_req_final_unicode(c__st_rs_req_final other)
    {
        return new c__st_rs_req_final_unicode()
        {
            s_final = (string)other.s_final,
            s_in_time = (string)other.s_in_time,
            s_escalate = (string)other.s_escalate,
            s_taken_hrs = (int)other.s_taken_hrs,
            s_over_hrs = (int)other.s_over_hrs,
            s_under_hrs = (int)other.s_under_hrs,
            s_fin_date = (DateTime)other.s_fin_date,
            s_fin_time = (DateTime)other.s_fin_time,
            s_req_id = (int)other.s_req_id,
            s_status = (string)other.s_status,
        };
    }
    /// <summary>
    /// Unicode-to-class copy; the two DateTime fields come back as PBDateTime.
    /// </summary>
    public static implicit operator c__st_rs_req_final(c__st_rs_req_final_unicode other)
    {
        var o = new c__st_rs_req_final();
        o.s_final = (PBString)other.s_final;
        o.s_in_time = (PBString)other.s_in_time;
        o.s_escalate = (PBString)other.s_escalate;
        o.s_taken_hrs = (PBLong)other.s_taken_hrs;
        o.s_over_hrs = (PBLong)other.s_over_hrs;
        o.s_under_hrs = (PBLong)other.s_under_hrs;
        o.s_fin_date = (PBDateTime)other.s_fin_date;
        o.s_fin_time = (PBDateTime)other.s_fin_time;
        o.s_req_id = (PBLong)other.s_req_id;
        o.s_status = (PBString)other.s_status;
        return o;
    }
}

/// <summary>
/// PB-side st_rs_req_final: three strings, three PBLong counts, two PBDateTime values, a PBLong id
/// and a status string.
/// </summary>
[PBGroupAttribute("st_rs_req_final", PBGroupType.Structure, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__st_rs_req_final : PBStructure
{
    #region Constructor
    #endregion

    /// <summary>
    /// Copies the ten fields onto the base clone.
    /// </summary>
    public override object Clone()
    {
        c__st_rs_req_final temp = (c__st_rs_req_final)base.Clone();
        temp.s_final = this.s_final;
        temp.s_in_time = this.s_in_time;
        temp.s_escalate = this.s_escalate;
        temp.s_taken_hrs = this.s_taken_hrs;
        temp.s_over_hrs = this.s_over_hrs;
        temp.s_under_hrs = this.s_under_hrs;
        temp.s_fin_date = this.s_fin_date;
        temp.s_fin_time = this.s_fin_time;
        temp.s_req_id = this.s_req_id;
        temp.s_status = this.s_status;
        return temp;
    }
    /// <summary>
    /// Positional read of ten elements when given an unbounded array; otherwise a direct cast of
    /// Value.
    /// </summary>
    public static explicit operator c__st_rs_req_final(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
            var o = new c__st_rs_req_final();
            o.s_final = (PBString)(PBAny)array[1];
            o.s_in_time = (PBString)(PBAny)array[2];
            o.s_escalate = (PBString)(PBAny)array[3];
            o.s_taken_hrs = (PBLong)(PBAny)array[4];
            o.s_over_hrs = (PBLong)(PBAny)array[5];
            o.s_under_hrs = (PBLong)(PBAny)array[6];
            // Positions 7 and 8 must hold date-time values, which are cast to PBDateTime.
            o.s_fin_date = (PBDateTime)(PBAny)array[7];
            o.s_fin_time = (PBDateTime)(PBAny)array[8];
            o.s_req_id = (PBLong)(PBAny)array[9];
            o.s_status = (PBString)(PBAny)array[10];
            return o;
        }
        else return (c__st_rs_req_final)v.Value;
    }
    /// <summary>
    /// Adds the ten fields in declaration order, matching positions 1 to 10 of the explicit
    /// operator.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray array = new PBUnboundedAnyArray();
        array.Add(new PBAny(this.s_final));
        array.Add(new PBAny(this.s_in_time));
        array.Add(new PBAny(this.s_escalate));
        array.Add(new PBAny(this.s_taken_hrs));
        array.Add(new PBAny(this.s_over_hrs));
        array.Add(new PBAny(this.s_under_hrs));
        array.Add(new PBAny(this.s_fin_date));
        array.Add(new PBAny(this.s_fin_time));
        array.Add(new PBAny(this.s_req_id));
        array.Add(new PBAny(this.s_status));
        return array;
    }
    #region Instance Variables
    /// <summary>
    /// Inline PB defaults initialize all ten fields, including the two PBDateTime values.
    /// </summary>
    public PBString s_final = PBString.DefaultValue;
    public PBString s_in_time = PBString.DefaultValue;
    public PBString s_escalate = PBString.DefaultValue;
    public PBLong s_taken_hrs = PBLong.DefaultValue;
    public PBLong s_over_hrs = PBLong.DefaultValue;
    public PBLong s_under_hrs = PBLong.DefaultValue;
    public PBDateTime s_fin_date = PBDateTime.DefaultValue;
    public PBDateTime s_fin_time = PBDateTime.DefaultValue;
    public PBLong s_req_id = PBLong.DefaultValue;
    public PBString s_status = PBString.DefaultValue;
    #endregion
}
#endregion

#pragma warning restore 1591
#pragma warning restore 1587
