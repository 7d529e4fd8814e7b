/*
 * Gives the portal details input record two native-interop shapes: one marshals its strings as
 * UTF-16 pointers and the other as ANSI pointers. Both lay out the fields in a fixed order with no
 * padding. Each shape converts implicitly both ways to c__portal_details_input. Assigning the
 * record to a struct prepares it for marshalling, and assigning the struct back rebuilds the
 * PowerBuilder type. Fields map one to one by name: strings go through string casts, and the
 * security question number goes through a 32-bit integer.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
	/// <summary>
	/// Sequential layout with Pack=1 fixes the field order and removes padding, so a native
	/// counterpart must declare the same order and byte packing; reordering these fields changes
	/// the layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
	public struct c__portal_details_input_unicode {
			/// <summary>
			/// LPWStr marshals each string as a pointer to a null-terminated UTF-16 buffer, not as
			/// inline characters.
			/// </summary>
			[MarshalAs(UnmanagedType.LPWStr)]
		public string title;
			[MarshalAs(UnmanagedType.LPWStr)]
		public string surname;
			[MarshalAs(UnmanagedType.LPWStr)]
		public string given_name;
			[MarshalAs(UnmanagedType.LPWStr)]
		public string telephone;
			[MarshalAs(UnmanagedType.LPWStr)]
		public string mobile_no;
			[MarshalAs(UnmanagedType.LPWStr)]
		public string user_address;
			[MarshalAs(UnmanagedType.LPWStr)]
		public string password;
		/// <summary>
		/// A plain 32-bit integer that matches the PBLong it converts to and from; with Pack=1 it
		/// sits directly between the surrounding string pointers.
		/// </summary>
		public Int32 security_question;
			[MarshalAs(UnmanagedType.LPWStr)]
		public string security_quest_answer;
			[MarshalAs(UnmanagedType.LPWStr)]
		public string email_address;
		public static implicit operator c__portal_details_input_unicode(c__portal_details_input other) {
			// Builds the struct in one initializer, casting each PowerBuilder value to its .NET
			// type; all ten fields are set, so none keeps its struct default.
			return new c__portal_details_input_unicode() { title = (string)other.title, surname = (string)other.surname, given_name = (string)other.given_name, telephone = (string)other.telephone, mobile_no = (string)other.mobile_no, user_address = (string)other.user_address, password = (string)other.password, security_question = (Int32)other.security_question, security_quest_answer = (string)other.security_quest_answer, email_address = (string)other.email_address};
		}
		public static implicit operator c__portal_details_input(c__portal_details_input_unicode other) {
            c__portal_details_input result = new c__portal_details_input();
            result.title = (Sybase.PowerBuilder.PBString)other.title;
            result.surname = (Sybase.PowerBuilder.PBString)other.surname;
            result.given_name = (Sybase.PowerBuilder.PBString)other.given_name;
            result.telephone = (Sybase.PowerBuilder.PBString)other.telephone;
            result.mobile_no = (Sybase.PowerBuilder.PBString)other.mobile_no;
            result.user_address = (Sybase.PowerBuilder.PBString)other.user_address;
            result.password = (Sybase.PowerBuilder.PBString)other.password;
            result.security_question = (Sybase.PowerBuilder.PBLong)other.security_question;
            result.security_quest_answer = (Sybase.PowerBuilder.PBString)other.security_quest_answer;
            result.email_address = (Sybase.PowerBuilder.PBString)other.email_address;
            return result;
		}
	}
	
	/// <summary>
	/// Same field order as the Unicode struct, but under CharSet.Ansi with no MarshalAs attributes,
	/// so each string marshals as a pointer to a null-terminated ANSI string.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
	public struct c__portal_details_input_ansi {
		public string title;
		public string surname;
		public string given_name;
		public string telephone;
		public string mobile_no;
		public string user_address;
		public string password;
		public Int32 security_question;
		public string security_quest_answer;
		public string email_address;
		
		public static implicit operator c__portal_details_input_ansi(c__portal_details_input other) {
			return new c__portal_details_input_ansi() { title = (string)other.title, surname = (string)other.surname, given_name = (string)other.given_name, telephone = (string)other.telephone, mobile_no = (string)other.mobile_no, user_address = (string)other.user_address, password = (string)other.password, security_question = (Int32)other.security_question, security_quest_answer = (string)other.security_quest_answer, email_address = (string)other.email_address};
		}

		/// <summary>
		/// Reverse conversion written as a single object initializer; it sets the same ten fields
		/// as the Unicode version.
		/// </summary>
		public static implicit operator c__portal_details_input(c__portal_details_input_ansi other) {
            return new c__portal_details_input() {title = (Sybase.PowerBuilder.PBString)other.title, surname = (Sybase.PowerBuilder.PBString)other.surname, given_name = (Sybase.PowerBuilder.PBString)other.given_name, telephone = (Sybase.PowerBuilder.PBString)other.telephone, mobile_no = (Sybase.PowerBuilder.PBString)other.mobile_no, user_address = (Sybase.PowerBuilder.PBString)other.user_address, password = (Sybase.PowerBuilder.PBString)other.password, security_question = (Sybase.PowerBuilder.PBLong)other.security_question, security_quest_answer = (Sybase.PowerBuilder.PBString)other.security_quest_answer, email_address = (Sybase.PowerBuilder.PBString)other.email_address};
		}
	}
