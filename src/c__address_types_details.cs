/*
 * Holds one address type code and its description as a PowerBuilder structure, and supports
 * cloning and conversion to and from the untyped any-array form. The explicit PBAny operator and
 * ToUnboundedAnyArray use the same element order: address_type first, address_type_desc second.
 */
using Sybase.PowerBuilder;

    [PBGroupAttribute("address_types_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
    public class c__address_types_details : PBStructure
    {
		public override object Clone()
		{
	 		c__address_types_details o = (c__address_types_details)base.Clone();
 			o.address_type =  this.address_type;
 			o.address_type_desc =  this.address_type_desc;
 			return o;
		}
		public static explicit operator c__address_types_details(PBAny v)
		{
			// An array value is unpacked by position. Any other value is cast directly, which
			// throws InvalidCastException if it holds some other type.
			if (v.Value is PBUnboundedArray)
			{
				PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
				c__address_types_details o = new c__address_types_details(  );
				o.address_type =  (PBString)(PBAny)a[1];
				o.address_type_desc =  (PBString)(PBAny)a[2];
				return o;
			} else {
				return (c__address_types_details)(v.Value);
			}
		}
		public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray arr__ = new PBUnboundedAnyArray();
			arr__.Add(new PBAny(this.address_type));
			arr__.Add(new PBAny(this.address_type_desc));
			return arr__;
		}
        public PBString address_type = PBString.DefaultValue;
        public PBString address_type_desc = PBString.DefaultValue;
    
        public c__address_types_details( ) 
        {
        }
    }
