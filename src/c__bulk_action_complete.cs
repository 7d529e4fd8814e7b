/*
 * Holds the bulk_action_complete structure: four scalars (completed_code, comments,
 * completed_date, bypass) and five unbounded arrays of longs, strings and date-times. Clone passes
 * each array through its own Clone call. The PBAny operator and ToUnboundedAnyArray move all nine
 * fields through positions 1 to 9. The ANSI and Unicode structs keep only the four scalars, with
 * the date held as System.DateTime, so the arrays are not carried in either direction.
 */
using Sybase.PowerBuilder;

[PBGroup("bulk_action_complete", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__bulk_action_complete : PBStructure
{
	/// <summary>
	/// All five array fields go through their own Clone calls; the four scalars are assigned
	/// directly.
	/// </summary>
	public override object Clone()
	{
		c__bulk_action_complete ret = ( c__bulk_action_complete )base.Clone();
		ret.action_id = ( PBUnboundedLongArray )action_id.Clone();
		ret.request_id = ( PBUnboundedLongArray )request_id.Clone();
		ret.completed_code = completed_code;
		ret.comments = comments;
		ret.completed_date = completed_date;
		ret.adhoc_officer = ( PBUnboundedStringArray )adhoc_officer.Clone();
		ret.position_no = ( PBUnboundedLongArray )position_no.Clone();
		ret.prompt_for_time = ( PBUnboundedDateTimeArray )prompt_for_time.Clone();
		ret.bypass = bypass;

		return ret;
	}

	/// <summary>
	/// Positions follow ToUnboundedAnyArray: 1 action_id, 2 request_id, 3 completed_code, 4
	/// comments, 5 completed_date, 6 adhoc_officer, 7 position_no, 8 prompt_for_time, 9 bypass.
	/// Each array element is cast through PBArray to its typed unbounded array, and a non-array
	/// PBAny is cast straight to c__bulk_action_complete.
	/// </summary>
	public static explicit operator c__bulk_action_complete( PBAny v )
	{
		if( v.Value is PBUnboundedArray )
		{
			PBUnboundedArray arr = ( PBUnboundedArray )( PBArray )v;
			c__bulk_action_complete ret = new c__bulk_action_complete( );

			ret.action_id = ( PBUnboundedLongArray )( PBArray )( PBAny )(( PBArray )arr)[1];
			ret.request_id = ( PBUnboundedLongArray )( PBArray )( PBAny )(( PBArray )arr)[2];
			ret.completed_code = ( PBString )( PBAny )(( PBArray )arr)[3];
			ret.comments = ( PBString )( PBAny )(( PBArray )arr)[4];
			ret.completed_date = ( PBDateTime )( PBAny )(( PBArray )arr)[5];
			ret.adhoc_officer = ( PBUnboundedStringArray )( PBArray )( PBAny )(( PBArray )arr)[6];
			ret.position_no = ( PBUnboundedLongArray )( PBArray )( PBAny )(( PBArray )arr)[7];
			ret.prompt_for_time = ( PBUnboundedDateTimeArray )( PBArray )( PBAny )(( PBArray )arr)[8];
			ret.bypass = ( PBString )( PBAny )(( PBArray )arr)[9];
			return ret;
		}
		else
			return ( c__bulk_action_complete )v.Value;
	}

	/// <summary>
	/// Each array is added as a single element, so the result always has nine entries, however many
	/// items the arrays hold.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add( new PBAny( action_id ) );
		arr.Add( new PBAny( request_id ) );
		arr.Add( new PBAny( completed_code ) );
		arr.Add( new PBAny( comments ) );
		arr.Add( new PBAny( completed_date ) );
		arr.Add( new PBAny( adhoc_officer ) );
		arr.Add( new PBAny( position_no ) );
		arr.Add( new PBAny( prompt_for_time ) );
		arr.Add( new PBAny( bypass ) );
		return arr;
	}

	/// <summary>
	/// The PBArray attributes on the array fields name each element type, and every array field
	/// starts as a newly constructed array.
	/// </summary>
	[PBArray(typeof(PBLong))]
	public PBUnboundedLongArray action_id = new PBUnboundedLongArray();

	[PBArray(typeof(PBLong))]
	public PBUnboundedLongArray request_id = new PBUnboundedLongArray();

	public PBString completed_code = PBString.DefaultValue;

	public PBString comments = PBString.DefaultValue;

	public PBDateTime completed_date = PBDateTime.DefaultValue;

	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray adhoc_officer = new PBUnboundedStringArray();

	[PBArray(typeof(PBLong))]
	public PBUnboundedLongArray position_no = new PBUnboundedLongArray();

	[PBArray(typeof(PBDateTime))]
	public PBUnboundedDateTimeArray prompt_for_time = new PBUnboundedDateTimeArray();

	public PBString bypass = PBString.DefaultValue;

}

/// <summary>
/// Packed sequential struct with ANSI strings. completed_date converts between PBDateTime and
/// System.DateTime, and the array fields have no place here.
/// </summary>
[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1 )]
public struct c__bulk_action_complete_ansi
{
	public static implicit operator c__bulk_action_complete_ansi( c__bulk_action_complete other )
	{
		c__bulk_action_complete_ansi ret = new c__bulk_action_complete_ansi();
		ret.completed_code = ( string )other.completed_code;
		ret.comments = ( string )other.comments;
		ret.completed_date = ( System.DateTime )other.completed_date;
		ret.bypass = ( string )other.bypass;
		return ret;
	}

	/// <summary>
	/// The returned object's five array fields are the ones its constructor creates, not values
	/// from the struct.
	/// </summary>
	public static implicit operator c__bulk_action_complete( c__bulk_action_complete_ansi other )
	{
		c__bulk_action_complete ret = new c__bulk_action_complete();
		ret.completed_code = ( PBString )other.completed_code;
		ret.comments = ( PBString )other.comments;
		ret.completed_date = ( PBDateTime )other.completed_date;
		ret.bypass = ( PBString )other.bypass;
		return ret;
	}

	public string completed_code;

	public string comments;

	public System.DateTime completed_date;

	public string bypass;

}

/// <summary>
/// Unicode twin of the ANSI struct, differing only in the CharSet used for the string fields.
/// </summary>
[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode )]
public struct c__bulk_action_complete_unicode
{
	public static implicit operator c__bulk_action_complete_unicode( c__bulk_action_complete other )
	{
		c__bulk_action_complete_unicode ret = new c__bulk_action_complete_unicode();
		ret.completed_code = ( string )other.completed_code;
		ret.comments = ( string )other.comments;
		ret.completed_date = ( System.DateTime )other.completed_date;
		ret.bypass = ( string )other.bypass;
		return ret;
	}

	public static implicit operator c__bulk_action_complete( c__bulk_action_complete_unicode other )
	{
		c__bulk_action_complete ret = new c__bulk_action_complete();
		ret.completed_code = ( PBString )other.completed_code;
		ret.comments = ( PBString )other.comments;
		ret.completed_date = ( PBDateTime )other.completed_date;
		ret.bypass = ( PBString )other.bypass;
		return ret;
	}

	public string completed_code;

	public string comments;

	public System.DateTime completed_date;

	public string bypass;

}
