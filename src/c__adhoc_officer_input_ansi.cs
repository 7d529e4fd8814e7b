/*
 * Packed ANSI marshalling form of c__adhoc_officer_input, with four fields in the same order as
 * the structure: an int position number followed by three single-byte string pointers. The
 * implicit operators copy every field in each direction, so the struct can be passed wherever the
 * structure is expected, and the reverse operator returns a new object.
 */
using System.Runtime.InteropServices;



[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__adhoc_officer_input_ansi
{
	public int	position_no;
	public string	action_reqd;
	public string	officer;
	public string	prompt_for_time;
    public static implicit operator c__adhoc_officer_input_ansi(c__adhoc_officer_input other)
    {
        c__adhoc_officer_input_ansi ret = new c__adhoc_officer_input_ansi();
        ret.position_no =  (int)other.position_no;
        ret.action_reqd =  (string)other.action_reqd;
        ret.officer =  (string)other.officer;
        ret.prompt_for_time =  (string)other.prompt_for_time;
        return ret;
    }
    public static implicit operator c__adhoc_officer_input(c__adhoc_officer_input_ansi other)
    {
        c__adhoc_officer_input ret = new c__adhoc_officer_input();
        ret.position_no =   other.position_no;
        ret.action_reqd =   other.action_reqd;
        ret.officer =   other.officer;
        ret.prompt_for_time =   other.prompt_for_time;
        return ret;
    }
}
