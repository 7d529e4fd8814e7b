/// <summary>
/// Holds a report view as a PowerBuilder structure: a status code and message, an array of
/// c__rpt_mview_details entries, and title, description and dates strings. Its six fields travel in
/// the 1-based any-array form in the order ws_status, ws_message, mview_dets, mview_title,
/// mview_description, mview_dates. ToUnboundedAnyArray writes that order and the explicit operator
/// reads it back. Clone assigns the strings and copies the details array through its own Clone. The
/// ansi and unicode flat structs carry the five scalar fields only, leaving mview_dets out.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("rpt_mview", Sybase.PowerBuilder.PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__rpt_mview : Sybase.PowerBuilder.PBStructure
{
	
	public override object Clone()
	{
		c__rpt_mview temp = (c__rpt_mview)base.Clone();
		temp.ws_status = this.ws_status;
		temp.ws_message = this.ws_message;
		// Only the array gets its own Clone; the other five fields are assigned as they are.
		temp.mview_dets = (Sybase.PowerBuilder.PBUnboundedArray)(this.mview_dets).Clone();
		temp.mview_title = this.mview_title;
		temp.mview_description = this.mview_description;
		temp.mview_dates = this.mview_dates;
		return temp;
	}
		
	public static explicit operator c__rpt_mview (Sybase.PowerBuilder.PBAny v)
	{
		// Array form: the details array sits at position 3, between the message and the title, so
		// the three trailing strings occupy positions 4 to 6, not 3 to 5.
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			Sybase.PowerBuilder.PBUnboundedArray pbUnboundedArray = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
			c__rpt_mview temp = new c__rpt_mview();
			temp.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[1];
			temp.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[2];
			// Taken over as a single array element, without converting the individual details
			// entries inside it.
			temp.mview_dets = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[3];
			temp.mview_title = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[4];
			temp.mview_description = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[5];
			temp.mview_dates = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[6];
			return temp;
		}
		else 
		{
			return (c__rpt_mview)v.Value;
		}
	}
	
	/// <summary>
	/// Adds mview_dets third, matching index 3 in the explicit operator, with the three title
	/// fields after it.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray pbUnboundedArray = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.mview_dets));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.mview_title));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.mview_description));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.mview_dates));
		return pbUnboundedArray;
	}
	
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// The attribute and the constructor argument both name c__rpt_mview_details as the element
	/// type.
	/// </summary>
	[Sybase.PowerBuilder.PBArray(typeof(c__rpt_mview_details))]
	public Sybase.PowerBuilder.PBUnboundedArray mview_dets = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__rpt_mview_details));
	public Sybase.PowerBuilder.PBString mview_title = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString mview_description = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString mview_dates = Sybase.PowerBuilder.PBString.DefaultValue;
	public c__rpt_mview ()
	{
	}
}

/// <summary>
/// The flat layout omits mview_dets, so the struct's order (status, message, title, description,
/// dates) differs from the positions in the array form.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__rpt_mview_ansi
{
	public int ws_status;
	public string ws_message;
	public string mview_title;
	public string mview_description;
	public string mview_dates;
	/// <summary>
	/// Every struct field must be assigned before the return, because ret is not initialised as a
	/// whole.
	/// </summary>
	public static implicit operator c__rpt_mview_ansi(c__rpt_mview other)
	{
		c__rpt_mview_ansi ret;
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		ret.mview_title = (string)other.mview_title;
		ret.mview_description = (string)other.mview_description;
		ret.mview_dates = (string)other.mview_dates;
		return ret;
	}
	
	/// <summary>
	/// Builds a new view whose mview_dets is the fresh array from the field initializer, since the
	/// struct has no details to restore.
	/// </summary>
	public static implicit operator c__rpt_mview(c__rpt_mview_ansi other)
	{
		c__rpt_mview ret = new c__rpt_mview();
		ret.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		ret.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		ret.mview_title = (Sybase.PowerBuilder.PBString)other.mview_title;
		ret.mview_description = (Sybase.PowerBuilder.PBString)other.mview_description;
		ret.mview_dates = (Sybase.PowerBuilder.PBString)other.mview_dates;
		return ret;
	}
}

/// <summary>
/// Unicode counterpart of the ansi struct: the same five fields, with strings marshalled as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__rpt_mview_unicode
{
	public int ws_status;
	public string ws_message;
	public string mview_title;
	public string mview_description;
	public string mview_dates;
	public static implicit operator c__rpt_mview_unicode(c__rpt_mview other)
	{
		c__rpt_mview_unicode ret;
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		ret.mview_title = (string)other.mview_title;
		ret.mview_description = (string)other.mview_description;
		ret.mview_dates = (string)other.mview_dates;
		return ret;
	}
	
	public static implicit operator c__rpt_mview(c__rpt_mview_unicode other)
	{
		c__rpt_mview ret = new c__rpt_mview();
		ret.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		ret.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		ret.mview_title = (Sybase.PowerBuilder.PBString)other.mview_title;
		ret.mview_description = (Sybase.PowerBuilder.PBString)other.mview_description;
		ret.mview_dates = (Sybase.PowerBuilder.PBString)other.mview_dates;
		return ret;
	}
	
}
