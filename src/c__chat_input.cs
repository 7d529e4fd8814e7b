/// <summary>
/// Carries the to_officer and chat_txt strings as a PowerBuilder structure. It converts to and from
/// the positional any-array form and to ANSI or Unicode flat structs with the same two fields in
/// the same order. Every conversion produces a new object or struct, so later changes on one side
/// are not reflected on the other.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("chat_input", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__chat_input : Sybase.PowerBuilder.PBStructure
{	
	public Sybase.PowerBuilder.PBString to_officer = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString chat_txt = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public c__chat_input() 
	{
	}
	
	public override object Clone()
	{
		c__chat_input clone = (c__chat_input) base.Clone() ;
		
		clone.to_officer = this.to_officer ;
		clone.chat_txt = this.chat_txt ;
		return clone;
	}
	/// <summary>
	/// Position 1 of an any-array is to_officer and position 2 is chat_txt, matching the order
	/// ToUnboundedAnyArray writes. Anything other than an any-array is cast straight to
	/// c__chat_input.
	/// </summary>
	public static explicit operator c__chat_input(Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) 
		{
			Sybase.PowerBuilder.PBUnboundedArray arr = (Sybase.PowerBuilder.PBUnboundedArray) v;
			c__chat_input converted = new c__chat_input();
            converted.to_officer = (Sybase.PowerBuilder.PBString) (Sybase.PowerBuilder.PBAny) arr[1];
            converted.chat_txt = (Sybase.PowerBuilder.PBString) (Sybase.PowerBuilder.PBAny) arr[2];
            return converted ;
		} 
		else 
		{
			return (c__chat_input) v.Value;
		}
	}

	/// <summary>
	/// The order of the Add calls defines the positions the explicit operator reads back. Adding a
	/// field means appending it here and reading it at the next index there.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray arr = new Sybase.PowerBuilder.PBUnboundedAnyArray() ;
		arr.Add(new Sybase.PowerBuilder.PBAny(this.to_officer)) ;
		arr.Add(new Sybase.PowerBuilder.PBAny(this.chat_txt)) ;
		return arr;
	}
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__chat_input_ansi
{	
	public string to_officer ;
	public string chat_txt ;
	
	/// <summary>
	/// If other is null, reading its fields throws NullReferenceException; no null check is made
	/// before copying.
	/// </summary>
	public static implicit operator c__chat_input_ansi(c__chat_input other)
	{
        return new c__chat_input_ansi {
            to_officer = (string) other.to_officer
			,chat_txt = (string) other.chat_txt
        };
     }

	public static implicit operator c__chat_input (c__chat_input_ansi other)
	{
		c__chat_input converted = new c__chat_input() ;
		converted.to_officer = (Sybase.PowerBuilder.PBString) other.to_officer ;
		converted.chat_txt = (Sybase.PowerBuilder.PBString) other.chat_txt ;
		return converted ;
	}
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__chat_input_unicode
{	
	public string to_officer ;
	public string chat_txt ;
	
	public static implicit operator c__chat_input_unicode(c__chat_input other)
	{
        return new c__chat_input_unicode {
            to_officer = (string) other.to_officer
			,chat_txt = (string) other.chat_txt
        };
     }

	/// <summary>
	/// Assigns the struct's strings into a newly constructed structure rather than updating an
	/// existing one.
	/// </summary>
	public static implicit operator c__chat_input (c__chat_input_unicode other)
	{
		c__chat_input converted = new c__chat_input() ;
		converted.to_officer = (Sybase.PowerBuilder.PBString) other.to_officer ;
		converted.chat_txt = (Sybase.PowerBuilder.PBString) other.chat_txt ;
		return converted ;
	}
}
