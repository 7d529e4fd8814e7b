/*
 * Flattens address_history_list into a byte-packed struct whose two strings marshal as UTF-16. It
 * carries the five scalar fields only, so the record array is lost going out and comes back as the
 * freshly initialised array of a new structure.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__address_history_list_unicode
{
	public int ws_status;
	public string ws_message;
	public int total_count;
	public int auto_show_count;
	public string request_open_close;
	public static implicit operator c__address_history_list_unicode(c__address_history_list other)
	{
		return new c__address_history_list_unicode { ws_status = (int) other.ws_status, ws_message = (string) other.ws_message, total_count = (int) other.total_count, auto_show_count = (int) other.auto_show_count, request_open_close = (string) other.request_open_close };
	}

	/// <summary>
	/// Only the five scalar fields are assigned here.
	/// </summary>
	public static implicit operator c__address_history_list(c__address_history_list_unicode other)
	{
		c__address_history_list ret = new c__address_history_list();
		ret.ws_status = (PBLong) other.ws_status;
		ret.ws_message = (PBString) other.ws_message;
		ret.total_count = (PBLong) other.total_count;
		ret.auto_show_count = (PBLong) other.auto_show_count;
		ret.request_open_close = (PBString) other.request_open_close;
		return ret;
	}
}
