/*
 * Defines the PB-typed structure for a new-service request and two native-layout mirrors of it.
 * The class can be rebuilt from a PBAny in one of two ways: by casting a boxed instance, or by
 * reading an unbounded array whose positions 1 to 5 follow the field order. ToUnboundedAnyArray
 * writes the fields back in that same order, so the two methods must change together. The ANSI and
 * Unicode structs copy the five fields to plain .NET types and back through implicit conversions,
 * and differ only in character set.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

	[PBGroupAttribute("portal_new_service_input", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__portal_new_service_input : PBStructure
	{
		#region auto attributes
		public PBString service_type = PBString.DefaultValue;
		public PBString rates_no = PBString.DefaultValue;
		public PBString property_address = PBString.DefaultValue;
		public PBString rate_payer_name = PBString.DefaultValue;
		/// <summary>
		/// Unlike the string fields, the amount is built explicitly with a zero value instead of
		/// taking a DefaultValue.
		/// </summary>
		public PBDecimal rate_amt = new PBDecimal(new decimal(0),2);
		#endregion

		#region constructor
		public c__portal_new_service_input()
		{
		}
		#endregion

		#region public functions

		/// <summary>
		/// Starts from the base clone and then reassigns each field. A field added to the class but
		/// left out here keeps whatever the base clone gave it.
		/// </summary>
		public override object Clone()
		{
			c__portal_new_service_input other = (c__portal_new_service_input)base.Clone();
			other.service_type = this.service_type;
			other.rates_no = this.rates_no;
			other.property_address = this.property_address;
			other.rate_payer_name = this.rate_payer_name;
			other.rate_amt = this.rate_amt;
			return other;
		}

		/// <summary>
		/// An unbounded array is read by position, array[1] to array[5] in field order. Any other
		/// value is cast directly, which throws InvalidCastException if it is neither this type nor
		/// null.
		/// </summary>
		public static explicit operator  c__portal_new_service_input(PBAny v)
		{
			if (v.Value is PBUnboundedArray)
			{
				PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
				c__portal_new_service_input structure = new c__portal_new_service_input();
				structure.service_type = (PBString)(PBAny)array[1];
				structure.rates_no = (PBString)(PBAny)array[2];
				structure.property_address = (PBString)(PBAny)array[3];
				structure.rate_payer_name = (PBString)(PBAny)array[4];
				structure.rate_amt = (PBDecimal)(PBAny)array[5];
				return structure;
			}
			else
				return (c__portal_new_service_input)v.Value;
		}
		/// <summary>
		/// Adds the fields in declaration order, matching the positions the PBAny conversion reads:
		/// service_type first, rate_amt last.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
			arr.Add(new PBAny(this.service_type));
			arr.Add(new PBAny(this.rates_no));
			arr.Add(new PBAny(this.property_address));
			arr.Add(new PBAny(this.rate_payer_name));
			arr.Add(new PBAny(this.rate_amt));
			return arr;
		}
		#endregion
	}

	/// <summary>
	/// The default CharSet makes strings marshal as ANSI. With Pack = 1, field order must match the
	/// native side.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct c__portal_new_service_input_ansi
	{
		public string service_type;
		public string rates_no;
		public string property_address;
		public string rate_payer_name;
		/// <summary>
		/// The amount is a decimal on both sides, and the conversion back wraps it in a new
		/// PBDecimal.
		/// </summary>
		public decimal rate_amt;
		public static implicit operator c__portal_new_service_input_ansi(c__portal_new_service_input other)
		{
			return new c__portal_new_service_input_ansi(){service_type = (string) other.service_type
							, rates_no = (string) other.rates_no
							, property_address = (string) other.property_address
							, rate_payer_name = (string) other.rate_payer_name
							, rate_amt = (decimal) other.rate_amt
							};
		}
		
		public static implicit operator c__portal_new_service_input(c__portal_new_service_input_ansi other)
		{
			c__portal_new_service_input a = new c__portal_new_service_input();
			a.service_type = (PBString) other.service_type;
			a.rates_no = (PBString) other.rates_no;
			a.property_address = (PBString) other.property_address;
			a.rate_payer_name = (PBString) other.rate_payer_name;
			a.rate_amt = (PBDecimal) other.rate_amt;
			return a;
		}
	}

	/// <summary>
	/// Unicode twin of the ANSI struct; only the string marshalling differs.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
	public struct c__portal_new_service_input_unicode
	{
		public string service_type;
		public string rates_no;
		public string property_address;
		public string rate_payer_name;
		public decimal rate_amt;
		public static implicit operator c__portal_new_service_input_unicode(c__portal_new_service_input other)
		{
			return new c__portal_new_service_input_unicode(){service_type = (string) other.service_type
							, rates_no = (string) other.rates_no
							, property_address = (string) other.property_address
							, rate_payer_name = (string) other.rate_payer_name
							, rate_amt = (decimal) other.rate_amt
							};
		}
		
		public static implicit operator c__portal_new_service_input(c__portal_new_service_input_unicode other)
		{
			c__portal_new_service_input a = new c__portal_new_service_input();
			a.service_type = (PBString) other.service_type;
			a.rates_no = (PBString) other.rates_no;
			a.property_address = (PBString) other.property_address;
			a.rate_payer_name = (PBString) other.rate_payer_name;
			a.rate_amt = (PBDecimal) other.rate_amt;
			return a;
		}
	}
