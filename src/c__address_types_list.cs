/*
 * Carries a list of address type details together with a status code and a message, as a
 * PowerBuilder structure. The details are held in an unbounded array typed to
 * c__address_types_details. Clone, the PBAny operator and ToUnboundedAnyArray all handle the same
 * three members in the same order: array, status, message.
 */
using Sybase.PowerBuilder;

    [PBGroupAttribute("address_types_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
    public class c__address_types_list : PBStructure
    {
		public override object Clone()
		{
	 		c__address_types_list o = (c__address_types_list)base.Clone();
 			// The array is replaced with its own Clone() result, while the status and message
 			// values are assigned directly.
 			o.address_types_det =  (PBUnboundedArray)this.address_types_det.Clone();
 			o.ws_status =  this.ws_status;
 			o.ws_message =  this.ws_message;
 			return o;
		}
		public static explicit operator c__address_types_list(PBAny v)
		{
			if (v.Value is PBUnboundedArray)
			{
				PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
				c__address_types_list o = new c__address_types_list(  );
				// Position 1 holds the whole nested array, which must already be an array value,
				// or the cast fails.
				o.address_types_det =  (PBUnboundedArray)(PBArray)(PBAny)a[1];
				o.ws_status =  (PBLong)(PBAny)a[2];
				o.ws_message =  (PBString)(PBAny)a[3];
				return o;
			} else {
				return (c__address_types_list)(v.Value);
			}
		}
		public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray arr__ = new PBUnboundedAnyArray();
			arr__.Add(new PBAny(this.address_types_det));
			arr__.Add(new PBAny(this.ws_status));
			arr__.Add(new PBAny(this.ws_message));
			return arr__;
		}
        /// <summary>
        /// The attribute declares the element type, which matches the type passed to the array's
        /// constructor.
        /// </summary>
        [PBArrayAttribute(typeof(c__address_types_details))]
		public PBUnboundedArray address_types_det = new PBUnboundedArray(typeof(c__address_types_details));
		public PBLong 	ws_status = PBLong.DefaultValue;
		public PBString ws_message = PBString.DefaultValue;
    
        public c__address_types_list( ) 
        {
        }
    }
