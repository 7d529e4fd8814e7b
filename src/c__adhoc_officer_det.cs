/*
 * Represents one officer entry as a PowerBuilder structure: a position number, a required action
 * and an officer string. Clone copies the three fields onto the base clone. The PBAny operator
 * reads positions 1 to 3 in the order ToUnboundedAnyArray writes them, so a round trip through the
 * any-array form keeps each value in its slot.
 */
using Sybase.PowerBuilder;

    [PBGroupAttribute("adhoc_officer_det", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
    public class c__adhoc_officer_det : PBStructure
    {
		public override object Clone()
		{
	 		c__adhoc_officer_det o = (c__adhoc_officer_det)base.Clone();
 			o.position_no =  this.position_no;
 			o.action_reqd =  this.action_reqd;
 			o.officer =  this.officer;
 			return o;
		}
		public static explicit operator c__adhoc_officer_det(PBAny v)
		{
			if (v.Value is PBUnboundedArray)
			{
				PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
				c__adhoc_officer_det o = new c__adhoc_officer_det(  );
				o.position_no =  (PBLong)(PBAny)a[1];
				o.action_reqd =  (PBString)(PBAny)a[2];
				o.officer =  (PBString)(PBAny)a[3];
				return o;
			} else {
				// A value that is not an array must already be this type. A null Value casts to
				// null.
				return (c__adhoc_officer_det)(v.Value);
			}
		}
		public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray arr__ = new PBUnboundedAnyArray();
			arr__.Add(new PBAny(this.position_no));
			arr__.Add(new PBAny(this.action_reqd));
			arr__.Add(new PBAny(this.officer));
			return arr__;
		}
        public PBLong 	position_no = PBLong.DefaultValue;
        public PBString action_reqd = PBString.DefaultValue;
        public PBString officer = PBString.DefaultValue;
    
        public c__adhoc_officer_det( ) 
        {
        }
    }
