/*
 * Runs a property and rating address search only when istr_property_sys equals "P". It builds a
 * dynamic SQL query from whichever search fields are filled in: house number, street, property
 * number, locality or postcode. A cursor collects the matching address counters into an array. For
 * each counter it then looks up the address, street and locality rows and writes one formatted row
 * into dw_addr_list. All queries run on proptransobj. Two static helpers prepare entered values
 * before they are spliced into the SQL text: one escapes quotes, the other normalises numbers.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

	public partial class c__nvo_address_search : PBNonVisualObject
	{
		// ========== nvo_address_search.of_get_rap_addrs()  ==========
		
		[PBFunction("of_get_rap_addrs",PBFunctionType.Function)]
		public virtual void of_get_rap_addrs()
		{
			// <variables>
			
			PBLong ll_prop_no = PBLong.DefaultValue;
			PBLong ll_addr_ctr = PBLong.DefaultValue;
			PBLong ll_sqlca = PBLong.DefaultValue;
			PBLong ll_row = PBLong.DefaultValue;
			PBUnboundedLongArray laddr_ctr = new PBUnboundedLongArray();
			PBLong ll_house_no = PBLong.DefaultValue;
			PBLong ll_street_no = PBLong.DefaultValue;
			PBLong ll_locality_ctr = PBLong.DefaultValue;
			PBLong ll_house_no_to = PBLong.DefaultValue;
			PBLong ll_unit_no = PBLong.DefaultValue;
			PBLong ll_insert_row = PBLong.DefaultValue;
			PBLong ll_house_no_prop = PBLong.DefaultValue;
			PBString ls_house_no = PBString.DefaultValue;
			PBString ls_sql = PBString.DefaultValue;
			PBString ls_part1 = PBString.DefaultValue;
			PBString ls_part2 = PBString.DefaultValue;
			PBString ls_suffix = PBString.DefaultValue;
			PBString ls_street_name = PBString.DefaultValue;
			PBString ls_locality_name = PBString.DefaultValue;
			PBString ls_full_suffix = PBString.DefaultValue;
			PBString ls_pstcode = PBString.DefaultValue;
			PBString ls_house_no_ref = PBString.DefaultValue;
			PBString ls_str_type = PBString.DefaultValue;
			c__search_details lstr_addr_detail;
			DBCursor lc_mycursor = null;
			IPBValue[] lv_values;
			
			// </variables>
			lstr_addr_detail = (c__search_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
			// Any other value of istr_property_sys skips the whole search, so the method returns
			// without touching dw_addr_list.
			if (!(bool)(istr_property_sys != new PBString("P")))
			{
				ls_str_type = "Property&Rating Address";
				// ls_sql holds the SELECT/FROM text and ls_suffix the WHERE text. They are built
				// separately so nucLocality can be added to FROM while its conditions are appended
				// to WHERE, and they are joined at the end.
				ls_sql = "Select nucaddress.address_ctr from nucaddress, nucstreet ";
				ls_suffix = "where nucaddress.street_no = nucstreet.street_no and nucaddress.property_no > 0 ";
				// nucLocality is needed when either locality or postcode is given, because both
				// filters below name that table. For example, a postcode of 3000 alone adds ",
				// nucLocality " to FROM and both the join and "and nucLocality.postcode = '3000'"
				// to WHERE.
				if ((bool)(!(PBSystemFunctions.IsNull(istr_locality) | istr_locality == new PBString("")) | !(PBSystemFunctions.IsNull(istr_pcode) | istr_pcode == new PBString(""))))
				{
					ls_sql = ls_sql + ", nucLocality ";
					ls_suffix = ls_suffix + "and nucstreet.locality_ctr = nuclocality.locality_ctr ";
				}
				if ((bool)!(PBSystemFunctions.IsNull(istr_house_no) | istr_house_no == new PBString("")))
				{
					// of_sql_number turns the entry into a bare integer or NULL. For example, "12"
					// gives "house_no = 12", while "12A" gives "house_no = NULL", which no row
					// satisfies in SQL.
					ls_suffix = ls_suffix + "and nucaddress.house_no = " + of_sql_number(istr_house_no) + " ";
				}
				if ((bool)!(PBSystemFunctions.IsNull(istr_street) | istr_street == new PBString("")))
				{
					// Case-insensitive substring match: "main" becomes like upper('%main%'), and
					// any quotes in the entry are doubled by of_sql_text.
					ls_suffix = ls_suffix + "and upper(nucstreet.street_name) like upper('%" + of_sql_text(istr_street) + "%' ) ";
				}
				if ((bool)!(PBSystemFunctions.IsNull(istr_prop_no) | istr_prop_no == new PBString("")))
				{
					ls_suffix = ls_suffix + "and nucaddress.property_no = " + of_sql_number(istr_prop_no) + " ";
				}
				if ((bool)!(PBSystemFunctions.IsNull(istr_locality) | istr_locality == new PBString("")))
				{
					ls_suffix = ls_suffix + "and nucLocality.locality_name = '" + of_sql_text(istr_locality) + "' ";
				}
				if ((bool)!(PBSystemFunctions.IsNull(istr_pcode) | istr_pcode == new PBString("")))
				{
					ls_suffix = ls_suffix + "and nucLocality.postcode = '" + of_sql_text(istr_pcode) + "' ";
				}
				ls_sql = ls_sql + ls_suffix;
				// The cursor uses the application's sqlsa staging area, which Prepare fills with
				// ls_sql for proptransobj before the cursor is opened dynamically.
				lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
				PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
				if (lc_mycursor == null)
				{
					lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
				}
				PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement("__DBVARPrefix_lc_mycursor"), null);
				ll_row = new PBLong(0);
				ll_sqlca = new PBLong(0);
				// Keeps fetching while SQLCode is 0. Each successful fetch appends the counter at
				// the next index, so laddr_ctr is a dense 1-based list. A nonzero code, such as
				// end of data, ends the loop without appending.
				while ((bool)(ll_sqlca == new PBLong(0)))
				{
					lv_values = new IPBValue[] {ll_addr_ctr};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, lv_values);
					ll_addr_ctr = (PBLong) lv_values[0];
					ll_sqlca = proptransobj.SQLCode;
					if ((bool)(ll_sqlca == new PBLong(0)))
					{
						ll_row = ll_row + new PBLong(1);
						((PBArray) laddr_ctr)[laddr_ctr.Extend((int) ll_row)] = ll_addr_ctr;
					}
				}
				// Every counter is already in laddr_ctr before the per-address selects below run.
				PBSQL.Close(PBSession.CurrentSession.rtthis, lc_mycursor);
				
				ll_row = new PBLong(0);
				// ll_prop_no is reused as the number of collected counters; with zero matches the
				// loop below does not run.
				ll_prop_no = PBSystemFunctions.UpperBound(laddr_ctr);
				while ((bool)(ll_row < ll_prop_no))
				{
					ll_row = ll_row + new PBLong(1);
					ll_addr_ctr = (PBLong) ((PBArray) laddr_ctr)[ll_row];
					// Get the address details
					lv_values = new IPBValue[] {ll_house_no, ls_suffix, ll_house_no_prop, ll_street_no, ll_house_no_to, ll_unit_no};
					// Embedded select of one nucaddress row by counter. lv_values carries the six
					// output variables in column order, and the casts below copy them back into
					// the locals.
					PBSQL.Select(PBSession.CurrentSession.rtthis,
						new DBStatement(new DBStatement(new string[] {"select house_no,house_no_suffix,property_no,street_no,house_no_to,unit_no     from nucaddress    where address_ctr = ", "    "}, new IPBValue[] {ll_addr_ctr}),
							new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
						new IPBValue[] {ll_addr_ctr}, lv_values,
						new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long}, proptransobj);
					ll_house_no = (PBLong) lv_values[0];
					ls_suffix = (PBString) lv_values[1];
					ll_house_no_prop = (PBLong) lv_values[2];
					ll_street_no = (PBLong) lv_values[3];
					ll_house_no_to = (PBLong) lv_values[4];
					ll_unit_no = (PBLong) lv_values[5];
					ll_sqlca = proptransobj.SQLCode;
					// A nonzero SQLCode on this lookup ends the whole method at once. Rows already
					// written stay in dw_addr_list, but the remaining counters are not processed.
					if ((bool)(ll_sqlca != new PBLong(0)))
					{
						return;
					}
					// The property number is kept as text for the property_no column.
					ls_house_no_ref = PBSystemFunctions.String(ll_house_no_prop);
					ls_suffix = of_build_pro_suffix(ll_addr_ctr);
					// A null house number becomes an empty string, so the comparison below works
					// on two strings.
					if ((bool)(PBSystemFunctions.IsNull(ll_house_no)))
					{
						ls_full_suffix = "";
					}
					else
					{
						ls_full_suffix = PBSystemFunctions.String(ll_house_no);
					}
					if ((bool)(PBSystemFunctions.IsNull(ls_suffix)))
					{
						ls_suffix = "";
					}
					// Get the street details
					lv_values = new IPBValue[] {ls_street_name, ll_locality_ctr};
					// Street and locality are looked up in a chain, first by street_no from the
					// address row, then by locality_ctr from the street row. Null results are
					// replaced with empty strings before display.
					PBSQL.Select(PBSession.CurrentSession.rtthis,
						new DBStatement(new DBStatement(new string[] {"select street_name,locality_ctr     from nucstreet    where street_no = ", "    "}, new IPBValue[] {ll_street_no}),
							new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
						new IPBValue[] {ll_street_no}, lv_values,
						new PBDataType[] {PBDataType.String, PBDataType.Long}, proptransobj);
					ls_street_name = (PBString) lv_values[0];
					ll_locality_ctr = (PBLong) lv_values[1];
					ll_sqlca = proptransobj.SQLCode;
					if ((bool)(PBSystemFunctions.IsNull(ls_street_name)))
					{
						ls_street_name = "";
					}
					if ((bool)(PBSystemFunctions.IsNull(ls_part2)))
					{
						ls_part2 = "";
					}
					// Get the suburb info (suburb name & postcode)
					lv_values = new IPBValue[] {ls_locality_name, ls_pstcode};
					PBSQL.Select(PBSession.CurrentSession.rtthis,
						new DBStatement(new DBStatement(new string[] {"select locality_name,postcode     from nuclocality    where locality_ctr = ", "    "}, new IPBValue[] {ll_locality_ctr}),
							new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
						new IPBValue[] {ll_locality_ctr}, lv_values,
						new PBDataType[] {PBDataType.String, PBDataType.String}, proptransobj);
					ls_locality_name = (PBString) lv_values[0];
					ls_pstcode = (PBString) lv_values[1];
					ll_sqlca = proptransobj.SQLCode;
					if ((bool)(PBSystemFunctions.IsNull(ls_locality_name)))
					{
						ls_locality_name = "";
					}
					if ((bool)(PBSystemFunctions.IsNull(ls_pstcode)))
					{
						ls_pstcode = "";
					}
					// Actually fill the address structure to be used to create the display
					lstr_addr_detail.key_id = PBSystemFunctions.String(ll_addr_ctr);
					lstr_addr_detail.result_type = ls_str_type;
					lstr_addr_detail.result_code = new PBString("praddress");
					// Chooses between the plain number and the built suffix. If they are equal
					// either is used; otherwise a non-empty suffix wins. For example, house 12
					// with suffix "12A" gives "12A", and house 12 with suffix "" gives "12".
					if ((bool)(ls_full_suffix == ls_suffix))
					{
						ls_house_no = ls_full_suffix;
					}
					else
					{
						if ((bool)(ls_suffix != new PBString("")))
						{
							ls_house_no = ls_suffix;
						}
						else
						{
							ls_house_no = ls_full_suffix;
						}
					}
					// set up the house number and suffix parts to strings
					ls_full_suffix = PBSystemFunctions.String(ll_house_no);
					ls_part1 = ls_street_name;
					// of_divide_parts leaves its results in the instance fields istr_part1 and
					// istr_part2, so it must run before they are read. Part one becomes the
					// word-capitalised street name. Part two is upper-cased, passed through
					// f_rs_get_str_type and word-capitalised for type_name.
					of_divide_parts(ls_part1);
					ls_street_name = istr_part1;
					ls_street_name = PBSystemFunctions.WordCap(ls_street_name);
					ls_part2 = istr_part2;
					ls_part2 = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(ls_part2));
					ls_part2 = PBSystemFunctions.WordCap(ls_part2);
					ls_locality_name = PBSystemFunctions.WordCap(ls_locality_name);
					// The suffix column takes its value from f_rs_build_pro_suffix, called with
					// the counter and proptransobj.
					ls_suffix = c__f_rs_build_pro_suffix.f_rs_build_pro_suffix(ll_addr_ctr, proptransobj);
					// Targets the row just past the current last row, so each address goes after
					// any results already in dw_addr_list.
					ll_insert_row = dw_addr_list.RowCount() + new PBLong(1);
					// insert the address details in the data store from the structure
					dw_addr_list.Object[new PBString("house_number"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_insert_row})] = ls_full_suffix;
					dw_addr_list.Object[new PBString("house_no_suffix"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_insert_row})] = ls_suffix;
					dw_addr_list.Object[new PBString("street_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_insert_row})] = ls_street_name;
					dw_addr_list.Object[new PBString("type_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_insert_row})] = ls_part2;
					dw_addr_list.Object[new PBString("locality_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_insert_row})] = ls_locality_name;
					dw_addr_list.Object[new PBString("postcode"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_insert_row})] = ls_pstcode;
					dw_addr_list.Object[new PBString("property_no"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_insert_row})] = ls_house_no_ref;
					// Fixed markers for every address from this search: address_id 0, prop_sys
					// "P", prop_name from istr_prop_sys_name, and order_no 2.
					dw_addr_list.Object[new PBString("address_id"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_insert_row})] = new PBInt(0);
					dw_addr_list.Object[new PBString("address_ctr"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_insert_row})] = ll_addr_ctr;
					dw_addr_list.Object[new PBString("prop_sys"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_insert_row})] = new PBString("P");
					dw_addr_list.Object[new PBString("prop_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_insert_row})] = istr_prop_sys_name;
					dw_addr_list.Object[new PBString("order_no"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_insert_row})] = new PBInt(2);
				}
			}
		}
		
		/// <summary>
		/// Doubles each single quote so the value stays inside its SQL string literal; for example,
		/// St Mary's becomes St Mary''s.
		/// </summary>
		private static PBString of_sql_text(PBString as_value)
		{
			return new PBString(as_value.Value.Replace("'", "''"));
		}
		
		/// <summary>
		/// Parses with long.TryParse, which accepts surrounding whitespace and a leading sign, then
		/// writes the number back with invariant formatting. For example, " 42 " gives "42", "-5"
		/// gives "-5", and "4x" or an out-of-range value gives the literal NULL.
		/// </summary>
		private static PBString of_sql_number(PBString as_value)
		{
			long ll_value;
			if (!long.TryParse(as_value.Value, out ll_value))
			{
				return new PBString("NULL");
			}
			return new PBString(ll_value.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
	}
