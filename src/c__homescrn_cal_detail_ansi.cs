/*
 * Sequential, 1-byte-packed mirror of the detail structure for native interop, with implicit
 * conversions both ways that copy total_type and total; total_type marshals with the default ANSI
 * character set.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct c__homescrn_cal_detail_ansi
{
    public string total_type;
    public int total;
    public static implicit operator c__homescrn_cal_detail_ansi(c__homescrn_cal_detail other)
    {
        c__homescrn_cal_detail_ansi ret = new c__homescrn_cal_detail_ansi();
        ret.total_type = (string)other.total_type;
        ret.total = (int)other.total;

        return ret;
    }

    /// <summary>
    /// Returns a new structure instance on each call.
    /// </summary>
    public static implicit operator c__homescrn_cal_detail(c__homescrn_cal_detail_ansi other)
    {
        c__homescrn_cal_detail ret = new c__homescrn_cal_detail();
        ret.total_type = (PBString)other.total_type;
        ret.total = (PBLong)other.total;

        return ret;
    }
}
