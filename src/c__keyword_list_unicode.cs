/*
 * Packed, sequential struct form of c__keyword_list whose string field marshals as Unicode. It
 * carries only ws_message and ws_status, so converting back builds a new c__keyword_list whose
 * keyword_det keeps the array its field initializer made.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;



[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]

public struct c__keyword_list_unicode
{
	
	public string ws_message;
	public int ws_status;
	
	
	#region NVOs

	
	#endregion
	
	static public implicit operator c__keyword_list_unicode (c__keyword_list other)
	{
		return new c__keyword_list_unicode ()
		{
			ws_message = (string)other.ws_message,
			ws_status = (int)other.ws_status
		};
	}

	static public implicit operator c__keyword_list (c__keyword_list_unicode other)
	{
		c__keyword_list retVal = new c__keyword_list();
		retVal.ws_message = (PBString) other.ws_message;
		retVal.ws_status = (PBLong) other.ws_status;
		return retVal;
	}

}
