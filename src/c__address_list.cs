/*
 * Holds a status code, a message and an unbounded array of address_list_details records as a
 * PowerBuilder structure. Clone copies the two scalars and clones the array so the copies do not
 * share it. ToUnboundedAnyArray writes the three fields at positions 1 to 3, and the explicit
 * PBAny conversion reads them back from those positions, with the array kept whole at position 3.
 */
using Sybase.PowerBuilder;

[PBGroup("address_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__address_list : PBStructure
{
    public PBLong ws_status = PBLong.DefaultValue;
    public PBString ws_message = PBString.DefaultValue;
    [PBArray(typeof(c__address_list_details))]
    public PBUnboundedArray address_list_dets = new PBUnboundedArray(typeof(c__address_list_details));
    public c__address_list() {}

    public override object Clone()
    {
        var ret = (c__address_list)base.Clone();
        ret.ws_status = this.ws_status;
        ret.ws_message = this.ws_message;
        ret.address_list_dets = (PBUnboundedArray) (this.address_list_dets).Clone();
        return ret;
    }

    public static explicit operator c__address_list(PBAny v)
    {
        // An array input is read by 1-based position; any other value is taken to be the structure
        // itself and cast directly.
        if (v.Value is PBUnboundedArray)
        {
        	PBUnboundedArray values = (PBUnboundedArray) (PBArray) v;
            var ret = new c__address_list();
            ret.ws_status = (PBLong) ((PBAny) values[1]);
            ret.ws_message = (PBString) ((PBAny) values[2]);
            ret.address_list_dets = (PBUnboundedArray) (PBArray) ((PBAny) values[3]);
            return ret;
        }
        else
        {
            return (c__address_list) v.Value;
        }
    }

    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        var ret = new PBUnboundedAnyArray();
        ret.Add(new PBAny(this.ws_status));
        ret.Add(new PBAny(this.ws_message));
        ret.Add(new PBAny(this.address_list_dets));
        return ret;
    }

}
