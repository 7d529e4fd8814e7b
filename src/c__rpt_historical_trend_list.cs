/// <summary>
/// Wraps a status code, a message and an unbounded array of c__rpt_historical_trend_details rows as
/// one PowerBuilder structure. It has the same parts as the details structure: a 1-based any-array
/// form read by the explicit operator and written by ToUnboundedAnyArray, a Clone, and flat ansi
/// and unicode structs. The flat structs carry only the status and the message, so the rows do not
/// pass through them.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("rpt_historical_trend_list", Sybase.PowerBuilder.PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__rpt_historical_trend_list : Sybase.PowerBuilder.PBStructure
{
	
	public override object Clone()
	{
		c__rpt_historical_trend_list temp = (c__rpt_historical_trend_list)base.Clone();
		temp.ws_status = this.ws_status;
		temp.ws_message = this.ws_message;
		// The rows array goes through its own Clone instead of having its reference assigned as
		// the two scalar fields do.
		temp.historical_trend_dets = (Sybase.PowerBuilder.PBUnboundedArray)(this.historical_trend_dets).Clone();
		return temp;
	}
		
	public static explicit operator c__rpt_historical_trend_list (Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			Sybase.PowerBuilder.PBUnboundedArray pbUnboundedArray = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
			c__rpt_historical_trend_list temp = new c__rpt_historical_trend_list();
			temp.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[1];
			temp.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[2];
			// Position 3 holds the whole rows array as one element; it is cast back as an array,
			// not rebuilt row by row.
			temp.historical_trend_dets = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[3];
			return temp;
		}
		else 
		{
			return (c__rpt_historical_trend_list)v.Value;
		}
	}
	
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray pbUnboundedArray = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
		// Added third, matching index 3 in the explicit operator.
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.historical_trend_dets));
		return pbUnboundedArray;
	}
	
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// The attribute and the constructor argument both name c__rpt_historical_trend_details as the
	/// element type.
	/// </summary>
	[Sybase.PowerBuilder.PBArray(typeof(c__rpt_historical_trend_details))]
	public Sybase.PowerBuilder.PBUnboundedArray historical_trend_dets = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__rpt_historical_trend_details));
	public c__rpt_historical_trend_list ()
	{
	}
}

/// <summary>
/// Only ws_status and ws_message exist here, so converting a list to this struct and back gives a
/// new list whose rows array is the fresh one from its field initializer.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__rpt_historical_trend_list_ansi
{
	public int ws_status;
	public string ws_message;
	public static implicit operator c__rpt_historical_trend_list_ansi(c__rpt_historical_trend_list other)
	{
		c__rpt_historical_trend_list_ansi ret;
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		return ret;
	}
	
	public static implicit operator c__rpt_historical_trend_list(c__rpt_historical_trend_list_ansi other)
	{
		c__rpt_historical_trend_list ret = new c__rpt_historical_trend_list();
		ret.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		ret.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		return ret;
	}
}

/// <summary>
/// Unicode counterpart of the ansi struct, with the same two fields and likewise no rows array.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__rpt_historical_trend_list_unicode
{
	public int ws_status;
	public string ws_message;
	public static implicit operator c__rpt_historical_trend_list_unicode(c__rpt_historical_trend_list other)
	{
		c__rpt_historical_trend_list_unicode ret;
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		return ret;
	}
	
	public static implicit operator c__rpt_historical_trend_list(c__rpt_historical_trend_list_unicode other)
	{
		c__rpt_historical_trend_list ret = new c__rpt_historical_trend_list();
		ret.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		ret.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		return ret;
	}
	
}
