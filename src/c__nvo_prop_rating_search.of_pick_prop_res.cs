/*
 * Looks up properties that match a street address in whichever external property database the site
 * is configured for, and returns the matches as a c__property_list. A single parameter query picks
 * the address-system code, and that code selects one of several branches (B, D, P, A, V/W, G, M,
 * L, X). Each branch builds a dynamic SQL string and prepares it on the shared sqlsa descriptor
 * against proptransobj or proptransobj2. It then opens a cursor and fetches rows until SQLCode
 * becomes non-zero. Every fetched row is appended to property_dets, and of_chk_address_exists
 * supplies its address_id. When the property-system connection status is not zero, no query runs
 * and one entry holding only the searched address is returned.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
	public partial class c__nvo_prop_rating_search : PBNonVisualObject {
		[PBFunction("of_pick_prop_res", PBModifier.Public, PBFunctionType.Function)]
		public virtual c__property_list of_pick_prop_res(c__st_rs_addr_help a_addr_help) {
			#region Declare Local Variables
			PBLong ll_house = PBLong.DefaultValue;
			PBLong ll_unit = PBLong.DefaultValue;
			PBLong ll_prop_key = PBLong.DefaultValue;
			PBLong ll_house_end = PBLong.DefaultValue;
			PBLong ll_prop_count = PBLong.DefaultValue;
			PBLong ll_address_ctr = PBLong.DefaultValue;
			PBLong ll_prop_no = PBLong.DefaultValue;
			PBLong ll_pm_id = PBLong.DefaultValue;
			PBLong ll_ass = PBLong.DefaultValue;
			PBLong ll_hou_end = PBLong.DefaultValue;
			PBInt li_house = PBInt.DefaultValue;
			PBInt li_null = PBInt.DefaultValue;
			// Decimal with six places, used only by the G branch to hold the fetched property
			// identifier before it is formatted as a string for property_no.
			PBDecimal ldc_lot = new PBDecimal(new decimal(0), 6);
			PBString ls_street = PBString.DefaultValue;
			PBString ls_type = PBString.DefaultValue;
			PBString ls_locality = PBString.DefaultValue;
			PBString ls_address_desc = PBString.DefaultValue;
			PBString ls_address_type = PBString.DefaultValue;
			PBString ls_street_qry = PBString.DefaultValue;
			PBString ls_sql = PBString.DefaultValue;
			PBString ls_address = PBString.DefaultValue;
			PBString ls_prop_no = PBString.DefaultValue;
			PBString ls_unit = PBString.DefaultValue;
			PBString ls_dt = PBString.DefaultValue;
			PBString ls_db_street = PBString.DefaultValue;
			PBString ls_db_locality = PBString.DefaultValue;
			PBString ls_assess = PBString.DefaultValue;
			PBString ls_suffix = PBString.DefaultValue;
			PBString ls_legal_description = PBString.DefaultValue;
			PBString ls_hou_alp = PBString.DefaultValue;
			PBString ls_postcode = PBString.DefaultValue;
			PBString ls_prop_type = PBString.DefaultValue;
			PBString ls_qry_head = PBString.DefaultValue;
			PBString ls_rate_analysis = PBString.DefaultValue;
			PBString ls_status = PBString.DefaultValue;
			PBString ls_house = PBString.DefaultValue;
			PBString ls_prefix = PBString.DefaultValue;
			PBString ls_db_house = PBString.DefaultValue;
			PBString ls_db_type = PBString.DefaultValue;
			PBString ls_unt_alp = PBString.DefaultValue;
			PBString ls_end_alp = PBString.DefaultValue;
			PBString ls_check_status = PBString.DefaultValue;
			PBString ls_check = PBString.DefaultValue;
			PBString ls_house_from = PBString.DefaultValue;
			PBString ls_house_to = PBString.DefaultValue;
			PBBoolean lb_excluded = PBBoolean.DefaultValue;
			// These three instances are created here, but each is replaced by a PBClone result
			// before it is read: the argument at 70, and connection results at 88, 97 or 221.
			c__st_rs_addr_help lst_addr_help = (c__st_rs_addr_help) ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_addr_help));
			c__property_list lst_prop_list = (c__property_list) ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__property_list));
			c__db_connection_result lst_connect_result = (c__db_connection_result) ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
			// Shared buffer for every embedded SELECT and FETCH. It is rebuilt before each call,
			// and the values are read back by position, so the order of its elements must match
			// the column order of the SQL it serves.
			IPBValue[] lv_values = null;
			// One cursor per address system. A cursor is bound to the shared sqlsa descriptor only
			// after that descriptor has been prepared with the branch's SQL, so at most one of
			// these is open at a time.
			DBCursor c1 = null;
			DBCursor c2 = null;
			DBCursor c3 = null;
			DBCursor c4 = null;
			DBCursor c5 = null;
			DBCursor c6 = null;
			DBCursor c7 = null;
			DBCursor c8 = null;
			DBCursor c9 = null;
			#endregion
			// Every field read below comes from this clone of a_addr_help.
			lst_addr_help = PBSystemFunctions.PBClone(a_addr_help);
			// A non-zero s_l_house_no selects the s_l_ group of house, street, type and locality
			// fields. A zero value falls back to the s_ group. Example: s_l_house_no 0 and
			// s_house_no 12 search house 12 with s_street, s_type and s_locality.
			li_house = lst_addr_help.s_l_house_no;
			if ((bool)(li_house == new PBInt(0))) {
				li_house = lst_addr_help.s_house_no;
				ls_street = lst_addr_help.s_street;
				ls_type = lst_addr_help.s_type;
				ls_locality = lst_addr_help.s_locality;
			}
			else {
				li_house = lst_addr_help.s_l_house_no;
				ls_street = lst_addr_help.s_l_street;
				ls_type = lst_addr_help.s_l_type;
				ls_locality = lst_addr_help.s_l_locality;
			}
			// Reads the single sys_property column from sr_parameters on the default sqlca
			// transaction. The resulting code decides which database and query layout is used
			// further down, e.g. "B" or "G".
			lv_values = new IPBValue[] { ls_address_type };
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select sys_property     from sr_parameters " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), null, lv_values, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_address_type = (PBString)lv_values[0];
			// The property system is connected only when the code is present and is neither empty
			// nor NONE in any letter case. In that case il_prop_connect takes the ws_status of the
			// connection result. Otherwise il_prop_connect keeps whatever value the instance
			// already held, and the test below uses that value.
			if (!(bool)(PBSystemFunctions.IsNull(ls_address_type) | ls_address_type == new PBString("") | PBSystemFunctions.Upper(ls_address_type) == new PBString("NONE"))) {
				lst_connect_result = PBSystemFunctions.PBClone(of_connect_prop_sys());
				il_prop_connect = lst_connect_result.ws_status;
			}
			// Zero is the only status that runs a search. Any other value goes to the else branch
			// at the end, which returns one entry echoing the input.
			if ((bool)(il_prop_connect == new PBInt(0))) {
				// ls_check keeps the street as entered, before quote doubling, and every branch
				// returns it as street_name. Example: O'Brien is returned as O'Brien while the SQL
				// uses O''Brien.
				ls_check = ls_street;
				// Each single quote is doubled so the text can sit inside the single-quoted
				// literals concatenated into the SQL below. Without this, a name such as O'Brien
				// would end the literal early and the statement would fail to prepare.
				ls_locality = c__f_global_replace.f_global_replace(ls_locality, new PBString("'"), new PBString("''"));
				ls_type = c__f_global_replace.f_global_replace(ls_type, new PBString("'"), new PBString("''"));
				ls_street = c__f_global_replace.f_global_replace(ls_street, new PBString("'"), new PBString("''"));
				// Codes B and D share the street-pattern setup and the second connection. B then
				// queries a flat property table, and D queries a set of joined address tables.
				if ((bool)(ls_address_type == new PBString("B") | ls_address_type == new PBString("D"))) {
					// of_connect_prop_sys2 is called before either query. The B branch reads lot
					// details through proptransobj2 inside its fetch loop.
					lst_connect_result = PBSystemFunctions.PBClone(of_connect_prop_sys2());
					// A null house becomes 0, which makes the house filter at 120 or 179 drop out,
					// so every house on the matching street is returned.
					if ((bool)PBSystemFunctions.IsNull(li_house)) {
						li_house = new PBInt(0);
					}
					// Builds an upper-case LIKE pattern for the street column. Type blank, "-" or
					// null: street "Main" gives "MAIN%", and no street gives "%". With type
					// "Road": street "Main" gives "MAIN ROAD%", and no street gives "%ROAD%",
					// which matches the type anywhere in the street column.
					if ((bool)(PBSystemFunctions.IsNull(ls_type) | ls_type == new PBString("-") | PBSystemFunctions.Trim(ls_type) == new PBString(""))) {
						ls_type = new PBString("");
						if ((bool)(PBSystemFunctions.IsNull(ls_street) | ls_street == new PBString(""))) {
							ls_street_qry = new PBString("%");
						}
						else {
							ls_street_qry = PBSystemFunctions.Upper(ls_street) + new PBString("%");
						}
					}
					else {
						if ((bool)(PBSystemFunctions.IsNull(ls_street) | ls_street == new PBString(""))) {
							ls_street_qry = new PBString("%") + PBSystemFunctions.Upper(ls_type) + new PBString("%");
						}
						else {
							ls_street_qry = PBSystemFunctions.Upper(ls_street) + new PBString(" ") + PBSystemFunctions.Upper(ls_type) + new PBString("%");
						}
					}
					if ((bool)(ls_address_type == new PBString("B"))) {
						// Only properties with status C or P are selected. The eleven columns in
						// this SELECT list must stay in the same order as the eleven fetch targets
						// at 132 and the eleven types at 133.
						ls_sql = new PBString("SELECT address,lots,tpklpaprop,assessment,house,housesfx,house_end,unit,street,suburb,property_key FROM infodbo.property WHERE status in ('C','P') AND ");
						// The house-number condition is added only for a non-zero house. It ends
						// with AND so that the suburb condition that follows joins on correctly.
						if ((bool)(li_house != new PBInt(0))) {
							ls_sql = ls_sql + new PBString(" (house = ") + PBSystemFunctions.String(li_house) + new PBString(" ) AND ");
						}
						// The locality gets a trailing %, so it acts as a prefix match. Example:
						// locality SPRING also matches suburb SPRINGVALE. The street uses the
						// pattern built above.
						ls_sql = ls_sql + new PBString("Upper(suburb) like '") + ls_locality + new PBString("%' AND ") + new PBString("Upper(street) like '") + ls_street_qry + new PBString("'");
						c1 = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
						// The SQL text is prepared into the shared sqlsa descriptor on
						// proptransobj. The cursor created just before is bound to that same
						// descriptor, so the prepare must happen before the Open at 129.
						PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
						if (c1 == null) {
							c1 = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
						}
						PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
						// A do-while fetch loop. The last fetch, which finds no row, still copies
						// values out of lv_values, so each row is handled only while
						// proptransobj.SQLCode is 0. Any non-zero code, whether end of data or an
						// error, ends the loop.
						do {
							ls_prop_no = new PBString("");
							lv_values = new IPBValue[] { ls_address, ls_legal_description, ls_prop_no, ls_assess, ll_house, ls_suffix, ll_house_end, ll_unit, ls_db_street, ls_db_locality, ll_prop_key };
							PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long }, lv_values);
							ls_address = (PBString)lv_values[0];
							ls_legal_description = (PBString)lv_values[1];
							ls_prop_no = (PBString)lv_values[2];
							ls_assess = (PBString)lv_values[3];
							ll_house = (PBLong)lv_values[4];
							ls_suffix = (PBString)lv_values[5];
							ll_house_end = (PBLong)lv_values[6];
							ll_unit = (PBLong)lv_values[7];
							ls_db_street = (PBString)lv_values[8];
							ls_db_locality = (PBString)lv_values[9];
							ll_prop_key = (PBLong)lv_values[10];
							if ((bool)(proptransobj.SQLCode == new PBInt(0))) {
								// The suffix comes from of_build_suffix, using the searched house
								// number, the row's suffix and the row's unit as a string,
								// together with the address-system code.
								ls_dt = of_build_suffix(li_house, ls_suffix, PBSystemFunctions.String(ll_unit), ls_address_type);
								ll_prop_count++;
								// Extend grows property_dets so that index ll_prop_count exists
								// and returns that index. Example: on the first accepted row
								// ll_prop_count becomes 1, and each assignment below writes into
								// property_dets[1].
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_number = PBSystemFunctions.String(li_house);
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_suffix = ls_dt;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_type = ls_type;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_name = ls_check;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].locality = ls_locality;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].legal_description = ls_legal_description;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].assessment_no = ls_assess;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].property_no = ls_prop_no;
								// Only when the search had no house number and the row has a
								// property number, a single lot value is read through
								// proptransobj2 using the row's tpklpaprop as the key. A null
								// result becomes an empty string before it is stored as
								// address_description.
								if ((bool)((PBSystemFunctions.IsNull(li_house) | li_house == new PBInt(0)) & ls_prop_no != new PBString(""))) {
									lv_values = new IPBValue[] { ls_address_desc };
									PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select lot     from Property    where TPKLPAPROP = ", "    " }, new IPBValue[] { ls_prop_no }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_prop_no }, lv_values, new PBDataType[] {PBDataType.String}, proptransobj2);
									ls_address_desc = (PBString)lv_values[0];
									if ((bool)PBSystemFunctions.IsNull(ls_address_desc)) {
										ls_address_desc = new PBString("");
									}
								}
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].address_description = ls_address_desc;
								// Address-id lookup for this row. B, D, A, V/W, G, M, L and X all
								// pass 0 as the address-counter argument, and only the P branch
								// passes a real counter.
								ll_pm_id = of_chk_address_exists(PBSystemFunctions.String(li_house), ls_dt, ls_check, ls_type, ls_locality, ls_prop_no, new PBInt(0), ls_address_type);
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].address_id = ll_pm_id;
							}
						} while (!(proptransobj.SQLCode != new PBInt(0)));
						// Closes the cursor so the shared sqlsa descriptor can be prepared again
						// on a later call.
						PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
					}
					else {
						// Joins address, street, suburb, the address-to-property link and property
						// tables, and keeps only properties with status C or P. This SELECT has
						// nine columns and no assessment column, so ls_assess keeps its default
						// when it is written at 210.
						ls_sql = new PBString("SELECT p.FMTADDRESS as address,p.DESCR as lots,p.tpklpaprop as tpklpaprop,a.strhousnum as house,a.strunitnum as unit,") + new PBString(
							"a.strhoussfx as suffix, a.endhousnum as endhouseno, s.streetname as street,l.suburbname as suburb FROM lpaaddr a ") + new PBString(
							"inner join lpastrt s on s.TPKLPASTRT = a.TFKLPASTRT  ") + new PBString(
							"inner join lpasubr l on l.TPKLPASUBR = a.TFKLPASUBR ") + new PBString(
							"inner join lpaadpr pa on pa.TFKLPAADDR = a.TPKLPAADDR ") + new PBString(
							"inner join lpaprop p on p.TPKLPAPROP = pa.TFKLPAPROP and p.STATUS in ('C','P') ") + new PBString(
							"WHERE ");
						if ((bool)(li_house != new PBInt(0))) {
							ls_sql = ls_sql + new PBString(" (a.strhousnum = ") + PBSystemFunctions.String(li_house) + new PBString(" ) AND ");
						}
						// Unlike the B query, the locality pattern has no trailing %, so the
						// suburb must match the text as entered unless the text itself holds
						// wildcards. Example: SPRING does not match SPRINGVALE here.
						ls_sql = ls_sql + new PBString("Upper(l.SUBURBNAME) like '") + ls_locality + new PBString("' AND ") + new PBString("Upper(s.streetname) like '") + ls_street_qry + new PBString("'");
						c2 = new DBCursor("__DBVARPrefix_c2", c__traveller.GetCurrentApplication().sqlsa);
						PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
						if (c2 == null) {
							c2 = new DBCursor("__DBVARPrefix_c2", c__traveller.GetCurrentApplication().sqlsa);
						}
						PBSQL.Open(PBSession.CurrentSession.rtthis, c2);
						// The nine fetch targets follow the SELECT order: address, lots, property
						// key, house, unit, suffix, end house, street and suburb. A row counts
						// only while proptransobj.SQLCode is 0.
						do {
							lv_values = new IPBValue[] { ls_address, ls_legal_description, ls_prop_no, ll_house, ll_unit, ls_suffix, ll_house_end, ls_db_street, ls_db_locality };
							PBSQL.Fetch(PBSession.CurrentSession.rtthis, c2, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String }, lv_values);
							ls_address = (PBString)lv_values[0];
							ls_legal_description = (PBString)lv_values[1];
							ls_prop_no = (PBString)lv_values[2];
							ll_house = (PBLong)lv_values[3];
							ll_unit = (PBLong)lv_values[4];
							ls_suffix = (PBString)lv_values[5];
							ll_house_end = (PBLong)lv_values[6];
							ls_db_street = (PBString)lv_values[7];
							ls_db_locality = (PBString)lv_values[8];
							if ((bool)(proptransobj.SQLCode == new PBInt(0))) {
								// The suffix is built the same way as in the B branch, from the
								// searched house, the row's suffix and the row's unit.
								ls_dt = of_build_suffix(li_house, ls_suffix, PBSystemFunctions.String(ll_unit), ls_address_type);
								ll_prop_count++;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_number = PBSystemFunctions.String(li_house);
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_suffix = ls_dt;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_type = ls_type;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_name = ls_check;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].locality = ls_locality;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].legal_description = ls_legal_description;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].assessment_no = ls_assess;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].property_no = ls_prop_no;
								ll_pm_id = of_chk_address_exists(PBSystemFunctions.String(li_house), ls_dt, ls_check, ls_type, ls_locality, ls_prop_no, new PBInt(0), ls_address_type);
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].address_id = ll_pm_id;
							}
						} while (!(proptransobj.SQLCode != new PBInt(0)));
						PBSQL.Close(PBSession.CurrentSession.rtthis, c2);
					}
				}
				else {
					// P branch, which queries and fetches entirely through proptransobj2.
					if ((bool)(ls_address_type == new PBString("P"))) {
						lst_connect_result = PBSystemFunctions.PBClone(of_connect_prop_sys2());
						// of_stack_excludes is called once, before the query. of_chk_if_excluded
						// is then called for each fetched row with that row's address counter.
						of_stack_excludes();
						// The street pattern keeps the entered case and adds only the first letter
						// of the type. Example: Main with type Road gives "Main R%", and Main with
						// no type gives "Main%".
						if ((bool)(PBSystemFunctions.IsNull(ls_type) | ls_type == new PBString("-") | PBSystemFunctions.Trim(ls_type) == new PBString(""))) {
							ls_street_qry = ls_street + new PBString("%");
						}
						else {
							ls_street_qry = ls_street + new PBString(" ") + PBSystemFunctions.Mid(ls_type, new PBInt(1), new PBInt(1)) + new PBString("%");
						}
						// The locality is uppercased because the query below compares it with =
						// instead of LIKE.
						ls_locality = PBSystemFunctions.Upper(ls_locality);
						// The house number is always compared for equality, so a search with house
						// 0 matches only address rows whose house_no is 0. Rows also need a
						// property number above 0 and a property status of C or F.
						ls_sql = new PBString("SELECT nucaddress.house_no, ") + new PBString(
							"nucstreet.street_name, ") + new PBString(
							"nuclocality.locality_name, ") + new PBString(
							"nuclocality.postcode, ") + new PBString(
							"nucaddress.property_no, ") + new PBString(
							"nucproperty.property_type_desc, ") + new PBString(
							"nucproperty.rate_analysis_desc, ") + new PBString(
							"nucproperty.status, ") + new PBString(
							"nucproperty.assessment_no, ") + new PBString(
							"nucproperty.override_legal_description, ") + new PBString(
							"nucaddress.address_ctr ") + new PBString(
							"FROM nucaddress LEFT OUTER JOIN nucproperty ON nucaddress.property_no = nucproperty.property_no, ") + new PBString(
							"nuclocality, ") + new PBString(
							"nucstreet ") + new PBString(
							"WHERE ( nuclocality.locality_ctr = nucstreet.locality_ctr ) and  ") + new PBString(
							"( nucaddress.street_no = nucstreet.street_no ) and  ") + new PBString(
							"( ( nucaddress.house_no = ") + PBSystemFunctions.String(li_house) + new PBString(") AND ") + new PBString(
							"( nucstreet.street_name like '") + ls_street_qry + new PBString("') AND ") + new PBString(
							"( nuclocality.locality_name = '") + ls_locality + new PBString("') AND ") + new PBString(
							"( nucaddress.property_no > 0 ) AND  ") + new PBString(
							"( nucproperty.status in ('C',  'F') ) )  ");
						c3 = new DBCursor("__DBVARPrefix_c3", c__traveller.GetCurrentApplication().sqlsa);
						// This prepare uses proptransobj2, and the loop condition checks
						// proptransobj2.SQLCode, unlike the other branches, which use
						// proptransobj.
						PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj2);
						if (c3 == null) {
							c3 = new DBCursor("__DBVARPrefix_c3", c__traveller.GetCurrentApplication().sqlsa);
						}
						PBSQL.Open(PBSession.CurrentSession.rtthis, c3);
						do {
							lv_values = new IPBValue[] { ll_house, ls_db_street, ls_db_locality, ls_postcode, ll_prop_no, ls_prop_type, ls_rate_analysis, ls_status, ls_assess, ls_legal_description, ll_address_ctr };
							PBSQL.Fetch(PBSession.CurrentSession.rtthis, c3, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long }, lv_values);
							ll_house = (PBLong)lv_values[0];
							ls_db_street = (PBString)lv_values[1];
							ls_db_locality = (PBString)lv_values[2];
							ls_postcode = (PBString)lv_values[3];
							ll_prop_no = (PBLong)lv_values[4];
							ls_prop_type = (PBString)lv_values[5];
							ls_rate_analysis = (PBString)lv_values[6];
							ls_status = (PBString)lv_values[7];
							ls_assess = (PBString)lv_values[8];
							ls_legal_description = (PBString)lv_values[9];
							ll_address_ctr = (PBLong)lv_values[10];
							if ((bool)(proptransobj2.SQLCode == new PBInt(0))) {
								lb_excluded = of_chk_if_excluded(ll_address_ctr);
								// When the override legal description is null or empty,
								// of_set_legal_desc fills it from the property number.
								if ((bool)(PBSystemFunctions.IsNull(ls_legal_description) | ls_legal_description == new PBString(""))) {
									ls_legal_description = of_set_legal_desc(PBSystemFunctions.String(ll_prop_no));
								}
								// The house suffix for this system comes from
								// of_proclaim_get_suffix, keyed on the property number, and not
								// from the fetched columns.
								ls_dt = of_proclaim_get_suffix(PBSystemFunctions.String(ll_prop_no));
								ll_prop_count++;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_number = PBSystemFunctions.String(li_house);
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_suffix = ls_dt;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_type = ls_type;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_name = ls_check;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].locality = ls_locality;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].legal_description = ls_legal_description;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].assessment_no = ls_assess;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].property_no = PBSystemFunctions.String(ll_prop_no);
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].rate_analysis = ls_rate_analysis;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].prop_type = ls_prop_type;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].postcode = ls_postcode;
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].address_ctr = ll_address_ctr;
								// Status C is stored as Current and F as Future. The query admits
								// only those two codes, so the remaining case leaves status unset.
								if ((bool)(ls_status == new PBString("C"))) {
									lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].status = new PBString("Current");
								}
								else {
									if ((bool)(ls_status == new PBString("F"))) {
										lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].status = new PBString("Future");
									}
								}
								// Only this branch passes the fetched address counter to
								// of_chk_address_exists. All the others pass 0.
								ll_pm_id = of_chk_address_exists(PBSystemFunctions.String(li_house), ls_dt, ls_check, ls_type, ls_locality, ls_prop_no, ll_address_ctr, ls_address_type);
								lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].address_id = ll_pm_id;
							}
						} while (!(proptransobj2.SQLCode != new PBInt(0)));
						PBSQL.Close(PBSession.CurrentSession.rtthis, c3);
					}
					else {
						// A branch: every condition is an exact match on house, street, type and
						// suburb. No LIKE or case folding is used, so the entered values must
						// match the stored text exactly.
						if ((bool)(ls_address_type == new PBString("A"))) {
							// The house number is turned into a string because the query compares
							// it against a quoted house column.
							ls_house = PBSystemFunctions.String(li_house);
							ls_sql = new PBString("SELECT merit_properties.prefix, ") + new PBString("merit_properties.unit, ") + new PBString("merit_properties.house, ") + new PBString("merit_properties.suffix, ") + new PBString("merit_properties.street, ") + new PBString("merit_properties.street_type, ") + new PBString(
								"merit_properties.suburb, ") + new PBString(
								"merit_properties.postcode, ") + new PBString(
								"merit_properties.property_no, ") + new PBString(
								"merit_properties.property_title, ") + new PBString(
								"merit_properties.lot_no ") + new PBString(
								"FROM merit_properties ") + new PBString(
								"WHERE (merit_properties.house = '") + ls_house + new PBString("')") + new PBString(
								" AND (merit_properties.street = '") + ls_street + new PBString("')") + new PBString(
								" AND (merit_properties.street_type = '") + ls_type + new PBString("')") + new PBString(
								" AND (merit_properties.suburb = '") + ls_locality + new PBString("')");
							c4 = new DBCursor("__DBVARPrefix_c4", c__traveller.GetCurrentApplication().sqlsa);
							PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
							if (c4 == null) {
								c4 = new DBCursor("__DBVARPrefix_c4", c__traveller.GetCurrentApplication().sqlsa);
							}
							PBSQL.Open(PBSession.CurrentSession.rtthis, c4);
							// All eleven columns are fetched as strings. The fourth column lands
							// in ls_dt and is used directly as house_suffix, with no suffix
							// helper.
							do {
								lv_values = new IPBValue[] { ls_prefix, ls_unit, ls_db_house, ls_dt, ls_db_street, ls_db_type, ls_db_locality, ls_postcode, ls_prop_no, ls_legal_description, ls_assess };
								PBSQL.Fetch(PBSession.CurrentSession.rtthis, c4, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, lv_values);
								ls_prefix = (PBString)lv_values[0];
								ls_unit = (PBString)lv_values[1];
								ls_db_house = (PBString)lv_values[2];
								ls_dt = (PBString)lv_values[3];
								ls_db_street = (PBString)lv_values[4];
								ls_db_type = (PBString)lv_values[5];
								ls_db_locality = (PBString)lv_values[6];
								ls_postcode = (PBString)lv_values[7];
								ls_prop_no = (PBString)lv_values[8];
								ls_legal_description = (PBString)lv_values[9];
								ls_assess = (PBString)lv_values[10];
								if ((bool)(proptransobj.SQLCode == new PBInt(0))) {
									ll_prop_count++;
									lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_number = PBSystemFunctions.String(li_house);
									lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_suffix = ls_dt;
									lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_type = ls_type;
									lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_name = ls_check;
									lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].locality = ls_locality;
									lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].legal_description = ls_legal_description;
									lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].assessment_no = ls_assess;
									lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].property_no = ls_prop_no;
									lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].postcode = ls_postcode;
									ll_pm_id = of_chk_address_exists(PBSystemFunctions.String(li_house), ls_dt, ls_check, ls_type, ls_locality, ls_prop_no, new PBInt(0), ls_address_type);
									lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].address_id = ll_pm_id;
								}
							} while (!(proptransobj.SQLCode != new PBInt(0)));
							PBSQL.Close(PBSession.CurrentSession.rtthis, c4);
						}
						else {
							// V and W share one query. Parcels must carry flag R, and street, type
							// and suburb are matched as case-insensitive prefixes. W differs only
							// in replacing the property number with the assessment number for each
							// row.
							if ((bool)(ls_address_type == new PBString("V") | ls_address_type == new PBString("W"))) {
								ls_sql = new PBString(" SELECT auprstad.pcl_num, ") + new PBString(
									"auprstad.pcl_unt, ") + new PBString(
									"auprstad.unt_alp, ") + new PBString(
									"auprstad.hou_num, ") + new PBString(
									"auprstad.hou_alp, ") + new PBString(
									"auprstad.hou_end, ") + new PBString(
									"auprstad.end_alp, ") + new PBString(
									"auprstad.str_nme, ") + new PBString(
									"auprstad.str_typ, ") + new PBString(
									"auprstad.sbr_nme, ") + new PBString(
									"ausrsubr.pst_cde, ") + new PBString(
									"auprparc.ass_num, ") + new PBString(
									"auprparc.fmt_ttl ") + new PBString(
									"FROM auprstad, ") + new PBString(
									"auprparc, ") + new PBString(
									"ausrsubr ") + new PBString(
									"WHERE ( auprstad.pcl_num = auprparc.pcl_num ) and ") + new PBString(
									"( auprstad.sbr_nme = ausrsubr.sbr_nme ) and ") + new PBString(
									"( ( auprstad.hou_num = ") + PBSystemFunctions.String(li_house) + new PBString(") AND ") + new PBString(
									"( upper(auprstad.str_nme) like '") + PBSystemFunctions.Upper(ls_street) + new PBString("%') AND ") + new PBString(
									"( upper(auprstad.str_typ) like '") + PBSystemFunctions.Upper(ls_type) + new PBString("%' ) AND ") + new PBString(
									"( upper(auprstad.sbr_nme) like '") + PBSystemFunctions.Upper(ls_locality) + new PBString("%') AND ") + new PBString(
									"( auprparc.pcl_flg = 'R' ) )");
								c5 = new DBCursor("__DBVARPrefix_c5", c__traveller.GetCurrentApplication().sqlsa);
								PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
								if (c5 == null) {
									c5 = new DBCursor("__DBVARPrefix_c5", c__traveller.GetCurrentApplication().sqlsa);
								}
								PBSQL.Open(PBSession.CurrentSession.rtthis, c5);
								do {
									lv_values = new IPBValue[] { ll_prop_no, ll_unit, ls_unt_alp, ll_house, ls_hou_alp, ll_hou_end, ls_end_alp, ls_db_street, ls_db_type, ls_db_locality, ls_postcode, ll_ass, ls_legal_description };
									PBSQL.Fetch(PBSession.CurrentSession.rtthis, c5, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String }, lv_values);
									ll_prop_no = (PBLong)lv_values[0];
									ll_unit = (PBLong)lv_values[1];
									ls_unt_alp = (PBString)lv_values[2];
									ll_house = (PBLong)lv_values[3];
									ls_hou_alp = (PBString)lv_values[4];
									ll_hou_end = (PBLong)lv_values[5];
									ls_end_alp = (PBString)lv_values[6];
									ls_db_street = (PBString)lv_values[7];
									ls_db_type = (PBString)lv_values[8];
									ls_db_locality = (PBString)lv_values[9];
									ls_postcode = (PBString)lv_values[10];
									ll_ass = (PBLong)lv_values[11];
									ls_legal_description = (PBString)lv_values[12];
									if ((bool)(proptransobj.SQLCode == new PBInt(0))) {
										// Null house, end-house and suffix values are set to 0 or
										// empty, so the suffix test below has defined values to
										// compare.
										if ((bool)PBSystemFunctions.IsNull(ll_hou_end)) {
											ll_hou_end = new PBInt(0);
										}
										if ((bool)PBSystemFunctions.IsNull(ll_house)) {
											ll_house = new PBInt(0);
										}
										if ((bool)PBSystemFunctions.IsNull(ls_hou_alp)) {
											ls_hou_alp = new PBString("");
										}
										// A range suffix is built only when there is no alpha
										// suffix and both house and end house are non-zero.
										// Example: house 12, end 14 and no alpha give "-14". House
										// 12 with alpha "A" gives "A".
										if ((bool)(ls_hou_alp == new PBString("") & ll_hou_end != new PBInt(0) & ll_house != new PBInt(0))) {
											ls_dt = new PBString("-") + PBSystemFunctions.String(ll_hou_end);
										}
										else {
											ls_dt = ls_hou_alp;
										}
										// For W, the assessment number replaces the parcel number.
										// That value then goes into property_no and into the
										// address-id lookup.
										if ((bool)(ls_address_type == new PBString("W"))) {
											ll_prop_no = ll_ass;
										}
										ll_prop_count++;
										lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_number = PBSystemFunctions.String(li_house);
										lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_suffix = ls_dt;
										lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_type = ls_type;
										lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_name = ls_check;
										lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].locality = ls_locality;
										lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].legal_description = ls_legal_description;
										lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].assessment_no = PBSystemFunctions.String(ll_ass);
										lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].property_no = PBSystemFunctions.String(ll_prop_no);
										lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].postcode = ls_postcode;
										ll_pm_id = of_chk_address_exists(PBSystemFunctions.String(li_house), ls_dt, ls_check, ls_type, ls_locality, PBSystemFunctions.String(ll_prop_no), new PBInt(0), ls_address_type);
										lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].address_id = ll_pm_id;
									}
								} while (!(proptransobj.SQLCode != new PBInt(0)));
								PBSQL.Close(PBSession.CurrentSession.rtthis, c5);
							}
							else {
								// G branch: the street and house number are both searched inside
								// one free-text address column, so the pattern differs depending
								// on whether a house was given.
								if ((bool)(ls_address_type == new PBString("G"))) {
									// With a house number the pattern starts with %, because the
									// address text begins with the number. Example: house 12,
									// street Main, type Road gives "%Main R%". With house 0 it
									// gives "Main R%".
									if ((bool)(PBSystemFunctions.IsNull(ls_type) | ls_type == new PBString("-") | PBSystemFunctions.Trim(ls_type) == new PBString(""))) {
										if ((bool)(li_house == new PBInt(0))) {
											ls_street_qry = ls_street + new PBString("%");
										}
										else {
											ls_street_qry = new PBString("%") + ls_street + new PBString("%");
										}
									}
									else {
										if ((bool)(li_house == new PBInt(0))) {
											ls_street_qry = ls_street + new PBString(" ") + PBSystemFunctions.Mid(ls_type, new PBInt(1), new PBInt(1)) + new PBString("%");
										}
										else {
											ls_street_qry = new PBString("%") + ls_street + new PBString(" ") + PBSystemFunctions.Mid(ls_type, new PBInt(1), new PBInt(1)) + new PBString("%");
										}
									}
									ls_locality = PBSystemFunctions.Upper(ls_locality);
									// For one specific site name, the property-number column is
									// assessment_id. Every other site uses assess_number under the
									// same PropertyNo alias, so the fetch order is the same for
									// both.
									if ((bool)(istr_site == new PBString("SolvoLin Shire Council"))) {
										ls_sql = new PBString("SELECT assessment_id as PropertyNo, assess_property_address as address , assess_property_locality as locality, ") + new PBString(
											"assess_property_postcode as postcode, assess_legal_description as Description, assessment_status FROM assessment WHERE ");
									}
									else {
										ls_sql = new PBString("SELECT assess_number as PropertyNo, assess_property_address as address , assess_property_locality as locality, ") + new PBString(
											"assess_property_postcode as postcode, assess_legal_description as Description, assessment_status FROM assessment WHERE ");
									}
									// Matches house 12 as a whole word within the address: "12
									// ...", "... 12 ...", "...12-...", "12A " or "12B " at the
									// start or after a space, "/12 ", or "/12" followed by
									// anything. The bracket character classes are LIKE syntax on
									// the target database.
									if ((bool)(li_house != new PBInt(0))) {
										ls_sql = ls_sql + new PBString(" (assess_property_address like '") + PBSystemFunctions.String(li_house) + new PBString(" %' OR ") + new PBString(
											"assess_property_address like '% ") + PBSystemFunctions.String(li_house) + new PBString(" %' OR ") + new PBString(
											"assess_property_address like '%") + PBSystemFunctions.String(li_house) + new PBString("[-]%' OR ") + new PBString(
											"assess_property_address like '") + PBSystemFunctions.String(li_house) + new PBString("[A-B] %' OR ") + new PBString(
											"assess_property_address like '% ") + PBSystemFunctions.String(li_house) + new PBString("[A-B] %' OR ") + new PBString(
											"assess_property_address like '%[/]") + PBSystemFunctions.String(li_house) + new PBString(" %' OR ") + new PBString(
											"assess_property_address like '%[/]") + PBSystemFunctions.String(li_house) + new PBString("%' ) AND ");
									}
									// Locality must equal the uppercased input exactly, and the
									// rows come back sorted by address text.
									ls_sql = ls_sql + new PBString("assess_property_address like '") + ls_street_qry + new PBString("' AND ") + new PBString(
										"assess_property_locality = '") + ls_locality + new PBString("' ORDER BY assess_property_address");
									c6 = new DBCursor("__DBVARPrefix_c6", c__traveller.GetCurrentApplication().sqlsa);
									PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
									if (c6 == null) {
										c6 = new DBCursor("__DBVARPrefix_c6", c__traveller.GetCurrentApplication().sqlsa);
									}
									PBSQL.Open(PBSession.CurrentSession.rtthis, c6);
									do {
										lv_values = new IPBValue[] { ldc_lot, ls_address, ls_db_locality, ls_postcode, ls_legal_description, ls_check_status };
										// The first column is fetched with the Int type into the
										// decimal ldc_lot. The later string conversions format
										// that value.
										PBSQL.Fetch(PBSession.CurrentSession.rtthis, c6, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, lv_values);
										ldc_lot = (PBDecimal)lv_values[0];
										ls_address = (PBString)lv_values[1];
										ls_db_locality = (PBString)lv_values[2];
										ls_postcode = (PBString)lv_values[3];
										ls_legal_description = (PBString)lv_values[4];
										ls_check_status = (PBString)lv_values[5];
										if ((bool)(proptransobj.SQLCode == new PBInt(0))) {
											// The property number's format depends on the site.
											// Two sites get the plain string of the value. One
											// site gets the value truncated to a long. All other
											// sites get the value padded with the mask 00000000.
											// Example: 1234 becomes "00001234".
											if ((bool)(istr_site == new PBString("Southern Telnerel Shire Council") | istr_site == new PBString("Central Coast Council"))) {
												ls_prop_no = PBSystemFunctions.String(ldc_lot);
											}
											else {
												if ((bool)(istr_site == new PBString("SolvoLin Shire Council"))) {
													ls_prop_no = PBSystemFunctions.String(PBSystemFunctions.Long(ldc_lot));
												}
												else {
													ls_prop_no = PBSystemFunctions.String(ldc_lot, new PBString("00000000"));
												}
											}
											// With a house number, the house part is taken as
											// everything before the first case-insensitive match
											// of the street in the address. Example: "12A SMITH
											// ST" with street Smith gives "12A ", including the
											// trailing space.
											if ((bool)(li_house != new PBInt(0))) {
												ls_dt = PBSystemFunctions.Mid(ls_address, new PBInt(1), PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_address), PBSystemFunctions.Upper(ls_street)) - new PBInt(1));
											}
											else {
												ls_dt = new PBString("");
											}
											ll_prop_count++;
											lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_number = PBSystemFunctions.String(li_house);
											lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_suffix = ls_dt;
											lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_type = ls_type;
											lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_name = ls_check;
											lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].locality = ls_locality;
											lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].legal_description = ls_legal_description;
											lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].assessment_no = new PBString("");
											lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].property_no = ls_prop_no;
											lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].postcode = ls_postcode;
											// Here status is the raw assessment_status text, not
											// the Current or Future wording used by the P branch.
											lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].status = ls_check_status;
											ll_pm_id = of_chk_address_exists(PBSystemFunctions.String(li_house), ls_dt, ls_check, ls_type, ls_locality, ls_prop_no, new PBInt(0), ls_address_type);
											lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].address_id = ll_pm_id;
										}
									} while (!(proptransobj.SQLCode != new PBInt(0)));
									PBSQL.Close(PBSession.CurrentSession.rtthis, c6);
								}
								else {
									// M branch: a null house becomes 0, so the house filter below
									// is left out.
									if ((bool)(ls_address_type == new PBString("M"))) {
										if ((bool)PBSystemFunctions.IsNull(li_house)) {
											li_house = new PBInt(0);
										}
										// A type adds a space and its first letter before the
										// wildcard. Example: Main and Road give "Main R%", and
										// Main with no type gives "Main%". ls_suffix is reused
										// here as a temporary.
										if ((bool)!(PBSystemFunctions.IsNull(ls_type) | ls_type == new PBString("-") | PBSystemFunctions.Trim(ls_type) == new PBString(""))) {
											ls_suffix = PBSystemFunctions.Mid(ls_type, new PBInt(1), new PBInt(1)) + new PBString("%");
											ls_street_qry = ls_street + new PBString(" ") + ls_suffix;
										}
										else {
											ls_street_qry = ls_street + new PBString("%");
										}
										ls_sql = new PBString("SELECT p.UnitNumber as Unit_No, p.StreetNumber as House_No, s.Name as Street, l.Name as Locality, p.TitleParticulars as PropertyInfo, ");
										ls_sql += new PBString("  p.PropertyName as PropertyName, p.PropertyNumber as property FROM PR_Property p, PR_Suburb l, PR_Street s ");
										ls_sql += new PBString(" WHERE p.StreetID = s.StreetID and \tp.SuburbID = l.SuburbID  AND ");
										// StreetNumber is text, so house 12 is matched in three
										// shapes: containing "/12", containing "12A" to "12D", or
										// containing "12-" or "-12". Each shape is also required
										// to contain 12.
										if ((bool)(li_house != new PBInt(0))) {
											ls_sql = ls_sql + new PBString(" ((p.StreetNumber like '%") + PBSystemFunctions.String(li_house) + new PBString("%' and p.StreetNumber like '%/") + PBSystemFunctions.String(li_house) + new PBString("%') or ") + new PBString(
												" (p.StreetNumber like '%") + PBSystemFunctions.String(li_house) + new PBString("%' and p.StreetNumber like '%") + PBSystemFunctions.String(li_house) + new PBString("[A-D]%') or ") + new PBString(
												" (p.StreetNumber like '%") + PBSystemFunctions.String(li_house) + new PBString("%' and ((p.StreetNumber like '%") + PBSystemFunctions.String(li_house) + new PBString("-%') or (p.StreetNumber like '%-") + PBSystemFunctions.String(li_house) + new PBString("%')))) AND ");
										}
										// Locality is a prefix match against the upper-cased
										// suburb name, and the rows are sorted by street number.
										ls_sql = ls_sql + new PBString("Upper(l.Name) like '") + ls_locality + new PBString("%' AND ") + new PBString("s.Name like '") + ls_street_qry + new PBString("' ORDER by p.StreetNumber");
										c7 = new DBCursor("__DBVARPrefix_c7", c__traveller.GetCurrentApplication().sqlsa);
										PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
										if (c7 == null) {
											c7 = new DBCursor("__DBVARPrefix_c7", c__traveller.GetCurrentApplication().sqlsa);
										}
										PBSQL.Open(PBSession.CurrentSession.rtthis, c7);
										do {
											lv_values = new IPBValue[] { ll_unit, ll_house, ls_db_street, ls_db_locality, ls_legal_description, ls_prop_type, ll_prop_no };
											PBSQL.Fetch(PBSession.CurrentSession.rtthis, c7, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long }, lv_values);
											ll_unit = (PBLong)lv_values[0];
											ll_house = (PBLong)lv_values[1];
											ls_db_street = (PBString)lv_values[2];
											ls_db_locality = (PBString)lv_values[3];
											ls_legal_description = (PBString)lv_values[4];
											ls_prop_type = (PBString)lv_values[5];
											ll_prop_no = (PBLong)lv_values[6];
											if ((bool)(proptransobj.SQLCode == new PBInt(0))) {
												// The unit number becomes the house suffix only when
												// it is neither null nor 0. Otherwise the suffix
												// stays empty.
												ls_dt = new PBString("");
												if ((bool)!(PBSystemFunctions.IsNull(ll_unit) | ll_unit == new PBInt(0))) {
													ls_dt = PBSystemFunctions.String(ll_unit);
												}
												ls_prop_no = PBSystemFunctions.String(ll_prop_no);
												ll_prop_count++;
												lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_number = PBSystemFunctions.String(li_house);
												lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_suffix = ls_dt;
												lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_type = ls_type;
												lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_name = ls_check;
												lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].locality = ls_locality;
												lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].legal_description = ls_legal_description;
												lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].assessment_no = new PBString("");
												lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].property_no = ls_prop_no;
												lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].postcode = new PBString("");
												ll_pm_id = of_chk_address_exists(PBSystemFunctions.String(li_house), ls_dt, ls_check, ls_type, ls_locality, ls_prop_no, new PBInt(0), ls_address_type);
												lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].address_id = ll_pm_id;
											}
										} while (!(proptransobj.SQLCode != new PBInt(0)));
										PBSQL.Close(PBSession.CurrentSession.rtthis, c7);
									}
									else {
										// L branch: a null house becomes 0, and 0 selects the "no
										// street numbers" filter at 604.
										if ((bool)(ls_address_type == new PBString("L"))) {
											if ((bool)PBSystemFunctions.IsNull(li_house)) {
												li_house = new PBInt(0);
											}
											if ((bool)!(PBSystemFunctions.IsNull(ls_type) | ls_type == new PBString("-") | PBSystemFunctions.Trim(ls_type) == new PBString(""))) {
												ls_suffix = PBSystemFunctions.Mid(ls_type, new PBInt(1), new PBInt(1)) + new PBString("%");
												ls_street_qry = ls_street + new PBString(" ") + ls_suffix;
											}
											else {
												ls_street_qry = ls_street + new PBString("%");
											}
											ls_sql = new PBString("SELECT  p.unitno as Unit_No, p.streetnofrom as House_From, p.streetnoto as House_To, s.Name as Street,");
											ls_sql += new PBString("t.Type as Type, l.locality as Locality, l.postcode as Postcode, p.lot as LotDetails, p.property as property_no");
											ls_sql += new PBString("  FROM propertys p, streets s, localities l, streettype t ");
											ls_sql += new PBString(" WHERE p.StreetID = s.ID and s.type = t.id and s.locality = l.id AND ");
											// A non-zero house matches either end of the stored
											// range exactly. Example: house 12 matches a from of
											// 12 or a to of 12. A range of 10 to 14 does not
											// match.
											if ((bool)(li_house != new PBInt(0))) {
												ls_sql = ls_sql + new PBString(" ((p.Streetnofrom = '") + PBSystemFunctions.String(li_house) + new PBString("' ) OR (p.Streetnoto = '") + PBSystemFunctions.String(li_house) + new PBString("') ) AND ");
											}
											else {
												// With no house, only properties whose from and to
												// numbers are both null are returned.
												ls_sql += new PBString(" (p.Streetnofrom is null and p.streetnoto is null ) AND ");
											}
											ls_sql = ls_sql + new PBString("Upper(l.Locality) like '") + ls_locality + new PBString("%' AND ") + new PBString(
												"s.Name like '") + ls_street_qry + new PBString("'");
											// When a type is given, it is also matched against the
											// street-type table using the quote-doubled full type,
											// in addition to the first-letter pattern in the
											// street name.
											if ((bool)!(PBSystemFunctions.IsNull(ls_type) | ls_type == new PBString("-") | PBSystemFunctions.Trim(ls_type) == new PBString(""))) {
												ls_sql = ls_sql + new PBString(" AND t.Type like '") + ls_type + new PBString("'");
											}
											c8 = new DBCursor("__DBVARPrefix_c8", c__traveller.GetCurrentApplication().sqlsa);
											PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
											if (c8 == null) {
												c8 = new DBCursor("__DBVARPrefix_c8", c__traveller.GetCurrentApplication().sqlsa);
											}
											PBSQL.Open(PBSession.CurrentSession.rtthis, c8);
											do {
												lv_values = new IPBValue[] { ll_unit, ls_house_from, ls_house_to, ls_db_street, ls_db_type, ls_db_locality, ls_postcode, ls_legal_description, ll_prop_no };
												PBSQL.Fetch(PBSession.CurrentSession.rtthis, c8, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long }, lv_values);
												ll_unit = (PBLong)lv_values[0];
												ls_house_from = (PBString)lv_values[1];
												ls_house_to = (PBString)lv_values[2];
												ls_db_street = (PBString)lv_values[3];
												ls_db_type = (PBString)lv_values[4];
												ls_db_locality = (PBString)lv_values[5];
												ls_postcode = (PBString)lv_values[6];
												ls_legal_description = (PBString)lv_values[7];
												ll_prop_no = (PBLong)lv_values[8];
												if ((bool)(proptransobj.SQLCode == new PBInt(0))) {
													// The suffix shows the stored house range. Example:
													// from 10 and to 12 give "10-12". Only one present
													// gives that value, and neither gives an empty
													// string.
													if ((bool)(PBSystemFunctions.IsNull(ls_house_from) | ls_house_from == new PBString(""))) {
														if ((bool)(PBSystemFunctions.IsNull(ls_house_to) | ls_house_to == new PBString(""))) {
															ls_dt = new PBString("");
														}
														else {
															ls_dt = ls_house_to;
														}
													}
													else {
														if ((bool)(PBSystemFunctions.IsNull(ls_house_to) | ls_house_to == new PBString(""))) {
															ls_dt = ls_house_from;
														}
														else {
															ls_dt = ls_house_from + new PBString("-") + ls_house_to;
														}
													}
													ll_prop_count++;
													lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_number = PBSystemFunctions.String(li_house);
													lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_suffix = ls_dt;
													lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_type = ls_type;
													lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_name = ls_check;
													lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].locality = ls_locality;
													lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].legal_description = ls_legal_description;
													lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].assessment_no = new PBString("");
													lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].property_no = PBSystemFunctions.String(ll_prop_no);
													lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].postcode = ls_postcode;
													ls_prop_no = PBSystemFunctions.String(ll_prop_no);
													ll_pm_id = of_chk_address_exists(PBSystemFunctions.String(li_house), ls_dt, ls_check, ls_type, ls_locality, ls_prop_no, new PBInt(0), ls_address_type);
													lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].address_id = ll_pm_id;
												}
											} while (!(proptransobj.SQLCode != new PBInt(0)));
											PBSQL.Close(PBSession.CurrentSession.rtthis, c8);
										}
										else {
											// X branch: the street pattern follows the same
											// house-dependent rules as the G branch.
											if ((bool)(ls_address_type == new PBString("X"))) {
												if ((bool)(PBSystemFunctions.IsNull(ls_type) | ls_type == new PBString("-") | PBSystemFunctions.Trim(ls_type) == new PBString(""))) {
													if ((bool)(li_house == new PBInt(0))) {
														ls_street_qry = ls_street + new PBString("%");
													}
													else {
														ls_street_qry = new PBString("%") + ls_street + new PBString("%");
													}
												}
												else {
													if ((bool)(li_house == new PBInt(0))) {
														ls_street_qry = ls_street + new PBString(" ") + PBSystemFunctions.Mid(ls_type, new PBInt(1), new PBInt(1)) + new PBString("%");
													}
													else {
														ls_street_qry = new PBString("%") + ls_street + new PBString(" ") + PBSystemFunctions.Mid(ls_type, new PBInt(1), new PBInt(1)) + new PBString("%");
													}
												}
												ls_locality = PBSystemFunctions.Upper(ls_locality);
												if ((bool)(ls_street_qry != new PBString(""))) {
													li_null = (PBInt)PBSystemFunctions.Pos(ls_street_qry, new PBString("'"));
													if ((bool)(li_null > new PBInt(0))) {
														ls_qry_head = PBSystemFunctions.Mid(ls_street_qry, new PBInt(1), li_null);
														ls_street_qry = PBSystemFunctions.Mid(ls_street_qry, li_null + new PBInt(1));
														ls_street_qry = ls_qry_head + ls_street_qry;
													}
												}
												// Reads a view where the house number is compared
												// numerically through house_numeric, the street
												// through a LIKE pattern, and the locality by exact
												// match. Rows are sorted by location.
												ls_sql = new PBString("SELECT house_no, street_address_1 as address , street_address_2 as locality, ") + new PBString(
													"street_postcode as postcode, location as Description, assessment_id FROM ra_view_merit WHERE ");
												if ((bool)(li_house != new PBInt(0))) {
													ls_sql = ls_sql + new PBString(" house_numeric = ") + PBSystemFunctions.String(li_house) + new PBString(" AND ");
												}
												ls_sql = ls_sql + new PBString("street_address_1 like '") + ls_street_qry + new PBString("' AND ") + new PBString(
													"street_address_2 = '") + ls_locality + new PBString("' ORDER BY location");
												c9 = new DBCursor("__DBVARPrefix_c9", c__traveller.GetCurrentApplication().sqlsa);
												PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
												if (c9 == null) {
													c9 = new DBCursor("__DBVARPrefix_c9", c__traveller.GetCurrentApplication().sqlsa);
												}
												PBSQL.Open(PBSession.CurrentSession.rtthis, c9);
												do {
													// The first fetched column is the row's house-number
													// text, read straight into ls_dt. It becomes
													// house_suffix, with null changed to an empty
													// string.
													lv_values = new IPBValue[] { ls_dt, ls_db_street, ls_db_locality, ls_postcode, ls_legal_description, ll_prop_no };
													PBSQL.Fetch(PBSession.CurrentSession.rtthis, c9, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long }, lv_values);
													ls_dt = (PBString)lv_values[0];
													ls_db_street = (PBString)lv_values[1];
													ls_db_locality = (PBString)lv_values[2];
													ls_postcode = (PBString)lv_values[3];
													ls_legal_description = (PBString)lv_values[4];
													ll_prop_no = (PBLong)lv_values[5];
													if ((bool)(proptransobj.SQLCode == new PBInt(0))) {
														if ((bool)(PBSystemFunctions.IsNull(ls_dt) | ls_dt == new PBString(""))) {
															ls_dt = new PBString("");
														}
														ll_prop_count++;
														lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_number = PBSystemFunctions.String(li_house);
														lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_suffix = ls_dt;
														lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_type = ls_type;
														lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_name = ls_check;
														lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].locality = ls_locality;
														lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].legal_description = ls_legal_description;
														lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].assessment_no = new PBString("");
														lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].property_no = PBSystemFunctions.String(ll_prop_no);
														lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].postcode = ls_postcode;
														ls_prop_no = PBSystemFunctions.String(ll_prop_no);
														ll_pm_id = of_chk_address_exists(PBSystemFunctions.String(li_house), ls_dt, ls_check, ls_type, ls_locality, ls_prop_no, new PBInt(0), ls_address_type);
														lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].address_id = ll_pm_id;
													}
												} while (!(proptransobj.SQLCode != new PBInt(0)));
												PBSQL.Close(PBSession.CurrentSession.rtthis, c9);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			else {
				// Connection status is not zero, so no database is queried. A single entry carries
				// only the searched house number, type and locality, and its other fields are not
				// set.
				ll_prop_count++;
				lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].house_number = PBSystemFunctions.String(li_house);
				lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_name = ls_check;
				lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].street_type = ls_type;
				lst_prop_list.property_dets[lst_prop_list.property_dets.Extend((int)ll_prop_count)].locality = ls_locality;
			}
			// Returns the list built by whichever branch ran. Its entry count equals
			// ll_prop_count.
			return lst_prop_list;
		}
	}
