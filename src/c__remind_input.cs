/*
 * Carries the input side of a reminder: the first seven fields of c__remind_details, in the same
 * order and types, without ws_message, ws_status and sent_ind. The class converts to and from a
 * 1-based array of PBAny through ToUnboundedAnyArray and the explicit PBAny operator, whose
 * positions must stay aligned. Two packed structs, ANSI and Unicode, give a flat form that
 * converts both ways through implicit operators casting each field between its PB and CLR type.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Web;
using Microsoft.Win32;
using Sybase.PowerBuilder;

[PBGroupAttribute("remind_input", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__remind_input : PBStructure
{

    /// <summary>
    /// After base.Clone(), each of the seven fields is assigned from this instance, so a field
    /// added to the class needs a line here too.
    /// </summary>
    public override Object Clone()
    {
        c__remind_input target = (c__remind_input) base.Clone();
        target.remind_date = this.remind_date;
        target.remind_type = this.remind_type;
        target.remind_text = this.remind_text;
        target.repeat_days = this.repeat_days;
        target.repeat_months = this.repeat_months;
        target.active_ind = this.active_ind;
        target.remind_guid = this.remind_guid;
        return target;
    }

    public PBDateTime remind_date = PBDateTime.DefaultValue;

    public PBString remind_type = PBString.DefaultValue;

    public PBString remind_text = PBString.DefaultValue;

    public PBLong repeat_days = PBLong.DefaultValue;

    public PBLong repeat_months = PBLong.DefaultValue;

    public PBString active_ind = PBString.DefaultValue;

    public PBString remind_guid = PBString.DefaultValue;

    /// <summary>
    /// Unpacks a PBUnboundedArray payload by position; anything else in Value is cast directly to
    /// this class.
    /// </summary>
    public static explicit operator c__remind_input(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray ll_var = (PBUnboundedArray)((PBArray)v);
            c__remind_input lc_var = new c__remind_input();
            // Positions 1 to 7 map to fields in declared order. For example, element 5 fills
            // repeat_months and element 7 fills remind_guid, each through a PBAny cast to the
            // field's PB type.
            lc_var.remind_date = (PBDateTime)(PBAny)((PBArray)ll_var)[1];
            lc_var.remind_type = (PBString)(PBAny)((PBArray)ll_var)[2];
            lc_var.remind_text = (PBString)(PBAny)((PBArray)ll_var)[3];
            lc_var.repeat_days = (PBLong)(PBAny)((PBArray)ll_var)[4];
            lc_var.repeat_months = (PBLong)(PBAny)((PBArray)ll_var)[5];
            lc_var.active_ind = (PBString)(PBAny)((PBArray)ll_var)[6];
            lc_var.remind_guid = (PBString)(PBAny)((PBArray)ll_var)[7];
            return lc_var;
        }
        else
        {
            return (c__remind_input)v.Value;
        }
    }

    /// <summary>
    /// Appends the seven fields in declared order, one PBAny each, so the explicit operator can
    /// turn the result back into a c__remind_input with the same positions.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray aa = new PBUnboundedAnyArray();
        aa.Add(new PBAny(this.remind_date));
        aa.Add(new PBAny(this.remind_type));
        aa.Add(new PBAny(this.remind_text));
        aa.Add(new PBAny(this.repeat_days));
        aa.Add(new PBAny(this.repeat_months));
        aa.Add(new PBAny(this.active_ind));
        aa.Add(new PBAny(this.remind_guid));
        return aa;
    }
}


/// <summary>
/// Byte-packed sequential layout that holds the seven fields in class order, with strings marshaled
/// as ANSI by default.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__remind_input_ansi
{
    public DateTime remind_date;
    public string remind_type;
    public string remind_text;
    public int repeat_days;
    public int repeat_months;
    public string active_ind;
    public string remind_guid;

    /// <summary>
    /// Casts PBDateTime to DateTime, PBString to string and PBLong to int for each of the seven
    /// fields.
    /// </summary>
    public static implicit operator c__remind_input_ansi(c__remind_input other)
    {
        return new c__remind_input_ansi {
            remind_date = (DateTime)other.remind_date, 
            remind_type = (string)other.remind_type, 
            remind_text = (string)other.remind_text, 
            repeat_days = (int)other.repeat_days, 
            repeat_months = (int)other.repeat_months, 
            active_ind = (string)other.active_ind, 
            remind_guid = (string)other.remind_guid
        };
    }

    /// <summary>
    /// Always returns a new c__remind_input built from the struct's plain values.
    /// </summary>
    public static implicit operator c__remind_input(c__remind_input_ansi other)
    {
        c__remind_input target = new c__remind_input();
        target.remind_date = (PBDateTime)other.remind_date;
        target.remind_type = (PBString)other.remind_type;
        target.remind_text = (PBString)other.remind_text;
        target.repeat_days = (PBLong)other.repeat_days;
        target.repeat_months = (PBLong)other.repeat_months;
        target.active_ind = (PBString)other.active_ind;
        target.remind_guid = (PBString)other.remind_guid;
		return target;
    }
}


/// <summary>
/// Unicode twin of the ANSI struct, with the same seven fields in the same order, so only string
/// marshaling differs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__remind_input_unicode
{
    public DateTime remind_date;
    public string remind_type;
    public string remind_text;
    public int repeat_days;
    public int repeat_months;
    public string active_ind;
    public string remind_guid;

    public static implicit operator c__remind_input_unicode(c__remind_input other)
    {
        return new c__remind_input_unicode {
            remind_date = (DateTime)other.remind_date, 
            remind_type = (string)other.remind_type, 
            remind_text = (string)other.remind_text, 
            repeat_days = (int)other.repeat_days, 
            repeat_months = (int)other.repeat_months, 
            active_ind = (string)other.active_ind, 
            remind_guid = (string)other.remind_guid
        };
    }

    /// <summary>
    /// Wraps each plain value back in its PB type on a freshly created c__remind_input.
    /// </summary>
    public static implicit operator c__remind_input(c__remind_input_unicode other)
    {
        c__remind_input target = new c__remind_input();
        target.remind_date = (PBDateTime)other.remind_date;
        target.remind_type = (PBString)other.remind_type;
        target.remind_text = (PBString)other.remind_text;
        target.repeat_days = (PBLong)other.repeat_days;
        target.repeat_months = (PBLong)other.repeat_months;
        target.active_ind = (PBString)other.active_ind;
        target.remind_guid = (PBString)other.remind_guid;
		return target;
    }
}
