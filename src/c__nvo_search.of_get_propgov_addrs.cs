/*
 * Searches property addresses when istr_property_sys is "G", building a dynamic SQL query on
 * Merit_Property_Addresses from the search text in istr_part1 and istr_part2 and running it
 * through proptransobj. Matching rows are fetched through a cursor into parallel arrays, counted
 * against il_limit, and the cursor is closed before any results are built. A second pass turns
 * each stored row into a one-line address, cuts it to 100 characters, Base64-encodes it and
 * appends it with its assessment id to ist_search_list.search_dets. of_sql_escape doubles single
 * quotes in the text placed inside the LIKE patterns.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__nvo_search : Sybase.PowerBuilder.PBNonVisualObject
{
	// Functions
	[PBFunction("of_get_propgov_addrs", PBModifier.Public, PBFunctionType.Event)]
	virtual public  void of_get_propgov_addrs()
	{
		Sybase.PowerBuilder.PBLong ll_postcode = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong rcount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong found = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong il_property_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedLongArray ila_pid = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBLong gidx = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_pid = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_house1 = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedLongArray ila_house1 = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBLong idx = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray lsa_streetname = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray lsa_locality = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray lsa_street_abbr = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString ls_description = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_part1 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_part2 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_house1 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_streetname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_street_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_locality = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_street_type_abbreviation = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_house = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_tmp = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray lsa_street_type = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString ls_hse = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray lsa_house = new Sybase.PowerBuilder.PBUnboundedStringArray();
 Sybase.PowerBuilder.PBDecimal la_assess= new Sybase.PowerBuilder.PBDecimal(new Decimal(0), 6);
		c__search_details lstr_search = (c__search_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		Sybase.PowerBuilder.DB.DBCursor lc_mycursor= null;
		IPBValue[] la_fetch;
		// The double negation means the search runs only when istr_property_sys equals "G"; for
		// any other value nothing is queried and ist_search_list is left unchanged.
		if (!(bool)(istr_property_sys != new Sybase.PowerBuilder.PBString("G")))
		{
			ls_description = new Sybase.PowerBuilder.PBString(@"Property&Rating Address");
			ls_part1 = PBSystemFunctions.Trim(istr_part1);
			ls_part2 = PBSystemFunctions.Trim(istr_part2);
			ls_sql = new Sybase.PowerBuilder.PBString("Select distinct (Assessment_id), Assess_Number, Addr_House_Number_1, Addr_House_Number, Street_NameX, Street_Type_Name, Locality_name,") + new Sybase.PowerBuilder.PBString( " locality_postcode, street_type_abbreviation from Merit_Property_Addresses where (");
			// A numeric first part is read as a house number and matched as text against
			// Addr_House_Number, and a non-empty second part narrows it by street name; otherwise
			// the first part is the street fragment and the second part is not used. For example
			// "12" and "smith" give Addr_House_Number = '12' and Upper(Street_NameX) like
			// '%SMITH%'.
			if ((bool)PBSystemFunctions.IsNumber(ls_part1))
			{
				ls_sql = ls_sql + new Sybase.PowerBuilder.PBString("Assess_Number > 0 and Addr_House_Number = '") + ls_part1 + new Sybase.PowerBuilder.PBString("'");
				if ((bool)(ls_part2 != new Sybase.PowerBuilder.PBString("")))
				{
					ls_sql = ls_sql + new Sybase.PowerBuilder.PBString(" and Upper(Street_NameX) like '%") + of_sql_escape(PBSystemFunctions.Upper(ls_part2)) + new Sybase.PowerBuilder.PBString("%'");
				}
			}
			else
			{
				ls_sql = ls_sql + new Sybase.PowerBuilder.PBString("Assess_Number > 0 and Upper(Street_NameX) like '%") + of_sql_escape(PBSystemFunctions.Upper(ls_part1)) + new Sybase.PowerBuilder.PBString("%'");
			}
			// Closes the parenthesis opened at the end of the base query, so both branches give a
			// complete WHERE clause.
			ls_sql += new Sybase.PowerBuilder.PBString(")");
			lc_mycursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			// The statement is prepared into the application's SQLSA, and the cursor declared over
			// that same SQLSA is opened from it; Fetch and Close then work on that cursor in this
			// order.
			Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
			Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_lc_mycursor"), null);
			rcount = (Sybase.PowerBuilder.PBLong)0;
			found = (Sybase.PowerBuilder.PBLong)0;
			// found holds the last SQLCode: 0 means a row arrived, and any other value, such as
			// end of rows or an error, ends the loop. It is also set to 1 when the count passes
			// il_limit.
			while ((bool)(found == (Sybase.PowerBuilder.PBLong)0))
			{
				// The order of these variables and of the type list in Fetch must match the SELECT
				// column order: Assessment_id, Assess_Number, Addr_House_Number_1 as a long,
				// Addr_House_Number as text, then street, type, locality, postcode and
				// abbreviation.
				la_fetch = new IPBValue[]{il_property_id,la_assess,ll_house1,ls_hse,ls_streetname,ls_street_type,ls_locality,ll_postcode,ls_street_type_abbreviation};
				Sybase.PowerBuilder.DB.DBStatement lst_fetch = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next);
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor, lst_fetch, new[] {PBDataType.Long,PBDataType.Decimal,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.String}, la_fetch);
				// Fetch returns the values through la_fetch, so each is read back into its
				// variable by position.
				il_property_id = (Sybase.PowerBuilder.PBLong)(la_fetch[0]);la_assess = (PBDecimal)(la_fetch[1]);ll_house1 = (Sybase.PowerBuilder.PBLong)(la_fetch[2]);ls_hse = (PBString)(la_fetch[3]);ls_streetname = (PBString)(la_fetch[4]);ls_street_type = (PBString)(la_fetch[5]);ls_locality = (PBString)(la_fetch[6]);ll_postcode = (Sybase.PowerBuilder.PBLong)(la_fetch[7]);ls_street_type_abbreviation = (PBString)(la_fetch[8]);
				found = this.proptransobj.SQLCode;
				if ((bool)(found == (Sybase.PowerBuilder.PBLong)0))
				{
					// Each accepted row is stored at index rcount in seven parallel arrays, so one
					// index in every array belongs to the same row.
					rcount += (Sybase.PowerBuilder.PBLong)1;
					// Passing il_limit ends the loop, but the row that passes it is still stored
					// below, so with il_limit 50 up to 51 rows are kept.
					if ((bool)(rcount > il_limit))
					{
						found = (Sybase.PowerBuilder.PBLong)1;
					}
					((Sybase.PowerBuilder.PBArray)ila_pid)[ila_pid.Extend((int)rcount)] = il_property_id;
					((Sybase.PowerBuilder.PBArray)lsa_streetname)[lsa_streetname.Extend((int)rcount)] = ls_streetname;
					((Sybase.PowerBuilder.PBArray)lsa_street_type)[lsa_street_type.Extend((int)rcount)] = ls_street_type;
					((Sybase.PowerBuilder.PBArray)lsa_locality)[lsa_locality.Extend((int)rcount)] = ls_locality;
					((Sybase.PowerBuilder.PBArray)lsa_street_abbr)[lsa_street_abbr.Extend((int)rcount)] = ls_street_type_abbreviation;
					((Sybase.PowerBuilder.PBArray)lsa_house)[lsa_house.Extend((int)rcount)] = ls_hse;
					((Sybase.PowerBuilder.PBArray)ila_house1)[ila_house1.Extend((int)rcount)] = ll_house1;
				}
			}
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor);
			// gidx is the number of stored rows; with none, the loop below does nothing and
			// nothing is appended.
			gidx = PBSystemFunctions.UpperBound((PBAny)ila_pid);
			rcount = (Sybase.PowerBuilder.PBLong)1;
			while ((bool)(rcount <= gidx))
			{
				ll_pid = (Sybase.PowerBuilder.PBLong)(((PBArray)ila_pid)[rcount]);
				ll_house1 = (Sybase.PowerBuilder.PBLong)(((PBArray)ila_house1)[rcount]);
				ls_hse = (Sybase.PowerBuilder.PBString)(((PBArray)lsa_house)[rcount]);
				ls_streetname = (Sybase.PowerBuilder.PBString)(((PBArray)lsa_streetname)[rcount]);
				ls_street_type_abbreviation = (Sybase.PowerBuilder.PBString)(((PBArray)lsa_street_abbr)[rcount]);
				ls_locality = (Sybase.PowerBuilder.PBString)(((PBArray)lsa_locality)[rcount]);
				ls_street_type = (Sybase.PowerBuilder.PBString)(((PBArray)lsa_street_type)[rcount]);
				// A null numeric house number becomes an empty string; the text house number in
				// ls_hse is used whenever it is non-null and non-empty, otherwise the numeric one.
				if ((bool)PBSystemFunctions.IsNull((PBAny)ll_house1))
				{
					ls_house1 = new Sybase.PowerBuilder.PBString("");
				}
				else
				{
					ls_house1 = PBSystemFunctions.String((PBAny)ll_house1);
				}
				if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_hse) | ls_hse == new Sybase.PowerBuilder.PBString("")))
				{
					ls_house = ls_house1;
				}
				else
				{
					ls_house = ls_hse;
				}
				// Nulls become empty strings before the parts are joined, since in PowerBuilder
				// concatenating a null gives a null result.
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_streetname))
				{
					ls_streetname = new Sybase.PowerBuilder.PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_type_abbreviation))
				{
					ls_street_type_abbreviation = new Sybase.PowerBuilder.PBString("");
				}
				if ((bool)(ls_street_type_abbreviation != new Sybase.PowerBuilder.PBString("")))
				{
					// This cuts the street name at the last place the abbreviation appears. For
					// example, "SMITH ST" with "ST" gives position 7, so Mid keeps characters 1 to
					// 6, "SMITH ". The trims that follow remove the trailing space.
					ll_pos = PBSystemFunctions.LastPos(ls_streetname, ls_street_type_abbreviation);
					// No match leaves the name whole; a match at position 1 leaves an empty name.
					if ((bool)(ll_pos > (Sybase.PowerBuilder.PBLong)0))
					{
						ls_streetname = PBSystemFunctions.Mid(ls_streetname, (Sybase.PowerBuilder.PBLong)1, ll_pos - (Sybase.PowerBuilder.PBLong)1);
					}
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_locality))
				{
					ls_locality = new Sybase.PowerBuilder.PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_type))
				{
					ls_street_type = new Sybase.PowerBuilder.PBString("");
				}
				// lstr_search is one object reused for every row; only these fields are set before
				// it is passed through PBClone and appended.
				lstr_search.key_id = PBSystemFunctions.String((PBAny)ll_pid);
				lstr_search.result_type = ls_description;
				lstr_search.result_code = new Sybase.PowerBuilder.PBString("praddress");
				// ls_tmp ends up as the text house number when present, otherwise the numeric one,
				// or empty when both are missing.
				if ((bool)(ls_house1 == ls_house))
				{
					ls_tmp = ls_house1;
				}
				else
				{
					if ((bool)(ls_house != new Sybase.PowerBuilder.PBString("")))
					{
						ls_tmp = ls_house;
					}
					else
					{
						ls_tmp = ls_house1;
					}
				}
				// Each part is added after a space and trimmed, so empty parts leave no extra
				// spaces: "12", "SMITH ", "STREET" and "TOWN" give "12 SMITH STREET TOWN", and a
				// missing house number gives "SMITH STREET TOWN".
				ls_tmp = PBSystemFunctions.Trim(ls_tmp + new Sybase.PowerBuilder.PBString(" ") + ls_streetname);
				ls_tmp = PBSystemFunctions.Trim(ls_tmp + new Sybase.PowerBuilder.PBString(" ") + ls_street_type);
				ls_tmp = PBSystemFunctions.Trim(ls_tmp + new Sybase.PowerBuilder.PBString(" ") + ls_locality);
				// found is reused here for the address length, as the fetch loop that read it as
				// SQLCode has ended; addresses over 100 characters are cut to the first 100 before
				// encoding.
				found = PBSystemFunctions.Len(ls_tmp);
				if ((bool)(found > (Sybase.PowerBuilder.PBLong)100))
				{
					ls_tmp = PBSystemFunctions.Mid(ls_tmp, (Sybase.PowerBuilder.PBLong)1, (Sybase.PowerBuilder.PBLong)100);
				}
				lstr_search.description = c__f_encode_base64_string.f_encode_base64_string(ls_tmp);
				// The new entry goes one past the current upper bound, so results follow any
				// already in ist_search_list.search_dets.
				idx = PBSystemFunctions.UpperBound((PBAny)ist_search_list.search_dets);
				idx++;
				((Sybase.PowerBuilder.PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)idx)] = PBSystemFunctions.PBClone(lstr_search);
				rcount += (Sybase.PowerBuilder.PBLong)1;
			}
		}
	}

	/// <summary>
	/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'BRIEN
	/// becomes O''BRIEN; a null reference, a PowerBuilder null or a null inner string is returned
	/// as given.
	/// </summary>
	private static Sybase.PowerBuilder.PBString of_sql_escape(Sybase.PowerBuilder.PBString as_value)
	{
		if (object.ReferenceEquals(as_value, null) || (bool)PBSystemFunctions.IsNull((PBAny)as_value) || as_value.Value == null)
		{
			return as_value;
		}
		return new Sybase.PowerBuilder.PBString(as_value.Value.Replace("'", "''"));
	}
}
