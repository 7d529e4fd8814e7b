/*
 * Pairs a status and message with an unbounded array of c__remind_details records. Clone,
 * ToUnboundedAnyArray and the explicit PBAny operator handle all three fields. The ANSI and
 * Unicode flat structs carry only ws_message and ws_status, however, so converting to a struct and
 * back drops the records.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Web;
using Microsoft.Win32;
using Sybase.PowerBuilder;

[PBGroupAttribute("remind_list", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__remind_list : PBStructure
{

    public override Object Clone()
    {
        c__remind_list target = (c__remind_list) base.Clone();
        target.ws_message = this.ws_message;
        target.ws_status = this.ws_status;
        // The array goes through its own Clone call, unlike the scalar fields, which are assigned
        // directly.
        target.remind_dets = (PBUnboundedArray) (this.remind_dets).Clone();
        return target;
    }

    public PBString ws_message = PBString.DefaultValue;

    public PBLong ws_status = PBLong.DefaultValue;

    /// <summary>
    /// PBArrayAttribute and the constructor argument both set the element type to
    /// c__remind_details. Each new instance gets its own array from this initializer.
    /// </summary>
    [PBArrayAttribute(typeof(c__remind_details))]
    public PBUnboundedArray remind_dets = new PBUnboundedArray(typeof(c__remind_details));

    public static explicit operator c__remind_list(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray ll_var = (PBUnboundedArray)((PBArray)v);
            c__remind_list lc_var = new c__remind_list();
            lc_var.ws_message = (PBString)(PBAny)((PBArray)ll_var)[1];
            lc_var.ws_status = (PBLong)(PBAny)((PBArray)ll_var)[2];
            // Position 3 holds the nested array, which is unwrapped through PBAny and PBArray
            // before the cast to PBUnboundedArray.
            lc_var.remind_dets = (PBUnboundedArray)(PBArray)(PBAny)((PBArray)ll_var)[3];
            return lc_var;
        }
        else
        {
            return (c__remind_list)v.Value;
        }
    }

    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray aa = new PBUnboundedAnyArray();
        aa.Add(new PBAny(this.ws_message));
        aa.Add(new PBAny(this.ws_status));
        aa.Add(new PBAny(this.remind_dets));
        return aa;
    }
}


/// <summary>
/// Only the two scalar fields appear here; the records array has no counterpart in either struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__remind_list_ansi
{
    public string ws_message;
    public int ws_status;

    public static implicit operator c__remind_list_ansi(c__remind_list other)
    {
        return new c__remind_list_ansi {
            ws_message = (string)other.ws_message, 
            ws_status = (int)other.ws_status
        };
    }

    /// <summary>
    /// The result's remind_dets is the new array from the field initializer, not records from any
    /// earlier PB structure.
    /// </summary>
    public static implicit operator c__remind_list(c__remind_list_ansi other)
    {
        c__remind_list target = new c__remind_list();
        target.ws_message = (PBString)other.ws_message;
        target.ws_status = (PBLong)other.ws_status;
		return target;
    }
}


[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__remind_list_unicode
{
    public string ws_message;
    public int ws_status;

    public static implicit operator c__remind_list_unicode(c__remind_list other)
    {
        return new c__remind_list_unicode {
            ws_message = (string)other.ws_message, 
            ws_status = (int)other.ws_status
        };
    }

    public static implicit operator c__remind_list(c__remind_list_unicode other)
    {
        c__remind_list target = new c__remind_list();
        target.ws_message = (PBString)other.ws_message;
        target.ws_status = (PBLong)other.ws_status;
		return target;
    }
}
