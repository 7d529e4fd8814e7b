/// <summary>
/// Carries appointment input as a PowerBuilder runtime structure: a date-time, three strings and
/// two unbounded string arrays. The PBAny cast and ToUnboundedAnyArray map it to and from a 1-based
/// array of six elements in declaration order, with each array field stored as a single nested
/// element. The ANSI and Unicode structs hold only the four scalar fields. A trip through either
/// struct therefore loses appoint_attach and appoint_attach_desc.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("appoint_input", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__appoint_input : Sybase.PowerBuilder.PBStructure
{
	public Sybase.PowerBuilder.PBString appoint_date_guid = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString appoint_comment = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// Initialized to an empty array rather than a default value. Clone calls Clone on this field
	/// directly, so setting it to null would make Clone fail.
	/// </summary>
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))]
	public Sybase.PowerBuilder.PBUnboundedStringArray appoint_attach = new Sybase.PowerBuilder.PBUnboundedStringArray();
	public Sybase.PowerBuilder.PBDateTime appoint_datetime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))]
	public Sybase.PowerBuilder.PBUnboundedStringArray appoint_attach_desc = new Sybase.PowerBuilder.PBUnboundedStringArray();
	public Sybase.PowerBuilder.PBString appoint_guid = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public c__appoint_input() : 
			base()
	{
	}
	
	/// <summary>
	/// The two string arrays go through their own Clone, while the scalar fields are assigned
	/// directly. Replacing those calls with plain assignment would leave the copy and the original
	/// holding the same array objects.
	/// </summary>
	public override object Clone()
	{
		c__appoint_input rtn = (c__appoint_input) base.Clone();
		rtn.appoint_date_guid = this.appoint_date_guid;
		rtn.appoint_comment = this.appoint_comment;
		rtn.appoint_attach = (Sybase.PowerBuilder.PBUnboundedStringArray) this.appoint_attach.Clone();
		rtn.appoint_datetime = this.appoint_datetime;
		rtn.appoint_attach_desc = (Sybase.PowerBuilder.PBUnboundedStringArray) this.appoint_attach_desc.Clone();
		rtn.appoint_guid = this.appoint_guid;
		return rtn;
	}
	
	/// <summary>
	/// Reads fields from 1-based positions: the element at index k + 1 fills the k-th declared
	/// field, so appoint_attach comes from index 3 and appoint_guid from index 6. Elements 3 and 5
	/// are arrays, which are cast through PBArray before being narrowed to the string-array type. A
	/// PBAny that does not hold an array must hold this structure, or the final cast throws.
	/// </summary>
	public static explicit operator c__appoint_input (Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			Sybase.PowerBuilder.PBUnboundedArray arg0 = (Sybase.PowerBuilder.PBUnboundedArray)((Sybase.PowerBuilder.PBArray)v);
			c__appoint_input result =  new c__appoint_input();
			result.appoint_date_guid = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[0 + 1]);
			result.appoint_comment = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[1 + 1]);
			result.appoint_attach = (Sybase.PowerBuilder.PBUnboundedStringArray)((Sybase.PowerBuilder.PBArray)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[2 + 1]));
			result.appoint_datetime = (Sybase.PowerBuilder.PBDateTime)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[3 + 1]);
			result.appoint_attach_desc = (Sybase.PowerBuilder.PBUnboundedStringArray)((Sybase.PowerBuilder.PBArray)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[4 + 1]));
			result.appoint_guid = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[5 + 1]);
			return result;
		}
		else
		{
			return (c__appoint_input)v.Value;
		}
	}
	
	/// <summary>
	/// Must emit the six fields in the same order the PBAny cast reads them. Each string array goes
	/// in as one PBAny element, whatever its length.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		array.Add(new Sybase.PowerBuilder.PBAny(this.appoint_date_guid));
		array.Add(new Sybase.PowerBuilder.PBAny(this.appoint_comment));
		array.Add(new Sybase.PowerBuilder.PBAny(this.appoint_attach));
		array.Add(new Sybase.PowerBuilder.PBAny(this.appoint_datetime));
		array.Add(new Sybase.PowerBuilder.PBAny(this.appoint_attach_desc));
		array.Add(new Sybase.PowerBuilder.PBAny(this.appoint_guid));
		return array;
	}
}
/// <summary>
/// Packed, sequential ANSI layout that holds only the scalar fields. Converting a c__appoint_input
/// to this struct drops both string arrays, and converting back yields the empty arrays created by
/// the field initializers.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__appoint_input_ansi
{
	public string appoint_date_guid;
	public string appoint_comment;
	public System.DateTime appoint_datetime;
	public string appoint_guid;
	
	public static implicit operator c__appoint_input_ansi (c__appoint_input other)
	{
		c__appoint_input_ansi result =  new c__appoint_input_ansi();
		result.appoint_date_guid = (string)other.appoint_date_guid;
		result.appoint_comment = (string)other.appoint_comment;
		result.appoint_datetime = (System.DateTime)other.appoint_datetime;
		result.appoint_guid = (string)other.appoint_guid;
		return result;
	}
	
	public static implicit operator c__appoint_input (c__appoint_input_ansi other)
	{
		c__appoint_input result =  new c__appoint_input();
		result.appoint_date_guid = (Sybase.PowerBuilder.PBString)other.appoint_date_guid;
		result.appoint_comment = (Sybase.PowerBuilder.PBString)other.appoint_comment;
		result.appoint_datetime = (Sybase.PowerBuilder.PBDateTime)other.appoint_datetime;
		result.appoint_guid = (Sybase.PowerBuilder.PBString)other.appoint_guid;
		return result;
	}
}
/// <summary>
/// Unicode counterpart of the ANSI struct. It has the same four fields and loses both string arrays
/// in the same way on conversion.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__appoint_input_unicode
{
	public string appoint_date_guid;
	public string appoint_comment;
	public System.DateTime appoint_datetime;
	public string appoint_guid;
	
	public static implicit operator c__appoint_input_unicode (c__appoint_input other)
	{
		c__appoint_input_unicode result =  new c__appoint_input_unicode();
		result.appoint_date_guid = (string)other.appoint_date_guid;
		result.appoint_comment = (string)other.appoint_comment;
		result.appoint_datetime = (System.DateTime)other.appoint_datetime;
		result.appoint_guid = (string)other.appoint_guid;
		return result;
	}
	
	public static implicit operator c__appoint_input (c__appoint_input_unicode other)
	{
		c__appoint_input result =  new c__appoint_input();
		result.appoint_date_guid = (Sybase.PowerBuilder.PBString)other.appoint_date_guid;
		result.appoint_comment = (Sybase.PowerBuilder.PBString)other.appoint_comment;
		result.appoint_datetime = (Sybase.PowerBuilder.PBDateTime)other.appoint_datetime;
		result.appoint_guid = (Sybase.PowerBuilder.PBString)other.appoint_guid;
		return result;
	}
}
