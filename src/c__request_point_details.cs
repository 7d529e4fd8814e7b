/*
 * Holds a point reference as four strings in a PowerBuilder structure: x and y coordinates, a
 * nearest address and a description. ANSI and Unicode native-interop structs convert to and from
 * that structure. Values move between the structure and a PBAny array by position, in the order
 * x_coord, y_coord, nearest_addr, point_desc, which both the read method and the write method
 * follow. The coordinates stay strings throughout, and nothing here parses them as numbers.
 */
using Sybase.PowerBuilder;
using System;

[PBGroup("request_point_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__request_point_details : PBStructure
{
    public PBString x_coord = PBString.DefaultValue;
    public PBString y_coord = PBString.DefaultValue;
    public PBString nearest_addr = PBString.DefaultValue;
    public PBString point_desc = PBString.DefaultValue;

    /// <summary>
    /// Copies all four fields onto the object returned by base.Clone.
    /// </summary>
    public override Object Clone()
    {
        c__request_point_details other = (c__request_point_details)base.Clone();

        other.x_coord = this.x_coord;
        other.y_coord = this.y_coord;
        other.nearest_addr = this.nearest_addr;
        other.point_desc = this.point_desc;

        return other;
    }

    /// <summary>
    /// Unbounded arrays are unpacked by positions 1 to 4 into the four fields. Any other payload is
    /// cast straight to this type, which fails if it holds something else.
    /// </summary>
    public static explicit operator c__request_point_details(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
            c__request_point_details value = new c__request_point_details();

            value.x_coord = (PBString)(PBAny)a[1];
            value.y_coord = (PBString)(PBAny)a[2];
            value.nearest_addr = (PBString)(PBAny)a[3];
            value.point_desc = (PBString)(PBAny)a[4];

            return value;
        }

        return (c__request_point_details)v.Value;
    }

    /// <summary>
    /// Appends the fields in declaration order; keep this order in step with the positions the
    /// PBAny operator reads.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray a = new PBUnboundedAnyArray();

        a.Add(new PBAny(this.x_coord));
        a.Add(new PBAny(this.y_coord));
        a.Add(new PBAny(this.nearest_addr));
        a.Add(new PBAny(this.point_desc));

        return a;
    }
}

/// <summary>
/// The default CharSet, Ansi, marshals each string as a pointer to single-byte characters, and the
/// four fields must stay in the same order as the native struct they describe.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__request_point_details_ansi
{
    public string x_coord;

    public string y_coord;

    public string nearest_addr;

    public string point_desc;

    public static implicit operator c__request_point_details_ansi(c__request_point_details other)
    {
        c__request_point_details_ansi ret = new c__request_point_details_ansi();
        ret.x_coord = (string)other.x_coord;
        ret.y_coord = (string)other.y_coord;
        ret.nearest_addr = (string)other.nearest_addr;
        ret.point_desc = (string)other.point_desc;

        return ret;
    }

    public static implicit operator c__request_point_details(c__request_point_details_ansi other)
    {
        c__request_point_details ret = new c__request_point_details();
        ret.x_coord = (PBString)other.x_coord;
        ret.y_coord = (PBString)other.y_coord;
        ret.nearest_addr = (PBString)other.nearest_addr;
        ret.point_desc = (PBString)other.point_desc;

        return ret;
    }
}

/// <summary>
/// Same fields as the ANSI struct but marshaled as UTF-16 strings; the conversions below match the
/// ANSI ones field for field.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__request_point_details_unicode
{
    public string x_coord;

    public string y_coord;

    public string nearest_addr;

    public string point_desc;

    public static implicit operator c__request_point_details_unicode(c__request_point_details other)
    {
        c__request_point_details_unicode ret = new c__request_point_details_unicode();
        ret.x_coord = (string)other.x_coord;
        ret.y_coord = (string)other.y_coord;
        ret.nearest_addr = (string)other.nearest_addr;
        ret.point_desc = (string)other.point_desc;

        return ret;
    }

    public static implicit operator c__request_point_details(c__request_point_details_unicode other)
    {
        c__request_point_details ret = new c__request_point_details();
        ret.x_coord = (PBString)other.x_coord;
        ret.y_coord = (PBString)other.y_coord;
        ret.nearest_addr = (PBString)other.nearest_addr;
        ret.point_desc = (PBString)other.point_desc;

        return ret;
    }
}
