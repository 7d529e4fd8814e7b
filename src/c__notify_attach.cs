/*
 * Holds a status and message, a sender address and its type, a nested document list and three
 * arrays of remark, officer notification and letter records. Clone copies the scalar fields and
 * clones the three arrays and the nested document list, so a copy shares none of them with the
 * source. ToUnboundedAnyArray and the PBAny cast share eight positions in declared order. The ANSI
 * struct carries the scalar fields plus the document list in its own ANSI form and leaves out all
 * three arrays.
 */
using Sybase.PowerBuilder;
[PBGroup("notify_attach", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class  c__notify_attach : PBStructure
{
    public override object Clone()
    {
        c__notify_attach obj = (c__notify_attach) base.Clone();
        obj.ws_message = this.ws_message;
        obj.ws_status = this.ws_status;
        obj.req_remark_dets = (PBUnboundedArray)this.req_remark_dets.Clone();
        // doc_list is cloned through its own Clone and cast back, giving the copy its own nested
        // record instead of a shared one.
        obj.doc_list = (c__document_list) this.doc_list.Clone();
        obj.officer_notify_dets = (PBUnboundedArray)this.officer_notify_dets.Clone();
        obj.from_email = this.from_email;
        obj.from_email_type = this.from_email_type;
        obj.list = (PBUnboundedArray)this.list.Clone();
        return obj;
    }
    public static explicit operator c__notify_attach(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray arr = (PBUnboundedArray)(PBArray) v;
            c__notify_attach result = new c__notify_attach();
            result.ws_message = (PBString)(PBAny) arr[1];
            result.ws_status = (PBLong)(PBAny) arr[2];
            result.req_remark_dets = (PBUnboundedArray)(PBArray) (PBAny) arr[3];
            // Position 4 holds the nested document list, which is converted with the
            // c__document_list cast from PBAny instead of an array cast.
            result.doc_list = (c__document_list)(PBAny) arr[4];
            result.officer_notify_dets = (PBUnboundedArray)(PBArray) (PBAny) arr[5];
            result.from_email = (PBString)(PBAny) arr[6];
            result.from_email_type = (PBString)(PBAny) arr[7];
            result.list = (PBUnboundedArray)(PBArray) (PBAny) arr[8];
            return result;
        }
        else
        {
            return (c__notify_attach)v.Value;
        }
    }

    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
        // This order (ws_message at 1 through list at 8) must match the positions the PBAny cast
        // reads.
        arr.Add(new PBAny( ws_message ));
        arr.Add(new PBAny( ws_status ));
        arr.Add(new PBAny( req_remark_dets ));
        arr.Add(new PBAny( doc_list ));
        arr.Add(new PBAny( officer_notify_dets ));
        arr.Add(new PBAny( from_email ));
        arr.Add(new PBAny( from_email_type ));
        arr.Add(new PBAny( list ));
        return arr;
    }

    public PBString ws_message = PBString.DefaultValue;

    public PBLong ws_status = PBLong.DefaultValue;
    [PBArray(typeof(c__request_remark_details))]
    public PBUnboundedArray req_remark_dets = new PBUnboundedArray(typeof(c__request_remark_details));

    /// <summary>
    /// Every new instance, including those built by the PBAny cast and the struct conversion, gets
    /// doc_list from the current session's CreateInstance, so construction relies on
    /// PBSessionBase.GetCurrentSession() returning an IPBSession.
    /// </summary>
    public c__document_list doc_list = (c__document_list) ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__document_list));
    [PBArray(typeof(c__officer_notify_details))]
    public PBUnboundedArray officer_notify_dets = new PBUnboundedArray(typeof(c__officer_notify_details));

    public PBString from_email = PBString.DefaultValue;

    public PBString from_email_type = PBString.DefaultValue;
    [PBArray(typeof(c__std_letters))]
    public PBUnboundedArray list = new PBUnboundedArray(typeof(c__std_letters));
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct  c__notify_attach_ansi
{
    public string ws_message;

    public int ws_status;

    public c__document_list_ansi doc_list;

    public string from_email;

    public string from_email_type;

    public static implicit operator c__notify_attach_ansi(c__notify_attach other)
    {
        // doc_list goes through its conversion to c__document_list_ansi, while the three arrays
        // have no field here and are dropped.
        return new c__notify_attach_ansi(){ws_message = (string) other.ws_message, ws_status = (int) other.ws_status, doc_list = (c__document_list_ansi) other.doc_list, from_email = (string) other.from_email, from_email_type = (string) other.from_email_type}
        ;
    }

    public static implicit operator c__notify_attach(c__notify_attach_ansi other)
    {
        // The new object's arrays start empty from their initializers, and its session-created
        // doc_list is then replaced by the converted one.
        c__notify_attach ret = new c__notify_attach();
        ret.ws_message = (PBString) other.ws_message;
        ret.ws_status = (PBLong) other.ws_status;
        ret.doc_list = (c__document_list) other.doc_list;
        ret.from_email = (PBString) other.from_email;
        ret.from_email_type = (PBString) other.from_email_type;
        return ret;
    }
}
