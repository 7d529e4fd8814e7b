/*
 * Same two-field mirror of the detail structure as the ANSI variant, but CharSet.Unicode makes
 * total_type marshal as UTF-16; the implicit conversions copy total_type and total each way.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[StructLayout (LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__homescrn_cal_detail_unicode
{
    public string total_type;
    public int total;
    public static implicit operator c__homescrn_cal_detail_unicode(c__homescrn_cal_detail other)
    {
        c__homescrn_cal_detail_unicode ret = new c__homescrn_cal_detail_unicode();
        ret.total_type = (string)other.total_type;
        ret.total = (int)other.total;

        return ret;
    }

    /// <summary>
    /// Builds a new structure on each call, wrapping the string and int back into PowerBuilder
    /// types.
    /// </summary>
    public static implicit operator c__homescrn_cal_detail(c__homescrn_cal_detail_unicode other)
    {
        c__homescrn_cal_detail ret = new c__homescrn_cal_detail();
        ret.total_type = (PBString)other.total_type;
        ret.total = (PBLong)other.total;

        return ret;
    }
}
