/// <summary>
/// Pairs a code with its description as a PowerBuilder runtime structure. The structure can be
/// cloned, rebuilt from a PBAny and flattened into a two-element array of PBAny values. One ANSI
/// struct mirrors both strings for native marshalling.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("appt_type_rsn_details", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__appt_type_rsn_details : Sybase.PowerBuilder.PBStructure
{
	public Sybase.PowerBuilder.PBString code_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString code_desc = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public c__appt_type_rsn_details() : 
			base()
	{
	}
	
	/// <summary>
	/// Both fields are strings, and they are assigned directly after the base Clone.
	/// </summary>
	public override object Clone()
	{
		c__appt_type_rsn_details rtn = (c__appt_type_rsn_details) base.Clone();
		rtn.code_code = this.code_code;
		rtn.code_desc = this.code_desc;
		return rtn;
	}
	
	/// <summary>
	/// Index 1 feeds code_code and index 2 feeds code_desc, matching the order ToUnboundedAnyArray
	/// writes. A PBAny holding something other than an array or this structure throws at the cast.
	/// </summary>
	public static explicit operator c__appt_type_rsn_details (Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			Sybase.PowerBuilder.PBUnboundedArray arg0 = (Sybase.PowerBuilder.PBUnboundedArray)((Sybase.PowerBuilder.PBArray)v);
			c__appt_type_rsn_details result =  new c__appt_type_rsn_details();
			result.code_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[0 + 1]);
			result.code_desc = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[1 + 1]);
			return result;
		}
		else
		{
			return (c__appt_type_rsn_details)v.Value;
		}
	}
	
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		array.Add(new Sybase.PowerBuilder.PBAny(this.code_code));
		array.Add(new Sybase.PowerBuilder.PBAny(this.code_desc));
		return array;
	}
}
/// <summary>
/// Sequential, packed layout with CharSet.Ansi, so both strings marshal as single-byte character
/// strings. The two conversions copy both fields in each direction.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__appt_type_rsn_details_ansi
{
	public string code_code;
	public string code_desc;
	
	public static implicit operator c__appt_type_rsn_details_ansi (c__appt_type_rsn_details other)
	{
		c__appt_type_rsn_details_ansi result =  new c__appt_type_rsn_details_ansi();
		result.code_code = (string)other.code_code;
		result.code_desc = (string)other.code_desc;
		return result;
	}
	
	public static implicit operator c__appt_type_rsn_details (c__appt_type_rsn_details_ansi other)
	{
		c__appt_type_rsn_details result =  new c__appt_type_rsn_details();
		result.code_code = (Sybase.PowerBuilder.PBString)other.code_code;
		result.code_desc = (Sybase.PowerBuilder.PBString)other.code_desc;
		return result;
	}
}
