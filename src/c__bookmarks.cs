/*
 * Represents the bookmarks structure, a pair of strings named bookmark_name and bookmark_data. It
 * has no array fields, so Clone, the positional PBAny packing and the ANSI and Unicode struct
 * conversions all carry both values.
 */
using Sybase.PowerBuilder;

[PBGroup("bookmarks", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__bookmarks : PBStructure
{
	public override object Clone()
	{
		c__bookmarks ret = ( c__bookmarks )base.Clone();
		ret.bookmark_name = bookmark_name;
		ret.bookmark_data = bookmark_data;

		return ret;
	}

	/// <summary>
	/// For a packed array, index 1 is bookmark_name and index 2 is bookmark_data, the order
	/// ToUnboundedAnyArray adds them; any other value is cast directly to c__bookmarks.
	/// </summary>
	public static explicit operator c__bookmarks( PBAny v )
	{
		if( v.Value is PBUnboundedArray )
		{
			PBUnboundedArray arr = ( PBUnboundedArray )( PBArray )v;
			c__bookmarks ret = new c__bookmarks( );

			ret.bookmark_name = ( PBString )( PBAny )(( PBArray )arr)[1];
			ret.bookmark_data = ( PBString )( PBAny )(( PBArray )arr)[2];
			return ret;
		}
		else
			return ( c__bookmarks )v.Value;
	}

	/// <summary>
	/// The Add order is the contract with the unpacking operator, so swapping the two calls would
	/// swap name and data on the way back.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add( new PBAny( bookmark_name ) );
		arr.Add( new PBAny( bookmark_data ) );
		return arr;
	}

	public PBString bookmark_name = PBString.DefaultValue;

	public PBString bookmark_data = PBString.DefaultValue;

}

/// <summary>
/// Marshalling layout for the two strings, packed and sequential, using the default ANSI character
/// set; the Unicode struct below differs only in CharSet.
/// </summary>
[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1 )]
public struct c__bookmarks_ansi
{
	public static implicit operator c__bookmarks_ansi( c__bookmarks other )
	{
		c__bookmarks_ansi ret = new c__bookmarks_ansi();
		ret.bookmark_name = ( string )other.bookmark_name;
		ret.bookmark_data = ( string )other.bookmark_data;
		return ret;
	}

	public static implicit operator c__bookmarks( c__bookmarks_ansi other )
	{
		c__bookmarks ret = new c__bookmarks();
		ret.bookmark_name = ( PBString )other.bookmark_name;
		ret.bookmark_data = ( PBString )other.bookmark_data;
		return ret;
	}

	public string bookmark_name;

	public string bookmark_data;

}

[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode )]
public struct c__bookmarks_unicode
{
	public static implicit operator c__bookmarks_unicode( c__bookmarks other )
	{
		c__bookmarks_unicode ret = new c__bookmarks_unicode();
		ret.bookmark_name = ( string )other.bookmark_name;
		ret.bookmark_data = ( string )other.bookmark_data;
		return ret;
	}

	public static implicit operator c__bookmarks( c__bookmarks_unicode other )
	{
		c__bookmarks ret = new c__bookmarks();
		ret.bookmark_name = ( PBString )other.bookmark_name;
		ret.bookmark_data = ( PBString )other.bookmark_data;
		return ret;
	}

	public string bookmark_name;

	public string bookmark_data;

}
