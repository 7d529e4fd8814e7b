/*
 * Gives c__keyword_details a sequential, unpadded struct form whose string field marshals as
 * Unicode, with implicit conversions both ways that copy only the keyword value between string and
 * PBString.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;



[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]

public struct c__keyword_details_unicode
{
	
	public string keyword;
	
	
	#region NVOs

	
	#endregion
	
	static public implicit operator c__keyword_details_unicode (c__keyword_details other)
	{
		return new c__keyword_details_unicode ()
		{
			keyword = (string)other.keyword
		};
	}

	static public implicit operator c__keyword_details (c__keyword_details_unicode other)
	{
		c__keyword_details retVal = new c__keyword_details();
		retVal.keyword = (PBString) other.keyword;
		return retVal;
	}

}
