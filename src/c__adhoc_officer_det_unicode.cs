/*
 * Flat, packed Unicode counterpart of c__adhoc_officer_det for native calls. position_no crosses
 * as a 32-bit int, and action_reqd and officer as pointers to UTF-16 strings. The implicit
 * operators copy all three fields in each direction, and the return path creates a new object.
 */
using System.Runtime.InteropServices;



[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__adhoc_officer_det_unicode
{
	public int	position_no;
	public string	action_reqd;
	public string	officer;
    public static implicit operator c__adhoc_officer_det_unicode(c__adhoc_officer_det other)
    {
        c__adhoc_officer_det_unicode ret = new c__adhoc_officer_det_unicode();
        ret.position_no =  (int)other.position_no;
        ret.action_reqd =  (string)other.action_reqd;
        ret.officer =  (string)other.officer;
        return ret;
    }
    public static implicit operator c__adhoc_officer_det(c__adhoc_officer_det_unicode other)
    {
        c__adhoc_officer_det ret = new c__adhoc_officer_det();
        ret.position_no =   other.position_no;
        ret.action_reqd =   other.action_reqd;
        ret.officer =   other.officer;
        return ret;
    }
}
