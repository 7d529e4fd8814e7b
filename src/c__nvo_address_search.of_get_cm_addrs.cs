/*
 * Searches the property-and-rating system for addresses that match the instance search fields and
 * writes each match as a row of dw_addr_list. When istr_property_sys is "M", it resolves the
 * locality to a suburb id and builds a dynamic query filtered by house number, suburb and street.
 * It then collects the matching property ids through a cursor. Positive ids are read from
 * PR_Property, with street and suburb lookups, and split by of_divide_parts. Other ids are read
 * from NA_Address and NA_Suburb and split by of_split_address. All SQL runs on proptransobj, and
 * the SQLCode of each main select decides whether its follow-up lookups run.
 */
using System;
using System.Runtime;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System.ComponentModel;

public partial class c__nvo_address_search : PBNonVisualObject {
	/// <summary>
	/// Takes no arguments and returns nothing. Its inputs are the istr_ search fields, and its
	/// output is new dw_addr_list rows whose prop_name comes from istr_prop_sys_name.
	/// </summary>
	[PBFunction("of_get_cm_addrs", PBModifier.Public, PBFunctionType.Function)]
	public virtual void of_get_cm_addrs() {
		PBLong prop_id = PBLong.DefaultValue;
		PBLong dw_rows = PBLong.DefaultValue;
		PBUnboundedLongArray arr_prop_ids = new PBUnboundedLongArray();
		PBLong i_count = PBLong.DefaultValue;
		PBLong j_count = PBLong.DefaultValue;
		PBLong rows = PBLong.DefaultValue;
		PBLong street_id = PBLong.DefaultValue;
		PBLong scode = PBLong.DefaultValue;
		PBLong suburb_id = PBLong.DefaultValue;
		PBLong address_id = PBLong.DefaultValue;
		PBString prop_sys_name = PBString.DefaultValue;
		PBString test_str = PBString.DefaultValue;
		PBString str_wk = PBString.DefaultValue;
		PBString str_num = PBString.DefaultValue;
		PBString str_suffix = PBString.DefaultValue;
		PBString str_name = PBString.DefaultValue;
		PBString str_type = PBString.DefaultValue;
		PBString str_sn = PBString.DefaultValue;
		PBString locality_name = PBString.DefaultValue;
		PBString postcode = PBString.DefaultValue;
		PBString prop_number = PBString.DefaultValue;
		PBString whereclause = PBString.DefaultValue;
		DBCursor myCursor = null;
		IPBValue[] _Param0, _Param1, _Param2, _Param3, _Param4, _Param5, _Param6;
		// Any value other than "M" leaves the method without running a query or writing a row.
		if (!(istr_property_sys == (PBString) "M")) {
		}
		else {
			prop_sys_name = new PBString("Property&Rating Address");
			// The lookup runs only for a non-null, non-empty locality. It compares upper-cased
			// names, so "north ward" matches a PR_Suburb named "North Ward" and its SuburbID lands
			// in suburb_id.
			if (!(PBSystemFunctions.IsNull((PBAny) istr_locality) | istr_locality == new PBString(""))) {
				_Param0 = new IPBValue[1];
				_Param0[0] = suburb_id;
				IntPtr app0 = PBSession.CurrentSession.rtthis;
				string[] ss0 = new string[2];
				ss0[0] = "select SuburbID     from PR_Suburb    where upper (Name)= upper (";
				ss0[1] = ")   ";
				string[] initialSquery0 = ss0;
				_Param4 = new IPBValue[1];
				_Param4[0] = istr_locality;
				DBStatement sqlsa0 = new DBStatement(initialSquery0, _Param4);
				DBOutputVarInfo[] into0 = new DBOutputVarInfo[1];
				into0[0] = new DBOutputVarInfo(false);
				sqlsa0 = new DBStatement(sqlsa0, into0);
				_Param4 = new IPBValue[1];
				_Param4[0] = istr_locality;
				IPBValue[] arg0 = _Param4;
				IPBValue[] into1 = _Param0;
				PBDataType[] types0 = new PBDataType[1];
				types0[0] = PBDataType.Long;
				PBSQL.Select(app0, sqlsa0, arg0, into1, types0, proptransobj);
				suburb_id = (PBLong) _Param0[0];
			}
			// Each filter begins with "and " so it can follow the fixed conditions of the base
			// query. Single quotes are doubled before quoting, so house number 1'A becomes
			// StreetNumber = '1''A'.
			if (!(PBSystemFunctions.IsNull((PBAny) istr_house_no) | istr_house_no == (PBString) "")) 
				whereclause += new PBString("and PR_Property.StreetNumber = '") + new PBString(istr_house_no.Value.Replace("'", "''")) + new PBString("' ");
			// Only a positive suburb id adds the suburb filter.
			if (suburb_id > (PBLong) new PBInt(0)) 
				whereclause += new PBString("and PR_Property.SuburbID =") + PBSystemFunctions.String((PBAny) suburb_id) + new PBString(" ");
			// The street text is matched as an upper-cased substring, so "o'neil" gives like
			// '%O''NEIL%' and also matches longer street names that contain it.
			if (!(PBSystemFunctions.IsNull((PBAny) istr_street) | istr_street == (PBString) "")) 
				whereclause += new PBString("and upper(PR_Street.Name) like '%") + PBSystemFunctions.Upper(new PBString(istr_street.Value.Replace("'", "''"))) + new PBString("%' ");
			// The base query joins each property to its street and leaves out properties whose
			// PropertyNumber is an empty string.
			test_str = new PBString("Select PR_Property.PropertyID from PR_Property,  PR_Street where PR_Property.StreetID = PR_Street.StreetID and PR_Property.PropertyNumber <> '' ");
			test_str += whereclause;
			myCursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			// The finished text is prepared on the application's shared sqlsa statement and then
			// opened as a dynamic cursor. The cursor is closed after the fetch loop.
			PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, test_str .Value, proptransobj);
			if (myCursor == null) 
				myCursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, myCursor, new DBStatement("__DBVARPrefix_lc_mycursor"), null);
			i_count = (PBLong) new PBInt(0);
			j_count = (PBLong) new PBInt(0);
			// In PowerBuilder, SQLCode is 0 for a fetched row, 100 when no rows remain and -1 on
			// error. The loop stops at the first nonzero code, so an error ends collection and
			// keeps the ids fetched so far.
			while (j_count == (PBLong) new PBInt(0)) {
				_Param0 = new IPBValue[1];
				_Param0[0] = prop_id;
				IntPtr app1 = PBSession.CurrentSession.rtthis;
				DBCursor into2 = myCursor;
				DBOutputVarInfo[] into3 = new DBOutputVarInfo[1];
				into3[0] = new DBOutputVarInfo(false);
				PBDataType[] types1 = new PBDataType[1];
				types1[0] = PBDataType.Long;
				PBSQL.Fetch(app1, into2, new DBStatement(into3, DBFetchDirection.Next), types1, _Param0);
				prop_id = (PBLong) _Param0[0];
				j_count = proptransobj.SQLCode;
				if (j_count == (PBLong) new PBInt(0)) {
					i_count += (PBLong) new PBInt(1);
					// The counter is raised before storing, so ids land at positions 1, 2, 3 and
					// so on, which matches the 1-based reading loop below.
					arr_prop_ids [arr_prop_ids.Extend((int) i_count)] = prop_id;
				}
			}
			PBSQL.Close(PBSession.CurrentSession.rtthis, myCursor);
			// dw_rows holds the number of collected ids, not a DataWindow row count.
			dw_rows = PBSystemFunctions.UpperBound((PBAny) arr_prop_ids);
			i_count = (PBLong) new PBInt(0);
			while (i_count < dw_rows) {
				// Raising the index at the top of the loop lets the continue below skip a property
				// without stalling the loop.
				i_count += (PBLong) new PBInt(1);
				prop_id = (PBLong) arr_prop_ids [i_count];
				prop_number = new PBString("");
				// The sign of the id picks the data source. Positive ids read PR_Property, while
				// zero and negative ids take the NA_Address branch.
				if (PBSystemFunctions.Sign((PBDouble) prop_id) == (PBLong) new PBInt(1)) {
					_Param1 = new IPBValue[5];
					_Param1[0] = prop_number;
					_Param1[1] = str_num;
					_Param1[2] = str_suffix;
					_Param1[3] = street_id;
					_Param1[4] = suburb_id;
					IntPtr app2 = PBSession.CurrentSession.rtthis;
					string[] ss1 = new string[2];
					ss1[0] = "select PropertyNumber,StreetNumber,UnitNumber,StreetID,SuburbID     from PR_Property    where PropertyID = ";
					ss1[1] = "    ";
					string[] initialSquery1 = ss1;
					_Param4 = new IPBValue[1];
					_Param4[0] = prop_id;
					DBStatement sqlsa1 = new DBStatement(initialSquery1, _Param4);
					DBOutputVarInfo[] into4 = new DBOutputVarInfo[5];
					into4[0] = new DBOutputVarInfo(false);
					into4[1] = new DBOutputVarInfo(false);
					into4[2] = new DBOutputVarInfo(false);
					into4[3] = new DBOutputVarInfo(false);
					into4[4] = new DBOutputVarInfo(false);
					sqlsa1 = new DBStatement(sqlsa1, into4);
					_Param4 = new IPBValue[1];
					_Param4[0] = prop_id;
					IPBValue[] arg1 = _Param4;
					IPBValue[] into5 = _Param1;
					PBDataType[] types2 = new PBDataType[5];
					types2[0] = PBDataType.String;
					types2[1] = PBDataType.String;
					types2[2] = PBDataType.String;
					types2[3] = PBDataType.Long;
					types2[4] = PBDataType.Long;
					PBSQL.Select(app2, sqlsa1, arg1, into5, types2, proptransobj);
					prop_number = (PBString) _Param1[0];
					str_num = (PBString) _Param1[1];
					str_suffix = (PBString) _Param1[2];
					street_id = (PBLong) _Param1[3];
					suburb_id = (PBLong) _Param1[4];
					scode = proptransobj.SQLCode;
					// The street-name and suburb-name lookups run only when the property row was
					// found.
					if (scode == (PBLong) new PBInt(0)) {
						// A property whose PropertyNumber is an empty string is dropped here, and
						// no DataWindow row is written for it.
						if (prop_number == (PBString) "") 
							continue;
						_Param2 = new IPBValue[1];
						_Param2[0] = str_name;
						IntPtr app3 = PBSession.CurrentSession.rtthis;
						string[] ss2 = new string[2];
						ss2[0] = "select Name     from PR_Street    where StreetID = ";
						ss2[1] = "    ";
						string[] initialSquery2 = ss2;
						_Param4 = new IPBValue[1];
						_Param4[0] = street_id;
						DBStatement sqlsa2 = new DBStatement(initialSquery2, _Param4);
						DBOutputVarInfo[] into6 = new DBOutputVarInfo[1];
						into6[0] = new DBOutputVarInfo(false);
						sqlsa2 = new DBStatement(sqlsa2, into6);
						_Param4 = new IPBValue[1];
						_Param4[0] = street_id;
						IPBValue[] arg2 = _Param4;
						IPBValue[] into7 = _Param2;
						PBDataType[] types3 = new PBDataType[1];
						types3[0] = PBDataType.String;
						PBSQL.Select(app3, sqlsa2, arg2, into7, types3, proptransobj);
						str_name = (PBString) _Param2[0];
						scode = proptransobj.SQLCode;
						_Param3 = new IPBValue[1];
						_Param3[0] = locality_name;
						IntPtr app4 = PBSession.CurrentSession.rtthis;
						string[] ss3 = new string[2];
						ss3[0] = "select Name     from PR_Suburb    where SuburbID = ";
						ss3[1] = "    ";
						string[] initialSquery3 = ss3;
						_Param4 = new IPBValue[1];
						_Param4[0] = suburb_id;
						DBStatement sqlsa3 = new DBStatement(initialSquery3, _Param4);
						DBOutputVarInfo[] into8 = new DBOutputVarInfo[1];
						into8[0] = new DBOutputVarInfo(false);
						sqlsa3 = new DBStatement(sqlsa3, into8);
						_Param4 = new IPBValue[1];
						_Param4[0] = suburb_id;
						IPBValue[] arg3 = _Param4;
						IPBValue[] into9 = _Param3;
						PBDataType[] types4 = new PBDataType[1];
						types4[0] = PBDataType.String;
						PBSQL.Select(app4, sqlsa3, arg3, into9, types4, proptransobj);
						locality_name = (PBString) _Param3[0];
						scode = proptransobj.SQLCode;
					}
					// A null unit number becomes empty and then falls back to the street number.
					// For example, UnitNumber null and StreetNumber "12" give a suffix of "12".
					if (PBSystemFunctions.IsNull((PBAny) str_suffix)) 
						str_suffix = new PBString("");
					if (str_suffix == (PBString) "") 
						str_suffix = str_num;
					// of_divide_parts splits the street name into istr_part1 and istr_part2. An
					// empty or null first part means the whole street name is kept, and the second
					// part becomes the street type.
					of_divide_parts(str_name);
					if (PBSystemFunctions.IsNull((PBAny) istr_part1) | istr_part1 == (PBString) "") 
						str_wk = str_name;
					else 
						str_wk = istr_part1;
					str_type = istr_part2;
				}
				else {
					// Abs turns the id back into an AddressID, so an id of -42 reads NA_Address
					// row 42.
					address_id = (PBLong) PBSystemFunctions.Abs((PBDouble) prop_id);
					_Param5 = new IPBValue[3];
					_Param5[0] = suburb_id;
					_Param5[1] = str_name;
					_Param5[2] = str_sn;
					IntPtr app5 = PBSession.CurrentSession.rtthis;
					string[] ss4 = new string[2];
					ss4[0] = "select SuburbID,AddressLine1,AddressLine2     from NA_Address    where AddressID = ";
					ss4[1] = " ";
					string[] initialSquery4 = ss4;
					_Param4 = new IPBValue[1];
					_Param4[0] = address_id;
					DBStatement sqlsa4 = new DBStatement(initialSquery4, _Param4);
					DBOutputVarInfo[] into10 = new DBOutputVarInfo[3];
					into10[0] = new DBOutputVarInfo(false);
					into10[1] = new DBOutputVarInfo(false);
					into10[2] = new DBOutputVarInfo(false);
					sqlsa4 = new DBStatement(sqlsa4, into10);
					_Param4 = new IPBValue[1];
					_Param4[0] = address_id;
					IPBValue[] arg4 = _Param4;
					IPBValue[] into11 = _Param5;
					PBDataType[] types5 = new PBDataType[3];
					types5[0] = PBDataType.Long;
					types5[1] = PBDataType.String;
					types5[2] = PBDataType.String;
					PBSQL.Select(app5, sqlsa4, arg4, into11, types5, proptransobj);
					suburb_id = (PBLong) _Param5[0];
					str_name = (PBString) _Param5[1];
					str_sn = (PBString) _Param5[2];
					scode = proptransobj.SQLCode;
					// The suburb name and postcode are fetched only when the address row was
					// found.
					if (scode == (PBLong) new PBInt(0)) {
						_Param6 = new IPBValue[2];
						_Param6[0] = locality_name;
						_Param6[1] = postcode;
						IntPtr app6 = PBSession.CurrentSession.rtthis;
						string[] ss5 = new string[2];
						ss5[0] = "select Name,Postcode     from NA_Suburb    where SuburbID = ";
						ss5[1] = " ";
						string[] initialSquery5 = ss5;
						_Param4 = new IPBValue[1];
						_Param4[0] = suburb_id;
						DBStatement sqlsa5 = new DBStatement(initialSquery5, _Param4);
						DBOutputVarInfo[] into12 = new DBOutputVarInfo[2];
						into12[0] = new DBOutputVarInfo(false);
						into12[1] = new DBOutputVarInfo(false);
						sqlsa5 = new DBStatement(sqlsa5, into12);
						_Param4 = new IPBValue[1];
						_Param4[0] = suburb_id;
						IPBValue[] arg5 = _Param4;
						IPBValue[] into13 = _Param6;
						PBDataType[] types6 = new PBDataType[2];
						types6[0] = PBDataType.String;
						types6[1] = PBDataType.String;
						PBSQL.Select(app6, sqlsa5, arg5, into13, types6, proptransobj);
						locality_name = (PBString) _Param6[0];
						postcode = (PBString) _Param6[1];
					}
					// A null AddressLine2 is treated as empty. A non-empty one is joined to
					// AddressLine1 with a space, and of_split_address then parses the combined
					// text into number, suffix, street and type through its ref arguments.
					if (PBSystemFunctions.IsNull((PBAny) str_sn)) 
						str_sn = new PBString("");
					if (str_sn != (PBString) "") 
						str_name = str_name + new PBString(" ") + str_sn;
					of_split_address(str_name, ref str_num, ref str_suffix, ref str_wk, ref str_type);
				}
				// Both branches meet here. Street and locality names are word-capitalised. The
				// street type is upper-cased, passed through f_rs_get_str_type, and the result is
				// word-capitalised.
				str_wk = PBSystemFunctions.WordCap(str_wk);
				str_type = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(str_type));
				str_type = PBSystemFunctions.WordCap(str_type);
				locality_name = PBSystemFunctions.WordCap(locality_name);
				// Every column is written at the index one past the DataWindow's current row
				// count. address_id is fixed at 0, address_ctr keeps the signed id so the source
				// can still be told apart, prop_sys is "M" and order_no is 2.
				rows = dw_addr_list.RowCount() + (PBLong) new PBInt(1);
				((PBExtObject) dw_addr_list.Object)[new PBString("house_number"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {rows })] = (PBAny) str_num;
				((PBExtObject) dw_addr_list.Object)[new PBString("house_no_suffix"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {rows })] = (PBAny) str_suffix;
				((PBExtObject) dw_addr_list.Object)[new PBString("street_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {rows })] = (PBAny) str_wk;
				((PBExtObject) dw_addr_list.Object)[new PBString("type_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {rows })] = (PBAny) str_type;
				((PBExtObject) dw_addr_list.Object)[new PBString("locality_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {rows })] = (PBAny) locality_name;
				((PBExtObject) dw_addr_list.Object)[new PBString("postcode"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {rows })] = (PBAny) postcode;
				((PBExtObject) dw_addr_list.Object)[new PBString("property_no"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {rows })] = (PBAny) prop_number;
				((PBExtObject) dw_addr_list.Object)[new PBString("address_id"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {rows })] = (PBAny) new PBInt(0);
				((PBExtObject) dw_addr_list.Object)[new PBString("address_ctr"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {rows })] = (PBAny) prop_id;
				((PBExtObject) dw_addr_list.Object)[new PBString("prop_sys"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {rows })] = (PBAny) new PBString("M");
				((PBExtObject) dw_addr_list.Object)[new PBString("prop_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {rows })] = (PBAny) istr_prop_sys_name;
				((PBExtObject) dw_addr_list.Object)[new PBString("order_no"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {rows })] = (PBAny) new PBInt(2);
			}
		}
	}

}
