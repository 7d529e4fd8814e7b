/*
 * Builds a list of candidate addresses for the search screen from one of two property sources,
 * chosen by istr_property_sys ("D" or "B"); any other value adds nothing. Each branch works in two
 * passes. First it opens a dynamic cursor filtered by the optional istr_house_no and istr_street
 * and collects the matching keys into an array. Then, for each key, a singleton select reads the
 * address parts, which are normalised and appended as a new row of dw_addr_list. All database work
 * goes through proptransobj.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_address_search : PBNonVisualObject {

	#region Functions

	/// <summary>
	/// Takes no arguments and returns nothing; its only output is the rows written into
	/// dw_addr_list, using the instance fields istr_property_sys, istr_house_no, istr_street and
	/// istr_prop_sys_name as inputs.
	/// </summary>
	[PBFunction("of_get_pathway_addrs")]
	public virtual void of_get_pathway_addrs () {

		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_addr = PBLong.DefaultValue;
		// Holds the keys from the first pass, 1-based; its size after the fetch loop drives the
		// second pass.
		PBUnboundedLongArray daddr = new PBUnboundedLongArray();
		PBLong max_addr = PBLong.DefaultValue;
		PBLong ll_prop_no = PBLong.DefaultValue;
		PBLong ll_addr_ctr = PBLong.DefaultValue;
		PBLong ll_num = PBLong.DefaultValue;
		PBLong ll_stract = PBLong.DefaultValue;
		PBLong ll_rows = PBLong.DefaultValue;
		PBString ls_prop_sys_name = PBString.DefaultValue;
		PBString ls_sql = PBString.DefaultValue;
		PBString ls_street = PBString.DefaultValue;
		PBString prop_sys = PBString.DefaultValue;
		PBString ls_house = PBString.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		PBString ls_suburb = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_hsnum = PBString.DefaultValue;
		PBString ls_disp_addr = PBString.DefaultValue;
		PBString swapaddr = PBString.DefaultValue;
		PBString hsnum_sfx = PBString.DefaultValue;
		// Starts empty so that, with neither filter supplied, the base query runs unchanged.
		PBString ls_where = new PBString("");
		IPBValue[] lv_values;
		IntPtr lp_this = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		// Its key_id, result_type and result_code fields are overwritten for every address
		// processed below.
		c__search_details lnv_search = (c__search_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));

		// Both source types get the same display label; the inner tests then pick the query set.
		if(istr_property_sys == "B" | istr_property_sys == "D") {
			ls_prop_sys_name = "Property&Rating Address";
			if(istr_property_sys == "D") {
				// There is no WHERE clause, so the filters appended below begin with "and" and
				// become extra conditions on the last join's ON clause; the status test limits
				// properties to codes C and P.
				ls_sql = "SELECT a.TPKLPAADDR from lpaaddr a " + 
					"inner join lpastrt s on s.TPKLPASTRT = a.TFKLPASTRT " + 
					"inner join lpasubr l on l.TPKLPASUBR = a.TFKLPASUBR " + 
					"inner join lpaadpr pa on pa.TFKLPAADDR = a.TPKLPAADDR " + 
					"inner join lpaprop p on p.TPKLPAPROP = pa.TFKLPAPROP and p.STATUS in ('C','P')\t";
				// The house number goes through Long and back to String, so only a number reaches
				// the SQL text; for example "12" becomes "12".
				if(!(PBSystemFunctions.IsNull(istr_house_no) || istr_house_no == "")) {
					ls_where = ls_where + "and (a.strhousnum = " + PBSystemFunctions.String(PBSystemFunctions.Long(istr_house_no)) + " ) ";
				}
				if(!(PBSystemFunctions.IsNull(istr_street) || istr_street == "")) {
					// Doubling each apostrophe keeps the street text inside the quoted LIKE
					// literal, e.g. O'Hara becomes O''Hara. The match is a case-insensitive
					// substring match.
					ls_street = c__f_global_replace.f_global_replace(istr_street, new PBString("'"), new PBString("''"));
					ls_where = ls_where + "and Upper(s.streetname) like '%" + PBSystemFunctions.Upper(ls_street) + "%' ";
				}
				// ls_where is only appended when a filter is present, so an empty where part
				// leaves the query as the join alone.
				ls_sql = ls_sql + ls_where;

				// The cursor is prepared from the runtime string in sqlsa and then opened against
				// proptransobj.
				DBCursor lcur_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
				PBSQL.Prepare(lp_this, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
				PBSQL.OpenDynamically3(lp_this, lcur_mycursor, new DBStatement("__DBVARPrefix_lc_mycursor"), null);
				ll_addr = new PBLong(0);
				ll_sqlcode = new PBLong(0);
				// Fetches until SQLCode is non-zero, which means end of data or an error; only
				// rows fetched with code 0 are kept.
				while(ll_sqlcode == new PBLong(0)){
					lv_values = new IPBValue[] {
							ll_prop_no
						};
					PBSQL.Fetch(lp_this, lcur_mycursor, new DBStatement(new DBOutputVarInfo [] {
							new DBOutputVarInfo(false)
						}, DBFetchDirection.Next), new PBDataType [] {
							PBDataType.Long
						}, lv_values);
					ll_prop_no = (PBLong) lv_values[0];
					ll_sqlcode = proptransobj.SQLCode;
					// The counter is bumped before storing, so the first key lands at index 1 and
					// the array grows one slot per row.
					if(ll_sqlcode == new PBLong(0)) {
						ll_addr += new PBLong(1);
						((PBArray) daddr)[daddr.Extend((int) ll_addr)] = ll_prop_no;
					}
				}
				// The cursor is closed before the per-key selects, so only one statement is active
				// on proptransobj at a time.
				PBSQL.Close(lp_this, lcur_mycursor);
				// If the cursor returned nothing, the upper bound is 0 and the loop below adds no
				// rows.
				max_addr = PBSystemFunctions.UpperBound(daddr);
				ll_addr = new PBLong(0);
				// The counter is bumped at the top, so the index runs from 1 to max_addr.
				while(ll_addr < max_addr){
					ll_addr += new PBLong(1);
					ll_addr_ctr = (PBLong) ((PBArray) daddr)[ll_addr];
					ls_hsnum = "";
					prop_sys = "";

					lv_values = new IPBValue[] {
							ll_num, 
							ll_stract, 
							ls_house, 
							ls_street, 
							ls_suburb
						};
					// The five selected columns bind by position: house to ll_num, unit to
					// ll_stract, TPKLPAPROP to ls_house, street to ls_street and suburb to
					// ls_suburb. Postcode is not selected in this branch.
					PBSQL.Select(lp_this, new DBStatement(new DBStatement(new string[] {
									"select a.strhousnum as house,a.strunitnum as unit,p.TPKLPAPROP,s.streetname as street,l.suburbname as suburb     from lpaaddr a    inner join lpastrt s on s.TPKLPASTRT = a.TFKLPASTRT    inner join lpasubr l on l.TPKLPASUBR = a.TFKLPASUBR    inner join lpaadpr pa on pa.TFKLPAADDR = a.TPKLPAADDR    inner join lpaprop p on p.TPKLPAPROP = pa.TFKLPAPROP and p.STATUS in ('C','P')   WHERE a.TPKLPAADDR = ", 
									" "
								}, new IPBValue[] {
									ll_addr_ctr
								}), new DBOutputVarInfo [] {
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false)
						}), new IPBValue [] {
							ll_addr_ctr
						}, lv_values, new PBDataType [] {
							PBDataType.Long, 
							PBDataType.Long, 
							PBDataType.String, 
							PBDataType.String, 
							PBDataType.String
						}, proptransobj);
					// After this, ls_house holds the property key, not a house number; it is later
					// written to the property_no column.
					ll_num = (PBLong) lv_values[0];
					ll_stract = (PBLong) lv_values[1];
					ls_house = (PBString) lv_values[2];
					ls_street = (PBString) lv_values[3];
					ls_suburb = (PBString) lv_values[4];
					ll_sqlcode = proptransobj.SQLCode;
					// A failed or empty lookup ends the whole method at once; rows already written
					// to dw_addr_list stay, and later keys are skipped.
					if(ll_sqlcode != new PBLong(0)) {
						return;
					}
					if(PBSystemFunctions.IsNull(ls_house)) {
						ls_house = "";
					}
					if(PBSystemFunctions.IsNull(hsnum_sfx)) {
						hsnum_sfx = "";
					}
					// prop_sys is reused to hold the house number as text.
					prop_sys = PBSystemFunctions.String(ll_num);
					// A positive unit gives a "unit/house" form; unit 3 and house 12 give "3/12".
					// Otherwise ls_hsnum stays "".
					if(ll_stract > new PBLong(0)) {
						ls_hsnum = PBSystemFunctions.String(ll_stract) + "/" + prop_sys;
					}
					if(PBSystemFunctions.IsNull(prop_sys)) {
						prop_sys = "";
					}
					if(PBSystemFunctions.IsNull(ls_hsnum)) {
						ls_hsnum = "";
					}
					if(PBSystemFunctions.IsNull(ls_street)) {
						ls_street = "";
					}
					if(PBSystemFunctions.IsNull(ls_suburb)) {
						ls_suburb = "";
					}
					if(PBSystemFunctions.IsNull(ls_postcode)) {
						ls_postcode = "";
					}
					// key_id records the address key as text.
					lnv_search.key_id = PBSystemFunctions.String(ll_addr_ctr);
					lnv_search.result_type = ls_prop_sys_name;
					lnv_search.result_code = "praddress";
					// With unit 3 and house 12, the display is "3/12"; with no unit, it is "12".
					if(prop_sys == ls_hsnum) {
						ls_disp_addr = prop_sys;
					}
					else {
						if(ls_hsnum != "") {
							ls_disp_addr = ls_hsnum;
						}
						else {
							ls_disp_addr = prop_sys;
						}
					}
					// Each address is written at one past the current row count, so rows
					// accumulate after any rows already in dw_addr_list. ls_type is never assigned
					// in this branch, and prop_sys "D" tags where the row came from.
					ll_rows = dw_addr_list.RowCount() + new PBLong(1);
					((PBExtObject) dw_addr_list.Object)[new PBString("house_number"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = prop_sys;
					((PBExtObject) dw_addr_list.Object)[new PBString("house_no_suffix"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_hsnum;
					((PBExtObject) dw_addr_list.Object)[new PBString("street_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_street;
					((PBExtObject) dw_addr_list.Object)[new PBString("type_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_type;
					((PBExtObject) dw_addr_list.Object)[new PBString("locality_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_suburb;
					((PBExtObject) dw_addr_list.Object)[new PBString("postcode"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_postcode;
					((PBExtObject) dw_addr_list.Object)[new PBString("property_no"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_house;
					((PBExtObject) dw_addr_list.Object)[new PBString("address_id"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = new PBInt(0);
					((PBExtObject) dw_addr_list.Object)[new PBString("prop_sys"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = new PBString("D");
					((PBExtObject) dw_addr_list.Object)[new PBString("prop_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = istr_prop_sys_name;
					((PBExtObject) dw_addr_list.Object)[new PBString("order_no"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = new PBInt(2);
				}
			}
			else if(istr_property_sys == "B") {
				// This query already has a WHERE clause, so the " and ..." filters below extend
				// it; TPKLPAPROP > 0 and status C or P restrict the properties.
				ls_sql = "Select Infodbo.Property.Property_key from Infodbo.Property where Infodbo.Property.TPKLPAPROP > 0 and Infodbo.Property.Status in ('C','P') ";
				if(!(PBSystemFunctions.IsNull(istr_house_no) || istr_house_no == "")) {
					// The same Long-then-String step as the other branch keeps the house filter
					// numeric.
					ls_where = ls_where + " and Infodbo.Property.House = " + PBSystemFunctions.String(PBSystemFunctions.Long(istr_house_no));
				}
				if(!(PBSystemFunctions.IsNull(istr_street) || istr_street == "")) {
					ls_street = c__f_global_replace.f_global_replace(istr_street, new PBString("'"), new PBString("''"));
					// The same apostrophe doubling and case-insensitive substring match as the
					// other branch, applied to the Street column.
					ls_where = ls_where + " and Upper(Infodbo.Property.Street) like '%" + PBSystemFunctions.Upper(ls_street) + "%'";
				}
				ls_sql = ls_sql + ls_where;

				// This uses a separate cursor name from the other branch but the same prepare,
				// open, fetch and close pattern.
				DBCursor lcur_mycursor_1 = new DBCursor("__DBVARPrefix_lc_mycursor_1", c__traveller.GetCurrentApplication().sqlsa);
				PBSQL.Prepare(lp_this, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
				PBSQL.OpenDynamically3(lp_this, lcur_mycursor_1, new DBStatement("__DBVARPrefix_lc_mycursor_1"), null);
				ll_addr = new PBLong(0);
				ll_sqlcode = new PBLong(0);
				// Collects Property_key values until SQLCode is non-zero; only successful fetches
				// are stored.
				while(ll_sqlcode == new PBLong(0)){
					lv_values = new IPBValue[] {
							ll_prop_no
						};
					PBSQL.Fetch(lp_this, lcur_mycursor_1, new DBStatement(new DBOutputVarInfo [] {
							new DBOutputVarInfo(false)
						}, DBFetchDirection.Next), new PBDataType [] {
							PBDataType.Long
						}, lv_values);
					ll_prop_no = (PBLong) lv_values[0];
					ll_sqlcode = proptransobj.SQLCode;
					if(ll_sqlcode == new PBLong(0)) {
						ll_addr += new PBLong(1);
						((PBArray) daddr)[daddr.Extend((int) ll_addr)] = ll_prop_no;
					}
				}
				PBSQL.Close(lp_this, lcur_mycursor_1);
				// A bound of 0 (no matches) skips the detail pass entirely.
				max_addr = PBSystemFunctions.UpperBound(daddr);
				ll_addr = new PBLong(0);
				while(ll_addr < max_addr){
					ll_addr += new PBLong(1);
					ll_addr_ctr = (PBLong) ((PBArray) daddr)[ll_addr];
					ls_hsnum = "";
					prop_sys = "";

					lv_values = new IPBValue[] {
							ll_num, 
							ll_stract, 
							ls_house, 
							ls_street, 
							ls_suburb, 
							ls_postcode
						};
					// The six columns bind by position: House and Unit to the two longs, then
					// TPKLPAPROP, Street, Suburb and Postcode to the strings.
					PBSQL.Select(lp_this, new DBStatement(new DBStatement(new string[] {
									"select House,Unit,TPKLPAPROP,Street,Suburb,Postcode     from Infodbo.Property    where Property_key = ", 
									" "
								}, new IPBValue[] {
									ll_addr_ctr
								}), new DBOutputVarInfo [] {
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false), 
							new DBOutputVarInfo(false)
						}), new IPBValue [] {
							ll_addr_ctr
						}, lv_values, new PBDataType [] {
							PBDataType.Long, 
							PBDataType.Long, 
							PBDataType.String, 
							PBDataType.String, 
							PBDataType.String, 
							PBDataType.String
						}, proptransobj);
					// As in the other branch, ls_house receives TPKLPAPROP, while ll_num and
					// ll_stract carry the house and unit.
					ll_num = (PBLong) lv_values[0];
					ll_stract = (PBLong) lv_values[1];
					ls_house = (PBString) lv_values[2];
					ls_street = (PBString) lv_values[3];
					ls_suburb = (PBString) lv_values[4];
					ls_postcode = (PBString) lv_values[5];
					ll_sqlcode = proptransobj.SQLCode;
					// Any select failure stops the method, leaving earlier rows in place.
					if(ll_sqlcode != new PBLong(0)) {
						return;
					}
					if(PBSystemFunctions.IsNull(ls_house)) {
						ls_house = "";
					}
					if(PBSystemFunctions.IsNull(hsnum_sfx)) {
						hsnum_sfx = "";
					}
					// Builds the same house and "unit/house" strings as the other branch, e.g.
					// unit 5 and house 7 give "5/7".
					prop_sys = PBSystemFunctions.String(ll_num);
					if(ll_stract > new PBLong(0)) {
						ls_hsnum = PBSystemFunctions.String(ll_stract) + "/" + prop_sys;
					}
					if(PBSystemFunctions.IsNull(prop_sys)) {
						prop_sys = "";
					}
					if(PBSystemFunctions.IsNull(ls_hsnum)) {
						ls_hsnum = "";
					}
					if(PBSystemFunctions.IsNull(ls_street)) {
						ls_street = "";
					}
					if(PBSystemFunctions.IsNull(ls_suburb)) {
						ls_suburb = "";
					}
					if(PBSystemFunctions.IsNull(ls_postcode)) {
						ls_postcode = "";
					}
					lnv_search.key_id = PBSystemFunctions.String(ll_addr_ctr);
					lnv_search.result_type = ls_prop_sys_name;
					lnv_search.result_code = "praddress";
					if(prop_sys == ls_hsnum) {
						ls_disp_addr = prop_sys;
					}
					else {
						if(ls_hsnum != "") {
							ls_disp_addr = ls_hsnum;
						}
						else {
							ls_disp_addr = prop_sys;
						}
					}
					// of_divide_parts fills istr_part1 and istr_part2, which are read right after,
					// so the call must come before those reads.
					swapaddr = ls_street;
					of_divide_parts(swapaddr);
					// The first part becomes the street name, in word capitals.
					ls_street = istr_part1;
					ls_street = PBSystemFunctions.WordCap(ls_street);
					ls_type = istr_part2;
					// The second part is upper-cased before f_rs_get_str_type maps it; the result
					// is then put in word capitals.
					ls_type = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(ls_type));
					ls_type = PBSystemFunctions.WordCap(ls_type);
					ls_suburb = PBSystemFunctions.WordCap(ls_suburb);
					// Unlike the other branch, rows here also carry address_ctr (the Property_key)
					// and a real street type, and are tagged with prop_sys "B".
					ll_rows = dw_addr_list.RowCount() + new PBLong(1);
					((PBExtObject) dw_addr_list.Object)[new PBString("house_number"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = prop_sys;
					((PBExtObject) dw_addr_list.Object)[new PBString("house_no_suffix"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_hsnum;
					((PBExtObject) dw_addr_list.Object)[new PBString("street_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_street;
					((PBExtObject) dw_addr_list.Object)[new PBString("type_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_type;
					((PBExtObject) dw_addr_list.Object)[new PBString("locality_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_suburb;
					((PBExtObject) dw_addr_list.Object)[new PBString("postcode"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_postcode;
					((PBExtObject) dw_addr_list.Object)[new PBString("property_no"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = ls_house;
					((PBExtObject) dw_addr_list.Object)[new PBString("address_id"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = new PBInt(0);
					((PBExtObject) dw_addr_list.Object)[new PBString("address_ctr"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = PBSystemFunctions.Long(ll_addr_ctr);
					((PBExtObject) dw_addr_list.Object)[new PBString("prop_sys"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = new PBString("B");
					((PBExtObject) dw_addr_list.Object)[new PBString("prop_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = istr_prop_sys_name;
					((PBExtObject) dw_addr_list.Object)[new PBString("order_no"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_rows })] = new PBInt(2);
				}
			}
		}
	}

	#endregion

}
