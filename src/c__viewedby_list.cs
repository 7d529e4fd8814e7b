/*
 * Holds a message, a status code and an unbounded array of c__viewedby_details records as a
 * PowerBuilder structure, with conversions to and from a positional any-array and to two flat
 * interop structs. The any-array form puts the fields in the order message, status, details, and
 * the PBAny conversion reads them back by the same 1-based positions, so the two must change
 * together. The ANSI and Unicode structs carry only message and status, so the details array does
 * not cross that boundary.
 */
using System;
using Sybase.PowerBuilder;

/////////////////////////////////////////////////////////////////////
// Structure Class: viewedby_list
/////////////////////////////////////////////////////////////////////
[PBGroup("viewedby_list", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__viewedby_list : PBStructure
{
    public PBString ws_message = PBString.DefaultValue;
    public PBLong ws_status = PBLong.DefaultValue;
    [PBArray(typeof(c__viewedby_details))]
    public PBUnboundedArray viewedby_dets = new PBUnboundedArray(typeof(c__viewedby_details));

    /// <summary>
    /// Copies the two scalar fields and gives the clone the array returned by the details array's
    /// own Clone, so the clone does not hold this instance's array reference.
    /// </summary>
    public override object Clone()
    {
        c__viewedby_list clone = (c__viewedby_list)base.Clone();

        clone.ws_message = this.ws_message;
        clone.ws_status = this.ws_status;

        clone.viewedby_dets = (PBUnboundedArray)this.viewedby_dets.Clone();

        return clone;
    }

    public static explicit operator c__viewedby_list(PBAny v)
    {
        // An array-shaped value is unpacked by position: element 1 is the message, 2 the status
        // and 3 the details array, the same order ToUnboundedAnyArray adds them in. Any other
        // value is cast straight to this structure.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray temp = (PBUnboundedArray)v;

            c__viewedby_list ps = new c__viewedby_list();

            ps.ws_message = (PBString)(PBAny)temp[1];

            ps.ws_status = (PBLong)(PBAny)temp[2];

            ps.viewedby_dets = (PBUnboundedArray)(PBAny)temp[3];
 
            return ps;
        }
        else
        {
            return (c__viewedby_list)v.Value;
        }
    }

    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {

        PBUnboundedAnyArray pbarrayTemp = new PBUnboundedAnyArray();

        pbarrayTemp.Add(new PBAny(this.ws_message));
        pbarrayTemp.Add(new PBAny(this.ws_status));
        pbarrayTemp.Add(new PBAny(this.viewedby_dets));

        return pbarrayTemp;
    }

}

/////////////////////////////////////////////////////////////////////
// Structure Class: c__viewedby_list_ansi
/////////////////////////////////////////////////////////////////////
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__viewedby_list_ansi
{
    public string ws_message;

    public Int32 ws_status;

    /// <summary>
    /// Only message and status are copied, because this struct has no field for the details array.
    /// </summary>
    public static implicit operator c__viewedby_list_ansi(c__viewedby_list other)
    {
        c__viewedby_list_ansi temp = new c__viewedby_list_ansi();

        temp.ws_message = (string)other.ws_message;

        temp.ws_status = (Int32)other.ws_status;

        return temp;
    }

    /// <summary>
    /// The result keeps the empty details array created by its field initializer, so a round trip
    /// through this struct loses any details.
    /// </summary>
    public static implicit operator c__viewedby_list(c__viewedby_list_ansi other)
    {
        c__viewedby_list temp = new c__viewedby_list();

        temp.ws_message = (PBString)other.ws_message;

        temp.ws_status = (PBLong)other.ws_status;

        return temp;
    }

}

/////////////////////////////////////////////////////////////////////
// Structure Class: c__viewedby_list_unicode
/////////////////////////////////////////////////////////////////////
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__viewedby_list_unicode
{
    public string ws_message;

    public Int32 ws_status;

    /// <summary>
    /// Same field mapping as the ANSI struct; only the string marshalling differs, set by
    /// CharSet.Unicode on the layout.
    /// </summary>
    public static implicit operator c__viewedby_list_unicode(c__viewedby_list other)
    {
        c__viewedby_list_unicode temp = new c__viewedby_list_unicode();

        temp.ws_message = (string)other.ws_message;

        temp.ws_status = (Int32)other.ws_status;

        return temp;
    }

    public static implicit operator c__viewedby_list(c__viewedby_list_unicode other)
    {
        c__viewedby_list temp = new c__viewedby_list();

        temp.ws_message = (PBString)other.ws_message;

        temp.ws_status = (PBLong)other.ws_status;

        return temp;
    }

}
