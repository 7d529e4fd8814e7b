/*
 * Defines two native-layout mirrors of the PB-typed c__portal_login, one marshalling strings as
 * ANSI and one as Unicode. Each mirror declares the same eighteen fields in the same order and
 * offers implicit conversions in both directions. Going out, each PB value is cast to its plain
 * .NET counterpart. Coming back, a new c__portal_login is filled with each plain value wrapped in
 * its PB type. The two mirrors differ only in character set, so a field change must be made to
 * both, and in matching order.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

	/// <summary>
	/// No CharSet is given, so strings marshal with the default ANSI character set. Pack = 1
	/// removes padding, so field order and types must match the native layout exactly.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct c__portal_login_ansi
	{
		public string s_user_id;
		public string s_password;
		public string s_portal_id;
		public string s_responsible_code;
		public string s_247_url;
		public string s_posi_url;
		public string s_user_name;
		public string ws_message;
		/// <summary>
		/// The PBLong status travels as a 32-bit int.
		/// </summary>
		public int ws_status;
		public string s_user_type;
		/// <summary>
		/// The boolean flag is held as a short: the outgoing conversion writes 1 for true and 0 for
		/// anything else.
		/// </summary>
		public short s_validated;
		public string s_title;
		public string s_mobile;
		public string s_telephone;
		public string s_customer_address;
		public string s_security_question;
		public string s_sec_quest_answer;
		public decimal s_name_id;
		/// <summary>
		/// Each PB value is cast to its .NET type. s_validated is compared against true, so
		/// PBBoolean true becomes 1 and false becomes 0.
		/// </summary>
		public static implicit operator c__portal_login_ansi(c__portal_login other)
		{
			return new c__portal_login_ansi(){s_user_id = (string) other.s_user_id
							, s_password = (string) other.s_password
							, s_portal_id = (string) other.s_portal_id
							, s_responsible_code = (string) other.s_responsible_code
							, s_247_url = (string) other.s_247_url
							, s_posi_url = (string) other.s_posi_url
							, s_user_name = (string) other.s_user_name
							, ws_message = (string) other.ws_message
							, ws_status = (int) other.ws_status
							, s_user_type = (string) other.s_user_type
							, s_validated = (short)((bool)(other.s_validated == (PBBoolean)true) ? PBInt.One : PBInt.Zero)
							, s_title = (string) other.s_title
							, s_mobile = (string) other.s_mobile
							, s_telephone = (string) other.s_telephone
							, s_customer_address = (string) other.s_customer_address
							, s_security_question = (string) other.s_security_question
							, s_sec_quest_answer = (string) other.s_sec_quest_answer
							, s_name_id = (decimal) other.s_name_id
							};
		}
		
		public static implicit operator c__portal_login(c__portal_login_ansi other)
		{
			c__portal_login a = new c__portal_login();
			a.s_user_id = (PBString) other.s_user_id;
			a.s_password = (PBString) other.s_password;
			a.s_portal_id = (PBString) other.s_portal_id;
			a.s_responsible_code = (PBString) other.s_responsible_code;
			a.s_247_url = (PBString) other.s_247_url;
			a.s_posi_url = (PBString) other.s_posi_url;
			a.s_user_name = (PBString) other.s_user_name;
			a.ws_message = (PBString) other.ws_message;
			a.ws_status = (PBLong) other.ws_status;
			a.s_user_type = (PBString) other.s_user_type;
			// Any non-zero short counts as true. A native value of 2 or -1 comes back as
			// PBBoolean.True and would go out again as 1.
			a.s_validated = other.s_validated == 0 ? PBBoolean.False : PBBoolean.True;
			a.s_title = (PBString) other.s_title;
			a.s_mobile = (PBString) other.s_mobile;
			a.s_telephone = (PBString) other.s_telephone;
			a.s_customer_address = (PBString) other.s_customer_address;
			a.s_security_question = (PBString) other.s_security_question;
			a.s_sec_quest_answer = (PBString) other.s_sec_quest_answer;
			a.s_name_id = (PBDecimal) other.s_name_id;
			return a;
		}
	}

	/// <summary>
	/// Has the same field list as the ANSI mirror, but CharSet.Unicode makes its strings marshal as
	/// UTF-16.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
	public struct c__portal_login_unicode
	{
		public string s_user_id;
		public string s_password;
		public string s_portal_id;
		public string s_responsible_code;
		public string s_247_url;
		public string s_posi_url;
		public string s_user_name;
		public string ws_message;
		public int ws_status;
		public string s_user_type;
		public short s_validated;
		public string s_title;
		public string s_mobile;
		public string s_telephone;
		public string s_customer_address;
		public string s_security_question;
		public string s_sec_quest_answer;
		public decimal s_name_id;
		/// <summary>
		/// Uses the same mapping as the ANSI conversion, including the 1/0 encoding of s_validated.
		/// </summary>
		public static implicit operator c__portal_login_unicode(c__portal_login other)
		{
			return new c__portal_login_unicode(){s_user_id = (string) other.s_user_id
							, s_password = (string) other.s_password
							, s_portal_id = (string) other.s_portal_id
							, s_responsible_code = (string) other.s_responsible_code
							, s_247_url = (string) other.s_247_url
							, s_posi_url = (string) other.s_posi_url
							, s_user_name = (string) other.s_user_name
							, ws_message = (string) other.ws_message
							, ws_status = (int) other.ws_status
							, s_user_type = (string) other.s_user_type
							, s_validated = (short)((bool)(other.s_validated == (PBBoolean)true) ? PBInt.One : PBInt.Zero)
							, s_title = (string) other.s_title
							, s_mobile = (string) other.s_mobile
							, s_telephone = (string) other.s_telephone
							, s_customer_address = (string) other.s_customer_address
							, s_security_question = (string) other.s_security_question
							, s_sec_quest_answer = (string) other.s_sec_quest_answer
							, s_name_id = (decimal) other.s_name_id
							};
		}
		
		public static implicit operator c__portal_login(c__portal_login_unicode other)
		{
			c__portal_login a = new c__portal_login();
			a.s_user_id = (PBString) other.s_user_id;
			a.s_password = (PBString) other.s_password;
			a.s_portal_id = (PBString) other.s_portal_id;
			a.s_responsible_code = (PBString) other.s_responsible_code;
			a.s_247_url = (PBString) other.s_247_url;
			a.s_posi_url = (PBString) other.s_posi_url;
			a.s_user_name = (PBString) other.s_user_name;
			a.ws_message = (PBString) other.ws_message;
			a.ws_status = (PBLong) other.ws_status;
			a.s_user_type = (PBString) other.s_user_type;
			// As in the ANSI mirror, only zero maps to false.
			a.s_validated = other.s_validated == 0 ? PBBoolean.False : PBBoolean.True;
			a.s_title = (PBString) other.s_title;
			a.s_mobile = (PBString) other.s_mobile;
			a.s_telephone = (PBString) other.s_telephone;
			a.s_customer_address = (PBString) other.s_customer_address;
			a.s_security_question = (PBString) other.s_security_question;
			a.s_sec_quest_answer = (PBString) other.s_sec_quest_answer;
			a.s_name_id = (PBDecimal) other.s_name_id;
			return a;
		}
	}
