/*
 * Unicode counterpart of the month interop mirror: ws_message marshals as UTF-16. The implicit
 * conversions copy only ws_message and ws_status, leaving the month and year arrays of a
 * converted-back structure at their initial values.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[StructLayout (LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__homescrn_cal_month_unicode
{
    public string ws_message;
    public int ws_status;
    public static implicit operator c__homescrn_cal_month_unicode(c__homescrn_cal_month other)
    {
        c__homescrn_cal_month_unicode ret = new c__homescrn_cal_month_unicode();
        ret.ws_message = (string)other.ws_message;
        ret.ws_status = (int)other.ws_status;

        return ret;
    }

    public static implicit operator c__homescrn_cal_month(c__homescrn_cal_month_unicode other)
    {
        c__homescrn_cal_month ret = new c__homescrn_cal_month();
        ret.ws_message = (PBString)other.ws_message;
        ret.ws_status = (PBLong)other.ws_status;

        return ret;
    }
}
