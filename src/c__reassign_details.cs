/*
 * Represents one reassignment record as a PowerBuilder structure: an action id as PBLong, two
 * PBDateTime values, and seven strings. The fields move between the structure, a 10-element
 * positional any-array, and flat ANSI and Unicode structs for native marshaling.
 * ToUnboundedAnyArray and the explicit PBAny operator share one field order. The flat structs'
 * implicit operators convert PBDateTime to System.DateTime, PBLong to int and PBString to string,
 * and back again. Clone returns a new instance with the same field values.
 */
using System;
using Sybase.PowerBuilder;

/// <summary>
/// PowerBuilder Structure Class reassign_details
/// </summary>
[PBGroupAttribute("reassign_details",Sybase.PowerBuilder.PBGroupType.Structure,"c:\\devt\\merit\\belnenor\\talrotec.pbl",null)]
public class c__reassign_details:PBStructure
{
    #region Clone
    /// <summary>
    /// Every field is a single PB value with no arrays, so each is assigned directly with no nested
    /// Clone call; a new field needs a line here.
    /// </summary>
    public override Object Clone()
    {
        c__reassign_details varCopy
                        = (c__reassign_details)base.Clone();
        varCopy.action_id = this.action_id;
        varCopy.change_date = this.change_date;
        varCopy.change_time = this.change_time;
        varCopy.change_officer = this.change_officer;
        varCopy.reassign_type = this.reassign_type;
        varCopy.reassign_code = this.reassign_code;
        varCopy.old_responsible = this.old_responsible;
        varCopy.new_responsible = this.new_responsible;
        varCopy.comments = this.comments;
        varCopy.active_ind = this.active_ind;

        return varCopy;
    }
    #endregion
    #region Type Conversion Support Methods
    /// <summary>
    /// Unpacks either a positional array or an any that already holds this structure type.
    /// </summary>
    public static explicit operator c__reassign_details(PBAny v)
    {
        // Positions are 1-based and follow ToUnboundedAnyArray: 1 action_id, 2 change_date, 3
        // change_time, through 10 active_ind.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray vals = (PBUnboundedArray)(PBArray)v;
            c__reassign_details val;
            val= new c__reassign_details();
            val.action_id = (PBLong)(PBAny)vals[1];
            // change_date and change_time are both PBDateTime, so slots 2 and 3 are unboxed the
            // same way.
            val.change_date = (PBDateTime)(PBAny)vals[2];
            val.change_time = (PBDateTime)(PBAny)vals[3];
            val.change_officer = (PBString)(PBAny)vals[4];
            val.reassign_type = (PBString)(PBAny)vals[5];
            val.reassign_code = (PBString)(PBAny)vals[6];
            val.old_responsible = (PBString)(PBAny)vals[7];
            val.new_responsible = (PBString)(PBAny)vals[8];
            val.comments = (PBString)(PBAny)vals[9];
            val.active_ind = (PBString)(PBAny)vals[10];
            return val;
        }
        // Any value that is not an array is cast straight to c__reassign_details.
        return (c__reassign_details)v.Value;
    }
    /// <summary>
    /// Produces ten elements in declaration order; reordering these Add calls without changing the
    /// operator above would put values into the wrong fields.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
	    PBUnboundedAnyArray output=new PBUnboundedAnyArray();
        output.Add(new PBAny(action_id));
        output.Add(new PBAny(change_date));
        output.Add(new PBAny(change_time));
        output.Add(new PBAny(change_officer));
        output.Add(new PBAny(reassign_type));
        output.Add(new PBAny(reassign_code));
        output.Add(new PBAny(old_responsible));
        output.Add(new PBAny(new_responsible));
        output.Add(new PBAny(comments));
        output.Add(new PBAny(active_ind));
        return output;
    }
    #endregion

    #region Definitions
    public PBLong action_id=PBLong.DefaultValue;
    /// <summary>
    /// Both date-time fields start at PBDateTime.DefaultValue, like the other fields start at their
    /// type's default.
    /// </summary>
    public PBDateTime change_date=PBDateTime.DefaultValue;
    public PBDateTime change_time=PBDateTime.DefaultValue;
    public PBString change_officer=PBString.DefaultValue;
    public PBString reassign_type=PBString.DefaultValue;
    public PBString reassign_code=PBString.DefaultValue;
    public PBString old_responsible=PBString.DefaultValue;
    public PBString new_responsible=PBString.DefaultValue;
    public PBString comments=PBString.DefaultValue;
    public PBString active_ind=PBString.DefaultValue;
    #endregion

}
/// <summary>
/// Sequential layout with Pack = 1 and ANSI strings; the int and the two DateTime fields come
/// before the strings, in the same order as the main class.
/// </summary>
[System.Runtime.InteropServices.StructLayout(
       System.Runtime.InteropServices.LayoutKind.Sequential,
         CharSet = System.Runtime.InteropServices.CharSet.Ansi,
         Pack = 1)]
public struct c__reassign_details_ansi
{
    public int action_id;
    /// <summary>
    /// Holds the PBDateTime value converted to System.DateTime by the operators below.
    /// </summary>
    public System.DateTime change_date;
    public System.DateTime change_time;
    public string change_officer;
    public string reassign_type;
    public string reassign_code;
    public string old_responsible;
    public string new_responsible;
    public string comments;
    public string active_ind;

    /// <summary>
    /// Conversion operator for corresponding ansi struct
    /// </summary>
    public static implicit operator c__reassign_details_ansi(c__reassign_details other)
    {
        // output is not created with new, so C# demands that all ten fields be set before it is
        // returned.
        c__reassign_details_ansi output;
        output.action_id = (int)other.action_id;
        output.change_date = (System.DateTime)other.change_date;
        output.change_time = (System.DateTime)other.change_time;
        output.change_officer = (string)other.change_officer;
        output.reassign_type = (string)other.reassign_type;
        output.reassign_code = (string)other.reassign_code;
        output.old_responsible = (string)other.old_responsible;
        output.new_responsible = (string)other.new_responsible;
        output.comments = (string)other.comments;
        output.active_ind = (string)other.active_ind;
        return output;
    }
    /// <summary>
    /// Conversion operator for corresponding main struct
    /// </summary>
    public static implicit operator c__reassign_details(c__reassign_details_ansi other)
    {
        // A new main instance is filled from the flat fields, each cast back into its PB type.
        c__reassign_details output=new c__reassign_details();
        output.action_id = (PBLong)other.action_id;
        output.change_date = (PBDateTime)other.change_date;
        output.change_time = (PBDateTime)other.change_time;
        output.change_officer = (PBString)other.change_officer;
        output.reassign_type = (PBString)other.reassign_type;
        output.reassign_code = (PBString)other.reassign_code;
        output.old_responsible = (PBString)other.old_responsible;
        output.new_responsible = (PBString)other.new_responsible;
        output.comments = (PBString)other.comments;
        output.active_ind = (PBString)other.active_ind;
        return output;
    }
}
/// <summary>
/// Same fields and order as the ANSI struct, with the strings marshaled as UTF-16 instead.
/// </summary>
[System.Runtime.InteropServices.StructLayout(
       System.Runtime.InteropServices.LayoutKind.Sequential,
         CharSet = System.Runtime.InteropServices.CharSet.Unicode,
         Pack = 1)]
public struct c__reassign_details_unicode
{
    public int action_id;
    public System.DateTime change_date;
    public System.DateTime change_time;
    public string change_officer;
    public string reassign_type;
    public string reassign_code;
    public string old_responsible;
    public string new_responsible;
    public string comments;
    public string active_ind;

    /// <summary>
    /// Conversion operator for corresponding unicode struct
    /// </summary>
    public static implicit operator c__reassign_details_unicode(c__reassign_details other)
    {
        // Every one of the ten fields must be assigned here, because output is not created with
        // new.
        c__reassign_details_unicode output;
        output.action_id = (int)other.action_id;
        output.change_date = (System.DateTime)other.change_date;
        output.change_time = (System.DateTime)other.change_time;
        output.change_officer = (string)other.change_officer;
        output.reassign_type = (string)other.reassign_type;
        output.reassign_code = (string)other.reassign_code;
        output.old_responsible = (string)other.old_responsible;
        output.new_responsible = (string)other.new_responsible;
        output.comments = (string)other.comments;
        output.active_ind = (string)other.active_ind;
        return output;
    }
    /// <summary>
    /// Conversion operator for corresponding main struct
    /// </summary>
    public static implicit operator c__reassign_details(c__reassign_details_unicode other)
    {
        // Casts each flat field back into PBLong, PBDateTime or PBString on a new main instance.
        c__reassign_details output=new c__reassign_details();
        output.action_id = (PBLong)other.action_id;
        output.change_date = (PBDateTime)other.change_date;
        output.change_time = (PBDateTime)other.change_time;
        output.change_officer = (PBString)other.change_officer;
        output.reassign_type = (PBString)other.reassign_type;
        output.reassign_code = (PBString)other.reassign_code;
        output.old_responsible = (PBString)other.old_responsible;
        output.new_responsible = (PBString)other.new_responsible;
        output.comments = (PBString)other.comments;
        output.active_ind = (PBString)other.active_ind;
        return output;
    }
}
