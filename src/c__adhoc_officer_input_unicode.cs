/*
 * Packed Unicode marshalling form of c__adhoc_officer_input. Its four fields are laid out in the
 * same order as the structure: an int position number, then three UTF-16 string pointers. The
 * implicit operators copy every field in each direction, the reverse operator returns a new
 * object, and a null source object throws NullReferenceException at its first field read.
 */
using System.Runtime.InteropServices;



[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__adhoc_officer_input_unicode
{
	public int	position_no;
	public string	action_reqd;
	public string	officer;
	public string	prompt_for_time;
    public static implicit operator c__adhoc_officer_input_unicode(c__adhoc_officer_input other)
    {
        c__adhoc_officer_input_unicode ret = new c__adhoc_officer_input_unicode();
        ret.position_no =  (int)other.position_no;
        ret.action_reqd =  (string)other.action_reqd;
        ret.officer =  (string)other.officer;
        ret.prompt_for_time =  (string)other.prompt_for_time;
        return ret;
    }
    public static implicit operator c__adhoc_officer_input(c__adhoc_officer_input_unicode other)
    {
        c__adhoc_officer_input ret = new c__adhoc_officer_input();
        ret.position_no =   other.position_no;
        ret.action_reqd =   other.action_reqd;
        ret.officer =   other.officer;
        ret.prompt_for_time =   other.prompt_for_time;
        return ret;
    }
}
