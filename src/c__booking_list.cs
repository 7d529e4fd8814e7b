/*
 * Holds the booking_list structure and converts it to and from other shapes. c__booking_list keeps
 * fourteen fields and clones its nested booking_dets array on Clone. It packs and unpacks itself
 * through a PBUnboundedAnyArray whose positions 1 to 14 follow the field order. Two structs give
 * the same scalar fields in a packed sequential layout, one with default ANSI strings and one with
 * Unicode, and their implicit operators copy values in both directions. Neither struct has a field
 * for booking_dets, so converting back from either one leaves the constructor's booking_dets in
 * place.
 */
using Sybase.PowerBuilder;

[PBGroup("booking_list", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__booking_list : PBStructure
{
	/// <summary>
	/// Starts from base.Clone and then reassigns every field; only booking_dets goes through its
	/// own Clone call, while the other fields are assigned as they stand.
	/// </summary>
	public override object Clone()
	{
		c__booking_list ret = ( c__booking_list )base.Clone();
		ret.ws_status = ws_status;
		ret.ws_message = ws_message;
		ret.booking_dets = ( PBUnboundedArray )booking_dets.Clone();
		ret.address = address;
		ret.service_request_function = service_request_function;
		ret.area = area;
		ret.sub_area = sub_area;
		ret.provider = provider;
		ret.max_count = max_count;
		ret.response = response;
		ret.include_sunday = include_sunday;
		ret.include_saturday = include_saturday;
		ret.include_holidays = include_holidays;
		ret.include_sholidays = include_sholidays;

		return ret;
	}

	/// <summary>
	/// Accepts either a packed form or the structure itself. For a packed form, fields are read by
	/// position in the order ToUnboundedAnyArray writes them. Any other value is cast straight to
	/// c__booking_list, which gives null for a null value and throws InvalidCastException for an
	/// unrelated type.
	/// </summary>
	public static explicit operator c__booking_list( PBAny v )
	{
		if( v.Value is PBUnboundedArray )
		{
			PBUnboundedArray arr = ( PBUnboundedArray )( PBArray )v;
			c__booking_list ret = new c__booking_list( );

			// Indices start at 1, so the first packed element becomes ws_status; changing an index
			// here without the matching change in ToUnboundedAnyArray puts values into the wrong
			// fields or makes the casts fail.
			ret.ws_status = ( PBLong )( PBAny )(( PBArray )arr)[1];
			ret.ws_message = ( PBString )( PBAny )(( PBArray )arr)[2];
			// Element 3 has to hold an array; it is cast to PBUnboundedArray and replaces the
			// array the constructor created.
			ret.booking_dets = ( PBUnboundedArray )( PBArray )( PBAny )(( PBArray )arr)[3];
			ret.address = ( PBString )( PBAny )(( PBArray )arr)[4];
			ret.service_request_function = ( PBString )( PBAny )(( PBArray )arr)[5];
			ret.area = ( PBString )( PBAny )(( PBArray )arr)[6];
			ret.sub_area = ( PBString )( PBAny )(( PBArray )arr)[7];
			ret.provider = ( PBString )( PBAny )(( PBArray )arr)[8];
			ret.max_count = ( PBLong )( PBAny )(( PBArray )arr)[9];
			ret.response = ( PBString )( PBAny )(( PBArray )arr)[10];
			ret.include_sunday = ( PBString )( PBAny )(( PBArray )arr)[11];
			ret.include_saturday = ( PBString )( PBAny )(( PBArray )arr)[12];
			ret.include_holidays = ( PBString )( PBAny )(( PBArray )arr)[13];
			ret.include_sholidays = ( PBString )( PBAny )(( PBArray )arr)[14];
			return ret;
		}
		else
			return ( c__booking_list )v.Value;
	}

	/// <summary>
	/// Wraps each field in a PBAny in the order the PBAny conversion operator reads them back;
	/// booking_dets goes in as one element holding the whole array. Adding, removing or reordering
	/// a field needs the same change in both places.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add( new PBAny( ws_status ) );
		arr.Add( new PBAny( ws_message ) );
		arr.Add( new PBAny( booking_dets ) );
		arr.Add( new PBAny( address ) );
		arr.Add( new PBAny( service_request_function ) );
		arr.Add( new PBAny( area ) );
		arr.Add( new PBAny( sub_area ) );
		arr.Add( new PBAny( provider ) );
		arr.Add( new PBAny( max_count ) );
		arr.Add( new PBAny( response ) );
		arr.Add( new PBAny( include_sunday ) );
		arr.Add( new PBAny( include_saturday ) );
		arr.Add( new PBAny( include_holidays ) );
		arr.Add( new PBAny( include_sholidays ) );
		return arr;
	}

	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	/// <summary>
	/// The attribute names c__booking_details as the element type, the same type the array is
	/// constructed with.
	/// </summary>
	[PBArray(typeof(c__booking_details))]
	public PBUnboundedArray booking_dets = new PBUnboundedArray(typeof(c__booking_details));

	public PBString address = PBString.DefaultValue;

	public PBString service_request_function = PBString.DefaultValue;

	public PBString area = PBString.DefaultValue;

	public PBString sub_area = PBString.DefaultValue;

	public PBString provider = PBString.DefaultValue;

	public PBLong max_count = PBLong.DefaultValue;

	public PBString response = PBString.DefaultValue;

	public PBString include_sunday = PBString.DefaultValue;

	public PBString include_saturday = PBString.DefaultValue;

	public PBString include_holidays = PBString.DefaultValue;

	public PBString include_sholidays = PBString.DefaultValue;

}

/// <summary>
/// Flat copy of the scalar fields for marshalling. Sequential layout with Pack = 1 keeps
/// declaration order with no padding, and with no CharSet given the strings use the default ANSI
/// marshalling.
/// </summary>
[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1 )]
public struct c__booking_list_ansi
{
	/// <summary>
	/// Turns each PBLong into int and each PBString into string; booking_dets is left out because
	/// the struct has no field for it.
	/// </summary>
	public static implicit operator c__booking_list_ansi( c__booking_list other )
	{
		c__booking_list_ansi ret = new c__booking_list_ansi();
		ret.ws_status = ( int )other.ws_status;
		ret.ws_message = ( string )other.ws_message;
		ret.address = ( string )other.address;
		ret.service_request_function = ( string )other.service_request_function;
		ret.area = ( string )other.area;
		ret.sub_area = ( string )other.sub_area;
		ret.provider = ( string )other.provider;
		ret.max_count = ( int )other.max_count;
		ret.response = ( string )other.response;
		ret.include_sunday = ( string )other.include_sunday;
		ret.include_saturday = ( string )other.include_saturday;
		ret.include_holidays = ( string )other.include_holidays;
		ret.include_sholidays = ( string )other.include_sholidays;
		return ret;
	}

	/// <summary>
	/// Builds a new c__booking_list from the struct's values; booking_dets stays as the constructor
	/// set it.
	/// </summary>
	public static implicit operator c__booking_list( c__booking_list_ansi other )
	{
		c__booking_list ret = new c__booking_list();
		ret.ws_status = ( PBLong )other.ws_status;
		ret.ws_message = ( PBString )other.ws_message;
		ret.address = ( PBString )other.address;
		ret.service_request_function = ( PBString )other.service_request_function;
		ret.area = ( PBString )other.area;
		ret.sub_area = ( PBString )other.sub_area;
		ret.provider = ( PBString )other.provider;
		ret.max_count = ( PBLong )other.max_count;
		ret.response = ( PBString )other.response;
		ret.include_sunday = ( PBString )other.include_sunday;
		ret.include_saturday = ( PBString )other.include_saturday;
		ret.include_holidays = ( PBString )other.include_holidays;
		ret.include_sholidays = ( PBString )other.include_sholidays;
		return ret;
	}

	public int ws_status;

	public string ws_message;

	public string address;

	public string service_request_function;

	public string area;

	public string sub_area;

	public string provider;

	public int max_count;

	public string response;

	public string include_sunday;

	public string include_saturday;

	public string include_holidays;

	public string include_sholidays;

}

/// <summary>
/// Same fields and conversions as the ANSI struct, but CharSet.Unicode marshals the string fields
/// as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode )]
public struct c__booking_list_unicode
{
	public static implicit operator c__booking_list_unicode( c__booking_list other )
	{
		c__booking_list_unicode ret = new c__booking_list_unicode();
		ret.ws_status = ( int )other.ws_status;
		ret.ws_message = ( string )other.ws_message;
		ret.address = ( string )other.address;
		ret.service_request_function = ( string )other.service_request_function;
		ret.area = ( string )other.area;
		ret.sub_area = ( string )other.sub_area;
		ret.provider = ( string )other.provider;
		ret.max_count = ( int )other.max_count;
		ret.response = ( string )other.response;
		ret.include_sunday = ( string )other.include_sunday;
		ret.include_saturday = ( string )other.include_saturday;
		ret.include_holidays = ( string )other.include_holidays;
		ret.include_sholidays = ( string )other.include_sholidays;
		return ret;
	}

	public static implicit operator c__booking_list( c__booking_list_unicode other )
	{
		c__booking_list ret = new c__booking_list();
		ret.ws_status = ( PBLong )other.ws_status;
		ret.ws_message = ( PBString )other.ws_message;
		ret.address = ( PBString )other.address;
		ret.service_request_function = ( PBString )other.service_request_function;
		ret.area = ( PBString )other.area;
		ret.sub_area = ( PBString )other.sub_area;
		ret.provider = ( PBString )other.provider;
		ret.max_count = ( PBLong )other.max_count;
		ret.response = ( PBString )other.response;
		ret.include_sunday = ( PBString )other.include_sunday;
		ret.include_saturday = ( PBString )other.include_saturday;
		ret.include_holidays = ( PBString )other.include_holidays;
		ret.include_sholidays = ( PBString )other.include_sholidays;
		return ret;
	}

	public int ws_status;

	public string ws_message;

	public string address;

	public string service_request_function;

	public string area;

	public string sub_area;

	public string provider;

	public int max_count;

	public string response;

	public string include_sunday;

	public string include_saturday;

	public string include_holidays;

	public string include_sholidays;

}
