/*
 * Defines a PowerBuilder structure of nineteen name and contact fields and moves it between three
 * forms: a copy made by Clone, a PBAny holding either the structure itself or an unbounded array
 * of its field values, and an unbounded Any array built from the fields. The explicit operator
 * from PBAny and ToUnboundedAnyArray share one positional order, in which the k-th declared field
 * sits at array index k, starting from 1. The field order in both methods must therefore stay in
 * step with the declarations, or a round trip places values in the wrong fields or fails on a type
 * cast.
 */
using Sybase.PowerBuilder;

/// <summary>
/// Registers the class with the PowerBuilder runtime as the structure type named st_rs_chk_name.
/// </summary>
[PBGroupAttribute("st_rs_chk_name", PBGroupType.Structure,@"c:\devt\merit\belnenor\velsavik.pbl",null)]

public class c__st_rs_chk_name : PBStructure 
{
	/// <summary>
	/// Every field starts at its type's DefaultValue, so a new instance never has an unset string
	/// or long.
	/// </summary>
	public PBString s_surname = PBString.DefaultValue ;
	public PBString s_given = PBString.DefaultValue ;
	public PBString s_inits = PBString.DefaultValue ;
	public PBString s_title = PBString.DefaultValue ;
	public PBString s_name_type = PBString.DefaultValue ;
	public PBLong s_name_id = PBLong.DefaultValue ;
	public PBLong s_address_id = PBLong.DefaultValue ;
	public PBLong s_other_id = PBLong.DefaultValue ;
	public PBString s_officer = PBString.DefaultValue ;
	public PBString s_company = PBString.DefaultValue ;
	public PBString s_phone = PBString.DefaultValue ;
	public PBString s_return = PBString.DefaultValue ;
	public PBString s_work = PBString.DefaultValue ;
	public PBString s_mobile = PBString.DefaultValue ;
	public PBString s_fax = PBString.DefaultValue ;
	public PBString s_email = PBString.DefaultValue ;
	public PBLong s_name_ctr = PBLong.DefaultValue ;
	public PBString s_srch_id = PBString.DefaultValue ;
	public PBString s_mode = PBString.DefaultValue ;


	public c__st_rs_chk_name()
	{
		return ;
	}

	/// <summary>
	/// Produces a copy whose fields are assigned directly from this instance.
	/// </summary>
	public override object Clone()
	{
		// The cast requires base.Clone to return an instance of this class; if it returns any
		// other type, the cast throws.
		c__st_rs_chk_name a = (c__st_rs_chk_name)base.Clone() ;

		a.s_surname = this.s_surname ;
		a.s_given = this.s_given ;
		a.s_inits = this.s_inits ;
		a.s_title = this.s_title ;
		a.s_name_type = this.s_name_type ;
		a.s_name_id = this.s_name_id ;
		a.s_address_id = this.s_address_id ;
		a.s_other_id = this.s_other_id ;
		a.s_officer = this.s_officer ;
		a.s_company = this.s_company ;
		a.s_phone = this.s_phone ;
		a.s_return = this.s_return ;
		a.s_work = this.s_work ;
		a.s_mobile = this.s_mobile ;
		a.s_fax = this.s_fax ;
		a.s_email = this.s_email ;
		a.s_name_ctr = this.s_name_ctr ;
		a.s_srch_id = this.s_srch_id ;
		a.s_mode = this.s_mode ;

		return a;
    }

    /// <summary>
    /// Accepts two shapes of PBAny: an unbounded array of field values, which is unpacked into a
    /// new structure, or a value that is already this structure.
    /// </summary>
    public static explicit operator c__st_rs_chk_name(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
            c__st_rs_chk_name o = new c__st_rs_chk_name();

            // Indices are 1-based: a[1] is the surname and a[19] is the mode, matching the order
            // in which ToUnboundedAnyArray adds them. Each element is unwrapped as PBAny and then
            // cast to the field's own type, so an element of the wrong type throws.
            o.s_surname = (PBString)(PBAny)a[1] ;
            o.s_given = (PBString)(PBAny)a[2] ;
            o.s_inits = (PBString)(PBAny)a[3] ;
            o.s_title = (PBString)(PBAny)a[4] ;
            o.s_name_type = (PBString)(PBAny)a[5] ;
            o.s_name_id = (PBLong)(PBAny)a[6] ;
            o.s_address_id = (PBLong)(PBAny)a[7] ;
            o.s_other_id = (PBLong)(PBAny)a[8] ;
            o.s_officer = (PBString)(PBAny)a[9] ;
            o.s_company = (PBString)(PBAny)a[10] ;
            o.s_phone = (PBString)(PBAny)a[11] ;
            o.s_return = (PBString)(PBAny)a[12] ;
            o.s_work = (PBString)(PBAny)a[13] ;
            o.s_mobile = (PBString)(PBAny)a[14] ;
            o.s_fax = (PBString)(PBAny)a[15] ;
            o.s_email = (PBString)(PBAny)a[16] ;
            o.s_name_ctr = (PBLong)(PBAny)a[17] ;
            o.s_srch_id = (PBString)(PBAny)a[18] ;
            o.s_mode = (PBString)(PBAny)a[19] ;
            return o;
        }
        else
        {
            // Anything other than an unbounded array must already be a c__st_rs_chk_name;
            // otherwise this cast throws.
            return (c__st_rs_chk_name)v.Value;
        }
    }

	/// <summary>
	/// Wraps each field in a PBAny in declaration order, which is the same order the PBAny
	/// conversion reads back from index 1 to 19.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray a = new PBUnboundedAnyArray() ;

        a.Add(new PBAny(this.s_surname)) ;
        a.Add(new PBAny(this.s_given)) ;
        a.Add(new PBAny(this.s_inits)) ;
        a.Add(new PBAny(this.s_title)) ;
        a.Add(new PBAny(this.s_name_type)) ;
        a.Add(new PBAny(this.s_name_id)) ;
        a.Add(new PBAny(this.s_address_id)) ;
        a.Add(new PBAny(this.s_other_id)) ;
        a.Add(new PBAny(this.s_officer)) ;
        a.Add(new PBAny(this.s_company)) ;
        a.Add(new PBAny(this.s_phone)) ;
        a.Add(new PBAny(this.s_return)) ;
        a.Add(new PBAny(this.s_work)) ;
        a.Add(new PBAny(this.s_mobile)) ;
        a.Add(new PBAny(this.s_fax)) ;
        a.Add(new PBAny(this.s_email)) ;
        a.Add(new PBAny(this.s_name_ctr)) ;
        a.Add(new PBAny(this.s_srch_id)) ;
        a.Add(new PBAny(this.s_mode)) ;

		return a ;
	}
}
