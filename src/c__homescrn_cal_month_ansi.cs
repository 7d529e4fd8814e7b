/*
 * Sequential, 1-byte-packed interop mirror of the month structure that carries only ws_message and
 * ws_status. The thirteen detail arrays have no counterpart here, so converting back yields a
 * structure whose arrays are freshly initialized.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[StructLayout (LayoutKind.Sequential, Pack = 1)]
public struct c__homescrn_cal_month_ansi
{
    public string ws_message;
    public int ws_status;
    public static implicit operator c__homescrn_cal_month_ansi(c__homescrn_cal_month other)
    {
        c__homescrn_cal_month_ansi ret = new c__homescrn_cal_month_ansi();
        ret.ws_message = (string)other.ws_message;
        ret.ws_status = (int)other.ws_status;

        return ret;
    }

    public static implicit operator c__homescrn_cal_month(c__homescrn_cal_month_ansi other)
    {
        c__homescrn_cal_month ret = new c__homescrn_cal_month();
        ret.ws_message = (PBString)other.ws_message;
        ret.ws_status = (PBLong)other.ws_status;

        return ret;
    }
}
