/*
 * Formats address text for one client, identified by the field il_name_ctr, with both queries run
 * on the transaction object proptransobj. A cursor first walks every property linked to that
 * client through propertyclient. For each row it turns null columns into empty strings, builds the
 * street number text in ls_tmp_postcode and word-capitalises the street name, type and locality. A
 * single select then reads the client's own mailing address from clients and formats it the same
 * way, using a bag or box form when there is no street number.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_prop_rating_search: Sybase.PowerBuilder.PBNonVisualObject
{
	#region Function definitions
	
	[Sybase.PowerBuilder.PBFunction("of_get_lynx_addr_dets", PBModifier.Public, PBFunctionType.Function)]
	public virtual void of_get_lynx_addr_dets()
	{
		#region Variables
		// Holds proptransobj.SQLCode after each fetch or select; 0 is success, 100 means no more
		// rows and -1 is an error.
		PBLong lng_rtncd = PBLong.DefaultValue;
		#pragma warning disable 
		PBString ls_property = PBString.DefaultValue;
		PBString ls_unitno = PBString.DefaultValue;
		PBString ls_tmp_postcode = PBString.DefaultValue;
		PBString ls_streetname = PBString.DefaultValue;
		PBString ls_streettype = PBString.DefaultValue;
		PBString ls_locality = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_street_from = PBString.DefaultValue;
		PBString ls_street_to = PBString.DefaultValue;
		PBString ls_unit_aus = PBString.DefaultValue;
		PBString ls_bagboxno = PBString.DefaultValue;
		PBString ls_bagboxtype = PBString.DefaultValue;
		#pragma warning restore 
		#endregion
		
		#region Statements
		// The client id is bound between the two SQL fragments, right after "pc.client =".
		// Distinct merges duplicate rows that come from repeated propertyclient links.
		DBCursor lynx_address = new DBCursor("__DBVARPrefix_c1", new string[] {
			"   select distinct p.property,p.unitno,p.streetnofrom,p.streetnoto,s.Name,t.Type,l.locality,l.postcode    from propertys p,streets s,localities l,streettype t,propertyclient pc    where p.streetid = s.id and    s.type = t.id and    s.locality = l.id and    pc.client = ",
			" and    pc.property = p.property    order by s.name,t.type,l.locality,p.property    " },
			new IPBValue[] { il_name_ctr }, proptransobj);
		PBSQL.Open(PBSession.CurrentSession.rtthis, lynx_address);
		do
		{
			// The order of these variables must match the select list: property, unitno,
			// streetnofrom, streetnoto, name, type, locality, postcode.
			IPBValue[] lo_fetched = new IPBValue[] { ls_property, ls_unitno, ls_street_from, ls_street_to, ls_streetname, ls_streettype, ls_locality, ls_postcode };
			DBOutputVarInfo[] lo_fetch_info = new DBOutputVarInfo[lo_fetched.Length];
			PBDataType[] lo_fetch_types = new PBDataType[lo_fetched.Length];
			for(int li_col = 0; li_col < lo_fetched.Length; li_col++)
			{
				lo_fetch_info[li_col] = new DBOutputVarInfo(false);
				lo_fetch_types[li_col] = PBDataType.String;
			}
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, lynx_address, new DBStatement(lo_fetch_info, DBFetchDirection.Next), lo_fetch_types, lo_fetched);
			// Each fetch replaces the values read from the previous row.
			ls_property = (PBString)lo_fetched[0];
			ls_unitno = (PBString)lo_fetched[1];
			ls_street_from = (PBString)lo_fetched[2];
			ls_street_to = (PBString)lo_fetched[3];
			ls_streetname = (PBString)lo_fetched[4];
			ls_streettype = (PBString)lo_fetched[5];
			ls_locality = (PBString)lo_fetched[6];
			ls_postcode = (PBString)lo_fetched[7];
			// The do-while always fetches before it tests, so an empty result or an error ends the
			// loop after one pass that skips the body.
			lng_rtncd = proptransobj.SQLCode;
			if((bool)(lng_rtncd == new PBInt(0)))
			{
				// Resetting these here stops text built for the previous row from leaking into
				// this one.
				ls_unit_aus = new PBString("");
				ls_tmp_postcode = new PBString("");
				// Null columns become empty strings so that the comparisons and concatenations
				// below act on text.
				if((bool)PBSystemFunctions.IsNull(ls_unitno))
				{
					ls_unitno = new PBString("");
				}
				if((bool)PBSystemFunctions.IsNull(ls_street_from))
				{
					ls_street_from = new PBString("");
				}
				if((bool)PBSystemFunctions.IsNull(ls_street_to))
				{
					ls_street_to = new PBString("");
				}
				if((bool)PBSystemFunctions.IsNull(ls_streetname))
				{
					ls_streetname = new PBString("");
				}
				if((bool)PBSystemFunctions.IsNull(ls_streettype))
				{
					ls_streettype = new PBString("");
				}
				if((bool)PBSystemFunctions.IsNull(ls_locality))
				{
					ls_locality = new PBString("");
				}
				if((bool)PBSystemFunctions.IsNull(ls_postcode))
				{
					ls_postcode = new PBString("");
				}
				// The street number is taken from streetnofrom, or from streetnoto when from is
				// empty, or left empty when both are empty.
				if((bool)(ls_street_from == new PBString("")))
				{
					if((bool)(ls_street_to != new PBString("")))
					{
						ls_unit_aus = ls_street_to;
					}
					else
					{
						ls_unit_aus = new PBString("");
					}
				}
				else
				{
					ls_unit_aus = ls_street_from;
				}
				// A unit number goes before the street number with a slash, so unit 3 at number 12
				// gives "3/12".
				if((bool)(ls_unitno != new PBString("")))
				{
					ls_tmp_postcode = ls_unitno + new PBString("/") + ls_unit_aus;
				}
				else
				{
					ls_tmp_postcode = ls_unit_aus;
				}
				// The range suffix is added only when streetnoto is set and was not already used
				// as the number. From "12" to "14" with unit "3" gives "3/12-14". From "" to "14"
				// gives "3/14", not "3/14-14".
				if((bool)(ls_street_to != new PBString("") & ls_street_to != ls_unit_aus))
				{
					ls_tmp_postcode = ls_tmp_postcode + new PBString("-") + ls_street_to;
				}
				// WordCap capitalises the first letter of each word and lowercases the rest, so
				// "SMITH ST" becomes "Smith St".
				ls_streetname = PBSystemFunctions.WordCap(ls_streetname);
				ls_streettype = PBSystemFunctions.WordCap(ls_streettype);
				ls_locality = PBSystemFunctions.WordCap(ls_locality);
			}
		}
		while((bool)(lng_rtncd == new PBInt(0)));
		// Closes the cursor, whether the loop ended at the end of the rows or on an error.
		PBSQL.Close(PBSession.CurrentSession.rtthis, lynx_address);
		// Bound in the order of the select list, with the mailtype abbrev first as ls_bagboxtype.
		IPBValue[] lo_selected = new IPBValue[] { ls_bagboxtype, ls_bagboxno, ls_unitno, ls_street_from, ls_street_to, ls_streetname, ls_streettype, ls_locality, ls_postcode };
		DBOutputVarInfo[] lo_select_info = new DBOutputVarInfo[lo_selected.Length];
		PBDataType[] lo_select_types = new PBDataType[lo_selected.Length];
		for(int li_col = 0; li_col < lo_selected.Length; li_col++)
		{
			lo_select_info[li_col] = new DBOutputVarInfo(false);
			lo_select_types[li_col] = PBDataType.String;
		}
		DBStatement lo_select = new DBStatement(new DBStatement(new string[] {
			"select m.abbrev,c.bagboxno,c.unitno,c.streetnofrom,c.streetnoto,c.streetname,t.type,c.locality,c.postcode     from clients c,mailtype m,streettype t    where c.mailingtype = m.id and    c.streettype = t.id and    c.client = ",
			"    " },
			new IPBValue[] { il_name_ctr }), lo_select_info);
		// Reads one clients row. Both joins are inner, so a client with no matching mailtype or
		// streettype returns no row and a nonzero SQLCode.
		PBSQL.Select(PBSession.CurrentSession.rtthis, lo_select, new IPBValue[] { il_name_ctr }, lo_selected, lo_select_types, proptransobj);
		ls_bagboxtype = (PBString)lo_selected[0];
		ls_bagboxno = (PBString)lo_selected[1];
		ls_unitno = (PBString)lo_selected[2];
		ls_street_from = (PBString)lo_selected[3];
		ls_street_to = (PBString)lo_selected[4];
		ls_streetname = (PBString)lo_selected[5];
		ls_streettype = (PBString)lo_selected[6];
		ls_locality = (PBString)lo_selected[7];
		ls_postcode = (PBString)lo_selected[8];
		// When the select returns no row or fails, nothing below runs.
		lng_rtncd = proptransobj.SQLCode;
		if((bool)(lng_rtncd == new PBInt(0)))
		{
			ls_unit_aus = new PBString("");
			ls_tmp_postcode = new PBString("");
			if((bool)PBSystemFunctions.IsNull(ls_bagboxtype))
			{
				ls_bagboxtype = new PBString("");
			}
			if((bool)PBSystemFunctions.IsNull(ls_bagboxno))
			{
				ls_bagboxno = new PBString("");
			}
			if((bool)PBSystemFunctions.IsNull(ls_unitno))
			{
				ls_unitno = new PBString("");
			}
			if((bool)PBSystemFunctions.IsNull(ls_street_from))
			{
				ls_street_from = new PBString("");
			}
			if((bool)PBSystemFunctions.IsNull(ls_streetname))
			{
				ls_streetname = new PBString("");
			}
			if((bool)PBSystemFunctions.IsNull(ls_streettype))
			{
				ls_streettype = new PBString("");
			}
			if((bool)PBSystemFunctions.IsNull(ls_locality))
			{
				ls_locality = new PBString("");
			}
			if((bool)PBSystemFunctions.IsNull(ls_postcode))
			{
				ls_postcode = new PBString("");
			}
			if((bool)PBSystemFunctions.IsNull(ls_street_to))
			{
				ls_street_to = new PBString("");
			}
			// With no street number, the address falls back to a bag or box form.
			if((bool)(ls_street_from == new PBString("")))
			{
				// Both parts must be present, so type "A" and number "7" give "A 7". If either
				// part is missing, the text stays empty.
				if((bool)(ls_bagboxno != new PBString("") & ls_bagboxtype != new PBString("")))
				{
					ls_tmp_postcode = ls_bagboxtype + new PBString(" ") + ls_bagboxno;
					ls_unit_aus = new PBString("");
				}
				else
				{
					ls_tmp_postcode = new PBString("");
				}
			}
			else
			{
				// Unlike the property loop, there is no streetnoto fallback here. The street number
				// is kept in ls_unit_aus, as in the property loop, and with no unit number it starts
				// the text, so number 12 to 14 gives "12-14" and 12 alone gives "12".
				ls_unit_aus = ls_street_from;
				if((bool)(ls_unitno != new PBString("")))
				{
					ls_tmp_postcode = ls_unitno + new PBString("/") + ls_street_from;
				}
				else
				{
					ls_tmp_postcode = ls_street_from;
				}
				if((bool)(ls_street_to != new PBString("")))
				{
					ls_tmp_postcode = ls_tmp_postcode + new PBString("-") + ls_street_to;
				}
			}
			// Capitalised as in the property loop, but only when the select succeeded.
			ls_streetname = PBSystemFunctions.WordCap(ls_streetname);
			ls_streettype = PBSystemFunctions.WordCap(ls_streettype);
			ls_locality = PBSystemFunctions.WordCap(ls_locality);
		}
		#endregion
	}
	
	#endregion
}
