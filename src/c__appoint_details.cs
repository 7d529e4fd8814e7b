/// <summary>
/// Holds five appointment values (one date-time and four strings) as a PowerBuilder runtime
/// structure and moves them between three forms. The explicit cast from PBAny rebuilds it from a
/// 1-based unbounded array. ToUnboundedAnyArray produces that same array in the same field order,
/// so the two methods must change together. The two packed, sequential structs copy the same fields
/// to and from plain .NET DateTime and string values; they differ only in whether strings marshal
/// as ANSI or Unicode.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("appoint_details", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__appoint_details : Sybase.PowerBuilder.PBStructure
{
	public Sybase.PowerBuilder.PBDateTime appoint_datetime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
	public Sybase.PowerBuilder.PBString appoint_type = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString appoint_reason = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString appoint_location = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString appoint_guid = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public c__appoint_details() : 
			base()
	{
	}
	
	/// <summary>
	/// Starts from the base structure's Clone, then reassigns every field from this instance. All
	/// five fields here are scalar, so none of them needs its own Clone call.
	/// </summary>
	public override object Clone()
	{
		c__appoint_details rtn = (c__appoint_details) base.Clone();
		rtn.appoint_datetime = this.appoint_datetime;
		rtn.appoint_type = this.appoint_type;
		rtn.appoint_reason = this.appoint_reason;
		rtn.appoint_location = this.appoint_location;
		rtn.appoint_guid = this.appoint_guid;
		return rtn;
	}
	
	/// <summary>
	/// Accepts either form a structure can take inside a PBAny: an unbounded array of its fields,
	/// or the structure object itself. Any other value in the PBAny makes the final cast throw
	/// InvalidCastException, and a null Value casts to null.
	/// </summary>
	public static explicit operator c__appoint_details (Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			Sybase.PowerBuilder.PBUnboundedArray arg0 = (Sybase.PowerBuilder.PBUnboundedArray)((Sybase.PowerBuilder.PBArray)v);
			c__appoint_details result =  new c__appoint_details();
			// Array positions are 1-based, so the k-th declared field (counting from 0) sits at
			// index k + 1. For example, appoint_reason is the third field and is read from index
			// 3. Each element is cast through PBAny before it is converted to the field's type.
			result.appoint_datetime = (Sybase.PowerBuilder.PBDateTime)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[0 + 1]);
			result.appoint_type = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[1 + 1]);
			result.appoint_reason = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[2 + 1]);
			result.appoint_location = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[3 + 1]);
			result.appoint_guid = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[4 + 1]);
			return result;
		}
		else
		{
			return (c__appoint_details)v.Value;
		}
	}
	
	/// <summary>
	/// Wraps each field in a PBAny and appends it in declaration order. Element 1 is
	/// appoint_datetime and element 5 is appoint_guid, which is the exact layout the PBAny cast
	/// reads back.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		array.Add(new Sybase.PowerBuilder.PBAny(this.appoint_datetime));
		array.Add(new Sybase.PowerBuilder.PBAny(this.appoint_type));
		array.Add(new Sybase.PowerBuilder.PBAny(this.appoint_reason));
		array.Add(new Sybase.PowerBuilder.PBAny(this.appoint_location));
		array.Add(new Sybase.PowerBuilder.PBAny(this.appoint_guid));
		return array;
	}
}
/// <summary>
/// Sequential layout with Pack=1 fixes the field order and removes padding. CharSet.Ansi makes the
/// string fields marshal as single-byte character strings when this struct crosses to native code.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__appoint_details_ansi
{
	public System.DateTime appoint_datetime;
	public string appoint_type;
	public string appoint_reason;
	public string appoint_location;
	public string appoint_guid;
	
	public static implicit operator c__appoint_details_ansi (c__appoint_details other)
	{
		c__appoint_details_ansi result =  new c__appoint_details_ansi();
		result.appoint_datetime = (System.DateTime)other.appoint_datetime;
		result.appoint_type = (string)other.appoint_type;
		result.appoint_reason = (string)other.appoint_reason;
		result.appoint_location = (string)other.appoint_location;
		result.appoint_guid = (string)other.appoint_guid;
		return result;
	}
	
	public static implicit operator c__appoint_details (c__appoint_details_ansi other)
	{
		c__appoint_details result =  new c__appoint_details();
		result.appoint_datetime = (Sybase.PowerBuilder.PBDateTime)other.appoint_datetime;
		result.appoint_type = (Sybase.PowerBuilder.PBString)other.appoint_type;
		result.appoint_reason = (Sybase.PowerBuilder.PBString)other.appoint_reason;
		result.appoint_location = (Sybase.PowerBuilder.PBString)other.appoint_location;
		result.appoint_guid = (Sybase.PowerBuilder.PBString)other.appoint_guid;
		return result;
	}
}
/// <summary>
/// Has the same fields and conversions as the ANSI struct. Only CharSet.Unicode differs, so the
/// strings marshal as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__appoint_details_unicode
{
	public System.DateTime appoint_datetime;
	public string appoint_type;
	public string appoint_reason;
	public string appoint_location;
	public string appoint_guid;
	
	public static implicit operator c__appoint_details_unicode (c__appoint_details other)
	{
		c__appoint_details_unicode result =  new c__appoint_details_unicode();
		result.appoint_datetime = (System.DateTime)other.appoint_datetime;
		result.appoint_type = (string)other.appoint_type;
		result.appoint_reason = (string)other.appoint_reason;
		result.appoint_location = (string)other.appoint_location;
		result.appoint_guid = (string)other.appoint_guid;
		return result;
	}
	
	public static implicit operator c__appoint_details (c__appoint_details_unicode other)
	{
		c__appoint_details result =  new c__appoint_details();
		result.appoint_datetime = (Sybase.PowerBuilder.PBDateTime)other.appoint_datetime;
		result.appoint_type = (Sybase.PowerBuilder.PBString)other.appoint_type;
		result.appoint_reason = (Sybase.PowerBuilder.PBString)other.appoint_reason;
		result.appoint_location = (Sybase.PowerBuilder.PBString)other.appoint_location;
		result.appoint_guid = (Sybase.PowerBuilder.PBString)other.appoint_guid;
		return result;
	}
}
