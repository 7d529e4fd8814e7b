/*
 * Marshals only the status code and message of c__address_types_list, in a packed ANSI layout. The
 * details array has no field here, so converting back yields a list whose address_types_det is the
 * array from its field initializer, not the original details.
 */
using System.Runtime.InteropServices;



[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__address_types_list_ansi
{
	public int	ws_status;
	public string	ws_message;
    public static implicit operator c__address_types_list_ansi(c__address_types_list other)
    {
        c__address_types_list_ansi ret = new c__address_types_list_ansi();
        ret.ws_status =  (int)other.ws_status;
        ret.ws_message =  (string)other.ws_message;
        return ret;
    }
    public static implicit operator c__address_types_list(c__address_types_list_ansi other)
    {
        c__address_types_list ret = new c__address_types_list();
        ret.ws_status =   other.ws_status;
        ret.ws_message =  other.ws_message;
        return ret;
    }
}
