/*
 * Mirrors the three scalar fields of c__mailing_lists in a packed, sequential struct whose strings
 * marshal as ANSI pointers, and copies them field by field in both directions. newsletters has no
 * counterpart here. Converting back therefore leaves it as the new array its field initializer
 * creates.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__mailing_lists_ansi
{
	public int ws_status;
	public string ws_message;
	public string email_address;
	public static implicit operator c__mailing_lists_ansi(c__mailing_lists other)
	{
		c__mailing_lists_ansi ls_ret = new c__mailing_lists_ansi();

		ls_ret.ws_status = (int)other.ws_status;
		ls_ret.ws_message = (string)other.ws_message;
		ls_ret.email_address = (string)other.email_address;

		return ls_ret;
	}

	public static implicit operator c__mailing_lists(c__mailing_lists_ansi other)
	{
		c__mailing_lists ls_ret = new c__mailing_lists();

		ls_ret.ws_status = (PBLong)other.ws_status;
		ls_ret.ws_message = (PBString)other.ws_message;
		ls_ret.email_address = (PBString)other.email_address;

		return ls_ret;
	}

}
