/*
 * Holds one reminder record as a PowerBuilder structure and moves it between three shapes: the
 * PB-typed class, a 1-based PBUnboundedArray of PBAny values, and two flat packed structs for ANSI
 * or Unicode marshaling. ToUnboundedAnyArray writes the ten fields in declared order, and the
 * explicit PBAny operator reads them back by the same positions, so the two must change together.
 * The flat structs convert both ways through implicit operators that cast each PB value to its CLR
 * counterpart: DateTime, string or int.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Web;
using Microsoft.Win32;
using Sybase.PowerBuilder;

/// <summary>
/// The attribute records the PB structure name remind_details and its group type. The class takes
/// the PBStructure contract whose Clone and ToUnboundedAnyArray it overrides.
/// </summary>
[PBGroupAttribute("remind_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__remind_details : PBStructure
{

    /// <summary>
    /// Starts from base.Clone() cast to this type, then assigns all ten fields from this instance.
    /// A field added to the class but left out here would rely on whatever base.Clone() produced
    /// for it.
    /// </summary>
    public override Object Clone()
    {
        c__remind_details target = (c__remind_details) base.Clone();
        target.remind_date = this.remind_date;
        target.remind_type = this.remind_type;
        target.remind_text = this.remind_text;
        target.repeat_days = this.repeat_days;
        target.repeat_months = this.repeat_months;
        target.active_ind = this.active_ind;
        target.remind_guid = this.remind_guid;
        target.ws_message = this.ws_message;
        target.ws_status = this.ws_status;
        target.sent_ind = this.sent_ind;
        return target;
    }

    public PBDateTime remind_date = PBDateTime.DefaultValue;

    public PBString remind_type = PBString.DefaultValue;

    public PBString remind_text = PBString.DefaultValue;

    public PBLong repeat_days = PBLong.DefaultValue;

    public PBLong repeat_months = PBLong.DefaultValue;

    public PBString active_ind = PBString.DefaultValue;

    public PBString remind_guid = PBString.DefaultValue;

    public PBString ws_message = PBString.DefaultValue;

    public PBLong ws_status = PBLong.DefaultValue;

    public PBString sent_ind = PBString.DefaultValue;

    /// <summary>
    /// Accepts either shape a PBAny may carry: a PBUnboundedArray of field values, or an already
    /// built c__remind_details in Value.
    /// </summary>
    public static explicit operator c__remind_details(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            // Elements are read at positions 1 through 10, the order in which ToUnboundedAnyArray
            // adds them. For example, position 4 becomes repeat_days and position 9 becomes
            // ws_status, each unwrapped through PBAny and cast to the field's PB type.
            PBUnboundedArray ll_var = (PBUnboundedArray)((PBArray)v);
            c__remind_details lc_var = new c__remind_details();
            lc_var.remind_date = (PBDateTime)(PBAny)((PBArray)ll_var)[1];
            lc_var.remind_type = (PBString)(PBAny)((PBArray)ll_var)[2];
            lc_var.remind_text = (PBString)(PBAny)((PBArray)ll_var)[3];
            lc_var.repeat_days = (PBLong)(PBAny)((PBArray)ll_var)[4];
            lc_var.repeat_months = (PBLong)(PBAny)((PBArray)ll_var)[5];
            lc_var.active_ind = (PBString)(PBAny)((PBArray)ll_var)[6];
            lc_var.remind_guid = (PBString)(PBAny)((PBArray)ll_var)[7];
            lc_var.ws_message = (PBString)(PBAny)((PBArray)ll_var)[8];
            lc_var.ws_status = (PBLong)(PBAny)((PBArray)ll_var)[9];
            lc_var.sent_ind = (PBString)(PBAny)((PBArray)ll_var)[10];
            return lc_var;
        }
        else
        {
            // Any other payload is returned by a direct cast of Value, with no field mapping.
            return (c__remind_details)v.Value;
        }
    }

    /// <summary>
    /// Wraps each field in its own PBAny and appends them in declared order. This produces the
    /// ten-element array the explicit operator expects to read back.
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
        aa.Add(new PBAny(this.ws_message));
        aa.Add(new PBAny(this.ws_status));
        aa.Add(new PBAny(this.sent_ind));
        return aa;
    }
}


/// <summary>
/// Sequential layout with Pack=1 keeps the ten fields in declared order with no padding; without a
/// CharSet, the strings marshal as ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__remind_details_ansi
{
    public DateTime remind_date;
    public string remind_type;
    public string remind_text;
    public int repeat_days;
    public int repeat_months;
    public string active_ind;
    public string remind_guid;
    public string ws_message;
    public int ws_status;
    public string sent_ind;

    /// <summary>
    /// Casts each PB value to its CLR type in a single object initializer: PBDateTime to DateTime,
    /// PBString to string, PBLong to int.
    /// </summary>
    public static implicit operator c__remind_details_ansi(c__remind_details other)
    {
        return new c__remind_details_ansi {
            remind_date = (DateTime)other.remind_date, 
            remind_type = (string)other.remind_type, 
            remind_text = (string)other.remind_text, 
            repeat_days = (int)other.repeat_days, 
            repeat_months = (int)other.repeat_months, 
            active_ind = (string)other.active_ind, 
            remind_guid = (string)other.remind_guid, 
            ws_message = (string)other.ws_message, 
            ws_status = (int)other.ws_status, 
            sent_ind = (string)other.sent_ind
        };
    }

    /// <summary>
    /// Builds a new c__remind_details and wraps each flat value back into its PB type; no existing
    /// instance is reused.
    /// </summary>
    public static implicit operator c__remind_details(c__remind_details_ansi other)
    {
        c__remind_details target = new c__remind_details();
        target.remind_date = (PBDateTime)other.remind_date;
        target.remind_type = (PBString)other.remind_type;
        target.remind_text = (PBString)other.remind_text;
        target.repeat_days = (PBLong)other.repeat_days;
        target.repeat_months = (PBLong)other.repeat_months;
        target.active_ind = (PBString)other.active_ind;
        target.remind_guid = (PBString)other.remind_guid;
        target.ws_message = (PBString)other.ws_message;
        target.ws_status = (PBLong)other.ws_status;
        target.sent_ind = (PBString)other.sent_ind;
		return target;
    }
}


/// <summary>
/// Has the same ten fields in the same order as the ANSI struct; only CharSet.Unicode differs, so
/// strings marshal as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__remind_details_unicode
{
    public DateTime remind_date;
    public string remind_type;
    public string remind_text;
    public int repeat_days;
    public int repeat_months;
    public string active_ind;
    public string remind_guid;
    public string ws_message;
    public int ws_status;
    public string sent_ind;

    public static implicit operator c__remind_details_unicode(c__remind_details other)
    {
        return new c__remind_details_unicode {
            remind_date = (DateTime)other.remind_date, 
            remind_type = (string)other.remind_type, 
            remind_text = (string)other.remind_text, 
            repeat_days = (int)other.repeat_days, 
            repeat_months = (int)other.repeat_months, 
            active_ind = (string)other.active_ind, 
            remind_guid = (string)other.remind_guid, 
            ws_message = (string)other.ws_message, 
            ws_status = (int)other.ws_status, 
            sent_ind = (string)other.sent_ind
        };
    }

    /// <summary>
    /// Mirrors the ANSI conversion, returning a fresh PB structure built from the Unicode struct's
    /// values.
    /// </summary>
    public static implicit operator c__remind_details(c__remind_details_unicode other)
    {
        c__remind_details target = new c__remind_details();
        target.remind_date = (PBDateTime)other.remind_date;
        target.remind_type = (PBString)other.remind_type;
        target.remind_text = (PBString)other.remind_text;
        target.repeat_days = (PBLong)other.repeat_days;
        target.repeat_months = (PBLong)other.repeat_months;
        target.active_ind = (PBString)other.active_ind;
        target.remind_guid = (PBString)other.remind_guid;
        target.ws_message = (PBString)other.ws_message;
        target.ws_status = (PBLong)other.ws_status;
        target.sent_ind = (PBString)other.sent_ind;
		return target;
    }
}
