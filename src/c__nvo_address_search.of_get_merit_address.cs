/*
 * Searches sr_new_address using whichever of the istr_* search fields are filled, then copies each
 * matching address into dw_addr_list. It runs in two passes. First it builds a WHERE clause from
 * "and ..." fragments and gathers the matching address_id values through a dynamic cursor. It then
 * closes the cursor and runs a singleton select per id, writing one row per id into dw_addr_list
 * with a "Linked" or "Merit" label.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_address_search : PBNonVisualObject
{
	[PBFunction("of_get_merit_address", PBModifier.Public, PBFunctionType.Other)]
	public virtual void of_get_merit_address(c__address_search a_search_address) {
		PBLong ll_address_id = PBLong.DefaultValue, ll_rows = PBLong.DefaultValue, ll_total_rows = PBLong.DefaultValue, ll_count = PBLong.DefaultValue, ll_counter = PBLong.DefaultValue;
		PBUnboundedLongArray ll_address = new PBUnboundedLongArray();
		PBLong ll_house_no = PBLong.DefaultValue, ll_prop_ctr = PBLong.DefaultValue, ll_pos = PBLong.DefaultValue;
		PBString ls_sql_type = PBString.DefaultValue, ls_sql = PBString.DefaultValue, ls_house_no = PBString.DefaultValue, ls_suffix = PBString.DefaultValue, ls_street_name = PBString.DefaultValue, ls_street_type = PBString.DefaultValue, ls_suburb = PBString.DefaultValue, ls_pcode = PBString.DefaultValue, ls_prop_no = PBString.DefaultValue, ls_build_sql = PBString.DefaultValue;
		DBCursor lc_mycursor = null;
		
		
		
		ls_sql_type = new PBString("Address");
		// A fragment is added only when its field is neither null nor empty, and the value is
		// passed through of_sql_quote before it is embedded. Every fragment starts with "and " so
		// that the first one can be cut off later.
		if (!(PBSystemFunctions.IsNull(istr_house_no) | istr_house_no == new PBString(""))) {
			ls_build_sql += new PBString("and house_number = '") + of_sql_quote(istr_house_no) + new PBString("' ");
		}
		
		if (!(PBSystemFunctions.IsNull(istr_suffix) | istr_suffix == new PBString(""))) {
			// Suffix, street, street type and locality match anywhere inside the column (%value%).
			// The last three are also case-insensitive, since upper() is applied to both sides.
			ls_build_sql += new PBString("and house_no_suffix like '%") + of_sql_quote(istr_suffix) + new PBString("%' ");
		}
		
		if (!(PBSystemFunctions.IsNull(istr_street) | istr_street == new PBString(""))) {
			ls_build_sql += new PBString("and upper(street_name) like upper('%") + of_sql_quote(istr_street) + new PBString("%') ");
		}
		
		if (!(PBSystemFunctions.IsNull(istr_street_type) | istr_street_type == new PBString(""))) {
			ls_build_sql += new PBString("and upper(type_name) like upper('%") + of_sql_quote(istr_street_type) + new PBString("%') ");
		}
		
		if (!(PBSystemFunctions.IsNull(istr_locality) | istr_locality == new PBString(""))) {
			ls_build_sql += new PBString("and upper(locality_name) like upper('%") + of_sql_quote(istr_locality) + new PBString("%') ");
		}
		
		if (!(PBSystemFunctions.IsNull(istr_pcode) | istr_pcode == new PBString(""))) {
			// Postcode uses like with no % added, so it matches the whole value unless the value
			// carries its own wildcards.
			ls_build_sql += new PBString("and postcode like '") + of_sql_quote(istr_pcode) + new PBString("' ");
		}
		
		if (!(PBSystemFunctions.IsNull(istr_area_code) | istr_area_code == new PBString(""))) {
			// This fragment has no trailing space because no fragment is appended after it.
			ls_build_sql += new PBString("and group_code = '") + of_sql_quote(istr_area_code) + new PBString("'");
		}
		
		// Any filter leaves "and" at position 1, and Mid from 4 drops it, e.g. "and postcode like
		// '3000' " becomes " postcode like '3000' ". The leading space keeps it apart from
		// "where".
		ll_pos = PBSystemFunctions.Pos(ls_build_sql, new PBString("and"), (PBLong)new PBInt(1));
		if (!(ll_pos <= (PBLong)new PBInt(0))) {
			ls_build_sql = PBSystemFunctions.Mid(ls_build_sql, (PBLong)new PBInt(4));
		}
		
		ls_sql = new PBString("Select address_id from sr_new_address where ") + ls_build_sql;
		// The statement is prepared into sqlsa against sqlca, and the cursor is declared on sqlsa
		// before it is opened dynamically.
		lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
		global::Sybase.PowerBuilder.DB.PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);
		if (lc_mycursor == null) {
			lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
		}
		global::Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement("__DBVARPrefix_lc_mycursor"), null);
		
		ll_total_rows = (PBLong)new PBInt(0);
		ll_rows = (PBLong)new PBInt(0);
		// Fetching continues while SQLCode is 0; the first nonzero code (100 at end of data, or an
		// error) ends the loop. Each hit grows ll_address to the new count, so ids sit at indexes
		// 1..n in fetch order.
		while (ll_rows == (PBLong)new PBInt(0)) {
			IPBValue[] lv_fetch_values = new IPBValue[] {ll_address_id};
			global::Sybase.PowerBuilder.DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, lv_fetch_values);
			ll_address_id = (PBLong)lv_fetch_values[0];
			ll_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if (ll_rows == (PBLong)new PBInt(0)) {
				ll_total_rows += (PBLong)new PBInt(1);
				ll_address[ll_address.Extend(ll_total_rows)] = ll_address_id;
			}
		}
		// The cursor is closed once all ids are held in ll_address.
		global::Sybase.PowerBuilder.DB.PBSQL.Close(PBSession.CurrentSession.rtthis, lc_mycursor);
		// UpperBound is the number of ids fetched; with no matches it is 0 and the loop below
		// never runs.
		ll_count = PBSystemFunctions.UpperBound(ll_address);
		
		// ll_total_rows is reused as a 1-based index and is incremented at the top of the body, so
		// it walks 1..ll_count. ll_house_no actually holds the address_id for that index.
		for (ll_total_rows = (PBLong)new PBInt(0); ll_total_rows < ll_count; ) {
			ll_total_rows += (PBLong)new PBInt(1);
			ll_house_no = (PBLong)ll_address[ll_total_rows];
			IPBValue[] lv_select_values = new IPBValue[] {ls_house_no, ls_suffix, ls_street_name, ls_street_type, ls_suburb, ls_pcode, ll_prop_ctr, ls_prop_no};
			// Reads eight columns for the one address_id, bound as the only input value, into the
			// output array.
			global::Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,address_ctr,property_no     from sr_new_address    where address_id = ", " "}, new IPBValue[] {ll_house_no}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_house_no}, lv_select_values, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_house_no = (PBString)lv_select_values[0];
			ls_suffix = (PBString)lv_select_values[1];
			ls_street_name = (PBString)lv_select_values[2];
			ls_street_type = (PBString)lv_select_values[3];
			ls_suburb = (PBString)lv_select_values[4];
			ls_pcode = (PBString)lv_select_values[5];
			ll_prop_ctr = (PBLong)lv_select_values[6];
			ls_prop_no = (PBString)lv_select_values[7];
			ll_rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// Any nonzero SQLCode ends the method at once. Rows already written stay in
			// dw_addr_list, and the remaining ids are never read.
			if (ll_rows != (PBLong)new PBInt(0)) {
				return;
			}
			// Only the six text fields are turned from null into empty strings; property_no and
			// address_ctr are written exactly as fetched.
			if (PBSystemFunctions.IsNull(ls_house_no)) {
				ls_house_no = new PBString("");
			}
			if (PBSystemFunctions.IsNull(ls_suffix)) {
				ls_suffix = new PBString("");
			}
			if (PBSystemFunctions.IsNull(ls_street_name)) {
				ls_street_name = new PBString("");
			}
			if (PBSystemFunctions.IsNull(ls_street_type)) {
				ls_street_type = new PBString("");
			}
			if (PBSystemFunctions.IsNull(ls_suburb)) {
				ls_suburb = new PBString("");
			}
			if (PBSystemFunctions.IsNull(ls_pcode)) {
				ls_pcode = new PBString("");
			}
			// ll_counter starts at 0, so the first address goes to row 1 and row n holds the nth
			// id in fetch order.
			ll_counter++;
			dw_addr_list.Object["house_number", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_counter})] = ls_house_no;
			dw_addr_list.Object["house_no_suffix", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_counter})] = ls_suffix;
			dw_addr_list.Object["street_name", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_counter})] = ls_street_name;
			dw_addr_list.Object["type_name", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_counter})] = ls_street_type;
			dw_addr_list.Object["locality_name", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_counter})] = ls_suburb;
			dw_addr_list.Object["postcode", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_counter})] = ls_pcode;
			dw_addr_list.Object["property_no", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_counter})] = ls_prop_no;
			dw_addr_list.Object["address_id", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_counter})] = ll_house_no;
			dw_addr_list.Object["address_ctr", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_counter})] = ll_prop_ctr;
			// A null or zero address_ctr marks the row "Linked" with "*" and order_no 1. Any other
			// value, e.g. 5, gives "Merit" with a blank prop_sys and order_no 3.
			if (PBSystemFunctions.IsNull(ll_prop_ctr) | ll_prop_ctr == (PBLong)new PBInt(0)) {
				dw_addr_list.Object["prop_sys", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_counter})] = new PBString("*");
				dw_addr_list.Object["prop_name", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_counter})] = new PBString("Linked");
				dw_addr_list.Object["order_no", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_counter})] = new PBInt(1);
			} else {
				dw_addr_list.Object["prop_sys", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_counter})] = new PBString("");
				dw_addr_list.Object["prop_name", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_counter})] = new PBString("Merit");
				dw_addr_list.Object["order_no", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_counter})] = new PBInt(3);
			}
		}
	}
}
