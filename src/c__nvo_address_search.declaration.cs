/*
 * Turns a PowerBuilder any value into this object, building a new instance from an unbounded any
 * array or casting the wrapped value directly.
 */
using System.Collections; // For stuff like hashtable
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Sybase.PowerBuilder; // For PowerBuilder Exceptions

public partial class c__nvo_address_search : PBNonVisualObject
{
	public static explicit operator c__nvo_address_search(PBAny v)
	{
		if (v.Value is PBUnboundedAnyArray)
		{
			PBUnboundedAnyArray pbUnboundedAnyArray = (PBUnboundedAnyArray)v.Value;
			c__nvo_address_search c__nvo_address_search = new c__nvo_address_search();
			// Only a result above zero counts as success; anything else yields null.
			if (c__nvo_address_search.FromUnboundedAnyArray(pbUnboundedAnyArray) > 0)
			{
				return c__nvo_address_search;
			}
			else
			{
				return null;
			}
		}
		else
		{
			// Other wrapped values are cast directly, so an incompatible type throws
			// InvalidCastException.
			return (c__nvo_address_search)v.Value;
		}
	}
}
