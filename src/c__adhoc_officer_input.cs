/*
 * Holds an ad hoc officer input as a PowerBuilder structure. It has the same position number,
 * action and officer fields as c__adhoc_officer_det, plus a prompt_for_time string. No conversion
 * between the two structures exists here, and the four members travel through the any-array form
 * at positions 1 to 4.
 */
using Sybase.PowerBuilder;

    [PBGroupAttribute("adhoc_officer_input", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
    public class c__adhoc_officer_input : PBStructure
    {
		public override object Clone()
		{
	 		c__adhoc_officer_input o = (c__adhoc_officer_input)base.Clone();
 			o.position_no =  this.position_no;
 			o.action_reqd =  this.action_reqd;
 			o.officer =  this.officer;
 			o.prompt_for_time =  this.prompt_for_time;
 			return o;
		}
		public static explicit operator c__adhoc_officer_input(PBAny v)
		{
			if (v.Value is PBUnboundedArray)
			{
				PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
				c__adhoc_officer_input o = new c__adhoc_officer_input(  );
				o.position_no =  (PBLong)(PBAny)a[1];
				o.action_reqd =  (PBString)(PBAny)a[2];
				o.officer =  (PBString)(PBAny)a[3];
				// prompt_for_time sits at position 4, the last element that ToUnboundedAnyArray
				// adds. A new member should go after it in both methods so that the existing
				// positions still line up.
				o.prompt_for_time =  (PBString)(PBAny)a[4];
				return o;
			} else {
				return (c__adhoc_officer_input)(v.Value);
			}
		}
		public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray arr__ = new PBUnboundedAnyArray();
			arr__.Add(new PBAny(this.position_no));
			arr__.Add(new PBAny(this.action_reqd));
			arr__.Add(new PBAny(this.officer));
			arr__.Add(new PBAny(this.prompt_for_time));
			return arr__;
		}
        public PBLong 	position_no = PBLong.DefaultValue;
        public PBString action_reqd = PBString.DefaultValue;
        public PBString officer = PBString.DefaultValue;
        public PBString prompt_for_time = PBString.DefaultValue;
    
        public c__adhoc_officer_input( ) 
        {
        }
    }
