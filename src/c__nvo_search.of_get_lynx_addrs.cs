/*
 * Collects property address matches for a search when the property system flag is "L" and appends
 * them to ist_search_list.search_dets. A dynamic query on proptransobj finds Property ids by
 * street number and/or street name taken from the trimmed search parts. It stops once the count
 * passes il_limit. Each id is then looked up again for its numbers, unit and street, and is kept
 * only if it also has a row in sr_new_address on sqlca. Its street, street type and locality build
 * one address line, which is truncated to 100 characters, Base64-encoded and stored with a fixed
 * result type and code. of_sql_literal doubles quotes in text spliced into the dynamic SQL.
 */
using System;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject {
	/// <summary>
	/// Returns nothing; results accumulate in ist_search_list.search_dets, which this method
	/// appends to and never clears, so earlier entries remain.
	/// </summary>
	[PBFunction("of_get_lynx_addrs", PBModifier.None, PBFunctionType.Function)]
	public virtual void of_get_lynx_addrs() {
		PBLong ll_cnt = PBLong.DefaultValue;
		PBLong ll_cur = PBLong.DefaultValue;
		PBLong ll_street_type = PBLong.DefaultValue;
		PBLong ll_property_no = PBLong.DefaultValue;
		PBUnboundedLongArray liba_public_addr = new PBUnboundedLongArray();
		PBLong ll_rec_cnt = PBLong.DefaultValue;
		PBLong sqlcnt = PBLong.DefaultValue;
		PBLong sqlrecsperfetch = PBLong.DefaultValue;
		PBLong ll_prop_id = PBLong.DefaultValue;
		PBLong ll_street_id = PBLong.DefaultValue;
		PBLong ll_locality_id = PBLong.DefaultValue;
		PBLong ll_sequence = PBLong.DefaultValue;
		PBString ls_search_string = PBString.DefaultValue;
		PBString ls_find_string = PBString.DefaultValue;
		PBString ls_find_stg1 = PBString.DefaultValue;
		PBString ls_find_stg2 = PBString.DefaultValue;
		PBString ls_find_stg3 = PBString.DefaultValue;
		PBString ls_find_stg4 = PBString.DefaultValue;
		PBString ls_street_no = PBString.DefaultValue;
		PBString ls_wspid = PBString.DefaultValue;
		PBString ls_part_stg = PBString.DefaultValue;
		PBString ls_part_stg2 = PBString.DefaultValue;
		PBString ls_from = PBString.DefaultValue;
		PBString ls_to = PBString.DefaultValue;
		PBString ls_unit = PBString.DefaultValue;
		PBString ls_street_name = PBString.DefaultValue;
		PBString ls_street_type = PBString.DefaultValue;
		PBString ls_locality_name = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_address = PBString.DefaultValue;
		PBString ls_sql = PBString.DefaultValue;
		// One details object is reused for every match; each append stores a PBClone of it, so
		// later changes to its fields do not alter entries already in the list.
		c__search_details ls_det_temp = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
		DBCursor lc_mycursor=null;
		// Any other property system value returns at once and leaves the search list unchanged.
		if(istr_property_sys != new PBString("L")) {
			return;
		}
		ls_find_string = "Property&Rating Address";
		ls_find_stg1 = PBSystemFunctions.Trim(istr_part1);
		ls_find_stg2 = PBSystemFunctions.Trim(istr_part2);
		ls_find_stg3 = PBSystemFunctions.Trim(istr_part3);
		ls_find_stg4 = PBSystemFunctions.Trim(istr_part4);
		ll_rec_cnt = PBSystemFunctions.Long(ls_find_stg1);
		ls_part_stg = PBSystemFunctions.Trim(PBSystemFunctions.Trim(ls_find_stg2) + PBSystemFunctions.Trim(ls_find_stg3));
		ls_sql = "Select Propertys.Property from Propertys,  Streets where (";
		// A numeric first part is matched exactly against either StreetNoFrom or StreetNoTo, with
		// the second part, if any, as a street name fragment; otherwise the first part itself is
		// the name fragment. Example: parts "12" and "main" give StreetNoFrom = '12' Or StreetNoTo
		// = '12' and Upper(Streets.Name) like '%MAIN%'.
		if(PBSystemFunctions.IsNumber(ls_find_stg1)) {
			ls_sql = ls_sql + "Propertys.StreetID = Streets.ID and Propertys.Property > 0 and (Propertys.StreetNoFrom = '" + of_sql_literal(ls_find_stg1) + "'" + " Or Propertys.StreetNoTo = '" + of_sql_literal(ls_find_stg1) + "')";
			if(ls_find_stg2 != "") {
				ls_sql = ls_sql + " and Upper(Streets.Name) like '%" + PBSystemFunctions.Upper(of_sql_literal(ls_find_stg2)) + "%'";
			}//endif
		} else {
			ls_sql = ls_sql + "Propertys.StreetID = Streets.ID and Propertys.Property > 0 and Upper(Streets.Name) like '%" + PBSystemFunctions.Upper(of_sql_literal(ls_find_stg1)) + "%'";
		}//endif
		// Closes the parenthesis opened after where, so both branches end with the same grouping.
		ls_sql += ")";
		// The cursor is declared on the application's sqlsa, the statement is prepared against
		// proptransobj, and the cursor is then opened; the fetch loop below reads SQLCode from
		// proptransobj.
		lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
		PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
		if(lc_mycursor == null) {
			lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
		}//endif
		PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement("__DBVARPrefix_lc_mycursor"), null);
		ll_cnt = (PBLong)new PBInt(0);
		sqlcnt = (PBLong)new PBInt(0);
		// Fetching stops on the first nonzero SQLCode, such as 100 at the end of rows or a
		// negative value on error, or once the count passes il_limit.
		while(sqlcnt == (PBLong)new PBInt(0)) {
			IPBValue[] lva_fetch = new IPBValue[1];
			lva_fetch[0] = ll_property_no;
			// Each fetch writes one Long into lva_fetch, which is copied back into ll_property_no.
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, lva_fetch);
			ll_property_no = (PBLong)lva_fetch[0];
			sqlcnt = proptransobj.SQLCode;
			if(sqlcnt == (PBLong)new PBInt(0)) {
				ll_cnt += (PBLong)new PBInt(1);
				// The row that pushes ll_cnt past il_limit is still stored below, so with il_limit
				// = 50 up to 51 ids are kept.
				if(ll_cnt > il_limit) {
					sqlcnt = (PBLong)new PBInt(1);
				}//endif
				((PBArray)liba_public_addr)[liba_public_addr.Extend((int)ll_cnt)] = ll_property_no;
			}//endif
		}//endwhile
		PBSQL.Close(PBSession.CurrentSession.rtthis, lc_mycursor);
		// ll_sequence holds the number of stored ids; ll_cnt is reset and reused as a 1-based
		// index into that array.
		ll_sequence = PBSystemFunctions.UpperBound(liba_public_addr);
		ll_cnt = (PBLong)new PBInt(0);
		while(ll_cnt < ll_sequence) {
			ll_cnt += (PBLong)new PBInt(1);
			ll_cur = (PBLong)((PBArray)liba_public_addr)[ll_cnt];
			IPBValue[] lva_property = new IPBValue[5];
			lva_property[0] = ls_from;
			lva_property[1] = ls_to;
			lva_property[2] = ll_prop_id;
			lva_property[3] = ll_street_id;
			lva_property[4] = ls_unit;
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select StreetNoFrom,StreetNoTo,Property,StreetID,UnitNo     from Propertys    where Property = ", " "}, new IPBValue[] {ll_cur}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_cur}, lva_property, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String}, proptransobj);
			ls_from = (PBString)lva_property[0];
			ls_to = (PBString)lva_property[1];
			ll_prop_id = (PBLong)lva_property[2];
			ll_street_id = (PBLong)lva_property[3];
			ls_unit = (PBString)lva_property[4];
			sqlcnt = proptransobj.SQLCode;
			// A failed property lookup ends the whole method, not just this id; entries already
			// appended stay in the list.
			if(sqlcnt != (PBLong)new PBInt(0)) {
				return;
			}//endif
			// The presence check uses the Property value read back from Propertys, converted to
			// text, and runs on sqlca rather than proptransobj.
			ls_wspid = PBSystemFunctions.String(ll_prop_id);
			IPBValue[] lva_new_address = new IPBValue[1];
			lva_new_address[0] = ls_search_string;
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select property_no     from sr_new_address    where property_no = ", "    "}, new IPBValue[] {ls_wspid}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_wspid}, lva_new_address, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_search_string = (PBString)lva_new_address[0];
			sqlcnt = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// An id without an sr_new_address row is skipped, so only properties listed there
			// produce results.
			if(sqlcnt != (PBLong)new PBInt(0)) {
				continue;
			}//endif
			// Null columns become empty strings so the comparisons and concatenations below work
			// on text.
			if(PBSystemFunctions.IsNull(ls_from)) {
				ls_from = new PBString("");
			}//endif
			if(PBSystemFunctions.IsNull(ls_to)) {
				ls_to = new PBString("");
			}//endif
			if(PBSystemFunctions.IsNull(ls_unit)) {
				ls_unit = new PBString("");
			}//endif
			// A single street number is picked only when exactly one of From/To is set; when both
			// or neither are set, ls_street_no is left empty.
			ls_street_no = new PBString("");
			if(ls_from==(PBString)""&ls_to!=(PBString)"") {
				ls_street_no = ls_to;
			}//endif
			if(ls_from!=(PBString)""&ls_to==(PBString)"") {
				ls_street_no = ls_from;
			}//endif
			ls_part_stg2 = new PBString("");
			// A number ending in one non-digit is split: "12A" gives ls_street_no "12" and keeps
			// "12A" in ls_part_stg2. ls_find_stg3 is reused as scratch because the search parts
			// were already spent on the SQL.
			if(!PBSystemFunctions.IsNumber(ls_street_no)) {
				ls_find_stg3 = PBSystemFunctions.Left(ls_street_no, PBSystemFunctions.Len(ls_street_no) - (PBLong)new PBInt(1));
				if(PBSystemFunctions.IsNumber(ls_find_stg3)) {
					ls_part_stg2 = ls_street_no;
					ls_street_no = ls_find_stg3;
				}//endif
			}//endif
			// A unit is prefixed with a slash, e.g. unit "3" and number "12" give "3/12".
			if(ls_unit != (PBString)"") {
				ls_street_no = ls_unit + "/" + ls_street_no;
			}//endif
			if(PBSystemFunctions.IsNull(ls_street_no)) {
				ls_street_no = new PBString("");
			}//endif
			if(PBSystemFunctions.IsNull(ls_part_stg2)) {
				ls_part_stg2 = new PBString("");
			}//endif
			IPBValue[] lva_street = new IPBValue[3];
			lva_street[0] = ls_street_name;
			lva_street[1] = ll_street_type;
			lva_street[2] = ll_locality_id;
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select Name,Type,Locality     from Streets    where ID = ", "    "}, new IPBValue[] {ll_street_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_street_id}, lva_street, new PBDataType[] {PBDataType.String, PBDataType.Long, PBDataType.Long}, proptransobj);
			ls_street_name = (PBString)lva_street[0];
			ll_street_type = (PBLong)lva_street[1];
			ll_locality_id = (PBLong)lva_street[2];
			// The SQLCode from the street, type and locality lookups is not checked; a missing street
			// row leaves that part of the address from the previous property or empty after the null
			// checks, and a street without a type row gets an empty type.
			sqlcnt = proptransobj.SQLCode;
			if(PBSystemFunctions.IsNull(ls_street_name)) {
				ls_street_name = new PBString("");
			}//endif
			ls_street_type = new PBString("");
			IPBValue[] lva_street_type = new IPBValue[1];
			lva_street_type[0] = ls_street_type;
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select Type     from StreetType    Where ID = ", " "}, new IPBValue[] {ll_street_type}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ll_street_type}, lva_street_type, new PBDataType[] {PBDataType.String}, proptransobj);
			ls_street_type = (PBString)lva_street_type[0];
			if(PBSystemFunctions.IsNull(ls_street_type)) {
				ls_street_type = new PBString("");
			}//endif
			ls_locality_name = new PBString("");
			ls_postcode = new PBString("");
			IPBValue[] lva_locality = new IPBValue[2];
			lva_locality[0] = ls_locality_name;
			lva_locality[1] = ls_postcode;
			// Localities are restricted to Council = 1; a locality of another council finds no
			// row and leaves the locality and postcode empty.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select Locality,Postcode     from Localities    where ID = ", " and Council = 1    "}, new IPBValue[] {ll_locality_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_locality_id}, lva_locality, new PBDataType[] {PBDataType.String, PBDataType.String}, proptransobj);
			ls_locality_name = (PBString)lva_locality[0];
		    ls_postcode = (PBString)lva_locality[1];
		    sqlcnt = proptransobj.SQLCode;
			if(PBSystemFunctions.IsNull(ls_locality_name)) {
				ls_locality_name = new PBString("");
			}//endif
			if(PBSystemFunctions.IsNull(ls_postcode)) {
				ls_postcode = new PBString("");
			}//endif
			// key_id holds the Property id from the first query, as text.
			ls_det_temp.key_id = PBSystemFunctions.String(ll_cur);
			ls_det_temp.result_type = ls_find_string;
			ls_det_temp.result_code = new PBString("praddress");
			// When a suffixed number was split, ls_part_stg2 is chosen, so unit "3" with "12A"
			// shows "12A" without the unit; otherwise the possibly unit-prefixed ls_street_no is
			// used.
			if(ls_street_no == ls_part_stg2) {
				ls_address = ls_street_no;
			} else {
				if(ls_part_stg2 != (PBString)"") {
					ls_address = ls_part_stg2;
				} else {
					ls_address = ls_street_no;
				}//endif
			}//endif
			// Trimming after each append keeps empty parts from leaving doubled or edge spaces,
			// e.g. "12", "Main", "" and "Town" give "12 Main Town".
			ls_address = PBSystemFunctions.Trim(ls_address + new PBString(" ") + ls_street_name);
			ls_address = PBSystemFunctions.Trim(ls_address + new PBString(" ") + ls_street_type);
			ls_address = PBSystemFunctions.Trim(ls_address + new PBString(" ") + ls_locality_name);
			// sqlcnt is reused here for the text length; addresses over 100 characters keep their
			// first 100.
			sqlcnt = PBSystemFunctions.Len(ls_address);
			if(sqlcnt > (PBLong)new PBInt(100)) {
				ls_address = PBSystemFunctions.Mid(ls_address, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
			}//endif
			// The description is stored Base64-encoded, so readers of search_dets must decode it
			// to get the address text.
			ls_det_temp.description = c__f_encode_base64_string.f_encode_base64_string(ls_address);
			// sqlrecsperfetch is reused as the next index, one past the current upper bound, so
			// each result is appended at the end of the list.
			sqlrecsperfetch = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
			sqlrecsperfetch++;
			((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int)sqlrecsperfetch)] = PBSystemFunctions.PBClone(ls_det_temp);
		}//endwhile
	}

	/// <summary>
	/// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Neil becomes
	/// O''Neil. A null reference, a PowerBuilder null or a null underlying string is returned
	/// unchanged.
	/// </summary>
	private PBString of_sql_literal(PBString as_value) {
		if((object)as_value == null) {
			return as_value;
		}
		if(PBSystemFunctions.IsNull(as_value)) {
			return as_value;
		}
		if(as_value.Value == null) {
			return as_value;
		}
		return new PBString(as_value.Value.Replace("'", "''"));
	}
}
