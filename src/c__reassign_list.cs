/*
 * Groups a request id, an unbounded array typed to c__reassign_details, a status long and a
 * message string into a PowerBuilder structure. Clone copies it, and ToUnboundedAnyArray and the
 * explicit PBAny operator share one 4-slot order: request_id, reassign_dets, ws_status,
 * ws_message.
 */
using System;
using Sybase.PowerBuilder;

/// <summary>
/// PowerBuilder Structure Class reassign_list
/// </summary>
[PBGroupAttribute("reassign_list",Sybase.PowerBuilder.PBGroupType.Structure,"c:\\devt\\merit\\belnenor\\talrotec.pbl",null)]
public class c__reassign_list:PBStructure
{
    #region Clone
    public override Object Clone()
    {
        c__reassign_list varCopy
                        = (c__reassign_list)base.Clone();
        varCopy.request_id = this.request_id;
        // Only reassign_dets goes through its own Clone; the three scalar fields are assigned
        // directly.
        varCopy.reassign_dets = (PBUnboundedArray)(this.reassign_dets).Clone();
        varCopy.ws_status = this.ws_status;
        varCopy.ws_message = this.ws_message;

        return varCopy;
    }
    #endregion
    #region Type Conversion Support Methods
    public static explicit operator c__reassign_list(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray vals = (PBUnboundedArray)(PBArray)v;
            c__reassign_list val;
            val= new c__reassign_list();
            val.request_id = (PBLong)(PBAny)vals[1];
            // Slot 2 holds the whole details array as one element, unwrapped through PBAny and
            // PBArray.
            val.reassign_dets = (PBUnboundedArray)(PBArray)(PBAny)vals[2];
            val.ws_status = (PBLong)(PBAny)vals[3];
            val.ws_message = (PBString)(PBAny)vals[4];
            return val;
        }
        return (c__reassign_list)v.Value;
    }
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
	    PBUnboundedAnyArray output=new PBUnboundedAnyArray();
        output.Add(new PBAny(request_id));
        output.Add(new PBAny(reassign_dets));
        output.Add(new PBAny(ws_status));
        output.Add(new PBAny(ws_message));
        return output;
    }
    #endregion

    #region Definitions
    public PBLong request_id=PBLong.DefaultValue;
    /// <summary>
    /// New instances start with an empty array whose elements are typed to c__reassign_details.
    /// </summary>
    [PBArrayAttribute(typeof(c__reassign_details))]
    public PBUnboundedArray reassign_dets=new PBUnboundedArray(typeof(c__reassign_details));
    public PBLong ws_status=PBLong.DefaultValue;
    public PBString ws_message=PBString.DefaultValue;
    #endregion

}
