/*
 * Holds two string settings as a PowerBuilder structure, together with ANSI and Unicode interop
 * structs that convert to and from it. The class can be cloned, flattened into an any-array with
 * ToUnboundedAnyArray, and rebuilt from a PBAny. That PBAny holds either such an array or the
 * structure itself, and the array path reads elements at the same positions the flattening writes
 * them.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;


[PBGroupAttribute("st_rs_mail_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__st_rs_mail_details : PBStructure
{

	public override object Clone ()
	{
		c__st_rs_mail_details vClone = (c__st_rs_mail_details) base.Clone();
		vClone.s_mail_profile_name = s_mail_profile_name ;
		vClone.s_mail_profile_password = s_mail_profile_password ;
		return vClone ;
	}
	/// <summary>
	/// Array input is read by position: element 1 goes to s_mail_profile_name and element 2 to
	/// s_mail_profile_password, matching the order ToUnboundedAnyArray adds them. Any other value
	/// is cast straight to this type, so it must already be one.
	/// </summary>
	public static explicit operator c__st_rs_mail_details (PBAny v)
	{
		if ( v.Value is PBUnboundedArray )
		{
			PBUnboundedArray vArray = (PBUnboundedArray) (PBArray) v ;
			c__st_rs_mail_details vResult = new c__st_rs_mail_details () ;

			vResult.s_mail_profile_name = (PBString) (PBAny)vArray[1];
			vResult.s_mail_profile_password = (PBString) (PBAny)vArray[2];
			return vResult ;
		}
		else
		{
			return (c__st_rs_mail_details) v.Value ;
		}
	}

	/// <summary>
	/// Appends the fields in declaration order, so a new field must be added here and read at the
	/// matching position in the PBAny conversion above.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
	PBUnboundedAnyArray vAnyArray = new PBUnboundedAnyArray () ;

	vAnyArray.Add (new PBAny (s_mail_profile_name));
	vAnyArray.Add (new PBAny (s_mail_profile_password));

	return vAnyArray ;
	}

	public PBString s_mail_profile_name = PBString.DefaultValue;
	public PBString s_mail_profile_password = PBString.DefaultValue;
}


/// <summary>
/// With no CharSet given, this struct uses ANSI, so LPStr marshals both strings as pointers to
/// null-terminated single-byte strings; the Unicode struct below differs only in using UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__st_rs_mail_details_ansi {

	[MarshalAs(UnmanagedType.LPStr,SizeConst=30)]
	public string s_mail_profile_name;
	[MarshalAs(UnmanagedType.LPStr,SizeConst=30)]
	public string s_mail_profile_password;
	public static implicit operator c__st_rs_mail_details_ansi(c__st_rs_mail_details other)
	{
	return new c__st_rs_mail_details_ansi {

	s_mail_profile_name = (string) other.s_mail_profile_name
, s_mail_profile_password = (string) other.s_mail_profile_password
	};
	}

	public static implicit operator c__st_rs_mail_details(c__st_rs_mail_details_ansi other)
	{
		c__st_rs_mail_details vResult = new c__st_rs_mail_details() ;

		vResult.s_mail_profile_name = (PBString) other.s_mail_profile_name;
		vResult.s_mail_profile_password = (PBString) other.s_mail_profile_password;
	
		return vResult ;
	}
}


[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__st_rs_mail_details_unicode {

	[MarshalAs(UnmanagedType.LPWStr,SizeConst=30)]
	public string s_mail_profile_name;
	[MarshalAs(UnmanagedType.LPWStr,SizeConst=30)]
	public string s_mail_profile_password;
	public static implicit operator c__st_rs_mail_details_unicode(c__st_rs_mail_details other)
	{
	return new c__st_rs_mail_details_unicode {

	s_mail_profile_name = (string) other.s_mail_profile_name
, s_mail_profile_password = (string) other.s_mail_profile_password
	};
	}

	public static implicit operator c__st_rs_mail_details(c__st_rs_mail_details_unicode other)
	{
		c__st_rs_mail_details vResult = new c__st_rs_mail_details() ;

		vResult.s_mail_profile_name = (PBString) other.s_mail_profile_name;
		vResult.s_mail_profile_password = (PBString) other.s_mail_profile_password;
	
		return vResult ;
	}
}
