/*
 * Defines a PowerBuilder structure of sixteen fields, including a DataWindow reference and two
 * unbounded arrays, with the same conversions as the other structures: Clone, an explicit operator
 * from PBAny and ToUnboundedAnyArray. The PBAny operator and ToUnboundedAnyArray use one
 * positional order, index 1 to 16 in declaration order, so both must change together with the
 * field list. Clone differs from the other fields' handling by copying the two arrays rather than
 * sharing them.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

/// <summary>
/// Registers the class with the PowerBuilder runtime as the structure type named st_rs_code_ret.
/// </summary>
[PBGroupAttribute("st_rs_code_ret", PBGroupType.Structure,@"c:\devt\merit\belnenor\velsavik.pbl",null)]

public class c__st_rs_code_ret : PBStructure 
{
	public PBString s_return = PBString.DefaultValue ;
	public PBInt s_code_no = PBInt.DefaultValue ;
	public PBString s_key1 = PBString.DefaultValue ;
	public PBString s_key2 = PBString.DefaultValue ;
	public PBString s_key3 = PBString.DefaultValue ;
	public PBString s_key4 = PBString.DefaultValue ;
	public PBString s_key5 = PBString.DefaultValue ;
	/// <summary>
	/// Unlike the other fields, this starts as null and not as a default value, so code reading it
	/// must allow for no DataWindow. Clone copies the reference, so a clone and its original point
	/// to the same DataWindow.
	/// </summary>
	public PBDataWindow s_dw = null;
	public PBString s_heading = PBString.DefaultValue ;
	public PBString s_type = PBString.DefaultValue ;
	public PBString s_op = PBString.DefaultValue ;
	public PBString s_text = PBString.DefaultValue ;
	public PBBoolean s_time_changed = PBBoolean.DefaultValue ;
	public PBString s_time = PBString.DefaultValue ;
	/// <summary>
	/// The attribute records the element type of the unbounded array for the runtime; the array
	/// starts empty rather than null.
	/// </summary>
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray s_array = new PBUnboundedStringArray() ;
	[PBArray(typeof(PBLong))]
	public PBUnboundedLongArray s_narray = new PBUnboundedLongArray() ;


	public c__st_rs_code_ret()
	{
		return ;
	}

	public override object Clone()
	{
		// The cast requires base.Clone to return a c__st_rs_code_ret; any other type would make it
		// throw.
		c__st_rs_code_ret a = (c__st_rs_code_ret)base.Clone() ;

		a.s_return = this.s_return ;
		a.s_code_no = this.s_code_no ;
		a.s_key1 = this.s_key1 ;
		a.s_key2 = this.s_key2 ;
		a.s_key3 = this.s_key3 ;
		a.s_key4 = this.s_key4 ;
		a.s_key5 = this.s_key5 ;
		a.s_dw = this.s_dw ;
		a.s_heading = this.s_heading ;
		a.s_type = this.s_type ;
		a.s_op = this.s_op ;
		a.s_text = this.s_text ;
		a.s_time_changed = this.s_time_changed ;
		a.s_time = this.s_time ;
		// Only the two arrays are cloned, so the copy gets its own array objects and adding
		// elements to the clone's arrays does not change the original's.
		a.s_array = (PBUnboundedStringArray)(this.s_array).Clone() ;
		a.s_narray = (PBUnboundedLongArray)(this.s_narray).Clone() ;

		return a;
    }

    public static explicit operator c__st_rs_code_ret(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
            c__st_rs_code_ret o = new c__st_rs_code_ret();

            o.s_return = (PBString)(PBAny)a[1] ;
            o.s_code_no = (PBInt)(PBAny)a[2] ;
            o.s_key1 = (PBString)(PBAny)a[3] ;
            o.s_key2 = (PBString)(PBAny)a[4] ;
            o.s_key3 = (PBString)(PBAny)a[5] ;
            o.s_key4 = (PBString)(PBAny)a[6] ;
            o.s_key5 = (PBString)(PBAny)a[7] ;
            // The DataWindow is unwrapped in two steps, from PBAny to PBPowerObject and then to
            // PBDataWindow. An element at index 8 that is not a DataWindow throws here.
            o.s_dw = (PBDataWindow)(PBPowerObject)(PBAny)a[8] ;
            o.s_heading = (PBString)(PBAny)a[9] ;
            o.s_type = (PBString)(PBAny)a[10] ;
            o.s_op = (PBString)(PBAny)a[11] ;
            o.s_text = (PBString)(PBAny)a[12] ;
            o.s_time_changed = (PBBoolean)(PBAny)a[13] ;
            o.s_time = (PBString)(PBAny)a[14] ;
            // Positions 15 and 16 hold the arrays. Each is unwrapped through PBArray to its typed
            // unbounded array, in the same order that ToUnboundedAnyArray adds them.
            o.s_array = (PBUnboundedStringArray)(PBArray)(PBAny)a[15] ;
            o.s_narray = (PBUnboundedLongArray)(PBArray)(PBAny)a[16] ;
            return o;
        }
        else
        {
            // A value that is not an unbounded array must already be this structure; otherwise
            // this cast throws.
            return (c__st_rs_code_ret)v.Value;
        }
    }

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray a = new PBUnboundedAnyArray() ;

        a.Add(new PBAny(this.s_return)) ;
        a.Add(new PBAny(this.s_code_no)) ;
        a.Add(new PBAny(this.s_key1)) ;
        a.Add(new PBAny(this.s_key2)) ;
        a.Add(new PBAny(this.s_key3)) ;
        a.Add(new PBAny(this.s_key4)) ;
        a.Add(new PBAny(this.s_key5)) ;
        // The DataWindow is wrapped even when s_dw is still null, so position 8 is always present
        // and the positions of the later fields stay fixed.
        a.Add(new PBAny(this.s_dw)) ;
        a.Add(new PBAny(this.s_heading)) ;
        a.Add(new PBAny(this.s_type)) ;
        a.Add(new PBAny(this.s_op)) ;
        a.Add(new PBAny(this.s_text)) ;
        a.Add(new PBAny(this.s_time_changed)) ;
        a.Add(new PBAny(this.s_time)) ;
        a.Add(new PBAny(this.s_array)) ;
        a.Add(new PBAny(this.s_narray)) ;

		return a ;
	}
}
