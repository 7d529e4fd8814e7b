/*
 * Holds one mail request as a structure of eight scalar fields plus a list of attachment strings,
 * and converts it between several forms. An instance can be copied with Clone, flattened by
 * ToUnboundedAnyArray into a nine-entry positional array, and rebuilt from such an array or
 * unwrapped from an any value. Two flat structs with one-byte sequential packing mirror the eight
 * scalar fields for native calls: one marshals strings as ANSI, the other as Unicode. Their
 * implicit conversions copy each field in both directions, but the attachments have no place in
 * them, so a round trip drops them.
 */
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;
[PBGroup("st_rs_req_mail", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__st_rs_req_mail : PBStructure
{
	public PBString s_officer_id = PBString.DefaultValue;
	public PBLong s_req_id = PBLong.DefaultValue;
	public PBString s_message = PBString.DefaultValue;
	public PBLong s_act_id = PBLong.DefaultValue;
	public PBString s_reason = PBString.DefaultValue;
	public PBString s_provider = PBString.DefaultValue;
	public PBString s_sender_code = PBString.DefaultValue;
	public PBString s_officer_type = PBString.DefaultValue;
	/// <summary>
	/// The attribute gives the runtime the element type of this list. The field starts as a new
	/// empty array, so a freshly built instance never has a null list.
	/// </summary>
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray s_attachments = new PBUnboundedStringArray();
	/// <summary>
	/// The base Clone produces the new instance, and each field is then assigned onto it.
	/// </summary>
	public override object Clone()
	{
		c__st_rs_req_mail lc__st_rs_req_mail = (c__st_rs_req_mail)base.Clone();
		lc__st_rs_req_mail.s_officer_id = s_officer_id;
		lc__st_rs_req_mail.s_req_id = s_req_id;
		lc__st_rs_req_mail.s_message = s_message;
		lc__st_rs_req_mail.s_act_id = s_act_id;
		lc__st_rs_req_mail.s_reason = s_reason;
		lc__st_rs_req_mail.s_provider = s_provider;
		lc__st_rs_req_mail.s_sender_code = s_sender_code;
		lc__st_rs_req_mail.s_officer_type = s_officer_type;
		// The attachments get their own Clone of the array instead of the same reference, so
		// adding to the copy's list leaves the original's list unchanged.
		lc__st_rs_req_mail.s_attachments = (PBUnboundedStringArray)s_attachments.Clone();
		return lc__st_rs_req_mail;
	}
	public static explicit operator c__st_rs_req_mail(PBAny v)
	{
		// A flattened structure is read back by position. Other values are treated as a wrapped
		// instance of this type.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray pBUnboundedArray = (PBUnboundedArray)(PBArray)v;
			// Positions 1 through 9 match the order in which ToUnboundedAnyArray adds the fields.
			// If either order changes without the other, values go to the wrong fields or fail
			// their casts.
			return new c__st_rs_req_mail
			{
				s_officer_id = (PBString)(PBAny)pBUnboundedArray[1],
				s_req_id = (PBLong)(PBAny)pBUnboundedArray[2],
				s_message = (PBString)(PBAny)pBUnboundedArray[3],
				s_act_id = (PBLong)(PBAny)pBUnboundedArray[4],
				s_reason = (PBString)(PBAny)pBUnboundedArray[5],
				s_provider = (PBString)(PBAny)pBUnboundedArray[6],
				s_sender_code = (PBString)(PBAny)pBUnboundedArray[7],
				s_officer_type = (PBString)(PBAny)pBUnboundedArray[8],
				s_attachments = (PBUnboundedStringArray)(PBArray)(PBAny)pBUnboundedArray[9]
			};
		}
		else
		{
			// If Value holds some other type, this cast throws InvalidCastException.
			return (c__st_rs_req_mail)v.Value;
		}
	}
	/// <summary>
	/// Entries go in declaration order, one per field, nine in total. The attachments are added as
	/// a single entry holding the whole array, not one entry per string.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray pBUnboundedAnyArray = new PBUnboundedAnyArray();
		pBUnboundedAnyArray.Add(new PBAny(s_officer_id));
		pBUnboundedAnyArray.Add(new PBAny(s_req_id));
		pBUnboundedAnyArray.Add(new PBAny(s_message));
		pBUnboundedAnyArray.Add(new PBAny(s_act_id));
		pBUnboundedAnyArray.Add(new PBAny(s_reason));
		pBUnboundedAnyArray.Add(new PBAny(s_provider));
		pBUnboundedAnyArray.Add(new PBAny(s_sender_code));
		pBUnboundedAnyArray.Add(new PBAny(s_officer_type));
		pBUnboundedAnyArray.Add(new PBAny(s_attachments));
		return pBUnboundedAnyArray;
	}
}
/// <summary>
/// With no CharSet given, the strings marshal as ANSI. Pack=1 puts no padding between the int and
/// string fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__st_rs_req_mail_ansi
{
	public string s_officer_id;
	public int s_req_id;
	public string s_message;
	public int s_act_id;
	public string s_reason;
	public string s_provider;
	public string s_sender_code;
	public string s_officer_type;
	/// <summary>
	/// The attachments are not copied because this struct has no matching field.
	/// </summary>
	public static implicit operator c__st_rs_req_mail_ansi(c__st_rs_req_mail other)
	{
		c__st_rs_req_mail_ansi result = default(c__st_rs_req_mail_ansi);
		result.s_officer_id = (string)other.s_officer_id;
		result.s_req_id = (int)other.s_req_id;
		result.s_message = (string)other.s_message;
		result.s_act_id = (int)other.s_act_id;
		result.s_reason = (string)other.s_reason;
		result.s_provider = (string)other.s_provider;
		result.s_sender_code = (string)other.s_sender_code;
		result.s_officer_type = (string)other.s_officer_type;
		return result;
	}
	/// <summary>
	/// The result is a new instance, so its attachments list is empty. For example, a request with
	/// two attachments converted to this struct and back arrives with none.
	/// </summary>
	public static implicit operator c__st_rs_req_mail(c__st_rs_req_mail_ansi other)
	{
		c__st_rs_req_mail lc__st_rs_req_mail = new c__st_rs_req_mail();
		lc__st_rs_req_mail.s_officer_id = (PBString)other.s_officer_id;
		lc__st_rs_req_mail.s_req_id = (PBLong)other.s_req_id;
		lc__st_rs_req_mail.s_message = (PBString)other.s_message;
		lc__st_rs_req_mail.s_act_id = (PBLong)other.s_act_id;
		lc__st_rs_req_mail.s_reason = (PBString)other.s_reason;
		lc__st_rs_req_mail.s_provider = (PBString)other.s_provider;
		lc__st_rs_req_mail.s_sender_code = (PBString)other.s_sender_code;
		lc__st_rs_req_mail.s_officer_type = (PBString)other.s_officer_type;
		return lc__st_rs_req_mail;
	}
}
/// <summary>
/// Same fields and conversions as the ANSI struct; only the string marshalling differs, with
/// strings passed as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__st_rs_req_mail_unicode
{
	public string s_officer_id;
	public int s_req_id;
	public string s_message;
	public int s_act_id;
	public string s_reason;
	public string s_provider;
	public string s_sender_code;
	public string s_officer_type;
	public static implicit operator c__st_rs_req_mail_unicode(c__st_rs_req_mail other)
	{
		c__st_rs_req_mail_unicode result = default(c__st_rs_req_mail_unicode);
		result.s_officer_id = (string)other.s_officer_id;
		result.s_req_id = (int)other.s_req_id;
		result.s_message = (string)other.s_message;
		result.s_act_id = (int)other.s_act_id;
		result.s_reason = (string)other.s_reason;
		result.s_provider = (string)other.s_provider;
		result.s_sender_code = (string)other.s_sender_code;
		result.s_officer_type = (string)other.s_officer_type;
		return result;
	}
	public static implicit operator c__st_rs_req_mail(c__st_rs_req_mail_unicode other)
	{
		c__st_rs_req_mail lc__st_rs_req_mail = new c__st_rs_req_mail();
		lc__st_rs_req_mail.s_officer_id = (PBString)other.s_officer_id;
		lc__st_rs_req_mail.s_req_id = (PBLong)other.s_req_id;
		lc__st_rs_req_mail.s_message = (PBString)other.s_message;
		lc__st_rs_req_mail.s_act_id = (PBLong)other.s_act_id;
		lc__st_rs_req_mail.s_reason = (PBString)other.s_reason;
		lc__st_rs_req_mail.s_provider = (PBString)other.s_provider;
		lc__st_rs_req_mail.s_sender_code = (PBString)other.s_sender_code;
		lc__st_rs_req_mail.s_officer_type = (PBString)other.s_officer_type;
		return lc__st_rs_req_mail;
	}
}
