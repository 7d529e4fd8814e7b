/*
 * Defines two report structures for the PowerBuilder runtime: a details record of six text fields
 * and ten counts, and a list record of ten grand totals, an array of details records, and a
 * message and status pair. Each structure can clone itself and can pack its fields into an untyped
 * array in declaration order. Its explicit conversion from PBAny rebuilds it from such an array,
 * reading positions from 1, so the two methods must agree on the field order. Each structure also
 * has two companion structs, one with the default ANSI character set and one with Unicode, that
 * hold the scalar fields in a packed sequential layout and convert implicitly both ways. The list
 * companions have no field for the details array, so only the list's scalar fields pass through
 * them.
 */
using Sybase.PowerBuilder;

[PBGroup("rpt_organisation_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public partial class c__rpt_organisation_details : PBStructure
{
    /// <summary>
    /// Starts from base.Clone() and then assigns each of the sixteen declared fields onto the copy,
    /// so a field added to the class must also be added here or this method will not carry it
    /// across.
    /// </summary>
    public override object Clone()
    {
        var target = (c__rpt_organisation_details)base.Clone();
        target.division_name = this.division_name;
        target.department_name = this.department_name;
        target.service_name = this.service_name;
        target.request_name = this.request_name;
        target.function_name = this.function_name;
        target.officer_name = this.officer_name;
        target.total_refer = this.total_refer;
        target.total_count = this.total_count;
        target.total_open = this.total_open;
        target.total_closed = this.total_closed;
        target.total_intimeopen = this.total_intimeopen;
        target.total_outtimeopen = this.total_outtimeopen;
        target.total_intimeclosed = this.total_intimeclosed;
        target.total_outtimeclosed = this.total_outtimeclosed;
        target.total_escalated = this.total_escalated;
        target.total_div_dep = this.total_div_dep;
        return target;
    }
    /// <summary>
    /// Six text fields come first and ten long counts follow; ToUnboundedAnyArray, the PBAny reader
    /// and both interop structs all use this same order.
    /// </summary>
    public PBString division_name = PBString.DefaultValue;
    public PBString department_name = PBString.DefaultValue;
    public PBString service_name = PBString.DefaultValue;
    public PBString request_name = PBString.DefaultValue;
    public PBString function_name = PBString.DefaultValue;
    public PBString officer_name = PBString.DefaultValue;
    public PBLong total_refer = PBLong.DefaultValue;
    public PBLong total_count = PBLong.DefaultValue;
    public PBLong total_open = PBLong.DefaultValue;
    public PBLong total_closed = PBLong.DefaultValue;
    public PBLong total_intimeopen = PBLong.DefaultValue;
    public PBLong total_outtimeopen = PBLong.DefaultValue;
    public PBLong total_intimeclosed = PBLong.DefaultValue;
    public PBLong total_outtimeclosed = PBLong.DefaultValue;
    public PBLong total_escalated = PBLong.DefaultValue;
    public PBLong total_div_dep = PBLong.DefaultValue;
}

public partial class c__rpt_organisation_details : PBStructure
{
    /// <summary>
    /// Accepts two shapes of PBAny: a packed array such as ToUnboundedAnyArray produces, which is
    /// unpacked by position, or a value that already holds this structure.
    /// </summary>
    public static explicit operator c__rpt_organisation_details(PBAny v)
    {
        // The test is on the held value, not on v itself, so an array wrapped in a PBAny takes the
        // unpacking branch.
        if (v.Value is PBUnboundedArray) {
            var v2 = (PBUnboundedArray)(PBArray)v;
            var ret = new c__rpt_organisation_details();
            // Positions are 1-based: element 1 is division_name and element 16 is total_div_dep.
            // For example, total_refer is read from element 7 because six strings come before it.
            // Each element is cast to its field's type, so the element types must follow the same
            // order.
            ret.division_name = (PBString)(PBAny)v2[1];
            ret.department_name = (PBString)(PBAny)v2[2];
            ret.service_name = (PBString)(PBAny)v2[3];
            ret.request_name = (PBString)(PBAny)v2[4];
            ret.function_name = (PBString)(PBAny)v2[5];
            ret.officer_name = (PBString)(PBAny)v2[6];
            ret.total_refer = (PBLong)(PBAny)v2[7];
            ret.total_count = (PBLong)(PBAny)v2[8];
            ret.total_open = (PBLong)(PBAny)v2[9];
            ret.total_closed = (PBLong)(PBAny)v2[10];
            ret.total_intimeopen = (PBLong)(PBAny)v2[11];
            ret.total_outtimeopen = (PBLong)(PBAny)v2[12];
            ret.total_intimeclosed = (PBLong)(PBAny)v2[13];
            ret.total_outtimeclosed = (PBLong)(PBAny)v2[14];
            ret.total_escalated = (PBLong)(PBAny)v2[15];
            ret.total_div_dep = (PBLong)(PBAny)v2[16];
            return ret;
        } else {
            // This branch expects the held value to already be this structure.
            return (c__rpt_organisation_details)v.Value;
        }
    }
    /// <summary>
    /// Wraps each field in its own PBAny and adds it in declaration order, so the result has 16
    /// elements in the positions the reader above expects. Adding or reordering a field means
    /// changing both methods.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        var ret = new PBUnboundedAnyArray();
        ret.Add(new PBAny(this.division_name));
        ret.Add(new PBAny(this.department_name));
        ret.Add(new PBAny(this.service_name));
        ret.Add(new PBAny(this.request_name));
        ret.Add(new PBAny(this.function_name));
        ret.Add(new PBAny(this.officer_name));
        ret.Add(new PBAny(this.total_refer));
        ret.Add(new PBAny(this.total_count));
        ret.Add(new PBAny(this.total_open));
        ret.Add(new PBAny(this.total_closed));
        ret.Add(new PBAny(this.total_intimeopen));
        ret.Add(new PBAny(this.total_outtimeopen));
        ret.Add(new PBAny(this.total_intimeclosed));
        ret.Add(new PBAny(this.total_outtimeclosed));
        ret.Add(new PBAny(this.total_escalated));
        ret.Add(new PBAny(this.total_div_dep));
        return ret;
    }
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public partial struct c__rpt_organisation_details_ansi
{
    /// <summary>
    /// A sequential layout with Pack = 1 places the fields in declaration order with no padding, so
    /// their order and types define the memory layout: six strings, then ten 32-bit ints. No
    /// CharSet is set on the attribute, so strings marshal with the default ANSI character set.
    /// </summary>
    public string division_name;
    public string department_name;
    public string service_name;
    public string request_name;
    public string function_name;
    public string officer_name;
    /// <summary>
    /// Each PBLong count from the structure is held here as a 32-bit int.
    /// </summary>
    public int total_refer;
    public int total_count;
    public int total_open;
    public int total_closed;
    public int total_intimeopen;
    public int total_outtimeopen;
    public int total_intimeclosed;
    public int total_outtimeclosed;
    public int total_escalated;
    public int total_div_dep;

    /// <summary>
    /// Builds a fresh struct value by casting each PBString to string and each PBLong to int, field
    /// by field, in the same order as the declarations.
    /// </summary>
    public static implicit operator c__rpt_organisation_details_ansi(c__rpt_organisation_details other)
    {
        return new c__rpt_organisation_details_ansi()
        {
            division_name = (string)other.division_name,
            department_name = (string)other.department_name,
            service_name = (string)other.service_name,
            request_name = (string)other.request_name,
            function_name = (string)other.function_name,
            officer_name = (string)other.officer_name,
            total_refer = (int)other.total_refer,
            total_count = (int)other.total_count,
            total_open = (int)other.total_open,
            total_closed = (int)other.total_closed,
            total_intimeopen = (int)other.total_intimeopen,
            total_outtimeopen = (int)other.total_outtimeopen,
            total_intimeclosed = (int)other.total_intimeclosed,
            total_outtimeclosed = (int)other.total_outtimeclosed,
            total_escalated = (int)other.total_escalated,
            total_div_dep = (int)other.total_div_dep,
        };
    }
    /// <summary>
    /// Builds a new structure and assigns the plain string and int values to its PB-typed fields
    /// through those types' implicit conversions.
    /// </summary>
    public static implicit operator c__rpt_organisation_details(c__rpt_organisation_details_ansi other)
    {
        var ret = new c__rpt_organisation_details();
        ret.division_name = other.division_name;
        ret.department_name = other.department_name;
        ret.service_name = other.service_name;
        ret.request_name = other.request_name;
        ret.function_name = other.function_name;
        ret.officer_name = other.officer_name;
        ret.total_refer = other.total_refer;
        ret.total_count = other.total_count;
        ret.total_open = other.total_open;
        ret.total_closed = other.total_closed;
        ret.total_intimeopen = other.total_intimeopen;
        ret.total_outtimeopen = other.total_outtimeopen;
        ret.total_intimeclosed = other.total_intimeclosed;
        ret.total_outtimeclosed = other.total_outtimeclosed;
        ret.total_escalated = other.total_escalated;
        ret.total_div_dep = other.total_div_dep;
        return ret;
    }
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public partial struct c__rpt_organisation_details_unicode
{
    /// <summary>
    /// The fields and their order match the ANSI struct exactly. The only difference is
    /// CharSet.Unicode, which makes the strings marshal as two-byte characters.
    /// </summary>
    public string division_name;
    public string department_name;
    public string service_name;
    public string request_name;
    public string function_name;
    public string officer_name;
    public int total_refer;
    public int total_count;
    public int total_open;
    public int total_closed;
    public int total_intimeopen;
    public int total_outtimeopen;
    public int total_intimeclosed;
    public int total_outtimeclosed;
    public int total_escalated;
    public int total_div_dep;

    /// <summary>
    /// Does the same field-by-field casts as the ANSI conversion, producing the Unicode-layout
    /// value.
    /// </summary>
    public static implicit operator c__rpt_organisation_details_unicode(c__rpt_organisation_details other)
    {
        return new c__rpt_organisation_details_unicode()
        {
            division_name = (string)other.division_name,
            department_name = (string)other.department_name,
            service_name = (string)other.service_name,
            request_name = (string)other.request_name,
            function_name = (string)other.function_name,
            officer_name = (string)other.officer_name,
            total_refer = (int)other.total_refer,
            total_count = (int)other.total_count,
            total_open = (int)other.total_open,
            total_closed = (int)other.total_closed,
            total_intimeopen = (int)other.total_intimeopen,
            total_outtimeopen = (int)other.total_outtimeopen,
            total_intimeclosed = (int)other.total_intimeclosed,
            total_outtimeclosed = (int)other.total_outtimeclosed,
            total_escalated = (int)other.total_escalated,
            total_div_dep = (int)other.total_div_dep,
        };
    }
    /// <summary>
    /// Builds a new structure from the Unicode struct in the same way as the ANSI reverse
    /// conversion.
    /// </summary>
    public static implicit operator c__rpt_organisation_details(c__rpt_organisation_details_unicode other)
    {
        var ret = new c__rpt_organisation_details();
        ret.division_name = other.division_name;
        ret.department_name = other.department_name;
        ret.service_name = other.service_name;
        ret.request_name = other.request_name;
        ret.function_name = other.function_name;
        ret.officer_name = other.officer_name;
        ret.total_refer = other.total_refer;
        ret.total_count = other.total_count;
        ret.total_open = other.total_open;
        ret.total_closed = other.total_closed;
        ret.total_intimeopen = other.total_intimeopen;
        ret.total_outtimeopen = other.total_outtimeopen;
        ret.total_intimeclosed = other.total_intimeclosed;
        ret.total_outtimeclosed = other.total_outtimeclosed;
        ret.total_escalated = other.total_escalated;
        ret.total_div_dep = other.total_div_dep;
        return ret;
    }
}

[PBGroup("rpt_organisation_list", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public partial class c__rpt_organisation_list : PBStructure
{
    /// <summary>
    /// Scalar fields are assigned directly, as in the details Clone. The details array instead goes
    /// through its own Clone, so the copy does not simply receive the source's array reference.
    /// </summary>
    public override object Clone()
    {
        var target = (c__rpt_organisation_list)base.Clone();
        target.grand_total_refer = this.grand_total_refer;
        target.grand_total_count = this.grand_total_count;
        target.grand_total_open = this.grand_total_open;
        target.grand_total_closed = this.grand_total_closed;
        target.grand_total_intimeopen = this.grand_total_intimeopen;
        target.grand_total_intimeclosed = this.grand_total_intimeclosed;
        target.grand_total_outtimeopen = this.grand_total_outtimeopen;
        target.grand_total_outtimeclosed = this.grand_total_outtimeclosed;
        target.grand_total_escalated = this.grand_total_escalated;
        target.grand_total_division = this.grand_total_division;
        // The cast back to PBUnboundedArray is needed because the result of Clone is assigned to a
        // typed field.
        target.rpt_organisation_dets = (PBUnboundedArray)(this.rpt_organisation_dets).Clone();
        target.ws_message = this.ws_message;
        target.ws_status = this.ws_status;
        return target;
    }
    /// <summary>
    /// The grand totals use a different order from the details record: in-time open, in-time
    /// closed, out-time open, out-time closed. The details record puts both open counts before both
    /// closed ones, so any positional code must follow each structure's own order.
    /// </summary>
    public PBLong grand_total_refer = PBLong.DefaultValue;
    public PBLong grand_total_count = PBLong.DefaultValue;
    public PBLong grand_total_open = PBLong.DefaultValue;
    public PBLong grand_total_closed = PBLong.DefaultValue;
    public PBLong grand_total_intimeopen = PBLong.DefaultValue;
    public PBLong grand_total_intimeclosed = PBLong.DefaultValue;
    public PBLong grand_total_outtimeopen = PBLong.DefaultValue;
    public PBLong grand_total_outtimeclosed = PBLong.DefaultValue;
    public PBLong grand_total_escalated = PBLong.DefaultValue;
    public PBLong grand_total_division = PBLong.DefaultValue;
    /// <summary>
    /// Holds details records. It starts as an empty array, so a new list, or one rebuilt from an
    /// interop struct, has no detail rows until some are added.
    /// </summary>
    [PBArray(typeof(c__rpt_organisation_details))]
    public PBUnboundedArray rpt_organisation_dets = new PBUnboundedArray(typeof(c__rpt_organisation_details));
    /// <summary>
    /// ws_message and ws_status come after the array and take positions 12 and 13 of the packed
    /// form.
    /// </summary>
    public PBString ws_message = PBString.DefaultValue;
    public PBLong ws_status = PBLong.DefaultValue;
}

public partial class c__rpt_organisation_list : PBStructure
{
    /// <summary>
    /// Follows the same two-shape rule as the details reader, but over 13 positions.
    /// </summary>
    public static explicit operator c__rpt_organisation_list(PBAny v)
    {
        if (v.Value is PBUnboundedArray) {
            var v2 = (PBUnboundedArray)(PBArray)v;
            var ret = new c__rpt_organisation_list();
            // Element 6 is grand_total_intimeclosed, not the out-time open count, because this
            // structure lists both in-time counts before the out-time ones.
            ret.grand_total_refer = (PBLong)(PBAny)v2[1];
            ret.grand_total_count = (PBLong)(PBAny)v2[2];
            ret.grand_total_open = (PBLong)(PBAny)v2[3];
            ret.grand_total_closed = (PBLong)(PBAny)v2[4];
            ret.grand_total_intimeopen = (PBLong)(PBAny)v2[5];
            ret.grand_total_intimeclosed = (PBLong)(PBAny)v2[6];
            ret.grand_total_outtimeopen = (PBLong)(PBAny)v2[7];
            ret.grand_total_outtimeclosed = (PBLong)(PBAny)v2[8];
            ret.grand_total_escalated = (PBLong)(PBAny)v2[9];
            ret.grand_total_division = (PBLong)(PBAny)v2[10];
            // Element 11 must hold an array value; it is stored whole as the details array, and
            // its elements are not converted here.
            ret.rpt_organisation_dets = (PBUnboundedArray)(PBArray)(PBAny)v2[11];
            ret.ws_message = (PBString)(PBAny)v2[12];
            ret.ws_status = (PBLong)(PBAny)v2[13];
            return ret;
        } else {
            return (c__rpt_organisation_list)v.Value;
        }
    }
    /// <summary>
    /// Produces 13 elements. The details array is wrapped whole as the single element at position
    /// 11 rather than flattened, which is why the reader takes ws_message from position 12.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        var ret = new PBUnboundedAnyArray();
        ret.Add(new PBAny(this.grand_total_refer));
        ret.Add(new PBAny(this.grand_total_count));
        ret.Add(new PBAny(this.grand_total_open));
        ret.Add(new PBAny(this.grand_total_closed));
        ret.Add(new PBAny(this.grand_total_intimeopen));
        ret.Add(new PBAny(this.grand_total_intimeclosed));
        ret.Add(new PBAny(this.grand_total_outtimeopen));
        ret.Add(new PBAny(this.grand_total_outtimeclosed));
        ret.Add(new PBAny(this.grand_total_escalated));
        ret.Add(new PBAny(this.grand_total_division));
        ret.Add(new PBAny(this.rpt_organisation_dets));
        ret.Add(new PBAny(this.ws_message));
        ret.Add(new PBAny(this.ws_status));
        return ret;
    }
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public partial struct c__rpt_organisation_list_ansi
{
    /// <summary>
    /// There are fields only for the ten totals, the message and the status, so the layout is ten
    /// ints, a string and an int. No member holds rpt_organisation_dets.
    /// </summary>
    public int grand_total_refer;
    public int grand_total_count;
    public int grand_total_open;
    public int grand_total_closed;
    public int grand_total_intimeopen;
    public int grand_total_intimeclosed;
    public int grand_total_outtimeopen;
    public int grand_total_outtimeclosed;
    public int grand_total_escalated;
    public int grand_total_division;
    public string ws_message;
    public int ws_status;

    /// <summary>
    /// Copies the scalar fields with casts; the details array has nowhere to go and is left behind.
    /// </summary>
    public static implicit operator c__rpt_organisation_list_ansi(c__rpt_organisation_list other)
    {
        return new c__rpt_organisation_list_ansi()
        {
            grand_total_refer = (int)other.grand_total_refer,
            grand_total_count = (int)other.grand_total_count,
            grand_total_open = (int)other.grand_total_open,
            grand_total_closed = (int)other.grand_total_closed,
            grand_total_intimeopen = (int)other.grand_total_intimeopen,
            grand_total_intimeclosed = (int)other.grand_total_intimeclosed,
            grand_total_outtimeopen = (int)other.grand_total_outtimeopen,
            grand_total_outtimeclosed = (int)other.grand_total_outtimeclosed,
            grand_total_escalated = (int)other.grand_total_escalated,
            grand_total_division = (int)other.grand_total_division,
            ws_message = (string)other.ws_message,
            ws_status = (int)other.ws_status,
        };
    }
    /// <summary>
    /// The rebuilt list keeps the empty array from its field initializer. A trip from list to
    /// struct and back therefore loses every detail row but keeps the totals, message and status.
    /// </summary>
    public static implicit operator c__rpt_organisation_list(c__rpt_organisation_list_ansi other)
    {
        var ret = new c__rpt_organisation_list();
        ret.grand_total_refer = other.grand_total_refer;
        ret.grand_total_count = other.grand_total_count;
        ret.grand_total_open = other.grand_total_open;
        ret.grand_total_closed = other.grand_total_closed;
        ret.grand_total_intimeopen = other.grand_total_intimeopen;
        ret.grand_total_intimeclosed = other.grand_total_intimeclosed;
        ret.grand_total_outtimeopen = other.grand_total_outtimeopen;
        ret.grand_total_outtimeclosed = other.grand_total_outtimeclosed;
        ret.grand_total_escalated = other.grand_total_escalated;
        ret.grand_total_division = other.grand_total_division;
        ret.ws_message = other.ws_message;
        ret.ws_status = other.ws_status;
        return ret;
    }
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public partial struct c__rpt_organisation_list_unicode
{
    /// <summary>
    /// Matches the ANSI list struct field for field. CharSet.Unicode changes only how ws_message is
    /// marshalled.
    /// </summary>
    public int grand_total_refer;
    public int grand_total_count;
    public int grand_total_open;
    public int grand_total_closed;
    public int grand_total_intimeopen;
    public int grand_total_intimeclosed;
    public int grand_total_outtimeopen;
    public int grand_total_outtimeclosed;
    public int grand_total_escalated;
    public int grand_total_division;
    public string ws_message;
    public int ws_status;

    /// <summary>
    /// Does the same casts as the ANSI list conversion, and likewise leaves the details array
    /// behind.
    /// </summary>
    public static implicit operator c__rpt_organisation_list_unicode(c__rpt_organisation_list other)
    {
        return new c__rpt_organisation_list_unicode()
        {
            grand_total_refer = (int)other.grand_total_refer,
            grand_total_count = (int)other.grand_total_count,
            grand_total_open = (int)other.grand_total_open,
            grand_total_closed = (int)other.grand_total_closed,
            grand_total_intimeopen = (int)other.grand_total_intimeopen,
            grand_total_intimeclosed = (int)other.grand_total_intimeclosed,
            grand_total_outtimeopen = (int)other.grand_total_outtimeopen,
            grand_total_outtimeclosed = (int)other.grand_total_outtimeclosed,
            grand_total_escalated = (int)other.grand_total_escalated,
            grand_total_division = (int)other.grand_total_division,
            ws_message = (string)other.ws_message,
            ws_status = (int)other.ws_status,
        };
    }
    /// <summary>
    /// As with the ANSI version, the list built here has an empty details array.
    /// </summary>
    public static implicit operator c__rpt_organisation_list(c__rpt_organisation_list_unicode other)
    {
        var ret = new c__rpt_organisation_list();
        ret.grand_total_refer = other.grand_total_refer;
        ret.grand_total_count = other.grand_total_count;
        ret.grand_total_open = other.grand_total_open;
        ret.grand_total_closed = other.grand_total_closed;
        ret.grand_total_intimeopen = other.grand_total_intimeopen;
        ret.grand_total_intimeclosed = other.grand_total_intimeclosed;
        ret.grand_total_outtimeopen = other.grand_total_outtimeopen;
        ret.grand_total_outtimeclosed = other.grand_total_outtimeclosed;
        ret.grand_total_escalated = other.grand_total_escalated;
        ret.grand_total_division = other.grand_total_division;
        ret.ws_message = other.ws_message;
        ret.ws_status = other.ws_status;
        return ret;
    }
}
