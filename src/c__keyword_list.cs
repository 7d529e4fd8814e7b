/*
 * Holds a list of c__keyword_details entries with a message string and a status number, and
 * converts between this object and a three-element PBUnboundedAnyArray. ToUnboundedAnyArray writes
 * the fields in declaration order, and the PBAny cast reads them back from indices 1 to 3 in that
 * same order, so the two must change together.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;

[PBGroup("keyword_list",PBGroupType.Structure,@"c:\devt\merit\belnenor\talrotec.pbl",null)]
public class c__keyword_list : PBStructure
{
	/// <summary>
	/// The attribute names the same element type that the array constructor is given.
	/// </summary>
	[PBArray(typeof(c__keyword_details))]
	public PBUnboundedArray keyword_det = new PBUnboundedArray(typeof(c__keyword_details));
	public PBString ws_message = PBString.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;

	#region NVOs

	#endregion

	#region Methods

	#region Clone

	public override Object Clone ()
	{
		c__keyword_list retVal = (c__keyword_list) base.Clone();
		// The array gets its own Clone call, while the other two fields are assigned directly.
		retVal.keyword_det = (PBUnboundedArray) (this.keyword_det).Clone();
		retVal.ws_message = this.ws_message;
		retVal.ws_status = this.ws_status;
		return retVal;
	}

	#endregion


	#region Cast operators

	
	static public explicit operator c__keyword_list (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arrVal = (PBUnboundedArray) (PBArray) v;
			c__keyword_list retVal = new c__keyword_list ();
			retVal.keyword_det = (PBUnboundedArray) (PBArray)(PBAny)((PBArray) arrVal)[1] ;
			retVal.ws_message = (PBString) (PBAny)((PBArray) arrVal)[2] ;
			retVal.ws_status = (PBLong) (PBAny)((PBArray) arrVal)[3] ;
			return retVal;
		}
		else
		{
			// Any value that is not an unbounded array is cast straight to this class, so a value
			// of another type throws InvalidCastException.
			return (c__keyword_list) v.Value;
		}
	}

	#endregion

	#region To*Array Methods
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray u = new PBUnboundedAnyArray();
		u.Add (new PBAny (this.keyword_det));
		u.Add (new PBAny (this.ws_message));
		u.Add (new PBAny (this.ws_status));
		return u;
	}

	#endregion



	#endregion

	#region Constructors

	/// <summary>
	/// Every field keeps the value from its initializer.
	/// </summary>
	public c__keyword_list ()
	{}

	#endregion
}
