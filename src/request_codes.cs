/*
 * Defines three PowerBuilder structures that carry a status and message, plus in two of them lists
 * of detail structures. Alongside them are fixed-layout ANSI and Unicode structs for these and for
 * c__request_codes. Each structure class can be flattened by ToUnboundedAnyArray into a positional
 * any-array, and its explicit cast from PBAny rebuilds it from an array read at the same 1-based
 * positions. Clone gives a copy holding its own detail arrays. The packed structs mirror only
 * scalar fields for marshalling, and their implicit operators convert both ways. Field order in
 * each struct and in each flatten/rebuild pair must therefore stay in step.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack = 1 and the default ANSI character set: fields sit in declaration
/// order with no padding, and each string field marshals as a pointer to a narrow string. On a
/// 64-bit process, for example, ws_message is at offset 0, ws_status at 8 and ws_edms_system at 12.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__request_codes_ansi
{
    public string ws_message;
    public int ws_status;
    public string ws_edms_system;
    public string edms_message;
    public string backend_link_message;
    public int next_request_id;

    /// <summary>
    /// Each field is cast from its PowerBuilder value type on c__request_codes to a plain string or
    /// int, so the struct holds ordinary CLR values ready for marshalling.
    /// </summary>
    public static implicit operator c__request_codes_ansi(c__request_codes other)
    {
        return new c__request_codes_ansi
        {
            ws_message = (string)other.ws_message,
            ws_status = (int)other.ws_status,
            ws_edms_system = (string)other.ws_edms_system,
            edms_message = (string)other.edms_message,
            backend_link_message = (string)other.backend_link_message,
            next_request_id = (int)other.next_request_id
        };
    }

    /// <summary>
    /// Builds a fresh c__request_codes and fills it field by field from the struct, so nothing from
    /// an earlier object is reused.
    /// </summary>
    public static implicit operator c__request_codes(c__request_codes_ansi other)
    {
        c__request_codes obj = new c__request_codes();
        obj.ws_message = other.ws_message;
        obj.ws_status = other.ws_status;
        obj.ws_edms_system = other.ws_edms_system;
        obj.edms_message = other.edms_message;
        obj.backend_link_message = other.backend_link_message;
        obj.next_request_id = other.next_request_id;
        return obj;
    }
}

/// <summary>
/// Same fields and order as the ANSI struct, but CharSet.Unicode makes every string marshal as a
/// pointer to a UTF-16 string; the offsets are identical, and only the character width of the
/// pointed-to text differs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__request_codes_unicode
{
    public string ws_message;
    public int ws_status;
    public string ws_edms_system;
    public string edms_message;
    public string backend_link_message;
    public int next_request_id;

    /// <summary>
    /// Same field-by-field conversion as the ANSI version, from c__request_codes into the Unicode
    /// layout.
    /// </summary>
    public static implicit operator c__request_codes_unicode(c__request_codes other)
    {
        return new c__request_codes_unicode
        {
            ws_message = (string)other.ws_message,
            ws_status = (int)other.ws_status,
            ws_edms_system = (string)other.ws_edms_system,
            edms_message = (string)other.edms_message,
            backend_link_message = (string)other.backend_link_message,
            next_request_id = (int)other.next_request_id
        };
    }

    /// <summary>
    /// Builds a new c__request_codes from the Unicode struct, one assignment per field.
    /// </summary>
    public static implicit operator c__request_codes(c__request_codes_unicode other)
    {
        c__request_codes obj = new c__request_codes();
        obj.ws_message = other.ws_message;
        obj.ws_status = other.ws_status;
        obj.ws_edms_system = other.ws_edms_system;
        obj.edms_message = other.edms_message;
        obj.backend_link_message = other.backend_link_message;
        obj.next_request_id = other.next_request_id;
        return obj;
    }
}

/// <summary>
/// Holds a status, a message and eight unbounded arrays of detail structures, then next_request_id
/// and input_log. The declaration order fixes positions 1 to 12 used when flattening and
/// rebuilding.
/// </summary>
[PBGroup("request_codes_1", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__request_codes_1 : PBStructure
{
    public PBString ws_message = PBString.DefaultValue;
    public PBLong ws_status = PBLong.DefaultValue;
    [PBArray(typeof(c__other_stats_details))]
    public PBUnboundedArray other_stats_dets = new PBUnboundedArray(typeof(c__other_stats_details));
    [PBArray(typeof(c__priority_details))]
    public PBUnboundedArray priority_det = new PBUnboundedArray(typeof(c__priority_details));
    [PBArray(typeof(c__name_types_details))]
    public PBUnboundedArray name_types_det = new PBUnboundedArray(typeof(c__name_types_details));
    [PBArray(typeof(c__provider_details))]
    public PBUnboundedArray provider_det = new PBUnboundedArray(typeof(c__provider_details));
    [PBArray(typeof(c__locality_details))]
    public PBUnboundedArray locality_det = new PBUnboundedArray(typeof(c__locality_details));
    [PBArray(typeof(c__req_type_details))]
    public PBUnboundedArray req_type_dets = new PBUnboundedArray(typeof(c__req_type_details));
    [PBArray(typeof(c__address_types_details))]
    public PBUnboundedArray address_types_det = new PBUnboundedArray(typeof(c__address_types_details));
    [PBArray(typeof(c__closure_codes_details))]
    public PBUnboundedArray closure_code_dets = new PBUnboundedArray(typeof(c__closure_codes_details));
    public PBLong next_request_id = PBLong.DefaultValue;
    public PBString input_log = PBString.DefaultValue;
    

    /// <summary>
    /// The base clone makes the copy, then scalar fields are reassigned and each of the eight
    /// arrays is cloned. The copy thus holds its own array objects rather than the original's, so
    /// resizing an array on one does not resize it on the other.
    /// </summary>
    public override object Clone()
    {
        var other = (c__request_codes_1)base.Clone();
        other.ws_message = this.ws_message;
        other.ws_status = this.ws_status;
        other.other_stats_dets = (PBUnboundedArray)this.other_stats_dets.Clone();
        other.priority_det = (PBUnboundedArray)this.priority_det.Clone();
        other.name_types_det = (PBUnboundedArray)this.name_types_det.Clone();
        other.provider_det = (PBUnboundedArray)this.provider_det.Clone();
        other.locality_det = (PBUnboundedArray)this.locality_det.Clone();
        other.req_type_dets = (PBUnboundedArray)this.req_type_dets.Clone();
        other.address_types_det = (PBUnboundedArray)this.address_types_det.Clone();
        other.closure_code_dets = (PBUnboundedArray)this.closure_code_dets.Clone();
        other.next_request_id = this.next_request_id;
        other.input_log = this.input_log;
        return other;
    }

    /// <summary>
    /// Accepts two shapes of PBAny: a positional unbounded array, such as one produced by
    /// ToUnboundedAnyArray, or a value that already is this structure.
    /// </summary>
    public static explicit operator c__request_codes_1(PBAny v)
    {
        // The array is read positionally from index 1 in field order. For example, position 3
        // gives other_stats_dets, position 10 closure_code_dets and position 12 input_log.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray pbArray = (PBUnboundedArray)(PBArray)v;
            c__request_codes_1 result = new c__request_codes_1();
            result.ws_message = (PBString)(PBAny)(PBArray)pbArray[1];
            result.ws_status = (PBLong)(PBAny)(PBArray)pbArray[2];
            // Positions 3 to 10 each hold a whole nested array, which is unwrapped back to a
            // PBUnboundedArray rather than copied element by element.
            result.other_stats_dets = (PBUnboundedArray)(PBArray)(PBAny)(PBArray)pbArray[3];
            result.priority_det = (PBUnboundedArray)(PBArray)(PBAny)(PBArray)pbArray[4];
            result.name_types_det = (PBUnboundedArray)(PBArray)(PBAny)(PBArray)pbArray[5];
            result.provider_det = (PBUnboundedArray)(PBArray)(PBAny)(PBArray)pbArray[6];
            result.locality_det = (PBUnboundedArray)(PBArray)(PBAny)(PBArray)pbArray[7];
            result.req_type_dets = (PBUnboundedArray)(PBArray)(PBAny)(PBArray)pbArray[8];
            result.address_types_det = (PBUnboundedArray)(PBArray)(PBAny)(PBArray)pbArray[9];
            result.closure_code_dets = (PBUnboundedArray)(PBArray)(PBAny)(PBArray)pbArray[10];
            result.next_request_id = (PBLong)(PBAny)(PBArray)pbArray[11];
            result.input_log = (PBString)(PBAny)(PBArray)pbArray[12];
            return result;
        }
        else
        {
            // Otherwise this is a plain reference cast of Value: a value of an unrelated type
            // throws InvalidCastException, and a null Value yields null.
            return (c__request_codes_1)v.Value;
        }
    }

    /// <summary>
    /// Converts the structure into a <see cref="PBUnboundedAnyArray" />, where each entry contains the value of a field
    /// from the structure in the same order that the fields are defined in the structure.
    /// </summary>
    /// <returns>
    /// The structure as a <see cref="PBUnboundedArray" />.
    /// </returns>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        // Each field, including each nested array, is wrapped as a single entry. The result
        // therefore always has 12 entries whatever the array lengths, in the order the explicit
        // cast reads them back.
        PBUnboundedAnyArray result = new PBUnboundedAnyArray();
        result.Add(new PBAny(this.ws_message));
        result.Add(new PBAny(this.ws_status));
        result.Add(new PBAny(this.other_stats_dets));
        result.Add(new PBAny(this.priority_det));
        result.Add(new PBAny(this.name_types_det));
        result.Add(new PBAny(this.provider_det));
        result.Add(new PBAny(this.locality_det));
        result.Add(new PBAny(this.req_type_dets));
        result.Add(new PBAny(this.address_types_det));
        result.Add(new PBAny(this.closure_code_dets));
        result.Add(new PBAny(this.next_request_id));
        result.Add(new PBAny(this.input_log));
        return result;
    }
}

/// <summary>
/// Carries only the four scalar fields; the eight detail arrays have no counterpart here, so a
/// struct handed to native code holds no detail data. With Pack = 1 on a 32-bit process, the
/// offsets are 0, 4, 8 and 12.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__request_codes_1_ansi
{
    public string ws_message;
    public int ws_status;
    public int next_request_id;
    public string input_log;

    /// <summary>
    /// Only ws_message, ws_status, next_request_id and input_log are copied; the contents of the
    /// detail arrays are dropped.
    /// </summary>
    public static implicit operator c__request_codes_1_ansi(c__request_codes_1 other)
    {
        return new c__request_codes_1_ansi
        {
            ws_message = (string)other.ws_message,
            ws_status = (int)other.ws_status,
            next_request_id = (int)other.next_request_id,
            input_log = (string)other.input_log
        };
    }

    /// <summary>
    /// The new object's detail arrays are those created by its field initializers, not the arrays
    /// of whatever object the struct was made from, so a round trip through this struct loses the
    /// detail lists.
    /// </summary>
    public static implicit operator c__request_codes_1(c__request_codes_1_ansi other)
    {
        c__request_codes_1 obj = new c__request_codes_1();
        obj.ws_message = other.ws_message;
        obj.ws_status = other.ws_status;
        obj.next_request_id = other.next_request_id;
        obj.input_log = other.input_log;
        return obj;
    }
}

/// <summary>
/// Unicode counterpart of c__request_codes_1_ansi with the same four fields and offsets; only the
/// string encoding differs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__request_codes_1_unicode
{
    public string ws_message;
    public int ws_status;
    public int next_request_id;
    public string input_log;

    /// <summary>
    /// Copies the same four scalar fields as the ANSI version and ignores the detail arrays.
    /// </summary>
    public static implicit operator c__request_codes_1_unicode(c__request_codes_1 other)
    {
        return new c__request_codes_1_unicode
        {
            ws_message = (string)other.ws_message,
            ws_status = (int)other.ws_status,
            next_request_id = (int)other.next_request_id,
            input_log = (string)other.input_log
        };
    }

    /// <summary>
    /// As with the ANSI struct, the detail arrays on the rebuilt object are newly initialized ones.
    /// </summary>
    public static implicit operator c__request_codes_1(c__request_codes_1_unicode other)
    {
        c__request_codes_1 obj = new c__request_codes_1();
        obj.ws_message = other.ws_message;
        obj.ws_status = other.ws_status;
        obj.next_request_id = other.next_request_id;
        obj.input_log = other.input_log;
        return obj;
    }
}

/// <summary>
/// Holds a status, a message and four unbounded detail arrays, giving positions 1 to 6 for
/// flattening and rebuilding.
/// </summary>
[PBGroup("request_codes_2", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__request_codes_2 : PBStructure
{
    public PBString ws_message = PBString.DefaultValue;
    public PBLong ws_status = PBLong.DefaultValue;
    [PBArray(typeof(c__keyword_details))]
    public PBUnboundedArray keyword_dets = new PBUnboundedArray(typeof(c__keyword_details));
    [PBArray(typeof(c__facility_type_details))]
    public PBUnboundedArray facility_type_det = new PBUnboundedArray(typeof(c__facility_type_details));
    [PBArray(typeof(c__service_types_details))]
    public PBUnboundedArray service_types_det = new PBUnboundedArray(typeof(c__service_types_details));
    [PBArray(typeof(c__street_details))]
    public PBUnboundedArray street_det = new PBUnboundedArray(typeof(c__street_details));
    

    /// <summary>
    /// Clones all four detail arrays so the copy does not share array objects with the original.
    /// </summary>
    public override object Clone()
    {
        var other = (c__request_codes_2)base.Clone();
        other.ws_message = this.ws_message;
        other.ws_status = this.ws_status;
        other.keyword_dets = (PBUnboundedArray)this.keyword_dets.Clone();
        other.facility_type_det = (PBUnboundedArray)this.facility_type_det.Clone();
        other.service_types_det = (PBUnboundedArray)this.service_types_det.Clone();
        other.street_det = (PBUnboundedArray)this.street_det.Clone();
        return other;
    }

    public static explicit operator c__request_codes_2(PBAny v)
    {
        // Positions 1 and 2 are message and status, and positions 3 to 6 are keyword_dets,
        // facility_type_det, service_types_det and street_det in that order.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray pbArray = (PBUnboundedArray)(PBArray)v;
            c__request_codes_2 result = new c__request_codes_2();
            result.ws_message = (PBString)(PBAny)(PBArray)pbArray[1];
            result.ws_status = (PBLong)(PBAny)(PBArray)pbArray[2];
            result.keyword_dets = (PBUnboundedArray)(PBArray)(PBAny)(PBArray)pbArray[3];
            result.facility_type_det = (PBUnboundedArray)(PBArray)(PBAny)(PBArray)pbArray[4];
            result.service_types_det = (PBUnboundedArray)(PBArray)(PBAny)(PBArray)pbArray[5];
            result.street_det = (PBUnboundedArray)(PBArray)(PBAny)(PBArray)pbArray[6];
            return result;
        }
        else
        {
            // A Value that is neither an unbounded array nor this structure makes the cast throw.
            return (c__request_codes_2)v.Value;
        }
    }

    /// <summary>
    /// Converts the structure into a <see cref="PBUnboundedAnyArray" />, where each entry contains the value of a field
    /// from the structure in the same order that the fields are defined in the structure.
    /// </summary>
    /// <returns>
    /// The structure as a <see cref="PBUnboundedArray" />.
    /// </returns>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        // Produces exactly six entries, one per field, with each detail array wrapped whole.
        PBUnboundedAnyArray result = new PBUnboundedAnyArray();
        result.Add(new PBAny(this.ws_message));
        result.Add(new PBAny(this.ws_status));
        result.Add(new PBAny(this.keyword_dets));
        result.Add(new PBAny(this.facility_type_det));
        result.Add(new PBAny(this.service_types_det));
        result.Add(new PBAny(this.street_det));
        return result;
    }
}

/// <summary>
/// Only the message and status cross this boundary; the four detail arrays are not represented.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__request_codes_2_ansi
{
    public string ws_message;
    public int ws_status;

    public static implicit operator c__request_codes_2_ansi(c__request_codes_2 other)
    {
        return new c__request_codes_2_ansi
        {
            ws_message = (string)other.ws_message,
            ws_status = (int)other.ws_status
        };
    }

    /// <summary>
    /// The rebuilt object has freshly initialized detail arrays, since the struct has nothing to
    /// fill them from.
    /// </summary>
    public static implicit operator c__request_codes_2(c__request_codes_2_ansi other)
    {
        c__request_codes_2 obj = new c__request_codes_2();
        obj.ws_message = other.ws_message;
        obj.ws_status = other.ws_status;
        return obj;
    }
}

/// <summary>
/// Unicode counterpart of c__request_codes_2_ansi; same two fields and offsets, with the message
/// marshalled as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__request_codes_2_unicode
{
    public string ws_message;
    public int ws_status;

    public static implicit operator c__request_codes_2_unicode(c__request_codes_2 other)
    {
        return new c__request_codes_2_unicode
        {
            ws_message = (string)other.ws_message,
            ws_status = (int)other.ws_status
        };
    }

    public static implicit operator c__request_codes_2(c__request_codes_2_unicode other)
    {
        c__request_codes_2 obj = new c__request_codes_2();
        obj.ws_message = other.ws_message;
        obj.ws_status = other.ws_status;
        return obj;
    }
}

/// <summary>
/// Unlike the other structures, status comes before message here, so position 1 is ws_status and
/// position 2 is ws_message. There are no arrays, and it adds a boolean count_only and a string
/// flag_value.
/// </summary>
[PBGroup("request_countonly", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__request_countonly : PBStructure
{
    public PBLong ws_status = PBLong.DefaultValue;
    public PBString ws_message = PBString.DefaultValue;
    public PBBoolean count_only = PBBoolean.DefaultValue;
    public PBString flag_value = PBString.DefaultValue;
    

    /// <summary>
    /// Every field is a scalar value, so the copy gets direct assignments and no nested clones.
    /// </summary>
    public override object Clone()
    {
        var other = (c__request_countonly)base.Clone();
        other.ws_status = this.ws_status;
        other.ws_message = this.ws_message;
        other.count_only = this.count_only;
        other.flag_value = this.flag_value;
        return other;
    }

    public static explicit operator c__request_countonly(PBAny v)
    {
        // Positional read in this structure's own order: 1 status, 2 message, 3 count_only, 4
        // flag_value.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray pbArray = (PBUnboundedArray)(PBArray)v;
            c__request_countonly result = new c__request_countonly();
            result.ws_status = (PBLong)(PBAny)(PBArray)pbArray[1];
            result.ws_message = (PBString)(PBAny)(PBArray)pbArray[2];
            result.count_only = (PBBoolean)(PBAny)(PBArray)pbArray[3];
            result.flag_value = (PBString)(PBAny)(PBArray)pbArray[4];
            return result;
        }
        else
        {
            return (c__request_countonly)v.Value;
        }
    }

    /// <summary>
    /// Converts the structure into a <see cref="PBUnboundedAnyArray" />, where each entry contains the value of a field
    /// from the structure in the same order that the fields are defined in the structure.
    /// </summary>
    /// <returns>
    /// The structure as a <see cref="PBUnboundedArray" />.
    /// </returns>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        // Written in the same status-first order the explicit cast reads, four entries in all.
        PBUnboundedAnyArray result = new PBUnboundedAnyArray();
        result.Add(new PBAny(this.ws_status));
        result.Add(new PBAny(this.ws_message));
        result.Add(new PBAny(this.count_only));
        result.Add(new PBAny(this.flag_value));
        return result;
    }
}

/// <summary>
/// The boolean is stored as a 16-bit integer. With Pack = 1 there is no padding around it: on a
/// 32-bit process ws_status is at 0, ws_message at 4, count_only at 8 and flag_value at 10, and on
/// a 64-bit process the last three are at 4, 12 and 14.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__request_countonly_ansi
{
    public int ws_status;
    public string ws_message;
    public short count_only;
    public string flag_value;

    /// <summary>
    /// A true count_only becomes 1 and false becomes 0 in the short field; the other three fields
    /// are cast directly.
    /// </summary>
    public static implicit operator c__request_countonly_ansi(c__request_countonly other)
    {
        return new c__request_countonly_ansi
        {
            ws_status = (int)other.ws_status,
            ws_message = (string)other.ws_message,
            count_only = (other.count_only == true ? PBInt.One:PBInt.Zero),
            flag_value = (string)other.flag_value
        };
    }

    /// <summary>
    /// Only zero maps back to False; any other short, for example 5 or -1, becomes True, so a
    /// nonzero value other than 1 does not survive a round trip.
    /// </summary>
    public static implicit operator c__request_countonly(c__request_countonly_ansi other)
    {
        c__request_countonly obj = new c__request_countonly();
        obj.ws_status = other.ws_status;
        obj.ws_message = other.ws_message;
        obj.count_only = (other.count_only==0 ? PBBoolean.False:PBBoolean.True);
        obj.flag_value = other.flag_value;
        return obj;
    }
}

/// <summary>
/// Unicode counterpart with the same offsets and the same 1/0 encoding of count_only; only the
/// string encoding differs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__request_countonly_unicode
{
    public int ws_status;
    public string ws_message;
    public short count_only;
    public string flag_value;

    /// <summary>
    /// Encodes count_only as 1 for true and 0 for false, as in the ANSI version.
    /// </summary>
    public static implicit operator c__request_countonly_unicode(c__request_countonly other)
    {
        return new c__request_countonly_unicode
        {
            ws_status = (int)other.ws_status,
            ws_message = (string)other.ws_message,
            count_only = (other.count_only == true ? PBInt.One:PBInt.Zero),
            flag_value = (string)other.flag_value
        };
    }

    /// <summary>
    /// Zero gives False and any nonzero short gives True when rebuilding the structure.
    /// </summary>
    public static implicit operator c__request_countonly(c__request_countonly_unicode other)
    {
        c__request_countonly obj = new c__request_countonly();
        obj.ws_status = other.ws_status;
        obj.ws_message = other.ws_message;
        obj.count_only = (other.count_only==0 ? PBBoolean.False:PBBoolean.True);
        obj.flag_value = other.flag_value;
        return obj;
    }
}
