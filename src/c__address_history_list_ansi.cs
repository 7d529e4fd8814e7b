/*
 * Flattens address_history_list into a byte-packed ANSI struct holding its five scalar fields in
 * declared order. The record array has no field here, so converting to this struct drops it, and
 * converting back leaves the array as its field initializer created it.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__address_history_list_ansi
{
	public int ws_status;
	public string ws_message;
	public int total_count;
	public int auto_show_count;
	public string request_open_close;
	public static implicit operator c__address_history_list_ansi(c__address_history_list other)
	{
		return new c__address_history_list_ansi { ws_status = (int) other.ws_status, ws_message = (string) other.ws_message, total_count = (int) other.total_count, auto_show_count = (int) other.auto_show_count, request_open_close = (string) other.request_open_close };
	}

	/// <summary>
	/// Only these five fields are set on the new structure.
	/// </summary>
	public static implicit operator c__address_history_list(c__address_history_list_ansi other)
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
