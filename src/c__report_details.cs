/*
 * Describes one report as a PowerBuilder structure of eleven fields, a PBLong report number
 * followed by ten PBString values. The code converts it between the PB class, a 1-based array of
 * PBAny values and two flat packed structs. ToUnboundedAnyArray and the explicit PBAny operator
 * must keep the same field positions so that an array reads back into the same fields. The ANSI
 * and Unicode structs each convert both ways through implicit operators that cast PBLong to int
 * and PBString to string.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Web;
using Microsoft.Win32;
using Sybase.PowerBuilder;

[PBGroupAttribute("report_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__report_details : PBStructure
{

    /// <summary>
    /// base.Clone() supplies the instance, and each of the eleven fields is then assigned from this
    /// one. A field left out here would stay as base.Clone() produced it.
    /// </summary>
    public override Object Clone()
    {
        c__report_details target = (c__report_details) base.Clone();
        target.report_no = this.report_no;
        target.report_name = this.report_name;
        target.report_type = this.report_type;
        target.access_type = this.access_type;
        target.next_scheduled_report = this.next_scheduled_report;
        target.report_type_code = this.report_type_code;
        target.description = this.description;
        target.report_data = this.report_data;
        target.date_range_type = this.date_range_type;
        target.date_range_name = this.date_range_name;
        target.access_for = this.access_for;
        return target;
    }

    /// <summary>
    /// report_no is the only numeric field; every other field is a PBString, including
    /// next_scheduled_report.
    /// </summary>
    public PBLong report_no = PBLong.DefaultValue;

    public PBString report_name = PBString.DefaultValue;

    public PBString report_type = PBString.DefaultValue;

    public PBString access_type = PBString.DefaultValue;

    public PBString next_scheduled_report = PBString.DefaultValue;

    public PBString report_type_code = PBString.DefaultValue;

    public PBString description = PBString.DefaultValue;

    public PBString report_data = PBString.DefaultValue;

    public PBString date_range_type = PBString.DefaultValue;

    public PBString date_range_name = PBString.DefaultValue;

    public PBString access_for = PBString.DefaultValue;

    /// <summary>
    /// Reads an array payload by position and casts any other Value directly to this class.
    /// </summary>
    public static explicit operator c__report_details(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray ll_var = (PBUnboundedArray)((PBArray)v);
            c__report_details lc_var = new c__report_details();
            // Positions run 1 through 11. For example, element 5 fills next_scheduled_report and
            // element 11 fills access_for.
            lc_var.report_no = (PBLong)(PBAny)((PBArray)ll_var)[1];
            lc_var.report_name = (PBString)(PBAny)((PBArray)ll_var)[2];
            lc_var.report_type = (PBString)(PBAny)((PBArray)ll_var)[3];
            lc_var.access_type = (PBString)(PBAny)((PBArray)ll_var)[4];
            lc_var.next_scheduled_report = (PBString)(PBAny)((PBArray)ll_var)[5];
            lc_var.report_type_code = (PBString)(PBAny)((PBArray)ll_var)[6];
            lc_var.description = (PBString)(PBAny)((PBArray)ll_var)[7];
            lc_var.report_data = (PBString)(PBAny)((PBArray)ll_var)[8];
            lc_var.date_range_type = (PBString)(PBAny)((PBArray)ll_var)[9];
            lc_var.date_range_name = (PBString)(PBAny)((PBArray)ll_var)[10];
            lc_var.access_for = (PBString)(PBAny)((PBArray)ll_var)[11];
            return lc_var;
        }
        else
        {
            return (c__report_details)v.Value;
        }
    }

    /// <summary>
    /// Appends all eleven fields as PBAny values in declared order, the layout the explicit
    /// operator reads back.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray aa = new PBUnboundedAnyArray();
        aa.Add(new PBAny(this.report_no));
        aa.Add(new PBAny(this.report_name));
        aa.Add(new PBAny(this.report_type));
        aa.Add(new PBAny(this.access_type));
        aa.Add(new PBAny(this.next_scheduled_report));
        aa.Add(new PBAny(this.report_type_code));
        aa.Add(new PBAny(this.description));
        aa.Add(new PBAny(this.report_data));
        aa.Add(new PBAny(this.date_range_type));
        aa.Add(new PBAny(this.date_range_name));
        aa.Add(new PBAny(this.access_for));
        return aa;
    }
}


/// <summary>
/// Pack=1 and sequential layout keep the eleven fields in class order with no padding, and the
/// strings marshal as ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__report_details_ansi
{
    public int report_no;
    public string report_name;
    public string report_type;
    public string access_type;
    public string next_scheduled_report;
    public string report_type_code;
    public string description;
    public string report_data;
    public string date_range_type;
    public string date_range_name;
    public string access_for;

    /// <summary>
    /// Casts report_no to int and the other ten fields to string in one object initializer.
    /// </summary>
    public static implicit operator c__report_details_ansi(c__report_details other)
    {
        return new c__report_details_ansi {
            report_no = (int)other.report_no, 
            report_name = (string)other.report_name, 
            report_type = (string)other.report_type, 
            access_type = (string)other.access_type, 
            next_scheduled_report = (string)other.next_scheduled_report, 
            report_type_code = (string)other.report_type_code, 
            description = (string)other.description, 
            report_data = (string)other.report_data, 
            date_range_type = (string)other.date_range_type, 
            date_range_name = (string)other.date_range_name, 
            access_for = (string)other.access_for
        };
    }

    /// <summary>
    /// Returns a new c__report_details with each value wrapped back into PBLong or PBString.
    /// </summary>
    public static implicit operator c__report_details(c__report_details_ansi other)
    {
        c__report_details target = new c__report_details();
        target.report_no = (PBLong)other.report_no;
        target.report_name = (PBString)other.report_name;
        target.report_type = (PBString)other.report_type;
        target.access_type = (PBString)other.access_type;
        target.next_scheduled_report = (PBString)other.next_scheduled_report;
        target.report_type_code = (PBString)other.report_type_code;
        target.description = (PBString)other.description;
        target.report_data = (PBString)other.report_data;
        target.date_range_type = (PBString)other.date_range_type;
        target.date_range_name = (PBString)other.date_range_name;
        target.access_for = (PBString)other.access_for;
		return target;
    }
}
