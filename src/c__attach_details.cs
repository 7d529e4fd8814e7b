/*
 * Describes one attachment and its note as a PowerBuilder structure with two native mirrors. The
 * class converts to and from a positional array of seven PBAny values; ToUnboundedAnyArray writes
 * them and the explicit conversion from PBAny reads them back in the same order. The ANSI and
 * Unicode structs declare all seven fields, so unlike the list structures they carry every field
 * across, with the note time held as a DateTime.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("attach_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__attach_details : PBStructure
{
    public PBString document_path = PBString.DefaultValue;
    
    public PBString attachment_description = PBString.DefaultValue;
    
    public PBString attach_content = PBString.DefaultValue;
    
    public PBDateTime note_datetime = PBDateTime.DefaultValue;
    
    public PBString officer_code = PBString.DefaultValue;
    
    public PBString file_name = PBString.DefaultValue;
    
    public PBString error_msg = PBString.DefaultValue;
    
    /// <summary>
    /// Assigns all seven fields onto the clone produced by base.Clone; none of them is an array, so
    /// there is no nested Clone call as in c__attach_list.
    /// </summary>
    public override object Clone()
    {
        c__attach_details clone = (c__attach_details)(base.Clone());
        clone.document_path = this.document_path;
        clone.attachment_description = this.attachment_description;
        clone.attach_content = this.attach_content;
        clone.note_datetime = this.note_datetime;
        clone.officer_code = this.officer_code;
        clone.file_name = this.file_name;
        clone.error_msg = this.error_msg;
        return clone;
    }
    
    /// <summary>
    /// A PBAny holding a positional array is unpacked slot by slot. Any other value is cast
    /// directly, which gives null for null and throws InvalidCastException for a value of another
    /// type.
    /// </summary>
    public static explicit operator c__attach_details(PBAny v)
    {
    	if (v.Value is PBUnboundedArray)
    	{
	    	PBUnboundedArray a = (PBUnboundedArray)v;
	    	c__attach_details ret = new c__attach_details();
	    	ret.document_path = (PBString)(PBAny)((PBArray)a)[1];
	    	ret.attachment_description = (PBString)(PBAny)((PBArray)a)[2];
	    	ret.attach_content = (PBString)(PBAny)((PBArray)a)[3];
	    	// Slot 4 is the one date among six strings; if the write order in ToUnboundedAnyArray
	    	// moved it, this cast would receive a string instead.
	    	ret.note_datetime = (PBDateTime)(PBAny)((PBArray)a)[4];
	    	ret.officer_code = (PBString)(PBAny)((PBArray)a)[5];
	    	ret.file_name = (PBString)(PBAny)((PBArray)a)[6];
	    	ret.error_msg = (PBString)(PBAny)((PBArray)a)[7];
	    	return ret;
    	}
    	else
    	{
    	    return (c__attach_details)(v.Value);
    	}
    }
    
    /// <summary>
    /// The order of these seven Add calls is the contract that the explicit conversion above reads
    /// back by index: document_path comes first at index 1 and error_msg last at index 7.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray a = new PBUnboundedAnyArray();
        a.Add(new PBAny(this.document_path));
        a.Add(new PBAny(this.attachment_description));
        a.Add(new PBAny(this.attach_content));
        a.Add(new PBAny(this.note_datetime));
        a.Add(new PBAny(this.officer_code));
        a.Add(new PBAny(this.file_name));
        a.Add(new PBAny(this.error_msg));
        return a;
    }
}

/// <summary>
/// Sequential layout with Pack = 1 fixes the native field order and removes padding. No CharSet is
/// set, so the six string fields marshal as ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__attach_details_ansi
{
    /// String
    public string document_path;
    
    /// String
    public string attachment_description;
    
    /// String
    public string attach_content;
    
    /// DateTime
    public DateTime note_datetime;
    
    /// String
    public string officer_code;
    
    /// String
    public string file_name;
    
    /// String
    public string error_msg;
    
    public static implicit operator c__attach_details_ansi(c__attach_details other)
    {
        c__attach_details_ansi ret = new c__attach_details_ansi();
        ret.document_path = other.document_path;
        ret.attachment_description = other.attachment_description;
        ret.attach_content = other.attach_content;
        // The PBDateTime value becomes a DateTime through the runtime's implicit conversion
        // between the two types.
        ret.note_datetime = other.note_datetime;
        ret.officer_code = other.officer_code;
        ret.file_name = other.file_name;
        ret.error_msg = other.error_msg;
        return ret;
    }
    
    public static implicit operator c__attach_details(c__attach_details_ansi other)
    {
    	c__attach_details ret = new c__attach_details();
        ret.document_path = other.document_path;
        ret.attachment_description = other.attachment_description;
        ret.attach_content = other.attach_content;
        ret.note_datetime = other.note_datetime;
        ret.officer_code = other.officer_code;
        ret.file_name = other.file_name;
        ret.error_msg = other.error_msg;
        return ret;
    }
}

/// <summary>
/// Same fields and order as the ANSI struct, but CharSet.Unicode makes the strings marshal as
/// UTF-16. Both structs must change together with the class.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__attach_details_unicode
{
    /// String
    public string document_path;
    
    /// String
    public string attachment_description;
    
    /// String
    public string attach_content;
    
    /// DateTime
    public DateTime note_datetime;
    
    /// String
    public string officer_code;
    
    /// String
    public string file_name;
    
    /// String
    public string error_msg;
    
    public static implicit operator c__attach_details_unicode(c__attach_details other)
    {
        c__attach_details_unicode ret = new c__attach_details_unicode();
        ret.document_path = other.document_path;
        ret.attachment_description = other.attachment_description;
        ret.attach_content = other.attach_content;
        ret.note_datetime = other.note_datetime;
        ret.officer_code = other.officer_code;
        ret.file_name = other.file_name;
        ret.error_msg = other.error_msg;
        return ret;
    }
    
    public static implicit operator c__attach_details(c__attach_details_unicode other)
    {
    	c__attach_details ret = new c__attach_details();
        ret.document_path = other.document_path;
        ret.attachment_description = other.attachment_description;
        ret.attach_content = other.attach_content;
        ret.note_datetime = other.note_datetime;
        ret.officer_code = other.officer_code;
        ret.file_name = other.file_name;
        ret.error_msg = other.error_msg;
        return ret;
    }
}
