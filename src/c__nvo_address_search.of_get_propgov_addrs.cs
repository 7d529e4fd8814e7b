public partial class c__nvo_address_search : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Fills dw_addr_list with matching addresses, but only when istr_property_sys is "G"; for any
	/// other value it returns without touching the list. It works in two passes. First a dynamic
	/// cursor reads every matching row into parallel 1-based arrays, and the cursor is closed. Then
	/// each buffered row is cleaned (nulls become empty strings, the street type is stripped from
	/// the name, words are capitalized) and appended as a new row. Existing rows in dw_addr_list
	/// are not removed, so repeated calls add to the list.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_get_propgov_addrs", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual void of_get_propgov_addrs()
	{
		Sybase.PowerBuilder.PBLong ll_postcode = Sybase.PowerBuilder.PBLong.DefaultValue;
		// ll_postcodearr and the other unbounded arrays declared here are parallel: index n in
		// each holds a column value from the nth stored row, so they must all be extended with the
		// same index.
		Sybase.PowerBuilder.PBUnboundedLongArray ll_postcodearr = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBLong ll_L = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_FetchCode = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_AssessId = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedLongArray ll_assmntid = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBLong ll_CountAssess = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_KeyId = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_UnitPos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_HseNbr = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedLongArray ll_hsenbrarr = new Sybase.PowerBuilder.PBUnboundedLongArray();
		Sybase.PowerBuilder.PBLong ll_rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray ls_streetarr = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray ls_localityarr = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray ls_housno = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBUnboundedStringArray ls_abbrevarr = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString ls_restypestr = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_text = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_HseNbr = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_streetname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_streetnametype = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_locality = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_streettypeabbr = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_houssuff = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_postcode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_hsedisplay = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray ls_streettypearr = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString ls_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray ls_houssuffarr = new Sybase.PowerBuilder.PBUnboundedStringArray();
		Sybase.PowerBuilder.PBString ls_where = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_propno = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedDecimalArray ldc_assess = new Sybase.PowerBuilder.PBUnboundedDecimalArray(6);
		// ldc_AssessNum receives each fetched assessment number, and in the second pass it is
		// refilled from ldc_assess with AssignFrom before formatting.
		Sybase.PowerBuilder.PBDecimal ldc_AssessNum = new Sybase.PowerBuilder.PBDecimal(new decimal(0), 6);
		// lstr_search is created once through the current session, and its fields are overwritten
		// on every row of the second pass.
		c__search_details lstr_search = (c__search_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		Sybase.PowerBuilder.DB.DBCursor lc_mycursor = null;
		// Holds the nine output values for one Fetch; their order must match both the SELECT
		// column list and the PBDataType array passed with it.
		Sybase.PowerBuilder.IPBValue[] __DBVAROutVar;
		// The empty branch means any property system other than "G" leaves the method with no
		// query run and no rows added.
		if (istr_property_sys != new Sybase.PowerBuilder.PBString(@"G"))
		{
		}
		else
		{
			// This label is stored as result_type for every row produced below.
			ls_restypestr = new Sybase.PowerBuilder.PBString(@"Property&Rating Address");
			// The fixed part of the query always ends with a where clause (Assess_Number > 0), so
			// each optional filter below can start with "and". Nine columns are selected, in the
			// same order as the output slots filled in the fetch loop.
			ls_text = new Sybase.PowerBuilder.PBString(@"Select distinct (Assessment_id), Assess_Number, Addr_House_Number_1, Addr_House_Number, Street_NameX, Street_Type_Name, Locality_name,") + new Sybase.PowerBuilder.PBString(@" locality_postcode, street_type_abbreviation from Merit_Property_Addresses where Assess_Number > 0 ");
			// Each filter is added only when its instance string is neither null nor empty, so a
			// search with all five empty returns every address whose Assess_Number is above zero.
			// Values pass through of_escape_sql_text before being placed between quotes.
			if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(istr_house_no) | istr_house_no == new Sybase.PowerBuilder.PBString(@"")))
			{
				// House number is an exact string comparison against Addr_House_Number.
				ls_where += new Sybase.PowerBuilder.PBString(@"and Addr_House_Number = '") + of_escape_sql_text(istr_house_no) + new Sybase.PowerBuilder.PBString(@"' ");
			}
			if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(istr_street) | istr_street == new Sybase.PowerBuilder.PBString(@"")))
			{
				// Street is a case-insensitive substring match: both sides are uppercased and the
				// value is wrapped in percent wildcards, so "main" matches both "MAIN" and
				// "GERMAIN".
				ls_where += new Sybase.PowerBuilder.PBString(@"and Upper(Street_NameX) like '%") + of_escape_sql_text(Sybase.PowerBuilder.PBSystemFunctions.Upper(istr_street)) + new Sybase.PowerBuilder.PBString(@"%' ");
			}
			if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(istr_suffix) | istr_suffix == new Sybase.PowerBuilder.PBString(@"")))
			{
				// istr_suffix is matched exactly against Addr_House_Number_1, the same column that
				// is fetched into ls_suffix.
				ls_where += new Sybase.PowerBuilder.PBString(@"and Addr_House_Number_1 = '") + of_escape_sql_text(istr_suffix) + new Sybase.PowerBuilder.PBString(@"' ");
			}
			if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(istr_street_type) | istr_street_type == new Sybase.PowerBuilder.PBString(@"")))
			{
				// Street type is an exact comparison, so the value must match the stored type
				// name, including its case.
				ls_where += new Sybase.PowerBuilder.PBString(@"and Street_Type_name = '") + of_escape_sql_text(istr_street_type) + new Sybase.PowerBuilder.PBString(@"' ");
			}
			if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(istr_locality) | istr_locality == new Sybase.PowerBuilder.PBString(@"")))
			{
				// Locality is also an exact comparison against the stored name.
				ls_where += new Sybase.PowerBuilder.PBString(@"and Locality_Name = '") + of_escape_sql_text(istr_locality) + new Sybase.PowerBuilder.PBString(@"' ");
			}
			ls_text += ls_where;
			// The cursor is bound to the application's SQLSA dynamic staging area, which Prepare
			// fills with the built text on the proptransobj transaction before the cursor is
			// opened from it.
			lc_mycursor = new Sybase.PowerBuilder.DB.DBCursor(@"__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_text.Value, proptransobj);
			if ((lc_mycursor == null))
			{
				lc_mycursor = new Sybase.PowerBuilder.DB.DBCursor(@"__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			}
			// The cursor opens with no input parameters because every filter value is already
			// embedded in ls_text.
			Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor, new Sybase.PowerBuilder.DB.DBStatement(@"__DBVARPrefix_lc_mycursor"), null as Sybase.PowerBuilder.IPBValue[]);
			// ll_L counts stored rows and becomes the index for every array; ll_FetchCode starts
			// at 0.
			ll_L = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			ll_FetchCode = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			// A do-while runs the first Fetch before any code is checked. The loop stops on the
			// first non-zero SQLCode, which covers both the end of the result set and a fetch
			// error; in either case nothing from that call is stored.
			do
			{
				__DBVAROutVar = new Sybase.PowerBuilder.IPBValue[9];
				__DBVAROutVar[0] = ll_AssessId;
				__DBVAROutVar[1] = ldc_AssessNum;
				__DBVAROutVar[2] = ll_HseNbr;
				__DBVAROutVar[3] = ls_suffix;
				__DBVAROutVar[4] = ls_streetname;
				__DBVAROutVar[5] = ls_streetnametype;
				__DBVAROutVar[6] = ls_locality;
				__DBVAROutVar[7] = ll_postcode;
				__DBVAROutVar[8] = ls_streettypeabbr;
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] 
				{
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
				}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] 
				{
					Sybase.PowerBuilder.PBDataType.Long,
					Sybase.PowerBuilder.PBDataType.Decimal,
					Sybase.PowerBuilder.PBDataType.Long,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.String,
					Sybase.PowerBuilder.PBDataType.Long,
					Sybase.PowerBuilder.PBDataType.String
				}, __DBVAROutVar);
				// Each local is reassigned from its slot after Fetch, which is how the fetched
				// column values reach the variables used below.
				ll_AssessId = (Sybase.PowerBuilder.PBLong)__DBVAROutVar[0];
				ldc_AssessNum = (Sybase.PowerBuilder.PBDecimal)__DBVAROutVar[1];
				ll_HseNbr = (Sybase.PowerBuilder.PBLong)__DBVAROutVar[2];
				ls_suffix = (Sybase.PowerBuilder.PBString)__DBVAROutVar[3];
				ls_streetname = (Sybase.PowerBuilder.PBString)__DBVAROutVar[4];
				ls_streetnametype = (Sybase.PowerBuilder.PBString)__DBVAROutVar[5];
				ls_locality = (Sybase.PowerBuilder.PBString)__DBVAROutVar[6];
				ll_postcode = (Sybase.PowerBuilder.PBLong)__DBVAROutVar[7];
				ls_streettypeabbr = (Sybase.PowerBuilder.PBString)__DBVAROutVar[8];
				// SQLCode of proptransobj reports the outcome of the fetch just made; 0 means a
				// row was returned.
				ll_FetchCode = proptransobj.SQLCode;
				if ((ll_FetchCode == new Sybase.PowerBuilder.PBInt(0)))
				{
					// Incrementing first makes the arrays 1-based, so the first row goes to index
					// 1. Extend grows each array to ll_L, and the indexer then writes that slot.
					ll_L += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
					ll_assmntid[ll_assmntid.Extend((int)ll_L)] = ll_AssessId;
					ldc_assess[ldc_assess.Extend((int)ll_L)] = ldc_AssessNum;
					ls_streetarr[ls_streetarr.Extend((int)ll_L)] = ls_streetname;
					ls_streettypearr[ls_streettypearr.Extend((int)ll_L)] = ls_streetnametype;
					ls_localityarr[ls_localityarr.Extend((int)ll_L)] = ls_locality;
					ll_postcodearr[ll_postcodearr.Extend((int)ll_L)] = ll_postcode;
					ls_abbrevarr[ls_abbrevarr.Extend((int)ll_L)] = ls_streettypeabbr;
					ls_houssuffarr[ls_houssuffarr.Extend((int)ll_L)] = ls_suffix;
					ll_hsenbrarr[ll_hsenbrarr.Extend((int)ll_L)] = ll_HseNbr;
				}
			}
			while (ll_FetchCode == new Sybase.PowerBuilder.PBInt(0));
			// The cursor is closed before the second pass, which works only from the arrays.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor);
			// UpperBound of ll_assmntid equals the number of stored rows, because every array is
			// extended to the same ll_L. With no rows it is 0, and the loop below does not run.
			ll_CountAssess = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ll_assmntid);
			ll_L = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			for (ll_L = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1); ll_L <= ll_CountAssess; ll_L += (Sybase.PowerBuilder.PBLong)1)
			{
				ll_KeyId = (Sybase.PowerBuilder.PBLong)ll_assmntid[ll_L];
				ldc_AssessNum.AssignFrom((Sybase.PowerBuilder.PBDecimal)ldc_assess[ll_L]);
				ll_HseNbr = (Sybase.PowerBuilder.PBLong)ll_hsenbrarr[ll_L];
				ls_suffix = (Sybase.PowerBuilder.PBString)ls_houssuffarr[ll_L];
				ls_streetname = (Sybase.PowerBuilder.PBString)ls_streetarr[ll_L];
				ls_streettypeabbr = (Sybase.PowerBuilder.PBString)ls_abbrevarr[ll_L];
				ls_locality = (Sybase.PowerBuilder.PBString)ls_localityarr[ll_L];
				ll_postcode = (Sybase.PowerBuilder.PBLong)ll_postcodearr[ll_L];
				ls_streetnametype = (Sybase.PowerBuilder.PBString)ls_streettypearr[ll_L];
				// A null house number becomes an empty string, so the columns and comparisons
				// below never receive null.
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ll_HseNbr))
				{
					ls_HseNbr = new Sybase.PowerBuilder.PBString(@"");
				}
				else
				{
					ls_HseNbr = Sybase.PowerBuilder.PBSystemFunctions.String(ll_HseNbr);
				}
				// ls_housno collects the text form of each house number at the same index as its
				// source row.
				ls_housno[ls_housno.Extend((int)ll_L)] = ls_HseNbr;
				// When there is no suffix, the house number text is used instead, so ls_houssuff
				// is empty only if both are empty. For example, number 12 with suffix "12A" gives
				// "12A", and number 12 with a null suffix gives "12".
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_suffix) | ls_suffix == new Sybase.PowerBuilder.PBString(@""))
				{
					ls_houssuff = ls_HseNbr;
				}
				else
				{
					ls_houssuff = ls_suffix;
				}
				// This overwrites slot ll_L of ls_houssuffarr with the fallback value computed
				// above; the fetched suffix was already read from that slot at the top of the
				// iteration.
				ls_houssuffarr[ls_houssuffarr.Extend((int)ll_L)] = ls_houssuff;
				// Null street names and abbreviations become empty strings before LastPos and the
				// != test below use them.
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_streetname))
				{
					ls_streetname = new Sybase.PowerBuilder.PBString(@"");
				}
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_streettypeabbr))
				{
					ls_streettypeabbr = new Sybase.PowerBuilder.PBString(@"");
				}
				// The stripping step runs only when an abbreviation is stored for the row.
				if (ls_streettypeabbr != new Sybase.PowerBuilder.PBString(@""))
				{
					// LastPos returns the 1-based position of the last occurrence of the
					// abbreviation. Mid then keeps only the characters before it. For example,
					// "Main St" with "St" gives LastPos 6 and keeps "Main ", including its trailing
					// space. When the abbreviation is not found, LastPos returns 0 and the name is
					// left unchanged.
					ll_UnitPos = Sybase.PowerBuilder.PBSystemFunctions.LastPos(ls_streetname, ls_streettypeabbr);
					if (ll_UnitPos > new Sybase.PowerBuilder.PBInt(0))
					{
						ls_streetname = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_streetname, (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), ll_UnitPos - (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
					}
				}
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_locality))
				{
					ls_locality = new Sybase.PowerBuilder.PBString(@"");
				}
				// String of a null long yields null, which the next check turns into an empty
				// string.
				ls_postcode = Sybase.PowerBuilder.PBSystemFunctions.String(ll_postcode);
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_postcode))
				{
					ls_postcode = new Sybase.PowerBuilder.PBString(@"");
				}
				// key_id holds the assessment id as text, and result_code is always "praddress".
				lstr_search.key_id = Sybase.PowerBuilder.PBSystemFunctions.String(ll_KeyId);
				lstr_search.result_type = ls_restypestr;
				lstr_search.result_code = new Sybase.PowerBuilder.PBString(@"praddress");
				// Chooses the house text. It uses the number when it equals the suffix text;
				// otherwise it uses the suffix if that is non-empty, and the number if not.
				if (ls_HseNbr == ls_houssuff)
				{
					ls_hsedisplay = ls_HseNbr;
				}
				else
				{
					if (ls_houssuff != new Sybase.PowerBuilder.PBString(@""))
					{
						ls_hsedisplay = ls_houssuff;
					}
					else
					{
						ls_hsedisplay = ls_HseNbr;
					}
				}
				// For the one site name tested here, the assessment number is shown unpadded.
				// Every other site gets the "00000000" format, which pads with leading zeros to
				// eight digits, so 4521 becomes "00004521".
				if (istr_site == new Sybase.PowerBuilder.PBString(@"Riverbend Valley Municipality"))
				{
					ls_propno = Sybase.PowerBuilder.PBSystemFunctions.String(ldc_AssessNum);
				}
				else
				{
					ls_propno = Sybase.PowerBuilder.PBSystemFunctions.String(ldc_AssessNum, new Sybase.PowerBuilder.PBString(@"00000000"));
				}
				// WordCap capitalizes the first letter of each word and lowercases the rest, so
				// "HIGH STREET" becomes "High Street".
				ls_streetname = Sybase.PowerBuilder.PBSystemFunctions.WordCap(ls_streetname);
				// The type name is uppercased before being passed to f_rs_get_str_type, and the
				// result is then word-capitalized like the other text.
				ls_streetnametype = c__f_rs_get_str_type.f_rs_get_str_type(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_streetnametype));
				ls_streetnametype = Sybase.PowerBuilder.PBSystemFunctions.WordCap(ls_streetnametype);
				ls_locality = Sybase.PowerBuilder.PBSystemFunctions.WordCap(ls_locality);
				// InsertRow with 0 appends after the last row and returns the new row number,
				// which every column write below uses. address_id is always set to 0, address_ctr
				// holds the assessment id, and prop_sys is fixed to "G".
				ll_rowcount = dw_addr_list.InsertRow((Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));
				((Sybase.PowerBuilder.PBExtObject)dw_addr_list.Object)[new Sybase.PowerBuilder.PBString(@"house_number"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rowcount })] = ls_HseNbr;
				((Sybase.PowerBuilder.PBExtObject)dw_addr_list.Object)[new Sybase.PowerBuilder.PBString(@"house_no_suffix"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rowcount })] = ls_houssuff;
				((Sybase.PowerBuilder.PBExtObject)dw_addr_list.Object)[new Sybase.PowerBuilder.PBString(@"street_name"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rowcount })] = ls_streetname;
				((Sybase.PowerBuilder.PBExtObject)dw_addr_list.Object)[new Sybase.PowerBuilder.PBString(@"type_name"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rowcount })] = ls_streetnametype;
				((Sybase.PowerBuilder.PBExtObject)dw_addr_list.Object)[new Sybase.PowerBuilder.PBString(@"locality_name"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rowcount })] = ls_locality;
				((Sybase.PowerBuilder.PBExtObject)dw_addr_list.Object)[new Sybase.PowerBuilder.PBString(@"postcode"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rowcount })] = ls_postcode;
				((Sybase.PowerBuilder.PBExtObject)dw_addr_list.Object)[new Sybase.PowerBuilder.PBString(@"property_no"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rowcount })] = ls_propno;
				((Sybase.PowerBuilder.PBExtObject)dw_addr_list.Object)[new Sybase.PowerBuilder.PBString(@"address_id"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rowcount })] = new Sybase.PowerBuilder.PBInt(0);
				((Sybase.PowerBuilder.PBExtObject)dw_addr_list.Object)[new Sybase.PowerBuilder.PBString(@"address_ctr"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rowcount })] = ll_KeyId;
				((Sybase.PowerBuilder.PBExtObject)dw_addr_list.Object)[new Sybase.PowerBuilder.PBString(@"prop_sys"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rowcount })] = new Sybase.PowerBuilder.PBString(@"G");
				((Sybase.PowerBuilder.PBExtObject)dw_addr_list.Object)[new Sybase.PowerBuilder.PBString(@"prop_name"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { ll_rowcount })] = istr_prop_sys_name;
			}
		}
	}

	/// <summary>
	/// Doubles every single quote so the value can sit inside a quoted SQL literal; for example,
	/// O'Neil becomes O''Neil. It reads as_value.Value directly, and every call in this method
	/// comes after a null check.
	/// </summary>
	private static Sybase.PowerBuilder.PBString of_escape_sql_text(Sybase.PowerBuilder.PBString as_value)
	{
		return new Sybase.PowerBuilder.PBString(as_value.Value.Replace("'", "''"));
	}
}
