/// <summary>
/// Holds a list of centre detail entries with a status number and a message. It converts between
/// the PowerBuilder structure, the positional any-array form and flat ANSI or Unicode structs.
/// Unlike the category list, the positional order here is centre_det, ws_status, ws_message: status
/// sits at position 2 and message at position 3. The flat structs carry only status and message, so
/// centre_det is dropped on the way out and comes back as an empty array.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("centre_list", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__centre_list : Sybase.PowerBuilder.PBStructure
{	
	[Sybase.PowerBuilder.PBArray(typeof(c__centre_details))]
	public Sybase.PowerBuilder.PBUnboundedArray centre_det = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__centre_details));
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
	
	public c__centre_list() 
	{
	}
	
	/// <summary>
	/// Clones the array so the clone holds its own array object; status and message are assigned
	/// directly.
	/// </summary>
	public override object Clone()
	{
		c__centre_list clone = (c__centre_list) base.Clone() ;
		
		clone.centre_det = (Sybase.PowerBuilder.PBUnboundedArray) this.centre_det.Clone() ;
		clone.ws_status = this.ws_status ;
		clone.ws_message = this.ws_message ;
		return clone;
	}
	/// <summary>
	/// For an any-array, arr[2] is cast to PBLong and arr[3] to PBString, matching the order
	/// ToUnboundedAnyArray writes. A boxed c__centre_list is cast directly, and a null Value yields
	/// null.
	/// </summary>
	public static explicit operator c__centre_list(Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) 
		{
			Sybase.PowerBuilder.PBUnboundedArray arr = (Sybase.PowerBuilder.PBUnboundedArray) v;
			c__centre_list converted = new c__centre_list();
            converted.centre_det = (Sybase.PowerBuilder.PBUnboundedArray) (Sybase.PowerBuilder.PBAny) arr[1];
            converted.ws_status = (Sybase.PowerBuilder.PBLong) (Sybase.PowerBuilder.PBAny) arr[2];
            converted.ws_message = (Sybase.PowerBuilder.PBString) (Sybase.PowerBuilder.PBAny) arr[3];
            return converted ;
		} 
		else 
		{
			return (c__centre_list) v.Value;
		}
	}

	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray arr = new Sybase.PowerBuilder.PBUnboundedAnyArray() ;
		arr.Add(new Sybase.PowerBuilder.PBAny(this.centre_det)) ;
		arr.Add(new Sybase.PowerBuilder.PBAny(this.ws_status)) ;
		arr.Add(new Sybase.PowerBuilder.PBAny(this.ws_message)) ;
		return arr;
	}
}
/// <summary>
/// With Pack = 1, the string reference follows the 4-byte int directly with no alignment padding,
/// so the native side must expect the same packed layout.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__centre_list_ansi
{	
	public int ws_status ;
	public string ws_message ;
	
	public static implicit operator c__centre_list_ansi(c__centre_list other)
	{
        return new c__centre_list_ansi {
            ws_status = (int) other.ws_status
			,ws_message = (string) other.ws_message
        };
     }

	public static implicit operator c__centre_list (c__centre_list_ansi other)
	{
		c__centre_list converted = new c__centre_list() ;
		converted.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status ;
		converted.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message ;
		return converted ;
	}
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__centre_list_unicode
{	
	public int ws_status ;
	public string ws_message ;
	
	public static implicit operator c__centre_list_unicode(c__centre_list other)
	{
        return new c__centre_list_unicode {
            ws_status = (int) other.ws_status
			,ws_message = (string) other.ws_message
        };
     }

	public static implicit operator c__centre_list (c__centre_list_unicode other)
	{
		c__centre_list converted = new c__centre_list() ;
		converted.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status ;
		converted.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message ;
		return converted ;
	}
}
