/*
 * Unicode marshalling form of the status code and message of c__address_types_list, with no field
 * for the details array. A list converted to this struct and back therefore keeps only ws_status
 * and ws_message, and its address_types_det is the array from the field initializer.
 */
using System.Runtime.InteropServices;



[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__address_types_list_unicode
{
	public int	ws_status;
	public string	ws_message;
    public static implicit operator c__address_types_list_unicode(c__address_types_list other)
    {
        c__address_types_list_unicode ret = new c__address_types_list_unicode();
        ret.ws_status =  (int)other.ws_status;
        ret.ws_message =  (string)other.ws_message;
        return ret;
    }
    public static implicit operator c__address_types_list(c__address_types_list_unicode other)
    {
        c__address_types_list ret = new c__address_types_list();
        ret.ws_status =   other.ws_status;
        ret.ws_message =  other.ws_message;
        return ret;
    }
}
