/*
 * Fills the dw_addr_list DataWindow with addresses for the name address held in il_name_ctr, using
 * two cursors on proptransobj. The first cursor adds one row for every property address linked to
 * that name, replacing null fields and choosing the property number by istr_site. The second
 * cursor reads the name's own address fields and adds a row only when no list row already has the
 * same street name, street type and locality, ignoring case. Before adding, a street type
 * abbreviation is looked up through proptransobj2 and the search is retried. Every column write
 * goes through SetAddrListItem, which needs the row to exist first.
 */
#pragma warning disable 1591
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_name_search : PBNonVisualObject
{
/// <summary>
/// Appends to dw_addr_list without clearing it, so rows already in the list take part in the
/// duplicate check of the second pass.
/// </summary>
[PBFunction("of_get_propgov_addr_dets", PBModifier.Public, PBFunctionType.Function)]
public virtual void of_get_propgov_addr_dets() //function public
{
	PBLong ll_addr_id = PBLong.DefaultValue;
	PBLong ll_prop_ctr = PBLong.DefaultValue;
	PBLong ll_house_number = PBLong.DefaultValue;
	PBLong ll_y = PBLong.DefaultValue;
	PBLong ll_cnt = PBLong.DefaultValue;
	PBLong rcount = PBLong.DefaultValue;
	PBLong ll_found = PBLong.DefaultValue;
	PBDecimal lu_assessment_id = new PBDecimal(0m, 6);
	
	PBString lc_conf = PBString.DefaultValue;
	PBString lc_housenumsuffix = PBString.DefaultValue;
	PBString lc_housenumber1 = PBString.DefaultValue;
	PBString lc_street_name = PBString.DefaultValue;
	PBString lc_streettype = PBString.DefaultValue;
	PBString lc_locality = PBString.DefaultValue;
	PBString lc_postcode = PBString.DefaultValue;
	PBString lc_propno = PBString.DefaultValue;
	PBString lc_type_name = PBString.DefaultValue;
	PBString lc_type = PBString.DefaultValue;
	PBString lc_site = PBString.DefaultValue;
	PBBoolean lb_found = PBBoolean.DefaultValue;
	
	c__db_connection_result sqlresult;
	sqlresult = new c__db_connection_result();
	DBCursor proplist1;
	DBCursor proplist2;
	PBDataType[] _pbl_types;
	IPBValue[] _values;
	
	sqlresult = of_connect_prop_sys2();
	
	// The query text is split in two around il_name_ctr, which is bound between the fragments to
	// select the address links of one name address.
	proplist1 = new DBCursor("__DBVARPrefix_c1",
	new string[]{"   select distinct (mna.assessment_id),mpa.assess_number,addr_house_number_1,addr_house_number,street_namex,street_type_name,   street_type_abbreviation,locality_name,locality_postcode    from merit_name_associations mna,merit_property_addresses mpa    where mna.assessment_id = mpa.assessment_id    and mna.entity_name_address_id = ", " "},
	new IPBValue[]{il_name_ctr}, proptransobj);
	PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proplist1);
	ll_cnt = new PBLong(0);
	// ll_cnt starts at 0 so the loop is entered; after each fetch it takes SQLCode, so the end of
	// rows or an error stops the loop and the failed fetch's values are not used.
	while ((bool)(ll_cnt == new PBLong(0))) {
		_pbl_types = new PBDataType[] {
			PBDataType.Long, PBDataType.Decimal, PBDataType.Long, PBDataType.String, PBDataType.String,
			PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long};
		_values = new IPBValue[] {
			ll_addr_id, lu_assessment_id, ll_house_number, lc_housenumsuffix, lc_street_name,
			lc_streettype, lc_type, lc_locality, ll_prop_ctr};
		// Fetch fills _values in place, so the locals are read back from the array below; the nine
		// targets follow the select list in order, so locality_postcode lands in ll_prop_ctr and
		// later becomes the postcode.
		PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proplist1, new DBStatement(new DBOutputVarInfo[]{
		new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
		new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
		new DBOutputVarInfo(false)},
		DBFetchDirection.Next), _pbl_types, _values);
		ll_addr_id = (PBLong)_values[0];
		lu_assessment_id = (PBDecimal)_values[1];
		ll_house_number = (PBLong)_values[2];
		lc_housenumsuffix = (PBString)_values[3];
		lc_street_name = (PBString)_values[4];
		lc_streettype = (PBString)_values[5];
		lc_type = (PBString)_values[6];
		lc_locality = (PBString)_values[7];
		ll_prop_ctr = (PBLong)_values[8];
		ll_cnt = proptransobj.SQLCode;
		if ((bool)(ll_cnt == new PBLong(0))) {
			if ((bool)PBSystemFunctions.IsNull((PBAny)ll_house_number)) {
				lc_housenumber1 = new PBString("");
			} else {
				lc_housenumber1 = PBSystemFunctions.String((PBAny)ll_house_number);
			}
			
			// An empty or null suffix falls back to the house number text, so house number 12 with
			// no suffix stores "12" in both columns.
			if ((bool)(PBSystemFunctions.IsNull((PBAny)lc_housenumsuffix) | lc_housenumsuffix == new PBString(""))) {
				lc_housenumsuffix = lc_housenumber1;
			}
			if ((bool)PBSystemFunctions.IsNull((PBAny)lc_street_name)) {
				lc_street_name = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull((PBAny)lc_streettype)) {
				lc_streettype = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull((PBAny)lc_locality)) {
				lc_locality = new PBString("");
			}
			// A null ninth column gives an empty postcode; otherwise the number becomes text, such
			// as 3000 to "3000".
			if ((bool)PBSystemFunctions.IsNull((PBAny)ll_prop_ctr)) {
				lc_postcode = new PBString("");
			} else {
				lc_postcode = PBSystemFunctions.String((PBAny)ll_prop_ctr);
			}
			// When a street type is present and also appears inside the street name, the name is
			// cut just before it and trimmed. For example, "HIGH ST" with type "ST" leaves "HIGH".
			// Only the last occurrence preceded by a space is used, and the match is case-sensitive.
			if (!(bool)(PBSystemFunctions.IsNull((PBAny)lc_type) | lc_type == new PBString(""))) {
				ll_y = PBSystemFunctions.LastPos(lc_street_name, new PBString(" ") + lc_type);
				if ((bool)(ll_y > new PBLong(0))) {
					lc_street_name = PBSystemFunctions.Trim(PBSystemFunctions.Mid(lc_street_name, new PBLong(1), ll_y - new PBLong(1)));
				}
			}
			
			lc_site = istr_site;
			// The property number depends on the site: two sites use the fetched decimal as plain
			// text, one uses the first column, and every other site pads the decimal with the mask
			// to eight digits, so 4521 becomes "00004521".
			if ((bool)(lc_site == new PBString("PrireVik")) || (bool)(lc_site == new PBString("ZalveVex"))) {
				lc_propno = PBSystemFunctions.String((PBAny)lu_assessment_id);
			} else if ((bool)(lc_site == new PBString("SyveVia"))) {
				lc_propno = PBSystemFunctions.String((PBAny)ll_addr_id);
			} else {
				lc_propno = PBSystemFunctions.String((PBAny)lu_assessment_id, new PBString("00000000"));
			}
			
			lc_street_name = PBSystemFunctions.WordCap(lc_street_name);
			// The type is upper-cased before the f_rs_get_str_type call and word-capitalised after
			// it, so list rows hold that converted form, not the raw fetched type.
			lc_streettype = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(lc_streettype));
			lc_streettype = PBSystemFunctions.WordCap(lc_streettype);
			lc_locality = PBSystemFunctions.WordCap(lc_locality);
			// Each address is appended after the current last row: InsertRow(0) adds the row that
			// SetAddrListItem then writes into.
			rcount = dw_addr_list.InsertRow(new PBLong(0));
			SetAddrListItem("house_number", rcount, (PBAny)lc_housenumber1);
			SetAddrListItem("house_no_suffix", rcount, (PBAny)lc_housenumsuffix);
			SetAddrListItem("street_name", rcount, (PBAny)lc_street_name);
			SetAddrListItem("type_name", rcount, (PBAny)lc_streettype);
			SetAddrListItem("locality_name", rcount, (PBAny)lc_locality);
			SetAddrListItem("postcode", rcount, (PBAny)lc_postcode);
			SetAddrListItem("property_no", rcount, (PBAny)lc_propno);
			// address_id is 0 on every row this method adds; on these rows address_ctr carries the
			// first fetched column.
			SetAddrListItem("address_id", rcount, (PBAny)new PBInt(0));
			SetAddrListItem("address_ctr", rcount, (PBAny)ll_addr_id);
			SetAddrListItem("conf_ind", rcount, (PBAny)lc_conf);
			SetAddrListItem("prop_sys", rcount, (PBAny)new PBString("G"));
			SetAddrListItem("prop_name", rcount, (PBAny)istr_prop_sys_name);
		}
	}
	// The first cursor is closed before the second opens, so every first-pass row is in the list
	// before the duplicate checks below run.
	PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proplist1);
	
	proplist2 = new DBCursor("__DBVARPrefix_c2",
	new string[]{"   select ena_house_number,ena_street_name,ena_street_type,ena_locality,ena_postcode    from merit_names    where entity_name_address_id = ", " "},
	new IPBValue[]{il_name_ctr}, proptransobj);
	PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proplist2);
	ll_cnt = new PBLong(0);
	while ((bool)(ll_cnt == new PBLong(0))) {
		_pbl_types = new PBDataType[] {
			PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String};
		_values = new IPBValue[] {
			lc_housenumber1, lc_street_name, lc_streettype, lc_locality, lc_postcode};
		// All five columns are read as strings and used as fetched, with no null-to-empty
		// handling.
		PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proplist2, new DBStatement(new DBOutputVarInfo[]{
		new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
		new DBOutputVarInfo(false)},
		DBFetchDirection.Next), _pbl_types, _values);
		lc_housenumber1 = (PBString)_values[0];
		lc_street_name = (PBString)_values[1];
		lc_streettype = (PBString)_values[2];
		lc_locality = (PBString)_values[3];
		lc_postcode = (PBString)_values[4];
		ll_cnt = proptransobj.SQLCode;
		if ((bool)(ll_cnt == new PBLong(0))) {
			// lb_found here means the row should be added, not that a match exists; it becomes
			// true only when no matching list row is found.
			lb_found = new PBBoolean(false);
			// The suffix is cleared first so that no value from an earlier row is carried over,
			// and it then falls back to the house number.
			lc_housenumsuffix = new PBString("");
			if ((bool)(PBSystemFunctions.IsNull((PBAny)lc_housenumsuffix) | lc_housenumsuffix == new PBString(""))) {
				lc_housenumsuffix = lc_housenumber1;
			}
			
			// Find checks rows 1 to RowCount for the same street name, type and locality,
			// upper-casing both sides; the house number is not compared, so a second address on
			// the same street and locality adds no row.
			ll_found = dw_addr_list.Find(new PBString("Upper(street_name) ='") + PBSystemFunctions.Upper(lc_street_name) + new PBString("'") + new PBString(" and Upper(type_name)='") + PBSystemFunctions.Upper(lc_streettype) + new PBString("'") + new PBString(" and Upper(locality_name)='") + PBSystemFunctions.Upper(lc_locality) + new PBString("'"), new PBLong(1), dw_addr_list.RowCount());
			if ((bool)(ll_found > new PBLong(0))) {
				lb_found = new PBBoolean(false);
			} else {
				_values = new IPBValue[] { lc_type_name };
				// On a miss, the fetched type is treated as an abbreviation and its full name is
				// read from street_type on proptransobj2, not the cursor's transaction.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(
					new string[]{"select street_type_name     from street_type    where street_type_abbreviation = ", " "},
					new IPBValue[]{lc_streettype}),
				new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
				new IPBValue[]{lc_streettype}, _values, new PBDataType[]{PBDataType.String}, proptransobj2);
				lc_type_name = (PBString)_values[0];
				if (!(bool)(PBSystemFunctions.IsNull((PBAny)lc_type_name) | lc_type_name == new PBString(""))) {
					lc_streettype = lc_type_name;
					// The search is repeated with the full name; for example, if "ST" maps to
					// "STREET" and the list already holds a row with type_name "Street" for that
					// street and locality, nothing is added.
					ll_found = dw_addr_list.Find(new PBString("Upper(street_name) ='") + PBSystemFunctions.Upper(lc_street_name) + new PBString("'") + new PBString(" and Upper(type_name)='") + PBSystemFunctions.Upper(lc_streettype) + new PBString("'") + new PBString(" and Upper(locality_name)='") + PBSystemFunctions.Upper(lc_locality) + new PBString("'"), new PBLong(1), dw_addr_list.RowCount());
					if ((bool)(ll_found > new PBLong(0))) {
						lb_found = new PBBoolean(false);
					} else {
						lb_found = new PBBoolean(true);
					}
				} else {
					// When the lookup gives a null or empty name, the row is added with its type
					// as fetched.
					lb_found = new PBBoolean(true);
				}
			}
			
			if ((bool)(lb_found == new PBBoolean(true))) {
				lc_street_name = PBSystemFunctions.WordCap(lc_street_name);
				// The same conversion as the first pass, so added rows take the same form as
				// existing ones.
				lc_streettype = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(lc_streettype));
				lc_streettype = PBSystemFunctions.WordCap(lc_streettype);
				lc_locality = PBSystemFunctions.WordCap(lc_locality);
				rcount = dw_addr_list.InsertRow(new PBLong(0));
				SetAddrListItem("house_number", rcount, (PBAny)lc_housenumber1);
				SetAddrListItem("house_no_suffix", rcount, (PBAny)lc_housenumsuffix);
				SetAddrListItem("street_name", rcount, (PBAny)lc_street_name);
				SetAddrListItem("type_name", rcount, (PBAny)lc_streettype);
				SetAddrListItem("locality_name", rcount, (PBAny)lc_locality);
				SetAddrListItem("postcode", rcount, (PBAny)lc_postcode);
				// Rows from this pass get address_ctr 0 and no property_no or prop_name.
				SetAddrListItem("address_id", rcount, (PBAny)new PBInt(0));
				SetAddrListItem("address_ctr", rcount, (PBAny)new PBInt(0));
				SetAddrListItem("conf_ind", rcount, (PBAny)lc_conf);
				SetAddrListItem("prop_sys", rcount, (PBAny)new PBString("G"));
			}
		}
	}
	PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proplist2);
}

/// <summary>
/// This sets one column of one row in dw_addr_list through the DataWindow object's primary buffer.
/// The row must already exist.
/// </summary>
private void SetAddrListItem(string column, PBLong row, PBAny value)
{
	((PBExtObject)dw_addr_list.Object)[new PBString(column), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = value;
}
}
#pragma warning restore 1591
