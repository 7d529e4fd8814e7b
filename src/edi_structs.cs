/*
 * Defines three PowerBuilder structure records and two flat struct counterparts for each one. The
 * first record is a rating list holding an array of c__prop_rating_details, the second holds
 * provider details, and the third is a provider list holding an array of c__provider_details. Each
 * record class copies itself with Clone and packs its fields into an any-array in declaration
 * order with ToUnboundedAnyArray. Each can also be rebuilt from a PBAny by reading that array back
 * position by position, so those two methods must list fields in the same order. The ansi and
 * unicode structs convert to and from their record by implicit operators, field by field, and
 * carry only the integer and string fields, never the nested arrays.
 */
using Sybase.PowerBuilder;
 
/// <summary>
/// Structure record pairing a message and a status with an array of rating details and further
/// counter and text fields. The nested array is the one member that needs special handling in Clone
/// and in the PBAny conversion.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("prop_rating_list", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__prop_rating_list : Sybase.PowerBuilder.PBStructure
{
    public PBString ws_message = PBString.DefaultValue;
    public PBLong ws_status = PBLong.DefaultValue;
    /// <summary>
    /// The attribute and the constructor argument both name c__prop_rating_details as the element
    /// type, so if that type changes, change both.
    /// </summary>
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(c__prop_rating_details))]
    public PBUnboundedArray prop_rating_dets = new PBUnboundedArray(typeof(c__prop_rating_details));
    public PBLong record_num = PBLong.DefaultValue;
    public PBLong s_ass_int_id = PBLong.DefaultValue;
    public PBLong s_count = PBLong.DefaultValue;
    public PBString s_use = PBString.DefaultValue;
    public PBString s_ass_id = PBString.DefaultValue;

    /// <summary>
    /// Starts from base.Clone and then reassigns every field. prop_rating_dets is the only field
    /// passed through Clone instead of assigned, so the copy holds the array object that Clone
    /// returns rather than the original's reference.
    /// </summary>
    public override object Clone()
    {
        c__prop_rating_list obj = (c__prop_rating_list) base.Clone();
        obj.ws_message = ws_message;
        obj.ws_status = ws_status;
        obj.prop_rating_dets = (PBUnboundedArray) (prop_rating_dets).Clone();
        obj.record_num = record_num;
        obj.s_ass_int_id = s_ass_int_id;
        obj.s_count = s_count;
        obj.s_use = s_use;
        obj.s_ass_id = s_ass_id;
        return obj;
    }

    /// <summary>
    /// Accepts two shapes of PBAny: an unbounded array of field values such as ToUnboundedAnyArray
    /// produces, or a value that is already this record.
    /// </summary>
    public static explicit operator c__prop_rating_list(PBAny v)
    {
        // In the array shape, positions 1 to 8 map to the fields in declaration order; for
        // example, position 3 holds the nested details array and position 4 holds record_num. Each
        // element is cast to its field's type, so an array with a different order or length no
        // longer lines up with the fields.
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray arr = (PBUnboundedArray) (PBArray) v;
            c__prop_rating_list obj = new c__prop_rating_list();
            obj.ws_message = (PBString) (PBAny) (((PBArray) arr)[1]);
            obj.ws_status = (PBLong) (PBAny) (((PBArray) arr)[2]);
            // The nested array arrives as a single element and is cast back to PBUnboundedArray
            // whole, matching the way ToUnboundedAnyArray adds it.
            obj.prop_rating_dets = (PBUnboundedArray) (PBArray) (PBAny) (((PBArray) arr)[3]);
            obj.record_num = (PBLong) (PBAny) (((PBArray) arr)[4]);
            obj.s_ass_int_id = (PBLong) (PBAny) (((PBArray) arr)[5]);
            obj.s_count = (PBLong) (PBAny) (((PBArray) arr)[6]);
            obj.s_use = (PBString) (PBAny) (((PBArray) arr)[7]);
            obj.s_ass_id = (PBString) (PBAny) (((PBArray) arr)[8]);
            return obj;
        }
        else {
            // Any other shape is cast directly. By C# cast rules, a null Value gives null and a
            // value of an unrelated type throws InvalidCastException.
            return (c__prop_rating_list) v.Value;
        }
    }

    /// <summary>
    /// Emits the eight fields, each wrapped in PBAny, in exactly the order the explicit operator
    /// reads them back (ws_message first at position 1, s_ass_id last at position 8). Adding,
    /// removing or reordering a field here requires the same change in the operator's indexes.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
        arr.Add(new PBAny(ws_message));
        arr.Add(new PBAny(ws_status));
        // The details array is added as one element rather than flattened, which is why the
        // operator reads it back from the single position 3.
        arr.Add(new PBAny(prop_rating_dets));
        arr.Add(new PBAny(record_num));
        arr.Add(new PBAny(s_ass_int_id));
        arr.Add(new PBAny(s_count));
        arr.Add(new PBAny(s_use));
        arr.Add(new PBAny(s_ass_id));
        return arr;
    }
}

/// <summary>
/// Flat counterpart for native calls using the default character set, so its string fields marshal
/// as ANSI text. Sequential layout keeps declaration order and Pack=1 removes padding, so the order
/// of these fields is the memory layout the native side sees.
/// </summary>
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__prop_rating_list_ansi
{
    public string ws_message;
    public int ws_status;
    public int record_num;
    public int s_ass_int_id;
    public int s_count;
    public string s_use;
    public string s_ass_id;
    /// <summary>
    /// Copies the seven integer and string fields. prop_rating_dets has no counterpart in this
    /// struct and is not carried across.
    /// </summary>
    public static implicit operator c__prop_rating_list_ansi(c__prop_rating_list other)
    {
        c__prop_rating_list_ansi rec = new c__prop_rating_list_ansi();
        rec.ws_message = (string) other.ws_message;
        // The PBLong fields convert to int through explicit casts, and the PBString fields convert
        // to string the same way.
        rec.ws_status = (int) other.ws_status;
        rec.record_num = (int) other.record_num;
        rec.s_ass_int_id = (int) other.s_ass_int_id;
        rec.s_count = (int) other.s_count;
        rec.s_use = (string) other.s_use;
        rec.s_ass_id = (string) other.s_ass_id;
        return rec;
    }

    /// <summary>
    /// Builds a fresh record, so prop_rating_dets keeps the empty array from its field initializer
    /// whatever the source held. A round trip through this struct therefore drops the rating
    /// details.
    /// </summary>
    public static implicit operator c__prop_rating_list(c__prop_rating_list_ansi other)
    {
        c__prop_rating_list rec = new c__prop_rating_list();
        rec.ws_message = (PBString) other.ws_message;
        rec.ws_status = (PBLong) other.ws_status;
        rec.record_num = (PBLong) other.record_num;
        rec.s_ass_int_id = (PBLong) other.s_ass_int_id;
        rec.s_count = (PBLong) other.s_count;
        rec.s_use = (PBString) other.s_use;
        rec.s_ass_id = (PBString) other.s_ass_id;
        return rec;
    }
}

/// <summary>
/// Same fields and order as the ANSI variant, but CharSet.Unicode makes its string fields marshal
/// as wide-character text. The conversions behave the same way.
/// </summary>
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode, Pack=1)]
public struct c__prop_rating_list_unicode
{
    public string ws_message;
    public int ws_status;
    public int record_num;
    public int s_ass_int_id;
    public int s_count;
    public string s_use;
    public string s_ass_id;
    /// <summary>
    /// Copies the seven integer and string fields. The nested details array is not represented
    /// here.
    /// </summary>
    public static implicit operator c__prop_rating_list_unicode(c__prop_rating_list other)
    {
        c__prop_rating_list_unicode rec = new c__prop_rating_list_unicode();
        rec.ws_message = (string) other.ws_message;
        rec.ws_status = (int) other.ws_status;
        rec.record_num = (int) other.record_num;
        rec.s_ass_int_id = (int) other.s_ass_int_id;
        rec.s_count = (int) other.s_count;
        rec.s_use = (string) other.s_use;
        rec.s_ass_id = (string) other.s_ass_id;
        return rec;
    }

    /// <summary>
    /// As with the ANSI variant, the new record's details array starts empty.
    /// </summary>
    public static implicit operator c__prop_rating_list(c__prop_rating_list_unicode other)
    {
        c__prop_rating_list rec = new c__prop_rating_list();
        rec.ws_message = (PBString) other.ws_message;
        rec.ws_status = (PBLong) other.ws_status;
        rec.record_num = (PBLong) other.record_num;
        rec.s_ass_int_id = (PBLong) other.s_ass_int_id;
        rec.s_count = (PBLong) other.s_count;
        rec.s_use = (PBString) other.s_use;
        rec.s_ass_id = (PBString) other.s_ass_id;
        return rec;
    }
}

/// <summary>
/// Provider record made of thirteen string fields and no nested array, so Clone, the PBAny
/// conversion and ToUnboundedAnyArray all deal only in plain field copies.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("provider_details", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__provider_details : Sybase.PowerBuilder.PBStructure
{
    public PBString provider_no = PBString.DefaultValue;
    public PBString provider_name = PBString.DefaultValue;
    public PBString address_line_1 = PBString.DefaultValue;
    public PBString address_line_2 = PBString.DefaultValue;
    public PBString postcode = PBString.DefaultValue;
    public PBString bh_telephone = PBString.DefaultValue;
    public PBString ah_telephone = PBString.DefaultValue;
    public PBString fax_no = PBString.DefaultValue;
    public PBString contact_name = PBString.DefaultValue;
    public PBString contact_phone = PBString.DefaultValue;
    public PBString contact_mobile = PBString.DefaultValue;
    public PBString notify_ind = PBString.DefaultValue;
    public PBString email_address = PBString.DefaultValue;

    /// <summary>
    /// Every field is a PBString, so each is reassigned after base.Clone with no separate clone
    /// step.
    /// </summary>
    public override object Clone()
    {
        c__provider_details obj = (c__provider_details) base.Clone();
        obj.provider_no = provider_no;
        obj.provider_name = provider_name;
        obj.address_line_1 = address_line_1;
        obj.address_line_2 = address_line_2;
        obj.postcode = postcode;
        obj.bh_telephone = bh_telephone;
        obj.ah_telephone = ah_telephone;
        obj.fax_no = fax_no;
        obj.contact_name = contact_name;
        obj.contact_phone = contact_phone;
        obj.contact_mobile = contact_mobile;
        obj.notify_ind = notify_ind;
        obj.email_address = email_address;
        return obj;
    }

    /// <summary>
    /// Accepts either the thirteen-element array from ToUnboundedAnyArray or a value that is
    /// already this record.
    /// </summary>
    public static explicit operator c__provider_details(PBAny v)
    {
        // Positions 1 to 13 follow declaration order; for example, position 5 is postcode, 12 is
        // notify_ind and 13 is email_address.
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray arr = (PBUnboundedArray) (PBArray) v;
            c__provider_details obj = new c__provider_details();
            obj.provider_no = (PBString) (PBAny) (((PBArray) arr)[1]);
            obj.provider_name = (PBString) (PBAny) (((PBArray) arr)[2]);
            obj.address_line_1 = (PBString) (PBAny) (((PBArray) arr)[3]);
            obj.address_line_2 = (PBString) (PBAny) (((PBArray) arr)[4]);
            obj.postcode = (PBString) (PBAny) (((PBArray) arr)[5]);
            obj.bh_telephone = (PBString) (PBAny) (((PBArray) arr)[6]);
            obj.ah_telephone = (PBString) (PBAny) (((PBArray) arr)[7]);
            obj.fax_no = (PBString) (PBAny) (((PBArray) arr)[8]);
            obj.contact_name = (PBString) (PBAny) (((PBArray) arr)[9]);
            obj.contact_phone = (PBString) (PBAny) (((PBArray) arr)[10]);
            obj.contact_mobile = (PBString) (PBAny) (((PBArray) arr)[11]);
            obj.notify_ind = (PBString) (PBAny) (((PBArray) arr)[12]);
            obj.email_address = (PBString) (PBAny) (((PBArray) arr)[13]);
            return obj;
        }
        else {
            // A null Value gives null, and a value of another type throws InvalidCastException, by
            // C# cast rules.
            return (c__provider_details) v.Value;
        }
    }

    /// <summary>
    /// The order here must stay in step with the indexes the explicit operator reads.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
        arr.Add(new PBAny(provider_no));
        arr.Add(new PBAny(provider_name));
        arr.Add(new PBAny(address_line_1));
        arr.Add(new PBAny(address_line_2));
        arr.Add(new PBAny(postcode));
        arr.Add(new PBAny(bh_telephone));
        arr.Add(new PBAny(ah_telephone));
        arr.Add(new PBAny(fax_no));
        arr.Add(new PBAny(contact_name));
        arr.Add(new PBAny(contact_phone));
        arr.Add(new PBAny(contact_mobile));
        arr.Add(new PBAny(notify_ind));
        arr.Add(new PBAny(email_address));
        return arr;
    }
}

/// <summary>
/// ANSI-marshalled counterpart with all thirteen strings in the same sequential, unpadded order as
/// the record.
/// </summary>
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__provider_details_ansi
{
    public string provider_no;
    public string provider_name;
    public string address_line_1;
    public string address_line_2;
    public string postcode;
    public string bh_telephone;
    public string ah_telephone;
    public string fax_no;
    public string contact_name;
    public string contact_phone;
    public string contact_mobile;
    public string notify_ind;
    public string email_address;
    /// <summary>
    /// Every record field has a counterpart here, so converting to this struct and back keeps all
    /// thirteen values.
    /// </summary>
    public static implicit operator c__provider_details_ansi(c__provider_details other)
    {
        c__provider_details_ansi rec = new c__provider_details_ansi();
        rec.provider_no = (string) other.provider_no;
        rec.provider_name = (string) other.provider_name;
        rec.address_line_1 = (string) other.address_line_1;
        rec.address_line_2 = (string) other.address_line_2;
        rec.postcode = (string) other.postcode;
        rec.bh_telephone = (string) other.bh_telephone;
        rec.ah_telephone = (string) other.ah_telephone;
        rec.fax_no = (string) other.fax_no;
        rec.contact_name = (string) other.contact_name;
        rec.contact_phone = (string) other.contact_phone;
        rec.contact_mobile = (string) other.contact_mobile;
        rec.notify_ind = (string) other.notify_ind;
        rec.email_address = (string) other.email_address;
        return rec;
    }

    /// <summary>
    /// Each string is wrapped back into a PBString on a freshly created record.
    /// </summary>
    public static implicit operator c__provider_details(c__provider_details_ansi other)
    {
        c__provider_details rec = new c__provider_details();
        rec.provider_no = (PBString) other.provider_no;
        rec.provider_name = (PBString) other.provider_name;
        rec.address_line_1 = (PBString) other.address_line_1;
        rec.address_line_2 = (PBString) other.address_line_2;
        rec.postcode = (PBString) other.postcode;
        rec.bh_telephone = (PBString) other.bh_telephone;
        rec.ah_telephone = (PBString) other.ah_telephone;
        rec.fax_no = (PBString) other.fax_no;
        rec.contact_name = (PBString) other.contact_name;
        rec.contact_phone = (PBString) other.contact_phone;
        rec.contact_mobile = (PBString) other.contact_mobile;
        rec.notify_ind = (PBString) other.notify_ind;
        rec.email_address = (PBString) other.email_address;
        return rec;
    }
}

/// <summary>
/// Wide-character counterpart with the same field order as the ANSI variant. Only CharSet.Unicode
/// differs.
/// </summary>
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode, Pack=1)]
public struct c__provider_details_unicode
{
    public string provider_no;
    public string provider_name;
    public string address_line_1;
    public string address_line_2;
    public string postcode;
    public string bh_telephone;
    public string ah_telephone;
    public string fax_no;
    public string contact_name;
    public string contact_phone;
    public string contact_mobile;
    public string notify_ind;
    public string email_address;
    /// <summary>
    /// Copies all thirteen fields as strings.
    /// </summary>
    public static implicit operator c__provider_details_unicode(c__provider_details other)
    {
        c__provider_details_unicode rec = new c__provider_details_unicode();
        rec.provider_no = (string) other.provider_no;
        rec.provider_name = (string) other.provider_name;
        rec.address_line_1 = (string) other.address_line_1;
        rec.address_line_2 = (string) other.address_line_2;
        rec.postcode = (string) other.postcode;
        rec.bh_telephone = (string) other.bh_telephone;
        rec.ah_telephone = (string) other.ah_telephone;
        rec.fax_no = (string) other.fax_no;
        rec.contact_name = (string) other.contact_name;
        rec.contact_phone = (string) other.contact_phone;
        rec.contact_mobile = (string) other.contact_mobile;
        rec.notify_ind = (string) other.notify_ind;
        rec.email_address = (string) other.email_address;
        return rec;
    }

    /// <summary>
    /// Rebuilds a full record, because no field is left out of this struct.
    /// </summary>
    public static implicit operator c__provider_details(c__provider_details_unicode other)
    {
        c__provider_details rec = new c__provider_details();
        rec.provider_no = (PBString) other.provider_no;
        rec.provider_name = (PBString) other.provider_name;
        rec.address_line_1 = (PBString) other.address_line_1;
        rec.address_line_2 = (PBString) other.address_line_2;
        rec.postcode = (PBString) other.postcode;
        rec.bh_telephone = (PBString) other.bh_telephone;
        rec.ah_telephone = (PBString) other.ah_telephone;
        rec.fax_no = (PBString) other.fax_no;
        rec.contact_name = (PBString) other.contact_name;
        rec.contact_phone = (PBString) other.contact_phone;
        rec.contact_mobile = (PBString) other.contact_mobile;
        rec.notify_ind = (PBString) other.notify_ind;
        rec.email_address = (PBString) other.email_address;
        return rec;
    }
}

/// <summary>
/// Provider list record whose nested array comes first, unlike the rating list, where the array is
/// the third field. This changes which PBAny positions the status and the message occupy.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("provider_list", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__provider_list : Sybase.PowerBuilder.PBStructure
{
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(c__provider_details))]
    public PBUnboundedArray provider_det = new PBUnboundedArray(typeof(c__provider_details));
    public PBLong ws_status = PBLong.DefaultValue;
    public PBString ws_message = PBString.DefaultValue;

    /// <summary>
    /// provider_det is passed through Clone, while the status and the message are reassigned
    /// directly.
    /// </summary>
    public override object Clone()
    {
        c__provider_list obj = (c__provider_list) base.Clone();
        obj.provider_det = (PBUnboundedArray) (provider_det).Clone();
        obj.ws_status = ws_status;
        obj.ws_message = ws_message;
        return obj;
    }

    /// <summary>
    /// Array positions: 1 is the provider_det array, 2 is ws_status and 3 is ws_message, matching
    /// the order in which ToUnboundedAnyArray adds them.
    /// </summary>
    public static explicit operator c__provider_list(PBAny v)
    {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray arr = (PBUnboundedArray) (PBArray) v;
            c__provider_list obj = new c__provider_list();
            obj.provider_det = (PBUnboundedArray) (PBArray) (PBAny) (((PBArray) arr)[1]);
            obj.ws_status = (PBLong) (PBAny) (((PBArray) arr)[2]);
            obj.ws_message = (PBString) (PBAny) (((PBArray) arr)[3]);
            return obj;
        }
        else {
            // Any other shape is cast directly, with the same null and InvalidCastException
            // behaviour as the other records.
            return (c__provider_list) v.Value;
        }
    }

    /// <summary>
    /// The array goes in as a single element at position 1, ahead of the status and the message.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
        arr.Add(new PBAny(provider_det));
        arr.Add(new PBAny(ws_status));
        arr.Add(new PBAny(ws_message));
        return arr;
    }
}

/// <summary>
/// ANSI-marshalled counterpart holding only the status and the message. provider_det has no
/// counterpart here.
/// </summary>
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__provider_list_ansi
{
    public int ws_status;
    public string ws_message;
    public static implicit operator c__provider_list_ansi(c__provider_list other)
    {
        c__provider_list_ansi rec = new c__provider_list_ansi();
        rec.ws_status = (int) other.ws_status;
        rec.ws_message = (string) other.ws_message;
        return rec;
    }

    /// <summary>
    /// The new record's provider_det keeps the empty array from its field initializer, so the
    /// provider entries do not survive a round trip through this struct.
    /// </summary>
    public static implicit operator c__provider_list(c__provider_list_ansi other)
    {
        c__provider_list rec = new c__provider_list();
        rec.ws_status = (PBLong) other.ws_status;
        rec.ws_message = (PBString) other.ws_message;
        return rec;
    }
}

/// <summary>
/// Wide-character counterpart carrying the same two fields as the ANSI variant.
/// </summary>
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode, Pack=1)]
public struct c__provider_list_unicode
{
    public int ws_status;
    public string ws_message;
    public static implicit operator c__provider_list_unicode(c__provider_list other)
    {
        c__provider_list_unicode rec = new c__provider_list_unicode();
        rec.ws_status = (int) other.ws_status;
        rec.ws_message = (string) other.ws_message;
        return rec;
    }

    /// <summary>
    /// As with the ANSI variant, the provider list comes back empty.
    /// </summary>
    public static implicit operator c__provider_list(c__provider_list_unicode other)
    {
        c__provider_list rec = new c__provider_list();
        rec.ws_status = (PBLong) other.ws_status;
        rec.ws_message = (PBString) other.ws_message;
        return rec;
    }
}
