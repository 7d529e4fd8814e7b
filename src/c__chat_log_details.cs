/// <summary>
/// Represents one chat log entry as a PowerBuilder structure with four strings and a PBDateTime. It
/// converts to and from the positional any-array form and to ANSI or Unicode flat structs, where
/// the timestamp becomes a System.DateTime. Data leaves through ToUnboundedAnyArray or an implicit
/// struct conversion and returns through the explicit PBAny operator or the reverse implicit
/// conversion, each building a new object. The five fields keep the same order in all three shapes,
/// and the positional form relies on that order.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("chat_log_details", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__chat_log_details : Sybase.PowerBuilder.PBStructure
{	
	public Sybase.PowerBuilder.PBString from_officer_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString from_officer_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString chat_txt = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// The only non-string field, and the one member whose type changes between the PowerBuilder
	/// structure and the flat structs.
	/// </summary>
	public Sybase.PowerBuilder.PBDateTime chat_datetime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
	public Sybase.PowerBuilder.PBString chat_status = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public c__chat_log_details() 
	{
	}
	
	/// <summary>
	/// All five fields are copied by plain assignment; there is no array member needing its own
	/// Clone.
	/// </summary>
	public override object Clone()
	{
		c__chat_log_details clone = (c__chat_log_details) base.Clone() ;
		
		clone.from_officer_code = this.from_officer_code ;
		clone.from_officer_name = this.from_officer_name ;
		clone.chat_txt = this.chat_txt ;
		clone.chat_datetime = this.chat_datetime ;
		clone.chat_status = this.chat_status ;
		return clone;
	}
	/// <summary>
	/// Worked example: an any-array built by ToUnboundedAnyArray holds from_officer_code at 1,
	/// from_officer_name at 2, chat_txt at 3, chat_datetime at 4 and chat_status at 5. Each slot is
	/// cast to the matching PowerBuilder type, and a null Value returns null.
	/// </summary>
	public static explicit operator c__chat_log_details(Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) 
		{
			Sybase.PowerBuilder.PBUnboundedArray arr = (Sybase.PowerBuilder.PBUnboundedArray) v;
			c__chat_log_details converted = new c__chat_log_details();
            converted.from_officer_code = (Sybase.PowerBuilder.PBString) (Sybase.PowerBuilder.PBAny) arr[1];
            converted.from_officer_name = (Sybase.PowerBuilder.PBString) (Sybase.PowerBuilder.PBAny) arr[2];
            converted.chat_txt = (Sybase.PowerBuilder.PBString) (Sybase.PowerBuilder.PBAny) arr[3];
            converted.chat_datetime = (Sybase.PowerBuilder.PBDateTime) (Sybase.PowerBuilder.PBAny) arr[4];
            converted.chat_status = (Sybase.PowerBuilder.PBString) (Sybase.PowerBuilder.PBAny) arr[5];
            return converted ;
		} 
		else 
		{
			return (c__chat_log_details) v.Value;
		}
	}

	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray arr = new Sybase.PowerBuilder.PBUnboundedAnyArray() ;
		arr.Add(new Sybase.PowerBuilder.PBAny(this.from_officer_code)) ;
		arr.Add(new Sybase.PowerBuilder.PBAny(this.from_officer_name)) ;
		arr.Add(new Sybase.PowerBuilder.PBAny(this.chat_txt)) ;
		arr.Add(new Sybase.PowerBuilder.PBAny(this.chat_datetime)) ;
		arr.Add(new Sybase.PowerBuilder.PBAny(this.chat_status)) ;
		return arr;
	}
}
/// <summary>
/// Fields mirror the structure's order so the native layout lines up with it. The Unicode version
/// below differs only in marshalling the four strings as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__chat_log_details_ansi
{	
	public string from_officer_code ;
	public string from_officer_name ;
	public string chat_txt ;
	public System.DateTime chat_datetime ;
	public string chat_status ;
	
	/// <summary>
	/// Casts PBDateTime to System.DateTime through the library's conversion. A null other throws
	/// NullReferenceException before any field is set.
	/// </summary>
	public static implicit operator c__chat_log_details_ansi(c__chat_log_details other)
	{
        return new c__chat_log_details_ansi {
            from_officer_code = (string) other.from_officer_code
			,from_officer_name = (string) other.from_officer_name
			,chat_txt = (string) other.chat_txt
			,chat_datetime = (System.DateTime) other.chat_datetime
			,chat_status = (string) other.chat_status
        };
     }

	public static implicit operator c__chat_log_details (c__chat_log_details_ansi other)
	{
		c__chat_log_details converted = new c__chat_log_details() ;
		converted.from_officer_code = (Sybase.PowerBuilder.PBString) other.from_officer_code ;
		converted.from_officer_name = (Sybase.PowerBuilder.PBString) other.from_officer_name ;
		converted.chat_txt = (Sybase.PowerBuilder.PBString) other.chat_txt ;
		converted.chat_datetime = (Sybase.PowerBuilder.PBDateTime) other.chat_datetime ;
		converted.chat_status = (Sybase.PowerBuilder.PBString) other.chat_status ;
		return converted ;
	}
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__chat_log_details_unicode
{	
	public string from_officer_code ;
	public string from_officer_name ;
	public string chat_txt ;
	public System.DateTime chat_datetime ;
	public string chat_status ;
	
	public static implicit operator c__chat_log_details_unicode(c__chat_log_details other)
	{
        return new c__chat_log_details_unicode {
            from_officer_code = (string) other.from_officer_code
			,from_officer_name = (string) other.from_officer_name
			,chat_txt = (string) other.chat_txt
			,chat_datetime = (System.DateTime) other.chat_datetime
			,chat_status = (string) other.chat_status
        };
     }

	/// <summary>
	/// Mirrors the ANSI conversion back: every field, including the DateTime, is wrapped in its
	/// PowerBuilder type on a newly constructed structure.
	/// </summary>
	public static implicit operator c__chat_log_details (c__chat_log_details_unicode other)
	{
		c__chat_log_details converted = new c__chat_log_details() ;
		converted.from_officer_code = (Sybase.PowerBuilder.PBString) other.from_officer_code ;
		converted.from_officer_name = (Sybase.PowerBuilder.PBString) other.from_officer_name ;
		converted.chat_txt = (Sybase.PowerBuilder.PBString) other.chat_txt ;
		converted.chat_datetime = (Sybase.PowerBuilder.PBDateTime) other.chat_datetime ;
		converted.chat_status = (Sybase.PowerBuilder.PBString) other.chat_status ;
		return converted ;
	}
}
