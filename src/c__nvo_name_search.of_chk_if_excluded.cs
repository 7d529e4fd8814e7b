/*
 * Checks addresses for a name search and splits name text. of_chk_if_excluded uses proptransobj to
 * follow an address counter through nucAddress to its property in nucProperty. It then reports
 * whether that property's rate analysis or property type description appears in the instance
 * arrays istr_ra_desc or istr_pt_desc. of_chk_if_needed reports whether an address counter is
 * absent from il_m_address_ctr. of_divide_parts returns nothing and leaves its results in the
 * instance fields istr_part1 and istr_part2.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using System;

[PBGroup("nvo_name_search", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_name_search : PBNonVisualObject
{
	[PBFunction("of_chk_if_excluded", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBBoolean of_chk_if_excluded(PBLong a_param)
	{
		PBLong ll_upperbound_ra = PBLong.DefaultValue;
		PBLong ll_i = PBLong.DefaultValue;
		PBLong a_long_number = PBLong.DefaultValue;
		PBLong ll_property_no = PBLong.DefaultValue;
		PBString ls_found = PBString.DefaultValue;
		PBString ls_ra = PBString.DefaultValue;
		PBString ls_pt = PBString.DefaultValue;
		PBBoolean lb_found = PBBoolean.DefaultValue;

		
		a_long_number = a_param;

		{
			// The first query maps the address counter to its property number. The value read back
			// from arguments1 replaces ll_property_no, which then becomes the bind value of the
			// second query.
			IPBValue[] arguments1 = new IPBValue[]{ll_property_no};
			nint rthandle6 = PBSession.CurrentSession.rtthis;
			string[] strsql6 = new string[]{"select property_no     from nucAddress    where address_ctr = ", 
				"    "};
			DBStatement stmt6 = new DBStatement(strsql6, new IPBValue[]{a_long_number});
			stmt6 = new DBStatement(stmt6, new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
			PBSQL.Select(rthandle6, stmt6, new IPBValue[]{a_long_number}, arguments1, 
				new PBDataType[]{PBDataType.Long}, proptransobj);
			ll_property_no = (PBLong)arguments1[0];
		}
		{
			IPBValue[] arguments2 = new IPBValue[]{ls_ra, ls_pt};
			nint rthandle7 = PBSession.CurrentSession.rtthis;
			string[] strsql7 = new string[]{"select rate_analysis_desc,property_type_desc     from nucProperty    where property_no = ", 
				"    "};
			DBStatement stmt7 = new DBStatement(strsql7, new IPBValue[]{ll_property_no});
			stmt7 = new DBStatement(stmt7, new DBOutputVarInfo[]{new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false)});
			PBSQL.Select(rthandle7, stmt7, new IPBValue[]{ll_property_no}, arguments2, 
				new PBDataType[]{PBDataType.String, PBDataType.String}, proptransobj);
			ls_ra = (PBString)arguments2[0];
			ls_pt = (PBString)arguments2[1];
		}
		// Arrays are indexed from 1, so the loop increments before reading. An empty array gives
		// an upper bound of 0, so the loop never runs and nothing matches.
		ll_upperbound_ra = PBSystemFunctions.UpperBound((PBAny)istr_ra_desc);
		ll_i = new PBInt(0);
		ls_found = new PBString("N");
		while (ll_i < ll_upperbound_ra & ls_found == new PBString("N"))
		{
			ll_i += new PBInt(1);
			if (ls_ra == istr_ra_desc[ll_i])
			{
				ls_found = new PBString("Y");
			}
		}
		// A rate analysis match returns true at once, without checking the property type list.
		// Otherwise the property type list alone decides the result.
		if (ls_found == new PBString("Y"))
		{
			lb_found = new PBBoolean(true);
			return lb_found;
		}
		else
		{
			ll_upperbound_ra = PBSystemFunctions.UpperBound((PBAny)istr_pt_desc);
			ll_i = new PBInt(0);
			ls_found = new PBString("N");
			while (ll_i < ll_upperbound_ra & ls_found == new PBString("N"))
			{
				ll_i += new PBInt(1);
				if (ls_pt == istr_pt_desc[ll_i])
				{
					ls_found = new PBString("Y");
				}
			}
			if (ls_found == new PBString("Y"))
			{
				lb_found = new PBBoolean(true);
			}
			else
			{
				lb_found = new PBBoolean(false);
			}

			return lb_found;
		}

	}

	[PBFunction("of_chk_if_needed", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBBoolean of_chk_if_needed(PBLong a_param)
	{
		PBLong ll_upperbound = PBLong.DefaultValue;
		PBLong ll_i = PBLong.DefaultValue;
		PBLong a_long_number = PBLong.DefaultValue;
		PBLong ll_address_ctr = PBLong.DefaultValue;
		PBString ls_found = PBString.DefaultValue;
		PBBoolean lb_found = PBBoolean.DefaultValue;

		
		a_long_number = a_param;
		// see if this address_ctr has already been used to find the data for this person/entity
		ll_upperbound = PBSystemFunctions.UpperBound((PBAny)il_m_address_ctr);
		ll_i = new PBInt(0);
		ls_found = new PBString("N");
		while (ll_i < ll_upperbound & ls_found == new PBString("N"))
		{
			ll_i += new PBInt(1);
			ll_address_ctr = (PBLong)il_m_address_ctr[ll_i];
			if (ll_address_ctr == a_long_number)
			{
				ls_found = new PBString("Y");
			}
		}
		// The result is the inverse of the search: true means the counter is not yet in
		// il_m_address_ctr. An empty array therefore yields true.
		if (ls_found == new PBString("N"))
		{
			lb_found = new PBBoolean(true);
		}
		else
		{
			lb_found = new PBBoolean(false);
		}

		return lb_found;
	}

	[PBFunction("of_divide_parts", PBModifier.Public, PBFunctionType.Function)]
	public virtual void of_divide_parts(PBString a_param)
	{
		PBLong pos_ = PBLong.DefaultValue;
		PBLong len = PBLong.DefaultValue;
		PBLong first_space = PBLong.DefaultValue;
		PBString ls_s = PBString.DefaultValue;
		PBString as_match = PBString.DefaultValue;
		PBString found = PBString.DefaultValue;

		
		// Trimming first means the backward scan never stops on a trailing space, and part2 never
		// keeps a leading space.
		as_match = PBSystemFunctions.Trim(a_param);
		//This nvo function divides a string into two parts, at the last space.
		//We are interested in the surname and first name part of the string
		istr_part1 = new PBString("");
		istr_part2 = new PBString("");
		//Start at the end of the text and work backwards to the first space
		len = PBSystemFunctions.Len(as_match);
		// pos_ starts one past the end, so the first decrement lands on the last character.
		pos_ = len + new PBInt(1);
		found = new PBString("Y");
		while (found == new PBString("Y"))
		{
			pos_ -= new PBInt(1);
			if (pos_ < new PBInt(1))
			{
				found = new PBString("N");
			}
			else
			{
				ls_s = PBSystemFunctions.Mid(as_match, pos_, new PBInt(1));
				if (ls_s == new PBString(" "))
				{
					found = new PBString("N");
					istr_part2 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(as_match, pos_));
				}
			}
		}
		// After the loop, pos_ holds the position of the last space, or 0 when there is none. An
		// empty input ends here with len 0, so Mid takes zero characters and both parts stay
		// empty.
		first_space = pos_;
		if (first_space < new PBInt(1))
		{
			first_space = len;
		}
		// When no space exists, pos_ ends at 0, so part1 takes the whole string and part2 stays
		// empty. For "SMITH JOHN PAUL" the last space is at 11, giving part1 "SMITH JOHN" and
		// part2 "PAUL".
		istr_part1 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(as_match, new PBInt(1), first_space));
	}
}
