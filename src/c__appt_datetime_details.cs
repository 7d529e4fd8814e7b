/// <summary>
/// Groups one date with two unbounded arrays, one of times and one of strings, as a PowerBuilder
/// runtime structure. Clone, the PBAny cast and ToUnboundedAnyArray all handle the fields in the
/// order date, times, strings. The cast reads them from 1-based positions 1 to 3. The ANSI and
/// Unicode structs hold only the date, as a .NET DateTime.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("appt_datetime_details", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__appt_datetime_details : Sybase.PowerBuilder.PBStructure
{
	public Sybase.PowerBuilder.PBDate appt_date = Sybase.PowerBuilder.PBDate.DefaultValue;
	/// <summary>
	/// Starts as an empty array. Both arrays are cloned, not assigned, when the structure is
	/// copied.
	/// </summary>
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBTime))]
	public Sybase.PowerBuilder.PBUnboundedTimeArray appt_time = new Sybase.PowerBuilder.PBUnboundedTimeArray();
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))]
	public Sybase.PowerBuilder.PBUnboundedStringArray appt_date_guid = new Sybase.PowerBuilder.PBUnboundedStringArray();
	
	public c__appt_datetime_details() : 
			base()
	{
	}
	
	public override object Clone()
	{
		c__appt_datetime_details rtn = (c__appt_datetime_details) base.Clone();
		rtn.appt_date = this.appt_date;
		rtn.appt_time = (Sybase.PowerBuilder.PBUnboundedTimeArray) this.appt_time.Clone();
		rtn.appt_date_guid = (Sybase.PowerBuilder.PBUnboundedStringArray) this.appt_date_guid.Clone();
		return rtn;
	}
	
	/// <summary>
	/// Position 1 holds a single PBDate, while positions 2 and 3 each hold a whole array that is
	/// cast through PBArray to its typed array class. A PBAny holding anything other than an array
	/// or this structure fails at the final cast.
	/// </summary>
	public static explicit operator c__appt_datetime_details (Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			Sybase.PowerBuilder.PBUnboundedArray arg0 = (Sybase.PowerBuilder.PBUnboundedArray)((Sybase.PowerBuilder.PBArray)v);
			c__appt_datetime_details result =  new c__appt_datetime_details();
			result.appt_date = (Sybase.PowerBuilder.PBDate)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[0 + 1]);
			result.appt_time = (Sybase.PowerBuilder.PBUnboundedTimeArray)((Sybase.PowerBuilder.PBArray)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[1 + 1]));
			result.appt_date_guid = (Sybase.PowerBuilder.PBUnboundedStringArray)((Sybase.PowerBuilder.PBArray)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[2 + 1]));
			return result;
		}
		else
		{
			return (c__appt_datetime_details)v.Value;
		}
	}
	
	/// <summary>
	/// Each array is added as a single element, giving a three-element array whatever the arrays'
	/// lengths. For example, a date with four times still produces exactly three elements.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		array.Add(new Sybase.PowerBuilder.PBAny(this.appt_date));
		array.Add(new Sybase.PowerBuilder.PBAny(this.appt_time));
		array.Add(new Sybase.PowerBuilder.PBAny(this.appt_date_guid));
		return array;
	}
}
/// <summary>
/// Converting to this struct keeps only appt_date, and converting back returns empty time and
/// string arrays. The arrays therefore do not survive a round trip.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__appt_datetime_details_ansi
{
	public System.DateTime appt_date;
	
	public static implicit operator c__appt_datetime_details_ansi (c__appt_datetime_details other)
	{
		c__appt_datetime_details_ansi result =  new c__appt_datetime_details_ansi();
		result.appt_date = (System.DateTime)other.appt_date;
		return result;
	}
	
	public static implicit operator c__appt_datetime_details (c__appt_datetime_details_ansi other)
	{
		c__appt_datetime_details result =  new c__appt_datetime_details();
		result.appt_date = (Sybase.PowerBuilder.PBDate)other.appt_date;
		return result;
	}
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__appt_datetime_details_unicode
{
	public System.DateTime appt_date;
	
	public static implicit operator c__appt_datetime_details_unicode (c__appt_datetime_details other)
	{
		c__appt_datetime_details_unicode result =  new c__appt_datetime_details_unicode();
		result.appt_date = (System.DateTime)other.appt_date;
		return result;
	}
	
	public static implicit operator c__appt_datetime_details (c__appt_datetime_details_unicode other)
	{
		c__appt_datetime_details result =  new c__appt_datetime_details();
		result.appt_date = (Sybase.PowerBuilder.PBDate)other.appt_date;
		return result;
	}
}
