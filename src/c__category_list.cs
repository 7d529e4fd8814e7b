/// <summary>
/// Holds a PowerBuilder structure made of an unbounded array of category detail entries plus a
/// status number and a message. It converts to and from the generic PowerBuilder any-array form and
/// to flat ANSI or Unicode structs. ToUnboundedAnyArray and the explicit PBAny operator must agree
/// on field order, since the operator reads positions 1 to 3 as categories, ws_message and
/// ws_status. The two flat structs carry only the message and status, so the categories array is
/// lost when a value passes through them.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("category_list", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__category_list : Sybase.PowerBuilder.PBStructure
{	
	[Sybase.PowerBuilder.PBArray(typeof(c__category_det))]
	public Sybase.PowerBuilder.PBUnboundedArray categories = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__category_det));
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	
	public c__category_list() 
	{
	}
	
	/// <summary>
	/// Copies the array with its own Clone so that the clone holds a separate array object. The
	/// message and status are assigned directly.
	/// </summary>
	public override object Clone()
	{
		c__category_list clone = (c__category_list) base.Clone() ;
		
		clone.categories = (Sybase.PowerBuilder.PBUnboundedArray) this.categories.Clone() ;
		clone.ws_message = this.ws_message ;
		clone.ws_status = this.ws_status ;
		return clone;
	}
	/// <summary>
	/// Accepts either a positional any-array, unpacked with PowerBuilder's 1-based indexes, or a
	/// boxed c__category_list, which is cast back. A null Value falls to the else branch and yields
	/// null, and a value of any other type throws InvalidCastException.
	/// </summary>
	public static explicit operator c__category_list(Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) 
		{
			Sybase.PowerBuilder.PBUnboundedArray arr = (Sybase.PowerBuilder.PBUnboundedArray) v;
			c__category_list converted = new c__category_list();
            converted.categories = (Sybase.PowerBuilder.PBUnboundedArray) (Sybase.PowerBuilder.PBAny) arr[1];
            converted.ws_message = (Sybase.PowerBuilder.PBString) (Sybase.PowerBuilder.PBAny) arr[2];
            converted.ws_status = (Sybase.PowerBuilder.PBLong) (Sybase.PowerBuilder.PBAny) arr[3];
            return converted ;
		} 
		else 
		{
			return (c__category_list) v.Value;
		}
	}

	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray arr = new Sybase.PowerBuilder.PBUnboundedAnyArray() ;
		arr.Add(new Sybase.PowerBuilder.PBAny(this.categories)) ;
		arr.Add(new Sybase.PowerBuilder.PBAny(this.ws_message)) ;
		arr.Add(new Sybase.PowerBuilder.PBAny(this.ws_status)) ;
		return arr;
	}
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__category_list_ansi
{	
	public string ws_message ;
	public int ws_status ;
	
	public static implicit operator c__category_list_ansi(c__category_list other)
	{
        return new c__category_list_ansi {
            ws_message = (string) other.ws_message
			,ws_status = (int) other.ws_status
        };
     }

	/// <summary>
	/// Converting back from either flat struct yields a new structure whose categories field is the
	/// empty array created by the field initializer.
	/// </summary>
	public static implicit operator c__category_list (c__category_list_ansi other)
	{
		c__category_list converted = new c__category_list() ;
		converted.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message ;
		converted.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status ;
		return converted ;
	}
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__category_list_unicode
{	
	public string ws_message ;
	public int ws_status ;
	
	public static implicit operator c__category_list_unicode(c__category_list other)
	{
        return new c__category_list_unicode {
            ws_message = (string) other.ws_message
			,ws_status = (int) other.ws_status
        };
     }

	/// <summary>
	/// Same conversion as the ANSI struct; only the character set used to marshal ws_message
	/// differs.
	/// </summary>
	public static implicit operator c__category_list (c__category_list_unicode other)
	{
		c__category_list converted = new c__category_list() ;
		converted.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message ;
		converted.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status ;
		return converted ;
	}
}
