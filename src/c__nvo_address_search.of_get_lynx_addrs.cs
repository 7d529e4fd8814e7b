/*
 * Searches the property system for addresses that match the object's house number, street,
 * locality and postcode filters, then appends one row per matching property to dw_addr_list. The
 * work runs only when istr_property_sys is "L". First a dynamic SQL statement gathers the matching
 * property IDs through a cursor, and the cursor is closed. Then each ID gets its own embedded
 * selects against Propertys, Streets, StreetType and Localities on proptransobj. of_sql_quote
 * escapes each user value before it is spliced into the dynamic SQL text.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_address_search : PBNonVisualObject {
	[PBFunction("of_get_lynx_addrs", PBModifier.Public, PBFunctionType.Subroutine)]
	public virtual void of_get_lynx_addrs() {
		PBLong li_entryno = PBLong.DefaultValue;
		PBLong li_rtn = PBLong.DefaultValue;
		PBLong li_fetchprop = PBLong.DefaultValue;
		PBUnboundedLongArray lla_properties = new PBUnboundedLongArray();
		PBLong li_numofprop = PBLong.DefaultValue;
		PBLong li_property = PBLong.DefaultValue;
		PBLong li_strownum = PBLong.DefaultValue;
		PBLong li_addrsctr = PBLong.DefaultValue;
		PBLong li_streetid = PBLong.DefaultValue;
		PBLong li_streettypeid = PBLong.DefaultValue;
		PBLong li_localityid = PBLong.DefaultValue;
		PBString ls_streettype = PBString.DefaultValue;
		PBString ls_streetname = PBString.DefaultValue;
		PBString ls_streetno = PBString.DefaultValue;
		PBString ls_houseno = PBString.DefaultValue;
		PBString ls_houseno_suffix = PBString.DefaultValue;
		PBString ls_lochno = PBString.DefaultValue;
		PBString ls_lochname = PBString.DefaultValue;
		PBString ls_locpostcode = PBString.DefaultValue;
		PBString ls_property_no = PBString.DefaultValue;
		PBString ls_streetnotype = PBString.DefaultValue;
		PBString ls_housenosuffix = PBString.DefaultValue;
		PBString ls_searchonaddress = PBString.DefaultValue;
		PBString ls_lynxsqlselect1 = PBString.DefaultValue;
		PBString ls_lynxsqlselect3 = PBString.DefaultValue;
		c__search_details lsr_locn = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		DBCursor mycursor_mycursor = null;
		IPBValue[] la_fetch, la_property, la_street, la_streettype, la_locality;
		// The condition is a double negative, so the whole search runs only when istr_property_sys
		// equals "L". Any other value leaves dw_addr_list untouched.
		if (!(bool)(istr_property_sys != new PBString("L"))) {
			ls_searchonaddress = new PBString("Property&Rating Address");
			ls_lynxsqlselect1 = new PBString("Select Propertys.Property from Propertys,  Streets ");
			ls_lynxsqlselect3 = new PBString("where Propertys.StreetID = Streets.ID and Propertys.Property > 0 ");
			// Localities is joined only when a locality or a postcode filter is given. The filters
			// added below refer to Localities columns, and the Council = 1 restriction is applied
			// only in that case.
			if ((bool)(!(PBSystemFunctions.IsNull((PBAny)istr_locality) | istr_locality == new PBString("")) |
				!(PBSystemFunctions.IsNull((PBAny)istr_pcode) | istr_pcode == new PBString("")))) {
				ls_lynxsqlselect1 += new PBString(", Localities ");
				ls_lynxsqlselect3 += new PBString("and Streets.Locality = Localities.ID and Localities.Council = 1 ");
			}
			if ((bool)!(PBSystemFunctions.IsNull((PBAny)istr_house_no) | istr_house_no == new PBString(""))) {
				// A house number matches when it equals either end of the property's
				// StreetNoFrom/StreetNoTo range. The value is compared as text, not as a number.
				ls_lynxsqlselect3 += new PBString(" and (Propertys.StreetNoFrom = '") + of_sql_quote(istr_house_no) + new PBString("'")
					+ new PBString(" Or Propertys.StreetNoTo = '") + of_sql_quote(istr_house_no) + new PBString("') ");
			}
			if ((bool)!(PBSystemFunctions.IsNull((PBAny)istr_street) | istr_street == new PBString(""))) {
				// The street filter is a case-insensitive substring match. For example, "main"
				// becomes LIKE '%MAIN%'.
				ls_lynxsqlselect3 += new PBString("and Upper(Streets.Name) like '%") + of_sql_quote(PBSystemFunctions.Upper(istr_street)) + new PBString("%' ");
			}
			if ((bool)!(PBSystemFunctions.IsNull((PBAny)istr_locality) | istr_locality == new PBString(""))) {
				ls_lynxsqlselect3 += new PBString("and upper(Localities.Locality) = '") + of_sql_quote(PBSystemFunctions.Upper(istr_locality)) + new PBString("' ");
			}
			if ((bool)!(PBSystemFunctions.IsNull((PBAny)istr_pcode) | istr_pcode == new PBString(""))) {
				// The postcode is upper-cased and compared for equality with Localities.Postcode
				// exactly as stored.
				ls_lynxsqlselect3 += new PBString("and Localities.Postcode = '") + of_sql_quote(PBSystemFunctions.Upper(istr_pcode)) + new PBString("' ");
			}
			ls_lynxsqlselect1 += ls_lynxsqlselect3;
			mycursor_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			// The assembled statement text is prepared into sqlsa. The cursor is bound to sqlsa,
			// so this prepare must happen before the dynamic open below.
			PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_lynxsqlselect1.Value, this.proptransobj);

			if (mycursor_mycursor == null) {
				mycursor_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			}

			PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, mycursor_mycursor
				, new DBStatement("__DBVARPrefix_lc_mycursor"), null);

			li_entryno = (PBLong)(new PBInt(0));
			li_rtn = (PBLong)(new PBInt(0));

			// The loop stops when SQLCode becomes nonzero. In PowerBuilder that is 100 at the end
			// of the rows or -1 on an error, and both end the fetch the same way.
			while ((bool)(li_rtn == (PBLong)(new PBInt(0)))) {
				la_fetch = new IPBValue[1];
				la_fetch[0] = li_fetchprop;
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, mycursor_mycursor
					, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next)
					, new PBDataType[] { PBDataType.Long }, la_fetch);
				// The fetched value comes back through la_fetch[0] and has to be copied out of the
				// array after each Fetch.
				li_fetchprop = (PBLong)la_fetch[0];
				li_rtn = proptransobj.SQLCode;
				if ((bool)(li_rtn == (PBLong)(new PBInt(0)))) {
					// li_entryno counts the successful fetches, so the IDs land at positions 1..n
					// of lla_properties.
					li_entryno = li_entryno + (PBLong)(new PBInt(1));
					((PBArray)lla_properties)[lla_properties.Extend((int)li_entryno)] = li_fetchprop;
				}
			}
			// The cursor is closed before any per-property select runs. All the IDs are already
			// held in lla_properties at this point.
			PBSQL.Close(PBSession.CurrentSession.rtthis, mycursor_mycursor);
			// With zero matches the upper bound is 0, the loop below never runs, and no rows are
			// added.
			li_numofprop = PBSystemFunctions.UpperBound((PBAny)lla_properties);
			li_entryno = (PBLong)(new PBInt(0));
			while ((bool)(li_entryno < li_numofprop)) {
				li_entryno = li_entryno + (PBLong)(new PBInt(1));
				li_strownum = (PBLong)((PBArray)lla_properties)[li_entryno];
				la_property = new IPBValue[5];
				la_property[0] = ls_streetno;
				la_property[1] = ls_houseno;
				la_property[2] = li_property;
				la_property[3] = li_streetid;
				la_property[4] = ls_lochno;
				// Loads one property by its fetched ID. The columns are read into the ls_streetno,
				// ls_houseno, li_property, li_streetid and ls_lochno variables, in that order.
				PBSQL.Select(PBSession.CurrentSession.rtthis
					, new DBStatement(new DBStatement(new string[] { "select StreetNoFrom,StreetNoTo,Property,StreetID,UnitNo     from Propertys    where Property = ", " " }
						, new IPBValue[] { li_strownum })
					, new DBOutputVarInfo[] {
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false) })
					, new IPBValue[] { li_strownum }, la_property
					, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String }, proptransobj);
				ls_streetno = (PBString)la_property[0];
				ls_houseno = (PBString)la_property[1];
				li_property = (PBLong)la_property[2];
				li_streetid = (PBLong)la_property[3];
				ls_lochno = (PBString)la_property[4];
				li_rtn = proptransobj.SQLCode;
				// If a property select fails, the method returns at once. Rows already appended
				// stay in dw_addr_list, and the remaining IDs are skipped.
				if ((bool)(li_rtn != (PBLong)(new PBInt(0)))) return;
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_streetno)) {
					ls_streetno = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_houseno)) {
					ls_houseno = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_lochno)) {
					ls_lochno = new PBString("");
				}
				ls_houseno_suffix = new PBString("");
				ls_streetnotype = new PBString("");
				// A house number is taken only when exactly one of StreetNoFrom/StreetNoTo is
				// non-empty. If both are filled or both are empty, it stays "".
				if ((bool)(ls_streetno == new PBString("") & ls_houseno != new PBString(""))) {
					ls_houseno_suffix = ls_houseno;
				}
				if ((bool)(ls_streetno != new PBString("") & ls_houseno == new PBString(""))) {
					ls_houseno_suffix = ls_streetno;
				}
				// A non-numeric value whose text minus its last character is numeric is split
				// here. For example, "12A" gives ls_houseno_suffix "12", and ls_streetnotype keeps
				// the full "12A".
				if ((bool)!PBSystemFunctions.IsNumber(ls_houseno_suffix)) {
					ls_housenosuffix = PBSystemFunctions.Left(ls_houseno_suffix, PBSystemFunctions.Len(ls_houseno_suffix) - (PBLong)(new PBInt(1)));
					if ((bool)PBSystemFunctions.IsNumber(ls_housenosuffix)) {
						ls_streetnotype = ls_houseno_suffix;
						ls_houseno_suffix = ls_housenosuffix;
					}
				}
				if ((bool)(ls_lochno != new PBString(""))) {
					// A unit number is put in front with a slash. For example, UnitNo "3" and
					// house "12" give "3/12".
					ls_houseno_suffix = ls_lochno + new PBString("/") + ls_houseno_suffix;
				}
				// These null guards make sure the values written to the DataWindow columns are
				// never null.
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_houseno_suffix)) {
					ls_houseno_suffix = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_streetnotype)) {
					ls_streetnotype = new PBString("");
				}
				la_street = new IPBValue[3];
				la_street[0] = ls_streetname;
				la_street[1] = li_streettypeid;
				la_street[2] = li_localityid;
				// Looks up the street's name, type ID and locality ID using the StreetID from the
				// property row.
				PBSQL.Select(PBSession.CurrentSession.rtthis
					, new DBStatement(new DBStatement(new string[] { "select Name,Type,Locality     from Streets    where ID = ", "    " }
						, new IPBValue[] { li_streetid })
					, new DBOutputVarInfo[] {
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false) })
					, new IPBValue[] { li_streetid }, la_street
					, new PBDataType[] { PBDataType.String, PBDataType.Long, PBDataType.Long }, proptransobj);
				ls_streetname = (PBString)la_street[0];
				li_streettypeid = (PBLong)la_street[1];
				li_localityid = (PBLong)la_street[2];
				li_rtn = proptransobj.SQLCode;
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_streetname)) {
					ls_streetname = new PBString("");
				}
				ls_streettype = new PBString("");
				la_streettype = new IPBValue[1];
				la_streettype[0] = ls_streettype;
				// Turns the street type ID into its text code through the StreetType table.
				PBSQL.Select(PBSession.CurrentSession.rtthis
					, new DBStatement(new DBStatement(new string[] { "select Type     from StreetType    Where ID = ", " " }
						, new IPBValue[] { li_streettypeid })
					, new DBOutputVarInfo[] { new DBOutputVarInfo(false) })
					, new IPBValue[] { li_streettypeid }, la_streettype, new PBDataType[] { PBDataType.String }, proptransobj);
				ls_streettype = (PBString)la_streettype[0];
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_streettype)) {
					ls_streettype = new PBString("");
				}
				ls_lochname = new PBString("");
				ls_locpostcode = new PBString("");
				la_locality = new IPBValue[2];
				la_locality[0] = ls_lochname;
				la_locality[1] = ls_locpostcode;
				// The locality lookup keeps the same Council = 1 restriction as the search join.
				PBSQL.Select(PBSession.CurrentSession.rtthis
					, new DBStatement(new DBStatement(new string[] { "select Locality,Postcode     from Localities    where ID = ", " and Council = 1    " }
						, new IPBValue[] { li_localityid })
					, new DBOutputVarInfo[] {
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false) })
					, new IPBValue[] { li_localityid }, la_locality, new PBDataType[] { PBDataType.String, PBDataType.String }, proptransobj);
				ls_lochname = (PBString)la_locality[0];
				ls_locpostcode = (PBString)la_locality[1];
				li_rtn = proptransobj.SQLCode;
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_lochname)) {
					ls_lochname = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_locpostcode)) {
					ls_locpostcode = new PBString("");
				}
				// The key is the property ID from the cursor, held as a string.
				lsr_locn.key_id = PBSystemFunctions.String((PBAny)li_strownum);
				lsr_locn.result_type = ls_searchonaddress;
				lsr_locn.result_code = new PBString("praddress");
				// Property here equals li_strownum, because the select matched on that column.
				ls_property_no = PBSystemFunctions.String((PBAny)li_property);
				ls_streetname = PBSystemFunctions.WordCap(ls_streetname);
				// The stored type code is upper-cased and passed through f_rs_get_str_type. The
				// result is then word-capitalised for display.
				ls_streettype = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(ls_streettype));
				ls_streettype = PBSystemFunctions.WordCap(ls_streettype);
				ls_lochname = PBSystemFunctions.WordCap(ls_lochname);
				// The target row is one past the current row count, so each property fills a new
				// row at the end of the list.
				li_addrsctr = dw_addr_list.RowCount() + (PBLong)(new PBInt(1));
				((PBExtObject)dw_addr_list.Object)[new PBString("house_number"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_addrsctr })] = (PBAny)ls_houseno_suffix;
				((PBExtObject)dw_addr_list.Object)[new PBString("house_no_suffix"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_addrsctr })] = (PBAny)ls_streetnotype;
				((PBExtObject)dw_addr_list.Object)[new PBString("street_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_addrsctr })] = (PBAny)ls_streetname;
				((PBExtObject)dw_addr_list.Object)[new PBString("type_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_addrsctr })] = (PBAny)ls_streettype;
				((PBExtObject)dw_addr_list.Object)[new PBString("locality_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_addrsctr })] = (PBAny)ls_lochname;
				((PBExtObject)dw_addr_list.Object)[new PBString("postcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_addrsctr })] = (PBAny)ls_locpostcode;
				((PBExtObject)dw_addr_list.Object)[new PBString("property_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_addrsctr })] = (PBAny)ls_property_no;
				((PBExtObject)dw_addr_list.Object)[new PBString("address_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_addrsctr })] = (PBAny)new PBInt(0);
				((PBExtObject)dw_addr_list.Object)[new PBString("address_ctr"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_addrsctr })] = (PBAny)new PBInt(0);
				((PBExtObject)dw_addr_list.Object)[new PBString("prop_sys"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_addrsctr })] = (PBAny)new PBString("L");
				((PBExtObject)dw_addr_list.Object)[new PBString("prop_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_addrsctr })] = (PBAny)istr_prop_sys_name;
				((PBExtObject)dw_addr_list.Object)[new PBString("order_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { li_addrsctr })] = (PBAny)new PBInt(2);
			}
		}
	}

	/// <summary>
	/// Doubles every single quote so that a value can sit inside a '...' SQL literal. For example,
	/// "O'Brien" becomes "O''Brien". A null value is returned unchanged, though the callers here
	/// only pass values they have already checked are non-null and non-empty.
	/// </summary>
	private PBString of_sql_quote(PBString as_value) {
		if ((bool)PBSystemFunctions.IsNull((PBAny)as_value)) return as_value;
		return new PBString(as_value.Value.Replace("'", "''"));
	}
}
