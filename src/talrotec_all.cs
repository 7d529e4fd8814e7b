/*
 * Defines three PowerBuilder structures for booking data: a per-booking record, a list that pairs
 * a status and a message with an array of those records, and a per-date availability record. Each
 * structure also has an ANSI and a Unicode fixed-layout struct. Each structure class can be cloned
 * field by field. It can also be flattened by ToUnboundedAnyArray into a positional any-array, and
 * rebuilt from a PBAny that holds either such an array or an instance of the class. The rebuild
 * reads positions starting at 1, in the order ToUnboundedAnyArray adds fields, so the two methods
 * must change together. The struct variants convert implicitly to and from their class, casting
 * each field they share.
 */
using Sybase.PowerBuilder;
using System;
using System.Runtime.InteropServices;
/// <summary>
/// Per-booking record of 19 fields, 18 of them strings. It is registered with PowerBuilder under
/// the group name bookings_info as a structure.
/// </summary>
[PBGroup("bookings_info", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__bookings_info : PBStructure
{
    public PBString service_code = PBString.DefaultValue;
    public PBString request_code = PBString.DefaultValue;
    public PBString function_code = PBString.DefaultValue;
    public PBString area_code = PBString.DefaultValue;
    public PBString provider_code = PBString.DefaultValue;
    public PBString booking_type = PBString.DefaultValue;
    public PBString next_book_date = PBString.DefaultValue;
    public PBString srf_name = PBString.DefaultValue;
    public PBString area_name = PBString.DefaultValue;
    public PBString sub_area = PBString.DefaultValue;
    public PBString provider = PBString.DefaultValue;
    /// <summary>
    /// max_count is the only numeric field in the record, and both the PBAny reader and the layout
    /// structs treat it as a long or int rather than a string.
    /// </summary>
    public PBLong max_count = PBLong.DefaultValue;
    public PBString response = PBString.DefaultValue;
    public PBString include_sunday = PBString.DefaultValue;
    public PBString include_saturday = PBString.DefaultValue;
    public PBString include_holidays = PBString.DefaultValue;
    public PBString include_sholidays = PBString.DefaultValue;
    public PBString calendar_code = PBString.DefaultValue;
    public PBString calendar_name = PBString.DefaultValue;

    /// <summary>
    /// Starts from base.Clone and then assigns each of the 19 fields from this instance. A field
    /// added to the class must also be assigned here, or the copy keeps whatever base.Clone left in
    /// it.
    /// </summary>
    public override object Clone()
    {
        c__bookings_info copy = (c__bookings_info) base.Clone();
        copy.service_code = this.service_code;
        copy.request_code = this.request_code;
        copy.function_code = this.function_code;
        copy.area_code = this.area_code;
        copy.provider_code = this.provider_code;
        copy.booking_type = this.booking_type;
        copy.next_book_date = this.next_book_date;
        copy.srf_name = this.srf_name;
        copy.area_name = this.area_name;
        copy.sub_area = this.sub_area;
        copy.provider = this.provider;
        copy.max_count = this.max_count;
        copy.response = this.response;
        copy.include_sunday = this.include_sunday;
        copy.include_saturday = this.include_saturday;
        copy.include_holidays = this.include_holidays;
        copy.include_sholidays = this.include_sholidays;
        copy.calendar_code = this.calendar_code;
        copy.calendar_name = this.calendar_name;
        return copy;
    }

    /// <summary>
    /// Accepts two shapes of PBAny: a positional array, as produced by ToUnboundedAnyArray, or a
    /// value that already is a c__bookings_info.
    /// </summary>
    public static explicit operator c__bookings_info(PBAny v)
    {
        // The array branch is tested first; any other value falls through to the direct cast at
        // the end.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray values = (PBUnboundedArray) ((PBArray) v);
            // Positions run 1 to 19 in field declaration order; the hex indexes 0x10 to 0x13 are
            // simply 16 to 19, so include_holidays is read from position 16 and calendar_name from
            // 19. Each element is cast through PBAny to the field's type, and position 12 is read
            // as PBLong, not PBString.
            return new c__bookings_info { 
                service_code = (PBString) (PBAny) ((PBArray) values)[1], 
                request_code = (PBString) (PBAny) ((PBArray) values)[2], 
                function_code = (PBString) (PBAny) ((PBArray) values)[3], 
                area_code = (PBString) (PBAny) ((PBArray) values)[4], 
                provider_code = (PBString) (PBAny) ((PBArray) values)[5], 
                booking_type = (PBString) (PBAny) ((PBArray) values)[6], 
                next_book_date = (PBString) (PBAny) ((PBArray) values)[7], 
                srf_name = (PBString) (PBAny) ((PBArray) values)[8], 
                area_name = (PBString) (PBAny) ((PBArray) values)[9], 
                sub_area = (PBString) (PBAny) ((PBArray) values)[10], 
                provider = (PBString) (PBAny) ((PBArray) values)[11], 
                max_count = (PBLong) (PBAny) ((PBArray) values)[12], 
                response = (PBString) (PBAny) ((PBArray) values)[13], 
                include_sunday = (PBString) (PBAny) ((PBArray) values)[14], 
                include_saturday = (PBString) (PBAny) ((PBArray) values)[15], 
                include_holidays = (PBString) (PBAny) ((PBArray) values)[0x10], 
                include_sholidays = (PBString) (PBAny) ((PBArray) values)[0x11], 
                calendar_code = (PBString) (PBAny) ((PBArray) values)[0x12], 
                calendar_name = (PBString) (PBAny) ((PBArray) values)[0x13]
             };
        }
        // A plain reference cast of the held object, so the caller gets the same instance, not a
        // new one. A null Value yields null, and a Value of any other type throws
        // InvalidCastException.
        return (c__bookings_info) v.Value;
    }

    /// <summary>
    /// Wraps every field in a PBAny in declaration order, producing the 19-entry array that the
    /// explicit PBAny conversion reads back by position.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray items = new PBUnboundedAnyArray();
        items.Add(new PBAny(this.service_code));
        items.Add(new PBAny(this.request_code));
        items.Add(new PBAny(this.function_code));
        items.Add(new PBAny(this.area_code));
        items.Add(new PBAny(this.provider_code));
        items.Add(new PBAny(this.booking_type));
        items.Add(new PBAny(this.next_book_date));
        items.Add(new PBAny(this.srf_name));
        items.Add(new PBAny(this.area_name));
        items.Add(new PBAny(this.sub_area));
        items.Add(new PBAny(this.provider));
        // Wrapped as a long, so the reader's PBLong cast at position 12 matches.
        items.Add(new PBAny(this.max_count));
        items.Add(new PBAny(this.response));
        items.Add(new PBAny(this.include_sunday));
        items.Add(new PBAny(this.include_saturday));
        items.Add(new PBAny(this.include_holidays));
        items.Add(new PBAny(this.include_sholidays));
        items.Add(new PBAny(this.calendar_code));
        items.Add(new PBAny(this.calendar_name));
        return items;
    }
}

/// <summary>
/// Sequential layout with Pack=1 keeps the fields in declaration order with no padding, and
/// CharSet.Ansi marshals each string as a single-byte-character string. Reordering or retyping a
/// field therefore changes the layout seen across the interop boundary.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__bookings_info_ansi
{
    public string service_code;
    public string request_code;
    public string function_code;
    public string area_code;
    public string provider_code;
    public string booking_type;
    public string next_book_date;
    public string srf_name;
    public string area_name;
    public string sub_area;
    public string provider;
    /// <summary>
    /// A 32-bit int that sits between provider and response in the layout, matching its position in
    /// the class.
    /// </summary>
    public int max_count;
    public string response;
    public string include_sunday;
    public string include_saturday;
    public string include_holidays;
    public string include_sholidays;
    public string calendar_code;
    public string calendar_name;
    /// <summary>
    /// Builds the struct by casting every PBString field to string and max_count from PBLong to
    /// int.
    /// </summary>
    public static implicit operator c__bookings_info_ansi(c__bookings_info other)
    {
        return new c__bookings_info_ansi { service_code = (string) other.service_code, request_code = (string) other.request_code, function_code = (string) other.function_code, area_code = (string) other.area_code, provider_code = (string) other.provider_code, booking_type = (string) other.booking_type, next_book_date = (string) other.next_book_date, srf_name = (string) other.srf_name, area_name = (string) other.area_name, sub_area = (string) other.sub_area, provider = (string) other.provider, max_count = (int) other.max_count, response = (string) other.response, include_sunday = (string) other.include_sunday, include_saturday = (string) other.include_saturday, include_holidays = (string) other.include_holidays, include_sholidays = (string) other.include_sholidays, calendar_code = (string) other.calendar_code, calendar_name = (string) other.calendar_name };
    }

    /// <summary>
    /// The reverse direction casts each string back to PBString and the int back to PBLong,
    /// producing a new c__bookings_info.
    /// </summary>
    public static implicit operator c__bookings_info(c__bookings_info_ansi other)
    {
        return new c__bookings_info { service_code = (PBString) other.service_code, request_code = (PBString) other.request_code, function_code = (PBString) other.function_code, area_code = (PBString) other.area_code, provider_code = (PBString) other.provider_code, booking_type = (PBString) other.booking_type, next_book_date = (PBString) other.next_book_date, srf_name = (PBString) other.srf_name, area_name = (PBString) other.area_name, sub_area = (PBString) other.sub_area, provider = (PBString) other.provider, max_count = (PBLong) other.max_count, response = (PBString) other.response, include_sunday = (PBString) other.include_sunday, include_saturday = (PBString) other.include_saturday, include_holidays = (PBString) other.include_holidays, include_sholidays = (PBString) other.include_sholidays, calendar_code = (PBString) other.calendar_code, calendar_name = (PBString) other.calendar_name };
    }
}
/// <summary>
/// Same field order and packing as the ANSI struct, but CharSet.Unicode marshals the strings as
/// UTF-16, so the two structs differ in layout only in their string encoding.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__bookings_info_unicode
{
    public string service_code;
    public string request_code;
    public string function_code;
    public string area_code;
    public string provider_code;
    public string booking_type;
    public string next_book_date;
    public string srf_name;
    public string area_name;
    public string sub_area;
    public string provider;
    public int max_count;
    public string response;
    public string include_sunday;
    public string include_saturday;
    public string include_holidays;
    public string include_sholidays;
    public string calendar_code;
    public string calendar_name;
    /// <summary>
    /// Field-by-field casts identical to the ANSI conversion.
    /// </summary>
    public static implicit operator c__bookings_info_unicode(c__bookings_info other)
    {
        return new c__bookings_info_unicode { service_code = (string) other.service_code, request_code = (string) other.request_code, function_code = (string) other.function_code, area_code = (string) other.area_code, provider_code = (string) other.provider_code, booking_type = (string) other.booking_type, next_book_date = (string) other.next_book_date, srf_name = (string) other.srf_name, area_name = (string) other.area_name, sub_area = (string) other.sub_area, provider = (string) other.provider, max_count = (int) other.max_count, response = (string) other.response, include_sunday = (string) other.include_sunday, include_saturday = (string) other.include_saturday, include_holidays = (string) other.include_holidays, include_sholidays = (string) other.include_sholidays, calendar_code = (string) other.calendar_code, calendar_name = (string) other.calendar_name };
    }

    public static implicit operator c__bookings_info(c__bookings_info_unicode other)
    {
        return new c__bookings_info { service_code = (PBString) other.service_code, request_code = (PBString) other.request_code, function_code = (PBString) other.function_code, area_code = (PBString) other.area_code, provider_code = (PBString) other.provider_code, booking_type = (PBString) other.booking_type, next_book_date = (PBString) other.next_book_date, srf_name = (PBString) other.srf_name, area_name = (PBString) other.area_name, sub_area = (PBString) other.sub_area, provider = (PBString) other.provider, max_count = (PBLong) other.max_count, response = (PBString) other.response, include_sunday = (PBString) other.include_sunday, include_saturday = (PBString) other.include_saturday, include_holidays = (PBString) other.include_holidays, include_sholidays = (PBString) other.include_sholidays, calendar_code = (PBString) other.calendar_code, calendar_name = (PBString) other.calendar_name };
    }
}

/// <summary>
/// Wraps a status, a message and an array of c__bookings_info elements; positions 1 to 3 follow
/// this field order.
/// </summary>
[PBGroup("bookings_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__bookings_list : PBStructure
{
    public PBLong ws_status = PBLong.DefaultValue;
    public PBString ws_message = PBString.DefaultValue;
    /// <summary>
    /// The attribute and the constructor argument both give c__bookings_info as the element type;
    /// they must agree if the element type changes.
    /// </summary>
    [PBArray(typeof(c__bookings_info))]
    public PBUnboundedArray bookings = new PBUnboundedArray(typeof(c__bookings_info));

    public override object Clone()
    {
        c__bookings_list copy = (c__bookings_list) base.Clone();
        copy.ws_status = this.ws_status;
        copy.ws_message = this.ws_message;
        // Unlike the scalar fields, the array goes through its own Clone call instead of plain
        // assignment, so the copy is not handed the same array reference.
        copy.bookings = (PBUnboundedArray) this.bookings.Clone();
        return copy;
    }

    public static explicit operator c__bookings_list(PBAny v)
    {
        // Reads the status at position 1, the message at 2, and the whole bookings array as the
        // single element at position 3, cast to PBUnboundedArray. It does not clone that array. A
        // value that is not an array is cast directly, with the same null and InvalidCastException
        // rules as in c__bookings_info.
        return ((!(v.Value is PBUnboundedArray)) ? ((c__bookings_list) v.Value) : new c__bookings_list { ws_status = (PBLong) (PBAny) ((PBArray) ((PBUnboundedArray) ((PBArray) v)))[1], ws_message = (PBString) (PBAny) ((PBArray) ((PBUnboundedArray) ((PBArray) v)))[2], bookings = (PBUnboundedArray) ((PBArray) ((PBAny) ((PBArray) ((PBUnboundedArray) ((PBArray) v)))[3])) });
    }

    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray items = new PBUnboundedAnyArray();
        items.Add(new PBAny(this.ws_status));
        items.Add(new PBAny(this.ws_message));
        // The array is added as one PBAny entry, not spread out, which is why the reader finds it
        // whole at position 3.
        items.Add(new PBAny(this.bookings));
        return items;
    }
}

/// <summary>
/// Carries only ws_status and ws_message; the bookings array has no counterpart in this struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__bookings_list_ansi
{
    public int ws_status;
    public string ws_message;
    public static implicit operator c__bookings_list_ansi(c__bookings_list other)
    {
        return new c__bookings_list_ansi { ws_status = (int) other.ws_status, ws_message = (string) other.ws_message };
    }

    /// <summary>
    /// The bookings field is not set here, so the resulting list keeps the empty array created by
    /// its field initializer. A round trip through this struct therefore drops all booking records.
    /// </summary>
    public static implicit operator c__bookings_list(c__bookings_list_ansi other)
    {
        return new c__bookings_list { ws_status = (PBLong) other.ws_status, ws_message = (PBString) other.ws_message };
    }
}
/// <summary>
/// Unicode twin of the list struct, with the same two fields and the same loss of the bookings
/// array on conversion.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__bookings_list_unicode
{
    public int ws_status;
    public string ws_message;
    public static implicit operator c__bookings_list_unicode(c__bookings_list other)
    {
        return new c__bookings_list_unicode { ws_status = (int) other.ws_status, ws_message = (string) other.ws_message };
    }

    public static implicit operator c__bookings_list(c__bookings_list_unicode other)
    {
        return new c__bookings_list { ws_status = (PBLong) other.ws_status, ws_message = (PBString) other.ws_message };
    }
}

/// <summary>
/// Per-date record holding a date, two long counts and two strings, registered under the group name
/// booking_details.
/// </summary>
[PBGroup("booking_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__booking_details : PBStructure
{
    public PBDate booking_date = PBDate.DefaultValue;
    public PBLong available_count = PBLong.DefaultValue;
    public PBLong booked_count = PBLong.DefaultValue;
    public PBString service_stopped = PBString.DefaultValue;
    public PBString reason = PBString.DefaultValue;

    /// <summary>
    /// Copies all five fields after base.Clone, following the same pattern as the other two
    /// structures.
    /// </summary>
    public override object Clone()
    {
        c__booking_details copy = (c__booking_details) base.Clone();
        copy.booking_date = this.booking_date;
        copy.available_count = this.available_count;
        copy.booked_count = this.booked_count;
        copy.service_stopped = this.service_stopped;
        copy.reason = this.reason;
        return copy;
    }

    /// <summary>
    /// Same two-shape conversion as c__bookings_info. A positional array is read at positions 1 to
    /// 5, and any other value is cast directly.
    /// </summary>
    public static explicit operator c__booking_details(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray values = (PBUnboundedArray) ((PBArray) v);
            // Position 1 must hold a date, positions 2 and 3 longs, and positions 4 and 5 strings,
            // matching the order ToUnboundedAnyArray writes them.
            return new c__booking_details { booking_date = (PBDate) (PBAny) ((PBArray) values)[1], available_count = (PBLong) (PBAny) ((PBArray) values)[2], booked_count = (PBLong) (PBAny) ((PBArray) values)[3], service_stopped = (PBString) (PBAny) ((PBArray) values)[4], reason = (PBString) (PBAny) ((PBArray) values)[5] };
        }
        return (c__booking_details) v.Value;
    }

    /// <summary>
    /// Emits booking_date, available_count, booked_count, service_stopped and reason, in that
    /// order.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray items = new PBUnboundedAnyArray();
        items.Add(new PBAny(this.booking_date));
        items.Add(new PBAny(this.available_count));
        items.Add(new PBAny(this.booked_count));
        items.Add(new PBAny(this.service_stopped));
        items.Add(new PBAny(this.reason));
        return items;
    }
}

/// <summary>
/// booking_date is a DateTime here, while the two counts become 32-bit ints.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__booking_details_ansi
{
    public DateTime booking_date;
    public int available_count;
    public int booked_count;
    public string service_stopped;
    public string reason;
    public static implicit operator c__booking_details_ansi(c__booking_details other)
    {
        // Converts PBDate to DateTime and each PBLong to int by explicit casts; the strings are
        // cast from PBString.
        return new c__booking_details_ansi { booking_date = (DateTime) other.booking_date, available_count = (int) other.available_count, booked_count = (int) other.booked_count, service_stopped = (string) other.service_stopped, reason = (string) other.reason };
    }

    /// <summary>
    /// Rebuilds the class from the struct, casting DateTime back to PBDate and the ints back to
    /// PBLong.
    /// </summary>
    public static implicit operator c__booking_details(c__booking_details_ansi other)
    {
        return new c__booking_details { booking_date = (PBDate) other.booking_date, available_count = (PBLong) other.available_count, booked_count = (PBLong) other.booked_count, service_stopped = (PBString) other.service_stopped, reason = (PBString) other.reason };
    }
}
/// <summary>
/// Unicode twin of the details struct, with identical field order and packing.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__booking_details_unicode
{
    public DateTime booking_date;
    public int available_count;
    public int booked_count;
    public string service_stopped;
    public string reason;
    public static implicit operator c__booking_details_unicode(c__booking_details other)
    {
        // Same casts as the ANSI version.
        return new c__booking_details_unicode { booking_date = (DateTime) other.booking_date, available_count = (int) other.available_count, booked_count = (int) other.booked_count, service_stopped = (string) other.service_stopped, reason = (string) other.reason };
    }

    public static implicit operator c__booking_details(c__booking_details_unicode other)
    {
        return new c__booking_details { booking_date = (PBDate) other.booking_date, available_count = (PBLong) other.available_count, booked_count = (PBLong) other.booked_count, service_stopped = (PBString) other.service_stopped, reason = (PBString) other.reason };
    }
}
