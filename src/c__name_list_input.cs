/*
 * Holds one record of 24 name, contact, request and date-range values as a PowerBuilder structure,
 * and converts it between three shapes: the managed PBStructure class, a positional any-array, and
 * two sequential, byte-packed structs for native calls. ToUnboundedAnyArray writes the fields in
 * declaration order, and the array branch of the PBAny cast reads them back in that same order, so
 * one rebuilds what the other flattens. The ANSI and Unicode structs differ only in the character
 * set their strings marshal with, and each converts implicitly in both directions with the class.
 * All shapes share one field order, so adding, removing or moving a field means editing every list
 * in this file together.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
	// C# structure external/structs/name_list_input
	[Sybase.PowerBuilder.PBGroupAttribute("name_list_input", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__name_list_input:  Sybase.PowerBuilder.PBStructure
	{
		/// <summary>
		/// Builds the copy in two steps: the base class makes the new instance, then every field is
		/// assigned from this one.
		/// </summary>
		public override object Clone()
		{
			 // The cast assumes base.Clone returns an object of this runtime type; if it returned
			 // anything else, the cast would throw here.
			 c__name_list_input cloned = (c__name_list_input)base.Clone();
			// Each field is listed by hand, so a field added to the class but left out of this
			// list is not set by this method.
			cloned.surname = this.surname;
			cloned.given_name = this.given_name;
			cloned.officer_code = this.officer_code;
			cloned.company = this.company;
			cloned.email = this.email;
			cloned.name_type = this.name_type;
			cloned.phone_no = this.phone_no;
			cloned.work_no = this.work_no;
			cloned.mobile_no = this.mobile_no;
			// request_id is the only numeric field; its PBLong value is assigned like the strings
			// and dates around it.
			cloned.request_id = this.request_id;
			cloned.priority_code = this.priority_code;
			cloned.status_code = this.status_code;
			cloned.division_code = this.division_code;
			cloned.department_code = this.department_code;
			cloned.provider = this.provider;
			cloned.service_code = this.service_code;
			cloned.request_code = this.request_code;
			cloned.function_code = this.function_code;
			cloned.request_date_from = this.request_date_from;
			cloned.request_date_to = this.request_date_to;
			cloned.due_date_from = this.due_date_from;
			cloned.due_date_to = this.due_date_to;
			cloned.status_date_from = this.status_date_from;
			cloned.status_date_to = this.status_date_to;
			return cloned;
		}
		/// <summary>
		/// Accepts two kinds of PBAny: one wrapping a positional array, as produced by
		/// ToUnboundedAnyArray, or one wrapping an instance of this class.
		/// </summary>
		public static explicit operator c__name_list_input(Sybase.PowerBuilder.PBAny v) 
		{
			// Only the array form is unpacked field by field; any other payload falls through to
			// the direct cast below.
			if (v.Value is PBUnboundedArray) {
				c__name_list_input st = new c__name_list_input();
				// A fresh instance is filled here, so fields are never shared with an existing
				// structure object, only with the array's elements.
				PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
				// Indexing starts at 1, matching the first Add in ToUnboundedAnyArray: arr[1] is
				// surname, arr[10] is request_id, and arr[24] is status_date_to.
				st.surname = (Sybase.PowerBuilder.PBString)(PBAny)arr[1];
				st.given_name = (Sybase.PowerBuilder.PBString)(PBAny)arr[2];
				st.officer_code = (Sybase.PowerBuilder.PBString)(PBAny)arr[3];
				st.company = (Sybase.PowerBuilder.PBString)(PBAny)arr[4];
				st.email = (Sybase.PowerBuilder.PBString)(PBAny)arr[5];
				st.name_type = (Sybase.PowerBuilder.PBString)(PBAny)arr[6];
				st.phone_no = (Sybase.PowerBuilder.PBString)(PBAny)arr[7];
				st.work_no = (Sybase.PowerBuilder.PBString)(PBAny)arr[8];
				st.mobile_no = (Sybase.PowerBuilder.PBString)(PBAny)arr[9];
				// Position 10 must hold a long-typed value, because it is cast to PBLong while
				// every other position below 19 is cast to PBString.
				st.request_id = (Sybase.PowerBuilder.PBLong)(PBAny)arr[10];
				st.priority_code = (Sybase.PowerBuilder.PBString)(PBAny)arr[11];
				st.status_code = (Sybase.PowerBuilder.PBString)(PBAny)arr[12];
				st.division_code = (Sybase.PowerBuilder.PBString)(PBAny)arr[13];
				st.department_code = (Sybase.PowerBuilder.PBString)(PBAny)arr[14];
				st.provider = (Sybase.PowerBuilder.PBString)(PBAny)arr[15];
				st.service_code = (Sybase.PowerBuilder.PBString)(PBAny)arr[16];
				st.request_code = (Sybase.PowerBuilder.PBString)(PBAny)arr[17];
				st.function_code = (Sybase.PowerBuilder.PBString)(PBAny)arr[18];
				// Positions 19 to 24 are the six date bounds, read as three from/to pairs in the
				// order request, due, status.
				st.request_date_from = (Sybase.PowerBuilder.PBDate)(PBAny)arr[19];
				st.request_date_to = (Sybase.PowerBuilder.PBDate)(PBAny)arr[20];
				st.due_date_from = (Sybase.PowerBuilder.PBDate)(PBAny)arr[21];
				st.due_date_to = (Sybase.PowerBuilder.PBDate)(PBAny)arr[22];
				st.status_date_from = (Sybase.PowerBuilder.PBDate)(PBAny)arr[23];
				st.status_date_to = (Sybase.PowerBuilder.PBDate)(PBAny)arr[24];
				return st;
			}
			// A null Value passes the is test as false and is returned as null by this cast; a
			// Value of an unrelated type makes the cast throw InvalidCastException.
			return (c__name_list_input)v.Value;
		}
		/// <summary>
		/// Flattens the structure into 24 any-wrapped values, the format that the array branch of
		/// the PBAny cast reads back.
		/// </summary>
		public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray uaa = new PBUnboundedAnyArray();
			// Add order is the positional contract: the first Add lands at index 1 for the reader
			// above.
			uaa.Add(new PBAny(this.surname));
			uaa.Add(new PBAny(this.given_name));
			uaa.Add(new PBAny(this.officer_code));
			uaa.Add(new PBAny(this.company));
			uaa.Add(new PBAny(this.email));
			uaa.Add(new PBAny(this.name_type));
			uaa.Add(new PBAny(this.phone_no));
			uaa.Add(new PBAny(this.work_no));
			uaa.Add(new PBAny(this.mobile_no));
			// The tenth entry, request_id, keeps its PBLong type inside the PBAny, so the reader's
			// PBLong cast at position 10 matches it.
			uaa.Add(new PBAny(this.request_id));
			uaa.Add(new PBAny(this.priority_code));
			uaa.Add(new PBAny(this.status_code));
			uaa.Add(new PBAny(this.division_code));
			uaa.Add(new PBAny(this.department_code));
			uaa.Add(new PBAny(this.provider));
			uaa.Add(new PBAny(this.service_code));
			uaa.Add(new PBAny(this.request_code));
			uaa.Add(new PBAny(this.function_code));
			// The last six entries are the date pairs, in the same order the reader expects at
			// positions 19 to 24.
			uaa.Add(new PBAny(this.request_date_from));
			uaa.Add(new PBAny(this.request_date_to));
			uaa.Add(new PBAny(this.due_date_from));
			uaa.Add(new PBAny(this.due_date_to));
			uaa.Add(new PBAny(this.status_date_from));
			uaa.Add(new PBAny(this.status_date_to));
			// The result is a new array built on each call and holds the field values as they were
			// when it was made.
			return uaa;
		}
		/// <summary>
		/// Every field starts at its type's DefaultValue, so a newly created instance, including
		/// those made by the ansi and unicode conversions, begins from defaults before its fields
		/// are assigned.
		/// </summary>
		public Sybase.PowerBuilder.PBString surname = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString given_name = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString officer_code = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString company = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString email = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString name_type = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString phone_no = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString work_no = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString mobile_no = PBString.DefaultValue;
		/// <summary>
		/// request_id is the single PBLong member; the native structs carry it as a 32-bit int.
		/// </summary>
		public Sybase.PowerBuilder.PBLong request_id = PBLong.DefaultValue;
		public Sybase.PowerBuilder.PBString priority_code = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString status_code = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString division_code = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString department_code = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString provider = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString service_code = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString request_code = PBString.DefaultValue;
		public Sybase.PowerBuilder.PBString function_code = PBString.DefaultValue;
		/// <summary>
		/// The six PBDate members form from/to pairs for request, due and status dates.
		/// </summary>
		public Sybase.PowerBuilder.PBDate request_date_from = PBDate.DefaultValue;
		public Sybase.PowerBuilder.PBDate request_date_to = PBDate.DefaultValue;
		public Sybase.PowerBuilder.PBDate due_date_from = PBDate.DefaultValue;
		public Sybase.PowerBuilder.PBDate due_date_to = PBDate.DefaultValue;
		public Sybase.PowerBuilder.PBDate status_date_from = PBDate.DefaultValue;
		public Sybase.PowerBuilder.PBDate status_date_to = PBDate.DefaultValue;
	}
	//ANSI structure external C# PBNative.c__name_list_input struct
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct  c__name_list_input_ansi
	{
		/// <summary>
		/// Sequential layout with Pack=1 fixes the native field order and removes padding, so these
		/// declarations must stay in the class's field order for native callers to read them
		/// correctly.
		/// </summary>
		public string surname;
		public string given_name;
		public string officer_code;
		public string company;
		public string email;
		public string name_type;
		public string phone_no;
		public string work_no;
		public string mobile_no;
		/// <summary>
		/// Declared as int, so request_id occupies 32 bits in the native layout; it is filled from
		/// the class's PBLong field by the conversion below.
		/// </summary>
		public int request_id;
		public string priority_code;
		public string status_code;
		public string division_code;
		public string department_code;
		public string provider;
		public string service_code;
		public string request_code;
		public string function_code;
		/// <summary>
		/// The six dates are held as System.DateTime here and converted from PBDate with explicit
		/// casts in the operator below.
		/// </summary>
		public System.DateTime request_date_from;
		public System.DateTime request_date_to;
		public System.DateTime due_date_from;
		public System.DateTime due_date_to;
		public System.DateTime status_date_from;
		public System.DateTime status_date_to;

		/// <summary>
		/// Copies all 24 fields into a new ANSI struct; the strings and request_id are assigned
		/// directly, which relies on implicit conversions from PBString and PBLong, while the dates
		/// use explicit DateTime casts.
		/// </summary>
		public static implicit operator c__name_list_input_ansi(c__name_list_input other)
		{
			// Because the struct is built with an object initializer, any member left out of this
			// list keeps its default value.
			return new c__name_list_input_ansi() { surname = other.surname,  given_name = other.given_name,  officer_code = other.officer_code,  company = other.company,  email = other.email,  name_type = other.name_type,  phone_no = other.phone_no,  work_no = other.work_no,  mobile_no = other.mobile_no,  request_id = other.request_id,  priority_code = other.priority_code,  status_code = other.status_code,  division_code = other.division_code,  department_code = other.department_code,  provider = other.provider,  service_code = other.service_code,  request_code = other.request_code,  function_code = other.function_code,  request_date_from = (System.DateTime)other.request_date_from,  request_date_to = (System.DateTime)other.request_date_to,  due_date_from = (System.DateTime)other.due_date_from,  due_date_to = (System.DateTime)other.due_date_to,  status_date_from = (System.DateTime)other.status_date_from,  status_date_to = (System.DateTime)other.status_date_to};
		}
		/// <summary>
		/// Rebuilds a managed structure from the native ANSI layout, converting each plain value
		/// back into its PowerBuilder wrapper type.
		/// </summary>
		public static implicit operator c__name_list_input(c__name_list_input_ansi other)
		{
			// Starting from a new instance means the result shares no state with any earlier class
			// object passed through the opposite conversion.
			c__name_list_input __obj = new c__name_list_input();
			__obj.surname = (Sybase.PowerBuilder.PBString)other.surname;
			__obj.given_name = (Sybase.PowerBuilder.PBString)other.given_name;
			__obj.officer_code = (Sybase.PowerBuilder.PBString)other.officer_code;
			__obj.company = (Sybase.PowerBuilder.PBString)other.company;
			__obj.email = (Sybase.PowerBuilder.PBString)other.email;
			__obj.name_type = (Sybase.PowerBuilder.PBString)other.name_type;
			__obj.phone_no = (Sybase.PowerBuilder.PBString)other.phone_no;
			__obj.work_no = (Sybase.PowerBuilder.PBString)other.work_no;
			__obj.mobile_no = (Sybase.PowerBuilder.PBString)other.mobile_no;
			// The 32-bit int is widened back into PBLong here, reversing the conversion above.
			__obj.request_id = (Sybase.PowerBuilder.PBLong)other.request_id;
			__obj.priority_code = (Sybase.PowerBuilder.PBString)other.priority_code;
			__obj.status_code = (Sybase.PowerBuilder.PBString)other.status_code;
			__obj.division_code = (Sybase.PowerBuilder.PBString)other.division_code;
			__obj.department_code = (Sybase.PowerBuilder.PBString)other.department_code;
			__obj.provider = (Sybase.PowerBuilder.PBString)other.provider;
			__obj.service_code = (Sybase.PowerBuilder.PBString)other.service_code;
			__obj.request_code = (Sybase.PowerBuilder.PBString)other.request_code;
			__obj.function_code = (Sybase.PowerBuilder.PBString)other.function_code;
			// The six DateTime values are cast back to PBDate in the same pair order used
			// throughout the file.
			__obj.request_date_from = (Sybase.PowerBuilder.PBDate)other.request_date_from;
			__obj.request_date_to = (Sybase.PowerBuilder.PBDate)other.request_date_to;
			__obj.due_date_from = (Sybase.PowerBuilder.PBDate)other.due_date_from;
			__obj.due_date_to = (Sybase.PowerBuilder.PBDate)other.due_date_to;
			__obj.status_date_from = (Sybase.PowerBuilder.PBDate)other.status_date_from;
			__obj.status_date_to = (Sybase.PowerBuilder.PBDate)other.status_date_to;
			return __obj;
		}
	}
	
	//Unicode structure external C# PBNative.c__name_list_input struct
	[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
	public struct  c__name_list_input_unicode
	{
		/// <summary>
		/// Same members and order as the ANSI struct; only CharSet.Unicode differs, so strings
		/// marshal as UTF-16 rather than as ANSI text.
		/// </summary>
		public string surname;
		public string given_name;
		public string officer_code;
		public string company;
		public string email;
		public string name_type;
		public string phone_no;
		public string work_no;
		public string mobile_no;
		/// <summary>
		/// As in the ANSI struct, request_id is a 32-bit int placed tenth in the layout.
		/// </summary>
		public int request_id;
		public string priority_code;
		public string status_code;
		public string division_code;
		public string department_code;
		public string provider;
		public string service_code;
		public string request_code;
		public string function_code;
		public System.DateTime request_date_from;
		public System.DateTime request_date_to;
		public System.DateTime due_date_from;
		public System.DateTime due_date_to;
		public System.DateTime status_date_from;
		public System.DateTime status_date_to;

		/// <summary>
		/// Same field mapping as the ANSI conversion, so both native structs carry identical values
		/// and differ only in how their strings are marshalled.
		/// </summary>
		public static implicit operator c__name_list_input_unicode(c__name_list_input other)
		{
			return new c__name_list_input_unicode() { surname = other.surname,  given_name = other.given_name,  officer_code = other.officer_code,  company = other.company,  email = other.email,  name_type = other.name_type,  phone_no = other.phone_no,  work_no = other.work_no,  mobile_no = other.mobile_no,  request_id = other.request_id,  priority_code = other.priority_code,  status_code = other.status_code,  division_code = other.division_code,  department_code = other.department_code,  provider = other.provider,  service_code = other.service_code,  request_code = other.request_code,  function_code = other.function_code,  request_date_from = (System.DateTime)other.request_date_from,  request_date_to = (System.DateTime)other.request_date_to,  due_date_from = (System.DateTime)other.due_date_from,  due_date_to = (System.DateTime)other.due_date_to,  status_date_from = (System.DateTime)other.status_date_from,  status_date_to = (System.DateTime)other.status_date_to};
		}
		/// <summary>
		/// Mirrors the ANSI-to-class conversion field for field, so either native form converts
		/// back to the same managed structure.
		/// </summary>
		public static implicit operator c__name_list_input(c__name_list_input_unicode other)
		{
			c__name_list_input __obj = new c__name_list_input();
			__obj.surname = (Sybase.PowerBuilder.PBString)other.surname;
			__obj.given_name = (Sybase.PowerBuilder.PBString)other.given_name;
			__obj.officer_code = (Sybase.PowerBuilder.PBString)other.officer_code;
			__obj.company = (Sybase.PowerBuilder.PBString)other.company;
			__obj.email = (Sybase.PowerBuilder.PBString)other.email;
			__obj.name_type = (Sybase.PowerBuilder.PBString)other.name_type;
			__obj.phone_no = (Sybase.PowerBuilder.PBString)other.phone_no;
			__obj.work_no = (Sybase.PowerBuilder.PBString)other.work_no;
			__obj.mobile_no = (Sybase.PowerBuilder.PBString)other.mobile_no;
			__obj.request_id = (Sybase.PowerBuilder.PBLong)other.request_id;
			__obj.priority_code = (Sybase.PowerBuilder.PBString)other.priority_code;
			__obj.status_code = (Sybase.PowerBuilder.PBString)other.status_code;
			__obj.division_code = (Sybase.PowerBuilder.PBString)other.division_code;
			__obj.department_code = (Sybase.PowerBuilder.PBString)other.department_code;
			__obj.provider = (Sybase.PowerBuilder.PBString)other.provider;
			__obj.service_code = (Sybase.PowerBuilder.PBString)other.service_code;
			__obj.request_code = (Sybase.PowerBuilder.PBString)other.request_code;
			__obj.function_code = (Sybase.PowerBuilder.PBString)other.function_code;
			__obj.request_date_from = (Sybase.PowerBuilder.PBDate)other.request_date_from;
			__obj.request_date_to = (Sybase.PowerBuilder.PBDate)other.request_date_to;
			__obj.due_date_from = (Sybase.PowerBuilder.PBDate)other.due_date_from;
			__obj.due_date_to = (Sybase.PowerBuilder.PBDate)other.due_date_to;
			__obj.status_date_from = (Sybase.PowerBuilder.PBDate)other.status_date_from;
			__obj.status_date_to = (Sybase.PowerBuilder.PBDate)other.status_date_to;
			// The returned object is always a new instance, so changing it does not affect the
			// struct it was built from.
			return __obj;
		}
	}
