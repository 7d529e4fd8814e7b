/*
 * Wraps a status long, a message string, a string array and an array typed to c__pr_assoc_details
 * as a PowerBuilder structure. It offers Clone, a positional any-array round trip in one fixed
 * order, and flat ANSI and Unicode structs for native calls. The flat structs carry only
 * ws_message and ws_status, so the two arrays never pass through them.
 */
using System;
using Sybase.PowerBuilder;

/// <summary>
/// PowerBuilder Structure Class pr_assoc_details_list
/// </summary>
[PBGroupAttribute("pr_assoc_details_list",Sybase.PowerBuilder.PBGroupType.Structure,"c:\\devt\\merit\\belnenor\\talrotec.pbl",null)]
public class c__pr_assoc_details_list:PBStructure
{
    #region Clone
    /// <summary>
    /// The scalar fields are assigned as they are, while each array is replaced by the result of
    /// its own Clone call instead of sharing the original reference.
    /// </summary>
    public override Object Clone()
    {
        c__pr_assoc_details_list varCopy
                        = (c__pr_assoc_details_list)base.Clone();
        varCopy.ws_message = this.ws_message;
        varCopy.ws_status = this.ws_status;
        varCopy.field_txt = (PBUnboundedStringArray)(this.field_txt).Clone();
        varCopy.assoc_details = (PBUnboundedArray)(this.assoc_details).Clone();

        return varCopy;
    }
    #endregion
    #region Type Conversion Support Methods
    /// <summary>
    /// The array form has four slots: 1 ws_message, 2 ws_status, 3 field_txt and 4 assoc_details.
    /// </summary>
    public static explicit operator c__pr_assoc_details_list(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray vals = (PBUnboundedArray)(PBArray)v;
            c__pr_assoc_details_list val;
            val= new c__pr_assoc_details_list();
            val.ws_message = (PBString)(PBAny)vals[1];
            val.ws_status = (PBLong)(PBAny)vals[2];
            // Array slots are unwrapped through PBAny and PBArray before the typed array cast.
            val.field_txt = (PBUnboundedStringArray)(PBArray)(PBAny)vals[3];
            val.assoc_details = (PBUnboundedArray)(PBArray)(PBAny)vals[4];
            return val;
        }
        return (c__pr_assoc_details_list)v.Value;
    }
    /// <summary>
    /// Each array goes in as a single PBAny element, so the output always has four elements no
    /// matter how many entries the arrays hold.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
	    PBUnboundedAnyArray output=new PBUnboundedAnyArray();
        output.Add(new PBAny(ws_message));
        output.Add(new PBAny(ws_status));
        output.Add(new PBAny(field_txt));
        output.Add(new PBAny(assoc_details));
        return output;
    }
    #endregion

    #region Definitions
    public PBString ws_message=PBString.DefaultValue;
    public PBLong ws_status=PBLong.DefaultValue;
    /// <summary>
    /// The attribute gives the element type, PBString, of this unbounded array.
    /// </summary>
    [PBArrayAttribute(typeof(PBString))]
    public PBUnboundedStringArray field_txt=new PBUnboundedStringArray();
    /// <summary>
    /// The element type c__pr_assoc_details is named both in the attribute and in the constructor,
    /// and a new instance starts with an empty array.
    /// </summary>
    [PBArrayAttribute(typeof(c__pr_assoc_details))]
    public PBUnboundedArray assoc_details=new PBUnboundedArray(typeof(c__pr_assoc_details));
    #endregion

}
/// <summary>
/// The flat form keeps only the two scalar fields; field_txt and assoc_details have no counterpart
/// in this struct.
/// </summary>
[System.Runtime.InteropServices.StructLayout(
       System.Runtime.InteropServices.LayoutKind.Sequential,
         CharSet = System.Runtime.InteropServices.CharSet.Ansi,
         Pack = 1)]
public struct c__pr_assoc_details_list_ansi
{
    public string ws_message;
    public int ws_status;

    /// <summary>
    /// Conversion operator for corresponding ansi struct
    /// </summary>
    public static implicit operator c__pr_assoc_details_list_ansi(c__pr_assoc_details_list other)
    {
        c__pr_assoc_details_list_ansi output;
        output.ws_message = (string)other.ws_message;
        output.ws_status = (int)other.ws_status;
        return output;
    }
    /// <summary>
    /// Conversion operator for corresponding main struct
    /// </summary>
    public static implicit operator c__pr_assoc_details_list(c__pr_assoc_details_list_ansi other)
    {
        // Converting back leaves field_txt and assoc_details as the empty arrays from the field
        // initializers, so a round trip through this struct drops their contents.
        c__pr_assoc_details_list output=new c__pr_assoc_details_list();
        output.ws_message = (PBString)other.ws_message;
        output.ws_status = (PBLong)other.ws_status;
        return output;
    }
}
[System.Runtime.InteropServices.StructLayout(
       System.Runtime.InteropServices.LayoutKind.Sequential,
         CharSet = System.Runtime.InteropServices.CharSet.Unicode,
         Pack = 1)]
public struct c__pr_assoc_details_list_unicode
{
    public string ws_message;
    public int ws_status;

    /// <summary>
    /// Conversion operator for corresponding unicode struct
    /// </summary>
    public static implicit operator c__pr_assoc_details_list_unicode(c__pr_assoc_details_list other)
    {
        c__pr_assoc_details_list_unicode output;
        output.ws_message = (string)other.ws_message;
        output.ws_status = (int)other.ws_status;
        return output;
    }
    /// <summary>
    /// Conversion operator for corresponding main struct
    /// </summary>
    public static implicit operator c__pr_assoc_details_list(c__pr_assoc_details_list_unicode other)
    {
        // Same as the ANSI path: only the two scalar fields come back, and both arrays stay empty.
        c__pr_assoc_details_list output=new c__pr_assoc_details_list();
        output.ws_message = (PBString)other.ws_message;
        output.ws_status = (PBLong)other.ws_status;
        return output;
    }
}
