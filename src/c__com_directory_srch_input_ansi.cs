/*
 * An ANSI marshalling struct for the five search criteria: it is sequential and 1-byte packed, and
 * with no CharSet given its strings marshal with the default Ansi character set. Two implicit
 * operators copy all five fields by name to and from c__com_directory_srch_input, casting between
 * CLR strings and PBString, so a field added on either side must be added to both operators.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__com_directory_srch_input_ansi
{
	
	public string community_name;
	
	public string suburb;
	
	public string community_category;
	
	public string community_keyword;
	
	public string audience_type;
	
	// operator
	public static implicit operator c__com_directory_srch_input_ansi(c__com_directory_srch_input other)
	{
		return new c__com_directory_srch_input_ansi() { community_name = (string)other.community_name, suburb = (string)other.suburb, community_category = (string)other.community_category, community_keyword = (string)other.community_keyword, audience_type = (string)other.audience_type };
	}
	
	// operator
	public static implicit operator c__com_directory_srch_input(c__com_directory_srch_input_ansi other)
	{
		var ret = new c__com_directory_srch_input();
		ret.community_name = (PBString)other.community_name;
		ret.suburb = (PBString)other.suburb;
		ret.community_category = (PBString)other.community_category;
		ret.community_keyword = (PBString)other.community_keyword;
		ret.audience_type = (PBString)other.audience_type;
		return ret;
	}
}
