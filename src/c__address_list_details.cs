/*
 * Defines a PowerBuilder structure of 36 address and service-request fields, along with the ways
 * it is converted. It can be built from a PBAny that holds either an unbounded array or the
 * structure itself. It can be turned back into an unbounded any-array, copied field by field
 * through Clone, or mapped to and from two sequential, one-byte-packed value types that marshal
 * strings as ANSI or Unicode. The array form is positional, so the index each field is read from
 * in the explicit operator must match the order in which ToUnboundedAnyArray appends it. Both
 * interop structs repeat the class's field list in the same order, and their implicit operators
 * map PBLong to int, PBString to string, and both PBDate and PBTime to DateTime. Adding, removing
 * or reordering a field therefore means editing the class fields, the explicit operator,
 * ToUnboundedAnyArray, Clone, and both structs with their four operators together.
 */
#pragma warning disable 0626, 1591
#pragma warning disable 0169
using Sybase.PowerBuilder;
using System;
using System.Runtime.InteropServices;


/// <summary>
/// Marks the class as a PowerBuilder structure group named address_list_details, tied to the
/// library file named in the second argument.
/// </summary>
[PBGroup("address_list_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__address_list_details : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Every field starts at its PowerBuilder type's DefaultValue, so an instance created with new,
	/// as the conversions below do, holds defaults until each field is assigned. The declaration
	/// order here is the order used by the array form and by both interop structs.
	/// </summary>
	public PBLong address_id = PBLong.DefaultValue;
	
	public PBString street_number = PBString.DefaultValue;
	
	public PBString street_suffix = PBString.DefaultValue;
	
	public PBString street_name = PBString.DefaultValue;
	
	public PBString street_type = PBString.DefaultValue;
	
	public PBString locality = PBString.DefaultValue;
	
	public PBString address_description = PBString.DefaultValue;
	
	public PBString x_coord = PBString.DefaultValue;
	
	public PBString y_coord = PBString.DefaultValue;
	
	public PBString customer_surname = PBString.DefaultValue;
	
	public PBString customer_given = PBString.DefaultValue;
	
	public PBLong request_id = PBLong.DefaultValue;
	
	public PBString service_name = PBString.DefaultValue;
	
	public PBString request_name = PBString.DefaultValue;
	
	public PBString function_name = PBString.DefaultValue;
	
	/// <summary>
	/// Dates and times are kept as separate PBDate and PBTime pairs for request, due and status,
	/// and the interop structs carry each half as its own DateTime.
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
	
	public PBString intime = PBString.DefaultValue;
	
	public PBString property_no = PBString.DefaultValue;
	
	public PBString road_responsible = PBString.DefaultValue;
	
	public PBString full_address = PBString.DefaultValue;
	
	/// <summary>
	/// Like address_id and request_id, this is a PBLong, so both interop structs carry it as int.
	/// It sits at position 35 of the array form, between full_address and postcode.
	/// </summary>
	public PBLong address_ctr = PBLong.DefaultValue;
	
	public PBString postcode = PBString.DefaultValue;
	
	/// <summary>
	/// Accepts two shapes of PBAny. An unbounded array is unpacked position by position into a new
	/// structure, and any other value is treated as an already-built instance of this class.
	/// </summary>
	public static explicit operator c__address_list_details ( PBAny v )
	{
		// Only a PBUnboundedArray takes the unpacking path; every other value falls through to the
		// direct cast in the else branch.
		if(v.Value is PBUnboundedArray)
		{
			// Converts the any to PBArray and then narrows it to the unbounded kind that the check
			// above confirmed.
			PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
			// Builds a new instance; all 36 fields are then overwritten from the array, so none of
			// them keeps its default.
			c__address_list_details struct1 = new c__address_list_details();
			// Positions are one-based: position 1 is address_id and position 36 is postcode. Each
			// element is rewrapped as PBAny and then converted to the field's type, so the value
			// at each position must be convertible to the type of the field it fills.
			struct1.address_id = (PBLong)(PBAny)array[1];
			struct1.street_number = (PBString)(PBAny)array[2];
			struct1.street_suffix = (PBString)(PBAny)array[3];
			struct1.street_name = (PBString)(PBAny)array[4];
			struct1.street_type = (PBString)(PBAny)array[5];
			struct1.locality = (PBString)(PBAny)array[6];
			struct1.address_description = (PBString)(PBAny)array[7];
			struct1.x_coord = (PBString)(PBAny)array[8];
			struct1.y_coord = (PBString)(PBAny)array[9];
			struct1.customer_surname = (PBString)(PBAny)array[10];
			struct1.customer_given = (PBString)(PBAny)array[11];
			// Position 12 is request_id. Together with address_id at 1 and address_ctr at 35,
			// these are the only PBLong positions; every other non-date position is a PBString.
			struct1.request_id = (PBLong)(PBAny)array[12];
			struct1.service_name = (PBString)(PBAny)array[13];
			struct1.request_name = (PBString)(PBAny)array[14];
			struct1.function_name = (PBString)(PBAny)array[15];
			// Positions 16 to 21 alternate PBDate and PBTime for the request, due and status
			// pairs, so position 16 must convert to a date and position 17 to a time.
			struct1.request_date = (PBDate)(PBAny)array[16];
			struct1.request_time = (PBTime)(PBAny)array[17];
			struct1.due_date = (PBDate)(PBAny)array[18];
			struct1.due_time = (PBTime)(PBAny)array[19];
			struct1.status_date = (PBDate)(PBAny)array[20];
			struct1.status_time = (PBTime)(PBAny)array[21];
			struct1.provider_name = (PBString)(PBAny)array[22];
			struct1.status_name = (PBString)(PBAny)array[23];
			struct1.priority = (PBString)(PBAny)array[24];
			struct1.finalised = (PBString)(PBAny)array[25];
			struct1.count_only = (PBString)(PBAny)array[26];
			struct1.escalated = (PBString)(PBAny)array[27];
			struct1.division_name = (PBString)(PBAny)array[28];
			struct1.department_name = (PBString)(PBAny)array[29];
			struct1.officer_name = (PBString)(PBAny)array[30];
			struct1.intime = (PBString)(PBAny)array[31];
			struct1.property_no = (PBString)(PBAny)array[32];
			struct1.road_responsible = (PBString)(PBAny)array[33];
			struct1.full_address = (PBString)(PBAny)array[34];
			struct1.address_ctr = (PBLong)(PBAny)array[35];
			struct1.postcode = (PBString)(PBAny)array[36];
			return struct1;
		}
		else
		{
			// Any non-array value is expected to already be this structure and is cast directly,
			// with no field copying.
			return (c__address_list_details)v.Value;
		}
	}


	/// <summary>
	/// Produces the positional form that the explicit operator reads. Each field is boxed in a new
	/// PBAny and appended in declaration order, matching positions 1 through 36 in that operator.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray array = new PBUnboundedAnyArray();
		// address_id is appended first to match position 1 in the explicit operator; moving this
		// line shifts every later position by one.
		array.Add(new PBAny(this.address_id));
		array.Add(new PBAny(this.street_number));
		array.Add(new PBAny(this.street_suffix));
		array.Add(new PBAny(this.street_name));
		array.Add(new PBAny(this.street_type));
		array.Add(new PBAny(this.locality));
		array.Add(new PBAny(this.address_description));
		array.Add(new PBAny(this.x_coord));
		array.Add(new PBAny(this.y_coord));
		array.Add(new PBAny(this.customer_surname));
		array.Add(new PBAny(this.customer_given));
		array.Add(new PBAny(this.request_id));
		array.Add(new PBAny(this.service_name));
		array.Add(new PBAny(this.request_name));
		array.Add(new PBAny(this.function_name));
		array.Add(new PBAny(this.request_date));
		array.Add(new PBAny(this.request_time));
		array.Add(new PBAny(this.due_date));
		array.Add(new PBAny(this.due_time));
		array.Add(new PBAny(this.status_date));
		array.Add(new PBAny(this.status_time));
		array.Add(new PBAny(this.provider_name));
		array.Add(new PBAny(this.status_name));
		array.Add(new PBAny(this.priority));
		array.Add(new PBAny(this.finalised));
		array.Add(new PBAny(this.count_only));
		array.Add(new PBAny(this.escalated));
		array.Add(new PBAny(this.division_name));
		array.Add(new PBAny(this.department_name));
		array.Add(new PBAny(this.officer_name));
		array.Add(new PBAny(this.intime));
		array.Add(new PBAny(this.property_no));
		array.Add(new PBAny(this.road_responsible));
		array.Add(new PBAny(this.full_address));
		array.Add(new PBAny(this.address_ctr));
		// postcode is appended last to match position 36 in the explicit operator.
		array.Add(new PBAny(this.postcode));
		return array;
	}


	/// <summary>
	/// Starts from base.Clone(), then assigns all 36 fields from this instance onto the result. The
	/// copy therefore carries this instance's field values whatever the base copy did with them.
	/// </summary>
	public override object Clone ()
	{
		// The cast relies on base.Clone() returning an instance of this class.
		c__address_list_details struct1 = (c__address_list_details)base.Clone();
		struct1.address_id = this.address_id;
		struct1.street_number = this.street_number;
		struct1.street_suffix = this.street_suffix;
		struct1.street_name = this.street_name;
		struct1.street_type = this.street_type;
		struct1.locality = this.locality;
		struct1.address_description = this.address_description;
		struct1.x_coord = this.x_coord;
		struct1.y_coord = this.y_coord;
		struct1.customer_surname = this.customer_surname;
		struct1.customer_given = this.customer_given;
		struct1.request_id = this.request_id;
		struct1.service_name = this.service_name;
		struct1.request_name = this.request_name;
		struct1.function_name = this.function_name;
		struct1.request_date = this.request_date;
		struct1.request_time = this.request_time;
		struct1.due_date = this.due_date;
		struct1.due_time = this.due_time;
		struct1.status_date = this.status_date;
		struct1.status_time = this.status_time;
		struct1.provider_name = this.provider_name;
		struct1.status_name = this.status_name;
		struct1.priority = this.priority;
		struct1.finalised = this.finalised;
		struct1.count_only = this.count_only;
		struct1.escalated = this.escalated;
		struct1.division_name = this.division_name;
		struct1.department_name = this.department_name;
		struct1.officer_name = this.officer_name;
		struct1.intime = this.intime;
		struct1.property_no = this.property_no;
		struct1.road_responsible = this.road_responsible;
		struct1.full_address = this.full_address;
		struct1.address_ctr = this.address_ctr;
		struct1.postcode = this.postcode;
		return struct1;
	}
}

/// <summary>
/// Sequential layout with Pack=1 keeps fields in declaration order with no padding between them. No
/// CharSet is given, so string fields use the default ANSI marshaling, unlike the Unicode struct
/// below.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__address_list_details_ansi
{
	/// <summary>
	/// Field order and types must stay aligned with the class above. PBLong fields become int, and
	/// each PBDate or PBTime becomes a DateTime.
	/// </summary>
	public int address_id;
	public string street_number;
	public string street_suffix;
	public string street_name;
	public string street_type;
	public string locality;
	public string address_description;
	public string x_coord;
	public string y_coord;
	public string customer_surname;
	public string customer_given;
	public int request_id;
	public string service_name;
	public string request_name;
	public string function_name;
	/// <summary>
	/// request_time is also a DateTime, filled from a PBTime. Time-only values therefore travel as
	/// full DateTime values beside their date fields.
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
	public string property_no;
	public string road_responsible;
	public string full_address;
	public int address_ctr;
	public string postcode;


	/// <summary>
	/// Copies each field out of the PowerBuilder structure by casting it to the matching CLR type.
	/// Because the operator is implicit, a c__address_list_details can be passed wherever this
	/// struct is expected.
	/// </summary>
	public static implicit operator c__address_list_details_ansi(c__address_list_details other)
	{
		c__address_list_details_ansi s = new c__address_list_details_ansi();
		s.address_id = (int)other.address_id;
		s.street_number = (string)other.street_number;
		s.street_suffix = (string)other.street_suffix;
		s.street_name = (string)other.street_name;
		s.street_type = (string)other.street_type;
		s.locality = (string)other.locality;
		s.address_description = (string)other.address_description;
		s.x_coord = (string)other.x_coord;
		s.y_coord = (string)other.y_coord;
		s.customer_surname = (string)other.customer_surname;
		s.customer_given = (string)other.customer_given;
		s.request_id = (int)other.request_id;
		s.service_name = (string)other.service_name;
		s.request_name = (string)other.request_name;
		s.function_name = (string)other.function_name;
		// Each PBDate and PBTime is cast to DateTime on its own; the date and time of one event
		// are never merged into a single value.
		s.request_date = (DateTime)other.request_date;
		s.request_time = (DateTime)other.request_time;
		s.due_date = (DateTime)other.due_date;
		s.due_time = (DateTime)other.due_time;
		s.status_date = (DateTime)other.status_date;
		s.status_time = (DateTime)other.status_time;
		s.provider_name = (string)other.provider_name;
		s.status_name = (string)other.status_name;
		s.priority = (string)other.priority;
		s.finalised = (string)other.finalised;
		s.count_only = (string)other.count_only;
		s.escalated = (string)other.escalated;
		s.division_name = (string)other.division_name;
		s.department_name = (string)other.department_name;
		s.officer_name = (string)other.officer_name;
		s.intime = (string)other.intime;
		s.property_no = (string)other.property_no;
		s.road_responsible = (string)other.road_responsible;
		s.full_address = (string)other.full_address;
		s.address_ctr = (int)other.address_ctr;
		s.postcode = (string)other.postcode;
		return s;
	}

	/// <summary>
	/// Reverse mapping: builds a new PowerBuilder structure and casts each CLR field back to its PB
	/// type. A round trip through this struct therefore yields a new instance rather than the one
	/// passed in.
	/// </summary>
	public static implicit operator c__address_list_details(c__address_list_details_ansi other)
	{
		c__address_list_details s = new c__address_list_details();
		s.address_id = (PBLong)other.address_id;
		s.street_number = (PBString)other.street_number;
		s.street_suffix = (PBString)other.street_suffix;
		s.street_name = (PBString)other.street_name;
		s.street_type = (PBString)other.street_type;
		s.locality = (PBString)other.locality;
		s.address_description = (PBString)other.address_description;
		s.x_coord = (PBString)other.x_coord;
		s.y_coord = (PBString)other.y_coord;
		s.customer_surname = (PBString)other.customer_surname;
		s.customer_given = (PBString)other.customer_given;
		s.request_id = (PBLong)other.request_id;
		s.service_name = (PBString)other.service_name;
		s.request_name = (PBString)other.request_name;
		s.function_name = (PBString)other.function_name;
		// request_date returns as PBDate and request_time as PBTime, each from its own independent
		// DateTime field.
		s.request_date = (PBDate)other.request_date;
		s.request_time = (PBTime)other.request_time;
		s.due_date = (PBDate)other.due_date;
		s.due_time = (PBTime)other.due_time;
		s.status_date = (PBDate)other.status_date;
		s.status_time = (PBTime)other.status_time;
		s.provider_name = (PBString)other.provider_name;
		s.status_name = (PBString)other.status_name;
		s.priority = (PBString)other.priority;
		s.finalised = (PBString)other.finalised;
		s.count_only = (PBString)other.count_only;
		s.escalated = (PBString)other.escalated;
		s.division_name = (PBString)other.division_name;
		s.department_name = (PBString)other.department_name;
		s.officer_name = (PBString)other.officer_name;
		s.intime = (PBString)other.intime;
		s.property_no = (PBString)other.property_no;
		s.road_responsible = (PBString)other.road_responsible;
		s.full_address = (PBString)other.full_address;
		s.address_ctr = (PBLong)other.address_ctr;
		s.postcode = (PBString)other.postcode;
		return s;
	}
}

/// <summary>
/// Same fields, order and packing as the ANSI struct. CharSet.Unicode makes its string fields
/// marshal as two-byte wide strings, which is the only difference between the two.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__address_list_details_unicode 
{
	/// <summary>
	/// Must keep the same field order as the class and the ANSI struct; a field added to one of
	/// them but not to the others breaks the positional match.
	/// </summary>
	public int address_id;
	public string street_number;
	public string street_suffix;
	public string street_name;
	public string street_type;
	public string locality;
	public string address_description;
	public string x_coord;
	public string y_coord;
	public string customer_surname;
	public string customer_given;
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
	public string property_no;
	public string road_responsible;
	public string full_address;
	public int address_ctr;
	public string postcode;


	/// <summary>
	/// Performs the same mapping as the ANSI operator, so any change to one operator must be
	/// repeated in the other.
	/// </summary>
	public static implicit operator c__address_list_details_unicode(c__address_list_details other)
	{
		c__address_list_details_unicode s = new c__address_list_details_unicode();
		s.address_id = (int)other.address_id;
		s.street_number = (string)other.street_number;
		s.street_suffix = (string)other.street_suffix;
		s.street_name = (string)other.street_name;
		s.street_type = (string)other.street_type;
		s.locality = (string)other.locality;
		s.address_description = (string)other.address_description;
		s.x_coord = (string)other.x_coord;
		s.y_coord = (string)other.y_coord;
		s.customer_surname = (string)other.customer_surname;
		s.customer_given = (string)other.customer_given;
		s.request_id = (int)other.request_id;
		s.service_name = (string)other.service_name;
		s.request_name = (string)other.request_name;
		s.function_name = (string)other.function_name;
		s.request_date = (DateTime)other.request_date;
		s.request_time = (DateTime)other.request_time;
		s.due_date = (DateTime)other.due_date;
		s.due_time = (DateTime)other.due_time;
		s.status_date = (DateTime)other.status_date;
		s.status_time = (DateTime)other.status_time;
		s.provider_name = (string)other.provider_name;
		s.status_name = (string)other.status_name;
		s.priority = (string)other.priority;
		s.finalised = (string)other.finalised;
		s.count_only = (string)other.count_only;
		s.escalated = (string)other.escalated;
		s.division_name = (string)other.division_name;
		s.department_name = (string)other.department_name;
		s.officer_name = (string)other.officer_name;
		s.intime = (string)other.intime;
		s.property_no = (string)other.property_no;
		s.road_responsible = (string)other.road_responsible;
		s.full_address = (string)other.full_address;
		s.address_ctr = (int)other.address_ctr;
		s.postcode = (string)other.postcode;
		return s;
	}

	/// <summary>
	/// Reverse of the operator above, producing a new c__address_list_details from the Unicode
	/// struct with the same PB types as the ANSI version.
	/// </summary>
	public static implicit operator c__address_list_details(c__address_list_details_unicode other)
	{
		c__address_list_details s = new c__address_list_details();
		s.address_id = (PBLong)other.address_id;
		s.street_number = (PBString)other.street_number;
		s.street_suffix = (PBString)other.street_suffix;
		s.street_name = (PBString)other.street_name;
		s.street_type = (PBString)other.street_type;
		s.locality = (PBString)other.locality;
		s.address_description = (PBString)other.address_description;
		s.x_coord = (PBString)other.x_coord;
		s.y_coord = (PBString)other.y_coord;
		s.customer_surname = (PBString)other.customer_surname;
		s.customer_given = (PBString)other.customer_given;
		s.request_id = (PBLong)other.request_id;
		s.service_name = (PBString)other.service_name;
		s.request_name = (PBString)other.request_name;
		s.function_name = (PBString)other.function_name;
		s.request_date = (PBDate)other.request_date;
		s.request_time = (PBTime)other.request_time;
		s.due_date = (PBDate)other.due_date;
		s.due_time = (PBTime)other.due_time;
		s.status_date = (PBDate)other.status_date;
		s.status_time = (PBTime)other.status_time;
		s.provider_name = (PBString)other.provider_name;
		s.status_name = (PBString)other.status_name;
		s.priority = (PBString)other.priority;
		s.finalised = (PBString)other.finalised;
		s.count_only = (PBString)other.count_only;
		s.escalated = (PBString)other.escalated;
		s.division_name = (PBString)other.division_name;
		s.department_name = (PBString)other.department_name;
		s.officer_name = (PBString)other.officer_name;
		s.intime = (PBString)other.intime;
		s.property_no = (PBString)other.property_no;
		s.road_responsible = (PBString)other.road_responsible;
		s.full_address = (PBString)other.full_address;
		// address_ctr goes from int back to PBLong. It and the other two int fields are the only
		// numeric conversions in this mapping.
		s.address_ctr = (PBLong)other.address_ctr;
		s.postcode = (PBString)other.postcode;
		return s;
	}
}
#pragma warning restore 0626, 1591
#pragma warning restore 0169
