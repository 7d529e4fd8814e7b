/*
 * Runs property lookups through the proptransobj transaction and also splits names.
 * of_chk_if_excluded maps an address counter to its property and reads that property's
 * rate-analysis and property-type descriptions. It reports true when either description appears in
 * the instance lists istr_ra_desc or istr_pt_desc. of_divide_parts splits a name at its last space
 * into istr_part1 and istr_part2, and overwrites both on every call. of_get_authority_addr_dets
 * walks the av_property rows whose owner_nar equals il_name_ctr and formats each row's address
 * parts, so il_name_ctr and the two lists must be set before the methods that read them are
 * called.
 */
using System;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

	public partial class c__nvo_prop_rating_search : Sybase.PowerBuilder.PBNonVisualObject
	{
		/// <summary>
		/// Returns true if the property for address counter a_param has a rate-analysis description
		/// in istr_ra_desc or a property-type description in istr_pt_desc; the second list is
		/// searched only when the first has no match.
		/// </summary>
		[PBFunction("of_chk_if_excluded", PBModifier.None, PBFunctionType.Function)]
		public virtual PBBoolean of_chk_if_excluded(PBLong a_param)
		{
			PBLong ll_upper = PBLong.DefaultValue, ll_ctr = PBLong.DefaultValue, ll_param = PBLong.DefaultValue, ll_prop = PBLong.DefaultValue;
			PBString lstr_field = PBString.DefaultValue, lstr_desc = PBString.DefaultValue, lstr_ret = PBString.DefaultValue;
			PBBoolean lb_ok = PBBoolean.DefaultValue;
			ll_param = a_param;
			IPBValue[] __obj__ = new IPBValue[1];
			__obj__[0] = ll_prop;
			// Two chained singleton selects: the address_ctr lookup gives property_no, which then
			// keys the read of both descriptions from nucProperty.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select property_no     from nucAddress    where address_ctr = ", "    "}, new IPBValue[]{ll_param}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ll_param}, __obj__, new PBDataType[]{PBDataType.Long}, proptransobj);ll_prop = (PBLong)__obj__[0];
			__obj__ = new IPBValue[2];
			__obj__[0] = lstr_field;
			__obj__[1] = lstr_desc;
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select rate_analysis_desc,property_type_desc     from nucProperty    where property_no = ", "    "}, new IPBValue[]{ll_prop}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ll_prop}, __obj__, new PBDataType[]{PBDataType.String, PBDataType.String}, proptransobj);lstr_field = (PBString)__obj__[0];lstr_desc = (PBString)__obj__[1];
			// PowerBuilder arrays are 1-based, so the counter starts at 0 and is incremented
			// before use; an empty list has upper bound 0, so the loop body never runs and the
			// flag stays "N".
			ll_upper = PBSystemFunctions.UpperBound((PBAny)istr_ra_desc);
			ll_ctr = (PBLong)0;
			lstr_ret = "N";
			// Stops at the first match or after the last element; with three entries and a match
			// at the second, ll_ctr stops at 2.
			while (!(ll_ctr >= ll_upper | lstr_ret == "Y"))
			{
				ll_ctr += 1;
				if (lstr_field == (PBString)istr_ra_desc[ll_ctr])
				{
					lstr_ret = "Y";
				}
			}
			if (lstr_ret == "Y")
			{
				lb_ok = new PBBoolean(true);
				// A rate-analysis match settles the result without checking property types.
				return lb_ok;;
			}
			// Same search again, over the property-type descriptions.
			ll_upper = PBSystemFunctions.UpperBound((PBAny)istr_pt_desc);
			ll_ctr = (PBLong)0;
			lstr_ret = "N";
			while (!(ll_ctr >= ll_upper | lstr_ret == "Y"))
			{
				ll_ctr += 1;
				if (lstr_desc == (PBString)istr_pt_desc[ll_ctr])
				{
					lstr_ret = "Y";
				}
			}
			if (lstr_ret == "Y")
			{
				lb_ok = new PBBoolean(true);
			}
			else
			{
				lb_ok = new PBBoolean(false);
			}
			return lb_ok;
		}

		[PBFunction("of_chk_if_needed", PBModifier.None, PBFunctionType.Function)]
		public virtual PBBoolean of_chk_if_needed(PBLong a_param)
		{
			PBBoolean lb_ok = PBBoolean.DefaultValue;
			return lb_ok;
		}

		[PBFunction("of_divide_parts", PBModifier.None, PBFunctionType.Function)]
		public virtual void of_divide_parts(PBString a_param)
		{
			PBLong ll_len = PBLong.DefaultValue, ll_ctr = PBLong.DefaultValue, ll_spacepos = PBLong.DefaultValue;
			PBString lstr_name = PBString.DefaultValue, lstr_char = PBString.DefaultValue, lstr_check = PBString.DefaultValue;
			// Trimming first means the last character is never a space, so any space found splits
			// off a non-empty istr_part2.
			lstr_name = PBSystemFunctions.Trim(a_param);
			istr_part1 = new PBString("");
			istr_part2 = new PBString("");
			ll_len = PBSystemFunctions.Len(lstr_name);
			// Starts one past the end because the loop decrements before reading, so the first
			// character examined is the last one.
			ll_ctr = ll_len + (PBLong)1;
			lstr_check = "Y";
			while (lstr_check == "Y")
			{
				// Walks backward and stops on the first space it meets, which is the last one in
				// the name, or when the counter drops below 1.
				ll_ctr -= 1;
				if (ll_ctr < (PBLong)1)
				{
					lstr_check = "N";
				}
				else
				{
					lstr_char = PBSystemFunctions.Mid(lstr_name, ll_ctr, (PBLong)1);
					if (lstr_char == " ")
					{
						lstr_check = "N";
						// Mid without a length takes the rest of the string; for "AB CD EF" the
						// last space is at 6, so istr_part2 becomes "EF".
						istr_part2 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(lstr_name, ll_ctr));
					}
				}
			}
			// With no space ll_ctr is 0, so istr_part1 takes the whole name, and istr_part2
			// stays empty because it was reset above.
			ll_spacepos = ll_ctr;
			if (ll_spacepos < (PBLong)1)
			{
				ll_spacepos = ll_len;
			}
			// Takes everything up to and including the space, then trims it off; "AB CD EF" gives
			// "AB CD".
			istr_part1 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(lstr_name, (PBLong)1, ll_spacepos));
		}

		[PBFunction("of_get_authority_addr_dets", PBModifier.None, PBFunctionType.Function)]
		public virtual void of_get_authority_addr_dets()
		{
			PBLong ll_funct = PBLong.DefaultValue, ll_houseno = PBLong.DefaultValue, ll_houseend = PBLong.DefaultValue, ll_unit = PBLong.DefaultValue, ll_parcelno = PBLong.DefaultValue;
			PBString lstr_houseending = PBString.DefaultValue, lstr_houselet = PBString.DefaultValue, lstr_proptype = PBString.DefaultValue, lstr_street = PBString.DefaultValue, lstr_type = PBString.DefaultValue, lstr_suburb = PBString.DefaultValue, lstr_postcode = PBString.DefaultValue, lstr_houseend = PBString.DefaultValue, lstr_parceldets = PBString.DefaultValue, lstr_workhse = PBString.DefaultValue;
			DBCursor c1 = null;
			// The cursor is bound to il_name_ctr, so the field must be set before the call.
			c1 = new DBCursor("__DBVARPrefix_c1", new string[]{"   select distinct (parcel_number),house_number,house_alpha,house_end_number,house_end_alpha,unit_number,   street_name,street_type_desc,suburb,postcode    from av_property    where owner_nar = ", " "}, new IPBValue[]{il_name_ctr}, proptransobj);
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
			while (true)
			{
				IPBValue[] __obj__ = new IPBValue[10];
				__obj__[0] = ll_parcelno;
				__obj__[1] = ll_houseno;
				__obj__[2] = lstr_houselet;
				__obj__[3] = ll_houseend;
				__obj__[4] = lstr_houseending;
				__obj__[5] = ll_unit;
				__obj__[6] = lstr_street;
				__obj__[7] = lstr_type;
				__obj__[8] = lstr_suburb;
				__obj__[9] = lstr_postcode;
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, __obj__);ll_parcelno = (PBLong)__obj__[0];ll_houseno = (PBLong)__obj__[1];lstr_houselet = (PBString)__obj__[2];ll_houseend = (PBLong)__obj__[3];lstr_houseending = (PBString)__obj__[4];ll_unit = (PBLong)__obj__[5];lstr_street = (PBString)__obj__[6];lstr_type = (PBString)__obj__[7];lstr_suburb = (PBString)__obj__[8];lstr_postcode = (PBString)__obj__[9];
				// SQLCode 0 means a row was fetched; any other value, whether end of rows or an
				// error, ends the loop below, after which the cursor is closed.
				ll_funct = proptransobj.SQLCode;
				if (ll_funct == (PBLong)0)
				{
					lstr_parceldets = "";
					lstr_houseend = "";
					if (PBSystemFunctions.IsNull((PBAny)ll_houseno))
					{
						lstr_workhse = "";
					}
					else
					{
						// House text is the number plus any letter suffix, so 12 and "A" give
						// "12A"; a null number gives empty text even when a letter exists.
						lstr_workhse = PBSystemFunctions.String((PBAny)ll_houseno);
						if (!(PBSystemFunctions.IsNull((PBAny)lstr_houselet) | lstr_houselet == ""))
						{
							lstr_workhse += lstr_houselet;
						}
					}
					// End text is built the same way, except that a letter is appended even when
					// the end number is null.
					if (!PBSystemFunctions.IsNull((PBAny)ll_houseend))
					{
						lstr_houseend = PBSystemFunctions.String((PBAny)ll_houseend);
					}
					if (!(PBSystemFunctions.IsNull((PBAny)lstr_houseending) | lstr_houseending == ""))
					{
						lstr_houseend += lstr_houseending;
					}
					// For unit 3, house "12A" and end "14B" the result is "3/12A-14B"; with no
					// unit it is "12A-14B"; with neither unit nor end it falls back to "12A".
					if (!PBSystemFunctions.IsNull((PBAny)ll_unit))
					{
						lstr_parceldets = PBSystemFunctions.String((PBAny)ll_unit) + "/" + lstr_workhse;
					}
					if (!(PBSystemFunctions.IsNull((PBAny)lstr_houseend) | lstr_houseend == ""))
					{
						if (lstr_parceldets == "")
						{
							lstr_parceldets = lstr_workhse;
						}
						lstr_parceldets += "-" + lstr_houseend;
					}
					// Only text built from a unit or an end is cut to 25 characters; the plain
					// house-text fallback is not.
					if (PBSystemFunctions.IsNull((PBAny)lstr_parceldets) | lstr_parceldets == "")
					{
						lstr_parceldets = lstr_workhse;
					}
					else
					{
						lstr_parceldets = PBSystemFunctions.Mid(lstr_parceldets, (PBLong)1, (PBLong)25);
					}
					// Null text columns become empty strings so that Trim and WordCap act on real
					// strings.
					if (PBSystemFunctions.IsNull((PBAny)lstr_street))
					{
						lstr_street = "";
					}
					if (PBSystemFunctions.IsNull((PBAny)lstr_type))
					{
						lstr_type = "";
					}
					if (PBSystemFunctions.IsNull((PBAny)lstr_suburb))
					{
						lstr_suburb = "";
					}
					if (PBSystemFunctions.IsNull((PBAny)lstr_postcode))
					{
						lstr_postcode = "";
					}
					lstr_street = PBSystemFunctions.Trim(lstr_street);
					lstr_type = PBSystemFunctions.Trim(lstr_type);
					lstr_suburb = PBSystemFunctions.Trim(lstr_suburb);
					lstr_postcode = PBSystemFunctions.Trim(lstr_postcode);
					lstr_proptype = PBSystemFunctions.String((PBAny)ll_parcelno);
					// WordCap capitalises each word and lowercases the rest, so "MAIN ST" becomes
					// "Main St".
					lstr_street = PBSystemFunctions.WordCap(lstr_street);
					lstr_type = PBSystemFunctions.WordCap(lstr_type);
					lstr_suburb = PBSystemFunctions.WordCap(lstr_suburb);
				}
				if (ll_funct != (PBLong)0)
				{
					break;
				}
			}
			// Closing after the loop releases the cursor whether fetching stopped at the last row
			// or on an error.
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
		}

	}
