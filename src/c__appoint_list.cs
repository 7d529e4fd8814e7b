/// <summary>
/// Bundles a message, a numeric status and an unbounded array of c__appoint_details records as a
/// PowerBuilder runtime structure. The PBAny cast and ToUnboundedAnyArray convert it to and from a
/// three-element, 1-based array, with the record array stored as one nested element. The ANSI and
/// Unicode structs carry only the message and status, and they map the status to a 32-bit int.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("appoint_list", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__appoint_list : Sybase.PowerBuilder.PBStructure
{
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	/// <summary>
	/// The element type c__appoint_details is given both in the attribute and in the constructor
	/// argument.
	/// </summary>
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__appoint_details))]
	public Sybase.PowerBuilder.PBUnboundedArray appoint_dets = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__appoint_details));
	
	public c__appoint_list() : 
			base()
	{
	}
	
	/// <summary>
	/// The record array goes through its own Clone, while the message and status are assigned
	/// directly. Plain assignment of the array would leave both structures holding one array
	/// object.
	/// </summary>
	public override object Clone()
	{
		c__appoint_list rtn = (c__appoint_list) base.Clone();
		rtn.ws_message = this.ws_message;
		rtn.ws_status = this.ws_status;
		rtn.appoint_dets = (Sybase.PowerBuilder.PBUnboundedArray) this.appoint_dets.Clone();
		return rtn;
	}
	
	/// <summary>
	/// Index 1 holds ws_message, index 2 holds ws_status and index 3 holds the nested record array.
	/// Any other PBAny content must already be a c__appoint_list, or the cast throws.
	/// </summary>
	public static explicit operator c__appoint_list (Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			Sybase.PowerBuilder.PBUnboundedArray arg0 = (Sybase.PowerBuilder.PBUnboundedArray)((Sybase.PowerBuilder.PBArray)v);
			c__appoint_list result =  new c__appoint_list();
			result.ws_message = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[0 + 1]);
			result.ws_status = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[1 + 1]);
			result.appoint_dets = (Sybase.PowerBuilder.PBUnboundedArray)((Sybase.PowerBuilder.PBArray)((Sybase.PowerBuilder.PBAny) ((Sybase.PowerBuilder.PBArray)arg0)[2 + 1]));
			return result;
		}
		else
		{
			return (c__appoint_list)v.Value;
		}
	}
	
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		array.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
		array.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
		array.Add(new Sybase.PowerBuilder.PBAny(this.appoint_dets));
		return array;
	}
}
/// <summary>
/// The records in appoint_dets have no field here. A round trip through this struct or its Unicode
/// counterpart therefore returns an empty appoint_dets array.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__appoint_list_ansi
{
	public string ws_message;
	public int ws_status;
	
	public static implicit operator c__appoint_list_ansi (c__appoint_list other)
	{
		c__appoint_list_ansi result =  new c__appoint_list_ansi();
		result.ws_message = (string)other.ws_message;
		result.ws_status = (int)other.ws_status;
		return result;
	}
	
	public static implicit operator c__appoint_list (c__appoint_list_ansi other)
	{
		c__appoint_list result =  new c__appoint_list();
		result.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		result.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		return result;
	}
}
/// <summary>
/// Identical to the ANSI struct, except that its strings marshal as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__appoint_list_unicode
{
	public string ws_message;
	public int ws_status;
	
	public static implicit operator c__appoint_list_unicode (c__appoint_list other)
	{
		c__appoint_list_unicode result =  new c__appoint_list_unicode();
		result.ws_message = (string)other.ws_message;
		result.ws_status = (int)other.ws_status;
		return result;
	}
	
	public static implicit operator c__appoint_list (c__appoint_list_unicode other)
	{
		c__appoint_list result =  new c__appoint_list();
		result.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		result.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		return result;
	}
}
