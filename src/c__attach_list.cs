/*
 * Groups the attachment entries with a status, a message and a file path, using the same
 * positional scheme as the other structures. ToUnboundedAnyArray writes four values, and the
 * explicit conversion from PBAny reads them back by index. Here the message comes before the
 * status, the reverse of c__assoc_sum_list, so code that reads either array by hand must follow
 * each type's own order. The native structs omit the entry array.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("attach_list", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__attach_list : PBStructure
{
    public PBString ws_message = PBString.DefaultValue;
    
    public PBLong ws_status = PBLong.DefaultValue;
    
    [PBArray(typeof(c__attach_details))]
    public PBUnboundedArray attach_dets = new PBUnboundedArray(typeof(c__attach_details));
    
    public PBString file_path = PBString.DefaultValue;
    
    public override object Clone()
    {
        c__attach_list clone = (c__attach_list)(base.Clone());
        clone.ws_message = this.ws_message;
        clone.ws_status = this.ws_status;
        // Only the attachment array is cloned through its own Clone; the other three fields are
        // assigned.
        clone.attach_dets =  (PBUnboundedArray)(this.attach_dets.Clone());
        clone.file_path = this.file_path;
        return clone;
    }
    
    public static explicit operator c__attach_list(PBAny v)
    {
    	if (v.Value is PBUnboundedArray)
    	{
	    	PBUnboundedArray a = (PBUnboundedArray)v;
	    	c__attach_list ret = new c__attach_list();
	    	ret.ws_message = (PBString)(PBAny)((PBArray)a)[1];
	    	ret.ws_status = (PBLong)(PBAny)((PBArray)a)[2];
	    	// The attachment array sits at index 3, between the status and the file path.
	    	ret.attach_dets = (PBUnboundedArray)(PBAny)((PBArray)a)[3];
	    	ret.file_path = (PBString)(PBAny)((PBArray)a)[4];
	    	return ret;
    	}
    	else
    	{
    	    return (c__attach_list)(v.Value);
    	}
    }
    
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray a = new PBUnboundedAnyArray();
        a.Add(new PBAny(this.ws_message));
        a.Add(new PBAny(this.ws_status));
        a.Add(new PBAny(this.attach_dets));
        a.Add(new PBAny(this.file_path));
        return a;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__attach_list_ansi
{
    /// String
    public string ws_message;
    
    /// Int
    public int ws_status;
    
    /// String
    public string file_path;
    
    public static implicit operator c__attach_list_ansi(c__attach_list other)
    {
        c__attach_list_ansi ret = new c__attach_list_ansi();
        ret.ws_message = other.ws_message;
        ret.ws_status = other.ws_status;
        ret.file_path = other.file_path;
        return ret;
    }
    
    public static implicit operator c__attach_list(c__attach_list_ansi other)
    {
    	// The new list starts with the array from its field initializer, so attachments held by
    	// the original do not survive a round trip through this struct.
    	c__attach_list ret = new c__attach_list();
        ret.ws_message = other.ws_message;
        ret.ws_status = other.ws_status;
        ret.file_path = other.file_path;
        return ret;
    }
}

/// <summary>
/// Differs from the ANSI struct only in CharSet.Unicode, which marshals ws_message and file_path as
/// UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__attach_list_unicode
{
    /// String
    public string ws_message;
    
    /// Int
    public int ws_status;
    
    /// String
    public string file_path;
    
    public static implicit operator c__attach_list_unicode(c__attach_list other)
    {
        c__attach_list_unicode ret = new c__attach_list_unicode();
        ret.ws_message = other.ws_message;
        ret.ws_status = other.ws_status;
        ret.file_path = other.file_path;
        return ret;
    }
    
    public static implicit operator c__attach_list(c__attach_list_unicode other)
    {
    	// As with the ANSI form, only the message, status and path come back.
    	c__attach_list ret = new c__attach_list();
        ret.ws_message = other.ws_message;
        ret.ws_status = other.ws_status;
        ret.file_path = other.file_path;
        return ret;
    }
}
