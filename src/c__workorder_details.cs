/*
 * Holds one work order's details as a PowerBuilder structure of six fields: request id and status,
 * work order id and status, and creation and completion dates. Clone copies it,
 * ToUnboundedAnyArray flattens it into an any-array, and the explicit PBAny conversion rebuilds it
 * from the same positions. Two byte-packed sequential structs, one with ANSI and one with Unicode
 * strings, mirror all six fields for marshalling. Their implicit conversions map the PBDate fields
 * to and from System.DateTime.
 */
using Sybase.PowerBuilder;
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

/// <summary>
/// Registers the class with the PowerBuilder runtime as the structure named workorder_details.
/// </summary>
[PBGroup("workorder_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__workorder_details : PBStructure
{
    public override object Clone()
    {
        // Starts from the base clone cast to this type, then sets each of the six fields from this
        // instance.
        c__workorder_details __temp = (c__workorder_details) base.Clone();
        __temp.work_request_id = this.work_request_id;
        __temp.work_request_status = this.work_request_status;
        __temp.workorder_id = this.workorder_id;
        __temp.date_created = this.date_created;
        __temp.workorder_status = this.workorder_status;
        __temp.date_completed = this.date_completed;
        return __temp;
    }

    public static explicit operator c__workorder_details(PBAny v)
    {
        // Only an any-array value is unpacked field by field; anything else goes to the cast at
        // the end.
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray __item = (PBUnboundedArray)(PBArray)v;
            c__workorder_details __temp = new c__workorder_details();
            // Slots 1 to 6 follow the Add order in ToUnboundedAnyArray. For example, slot 4 must
            // hold a date because it is cast to PBDate for date_created.
            __temp.work_request_id = (PBString)(PBAny)__item[1];
            __temp.work_request_status = (PBString)(PBAny)__item[2];
            __temp.workorder_id = (PBString)(PBAny)__item[3];
            __temp.date_created = (PBDate)(PBAny)__item[4];
            __temp.workorder_status = (PBString)(PBAny)__item[5];
            __temp.date_completed = (PBDate)(PBAny)__item[6];
            return __temp;
        }
        // Null passes this cast as null; a value of any other type throws InvalidCastException.
        return (c__workorder_details)v.Value;
    }

    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        // The Add order defines the slot of each field that the PBAny conversion reads back.
        PBUnboundedAnyArray __temp = new PBUnboundedAnyArray();
        __temp.Add(new PBAny(this.work_request_id));
        __temp.Add(new PBAny(this.work_request_status));
        __temp.Add(new PBAny(this.workorder_id));
        __temp.Add(new PBAny(this.date_created));
        __temp.Add(new PBAny(this.workorder_status));
        __temp.Add(new PBAny(this.date_completed));
        return __temp;
    }

    public PBString work_request_id = PBString.DefaultValue;
    public PBString work_request_status = PBString.DefaultValue;
    public PBString workorder_id = PBString.DefaultValue;
    /// <summary>
    /// Both date fields start at PBDate.DefaultValue, not null.
    /// </summary>
    public PBDate date_created = PBDate.DefaultValue;
    public PBString workorder_status = PBString.DefaultValue;
    public PBDate date_completed = PBDate.DefaultValue;
}

/// <summary>
/// Pack=1 with sequential layout keeps the declared field order without padding. With no CharSet
/// given, strings marshal as ANSI. The dates are System.DateTime values.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__workorder_details_ansi
{
    public string work_request_id;
    public string work_request_status;
    public string workorder_id;
    public System.DateTime date_created;
    public string workorder_status;
    public System.DateTime date_completed;

    /// <summary>
    /// Converts each PBString to string and each PBDate to System.DateTime through explicit casts.
    /// </summary>
    public static implicit operator c__workorder_details_ansi(c__workorder_details other)
    {
        return new c__workorder_details_ansi() {
            work_request_id = (string)other.work_request_id,
            work_request_status = (string)other.work_request_status,
            workorder_id = (string)other.workorder_id,
            date_created = (System.DateTime)other.date_created,
            workorder_status = (string)other.workorder_status,
            date_completed = (System.DateTime)other.date_completed,
        };
    }

    /// <summary>
    /// Assigns back through implicit conversions from string and DateTime, so all six fields
    /// survive a round trip.
    /// </summary>
    public static implicit operator c__workorder_details(c__workorder_details_ansi other)
    {    	
        c__workorder_details __temp = new c__workorder_details();
        __temp.work_request_id = other.work_request_id;
        __temp.work_request_status = other.work_request_status;
        __temp.workorder_id = other.workorder_id;
        __temp.date_created = other.date_created;
        __temp.workorder_status = other.workorder_status;
        __temp.date_completed = other.date_completed;
        return __temp;
    }
}

/// <summary>
/// Has the same fields and order as the ANSI struct, but its strings marshal as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__workorder_details_unicode
{
    public string work_request_id;
    public string work_request_status;
    public string workorder_id;
    public System.DateTime date_created;
    public string workorder_status;
    public System.DateTime date_completed;

    /// <summary>
    /// Uses the same field mapping as the ANSI conversion, including the date casts.
    /// </summary>
    public static implicit operator c__workorder_details_unicode(c__workorder_details other)
    {
        return new c__workorder_details_unicode() {
            work_request_id = (string)other.work_request_id,
            work_request_status = (string)other.work_request_status,
            workorder_id = (string)other.workorder_id,
            date_created = (System.DateTime)other.date_created,
            workorder_status = (string)other.workorder_status,
            date_completed = (System.DateTime)other.date_completed,
        };
    }

    /// <summary>
    /// Rebuilds all six fields, mirroring the ANSI struct's conversion back.
    /// </summary>
    public static implicit operator c__workorder_details(c__workorder_details_unicode other)
    {    	
        c__workorder_details __temp = new c__workorder_details();
        __temp.work_request_id = other.work_request_id;
        __temp.work_request_status = other.work_request_status;
        __temp.workorder_id = other.workorder_id;
        __temp.date_created = other.date_created;
        __temp.workorder_status = other.workorder_status;
        __temp.date_completed = other.date_completed;
        return __temp;
    }
}
