/*
 * Carries one name-search record of 16 fields as a PowerBuilder structure and moves it between
 * three forms. ToUnboundedAnyArray flattens the fields into a 1-based value list, and the explicit
 * conversion from PBAny rebuilds them from the same positions, so the two must change together.
 * The ANSI struct gives a packed, sequential layout for native calls, with name_id as an int,
 * name_ctr as a decimal and the boolean as a short. Its two implicit operators copy every field in
 * each direction. A field added to the class must also be added to Clone, the list conversions and
 * both struct operators.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
	// C# structure external/structs/name_search
	[Sybase.PowerBuilder.PBGroupAttribute("name_search", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__name_search:  Sybase.PowerBuilder.PBStructure
	{
		/// <summary>
		/// Starts from base.Clone() and then assigns each of the 16 fields from this instance, so
		/// the result carries this instance's values rather than whatever base.Clone() produced for
		/// them.
		/// </summary>
		public override object Clone()
		{
			 c__name_search cloned = (c__name_search)base.Clone();
			cloned.name_id = this.name_id;
			cloned.surname = this.surname;
			cloned.given_names = this.given_names;
			cloned.initials = this.initials;
			cloned.pref_title = this.pref_title;
			cloned.telephone = this.telephone;
			cloned.work_phone = this.work_phone;
			cloned.mobile_no = this.mobile_no;
			cloned.fax_no = this.fax_no;
			cloned.email_address = this.email_address;
			cloned.company_name = this.company_name;
			cloned.name_ctr = this.name_ctr;
			cloned.name_origin = this.name_origin;
			cloned.name_origin_code = this.name_origin_code;
			cloned.search_property_rating = this.search_property_rating;
			cloned.full_name = this.full_name;
			return cloned;
		}
		/// <summary>
		/// Accepts either a value list, which is rebuilt field by field, or a PBAny that already
		/// holds this structure.
		/// </summary>
		public static explicit operator c__name_search(Sybase.PowerBuilder.PBAny v) 
		{
			// Indexes start at 1 and must follow the order in ToUnboundedAnyArray: name_id is 1,
			// name_ctr is 12 and full_name is 16.
			if (v.Value is PBUnboundedArray) {
				// The result starts as a new instance, and each list index is read once into
				// exactly one field.
				c__name_search st = new c__name_search();
				PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
				st.name_id = (Sybase.PowerBuilder.PBLong)(PBAny)arr[1];
				st.surname = (Sybase.PowerBuilder.PBString)(PBAny)arr[2];
				st.given_names = (Sybase.PowerBuilder.PBString)(PBAny)arr[3];
				st.initials = (Sybase.PowerBuilder.PBString)(PBAny)arr[4];
				st.pref_title = (Sybase.PowerBuilder.PBString)(PBAny)arr[5];
				st.telephone = (Sybase.PowerBuilder.PBString)(PBAny)arr[6];
				st.work_phone = (Sybase.PowerBuilder.PBString)(PBAny)arr[7];
				st.mobile_no = (Sybase.PowerBuilder.PBString)(PBAny)arr[8];
				st.fax_no = (Sybase.PowerBuilder.PBString)(PBAny)arr[9];
				st.email_address = (Sybase.PowerBuilder.PBString)(PBAny)arr[10];
				st.company_name = (Sybase.PowerBuilder.PBString)(PBAny)arr[11];
				// Position 12 is a decimal and position 15 is a boolean, so a list built with
				// other types at these slots fails the cast.
				st.name_ctr = (Sybase.PowerBuilder.PBDecimal)(PBAny)arr[12];
				st.name_origin = (Sybase.PowerBuilder.PBString)(PBAny)arr[13];
				st.name_origin_code = (Sybase.PowerBuilder.PBString)(PBAny)arr[14];
				st.search_property_rating = (Sybase.PowerBuilder.PBBoolean)(PBAny)arr[15];
				st.full_name = (Sybase.PowerBuilder.PBString)(PBAny)arr[16];
				return st;
			}
			// When the payload is not a list, it is cast straight to this class, and a payload of
			// any other type makes the cast fail.
			return (c__name_search)v.Value;
		}
		/// <summary>
		/// Adds one PBAny per field, 16 in all, so name_id comes back from index 1 and full_name
		/// from index 16.
		/// </summary>
		public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			// This order fixes each value's index for the explicit conversion from PBAny and must
			// not change on its own.
			PBUnboundedAnyArray uaa = new PBUnboundedAnyArray();
			uaa.Add(new PBAny(this.name_id));
			uaa.Add(new PBAny(this.surname));
			uaa.Add(new PBAny(this.given_names));
			uaa.Add(new PBAny(this.initials));
			uaa.Add(new PBAny(this.pref_title));
			uaa.Add(new PBAny(this.telephone));
			uaa.Add(new PBAny(this.work_phone));
			uaa.Add(new PBAny(this.mobile_no));
			uaa.Add(new PBAny(this.fax_no));
			uaa.Add(new PBAny(this.email_address));
			uaa.Add(new PBAny(this.company_name));
			uaa.Add(new PBAny(this.name_ctr));
			uaa.Add(new PBAny(this.name_origin));
			uaa.Add(new PBAny(this.name_origin_code));
			uaa.Add(new PBAny(this.search_property_rating));
			uaa.Add(new PBAny(this.full_name));
			return uaa;
		}
		/// <summary>
		/// Every field except name_ctr starts at its type's DefaultValue, so a field the caller
		/// never sets still holds a value when it is flattened, cloned or converted to the native
		/// struct.
		/// </summary>
		public Sybase.PowerBuilder.PBLong name_id = PBLong.DefaultValue;
		public Sybase.PowerBuilder.PBString surname = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString given_names = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString initials = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString pref_title = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString telephone = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString work_phone = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString mobile_no = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString fax_no = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString email_address = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString company_name = PBString.DefaultValue;
		/// <summary>
		/// name_ctr starts at an explicit decimal zero instead of a type default.
		/// </summary>
		public Sybase.PowerBuilder.PBDecimal name_ctr = new Sybase.PowerBuilder.PBDecimal(((decimal)0));
		public Sybase.PowerBuilder.PBString name_origin = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString name_origin_code = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBBoolean search_property_rating = PBBoolean.DefaultValue;
		public Sybase.PowerBuilder.PBString full_name = PBString.DefaultValue;
	}
	//ANSI structure external C# PBNative.c__name_search struct
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct  c__name_search_ansi
	{
		/// <summary>
		/// With sequential layout and Pack=1, the fields sit one after another with no padding.
		/// Reordering a field or changing its type moves every later offset the native side reads.
		/// name_id carries the PBLong as a 32-bit int.
		/// </summary>
		public int name_id;
		public string surname;
		public string given_names;
		public string initials;
		public string pref_title;
		public string telephone;
		public string work_phone;
		public string mobile_no;
		public string fax_no;
		public string email_address;
		public string company_name;
		/// <summary>
		/// name_ctr travels as System.Decimal and is wrapped back as PBDecimal on return, so the
		/// class's starting value of decimal zero arrives as 0.
		/// </summary>
		public decimal name_ctr;
		public string name_origin;
		public string name_origin_code;
		/// <summary>
		/// The boolean is passed as a 16-bit value, 1 for true and 0 for false.
		/// </summary>
		public short search_property_rating;
		public string full_name;

		/// <summary>
		/// Builds the native struct in one initializer. The strings, name_id and name_ctr rely on
		/// implicit conversions, and only the boolean needs explicit handling.
		/// </summary>
		public static implicit operator c__name_search_ansi(c__name_search other)
		{
			// Only true maps to 1, and every other value, including false, maps to 0.
			return new c__name_search_ansi() { name_id = other.name_id,  surname = other.surname,  given_names = other.given_names,  initials = other.initials,  pref_title = other.pref_title,  telephone = other.telephone,  work_phone = other.work_phone,  mobile_no = other.mobile_no,  fax_no = other.fax_no,  email_address = other.email_address,  company_name = other.company_name,  name_ctr = other.name_ctr,  name_origin = other.name_origin,  name_origin_code = other.name_origin_code,  search_property_rating = (short)((bool)(other.search_property_rating == (Sybase.PowerBuilder.PBBoolean)true) ? Sybase.PowerBuilder.PBInt.One : Sybase.PowerBuilder.PBInt.Zero),  full_name = other.full_name};
		}
		/// <summary>
		/// Starts from a new instance and wraps each native value back in its PowerBuilder type.
		/// Every field is assigned here, so all starting values from the field initializers are
		/// overwritten.
		/// </summary>
		public static implicit operator c__name_search(c__name_search_ansi other)
		{
			c__name_search __obj = new c__name_search();
			__obj.name_id = (Sybase.PowerBuilder.PBLong)other.name_id;
			__obj.surname = (Sybase.PowerBuilder.PBString)other.surname;
			__obj.given_names = (Sybase.PowerBuilder.PBString)other.given_names;
			__obj.initials = (Sybase.PowerBuilder.PBString)other.initials;
			__obj.pref_title = (Sybase.PowerBuilder.PBString)other.pref_title;
			__obj.telephone = (Sybase.PowerBuilder.PBString)other.telephone;
			__obj.work_phone = (Sybase.PowerBuilder.PBString)other.work_phone;
			__obj.mobile_no = (Sybase.PowerBuilder.PBString)other.mobile_no;
			__obj.fax_no = (Sybase.PowerBuilder.PBString)other.fax_no;
			__obj.email_address = (Sybase.PowerBuilder.PBString)other.email_address;
			__obj.company_name = (Sybase.PowerBuilder.PBString)other.company_name;
			// The native decimal is cast back to PBDecimal, the reverse of the implicit conversion
			// used when the struct is built.
			__obj.name_ctr = (Sybase.PowerBuilder.PBDecimal)other.name_ctr;
			__obj.name_origin = (Sybase.PowerBuilder.PBString)other.name_origin;
			__obj.name_origin_code = (Sybase.PowerBuilder.PBString)other.name_origin_code;
			// Any nonzero native value reads as true. For example, 2 becomes True, so a round trip
			// from native to class and back returns 1.
			__obj.search_property_rating = other.search_property_rating == 0 ? Sybase.PowerBuilder.PBBoolean.False : Sybase.PowerBuilder.PBBoolean.True;
			__obj.full_name = (Sybase.PowerBuilder.PBString)other.full_name;
			return __obj;
		}
	}
