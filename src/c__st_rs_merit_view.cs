/*
 * Defines a PowerBuilder structure of four strings and five unbounded arrays, plus ANSI and
 * Unicode interop structs. Clone, ToUnboundedAnyArray and the explicit conversion from PBAny let
 * the structure travel either as a copy or as a positional any-array. The conversion reads back
 * nine positions in the order ToUnboundedAnyArray writes them. The interop structs carry only the
 * four scalar strings.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;


[PBGroupAttribute("st_rs_merit_view", PBGroupType.Structure, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__st_rs_merit_view : PBStructure
{

	/// <summary>
	/// Scalar strings are reassigned, but each of the five arrays is replaced by its own Clone, so
	/// the copy does not hold the same array objects as the original.
	/// </summary>
	public override object Clone ()
	{
		c__st_rs_merit_view vClone = (c__st_rs_merit_view) base.Clone();
		vClone.s_view_id = s_view_id ;
		vClone.s_filter_id = s_filter_id ;
		vClone.s_output_id = s_output_id ;
		vClone.s_array_1 = (PBUnboundedStringArray) (s_array_1).Clone() ;
		vClone.s_array_2 = (PBUnboundedStringArray) (s_array_2).Clone() ;
		vClone.s_array = (PBUnboundedLongArray) (s_array).Clone() ;
		vClone.s_task = s_task ;
		vClone.s_array_3 = (PBUnboundedStringArray) (s_array_3).Clone() ;
		vClone.s_array_4 = (PBUnboundedStringArray) (s_array_4).Clone() ;
		return vClone ;
	}
	/// <summary>
	/// Array input maps by position: 1 to 3 are s_view_id, s_filter_id and s_output_id; 4 and 5 are
	/// string arrays; 6 is the long array s_array; 7 is s_task; 8 and 9 are string arrays. For
	/// example, an array from ToUnboundedAnyArray has s_task at position 7, and it is restored to
	/// s_task. Array elements are unwrapped to PBArray before the typed cast. Any other value must
	/// already be this structure.
	/// </summary>
	public static explicit operator c__st_rs_merit_view (PBAny v)
	{
		if ( v.Value is PBUnboundedArray )
		{
			PBUnboundedArray vArray = (PBUnboundedArray) (PBArray) v ;
			c__st_rs_merit_view vResult = new c__st_rs_merit_view () ;

			vResult.s_view_id = (PBString) (PBAny)vArray[1];
			vResult.s_filter_id = (PBString) (PBAny)vArray[2];
			vResult.s_output_id = (PBString) (PBAny)vArray[3];
			vResult.s_array_1 = (PBUnboundedStringArray) (PBArray) (PBAny)vArray[4];
			vResult.s_array_2 = (PBUnboundedStringArray) (PBArray) (PBAny)vArray[5];
			vResult.s_array = (PBUnboundedLongArray) (PBArray) (PBAny)vArray[6];
			vResult.s_task = (PBString) (PBAny)vArray[7];
			vResult.s_array_3 = (PBUnboundedStringArray) (PBArray) (PBAny)vArray[8];
			vResult.s_array_4 = (PBUnboundedStringArray) (PBArray) (PBAny)vArray[9];
			return vResult ;
		}
		else
		{
			return (c__st_rs_merit_view) v.Value ;
		}
	}

	/// <summary>
	/// Each field is wrapped in a PBAny and appended in declaration order, giving positions 1 to 9
	/// that the PBAny conversion relies on; inserting a field here means renumbering there.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
	PBUnboundedAnyArray vAnyArray = new PBUnboundedAnyArray () ;

	vAnyArray.Add (new PBAny (s_view_id));
	vAnyArray.Add (new PBAny (s_filter_id));
	vAnyArray.Add (new PBAny (s_output_id));
	vAnyArray.Add (new PBAny (s_array_1));
	vAnyArray.Add (new PBAny (s_array_2));
	vAnyArray.Add (new PBAny (s_array));
	vAnyArray.Add (new PBAny (s_task));
	vAnyArray.Add (new PBAny (s_array_3));
	vAnyArray.Add (new PBAny (s_array_4));

	return vAnyArray ;
	}

	public PBString s_view_id = PBString.DefaultValue;
	public PBString s_filter_id = PBString.DefaultValue;
	public PBString s_output_id = PBString.DefaultValue;
	/// <summary>
	/// The PBArray attribute records each unbounded array's element type, PBString or PBLong.
	/// </summary>
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray s_array_1 = new PBUnboundedStringArray();
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray s_array_2 = new PBUnboundedStringArray();
	[PBArray(typeof(PBLong))]
	public PBUnboundedLongArray s_array = new PBUnboundedLongArray();
	public PBString s_task = PBString.DefaultValue;
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray s_array_3 = new PBUnboundedStringArray();
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray s_array_4 = new PBUnboundedStringArray();
}


[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__st_rs_merit_view_ansi {

	[MarshalAs(UnmanagedType.LPStr,SizeConst=5)]
	public string s_view_id;
	[MarshalAs(UnmanagedType.LPStr,SizeConst=5)]
	public string s_filter_id;
	[MarshalAs(UnmanagedType.LPStr,SizeConst=5)]
	public string s_output_id;
	[MarshalAs(UnmanagedType.LPStr,SizeConst=30)]
	public string s_task;
	public static implicit operator c__st_rs_merit_view_ansi(c__st_rs_merit_view other)
	{
	return new c__st_rs_merit_view_ansi {

	s_view_id = (string) other.s_view_id
, s_filter_id = (string) other.s_filter_id
, s_output_id = (string) other.s_output_id
, s_task = (string) other.s_task
	};
	}

	/// <summary>
	/// Only the four scalars are copied back; the array fields keep the empty arrays a new instance
	/// starts with, so a round trip through an interop struct loses their contents.
	/// </summary>
	public static implicit operator c__st_rs_merit_view(c__st_rs_merit_view_ansi other)
	{
		c__st_rs_merit_view vResult = new c__st_rs_merit_view() ;

		vResult.s_view_id = (PBString) other.s_view_id;
		vResult.s_filter_id = (PBString) other.s_filter_id;
		vResult.s_output_id = (PBString) other.s_output_id;
		vResult.s_task = (PBString) other.s_task;
	
		return vResult ;
	}
}


[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__st_rs_merit_view_unicode {

	[MarshalAs(UnmanagedType.LPWStr,SizeConst=5)]
	public string s_view_id;
	[MarshalAs(UnmanagedType.LPWStr,SizeConst=5)]
	public string s_filter_id;
	[MarshalAs(UnmanagedType.LPWStr,SizeConst=5)]
	public string s_output_id;
	[MarshalAs(UnmanagedType.LPWStr,SizeConst=30)]
	public string s_task;
	public static implicit operator c__st_rs_merit_view_unicode(c__st_rs_merit_view other)
	{
	return new c__st_rs_merit_view_unicode {

	s_view_id = (string) other.s_view_id
, s_filter_id = (string) other.s_filter_id
, s_output_id = (string) other.s_output_id
, s_task = (string) other.s_task
	};
	}

	public static implicit operator c__st_rs_merit_view(c__st_rs_merit_view_unicode other)
	{
		c__st_rs_merit_view vResult = new c__st_rs_merit_view() ;

		vResult.s_view_id = (PBString) other.s_view_id;
		vResult.s_filter_id = (PBString) other.s_filter_id;
		vResult.s_output_id = (PBString) other.s_output_id;
		vResult.s_task = (PBString) other.s_task;
	
		return vResult ;
	}
}
