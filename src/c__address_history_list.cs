/*
 * Holds a status code and message, an unbounded array of address_history_details records, and
 * three trailing fields. Clone copies the scalar fields and clones the array rather than sharing
 * its reference. ToUnboundedAnyArray and the explicit PBAny conversion flatten and rebuild the
 * structure over six positions, with the record array carried whole at position 3.
 */
using Sybase.PowerBuilder;

[PBGroup("address_history_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__address_history_list : PBStructure
{
    public PBLong ws_status = PBLong.DefaultValue;
    public PBString ws_message = PBString.DefaultValue;
    /// <summary>
    /// The attribute and the constructor argument both name the element type, and the field starts
    /// as a new array rather than null.
    /// </summary>
    [PBArray(typeof(c__address_history_details))]
    public PBUnboundedArray address_history_dets = new PBUnboundedArray(typeof(c__address_history_details));
    public PBLong total_count = PBLong.DefaultValue;
    public PBLong auto_show_count = PBLong.DefaultValue;
    public PBString request_open_close = PBString.DefaultValue;
    public c__address_history_list() {}

    public override object Clone()
    {
        var ret = (c__address_history_list)base.Clone();
        ret.ws_status = this.ws_status;
        ret.ws_message = this.ws_message;
        // Cloning the array means adding or replacing records in one copy does not change the
        // other copy's array.
        ret.address_history_dets = (PBUnboundedArray) (this.address_history_dets).Clone();
        ret.total_count = this.total_count;
        ret.auto_show_count = this.auto_show_count;
        ret.request_open_close = this.request_open_close;
        return ret;
    }

    public static explicit operator c__address_history_list(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
        	PBUnboundedArray values = (PBUnboundedArray) (PBArray) v;
            var ret = new c__address_history_list();
            ret.ws_status = (PBLong) ((PBAny) values[1]);
            ret.ws_message = (PBString) ((PBAny) values[2]);
            // Position 3 holds the whole nested array, which is unwrapped from PBAny and cast to
            // PBUnboundedArray without converting its elements.
            ret.address_history_dets = (PBUnboundedArray) (PBArray) ((PBAny) values[3]);
            ret.total_count = (PBLong) ((PBAny) values[4]);
            ret.auto_show_count = (PBLong) ((PBAny) values[5]);
            ret.request_open_close = (PBString) ((PBAny) values[6]);
            return ret;
        }
        else
        {
            // Any value that is not an array must already be an address_history_list, because it
            // is cast directly.
            return (c__address_history_list) v.Value;
        }
    }

    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        var ret = new PBUnboundedAnyArray();
        ret.Add(new PBAny(this.ws_status));
        ret.Add(new PBAny(this.ws_message));
        ret.Add(new PBAny(this.address_history_dets));
        ret.Add(new PBAny(this.total_count));
        ret.Add(new PBAny(this.auto_show_count));
        ret.Add(new PBAny(this.request_open_close));
        return ret;
    }

}
