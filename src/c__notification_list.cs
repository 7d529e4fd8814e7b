/*
 * Holds a request number, a status, a message and an array of notification detail records, and
 * converts the record to and from a packed PBAny array and two interop structs. Clone clones the
 * detail array so copies do not share it. ToUnboundedAnyArray and the PBAny cast use the same four
 * positions in the same order. The structs keep only the three scalar fields, so the details are
 * lost on a round trip through them.
 */
using Sybase.PowerBuilder;
[PBGroup("notification_list", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class  c__notification_list : PBStructure
{
    public override object Clone()
    {
        c__notification_list obj = (c__notification_list) base.Clone();
        obj.request_id = this.request_id;
        // notification_dets is cloned rather than assigned, so adding or removing details on the
        // copy leaves the source's array alone.
        obj.notification_dets = (PBUnboundedArray)this.notification_dets.Clone();
        obj.ws_status = this.ws_status;
        obj.ws_message = this.ws_message;
        return obj;
    }
    public static explicit operator c__notification_list(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray arr = (PBUnboundedArray)(PBArray) v;
            c__notification_list result = new c__notification_list();
            // Positions match the Add order in ToUnboundedAnyArray: request_id at 1,
            // notification_dets at 2, ws_status at 3 and ws_message at 4.
            result.request_id = (PBLong)(PBAny) arr[1];
            result.notification_dets = (PBUnboundedArray)(PBArray) (PBAny) arr[2];
            result.ws_status = (PBLong)(PBAny) arr[3];
            result.ws_message = (PBString)(PBAny) arr[4];
            return result;
        }
        else
        {
            return (c__notification_list)v.Value;
        }
    }

    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
        // Changing this order moves the positions that the PBAny cast reads from, so the two must
        // be edited together.
        arr.Add(new PBAny( request_id ));
        arr.Add(new PBAny( notification_dets ));
        arr.Add(new PBAny( ws_status ));
        arr.Add(new PBAny( ws_message ));
        return arr;
    }

    public PBLong request_id = PBLong.DefaultValue;
    [PBArray(typeof(c__notification_details))]
    public PBUnboundedArray notification_dets = new PBUnboundedArray(typeof(c__notification_details));

    public PBLong ws_status = PBLong.DefaultValue;

    public PBString ws_message = PBString.DefaultValue;
}
/// <summary>
/// Uses sequential layout with Pack = 1 and default ANSI string marshaling; notification_dets has
/// no field here.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct  c__notification_list_ansi
{
    public int request_id;

    public int ws_status;

    public string ws_message;

    public static implicit operator c__notification_list_ansi(c__notification_list other)
    {
        return new c__notification_list_ansi(){request_id = (int) other.request_id, ws_status = (int) other.ws_status, ws_message = (string) other.ws_message}
        ;
    }

    public static implicit operator c__notification_list(c__notification_list_ansi other)
    {
        // notification_dets starts as an empty array from its field initializer, so details do not
        // survive a trip through either struct.
        c__notification_list ret = new c__notification_list();
        ret.request_id = (PBLong) other.request_id;
        ret.ws_status = (PBLong) other.ws_status;
        ret.ws_message = (PBString) other.ws_message;
        return ret;
    }
}
/// <summary>
/// Matches the ANSI struct field for field, with strings marshaled as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct  c__notification_list_unicode
{
    public int request_id;

    public int ws_status;

    public string ws_message;

    public static implicit operator c__notification_list_unicode(c__notification_list other)
    {
        return new c__notification_list_unicode(){request_id = (int) other.request_id, ws_status = (int) other.ws_status, ws_message = (string) other.ws_message}
        ;
    }

    public static implicit operator c__notification_list(c__notification_list_unicode other)
    {
        c__notification_list ret = new c__notification_list();
        ret.request_id = (PBLong) other.request_id;
        ret.ws_status = (PBLong) other.ws_status;
        ret.ws_message = (PBString) other.ws_message;
        return ret;
    }
}
