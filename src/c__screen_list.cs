/*
 * Holds a list of screens with a status code and message. The class carries an array of
 * screen_details records, while the ANSI and Unicode structs carry only the message and status for
 * marshalling, so the array is lost in conversion. The class also round-trips through a
 * three-entry positional any-array: message, status, then the detail array.
 */
using Sybase.PowerBuilder;

/// <summary>
/// Sequential, unpadded layout with ANSI strings; ws_message comes before ws_status here, the
/// reverse of the report structure.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet= System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__screen_list_ansi
{
	public string ws_message;
	
	public int ws_status;
	
	
	public static implicit operator c__screen_list_ansi(c__screen_list other)
	{
		c__screen_list_ansi ret = new c__screen_list_ansi();
		ret.ws_message = (string)other.ws_message;
		ret.ws_status = (int)other.ws_status;
		return ret;
	}
	
	public static implicit operator c__screen_list(c__screen_list_ansi other)
	{
		c__screen_list ret = new c__screen_list();
		ret.ws_message = (PBString)other.ws_message;
		ret.ws_status = (PBLong)other.ws_status;
		return ret;
	}
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet= System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__screen_list_unicode
{
	public string ws_message;
	
	public int ws_status;
	
	
	public static implicit operator c__screen_list_unicode(c__screen_list other)
	{
		c__screen_list_unicode ret = new c__screen_list_unicode();
		ret.ws_message = (string)other.ws_message;
		ret.ws_status = (int)other.ws_status;
		return ret;
	}
	
	public static implicit operator c__screen_list(c__screen_list_unicode other)
	{
		c__screen_list ret = new c__screen_list();
		ret.ws_message = (PBString)other.ws_message;
		ret.ws_status = (PBLong)other.ws_status;
		return ret;
	}
}

[PBGroup("screen_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl")]
public class c__screen_list : PBStructure
{
	public PBString ws_message = PBString.DefaultValue;
	
	public PBLong ws_status = PBLong.DefaultValue;
	
	/// <summary>
	/// Each instance starts with its own empty array of screen_details, declared as the element
	/// type by the attribute.
	/// </summary>
	[PBArray( typeof( c__screen_details))]
			
	public PBUnboundedArray screen_dets = new PBUnboundedArray(typeof( c__screen_details));
	
	
	
	/// <summary>
	/// The screen array goes through its own Clone; the message and status are assigned as they
	/// are.
	/// </summary>
	public override object Clone()
	{
		var ret = (c__screen_list)base.Clone();
		ret.ws_message = ws_message;
		ret.ws_status = ws_status;
		ret.screen_dets = (PBUnboundedArray)this.screen_dets.Clone();
		return ret;
	}
	/// <summary>
	/// Position 1 is the message, 2 the status and 3 the nested screen array; a non-array value is
	/// cast straight to this class.
	/// </summary>
	public static explicit operator c__screen_list(PBAny v)
	{
		if(v.Value is PBUnboundedArray)
		{
			var arr = (PBUnboundedArray)(PBArray)v;
			var x = new c__screen_list();
			x.ws_message = (PBString)(PBAny)arr[1];
			x.ws_status = (PBLong)(PBAny)arr[2];
			x.screen_dets = (PBUnboundedArray)(PBArray)(PBAny)arr[3];
			
			return x;
		}
		else
			return (c__screen_list)v.Value;
	}

	/// <summary>
	/// Adds entries in the order the explicit operator reads them, with the whole screen array as
	/// the third entry.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		var ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(ws_message));
		ret.Add(new PBAny(ws_status));
		ret.Add(new PBAny(screen_dets));
		return ret;
	}
}
