/*
 * Holds a record with a status, a message, a count, a name, two address lines and two nested
 * record arrays, and moves it between three shapes. Clone gives a copy whose two arrays are
 * cloned, so the copy's lists can change apart from the source's. ToUnboundedAnyArray and the
 * PBAny cast mirror each other: the first packs fields into positions in declared order and the
 * second unpacks the same positions, so the two must change together. The two structs carry only
 * the six scalar fields for interop, so a round trip through them loses both arrays.
 */
using Sybase.PowerBuilder;
[PBGroup("notes_list", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class  c__notes_list : PBStructure
{
    public override object Clone()
    {
        // base.Clone runs first so whatever state the base type copies is kept; the lines after it
        // set each declared field, cloning the two arrays instead of sharing them.
        c__notes_list obj = (c__notes_list) base.Clone();
        obj.ws_status = this.ws_status;
        obj.ws_message = this.ws_message;
        obj.notes_dets = (PBUnboundedArray)this.notes_dets.Clone();
        obj.total_notes = this.total_notes;
        obj.cust_notify_dets = (PBUnboundedArray)this.cust_notify_dets.Clone();
        obj.name_txt = this.name_txt;
        obj.addr_line_1 = this.addr_line_1;
        obj.addr_line_2 = this.addr_line_2;
        return obj;
    }
    public static explicit operator c__notes_list(PBAny v)
    {
        // A PBAny that holds an unbounded array is unpacked as the layout ToUnboundedAnyArray
        // writes; any other payload is cast straight to this type.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray arr = (PBUnboundedArray)(PBArray) v;
            c__notes_list result = new c__notes_list();
            // Positions start at 1 and follow ToUnboundedAnyArray's order: ws_status is added
            // first, so it is read from arr[1], and addr_line_2, added eighth, is read from
            // arr[8].
            result.ws_status = (PBLong)(PBAny) arr[1];
            result.ws_message = (PBString)(PBAny) arr[2];
            result.notes_dets = (PBUnboundedArray)(PBArray) (PBAny) arr[3];
            result.total_notes = (PBLong)(PBAny) arr[4];
            result.cust_notify_dets = (PBUnboundedArray)(PBArray) (PBAny) arr[5];
            result.name_txt = (PBString)(PBAny) arr[6];
            result.addr_line_1 = (PBString)(PBAny) arr[7];
            result.addr_line_2 = (PBString)(PBAny) arr[8];
            return result;
        }
        else
        {
            return (c__notes_list)v.Value;
        }
    }

    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
        // The order of these Add calls defines the packed layout; reordering or inserting a field
        // shifts every later position that the PBAny cast reads.
        arr.Add(new PBAny( ws_status ));
        arr.Add(new PBAny( ws_message ));
        arr.Add(new PBAny( notes_dets ));
        arr.Add(new PBAny( total_notes ));
        arr.Add(new PBAny( cust_notify_dets ));
        arr.Add(new PBAny( name_txt ));
        arr.Add(new PBAny( addr_line_1 ));
        arr.Add(new PBAny( addr_line_2 ));
        return arr;
    }

    public PBLong ws_status = PBLong.DefaultValue;

    public PBString ws_message = PBString.DefaultValue;
    [PBArray(typeof(c__notes_details))]
    public PBUnboundedArray notes_dets = new PBUnboundedArray(typeof(c__notes_details));

    public PBLong total_notes = PBLong.DefaultValue;
    [PBArray(typeof(c__cust_notify_details))]
    public PBUnboundedArray cust_notify_dets = new PBUnboundedArray(typeof(c__cust_notify_details));

    public PBString name_txt = PBString.DefaultValue;

    public PBString addr_line_1 = PBString.DefaultValue;

    public PBString addr_line_2 = PBString.DefaultValue;
}
/// <summary>
/// Sequential layout with Pack = 1 keeps the declared order with no padding; no CharSet is given,
/// so strings use the default ANSI marshaling.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct  c__notes_list_ansi
{
    public int ws_status;

    public string ws_message;

    public int total_notes;

    public string name_txt;

    public string addr_line_1;

    public string addr_line_2;

    /// <summary>
    /// notes_dets and cust_notify_dets have no field here and are dropped.
    /// </summary>
    public static implicit operator c__notes_list_ansi(c__notes_list other)
    {
        return new c__notes_list_ansi(){ws_status = (int) other.ws_status, ws_message = (string) other.ws_message, total_notes = (int) other.total_notes, name_txt = (string) other.name_txt, addr_line_1 = (string) other.addr_line_1, addr_line_2 = (string) other.addr_line_2}
        ;
    }

    public static implicit operator c__notes_list(c__notes_list_ansi other)
    {
        // The new object gets empty notes_dets and cust_notify_dets from its field initializers,
        // so arrays held before a trip through this struct come back empty.
        c__notes_list ret = new c__notes_list();
        ret.ws_status = (PBLong) other.ws_status;
        ret.ws_message = (PBString) other.ws_message;
        ret.total_notes = (PBLong) other.total_notes;
        ret.name_txt = (PBString) other.name_txt;
        ret.addr_line_1 = (PBString) other.addr_line_1;
        ret.addr_line_2 = (PBString) other.addr_line_2;
        return ret;
    }
}
/// <summary>
/// Has the same fields and conversions as the ANSI struct, but CharSet.Unicode marshals its strings
/// as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct  c__notes_list_unicode
{
    public int ws_status;

    public string ws_message;

    public int total_notes;

    public string name_txt;

    public string addr_line_1;

    public string addr_line_2;

    public static implicit operator c__notes_list_unicode(c__notes_list other)
    {
        return new c__notes_list_unicode(){ws_status = (int) other.ws_status, ws_message = (string) other.ws_message, total_notes = (int) other.total_notes, name_txt = (string) other.name_txt, addr_line_1 = (string) other.addr_line_1, addr_line_2 = (string) other.addr_line_2}
        ;
    }

    public static implicit operator c__notes_list(c__notes_list_unicode other)
    {
        c__notes_list ret = new c__notes_list();
        ret.ws_status = (PBLong) other.ws_status;
        ret.ws_message = (PBString) other.ws_message;
        ret.total_notes = (PBLong) other.total_notes;
        ret.name_txt = (PBString) other.name_txt;
        ret.addr_line_1 = (PBString) other.addr_line_1;
        ret.addr_line_2 = (PBString) other.addr_line_2;
        return ret;
    }
}
