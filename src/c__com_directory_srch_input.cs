/*
 * Carries five string criteria as a PowerBuilder structure, with a Unicode struct that converts to
 * and from it. Because every member is a PBString, Clone copies them by plain assignment. The
 * PBAny cast reads the members from positions 1 to 5 of an unbounded array in the same order
 * ToUnboundedAnyArray adds them. Each implicit operator copies all five fields by name.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("com_directory_srch_input", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__com_directory_srch_input : PBStructure
{
	
	public PBString community_name = PBString.DefaultValue;
	
	public PBString suburb = PBString.DefaultValue;
	
	public PBString community_category = PBString.DefaultValue;
	
	public PBString community_keyword = PBString.DefaultValue;
	
	public PBString audience_type = PBString.DefaultValue;
	
	// constructor
	public c__com_directory_srch_input()
	{
	}
	
	// Clone
	public override object Clone() 
	{
		// All members are PBString values assigned directly after base.Clone creates the copy; no
		// member needs a separate Clone call.
		var clone = (c__com_directory_srch_input)base.Clone();
		clone.community_name = this.community_name;
		clone.suburb = this.suburb;
		clone.community_category = this.community_category;
		clone.community_keyword = this.community_keyword;
		clone.audience_type = this.audience_type;
		return clone;
	}
	
	// cast from PBAny
	public static explicit operator c__com_directory_srch_input(PBAny v)
	{
		// If the PBAny wraps an unbounded array, members are read by position; otherwise the value
		// is cast directly and must already be this structure.
		if (v.Value is PBUnboundedArray)
		{
			var arrval = (PBUnboundedArray)(PBArray)v;
			var ret = new c__com_directory_srch_input();
			// Positions run from 1: name, suburb, category, keyword, audience type; changing this
			// order requires the same change in ToUnboundedAnyArray.
			ret.community_name = (PBString)(PBAny)arrval[1];
			ret.suburb = (PBString)(PBAny)arrval[2];
			ret.community_category = (PBString)(PBAny)arrval[3];
			ret.community_keyword = (PBString)(PBAny)arrval[4];
			ret.audience_type = (PBString)(PBAny)arrval[5];
			return ret;
		}
		else
			return (c__com_directory_srch_input)v.Value;
	}
	
	// ToUnboundedAnyArray
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		var arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(community_name));
		arr.Add(new PBAny(suburb));
		arr.Add(new PBAny(community_category));
		arr.Add(new PBAny(community_keyword));
		arr.Add(new PBAny(audience_type));
		return arr;
	}
}

/// <summary>
/// Sequential, 1-byte-packed layout with wide-character strings; field order must match what the
/// native side reads.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__com_directory_srch_input_unicode
{
	
	public string community_name;
	
	public string suburb;
	
	public string community_category;
	
	public string community_keyword;
	
	public string audience_type;
	
	// operator
	public static implicit operator c__com_directory_srch_input_unicode(c__com_directory_srch_input other)
	{
		return new c__com_directory_srch_input_unicode() { community_name = (string)other.community_name, suburb = (string)other.suburb, community_category = (string)other.community_category, community_keyword = (string)other.community_keyword, audience_type = (string)other.audience_type };
	}
	
	// operator
	public static implicit operator c__com_directory_srch_input(c__com_directory_srch_input_unicode other)
	{
		// Builds a new structure and wraps each string in PBString; a field added to the struct
		// must also be assigned here, or it keeps its default value.
		var ret = new c__com_directory_srch_input();
		ret.community_name = (PBString)other.community_name;
		ret.suburb = (PBString)other.suburb;
		ret.community_category = (PBString)other.community_category;
		ret.community_keyword = (PBString)other.community_keyword;
		ret.audience_type = (PBString)other.audience_type;
		return ret;
	}
}
