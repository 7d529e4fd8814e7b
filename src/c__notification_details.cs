/*
 * Holds one notification record: an escalation time, seven text fields, a list of attachment
 * strings and a sender address, with the same three conversions as the other records. Clone copies
 * every field and clones the attachments array, so a copy's list belongs to it alone.
 * ToUnboundedAnyArray packs the ten fields in declared order, and the PBAny cast reads them back
 * from positions 1 to 10, so both must keep the same order. The ANSI and Unicode structs carry the
 * nine non-array fields and have no place for attachments.
 */
using Sybase.PowerBuilder;
[PBGroup("notification_details", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class  c__notification_details : PBStructure
{
    public override object Clone()
    {
        c__notification_details obj = (c__notification_details) base.Clone();
        obj.escalate_time = this.escalate_time;
        obj.reason_sent = this.reason_sent;
        obj.sent_to = this.sent_to;
        obj.sent_by = this.sent_by;
        obj.auto_ind = this.auto_ind;
        obj.comments = this.comments;
        obj.officer_type = this.officer_type;
        obj.officer_type_code = this.officer_type_code;
        // Cloning attachments instead of assigning it keeps the copy's list separate, so adding a
        // name to one object's attachments does not show in the other.
        obj.attachments = (PBUnboundedStringArray)this.attachments.Clone();
        obj.generic_from_email = this.generic_from_email;
        return obj;
    }
    public static explicit operator c__notification_details(PBAny v)
    {
        // Only a PBAny wrapping an unbounded array is unpacked by position; any other payload is
        // cast straight to c__notification_details.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray arr = (PBUnboundedArray)(PBArray) v;
            c__notification_details result = new c__notification_details();
            // escalate_time sits at position 1 and generic_from_email at 10, matching the Add
            // order in ToUnboundedAnyArray; attachments, at 9, is read back as a string array.
            result.escalate_time = (PBDateTime)(PBAny) arr[1];
            result.reason_sent = (PBString)(PBAny) arr[2];
            result.sent_to = (PBString)(PBAny) arr[3];
            result.sent_by = (PBString)(PBAny) arr[4];
            result.auto_ind = (PBString)(PBAny) arr[5];
            result.comments = (PBString)(PBAny) arr[6];
            result.officer_type = (PBString)(PBAny) arr[7];
            result.officer_type_code = (PBString)(PBAny) arr[8];
            result.attachments = (PBUnboundedStringArray)(PBArray) (PBAny) arr[9];
            result.generic_from_email = (PBString)(PBAny) arr[10];
            return result;
        }
        else
        {
            return (c__notification_details)v.Value;
        }
    }

    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
        // Each Add appends one slot, so escalate_time lands at position 1, attachments at 9 and
        // generic_from_email at 10, and the PBAny cast relies on exactly this order.
        arr.Add(new PBAny( escalate_time ));
        arr.Add(new PBAny( reason_sent ));
        arr.Add(new PBAny( sent_to ));
        arr.Add(new PBAny( sent_by ));
        arr.Add(new PBAny( auto_ind ));
        arr.Add(new PBAny( comments ));
        arr.Add(new PBAny( officer_type ));
        arr.Add(new PBAny( officer_type_code ));
        arr.Add(new PBAny( attachments ));
        arr.Add(new PBAny( generic_from_email ));
        return arr;
    }

    public PBDateTime escalate_time = PBDateTime.DefaultValue;

    public PBString reason_sent = PBString.DefaultValue;

    public PBString sent_to = PBString.DefaultValue;

    public PBString sent_by = PBString.DefaultValue;

    public PBString auto_ind = PBString.DefaultValue;

    public PBString comments = PBString.DefaultValue;

    public PBString officer_type = PBString.DefaultValue;

    public PBString officer_type_code = PBString.DefaultValue;
    /// <summary>
    /// The attribute gives PBString as the element type of the unbounded array below.
    /// </summary>
    [PBArray(typeof(PBString))]
    public PBUnboundedStringArray attachments = new PBUnboundedStringArray();

    public PBString generic_from_email = PBString.DefaultValue;
}
/// <summary>
/// Pack = 1 with sequential layout keeps the declared order with no padding between fields; with no
/// CharSet given, the strings use default ANSI marshaling.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct  c__notification_details_ansi
{
    public System.DateTime escalate_time;

    public string reason_sent;

    public string sent_to;

    public string sent_by;

    public string auto_ind;

    public string comments;

    public string officer_type;

    public string officer_type_code;

    public string generic_from_email;

    public static implicit operator c__notification_details_ansi(c__notification_details other)
    {
        // escalate_time is converted from PBDateTime to System.DateTime, and attachments is left
        // out because the struct has no field for it.
        return new c__notification_details_ansi(){escalate_time = (System.DateTime) other.escalate_time, reason_sent = (string) other.reason_sent, sent_to = (string) other.sent_to, sent_by = (string) other.sent_by, auto_ind = (string) other.auto_ind, comments = (string) other.comments, officer_type = (string) other.officer_type, officer_type_code = (string) other.officer_type_code, generic_from_email = (string) other.generic_from_email}
        ;
    }

    public static implicit operator c__notification_details(c__notification_details_ansi other)
    {
        // The new object's attachments comes from its field initializer as an empty string array,
        // so attachments held before a conversion to this struct are not restored.
        c__notification_details ret = new c__notification_details();
        ret.escalate_time = (PBDateTime) other.escalate_time;
        ret.reason_sent = (PBString) other.reason_sent;
        ret.sent_to = (PBString) other.sent_to;
        ret.sent_by = (PBString) other.sent_by;
        ret.auto_ind = (PBString) other.auto_ind;
        ret.comments = (PBString) other.comments;
        ret.officer_type = (PBString) other.officer_type;
        ret.officer_type_code = (PBString) other.officer_type_code;
        ret.generic_from_email = (PBString) other.generic_from_email;
        return ret;
    }
}
/// <summary>
/// Has the same fields and conversions as the ANSI struct; CharSet.Unicode marshals its strings as
/// UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct  c__notification_details_unicode
{
    public System.DateTime escalate_time;

    public string reason_sent;

    public string sent_to;

    public string sent_by;

    public string auto_ind;

    public string comments;

    public string officer_type;

    public string officer_type_code;

    public string generic_from_email;

    public static implicit operator c__notification_details_unicode(c__notification_details other)
    {
        return new c__notification_details_unicode(){escalate_time = (System.DateTime) other.escalate_time, reason_sent = (string) other.reason_sent, sent_to = (string) other.sent_to, sent_by = (string) other.sent_by, auto_ind = (string) other.auto_ind, comments = (string) other.comments, officer_type = (string) other.officer_type, officer_type_code = (string) other.officer_type_code, generic_from_email = (string) other.generic_from_email}
        ;
    }

    public static implicit operator c__notification_details(c__notification_details_unicode other)
    {
        c__notification_details ret = new c__notification_details();
        ret.escalate_time = (PBDateTime) other.escalate_time;
        ret.reason_sent = (PBString) other.reason_sent;
        ret.sent_to = (PBString) other.sent_to;
        ret.sent_by = (PBString) other.sent_by;
        ret.auto_ind = (PBString) other.auto_ind;
        ret.comments = (PBString) other.comments;
        ret.officer_type = (PBString) other.officer_type;
        ret.officer_type_code = (PBString) other.officer_type_code;
        ret.generic_from_email = (PBString) other.generic_from_email;
        return ret;
    }
}
