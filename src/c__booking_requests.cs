/*
 * Wraps the booking_requests structure: a status, a message and a requests array whose elements
 * are c__request_header. The class clones itself, packs into a three-element PBUnboundedAnyArray
 * and unpacks from it by position. The ANSI and Unicode structs carry only ws_status and
 * ws_message, so requests is not carried through either struct.
 */
using Sybase.PowerBuilder;

[PBGroup("booking_requests", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__booking_requests : PBStructure
{
	/// <summary>
	/// requests is passed through its own Clone; ws_status and ws_message are assigned directly.
	/// </summary>
	public override object Clone()
	{
		c__booking_requests ret = ( c__booking_requests )base.Clone();
		ret.ws_status = ws_status;
		ret.ws_message = ws_message;
		ret.requests = ( PBUnboundedArray )requests.Clone();

		return ret;
	}

	/// <summary>
	/// A packed PBAny is read by index: 1 is ws_status, 2 is ws_message and 3 is requests,
	/// mirroring the Add order in ToUnboundedAnyArray. Any other value is cast directly to
	/// c__booking_requests.
	/// </summary>
	public static explicit operator c__booking_requests( PBAny v )
	{
		if( v.Value is PBUnboundedArray )
		{
			PBUnboundedArray arr = ( PBUnboundedArray )( PBArray )v;
			c__booking_requests ret = new c__booking_requests( );

			ret.ws_status = ( PBLong )( PBAny )(( PBArray )arr)[1];
			ret.ws_message = ( PBString )( PBAny )(( PBArray )arr)[2];
			ret.requests = ( PBUnboundedArray )( PBArray )( PBAny )(( PBArray )arr)[3];
			return ret;
		}
		else
			return ( c__booking_requests )v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add( new PBAny( ws_status ) );
		arr.Add( new PBAny( ws_message ) );
		arr.Add( new PBAny( requests ) );
		return arr;
	}

	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	[PBArray(typeof(c__request_header))]
	public PBUnboundedArray requests = new PBUnboundedArray(typeof(c__request_header));

}

/// <summary>
/// Packed sequential struct with default ANSI strings. It has no field for requests, so converting
/// back yields an object whose requests array is the newly constructed one.
/// </summary>
[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1 )]
public struct c__booking_requests_ansi
{
	public static implicit operator c__booking_requests_ansi( c__booking_requests other )
	{
		c__booking_requests_ansi ret = new c__booking_requests_ansi();
		ret.ws_status = ( int )other.ws_status;
		ret.ws_message = ( string )other.ws_message;
		return ret;
	}

	public static implicit operator c__booking_requests( c__booking_requests_ansi other )
	{
		c__booking_requests ret = new c__booking_requests();
		ret.ws_status = ( PBLong )other.ws_status;
		ret.ws_message = ( PBString )other.ws_message;
		return ret;
	}

	public int ws_status;

	public string ws_message;

}

/// <summary>
/// Unicode counterpart with the same two fields and conversions.
/// </summary>
[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode )]
public struct c__booking_requests_unicode
{
	public static implicit operator c__booking_requests_unicode( c__booking_requests other )
	{
		c__booking_requests_unicode ret = new c__booking_requests_unicode();
		ret.ws_status = ( int )other.ws_status;
		ret.ws_message = ( string )other.ws_message;
		return ret;
	}

	public static implicit operator c__booking_requests( c__booking_requests_unicode other )
	{
		c__booking_requests ret = new c__booking_requests();
		ret.ws_status = ( PBLong )other.ws_status;
		ret.ws_message = ( PBString )other.ws_message;
		return ret;
	}

	public int ws_status;

	public string ws_message;

}
