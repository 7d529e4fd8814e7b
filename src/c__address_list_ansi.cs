/*
 * Carries only ws_status and ws_message of address_list as a byte-packed ANSI struct for native
 * calls. The details array is not carried, so a round trip through this struct loses it.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__address_list_ansi
{
	public int ws_status;
	public string ws_message;
	public static implicit operator c__address_list_ansi(c__address_list other)
	{
		return new c__address_list_ansi { ws_status = (int) other.ws_status, ws_message = (string) other.ws_message };
	}

	public static implicit operator c__address_list(c__address_list_ansi other)
	{
		c__address_list ret = new c__address_list();
		ret.ws_status = (PBLong) other.ws_status;
		ret.ws_message = (PBString) other.ws_message;
		return ret;
	}
}
