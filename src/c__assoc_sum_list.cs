/*
 * Wraps a list of c__assoc_sum_details entries with a status, a message and an address id. As with
 * the entry type, ToUnboundedAnyArray and the explicit conversion from PBAny share one positional
 * order, with the entry array at index 1. The ANSI and Unicode structs carry only the three scalar
 * fields, so the entries never reach native code through them.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("assoc_sum_list", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__assoc_sum_list : PBStructure
{
    [PBArray(typeof(c__assoc_sum_details))]
    public PBUnboundedArray assoc_sum_det = new PBUnboundedArray(typeof(c__assoc_sum_details));
    
    public PBLong ws_status = PBLong.DefaultValue;
    
    public PBString ws_message = PBString.DefaultValue;
    
    public PBLong address_id = PBLong.DefaultValue;
    
    public override object Clone()
    {
        c__assoc_sum_list clone = (c__assoc_sum_list)(base.Clone());
        // The entry array is the one field cloned through its own Clone; the other three fields
        // are only assigned, as in the other structures.
        clone.assoc_sum_det =  (PBUnboundedArray)(this.assoc_sum_det.Clone());
        clone.ws_status = this.ws_status;
        clone.ws_message = this.ws_message;
        clone.address_id = this.address_id;
        return clone;
    }
    
    public static explicit operator c__assoc_sum_list(PBAny v)
    {
    	if (v.Value is PBUnboundedArray)
    	{
	    	PBUnboundedArray a = (PBUnboundedArray)v;
	    	c__assoc_sum_list ret = new c__assoc_sum_list();
	    	// Index 1 holds the whole entry array as a single value, ahead of the three scalars at
	    	// indexes 2 to 4.
	    	ret.assoc_sum_det = (PBUnboundedArray)(PBAny)((PBArray)a)[1];
	    	ret.ws_status = (PBLong)(PBAny)((PBArray)a)[2];
	    	ret.ws_message = (PBString)(PBAny)((PBArray)a)[3];
	    	ret.address_id = (PBLong)(PBAny)((PBArray)a)[4];
	    	return ret;
    	}
    	else
    	{
    	    return (c__assoc_sum_list)(v.Value);
    	}
    }
    
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray a = new PBUnboundedAnyArray();
        a.Add(new PBAny(this.assoc_sum_det));
        a.Add(new PBAny(this.ws_status));
        a.Add(new PBAny(this.ws_message));
        a.Add(new PBAny(this.address_id));
        return a;
    }
}

/// <summary>
/// No CharSet is given, so ws_message marshals as ANSI; the Unicode struct below differs only in
/// that setting.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__assoc_sum_list_ansi
{
    /// Int
    public int ws_status;
    
    /// String
    public string ws_message;
    
    /// Int
    public int address_id;
    
    public static implicit operator c__assoc_sum_list_ansi(c__assoc_sum_list other)
    {
        c__assoc_sum_list_ansi ret = new c__assoc_sum_list_ansi();
        ret.ws_status = other.ws_status;
        ret.ws_message = other.ws_message;
        ret.address_id = other.address_id;
        return ret;
    }
    
    public static implicit operator c__assoc_sum_list(c__assoc_sum_list_ansi other)
    {
    	// The new list gets its array from the field initializer, so a round trip through this
    	// struct drops any entries the original held.
    	c__assoc_sum_list ret = new c__assoc_sum_list();
        ret.ws_status = other.ws_status;
        ret.ws_message = other.ws_message;
        ret.address_id = other.address_id;
        return ret;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__assoc_sum_list_unicode
{
    /// Int
    public int ws_status;
    
    /// String
    public string ws_message;
    
    /// Int
    public int address_id;
    
    public static implicit operator c__assoc_sum_list_unicode(c__assoc_sum_list other)
    {
        c__assoc_sum_list_unicode ret = new c__assoc_sum_list_unicode();
        ret.ws_status = other.ws_status;
        ret.ws_message = other.ws_message;
        ret.address_id = other.address_id;
        return ret;
    }
    
    public static implicit operator c__assoc_sum_list(c__assoc_sum_list_unicode other)
    {
    	// Same as the ANSI form: only the three scalars come back, and assoc_sum_det is the fresh
    	// array from the initializer.
    	c__assoc_sum_list ret = new c__assoc_sum_list();
        ret.ws_status = other.ws_status;
        ret.ws_message = other.ws_message;
        ret.address_id = other.address_id;
        return ret;
    }
}
