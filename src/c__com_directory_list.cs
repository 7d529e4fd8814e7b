/*
 * Bundles a status message and code with six unbounded lists as one PowerBuilder structure. Four
 * lists hold code detail records, and the other two hold facility and locality records. Clone, the
 * PBAny cast and ToUnboundedAnyArray all handle the eight members in one fixed order, so a member
 * added to one of them must go in the same place in the other two. The Unicode and ANSI structs
 * carry only the message and status; none of the lists survive a round trip through them.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("com_directory_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__com_directory_list : PBStructure
{
	
	public PBString ws_message = PBString.DefaultValue;
	
	public PBLong ws_status = PBLong.DefaultValue;
	
	/// <summary>
	/// category, audience, organisation and language lists share the code detail element type; each
	/// list starts as an empty array, not null.
	/// </summary>
	[PBArrayAttribute(typeof(c__com_directory_codes_details))]
	public PBUnboundedArray category_list = new PBUnboundedArray(typeof(c__com_directory_codes_details));
	
	[PBArrayAttribute(typeof(c__com_directory_codes_details))]
	public PBUnboundedArray audience_list = new PBUnboundedArray(typeof(c__com_directory_codes_details));
	
	[PBArrayAttribute(typeof(c__com_directory_codes_details))]
	public PBUnboundedArray organisation_list = new PBUnboundedArray(typeof(c__com_directory_codes_details));
	
	[PBArrayAttribute(typeof(c__com_directory_codes_details))]
	public PBUnboundedArray languages_list = new PBUnboundedArray(typeof(c__com_directory_codes_details));
	
	/// <summary>
	/// facility_list and locality_list have their own element types and are handled positionally
	/// like the other lists.
	/// </summary>
	[PBArrayAttribute(typeof(c__facility_details))]
	public PBUnboundedArray facility_list = new PBUnboundedArray(typeof(c__facility_details));
	
	[PBArrayAttribute(typeof(c__locality_details))]
	public PBUnboundedArray locality_list = new PBUnboundedArray(typeof(c__locality_details));
	
	// constructor
	public c__com_directory_list()
	{
	}
	
	// Clone
	public override object Clone() 
	{
		var clone = (c__com_directory_list)base.Clone();
		clone.ws_message = this.ws_message;
		clone.ws_status = this.ws_status;
		// Each list is cloned separately, so the copy does not reuse any of this instance's array
		// objects.
		clone.category_list = (PBUnboundedArray)(this.category_list).Clone();
		clone.audience_list = (PBUnboundedArray)(this.audience_list).Clone();
		clone.organisation_list = (PBUnboundedArray)(this.organisation_list).Clone();
		clone.languages_list = (PBUnboundedArray)(this.languages_list).Clone();
		clone.facility_list = (PBUnboundedArray)(this.facility_list).Clone();
		clone.locality_list = (PBUnboundedArray)(this.locality_list).Clone();
		return clone;
	}
	
	// cast from PBAny
	public static explicit operator c__com_directory_list(PBAny v)
	{
		// An unbounded array is unpacked by position. Any other value must already be this
		// structure, or the direct cast fails.
		if (v.Value is PBUnboundedArray)
		{
			var arrval = (PBUnboundedArray)(PBArray)v;
			var ret = new c__com_directory_list();
			// Positions run from 1: message, status, then lists 3 to 8 in the order category,
			// audience, organisation, languages, facility, locality. This is the same order used
			// by ToUnboundedAnyArray.
			ret.ws_message = (PBString)(PBAny)arrval[1];
			ret.ws_status = (PBLong)(PBAny)arrval[2];
			ret.category_list = (PBUnboundedArray)(PBArray)(PBAny)arrval[3];
			ret.audience_list = (PBUnboundedArray)(PBArray)(PBAny)arrval[4];
			ret.organisation_list = (PBUnboundedArray)(PBArray)(PBAny)arrval[5];
			ret.languages_list = (PBUnboundedArray)(PBArray)(PBAny)arrval[6];
			ret.facility_list = (PBUnboundedArray)(PBArray)(PBAny)arrval[7];
			ret.locality_list = (PBUnboundedArray)(PBArray)(PBAny)arrval[8];
			return ret;
		}
		else
			return (c__com_directory_list)v.Value;
	}
	
	// ToUnboundedAnyArray
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		var arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(category_list));
		arr.Add(new PBAny(audience_list));
		arr.Add(new PBAny(organisation_list));
		arr.Add(new PBAny(languages_list));
		arr.Add(new PBAny(facility_list));
		arr.Add(new PBAny(locality_list));
		return arr;
	}
}

/// <summary>
/// Unicode marshalling view holding only the scalar members, with ws_status as a 32-bit int to
/// match PBLong.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__com_directory_list_unicode
{
	
	public string ws_message;
	
	public int ws_status;
	
	// operator
	public static implicit operator c__com_directory_list_unicode(c__com_directory_list other)
	{
		return new c__com_directory_list_unicode() { ws_message = (string)other.ws_message, ws_status = (int)other.ws_status };
	}
	
	// operator
	public static implicit operator c__com_directory_list(c__com_directory_list_unicode other)
	{
		// The six lists are not carried by the struct, so the returned structure keeps the empty
		// lists from its field initializers.
		var ret = new c__com_directory_list();
		ret.ws_message = (PBString)other.ws_message;
		ret.ws_status = (PBLong)other.ws_status;
		return ret;
	}
}

/// <summary>
/// ANSI counterpart with the same two fields; with no CharSet given, ws_message marshals with the
/// default Ansi character set.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__com_directory_list_ansi
{
	
	public string ws_message;
	
	public int ws_status;
	
	// operator
	public static implicit operator c__com_directory_list_ansi(c__com_directory_list other)
	{
		return new c__com_directory_list_ansi() { ws_message = (string)other.ws_message, ws_status = (int)other.ws_status };
	}
	
	// operator
	public static implicit operator c__com_directory_list(c__com_directory_list_ansi other)
	{
		var ret = new c__com_directory_list();
		ret.ws_message = (PBString)other.ws_message;
		ret.ws_status = (PBLong)other.ws_status;
		return ret;
	}
}
