/// <summary>
/// Defines three records, each as a PowerBuilder structure class plus two fixed-layout struct
/// twins, one ANSI and one Unicode, that carry the record's plain string fields to native code. A
/// record can arrive boxed in a PBAny either as the structure itself or as an unbounded array of
/// its field values. The explicit PBAny operator rebuilds a record from that array by 1-based
/// position, and ToUnboundedAnyArray produces the same array, so the field order in the two must
/// stay in step. The implicit operators copy fields one by one between a class and its twins, and
/// the twins hold no arrays.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("com_directory_catkey_dets", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__com_directory_catkey_dets : Sybase.PowerBuilder.PBStructure {
    public override object Clone() {
        // The base Clone runs first, and the field assignments below then overwrite what it
        // produced for this record's own fields.
        c__com_directory_catkey_dets copy = (c__com_directory_catkey_dets)base.Clone();
        copy.category_code = category_code;
        copy.category_name = category_name;
        // The keyword arrays go through their own Clone rather than plain assignment, so the copy
        // does not hold this instance's array references as long as that Clone returns a new
        // array; without it, edits to one record's keyword lists would show in the other.
        copy.keyword_code = (Sybase.PowerBuilder.PBUnboundedStringArray)(keyword_code).Clone();
        copy.keyword_name = (Sybase.PowerBuilder.PBUnboundedStringArray)(keyword_name).Clone();
        return copy;
    }
    /// <summary>
    /// For the array form, elements map by position: with items {code, name, codeArray, nameArray},
    /// [1] becomes category_code and [4] becomes keyword_name, matching the order
    /// ToUnboundedAnyArray writes them.
    /// </summary>
    public static explicit operator c__com_directory_catkey_dets(Sybase.PowerBuilder.PBAny value) {
        // A null Value fails this test and falls to the direct cast below, which then returns
        // null.
        if (value.Value is Sybase.PowerBuilder.PBUnboundedArray) {
            Sybase.PowerBuilder.PBUnboundedArray items = (Sybase.PowerBuilder.PBUnboundedArray)(object)(Sybase.PowerBuilder.PBArray)value;
            c__com_directory_catkey_dets result = new c__com_directory_catkey_dets();
            result.category_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)items)[1];
            result.category_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)items)[2];
            // Element 3 is itself an array boxed in a PBAny, so it is unboxed to PBArray before
            // the cast to the string-array type.
            result.keyword_code = (Sybase.PowerBuilder.PBUnboundedStringArray)(object)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)items)[3];
            result.keyword_name = (Sybase.PowerBuilder.PBUnboundedStringArray)(object)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)items)[4];
            return result;
        } else {
            // A boxed record is returned as is; a Value of any other non-array type makes this
            // cast throw InvalidCastException.
            return (c__com_directory_catkey_dets)value.Value;
        }
    }
    /// <summary>
    /// Packs the four fields into one unbounded array, in the order the explicit PBAny operator
    /// reads them back, so reordering these calls means changing the indices there too.
    /// </summary>
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
        Sybase.PowerBuilder.PBUnboundedAnyArray result = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        result.Add(new Sybase.PowerBuilder.PBAny(category_code));
        result.Add(new Sybase.PowerBuilder.PBAny(category_name));
        // Each keyword array is wrapped whole as a single element rather than spread out, which is
        // why the operator reads positions 3 and 4 back as arrays.
        result.Add(new Sybase.PowerBuilder.PBAny(keyword_code));
        result.Add(new Sybase.PowerBuilder.PBAny(keyword_name));
        return result;
    }
    /// <summary>
    /// Fields start at the library's default string value, so a record built by the constructor or
    /// by the struct conversions never holds a C# null here.
    /// </summary>
    public Sybase.PowerBuilder.PBString category_code = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString category_name = Sybase.PowerBuilder.PBString.DefaultValue;
    /// <summary>
    /// The attribute records PBString as the element type of the array field it marks.
    /// </summary>
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))]
    public Sybase.PowerBuilder.PBUnboundedStringArray keyword_code = new Sybase.PowerBuilder.PBUnboundedStringArray();
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))]
    public Sybase.PowerBuilder.PBUnboundedStringArray keyword_name = new Sybase.PowerBuilder.PBUnboundedStringArray();
    /// <summary>
    /// Does nothing; every field gets its value from its initializer.
    /// </summary>
    public c__com_directory_catkey_dets() {
    }
}

/// <summary>
/// Fields are laid out in declared order with no padding, and with no CharSet given the strings
/// marshal as ANSI, so the field order here is the native layout and must not be rearranged.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__com_directory_catkey_dets_ansi {
    public string category_code;
    public string category_name;
    /// <summary>
    /// Only the two string fields cross over; the keyword arrays have no counterpart in this
    /// struct.
    /// </summary>
    public static implicit operator c__com_directory_catkey_dets_ansi(c__com_directory_catkey_dets other) {
        return new c__com_directory_catkey_dets_ansi(){category_code = (string)other.category_code, category_name = (string)other.category_name};
    }
    /// <summary>
    /// The rebuilt record keeps empty keyword arrays from its initializers, so a round trip through
    /// this struct loses any keywords.
    /// </summary>
    public static implicit operator c__com_directory_catkey_dets(c__com_directory_catkey_dets_ansi other) {
        c__com_directory_catkey_dets result = new c__com_directory_catkey_dets();
        result.category_code = (Sybase.PowerBuilder.PBString)other.category_code;
        result.category_name = (Sybase.PowerBuilder.PBString)other.category_name;
        return result;
    }
}

/// <summary>
/// Same layout as the ANSI twin, but the strings marshal as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__com_directory_catkey_dets_unicode {
    public string category_code;
    public string category_name;
    public static implicit operator c__com_directory_catkey_dets_unicode(c__com_directory_catkey_dets other) {
        return new c__com_directory_catkey_dets_unicode(){category_code = (string)other.category_code, category_name = (string)other.category_name};
    }
    /// <summary>
    /// As with the ANSI twin, the keyword arrays of the result stay empty.
    /// </summary>
    public static implicit operator c__com_directory_catkey_dets(c__com_directory_catkey_dets_unicode other) {
        c__com_directory_catkey_dets result = new c__com_directory_catkey_dets();
        result.category_code = (Sybase.PowerBuilder.PBString)other.category_code;
        result.category_name = (Sybase.PowerBuilder.PBString)other.category_name;
        return result;
    }
}

/// <summary>
/// Holds three strings, with no arrays, so Clone, the array form and both struct twins cover the
/// whole record.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("com_directory_codes_details", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__com_directory_codes_details : Sybase.PowerBuilder.PBStructure {
    public override object Clone() {
        // All three fields are assigned directly, since the record has no array fields that need
        // their own Clone.
        c__com_directory_codes_details copy = (c__com_directory_codes_details)base.Clone();
        copy.code_desc = code_desc;
        copy.code_code = code_code;
        copy.code_type = code_type;
        return copy;
    }
    /// <summary>
    /// The array form is read by position: with items {desc, code, type}, [1] becomes code_desc,
    /// [2] code_code and [3] code_type, matching ToUnboundedAnyArray.
    /// </summary>
    public static explicit operator c__com_directory_codes_details(Sybase.PowerBuilder.PBAny value) {
        if (value.Value is Sybase.PowerBuilder.PBUnboundedArray) {
            Sybase.PowerBuilder.PBUnboundedArray items = (Sybase.PowerBuilder.PBUnboundedArray)(object)(Sybase.PowerBuilder.PBArray)value;
            c__com_directory_codes_details result = new c__com_directory_codes_details();
            result.code_desc = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)items)[1];
            result.code_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)items)[2];
            result.code_type = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)items)[3];
            return result;
        } else {
            // A boxed record is returned as is; a null Value yields null, and a Value of any other
            // non-array type throws InvalidCastException.
            return (c__com_directory_codes_details)value.Value;
        }
    }
    /// <summary>
    /// The order of these Add calls fixes the positions the explicit operator reads, so the two
    /// must change together.
    /// </summary>
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
        Sybase.PowerBuilder.PBUnboundedAnyArray result = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        result.Add(new Sybase.PowerBuilder.PBAny(code_desc));
        result.Add(new Sybase.PowerBuilder.PBAny(code_code));
        result.Add(new Sybase.PowerBuilder.PBAny(code_type));
        return result;
    }
    /// <summary>
    /// Each field starts at the library's default string value rather than null.
    /// </summary>
    public Sybase.PowerBuilder.PBString code_desc = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString code_code = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString code_type = Sybase.PowerBuilder.PBString.DefaultValue;
    public c__com_directory_codes_details() {
    }
}

/// <summary>
/// Sequential, unpadded layout with ANSI strings; the declared order of the three fields is the
/// native layout.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__com_directory_codes_details_ansi {
    public string code_desc;
    public string code_code;
    public string code_type;
    /// <summary>
    /// All three fields are converted, so this twin carries the full record.
    /// </summary>
    public static implicit operator c__com_directory_codes_details_ansi(c__com_directory_codes_details other) {
        return new c__com_directory_codes_details_ansi(){code_desc = (string)other.code_desc, code_code = (string)other.code_code, code_type = (string)other.code_type};
    }
    public static implicit operator c__com_directory_codes_details(c__com_directory_codes_details_ansi other) {
        c__com_directory_codes_details result = new c__com_directory_codes_details();
        result.code_desc = (Sybase.PowerBuilder.PBString)other.code_desc;
        result.code_code = (Sybase.PowerBuilder.PBString)other.code_code;
        result.code_type = (Sybase.PowerBuilder.PBString)other.code_type;
        return result;
    }
}

/// <summary>
/// The Unicode twin of the ANSI struct above: same field order, with strings marshalled as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__com_directory_codes_details_unicode {
    public string code_desc;
    public string code_code;
    public string code_type;
    public static implicit operator c__com_directory_codes_details_unicode(c__com_directory_codes_details other) {
        return new c__com_directory_codes_details_unicode(){code_desc = (string)other.code_desc, code_code = (string)other.code_code, code_type = (string)other.code_type};
    }
    /// <summary>
    /// Rebuilds a full record, since the struct holds every field the class has.
    /// </summary>
    public static implicit operator c__com_directory_codes_details(c__com_directory_codes_details_unicode other) {
        c__com_directory_codes_details result = new c__com_directory_codes_details();
        result.code_desc = (Sybase.PowerBuilder.PBString)other.code_desc;
        result.code_code = (Sybase.PowerBuilder.PBString)other.code_code;
        result.code_type = (Sybase.PowerBuilder.PBString)other.code_type;
        return result;
    }
}

/// <summary>
/// Holds eight strings, with no arrays, and follows the same pattern: Clone assigns each field, the
/// array form maps fields to positions 1 to 8, and the struct twins carry all eight.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("com_directory_contacts", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__com_directory_contacts : Sybase.PowerBuilder.PBStructure {
    public override object Clone() {
        // After the base Clone, the eight string fields are assigned directly.
        c__com_directory_contacts copy = (c__com_directory_contacts)base.Clone();
        copy.contact_name = contact_name;
        copy.position_txt = position_txt;
        copy.email_addr = email_addr;
        copy.phone_no = phone_no;
        copy.mobile_no = mobile_no;
        copy.fax_no = fax_no;
        copy.private_ind = private_ind;
        copy.active_ind = active_ind;
        return copy;
    }
    /// <summary>
    /// Elements map in declaration order: for example [3] becomes email_addr, [7] private_ind and
    /// [8] active_ind, the positions ToUnboundedAnyArray writes them to.
    /// </summary>
    public static explicit operator c__com_directory_contacts(Sybase.PowerBuilder.PBAny value) {
        if (value.Value is Sybase.PowerBuilder.PBUnboundedArray) {
            Sybase.PowerBuilder.PBUnboundedArray items = (Sybase.PowerBuilder.PBUnboundedArray)(object)(Sybase.PowerBuilder.PBArray)value;
            c__com_directory_contacts result = new c__com_directory_contacts();
            result.contact_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)items)[1];
            result.position_txt = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)items)[2];
            result.email_addr = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)items)[3];
            result.phone_no = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)items)[4];
            result.mobile_no = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)items)[5];
            result.fax_no = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)items)[6];
            result.private_ind = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)items)[7];
            result.active_ind = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(object)((Sybase.PowerBuilder.PBArray)items)[8];
            return result;
        } else {
            // A boxed record is returned as is; a null Value yields null, and a Value of any other
            // non-array type throws InvalidCastException.
            return (c__com_directory_contacts)value.Value;
        }
    }
    /// <summary>
    /// The eight Add calls fix positions 1 to 8 in this order; inserting a field here without
    /// updating the operator's indices would shift every later field.
    /// </summary>
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
        Sybase.PowerBuilder.PBUnboundedAnyArray result = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        result.Add(new Sybase.PowerBuilder.PBAny(contact_name));
        result.Add(new Sybase.PowerBuilder.PBAny(position_txt));
        result.Add(new Sybase.PowerBuilder.PBAny(email_addr));
        result.Add(new Sybase.PowerBuilder.PBAny(phone_no));
        result.Add(new Sybase.PowerBuilder.PBAny(mobile_no));
        result.Add(new Sybase.PowerBuilder.PBAny(fax_no));
        result.Add(new Sybase.PowerBuilder.PBAny(private_ind));
        result.Add(new Sybase.PowerBuilder.PBAny(active_ind));
        return result;
    }
    /// <summary>
    /// Every field starts at the library's default string value, so a new record has no C# nulls.
    /// </summary>
    public Sybase.PowerBuilder.PBString contact_name = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString position_txt = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString email_addr = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString phone_no = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString mobile_no = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString fax_no = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString private_ind = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBString active_ind = Sybase.PowerBuilder.PBString.DefaultValue;
    public c__com_directory_contacts() {
    }
}

/// <summary>
/// Sequential, unpadded layout with ANSI strings; the declared order of the eight fields is the
/// native layout and must stay as is.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__com_directory_contacts_ansi {
    public string contact_name;
    public string position_txt;
    public string email_addr;
    public string phone_no;
    public string mobile_no;
    public string fax_no;
    public string private_ind;
    public string active_ind;
    /// <summary>
    /// Converts every field, so nothing is dropped on the way to native code.
    /// </summary>
    public static implicit operator c__com_directory_contacts_ansi(c__com_directory_contacts other) {
        return new c__com_directory_contacts_ansi(){contact_name = (string)other.contact_name, position_txt = (string)other.position_txt, email_addr = (string)other.email_addr, phone_no = (string)other.phone_no, mobile_no = (string)other.mobile_no, fax_no = (string)other.fax_no, private_ind = (string)other.private_ind, active_ind = (string)other.active_ind};
    }
    /// <summary>
    /// The rebuilt record has all eight fields set from the struct.
    /// </summary>
    public static implicit operator c__com_directory_contacts(c__com_directory_contacts_ansi other) {
        c__com_directory_contacts result = new c__com_directory_contacts();
        result.contact_name = (Sybase.PowerBuilder.PBString)other.contact_name;
        result.position_txt = (Sybase.PowerBuilder.PBString)other.position_txt;
        result.email_addr = (Sybase.PowerBuilder.PBString)other.email_addr;
        result.phone_no = (Sybase.PowerBuilder.PBString)other.phone_no;
        result.mobile_no = (Sybase.PowerBuilder.PBString)other.mobile_no;
        result.fax_no = (Sybase.PowerBuilder.PBString)other.fax_no;
        result.private_ind = (Sybase.PowerBuilder.PBString)other.private_ind;
        result.active_ind = (Sybase.PowerBuilder.PBString)other.active_ind;
        return result;
    }
}

/// <summary>
/// The Unicode twin of the ANSI contacts struct: same field order, with strings marshalled as
/// UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__com_directory_contacts_unicode {
    public string contact_name;
    public string position_txt;
    public string email_addr;
    public string phone_no;
    public string mobile_no;
    public string fax_no;
    public string private_ind;
    public string active_ind;
    public static implicit operator c__com_directory_contacts_unicode(c__com_directory_contacts other) {
        return new c__com_directory_contacts_unicode(){contact_name = (string)other.contact_name, position_txt = (string)other.position_txt, email_addr = (string)other.email_addr, phone_no = (string)other.phone_no, mobile_no = (string)other.mobile_no, fax_no = (string)other.fax_no, private_ind = (string)other.private_ind, active_ind = (string)other.active_ind};
    }
    /// <summary>
    /// As with the ANSI twin, all eight fields come back.
    /// </summary>
    public static implicit operator c__com_directory_contacts(c__com_directory_contacts_unicode other) {
        c__com_directory_contacts result = new c__com_directory_contacts();
        result.contact_name = (Sybase.PowerBuilder.PBString)other.contact_name;
        result.position_txt = (Sybase.PowerBuilder.PBString)other.position_txt;
        result.email_addr = (Sybase.PowerBuilder.PBString)other.email_addr;
        result.phone_no = (Sybase.PowerBuilder.PBString)other.phone_no;
        result.mobile_no = (Sybase.PowerBuilder.PBString)other.mobile_no;
        result.fax_no = (Sybase.PowerBuilder.PBString)other.fax_no;
        result.private_ind = (Sybase.PowerBuilder.PBString)other.private_ind;
        result.active_ind = (Sybase.PowerBuilder.PBString)other.active_ind;
        return result;
    }
}
