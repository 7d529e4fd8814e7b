/*
 * Holds a record of 30 values as a PowerBuilder structure: two longs, twenty-two strings and three
 * date-and-time pairs. Two flat structs mirror it for unmanaged marshaling. The class copies
 * itself through Clone and flattens itself into an array of PBAny values in field order. An
 * explicit cast from PBAny rebuilds it from such an array, so those two members share each field's
 * array position. The ANSI and Unicode structs hold the same fields in the same order with plain
 * CLR types, and their implicit operators convert field by field in both directions.
 */
using System;
using Sybase.PowerBuilder;


/// <summary>
/// Registers the class with the runtime as a structure under the given group name.
/// </summary>
[PBGroup("name_list_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl")]
public class c__name_list_details : PBStructure
{

	#region Public Fields

	/// <summary>
	/// Every field starts from its type's DefaultValue, so a freshly constructed instance has a
	/// value in each field before anything is assigned. Declaration order here is the order used by
	/// ToUnboundedAnyArray, the explicit operator and both structs, so a field moved here has to
	/// move in all of them.
	/// </summary>
	public PBLong name_id = PBLong.DefaultValue;

	/// <summary>
	/// The string fields each start as PBString.DefaultValue and map to string in both structs.
	/// </summary>
	public PBString surname = PBString.DefaultValue;

	public PBString given_name = PBString.DefaultValue;

	public PBString pref_title = PBString.DefaultValue;

	public PBString name_type = PBString.DefaultValue;

	public PBString phone_no = PBString.DefaultValue;

	public PBString work_no = PBString.DefaultValue;

	public PBString mobile_no = PBString.DefaultValue;

	public PBString email = PBString.DefaultValue;

	public PBString company = PBString.DefaultValue;

	/// <summary>
	/// Second of the two PBLong fields; like name_id it becomes an int in the structs.
	/// </summary>
	public PBLong request_id = PBLong.DefaultValue;

	public PBString service_name = PBString.DefaultValue;

	public PBString request_name = PBString.DefaultValue;

	public PBString function_name = PBString.DefaultValue;

	/// <summary>
	/// Dates and times are kept as separate PBDate and PBTime pairs for the request, due and status
	/// moments; the structs turn each half into its own DateTime.
	/// </summary>
	public PBDate request_date = PBDate.DefaultValue;

	public PBTime request_time = PBTime.DefaultValue;

	public PBDate due_date = PBDate.DefaultValue;

	public PBTime due_time = PBTime.DefaultValue;

	public PBDate status_date = PBDate.DefaultValue;

	public PBTime status_time = PBTime.DefaultValue;

	public PBString provider_name = PBString.DefaultValue;

	public PBString status_name = PBString.DefaultValue;

	public PBString priority = PBString.DefaultValue;

	public PBString finalised = PBString.DefaultValue;

	public PBString count_only = PBString.DefaultValue;

	public PBString escalated = PBString.DefaultValue;

	public PBString division_name = PBString.DefaultValue;

	public PBString department_name = PBString.DefaultValue;

	public PBString officer_name = PBString.DefaultValue;

	/// <summary>
	/// Last field, read back from position 30 of the flattened array; a field added after it needs
	/// position 31 in the explicit operator and an entry in each struct and operator.
	/// </summary>
	public PBString intime = PBString.DefaultValue;

	#endregion Public Fields
	#region Constructors

	/// <summary>
	/// Does nothing beyond the field initializers; the explicit cast and both struct operators
	/// create an instance this way and then overwrite every field.
	/// </summary>
	public c__name_list_details()
	{
	}

	#endregion Constructors
	#region Methods

	/// <summary>
	/// Starts from base.Clone, cast to this type, then assigns each of the 30 fields from the
	/// source, so the copy matches the source field for field whatever base.Clone carries over. A
	/// field added to the class but not listed here keeps only what base.Clone gives it.
	/// </summary>
	public override object Clone()
	{
		c__name_list_details clone = (c__name_list_details)base.Clone();
		clone.name_id = this.name_id;
		clone.surname = this.surname;
		clone.given_name = this.given_name;
		clone.pref_title = this.pref_title;
		clone.name_type = this.name_type;
		clone.phone_no = this.phone_no;
		clone.work_no = this.work_no;
		clone.mobile_no = this.mobile_no;
		clone.email = this.email;
		clone.company = this.company;
		clone.request_id = this.request_id;
		clone.service_name = this.service_name;
		clone.request_name = this.request_name;
		clone.function_name = this.function_name;
		clone.request_date = this.request_date;
		clone.request_time = this.request_time;
		clone.due_date = this.due_date;
		clone.due_time = this.due_time;
		clone.status_date = this.status_date;
		clone.status_time = this.status_time;
		clone.provider_name = this.provider_name;
		clone.status_name = this.status_name;
		clone.priority = this.priority;
		clone.finalised = this.finalised;
		clone.count_only = this.count_only;
		clone.escalated = this.escalated;
		clone.division_name = this.division_name;
		clone.department_name = this.department_name;
		clone.officer_name = this.officer_name;
		clone.intime = this.intime;
		return clone;
	}

	/// <summary>
	/// Flattens the structure by wrapping each field in a PBAny and adding it in declaration order.
	/// The explicit operator reads elements 1 to 30 back by position, matching these 30 Add calls
	/// one for one. Reordering these calls without changing the operator would put values into the
	/// wrong fields or make their casts fail.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// A new array is made on each call and filled only from this instance's fields.
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(this.name_id));
		a.Add(new PBAny(this.surname));
		a.Add(new PBAny(this.given_name));
		a.Add(new PBAny(this.pref_title));
		a.Add(new PBAny(this.name_type));
		a.Add(new PBAny(this.phone_no));
		a.Add(new PBAny(this.work_no));
		a.Add(new PBAny(this.mobile_no));
		a.Add(new PBAny(this.email));
		a.Add(new PBAny(this.company));
		a.Add(new PBAny(this.request_id));
		a.Add(new PBAny(this.service_name));
		a.Add(new PBAny(this.request_name));
		a.Add(new PBAny(this.function_name));
		a.Add(new PBAny(this.request_date));
		a.Add(new PBAny(this.request_time));
		a.Add(new PBAny(this.due_date));
		a.Add(new PBAny(this.due_time));
		a.Add(new PBAny(this.status_date));
		a.Add(new PBAny(this.status_time));
		a.Add(new PBAny(this.provider_name));
		a.Add(new PBAny(this.status_name));
		a.Add(new PBAny(this.priority));
		a.Add(new PBAny(this.finalised));
		a.Add(new PBAny(this.count_only));
		a.Add(new PBAny(this.escalated));
		a.Add(new PBAny(this.division_name));
		a.Add(new PBAny(this.department_name));
		a.Add(new PBAny(this.officer_name));
		a.Add(new PBAny(this.intime));
		return a;
	}

	/// <summary>
	/// Rebuilds a structure from a PBAny. When the value is an unbounded array, such as
	/// ToUnboundedAnyArray produces, each element from 1 to 30 is unwrapped as a PBAny and cast to
	/// its field's type. For example, element 11 must hold a long for request_id and element 15 a
	/// date for request_date. Any other value is cast straight to this class, so it must already
	/// hold one.
	/// </summary>
	public static explicit operator c__name_list_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			// A fresh instance starts from defaults, and every field is then overwritten from the
			// array, so no default survives when all 30 elements are present.
			c__name_list_details s = new c__name_list_details();
			// Indexing is 1-based: element 1 is name_id, matching the first Add in
			// ToUnboundedAnyArray.
			s.name_id = (PBLong)(PBAny)((PBArray)a)[1];
			s.surname = (PBString)(PBAny)((PBArray)a)[2];
			s.given_name = (PBString)(PBAny)((PBArray)a)[3];
			s.pref_title = (PBString)(PBAny)((PBArray)a)[4];
			s.name_type = (PBString)(PBAny)((PBArray)a)[5];
			s.phone_no = (PBString)(PBAny)((PBArray)a)[6];
			s.work_no = (PBString)(PBAny)((PBArray)a)[7];
			s.mobile_no = (PBString)(PBAny)((PBArray)a)[8];
			s.email = (PBString)(PBAny)((PBArray)a)[9];
			s.company = (PBString)(PBAny)((PBArray)a)[10];
			s.request_id = (PBLong)(PBAny)((PBArray)a)[11];
			s.service_name = (PBString)(PBAny)((PBArray)a)[12];
			s.request_name = (PBString)(PBAny)((PBArray)a)[13];
			s.function_name = (PBString)(PBAny)((PBArray)a)[14];
			// Elements 15 to 20 alternate date and time: 15 and 16 are the request pair, 17 and 18
			// the due pair, 19 and 20 the status pair.
			s.request_date = (PBDate)(PBAny)((PBArray)a)[15];
			s.request_time = (PBTime)(PBAny)((PBArray)a)[16];
			s.due_date = (PBDate)(PBAny)((PBArray)a)[17];
			s.due_time = (PBTime)(PBAny)((PBArray)a)[18];
			s.status_date = (PBDate)(PBAny)((PBArray)a)[19];
			s.status_time = (PBTime)(PBAny)((PBArray)a)[20];
			s.provider_name = (PBString)(PBAny)((PBArray)a)[21];
			s.status_name = (PBString)(PBAny)((PBArray)a)[22];
			s.priority = (PBString)(PBAny)((PBArray)a)[23];
			s.finalised = (PBString)(PBAny)((PBArray)a)[24];
			s.count_only = (PBString)(PBAny)((PBArray)a)[25];
			s.escalated = (PBString)(PBAny)((PBArray)a)[26];
			s.division_name = (PBString)(PBAny)((PBArray)a)[27];
			s.department_name = (PBString)(PBAny)((PBArray)a)[28];
			s.officer_name = (PBString)(PBAny)((PBArray)a)[29];
			s.intime = (PBString)(PBAny)((PBArray)a)[30];
			return s;
		} else
			return (c__name_list_details)v.Value;
	}

	#endregion Methods
}
#region ANSI Struct

/// <summary>
/// Lays the ANSI mirror out field by field in declaration order with no padding between fields
/// (Pack = 1). Because no CharSet is given, the attribute's default of ANSI applies, so its strings
/// marshal as ANSI text.
/// </summary>
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__name_list_details_ansi
{
	/// <summary>
	/// Field order and types must match the class and the Unicode struct. PBLong maps to int,
	/// PBString to string, and both PBDate and PBTime to DateTime.
	/// </summary>
	public int name_id;

	public string surname;

	public string given_name;

	public string pref_title;

	public string name_type;

	public string phone_no;

	public string work_no;

	public string mobile_no;

	public string email;

	public string company;

	public int request_id;

	public string service_name;

	public string request_name;

	public string function_name;

	/// <summary>
	/// Each date or time half fills a whole DateTime, so request_date and request_time stay two
	/// separate values here as in the class.
	/// </summary>
	public DateTime request_date;

	public DateTime request_time;

	public DateTime due_date;

	public DateTime due_time;

	public DateTime status_date;

	public DateTime status_time;

	public string provider_name;

	public string status_name;

	public string priority;

	public string finalised;

	public string count_only;

	public string escalated;

	public string division_name;

	public string department_name;

	public string officer_name;

	public string intime;

	/// <summary>
	/// Copies the PowerBuilder structure into the ANSI struct, converting each field with the PB
	/// types' explicit casts to int, string and DateTime. All 30 fields are set in declaration
	/// order. A null argument fails on the first field access.
	/// </summary>
	public static implicit operator c__name_list_details_ansi(c__name_list_details other)
	{
		c__name_list_details_ansi ret = new c__name_list_details_ansi();
		ret.name_id = (int)other.name_id;
		ret.surname = (string)other.surname;
		ret.given_name = (string)other.given_name;
		ret.pref_title = (string)other.pref_title;
		ret.name_type = (string)other.name_type;
		ret.phone_no = (string)other.phone_no;
		ret.work_no = (string)other.work_no;
		ret.mobile_no = (string)other.mobile_no;
		ret.email = (string)other.email;
		ret.company = (string)other.company;
		ret.request_id = (int)other.request_id;
		ret.service_name = (string)other.service_name;
		ret.request_name = (string)other.request_name;
		ret.function_name = (string)other.function_name;
		ret.request_date = (DateTime)other.request_date;
		ret.request_time = (DateTime)other.request_time;
		ret.due_date = (DateTime)other.due_date;
		ret.due_time = (DateTime)other.due_time;
		ret.status_date = (DateTime)other.status_date;
		ret.status_time = (DateTime)other.status_time;
		ret.provider_name = (string)other.provider_name;
		ret.status_name = (string)other.status_name;
		ret.priority = (string)other.priority;
		ret.finalised = (string)other.finalised;
		ret.count_only = (string)other.count_only;
		ret.escalated = (string)other.escalated;
		ret.division_name = (string)other.division_name;
		ret.department_name = (string)other.department_name;
		ret.officer_name = (string)other.officer_name;
		ret.intime = (string)other.intime;
		return ret;
	}

	/// <summary>
	/// Builds a new PowerBuilder structure from the ANSI struct by casting each CLR value back to
	/// its PB type. A date field is cast to PBDate and a time field to PBTime, even though both
	/// arrive as DateTime.
	/// </summary>
	public static implicit operator c__name_list_details(c__name_list_details_ansi other)
	{
		c__name_list_details ret = new c__name_list_details();
		ret.name_id = (PBLong)other.name_id;
		ret.surname = (PBString)other.surname;
		ret.given_name = (PBString)other.given_name;
		ret.pref_title = (PBString)other.pref_title;
		ret.name_type = (PBString)other.name_type;
		ret.phone_no = (PBString)other.phone_no;
		ret.work_no = (PBString)other.work_no;
		ret.mobile_no = (PBString)other.mobile_no;
		ret.email = (PBString)other.email;
		ret.company = (PBString)other.company;
		ret.request_id = (PBLong)other.request_id;
		ret.service_name = (PBString)other.service_name;
		ret.request_name = (PBString)other.request_name;
		ret.function_name = (PBString)other.function_name;
		ret.request_date = (PBDate)other.request_date;
		ret.request_time = (PBTime)other.request_time;
		ret.due_date = (PBDate)other.due_date;
		ret.due_time = (PBTime)other.due_time;
		ret.status_date = (PBDate)other.status_date;
		ret.status_time = (PBTime)other.status_time;
		ret.provider_name = (PBString)other.provider_name;
		ret.status_name = (PBString)other.status_name;
		ret.priority = (PBString)other.priority;
		ret.finalised = (PBString)other.finalised;
		ret.count_only = (PBString)other.count_only;
		ret.escalated = (PBString)other.escalated;
		ret.division_name = (PBString)other.division_name;
		ret.department_name = (PBString)other.department_name;
		ret.officer_name = (PBString)other.officer_name;
		ret.intime = (PBString)other.intime;
		return ret;
	}

}
#endregion ANSI Struct
#region Unicode Struct

/// <summary>
/// Same fields, order and packing as the ANSI struct; only CharSet differs, so strings marshal as
/// UTF-16 text.
/// </summary>
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__name_list_details_unicode
{
	/// <summary>
	/// Kept in step with the class and the ANSI struct field for field, since sequential layout
	/// makes declaration order the unmanaged order.
	/// </summary>
	public int name_id;

	public string surname;

	public string given_name;

	public string pref_title;

	public string name_type;

	public string phone_no;

	public string work_no;

	public string mobile_no;

	public string email;

	public string company;

	public int request_id;

	public string service_name;

	public string request_name;

	public string function_name;

	public DateTime request_date;

	public DateTime request_time;

	public DateTime due_date;

	public DateTime due_time;

	public DateTime status_date;

	public DateTime status_time;

	public string provider_name;

	public string status_name;

	public string priority;

	public string finalised;

	public string count_only;

	public string escalated;

	public string division_name;

	public string department_name;

	public string officer_name;

	public string intime;

	/// <summary>
	/// Same field-by-field conversion as the ANSI operator, producing the Unicode struct; a null
	/// argument likewise fails on the first field access.
	/// </summary>
	public static implicit operator c__name_list_details_unicode(c__name_list_details other)
	{
		c__name_list_details_unicode ret = new c__name_list_details_unicode();
		ret.name_id = (int)other.name_id;
		ret.surname = (string)other.surname;
		ret.given_name = (string)other.given_name;
		ret.pref_title = (string)other.pref_title;
		ret.name_type = (string)other.name_type;
		ret.phone_no = (string)other.phone_no;
		ret.work_no = (string)other.work_no;
		ret.mobile_no = (string)other.mobile_no;
		ret.email = (string)other.email;
		ret.company = (string)other.company;
		ret.request_id = (int)other.request_id;
		ret.service_name = (string)other.service_name;
		ret.request_name = (string)other.request_name;
		ret.function_name = (string)other.function_name;
		ret.request_date = (DateTime)other.request_date;
		ret.request_time = (DateTime)other.request_time;
		ret.due_date = (DateTime)other.due_date;
		ret.due_time = (DateTime)other.due_time;
		ret.status_date = (DateTime)other.status_date;
		ret.status_time = (DateTime)other.status_time;
		ret.provider_name = (string)other.provider_name;
		ret.status_name = (string)other.status_name;
		ret.priority = (string)other.priority;
		ret.finalised = (string)other.finalised;
		ret.count_only = (string)other.count_only;
		ret.escalated = (string)other.escalated;
		ret.division_name = (string)other.division_name;
		ret.department_name = (string)other.department_name;
		ret.officer_name = (string)other.officer_name;
		ret.intime = (string)other.intime;
		return ret;
	}

	/// <summary>
	/// Mirror of the ANSI-to-class operator. A round trip from class to struct and back passes
	/// every field through its CLR type and the matching PB cast.
	/// </summary>
	public static implicit operator c__name_list_details(c__name_list_details_unicode other)
	{
		c__name_list_details ret = new c__name_list_details();
		ret.name_id = (PBLong)other.name_id;
		ret.surname = (PBString)other.surname;
		ret.given_name = (PBString)other.given_name;
		ret.pref_title = (PBString)other.pref_title;
		ret.name_type = (PBString)other.name_type;
		ret.phone_no = (PBString)other.phone_no;
		ret.work_no = (PBString)other.work_no;
		ret.mobile_no = (PBString)other.mobile_no;
		ret.email = (PBString)other.email;
		ret.company = (PBString)other.company;
		ret.request_id = (PBLong)other.request_id;
		ret.service_name = (PBString)other.service_name;
		ret.request_name = (PBString)other.request_name;
		ret.function_name = (PBString)other.function_name;
		ret.request_date = (PBDate)other.request_date;
		ret.request_time = (PBTime)other.request_time;
		ret.due_date = (PBDate)other.due_date;
		ret.due_time = (PBTime)other.due_time;
		ret.status_date = (PBDate)other.status_date;
		ret.status_time = (PBTime)other.status_time;
		ret.provider_name = (PBString)other.provider_name;
		ret.status_name = (PBString)other.status_name;
		ret.priority = (PBString)other.priority;
		ret.finalised = (PBString)other.finalised;
		ret.count_only = (PBString)other.count_only;
		ret.escalated = (PBString)other.escalated;
		ret.division_name = (PBString)other.division_name;
		ret.department_name = (PBString)other.department_name;
		ret.officer_name = (PBString)other.officer_name;
		ret.intime = (PBString)other.intime;
		return ret;
	}

}
#endregion Unicode Struct
