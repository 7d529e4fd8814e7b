/*
 * Holds an array of c__request_details entries together with a status number and a message, as a
 * PowerBuilder structure. The ansi and unicode structs carry only the status and the message, so a
 * conversion through either of them leaves request_det behind. The explicit operator and
 * ToUnboundedAnyArray pack and unpack the class as a three-slot list: the details array first,
 * then status, then message.
 */
using System.Data.Common;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__officer_request_sum_ansi {
    public int ws_status;
    
    public string ws_message;

    /// <summary>
    /// Only ws_status and ws_message are copied; request_det has no struct counterpart.
    /// </summary>
    public static implicit operator c__officer_request_sum_ansi (c__officer_request_sum other) {
        c__officer_request_sum_ansi ret;
        ret.ws_status = (int)other.ws_status;
        ret.ws_message = (string)other.ws_message;
        return ret;
    }

    /// <summary>
    /// The returned instance's request_det is the fresh array from its field initializer, because
    /// the struct holds no details to fill it from.
    /// </summary>
    public static implicit operator c__officer_request_sum (c__officer_request_sum_ansi other) {
        c__officer_request_sum ret = new c__officer_request_sum();
        ret.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
        ret.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
        return ret;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__officer_request_sum_unicode {
    public int ws_status;
    
    public string ws_message;

    public static implicit operator c__officer_request_sum_unicode (c__officer_request_sum other) {
        c__officer_request_sum_unicode ret;
        ret.ws_status = (int)other.ws_status;
        ret.ws_message = (string)other.ws_message;
        return ret;
    }

    public static implicit operator c__officer_request_sum (c__officer_request_sum_unicode other) {
        c__officer_request_sum ret = new c__officer_request_sum();
        ret.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
        ret.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
        return ret;
    }
}

[Sybase.PowerBuilder.PBGroupAttribute("officer_request_sum", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__officer_request_sum : Sybase.PowerBuilder.PBStructure {
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(c__request_details))]
    public Sybase.PowerBuilder.PBUnboundedArray request_det = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__request_details));
    
    public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
    
    public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;

    public override object Clone() {
        c__officer_request_sum __pbvalue = (c__officer_request_sum)base.Clone();
        // request_det is set from the array's Clone call rather than assigned, so the copy does
        // not take this instance's array reference.
        __pbvalue.request_det = (PBUnboundedArray)(this.request_det).Clone();
        __pbvalue.ws_status = this.ws_status;
        __pbvalue.ws_message = this.ws_message;
        return __pbvalue;
    }

    public static explicit operator c__officer_request_sum (PBAny v) {
        if ((v.Value is PBUnboundedArray)) {
            PBUnboundedArray __pbanyarray = (PBUnboundedArray)(PBArray)v;
            c__officer_request_sum result = new c__officer_request_sum();
            // Slot 1 must hold the details array as a whole; status and message follow in slots 2
            // and 3, the reverse of their position in the structs, where status comes first.
            result.request_det = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)__pbanyarray)[1];
            result.ws_status = (Sybase.PowerBuilder.PBLong)(PBAny)((PBArray)__pbanyarray)[2];
            result.ws_message = (Sybase.PowerBuilder.PBString)(PBAny)((PBArray)__pbanyarray)[3];
            return result;
        } else {
            return (c__officer_request_sum)(v.Value);
        }
    }

    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray __pbanyarray = new PBUnboundedAnyArray();
        __pbanyarray.Add(new PBAny(this.request_det));
        __pbanyarray.Add(new PBAny(this.ws_status));
        __pbanyarray.Add(new PBAny(this.ws_message));
        return __pbanyarray;
    }

    public c__officer_request_sum () {}
}
