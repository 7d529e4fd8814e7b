/// <summary>
/// Combines a message, a numeric status, an unbounded array of c__appt_datetime_details entries and
/// a location string into one PowerBuilder runtime structure. The PBAny cast rebuilds it from a
/// four-element, 1-based array, and ToUnboundedAnyArray builds that array in the same order, so the
/// two must change together. The ANSI and Unicode structs keep the three scalar fields and leave
/// out the entry array.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("appt_date_list", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__appt_date_list : Sybase.PowerBuilder.PBStructure
{
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	/// <summary>
	/// The element type c__appt_datetime_details is named both in the attribute and in the
	/// constructor argument, so the two must agree.
	/// </summary>
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__appt_datetime_details))]
	public Sybase.PowerBuilder.PBUnboundedArray appt_datetime_dets = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__appt_datetime_details));
	public Sybase.PowerBuilder.PBString appt_location = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public c__appt_date_list() : 
			base()
	{
	}
	
	/// <summary>
	/// Copies the scalar fields by assignment and the entry array through its own Clone. This
	/// avoids sharing this instance's array object, which plain assignment would do.
	/// </summary>
	public override object Clone()
	{
		c__appt_date_list rtn = (c__appt_date_list) base.Clone();
		rtn.ws_message = this.ws_message;
		rtn.ws_status = this.ws_status;
		rtn.appt_datetime_dets = (Sybase.PowerBuilder.PBUnboundedArray) this.appt_datetime_dets.Clone();
		rtn.appt_location = this.appt_location;
		return rtn;
	}
	
	/// <summary>
	/// Each field maps to its position + 1: the message is at index 1, the status at 2, the nested
	/// entry array at 3 and appt_location at 4. Adding a field means adding it at the same position
	/// both here and in ToUnboundedAnyArray.
	/// </summary>
	public static explicit operator c__appt_date_list (Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			Sybase.PowerBuilder.PBUnboundedArray arg0 = (Sybase.PowerBuilder.PBUnboundedArray)((Sybase.PowerBuilder.PBArray)v);
			c__appt_date_list result =  new c__appt_date_list();
			result.ws_message = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[0 + 1]);
			result.ws_status = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[1 + 1]);
			result.appt_datetime_dets = (Sybase.PowerBuilder.PBUnboundedArray)((Sybase.PowerBuilder.PBArray)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[2 + 1]));
			result.appt_location = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[3 + 1]);
			return result;
		}
		else
		{
			return (c__appt_date_list)v.Value;
		}
	}
	
	/// <summary>
	/// The order here defines the array layout that the PBAny cast reads back. appt_datetime_dets
	/// is appended as a single element, which keeps appt_location at position 4.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		array.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
		array.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
		array.Add(new Sybase.PowerBuilder.PBAny(this.appt_datetime_dets));
		array.Add(new Sybase.PowerBuilder.PBAny(this.appt_location));
		return array;
	}
}
/// <summary>
/// Pack=1 removes padding between the string, int and string fields. ws_status is converted from
/// PBLong to int going into this struct and converted back to PBLong coming out.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__appt_date_list_ansi
{
	public string ws_message;
	public int ws_status;
	public string appt_location;
	
	public static implicit operator c__appt_date_list_ansi (c__appt_date_list other)
	{
		c__appt_date_list_ansi result =  new c__appt_date_list_ansi();
		result.ws_message = (string)other.ws_message;
		result.ws_status = (int)other.ws_status;
		result.appt_location = (string)other.appt_location;
		return result;
	}
	
	public static implicit operator c__appt_date_list (c__appt_date_list_ansi other)
	{
		c__appt_date_list result =  new c__appt_date_list();
		result.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		result.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		result.appt_location = (Sybase.PowerBuilder.PBString)other.appt_location;
		return result;
	}
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__appt_date_list_unicode
{
	public string ws_message;
	public int ws_status;
	public string appt_location;
	
	public static implicit operator c__appt_date_list_unicode (c__appt_date_list other)
	{
		c__appt_date_list_unicode result =  new c__appt_date_list_unicode();
		result.ws_message = (string)other.ws_message;
		result.ws_status = (int)other.ws_status;
		result.appt_location = (string)other.appt_location;
		return result;
	}
	
	public static implicit operator c__appt_date_list (c__appt_date_list_unicode other)
	{
		c__appt_date_list result =  new c__appt_date_list();
		result.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		result.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		result.appt_location = (Sybase.PowerBuilder.PBString)other.appt_location;
		return result;
	}
}
