/*
 * Converts three PowerBuilder structures, st_proprating_assoc, st_proprating_notices and
 * st_proprating_property, between PowerBuilder runtime values and plain .NET structs laid out for
 * marshalling. Each shown PBStructure subclass stores its fields as PowerBuilder values, copies
 * them in Clone and turns into and back from a positional unbounded any-array. Both directions use
 * the same field order, so that order is a shared contract. For each structure an ANSI and a
 * Unicode struct hold the same fields in the same order as string, int and DateTime. Implicit
 * operators copy every field into the struct for the chosen string encoding and back into a fresh
 * instance.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
/// <summary>
/// ANSI-marshalled copy of c__st_proprating_assoc; no CharSet is given, so C# string fields marshal
/// as ANSI, and Pack = 1 leaves no padding between the int and the string references.
/// </summary>
[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__st_proprating_assoc_ansi
{
    /// <summary>
    /// With sequential layout, native code sees the fields in declaration order, so reordering or
    /// inserting a field changes the layout it reads.
    /// </summary>
    public int name_ctr;
    public string name_type;
    public string name;
    public string give_names;
    public string gender;
    public string title;
    public string home_phone;
    public string work_phone;
    public string mobile_phone;
    public string fax_phone;
    public string description;
    /// <summary>
    /// Builds the ANSI struct by copying each of the eleven fields by name; a field added to one
    /// type but not here is silently left at its default.
    /// </summary>
    public static implicit operator c__st_proprating_assoc_ansi(c__st_proprating_assoc other)
    {
        return new c__st_proprating_assoc_ansi()
        {
            name_ctr = other.name_ctr,
            name_type = other.name_type,
            name = other.name,
            give_names = other.give_names,
            gender = other.gender,
            title = other.title,
            home_phone = other.home_phone,
            work_phone = other.work_phone,
            mobile_phone = other.mobile_phone,
            fax_phone = other.fax_phone,
            description = other.description
        }
        ;
    }
    /// <summary>
    /// Reverse direction: starts from a new c__st_proprating_assoc and overwrites each field, so
    /// any member of that type not listed here keeps whatever its constructor gives it.
    /// </summary>
    public static implicit operator c__st_proprating_assoc(c__st_proprating_assoc_ansi other)
    {
        c__st_proprating_assoc tmp = new c__st_proprating_assoc();
        tmp.name_ctr = other.name_ctr;
        tmp.name_type = other.name_type;
        tmp.name = other.name;
        tmp.give_names = other.give_names;
        tmp.gender = other.gender;
        tmp.title = other.title;
        tmp.home_phone = other.home_phone;
        tmp.work_phone = other.work_phone;
        tmp.mobile_phone = other.mobile_phone;
        tmp.fax_phone = other.fax_phone;
        tmp.description = other.description;
        return tmp;
    }
}
/// <summary>
/// Same fields and order as the ANSI struct; CharSet.Unicode makes its strings marshal as UTF-16,
/// so which struct to use depends on the encoding the native side expects.
/// </summary>
[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__st_proprating_assoc_unicode
{
    public int name_ctr;
    public string name_type;
    public string name;
    public string give_names;
    public string gender;
    public string title;
    public string home_phone;
    public string work_phone;
    public string mobile_phone;
    public string fax_phone;
    public string description;
    /// <summary>
    /// Field-by-field copy into the Unicode struct, matching the ANSI conversion above.
    /// </summary>
    public static implicit operator c__st_proprating_assoc_unicode(c__st_proprating_assoc other)
    {
        return new c__st_proprating_assoc_unicode()
        {
            name_ctr = other.name_ctr,
            name_type = other.name_type,
            name = other.name,
            give_names = other.give_names,
            gender = other.gender,
            title = other.title,
            home_phone = other.home_phone,
            work_phone = other.work_phone,
            mobile_phone = other.mobile_phone,
            fax_phone = other.fax_phone,
            description = other.description
        }
        ;
    }
    /// <summary>
    /// Field-by-field copy back into a new c__st_proprating_assoc, as for the ANSI struct.
    /// </summary>
    public static implicit operator c__st_proprating_assoc(c__st_proprating_assoc_unicode other)
    {
        c__st_proprating_assoc tmp = new c__st_proprating_assoc();
        tmp.name_ctr = other.name_ctr;
        tmp.name_type = other.name_type;
        tmp.name = other.name;
        tmp.give_names = other.give_names;
        tmp.gender = other.gender;
        tmp.title = other.title;
        tmp.home_phone = other.home_phone;
        tmp.work_phone = other.work_phone;
        tmp.mobile_phone = other.mobile_phone;
        tmp.fax_phone = other.fax_phone;
        tmp.description = other.description;
        return tmp;
    }
}
/// <summary>
/// Four-field PowerBuilder structure; the attribute registers it under the name
/// st_proprating_notices as a Structure group.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("st_proprating_notices", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__st_proprating_notices : Sybase.PowerBuilder.PBStructure
{
    /// <summary>
    /// Casts the base class's copy to this type and then assigns each of the four fields from this
    /// instance; a field added to the class should also be added here to be carried by this method.
    /// </summary>
    public override object Clone()
    {
        c__st_proprating_notices clone = (c__st_proprating_notices)base.Clone();
        clone.notice_desc = this.notice_desc;
        clone.notice_datetime = this.notice_datetime;
        clone.notice_status = this.notice_status;
        clone.notice_ctr = this.notice_ctr;
        return clone;
    }
    /// <summary>
    /// Each field starts at its type's DefaultValue, so a new instance, or one built from a short
    /// source, holds those defaults.
    /// </summary>
    public PBString notice_desc = PBString.DefaultValue;
    public PBDateTime notice_datetime = PBDateTime.DefaultValue;
    public PBString notice_status = PBString.DefaultValue;
    public PBLong notice_ctr = PBLong.DefaultValue;
    public c__st_proprating_notices()
    {
    }
    /// <summary>
    /// Accepts two shapes: when Value is an unbounded array, its elements are read by position into
    /// a new instance; any other Value is cast straight to this class.
    /// </summary>
    public static explicit operator c__st_proprating_notices(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            // The PBAny is cast to PBArray and then to PBUnboundedArray so its indexer can be
            // used; the array is read, not kept.
            PBUnboundedArray arr = (PBUnboundedArray)((PBArray)v);
            c__st_proprating_notices tmp = new c__st_proprating_notices();
            // Indexes start at 1 and follow ToUnboundedAnyArray's order, so elements 1 to 4 become
            // notice_desc, notice_datetime, notice_status and notice_ctr; a value of the wrong
            // type at a position fails in its cast.
            tmp.notice_desc = (PBString)((PBAny)((PBArray)arr)[1]);
            tmp.notice_datetime = (PBDateTime)((PBAny)((PBArray)arr)[2]);
            tmp.notice_status = (PBString)((PBAny)((PBArray)arr)[3]);
            tmp.notice_ctr = (PBLong)((PBAny)((PBArray)arr)[4]);
            return tmp;
        }
        else
            return (c__st_proprating_notices)v.Value;
    }
    /// <summary>
    /// Packs the fields into a new array in declaration order, which the PBAny operator above reads
    /// back by position.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray tmp = new PBUnboundedAnyArray();
        // Each value is wrapped in its own PBAny, so the array holds mixed types; for this class,
        // element 2 is the PBDateTime.
        tmp.Add(new PBAny(this.notice_desc));
        tmp.Add(new PBAny(this.notice_datetime));
        tmp.Add(new PBAny(this.notice_status));
        tmp.Add(new PBAny(this.notice_ctr));
        return tmp;
    }
}
/// <summary>
/// ANSI-marshalled copy of the notices structure, with one-byte packing and fields in the class's
/// order.
/// </summary>
[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__st_proprating_notices_ansi
{
    public string notice_desc;
    /// <summary>
    /// Plain DateTime stands in for PBDateTime; the operators below depend on conversions between
    /// those two types, and between PBString and string and PBLong and int.
    /// </summary>
    public DateTime notice_datetime;
    public string notice_status;
    public int notice_ctr;
    /// <summary>
    /// Copies the four fields into a new ANSI struct; each assignment goes through the
    /// PowerBuilder-to-.NET type conversion.
    /// </summary>
    public static implicit operator c__st_proprating_notices_ansi(c__st_proprating_notices other)
    {
        return new c__st_proprating_notices_ansi()
        {
            notice_desc = other.notice_desc,
            notice_datetime = other.notice_datetime,
            notice_status = other.notice_status,
            notice_ctr = other.notice_ctr
        }
        ;
    }
    /// <summary>
    /// Builds a fresh c__st_proprating_notices from the struct, converting each .NET value back to
    /// its PowerBuilder type.
    /// </summary>
    public static implicit operator c__st_proprating_notices(c__st_proprating_notices_ansi other)
    {
        c__st_proprating_notices tmp = new c__st_proprating_notices();
        tmp.notice_desc = other.notice_desc;
        tmp.notice_datetime = other.notice_datetime;
        tmp.notice_status = other.notice_status;
        tmp.notice_ctr = other.notice_ctr;
        return tmp;
    }
}
/// <summary>
/// Unicode twin of the ANSI notices struct: same field order, strings marshalled as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__st_proprating_notices_unicode
{
    public string notice_desc;
    public DateTime notice_datetime;
    public string notice_status;
    public int notice_ctr;
    /// <summary>
    /// Same four-field copy as the ANSI operator, into the Unicode struct.
    /// </summary>
    public static implicit operator c__st_proprating_notices_unicode(c__st_proprating_notices other)
    {
        return new c__st_proprating_notices_unicode()
        {
            notice_desc = other.notice_desc,
            notice_datetime = other.notice_datetime,
            notice_status = other.notice_status,
            notice_ctr = other.notice_ctr
        }
        ;
    }
    /// <summary>
    /// Same reverse copy as the ANSI operator, into a new c__st_proprating_notices.
    /// </summary>
    public static implicit operator c__st_proprating_notices(c__st_proprating_notices_unicode other)
    {
        c__st_proprating_notices tmp = new c__st_proprating_notices();
        tmp.notice_desc = other.notice_desc;
        tmp.notice_datetime = other.notice_datetime;
        tmp.notice_status = other.notice_status;
        tmp.notice_ctr = other.notice_ctr;
        return tmp;
    }
}
/// <summary>
/// Sixteen-field PowerBuilder structure registered as st_proprating_property; its field order is
/// shared by the array conversions and both marshalling structs.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("st_proprating_property", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__st_proprating_property : Sybase.PowerBuilder.PBStructure
{
    /// <summary>
    /// Copies all sixteen fields onto the base class's clone; the list must stay in step with the
    /// field declarations below.
    /// </summary>
    public override object Clone()
    {
        c__st_proprating_property clone = (c__st_proprating_property)base.Clone();
        clone.property_status = this.property_status;
        clone.property_type = this.property_type;
        clone.rate_notice = this.rate_notice;
        clone.rate_recovery = this.rate_recovery;
        clone.rate_analysis = this.rate_analysis;
        clone.assessment_no = this.assessment_no;
        clone.property_balance = this.property_balance;
        clone.bank_reference = this.bank_reference;
        clone.legal_description = this.legal_description;
        clone.additional_description = this.additional_description;
        clone.prop_override_desc = this.prop_override_desc;
        clone.address_ctr = this.address_ctr;
        clone.property_no = this.property_no;
        clone.address_detail = this.address_detail;
        clone.locality_name = this.locality_name;
        clone.postcode = this.postcode;
        return clone;
    }
    /// <summary>
    /// Fourteen fields are strings and two are longs; property_balance is held as a string, not a
    /// number.
    /// </summary>
    public PBString property_status = PBString.DefaultValue;
    public PBString property_type = PBString.DefaultValue;
    public PBString rate_notice = PBString.DefaultValue;
    public PBString rate_recovery = PBString.DefaultValue;
    public PBString rate_analysis = PBString.DefaultValue;
    public PBString assessment_no = PBString.DefaultValue;
    public PBString property_balance = PBString.DefaultValue;
    /// <summary>
    /// bank_reference and address_ctr, at array positions 8 and 12, are the only PBLong fields, and
    /// each maps to int in the structs.
    /// </summary>
    public PBLong bank_reference = PBLong.DefaultValue;
    public PBString legal_description = PBString.DefaultValue;
    public PBString additional_description = PBString.DefaultValue;
    public PBString prop_override_desc = PBString.DefaultValue;
    public PBLong address_ctr = PBLong.DefaultValue;
    public PBString property_no = PBString.DefaultValue;
    public PBString address_detail = PBString.DefaultValue;
    public PBString locality_name = PBString.DefaultValue;
    public PBString postcode = PBString.DefaultValue;
    public c__st_proprating_property()
    {
    }
    /// <summary>
    /// Same two-way dispatch as the notices operator: an unbounded array is unpacked by position,
    /// anything else is cast directly.
    /// </summary>
    public static explicit operator c__st_proprating_property(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray arr = (PBUnboundedArray)((PBArray)v);
            c__st_proprating_property tmp = new c__st_proprating_property();
            // Positions 1 to 16 follow declaration order, which is also the order
            // ToUnboundedAnyArray writes.
            tmp.property_status = (PBString)((PBAny)((PBArray)arr)[1]);
            tmp.property_type = (PBString)((PBAny)((PBArray)arr)[2]);
            tmp.rate_notice = (PBString)((PBAny)((PBArray)arr)[3]);
            tmp.rate_recovery = (PBString)((PBAny)((PBArray)arr)[4]);
            tmp.rate_analysis = (PBString)((PBAny)((PBArray)arr)[5]);
            tmp.assessment_no = (PBString)((PBAny)((PBArray)arr)[6]);
            tmp.property_balance = (PBString)((PBAny)((PBArray)arr)[7]);
            // Position 8 must hold a long; a string there makes this cast fail.
            tmp.bank_reference = (PBLong)((PBAny)((PBArray)arr)[8]);
            tmp.legal_description = (PBString)((PBAny)((PBArray)arr)[9]);
            tmp.additional_description = (PBString)((PBAny)((PBArray)arr)[10]);
            tmp.prop_override_desc = (PBString)((PBAny)((PBArray)arr)[11]);
            // Position 12 is the second long; the positions around it are strings.
            tmp.address_ctr = (PBLong)((PBAny)((PBArray)arr)[12]);
            tmp.property_no = (PBString)((PBAny)((PBArray)arr)[13]);
            tmp.address_detail = (PBString)((PBAny)((PBArray)arr)[14]);
            tmp.locality_name = (PBString)((PBAny)((PBArray)arr)[15]);
            // Position 16 is the last one read; elements past it are ignored.
            tmp.postcode = (PBString)((PBAny)((PBArray)arr)[16]);
            return tmp;
        }
        else
            return (c__st_proprating_property)v.Value;
    }
    /// <summary>
    /// Writes all sixteen fields as PBAny values, so property_status becomes element 1 and postcode
    /// element 16 when read back above.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray tmp = new PBUnboundedAnyArray();
        tmp.Add(new PBAny(this.property_status));
        tmp.Add(new PBAny(this.property_type));
        tmp.Add(new PBAny(this.rate_notice));
        tmp.Add(new PBAny(this.rate_recovery));
        tmp.Add(new PBAny(this.rate_analysis));
        tmp.Add(new PBAny(this.assessment_no));
        tmp.Add(new PBAny(this.property_balance));
        tmp.Add(new PBAny(this.bank_reference));
        tmp.Add(new PBAny(this.legal_description));
        tmp.Add(new PBAny(this.additional_description));
        tmp.Add(new PBAny(this.prop_override_desc));
        tmp.Add(new PBAny(this.address_ctr));
        tmp.Add(new PBAny(this.property_no));
        tmp.Add(new PBAny(this.address_detail));
        tmp.Add(new PBAny(this.locality_name));
        tmp.Add(new PBAny(this.postcode));
        return tmp;
    }
}
/// <summary>
/// ANSI-marshalled copy of the property structure; with Pack = 1, the two int fields sit between
/// string references with no padding.
/// </summary>
[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__st_proprating_property_ansi
{
    public string property_status;
    public string property_type;
    public string rate_notice;
    public string rate_recovery;
    public string rate_analysis;
    public string assessment_no;
    public string property_balance;
    /// <summary>
    /// The int here and address_ctr below line up with the class's PBLong fields; every other field
    /// is a string.
    /// </summary>
    public int bank_reference;
    public string legal_description;
    public string additional_description;
    public string prop_override_desc;
    public int address_ctr;
    public string property_no;
    public string address_detail;
    public string locality_name;
    public string postcode;
    /// <summary>
    /// Copies all sixteen fields by name into a new ANSI struct.
    /// </summary>
    public static implicit operator c__st_proprating_property_ansi(c__st_proprating_property other)
    {
        return new c__st_proprating_property_ansi()
        {
            property_status = other.property_status,
            property_type = other.property_type,
            rate_notice = other.rate_notice,
            rate_recovery = other.rate_recovery,
            rate_analysis = other.rate_analysis,
            assessment_no = other.assessment_no,
            property_balance = other.property_balance,
            bank_reference = other.bank_reference,
            legal_description = other.legal_description,
            additional_description = other.additional_description,
            prop_override_desc = other.prop_override_desc,
            address_ctr = other.address_ctr,
            property_no = other.property_no,
            address_detail = other.address_detail,
            locality_name = other.locality_name,
            postcode = other.postcode
        }
        ;
    }
    /// <summary>
    /// Rebuilds the PowerBuilder structure from the ANSI struct, converting each string and int
    /// back to PBString and PBLong.
    /// </summary>
    public static implicit operator c__st_proprating_property(c__st_proprating_property_ansi other)
    {
        c__st_proprating_property tmp = new c__st_proprating_property();
        tmp.property_status = other.property_status;
        tmp.property_type = other.property_type;
        tmp.rate_notice = other.rate_notice;
        tmp.rate_recovery = other.rate_recovery;
        tmp.rate_analysis = other.rate_analysis;
        tmp.assessment_no = other.assessment_no;
        tmp.property_balance = other.property_balance;
        tmp.bank_reference = other.bank_reference;
        tmp.legal_description = other.legal_description;
        tmp.additional_description = other.additional_description;
        tmp.prop_override_desc = other.prop_override_desc;
        tmp.address_ctr = other.address_ctr;
        tmp.property_no = other.property_no;
        tmp.address_detail = other.address_detail;
        tmp.locality_name = other.locality_name;
        tmp.postcode = other.postcode;
        return tmp;
    }
}
/// <summary>
/// Unicode twin of the ANSI property struct, with the same field order and UTF-16 strings.
/// </summary>
[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__st_proprating_property_unicode
{
    public string property_status;
    public string property_type;
    public string rate_notice;
    public string rate_recovery;
    public string rate_analysis;
    public string assessment_no;
    public string property_balance;
    public int bank_reference;
    public string legal_description;
    public string additional_description;
    public string prop_override_desc;
    public int address_ctr;
    public string property_no;
    public string address_detail;
    public string locality_name;
    public string postcode;
    /// <summary>
    /// Same sixteen-field copy as the ANSI operator, into the Unicode struct.
    /// </summary>
    public static implicit operator c__st_proprating_property_unicode(c__st_proprating_property other)
    {
        return new c__st_proprating_property_unicode()
        {
            property_status = other.property_status,
            property_type = other.property_type,
            rate_notice = other.rate_notice,
            rate_recovery = other.rate_recovery,
            rate_analysis = other.rate_analysis,
            assessment_no = other.assessment_no,
            property_balance = other.property_balance,
            bank_reference = other.bank_reference,
            legal_description = other.legal_description,
            additional_description = other.additional_description,
            prop_override_desc = other.prop_override_desc,
            address_ctr = other.address_ctr,
            property_no = other.property_no,
            address_detail = other.address_detail,
            locality_name = other.locality_name,
            postcode = other.postcode
        }
        ;
    }
    /// <summary>
    /// Same reverse copy as the ANSI operator, producing a new c__st_proprating_property.
    /// </summary>
    public static implicit operator c__st_proprating_property(c__st_proprating_property_unicode other)
    {
        c__st_proprating_property tmp = new c__st_proprating_property();
        tmp.property_status = other.property_status;
        tmp.property_type = other.property_type;
        tmp.rate_notice = other.rate_notice;
        tmp.rate_recovery = other.rate_recovery;
        tmp.rate_analysis = other.rate_analysis;
        tmp.assessment_no = other.assessment_no;
        tmp.property_balance = other.property_balance;
        tmp.bank_reference = other.bank_reference;
        tmp.legal_description = other.legal_description;
        tmp.additional_description = other.additional_description;
        tmp.prop_override_desc = other.prop_override_desc;
        tmp.address_ctr = other.address_ctr;
        tmp.property_no = other.property_no;
        tmp.address_detail = other.address_detail;
        tmp.locality_name = other.locality_name;
        tmp.postcode = other.postcode;
        return tmp;
    }
}
