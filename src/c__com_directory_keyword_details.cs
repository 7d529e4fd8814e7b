/*
 * Defines a three-string keyword record as a PowerBuilder structure, with Unicode and ANSI structs
 * for marshalling it. The class can be rebuilt from a PBAny that holds either the structure itself
 * or an unbounded array. In the array case it reads positions 1 to 3 in the same order that
 * ToUnboundedAnyArray writes them, so the two methods must stay in step. Both structs convert to
 * and from the class through implicit operators that copy the same three fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("com_directory_keyword_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__com_directory_keyword_details : PBStructure
{
	
	/// <summary>
	/// Each member starts at PBString.DefaultValue rather than null, so a new record can be read
	/// before anything is assigned.
	/// </summary>
	public PBString com_keyword_id = PBString.DefaultValue;
	
	public PBString com_keyword_cat_code = PBString.DefaultValue;
	
	public PBString com_keyword = PBString.DefaultValue;
	
	// constructor
	public c__com_directory_keyword_details()
	{
	}
	
	// Clone
	public override object Clone() 
	{
		// base.Clone supplies a copy of the correct runtime type; the three members are then
		// reassigned from this instance so the copy carries its current values.
		var clone = (c__com_directory_keyword_details)base.Clone();
		clone.com_keyword_id = this.com_keyword_id;
		clone.com_keyword_cat_code = this.com_keyword_cat_code;
		clone.com_keyword = this.com_keyword;
		return clone;
	}
	
	// cast from PBAny
	public static explicit operator c__com_directory_keyword_details(PBAny v)
	{
		// There are two accepted shapes. An unbounded array is read by position, and any other
		// value is cast directly, which succeeds only if it already holds this structure.
		if (v.Value is PBUnboundedArray)
		{
			var arrval = (PBUnboundedArray)(PBArray)v;
			var ret = new c__com_directory_keyword_details();
			// Array indices are 1-based here: position 1 is the id, 2 the category code and 3 the
			// keyword, matching the order of the Add calls below.
			ret.com_keyword_id = (PBString)(PBAny)arrval[1];
			ret.com_keyword_cat_code = (PBString)(PBAny)arrval[2];
			ret.com_keyword = (PBString)(PBAny)arrval[3];
			return ret;
		}
		else
			return (c__com_directory_keyword_details)v.Value;
	}
	
	// ToUnboundedAnyArray
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		var arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(com_keyword_id));
		arr.Add(new PBAny(com_keyword_cat_code));
		arr.Add(new PBAny(com_keyword));
		return arr;
	}
}

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__com_directory_keyword_details_unicode
{
	
	public string com_keyword_id;
	
	public string com_keyword_cat_code;
	
	public string com_keyword;
	
	// operator
	public static implicit operator c__com_directory_keyword_details_unicode(c__com_directory_keyword_details other)
	{
		return new c__com_directory_keyword_details_unicode() { com_keyword_id = (string)other.com_keyword_id, com_keyword_cat_code = (string)other.com_keyword_cat_code, com_keyword = (string)other.com_keyword };
	}
	
	// operator
	public static implicit operator c__com_directory_keyword_details(c__com_directory_keyword_details_unicode other)
	{
		var ret = new c__com_directory_keyword_details();
		ret.com_keyword_id = (PBString)other.com_keyword_id;
		ret.com_keyword_cat_code = (PBString)other.com_keyword_cat_code;
		ret.com_keyword = (PBString)other.com_keyword;
		return ret;
	}
}

/// <summary>
/// No CharSet is given, so the strings marshal with the default Ansi character set, unlike the
/// Unicode struct above, which has the same fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__com_directory_keyword_details_ansi
{
	
	public string com_keyword_id;
	
	public string com_keyword_cat_code;
	
	public string com_keyword;
	
	// operator
	public static implicit operator c__com_directory_keyword_details_ansi(c__com_directory_keyword_details other)
	{
		return new c__com_directory_keyword_details_ansi() { com_keyword_id = (string)other.com_keyword_id, com_keyword_cat_code = (string)other.com_keyword_cat_code, com_keyword = (string)other.com_keyword };
	}
	
	// operator
	public static implicit operator c__com_directory_keyword_details(c__com_directory_keyword_details_ansi other)
	{
		var ret = new c__com_directory_keyword_details();
		ret.com_keyword_id = (PBString)other.com_keyword_id;
		ret.com_keyword_cat_code = (PBString)other.com_keyword_cat_code;
		ret.com_keyword = (PBString)other.com_keyword;
		return ret;
	}
}
