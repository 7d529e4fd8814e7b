/*
 * Carries the status, message and address of c__mailing_lists in a packed, sequential struct whose
 * strings marshal as UTF-16 pointers, with implicit conversions that copy each field both ways.
 * The newsletters array is not carried. A round trip therefore yields a c__mailing_lists holding
 * only the array its field initializer creates.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__mailing_lists_unicode
{
	public int ws_status;
	public string ws_message;
	public string email_address;
	public static implicit operator c__mailing_lists_unicode(c__mailing_lists other)
	{
		c__mailing_lists_unicode ls_ret = new c__mailing_lists_unicode();

		ls_ret.ws_status = (int)other.ws_status;
		ls_ret.ws_message = (string)other.ws_message;
		ls_ret.email_address = (string)other.email_address;

		return ls_ret;
	}

	public static implicit operator c__mailing_lists(c__mailing_lists_unicode other)
	{
		c__mailing_lists ls_ret = new c__mailing_lists();

		ls_ret.ws_status = (PBLong)other.ws_status;
		ls_ret.ws_message = (PBString)other.ws_message;
		ls_ret.email_address = (PBString)other.email_address;

		return ls_ret;
	}

}
