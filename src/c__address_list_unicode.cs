/*
 * Unicode counterpart of the ANSI address_list struct, with the same two fields in the same packed
 * order and ws_message marshalled as a UTF-16 string. The details array is left out both ways, so
 * converting back gives a structure whose array is the new one from its initializer.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__address_list_unicode
{
	public int ws_status;
	public string ws_message;
	public static implicit operator c__address_list_unicode(c__address_list other)
	{
		return new c__address_list_unicode { ws_status = (int) other.ws_status, ws_message = (string) other.ws_message };
	}

	public static implicit operator c__address_list(c__address_list_unicode other)
	{
		c__address_list ret = new c__address_list();
		ret.ws_status = (PBLong) other.ws_status;
		ret.ws_message = (PBString) other.ws_message;
		return ret;
	}
}
