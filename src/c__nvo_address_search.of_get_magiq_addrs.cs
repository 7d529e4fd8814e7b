/*
 * Searches a property-and-rating address view for rows matching the house number, street and
 * locality held in instance fields, and appends each match to the dw_addr_list DataWindow. It runs
 * only when istr_property_sys is "X". It builds the SQL text with an optional WHERE clause for
 * each filter and runs it through a dynamic cursor on proptransobj. Fetched rows go into parallel
 * arrays, and the cursor is closed. A second loop then replaces nulls and writes one DataWindow
 * row per fetched record.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_address_search : PBNonVisualObject
{
	[PBFunctionAttribute (@"of_get_magiq_addrs", PBModifier.None, PBFunctionType.Function)]
    public virtual void of_get_magiq_addrs ()
	{
		PBLong ll_postcode = PBLong.DefaultValue;
		// The unbounded arrays declared here run in parallel, indexed from 1 by ll_row, so the
		// same index in each array describes the same fetched record.
		PBUnboundedLongArray lla_postcode = new PBUnboundedLongArray ();
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_prop_id = PBLong.DefaultValue;
		PBUnboundedLongArray lla_prop_id = new PBUnboundedLongArray ();
		PBLong ll_rowcount = PBLong.DefaultValue;
		PBLong ll_house_numeric = PBLong.DefaultValue;
		PBUnboundedLongArray lla_house_numeric = new PBUnboundedLongArray ();
		PBLong ll_dw_row = PBLong.DefaultValue;
		PBLong ll_prop_id_cnt = PBLong.DefaultValue;
		PBUnboundedStringArray lsa_street_name = new PBUnboundedStringArray ();
		PBUnboundedStringArray lsa_locality_name = new PBUnboundedStringArray ();
		PBString ls_assessment_id = PBString.DefaultValue;
		PBUnboundedStringArray lsa_house_number = new PBUnboundedStringArray ();
		PBUnboundedStringArray lsa_assessment_id = new PBUnboundedStringArray ();
		PBString ls_type = PBString.DefaultValue;
		PBString ls_sql = PBString.DefaultValue;
		PBString ls_description = PBString.DefaultValue;
		PBString ls_house_number = PBString.DefaultValue;
		PBString ls_street_name = PBString.DefaultValue;
		PBString ls_type_name = PBString.DefaultValue;
		PBString ls_locality_name = PBString.DefaultValue;
		PBString ls_house_no_suffix = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBUnboundedStringArray lsa_type_name = new PBUnboundedStringArray ();
		PBString ls_house_no = PBString.DefaultValue;
		PBUnboundedStringArray lsa_house_no = new PBUnboundedStringArray ();
		PBString ls_tmp = PBString.DefaultValue;
		PBString ls_property_no = PBString.DefaultValue;
		c__search_details lstr_list = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession ()).CreateInstance (typeof (c__search_details));
		DBCursor lc_mycursor = null;
		IPBValue[] la_fetch_values;
		long ll_house_no_value;
		// Everything below runs only when istr_property_sys equals "X"; for any other value the
		// method does nothing.
		if (!(bool)(istr_property_sys != new PBString (@"X")))
		{
			ls_type = new PBString (@"Property&Rating Address");

			// The base query keeps only rows with a positive assessment_id; each filter below adds
			// an "and ..." clause after it.
			ls_sql = new PBString (@"SELECT house_numeric, house_no, street_address_1 as address" + @" , street_address_2 as locality, ") +
					 new PBString (@"street_postcode as postcode, location as Description,  property_id, assessment_id " +
					 @"FROM ra_view_merit " + @"WHERE assessment_id > 0 ");

			// A null or empty house number adds no filter, so every house number matches.
			if ((bool)!(PBSystemFunctions.IsNull ((PBAny)istr_house_no) | istr_house_no == new PBString (@"")))
			{
				// Only the parsed long reaches the SQL text, so " 12 " becomes "and house_numeric
				// = 12 ".
				if (long.TryParse (istr_house_no.Value.Trim (), out ll_house_no_value))
				{
					ls_tmp += new PBString (@"and house_numeric = ") + new PBString (ll_house_no_value.ToString ()) + new PBString (@" ");
				}
				else
				{
					// A house number that is not a whole number, such as "12A", adds a clause that
					// is never true, so the search returns no rows instead of ignoring the filter.
					ls_tmp += new PBString (@"and 1 = 0 ");
				}
			}
			if ((bool)!(PBSystemFunctions.IsNull ((PBAny)istr_street) | istr_street == new PBString (@"")))
			{
				// Single quotes are doubled before the value goes into the literal, and both sides
				// are upper-cased, so "o'brien" becomes like '%O''BRIEN%' and matches anywhere in
				// street_address_1 regardless of case.
				ls_tmp += new PBString (@" and Upper(street_address_1) like '%") + PBSystemFunctions.Upper (new PBString (istr_street.Value.Replace ("'", "''"))) + new PBString (@"%' ");
			}
			if ((bool)!(PBSystemFunctions.IsNull ((PBAny)istr_locality) | istr_locality == new PBString (@"")))
			{
				// The locality filter works the same way against street_address_2.
				ls_tmp += new PBString (@" and Upper(street_address_2) like '%") + PBSystemFunctions.Upper (new PBString (istr_locality.Value.Replace ("'", "''"))) + new PBString (@"%' ");
			}
			ls_sql += ls_tmp;
			lc_mycursor = new DBCursor ("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication ().sqlsa);
			// The statement is prepared on sqlsa using proptransobj; the cursor opened below runs
			// this prepared text.
			PBSQL.Prepare (PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication ().sqlsa, ls_sql.Value, proptransobj);
			if (lc_mycursor == null)
			{
				lc_mycursor = new DBCursor ("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication ().sqlsa);
			}
			PBSQL.OpenDynamically3 (PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement ("__DBVARPrefix_lc_mycursor"),
									null);
			ll_row = (PBLong)(new PBInt (0));
			ll_sqlcode = (PBLong)(new PBInt (0));
			// The loop keeps fetching while SQLCode is 0, and any nonzero code ends it, whether
			// the data has run out or an error occurred. Rows fetched before that point stay in
			// the arrays.
			while ((bool)(ll_sqlcode == (PBLong)(new PBInt (0))))
			{
				// The eight slots follow the SELECT column order and the PBDataType list below;
				// reordering the SELECT without changing both would put values in the wrong
				// variables.
				la_fetch_values = new IPBValue[8];
				la_fetch_values[0] = ll_house_numeric;
				la_fetch_values[1] = ls_house_no;
				la_fetch_values[2] = ls_street_name;
				la_fetch_values[3] = ls_locality_name;
				la_fetch_values[4] = ll_postcode;
				la_fetch_values[5] = ls_description;
				la_fetch_values[6] = ll_prop_id;
				la_fetch_values[7] = ls_assessment_id;
				PBSQL.Fetch (PBSession.CurrentSession.rtthis, lc_mycursor,
							 new DBStatement (new DBOutputVarInfo[] {
								new DBOutputVarInfo (false),
								new DBOutputVarInfo (false), new DBOutputVarInfo (false),
								new DBOutputVarInfo (false), new DBOutputVarInfo (false),
								new DBOutputVarInfo (false), new DBOutputVarInfo (false),
								new DBOutputVarInfo (false)
							 }, DBFetchDirection.Next),
							 new PBDataType[] { PBDataType.Long,
								PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long,
								PBDataType.String, PBDataType.Long, PBDataType.String }, la_fetch_values);
				// Fetch returns its values through the array, so each slot is copied back into its
				// typed local.
				ll_house_numeric = (PBLong)la_fetch_values[0];
				ls_house_no = (PBString)la_fetch_values[1];
				ls_street_name = (PBString)la_fetch_values[2];
				ls_locality_name = (PBString)la_fetch_values[3];
				ll_postcode = (PBLong)la_fetch_values[4];
				ls_description = (PBString)la_fetch_values[5];
				ll_prop_id = (PBLong)la_fetch_values[6];
				ls_assessment_id = (PBString)la_fetch_values[7];
				ll_sqlcode = proptransobj.SQLCode;
				// Only a successful fetch adds a row. ll_row becomes the 1-based index, and Extend
				// grows each array to that size before the value is stored.
				if ((bool)(ll_sqlcode == (PBLong)(new PBInt (0))))
				{
					ll_row += (PBLong)(new PBInt (1));
					lla_prop_id[lla_prop_id.Extend ((int)ll_row)] = ll_prop_id;
					lsa_assessment_id[lsa_assessment_id.Extend ((int)ll_row)] = ls_assessment_id;
					lsa_street_name[lsa_street_name.Extend ((int)ll_row)] = ls_street_name;
					// The view has no type name column, so each row gets an empty type name.
					lsa_type_name[lsa_type_name.Extend ((int)ll_row)] = new PBString (@"");
					lsa_locality_name[lsa_locality_name.Extend ((int)ll_row)] = ls_locality_name;
					lla_postcode[lla_postcode.Extend ((int)ll_row)] = ll_postcode;
					lsa_house_no[lsa_house_no.Extend ((int)ll_row)] = ls_house_no;
					lla_house_numeric[lla_house_numeric.Extend ((int)ll_row)] = ll_house_numeric;
				}
			}
			PBSQL.Close (PBSession.CurrentSession.rtthis, lc_mycursor);
			// The number of fetched rows is taken from the property-id array; with no matches it
			// is 0 and the loop below does not run.
			ll_rowcount = PBSystemFunctions.UpperBound ((PBAny)lla_prop_id);
			ll_row = (PBLong)(new PBInt (1));
			while ((bool)(ll_row <= ll_rowcount))
			{
				ls_assessment_id = (PBString)(lsa_assessment_id[ll_row]);
				ll_house_numeric = (PBLong)(lla_house_numeric[ll_row]);
				ls_house_no = (PBString)(lsa_house_no[ll_row]);
				ls_street_name = (PBString)(lsa_street_name[ll_row]);
				ls_locality_name = (PBString)(lsa_locality_name[ll_row]);
				ll_postcode = (PBLong)(lla_postcode[ll_row]);
				ls_type_name = (PBString)(lsa_type_name[ll_row]);
				ll_prop_id_cnt = (PBLong)(lla_prop_id[ll_row]);
				// A null house_numeric gives an empty house number; otherwise it gives its decimal
				// text, for example 12 gives "12".
				if ((bool)PBSystemFunctions.IsNull ((PBAny)ll_house_numeric))
				{
					ls_house_number = new PBString (@"");
				}
				else
				{
					ls_house_number = PBSystemFunctions.String ((PBAny)ll_house_numeric);
				}
				lsa_house_number[lsa_house_number.Extend ((int)ll_row)] = ls_house_number;
				// The suffix column uses the text house_no when present and falls back to the
				// numeric text. For example, house_no "12A" gives "12A", and a null house_no with
				// house_numeric 12 gives "12". The value overwrites the same index in
				// lsa_house_no.
				if ((bool)(PBSystemFunctions.IsNull ((PBAny)ls_house_no) | ls_house_no == new PBString (@"")))
				{
					ls_house_no_suffix = ls_house_number;
				}
				else
				{
					ls_house_no_suffix = ls_house_no;
				}
				lsa_house_no[lsa_house_no.Extend ((int)ll_row)] = ls_house_no_suffix;
				if ((bool)PBSystemFunctions.IsNull ((PBAny)ls_street_name))
				{
					ls_street_name = new PBString (@"");
				}
				if ((bool)PBSystemFunctions.IsNull ((PBAny)ls_locality_name))
				{
					ls_locality_name = new PBString (@"");
				}
				// String of a null postcode is checked below and replaced with an empty string, so
				// no null is written to the postcode column.
				ls_postcode = PBSystemFunctions.String ((PBAny)ll_postcode);
				if ((bool)PBSystemFunctions.IsNull ((PBAny)ls_postcode))
				{
					ls_postcode = new PBString (@"");
				}
				lstr_list.key_id = ls_assessment_id;
				lstr_list.result_type = ls_type;
				lstr_list.result_code = new PBString (@"praddress");
				// A nonzero property id shows the assessment id as the property number; a zero id
				// leaves it blank.
				if ((bool)(ll_prop_id_cnt != (PBLong)(new PBInt (0))))
				{
					ls_property_no = ls_assessment_id;
				}
				else
				{
					ls_property_no = new PBString (@"");
				}
				// The target row is one past the DataWindow's current row count, so each match is
				// placed after the rows already present, in fetch order.
				ll_dw_row = dw_addr_list.RowCount () + (PBLong)(new PBInt (1));
				dw_addr_list.Object[new PBString (@"house_number"), new PBUInt ((ushort)1), new PBUnboundedLongArray (new PBLong[] { ll_dw_row })] =
					(PBAny)ls_house_number;
				dw_addr_list.Object[new PBString (@"house_no_suffix"), new PBUInt ((ushort)1), new PBUnboundedLongArray (new PBLong[] { ll_dw_row })] =
					(PBAny)ls_house_no_suffix;
				dw_addr_list.Object[new PBString (@"street_name"), new PBUInt ((ushort)1), new PBUnboundedLongArray (new PBLong[] { ll_dw_row })] =
					(PBAny)ls_street_name;
				dw_addr_list.Object[new PBString (@"type_name"), new PBUInt ((ushort)1), new PBUnboundedLongArray (new PBLong[] { ll_dw_row })] =
					(PBAny)ls_type_name;
				dw_addr_list.Object[new PBString (@"locality_name"), new PBUInt ((ushort)1), new PBUnboundedLongArray (new PBLong[] { ll_dw_row })] =
					(PBAny)ls_locality_name;
				dw_addr_list.Object[new PBString (@"postcode"), new PBUInt ((ushort)1), new PBUnboundedLongArray (new PBLong[] { ll_dw_row })] =
					(PBAny)ls_postcode;
				dw_addr_list.Object[new PBString (@"property_no"), new PBUInt ((ushort)1), new PBUnboundedLongArray (new PBLong[] { ll_dw_row })] =
					(PBAny)ls_property_no;
				// Rows from this search always get address_id 0. address_ctr carries the property
				// id, and prop_sys is "X", which records which system the row came from.
				dw_addr_list.Object[new PBString (@"address_id"), new PBUInt ((ushort)1), new PBUnboundedLongArray (new PBLong[] { ll_dw_row })] =
					(PBAny)(new PBInt (0));
				dw_addr_list.Object[new PBString (@"address_ctr"), new PBUInt ((ushort)1), new PBUnboundedLongArray (new PBLong[] { ll_dw_row })] =
					(PBAny)ll_prop_id_cnt;
				dw_addr_list.Object[new PBString (@"prop_sys"), new PBUInt ((ushort)1), new PBUnboundedLongArray (new PBLong[] { ll_dw_row })] =
					(PBAny)(new PBString (@"X"));
				// Each row is labelled with the instance field istr_prop_sys_name.
				dw_addr_list.Object[new PBString (@"prop_name"), new PBUInt ((ushort)1), new PBUnboundedLongArray (new PBLong[] { ll_dw_row })] =
					(PBAny)istr_prop_sys_name;
				ll_row += (PBLong)1;
			}
		}
	}
}
